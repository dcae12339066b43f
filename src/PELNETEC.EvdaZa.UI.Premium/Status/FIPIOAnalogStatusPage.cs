/*
 * Builds a WPF status page for an analog module that has input channels, output channels or both,
 * and fills it with LED state, module fault bits and per-channel values. The constructor
 * classifies the module from its analog IO groups and builds per-direction lists of channel
 * numbers and hex addresses. It then sets the display body count (four when mixed, three
 * otherwise) before CreateStatusPage runs; the layout overrides answer from those lists. FillData,
 * while the page is not collapsed, collects the generated controls once and then sends the LED,
 * I/O exchange and channel value requests. HandleCommunicationResult routes replies by key: the
 * page itself for fault bits, an enum name for channel values, and the global LED key. Value
 * cells, channel headers and grid rectangles sit in lists indexed in traversal order, inputs first
 * and outputs after.
 */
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
using PELNETEC.EvdaZa.UI.Premium.DeviceRef;
using PELNETEC.EvdaZa.Resources.Premium;
using PELNETEC.EvdaZa.UI.Premium.Resources;


namespace PELNETEC.EvdaZa.UI.Premium.Status
{
    /// <summary>
    /// Display body 2 shows four fault flags. Body 3 shows the input channels, or the output
    /// channels when the module has no input group. Body 4 exists only for mixed modules and shows
    /// the output channels.
    /// </summary>
    public sealed class FIPIOAnalogStatusPage : StatusPageBasePremium
    {

        #region Constants
        /// <summary>
        /// Module kind derived from which analog IO groups exist. The Input and Output names also
        /// serve as request and reply keys in CallAnalogInput, CallAnalogOutput and
        /// HandleCommunicationResult.
        /// </summary>
        private enum AnalogEnum
        {
            FipioAnalogInput,
            FipioAnalogOutput,
            FipioAnalogMixed
        }

        /// <summary>
        /// Set once by FindInOutIdentification. It selects the body count, headers, labels, column
        /// counts and which value requests are sent.
        /// </summary>
        private AnalogEnum _inOutIdentificationEnum;

        /// <summary>
        /// Counts text boxes met during the control walk. Only the first four go into
        /// DisplayBlocks; later ones are collapsed. InitializeDisplayBoxes resets it to zero.
        /// </summary>
        private int _textboxCounter;

        /// <summary>
        /// IOGROUPS attribute values marking analog input and output groups. They are matched
        /// together with NODETYPE "IN" or "OUT" respectively.
        /// </summary>
        private static string InputIOGroupKey { get { return "T_ANA_IN"; } }
        private static string OutputIOGroupKey { get { return "T_ANA_OUT"; } }

        #endregion Constants

        #region Fields

        /// <summary>
        /// Address lists hold one 8-digit hex address per channel, filled only when every group of
        /// that direction carries MIX. Channel lists always get one entry per channel, so an
        /// address list can be empty while its channel list is not.
        /// </summary>
        private List<string> _inputAddressList = new List<string>();
        private IList<string> _inputChannelList = new List<string>();
        private List<string> _outputAddressList = new List<string>();
        private IList<string> _outputChannelList = new List<string>();
        /// <summary>
        /// Channel header text blocks in traversal order. Index i lines up with
        /// DigitalDisplayBlock1[i] and DigitalRectangle[i].
        /// </summary>
        private List<TextBlock> _channelHeader;

        #endregion Fields

        #region Constructor

