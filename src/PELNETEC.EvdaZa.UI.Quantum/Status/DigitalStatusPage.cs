/*
 * Builds a WPF status page for a digital I/O module and refreshes its bit cells from the device.
 * The constructor creates one display body per IN/OUT I/O group. Each body's header shows its
 * address or variable range, and the page header shows bus, optional drop, rack and slot. It then
 * builds the page and starts the fetch timer. FillData requests values one group at a time from
 * group 0. Each matching result in HandleCommunicationResult unpacks words into bits and paints
 * the cells and tooltips, then asks for the next group, or restarts the timer after the last one.
 * A group's first cell index is the sum of the entry counts of the groups before it.
 */
#region References

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Resources.Quantum;
using Utility = PELNETEC.EvdaZa.UI.Common.Utility;
#endregion

namespace PELNETEC.EvdaZa.UI.Quantum.Status
{
    public class DigitalStatusPage : UI.Common.Status.StatusPageBase
    {
        /// <summary>
        /// Static scratch value for parsing a group's variable name as a numeric address, so every
        /// instance shares it; it is reset before each parse in the constructor.
        /// </summary>
        private static int _startadd = -1;
        /// <summary>
        /// Index into ElementData.IOGroups of the group whose values are being fetched; it runs
        /// from 0 to NumOfDisplayBody - 1 within one refresh cycle.
        /// </summary>
        private int _requestcount;
        /// <summary>
        /// Group of the outstanding request; HandleCommunicationResult ignores results whose key is
        /// not this object.
        /// </summary>
        private ILayoutIOGroup _currentRequestIo;

