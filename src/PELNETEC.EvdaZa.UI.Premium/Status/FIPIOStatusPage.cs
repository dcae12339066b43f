/*
 * Builds a status page for a fieldbus communication module and keeps it refreshed from the
 * controller. The constructor sets up the layout and header, resolves the base address of the
 * module's system words, then starts the base class's fetch timer. On each fetch, FillData calls
 * SetValue, which sends an LED request and, when an address was found, a request for five words
 * tagged FIPIOActivity. HandleCommunicationResult receives the replies. It writes the five words
 * into the display boxes, updates the LEDs, and refills the listbox with connection points whose
 * status bit is clear. `_fipioAddress` and `_listbox` carry state between these steps.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;
using System.Windows;
using PELNETEC.EvdaZa.Resources.Premium;
using PELNETEC.EvdaZa.UI.Premium.Resources;


namespace PELNETEC.EvdaZa.UI.Premium.Status
{
    public sealed class FIPIOStatusPage : StatusPageBasePremium
    {

        /// <summary>
        /// Stays null until CreateDeviceSpecificDisplay runs. HandleCommunicationResult assigns its
        /// items on every device-level reply.
        /// </summary>
        private ListBox _listbox = null;
        /// <summary>
        /// FetchAddress compares this key with each IO group's module-name attribute to find the
        /// group holding the system words.
        /// </summary>
        public string FIPIOSystemWordKey { get { return "PLC_FIPIO_SYSTEMWORD"; } }

        /// <summary>
        /// Listbox item for one rack address whose status bit was read as 0. The listbox shows
        /// ConnPoint through DisplayMemberPath.
        /// </summary>
        public class ConnectionPoint
        {
            public int DropNumber { get; set; }
            
            /// <summary>
            /// Built on each read from the localized prefix and the number. For example, DropNumber
            /// 5 gives the "Connection_Point" text followed by " 5".
            /// </summary>
            public string ConnPoint
            {
                get
                {
                    return LanguageSpecificResourceLoader.Dictionary["Connection_Point"] + " " + DropNumber;
                }
            }
        }


        public FIPIOStatusPage(ILayoutElement data, string rackNumber) : base(data, rackNumber)
        {

            ElementData = data;
            RackNumber = rackNumber;
            EllipseText = new string[] { "RUN", "I/O" };
            // Falls back to slot "1" when the node carries no "Pos" entry.
            SlotNumber = ((ILayoutDataInfoManupulator)ElementData).NodeInfo.ContainsKey("Pos") ? ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Pos"] : "1";
            DisplayBodyBrush = new Brush[] { CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush, CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush };
            DisplayBodyBorderBrush = null;
            DisplayColumnSeparatorBrush = new Brush[] { new SolidColorBrush(Color.FromArgb(255, 128, 128, 128)) };
            DisplayBodyHeader = null;
            IsHeaderOnTop = null;
            // Also sets the size of the Values array and of the display boxes created in FillData.
            MaxEntries = 16;

            string[] busDrop = DiagnosticsResource.FindBusDropNumber(data);
            // A null second element leaves the drop part out of the header. Otherwise the header
            // reads bus, drop, rack and slot.
            if (busDrop[1] == null)
                HeaderText = ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDrop[0] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber;
            else
                HeaderText = ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Ref"] + " : " + LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDrop[0] + " " + LanguageSpecificResourceLoader.Dictionary["Drop"] + " " + busDrop[1] + " " + LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " + LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber;

            TypeOfDevice = DeviceType.FIPIODevice;
            // Must run before the timer starts, because SetValue sends nothing while
            // `_fipioAddress` is still 0.
            FetchAddress();
            NumOfDisplayBody = 2;
            CreateStatusPage(this);
            DataFetchTimer.Start();

        }

        /// <summary>
        /// Base address of the five activity words. It stays 0 when FetchAddress finds neither
        /// source, and SetValue then requests only the LED state.
        /// </summary>
        private uint _fipioAddress;
        /// <summary>
        /// First uses the offset of the IO group whose module name matches FIPIOSystemWordKey.
        /// Failing that, it takes the first configured layout level that is a fieldbus device and
        /// uses its element address plus 38. For example, an element address of "100" parses as hex
        /// 0x100 (256) and becomes 0x126 (294). Both values are parsed as hexadecimal.
        /// </summary>
        void FetchAddress()
        {
            var fipio = ElementData.IOGroups.FirstOrDefault(t => ((ILayoutDataInfoManupulator)t).NodeInfo[DiagnosticsAttribute.ModuleName.ToString().ToLower()] == FIPIOSystemWordKey);

            if (fipio != null)
            {
                _fipioAddress = uint.Parse(DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)fipio).NodeInfo, DiagnosticsAttribute.Offset), NumberStyles.AllowHexSpecifier);
            }
            else
            {
                foreach (var item in DiagnosticsResource.ConfigData.LayoutLevels)
                {
                    if (GlobalStatusInfo.IsFIPIODevice(DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)item).NodeInfo, DiagnosticsAttribute.DeviceLogicalType)))
                    {
                        _fipioAddress = uint.Parse(DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)item).NodeInfo, DiagnosticsAttribute.ElementAddress), NumberStyles.AllowHexSpecifier);
                        _fipioAddress = _fipioAddress + 38;
                        break;
                    }
                }
            }
        }
        protected override void CreateDeviceSpecificDisplay(Grid currentGrid)
        {
            // Fixed-size list placed at column 3, row 1, spanning two columns and five rows of the
            // page grid. It scrolls vertically only when its items overflow.
            _listbox = new ListBox { Height = 150, Width = 250, };
            _listbox.SetValue(ScrollViewer.VerticalScrollBarVisibilityProperty, ScrollBarVisibility.Auto);
            _listbox.Margin = new Thickness(5, 0, 5, 0);
            _listbox.SetValue(Grid.ColumnProperty, 3);
            _listbox.SetValue(Grid.RowProperty, 1);
            _listbox.SetValue(Grid.ColumnSpanProperty, 2);
            _listbox.SetValue(Grid.RowSpanProperty, 5);
            currentGrid.Children.Add(_listbox);

        }

        protected override void InitializeTextProperty(TextBlock t)
        {

        }


        /// <summary>
        /// Display body 1 gets a single empty label in each of columns 1 to 3. In body 2, column 1
        /// holds the activity heading plus five value captions, and column 2 holds the heading
        /// shown above the listbox. Any other body or column returns null.
        /// </summary>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            switch (displayBodyNum)
            {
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


                case 2: switch (colnum)
                    {
                        case 1:
                            return new string[] {

                    LanguageSpecificResourceLoader.Dictionary["Fipio_Activity"] as String,                
                    LanguageSpecificResourceLoader.Dictionary["MAST_Cycle_Time_(ms)"] + ":",
                    LanguageSpecificResourceLoader.Dictionary["FAST_Cycle_Time_(ms)"] + ":",
                    LanguageSpecificResourceLoader.Dictionary["Sent_Variables"] + ":",
                    LanguageSpecificResourceLoader.Dictionary["Received_Variables"] + ":",
                    LanguageSpecificResourceLoader.Dictionary["Retried_messages"] + ":",
                            };

                        case 2:
                            return new string[] 
                    { 
                         LanguageSpecificResourceLoader.Dictionary["Fipio_Devices_in_Fault"] as String
                    
                        };
                        default:
                            return null;
                    }

                default:
                    return null;
            }
        }


        /// <summary>
        /// Body 1 has no value columns and body 2 has two. Unknown bodies return -1.
        /// </summary>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1:
                    return 0;
                case 2:
                    return 2;
                default:
                    return -1;
            }
        }


        /// <summary>
        /// Only body 2, column 1 has value elements. Its five elements line up with the five words
        /// SetValue requests and the five DisplayBlocks filled on reply.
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

                case 2: switch (colNum)
                    {
                        case 1:
                            return 5;

                        case 2:
                            return 0;
                        default:
                            return -1;
                    }

                default:
                    return -1;
            }
        }

        /// <summary>
        /// Does nothing while the page is collapsed. Replies are told apart by their key: the
        /// FIPIOActivity tag, the global LED tag, or a layout level object.
        /// </summary>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            if (!IsCollapsed)
            {
                if (result.Key.ToString() == DiagnosticsResource.FIPIOActivity)
                {
                    if (result.Value != null)
                    {
                        try
                        {
                            // The five replies come in the order SetValue requested them, so index
                            // i goes to DisplayBlocks[i].
                            int[] values = new int[5];
                            values[0] = int.Parse(result.Value[0].Value);
                            values[1] = int.Parse(result.Value[1].Value);
                            values[2] = int.Parse(result.Value[2].Value);
                            values[3] = int.Parse(result.Value[3].Value);
                            values[4] = int.Parse(result.Value[4].Value);


                            ((TextBox)DisplayBlocks[0]).Text = (values[0] < 0) ? (65536 + values[0]).ToString() : values[0].ToString();
                            ((TextBox)DisplayBlocks[1]).Text = (values[1] < 0) ? (65536 + values[1]).ToString() : values[1].ToString();
                            ((TextBox)DisplayBlocks[2]).Text = (values[2] < 0) ? (65536 + values[2]).ToString() : values[2].ToString();
                            ((TextBox)DisplayBlocks[3]).Text = (values[3] < 0) ? (65536 + values[3]).ToString() : values[3].ToString();
                            ((TextBox)DisplayBlocks[4]).Text = (values[4] < 0) ? (65536 + values[4]).ToString() : values[4].ToString();
                        }
                        catch (Exception ex)
                        {
                            // A non-numeric value or fewer than five entries ends up here. Boxes
                            // written before the failure keep their new text.
                            ExceptionHandler.HandleException(ex);
                        }
                    }
                    // Runs even when the reply is null or parsing failed, so the next activity
                    // request is still scheduled.
                    RestartTimer();


                }
                else if (result.Key.ToString() == DiagnosticsResource.GlobalLEDState)
                {
                    if (result.Value != null)
                    {
                        ProcessLEDRequest(result);
                    }
                    // As with the activity timer, this restarts whether or not the LED reply
                    // carried a value.
                    RestartLEDTimer();
                }
                else if (result.Key != null && result.Key is ILayoutLevel)
                {
                    ILayoutLevel levelData = result.Key as ILayoutLevel;
                    // Only fieldbus device levels with a value are handled here. Other results are
                    // ignored and the listbox keeps its previous items.
                    if (result.Value != null && GlobalStatusInfo.IsFIPIODevice(DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)levelData).NodeInfo, DiagnosticsAttribute.DeviceLogicalType)))
                    {
                        List<ConnectionPoint> connPoints = new List<FIPIOStatusPage.ConnectionPoint>();
                        List<KeyValuePair<string, string>> data = result.Value;
                        // Racks are indexed from 1 here, so `j - 1` selects the matching entry in
                        // LayoutGroupRacks.
                        for (int j = 1; j <= levelData.LayoutGroupRacks.Count; j++)
                        {
                            string addr = DiagnosticsResource.IsAttributePresent(((ILayoutDataInfoManupulator)levelData.LayoutGroupRacks[j - 1]).NodeInfo, DiagnosticsAttribute.Adrr);
                            int temp;
                            if (addr != null && Int32.TryParse(addr, out temp) && temp >= 0 && temp / 16 < data.Count)
                            {
                                // For example, address 37 reads word 2, bit 5. Racks whose word
                                // is missing from the reply or not numeric are skipped.
                                string statusVar = data[temp / 16].Value;
                                // Bits are counted from the least significant end of the word. For
                                // example, a word value of 0xFFDF has bit 5 clear, so address 37
                                // is listed.
                                int shiftByNum = temp % 16;
                                int statuVarChanged;
                                if (int.TryParse(statusVar, out statuVarChanged) && ((statuVarChanged >> shiftByNum) & 1) == 0)
                                {
                                    // Parses the same text that TryParse has already accepted, so
                                    // this cannot fail here.
                                    connPoints.Add(new ConnectionPoint() { DropNumber = int.Parse(addr) });
                                }
                            }
                        }
                        // Replaces the previous list with a new one, so racks whose bit is now set
                        // drop out of the display.
                        _listbox.ItemsSource = connPoints;
                        _listbox.DisplayMemberPath = "ConnPoint";
                    }
                }
            }
        }
        /// <summary>
        /// Called once per fetch cycle. The LED request is sent even when no base address is known.
        /// </summary>
        private void SetValue()
        {
            SendLEDRequest();
            if (_fipioAddress != 0)
            {
                // Records one outstanding request for the base class before the activity words are
                // asked for.
                RequestCounter = 1;
                List<string> fipiovariables = new List<string>();
                // Addresses are sent as eight-digit hex text. Base 0x126 gives "00000126",
                // "00000128", "0000012C", "0000012E" and "00000130" for the five offsets.
                fipiovariables.Add(_fipioAddress.ToString("X8"));
                fipiovariables.Add((_fipioAddress + 2).ToString("X8"));
                fipiovariables.Add((_fipioAddress + 6).ToString("X8"));
                fipiovariables.Add((_fipioAddress + 8).ToString("X8"));
                fipiovariables.Add((_fipioAddress + 10).ToString("X8"));
                // A single WORD entry is passed as the format for all five addresses.
                List<string> fipioformatSpec = new List<string> { DataType.WORD.ToString() };
                // The FIPIOActivity tag comes back as the result key, which routes the reply to
                // the first branch of HandleCommunicationResult.
                HandleRequest.GetMultipleValues(fipiovariables, fipioformatSpec, DiagnosticsResource.AppID, DiagnosticsResource.FIPIOActivity);
            }
        }


        /// <summary>
        /// Skipped while collapsed. The display boxes are created only on the first visible fetch,
        /// while Values is reallocated with MaxEntries slots on every fetch.
        /// </summary>
        protected override void FillData()
        {
            if (!IsCollapsed)
            {
                if (DisplayBlocks == null)
                {
                    InitializeDisplayBoxes(MaxEntries);
                }
                Values = new string[MaxEntries];
                SetValue();
            }
        }
    }
}
