/*
 * Shows live CANopen diagnostics for one module on a status page. The constructor decides between
 * master and expert layouts by looking for an IO group tagged with the master state name, and only
 * then resolves the state, command and fault base addresses, because the names it searches for
 * depend on that choice. FillData sends one multi-word read of the state block and one read of the
 * fault counters, the latter possibly preceded by an IO exchange. Both results come back through
 * the CommunicationCompleted handler, matched by their request tag. State results rebuild
 * CanOpenState (slave list, cycle, bus load, quality) and rebind it; fault results fill the
 * counters and store two 3-bit LED codes. Two DispatcherTimers turn those codes into flash
 * patterns on the CAN ERR and CAN RUN ellipses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UI.Common;
using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.UI.M340.Resources;
using PELNETEC.EvdaZa.UI.M340.Status.CANOpenInfo;

using LanguageSpecificResourceLoader = PELNETEC.EvdaZa.Resources.M340.LanguageSpecificResourceLoader;

namespace PELNETEC.EvdaZa.UI.M340.Status
{
    public partial class CanOpenStatusPage
    {
        #region Private Properties

        /// <summary>
        /// Layout level whose SpecialDesc equals MainLevel; the elements of all its racks become
        /// the rows of the slave list. It stays null when no such level exists, and then the slave
        /// list is never rebuilt.
        /// </summary>
        private ILayoutLevel BusLevelInfo
        {
            get;
            set;
        }

        /// <summary>
        /// View model bound to the page. Each Fill method writes into this one instance, and it is
        /// reassigned to DataContext after every result.
        /// </summary>
        private CanOpenGeneralState CanOpenState
        {
            get;
            set;
        }
       
        /// <summary>
        /// True when the element has a master state IO group. It selects the master or expert
        /// address names and hides the expert grid. It also limits the state read to 37 words
        /// instead of 42, so the bus load and quality panels are only filled for the expert layout.
        /// </summary>
        private bool IsCanOpenMaster
        {
            get;
            set;
        }
        #endregion

        #region Private Fields

        /// <summary>
        /// IO group SpecialDesc names. The three master names and the three expert names are used
        /// as alternatives, picked by IsCanOpenMaster.
        /// </summary>
        private const string PLCCanopenStateMaster = "T_COM_CO_BMX_IW";
        private const string PLCCanopenCmdMaster = "T_COM_CO_BMX_QW";
        private const string PLCCanopenFaultMaster = "T_COM_CO_BMX_MW";
        private const string PLCCanopenStateExpert = "T_COM_CO_BMX_EXPERT_IW";
        private const string PLCCanopenCmdExpert = "T_COM_CO_BMX_EXPERT_QW";
        private const string PLCCanopenFaultExpert = "T_COM_CO_BMX_EXPERT_MW";


        /// <summary>
        /// Base offsets as hex strings, parsed with NumberStyles.HexNumber when the address lists
        /// are built. An empty state or fault offset makes FillData skip that read.
        /// </summary>
        private string _stateAddress;
        private string _cmdAddress;
        private string _faultAddress;

        //CanRun and CanErr Indicator field 
        private int? _canErrorFlashData;
        /// <summary>
        /// When true, the next tick of the error LED timer starts a new cycle by reading
        /// _canErrorFlashData; when false, it continues the current pattern. It starts true so the
        /// first tick reads the code.
        /// </summary>
        private bool _isCanErrorFlashFinished;

        /// <summary>
        /// Number of red flashes per cycle for the Single, Double and Triple codes (1, 2, 3). It is
        /// 0 for the other codes.
        /// </summary>
        private int _canErrorFlashIndicator;

        /// <summary>
        /// Red flashes already shown in the current Single, Double or Triple cycle. It is reset to
        /// 0 when a cycle ends.
        /// </summary>
        private int _canErrorFlashCounter;

        /// <summary>
        /// 3-bit run LED code taken from bits 11-13 of the first fault word. While it is null,
        /// before the first fault result, the run LED timer ticks do nothing.
        /// </summary>
        private int? _canRunFlashData;
        private bool _isCanRunFlashFinished;
        /// <summary>
        /// On-phase toggle of the run LED for the Blink and default patterns: true after green is
        /// painted, false after grey.
        /// </summary>
        private bool _isCanGreenColor;

        /// <summary>
        /// Intervals in milliseconds: 200 ms for each on or off step, a 1000 ms pause after a
        /// Single/Double/Triple cycle, and 50 ms steps for the Flash pattern.
        /// </summary>
        private const int FlashBlinkInterval = 200;

        private const int FlashOffInterval = 1000;

        private const int RapidFlashInterval = 50;

        private CanErrorLedFlash _canErrorLedState;
        private CanRunLedFlash _canRunLedState;
        private DispatcherTimer _canErrorLEDTimer;
        private DispatcherTimer _canRunLEDTimer;

        /*Indicator being ON and OFF controled indivisually instead of 
         * single flag , since glowing of LED with no random switching
         * */
        private bool _isvisible;

        #endregion

        #region Constructor

        /// <summary>
        /// Both flash-finished flags start true so that each LED timer's first tick reads a fresh
        /// code rather than continuing a pattern that never started.
        /// </summary>
        public CanOpenStatusPage(ILayoutElement elementData, string rackNumber)
        {
            _isCanErrorFlashFinished = true;
            _isCanRunFlashFinished = true;
            IsInFullScreenMode = false;
            InitializeComponent();
            ElementData = elementData;
            RackNumber = rackNumber;
            // The slot comes from the element's "Pos" attribute and defaults to "1" when that key
            // is missing.
            SlotNumber = ElementData.NodeInfo.ContainsKey("Pos") ? ElementData.NodeInfo["Pos"] : "1";
            HandleRequest.CommunicationCompleted += HandleRequestCommunicationCompleted;
            brCounters.Background = CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush;
            brCanOpenSlaveState.Background = CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush;
            brCycle.Background = CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush;
            brMasterState.Background = CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush;
            brBusLoad.Background = CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush;
            brQuality.Background = CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush;
            brCanLEDState.Background = CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush;
            // Element 0 is the bus number and element 1 the drop number, which may be null.
            var busDropNumber = DiagnosticsResource.FindBusDropNumber(elementData);

            // When the bus has no drop number (busDropNumber[1] is null), the header leaves out the Drop
            // part.
            txbHeader.Text = busDropNumber[1] == null ? ElementData.NodeInfo["Ref"] + " : " +
                             LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumber[0] + " " +
                             LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " +
                             LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber
                                 : ElementData.NodeInfo["Ref"] + " : " +
                             LanguageSpecificResourceLoader.Dictionary["Bus"] + " " + busDropNumber[0] + " " +
                             LanguageSpecificResourceLoader.Dictionary["Drop"] + " " + busDropNumber[1] + " " +
                             LanguageSpecificResourceLoader.Dictionary["Rack"] + " " + RackNumber + " " +
                             LanguageSpecificResourceLoader.Dictionary["Slot"] + " " + SlotNumber;
            // Close, maximize and window dragging are handled by shared StatusPageCreator
            // handlers; this page only attaches them.
            Close_Btn.Click += StatusPageCreator.CloseButtonClick;
            FullScreenButton = Max_Btn;
            Background = CommonResourceLoader.Dictionary["StatusBodyBackground"] as Brush;
            FullScreenButton.Click += StatusPageCreator.MaximizeButtonClick;
            CanOpenState = new CanOpenGeneralState();
            HandleMouseEvents();
            // Must run before FetchAddress, which picks the master or expert IO group names from
            // IsCanOpenMaster.
            HandleExpertOrMasterCanOpenPage();
            FillBusInfo();
            FetchAddress();
            // This Timer ticks every 1 ms into StatusPageCreator.TimerTick, separately from
            // DataFetchTimer and the two LED timers.
            Timer = new DispatcherTimer();
            Timer.Tick += StatusPageCreator.TimerTick;
            Timer.Interval = new TimeSpan(0, 0, 0, 0, 1);
            SetTextString();
            DataFetchTimer.Start();
            StartFlashingTimer();
        }

        /// <summary>
        /// Fills the static captions from the language resources. Only "Adr." is a fixed literal.
        /// Colons are appended in code, so the resource strings carry none.
        /// </summary>
        private void SetTextString()
        {
            txbCanErr.Text = LanguageSpecificResourceLoader.Dictionary["CAN_ERROR"].ToString();
            txbCanRun.Text = LanguageSpecificResourceLoader.Dictionary["CAN_RUN"].ToString();
            txbCanOpenSlaveState.Text = LanguageSpecificResourceLoader.Dictionary["CANopen_Slaves_state"].ToString();
            txbAddress.Text = "Adr.";
            txbDeviceName.Text = LanguageSpecificResourceLoader.Dictionary["Device_Name"].ToString();
            txbEmergency.Text = LanguageSpecificResourceLoader.Dictionary["Emergency"].ToString();
            txbNMT.Text = LanguageSpecificResourceLoader.Dictionary["NMT"].ToString();
            txbState.Text = LanguageSpecificResourceLoader.Dictionary["State"].ToString();
            txbMasterState.Text = LanguageSpecificResourceLoader.Dictionary["Master_State"].ToString();
            txbCanOpenMasterState.Text = LanguageSpecificResourceLoader.Dictionary["CANopen_master_state"].ToString() + ":";
            txbCommunicationStatus.Text = LanguageSpecificResourceLoader.Dictionary["Communication_status"].ToString() + ":";
            txbEventIndication.Text = LanguageSpecificResourceLoader.Dictionary["Event_Indication"].ToString() + ":";
            txbCounters.Text = LanguageSpecificResourceLoader.Dictionary["Counters"].ToString();
            txbGenericErrorCount.Text = LanguageSpecificResourceLoader.Dictionary["Generic_error_count_"].ToString() + ":";
            txbDeviceHardwareErrorCount.Text = LanguageSpecificResourceLoader.Dictionary["Device_hardware_error_count"].ToString() + ":";
            txbDeviceSoftwareErrorCount.Text = LanguageSpecificResourceLoader.Dictionary["Device_software_error_count"].ToString() + ":";
            txbCommunicationErrorCount.Text = LanguageSpecificResourceLoader.Dictionary["Communication_error_count"].ToString() + ":";
            txbProtocolErrorCount.Text = LanguageSpecificResourceLoader.Dictionary["Protocol_error_count"].ToString() + ":";
            txbExternalErrorCount.Text = LanguageSpecificResourceLoader.Dictionary["External_error_count"].ToString() + ":";
            txbDeviceSpecific.Text = LanguageSpecificResourceLoader.Dictionary["Device_specific"].ToString() + ":";
            txbCycle.Text = LanguageSpecificResourceLoader.Dictionary["Cycle"].ToString();
            txbMinimumMasterCycleTime.Text = LanguageSpecificResourceLoader.Dictionary["Minimum_master_cycle_time"].ToString() + ":";
            txbCurrentMasterCycleTime.Text = LanguageSpecificResourceLoader.Dictionary["Current_master_cycle_time_"].ToString() + ":";
            txbMaximumMasterCycleTime.Text = LanguageSpecificResourceLoader.Dictionary["Maximum_master_cycle_time"].ToString() + ":";
            txbMinimumBusLoad.Text = LanguageSpecificResourceLoader.Dictionary["Minimum_bus_load"].ToString() + ":";
            txbMaximumBusLoad.Text = LanguageSpecificResourceLoader.Dictionary["Maximum_bus_load"].ToString() + ":";
            btnResetBusLoad.Content = LanguageSpecificResourceLoader.Dictionary["Reset_bus_load"].ToString();
            txbQuality.Text = LanguageSpecificResourceLoader.Dictionary["Quality"].ToString();
            txbNumberOfFramesReceived.Text = LanguageSpecificResourceLoader.Dictionary["Number_of_frames_received"].ToString() + ":";
            txbNumberOfFramesTransmitted.Text = LanguageSpecificResourceLoader.Dictionary["Number_of_frames_transmitted"].ToString() + ":";
            txbCurrentErrorFrames.Text = LanguageSpecificResourceLoader.Dictionary["Current_error_frames"].ToString() + ":";
            txbMaximumErrorFrames.Text = LanguageSpecificResourceLoader.Dictionary["Maximum_error_frames"].ToString() + ":";
            txbMinimumErrorFrames.Text = LanguageSpecificResourceLoader.Dictionary["Minimum_error_frames"].ToString() + ":";
            btnResetCounter.Content = LanguageSpecificResourceLoader.Dictionary["Reset_Counter"].ToString();
        }

        /// <summary>
        /// Compares the SpecialDesc value returned by IsAttributePresent with the master state
        /// name. The expert grid is shown only when no such IO group exists. With a null
        /// ElementData it returns early and IsCanOpenMaster stays false.
        /// </summary>
        private void HandleExpertOrMasterCanOpenPage()
        {
            if (ElementData == null)
            {
                return;
            }
            var masterCanOpenPage = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo.IsAttributePresent(DiagnosticsAttribute.SpecialDesc) == PLCCanopenStateMaster);
            IsCanOpenMaster = masterCanOpenPage != null;
            grdExpertGrid.Visibility = IsCanOpenMaster ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Each handler is removed before it is added, so calling this more than once still leaves
        /// exactly one subscription.
        /// </summary>
        private void HandleMouseEvents()
        {
            MouseMove -= StatusPageCreator.StatuspageMouseMove;
            MouseMove += StatusPageCreator.StatuspageMouseMove;
            MouseLeftButtonDown -= StatusPageCreator.StatuspageMouseLeftButtonDown;
            MouseLeftButtonDown += StatusPageCreator.StatuspageMouseLeftButtonDown;
            MouseLeftButtonUp -= StatusPageCreator.StatuspageMouseLeftButtonUp;
            MouseLeftButtonUp += StatusPageCreator.StatuspageMouseLeftButtonUp;
        }
       
        /// <summary>
        /// The element must carry all three IO groups for its kind, because each result is
        /// dereferenced without a null check. The offsets go into instance fields, so each page
        /// keeps its own.
        /// </summary>
        private void FetchAddress()
        {
            var stateIoGroup = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo.IsAttributePresent(DiagnosticsAttribute.SpecialDesc) == (IsCanOpenMaster ? PLCCanopenStateMaster : PLCCanopenStateExpert));
            var cmdIoGroup = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo.IsAttributePresent(DiagnosticsAttribute.SpecialDesc) == (IsCanOpenMaster ? PLCCanopenCmdMaster : PLCCanopenCmdExpert));
            var faultIoGroup = ElementData.IOGroups.FirstOrDefault(t => t.NodeInfo.IsAttributePresent(DiagnosticsAttribute.SpecialDesc) == (IsCanOpenMaster ? PLCCanopenFaultMaster : PLCCanopenFaultExpert));
            _stateAddress = stateIoGroup.NodeInfo.IsAttributePresent(DiagnosticsAttribute.Offset);
            _cmdAddress = cmdIoGroup.NodeInfo.IsAttributePresent(DiagnosticsAttribute.Offset);
            _faultAddress = faultIoGroup.NodeInfo.IsAttributePresent(DiagnosticsAttribute.Offset);
        }

        /// <summary>
        /// Looks in the global configuration, not in this element, for the main layout level. If
        /// none is found, BusLevelInfo keeps its earlier value, which is null on a new page.
        /// </summary>
        private void FillBusInfo()
        {
            var configData = DiagnosticsResource.ConfigData;
            var busLevel = configData.LayoutLevels.FirstOrDefault(t => t.NodeInfo.IsAttributePresent(DiagnosticsAttribute.SpecialDesc) == DiagnosticsAttribute.MainLevel.ToString());
            if (busLevel != null)
            {
                BusLevelInfo = busLevel;
            }
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Does nothing while the page is collapsed. Otherwise it sends the state read, then the
        /// fault read, each only if its base offset was resolved. RequestCounter is set to 2 before
        /// these two requests go out.
        /// </summary>
        protected override void FillData()
        {
            if (IsCollapsed)
            {
                return;
            }
            RequestCounter = 2;
            if (!string.IsNullOrEmpty(_stateAddress))
            {
                var stateAddressList = new List<string>();
                CallForCanOpenSlaveList(stateAddressList);
            }
            if (string.IsNullOrEmpty(_faultAddress))
            {
                return;
            }
            CallForCounterPanel();
        }

        /// <summary>
        /// When IsIOExchangeTimeLimitReached is true, the counter read is postponed. An IO exchange
        /// is sent for this module's bus, drop, rack and slot under the IOExchange tag, and the
        /// completion handler sends the counter read when that exchange returns.
        /// </summary>
        private void CallForCounterPanel()
        {
            if (IsIOExchangeTimeLimitReached())
            {
                ushort bus, drop, rack, slot, unused;
                FindBusLevelInformation(out bus, out drop, out rack, out slot, out unused);
                HandleRequest.IOExchange(bus, drop, rack, slot, 2, DiagnosticsResource.IOExchange);
                return;
            }
            SendCounterPanelRequest();
        }

        /// <summary>
        /// Reads eight words at even offsets +4 to +18 from the fault base. For example, a base
        /// "000001F0" gives "000001F4" through "00000202". Result index 0 (+4) holds the LED codes,
        /// and indices 1-7 (+6 to +18) are the seven error counters, in the order FillCounterPanel
        /// reads them.
        /// </summary>
        void SendCounterPanelRequest()
        {
            var counterAdressList = new List<string>();
            var baseAddress = long.Parse(_faultAddress, NumberStyles.HexNumber);
            counterAdressList.Add((baseAddress + 4).ToString("X8"));
            counterAdressList.Add((baseAddress + 6).ToString("X8"));
            counterAdressList.Add((baseAddress + 8).ToString("X8"));
            counterAdressList.Add((baseAddress + 10).ToString("X8"));
            counterAdressList.Add((baseAddress + 12).ToString("X8"));
            counterAdressList.Add((baseAddress + 14).ToString("X8"));
            counterAdressList.Add((baseAddress + 16).ToString("X8"));
            counterAdressList.Add((baseAddress + 18).ToString("X8"));
            HandleRequest.GetMultipleValues(counterAdressList, new List<string>(){DataType.TypeW.ToString()}, DiagnosticsResource.AppID, "PLC_CANOPEN_FAULT");
        }

        /// <summary>
        /// Builds parallel address and type lists; every entry is a TypeW word except the two TypeK
        /// entries in the expert block. Result indices follow the order of the adds: 0-2 are
        /// offsets 0, 2 and 4 (status words), 3-30 are seven groups of four words used for the
        /// slave bits, and 31-36 are offsets 118-128 (cycle and bus load).
        /// </summary>
        private void CallForCanOpenSlaveList(List<string> stateAddressList)
        {
            var datalist = new List<string>();
            var types = DataType.TypeW.ToString();
            var baseAddress = long.Parse(_stateAddress, NumberStyles.HexNumber);
            stateAddressList.Add(_stateAddress);
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 2).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 4).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 6).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 8).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 10).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 12).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 22).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 24).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 26).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 28).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 38).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 40).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 42).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 44).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 54).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 56).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 58).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 60).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 70).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 72).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 74).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 76).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 86).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 88).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 90).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 92).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 102).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 104).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 106).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 108).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 118).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 120).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 122).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 124).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 126).ToString("X8"));
            datalist.Add(types);
            stateAddressList.Add((baseAddress + 128).ToString("X8"));
            datalist.Add(types);
            // The expert layout appends five more values at indices 37-41. Offset 142 is added
            // before 140, so index 39 reads offset 142 and index 40 reads offset 140, and
            // FillQualityPanel relies on that order.
            if (!IsCanOpenMaster)
            {
                stateAddressList.Add((baseAddress + 132).ToString("X8"));
                datalist.Add(DataType.TypeK.ToString());
                stateAddressList.Add((baseAddress + 136).ToString("X8"));
                datalist.Add(DataType.TypeK.ToString());
                stateAddressList.Add((baseAddress + 142).ToString("X8"));
                datalist.Add(types);
                stateAddressList.Add((baseAddress + 140).ToString("X8"));
                datalist.Add(types);
                stateAddressList.Add((baseAddress + 144).ToString("X8"));
                datalist.Add(types);
            }
            HandleRequest.GetMultipleValues(stateAddressList, datalist, DiagnosticsResource.AppID, "PLC_CANOPEN_STATE");
        }

        /// <summary>
        /// Every completion raised by HandleRequest arrives here and is dispatched by its tag.
        /// Results with other tags are ignored and do not restart the timer. Nothing is processed
        /// while the page is collapsed.
        /// </summary>
        void HandleRequestCommunicationCompleted(KeyValuePair<object, List<KeyValuePair<string, string>>> resultdictionary)
        {
            if (IsCollapsed)
            {
                return;
            }
            // This completion is the IO exchange sent by CallForCounterPanel; the postponed
            // counter read goes out now.
            if (resultdictionary.Key.ToString() == DiagnosticsResource.IOExchange)
            {
                SendCounterPanelRequest();
                return;
            }
            switch (resultdictionary.Key.ToString())
            {
                case "PLC_CANOPEN_STATE":
                    if (resultdictionary.Value != null)
                    {
                        try
                        {
                            // The first three words are shown as "0X" plus four hex digits, so 258
                            // becomes "0X0102".
                            var temp = int.Parse(resultdictionary.Value[0].Value);
                            CanOpenState.CommunicationStatus = "0X" + temp.ToString("X4");
                            CanOpenState.CanOpenMasterState = "0X" + int.Parse(resultdictionary.Value[1].Value).ToString("X4");
                            CanOpenState.EventIndication = "0X" + int.Parse(resultdictionary.Value[2].Value).ToString("X4");
                            FillCanOpenSlaveList(resultdictionary);
                            FillCyclePanel(resultdictionary);
                            if (!IsCanOpenMaster)
                            {
                                FillBusLoadPanel(resultdictionary);
                                FillQualityPanel(resultdictionary);
                            }
                            // DataContext is cleared and set again because the same CanOpenState
                            // instance is reused; reassigning it alone would not make the bindings
                            // read the new values.
                            lstCanOpenSlaveState.ItemsSource = CanOpenState.CanOpenSlaveList;
                            DataContext = null;                                             // Is used to refresh the parent of the element                                                       
                            DataContext = CanOpenState;
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.HandleException(ex);
                        }
                    }
                    // RestartTimer runs even when the result is null or parsing threw, so polling
                    // continues after a failed read.
                    RestartTimer();
                    break;
                case "PLC_CANOPEN_FAULT":
                    if (resultdictionary.Value != null)
                    {
                        try
                        {
                            FillCounterPanel(resultdictionary);
                            DataContext = null;                                                    // Is used to refresh the parent of the element                                                       
                            DataContext = CanOpenState;
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.HandleException(ex);
                        }
                    }
                    RestartTimer();
                    break;
            }
        }

        /// <summary>
        /// Indices 37 and 38 are the two TypeK frame counts; 39 (offset 142) is the maximum, 40
        /// (offset 140) the current and 41 (offset 144) the minimum error frame count.
        /// </summary>
        private void FillQualityPanel(KeyValuePair<object, List<KeyValuePair<string, string>>> resultdictionary)
        {
            CanOpenState.FramesReceived = resultdictionary.Value[37].Value;
            CanOpenState.FramesTransmitted = resultdictionary.Value[38].Value;
            CanOpenState.CurrentErrorFrame = resultdictionary.Value[40].Value;
            CanOpenState.MaximumErrorFrame = resultdictionary.Value[39].Value;
            CanOpenState.MinimumErrorFrame = resultdictionary.Value[41].Value;
        }

        /// <summary>
        /// Builds one row per device under the main bus level, in drop, rack and element order.
        /// Each state word covers 16 devices: device index i reads the word chosen by i / 16, at
        /// bit i % 16. For example, i = 20 uses the second word of each group (indices 4, 8, ...
        /// 28) at bit 4 and is shown as device "21".
        /// </summary>
        private void FillCanOpenSlaveList(KeyValuePair<object, List<KeyValuePair<string, string>>> resultdictionary)
        {
            if (BusLevelInfo == null || BusLevelInfo.LayoutGroupRacks == null)
            {
                return;
            }
            // Flattens drops to racks to elements; the intermediate anonymous pair is only used to
            // reach rack.LayoutElements.
            var devices = BusLevelInfo.LayoutGroupRacks.SelectMany(drop => drop.LayoutRacks, (drop, rack) => new { drop, rack }).SelectMany(e => e.rack.LayoutElements, (e, device) => device);

            if (devices.Count() == 0)
            {
                return;
            }
            var deviceList = devices.ToList();
            IList<CanOpenDevice> slaveStates = new List<CanOpenDevice>();
            var c = 0;
            int masterState = 0, preOperational = 0, operational = 0, stopped = 0, emergency = 0, assigned = 0, configured = 0;
            
            for (int i = 0; i < devices.Count(); i++)
            {
                var canOpenSlave = new CanOpenDevice();
                // c is the bit position inside the current 16-device word, so it goes back to 0
                // whenever a new word begins.
                if (i == 16 || i == 32 || i == 48 || i == 64)
                {
                    c = 0;
                }
                if (i < 16)
                {
                    var state = resultdictionary.Value[3];
                    masterState = Convert.ToInt32(state.Value);
                    var lost = resultdictionary.Value[7];
                    operational = Convert.ToInt32(lost.Value);
                    var missing = resultdictionary.Value[11];
                    preOperational = Convert.ToInt32(missing.Value);
                    var emCy = resultdictionary.Value[15];
                    emergency = Convert.ToInt32(emCy.Value);
                    var cc = resultdictionary.Value[19];
                    assigned = Convert.ToInt32(cc.Value);
                    var lc = resultdictionary.Value[23];
                    stopped = Convert.ToInt32(lc.Value);
                    var ms = resultdictionary.Value[27];
                    configured = Convert.ToInt32(ms.Value);

                }
                else if (i < 32)
                {
                    var state = resultdictionary.Value[4];
                    masterState = Convert.ToInt32(state.Value);
                    var lost = resultdictionary.Value[8];
                    operational = Convert.ToInt32(lost.Value);
                    var missing = resultdictionary.Value[12];
                    preOperational = Convert.ToInt32(missing.Value);
                    var emCy = resultdictionary.Value[16];
                    emergency = Convert.ToInt32(emCy.Value);
                    var cc = resultdictionary.Value[20];
                    assigned = Convert.ToInt32(cc.Value);
                    var lc = resultdictionary.Value[24];
                    stopped = Convert.ToInt32(lc.Value);
                    var ms = resultdictionary.Value[28];
                    configured = Convert.ToInt32(ms.Value);
                }
                else if (i < 48)
                {
                    var state = resultdictionary.Value[5];
                    masterState = Convert.ToInt32(state.Value);
                    var lost = resultdictionary.Value[9];
                    operational = Convert.ToInt32(lost.Value);
                    var missing = resultdictionary.Value[13];
                    preOperational = Convert.ToInt32(missing.Value);
                    var emCy = resultdictionary.Value[17];
                    emergency = Convert.ToInt32(emCy.Value);
                    var cc = resultdictionary.Value[21];
                    assigned = Convert.ToInt32(cc.Value);
                    var lc = resultdictionary.Value[25];
                    stopped = Convert.ToInt32(lc.Value);
                    var ms = resultdictionary.Value[29];
                    configured = Convert.ToInt32(ms.Value);
                }
                else if (i < 64)
                {
                    var state = resultdictionary.Value[6];
                    masterState = Convert.ToInt32(state.Value);
                    var lost = resultdictionary.Value[10];
                    operational = Convert.ToInt32(lost.Value);
                    var missing = resultdictionary.Value[14];
                    preOperational = Convert.ToInt32(missing.Value);
                    var emCy = resultdictionary.Value[18];
                    emergency = Convert.ToInt32(emCy.Value);
                    var cc = resultdictionary.Value[22];
                    assigned = Convert.ToInt32(cc.Value);
                    var lc = resultdictionary.Value[26];
                    stopped = Convert.ToInt32(lc.Value);
                    configured = Convert.ToInt32(resultdictionary.Value[30].Value);
                }

                canOpenSlave.DeviceNumber = (i + 1).ToString();
                canOpenSlave.DeviceName = deviceList[i].NodeInfo.IsAttributePresent(DiagnosticsAttribute.Name);
                // FindStateField receives this device's bits from the masterState, preOperational
                // and operational words, in that order. FindNMTField receives its bits from the
                // masterState, stopped, assigned and configured words.
                canOpenSlave.MasterState = FindStateField((masterState >> c) & 1, (preOperational >> c) & 1, (operational >> c) & 1);
                canOpenSlave.NMT = FindNMTField((masterState >> c) & 1, (stopped >> c) & 1, (assigned >> c) & 1, (configured >> c) & 1);
                canOpenSlave.Emergency = FindEmergencyField((emergency >> c) & 1);
                c++;
                // A Failed state takes precedence and gives red text. Otherwise an emergency bit
                // gives dark blue (0, 0, 139), and everything else is black.
                if (canOpenSlave.MasterState == MasterState.Failed)
                {
                    canOpenSlave.TextColor = new SolidColorBrush(Colors.Red);
                }
                else if (canOpenSlave.Emergency != null)
                {
                    canOpenSlave.TextColor = new SolidColorBrush(Color.FromArgb(255, 0, 0, 139));
                }
                else
                {
                    canOpenSlave.TextColor = new SolidColorBrush(Colors.Black);
                }
                slaveStates.Add(canOpenSlave);
            }
            CanOpenState.CanOpenSlaveList = slaveStates;
        }

        /// <summary>
        /// Indices 31-33 (offsets 118-122) exist in both layouts, so the cycle panel is filled for
        /// master and expert alike.
        /// </summary>
        private void FillCyclePanel(KeyValuePair<object, List<KeyValuePair<string, string>>> resultdictionary)
        {
            CanOpenState.MinMasterCycleTime = resultdictionary.Value[31].Value;
            CanOpenState.CurrentMasterCycleTime = resultdictionary.Value[32].Value;
            CanOpenState.MaxMasterCycleTime = resultdictionary.Value[33].Value;
        }

        /// <summary>
        /// Splits the width of grdCurrentBusLoad between a green and a white rectangle in
        /// proportion to the current load percentage. For example, a width of 200 with a load of 30
        /// gives green 60 and white 140. A load of 0 gives the white rectangle the full width.
        /// </summary>
        private void FillBusLoadPanel(KeyValuePair<object, List<KeyValuePair<string, string>>> resultdictionary)
        {
            var currentBusLoadActualWidth = grdCurrentBusLoad.ActualWidth;
            CanOpenState.MinimumBusLoad = resultdictionary.Value[34].Value;
            CanOpenState.CurrentBusLoad = resultdictionary.Value[35].Value;
            CanOpenState.MaximumBusLoad = resultdictionary.Value[36].Value;
            var currentBusLoad = Convert.ToInt32(CanOpenState.CurrentBusLoad);
            if (currentBusLoad != 0)
            {
                recGreenBusLoad.Width = (currentBusLoadActualWidth * currentBusLoad) / 100;
                recWhiteBusLoad.Width = (currentBusLoadActualWidth * (100 - currentBusLoad)) / 100;
            }
            else
            {
                recGreenBusLoad.Width = 0;
                recWhiteBusLoad.Width = currentBusLoadActualWidth;
            }
        }

        /// <summary>
        /// Index 0 is not shown as a counter. Bits 8-10 hold the error LED code and bits 11-13 the
        /// run LED code. For example, 0x0A00 gives error code 2 (Double) and run code 1 (Single).
        /// The LED timers pick up these codes at the start of their next cycle.
        /// </summary>
        private void FillCounterPanel(KeyValuePair<object, List<KeyValuePair<string, string>>> resultdictionary)
        {
            CanOpenState.GenericErrorCount = resultdictionary.Value[1].Value;
            CanOpenState.HardwareErrorCount = resultdictionary.Value[2].Value;
            CanOpenState.SoftwareErrorCount = resultdictionary.Value[3].Value;
            CanOpenState.CommunicationErrorCount = resultdictionary.Value[4].Value;
            CanOpenState.ProtocolErrorCount = resultdictionary.Value[5].Value;
            CanOpenState.ExternalErrorCount = resultdictionary.Value[6].Value;
            CanOpenState.DeviceSpecific = resultdictionary.Value[7].Value;
            var tempRead = int.Parse(resultdictionary.Value[0].Value);
            _canErrorFlashData = (tempRead >> 8) & 0x7;
            _canRunFlashData = (tempRead >> 11) & 0x7;
        }

        /// <summary>
        /// The two timers are created once and hooked to their tick handlers. A zero interval makes
        /// the first tick come at once; each tick then sets the interval for the next one.
        /// </summary>
        private void StartFlashingTimer()
        {
            if (_canErrorLEDTimer == null && _canRunLEDTimer == null)
            {
                _canErrorLEDTimer = new DispatcherTimer();
                _canErrorLEDTimer.Tick += CanErrorblinkTick;
                _canRunLEDTimer = new DispatcherTimer();
                _canRunLEDTimer.Tick += CanRunLEDTimerTick;
            }
            if (_canErrorLEDTimer != null)
            {
                if (_canErrorLEDTimer.IsEnabled && _canErrorLEDTimer.IsEnabled)
                {
                    _canErrorLEDTimer.Stop();
                    _canRunLEDTimer.Stop();
                }
                _canErrorLEDTimer.Interval = new TimeSpan(0, 0, 0, 0, 0);
            }
            _canRunLEDTimer.Interval = new TimeSpan(0, 0, 0, 0, 0);
            if (_canErrorLEDTimer != null) _canErrorLEDTimer.Start();
            _canRunLEDTimer.Start();
        }

        /// <summary>
        /// Each pattern runs in cycles. When the previous cycle has finished, the tick reads
        /// _canRunFlashData: 1 is Single, 4 is Blink and 7 is On. Any other code keeps the previous
        /// pattern but still starts a new cycle. The following ticks paint green and grey and set
        /// the next interval.
        /// </summary>
        private void CanRunLEDTimerTick(object sender, EventArgs e)
        {
            if (_canRunFlashData == null || IsCollapsed)
            {
                return;
            }
            if (_isCanRunFlashFinished)
            {
                switch (_canRunFlashData)
                {
                    case 1://Single
                        _canRunLedState = CanRunLedFlash.Single;
                        break;
                    case 4:
                        ellCanRun.Fill = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                        _canRunLedState = CanRunLedFlash.Blink;
                        break;
                    case 7:
                        ellCanRun.Fill = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                        _canRunLedState = CanRunLedFlash.On;
                        break;
                }
                _isCanRunFlashFinished = false;
            }
            else
            {
                switch (_canRunLedState)
                {
                    case CanRunLedFlash.Blink:
                        if (!_isCanGreenColor)
                        {
                            ellCanRun.Fill = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                            _canRunLEDTimer.Interval = new TimeSpan(0, 0, 0, 0, FlashBlinkInterval);
                            _isCanGreenColor = true;
                        }
                        else
                        {
                            ellCanRun.Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
                            _canRunLEDTimer.Interval = new TimeSpan(0, 0, 0, 0, FlashBlinkInterval);
                            _isCanRunFlashFinished = true;
                            _isCanGreenColor = false;
                        }

                        break;
                    // On keeps the LED green and ends the cycle after one 200 ms step, so the code
                    // is read again on the next tick.
                    case CanRunLedFlash.On:
                        ellCanRun.Fill = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                        _canRunLEDTimer.Interval = new TimeSpan(0, 0, 0, 0, FlashBlinkInterval);
                        _isCanRunFlashFinished = true;
                        break;
                    // Single, and any pattern not named above: green for 200 ms, then grey
                    // followed by a 1000 ms pause before the code is read again.
                    default:
                        if (!_isCanGreenColor)
                        {
                            ellCanRun.Fill = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                            _canRunLEDTimer.Interval = new TimeSpan(0, 0, 0, 0, FlashBlinkInterval);
                            _isCanGreenColor = true;
                        }
                        else
                        {
                            ellCanRun.Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
                            _canRunLEDTimer.Interval = new TimeSpan(0, 0, 0, 0, FlashOffInterval);
                            _isCanRunFlashFinished = true;
                            _isCanGreenColor = false;
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Maps the 3-bit error code at the start of each cycle: 0 is Off, 1-3 are one to three
        /// flashes, 4 is Blink, 6 is Flash and 7 is On. Code 5 keeps the previous pattern. Off and
        /// On are painted on this first tick; the other patterns are painted on the ticks that
        /// follow.
        /// </summary>
        private void CanErrorblinkTick(object sender, EventArgs e)
        {
            if (_canErrorFlashData == null || IsCollapsed)
            {
                return;
            }
            if (_isCanErrorFlashFinished)
            {
                switch (_canErrorFlashData)
                {
                    case 0:
                        ellCanErr.Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
                        _canErrorFlashIndicator = 0;
                        _canErrorLedState = CanErrorLedFlash.Off;
                        break;
                    case 1:
                        _canErrorFlashIndicator = 1;
                        _canErrorLedState = CanErrorLedFlash.Single;
                        break;
                    case 2:
                        _canErrorFlashIndicator = 2;
                        _canErrorLedState = CanErrorLedFlash.Double;
                        break;
                    case 3:
                        _canErrorFlashIndicator = 3;
                        _canErrorLedState = CanErrorLedFlash.Triple;
                        break;
                    case 4:
                        _canErrorFlashIndicator = 0;
                        _canErrorLedState = CanErrorLedFlash.Blink;
                        break;
                    case 6:
                        _canErrorFlashIndicator = 0;
                        _canErrorLedState = CanErrorLedFlash.Flash;
                        break;
                    case 7:
                        _canErrorLedState = CanErrorLedFlash.On;
                        ellCanErr.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                        _canErrorFlashIndicator = 0;
                        break;
                }
                _isCanErrorFlashFinished = false;
            }
            else
            {
                switch (_canErrorLedState)
                {
                    // One red-then-grey pair per cycle, with 200 ms steps for Blink and 50 ms
                    // steps for Flash. The code is read again after the grey step.
                    case CanErrorLedFlash.Blink:
                    case CanErrorLedFlash.Flash:
                        _canErrorLEDTimer.Interval = _canErrorLedState == CanErrorLedFlash.Blink
                                                         ? new TimeSpan(0, 0, 0, 0, FlashBlinkInterval)
                                                         : new TimeSpan(0, 0, 0, 0, RapidFlashInterval);
                        if (!_isvisible)
                        {
                            ellCanErr.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                            _isvisible = true;
                        }
                        else
                        {
                            ellCanErr.Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
                            _isCanErrorFlashFinished = true;
                            _isvisible = false;
                        }
                        _canErrorFlashCounter = 0;
                        break;
                    // The colour was already set when the cycle started. This tick only ends the
                    // cycle and waits 200 ms, so the code is checked again about every two ticks.
                    case CanErrorLedFlash.Off:
                    case CanErrorLedFlash.On:
                        _isCanErrorFlashFinished = true;
                        _canErrorLEDTimer.Interval = new TimeSpan(0, 0, 0, 0, FlashBlinkInterval);
                        _canErrorFlashCounter = 0;
                        break;
                    // Single, Double and Triple flash red for 200 ms, then grey. For Double, the
                    // first grey step leaves the counter at 1 and the next interval at 200 ms; the
                    // second grey step reaches 2, sets a 1000 ms pause, ends the cycle and resets
                    // the counter to 0.
                    default:
                        if (!_isvisible)
                        {
                            ellCanErr.Fill = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                            _canErrorLEDTimer.Interval = new TimeSpan(0, 0, 0, 0, FlashBlinkInterval);
                            ellCanErr.Opacity = 1;
                            _isvisible = true;
                        }
                        else
                        {
                            ellCanErr.Fill = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128));
                            _canErrorFlashCounter++;
                            _isvisible = false;
                            _canErrorLEDTimer.Interval = _canErrorFlashCounter >= _canErrorFlashIndicator
                                                             ? new TimeSpan(0, 0, 0, 0, FlashOffInterval)
                                                             : new TimeSpan(0, 0, 0, 0, FlashBlinkInterval);
                            _isCanErrorFlashFinished = _canErrorFlashCounter >= _canErrorFlashIndicator;
                            _canErrorFlashCounter = _canErrorFlashCounter < _canErrorFlashIndicator
                                                        ? _canErrorFlashCounter
                                                        : 0;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// First argument 0: a set second bit gives Missing when the third bit is 0 and Lost when
        /// it is 1; otherwise a set third bit gives Unknown, and all zero gives Ok. First argument
        /// 1: the third bit picks Assigned or Configured, and a set second bit turns these into
        /// Failed and Default respectively.
        /// </summary>
        private static MasterState FindStateField(int assignedValue, int faultValue, int configuredValue)
        {
            MasterState state;
            if (assignedValue == 0)
            {
                if (faultValue == 1)
                {
                    state = configuredValue == 0 ? MasterState.Missing : MasterState.Lost;
                }
                else if (configuredValue == 1)
                {
                    state = MasterState.Unknown;
                }
                else
                    state = MasterState.Ok;
            }

            else
            {
                state = MasterState.Assigned;
                if (configuredValue == 0)
                {
                    if (faultValue == 1)
                        state = MasterState.Failed;
                }
                else
                {
                    state = MasterState.Configured;
                    if (faultValue == 1)
                        state = MasterState.Default;
                }
            }
            return state;
        }

        /// <summary>
        /// A 0 in the first argument gives NotAssigned. Otherwise the first set bit among the next
        /// three, in order, decides Stopped, Operational or PreOperational, with Unknown when none
        /// is set. The check below overrides this with Unknown whenever two or more of those three
        /// bits are set.
        /// </summary>
        private static NMT FindNMTField(int assignedBitValue, int stoppedBitValue, int operationalBitValue, int preOperationalBitValue)
        {
            NMT nmtType;
            if (assignedBitValue == 0)
            {
                nmtType = NMT.NotAssigned;
            }
            else
            {
                nmtType = NMT.Unknown;
                if (stoppedBitValue == 1)
                    nmtType = NMT.Stopped;
                else if (operationalBitValue == 1)
                    nmtType = NMT.Operational;
                else if (preOperationalBitValue == 1)
                    nmtType = NMT.PreOperational;
                if ((stoppedBitValue == 1 && operationalBitValue == 1 && preOperationalBitValue == 1) || (stoppedBitValue == 1 && operationalBitValue == 0 && preOperationalBitValue == 1) || (stoppedBitValue == 1 && operationalBitValue == 1 && preOperationalBitValue == 0) || (stoppedBitValue == 0 && operationalBitValue == 1 && preOperationalBitValue == 1))
                    return NMT.Unknown;
            }
            return nmtType;
        }

        /// <summary>
        /// Returns null for a clear bit. The slave list uses that null to decide between the
        /// emergency colour and black.
        /// </summary>
        private static Emergency? FindEmergencyField(int emergencyBitValue)
        {
            if (emergencyBitValue == 1)
            {
                return Emergency.Emergency;
            }
            return null;
        }

        /// <summary>
        /// When the page unloads, only the error LED timer is stopped, and only if it is running.
        /// </summary>
        private void CanOpenStatusPageUnloaded(object sender, RoutedEventArgs e)
        {
            if (_canErrorLEDTimer != null && _canErrorLEDTimer.IsEnabled)
            {
                _canErrorLEDTimer.Stop();
            }
        }

        /// <summary>
        /// Both reset buttons write a word to the command address; the bus load reset and the
        /// counter reset differ only in the literal value written.
        /// </summary>
        private void BtnResetBusLoadClick(object sender, RoutedEventArgs e)
        {
            HandleRequest.WriteBol(_cmdAddress, DataType.TypeW.ToString(), DiagnosticsResource.AppID, "0x0010");
        }

        private void BtnResetCounterClick(object sender, RoutedEventArgs e)
        {
            HandleRequest.WriteBol(_cmdAddress, DataType.TypeW.ToString(), DiagnosticsResource.AppID, "0X0008");
        }

        #endregion
    }
}
