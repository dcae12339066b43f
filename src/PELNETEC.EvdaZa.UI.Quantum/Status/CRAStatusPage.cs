/*
 * Shows a two-body status page for one rack module and keeps it current. The constructor builds
 * the header and layout, then starts the base fetch timer. While the page is not collapsed,
 * FillData resets the value array and SetValue sends one multi-value read of 20 addresses derived
 * from the IW group's base offset. HandleCommunicationResult decodes the reply tagged
 * GlobalCRAStatusKey into 37 display boxes, storing most fields in Values and DisplayBlocks under
 * the same index. Four indicator boxes are drawn as coloured bands by SetText and can blink
 * through a one-second DispatcherTimer that toggles every element in a list shared by all
 * instances.
 */
namespace PELNETEC.EvdaZa.UI.Quantum.Status
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using PELNETEC.EvdaZa.Common;
    using PELNETEC.EvdaZa.Communication;
    using PELNETEC.EvdaZa.DataAbstraction;
    using PELNETEC.EvdaZa.UI.Common.Status;
    using PELNETEC.EvdaZa.UI.Quantum.Resources;
    using PELNETEC.EvdaZa.UIAbstraction;
    using LanguageResources = PELNETEC.EvdaZa.Resources.Quantum;

    /// <summary>
    /// Display CRA Status Page.
    /// </summary>
    public sealed class CRAStatusPage : UI.Common.Status.StatusPageBase
    {
        /// <summary>
        /// Number of value entries on the page.
        /// </summary>
        private static int _maxEntry;

        /// <summary>
        /// Text block that shows the module status.
        /// </summary>
        private TextBlock _moduleStatusTextBlock;

        /// <summary>
        /// Timer driving the blinking.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer _blink;

        /// <summary>
        /// Whether blinking elements are currently shown.
        /// </summary>
        private bool _isvisible;

        /// <summary>
        /// Initializes a new instance of the CRAStatusPage class.
        /// </summary>
        /// <param name="data">Platform Element Data.</param>
        /// <param name="rackNumber">Rack Number.</param>
        /// <param name="modulestatustextblock">textblock determine module status.</param>
        public CRAStatusPage(ILayoutElement data, string rackNumber, TextBlock modulestatustextblock)
            : base(data, rackNumber)
        {
            // Per instance, so each page reads its own module's text block in
            // HandleCommunicationResult.
            _moduleStatusTextBlock = modulestatustextblock;
            this.TypeOfDevice = DeviceType.Rack;

            // Static, so every instance writes the same 37 into one shared slot. The figure equals
            // the sum of GetNumOfElementInColumn over both bodies: 4 + 4 in body 1 and 6 + 7 + 16
            // in body 2, which is 37. FillData sizes both the display boxes and the Values array
            // from it, so indices 0 to 36 are valid in HandleCommunicationResult.
            _maxEntry = 37;
            this.ElementData = data;
            this.RackNumber = rackNumber;

            // Two brushes looked up from the shared resource dictionary, the same count as
            // NumOfDisplayBody set below. The as cast yields null instead of throwing if a
            // resource is not a Brush.
            this.DisplayBodyBrush = new Brush[2]
            {
                CommonResourceLoader.Dictionary["StatusHeaderBackground"] as Brush,
                CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush
            };

            this.DisplayBodyBorderBrush = null;

            // A single opaque mid-grey brush (128, 128, 128) is given for the column separators,
            // while the body border brush above is left null.
            this.DisplayColumnSeparatorBrush = new Brush[1]
            {
                new SolidColorBrush(Color.FromArgb(255, 128, 128, 128))
            };

            // Both arrays get two elements, one per display body, and keep their defaults: null
            // headers and false for IsHeaderOnTop, since nothing below assigns them.
            this.DisplayBodyHeader = new string[2];
            this.IsHeaderOnTop = new bool[2];
            var headerTextBuilder = new System.Text.StringBuilder();

            // The result is indexed as a pair: element 0 is the bus number and element 1 the drop
            // number. A null in element 1 selects the shorter header below.
            var busDropNumber = DiagnosticsResource.FindBusDropNumber(data);
            // Without a drop, for bus 1 and rack 2, the header reads Ethernet_Remote_I/O_For Bus 1
            // Rack 2 Slot followed by a space, with the resource texts in place of their keys. The
            // other branch inserts Drop and the drop number between bus and rack. Both end in the
            // Slot text and a space, so the position can be appended directly.
            if (busDropNumber[1] == null)
            {
                headerTextBuilder.Append(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Ethernet_Remote_I/O_For"] + " " + LanguageResources.LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumber[0] + " " + LanguageResources.LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + rackNumber + " " + LanguageResources.LanguageSpecificResourceLoader.Dictionary["Slot"] + " ");
            }
            else
            {
                headerTextBuilder.Append(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Ethernet_Remote_I/O_For"] + " " + LanguageResources.LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumber[0] + " " + LanguageResources.LanguageSpecificResourceLoader.Dictionary["Drop"] + " " + busDropNumber[1] + " " + LanguageResources.LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + rackNumber + " " + LanguageResources.LanguageSpecificResourceLoader.Dictionary["Slot"] + " ");
            }

            // Pos is optional. When the node info lacks it, the header ends with the trailing
            // space after the Slot text; with Pos = 4 the example above ends in Slot 4.
            if (this.ElementData.NodeInfo.ContainsKey("Pos"))
            {
                headerTextBuilder.Append(this.ElementData.NodeInfo["Pos"]);
            }

            this.HeaderText = headerTextBuilder.ToString();

            // Two display bodies: body 1 with two columns of four boxes, and body 2 with three
            // columns. This matches the counts returned by the override methods below, which
            // answer -1 or null for any other body.
            this.NumOfDisplayBody = 2;

            // The layout properties, brushes, header text and body count are all assigned before
            // this call, which receives the page itself.
            CreateStatusPage(this);

            // Started only after CreateStatusPage returns, so fetching begins with the page
            // already built.
            this.DataFetchTimer.Start();
        }

        /// <summary>
        /// Gets the labels for all the TextBoxes.
        /// </summary>
        /// <param name="colnum">The colnum.</param>
        /// <param name="displayBodyNum">The display body num.</param>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            // Returns the label texts for one column of one display body. They are looked up in
            // the language resources on each call, so they follow the current language. Unknown
            // bodies fall through to the final return null, and unknown columns return null from
            // the inner switch. In body 2 each array is one entry longer than the box count from
            // GetNumOfElementInColumn; that first entry is one of the three texts
            // InitializeTextProperty(TextBlock) makes bold.
            switch (displayBodyNum)
            {
                case 1:
                    switch (colnum)
                    {
                        case 1:
                            // Labels for the four boxes of body 1, column 1. Counting boxes body
                            // by body and column by column, these are DisplayBlocks 0 to 3, the
                            // boxes whose band colour and blinking HandleCommunicationResult sets
                            // from reply entries 9 and 10.
                            return new string[4]
            {
                LanguageResources.LanguageSpecificResourceLoader.Dictionary["Run"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["I/O"].ToString(),
                LanguageResources.LanguageSpecificResourceLoader.Dictionary["Mod_Status"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Net_Status"].ToString()
            };
                        case 2:
                            // Each label here gets a trailing colon, unlike the other columns.
                            // Counted in the same order, these four boxes are indices 4 to 7. They
                            // receive the run state, the serial number from SetValue, the device
                            // name from entry 0 and the version string from entry 1.
                            return new string[4]
            {
                string.Concat(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Status"], ":"), string.Concat(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Reference"], ":"),
                string.Concat(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Device_Name"], ":"), string.Concat(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Version"], ":")
            };

                        default:
                            return null;
                    }

                case 2:
                    switch (colnum)
                    {
                        case 1:
                            // Seven labels for six boxes, indices 8 to 13 in the same counting,
                            // with Drop_Standard_Status heading the column.
                            return new string[7]
            {
                LanguageResources.LanguageSpecificResourceLoader.Dictionary["Drop_Standard_Status"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["IOPL_Mismatch"].ToString(),
                LanguageResources.LanguageSpecificResourceLoader.Dictionary["Rotary_switches_at_power-on"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Current_CRA_Cycle_Time"].ToString(),
                LanguageResources.LanguageSpecificResourceLoader.Dictionary["Max_CRA_Cycle_Time_"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Min_CRA_Cycle_Time"].ToString(),
                LanguageResources.LanguageSpecificResourceLoader.Dictionary["Time_Stamp_Record_Number"].ToString()
            };
                        case 2:
                            // Eight labels for seven boxes, indices 14 to 20, headed by
                            // Drop_Extended_Status. These boxes receive the link, yes/no,
                            // availability and all-ok texts decoded from entry 11.
                            return new string[8]
            {
                LanguageResources.LanguageSpecificResourceLoader.Dictionary["Drop_Extended_Status"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Ethernet_Port_1"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Ethernet_Port_2"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Ethernet_Port_3"].ToString(),
                LanguageResources.LanguageSpecificResourceLoader.Dictionary["RPI_Change"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Redundancy_Status"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Redundancy_Owner"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["All_other_services_"].ToString()
            };
                        case 3:
                            // Seventeen labels for sixteen boxes, indices 21 to 36, headed by
                            // Service_Status. They hold four service states from entry 12, three
                            // function and role pairs from entry 13, and six raw values from
                            // entries 14 to 19.
                            return new string[17] { LanguageResources.LanguageSpecificResourceLoader.Dictionary["Service_Status"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["RSTP_Service"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["SNTP_Service"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Port_502_Service"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["SNMP_Service"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Port_1_Function"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Port_1_RSTP_Port_Role"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Port_2_Function"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Port_2_RSTP_Port_Role"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Port_3_Function"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Port_3_RSTP_Port_Role"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["NTP_Time_Elapsed_(in_ms)"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Max_Packets_Interval_(in_ms)"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["In_Bytes_Received"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["In_Packets_Errors"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Out_Bytes_Received"].ToString(), LanguageResources.LanguageSpecificResourceLoader.Dictionary["Out_Packets_Errors"].ToString() };
                        default:
                            return null;
                    }
            }

            // Reached for any display body other than 1 or 2.
            return null;
        }

        /// <summary>
        /// Gets the num of column in display body.
        /// </summary>
        /// <param name="displayBodyNum">The display body num.</param>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            // Body 1 has two columns and body 2 has three. Any other body number gets -1, matching
            // the two bodies set in the constructor.
            switch (displayBodyNum)
            {
                case 1:
                    return 2;

                case 2:
                    return 3;

                default:
                    return -1;
            }
        }

        /// <summary>
        /// Gets the num of element in column.
        /// </summary>
        /// <param name="colNum">The col num.</param>
        /// <param name="displayBodyNum">The display body num.</param>
        protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
        {
            // Box counts per column are 4 and 4 in body 1, and 6, 7 and 16 in body 2, for 37 in
            // total; that total is the _maxEntry used to size DisplayBlocks and Values. Every
            // index written in HandleCommunicationResult is a fixed number tied to this layout.
            // Changing a count here therefore means changing GetLabels, _maxEntry and those
            // indices together. Unknown columns or bodies give -1.
            switch (displayBodyNum)
            {
                case 1:
                    switch (colNum)
                    {
                        case 1:
                            return 4;

                        case 2:
                            return 4;

                        default:
                            return -1;
                    }

                case 2:
                    switch (colNum)
                    {
                        case 1:
                            return 6;

                        case 2:
                            return 7;

                        case 3:
                            return 16;

                        default:
                            return -1;
                    }
            }

            return -1;
        }

        /// <summary>
        /// Handles the communication result.
        /// </summary>
        /// <param name="result">The result.</param>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            // Replies are ignored while the page is collapsed, and in that case RestartTimer below
            // is not reached either.
            if (!this.IsCollapsed)
            {
                // Only the reply tagged with GlobalCRAStatusKey, the same tag SetValue passes to
                // GetMultipleValues, is decoded. Replies with other keys are neither decoded nor
                // followed by RestartTimer.
                if (result.Key.ToString() == DiagnosticsResource.GlobalCRAStatusKey)
                {
                    // A null value list skips all decoding but still falls through to
                    // RestartTimer, so the page keeps its previous texts.
                    if (result.Value != null)
                    {
                        // Entries 0 to 19 are read by fixed position, matching the 20 addresses
                        // SetValue requests. Any exception stops decoding at that point, for
                        // example a list shorter than 20 or an entry 1 that int.Parse rejects.
                        // Fields already written keep their new values, and later ones keep their
                        // old text.
                        try
                        {
                            // [0]
                            this.Values.SetValue(result.Value[0].Value, 6);
                            ((TextBox)this.DisplayBlocks[6]).Text = this.Values[6];

                            // [1] //
                            int num1 = int.Parse(result.Value[1].Value);
                            // Entry 1 is shown as four hexadecimal digits split by a dot, taken
                            // one nibble at a time from the lowest 16 bits. For 291, which is
                            // 0x0123, the nibbles are 0, 1, 2 and 3 and the text is 01.23. Bits
                            // above 15 are ignored. Unlike most fields, this text goes only to the
                            // box and not to Values[7].
                            string s = ((num1 >> 12) & 0x0F).ToString("X1") + ((num1 >> 8) & 0x0F).ToString("X1") + "." +
                                        ((num1 >> 4) & 0x0F).ToString("X1") + ((num1 >> 0) & 0x0F).ToString("X1");
                            ((TextBox)this.DisplayBlocks[7]).Text = s;

                            // [2]
                            this.Values.SetValue(result.Value[2].Value, 9);
                            ((TextBox)this.DisplayBlocks[9]).Text = this.Values[9];

                            // [3]
                            int num;
                            // The run state depends first on the module status text block supplied
                            // to the constructor. Only when it reads On, ignoring case, is entry 3
                            // consulted; any other text shows Not_Ok in red whatever entry 3
                            // holds.
                            if (_moduleStatusTextBlock.Text.Equals("On", StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (int.TryParse(result.Value[3].Value, out num))
                                {
                                    // Only 2 and 3 change the box: 2 gives Stopped in red, and 3
                                    // gives Running in green (0, 128, 0). Any other number, or an
                                    // entry that does not parse, leaves index 4 as it was.
                                    if (num == 2)
                                    {
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Stopped"].ToString(), 4);
                                        ((TextBox)this.DisplayBlocks[4]).Text = this.Values[4];
                                        ((TextBox)this.DisplayBlocks[4]).Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                                    }
                                    else if (num == 3)
                                    {
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Running"].ToString(), 4);
                                        ((TextBox)this.DisplayBlocks[4]).Text = this.Values[4];
                                        ((TextBox)this.DisplayBlocks[4]).Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                                    }
                                }
                            }
                            else
                            {
                                this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Not_Ok"].ToString(), 4);
                                ((TextBox)this.DisplayBlocks[4]).Text = this.Values[4];
                                ((TextBox)this.DisplayBlocks[4]).Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                            }

                            int bit;

                            // [4], 1 bit status with 1 for inhibit CRA update and 0 for do not inhibit
                            if (int.TryParse(result.Value[4].Value, out num))
                            {
                                // Entry 4 carries two flags. Bit 3 drives index 8 as Yes or No,
                                // and bit 4 drives index 9 as Changed or Not_Changed. For 24,
                                // binary 11000, both bits are 1, giving Yes and Changed; for 8
                                // only bit 3 is set, giving Yes and Not_Changed.
                                bit = (num >> 3) & 0x01;
                                if (bit == 0)
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["No"].ToString(), 8);
                                    ((TextBox)this.DisplayBlocks[8]).Text = this.Values[8];
                                }
                                else
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Yes"].ToString(), 8);
                                    ((TextBox)this.DisplayBlocks[8]).Text = this.Values[8];
                                }

                                // [4], 1 bit status with status 1 for CRA rotary switches have been changed
                                bit = (num >> 4) & 0x01;
                                if (bit == 0)
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Not_Changed"].ToString(), 9);
                                    ((TextBox)this.DisplayBlocks[9]).Text = this.Values[9];
                                }
                                else
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Changed"].ToString(), 9);
                                    ((TextBox)this.DisplayBlocks[9]).Text = this.Values[9];
                                }
                            }

                            // [5]
                            if (int.TryParse(result.Value[5].Value, out num))
                            {
                                // Entries 5 to 8 go to indices 10 to 13 after an integer round
                                // trip, which normalises the text, so 0042 becomes 42. An entry
                                // that is not an int leaves the box text as it was, while its
                                // Values slot stays null from the fresh array FillData made.
                                this.Values.SetValue(num.ToString(), 10);
                                ((TextBox)this.DisplayBlocks[10]).Text = this.Values[10];
                            }

                            // [6]
                            if (int.TryParse(result.Value[6].Value, out num))
                            {
                                this.Values.SetValue(num.ToString(), 11);
                                ((TextBox)this.DisplayBlocks[11]).Text = this.Values[11];
                            }

                            // [7]
                            if (int.TryParse(result.Value[7].Value, out num))
                            {
                                this.Values.SetValue(num.ToString(), 12);
                                ((TextBox)this.DisplayBlocks[12]).Text = this.Values[12];
                            }

                            // [8]
                            if (int.TryParse(result.Value[8].Value, out num))
                            {
                                this.Values.SetValue(num.ToString(), 13);
                                ((TextBox)this.DisplayBlocks[13]).Text = this.Values[13];
                            }

                            //blinking
                            bool[] IsBlinksEnbaled = new bool[] { true, true, true, true };
                            // The four flags start true and are cleared only for a field of 0,
                            // which then makes the colour step below paint that box black. If
                            // entry 9 is not an int, no blinking state changes and all four flags
                            // stay true.
                            if (int.TryParse(result.Value[9].Value, out num))
                            {
                                // Entry 9 holds four 2-bit fields, one per box 0 to 3, at bits
                                // 0-1, 2-3, 4-5 and 6-7. Each field picks a state: 1 blinks, 2 is
                                // steady and visible, 3 is visible but fully transparent, and 0 is
                                // steady with the flag cleared. For 0x39, binary 0011 1001, the
                                // fields from the low end are 1, 2, 3 and 0. So box 0 blinks, box
                                // 1 is steady, box 2 is invisible, and box 3 is steady with its
                                // flag cleared.
                                switch (num & 0x03)
                                {
                                    case 0x01:
                                        StartBlinking(this.DisplayBlocks[0], true);
                                        break;
                                    case 0x02:
                                        StartBlinking(this.DisplayBlocks[0], null);
                                        break;
                                    case 0x03:
                                        StartBlinking(this.DisplayBlocks[0], false);
                                        break;
                                    default:
                                        StartBlinking(this.DisplayBlocks[0], null);
                                        // Gives the same visual result as case 2, but the cleared
                                        // flag makes the colour step paint this box black instead
                                        // of using entry 10.
                                        IsBlinksEnbaled[0] = false;
                                        break;
                                }

                                // Field for box 1 at bits 2-3; the next two switches repeat the
                                // same mapping for boxes 2 and 3 at bits 4-5 and 6-7.
                                switch ((num >> 2) & 0x03)
                                {
                                    case 0x01:
                                        StartBlinking(this.DisplayBlocks[1], true);
                                        break;
                                    case 0x02:
                                        StartBlinking(this.DisplayBlocks[1], null);
                                        break;
                                    case 0x03:
                                        StartBlinking(this.DisplayBlocks[1], false);
                                        break;
                                    default:
                                        StartBlinking(this.DisplayBlocks[1], null);
                                        IsBlinksEnbaled[1] = false;
                                        break;
                                }

                                switch ((num >> 4) & 0x03)
                                {
                                    case 0x01:
                                        StartBlinking(this.DisplayBlocks[2], true);
                                        break;
                                    case 0x02:
                                        StartBlinking(this.DisplayBlocks[2], null);
                                        break;
                                    case 0x03:
                                        StartBlinking(this.DisplayBlocks[2], false);
                                        break;
                                    default:
                                        StartBlinking(this.DisplayBlocks[2], null);
                                        IsBlinksEnbaled[2] = false;
                                        break;
                                }

                                switch ((num >> 6) & 0x03)
                                {
                                    case 0x01:
                                        StartBlinking(this.DisplayBlocks[3], true);
                                        break;
                                    case 0x02:
                                        StartBlinking(this.DisplayBlocks[3], null);
                                        break;
                                    case 0x03:
                                        StartBlinking(this.DisplayBlocks[3], false);
                                        break;
                                    default:
                                        StartBlinking(this.DisplayBlocks[3], null);
                                        IsBlinksEnbaled[3] = false;
                                        break;
                                }
                            }

                            // Entry 10 uses the same four 2-bit layout to choose each box's band
                            // colour: 0 is green (63, 224, 63), 1 red (255, 58, 58), 2 yellow
                            // (255, 255, 0), and 3 fully transparent. For 0x24, binary 0010 0100,
                            // the fields are 0, 1, 2 and 0, giving green, red, yellow and green,
                            // unless a box's flag from entry 9 is cleared. If entry 10 is not an
                            // int, the bands keep their colours.
                            if (int.TryParse(result.Value[10].Value, out num))
                            {
                                bit = num & 0x03;
                                if (IsBlinksEnbaled[0])
                                {
                                    switch (bit)
                                    {
                                        case 0x00:
                                            SetText((TextBox)this.DisplayBlocks[0], Color.FromArgb(255, 63, 224, 63));
                                            break;

                                        case 0x01:
                                            SetText((TextBox)this.DisplayBlocks[0], Color.FromArgb(255, 255, 58, 58));
                                            break;

                                        case 0x02:
                                            SetText((TextBox)this.DisplayBlocks[0], Color.FromArgb(255, 255, 255, 0));
                                            break;

                                        // A field of 3 gives an alpha of 0, so the band disappears
                                        // while the box itself stays.
                                        default:
                                            SetText((TextBox)this.DisplayBlocks[0], Color.FromArgb(0, 0, 0, 0));
                                            break;
                                    }
                                }
                                else
                                {
                                    // A 0 field in entry 9 cleared this flag, so the band is
                                    // painted opaque black whatever entry 10 says. With the 0x39
                                    // example above, box 3 turns black even though 0x24 asks for
                                    // green.
                                    SetText((TextBox)this.DisplayBlocks[0], Color.FromArgb(255, 0, 0, 0));
                                }

                                // Box 1 repeats the same choice on bits 2-3, and the blocks after
                                // it use bits 4-5 and 6-7 for boxes 2 and 3.
                                bit = (num >> 2) & 0x03;
                                if (IsBlinksEnbaled[1])
                                {
                                    switch (bit)
                                    {
                                        case 0x00:
                                            SetText((TextBox)this.DisplayBlocks[1], Color.FromArgb(255, 63, 224, 63));
                                            break;

                                        case 0x01:
                                            SetText((TextBox)this.DisplayBlocks[1], Color.FromArgb(255, 255, 58, 58));
                                            break;

                                        case 0x02:
                                            SetText((TextBox)this.DisplayBlocks[1], Color.FromArgb(255, 255, 255, 0));
                                            break;

                                        default:
                                            SetText((TextBox)this.DisplayBlocks[1], Color.FromArgb(0, 0, 0, 0));
                                            break;
                                    }
                                }
                                else
                                {
                                    SetText((TextBox)this.DisplayBlocks[1], Color.FromArgb(255, 0, 0, 0));
                                }

                                bit = (num >> 4) & 0x03;
                                if (IsBlinksEnbaled[2])
                                {
                                    switch (bit)
                                    {
                                        case 0x00:
                                            SetText((TextBox)this.DisplayBlocks[2], Color.FromArgb(255, 63, 224, 63));
                                            break;

                                        case 0x01:
                                            SetText((TextBox)this.DisplayBlocks[2], Color.FromArgb(255, 255, 58, 58));
                                            break;

                                        case 0x02:
                                            SetText((TextBox)this.DisplayBlocks[2], Color.FromArgb(255, 255, 255, 0));
                                            break;

                                        default:
                                            SetText((TextBox)this.DisplayBlocks[2], Color.FromArgb(0, 0, 0, 0));
                                            break;
                                    }
                                }
                                else
                                {
                                    SetText((TextBox)this.DisplayBlocks[2], Color.FromArgb(255, 0, 0, 0));
                                }

                                bit = (num >> 6) & 0x03;
                                if (IsBlinksEnbaled[3])
                                {
                                    switch (bit)
                                    {
                                        case 0x00:
                                            SetText((TextBox)this.DisplayBlocks[3], Color.FromArgb(255, 63, 224, 63));
                                            break;

                                        case 0x01:
                                            SetText((TextBox)this.DisplayBlocks[3], Color.FromArgb(255, 255, 58, 58));
                                            break;

                                        case 0x02:
                                            SetText((TextBox)this.DisplayBlocks[3], Color.FromArgb(255, 255, 255, 0));
                                            break;

                                        default:
                                            SetText((TextBox)this.DisplayBlocks[3], Color.FromArgb(0, 0, 0, 0));
                                            break;
                                    }
                                }
                                else
                                {
                                    SetText((TextBox)this.DisplayBlocks[3], Color.FromArgb(255, 0, 0, 0));
                                }
                            }

                            // [11]
                            if (int.TryParse(result.Value[11].Value, out num))
                            {
                                // Entry 11 is a set of single-bit flags. Bits 0 to 2 give Link_Up
                                // in green or Link_Down in red for indices 14 to 16, and bit 4
                                // gives Yes or No for 17. Bits 5 and 6 give Available or
                                // Not_Available for 18 and 19, and bit 7 gives All_Ok or Not_Ok
                                // for 20; bit 3 is not read. For 0x95, binary 1001 0101, ports 1
                                // and 3 are up and port 2 is down. Index 17 is Yes, 18 and 19 are
                                // Not_Available, and 20 is All_Ok.
                                bit = (num >> 0) & 0x01;

                                if (bit == 0)
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Link_Down"].ToString(), 14);
                                    ((TextBox)this.DisplayBlocks[14]).Text = this.Values[14];
                                    ((TextBox)this.DisplayBlocks[14]).Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                                }
                                else
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Link_Up"].ToString(), 14);
                                    ((TextBox)this.DisplayBlocks[14]).Text = this.Values[14];
                                    ((TextBox)this.DisplayBlocks[14]).Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                                }

                                bit = (num >> 1) & 0x01;

                                if (bit == 0)
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Link_Down"].ToString(), 15);
                                    ((TextBox)this.DisplayBlocks[15]).Text = this.Values[15];
                                    ((TextBox)this.DisplayBlocks[15]).Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                                }
                                else
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Link_Up"].ToString(), 15);
                                    ((TextBox)this.DisplayBlocks[15]).Text = this.Values[15];
                                    ((TextBox)this.DisplayBlocks[15]).Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                                }

                                bit = (num >> 2) & 0x01;

                                if (bit == 0)
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Link_Down"].ToString(), 16);
                                    ((TextBox)this.DisplayBlocks[16]).Text = this.Values[16];
                                    ((TextBox)this.DisplayBlocks[16]).Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                                }
                                else
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Link_Up"].ToString(), 16);
                                    ((TextBox)this.DisplayBlocks[16]).Text = this.Values[16];
                                    ((TextBox)this.DisplayBlocks[16]).Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                                }

                                bit = (num >> 4) & 0x01;

                                if (bit == 0)
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["No"].ToString(), 17);
                                    ((TextBox)this.DisplayBlocks[17]).Text = this.Values[17];
                                }
                                else
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Yes"].ToString(), 17);
                                    ((TextBox)this.DisplayBlocks[17]).Text = this.Values[17];
                                }

                                bit = (num >> 5) & 0x01;

                                if (bit == 0)
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Not_Available"].ToString(), 18);
                                    ((TextBox)this.DisplayBlocks[18]).Text = this.Values[18];
                                }
                                else
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Available"].ToString(), 18);
                                    ((TextBox)this.DisplayBlocks[18]).Text = this.Values[18];
                                }

                                bit = (num >> 6) & 0x01;

                                if (bit == 0)
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Not_Available"].ToString(), 19);
                                    ((TextBox)this.DisplayBlocks[19]).Text = this.Values[19];
                                }
                                else
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Available"].ToString(), 19);
                                    ((TextBox)this.DisplayBlocks[19]).Text = this.Values[19];
                                }

                                bit = (num >> 7) & 0x01;

                                if (bit == 0)
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Not_Ok"].ToString(), 20);
                                    ((TextBox)this.DisplayBlocks[20]).Text = this.Values[20];
                                }
                                else
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["All_Ok"].ToString(), 20);
                                    ((TextBox)this.DisplayBlocks[20]).Text = this.Values[20];
                                }
                            }

                            // [12]
                            if (int.TryParse(result.Value[12].Value, out num))
                            {
                                // Entry 12's bits 0 to 3 set indices 21 to 24. Each reads
                                // Ok/Disabled in green when its bit is 1 and Not_Ok in red when it
                                // is 0. For 5, binary 0101, indices 21 and 23 read Ok/Disabled and
                                // 22 and 24 read Not_Ok; higher bits are not read.
                                bit = (num >> 0) & 0x01;

                                if (bit == 0)
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Not_Ok"].ToString(), 21);
                                    ((TextBox)this.DisplayBlocks[21]).Text = this.Values[21];
                                    ((TextBox)this.DisplayBlocks[21]).Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                                }
                                else
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Ok/Disabled"].ToString(), 21);
                                    ((TextBox)this.DisplayBlocks[21]).Text = this.Values[21];
                                    ((TextBox)this.DisplayBlocks[21]).Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                                }

                                bit = (num >> 1) & 0x01;

                                if (bit == 0)
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Not_Ok"].ToString(), 22);
                                    ((TextBox)this.DisplayBlocks[22]).Text = this.Values[22];
                                    ((TextBox)this.DisplayBlocks[22]).Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                                }
                                else
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Ok/Disabled"].ToString(), 22);
                                    ((TextBox)this.DisplayBlocks[22]).Text = this.Values[22];
                                    ((TextBox)this.DisplayBlocks[22]).Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                                }

                                bit = (num >> 2) & 0x01;

                                if (bit == 0)
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Not_Ok"].ToString(), 23);
                                    ((TextBox)this.DisplayBlocks[23]).Text = this.Values[23];
                                    ((TextBox)this.DisplayBlocks[23]).Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                                }
                                else
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Ok/Disabled"].ToString(), 23);
                                    ((TextBox)this.DisplayBlocks[23]).Text = this.Values[23];
                                    ((TextBox)this.DisplayBlocks[23]).Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                                }

                                bit = (num >> 3) & 0x01;
                                if (bit == 0)
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Not_Ok"].ToString(), 24);
                                    ((TextBox)this.DisplayBlocks[24]).Text = this.Values[24];
                                    ((TextBox)this.DisplayBlocks[24]).Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                                }
                                else
                                {
                                    this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Ok/Disabled"].ToString(), 24);
                                    ((TextBox)this.DisplayBlocks[24]).Text = this.Values[24];
                                    ((TextBox)this.DisplayBlocks[24]).Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                                }
                            }

                            // [13]
                            if (int.TryParse(result.Value[13].Value, out num))
                            {
                                // Entry 13 holds six 2-bit fields. The even ones, at bits 0-1, 4-5
                                // and 8-9, give the function of indices 25, 27 and 29: Disabled,
                                // Access_Port, Mirror_Port or RIO_Network_Port for 0 to 3. Because
                                // each value is masked to two bits, every case is covered and no
                                // default is needed.
                                switch (num & 0x03)
                                {
                                    case 0:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Disabled"].ToString(), 25);
                                        ((TextBox)this.DisplayBlocks[25]).Text = this.Values[25];
                                        break;

                                    case 1:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Access_Port"].ToString(), 25);
                                        ((TextBox)this.DisplayBlocks[25]).Text = this.Values[25];
                                        break;

                                    case 2:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Mirror_Port"].ToString(), 25);
                                        ((TextBox)this.DisplayBlocks[25]).Text = this.Values[25];
                                        break;

                                    case 3:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["RIO_Network_Port"].ToString(), 25);
                                        ((TextBox)this.DisplayBlocks[25]).Text = this.Values[25];
                                        break;
                                }

                                // The odd fields, at bits 2-3, 6-7 and 10-11, give the role of
                                // indices 26, 28 and 30: Alternate, Back_Up, Designated or Root
                                // for 0 to 3. For 0xB73, binary 1011 0111 0011, the fields from
                                // the low end are 3, 0, 3, 1, 3 and 2. That reads as
                                // RIO_Network_Port with Alternate, RIO_Network_Port with Back_Up,
                                // and RIO_Network_Port with Designated. Bits above 11 are ignored.
                                switch ((num >> 2) & 0x03)
                                {
                                    case 0:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Alternate"].ToString(), 26);
                                        ((TextBox)this.DisplayBlocks[26]).Text = this.Values[26];
                                        break;

                                    case 1:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Back_Up"].ToString(), 26);
                                        ((TextBox)this.DisplayBlocks[26]).Text = this.Values[26];
                                        break;

                                    case 2:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Designated"].ToString(), 26);
                                        ((TextBox)this.DisplayBlocks[26]).Text = this.Values[26];
                                        break;

                                    case 3:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Root"].ToString(), 26);
                                        ((TextBox)this.DisplayBlocks[26]).Text = this.Values[26];
                                        break;
                                }

                                switch ((num >> 4) & 0x03)
                                {
                                    case 0:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Disabled"].ToString(), 27);
                                        ((TextBox)this.DisplayBlocks[27]).Text = this.Values[27];
                                        break;

                                    case 1:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Access_Port"].ToString(), 27);
                                        ((TextBox)this.DisplayBlocks[27]).Text = this.Values[27];
                                        break;

                                    case 2:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Mirror_Port"].ToString(), 27);
                                        ((TextBox)this.DisplayBlocks[27]).Text = this.Values[27];
                                        break;

                                    case 3:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["RIO_Network_Port"].ToString(), 27);
                                        ((TextBox)this.DisplayBlocks[27]).Text = this.Values[27];
                                        break;
                                }

                                switch ((num >> 6) & 0x03)
                                {
                                    case 0:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Alternate"].ToString(), 28);
                                        ((TextBox)this.DisplayBlocks[28]).Text = this.Values[28];
                                        break;

                                    case 1:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Back_Up"].ToString(), 28);
                                        ((TextBox)this.DisplayBlocks[28]).Text = this.Values[28];
                                        break;

                                    case 2:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Designated"].ToString(), 28);
                                        ((TextBox)this.DisplayBlocks[28]).Text = this.Values[28];
                                        break;

                                    case 3:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Root"].ToString(), 28);
                                        ((TextBox)this.DisplayBlocks[28]).Text = this.Values[28];
                                        break;
                                }

                                switch ((num >> 8) & 0x03)
                                {
                                    case 0:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Disabled"].ToString(), 29);
                                        ((TextBox)this.DisplayBlocks[29]).Text = this.Values[29];
                                        break;

                                    case 1:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Access_Port"].ToString(), 29);
                                        ((TextBox)this.DisplayBlocks[29]).Text = this.Values[29];
                                        break;

                                    case 2:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Mirror_Port"].ToString(), 29);
                                        ((TextBox)this.DisplayBlocks[29]).Text = this.Values[29];
                                        break;

                                    case 3:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["RIO_Network_Port"].ToString(), 29);
                                        ((TextBox)this.DisplayBlocks[29]).Text = this.Values[29];
                                        break;
                                }

                                switch ((num >> 10) & 0x03)
                                {
                                    case 0:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Alternate"].ToString(), 30);
                                        ((TextBox)this.DisplayBlocks[30]).Text = this.Values[30];
                                        break;

                                    case 1:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Back_Up"].ToString(), 30);
                                        ((TextBox)this.DisplayBlocks[30]).Text = this.Values[30];
                                        break;

                                    case 2:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Designated"].ToString(), 30);
                                        ((TextBox)this.DisplayBlocks[30]).Text = this.Values[30];
                                        break;

                                    case 3:
                                        this.Values.SetValue(LanguageResources.LanguageSpecificResourceLoader.Dictionary["Root"].ToString(), 30);
                                        ((TextBox)this.DisplayBlocks[30]).Text = this.Values[30];
                                        break;
                                }
                            }

                            // [14]
                            this.Values.SetValue(result.Value[14].Value, 31);
                            ((TextBox)this.DisplayBlocks[31]).Text = this.Values[31];

                            // [15]
                            this.Values.SetValue(result.Value[15].Value, 32);
                            ((TextBox)this.DisplayBlocks[32]).Text = this.Values[32];

                            // [16]
                            this.Values.SetValue(result.Value[16].Value, 33);
                            ((TextBox)this.DisplayBlocks[33]).Text = this.Values[33];

                            // [17]
                            this.Values.SetValue(result.Value[17].Value, 34);
                            ((TextBox)this.DisplayBlocks[34]).Text = this.Values[34];

                            // [18]
                            this.Values.SetValue(result.Value[18].Value, 35);
                            ((TextBox)this.DisplayBlocks[35]).Text = this.Values[35];

                            // [19]
                            this.Values.SetValue(result.Value[19].Value, 36);
                            ((TextBox)this.DisplayBlocks[36]).Text = this.Values[36];
                        }
                        catch (Exception ex)
                        {
                            // The exception goes to the shared handler instead of leaving this
                            // method, so RestartTimer below still runs after a failed decode.
                            ExceptionHandler.HandleException(ex);
                        }
                    }

                    // Called after every reply with the matching key, whether it was decoded, null
                    // or failed. It is not called when the page is collapsed or the key differs.
                    this.RestartTimer();
                }
            }
        }

        #region blinkImplemetation

        /// <summary>
        /// Elements that are currently blinking.
        /// </summary>
        private static readonly List<FrameworkElement> _blinkingElement = new List<FrameworkElement>();

        /// <summary>
        /// Starts, stops or hides the blinking of an element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="isEnabled">True to blink, false to hide, null to show steadily.</param>
        private void StartBlinking(FrameworkElement element, bool? isEnabled)
        {
            // Tri-state control for one element, using a list shared by every instance of this
            // page. true adds the element so BlinkTick toggles it. false and null take it out of
            // the list and leave it visible, at opacity 0 for false and 1 for null. Every call
            // ends by making sure the blink timer runs, even when nothing is left to blink.
            if (isEnabled.HasValue)
            {
                if (isEnabled == true)
                {
                    // Adding only when absent keeps each element in the list once, so it is
                    // toggled once per tick; an element already blinking is left untouched.
                    // Opacity is reset to 1 in case an earlier false call made it transparent.
                    if (!_blinkingElement.Contains(element))
                    {
                        element.Opacity = 1;
                        _blinkingElement.Add(element);
                    }
                }
                else if (isEnabled == false)
                {
                    // Visibility is set back to Visible because the last tick may have left the
                    // element Collapsed. Opacity 0 then hides it while it keeps its place in the
                    // layout.
                    if (_blinkingElement.Contains(element))
                    {
                        _blinkingElement.Remove(element);
                    }

                    element.Visibility = System.Windows.Visibility.Visible;
                    element.Opacity = 0;
                }
            }
            else
            {
                // Same removal and reset to Visible as above, but fully opaque, so the element
                // shows steadily.
                if (_blinkingElement.Contains(element))
                {
                    _blinkingElement.Remove(element);
                }

                element.Visibility = System.Windows.Visibility.Visible;
                element.Opacity = 1;
            }

            this.StartBlinkTimer();
        }

        /// <summary>
        /// Starts the blink timer.
        /// </summary>
        private void StartBlinkTimer()
        {
            // Created once per page on first use, so the Tick handler is attached only once. The
            // parameterless DispatcherTimer raises its ticks on the dispatcher of the thread that
            // creates it.
            if (this._blink == null)
            {
                this._blink = new System.Windows.Threading.DispatcherTimer();
                // One second per tick, so a blinking element is shown for one second and collapsed
                // for the next, a two-second cycle.
                this._blink.Interval = new System.TimeSpan(0, 0, 1);
                this._blink.Tick += this.BlinkTick;
            }

            // Starting only when stopped avoids resetting the interval on every reply. BlinkTick
            // stops the timer while the page is collapsed, and the next StartBlinking call starts
            // it again.
            if (!this._blink.IsEnabled)
            {
                this._blink.Start();
            }
        }

        /// <summary>
        /// Blinks the tick.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BlinkTick(object sender, System.EventArgs e)
        {
            // While the page is collapsed the timer stops itself, and the elements keep whatever
            // visibility the last tick gave them.
            if (this.IsCollapsed)
            {
                ((System.Windows.Threading.DispatcherTimer)sender).Stop();
            }
            else
            {
                // _isvisible starts false, so the first tick shows the elements and the next
                // collapses them. The flag belongs to each page while the list is shared, so every
                // running page's timer toggles every listed element, including those added by
                // other instances.
                if (!this._isvisible)
                {
                    this._isvisible = true;
                    foreach (var uiControl in _blinkingElement)
                    {
                        var uiLableValueControl = uiControl;
                        uiLableValueControl.Visibility = System.Windows.Visibility.Visible;
                    }
                }
                else
                {
                    this._isvisible = false;
                    foreach (var uiControl in _blinkingElement)
                    {
                        var uiLableValueControl = uiControl;
                        // Collapsed takes the element out of the layout, unlike the opacity 0 that
                        // StartBlinking uses for a hidden element.
                        uiLableValueControl.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the CRA status area text.
        /// </summary>
        /// <param name="labelval">The label value.</param>
        /// <param name="c">The c.</param>
        private static void SetText(TextBox labelval, Color c)
        {
            // Builds a horizontal brush that draws colour c only across the middle of the box. It
            // is transparent from 0 to 0.30 of the width, c from 0.30 to 0.60, and transparent
            // again from 0.60 to the right edge. A new brush is built on every call.
            LinearGradientBrush redLinearGradientBrush = new LinearGradientBrush
            {
                StartPoint = new System.Windows.Point(0.0, 0.5),
                EndPoint = new System.Windows.Point(1.0, 0.5)
            };

            GradientStop lgs1 = new GradientStop
            {
                Color = Color.FromArgb(0, 0, 0, 0),
                Offset = 0.0
            };

            GradientStop lgs2 = new GradientStop
            {
                Color = Color.FromArgb(0, 0, 0, 0),
                Offset = .30
            };

            // Two stops at the same offset, 0.30 here and 0.60 below, give hard edges instead of a
            // fade between transparent and c.
            GradientStop lgs3 = new GradientStop
            {
                Color = c,
                Offset = .30
            };

            GradientStop lgs4 = new GradientStop
            {
                Color = c,
                Offset = .60
            };

            GradientStop lgs5 = new GradientStop
            {
                Color = Color.FromArgb(0, 0, 0, 0),
                Offset = .60
            };

            redLinearGradientBrush.GradientStops.Add(lgs1);
            redLinearGradientBrush.GradientStops.Add(lgs2);
            redLinearGradientBrush.GradientStops.Add(lgs3);
            redLinearGradientBrush.GradientStops.Add(lgs4);
            redLinearGradientBrush.GradientStops.Add(lgs5);

            // The brush replaces the whole background, the border is removed, and hit testing is
            // turned off, so the box does not react to the mouse.
            labelval.Background = redLinearGradientBrush;
            labelval.BorderThickness = new Thickness(0, 0, 0, 0);
            labelval.IsHitTestVisible = false;
        }

        #endregion blinkImplemetation

        /// <summary>
        /// Sets the value.
        /// </summary>
        private void SetValue()
        {
            // [0]
            var temp = DiagnosticsResource.IsAttributePresent(this.ElementData.NodeInfo, DiagnosticsAttribute.SerialNumber);
            // The serial number from the element's node info goes to index 5 without any request.
            // When the attribute is absent, the slot stays null in the fresh Values array and the
            // box keeps its text.
            if (temp != null)
            {
                this.Values.SetValue(temp, 5);
                ((TextBox)this.DisplayBlocks[5]).Text = this.Values[5];
            }

            List<string> commId = new List<string>();
            List<string> commType = new List<string>();

            // The break below makes the first matching group the only one used. If no group
            // matches, both lists stay empty and no request is sent.
            foreach (var ioGroup in this.ElementData.IOGroups)
            {
                // Both attributes are taken from the current IO group. Only a group whose area type
                // matches the IW area, compared ignoring case, builds the address list.
                var address1 = DiagnosticsResource.IsAttributePresent(ioGroup.NodeInfo, DiagnosticsAttribute.AreaType);
                var address2 = DiagnosticsResource.IsAttributePresent(ioGroup.NodeInfo, DiagnosticsAttribute.BaseOffset);
                if (address2 != null)
                {
                    if (address1 != null && address1.Equals(DiagnosticsAttribute.AreaIW.ToString(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        // DevName 16 bytes
                        commType.Add("STRING");
                        // The base offset is parsed as hexadecimal without a prefix, and every
                        // address is written back as eight uppercase hex digits, so a base of 1000
                        // gives 00001000. Text that is not plain hex, or a value above FFFFFFFF,
                        // makes uint.Parse throw, and nothing in this method catches it.
                        uint cs = uint.Parse(address2, NumberStyles.AllowHexSpecifier);
                        commId.Add(cs.ToString("X8"));

                        // DevName 16 bytes
                        cs = cs + 16;
                        // Offsets from the base run 0, 16, 18, 19, 20, then every 2 up to 32, then
                        // 40, 41, 42, then every 2 up to 54, for 20 addresses in all. With base
                        // 1000 they run from 00001000 and 00001010 up to 00001036.
                        commId.Add(cs.ToString("X8"));

                        // Drop Standard Status
                        commType.Add("WORD");
                        cs = cs + 2;
                        commId.Add(cs.ToString("X8"));

                        // Drop Extended Status
                        // Read Ready not needed
                        commType.Add("BYTE");
                        cs++;
                        commId.Add(cs.ToString("X8"));

                        // Redundency not needed
                        commType.Add("BYTE");
                        cs++;
                        commId.Add(cs.ToString("X8"));

                        // Internal Status
                        commType.Add("WORD");
                        cs = cs + 2;
                        commId.Add(cs.ToString("X8"));

                        // Time Stamp Record Number
                        commType.Add("UINT");
                        cs = cs + 2;
                        commId.Add(cs.ToString("X8"));

                        // CRA Cycle Time
                        commType.Add("UINT");
                        cs = cs + 2;
                        commId.Add(cs.ToString("X8"));

                        // Max CRA cycle time
                        commType.Add("UINT");
                        cs = cs + 2;
                        commId.Add(cs.ToString("X8"));

                        // Min CRA cycle time
                        commType.Add("UINT");
                        cs = cs + 2;
                        commId.Add(cs.ToString("X8"));

                        // 8 unsigned Words start read
                        commType.Add("WORD");
                        cs = cs + 2;
                        commId.Add(cs.ToString("X8"));

                        // Remaining 7 words [16 Byte]
                        // CRA status internally not needed
                        commType.Add("WORD");
                        // This step advances 8 instead of 2, moving the address from 32 to 40 past
                        // the base.
                        cs = cs + 8;
                        commId.Add(cs.ToString("X8"));

                        // I/O CRA update Inhibited
                        commType.Add("BYTE");
                        cs++;
                        commId.Add(cs.ToString("X8"));

                        // CRA switch changed
                        commType.Add("BYTE");
                        cs++;
                        commId.Add(cs.ToString("X8"));

                        // Missing IO module but not needed
                        commType.Add("WORD");
                        cs = cs + 2;
                        commId.Add(cs.ToString("X8"));

                        // Ieth1 port speed
                        commType.Add("UINT");
                        cs = cs + 2;
                        commId.Add(cs.ToString("X8"));

                        // Ieth2 port speed
                        commType.Add("UINT");
                        cs = cs + 2;
                        commId.Add(cs.ToString("X8"));

                        // Ieth3 port speed
                        commType.Add("UINT");
                        cs = cs + 2;
                        commId.Add(cs.ToString("X8"));

                        // Service status
                        commType.Add("UINT");
                        cs = cs + 2;
                        commId.Add(cs.ToString("X8"));

                        commType.Add("UINT");
                        cs = cs + 2;
                        commId.Add(cs.ToString("X8"));

                        // No address follows this last type. The second address was added without
                        // a type, so the types trail the addresses by one until this line brings
                        // both lists to 20.
                        commType.Add("UINT");

                        // Ends the scan at the first matching group, so later IW groups are never
                        // read.
                        break;
                    }
                }
            }

            // All 20 addresses go out tagged with GlobalCRAStatusKey. HandleCommunicationResult
            // accepts only replies carrying that key and reads entries 0 to 19.
            if (commId.Count != 0)
            {
                // Sending in one Request
                HandleRequest.GetMultipleValues(commId, commType, DiagnosticsResource.AppID, DiagnosticsResource.GlobalCRAStatusKey);
            }
        }

        /// <summary>
        /// Fills the data.
        /// </summary>
        protected override void FillData()
        {
            // Does nothing while collapsed, so no request is built or sent for a hidden page.
            if (!this.IsCollapsed)
            {
                if (this.DisplayBlocks == null)
                {
                    // The display boxes are created once, on the first fill, with the 37 slots
                    // from _maxEntry.
                    this.InitializeDisplayBoxes(_maxEntry);
                }

                // A fresh array is made on every fill, so any slot not written by SetValue or the
                // next reply is null, while the text boxes keep what they last showed.
                this.Values = new string[_maxEntry];
                this.SetValue();
            }
        }

        /// <summary>
        /// Initializes the value of the text property.
        /// </summary>
        /// <param name="labelval">The labelval.</param>
        protected override void InitializeTextProperty(TextBox labelval)
        {
            // Every value box passed here gets a white band from SetText, no border and no hit
            // testing. HandleCommunicationResult later recolours the bands of boxes 0 to 3.
            SetText(labelval, Color.FromArgb(255, 255, 255, 255));
        }

        /// <summary>
        /// Initializes the value of the text property.
        /// </summary>
        /// <param name="t">The t.</param>
        protected override void InitializeTextProperty(TextBlock t)
        {
            // Labels are matched by their displayed text. Any label whose text equals an entry of
            // Labels(1, 1) or Labels(2, 1) is drawn white wherever it appears.
            if (this.Labels(1, 1).Contains(t.Text) || this.Labels(2, 1).Contains(t.Text))
            {
                t.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            }
            else if (t.Text == LanguageResources.LanguageSpecificResourceLoader.Dictionary["Drop_Standard_Status"].ToString() || t.Text == LanguageResources.LanguageSpecificResourceLoader.Dictionary["Drop_Extended_Status"].ToString() || t.Text == LanguageResources.LanguageSpecificResourceLoader.Dictionary["Service_Status"].ToString())
            {
                // The three column headings of body 2, the extra first label in each of its
                // columns, keep their foreground and become bold.
                t.FontWeight = System.Windows.FontWeights.Bold;
            }
            else
            {
                // All other labels, which are the body 2 entries that have a box, are drawn in
                // opaque black.
                t.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
            }
        }
    }
}
