/*
 * Draws one rack module as a clickable front panel and opens its diagnostic and power pages on
 * demand. InitializeLayoutElementData turns the element's device reference into flags, and
 * CreateDevice and DrawCPU use them to pick the shape: power supply, CPU with its ports, Ethernet
 * module or plain panel. A click lazily builds a status page, records which page it wants in
 * _statusPageToCreate and _isClicked, then sends a ReadModule request.
 * HandleRequestReadModuleCompleted pops that page up only after the reply is validated. A CPU that
 * has a STATUS IO group also polls its run state on a DispatcherTimer, and each reply restarts the
 * timer. DisplayPowerSupply fills a PowerSupplyPage with consumption and memory bars for each tab.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.UI.Premium.DeviceRef;
using PELNETEC.EvdaZa.UI.Premium.Status;
using PELNETEC.EvdaZa.UI.Common;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.UI.Premium.Common;
using CommonResources = PELNETEC.EvdaZa.Resources.Common;
using PELNETEC.EvdaZa.Resources.Premium;
using CanOpenPort = PELNETEC.EvdaZa.UI.M340.Common.CanOpenPort;

namespace PELNETEC.EvdaZa.UI.Premium.Module
{
    public partial class ModuleUnit : UserControl, IElement
    {
        /// <summary>
        /// Device-kind flags. InitializeLayoutElementData sets them once from the device reference,
        /// before CreateDevice reads them, so they decide both what is drawn and which click paths
        /// exist.
        /// </summary>
        private bool _isPowerSupply;
        private bool _isCPU;
        private bool _occupyTwoSlots;
        private bool _isUSBVisible;
        private bool _isEthVisible;
        private bool _isFipioVisible;
        /// <summary>
        /// _isCanOpen and _isFipioVisible each build a port at the same spot and store it in
        /// _fipOrCan; if both are set, the field ends up holding the CANopen port.
        /// </summary>
        private bool _isCanOpen;
        private bool _isTwoTermPort;
        private bool _isEthCommModule;
        private bool _isPCMCIA;
        private bool _isXPSModule;
        /// <summary>
        /// Set by a click handler just before SendLEDRequest. HandleRequestReadModuleCompleted
        /// reads it and clears it, so a ReadModule reply opens a page here only when this unit
        /// asked for one; replies to other units' requests are ignored.
        /// </summary>
        private bool _isClicked;
        /// <summary>
        /// The page the pending click wants shown once the ReadModule reply arrives; None means the
        /// request only checks the module.
        /// </summary>
        private StatusPage _statusPageToCreate;
        private TerminalPort _termPort;
        private CanOpenPort _fipOrCan;
        /// <summary>
        /// Model definition of the PLC_PCMCIA IO group, filled in by DrawCPU. DisplayPowerSupply
        /// adds the card's own consumption to CPU values only when this is non-empty.
        /// </summary>
        private string _PcmciaPartNumber;
        /// <summary>
        /// Address and send mode of the CPU's STATUS IO group. While Key is still null (the default
        /// pair), the timer tick sends nothing.
        /// </summary>
        private KeyValuePair<string, string> _statusAddress;
        /// <summary>
        /// Created once by StartTimerForCPUStatus and reused; it is only ever stopped and
        /// restarted, never replaced.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer _statusfetchtimer; 

        /// <summary>
        /// Layout node this unit draws. Its NodeInfo["Ref"] holds the device reference and its
        /// IOGroups hold the per-port configuration read throughout this class.
        /// </summary>
        public ILayoutElement ElementData { get; set; }

        /// <summary>
        /// Only Normal, CanOpen, Ethernet, FIPIO, PCMCIA and Terminal have a case in
        /// HandleRequestReadModuleCompleted; any other value, including None, shows nothing when
        /// the reply arrives.
        /// </summary>
        public enum StatusPage
        {
            Ethernet = 0,
            CanOpen,
            Normal,
            FIPIO,
            Terminal,
            PCMCIA,
            FIPIOAnalog,
            FIPIODigital,
            FIPIOGeneric,
            None
        };

        /// <summary>
        /// One cached page per port kind. Each is built on the first release over its port by the
        /// matching Initialize method, then reused by later clicks.
        /// </summary>
        private IStatusPage PCMCIAStatusPage { get; set; }
        private IStatusPage TerminalStatusPage { get; set; }
        private IStatusPage CANStatusPage { get; set; }
        private IStatusPage FIPIOStatusPage { get; set; }
        private IStatusPage EthernetStatusPage { get; set; }
        /// <summary>
        /// Set by every port mouse-down handler. The ports do not mark the event handled, so the
        /// same press and release then bubble up to this control. FrontPanelMouseLeftButtonDown/Up
        /// check the flag and skip, which stops a port click from also opening the module's normal
        /// page. FrontPanelMouseLeftButtonUp clears it at the end of each click.
        /// </summary>
        private bool IsCPUElementsClicked { get; set; }

        /// <summary>
        /// Shared by all port handlers: a port press sets it, and the port release only acts if it
        /// is still set, then clears it and releases the capture.
        /// </summary>
        private bool _isMouseDown;
        /// <summary>
        /// Static, so every new ModuleUnit overwrites it; it holds the parent canvas of the most
        /// recently built unit.
        /// </summary>
        public static IVirtualCanvas VirtualCan;

        /// <summary>
        /// Constructor
        /// </summary>
        public ModuleUnit(ILayoutElement data, IVirtualCanvas parent, string racknumber)
        {
            // InitializeComponent must run first because InitializeLayoutElementData writes to
            // ModuleFrontPanel and LayoutRoot, which come from the XAML.
            InitializeComponent();
            this.Cursor = Cursors.Hand;
            VisualParent = parent;
            VirtualCan = parent;
            RackNumber = racknumber;
            // Sets _isCPU and the other flags, so it must come before the CPU check below.
            InitializeLayoutElementData(data);

            // Every unit listens for ReadModule replies; the handler filters on the result key and
            // on _isClicked, so only the unit that sent the request reacts.
            HandleRequest.CommunicationCompleted +=
                HandleRequestReadModuleCompleted;

            if(_isCPU)
            {
                // CPUs also listen for the run-status reply that the polling timer requests.
                HandleRequest.CommunicationCompleted +=
                   HandleRequestCommunicationCompleted;

                // Each IO group whose type is STATUS is checked. If several match, the last one
                // that has both address and send mode wins, and the timer is restarted for each
                // match.
                foreach (ILayoutIOGroup ioGroup in ElementData.IOGroups)
                {
                    var typeOfIo = (DiagnosticsResource.IsAttributePresent(ioGroup.NodeInfo, DiagnosticsAttribute.type));

                    if (typeOfIo == DiagnosticsAttribute.STATUS.ToString())
                    {
                        var address = (DiagnosticsResource.IsAttributePresent(ioGroup.NodeInfo, DiagnosticsAttribute.adrress));
                        var sendmode = (DiagnosticsResource.IsAttributePresent(ioGroup.NodeInfo, DiagnosticsAttribute.sendMode));

                        if (address != null && sendmode != null)
                        {
                            _statusAddress = new KeyValuePair<string, string>(address, sendmode);
                        }

                        // The timer starts even when the address or send mode was missing; ticks
                        // then do nothing because _statusAddress.Key stays null.
                        StartTimerForCPUStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Creates the timer on first use with the global request delay and hooks the tick handler
        /// once. If it is already running, it is stopped first so that Start begins a fresh
        /// interval. The delay is read only at creation, so later changes to RequestDelayGlobal do
        /// not affect this unit.
        /// </summary>
        private void StartTimerForCPUStatus()
        {
            if (_statusfetchtimer == null)
            {
                _statusfetchtimer = new System.Windows.Threading.DispatcherTimer() { Interval = GlobalStatusInfo.RequestDelayGlobal };
                _statusfetchtimer.Tick += StatusfetchtimerTick;
            }
            else if (_statusfetchtimer.IsEnabled)
            {
                _statusfetchtimer.Stop();
            }
            _statusfetchtimer.Start();
        }

        /// <summary>
        /// On each tick, sends one run-status request if communication is allowed and a STATUS
        /// address is known. The timer is not stopped here, so it keeps ticking; each reply
        /// restarts the countdown through StartTimerForCPUStatus.
        /// </summary>
        private void StatusfetchtimerTick(object sender, EventArgs e)
        {
            if (GlobalStatusInfo.IsCommunicationAllowed && _statusAddress.Key != null)
            {
                // The diagnostic key passed last tags the request, so
                // HandleRequestCommunicationCompleted can tell its reply apart from other traffic.
                HandleRequest.GetValue(_statusAddress.Key, _statusAddress.Value, DiagnosticsResource.AppID, DiagnosticsResource.GlobalCPUSDEVICETATUSDiagKey);
            }
        }

        /// <summary>
        /// Reply to SendLEDRequest. Shows the page a click chose, but only after
        /// DeviceReference.IsStatusPageValid accepts the reply for this element and rack.
        /// </summary>
        private void HandleRequestReadModuleCompleted(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            if (result.Key.ToString() == DiagnosticsResource.ReadModule)
            {
                // The flag is cleared before validation, so a rejected or empty reply does not
                // leave a stale click that a later reply could act on.
                if (_isClicked)
                {
                    _isClicked = false;
                    // A null Value means no data came back; no page is shown in that case.
                    if (result.Value != null && DeviceReference.IsStatusPageValid(result, ElementData, RackNumber))
                    {
                        // Each case shows its page only if it was actually built. A page can be
                        // null, for example when the provider returned none for that port.
                        switch (_statusPageToCreate)
                        {
                            case StatusPage.Normal:
                                if (ElementStatusPage != null)
                                {
                                    StatusPageCreator.ChangeToPopUpScreen(ElementStatusPage);
                                }
                                break;
                            case StatusPage.CanOpen:
                                if (CANStatusPage != null)
                                {
                                    StatusPageCreator.ChangeToPopUpScreen(CANStatusPage);
                                }
                                break;
                            case StatusPage.Ethernet:
                                if (EthernetStatusPage != null)
                                {
                                    StatusPageCreator.ChangeToPopUpScreen(EthernetStatusPage);
                                }
                                break;
                            case StatusPage.FIPIO:
                                if (FIPIOStatusPage != null)
                                {
                                    StatusPageCreator.ChangeToPopUpScreen(FIPIOStatusPage);
                                }
                                break;
                            case StatusPage.PCMCIA:
                                if (PCMCIAStatusPage != null)
                                {
                                    StatusPageCreator.ChangeToPopUpScreen(PCMCIAStatusPage);
                                }
                                break;
                            case StatusPage.Terminal:
                                if (TerminalStatusPage != null)
                                {
                                    StatusPageCreator.ChangeToPopUpScreen(TerminalStatusPage);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Run-status reply for a CPU. Data updates the Running/Stopped text. A null Value sets the
        /// global IsCommunicationAllowed to false, which makes every unit's tick skip its request.
        /// The timer is restarted either way.
        /// </summary>
        private void HandleRequestCommunicationCompleted(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            if (result.Key.ToString() == DiagnosticsResource.GlobalCPUSDEVICETATUSDiagKey)
            {
                if (result.Value != null)
                {
                    // Only the first key/value pair is read, so the reply must contain at least
                    // one entry; DiagnosticsResource.IsTrue turns its value into the run state.
                    ChangeModuleRunStatus(DiagnosticsResource.IsTrue(result.Value[0].Value));
                }
                else
                {
                    GlobalStatusInfo.IsCommunicationAllowed = false;
                }
                StartTimerForCPUStatus();
            }
        }

        /// <summary>
        /// Widens the unit to 205 and doubles the frame horizontally around x = 55. The front panel
        /// is aligned right for a power supply and left for a CPU; the second argument is true only
        /// for other modules.
        /// </summary>
        private void ChangeToTwoSlotDevice()
        {
            Width = 205;
            PFrame.RenderTransform = new ScaleTransform { ScaleX = 2.0, CenterX = 55.0 };
            if (_isPowerSupply)
            {
                ModuleFrontPanel.ChangeToTwoSlots(HorizontalAlignment.Right, false, _isXPSModule);
            }
            else if (_isCPU)
            {
                ModuleFrontPanel.ChangeToTwoSlots(HorizontalAlignment.Left, false, _isXPSModule);
            }
            else
            {
                ModuleFrontPanel.ChangeToTwoSlots(HorizontalAlignment.Left, true, _isXPSModule);
            }
            ModuleFrontPanel.Margin = new Thickness(5, 10, 0, 0);
        }

        /// <summary>
        /// Initializes the mouse handling for the device
        /// which could be required by the power button
        /// </summary>
        public void InitializeLayoutElementData(ILayoutElement data)
        {
            // Stored first because CreateDevice, through DrawCPU, reads ElementData.IOGroups.
            ElementData = data;
            // The device reference string; every flag and the displayed name below are derived
            // from it.
            var deviceReference = ElementData.NodeInfo["Ref"];

            _isPowerSupply = DeviceReference.IsPowerSupply(deviceReference);
            _occupyTwoSlots = DeviceReference.OccupyTwoSlots(deviceReference);
            _isCPU = DeviceReference.IsCPU(deviceReference);
            _isFipioVisible = DeviceReference.IsUnitelOrFIPIOVisible(deviceReference);
            _isEthVisible = DeviceReference.IsEthVisible(deviceReference);
            _isUSBVisible = DeviceReference.IsUSBVisible(deviceReference);
            _isTwoTermPort = DeviceReference.IsTwoTerVisible(deviceReference);
            _isCanOpen = DeviceReference.IsCanOpen(deviceReference);
            _isPCMCIA = DeviceReference.IsPCMCIA(deviceReference);
            _isXPSModule = DeviceReference.IsXPSModule(deviceReference);

            // Splitting on single spaces feeds the name logic below, which drops the first word
            // and keeps up to the next three. For example, "TSX ETY 4103" gives three parts and
            // the name "ETY 4103". Split always returns at least one element, so a reference
            // without spaces is shown whole.
            string[] splitstring = deviceReference.Split(new[] { " " }, StringSplitOptions.None);
            _isEthCommModule = DeviceReference.IsEthCommunicationModule(deviceReference);

            string moduleName = "";

            if (splitstring.Length > 3)
            {
                moduleName = splitstring[1] + " " + splitstring[2] + " " + splitstring[3];
            }
            else if (splitstring.Length > 2)
            {
                moduleName = splitstring[1] + " " + splitstring[2];
            }
            else if (splitstring.Length > 1)
            {
                moduleName = splitstring[1];
            }
            else if (splitstring.Length == 1)
            {
                moduleName = splitstring[0];
            }
            ModuleFrontPanel.moduleName.Text = moduleName;
            // Both front-panel handlers are hooked on the control itself, so they also receive
            // clicks that bubble up from the ports.
            MouseLeftButtonDown += FrontPanelMouseLeftButtonDown;
            MouseLeftButtonUp += FrontPanelMouseLeftButtonUp;
            // The default colour bar from the reference; CreateDevice overwrites it with a fixed
            // colour for power supplies and CPUs.
            ModuleFrontPanel.ModuleColorBar.Stroke = DeviceReference.GetBarBrushForDevice(deviceReference);
            CreateDevice();
            // ShowContextMenu must be decided before the check below that hooks the right-button
            // handlers.
            SetContextMenu();

            if (ShowContextMenu)
            {
                MouseRightButtonDown += ModuleUnitMouseRightButtonDown;
                MouseRightButtonUp += ModuleUnitMouseRightButtonUp;
            }
        }

        /// <summary>
        /// XPS modules get no right-click handling; every other module does.
        /// </summary>
        private void SetContextMenu()
        {
            ShowContextMenu = !_isXPSModule;
        }

        /// <summary>
        /// Finds the power button by the name stored in the application resources and shows it at
        /// the pointer, using root-visual coordinates. The button's Tag is set to this unit so its
        /// handler can reach the module that was clicked.
        /// </summary>
        private void ModuleUnitMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            var pwrButton =
                (Application.Current.RootVisual as FrameworkElement).FindName(Application.Current.Resources["PowerButtonName"] as string) as Button;
            if (pwrButton != null)
            {
                // Pos offset for the button is required
                pwrButton.Visibility = Visibility.Visible;
                pwrButton.Margin = new Thickness(e.GetPosition(Application.Current.RootVisual).X,
                    e.GetPosition(Application.Current.RootVisual).Y, 0, 0);
                pwrButton.Tag = this;
            }
        }

        /// <summary>
        /// Press position shared by every press handler. A release compares its own position to
        /// this point for exact equality, so any pointer movement between press and release cancels
        /// the page request.
        /// </summary>
        private Point _startPosition;
        /// <summary>
        /// Closes the module's normal status page when the right button is pressed. In Silverlight,
        /// the press must be marked handled for the right-button release to be raised here instead
        /// of the built-in menu opening.
        /// </summary>
        private void ModuleUnitMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            _startPosition = e.GetPosition(this);
            if (ElementStatusPage != null)
            {
                StatusPageCreator.DestroyPage(ElementStatusPage);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Shapes the unit: two-slot resize first, then either the power-supply decorations
        /// followed by an early return, or the CPU or Ethernet-module drawing. Other modules keep
        /// only the XAML front panel.
        /// </summary>
        private void CreateDevice()
        {
            #region Two Slot Device Creation

            if (_occupyTwoSlots)
            {
                ChangeToTwoSlotDevice();
            }
            // Power supplies get fixed labels, a logo, a grip bar, a triangle marker and, when two
            // slots wide, an extra panel outline.
            if (_isPowerSupply)
            {
                LayoutRoot.Children.Add(new TextBlock()
                {
                    Margin = new Thickness(20, 76, 14, 0),
                    TextWrapping = TextWrapping.Wrap,
                    Text = "MODICON",
                    FontWeight = FontWeights.Bold,
                    Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 166, 80)),
                    VerticalAlignment = System.Windows.VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Right
                });
                LayoutRoot.Children.Add(new TextBlock()
                {
                    Height = 21,
                    Margin = new Thickness(13, 93, 4, 0),
                    TextWrapping = TextWrapping.Wrap,
                    Text = "TSX Premium",
                    FontSize = 12,
                    VerticalAlignment = System.Windows.VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Right
                });
                // In the two-slot layout the logo's left margin is 110 instead of 10, moving it
                // 100 units to the right.
                if (_occupyTwoSlots)
                {
                    LayoutRoot.Children.Add(new UI.Common.Logos.ZallanexLogo()
                    {
                        Margin = new Thickness(110, -100, -100, 0),
                        RenderTransform = new CompositeTransform { ScaleX = 0.45, ScaleY = 0.4 }
                    });
                }
                else
                {
                    LayoutRoot.Children.Add(new UI.Common.Logos.ZallanexLogo()
                    {
                        Margin = new Thickness(10, -100, -100, 0),
                        RenderTransform = new CompositeTransform { ScaleX = 0.45, ScaleY = 0.4 }
                    });
                }
                LayoutRoot.Children.Add(new Rectangle()
                {
                    Width = 20,
                    Height = 233,
                    VerticalAlignment = System.Windows.VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    Margin = new Thickness(15, 205, 70, 0),
                    StrokeThickness = 0.0,
                    RadiusX = 10.0,
                    RadiusY = 10.0,
                    Fill = new LinearGradientBrush
                    {
                        EndPoint = new Point(1, .5),
                        StartPoint = new Point(0, .5),
                        GradientStops = new GradientStopCollection
							{
								new GradientStop {Offset = 0.052, Color = Color.FromArgb(255, 129, 135, 116)},
								new GradientStop {Offset = 0.539, Color = Color.FromArgb(255, 172, 178, 159)},
								new GradientStop {Offset = 0.952, Color = Color.FromArgb(255, 129, 135, 116)}
							}
                    }
                });
                // Overrides the reference-based bar colour set in InitializeLayoutElementData.
                ModuleFrontPanel.ModuleColorBar.Stroke = new SolidColorBrush(Color.FromArgb(255, 255, 255, 0));
                if (_occupyTwoSlots)
                {
                    // Closed outline 105 wide and 224 tall. The top edge runs along y = 10 except
                    // for a raised tab, which climbs to y = 0 between x = 30 and x = 75.
                    LayoutRoot.Children.Add(new Path()
                    {
                        StrokeThickness = 6,
                        HorizontalAlignment = HorizontalAlignment.Left,
                        VerticalAlignment = System.Windows.VerticalAlignment.Top,
                        Margin = new Thickness(5, 200, 12, 0),
                        Stroke = new LinearGradientBrush
                        {
                            EndPoint = new Point(1, .5),
                            StartPoint = new Point(0, .5),
                            GradientStops = new GradientStopCollection
								{
									new GradientStop {Offset = 0.052, Color = Color.FromArgb(255, 165, 173, 149)},
									new GradientStop {Offset = 0.539, Color = Color.FromArgb(255, 172, 178, 159)},
									new GradientStop {Offset = 0.952, Color = Color.FromArgb(255, 165, 173, 149)}
								}
                        },
                        Fill = new LinearGradientBrush
                        {
                            EndPoint = new Point(1, .5),
                            StartPoint = new Point(0, .5),
                            GradientStops = new GradientStopCollection
								{
									new GradientStop {Offset = 0.052, Color = Color.FromArgb(255, 146, 153, 133)},
									new GradientStop {Offset = 0.539, Color = Color.FromArgb(255, 172, 178, 159)},
									new GradientStop {Offset = 0.952, Color = Color.FromArgb(255, 146, 153, 133)}
								}
                        },
                        Data = new PathGeometry
                        {
                            Figures = new PathFigureCollection
								{
									new PathFigure
									{
										StartPoint = new Point(0, 10),
										IsClosed = true,
										Segments = new PathSegmentCollection
											{
												new LineSegment {Point = new Point(22.5, 10)},
												new LineSegment {Point = new Point(30, 0)},
												new LineSegment {Point = new Point(75, 0)},
												new LineSegment {Point = new Point(82.5, 10)},
												new LineSegment {Point = new Point(105, 10)},
												new LineSegment {Point = new Point(105, 224)},
												new LineSegment {Point = new Point(0, 224)}
											}
									}
								}
                        }
                    });
                }
                // Small black mark 15 by 5, anchored bottom right.
                LayoutRoot.Children.Add(new Rectangle()
                {
                    Width = 15,
                    Height = 5,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    VerticalAlignment = System.Windows.VerticalAlignment.Bottom,
                    Fill = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)),
                    Margin = new Thickness(0, -27, 75, 0)
                });
                // Triangle with its tip at (0,200) and its base from (10,195) to (10,205), so it
                // points left.
                LayoutRoot.Children.Add(new Path()
                {
                    Fill = new SolidColorBrush(Color.FromArgb(255, 183, 192, 166)),
                    VerticalAlignment = System.Windows.VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Right,
                    StrokeThickness = 0,
                    Margin = new Thickness(0, 0, 90, 0),
                    Data = new PathGeometry
                    {
                        Figures = new PathFigureCollection
							{
								new PathFigure
								{
									StartPoint = new Point(0, 200),
									IsClosed = true,
									Segments = new PathSegmentCollection
										{
											new LineSegment {Point = new Point(10, 195)},
											new LineSegment {Point = new Point(10, 205)}
										}
								}
							}
                    }
                });
                // A power supply never reaches the CPU or Ethernet drawing below, even if the
                // reference also satisfies those checks.
                return;
            }
            #endregion

            #region Device Creation


            // A CPU takes precedence; the Ethernet-module layout is used only for non-CPU
            // references.
            if (_isCPU)
            {
                DrawCPU();
            }
            else if (_isEthCommModule)
            {
                LayoutRoot.Children.Add(new TextBlock()
                {
                    Text = "10/100 Base T",
                    Foreground = new SolidColorBrush(Color.FromArgb(255, 110, 109, 109)),
                    FontSize = 9,
                    TextAlignment = TextAlignment.Center,
                    Margin = new Thickness(25, 215, 0, 0),
                    VerticalAlignment = System.Windows.VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Left
                });

                // ScaleX = -1 mirrors the port horizontally about 55% of its width.
                LayoutRoot.Children.Add(new UI.Common.GenericUIs.EthernetPort()
                {
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Margin = new Thickness(35, 0, 0, 45),
                    RenderTransformOrigin = new Point(0.55, 0),
                    RenderTransform = new ScaleTransform { ScaleX = -1 }
                });
            }

            #endregion
        }

        /// <summary>
        /// Draws the CPU face: run-status text, optional loop, USB, terminal ports, Ethernet, FIPIO
        /// or CANopen, and two PC card slots. The PC card code near the end addresses the slot
        /// rectangles by counting back from the last child, so the order of Children.Add calls in
        /// that part matters.
        /// </summary>
        private void DrawCPU()
        {
            //make UI enable for the status
            ModuleFrontPanel.modulerunStatus.Visibility = Visibility.Visible;
            ModuleFrontPanel.ModuleColorBar.Stroke = new SolidColorBrush(Color.FromArgb(255, 255, 255, 0));

            // The loop graphic is added only for two-slot CPUs, stretched 1.7 times vertically.
            if (_occupyTwoSlots) //draw loop with device only ! II
            {
                LayoutRoot.Children.Add(new LoopUI
                {
                    RenderTransformOrigin = new Point(0, 0),
                    Margin = new Thickness(0, 0, 0, 0),
                    RenderTransform = new CompositeTransform { ScaleY = 1.7, TranslateY = 10, TranslateX = 20 }
                });
            }
            if (_isUSBVisible)
            {
                LayoutRoot.Children.Add(new TextBlock()
                {
                    Text = "USB",
                    Foreground = new SolidColorBrush(Color.FromArgb(255, 110, 109, 109)),
                    FontSize = 9,
                    TextAlignment = TextAlignment.Center,
                    Margin = new Thickness(75, 165, 0, 0),
                    VerticalAlignment = System.Windows.VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Left
                });
                LayoutRoot.Children.Add(new USBPort()
                {
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = System.Windows.VerticalAlignment.Bottom,
                    Margin = new Thickness(45, -35, 0, 0)
                });
            }

            #region Draw NumericKeyPad/Tepa/NumericKeypad-LCD and AUX Port

            // With two terminal ports, both use the same handlers and open the same Terminal page;
            // only the upper one is kept in _termPort. The single-port branch adds a tooltip and
            // extra static decoration instead.
            if (_isTwoTermPort)
            {
                _termPort = new TerminalPort()
                {
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = System.Windows.VerticalAlignment.Bottom,
                    Margin = new Thickness(45, -225, 0, 0)
                };

                _termPort.MouseLeftButtonDown += TermianlPortMouseLeftButtonDown;
                _termPort.MouseLeftButtonUp += TerminalPortMouseLeftButtonUp;

                LayoutRoot.Children.Add(_termPort);

                var secondPort = new TerminalPort
                {
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = System.Windows.VerticalAlignment.Bottom,
                    Margin = new Thickness(45, -130, 0, 0)
                };

                secondPort.MouseLeftButtonDown += TermianlPortMouseLeftButtonDown;
                secondPort.MouseLeftButtonUp += TerminalPortMouseLeftButtonUp;
                LayoutRoot.Children.Add(secondPort);

                LayoutRoot.Children.Add(new TextBlock()
                {
                    Text = "TER",
                    Foreground = new SolidColorBrush(Color.FromArgb(255, 110, 109, 109)),
                    FontSize = 9,
                    TextAlignment = TextAlignment.Center,
                    Margin = new Thickness(75, -260, 0, 0),
                    VerticalAlignment = System.Windows.VerticalAlignment.Bottom,
                    HorizontalAlignment = HorizontalAlignment.Left
                });
                LayoutRoot.Children.Add(new TextBlock()
                {
                    Text = "AUX",
                    Foreground = new SolidColorBrush(Color.FromArgb(255, 110, 109, 109)),
                    FontSize = 9,
                    TextAlignment = TextAlignment.Center,
                    Margin = new Thickness(75, -159, 0, 0),
                    VerticalAlignment = System.Windows.VerticalAlignment.Bottom,
                    HorizontalAlignment = HorizontalAlignment.Left
                });
            }
            else
            {
                _termPort = new TerminalPort()
                {
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = System.Windows.VerticalAlignment.Bottom,
                    Margin = new Thickness(45, -125, 0, 0)
                };
                _termPort.MouseLeftButtonDown += TermianlPortMouseLeftButtonDown;
                _termPort.MouseLeftButtonUp += TerminalPortMouseLeftButtonUp;
                // The tooltip text comes from the language dictionary, so the key must exist
                // there.
                _termPort.SetValue(ToolTipService.ToolTipProperty,
                DiagnosticsResource.CreateToolTip((LanguageSpecificResourceLoader.Dictionary["Click_to_get_Terminal_diagnostic_page"]).ToString(), null));
                LayoutRoot.Children.Add(_termPort);
                LayoutRoot.Children.Add(new TextBlock() { Text = "TER", Foreground = new SolidColorBrush(Color.FromArgb(255, 110, 109, 109)), FontSize = 9, TextAlignment = TextAlignment.Center, Margin = new Thickness(83, -159, 0, 0), VerticalAlignment = System.Windows.VerticalAlignment.Bottom, HorizontalAlignment = HorizontalAlignment.Left });
                LayoutRoot.Children.Add(new TextBlock() { Text = "AUX", Foreground = new SolidColorBrush(Color.FromArgb(255, 110, 109, 109)), FontSize = 9, TextAlignment = TextAlignment.Center, Margin = new Thickness(83, -139, 0, 0), VerticalAlignment = System.Windows.VerticalAlignment.Bottom, HorizontalAlignment = HorizontalAlignment.Left });
                // Short vertical divider at x = 80, from y = 133 to y = 148, between the TER and
                // AUX labels.
                LayoutRoot.Children.Add(new Line() { Stroke = new SolidColorBrush(Color.FromArgb(255, 110, 110, 109)), HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = System.Windows.VerticalAlignment.Top, X1 = 80, X2 = 80, Y1 = 133, Y2 = 148, StrokeThickness = 1 });
                LayoutRoot.Children.Add(new TextBlock() { Text = "Mem Extract", Foreground = new SolidColorBrush(Color.FromArgb(255, 110, 109, 109)), FontSize = 9, TextAlignment = TextAlignment.Left, Margin = new Thickness(30, 70, 0, 0), HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = System.Windows.VerticalAlignment.Top });
                LayoutRoot.Children.Add(new TextBlock() { Text = "Rdy", Foreground = new SolidColorBrush(Color.FromArgb(255, 110, 109, 109)), FontSize = 9, TextAlignment = TextAlignment.Left, Margin = new Thickness(73, 80, 0, 0), HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = System.Windows.VerticalAlignment.Top });
                LayoutRoot.Children.Add(new TextBlock() { Text = "Restart", Foreground = new SolidColorBrush(Color.FromArgb(255, 110, 109, 109)), FontSize = 9, TextAlignment = TextAlignment.Left, Margin = new Thickness(63, 105, 0, 0), HorizontalAlignment = HorizontalAlignment.Left, VerticalAlignment = System.Windows.VerticalAlignment.Top });
                // Three static ellipses, 18, 10 and 8 units wide, drawn as indicators; they have
                // no handlers.
                LayoutRoot.Children.Add(new Ellipse()
                {
                    Fill = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)), HorizontalAlignment = HorizontalAlignment.Left, Height = 18, Margin = new Thickness(50, 90, 0, 0),
                    Stroke = new SolidColorBrush(Color.FromArgb(255, 91, 91, 92)), VerticalAlignment = System.Windows.VerticalAlignment.Top, Width = 18, StrokeThickness = 3
                });
                LayoutRoot.Children.Add(new Ellipse()
                {
                    Fill = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)), HorizontalAlignment = HorizontalAlignment.Left, Height = 10, Margin = new Thickness(73, 117, 0, 0),
                    Stroke = new SolidColorBrush(Color.FromArgb(255, 91, 91, 92)), VerticalAlignment = System.Windows.VerticalAlignment.Top, Width = 10, StrokeThickness = 3
                });
                LayoutRoot.Children.Add(new Ellipse()
                {
                    Fill = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)), HorizontalAlignment = HorizontalAlignment.Left, Height = 8, Margin = new Thickness(75, 94, 0, 0),
                    Stroke = new SolidColorBrush(Color.FromArgb(255, 91, 91, 92)), VerticalAlignment = System.Windows.VerticalAlignment.Top, Width = 8, StrokeThickness = 3
                });
            }
            #endregion
            #region Ethernet Port

            // The Ethernet port is clickable and opens the Ethernet statistics page. Its enter and
            // leave handlers have empty bodies.
            if (_isEthVisible)
            {
                LayoutRoot.Children.Add(new TextBlock()
                {
                    Text = "Ethernet",
                    Foreground = new SolidColorBrush(Color.FromArgb(255, 110, 109, 109)),
                    FontSize = 9,
                    TextAlignment = TextAlignment.Center,
                    Margin = new Thickness(55, 325, 0, 0),
                    VerticalAlignment = System.Windows.VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Left
                });
                var ethernetPort = new UI.Common.GenericUIs.EthernetPort()
                {
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Margin = new Thickness(45, 339, 0, 45)
                };
                LayoutRoot.Children.Add(ethernetPort);
                ethernetPort.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip((LanguageSpecificResourceLoader.Dictionary["Click_to_display_Ethernet_Statistics"]).ToString(), null));
                ethernetPort.RenderTransform = new CompositeTransform();

                ethernetPort.MouseLeftButtonDown += EthernetPortMouseLeftButtonDown;
                ethernetPort.MouseLeftButtonUp += EthernetPortMouseLeftButtonUp;
                ethernetPort.MouseEnter += EthernetPortMouseEnter;
                ethernetPort.MouseLeave += EthernetPortMouseLeave;
            }
            #endregion
            #region FIPIO / CanOpen Port
            // FIPIO and CANopen ports sit at the same position and use the same handlers. Either
            // one opens the page from InitializeFIPIOPortElement and records StatusPage.FIPIO.
            if (_isFipioVisible)
            {
                _fipOrCan = new CanOpenPort()
                {
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Margin = new Thickness(5, 180, 0, 0)
                };
                LayoutRoot.Children.Add(_fipOrCan);
                LayoutRoot.Children.Add(new TextBlock()
                {
                    Text = "FIP IO",
                    Foreground = new SolidColorBrush(Color.FromArgb(255, 110, 109, 109)),
                    FontSize = 9,
                    TextAlignment = TextAlignment.Left,
                    Margin = new Thickness(44, 70, 0, 7),
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = System.Windows.VerticalAlignment.Bottom
                });
                _fipOrCan.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip("FIPIO:", null));
                _fipOrCan.MouseLeftButtonDown += FipOrCanMouseLeftButtonDown;
                _fipOrCan.MouseLeftButtonUp += FipOrCanMouseLeftButtonUp;
            }

            if (_isCanOpen)
            {
                _fipOrCan = new CanOpenPort()
                {
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Margin = new Thickness(5, 180, 0, 0)
                };
                LayoutRoot.Children.Add(_fipOrCan);
                LayoutRoot.Children.Add(new TextBlock()
                {
                    Text = "CANOpen",
                    Foreground = new SolidColorBrush(Color.FromArgb(255, 110, 109, 109)),
                    FontSize = 9,
                    TextAlignment = TextAlignment.Left,
                    Margin = new Thickness(44, 70, 0, 7),
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = System.Windows.VerticalAlignment.Bottom
                });
                _fipOrCan.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip("CANOpen:", null));
                _fipOrCan.MouseLeftButtonDown += FipOrCanMouseLeftButtonDown;
                _fipOrCan.MouseLeftButtonUp += FipOrCanMouseLeftButtonUp;
            }
            // The two slot rectangles. Right after the second one is added, Count - 2 is slot A
            // and Count - 1 is slot B, which the PCMCIA block below relies on.
            LayoutRoot.Children.Add(new Rectangle()
            {
                Fill = new SolidColorBrush(Color.FromArgb(255, 91, 91, 92)),
                RadiusX = 5,
                RadiusY = 2,
                Width = 15,
                Height = 140,
                Margin = new Thickness(15, 90, 0, 20),
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = System.Windows.VerticalAlignment.Top
            });

            // Slot B rectangle; it must stay the last child added before the PCMCIA block.
            LayoutRoot.Children.Add(new Rectangle()
            {
                Fill = new SolidColorBrush(Color.FromArgb(255, 91, 91, 92)),
                RadiusX = 5,
                RadiusY = 2,
                Width = 15,
                Height = 140,
                Margin = new Thickness(15, 260, 0, 20),
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = System.Windows.VerticalAlignment.Top
            });
            // Slot A gets its label tooltip. The card details below go to the element at Count - 2
            // after the model text is added, which is the slot B rectangle.
            if (_isPCMCIA)
            {
                (LayoutRoot.Children[LayoutRoot.Children.Count - 2]).SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["Slot"] + " A:", null));
                // The card is found by the PLC_PCMCIA type. Without such a group, or without a
                // model definition, slot B only gets its plain label tooltip.
                var pcmciaA = ElementData.IOGroups.FirstOrDefault(t => DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.type) == "PLC_PCMCIA");
                if (pcmciaA != null)
                {
                    _PcmciaPartNumber = DiagnosticsResource.IsAttributePresent(pcmciaA.NodeInfo, DiagnosticsAttribute.modelDefinition);
                    if (!string.IsNullOrEmpty(_PcmciaPartNumber))
                    {
                        // "TSX" and spaces are removed and the result is cut to six characters
                        // plus "..". For example, "TSX ABC 12345" becomes "ABC12345", which is
                        // shown as "ABC123..".
                        var modelNumber = _PcmciaPartNumber.Replace("TSX", "").Replace(" ", string.Empty);
                        string modelText = modelNumber.Length > 6 ? (modelNumber.Substring(0, 6) + "..") : modelNumber;
                        var modelNoTextBlock = new TextBlock
                        {
                            Width = 15,
                            Height = 138,
                            TextWrapping = TextWrapping.Wrap,
                            Margin = new Thickness(17, 252, 0, 20),
                            HorizontalAlignment = HorizontalAlignment.Left,
                            VerticalAlignment = System.Windows.VerticalAlignment.Bottom,
                            Text = modelText,
                            FontSize = 14,
                            FontWeight = FontWeights.Bold,
                            Foreground = new SolidColorBrush(Colors.Black)
                        };

                        // Once the text block is added, Count - 2 points to the slot B rectangle,
                        // so the tooltip and the click handlers below attach to slot B and to the
                        // text.
                        LayoutRoot.Children.Add(modelNoTextBlock);
                        (LayoutRoot.Children[LayoutRoot.Children.Count - 2]).SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(_PcmciaPartNumber + ": " + ((LanguageSpecificResourceLoader.Dictionary[_PcmciaPartNumber.Replace(" ", "_")]).ToString()), null));
                        modelNoTextBlock.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(_PcmciaPartNumber + ": " + ((LanguageSpecificResourceLoader.Dictionary[_PcmciaPartNumber.Replace(" ", "_")]).ToString()), null));
                        // This lookup uses the same type match as the one above, so it returns the
                        // same group. Clicks are wired only when that group's send mode is not
                        // "None".
                        var pcmciaB = ElementData.IOGroups.FirstOrDefault(t => DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.type) == "PLC_PCMCIA");
                        if (pcmciaB != null)
                        {
                            if (DiagnosticsResource.IsAttributePresent(pcmciaB.NodeInfo, DiagnosticsAttribute.sendMode) != "None")
                            {
                                (LayoutRoot.Children[LayoutRoot.Children.Count - 2]).MouseLeftButtonDown += PCMCIAMouseLeftButtonDown;
                                (LayoutRoot.Children[LayoutRoot.Children.Count - 2]).MouseLeftButtonUp += PCMCIAMouseLeftButtonUp;
                                modelNoTextBlock.MouseLeftButtonDown += PCMCIAMouseLeftButtonDown;
                                modelNoTextBlock.MouseLeftButtonUp += PCMCIAMouseLeftButtonUp;
                            }
                        }
                    }
                    else
                    {
                        (LayoutRoot.Children[LayoutRoot.Children.Count - 1]).SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["Slot"] + " B:", null));
                    }
                }
                else
                {
                    (LayoutRoot.Children[LayoutRoot.Children.Count - 1]).SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["Slot"] + " B:", null));
                }
            }
            // The rotated PC card labels are added after the PCMCIA block so they do not shift the
            // Count - 1 and Count - 2 indexes it uses.
            LayoutRoot.Children.Add(new TextBlock()
            {
                Text = "PC Card A",
                Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)),
                FontSize = 9,
                TextAlignment = TextAlignment.Center,
                Margin = new Thickness(32, 85, 0, 0),
                RenderTransformOrigin = new Point(0.5, 0.5),
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = System.Windows.VerticalAlignment.Top,
                RenderTransform = new CompositeTransform { Rotation = -90, TranslateX = -18, TranslateY = 62 }
            });
            LayoutRoot.Children.Add(new TextBlock()
            {
                Text = "PC Card B",
                Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)),
                FontSize = 9,
                TextAlignment = TextAlignment.Center,
                Margin = new Thickness(32, 185, 0, 0),
                RenderTransformOrigin = new Point(0.5, 0.5),
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = System.Windows.VerticalAlignment.Top,
                RenderTransform = new CompositeTransform { Rotation = -90, TranslateX = -18, TranslateY = 132 }
            });
            #endregion
        }

        /// <summary>
        /// The release first checks the terminal configuration, which shows an error popup even
        /// when the pointer moved. It then builds the page once, and sends the request only if the
        /// pointer did not move.
        /// </summary>
        private void TerminalPortMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            if (_isMouseDown)
            {
                _isMouseDown = false;
                (sender as FrameworkElement).ReleaseMouseCapture();
                if (IsTerminalPortConfigured(ElementData))
                {
                    InitializeTerminalPortElement();
                    if (TerminalStatusPage != null && _startPosition == e.GetPosition(this))
                    {
                        _isClicked = true;
                        _statusPageToCreate = StatusPage.Terminal;
                        SendLEDRequest(ElementData);
                    }
                }
            }
        }

        /// <summary>
        /// Marks the click as a CPU-element click so the bubbled front-panel handlers skip it.
        /// Captures the mouse so the release arrives here even outside the port, records the press
        /// point and resets the page's scale.
        /// </summary>
        private void TermianlPortMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            IsCPUElementsClicked = true;
            (sender as FrameworkElement).CaptureMouse();
            _isMouseDown = true;
            _startPosition = e.GetPosition(this);
            if (TerminalStatusPage != null)
            {
                StatusPageCreator.ResetScale(TerminalStatusPage);
            }
        }

        /// <summary>
        /// A still click on the panel requests the normal page. If no page could be built and the
        /// unit is not a power supply, a request with StatusPage.None is sent instead; that branch
        /// has no movement check. The CPU-element flag is cleared unconditionally, and because this
        /// release runs after a port's own release handler, the flag is reset before the next
        /// click.
        /// </summary>
        private void FrontPanelMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!IsCPUElementsClicked)
            {
                InitializeElement();
                if (ElementStatusPage != null)
                {
                    if (_startPosition == e.GetPosition(this))
                    {
                        _statusPageToCreate = StatusPage.Normal;
                        _isClicked = true;
                        SendLEDRequest(ElementData);
                    }
                }
                else if (!_isPowerSupply)
                {
                    // No page: the reply only checks the module's presence.
                    _statusPageToCreate = StatusPage.None;
                    _isClicked = true;
                    SendLEDRequest(ElementData);
                }
            }
            IsCPUElementsClicked = false;
        }

        /// <summary>
        /// Records the press point and captures the mouse, unless the press came from a port.
        /// </summary>
        private void FrontPanelMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!IsCPUElementsClicked)
            {
                this._startPosition = e.GetPosition(this);
                if (ElementStatusPage != null)
                {
                    StatusPageCreator.ResetScale(ElementStatusPage);
                }
                this.CaptureMouse();
            }
        }

        /// <summary>
        /// Press on a PC card slot or its model text; same bookkeeping as the other port presses.
        /// </summary>
        private void PCMCIAMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            IsCPUElementsClicked = true;
            (sender as FrameworkElement).CaptureMouse();
            _isMouseDown = true;
            _startPosition = e.GetPosition(this);
            if (PCMCIAStatusPage != null)
            {
                StatusPageCreator.ResetScale(PCMCIAStatusPage);
            }
        }

        /// <summary>
        /// Press on the Ethernet port; same bookkeeping as the other port presses.
        /// </summary>
        private void EthernetPortMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            IsCPUElementsClicked = true;
            (sender as FrameworkElement).CaptureMouse();
            _isMouseDown = true;
            _startPosition = e.GetPosition(this);
            if (EthernetStatusPage != null)
            {
                StatusPageCreator.ResetScale(EthernetStatusPage);
            }
        }

        /// <summary>
        /// The card must have an IO group of type T_COM_STD_TSX_EXP with run mode "1" and a
        /// non-empty address. Each failure pops up a presence page with its own localized error
        /// (slot or link) and returns false.
        /// </summary>
        private bool IsPCMCIAConfigured(ILayoutElement elementData)
        {
            var pcmcia = elementData.IOGroups.FirstOrDefault(t => DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.runmode) == "1" && DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.type) == "T_COM_STD_TSX_EXP");
            if (pcmcia == null)
            {
                var pcmciaNotConfigured = new ModulePresenceStatusPage(ElementData, RackNumber, Convert.ToString(LanguageSpecificResourceLoader.Dictionary["PCMCIA_Slot_Error"]), false);
                pcmciaNotConfigured.SetParent((Panel)VisualParent.MyVirtualCanvas);
                StatusPageCreator.ChangeToPopUpScreen(pcmciaNotConfigured);
                return false;
            }
            var deviceName = (DiagnosticsResource.IsAttributePresent(pcmcia.NodeInfo, DiagnosticsAttribute.adrress));
            if (string.IsNullOrEmpty(deviceName))
            {
                var pcmciaNotConfigured = new ModulePresenceStatusPage(ElementData, RackNumber, Convert.ToString(LanguageSpecificResourceLoader.Dictionary["PCMCIA_Link_Error"]), false);
                pcmciaNotConfigured.SetParent((Panel)VisualParent.MyVirtualCanvas);
                StatusPageCreator.ChangeToPopUpScreen(pcmciaNotConfigured);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The terminal port needs an IO group of type T_COM_STD_TSX_EXP with run mode "0"; if
        /// there is none, an error presence page is shown and false is returned.
        /// </summary>
        private bool IsTerminalPortConfigured(ILayoutElement elementData)
        {
            var term = elementData.IOGroups.FirstOrDefault(t => (DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.runmode) == "0") && (DiagnosticsResource.IsAttributePresent(t.NodeInfo, DiagnosticsAttribute.type) == "T_COM_STD_TSX_EXP"));
            if (term == null)
            {
                var terminalPortNotConfigured = new ModulePresenceStatusPage(ElementData, RackNumber, Convert.ToString(LanguageSpecificResourceLoader.Dictionary["Terminal_Port_Error"]), false);
                terminalPortNotConfigured.SetParent((Panel)VisualParent.MyVirtualCanvas);
                StatusPageCreator.ChangeToPopUpScreen(terminalPortNotConfigured);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same sequence as the terminal release: configuration check, page built once, then a
        /// request if the pointer did not move.
        /// </summary>
        private void PCMCIAMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_isMouseDown)
            {
                _isMouseDown = false;
                (sender as FrameworkElement).ReleaseMouseCapture();
                if (IsPCMCIAConfigured(ElementData))
                {
                    InitializePCMCIAPortElement();
                    if (PCMCIAStatusPage != null && _startPosition == e.GetPosition(this))
                    {
                        _isClicked = true;
                        _statusPageToCreate = StatusPage.PCMCIA;
                        SendLEDRequest(ElementData);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the terminal and PCMCIA releases, this path does not check the configuration
        /// before building the page.
        /// </summary>
        private void FipOrCanMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_isMouseDown)
            {
                _isMouseDown = false;
                (sender as FrameworkElement).ReleaseMouseCapture();
                InitializeFIPIOPortElement(true);
                if (FIPIOStatusPage != null && _startPosition == e.GetPosition(this))
                {
                    _isClicked = true;
                    _statusPageToCreate = StatusPage.FIPIO;
                    SendLEDRequest(ElementData);
                }
            }
        }

        private void FipOrCanMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            IsCPUElementsClicked = true;
            (sender as FrameworkElement).CaptureMouse();
            _isMouseDown = true;
            _startPosition = e.GetPosition(this);
            if (FIPIOStatusPage != null)
            {
                StatusPageCreator.ResetScale(FIPIOStatusPage);
            }
        }

        private void EthernetPortMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_isMouseDown)
            {
                _isMouseDown = false;
                (sender as FrameworkElement).ReleaseMouseCapture();
                InitializeEthernetPortElement();
                if (EthernetStatusPage != null && _startPosition == e.GetPosition(this))
                {
                    _isClicked = true;
                    _statusPageToCreate = StatusPage.Ethernet;
                    SendLEDRequest(ElementData);
                }
            }
        }

        /// <summary>
        /// Does nothing when flag is false; the only call in this class passes true.
        /// </summary>
        private void InitializeFIPIOPortElement(bool flag)
        {
            if (flag)
            {
                if (FIPIOStatusPage == null)
                {
                    // The FIPIO, PCMCIA, terminal, Ethernet and normal pages are requested from
                    // the provider with different positional flag arguments; those flags are all
                    // that tells the requests apart here.
                    FIPIOStatusPage = StatusPageProvider.GetInstance().GetStatusPage(ElementData, RackNumber, false, false, true, ModuleStatus, false, false, true);
                    // Parenting to the canvas is skipped when the provider hands back a page that
                    // already has a parent.
                    if (FIPIOStatusPage != null && (FIPIOStatusPage as UserControl).Parent == null)
                    {
                        FIPIOStatusPage.SetParent((Panel)VisualParent.MyVirtualCanvas);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the PCMCIA page at most once; a null result is retried on the next click.
        /// </summary>
        private void InitializePCMCIAPortElement()
        {
            if (PCMCIAStatusPage == null)
            {
                PCMCIAStatusPage = StatusPageProvider.GetInstance().GetStatusPage(ElementData, RackNumber, false, false, false, ModuleStatus, true);
                if (PCMCIAStatusPage != null && (PCMCIAStatusPage as UserControl).Parent == null)
                {
                    PCMCIAStatusPage.SetParent((Panel)VisualParent.MyVirtualCanvas);
                }
            }
        }

        /// <summary>
        /// Builds the terminal page at most once; a null result is retried on the next click.
        /// </summary>
        private void InitializeTerminalPortElement()
        {
            if (TerminalStatusPage == null)
            {
                TerminalStatusPage = StatusPageProvider.GetInstance().GetStatusPage(ElementData, RackNumber, false, false, false, ModuleStatus, false, true);
                if (TerminalStatusPage != null && (TerminalStatusPage as UserControl).Parent == null)
                {
                    TerminalStatusPage.SetParent((Panel)VisualParent.MyVirtualCanvas);
                }
            }
        }

        /// <summary>
        /// Builds the module's normal page at most once; it is also what
        /// FrontPanelMouseLeftButtonUp checks to choose between a Normal and a None request.
        /// </summary>
        private void InitializeElement()
        {
            if (ElementStatusPage == null)
            {
                ElementStatusPage = StatusPageProvider.GetInstance().GetStatusPage(ElementData, RackNumber, false, false, false, ModuleStatus);
                if (ElementStatusPage != null && (ElementStatusPage as UserControl).Parent == null)
                {
                    ElementStatusPage.SetParent((Panel)VisualParent.MyVirtualCanvas);
                }
            }
        }

        /// <summary>
        /// Leaving the Ethernet port has no effect; the handler body is empty.
        /// </summary>
        private static void EthernetPortMouseLeave(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Entering the Ethernet port has no effect; the handler body is empty.
        /// </summary>
        private static void EthernetPortMouseEnter(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Builds the Ethernet page at most once; a null result is retried on the next click.
        /// </summary>
        private void InitializeEthernetPortElement()
        {
            if (EthernetStatusPage == null)
            {
                EthernetStatusPage = StatusPageProvider.GetInstance().GetStatusPage(ElementData, RackNumber, false, true, false, ModuleStatus);
                if (EthernetStatusPage != null && (EthernetStatusPage as UserControl).Parent == null)
                {
                    EthernetStatusPage.SetParent((Panel)VisualParent.MyVirtualCanvas);
                }
            }
        }

        #region IElement interface elements

        /// <summary>
        /// The control itself is the element placed on the canvas.
        /// </summary>
        public FrameworkElement Element
        {
            get { return this; }
        }

        /// <summary>
        /// This property is separate from ModuleFrontPanel.ModuleColorBar, which is the bar this
        /// class actually colours.
        /// </summary>
        public Shape ModuleColorBar { get; set; }

        public TextBlock ModuleName { get; set; }

        public TextBlock ModuleNumber { get; set; }

        public TextBlock ModuleType { get; set; }

        /// <summary>
        /// Passed to every status page built here; ChangeModuleStatus(null) clears its text.
        /// </summary>
        public TextBlock ModuleStatus { get; set; }

        /// <summary>
        /// Horizontal connection point, 20 left of the centre; a two-slot unit of width 205 gives
        /// 82.5. The setter ignores assigned values.
        /// </summary>
        public double GetConnectionHorizontalOffset
        {
            get { return (Width / 2) - 20; }
            set { }
        }
        /// <summary>
        /// Vertical connection point, 3 above the bottom edge; the setter ignores assigned values.
        /// </summary>
        public double GetConnectionVerticalOffset
        {
            get { return Height - 3; }
            set { }
        }

        public IStatusPage ElementStatusPage { get; set; }

        public IVirtualCanvas VisualParent { get; set; }

        public Size ElementSize
        {
            get { return new Size(Width, Height); }
        }

        public string RackNumber { get; set; }

        #endregion IElement interface elements

        /// <summary>
        /// Change the module ON-OFF status
        /// </summary>        
        public void ChangeModuleStatus(bool? isOn)
        {
            // null clears the ModuleStatus property's text, while true and false write to
            // ModuleFrontPanel.moduleStatus, a different text block.
            if (isOn == null)
            {
                ModuleStatus.Text = "";
                return;
            }

            if (isOn == true)
            {
                ModuleFrontPanel.moduleStatus.Foreground =
                    UI.Common.Resources.CommonResourceLoader.Dictionary["LightGreenLEDStyle"] as Brush;
                ModuleFrontPanel.moduleStatus.Text = "ON";
            }
            else
            {
                ModuleFrontPanel.moduleStatus.Foreground =
                    UI.Common.Resources.CommonResourceLoader.Dictionary["RedLEDStyle"] as Brush;
                ModuleFrontPanel.moduleStatus.Text = "OFF";
            }
        }

        /// <summary>
        /// Makes moduleStatus visible and writes Running or Stopped into modulerunStatus, which
        /// DrawCPU already made visible.
        /// </summary>
        public void ChangeModuleRunStatus(bool isOn)
        {
            ModuleFrontPanel.moduleStatus.Visibility = Visibility.Visible;
            if (isOn == true)
            {
                ModuleFrontPanel.modulerunStatus.Text = "Running";
                ModuleFrontPanel.modulerunStatus.Foreground =
                    UI.Common.Resources.CommonResourceLoader.Dictionary["LightGreenLEDStyle"] as Brush;
            }
            else
            {
                ModuleFrontPanel.modulerunStatus.Text = "Stopped";
                ModuleFrontPanel.modulerunStatus.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
            }
        }

        /// <summary>
        /// Sends a request to the server to read the LEDs associated
        /// with the module
        /// </summary>
        protected void SendLEDRequest(ILayoutElement elementData)
        {
            // Bus, drop, rack, slot and subslot are filled in by
            // DeviceReference.FindBusLevelInformation from the element.
            ushort bus;
            ushort drop;
            ushort rack;
            ushort slot;
            ushort subslot;


            DeviceReference.FindBusLevelInformation(out bus, out drop, out rack, out slot, out subslot, elementData);

            // The ReadModule key tags the reply. It reaches every unit's
            // HandleRequestReadModuleCompleted, and only a unit with _isClicked set acts on it.
            HandleRequest.ReadModule(bus, drop, rack, slot, subslot, DiagnosticsResource.ReadModule);

        }

        /// <summary>
        /// False only for XPS modules; set in SetContextMenu.
        /// </summary>
        public bool ShowContextMenu { get; set; }

        /// <summary>
        /// Created once in DisplayPowerSupply and reused, so each later display writes its data
        /// onto the same page.
        /// </summary>
        public IStatusPage PowerSupplyStatusPage { get; set; }

        /// <summary>
        /// Closes any open page, builds the power page once, fills it for this module kind, adds an
        /// Expert or Network column for some references and then pops the page up. Power supplies
        /// go to ShowPowerSupply. Other modules get consumption bars per tab; a CPU gets memory
        /// bars on tab 1 and nothing on later tabs.
        /// </summary>
        public void DisplayPowerSupply()
        {
            StatusPageCreator.CloseButtonClick(null, null);

            string deviceReference = (DiagnosticsResource.IsAttributePresent(ElementData.NodeInfo, DiagnosticsAttribute.Ref));
            if (PowerSupplyStatusPage == null)
            {
                PowerSupplyStatusPage = new PowerSupplyPage(deviceReference);
                PowerSupplyStatusPage.SetParent((Panel) VisualParent.MyVirtualCanvas);
            }

            // Whether the module's rack has a power supply; without one, the Total_Power column is
            // left off.
            bool isPowerSupplyPresent = PowerSupplyInfo.IsPowerSupplyPresent(((ElementData as ILayoutDataInfoManupulator).Tag as ILayoutRack));

            // Power supply module        
            if (_isPowerSupply)
            {
                ShowPowerSupply(deviceReference);
            }
            else // Rest of the modules
            {
                // Tab 0, and every tab for non-CPU modules, shows consumption bars; tab 1 of a CPU
                // shows memory use.
                int tabCount = PowerSupplyInfo.GetTabCount(deviceReference);
                for (int i = 0; i < tabCount; i++)
                {
                    List<string> legendText = new List<string>();
                    List<Color> legendColor = new List<Color>();

                    string currentTab = PowerSupplyInfo.GetTabName(deviceReference, i);
                    List<string> xAxisKeys = PowerSupplyInfo.GetXAxisKeys(deviceReference, currentTab);

                    if (i == 0 || !_isCPU)
                    {
                        #region Normal Power Supply Display For Master Tab
                        legendColor.Add(PowerSupplyInfo.GreenBrush);
                        legendText.Add((CommonResources.LanguageSpecificResourceLoader.Dictionary["Consumption"]).ToString());


                        int columnIdx = 0;
                        for (int k = 0; k < xAxisKeys.Count; k++)
                        {
                            // Total_Power is skipped only when it is the first key and the rack
                            // has no power supply; columnIdx is not advanced, so the next key
                            // takes column 0.
                            if (k == 0 && xAxisKeys[k] == (CommonResources.LanguageSpecificResourceLoader.Dictionary["Total_Power"]).ToString() && !isPowerSupplyPresent)
                            {
                                continue;
                            }
                            if (PowerSupplyInfo.LegendAbbResources.ContainsKey(xAxisKeys[k]))
                            {
                                legendText.Add(PowerSupplyInfo.LegendAbbResources[xAxisKeys[k]]);
                            }
                            // For a CPU with a card, the value must be a number followed by one
                            // unit character. For example, "1.5A" with a card value of 0.2 is
                            // shown as "1.7A".
                            if (_isCPU && !string.IsNullOrEmpty(_PcmciaPartNumber))
                            {
                                var recommendedPowerAsString = PowerSupplyInfo.GetXAxisValue(deviceReference, currentTab, xAxisKeys[k]);
                                double recommendedPowerValue =
                                    Convert.ToDouble(recommendedPowerAsString.Substring(0,
                                        recommendedPowerAsString.Length - 1), CultureInfo.InvariantCulture);
                                string unit = (recommendedPowerAsString.Length > 1) ?
                                    recommendedPowerAsString.Substring(recommendedPowerAsString.Length - 1, 1) : "";
                                double pcmciaValue =
                                    PowerSupplyInfo.GetPCMCIACardPowerSupplyValue(
                                        deviceReference, xAxisKeys[k],
                                        _PcmciaPartNumber);
                                ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[k], columnIdx++, 100, new[] { PowerSupplyInfo.GreenBrush }, new[] { 100 }, new[] { (recommendedPowerValue + pcmciaValue) + unit }, "", i);
                            }
                            else
                            {
                                ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[k], columnIdx++, 100, new[] { PowerSupplyInfo.GreenBrush }, new[] { 100 }, new[] { PowerSupplyInfo.GetXAxisValue(deviceReference, currentTab, xAxisKeys[k]) }, "", i);

                            }
                        }
                        ((PowerSupplyPage)PowerSupplyStatusPage).DisplayLegends(legendColor.ToArray(), legendText.ToArray(), i);
                        #endregion
                    }
                    else if (i == 1 && _isCPU)
                    {
                        if (_isCPU)
                        {
                            #region Get memory consumption for CPU
                            bool insufficientAvailable = false;
                            legendColor.Add(PowerSupplyInfo.GreenBrush);
                            legendColor.Add(PowerSupplyInfo.YellowBrush);
                            legendText.Add((CommonResources.LanguageSpecificResourceLoader.Dictionary["Used"]).ToString());
                            legendText.Add((CommonResources.LanguageSpecificResourceLoader.Dictionary["Available"]).ToString());

                            int columnIdx = 0;
                            for (int k = 0; k < xAxisKeys.Count; k++)
                            {
                                // Used memory is counted from the module's rack; the limit is the
                                // tab attribute parsed as an integer.
                                var deviceTag = ((ILayoutDataInfoManupulator)ElementData).Tag as ILayoutRack;
                                int memUsed = PowerSupplyInfo.GetTotalIOUsed(deviceTag, currentTab,
                                    xAxisKeys[k],
                                    deviceReference);
                                int recommendedMemory =
                                    Convert.ToInt32(PowerSupplyInfo.GetTabAttributeValue(deviceReference,
                                        currentTab,
                                        xAxisKeys[k]));
                                // Four cases. Nothing used is shown as a full yellow bar. Partial
                                // use splits green and yellow: 30 of 120 gives 25 and 75, labelled
                                // "30" and "90". Equal use, including 0 of 0, is a full green bar.
                                // Overuse is shown as a red bar.
                                if (memUsed == 0 && recommendedMemory != 0)
                                {
                                    ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[k], columnIdx++, 100, new[] { PowerSupplyInfo.YellowBrush }, new[] { 100 }, new[] { recommendedMemory.ToString() }, recommendedMemory.ToString(), i);
                                }
                                else if (memUsed < recommendedMemory)
                                {
                                    int memUsedPercentage =
                                        (memUsed * 100) / recommendedMemory;
                                    ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[k], columnIdx++, 100, new[] { PowerSupplyInfo.GreenBrush, PowerSupplyInfo.YellowBrush }, new int[] { memUsedPercentage, (100 - memUsedPercentage) }, new String[] { memUsed.ToString(), (recommendedMemory - memUsed).ToString() }, recommendedMemory.ToString(), i);
                                }
                                else if (memUsed == recommendedMemory)
                                {
                                    ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[k], columnIdx++, 100, new[] { PowerSupplyInfo.GreenBrush }, new[] { 100 }, new[] { recommendedMemory.ToString() }, recommendedMemory.ToString(), i);
                                }
                                else if (memUsed > recommendedMemory)
                                {
                                    // Overuse also becomes the bar's maximum: 150 of 100 gives
                                    // 150. A limit of 0 gives 100, which avoids dividing by zero.
                                    int memUsedPercentage = recommendedMemory != 0 ?
                                       (memUsed * 100) / recommendedMemory : 100;
                                    ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[k], columnIdx++, memUsedPercentage, new[] { PowerSupplyInfo.RedBrush }, new[] { memUsedPercentage }, new String[] { memUsed.ToString() }, recommendedMemory.ToString(), i);
                                    insufficientAvailable = true;

                                }
                            }
                            // The Insufficient legend is added at most once per tab, after every
                            // column has been drawn.
                            if (insufficientAvailable)
                            {
                                legendColor.Add(PowerSupplyInfo.RedBrush);
                                legendText.Add((CommonResources.LanguageSpecificResourceLoader.Dictionary["Insufficient"]).ToString());
                            }
                            ((PowerSupplyPage)PowerSupplyStatusPage).DisplayLegends(legendColor.ToArray(), legendText.ToArray(), i);
                            #endregion
                        }
                    }
                }
            }

            // Counting or motion modules, and references containing ETY 110, ETY 4103, ETY 5103 or
            // WMY, get an extra column when PowerSupplyInfo.GetTotalErrorIOGroup is positive.
            // AddUniqueColumn writes it to column 0 of tab 1.
            if (PowerSupplyInfo.IsCountingorMotionModule(deviceReference))
            {
                int totalIOAttributeValueForSpecialExpertModules = PowerSupplyInfo.GetTotalErrorIOGroup(ElementData);
                if (totalIOAttributeValueForSpecialExpertModules > 0)
                {
                    AddUniqueColumn(CommonResources.LanguageSpecificResourceLoader.Dictionary["Expert"].ToString(), totalIOAttributeValueForSpecialExpertModules);
                }

            }
            //check for network port based modules
            else if (deviceReference.Contains("ETY 110") || deviceReference.Contains("ETY 4103") || deviceReference.Contains("ETY 5103") || deviceReference.Contains("WMY"))
            {
                int totalIOAttributeValueForNetworkPortModules = PowerSupplyInfo.GetTotalErrorIOGroup(ElementData);
                if (totalIOAttributeValueForNetworkPortModules > 0)
                {
                    AddUniqueColumn(CommonResources.LanguageSpecificResourceLoader.Dictionary["Network"].ToString(), totalIOAttributeValueForNetworkPortModules);
                }
            }
            #region Common for all Device
            // The page is shown only after all columns and legends are written.
            StatusPageCreator.ChangeToPopUpScreen(PowerSupplyStatusPage);
            #endregion
        }

        /// <summary>
        /// Fills each tab with the rack's consumption against the supply's ratings. The legend
        /// lists and the insufficient flag are declared outside the tab loop, so each tab's legend
        /// holds everything added for earlier tabs, and once the flag is set, Insufficient is
        /// appended again for every later tab.
        /// </summary>
        private void ShowPowerSupply(String deviceReference)
        {
            bool insufficientAvailable = false;
            List<Color> legendColors = new List<Color>();
            List<string> legendTexts = new List<string>();
            ILayoutRack deviceTag = ((ILayoutDataInfoManupulator)ElementData).Tag as ILayoutRack;
            int tabCount = PowerSupplyInfo.GetTabCount(deviceReference);
            legendColors.Add(PowerSupplyInfo.GreenBrush);
            legendColors.Add(PowerSupplyInfo.YellowBrush);
            legendTexts.Add((CommonResources.LanguageSpecificResourceLoader.Dictionary["Used"]).ToString());
            legendTexts.Add((CommonResources.LanguageSpecificResourceLoader.Dictionary["Available"]).ToString());//legends for used and available stats

            for (int i = 0; i < tabCount; i++)
            {
                string currentTab = PowerSupplyInfo.GetTabName(deviceReference, i); //loop for getting tabs in xlm
                List<string> xAxisKeys = PowerSupplyInfo.GetXAxisKeys(deviceReference, currentTab); //loop for getting x axis attribute keys of each tabs
                int columnIdx = 0;
                for (int k = 0; k < xAxisKeys.Count; k++)
                {
                    // Consumption is totalled over the rack; for Total_Power on tab 0 it is
                    // rounded to one decimal, for example 12.34 to 12.3.
                    decimal consumption = PowerSupplyInfo.GetTotalPowerSupply(deviceTag, currentTab, xAxisKeys[k]); //recommended power value
                    if (i == 0 && xAxisKeys[k] == (CommonResources.LanguageSpecificResourceLoader.Dictionary["Total_Power"]).ToString()) //rounding the power to 1 d.p for total power background
                    {
                        consumption = Math.Round(consumption, 1);
                    }
                    // The last character is taken as the unit unless it is a digit. "30W" gives 30
                    // and "W"; "24" gives 24 with no unit. An empty rating or "0" leaves the value
                    // at 0.
                    string recommendedPowerAsString = PowerSupplyInfo.GetTabAttributeValue(deviceReference, currentTab, xAxisKeys[k]); //recommded power attribute from xml
                    decimal recommendedPowerValue = 0;
                    string unit = "";
                    if (!string.IsNullOrEmpty(recommendedPowerAsString) && recommendedPowerAsString != "0") //null check and 0 check for recommeded power attribute
                    {
                        unit = recommendedPowerAsString.Substring(recommendedPowerAsString.Length - 1, 1);
                        var number = 0;
                        if (int.TryParse(recommendedPowerAsString.Substring(recommendedPowerAsString.Length - 1, 1), out number))
                        {
                            unit = "";
                        }
                        recommendedPowerValue = Convert.ToDecimal(recommendedPowerAsString.Substring(0, recommendedPowerAsString.Length - unit.Length), CultureInfo.InvariantCulture);
                    }
                    // Nothing is drawn yet against a nonzero rating, so the whole bar is shown as
                    // available.
                    if (consumption == 0 && recommendedPowerValue != 0)    //for display the powersupply with 100% yellow
                    {
                        ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[k], columnIdx++, 100, new[] { PowerSupplyInfo.YellowBrush }, new[] { 100 },
                            new[] { recommendedPowerValue + unit }, recommendedPowerAsString, i);
                    }
                    else if (recommendedPowerValue == 0)  //for display the bar when the xlm contains recommeded power attribut value zero
                    {
                        // With a rating of 0, positive consumption is drawn as an external-supply
                        // bar of height 120 and adds that legend; zero consumption adds no column.
                        if (consumption > 0) //for external power supply status page
                        {
                            ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[k], columnIdx++, 120, new[] { PowerSupplyInfo.ExternalPowerSupplyBrush }, new[] { 120 }, new[] { PowerSupplyInfo.GetTotalPowerSupply(deviceTag, currentTab, xAxisKeys[k]) + unit }, "", i);
                            AddExternalPowerSupplyLegend(legendColors, legendTexts);
                        }
                    }
                    else if (consumption < recommendedPowerValue)//for display the bar when consumption is the recommeded power is avilable
                    {
                        // Percentage in use. For example, 15 of 60 gives 25 green and 75 yellow,
                        // labelled "15W" and "45W" when the unit is W. Convert.ToInt32 on a
                        // decimal rounds halves to even.
                        decimal availablePower = (consumption * 100) / recommendedPowerValue;
                        ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[k], columnIdx++, 100, new[] { PowerSupplyInfo.GreenBrush, PowerSupplyInfo.YellowBrush },
                            new int[] { Convert.ToInt32(availablePower), (100 - Convert.ToInt32(availablePower)) },
                            new String[] { consumption + unit, (recommendedPowerValue - consumption) + unit }
                            , recommendedPowerAsString, i);
                    }
                    else if (consumption == recommendedPowerValue) //for display the bar as 100% consumption vs avalilable
                    {
                        ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[k], columnIdx++, 100, new[] { PowerSupplyInfo.GreenBrush },
                            new[] { 100 }, new[] { consumption + unit },
                            recommendedPowerAsString, i);
                    }
                    else if (consumption > recommendedPowerValue) //to calcilate the percentage and  over consumption of power and display bar accordingly with legends color
                    {
                        // Over the rating. Total_Power is split when the rack also draws on 24V:
                        // that total times 24 is shown as external supply. Example: 60 against 50
                        // with a 24V total of 0.5 gives 12 external and 48 internal, shown as 96%
                        // green plus 24%, with a bar maximum of 120.
                        decimal powerPercentage = (consumption * 100) / recommendedPowerValue;
                        decimal totalPowerValue = 0;
                        if (xAxisKeys[k] == (CommonResources.LanguageSpecificResourceLoader.Dictionary["Total_Power"]).ToString())
                        {
                            if ((totalPowerValue = PowerSupplyInfo.GetTotalPowerSupply(deviceTag, currentTab, "24V")) > 0) //to get the totalPowervalue for internal power supply advisory
                            {
                                // If the 24V rating is "0A", there is no external share, and the
                                // remainder is drawn as a single red bar marked insufficient.
                                if (PowerSupplyInfo.GetTabAttributeValue(deviceReference, currentTab, "24V") != "0A")
                                {
                                    decimal externalPowerSupply = (24 * totalPowerValue);

                                    decimal overconsumptionOfPowerpercetage = ((consumption - externalPowerSupply) * 100) / recommendedPowerValue;
                                    decimal externalPowerSupplyPercentage = (externalPowerSupply * 100) / recommendedPowerValue;
                                    ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[k], columnIdx++, Convert.ToInt32(powerPercentage), new[] { (((consumption - externalPowerSupply) > recommendedPowerValue)) ? PowerSupplyInfo.RedBrush : PowerSupplyInfo.GreenBrush, PowerSupplyInfo.ExternalPowerSupplyBrush },
                                    new[] { Convert.ToInt32(overconsumptionOfPowerpercetage), Convert.ToInt32(externalPowerSupplyPercentage) }, new[] { Math.Round(consumption - externalPowerSupply, 1) + unit, Math.Round(externalPowerSupply, 1) + unit }, recommendedPowerAsString, i); //calculate the front and back part of the bar
                                    AddExternalPowerSupplyLegend(legendColors, legendTexts); //add legends 
                                }
                                else
                                {
                                    var limitedPowerByDefaultUserConsumption = (24 * totalPowerValue);
                                    var calulatedPowerRatio = ((consumption - limitedPowerByDefaultUserConsumption) * 100) / recommendedPowerValue;
                                    ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[k], columnIdx++, Convert.ToInt32(calulatedPowerRatio), new[] { PowerSupplyInfo.RedBrush },
                                  new[] { Convert.ToInt32(calulatedPowerRatio) }, new[] { Math.Round(consumption - limitedPowerByDefaultUserConsumption, 1) + unit }, recommendedPowerAsString, i);
                                    insufficientAvailable = true;
                                }
                                // Skips the generic red bar below, since Total_Power has already
                                // been drawn.
                                continue;
                            }
                        }
                        ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[k], columnIdx++, Convert.ToInt32(powerPercentage), new[] { PowerSupplyInfo.RedBrush },
                            new[] { Convert.ToInt32(powerPercentage) }, new[] { consumption + unit }, recommendedPowerAsString, i);
                        // Every other over-rated key is drawn as one red bar sized to its
                        // percentage.
                        insufficientAvailable = true;
                    }

                }
                // Appended each tab while the flag is set; because the flag is never reset, later
                // tabs add it again.
                if (insufficientAvailable)
                {
                    legendColors.Add(PowerSupplyInfo.RedBrush);
                    legendTexts.Add((CommonResources.LanguageSpecificResourceLoader.Dictionary["Insufficient"]).ToString());
                }
                // Only tab 0 adds abbreviation texts, without matching colours, so the text array
                // can be longer than the colour array.
                if (i == 0)
                {
                    legendTexts.AddRange(xAxisKeys.Where(t => PowerSupplyInfo.LegendAbbResources.ContainsKey(t)).Select(t => PowerSupplyInfo.LegendAbbResources[t]));
                }
                ((PowerSupplyPage)PowerSupplyStatusPage).DisplayLegends(legendColors.ToArray(), legendTexts.ToArray(), i);
            }
        }

        /// <summary>
        /// Adds the external-supply legend at most once per list, using the localized text as the
        /// duplicate check.
        /// </summary>
        private static void AddExternalPowerSupplyLegend(List<Color> legendColors, List<string> legendTexts)
        {
            if (!legendTexts.Contains((CommonResources.LanguageSpecificResourceLoader.Dictionary["External_power_supply_required"]).ToString()))//legend for external power supply
            {

                legendColors.Add(PowerSupplyInfo.ExternalPowerSupplyBrush);
                legendTexts.Add((CommonResources.LanguageSpecificResourceLoader.Dictionary["External_power_supply_required"]).ToString());
            }
        }


        /// <summary>
        /// The value named columnIdx is passed in the position where other DisplayData calls pass
        /// the tab index. The column therefore lands in column 0 of tab 1, with a single
        /// Consumption legend.
        /// </summary>
        private void AddUniqueColumn(string xAxisValue, int ioValue)
        {
            int columnIdx = 1;
            ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisValue, 0, 100, new[] { PowerSupplyInfo.GreenBrush }, new[] { 100 }, new[] { ioValue.ToString() }, "", columnIdx);
            ((PowerSupplyPage)PowerSupplyStatusPage).DisplayLegends(new[] { PowerSupplyInfo.GreenBrush }, new[] { (CommonResources.LanguageSpecificResourceLoader.Dictionary["Consumption"]).ToString() }, columnIdx);

        }
    }
}
