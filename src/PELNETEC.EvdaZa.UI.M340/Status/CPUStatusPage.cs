/*
 * Builds and refreshes a three-section status page for one CPU module. The constructor sets the
 * module's slot, header text and colours, and then builds the page and starts the fetch timer. The
 * GetLabels and GetNumOfElementInColumn overrides describe the layout of 29 value boxes. FillData
 * clears Values, sends an LED request, and then sends four requests, each tagged with a
 * diagnostics key. HandleCommunicationResult matches each reply to one of those keys, parses
 * fields from fixed positions in the reply list into the DisplayBlocks and Values arrays, and then
 * restarts the data or LED timer.
 */
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.UI.M340.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.Resources.M340;

namespace PELNETEC.EvdaZa.UI.M340.Status
{
    /// <summary>
    /// <para>
    /// This is the page that will display Global Information about CPU properties for M340
    /// </para>
    /// </summary>
    public sealed class CPUStatusPage : StatusPageBaseM340
    {
        #region Constructor
        /// <summary>
        /// Constructor of CPU Status Page
        /// </summary>
        /// <param name="data">Element of which CPU Status Page is to be shown.</param>
        public CPUStatusPage(ILayoutElement data, string rackNumber)
            : base(data, rackNumber)
        {
            // 29 is the sum of the element counts returned by GetNumOfElementInColumn (6+5+5 for
            // body 2, plus 7+6 for body 3). The handler writes into DisplayBlocks[0] through
            // DisplayBlocks[28], so the two must change together.
            this.MaxEntries = 29;
            this.ElementData = data;
            this.RackNumber = rackNumber;
            this.TypeOfDevice = DeviceType.Unknown;
            // These are the captions of the three indicators. The LED branch of
            // HandleCommunicationResult refreshes them through ProcessLEDRequest.
            this.EllipseText = new string[] { "RUN", "ERR", "I/O" };
            // The slot comes from the element's "Pos" attribute. When that key is absent, the slot
            // defaults to "1" and the header still shows a slot.
            this.SlotNumber = ((ILayoutDataInfoManupulator)ElementData).NodeInfo.ContainsKey("Pos") ? ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Pos"] : "1";

            // There is one brush per display body, in body order, so the array length must equal
            // NumOfDisplayBody (3). Bodies 1 and 3 use the body background, and body 2 uses the
            // header background.
            DisplayBodyBrush = new System.Windows.Media.Brush[] { CommonResourceLoader.Dictionary["StatusBodyBackground"] as System.Windows.Media.Brush, CommonResourceLoader.Dictionary["StatusHeaderBackground"] as System.Windows.Media.Brush, CommonResourceLoader.Dictionary["StatusBodyBackground"] as System.Windows.Media.Brush};
            DisplayBodyBorderBrush = null;

            // A single mid-grey brush (128,128,128 at full opacity) is used for the column
            // separators.
            DisplayColumnSeparatorBrush = new System.Windows.Media.SolidColorBrush[1] { new SolidColorBrush(Color.FromArgb(255, 128, 128, 128)) };

            DisplayBodyHeader = null;
            IsHeaderOnTop = null;
            // Element [0] holds the bus number. Element [1] holds the drop number, or null when
            // there is none; the header text below tests it for that.
            string[] busDropNumber = DiagnosticsResource.FindBusDropNumber(data);

            
            // The header includes the drop segment only when FindBusDropNumber returned a drop
            // (busDropNumber[1] not null). Otherwise it reads "Ref : Bus n Rack r Slot s".
            HeaderText = (busDropNumber[1] == null) ? ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Ref"] +
                    " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumber[0] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"]
                    + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber : ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Ref"] +
                    " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumber[0] + " " + LanguageSpecificResourceLoader.Dictionary["Drop"] + " " + busDropNumber[1]
                    + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber;

