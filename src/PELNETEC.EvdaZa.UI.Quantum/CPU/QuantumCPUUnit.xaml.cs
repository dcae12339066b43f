/*
 * Draws one Quantum CPU module in the rack view and keeps its run status and hot-standby state
 * current by polling the server. The constructor fills the labels from the layout data, wires
 * mouse handlers and starts a DispatcherTimer. Each tick requests the hot-standby word and the CPU
 * run status for the matching I/O groups. HandleRequestCommunicationCompleted decodes each reply
 * into fields and GlobalStatusInfo flags, redraws the peer button and restarts the timer once
 * every awaited reply has arrived. Clicks on the module or its Ethernet port lazily create and pop
 * up status pages. The peer button's handler builds the peer PLC's URL and asks the host page to
 * load it.
 */
namespace PELNETEC.EvdaZa.UI.Quantum.CPU
{
    #region Using Directives

    #region System namespaces

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Text;

    #endregion

    #region Silverlight namespaces

    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;
    using System.Windows.Threading;

    #endregion

    #region common and abstraction namespaces

    using DataAbstraction;
    using PELNETEC.EvdaZa.Common;
    using PELNETEC.EvdaZa.Communication;
    using PELNETEC.EvdaZa.Resources.Quantum;
    using PELNETEC.EvdaZa.UI.Common.Status;
    using PELNETEC.EvdaZa.UI.Quantum.DeviceRef;
    using PELNETEC.EvdaZa.UI.Quantum.Status;
    using StatusPageCreator = PELNETEC.EvdaZa.UI.Common.Status.StatusPageCreator;
    using PELNETEC.EvdaZa.UIAbstraction;

    #endregion


    #endregion

    /// <summary>
    /// This class will contains the methods that are related to the representation of a Quantum Cpu unit
    /// </summary>
    public partial class QuantumCPUUnit : UserControl, IElement
    {
        #region Data members

        /// <summary>
        /// Layout node for this module, set by InitializeLayoutElementData; later read for I/O
        /// groups, attributes and status page creation.
        /// </summary>
        private ILayoutElement layoutelementdata = null;

        private IStatusPage elementstatuspage = null;

        private IVirtualCanvas visualparent;

        /// <summary>
        /// Tri-state: null until the first hot-standby reply has been decoded, then true or false.
        /// ChangeModuleRunStatus shows an empty run text while it is still null.
        /// </summary>
        private bool? _isInHotStandByMode;

        /// <summary>
        /// Cached AppID/address pair for the CPU run status request; the Key stays null until a
        /// CPUStatus I/O group supplies both attributes, and once set it is reused on later ticks.
        /// </summary>
        private KeyValuePair<string, string> _statusAddress;

        /// <summary>
        /// Set only by a press on the Ethernet port, so a release there opens the Ethernet page
        /// only after a matching press.
        /// </summary>
        private bool _isMouseDown;

        /// <summary>
        /// Ethernet statistics page, created on the first Ethernet port click and reused
        /// afterwards.
        /// </summary>
        private IStatusPage _ethStatusPage;

        /// <summary>
        /// Passed to the status page provider when pages are created.
        /// </summary>
        private string racknumber = null;

        /// <summary>
        /// Only stored and returned through ShowContextMenu; nothing in this class reads it.
        /// </summary>
        private bool showcontextmenu = false;

        /// <summary>
        /// This CPU's role, decoded from bits 0-1 of the hot-standby word.
        /// </summary>
        private HotStandByCpuStatus _cpuStatus;

        /// <summary>
        /// The peer CPU's role, decoded from bits 2-3 of the hot-standby word.
        /// </summary>
        private HotStandByCpuStatus _peerCpuStatus;

        /// <summary>
        /// timer for refreshing value from server
        /// </summary>
        private DispatcherTimer _statusFetchTimer;

        /// <summary>
        /// False until the timer is first started, so the first poll runs with a zero interval and
        /// every later poll waits the configured delay.
        /// </summary>
        private bool _isNextRequest;

        /// <summary>
        /// Count of replies still awaited for the current poll; it is static, so every instance of
        /// this control shares one counter.
        /// </summary>
        private static int _gotAllResult = 0;

        /// <summary>
        /// Pointer position at press time; a release at exactly the same position counts as a click
        /// and opens a page, any movement does not.
        /// </summary>
        private Point _startPosition;

        /// <summary>
        /// Power supply page, created on the first DisplayPowerSupply call and reused afterwards.
        /// </summary>
        private IStatusPage pwrsupplystatuspage = null;

        #endregion
        #region Constructors

        /// <summary>
        /// This constructor will create the user control from the data
        /// </summary>
        /// <param name="data">object that contains the data of this element</param>
        /// <param name="parentcanvas">The canvas object that contains this element</param>
        public QuantumCPUUnit(ILayoutElement data, IVirtualCanvas parentcanvas, string racknum)
        {
            // InitializeComponent must run first because CPUObject and the labels used below are
            // built by it.
            InitializeComponent();
            _statusAddress = new KeyValuePair<string, string>();
            Cursor = System.Windows.Input.Cursors.Hand;
            this.VisualParent = parentcanvas;
            // The Ethernet port gets hover and click handlers only when its IP attribute matches
            // the configured address.
            InitializeEthernetPort(data);
            MouseLeftButtonUp += new MouseButtonEventHandler(QuantumCPUUnitMouseLeftButtonUp);
            MouseLeftButtonDown += new MouseButtonEventHandler(QuantumCPUUnitMouseLeftButtonDown);
            MouseRightButtonDown += new MouseButtonEventHandler(QuantumCPUUnitMouseRightButtonDown);
            MouseRightButtonUp += new MouseButtonEventHandler(QuantumCPUUnitMouseRightButtonUp);
            // Sets ElementData before the timer starts, because every tick reads
            // ElementData.IOGroups.
            InitializeLayoutElementData(data);
            this.RackNumber = racknum;

            // add event handler to communication completion
            HandleRequest.CommunicationCompleted += new CommunicationCompletedEventHandler(HandleRequestCommunicationCompleted);

            // start timer
            StartTimerForCPUStatus();
        }

