/*
 * Builds and refreshes a status page for a Premium analog module whose layout element holds an
 * input group, an output group or both. The constructor reads the element's IO groups to classify
 * the module and to collect channel counts, start channels, hex read addresses and sizes. It then
 * builds the page and starts the fetch timer. The overridden label, column and element-count
 * methods describe the layout to the base class, and InitializeDisplayBoxes walks the built
 * controls to collect value cells, channel headings and grid rectangles. Each FillData sends one
 * module word and one error word per channel, and HandleCommunicationResult writes the reply back
 * through a shared channel index, so the three orders must match.
 */
namespace PELNETEC.EvdaZa.UI.Premium.Status
{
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
    using PELNETEC.EvdaZa.Resources.Premium;
    using PELNETEC.EvdaZa.UI.Premium.Resources;
    using PELNETEC.EvdaZa.UIAbstraction;
    using UI.Common;
    using UI.Common.Status;

    /// <summary>
    /// AnalogStatusPage.
    /// </summary>
    public sealed class AnalogStatusPage : StatusPageBasePremium
    {
        #region Fields

        /// <summary>
        /// The Dummy Text.
        /// </summary>
        private const string DummyText = "Dummy";

        /// <summary>
        /// The IN Text.
        /// </summary>
        private const string INText = "IN";

        /// <summary>
        /// The OUT Text.
        /// </summary>
        private const string OUTText = "OUT";

        /// <summary>
        /// The TErr Text.
        /// </summary>
        private const string T_ERRText = "T_ERR";

        /// <summary>
        /// Stores the IN OUT Identification of the Analog.
        /// </summary>
        private AnalogEnum? _inOutIdentificationEnum;

        /// <summary>
        /// Stores the _input module repeat count.
        /// </summary>
        private int _inputModuleRepeatCount;

        /// <summary>
        /// Stores the _output module repeat count.
        /// </summary>
        private int _outputModuleRepeatCount;

        /// <summary>
        /// Stores the StartingINchannelNumber.
        /// </summary>
        private int _startingINchannelNumber;

        /// <summary>
        /// Stores the StartingOutChannelNumber.
        /// </summary>
        private int _startingOutChannelNumber;

        /// <summary>
        /// Store the Analog BMX In key.
        /// </summary>
        private readonly string ANABMXINKey = "T_ANA_IN";

        /// <summary>
        /// Stores the Analog BMX Out key.
        /// </summary>
        private readonly string ANABMXOUTKey = "T_ANA_OUT";

        /// <summary>
        /// Stores the Tsx Address.
        /// </summary>
        private string _tsxInAddress;

        /// <summary>
        /// Stores the Tsx Out Address.
        /// </summary>
        private string _tsxOutAddress;

        /// <summary>
        /// Stores the error In Address.
        /// </summary>
        private string _errorInAddress;

        /// <summary>
        /// Stores the error Out Address.
        /// </summary>
        private string _errorOutAddress;

        /// <summary>
        /// Stores the TSX In size.
        /// </summary>
        private int _tsxInSizeNumber;

        /// <summary>
        /// Stores the TSX Out size.
        /// </summary>
        private int _tsxOutSizeNumber;

        /// <summary>
        /// Stores the Error In size.
        /// </summary>
        private int _errorInSizeNumber;

        /// <summary>
        /// Stores the Error Out size.
        /// </summary>
        private int _errorOutSizeNumber;

        /// <summary>
        /// Stores the TextBlocks for the channels.
        /// </summary>
        private List<TextBlock> _channelHeader;

        /// <summary>
        /// Defines an Analog Enum.
        /// </summary>
        private enum AnalogEnum
        {
            /// <summary>
            /// PremiumAnalogInput = 0.
            /// </summary>
            PremiumAnalogInput,

            /// <summary>
            /// PremiumAnalogOutput = 1.
            /// </summary>
            PremiumAnalogOutput,

