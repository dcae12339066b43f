/*
 * Shows an Ethernet (NOE) module's diagnostics as a status page with three display bodies: a
 * header with identity and network settings, a three-column table of transmit, receive and error
 * counters, and a one-entry body labelled with the reset-counter text. The constructor sets
 * brushes, header text and body count, then calls CreateStatusPage and starts DataFetchTimer.
 * GetLabels, GetNumOfColumnsInDisplayBody and GetNumOfElementInColumn describe the layout, and
 * their counts fix the DisplayBlocks indices written later. FillData fills the fixed identity
 * fields once and sends a statistics read under GlobalNOCDiagKey. HandleCommunicationResult copies
 * each returned field into its TextBox by fixed index and restarts the timer.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.UI.Quantum.Resources;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Common;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using PELNETEC.EvdaZa.Resources.Quantum;
using PELNETEC.EvdaZa.Communication;

namespace PELNETEC.EvdaZa.UI.Quantum.Status
{
    /// <summary>
    /// Status page for one NOE module at a given rack; the DisplayBlocks index of every value field
    /// is fixed by the per-column element counts defined below.
    /// </summary>
    public sealed class NOEStatusPage : UI.Common.Status.StatusPageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NOEStatusPage"/> class.
        /// </summary>
        public NOEStatusPage(ILayoutElement data, String rackNumber)
            : base(data, rackNumber)
        {
            // Tags the page with the NOE device type and keeps the node data and rack number,
            // which the header text and FillData read later.
            TypeOfDevice = DeviceType.NOE;
            ElementData = data;
            RackNumber = rackNumber;
            // 27 equals the sum of the element counts from GetNumOfElementInColumn: 5 + 5 in the
            // header, 6 + 5 + 5 in the table, and 1 in the last body. Changing any count means
            // changing this value and every DisplayBlocks index used below.
            MaxEntries = 27;           

            // One background brush per display body, in body order: the header background for body
            // 1 and the plain body background for the table and the reset body.
            DisplayBodyBrush = new Brush[3] {
                  CommonResourceLoader.Dictionary["StatusHeaderBackground"] as Brush, 
                  CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush, 
                  CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush
              };

            // No border brush is set for the display bodies.
            DisplayBodyBorderBrush = null;


            // A single mid-grey brush (128, 128, 128) is given for column separators.
            DisplayColumnSeparatorBrush = new Brush[1]
            {
                 new SolidColorBrush(Color.FromArgb(255, 128, 128, 128))
            };

            // Each of the three bodies gets an empty title and the header-on-top flag, so the only
            // visible titles are the section labels returned by GetLabels.
            DisplayBodyHeader = new string[3] { "", "", "" };
            IsHeaderOnTop = new bool[3] { true, true, true };

            // Creating Header Display            
            String devRef = ElementData.NodeInfo["Ref"];
            // The result is read as [0] = bus number and [1] = drop number when the header line is
            // built.
            String[] busdrop = DiagnosticsResource.FindBusDropNumber(data);
            // Uses the drop-description attribute as the slot text when the node has one; if the
            // lookup returns null, the node's "Pos" value is used instead.
            String dropDetail = DiagnosticsResource.IsAttributePresent(ElementData.NodeInfo, DiagnosticsAttribute.DropDescription);
            if (dropDetail == null)
                dropDetail = ElementData.NodeInfo["Pos"];
            // Joins the localized words with the values. For example, Ref "NOE1", bus "1", drop
            // "2", rack "3" and slot "4" give "NOE1 : Bus 1 Drop 2 Rack 3 Slot 4" in English.
            HeaderText = devRef + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busdrop[0] + " "
               + LanguageSpecificResourceLoader.Dictionary["Drop"] + " " + busdrop[1] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " "
               + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + dropDetail;

            // Set after the brush, header and count fields and before CreateStatusPage, so all of
            // these values are assigned when the page is built.
            NumOfDisplayBody = 3;

            // Creates status page
            CreateStatusPage(this);

            // Start timer to perform periodic display data fetch
            DataFetchTimer.Start();
        }

        /// <summary>
        /// Initializes the text property.
        /// </summary>
        /// <param name="t">The t.</param>
        protected override void InitializeTextProperty(TextBlock t)
        {
            // Set Labels TextBlock
            if (Labels(1, 1).Contains(t.Text) || Labels(2, 1).Contains(t.Text))
            {
                // The header labels sit on the header background and are drawn in white.
                t.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            }
            else if (t.Text == LanguageSpecificResourceLoader.Dictionary["Transmit_Statistics"].ToString()
               || t.Text == LanguageSpecificResourceLoader.Dictionary["Receive_Statistics"].ToString()
               || t.Text == LanguageSpecificResourceLoader.Dictionary["Functioning_Errors"].ToString())
            {
                // Section titles are matched against the same ToString() values, with no colon,
                // that GetLabels puts first in each table column. They are bolded and keep their
                // default colour.
                t.FontWeight = FontWeights.Bold;
            }
            else
            {
                // Every other text block, including the blank spacer entries, is drawn in black.
                t.Foreground = new SolidColorBrush(Color.FromArgb(255, 000, 000, 000));
            }
        }


        /// <summary>
        /// resets all counters.
        /// </summary>
        public override void ResetCounters()
        {
            // Requests a clear of the module's Ethernet counters with a null key. The new counter
            // values appear once a later ReadEthernetStatistics reply arrives.
            HandleRequest.ClearEthernetStatistics(null);
        }


        /// <summary>
        /// Returns the label column for a given body and column, or null for any combination that
        /// is not defined. Each table column starts with a section title and an empty spacer, so it
        /// has two more labels than value fields (8 labels for 6 values, 7 for 5).
        /// </summary>
        protected override String[] GetLabels(int colnum, int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                // Column 1 labels the fields at DisplayBlocks 0–4 (status, reference, rack, slot,
                // speed), and column 2 labels those at 5–9 (host name, MAC, IP, subnet mask,
                // gateway).
                case 1:    //Header body
                    switch (colnum)
                    {
                        case 1:
                            return new String[5] {LanguageSpecificResourceLoader.Dictionary["Status"] + ":", 
                                                  LanguageSpecificResourceLoader.Dictionary["Reference"] + ":",
                                                  LanguageSpecificResourceLoader.Dictionary["Rack"] + ":", 
                                                  LanguageSpecificResourceLoader.Dictionary["Slot"] + ":",
                                                  LanguageSpecificResourceLoader.Dictionary["Transmit_Speed"] + ":"};
                        case 2:
                            return new String[5] {LanguageSpecificResourceLoader.Dictionary["Host_name"] + ":",
                                                  LanguageSpecificResourceLoader.Dictionary["MAC_Address"] + ":",
                                                  LanguageSpecificResourceLoader.Dictionary["IP_Address"] + ":", 
                                                  LanguageSpecificResourceLoader.Dictionary["Subnet_mask"]+ ":",
                                                  LanguageSpecificResourceLoader.Dictionary["Gateway"]+ ":"};
                        default:
                            return null;
                    }

                // The title entries use ToString() without a colon so that InitializeTextProperty
                // can recognise them by exact text match.
                case 2:    //Body with tabular data -- NOEStatistics table
                    switch (colnum)
                    {
                        case 1:
                            // The six counter labels here line up with DisplayBlocks 10–15.
                            return new String[8] {LanguageSpecificResourceLoader.Dictionary["Transmit_Statistics"].ToString(),
                                                  "",
                                                  LanguageSpecificResourceLoader.Dictionary["Transmits"] + ":",
                                                  LanguageSpecificResourceLoader.Dictionary["Transmit_Retries"]+ ":", 
                                                  LanguageSpecificResourceLoader.Dictionary["Lost_Carrier"]+ ":", 
                                                  LanguageSpecificResourceLoader.Dictionary["Late_collision"]+ ":", 
                                                  LanguageSpecificResourceLoader.Dictionary["Transmit_Buffer_Errors"]+ ":", 
                                                  LanguageSpecificResourceLoader.Dictionary["Silo_Underflow"]+ ":"}; 
                        case 2:
                            // The five counter labels here line up with DisplayBlocks 16–20.
                            return new String[7]  {LanguageSpecificResourceLoader.Dictionary["Receive_Statistics"].ToString(),
                                                   "",
                                                   LanguageSpecificResourceLoader.Dictionary["Receives"] + ":",
                                                   LanguageSpecificResourceLoader.Dictionary["Framing_Errors"] + ":", 
                                                   LanguageSpecificResourceLoader.Dictionary["Overflow_Errors"] + ":", 
                                                   LanguageSpecificResourceLoader.Dictionary["CRC_Errors"] + ":", 
                                                   LanguageSpecificResourceLoader.Dictionary["Receive_Buffer_Errors"] + ":"};
                        case 3:
                            // The five labels here line up with DisplayBlocks 21–25.
                            return new String[7]  {LanguageSpecificResourceLoader.Dictionary["Functioning_Errors"].ToString(),
                                                   "",
                                                   LanguageSpecificResourceLoader.Dictionary["Missed_Packets"]+ ":", 
                                                   LanguageSpecificResourceLoader.Dictionary["Collision_Errors"]+ ":", 
                                                   LanguageSpecificResourceLoader.Dictionary["Transmit_timeouts"] + ":",
                                                   LanguageSpecificResourceLoader.Dictionary["Memory_Errors"] + ":", 
                                                   LanguageSpecificResourceLoader.Dictionary["Net_interface_Restarts"] + ":"};
                        default: return null;
                    }
                // Any column number gives the single reset label, since this body has only one
                // column.
                case 3:
                    return new string[1] {LanguageSpecificResourceLoader.Dictionary["Reset_Counter"].ToString()};
            }
            return null;
        }


        /// <summary>
        /// Column count per body: 2 for the header, 3 for the statistics table and 1 for the reset
        /// body; -1 marks an unknown body.
        /// </summary>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1:
                    return 2;
                case 2:
                    return 3;
                case 3:
                    return 1;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Value-field counts per column, excluding the title and spacer labels. Running totals
        /// give the index ranges 0–4, 5–9, 10–15, 16–20, 21–25 and 26. Any unknown body or column
        /// gives -1.
        /// </summary>
        protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1:
                    switch (colNum)
                    {
                        case 1:
                            return 5;
                        case 2:
                            return 5;
                        default:
                            return -1;
                    }
                case 2:
                    switch (colNum)
                    {
                        case 1:
                            return 6;
                        case 2:
                            return 5;
                        case 3:
                            return 5;
                        default:
                            return -1;
                    }
                case 3:
                    switch (colNum)
                    {
                        case 1:
                            return 1;
                    }
                    return -1;
            }
            return -1;
        }


        /// <summary>
        /// Handles a communication reply only while the page is expanded and only when its key is
        /// GlobalNOCDiagKey, the key FillData sends. Each recognised field name is written to its
        /// fixed TextBox, and unknown names are skipped.
        /// </summary>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<String, String>>> result)
        {
            if (!IsCollapsed)
            {
                if (result.Key.ToString() == DiagnosticsResource.GlobalNOCDiagKey)
                {
                    if (result.Value != null)
                    {
                        foreach (KeyValuePair<String, String> pair in result.Value)
                        {
                            switch (pair.Key)
                            {
                                // BoardStatus is a hex string that may contain spaces. For
                                // example, "01 10" becomes "0110", which is 0x110 or 272. Any
                                // non-hex text makes Int32.Parse throw.
                                case "BoardStatus":
                                    int statusWord = System.Int32.Parse(string.Concat(pair.Value.Split(' ')), System.Globalization.NumberStyles.HexNumber);


                                    // Tracing 0x110: shifting right by 8 gives 1, so the status
                                    // field at index 0 shows Running in green. A 0 in that bit
                                    // shows Stopped in red.
                                    int stopBit = (statusWord >> 8) & 0x0001; //Bit 8 of boardStatus gives the run state. 0 is Stopped.
                                    if (stopBit == 0)
                                    {
                                        (DisplayBlocks[0] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["Stopped"].ToString();
                                        (DisplayBlocks[0] as TextBox).Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 000, 000));
                                    }
                                    else
                                    {
                                        (DisplayBlocks[0] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["Running"].ToString();
                                        (DisplayBlocks[0] as TextBox).Foreground = new SolidColorBrush(Color.FromArgb(255, 000, 128, 000));
                                    }

                                    // Tracing 0x110 again: shifting right by 4 gives 0x11, whose
                                    // low bit is 1, so index 4 shows "100 MB".
                                    int speedBit = (statusWord >> 4) & 0x0001; //4th bit of boardstatus is Speed. 0 is 10 mb, 1 is 100 mb.
                                    (DisplayBlocks[4] as TextBox).Text = (speedBit == 0) ? "10 MB" : "100 MB";

                                    // Each continue moves on to the next pair in the foreach loop.
                                    continue;

                                // The restart counter goes to index 25, the last table field,
                                // labelled Net_interface_Restarts.
                                case "ChipRestartCount":
                                    (DisplayBlocks[25] as TextBox).Text = pair.Value;
                                    continue;

                                case "CollisionTransmitFailure":
                                    (DisplayBlocks[11] as TextBox).Text = pair.Value;
                                    continue;

                                case "CRCErrors":
                                    (DisplayBlocks[19] as TextBox).Text = pair.Value;
                                    continue;

                                case "FramingErrors":
                                    (DisplayBlocks[17] as TextBox).Text = pair.Value;
                                    continue;

                                case "IPAddress":
                                    (DisplayBlocks[7] as TextBox).Text = pair.Value;
                                    continue;

                                // The jabber count is shown in the field labelled
                                // Transmit_timeouts (index 23).
                                case "JabberFailureCount":
                                    (DisplayBlocks[23] as TextBox).Text = pair.Value;
                                    continue;

                                case "LateCollision":
                                    (DisplayBlocks[13] as TextBox).Text = pair.Value;
                                    continue;

                                case "LostCarrier":
                                    (DisplayBlocks[12] as TextBox).Text = pair.Value;
                                    continue;

                                case "MacAddress":
                                    (DisplayBlocks[6] as TextBox).Text = pair.Value;
                                    continue;

                                case "OverflowErrors":
                                    (DisplayBlocks[18] as TextBox).Text = pair.Value;
                                    continue;

                                case "ReceiveBufferErrors":
                                    (DisplayBlocks[20] as TextBox).Text = pair.Value;
                                    continue;

                                case "ReceiveInterrupt":
                                    (DisplayBlocks[16] as TextBox).Text = pair.Value;
                                    continue;

                                case "ReceiveMissedPacketErrors":
                                    (DisplayBlocks[21] as TextBox).Text = pair.Value;
                                    continue;

                                // The "Reserved" value is shown in the field labelled
                                // Memory_Errors (index 24).
                                case "Reserved":
                                    (DisplayBlocks[24] as TextBox).Text = pair.Value;
                                    continue;

                                case "SiloUnderflow":
                                    (DisplayBlocks[15] as TextBox).Text = pair.Value;
                                    continue;

                                // The total collision count goes to the Collision_Errors field
                                // (index 22), while CollisionTransmitFailure goes to
                                // Transmit_Retries (index 11).
                                case "TotalCollisions":
                                    (DisplayBlocks[22] as TextBox).Text = pair.Value;
                                    continue;

                                case "TransmitBufferErrors":
                                    (DisplayBlocks[14] as TextBox).Text = pair.Value;
                                    continue;

                                // The transmit and receive interrupt counts fill the Transmits
                                // (10) and Receives (16) fields.
                                case "TransmitInterrupt":
                                    (DisplayBlocks[10] as TextBox).Text = pair.Value;
                                    continue;

                                case "SubnetMask":
                                    (DisplayBlocks[8] as TextBox).Text = pair.Value;
                                    continue;

                                case "Gateway":
                                    (DisplayBlocks[9] as TextBox).Text = pair.Value;
                                    continue;

                                case "HostName":
                                    (DisplayBlocks[5] as TextBox).Text = pair.Value;
                                    continue;
                            }
                        }
                    }
                    // Runs for every reply with the matching key, including one whose value list
                    // is null. A reply with any other key does not restart the timer.
                    RestartTimer();
                }
            }
        }

        /// <summary>
        /// Runs only while the page is expanded. The first call creates the 27 display boxes and
        /// writes the fields that never change; each call then sends a new statistics request.
        /// </summary>
        protected override void FillData()
        {
            {
                if (!IsCollapsed)
                {
                    if (DisplayBlocks == null)
                    {
                        // Index 1 holds the node's "Ref", index 2 the rack number and index 3 the
                        // raw "Pos". The slot field therefore always shows "Pos", even when the
                        // header text used the drop description.
                        InitializeDisplayBoxes(MaxEntries);
                        (DisplayBlocks[1] as TextBox).Text = ElementData.NodeInfo["Ref"];
                        (DisplayBlocks[2] as TextBox).Text = RackNumber;
                        (DisplayBlocks[3] as TextBox).Text = ElementData.NodeInfo["Pos"];
                    }
                    // The reply comes back asynchronously through HandleCommunicationResult under
                    // this same key, and that is where the values are shown.
                    HandleRequest.ReadEthernetStatistics(DiagnosticsResource.GlobalNOCDiagKey);
                }
            }
        }
    }
}
