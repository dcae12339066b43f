/*
 * Shows a live status page for a digital module whose channels are inputs, outputs or both, as
 * read from the layout element's IO groups. The constructor classifies the module and reads
 * channel counts, first channel numbers and hex offsets before the base class builds the page,
 * because the label, column and row callbacks depend on those values. On each FillData tick the
 * page collects its channel text blocks, status text blocks and black rectangles from the visual
 * tree on first use, then requests EBOOL values for the address lists, tagging each request with a
 * DigitalEnum name. HandleCommunicationResult routes replies by that tag, decodes each value's
 * bits into colours, "F", "E" or "FB" marks and tooltips, then restarts the timer. LED state is
 * requested and handled only for modules without the KEYED attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UI.M340.Resources;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.UI.Common;
using System.Windows.Shapes;
using PELNETEC.EvdaZa.Resources.M340;
using PELNETEC.EvdaZa.Communication;
using CommonResources = PELNETEC.EvdaZa.UI.Common.Resources;

namespace PELNETEC.EvdaZa.UI.M340.Status
{
    public sealed class DigitalStatusPage : StatusPageBaseM340
    {
        /// <summary>
        /// Set by FindInOutIdentification; decides the number of display bodies, which counts feed
        /// labels and rows, and which requests FillData sends.
        /// </summary>
        private DigitalEnum inOutIdentificationEnum;
        /// <summary>
        /// Hex OFFSET of the T_DIS_IN group, plus one when the group is KEYED; stays 0 when that
        /// group is absent.
        /// </summary>
        private long inputAddress;
        private long outputAddress;
        /// <summary>
        /// Channel counts from the REPEAT attribute; 0 when the matching T_DIS group is missing, so
        /// that side adds no labels, rows or array slots.
        /// </summary>
        private int inputModuleRepeatCount;
        private int outputModuleRepeatCount;
        /// <summary>
        /// FIRST_PORT of each group, the first channel number shown as a column label.
        /// </summary>
        private int startingINchannelNumber;
        private int startingOuTchannelNumber;
        /// <summary>
        /// Next free slot in DigitalDisplayBlock2 while the visual tree is walked. It is a field,
        /// unlike the block-1 counter, which is passed by ref.
        /// </summary>
        private int countForDBlock2;
        /// <summary>
        /// True when either T_DIS group has a KEYED attribute; FillData and
        /// HandleCommunicationResult then skip LED requests and LED replies.
        /// </summary>
        private bool isQuantumERIOModule; 
        /// <summary>
        /// Eight-digit hex addresses, one per channel. Reply values are read in this same order, so
        /// position j in a reply is channel j of that side.
        /// </summary>
        private List<string> inputAddressList;
        private List<string> outputAddressList;
        /// <summary>
        /// Constructor of DigitalStatusPage. It initializes member variables of DigitalStatusPage.
        /// </summary>
        /// <param name="data">data to create digital display status page dynamically.</param>
        public DigitalStatusPage(ILayoutElement data, string rackNumber)
            : base(data, rackNumber)
        {
            TypeOfDevice = DeviceType.Digital;
            this.ElementData = data;
            this.RackNumber = rackNumber;
            // Falls back to slot "1" when NodeInfo has no "Pos" entry.
            SlotNumber = this.ElementData.NodeInfo.ContainsKey("Pos") ? this.ElementData.NodeInfo["Pos"] : "1";
            EllipseText = new string[] { "RUN", "ERR", "I/O" };
            DisplayColumnSeparatorBrush = new Brush[] { new SolidColorBrush(Color.FromArgb(255, 146, 134, 134)) };

            // Has to run before NumOfDisplayBody and CreateStatusPage, since it sets the enum,
            // counts and DisplayBodyHeader they rely on.
            FindInOutIdentification();
            // A mixed module gets three bodies (body 2 inputs, body 3 outputs); the others get
            // two, body 2 holding whichever side exists.
            NumOfDisplayBody = inOutIdentificationEnum == DigitalEnum.M340DigitalMixed ? 3 : 2;
            IsHeaderOnTop = new bool[] { false, true, true };
            DisplayBodyBrush = new Brush[] { CommonResourceLoader.Dictionary["BlackBrush"] as Brush, CommonResourceLoader.Dictionary["DigitalDisplayBrush"] as Brush };
            // Size of the Values array that FillData recreates on every tick.
            MaxEntries = 32;
            string[] busDropNumber = DiagnosticsResource.FindBusDropNumber(data);
            // Builds "Ref : Bus b [Drop d] Rack r Slot s" from localized words. The Drop part is
            // added only when FindBusDropNumber returns a second entry; for example {"2", null}
            // gives "Ref : Bus 2 Rack 0 Slot 3".
            HeaderText = (busDropNumber[1] == null) ? (ElementData.NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumber[0] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber) :
                (ElementData.NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumber[0] + " " + LanguageSpecificResourceLoader.Dictionary["Drop"] + " " + busDropNumber[1] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber);
            // The page is built before the timer starts, so FillData never runs against a page
            // that has no content.
            CreateStatusPage(this);
            DataFetchTimer.Start();
          
        }

        /// <summary>
        /// This method is used to find digital display status page is whether output or input module.
        /// </summary>
        private void FindInOutIdentification()
        {
            // Any IN or OUT group whose function is not CH_NAME counts; only whether such a group
            // exists is used here.
            ILayoutIOGroup inputGroup = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[DiagnosticsAttribute.PSM_FUNCT.ToString().ToLower()] != "CH_NAME" && t.NodeInfo[DiagnosticsAttribute.DIRECTION.ToString().ToLower()] == "IN");
            ILayoutIOGroup outputGroup = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[DiagnosticsAttribute.PSM_FUNCT.ToString().ToLower()] != "CH_NAME" && t.NodeInfo[DiagnosticsAttribute.DIRECTION.ToString().ToLower()] == "OUT");

            // When neither direction is found, the module is still treated as output.
            if (inputGroup != null && outputGroup != null)
                inOutIdentificationEnum = DigitalEnum.M340DigitalMixed;
            else if (inputGroup != null)
                inOutIdentificationEnum = DigitalEnum.M340DigitalInput;
            else
                inOutIdentificationEnum = DigitalEnum.M340DigitalOutput;

            // Only the T_DIS_IN group supplies the counts and offset. Without it, inputAddressList
            // stays null.
            ILayoutIOGroup group = ElementData.IOGroups.FirstOrDefault(
                      t => t.NodeInfo[DiagnosticsAttribute.PSM_FUNCT.ToString().ToLower()] == "T_DIS_IN" && t.NodeInfo[DiagnosticsAttribute.DIRECTION.ToString().ToLower()] == "IN");

            if (group != null)
            {
                inputModuleRepeatCount = Convert.ToInt32(DiagnosticsResource.IsAttributePresent(group.NodeInfo, DiagnosticsAttribute.REPEAT));
                startingINchannelNumber = Convert.ToInt32(DiagnosticsResource.IsAttributePresent(group.NodeInfo, DiagnosticsAttribute.FIRST_PORT));
                // OFFSET is read as plain hex digits; AllowHexSpecifier does not accept a "0x"
                // prefix.
                inputAddress = long.Parse(DiagnosticsResource.IsAttributePresent(group.NodeInfo, DiagnosticsAttribute.OFFSET), System.Globalization.NumberStyles.AllowHexSpecifier);
                // With KEYED, channels start one past the offset and sit two apart. Offset "10"
                // with REPEAT 3 gives 0x11, 0x13 and 0x15; without KEYED it gives 0x10, 0x11 and
                // 0x12.
                if (!string.IsNullOrEmpty(DiagnosticsResource.IsAttributePresent(group.NodeInfo, DiagnosticsAttribute.KEYED)))
                {
                    isQuantumERIOModule = true;
                    inputAddress++;
                    inputAddressList = CreateAddressList(inputModuleRepeatCount, inputAddress, 2);
                }
                else
                {
                    inputAddressList = CreateAddressList(inputModuleRepeatCount, inputAddress, 1);
                }                
            }

            ILayoutIOGroup outputGroup2 = ElementData.IOGroups.FirstOrDefault(
                t => t.NodeInfo[DiagnosticsAttribute.PSM_FUNCT.ToString().ToLower()] == "T_DIS_OUT" && t.NodeInfo[DiagnosticsAttribute.DIRECTION.ToString().ToLower()] == "OUT");
            // Same reading as for inputs, applied to the T_DIS_OUT group.
            if (outputGroup2 != null)
            {
                outputModuleRepeatCount = Convert.ToInt32(DiagnosticsResource.IsAttributePresent(outputGroup2.NodeInfo, DiagnosticsAttribute.REPEAT));
                startingOuTchannelNumber = Convert.ToInt32(DiagnosticsResource.IsAttributePresent(outputGroup2.NodeInfo, DiagnosticsAttribute.FIRST_PORT));
                outputAddress = long.Parse(DiagnosticsResource.IsAttributePresent(outputGroup2.NodeInfo, DiagnosticsAttribute.OFFSET), System.Globalization.NumberStyles.AllowHexSpecifier);
                if (!string.IsNullOrEmpty(DiagnosticsResource.IsAttributePresent(outputGroup2.NodeInfo, DiagnosticsAttribute.KEYED)))
                {
                    isQuantumERIOModule = true;
                    outputAddress++;
                    outputAddressList = CreateAddressList(outputModuleRepeatCount, outputAddress, 2);
                }
                else
                {
                    outputAddressList = CreateAddressList(outputModuleRepeatCount, outputAddress, 1);
                }                
            }

		// Entry 0 is null for body 1; the later entries label the bodies in the order GetLabels
		// and GetNumOfRowsInDisplayBody use them.
		switch (inOutIdentificationEnum)
		{
			case DigitalEnum.M340DigitalMixed:
				DisplayBodyHeader = new string[] { null, LanguageSpecificResourceLoader.Dictionary["Input_Module"].ToString(),	LanguageSpecificResourceLoader.Dictionary["Output_Module"].ToString() };
				break;
			case DigitalEnum.M340DigitalInput:
				DisplayBodyHeader = new string[] { null, LanguageSpecificResourceLoader.Dictionary["Input_Module"].ToString() };
				break;
			
			default:
				DisplayBodyHeader = new string[] { null, LanguageSpecificResourceLoader.Dictionary["Output_Module"].ToString() };
				break;
		}
        }
        
        /// <summary>
        /// This method will create the address list for input and output module based on input parameters.
        /// </summary>
        /// <param name="repeatCount">it is the total number of channels</param>
        /// <param name="address">this is the address offset from where input is started.</param>
        /// <param name="addOffset">indicates the +offset with respect to address</param>
        /// <returns></returns>
        private static List<string> CreateAddressList(int repeatCount, long address, int addOffset)
        {
            List<string> list = new List<string>();
            // Address i is address + i * addOffset, written as eight upper-case hex digits (27
            // becomes "0000001B"). A count of 0 or less yields an empty list.
            for (int i = 0; i < repeatCount; i++)
                list.Add((address + i * addOffset).ToString("X8"));
            return list;
        }		

        /// <summary>
        /// method to initialize the font  & color of data displayed .
        /// </summary>
        /// <param name="t" type="TextBlock">Gets TextBlock</param>
        protected override void InitializeTextProperty(TextBlock t)
        {
            // Channel labels are drawn bold in a fixed dark green; SetDisplayBlocks recolours them
            // once values arrive.
            t.Foreground = new SolidColorBrush(Color.FromArgb(255, 44, 92, 43));
            t.FontWeight = FontWeights.Bold;

        }

        /// <summary>
        /// Gets column labels
        /// </summary>
        /// <param name="colnum"></param>
        /// <param name="displayBodyNum"></param>
        /// <returns></returns>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            // colnum is not used; every call returns the whole label run for the chosen body.
            int n, i;
            if (inOutIdentificationEnum == DigitalEnum.M340DigitalMixed)
            {
                // In a mixed module body 2 is the input side and any other body number the output
                // side.
                i = displayBodyNum == 2 ? startingINchannelNumber : startingOuTchannelNumber;
                n = displayBodyNum == 2 ? i + inputModuleRepeatCount : i + outputModuleRepeatCount;
            }
            else
            {
                i = inOutIdentificationEnum == DigitalEnum.M340DigitalInput ? startingINchannelNumber : startingOuTchannelNumber;
                n = inOutIdentificationEnum == DigitalEnum.M340DigitalInput ? i + inputModuleRepeatCount : i + outputModuleRepeatCount;
            }
            // Example: FIRST_PORT 0 and REPEAT 16 give "00" through "15"; FIRST_PORT 8 and REPEAT
            // 8 give "08" through "15".
            string[] temp = new string[n - i];
            for (int j = 0; j < n - i; j++)
            {
                temp[j] = GetBitsNumber(i);
                i++;
            }
            return temp;
        }

        /// <summary>
        /// method to convert channel number to string.
        /// A single-digit number gets a leading zero (00, 01, ...), other numbers are returned as they are.
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private static string GetBitsNumber(int number)
        {
            var temp = number.ToString();
            return (temp.Length == 1) ? "0" + temp : temp;
        }

        /// <summary>
        /// method to return the number of columns in display body based on display body number.
        /// </summary>
        /// <param name="displayBodyNum">index of displey body</param>
        /// <returns>no. of columns in display body</returns>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            // Body 1 gets three columns; channel bodies get eight, one per channel in a row.
            return displayBodyNum == 1 ? 3 : 8;
           
        }

        /// <summary>
        /// method to get number of elements in each column
        /// </summary>
        /// <param name="colNum"></param>
        /// <param name="displayBodyNum"></param>
        /// <returns>no. of elements in each column</returns>
        protected override int GetNumOfElementInColumn(int colNum, int displayBodyNum)
        {
            // Every column in every body holds eight elements.
            return 8;
        }

        /// <summary>
        /// Gets the number of rows in display Body
        /// </summary>
        /// <param name="displayBodyNum"></param>
        /// <returns></returns>
        protected override int GetNumOfRowsInDisplayBody(int displayBodyNum)
        {
            // Rows are the count divided by eight with the remainder dropped; 32 inputs give 4
            // rows and 12 give 1.
            if (inOutIdentificationEnum == DigitalEnum.M340DigitalMixed && displayBodyNum == 2)
            {
                return inputModuleRepeatCount / 8;
            }
            if (inOutIdentificationEnum == DigitalEnum.M340DigitalInput && displayBodyNum == 2)
            {
                return inputModuleRepeatCount / 8;
            }
                
            // Covers body 3 of a mixed module, body 2 of an output-only module, and body 1.
            return outputModuleRepeatCount / 8;
        }

        /// <summary>
        /// method to initialize display-box of values for non-ellipse status page. This method will store the loaded xaml elements into the
        /// channel text blocks, the status text blocks and the rectangles. Occurrence of each Element has been checked by its name.
        /// These collections are sized by the total number of channels that need to be displayed.
        /// </summary>
        /// <param name="maxEntry">channels per module</param>
        protected override void InitializeDisplayBoxes(int maxEntry)
        {
            // Passed by ref through the recursion, so DigitalDisplayBlock1 fills in visual-tree
            // order and its index is the channel index used by HandleCommunicationResult.
            int countforDBlock1 = 0;
            // Inputs take indices 0 to inputCount-1 and outputs follow. Block 2 holds two slots
            // per channel: the error slot, then the forcing slot.
            DigitalDisplayBlock1 = new TextBlock[inputModuleRepeatCount + outputModuleRepeatCount];
            DigitalDisplayBlock2 = new TextBlock[(inputModuleRepeatCount + outputModuleRepeatCount) * 2];//Necessary to provide forcing and Error status
            DigitalRectangle = new List<Rectangle>(inputModuleRepeatCount + outputModuleRepeatCount);
            var contents = Content as Panel;
            // Content has to be a Panel here, since its Children are enumerated directly.
            foreach (FrameworkElement element in contents.Children)
            {                
                AddControlsToArray(element, ref countforDBlock1);      
            }          
        }
        /// <summary>
        /// Sorts each element: numeric text blocks become channel labels, "E" and "F" text blocks
        /// become status slots, "blackRect" rectangles become channel rectangles, and "LEDHeader"
        /// elements are hidden on ZENOUI. Anything not taken may still be descended into.
        /// </summary>
        private void AddControlsToArray(FrameworkElement elem, ref int countforDBlock1)
        {
            if (elem is TextBlock)
            {
                var block = elem as TextBlock;
                int value;
                // Any text that parses as an integer counts as a channel label, such as the
                // "00"-style labels from GetLabels.
                if (int.TryParse(block.Text, out value))
                {
                    DigitalDisplayBlock1[countforDBlock1++] = elem;
                    return;
                }
                // The "E" and "F" placeholders are cleared and stored in tree order.
                // SetDisplayBlocks reads the even slot of each pair as error and the odd slot as
                // forcing, so each channel's "E" must come before its "F".
                if(block.Text == "E" || block.Text == "F"){
                    block.Text = string.Empty;
                    DigitalDisplayBlock2[countForDBlock2++] = elem;
                    return;
                }

            }
            else if ((elem is Rectangle))
            {
                // Rectangles are stored in tree order, and SetDisplayBlocks indexes them by the
                // same channel index as the labels.
                if (elem.Name.Contains("blackRect"))//Only black rectangles is required for digital color 
                {
                    DigitalRectangle.Add(elem as Rectangle);
                    return;
                }
            }
            else
            {
                if ((elem.Name.Contains("LEDHeader")) && (DiagnosticsResource.GetPlatform() == UIElementFamily.ZENOUI))
                {
                    elem.Visibility = Visibility.Collapsed;
                    return;
                }
            }

            // Descends only when the element's immediate base type is Panel or ContentControl. A
            // Grid qualifies; a Button, derived through ButtonBase, does not.
            if ((elem.GetType().BaseType == typeof(Panel)) || (elem.GetType().BaseType == typeof(ContentControl)))
                RepeatInitializeDisplayBox(elem, ref countforDBlock1);
            
        }
        protected override void RepeatInitializeDisplayBox(FrameworkElement parent, ref int count)
        {

            // A Panel has every child visited; otherwise the ContentControl's single content is
            // visited when it is a FrameworkElement.
            if (parent.GetType().BaseType == typeof(Panel))
            {
                var panel = parent as Panel;
                foreach (FrameworkElement element in panel.Children)
                {
                    AddControlsToArray(element, ref count);
                }
            }
            else
            {
                var control = parent as ContentControl;
                var ctrlContents = control.Content as FrameworkElement;
                if (ctrlContents != null)
                    AddControlsToArray(ctrlContents, ref count);
            }
        }

        /// <summary>
        /// Method to process response
        /// </summary>
        /// <param name="result"></param>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            // While collapsed, replies are dropped and no timer is restarted.
            if (this.IsCollapsed)
                return;
            // The key is the tag string passed to GetMultipleValues, so input and output replies
            // are told apart by the DigitalEnum name.
            if (!string.IsNullOrEmpty(result.Key.ToString()) && result.Key.ToString() == DigitalEnum.M340DigitalInput.ToString())
            {
                if (result.Value != null)
                {
                    try
                    {
                        int statusTextBlockIndex = 0;
                        for (int i = 0, n = i + inputModuleRepeatCount, j = 0; i < n; i++)
                        {
                            // A value that fails to parse, or a reply shorter than the channel
                            // count, throws and is handled below; channels already set keep their
                            // update.
                            int value = (int.Parse(result.Value[j++].Value));
                            SetDisplayBlocks(i, value, ref statusTextBlockIndex);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }
                }
                // Restarted after the try block, so polling continues even after an exception or a
                // null reply.
                RestartTimer();
            }
            else if (!string.IsNullOrEmpty(result.Key.ToString()) && result.Key.ToString() == DigitalEnum.M340DigitalOutput.ToString())
            {
                if (result.Value != null)
                {
                    try
                    {
                        // Output channels follow the inputs in both arrays. With 16 inputs, output
                        // channel 0 uses label slot 16 and status slots 32 and 33.
                        int statusTextBlockIndex = inputModuleRepeatCount * 2;
                        for (int i = inputModuleRepeatCount, n = i + outputModuleRepeatCount, j = 0; i < n; i++)
                        {
                            int value = (int.Parse(result.Value[j++].Value));
                            SetDisplayBlocks(i, value, ref statusTextBlockIndex);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.HandleException(ex);
                    }
                }
                RestartTimer();
            }
            else if (result.Key.ToString() == DiagnosticsResource.GlobalLEDState&&!isQuantumERIOModule)
            {                
                if (result.Value != null)
                {
                    ProcessLEDRequest(result);
                }
                RestartLEDTimer();
            }
        }

        private void CreateWebRequestForInputModule()
        {
            // The DigitalEnum name is sent as the request tag and comes back as result.Key.
            HandleRequest.GetMultipleValues(inputAddressList, new List<string> { "EBOOL" }, DiagnosticsResource.AppID, DigitalEnum.M340DigitalInput.ToString());
        }
        private void CreateWebRequestForOuputModule()
        {
            HandleRequest.GetMultipleValues(outputAddressList, new List<string> { "EBOOL" }, DiagnosticsResource.AppID, DigitalEnum.M340DigitalOutput.ToString());
        }

        /// <summary>        
        /// Method to fetch the status response, such as input  and output variables attached to a module.
        /// If request is made for Module or Device , all the variables will be fetched.
        /// </summary>
        protected override void FillData()
        {
            if (IsCollapsed)
                return;
            // The display arrays are collected once, on the first tick where both are still null.
            if (DigitalDisplayBlock1 == null && DigitalDisplayBlock2 == null)
            {
                InitializeDisplayBoxes(MaxEntries);
                if (DigitalDisplayBlock2 != null)
                {
                    // Status marks start light green; SetDisplayBlocks later sets the "F" colour
                    // again and turns "E" and "FB" red.
                    foreach (var element in DigitalDisplayBlock2.Where(element => (element != null && element.GetType() == typeof(TextBlock))))
                    {
                        ((TextBlock)element).Foreground = CommonResources.CommonResourceLoader.Dictionary["LightGreenStyle"] as Brush;
                    }
                }
            }           
            // Values is recreated with MaxEntries slots on every tick.
            Values = new string[MaxEntries];
            if (!isQuantumERIOModule)
            {
                SendLEDRequest();
            }
            switch (inOutIdentificationEnum)
            {
                case DigitalEnum.M340DigitalMixed:
                    // RequestCounter is set only for a mixed module, where two replies are
                    // expected for one tick.
                    RequestCounter = 2;
                    CreateWebRequestForInputModule();
                    CreateWebRequestForOuputModule();
                    break;
                case DigitalEnum.M340DigitalInput:
                    CreateWebRequestForInputModule();
                    break;
                case DigitalEnum.M340DigitalOutput:
                // Output and any other value send only the output request.
                default:
                    CreateWebRequestForOuputModule();
                    break;

            }
        }
        /// <summary>
        /// Decodes one channel value: bit 0 is on/off, bit 2 is forced, bit 7 is error and bit 3 is
        /// "FB". Example: 133 (0x85) gives ON, "F" and "E"; 9 gives ON, no "F" and "FB".
        /// </summary>
        private void SetDisplayBlocks(int channelLEDIndex, int value, ref int statusTextBlockIndex)
        {
            var name = default(string);
            var forcingDesc = default(string);
            var status = default(string);
            TextBlock textBlock1 = null;
            // Either test passes for any non-null entry.
            if (DigitalDisplayBlock1[channelLEDIndex] != null || DigitalDisplayBlock1[channelLEDIndex] is TextBlock)
            {
                textBlock1 = DigitalDisplayBlock1[channelLEDIndex] as TextBlock;
                // The variable name is picked by the channel index, the same index used for the
                // label and the rectangle.
                name = VariableNamesList() != null ? VariableNamesList()[channelLEDIndex] : string.Empty;
                
                // An odd value lights the label bold light green and reports ON; an even value
                // dims it to normal weight and reports OFF.
                int LSB = value & 1;

                if (LSB == 1)
                {
                    textBlock1.Foreground = CommonResources.CommonResourceLoader.Dictionary["DigitalLightGreenStyle"] as Brush;
                    textBlock1.FontWeight = FontWeights.Bold;
                    status = LanguageSpecificResourceLoader.Dictionary["ON"].ToString();
                }
                else
                {
                    textBlock1.Foreground = CommonResources.CommonResourceLoader.Dictionary["DigitalThickGreenStyle"] as Brush;
                    textBlock1.FontWeight = FontWeights.Normal;
                    status = LanguageSpecificResourceLoader.Dictionary["OFF"].ToString();

                }
            }
            else
            {
                return;
            }
            // Only the error slot is checked; the forcing slot at index+1 is guarded by the null
            // check after the cast.
            if (DigitalDisplayBlock2[statusTextBlockIndex] != null && DigitalDisplayBlock2[statusTextBlockIndex] is TextBlock)
            {
                TextBlock textBlock2 = DigitalDisplayBlock2[statusTextBlockIndex + 1] as TextBlock;
                // Bit 2 set shows "F" and reports Forced; otherwise the slot is cleared and
                // reports NotForced.
                if (((value >> 2) & 1) == 1)
                {
                    if (textBlock2 != null)
                    {
                        textBlock2.Text = "F";
                        textBlock2.Foreground = CommonResources.CommonResourceLoader.Dictionary["DigitalLightGreenStyle"] as Brush;
                        forcingDesc = LanguageSpecificResourceLoader.Dictionary["Forced"].ToString();
                    }
                }
                else
                {
                    if (textBlock2 != null)
                    {
                        textBlock2.Text = string.Empty;
                        forcingDesc = LanguageSpecificResourceLoader.Dictionary["NotForced"].ToString();
                    }
                }

               
                TextBlock textErrorstatus = DigitalDisplayBlock2[statusTextBlockIndex] as TextBlock;

                // Bit 7 wins over bit 3, so a value with both set shows "E" and not "FB".
                if (((value >> 7) & 1) == 1)
                {
                    if (textErrorstatus != null)
                    {
                        textErrorstatus.Text = "E";
                        textErrorstatus.HorizontalAlignment = HorizontalAlignment.Left;
                        textErrorstatus.Foreground = CommonResources.CommonResourceLoader.Dictionary["RedLEDStyle"] as Brush;
                    }
                }

                else if (((value >> 3) & 1) == 1)
                {
                    if (textErrorstatus != null)
                    {
                        textErrorstatus.Text = "FB";
                        textErrorstatus.HorizontalAlignment = HorizontalAlignment.Left;
                        textErrorstatus.Foreground = CommonResources.CommonResourceLoader.Dictionary["RedLEDStyle"] as Brush;
                    }

                }

                else
                {
                    if (textErrorstatus != null)
                        textErrorstatus.Text = string.Empty;
                }

            }
            // Moves to the next error/forcing pair for the next channel.
            statusTextBlockIndex += 2;           
            if (textBlock1 != null)
            textBlock1.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(Utility.GetVariableNameTooltipString(name, string.Empty, forcingDesc, status, true), textBlock1.GetValue(ToolTipService.ToolTipProperty) as ToolTip));
            // The rectangle at the same channel index gets the same name, forcing and ON/OFF
            // tooltip as the label.
            DigitalRectangle[channelLEDIndex].SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(Utility.GetVariableNameTooltipString(name, string.Empty, forcingDesc, status, true), DigitalRectangle[channelLEDIndex].GetValue(ToolTipService.ToolTipProperty) as ToolTip));
        }
    }
}