            /// <summary>
            /// PremiumAnalogMixed = 2.
            /// </summary>
            PremiumAnalogMixed
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the AnalogStatusPage class.
        /// This is the constructor, which takes ILayoutElement as input.
        /// </summary>
        /// <param name="data">The ILayoutElement.</param>
        /// <param name="rackNumber">The rack Number.</param>
        public AnalogStatusPage(ILayoutElement data, string rackNumber)
            : base(data, rackNumber)
        {
            this.ElementData = data;
            this.RackNumber = rackNumber;
            // One brush per display body; three entries cover the mixed layout, which uses all
            // three bodies.
            this.DisplayBodyBrush = new Brush[]
                                        {
                                            CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush, 
                                            CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush,
                                            CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush 
                                        };
            this.TypeOfDevice = DeviceType.TypePremiumAnalog;
            this.DisplayBodyBorderBrush = null;
            this.DisplayColumnSeparatorBrush = new Brush[] { new SolidColorBrush(Color.FromArgb(255, 128, 128, 128)) };
            // One flag per display body: the first body keeps its header below, and the two module
            // bodies put theirs on top.
            this.IsHeaderOnTop = new[] { false, true, true };
            // The element reference feeds both the header text and the choice of group keys below.
            string elementRef = this.ElementData.NodeInfo["Ref"];
            string[] busDropNumber = DiagnosticsResource.FindBusDropNumber(data);
            // FindBusDropNumber yields the bus in slot 0 and the drop in slot 1; when there is no
            // drop, the header omits the localized Drop word and its number.
            if (busDropNumber[1] == null)
            {
                this.HeaderText = elementRef + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " +
                                  busDropNumber[0] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + this.RackNumber + 
                                  " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + this.SlotNumber;
            }
            else
            {
                this.HeaderText = elementRef + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " +
                                  busDropNumber[0] + " " + LanguageSpecificResourceLoader.Dictionary["Drop"] + " " +
                                  busDropNumber[1] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + this.RackNumber + 
                                  " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + this.SlotNumber;
            }

            // The reference is upper-cased before matching, so any casing of these module names
            // selects the _CTRL or _EVT group names, and other modules keep T_ANA_IN and
            // T_ANA_OUT. The keys must be final before the two calls below, which search the IO
            // groups by them.
            if (elementRef.ToUpper().Contains("AEY 1614") || elementRef.ToUpper().Contains("AEY 810"))
            {
                this.ANABMXINKey = "T_ANA_IN_CTRL";
                this.ANABMXOUTKey = "T_ANA_OUT_CTRL";
            }
            else if (elementRef.ToUpper().Contains("AEY 420"))
            {
                this.ANABMXINKey = "T_ANA_IN_EVT";
                this.ANABMXOUTKey = "T_ANA_OUT_EVT";
            }

            // FindInOutIdentification must run first: FetchAddress switches on the enum it sets,
            // and later layout methods use the counts and start channels it reads.
            this.FindInOutIdentification();
            this.FetchAddress();
            this.EllipseText = new[] { "RUN", "ERR", "I/O" };
            // Only a mixed module gets three bodies (the first body, inputs, outputs); input-only,
            // output-only and unclassified modules get two.
            this.NumOfDisplayBody = (this._inOutIdentificationEnum != null) && 
                                    (this._inOutIdentificationEnum.GetValueOrDefault() == AnalogEnum.PremiumAnalogMixed) ? 3 : 2;
            // Two cells per channel, a state cell and a value cell. For example, 4 input and 2
            // output channels give 12, which sizes both DisplayBlocks and Values.
            this.MaxEntries = (this._inputModuleRepeatCount + this._outputModuleRepeatCount) * 2;

            // When neither group was found, the page is not built and the fetch timer is not
            // started here.
            if (this._inOutIdentificationEnum != null)
            {
                this.CreateStatusPage(this);
                this.DataFetchTimer.Start();
            }
        }

        #region Private Methods

