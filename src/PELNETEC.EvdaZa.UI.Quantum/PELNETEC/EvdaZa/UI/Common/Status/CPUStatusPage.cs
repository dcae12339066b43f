/*
 * Shows a WPF status page for a Quantum CPU: a header table and a table of CPU settings and
 * register ranges, which gains a hot-standby column in hot standby mode. The constructor sets
 * layout properties, builds the page and starts the fetch timer; FillData creates the value boxes
 * once, then SetValues and SetValue write fixed fields and send two requests.
 * HandleCommunicationResult decodes each reply into the shared Values array and the TextBox at the
 * same index, then restarts the timer. Replies are matched by position, so the reply walk must
 * filter and order IO groups exactly as SetValue builds the request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.Resources.Quantum;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.UI.Quantum.Resources;

namespace PELNETEC.EvdaZa.UI.Common.Status
{
    #region public class CPUStatusPage : StatusPageBase
    /// <summary>
    /// This is the Display for CPUStatus
    /// </summary>
    public class CPUStatusPage : StatusPageBase
    {
        #region "member variable"

        /// <summary>
        /// Number of value slots in Values and DisplayBlocks: 21 normally (3 + 2 in the header
        /// table plus 7 + 9 in the second table), 26 in hot standby mode, which adds the 5
        /// hot-standby values. FillData and SetValues reset it from the mode flag; a null flag
        /// leaves it unchanged.
        /// </summary>
        private int maxEntry = 21;
        #region HOTSTANDBY CASE
        /// <summary>
        /// this information will be got from the application
        /// </summary>
        private bool? isInHotStandByMode = null;
        #endregion

        /// <summary>
        /// Running index into Values shared by FillValues and RepeatFill, so the recursive walk
        /// hands out values in the order TextBoxes are met; it is reset to 0 before each walk.
        /// </summary>
        private int curindex = 0;
        #endregion

        #region public CPUStatusPage(ILayoutElement data, string rackNumber, bool isInHstdby) : base(data, rackNumber)
        /// <summary>
        /// Constructor that takes Node Information and Rack Number
        /// </summary>
        /// <param name="data">Layout Element Information</param>
        /// <param name="rackNumber">Rack Number Information</param>
        /// <param name="isInHstdby">Hot standby mode information</param>
        public CPUStatusPage(ILayoutElement data, string rackNumber, bool isInHstdby)
            : base(data, rackNumber)
        {
            // Every layout property, including the hot-standby flag set below, is assigned before
            // CreateStatusPage runs, since GetNumOfColumnsInDisplayBody and FillData read the
            // flag.
            this.TypeOfDevice = DeviceType.Quantum;
            //Common properties to build the display structure
            this.ElementData = data;
            // Rack and slot are shown as given in boxes 1 and 2 by SetValue; a node without a Pos
            // entry shows slot 1.
            this.RackNumber = rackNumber;

            //Position = Slot Number
            this.SlotNumber = ((ILayoutDataInfoManupulator)this.ElementData).NodeInfo.ContainsKey("Pos")
                    ? ((ILayoutDataInfoManupulator)this.ElementData).NodeInfo["Pos"]
                    : "1";

            // Two brushes from the shared resource dictionary: the header background first, then
            // the body background.
            this.DisplayBodyBrush = new Brush[2] { CommonResourceLoader.Dictionary["StatusHeaderBackground"] as Brush, CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush };
            //null as default will be used in code behind
            this.DisplayBodyBorderBrush = null;
            // Column separators use an opaque mid-gray (alpha 255, RGB 128, 128, 128).
            this.DisplayColumnSeparatorBrush = new Brush[1] { new SolidColorBrush(Color.FromArgb(255, 128, 128, 128)) };
            //null as default
            this.DisplayBodyHeader = null;
            //null as default hear will be used only once
            this.IsHeaderOnTop = null;
            // The title is looked up in the language dictionary, so it follows the loaded
            // language.
            this.HeaderText = LanguageSpecificResourceLoader.Dictionary["Quantum_Controller_Status"].ToString();
            // Two tables: GetLabels, GetNumOfColumnsInDisplayBody and GetNumOfElementInColumn
            // answer only for body numbers 1 and 2.
            this.NumOfDisplayBody = 2;
            // The field is nullable but is set here from a plain bool, so after construction it is
            // never null; the code still tests "== true" and "== false" separately.
            this.isInHotStandByMode = isInHstdby;

            //These calls are primordial and at the end
            this.CreateStatusPage((IStatusPage)this);
            // Kept last so the page structure exists, with every property above in place, before
            // the timer starts fetching data.
            this.DataFetchTimer.Start();
        }
        #endregion

        #region protected override void InitializeTextProperty(TextBlock t)
        /// <summary>
        /// Colours and weights label TextBlocks by matching their text against the label sets:
        /// texts from Labels(1, 1) or Labels(2, 1) turn white, texts from Labels(1, 2) or Labels(2,
        /// 2) turn black, and any other text keeps its colour.
        /// </summary>
        protected override void InitializeTextProperty(TextBlock t)
        {
            // The white test runs first, so a text that appears in both kinds of set ends up
            // white.
            if (Labels(1, 1).Contains(t.Text) || Labels(2, 1).Contains(t.Text))
            {
                t.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            }
            else if (Labels(1, 2).Contains(t.Text) || Labels(2, 2).Contains(t.Text))
            {
                t.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
            }

            // The three column headings of table 2 (Description, Registers, Hot_StandBy) are made
            // bold; matching is by exact localized text, so any other TextBlock with the same text
            // is bold as well.
            if (t.Text.Equals(((string)LanguageSpecificResourceLoader.Dictionary["Description"])) ||
                t.Text.Equals(((string)LanguageSpecificResourceLoader.Dictionary["Registers"])) ||
                t.Text.Equals(((string)LanguageSpecificResourceLoader.Dictionary["Hot_StandBy"])))
            {
                t.FontWeight = FontWeights.Bold;
            }
        }
        #endregion

        #region protected override string[] GetLabels(int colnum, int displayBodyNum)
        /// <summary>
        /// Returns the localized labels for one column of one table, or null for any other column
        /// or table. Table 1 labels end with a colon; table 2 labels do not, and each table-2
        /// column starts with a heading, so it has one label more than GetNumOfElementInColumn
        /// gives values: 8 labels for 7 values, 10 for 9, 6 for 5.
        /// </summary>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1:
                    switch (colnum)
                    {
                        case 1:
                            // These rows correspond to value slots 0 (status), 1 (rack) and 2
                            // (slot).
                            return new string[]{ 
                                            LanguageSpecificResourceLoader.Dictionary["Status"] + ":", 
                                            LanguageSpecificResourceLoader.Dictionary["Rack"] + ":", 
                                            LanguageSpecificResourceLoader.Dictionary["Slot"] + ":" 
                                        };
                        case 2:
                            // These rows correspond to slots 3 (reference) and 4 (product type),
                            // both set in SetValue from the node information.
                            return new string[]{ 
                                            LanguageSpecificResourceLoader.Dictionary["Reference"] + ":", 
                                            LanguageSpecificResourceLoader.Dictionary["Product_Type"] + ":" 
                                        };
                        default:
                            return null;
                    }
                case 2:
                    switch (colnum)
                    {
                        case 1:
                            // After the heading, the rows correspond to slots 5 to 11: RAM size,
                            // memory protect, constant sweep, optimize, battery, logged in and
                            // exec ID.
                            return new string[]{ 
                                    (string)LanguageSpecificResourceLoader.Dictionary["Description"],
                                    (string)LanguageSpecificResourceLoader.Dictionary["RAM_Size(kb)"],
                                    (string)LanguageSpecificResourceLoader.Dictionary["Memory_protect"],
                                    (string)LanguageSpecificResourceLoader.Dictionary["Constant_sweep"],
                                    (string)LanguageSpecificResourceLoader.Dictionary["Optimize"],
                                    (string)LanguageSpecificResourceLoader.Dictionary["Battery"],
                                    (string)LanguageSpecificResourceLoader.Dictionary["Logged_In"],
                                    (string)LanguageSpecificResourceLoader.Dictionary["Exec_ID"],
                                };
                        case 2:
                            // After the heading, the rows correspond to slots 12 to 20: the 0x,
                            // 1x, 3x, 4x and 6x register ranges, battery coil, timer register,
                            // time-of-day clock and stopped codes. Slot 16, the 6x row, is set to
                            // the None text by SetValue and never requested.
                            return new string[]{ 
                                    (string)LanguageSpecificResourceLoader.Dictionary["Registers"],
                                    (string)LanguageSpecificResourceLoader.Dictionary["x0Str"],
                                    (string)LanguageSpecificResourceLoader.Dictionary["x1Str"],
                                    (string)LanguageSpecificResourceLoader.Dictionary["x3Str"],
                                    (string)LanguageSpecificResourceLoader.Dictionary["x4Str"],
                                    (string)LanguageSpecificResourceLoader.Dictionary["x6Str"],
                                    (string)LanguageSpecificResourceLoader.Dictionary["Battery_coil"],
                                    (string)LanguageSpecificResourceLoader.Dictionary["Timer_register"],
                                    (string)LanguageSpecificResourceLoader.Dictionary["Time_of_Day_clock"],
                                    (string)LanguageSpecificResourceLoader.Dictionary["Stopped_codes"]
                            };
                        case 3:
                            // Used only when table 2 has three columns; after the heading, the
                            // rows correspond to slots 21 to 25, written from the hot-standby info
                            // word.
                            return new string[]{
                                (string)LanguageSpecificResourceLoader.Dictionary["Hot_StandBy"],
                                (string)LanguageSpecificResourceLoader.Dictionary["Status"],
                                (string)LanguageSpecificResourceLoader.Dictionary["Peer_Status"],
                                (string)LanguageSpecificResourceLoader.Dictionary["Logic_mismatch"],
                                (string)LanguageSpecificResourceLoader.Dictionary["PLC_Name"],
                                (string)LanguageSpecificResourceLoader.Dictionary["LinkError"]
                                };
                        default:
                            return null;
                    }
            }
            return null;
        }
        #endregion

        #region "protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)"
        /// <summary>
        /// For quantum device type in common status display will have 2 tables and
        /// the no of columns for that display is two for each table, the second
        /// table having three columns in hot standby mode
        /// </summary>
        /// <param name="displayBodyNum">Table no for which no of columns is needed</param>
        /// <returns>no of columns for the table</returns>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            // Table 2 has three columns only when the flag is true; a null or false flag gives
            // two. -1 marks a table number the page does not have.
            switch (displayBodyNum)
            {
                case 1:
                    return 2;
                case 2:
                    if (isInHotStandByMode == true)
                        return 3;
                    return 2;
                default:
                    return -1;
            }
        }
        #endregion "protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)"

        #region "protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)"
        /// <summary>
        /// For quantum device type in common status display the first table has 2 columns
        /// with 3 elements in the first column and 2 element int he second column.The second
        /// table has 3 columns with 7 elements in the first column, 9 elements in the second
        /// column and 5 elements in the third column.
        /// </summary>
        /// <param name="colNum">Column Number</param>
        /// <param name="displayBodyNum">Table Number</param>
        /// <returns>no of elements in the particular displayblock</returns>
        protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
        {
            // Counts exclude the table-2 headings: 3 + 2 in table 1 and 7 + 9 in table 2 give 21,
            // and the third column's 5 give 26, the two values of maxEntry. -1 marks any other
            // column or table.
            switch (displayBodyNum)
            {
                case 1:
                    switch (colNum)
                    {
                        case 1:
                            return 3;
                        case 2:
                            return 2;
                        default:
                            return -1;
                    }
                case 2:
                    switch (colNum)
                    {
                        case 1:
                            return 7;
                        case 2:
                            return 9;
                        case 3:
                            return 5;
                        default:
                            return -1;
                    }
            }
            return -1;
        }
        #endregion

        /// <summary>
        /// This method is called when the result of communication has got 
        /// something is there on the plc
        /// </summary>
        /// <param name="result">Result from Communication</param>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            // Replies are ignored while the page is collapsed, and in that case this handler does
            // not restart the timer either.
            if (!this.IsCollapsed)
            {
                // CPU diagnostics reply: one value per requested key, in the order SetValue built
                // the request.
                if (result.Key.ToString() == DiagnosticsResource.GlobalCPUDiagKey)
                {
                    // A null reply list updates nothing but still reaches the timer restart below.
                    if (result.Value != null)
                    {
                        //Loop thru the Return object
                        //Since we expect to get reply in the same order as we pass list, no Need to look for key
                        int index = 0;
                        // When the Operation attribute is present it was sent as the first
                        // request, so its reply is skipped by starting at index 1. Example: with
                        // Operation present and groups G1 and G2 both having GroupName and
                        // Address, G1 reads reply 1 and G2 reads reply 2.
                        string containKey = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)this.ElementData).NodeInfo, DiagnosticsAttribute.Operation);
                        if (containKey != null)
                        {
                            index++;
                        }
                        // Groups are visited in the same order as in SetValue; a group lacking
                        // GroupName or Address was not requested and takes no slot, so these
                        // checks must stay identical to SetValue's.
                        foreach (ILayoutIOGroup ioGroup in this.ElementData.IOGroups)
                        {
                            containKey = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)ioGroup).NodeInfo, DiagnosticsAttribute.GroupName);
                            if (containKey != null)
                            {
                                containKey = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)ioGroup).NodeInfo, DiagnosticsAttribute.Address);
                                if (containKey != null)
                                {
                                    // Bit_Name selects which box the reply updates; every case
                                    // below is an exact, case-sensitive match.
                                    containKey = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)ioGroup).NodeInfo, DiagnosticsAttribute.Bit_Name);
                                    if (containKey != null)
                                    {
                                        switch (containKey)
                                        {
                                            case "PLC_STATUS":
                                                // Box 0 shows Running in green or Stopped in red, as
                                                // DiagnosticsResource.IsTrue decides.
                                                if (DiagnosticsResource.IsTrue(result.Value[index].Value))
                                                {
                                                    this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["Running"]), 0);
                                                    //Update the Display -need to force to do it thru here
                                                    ((TextBox)(this.DisplayBlocks[0])).Text = this.Values[0];
                                                    ((TextBox)(this.DisplayBlocks[0])).Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                                                }
                                                else
                                                {
                                                    this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["Stopped"]), 0);
                                                    //Update the Display -need to force to do it thru here
                                                    ((TextBox)(this.DisplayBlocks[0])).Text = this.Values[0];
                                                    ((TextBox)(this.DisplayBlocks[0])).Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                                                }
                                                break;
                                            case "PLC_MACHINE_STATE":
                                                // An empty or non-numeric reply leaves these boxes as
                                                // they are.
                                                int v;
                                                if (!int.TryParse(result.Value[index].Value, out v))
                                                    break;
                                                // Bit 10 of the machine state word is constant sweep
                                                // (box 7): 1 shows ON. Example: v = 1056 (1024 + 32)
                                                // has bit 10 set, bit 4 clear and bit 5 set, giving
                                                // constant sweep ON, battery Ok and memory protect
                                                // OFF.
                                                int b = (v >> 10) & 0x01;
                                                if (b == 1)
                                                {
                                                    this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["ON"]), 7);
                                                }
                                                else if (b == 0)
                                                {
                                                    this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["OFF"]), 7);
                                                }
                                                ((TextBox)(this.DisplayBlocks[7])).Text = this.Values[7];

                                                // Bit 4 is the battery (box 9): a clear bit shows
                                                // Ok.
                                                b = (v >> 4) & 0x01;
                                                if (b == 0)
                                                {
                                                    this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["Ok"]), 9);
                                                }
                                                else
                                                {
                                                    this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["Not_Ok"]), 9);
                                                }
                                                ((TextBox)(this.DisplayBlocks[9])).Text = this.Values[9];

                                                // Bit 5 is memory protect (box 6), read inverted: a
                                                // clear bit shows ON.
                                                b = (v >> 5) & 0x01;
                                                if (b == 0)
                                                {
                                                    this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["ON"]), 6);
                                                }
                                                else
                                                {
                                                    this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["OFF"]), 6);
                                                }
                                                ((TextBox)(this.DisplayBlocks[6])).Text = this.Values[6];
                                                break;
                                            case "PLC_OPTIMIZE":
                                                // Only the exact text "false" shows No; anything
                                                // else, including "False" or an empty string, shows
                                                // Yes (box 8).
                                                if (result.Value[index].Value == "false")
                                                {
                                                    this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["No"]), 8);
                                                }
                                                else
                                                {
                                                    this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["Yes"]), 8);
                                                }
                                                ((TextBox)(this.DisplayBlocks[8])).Text = this.Values[8];
                                                break;
                                            case "PLC_LOGGEDIN":
                                                // Same rule as optimize, for box 10.
                                                if (result.Value[index].Value == "false")
                                                {
                                                    this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["No"]), 10);
                                                }
                                                else
                                                {
                                                    this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["Yes"]), 10);
                                                }
                                                ((TextBox)(this.DisplayBlocks[10])).Text = this.Values[10];
                                                break;
                                            case "PLC_EXECID":
                                                // The exec ID goes through
                                                // DiagnosticsResource.ConvertToDecimal before it is
                                                // shown in box 11.
                                                string v1 = DiagnosticsResource.ConvertToDecimal(result.Value[index].Value);
                                                this.Values.SetValue(v1, 11);
                                                //Update the Display -need to force to do it thru here
                                                ((TextBox)(this.DisplayBlocks[11])).Text = this.Values[11];
                                                break;
                                            // C# switch sections share one scope: sb and numZeros
                                            // are declared here and b in the machine-state
                                            // section, and the later sections reuse them, so
                                            // moving or removing the declaring sections would stop
                                            // the code compiling.
                                            case "PLC_0X":
                                                // Left-pads the reply with zeros to six characters
                                                // and prefixes the range start. Example: "1234"
                                                // gives numZeros 2, "001234" and "000001-001234". A
                                                // reply of six or more characters gets no padding,
                                                // since the loop does not run for zero or negative
                                                // counts.
                                                int numZeros = 6 - result.Value[index].Value.Length;
                                                StringBuilder sb = new StringBuilder();
                                                for (b = 0; b < numZeros; b++)
                                                    sb.Append("0");
                                                sb.Append(result.Value[index].Value);
                                                this.Values.SetValue("000001-" + sb.ToString(), 12);
                                                //Update the Display -need to force to do it thru here
                                                ((TextBox)(this.DisplayBlocks[12])).Text = this.Values[12];
                                                break;
                                            case "PLC_1X":
                                                numZeros = 6 - result.Value[index].Value.Length;
                                                sb = new StringBuilder();
                                                // The first padding character is the range digit 1
                                                // instead of 0. Example: "1234" gives "101234" and
                                                // "100001-101234"; a six-character reply such as
                                                // "123456" gets no leading 1 and shows
                                                // "100001-123456".
                                                for (b = 0; b < numZeros; b++)
                                                {
                                                    if(b == 0)
                                                    sb.Append("1");
                                                    else
                                                        sb.Append("0");
                                                }
                                                sb.Append(result.Value[index].Value);
                                                this.Values.SetValue("100001-" + sb.ToString(), 13);
                                                //Update the Display -need to force to do it thru here
                                                ((TextBox)(this.DisplayBlocks[13])).Text = this.Values[13];
                                                break;
                                            // Same padding as the 1x range with digit 3, stored in
                                            // box 14.
                                            case "PLC_3X":
                                                numZeros = 6 - result.Value[index].Value.Length;
                                                sb = new StringBuilder();
                                                for (b = 0; b < numZeros; b++)
                                                {
                                                    if(b == 0)
                                                    sb.Append("3");
                                                    else
                                                        sb.Append("0");
                                                }
                                                sb.Append(result.Value[index].Value);
                                                this.Values.SetValue("300001-" + sb.ToString(), 14);
                                                //Update the Display -need to force to do it thru here
                                                ((TextBox)(this.DisplayBlocks[14])).Text = this.Values[14];
                                                break;
                                            // Same padding with digit 4, stored in box 15.
                                            case "PLC_4X":
                                                numZeros = 6 - result.Value[index].Value.Length;
                                                sb = new StringBuilder();
                                                for (b = 0; b < numZeros; b++)
                                                {
                                                    if(b == 0)
                                                    sb.Append("4");
                                                    else
                                                        sb.Append("0");
                                                }
                                                sb.Append(result.Value[index].Value);
                                                this.Values.SetValue("400001-" + sb.ToString(), 15);
                                                //Update the Display -need to force to do it thru here
                                                ((TextBox)(this.DisplayBlocks[15])).Text = this.Values[15];
                                                break;
                                            // Battery coil, timer register and time-of-day clock
                                            // are shown as received, in boxes 17, 18 and 19.
                                            case "PLC_BATTERYCOIL":
                                                this.Values.SetValue(result.Value[index].Value, 17);
                                                //Update the Display -need to force to do it thru here
                                                ((TextBox)(this.DisplayBlocks[17])).Text = this.Values[17];
                                                break;
                                            case "PLC_TMERREG":
                                                this.Values.SetValue(result.Value[index].Value, 18);
                                                //Update the Display -need to force to do it thru here
                                                ((TextBox)(this.DisplayBlocks[18])).Text = this.Values[18];
                                                break;
                                            case "PLC_TIMEOFDC":
                                                this.Values.SetValue(result.Value[index].Value, 19);
                                                //Update the Display -need to force to do it thru here
                                                ((TextBox)(this.DisplayBlocks[19])).Text = this.Values[19];
                                                break;
                                            // Values keeps the raw reply while the box shows it in
                                            // uppercase hex. Example: "255" shows "0XFF". A
                                            // non-integer reply is stored, but the box keeps its
                                            // previous text.
                                            case "PLC_STOPCODES":
                                                this.Values.SetValue(result.Value[index].Value, 20);
                                                //Update the Display -need to force to do it thru here
                                                int stopCodes;
                                                if (int.TryParse(this.Values[20], out stopCodes))
                                                    ((TextBox)(this.DisplayBlocks[20])).Text = "0X" + string.Format("{0:X}", stopCodes);
                                                break;
                                            // Both spellings of the key are decoded the same way.
                                            case "PLC_HSBY_INFO":
                                            case "PLC_HSBYINFO":
                                                try
                                                {
                                                    // A non-numeric reply throws here and the empty
                                                    // catch skips the rest, leaving boxes 21 to 25 as
                                                    // they were.
                                                    v = int.Parse(result.Value[index].Value);
                                                    // Outside hot standby mode slots 21 to 25 do not
                                                    // exist (maxEntry 21), so the word is parsed but
                                                    // nothing is shown.
                                                    if (isInHotStandByMode == true)
                                                    {
                                                        // Bits 0 and 1 give this CPU's state in box 21: 0
                                                        // NotConfigured, 1 Inactive, 2 Active_primary, 3
                                                        // Active_StandBy; the text is the enum member name,
                                                        // not a localized string. Example: v = 54 (binary
                                                        // 110110) gives 54 & 3 = 2, Active_primary.
                                                        b = v & 3;
                                                        switch (b)
                                                        {
                                                            case 0:
                                                                this.Values.SetValue(((HotStandByCpuStatus)(HotStandByCpuStatus.NotConfigured)).ToString(), 21);
                                                                ((TextBox)(this.DisplayBlocks[21])).Text = this.Values[21];
                                                                break;
                                                            case 1:
                                                                this.Values.SetValue(((HotStandByCpuStatus)(HotStandByCpuStatus.Inactive)).ToString(), 21);
                                                                ((TextBox)(this.DisplayBlocks[21])).Text = this.Values[21];
                                                                break;
                                                            case 2:
                                                                this.Values.SetValue(((HotStandByCpuStatus)(HotStandByCpuStatus.Active_primary)).ToString(), 21);
                                                                ((TextBox)(this.DisplayBlocks[21])).Text = this.Values[21];
                                                                break;
                                                            case 3:
                                                                this.Values.SetValue(((HotStandByCpuStatus)(HotStandByCpuStatus.Active_StandBy)).ToString(), 21);
                                                                ((TextBox)(this.DisplayBlocks[21])).Text = this.Values[21];
                                                                break;
                                                        }

                                                        // Bits 2 and 3 give the peer state in box 22, where
                                                        // 0 means Unknown instead of NotConfigured. For v =
                                                        // 54, (54 >> 2) & 3 = 1, Inactive.
                                                        b = (v >> 2) & 3;
                                                        switch (b)
                                                        {
                                                            case 0:
                                                                this.Values.SetValue(((HotStandByCpuStatus)(HotStandByCpuStatus.Unknown)).ToString(), 22);
                                                                ((TextBox)(this.DisplayBlocks[22])).Text = this.Values[22];
                                                                break;
                                                            case 1:
                                                                this.Values.SetValue(((HotStandByCpuStatus)(HotStandByCpuStatus.Inactive)).ToString(), 22);
                                                                ((TextBox)(this.DisplayBlocks[22])).Text = this.Values[22];
                                                                break;
                                                            case 2:
                                                                this.Values.SetValue(((HotStandByCpuStatus)(HotStandByCpuStatus.Active_primary)).ToString(), 22);
                                                                ((TextBox)(this.DisplayBlocks[22])).Text = this.Values[22];
                                                                break;
                                                            case 3:
                                                                this.Values.SetValue(((HotStandByCpuStatus)(HotStandByCpuStatus.Active_StandBy)).ToString(), 22);
                                                                ((TextBox)(this.DisplayBlocks[22])).Text = this.Values[22];
                                                                break;
                                                        }

                                                        // Bit 4 is logic mismatch (box 23) and is mirrored
                                                        // into GlobalStatusInfo.IsMismatchInHotStndbyMode.
                                                        // For v = 54 the bit is 1, so Yes and true.
                                                        b = (v >> 4) & 1;
                                                        if (b == 1)
                                                        {
                                                            this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["Yes"]), 23);
                                                            ((TextBox)(this.DisplayBlocks[23])).Text = ((string)LanguageSpecificResourceLoader.Dictionary["Yes"]);
                                                            GlobalStatusInfo.IsMismatchInHotStndbyMode = true;
                                                        }
                                                        else if (b == 0)
                                                        {
                                                            this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["No"]), 23);
                                                            ((TextBox)(this.DisplayBlocks[23])).Text = ((string)LanguageSpecificResourceLoader.Dictionary["No"]);
                                                            GlobalStatusInfo.IsMismatchInHotStndbyMode = false;
                                                        }

                                                        // Bit 5 selects the PLC name in box 24: clear is
                                                        // Unit_A, set is Unit_B. For v = 54 it is set, so
                                                        // Unit_B.
                                                        b = (v >> 5) & 1;
                                                        if (b == 0)
                                                        {
                                                            this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["Unit_A"]), 24);
                                                            ((TextBox)(this.DisplayBlocks[24])).Text = ((string)LanguageSpecificResourceLoader.Dictionary["Unit_A"]);
                                                        }
                                                        else if (b == 1)
                                                        {
                                                            this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["Unit_B"]), 24);
                                                            ((TextBox)(this.DisplayBlocks[24])).Text = ((string)LanguageSpecificResourceLoader.Dictionary["Unit_B"]);
                                                        }

                                                        // Bit 6 is link error (box 25) and is mirrored into
                                                        // GlobalStatusInfo.IsLinkError. For v = 54 it is
                                                        // clear, so No and false.
                                                        b = (v >> 6) & 1;
                                                        if (b == 0)
                                                        {
                                                            this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["No"]), 25);
                                                            ((TextBox)(this.DisplayBlocks[25])).Text = ((string)LanguageSpecificResourceLoader.Dictionary["No"]);
                                                            GlobalStatusInfo.IsLinkError = false;
                                                        }
                                                        else if (b == 1)
                                                        {
                                                            this.Values.SetValue(((string)LanguageSpecificResourceLoader.Dictionary["Yes"]), 25);
                                                            ((TextBox)(this.DisplayBlocks[25])).Text = ((string)LanguageSpecificResourceLoader.Dictionary["Yes"]);
                                                            GlobalStatusInfo.IsLinkError = true;
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                                break;
                                            default:
                                                // An unlisted Bit_Name shows nothing.
                                                break;
                                        }
                                    }
                                    // SetValue() sends a request for every group that has
                                    // GroupName and Address, so each such group takes one
                                    // reply slot, with or without a Bit_Name.
                                    index++;
                                }
                            }
                        }
                    }
                    // Restarted after every CPU diagnostics reply while the page is expanded,
                    // decoded or not, so polling continues.
                    RestartTimer();
                }
                else if (result.Key.ToString() == DiagnosticsResource.GlobalCPUSTATUSDiagKey)
                {
                    // Element 11 of the PLC info reply holds the memory size in bytes; box 5 shows
                    // whole kilobytes while Values[5] keeps the byte string. Example: "2097152"
                    // gives 2048 KB; integer division drops any remainder.
                    if (result.Value != null)
                    {
                        // A reply with fewer than 12 entries or a non-integer size ends in the
                        // empty catch, leaving box 5 unchanged.
                        try
                        {
                            int cnt = result.Value.Count;
                            this.Values.SetValue(result.Value[11].Value, 5);
                            int nummem = int.Parse(this.Values[5]);
                            nummem = nummem / 1024;
                            //Update the Display -need to force to do it thru here
                            ((TextBox)(this.DisplayBlocks[5])).Text = nummem.ToString() + " KB";
                        }
                        catch { }
                    }
                    // Restarted for this reply too, whether or not it could be decoded.
                    RestartTimer();
                }
            }
        }

        #region private void SetValue()
        /// <summary>
        /// Writes the fields known without a request (rack, slot, reference, product type and the
        /// None text for the 6x row), then sends the two data requests. It writes Values and
        /// DisplayBlocks by index, so both must already exist with enough entries.
        /// </summary>
        private void SetValue()
        {
            //RackNumber
            this.Values.SetValue(this.RackNumber, 1);
            //Update the Display -need to force to do it thru here
            ((TextBox)(this.DisplayBlocks[1])).Text = this.Values[1];

            //Slot
            this.Values.SetValue(this.SlotNumber, 2);
            //Update the Display -need to force to do it thru here
            ((TextBox)(this.DisplayBlocks[2])).Text = this.Values[2];

            //Refernce
            this.Values.SetValue(((ILayoutDataInfoManupulator)this.ElementData).NodeInfo["Ref"], 3);
            //Update the Display -need to force to do it thru here
            ((TextBox)(this.DisplayBlocks[3])).Text = this.Values[3];

            //Not supported
            this.Values.SetValue(LanguageSpecificResourceLoader.Dictionary["None"].ToString(), 16);
            //Update the Display -need to force to do it thru here
            ((TextBox)(this.DisplayBlocks[16])).Text = this.Values[16];

            //Product Type
            if (((ILayoutDataInfoManupulator)this.ElementData).NodeInfo.ContainsKey("Family"))
                this.Values.SetValue(((ILayoutDataInfoManupulator)this.ElementData).NodeInfo["Family"], 4);
            else
                this.Values.SetValue("", 4);
            //Update the Display -need to force to do it thru here
            ((TextBox)(this.DisplayBlocks[4])).Text = this.Values[4];

            // keylist and addrlist are parallel: entry i of one belongs to entry i of the other,
            // and their order fixes the reply order HandleCommunicationResult walks.
            List<string> keylist = new List<string>();
            List<string> addrlist = new List<string>();
            // The Operation key, when present, goes first with the default address type.
            string containKey = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)this.ElementData).NodeInfo, DiagnosticsAttribute.Operation);
            if (containKey != null)
            {
                keylist.Add(containKey);
                addrlist.Add(DiagnosticsResource.DefaultAddressType); // Type
            }
            // Only groups with both GroupName and Address are requested; Bit_Name is not checked
            // here, so a group without one still takes a reply slot.
            foreach (ILayoutIOGroup ioGroup in this.ElementData.IOGroups)
            {
                containKey = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)ioGroup).NodeInfo, DiagnosticsAttribute.GroupName);
                if (containKey != null)
                {
                    string containKey1 = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)ioGroup).NodeInfo, DiagnosticsAttribute.Address);
                    if (containKey1 != null)
                    {
                        keylist.Add(containKey);
                        addrlist.Add(containKey1);
                    }
                }
            }

            // Set to 2, the number of requests issued below: one for the key list and one for PLC
            // info.
            this.RequestCounter = 2;
            // The two replies come back tagged GlobalCPUDiagKey and GlobalCPUSTATUSDiagKey, which
            // is how HandleCommunicationResult tells them apart.
            HandleRequest.GetMultipleValues(keylist, addrlist, DiagnosticsResource.AppId, DiagnosticsResource.GlobalCPUDiagKey);

            HandleRequest.GetPLCInfo(DiagnosticsResource.GlobalCPUSTATUSDiagKey);
        }
        #endregion

        /// <summary>
        /// Sends a single-value request for the first IO group that has key among its NodeInfo
        /// values, using that group's "address" and "type" entries and tagging the reply with key.
        /// Nothing is sent if no group matches or the match has no "address" entry.
        /// </summary>
        private void GetValForAddress(string key)
        {
            ILayoutIOGroup ioGroup = null;
            foreach (ILayoutIOGroup ig in this.ElementData.IOGroups)
            {
                // ContainsValue searches the group's node values, not its keys.
                if (((ILayoutDataInfoManupulator)ig).NodeInfo.ContainsValue(key))
                {
                    ioGroup = ig;
                    break;
                }
            }
            if (ioGroup != null)
            {
                if (((ILayoutDataInfoManupulator)ioGroup).NodeInfo.ContainsKey("address"))
                {
                    HandleRequest.GetValue(((ILayoutDataInfoManupulator)ioGroup).NodeInfo["address"],
                        ((ILayoutDataInfoManupulator)ioGroup).NodeInfo["type"], DiagnosticsResource.AppId, key);
                }
            }
        }

        /// <summary>
        /// Copies Values into the page's TextBoxes in visual-tree order, starting at slot 0 and
        /// recursing through RepeatFill. TextBox order in the tree must match slot order, and there
        /// must be no more TextBoxes than Values entries.
        /// </summary>
        private void FillValues()
        {
            curindex = 0;
            Panel p = this.Content as Panel;
            foreach (FrameworkElement c in p.Children)
            {
                // The exact-type test skips classes derived from TextBox; containers are walked
                // only when their direct base class is Panel or ContentControl, so Grid or
                // StackPanel are walked while deeper-derived controls such as Button are not.
                if (c.GetType() == typeof(TextBox))
                {
                    ((TextBox)c).Text = this.Values[curindex++];
                }
                else if (c.GetType().BaseType == typeof(Panel) || c.GetType().BaseType == typeof(ContentControl))
                {
                    RepeatFill(c);
                }
            }
        }

        /// <summary>
        /// Resets the fill cursor, sizes Values for the current mode and refills it through
        /// SetValue. A new array is made on each call, so earlier replies are dropped from Values
        /// until new ones arrive, while the TextBoxes keep their text.
        /// </summary>
        private void SetValues()
        {
            curindex = 0;
            // A null flag leaves maxEntry at its previous value, 21 at first.
            if (this.isInHotStandByMode == true)
                maxEntry = 26;
            else if (this.isInHotStandByMode == false)
                maxEntry = 21;
            // With 26 entries, indexes 21 to 25 exist for hot-standby values; with 21 they do not.
            this.Values = new string[maxEntry];
            SetValue();
        }

        /// <summary>
        /// Only forwards to SetValues.
        /// </summary>
        private void InitializeInfo(Panel p)
        {
            //Call to initialise with Values - Just call SetValues
            SetValues();
        }

        /// <summary>
        /// Handles one container: a Panel has all its children walked, anything else is taken as a
        /// ContentControl and only its single Content is examined. Callers pass only elements whose
        /// direct base type is Panel or ContentControl; curindex advances across every level.
        /// </summary>
        private void RepeatFill(FrameworkElement parent)
        {
            if (parent.GetType().BaseType == typeof(Panel))
            {
                Panel p = parent as Panel;
                foreach (FrameworkElement c in p.Children)
                {
                    if (c.GetType() == typeof(TextBox))
                    {
                        ((TextBox)c).Text = this.Values[curindex++];
                    }
                    else if (c.GetType().BaseType == typeof(Panel) || c.GetType().BaseType == typeof(ContentControl))
                    {
                        RepeatFill(c);
                    }
                }
            }
            else
            {
                ContentControl cont = parent as ContentControl;
                FrameworkElement c = cont.Content as FrameworkElement;
                if (c.GetType() == typeof(TextBox))
                {
                    ((TextBox)c).Text = this.Values[curindex++];
                }
                else if (c.GetType().BaseType == typeof(Panel) || c.GetType().BaseType == typeof(ContentControl))
                {
                    RepeatFill(c);
                }
            }
        }

        /// <summary>
        /// Runs only while the page is expanded. The boxes are created once, on the first call,
        /// sized for the mode; every call then resets Values and sends fresh requests.
        /// </summary>
        protected override void FillData()
        {
            if (!this.IsCollapsed)
            {
                if (this.DisplayBlocks == null)
                {
                    if (this.isInHotStandByMode == true)
                        maxEntry = 26;
                    else if (this.isInHotStandByMode == false)
                        maxEntry = 21;
                    // Creates 21 or 26 display boxes; their indexes are the slot numbers used
                    // throughout the page.
                    this.InitializeDisplayBoxes(maxEntry);
                }
                Panel p = this.Content as Panel;
                InitializeInfo(p);
            }
        }
    }
    #endregion "public class CPUStatusPage"	
}
