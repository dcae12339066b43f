using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UI.Common;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.UI.Common.Resources;
using PELNETEC.EvdaZa.Resources.Premium;

namespace PELNETEC.EvdaZa.UI.Premium.Status
{
    /// <summary>
    /// Class to create Digital page
    /// </summary>
    public sealed class DigitalStatusPage : StatusPageBasePremium
    {
        #region Variable Declaration

        /// <summary>
        /// digital page enum
        /// </summary>
        private enum DigitalEnum
        {
            /// <summary>
            /// Digital input
            /// </summary>
            PremiumDigitalInput,

            /// <summary>
            /// Digital output for output module
            /// </summary>
            PremiumDigitalOutput,

            /// <summary>
            /// Digital input and output for mixed module
            /// </summary>
            PremiumDigitalMixed
        }

        /// <summary>
        /// Variable for decide which digital page is there
        /// </summary>
        private DigitalEnum _inOutIdentificationEnum;

        /// <summary>
        /// Repeat count
        /// </summary>
        private int _inputModuleRepeatCount;

        /// <summary>
        /// Repeat count
        /// </summary>
        private int _outputModuleRepeatCount;

        /// <summary>
        /// Starting channel number
        /// </summary>
        private int _startingINchannelNumber;

        /// <summary>
        /// Starting channel number
        /// </summary>
        private int _startingOuTchannelNumber;

        /// <summary>
        /// Variable for set the data for Status text block
        /// </summary>
        private int _countForDBlock2;

        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the DigitalStatusPage class.
        /// </summary>
        /// <param name="data">Layout element data for page</param>
        /// <param name="rackNumber">Rack number</param>
        public DigitalStatusPage(ILayoutElement data, string rackNumber)
            : base(data, rackNumber)
        {
            TypeOfDevice = DeviceType.DIGITALM340INPUT;

            // Get the layout Element Data.
            ElementData = data;

            // Get the rack number.
            RackNumber = rackNumber;

            // Get the Slot number.
            SlotNumber = ElementData.NodeInfo.ContainsKey("Pos") ? ElementData.NodeInfo["Pos"] : "1";

            // Set the LED Text.
            EllipseText = new string[] { "RUN", "ERR", "I/O" };

            // Set the Header Separator brush.
            DisplayColumnSeparatorBrush = new Brush[] { new SolidColorBrush(Color.FromArgb(255, 146, 134, 134)) };

            // Check wheather unit has input or output or both.
            FindInOutIdentification();

            // Set the number of displays as 2 if pages contains input or output as input is first disply and output is second display
            // otherwise no data page will create.
            // If the pages contain both input and output then number of displays will be 3 i.e first diplay will be input, 2nd disply
            // will be output and 3rd display for input and output with value. 
            NumOfDisplayBody = _inOutIdentificationEnum == DigitalEnum.PremiumDigitalMixed ? 3 : 2;

            // Set the column's headers visibility i.e second disply's header and third disply's header are visible.
            IsHeaderOnTop = new[] 
            {
                false, true, true
            };

            // Set the Disply Backgorund Color.
            DisplayBodyBrush = new[]
                        {
                            CommonResourceLoader.Dictionary["BlackBrush"] as Brush,
                            new LinearGradientBrush
                            {
                               EndPoint = new Point(0.5, 1),
                               StartPoint = new Point(0.5, 0),
                               GradientStops = new GradientStopCollection
                                             {
                                                new GradientStop{ Color = Color.FromArgb(255, 0, 0, 0), Offset = 0 },
                                                new GradientStop{ Color = Color.FromArgb(255,142,142,142), Offset = 1 }
                                             }
                            }
                        };

            // to set max number of entries to fix label colums.
            MaxEntries = 8 * 4;

            // Set header text.
            string[] busDropNumber = DiagnosticsResource.FindBusDropNumber(data);
            // The drop part appears in the header only when a drop number was found.
            HeaderText = busDropNumber[1] == null
                ? ElementData.NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumber[0] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber
                :ElementData.NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumber[0] + " " + LanguageSpecificResourceLoader.Dictionary["Drop"] + " " + busDropNumber[1] + " " +
                LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber;

            // Adding all data to this device type pages
            CreateStatusPage(this);

            // Start the table data fetch timer
            DataFetchTimer.Start();
        }
        #endregion