        /// <summary>
        /// Finds the In and Out Identification of the input module.
        /// </summary>
        private void FindInOutIdentification()
        {
            // Find the In input module
            ILayoutIOGroup inIO = this.ElementData.IOGroups.FirstOrDefault(
                 t => t.NodeInfo[DiagnosticsAttribute.Name.ToString().ToLower()] == this.ANABMXINKey && 
                 t.NodeInfo[DiagnosticsAttribute.Variant.ToString().ToLower()] == INText);

            // Find the Out input module 
            ILayoutIOGroup outIO =
                this.ElementData.IOGroups.FirstOrDefault(
                t => t.NodeInfo[DiagnosticsAttribute.Name.ToString().ToLower()] == this.ANABMXOUTKey && 
                t.NodeInfo[DiagnosticsAttribute.Variant.ToString().ToLower()] == OUTText);
            // Input and output both present gives Mixed, input alone gives Input, output alone
            // gives Output, neither leaves null. The header array built at the end of this method
            // follows the same value, with Mixed and null both taking the three-entry form.
            this._inOutIdentificationEnum = (inIO == null) 
                ? ((outIO == null) ? default(AnalogEnum?) : AnalogEnum.PremiumAnalogOutput) 
                : (outIO == null ? AnalogEnum.PremiumAnalogInput : AnalogEnum.PremiumAnalogMixed);

            // Fetch the channel of the In 
            ILayoutIOGroup inputModule =
                this.ElementData.IOGroups.FirstOrDefault(
                t => t.NodeInfo[DiagnosticsAttribute.Name.ToString().ToLower()] == this.ANABMXINKey && 
                t.NodeInfo[DiagnosticsAttribute.Variant.ToString().ToLower()] == INText);
            // When the input group is absent, the input count and start channel stay 0, so no
            // input columns, cells or addresses are produced later.
            if (inputModule != null)
            {
                // Convert.ToInt32 turns a null string into 0 and throws FormatException on
                // non-numeric text, which would abort the constructor.
                this._inputModuleRepeatCount = Convert.ToInt32(DiagnosticsResource.IsAttributePresent(inputModule.NodeInfo, DiagnosticsAttribute.Count));
                this._startingINchannelNumber = Convert.ToInt32(DiagnosticsResource.IsAttributePresent(inputModule.NodeInfo, DiagnosticsAttribute.StartChannel));
            }

            // Fetch the channel of the out
            ILayoutIOGroup outputModule =
                this.ElementData.IOGroups.FirstOrDefault(
                    t => t.NodeInfo[DiagnosticsAttribute.Name.ToString().ToLower()] == this.ANABMXOUTKey &&
                    t.NodeInfo[DiagnosticsAttribute.Variant.ToString().ToLower()] == OUTText);
            if (outputModule != null)
            {
                this._outputModuleRepeatCount = Convert.ToInt32(DiagnosticsResource.IsAttributePresent(outputModule.NodeInfo, DiagnosticsAttribute.Count));
                this._startingOutChannelNumber = Convert.ToInt32(DiagnosticsResource.IsAttributePresent(outputModule.NodeInfo, DiagnosticsAttribute.StartChannel));
            }

            // Initialize what needs to be displayed in the status page.
            this.DisplayBodyHeader = (this._inOutIdentificationEnum == AnalogEnum.PremiumAnalogInput) 
                ? new[] { null, LanguageSpecificResourceLoader.Dictionary["Input_Module"].ToString() }
                : (this._inOutIdentificationEnum == AnalogEnum.PremiumAnalogOutput) 
                ? new[] { null, LanguageSpecificResourceLoader.Dictionary["Output_Module"].ToString() } 
                : new[] { null, LanguageSpecificResourceLoader.Dictionary["Input_Module"].ToString(), LanguageSpecificResourceLoader.Dictionary["Output_Module"].ToString() };
        }

