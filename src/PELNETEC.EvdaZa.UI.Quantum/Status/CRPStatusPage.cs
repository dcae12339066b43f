/*
 * Builds and refreshes a WPF status page for a Quantum remote I/O communication module, in one of
 * two layouts chosen once in the constructor: classic remote I/O, or Ethernet remote I/O when the
 * module reference contains "140 CRP 312". The layout overrides (labels, column counts, element
 * counts and text styling) all branch on _isEthRio, so every list they return has to agree with
 * the slot indexes the handlers write. Each time FillData runs, it allocates a fresh Values array
 * of _maxEntry slots and calls SetValue. For classic pages SetValue only sends a read request; for
 * Ethernet pages it fills the identity rows directly and then requests the rest. Replies reach
 * HandleCommunicationResult under GlobalCRPStatusKey or GlobalCRPETHKey, which decodes bytes, bits
 * and bit fields from the reply strings into Values and the matching DisplayBlocks text boxes,
 * then calls RestartTimer.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.UI.Quantum.Resources;
using LanguageSpecificResourceLoader = PELNETEC.EvdaZa.Resources.Quantum.LanguageSpecificResourceLoader;
using PELNETEC.EvdaZa.Communication;

namespace PELNETEC.EvdaZa.UI.Quantum.Status
{
    /// <summary>
    /// CRP Status page
    /// </summary>
    public sealed class CRPStatusPage : UI.Common.Status.StatusPageBase
    {
        /// <summary>
        /// Per instance, so each page keeps its own variant. The layout overrides and both
        /// handlers branch on it, so it has to be settled before CreateStatusPage runs.
        /// </summary>
        private bool _isEthRio;
        /// <summary>
        /// Per instance like _isEthRio. It sets the length of Values and the number of display
        /// boxes, so it must cover the highest index either handler writes: 32 for classic remote
        /// I/O (33 entries) and 28 for Ethernet (29 entries).
        /// </summary>
        private int _maxEntry;


        /// <summary>
        /// Per instance, so each page reads its own module's text block. The Ethernet
        /// status row is built from its text.
        /// </summary>
        private TextBlock _moduleStatusTextBox;

        /// <summary>
        /// Initializes a new instance of the <see cref="CRPStatusPage"/> class.
        /// </summary>
        /// <param name="data">The Layout Element representing the Module.</param>
        /// <param name="rackNumber">The Rack number in which the module with slot number is placed.</param>
        public CRPStatusPage(ILayoutElement data,string rackNumber,TextBlock modulestatustxtbox)
            : base(data,rackNumber)
        {
            // Nothing here checks the block for null. A null block only matters later, when the
            // Ethernet branch of SetValue reads its Text to build the status row.
            _moduleStatusTextBox = modulestatustxtbox;
            TypeOfDevice = DeviceType.RIO_DRIVER;
            // ElementData, RackNumber and SlotNumber are read later by SetValue. Both branches
            // read attributes from ElementData and its first I/O group, and the Ethernet branch
            // shows RackNumber and SlotNumber as rows 1 and 2 of body 1.
            ElementData = data;
            RackNumber = rackNumber;

            // With a null element, neither the variant nor the slot is set here. _isEthRio stays
            // false, so the page takes the classic layout, and SlotNumber keeps whatever value it
            // already held.
            if (data != null)
            {
                // A null or empty Ref attribute leaves _isEthRio false and so selects the classic
                // layout.
                string crpType = data.NodeInfo["Ref"];
                if (!string.IsNullOrEmpty(crpType))
                {
                    // String.Contains is an ordinal, case-sensitive match. A reference such as
                    // "140 CRP 312 00" selects the Ethernet layout, while a lower-case or
                    // differently spaced reference falls back to classic.
                    if(crpType.Contains("140 CRP 312"))
                        _isEthRio = true;
                }
                // Pos is taken as the slot only when it is non-empty; the Ethernet page later
                // shows it in its Slot row at index 2.
                string slotNum = data.NodeInfo["Pos"];
                if (!string.IsNullOrEmpty(slotNum))
                {
                    SlotNumber = slotNum;
                }
            }

            // Each branch sets the layout arrays together, sizing DisplayBodyHeader and
            // IsHeaderOnTop to NumOfDisplayBody entries, so the per-body arrays and the body count
            // stay in step.
            if (_isEthRio)
            {
                // 29 slots cover indexes 0 to 28. The Ethernet element counts (3 and 2 in body 1,
                // then 8, 4, 8 and 4 in body 2) also total 29.
                _maxEntry = 29;
                // Neither Ethernet body has header text, so this array holds two nulls and
                // IsHeaderOnTop two falses.
                DisplayBodyHeader = new string[2];
                IsHeaderOnTop = new bool[] { false, false };
                HeaderText = LanguageSpecificResourceLoader.Dictionary["Quantum_Ethernet_Remote_I/O_Communication_Status"].ToString();
                NumOfDisplayBody = 2;
            }
            else
            {
                // The classic handler writes every slot from 0 to 32, including slot 32 last.
                // Lowering this value would make those final writes fall outside Values.
                _maxEntry = 33;
                // Only the third body has a header, placed on top. InitializeTextProperty later
                // finds that header by comparing a block's text with entry 2 of this array, an
                // entry that exists only in this three-entry layout.
                DisplayBodyHeader = new string[] { null, null, LanguageSpecificResourceLoader.Dictionary["Global_Communication"].ToString() };
                IsHeaderOnTop = new bool[] { false, false, true };
                HeaderText = LanguageSpecificResourceLoader.Dictionary["Quantum_Remote_I/O_Communication_Status"].ToString();
                NumOfDisplayBody = 3;
            }

            // Three brushes are supplied: the header background first, then the body background
            // twice. The Ethernet layout declares only two bodies.
            DisplayBodyBrush = new Brush[] { CommonResourceLoader.Dictionary["StatusHeaderBackground"] as Brush, CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush, CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush };
            DisplayBodyBorderBrush = null;
            // A single fully opaque mid-grey brush (128, 128, 128) is given for column separators.
            DisplayColumnSeparatorBrush = new Brush[] { new SolidColorBrush(Color.FromArgb(255, 128, 128, 128)) };

            // All layout fields and _isEthRio are set above this call, and the fetch timer is
            // started only after the page has been built from them.
            CreateStatusPage(this);
            DataFetchTimer.Start();
        }

        /// <summary>
        /// Initializes the text display box with default values. 
        /// </summary>
        /// <param name="t">The text display box whose display value has to be set.</param>
        protected override void InitializeTextProperty(TextBlock t)
        {
            // The style is picked purely from the block's current Text. Any block whose text
            // equals one of these strings is styled the same way, whether it holds a label or a
            // value.
            if (!_isEthRio)
            {
                // Texts found in the lists Labels returns for (1,1) and (2,1) are drawn white.
                // This test comes first, so those texts never reach the blue, bold or black
                // branches below.
                if (Labels(1, 1).Contains(t.Text) || Labels(2, 1).Contains(t.Text))
                {
                    t.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                }
                else if (t.Text == LanguageSpecificResourceLoader.Dictionary["Description"].ToString()
                         ||
                         t.Text ==
                         LanguageSpecificResourceLoader.Dictionary["LAN_Errors"].ToString())
                {
                    // Description and LAN_Errors are the first entries of body 2's two columns in
                    // GetLabels, and they are coloured dark blue (0, 0, 139).
                    t.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 139));
                }
                else if (t.Text == DisplayBodyHeader.GetValue(2) as string)
                {
                    // The body-3 header only gets bold weight; its foreground is left as it was.
                    t.FontWeight = FontWeights.Bold;
                }
                else
                {
                    // Every other text in the classic layout, labels and values alike, is reset to
                    // black.
                    t.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
                }
            }
            else
            {
                // Unlike the classic branch, the white test and the bold test below are separate
                // ifs. A text found in both sets, such as Ethernet_Status if the (2,1) list
                // contains it, ends up white and bold.
                if (Labels(1, 1).Contains(t.Text) || Labels(2, 1).Contains(t.Text))
                {
                    t.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                }
                // These four strings are the first entries of body 2's four columns in GetLabels,
                // so they act as the column headings. Texts matching none of the tests keep their
                // existing style, because this branch has no final reset to black.
                if (t.Text == LanguageSpecificResourceLoader.Dictionary["Port_Status"].ToString()
                    || t.Text == LanguageSpecificResourceLoader.Dictionary["Ethernet_Status"].ToString()
                    || t.Text == LanguageSpecificResourceLoader.Dictionary["Service_Status"].ToString()
                    || t.Text == LanguageSpecificResourceLoader.Dictionary["Ethernet_Counters"].ToString())
                {
                    t.FontWeight = FontWeights.Bold;
                }
            }
        }

        /// <summary>
        /// Gets the Labels for current Status Page menu of CPU.
        /// </summary>
        /// <param name="colnum">The Column number for which Labels has to be accecsed.</param>
        /// <param name="displayBodyNum">The display body number.</param>
        /// <returns>List of text string.</returns>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            // Returns null for any body or column number the active layout doesn't define, so
            // callers get null rather than an empty array.
            if (!_isEthRio)
            {
                switch (displayBodyNum)
                {
                    // String concatenation calls ToString on the dictionary entry, so the resource
                    // text itself must supply any spacing before "A:" or "B:".
                    case 1: switch (colnum)
                        {
                            case 1:
                                return
                                    new string[]
                                        {
                                            LanguageSpecificResourceLoader.Dictionary["Global_Status"].
                                                ToString(),
                                            LanguageSpecificResourceLoader.Dictionary["Global_Health"].
                                                ToString()
                                        };
                            case 2:
                                return
                                    new string[]
                                        {
                                            LanguageSpecificResourceLoader.Dictionary["Cable"] + "A:",
                                            LanguageSpecificResourceLoader.Dictionary["Cable"] + "B:"
                                        };
                            default: return null;
                        }
                    case 2:
                        switch (colnum)
                        {
                            case 1:
                                // Body 2's two columns each open with a heading (Description, then
                                // LAN_Errors) that InitializeTextProperty colours dark blue. Seven
                                // row labels follow the heading in each column.
                                return
                                    new string[]
                                    {
                                        LanguageSpecificResourceLoader.Dictionary["Description"].
                                            ToString(),
                                        LanguageSpecificResourceLoader.Dictionary["Cable"] + "A",
                                        LanguageSpecificResourceLoader.Dictionary["Cable"] + "B",
                                        LanguageSpecificResourceLoader.Dictionary["Startup_Errors"].
                                            ToString(),
                                        LanguageSpecificResourceLoader.Dictionary["Framing_Errors"].
                                            ToString(),
                                        LanguageSpecificResourceLoader.Dictionary["DMA_receive_Overruns"]
                                            .ToString(),
                                        LanguageSpecificResourceLoader.Dictionary[
                                            "Receive_Errors"].ToString(),
                                        LanguageSpecificResourceLoader.Dictionary[
                                            "Bad_drop_Reception"].ToString()
                                    };
                            case 2:
                                return
                                    new string[]
                                    {
                                        LanguageSpecificResourceLoader.Dictionary[
                                            "LAN_Errors"].ToString(),
                                        LanguageSpecificResourceLoader.Dictionary["Cable"] + "A",
                                        LanguageSpecificResourceLoader.Dictionary["Cable"] + "B",
                                        LanguageSpecificResourceLoader.Dictionary["Short_Frame"].
                                            ToString(),
                                        LanguageSpecificResourceLoader.Dictionary["No_EOF"].ToString
                                            (),
                                        LanguageSpecificResourceLoader.Dictionary["CRC"].
                                            ToString(),
                                        LanguageSpecificResourceLoader.Dictionary["Alignment"].
                                            ToString(),
                                        LanguageSpecificResourceLoader.Dictionary["Overruns"].
                                            ToString()
                                    };
                            default: return null;
                        }
                    case 3:
                        switch (colnum)
                        {
                            case 1:
                                // The first entries of body 3 are whitespace only, seven spaces in
                                // column 1 and three in column 2, and serve as blank placeholders
                                // ahead of the real labels.
                                return
                                    new string[]
                                        {
                                            "       ",
                                            LanguageSpecificResourceLoader.Dictionary["Cable"] + "A",
                                            LanguageSpecificResourceLoader.Dictionary["Cable"] + "B",
                                            LanguageSpecificResourceLoader.Dictionary[
                                                "Startup_Errors"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary[
                                                "Framing_Errors"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary[
                                                "DMA_receive_Overruns"].ToString()
                                        };
                            case 2:
                                return
                                    new string[]
                                        {
                                            "   ",
                                            LanguageSpecificResourceLoader.Dictionary[
                                                "Global_communication_Health"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary[
                                                "Lost_Communication_Count"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary[
                                                "Total_Retry_Count"].ToString()
                                        };
                            default: return null;
                        }
                    default: return null;
                }
            }
            else
            {
                switch (displayBodyNum)
                {
                    case 1: switch (colnum)
                        {
                            case 1:
                                // Ethernet body 1 holds identity rows: Status, Rack and Slot in
                                // column 1, and Reference and Product type in column 2. SetValue
                                // fills them in that order at indexes 0-2 and 3-4.
                                return
                                    new string[]
                                        {
                                            LanguageSpecificResourceLoader.Dictionary["Status"] +
                                            ":",
                                            LanguageSpecificResourceLoader.Dictionary["Rack"] + ":",
                                            LanguageSpecificResourceLoader.Dictionary["Slot"] + ":"
                                        };
                            case 2:
                                return
                                    new string[]
                                        {
                                            LanguageSpecificResourceLoader.Dictionary["Reference"] +
                                            ":",
                                            LanguageSpecificResourceLoader.Dictionary["Product_Type"] +
                                            ":"
                                        };
                            default: return null;
                        }
                    case 2:
                        switch (colnum)
                        {
                            case 1:
                                // Column 1 of body 2 has a heading, then Ethernet 1-4, Sync link,
                                // Backup path, Scanner service and All other services. The
                                // Ethernet handler fills these eight rows at indexes 5 to 12, in
                                // the same order.
                                return
                                    new string[]
                                    {
                                        LanguageSpecificResourceLoader.Dictionary["Ethernet_Status"].ToString(),
                                        LanguageSpecificResourceLoader.Dictionary["Ethernet"].ToString()+" 1",
                                        LanguageSpecificResourceLoader.Dictionary["Ethernet"].ToString()+" 2",
                                        LanguageSpecificResourceLoader.Dictionary["Ethernet"].ToString()+" 3",
                                        LanguageSpecificResourceLoader.Dictionary["Ethernet"].ToString()+" 4",
                                        LanguageSpecificResourceLoader.Dictionary["Sync_Link"].ToString(),
                                        LanguageSpecificResourceLoader.Dictionary["Backup_Path"].ToString(),
                                        LanguageSpecificResourceLoader.Dictionary["Scanner_Service"].ToString(),
                                        LanguageSpecificResourceLoader.Dictionary["All_other_services_"].ToString()
                                    };
                            case 2:
                                // Column 2 has a heading and four service rows (RSTP, Port 502,
                                // SNMP, IP address). The handler writes slots 13-16 in the same
                                // order.
                                return
                                    new string[]
                                        {
                                            LanguageSpecificResourceLoader.Dictionary["Service_Status"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary["RSTP"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary["Port_502"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary["SNMP"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary["IP_Address"].ToString()
                                        };
                            case 3:
                                // Column 3 alternates each port's function and RSTP role for ports
                                // 1 to 4. The handler fills slots 17-24 by alternating function
                                // fields and role fields in the same way.
                                return
                                    new string[]
                                        {
                                            LanguageSpecificResourceLoader.Dictionary["Port_Status"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary["Port_1_Function"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary["Port_1_RSTP"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary["Port_2_Function"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary["Port_2_RSTP"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary["Port_3_Function"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary["Port_3_RSTP"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary["Port_4_Function"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary["Port_4_RSTP"].ToString()
                                        };
                            case 4:
                                // Column 4 has a heading and four counters, which the handler
                                // fills at indexes 25-28 from the reply strings without parsing
                                // them.
                                return
                                    new string[]
                                        {
                                            LanguageSpecificResourceLoader.Dictionary["Ethernet_Counters"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary["In_Received"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary["In_Errors"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary["Out_Sent"].ToString(),
                                            LanguageSpecificResourceLoader.Dictionary["Out_Errors_"].ToString()
                                        };
                            default: return null;
                        }
                    default: return null;
                }
            }
        }

        /// <summary>
        /// Gets the number of columns in the display body.
        /// </summary>
        /// <param name="displayBodyNum">The display body number.</param>
        /// <returns>Number of columns.</returns>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            // -1 marks a body number outside the active layout. Classic pages have three
            // two-column bodies; Ethernet pages have body 1 with 2 columns and body 2 with 4,
            // matching the four label lists in GetLabels.
            if (!_isEthRio)
            {
                switch (displayBodyNum)
                {
                    case 1: return 2;
                    case 2: return 2;
                    case 3: return 2;
                    default: return -1;
                }
            }
            else
            {
                switch (displayBodyNum)
                {
                    case 1: return 2;
                    case 2: return 4;
                    default: return -1;
                }
            }
        }

        /// <summary>
        /// Gets the elements displayed in the column.
        /// </summary>
        /// <param name="colNum">The column number for which element has to be accessed</param>
        /// <param name="displayBodyNum">The display body number.</param>
        /// <returns>Number of elements in a column.</returns>
        protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
        {
            // Counts are given per column of each body, and -1 is returned for anything outside
            // the active layout.
            if (!_isEthRio)
            {
                switch (displayBodyNum)
                {
                    case 1: switch (colNum)
                        {
                            case 1: return 2;
                            case 2: return 2;
                            default: return -1;
                        }
                    case 2: switch (colNum)
                        {
                            case 1: return 5;
                            case 2: return 5;
                            default: return -1;
                        }
                    case 3: switch (colNum)
                        {
                            case 1: return 3;
                            case 2: return 3;
                            default: return -1;
                        }
                    default: return -1;
                }
            }
            else
            {
                // For Ethernet, body 1 counts equal its label counts (3 and 2), while body 2
                // counts are the label counts minus the heading (9-1, 5-1, 9-1, 5-1). Taken in
                // body and column order, they add up to 29, the value of _maxEntry.
                switch (displayBodyNum)
                {
                    case 1: switch (colNum)
                        {
                            case 1: return 3;
                            case 2: return 2;
                            default: return -1;
                        }
                    case 2: switch (colNum)
                        {
                            case 1: return 8;
                            case 2: return 4;
                            case 3: return 8;
                            case 4: return 4;
                            default: return -1;
                        }
                    default: return -1;
                }
            }
        }

        /// <summary>
        /// Handles the Communication result 
        /// </summary>
        /// <param name="result">The Communication Result.</param>
        protected override void HandleCommunicationResult(System.Collections.Generic.KeyValuePair<object, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> result)
        {
            //Even Though Timer is stopped the call can still come.
            if (IsCollapsed) return;
            // Keys are compared by their string form. A collapsed page returns above before
            // reaching RestartTimer, and a key that matches neither branch also leaves the timer
            // without a restart.
            if (result.Key.ToString() == DiagnosticsResource.GlobalCRPStatusKey)
            {
                // A null reply list skips decoding but still reaches RestartTimer below, so
                // polling carries on.
                if (result.Value != null)
                    try
                    {
                        // Entry 7 is parsed as a decimal Int32. This branch reads entries 0 to 9,
                        // so a shorter list, or a non-numeric string, throws into the catch. Rows
                        // written before the failure stay, and the rest are skipped for this
                        // reply.
                        int actors = Int32.Parse(result.Value[7].Value);
                        // Shift binds tighter than &, so this is (actors >> 14) & 1, the single
                        // bit 14. Example: "49152" (0xC000) has bit 14 set, so slot 2 shows ON in
                        // green; bit 13 is clear, so slot 3 below shows OFF in red.
                        int sysMgt = actors >> 14 & 1;
                        if (sysMgt == 1)
                        {
                            Values.SetValue(LanguageSpecificResourceLoader.Dictionary["ON"].ToString(), 2);
                            ((TextBox)DisplayBlocks[2]).Text = Values[2];
                            ((TextBox)DisplayBlocks[2]).Foreground =
                                new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                        }
                        else
                        {
                            Values.SetValue(LanguageSpecificResourceLoader.Dictionary["OFF"].ToString(), 2);
                            ((TextBox)DisplayBlocks[2]).Text = Values[2];
                            ((TextBox)DisplayBlocks[2]).Foreground =
                                new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        }
                        int eventMgt = actors >> 13 & 1;
                        if (eventMgt == 1)
                        {
                            Values.SetValue(LanguageSpecificResourceLoader.Dictionary["ON"].ToString(), 3);
                            ((TextBox)DisplayBlocks[3]).Text = Values[3];
                            ((TextBox)DisplayBlocks[3]).Foreground =
                                new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                        }
                        else
                        {
                            Values.SetValue(LanguageSpecificResourceLoader.Dictionary["OFF"].ToString(), 3);
                            ((TextBox)DisplayBlocks[3]).Text = Values[3];
                            ((TextBox)DisplayBlocks[3]).Foreground =
                                new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        }
                        // Slots 0 and 1 both read Ok when either bit 14 or bit 13 is set, and both
                        // read Not_Ok only when both bits are clear. With 0xC000 they read Ok in
                        // green.
                        if (sysMgt == 1 || eventMgt == 1)
                        {
                            Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Ok"].ToString(), 0);
                            ((TextBox)DisplayBlocks[0]).Text = Values[0];
                            ((TextBox)DisplayBlocks[0]).Foreground =
                                new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));

                            Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Ok"].ToString(), 1);
                            ((TextBox)DisplayBlocks[1]).Text = Values[1];
                            ((TextBox)DisplayBlocks[1]).Foreground =
                                new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                        }
                        else
                        {
                            Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Not_Ok"].ToString(), 0);
                            ((TextBox)DisplayBlocks[0]).Text = Values[0];
                            ((TextBox)DisplayBlocks[0]).Foreground =
                                new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));

                            Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Not_Ok"].ToString(), 1);
                            ((TextBox)DisplayBlocks[1]).Text = Values[1];
                            ((TextBox)DisplayBlocks[1]).Foreground =
                                new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        }

                        

                        // Entry 0 is copied unparsed into both slot 4 and slot 5.
                        Values.SetValue(result.Value[0].Value, 4);
                        ((TextBox)DisplayBlocks[4]).Text = Values[4];

                        Values.SetValue(result.Value[0].Value, 5);
                        ((TextBox)DisplayBlocks[5]).Text = Values[5];

                        // From here, entries 1 to 3 feed an even slot and entries 4 to 6 feed the
                        // odd slot just after it, so each pair shows the same field from two
                        // source words. Example: entry 1 = "4660" (0x1234) gives high byte 0x12 =
                        // 18 at slot 6, and below it the low byte 0x34 = 52 at slot 8.
                        actors = Int32.Parse(result.Value[1].Value);
                        actors = (actors >> 8) & 0xFF;
                        Values.SetValue(actors.ToString(), 6);
                        ((TextBox)DisplayBlocks[6]).Text = Values[6];

                        actors = Int32.Parse(result.Value[4].Value);
                        actors = (actors >> 8) & 0xFF;
                        Values.SetValue(actors.ToString(), 7);
                        ((TextBox)DisplayBlocks[7]).Text = Values[7];

                        actors = Int32.Parse(result.Value[1].Value);
                        actors = actors & 0xFF;
                        Values.SetValue(actors.ToString(), 8);
                        ((TextBox)DisplayBlocks[8]).Text = Values[8];

                        actors = Int32.Parse(result.Value[4].Value);
                        actors = actors & 0xFF;
                        Values.SetValue(actors.ToString(), 9);
                        ((TextBox)DisplayBlocks[9]).Text = Values[9];

                        // Entries 2 and 5 are taken low byte first (slots 10, 11) and high byte
                        // second (slots 12, 13), the reverse of the order used for entries 1 and
                        // 4.
                        actors = Int32.Parse(result.Value[2].Value);
                        actors = actors & 0xFF;
                        Values.SetValue(actors.ToString(), 10);
                        ((TextBox)DisplayBlocks[10]).Text = Values[10];

                        actors = Int32.Parse(result.Value[5].Value);
                        actors = actors & 0xFF;
                        Values.SetValue(actors.ToString(), 11);
                        ((TextBox)DisplayBlocks[11]).Text = Values[11];

                        actors = Int32.Parse(result.Value[2].Value);
                        actors = (actors >> 8) & 0xFF;
                        Values.SetValue(actors.ToString(), 12);
                        ((TextBox)DisplayBlocks[12]).Text = Values[12];

                        actors = Int32.Parse(result.Value[5].Value);
                        actors = (actors >> 8) & 0xFF;
                        Values.SetValue(actors.ToString(), 13);
                        ((TextBox)DisplayBlocks[13]).Text = Values[13];

                        // Single bits of entries 3 and 6 are shown as the digits 0 or 1, with no
                        // colour: bit 15 at 14/15, bit 14 at 16/17, bit 3 at 18/19, bit 2 at 20/21
                        // and bit 1 at 22/23. Example: entry 3 = "32776" (0x8008) gives 1 at slot
                        // 14, 0 at 16, 1 at 18, 0 at 20 and 0 at 22.
                        actors = Int32.Parse(result.Value[3].Value);
                        actors = (actors >> 15) & 1;
                        Values.SetValue(actors.ToString(), 14);
                        ((TextBox)DisplayBlocks[14]).Text = Values[14];

                        actors = Int32.Parse(result.Value[6].Value);
                        actors = (actors >> 15) & 1;
                        Values.SetValue(actors.ToString(), 15);
                        ((TextBox)DisplayBlocks[15]).Text = Values[15];

                        actors = Int32.Parse(result.Value[3].Value);
                        actors = (actors >> 14) & 1;
                        Values.SetValue(actors.ToString(), 16);
                        ((TextBox)DisplayBlocks[16]).Text = Values[16];

                        actors = Int32.Parse(result.Value[6].Value);
                        actors = (actors >> 14) & 1;
                        Values.SetValue(actors.ToString(), 17);
                        ((TextBox)DisplayBlocks[17]).Text = Values[17];

                        actors = Int32.Parse(result.Value[3].Value);
                        actors = (actors >> 3) & 1;
                        Values.SetValue(actors.ToString(), 18);
                        ((TextBox)DisplayBlocks[18]).Text = Values[18];

                        actors = Int32.Parse(result.Value[6].Value);
                        actors = (actors >> 3) & 1;
                        Values.SetValue(actors.ToString(), 19);
                        ((TextBox)DisplayBlocks[19]).Text = Values[19];

                        actors = Int32.Parse(result.Value[3].Value);
                        actors = (actors >> 2) & 1;
                        Values.SetValue(actors.ToString(), 20);
                        ((TextBox)DisplayBlocks[20]).Text = Values[20];

                        actors = Int32.Parse(result.Value[6].Value);
                        actors = (actors >> 2) & 1;
                        Values.SetValue(actors.ToString(), 21);
                        ((TextBox)DisplayBlocks[21]).Text = Values[21];

                        actors = Int32.Parse(result.Value[3].Value);
                        actors = (actors >> 1) & 1;
                        Values.SetValue(actors.ToString(), 22);
                        ((TextBox)DisplayBlocks[22]).Text = Values[22];

                        actors = Int32.Parse(result.Value[6].Value);
                        actors = (actors >> 1) & 1;
                        Values.SetValue(actors.ToString(), 23);
                        ((TextBox)DisplayBlocks[23]).Text = Values[23];

                        // Slots 24 and 25 repeat the ON/OFF text already written to slots 2 and 3,
                        // so these lines must stay after those writes. The green or red colour set
                        // on slots 2 and 3 is not copied.
                        Values.SetValue(Values[2], 24);
                        ((TextBox)DisplayBlocks[24]).Text = Values[24];

                        Values.SetValue(Values[3], 25);
                        ((TextBox)DisplayBlocks[25]).Text = Values[25];

                        // Entries 8 and 9 follow the same pattern as entries 1 and 4: high bytes
                        // at slots 26/27 and low bytes at 28/29.
                        actors = Int32.Parse(result.Value[8].Value);
                        actors = (actors >> 8) & 0xFF;
                        Values.SetValue(actors.ToString(), 26);
                        ((TextBox)DisplayBlocks[26]).Text = Values[26];

                        actors = Int32.Parse(result.Value[9].Value);
                        actors = (actors >> 8) & 0xFF;
                        Values.SetValue(actors.ToString(), 27);
                        ((TextBox)DisplayBlocks[27]).Text = Values[27];

                        actors = Int32.Parse(result.Value[8].Value);
                        actors = actors & 0xFF;
                        Values.SetValue(actors.ToString(), 28);
                        ((TextBox)DisplayBlocks[28]).Text = Values[28];

                        actors = Int32.Parse(result.Value[9].Value);
                        actors = actors & 0xFF;
                        Values.SetValue(actors.ToString(), 29);
                        ((TextBox)DisplayBlocks[29]).Text = Values[29];

                        // Bit 15 of entry 7 drives the coloured Ok/Not_Ok text at slot 30. With
                        // 0xC000 the bit is set, so slot 30 reads Ok in green.
                        actors = Int32.Parse(result.Value[7].Value);
                        actors = (actors >> 15) & 1;
                        if (actors==1)
                        {
                            Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Ok"].ToString(), 30);
                            ((TextBox)DisplayBlocks[30]).Text = Values[30];
                            ((TextBox)DisplayBlocks[30]).Foreground =
                                new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                        }
                        else
                        {
                            Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Not_Ok"].ToString(), 30);
                            ((TextBox)DisplayBlocks[30]).Text = Values[30];
                            ((TextBox)DisplayBlocks[30]).Foreground =
                                new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        }

                        // The mask 0x0F keeps only bits 8-11, unlike the 0xFF masks used
                        // elsewhere. Example: 0x0A37 gives (0x0A37 >> 8) & 0x0F = 10 here, and its
                        // low byte 0x37 = 55 goes to slot 32 below.
                        actors = Int32.Parse(result.Value[7].Value);
                        actors = (actors >> 8) & 0x0F;
                        Values.SetValue(actors.ToString(), 31);
                        ((TextBox)DisplayBlocks[31]).Text = Values[31];

                        actors = Int32.Parse(result.Value[7].Value);
                        actors = actors & 0xFF;
                        Values.SetValue(actors.ToString(), 32);
                        ((TextBox)DisplayBlocks[32]).Text = Values[32];
                    }
                    catch (Exception ex)
                    {
                        // An exception from parsing or indexing ends decoding for this reply only.
                        // RestartTimer sits outside the try, so it runs whether decoding finished
                        // or failed.
                        ExceptionHandler.HandleException(ex);
                    }
                RestartTimer();
            }
            else if (result.Key.ToString() == DiagnosticsResource.GlobalCRPETHKey)
            {
                if (result.Value != null)
                    try
                    {
                        // This branch reads entries 0 to 6 of the reply. A list with fewer than
                        // seven entries throws into the catch after any rows already written.
                        string value = result.Value[0].Value;
                        byte port1;
                        // byte.TryParse rejects non-numeric text and values outside 0-255. When it
                        // fails, the whole block for entry 0 is skipped and slots 5-12 are not
                        // updated in this call, though entry 1 is still tried.
                        if (byte.TryParse(value, out port1))
                        {
                            // Bits 0-3 map to the four Ethernet link rows at slots 5-8: 1 gives
                            // Link_Up in green, 0 gives Link_Down in red. Example: 0x53 (83) has
                            // bits 0, 1, 4 and 6 set, so slots 5 and 6 show Link_Up and slots 7
                            // and 8 show Link_Down.
                            byte port = (byte) (port1 & 1);
                            if (port == 0)
                            {

                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Link_Down"].ToString(), 5);
                                ((TextBox) DisplayBlocks[5]).Text = Values[5];
                                ((TextBox) DisplayBlocks[5]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                            }
                            else
                            {

                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Link_Up"].ToString(), 5);
                                ((TextBox) DisplayBlocks[5]).Text = Values[5];
                                ((TextBox) DisplayBlocks[5]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                            }
                            port = (byte) ((port1 >> 1) & 1);
                            if (port == 0)
                            {

                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Link_Down"].ToString(), 6);
                                ((TextBox) DisplayBlocks[6]).Text = Values[6];
                                ((TextBox) DisplayBlocks[6]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                            }
                            else
                            {

                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Link_Up"].ToString(), 6);
                                ((TextBox) DisplayBlocks[6]).Text = Values[6];
                                ((TextBox) DisplayBlocks[6]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                            }
                            port = (byte) ((port1 >> 2) & 1);
                            if (port == 0)
                            {

                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Link_Down"].ToString(), 7);
                                ((TextBox) DisplayBlocks[7]).Text = Values[7];
                                ((TextBox) DisplayBlocks[7]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                            }
                            else
                            {

                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Link_Up"].ToString(), 7);
                                ((TextBox) DisplayBlocks[7]).Text = Values[7];
                                ((TextBox) DisplayBlocks[7]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                            }
                            port = (byte) ((port1 >> 3) & 1);
                            if (port == 0)
                            {

                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Link_Down"].ToString(), 8);
                                ((TextBox) DisplayBlocks[8]).Text = Values[8];
                                ((TextBox) DisplayBlocks[8]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                            }
                            else
                            {

                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Link_Up"].ToString(), 8);
                                ((TextBox) DisplayBlocks[8]).Text = Values[8];
                                ((TextBox) DisplayBlocks[8]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                            }
                            // Bits 4 and 5 show Available in green or Not_Available in red at
                            // slots 9 and 10. With 0x53, slot 9 reads Available and slot 10 reads
                            // Not_Available.
                            port = (byte) ((port1 >> 4) & 1);
                            if (port == 0)
                            {

                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Not_Available"].ToString(),
                                                9);
                                ((TextBox) DisplayBlocks[9]).Text = Values[9];
                                ((TextBox) DisplayBlocks[9]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                            }
                            else
                            {

                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Available"].ToString(), 9);
                                ((TextBox) DisplayBlocks[9]).Text = Values[9];
                                ((TextBox) DisplayBlocks[9]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                            }
                            port = (byte) ((port1 >> 5) & 1);
                            if (port == 0)
                            {

                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Not_Available"].ToString(),
                                                10);
                                ((TextBox) DisplayBlocks[10]).Text = Values[10];
                                ((TextBox) DisplayBlocks[10]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                            }
                            else
                            {

                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Available"].ToString(), 10);
                                ((TextBox) DisplayBlocks[10]).Text = Values[10];
                                ((TextBox) DisplayBlocks[10]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                            }
                            // Bit 6 gives Ok or Not_Ok at slot 11. 0x53 has bit 6 set, so slot 11
                            // reads Ok.
                            port = (byte)((port1 >> 6) & 1);
                            if (port == 0)
                            {

                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Not_Ok"].ToString(), 11);
                                ((TextBox)DisplayBlocks[11]).Text = Values[11];
                                ((TextBox)DisplayBlocks[11]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                            }
                            else
                            {

                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Ok"].ToString(), 11);
                                ((TextBox)DisplayBlocks[11]).Text = Values[11];
                                ((TextBox)DisplayBlocks[11]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                            }
                            // Bit 7 is read the other way round: 0 means Operational in green and
                            // 1 means Not_Operational in red. With 0x53, bit 7 is clear, so slot
                            // 12 shows Operational.
                            port = (byte)((port1 >> 7) & 1);
                            if (port == 0)
                            {
                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Operational"].ToString(), 12);
                                ((TextBox)DisplayBlocks[12]).Text = Values[12];
                                ((TextBox)DisplayBlocks[12]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                            }
                            else
                            {
                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Not_Operational"].ToString(), 12);
                                ((TextBox)DisplayBlocks[12]).Text = Values[12];
                                ((TextBox)DisplayBlocks[12]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                            }

                        }
                        // Entry 1 is parsed as a byte on its own. A failure here skips only slots
                        // 13-16.
                        value = result.Value[1].Value;
                        if (byte.TryParse(value, out port1))
                        {
                            // Bits 0, 2, 3 and 4 map to slots 13, 14, 15 and 16 as Ok or Not_Ok;
                            // bit 1 is not read. Example: 0x1D (29) has bits 0, 2, 3 and 4 set, so
                            // all four slots show Ok in green.
                            byte port = (byte)(port1 & 1);
                            if (port == 0)
                            {
                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Not_Ok"].ToString(), 13);
                                ((TextBox)DisplayBlocks[13]).Text = Values[13];
                                ((TextBox)DisplayBlocks[13]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                            }
                            else
                            {
                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Ok"].ToString(), 13);
                                ((TextBox)DisplayBlocks[13]).Text = Values[13];
                                ((TextBox)DisplayBlocks[13]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                            }
                            port = (byte)((port1 >> 2) & 1);
                            if (port == 0)
                            {
                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Not_Ok"].ToString(), 14);
                                ((TextBox)DisplayBlocks[14]).Text = Values[14];
                                ((TextBox)DisplayBlocks[14]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                            }
                            else
                            {
                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Ok"].ToString(), 14);
                                ((TextBox)DisplayBlocks[14]).Text = Values[14];
                                ((TextBox)DisplayBlocks[14]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                            }
                            port = (byte)((port1 >> 3) & 1);
                            if (port == 0)
                            {
                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Not_Ok"].ToString(), 15);
                                ((TextBox)DisplayBlocks[15]).Text = Values[15];
                                ((TextBox)DisplayBlocks[15]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                            }
                            else
                            {
                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Ok"].ToString(), 15);
                                ((TextBox)DisplayBlocks[15]).Text = Values[15];
                                ((TextBox)DisplayBlocks[15]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                            }
                            port = (byte)((port1 >> 4) & 1);
                            if (port == 0)
                            {
                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Not_Ok"].ToString(), 16);
                                ((TextBox)DisplayBlocks[16]).Text = Values[16];
                                ((TextBox)DisplayBlocks[16]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                            }
                            else
                            {
                                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Ok"].ToString(), 16);
                                ((TextBox)DisplayBlocks[16]).Text = Values[16];
                                ((TextBox)DisplayBlocks[16]).Foreground =
                                    new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                            }
                        }

                        // Entry 2 is parsed as an int rather than a byte, because its fields reach
                        // bit 15.
                        value = result.Value[2].Value;
                        int port2;
                        if (int.TryParse(value, out port2))
                        {
                            // The low sixteen bits hold eight 2-bit fields. Fields at bits 0, 4, 8
                            // and 12 are port functions (slots 17, 19, 21, 23), and fields at bits
                            // 2, 6, 10 and 14 are RSTP roles (slots 18, 20, 22, 24). Example: 27
                            // (0b11011) gives 3 = RIO_Network_Port at 17, 2 = Designated at 18 and
                            // 1 = Access_Port at 19; the zero fields above give Alternate at 20,
                            // 22 and 24 and Disabled at 21 and 23.
                            switch (port2 & 3)
                            {
                                    case 0:
                                        Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Disabled"].ToString(), 17);
                                        ((TextBox)DisplayBlocks[17]).Text = Values[17];
                                        break;
                                    case 1:
                                        Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Access_Port"].ToString(), 17);
                                        ((TextBox)DisplayBlocks[17]).Text = Values[17];
                                        break;
                                    case 2:
                                        Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Mirror_Port"].ToString(), 17);
                                        ((TextBox)DisplayBlocks[17]).Text = Values[17];
                                        break;
                                    // The default arm handles 3, the only value a 2-bit mask can
                                    // give besides 0, 1 and 2.
                                    default:
                                        Values.SetValue(LanguageSpecificResourceLoader.Dictionary["RIO_Network_Port"].ToString(), 17);
                                        ((TextBox)DisplayBlocks[17]).Text = Values[17];
                                        break;

                            }
                            // Role fields use a different table: 0 Alternate, 1 Back_Up, 2
                            // Designated and 3 Root. Like the function rows, these rows set text
                            // only and no colour.
                            switch ((port2 >> 2) & 3)
                            {
                                case 0:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Alternate"].ToString(), 18);
                                    ((TextBox)DisplayBlocks[18]).Text = Values[18];
                                    break;
                                case 1:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Back_Up"].ToString(), 18);
                                    ((TextBox)DisplayBlocks[18]).Text = Values[18];
                                    break;
                                case 2:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Designated"].ToString(), 18);
                                    ((TextBox)DisplayBlocks[18]).Text = Values[18];
                                    break;
                                default:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Root"].ToString(), 18);
                                    ((TextBox)DisplayBlocks[18]).Text = Values[18];
                                    break;

                            }
                            switch ((port2 >> 4) & 3)
                            {
                                case 0:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Disabled"].ToString(), 19);
                                    ((TextBox)DisplayBlocks[19]).Text = Values[19];
                                    break;
                                case 1:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Access_Port"].ToString(), 19);
                                    ((TextBox)DisplayBlocks[19]).Text = Values[19];
                                    break;
                                case 2:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Mirror_Port"].ToString(), 19);
                                    ((TextBox)DisplayBlocks[19]).Text = Values[19];
                                    break;
                                default:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["RIO_Network_Port"].ToString(), 19);
                                    ((TextBox)DisplayBlocks[19]).Text = Values[19];
                                    break;

                            }
                            switch ((port2 >> 6) & 3)
                            {
                                case 0:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Alternate"].ToString(), 20);
                                    ((TextBox)DisplayBlocks[20]).Text = Values[20];
                                    break;
                                case 1:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Back_Up"].ToString(), 20);
                                    ((TextBox)DisplayBlocks[20]).Text = Values[20];
                                    break;
                                case 2:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Designated"].ToString(), 20);
                                    ((TextBox)DisplayBlocks[20]).Text = Values[20];
                                    break;
                                default:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Root"].ToString(), 20);
                                    ((TextBox)DisplayBlocks[20]).Text = Values[20];
                                    break;

                            }
                            switch ((port2 >> 8) & 3)
                            {
                                case 0:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Disabled"].ToString(), 21);
                                    ((TextBox)DisplayBlocks[21]).Text = Values[21];
                                    break;
                                case 1:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Access_Port"].ToString(), 21);
                                    ((TextBox)DisplayBlocks[21]).Text = Values[21];
                                    break;
                                case 2:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Mirror_Port"].ToString(), 21);
                                    ((TextBox)DisplayBlocks[21]).Text = Values[21];
                                    break;
                                default:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["RIO_Network_Port"].ToString(), 21);
                                    ((TextBox)DisplayBlocks[21]).Text = Values[21];
                                    break;

                            }
                            switch ((port2 >> 10) & 3)
                            {
                                case 0:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Alternate"].ToString(), 22);
                                    ((TextBox)DisplayBlocks[22]).Text = Values[22];
                                    break;
                                case 1:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Back_Up"].ToString(), 22);
                                    ((TextBox)DisplayBlocks[22]).Text = Values[22];
                                    break;
                                case 2:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Designated"].ToString(), 22);
                                    ((TextBox)DisplayBlocks[22]).Text = Values[22];
                                    break;
                                default:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Root"].ToString(), 22);
                                    ((TextBox)DisplayBlocks[22]).Text = Values[22];
                                    break;

                            }
                            switch ((port2 >> 12) & 3)
                            {
                                case 0:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Disabled"].ToString(), 23);
                                    ((TextBox)DisplayBlocks[23]).Text = Values[23];
                                    break;
                                case 1:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Access_Port"].ToString(), 23);
                                    ((TextBox)DisplayBlocks[23]).Text = Values[23];
                                    break;
                                case 2:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Mirror_Port"].ToString(), 23);
                                    ((TextBox)DisplayBlocks[23]).Text = Values[23];
                                    break;
                                default:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["RIO_Network_Port"].ToString(), 23);
                                    ((TextBox)DisplayBlocks[23]).Text = Values[23];
                                    break;

                            }
                            // The last role field, bits 14-15, fills slot 24, the final row of
                            // column 3.
                            switch ((port2 >> 14) & 3)
                            {
                                case 0:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Alternate"].ToString(), 24);
                                    ((TextBox)DisplayBlocks[24]).Text = Values[24];
                                    break;
                                case 1:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Back_Up"].ToString(), 24);
                                    ((TextBox)DisplayBlocks[24]).Text = Values[24];
                                    break;
                                case 2:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Designated"].ToString(), 24);
                                    ((TextBox)DisplayBlocks[24]).Text = Values[24];
                                    break;
                                default:
                                    Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Root"].ToString(), 24);
                                    ((TextBox)DisplayBlocks[24]).Text = Values[24];
                                    break;

                            }
                        }


                        // Entries 3 to 6 go into the counter slots 25-28 exactly as received, with
                        // no parsing. They show whatever text the reply carried, even when entries
                        // 0-2 failed to parse.
                        Values.SetValue(result.Value[3].Value, 25);
                        ((TextBox)DisplayBlocks[25]).Text = Values[25];

                        Values.SetValue(result.Value[4].Value, 26);
                        ((TextBox)DisplayBlocks[26]).Text = Values[26];

                        Values.SetValue(result.Value[5].Value, 27);
                        ((TextBox)DisplayBlocks[27]).Text = Values[27];

                        Values.SetValue(result.Value[6].Value, 28);
                        ((TextBox)DisplayBlocks[28]).Text = Values[28];
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }
                // As in the classic branch, the timer is restarted whether decoding finished,
                // failed part-way or had no data.
                RestartTimer();
            }
        }

        private void SetValue()
        {
            // Classic pages only send a request here and leave all display work to the
            // GlobalCRPStatusKey reply. Ethernet pages fill five identity rows immediately, then
            // request the rest.
            if (!_isEthRio)
            {
                string appIDAttribute;
                string ISRAdressInputAttribute;
                string dataTypeAttribute;
                string NumberOfConsecutiveObject;
                // Attributes are read from the first I/O group, so ElementData must hold at least
                // one group. This indexing isn't guarded, and FillData has no catch around
                // SetValue.
                appIDAttribute = DiagnosticsResource.IsAttributePresent(ElementData.IOGroups[0].NodeInfo,
                                                                 DiagnosticsAttribute.AppID);
                // appID stays 1 only when the attribute is missing. uint.TryParse writes 0 on a
                // failed parse, so a present but non-numeric attribute sends 0.
                uint appID = 1;
                if (appIDAttribute != null)
                    uint.TryParse(appIDAttribute, out appID);
                ISRAdressInputAttribute = DiagnosticsResource.IsAttributePresent(ElementData.IOGroups[0].NodeInfo,
                                                                          DiagnosticsAttribute.ISRAdressInput);
                if (ISRAdressInputAttribute != null)
                {
                    // The data type and the object count are looked up only when an input address
                    // exists.
                    dataTypeAttribute = DiagnosticsResource.IsAttributePresent(ElementData.IOGroups[0].NodeInfo,
                                                                    DiagnosticsAttribute.ISR_Data_Type);
                    NumberOfConsecutiveObject =
                        DiagnosticsResource.IsAttributePresent(ElementData.IOGroups[0].NodeInfo,
                                                               DiagnosticsAttribute.ISR_No_of_Consecutive_Objects);
                    // The request is sent only when the address, data type and object count are
                    // all present; the object count itself isn't passed on. Its reply key,
                    // GlobalCRPStatusKey, routes the result to the classic branch of
                    // HandleCommunicationResult.
                    if (dataTypeAttribute != null && NumberOfConsecutiveObject != null)
                        HandleRequest.GetConsecutiveValue(ISRAdressInputAttribute, appID,
                                                          dataTypeAttribute, DiagnosticsResource.AppID,
                                                          DiagnosticsResource.GlobalCRPStatusKey);
                }
            }
            else
            {

                // The match on "ON" is exact and case-sensitive, so any other text, including
                // empty, shows Not_Ok. The colour test then compares the stored text with the
                // Running string, so green appears only when Running was chosen.
                Values.SetValue(_moduleStatusTextBox.Text == "ON" ? LanguageSpecificResourceLoader.Dictionary["Running"].ToString(): LanguageSpecificResourceLoader.Dictionary["Not_Ok"].ToString() , 0);
                ((TextBox) DisplayBlocks[0]).Text = Values[0];
                ((TextBox) DisplayBlocks[0]).Foreground =
                    ( Values[0] == LanguageSpecificResourceLoader.Dictionary["Running"].ToString()) ? new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)) : new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                // Rack and slot come from the constructor's rackNumber argument and the Pos
                // attribute, not from a device read.
                Values.SetValue(RackNumber, 1);
                ((TextBox)DisplayBlocks[1]).Text = Values[1];
                Values.SetValue(SlotNumber, 2);
                ((TextBox)DisplayBlocks[2]).Text = Values[2];
                string tempAttribute = DiagnosticsResource.IsAttributePresent(ElementData.NodeInfo,
                                                       DiagnosticsAttribute.Ref);
                // Without a Ref attribute, slot 3 is not written in this call.
                if (tempAttribute != null)
                {
                    Values.SetValue(tempAttribute, 3);
                    ((TextBox)DisplayBlocks[3]).Text = Values[3];
                }
                // Product type is a fixed localised string, written on every refresh.
                Values.SetValue(LanguageSpecificResourceLoader.Dictionary["Quantum"].ToString(), 4);
                ((TextBox)DisplayBlocks[4]).Text = Values[4];
                

                // Two parallel lists are built here: addresses as hex strings, and data-type
                // names, both passed together to GetMultipleValues.
                List<string> attributeValues = new List<string>();
                List<string> attributeDataType = new List<string>();


                //Get ISR data type of the IO group
                string commonAttribute = DiagnosticsResource.IsAttributePresent(ElementData.IOGroups[0].NodeInfo,
                                                              DiagnosticsAttribute.ISR_Data_Type);


                // This address block is built only when an input address exists; otherwise the
                // list can hold at most the engine name added below.
                string ISRAdressInputAttribute = DiagnosticsResource.IsAttributePresent(ElementData.IOGroups[0].NodeInfo,
                                                                         DiagnosticsAttribute.ISRAdressInput);
                if (ISRAdressInputAttribute != null)
                {
                    // Addresses are built only when the group's ISR data type equals the name of
                    // UnsignedInt16, compared ignoring case under the current culture.
                    if (commonAttribute!=null&&
                        commonAttribute.Equals(DiagnosticsAttribute.UnsignedInt16.ToString(),
                                               StringComparison.CurrentCultureIgnoreCase))
                    {
                        //Type
                        attributeDataType.Add("BYTE");
                        // AllowHexSpecifier accepts bare hex digits only. A leading "0x" or any
                        // non-hex character makes Parse throw, and nothing in SetValue or FillData
                        // catches it.
                        uint ISRAdressInput = UInt32.Parse(ISRAdressInputAttribute,
                                                           System.Globalization.NumberStyles.AllowHexSpecifier);
                        if (GlobalStatusInfo.IsSecondaryPLC)
                        {
                            // On a secondary PLC the base address moves up by 28 (0x1C); for
                            // example, 0x100 becomes 0x11C.
                            ISRAdressInput = ISRAdressInput + 28;
                        }
                        // X8 formats as eight upper-case hex digits, zero-padded. With base 0x100,
                        // the list becomes 00000100, 00000101, 00000102, 00000108, 0000010A,
                        // 0000010C and 0000010E, that is, steps of 1, 1, 6, 2, 2 and 2.
                        attributeValues.Add(ISRAdressInput.ToString("X8"));
                        //Health Byte
                        ISRAdressInput = ISRAdressInput + 1;
                        attributeValues.Add(ISRAdressInput.ToString("X8"));
                        //Comm Health
                        attributeDataType.Add("BYTE");
                        ISRAdressInput = ISRAdressInput + 1;
                        attributeValues.Add(ISRAdressInput.ToString("X8"));
                        //Lost Communication Count
                        attributeDataType.Add("WORD");
                        ISRAdressInput = ISRAdressInput + 6;
                        attributeValues.Add(ISRAdressInput.ToString("X8"));
                        //Total Retry Count
                        attributeDataType.Add("UINT");
                        ISRAdressInput = ISRAdressInput + 2;
                        attributeValues.Add(ISRAdressInput.ToString("X8"));
                        //Last Communication offset
                        attributeDataType.Add("UINT");
                        ISRAdressInput = ISRAdressInput + 2;
                        attributeValues.Add(ISRAdressInput.ToString("X8"));
                        //Last Drop Communication
                        attributeDataType.Add("UINT");
                        ISRAdressInput = ISRAdressInput + 2;
                        // Seven addresses and seven types end up in the lists, with types in the
                        // order BYTE, BYTE, WORD, UINT, UINT, UINT, UINT. The first type is added
                        // before its address; each later type is added right after the address it
                        // goes with.
                        attributeValues.Add(ISRAdressInput.ToString("X8"));
                        //Last Lost Communication
                        attributeDataType.Add("UINT");

                    }
                    
                }

                // The engine descriptive name is appended to the address list on its own, with no
                // data type added, so it becomes the last entry of attributeValues.
                string CRPEthStatusAttribute = DiagnosticsResource.IsAttributePresent(ElementData.NodeInfo,
                                       DiagnosticsAttribute.EngineDescriptiveName);
                if (CRPEthStatusAttribute != null)
                {
                    attributeValues.Add(CRPEthStatusAttribute);
                }
                // A request is sent only when at least one value was collected. If neither the
                // address block nor the engine name is available, nothing is requested, and slots
                // 5-28 are not refreshed.
                if (attributeValues.Count > 0)
                {

                // The GlobalCRPETHKey key routes the reply to the Ethernet branch of
                // HandleCommunicationResult, which reads reply entries 0 to 6 in order.
                HandleRequest.GetMultipleValues(attributeValues,
                                                attributeDataType, DiagnosticsResource.AppID,
                                                DiagnosticsResource.GlobalCRPETHKey);
                }
            }
        }

        /// <summary>
        /// Fills the blank text and border elements with appropriate values read 
        /// from the component configuration.
        /// </summary>
        protected override void FillData()
        {
            // A collapsed page neither builds boxes nor sends requests, so nothing restarts the
            // timer from this path.
            if (IsCollapsed) return;
            // The display boxes are created only once, sized from this page's _maxEntry.
            if (DisplayBlocks == null) InitializeDisplayBoxes(_maxEntry);
            // A new Values array is allocated on every call, so slots not written in this round
            // are null, while the reused display boxes keep their previous text.
            Values = new string[(_maxEntry)];
            // SetValue must run after the allocation, because its Ethernet branch writes Values[0]
            // to Values[4] straight away.
            SetValue();
        }
    }
}
#pragma warning restore 1591