        #region Implimentation

        /// <summary>
        /// To chk the status whether unit is input or output or mixed case input and output
        /// </summary>
        private void FindInOutIdentification()
        {
            // To search iogroups has childnode input or output
            // to check for mixed case input and output.
            ILayoutIOGroup layoutIOGroup1 = ElementData.IOGroups.Where(t =>
                        (t).NodeInfo[DiagnosticsAttribute.TermBlockType.ToString().ToLower()] != "T_GEN_MOD"
                        && (t).NodeInfo[DiagnosticsAttribute.TermBlockType.ToString().ToLower()] != "CH_NAME")
                        .FirstOrDefault(t => (t).NodeInfo[DiagnosticsAttribute.IOType.ToString().ToLower()] == "IN");
            ILayoutIOGroup layoutIOGroup2 = ElementData.IOGroups.Where(t =>
                        (t).NodeInfo[DiagnosticsAttribute.TermBlockType.ToString().ToLower()] != "T_GEN_MOD"
                        && (t).NodeInfo[DiagnosticsAttribute.TermBlockType.ToString().ToLower()] != "CH_NAME")
                        .FirstOrDefault(t => (t).NodeInfo[DiagnosticsAttribute.IOType.ToString().ToLower()] == "OUT");

            // If neither an input nor an output group is found, the page falls back to the output
            // layout.
            if (layoutIOGroup1 != null && layoutIOGroup2 != null) _inOutIdentificationEnum = DigitalEnum.PremiumDigitalMixed;
            else
                _inOutIdentificationEnum = layoutIOGroup1 != null ? DigitalEnum.PremiumDigitalInput : DigitalEnum.PremiumDigitalOutput;

            // Repeat and starting channel are taken only from a T_DIS_IN group. If none exists,
            // both stay 0 and no input channels are laid out.
            ILayoutIOGroup layoutIOGroup = ElementData.IOGroups.Where(t =>
                        (t).NodeInfo[DiagnosticsAttribute.TermBlockType.ToString().ToLower()] != "T_GEN_MOD"
                        && (t).NodeInfo[DiagnosticsAttribute.TermBlockType.ToString().ToLower()] != "CH_NAME")
                        .FirstOrDefault(
                        t => (t).NodeInfo[DiagnosticsAttribute.TermBlockType.ToString().ToLower()] == "T_DIS_IN"
                        && (t).NodeInfo[DiagnosticsAttribute.IOType.ToString().ToLower()] == "IN");
            if (layoutIOGroup != null)
            {
                // Convert.ToInt32 turns a null string into 0, so a missing attribute gives zero
                // channels rather than an exception.
                _inputModuleRepeatCount = Convert.ToInt32(DiagnosticsResource.IsAttributePresent(layoutIOGroup.NodeInfo, DiagnosticsAttribute.Repeat));
                _startingINchannelNumber = Convert.ToInt32(DiagnosticsResource.IsAttributePresent(layoutIOGroup.NodeInfo, DiagnosticsAttribute.StartingChannelNumber));
            }

            ILayoutIOGroup outputlayoutIOGroup = ElementData.IOGroups.Where(t =>
                    (t).NodeInfo[DiagnosticsAttribute.TermBlockType.ToString().ToLower()] != "T_GEN_MOD"
                    && (t).NodeInfo[DiagnosticsAttribute.TermBlockType.ToString().ToLower()] != "CH_NAME")
                .FirstOrDefault(
                    t => (t).NodeInfo[DiagnosticsAttribute.TermBlockType.ToString().ToLower()] == "T_DIS_OUT"
                    && (t).NodeInfo[DiagnosticsAttribute.IOType.ToString().ToLower()] == "OUT");
            // Same rule for outputs: only a T_DIS_OUT group with IOType OUT supplies the counts.
            if (outputlayoutIOGroup != null)
            {
                _outputModuleRepeatCount = Convert.ToInt32(DiagnosticsResource.IsAttributePresent(outputlayoutIOGroup.NodeInfo, DiagnosticsAttribute.Repeat));
                _startingOuTchannelNumber = Convert.ToInt32(DiagnosticsResource.IsAttributePresent(outputlayoutIOGroup.NodeInfo, DiagnosticsAttribute.StartingChannelNumber));
            }

            // Set the displays Headers.
            DisplayBodyHeader = _inOutIdentificationEnum == DigitalEnum.PremiumDigitalInput
                                    ? new string[] { null, LanguageSpecificResourceLoader.Dictionary["Input_Module"].ToString() }
                                    : _inOutIdentificationEnum == DigitalEnum.PremiumDigitalOutput ? 
                                    new string[] { null, LanguageSpecificResourceLoader.Dictionary["Output_Module"].ToString() } : 
                                    new string[] {
                                              null,
                                              LanguageSpecificResourceLoader.Dictionary["Input_Module"].ToString(),
                                              LanguageSpecificResourceLoader.Dictionary["Output_Module"].ToString()
                                          };
        }
		
