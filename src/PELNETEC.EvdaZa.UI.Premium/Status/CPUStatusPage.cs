/*
 * Builds the CPU diagnostics page from three display bodies and keeps its text boxes filled from
 * several asynchronous device requests. The constructor sets the header text and brushes, then
 * calls CreateStatusPage, which uses the layout overrides here (labels, column and element
 * counts), and finally starts DataFetchTimer. FillData allocates 28 value slots and issues the
 * requests through SetValue. Each reply comes back to HandleCommunicationResult under the key it
 * was sent with, and that method parses positional fields into fixed DisplayBlocks indices. Parsed
 * strings are also kept in the shared Values array, whose indices do not always match the
 * DisplayBlocks indices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Resources.Premium;
using PELNETEC.EvdaZa.UI.Premium.Resources;
using PELNETEC.EvdaZa.UIAbstraction;
using System.Text;
using System.Windows;
using System.Threading;

namespace PELNETEC.EvdaZa.UI.Premium.Status
{
    /// <summary>
    /// Contains the Header and Body for CPU Page. 
    /// <para>Call <c>CreateStatusPage</c> function after initializing properties in the Constructor.</para>
    /// </summary>
    public sealed class CPUStatusPage : StatusPageBasePremium
    {
        #region Properties

        /// <summary>
        /// Indexed directly by the product-code byte of the application-info reply, so only codes 0
        /// to 5 resolve; any other code throws and is caught by that handler.
        /// </summary>
        public static string[] ProgId = new string[] { "UnityPro", "UnityPro M", "UnityPro L", "UnityPro XL", "UnityPro XLS", "UnityPro S" };
        /// <summary>
        /// Indexed by the raw weekday field, with 0 giving Sunday.
        /// </summary>
        public static string[] WeekDay = new string[] { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
        /// <summary>
        /// Indexed by month minus one; a month of 0 is clamped to index 0 rather than going to -1.
        /// </summary>
        public static string[] Months = new string[] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
        #endregion

        #region Constructor

        /// <summary>
        /// Every property the base layout reads must be assigned before CreateStatusPage runs, so
        /// the assignments come first and the timer starts last.
        /// </summary>
        public CPUStatusPage(ILayoutElement data, string rackNumber)
            : base(data, rackNumber)
        {
            ElementData = data;
            RackNumber = rackNumber;
            TypeOfDevice = DeviceType.CPU;
            EllipseText = new string[] {"RUN", "ERR", "I/O"};
            // Slot comes from the node's "Pos" entry and defaults to "1" when that entry is
            // absent.
            SlotNumber = ((ILayoutDataInfoManupulator)ElementData).NodeInfo.ContainsKey("Pos")? ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Pos"] : "1";
            // One brush per display body, in body order: bodies 1 and 3 use the body background
            // and body 2 uses the header background.
            DisplayBodyBrush = new Brush[] 
			{ 
				CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush, 
				CommonResourceLoader.Dictionary["StatusHeaderBackground"] as Brush, 
                CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush
			};
            DisplayColumnSeparatorBrush = new Brush[]
			{ 
				new SolidColorBrush(Color.FromArgb(255, 128, 128, 128))
			};
            DisplayBodyBorderBrush = null;
            DisplayBodyHeader = null;
            IsHeaderOnTop = null;
            // The second entry is null when there is no drop number. In that case the header reads
            // "Ref : Bus b Rack r Slot s"; otherwise a "Drop d" part is inserted after the bus.
            string[] busDrop = DiagnosticsResource.FindBusDropNumber(data);
            if (busDrop[1] == null)
                HeaderText = ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDrop[0] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber;
            else
                HeaderText = ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDrop[0] + " " + LanguageSpecificResourceLoader.Dictionary["Drop"] + " " + busDrop[1] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber;
            // Must agree with the display-body cases handled by GetLabels,
            // GetNumOfColumnsInDisplayBody and GetNumOfElementInColumn, which cover bodies 1 to 3.
            NumOfDisplayBody = 3;
            CreateStatusPage(this);
            // Started only after the page is built, so the first fetch finds the layout in place.
            DataFetchTimer.Start();
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Column headings (Processor, Card, Signature, Application) are made bold by comparing the
        /// text with the localized strings.
        /// </summary>
        protected override void InitializeTextProperty(TextBlock t)
        {
            if (t != null && !string.IsNullOrEmpty(t.Text))
            {
                if (t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Processor"] as string) || t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Card"] as string) || t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Signature"] as string) || t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Application"] as string))
                    t.FontWeight = FontWeights.Bold;
            }

            // Text found in any of the label sets returned by Labels for (1,2), (2,2) and (3,2) is
            // drawn in opaque white.
            if (Labels(1, 2).Contains(t.Text) || Labels(2, 2).Contains(t.Text) || Labels(3, 2).Contains(t.Text))
                t.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));

        }

        /// <summary>
        /// The first entry of each column in bodies 2 and 3 is a heading with no colon; the entries
        /// after it are field labels ending in ":". Unknown body or column numbers return null.
        /// </summary>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                // Body 1 has three columns, each with a single empty label and zero elements, so
                // it adds no data boxes.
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


                case 2:
                    switch (colnum)
                    {
                        case 1:
                            return new string[] { (string)LanguageSpecificResourceLoader.Dictionary["Processor"], LanguageSpecificResourceLoader.Dictionary["RAM_Size(kb)"] + ":", LanguageSpecificResourceLoader.Dictionary["Processor_Version"] + ":", LanguageSpecificResourceLoader.Dictionary["Hardware_Id"] + ":", LanguageSpecificResourceLoader.Dictionary["State"] + ":", LanguageSpecificResourceLoader.Dictionary["Error"] + ":", LanguageSpecificResourceLoader.Dictionary["Calendar"] + ":" };
                        case 2:
                            return new string[] { (string)LanguageSpecificResourceLoader.Dictionary["Card"], LanguageSpecificResourceLoader.Dictionary["Size(kb)"] + ":", LanguageSpecificResourceLoader.Dictionary["Protected"] + ":", LanguageSpecificResourceLoader.Dictionary["Type"] + ":", LanguageSpecificResourceLoader.Dictionary["Battery"] + ":" };
                        case 3:
                            return new string[] { (string)LanguageSpecificResourceLoader.Dictionary["Signature"], (string)LanguageSpecificResourceLoader.Dictionary["CID"], (string)LanguageSpecificResourceLoader.Dictionary["MID"], (string)LanguageSpecificResourceLoader.Dictionary["AID"], (string)LanguageSpecificResourceLoader.Dictionary["LID"], (string)LanguageSpecificResourceLoader.Dictionary["DID"] };
                        default:
                            return null;
                    }


                case 3:
                    switch (colnum)
                    {
                        case 1:
                            return new string[] { (string)LanguageSpecificResourceLoader.Dictionary["Application"], LanguageSpecificResourceLoader.Dictionary["Name"] + ":", LanguageSpecificResourceLoader.Dictionary["Version"] + ":", LanguageSpecificResourceLoader.Dictionary["Creation_Product"] + ":", LanguageSpecificResourceLoader.Dictionary["ModificationProduct"] + ":", LanguageSpecificResourceLoader.Dictionary["Events_Disabled"] + ":", LanguageSpecificResourceLoader.Dictionary["Forced_bit"] + ":", LanguageSpecificResourceLoader.Dictionary["Analog_channel_forced"] + ":" };
                        case 2:
                            return new string[] { "", (string)LanguageSpecificResourceLoader.Dictionary["Application_Upload"], LanguageSpecificResourceLoader.Dictionary["Section_Protected"] + ":", LanguageSpecificResourceLoader.Dictionary["Automatic_Start_in_Run"] + ":", LanguageSpecificResourceLoader.Dictionary["RAZ_%MW_on_cold_start"] + ":", LanguageSpecificResourceLoader.Dictionary["Cold_Start_only"] + ":", LanguageSpecificResourceLoader.Dictionary["Diagnostic"] + ":" };
                        default:
                            return null;
                    }


                default:
                    return null;
            }
        }

        /// <summary>
        /// Body 3 has two columns, unlike the three columns of bodies 1 and 2. Any other body
        /// returns -1.
        /// </summary>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1:
                    return 3;
                case 2:
                    return 3;
                case 3:
                    return 2;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// The counts sum to 28 (0+0+0 for body 1, 6+4+5 for body 2, 7+6 for body 3), which matches
        /// MaxEntries in FillData. Change them together.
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

                        case 3:
                            return 0;
                        default:
                            return -1;
                    }
                case 2:
                    switch (colNum)
                    {
                        case 1:
                            return 6;

                        case 2:
                            return 4;

                        case 3:
                            return 5;

                        default:
                            return -1;
                    }

                case 3:
                    switch (colNum)
                    {
                        case 1:
                            return 7;

                        case 2:
                            return 6;
                        default:
                            return -1;
                    }
                default:
                    return -1;

            }
        }

        /// <summary>
        /// Routes each reply by its key string. Results are ignored entirely while the page is
        /// collapsed, and no timer is restarted then.
        /// </summary>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            if (!IsCollapsed)
            {
                if (result.Key.ToString() == DiagnosticsResource.GlobalCPUSTATUSDiagKey)
                {
                    if (result.Value != null)
                    {
                        try
                        {
                            // Fields are read by position, so the reply's order is a fixed
                            // contract. The card-size and card-type fields are read only when the
                            // reply is long enough to contain them.
                            int count = result.Value.Count;
                            // The raw byte count is kept in Values[0], and the box shows it in
                            // whole kilobytes using integer division, for example 2097152 bytes
                            // becomes "2048 KB".
                            Values.SetValue(result.Value[11].Value, 0);
                            int temp = int.Parse(Values[0]);
                            temp = temp / 1024;
                            (DisplayBlocks[0] as TextBox).Text = temp + " " + "KB";
                            // Index 15 exists only when the count is at least 16. The card size is
                            // shown the same way as the RAM size, in slot 6.
                            if (count > 15)
                            {
                                Values.SetValue(result.Value[15].Value, 6);
                                temp = int.Parse(Values[6]);
                                temp = temp / 1024;
                                (DisplayBlocks[6] as TextBox).Text = temp + " " + "KB";
                            }

                            string major = result.Value[1].Value;
                            string minor = result.Value[5].Value;
                            string patch = result.Value[0].Value;

                            //Major version 
                            uint value = uint.Parse(result.Value[1].Value);
                            // Major version as hexadecimal with a dot before the last two digits:
                            // 769 gives "0301", the leading zero is dropped to give "301", and the
                            // result is "3.01". The value 18 gives "0012", then "012", then
                            // "0.12".
                            major = value.ToString("X4");
                            if (major[0] == '0')
                                major = major.Remove(0, 1);
                            major = major.Insert(major.Length - 2, ".");

                            //Minor Version
                            value = uint.Parse(result.Value[5].Value);
                            // Minor version as hexadecimal with all leading zeros trimmed, so 5
                            // gives "5" and 0 gives an empty string.
                            minor = value.ToString("X4");
                            minor = minor.TrimStart(new char[] { '0' });

                            //Patch Version
                            value = uint.Parse(result.Value[0].Value);
                            // Patch codes 0, 1 and 2 map to localized "no patch", "Patch A" and
                            // "Patch B". Any other code stays as two hex digits, for example 10
                            // gives "0A". With the values above the combined text is "3.01 - 5 "
                            // followed by the patch text.
                            patch = value.ToString("X2");
                            switch (patch)
                            {
                                case "00":
                                    patch = LanguageSpecificResourceLoader.Dictionary["No_Patch"].ToString();
                                    break;
                                case "01":
                                    patch = LanguageSpecificResourceLoader.Dictionary["Patch"].ToString() + " " + "A";
                                    break;
                                case "02":
                                    patch = LanguageSpecificResourceLoader.Dictionary["Patch"].ToString() + " " + "B";
                                    break;
                                default:
                                    break;
                            }
                            Values.SetValue(major + " - " + minor + " " + patch, 1);
                            (DisplayBlocks[1] as TextBox).Text = Values[1];

                            // Parsed as a long and shown as uppercase hexadecimal, for example
                            // 305419896 gives "12345678".
                            long hardwareId = long.Parse(result.Value[4].Value);
                            Values.SetValue(hardwareId.ToString("X"), 2);
                            (DisplayBlocks[2] as TextBox).Text = Values[2];

                            // Needs at least 19 fields. Field 18 gives "FLASH" for 3, "RAM" for 2
                            // and an empty box otherwise.
                            if (count > 18)
                            {
                                int val = int.Parse(result.Value[18].Value);

                                (DisplayBlocks[8] as TextBox).Text = val == 3 ? "FLASH" : val == 2 ? "RAM" : "";

                                // Only bit 1 of field 16 is tested: 6 (binary 110) has it set and
                                // shows Not_Ok, while 5 (binary 101) shows Ok.
                                val = int.Parse(result.Value[16].Value);
                                int value1 = (val >> 1) & 1;
                                (DisplayBlocks[9] as TextBox).Text = value1 == 0 ? LanguageSpecificResourceLoader.Dictionary["Ok"].ToString() : LanguageSpecificResourceLoader.Dictionary["Not_Ok"].ToString();

                            }
                            RestartTimer();
                        }
                        catch (Exception exc)
                        {
                            ExceptionHandler.HandleException(exc);
                        }

                    }
                    // Runs whether or not the reply carried data, so polling continues after a
                    // null or failed reply.
                    RestartTimer();
                }
                else if (result.Key.ToString() == DiagnosticsResource.GlobalPLCCalendar)
                {
                    if (result.Value != null)
                    {
                        try
                        {
                            // Field 0 holds the date and field 1 the time. Both are combined by
                            // GetDateTime into a single text stored in Values[5] and in the box at
                            // index 5.
                            string date = result.Value[0].Value;
                            string time = result.Value[1].Value;
                            string dateTime = GetDateTime(date, time);
                            Values.SetValue(dateTime, 5);
                            (DisplayBlocks[5] as TextBox).Text = Values[5];
                        }
                        catch (Exception exc)
                        {
                            ExceptionHandler.HandleException(exc);
                        }

                    }
                    RestartTimer();
                }
                else if (result.Key.ToString() == DiagnosticsResource.GlobalLEDState)
                {
                    // LED replies are handled by ProcessLEDRequest and use their own timer
                    // restart, separate from the data timer used by the other keys.
                    if (result.Value != null)
                    {
                        ProcessLEDRequest(result);
                    }
                    // Restarted even when the reply is null, for the same reason as the data
                    // timer.
                    RestartLEDTimer();
                }
                else if (result.Key.ToString() == DiagnosticsResource.GlobalPLCStatus)
                {
                    if (result.Value != null)
                    {
                        try
                        {
                            // Status codes 1, 2 and 3 map to OFF, STOP and Run; any other code
                            // leaves the box unchanged. Field 1 is shown as "0X" plus four hex
                            // digits, for example 258 gives "0X0102".
                            int plcStatus = int.Parse(result.Value[0].Value);
                            switch (plcStatus)
                            {
                                case 1:
                                    (DisplayBlocks[3] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["OFF"].ToString();
                                    break;
                                case 2:
                                    (DisplayBlocks[3] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["STOP"].ToString();
                                    break;
                                case 3:
                                    (DisplayBlocks[3] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["Run"].ToString();
                                    break;
                                default:
                                    break;
                            }
                            (DisplayBlocks[4] as TextBox).Text = "0X" + int.Parse(result.Value[1].Value).ToString("X4");
                            // Only the exact values 1 and 0 update box 19; any other value leaves
                            // its previous text.
                            int temp = int.Parse(result.Value[3].Value);
                            if (temp == 1)
                                (DisplayBlocks[19] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();
                            else if (temp == 0)
                                (DisplayBlocks[19] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();

                            // Stored at Values[14] but shown in DisplayBlocks[20], so the two
                            // index sequences differ from this point on.
                            Values.SetValue(result.Value[4].Value, 14);
                            (DisplayBlocks[20] as TextBox).Text = Values[14];

                            // Only bit 1 of field 8 decides the TRUE/FALSE text in box 21.
                            int per_stop_code = int.Parse(result.Value[8].Value);
                            int one_perc_cyc = (per_stop_code >> 1) & 1;

                            if (one_perc_cyc == 1)
                                (DisplayBlocks[21] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();
                            else if (one_perc_cyc == 0)
                                (DisplayBlocks[21] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();

                            // Bit 8 of the same field 1 that is shown as hex above: 258 includes
                            // 256, so the box shows YES.
                            if (((int.Parse(result.Value[1].Value) >> 8) & 1) == 1)
                                (DisplayBlocks[7] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["YES_IN_CAPS"].ToString();
                            else
                                (DisplayBlocks[7] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["NO_IN_CAPS"].ToString();

                            (DisplayBlocks[10] as TextBox).Text = result.Value[10].Value;
                            (DisplayBlocks[11] as TextBox).Text = result.Value[11].Value;
                            (DisplayBlocks[12] as TextBox).Text = result.Value[12].Value;
                            (DisplayBlocks[13] as TextBox).Text = result.Value[13].Value;
                            (DisplayBlocks[14] as TextBox).Text = result.Value[14].Value;
                        }
                        catch (Exception exc)
                        {
                            ExceptionHandler.HandleException(exc);
                        }

                    }
                    RestartTimer();
                }
                else if (result.Key.ToString() == DiagnosticsResource.GlobalApplicationInfo)
                {
                    if (result.Value != null)
                    {
                        try
                        {

                            // Fields 27 and 26 are copied as-is into Values 12 and 13 and into
                            // boxes 15 and 16.
                            Values.SetValue(result.Value[27].Value, 12);
                            (DisplayBlocks[15] as TextBox).Text = Values[12];

                            Values.SetValue(result.Value[26].Value, 13);
                            (DisplayBlocks[16] as TextBox).Text = Values[13];

                            // Each flag is compared case-insensitively with "true" or "false".
                            // Text that matches neither leaves the box unchanged. Fields 30, 31,
                            // 28, 29, 33 and 32 fill boxes 22 to 27 in that order.
                            string str = result.Value[30].Value;
                            if (str.Equals("true", StringComparison.CurrentCultureIgnoreCase))
                                (DisplayBlocks[22] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();
                            else if (str.Equals("false", StringComparison.CurrentCultureIgnoreCase))
                                (DisplayBlocks[22] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();

                            str = result.Value[31].Value;
                            if (str.Equals("true", StringComparison.CurrentCultureIgnoreCase))
                                (DisplayBlocks[23] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();
                            else if (str.Equals("false", StringComparison.CurrentCultureIgnoreCase))
                                (DisplayBlocks[23] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();

                            str = result.Value[28].Value;
                            if (str.Equals("true", StringComparison.CurrentCultureIgnoreCase))
                                (DisplayBlocks[24] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();
                            else if (str.Equals("false", StringComparison.CurrentCultureIgnoreCase))
                                (DisplayBlocks[24] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();

                            str = result.Value[29].Value;
                            if (str.Equals("true", StringComparison.CurrentCultureIgnoreCase))
                                (DisplayBlocks[25] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();
                            else if (str.Equals("false", StringComparison.CurrentCultureIgnoreCase))
                                (DisplayBlocks[25] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();

                            str = result.Value[33].Value;
                            if (str.Equals("true", StringComparison.CurrentCultureIgnoreCase))
                                (DisplayBlocks[26] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();
                            else if (str.Equals("false", StringComparison.CurrentCultureIgnoreCase))
                                (DisplayBlocks[26] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();

                            str = result.Value[32].Value;
                            if (str.Equals("true", StringComparison.CurrentCultureIgnoreCase))
                                (DisplayBlocks[27] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();
                            else if (str.Equals("false", StringComparison.CurrentCultureIgnoreCase))
                                (DisplayBlocks[27] as TextBox).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();

                            // The first block of fields (0 to 4 and 12 to 18) describes one
                            // product and timestamp pair for box 17. byte.Parse throws on values
                            // above 255, and that exception is caught below.
                            byte productCode = byte.Parse(result.Value[0].Value);
                            long buildNumber = long.Parse(result.Value[4].Value);
                            byte month = byte.Parse(result.Value[17].Value);
                            byte weekday = byte.Parse(result.Value[12].Value);

                            // Formed as the product name, then "V" and fields 1.2.3, then the
                            // build number. For example, code 0 with fields 3, 1, 2 and 4567 gives
                            // "UnityProV3.1.2.4567".
                            string date = ProgId[productCode] + "V" + result.Value[1].Value + "." + result.Value[2].Value + "." + result.Value[3].Value + "." + buildNumber;
                            // The month name is followed by field 16, the weekday name, field 18,
                            // and then fields 15:14:13, each zero-padded to two characters so "7"
                            // becomes "07". Month 3 gives March.
                            string time = Months[month == 0 ? 0 : month - 1] + " " + result.Value[16].Value + ", " + WeekDay[weekday] + ", " + result.Value[18].Value + ", " + (result.Value[15].Value.Length == 1 ? "0" + result.Value[15].Value : result.Value[15].Value) + ":" + (result.Value[14].Value.Length == 1 ? "0" + result.Value[14].Value : result.Value[14].Value) + ":" + (result.Value[13].Value.Length == 1 ? "0" + result.Value[13].Value : result.Value[13].Value) + " ";
                            (DisplayBlocks[17] as TextBox).Text = date + "-" + time;


                            // The second block repeats the same layout using fields 6 to 10 and 19
                            // to 25, and fills box 18.
                            productCode = byte.Parse(result.Value[6].Value);
                            buildNumber = long.Parse(result.Value[10].Value);
                            month = byte.Parse(result.Value[24].Value);
                            weekday = byte.Parse(result.Value[19].Value);

                            date = ProgId[productCode] + "V" + result.Value[7].Value + "." + result.Value[8].Value + "." + result.Value[9].Value + "." + buildNumber;
                            time = Months[month == 0 ? 0 : month - 1] + " " + result.Value[23].Value + ", " + WeekDay[weekday] + ", " + result.Value[25].Value + ", " + (result.Value[22].Value.Length == 1 ? "0" + result.Value[22].Value : result.Value[22].Value) + ":" + (result.Value[21].Value.Length == 1 ? "0" + result.Value[21].Value : result.Value[21].Value) + ":" + (result.Value[20].Value.Length == 1 ? "0" + result.Value[20].Value : result.Value[20].Value) + " ";
                            (DisplayBlocks[18] as TextBox).Text = date + "-" + time;
                        }
                        catch (Exception exc)
                        {
                            ExceptionHandler.HandleException(exc);
                        }

                    }
                    RestartTimer();
                }
            }
        }

        /// <summary>
        /// Produces "&lt;date text&gt; h : m : s". Note that it switches the calling thread's
        /// culture to en-US, and that change stays in effect after the method returns.
        /// </summary>
        private static string GetDateTime(string date, string time)
        {
            string d;
            string h = "0", m = "0", s = "0";
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                // Parsed under en-US and reformatted with an English month name, day and year.
                d = Convert.ToDateTime(date).ToString("MMMM dd yyyy");
            }
            catch
            {
                // Used when the text cannot be parsed. It expects three dash-separated parts with
                // a two-digit month in the middle; the output is the month name, the third part,
                // then the first part. A month outside "01" to "12" adds no name, and fewer than
                // three parts throws.
                var split = date.Split('-');
                var sb = new StringBuilder();
                switch (split[1])
                {
                    case "01":
                        sb.Append("January");
                        break;
                    case "02":
                        sb.Append("February");
                        break;
                    case "03":
                        sb.Append("March");
                        break;
                    case "04":
                        sb.Append("April");
                        break;
                    case "05":
                        sb.Append("May");
                        break;
                    case "06":
                        sb.Append("June");
                        break;
                    case "07":
                        sb.Append("July");
                        break;
                    case "08":
                        sb.Append("August");
                        break;
                    case "09":
                        sb.Append("September");
                        break;
                    case "10":
                        sb.Append("October");
                        break;
                    case "11":
                        sb.Append("November");
                        break;
                    case "12":
                        sb.Append("December");
                        break;
                }
                sb.Append(" ");
                sb.Append(split[2]);
                sb.Append(" ");
                sb.Append(split[0]);
                d = sb.ToString();
            }

            // The time is read from the end of the string: for "14302500", h is "14", m is "30"
            // and s is "25", and the last two digits are not used. A six-character time gives an
            // empty hour. Times shorter than six characters keep "0" for every part.
            if (time.Length >= 6)
            {
                h = time.Substring(0, time.Length - 6);
                m = time.Substring(time.Length - 6, 2);
                s = time.Substring(time.Length - 4, 2);
            }
            return d + " " + h + " : " + m + " : " + s;
        }

        /// <summary>
        /// Issues one round of requests. Each reply is routed by the key passed here, so the key
        /// strings must match the branches in HandleCommunicationResult.
        /// </summary>
        private void SetValue()
        {
            // The LED request goes out first. Its reply is handled under the LED key with its own
            // timer.
            SendLEDRequest();
            List<string> ioIdElementName = new List<string>();
            List<string> ioKeyElementName = new List<string>();
            // The calendar and clock IO groups are found by their NodeInfo "key" entry, and the
            // IoId and Key attributes of each are collected.
            ILayoutIOGroup calendar = ElementData.IOGroups.FirstOrDefault(t => ((ILayoutDataInfoManupulator)t).NodeInfo["key"] == "PLC_CALENDAR");
            string calendardate = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)calendar).NodeInfo, DiagnosticsAttribute.IoId);
            string calendarkey = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)calendar).NodeInfo, DiagnosticsAttribute.Key);
            ILayoutIOGroup plcclock = ElementData.IOGroups.FirstOrDefault(t => ((ILayoutDataInfoManupulator)t).NodeInfo["key"] == "PLC_CLOCK");
            string plccaldate = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)plcclock).NodeInfo, DiagnosticsAttribute.IoId);
            string plccalkey = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)plcclock).NodeInfo, DiagnosticsAttribute.Key);
            // IoIds and keys go into two lists in the same order (calendar first, then clock), so
            // entries at the same position belong together.
            ioIdElementName.Add(calendardate);
            ioIdElementName.Add(plccaldate);
            ioKeyElementName.Add(calendarkey);
            ioKeyElementName.Add(plccalkey);
            // Set to 4 before the four data requests below are issued.
            RequestCounter = 4;
            HandleRequest.GetMultipleValues(ioIdElementName, ioKeyElementName, DiagnosticsResource.AppID, DiagnosticsResource.GlobalPLCCalendar);
            HandleRequest.GetApplicationInfo(DiagnosticsResource.GlobalApplicationInfo);
            HandleRequest.GetPlcStatus(DiagnosticsResource.GlobalPLCStatus);
            HandleRequest.GetPLCInfo(DiagnosticsResource.GlobalCPUSTATUSDiagKey);
        }

        /// <summary>
        /// Runs only while the page is expanded. The display boxes are created once, but Values is
        /// recreated on every call so no value carries over from the previous round.
        /// </summary>
        protected override void FillData()
        {
            if (!IsCollapsed)
            {
                // Must equal the total element count from GetNumOfElementInColumn. Box indices up
                // to 27 are written by the handlers.
                MaxEntries = 28;
                if (DisplayBlocks == null)
                    InitializeDisplayBoxes(MaxEntries);
                Values = new string[MaxEntries];
                SetValue();
            }
        }
        #endregion
    }
}