        /// <summary>
        /// Parses the address from the ILayout element.
        /// </summary>
        private void FetchAddress()
        {
            // Search the module groups for the "In" and "Out" so that they
            // can be used for Input, Output and Mixed analog module.
            ILayoutIOGroup inputModule =
                this.ElementData.IOGroups.FirstOrDefault(
                t => t.NodeInfo[DiagnosticsAttribute.Name.ToString().ToLower()] == this.ANABMXINKey && t.NodeInfo[DiagnosticsAttribute.Variant.ToString().ToLower()] == INText);
            ILayoutIOGroup outputModule =
                this.ElementData.IOGroups.FirstOrDefault(
                t => t.NodeInfo[DiagnosticsAttribute.Name.ToString().ToLower()] == this.ANABMXOUTKey && t.NodeInfo[DiagnosticsAttribute.Variant.ToString().ToLower()] == OUTText);

            // Error IN 
            ILayoutIOGroup inputError =
                this.ElementData.IOGroups.FirstOrDefault(
                t => t.NodeInfo[DiagnosticsAttribute.Name.ToString().ToLower()] == T_ERRText && t.NodeInfo[DiagnosticsAttribute.Variant.ToString().ToLower()] == INText);
            // Error Out 
            ILayoutIOGroup outputError =
                this.ElementData.IOGroups.FirstOrDefault(
                t => t.NodeInfo[DiagnosticsAttribute.Name.ToString().ToLower()] == T_ERRText && t.NodeInfo[DiagnosticsAttribute.Variant.ToString().ToLower()] == OUTText);

            // A null enum matches no case, so all addresses and sizes stay at their defaults; the
            // constructor only builds and polls the page for a classified module.
            switch (this._inOutIdentificationEnum)
            {
                case AnalogEnum.PremiumAnalogInput:
                    this._tsxInAddress = inputModule.NodeInfo[DiagnosticsAttribute.ReadStartAddress.ToString().ToLower()];
                    this._errorInAddress = inputError.NodeInfo[DiagnosticsAttribute.ReadStartAddress.ToString().ToLower()];
                    // TryParse leaves 0 in the field when the size is missing or not a number, and
                    // the lines after the parses replace that 0 with a fixed default.
                    int.TryParse(DiagnosticsResource.IsAttributePresent(inputModule.NodeInfo, DiagnosticsAttribute.Size), out this._tsxInSizeNumber);
                    int.TryParse(DiagnosticsResource.IsAttributePresent(inputError.NodeInfo, DiagnosticsAttribute.Size), out this._errorInSizeNumber);
                    // Fallbacks for the input side: 192 for the module stride and 2 for the error
                    // stride, used as the address steps in FillAddressList.
                    this._tsxInSizeNumber = this._tsxInSizeNumber != 0 ? this._tsxInSizeNumber : 192;
                    this._errorInSizeNumber = this._errorInSizeNumber != 0 ? this._errorInSizeNumber : 2;
                    break;

                case AnalogEnum.PremiumAnalogOutput:
                    this._tsxOutAddress = outputModule.NodeInfo[DiagnosticsAttribute.ReadStartAddress.ToString().ToLower()];
                    this._errorOutAddress = outputError.NodeInfo[DiagnosticsAttribute.ReadStartAddress.ToString().ToLower()];
                    int.TryParse(DiagnosticsResource.IsAttributePresent(outputModule.NodeInfo, DiagnosticsAttribute.Size), out this._tsxOutSizeNumber);
                    int.TryParse(DiagnosticsResource.IsAttributePresent(outputError.NodeInfo, DiagnosticsAttribute.Size), out this._errorOutSizeNumber);
                    // The output side falls back to 224 for the module stride and 2 for the error
                    // stride.
                    this._tsxOutSizeNumber = this._tsxOutSizeNumber != 0 ? this._tsxOutSizeNumber : 224;
                    this._errorOutSizeNumber = this._errorOutSizeNumber != 0 ? this._errorOutSizeNumber : 2;
                    break;

                // Mixed modules fill both sides exactly as the Input and Output cases do.
                case AnalogEnum.PremiumAnalogMixed:
                    this._tsxInAddress = inputModule.NodeInfo[DiagnosticsAttribute.ReadStartAddress.ToString().ToLower()];
                    this._errorInAddress = inputError.NodeInfo[DiagnosticsAttribute.ReadStartAddress.ToString().ToLower()];
                    int.TryParse(DiagnosticsResource.IsAttributePresent(inputModule.NodeInfo, DiagnosticsAttribute.Size), out this._tsxInSizeNumber);
                    int.TryParse(DiagnosticsResource.IsAttributePresent(inputError.NodeInfo, DiagnosticsAttribute.Size), out this._errorInSizeNumber);
                    this._tsxInSizeNumber = this._tsxInSizeNumber != 0 ? this._tsxInSizeNumber : 192;
                    this._errorInSizeNumber = this._errorInSizeNumber != 0 ? this._errorInSizeNumber : 2;
                    this._tsxOutAddress = outputModule.NodeInfo[DiagnosticsAttribute.ReadStartAddress.ToString().ToLower()];
                    this._errorOutAddress = outputError.NodeInfo[DiagnosticsAttribute.ReadStartAddress.ToString().ToLower()];
                    int.TryParse(DiagnosticsResource.IsAttributePresent(outputModule.NodeInfo, DiagnosticsAttribute.Size), out this._tsxOutSizeNumber);
                    int.TryParse(DiagnosticsResource.IsAttributePresent(outputError.NodeInfo, DiagnosticsAttribute.Size), out this._errorOutSizeNumber);
                    this._tsxOutSizeNumber = this._tsxOutSizeNumber != 0 ? this._tsxOutSizeNumber : 224;
                    this._errorOutSizeNumber = this._errorOutSizeNumber != 0 ? this._errorOutSizeNumber : 2;
                    break;
            }
        }
        #endregion

