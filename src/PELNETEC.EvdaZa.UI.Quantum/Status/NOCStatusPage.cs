/*
 * Builds and refreshes a diagnostics status page for an Ethernet device in a rack, laid out as
 * three display bodies: configuration fields, a per-port statistics grid and a reset-counters
 * entry. The constructor sets the layout and the header text, calls CreateStatusPage and starts
 * DataFetchTimer. FillData creates the text boxes when DisplayBlocks is still null, then SetValue
 * sends one global Ethernet read and five port reads through HandleRequest. Replies reach
 * HandleCommunicationResult, which routes each one by its key either to the configuration boxes or
 * to FillPortStatiscticsValues, then calls RestartTimer. All of these methods share a fixed
 * DisplayBlocks layout: indices 0 to 8 hold configuration values and 9 to 83 hold the port
 * statistics.
 */
using System.Windows.Controls;
using System.Windows.Media;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Resources.Quantum;
using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.UI.Quantum.Resources;
using PELNETEC.EvdaZa.UIAbstraction;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using System;

namespace PELNETEC.EvdaZa.UI.Quantum.Status
{
    /// <summary>
    /// Both FillData and HandleCommunicationResult do nothing while IsCollapsed is true, so a
    /// collapsed page sends no requests and ignores any replies that arrive.
    /// </summary>
    public sealed class NOCStatusPage : UI.Common.Status.StatusPageBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="NOCStatusPage"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="rackNumber">The rack number.</param>
        public NOCStatusPage(ILayoutElement data, string rackNumber)
            :base (data, rackNumber)
        {
            TypeOfDevice = DeviceType.EtherNet;
            ElementData = data;
            RackNumber = rackNumber;
            // 84 covers the nine configuration boxes plus a grid of 15 rows by 5 ports: 9 + 15 * 5
            // = 84.
            MaxEntries = 84;
                      
            // The node's Ref attribute starts the title. busDropNumber[0] is shown as the bus and
            // busDropNumber[1] as the drop.
            string type = ((ILayoutDataInfoManupulator)ElementData).NodeInfo[DiagnosticsAttribute.Ref.ToString()];
            string[] busDropNumber = DiagnosticsResource.FindBusDropNumber(data);
            string slotNumber = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)ElementData).NodeInfo, DiagnosticsAttribute.Slot_Number);

            // Produces a title of the form "type : Bus b Drop d Rack r Slot s", with each word
            // looked up in the language dictionary.
            HeaderText = type + " : " + LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Bus] + " " + busDropNumber[0]
                + " " + LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Drop] + " " + busDropNumber[1] + " "
                + LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Rack] + " " + RackNumber + " "
                + LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Slot] + " " + slotNumber;

            // The third body, reset counters, has no header, so its entry is null and its
            // IsHeaderOnTop value is false. These arrays are indexed by body in the same order,
            // three entries for NumOfDisplayBody = 3.
            DisplayBodyHeader = new string[] { LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Ethernet_Configuration].ToString(),
                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Port_Statistics].ToString(),
                null
            };
            NumOfDisplayBody = 3;
            IsHeaderOnTop = new bool[] { true, true, false };

            // Only the first two bodies get a background: the header brush goes to the
            // configuration body and the body brush to the statistics body.
            DisplayBodyBrush = new Brush[] { CommonResourceLoader.Dictionary[DiagnosticsResource.StatusHeaderBackground] as Brush,
                CommonResourceLoader.Dictionary[DiagnosticsResource.StatusBodyBackground] as Brush, null};
            DisplayBodyBorderBrush = null;
            // Opaque mid grey with RGB 128, 128, 128.
            DisplayColumnSeparatorBrush = new Brush[] { 
                new SolidColorBrush(Color.FromArgb(byte.MaxValue, (byte)128, (byte)128, (byte)128))};

            // Every layout property above is assigned before CreateStatusPage receives this page,
            // and the timer starts only after that.
            CreateStatusPage(this);

            DataFetchTimer.Start();
        }

        #endregion

        #region StatusPage Members
        
        /// <summary>
        /// Styles a text block by comparing its text with known labels; the first matching test
        /// wins. Text in Labels(1, 1) or Labels(2, 1) turns white, and the first two body headers
        /// become bold. Text in Labels(1, 2) is right-aligned, except text equal to its elements 1
        /// to 5, which is left-aligned and bold. All other text is black.
        /// </summary>
        protected override void InitializeTextProperty(TextBlock t)
        {
            if (Labels(1, 1).Contains(t.Text) || Labels(2, 1).Contains(t.Text))
            {
                t.Foreground = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue));
            }
            else if (t.Text == DisplayBodyHeader.GetValue(0) as string || t.Text == DisplayBodyHeader.GetValue(1) as string)
            {
                t.FontWeight = FontWeights.Bold;
            }
            else if (Labels(1, 2).Contains(t.Text))
            {
                t.HorizontalAlignment = HorizontalAlignment.Right;
                if (Labels(1, 2)[1] == t.Text || Labels(1, 2)[2] == t.Text || Labels(1, 2)[3] == t.Text
                        || Labels(1, 2)[4] == t.Text || Labels(1, 2)[5] == t.Text)
                {
                    t.HorizontalAlignment = HorizontalAlignment.Left;
                    t.FontWeight = FontWeights.Bold;
                }
            }
            else
            {
                t.Foreground = new SolidColorBrush(Color.FromArgb(byte.MaxValue, (byte)0, (byte)0, (byte)0));
            }
        }

        /// <summary>
        /// Returns label texts by body and column, and null for any other combination. Body 2
        /// column 1 starts with six heading strings: a blank, the internal port and ports 1 to 4,
        /// indented with spaces and without colons. The 15 statistic names follow, each ending in a
        /// colon.
        /// </summary>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1:
                    switch (colnum)
                    {
                        case 1:
                            return new string[]{LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Status].ToString() + ":", 
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Reference].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Rack].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Slot].ToString() + ":"};
                        case 2:
                            return new string[]{LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Host_name].ToString() + ":", 
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.MAC_Address].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.IP_Address].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Subnet_mask] + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Gateway] + ":"};
                        default:
                            return null;
                    }
                case 2:
                    switch (colnum)
                    {
                        case 1:
                            return new string[]{" ", 
                                "  " + LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Internal_Port] + "",
                                "       " + LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Port] + "1",
                                "       " + LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Port] + "2",
                                "       " + LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Port] + "3",
                                "       " + LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Port] + "4",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Interface_label].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Speed_Operational].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Duplex_Operational].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Frames_tramsit_OK].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Frames_received_OK].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Collisions].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Excessive_Collisions].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Late_Collision].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.CRC_Errors].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Number_Bytes_Received].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Number_Inbound_Packets_Error].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Number_Inbound_Packets_Discard].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Number_Bytes_Sent].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Number_Outbound_Packets_Error].ToString() + ":",
                                LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Number_Outbound_Packets_Discard].ToString() + ":"};
                        default:
                            return null;
                    }
                case 3:
                    return new string[]{LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Reset_Counters].ToString()};
            }
            return null;
        }

        /// <summary>
        /// Body 1 has two columns and bodies 2 and 3 have one each. An unknown body returns -1.
        /// </summary>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1:
                    return 2;
                case 2:
                    return 1;
                case 3:
                    return 1;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// The counts match the DisplayBlocks layout. Body 1 column 1 has 4 rows (boxes 0 to 3) and
        /// column 2 has 5 rows (boxes 4 to 8), while body 2 has the 15 statistic rows. Other
        /// columns of body 2 fall through the break and return -1, like any other unknown
        /// combination.
        /// </summary>
        protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1:
                    switch (colNum)
                    {
                        case 1:
                            return 4;
                        case 2:
                            return 5;
                        default:
                            return -1;
                    }
                case 2:
                    switch (colNum)
                    {
                        case 1:
                            return 15;
                    }
                    break;
                case 3:
                    switch (colNum)
                    {
                        case 1:
                            return 1;
                        default:
                            return -1;
                    }
            }
            return -1;
        }

        /// <summary>
        /// A port reply has a key of ReadPort followed by the port digit, and the global reply has
        /// the key GlobalNOCDiagKey. Either branch calls RestartTimer even when Value is null.
        /// Replies with any other key are ignored.
        /// </summary>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            if (!IsCollapsed)
            {
                if (result.Key.ToString().Contains(DiagnosticsResource.ReadPort))
                {
                    if (result.Value != null)
                    {
                        try
                        {
                            string str = result.Key.ToString();
                            // The port number is the key's last character, so only single-digit
                            // ports round-trip: the key ReadPort + 3 gives i = 3.
                            int i = int.Parse(str.Substring(str.Length - 1, 1));

                            FillPortStatiscticsValues(i, result);
                        }
                        catch (Exception e)
                        {
                            // A parse or indexing failure goes to ExceptionHandler instead of
                            // propagating, so RestartTimer below still runs.
                            ExceptionHandler.HandleException(e);
                        }
                    }
                    RestartTimer();
                }
                else if (result.Key.ToString() == DiagnosticsResource.GlobalNOCDiagKey)
                {
                    if (result.Value != null)
                    {
                        foreach (KeyValuePair<string, string> pair in result.Value)
                        {
                            switch (pair.Key)
                            {
                                case "BoardStatus":
                                    // BoardStatus arrives as hex bytes separated by spaces. They
                                    // are joined, parsed as one hex number, and bit 8 sets the
                                    // state. Example: "01 00" becomes 0x100 = 256, and (256 >> 8)
                                    // & 1 = 1, so Running is shown in green. "00 FF" gives 0, so
                                    // Stopped is shown in red.
                                    int boardStatus = int.Parse(String.Concat(pair.Value.Split(' ')), System.Globalization.NumberStyles.HexNumber);
                                    int b = (boardStatus >> 8) & 1;
                                    if (b == 0)
                                    {
                                        ((TextBox)DisplayBlocks[0]).Text = LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Stopped].ToString();
                                        ((TextBox)DisplayBlocks[0]).Foreground = new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, (byte)0, (byte)0));
                                    }
                                    else
                                    {
                                        ((TextBox)DisplayBlocks[0]).Text = LanguageSpecificResourceLoader.Dictionary[DiagnosticsResource.Running].ToString();
                                        ((TextBox)DisplayBlocks[0]).Foreground = new SolidColorBrush(Color.FromArgb(byte.MaxValue, (byte)0, (byte)128, (byte)0));
                                    }
                                    break;
                                case "IPAddress":
                                    string[] ipaddress = null;
                                    if (pair.Value != null)
                                    {
                                        // The address is split on dots and box 6 is rebuilt from
                                        // the first four parts.
                                        ipaddress = pair.Value.Split('.');
                                        ((TextBox)DisplayBlocks[6]).Text = ipaddress[0] + "." + ipaddress[1] + "." + ipaddress[2] + "." + ipaddress[3];
                                    }
                                    break;
                                // The MAC address, subnet mask, gateway and host name go unchanged
                                // into boxes 5, 7, 8 and 4, matching the order of the body 1
                                // column 2 labels.
                                case "MacAddress":
                                    ((TextBox)DisplayBlocks[5]).Text = pair.Value;
                                    break;
                                case "SubnetMask":
                                    ((TextBox)DisplayBlocks[7]).Text = pair.Value;
                                    break;
                                case "Gateway":
                                    ((TextBox)DisplayBlocks[8]).Text = pair.Value;
                                    break;
                                case "HostName":
                                    ((TextBox)DisplayBlocks[4]).Text = pair.Value;
                                    break;
                            }
                        }
                    }
                    RestartTimer();
                }
            }
        }

        /// <summary>
        /// RequestCounter is set to 6 to match the requests issued here: one Ethernet read plus
        /// five port reads. Each port read is keyed ReadPort plus the port index, so
        /// HandleCommunicationResult can recover the port from the last character.
        /// </summary>
        private void SetValue()
        {
            RequestCounter = 6;

            HandleRequest.ReadEthernetStatistics(DiagnosticsResource.GlobalNOCDiagKey);
            for (int i = 0; i < 5; ++i)
            {
                HandleRequest.ReadPortStatistics(i.ToString(), DiagnosticsResource.ReadPort + i); 
            }
        }

        /// <summary>
        /// Boxes are created only when DisplayBlocks is null. At that point the fixed boxes 1 to 3
        /// get the reference, the rack number and the Pos attribute. Every call then replaces
        /// Values with a new empty array and sends a new round of requests.
        /// </summary>
        protected override void FillData()
        {
            if (!IsCollapsed)
            {
                if (DisplayBlocks == null)
                {
                    InitializeDisplayBoxes(MaxEntries);

                    ((TextBox)DisplayBlocks[1]).Text = ((ILayoutDataInfoManupulator)ElementData).NodeInfo[DiagnosticsAttribute.Ref.ToString()];
                    ((TextBox)DisplayBlocks[2]).Text = RackNumber;
                    ((TextBox)DisplayBlocks[3]).Text = ((ILayoutDataInfoManupulator)ElementData).NodeInfo[DiagnosticsAttribute.Pos.ToString()];
                }
                Values = new string[MaxEntries];
                SetValue();
            }
        }

        /// <summary>
        /// Clears the statistics of ports 0 to 4, the same range SetValue reads.
        /// </summary>
        public override void ResetCounters()
        {
            for (int i = 0; i < 5; ++i)
            {
                HandleRequest.ClearPortStatistics(i.ToString());
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Writes one port's 15 values into its grid column. Because a and index advance together,
        /// the box index is 9 + portNumber + 5 * index, which lays out 15 rows of 5 ports row by
        /// row. Port 2, row 3 lands at 9 + 2 + 3 + 12 = 26, and the largest index, port 4 row 14,
        /// is 83.
        /// </summary>
        private void FillPortStatiscticsValues(int portNumber, KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            // Row 0 is the port heading. Port 0 always shows "Internal Port". Other ports show the
            // first four characters of the reply value, a space, and the value's last digit minus
            // one, so a value ending in 3 is shown with 2. Rows 1 to 14 copy
            // result.Value[index].Value unchanged.
            int a = 0;
            for (int index = 0; index < 15; ++index, ++a)
            {
                ((TextBox)DisplayBlocks[portNumber + index + 9 + a * 4]).Text =
                    index == 0 ? portNumber == 0 ? "Internal Port" : result.Value[index].Value.Substring(0, 4) + " " + (int.Parse(result.Value[index].Value.Substring(result.Value[index].Value.Length - 1, 1)) - 1).ToString()
                    :
                    result.Value[index].Value
                    ;
            }
        }
        #endregion
    }
}
