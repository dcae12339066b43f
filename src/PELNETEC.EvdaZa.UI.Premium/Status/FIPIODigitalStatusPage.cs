/*
 * Builds and refreshes a status page for one digital I/O module. The page shows module fault flags
 * and one cell per input or output channel. The constructor classifies the module as input, output
 * or mixed from its IO groups, builds parallel address, data-type and channel-label lists for each
 * direction that is present, and lays the page out. On its first FillData pass the page collects
 * its generated controls into index-ordered arrays. Each FillData pass then sends an LED request,
 * an exchange request keyed by the page itself when its time limit is reached, and one multi-value
 * request per direction keyed by the enum name. HandleCommunicationResult routes each reply by
 * that key, decodes status bits into Yes/No text boxes or per-channel ON/OFF, forced and fault
 * marks, and restarts the matching timer.
 */
namespace PELNETEC.EvdaZa.UI.Premium.Status
{
    using PELNETEC.EvdaZa.Common;
    using PELNETEC.EvdaZa.Communication;
    using PELNETEC.EvdaZa.DataAbstraction;
    using PELNETEC.EvdaZa.UI.Common;
    using PELNETEC.EvdaZa.UIAbstraction;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using CommonResourceLoader = PELNETEC.EvdaZa.UI.Common.Resources.CommonResourceLoader;
    using DeviceRefFind = PELNETEC.EvdaZa.UI.Premium.DeviceRef.DeviceReference;
    using LanguageSpecificResourceLoader = PELNETEC.EvdaZa.Resources.Premium.LanguageSpecificResourceLoader;
    
    /// <summary>
    /// Class FIPIODigitalStatusPage
    /// </summary>
    public sealed class FIPIODigitalStatusPage : StatusPageBasePremium
    {
        /// <summary>
        /// The input address list
        /// </summary>
        private List<string> _inputAddressList;

        /// <summary>
        /// The input channel list
        /// </summary>
        private IList<string> _inputChannelList;

        /// <summary>
        /// The input address type list
        /// </summary>
        private List<string> _inputAddressTypeList;

        /// <summary>
        /// The output address list
        /// </summary>
        private List<string> _outputAddressList;

        /// <summary>
        /// The output channel list
        /// </summary>
        private IList<string> _outputChannelList;

        /// <summary>
        /// The output address type list
        /// </summary>
        private List<string> _outputAddressTypeList;

        /// <summary>
        /// The input io group list
        /// </summary>
        private IList<ILayoutIOGroup> _inputIOGroupList;

        /// <summary>
        /// The output io group list
        /// </summary>
        private IList<ILayoutIOGroup> _outputIOGroupList;

        /// <summary>
        /// The in out identification enum
        /// </summary>
        private DigitalEnum _inOutIdentificationEnum;

        /// <summary>
        /// The input module repeat count
        /// </summary>
        private int _inputModuleRepeatCount;

        /// <summary>
        /// The output module repeat count
        /// </summary>
        private int _outputModuleRepeatCount;

        /// <summary>
        /// The counter for the second digital display block
        /// </summary>
        private int _countForDBlock2;

        /// <summary>
        /// The text box counter
        /// </summary>
        private int _textBoxCounter;

        /// <summary>
        /// Gets the input io group key.
        /// </summary>
        /// <value>The input io group key.</value>
        private static string InputIOGroupKey
        {
            get
            {
                // A group counts as an input group only when its lower-cased io group type
                // attribute equals this value and its direction attribute is "IN";
                // FetchInputAddressChannelList checks both.
                return "T_DIS_IN";
            }
        }

        /// <summary>
        /// Gets the output io group key.
        /// </summary>
        /// <value>The output io group key.</value>
        private static string OutputIOGroupKey
        {
            get
            {
                // A group counts as an output group only when its type attribute equals this value
                // and its direction attribute is "OUT".
                return "T_DIS_OUT";
            }
        }

