/*
 * Builds and refreshes a diagnostic status page for a generic module in a rack slot, drawn as
 * three display bodies: a first with empty labels, a second of five fault boxes, and a third
 * per-channel table whose columns come from the element's IO groups. The constructor detects from
 * group keys whether channels are T_CPT_BMX (EHC) or T_PTO_BMX (MSP) groups, builds the title,
 * calls CreateStatusPage for this page and starts the fetch timer. Each FillData tick sends the
 * LED, fault-word and channel requests, or an IO exchange first whose reply triggers them.
 * HandleCommunicationResult decodes each reply by its key into controls collected by walking the
 * visual tree, so collection order must match the order reply values are written.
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
using PELNETEC.EvdaZa.UI.Common;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.UI.M340.Resources;
using PELNETEC.EvdaZa.Resources.M340;

namespace PELNETEC.EvdaZa.UI.M340.Status
{
    /// <summary>
    /// Keeps the detected channel kind, addresses and collected controls as instance state; the
    /// layout overrides read that state, and FillData and HandleCommunicationResult drive the
    /// polling loop through the base-class timers.
    /// </summary>
    public sealed class GenericStatusPage : StatusPageBaseM340
    {
        #region global variables
        /// <summary>
        /// Tri-state channel kind: true when a T_CPT_BMX group exists, false when only T_PTO_BMX
        /// groups exist, null when neither; null gives the third body zero columns and skips
        /// decoding of the channel reply.
        /// </summary>
        private bool? _isEhcPage;
        /// <summary>
        /// Hex-parsed Ref of the T_GEN_MOD group; the fault word is read from this address plus 4.
        /// Stays 0 when no such group exists.
        /// </summary>
        private long _genericAddress;
        /// <summary>
        /// Key of the groups that make up channel columns; left null when neither channel kind is
        /// found.
        /// </summary>
        private string _bmxXmlTagKey;
        /// <summary>
        /// Set when any IO group carries an IsQuantumERIO attribute; it changes the channel
        /// addresses requested and skips the LED and IO exchange requests.
        /// </summary>
        private bool _isQuantumERIOModule;
        /// <summary>
        /// Address attributes of the channel groups in channel order; each is parsed as an int and
        /// used as the index into VariableNamesList for tooltips.
        /// </summary>
        private IList<String> _channelNumberList;
        /// <summary>
        /// Channel header TextBlocks in visual-tree order, indexed by the same channel position as
        /// _channelNumberList.
        /// </summary>
        private List<TextBlock> _channelHeader;
        #endregion

        public GenericStatusPage(ILayoutElement data, String rackNumber)
            : base(data, rackNumber)
        {
            ElementData = data;
            RackNumber = rackNumber;
            // Five matches the fault boxes of the second body (1 + 2 + 2 per
            // GetNumOfElementInColumn) and sizes DisplayBlocks and Values.
            MaxEntries = 5;
            // One brush per display body: black for the first, the status background for the
            // second and third.
            DisplayBodyBrush = new Brush[] {
                CommonResourceLoader.Dictionary["BlackBrush"] as Brush,
                CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush,
                CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush
            };
            TypeOfDevice = DeviceType.Generic;
            DisplayBodyBorderBrush = null;
            // Only the third body, the channel table, gets a gray column separator.
            DisplayColumnSeparatorBrush = new System.Windows.Media.SolidColorBrush[] { null, null,
                 new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 128, 128, 128))};
            DisplayBodyHeader = null;
            IsHeaderOnTop = new bool[] { true, true };
            StringBuilder headerTextBuilder = new StringBuilder();
            // Element 0 is the bus number and element 1 the drop number, which selects the title
            // form: with no drop the title reads Ref : Bus b Rack r Slot, otherwise the drop is
            // inserted after the bus.
            string[] busDropNumber = DiagnosticsResource.FindBusDropNumber(data);
            headerTextBuilder.Append(busDropNumber[1] == null ? ElementData.NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumber[0] + " "
                + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " "
                : ElementData.NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumber[0] + " " + LanguageSpecificResourceLoader.Dictionary["Drop"] + " " + busDropNumber[1]
                + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " ");
            // The slot position is appended only when the node has a Pos attribute; e.g. Ref M1,
            // bus 2, no drop, rack 0 and Pos 3 give M1 : Bus 2 Rack 0 Slot 3, with the localized
            // words in place of Bus, Rack and Slot.
            if (ElementData.NodeInfo.ContainsKey("Pos"))
            {
                headerTextBuilder.Append(ElementData.NodeInfo["Pos"]);
            }
            HeaderText = headerTextBuilder.ToString();
            NumOfDisplayBody = 3;
            // Captions for the three status ellipses.
            EllipseText = new string[] { "RUN", "ERR", "I/O" };
            // Detection runs before CreateStatusPage, so _isEhcPage and _bmxXmlTagKey are already
            // set for any override below that reads them; the address fetch and timer start follow
            // the page build.
            FindEHCorMSPPage();
            CreateStatusPage(this);
            FetchAddress();
            DataFetchTimer.Start();
        }

        /// <summary>
        /// Reads the generic module base address and the ERIO flag from the IO groups; the address
        /// is used by every fault-word request.
        /// </summary>
        private void FetchAddress()
        {
            var genericModulePage = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[DiagnosticsAttribute.Key.ToString().ToLower()] == "T_GEN_MOD");
            if (genericModulePage != null)
            {
                // Ref is parsed as hexadecimal with no prefix, e.g. 1F0 gives 496.
                _genericAddress = Int64.Parse(DiagnosticsResource.IsAttributePresent(genericModulePage.NodeInfo, DiagnosticsAttribute.Ref), NumberStyles.AllowHexSpecifier);
            }
            // Only presence of the attribute is checked, not its value.
            var genericQuantumERIOModulePage = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo.ContainsKey("IsQuantumERIO"));
            if (genericQuantumERIOModulePage != null)
            {
                _isQuantumERIOModule = true;
            }
        }

        #region events
        /// <summary>
        /// Styles every label TextBlock in black and adjusts two kinds of label by their localized
        /// text.
        /// </summary>
        protected override void InitializeTextProperty(TextBlock t)
        {
            t.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 0));
            // The CPU communication fault label is stretched over columns 0 and 1; this comparison
            // ignores case, while the alignment checks below are case-sensitive.
            if (t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Communication_Fault_with_CPU"].ToString(),
                        StringComparison.CurrentCultureIgnoreCase))
            {
                t.SetValue(Grid.ColumnProperty, 0);
                t.SetValue(Grid.ColumnSpanProperty, 2);
            }
            if (t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Counter_Value"].ToString())
                || t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Validity"].ToString())
                || t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Current_Position"].ToString())
                || t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Current_Frequency"].ToString()))
            {
                // Row labels of the channel table are left-aligned.
                t.HorizontalAlignment = HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// Chooses the channel kind by group keys; T_CPT_BMX wins when both kinds are present.
        /// </summary>
        private void FindEHCorMSPPage()
        {
            var ehcPage = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[DiagnosticsAttribute.Key.ToString().ToLower()] == "T_CPT_BMX");
            var mspPage = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[DiagnosticsAttribute.Key.ToString().ToLower()] == "T_PTO_BMX");
            if (ehcPage != null)
            {
                _isEhcPage = true;
                _bmxXmlTagKey = "T_CPT_BMX";
            }
            else if (mspPage != null)
            {
                _isEhcPage = false;
                _bmxXmlTagKey = "T_PTO_BMX";
            }
            else
            {
                _isEhcPage = null;
            }
            // Built in the same channel order the channel request uses, so channelIndex in
            // HandleCommunicationResult lines up with it. OrderBy compares channel attributes as
            // strings and is stable.
            _channelNumberList = ElementData.IOGroups.Where(t => t.NodeInfo[DiagnosticsAttribute.Key.ToString().ToLower()] == _bmxXmlTagKey)
                .OrderBy(t => t.NodeInfo["channel"])
                .Select(t => t.NodeInfo[DiagnosticsAttribute.Address.ToString().ToLower()]).ToList();
        }

        /// <summary>
        /// Returns the label texts of one column; body 3 column 0 holds the three row labels and
        /// every further column a channel header followed by two empty cells.
        /// </summary>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                // The first body has three columns of one empty label each.
                case 1:
                    switch (colnum)
                    {
                        case 1:
                            return new string[] { "" };
                        case 2:
                            return new string[] { "" };
                        case 3:
                            return new string[] { "" };
                        default:
                            return null;
                    }
                // Five fault labels, one per TextBox in DisplayBlocks.
                case 2:
                    switch (colnum)
                    {
                        case 1:
                            return new string[] { LanguageSpecificResourceLoader.Dictionary["Internal_fault"].ToString() };
                        case 2:
                            return new string[] { LanguageSpecificResourceLoader.Dictionary["Module_missing_"].ToString(), LanguageSpecificResourceLoader.Dictionary["Communication_Fault_with_CPU"].ToString() };
                        case 3:
                            return new string[] { LanguageSpecificResourceLoader.Dictionary["Connector_Fault"].ToString(), LanguageSpecificResourceLoader.Dictionary["Configuration_Fault"].ToString() };
                        default:
                            return null;
                    }
                case 3:
                    // The empty first label sits on the header row above Counter_Value and
                    // Validity (EHC) or Current_Position and Current_Frequency (MSP).
                    if (colnum == 0)
                    {
                        if (_isEhcPage != null)
                        {
                            return _isEhcPage.Value ? new string[] { "", LanguageSpecificResourceLoader.Dictionary["Counter_Value"].ToString(), LanguageSpecificResourceLoader.Dictionary["Validity"].ToString() }
                                : new string[] { "", LanguageSpecificResourceLoader.Dictionary["Current_Position"].ToString(), LanguageSpecificResourceLoader.Dictionary["Current_Frequency"].ToString() };
                        }
                        return null;
                    }
                    var bmxXMLTag = string.Empty;
                    if (_isEhcPage != null)
                    {
                        bmxXMLTag = _isEhcPage.Value ? "T_CPT_BMX" : "T_PTO_BMX";
                    }
                    // Column 0 holds the row labels, so columns 1..n map to the matching groups in
                    // the same sorted channel order the values use. A column beyond the group count
                    // throws here.
                    var elemPage = ElementData.IOGroups.Where(t => t.NodeInfo["key"] == bmxXMLTag).OrderBy(t => t.NodeInfo["channel"]).ToList()[colnum - 1];
                    if (elemPage != null)
                    {
                        string channel = elemPage.NodeInfo["channel"];
                        // The Channel prefix is what AddControlsToArray later searches for to
                        // collect _channelHeader; e.g. channel 2 gives the label Channel 2.
                        return new string[] { LanguageSpecificResourceLoader.Dictionary["Channel"] + " " + channel, "", "" };
                    }
                    return null;
                default: return null;
            }
        }

        /// <summary>
        /// Body 3 has three rows: the channel header and two value rows, matching the three labels
        /// per column from GetLabels.
        /// </summary>
        protected override int GetNumOfRowsInDisplayBody(int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1:
                    return -1;
                case 2:
                    return -1;
                case 3:
                    return 3;
                default:
                    return -1;
            }
        }

        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1: return 2;
                case 2: return 3;
                case 3:
                    // One column per channel group plus the row-label column, e.g. two T_CPT_BMX
                    // groups give 3 columns; with no channel kind the table has 0 columns.
                    if (_isEhcPage != null)
                    {
                        return _isEhcPage.Value ? ElementData.IOGroups.Count(t => t.NodeInfo[DiagnosticsAttribute.Key.ToString().ToLower()] == "T_CPT_BMX") + 1
                               : ElementData.IOGroups.Count(t => t.NodeInfo[DiagnosticsAttribute.Key.ToString().ToLower()] == "T_PTO_BMX") + 1;
                    }
                    return 0;
                default: return -1;
            }
        }

        /// <summary>
        /// Body 2 holds 1 + 2 + 2 = 5 elements, equal to MaxEntries.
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
                        default:
                            return -1;
                    }
                case 2:
                    switch (colNum)
                    {
                        case 1:
                            return 1;
                        case 2:
                            return 2;
                        case 3:
                            return 2;
                        default:
                            return -1;
                    }
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Builds one multi-value read for the channel table as two parallel lists, an address and
        /// its data type at each index, in channel order. The reply handler reads the values back
        /// in exactly this order, so adding or reordering entries here must be mirrored there.
        /// </summary>
        private void SendEHCorMSPRequest()
        {
            // Every group except T_GEN_MOD is walked in stable channel order, so within a channel
            // the groups keep their original order; this sets where T_ERR and channel values fall
            // in the request.
            var sortedList = ElementData.IOGroups.Where(t => t.NodeInfo["key"] != "T_GEN_MOD")
                     .OrderBy(t => t.NodeInfo["channel"]).ToList();
            List<String> addressList = new List<string>();
            List<string> type = new List<string>();
            foreach (var element in sortedList)
            {
                // T_ERR groups add one word read at their own Ref.
                if (element.NodeInfo[DiagnosticsAttribute.Key.ToString().ToLower()] == "T_ERR")
                {
                    addressList.Add(element.NodeInfo[DiagnosticsAttribute.Ref.ToString().ToLower()]);
                    type.Add(DataType.Word.ToString());
                }
                else if (element.NodeInfo[DiagnosticsAttribute.Key.ToString().ToLower()] == _bmxXmlTagKey)
                {
                    var refValue = element.NodeInfo[DiagnosticsAttribute.Ref.ToString().ToLower()];
                    if (_isEhcPage != null)
                    {
                        if (_isEhcPage.Value) //EHC
                        {
                            //Based on the requirement the EHC counter value has to be displayed instead of input phase register 
                            //And if the primary module is Quantum ERIO then channel wise faults should be shown instead of EHC counter value. 
                            var refValueL = Int64.Parse(refValue, NumberStyles.AllowHexSpecifier);
                            if (!_isQuantumERIOModule)
                            {
                                // Counter value at Ref + 4 as Double and status bits at Ref as
                                // Binary; e.g. Ref 100 hex gives 00000104 and 00000100, formatted
                                // as eight uppercase hex digits.
                                addressList.Add((refValueL + 4).ToString("X8"));
                                type.Add(DataType.Double.ToString());
                                addressList.Add(refValueL.ToString("X8"));
                                type.Add(DataType.Binary.ToString());
                            }
                            else
                            {
                                // ERIO channels read a Double at Ref + 45 and a word at Ref + 19,
                                // e.g. Ref 100 hex gives 0000012D and 00000113.
                                addressList.Add((refValueL + 45).ToString("X8"));
                                type.Add(DataType.Double.ToString());
                                addressList.Add((refValueL + 19).ToString("X8"));
                                type.Add(DataType.Word.ToString());
                            }
                        }
                        else //MSP
                        {
                            var refValueL = Int64.Parse(refValue, NumberStyles.AllowHexSpecifier);
                            // MSP channels read two Ints at Ref + 16 and Ref + 20; Ref 100 hex
                            // gives 00000110 and 00000114.
                            addressList.Add((refValueL + 16).ToString("X8"));
                            type.Add(DataType.Int.ToString());
                            addressList.Add((refValueL + 20).ToString("X8"));
                            type.Add(DataType.Int.ToString());
                        }
                    }
                }
            }
            // The reply comes back tagged M340GenericPage and is decoded in
            // HandleCommunicationResult.
            HandleRequest.GetMultipleValues(addressList, type, DiagnosticsResource.AppID, DiagnosticsResource.M340GenericPage);
        }

        /// <summary>
        /// Dispatches each reply by its key: an IO exchange reply triggers the fault-word and
        /// channel requests, the fault-word and channel replies update the page and restart the
        /// data timer, and LED replies restart the LED timer.
        /// </summary>
        protected override void HandleCommunicationResult(KeyValuePair<object, System.Collections.Generic.List<KeyValuePair<string, string>>> result)
        {
            // Replies are ignored while the page is collapsed. In that case no timer is restarted
            // from here.
            if (!IsCollapsed)
            {
                // After an IO exchange the same two requests that FillData otherwise sends
                // directly are issued here.
                if (result.Key.ToString() == DiagnosticsResource.IOExchange)
                {
                    // Reads the fault word at the generic base address plus 4.
                    HandleRequest.GetValue((_genericAddress + 4).ToString("X8"), DataType.Binary.ToString(), DiagnosticsResource.AppID,
                         DiagnosticsResource.M340GenericBanner);
                    SendEHCorMSPRequest();
                }
                else if (result.Key.ToString() == DiagnosticsResource.M340GenericBanner)
                {
                    // A null reply skips decoding but the timer still restarts, so polling
                    // continues.
                    if (result.Value != null)
                    {
                        try
                        {
                            // Each bit maps to one fault TextBox in DisplayBlocks traversal order:
                            // bit 0 to [0], bit 6 to [1], bit 1 to [2], bit 2 to [3], bit 5 to
                            // [4]. E.g. 65 (bits 0 and 6) shows Yes in [0] and [1] and No
                            // elsewhere.
                            int intInputValue = int.Parse(result.Value[0].Value);
                            ((TextBox)DisplayBlocks[0]).Text = ((intInputValue & 0x01) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                            ((TextBox)DisplayBlocks[2]).Text = ((intInputValue >> 1 & 0x01) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                            ((TextBox)DisplayBlocks[3]).Text = ((intInputValue >> 2 & 0x01) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                            ((TextBox)DisplayBlocks[4]).Text = ((intInputValue >> 5 & 0x01) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                            ((TextBox)DisplayBlocks[1]).Text = ((intInputValue >> 6 & 0x01) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                        }
                        catch (Exception ex)
                        {
                            // A parse or cast failure is reported; boxes not yet written keep
                            // their previous text.
                            ExceptionHandler.HandleException(ex);
                        }
                    }
                    // Restarted outside the try so a bad reply does not stop polling.
                    RestartTimer();
                }
                else if (result.Key.ToString() == DiagnosticsResource.M340GenericPage)
                {
                    // Both a reply and a known channel kind are required; otherwise only the timer
                    // restarts.
                    if (result.Value != null && _isEhcPage != null)
                    {
                        try
                        {
                            // temp walks the reply values in request order; channelIndex counts
                            // channels for the tooltip lists.
                            int temp = 0;
                            int channelIndex = 0;

                            // DigitalDisplayBlock1 is consumed in pairs per channel: the first
                            // cell takes the value after the channel's T_ERR word, the second its
                            // status. This assumes each channel contributes three values in that
                            // order.
                            if (_isEhcPage.Value) // EHC part
                            {
                                bool countValue = true;
                                for (int i = 0; i < DigitalDisplayBlock1.Length; i++)
                                {
                                    if (countValue)
                                    {
                                        ((TextBlock)DigitalDisplayBlock2[i]).Text = (DiagnosticsResource.IsTrue(result.Value[temp++].Value)) ? "E" : "";
                                        // For ERIO modules this value comes from Ref + 45 instead.
                                        var stringtoshow = result.Value[temp++].Value;
                                        //RHS counter value - this value should read from reference + 4 with the type double
                                        ((TextBlock)DigitalDisplayBlock1[i]).Text = stringtoshow;
                                        countValue = false;
                                        //Chanel header tooltip
                                        var channelNum = _channelNumberList[channelIndex];
                                        // The channel's address attribute is parsed as an int and
                                        // used as an index into the variable names; without a name
                                        // list the tooltip gets an empty name.
                                        var varName = VariableNamesList() != null ? VariableNamesList()[int.Parse(channelNum)] : string.Empty;
                                        String toolTip = Utility.GetVariableNameTooltipString(varName, "", "", stringtoshow, false);
                                        // The tooltip built from the name and the shown value is
                                        // set on both the channel header and its rectangle,
                                        // passing any existing ToolTip to CreateToolTip.
                                        _channelHeader[channelIndex].SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(toolTip, (_channelHeader[channelIndex].GetValue(ToolTipService.ToolTipProperty) as ToolTip)));
                                        DigitalRectangle[channelIndex].SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(toolTip, (DigitalRectangle[channelIndex].GetValue(ToolTipService.ToolTipProperty) as ToolTip)));
                                        channelIndex++;
                                    }
                                    else
                                    {
                                        if (!_isQuantumERIOModule)
                                        {
                                            // Non-ERIO channels use bit 3 of the Binary status
                                            // read: e.g. 8 gives ok, 7 gives nok.
                                            var cpt_err = int.Parse(result.Value[temp++].Value);
                                            ((TextBlock)DigitalDisplayBlock1[i]).Text = ((cpt_err >> 3 & 0x01) == 1) ? "ok" : "nok";
                                        }
                                        else
                                        {
                                            ((TextBlock)DigitalDisplayBlock1[i]).Text = (DiagnosticsResource.IsTrue(result.Value[temp++].Value)) ? "ok" : "nok";
                                        }
                                        countValue = true;
                                    }
                                }
                            }
                            else //MSP page
                            {
                                // j indexes DigitalDisplayBlock2 and advances two per channel, so
                                // both E cells of a channel follow its T_ERR state.
                                var j = 0;
                                bool end = true;
                                foreach (FrameworkElement elem in DigitalDisplayBlock1)
                                {
                                    if (end)
                                    {
                                        // The channel's T_ERR value sets both cells to E or clears
                                        // both.
                                        if (DiagnosticsResource.IsTrue(result.Value[temp++].Value))
                                        {
                                            ((TextBlock)DigitalDisplayBlock2[j++]).Text = "E";
                                            ((TextBlock)DigitalDisplayBlock2[j++]).Text = "E";
                                        }
                                        else
                                        {
                                            ((TextBlock)DigitalDisplayBlock2[j++]).Text = "";
                                            ((TextBlock)DigitalDisplayBlock2[j++]).Text = "";
                                        }
                                        // The next two values, the Ints at Ref + 16 and Ref + 20,
                                        // go into consecutive cells of DigitalDisplayBlock1.
                                        var stringtoshow = result.Value[temp++].Value;
                                        ((TextBlock)elem).Text = stringtoshow;
                                        end = false;
                                        //Chanel header tooltip
                                        var channelNum = _channelNumberList[channelIndex];
                                        // Same tooltip rule as the EHC branch: channel address as
                                        // int index into the variable names, empty name when none.
                                        var VarName = VariableNamesList() != null ? VariableNamesList()[int.Parse(channelNum)] : string.Empty;
                                        String tooltip = Utility.GetVariableNameTooltipString(VarName, "", "", stringtoshow, false);
                                        _channelHeader[channelIndex].SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(tooltip, (_channelHeader[channelIndex].GetValue(ToolTipService.ToolTipProperty) as ToolTip)));
                                        DigitalRectangle[channelIndex].SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(tooltip, (DigitalRectangle[channelIndex].GetValue(ToolTipService.ToolTipProperty) as ToolTip)));
                                        channelIndex++;
                                    }
                                    else
                                    {
                                        ((TextBlock)elem).Text = result.Value[temp++].Value;
                                        end = true;
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Errors such as too few reply values or more channels than collected
                            // headers are reported; cells written before the error keep their new
                            // text.
                            ExceptionHandler.HandleException(e);
                        }
                    }
                    // Restarted even after a failure, keeping the channel polling alive.
                    RestartTimer();
                }
                else if (result.Key.ToString().Equals(DiagnosticsResource.GlobalLEDState) && !_isQuantumERIOModule)
                {
                    // LED replies for ERIO modules fall through the key checks and are dropped; a
                    // null LED reply still restarts the LED timer.
                    if (result.Value != null)
                    {
                        ProcessLEDRequest(result);
                    }
                    RestartLEDTimer();
                }
            }
        }
        #endregion

        //Also take channel header, rectangle blocks dynamically        
        protected override void InitializeDisplayBoxes(int maxEntry)
        {
            // Resets every collected control list before the walk, so repeat calls rebuild them
            // instead of appending.
            _channelHeader = new List<TextBlock>();
            int count = 0;
            // Sized to maxEntry; the walk fills it in visual-tree order through the shared count,
            // so the page must hold no more TextBoxes than this.
            DisplayBlocks = new TextBox[maxEntry];
            DigitalRectangle = new List<Rectangle>();
            // The walk starts at the Content panel's children and recurses through
            // AddControlsToArray and RepeatInitializeDisplayBox.
            Panel parent = Content as Panel;
            foreach (FrameworkElement elem in parent.Children)
            {
                AddControlsToArray(elem, ref count);
            }
        }

        /// <summary>
        /// Sorts one element into the collected lists or recurses into it; count is shared by
        /// reference so TextBoxes get consecutive DisplayBlocks indexes across the whole tree.
        /// </summary>
        private void AddControlsToArray(FrameworkElement elem, ref int count)
        {
            // Exact type match, so subclasses of TextBox are not collected.
            if (elem.GetType() == typeof(TextBox))
            {
                DisplayBlocks[count++] = elem;
            }
            else if (elem is TextBlock)
            {
                var tb = elem as TextBlock;
                // On the Premium platform the internal fault label's parent Grid is hidden; that
                // label is then not checked for the Channel text.
                if (DiagnosticsResource.GetPlatform() == UIElementFamily.Premium && tb.Text.Contains(LanguageSpecificResourceLoader.Dictionary["Internal_fault"].ToString()))
                {
                    (tb.Parent as Grid).Visibility = Visibility.Collapsed;
                }
                else if (tb.Text.Contains(LanguageSpecificResourceLoader.Dictionary["Channel"].ToString()))
                {
                    // Headers are found by the localized "Channel" text. Their order here is the
                    // traversal order, which the channelIndex assumes matches the channel order of
                    // _channelNumberList.
                    _channelHeader.Add(tb);
                }
            }
            else if (elem is Rectangle) //For both IHM and IDM
            {
                var rect = elem as Rectangle;
                // Only rectangles whose name contains blackRect are collected; their order gives
                // the DigitalRectangle index used for channel tooltips.
                if (rect.Name.Contains("blackRect"))
                {
                    DigitalRectangle.Add(rect);
                    return;
                }
            }
            else
            {
                // On Premium, elements named with LEDHeader are collapsed and their children are
                // not walked.
                if (DiagnosticsResource.GetPlatform() == UIElementFamily.Premium)
                {
                    if (elem.Name.Contains("LEDHeader"))
                    {
                        (elem as UIElement).Visibility = Visibility.Collapsed;
                        return;
                    }
                }
                // Only elements whose immediate base class is Panel or ContentControl are walked
                // into; deeper-derived containers and decorators are not.
                if (elem.GetType().BaseType == typeof(Panel) || elem.GetType().BaseType == typeof(ContentControl))
                {
                    RepeatInitializeDisplayBox(elem, ref count);
                }
            }
        }

        /// <summary>
        /// Walks a Panel's children, or a ContentControl's content when it is a FrameworkElement;
        /// the caller passes only those two kinds.
        /// </summary>
        protected override void RepeatInitializeDisplayBox(FrameworkElement parent, ref int count)
        {
            if (parent.GetType().BaseType == typeof(Panel))
            {
                var panel = parent as Panel;
                foreach (FrameworkElement elem in panel.Children)
                {
                    AddControlsToArray(elem, ref count);
                };
            }
            else
            {
                var cc = parent as ContentControl;
                var px = cc.Content as FrameworkElement;
                if (px != null)
                {
                    AddControlsToArray(px, ref count);
                }
            }
        }

        #region virtual functions
        /// <summary>
        /// Periodic fetch entry: does nothing while collapsed, builds the control lists on first
        /// use, then sends this tick's requests.
        /// </summary>
        protected override void FillData()
        {
            if (IsCollapsed) return;
            if (DisplayBlocks == null)
            {
                InitializeDisplayBoxes(MaxEntries);
            }
            // A fresh Values array of MaxEntries on each tick.
            Values = new string[MaxEntries];
            if (!_isQuantumERIOModule)
            {
                SendLEDRequest();
                RequestCounter = 2; //Resetting the counter since it might be incremented while handling the LED request.
                // When the IO exchange interval has elapsed, only the exchange is sent here; its
                // reply issues the fault-word and channel requests in HandleCommunicationResult.
                if (IsIOExchangeTimeLimitReached())
                {
                    ushort bus, drop, rack, slot, subslot;
                    FindBusLevelInformation(out bus, out drop, out rack, out slot, out subslot);
                    HandleRequest.IOExchange(bus, drop, rack, slot, subslot, DiagnosticsResource.IOExchange);
                }
                else
                {
                    // Otherwise the fault-word and channel requests go out directly.
                    HandleRequest.GetValue((_genericAddress + 4).ToString("X8"), DataType.Binary.ToString(), DiagnosticsResource.AppID, DiagnosticsResource.M340GenericBanner); //For health bit value
                    SendEHCorMSPRequest();
                }
            }
            else
            {
                // ERIO modules request only the channel values; no LED, fault-word or IO exchange
                // request is sent.
                SendEHCorMSPRequest();
            }
        }
        #endregion
    }
}
