/*
 * Shows a live status page for an Ethernet communication module in a rack. The constructor builds
 * the header and picks one of three register layouts from the module reference, or the coprocessor
 * layout when the caller asks for it, then starts the fetch timer. Each time FillData runs, the
 * page creates its value boxes once and fills in the configured IP, mask and gateway. It then
 * sends an LED request and, when a base address was found, reads the diagnostic words either at
 * once or after an IO exchange. Replies arrive in HandleCommunicationResult by key, and each
 * diagnostic reply is decoded by the Fill method that pairs with the Read method that built the
 * request, so each pair must keep the same word order. The flags _isRequestFromCoPro and
 * _is4103Equiv also decide the label sets and the box counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UI.Premium.DeviceRef;
using PELNETEC.EvdaZa.Communication;
using System.Linq.Expressions;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.Resources.Premium;
using PELNETEC.EvdaZa.UI.Premium;
using PELNETEC.EvdaZa.UI.Premium.Resources;

namespace PELNETEC.EvdaZa.UI.Premium.Status
{    /// <summary>
    /// Status page for NOE modules.
    /// </summary>
    
    public sealed class NOEStatusPage : StatusPageBasePremium
    {
        #region Fields
        /// <summary>
        /// Type-attribute values that mark the IO groups holding the configured IP address, gateway
        /// and subnet mask; FillIPAddress compares them with each group's type entry.
        /// </summary>
        private const string IPAddressKey = "T_COM_ETH_IPADDRESS";
        private const string GatewayKey = "T_COM_ETH_GATEWAY";
        private const string SubnetMaskKey = "T_COM_ETH_SUBMASK";
        /// <summary>
        /// Type value of the IO group that holds the diagnostic base address; FetchAddress
        /// overwrites this default in every branch.
        /// </summary>
        String _ethTsxioddtKey = "T_COM_ETYX103_WORD";
        /// <summary>
        /// True for references containing ETY 4103, ETY 5103 or WMY; selects Read4103DiagInfo,
        /// Fill4103 and the shorter label set unless _isRequestFromCoPro is set.
        /// </summary>
        private bool _is4103Equiv = false;
        /// <summary>
        /// TME channel passed with the IO exchange request; 0 when the group has no channel
        /// attribute.
        /// </summary>
        private UInt16 _channelValue;
        /// <summary>
        /// Base address of the diagnostic words, parsed from hex; stays 0 when no matching IO group
        /// exists, and then SetValue and ResetCounters send no reads or writes.
        /// </summary>
        private UInt32 _ethTsxAddress;
        /// <summary>
        /// Set by the caller; when true it overrides the reference-based layout everywhere a layout
        /// is chosen.
        /// </summary>
        readonly bool _isRequestFromCoPro;

        #endregion

        #region Constructor 

        public NOEStatusPage(ILayoutElement data, string rackNumber, bool isRequestFromCoPro)
            : base(data, rackNumber)
        {

            ElementData = data;
            RackNumber = rackNumber;
            TypeOfDevice = DeviceType.NETWORKPORTCONFIG;
            _isRequestFromCoPro = isRequestFromCoPro;
            EllipseText = new string[] { "RUN", "ERR" };
            // The slot falls back to DiagnosticsResource.Default when the node has no position
            // entry, and that value then appears in the header.
            SlotNumber = ElementData.NodeInfo.ContainsKey(DiagnosticsResource.NodePos)
                        ? ElementData.NodeInfo[DiagnosticsResource.NodePos]
                        : DiagnosticsResource.Default;

            // Both body brushes use the same status background.
            DisplayBodyBrush = new Brush[]{
                CommonResourceLoader.Dictionary[DiagnosticsResource.StatusBodyBackgroundKey] as Brush,
                CommonResourceLoader.Dictionary[DiagnosticsResource.StatusBodyBackgroundKey] as Brush};
            DisplayBodyBorderBrush = null;
            DisplayColumnSeparatorBrush = new Brush[] { new SolidColorBrush(Color.FromArgb(255, 128, 128, 128)) };
            DisplayBodyHeader = null;
            IsHeaderOnTop = null;
            // busInfo[0] is shown after the bus text and busInfo[1] after the drop text; a null
            // busInfo[1] leaves the whole drop part out of the header.
            string[] busInfo = DiagnosticsResource.FindBusDropNumber(data);
            if (busInfo[1] != null)
            {
                HeaderText = ElementData.NodeInfo[DiagnosticsResource.NodeRef] + DiagnosticsResource.NodeRefSeperator
                             + LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Language.BusText] + busInfo[0]
                             + DiagnosticsResource.Space
                             + LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Language.DropText]
                                 + busInfo[1] + DiagnosticsResource.Space + LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Language.RackText] +
                             RackNumber + DiagnosticsResource.Space
                             + LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Language.SlotText] + SlotNumber;

            }
            else
            {
                HeaderText = ElementData.NodeInfo[DiagnosticsResource.NodeRef] + DiagnosticsResource.NodeRefSeperator
                             + LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Language.BusText] + busInfo[0]
                             + DiagnosticsResource.Space + LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Language.RackText] + RackNumber + DiagnosticsResource.Space
                             + LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Language.SlotText] + SlotNumber;
            }



            // Body 1 is empty, body 2 holds the two columns of values and body 3 the reset
            // button, which StatusPageCreator puts in the last body of this device type.
            NumOfDisplayBody = 3;
            // 14 is enough for the 13 value boxes of the ETY 110 layout (7 + 6), the largest of
            // the three; the other layouts use 11.
            MaxEntries = 14;
            // FetchAddress must run before CreateStatusPage is handed this page, because the label
            // and element-count overrides read _is4103Equiv, which FetchAddress sets.
            FetchAddress();
            CreateStatusPage(this);
            DataFetchTimer.Start();

        }
        #endregion
        #region Methods

        /// <summary>
        /// Fills boxes 0–2 (IP address, subnet mask, gateway) from the configuration rather than
        /// from the module. Each IO group's Reference holds the address as a decimal integer, which
        /// is split into four bytes with the high byte first. Example: 3232235777 is 0xC0A80101,
        /// shown as 192.168.1.1. A missing group leaves its box unchanged; a reference that is not
        /// a number makes long.Parse throw.
        /// </summary>
        private void FillIPAddress()
        {

            // The type attribute name is lower-cased for the lookup, and the first group whose
            // type equals the key wins.
            var ipaddress = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[Enum.GetName(typeof(DiagnosticsAttribute), 
                DiagnosticsAttribute.Type).ToLower()] == IPAddressKey);
            if (ipaddress != null)
            {
                long ipAddressValue = long.Parse(ipaddress.NodeInfo[Enum.GetName(typeof(DiagnosticsAttribute), DiagnosticsAttribute.Reference)]);
                FillTextBoxValue(0, (((ipAddressValue & 0xFF000000) >> 24) + "." + ((ipAddressValue & 0x00FF0000) >> 16) + "." + ((ipAddressValue & 0x0000FF00) >> 8) + "." + (ipAddressValue & 0x000000FF)).ToString());
            }
            var subnetmask = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[Enum.GetName(typeof(DiagnosticsAttribute),
                DiagnosticsAttribute.Type).ToLower()] == SubnetMaskKey);
            if (subnetmask != null)
            {
                long subnetMaskValue = long.Parse(subnetmask.NodeInfo[Enum.GetName(typeof(DiagnosticsAttribute), DiagnosticsAttribute.Reference)]);
                FillTextBoxValue(1, (((subnetMaskValue & 0xFF000000) >> 24) + "." + ((subnetMaskValue & 0x00FF0000) >> 16) + "." + ((subnetMaskValue & 0x0000FF00) >> 8) + "." + (subnetMaskValue & 0x000000FF)).ToString());
            }

            var gateway = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[Enum.GetName(typeof(DiagnosticsAttribute),
                DiagnosticsAttribute.Type).ToLower()] == GatewayKey);
            if (gateway != null)
            {
                long gatewayValue = long.Parse(gateway.NodeInfo[Enum.GetName(typeof(DiagnosticsAttribute), DiagnosticsAttribute.Reference)]);
                FillTextBoxValue(2, (((gatewayValue & 0xFF000000) >> 24) + "." + ((gatewayValue & 0x00FF0000) >> 16) + "." + ((gatewayValue & 0x0000FF00) >> 8) + "." + (gatewayValue & 0x000000FF)).ToString());
            }

        }

        /// <summary>
        /// Chooses the layout from the module reference and finds the diagnostic base address. The
        /// checks run in order, so a reference matching ETY 4103, ETY 5103 or WMY is never treated
        /// as ETY 110, and any other reference gets the coprocessor key.
        /// </summary>
        private void FetchAddress()
        {
            if (ElementData.NodeInfo["Ref"].Contains("ETY 4103") ||
                ElementData.NodeInfo["Ref"].Contains("ETY 5103") ||
                ElementData.NodeInfo["Ref"].Contains("WMY"))
            {
                _is4103Equiv = true;
                _ethTsxioddtKey = "T_COM_ETYX103_EXP";
            }
            else if (ElementData.NodeInfo["Ref"].Contains("ETY 110"))
            {
                _is4103Equiv = false;
                _ethTsxioddtKey = "T_COM_ETY_1X0_WORD";
            }
            else
            {
                _is4103Equiv = false;
                _ethTsxioddtKey = "T_COM_ETH_COPRO_EXP";
            }
            var ethTsxioddt = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[Enum.GetName(typeof(DiagnosticsAttribute),
                DiagnosticsAttribute.Type).ToLower()] == _ethTsxioddtKey);
            if (ethTsxioddt != null)
            {
                // AddressOffset is hex text, so a value such as 1A0 gives 416.
                _ethTsxAddress = UInt32.Parse(DiagnosticsResource.IsAttributePresent(ethTsxioddt.NodeInfo,
                                                         DiagnosticsAttribute.AddressOffset),
                                                         System.Globalization.NumberStyles.AllowHexSpecifier);

                String channelVal = DiagnosticsResource.IsAttributePresent(ethTsxioddt.NodeInfo, DiagnosticsAttribute.TMEChannel); ;
                // Without a TMEChannel attribute the channel is 0.
                if (!string.IsNullOrEmpty(channelVal))
                {
                    _channelValue = UInt16.Parse(channelVal);
                }
                else
                {
                    _channelValue = 0;
                }
            }
        }

        /// <summary>
        /// Bolds the two column headings, Configuration and Activity, by comparing each text with
        /// the localized strings.
        /// </summary>
        protected override void InitializeTextProperty(TextBlock t)
        {
            if (t != null && !string.IsNullOrEmpty(t.Text))
            {
                if (t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Configuration"] as string) ||
                    t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Activity"] as string))
                {
                    t.FontWeight = FontWeights.Bold;
                }
            }
        }

        /// <summary>
        /// Returns the labels for a body and column. In body 2 the first label of each column is a
        /// heading with no value box, so each array is one longer than the count from
        /// GetNumOfElementInColumn. With the headings skipped, the labels of column 1 number 0 to 5
        /// (or 0 to 6) and column 2 continues from there, matching the box indices the Fill methods
        /// write.
        /// </summary>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {

            switch (displayBodyNum)
            {
                case 1:

                    switch (colnum)
                    {

                        case 1:
                            return new string[] { "" };
                        case 2:
                            return new string[] { "" };

                        default:
                            return null;
                    }

                case 2:
                    switch (colnum)
                    {
                        case 1:
                            // The coprocessor and 4103-type layouts end column 1 with IO scanner
                            // connections; the ETY 110 layout has common word status and size
                            // there instead, one value more.
                            if (_isRequestFromCoPro || _is4103Equiv)
                            {
                                return new String[]{
                                    LanguageSpecificResourceLoader.Dictionary["Configuration"] as String,
                                    LanguageSpecificResourceLoader.Dictionary["Local_IP_Address"] + ":", 
                                    LanguageSpecificResourceLoader.Dictionary["Subnetwork_Mask"] + ":", 
                                    LanguageSpecificResourceLoader.Dictionary["Gateway_Address"] + ":", 
                                    LanguageSpecificResourceLoader.Dictionary["X_WAY_Address"] + ":",
                                    LanguageSpecificResourceLoader.Dictionary["X-WAY_Bridge"] + ":",
                                    LanguageSpecificResourceLoader.Dictionary["IO_Scanner_Connections"] + ":"
                                };
                            }
                            else
                            {
                                return new String[]{
                                    LanguageSpecificResourceLoader.Dictionary["Configuration"] as String,
                                    LanguageSpecificResourceLoader.Dictionary["Local_IP_Address"] + ":",
                                    LanguageSpecificResourceLoader.Dictionary["Subnetwork_Mask"] + ":", 
                                    LanguageSpecificResourceLoader.Dictionary["Gateway_Address"] + ":",
                                    LanguageSpecificResourceLoader.Dictionary["X_WAY_Address"] + ":",
                                    LanguageSpecificResourceLoader.Dictionary["X-WAY_Bridge"] + ":",
                                    LanguageSpecificResourceLoader.Dictionary["Common_Word_Status"].ToString(),
                                    LanguageSpecificResourceLoader.Dictionary["Common_Word_Size"].ToString()};

                            }
                        case 2:
                            // Both variants share the first four activity values; the rest is the
                            // IO scanning rate or, for ETY 110, two EthWay message counts.
                            if (_isRequestFromCoPro || _is4103Equiv)
                            {
                                return new String[]{
                                    LanguageSpecificResourceLoader.Dictionary["Activity"] as String, 
                                    LanguageSpecificResourceLoader.Dictionary["TCP_messaging_connections"] + ":",
                                    LanguageSpecificResourceLoader.Dictionary["Sent_messages"] + ":", 
                                    LanguageSpecificResourceLoader.Dictionary["Received_Messages"].ToString(),
                                    LanguageSpecificResourceLoader.Dictionary["Refused_messages"] + ":", 
                                    LanguageSpecificResourceLoader.Dictionary["IO_Scanning_(Msg/s)"] + ":"
                                };
                            }
                            else
                            {
                                return new String[]{
                                    LanguageSpecificResourceLoader.Dictionary["Activity"] as String, 
                                    LanguageSpecificResourceLoader.Dictionary["TCP_messaging_connections"] + ":", 
                                    LanguageSpecificResourceLoader.Dictionary["Sent_messages"] + ":",
                                    LanguageSpecificResourceLoader.Dictionary["Received_Messages"].ToString(),
                                    LanguageSpecificResourceLoader.Dictionary["Refused_messages"] + ":", 
                                    LanguageSpecificResourceLoader.Dictionary["EthWay_Ref_Msg"].ToString(),
                                    LanguageSpecificResourceLoader.Dictionary["EthWay_NoAck_Msg"].ToString()};

                            }
                        default:
                            return null;

                    }
                // Body 3 has only the Reset label.
                case 3:
                    return new[] { LanguageSpecificResourceLoader.Dictionary["Reset"] as string };
                default:
                    return null;
            }
        }

        /// <summary>
        /// Body 1 has no columns and body 2 has two; any other body, body 3 included, gets -1.
        /// </summary>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {

            switch (displayBodyNum)
            {
                case 1:
                    return 0;
                case 2:
                    return 2;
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
                        case 3:
                            return 0;
                        default:
                            return -1;
                    }

                case 2:
                    switch (colNum)
                    {
                        case 1:
                            // Value-box counts without the headings: 6 + 5 = 11 boxes for
                            // coprocessor and 4103-type modules, 7 + 6 = 13 for ETY 110.
                            return _is4103Equiv || _isRequestFromCoPro ? 6 : 7;
                        case 2:
                            return _is4103Equiv || _isRequestFromCoPro ? 5 : 6;
                        default:
                            return -1;
                    }
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Handles each reply according to its key, and does nothing while the page is collapsed,
        /// not even restart a timer. An IOExchange reply triggers the diagnostic read. A
        /// diagnostic-status reply is decoded, and RestartTimer runs even when the value is null or
        /// decoding throws. An LED reply is processed and the LED timer restarted.
        /// </summary>
        protected override void HandleCommunicationResult
            (KeyValuePair<Object, List<KeyValuePair<string, string>>> result)
        {
            if (!IsCollapsed)
            {
                if (result.Key.ToString() == DiagnosticsResource.IOExchange)
                {
                    CallCommunication();
                }
                else if (result.Key.ToString() == DiagnosticsResource.GlobalNOCDiagKeyStatus)
                {
                    if (result.Value != null)
                    {
                        try
                        {
                            // Same order of checks as CallCommunication: the decoder must match
                            // the Read method that fixed the order of result.Value.
                            if (_isRequestFromCoPro)
                            {
                                FillCoPro(result);
                            }
                            else if (_is4103Equiv)
                            {
                                Fill4103(result);
                            }
                            else if (!_is4103Equiv)
                            {
                                FillETY110(result);
                            }
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.HandleException(ex);
                        }
                    }
                    RestartTimer();
                }
                else if (result.Key.ToString() == DiagnosticsResource.GlobalLEDState)
                {
                    if (result.Value != null)
                        ProcessLEDRequest(result);
                    RestartLEDTimer();

                }
            }
        }

        /// <summary>
        /// Decodes the 13 words requested by ReadCoPro, where result.Value[i] is the i-th address
        /// in that list: [0] is offset +6, and [7] to [12] are offsets +32 to +42. Unlike the other
        /// layouts, IP, mask and gateway are read live here and overwrite the configured values in
        /// boxes 0–2.
        /// </summary>
        private void FillCoPro(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            var ipAddressWord1 = int.Parse(result.Value[7].Value);
            var ipAddressWord2 = int.Parse(result.Value[8].Value);
            var subnetMaskWord1 = int.Parse(result.Value[9].Value);
            var subnetMaskWord2 = int.Parse(result.Value[10].Value);
            var gatewayWord1 = int.Parse(result.Value[11].Value);
            var gatewayWord2 = int.Parse(result.Value[12].Value);
            // Each address uses two 16-bit words, and each word gives two octets, low byte first
            // on a little-endian machine. Example: words 43200 (0xA8C0) and 257 (0x0101) give
            // 192.168.1.1.
            var ipAddressBytes1 = BitConverter.GetBytes(ipAddressWord1);
            var ipAddressBytes2 = BitConverter.GetBytes(ipAddressWord2);
            var subnetMaskBytes1 = BitConverter.GetBytes(subnetMaskWord1);
            var subnetMaskBytes2 = BitConverter.GetBytes(subnetMaskWord2);
            var gatewayBytes1 = BitConverter.GetBytes(gatewayWord1);
            var gatewayBytes2 = BitConverter.GetBytes(gatewayWord2);
            FillTextBoxValue(0, ipAddressBytes1[0] + "." + ipAddressBytes1[1] + "." + ipAddressBytes2[0] + "." +
                              ipAddressBytes2[1]);
            FillTextBoxValue(1, subnetMaskBytes1[0] + "." + subnetMaskBytes1[1] + "." + subnetMaskBytes2[0] + "." +
                              subnetMaskBytes2[1]);
            FillTextBoxValue(2, gatewayBytes1[0] + "." + gatewayBytes1[1] + "." + gatewayBytes2[0] + "." + gatewayBytes2[1]);
            // The X-WAY word at +12 is shown as {high byte, low byte}: 770 (0x0302) gives {3,2}.
            var xwayByte = BitConverter.GetBytes(int.Parse(result.Value[2].Value));
            string xByte = xwayByte[1].ToString();
            string nByte = xwayByte[0].ToString();
           
            FillTextBoxValue(3, "{" + xByte + "," + nByte + "}");
            var convertedDword0 = int.Parse(result.Value[0].Value);

            // Bit 1 of the word at +6 is the bridge flag: 6 (binary 110) shows Yes.
            if (((convertedDword0 >> 1) & 0x01) == 1)
                FillTextBoxValue(4, LanguageSpecificResourceLoader.Dictionary["Yes"].ToString());
            else
                FillTextBoxValue(4, LanguageSpecificResourceLoader.Dictionary["No"].ToString());

            // IO scanner connections come from the word at +24.
            FillTextBoxValue(5, result.Value[6].Value);

            var shiftingDWordValue = int.Parse(result.Value[0].Value);
            // Byte 1 of the word at +6 is the TCP messaging connection count: 0x0A02 gives 10.
            var bitConverterD1 = BitConverter.GetBytes(shiftingDWordValue);
            FillTextBoxValue(6, (bitConverterD1[1]).ToString());
            // Sent and received come from the two uint32 words at +14 and +18, refused from +10
            // and the IO scanning rate from +22.
            FillTextBoxValue(7, result.Value[3].Value);
            FillTextBoxValue(8, result.Value[4].Value);
            FillTextBoxValue(9, result.Value[1].Value);
            FillTextBoxValue(10, result.Value[5].Value);
        }

        /// <summary>
        /// Decodes the 8 words from ReadETY110: [0] is +6, [1] +8, [2] +10, [3] +12, [4] +14, [5]
        /// +16, [6] +18 and [7] +22. Boxes 0–2 keep the configured addresses written by
        /// FillIPAddress.
        /// </summary>
        private void FillETY110(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            var xwayAddressWord = int.Parse(result.Value[3].Value);
            var xwayByte = BitConverter.GetBytes(xwayAddressWord);
            string xByte = xwayByte[1].ToString();
            string nByte = xwayByte[0].ToString();
            FillTextBoxValue(3, "{" + xByte + "," + nByte + "}");


            var convertedDword0 = int.Parse(result.Value[0].Value);

            if (((convertedDword0 >> 1) & 0x01) == 1)
                FillTextBoxValue(4, LanguageSpecificResourceLoader.Dictionary["Yes"].ToString());
            else
                FillTextBoxValue(4, LanguageSpecificResourceLoader.Dictionary["No"].ToString());

            // The word at +14 packs the common word status into its low byte (0 Inactive, 1
            // ReadWrite, any other value Read) and the size into the rest: 2561 (0x0A01) shows
            // ReadWrite and 10.
            var convertedDword3 = int.Parse(result.Value[4].Value);
            String readWriteStatus;
            if (convertedDword3 % 256 > 0)
            {
                if (convertedDword3 % 256 == 1)
                    readWriteStatus = LanguageSpecificResourceLoader.Dictionary["ReadWrite"].ToString();
                else
                    readWriteStatus = LanguageSpecificResourceLoader.Dictionary["Read"].ToString();
            }
            else
            {
                readWriteStatus = LanguageSpecificResourceLoader.Dictionary["Inactive"].ToString();
            }
            FillTextBoxValue(5, readWriteStatus);
            FillTextBoxValue(6, (convertedDword3 / 256).ToString());

            var shiftingDWordValue = int.Parse(result.Value[0].Value);
            var bitConverterD1 = BitConverter.GetBytes(shiftingDWordValue);
            // Sent is the uint32 at +22 and received the one at +18, the reverse of their read
            // order; refused is +16, and the two EthWay counts are +10 and +8.
            FillTextBoxValue(7, (bitConverterD1[1]).ToString());
            FillTextBoxValue(8, result.Value[7].Value);
            FillTextBoxValue(9, result.Value[6].Value);
            FillTextBoxValue(10, result.Value[5].Value);
            FillTextBoxValue(11, result.Value[2].Value);
            FillTextBoxValue(12, result.Value[1].Value);
        }

        /// <summary>
        /// Decodes the 11 words from Read4103DiagInfo: [0] is +6, [2] +10, [3] +12, [4] and [5] the
        /// uint32 words at +14 and +18, [6] +22 and [7] +24. Boxes 0–2 keep the configured
        /// addresses.
        /// </summary>
        private void Fill4103(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {

            var xwayAddressWord = int.Parse(result.Value[3].Value);
            var xwayByte = BitConverter.GetBytes(xwayAddressWord);
            string xByte = xwayByte[1].ToString();
            string nByte = xwayByte[0].ToString();
            FillTextBoxValue(3, "{" + xByte + "," + nByte + "}");

            var convertedDword0 = int.Parse(result.Value[0].Value);

            // The FillTextBoxValue(5, ...) call after the No branch, on the same line, is outside
            // the if/else and runs every time, writing the IO scanner connection word at +24.
            if (((convertedDword0 >> 1) & 0x01) == 1)
                FillTextBoxValue(4, LanguageSpecificResourceLoader.Dictionary["Yes"].ToString());
            else
                FillTextBoxValue(4, LanguageSpecificResourceLoader.Dictionary["No"].ToString()); FillTextBoxValue(5, result.Value[7].Value);

            var shiftingDWordValue = int.Parse(result.Value[0].Value);
            var bitConverterD1 = BitConverter.GetBytes(shiftingDWordValue);
            FillTextBoxValue(6, (bitConverterD1[1]).ToString());
            FillTextBoxValue(7, result.Value[4].Value);
            FillTextBoxValue(8, result.Value[5].Value);
            FillTextBoxValue(9, result.Value[2].Value);
            FillTextBoxValue(10, result.Value[6].Value);

        }

        /// <summary>
        /// DisplayBlocks entries must be TextBoxes; an index beyond those created by
        /// InitializeDisplayBoxes throws, and when the caller is a Fill method its try passes the
        /// error to ExceptionHandler.
        /// </summary>
        private void FillTextBoxValue(int index, string value)
        {
            ((TextBox)DisplayBlocks[index]).Text = value;
        }

        /// <summary>
        /// Starts one refresh: an LED request always goes out, then the diagnostic read only when a
        /// base address was found. When IsIOExchangeTimeLimitReached is true, an IO exchange for
        /// the module's bus, drop, rack, slot and channel is sent first and its reply calls
        /// CallCommunication; otherwise the read is sent at once.
        /// </summary>
        private void SetValue()
        {
            RequestCounter = 1;
            SendLEDRequest();
            if (_ethTsxAddress != 0)
            {
                if (IsIOExchangeTimeLimitReached())
                {
                    ushort bus;
                    ushort drop;
                    ushort rack;
                    ushort slot;
                    ushort subslot;
                    DeviceReference.FindBusLevelInformation(out bus, out drop, out rack, out slot, out subslot, ElementData);
                    HandleRequest.IOExchange(bus, drop, rack, slot,
                                             _channelValue, DiagnosticsResource.IOExchange);
                }
                else
                {
                    CallCommunication();
                }
            }
        }

        /// <summary>
        /// Builds parallel address and type lists with the layout's Read method and sends them in
        /// one GetMultipleValues request keyed GlobalNOCDiagKeyStatus, whose reply
        /// HandleCommunicationResult decodes. The order of checks here must stay the same as in
        /// HandleCommunicationResult.
        /// </summary>
        private void CallCommunication()
        {
            List<String> addressList = new List<string>();
            List<String> typeList = new List<string>();

            if (_isRequestFromCoPro)
            {
                ReadCoPro(ref addressList, ref typeList);
            }

            else if (_is4103Equiv)
            {
                Read4103DiagInfo(ref addressList, ref typeList);
            }

            else if (!_is4103Equiv)
            {
                ReadETY110(ref addressList, ref typeList);
            }

            HandleRequest.GetMultipleValues(addressList, typeList, DiagnosticsResource.AppID,DiagnosticsResource.GlobalNOCDiagKeyStatus);
        }

        /// <summary>
        /// Adds 13 addresses at offsets from _ethTsxAddress, each written as 8 hex digits: a base
        /// of 0x1A0 plus 6 gives 000001A6. A uint32 spans four offsets, so +14 is followed by +18.
        /// The list order fixes the result.Value indices in FillCoPro, so adding or moving an entry
        /// needs the same change there.
        /// </summary>
        private void ReadCoPro(ref List<String> addressList, ref List<String> typeList)
        {
            addressList.Add((_ethTsxAddress + 6).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 10).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 12).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 14).ToString("X8"));
            typeList.Add(DataType.uint32.ToString());
            addressList.Add((_ethTsxAddress + 18).ToString("X8"));
            typeList.Add(DataType.uint32.ToString());
            addressList.Add((_ethTsxAddress + 22).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 24).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 32).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 34).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 36).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 38).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 40).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 42).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
        }

        /// <summary>
        /// Eleven words from +6 to +30, with uint32 words at +14 and +18; the order fixes the
        /// result.Value indices read by Fill4103.
        /// </summary>
        private void Read4103DiagInfo(ref List<String> addressList, ref List<String> typeList)
        {
            addressList.Add((_ethTsxAddress + 6).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 8).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 10).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 12).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 14).ToString("X8"));
            typeList.Add(DataType.uint32.ToString());
            addressList.Add((_ethTsxAddress + 18).ToString("X8"));
            typeList.Add(DataType.uint32.ToString());
            addressList.Add((_ethTsxAddress + 22).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 24).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 26).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 28).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 30).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());

        }

        /// <summary>
        /// Eight words: six uint16 from +6 to +16, then uint32 words at +18 and +22; the order
        /// fixes the indices read by FillETY110.
        /// </summary>
        private void ReadETY110(ref List<String> addressList, ref List<String> typeList)
        {
            addressList.Add((_ethTsxAddress + 6).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 8).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 10).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 12).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 14).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 16).ToString("X8"));
            typeList.Add(DataType.uint16.ToString());
            addressList.Add((_ethTsxAddress + 18).ToString("X8"));
            typeList.Add(DataType.uint32.ToString());
            addressList.Add((_ethTsxAddress + 22).ToString("X8"));
            typeList.Add(DataType.uint32.ToString());

        }

        /// <summary>
        /// Writes the reset value to offset 32 from the module base. It uses the same base as the
        /// reads, so nothing is written while the base address is 0.
        /// </summary>
        public override void ResetCounters()
        {
            if (_ethTsxAddress == 0)
                return;
            // With a base of 0x1A0 the reset address is 000001C0.
            string ethTSxReset = (_ethTsxAddress + 32).ToString("X8");
            HandleRequest.WriteBol(ethTSxReset, DataType.bol.ToString(), DiagnosticsResource.AppID, "0X6");

        }

        /// <summary>
        /// Runs only while the page is expanded. The first call creates MaxEntries boxes and fills
        /// the configured addresses, and since DisplayBlocks is then set, FillIPAddress never runs
        /// again. Every call then starts a refresh through SetValue.
        /// </summary>
        protected override void FillData()
        {
            if (!IsCollapsed)
            {
                if (DisplayBlocks == null)
                {
                    InitializeDisplayBoxes(MaxEntries);
                    FillIPAddress();
                }
                SetValue();
            }
        }
        #endregion
    }
}
