/*
 * Shows a diagnostics status page for a counting module in a rack. The page has a header with the
 * module's bus, drop, rack and slot location, a block of module fault indicators, and a grid with
 * one column per counting channel showing its counter value and an error flag. On construction it
 * collects per-channel addresses from the element's IO groups, builds the layout through the
 * base-class callbacks for labels, rows and columns, and starts the fetch timer. Each FillData
 * call requests LED state and either runs a rack I/O exchange, whose reply sets the fault boxes
 * and then chains into the counter read, or reads the counters directly. The counter reply fills
 * the grid and restarts the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using PELNETEC.EvdaZa.UI.Premium.DeviceRef;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.UI.Premium.Resources;
using System.Windows.Shapes;
using PELNETEC.EvdaZa.DataAbstraction;
using System.Globalization;
using PELNETEC.EvdaZa.UI.Common;

namespace PELNETEC.EvdaZa.UI.Premium.Status
{
    using Resources = PELNETEC.EvdaZa.Resources.Premium;

    public sealed class CountingStatusPage : StatusPageBasePremium
    {
        /// <summary>
        /// Template value that marks an IO group as a counting channel. The same test drives the
        /// address lists and the channel column count, so they agree.
        /// </summary>
        private const string ChannelKey = "T_COUNT_WORD";
        /// <summary>
        /// The counter value addresses, channel numbers and error addresses are kept in one channel
        /// order. Index i in each list refers to the same channel and to column i+1 of the third
        /// display body.
        /// </summary>
        private IList<string> _counterValueAddressList;
        private IList<string> _channelNumberList;
        /// <summary>
        /// Channel header text blocks found while walking the layout, in visit order. They are
        /// filled by AddControlsToArray and given tooltips when counter values arrive.
        /// </summary>
        private List<TextBlock> _channelHeader;
        private IList<string> _errorAddressList;

        public CountingStatusPage(ILayoutElement data, string rackNumber)
            : base(data, rackNumber)
        {
            ElementData = data;
            RackNumber = rackNumber;
            MaxEntries = 5;
            // One brush per display body: body 1 is black, and bodies 2 and 3 use the status
            // background.
            DisplayBodyBrush = new[] { CommonResourceLoader.Dictionary["BlackBrush"] as Brush, CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush, CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush };
            TypeOfDevice = DeviceType.CountingDevice;
            DisplayBodyBorderBrush = null;
            // Only the channel grid (body 3) gets a grey column separator.
            DisplayColumnSeparatorBrush = new Brush[] { null, null, new SolidColorBrush(Color.FromArgb(0xFF, 0x80, 0x80, 0x80)) };
            DisplayBodyHeader = null;
            IsHeaderOnTop = new[] { false, false };
            var busDrop = DiagnosticsResource.FindBusDropNumber(data);

            // With no drop number the header reads Ref, then the localized words for bus, rack and
            // slot with their numbers. A drop number adds a drop segment after the bus.
            if (busDrop[1] == null)
            {
                HeaderText = ElementData.NodeInfo["Ref"] + " : " + EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Bus"] + ' ' + busDrop[0] + ' ' + EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Rack"] + ' ' + RackNumber + ' ' + EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Slot"] + ' ' + SlotNumber;
            }
            else
            {
                HeaderText = ElementData.NodeInfo["Ref"] + " : " + EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Bus"] + ' ' + busDrop[0] + ' ' + EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Drop"] + ' ' + busDrop[1] + ' ' + EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Rack"] + ' ' + RackNumber + ' ' + EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Slot"] + ' ' + SlotNumber;
            }
            NumOfDisplayBody = 3;
            EllipseText = new[] { "RUN", "ERR", "I/O" };
            // Addresses must be loaded before CreateStatusPage, because building the layout calls
            // GetLabels and GetNumOfColumnsInDisplayBody, which read the channel lists. The timer
            // starts only once the page exists.
            FetchAddress();
            //Intialize the Counting block.
            CreateStatusPage(this);
            DataFetchTimer.Start();
        }
        private void FetchAddress()
        {
            var module = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[DiagnosticsAttribute.template.ToString().ToLower()] == "T_GEN_MOD");
            if (module != null)
            {
                uint.Parse(DiagnosticsResource.IsAttributePresent(module.NodeInfo, DiagnosticsAttribute.adr_ed),NumberStyles.HexNumber);
            }
            // Groups are sorted by the text of their "channel" attribute so the three lists share
            // one order. The error list comes from T_ERR groups and is paired with the counters by
            // position only.
            _counterValueAddressList = ElementData.IOGroups.Where(t => t.NodeInfo[DiagnosticsAttribute.template.ToString().ToLower()] == ChannelKey).OrderBy(t => t.NodeInfo["channel"]).Select(t => t.NodeInfo[DiagnosticsAttribute.adr_ed.ToString().ToLower()]).ToList();
            _channelNumberList = ElementData.IOGroups.Where(t => t.NodeInfo[DiagnosticsAttribute.template.ToString().ToLower()] == ChannelKey).OrderBy(t => t.NodeInfo["channel"]).Select(t => t.NodeInfo[DiagnosticsAttribute.physno.ToString().ToLower()]).ToList();
            _errorAddressList = ElementData.IOGroups.Where(t => t.NodeInfo[DiagnosticsAttribute.template.ToString().ToLower()] == "T_ERR").OrderBy(t => t.NodeInfo["channel"]).Select(t => t.NodeInfo[DiagnosticsAttribute.adr_ed.ToString().ToLower()]).ToList();
        }
        protected override void InitializeTextProperty(TextBlock t)
        {
            t.Foreground = new SolidColorBrush(Color.FromArgb(0xFF, 0x00, 0x00, 0x00));
            // The counter value label sits in column 0 of the channel grid, so it is left aligned
            // and allowed to wrap.
            if (t.Text.Equals(EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Counter_Value"].ToString()))
            {
                t.HorizontalAlignment = HorizontalAlignment.Left;
                t.TextWrapping = TextWrapping.Wrap;
            }
        }
        /// <summary>
        /// Body 1 has three empty-label columns, and body 2 holds four fault labels in two columns.
        /// Body 3 has label column 0 plus one column per channel, each with two rows.
        /// </summary>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1:
                    switch (colnum)
                    {
                        case 1:
                            return new[] { "" };
                        case 2:
                            return new[] { "" };
                        case 3:
                            return new[] { "" };
                        default:
                            return null;
                    }
                case 2:
                    switch (colnum)
                    {
                        case 1:
                            return new[] { EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Internal_fault"].ToString(), EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Communication_Fault_with_CPU"].ToString() };
                        case 2:
                            return new[] { EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Connector_Fault"].ToString(), EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Configuration_Fault"].ToString() };

                        default:
                            return null;
                    }
                case 3:
                    switch (colnum)
                    {
                        case 0:
                            return new[] { "", EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Counter_Value"].ToString() };
                        default:
                            // Column n is labelled with the channel number at index n-1. With
                            // channel numbers "0" and "1", column 2 shows the localized channel
                            // word followed by 1. The second row is left empty for the counter
                            // value.
                            return new[] { EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Channel"] + " " + _channelNumberList[colnum - 1], "" };
                    }

                default:
                    return null;
            }

        }

        protected override int GetNumOfRowsInDisplayBody(int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 3:
                    // Only body 3 has an explicit row count: the channel header row and the
                    // counter value row.
                    return 2;
                default:
                    return -1;
            }
        }

        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1:
                    return 2;
                case 2:
                    return 2;
                case 3:
                    // One column per counting channel plus the label column, so four channels give
                    // five columns.
                    return ElementData.IOGroups.Count(t => t.NodeInfo[DiagnosticsAttribute.template.ToString().ToLower()] == ChannelKey) + 1;

                default:
                    return -1;
            }
        }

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

                        default:
                            return -1;
                    }

                case 2:
                    switch (colNum)
                    {
                        case 1:
                            // Two elements in each of the two columns give four in body 2,
                            // matching the four DisplayBlocks that the I/O exchange reply writes.
                            return 2;
                        case 2:
                            return 2;

                        default:
                            return -1;
                    }

                default:
                    return -1;

            }
        }
        private void SetValue()
        {
            // LED state is requested on every cycle, and its reply comes back under the
            // GlobalLEDState key.
            SendLEDRequest();
            RequestCounter = 1;
            // When the exchange time limit is reached, the module status read goes first and its
            // reply triggers the counter read. Otherwise only the counters are read this cycle.
            if (IsIOExchangeTimeLimitReached())
            {
                ushort bus, drop, rack, slot, subslot;
                DeviceReference.FindBusLevelInformation(out bus, out drop, out rack, out slot, out subslot, ElementData);
                // The starting channel is passed as 0 (the subslot found above is not used). The
                // reply is keyed to this page and handled by the result.Key == this branch.
                HandleRequest.RBIOExchange(bus, drop, rack, slot, 0, this);
            }
            else
            {
                SendCountingRequest();
            }
        }
        private void SendCountingRequest()
        {
            // The request is sent only when every counter has a matching error address; otherwise
            // nothing is requested this cycle.
            if (_counterValueAddressList.Count == _errorAddressList.Count)
            {
                var addressList = new List<string>();
                var dataType = new List<string>();
                // Addresses are interleaved per channel, the counter as unsigned and then the
                // error as bool. Two channels give [counter0, error0, counter1, error1], the
                // layout the reply handler reads back in pairs.
                for (var i = 0; i < _counterValueAddressList.Count; i++)
                {
                    addressList.Add(_counterValueAddressList[i]);
                    dataType.Add(DataType.Unsigned.ToString());
                    addressList.Add(_errorAddressList[i]);
                    dataType.Add(DataType.Bool.ToString());
                }
                HandleRequest.GetMultipleValues(addressList, dataType, DiagnosticsResource.AppID, DiagnosticsResource.PremiumGenericPage);
            }
        }
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            // While collapsed, replies are dropped, so no display update, chained request or timer
            // restart happens.
            if (IsCollapsed) return;
            if (result.Key == this)
            {
                if (result.Value != null)
                {
                    try
                    {
                        // Only the first reply value is used, as a bit field in which bits 0, 1, 2
                        // and 5 set the four fault boxes to Yes or No. For example, 33 has bits 0
                        // and 5 set and gives Yes, No, No, Yes.
                        var value = int.Parse(result.Value[0].Value);
                        ((TextBox)DisplayBlocks[0]).Text = ((value & 1) == 1 ? EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Yes"] : EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["No"]).ToString();
                        ((TextBox)DisplayBlocks[1]).Text = (((value >> 1) & 1) == 1 ? EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Yes"] : EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["No"]).ToString();
                        ((TextBox)DisplayBlocks[2]).Text = (((value >> 2) & 1) == 1 ? EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Yes"] : EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["No"]).ToString();
                        ((TextBox)DisplayBlocks[3]).Text = (((value >> 5) & 1) == 1 ? EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Yes"] : EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["No"]).ToString();
                    }
                    catch (Exception exception)
                    {
                        ExceptionHandler.HandleException(exception);
                    }
                }
                // The counter read follows even when the exchange reply is empty, so the grid
                // keeps updating.
                SendCountingRequest();
            }
            else if (result.Key.ToString() == DiagnosticsResource.PremiumGenericPage)
            {
                if (result.Value != null)
                {
                    try
                    {
                        var count = 0;
                        var varCount = 0;
                        // count walks the reply two entries per channel, matching the interleaved
                        // request, and varCount always equals i here.
                        for (var i = 0; i < _counterValueAddressList.Count; i++)
                        {
                            var resultVal = result.Value[count++].Value;
                            ((TextBlock)DigitalDisplayBlock1[i]).Text = resultVal;
                            ((TextBlock)DigitalDisplayBlock2[i]).Text = DiagnosticsResource.IsTrue(result.Value[count++].Value) ? "E" : "";
                            var chNum = _channelNumberList[varCount];
                            // The channel number from physno indexes the variable name list. That
                            // name and the counter value form the tooltip on both the channel
                            // header and the grid rectangle at the same index.
                            var variableName = VariableNamesList() != null ? VariableNamesList()[int.Parse(chNum)] : String.Empty;
                            var variableNameString = UI.Common.Utility.GetVariableNameTooltipString(variableName, "", "", resultVal, false);
                            _channelHeader[i].SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(variableNameString, _channelHeader[i].GetValue(ToolTipService.ToolTipProperty) as ToolTip));
                            DigitalRectangle[i].SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(variableNameString, DigitalRectangle[i].GetValue(ToolTipService.ToolTipProperty) as ToolTip));
                            varCount++;
                        }
                    }
                    catch (Exception exception)
                    {
                        ExceptionHandler.HandleException(exception);
                    }
                }
                // The fetch timer is restarted after the counter reply, whether or not it carried
                // values, which closes the update cycle.
                RestartTimer();
            }
            else if (result.Key.ToString() == DiagnosticsResource.GlobalLEDState)
            {
                if (result.Value != null)
                {
                    ProcessLEDRequest(result);
                }
                // The LED timer is restarted whether or not the reply carried data.
                RestartLEDTimer();
            }
        }
        protected override void InitializeDisplayBoxes(int maxEntry)
        {
            DigitalRectangle = new List<Rectangle>();
            _channelHeader = new List<TextBlock>();
            var count = 0;
            // DisplayBlocks has maxEntry slots and is filled in visit order, so the layout must
            // hold no more TextBoxes than that.
            DisplayBlocks = new TextBox[maxEntry];
            var panel = Content as Panel;
            // count is passed by reference through the recursion, so TextBox indexes continue
            // across nested panels.
            foreach (FrameworkElement elem in panel.Children)
            {
                AddControlsToArray(elem, ref count);
            }
        }
        void AddControlsToArray(FrameworkElement elem, ref int count)
        {
            if (elem is TextBox)
            {
                DisplayBlocks[count++] = elem;
            }
            else if (elem is TextBlock)
            {
                var block = elem as TextBlock;
                // Channel headers are recognized by containing the localized channel word. Their
                // order therefore follows the visual tree, which must match the channel list order
                // for tooltips to land on the right column.
                if (block.Text.Contains(EvdaZa.Resources.Premium.LanguageSpecificResourceLoader.Dictionary["Channel"].ToString()))
                {
                    _channelHeader.Add(block);
                }
            }
            else if (elem is Rectangle)
            {
                var rec = elem as Rectangle;
                if (rec.Name.Contains(GridCellRectangleName))
                {
                    DigitalRectangle.Add(rec);
                }
            }
            else if ((elem.GetType().BaseType == typeof(Panel)) || (elem.GetType().BaseType == typeof(ContentControl)))
            {
                RepeatInitializeDisplayBox(elem, ref count);
            }

        }
        protected override void RepeatInitializeDisplayBox(FrameworkElement parent, ref int count)
        {
            if (parent.GetType().BaseType == typeof(Panel))
            {
                var parentPanel = parent as Panel;
                foreach (FrameworkElement elem in parentPanel.Children)
                {
                    AddControlsToArray(elem, ref count);
                }
            }
            else
            {
                // A ContentControl contributes only its Content, and only when that is a
                // FrameworkElement.
                var parentControl = parent as ContentControl;
                var elemPanel = parentControl.Content as FrameworkElement;
                if (elemPanel != null) AddControlsToArray(elemPanel, ref count);
            }
        }
        protected override void FillData()
        {
            if (IsCollapsed) return;
            // Controls are collected once, on the first fill after the layout exists, and later
            // cycles reuse them.
            if (DisplayBlocks == null) InitializeDisplayBoxes(MaxEntries);
            Values = new string[MaxEntries];
            SetValue();
        }
    }
}