        /// <summary>
        /// Sets the Txt Block property
        /// </summary>
        /// <param name="t">Txt Block</param>
        protected override void InitializeTextProperty(TextBlock t)
        {
            // Dark green bold text is the default for page text blocks before any data colors
            // them.
            t.Foreground = new SolidColorBrush(Color.FromArgb(255, 44, 92, 43));
            t.FontWeight = FontWeights.Bold;
        }

        /// <summary>
        /// Gets the column and display wise diaplay data
        /// </summary>
        /// <param name="colnum">column number</param>
        /// <param name="displayBodyNum">Display number</param>
        /// <returns></returns>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            int iter, i;
            if (_inOutIdentificationEnum == DigitalEnum.PremiumDigitalMixed)
            {
                // In a mixed module, display 2 is the input module and display 3 is the output
                // module.
                i = displayBodyNum == 2 ? _startingINchannelNumber : _startingOuTchannelNumber;
                iter = displayBodyNum == 2 ? i + _inputModuleRepeatCount : i + _outputModuleRepeatCount;
            }
            else
            {
                i = _inOutIdentificationEnum == DigitalEnum.PremiumDigitalInput ? _startingINchannelNumber : _startingOuTchannelNumber;
                iter = _inOutIdentificationEnum == DigitalEnum.PremiumDigitalInput ? i + _inputModuleRepeatCount : i + _outputModuleRepeatCount;
            }
            // The label count equals the repeat count. For example, start 0 and repeat 16 give
            // "00" to "15". A repeat of 0 gives an empty array.
            string[] labelArray = new string[iter - i];
            
            int count = 0;
            while (i < iter) 
            {
                labelArray[count] = GetBitsNumber(i);
                i++;
                count++;
            }
            
            return labelArray;
        }

        private static string GetBitsNumber(int number)
        {
            string numberString = number.ToString();
            // Single-digit numbers are padded to two characters, so 5 becomes "05". Numbers of two
            // or more characters, including "-1", are returned unchanged.
            if (numberString.Length != 1) return numberString;
            return "0" + numberString;
        }

        /// <summary>
        /// Gives the data about the column count in display
        /// </summary>
        /// <param name="displayBodyNum">Display number</param>
        /// <returns></returns>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum) { return displayBodyNum != 1 ? 8 : 3; }