        #region Methods from UIAbstraction.IStatusPage Interface
        /// <summary>
        /// Method that initializes the text of the text blocks.
        /// </summary>
        /// <param name="t">TextBlock.</param>
        protected override void InitializeTextProperty(TextBlock t)
        {
            // Channel headings are recognized by the localized Channel word and are only made
            // bold; they return early so the default branch does not right-align or narrow them.
            if (t.Text.Contains(LanguageSpecificResourceLoader.Dictionary["Channel"].ToString()))
            {
                t.FontWeight = FontWeights.Bold;
                return;
            }

            switch (t.Text)
            {
                // The Dummy first row label of each body's label column is collapsed rather than
                // shown.
                case DummyText:
                    t.Visibility = Visibility.Collapsed;
                    t.HorizontalAlignment = HorizontalAlignment.Center;
                    break;
                // The E and F label texts get red and green; AddControlsToArray later clears the F
                // cells, and the handler writes E with the RedLEDStyle brush.
                case "E":
                    t.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                    break;
                case "F":
                    t.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                    break;
                default:
                    // Module headings are matched by their localized Input_Module or Output_Module
                    // text and coloured dark green.
                    if (t.Text.Contains(LanguageSpecificResourceLoader.Dictionary["Input_Module"].ToString()) || t.Text.Contains(LanguageSpecificResourceLoader.Dictionary["Output_Module"].ToString()))
                    {
                        t.Foreground = new SolidColorBrush(Color.FromArgb(255, 44, 92, 43));
                    }
                    else
                    {
                        // All remaining text, such as the State and %IW or %QW row labels, is
                        // black, right-aligned and 100 wide.
                        t.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
                        t.HorizontalAlignment = HorizontalAlignment.Right;
                        t.Width = 100;
                    }

                    break;
            }
        }

        /// <summary>
        /// Method to do the initilization of Text boxes.
        /// </summary>
        /// <param name="t">TextBox.</param>
        protected override void InitializeTextProperty(TextBox t)
        {
            // Every text box is hidden; AddControlsToArray also hides any text box it meets in the
            // tree.
            t.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Method to return the string array of label for each element in the column.
        /// </summary>
        /// <param name="colnum">column number.</param>
        /// <param name="displayBodyNum">Display body number.</param>
        /// <returns>Returns string array.</returns>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            // Body 1 is the first body with single empty labels. Body 2 shows inputs for Input and
            // Mixed modules and outputs for Output modules. Body 3, used only by Mixed, shows
            // outputs.
            switch (displayBodyNum)
            {
                case 1:
                    switch (colnum)
                    {
                        case 1:
                            return new[] { string.Empty };
                        case 2:
                            return new[] { string.Empty };
                        case 3:
                            return new[] { string.Empty };
                        default:
                            return null;
                    }

                case 2:
                    switch (colnum)
                    {
                        case 1:
                            switch (this._inOutIdentificationEnum)
                            {
                                case AnalogEnum.PremiumAnalogMixed:
                                    // Column 1 holds the row labels: a hidden Dummy, the localized
                                    // State word, and %IW for input data or %QW for output data.
                                    return new[] { DummyText, LanguageSpecificResourceLoader.Dictionary["State"].ToString(), "%IW" };
                                case AnalogEnum.PremiumAnalogInput:
                                    return new[] { DummyText, LanguageSpecificResourceLoader.Dictionary["State"].ToString(), "%IW" };
                                case AnalogEnum.PremiumAnalogOutput:
                                    return new[] { DummyText, LanguageSpecificResourceLoader.Dictionary["State"].ToString(), "%QW" };
                            }

                            break;

                        default:
                            switch (this._inOutIdentificationEnum)
                            {
                                case AnalogEnum.PremiumAnalogInput:
                                    // Column 2 is the first channel, so the number is start +
                                    // colnum - 2. For example, a start channel of 4 gives Channel
                                    // 4 in column 2 and Channel 6 in column 4. The F and 223 texts
                                    // mark the cells that AddControlsToArray collects.
                                    return new[] { LanguageSpecificResourceLoader.Dictionary["Channel"] + " " + (this._startingINchannelNumber + colnum - 2), "F", "223" };
                                case AnalogEnum.PremiumAnalogOutput:
                                    return new[] { LanguageSpecificResourceLoader.Dictionary["Channel"] + " " + (this._startingOutChannelNumber + colnum - 2), "F", "223" };
                                case AnalogEnum.PremiumAnalogMixed:
                                    return new[] { LanguageSpecificResourceLoader.Dictionary["Channel"] + " " + (this._startingINchannelNumber + colnum - 2), "F", "223" };
                            }

                            break;
                    }

                    break;
                case 3:
                    switch (colnum)
                    {
                        case 1:
                            return new[] { DummyText, LanguageSpecificResourceLoader.Dictionary["State"].ToString(), "%QW" };
                        default:
                            // Output channels in the mixed third body are numbered from the output
                            // start channel in the same way.
                            return new[] { LanguageSpecificResourceLoader.Dictionary["Channel"] + " " + (this._startingOutChannelNumber + colnum - 2), "F", "223" };
                    }
            }

            // Reached for unknown bodies and for body 2 when the enum is null.
            return null;
        }

