/*
 * Builds a one-column status page for an analog module and keeps its text boxes updated from the
 * controller, with one display body per IO group whose IOLIST attribute is IN or OUT. The
 * constructor sizes the bodies and sums the channel count into _maxEntry. It also builds each body
 * header from the group's address and repeat attributes, sets the page header from slot, bus,
 * drop, rack and position, then creates the page and starts the fetch timer. On each fetch,
 * FillData collects the text boxes once and requests group 0. HandleCommunicationResult writes the
 * answer for the group held in _currentRequestIo and then requests the next group, so groups are
 * read one at a time; after the last group it restarts the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.Resources.Quantum;

namespace PELNETEC.EvdaZa.UI.Quantum.Status
{
    public sealed class AnalogStatusPage : UI.Common.Status.StatusPageBase
    {
        #region Fields

        /// <summary>
        /// _maxEntry belongs to each instance. Each constructor resets it, so every page uses its
        /// own channel count in FillData.
        /// </summary>
        int _maxEntry;
        /// <summary>
        /// Index into ElementData.IOGroups of the group being requested; FillData sets it to 0 and
        /// HandleCommunicationResult advances it by one per matched answer.
        /// </summary>
        int _requestcount;
        /// <summary>
        /// The group sent by the latest GetValForAddress call; only a result whose key is this same
        /// object is used, so an answer for any other group is ignored.
        /// </summary>
        ILayoutIOGroup _currentRequestIo;

        /// <summary>
        /// Stays -1 only when no group in the constructor loop has an ADDRESS attribute, which is
        /// the case where DisplayBodyBrush is left null. A present but non-numeric address parses
        /// to 0, because TryParse sets its out value to 0 on failure, and 0 selects the
        /// key-plus-channel header form.
        /// </summary>
        int _startadd = -1;
        /// <summary>
        /// Starts at 1 and keeps the last parsed REPEAT value across groups.
        /// </summary>
        int _repeat = 1;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor to create an analog status page.
        /// </summary>
        /// <param name="data">Layout Element Data.</param>
        /// <param name="rackNumber">Rack Number String.</param>
        public AnalogStatusPage(ILayoutElement data, string rackNumber)
            : base(data, rackNumber)
        {
            _requestcount = 0;

            this.TypeOfDevice = DeviceType.AnalogBase;
            ElementData = data;
            RackNumber = rackNumber;
            IsIODevice = true;

            DisplayBodyBorderBrush = null;
            DisplayColumnSeparatorBrush = null;

            string analogType = string.Empty;
            // Only groups with IOLIST IN or OUT are counted, but the loop below reads IOGroups by
            // position 0 to count-1, so it relies on those groups coming first.
            int displayBodyNum = GetDisplayBodyCount(this.ElementData);
            NumOfDisplayBody = displayBodyNum;
            DisplayBodyHeader = new string[displayBodyNum];
            IsHeaderOnTop = new bool[displayBodyNum];

            // Example: three addressed groups with REPEAT 4, no REPEAT and REPEAT 2 give _maxEntry
            // 4 + 1 + 2 = 7; a REPEAT that fails to parse sets _repeat to 0 and adds nothing.
            _maxEntry = 0;
            // With no IO groups the constructor stops here: headers stay null, CreateStatusPage is
            // not called and the fetch timer is not started.
            if (ElementData.IOGroups.Count == 0)
            {
                return;
            }

            for (int i = 0; i < displayBodyNum; i++)
            {
                ILayoutIOGroup layoutIoGroup = ElementData.IOGroups[i];
                string startAddressString = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo, DiagnosticsAttribute.ADDRESS);
                if (startAddressString == null)
                {
                    // A group without ADDRESS still adds its channels (its REPEAT, default 1) to
                    // _maxEntry, but gets no header text.
                    _maxEntry += GetNumOfElementInColumn(1, i + 1);
                    continue;
                }

                int.TryParse(startAddressString, out _startadd);
                string repeatString = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo, DiagnosticsAttribute.REPEAT);
                if (repeatString != null)
                {
                    // The repeat value carries over from the previous group when this group has no
                    // repeat attribute. That value is then used for the range header, while
                    // _maxEntry gets 1 for this group.
                    int.TryParse(repeatString, out _repeat);
                    _maxEntry += _repeat;
                }
                else
                    _maxEntry += 1;

                string ioTypeString = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo, DiagnosticsAttribute.IOLIST);
                // A group without IOLIST keeps its channel count but leaves its header entry null.
                if (ioTypeString != null)
                {
                    analogType = ioTypeString;
                }
                else 
                    continue;

                StringBuilder headerText = new StringBuilder();
                // Any type other than IN or OUT adds no label, leaving only the address part.
                if (analogType == "IN")
                {
                    headerText.Append(_repeat > 1 ? LanguageSpecificResourceLoader.Dictionary["Input_Range"].ToString() : LanguageSpecificResourceLoader.Dictionary["Input"].ToString());
                }
                else if (analogType == "OUT")
                {
                    headerText.Append(_repeat > 1 ? LanguageSpecificResourceLoader.Dictionary["Output_Range"].ToString() : LanguageSpecificResourceLoader.Dictionary["Output"].ToString());
                }
                // A start address of 0, including a non-numeric ADDRESS, uses the raw ADDRESS text
                // followed by the UNITYPE channel number; e.g. ADDRESS "K", UNITYPE "2", repeat 3
                // gives "K2 - K4".
                if (_startadd == 0)
                {
                    string unitypePt = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo, DiagnosticsAttribute.UNITYPE);
                    headerText.Append(" " + GetUnityTypeAddStr(startAddressString, unitypePt, _repeat));
                }
                else
                {

                    // Otherwise addresses are zero-padded to six digits; e.g. start 40 with repeat
                    // 4 gives "000040 - 000043", and repeat 1 gives "000040".
                    if (_repeat > 1)
                    {
                        headerText.Append(" " + GetAddStr(_startadd) + " - " + GetAddStr(_startadd + _repeat - 1));
                    }
                    else
                        headerText.Append(" " + GetAddStr(_startadd));
                }
                DisplayBodyHeader[i] = headerText.ToString();

                IsHeaderOnTop[i] = false;
            }

            string slotNumString = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)ElementData).NodeInfo, DiagnosticsAttribute.POSITION);
            // Falls back to slot "1" when the node has no "Pos" entry.
            string posNum = ((ILayoutDataInfoManupulator)ElementData).NodeInfo.ContainsKey("Pos") ? ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Pos"] : "1";
            string[] busDropNumList = DiagnosticsResource.FindBusDropNumber(data);
            // The second entry is the drop number; when it is null the header leaves out the Drop
            // part.
            if (busDropNumList[1] == null)
            {
                HeaderText = slotNumString + " : "
                             + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumList[0] + " "
                             + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " "
                             + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + posNum;
            }
            else
            {
                HeaderText = slotNumString + " : "
                             + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumList[0] + " "
                             + LanguageSpecificResourceLoader.Dictionary["Drop"] + " " + busDropNumList[1] + " "
                             + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " "
                             + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + posNum;
            }

            // The background brush is set only when some group had an ADDRESS attribute.
            DisplayBodyBrush = _startadd == -1 ? null : new Brush[] { UI.Quantum.Resources.CommonResourceLoader.Dictionary["StatusBodyBackground"] as System.Windows.Media.Brush };

            CreateStatusPage(this);

            // The fetch timer starts only after CreateStatusPage has run, and never on the
            // early-return path above.
            DataFetchTimer.Start();
        }
        
        /// <summary>
        /// Builds the header form key + channel, or key + first - key + last; a missing or
        /// non-numeric channel counts as 0, e.g. key "K", channel null, repeat 2 gives "K0 - K1".
        /// </summary>
        static string GetUnityTypeAddStr(string key, string channel, int repeatCount)
        {
            int intChannel = 0;
            int.TryParse(channel, out intChannel);
            if (repeatCount > 1)
                return key + intChannel + " - " + key + (repeatCount + intChannel - 1);
            return key + intChannel;
        }

        /// <summary>
        /// Counts the groups whose IOLIST is exactly IN or OUT; a group with any other IOLIST or
        /// none is not a display body.
        /// </summary>
        private static int GetDisplayBodyCount(ILayoutElement elementData)
        {
            List<ILayoutIOGroup> layoutIoGroup = elementData.IOGroups;
            return layoutIoGroup.Count(t => DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)t).NodeInfo, DiagnosticsAttribute.IOLIST) != null && (DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)t).NodeInfo, DiagnosticsAttribute.IOLIST) == "IN" || DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)t).NodeInfo, DiagnosticsAttribute.IOLIST) == "OUT"));
        }

        /// <summary>
        /// Gets the Add String from the value.
        /// </summary>
        /// <param name="startadd">Value of the Start Add.</param>
        /// <returns>string containing the address.</returns>
        private static string GetAddStr(int startadd)
        {
            // Left-pads with zeros to six characters; e.g. 7 gives "000007", while numbers of six
            // or more digits are returned unchanged.
            string digits = startadd.ToString();
            int padCount = 6 - digits.Length;
            StringBuilder padded = new StringBuilder();
            if (padCount > 0)
            {
                for (int i = 0; i < padCount; i++)
                {
                    padded.Append("0");
                }
            }
            padded.Append(digits);
            return padded.ToString();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes the text Property of the given textblock.
        /// </summary>
        /// <param name="t">Textblock to initialize.</param>
        protected override void InitializeTextProperty(TextBlock t)
        {
            // Every text block on this page is bold, opaque black (ARGB 255, 0, 0, 0).
            t.FontWeight = FontWeights.Bold;
            t.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
        }

        /// <summary>
        /// Gets all the label names for the body.
        /// </summary>
        /// <param name="colnum">Column Number.</param>
        /// <param name="displayBodyNum">Display Body Number.</param>
        /// <returns>array of string.</returns>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            try
            {
                // Labels come from the group's "key" entry: a numeric key gives zero-padded
                // consecutive addresses, any other key gives the key text plus a channel number.
                // Any exception, such as a body number outside the group list, returns an empty
                // label array.
                ILayoutIOGroup layoutIoGroup = ElementData.IOGroups[displayBodyNum - 1];
                string typeString = ((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo["key"];
                int add = 1;
                // TryParse writes 0 on failure, so the default of 1 is overwritten and a
                // non-numeric key selects the channel form; e.g. key "40" with REPEAT 3 gives
                // "000040", "000041", "000042", and key "K" with UNITYPE "5" and REPEAT 2 gives
                // "K5", "K6".
                int.TryParse(typeString, out add);

                string repeatStr = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo, DiagnosticsAttribute.REPEAT);
                string chan = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo, DiagnosticsAttribute.UNITYPE);
                int noOfRepeat = 1;
                if (repeatStr != null)
                    int.TryParse(repeatStr, out noOfRepeat);

                StringBuilder returnStr = new StringBuilder();
                for (int i = 0; i < noOfRepeat; i++)
                {
                    returnStr.Append(add != 0 ? GetAddStr(add + i) : GetUnityTypeAddStr(typeString, noOfRepeat, chan, i));

                    if (i != (noOfRepeat - 1))
                        returnStr.Append(" ");
                }
                // Labels are joined with spaces and split again, so a label containing a space
                // becomes several entries, and a REPEAT of 0 yields one empty string rather than
                // an empty array.
                return returnStr.ToString().Split(' ');
            }
            catch
            {
                return new string[] { };
            }
        }

        /// <summary>
        /// Returns one label: startadd followed by channel + i, with the addition done before
        /// concatenation, so "K" with channel "2" and i 1 gives "K3".
        /// </summary>
        static string GetUnityTypeAddStr(string startadd, int repeat, string channel, int i)
        {
            int intChannel = 0;
            int.TryParse(channel, out intChannel);
            return startadd + (intChannel + i);
        }
        /// <summary>
        /// Gets the total number of columns in the given body.
        /// </summary>
        /// <param name="displayBodyNum">Display body Number.</param>
        /// <returns>Number of columns in the body.</returns>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            // Each display body has one column, so GetLabels and GetNumOfElementInColumn ignore
            // the column number.
            return 1;
        }

        /// <summary>
        /// Gets the number of elements in a column in the given body.
        /// </summary>
        /// <param name="colNum">Column Number.</param>
        /// <param name="displayBodyNum">DispalyBody Number.</param>
        /// <returns>number of elemtents in the given column.</returns>
        protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
        {
            // The element count is the group's REPEAT, 1 when absent and 0 when it is not a
            // number; the constructor also uses this for groups without ADDRESS.
            ILayoutIOGroup layoutIoGroup = ElementData.IOGroups[displayBodyNum - 1];
            string repeatStr = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)layoutIoGroup).NodeInfo, DiagnosticsAttribute.REPEAT);
            int actualNoOfRepeat = 1;
            if (repeatStr != null)
                int.TryParse(repeatStr, out actualNoOfRepeat);
            return actualNoOfRepeat;
        }

        /// <summary>
        /// Initialize a status page.
        /// </summary>
        /// <param name="maxEntry">number of displayblocks present on page.</param>
        protected override void InitializeDisplayBoxes(int maxEntry)
        {
            int count = 0;
            // Text boxes are stored in the order the visual tree is walked, which is the channel
            // order HandleCommunicationResult indexes by; more than maxEntry text boxes would
            // overrun the array.
            DisplayBlocks = new TextBox[maxEntry];
            DigitalRectangle = new List<Rectangle>();
            // Content must be a Panel; its children are walked recursively through
            // AddControlsToArray and RepeatInitializeDisplayBox.
            Panel statusPage = Content as Panel;
            foreach (FrameworkElement element in statusPage.Children)
            {
                this.AddControlsToArray(element, ref count);
            }
        }
        /// <summary>
        /// Gets the control for the given panel.
        /// </summary>
        /// <param name="elem">Framework element type.</param>
        /// <param name="count">count value - objects which contains the same panel.</param>
        private void AddControlsToArray(FrameworkElement elem, ref int count)
        {
            // count is shared by reference across the recursion, so each TextBox takes the next
            // free slot.
            if (elem is TextBox)
            {
                DisplayBlocks[count++] = elem;
            }
            else if (elem is Rectangle)
            {
                Rectangle rect = elem as Rectangle;
                // Only rectangles whose name contains "blackRect" are kept; each gets the same
                // tooltip as the text box with the same index.
                if (rect.Name.Contains("blackRect"))
                {
                    DigitalRectangle.Add(rect);
                }
            }
            else if ((elem.GetType().BaseType == typeof(Panel)) || (elem.GetType().BaseType == typeof(ContentControl)))
            {
                // Only elements whose direct base type is Panel or ContentControl are searched;
                // deeper subclasses and decorators such as Border are not.
                RepeatInitializeDisplayBox(elem, ref count);
            }
        }

        /// <summary>
        /// Get custom controls for the given panel.
        /// </summary>
        /// <param name="parent"> Content should be either panel or contentcontrol.</param>
        /// <param name="count">count value - objects which contains the same panel.</param>
        protected override void RepeatInitializeDisplayBox(FrameworkElement parent, ref int count)
        {
            // Any parent that is not a direct Panel subclass is treated as a ContentControl, and
            // its content is followed only if it is a FrameworkElement.
            if (parent.GetType().BaseType == typeof(Panel))
            {
                Panel parentPanel = parent as Panel;
                foreach (FrameworkElement element in parentPanel.Children)
                {
                    this.AddControlsToArray(element, ref count);
                }
            }
            else
            {
                ContentControl contentControl = parent as ContentControl;
                FrameworkElement element = contentControl.Content as FrameworkElement;
                if (element != null)
                {
                    this.AddControlsToArray(element, ref count);
                }
            }

        }
        #endregion

        #region Analog Status

        /// <summary>
        /// Handle Communication Result
        /// </summary>
        /// <param name="result">Communication result</param>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            // A collapsed page drops the answer and this method does not request the next group.
            if (IsCollapsed)
            {
                return;
            }

            // Reference comparison with _currentRequestIo discards answers for any group other
            // than the one last requested.
            if (result.Key.ToString() != string.Empty && (result.Key == _currentRequestIo))
            {
                string repeatCount = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)_currentRequestIo).NodeInfo, DiagnosticsAttribute.REPEAT);
                int noOfRepeat = 1;
                if (repeatCount != null)
                {
                    int.TryParse(repeatCount, out noOfRepeat);
                }
                int index = 0;
                // index becomes the sum of the REPEAT counts of all groups before the answered
                // one, i.e. its first slot in DisplayBlocks; e.g. groups with REPEAT 4, 2, 1 put
                // the third group at index 6, matching the order _maxEntry counts.
                for (int i = 0; i < NumOfDisplayBody; i++)
                {
                    if (result.Key == ElementData.IOGroups[i])
                    {
                        break;
                    }
                    int actualNoOfRepeat = 1;
                    string repeatString = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)ElementData.IOGroups[i]).NodeInfo, DiagnosticsAttribute.REPEAT);
                    if (repeatString != null)
                    {
                        int.TryParse(repeatString, out actualNoOfRepeat);
                    }
                    index += actualNoOfRepeat;
                }
                try
                {
                    // Values are written only when the answer holds exactly REPEAT entries;
                    // otherwise nothing is shown, but the next group is still requested.
                    if (noOfRepeat == result.Value.Count)
                    {
                        for (int j = 0; j < noOfRepeat; j++)
                        {
                            ((TextBox)DisplayBlocks[index + j]).Text = result.Value[j].Value;
                            // The tooltip's variable name is taken from the same index + j
                            // position in VariableNamesList.
                            string variableName = VariableNamesList() != null ? VariableNamesList()[index + j] : string.Empty;
                            string toolTip = UI.Common.Utility.GetVariableNameTooltipString(variableName, "", "", result.Value[j].Value, false);
                            // A tooltip failure, such as fewer blackRect rectangles than text
                            // boxes, is logged for that channel after its text is set and does not
                            // stop the remaining channels.
                            try
                            {
                                DisplayBlocks[index + j].SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(toolTip, ((TextBox)(DisplayBlocks[index + j])).GetValue(ToolTipService.ToolTipProperty) as ToolTip));
                                DigitalRectangle[index + j].SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(toolTip, DigitalRectangle[index + j].GetValue(ToolTipService.ToolTipProperty) as ToolTip));
                            }
                            catch (Exception exception)
                            {
                                ExceptionHandler.HandleException(exception);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    ExceptionHandler.HandleException(exception);
                }

                // After the last display body the timer is restarted; otherwise the next group is
                // requested here, so only one request is outstanding at a time.
                if (_requestcount == NumOfDisplayBody - 1)
                {
                    RestartTimer();
                }
                else
                    GetValForAddress(ElementData.IOGroups[++_requestcount]);
            }
        }

        private void GetValForAddress(ILayoutIOGroup ig)
        {
            try
            {
                // Set before the request so that an answer for this group matches in
                // HandleCommunicationResult.
                _currentRequestIo = ig; 
                string nodename = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)ig).NodeInfo, DiagnosticsAttribute.LOGICNODE);
                string repeatString = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)ig).NodeInfo, DiagnosticsAttribute.REPEAT);
                uint repeatCount = 1;
                // A REPEAT that is not an unsigned number gives a count of 0.
                if (repeatString != null)
                    uint.TryParse(repeatString, out repeatCount);
                string endadd = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)ig).NodeInfo, DiagnosticsAttribute.SEC_ADDRESS);

                // The request is sent only when LOGICNODE, REPEAT and SEC_ADDRESS are all present;
                // the next group is requested only from HandleCommunicationResult after an answer
                // for this one.
                if (nodename != null && repeatString != null && endadd != null)
                    HandleRequest.GetConsecutiveValue(nodename, repeatCount, endadd, DiagnosticsResource.AppID, _currentRequestIo);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception);
            }
        }

        /// <summary>
        /// Fills the data in textbox.
        /// </summary>
        protected override void FillData()
        {
            if (IsCollapsed)
            {
                return;
            }

            // Display boxes are collected once, on the first fill, into an array sized by
            // _maxEntry.
            if (DisplayBlocks == null)
            {
                InitializeDisplayBoxes(_maxEntry);
            }

            Values = new string[_maxEntry];
            // Each fill restarts the request chain at the first group.
            _requestcount = 0;
            GetValForAddress( ElementData.IOGroups[0]);
        }
        #endregion

    }
}
