/*
 * Builds a WPF diagnostics status page for a PCMCIA communication card in a rack slot. The page
 * has three display bodies: an empty first body, a body of eight fault flags read live from the
 * controller, and a protocol-specific body of configuration fields. The constructor picks the
 * protocol and the entry count from the KW0 initial value, or from a CANopen feature string.
 * FetchAddress then collects the standard channel address and the KW0–KW3 initial values for the
 * selected channel. FillData builds the boxes once, writes the static configuration text and sends
 * a request. Replies arrive in HandleCommunicationResult: an IO exchange reply triggers a read of
 * the slot status word, whose low eight bits fill blocks 0–7 before the poll timer is restarted.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Linq;
using System.Collections.Generic;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.Resources.Premium;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.UI.Premium.DeviceRef;
using PELNETEC.EvdaZa.UI.Premium.Resources;


namespace PELNETEC.EvdaZa.UI.Premium.Status
{
    /// <summary>
    /// The code writes the eight status flags to DisplayBlocks 0–7, the protocol name to block 8
    /// and the protocol fields from block 9 on. Every MaxEntries value equals 8 plus the body-3
    /// label count for that protocol. For example, Modbus slave has 4 + 3 labels and gets 15, and
    /// Fipway has 3 + 0 and gets 11. Any new protocol must keep these three places in step.
    /// </summary>
    public sealed class PCMCIAStatusPage : StatusPageBasePremium
    {
        /// <summary>
        /// isTerminalPage makes every attribute lookup use channel "0" instead of channel "1". The
        /// order of steps matters: ChannelKey must be set before FetchAddress, and FindProtocolType
        /// must run before CreateStatusPage, because the layout overrides read _pcmciaType and
        /// MaxEntries.
        /// </summary>
        public PCMCIAStatusPage(ILayoutElement data, string rackNumber, bool isTerminalPage)
            : base(data, rackNumber)
        {
            ElementData = data;
            // Default entry count, which FindProtocolType overwrites only when it recognises a
            // protocol code; 16 is also the Unitelway master count.
            MaxEntries = 16;

            RackNumber = rackNumber;
            EllipseText = new string[] { "RUN", "ERR", "I/O" };
            // Falls back to slot "1" when the node has no "Pos" entry.
            SlotNumber = data.NodeInfo.ContainsKey("Pos") ? data.NodeInfo["Pos"] : "1";
            // One brush per display body, with the header brush in the middle position, which is
            // the fault-flag body.
            DisplayBodyBrush = new Brush[] { CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush, CommonResourceLoader.Dictionary["StatusHeaderBackground"] as Brush, CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush };
            DisplayBodyBorderBrush = null;
            DisplayColumnSeparatorBrush = new Brush[] { new SolidColorBrush(Color.FromArgb(255, 128, 128, 128)) };
            DisplayBodyHeader = null;
            IsHeaderOnTop = null;
            this.IsTerminalPage = isTerminalPage;
            // Index 0 is shown as the bus number and index 1 as the drop number in every header
            // variant below.
            string[] busDrop = DiagnosticsResource.FindBusDropNumber(data);
            if (!isTerminalPage)
            {
                var pos = data.IOGroups.FirstOrDefault(t => DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.TType) == "PLC_PCMCIA"); // to get the PCMCIA , find the attribute of TType of PLC_PCMCIA and get its position
                // Stays null when no PLC_PCMCIA group exists or it has no Name attribute. The
                // lookup takes the first such group regardless of its channel.
                var pcmciaTypeName = pos != null ? DiagnosticsResource.IsAttributePresent(pos.NodeInfo, DiagnosticsAttribute.Name) : null;

                // An empty or missing card name falls back to the node's "Ref" value, the same
                // text the terminal page always uses.
                if (!string.IsNullOrEmpty(pcmciaTypeName))
                {
                    // With localized words, this yields text such as "<name> : Bus 2 Drop 3 Rack 0
                    // Slot 4".
                    this.HeaderText = pcmciaTypeName + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] +
                                  " " + busDrop[0] + " " + LanguageSpecificResourceLoader.Dictionary["Drop"] + " " +
                                  busDrop[1] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber;
                }
                else
                {
                    this.HeaderText = ElementData.NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] +
                                  " " + busDrop[0] + " " + LanguageSpecificResourceLoader.Dictionary["Drop"] + " " +
                                  busDrop[1] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber;
                }
            }
            else
            {
                // Terminal pages never use the PLC_PCMCIA name; they always show the node's "Ref".
                this.HeaderText = ElementData.NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] +
                                 " " + busDrop[0] + " " + LanguageSpecificResourceLoader.Dictionary["Drop"] + " " +
                                 busDrop[1] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber;
            }

            // Channel used by FetchAddress to pick which KW and standard-channel groups belong to
            // this page.
            ChannelKey = IsTerminalPage ? "0" : "1";
            FindProtocolType(data);
            // Reads the KW arrays that the Fill methods index later, so it must finish before
            // FillData first runs.
            FetchAddress();
            NumOfDisplayBody = 3; // body, header and pcmcia status

            // With no recognised protocol, no page is created. In that state the element-count
            // override returns -1 for body 3.
            if (_pcmciaType != null)
            {
                CreateStatusPage(this);
            }
            // The data timer starts even when no page was created.
            DataFetchTimer.Start();
        }
        #region  PCMCIA Properties
        public bool IsTerminalPage { get; set; }
        /// <summary>
        /// Stays null when no KW0 group exists for the channel, when it has no InitValue, or when
        /// its low byte matches no known code.
        /// </summary>
        private PCMCIAType? _pcmciaType = null;
        /// <summary>
        /// Set as soon as a KW0 InitValue is found, even when the code is not recognised. GetLabels
        /// and GetNumOfElementInColumn check it before the type.
        /// </summary>
        private bool _isPCMCIAInitialized = false;
        /// <summary>
        /// Parsed from the standard channel group as hexadecimal; the slot status word is read at
        /// this address plus 2.
        /// </summary>
        private UInt32 _standardChannelAddress = 0;

        /// <summary>
        /// TType values matched in FindProtocolType and FetchAddress to find the four configuration
        /// words of the channel.
        /// </summary>
        public string KW0Key = "T_COM_STD_KW0";
        public string KW1Key = "T_COM_STD_KW1";
        public string KW2Key = "T_COM_STD_KW2";
        public string KW3Key = "T_COM_STD_KW3";
        /// <summary>
        /// TType value of the group whose Address attribute gives _standardChannelAddress.
        /// </summary>
        public string StandardChannelKey
        {
            get { return "T_COM_STD_TSX_EXP"; }
        }

        /// <summary>
        /// Channel number passed to IOExchange in SetValue; 0 when the channel attribute is empty.
        /// </summary>
        UInt16 _channelValue = 0;
        /// <summary>
        /// Byte views of KW0–KW3 in machine byte order, so on little-endian hardware index 0 is the
        /// low byte. Each stays null when no matching group exists.
        /// </summary>
        byte[]
        _kw0Bytes, _kw1Bytes, _kw2Bytes, _kw3Bytes;

        /// <summary>
        /// Decimal InitValue of each configuration word. The Fill methods read either these
        /// integers or their byte arrays, depending on protocol and page kind.
        /// </summary>
        public int KW0Value = 0, KW1Value = 0, KW2Value = 0, KW3Value = 0;
        public string PLCPCMCIAKey = "PLC_PCMCIA";
        /// <summary>
        /// "0" for terminal pages and "1" otherwise, set in the constructor.
        /// </summary>
        public string ChannelKey = "";
        public UInt32 ChannelAddress = 0;
        #endregion PCMCIA properties end here.

        /// <summary>
        /// Chooses the protocol from the low byte of the KW0 InitValue on the page's channel, and
        /// sets MaxEntries to match. Terminal pages know three codes. Other pages know seven codes,
        /// and a PLC_PCMCIA group on channel 1 whose Feature mentions canopen overrides the code.
        /// </summary>
        void FindProtocolType(ILayoutElement data)
        {
            if (IsTerminalPage)
            {
                // Terminal page: the first KW0 group on channel 0.
                var pcmcia =
                    data.IOGroups.FirstOrDefault(
                        t =>
                        DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.TType) == KW0Key &&
                        DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.Channel) == "0");
                if (pcmcia != null)
                {

                    // The raw initial value as text, or null when the attribute is absent.
                    var pType = DiagnosticsResource.IsAttributePresent(pcmcia.NodeInfo, DiagnosticsAttribute.InitValue);
                    if (pType != null) //if value is present 
                    {
                        _isPCMCIAInitialized = true;

                        // Int32.Parse requires a decimal integer string here.
                        int type = Int32.Parse(pType);

                        // Only the low byte selects the protocol. For example, InitValue 259 &
                        // 0xFF = 3 gives character mode with 14 entries. Any other low byte leaves
                        // _pcmciaType null.
                        switch (type & 0xFF)// lower 8 bits
                        {
                            case 1:
                                _pcmciaType = PCMCIAType.UnitelWaySlave;
                                this.MaxEntries = 13;
                                break;
                            case 3:
                                _pcmciaType = PCMCIAType.CharMode;
                                this.MaxEntries = 14;
                                break;
                            case 0:
                                _pcmciaType = PCMCIAType.UnitelWayMaster;
                                this.MaxEntries = 16;
                                break;
                        }
                    }
                }
            }
            else
            {
                // Non-terminal page: the first KW0 group on channel 1.
                var pcmcia =
                    data.IOGroups.FirstOrDefault(
                        t =>
                        DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.TType) == KW0Key &&
                        DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.Channel) == "1");
                if (pcmcia != null)
                {

                    var pType = DiagnosticsResource.IsAttributePresent(pcmcia.NodeInfo, DiagnosticsAttribute.InitValue);
                    if (pType != null) //if value is present 
                    {
                        // A PLC_PCMCIA group on channel 1 may carry a Feature string that
                        // identifies a CANopen card.
                        var functionType = data.IOGroups.FirstOrDefault(
                           t =>
                         DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.TType) == PLCPCMCIAKey &&
                            DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.Channel) == "1");

                        // Null when the group or its Feature attribute is missing, which sends
                        // control to the code switch.
                        var feature = functionType != null ? DiagnosticsResource.IsAttributePresent(functionType.NodeInfo, DiagnosticsAttribute.Feature) : null;
                        _isPCMCIAInitialized = true;

                        int type = Int32.Parse(pType);

                        // The match ignores case through ToLower, so "CANopen" or "CanOpen" both
                        // select CANOpen whatever the KW0 code is.
                        if (!string.IsNullOrEmpty(feature) && feature.ToLower().Contains("canopen"))
                        {
                            _pcmciaType = PCMCIAType.CANOpen;
                            this.MaxEntries = 14;
                        }
                        else
                        {


                            // Low byte codes 0, 1, 3, 4, 6, 7 and 38 are recognised. For example,
                            // InitValue 294 & 0xFF = 38 gives Modbus Plus with 12 entries; 262 &
                            // 0xFF = 6 gives Modbus master with 14.
                            switch (type & 0xFF)// lower 8 bits
                            {
                                case 6:
                                    _pcmciaType = PCMCIAType.ModbusMaster;
                                    this.MaxEntries = 14;
                                    break;
                                case 7:
                                    _pcmciaType = PCMCIAType.ModbusSlave;
                                    this.MaxEntries = 15;
                                    break;
                                case 3:
                                    _pcmciaType = PCMCIAType.CharMode;
                                    this.MaxEntries = 14;
                                    break;
                                case 1:
                                    _pcmciaType = PCMCIAType.UnitelWaySlave;
                                    this.MaxEntries = 13;
                                    break;
                                case 0:
                                    _pcmciaType = PCMCIAType.UnitelWayMaster;
                                    this.MaxEntries = 16;
                                    break;

                                case 4:
                                    _pcmciaType = PCMCIAType.Fipway;
                                    this.MaxEntries = 11;
                                    break;
                                case 38:
                                    _pcmciaType = PCMCIAType.ModbusPlus;
                                    this.MaxEntries = 12;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks every IO group once and keeps the values of groups whose channel equals
        /// ChannelKey. It records the standard channel address and channel number, and the KW0–KW3
        /// initial values with their byte arrays. If several groups match the same key, the last
        /// one wins. Each group matches at most one branch because of the else-if chain.
        /// </summary>
        void FetchAddress()
        {
            foreach (var en in ElementData.IOGroups)
            {
                // The TType key is looked up in lower case while the Channel key is looked up as
                // the enum name.
                if (en.NodeInfo[DiagnosticsAttribute.TType.ToString().ToLower()] == StandardChannelKey && en.NodeInfo[DiagnosticsAttribute.Channel.ToString()] == ChannelKey)
                {
                    // AllowHexSpecifier reads digits as hex without a "0x" prefix, so "1A0"
                    // becomes 416.
                    _standardChannelAddress = UInt32.Parse(DiagnosticsResource.IsAttributePresent(en.NodeInfo, DiagnosticsAttribute.Address), System.Globalization.NumberStyles.AllowHexSpecifier);
                    // The channel number read here is what SetValue later sends with the IO
                    // exchange.
                    string channelValue = DiagnosticsResource.IsAttributePresent(en.NodeInfo, DiagnosticsAttribute.Channel);
                    if (!string.IsNullOrEmpty(channelValue))
                    {
                        _channelValue = UInt16.Parse(channelValue);
                    }
                    else
                    {
                        _channelValue = 0;
                    }
                }
                else if (en.NodeInfo[DiagnosticsAttribute.TType.ToString().ToLower()] == KW0Key && en.NodeInfo[DiagnosticsAttribute.Channel.ToString()] == ChannelKey)
                {
                    // int.Parse needs the InitValue to be a decimal integer string.
                    KW0Value = int.Parse(DiagnosticsResource.IsAttributePresent(en.NodeInfo,
                                                                                DiagnosticsAttribute.InitValue));
                    _kw0Bytes = BitConverter.GetBytes(KW0Value);

                }
                else if (en.NodeInfo[DiagnosticsAttribute.TType.ToString().ToLower()] == KW1Key && en.NodeInfo[DiagnosticsAttribute.Channel.ToString()] == ChannelKey)
                {
                    KW1Value = int.Parse(DiagnosticsResource.IsAttributePresent(en.NodeInfo,
                                                                                DiagnosticsAttribute.InitValue));
                    _kw1Bytes = BitConverter.GetBytes(KW1Value);
                }
                else if (en.NodeInfo[DiagnosticsAttribute.TType.ToString().ToLower()] == KW2Key && en.NodeInfo[DiagnosticsAttribute.Channel.ToString()] == ChannelKey)
                {
                    KW2Value = int.Parse(DiagnosticsResource.IsAttributePresent(en.NodeInfo,
                                                                                DiagnosticsAttribute.InitValue));
                    _kw2Bytes = BitConverter.GetBytes(KW2Value);
                }
                else if (en.NodeInfo[DiagnosticsAttribute.TType.ToString().ToLower()] == KW3Key && en.NodeInfo[DiagnosticsAttribute.Channel.ToString()] == ChannelKey)
                {
                    KW3Value = int.Parse(DiagnosticsResource.IsAttributePresent(en.NodeInfo,
                                                                                DiagnosticsAttribute.InitValue));
                    _kw3Bytes = BitConverter.GetBytes(KW3Value);
                }
            }
        }
        /// <summary>
        /// Writes the static configuration fields once, after the boxes are built. It writes the
        /// protocol name to block 8, then either fills the fields inline (Fipway, Modbus Plus) or
        /// delegates to the protocol's Fill method. Nothing is written when _pcmciaType is null.
        /// </summary>
        void FillPCMCIAParameters()
        {
            // Local byte views of KW1 and KW2, used only by the inline Fipway and Modbus Plus
            // cases.
            var kw1BValue = BitConverter.GetBytes(KW1Value);
            var kw2BValue = BitConverter.GetBytes(KW2Value);
            if (_pcmciaType != null)
            {
                switch (_pcmciaType)
                {
                    case PCMCIAType.CharMode:
                        //Type of pcmcia
                        ((TextBox)DisplayBlocks[8]).Text = LanguageSpecificResourceLoader.Dictionary["Charactermode"].ToString();
                        FillCharModeModBusFunction();
                        break;
                    case PCMCIAType.ModbusMaster:
                        //Type of pcmcia
                        ((TextBox)DisplayBlocks[8]).Text = LanguageSpecificResourceLoader.Dictionary["Modbus_Master"].ToString();
                        FillCharModeModBusFunction();
                        break;
                    case PCMCIAType.ModbusSlave:
                        //Type of pcmcia
                        ((TextBox)DisplayBlocks[8]).Text = LanguageSpecificResourceLoader.Dictionary["Modbus_Slave"].ToString();
                        FillModbusSlave();
                        break;
                    case PCMCIAType.UnitelWayMaster:
                        //Type of pcmcia
                        ((TextBox)DisplayBlocks[8]).Text = LanguageSpecificResourceLoader.Dictionary["Unitelway_Master"].ToString();
                        FillUnitelWayMaster();
                        break;
                    case PCMCIAType.UnitelWaySlave:
                        //Type of pcmcia
                        ((TextBox)DisplayBlocks[8]).Text = LanguageSpecificResourceLoader.Dictionary["Unitelway_Slave"].ToString();
                        FillUnitelWaySlave();
                        break;
                    // KW1 low byte 0 or 1 selects FIP or WORLD FIP, and any other value gives
                    // empty text. KW1 high byte 0xFF means no event processing. For example, KW1 =
                    // 65281 (0xFF01) shows WORLD FIP with no event processing.
                    case PCMCIAType.Fipway:
                        //Type of pcmcia
                        ((TextBox)DisplayBlocks[8]).Text = LanguageSpecificResourceLoader.Dictionary["FipWay"].ToString();
                        //Type of FIP
                        ((TextBox)DisplayBlocks[9]).Text = kw1BValue[0] == 0 ? "FIP" : (kw1BValue[0] == 1 ? "WORLD FIP" : "");
                        //Event number
                        ((TextBox)DisplayBlocks[10]).Text = kw1BValue[1] == 0xFF ? LanguageSpecificResourceLoader.Dictionary["No_Event_Processing"].ToString() : Convert.ToString(kw1BValue[1]);
                        break;
                    // Peer cop and input reset read the two low bytes of KW2, with 1 and 2 meaning
                    // opposite things in each. For example, KW2 = 258 (0x0102) gives byte 0 = 2,
                    // shown as "Yes", and byte 1 = 1, also shown as "Yes".
                    case PCMCIAType.ModbusPlus:
                        //Type of pcmcia
                        ((TextBox)DisplayBlocks[8]).Text = LanguageSpecificResourceLoader.Dictionary["Modbus_Plus"].ToString();
                        //Address on network
                        ((TextBox)DisplayBlocks[9]).Text = kw1BValue[0].ToString();
                        //Peer cop messages
                        ((TextBox)DisplayBlocks[10]).Text = kw2BValue[0] == 1 ? "No" : (kw2BValue[0] == 2 ? "Yes" : "");
                        //inputs reset
                        ((TextBox)DisplayBlocks[11]).Text = kw2BValue[1] == 1 ? "Yes" : (kw2BValue[1] == 2 ? "No" : "");
                        break;
                    case PCMCIAType.CANOpen:
                        //Type of pcmcia
                        ((TextBox)DisplayBlocks[8]).Text = LanguageSpecificResourceLoader.Dictionary["CanOpen"].ToString();
                        FillCanOpenFunction();
                        break;
                }

            }
        }

        /// <summary>
        /// Decodes single bits of KW1 into blocks 9, 11, 12 and 13, and shows KW2 in decimal in
        /// block 10. For example, KW1 = 17 (binary 10001) shows Maintain, Yes, Yes and FAST.
        /// </summary>
        private void FillCanOpenFunction()
        {
            //output fallback on stop    
            int outputstopprop = KW1Value & 0x01;
            // Bit 0: 0 shows Reset and 1 shows Maintain.
            switch (outputstopprop)
            {
                case 0:
                    ((TextBox)DisplayBlocks[9]).Text = LanguageSpecificResourceLoader.Dictionary["Reset"].ToString();
                    break;
                case 1:
                    ((TextBox)DisplayBlocks[9]).Text = LanguageSpecificResourceLoader.Dictionary["Maintain"].ToString();
                    break;
            }
            //Bus size in memory
            ((TextBox)DisplayBlocks[10]).Text = KW2Value.ToString();
            //Automatic Bus Control at Startup 
            int ABC = (KW1Value >> 2) & 0x01;
            // Bits 2 and 3 are inverted: a cleared bit shows "Yes" and a set bit shows "No".
            switch (ABC)
            {
                case 0:
                    ((TextBox)DisplayBlocks[11]).Text = LanguageSpecificResourceLoader.Dictionary["Yes"].ToString();
                    break;
                case 1:
                    ((TextBox)DisplayBlocks[11]).Text = LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                    break;
            }

            //Automatic I/O Control  at Startup  
            int AIOC = (KW1Value >> 3) & 0x01;
            switch (AIOC)
            {
                case 0:
                    ((TextBox)DisplayBlocks[12]).Text = LanguageSpecificResourceLoader.Dictionary["Yes"].ToString();
                    break;
                case 1:
                    ((TextBox)DisplayBlocks[12]).Text = LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                    break;
            }

            //Data_Exchange_Synchronization
            int DES = (KW1Value >> 4) & 0x01;
            // Bit 4 picks the synchronisation task: 0 shows MAST and 1 shows FAST.
            switch (DES)
            {
                case 0:
                    ((TextBox)DisplayBlocks[13]).Text = LanguageSpecificResourceLoader.Dictionary["MAST"].ToString();
                    break;
                case 1:
                    ((TextBox)DisplayBlocks[13]).Text = LanguageSpecificResourceLoader.Dictionary["FAST"].ToString();
                    break;
            }






        }

        /// <summary>
        /// Fills blocks 9–12 for a Unitelway slave. Speed and wait time come from different words
        /// on terminal pages (KW0 high byte and KW1) than on other pages (KW1 low byte and KW2).
        /// The two address fields come from the two low bytes of KW2 on terminal pages and of KW3
        /// otherwise.
        /// </summary>
        void FillUnitelWaySlave()
        {
            //Speed
            if (IsTerminalPage)
            {
                // Terminal speed code is the second byte of KW0, with codes 0–4 for 1,200 to
                // 19,200. An unknown code leaves the box text unchanged.
                switch (_kw0Bytes[1])
                {
                    case 0:
                        ((TextBox)DisplayBlocks[9]).Text = "1,200 ";
                        break;
                    case 1:
                        ((TextBox)DisplayBlocks[9]).Text = "2,400 ";
                        break;
                    case 2:
                        ((TextBox)DisplayBlocks[9]).Text = "4,800 ";
                        break;
                    case 3:
                        ((TextBox)DisplayBlocks[9]).Text = "9,600 ";
                        break;
                    case 4:
                        ((TextBox)DisplayBlocks[9]).Text = "19,200 ";
                        break;
                }
                // Terminal wait time goes through FillWaitTime, which can show seconds or
                // milliseconds.
                FillWaitTime(10);

            }
            else
            {
                // Comparing the two-digit hex text is the same as comparing the byte to 0x50, 0x51
                // or 0x00–0x06. For example, byte 0x50 (80) gives "50" and shows 300. Unlisted
                // codes leave the box unchanged.
                switch (_kw1Bytes[0].ToString("X2"))
                {
                    case "50":
                        ((TextBox)DisplayBlocks[9]).Text = "300 ";
                        break;
                    case "51":
                        ((TextBox)DisplayBlocks[9]).Text = "600 ";
                        break;
                    case "00":
                        ((TextBox)DisplayBlocks[9]).Text = "1,200 ";
                        break;
                    case "01":
                        ((TextBox)DisplayBlocks[9]).Text = "2,400 ";
                        break;
                    case "02":
                        ((TextBox)DisplayBlocks[9]).Text = "4,800 ";
                        break;
                    case "03":
                        ((TextBox)DisplayBlocks[9]).Text = "9,600 ";
                        break;
                    case "04":
                        ((TextBox)DisplayBlocks[9]).Text = "19,200 ";
                        break;
                    case "05":
                        ((TextBox)DisplayBlocks[9]).Text = "38,400 ";
                        break;
                    case "06":
                        ((TextBox)DisplayBlocks[9]).Text = "57,600 ";
                        break;
                }

                //Wait time in milisecs
                ((TextBox)DisplayBlocks[10]).Text = KW2Value.ToString() + " ms";
            }
            //Address of PCMCIA
            ((TextBox)DisplayBlocks[11]).Text = IsTerminalPage ? _kw2Bytes[0].ToString() : _kw3Bytes[0].ToString();
            ((TextBox)DisplayBlocks[12]).Text = IsTerminalPage ? _kw2Bytes[1].ToString() : _kw3Bytes[1].ToString();
        }

        /// <summary>
        /// Fills blocks 9–15 for a Unitelway master. Terminal pages take speed from the KW0 high
        /// byte, frame format from the KW1 low byte and slave count from KW2. Other pages take
        /// speed from the KW1 low byte, frame format from the KW1 high byte, wait time from KW2 and
        /// slave count from KW3.
        /// </summary>
        void FillUnitelWayMaster()
        {
            //Speed
            if (IsTerminalPage)
            {
                // Same terminal speed codes as the slave page, with unknown codes leaving the box
                // unchanged.
                switch (_kw0Bytes[1])
                {
                    case 0:
                        ((TextBox)DisplayBlocks[9]).Text = "1,200 ";
                        break;
                    case 1:
                        ((TextBox)DisplayBlocks[9]).Text = "2,400";
                        break;
                    case 2:
                        ((TextBox)DisplayBlocks[9]).Text = "4,800";
                        break;
                    case 3:
                        ((TextBox)DisplayBlocks[9]).Text = "9,600 ";
                        break;
                    case 4:
                        ((TextBox)DisplayBlocks[9]).Text = "19,200 ";
                        break;
                }

                //Data bits
                ((TextBox)DisplayBlocks[10]).Text = (((_kw1Bytes[0] & 0x01) == 1) ? "8 " : (((_kw1Bytes[0] & 0x01) == 0) ? "7 " : ""));

                //Wait time
                FillWaitTime(11);

                //Parity_Management
                int ParityManagement = (_kw1Bytes[0] >> 1) & 0x01;
                // Frame-format bits: bit 0 is data bits (1 = 8, 0 = 7), bit 1 enables parity, bit
                // 2 is odd (1) or even (0), and bit 3 is stop bits (1 = one, 0 = two). With parity
                // management off, the parity box shows None. For example, byte 0x0B shows 8, Yes,
                // even and 1 bit.
                if (ParityManagement == 1)
                {
                    ((TextBox)DisplayBlocks[12]).Text = LanguageSpecificResourceLoader.Dictionary["Yes"].ToString();
                    //Parity
                    int Parity = (_kw1Bytes[0] >> 2) & 0x01;
                    ((TextBox)DisplayBlocks[13]).Text = (Parity == 1 ? LanguageSpecificResourceLoader.Dictionary["Odd"].ToString() : Parity == 0 ? LanguageSpecificResourceLoader.Dictionary["even"].ToString() : "");
                }
                else
                {
                    ((TextBox)DisplayBlocks[12]).Text = LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                    ((TextBox)DisplayBlocks[13]).Text = LanguageSpecificResourceLoader.Dictionary["None"].ToString();
                }

                //Stop bits
                int StopBits = (_kw1Bytes[0] >> 3) & 0x01;
                ((TextBox)DisplayBlocks[14]).Text = (StopBits == 1 ? "1 bit" : (StopBits == 0 ? "2 " : ""));

                //Number of slaves
                ((TextBox)DisplayBlocks[15]).Text = KW2Value.ToString();
            }
            else
            {
                // The non-terminal speed table adds 38,400 and 57,600 (codes 05 and 06) to the
                // terminal codes.
                switch (_kw1Bytes[0].ToString("X2"))
                {
                    case "50":
                        ((TextBox)DisplayBlocks[9]).Text = "300 ";
                        break;
                    case "51":
                        ((TextBox)DisplayBlocks[9]).Text = "600 ";
                        break;
                    case "00":
                        ((TextBox)DisplayBlocks[9]).Text = "1,200 ";
                        break;
                    case "01":
                        ((TextBox)DisplayBlocks[9]).Text = "2,400 ";
                        break;
                    case "02":
                        ((TextBox)DisplayBlocks[9]).Text = "4,800 ";
                        break;
                    case "03":
                        ((TextBox)DisplayBlocks[9]).Text = "9,600 ";
                        break;
                    case "04":
                        ((TextBox)DisplayBlocks[9]).Text = "19,200 ";
                        break;
                    case "05":
                        ((TextBox)DisplayBlocks[9]).Text = "38,400 ";
                        break;
                    case "06":
                        ((TextBox)DisplayBlocks[9]).Text = "57,600 ";
                        break;

                }


                //Data bits
                ((TextBox)DisplayBlocks[10]).Text = (((_kw1Bytes[1] & 0x01) == 1) ? "8 " : (((_kw1Bytes[1] & 0x01) == 0) ? "7 " : ""));

                //Wait time in milisecs
                ((TextBox)DisplayBlocks[11]).Text = KW2Value.ToString() + " ms";


                //Parity_Management
                int ParityManagement = (_kw1Bytes[1] >> 1) & 0x01;
                // Same frame-format bit layout as the terminal branch, read from the KW1 high
                // byte.
                if (ParityManagement == 1)
                {
                    ((TextBox)DisplayBlocks[12]).Text = LanguageSpecificResourceLoader.Dictionary["Yes"].ToString();
                    //Parity
                    int Parity = (_kw1Bytes[1] >> 2) & 0x01;
                    ((TextBox)DisplayBlocks[13]).Text = (Parity == 1 ? LanguageSpecificResourceLoader.Dictionary["Odd"].ToString() : Parity == 0 ? LanguageSpecificResourceLoader.Dictionary["even"].ToString() : "");
                }
                else
                {
                    ((TextBox)DisplayBlocks[12]).Text = LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                    ((TextBox)DisplayBlocks[13]).Text = LanguageSpecificResourceLoader.Dictionary["None"].ToString();
                }

                //Stop bits
                int StopBits = (_kw1Bytes[1] >> 3) & 0x01;
                ((TextBox)DisplayBlocks[14]).Text = (StopBits == 1 ? "1 bit" : (StopBits == 0 ? "2 " : ""));

                //Number of slaves
                ((TextBox)DisplayBlocks[15]).Text = KW3Value.ToString();
            }

        }

        /// <summary>
        /// Writes the wait time into the given block. On terminal pages, a KW1 low byte above 130
        /// means the KW1 high byte is a code for seconds; otherwise the high byte is shown as
        /// milliseconds. Non-terminal pages always show the high byte in milliseconds.
        /// </summary>
        void FillWaitTime(int waitTimeTextBoxIndex)
        {
            if (IsTerminalPage)
            {
                // For example, low byte 131 with high byte 2 shows "5 sec", while low byte 10 with
                // high byte 50 shows "50 ms".
                if (_kw1Bytes[0] > 130)
                {
                    string secs = string.Empty;
                    // Codes 1–4 map to 10, 5, 2 and 1 seconds. Any other code leaves secs empty
                    // and shows just " sec".
                    switch (_kw1Bytes[1])
                    {
                        case 1:
                            secs = "10";
                            break;
                        case 2:
                            secs = "5";
                            break;
                        case 3:
                            secs = "2";
                            break;
                        case 4:
                            secs = "1";
                            break;
                    }
                    ((TextBox)DisplayBlocks[waitTimeTextBoxIndex]).Text = secs + " sec";
                }
                else
                {
                    ((TextBox)DisplayBlocks[waitTimeTextBoxIndex]).Text = _kw1Bytes[1].ToString() + " ms"; //millisecs
                }
            }
            else
            {
                ((TextBox)DisplayBlocks[waitTimeTextBoxIndex]).Text = _kw1Bytes[1].ToString() + " ms"; //millisecs
            }
        }

        /// <summary>
        /// Fills blocks 9–14 for a Modbus slave, the same on terminal and other pages. It reads the
        /// slave number from the KW3 low byte, the speed from the KW1 low byte, and the frame
        /// format from bits 8–11 of KW1, which are bits 0–3 of its high byte.
        /// </summary>
        void FillModbusSlave()
        {
            //Slave Number
            ((TextBox)DisplayBlocks[9]).Text = _kw3Bytes[0].ToString();

            //Speed
            switch (_kw1Bytes[0].ToString("X2"))
            {
                // Unlike the Unitelway tables, codes 05 and 06 are not listed here, so they fall
                // to the default.
                case "50":
                    ((TextBox)DisplayBlocks[10]).Text = "300";
                    break;
                case "51":
                    ((TextBox)DisplayBlocks[10]).Text = "600";
                    break;
                case "00":
                    ((TextBox)DisplayBlocks[10]).Text = "1,200";
                    break;
                case "01":
                    ((TextBox)DisplayBlocks[10]).Text = "2,400";
                    break;
                case "02":
                    ((TextBox)DisplayBlocks[10]).Text = "4,800";
                    break;
                case "03":
                    ((TextBox)DisplayBlocks[10]).Text = "9,600";
                    break;
                case "04":
                    ((TextBox)DisplayBlocks[10]).Text = "19,200";
                    break;
                // Any unlisted speed code, including 05 and 06, is shown as 9,600.
                default:
                    ((TextBox)DisplayBlocks[10]).Text = "9,600"; // not in spec
                    break;
            }





            //Data bits
            if ((KW1Value >> 8 & 0x01) == 1)
            {
                ((TextBox)DisplayBlocks[11]).Text = "8 ";
            }
            else if ((KW1Value >> 8 & 0x01) == 0)
            {
                ((TextBox)DisplayBlocks[11]).Text = "7 ";
            }

            //Parity_Management
            int ParityManagement = (KW1Value >> 9) & 0x01;
            // Bit 9 enables parity and bit 10 picks odd (1) or even (0). For example, KW1 = 0x0B00
            // has bits 8, 9 and 11 set, so it shows 8 data bits, parity Yes, even parity and one
            // stop bit.
            if (ParityManagement == 1)
            {
                ((TextBox)DisplayBlocks[12]).Text = LanguageSpecificResourceLoader.Dictionary["Yes"].ToString();
                //Parity
                int Parity = (KW1Value >> 10) & 0x01;
                ((TextBox)DisplayBlocks[13]).Text = (Parity == 1 ? LanguageSpecificResourceLoader.Dictionary["Odd"].ToString() : Parity == 0 ? LanguageSpecificResourceLoader.Dictionary["even"].ToString() : "");
            }
            else
            {
                ((TextBox)DisplayBlocks[12]).Text = LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                ((TextBox)DisplayBlocks[13]).Text = LanguageSpecificResourceLoader.Dictionary["None"].ToString();
            }

            //Stop bits
            int StopBits = (KW1Value >> 11) & 0x01;
            ((TextBox)DisplayBlocks[14]).Text = (StopBits == 1 ? "1 " : (StopBits == 0 ? "2 " : ""));

        }

        /// <summary>
        /// Fills blocks 9–13 for character mode and Modbus master, which share one layout. Terminal
        /// pages read speed from the KW0 high byte and frame format from the KW1 low byte. Other
        /// pages read speed from the KW1 low byte and frame format from bits 8–11 of KW1. Unknown
        /// speed codes show 9,600 in both cases.
        /// </summary>
        void FillCharModeModBusFunction()
        {
            if (IsTerminalPage)
            {
                // Terminal speed codes 0–4 map to 1,200 through 19,200.
                int speedUnitelway = _kw0Bytes[1];

                switch (speedUnitelway)
                {
                    case 0:
                        ((TextBox)DisplayBlocks[9]).Text = "1,200";
                        break;
                    case 1:
                        ((TextBox)DisplayBlocks[9]).Text = "2,400";
                        break;
                    case 2:
                        ((TextBox)DisplayBlocks[9]).Text = "4,800";
                        break;
                    case 3:
                        ((TextBox)DisplayBlocks[9]).Text = "9,600";
                        break;
                    case 4:
                        ((TextBox)DisplayBlocks[9]).Text = "19,200";
                        break;
                    // Any other terminal code is shown as 9,600.
                    default:
                        ((TextBox)DisplayBlocks[9]).Text = "9,600"; // not in spec
                        break;
                }

                //Data bits
                if ((_kw1Bytes[0] & 0x01) == 1)
                {
                    ((TextBox)DisplayBlocks[10]).Text = "8 ";
                }
                else if ((KW1Value & 0x01) == 0)
                {
                    ((TextBox)DisplayBlocks[10]).Text = "7 ";
                }

                //Parity_Management
                int ParityManagement = (_kw1Bytes[0] >> 1) & 0x01;
                // The KW1 low byte holds parity enable in bit 1, odd/even in bit 2 and stop bits
                // in bit 3. For example, 0x07 shows parity Yes, Odd and two stop bits.
                if (ParityManagement == 1)
                {
                    ((TextBox)DisplayBlocks[11]).Text = LanguageSpecificResourceLoader.Dictionary["Yes"].ToString();
                    //Parity
                    int Parity = (_kw1Bytes[0] >> 2) & 0x01;
                    ((TextBox)DisplayBlocks[12]).Text = (Parity == 1 ? LanguageSpecificResourceLoader.Dictionary["Odd"].ToString() : Parity == 0 ? LanguageSpecificResourceLoader.Dictionary["even"].ToString() : "");
                }
                else
                {
                    ((TextBox)DisplayBlocks[11]).Text = LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                    ((TextBox)DisplayBlocks[12]).Text = LanguageSpecificResourceLoader.Dictionary["None"].ToString();
                }

                //Stop bits
                int StopBits = (_kw1Bytes[0] >> 3) & 0x01;
                ((TextBox)DisplayBlocks[13]).Text = (StopBits == 1 ? "1 " : (StopBits == 0 ? "2 " : ""));

            }
            else
            {
                //Speed
                switch (_kw1Bytes[0].ToString("X2"))
                {
                    case "50":
                        ((TextBox)DisplayBlocks[9]).Text = "300";
                        break;
                    case "51":
                        ((TextBox)DisplayBlocks[9]).Text = "600";
                        break;
                    case "00":
                        ((TextBox)DisplayBlocks[9]).Text = "1,200";
                        break;
                    case "01":
                        ((TextBox)DisplayBlocks[9]).Text = "2,400";
                        break;
                    case "02":
                        ((TextBox)DisplayBlocks[9]).Text = "4,800";
                        break;
                    case "03":
                        ((TextBox)DisplayBlocks[9]).Text = "9,600";
                        break;
                    case "04":
                        ((TextBox)DisplayBlocks[9]).Text = "19,200";
                        break;

                    // Any unlisted non-terminal code, including 05 and 06, is shown as 9,600.
                    default:
                        ((TextBox)DisplayBlocks[9]).Text = "9,600";//not in specification
                        break;
                }

                //Data bits

                if ((KW1Value >> 8 & 0x01) == 1)
                {
                    ((TextBox)DisplayBlocks[10]).Text = "8 ";
                }
                else if ((KW1Value >> 8 & 0x01) == 0)
                {
                    ((TextBox)DisplayBlocks[10]).Text = "7 ";
                }

                //Parity_Management
                int ParityManagement = (KW1Value >> 9) & 0x01;
                // The same frame-format layout shifted up by 8, so bit 9 enables parity, bit 10
                // picks odd and bit 11 gives one stop bit when set.
                if (ParityManagement == 1)
                {
                    ((TextBox)DisplayBlocks[11]).Text = LanguageSpecificResourceLoader.Dictionary["Yes"].ToString();
                    //Parity
                    int Parity = (KW1Value >> 10) & 0x01;
                    ((TextBox)DisplayBlocks[12]).Text = (Parity == 1 ? LanguageSpecificResourceLoader.Dictionary["Odd"].ToString() : Parity == 0 ? LanguageSpecificResourceLoader.Dictionary["even"].ToString() : "");
                }
                else
                {
                    ((TextBox)DisplayBlocks[11]).Text = LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                    ((TextBox)DisplayBlocks[12]).Text = LanguageSpecificResourceLoader.Dictionary["None"].ToString();
                }

                //Stop bits
                int StopBits = (KW1Value >> 11) & 0x01;
                ((TextBox)DisplayBlocks[13]).Text = (StopBits == 1 ? "1 " : (StopBits == 0 ? "2 " : ""));


            }
        }


        /// <summary>
        /// A text block whose text appears in either label set returned by Labels(1, 2) or
        /// Labels(2, 2) gets an opaque white foreground. All other text blocks keep the styling
        /// they already have.
        /// </summary>
        protected override void InitializeTextProperty(TextBlock t)
        {
            if (Labels(1, 2).Contains(t.Text) ||
                Labels(2, 2).Contains(t.Text))
            {
                t.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            }
        }

        /// <summary>
        /// Returns the label texts for one column of one display body, or null for any body and
        /// column this page does not define.
        /// </summary>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                // Body 1 has a single empty label per column, while GetNumOfColumnsInDisplayBody
                // reports zero columns for it.
                case 1:

                    switch (colnum)
                    {
                        case 1:
                            return new string[] { "" };
                        case 2:
                            return new string[] { "" };
                        case 3:
                            return new string[] { "" };
                    }
                    break;
                // Two columns of four fault labels. Their count matches the eight status bits that
                // HandleCommunicationResult writes into blocks 0–7.
                case 2:

                    switch (colnum)
                    {
                        case 1:
                            return new string[] { (string)LanguageSpecificResourceLoader.Dictionary["Functional_Fault"], (string)LanguageSpecificResourceLoader.Dictionary["Device_Fault"], (string)LanguageSpecificResourceLoader.Dictionary["Connector"], (string)LanguageSpecificResourceLoader.Dictionary["Time_Out"] };
                        case 2:
                            return new string[] { (string)LanguageSpecificResourceLoader.Dictionary["Autotests_or_fault"], (string)LanguageSpecificResourceLoader.Dictionary["Configuration_Fault"], (string)LanguageSpecificResourceLoader.Dictionary["Communication_fault"], (string)LanguageSpecificResourceLoader.Dictionary["Application_fault"] };
                    }
                    break;
                case 3:
                    // Body 3 depends on the detected protocol and returns null until a KW0 initial
                    // value was found and matched. Character mode and Modbus master share one
                    // label set.
                    if (_isPCMCIAInitialized)
                    {
                        if (_pcmciaType != null)
                        {
                            switch (_pcmciaType)
                            {
                                case PCMCIAType.CharMode:
                                case PCMCIAType.ModbusMaster:
                                    return GetCharModeModBusFunctionBody(colnum);
                                case PCMCIAType.ModbusSlave:
                                    return GetModbusSlave(colnum);
                                case PCMCIAType.UnitelWayMaster:
                                    return GetUnitelWayMasterBody(colnum);
                                case PCMCIAType.UnitelWaySlave:
                                    return GetUnitelWaySlaveBody(colnum);
                                case PCMCIAType.Fipway:
                                    return GetFipWayBody(colnum);
                                case PCMCIAType.ModbusPlus:
                                    return GetModPlusBody(colnum);
                                case PCMCIAType.CANOpen:
                                    return GetCanOpenBody(colnum);

                            }
                        }
                        return null;
                    }
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Returns the column count per body, or -1 for an unknown body.
        /// </summary>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1:
                    return (0);
                case 2:
                    return (2);

                case 3:
                    // Only Fipway uses a single column in body 3. A null protocol also gets 2
                    // here, while the element count below returns -1 for it.
                    if (_pcmciaType != PCMCIAType.Fipway)//except fipway
                    {
                        return (2);
                    }
                    return (1);
            }
            return -1;
        }

        /// <summary>
        /// Returns how many entries a column holds, or -1 when the body, column or protocol is
        /// unknown. For each protocol these counts equal the lengths of the label arrays that
        /// GetLabels returns.
        /// </summary>
        protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1:

                    switch (colNum)
                    {
                        case 1:
                            return (0);
                        case 2:
                            return (0);
                        case 3:
                            return (0);
                    }
                    break;
                case 2:
                    switch (colNum)
                    {
                        case 1:
                        case 2:
                            return (4); //fixed 4 elements - no dependency on pcmcia protocol
                    }
                    break;
                case 3:

                    switch (colNum)
                    {
                        // First column of body 3, which starts with the Protocol label in every
                        // protocol.
                        case 1://first column

                            if (_isPCMCIAInitialized)
                            {
                                if (_pcmciaType != null)
                                {
                                    switch (_pcmciaType)
                                    {
                                        case PCMCIAType.CharMode:
                                        case PCMCIAType.ModbusMaster:
                                            return 3;
                                        case PCMCIAType.ModbusSlave:
                                            return 4;
                                        case PCMCIAType.UnitelWayMaster:
                                            return 4;
                                        case PCMCIAType.UnitelWaySlave:
                                            return 3;
                                        case PCMCIAType.Fipway:
                                            return 3;
                                        case PCMCIAType.ModbusPlus:
                                            return 2;
                                        case PCMCIAType.CANOpen:
                                            return 3;
                                    }
                                }
                                // Reached when the type is null, meaning the KW0 code was not
                                // recognised.
                                return -1;
                            }
                            return -1;
                        // Second column of body 3. Fipway has 0 entries here and only one column.
                        case 2://2nd col

                            if (_isPCMCIAInitialized)
                            {
                                if (_pcmciaType != null)
                                {
                                    switch (_pcmciaType)
                                    {
                                        case PCMCIAType.CharMode:
                                        case PCMCIAType.ModbusMaster:
                                            return 3;
                                        case PCMCIAType.ModbusSlave:
                                            return 3;
                                        case PCMCIAType.UnitelWayMaster:
                                            return 4;
                                        case PCMCIAType.UnitelWaySlave:
                                            return 2;
                                        case PCMCIAType.Fipway:
                                            return 0;
                                        case PCMCIAType.ModbusPlus:
                                            return 2;
                                        case PCMCIAType.CANOpen:
                                            return 3;
                                    }
                                }
                                return -1;
                            }
                            return -1;
                    }
                    break;
            }
            return -1;
        }
        /// <summary>
        /// Labels for character mode and Modbus master: three per column, matching blocks 8–10 and
        /// 11–13 written by FillCharModeModBusFunction.
        /// </summary>
        static string[] GetCharModeModBusFunctionBody(int colnum)
        {
            switch (colnum)
            {
                case 1:
                    return new string[] { LanguageSpecificResourceLoader.Dictionary["Protocol"] + ":", LanguageSpecificResourceLoader.Dictionary["Speed"] + "(" + LanguageSpecificResourceLoader.Dictionary["bits/s"] + ")" + ":", LanguageSpecificResourceLoader.Dictionary["Data_bits"] + ":" };
                case 2:
                    return new string[] { LanguageSpecificResourceLoader.Dictionary["Parity_Management"] + ":", LanguageSpecificResourceLoader.Dictionary["Parity"] + ":", LanguageSpecificResourceLoader.Dictionary["Stop_bits"] + ":" };
            }
            return null;
        }

        /// <summary>
        /// Four labels per column, matching blocks 8–11 and 12–15 written by FillUnitelWayMaster.
        /// </summary>
        static string[] GetUnitelWayMasterBody(int colnum)
        {
            switch (colnum)
            {
                case 1:
                    return new string[] { LanguageSpecificResourceLoader.Dictionary["Protocol"] + ":", LanguageSpecificResourceLoader.Dictionary["Speed"] + "(" + LanguageSpecificResourceLoader.Dictionary["bits/s"] + ")" + ":", LanguageSpecificResourceLoader.Dictionary["Data_bits"] + ":", LanguageSpecificResourceLoader.Dictionary["Wait_time"] + ":" };
                case 2:
                    return new string[] { LanguageSpecificResourceLoader.Dictionary["Parity_Management"] + ":", LanguageSpecificResourceLoader.Dictionary["Parity"] + ":", LanguageSpecificResourceLoader.Dictionary["Stop_bits"] + ":", LanguageSpecificResourceLoader.Dictionary["Number_of_Slaves"] + ":" };
            }
            return null;
        }

        /// <summary>
        /// Three labels and then two, matching blocks 8–10 and 11–12 written by FillUnitelWaySlave.
        /// </summary>
        static string[] GetUnitelWaySlaveBody(int colnum)
        {
            switch (colnum)
            {
                case 1:
                    return new string[] { LanguageSpecificResourceLoader.Dictionary["Protocol"] + ":", LanguageSpecificResourceLoader.Dictionary["Speed"] + "(" + LanguageSpecificResourceLoader.Dictionary["bits/s"] + ")" + ":", LanguageSpecificResourceLoader.Dictionary["Wait_time"] + ":" };
                case 2:
                    return new string[] { LanguageSpecificResourceLoader.Dictionary["Ado"] + ":", LanguageSpecificResourceLoader.Dictionary["Number_of_Addresses"] + ":" };
            }
            return null;
        }

        /// <summary>
        /// Four labels and then three, matching blocks 8–11 and 12–14 written by FillModbusSlave.
        /// </summary>
        static string[] GetModbusSlave(int colnum)
        {
            switch (colnum)
            {
                case 1:
                    return new string[] { LanguageSpecificResourceLoader.Dictionary["Protocol"] + ":", LanguageSpecificResourceLoader.Dictionary["Slave_Number"] + ":", LanguageSpecificResourceLoader.Dictionary["Speed"] + "(" + LanguageSpecificResourceLoader.Dictionary["bits/s"] + ")" + ":", LanguageSpecificResourceLoader.Dictionary["Data_bits"] + ":" };
                case 2:
                    return new string[] { LanguageSpecificResourceLoader.Dictionary["Parity_Management"] + ":", LanguageSpecificResourceLoader.Dictionary["Parity"] + ":", LanguageSpecificResourceLoader.Dictionary["Stop_bits"] + ":" };
            }

            return null;
        }

        /// <summary>
        /// Only column 1 exists, matching blocks 8–10 written inline for Fipway.
        /// </summary>
        static string[] GetFipWayBody(int colnum)
        {
            switch (colnum)
            {
                case 1:
                    return new string[] { LanguageSpecificResourceLoader.Dictionary["Protocol"] + ":", LanguageSpecificResourceLoader.Dictionary["Address"] + ":", LanguageSpecificResourceLoader.Dictionary["Event_Number"] + ":" };

            }
            return null;
        }

        /// <summary>
        /// Two labels per column, matching blocks 8–9 and 10–11 written inline for Modbus Plus.
        /// </summary>
        static string[] GetModPlusBody(int colnum)
        {
            switch (colnum)
            {
                case 1:
                    return new string[] { LanguageSpecificResourceLoader.Dictionary["Protocol"] + ":", LanguageSpecificResourceLoader.Dictionary["Address"] + ":" };
                case 2:
                    return new string[] { LanguageSpecificResourceLoader.Dictionary["Peer_Cop_Utility"] + ":", LanguageSpecificResourceLoader.Dictionary["Input_reset_to_zero"] + ":" };
            }
            return null;
        }

        /// <summary>
        /// Three labels per column, matching blocks 8–10 and 11–13 written by FillCanOpenFunction.
        /// </summary>
        static string[] GetCanOpenBody(int colnum)
        {

            switch (colnum)
            {
                case 1:
                    return new string[] { LanguageSpecificResourceLoader.Dictionary["Protocol"] + ":", LanguageSpecificResourceLoader.Dictionary["Output_fallback_on_stop"] + ":", LanguageSpecificResourceLoader.Dictionary["Bus_size_in_memory"] + ":" };
                case 2:
                    return new string[] { LanguageSpecificResourceLoader.Dictionary["Automatic_bus_control_at_start_up"] + ":", LanguageSpecificResourceLoader.Dictionary["Automatic_I/O_control_at_start_up"] + ":", LanguageSpecificResourceLoader.Dictionary["Data_Exchange_Synchronization"] + ":" };

            }
            return null;
        }


        /// <summary>
        /// Routes replies by their key. An IO exchange reply chains into the slot word read. A slot
        /// word reply updates the eight flags and restarts the poll timer. An LED reply is
        /// processed and the LED timer restarted. While the page is collapsed, replies are dropped
        /// and no timer is restarted.
        /// </summary>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            if (!IsCollapsed)
            {
                if (result.Key.ToString() == DiagnosticsResource.IOExchange)
                {
                    // The slot status word sits two past the standard channel address, formatted
                    // as eight hex digits; for example 0x1A0 becomes "000001A2". Its reply comes
                    // back tagged PCMCIASlot.
                    HandleRequest.GetValue((_standardChannelAddress + 2).ToString("X8"),
                    DataType.WORD.ToString(), DiagnosticsResource.AppID, DiagnosticsResource.PCMCIASlot);

                }
                else if (result.Key.ToString() == DiagnosticsResource.PCMCIASlot)
                {

                    if (result.Value != null)
                    {
                        try
                        {
                            // The first value is parsed as decimal and bits 0–7 go to blocks 0–7.
                            // For example, state 5 shows "Yes" in blocks 0 and 2 and "No" in the
                            // other six.
                            int state = Int32.Parse(result.Value[0].Value);

                            ((TextBox)DisplayBlocks[0]).Text =
                           ((state & 0x01) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                            ((TextBox)DisplayBlocks[1]).Text =
                                ((state >> 1 & 0x01) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();

                            ((TextBox) DisplayBlocks[2]).Text = ((state >> 2 & 0x01) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();

                            ((TextBox) DisplayBlocks[3]).Text = ((state >> 3 & 0x01) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();

                            ((TextBox) DisplayBlocks[4]).Text = ((state >> 4 & 0x01) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();

                            ((TextBox) DisplayBlocks[5]).Text = ((state >> 5 & 0x01) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();

                            ((TextBox) DisplayBlocks[6]).Text = ((state >> 6 & 0x01) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();

                            ((TextBox) DisplayBlocks[7]).Text = ((state >> 7 & 0x01) == 1) ? LanguageSpecificResourceLoader.Dictionary["Yes"].ToString() : LanguageSpecificResourceLoader.Dictionary["No"].ToString();
                        }
                        catch (Exception e)
                        {
                            // A non-numeric or missing first value ends up here, and the flags
                            // keep their previous text.
                            ExceptionHandler.HandleException(e);
                        }

                    }
                    // The timer restarts even when the value was null or failed to parse, so
                    // polling continues.
                    RestartTimer();
                }
                else if (result.Key.ToString() == DiagnosticsResource.GlobalLEDState)
                {
                    if (result.Value != null)
                    {
                        ProcessLEDRequest(result);
                    }
                    // Restarted whether or not the reply carried a value.
                    RestartLEDTimer();
                }
            }

        }
        /// <summary>
        /// Starts one poll cycle by first sending the LED request. It then either runs an IO
        /// exchange, whose reply triggers the slot read in HandleCommunicationResult, or reads the
        /// slot word directly when the exchange time limit has not been reached.
        /// </summary>
        void SetValue()
        {
            SendLEDRequest();
            // Resets the request counter to 1 at the start of each cycle.
            RequestCounter = 1;

            if (IsIOExchangeTimeLimitReached())
            {
               
                    ushort bus, drop, rack, slot, subslot;
                    // Fills bus, drop, rack, slot and subslot from the element; subslot is not
                    // used afterwards.
                    DeviceReference.FindBusLevelInformation(out bus, out drop, out rack, out slot, out subslot, ElementData);
                    // Uses the channel number read in FetchAddress rather than the subslot from
                    // the bus information.
                    HandleRequest.IOExchange(bus, drop, rack, slot, _channelValue, DiagnosticsResource.IOExchange);
                
               
            }
            else
            {
                // Same read as the one chained after an IO exchange, with the same address and
                // PCMCIASlot tag.
                HandleRequest.GetValue((_standardChannelAddress + 2).ToString("X8"),
             DataType.WORD.ToString(), DiagnosticsResource.AppID, DiagnosticsResource.PCMCIASlot);
            }
        }

        /// <summary>
        /// Does nothing while collapsed. On the first call it builds MaxEntries boxes and writes
        /// the static configuration text. Every call then resets the value array and starts a poll
        /// cycle.
        /// </summary>
        protected override void FillData()
        {
            if (!IsCollapsed)
            {
                // The static parameters are written only once, because DisplayBlocks is no longer
                // null after this branch. A protocol change therefore needs the page to be
                // rebuilt.
                if (DisplayBlocks == null)
                {
                    InitializeDisplayBoxes(MaxEntries);
                    FillPCMCIAParameters();


                }
                // Sized from MaxEntries, so the protocol must be decided before the first fill.
                Values = new string[MaxEntries];
                SetValue();
            }
        }
    }

}