        public DigitalStatusPage(ILayoutElement data, string rackNumber)
            : base(data, rackNumber)
        {
            TypeOfDevice = DeviceType.Digital;

            ElementData = data;
            RackNumber = rackNumber;
            IsIODevice = true;
            String displayBodyValue;


            //For 8/16/32 digit digital status
            DisplayColumnSeparatorBrush = new Brush[] { new SolidColorBrush(Color.FromArgb(255, 146, 134, 134)) };
            // Starting value for the I/O kind; "MOD" matches neither "IN" nor "OUT", so a group
            // with no IOType before any typed group gets no header. Otherwise a missing IOType
            // reuses the previous group's kind.
            displayBodyValue = "MOD"; //To display either IN or OUT for I/O devices
            // The body count includes only groups typed IN or OUT, but the loop below indexes
            // IOGroups from 0 up to this count.
            NumOfDisplayBody = GetDisplayBodyCount(ElementData);
            DisplayBodyHeader = new string[NumOfDisplayBody];
            IsHeaderOnTop = new bool[NumOfDisplayBody];
            DisplayBodyBrush = new Brush[] { new SolidColorBrush(Color.FromArgb(255, 122, 120, 120)) };
            MaxEntries = 0;
            // With no I/O groups the page is neither built nor given a header, and the fetch timer
            // is not started.
            if (data.IOGroups.Count > 0)
            {
                // Fetch Data for every IO Group of the IO Module
                for (int i = 0; i < NumOfDisplayBody; i++)
                {
                    //Prepare for Input Output
                    var t = data.IOGroups[i];
                    // Groups without a variable name contribute no entries and no header, and
                    // their DisplayBodyHeader slot stays null.
                    var variableName = DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.VarName);

                    if (variableName != null)
                    {
                        // MaxEntries totals the bit cells of all named groups;
                        // InitializeDisplayBoxes later sizes its arrays with it.
                        MaxEntries += GetRepeatVal(t);

                        var instructionType = DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.IOType);
                        var repeatCount = DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.IORepeationCount);

                        // int.Parse here has no fallback, unlike the TryParse calls elsewhere, so
                        // the repeat count attribute must be present and numeric.
                        var inputRepeation = int.Parse(repeatCount);
                        //Indicating bit information to be displayed on top of every address
                        IsHeaderOnTop.SetValue(false, i);

                        if (instructionType != null)
                        {
                            displayBodyValue = instructionType;
                        }

                        var strBuilder = new StringBuilder();

                        // The header starts with the singular label for one item, or the range
                        // label when more than one is repeated.
                        switch (displayBodyValue)
                        {
                            case "IN":
                                strBuilder.Append(inputRepeation > 1 ? LanguageSpecificResourceLoader.Dictionary["Input_Range"].ToString() : LanguageSpecificResourceLoader.Dictionary["Input"].ToString());
                                break;
                            case "OUT":
                                strBuilder.Append(inputRepeation > 1 ? LanguageSpecificResourceLoader.Dictionary["Output_Range"].ToString() : LanguageSpecificResourceLoader.Dictionary["Output"].ToString());
                                break;
                            // A kind other than IN or OUT leaves this group's header unset, but
                            // its entries are still counted in MaxEntries.
                            default:
                                continue;
                        }
                        _startadd = -1;
                        // TryParse leaves 0 on failure, so a non-numeric variable name, like a
                        // literal 0, takes the variable-name branch below.
                        int.TryParse(variableName, out _startadd);

                        if (_startadd != 0)
                        {
                            // Example: start 100001 with repeat 16 gives " 100001 - 100016"; start
                            // 1 with repeat 1 gives " 000001".
                            if (inputRepeation > 1)
                                strBuilder.Append(" " + GetAddStr(_startadd) + " - " + GetAddStr((_startadd + inputRepeation - 1)));
                            else
                                strBuilder.Append(" " + GetAddStr(_startadd));
                        }
                        else
                        {
                            // The channel number is appended to the variable name, e.g. name "X",
                            // channel 3 and repeat 4 give "X3 - X6".
                            var channel = DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.Channel);
                            strBuilder.Append(" " + GetUnityTypeAddStr(variableName, channel, inputRepeation));
                        }
                        DisplayBodyHeader.SetValue(strBuilder.ToString(), i);
                    }
                }
                // Determine which IO Group to be considered for Bus - Slot or Drop - Slot
                var s = DiagnosticsResource.IsAttributePresent(ElementData.NodeInfo,
                                                              DiagnosticsAttribute.ModuleName);
                // The slot shown defaults to "1" when the module has no "Pos" entry.
                var slot = ElementData.NodeInfo.ContainsKey("Pos") ? ElementData.NodeInfo["Pos"] : "1";

                var dropOrBusNum = DiagnosticsResource.FindBusDropNumber(data);
                // A null second element means no drop number, so the header shows only bus, rack
                // and slot.
                if (dropOrBusNum[1] == null)
                {
                    HeaderText = s + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " "
                                           + dropOrBusNum[0] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"]
                                           + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"]
                                           + " " + slot;
                }
                else
                {
                    HeaderText = s + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " "
                                   + dropOrBusNum[0] + " " + LanguageSpecificResourceLoader.Dictionary["Drop"]
                                   + " " + dropOrBusNum[1] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"]
                                   + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"]
                                   + " " + slot;
                }

                // The page is built only after MaxEntries and all headers are set, since layout
                // and display arrays depend on them.
                CreateStatusPage(this);

                // Start the DataFetchTimer.
                DataFetchTimer.Start();
            }
        }

        /// <summary>
        /// Counts the groups whose IOType attribute is exactly "IN" or "OUT"; other or missing
        /// types are not counted.
        /// </summary>
        private static int GetDisplayBodyCount(ILayoutElement elementData)
        {
            return elementData.IOGroups.Count(t => DiagnosticsResource.IsAttributePresent(t.NodeInfo,
                                                                                         DiagnosticsAttribute.IOType) !=
                                                   null
                                                   && (DiagnosticsResource.IsAttributePresent(t.NodeInfo,
                                                                                              DiagnosticsAttribute.IOType) ==
                                                       "IN" ||
                                                       DiagnosticsResource.IsAttributePresent(t.NodeInfo,
                                                                                              DiagnosticsAttribute.IOType) ==
                                                       "OUT"));
        }

        /// <summary>
        /// Builds the variable-style label; an unparsable channel counts as 0, so key "V" with
        /// repeat 1 gives "V0".
        /// </summary>
        private static string GetUnityTypeAddStr(string key, string channel, int repeatCount)
        {
            var chan = 0;
            int.TryParse(channel, out chan);
            return repeatCount > 1 ? key + chan + " - " + key + (repeatCount + chan - 1) : key + chan;
        }

        /// <summary>
        /// Number of bit cells a group occupies: the repeat count scaled by its data type. DigIO8
        /// and DigIO16 both give 16 cells per repeat and DigIO32 gives 32, so DigIO16 with repeat 2
        /// yields 32. Other types keep the raw count. A missing count means 1, and an unparsable
        /// count means 0.
        /// </summary>
        private static int GetRepeatVal(ILayoutIOGroup ioGrp)
        {
            var repeateCount = DiagnosticsResource.IsAttributePresent(ioGrp.NodeInfo, DiagnosticsAttribute.IORepeationCount);
            var dataType = DiagnosticsResource.IsAttributePresent(ioGrp.NodeInfo, DiagnosticsAttribute.DataType);
            var repeat = 1;
            if (repeateCount != null)
            {
                int.TryParse(repeateCount, out repeat);
            }

            if (dataType != null)
            {
                if (dataType.Equals(DataType.DigIO8.ToString(), StringComparison.CurrentCultureIgnoreCase))
                {
                    repeat = repeat * 16;
                }
                if (dataType.Equals(DataType.DigIO16.ToString(), StringComparison.CurrentCultureIgnoreCase))
                {
                    repeat = repeat * 16;
                }
                if (dataType.Equals(DataType.DigIO32.ToString(), StringComparison.CurrentCultureIgnoreCase))
                {
                    repeat = repeat * 32;
                }
            }
            return repeat;
        }

        /// <summary>
        /// Left-pads the decimal address with zeros to six characters, e.g. 42 becomes "000042";
        /// numbers of six or more digits are returned unchanged.
        /// </summary>
        private static string GetAddStr(int startadd)
        {
            var addstr = startadd.ToString();
            var strlen = 6 - addstr.Length;
            var tmpstr = new StringBuilder();
            if (strlen > 0)
            {
                for (var i = 0; i < strlen; i++)
                {
                    tmpstr.Append("0");
                }
            }
            tmpstr.Append(addstr);
            return tmpstr.ToString();
        }

        /// <summary>
        /// A text block whose text equals one of the body headers gets black 25-point bold; any
        /// other text gets dark green bold.
        /// </summary>
        protected override void InitializeTextProperty(TextBlock t)
        {
            for (int i = 0; i < NumOfDisplayBody; i++)
            {
                if (t.Text == (String)DisplayBodyHeader.GetValue(i))
                {
                    t.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
                    t.FontSize = 25;
                    t.FontWeight = FontWeights.Bold;
                    return;
                }
            }
            t.Foreground = new SolidColorBrush(Color.FromArgb(255, 44, 92, 43));
            t.FontWeight = FontWeights.Bold;
        }

        /// <summary>
        /// displayBodyNum is 1-based, so body 1 maps to IOGroups[0]; the single label is that
        /// group's cell count.
        /// </summary>
        protected override String[] GetLabels(int colnum, int displayBodyNum)
        {
            return new[] { (GetRepeatVal(ElementData.IOGroups[displayBodyNum - 1]).ToString()) };
        }

        /// <summary>
        /// Columns needed for a group at 8 cells per column and 4 columns per grid, i.e. 32 cells
        /// per column unit, rounded up. Example: 16 or 32 cells give 1, 48 give 2 and 65 give 3; 0
        /// cells still give 1.
        /// </summary>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            var repeat = GetRepeatVal(ElementData.IOGroups[displayBodyNum - 1]);
            var maxInColumn = GetNumOfElementInColumn(1, 1) * 4; //Four Column per Grid

            if (repeat < maxInColumn) return 1;
            if (repeat % maxInColumn == 0)
                return (repeat / maxInColumn);
            return (repeat / maxInColumn + 1);
        }


        /// <summary>
        /// Every column of every body holds 8 cells, whatever the arguments.
        /// </summary>
        protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
        {
            return 8;
        }

        /// <summary>
        /// Collects the built page's controls into the display arrays; Content is treated as a
        /// Panel, and its children are walked depth-first in visual order.
        /// </summary>
        protected override void InitializeDisplayBoxes(int maxEntry)
        {
            DigitalRectangle = new List<Rectangle>(maxEntry);

            int count = 0;

            DisplayBlocks = new TextBlock[maxEntry];
            DigitalDisplayBlock1 = new TextBlock[maxEntry];
            var panel = Content as Panel;

            foreach (var child in panel.Children)
            {
                var elem = (FrameworkElement)child;
                AddControlsToArray(elem, ref count);
            }
        }

        /// <summary>
        /// Numeric text blocks fill DisplayBlocks and "F" text blocks fill DigitalDisplayBlock1,
        /// both at the current count. count advances only after an "F" block, so each numeric cell
        /// pairs with the next marker block. Rectangles whose names contain "blackRect" are
        /// appended in the same walk order. Containers are descended only when their immediate base
        /// type is Panel or ContentControl.
        /// </summary>
        private void AddControlsToArray(FrameworkElement elem, ref int count)
        {
            var index = 0;
            if (elem is TextBlock)
            {
                TextBlock tb = elem as TextBlock;
                // The parsed number itself is not used; a numeric text only marks the block as a
                // bit cell.
                if (Int32.TryParse(((TextBlock)elem).Text, out index))
                    DisplayBlocks.SetValue(((TextBlock)elem), count);
                else if (tb.Text == "F")
                {
                    // The marker block is blanked at collection time; HandleCommunicationResult
                    // later sets "F" only for forced Unity values.
                    DigitalDisplayBlock1.SetValue(((TextBlock)elem), count);
                    (DigitalDisplayBlock1[count] as TextBlock).Text = " ";
                    ++count;
                }
            }
            else if (elem is Rectangle)
            {
                var rect = elem as Rectangle;
                if (elem.Name.Contains("blackRect"))
                {
                    DigitalRectangle.Add(rect);
                }
            }
            else if ((elem.GetType().BaseType == typeof(Panel) || elem.GetType().BaseType == typeof(ContentControl)))
            {
                // Types further down the hierarchy, such as ones deriving from a ContentControl
                // subclass, are not matched here and are skipped.
                RepeatInitializeDisplayBox(elem, ref count);
            }
        }

        /// <summary>
        /// Descends into all children of a Panel, or into a ContentControl's single content when it
        /// is a FrameworkElement.
        /// </summary>
        protected override void RepeatInitializeDisplayBox(FrameworkElement parent, ref int count)
        {
            if (parent.GetType().BaseType == typeof(Panel))
            {
                var panel = parent as Panel;
                foreach (var child1 in panel.Children)
                {
                    var elem = (FrameworkElement)child1;
                    AddControlsToArray(elem, ref count);
                }
            }
            else
            {
                var contentControl = parent as ContentControl;
                var elem = contentControl.Content as FrameworkElement;
                if (elem != null)
                {
                    AddControlsToArray(elem, ref count);
                }
            }
        }


        /// <summary>
        /// Bright green for a true status and dark green otherwise; truth is decided by
        /// DiagnosticsResource.IsTrue.
        /// </summary>
        private static void ChangeBitStatus(TextBlock t, string status)
        {
            t.Foreground = DiagnosticsResource.IsTrue(status) ? new SolidColorBrush(Color.FromArgb(255, 53, 218, 54)) : new SolidColorBrush(Color.FromArgb(255, 44, 94, 43));
        }
      
        /// <summary>
        /// Each accepted result paints one group's cells and then continues the sequential fetch. A
        /// result arriving while the page is collapsed, with no pending group, or for a group other
        /// than _currentRequestIo, returns without requesting the next group or restarting the
        /// timer.
        /// </summary>
        protected override void HandleCommunicationResult(KeyValuePair<Object, List<KeyValuePair<string, string>>> result)
        {
            if (_currentRequestIo != null)
            {
                var repeated = GetRepeatVal(_currentRequestIo);
                if (IsCollapsed == false)
                {
                    if (result.Key.ToString() != "" && result.Key == _currentRequestIo)
                    {
                        // Offset of this group's first cell: the cell counts of the groups before
                        // it. Example: groups of 16 and 32 cells put the third group at index 48.
                        var headercount = 0;
                        for (var i = 0; i < NumOfDisplayBody; i++)
                        {
                            if (result.Key == ElementData.IOGroups[i])
                            {
                                break;
                            }
                            var repeatCount = GetRepeatVal(ElementData.IOGroups[i]);
                            headercount += repeatCount;
                        }

                        try
                        {
                            var lst = new List<KeyValuePair<string, string>>();
                            // Each returned value is expanded into per-bit entries, most
                            // significant bit first, so lst matches the cell order.
                            var count = result.Value.Count;
                            // For quantum VELRANEX -- digital8 Non-CIO 
                            for (var i = 0; i < count; i++)
                            {
                                //To bypass VELRANEX bugging of handling the fetching of 0 and 1 incase of 8 and 16 digital input IO modules.
                                var dataType = DiagnosticsResource.IsAttributePresent(_currentRequestIo.NodeInfo, DiagnosticsAttribute.DataType);
                                // DigIO8 and DigIO16 words default to 16 bits; values that are not
                                // integers are dropped.
                                if (dataType != null && (dataType.Equals(DataType.DigIO8.ToString(), StringComparison.CurrentCultureIgnoreCase) || dataType.Equals(DataType.DigIO16.ToString(), StringComparison.CurrentCultureIgnoreCase)))
                                {
                                    int wordValue;                                   
                                    if (int.TryParse(result.Value[i].Value, out wordValue))
                                    {                                  
                                        var digitalLength = 16;
                                        var moduleName = DiagnosticsResource.IsAttributePresent(ElementData.NodeInfo, DiagnosticsAttribute.ModuleName);
                                        moduleName = moduleName.ToUpper();

                                        //To bypass VELRANEX bugging of handling the fetching of 8 and 16 digital output IO modules.
                                        //To bypass VELRANEX bugging of handling the fetching of input address in Device IO data
                                        if (moduleName.Contains("DII 330 00") || moduleName.Contains("DIO 330 00") ||
                                            moduleName.Contains("DDM 690 00") || moduleName.Contains("DRC 830 00") ||
                                            (moduleName.Contains("DDI 673 00") && i == 1) ||
                                            (moduleName.Contains("DDM 390 00") && DiagnosticsResource.IsAttributePresent(_currentRequestIo.NodeInfo, DiagnosticsAttribute.IOType) == "OUT"))
                                        {
                                            // For the listed modules, or the second value of a DDI
                                            // 673 00, or an output group of a DDM 390 00, only the
                                            // low 8 bits are real. Eight zeros then pad to 16
                                            // cells. Example: word 5 gives 0,0,0,0,0,1,0,1
                                            // followed by eight 0s.
                                            digitalLength = 8;
                                            for (var bit = digitalLength - 1; bit >= 0; bit--)
                                            {
                                                lst.Add(new KeyValuePair<string, string>(result.Value[i].Key, ((wordValue >> bit) & 0x1).ToString()));
                                            }
                                            for (var bit = digitalLength - 1; bit >= 0; bit--)
                                            {
                                                lst.Add(new KeyValuePair<string, string>(result.Value[i].Key, 0.ToString()));
                                            }
                                        }
                                        else 
                                        {
                                            for (var bit = digitalLength - 1; bit >= 0; bit--)
                                            {
                                                lst.Add(new KeyValuePair<string, string>(result.Value[i].Key, ((wordValue >> bit) & 0x1).ToString()));
                                            }
                                        }
                                    }
                                }
                                else if (dataType != null && dataType.Equals(DataType.DigIO32.ToString(), StringComparison.CurrentCultureIgnoreCase))
                                {
                                    int wordValue;
                                    if (int.TryParse(result.Value[i].Value, out wordValue))
                                    {
                                        // A DigIO32 word gives 32 entries, bit 31 first.
                                        const int digitalLength = 32;
                                        for (var bit = digitalLength - 1; bit >= 0; bit--)
                                        {
                                            lst.Add(new KeyValuePair<string, string>(result.Value[i].Key, ((wordValue >> bit) & 0x1).ToString()));
                                        }
                                    }
                                }
                                else
                                {
                                    // Other data types pass their value through unchanged, one
                                    // entry per value.
                                    lst.Add(new KeyValuePair<string, string>(result.Value[i].Key, result.Value[i].Value));
                                }
                            }

                            // Cells are updated only when the expanded entries exactly fill the
                            // group's cell count; otherwise the group keeps its previous display.
                            if (repeated == lst.Count)
                            {
                                for (var i = 0; i < repeated; i++)
                                {
                                    var flag = false;
                                    ChangeBitStatus((TextBlock)DisplayBlocks[headercount + i], lst[i].Value);
                                    var variableType = DiagnosticsResource.IsAttributePresent(_currentRequestIo.NodeInfo, DiagnosticsAttribute.DataType);
                                    if (variableType != null && variableType.Equals(DataType.Unity.ToString(), StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // For Unity data, bit 2 of the value marks a forced point,
                                        // e.g. value 5 (binary 101) is shown with an "F".
                                        flag = (Int32.Parse(lst[i].Value) >> 2 & 0x1) == 1;
                                        if (flag)
                                            ((TextBlock)DigitalDisplayBlock1[headercount + i]).Text = "F";
                                        else
                                            ((TextBlock)DigitalDisplayBlock1[headercount + i]).Text = " ";
                                    }
                                    // The tooltip combines the variable name at the same cell
                                    // index, if a name list exists, with the forced state and the
                                    // ON/OFF state.
                                    var toolTipText = Utility.GetVariableNameTooltipString((VariableNamesList() != null ? VariableNamesList()[headercount + i] : string.Empty), "",
                                        (flag ? LanguageSpecificResourceLoader.Dictionary["Forced"].ToString() : LanguageSpecificResourceLoader.Dictionary["NotForced"].ToString()),
                                         (DiagnosticsResource.IsTrue(lst[i].Value) ? LanguageSpecificResourceLoader.Dictionary["ON"].ToString() : LanguageSpecificResourceLoader.Dictionary["OFF"].ToString()),
                                          true);

                                    // The same tooltip is placed on the text cell and on the
                                    // rectangle at the same index, so both lists must be in cell
                                    // order.
                                    DisplayBlocks[headercount + i].SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(toolTipText, DisplayBlocks[headercount + i].GetValue(ToolTipService.ToolTipProperty) as ToolTip));
                                    DigitalRectangle[headercount + i].SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(toolTipText, DigitalRectangle[headercount + i].GetValue(ToolTipService.ToolTipProperty) as ToolTip));
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // A failure while painting is reported, but the fetch chain still
                            // continues below.
                            ExceptionHandler.HandleException(e);
                        }

                        // After the last display body the cycle ends, and the timer is restarted
                        // to start the next one.
                        if (_requestcount == NumOfDisplayBody - 1)
                        {
                            RestartTimer();
                            return;
                        }
                        // The next request goes out only after this result has been handled, so at
                        // most one group request is outstanding.
                        GetValForAddress(ElementData.IOGroups[(_requestcount += 1)]);
                    }
                }
            }
        }

        /// <summary>
        /// Records the group as the pending request before sending it, so HandleCommunicationResult
        /// can match the reply.
        /// </summary>
        private void GetValForAddress(ILayoutIOGroup ig)
        {
            _currentRequestIo = ig;

            var ioAddress = DiagnosticsResource.IsAttributePresent(ig.NodeInfo, DiagnosticsAttribute.IOAddress);
            var repeatCount = DiagnosticsResource.IsAttributePresent(ig.NodeInfo, DiagnosticsAttribute.IORepeationCount);
            uint repeat = 1;
            if (repeatCount != null)
                uint.TryParse(repeatCount, out repeat);

            // A request is sent only when address, repeat count and data type are all present;
            // otherwise no result arrives to move the chain on.
            var dataType = DiagnosticsResource.IsAttributePresent(ig.NodeInfo, DiagnosticsAttribute.DataType);

            if (ioAddress != null && repeatCount != null && dataType != null)
                HandleRequest.GetConsecutiveValue(ioAddress, repeat, dataType, DiagnosticsResource.AppID, _currentRequestIo);
        }

        /// <summary>
        /// Starts a refresh cycle while the page is expanded; nothing is fetched while it is
        /// collapsed.
        /// </summary>
        protected override void FillData()
        {
            if (IsCollapsed == false)
            {
                // Display arrays are collected only on the first fill, after the page has been
                // built.
                if (DisplayBlocks == null)
                {
                    InitializeDisplayBoxes(MaxEntries);
                }

                // Values is replaced each cycle with MaxEntries empty slots.
                Values = new string[MaxEntries];

                // Initialize _requestcount
                _requestcount = 0;

                // Fetch Data for every IO Group of the IO Module
                GetValForAddress(ElementData.IOGroups[_requestcount]);
            }
        }
    }
}