            // NumOfDisplayBody and the brush arrays must be set before CreateStatusPage(this)
            // reads the overrides to build the layout. The fetch timer is started only after the
            // page exists.
            this.NumOfDisplayBody = 3;
            CreateStatusPage(this);
            DataFetchTimer.Start();
        }
        #endregion
        /// <summary>
        /// Styles each label text block as the page creates it.
        /// </summary>
        protected override void InitializeTextProperty(TextBlock t)
        {            
            if ((t != null) && (!string.IsNullOrEmpty(t.Text)))
            {
                // A label is bolded only when its text equals one of the four localized strings
                // used as column headings in GetLabels. Value rows are left at normal weight.
                if (t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Processor"] as string) || t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Card"] as string) ||
                    t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Signature"] as string) || t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Application"] as string))
                {
                    t.FontWeight = FontWeights.Bold;
                }
            }
            // Text matching any label that Labels returns for (1,2), (2,2) or (3,2) is painted
            // white. Body 2 is the body drawn on StatusHeaderBackground.
            if (Labels(1, 2).Contains(t.Text) || Labels(2, 2).Contains(t.Text) || Labels(3, 2).Contains(t.Text))
            {
                t.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            }
        }
        #region Abstract Methods defined in class MyDisplayControl

        #region GetLabels() method

        /// <summary>
        /// Provides labels based on column number of display body provided as parameter.
        /// </summary>
        /// <param name="colnum">column number of the display body.</param>
        /// <param name="displayBodyNum">display body number</param>
        /// <returns>labels of the input column number</returns>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            // In every column, the first label is a heading and the rest name value rows. So each
            // array holds one more entry than GetNumOfElementInColumn returns for that column; for
            // example, body 2 column 1 has 7 labels and 6 values.
            switch ((displayBodyNum))
            {
                // Body 1 has three columns, each with a single empty label and no values, so it
                // carries no data rows.
                case 1:
                    switch (colnum)
                    {
                        case 1:
                            return new string[] {
                                ""};
                        case 2:
                            return new string[] {
                                ""} ;
                        case 3:
                            return new string[] {
                                ""};
                        default:
                            return null;
                    }
                case 2:
                    switch (colnum)
                    {
                        case 1:
                            // These are the Processor rows: RAM size, version, hardware id, state,
                            // error and calendar. The handler fills them through DisplayBlocks[0]
                            // to DisplayBlocks[5].
                            return new string[] {
                                LanguageSpecificResourceLoader.Dictionary["Processor"] as string,
                                LanguageSpecificResourceLoader.Dictionary["RAM_Size(kb)"]+":",
                                LanguageSpecificResourceLoader.Dictionary["Processor_Version"]+":",
                                LanguageSpecificResourceLoader.Dictionary["Hardware_Id"]+":",
                                LanguageSpecificResourceLoader.Dictionary["State"]+":",
                                LanguageSpecificResourceLoader.Dictionary["Error"]+":",
                                LanguageSpecificResourceLoader.Dictionary["Calendar"]+":"
                            };

                        case 2:
                            return new string[] {
                                LanguageSpecificResourceLoader.Dictionary["Card"] as string,
                                LanguageSpecificResourceLoader.Dictionary["Size(kb)"] + ":",
                                LanguageSpecificResourceLoader.Dictionary["Protected"]+":",
                                LanguageSpecificResourceLoader.Dictionary["Recipe"]+":",
                                LanguageSpecificResourceLoader.Dictionary["Disabled"]+":",
                                LanguageSpecificResourceLoader.Dictionary["Accept_application_backup"]+":"};

                        case 3:
                            return new string[] {
                                LanguageSpecificResourceLoader.Dictionary["Signature"] as string,
                                LanguageSpecificResourceLoader.Dictionary["CID"] as string,
                                LanguageSpecificResourceLoader.Dictionary["MID"] as string,
                                LanguageSpecificResourceLoader.Dictionary["AID"] as string,
                                LanguageSpecificResourceLoader.Dictionary["LID"] as string,
                                LanguageSpecificResourceLoader.Dictionary["DID"] as string
                            };

                        default:
                            return null;

                    }
                case 3:
                    switch (colnum)
                    {
                        case 1:
                            return new string[] {
                                LanguageSpecificResourceLoader.Dictionary["Application"] as string,
                                LanguageSpecificResourceLoader.Dictionary["Name"]+":",
                                LanguageSpecificResourceLoader.Dictionary["Version"]+":",
                                LanguageSpecificResourceLoader.Dictionary["Creation_Product"]+":",
                                LanguageSpecificResourceLoader.Dictionary["ModificationProduct"]+":",
                                LanguageSpecificResourceLoader.Dictionary["Events_Disabled"]+":",
                                LanguageSpecificResourceLoader.Dictionary["Forced_bit"]+":",
                                LanguageSpecificResourceLoader.Dictionary["Analog_channel_forced"]+":"
                            };
                        // The leading "" is the heading slot for this column, so its six value
                        // rows start at the same height as those under the Application heading in
                        // column 1.
                        case 2:
                            return new string[] {
                                "",
                                LanguageSpecificResourceLoader.Dictionary["Application_Upload"] as string,
                                LanguageSpecificResourceLoader.Dictionary["Section_Protected"]+":",
                                LanguageSpecificResourceLoader.Dictionary["Automatic_Start_in_Run"]+":",
                                LanguageSpecificResourceLoader.Dictionary["RAZ_%MW_on_cold_start"]+":",
                                LanguageSpecificResourceLoader.Dictionary["Cold_Start_only"]+":",
                                LanguageSpecificResourceLoader.Dictionary["Diagnostic"]+":"
                            };
                        default:
                            return null;

                    }
                // A body number outside 1–3 returns null, and so does a column number outside the
                // range for its body.
                default:
                    return null;
            }
        }

        #endregion

        #region GetNumOfColumnsInDisplayBody() method

        /// <summary>
        /// Provides number of Columns present in the display body provided as parameter.
        /// </summary>
        /// <param name="displayBodyNum">display body number</param>
        /// <returns>number of columns in the input display body number</returns>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            // Bodies 1 and 2 have three columns and body 3 has two. Any other body number gives
            // -1.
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
        #endregion

        #region GetNumOfElementInColumns() method

        /// <summary>
        /// Provides number of elements in the given column provided of the display body number.
        /// </summary>
        /// <param name="colNum">column number of the display body.</param>
        /// <param name="displayBodyNum">display body number</param>
        /// <returns>Number of elements in the given column.</returns>
        protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
        {
            // Each count is the label count minus its heading. -1 marks a column or body that does
            // not exist.
            switch ((displayBodyNum))
            {
                // Body 1 holds no values at all.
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
                        // The values 6, 5 and 5 cover the Processor, Card and Signature rows of
                        // body 2.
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
                        // The values 7 and 6 cover the Application column and the unnamed second
                        // column of body 3.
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
        #endregion


        #region HandleCommunicationResult() method
        /// <summary>
        /// This Method handles respond from Communication Layer
        /// </summary>
        /// <param name="result">Respond key value pair</param>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {

            // While the page is collapsed, the reply is dropped before any timer is restarted.
            if (IsCollapsed) return;

            // The reply's key selects the branch. These are the same keys FillData passes as the
            // last argument of each request.
            if (result.Key.ToString() == DiagnosticsResource.GlobalCPUSTATUSDiagKey)
            {

                if (result.Value != null)
                {

                    try
                    {

                        // The entry count is checked only before index 15 is read. Reading indices
                        // up to 11 assumes the list is at least that long, and a shorter list
                        // throws into the catch below.
                        int count = result.Value.Count;


                        // The raw RAM value is in bytes and is shown in KB by integer division.
                        // For example, 4194304 becomes "4096 KB", and 1500 becomes "1 KB".
                        Values[0] = result.Value[11].Value;
                        int x = int.Parse(Values[0]);
                        x = x / 1024;
                        ((TextBox)DisplayBlocks[0]).Text = x + " KB";

                        // The card size at index 15 is read only when the list has more than 15
                        // entries. Otherwise DisplayBlocks[6] keeps its earlier text.
                        if (count > 15)
                        {
                            Values[6] = result.Value[15].Value;

                            x = int.Parse(Values[6]);
                            x = x / 1024;
                            ((TextBox)DisplayBlocks[6]).Text = x + " KB";
                        }

                        string t = string.Empty;
                        string y = string.Empty;
                        string patchText = string.Empty;

                        // The firmware version is formatted as hex with at least four digits. For
                        // example, 528 gives "0210", and 4660 gives "1234".
                        long c = long.Parse(result.Value[1].Value);
                        t = c.ToString("X4");
                        // At most one leading zero is removed: "0210" becomes "210", but "0010"
                        // becomes "010".
                        if (t[0] == '0')
                        {
                            t = t.Remove(0, 1);
                        }
                        // A dot goes before the last two hex digits, so "210" becomes "2.10" and
                        // "1234" becomes "12.34".
                        t = t.Insert(t.Length - 2, ".");

                        /*Convert Processor Version*/
                        long c1 = long.Parse(result.Value[5].Value);
                        // The second part is formatted as hex with all leading zeros removed. For
                        // example, 66 gives "0042" and then "42"; a value of 0 becomes an empty
                        // string.
                        y = c1.ToString("X4");
                        y = y.TrimStart(new char[] { '0' });

                        long c2 = long.Parse(result.Value[0].Value);
                        // The patch level is formatted as two-digit hex and then mapped to
                        // localized text.
                        patchText = c2.ToString("X2");

                        switch (patchText)
                        {
                            case "00":
                                patchText = LanguageSpecificResourceLoader.Dictionary["No_Patch"].ToString();
                                break;
                            case "01":
                                patchText = LanguageSpecificResourceLoader.Dictionary["Patch"].ToString() + " " + "A";
                                break;
                            case "02":
                                patchText = LanguageSpecificResourceLoader.Dictionary["Patch"].ToString() + " " + "B";
                                break;
                            // Codes other than 0, 1 and 2 are shown as the raw two-digit hex
                            // string, for example "03".
                            default:
                                break;
                        }

                        // For example, inputs 528, 66 and 1 give "2.10 - 42 " followed by the
                        // localized patch word and " A".
                        Values[1] = t + " - " + y + " " + patchText;
                        ((TextBox)DisplayBlocks[1]).Text = Values[1];


                        /*Convert Hardware ID*/
                        long hardwareId = long.Parse(result.Value[4].Value);

                        // The hardware id is uppercase hex with no padding, so 42 is shown as
                        // "2A".
                        Values[2] = hardwareId.ToString("X");
                        ((TextBox)DisplayBlocks[2]).Text = Values[2];

                        RestartTimer();
                    }
                    catch (Exception ex)
                    {
                        // A parse or index failure stops the branch at that point. Boxes written
                        // before the failure keep their new text, and later ones keep their
                        // previous text.
                        ExceptionHandler.HandleException(ex);
                    }

                }
                // The data timer is restarted whether the reply was null, parsed or failed.
                RestartTimer();
            }
            else if (result.Key.ToString() == DiagnosticsResource.GlobalPLCCalendar)
            {

                if (result.Value != null)
                {
                    try
                    {
                        // Entry 0 is the date and entry 1 is the time, matching the order in which
                        // FillData adds the calendar and clock groups.
                        string date = result.Value[0].Value;
                        string time = result.Value[1].Value;
                        string dateToSet = GetDateTime(date, time);
                        Values[5] = dateToSet;
                        ((TextBox)DisplayBlocks[5]).Text = Values[5];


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
                {
                    // LED replies are handed whole to ProcessLEDRequest, which updates the
                    // indicators.
                    ProcessLEDRequest(result);
                }
                // LED replies restart the separate LED timer, not the data timer.
                RestartLEDTimer();
            }
            else if (result.Key.ToString() == DiagnosticsResource.GlobalPLCStatus)
            {
                if (result.Value != null)
                {
                    try
                    {
                        // Entry 0 holds the run state: 1, 2 and 3 map to OFF, STOP and Run, and
                        // any other value leaves DisplayBlocks[3] unchanged. Entry 1, the error
                        // code, is shown as "0X" plus four hex digits, so 10 appears as "0X000A".
                        int state = int.Parse(result.Value[0].Value);

                        switch (state)
                        {
                            case 1:
                                ((TextBox)DisplayBlocks[3]).Text = LanguageSpecificResourceLoader.Dictionary["OFF"].ToString();
                                break;
                            case 2:
                                ((TextBox)DisplayBlocks[3]).Text = LanguageSpecificResourceLoader.Dictionary["STOP"].ToString();
                                break;
                            case 3:
                                ((TextBox)DisplayBlocks[3]).Text = LanguageSpecificResourceLoader.Dictionary["Run"].ToString();
                                break;

                        }

                        ((TextBox)DisplayBlocks[4]).Text = "0X" + int.Parse(result.Value[1].Value).ToString("X4");

                        // Entry 3 goes to DisplayBlocks[20]. Only 0 and 1 change the text; any
                        // other number leaves it as it was.
                        int auto_restart = int.Parse(result.Value[3].Value);
                        switch (auto_restart)
                        {
                            case 1:
                                ((TextBox)DisplayBlocks[20]).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();
                                break;
                            case 0:
                                ((TextBox)DisplayBlocks[20]).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();
                                break;

                        }

                        // Entry 4 is shown unchanged in DisplayBlocks[21] and kept in Values[14].
                        Values[14] = result.Value[4].Value;
                        ((TextBox)DisplayBlocks[21]).Text = Values[14];

                        

                        // Bit 1 of entry 8 drives DisplayBlocks[22]. For example, 6 (binary 110)
                        // gives 1, which shows TRUE.
                        int feature1 = int.Parse(result.Value[8].Value);
                        int castart = (feature1 >> 1) & 1;
                        switch (castart)
                        {
                            case 1:
                                ((TextBox)DisplayBlocks[22]).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();
                                break;
                            case 0:
                                ((TextBox)DisplayBlocks[22]).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();
                                break;

                        }


                        // Entry 7 is a bit field split over four boxes: bit 2 goes to block 7, bit
                        // 0 to block 8, bit 1 to block 9 and bit 7 to block 10. For example, 133
                        // (binary 1000 0101) gives TRUE, TRUE, FALSE and TRUE.
                        int feature2 = int.Parse(result.Value[7].Value);
                        int diag = (feature2 >> 2) & 1;
                        switch (diag)
                        {
                            case 1:
                                ((TextBox)DisplayBlocks[7]).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();
                                break;
                            case 0:
                                ((TextBox)DisplayBlocks[7]).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();
                                break;

                        }

                        // Bit 0 of entry 7 goes to DisplayBlocks[8].
                        int pro = feature2 & 1;
                        switch (pro)
                        {
                            case 1:
                                ((TextBox)DisplayBlocks[8]).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();
                                break;
                            case 0:
                                ((TextBox)DisplayBlocks[8]).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();
                                break;

                        }

                        // Bit 1 of entry 7 goes to DisplayBlocks[9].
                        int reci = (feature2 >> 1) & 1;
                        switch (reci)
                        {
                            case 1:
                                ((TextBox)DisplayBlocks[9]).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();
                                break;
                            case 0:
                                ((TextBox)DisplayBlocks[9]).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();
                                break;
                        }

                        // Bit 7 of entry 7 goes to DisplayBlocks[10]. This is the only bit taken
                        // from the upper half of the low byte.
                        int diag1 = (feature2 >> 7) & 1;
                        switch (diag1)
                        {
                            case 1:
                                ((TextBox)DisplayBlocks[10]).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();
                                break;
                            case 0:
                                ((TextBox)DisplayBlocks[10]).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();
                                break;

                        }

                        // Entries 10 to 14 are copied, without conversion, into the five signature
                        // boxes DisplayBlocks[11] to DisplayBlocks[15] and into Values[7] to
                        // Values[11].
                        Values[7] = result.Value[10].Value;
                        ((TextBox)DisplayBlocks[11]).Text = Values[7];

                        Values[8] = result.Value[11].Value;
                        ((TextBox)DisplayBlocks[12]).Text = Values[8];

                        Values[9] = result.Value[12].Value;
                        ((TextBox)DisplayBlocks[13]).Text = Values[9];

                        Values[10] = result.Value[13].Value;
                        ((TextBox)DisplayBlocks[14]).Text = Values[10];

                        Values[11] = result.Value[14].Value;
                        ((TextBox)DisplayBlocks[15]).Text = Values[11];



                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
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
                        // Entry 27 goes to the Name box (block 16), and entry 26 goes to the
                        // Version box (block 17).
                        Values[12] = result.Value[27].Value;
                        ((TextBox)DisplayBlocks[16]).Text = Values[12];
                        Values[13] = result.Value[26].Value;
                        ((TextBox)DisplayBlocks[17]).Text = Values[13];

                        // Each flag is compared without regard to case. Any text other than "true"
                        // or "false" leaves the box unchanged. Entries 30, 31, 28, 29, 33 and 32
                        // feed blocks 23 to 28, in that order.
                        string s1 = result.Value[30].Value;
                        if (s1.Equals("true", StringComparison.OrdinalIgnoreCase))
                        {
                            ((TextBox)DisplayBlocks[23]).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();

                        }
                        else if (s1.Equals("false", StringComparison.OrdinalIgnoreCase))
                        {
                            ((TextBox)DisplayBlocks[23]).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();
                        }

                        string s2 = result.Value[31].Value;
                        if (s2.Equals("true", StringComparison.OrdinalIgnoreCase))
                        {
                            ((TextBox)DisplayBlocks[24]).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();

                        }
                        else if (s2.Equals("false", StringComparison.OrdinalIgnoreCase))
                        {
                            ((TextBox)DisplayBlocks[24]).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();
                        }

                        string s3 = result.Value[28].Value;
                        if (s3.Equals("true", StringComparison.OrdinalIgnoreCase))
                        {
                            ((TextBox)DisplayBlocks[25]).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();

                        }
                        else if (s3.Equals("false", StringComparison.OrdinalIgnoreCase))
                        {
                            ((TextBox)DisplayBlocks[25]).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();
                        }

                        string s4 = result.Value[29].Value;
                        if (s4.Equals("true", StringComparison.OrdinalIgnoreCase))
                        {
                            ((TextBox)DisplayBlocks[26]).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();

                        }
                        else if (s4.Equals("false", StringComparison.OrdinalIgnoreCase))
                        {
                            ((TextBox)DisplayBlocks[26]).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();
                        }

                        string s6 = result.Value[33].Value;
                        if (s6.Equals("true", StringComparison.OrdinalIgnoreCase))
                        {
                            ((TextBox)DisplayBlocks[27]).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();

                        }
                        else if (s6.Equals("false", StringComparison.OrdinalIgnoreCase))
                        {
                            ((TextBox)DisplayBlocks[27]).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();
                        }

                        string s5 = result.Value[32].Value;
                        if (s5.Equals("true", StringComparison.OrdinalIgnoreCase))
                        {
                            ((TextBox)DisplayBlocks[28]).Text = LanguageSpecificResourceLoader.Dictionary["TRUE"].ToString();

                        }
                        else if (s5.Equals("false", StringComparison.OrdinalIgnoreCase))
                        {
                            ((TextBox)DisplayBlocks[28]).Text = LanguageSpecificResourceLoader.Dictionary["FALSE"].ToString();
                        }

                        /**************Expected*************************/

                        byte cid = byte.Parse(result.Value[0].Value);
                        // Entries 0 to 4 and 12 to 18 describe the expected build. Month and
                        // weekday are 1-based, so a 0 gives index -1 and throws into the catch. A
                        // value above 255 also fails byte.Parse there.
                        long version = long.Parse(result.Value[4].Value);
                        byte month = byte.Parse(result.Value[17].Value);
                        byte weekday = byte.Parse(result.Value[12].Value);
                        string year = string.Empty;

                        string expAppVer = ProgId[(int)cid] + "V" + result.Value[1].Value + "." + result.Value[2].Value +
                            "." + result.Value[3].Value + "." + version;
                        // Only the field from entry 13 is padded to two digits, so "9", "5" and
                        // "7" become "9:5:07". The year is empty, which leaves a trailing space.
                        string expLastBuild = Months[month - 1] + " " + result.Value[16].Value + ", " + WeekDay[weekday - 1] + ", " +
                            result.Value[18].Value + ", " + result.Value[15].Value + ":" + result.Value[14].Value + ":" +
                            ((result.Value[13].Value.Length == 1) ? "0" + result.Value[13].Value : result.Value[13].Value) + " " +
                            year;

                        ((TextBox)DisplayBlocks[18]).Text = expAppVer + "-" + expLastBuild;

                        /*****************Found*****************/

                        byte cid1 = byte.Parse(result.Value[6].Value);
                        // The found build uses the same layout, read from entries 6 to 10 and 19
                        // to 25. It is written to DisplayBlocks[19], beside the expected build in
                        // DisplayBlocks[18].
                        long version1 = long.Parse(result.Value[10].Value);
                        byte month1 = byte.Parse(result.Value[24].Value);
                        byte weekday1 = byte.Parse(result.Value[19].Value);
                        string year1 = string.Empty;

                        string foundAppVer = ProgId[(int)cid1] + "V" + result.Value[7].Value + "." + result.Value[8].Value +
                            "." + result.Value[9].Value + "." + version1;
                        string foundLastBuild = Months[month1 - 1] + " " + result.Value[23].Value + ", " + WeekDay[weekday1 - 1] + ", " +
                            result.Value[25].Value + ", " + result.Value[22].Value + ":" + result.Value[21].Value + ":" +
                            ((result.Value[20].Value.Length == 1) ? "0" + result.Value[20].Value : result.Value[20].Value) + " " +
                            year1;

                        ((TextBox)DisplayBlocks[19]).Text = foundAppVer + "-" + foundLastBuild;



                    }
                    catch (Exception ex)
                    {
                        // Application-info boxes written before a failure keep their new text.
                        ExceptionHandler.HandleException(ex);
                    }
                }
                // The data timer is restarted whether the application-info reply was null, parsed
                // or failed.
                RestartTimer();
            }
        }

        // reads string of date and time and return string of datetime
        private static string GetDateTime(string date, string time)
        {
            // Each time part defaults to "0" when the time string is too short to split.
            string hh = "0";
            string mm = "0";
            string ss = "0";
            // This sets the culture of the calling thread and leaves it set after the method
            // returns. Later parsing and formatting on that thread also uses en-US.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            // The date is parsed with en-US rules (month first) and formatted as the full month
            // name, a two-digit day and a four-digit year. An unparseable date throws into the
            // caller's catch.
            string first_part = Convert.ToDateTime(date).ToString("MMMM dd yyyy");
            // Only the first six characters are used, as hhmmss. For example, "143005" gives "14",
            // "30" and "05". Anything shorter keeps the "0" defaults.
            if (time.Length >= 6)
            {
                hh = time.Substring(0, 2);
                mm = time.Substring(2, 2);
                ss = time.Substring(4, 2);
            }
            // The result is the formatted date followed by a space and "14 : 30 : 05" in the
            // example above, or "0 : 0 : 0" for a short time string.
            return String.Concat(first_part, " ", hh, " : ", mm, " : ", ss);
		}
		#endregion
		
		#endregion

		#region FillData() method

        /// <summary>
        /// This method Fills data in the display body
        /// </summary>
        /// <returns></returns>
        protected override void FillData()
        {
            // A collapsed page sends no requests, which matches the handler dropping replies while
            // collapsed.
            if (IsCollapsed) return;

            // The value boxes are created once, on the first fill, with one box per entry in
            // MaxEntries.
            if (this.DisplayBlocks == null)
            {
                InitializeDisplayBoxes(MaxEntries);
            }
            // Values is replaced on every fill, so cached strings from the previous cycle are gone
            // before the new replies arrive.
            Values = new string[MaxEntries];

            // The LED request goes out first and on its own key. It is not one of the four
            // requests counted below.
            SendLEDRequest();

            List<string> req = new List<string>();
            List<string> opt = new List<string>();

            // The calendar group is the first IO group whose "key" attribute is "PLC_CALENDAR".
            // The clock group below is found the same way.
            ILayoutIOGroup dc1 = ElementData.IOGroups.FirstOrDefault<ILayoutIOGroup>(t => ((ILayoutDataInfoManupulator)t).NodeInfo["key"] == "PLC_CALENDAR");
            // The REF and OBJ attributes of each group are read through
            // DiagnosticsResource.IsAttributePresent.
            string iogrpstr1 = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)dc1).NodeInfo, DiagnosticsAttribute.REF);
            string iogrpobject1 = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)dc1).NodeInfo, DiagnosticsAttribute.OBJ);

            ILayoutIOGroup dc2 = ElementData.IOGroups.FirstOrDefault<ILayoutIOGroup>(t => ((ILayoutDataInfoManupulator)t).NodeInfo["key"] == "PLC_CLOCK");
            string iogrpstr2 = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)dc2).NodeInfo, DiagnosticsAttribute.REF);
            string iogrpobject2 = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)dc2).NodeInfo, DiagnosticsAttribute.OBJ);

            // req and opt are parallel lists. Calendar comes before clock in both, which is the
            // order the calendar branch reads as date then time.
            req.Add(iogrpstr1);
            req.Add(iogrpstr2);
            opt.Add(iogrpobject1);
            opt.Add(iogrpobject2);

            // The count matches the four HandleRequest calls that follow.
            RequestCounter = 4;
            // The last argument of each call is the key that HandleCommunicationResult compares to
            // route the reply.
            HandleRequest.GetMultipleValues(req, opt, DiagnosticsResource.AppID, DiagnosticsResource.GlobalPLCCalendar);
            HandleRequest.GetApplicationInfo(DiagnosticsResource.GlobalApplicationInfo);
            HandleRequest.GetPlcStatus(DiagnosticsResource.GlobalPLCStatus);
            HandleRequest.GetPLCInfo(DiagnosticsResource.GlobalCPUSTATUSDiagKey);

            return;
        }
        #region Member Variables

        /// <summary>
        /// The cid byte of the application info indexes this six-entry array. A cid of 6 or more
        /// throws, and the handler's catch absorbs it.
        /// </summary>
        private static readonly string[] ProgId = { "UnityPro", "UnityPro M", "UnityPro L", "UnityPro XL", "UnityPro XLS", "UnityPro S" };

        /// <summary>
        /// The array is indexed by weekday - 1, so 1 is Sunday and 7 is Saturday.
        /// </summary>
        private static readonly string[] WeekDay = { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };

        /// <summary>
        /// The array is indexed by month - 1, so 1 is January and 12 is December.
        /// </summary>
        private static readonly string[] Months = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
        #endregion
        #endregion
    }
}