        /// <summary>
        /// Gets the generic address key.
        /// </summary>
        /// <value>The generic address key.</value>
        private static string GenericAddressKey
        {
            get
            {
                // FindInOutIdentification skips groups of this type when it decides the module's
                // direction, and FetchGenericAddress looks up the first group of this type.
                return "T_GEN_MOD";
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FIPIODigitalStatusPage" /> class.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="rackNumber">The rack number.</param>
        public FIPIODigitalStatusPage(ILayoutElement data, string rackNumber)
            : base(data, rackNumber)
        {
            this.TypeOfDevice = DeviceType.FipioDigitalInput;
            this.ElementData = data;
            // A rack number of "-1" is shown as "0"; any other string is kept as given.
            this.RackNumber = (rackNumber == "-1") ? "0" : rackNumber;
            this.EllipseText = new[] { "RUN", "ERR", "I/O" };
            this.DisplayColumnSeparatorBrush = new Brush[4] { new SolidColorBrush(Color.FromArgb(255, 146, 134, 134)), null, new SolidColorBrush(Color.FromArgb(255, 146, 134, 134)), new SolidColorBrush(Color.FromArgb(255, 146, 134, 134)) };
            // Must run before NumOfDisplayBody and CreateStatusPage below. It sets
            // _inOutIdentificationEnum, fills the channel, address and type lists and sets
            // DisplayBodyHeader, and the layout overrides further down read all of these.
            FindInOutIdentification();
            // A mixed module gets a fourth body, so inputs (body 3) and outputs (body 4) each have
            // their own channel grid. A single-direction module uses body 3 only.
            this.NumOfDisplayBody = _inOutIdentificationEnum == DigitalEnum.FipioDigitalMixed ? 4 : 3;
            // One flag per body: only the channel bodies, 3 and 4, place their header on top.
            this.IsHeaderOnTop = new[] { false, false, true, true };
            this.DisplayBodyBrush = new[] { CommonResourceLoader.Dictionary["BlackBrush"] as Brush, CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush, CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush, CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush };
            var busDrop = DiagnosticsResource.FindBusDropNumber(data);
            // The header line is built only when the bus-drop lookup returns a non-null second
            // element; otherwise HeaderText is not assigned here.
            if (busDrop[1] != null)
            {
                // Joins the node's Ref attribute, the connection point, the rack number normalised
                // above and the module's terminal name, each preceded by its localized caption.
                this.HeaderText = ((ILayoutDataInfoManupulator)this.ElementData).NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Connection_Point"] + " " + busDrop[1] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + this.RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Module"] + " " + DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)data).NodeInfo, DiagnosticsAttribute.TerminalName);
            }