        public FIPIOAnalogStatusPage(ILayoutElement data, string rackNumber) : base(data, rackNumber)
        {
            ElementData = data;
            // A rack number of "-1" is shown as rack "0".
            RackNumber = ((rackNumber == "-1") ? "0" : rackNumber);

            #region Initialize
            // One brush per possible display body, so all four entries are present even when only
            // three bodies are built.
            DisplayBodyBrush = new Brush[]{CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush,
                                      CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush,
                                      CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush,
                                      CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush
            };

            TypeOfDevice = DeviceType.FIPIOAnalog;
            DisplayBodyBorderBrush = null;
            // Column separator brush per body; body 2 gets none.
            DisplayColumnSeparatorBrush = new Brush[]{new SolidColorBrush
	    {
		    Color = Color.FromArgb(255, 128, 128, 128)
	    },null,
		new SolidColorBrush
	    {
		    Color = Color.FromArgb(255, 128, 128, 128)
	    },
		new SolidColorBrush
	    {
		    Color = Color.FromArgb(255, 128, 128, 128)
	    }
	    };

            // Only bodies 3 and 4, the channel tables, put their header on top.
            IsHeaderOnTop = new[] { false, false, true, true };
            // Element 1 of the bus/drop result is used as the connection point. When it is null,
            // HeaderText is not set here.
            string[] busDropNumber = DiagnosticsResource.FindBusDropNumber(data);
            if (busDropNumber[1] != null)
            {
                HeaderText = String.Concat(data.NodeInfo["Ref"],
                                           " : " + LanguageSpecificResourceLoader.Dictionary["Connection_Point"] + " ",
                                           busDropNumber[1] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " ", RackNumber + " "
                                           + LanguageSpecificResourceLoader.Dictionary["Module"] + " ",
                                           DiagnosticsResource.IsAttributePresent(data.NodeInfo, DiagnosticsAttribute.NO));
            }

            // Must run before the body count, MaxEntries and CreateStatusPage, because all three
            // read the enum or the channel lists it fills.
            FindInOutIdentification();

            EllipseText = new[] { "RUN", "ERR", "I/O" };
            NumOfDisplayBody = ((_inOutIdentificationEnum == AnalogEnum.FipioAnalogMixed) ? 4 : 3);
            FetchAddress();
            // Total channel count over both directions; for example, 4 inputs and 2 outputs give
            // 6. FillData sizes Values and the value cell array from it.
            MaxEntries = _inputChannelList.Count + _outputChannelList.Count;
            CreateStatusPage(this);
            DataFetchTimer.Start();
            #endregion Initialize
        }

        #endregion Constructor

        #region Methods
        private void FindInOutIdentification()
        {
            // Only the first matching group per direction is needed to classify the module; the
            // fetch methods later gather all matching groups.
            var fipIoAnalogInput = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[DiagnosticsAttribute.IOGROUPS.ToString().ToLower()] == InputIOGroupKey && t.NodeInfo[DiagnosticsAttribute.NODETYPE.ToString().ToLower()] == "IN");
            var fipIoAnalogOutput = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[DiagnosticsAttribute.IOGROUPS.ToString().ToLower()] == OutputIOGroupKey && t.NodeInfo[DiagnosticsAttribute.NODETYPE.ToString().ToLower()] == "OUT");

            // Both found gives Mixed and inputs only gives Input. Anything else, including no
            // analog group at all, falls to Output with possibly empty lists.
            _inOutIdentificationEnum = (fipIoAnalogInput != null && fipIoAnalogOutput != null) ? AnalogEnum.FipioAnalogMixed :
                                        (fipIoAnalogInput != null) ? AnalogEnum.FipioAnalogInput : AnalogEnum.FipioAnalogOutput;

            // The lists of an absent direction stay at their empty initial values.
            switch (_inOutIdentificationEnum)
            {
                case AnalogEnum.FipioAnalogMixed:
                    FetchInputAddressChannelList();
                    FetchOutputAddressChannelList();
                    break;
                case AnalogEnum.FipioAnalogInput:
                    FetchInputAddressChannelList();
                    break;
                case AnalogEnum.FipioAnalogOutput:
                    FetchOutputAddressChannelList();
                    break;
            }

