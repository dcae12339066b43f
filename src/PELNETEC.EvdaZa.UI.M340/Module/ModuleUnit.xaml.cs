/*
 * Draws one rack module as a front panel whose memory card, CPU identifier, reset button and ports
 * are chosen from substrings of the element's "Ref" value, and turns clicks into pop-up status
 * pages. A left press and release at the same point lazily creates the matching page, records it
 * together with _isClicked, and SendLEDRequest either reads the module on the Small platform or
 * calls the completion handler directly, which then shows the page. CPU-like modules also poll a
 * configured status address on a DispatcherTimer; each reply sets the Running or Stopped text and
 * restarts the timer. DisplayPowerSupply fills a separate power budget page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UI.Common.Status;
using PELNETEC.EvdaZa.UI.M340.Common;
using PELNETEC.EvdaZa.UI.M340.DeviceRef;
using PELNETEC.EvdaZa.UI.M340.Status;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.UI.Common.GenericUIs;
using PELNETEC.EvdaZa.UI.Common.Resources;
using PELNETEC.EvdaZa.Resources.M340;
using CommonLanguageResources = PELNETEC.EvdaZa.Resources.Common.LanguageSpecificResourceLoader;

namespace PELNETEC.EvdaZa.UI.M340.Module
{
    public partial class ModuleUnit : UserControl,IElement
    {
        /// <summary>
        /// Feature flags set by InitializeLayoutElementData from the reference name and read during
        /// that same call to decide which front-panel parts to draw. _isCpuIdentifierVisible is
        /// read later as well: DisplayPowerSupply uses it to choose the used-against-available
        /// layout for tab 1.
        /// </summary>
        private bool _isMemCardVisible;
        private bool _isEthernetPortVisible;
        private bool _isModbusPortVisible;
        private bool _isCpuIdentifierVisible;
        private bool _isResetVisible;
        private bool _isCanOpenVisible;
        private bool _isIOVisible;
        private bool _is4PortsVisible;
        /// <summary>
        /// Pointer position at the last left or right press on the panel. A left release at exactly
        /// the same position counts as a click, so any movement between press and release cancels
        /// the click.
        /// </summary>
        private Point _startPosition;
        /// <summary>
        /// Which status page the next ReadModule completion should pop up; the release handlers set
        /// it together with _isClicked.
        /// </summary>
        private StatusPage _statusPageToCreate;
        
        /// <summary>
        /// Object and value pair read from the CPU group's configuration. The key stays null until
        /// a group supplies both attributes, and the timer tick sends nothing while it is null.
        /// </summary>
        private  KeyValuePair<string,string>  _statusAddress;
        /// <summary>
        /// Set only by a click on this module and cleared by the first matching ReadModule
        /// completion. Every module receives those completions, so a module that was not clicked
        /// ignores results meant for another one.
        /// </summary>
        private bool _isClicked;
        /// <summary>
        /// Created on the first call to StartTimerForCPUStatus and restarted after each CPU status
        /// reply.
        /// </summary>
        private DispatcherTimer _statusfetchtimer;


        // Summary:
        //     Enumerator type to say what type of status page should be created.
        public enum StatusPage
        {
            // Summary:
            //     Create ethernet status page.
            Ethernet = 0,
            //
            // Summary:
            //     Create canOpen status page.
            CanOpen = 1,
            //
            // Summary:
            //     Create normal status page.
            Normal = 2,
            //
            // Summary:
            //     Do not create any status page.
            None = 3,
        }

        /// <summary>
        /// Static, so it holds the parent of the most recently constructed ModuleUnit and is shared
        /// by every instance.
        /// </summary>
        public static  IVirtualCanvas VirtualCan;

        /// <summary>
        /// Layout data behind this module; its "Ref" entry drives both the drawing and whether CPU
        /// status polling starts.
        /// </summary>
        public ILayoutElement ElementData { get; set; }

        /// <summary>
        /// InitializeComponent must run first because InitializeLayoutElementData adds children to
        /// LayoutRoot and writes ModuleFrame.ModuleName. RackNumber is assigned after drawing but
        /// before any click can happen, which is when the status pages and the DeviceReference
        /// check use it.
        /// </summary>
        public ModuleUnit(ILayoutElement data, IVirtualCanvas parent, string racknumber)
        {
            InitializeComponent();
            VirtualCan = parent;
            Cursor = System.Windows.Input.Cursors.Hand;
            VisualParent = parent;
            InitializeLayoutElementData(data);
            RackNumber = racknumber;

            // Every module listens for ReadModule completions. Only CPU-like references, tested
            // the same way as the first branch of InitializeLayoutElementData, also listen for CPU
            // status replies and start polling.
            string referenceName = ElementData.NodeInfo["Ref"];
            HandleRequest.CommunicationCompleted += HandleRequestReadModuleCompleted;
            if (referenceName.Contains("BMX P34") || referenceName.Contains("BMX PRA"))
            {
                HandleRequest.CommunicationCompleted += HandleRequestCommunicationCompleted; //Handle the complete event
                // Only IO groups whose PhysicalPort attribute equals the CPU enum name start the
                // timer. The status address comes from the last such group that has both address
                // attributes, and the timer is restarted once for each matching group.
                foreach (ILayoutIOGroup ioGroups in this.ElementData.IOGroups)
                {
                    string cpu = DiagnosticsResource.IsAttributePresent(ioGroups.NodeInfo, DiagnosticsAttribute.PhysicalPort);
                    if (cpu != null && cpu == DiagnosticsAttribute.CPU.ToString())
                    {
                        string configStatusAddressKey = DiagnosticsResource.IsAttributePresent(ioGroups.NodeInfo, DiagnosticsAttribute.StatusAddressObject);
                        string configStatusAddressValue = DiagnosticsResource.IsAttributePresent(ioGroups.NodeInfo, DiagnosticsAttribute.StatusAddressValue);
                        if (configStatusAddressKey != null && configStatusAddressValue != null)
                            _statusAddress = new KeyValuePair<string, string>(configStatusAddressKey,configStatusAddressValue);
                        StartTimerForCPUStatus();

                    }
                }
            }
           
        }

        /// <summary>
        /// Creates the polling timer on the first call, using the global request delay as its
        /// interval. Later calls stop a running timer and start it again, which restarts the full
        /// interval rather than making it fire early.
        /// </summary>
        private void StartTimerForCPUStatus()
        {

            if (_statusfetchtimer == null)
            {
                _statusfetchtimer = new DispatcherTimer();
                // The interval is read once, when the timer is created; a later change to
                // RequestDelayGlobal does not reach an existing timer.
                _statusfetchtimer.Interval = GlobalStatusInfo.RequestDelayGlobal;
                _statusfetchtimer.Tick += StatusfetchtimerTick;
         
            }
            else
            {
                if (_statusfetchtimer.IsEnabled)
                {
                    _statusfetchtimer.Stop();
                }
            }
            
                _statusfetchtimer.Start();
            

        }

        /// <summary>
        /// Fires every interval and sends a read of the configured status address, tagged with the
        /// CPU status diagnostic key, whose reply reaches HandleRequestCommunicationCompleted.
        /// Nothing is sent while global communication is disallowed or no address was configured,
        /// but the timer keeps running.
        /// </summary>
        void StatusfetchtimerTick(object sender, EventArgs e)
        {
            if (!GlobalStatusInfo.IsCommunicationAllowed) 
                return;
         
                if (_statusAddress.Key == null) return;
                HandleRequest.GetValue(_statusAddress.Key, _statusAddress.Value,
                                       DiagnosticsResource.AppID, DiagnosticsResource.GlobalCPUSDEVICETATUSDiagKey);
            
            
        }

        /// <summary>
        /// Handles every CommunicationCompleted event but acts only on ReadModule results while
        /// this module has a pending click. _isClicked is cleared before anything else, so a second
        /// completion for the same click is ignored. A page that was never created stays closed.
        /// </summary>
        void HandleRequestReadModuleCompleted(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            if (result.Key.ToString() != DiagnosticsResource.ReadModule || !_isClicked)
                return;
            _isClicked = false;

            // On the Small platform the page opens only when a result came back and
            // DeviceReference.IsStatusPageValid accepts it for this element and rack.
            if (DiagnosticsResource.GetPlatform() == UIElementFamily.Small)
            {
                if (result.Value != null)
                {
                    if (DeviceReference.IsStatusPageValid(result, ElementData, RackNumber))
                        switch (_statusPageToCreate)
                        {
                            case StatusPage.Normal:
                                if (ElementStatusPage != null) StatusPageCreator.ChangeToPopUpScreen(ElementStatusPage);
                              
                                break;
                            case StatusPage.CanOpen:
                                if (CANStatusPage != null) StatusPageCreator.ChangeToPopUpScreen(CANStatusPage);
                                
                                break;
                            case StatusPage.Ethernet:
                                if (EthernetStatusPage != null) StatusPageCreator.ChangeToPopUpScreen(EthernetStatusPage);
                                break;
                        }
                }

            }
            else
            {
                // Reached directly from SendLEDRequest on other platforms, where result.Value is
                // always null, so the result is not inspected and no validity check runs.
                switch (_statusPageToCreate)
                {
                    case StatusPage.Normal:
                        if (ElementStatusPage != null) StatusPageCreator.ChangeToPopUpScreen(ElementStatusPage);
                        break;
                    case StatusPage.CanOpen:
                        if (CANStatusPage != null) StatusPageCreator.ChangeToPopUpScreen(CANStatusPage);
                        break;
                    case StatusPage.Ethernet:
                        if (EthernetStatusPage != null) StatusPageCreator.ChangeToPopUpScreen(EthernetStatusPage);
                            break;
                }
            }
        }

        /// <summary>
        /// Acts only on replies that carry the CPU status diagnostic key. A reply with data sets
        /// Running or Stopped from its first value, so the list must hold at least one entry. A
        /// null reply switches communication off globally, which makes every module's tick skip its
        /// request until something sets the flag back.
        /// </summary>
        void HandleRequestCommunicationCompleted(KeyValuePair<object, List<KeyValuePair<string, string>>> result)
        {
            if (result.Key.ToString() != DiagnosticsResource.GlobalCPUSDEVICETATUSDiagKey) 
                return;


            if (result.Value != null)

                ChangeModuleRunStatus(DiagnosticsResource.IsTrue(result.Value[0].Value));
            else
                GlobalStatusInfo.IsCommunicationAllowed = false;
            // Runs for both outcomes and delays the next tick by a full interval after each reply.
            StartTimerForCPUStatus();


        }

        /// <summary>
        /// Sets the visibility flags from substrings of the reference name, then draws each enabled
        /// part into LayoutRoot in a fixed order: memory card, CPU identifier, reset, CANopen,
        /// Ethernet, Modbus, IO and the four NOC ports. It finishes by naming the frame and wiring
        /// the mouse handlers. The constructor calls it once; each call adds new children and
        /// subscribes the handlers again.
        /// </summary>
        public void InitializeLayoutElementData(ILayoutElement data)
        {
            ElementData = data;
            string referenceName = ElementData.NodeInfo["Ref"];

            // CPU-like references always get the memory card and the CPU identifier, plus the
            // ports chosen by the more specific substrings below. The else-if chain stops at the
            // first match, so the order of the tests decides which ports a reference gets.
            if (referenceName.Contains("BMX P34") || referenceName.Contains("BMX PRA"))
            {
                _isMemCardVisible = true;
                _isCpuIdentifierVisible = true;

                if (referenceName.Contains("P34 1000") || referenceName.Contains("P34 2000"))
                {
                    _isModbusPortVisible = true;
                }
                else if (referenceName.Contains("P34 2010") || referenceName.Contains("P34 20102"))
                {
                    _isModbusPortVisible = true;
                    _isCanOpenVisible = true;
                }
                else if (referenceName.Contains("P34 2020"))
                {
                    _isModbusPortVisible = true;
                    _isEthernetPortVisible = true;
                }
                else if (referenceName.Contains("P34 2030") || referenceName.Contains("P34 20302"))
                {
                    _isCanOpenVisible = true;
                    _isEthernetPortVisible = true;
                }
                //BMX PRA, CRA
                else if (referenceName.Contains("BMX PRA") || referenceName.Contains("BMX CRA"))
                {
                    _isEthernetPortVisible = true;
                }
            }
            else if (referenceName.Contains("BMX AM") || referenceName.Contains("BMX AR")
                || referenceName.Contains("BMX EHC") || referenceName.Contains("BMX DA") || referenceName.Contains("BMX DD") || referenceName.Contains("BMX DR")
                || referenceName.Contains("BMX MSP"))
            {
                _isMemCardVisible = false;
                _isEthernetPortVisible = false;
                _isModbusPortVisible = false;
                _isCpuIdentifierVisible = false;
                _isIOVisible = false;
            }
            else if (referenceName.Contains("BMX NOE"))
            {
                _isMemCardVisible = true;
                _isEthernetPortVisible = true;
                _isModbusPortVisible = false;
                _isCpuIdentifierVisible = false;
                _isResetVisible = true;
            }
            else if (referenceName.Contains("BMX NOC 0401"))
            {
                _is4PortsVisible = true;
            }
            else if (referenceName.Contains("BMX CRA"))
            {
                DisplayEthPorts();
            }

            // The memory card handle is shifted 6 units down by the equal top and negative bottom
            // margins, so its layout size stays the same.
            if (_isMemCardVisible)
            {
                var memCardHandle = new MemoryCardHandle();
                memCardHandle.Margin = new Thickness(0, 6, 0, -6);
          
                LayoutRoot.Children.Add(memCardHandle);
            }

            // The CPU identifier is a gray outline figure drawn from fixed coordinates, followed
            // by a small icon translated to (55, 65) that holds a black rounded outline and five
            // 1-unit dots two units apart.
            if (_isCpuIdentifierVisible)
            {
               Path cpu = new Path
                          {
                              Stroke = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128)),
                              StrokeThickness = 0.5,
                              HorizontalAlignment = HorizontalAlignment.Left,
                              VerticalAlignment = VerticalAlignment.Top,
                              Margin = new Thickness(0, 10, 0, 0)
                          };

                // The figure starts and ends at (41, 80) through arcs and line segments. IsClosed
                // is false, so only the traced strokes are drawn and no closing edge is added.
                PathGeometry pathGeometry = new PathGeometry();
                PathFigure pathFigure = new PathFigure() { StartPoint = new Point(41, 80), IsClosed = false };
                pathFigure.Segments.Add(new ArcSegment() { Point = new Point(43, 80), Size = new Size(5, 5), IsLargeArc = true, SweepDirection = SweepDirection.Counterclockwise });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(43, 75) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(47, 73) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(47, 72) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(49, 72) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(49, 68) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(45, 68) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(45, 72) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(45.5, 72) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(42, 74) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(42, 64) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(44, 64) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(41.5, 60) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(39, 64) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(41, 64) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(41, 77) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(38, 75) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(38, 74) });
                pathFigure.Segments.Add(new ArcSegment() { Point = new Point(37, 74), Size = new Size(2, 2), IsLargeArc = true, SweepDirection = SweepDirection.Counterclockwise });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(37, 76) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(41, 78) });
                pathFigure.Segments.Add(new LineSegment() { Point = new Point(41, 80) });

                pathGeometry.Figures.Add(pathFigure);
                cpu.Data = pathGeometry;
                LayoutRoot.Children.Add(cpu);



                // The render transform moves the whole icon grid 55 right and 65 down from its
                // layout position without changing the layout itself.
                var ioIdentifier= new Grid
                                   {
                                       RenderTransformOrigin = new Point(0.5, 0.5),
                                       RenderTransform = new TranslateTransform {X = 55, Y = 65},
                                   };

                var ioIdentifierPath = new Path
                                        {
                                            VerticalAlignment = VerticalAlignment.Top,
                                            HorizontalAlignment = HorizontalAlignment.Left,
                                            Fill = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)),
                                            StrokeThickness = 0.5,
                                            Stroke = new SolidColorBrush(Color.FromArgb(255, 128, 128, 128)),

                                        };

                PathGeometry ioFigureGeometry = new PathGeometry();
                // A closed shape 5 wide and 14 tall with rounded ends on the left side; IsClosed
                // draws the edge from (0, 14) back to the start at (0, 0).
                PathFigure ioFigure = new PathFigure() { StartPoint = new Point(0, 0), IsClosed = true };
                ioFigure.Segments.Add(new ArcSegment() { Point = new Point(3, 0), IsLargeArc = false, SweepDirection = SweepDirection.Clockwise, Size = new Size(2, 2) });
                ioFigure.Segments.Add(new LineSegment() { Point = new Point(5, 2) });
                ioFigure.Segments.Add(new LineSegment() { Point = new Point(5, 12) });
                ioFigure.Segments.Add(new LineSegment() { Point = new Point(3, 14) });
                ioFigure.Segments.Add(new ArcSegment() { Point = new Point(0, 14), IsLargeArc = false, SweepDirection = SweepDirection.Clockwise, Size = new Size(2, 2) });
                ioFigureGeometry.Figures.Add(ioFigure);
                ioIdentifierPath.Data = ioFigureGeometry;
                ioIdentifier.Children.Add(ioIdentifierPath);

                 // The five dots share left margin 2 and step their top margin 2, 4, 6, 8 and 10
                 // down the shape.
                 ioIdentifier.Children.Add(new Ellipse
                                          {
                                              HorizontalAlignment = HorizontalAlignment.Left,
                                              Height = 1,
                                              Margin = new Thickness(2, 2, 0, 0),
                                              Width = 1,
                                              VerticalAlignment = VerticalAlignment.Top,
                                              Fill = new SolidColorBrush(Color.FromArgb(255, 155, 155, 21)),
                                          });

                ioIdentifier.Children.Add(new Ellipse
                                          {
                                              HorizontalAlignment = HorizontalAlignment.Left,
                                              Height = 1,
                                              Margin = new Thickness(2, 4, 0, 0),
                                              Width = 1,
                                              VerticalAlignment = VerticalAlignment.Top,
                                              Fill = new SolidColorBrush(Color.FromArgb(255, 155, 155, 21)),
                                          });
                ioIdentifier.Children.Add(new Ellipse
                                          {
                                              HorizontalAlignment = HorizontalAlignment.Left,
                                              Height = 1,
                                              Margin = new Thickness(2, 6, 0, 0),
                                              Width = 1,
                                              VerticalAlignment = VerticalAlignment.Top,
                                              Fill = new SolidColorBrush(Color.FromArgb(255, 155, 155, 21)),
                                          });
                ioIdentifier.Children.Add(new Ellipse
                                          {
                                              HorizontalAlignment = HorizontalAlignment.Left,
                                              Height = 1,
                                              Margin = new Thickness(2, 8, 0, 0),
                                              Width = 1,
                                              VerticalAlignment = VerticalAlignment.Top,
                                              Fill = new SolidColorBrush(Color.FromArgb(255, 155, 155, 21)),
                                          });
                ioIdentifier.Children.Add(new Ellipse
                                          {
                                              HorizontalAlignment = HorizontalAlignment.Left,
                                              Height = 1,
                                              Margin = new Thickness(2, 10, 0, 0),
                                              Width = 1,
                                              VerticalAlignment = VerticalAlignment.Top,
                                              Fill = new SolidColorBrush(Color.FromArgb(255, 155, 155, 21)),
                                          });
                LayoutRoot.Children.Add(ioIdentifier);
            }

            // The reset button is an ellipse sized by its margins, scaled 1.5 times about its
            // centre, filled with a three-stop radial gradient, with a faint "Reset" caption
            // placed just above it.
            if (_isResetVisible)
            {
                var resetTransform = new ScaleTransform {ScaleX = 1.5, ScaleY = 1.5};

                Ellipse resetButton= new Ellipse
                                  {
                                      Margin = new Thickness(46, 161, 18, 33),
                                      RenderTransformOrigin = new Point(0.5, 0.5),
                                      Stroke = new SolidColorBrush(Color.FromArgb(255, 189, 192, 185)),
                                      RenderTransform = resetTransform,
                                  };

                var radialGradient = new RadialGradientBrush();
                radialGradient.GradientStops.Add(new GradientStop
                                                 {
                                                     Color = Color.FromArgb(255, 118, 114, 114),
                                                     Offset = 0.359
                                                 });
                radialGradient.GradientStops.Add(new GradientStop
                                                 {
                                                     Color = Color.FromArgb(255, 189, 192, 185),
                                                     Offset = 0.988
                                                 });
                radialGradient.GradientStops.Add(new GradientStop
                                                 {
                                                     Color = Color.FromArgb(255, 26, 25, 25),
                                                     Offset = 0.136
                                                 });
                resetButton.Fill = radialGradient;

                LayoutRoot.Children.Add(resetButton);
                LayoutRoot.Children.Add( new TextBlock
                                        {
                                            FontSize = 4,
                                            Opacity = 0.5,
                                            Height = 10,
                                            Width = 28,
                                            TextWrapping = TextWrapping.Wrap,
                                            Margin = new Thickness(44, 154, -2, 36),
                                            Text = "Reset",
                                        });

            }

            // The CANopen port is scaled and shifted toward the lower right, with a tooltip and a
            // left-button pair that opens the CANopen status page; its caption sits near the
            // bottom left.
            if (_isCanOpenVisible)
            {
                var canOpenPort = new CanOpenPort
                                    {
                                        Margin = new Thickness(0, 0, 0, -26),
                                        VerticalAlignment = VerticalAlignment.Bottom,
                                        HorizontalAlignment = HorizontalAlignment.Right,
                                        RenderTransformOrigin = new Point(0.5, 0.5),
                                    };
				  canOpenPort.SetValue(ToolTipService.ToolTipProperty, 
					DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["Click_to_display_CANOpen_Statistics"].ToString(),null));
              

                // The composite transform scales the port unevenly, 0.55 wide by 0.45 high, then
                // moves it 9 left and 22 down.
                canOpenPort.RenderTransform = new CompositeTransform
                                                {
                                                    ScaleX = 0.55,
                                                    ScaleY = 0.45,
                                                    TranslateX = -9,
                                                    TranslateY = 22,
                                                };
                canOpenPort.MouseLeftButtonUp += CPortMouseLeftButtonUp;
                canOpenPort.MouseLeftButtonDown += CPortMouseLeftButtonDown;
                LayoutRoot.Children.Add(canOpenPort);
                LayoutRoot.Children.Add( new TextBlock
                                        {
                                            FontSize = 4,
                                            Opacity = 0.5,
                                            Height = 10,
                                            Width = 32,
                                            TextWrapping = TextWrapping.Wrap,
                                            Margin = new Thickness(12, 190, 0, 0),
                                            Text = "CANopen",
                                        });
            }

            // GetEthport adds the port group to LayoutRoot itself; the returned inner port is only
            // needed to wire the tooltip and the clicks.
            if (_isEthernetPortVisible)
            {
                var ethPort = GetEthport();

        

                // Only CPU-like references make the Ethernet port clickable.
                if (_isCpuIdentifierVisible)
                { 
                    InitializeEthernetPort(data, ethPort);
                }
            }

            // The Modbus port uses the same port control as Ethernet, scaled 0.55 and turned 180
            // degrees. When a CANopen port is also present, the port, its connector and its
            // caption sit high (top 30, connector Y 72, caption top 70); otherwise they sit low
            // (top 150, connector Y 132, caption top 190).
            if (_isModbusPortVisible)
            {
                var modbusPort = new EthernetPort
                                        {
                                            Width = 45,
                                            Height = 45,
                                            Margin = _isCanOpenVisible? new Thickness(24, 30, 0, 0):new Thickness(24, 150, 0, 0),
                                            RenderTransformOrigin = new Point(0.5, 0.5),
                                        };
                // Transforms in a TransformGroup apply in the order they are added: scale first,
                // then rotate about the render origin.
                var _triggerTransformGroup = new TransformGroup();
                _triggerTransformGroup.Children.Add(new ScaleTransform { ScaleX = 0.55, ScaleY = 0.55 });
                _triggerTransformGroup.Children.Add(new RotateTransform { Angle = 180 });
                modbusPort.RenderTransform = _triggerTransformGroup;
                LayoutRoot.Children.Add(modbusPort);

                // Port Connection for Modbus.
                var modbusConnection = new Path()
                                        {
                                            Fill = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)),
                                            HorizontalAlignment = HorizontalAlignment.Left,
                                            VerticalAlignment = VerticalAlignment.Top,
                                            RenderTransformOrigin = new Point(0.5, 0.5),
                                        };
                // The variable is reused for a new group on the connector: scale 0.6 by 0.5, turn
                // 90 degrees, then translate. The translation comes last, so its offsets are
                // neither scaled nor rotated.
                _triggerTransformGroup = new TransformGroup();
                _triggerTransformGroup.Children.Add(new ScaleTransform { ScaleX = 0.6, ScaleY = 0.5 });
                _triggerTransformGroup.Children.Add(new RotateTransform { Angle = 90 });
                _triggerTransformGroup.Children.Add(_isCanOpenVisible?new TranslateTransform { X = 63.5, Y = 72 }:new TranslateTransform { X = 63.5, Y = 132});
                modbusConnection.RenderTransform = _triggerTransformGroup;

                var modbusConnectionGeometry = new PathGeometry();
                // The connector shape is a 6-unit line from (23, 62) to (29, 62) followed by a
                // large clockwise arc with radii 2 and 8 back to the start, forming a loop even
                // though IsClosed is false.
                var modbusPath = new PathFigure
                                    {
                                        StartPoint = new Point(23, 62),
                                        IsClosed = false,
                                    };
                var modbusLine = new LineSegment
                                    {
                                        Point = new Point(29, 62),
                                    };
                var modbusArc = new ArcSegment
                                    {
                                        Point = new Point(23, 62),
                                        Size = new Size(2, 8),
                                        SweepDirection = SweepDirection.Clockwise,
                                        IsLargeArc = true,
                                    };
                modbusPath.Segments.Add(modbusLine);
                modbusPath.Segments.Add(modbusArc);
                modbusConnectionGeometry.Figures.Add(modbusPath);
                modbusConnection.Data = modbusConnectionGeometry;
                LayoutRoot.Children.Add(modbusConnection);
                // Both captions carry the same text exactly as given; only the top margin differs
                // between the two layouts.
                LayoutRoot.Children.Add(_isCanOpenVisible?new TextBlock
                                        {
                                            FontSize = 4,
                                            Opacity = 0.5,
                                            Height = 10,
                                            Width = 32,
                                            TextWrapping = TextWrapping.Wrap,
                                            Margin = new Thickness(30, 70, 0, 0),
                                            Text = "Modbus vp 5vs",
                                        }:new TextBlock
                                        {
                                            FontSize = 4,
                                            Opacity = 0.5,
                                            Height = 10,
                                            Width = 32,
                                            TextWrapping = TextWrapping.Wrap,
                                            Margin = new Thickness(30, 190, 0, 0),
                                            Text = "Modbus vp 5vs",
                                        });
            }

            

            // The IO identifier is enlarged about 2.35 by 2.2 and tilted 1 degree about its
            // centre, anchored to the bottom of the panel.
            if (_isIOVisible)
            {
                LayoutRoot.Children.Add(new IOIdentifier
                                        {
                                            Margin = new Thickness(26, 0, 17, 37),
                                            RenderTransformOrigin = new Point(0.5, 0.5),
                                            Height = 63,
                                            VerticalAlignment = VerticalAlignment.Bottom,
                                            RenderTransform = new CompositeTransform()
                                                              {
                                                                  ScaleX = 2.35,
                                                                  ScaleY = 2.2,
                                                                  Rotation = 1,
                                                              }
                                        });
            }

            // Indexes 0 to 3 are passed to CreateNOCPort, which uses them to stack the ports
            // vertically.
            if (_is4PortsVisible)
            {
                for (int i = 0; i < 4; i++)
                {
                    CreateNOCPort(i);
                }
            }

            // The frame shows the full reference string as the module name, and DisplayPowerSupply
            // later reuses this text as its page title.
            this.ModuleFrame.ModuleName.Text = referenceName;
            // Front panel clicks open the general status page. Port handlers mark their events
            // handled, so a click on a port does not also reach these handlers.
            this.MouseLeftButtonDown += FrontPanelMouseLeftButtonDown;
            this.MouseLeftButtonUp += FrontPanelMouseLeftButtonUp;
            // SetContextMenu sets ShowContextMenu to true, so the check below passes and the
            // right-button handlers are attached.
            SetContextMenu();
            
			if (ShowContextMenu == false)
			     return;

            this.MouseRightButtonDown += ModuleUnitMouseRightButtonDown;
		    this.MouseRightButtonUp += ModuleUnitMouseRightButtonUp;
		}



	    /// <summary>
	    /// Builds one Ethernet port group and adds it to LayoutRoot: a grid with the port scaled
	    /// 0.55 and turned 180 degrees, a green connector loop and an "Ethernet" caption. It
	    /// returns the inner port. An optional transform moves or turns the whole group; without
	    /// one the group keeps its layout position and the port sits at margin (24, 30).
	    /// </summary>
	    private EthernetPort  GetEthport(CompositeTransform compositeTransform =null)
	    {
	        var networkConnectionPath = new Grid
	                                        {
	                                            RenderTransformOrigin = new Point(0.5, 0.5),
	                                        };
            // Width and height of 45 before the 0.55 scale make the visible port about 25 units
            // square.
            var ethPort = new EthernetPort
                              {
                                  Width = 45,
                                  Height = 45,
                                  Margin = new Thickness(24, 30, 0, 0),
                                  RenderTransformOrigin = new Point(0.5, 0.5),
                                  RenderTransform = new CompositeTransform
                                                        {
                                                            ScaleX = 0.55,
                                                            ScaleY = 0.55,
                                                            Rotation = 180
                                                        }
                              };
	        networkConnectionPath.Children.Add(ethPort);

	        // Port Connection for Network.
	        var networkConnection = new Path()
	                                    {
	                                        Fill = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)),
	                                        HorizontalAlignment = HorizontalAlignment.Left,
	                                        VerticalAlignment = VerticalAlignment.Top,
	                                        RenderTransformOrigin = new Point(0.5, 0.5),
	                                        RenderTransform = new TransformGroup()
	                                                          {
	                                                              Children =
	                                                                  {
	                                                                      new ScaleTransform(){ScaleX = 0.6,ScaleY = 0.5},
	                                                                      new RotateTransform(){Angle = 90},
	                                                                      new TranslateTransform() {X= 63.5, Y=72},
	                                                                  },

	                                                          },
	                                    };
	        // The connector has the same loop shape and placement as the Modbus connector in its
	        // high layout, but it is filled green instead of black.
	        var networkConnectionGeometry = new PathGeometry();
	        var networkPath = new PathFigure
	                              {
	                                  StartPoint = new Point(23, 62),
	                                  IsClosed = false,
	                              };
	        var networkLine = new LineSegment
	                              {
	                                  Point = new Point(29, 62),
	                              };
	        var networkArc = new ArcSegment
	                             {
	                                 Point = new Point(23, 62),
	                                 Size = new Size(2, 8),
	                                 SweepDirection = SweepDirection.Clockwise,
	                                 IsLargeArc = true,
	                             };
	        networkPath.Segments.Add(networkLine);
	        networkPath.Segments.Add(networkArc);
	        networkConnectionGeometry.Figures.Add(networkPath);
	        networkConnection.Data = networkConnectionGeometry;
	        networkConnectionPath.Children.Add(networkConnection);
	        networkConnectionPath.Children.Add(new TextBlock
	                        {
	                            FontSize = 4,
	                            Opacity = 0.5,
	                            Height = 10,
	                            Width = 28,
	                            TextWrapping = TextWrapping.Wrap,
	                            Margin = new Thickness(30, 70, 0, 0),
	                            Text = "Ethernet",
	                        });


            // The transform goes on the grid rather than on the port, so the port, its connector
            // and its caption move together.
            if (compositeTransform != null)
            {
                networkConnectionPath.RenderTransform = compositeTransform;
            }

	       
	        LayoutRoot.Children.Add(networkConnectionPath);
	        return ethPort;
	    }

        /// <summary>
        /// Draws three Ethernet port groups: one turned 180 degrees and shifted (15, 35), and two
        /// shifted 3 left and down by 30 and 55.
        /// </summary>
        private void DisplayEthPorts()
        {
            var t= GetEthport(new CompositeTransform(){Rotation = 180,TranslateX = 15,TranslateY = 35});
            var t1 = GetEthport(new CompositeTransform() { TranslateX = -3, TranslateY = 30});
            var t2 = GetEthport(new CompositeTransform() { TranslateX = -3, TranslateY = 55 });

        }


        /// <summary>
        /// This function creates the ethernet port in the module.
        /// </summary>
	    private void CreateNOCPort(int i)
        {
            // The index sets the top margin as 50 + i * 32, so ports 0 to 3 sit at 50, 82, 114 and
            // 146, each 32 units below the previous one.
            var networkConnectionPath = new Grid
            {
                Margin = new Thickness(17, 50+ i*32, 0, 0),
            };
            // Top alignment keeps each port at its grid's top edge, so the margin alone decides
            // the stacking.
            var ethPort = new EthernetPort
            {
                Width = 45,
                Height = 45,
                VerticalAlignment = VerticalAlignment.Top,
                RenderTransformOrigin = new Point(0.5, 0.5),
                RenderTransform = new CompositeTransform
                {
                    ScaleX = 0.55,
                    ScaleY =0.55,
                    Rotation = 180
                }
            };
            networkConnectionPath.Children.Add(ethPort);
            // The connector loop runs 4 units from (5, 10). It is offset by margin (45, 10) and
            // turned 90 degrees about its centre, which puts it to the right of the port. Unlike
            // GetEthport, this group has no caption and no click handler.
            var networkConnection = new Path()
            {
                Fill = new SolidColorBrush(Color.FromArgb(255, 0, 128, 0)),
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
                Margin = new Thickness(45,10,0,0),
              
                RenderTransformOrigin = new Point(0.5, 0.5),
                RenderTransform = new TransformGroup()
                {
                    Children =
                        {
                            new RotateTransform(){Angle = 90},
                            
                        },

                },
            };
            var networkConnectionGeometry = new PathGeometry();
            var networkPath = new PathFigure
            {
                StartPoint = new Point(5, 10),
                IsClosed = false,
            };
            var networkLine = new LineSegment
            {
                Point = new Point(9, 10),
            };
            var networkArc = new ArcSegment
            {
                Point = new Point(5, 10),
                Size = new Size(2, 8),
                SweepDirection = SweepDirection.Clockwise,
                IsLargeArc = true,
            };
            networkPath.Segments.Add(networkLine);
            networkPath.Segments.Add(networkArc);
            networkConnectionGeometry.Figures.Add(networkPath);
            networkConnection.Data = networkConnectionGeometry;
            networkConnectionPath.Children.Add(networkConnection);
            LayoutRoot.Children.Add(networkConnectionPath);
            

        }

        /// <summary>
        /// Only enables right-button handling; InitializeLayoutElementData checks ShowContextMenu
        /// right after this call.
        /// </summary>
        private void SetContextMenu()
		{
			ShowContextMenu = true;
		}

		/// <summary>
		/// The right release finds the application's power button by the name stored in the
		/// PowerButtonName resource, shows it at the pointer position relative to the root visual,
		/// and stores this module in its Tag. If no element with that name is found, nothing
		/// happens.
		/// </summary>
		private void ModuleUnitMouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			Button rootPowerbtn = ((FrameworkElement)Application.Current.RootVisual).FindName(Application.Current.Resources["PowerButtonName"] as string) as Button;
			if (rootPowerbtn != null)
			{
				rootPowerbtn.Visibility = Visibility.Visible;
				rootPowerbtn.Margin = new Thickness(e.GetPosition(Application.Current.RootVisual).X,
													e.GetPosition(Application.Current.RootVisual).Y, 0, 0);
				rootPowerbtn.Tag = this;
			}
		}

		/// <summary>
		/// The right press writes the same _startPosition as the left press, closes this module's
		/// general status page, and marks the event handled so parent elements do not receive it.
		/// </summary>
		private void ModuleUnitMouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			_startPosition = e.GetPosition(this);
			if (ElementStatusPage != null)
			    StatusPageCreator.DestroyPage(ElementStatusPage);
			e.Handled = true;
		}

        /// <summary>
        /// Adds the Ethernet statistics tooltip and the left-button pair that opens the Ethernet
        /// status page. It takes the port as a UIElement, so the port returned by GetEthport can be
        /// passed straight in.
        /// </summary>
        private void InitializeEthernetPort(ILayoutElement elementData, UIElement ethernetPort)
        {
		  ethernetPort.SetValue(ToolTipService.ToolTipProperty, 
			    DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["Click_to_display_Ethernet_Statistics"].ToString(),null));
          
            ethernetPort.MouseLeftButtonDown += EthernetPortMouseLeftButtonDown;
            ethernetPort.MouseLeftButtonUp += EthernetPortMouseLeftButtonUp;
        }

        /// <summary>
        /// Press state shared by the Ethernet and CANopen ports, kept apart from _startPosition,
        /// which the front panel uses. A release on either port acts only after a press recorded
        /// here.
        /// </summary>
        private bool _ismousedown;
        private Point _startposition;

        /// <summary>
        /// Captures the mouse so the release comes back to this port even if the pointer leaves it,
        /// and marks the event handled so the front panel's press handler does not also run.
        /// </summary>
        private void EthernetPortMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ((FrameworkElement)sender).CaptureMouse();
            e.Handled = true;
            _ismousedown = true;
            _startposition = e.GetPosition(this);
            if (EthernetStatusPage != null)
                StatusPageCreator.ResetScale(EthernetStatusPage);
        }

        /// <summary>
        /// Creates the Ethernet status page on the first release. A release at the exact press
        /// position counts as a click: it records the Ethernet page and sends the module read whose
        /// completion opens it. A moved release only creates the page.
        /// </summary>
        private void EthernetPortMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!_ismousedown) return;
            _ismousedown = false;
            ((FrameworkElement)sender).ReleaseMouseCapture();
            e.Handled = true;
            InitializeEthernetPortElement();
            if (EthernetStatusPage != null && _startposition == e.GetPosition(this))
            {
                _isClicked = true;
                _statusPageToCreate = StatusPage.Ethernet;
                SendLEDRequest(ElementData);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same press handling as the Ethernet port, but it resets the scale of the CANopen page
        /// instead.
        /// </summary>
        private void CPortMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ((FrameworkElement)sender).CaptureMouse();
            e.Handled = true;
            _ismousedown = true;
            _startposition = e.GetPosition(this);
            if(CANStatusPage != null)
            StatusPageCreator.ResetScale(CANStatusPage);
        }

        /// <summary>
        /// Mirrors the Ethernet release: it creates the CANopen page on first use with the flag
        /// set, and an unmoved release requests the module read that opens the page.
        /// </summary>
        private void CPortMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_ismousedown)
            {
                _ismousedown = false;
                ((FrameworkElement)sender).ReleaseMouseCapture();
                e.Handled = true;
                InitializeCanOpenPortElement(true);
                if (CANStatusPage != null && _startposition == e.GetPosition(this))
                {
                    _isClicked =true;
                    _statusPageToCreate = StatusPage.CanOpen;
                    SendLEDRequest(ElementData);
                }
            }
        }
        /// <summary>
        /// IElement Interface Implementation.
        /// </summary>
        public FrameworkElement Element
        {
            // IElement exposes this control itself as its visual element.
            get
            {
                return this;
            }
        }

        public Shape ModuleColorBar { get; set; }
        public TextBlock ModuleName { get; set; }
        public TextBlock ModuleNumber { get; set; }
        public TextBlock ModuleType { get; set; }
        /// <summary>
        /// Forwarded to the LED control's status text block, so ChangeModuleStatus and
        /// ChangeModuleRunStatus write into that LED control.
        /// </summary>
        public TextBlock ModuleStatus { get { return this.ModuleFrame.LED.StatusTextBlock; } 
            set { this.ModuleFrame.LED.StatusTextBlock = value; } }

        /// <summary>
        /// Horizontal point where connections attach, derived from the current width: a Width of
        /// 100 gives 100 / 2 - 20 = 30. The setter discards its value, so the offset always follows
        /// the size.
        /// </summary>
        public double GetConnectionHorizontalOffset
        {
            get
            {
                return this.Width/2 - 20;
            }
            // ReSharper disable once ValueParameterNotUsed
            set { }
        }

        /// <summary>
        /// Vertical attach point 3 units above the bottom edge: a Height of 200 gives 197. The
        /// setter likewise discards its value.
        /// </summary>
        public double GetConnectionVerticalOffset
        {
            get
            {
                return this.Height-3;
            }
            // ReSharper disable once ValueParameterNotUsed
            set { }
        }

        /// <summary>
        /// Status pages are created on the first click and kept for reuse. If the provider returns
        /// null, creation is tried again on the next click, and that click opens nothing.
        /// </summary>
        public IStatusPage ElementStatusPage { get; set; }
        public IStatusPage EthernetStatusPage { get; set; }
        public IStatusPage CANStatusPage { get; set; }
        public IVirtualCanvas VisualParent { get; set; }

        /// <summary>
        /// Built from Width and Height, which are NaN when they were never set explicitly.
        /// </summary>
        public Size ElementSize
        {
            get
            {
                return new Size(this.Width,this.Height);
            }
        }

        public string RackNumber { get; set; }

        /// <summary>
        /// Three-state LED: true shows a green "ON" and false a red "OFF" on the run LED, using
        /// brushes from the common resource dictionary. Null only clears the status text and leaves
        /// the run LED as it was.
        /// </summary>
        public void ChangeModuleStatus(bool? isOn)
        {
            if (isOn == null)
            {
                ModuleStatus.Text = "";
            }
            else if (isOn == true)
            {
                this.ModuleFrame.LED.ellRunLED.Foreground = CommonResourceLoader.Dictionary["LightGreenLEDStyle"] as Brush;
                this.ModuleFrame.LED.ellRunLED.Text = "ON";
            }
            else if (isOn == false)
            {

                this.ModuleFrame.LED.ellRunLED.Foreground = CommonResourceLoader.Dictionary["RedLEDStyle"] as Brush;
                this.ModuleFrame.LED.ellRunLED.Text = "OFF";
            }
        }

        /// <summary>
        /// Called with each CPU status reply. It makes the status text visible and shows Running in
        /// the light green resource brush or Stopped in plain red.
        /// </summary>
        public void ChangeModuleRunStatus(bool isOn)
        {
            ModuleStatus.Visibility=Visibility.Visible;

            if (isOn)
            {
                ModuleStatus.Text = "Running";

                ModuleStatus.Foreground = CommonResourceLoader.Dictionary["LightGreenLEDStyle"] as Brush;

            }
            else
            {
                ModuleStatus.Text = "Stopped";
                ModuleStatus.Foreground = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
       
            }
        }

        /// <summary>
        /// Creates the general status page on first use; the three false flags select neither the
        /// Ethernet nor the CANopen page. The page is attached to the virtual canvas only if it has
        /// no parent yet, and the cast requires the page to be a UserControl.
        /// </summary>
        private void InitializeElement()
        {
         
            if (ElementStatusPage == null)
            {
                ElementStatusPage = StatusPageProvider.GetInstance().GetStatusPage(ElementData, RackNumber, false, false, false,
                                                                                   ModuleStatus);

                if (ElementStatusPage != null && ((UserControl) ElementStatusPage).Parent == null)
                {
                    ElementStatusPage.SetParent(VisualParent.MyVirtualCanvas);
                }
            }
        }

        /// <summary>
        /// Same lazy creation for the CANopen page, selected by the third flag. Nothing happens
        /// when flag is false.
        /// </summary>
        private void InitializeCanOpenPortElement(bool flag)
        {
            if (flag)
            {
                if (CANStatusPage == null)
                {
                    CANStatusPage= StatusPageProvider.GetInstance().GetStatusPage(ElementData, RackNumber, false, false, true, ModuleStatus);
                    if (CANStatusPage != null && ((UserControl)CANStatusPage).Parent == null)
                    {
                        CANStatusPage.SetParent(VisualParent.MyVirtualCanvas);
                    }
                }
            }
        }


        /// <summary>
        /// Same lazy creation for the Ethernet page, selected by the second flag.
        /// </summary>
        private void InitializeEthernetPortElement()
        {
            if (EthernetStatusPage == null)
            {
                EthernetStatusPage = StatusPageProvider.GetInstance().GetStatusPage(ElementData, RackNumber, false, true, false, ModuleStatus);
                if (EthernetStatusPage != null && ((UserControl)EthernetStatusPage).Parent == null)
                {
                    EthernetStatusPage.SetParent(VisualParent.MyVirtualCanvas);
                }
            }
        }

        /// <summary>
        /// The front panel release creates the general page on first use. If the pointer has not
        /// moved since the press, it records a Normal page request and sends the module read. This
        /// release is not marked handled.
        /// </summary>
        private void FrontPanelMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            InitializeElement();
            if (ElementStatusPage != null && _startPosition == e.GetPosition(this))
            {
                _statusPageToCreate = StatusPage.Normal;
                _isClicked = true;
                SendLEDRequest(ElementData);
            }
        }

        /// <summary>
        /// Records the press point, resets the general page's scale, and captures the mouse so the
        /// release returns to this control.
        /// </summary>
        private void FrontPanelMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _startPosition = e.GetPosition(this);
            if (ElementStatusPage != null)
                StatusPageCreator.ResetScale(ElementStatusPage);
            base.CaptureMouse();
        }

        /// <summary>
        /// Walks the whole layout tree of levels, rack groups, racks and elements for this exact
        /// element object. It returns the AddressValue of its level as bus, of its group as drop
        /// and of its rack as rack, and the element's Name as slot. All outputs start at 0, so an
        /// element that is not found, or a node without the attribute, yields 0; subslot is always
        /// 0.
        /// </summary>
        public void FindBusLevelInformation(out ushort bus, out ushort drop, out ushort rack, out ushort slot, out ushort subslot, ILayoutElement elementData)
        {
            ILayoutData layerInfo = DiagnosticsResource.ConfigData;

            // Counts are read before each loop, and the nested indexing repeats the path from the
            // root for every access.
            int lcount = layerInfo.LayoutLevels.Count;

            bus = 0;
            drop = 0;
            rack = 0;
            slot = 0;
            subslot = 0;
            for (int i = 0; i < lcount; i++)
            {
                int rgcount =  layerInfo.LayoutLevels[i].LayoutGroupRacks.Count;
                for (int j = 0; j < rgcount; j++)
                {
                    int rcount =  layerInfo.LayoutLevels[i].LayoutGroupRacks[j].LayoutRacks.Count;
                    for (int k = 0; k < rcount; k++)
                    {
                        int ecount =  layerInfo.LayoutLevels[i].LayoutGroupRacks[j].LayoutRacks[k].LayoutElements.Count;
                        for (int n = 0; n < ecount; n++)
                        {
                            // Interfaces cannot overload ==, so this compares references: only the
                            // same instance matches, not an equal copy.
                            if (layerInfo.LayoutLevels[i].LayoutGroupRacks[j].LayoutRacks[k].LayoutElements[n] == elementData)
                            {

                                string busType = DiagnosticsResource.IsAttributePresent(layerInfo.LayoutLevels[i].NodeInfo, DiagnosticsAttribute.AddressValue);
                                // ushort.Parse throws on text that is not a number from 0 to
                                // 65535.
                                if (busType != null)
                                    bus = ushort.Parse(busType);

                                busType = DiagnosticsResource.IsAttributePresent(layerInfo.LayoutLevels[i].LayoutGroupRacks[j].NodeInfo, DiagnosticsAttribute.AddressValue);
                                if (busType != null)
                                    drop = ushort.Parse(busType);

                                busType = DiagnosticsResource.IsAttributePresent(layerInfo.LayoutLevels[i].LayoutGroupRacks[j].LayoutRacks[k].NodeInfo, DiagnosticsAttribute.AddressValue);
                                if (busType != null)
                                    rack = ushort.Parse(busType);

                                busType = DiagnosticsResource.IsAttributePresent(layerInfo.LayoutLevels[i].LayoutGroupRacks[j].LayoutRacks[k].LayoutElements[n].NodeInfo, DiagnosticsAttribute.Name);
                                if (busType != null)
                                    slot = ushort.Parse(busType);
                            }

                        }

                    }
                }
            }

        }

        /// <summary>
        /// Starts showing the page recorded in _statusPageToCreate. On the Small platform it reads
        /// the module at its bus address, and the reply reaches HandleRequestReadModuleCompleted
        /// through CommunicationCompleted tagged ReadModule. Elsewhere it calls that handler at
        /// once with a null result, so the page opens synchronously. Callers must set _isClicked
        /// first, or the handler ignores the result.
        /// </summary>
        protected void SendLEDRequest(ILayoutElement elementData)
        {
            if (DiagnosticsResource.GetPlatform() == UIElementFamily.Small)
            {
                ushort bus; ushort drop; ushort rack; ushort slot; ushort subslot;

                FindBusLevelInformation(out bus, out drop, out rack, out slot, out subslot, elementData);

                // The ReadModule key is what lets HandleRequestReadModuleCompleted tell this reply
                // apart from CPU status replies.
                HandleRequest.ReadModule(bus, drop, rack, slot, subslot, DiagnosticsResource.ReadModule);
            }
            else
            {
                HandleRequestReadModuleCompleted(
                new KeyValuePair<object, List<KeyValuePair<string, string>>>(
                        DiagnosticsResource.ReadModule,
                        null));
            }
        }

        /// <summary>
        /// Read once, when InitializeLayoutElementData wires the handlers; changing it later does
        /// not attach or remove them.
        /// </summary>
        public bool ShowContextMenu {get; set;}

        /// <summary>
        /// this method creates and displays the power supply page
        /// </summary>
        public void DisplayPowerSupply()
		{
		  // Invokes StatusPageCreator's close-button handler directly, with a null sender and null
		  // arguments, before this page is filled.
		  StatusPageCreator.CloseButtonClick(null, null);
		  // The page is created once per module, titled with the module name shown on the frame,
		  // and reused; later calls refill the same page.
		  if (PowerSupplyStatusPage == null) 
		  {
		    PowerSupplyStatusPage = new PowerSupplyPage(ModuleFrame.ModuleName.Text);
		    PowerSupplyStatusPage.SetParent(VisualParent.MyVirtualCanvas);
		  }

		  string referenceName = DiagnosticsResource.IsAttributePresent(ElementData.NodeInfo, 
                                        DiagnosticsAttribute.Ref);

		  // The rack that holds this module comes from ElementData.Tag and decides whether the
		  // Total_Power column may be shown.
		  bool isPowerSupplyPresent = PowerSupplyInfo.IsPowerSupplyPresent((ElementData.Tag)as ILayoutRack);
          // The Large platform always gets a single tab, so only the consumption layout is drawn
          // there.
          int tabCount = PowerSupplyInfo.GetTabCount(referenceName);
          if (DiagnosticsResource.GetPlatform() == UIElementFamily.Large)
                tabCount = 1;


		  for (int tabCounter = 0; tabCounter < tabCount; tabCounter++)
		  {
		    List<string> legends = new List<string>();		    
		    var colorsForLegend = new List<Color>();
		    // Tab names and axis keys are looked up by the full reference string, so every tab
		    // reads its own key list.
		    var tabName = PowerSupplyInfo.GetTabName(referenceName, tabCounter);
		    var xAxisKeys = PowerSupplyInfo.GetXAxisKeys(referenceName, tabName);		    
		    
		    // Tab 0, and every tab of a module without the CPU identifier, shows consumption; tab
		    // 1 of a CPU-like module shows used against available. Tabs from 2 upward of a
		    // CPU-like module are left empty.
		    if (tabCounter == 0 || !_isCpuIdentifierVisible)
		    {

		      colorsForLegend.Add(PowerSupplyInfo.GreenBrush);
		      legends.Add(CommonLanguageResources.Dictionary["Consumption"].ToString());
		      // columnCounter advances only for drawn columns, so a skipped first key leaves no
		      // gap: keys [Total_Power, A, B] with no power supply give A column 0 and B column 1.
		      int columnCounter = 0;
		      for (int xAxisCounter = 0; xAxisCounter < xAxisKeys.Count; xAxisCounter++)
		      {
		        // The total power column is dropped only when it is the first key and the rack has
		        // no power supply.
		        if (xAxisCounter == 0 && xAxisKeys[xAxisCounter] == CommonLanguageResources.Dictionary["Total_Power"].ToString() && !isPowerSupplyPresent)
		          continue;

                  ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[xAxisCounter],
                    columnCounter++, 100, new[]{PowerSupplyInfo.GreenBrush}, new[] { 100 },new[]
                    {
                      PowerSupplyInfo.GetXAxisValue(referenceName, tabName, xAxisKeys[xAxisCounter]),          
                    }, "", tabCounter);

                  // Each key that has an abbreviation adds a legend entry after the Consumption
                  // entry.
                  if (PowerSupplyInfo.LegendAbbResources.ContainsKey(xAxisKeys[xAxisCounter]))
                    legends.Add(PowerSupplyInfo.LegendAbbResources[xAxisKeys[xAxisCounter]]);

		      }
		      ((PowerSupplyPage)PowerSupplyStatusPage).DisplayLegends(colorsForLegend.ToArray(), legends.ToArray(), tabCounter);
		    }
		    else if (tabCounter == 1 && _isCpuIdentifierVisible)
		    {
		      // Set once any column exceeds its budget; a red Insufficient legend is then added
		      // after the loop.
		      bool isLimitCrossed = false;		      
		      colorsForLegend.Add(PowerSupplyInfo.GreenBrush);
		      colorsForLegend.Add(PowerSupplyInfo.YellowBrush);

			  legends.Add(CommonLanguageResources.Dictionary["Used"].ToString());
			  legends.Add(CommonLanguageResources.Dictionary["Available"].ToString());
		      int columnCounter = 0;		      
		      for (int xAxisCounter = 0; xAxisCounter < xAxisKeys.Count; xAxisCounter++)
		      {  
		        // The rack is looked up again for every key from ElementData.Tag.
		        ILayoutRack rack = (ElementData.Tag) as ILayoutRack;
                var userIO = PowerSupplyInfo.GetTotalIOUsed(rack, tabName, xAxisKeys[xAxisCounter], referenceName);
		        // userIO is the amount the rack uses for this key and powerConsumed is the budget
		        // from the tab attribute; Convert.ToInt32 throws if the attribute text is not a
		        // number.
		        var powerConsumed = Convert.ToInt32(PowerSupplyInfo.GetTabAttributeValue(referenceName, tabName, xAxisKeys[xAxisCounter]));
                // Zero used against a nonzero budget draws one full yellow bar labelled with the
                // whole budget as available.
                if (userIO == 0 && powerConsumed != 0)
		        {
                    ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[xAxisCounter],
			           columnCounter++, 100, new[]{PowerSupplyInfo.YellowBrush}, new[] { 100 }, 
			           new[]{powerConsumed.ToString()},
			           powerConsumed.ToString(), tabCounter);
		        }
				else if (userIO < powerConsumed)
                {
                  // Split bar: 30 used of 120 gives 30 * 100 / 120 = 25, so a green part of 25 and
                  // a yellow part of 75, labelled 30 and 90. Integer division truncates, so 1 of 3
                  // gives 33 and 67.
                  int powerComputed = userIO * 100 / powerConsumed;
                  ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[xAxisCounter],
			         columnCounter++, 100, new[] { PowerSupplyInfo.GreenBrush, PowerSupplyInfo.YellowBrush }, 
			         new[] { powerComputed, (100 - powerComputed) },	new[]
		          {
		            userIO.ToString(),
		            (powerConsumed - userIO).ToString(),
		          }, powerConsumed.ToString(), tabCounter);
		        }
		        else if (userIO == powerConsumed)
		        {
                  ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[xAxisCounter],
			         columnCounter++, 100, new[]{PowerSupplyInfo.GreenBrush}, new[] { 100 }, 
			         new[]{powerConsumed.ToString()},powerConsumed.ToString(), tabCounter);
		        }
		        else if (userIO > powerConsumed)
		        {
		          // Over budget, the bar height is the percentage itself and exceeds 100. For
		          // example, used 150 of 120 gives a red bar of height 125.
		          // A zero budget has no percentage and draws one full red bar.
		          int powerComputed = powerConsumed == 0 ? 100 : (userIO * 100) / powerConsumed;
                  ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisKeys[xAxisCounter],
			         columnCounter++, Convert.ToInt32(powerComputed), new[]{PowerSupplyInfo.RedBrush}, 
			         new[]{powerComputed}, 
			         new[]{userIO.ToString()},
			         powerConsumed.ToString(), tabCounter);
		          // The flag makes the red legend appear once after the loop, however many columns
		          // overflow.
		          isLimitCrossed = true;
		        }
		      }
		      if (isLimitCrossed)
		      {
		        colorsForLegend.Add(PowerSupplyInfo.RedBrush);

			    legends.Add(CommonLanguageResources.Dictionary["Insufficient"].ToString());

		      }

		      ((PowerSupplyPage)PowerSupplyStatusPage).DisplayLegends(colorsForLegend.ToArray(), legends.ToArray(), tabCounter);
		    }
		  }

          // Expert-type and network-type references, chosen by the substrings below, get one more
          // column on tab 1 showing their count of IO groups in error, through AddUniqueColumn; a
          // count of 0 adds nothing.
          if (referenceName .Contains("EAE") || 
            referenceName.Contains("EHC") || referenceName.Contains("MSP"))
          {
            int totalErrorIOGroup = PowerSupplyInfo.GetTotalErrorIOGroup(ElementData);
            if (totalErrorIOGroup > 0) AddUniqueColumn(CommonLanguageResources.Dictionary["Expert"].ToString(), totalErrorIOGroup);
          }
          else if (referenceName.Contains("NOE") || referenceName.Contains("NOR"))
          {
            int totalErrorIOGroup = PowerSupplyInfo.GetTotalErrorIOGroup(ElementData);
            if(totalErrorIOGroup>0) AddUniqueColumn(CommonLanguageResources.Dictionary["Network"].ToString(),totalErrorIOGroup);
          }
            
          // The page pops up only after all tabs and columns are filled.
          StatusPageCreator.ChangeToPopUpScreen(PowerSupplyStatusPage);
          
		}

        /// <summary>
        /// Writes a single full green column at index 0 of tab 1, labelled with ioValue, then sets
        /// that tab's legend to one green Consumption entry.
        /// </summary>
        private void AddUniqueColumn(string xAxisValue, int ioValue)
        {
          ((PowerSupplyPage)PowerSupplyStatusPage).DisplayData(xAxisValue.ToString(), 0, 100,
            new[] { PowerSupplyInfo.GreenBrush }, new[] { 100 }, new[] { ioValue.ToString() }, "", 1);

          ((PowerSupplyPage)PowerSupplyStatusPage).DisplayLegends(new[] { PowerSupplyInfo.GreenBrush },
            new [] {CommonLanguageResources.Dictionary["Consumption"].ToString()}, 1);
        }
		/// <summary>
		/// this property maintains the power supply page
		/// </summary>
		public IStatusPage PowerSupplyStatusPage { get; set; }
	}
}