            this.FetchGenericAddress();
            this.CreateStatusPage((IStatusPage)this);
            this.DataFetchTimer.Start();
        }

        /// <summary>
        /// Fetches the generic address.
        /// </summary>
        private void FetchGenericAddress()
        {
            // Compares the lower-cased IOGroupType attribute with the generic key. FirstOrDefault
            // yields null when no such group exists, and then nothing else happens.
            var ioGroup = this.ElementData.IOGroups.FirstOrDefault(t => ((ILayoutDataInfoManupulator)t).NodeInfo[DiagnosticsAttribute.IOGroupType.ToString().ToLower()] == GenericAddressKey);
            if (ioGroup != null)
            {
                // AllowHexSpecifier accepts only bare hex digits, so "1A0" parses to 416, while
                // "0x1A0" throws a FormatException.
                var addressNumber = uint.Parse(DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)ioGroup).NodeInfo, DiagnosticsAttribute.Address), System.Globalization.NumberStyles.AllowHexSpecifier);
            }
        }

        /// <summary>
        /// Fetches the input address list.
        /// </summary>
        private void FetchInputAddressChannelList()
        {
            // Selects groups matching both the input type key and direction "IN". NodeInfo keys
            // are the lower-cased names of the DiagnosticsAttribute values.
            _inputIOGroupList = this.ElementData.IOGroups.Where(layoutIOGroup => ((ILayoutDataInfoManupulator)layoutIOGroup).NodeInfo[DiagnosticsAttribute.IOGroupType.ToString().ToLower()] == InputIOGroupKey && ((ILayoutDataInfoManupulator)layoutIOGroup).NodeInfo[DiagnosticsAttribute.IODirection.ToString().ToLower()] == "IN").ToList();
            _inputAddressList = new List<string>();
            _inputChannelList = new List<string>();
            _inputAddressTypeList = new List<string>();           
            // With no matching groups the three lists stay empty. CreateWebRequestForInputModule
            // then sends nothing, and the input row count falls back to 1.
            if (this._inputIOGroupList.Count > 0)
            {
                // Counts the input groups that have no address attribute. Zero means every group
                // carries an address, so every channel gets one. Otherwise only the addressed
                // groups contribute addresses while every group still contributes channel labels,
                // so the address list can end up shorter than the channel list.
                var normalInputIOGroupList = this._inputIOGroupList.Where(input => !((ILayoutDataInfoManupulator)input).NodeInfo.ContainsKey(DiagnosticsAttribute.Address.ToString().ToLower())).Count();
                IList<ILayoutIOGroup> listofNormalOutputIOGroup = null;
                if (normalInputIOGroupList > 0)
                {
                    // These are the unaddressed groups; the checks below use them to tell which
                    // groups may be given addresses.
                    listofNormalOutputIOGroup = this._inputIOGroupList.Where(output => !((ILayoutDataInfoManupulator)output).NodeInfo.ContainsKey(DiagnosticsAttribute.Address.ToString().ToLower())).ToList();
                }

                foreach (var layoutIoGroup in this._inputIOGroupList)
                {
                    string inputAddressType = string.Empty;
                    uint moduleAddress = 0;
                    // StartChannel and Count are required decimal attributes; int.Parse throws if
                    // either is missing or not a number.
                    int startChannelNumber = int.Parse(((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo[DiagnosticsAttribute.StartChannel.ToString().ToLower()]);
                    int numberOfEntries = int.Parse(((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo[DiagnosticsAttribute.Count.ToString().ToLower()]);
                    // Summed over every input group, addressed or not. InitializeDisplayBoxes
                    // sizes its channel arrays from this total.
                    this._inputModuleRepeatCount += numberOfEntries;
                    if (normalInputIOGroupList == 0)
                    {
                        // The address is a hex base value. The data type is stored once per
                        // channel so it stays paired with each address sent in
                        // CreateWebRequestForInputModule.
                        moduleAddress = uint.Parse(((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo[DiagnosticsAttribute.Address.ToString().ToLower()], System.Globalization.NumberStyles.AllowHexSpecifier);
                        inputAddressType = ((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo[DiagnosticsAttribute.IODataType.ToString().ToLower()];
                    }
                    else if (listofNormalOutputIOGroup != null && !listofNormalOutputIOGroup.Contains(layoutIoGroup))
                    {
                        moduleAddress = uint.Parse(((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo[DiagnosticsAttribute.Address.ToString().ToLower()], System.Globalization.NumberStyles.AllowHexSpecifier);
                        inputAddressType = ((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo[DiagnosticsAttribute.IODataType.ToString().ToLower()];
                    }
                    if (numberOfEntries > 0)
                    {
                        // Walks Count consecutive channels starting at StartChannel, adding one to
                        // the address per channel. For example, start 4, count 3 and address "1A0"
                        // give the labels "04", "05", "06" and the addresses "000001A0",
                        // "000001A1", "000001A2".
                        for (int channelCounter = startChannelNumber, moduleCounter = 0; moduleCounter < numberOfEntries; moduleCounter++, channelCounter++)
                        {
                            this._inputChannelList.Add(GetBitsNumber(channelCounter));
                            if (normalInputIOGroupList == 0)
                            {
                                this._inputAddressTypeList.Add(inputAddressType);
                                // X8 formats eight upper-case hex digits with leading zeros.
                                // Adding the type and the address together keeps the two lists
                                // index-aligned.
                                this._inputAddressList.Add((moduleAddress + moduleCounter).ToString(@"X8"));
                            }
                            else if (listofNormalOutputIOGroup != null && !listofNormalOutputIOGroup.Contains(layoutIoGroup))
                            {
                                this._inputAddressTypeList.Add(inputAddressType);
                                this._inputAddressList.Add((moduleAddress + moduleCounter).ToString(@"X8"));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the output address list.
        /// </summary>
        private void FetchOutputAddressChannelList()
        {
            this._outputAddressList = new List<string>();
            this._outputAddressTypeList = new List<string>();
            this._outputChannelList = new List<string>();
            // Same selection as for inputs, using the output type key and direction "OUT".
            this._outputIOGroupList = this.ElementData.IOGroups.Where(layoutIOGroup => ((ILayoutDataInfoManupulator)layoutIOGroup).NodeInfo[DiagnosticsAttribute.IOGroupType.ToString().ToLower()] == OutputIOGroupKey && ((ILayoutDataInfoManupulator)layoutIOGroup).NodeInfo[DiagnosticsAttribute.IODirection.ToString().ToLower()] == "OUT").ToList();
            if (this._outputIOGroupList.Count > 0)
            {
                // Unlike the input method, a single output group without an address attribute
                // leaves the output address list empty for the whole module. Channel labels are
                // still produced for every group.
                var normalOutputIOGroupList = this._outputIOGroupList.Where(output => !((ILayoutDataInfoManupulator)output).NodeInfo.ContainsKey(DiagnosticsAttribute.Address.ToString().ToLower())).Count();
                foreach (var layoutIoGroup in this._outputIOGroupList)
                {
                    string outputAddressType = string.Empty;
                    uint moduleAddress = 0;
                    int startChannelNumber = int.Parse(((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo[DiagnosticsAttribute.StartChannel.ToString().ToLower()]);
                    int numberOfEntries = int.Parse(((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo[DiagnosticsAttribute.Count.ToString().ToLower()]);
                    // Counts every output group's channels; InitializeDisplayBoxes reserves that
                    // many cells after the input cells.
                    this._outputModuleRepeatCount += numberOfEntries;
                    if (normalOutputIOGroupList == 0)
                    {
                        moduleAddress = uint.Parse(((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo[DiagnosticsAttribute.Address.ToString().ToLower()], System.Globalization.NumberStyles.AllowHexSpecifier);
                        outputAddressType = ((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo[DiagnosticsAttribute.IODataType.ToString().ToLower()];
                    }

                    if (numberOfEntries > 0)
                    {
                        for (int channelCounter = startChannelNumber, moduleCounter = 0; moduleCounter < numberOfEntries; moduleCounter++, channelCounter++)
                        {
                            this._outputChannelList.Add(GetBitsNumber(channelCounter));
                            if (normalOutputIOGroupList == 0)
                            {
                                this._outputAddressTypeList.Add(outputAddressType);
                                this._outputAddressList.Add((moduleAddress + moduleCounter).ToString(@"X8"));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the in out identification.
        /// </summary>
        private void FindInOutIdentification()
        {
            // Ignores generic-address and "CH_NAME" groups and takes the first remaining group
            // with direction "IN"; the next line does the same for "OUT".
            var inputIoGroup = this.ElementData.IOGroups.Where(t => ((ILayoutDataInfoManupulator)t).NodeInfo[DiagnosticsAttribute.IOGroupType.ToString().ToLower()] != GenericAddressKey && ((ILayoutDataInfoManupulator)t).NodeInfo[DiagnosticsAttribute.IOGroupType.ToString().ToLower()] != "CH_NAME").FirstOrDefault(t => ((ILayoutDataInfoManupulator)t).NodeInfo[DiagnosticsAttribute.IODirection.ToString().ToLower()] == "IN");
            var outputIoGroup = this.ElementData.IOGroups.Where(t => ((ILayoutDataInfoManupulator)t).NodeInfo[DiagnosticsAttribute.IOGroupType.ToString().ToLower()] != GenericAddressKey && ((ILayoutDataInfoManupulator)t).NodeInfo[DiagnosticsAttribute.IOGroupType.ToString().ToLower()] != "CH_NAME").FirstOrDefault(t => ((ILayoutDataInfoManupulator)t).NodeInfo[DiagnosticsAttribute.IODirection.ToString().ToLower()] == "OUT");
            // Both directions present gives mixed, and input alone gives input. Anything else,
            // including a module with no directional groups, is treated as output.
            _inOutIdentificationEnum = (inputIoGroup != null && outputIoGroup != null) ? DigitalEnum.FipioDigitalMixed : (inputIoGroup != null) ? DigitalEnum.FipioDigitalInput : DigitalEnum.FipioDigitalOutput;
            // Only the lists for the directions present are built, so the input lists stay null on
            // an output-only module; the output branch of HandleCommunicationResult allows for
            // that null.
            switch (_inOutIdentificationEnum)
            {
                case DigitalEnum.FipioDigitalMixed:
                    FetchInputAddressChannelList();
                    FetchOutputAddressChannelList();
                    break;
                case DigitalEnum.FipioDigitalInput:
                    FetchInputAddressChannelList();
                    break;
                case DigitalEnum.FipioDigitalOutput:
                    FetchOutputAddressChannelList();
                    break;
            }

            // Sets headers for bodies 3 and 4 only; the first two entries are null. Mixed lists
            // the input header and then the output header, matching body 3 for inputs and body 4
            // for outputs in GetLabels and GetNumOfRowsInDisplayBody.
            this.DisplayBodyHeader = _inOutIdentificationEnum == DigitalEnum.FipioDigitalInput ? new[] { null, null, LanguageSpecificResourceLoader.Dictionary["Input_Module"].ToString() } : _inOutIdentificationEnum != DigitalEnum.FipioDigitalOutput ? new[] { null, null, LanguageSpecificResourceLoader.Dictionary["Input_Module"].ToString(), LanguageSpecificResourceLoader.Dictionary["Output_Module"].ToString() } : new[] { null, null, LanguageSpecificResourceLoader.Dictionary["Output_Module"].ToString() };
        }

        /// <summary>
        /// Initializes the text property.
        /// </summary>
        /// <param name="t">The t.</param>
        protected override void InitializeTextProperty(TextBlock t)
        {
            // A text block whose text contains the localized Input or Output word gets a fixed
            // opaque foreground; every other text block is left unchanged.
            if (t.Text.Contains(LanguageSpecificResourceLoader.Dictionary["Input"].ToString()) || t.Text.Contains(LanguageSpecificResourceLoader.Dictionary["Output"].ToString()))
            {
                t.Foreground = new SolidColorBrush(Color.FromArgb(255, 44, 92, 43));
            }
        }

        /// <summary>
        /// Gets the labels.
        /// </summary>
        /// <param name="colnum">The colnum.</param>
        /// <param name="displayBodyNum">The display body num.</param>
        /// <returns>The result.</returns>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            // Body 1 returns one empty label per column for three columns, and body 2 holds the
            // four fault captions, two per column. Bodies 3 and 4 return every channel label of
            // their direction whatever colnum is. Any other body or column yields null.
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
                            return new[] { LanguageSpecificResourceLoader.Dictionary["Internal_fault"].ToString(), LanguageSpecificResourceLoader.Dictionary["Communication_Fault_with_CPU"].ToString() };
                        case 2:
                            return new[] { LanguageSpecificResourceLoader.Dictionary["Connector_Fault"].ToString(), LanguageSpecificResourceLoader.Dictionary["Configuration_Fault"].ToString() };
                        default:
                            return null;
                    }

                case 3:
                case 4:
                    switch (this._inOutIdentificationEnum)
                    {
                        case DigitalEnum.FipioDigitalMixed:
                            // In mixed mode body 3 shows the input channels and body 4 the output
                            // channels.
                            return displayBodyNum == 3 ? this._inputChannelList.ToArray() : this._outputChannelList.ToArray();
                        case DigitalEnum.FipioDigitalInput:
                            return this._inputChannelList.ToArray();
                        case DigitalEnum.FipioDigitalOutput:
                            return this._outputChannelList.ToArray();
                        default: return null;
                    }

                default:
                    return null;
            }
        }
        
        /// <summary>
        /// Gets the bits number.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <returns>The result.</returns>
        private static string GetBitsNumber(int number)
        {
            // Pads a one-character number to two characters, so 5 becomes "05"; 12 stays "12" and
            // a three-digit channel is left as it is.
            string bit = number.ToString();
            if (bit.Length == 1)
            {
                return "0" + bit;
            }

            return bit;
        }

        /// <summary>
        /// Gets the num of columns in display body.
        /// </summary>
        /// <param name="displayBodyNum">The display body num.</param>
        /// <returns>The result.</returns>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            // Columns per body: 3 for the first body, 2 for the fault body and 8 for each channel
            // grid. -1 marks an unknown body number.
            switch (displayBodyNum)
            {
                case 1:
                    {
                        return 3;
                    }

                case 2:
                    {
                        return 2;
                    }

                case 3:
                case 4:
                    {
                        return 8;
                    }

                default:
                    {
                        return -1;
                    }
            }
        }

        /// <summary>
        /// Gets the num of element in column.
        /// </summary>
        /// <param name="colNum">The col num.</param>
        /// <param name="displayBodyNum">The display body num.</param>
        /// <returns>The result.</returns>
        protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
        {
            // Each channel grid holds 8 elements per column, the fault body 2 per column, and the
            // first body none.
            switch (displayBodyNum)
            {
                case 1:
                    {
                        return 0;
                    }

                case 2:
                    {
                        switch (colNum)
                        {
                            case 1:
                                {
                                    return 2;
                                }

                            case 2:
                                {
                                    return 2;
                                }

                            default:
                                {
                                    return -1;
                                }
                        }
                    }

                case 3:
                case 4:
                    {
                        return 8;
                    }

                default:
                    {
                        return -1;
                    }
            }
        }

        /// <summary>
        /// Gets the num of rows in display body.
        /// </summary>
        /// <param name="displayBodyNum">The display body num.</param>
        /// <returns>The result.</returns>
        protected override int GetNumOfRowsInDisplayBody(int displayBodyNum)
        {
            // A channel grid's rows are its channel count divided by 8, rounded up, with a minimum
            // of 1. So 3 channels give 1 row, 16 give 2, 17 give 3, and an empty list still gives
            // 1.
            switch (displayBodyNum)
            {
                case 1:
                    {
                        return 0;
                    }

                case 2:
                    {
                        return 2;
                    }

                case 3:
                case 4:
                    {
                        switch (this._inOutIdentificationEnum)
                        {
                            case DigitalEnum.FipioDigitalInput:
                                return this._inputChannelList.Count >= 8 ? this._inputChannelList.Count % 8 != 0 ? (this._inputChannelList.Count / 8) + 1 : this._inputChannelList.Count / 8 : 1;

                            case DigitalEnum.FipioDigitalOutput:
                                return this._outputChannelList.Count >= 8 ? this._outputChannelList.Count % 8 != 0 ? (this._outputChannelList.Count / 8) + 1 : this._outputChannelList.Count / 8 : 1;

                            case DigitalEnum.FipioDigitalMixed:
                                // In mixed mode body 3 sizes from the input list and any other
                                // body from the output list.
                                return displayBodyNum != 3 ? this._outputChannelList.Count >= 8 ? this._outputChannelList.Count % 8 != 0 ? (this._outputChannelList.Count / 8) + 1 : this._outputChannelList.Count / 8 : 1 : this._inputChannelList.Count >= 8 ? this._inputChannelList.Count % 8 != 0 ? (this._inputChannelList.Count / 8) + 1 : this._inputChannelList.Count / 8 : 1;

                            default:
                                return -1;
                        }
                    }

                default:
                    {
                        return -1;
                    }
            }
        }

        /// <summary>
        /// Initializes the display boxes.
        /// </summary>
        /// <param name="maxEntry">The max entry.</param>
        protected override void InitializeDisplayBoxes(int maxEntry)
        {
            // Sizes come from the channel totals gathered at construction: one LED text block per
            // channel in DigitalDisplayBlock1 and two status cells per channel in
            // DigitalDisplayBlock2. HandleCommunicationResult addresses input channels first and
            // output channels after them.
            this.DigitalRectangle = new List<Rectangle>(this._inputModuleRepeatCount + this._outputModuleRepeatCount);
            // Reset so that DisplayBlocks fills from index 0. That array holds five TextBoxes, and
            // a sixth one found in the tree would throw.
            this._textBoxCounter = 0;
            this.DisplayBlocks = new TextBox[5];
            // Running index into DigitalDisplayBlock1, passed by ref through the recursive walk.
            int countforDBlock1 = 0;
            this.DigitalDisplayBlock1 = new TextBlock[this._inputModuleRepeatCount + this._outputModuleRepeatCount];
            this.DigitalDisplayBlock2 = new TextBlock[(this._inputModuleRepeatCount + this._outputModuleRepeatCount) * 2];
            // Expects the content to be a Panel. Children are visited in order, so array positions
            // follow the visual tree order.
            var elem = this.Content as Panel;
            foreach (FrameworkElement element in elem.Children)
            {
                this.AddControlsToArray(element, ref countforDBlock1);
            }
        }

        /// <summary>
        /// Adds the controls to array.
        /// </summary>
        /// <param name="elem">The elem.</param>
        /// <param name="countforDBlock1">The countfor D block1.</param>
        private void AddControlsToArray(FrameworkElement elem, ref int countforDBlock1)
        {
            // Type checks here are exact, so subclasses of TextBlock or TextBox are not collected.
            // Numeric text marks a channel LED cell; "E" or "F" marks a status cell, which is
            // blanked and later filled by SetDisplayBlocks.
            if (elem.GetType() == typeof(TextBlock))
            {
                int tempRowNumber = 0;
                if (int.TryParse(((TextBlock)elem).Text, out tempRowNumber))
                {
                    this.DigitalDisplayBlock1[countforDBlock1++] = elem;
                }
                else if (((TextBlock)elem).Text == "E" || ((TextBlock)elem).Text == "F")
                {
                    (elem as TextBlock).Text = string.Empty;
                    // _countForDBlock2 is a field, unlike countforDBlock1, so its position carries
                    // over between calls.
                    this.DigitalDisplayBlock2[this._countForDBlock2++] = elem;
                }
            }
            else if (elem is Rectangle)
            {
                var rect = elem as Rectangle;
                // Keeps only rectangles whose name contains GridCellRectangleName. Their
                // collection order is the channel index SetDisplayBlocks uses for tooltips.
                if (elem.Name.Contains(GridCellRectangleName))
                {
                    this.DigitalRectangle.Add(rect);
                }
            }
            else if (elem.GetType().BaseType == typeof(Panel) || elem.GetType().BaseType == typeof(ContentControl))
            {
                // Recurses only into containers whose immediate base type is Panel or
                // ContentControl. Deeper-derived containers and any other element kind are skipped
                // together with their children.
                this.RepeatInitializeDisplayBox(elem, ref countforDBlock1);
            }
            else if (elem.GetType() == typeof(TextBox))
            {
                this.DisplayBlocks[this._textBoxCounter++] = elem;
            }
        }

        /// <summary>
        /// Repeats the initialize display box.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="count">The count.</param>
        protected override void RepeatInitializeDisplayBox(FrameworkElement parent, ref int count)
        {
            // A Panel recurses into each child in order. A ContentControl recurses into its
            // content only when that content is a FrameworkElement; otherwise nothing below it is
            // collected.
            if (parent.GetType().BaseType == typeof(Panel))
            {
                var children = parent as Panel;
                foreach (FrameworkElement element in children.Children)
                {
                    this.AddControlsToArray(element, ref count);
                }
            }
            else
            {
                var child1 = parent as ContentControl;
                var child = child1.Content as FrameworkElement;
                if (child != null)
                {
                    this.AddControlsToArray(child, ref count);
                }
            }
        }

        /// <summary>
        /// Handles the communication result.
        /// </summary>
        /// <param name="result">The result.</param>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            // Replies are dropped while the page is collapsed, and in that case neither timer is
            // restarted here.
            if (!this.IsCollapsed)
            {
                // A reply keyed by the page object carries the module status word as its first
                // value. Bits 0, 1, 2 and 5 fill the four status text boxes in order. For example,
                // 33 (binary 100001) gives Yes, No, No, Yes.
                if (result.Key == this)
                {
                    try
                    {
                        if (result.Value != null)
                        {
                            int statusvalue = int.Parse(result.Value[0].Value);
                            ((TextBox)this.DisplayBlocks[0]).Text = (statusvalue & 0x1) == 1 ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                            ((TextBox)this.DisplayBlocks[1]).Text = (statusvalue >> 1 & 0x1) == 1 ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                            ((TextBox)this.DisplayBlocks[2]).Text = (statusvalue >> 2 & 0x1) == 1 ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                            ((TextBox)this.DisplayBlocks[3]).Text = (statusvalue >> 5 & 0x1) == 1 ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A missing or non-numeric value or a missing text box lands here; boxes
                        // already written keep their new text.
                        ExceptionHandler.HandleException(ex);
                    }
                }
                else 
                {
                    // Input replies are keyed by the enum name sent in
                    // CreateWebRequestForInputModule. Values are read in address-list order, one
                    // per address, and status slots start at 0 and advance by two per channel.
                    if (result.Key.ToString() != string.Empty && result.Key.ToString() == DigitalEnum.FipioDigitalInput.ToString())
                    {
                        if (result.Value != null)
                        {                            
                            try
                            {
                                int statusTextBlockIndex = 0, i = 0, count = this._inputAddressList.Count, countforvalue = 0;
                                for (; i < count; i++)
                                {
                                    int ret = int.Parse(result.Value[countforvalue++].Value);
                                    this.SetDisplayBlocks(i, ret, ref statusTextBlockIndex);
                                }
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandler.HandleException(ex);
                            }
                        }

                        // The data timer is restarted even when the reply had no values or failed
                        // to parse.
                        this.RestartTimer();
                        return;
                    }

                    if (!string.IsNullOrEmpty(result.Key.ToString()) && result.Key.ToString() == DigitalEnum.FipioDigitalOutput.ToString())
                    {
                        if (result.Value != null)
                        {                            
                            try
                            {
                                // Output cells follow the input cells: the LED index starts at the
                                // input address count and the status index at twice that. For
                                // example, 16 inputs and 8 outputs use LED indexes 16 to 23 and
                                // status pairs starting at 32, 34, up to 46.
                                int statusTextBlockIndex = (this._inputAddressList == null ? 0 : this._inputAddressList.Count) * 2;
                                var inputListCount = this._inputAddressList == null ? 0 : this._inputAddressList.Count;
                                int max = inputListCount + this._outputAddressList.Count;
                                int countValue = 0;
                                for (; inputListCount < max; inputListCount++)
                                {
                                    int returnValue = int.Parse(result.Value[countValue++].Value);
                                    this.SetDisplayBlocks(inputListCount, returnValue, ref statusTextBlockIndex);
                                }
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandler.HandleException(ex);
                            }
                        }

                        this.RestartTimer();
                        return;
                    }
                    else if (result.Key.ToString() == DiagnosticsResource.GlobalLEDState)
                    {
                        if (result.Value != null)
                        {
                            ProcessLEDRequest(result);
                        }

                        this.RestartLEDTimer();
                    }
                }
            }
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        private void SetValue()
        {
            // Each cycle asks for the LED state first, then the exchange request when its time
            // limit allows, and then the channel values.
            this.SendLEDRequest();
            // Mixed mode expects two channel requests, one per direction; every other mode expects
            // one.
            this.RequestCounter = this._inOutIdentificationEnum == DigitalEnum.FipioDigitalMixed ? 2 : 1;
            if (this.IsIOExchangeTimeLimitReached())
            {
                ushort bus;
                ushort drop;
                ushort rack;
                ushort slot;
                ushort subslot;
                // Resolves bus, drop, rack, slot and subslot from the element. The page itself is
                // passed as the request key, and the first branch of HandleCommunicationResult
                // compares result.Key with that key.
                DeviceRefFind.FindBusLevelInformation(out bus, out drop, out rack, out slot, out subslot, this.ElementData);
                HandleRequest.RBIOExchange(bus, drop, rack, slot, 0, this);
            }

            this.CallDigitalWeb();
        }

        /// <summary>
        /// Calls the digital web.
        /// </summary>
        private void CallDigitalWeb()
        {
            // A mixed module requests inputs before outputs; any mode other than mixed or input
            // requests outputs.
            if (this._inOutIdentificationEnum == DigitalEnum.FipioDigitalMixed)
            {
                this.CreateWebRequestForInputModule();
                this.CreateWebRequestForOuputModule();
            }
            else if (this._inOutIdentificationEnum == DigitalEnum.FipioDigitalInput)
            {
                this.CreateWebRequestForInputModule();
            }
            else
            {
                this.CreateWebRequestForOuputModule();
            }
        }

        /// <summary>
        /// Creates the web request for input module.
        /// </summary>
        private void CreateWebRequestForInputModule()
        {
            if (this._inputAddressList.Count > 0)
            {
                // The enum name serves as the reply key matched in HandleCommunicationResult.
                // Nothing is sent when the module has no input addresses.
                HandleRequest.GetMultipleValues(this._inputAddressList, this._inputAddressTypeList, DiagnosticsResource.AppID, DigitalEnum.FipioDigitalInput.ToString());
            }
        }

        /// <summary>
        /// Creates the web request for ouput module.
        /// </summary>
        private void CreateWebRequestForOuputModule()
        {
            if (this._outputAddressList.Count > 0)
            {
                // Nothing is sent for an empty output address list, which is the case whenever any
                // output group lacks an address attribute.
                HandleRequest.GetMultipleValues(this._outputAddressList, this._outputAddressTypeList, DiagnosticsResource.AppID, DigitalEnum.FipioDigitalOutput.ToString());
            }
        }

        /// <summary>
        /// Fills the data.
        /// </summary>
        protected override void FillData()
        {
            if (!this.IsCollapsed)
            {
                // Controls are collected only on the first pass, while both channel arrays are
                // still null; later passes reuse them.
                if (this.DigitalDisplayBlock1 == null && this.DigitalDisplayBlock2 == null)
                {
                    this.InitializeDisplayBoxes(this.MaxEntries);
                    if (this.DigitalDisplayBlock2 != null)
                    {
                        // Gives every collected status cell its initial text colour;
                        // SetDisplayBlocks overrides it when a forced or fault mark is shown.
                        foreach (FrameworkElement t in this.DigitalDisplayBlock2)
                        {
                            if (t != null && t.GetType() == typeof(TextBlock))
                            {
                                ((TextBlock)t).Foreground = CommonResourceLoader.Dictionary["LightGreenStyle"] as Brush;
                            }
                        }
                    }
                }

                // Values is recreated with MaxEntries empty slots before each request cycle.
                this.Values = new string[this.MaxEntries];
                this.SetValue();
            }
        }

        /// <summary>
        /// Sets the display blocks.
        /// </summary>
        /// <param name="channelLEDIndex">Index of the channel LED.</param>
        /// <param name="value">The value.</param>
        /// <param name="statusTextBlockIndex">Index of the status text block.</param>
        private void SetDisplayBlocks(int channelLEDIndex, int value, ref int statusTextBlockIndex)
        {
            // Decodes one channel's value word. Bit 0 is the ON/OFF state of the LED cell at
            // channelLEDIndex. Bit 2 sets the forced mark in the second cell of the status pair.
            // Bit 7 sets "E" in the first cell, and failing that, bit 3 sets "FB". For example,
            // 133 (binary 10000101) shows ON, F and E, while 8 shows OFF and FB.
            string variableName = null;
            string forceStatus = null;
            string onOrOff = null;
            TextBlock textBlock = null;
            if (this.DigitalDisplayBlock1[channelLEDIndex] != null && this.DigitalDisplayBlock1[channelLEDIndex] is TextBlock)
            {
                textBlock = this.DigitalDisplayBlock1[channelLEDIndex] as TextBlock;
                // The LED cell's numeric text is also the index into the variable name list; when
                // there is no list the name is empty.
                variableName = this.VariableNamesList() != null ? this.VariableNamesList()[int.Parse(textBlock.Text)] : string.Empty;
                int ledstatusValue = value & 0x1;
                if (ledstatusValue == 1)
                {
                    textBlock.Foreground = CommonResourceLoader.Dictionary["DigitalLightGreenStyle"] as Brush;
                    textBlock.FontWeight = FontWeights.Bold;
                    onOrOff = LanguageSpecificResourceLoader.Dictionary["ON"].ToString();
                }
                else
                {
                    textBlock.Foreground = CommonResourceLoader.Dictionary["DigitalThickGreenStyle"] as Brush;
                    textBlock.FontWeight = FontWeights.Normal;
                    onOrOff = LanguageSpecificResourceLoader.Dictionary["OFF"].ToString();
                }
            }

            // statusTextBlockIndex points at the first cell of this channel's pair in
            // DigitalDisplayBlock2.
            if (this.DigitalDisplayBlock2[statusTextBlockIndex] != null && this.DigitalDisplayBlock2[statusTextBlockIndex] is TextBlock)
            {
                var textForcedBlock = this.DigitalDisplayBlock2[statusTextBlockIndex + 1] as TextBlock;
                if ((value >> 2 & 0x1) == 1)
                {
                    textForcedBlock.Text = "F";
                    textForcedBlock.Foreground = CommonResourceLoader.Dictionary["DigitalLightGreenStyle"] as Brush;
                    forceStatus = LanguageSpecificResourceLoader.Dictionary["Forced"].ToString();
                }
                else
                {
                    forceStatus = LanguageSpecificResourceLoader.Dictionary["NotForced"].ToString();
                    textForcedBlock.Text = string.Empty;
                }
                // Bit 7 is tested before bit 3, so a word with both bits set shows "E".
                TextBlock faultText = this.DigitalDisplayBlock2[statusTextBlockIndex] as TextBlock;
                if ((value >> 7 & 0x1) == 1)
                {
                    faultText.Text = "E";
                    faultText.HorizontalAlignment = HorizontalAlignment.Left;
                    faultText.Foreground = CommonResourceLoader.Dictionary["RedLEDStyle"] as Brush;
                }
                else if ((value >> 3 & 0x1) == 1)
                {
                    faultText.Text = "FB";
                    faultText.HorizontalAlignment = HorizontalAlignment.Left;
                    faultText.Foreground = CommonResourceLoader.Dictionary["RedLEDStyle"] as Brush;
                }
                else
                {
                    faultText.Text = string.Empty;
                }
            }

            // Moves to the next channel's pair; the caller keeps this index across its loop.
            statusTextBlockIndex = statusTextBlockIndex + 2;
            // The same tooltip, built from the variable name, forced state and ON/OFF text, goes
            // on the LED text block and on the grid rectangle with the same channel index.
            // CreateToolTip receives each target's current tooltip.
            textBlock.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(Utility.GetVariableNameTooltipString(variableName, string.Empty, forceStatus, onOrOff, true), textBlock.GetValue(ToolTipService.ToolTipProperty) as ToolTip));
            this.DigitalRectangle[channelLEDIndex].SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(Utility.GetVariableNameTooltipString(variableName, string.Empty, forceStatus, onOrOff, true), this.DigitalRectangle[channelLEDIndex].GetValue(ToolTipService.ToolTipProperty) as ToolTip));
        }

        /// <summary>
        /// Enum DigitalEnum
        /// </summary>
        private enum DigitalEnum
        {
            /// <summary>
            /// The fipio digital input
            /// </summary>
            FipioDigitalInput = 0,

            /// <summary>
            /// The fipio digital output
            /// </summary>
            FipioDigitalOutput = 1,

            /// <summary>
            /// The fipio digital mixed
            /// </summary>
            FipioDigitalMixed = 2
        }
    }
}
