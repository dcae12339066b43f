/*
 * Shows a controller CPU's status as two display bodies of label and value boxes, with body 2
 * gaining a third hot standby column when the page is built in hot standby mode. The constructor
 * sets up the base page, records the mode, builds the page and starts the fetch timer. FillData
 * sizes Values and the display boxes to 21 or 26 entries. It then calls SetValue, which fills the
 * fixed rack, slot, reference and family boxes and sends two requests. HandleCommunicationResult
 * picks each reply by its key, decodes it by position into Values slots and their text boxes, and
 * calls RestartTimer. Both skip all work while the page is collapsed, and the mode flag and entry
 * count are static, so every instance shares them.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Printing;
using System.Text;

using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.Resources.Quantum;
using PELNETEC.EvdaZa.UI.Quantum.Resources;
using Series = PELNETEC.EvdaZa.UI.Common.Status;
using QuantumResource = PELNETEC.EvdaZa.Resources.Quantum;
using PELNETEC.EvdaZa.Communication;
#endregion Using Directives

namespace PELNETEC.EvdaZa.UI.Quantum.Status
{
    /// <summary>
    /// class CPUStatusPage
    /// </summary>
    public sealed class CPUStatusPage : UI.Common.Status.StatusPageBase
    {

        #region Private Class Variable

        /// <summary>
        /// Length of Values and the number of display boxes FillData creates. The value boxes in
        /// GetNumOfElementInColumn add up to it: 3+2 in body 1 and 7+9 in body 2 give 21, and the 5
        /// hot standby boxes raise it to 26. It is static, so a page built in one mode changes the
        /// size the next page uses. When the mode is null, FillData keeps whatever value this
        /// already holds.
        /// </summary>
        private static int _maxEntry = 21;

        /// <summary>
        /// Mode passed to the latest constructor. It is static, so every CPUStatusPage reads the
        /// mode of the page built most recently. Null is handled like false everywhere here,
        /// because each test compares it with true, except that FillData leaves _maxEntry unchanged
        /// for null.
        /// </summary>
        private static bool? _isInHotStandByMode;

        #endregion


        #region Constructor

        /// <summary>
        /// 
        /// Initializes a new instance of the CPUStatusPage class
        /// </summary>
        /// <param name="data"></param>
        /// <param name="rackNumber"></param>
        /// <param name="isInHstdby">true indicates hstdby mode</param>
        public CPUStatusPage(ILayoutElement data, string rackNumber, bool isInHstdby)
            : base(data, rackNumber)
        {
            // ElementData and RackNumber are assigned before SlotNumber, because SlotNumber is
            // read from ElementData.NodeInfo.
            base.TypeOfDevice = DeviceType.None;             

            base.ElementData = data;
            base.RackNumber = rackNumber;
            
            // A node without a "Pos" entry is shown as slot "1".
            base.SlotNumber = this.ElementData.NodeInfo.ContainsKey("Pos") ? this.ElementData.NodeInfo["Pos"] : "1";
            // Header and body background brushes for the two display bodies, taken from the shared
            // resource dictionary. The "as" cast leaves an entry null if the resource is missing
            // or is not a Brush.
            base.DisplayBodyBrush = new Brush[]
                {
                    CommonResourceLoader.Dictionary["StatusHeaderBackground"] as Brush,
                    CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush
                };
            base.DisplayBodyBorderBrush = null;
            // One mid-grey brush (ARGB 255,128,128,128) draws every column separator.
            base.DisplayColumnSeparatorBrush = new Brush[]
                {
                    new SolidColorBrush(Color.FromArgb(255, 128, 128, 128))
                };
            base.DisplayBodyHeader = null;
            base.IsHeaderOnTop = null;
            base.HeaderText = QuantumResource.LanguageSpecificResourceLoader.Dictionary["Quantum_Controller_Status"].ToString();
            // Body 1 holds the status, rack, slot, reference and product type boxes. Body 2 holds
            // the CPU, register and optional hot standby columns.
            base.NumOfDisplayBody = 2;

            // Assigned before CreateStatusPage and the timer start, so any call they make into
            // GetNumOfColumnsInDisplayBody or FillData reads this page's mode.
            _isInHotStandByMode = isInHstdby;

            // Builds the page layout through the base class, using the label, column and
            // element-count overrides below.
            this.CreateStatusPage(this);

            // Starting the timer is the last step, so that data fetching begins only after the
            // page and its mode are in place.
            this.DataFetchTimer.Start();
        }
        #endregion

        #region Protected Overriden Methods

        /// <summary>
        /// Method for setting TextBlock's properties and corresponding values
        /// </summary>
        /// <param name="t">TextBlock to be modified</param>
        protected override void InitializeTextProperty(TextBlock t)
        {
            // Setting label text foregroung to white
            if (Labels(1, 1).Contains(t.Text) || Labels(2, 1).Contains(t.Text))
            {
                // Colour is chosen by exact text match against the label lists. A text found in
                // neither pair of lists keeps its current foreground.
                t.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
            }
            // Setting value text foregroung to black
            else if (Labels(1, 2).Contains(t.Text) || Labels(2, 2).Contains(t.Text))
            {
                t.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
            }

            // Setting bold for certain labels
            if (t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Description"]) 
               || t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Registers"])
               || t.Text.Equals(LanguageSpecificResourceLoader.Dictionary["Hot_StandBy"]))
            {
                // This test is separate from the colour test above, so these texts get both a
                // colour and bold. Each of the three is the first label of a column in display
                // body 2. GetNumOfElementInColumn counts one fewer box than those columns have
                // labels, so these labels act as column headings.
                t.FontWeight = FontWeights.Bold;
            }
        }

        /// <summary>
        /// Method for getting labels corresponding to displlayBody and to the column in the displayBody
        /// </summary>
        /// <param name="displayBodyNum">number of the  disaplyBody</param>
        /// <param name="colnum">column number</param>
        /// <returns>collection of labels</returns>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            // The parameters are used as (column, display body), in that order. Any pair not
            // listed returns null.
            switch (displayBodyNum)
            {
                case 1:
                     switch (colnum)
                     {
                         case 1:
                             // Body 1 labels get a trailing colon. That keeps "Status:" here
                             // distinct from the plain "Status" label in the hot standby column,
                             // which InitializeTextProperty compares by exact text.
                             return new string[]
                             {
                                QuantumResource.LanguageSpecificResourceLoader.Dictionary["Status"] + ":",
                                QuantumResource.LanguageSpecificResourceLoader.Dictionary["Rack"] + ":",
                                QuantumResource.LanguageSpecificResourceLoader.Dictionary["Slot"] + ":",
                             };
                         case 2:
                            return new string[]
                            {
                                QuantumResource.LanguageSpecificResourceLoader.Dictionary["Reference"] + ":",             
                                QuantumResource.LanguageSpecificResourceLoader.Dictionary["Product_Type"] + ":"
                            };
                         default:
                             return null;                        
                     }
                case 2:
                    switch (colnum)
                    {
                        case 1:
                            // Eight labels, the first a heading, for the seven value boxes in
                            // slots 5 to 11 (RAM size through Exec ID).
                            return new string[]
                            {
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Description"],             
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["RAM_Size(kb)"],
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Memory_protect"],
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Constant_sweep"],
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Optimize"],
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Battery"],
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Logged_In"],                                
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Exec_ID"]
                            };
                        case 2:
                            // Ten labels, the first a heading, for the nine register value boxes
                            // in slots 12 to 20.
                            return new string[]
                            {
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Registers"],                             
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["x0Str"],
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["x1Str"],
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["x3Str"],
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["x4Str"],
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["x6Str"],
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Battery_coil"],
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Timer_register"],
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Time_of_Day_clock"],
                            (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Stopped_codes"]                                                        
                            };
                         case 3:
                             // Only reached when GetNumOfColumnsInDisplayBody reports 3 columns
                             // for body 2, which happens only in hot standby mode. These labels
                             // cover slots 21 to 25.
                             return new string[]
                             {
                             (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Hot_StandBy"], 
                             (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Status"],    
                             (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Peer_Status"],    
                             (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Logic_mismatch"], 
                             (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["PLC_Name"],
                             (string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["LinkError"]
                             };                       
                        default:
                            return null;
                    }         
                default: return null;
            }
        }

        /// <summary>
        /// Method get total number of columns in a display data
        /// </summary>
        /// <param name="displayBodyNum">number of  display body whose column has to be counted </param>
        /// <returns>column count</returns>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            switch(displayBodyNum)
            {
                case 1:
                    return 2;                
                case 2:
                    // The third column appears only when the stored mode is exactly true. Both
                    // false and null give 2 columns.
                    return (_isInHotStandByMode == true)? 3 : 2;   
                default: return -1;
            }
        }

        /// <summary>
        /// method to get total element in a specific column of a display body in the StatusPage
        /// </summary>
        /// <param name="colNum">column number</param>
        /// <param name="displayBodyNum">display body number</param>
        /// <returns>element count</returns>
        protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
        {
            // Box counts per column. They must match the slot indices written in SetValue and
            // HandleCommunicationResult, and their total must equal _maxEntry. Unknown columns or
            // bodies return -1.
            switch (displayBodyNum)
            {
                case 1:
                    switch (colNum)
                    {
                        case 1:
                            return 3;                           
                        case 2:
                            return 2;                         
                        default: return -1;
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
                        default: return -1;
                    }
                
                default: return -1;
            }
        }

        /// <summary>
        /// delegate function to handle the results from Communication. Must be implemented to update UI with the
        /// collected values. 
        /// Note: If control is collapsed (heavy communication) it will not get update to display
        /// </summary>
        /// <param name="result">result KeyValuePair</param>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            // A collapsed page drops the reply entirely, including the RestartTimer call made in
            // the branches below.
            if (IsCollapsed != true)
            {
                //handling result from single/multiple object
                if (result.Key.ToString() == DiagnosticsResource.GlobalCPUDiagKey)
                {
                    if (result.Value!= null)
                    {
                        // 0->status
                        int counter = 0;
                        // The status object was sent as the first attribute by SetValue, so its
                        // reply takes slot 0. When it was sent, the group replies start at slot 1,
                        // and counter steps past it.
                        string statusAttr = DiagnosticsResource.IsAttributePresent(ElementData.NodeInfo, DiagnosticsAttribute.ObjectType);
                        if (statusAttr != null)
                        {
                            counter++;
                        }
                        // Replies are matched to IO groups only by position. This loop must filter
                        // the groups exactly as SetValue did, or every later reply lands in the
                        // wrong box.
                        foreach (ILayoutIOGroup ioGroup in ElementData.IOGroups)
                        {
                            string readID = DiagnosticsResource.IsAttributePresent(ioGroup.NodeInfo, DiagnosticsAttribute.IOReadReference);
                            if (readID != null)
                            {
                                string parameter = DiagnosticsResource.IsAttributePresent(ioGroup.NodeInfo, DiagnosticsAttribute.Parameter);
                                if (parameter != null)
                                {
                                    string parameterType = DiagnosticsResource.IsAttributePresent(ioGroup.NodeInfo, DiagnosticsAttribute.ParameterType);
                                    if (parameterType != null)
                                    {
                                        // A group that has a read ID and a parameter but no
                                        // ParameterType, or has an unlisted type, updates no box.
                                        // It still uses up its reply slot through the counter++
                                        // below.
                                        switch (parameterType)
                                        {
                                            case "PLC_STATUS":
                                                // Slot 0 shows Running in green (0,128,0) when
                                                // DiagnosticsResource.IsTrue accepts the reply. Any
                                                // other reply shows Stopped in red.
                                                if (DiagnosticsResource.IsTrue(result.Value[counter].Value))
                                                {
                                                    Values.SetValue(((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Running"]).ToString(), 0);
                                                    (DisplayBlocks[0] as TextBox).Text = Values[0];
                                                    (DisplayBlocks[0] as TextBox).Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                                                }
                                                else
                                                {
                                                    Values.SetValue(((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Stopped"]).ToString(), 0);
                                                    (DisplayBlocks[0] as TextBox).Text = Values[0];
                                                    (DisplayBlocks[0] as TextBox).Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                                                }
                                                break;
                                            case "PLC_MACHINE_STATE":
                                                // An empty or non-numeric reply leaves these boxes as
                                                // they are.
                                                int machState;
                                                if (!int.TryParse(result.Value[counter].Value, out machState))
                                                    break;
                                                // Three single bits of the machine-state word each
                                                // drive one box. Bit 10 gives ON/OFF for slot 7, bit
                                                // 4 gives Ok/Not_Ok for slot 9, and bit 5 gives
                                                // ON/OFF for slot 6, where a clear bit 5 means ON.
                                                // For example, 1040 (1024+16) sets bits 10 and 4
                                                // only, so the boxes show slot 7 ON, slot 9 Not_Ok
                                                // and slot 6 ON.
                                                int flag = (machState >> 10) & 1;
                                                Values.SetValue(flag == 0 ? ((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["OFF"]).ToString() : ((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["ON"]).ToString(), 7);
                                                (DisplayBlocks[7] as TextBox).Text = Values[7];
                                                flag = (machState >> 4) & 1;
                                                Values.SetValue(flag == 0 ? ((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Ok"]).ToString() : ((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Not_Ok"]).ToString(), 9);
                                                (DisplayBlocks[9] as TextBox).Text = Values[9];
                                                flag = (machState >> 5) & 1;
                                                Values.SetValue(flag == 0 ? ((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["ON"]).ToString() : ((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["OFF"]).ToString(), 6);
                                                (DisplayBlocks[6] as TextBox).Text = Values[6];
                                                break;
                                            case "PLC_OPTIMIZE":
                                                // The comparison is exact and case-sensitive. Only
                                                // the text "false" shows No, and anything else, such
                                                // as "False" or "0", shows Yes. PLC_LOGGEDIN below
                                                // uses the same rule for slot 10.
                                                Values.SetValue(result.Value[counter].Value == "false" ? ((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["No"]).ToString() : ((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Yes"]).ToString(), 8);
                                                (DisplayBlocks[8] as TextBox).Text = Values[8];
                                                break;
                                            case "PLC_LOGGEDIN":                                              
                                                Values.SetValue(result.Value[counter].Value == "false" ? ((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["No"]).ToString() : ((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Yes"]).ToString(), 10);
                                                (DisplayBlocks[10] as TextBox).Text = Values[10];
                                                break;
                                            case "PLC_EXECID":
                                                // The reply is converted through
                                                // DiagnosticsResource.ConvertToDecimal before it is
                                                // shown in slot 11.
                                                string execId = DiagnosticsResource.ConvertToDecimal(result.Value[counter].Value);
                                                Values.SetValue(execId, 11);
                                                (DisplayBlocks[11] as TextBox).Text = Values[11];
                                                break;
                                            case "PLC_0X":
                                                // The reply is left-padded with zeros to six
                                                // characters and shown after a fixed "000001-"
                                                // prefix. For example, "42" gets four zeros, giving
                                                // "000001-000042". A reply of six or more characters
                                                // gets no padding, because the loop does not run
                                                // when zeros is zero or less.
                                                int zeros = 6 - result.Value[counter].Value.Length;                                                
                                                StringBuilder sb = new StringBuilder();
                                                for (int i = 0; i < zeros; i++)
                                                {
                                                    sb.Append("0");
                                                }
                                                sb.Append(result.Value[counter].Value);
                                                Values.SetValue("000001-" + sb, 12);
                                                (DisplayBlocks[12] as TextBox).Text = Values[12];
                                                break;
                                            case "PLC_1X":
                                                zeros = 6 - result.Value[counter].Value.Length;
                                                sb = new StringBuilder();
                                                for (int i = 0; i < zeros; i++)
                                                {
                                                    // Same padding as the 0x case, except the first pad
                                                    // character is "1". For example, "42" becomes
                                                    // "100042" and shows as "100001-100042". A
                                                    // six-character reply gets no pad, so it carries no
                                                    // leading 1.
                                                    sb.Append(i == 0 ? "1" : "0");
                                                }
                                                sb.Append(result.Value[counter].Value);
                                                Values.SetValue("100001-" + sb, 13);
                                                (DisplayBlocks[13] as TextBox).Text = Values[13];
                                                break;
                                            case "PLC_3X":
                                                zeros = 6 - result.Value[counter].Value.Length;
                                                sb = new StringBuilder();
                                                for (int i = 0; i < zeros; i++)
                                                {
                                                    // The padding rule from the 1x case, with "3" as the
                                                    // first pad character. For example, "7" gives
                                                    // "300007" and shows as "300001-300007".
                                                    sb.Append(i == 0 ? "3" : "0");
                                                }
                                                sb.Append(result.Value[counter].Value);
                                                Values.SetValue("300001-" + sb, 14);
                                                (DisplayBlocks[14] as TextBox).Text = Values[14];
                                                break;
                                            case "PLC_4X":
                                                zeros = 6 - result.Value[counter].Value.Length;
                                                sb = new StringBuilder();
                                                for (int i = 0; i < zeros; i++)
                                                {
                                                    // The padding rule from the 1x case, with "4" as the
                                                    // first pad character and "400001-" as the prefix,
                                                    // shown in slot 15.
                                                    sb.Append(i == 0 ? "4" : "0");
                                                }
                                                sb.Append(result.Value[counter].Value);
                                                Values.SetValue("400001-" + sb, 15);
                                                (DisplayBlocks[15] as TextBox).Text = Values[15];
                                                break;                                            
                                            case "PLC_BATTERYCOIL":
                                                // The battery coil, timer register and time-of-day
                                                // replies in slots 17 to 19 are shown exactly as
                                                // received, without conversion.
                                                Values.SetValue(result.Value[counter].Value, 17);
                                                (DisplayBlocks[17] as TextBox).Text = Values[17];
                                                break;
                                            case "PLC_TMERREG":
                                                Values.SetValue(result.Value[counter].Value, 18);
                                                (DisplayBlocks[18] as TextBox).Text = Values[18];
                                                break;
                                            case "PLC_TIMEOFDC":
                                                Values.SetValue(result.Value[counter].Value, 19);
                                                (DisplayBlocks[19] as TextBox).Text = Values[19];
                                                break;
                                            case "PLC_STOPCODES":
                                                // The raw decimal reply is stored in Values, but the
                                                // box shows it as hex. For example, "255" is stored
                                                // as "255" and shown as "0XFF". A non-numeric reply
                                                // leaves the box as it is.
                                                Values.SetValue(result.Value[counter].Value, 20);
                                                int stopCodes;
                                                if (Int32.TryParse(Values[20], out stopCodes))
                                                    (DisplayBlocks[20] as TextBox).Text = "0X" + String.Format("{0:X}", stopCodes);
                                                break;
                                            case "PLC_HSBY_INFO":
                                            case "PLC_HSBYINFO":    
                                                try
                                                {
                                                    // A non-numeric reply throws here and is passed to
                                                    // ExceptionHandler, and no hot standby box changes.
                                                    int intValue = int.Parse(result.Value[counter].Value);

                                                    // Outside hot standby mode the value is parsed but
                                                    // nothing is written. Slots 21 to 25 lie beyond the
                                                    // 21 entries used in that mode.
                                                    if (_isInHotStandByMode == true)
                                                    {
                                                        // Each two-bit field is masked, so its switch covers
                                                        // every case. Bits 0-1 give this CPU's state in slot
                                                        // 21, and bits 2-3 give the peer's state in slot 22.
                                                        // For example, 86 (binary 1010110) gives 2 for slot
                                                        // 21, which is ACTIVE, and 1 for slot 22, which is
                                                        // INACTIVE.
                                                        int temp = intValue & 3;

                                                        switch (temp)
                                                        {
                                                            case 0:
                                                                Values.SetValue((HotStandByCpuStatus.NOT_READY).ToString(), 21);
                                                                (DisplayBlocks[21] as TextBox).Text = Values[21];
                                                                break;
                                                            case 1:
                                                                Values.SetValue((HotStandByCpuStatus.INACTIVE).ToString(), 21);
                                                                (DisplayBlocks[21] as TextBox).Text = Values[21];
                                                                break;
                                                            case 2:
                                                                Values.SetValue((HotStandByCpuStatus.ACTIVE).ToString(), 21);
                                                                (DisplayBlocks[21] as TextBox).Text = Values[21];
                                                                break;
                                                            case 3:
                                                                Values.SetValue((HotStandByCpuStatus.INVALID).ToString(), 21);
                                                                (DisplayBlocks[21] as TextBox).Text = Values[21];
                                                                break;
                                                        }
                                                    
                                                        // The peer field differs from the local one only for
                                                        // 0, which shows UNKNOWN instead of NOT_READY.
                                                        temp = (intValue >> 2) & 3;

                                                        switch (temp)
                                                        {
                                                            case 0:                                                            
                                                                Values.SetValue((HotStandByCpuStatus.UNKNOWN).ToString(), 22);
                                                                (DisplayBlocks[22] as TextBox).Text = Values[22];
                                                                break;
                                                            case 1:
                                                                Values.SetValue((HotStandByCpuStatus.INACTIVE).ToString(), 22);
                                                                (DisplayBlocks[22] as TextBox).Text = Values[22];
                                                                break;
                                                            case 2:
                                                                Values.SetValue((HotStandByCpuStatus.ACTIVE).ToString(), 22);
                                                                (DisplayBlocks[22] as TextBox).Text = Values[22];
                                                                break;
                                                            case 3:
                                                                Values.SetValue((HotStandByCpuStatus.INVALID).ToString(), 22);
                                                                (DisplayBlocks[22] as TextBox).Text = Values[22];
                                                                break;
                                                        }

                                                        // Bit 4 drives the logic mismatch box in slot 23 and
                                                        // also the shared GlobalStatusInfo flag, so code
                                                        // outside this page sees the same result. For 86 the
                                                        // bit is set, which shows Yes and sets the flag
                                                        // true.
                                                        temp = (intValue >> 4) & 1;

                                                        switch (temp)
                                                        {
                                                            case 1:
                                                                Values.SetValue(((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Yes"]).ToString(), 23);
                                                                (DisplayBlocks[23] as TextBox).Text = ((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Yes"]).ToString();

                                                                GlobalStatusInfo.IsMismatchInHotStndbyMode = true;
                                                            break;
                                                            case 0:                                                            
                                                                Values.SetValue(((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["No"]).ToString(), 23);
                                                                (DisplayBlocks[23] as TextBox).Text = ((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["No"]).ToString();

                                                                GlobalStatusInfo.IsMismatchInHotStndbyMode = false;
                                                            break;
                                                        }

                                                        // Bit 5 selects which unit name slot 24 shows: a
                                                        // clear bit shows Unit_A, and a set bit shows
                                                        // Unit_B. For 86 the bit is clear, so the box shows
                                                        // Unit_A.
                                                        temp = (intValue >> 5) & 1;

                                                        switch (temp)
                                                        {
                                                            case 0:
                                                                Values.SetValue(((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Unit_A"]).ToString(), 24);
                                                                (DisplayBlocks[24] as TextBox).Text = ((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Unit_A"]).ToString();
                                                            break;
                                                            case 1:
                                                                Values.SetValue(((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Unit_B"]).ToString(), 24);
                                                                (DisplayBlocks[24] as TextBox).Text = ((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Unit_B"]).ToString();
                                                            break;
                                                        }

                                                        // Bit 6 drives the link error box in slot 25 and
                                                        // GlobalStatusInfo.IsLinkError. For 86 the bit is
                                                        // set, so the box shows Yes and the flag is true.
                                                        temp = (intValue >> 6) & 1;

                                                        switch (temp)
                                                        {
                                                            case 0:
                                                                Values.SetValue(((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["No"]).ToString(), 25);
                                                                (DisplayBlocks[25] as TextBox).Text = ((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["No"]).ToString();


                                                                GlobalStatusInfo.IsLinkError = false;
                                                                break;
                                                            case 1:
                                                                Values.SetValue(((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Yes"]).ToString(), 25);
                                                                (DisplayBlocks[25] as TextBox).Text = ((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["Yes"]).ToString();


                                                                GlobalStatusInfo.IsLinkError = true;
                                                                break;
                                                        }
                                                    }
                                                }
                                                catch (Exception e)
                                                {
                                                    // Only parse or decode failures in the hot standby
                                                    // block reach this handler. Exceptions in the other
                                                    // cases are not caught inside this method.
                                                    ExceptionHandler.HandleException(e);
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    // SetValue() requests every group with a read ID and a
                                    // parameter, so each such group takes one reply slot,
                                    // whatever its ParameterType.
                                    counter++;
                                }
                            }
                        }
                    }
                    // Called once per CPU diagnostics reply, even when result.Value is null, so
                    // the fetch cycle continues after an empty reply.
                    RestartTimer();
                }
                else if (result.Key.ToString() == DiagnosticsResource.GlobalCPUSTATUSDiagKey)
                {
                    if (result.Value!=null)
                    {
                        try
                        {
                            // Entry 11 of the PLC info reply is kept raw in Values[5]. The box
                            // shows it divided by 1024 with integer division, so "65536" shows "64
                            // KB" and "1500" shows "1 KB". A reply with fewer than twelve entries,
                            // or a non-numeric entry, is passed to ExceptionHandler.
                            Values.SetValue(result.Value[11].Value, 5);
                            int memoryProtect = int.Parse(Values[5]);
                            memoryProtect = memoryProtect / 1024;
                            ((TextBox)DisplayBlocks[5]).Text = memoryProtect + " KB";
                        }
                        catch (Exception e)
                        {
                            ExceptionHandler.HandleException(e);
                        }                        
                    }
                    // The PLC info request gets its own RestartTimer call, matching the second of
                    // the two requests counted in SetValue.
                    RestartTimer();
                }
            }
        }

        #endregion Protected Overriden Methods

        #region Private Methods

        /// <summary>
        /// Fills the boxes that come from the layout node rather than the device, then sends both
        /// device requests. Values must already be sized by FillData, because every SetValue call
        /// here writes a fixed slot.
        /// </summary>
        private void SetValue()
        {
            // Rack No
            Values.SetValue(RackNumber, 1);
            (DisplayBlocks[1] as TextBox).Text = Values[1];

            // Slot no
            Values.SetValue(SlotNumber, 2);
            (DisplayBlocks[2] as TextBox).Text = Values[2];

            // Reference no
            Values.SetValue(ElementData.NodeInfo["Ref"], 3);
            (DisplayBlocks[3] as TextBox).Text = Values[3];

            // Slot 16 gets the fixed None text. No reply in HandleCommunicationResult writes this
            // slot, so the text stays.
            Values.SetValue(((string)QuantumResource.LanguageSpecificResourceLoader.Dictionary["None"]).ToString(), 16);
            (DisplayBlocks[16] as TextBox).Text = Values[16];
        
            // Product Name
            Values.SetValue(ElementData.NodeInfo.ContainsKey("Family") ? ElementData.NodeInfo["Family"] : "", 4);
            (DisplayBlocks[4] as TextBox).Text = Values[4];   
     
            // Two parallel lists: entry i of attributeList is read under the node name at entry i
            // of nodeName. Their order fixes the order of the replies that
            // HandleCommunicationResult walks with its counter.
            List<string> attributeList = new List<string>();
            List<string> nodeName = new List<string>();

            // status
            string statusAttr = DiagnosticsResource.IsAttributePresent(ElementData.NodeInfo, DiagnosticsAttribute.ObjectType);
            // When the status object is present it is added first, which is why the reply handler
            // starts its counter at 1 in that case.
            if (statusAttr != null)
            {
                attributeList.Add(statusAttr);
                nodeName.Add(DiagnosticsResource.DefaultAddressType);
            }

            // others
            foreach (ILayoutIOGroup ioGroup in ElementData.IOGroups)
            {
                string readID = DiagnosticsResource.IsAttributePresent(ioGroup.NodeInfo, DiagnosticsAttribute.IOReadReference);
                if (readID != null)
                {
                    string parameter = DiagnosticsResource.IsAttributePresent(ioGroup.NodeInfo, DiagnosticsAttribute.Parameter);
                    if (parameter != null)
                    {
                        // Groups lacking a read ID or a parameter are skipped here, and the reply
                        // loop skips the same groups, so both sides count alike.
                        attributeList.Add(readID);
                        nodeName.Add(parameter);
                    }
                }
            }                

            // Two requests follow. Each answers under its own key, and each matching branch of
            // HandleCommunicationResult calls RestartTimer.
            RequestCounter = 2;

            // The key passed here is the one HandleCommunicationResult compares against to decode
            // the multi-value reply. The PLC info request below uses the second key.
            HandleRequest.GetMultipleValues(attributeList, nodeName, DiagnosticsResource.AppID, DiagnosticsResource.GlobalCPUDiagKey);
            HandleRequest.GetPLCInfo(DiagnosticsResource.GlobalCPUSTATUSDiagKey);
        }
        #endregion Private Methods

        /// <summary>
        /// Method to populate data in the specific control of the page
        /// note: if the control is set to collapsed then data will not be updated and no communication will be generated
        /// </summary>
        protected override void FillData()
        {
            // While collapsed, neither the box setup nor the requests run, so a collapsed page
            // sends no traffic.
            if (IsCollapsed != true)
            {
                if (DisplayBlocks == null)
                {
                    // Display boxes are created only on the first fill. Later fills reuse them, so
                    // a change of mode after that point does not change the number of boxes.
                    if (_isInHotStandByMode == true)
                        _maxEntry = 26;
                    else if (_isInHotStandByMode == false)
                        _maxEntry = 21;

                    InitializeDisplayBoxes(_maxEntry);
                }
                // Values is replaced on every fill, so boxes are refreshed from new data rather
                // than from the previous cycle's strings.
                Values = new string[_maxEntry];
                
                // SetValue runs after Values is allocated, because it writes slots 1 to 4 and 16
                // straight away.
                this.SetValue();
            }
        }


    }
}