            // Bodies 1 and 2 have no title. Body 3 is titled Input_Module or Output_Module, and a
            // mixed module titles body 3 Input_Module and body 4 Output_Module.
            DisplayBodyHeader = _inOutIdentificationEnum == AnalogEnum.FipioAnalogInput ? new string[] { null, null, ((object)LanguageSpecificResourceLoader.Dictionary["Input_Module"]).ToString() } :
                                 _inOutIdentificationEnum == AnalogEnum.FipioAnalogOutput ? new string[] { null, null, ((object)LanguageSpecificResourceLoader.Dictionary["Output_Module"]).ToString() } :
                                     new string[] { null, null, ((object)LanguageSpecificResourceLoader.Dictionary["Input_Module"]).ToString(), ((object)LanguageSpecificResourceLoader.Dictionary["Output_Module"]).ToString() };
        }

        /// <summary>
        /// Gathers every matching input group and appends its channels in group order. Both lists
        /// are rebuilt from scratch, so repeated calls do not accumulate entries.
        /// </summary>
        private void FetchInputAddressChannelList()
        {
            var inputIoGroups = ElementData.IOGroups.Where(layoutIOGroup => layoutIOGroup.NodeInfo[DiagnosticsAttribute.IOGROUPS.ToString().ToLower()] == InputIOGroupKey && layoutIOGroup.NodeInfo[DiagnosticsAttribute.NODETYPE.ToString().ToLower()] == "IN").ToList();
            _inputAddressList = new List<string>();
            _inputChannelList = new List<string>();
            if (inputIoGroups.Count > 0)
            {
                // True only when no input group lacks MIX. A single group without it leaves the
                // whole input address list empty, so CallAnalogInput sends nothing.
                bool isProtocolMappedAddress = inputIoGroups.Count(input => !input.NodeInfo.ContainsKey(((object)DiagnosticsAttribute.MIX).ToString().ToLower())) == 0;
                foreach (ILayoutIOGroup inputIoGroup in inputIoGroups)
                {
                    int offsetValue = 0;
                    uint iNStartAddress = 0;
                    // START and NUMCH must be decimal integers, or int.Parse throws.
                    int channelStartIndex = int.Parse(inputIoGroup.NodeInfo[((object)DiagnosticsAttribute.START).ToString().ToLower()]);
                    int totalNumberOfChannel = int.Parse(inputIoGroup.NodeInfo[((object)DiagnosticsAttribute.NUMCH).ToString().ToLower()]);
                    if (isProtocolMappedAddress)
                    {
                        // MIX is read as a hex start address and IOOF as a decimal step. The step
                        // defaults to 2 when IsAttributePresent returns an empty string.
                        iNStartAddress = uint.Parse(inputIoGroup.NodeInfo[((object)DiagnosticsAttribute.MIX).ToString().ToLower()], System.Globalization.NumberStyles.HexNumber);
                        offsetValue = String.IsNullOrEmpty(DiagnosticsResource.IsAttributePresent(inputIoGroup.NodeInfo, DiagnosticsAttribute.IOOF)) ? 2 : int.Parse(inputIoGroup.NodeInfo[((object)DiagnosticsAttribute.IOOF).ToString().ToLower()]);
                    }
                    if (totalNumberOfChannel > 0)
                    {
                        int currentChannel = channelStartIndex;
                        // A zero or negative NUMCH adds nothing for that group.
                        for (int numberOfChannelInGroup = 0; numberOfChannelInGroup < totalNumberOfChannel; ++numberOfChannelInGroup)
                        {
                            _inputChannelList.Add(currentChannel.ToString());
                            if (isProtocolMappedAddress)
                            {
                                // Example: START 0, NUMCH 3, MIX "1A0" and no IOOF give channels
                                // "0","1","2" and addresses 000001A0, 000001A2, 000001A4.
                                _inputAddressList.Add(((iNStartAddress + (numberOfChannelInGroup * offsetValue)).ToString("X8")));
                            }
                            currentChannel++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors FetchInputAddressChannelList for groups marked T_ANA_OUT with NODETYPE "OUT",
        /// using the same MIX, IOOF and START rules.
        /// </summary>
        private void FetchOutputAddressChannelList()
        {
            _outputAddressList = new List<string>();
            _outputChannelList = new List<string>();

            var outputIoGroups = ElementData.IOGroups.Where(layoutIOGroup => layoutIOGroup.NodeInfo[DiagnosticsAttribute.IOGROUPS.ToString().ToLower()] == OutputIOGroupKey  && layoutIOGroup.NodeInfo[DiagnosticsAttribute.NODETYPE.ToString().ToLower()] == "OUT").ToList();
            if (outputIoGroups.Count > 0)
            {
                // Same all-or-nothing MIX rule as for inputs: one output group without MIX leaves
                // the output address list empty.
                bool isProtocolMappedAddress = outputIoGroups.Count(output => !output.NodeInfo.ContainsKey(((object)DiagnosticsAttribute.MIX).ToString().ToLower())) == 0;
                
                foreach (ILayoutIOGroup outputIoGroup in outputIoGroups)
                {
                    int offsetValue = 0;
                    uint outStartAddress = 0;
                    int channelStartIndex = int.Parse(outputIoGroup.NodeInfo[((object)DiagnosticsAttribute.START).ToString().ToLower()]);
                    int totalNumberOfChannel = int.Parse(outputIoGroup.NodeInfo[((object)DiagnosticsAttribute.NUMCH).ToString().ToLower()]);
                    if (isProtocolMappedAddress)
                    {
                        outStartAddress =
                            uint.Parse(outputIoGroup.NodeInfo[((object)DiagnosticsAttribute.MIX).ToString().ToLower()],
                                       System.Globalization.NumberStyles.HexNumber);
                        offsetValue = String.IsNullOrEmpty(DiagnosticsResource.IsAttributePresent(outputIoGroup.NodeInfo, DiagnosticsAttribute.IOOF)) ? 2 : int.Parse(outputIoGroup.NodeInfo[((object)DiagnosticsAttribute.IOOF).ToString().ToLower()]);
                    }
                    if (totalNumberOfChannel > 0)
                    {
                        int currentChannel = channelStartIndex;
                        for (int numberOfChannelInGroup = 0; numberOfChannelInGroup < totalNumberOfChannel; ++numberOfChannelInGroup)
                        {
                            _outputChannelList.Add(currentChannel.ToString());
                            if (isProtocolMappedAddress)
                            {
                                // Example: MIX "200", IOOF "4" and two channels give 00000200 and
                                // 00000204.
                                _outputAddressList.Add(((outStartAddress + (numberOfChannelInGroup * offsetValue)).ToString("X8")));
                            }
                            currentChannel++;
                        }
                    }
                }
            }
          
        }

        private void FetchAddress()
        {
            var ioGroupsFipioAnalog = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[DiagnosticsAttribute.IOGROUPS.ToString().ToLower()] == "T_GEN_MOD");
            if (ioGroupsFipioAnalog != null)
            {
                uint.Parse(DiagnosticsResource.IsAttributePresent(ioGroupsFipioAnalog.NodeInfo, DiagnosticsAttribute.MIX), System.Globalization.NumberStyles.HexNumber);                
            }
        }
        #endregion Methods

        #region Overrides

        /// <summary>
        /// Styles a generated text block by its text. The checks run in order and the first match
        /// returns, so a text containing the Channel word is only bolded.
        /// </summary>
        protected override void InitializeTextProperty(TextBlock t)
        {
            if (t.Text.Contains(((object)LanguageSpecificResourceLoader.Dictionary["Channel"]).ToString()))
            {
                t.FontWeight = FontWeights.Bold;
                return;
            }

            switch (t.Text)
            {
                // "Dummy" is the first row label of column 1 in bodies 3 and 4; it is hidden so
                // that cell stays blank.
                case "Dummy":
                    t.Visibility = Visibility.Collapsed;
                    t.HorizontalAlignment = HorizontalAlignment.Center;
                    return;
                // "E" is drawn red and "F" green.
                case "E":
                    t.Foreground = (new SolidColorBrush
                    {
                        Color = Color.FromArgb(255, 255, 0, 0)
                    });
                    return;
                case "F":
                    t.Foreground = (new SolidColorBrush
                    {
                        Color = Color.FromArgb(255, 0, 128, 0)
                    });
                    return;
            }

            // Body titles carrying the module words get a fixed green foreground.
            if (t.Text.Contains(((object)LanguageSpecificResourceLoader.Dictionary["Input_Module"]).ToString()) ||
                t.Text.Contains(((object)LanguageSpecificResourceLoader.Dictionary["Output_Module"]).ToString()))
            {
                t.Foreground = (new SolidColorBrush
                {
                    Color = Color.FromArgb(255, 44, 92, 43)
                });
                return;
            }

            // Covers the "%IW"/"%QW" row titles and the "223" value cells: black, right aligned,
            // 100 units wide.
            if (t.Text.Contains(((object)LanguageSpecificResourceLoader.Dictionary["Channel"]).ToString()) || t.Text == "223" || t.Text.Contains("%"))
            {
                t.Foreground = (new SolidColorBrush
                {
                    Color = Color.FromArgb(255, 0, 0, 0)
                });
                t.HorizontalAlignment = HorizontalAlignment.Right;
                t.Width = 100.0;
            }
        }

        protected override void InitializeTextProperty(TextBox t)
        {
        }

        /// <summary>
        /// Returns the labels of one column in one display body, or null when nothing matches.
        /// </summary>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {            
            switch (displayBodyNum)
            {
                case 1:
                    switch (colnum)
                    {
                        case 1:
                            return (new[] { "" });
                        case 2:
                            return (new[] { "" });
                        case 3:
                            return (new[] { "" });
                    }
                    break;
                // Body 2 holds four fault labels in two columns. HandleCommunicationResult writes
                // bits 0, 1, 2 and 5 into DisplayBlocks 0 to 3, in the order those text boxes are
                // found.
                case 2:
                    switch (colnum)
                    {
                        case 1:
                            return (new[] { ((object)LanguageSpecificResourceLoader.Dictionary["Internal_fault"]).ToString(), ((object)LanguageSpecificResourceLoader.Dictionary["Communication_Fault_with_CPU"]).ToString() });
                        case 2:
                            return (new[] { ((object)LanguageSpecificResourceLoader.Dictionary["Connector_Fault"]).ToString(), ((object)LanguageSpecificResourceLoader.Dictionary["Configuration_Fault"]).ToString() });
                    }
                    break;
                case 3:
                    switch (colnum)
                    {
                        // Column 1 of a channel table holds row titles: a hidden first row, then
                        // %IW for inputs or %QW for outputs.
                        case 1:
                            switch (_inOutIdentificationEnum)
                            {
                                case AnalogEnum.FipioAnalogMixed:
                                    return (new[] { "Dummy", "%IW" });
                                case AnalogEnum.FipioAnalogInput:
                                    return (new[] { "Dummy", "%IW" });
                                case AnalogEnum.FipioAnalogOutput:
                                    return (new[] { "Dummy", "%QW" });
                            }
                            break;
                        // Columns from 2 upward map to channel index colnum - 2, so column 2 shows
                        // entry 0. The "223" second row marks the value cell that
                        // AddControlsToArray later clears and collects.
                        default:
                            switch (_inOutIdentificationEnum)
                            {
                                case AnalogEnum.FipioAnalogInput:
                                case AnalogEnum.FipioAnalogMixed:                             

                                    return (new[] { ((object)LanguageSpecificResourceLoader.Dictionary["Channel"]).ToString() + " " + _inputChannelList[colnum - 2],
                                             "223"});
                                case AnalogEnum.FipioAnalogOutput:
                                    return (new[] { ((object)LanguageSpecificResourceLoader.Dictionary["Channel"]).ToString() + " " + _outputChannelList[colnum - 2],
                                             "223"});
                            }
                            break;
                    }
                    break;
                // Body 4 exists only for mixed modules and always lists output channels.
                case 4:
                    {
                        switch (colnum)
                        {
                            case 1:
                                return (new[] { "Dummy", "%QW" });
                        }
                        return (new[] { ((object)LanguageSpecificResourceLoader.Dictionary["Channel"]).ToString() + " " + _outputChannelList[colnum - 2],
                                             "223" });
                    }
            }
            return null;
        }

        /// <summary>
        /// Channel tables get one column per channel plus the title column; for example, 4 input
        /// channels give 5 columns. Unknown bodies return -1.
        /// </summary>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1:
                    return 2;
                case 2:
                    return 2;
                case 3:
                    if (_inOutIdentificationEnum == AnalogEnum.FipioAnalogInput || _inOutIdentificationEnum == AnalogEnum.FipioAnalogMixed)
                    {
                        return (_inputChannelList.Count + 1);
                    }
                    return (_outputChannelList.Count + 1);
                case 4:
                    return (_outputChannelList.Count + 1);
            }
            return -1;
        }

        /// <summary>
        /// Body 1 has no elements, body 2 two per column, and bodies 3 and 4 one per column.
        /// Anything else returns -1.
        /// </summary>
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
                    switch (colNum)
                    {
                        case 1:
                            return 2;
                        case 2:
                            return 2;
                    }
                    break;
                case 3:
                case 4:
                    return 1;
                   
            }
            return -1;
        }

        /// <summary>
        /// Resets the control collections and walks the page content to fill them. DisplayBlocks
        /// has five slots, but AddControlsToArray fills at most four.
        /// </summary>
        protected override void InitializeDisplayBoxes(int maxEntry)
        {
            DigitalRectangle = new List<Rectangle>((_inputChannelList.Count + _outputChannelList.Count));
            _textboxCounter = 0;
            _channelHeader = new List<TextBlock>();
            int entriesCounter = 0;
            DisplayBlocks = new TextBox[5];
            DigitalDisplayBlock1 = new TextBlock[maxEntry];

            var panel = (Content as Panel);
            foreach (FrameworkElement item in panel.Children)
            {
                AddControlsToArray(item, ref entriesCounter);
            }
        }

        /// <summary>
        /// Sorts one control into the collections. count is shared by ref across the recursion, so
        /// value cells are numbered in traversal order.
        /// </summary>
        private void AddControlsToArray(FrameworkElement elem, ref int count)
        {
            if (elem is TextBlock)
            {
                TextBlock txtBlock = elem as TextBlock;
                switch (txtBlock.Text)
                {
                    // Value cells are recognised by their initial text, which is cleared before
                    // storing. Their number must not exceed the maxEntry size of
                    // DigitalDisplayBlock1.
                    case "223":                    
                    case "F":
                        txtBlock.Text = string.Empty;
                        DigitalDisplayBlock1[count++] = elem;
                        break;
                    default:
                        // Channel headers keep their text and are stored in order for the tooltip
                        // updates.
                        if (txtBlock.Text.Contains(((object)LanguageSpecificResourceLoader.Dictionary["Channel"]).ToString()))
                        {
                            _channelHeader.Add(elem as TextBlock);
                        }
                        break;
                }

            }
            else if ((((object)elem).GetType().BaseType == typeof(Panel)) || (((object)elem).GetType().BaseType == typeof(ContentControl)))
            {
                RepeatInitializeDisplayBox(elem, ref count);
            }
            else if (((object)elem).GetType() == typeof(TextBox))
            {
                // The first four text boxes receive the fault flags; any further ones are
                // collapsed.
                if (_textboxCounter >= 4)
                {
                    elem.Visibility = Visibility.Collapsed;
                }
                else
                {
                    DisplayBlocks[_textboxCounter++] = (TextBox)elem;
                }
            }
            else if (elem is Rectangle)
            {
                Rectangle rect = elem as Rectangle;
                // Only rectangles whose Name contains GridCellRectangleName are collected, in
                // order, for the per-channel tooltips.
                if (rect.Name.Contains(GridCellRectangleName))
                {
                    DigitalRectangle.Add(rect);
                }
            }
        }

        /// <summary>
        /// Recurses into every child of a Panel, or into the single FrameworkElement content of a
        /// ContentControl.
        /// </summary>
        protected override void RepeatInitializeDisplayBox(FrameworkElement parent, ref int count)
        {
            if (((object)parent).GetType().BaseType == typeof(Panel))
            {
                var parentCanvas = parent as Panel;
                foreach (FrameworkElement child in parentCanvas.Children)
                {
                    AddControlsToArray(child, ref count);
                }
            }
            else
            {
                var parentContentControl = parent as ContentControl;
                var content = parentContentControl.Content as FrameworkElement;
                if (content != null)
                {
                    AddControlsToArray(content, ref count);
                }
            }
        }

        /// <summary>
        /// Issues one refresh round: the LED request, an optional I/O exchange, then the channel
        /// value requests.
        /// </summary>
        private void SetValue()
        {
            SendLEDRequest();
            // Matches the number of channel value requests CallAnalogWeb can issue: two for mixed
            // modules, one otherwise.
            RequestCounter = ((_inOutIdentificationEnum == AnalogEnum.FipioAnalogMixed) ? 2 : 1);
            if (IsIOExchangeTimeLimitReached())
            {
                // The exchange reply comes back keyed by this page and is decoded as the fault
                // bits in HandleCommunicationResult.
                DeviceReference.FindBusLevelInformation(out var bus, out var drop, out var rack, out var slot, out _, ElementData);
                HandleRequest.RBIOExchange(bus, drop, rack, slot, 0, this);
            }
            
            CallAnalogWeb();
        }


        private void CallAnalogWeb()
        {
                switch (_inOutIdentificationEnum)
                {
                    case AnalogEnum.FipioAnalogInput:
                        CallAnalogInput();
                        break;
                    case AnalogEnum.FipioAnalogOutput:
                        CallAnalogOutput();
                        break;
                    case AnalogEnum.FipioAnalogMixed:
                        CallAnalogInput();
                        CallAnalogOutput();
                        break;                   
                }          
        }

        /// <summary>
        /// Requests all input addresses as INT in one call, keyed by the enum name so the reply can
        /// be routed. With no addresses, nothing is sent and no input reply arrives.
        /// </summary>
        private void CallAnalogInput()
        {
            if (_inputAddressList.Count > 0)
                HandleRequest.GetMultipleValues(_inputAddressList, new List<string> { "INT" }, DiagnosticsResource.AppID, ((object)AnalogEnum.FipioAnalogInput).ToString());
        }

        private void CallAnalogOutput()
        {
            if (_outputAddressList.Count > 0)
                HandleRequest.GetMultipleValues(_outputAddressList, new List<string> { "INT" }, DiagnosticsResource.AppID, ((object)AnalogEnum.FipioAnalogOutput).ToString());
        }

        /// <summary>
        /// Replies are ignored while the page is collapsed, including the timer restarts in the
        /// branches below.
        /// </summary>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            if (IsCollapsed)
                return;

            if (result.Key == this)
            {
                if (result.Value != null)
                {
                    try
                    {
                        // Example: 37 is binary 100101, so bits 0, 2 and 5 show Yes and bit 1
                        // shows No. A parse failure goes to ExceptionHandler and leaves the boxes
                        // unchanged.
                        var varValue = int.Parse(result.Value[0].Value);
                        ((TextBox)DisplayBlocks[0]).Text = (varValue & 1) == 1 ? ((object)LanguageSpecificResourceLoader.Dictionary["Yes"]).ToString() : ((object)LanguageSpecificResourceLoader.Dictionary["No"]).ToString();
                        ((TextBox)DisplayBlocks[1]).Text = (varValue >> 1 & 1) == 1 ? ((object)LanguageSpecificResourceLoader.Dictionary["Yes"]).ToString() : ((object)LanguageSpecificResourceLoader.Dictionary["No"]).ToString();
                        ((TextBox)DisplayBlocks[2]).Text = (varValue >> 2 & 1) == 1 ? ((object)LanguageSpecificResourceLoader.Dictionary["Yes"]).ToString() : ((object)LanguageSpecificResourceLoader.Dictionary["No"]).ToString();
                        ((TextBox)DisplayBlocks[3]).Text = (varValue >> 5 & 1) == 1 ? ((object)LanguageSpecificResourceLoader.Dictionary["Yes"]).ToString() : ((object)LanguageSpecificResourceLoader.Dictionary["No"]).ToString();
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }
                }
            }
            else
            {
                if (result.Key.ToString() == ((object)AnalogEnum.FipioAnalogInput).ToString())
                {
                    if (result.Value != null)
                    {

                        try
                        {

                            // Reply entry i fills value cell i, header i and rectangle i, which
                            // relies on the reply order matching _inputAddressList.
                            int count = _inputAddressList.Count;
                            for (int i = 0; i < count; i++)
                            {
                                ((TextBlock)DigitalDisplayBlock1[i]).Text = result.Value[i].Value;
                                // With no variable name list, the tooltip is built with an empty
                                // name.
                                string variableName = (VariableNamesList() != null) ? VariableNamesList()[i] : string.Empty;
                                string toolTip = Utility.GetVariableNameTooltipString(variableName, "", "", result.Value[i].Value, false);
                                _channelHeader[i].SetValue(ToolTipService.ToolTipProperty,
                                                       DiagnosticsResource.CreateToolTip(toolTip,
                                                                                         _channelHeader[i].GetValue(
                                                                                             ToolTipService.ToolTipProperty) as
                                                                                         ToolTip));
                                DigitalRectangle[i].SetValue(ToolTipService.ToolTipProperty,
                                                         DiagnosticsResource.CreateToolTip(toolTip,
                                                                                           DigitalRectangle[i].GetValue(
                                                                                               ToolTipService.ToolTipProperty) as
                                                                                           ToolTip));
                            }
                        }
                        catch (Exception exception)
                        {
                            ExceptionHandler.HandleException(exception);
                        }
                    }
                    // Restarted whether or not values arrived, so a null reply does not stop the
                    // refresh.
                    RestartTimer();
                }
                else if (result.Key.ToString() == ((object)AnalogEnum.FipioAnalogOutput).ToString())
                {
                    if (result.Value != null)
                    {
                        try
                        {

                            // Output values follow the input slots; for example, 4 input addresses
                            // and 2 outputs write slots 4 and 5.
                            int startCount = ((_inputAddressList == null) ? 0 : _inputAddressList.Count);
                            int count = _outputAddressList.Count;
                            for (int i = 0; i < count; i++)
                            {
                                ((TextBlock)DigitalDisplayBlock1[startCount]).Text = result.Value[i].Value;
                                string variableName = (VariableNamesList() != null) ? VariableNamesList()[startCount] : string.Empty;
                                string toolTip = Utility.GetVariableNameTooltipString(variableName, "", "", result.Value[i].Value, false);
                                _channelHeader[startCount].SetValue(ToolTipService.ToolTipProperty,
                                                       DiagnosticsResource.CreateToolTip(toolTip,
                                                                                         _channelHeader[startCount].GetValue(
                                                                                             ToolTipService.ToolTipProperty) as
                                                                                         ToolTip));
                                DigitalRectangle[startCount].SetValue(ToolTipService.ToolTipProperty,
                                                         DiagnosticsResource.CreateToolTip(toolTip,
                                                                                           DigitalRectangle[startCount].GetValue(
                                                                                               ToolTipService.ToolTipProperty) as
                                                                                           ToolTip));
                                startCount++;
                            }
                        }
                        catch (Exception exception)
                        {
                            ExceptionHandler.HandleException(exception);
                        }
                    }
                    RestartTimer();
                }

                else if (result.Key.ToString() == DiagnosticsResource.GlobalLEDState)
                {
                    if (result.Value != null)
                    {
                        ProcessLEDRequest(result);
                    }
                    RestartLEDTimer();
                }
            }
        }

        /// <summary>
        /// Skips work while collapsed. Controls are collected on the first call, detected by
        /// DisplayBlocks still being null; Values is reallocated to MaxEntries slots on each call.
        /// </summary>
        protected override void FillData()
        {
            if (!IsCollapsed)
            {
                if (DisplayBlocks == null)
                    InitializeDisplayBoxes(MaxEntries);
                Values = new string[MaxEntries];
                SetValue();
            }
        }

        #endregion Overrides

    }
}