        /// <summary>
        /// Gives the data about the number of elements in column
        /// </summary>
        /// <param name="colNum">column number</param>
        /// <param name="displayBodyNum">Display number</param>
        /// <returns></returns>
        protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum){ return 8;}

        /// <summary>
        /// Gives the data about the number of rows in display
        /// </summary>
        /// <param name="displayBodyNum">Display number</param>
        /// <returns></returns>
        protected override int GetNumOfRowsInDisplayBody(int displayBodyNum)
        {
            // Rows are eight channels each, so 32 channels give 4 rows. Integer division drops any
            // remainder, so a repeat of 12 gives 1 row.
            if ((_inOutIdentificationEnum == DigitalEnum.PremiumDigitalInput && displayBodyNum == 2)
                || (_inOutIdentificationEnum == DigitalEnum.PremiumDigitalMixed && displayBodyNum == 2))
                return _inputModuleRepeatCount / 8;
            // Every other display, including display 3 of a mixed module, uses the output count.
            return _outputModuleRepeatCount / 8;
        }
        
        /// <summary>
        /// To initialize the display boxes array.
        /// </summary>
        /// <param name="maxEntry">Number of entries</param>
        protected override void InitializeDisplayBoxes(int maxEntry)
        {
            int count = 0;

            // Sized to the total channel count of both modules, so it must be built after
            // FindInOutIdentification has set the repeat counts.
            DigitalDisplayBlock1 = new TextBlock[_inputModuleRepeatCount + _outputModuleRepeatCount];
            //To assign the areas shown in the screen as LEDs
            DigitalDisplayBlock2 = new TextBlock[(_inputModuleRepeatCount + _outputModuleRepeatCount) * 2];
            // This is only a capacity; the list grows as rectangles are found.
            DigitalRectangle = new List<Rectangle>(_inputModuleRepeatCount + _outputModuleRepeatCount);

            // The walk starts from the page's root panel. Content must be a Panel at this point.
            Panel panel = Content as Panel;
            foreach (FrameworkElement child in panel.Children)
            {
                AddControlsToArray(child, ref count);
            }
        }

        private void AddControlsToArray(FrameworkElement elem, ref int countforDBlock1)
        {
            if (elem is TextBlock)
            {
                TextBlock txtBlock = elem as TextBlock;
                int result;
                // "E" and "F" are layout placeholders marking status slots. They are collected in
                // tree order and blanked until data arrives. Their order must alternate E then F
                // for each channel to match SetDisplayBlocks.
                if (txtBlock.Text == "E" || txtBlock.Text == "F")
                {
                    DigitalDisplayBlock2[_countForDBlock2++] = elem;
                    txtBlock.Text = "";
                }
                else if (int.TryParse(txtBlock.Text, out result))
                {
                    // The count is passed by ref through the whole recursion, so numbering
                    // continues across nested panels.
                    DigitalDisplayBlock1[countforDBlock1++] = elem;
                }
            }
            else if (elem is Rectangle)
            {
                // Only rectangles named with "blackRect" are collected. Their order must line up
                // with the channel indexes used in SetDisplayBlocks.
                if (elem.Name.Contains(GridCellRectangleName))
                {
                    DigitalRectangle.Add(elem as Rectangle);
                }
            }
            else if (elem.GetType().BaseType == typeof(Panel) || elem.GetType().BaseType == typeof(ContentControl))
            {
                RepeatInitializeDisplayBox(elem, ref countforDBlock1);
            }
        }

        /// <summary>
        /// To initialize the display boxes array in recursive form
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="count">Number of elements </param>
        protected override void RepeatInitializeDisplayBox(FrameworkElement parent, ref int count)
        {
            if (parent.GetType().BaseType == typeof(Panel))
            {
                Panel panel = parent as Panel;
                foreach (FrameworkElement child in panel.Children)
                {
                    AddControlsToArray(child, ref count);
                }
            }
            else
            {
                ContentControl contentControl = parent as ContentControl;
                FrameworkElement element = contentControl.Content as FrameworkElement;
                if (element != null)
                {
                    AddControlsToArray(element, ref count);
                }
            }
        }
        
        /// <summary>
        /// Gets the text information detail about in and output for the unit from server
        /// </summary>
        /// <param name="result">list of values</param>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            // If the disgnostics browser window is expanded
            if (!IsCollapsed)
            {
                // As Setval fetches value data for input and output modules using two seperate webrequests,
                // webrequest for input module will have this page key word, PremiumDigitalInput
                if (result.Key.ToString() != "" && result.Key.ToString() == DigitalEnum.PremiumDigitalInput.ToString())
                {
                    if (result.Value != null)
                    {
                        try
                        {
                            // 'count' is to keep track of the number of display textblocks present in the 
                            // page to set data in textblocks one after another
                            int count = 0;
                            int led = 0;
                            // Input channels occupy indexes 0 to repeat-1 in DigitalDisplayBlock1
                            // and DigitalRectangle, and status blocks from 0 upward.
                            int matchingCount = led + _inputModuleRepeatCount;
                            // Records are read in order, one per channel. If fewer records arrive
                            // than the repeat count, the indexing throws and is caught below. The
                            // timer is still restarted after the catch.
                            int recordNumber = 0;
                            for (int j = led; j < matchingCount; j++)
                            {
                                // Value data will have list of records fetched. Get the data based on
                                // count
                                int value = int.Parse(result.Value[recordNumber++].Value);
                                SetDisplayBlocks(j, value, ref count);
                            }
                        }
                        catch (Exception e)
                        {
                            ExceptionHandler.HandleException(e);
                        }
                    }
                    // The timer restarts whether or not the response held data or failed to parse,
                    // so polling continues.
                    RestartTimer();
                }
                // Webrequest for output module will have this page key word, PremiumDigitalOutput
                else if (!string.IsNullOrEmpty(result.Key.ToString())
                    && result.Key.ToString() == DigitalEnum.PremiumDigitalOutput.ToString())
                {
                    if (result.Value != null)
                    {
                        try
                        {
                            // Output channels come after all input channels in both arrays. With
                            // 16 inputs and 8 outputs, the first output uses
                            // DigitalDisplayBlock1[16] and status blocks 32 and 33.
                            int count = _inputModuleRepeatCount * 2;
                            int led = _inputModuleRepeatCount;
                            int matchingCount = led + _outputModuleRepeatCount;
                            int recordNumber = 0;
                            for (int j = led; j < matchingCount; j++)
                            {
                                int value = int.Parse(result.Value[recordNumber++].Value);
                                SetDisplayBlocks(j, value, ref count);
                            }
                        }
                        catch (Exception e)
                        {
                            ExceptionHandler.HandleException(e);
                        }
                    }
                    RestartTimer();
                }
                // To handle the result for LED states request
                else if (result.Key.ToString() == DiagnosticsResource.GlobalLEDState)
                {
                    // The LED timer restarts even when no LED data was returned.
                    if (result.Value != null)
                    {
                        ProcessLEDRequest(result);
                    }
                    RestartLEDTimer();
                }
            }
        }

        /// <summary>
        /// Set the text information detail about in and output for the unit from server
        /// </summary>
        private void SetValue()
        {
            // Send request for LED states also
            SendLEDRequest();

            // Create web request based on the type of page we are fetching
            if (_inOutIdentificationEnum == DigitalEnum.PremiumDigitalMixed)
            {
                // To keep track that page will be receiving two server responses
                RequestCounter = 2;

                // Create input module web request
                CreateWebRequestForInputModule();

                // Create output module web request
                CreateWebRequestForOuputModule();
            }
            else if (_inOutIdentificationEnum == DigitalEnum.PremiumDigitalInput)
                CreateWebRequestForInputModule();
            else
                CreateWebRequestForOuputModule();
        }
        
        /// <summary>
        /// To create the web request for input module
        /// </summary>
        private void CreateWebRequestForInputModule()
        {
            // The group must exist; its NodeInfo is read without a null check.
            ILayoutIOGroup layoutIOGroup = ElementData.IOGroups.Where(t =>
                                             (t).NodeInfo[DiagnosticsAttribute.TermBlockType.ToString().ToLower()] != "T_GEN_MOD"
                                             && (t).NodeInfo[DiagnosticsAttribute.TermBlockType.ToString().ToLower()] != "CH_NAME")
                .FirstOrDefault(
                    t => (t).NodeInfo[DiagnosticsAttribute.IOType.ToString().ToLower()] == "IN");
            // To get the value for slot id
            var slotId = DiagnosticsResource.IsAttributePresent(layoutIOGroup.NodeInfo,
                DiagnosticsAttribute.SlotID);
            // To get the value for repeat attribute
            var repeat = DiagnosticsResource.IsAttributePresent(layoutIOGroup.NodeInfo,
                DiagnosticsAttribute.Repeat);
            uint channelCount = 1;
            // A missing Repeat requests a single channel. A Repeat that does not parse leaves
            // channelCount at 0, because TryParse sets its out value on failure.
            if (repeat != null)
            {
                uint.TryParse(repeat, out channelCount);
            }

            // To get the value for start number
            var startNumber = DiagnosticsResource.IsAttributePresent(layoutIOGroup.NodeInfo, DiagnosticsAttribute.StartNumber);
            // The enum passed here comes back as the result key, and HandleCommunicationResult
            // uses it to tell input responses from output ones.
            HandleRequest.GetConsecutiveValue(slotId, channelCount, startNumber, DiagnosticsResource.AppID, DigitalEnum.PremiumDigitalInput);
        }

        /// <summary>
        /// To create the web request for output module
        /// </summary>
        private void CreateWebRequestForOuputModule()
        {
            ILayoutIOGroup layoutIOGroup = ElementData.IOGroups.Where(t =>
                                             (t).NodeInfo[DiagnosticsAttribute.TermBlockType.ToString().ToLower()] != "T_GEN_MOD"
                                             && (t).NodeInfo[DiagnosticsAttribute.TermBlockType.ToString().ToLower()] != "CH_NAME")
                .FirstOrDefault(
                    t => (t).NodeInfo[DiagnosticsAttribute.IOType.ToString().ToLower()] == "OUT");
            // To get the value for slot id
            var slotId = DiagnosticsResource.IsAttributePresent(layoutIOGroup.NodeInfo,
                DiagnosticsAttribute.SlotID);
            // To get the value for repeat attribute
            var repeat = DiagnosticsResource.IsAttributePresent(layoutIOGroup.NodeInfo,
                DiagnosticsAttribute.Repeat);
            uint channelCount = 1;
            if (repeat != null)
            {
                uint.TryParse(repeat, out channelCount);
            }

            // To get the value for start number
            var startNumber = DiagnosticsResource.IsAttributePresent(layoutIOGroup.NodeInfo, DiagnosticsAttribute.StartNumber);
            // The key PremiumDigitalOutput routes this response to the output branch, which writes
            // after the input channels.
            HandleRequest.GetConsecutiveValue(slotId, channelCount, startNumber, DiagnosticsResource.AppID, DigitalEnum.PremiumDigitalOutput);
        }

        /// <summary>
        /// To assign value for the dispaly boxes
        /// </summary>
        protected override void FillData()
        {
            // While collapsed, nothing is initialized or requested.
            if (!IsCollapsed)
            {
                // To handle the case when display rectangle initialization may not happen 
                if (DigitalDisplayBlock1 == null && DigitalDisplayBlock2 == null)
                {
                    // Set the empty txt block and rectangle reference before data functionality
                    // is executed
                    InitializeDisplayBoxes(MaxEntries);

                    // Set the initial green color for the status text blocks.
                    // Check to see if text blocks are not null or no null reference exception will happen
                    if (DigitalDisplayBlock2 != null)
                        foreach (FrameworkElement textBlock in DigitalDisplayBlock2)
                        {
                            // Only exact TextBlock instances are recolored; subclasses are
                            // skipped.
                            if (textBlock != null && textBlock.GetType() == typeof(TextBlock))
                            {
                                ((TextBlock)textBlock).Foreground = CommonResourceLoader.Dictionary["LightGreenStyle"] as Brush;
                            }
                        }
                }
                // Initialize the display data
                Values = new string[MaxEntries];

                // Invoke set value to fetch data from server
                SetValue();
            }
        }

        /// <summary>
        /// Sets the display block
        /// </summary>
        /// <param name="channelLEDIndex">Channel led index</param>
        /// <param name="value">Data from the device</param>
        /// <param name="statusTextBlockIndex">Txt block index</param>
        private void SetDisplayBlocks(int channelLEDIndex, int value, ref int statusTextBlockIndex)
        {
            string variableTooltipName = null;
            string forceTooltip = null;
            string fieldProblemTooltip = null;
            TextBlock digitalDisplayBlock = null;
            //Display data for the Digital pages

            if (DigitalDisplayBlock1[channelLEDIndex] != null &&
                DigitalDisplayBlock1[channelLEDIndex] is TextBlock)
            {
                digitalDisplayBlock = DigitalDisplayBlock1[channelLEDIndex] as TextBlock;
                // The variable name list is indexed by the same combined channel index, inputs
                // first and then outputs.
                variableTooltipName = VariableNamesList() != null ? VariableNamesList()[channelLEDIndex] : string.Empty;
                // Only bit 0 carries the on/off state; the other bits are flags handled below. For
                // example, 0x84 has bit 0 clear, so the channel shows off.
                int currentValue = value & 0x01;
                if (currentValue == 0x0001)
                {
                    digitalDisplayBlock.Foreground = CommonResourceLoader.Dictionary["DigitalLightGreenStyle"] as Brush;
                    digitalDisplayBlock.FontWeight = FontWeights.Bold;
                    fieldProblemTooltip = LanguageSpecificResourceLoader.Dictionary["ON"].ToString();
                }
                else
                {
                    digitalDisplayBlock.Foreground = CommonResourceLoader.Dictionary["DigitalThickGreenStyle"] as Brush;
                    digitalDisplayBlock.FontWeight = FontWeights.Normal;
                    fieldProblemTooltip = LanguageSpecificResourceLoader.Dictionary["OFF"].ToString();
                }
            }
            if (DigitalDisplayBlock2[statusTextBlockIndex] != null &&
                DigitalDisplayBlock2[statusTextBlockIndex] is TextBlock)
            {
                TextBlock forceDisplayBlock = DigitalDisplayBlock2[statusTextBlockIndex + 1] as TextBlock;
                // Bit 2 of the channel word is the forced flag. It fills the second slot of the
                // channel's status pair, which came from an "F" placeholder. For example, a value
                // of 0x05 shows as on and forced.
                if (((value) >> 2 & 0x01) == 0x1)
                {
                    forceDisplayBlock.Text = "F";
                    forceDisplayBlock.Foreground = CommonResourceLoader.Dictionary["DigitalLightGreenStyle"] as Brush;
                    forceTooltip = LanguageSpecificResourceLoader.Dictionary["Forced"].ToString();
                }
                else
                {
                    forceTooltip = LanguageSpecificResourceLoader.Dictionary["NotForced"].ToString();
                    forceDisplayBlock.Text = "";
                }
               
                TextBlock bumplessAndFullDisplayBlock = DigitalDisplayBlock2[statusTextBlockIndex] as TextBlock;
                // Bit 7 is checked before bit 3, so a word with both set, such as 0x88, shows only
                // "E". "FB" appears only when bit 7 is clear and bit 3 is set. The first slot of
                // the pair came from an "E" placeholder.
                if (((value) >> 7 & 0x01) == 0x1)
                {
                    bumplessAndFullDisplayBlock.Text = "E";
                    bumplessAndFullDisplayBlock.HorizontalAlignment = HorizontalAlignment.Left;
                    bumplessAndFullDisplayBlock.Foreground = CommonResourceLoader.Dictionary["RedLEDStyle"] as Brush;
                }
                else if (((value) >> 3 & 0x01) == 0x1)
                {
                    bumplessAndFullDisplayBlock.Text = "FB";
                    bumplessAndFullDisplayBlock.HorizontalAlignment = HorizontalAlignment.Left;
                    bumplessAndFullDisplayBlock.Foreground = CommonResourceLoader.Dictionary["RedLEDStyle"] as Brush;
                }
                else
                {
                    bumplessAndFullDisplayBlock.Text = "";
                }
            }
            // Each channel uses two status blocks, an E/FB slot followed by an F slot. The shared
            // index therefore moves by two per call, and DigitalDisplayBlock2 is sized at twice
            // the channel count.
            statusTextBlockIndex=statusTextBlockIndex + 2;
            // Set tooltip for the information displayed by UI

            digitalDisplayBlock.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.
                CreateToolTip(Utility.GetVariableNameTooltipString(variableTooltipName, "", forceTooltip, fieldProblemTooltip, true),
                digitalDisplayBlock.GetValue(ToolTipService.ToolTipProperty) as ToolTip));

            // The rectangle gets the same tooltip as the channel text, so hovering either shows
            // name, force and state.
            DigitalRectangle[channelLEDIndex].SetValue(ToolTipService.ToolTipProperty,
                                                        DiagnosticsResource.CreateToolTip(
                                                            Utility.GetVariableNameTooltipString(variableTooltipName
                                                            , "", forceTooltip, fieldProblemTooltip, true),
                                                            DigitalRectangle[channelLEDIndex].GetValue(
                                                                ToolTipService.ToolTipProperty) as ToolTip));
        }
        #endregion
    }
}
