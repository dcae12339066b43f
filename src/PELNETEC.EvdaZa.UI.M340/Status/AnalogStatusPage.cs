/*
 * Shows a live status page for an analog I/O module, with one column per channel holding a
 * forced/error marker, the current value and, for outputs, a forcing value. The constructor first
 * classifies the module from its IO groups as input, output or mixed and reads channel counts and
 * start indices; only then does it read the hex addresses, because address reading depends on that
 * classification and on the Quantum flag. The grid is built by CreateStatusPage, with this class
 * supplying labels and column and element counts through its overrides. AddControlsToArray then
 * collects the placeholder text blocks ("F", "223", "222") into DisplayBlocks in visual-tree
 * order. Each FillData pass builds address and type lists and sends one or two read requests, and
 * HandleCommunicationResult writes the replies back into DisplayBlocks by channel index.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.UI.Common;
using PELNETEC.EvdaZa.UI.Common.Resources;
using PELNETEC.EvdaZa.Resources.M340;
using M340CommonResourceLoader = PELNETEC.EvdaZa.UI.M340.Resources.CommonResourceLoader;

namespace PELNETEC.EvdaZa.UI.M340.Status
{
  public sealed class AnalogStatusPage : StatusPageBaseM340
  {
    #region Private Properties

    /// <summary>
    /// Input, output or mixed classification set by FindInOutIdentification; it selects the number
    /// of display bodies, the label sets and which address lists FillData builds.
    /// </summary>
    private AnalogEnum _inOutIdentificationEnum;

    /// <summary>
    /// Number of input channels read from the input group; each takes one channel column and two
    /// display blocks.
    /// </summary>
    private int _inputModuleRepeatCount = 0;

    /// <summary>
    /// Number of output channels; each takes three display blocks (state, value, forcing value).
    /// </summary>
    private int _outputModuleRepeatCount = 0;

    /// <summary>
    /// Channel index shown on the first input column header; later columns count up from it.
    /// </summary>
    private int _startingINchannelNumber = 0;

    private int _startingOuTchannelNumber = 0;

    /// <summary>
    /// Hex address of the first input channel's value word, as bare hex digits parsed with
    /// AllowHexSpecifier when the lists are built.
    /// </summary>
    private string _bmxInAddress;

    private string _bmxOutAddress;

    /// <summary>
    /// Hex address of the first input channel's error word; later channels step from it by
    /// _errorInSizeNumber.
    /// </summary>
    private string _errorInAddress;

    private string _errorOutAddress;

    /// <summary>
    /// Address step between consecutive input channels in the non-Quantum layout; 192 when the
    /// attribute is absent or zero.
    /// </summary>
    private int _bmxInSizeNumber;

    /// <summary>
    /// Group name matched during classification; FetchAddress uses the same text as a literal, so
    /// both must change together.
    /// </summary>
    public string ANABMXKey = "T_ANA_BMX";

    /// <summary>
    /// Address step between consecutive output channels; 224 by default.
    /// </summary>
    private int _bmxOutSizeNumber;

    /// <summary>
    /// Step between consecutive input error words; 2 by default.
    /// </summary>
    private int _errorInSizeNumber;

    private int _errorOutSizeNumber;

    /// <summary>
    /// Channel header text blocks in visual-tree order; HandleCommunicationResult indexes it by
    /// channel number (inputs first, then outputs) to attach tooltips.
    /// </summary>
    private List<TextBlock> _channelHeader;

    /// <summary>
    /// True when the IO group carries a non-empty Quantum element attribute; it switches the
    /// address layout and reply decoding, and turns off LED requests.
    /// </summary>
    private bool IsQuantumERIOModule { get; set; }
    #endregion

    #region Constructor

    /// <summary>
    /// Creates the status page for an analog input, output or mixed module
    /// </summary>      
    /// <param name="data">class object containing all the necessary information for a Device</param>   
    ///  <param name="rackNumber">Rack Number of the Device</param>      
    public AnalogStatusPage(ILayoutElement data, string rackNumber)
      : base(data, rackNumber)
    {
      this.ElementData = data;
      this.RackNumber = rackNumber;

      // Slot falls back to "1" when the node has no position, but the header below appends the
      // slot only when the position exists.
      this.SlotNumber = this.ElementData.NodeInfo.ContainsKey("Pos")
        ? this.ElementData.NodeInfo["Pos"] : "1";

      // Three entries, one for each display body a mixed module uses.
      this.DisplayBodyBrush = new Brush[] { M340CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush, M340CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush, M340CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush };
      this.TypeOfDevice = DeviceType.DiscreteModule;
      this.DisplayBodyBorderBrush = null;
      this.DisplayColumnSeparatorBrush = new SolidColorBrush[] { new SolidColorBrush(Color.FromArgb(0xFF, 0x80, 0x80, 0x80)) };
      this.IsHeaderOnTop = new Boolean[] { false, true, true };

      var sb = new StringBuilder();
      String[] busDropNumber = DiagnosticsResource.FindBusDropNumber(data);
      // Header reads "Ref : Bus b Rack r Slot " in the localized words, with "Drop d" inserted
      // after the bus when a drop number is present; e.g. bus 1, no drop, rack 0 gives "Ref : Bus
      // 1 Rack 0 Slot ", and the position is appended next.
      sb.Append(busDropNumber[1] == null ? data.NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumber[0] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + this.RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " : data.NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumber[0] + " " + LanguageSpecificResourceLoader.Dictionary["Drop"] + " " + busDropNumber[1] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + this.RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " ");
      
      if (this.ElementData.NodeInfo.ContainsKey("Pos"))
      {
        sb.Append(this.ElementData.NodeInfo["Pos"]);
      }
      this.HeaderText = sb.ToString();

      // Classification must run before FetchAddress, which switches on its result and reads the
      // IsQuantumERIOModule value set there.
      FindInOutIdentification();

      FetchAddress();

      this.EllipseText = new String[] { "RUN", "ERR", "I/O" };

      // Mixed modules get a third body for the outputs; otherwise body 2 holds whichever direction
      // exists.
      this.NumOfDisplayBody = _inOutIdentificationEnum == AnalogEnum.M340AnalogMixed
        ? 3 : 2;

      // Total placeholder slots: two per input channel and three per output; e.g. 4 inputs and 2
      // outputs give 8 + 6 = 14, the size later given to DisplayBlocks.
      this.MaxEntries = (_inputModuleRepeatCount * 2) + (_outputModuleRepeatCount * 3);

      // The page is built before the timer starts, since FillData walks the built content to find
      // its placeholders.
      this.CreateStatusPage(this);

      this.DataFetchTimer.Start();
    }

    /// <summary>
    /// Reads the base and error addresses and channel strides for the directions found by
    /// classification. Groups are looked up through the NodeInfo indexer, so every IO group needs
    /// name and module type keys. Strides are read only for non-Quantum modules; TryParse leaves 0
    /// on missing or bad text, which the next line replaces with a default.
    /// </summary>
    private void FetchAddress()
    {
      ILayoutIOGroup inputData =
          ElementData.IOGroups.FirstOrDefault(
              t =>
              t.NodeInfo[DiagnosticsAttribute.NameAttribute.ToString().ToLower()] == "T_ANA_BMX"
              && t.NodeInfo[DiagnosticsAttribute.ModuleType.ToString().ToLower()] == "IN");

      ILayoutIOGroup outputData =
          ElementData.IOGroups.FirstOrDefault(
              t =>
              t.NodeInfo[DiagnosticsAttribute.NameAttribute.ToString().ToLower()] == "T_ANA_BMX"
              && t.NodeInfo[DiagnosticsAttribute.ModuleType.ToString().ToLower()] == "OUT");
      // Error groups are optional; without one, the error address stays null and its size 0.
      ILayoutIOGroup inputError =
          ElementData.IOGroups.FirstOrDefault(
              t =>
              t.NodeInfo[DiagnosticsAttribute.NameAttribute.ToString().ToLower()] == "T_ERR"
              && t.NodeInfo[DiagnosticsAttribute.ModuleType.ToString().ToLower()] == "IN");
      ILayoutIOGroup outputError =
          ElementData.IOGroups.FirstOrDefault(
              t =>
              t.NodeInfo[DiagnosticsAttribute.NameAttribute.ToString().ToLower()] == "T_ERR"
              && t.NodeInfo[DiagnosticsAttribute.ModuleType.ToString().ToLower()] == "OUT");

      switch (_inOutIdentificationEnum)
      {
        case AnalogEnum.M340AnalogInput:
          _bmxInAddress = inputData.NodeInfo[DiagnosticsAttribute.LastSegmentAddressAttribute.ToString().ToLower()];
          if (!IsQuantumERIOModule)
          {
            Int32.TryParse(DiagnosticsResource.IsAttributePresent(inputData.NodeInfo, DiagnosticsAttribute.NumberOfInputWords), out _bmxInSizeNumber);
            // E.g. an attribute of "0", or one that fails to parse, leaves 0, so the stride
            // becomes 192.
            _bmxInSizeNumber = _bmxInSizeNumber != 0 ? _bmxInSizeNumber : 192;
          }
          if (inputError != null)
          {
            _errorInAddress = inputError.NodeInfo[DiagnosticsAttribute.LastSegmentAddressAttribute.ToString().ToLower()];
            Int32.TryParse(DiagnosticsResource.IsAttributePresent(inputError.NodeInfo, DiagnosticsAttribute.NumberOfInputWords),
                                
                                out _errorInSizeNumber);
            _errorInSizeNumber = _errorInSizeNumber != 0 ? _errorInSizeNumber : 2;
          }
          break;
        case AnalogEnum.M340AnalogOutput:
          _bmxOutAddress = outputData.NodeInfo[DiagnosticsAttribute.LastSegmentAddressAttribute.ToString().ToLower()];
          if (!IsQuantumERIOModule)
          {
            // The output stride is read from the same input-words attribute as the input stride,
            // defaulting to 224.
            Int32.TryParse(DiagnosticsResource.IsAttributePresent(outputData.NodeInfo, DiagnosticsAttribute.NumberOfInputWords), out _bmxOutSizeNumber);
            _bmxOutSizeNumber = _bmxOutSizeNumber != 0 ? _bmxOutSizeNumber : 224;
          }
          if (outputError != null)
          {
            _errorOutAddress = outputError.NodeInfo[DiagnosticsAttribute.LastSegmentAddressAttribute.ToString().ToLower()];
            Int32.TryParse(DiagnosticsResource.IsAttributePresent(outputError.NodeInfo, DiagnosticsAttribute.NumberOfInputWords), out _errorOutSizeNumber);
            _errorOutSizeNumber = _errorOutSizeNumber != 0 ? _errorOutSizeNumber : 2;
          }
          break;
        // Mixed modules fill both directions with the same rules as the single-direction cases.
        case AnalogEnum.M340AnalogMixed:
          _bmxInAddress = inputData.NodeInfo[DiagnosticsAttribute.LastSegmentAddressAttribute.ToString().ToLower()];
          if (!IsQuantumERIOModule)
          {
            Int32.TryParse(DiagnosticsResource.IsAttributePresent(inputData.NodeInfo, DiagnosticsAttribute.NumberOfInputWords), out _bmxInSizeNumber);
            _bmxInSizeNumber = _bmxInSizeNumber != 0 ? _bmxInSizeNumber : 192;
          }
          if (inputError != null)
          {
            _errorInAddress = inputError.NodeInfo[DiagnosticsAttribute.LastSegmentAddressAttribute.ToString().ToLower()];
            Int32.TryParse(DiagnosticsResource.IsAttributePresent(inputError.NodeInfo, DiagnosticsAttribute.NumberOfInputWords), out _errorInSizeNumber);
            _errorInSizeNumber = _errorInSizeNumber != 0 ? _errorInSizeNumber : 2;
          }

          _bmxOutAddress = outputData.NodeInfo[DiagnosticsAttribute.LastSegmentAddressAttribute.ToString().ToLower()];
          if (!IsQuantumERIOModule)
          {
            Int32.TryParse(DiagnosticsResource.IsAttributePresent(outputData.NodeInfo, DiagnosticsAttribute.NumberOfInputWords), out _bmxOutSizeNumber);
            _bmxOutSizeNumber = _bmxOutSizeNumber != 0 ? _bmxOutSizeNumber : 224;
          }
          if (outputError != null)
          {
            _errorOutAddress = outputError.NodeInfo[DiagnosticsAttribute.LastSegmentAddressAttribute.ToString().ToLower()];
            Int32.TryParse(DiagnosticsResource.IsAttributePresent(outputError.NodeInfo, DiagnosticsAttribute.NumberOfInputWords), out _errorOutSizeNumber);
            _errorOutSizeNumber = _errorOutSizeNumber != 0 ? _errorOutSizeNumber : 2;
          }
          break;
      }
    }

    /// <summary>
    /// Finds whether the type of functionality for the Device: AInput or AOutput or Both
    /// </summary>
    private void FindInOutIdentification()
    {
      var inputData =
      ElementData.IOGroups.FirstOrDefault(
      t =>
      DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.NameAttribute) == ANABMXKey
      && t.NodeInfo[DiagnosticsAttribute.ModuleType.ToString().ToLower()] == "IN");

      ILayoutIOGroup outputData =
      ElementData.IOGroups.FirstOrDefault(
      t =>
      DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.NameAttribute) == ANABMXKey
      && t.NodeInfo[DiagnosticsAttribute.ModuleType.ToString().ToLower()] == "OUT");


      // Both groups give Mixed, only input gives Input, and anything else, including no matching
      // group at all, is treated as Output.
      _inOutIdentificationEnum = outputData != null && inputData != null
      ? AnalogEnum.M340AnalogMixed
      : (inputData != null
        ? AnalogEnum.M340AnalogInput
        : AnalogEnum.M340AnalogOutput);

      //****Input part
      
      ILayoutIOGroup inputDt =
      ElementData.IOGroups.FirstOrDefault(
      t =>
      DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.NameAttribute) == ANABMXKey
      && t.NodeInfo[DiagnosticsAttribute.ModuleType.ToString().ToLower()] == "IN");

      // Channel count and first channel index come from the group attributes; Convert.ToInt32
      // gives 0 for a null string.
      if (inputDt != null)
      {
        _inputModuleRepeatCount = Convert.ToInt32(DiagnosticsResource.IsAttributePresent(inputDt.NodeInfo, DiagnosticsAttribute.ChannelNodeMini));
        _startingINchannelNumber = Convert.ToInt32(DiagnosticsResource.IsAttributePresent(inputDt.NodeInfo, DiagnosticsAttribute.CurrentModuleIndex));

        // For a mixed module the output group is checked afterwards, so its attribute decides the
        // final flag.
        IsQuantumERIOModule = string.IsNullOrEmpty(
          DiagnosticsResource.IsAttributePresent(inputDt.NodeInfo, DiagnosticsAttribute.QuatumERElement))
          ? false
          : true;

      }

      //***Output Part

      ILayoutIOGroup outputDt =
      ElementData.IOGroups.FirstOrDefault(
      t =>
      DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.NameAttribute) == ANABMXKey
      && t.NodeInfo[DiagnosticsAttribute.ModuleType.ToString().ToLower()] == "OUT");



      if (outputDt != null)
      {
        _outputModuleRepeatCount = Convert.ToInt32(DiagnosticsResource.IsAttributePresent(outputDt.NodeInfo, DiagnosticsAttribute.ChannelNodeMini));
        _startingOuTchannelNumber = Convert.ToInt32(DiagnosticsResource.IsAttributePresent(outputDt.NodeInfo, DiagnosticsAttribute.CurrentModuleIndex));

        IsQuantumERIOModule = string.IsNullOrEmpty(
          DiagnosticsResource.IsAttributePresent(outputDt.NodeInfo, DiagnosticsAttribute.QuatumERElement))
          ? false
          : true;
      }

      // The leading null leaves body 1 without a title; the remaining entries title bodies 2 and 3
      // in layout order, inputs before outputs.
      this.DisplayBodyHeader = ((_inOutIdentificationEnum == AnalogEnum.M340AnalogInput) ? new String[] { null, LanguageSpecificResourceLoader.Dictionary["Input_Module"].ToString() } : (_inOutIdentificationEnum != AnalogEnum.M340AnalogOutput ? new String[] { null, LanguageSpecificResourceLoader.Dictionary["Input_Module"].ToString(), LanguageSpecificResourceLoader.Dictionary["Output_Module"].ToString() } : new String[] { null, LanguageSpecificResourceLoader.Dictionary["Output_Module"].ToString() }));
    }
    #endregion

    #region Overridden Methods

    /// <summary>
    /// Styles each label by its text as the page is built; the placeholders "F", "223" and "222"
    /// are styled here before AddControlsToArray blanks them.
    /// </summary>
    protected override void InitializeTextProperty(TextBlock t)
    {
      // Channel headers are only made bold.
      if (t.Text.Contains(LanguageSpecificResourceLoader.Dictionary["Channel"].ToString()))
      {
        t.FontWeight = FontWeights.Bold;
        return;
      }

      switch (t.Text)
      {
        // Spacer label at the head of the row-name column, kept out of view.
        case "Dummy":
          t.Visibility = Visibility.Collapsed;
          t.HorizontalAlignment = HorizontalAlignment.Center;
          return;
        // "E" is shown red and "F" green; HandleCommunicationResult uses the same green when it
        // writes "F".
        case "E":
          t.Foreground = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00));
          return;
        case "F":
          t.Foreground = new SolidColorBrush(Color.FromArgb(0xFF, 0x00, 0x80, 0x00));
          return;
      }
      // Input/Output titles get a dark green; every other label, including row names and value
      // placeholders, is black, right-aligned and 100 wide.
      if (t.Text.Contains(LanguageSpecificResourceLoader.Dictionary["Input"].ToString()) || t.Text.Contains(LanguageSpecificResourceLoader.Dictionary["Output"].ToString()))
      {
        t.Foreground = new SolidColorBrush(Color.FromArgb(0xFF, 0x2C, 0x5C, 0x2B));
      }
      else
      {
        t.Foreground = new SolidColorBrush(Color.FromArgb(0xFF, 0x00, 0x00, 0x00));
        t.HorizontalAlignment = HorizontalAlignment.Right;
        t.Width = 100;
      }
    }

    protected override void InitializeTextProperty(TextBox t)
    {
    }

    /// <summary>
    /// Returns the texts of one column of one body, the first entry being its heading. Column 1 of
    /// bodies 2 and 3 holds row names; each later column is a channel with placeholders "F"
    /// (state), "223" (value) and, for outputs, "222" (forcing value), which AddControlsToArray
    /// later finds by text.
    /// </summary>
    protected override string[] GetLabels(Int32 colnum, Int32 displayBodyNum)
    {
      switch (displayBodyNum)
      {
        // Body 1 columns hold only empty text, so they contribute no placeholders.
        case 1:
          switch (colnum)
          {
            case 1:
              return new[] { 
                                "" 
                            };
            case 2:
              return new[] { 
                                "" 
                            };
            case 3:
              return new[] { 
                               "" 
                            };
            default:
              return null;
          }

        case 2:
          switch (colnum)
          {
            case 1:
              switch (_inOutIdentificationEnum)
              {
                case AnalogEnum.M340AnalogMixed:
                  return new[] { 
                                    "Dummy", 
                                    LanguageSpecificResourceLoader.Dictionary["State"].ToString(), 
                                    "%IW" 
                                };
                case AnalogEnum.M340AnalogInput:
                  return new[] 
                                {
                                    "Dummy",
                                    LanguageSpecificResourceLoader.Dictionary["State"].ToString(),
                                    "%IW"
                                };
                case AnalogEnum.M340AnalogOutput:
                  return new[] { 
                                    "Dummy", 
                                    LanguageSpecificResourceLoader.Dictionary["State"].ToString(), 
                                    "%QW", 
                                    LanguageSpecificResourceLoader.Dictionary["Forcing_Value"].ToString() 
                               };
              }
              return null;
            default:
              switch (_inOutIdentificationEnum)
              {
                case AnalogEnum.M340AnalogInput:
                case AnalogEnum.M340AnalogMixed:
                  // Column 2 is the first channel: e.g. a start index of 4 gives "Channel 4" in
                  // column 2 and "Channel 5" in column 3.
                  return new[] {
                                  LanguageSpecificResourceLoader.Dictionary["Channel"].ToString()+" "+ (_startingINchannelNumber + colnum - 2), 
                                  "F", 
                                  "223"
                              };
                case AnalogEnum.M340AnalogOutput:
                  return new[] {
                                  LanguageSpecificResourceLoader.Dictionary["Channel"].ToString()+" "+ (_startingOuTchannelNumber + colnum - 2), 
                                   "F", 
                                   "223",
                                   "222"
                              };
              }
              return null;
          }

        // Body 3 only exists for mixed modules and always shows the outputs.
        case 3:
          switch (colnum)
          {
            case 1:
              return new[] { 
                                "Dummy", 
                                LanguageSpecificResourceLoader.Dictionary["State"].ToString(), 
                                "%QW", 
                                LanguageSpecificResourceLoader.Dictionary["Forcing_Value"].ToString() 
                            };
            default:
              return new[] { 
                                LanguageSpecificResourceLoader.Dictionary["Channel"].ToString()+" "+ (_startingOuTchannelNumber + colnum - 2), 
                                "F", 
                                "223",
                                "222"
                            };
          }

        default:
          return null;
      }
    }

    /// <summary>
    /// One row-name column plus one per channel; e.g. 8 input channels give 9 columns in body 2.
    /// </summary>
    protected override Int32 GetNumOfColumnsInDisplayBody(Int32 displayBodyNum)
    {
      switch (displayBodyNum)
      {
        case 1:
          return 2;
        case 2:
          return (_inOutIdentificationEnum == AnalogEnum.M340AnalogInput || _inOutIdentificationEnum == AnalogEnum.M340AnalogMixed)
            ? _inputModuleRepeatCount + 1
            : _outputModuleRepeatCount + 1;
        case 3:
          return _outputModuleRepeatCount + 1;

        default:
          return -1;
      }
    }

    /// <summary>
    /// Each count is one less than the number of entries GetLabels returns for the same body: 2 for
    /// input columns, 3 for output columns, and 0 for the empty body 1.
    /// </summary>
    protected override Int32 GetNumOfElementInColumn(Int32 colNum, Int32 displayBodyNum)
    {
      switch (displayBodyNum)
      {
        case 1:
          switch (colNum)
          {
            case 1:
              return 0;
            case 2:
              return 0;

            default:
              return -1;
          }

        case 2:
          return (_inOutIdentificationEnum == AnalogEnum.M340AnalogInput || _inOutIdentificationEnum == AnalogEnum.M340AnalogMixed) ? 2 : 3;

        case 3:
          return 3;

        default:
          return -1;
      }
    }

    /// <summary>
    /// Walks the built content once, filling DisplayBlocks, _channelHeader and DigitalRectangle in
    /// visual-tree order, which HandleCommunicationResult relies on when indexing by channel. The
    /// counter c is the next free DisplayBlocks slot and is passed by reference through the
    /// recursion.
    /// </summary>
    protected override void InitializeDisplayBoxes(Int32 maxEntry)
    {
      this.DigitalRectangle = new List<Rectangle>((_inputModuleRepeatCount + _outputModuleRepeatCount));
      Int32 c = 0;
      _channelHeader = new List<TextBlock>();
      DisplayBlocks = new TextBlock[maxEntry];

      // Content must be a Panel; the walk starts from its direct children.
      var main = Content as Panel;
      foreach (FrameworkElement ele in main.Children)
      {
        AddControlsToArray(ele, ref c);
      }
    }

    /// <summary>
    /// Recursion step: panels are walked through their children; anything else is treated as a
    /// ContentControl and walked through its Content. The BaseType test only matches types deriving
    /// directly from Panel.
    /// </summary>
    protected override void RepeatInitializeDisplayBox(FrameworkElement parent, ref Int32 count)
    {
      if (parent.GetType().BaseType == typeof(Panel))
      {
        var parentPanel = parent as Panel;

        foreach (FrameworkElement child in parentPanel.Children)
        {
          AddControlsToArray(child, ref count);
        }
      }
      else
      {
        var parentTransformIcon = parent as ContentControl;
        var content = parentTransformIcon.Content as FrameworkElement;

        // Content that is not a FrameworkElement, such as plain text, is skipped.
        if (content != null)
        {
          AddControlsToArray(content, ref count);
        }
      }
    }

    private void AddControlsToArray(FrameworkElement elem, ref Int32 count)
    {
      if (elem is TextBlock)
      {
        var txt = elem as TextBlock;

        // Each placeholder takes the next slot and is blanked, so each channel's slots follow its
        // label order: input channel i uses 2i for state and 2i+1 for value, and outputs add a
        // third slot for the forcing value.
        if (txt.Text == "223" || txt.Text == "F" || txt.Text == "222")
        {
          DisplayBlocks[count++] = elem;
          (elem as TextBlock).Text = string.Empty;
          return;
        }

        // Channel headers are kept for tooltips; any other text block is left as it is.
        if (txt.Text.Contains(LanguageSpecificResourceLoader.Dictionary["Channel"].ToString()))
        {
          _channelHeader.Add(elem as TextBlock);
          return;
        }
      }


      else if (elem is Rectangle)
      {
        var rectangle = elem as Rectangle;

        // Only rectangles whose name contains "blackRect" are kept, indexed by channel like
        // _channelHeader.
        if (rectangle.Name.Contains("blackRect"))
        {
          DigitalRectangle.Add(rectangle);
          return;
        }
      }
      else
      {
        // On the M340 HMI platform the LED header is hidden and its content is not walked.
        if (elem.Name.Contains("LEDHeader") && DiagnosticsResource.GetPlatform() == UIElementFamily.M340HMI)
        {
          elem.Visibility = Visibility.Collapsed;
          return;
        }

        // Containers are walked further; they are matched by their direct base type only.
        if (elem.GetType().BaseType == typeof(Panel) || elem.GetType().BaseType == typeof(ContentControl))
        {
          RepeatInitializeDisplayBox(elem, ref count);
          return;
        }

        // Text boxes are hidden.
        if (elem.GetType() == typeof(TextBox))
        {
          elem.Visibility = Visibility.Collapsed;
        }
      }
    }

    private void FillAnalogInputAddressList(List<string> addressList, List<string> typeList, string bmxAddress, string errorAddress, int repeatCount, int anaBMXSizeNumber, int errorSizeNumber)
    {
      long errorAddressValue = 0;
      // Addresses are bare hex digits; AllowHexSpecifier does not accept a "0x" prefix.
      long bmxAddressValue = long.Parse(bmxAddress, NumberStyles.AllowHexSpecifier);
      long ithValue;

      if (!IsQuantumERIOModule)
      {
        // The error address is parsed only in this branch, so the Quantum branch runs with a null
        // error address.
        errorAddressValue = long.Parse(errorAddress, NumberStyles.AllowHexSpecifier);

        // Three reads per channel, in the order HandleCommunicationResult consumes them: value,
        // range word at +2, error word. E.g. base 0x100, stride 192, error 0x200 and step 2 give
        // 00000100, 00000102, 00000200 for channel 0 and 000001C0, 000001C2, 00000202 for channel
        // 1.
        for (int bmxCounter = 0; bmxCounter < repeatCount; bmxCounter++)
        {
          if (bmxCounter == 0)
          {
            addressList.Add(bmxAddressValue.ToString("X8"));
            addressList.Add((bmxAddressValue + 2).ToString("X8"));
            addressList.Add(errorAddressValue.ToString("X8"));

          }
          else
          {
            ithValue = ((uint)(bmxCounter * anaBMXSizeNumber)) + bmxAddressValue;
            addressList.Add(ithValue.ToString("X8"));
            addressList.Add((ithValue + 2).ToString("X8"));
            addressList.Add((errorAddressValue = errorAddressValue + (uint)errorSizeNumber).ToString("X8"));
          }
        }

        // A single DATA type entry is added for the whole list.
        typeList.Add(DataType.DATA.ToString());
      }
      else
      {
        // Quantum layout: a fixed block of 14 addresses per channel, with the value word at +4,
        // the forced bit at +9 and the error bit at +2, each with its own type entry. E.g. base
        // 0x100: channel 1 starts at 0x10E and reads 00000112, 00000117, 00000110.
        for (int bmxCounter = 0; bmxCounter < repeatCount; bmxCounter++)
        {
          long startingValue = bmxAddressValue + Convert.ToUInt32(bmxCounter * 14);
          typeList.Add(DataType.DATA.ToString());
          addressList.Add((startingValue + 4).ToString("X8"));

          typeList.Add(DataType.BIT.ToString());
          addressList.Add((startingValue + 9).ToString("X8"));

          typeList.Add(DataType.BIT.ToString());
          addressList.Add((startingValue + 2).ToString("X8"));
        }
      }
    }

    private void FillAnalogOutputAddressList(List<string> addressList, List<string> typeList, string bmxAddress, string errorAddress, int repeatCount, int anaBMXSizeNumber, int errorSizeNumber)
    {
      long errorAddressValue = 0;
      long bmxAddressValue = long.Parse(bmxAddress, NumberStyles.AllowHexSpecifier);
      long ithValue;

      if (!IsQuantumERIOModule)
      {
        errorAddressValue = long.Parse(errorAddress, NumberStyles.AllowHexSpecifier);

        // Four reads per channel: value, status word 2 below it, error word, and forcing value 4
        // below the value; e.g. base 0x300 gives 00000300, 000002FE, the error address, then
        // 000002FC for channel 0.
        for (int bmxCounter = 0; bmxCounter < repeatCount; bmxCounter++)
        {
          if (bmxCounter == 0)
          {
            addressList.Add(bmxAddressValue.ToString("X8"));
            addressList.Add((bmxAddressValue - 2).ToString("X8"));
            addressList.Add(errorAddressValue.ToString("X8"));
            addressList.Add((bmxAddressValue - 4).ToString("X8"));
          }
          else
          {
            ithValue = ((uint)(bmxCounter * anaBMXSizeNumber)) + bmxAddressValue;

            addressList.Add(ithValue.ToString("X8"));
            addressList.Add((ithValue - 2).ToString("X8"));
            addressList.Add((errorAddressValue = errorAddressValue + (uint)errorSizeNumber).ToString("X8"));
            addressList.Add((ithValue - 4).ToString("X8"));
          }
        }

        typeList.Add(DataType.DATA.ToString());
      }
      else
      {
        // Quantum output blocks are 12 addresses apart; after the same three reads as inputs they
        // add the forcing value word at +6.
        for (int bmxCounter = 0; bmxCounter < repeatCount; bmxCounter++)
        {
          long startingValue = bmxAddressValue + Convert.ToUInt32(bmxCounter * 12);
          typeList.Add(DataType.DATA.ToString());
          addressList.Add((startingValue + 4).ToString("X8"));

          typeList.Add(DataType.BIT.ToString());
          addressList.Add((startingValue + 9).ToString("X8"));

          typeList.Add(DataType.BIT.ToString());
          addressList.Add((startingValue + 2).ToString("X8"));

          typeList.Add(DataType.DATA.ToString());
          addressList.Add((startingValue + 6).ToString("X8"));

        }
      }
    }

    /// <summary>
    /// Dispatches a reply by the key FillData sent with the request. Reply entries are consumed in
    /// exactly the order the fill methods built the address lists, so those methods and this one
    /// must change together.
    /// </summary>
    protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
    {
      if (IsCollapsed)
      {
        return;
      }

      if (result.Key.ToString() == DiagnosticsResource.M340AnalogInput)
      {

        if (result.Value != null)
        {
          try
          {
            int j = 0;
            // Per input channel there are three reply entries (value, range, error); the value
            // goes to slot 2i+1 and the state marker to slot 2i.
            for (int i = 0; i < _inputModuleRepeatCount; i++)
            {
              string locAnaValue = result.Value[j++].Value;
              ((TextBlock)DisplayBlocks[i + i + 1]).Text = locAnaValue;
              string locRangeValue = result.Value[j++].Value;

              // Non-Quantum: bit 1 of the range word marks forcing, e.g. "6" gives (6 >> 1) & 1 =
              // 1, since >> binds tighter than &. Quantum: the bit reply itself is the flag.
              int forcedBit = !IsQuantumERIOModule
                ? int.Parse(locRangeValue) >> 1 & 1
                : DiagnosticsResource.IsTrue(locRangeValue) ? 1 : 0;
              if (forcedBit == 1)
              {
                ((TextBlock)DisplayBlocks[i + i]).Text = "F";
                ((TextBlock)DisplayBlocks[i + i]).Foreground = new SolidColorBrush(Color.FromArgb(0xFF, 0x00, 0x80, 0x00));
              }
              else
              {
                ((TextBlock)DisplayBlocks[i + i]).Text = string.Empty;
              }


              // Error is checked after forcing, so "E" replaces "F"; non-Quantum modules use bit 7
              // of the error word, e.g. 128 gives 1.
              string errorValue = result.Value[j++].Value;
              if (!IsQuantumERIOModule)
              {
                if ((int.Parse(errorValue) >> 7 & 1) == 1)
                {
                  ((TextBlock)DisplayBlocks[i + i]).Text = "E";
                  ((TextBlock)DisplayBlocks[i + i]).Foreground = CommonResourceLoader.Dictionary["RedLEDStyle"] as Brush;
                }
              }
              else
              {
                // For Quantum modules a true bit means no error, so a false bit shows "E".
                if (!DiagnosticsResource.IsTrue(errorValue))
                {
                  ((TextBlock)DisplayBlocks[i + i]).Text = "E";
                  ((TextBlock)DisplayBlocks[i + i]).Foreground = CommonResourceLoader.Dictionary["RedLEDStyle"] as Brush;
                }
              }

              // The variable name list is indexed by channel, so when present it must hold an
              // entry for every input channel.
              string variableName = VariableNamesList() != null ? VariableNamesList()[i] : string.Empty;

              string variableNameValue = Utility.GetVariableNameTooltipString(variableName, "", (forcedBit == 1) ? LanguageSpecificResourceLoader.Dictionary["Forced"].ToString() : LanguageSpecificResourceLoader.Dictionary["NotForced"].ToString(), locAnaValue, false);

              _channelHeader[i].SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(variableNameValue, _channelHeader[i].GetValue(ToolTipService.ToolTipProperty) as ToolTip));
              DigitalRectangle[i].SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(variableNameValue, DigitalRectangle[i].GetValue(ToolTipService.ToolTipProperty) as ToolTip));
            }
          }
          catch (Exception e)
          {
            throw e;
          }
        }
        // The timer restarts even when the reply carried no values.
        this.RestartTimer();
        return;
      }


      if (result.Key.ToString() == DiagnosticsResource.M340AnalogOutput)
      {
        if (result.Value != null)
        {
          try
          {
            // i walks reply entries, four per output channel, and offset counts finished output
            // channels so slots step by three: output k (j = inputs + k) uses 2j + k for state, +1
            // for value and +2 for forcing value. E.g. with 2 inputs, outputs use slots 4–6 and
            // 7–9.
            int i = 0, offset = 0;
            for (int j = _inputModuleRepeatCount; j < _inputModuleRepeatCount + _outputModuleRepeatCount; j++)
            {
              string locAnaValue = result.Value[i++].Value;
              ((TextBlock)DisplayBlocks[j + j + 1 + offset]).Text = locAnaValue;
              string locRangeValue = result.Value[i++].Value;
              Int32 forcedBit = !IsQuantumERIOModule
                ? int.Parse(locRangeValue) >> 1 & 1
                : DiagnosticsResource.IsTrue(locRangeValue) ? 1 : 0;
              if (forcedBit == 1)
              {
                ((TextBlock)DisplayBlocks[j + j + offset]).Text = "F";
                ((TextBlock)DisplayBlocks[j + j + offset]).Foreground = new SolidColorBrush(Color.FromArgb(0xFF, 0x00, 0x80, 0x00));
              }
              else
              {
                ((TextBlock)DisplayBlocks[j + j + offset]).Text = string.Empty;
              }

              string errorValue = result.Value[i++].Value;
              if (!IsQuantumERIOModule)
              {
                if ((int.Parse(errorValue) >> 7 & 1) == 1)
                {
                  ((TextBlock)DisplayBlocks[j + j + offset]).Text = "E";
                  ((TextBlock)DisplayBlocks[j + j + offset]).Foreground = CommonResourceLoader.Dictionary["RedLEDStyle"] as Brush;

                }
              }
              else
              {
                if (!DiagnosticsResource.IsTrue(errorValue))
                {
                  ((TextBlock)DisplayBlocks[j + j + offset]).Text = "E";
                  ((TextBlock)DisplayBlocks[j + j + offset]).Foreground = CommonResourceLoader.Dictionary["RedLEDStyle"] as Brush;

                }
              }

              // j counts the inputs first, so output names, headers and rectangles sit after the
              // input ones.
              string variableName = VariableNamesList() != null ? VariableNamesList()[j] : string.Empty;

              string variableNameValue = Utility.GetVariableNameTooltipString(variableName, "", (forcedBit == 1) ? LanguageSpecificResourceLoader.Dictionary["Forced"].ToString() : LanguageSpecificResourceLoader.Dictionary["NotForced"].ToString(), locAnaValue, false);

              _channelHeader[j].SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(variableNameValue, _channelHeader[j].GetValue(ToolTipService.ToolTipProperty) as ToolTip));
              DigitalRectangle[j].SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(variableNameValue, DigitalRectangle[j].GetValue(ToolTipService.ToolTipProperty) as ToolTip));

              ((TextBlock)DisplayBlocks[j + j + 2 + offset]).Text = result.Value[i++].Value;
              offset = offset + 1;
            }
          }
          catch (Exception outputException)
          {
            throw outputException;
          }
        }
        this.RestartTimer();
        return;
      }


      // LED replies are handled only for non-Quantum modules, the only ones FillData sends LED
      // requests for.
      if (result.Key.ToString() == DiagnosticsResource.GlobalLEDState && !IsQuantumERIOModule)
      {

        if (result.Value != null)
        {
          ProcessLEDRequest(result);
        }

        RestartLEDTimer();
      }
    }

    /// <summary>
    /// Swaps the two bytes of the low 16 bits of a decimal string and returns the result in
    /// decimal: "258" is 0102 in hex, becomes 0201, and gives "513". Only the last four hex digits
    /// are kept, so larger or negative values lose their upper bits.
    /// </summary>
    private string GetM340ERIOValue(string analogChannelValue)
    {
      int iAnaChValue = Convert.ToInt32(analogChannelValue);

      string result = iAnaChValue.ToString("X4");
      string finalval = result.Substring(result.Length - 2, 2) + result.Substring(result.Length - 4, 2);
      return (Convert.ToInt32(finalval, 16).ToString());
    }

    /// <summary>
    /// Make the request to fetch the data(channel status,LED status) for the module
    /// any fill the corresponding values to corresponding channels,LED
    /// </summary>    
    protected override void FillData()
    {
      if (IsCollapsed)
      {
        return;
      }
      // Display blocks are located on the first cycle, once the page content exists.
      if (this.DisplayBlocks == null)
      {
        InitializeDisplayBoxes(this.MaxEntries);
      }

      // Values is reset to MaxEntries slots on each cycle.
      this.Values = new string[MaxEntries];

      List<String> addressList = new List<string>();
      List<String> typeList = new List<string>();

      if (!IsQuantumERIOModule)
      {
        SendLEDRequest();
      }

      // Each request carries the input or output key that HandleCommunicationResult dispatches on.
      switch (_inOutIdentificationEnum)
      {
        case AnalogEnum.M340AnalogInput:
          FillAnalogInputAddressList(addressList, typeList, _bmxInAddress, _errorInAddress, _inputModuleRepeatCount, _bmxInSizeNumber, _errorInSizeNumber);

          Communication.HandleRequest.GetMultipleValues(addressList, typeList, DiagnosticsResource.AppID, DiagnosticsResource.M340AnalogInput);
          break;

        case AnalogEnum.M340AnalogOutput:
          FillAnalogOutputAddressList(addressList, typeList, _bmxOutAddress, _errorOutAddress, _outputModuleRepeatCount, _bmxOutSizeNumber, _errorOutSizeNumber);

          Communication.HandleRequest.GetMultipleValues(addressList, typeList, DiagnosticsResource.AppID, DiagnosticsResource.M340AnalogOutput);
          break;

        case AnalogEnum.M340AnalogMixed:
          // Two requests go out in this cycle, one for each direction.
          this.RequestCounter = 2;

          FillAnalogInputAddressList(addressList, typeList, _bmxInAddress, _errorInAddress, _inputModuleRepeatCount, _bmxInSizeNumber, _errorInSizeNumber);

          Communication.HandleRequest.GetMultipleValues(addressList, typeList, DiagnosticsResource.AppID, DiagnosticsResource.M340AnalogInput);

          // New lists for the output request, since the first pair was already passed to the input
          // request.
          addressList = new List<string>();
          typeList = new List<string>();

          FillAnalogOutputAddressList(addressList, typeList, _bmxOutAddress, _errorOutAddress, _outputModuleRepeatCount, _bmxOutSizeNumber, _errorOutSizeNumber);

          Communication.HandleRequest.GetMultipleValues(addressList, typeList, DiagnosticsResource.AppID, DiagnosticsResource.M340AnalogOutput);

          break;

      }
    }

    #endregion
  }
}