        /// <summary>
        /// his method is to do cpu related stuff
        /// </summary>
        private void QuantumCPUUnitMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Looks up a shared button on the root visual whose name comes from the application
            // resources; if it is not found, a right click does nothing.
            Button contextmenu = ((UserControl)Application.Current.RootVisual).FindName(Application.Current.Resources["PowerButtonName"] as string) as Button;
            if (contextmenu != null)
            {
                contextmenu.Visibility = System.Windows.Visibility.Visible;
                // Places the button at the pointer, measured against the root visual, and stores
                // this unit in Tag so the button's handler can reach the module that was clicked.
                contextmenu.Margin = new Thickness(e.GetPosition(Application.Current.RootVisual).X, e.GetPosition(Application.Current.RootVisual).Y, 0, 0);
                contextmenu.Tag = this;
            }
        }

        /// <summary>
        /// his method is to do cpu related stuff
        /// </summary>
        private void QuantumCPUUnitMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Closes any open module page before the context button appears.
            _startPosition = e.GetPosition(this);
            if (ElementStatusPage != null)
                StatusPageCreator.DestroyPage(ElementStatusPage);
            // Marking the right-button press handled stops Silverlight's own context menu and lets
            // this control receive MouseRightButtonUp.
            e.Handled = true;
        }

        /// <summary>
        /// method to handle ethernet port mouse left button down
        /// </summary>
        /// <param name="sender">Mouse button event handler</param>
        /// <param name="e">Mouse button event argument</param>
        private void EthernetPortMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ((FrameworkElement)sender).CaptureMouse();
            // Handled stops the press from bubbling to the module's own left-button handler, so an
            // Ethernet click does not also destroy the module page and capture the mouse for the
            // whole control.
            e.Handled = true;
            _isMouseDown = true;
            _startPosition = e.GetPosition(this);
            // Resets the scale of an already open Ethernet page before it may be shown again.
            if (_ethStatusPage != null)
                StatusPageCreator.ResetScale(_ethStatusPage);
        }

        /// <summary>
        /// method to handle ethernet port mouse left button up
        /// </summary>
        /// <param name="sender">Mouse button event handler</param>
        /// <param name="e">Mouse button event argument</param>
        private void EthernetPortMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A release with no matching press on the port, for example after dragging in from
            // elsewhere, is ignored.
            if (_isMouseDown)
            {
                _isMouseDown = false;
                ((FrameworkElement)sender).ReleaseMouseCapture();
                e.Handled = true;
                // Passing true selects the Ethernet statistics page instead of the module page; it
                // is created only on the first click.
                InitializeElement(true);
                if (_ethStatusPage != null)
                {
                    // Pops the page up only when the pointer has not moved since the press, so a
                    // drag does not open it.
                    if (_startPosition == e.GetPosition(this))
                    {
                        StatusPageCreator.ChangeToPopUpScreen(_ethStatusPage);
                    }
                }
            }
        }

        /// <summary>
        /// method to handle ethernet port mouse leave
        /// </summary>
        /// <param name="sender">Mouse event handler</param>
        /// <param name="e">Mouse event argument</param>
        private static void EthernetPortMouseLeave(object sender, MouseEventArgs e)
        {
            ((FrameworkElement)sender).RenderTransform = new ScaleTransform { ScaleX = 1.0, ScaleY = 1.0 };
        }

        /// <summary>
        /// method to handle ethernet port mouse enter
        /// </summary>
        /// <param name="sender">Mouse event handler</param>
        /// <param name="e">Mouse event argument</param>
        private static void EthernetPortMouseEnter(object sender, MouseEventArgs e)
        {
            ((FrameworkElement)sender).RenderTransform = new ScaleTransform { ScaleX = 1.2, ScaleY = 1.2 };
        }

        /// <summary>
        /// event handler for communication complete in handle request
        /// this bool signify for global cpu global status diag key
        /// </summary>
        /// <param name="result">generic pair of key and list of key value pair are result from handle request</param>
        private void HandleRequestCommunicationCompleted(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            // The communication event is shared by every request, so the reply's key decides which
            // field it updates; replies with any other key are ignored here.
            try
            {
                //// for getting is hot stand by
                if (result.Key.ToString() == DiagnosticsResource.GlobalHSTDBy)
                {
                    // A null value, an unparsable first entry or any exception while decoding
                    // (such as an empty list) leaves the CPU treated as not in hot standby.
                    try
                    {
                        //// check for correct data
                        if (result.Value != null)
                        {
                            int res;
                            // Only the first entry of the reply is decoded, as an integer bit
                            // field.
                            if (int.TryParse(result.Value[0].Value, out res))
                            {
                                // Bit 15 flags hot-standby mode. For example res = 0x8009 (32777)
                                // gives bit 15 = 1 (hot standby), bits 0-1 = 1 (this CPU Backup),
                                // bits 2-3 = 2 (peer Primary), and bits 4, 5 and 6 = 0 (no
                                // mismatch, unit A, no link error).
                                int tempVal = (res >> 15) & 1;
                                _isInHotStandByMode = tempVal == 1;

                                // Bits 0-1 give this CPU's role; only Standby (3) marks this PLC
                                // as the secondary one, which later decides the peer address and
                                // navigation tags.
                                switch (res & 0x3)
                                {
                                    case 0x0:
                                        _cpuStatus = HotStandByCpuStatus.NotConnected;
                                        GlobalStatusInfo.IsSecondaryPLC = false;
                                        break;
                                    case 0x1:
                                        _cpuStatus = HotStandByCpuStatus.Backup;
                                        GlobalStatusInfo.IsSecondaryPLC = false;
                                        break;
                                    case 0x2:
                                        _cpuStatus = HotStandByCpuStatus.Primary;
                                        GlobalStatusInfo.IsSecondaryPLC = false;
                                        break;
                                    case 0x3:
                                        _cpuStatus = HotStandByCpuStatus.Standby;
                                        GlobalStatusInfo.IsSecondaryPLC = true;
                                        break;
                                }

                                // Bits 2-3 give the peer CPU's role, using the same mapping as
                                // bits 0-1.
                                switch ((res >> 2) & 0x3)
                                {
                                    case 0x0:
                                        _peerCpuStatus = HotStandByCpuStatus.NotConnected;
                                        break;
                                    case 0x1:
                                        _peerCpuStatus = HotStandByCpuStatus.Backup;
                                        break;
                                    case 0x2:
                                        _peerCpuStatus = HotStandByCpuStatus.Primary;
                                        break;
                                    case 0x3:
                                        _peerCpuStatus = HotStandByCpuStatus.Standby;
                                        break;
                                }

                                // Bit 4 sets the global mismatch flag, which colours the peer text
                                // and picks the tag added to the peer URL.
                                int mhsb = (res >> 4) & 1;

                                if (mhsb == 1)
                                {
                                    GlobalStatusInfo.IsMismatchInHotStndbyMode = true;
                                }
                                else if (mhsb == 0)
                                {
                                    GlobalStatusInfo.IsMismatchInHotStndbyMode = false;
                                }

                                // Bit 5 set means unit B; clear means unit A.
                                int unit = (res >> 5) & 1;

                                if (unit == 1)
                                {
                                    GlobalStatusInfo.IsUnitA = false;
                                }
                                else if (unit == 0)
                                {
                                    GlobalStatusInfo.IsUnitA = true;
                                }

                                // Bit 6 set means the link to the peer is in error, which hides
                                // the peer button.
                                int conn = (res >> 6) & 1;

                                if (conn == 0)
                                {
                                    GlobalStatusInfo.IsLinkError = false;
                                }
                                else if (conn == 1)
                                {
                                    GlobalStatusInfo.IsLinkError = true;
                                }
                            }
                            else
                                _isInHotStandByMode = false;
                        }
                        else
                            _isInHotStandByMode = false;
                    }
                    catch
                    {
                        _isInHotStandByMode = false;
                    }

                    // The peer button is redrawn after every hot-standby reply, including failed
                    // ones, so it is hidden once the mode falls back to false.
                    try
                    {
                        // intialize peer button
                        InitializeHSBYButton();
                    }
                    catch (Exception exception)
                    {
                        //// log the exception
                        ExceptionHandler.HandleException(exception);
                    }

                    // When every reply awaited in this poll has come in, the counter reaches zero
                    // and the next poll is scheduled.
                    _gotAllResult--;
                    if (_gotAllResult <= 0)
                    {
                        // start timer
                        StartTimerForCPUStatus();
                    }
                }
                else if (result.Key.ToString() == DiagnosticsResource.GlobalCPUSDEVICETATUSDiagKey)
                {
                    // A non-empty reply updates the run text; a null reply turns communication off
                    // globally, so later ticks only reschedule without sending requests; an empty
                    // list changes nothing.
                    if (result.Value != null)
                    {
                        if (result.Value.Count > 0)
                            ChangeModuleRunStatus(DiagnosticsResource.IsTrue(result.Value[0].Value));
                    }
                    else
                        GlobalStatusInfo.IsCommunicationAllowed = false;
                    // Same countdown as the hot-standby branch, so the timer restarts only after
                    // whichever reply comes last.
                    _gotAllResult--;
                    if (_gotAllResult <= 0)
                    {
                        // start timer
                        StartTimerForCPUStatus();
                    }
                }
            }
            catch (Exception exception)
            {
                //// log the exception
                ExceptionHandler.HandleException(exception);
            }
        }

        /// <summary>
        /// method to initialize peer button
        /// </summary>
        private void InitializeHSBYButton()
        {
            // Takes the peer button and its label by position, as the fourth and fifth children of
            // the root grid, so the root layout must keep them at those indexes.
            var peerButton = (Button)((Grid)((UserControl)Application.Current.RootVisual).Content).Children[3];
            var peerText = (TextBlock)((Grid)((UserControl)Application.Current.RootVisual).Content).Children[4];
            // Removing before adding keeps a single click handler, although this runs on every
            // hot-standby reply.
            peerButton.Click -= new RoutedEventHandler(HsybtnClick);
            peerButton.Click += new RoutedEventHandler(HsybtnClick);
            // The peer controls are shown only in hot-standby mode with a working link; a null
            // mode counts as not in hot standby.
            if (_isInHotStandByMode == true && !GlobalStatusInfo.IsLinkError)
            {
                peerButton.Visibility = Visibility.Visible;
                peerText.Visibility = Visibility.Visible;
                //// condition for same status
                if (_peerCpuStatus == HotStandByCpuStatus.Backup && _cpuStatus == HotStandByCpuStatus.Backup)
                {
                    // With both CPUs reporting Backup the button is disabled; on unit B this PLC
                    // is also marked secondary, which changes the tooltip.
                    peerText.Text = LanguageSpecificResourceLoader.Dictionary[_peerCpuStatus.ToString()].ToString();
                    if (!GlobalStatusInfo.IsUnitA)
                    {
                        GlobalStatusInfo.IsSecondaryPLC = true;
                        peerText.SetValue(ToolTipService.ToolTipProperty,
                                          DiagnosticsResource.CreateToolTip(
                                              LanguageSpecificResourceLoader.Dictionary[
                                                  @"Click_to_navigate_to_Primary_PLC"].ToString()));
                    }
                    else
                        peerText.SetValue(ToolTipService.ToolTipProperty,
                                          DiagnosticsResource.CreateToolTip(
                                              LanguageSpecificResourceLoader.Dictionary[
                                                  @"Click_to_navigate_to_Peer_PLC"].ToString()));
                    peerButton.IsEnabled = false;
                    peerText.Text = LanguageSpecificResourceLoader.Dictionary[HotStandByCpuStatus.Backup.ToString()].ToString();
                }
                else if (_peerCpuStatus == HotStandByCpuStatus.Backup)
                {
                    // Peer in Backup with this CPU in another role: the label shows Backup and the
                    // button stays disabled.
                    peerText.Text = LanguageSpecificResourceLoader.Dictionary[HotStandByCpuStatus.Backup.ToString()].ToString();
                    peerButton.IsEnabled = false;
                }
                //// condition for different status
                else if (_cpuStatus == HotStandByCpuStatus.Standby || _peerCpuStatus == HotStandByCpuStatus.Primary)
                {
                    // This CPU in Standby or the peer Primary makes this PLC the secondary, so the
                    // button leads to the primary.
                    GlobalStatusInfo.IsSecondaryPLC = true;
                    peerText.Text = LanguageSpecificResourceLoader.Dictionary[_peerCpuStatus.ToString()].ToString();
                    peerButton.IsEnabled = true;
                    peerText.SetValue(ToolTipService.ToolTipProperty,
                                      DiagnosticsResource.CreateToolTip(
                                          LanguageSpecificResourceLoader.Dictionary[
                                              @"Click_to_navigate_to_Primary_PLC"].ToString()));
                }
                else if (_peerCpuStatus == HotStandByCpuStatus.Standby || _cpuStatus == HotStandByCpuStatus.Primary)
                {
                    // Otherwise a peer in Standby or this CPU Primary makes this PLC the primary,
                    // and the button leads to the peer. If no branch matches, such as both not
                    // connected, the label text and button state are left as they were.
                    GlobalStatusInfo.IsSecondaryPLC = false;
                    peerText.Text = LanguageSpecificResourceLoader.Dictionary[_peerCpuStatus.ToString()].ToString();
                    peerButton.IsEnabled = true;
                    peerText.SetValue(ToolTipService.ToolTipProperty,
                                      DiagnosticsResource.CreateToolTip(
                                          LanguageSpecificResourceLoader.Dictionary[
                                              @"Click_to_navigate_to_Peer_PLC"].ToString()));
                }

                // The label turns red while a hot-standby mismatch is flagged and grey otherwise.
                peerText.Foreground = GlobalStatusInfo.IsMismatchInHotStndbyMode
                                          ? new SolidColorBrush(Color.FromArgb(255, 255, 0, 0))
                                          : new SolidColorBrush(Color.FromArgb(255, 108, 108, 110));
            }
            else
            {
                // Outside hot-standby mode, or on a link error, both peer controls are collapsed.
                peerButton.Visibility = Visibility.Collapsed;
                peerText.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// method to start timer for getting value from server
        /// </summary>
        private void StartTimerForCPUStatus()
        {
            // The timer and its Tick handler are created once and reused for every poll.
            if (_statusFetchTimer == null)
            {
                _statusFetchTimer = new DispatcherTimer();
                _statusFetchTimer.Tick += new EventHandler(StatusFetchTimerTick);
            }
            
            // Stopping before changing the interval makes each call restart the countdown from its
            // full length.
            if (_statusFetchTimer.IsEnabled)
            {
                _statusFetchTimer.Stop();
            }

            // The first start uses a zero interval so the first poll runs on the next dispatcher
            // pass; later starts wait RequestDelayGlobal when IsClickAllowed is true and
            // RequestDelayGlobalDiagOpen otherwise.
            if (!_isNextRequest)
            {
                _statusFetchTimer.Interval = new TimeSpan(0, 0, 0);
                _isNextRequest = true;
            }
            else
            {
                _statusFetchTimer.Interval = GlobalStatusInfo.IsClickAllowed ? GlobalStatusInfo.RequestDelayGlobal : GlobalStatusInfo.RequestDelayGlobalDiagOpen;
            }
            // The tick handler stops the timer at once, so each start gives exactly one poll.
            _statusFetchTimer.Start();
        }

        /// <summary>
        /// method to handle tick of timer
        /// </summary>
        /// <param name="sender">Timer object as sender</param>
        /// <param name="e">Timer event argument</param>
        private void StatusFetchTimerTick(object sender, EventArgs e)
        {
            ((DispatcherTimer)sender).Stop();

            // While communication is disallowed no request is sent, and the timer is simply
            // rescheduled with the normal delay.
            if (!GlobalStatusInfo.IsCommunicationAllowed)
            {
                StartTimerForCPUStatus();
            }
            else
            {
                // Starts at 1 for the CPU status reply and becomes 2 when a hot-standby request is
                // sent too. With both groups present the two replies count down 2 to 1 to 0; with
                // only the status group one reply takes it from 1 to 0.
                _gotAllResult = 1;
                // Polling continues only once a reply arrives and brings the counter to zero,
                // since this tick does not restart the timer itself.
                foreach (var iogrp in ElementData.IOGroups)
                {
                    //// first check which io group is selected
                    var ioType = DiagnosticsResource.IsAttributePresent(iogrp.NodeInfo, DiagnosticsAttribute.ID);
                    // Hot-standby groups for the 84 and 140 models are both read under the
                    // GlobalHSTDBy key.
                    if (ioType != null &&
                        (ioType == DiagnosticsAttribute.IsHotStandByCPUCardFor84Model.ToString() ||
                        ioType == DiagnosticsAttribute.IsHotStandByCPUCardFor140Model.ToString()))
                    {
                        var statusAppID = DiagnosticsResource.IsAttributePresent(iogrp.NodeInfo, DiagnosticsAttribute.AppID);
                        var statusAddress = DiagnosticsResource.IsAttributePresent(iogrp.NodeInfo, DiagnosticsAttribute.Address);

                        if (statusAppID != null && statusAddress != null)
                        {
                            // A hot-standby group missing its AppID or address sends no request
                            // and leaves the mode false.
                            _gotAllResult = 2;
                            // get the value
                            HandleRequest.GetValue(statusAppID, statusAddress, DiagnosticsResource.AppID, DiagnosticsResource.GlobalHSTDBy);
                        }
                        else
                            _isInHotStandByMode = false;
                    }

                    // The CPU status request goes out under the run-status key whenever an address
                    // has ever been cached, even if this tick's group lacks the attributes.
                    if (ioType != null && ioType == DiagnosticsAttribute.CPUStatus.ToString())
                    {
                        var statusAppID = DiagnosticsResource.IsAttributePresent(iogrp.NodeInfo, DiagnosticsAttribute.AppID);
                        var statusAddress = DiagnosticsResource.IsAttributePresent(iogrp.NodeInfo, DiagnosticsAttribute.Address);

                        // Replaces the cached address only when both attributes are present.
                        if (statusAppID != null && statusAddress != null)
                            _statusAddress = new KeyValuePair<string, string>(statusAppID, statusAddress);

                        //// if key is null, then no need to fetch
                        if (_statusAddress.Key != null)
                            HandleRequest.GetValue(_statusAddress.Key, _statusAddress.Value, DiagnosticsResource.AppID, DiagnosticsResource.GlobalCPUSDEVICETATUSDiagKey);
                    }
                }
            }
        }

        /// <summary>
        /// method to initialize ethernet port
        /// </summary>
        /// <param name="data">layout element as parameter</param>
        private void InitializeEthernetPort(ILayoutElement data)
        {
            // get the ethernet port link
            var ethIpAddress = DiagnosticsResource.IsAttributePresent(data.NodeInfo, DiagnosticsAttribute.IpAddress);
           // The configured IPAddress resource is compared without regard to case; an unmatched or
           // missing IP attribute leaves the port without tooltip or handlers.
           if (ethIpAddress != null && ethIpAddress.Equals(Application.Current.Resources["IPAddress"] as string, StringComparison.OrdinalIgnoreCase))
            {
                // The enter and leave handlers enlarge the port by 1.2 on hover and restore scale
                // 1.0 on leave.
                CPUObject.EthernetPort.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary[@"Click_to_display_Ethernet_Statistics"].ToString()));
                CPUObject.EthernetPort.MouseEnter += new MouseEventHandler(EthernetPortMouseEnter);
                CPUObject.EthernetPort.MouseLeave += new MouseEventHandler(EthernetPortMouseLeave);
                CPUObject.EthernetPort.MouseLeftButtonDown += new MouseButtonEventHandler(EthernetPortMouseLeftButtonDown);
                CPUObject.EthernetPort.MouseLeftButtonUp += new MouseButtonEventHandler(EthernetPortMouseLeftButtonUp);
            }
        }
        
        #region Peer button events

        /// <summary>
        /// method to handle hsyb btn click
        /// </summary>
        /// <param name="sender">Object as sender</param>
        /// <param name="e">Routed event arguments</param>
        private static void HsybtnClick(object sender, RoutedEventArgs e)
        {
            // The peer's address is derived from the local one by changing its last dot-separated
            // part.
            string localIp = Application.Current.Resources["IPAddress"] as string;
            var ipValues = localIp.Split('.');
            string ipOctet = ipValues[ipValues.Count() - 1];
            int last = int.Parse(ipOctet);
            // A primary PLC's peer is one above its own last part and a secondary's is one below,
            // so a last part of 10 becomes 11 on the primary and 9 on the secondary.
            if (!GlobalStatusInfo.IsSecondaryPLC)
                last += 1;
            else
                last -= 1;
            ipValues[ipValues.Count() - 1] = last.ToString();

            // Rejoins the parts with dots, keeping the other parts unchanged.
            StringBuilder ipbuilder = new StringBuilder();

            int count = ipValues.Count();
            for (int i = 0; i < count; i++)
            {
                ipbuilder.Append(ipValues[i]);
                if (i != (count - 1))
                    ipbuilder.Append(@".");
            }

            // Navigation happens only when the current page URI contains "http"; otherwise the
            // click does nothing.
            String coppyurl = HtmlPage.Document.DocumentUri.ToString();

            if (coppyurl.Contains(@"http"))
            {
                StringBuilder peeraddressbuilder = new StringBuilder();

                // Chinese selects the Chinese page folder; every other language uses the English
                // one.
                if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.EnglishUSA)
                {
                    peeraddressbuilder.Append(@"http://" + ipbuilder + @"/html/english/index.htm?");
                }
                else if (DiagnosticsResource.CurrentLanguage == CultureEnumeration.ChineseZh)
                {
                    peeraddressbuilder.Append(@"http://" + ipbuilder + @"/html/chinese/index.htm?");
                }
                else
                    peeraddressbuilder.Append(@"http://" + ipbuilder + @"/html/english/index.htm?");

                // The primary adds the mismatch or match tag right after "?"; the secondary adds
                // no tag, and the replacements below remove one if present.
                if (!GlobalStatusInfo.IsSecondaryPLC)
                    peeraddressbuilder.Append(GlobalStatusInfo.IsMismatchInHotStndbyMode ? GlobalStatusInfo.MismatchTag : GlobalStatusInfo.MatchTag);
                else
                {
                    // if secondary last parameter must be 'MisPrimary' or 'msPrimary' remove that from request
                    if (peeraddressbuilder.ToString().Contains(@"?" + GlobalStatusInfo.MismatchTag))
                    {
                        peeraddressbuilder.Replace(@"?" + GlobalStatusInfo.MismatchTag, @"");
                    }

                    if (peeraddressbuilder.ToString().Contains(@"?" + GlobalStatusInfo.MatchTag))
                    {
                        peeraddressbuilder.Replace(@"?" + GlobalStatusInfo.MatchTag, @"");
                    }
                }

                // If something follows the "?" an "&" separates it, giving
                // "...index.htm?<tag>&Redirect=RackViewer" on the primary and
                // "...index.htm?Redirect=RackViewer" on the secondary.
                if (peeraddressbuilder[peeraddressbuilder.Length - 1] != '?')
                    peeraddressbuilder.Append("&");

                peeraddressbuilder.Append("Redirect=RackViewer");
                NavigateToPeerPlc(peeraddressbuilder.ToString());
            }
        }

        /// <summary>
        /// method to navigate to peer plc
        /// </summary>
        /// <param name="s">URL as parameter</param>
        private static void NavigateToPeerPlc(string s)
        {
            try
            {
                // Calls the host page's LoadRackViewer JavaScript function with the URL; if the
                // call fails, for example because the function is missing, the exception is logged
                // and nothing else happens.
                HtmlPage.Window.Invoke("LoadRackViewer", new object[] { s });
            }
            catch (Exception exp)
            {
                //// log the exception
                ExceptionHandler.HandleException(exp);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// his method is to do cpu related stuff
        /// </summary>
        private void QuantumCPUUnitMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Closes any open module page and records the press position for click detection on
            // release.
            _startPosition = e.GetPosition(this);
            if (ElementStatusPage != null)
                StatusPageCreator.DestroyPage(ElementStatusPage);
            // Capturing the mouse lets the release be seen even if the pointer has left the
            // control.
            CaptureMouse();
        }

        /// <summary>
        /// his method is to do cpu related stuff
        /// </summary>
        private void QuantumCPUUnitMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The module page is created on the first release and reused afterwards.
            InitializeElement(false);
            if (ElementStatusPage != null)
            {
                // Opens the page only when the pointer has not moved since the press.
                if (_startPosition == e.GetPosition(this))
                {
                    StatusPageCreator.ChangeToPopUpScreen(ElementStatusPage);
                }
            }
        }

        /// <summary>
        /// Method to initialize element
        /// </summary>
        /// <param name="isEth">bool to represent eth is clicked </param>
        private void InitializeElement(bool isEth)
        {
            // Both branches call the same provider; the fourth argument is true only for the
            // Ethernet page, and a null hot-standby mode is passed as false.
            if (!isEth)
            {
                if (ElementStatusPage == null)
                {
                    ElementStatusPage = StatusPageProvider.GetInstance().GetStatusPage(ElementData, RackNumber, Convert.ToBoolean(_isInHotStandByMode), false, false, ModuleStatus, false, false, false);
                    // Attaches the page to the virtual canvas only when it has no parent yet,
                    // since an element can have only one parent.
                    if (ElementStatusPage != null && ((UserControl)ElementStatusPage).Parent == null)
                    {
                        ElementStatusPage.SetParent(VisualParent.MyVirtualCanvas);
                    }
                }
            }
            else
            {
                if (_ethStatusPage == null)
                {
                    _ethStatusPage = StatusPageProvider.GetInstance().GetStatusPage(ElementData, RackNumber, Convert.ToBoolean(_isInHotStandByMode), true, false, ModuleStatus, false, false, false);
                    if (_ethStatusPage != null && ((UserControl)_ethStatusPage).Parent == null)
                    {
                        _ethStatusPage.SetParent(VisualParent.MyVirtualCanvas);
                    }
                }
            }
        }

        /// <summary>
        /// Method to initialize layout elements from layout elements data
        /// </summary>
        public void InitializeLayoutElementData(ILayoutElement data)
        {
            // Stores the layout node first; the label text below comes from its "Ref" attribute.
            ElementData = data;
            // Initialize module content
            var LayoutModuleData = ((ILayoutDataInfoManupulator)ElementData).NodeInfo["Ref"];
            string inputString = LayoutModuleData;
            string[] Result;
            string FrameVariableName="";
            char[] delimiter = { ' ' };

            // Splits on single spaces: the first token is the module number and the next up to
            // three tokens form the name, with later tokens dropped. For example "CPU1 Quantum Hot
            // Standby Unit" gives number "CPU1" and name "Quantum Hot Standby".
            Result = inputString.Split(delimiter);

            ModuleNumber.Text = Result[0];
            if (Result.Length>3)
            {
                FrameVariableName = Result[1] + " " + Result[2] + " " + Result[3];
            }
            else if (Result.Length>2)
            {
                FrameVariableName = Result[1] + " " + Result[2];
            }
            else if (Result.Length>1)
            {
                FrameVariableName = Result[1];
            }
            ModuleName.Text = FrameVariableName;
            // The four spellings cover every case form of "on", shown in green; any other text is
            // red.
            if (ModuleStatus.Text == "ON" || ModuleStatus.Text == "On" || ModuleStatus.Text == "on" || ModuleStatus.Text =="oN")
            {
                ModuleStatus.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
            }
            else
            {
                ModuleStatus.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
            }

        }
        
        #region properties

        /// <summary>
        /// Gets or sets the abstract representation of the layout element data with all attributes
        /// </summary>
        public ILayoutElement ElementData
        {
            get
            {
                return layoutelementdata;
            }

            set
            {
                layoutelementdata = value;
            }
        }

        /// <summary>
        /// Gets or sets the control that represents the color bar in the rack
        /// </summary>
        public System.Windows.Shapes.Shape ModuleColorBar
        {
            get
            {
                return CPUObject.moduleColorBar;
            }

            set
            {
                // The value is cast to Rectangle, so assigning any other Shape throws an
                // InvalidCastException.
                CPUObject.moduleColorBar = (Rectangle)value;
            }
        }

        /// <summary>
        /// Gets or sets the control that contains the module name in the rack
        /// </summary>
        public TextBlock ModuleName
        {
            get
            {
                return CPUObject.moduleName;
            }

            set
            {
                CPUObject.moduleName = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the control that contains the module number in the rack
        /// </summary>
        public TextBlock ModuleNumber
        {
            get
            {
                return CPUObject.moduleNumber;
            }

            set
            {
                CPUObject.moduleNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the control that contains the module type in the rack
        /// </summary>
        public TextBlock ModuleType
        {
            get
            {
                return CPUObject.moduleType;
            }

            set
            {
                CPUObject.moduleType = value;
            }
        }

        /// <summary>
        /// Gets or sets the control that contains the module status in the rack
        /// </summary>
        public TextBlock ModuleStatus
        {
            get
            {
                return CPUObject.moduleStatus;
            }

            set
            {
                CPUObject.moduleStatus = value;
            }
        }

        /// <summary>
        /// Gets or sets the control that contains the module run status in the rack
        /// </summary>
        public TextBlock ModuleRunStatus
        {
            get
            {
                return CPUObject.moduleRunStatus;                
            }

            set
            {
                CPUObject.moduleRunStatus = value;
            }
        }

        /// <summary>
        /// Gets the control that represents this element in the rack
        /// </summary>
        public FrameworkElement Element
        {
           get
           {
               return this;
           }
        }

        /// <summary>
        /// Gets the horizontal offset of connection
        /// </summary>
        public double GetConnectionHorizontalOffset
        {
            get
            {
                return 60;
            }
        }

        /// <summary>
        /// Gets the vertical offset of connection
        /// </summary>
        public double GetConnectionVerticalOffset
        {
            get
            {
                return 615;
            }
        }

        /// <summary>
        /// Gets or sets the status page of this element that contains the complete diagnoses data
        /// </summary>
        public IStatusPage ElementStatusPage
        {
            get
            {
                return elementstatuspage;
            }
            set
            {
                elementstatuspage = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the canvas parent that contains this element
        /// </summary>
        public IVirtualCanvas VisualParent
        {
            get
            {
                return visualparent;
            }

            set
            {
                visualparent = value;
            }
        }

        /// <summary>
        /// Gets the size of the element in the diagnostics view
        /// </summary>
        public Size ElementSize
        {
            get
            {
                // Uses LayoutRoot's declared Width and Height, not its measured size.
                return new Size(LayoutRoot.Width, LayoutRoot.Height);
            }
        }

        /// <summary>
        /// Gets or sets the rack number 
        /// </summary>
        public string RackNumber
        {
            get { return racknumber; }
            set { racknumber = value; }
        }

        /// <summary>
        /// Method to change the module status to on or off
        /// </summary>
        /// <param name="isOn">boolean status of the module</param>
        public void ChangeModuleStatus(bool? isOn)
        {
            // The status label is shown even when the status is unknown.
            ModuleStatus.Visibility = System.Windows.Visibility.Visible;
            // A null status clears the text but leaves the colours as they were.
            if (isOn == null)
            {
                ModuleStatus.Text = "";
            }
            else if (isOn == true)
            {
                ModuleStatus.Text = "ON";
                ModuleStatus.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
                CPUDisplay.Fill = new SolidColorBrush(Color.FromArgb(255, 189, 236, 108));
            }
            else
            {
                // Switching off also clears the run status text, so no stale run state stays
                // visible.
                ModuleStatus.Text = "OFF";
                ModuleRunStatus.Text = "";
                ModuleStatus.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                CPUDisplay.Fill = new SolidColorBrush(Color.FromArgb(255, 96, 100, 89));
            }
            
        }

        /// <summary>
        /// Method to change the module run status to on or off
        /// </summary>
        /// <param name="isOn">boolean status of the module</param>
        public void ChangeModuleRunStatus(bool isOn)
        {
            ModuleRunStatus.Visibility = Visibility.Visible;
            // The run text depends on the hot-standby mode: false gives "Running" or "Stopped",
            // true appends the CPU role (such as "Run Primary"), and null, before the first
            // hot-standby reply, gives an empty text.
            if (isOn)
            {
                if (_isInHotStandByMode == false)
                    ModuleRunStatus.Text = @"Running";
                else if (_isInHotStandByMode == true)
                {
                    ModuleRunStatus.Text = @"Run " + _cpuStatus;
                }
                else
                    ModuleRunStatus.Text = @"";
                ModuleRunStatus.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0));
            }
            else
            {
                if (_isInHotStandByMode == false)
                    ModuleRunStatus.Text = @"Stopped";
                else if (_isInHotStandByMode == true)
                {
                    ModuleRunStatus.Text = @"Stop " + _cpuStatus;
                }
                else
                    ModuleRunStatus.Text = @"";
                ModuleRunStatus.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
            }
        }

        /// <summary>
        /// Gets the CPU rectangle control that is wrapped in this control
        /// </summary>
        public Rectangle CPUDisplay
        {
            get
            {
                return CPUObject.CPUDisplay;
            }
        }

        public bool ShowContextMenu
        {
            get
            {
                return showcontextmenu;
            }

            set
            {
                showcontextmenu = value;
            }
        }

        public void DisplayPowerSupply()
        {
            // Closes any open status page before the power supply page is shown.
            StatusPageCreator.CloseButtonClick(null, null);
            if (PowerSupplyStatusPage == null)
            {
                // Created once, titled with the module number and name; later calls reuse it.
                PowerSupplyStatusPage = new PowerSupplyPage(ModuleNumber.Text + @" " + ModuleName.Text);
                PowerSupplyStatusPage.SetParent(VisualParent.MyVirtualCanvas);
            }
            // The power supply specification is read from the layout node on every call, so each
            // call shows the current attribute values.
            string PowerSupplySpecs = DiagnosticsResource.IsAttributePresent(ElementData.NodeInfo, PELNETEC.EvdaZa.Common.DiagnosticsAttribute.PowerSupplySpecs);
            int TabCount = PowerSupplyInfo.GetTabCount(PowerSupplySpecs);
            for (int tabindex = 0; tabindex < TabCount; tabindex++)
            {
                string TabName = PowerSupplyInfo.GetTabName(PowerSupplySpecs, tabindex);
                var axiskeys = PowerSupplyInfo.GetXAxisKeys(PowerSupplySpecs, TabName);
                // One bar per x-axis key, each drawn at 100 in a single green colour with its
                // value text from the specification; the per-tab index restarts at zero for every
                // tab.
                int tabspecificindex = 0;
                for (int axiskeyindex = 0; axiskeyindex < axiskeys.Count; axiskeyindex++)
                {
                    (PowerSupplyStatusPage as PowerSupplyPage).DisplayData(
                        TabName,
                        tabspecificindex++,
                        100,
                        new Color[] { PowerSupplyInfo.GreenBrush },
                        new int[] { 100 },
                        new string[] { PowerSupplyInfo.GetXAxisValue(PowerSupplySpecs, TabName, axiskeys[axiskeyindex]) }
                        , "",
                        tabindex
                        );
                }
            }
            (PowerSupplyStatusPage as PowerSupplyPage).DisplayLegends(new Color[] { PowerSupplyInfo.GreenBrush }, new string[] { PELNETEC.EvdaZa.Resources.Common.LanguageSpecificResourceLoader.Dictionary["Consumption"].ToString() }, 0);
            // After the data and the "Consumption" legend are set, the page is shown as a pop-up.
            StatusPageCreator.ChangeToPopUpScreen(PowerSupplyStatusPage);
        }

        public IStatusPage PowerSupplyStatusPage
        {
            get
            {
                return pwrsupplystatuspage;
            }
            set
            {
                pwrsupplystatuspage = value;
            }
        }

        #endregion
        
    }
}
