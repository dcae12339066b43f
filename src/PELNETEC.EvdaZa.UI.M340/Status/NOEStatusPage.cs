/*
 * Builds and refreshes the diagnostics status page for one BMX-NOE Ethernet module in an M340
 * rack. The constructor sets the page layout, then looks up the module's import and export memory
 * base addresses and its channel number in the element's IO groups, and then starts the fetch
 * timer. Each FillData pass sends an LED request and a read of network parameters. When both
 * memory addresses are known, it also asks for twelve diagnostic words, sometimes after an IO
 * exchange. HandleCommunicationResult routes each response by its key and fills the 28 display
 * blocks by position. It then restarts the matching timer.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Resources.M340;
using PELNETEC.EvdaZa.UI.M340.Resources;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.UI.Common;

#endregion

namespace PELNETEC.EvdaZa.UI.M340.Status
{
    /// <summary>
    /// Provides the BMX-NOE status page content.
    /// </summary>
    public sealed class NOEStatusPage : StatusPageBaseM340
    {
        #region Constants

        /// <summary>
        /// Value of an IO group's lowercased type attribute that marks the import memory group;
        /// FetchAddress matches it exactly.
        /// </summary>
        private const string EthBmxImpKey = "T_COM_ETH_BMX";
        /// <summary>
        /// Type value that marks the export memory group, which also supplies the channel number.
        /// </summary>
        private const string EthBmxExpKey = "T_COM_ETH_BMX_EXP";

        #endregion

        #region Class Data Members

        /// <summary>
        /// Contains the base address for import memory
        /// </summary>
        private long _ethBmxImpAddress;
        /// <summary>
        /// Contains the base address for export memory
        /// </summary>
        private long _ethBmxExpAddress;
        /// <summary>
        /// reqeust type from coprocessor for web diagnose information
        /// </summary>
        private readonly bool _isRequestFromCoPro;
        /// <summary>
        /// channel number of Ethernet Port
        /// </summary>
        private ushort _channelNumber;
        #endregion

        #region Class Constructors

        /// <summary>
        /// Initializes a new instance of the NOEStatusPage class.
        /// </summary>
        /// <param name="data">Device related data.</param>
        /// <param name="rackNumber">Rack Number where the device belongs.</param>
        /// <param name="isRequestFromCoPro">Identify the web diag request type</param>
        public NOEStatusPage(ILayoutElement data, string rackNumber, bool isRequestFromCoPro)
            :base(data, rackNumber)
        {
            // ElementData and RackNumber are set again after the base constructor, so the rest of
            // the constructor reads them from this object.
            ElementData  = data;
            RackNumber   = rackNumber;
            TypeOfDevice = DeviceType.NOE;
            _isRequestFromCoPro = isRequestFromCoPro;

            // Text for the two status ellipses, one entry for each.
            EllipseText = new[] { "RUN", "ERR" };

            // Falls back to slot "1" when the node has no "Pos" entry.
            SlotNumber = ElementData.NodeInfo.ContainsKey("Pos") ? ElementData.NodeInfo["Pos"] : "1";
            // Three brushes, one each for the header and body areas of the page.
            DisplayBodyBrush = new Brush[]
                                   {
                                       CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush,
                                       CommonResourceLoader.Dictionary["StatusHeaderBackground"] as Brush,
                                       CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush,
                                   };
            DisplayBodyBorderBrush = null;
            // The only column separator is opaque mid-grey (128,128,128).
            DisplayColumnSeparatorBrush = new SolidColorBrush[]
                                              {
                                                  new SolidColorBrush(Color.FromArgb(255, 128, 128, 128))
                                              };
            DisplayBodyHeader = null;
            IsHeaderOnTop = null;

            // Index 0 of the result holds the bus number and index 1 the drop number, or null when
            // there is no drop.
            var busDropNumber = DiagnosticsResource.FindBusDropNumber(data);

            // The Drop part is left out when there is no drop number, for example "Ref : Bus 1
            // Rack 0 Slot 3" against "Ref : Bus 1 Drop 2 Rack 0 Slot 3", with the words taken from
            // the language dictionary.
            HeaderText = busDropNumber[1] == null ? 
                ElementData.NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumber[0] + " "
                + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " "
                + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber : 
                ElementData.NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumber[0] + " " 
                + LanguageSpecificResourceLoader.Dictionary["Drop"] + " " + busDropNumber[1] + " " 
                + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " "
                + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber;

            // Four display bodies. MaxEntries 28 equals the element counts from
            // GetNumOfElementInColumn: 5 parameters + 5 services + 8 status flags + 9 counters + 1
            // reset.
            NumOfDisplayBody = 4;
            MaxEntries = 28;

            // This is the mandatory first step of creating a Status Page.
            CreateStatusPage(this);
            // Addresses and the channel are looked up before DataFetchTimer starts, so they are
            // already set when the timer drives the first fetch. A missing group leaves its
            // address at 0.
            FetchAddress();
            DataFetchTimer.Start();
        }

        /// <summary>
        /// Fetch Address of Import and Export Bmx Memory
        /// </summary>
        private void FetchAddress()
        {
            // Takes the first IO group whose type attribute equals the export key. Only that
            // group's LocalAddress and ChanAdvanced values are used.
            var ioGroups = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[DiagnosticsAttribute.Type.ToString().ToLower()] == EthBmxExpKey);
            if (ioGroups != null)
            {
                // LocalAddress is read as hexadecimal digits, so "1A0" becomes 416. A value that
                // is not hex makes long.Parse throw out of the constructor.
                _ethBmxExpAddress = long.Parse(DiagnosticsResource.IsAttributePresent(ioGroups.NodeInfo,
                                               DiagnosticsAttribute.LocalAddress),
                                               System.Globalization.NumberStyles.AllowHexSpecifier);
                // Channel number used later by ReadEthernetIP and ResetCounters. It stays 0 when
                // there is no export group.
                _channelNumber = ushort.Parse(DiagnosticsResource.IsAttributePresent(ioGroups.NodeInfo, DiagnosticsAttribute.ChanAdvanced));
            }

            // Fetch Import Memory Start Address
            ioGroups = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[DiagnosticsAttribute.Type.ToString().ToLower()] == EthBmxImpKey);
            
            // With no import group, _ethBmxImpAddress stays 0, and FillData then skips every
            // diagnostic word read.
            if (ioGroups != null)
            {
                _ethBmxImpAddress = long.Parse(DiagnosticsResource.IsAttributePresent(ioGroups.NodeInfo,
                                               DiagnosticsAttribute.LocalAddress),
                                               System.Globalization.NumberStyles.AllowHexSpecifier);
            }
        }

        #endregion

        #region Abstract Functions

        /// <summary>
        /// Initialize the given display block with the given title
        /// </summary>
        /// <param name="t">a textblock that display the title.</param>
        protected override void InitializeTextProperty(TextBlock t)
        {
            // Section titles are found by comparing the text to the localized strings for
            // Parameters, Services, Status and Counters. Only those titles are made bold.
            if (t != null && !string.IsNullOrEmpty(t.Text))
            {
                if (t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Parameters"] as string) ||
                    t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Services"] as string) ||
                    t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Status"] as string) ||
                    t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Counters"] as string))
                {
                    t.FontWeight = FontWeights.Bold;
                }
            }
            // Text found in the label arrays that Labels returns for (1,2), (2,2) and (3,2) is
            // drawn in opaque white.
            if (Labels(1, 2).Contains(t.Text) || Labels(2, 2).Contains(t.Text) || Labels(3, 2).Contains(t.Text))
            {
                t.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            }
        }

        /// <summary>
        /// Gets the labels for the given displayBody.
        /// </summary>
        /// <param name="colnum">Column number.</param>
        /// <param name="displayBodyNum">DisplayBody number.</param>
        /// <returns>The labels for the given displayBody.</returns>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            // Each label array starts with a title row ("" where a column has no title), so it
            // holds one more entry than the element count for that column. Body 2, column 1 has
            // three labels for two values, for example.
            switch (displayBodyNum)
            {
                // Body 1 holds only empty labels and reports zero columns.
                case 1:
                    switch (colnum)
                    {
                        case 1:
                            return new string[] {""};
                        case 2:
                            return new string[] { "" };
                    }
                    break;
                // Parameters body. Values land in display blocks 0–4 in column order: IP address,
                // name, net mask, MAC address, gateway. FillParametersPanel writes them at those
                // indexes.
                case 2:
                    switch (colnum)
                    {
                        case 1:
                            return new string[]
                                       {
                                           LanguageSpecificResourceLoader.Dictionary["Parameters"] as string,
                                           LanguageSpecificResourceLoader.Dictionary["IP_Address"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Name"] + ":",
                                       };
                        case 2:
                            return new string[]
                                       {
                                           "",
                                           LanguageSpecificResourceLoader.Dictionary["Net_Mask"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["MAC_Address"] + ":",
                                       };
                        case 3:
                            return new string[]
                                       {
                                           "",
                                           LanguageSpecificResourceLoader.Dictionary["Gateway"] + ":",
                                           
                                       };
                    }
                    break;
                // Services, status and counters body. Its values take display blocks 5–9, 10–17
                // and 18–26, in the order of the labels after each title.
                case 3:
                    switch (colnum)
                    {
                        case 1:
                            return new[]
                                       {
                                           LanguageSpecificResourceLoader.Dictionary["Services"] as string,
                                           LanguageSpecificResourceLoader.Dictionary["Port_502"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["IO_Scanner"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Global_data"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Emails"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Server_FDR"] + ":",
                                       };
                        case 2:
                            return new[]
                                       {
                                           LanguageSpecificResourceLoader.Dictionary["Status"] as string,
                                           LanguageSpecificResourceLoader.Dictionary["Generic_faults"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Ethernet_interface_disabled"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Duplicate_IP_Address"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Configuration_mismatch"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Ethernet_Link_disconnected"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Obtaining_IP_Address"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Self_test_fault"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Application_faults"] + ":",
                                       };
                        case 3:
                            return new[]
                                       {
                                           LanguageSpecificResourceLoader.Dictionary["Counters"] as string,
                                           LanguageSpecificResourceLoader.Dictionary["Refused_port_502_connection"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Received_messages_(/sec)"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Filter_messages_(/sec)"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Dropped_messages_(/sec)"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Max_Received_messages_(/sec)"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Max_Filter_messages_(/sec)"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Max_Dropped_messages_(/sec)"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Nb_of_multicast(/sec)"] + ":",
                                           LanguageSpecificResourceLoader.Dictionary["Nb_of_Broadcast(/sec)"] + ":",
                                       };
                    }
                    break;
                // The reset body returns the same single label whatever column is asked for.
                case 4:
                    return new[] {LanguageSpecificResourceLoader.Dictionary["Reset"] as string};
            }
            // Null for any display body or column not handled above.
            return null;
        }

        /// <summary>
        /// Gets the number of columns in the given displayBody.
        /// </summary>
        /// <param name="displayBodyNum">Display Body Number.</param>
        /// <returns>The number of columns in the given displayBody.</returns>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            // -1 marks a display body number outside 1–4.
            switch (displayBodyNum)
            {
                case 1:
                    return 0;
                case 2:
                    return 3;
                case 3:
                    return 3;
                case 4:
                    return 1;
            }
            return -1;
        }

        /// <summary>
        /// Gets the number of elements in the given column number in the given displayBody.
        /// </summary>
        /// <param name="colNum">Column Number.</param>
        /// <param name="displayBodyNum">Display Body number.</param>
        /// <returns>The number of elements in the given column number in the given displayBody.</returns>
        protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
        {
            // Counts leave out the title row of each label array. These counts set how many
            // display blocks each column takes, in order, which fixes the indexes the response
            // handlers write to.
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
                    }
                    break;
                case 2:
                    switch (colNum)
                    {
                        case 1:
                            return 2;
                        case 2:
                            return 2;
                        case 3:
                            return 1;
                    }
                    break;
                case 3:
                    switch (colNum)
                    {
                        case 1:
                            return 5;
                        case 2:
                            return 8;
                        case 3:
                            return 9;
                    }
                    break;
                case 4:
                    return 1;
            }
            // -1 for a display body or column outside the handled ones. Body 4 returns 1 for any
            // column.
            return -1;
        }

        #endregion

        /// <summary>
        /// Handle all the communication response
        /// </summary>
        /// <param name="result">Parameters read</param>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            // A collapsed page drops the response without restarting any timer.
            if (IsCollapsed) return;

            // An IO exchange reply is not shown; it only starts the twelve-word diagnostic read
            // whose reply comes back under GlobalNOCDiagKeyStatus.
            if (result.Key.ToString() == DiagnosticsResource.IOExchange)
            {
                ReadNOEDiagInfo();
            }
            else if (result.Key.ToString() == DiagnosticsResource.GlobalNOCDiagKeyStatus)
            {
               // The twelve values line up with the twelve addresses ReadNOEDiagInfo asks for, in
               // list order. Index 0 is the import word, 1 and 2 are export +4 and +6, and 3–11
               // are export +12 to +28.
               if (result.Value != null)
                {
                    try
                    {
                        // Bits 0–4 of the first word fill the services column (blocks 5–9). A set
                        // bit shows NOK and a clear bit OK. For example, 5 (binary 101) gives NOK,
                        // OK, NOK, OK, OK.
                        var val = int.Parse(result.Value[0].Value);
                       ((TextBox)DisplayBlocks[5]).Text = (((val & 0X01) == 1) ? LanguageSpecificResourceLoader.Dictionary["NOK_IN_CAPS"] : LanguageSpecificResourceLoader.Dictionary["OK_IN_CAPS"]).ToString();
                       ((TextBox)DisplayBlocks[6]).Text = (((val >> 0X01 & 0X01) == 1) ? LanguageSpecificResourceLoader.Dictionary["NOK_IN_CAPS"] : LanguageSpecificResourceLoader.Dictionary["OK_IN_CAPS"]).ToString();
                       ((TextBox)DisplayBlocks[7]).Text = (((val >> 0X02 & 0X01) == 1) ? LanguageSpecificResourceLoader.Dictionary["NOK_IN_CAPS"] : LanguageSpecificResourceLoader.Dictionary["OK_IN_CAPS"]).ToString();
                       ((TextBox)DisplayBlocks[8]).Text = (((val >> 0X03 & 0X01) == 1) ? LanguageSpecificResourceLoader.Dictionary["NOK_IN_CAPS"] : LanguageSpecificResourceLoader.Dictionary["OK_IN_CAPS"]).ToString();
                       ((TextBox)DisplayBlocks[9]).Text = (((val >> 0X04 & 0X01) == 1) ? LanguageSpecificResourceLoader.Dictionary["NOK_IN_CAPS"] : LanguageSpecificResourceLoader.Dictionary["OK_IN_CAPS"]).ToString();

                       // In this word only bit 7 (block 17, application faults) and bit 4 (block
                       // 16, self-test fault) are shown. A set bit reads YES.
                       val = int.Parse(result.Value[1].Value);
                       ((TextBox)DisplayBlocks[17]).Text = (((val >> 0X07 & 0X01) == 0) ? LanguageSpecificResourceLoader.Dictionary["NO_IN_CAPS"] : LanguageSpecificResourceLoader.Dictionary["YES_IN_CAPS"]).ToString();
                       ((TextBox)DisplayBlocks[16]).Text = (((val >> 0X04 & 0X01) == 0) ? LanguageSpecificResourceLoader.Dictionary["NO_IN_CAPS"] : LanguageSpecificResourceLoader.Dictionary["YES_IN_CAPS"]).ToString();

                       // Bits 0–5 fill status blocks 10–15, from generic faults to obtaining IP
                       // address. A set bit reads YES.
                       val = int.Parse(result.Value[2].Value);
                       ((TextBox)DisplayBlocks[10]).Text = (((val >> 0X00 & 0X01) == 0) ? LanguageSpecificResourceLoader.Dictionary["NO_IN_CAPS"] : LanguageSpecificResourceLoader.Dictionary["YES_IN_CAPS"]).ToString();
                       ((TextBox)DisplayBlocks[11]).Text = (((val >> 0X01 & 0X01) == 0) ? LanguageSpecificResourceLoader.Dictionary["NO_IN_CAPS"] : LanguageSpecificResourceLoader.Dictionary["YES_IN_CAPS"]).ToString();
                       ((TextBox)DisplayBlocks[12]).Text = (((val >> 0X02 & 0X01) == 0) ? LanguageSpecificResourceLoader.Dictionary["NO_IN_CAPS"] : LanguageSpecificResourceLoader.Dictionary["YES_IN_CAPS"]).ToString();
                       ((TextBox)DisplayBlocks[13]).Text = (((val >> 0X03 & 0X01) == 0) ? LanguageSpecificResourceLoader.Dictionary["NO_IN_CAPS"] : LanguageSpecificResourceLoader.Dictionary["YES_IN_CAPS"]).ToString();
                       ((TextBox)DisplayBlocks[14]).Text = (((val >> 0X04 & 0X01) == 0) ? LanguageSpecificResourceLoader.Dictionary["NO_IN_CAPS"] : LanguageSpecificResourceLoader.Dictionary["YES_IN_CAPS"]).ToString();
                       ((TextBox)DisplayBlocks[15]).Text = (((val >> 0X05 & 0X01) == 0) ? LanguageSpecificResourceLoader.Dictionary["NO_IN_CAPS"] : LanguageSpecificResourceLoader.Dictionary["YES_IN_CAPS"]).ToString();

                       ((TextBox)DisplayBlocks[18]).Text = result.Value[3].Value;
                       ((TextBox)DisplayBlocks[19]).Text = result.Value[4].Value;
                       ((TextBox)DisplayBlocks[20]).Text = result.Value[5].Value;
                       ((TextBox)DisplayBlocks[21]).Text = result.Value[6].Value;
                       ((TextBox)DisplayBlocks[22]).Text = result.Value[7].Value;
                       ((TextBox)DisplayBlocks[23]).Text = result.Value[8].Value;
                       ((TextBox)DisplayBlocks[24]).Text = result.Value[9].Value;
                       ((TextBox)DisplayBlocks[25]).Text = result.Value[10].Value;
                       ((TextBox)DisplayBlocks[26]).Text = result.Value[11].Value;
                    }
                    catch (Exception ex)
                    {
                        // A value that does not parse, or a list shorter than twelve, stops the
                        // update at that point. Blocks already written keep their new text.
                        ExceptionHandler.HandleException(ex);
                    }
                }
               // The timer is restarted even when the value list is null or parsing failed, so
               // polling goes on.
               RestartTimer();
            }
            else if (result.Key.ToString() == DiagnosticsResource.GlobalNOCDiagKey || result.Key.ToString() == DiagnosticsResource.GlobalNOCReadIP)
            {
                if (result.Value != null)
                {
                    try
                    {
                        // Both the statistics read and the CoPro IP read reply under keys that are
                        // handled by matching each value's name.
                        FillParametersPanel(result);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }
                }
                // As for the status words, polling resumes whether or not the parameters could be
                // shown.
                RestartTimer();
            }
            else if (result.Key.ToString() == DiagnosticsResource.GlobalLEDState)
            {
                if (result.Value != null)
                {
                    // LED replies restart the separate LED timer, not the data timer.
                    ProcessLEDRequest(result);
                }
                RestartLEDTimer();
            }
        }

        /// <summary>
        /// Modify the parameters available in the parameters title
        /// </summary>
        /// <param name="result">Parameters read</param>
        private void FillParametersPanel(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            // Entries are matched by name, not position. Unknown names are ignored, and a name
            // that appears twice leaves the last value shown.
            foreach (var items in result.Value)
            {
                switch (items.Key)
                {
                    case "IPAddress":
                        FillTextBoxValue(0, items.Value);
                        break;
                    case "HostName":
                        FillTextBoxValue(1, items.Value);
                        break;
                    case "SubnetMask":
                        FillTextBoxValue(2, items.Value);
                        break;
                    case "MacAddress":
                        FillTextBoxValue(3, items.Value);
                        break;
                    // The gateway goes to block 4, the single value in the third parameters
                    // column.
                    case "Gateway":
                        ((TextBox)DisplayBlocks[4]).Text = items.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// Find the Textbox and fill it with the value
        /// </summary>
        /// <param name="index">Index of hte display block</param>
        /// <param name="value">Value to be filled.</param>
        private void FillTextBoxValue(int index, string value)
        {
            ((TextBox)DisplayBlocks[index]).Text = value;
        }

        /// <summary>
        /// Find the address from Localaddress and check the id and required length
        /// </summary>
        private void ReadNOEDiagInfo()
        {
            // The two lists run in parallel: entry i of subBlockLength gives the data type read at
            // address i.
            List<string> blockStartAddress = new List<string>();
            List<string> subBlockLength = new List<string>();

            //import memory
            blockStartAddress.Add(_ethBmxImpAddress.ToString("X8"));

            //export memory
            blockStartAddress.Add((_ethBmxExpAddress + 4).ToString("X8"));
            // Export words are read at offsets +4, +6 and then +12 to +28 in steps of 2, eleven in
            // all. Each is written as eight hex digits, so export base 0x1000 gives "00001004" and
            // "00001006".
            blockStartAddress.Add((_ethBmxExpAddress + 6).ToString("X8"));
            blockStartAddress.Add((_ethBmxExpAddress + 12).ToString("X8"));
            blockStartAddress.Add((_ethBmxExpAddress + 14).ToString("X8"));
            blockStartAddress.Add((_ethBmxExpAddress + 16).ToString("X8"));
            blockStartAddress.Add((_ethBmxExpAddress + 18).ToString("X8"));
            blockStartAddress.Add((_ethBmxExpAddress + 20).ToString("X8"));
            blockStartAddress.Add((_ethBmxExpAddress + 22).ToString("X8"));
            blockStartAddress.Add((_ethBmxExpAddress + 24).ToString("X8"));
            blockStartAddress.Add((_ethBmxExpAddress + 26).ToString("X8"));
            blockStartAddress.Add((_ethBmxExpAddress + 28).ToString("X8"));

            // Twelve entries of the word type, one for each address above.
            for (var i = 0; i < 12; i++)
            {
                subBlockLength.Add("" + DataType.Word);
            }

            // The reply is tagged GlobalNOCDiagKeyStatus, which sends it to the bit-decoding
            // branch of HandleCommunicationResult.
            HandleRequest.GetMultipleValues(blockStartAddress, subBlockLength, DiagnosticsResource.AppID, DiagnosticsResource.GlobalNOCDiagKeyStatus);
        }

        /// <summary>
        /// Resets Counters on demand
        /// </summary>
        public override void ResetCounters()
        {
            // Only rack and slot from the bus-level lookup are used here.
            ushort drop, bus, rack, slot, subslot;
            FindBusLevelInformation(out bus, out drop, out rack, out slot, out subslot);
            // The reset goes to the channel from the export group, not to a value returned by
            // FindBusLevelInformation. 0X06 is the command code sent to the module.
            HandleRequest.WriteCommand(rack, slot, _channelNumber, 0X06);
        }
        /// <summary>
        /// Fill data into respective elements.
        /// </summary>
        protected override void FillData()
        {
            // Collapsed pages issue no requests, which matches HandleCommunicationResult ignoring
            // replies while collapsed.
            if (IsCollapsed) return;
            // Display blocks are created on the first fill with room for all 28 entries used by
            // the handlers.
            if (DisplayBlocks == null) InitializeDisplayBoxes(MaxEntries);
            // RequestCounter is raised to 2 only on the path that also issues the statistics read.
            RequestCounter = 1;
            ushort drop, bus, rack, slot, subslot;
            FindBusLevelInformation(out bus, out drop, out rack, out slot, out subslot);

            // The LED state is requested on every pass, apart from the parameter and diagnostic
            // reads.
            SendLEDRequest();

            // CoPro requests read the IP data through rack, slot and the export group's channel.
            // Other requests read Ethernet statistics.
            if (!_isRequestFromCoPro)
            {
                RequestCounter = 2;
                HandleRequest.ReadEthernetStatistics(DiagnosticsResource.GlobalNOCDiagKey);
            }
            else
            {
                HandleRequest.ReadEthernetIP(rack, slot, _channelNumber, DiagnosticsResource.GlobalNOCReadIP);
            }
            
            // The diagnostic words can only be addressed once both base addresses were found in
            // FetchAddress.
            if (_ethBmxExpAddress == 0 || _ethBmxImpAddress == 0)
            {
                return;
            }
            // Once the IO exchange time limit is reached, an IO exchange is sent first. Its reply
            // calls ReadNOEDiagInfo, so the status words are read either way, only later.
            if (IsIOExchangeTimeLimitReached())
            {
                FindBusLevelInformation(out bus, out drop, out rack, out slot, out subslot);
                HandleRequest.IOExchange(bus, drop, rack, slot, subslot, DiagnosticsResource.IOExchange);
            }
            else
            {
                ReadNOEDiagInfo();
            }
        }
    }
}