        /// <summary>
        /// Method that returns the number of display body column for the given display body.
        /// </summary>
        /// <param name="displayBodyNum">Display body number.</param>
        /// <returns>Number of Display Boxes.</returns>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1:
                    // The first body has two columns, and GetNumOfElementInColumn gives them no
                    // elements.
                    return 2;

                case 2:
                    int count;
                    if (this._inOutIdentificationEnum == AnalogEnum.PremiumAnalogInput ||
                        this._inOutIdentificationEnum == AnalogEnum.PremiumAnalogMixed)
                    {
                        // One label column plus one column per channel; for example, 8 input
                        // channels give 9 columns.
                        count = this._inputModuleRepeatCount + 1;
                    }
                    else
                    {
                        count = this._outputModuleRepeatCount + 1;
                    }

                    return count;
                case 3:
                    // The third body exists only for Mixed and always lists the output channels.
                    return this._outputModuleRepeatCount + 1;
            }

            // -1 marks a body number outside 1 to 3.
            return -1;
        }

        /// <summary>
        /// Method that returns the number of element in a column for the given display body.
        /// </summary>
        /// <param name="colNum">Column number.</param>
        /// <param name="displayBodyNum">Display body number.</param>
        /// <returns>Number of elements in column.</returns>
        protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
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
                    }

                    break;

                case 2:
                case 3:
                    // Two elements per column in both module bodies.
                    return 2;
            }

            // Reached for unknown bodies and for body 1 columns other than 1 and 2.
            return -1;
        }

        /// <summary>
        /// This method initializes display boxes to be necessary to display 
        /// in the content.
        /// </summary>
        /// <param name="maxEntry">Max display boxes.</param>
        protected override void InitializeDisplayBoxes(int maxEntry)
        {
            // One grid rectangle per channel is expected; the capacity is only a starting size.
            this.DigitalRectangle = new List<Rectangle>(this._inputModuleRepeatCount + this._outputModuleRepeatCount);
            this._channelHeader = new List<TextBlock>();
            int count = 0;
            // Exactly maxEntry slots, filled in tree order through the shared count.
            this.DisplayBlocks = new TextBlock[maxEntry];

            // The page content is taken as a panel, and its children are walked in order; that
            // order fixes which cell belongs to which channel.
            Panel statusPanel = this.Content as Panel;
            foreach (FrameworkElement child in statusPanel.Children)
            {
                this.AddControlsToArray(child, ref count);
            }
        }

        /// <summary>
        /// Add the controls to array. 
        /// </summary>
        /// <param name="elem">Framework element.</param>
        /// <param name="count">Element count.</param>
        private void AddControlsToArray(FrameworkElement elem, ref int count)
        {
            if (elem is TextBlock)
            {
                var block = elem as TextBlock;
                // Cells labelled F or 223 are stored and cleared. For channel i, the F cell takes
                // slot 2i and the 223 cell slot 2i+1, assuming each column lists F before 223 as
                // GetLabels does; the handler writes the error mark and the value into those
                // slots.
                if (block.Text == "223" || block.Text == "F")
                {
                    this.DisplayBlocks[count++] = elem;
                    block.Text = string.Empty;
                }
                else if (block.Text.Contains(LanguageSpecificResourceLoader.Dictionary["Channel"].ToString()))
                {
                    // Headings are collected in tree order, so heading i matches channel i when
                    // the handler sets tooltips.
                    this._channelHeader.Add(elem as TextBlock);
                }
            }
            else if (elem.GetType().BaseType == typeof(Panel) || elem.GetType().BaseType == typeof(ContentControl))
            {
                // Only elements whose immediate base type is Panel or ContentControl are descended
                // into; types deeper in the hierarchy are skipped with their children.
                this.RepeatInitializeDisplayBox(elem, ref count);
            }
            else if (elem.GetType() == typeof(TextBox))
            {
                // The exact type is compared, so subclasses of TextBox stay visible.
                elem.Visibility = Visibility.Collapsed;
            }
            else if (elem is Rectangle)
            {
                var rectangle = elem as Rectangle;
                // Only rectangles whose name contains the base-class GridCellRectangleName are
                // kept; the handler indexes them by channel for tooltips.
                if (rectangle.Name.Contains(GridCellRectangleName))
                {
                    this.DigitalRectangle.Add(rectangle);
                }
            }
        }

        /// <summary>
        /// Method for repeated initialize display box.
        /// </summary>
        /// <param name="parent">Parent.</param>
        /// <param name="count">Const field.</param>
        protected override void RepeatInitializeDisplayBox(FrameworkElement parent, ref int count)
        {
            // Recurses with AddControlsToArray, carrying the same count so slot numbering
            // continues across nested containers.
            if (parent.GetType().BaseType == typeof(Panel))
            {
                var panel = parent as Panel;
                foreach (FrameworkElement child in panel.Children)
                {
                    this.AddControlsToArray(child, ref count);
                }
            }
            else
            {
                var contentControl = parent as ContentControl;
                var member = contentControl.Content as FrameworkElement;
                // Content that is not a FrameworkElement, such as plain text, adds nothing.
                if (member != null)
                {
                    this.AddControlsToArray(member, ref count);
                }
            }
        }

        /// <summary>
        /// Sets the address to be sent.
        /// </summary>
        private void SetValue()
        {
            var addressList = new List<string>();
            // The LED request goes out on every fill, before the channel request.
            this.SendLEDRequest();
            switch (this._inOutIdentificationEnum)
            {
                case AnalogEnum.PremiumAnalogInput:
                    FillAddressList(addressList, this._tsxInAddress, this._errorInAddress, this._inputModuleRepeatCount, this._tsxInSizeNumber, this._errorInSizeNumber);
                    break;
                case AnalogEnum.PremiumAnalogOutput:
                    FillAddressList(addressList, this._tsxOutAddress, this._errorOutAddress, this._outputModuleRepeatCount, this._tsxOutSizeNumber, this._errorOutSizeNumber);
                    break;
                case AnalogEnum.PremiumAnalogMixed:
                    // Inputs are listed before outputs, matching the handler, whose channel index
                    // runs over all inputs first and then the outputs.
                    FillAddressList(addressList, this._tsxInAddress, this._errorInAddress, this._inputModuleRepeatCount, this._tsxInSizeNumber, this._errorInSizeNumber);
                    FillAddressList(addressList, this._tsxOutAddress, this._errorOutAddress, this._outputModuleRepeatCount, this._tsxOutSizeNumber, this._errorOutSizeNumber);
                    break;
            }

            // All addresses are read as INT, and the request is tagged PremiumAnalog so its reply
            // is routed to the analog branch of HandleCommunicationResult.
            HandleRequest.GetMultipleValues(addressList, new List<string> { "INT" }, DiagnosticsResource.AppID, DiagnosticsResource.PremiumAnalog);
        }

        /// <summary>
        /// method to fill the addresses in the list.
        /// </summary>
        /// <param name="addressList">Address list.</param>
        /// <param name="tsxAddress">TSX address.</param>
        /// <param name="errorAddress">Error address.</param>
        /// <param name="repeatCount">repeat Count.</param>
        /// <param name="tsxsizeNumber">Input  size.</param>
        /// <param name="errorSizeNumber">Error size.</param>
        #region FillAddressList
        private static void FillAddressList(List<string> addressList, string tsxAddress,
            string errorAddress, int repeatCount, int tsxsizeNumber, int errorSizeNumber)
        {
            // Both addresses are bare hex; uint.Parse throws on null and rejects a 0x prefix.
            uint startAddress = uint.Parse(tsxAddress, System.Globalization.NumberStyles.AllowHexSpecifier);
            uint startErrorAddress = uint.Parse(errorAddress, System.Globalization.NumberStyles.AllowHexSpecifier);
            // Each channel adds a module address and then its error address; a repeat count of 0
            // adds nothing.
            for (int i = 0; i < repeatCount; i++)
            {
                if (i == 0)
                {
                    addressList.Add(startAddress.ToString("X8"));
                    addressList.Add(startErrorAddress.ToString("X8"));
                }
                else
                {
                    // Channel i is i strides past the start. For example, start 100 hex and stride
                    // 192 give 000001C0 for channel 1 and 00000280 for channel 2.
                    uint address = ((uint)(i * tsxsizeNumber)) + startAddress;
                    addressList.Add(address.ToString("X8"));
                    // The error address grows cumulatively. For example, start 200 hex and stride
                    // 2 give 00000200, 00000202 and 00000204 for channels 0 to 2.
                    addressList.Add((startErrorAddress += (uint)errorSizeNumber).ToString("X8"));
                }
            }
        }
        #endregion
        /// <summary>
        /// Method that handles the results sent back from the communication.
        /// </summary>
        /// <param name="result">Result sent from communication.</param>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            // While collapsed the reply is dropped and neither timer is restarted.
            if (this.IsCollapsed)
            {
                return;
            }

            if (result.Key.ToString() == DiagnosticsResource.PremiumAnalog)
            {
                if (result.Value != null)
                {
                    try
                    {
                        // valCount walks the reply in the same module and error pairs that
                        // FillAddressList produced.
                        int valCount = 0;

                        // d7 = E. This bit reports an error.
                        for (int i = 0; i < this._inputModuleRepeatCount + this._outputModuleRepeatCount; i++)
                        {
                            // The module word is shown as received in the channel's 223 cell at
                            // slot 2i+1.
                            string swp = result.Value[valCount++].Value;
                            ((TextBlock)this.DisplayBlocks[i + i + 1]).Text = swp;
                            // Bit 7 of the error word sets E. For example, 128 gives (128 >> 7) &
                            // 1 = 1 and shows E, while 127 gives 0 and clears the cell.
                            int inf = int.Parse(result.Value[valCount++].Value);
                            if (((inf >> 7) & 1) == 1)
                            {
                                ((TextBlock)this.DisplayBlocks[i + i]).Text = "E";
                                ((TextBlock)this.DisplayBlocks[i + i]).Foreground =
                                    PELNETEC.EvdaZa.UI.Common.Resources.CommonResourceLoader.Dictionary["RedLEDStyle"] as Brush;
                            }
                            else
                            {
                                ((TextBlock)this.DisplayBlocks[i + i]).Text = string.Empty; 
                            }

                            // The variable name is taken by channel index; when the list is null,
                            // the tooltip is built with an empty name.
                            string variableName = this.VariableNamesList() != null ? this.VariableNamesList()[i] : string.Empty;
                            string tooltip = Utility.GetVariableNameTooltipString(variableName, string.Empty, string.Empty, swp, false);
                            // The same tooltip goes on the channel heading and on its grid
                            // rectangle, merged with any tooltip they already carry.
                            this._channelHeader[i].SetValue(System.Windows.Controls.ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(tooltip, this._channelHeader[i].GetValue(System.Windows.Controls.ToolTipService.ToolTipProperty) as System.Windows.Controls.ToolTip));
                            this.DigitalRectangle[i].SetValue(System.Windows.Controls.ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(tooltip, this.DigitalRectangle[i].GetValue(System.Windows.Controls.ToolTipService.ToolTipProperty) as System.Windows.Controls.ToolTip));
                        }
                    }
                    catch (Exception ex)
                    {
                        // A short reply, a non-numeric error word or a missing heading or
                        // rectangle ends the loop here; channels after that point keep their old
                        // text.
                        ExceptionHandler.HandleException(ex);
                    }
                }

                // The fetch timer is restarted after every PremiumAnalog reply, whether its value
                // list was null, filled or failed.
                this.RestartTimer();
            }
            else if (result.Key.ToString() == DiagnosticsResource.GlobalLEDState)
            {
                if (result.Value != null)
                {
                    // LED replies are handed to the base class, and the LED timer is restarted
                    // even when the value list is null.
                    this.ProcessLEDRequest(result);
                }

                this.RestartLEDTimer();
            }
        }

        /// <summary>
        /// Fills the Analog Values in the diagnostics.
        /// </summary>
        protected override void FillData()
        {
            // A collapsed page sends no request, which pairs with the handler dropping replies
            // while collapsed.
            if (!this.IsCollapsed)
            {
                // The cells are collected on the first fill, after the page exists, so later fills
                // reuse the same slots.
                if (this.DisplayBlocks == null)
                {
                    this.InitializeDisplayBoxes(this.MaxEntries);
                }

                // Values is reset to MaxEntries empty slots before every request.
                this.Values = new string[this.MaxEntries];
                this.SetValue();
            }
        }
        #endregion
    }
}
