/*
 * Shows a rack module's fault flags as Yes or No text boxes and two 32-slot rows of round
 * indicators, bus A and bus B, each slot coloured by its configured and error bits. The
 * constructor sets the page layout, builds the header, reads addresses and fixed values from the
 * element's IO groups, builds the page and starts the data timer. FillData sends an LED request
 * and then either an IO exchange or two direct reads. HandleCommunicationResult dispatches each
 * reply on its key and restarts the matching timer. The ASI reply needs the ellipse arrays that
 * CreateDeviceSpecificDisplay fills.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UI.M340.Resources;
using PELNETEC.EvdaZa.UIAbstraction;
using System.Runtime;
using CommonDiagnosticsResource = PELNETEC.EvdaZa.Common.DiagnosticsResource;
using CommonResources = PELNETEC.EvdaZa.UI.M340.Resources.CommonResourceLoader;
using ResourceLoader = PELNETEC.EvdaZa.Resources.M340.LanguageSpecificResourceLoader;
#endregion

namespace PELNETEC.EvdaZa.UI.M340.Status
{
    public sealed class ASIPage : StatusPageBaseM340
    {
        #region Private Members

        /// <summary>
        /// Bus A indicators, one per slot, where the array index is the slot number (0–31);
        /// CreateBusEllipses fills it, and the reply handlers recolour it.
        /// </summary>
        private Ellipse[] _busAEllipses;
        private Ellipse[] _busBEllipses;
        /// <summary>
        /// Type names compared against each IO group's type attribute in FetchAddress.
        /// </summary>
        private string _genericKey;
        private string _asiBmxExpKey;
        private string _asiBmxImpKey;
        private string _asiBmxlpsaKey;
        private string _asiBmxlpsbKey;
        private string _asiKw69Key;
        /// <summary>
        /// Base addresses parsed as hex; each stays 0 when no IO group of its type exists, and
        /// FillData treats a zero import or export address as not configured.
        /// </summary>
        private long _genericAddress;
        private long _asiBmxExpAddress;
        private long _asiBmxImpAddress;
        /// <summary>
        /// Bit masks read once in FetchAddress and never refreshed; the LPS A/B masks mark which of
        /// the 32 slots on each bus are configured.
        /// </summary>
        private long _asiKw69Value;
        private long _asiBmxlpsaValue;
        private long _asiBmxlpsbValue;

        #endregion

        #region Constructor

        /// <summary>
        /// Layout settings must be in place before CreateStatusPage builds the page from them, and
        /// the timer starts last, once addresses and controls exist.
        /// </summary>
        public ASIPage(ILayoutElement data, string rackNumber)
            : base(data, rackNumber)
        {
            base.ElementData = data;
            base.RackNumber = rackNumber;
            // Fourteen slots size both the display boxes and the Values array; the reply handlers
            // write boxes 0 to 9.
            base.MaxEntries = 14;
            // One background brush per display body; four entries to match NumOfDisplayBody.
            base.DisplayBodyBrush = new Brush[4]
               {
               CommonResources.Dictionary["BlackBrush"] as Brush,
               CommonResources.Dictionary["StatusBodyBackground"] as Brush,
               CommonResources.Dictionary["StatusBodyBackground"] as Brush,
               CommonResources.Dictionary["StatusBodyBackground"] as Brush
               };
            base.TypeOfDevice = DeviceType.ASIPage;
            base.DisplayBodyBorderBrush = null;
            base.DisplayColumnSeparatorBrush = new Brush[3];
            base.DisplayBodyHeader = null;
            base.IsHeaderOnTop = new bool[2];

            StringBuilder headerTextBuilder = new StringBuilder();
            // Element 1 is null when the bus has no drop. For example {"2", null} gives "2", while
            // {"2", "3"} gives "2", the Drop text and "3".
            var busDetail = CommonDiagnosticsResource.FindBusDropNumber(data);
            var busDropNumber = busDetail[1] == null
                                    ? busDetail[0] //Ref X - Bus Y  Rack x  Slot z 
                                    : busDetail[0] + " " + ResourceLoader.Dictionary["Drop"] + " " + busDetail[1];

            // Builds "Ref : Bus … Rack … Slot " and leaves the slot number to be appended only
            // when the element carries a position.
            headerTextBuilder.Append(ElementData.NodeInfo["Ref"] + " : " + ResourceLoader.Dictionary["Bus"] + " " + busDropNumber + " " + ResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " + ResourceLoader.Dictionary["Slot"] + " ");

            if (data.NodeInfo.ContainsKey("Pos"))
                headerTextBuilder.Append(data.NodeInfo["Pos"]);

            HeaderText = headerTextBuilder.ToString();


            base.NumOfDisplayBody = 4;


            base.EllipseText = new[] { "RUN", "ERR", "I/O" };
            // Must run before DataFetchTimer starts, or FillData would see zero addresses and skip
            // the status reads.
            FetchAddress();//collect base addresses of all API functions


            CreateStatusPage(this);

            DataFetchTimer.Start();

        }

        /// <summary>
        /// Each lookup takes the first IO group whose type attribute equals the key; if none
        /// matches, the field keeps its previous value, which is 0 on the first call.
        /// </summary>
        private void FetchAddress()
        {
            _genericKey = "T_GEN_MOD";
            _asiBmxImpKey = "T_COM_ASI_BMX_IMP";
            _asiBmxExpKey = "T_COM_ASI_BMX_EXP";
            _asiKw69Key = "T_COM_ASI_KW69";
            _asiBmxlpsaKey = "T_COM_ASI_LPS_A";
            _asiBmxlpsbKey = "T_COM_ASI_LPS_B";

            var ioGroup = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[DiagnosticsAttribute.Type.ToString().ToLower()] == _genericKey);
            if (ioGroup != null)
            {
                // Addresses are hex text, so "1A0" becomes 416.
                _genericAddress = long.Parse(DiagnosticsResource.IsAttributePresent(ioGroup.NodeInfo, DiagnosticsAttribute.Addr), NumberStyles.AllowHexSpecifier);
            }

            ioGroup = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[DiagnosticsAttribute.Type.ToString().ToLower()] == _asiBmxImpKey);
            if (ioGroup != null)
            {
                _asiBmxImpAddress = long.Parse(DiagnosticsResource.IsAttributePresent(ioGroup.NodeInfo, DiagnosticsAttribute.Addr), NumberStyles.AllowHexSpecifier);
            }

            ioGroup = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[DiagnosticsAttribute.Type.ToString().ToLower()] == _asiBmxExpKey);
            if (ioGroup != null)
            {
                _asiBmxExpAddress = long.Parse(DiagnosticsResource.IsAttributePresent(ioGroup.NodeInfo, DiagnosticsAttribute.Addr), NumberStyles.AllowHexSpecifier);
            }

            ioGroup = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[DiagnosticsAttribute.Type.ToString().ToLower()] == _asiKw69Key);
            if (ioGroup != null)
            {
                _asiKw69Value = long.Parse(DiagnosticsResource.IsAttributePresent(ioGroup.NodeInfo, DiagnosticsAttribute.Value), NumberStyles.AllowHexSpecifier);
            }

            ioGroup = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[DiagnosticsAttribute.Type.ToString().ToLower()] == _asiBmxlpsaKey);
            if (ioGroup != null)
            {
                // Unlike the KW69 value and the addresses, the LPS masks are parsed as decimal, so
                // "65535" means bits 0–15 set.
                _asiBmxlpsaValue = long.Parse(DiagnosticsResource.IsAttributePresent(ioGroup.NodeInfo, DiagnosticsAttribute.Value));
            }

            ioGroup = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo[DiagnosticsAttribute.Type.ToString().ToLower()] == _asiBmxlpsbKey);
            if (ioGroup != null)
            {
                _asiBmxlpsbValue = long.Parse(DiagnosticsResource.IsAttributePresent(ioGroup.NodeInfo, DiagnosticsAttribute.Value));
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Black text, and the two long labels span columns 0 and 1 so they are not cut off.
        /// </summary>
        protected override void InitializeTextProperty(TextBlock t)
        {
            t.Foreground = new SolidColorBrush(Color.FromArgb(255, 00, 00, 00));
            if (t.Text.Equals(ResourceLoader.Dictionary["Communication_Fault_with_CPU"].ToString(), StringComparison.CurrentCultureIgnoreCase) ||
                t.Text.Equals(ResourceLoader.Dictionary["Automatic_Addressing"].ToString(), StringComparison.CurrentCultureIgnoreCase))
            {
                t.SetValue(Grid.ColumnProperty, 0);
                t.SetValue(Grid.ColumnSpanProperty, 2);
            }
        }

        /// <summary>
        /// Value boxes keep their default look.
        /// </summary>
        protected override void InitializeTextProperty(TextBox t)
        {
        }

        /// <summary>
        /// Columns and bodies are numbered from 1. Bodies 2 and 3 give one, two and two labels for
        /// columns 1–3, ten labels in all. Any other body, or a column outside 1–3, falls through
        /// to null.
        /// </summary>
        protected override string[] GetLabels(int colnum, int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1:
                    switch (colnum)
                    {
                        case 1:
                            return new[] { "" };
                        case 2:
                            return new[] { "" };
                        case 3:
                            return new[] { "" };
                    }
                    break;
                case 2:
                    switch (colnum)
                    {
                        case 1:
                            return new[] { ResourceLoader.Dictionary["Internal_fault"].ToString() };
                        case 2:
                            return new[] { ResourceLoader.Dictionary["Module_missing_"].ToString(), ResourceLoader.Dictionary["Communication_Fault_with_CPU"].ToString() };
                        case 3:
                            return new[] { ResourceLoader.Dictionary["Connector_Fault"].ToString(), ResourceLoader.Dictionary["Configuration_Fault"].ToString(), };
                    }
                    break;
                case 3:
                    switch (colnum)
                    {
                        case 1:
                            return new[] { ResourceLoader.Dictionary["Power_Fail"].ToString() };
                        case 2:
                            return new[] { ResourceLoader.Dictionary["Internal_Error"].ToString(), ResourceLoader.Dictionary["Automatic_Addressing"].ToString() };
                        case 3:
                            return new[] { ResourceLoader.Dictionary["Detected_Error_in_Application"].ToString(), ResourceLoader.Dictionary["Digital_I/O_Bank_Synchronization"].ToString() };
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Only body 3 sets a row count; -1 for the others.
        /// </summary>
        protected override int GetNumOfRowsInDisplayBody(int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 3:
                    return 3;
            }
            return -1;
        }

        /// <summary>
        /// Body 1 has two columns, bodies 2 and 3 have three, and any other body gets -1.
        /// </summary>
        protected override int GetNumOfColumnsInDisplayBody(int displayBodyNum)
        {
            switch (displayBodyNum)
            {
                case 1:
                    return 2;
                case 2:
                    return 3;
                case 3:
                    return 3;
            }
            return -1;
        }

        /// <summary>
        /// Element counts match the label counts of GetLabels for bodies 2 and 3 (1, 2, 2 each);
        /// body 1 holds no elements, and unknown combinations give -1.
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
                    }
                    break;
                case 2:
                    switch (colNum)
                    {
                        case 1:
                            return 1;
                        case 2:
                            return 2;
                        case 3:
                            return 2;
                    }
                    break;
                case 3:
                    switch (colNum)
                    {
                        case 1:
                            return 1;
                        case 2:
                            return 2;
                        case 3:
                            return 2;
                    }
                    break;
            }
            return -1;
        }

        /// <summary>
        /// Returns at once while collapsed, so no timer is restarted for a reply that arrives then.
        /// </summary>
        protected override void HandleCommunicationResult(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            if (IsCollapsed)
            {
                return;
            }

            // An IO exchange reply starts the same two reads that FillData issues directly when no
            // exchange is due: the generic dINT at base + 4, then the ten ASI words.
            if (result.Key.ToString() == CommonDiagnosticsResource.IOExchange)
            {
                //read generic status word 

                HandleRequest.GetValue((_genericAddress + 0x4).ToString("X8"), DataType.dINT.ToString(), CommonDiagnosticsResource.AppID, CommonDiagnosticsResource.M340GenericBanner);

                RequestImpExpAddressList();
            }
            else if (result.Key.ToString() == CommonDiagnosticsResource.M340GenericBanner)
            {
                if (result.Value != null)
                {
                    try
                    {
                        // Boxes 0, 2, 3, 4 and 1 take bits 0, 1, 2, 5 and 6. For example 65
                        // (binary 1000001) sets boxes 0 and 1 to Yes and the rest to No.
                        int digitalInputInternalFault = int.Parse(result.Value[0].Value);

                        //Shift and mask operations are used to fetch corresponding bits.

                        ((TextBox)DisplayBlocks[0]).Text = ((digitalInputInternalFault) & 1) == 1 ?
                            ResourceLoader.Dictionary["Yes"].ToString() : ResourceLoader.Dictionary["No"].ToString();

                        ((TextBox)DisplayBlocks[2]).Text = ((digitalInputInternalFault >> 1) & 1) == 1 ?
                            ResourceLoader.Dictionary["Yes"].ToString() : ResourceLoader.Dictionary["No"].ToString();

                        ((TextBox)DisplayBlocks[3]).Text = ((digitalInputInternalFault >> 2) & 1) == 1 ?
                        ResourceLoader.Dictionary["Yes"].ToString() : ResourceLoader.Dictionary["No"].ToString();

                        ((TextBox)DisplayBlocks[4]).Text = ((digitalInputInternalFault >> 5) & 1) == 1 ?
                        ResourceLoader.Dictionary["Yes"].ToString() : ResourceLoader.Dictionary["No"].ToString();

                        ((TextBox)DisplayBlocks[1]).Text = ((digitalInputInternalFault >> 6) & 1) == 1 ?
                        ResourceLoader.Dictionary["Yes"].ToString() : ResourceLoader.Dictionary["No"].ToString();

                    }
                    catch
                    {
                    }

                }
                // Restarted even when the reply is null, so polling goes on after a failed read.
                RestartTimer();
            }
            else if (result.Key.ToString() == CommonDiagnosticsResource.M340ASIPage)
            {
                if (result.Value != null)
                {
                    try
                    {                        
                        // Reply positions follow the list order of RequestImpExpAddressList: 0 and
                        // 1 are export + 4 and + 6; 6 to 9 are import + 0, + 2, + 4 and + 6. If a
                        // parse fails or the list is too short, the empty catch stops at that
                        // step, and boxes set before it keep their new text.
                        long error = long.Parse(result.Value[0].Value);
                        long configError = long.Parse(result.Value[1].Value);

                        //Shift and mask operations are used to fetch corresponding bits.

                        ///////////////////////
                        //Manipulating Display
                        ///////////////////////

                        ((TextBox)DisplayBlocks[6]).Text = (((error >> 4) & 1) == 1) ?
                            ResourceLoader.Dictionary["Yes"].ToString() : ResourceLoader.Dictionary["No"].ToString();

                        ((TextBox)DisplayBlocks[8]).Text = (((error >> 7) & 1) == 1) ?
                            ResourceLoader.Dictionary["Yes"].ToString() : ResourceLoader.Dictionary["No"].ToString();

                        ((TextBox)DisplayBlocks[5]).Text = (((configError >> 6) & 1) == 1) ?
                            ResourceLoader.Dictionary["Yes"].ToString() : ResourceLoader.Dictionary["No"].ToString();



                        // Must run before the OK/not-OK pass: configured slots get a null fill,
                        // unconfigured ones get LEDFillBrush, and the next pass skips the latter.
                        // For example, a mask of 5 leaves only slots 0 and 2 open for colouring.
                        SetEllipseColorForConfigured(_asiBmxlpsaValue, _busAEllipses, CommonResources.Dictionary["LEDFillBrush"] as Brush);

                        SetEllipseColorForConfigured(_asiBmxlpsbValue, _busBEllipses, CommonResources.Dictionary["LEDFillBrush"] as Brush);

                        KeyValuePair<string, string> d = result.Value[6];
                        // Each word covers 16 slots: position 6 covers bus A slots 0–15 and
                        // position 7 covers slots 16–31, with positions 8 and 9 doing the same for
                        // bus B. A set bit paints the red brush and a clear bit the green one.
                        SetEllipseColorForOkNotOk(long.Parse(d.Value), _busAEllipses, 0, CommonResources.Dictionary["RedColorBrush"] as Brush, CommonResources.Dictionary["GreenColorBrush"] as Brush);

                        KeyValuePair<string, string> e = result.Value[7];
                        SetEllipseColorForOkNotOk(long.Parse(e.Value), _busAEllipses, 16, CommonResources.Dictionary["RedColorBrush"] as Brush, CommonResources.Dictionary["GreenColorBrush"] as Brush);

                        KeyValuePair<string, string> f = result.Value[8];
                        SetEllipseColorForOkNotOk(long.Parse(f.Value), _busBEllipses, 0, CommonResources.Dictionary["RedColorBrush"] as Brush, CommonResources.Dictionary["GreenColorBrush"] as Brush);

                        SetEllipseColorForOkNotOk(long.Parse(result.Value[9].Value), _busBEllipses, 16, CommonResources.Dictionary["RedColorBrush"] as Brush,
                            CommonResources.Dictionary["GreenColorBrush"] as Brush);



                        ((TextBox)DisplayBlocks[7]).Text = (((_asiKw69Value >> 1) & 1) == 1) ?
                            ResourceLoader.Dictionary["Yes"].ToString() : ResourceLoader.Dictionary["No"].ToString();

                        ((TextBox)DisplayBlocks[9]).Text = (((_asiKw69Value >> 2) & 1) == 1) ?
                            ResourceLoader.Dictionary["Yes"].ToString() : ResourceLoader.Dictionary["No"].ToString();

                    }
                    catch
                    {
                    }
                }
                RestartTimer();


            }

            else if (result.Key.ToString() == CommonDiagnosticsResource.GlobalLEDState)
            {
                if (result.Value != null)
                {
                    //Process LED.
                    ProcessLEDRequest(result);
                }
                RestartLEDTimer();
            }

        }

        /// <summary>
        /// Skips all requests while collapsed, as HandleCommunicationResult skips replies.
        /// </summary>
        protected override void FillData()
        {
            if (IsCollapsed)
            {
                return;
            }

            // Display boxes are created on the first fill only.
            if (DisplayBlocks == null)
            {
                InitializeDisplayBoxes(MaxEntries);
            }

            // Cleared each cycle, so stale values do not carry over.
            Values = new string[MaxEntries];
            RequestCounter = 2; //it is used for syncronous call1.IOExchange 2.Generic status word value.

            // Sent before the address check, so the LED still updates when the import or export
            // address is missing.
            SendLEDRequest();

            //when sda is not configured the value of imp and exp variable will be zero.
            if ((_asiBmxImpAddress == 0) || (_asiBmxExpAddress == 0))
            {
                return;
            }
            // Calls the IO exchange only when its time limit has passed; its reply then triggers
            // the reads in HandleCommunicationResult. Otherwise the reads go out at once.
            if (IsIOExchangeTimeLimitReached())
            {
                ushort bus;
                ushort drop;
                ushort rack;
                ushort slot;
                ushort subslot;

                FindBusLevelInformation(out bus, out drop, out rack,
                    out slot,
                    out subslot);

                //Sends IO exchange request
                HandleRequest.IOExchange(bus, drop,
                    rack, slot, subslot, CommonDiagnosticsResource.IOExchange);
            }
            else
            {
                // We are not making IOexchange as of now,
                // we are requestiong generic status word here
                HandleRequest.GetValue((_genericAddress + 0x4).ToString("X8"), DataType.dINT.ToString(), CommonDiagnosticsResource.AppID, CommonDiagnosticsResource.M340GenericBanner);

                RequestImpExpAddressList();
            }
        }
        /// <summary>
        /// Lays out a 3×3 grid: a rounded background spanning every cell, a bold "Bus" label down
        /// column 0, the A and B labels in column 1, the two slot grids in column 2, and the legend
        /// in row 2.
        /// </summary>
        protected override void CreateDeviceSpecificDisplay(Grid currentGrid)
        {
            Grid grid = new Grid { Width = currentGrid.Width, Margin = new Thickness(5, 0, 5, 0) };

            //BackGround rectangle
            var rect = new Rectangle { HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch, RadiusX = 8, RadiusY = 8 };
            // A span of 100 is larger than the 3×3 grid, so the background covers every cell.
            rect.SetValue(Grid.RowSpanProperty, 100);
            rect.SetValue(Grid.ColumnSpanProperty, 100);

            grid.Children.Add(rect);
            CreateRowsColumns(grid, 3, 3);
            var textBlock = new TextBlock { Text = ResourceLoader.Dictionary["Bus"].ToString(), FontWeight = FontWeights.Bold, Margin = new Thickness(0, 15, 0, 0) };
            textBlock.SetValue(Grid.RowProperty, 0);
            textBlock.SetValue(Grid.ColumnProperty, 0);
            textBlock.SetValue(Grid.RowSpanProperty, 3);

            grid.Children.Add(textBlock);

            var textBlockA = new TextBlock { Text = "//A", Margin = new Thickness(25, 15, 0, 0) };
            textBlockA.SetValue(Grid.RowProperty, 0);
            textBlockA.SetValue(Grid.ColumnProperty, 1);
            grid.Children.Add(textBlockA);

            var textBlockB = new TextBlock { Text = "//B", Margin = new Thickness(25, 15, 0, 0) };
            textBlockB.SetValue(Grid.RowProperty, 1);
            textBlockB.SetValue(Grid.ColumnProperty, 1);
            textBlockB.SetValue(Grid.RowSpanProperty, 2);
            grid.Children.Add(textBlockB);

            var busAGrid = new Grid();
            busAGrid.SetValue(Grid.RowProperty, 0);
            busAGrid.SetValue(Grid.ColumnProperty, 2);
            // Two rows by 32 columns: slot numbers on row 0, indicators on row 1.
            CreateRowsColumns(busAGrid, 2, 32);
            CreateBusEllipses(busAGrid, 32, out _busAEllipses);
            grid.Children.Add(busAGrid);

            var busBGrid = new Grid();
            busBGrid.SetValue(Grid.RowProperty, 1);
            busBGrid.SetValue(Grid.ColumnProperty, 2);
            CreateRowsColumns(busBGrid, 2, 32);
            CreateBusEllipses(busBGrid, 32, out _busBEllipses);
            grid.Children.Add(busBGrid);
            //Panel creation for Ok & not ok
            var okNotOk = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Center,
                Margin = new Thickness(25, 15, 15, 10)
            };

            // Legend colours match SetEllipseColorForOkNotOk's brushes: green for a clear bit and
            // red for a set bit.
            var okGreen = new Ellipse
            {
                Height = 8,
                Width = 8,
                Fill = CommonResources.Dictionary["GreenColorBrush"] as Brush,
                Margin = new Thickness(0, 0, 0, 0)
            };

            var okGreenText = new TextBlock { Text = ResourceLoader.Dictionary["Ok"].ToString(), Margin = new Thickness(5, 0, 25, 0) };
            okNotOk.Children.Add(okGreen);
            okNotOk.Children.Add(okGreenText);

            var notOkRedText = new TextBlock { Text = ResourceLoader.Dictionary["Not_Ok"].ToString(), Margin = new Thickness(5, 0, 25, 0) };
            var notOkRed = new Ellipse
            {
                Height = 8,
                Width = 8,
                Margin = new Thickness(0, 0, 0, 0),
                Fill = CommonResources.Dictionary["RedColorBrush"] as Brush
            };
            okNotOk.Children.Add(notOkRed);
            okNotOk.Children.Add(notOkRedText);
            //Configured 
            var configureTextBlock = new TextBlock { Text = ResourceLoader.Dictionary["Absent"].ToString(), Margin = new Thickness(5, 0, 25, 0) };
            // Uses the same LEDFillBrush that marks unconfigured slots, so the legend labels that
            // colour as absent.
            var configureEllipse = new Ellipse
            {
                Height = 8,
                Width = 8,
                Margin = new Thickness(0, 0, 0, 0),
                Fill = CommonResources.Dictionary["LEDFillBrush"] as Brush
            };
            okNotOk.Children.Add(configureEllipse);
            okNotOk.Children.Add(configureTextBlock);
            okNotOk.SetValue(Grid.RowProperty, 2);
            okNotOk.SetValue(Grid.ColumnProperty, 2);
            grid.Children.Add(okNotOk);


            //Add BusGrid to rackGrid
            currentGrid.Children.Add(grid);
        }

        /// <summary>
        /// Offsets go in steps of 2. For example, an export address of 0x1000 gives "00001004" to
        /// "0000100E", and an import address of 0x2000 gives "00002000" to "00002006". Every entry
        /// is read as BOOL, and replies come back in list order.
        /// </summary>
        private void RequestImpExpAddressList() 
        {
            var address = new List<string>();
            var datatype = new List<string>();

            address.Add((_asiBmxExpAddress + 0x4).ToString("X8"));
            datatype.Add(DataType.BOOL.ToString());
            address.Add((_asiBmxExpAddress + 0x6).ToString("X8"));
            datatype.Add(DataType.BOOL.ToString());
            address.Add((_asiBmxExpAddress + 0x8).ToString("X8"));
            datatype.Add(DataType.BOOL.ToString());
            address.Add((_asiBmxExpAddress + 0xa).ToString("X8"));
            datatype.Add(DataType.BOOL.ToString());
            address.Add((_asiBmxExpAddress + 0xc).ToString("X8"));
            datatype.Add(DataType.BOOL.ToString());
            address.Add((_asiBmxExpAddress + 0xe).ToString("X8"));
            datatype.Add(DataType.BOOL.ToString());

            address.Add((_asiBmxImpAddress).ToString("X8"));
            datatype.Add(DataType.BOOL.ToString());
            address.Add((_asiBmxImpAddress + 0x2).ToString("X8"));
            datatype.Add(DataType.BOOL.ToString());
            address.Add((_asiBmxImpAddress + 0x4).ToString("X8"));
            datatype.Add(DataType.BOOL.ToString());
            address.Add((_asiBmxImpAddress + 0x6).ToString("X8"));
            datatype.Add(DataType.BOOL.ToString());

            // The reply is tagged M340ASIPage, which routes it to the ASI branch of
            // HandleCommunicationResult.
            HandleRequest.GetMultipleValues(address, datatype, CommonDiagnosticsResource.AppID, CommonDiagnosticsResource.M340ASIPage);

        }

        /// <summary>
        /// Slot i places its number on row 0 and its indicator on row 1 of column i, and stores the
        /// indicator at busEllipses[i]. The fresh SolidColorBrush is a placeholder until the first
        /// ASI reply sets a fill.
        /// </summary>
        private static void CreateBusEllipses(Panel busGrid, int totalNumberOfEllipses, out Ellipse[] busEllipses)
        {
            busEllipses = new Ellipse[totalNumberOfEllipses];
            busGrid.Margin = new Thickness(15, 15, 0, 0);
            for (var i = 0; i < totalNumberOfEllipses; i++)
            {
                var number = new TextBlock { Text = i.ToString(), Margin = new Thickness(0, 0, 7, 0) };
                number.SetValue(Grid.RowProperty, 0);
                number.SetValue(Grid.ColumnProperty, i);
                number.HorizontalAlignment = HorizontalAlignment.Center;
                busGrid.Children.Add(number);
                var ellipse = new Ellipse
                {
                    Margin = new Thickness(0, 0, 7, 0),
                    Height = 8,
                    Width = 8,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Fill = new SolidColorBrush()
                };
                ellipse.SetValue(Grid.RowProperty, 1);
                ellipse.SetValue(Grid.ColumnProperty, i);
                busGrid.Children.Add(ellipse);
                busEllipses[i] = ellipse;
            }
        }

        /// <summary>
        /// Star sizing gives every row and every column an equal share of the grid.
        /// </summary>
        private static void CreateRowsColumns(Grid displayGrid, int totalRows, int totalColumns)
        {
            for (int rows = 0; rows < totalRows; rows++)
            {
                displayGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            }

            for (int columns = 0; columns < totalColumns; columns++)
            {
                displayGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            }
        }

        /// <summary>
        /// Reads bits 0–31 of the mask: a set bit clears the fill so the next pass can colour the
        /// slot, and a clear bit paints notConfiguredBrush. The list needs at least 32 entries.
        /// </summary>
        private static void SetEllipseColorForConfigured(long value, IList<Ellipse> busEllipses, Brush notConfiguredBrush)
        {
            for (int i = 0; i < 32; i++)
            {
                busEllipses[i].Fill = ((value >> i) & 1) == 1 ? null : notConfiguredBrush;
            }
        }

        /// <summary>
        /// Walks slots startNumber to startNumber + 15 against bits 0–15 of the word. The check is
        /// by reference, so it relies on the dictionary returning the same brush object that
        /// SetEllipseColorForConfigured assigned. For example, word 4 with start 16 paints slot 18
        /// red and the other configured slots from 16 to 31 green.
        /// </summary>
        private static void SetEllipseColorForOkNotOk(long errorword, IList<Ellipse> busEllipses, int startNumber, Brush passBrush, Brush failBrush)
        {
            int busEllipseValueNumber = 0;
            for (int i = startNumber; i < (startNumber + 16); i++)
            {
                if (busEllipses[i].Fill != (CommonResources.Dictionary["LEDFillBrush"] as Brush))
                {
                    busEllipses[i].Fill = ((errorword >> busEllipseValueNumber) & 1) == 1 ? passBrush : failBrush;
                }

                busEllipseValueNumber++;
            }
        }
        #endregion
    }
}
