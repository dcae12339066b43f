/*
 * Builds a diagnostic rack view and keeps its status current. GenerateLayout resets the static
 * state, sorts the levels and creates rack elements into _uiCollection by level and drop. Choosing
 * a layout option places those elements, draws cables and numbered badges and fits the view.
 * Status comes from a chain of asynchronous requests whose replies arrive through
 * HandleRequestCommunicationCompleted; each reply chooses the next request and recolours cables,
 * badges and modules. Mouse, keyboard, slider and arrow handlers pan and zoom by appending
 * transforms to the scaling panel, or scroll a ScrollViewer in scroll-bar mode. All state is
 * static.
 */
using System;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Ink;
using System.Windows.Browser;

using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIProvider;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.Resources.Common;
using PELNETEC.EvdaZa.Common.Resources;
using System.Windows.Threading;
using System.Windows.Input;
using System.Collections;

namespace PELNETEC.EvdaZa.Layouter
{
    public static class LayoutGenerator
    {
        #region fields

        const double XOffset = 10.0;
        const double YOffset = 10.0;
        
        /// <summary>
        /// Set once UpdateDIOAddresses has rewritten the DIO bus addresses. While it is false, each
        /// poll round first asks for the DIO correction value through GetCorrectDIOAdresses.
        /// </summary>
        static bool isDIOAddressesCorrected;
        /// <summary>
        /// True in zooming mode and false in scroll-bar mode. The key, wheel and drag handlers read
        /// it to choose between transforms and scrolling.
        /// </summary>
        static private bool _isZoomEnabledForMainRack=true;
        private static  IVirtualCanvas _iVirtualCanvas;
        private static  IScalingPanel _mainPanel;
        private static Panel _parentPanel;
        
        private static Canvas _virtualCanvas;
         /// <summary>
         /// Rack elements keyed by level index, then by drop index within that level, in layout
         /// order. DrawLevel fills it, and the layout, cable and fit code read it. A drop list can
         /// be empty when the provider returned no rack.
         /// </summary>
         static Dictionary<int, Dictionary<int, List<FrameworkElement>>> _uiCollection = new Dictionary<int, Dictionary<int, List<FrameworkElement>>>();
        private static IUIProvider _uiProvider;
        /// <summary>
        /// Vertical spacing unit. DrawUIElement multiplies it by the level count to separate rows,
        /// and ConnectDevices divides it by the level count to space the bus cable ends.
        /// </summary>
        private static double _heightOffset = 150;
        /// <summary>
        /// Horizontal gap added between racks. It is also the width of the lane each bus's
        /// left-hand return cable uses in the horizontal layout.
        /// </summary>
        private static double _widthOffset = 50;
        private static ILayoutData _data;
        /// <summary>
        /// Levels whose NodeInfo has a bus address, in level order, each paired with that address.
        /// The top-level reply holds one value per entry, and _globalBusCommunicationResult and
        /// _busHealthAddrs are read with the same index.
        /// </summary>
        private static List<KeyValuePair<ILayoutLevel, string>> _busHErrorAddrs;
        /// <summary>
        /// Health address of each bus paired with how many consecutive values to read there. It is
        /// rebuilt at the start of each per-bus round.
        /// </summary>
        private static List<KeyValuePair<string, uint>> _busHealthAddrs;
        /// <summary>
        /// When false, the status chain methods return at once, so polling stops. It is set false
        /// when no level has a bus address, or when a configuration change has scheduled a page
        /// reload.
        /// </summary>
        private static bool _globalCommunicationNeeded = true;
        /// <summary>
        /// One-shot timer that spaces poll rounds. Its tick stops it and starts the next round.
        /// </summary>
        private static DispatcherTimer _delayNextRequest;
        /// <summary>
        /// Last reply handed to ProcessPollReply: the request key, which is either a string key or
        /// an ILayoutLevel, and its address/value pairs.
        /// </summary>
        private static KeyValuePair<object, List<KeyValuePair<string, string>>> _communicationResult;
        /// <summary>
        /// Y coordinate where the head cable of the bus being connected ends.
        /// </summary>
        private static double _currentcablelevel;
        /// <summary>
        /// X of the vertical return lane for the next bus in the horizontal layout. It starts at
        /// _widthOffset and grows by _widthOffset per bus, so each bus gets its own lane.
        /// </summary>
        private static double _maxleftmove;
        /// <summary>
        /// Spacing between the cable ends of different buses: _heightOffset divided by the level
        /// count.
        /// </summary>
        private static double _incrcurrentcablelevel;
        /// <summary>
        /// True between a left press and its release on the host panel in zooming mode. A mouse
        /// move pans only while it is set.
        /// </summary>
        private static bool _isMoving;
        /// <summary>
        /// Pointer position at the previous pan step. Each move pans by the distance from this
        /// point.
        /// </summary>
        private static Point _startPosition;
        private static Point _curPosition;
        /// <summary>
        /// Latest pointer position from any move. The next wheel zoom uses it as its centre.
        /// </summary>
        private static Point _referencePosition;
        /// <summary>
        /// True while a wheel zoom is adjusting its own ScaleTransform. A mouse move clears it, so
        /// the next wheel step starts a new transform around the new pointer position.
        /// </summary>
        private static bool _iszoomingStarted;
        /// <summary>
        /// True once a pan TranslateTransform has been appended for the current pan. Mouse release
        /// clears it, so the next pan appends a fresh one after any scale transforms added in
        /// between.
        /// </summary>
        private static bool _istranslateinitialized;
        private static TranslateTransform _panTransform = new TranslateTransform();
        /// <summary>
        /// Holds the scaling panel in scroll-bar mode. ChangeZoomBehaviour moves it in and out of
        /// the host panel.
        /// </summary>
        private static readonly ScrollViewer MainScrollViewer = new ScrollViewer();
        /// <summary>
        /// False until the first file-state reply with a usable configuration id has been stored in
        /// DiagnosticsResource.AppID. After that, file-state replies are compared against the
        /// stored id.
        /// </summary>
        private static bool _isFileStateCommunicationInitialized;   
        /// <summary>
        /// Index into _busHealthAddrs for the current per-bus health round, or -1 when the next
        /// call must rebuild the list and start a new round.
        /// </summary>
        private static int _currentBusCounter  = -1;     
        /// <summary>
        /// False for the first poll after a (re)start, so the delay timer fires at once. It is set
        /// true once a round has begun, so later rounds wait for the configured delay.
        /// </summary>
        private static bool _isNextRequest;
        /// <summary>
        /// Repeating timer that pans by _offset while an arrow button or arrow key is held.
        /// </summary>
        private static readonly DispatcherTimer Mousedowntimer=new DispatcherTimer();
        private static ComboBox _layoutOption;
        private static ComboBox _zoomOption;
        private static TextBlock _layoutOptionTextBlock;
        private static TextBlock _zoomOptionTextBlock;
        /// <summary>
        /// One entry per bus in _busHErrorAddrs order. An entry holds the top-level error value
        /// when the bus needs a health read, or null when the bus reports nothing to read.
        /// </summary>
        private static List<string> _globalBusCommunicationResult = new List<string>();
        /// <summary>
        /// Set once the provider's error object has been added to the root panel, so that it is
        /// added only once.
        /// </summary>
        private static bool _isErrorSymbolAdded;
        /// <summary>
        /// Stays false until the first file-update reply after a layout rebuild has been handled.
        /// Until then, ProcessPollReply only reacts to the file-update key.
        /// </summary>
        private static bool _isLayoutInitialized;
        private static IHelp _help;
        private static ISlider _slider;
        /// <summary>
        /// Selects how ChangeScale applies a new slider value. False appends a ratio
        /// ScaleTransform; true adjusts the last transform in place.
        /// </summary>
        private static bool _isScalingBySlider;
        /// <summary>
        /// Pan step applied on each tick of Mousedowntimer. The arrow buttons and arrow keys set
        /// it.
        /// </summary>
        private static Point _offset;
        /// <summary>
        /// Stroke thickness of a bus cable, used to size the rack badges. It is taken from the
        /// first level's cable and filled from a later cable if it is still zero.
        /// </summary>
        private static double _cableThickness;
        /// <summary>
        /// Platform key code stored while Ctrl is held, and 0 after Ctrl is released. When the
        /// stored code is 17, the arrow keys move the slider instead of panning.
        /// </summary>
        private static int _holdingkey;
        /// <summary>
        /// Time of the latest transfer-in-progress reply. Once it is more than 50 seconds old,
        /// DisplayCommunicationError lets the generic error text replace the transfer text.
        /// </summary>
        private static DateTime _appTransferTime;
        #endregion

        #region Public Members

        /// <summary>
        /// Rebuilds the whole view. After Initialize, a numOfLevels of zero leaves everything
        /// cleared and draws nothing. Otherwise the method sorts the levels, builds the option
        /// labels and combo boxes, clears the virtual canvas and scaling panel, and calls
        /// DrawOnVirtualCanvas. That method's closing SelectedIndex assignments raise the
        /// SelectionChanged events that lay out and connect the racks.
        /// </summary>
        public static void GenerateLayout(Panel mainPanel, ILayoutData data, int numOfLevels, LayoutOptions? option = null)
        {
            // All statics are reset first, so timers, transforms and rack lists from an earlier
            // layout cannot reach this one.
            Initialize();
            if (numOfLevels != 0)
            {
                // Sorting happens before _data is stored, so every later index into LayoutLevels
                // follows the sorted order.
                SortData(data);
                _data = data;
                _uiProvider = UIProvider.UIProvider.GetInstance();
                // The first level's cable thickness sizes the rack badges drawn later by
                // CreateNumbering.
                _cableThickness =
                    _uiProvider.GetConnectingCable(data.LayoutLevels[0]).Cable.StrokeThickness;
                // The labels are created here for each layout; both combo boxes come from the UI
                // provider.
                _layoutOptionTextBlock = new TextBlock();
                _zoomOptionTextBlock=new TextBlock();
                _layoutOption = _uiProvider.CustomComboBox; 
                _zoomOption = _uiProvider.ZoomComboBox; 
                _layoutOptionTextBlock.FontSize = _zoomOptionTextBlock.FontSize = 16;
                _layoutOptionTextBlock.FontWeight = _zoomOptionTextBlock.FontWeight = FontWeights.Bold;
                _layoutOptionTextBlock.Text = LanguageSpecificResourceLoader.Dictionary["Drops_Layout"].ToString();
                _zoomOptionTextBlock.Text = LanguageSpecificResourceLoader.Dictionary["Navigation_Type"].ToString();
                _layoutOptionTextBlock.Foreground = _zoomOptionTextBlock.Foreground =
                    GlobalResourceLoader.Dictionary["OptionTextBrush"] as Brush;
                _layoutOptionTextBlock.HorizontalAlignment = _zoomOptionTextBlock.HorizontalAlignment =
                    HorizontalAlignment.Right;
                _layoutOptionTextBlock.VerticalAlignment = _zoomOptionTextBlock.VerticalAlignment =
                    VerticalAlignment.Top;

                // The labels sit 140 from the right edge, to the left of their combo boxes at 30.
                // The layout option row is 20 from the top and the navigation row is 50.
                _layoutOptionTextBlock.Margin = new Thickness(0, 20, 140, 0);
                _zoomOptionTextBlock.Margin = new Thickness(0, 50, 140, 0);
                // Both combo boxes share one handler, which tells them apart by sender.
                _zoomOption.SelectionChanged += LayoutOptionSelectionChanged;
                _layoutOption.SelectionChanged += LayoutOptionSelectionChanged;
                // The items are the localized option texts. CreateLayout and ChangeZoomBehaviour
                // compare the selected text with the same resource entries to recover the option.
                _layoutOption.Items.Add(LanguageSpecificResourceLoader.Dictionary[LayoutOptions.Horizontal.ToString()].ToString());
                _layoutOption.Items.Add(LanguageSpecificResourceLoader.Dictionary[LayoutOptions.Vertical.ToString()].ToString());
                _zoomOption.Items.Add(LanguageSpecificResourceLoader.Dictionary[ZoomOptions.ScrollBar.ToString()].ToString());
                _zoomOption.Items.Add(LanguageSpecificResourceLoader.Dictionary[ZoomOptions.Zooming.ToString()].ToString());
                _layoutOption.HorizontalAlignment = _zoomOption.HorizontalAlignment = HorizontalAlignment.Right;
                _layoutOption.VerticalAlignment = _zoomOption.VerticalAlignment = VerticalAlignment.Top;
		        _layoutOption.Width = _zoomOption.Width = 100;
                _layoutOption.Margin = new Thickness(0, 20, 30, 0);
                _zoomOption.Margin = new Thickness(0, 50, 30, 0);
             
               
                //Initialize the VirtualCanvas
                _iVirtualCanvas = _uiProvider.GetVirtualCanvas();
                // Width and Height are reset to zero here. DrawUIElement sets them again from the
                // extent of the placed children.
                _iVirtualCanvas.MyVirtualCanvas.Children.Clear();
                _iVirtualCanvas.MyVirtualCanvas.Width = 0;
                _iVirtualCanvas.MyVirtualCanvas.Height = 0;
                _iVirtualCanvas.MyVirtualCanvas.HorizontalAlignment = HorizontalAlignment.Center;
                _iVirtualCanvas.MyVirtualCanvas.VerticalAlignment = VerticalAlignment.Center;
                // A fresh TransformGroup is required because AdjustUISize and ZoomRack cast
                // RenderTransform to TransformGroup and index its children.
                _iVirtualCanvas.MyVirtualCanvas.RenderTransform = new TransformGroup();
                _virtualCanvas = _iVirtualCanvas.MyVirtualCanvas;

                _mainPanel = _uiProvider.GetScalingPanel();
                _mainPanel.MyScalingPanel.Children.Clear();
                _mainPanel.ZoomOrder = 1;
                if (_uiCollection != null)
                {
                    _uiCollection.Clear();
                }
                else
                {
                    _uiCollection = new Dictionary<int, Dictionary<int, List<FrameworkElement>>>();
                }
                DrawOnVirtualCanvas(mainPanel, data, numOfLevels);
            }

            
        }

        /// <summary>
        /// Bubble-sorts LayoutLevels in place by the integer HeadPos in NodeInfo, ascending. The
        /// inner loop only compares pairs (j-1, j) with j-1 of at least 1, so the element at index
        /// 0 never moves and stays the first level. Example: HeadPos values [7, 5, 3, 4] become [7,
        /// 3, 4, 5]. A HeadPos that is not an integer makes int.Parse throw.
        /// </summary>
        private static void SortData(ILayoutData data)
        {
            int num = data.LayoutLevels.Count;

            for (int i = 1; i < num; i++)
            {                
                for (int j = num - 1; j > i; j--)
                {
                    if (int.Parse(data.LayoutLevels[j - 1].NodeInfo["HeadPos"]) > int.Parse(data.LayoutLevels[j].NodeInfo["HeadPos"]))
                    {
                        ILayoutLevel temp = data.LayoutLevels[j - 1];
                        data.LayoutLevels[j - 1] = data.LayoutLevels[j];
                        data.LayoutLevels[j] = temp;
                    }
                    
                }
            }

        }


        #endregion

        #region Initialize All
        /// <summary>
        /// Returns the static state to what a fresh layout needs. Panels and data are cleared, the
        /// rack dictionary is emptied and the default spacing restored. Polling is enabled with the
        /// bus counter at -1. A running delay timer is stopped and dropped, so no pending poll can
        /// tick into the new layout. The readonly ScrollViewer is kept and only reconfigured.
        /// </summary>
        private static void Initialize()
        {
            _isZoomEnabledForMainRack = true;
            _iVirtualCanvas = null;
            _mainPanel = null;
            _parentPanel = null;
            _virtualCanvas = null;
            _uiCollection = new Dictionary<int, Dictionary<int, List<FrameworkElement>>>();
            _uiProvider = null;
            _heightOffset = 150;
            _widthOffset = 50;
            _data = null;
            _busHealthAddrs = null;
            _globalCommunicationNeeded = true;
            if (_delayNextRequest != null && _delayNextRequest.IsEnabled)
            {
                _delayNextRequest.Stop();
            }
            _delayNextRequest = null;
            _communicationResult = new KeyValuePair<object, List<KeyValuePair<string, string>>>();
            _currentcablelevel = 0;
            _maxleftmove = 0;
            _incrcurrentcablelevel = 0;
            _isMoving = false;
            _referencePosition = new Point();
            _iszoomingStarted = false;
            _istranslateinitialized = false;
            _panTransform = new TranslateTransform();
            _isFileStateCommunicationInitialized = false;
            _currentBusCounter = -1;
            _isNextRequest = false;
            MainScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
        }

        #endregion



        #region Draw on ViritualCanvas
        /// <summary>
        /// Puts the scaling panel and the option controls into the host panel, adds the slider and
        /// help, places the virtual canvas inside the scaling panel, hooks the zoom handlers and
        /// creates rack elements for the first numOfLevels levels. If numOfLevels exceeds the level
        /// count, no level is drawn. Setting both combo boxes to index 1 at the end builds the
        /// vertical layout in zooming mode. That must come after DrawLevel because CreateLayout
        /// reads _uiCollection.
        /// </summary>
        private static void DrawOnVirtualCanvas(Panel mainpanel, ILayoutData data, int numOfLevels)
        {
            _parentPanel = mainpanel;
            _parentPanel.Children.Add(_mainPanel.MyScalingPanel);
            // The Contains checks keep the labels and combo boxes from being added twice when the
            // host panel already holds them.
            if (!_parentPanel.Children.Contains(_layoutOptionTextBlock))
                _parentPanel.Children.Add(_layoutOptionTextBlock);
            if (!_parentPanel.Children.Contains(_layoutOption))
                _parentPanel.Children.Add(_layoutOption);
            if (!_parentPanel.Children.Contains(_zoomOptionTextBlock))
                _parentPanel.Children.Add(_zoomOptionTextBlock);
            if (!_parentPanel.Children.Contains(_zoomOption))
                _parentPanel.Children.Add(_zoomOption);


           AddSlider(_parentPanel);
           AddHelp();   
            _iVirtualCanvas.ParentPanel = _mainPanel;

            _mainPanel.MyScalingPanel.Children.Add(_iVirtualCanvas.MyVirtualCanvas);
            // Handlers are attached in zooming mode from the start. ChangeZoomBehaviour later
            // switches the mode flag they read.
            AddGlobalZoomBehaviour(true);
            if (numOfLevels == 0)
            {
                DrawLevel(data.LayoutLevels[0], 0);
            }
            else
            {
                if (numOfLevels <= data.LayoutLevels.Count)
                {
                    for (int i = 0; i < numOfLevels; i++)
                    {
                        DrawLevel(data.LayoutLevels[i], i);
                    }
                }
            }

            _layoutOption.SelectedIndex = 1;
            _zoomOption.SelectedIndex = 1;
        }

        /// <summary>
        /// Adds the provider's help element at the bottom left of the host panel when it is a
        /// FrameworkElement. Otherwise _help is kept but nothing is shown.
        /// </summary>
        private static void AddHelp()
        {
            _help = _uiProvider.GetHelp;
            var help = _help as FrameworkElement;
            if (help != null)
            {
                help.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                help.Margin = new Thickness(10, 0, 0, 20);
                help.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                _parentPanel.Children.Add(help);
            }
        }

        /// <summary>
        /// Configures the provider's slider and wires its arrows, zoom buttons and reset button to
        /// the handlers below. The Loaded and KeyDown handlers are always attached. The other
        /// handlers, and the element itself, are added only when the slider is a FrameworkElement.
        /// </summary>
        private static void AddSlider(Panel parentPanel)
        {
           
          _slider = _uiProvider.GetSlider;
            // The range follows the scaling panel's limits, so slider values are absolute scales,
            // which is what ChangeScale expects.
            _slider.Slider.Minimum = _mainPanel.MinScaleValue;
            _slider.Slider.Maximum = _mainPanel.MaxScaleValue;
            _slider.Slider.Loaded += SliderLoaded;
            _slider.Slider.KeyDown += SliderKeyDown;
            var slider = _slider as FrameworkElement;
            if (slider != null)
            {
                slider.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                slider.Margin = new Thickness(10, 0, 0, 0);
                _slider.LeftArrow.MouseLeftButtonDown += LeftArrowMouseLeftButtonDown;
                _slider.RightArrow.MouseLeftButtonDown += RightArrowMouseLeftButtonDown;
                _slider.TopArrow.MouseLeftButtonDown += TopArrowMouseLeftButtonDown;
                _slider.BottomArrow.MouseLeftButtonDown += BottomArrowMouseLeftButtonDown;
                _slider.LeftArrow.MouseLeftButtonUp += LeftArrowMouseLeftButtonUp;
                _slider.RightArrow.MouseLeftButtonUp += RightArrowMouseLeftButtonUp;
                _slider.TopArrow.MouseLeftButtonUp += TopArrowMouseLeftButtonUp;
                _slider.BottomArrow.MouseLeftButtonUp += BottomArrowMouseLeftButtonUp;
                _slider.Slider.ValueChanged += SliderValueChanged;
                _slider.Slider.MouseEnter += SliderMouseEnter;
                _slider.Slider.MouseLeftButtonDown += SliderMouseLeftButtonDown;
                _slider.Slider.MouseLeftButtonUp += SliderMouseLeftButtonUp;
                _slider.ZoomInButton.MouseLeftButtonUp += ZoomInButtonMouseLeftButtonUp;
                _slider.ZoomInButton.MouseLeave += ZoomInButtonMouseLeave;
                _slider.ZoomOutButton.MouseLeftButtonUp += ZoomOutButtonMouseLeftButtonUp;
                _slider.ZoomOutButton.MouseLeave += ZoomOutButtonMouseLeave;
                _slider.ResetButton.MouseLeftButtonDown += ResetButtonMouseLeftButtonDown ;
                parentPanel.Children.Add(slider);
            }
        }

        /// <summary>
        /// Reset goes through the same path as choosing zooming mode: the scaling panel's
        /// transforms are cleared and the panel is put back in the host. The slider is then synced
        /// to the resulting ScaleValue.
        /// </summary>
        private static void ResetButtonMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ChangeZoomBehaviour(LanguageSpecificResourceLoader.Dictionary[ZoomOptions.Zooming.ToString()].ToString());
            SetSliderValue(_mainPanel.ScaleValue);
          
        }

        /// <summary>
        /// Ends a slider drag by releasing the capture taken on press. Keyboard focus then returns
        /// to the root visual, whose KeyDown handler carries the arrow-key panning and zooming that
        /// the slider's own KeyDown handler would otherwise swallow.
        /// </summary>
        static void SliderMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var fe = sender as FrameworkElement;
            if (fe != null)
                fe.ReleaseMouseCapture();
            _isScalingBySlider = false;
            ((UserControl)Application.Current.RootVisual).Focus();
             
        }
        /// <summary>
        /// Captures the mouse so that the release reaches SliderMouseLeftButtonUp even if the
        /// pointer has left the slider.
        /// </summary>
        static void SliderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var fe = sender as FrameworkElement;
            if (fe != null)
                fe.CaptureMouse();
        }
        /// <summary>
        /// Marking every key as handled on the slider stops it from bubbling up to the root
        /// visual's key handler.
        /// </summary>
        private static void SliderKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

        
        /// <summary>
        /// Leaving the zoom-out button puts ChangeScale back on its ratio-transform branch.
        /// </summary>
        private static void ZoomOutButtonMouseLeave(object sender, MouseEventArgs e)
        {
            _isScalingBySlider = false;
        }

        /// <summary>
        /// Lowers the slider by 0.1. The Slider clamps the value to its Minimum, and ValueChanged
        /// applies the new scale through ChangeScale.
        /// </summary>
        static void ZoomOutButtonMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _slider.Slider.Value = _slider.Slider.Value - 0.1;
        }
        /// <summary>
        /// Leaving the zoom-in button puts ChangeScale back on its ratio-transform branch.
        /// </summary>
        private static void ZoomInButtonMouseLeave(object sender, MouseEventArgs e)
        {
            _isScalingBySlider = false;
        }

        /// <summary>
        /// Raises the slider by 0.1. The Slider clamps the value to its Maximum, and ValueChanged
        /// applies the new scale through ChangeScale.
        /// </summary>
        static void ZoomInButtonMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _slider.Slider.Value = _slider.Slider.Value + 0.1;
        }

        private static void SliderMouseEnter(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Syncs the slider to the scaling panel's current scale once the slider has loaded. The
        /// resulting ValueChanged reaches ChangeScale, which does nothing when the ratio is 1.
        /// </summary>
        private static void SliderLoaded(object sender, RoutedEventArgs e)
        {
            
            ((Slider)sender).Value = _mainPanel.ScaleValue;
            
        }

         
        /// <summary>
        /// Restarts the pan timer with a zero interval, so the first pan step happens on the next
        /// dispatcher pass; MousedowntimerTick then raises the interval to 10 ms for the repeats.
        /// Removing the Tick handler before adding it keeps exactly one subscription, however often
        /// this is called.
        /// </summary>
        static void InitializeMouseDownTimer()
        {
            if (Mousedowntimer.IsEnabled)
            {
                Mousedowntimer.Stop();
            }
            //Initialize the timer.
            Mousedowntimer.Interval = new TimeSpan(0, 0, 0, 0, 0);
            Mousedowntimer.Tick -= MousedowntimerTick;
            Mousedowntimer.Tick += MousedowntimerTick;
          
            
            //Start the timer.
            Mousedowntimer.Start();
        
        }

        /// <summary>
        /// Each tick pans by _offset. Example: holding the right arrow button sets _offset to (-10,
        /// 0), so the view moves 10 units left on the first tick and then every 10 ms until the
        /// button or key is released.
        /// </summary>
        static void MousedowntimerTick(object sender, EventArgs e)
        {
            ((DispatcherTimer)sender).Interval = new TimeSpan(0, 0, 0,0, 10);
            TranslateRackViewer(_offset.X,_offset.Y);
        }

        /// <summary>
        /// Bottom arrow. The press is marked handled so the host panel's drag handler does not
        /// start a drag as well. The mouse is captured so the release is seen, and the view pans by
        /// (0, -10) per tick.
        /// </summary>
        static void BottomArrowMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            var fe = sender as FrameworkElement;
            if (fe != null)
                fe.CaptureMouse();
            _offset = new Point(0,-10);
            InitializeMouseDownTimer();
           
            
        }

        /// <summary>
        /// Top arrow: the same handling as the bottom arrow, with a step of (0, 10).
        /// </summary>
        static void TopArrowMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            var fe = sender as FrameworkElement;
            if (fe != null)
                fe.CaptureMouse();
            _offset=new Point(0,10);
            InitializeMouseDownTimer();
          
        }

        /// <summary>
        /// Right arrow: the same handling as the bottom arrow, with a step of (-10, 0).
        /// </summary>
        static void RightArrowMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            var fe = sender as FrameworkElement;
            if (fe != null)
                fe.CaptureMouse();
            _offset = new Point(-10,0);
            InitializeMouseDownTimer();
        }

        /// <summary>
        /// Left arrow: the same handling as the bottom arrow, with a step of (10, 0).
        /// </summary>
        static void LeftArrowMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            var fe = sender as FrameworkElement;
            if (fe != null)
                fe.CaptureMouse();
            _offset = new Point(10, 0);
            InitializeMouseDownTimer();
        }

        /// <summary>
        /// Writes the slider only when one exists. The write raises ValueChanged and so reaches
        /// ChangeScale.
        /// </summary>
        private static void SetSliderValue(double p)
        {
            if (_slider != null)
            {
                _slider.Slider.Value = p;
            }
        }

        /// <summary>
        /// Every slider change ends up here, whether it comes from dragging, the zoom buttons, Ctrl
        /// with the arrow keys or SetSliderValue.
        /// </summary>
        static void SliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ChangeScale(e.NewValue);
        }

        /// <summary>
        /// Turns a target scale p into a transform on the scaling panel. The ratio branch appends a
        /// ScaleTransform by p / ScaleValue around the panel's centre; for example, ScaleValue 1.2
        /// and p 1.5 append a 1.25 scale. The other branch adds the difference p - ScaleValue to
        /// the last transform's ScaleX and ScaleY. Exceptions, such as a last transform that is not
        /// a ScaleTransform, go to ExceptionHandler.
        /// </summary>
        static void ChangeScale(double p)
        {
           try
           {
               double delta;
               if (!_isScalingBySlider)
               {
                   delta = p / _mainPanel.ScaleValue;
                   // A ratio of exactly 1 means the scale is already p, for example right after
                   // SetSliderValue copied ScaleValue into the slider.
                   if (delta == 1)
                   {
                       return;
                   }
                   var scale = new ScaleTransform
                       {
                           ScaleX = delta,
                           ScaleY = delta,
                           CenterX = _mainPanel.MyScalingPanel.ActualWidth/2,
                           CenterY =  _mainPanel.MyScalingPanel.ActualHeight/2
                       };
                   _mainPanel.AddTransforn(scale);
               }
               else
               {
                   delta = p - _mainPanel.ScaleValue;
                   int i = ((TransformGroup) (_mainPanel.MyScalingPanel.RenderTransform)).Children.Count;
                   double scalex = ((ScaleTransform)((TransformGroup)(_mainPanel.MyScalingPanel.RenderTransform)).Children[i-1]).ScaleX;
                   // An additive step that would bring the scale to 0 or below is ignored.
                   if(scalex + delta > 0)
                   {
		                ((ScaleTransform)((TransformGroup)(_mainPanel.MyScalingPanel.RenderTransform)).Children[i-1]).ScaleX += delta;
		                ((ScaleTransform)((TransformGroup)(_mainPanel.MyScalingPanel.RenderTransform)).Children[i-1]).ScaleY += delta;
	                }
               }
           }
           catch(Exception ex)
           {
               ExceptionHandler.HandleException(ex);
           }
        }

        /// <summary>
        /// Releasing the bottom arrow releases the capture taken on press and stops the pan timer.
        /// </summary>
        static void BottomArrowMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var fe = sender as FrameworkElement;
            if (fe != null)
                fe.ReleaseMouseCapture();
            ResetMouseDownTimer();
        }

        /// <summary>
        /// Releasing the top arrow releases its capture and stops the pan timer.
        /// </summary>
        static void TopArrowMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var fe = sender as FrameworkElement;
            if (fe != null)
                fe.ReleaseMouseCapture();
            ResetMouseDownTimer();
        }

        /// <summary>
        /// Releasing the right arrow releases its capture and stops the pan timer.
        /// </summary>
        static void RightArrowMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var fe = sender as FrameworkElement;
            if (fe != null)
                fe.ReleaseMouseCapture();
            ResetMouseDownTimer();
        }

        /// <summary>
        /// Releasing the left arrow releases its capture and stops the pan timer.
        /// </summary>
        static void LeftArrowMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var fe = sender as FrameworkElement;
            if (fe != null)
                fe.ReleaseMouseCapture();
            ResetMouseDownTimer();
        }
        /// <summary>
        /// Stops the pan timer; the pan done so far stays in the transform.
        /// </summary>
        static void ResetMouseDownTimer()
        {
            Mousedowntimer.Stop();
        }


        #endregion

        #region DrawOn Tab

        /// <summary>
        /// Rebuilds the layout for the chosen option and restarts polling. _isLayoutInitialized is
        /// cleared first, so replies other than the file state are ignored until a new file-state
        /// reply arrives. The pending poll timer is stopped. Racks are then placed, cables and
        /// badges drawn, the view fitted and polling started with a file-state request. This order
        /// is required because ConnectDevices and AdjustUISize read the Canvas positions that
        /// DrawUIElement sets.
        /// </summary>
        private static void CreateLayout(ILayoutData data, object selectedItem)
        {
            _isLayoutInitialized = false;
            if (_delayNextRequest != null && _delayNextRequest.IsEnabled)
            {
                _delayNextRequest.Stop();
            }
            // The selected item is the localized text. Any text other than the horizontal one
            // means the vertical layout.
            LayoutOptions layoutoption = (selectedItem.ToString() == LanguageSpecificResourceLoader.Dictionary[LayoutOptions.Horizontal.ToString()].ToString())
                                             ? LayoutOptions.Horizontal : LayoutOptions.Vertical;

            DrawUIElement(layoutoption);
            ConnectDevices(data, layoutoption);
            AdjustUISize();
            HandleGlobalStatus(data);
        }
        #endregion
        /// <summary>
        /// Routes selection changes by sender. AddedItems[0] is the newly selected localized text.
        /// </summary>
        static void LayoutOptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender == _layoutOption)
            {
                 CreateLayout(_data, e.AddedItems[0]);
            }
            else
            {
                if (sender == _zoomOption)
                {
                    ChangeZoomBehaviour(e.AddedItems[0]);
                }
            }
        }

        /// <summary>
        /// Switches between scroll-bar and zooming modes by the localized option text; any other
        /// text changes nothing. Both branches first clear every scale and pan transform on the
        /// scaling panel. Scroll-bar mode hides the slider and help and moves the scaling panel
        /// into MainScrollViewer; zooming mode shows them and moves the panel back. The host's
        /// children are copied, cleared and re-added with the moved element first, so it is drawn
        /// beneath the controls that follow it.
        /// </summary>
        private static void ChangeZoomBehaviour(object zoomoption)
        {
            if (zoomoption.ToString() == LanguageSpecificResourceLoader.Dictionary[ZoomOptions.ScrollBar.ToString()].ToString())             
            {
                ((TransformGroup) (_mainPanel.MyScalingPanel.RenderTransform)).Children.Clear();
                ChangeSliderVisibility(Visibility.Collapsed);
                _isZoomEnabledForMainRack = false;
                // Re-attaching is harmless because AddGlobalZoomBehaviour removes each handler
                // before adding it. The handlers branch on the flag set just above.
                AddGlobalZoomBehaviour(true);
			    // Acts only when the scaling panel is a direct child of the host, so choosing
			    // scroll-bar mode twice does not move the panel again.
			    if( _parentPanel.Children.Contains(_mainPanel.MyScalingPanel))
			    {
			        _parentPanel.Children.Remove(_mainPanel.MyScalingPanel);                        
				    int controls=_parentPanel.Children.Count;
				    UIElement[] ucontrol=new UIElement[controls];
				    for(int i=0; i < controls; i++)
					    ucontrol[i]=_parentPanel.Children[i];
                    _parentPanel.Children.Clear();
			        _parentPanel.Children.Add(MainScrollViewer);
                    for(int i=0; i < controls; i++)
					    _parentPanel.Children.Add(ucontrol[i]);
                    // Content is set only after the scaling panel has left the host panel, because
                    // an element can have only one parent.
                    MainScrollViewer.Content = _mainPanel.MyScalingPanel;
                    // Each switch into scroll-bar mode starts at the top-left corner.
                    MainScrollViewer.ScrollToHorizontalOffset(0);
                    MainScrollViewer.ScrollToVerticalOffset(0);
			    }
                if(_help != null)
                {
                    ((FrameworkElement)_help).Visibility= Visibility.Collapsed;
                }
            }
            else if (zoomoption.ToString() == LanguageSpecificResourceLoader.Dictionary[ZoomOptions.Zooming.ToString()].ToString())            
            {
                ((TransformGroup)(_mainPanel.MyScalingPanel.RenderTransform)).Children.Clear();
                ChangeSliderVisibility(Visibility.Visible);
                _isZoomEnabledForMainRack = true;
                AddGlobalZoomBehaviour(true);

                if (_parentPanel.Children.Contains(MainScrollViewer))
                {
                    _parentPanel.Children.Remove(MainScrollViewer);
                    // Content is cleared before the scaling panel is re-added to the host panel,
                    // for the same one-parent reason.
                    MainScrollViewer.Content = null;
                    int controls = _parentPanel.Children.Count;
                    UIElement[] ucontrol = new UIElement[controls];
                    for (int i = 0; i < controls; i++)
                        ucontrol[i] = _parentPanel.Children[i];
                    _parentPanel.Children.Clear();                   
                    _parentPanel.Children.Add(_mainPanel.MyScalingPanel);
                    for (int i = 0; i < controls; i++)
                        _parentPanel.Children.Add(ucontrol[i]);
                }
                if (_help != null)
                {
                    ((FrameworkElement)_help).Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Shows or hides the slider only when it is a FrameworkElement.
        /// </summary>
        private static void ChangeSliderVisibility(Visibility visibility)
        {
            var slider = _slider as FrameworkElement;
            if (slider != null)
            {
                slider.Visibility = visibility;
            }
        }

        #region Obtaining Health
        /// <summary>
        /// Entry point of the polling chain. It always starts with a configuration file-state
        /// request, whose reply is handled in ProcessPollReply. The handler is removed before it is added
        /// so replies are handled once.
        /// </summary>
        private static void HandleGlobalStatus(ILayoutData data)
        {
            // When global communication is not allowed, no poll chain is started for this layout.
            if (GlobalStatusInfo.IsGlobalCommunicationAllowed)
            {
                // Clearing _isNextRequest and dropping the timer makes the first status poll after
                // the file-state reply fire without delay.
                _isNextRequest = false;
                _isFileStateCommunicationInitialized = false;
                HandleRequest.CommunicationCompleted -= HandleRequestCommunicationCompleted;
                HandleRequest.CommunicationCompleted += HandleRequestCommunicationCompleted;
                _delayNextRequest = null;
                StartFileUpdateCommunication();
            }
        }

        /// <summary>
        /// Schedules the next global-status round through _delayNextRequest instead of sending it
        /// directly. A newly created timer fires at once. Later, once _isNextRequest is set, the
        /// interval is GlobalStatusInfo.RequestDelayGlobal when IsClickAllowed is true, or
        /// RequestDelayGlobalDiagOpen when it is false; otherwise the interval is zero. Stopping a
        /// running timer before Start restarts it, so only one tick is ever pending.
        /// </summary>
        private static void StartGlobalStatusCommunication()
        {
            if (!_globalCommunicationNeeded)
            {
                return;
            }

            // The first call after a (re)start creates the timer with a zero interval and attaches
            // DelayNextRequestTick once.
            if (_delayNextRequest == null)
            {
                _delayNextRequest = new DispatcherTimer { Interval = new TimeSpan(0, 0, 0, 0) };
                _delayNextRequest.Tick += DelayNextRequestTick;
            }
            else if (_isNextRequest)
            {
                _delayNextRequest.Interval = GlobalStatusInfo.IsClickAllowed
                                                 ? GlobalStatusInfo.RequestDelayGlobal
                                                 : GlobalStatusInfo.RequestDelayGlobalDiagOpen;
            }
            else
            {
                _delayNextRequest.Interval = new TimeSpan(0, 0, 0, 0);
            }
            if (_delayNextRequest.IsEnabled)
            {
                _delayNextRequest.Stop();
            }
            _delayNextRequest.Start();
        }

        /// <summary>
        /// Collects, in level order, each level whose NodeInfo has a bus address. It asks for the
        /// error values of all of them in one GetMultipleValues request keyed
        /// GlobalTopLevelBusDiagKey, whose reply returns to ProcessPollReply. If no level has such
        /// an address, polling is switched off and one more file-state request is sent; its reply
        /// still checks for a configuration change, but StartGlobalStatusCommunication then returns
        /// at once.
        /// </summary>
        private static void StartTopLevelBusStatusCommunication(ILayoutData data)
        {
            if (!_globalCommunicationNeeded)
            {
                return;
            }

            int levelCount = data.LayoutLevels.Count;
            // The list is rebuilt each round, and its order fixes which bus each value in the
            // reply belongs to.
            _busHErrorAddrs = new List<KeyValuePair<ILayoutLevel, string>>();

            for (int i = 0; i < levelCount; i++)
            {
                string errAddr = DiagnosticsResource.IsAttributePresent(data.LayoutLevels[i].NodeInfo, DiagnosticsAttribute.BusAddress);
                if (errAddr != null)
                {
                    _busHErrorAddrs.Add(new KeyValuePair<ILayoutLevel, string>(data.LayoutLevels[i], errAddr));
                }
            }
            if (_busHErrorAddrs.Count != 0)
            {
                var addrs = new List<string>();
                _busHErrorAddrs.ForEach((entry) => addrs.Add(entry.Value));
                // One request carries all the addresses, and the reply holds one pair per address
                // in the same order.
                HandleRequest.GetMultipleValues(addrs, new List<string> { DiagnosticsResource.DefaultErrorType }, DiagnosticsResource.AppID, DiagnosticsResource.GlobalTopLevelBusDiagKey);
            }
            else
            {
                _globalCommunicationNeeded = false;
                StartFileUpdateCommunication();
            }
        }

        /// <summary>
        /// Reads per-drop health one bus at a time. Each reply comes back through ProcessPollReply and
        /// calls this method again, and the method steps to the next bus whose top-level result was
        /// non-null. After the last bus it resets the counter and schedules the next poll.
        /// </summary>
        private static void StartBusStatusCommunication(ILayoutData data)
        {
            if (!_globalCommunicationNeeded)
            {
                return;
            }

            int levelCount = data.LayoutLevels.Count;

            // A counter of -1 starts a round, so the health address list is rebuilt from the
            // current levels.
            if (_currentBusCounter == -1)
            {
                _busHealthAddrs = new List<KeyValuePair<string, uint>>();
                for (int i = 0; i < levelCount; i++)
                {
                    string errAddr = DiagnosticsResource.IsAttributePresent(data.LayoutLevels[i].NodeInfo, DiagnosticsAttribute.DevErrorAddress);
                    uint healthsize;
                    // Generic devices use the health size as is; other buses multiply it by the
                    // number of drop slots. Example: a RIO bus without MaxDrpNum has size 5, and
                    // with 4 drops whose highest address is 6 it reads 5 * 6 = 30 values.
                    if (GlobalStatusInfo.IsGenericDevice(DiagnosticsResource.IsAttributePresent(data.LayoutLevels[i].NodeInfo, DiagnosticsAttribute.DevType)))
                    {
                        healthsize = uint.Parse(GetHealthSize(data.LayoutLevels[i]));
                    }
                    else
                    {
                        healthsize = (uint)(int.Parse(GetHealthSize(data.LayoutLevels[i])) * GetMaxDropNumber(data.LayoutLevels[i]));
                    }
                    // Only levels with a device-error address get an entry.
                    if (errAddr != null)
                    {
                        _busHealthAddrs.Add(new KeyValuePair<string, uint>(errAddr, healthsize));
                    }
                }
                _currentBusCounter = 0;
                // The first bus whose top-level result is non-null is requested. The reply is
                // keyed by that bus's ILayoutLevel, which lets ProcessPollReply hand it to
                // ChangeBusStatus.
                for (int j = _currentBusCounter; j < _busHealthAddrs.Count; j++)
                {
                    if (_globalBusCommunicationResult[j] != null)
                    {
                        HandleRequest.GetConsecutiveValue(_busHealthAddrs[j].Key, _busHealthAddrs[j].Value, DiagnosticsResource.DefaultHealthType, DiagnosticsResource.AppID, _busHErrorAddrs[j].Key);
                        return;
                    }
                }
            }
            else
            {
                // Later calls advance the counter and request the next bus, from that index on,
                // whose top-level result is non-null.
                _currentBusCounter++;
                for (int j = _currentBusCounter; j < _busHealthAddrs.Count; j++)
                {
                    if (_globalBusCommunicationResult[j] != null)
                    {
                        HandleRequest.GetConsecutiveValue(_busHealthAddrs[j].Key, _busHealthAddrs[j].Value, DiagnosticsResource.DefaultHealthType, DiagnosticsResource.AppID, _busHErrorAddrs[j].Key);
                        return;
                    }
                }
                // With no bus left, the counter is reset for the next round and the next global
                // status poll is scheduled.
                _currentBusCounter = -1;
                StartGlobalStatusCommunication();
            }

        }

        /// <summary>
        /// Number of drop slots to read health for: the larger of the drop count and the highest
        /// numeric drop address (AddL). Drops whose address is missing or not an integer are
        /// ignored. Example: three drops with addresses 1, 2 and 8 give 8; three drops with no
        /// addresses give 3.
        /// </summary>
        private static int GetMaxDropNumber(ILayoutLevel iLayoutLevel)
        {
            var maxDropNum = 0;
            foreach (string dev in iLayoutLevel.LayoutGroupRacks.Select(
                    (drop) => DiagnosticsResource.IsAttributePresent(drop.NodeInfo, DiagnosticsAttribute.AddL)))
            {
                int result;
                if (int.TryParse(dev, out result) && maxDropNum < result)
                {
                    maxDropNum = result;
                }
            }
            return Math.Max(iLayoutLevel.LayoutGroupRacks.Count, maxDropNum);
        }

        /// <summary>
        /// Returns, as a string, how many health values one drop takes. Without a MaxDrpNum
        /// attribute the bus type decides, compared case-insensitively: DIO gives 1, ERIO gives 2,
        /// and Local, RIO, any other type or a missing type give 5. With MaxDrpNum, ERIO and DIO
        /// buses use the value as is and other buses add one; for example, 31 gives "32" on a RIO
        /// bus and "31" on a DIO bus. The parse also turns "07" into "7".
        /// </summary>
        private static string GetHealthSize(ILayoutLevel iLayoutLevel)
        {
            string maxDrpNum = DiagnosticsResource.IsAttributePresent(iLayoutLevel.NodeInfo,
                                                                      DiagnosticsAttribute.MaxDrpNum);
            if (maxDrpNum == null)
            {
                string busProtocol = DiagnosticsResource.IsAttributePresent(iLayoutLevel.NodeInfo,
                                                                                DiagnosticsAttribute.DevType);
                if (busProtocol == null)
                    return "5";
             
                if (busProtocol.Equals("Local", StringComparison.CurrentCultureIgnoreCase))
                {
                    return "5";
                }             
                if (busProtocol.Equals("RIO", StringComparison.CurrentCultureIgnoreCase))
                {
                    return "5";
                }
                if (busProtocol.Equals("DIO", StringComparison.CurrentCultureIgnoreCase))
                {
                    return "1";
                }
                if (busProtocol.Equals("ERIO", StringComparison.CurrentCultureIgnoreCase))
                {
                    return "2";
                }
                return "5";     
            }

            if (DiagnosticsResource.IsERIO(iLayoutLevel) || DiagnosticsResource.IsDIO(iLayoutLevel))
            {
                return int.Parse(maxDrpNum).ToString();
            }
            return (int.Parse(maxDrpNum) + 1).ToString();
        }

        /// <summary>
        /// Asks for the configuration file state under GlobalFileUpdateKey. The failure paths in
        /// ProcessPollReply come back here, so the chain restarts from the file-state check.
        /// </summary>
        private static void StartFileUpdateCommunication()
        {
            HandleRequest.GetFileChangeStatus(DiagnosticsResource.GlobalFileUpdateKey);
        }

        /// <summary>
        /// Filters completed requests. Replies under the listed string keys, or keyed by an
        /// ILayoutLevel, go to ProcessPollReply; anything else is ignored. The bus, drop and device
        /// keys have no branch of their own in ProcessPollReply, so they reach its final else and
        /// are treated like a failed reply.
        /// </summary>
        private static void HandleRequestCommunicationCompleted(KeyValuePair<object, List<KeyValuePair<string, string>>> resultdictionary)
        {
             
            if (resultdictionary.Key.ToString() == DiagnosticsResource.GlobalBusDiagKey ||
                resultdictionary.Key.ToString() == DiagnosticsResource.GlobalDropDiagKey ||
                resultdictionary.Key.ToString() == DiagnosticsResource.GlobalDeviceDiagKey ||
                resultdictionary.Key.ToString() == DiagnosticsResource.GlobalFileUpdateKey ||
                resultdictionary.Key.ToString() == DiagnosticsResource.GlobalStatusKey ||
                resultdictionary.Key.ToString() == DiagnosticsResource.GlobalTopLevelBusDiagKey ||
                resultdictionary.Key.ToString() == DiagnosticsResource.DIOCorrectionKey)
            {
                ProcessPollReply(resultdictionary);
                return;
            }
            var level = resultdictionary.Key as ILayoutLevel;
            if (level != null)
            {
                ProcessPollReply(resultdictionary);
                return;
            }
 
            
        }
        /// <summary>
        /// Dispatches one reply by its key and starts the request that follows it, so the whole
        /// poll is a chain of request, reply and next request. A null value list under any key
        /// counts as a communication failure: communication is marked as not allowed and the chain
        /// restarts with a file-state request. Only the first pair of a reply is read, except for
        /// the top-level bus reply, which has one pair per bus.
        /// </summary>
        static void ProcessPollReply(KeyValuePair<object, List<KeyValuePair<string, string>>> resultdictionary)
        {
            _communicationResult = resultdictionary;
            const uint transferInProgressState = uint.MaxValue;
            if (_communicationResult.Key.ToString() == DiagnosticsResource.GlobalFileUpdateKey || !_isLayoutInitialized)
            {
                if (_communicationResult.Key.ToString() == DiagnosticsResource.GlobalFileUpdateKey)
                {
                    // First file-state reply of this chain: a usable value becomes the
                    // configuration id passed with every later request.
                    if (!_isFileStateCommunicationInitialized)
                    {
                        if (_communicationResult.Value != null)
                        {
                            GlobalStatusInfo.IsCommunicationAllowed = true;
                            // Any overlay is hidden before the value is checked; the transfer case
                            // shows it again.
                            DisplayCommunicationError(false, 0);
                            var temp = _communicationResult.Value[0];
                            // While a transfer is in progress, the file state is requested again
                            // until a real id arrives, and the transfer message is shown
                            // meanwhile.
                            if (uint.Parse(temp.Value) == transferInProgressState)
                            {
                                GlobalStatusInfo.IsCommunicationAllowed = false;
                                StartFileUpdateCommunication();
                                DisplayCommunicationError(true, transferInProgressState);
                            }
                            else
                            {
                                DiagnosticsResource.AppID = uint.Parse(temp.Value);
                                _isFileStateCommunicationInitialized = true;
                                GlobalStatusInfo.IsCommunicationAllowed = true;
                                // With the id stored, global status polling begins through the
                                // delay timer.
                                StartGlobalStatusCommunication() ;
                            }
                        }
                        else
                        {
                            GlobalStatusInfo.IsCommunicationAllowed = false;
                            DisplayCommunicationError(true, 0);
                            StartFileUpdateCommunication();
                        }

                    }
                    else
                    {

                        // Later file-state replies, which are only requested after a failure,
                        // decide whether the configuration changed. ReloadDiagnosticFile then
                        // either hides the error or schedules a page reload.
                        if (_communicationResult.Value != null)
                        {
                            var temp = _communicationResult.Value[0];
                            uint configID = uint.Parse(temp.Value);
                            if (configID == transferInProgressState)
                            {
                                GlobalStatusInfo.IsCommunicationAllowed = false;
                                DisplayCommunicationError(true, transferInProgressState);
                                StartFileUpdateCommunication();
                            }
                            else
                            {
                                ReloadDiagnosticFile(temp.Value);
                                // Polling is scheduled again in both cases. After a reload has
                                // been set up, _globalCommunicationNeeded is false and
                                // StartGlobalStatusCommunication returns at once.
                                StartGlobalStatusCommunication();
                            }
                        }
                        else
                        {
                            GlobalStatusInfo.IsCommunicationAllowed = false;
                            DisplayCommunicationError(true, 0);
                            StartFileUpdateCommunication();
                        }
                    }
                    
                    // Set after any file-state reply, even a failed one, so replies under other
                    // keys are processed from then on.
                    _isLayoutInitialized = true;
                    return;
                }
            }
            else
            {
                // DIO correction reply: the DIO bus addresses are rewritten, then the chain
                // continues with the global status request.
                if (_communicationResult.Key.ToString() == DiagnosticsResource.DIOCorrectionKey)
                {
                    if (_communicationResult.Value != null)
                    {

                        var temp = _communicationResult.Value[0];
                        UpdateDIOAddresses(temp.Value);
                        GetErrorStatus();
                        
                    }
                    else
                    {
                        GlobalStatusInfo.IsCommunicationAllowed = false;
                        StartFileUpdateCommunication();
                    }
                }
                else
                {
                    // A true global status without an ERIO head means nothing is in error, so the
                    // whole view is painted healthy and the next round is scheduled. Otherwise the
                    // per-bus error values are fetched.
                    if (_communicationResult.Key.ToString() == DiagnosticsResource.GlobalStatusKey)
                    {
                        if (_communicationResult.Value != null)
                        {
                            // A successful reply hides any error overlay that an earlier failure
                            // left visible.
                            DisplayCommunicationError(false, DiagnosticsResource.AppID);
                            var temp = _communicationResult.Value[0];
                            if (DiagnosticsResource.IsTrue(temp.Value) && !DiagnosticsResource.ContainsERIOHead)
                            {
                                StartGlobalStatusCommunication();
                                InitializeGlobalHealth(null);
                            }
                            else
                            {
                                StartTopLevelBusStatusCommunication(_data);
                            }
                        }
                        else
                        {
                            GlobalStatusInfo.IsCommunicationAllowed = false;
                            StartFileUpdateCommunication();
                        }
                    }
                    else
                    {
                        if (_communicationResult.Key.ToString() == DiagnosticsResource.GlobalTopLevelBusDiagKey)
                        {
                            if (_communicationResult.Value != null)
                            {
                                DisplayCommunicationError(false, DiagnosticsResource.AppID);
                                int count = _communicationResult.Value.Count;
                                bool busCommunication = false;
                                // The list is rebuilt with exactly one entry per reply pair,
                                // matching _busHErrorAddrs by position.
                                _globalBusCommunicationResult = new List<string>();
                                for (int i = 0; i < count; i++)
                                {
                                    var temp = _communicationResult.Value[i];
                                    // A bus keeps its value when the value is not true, and always
                                    // when there is an ERIO head; otherwise it gets null and is
                                    // skipped by the health round. Example: if only the second of
                                    // two values is not true, the list is [null, value2] and only
                                    // bus 2 is read.
                                    if (!DiagnosticsResource.IsTrue(temp.Value) || DiagnosticsResource.ContainsERIOHead)
                                    {
                                        busCommunication = true;
                                        _globalBusCommunicationResult.Add(_communicationResult.Value[i].Value);
                                    }
                                    else
                                    {
                                        _globalBusCommunicationResult.Add(null);
                                    }
                                }
                                // Without an ERIO head, the bus main cables are coloured now from
                                // these values. With one, ChangeBusStatus colours them after the
                                // health read.
                                if (!DiagnosticsResource.ContainsERIOHead)
                                {
                                    ChangeGlobalBusStatus();
                                }
                                if (busCommunication)
                                {
                                    StartBusStatusCommunication(_data);
                                }
                                else
                                {
                                    StartGlobalStatusCommunication();
                                }
                            }
                            else
                            {
                                GlobalStatusInfo.IsCommunicationAllowed = false;
                                StartFileUpdateCommunication();
                            }
                        }
                        else
                        {
                            // A reply keyed by an ILayoutLevel is that bus's health read. It is
                            // applied, and the round moves on to the next bus.
                            var temp = _communicationResult.Key as ILayoutLevel;
                            if(temp!=null)
                            {
                                DisplayCommunicationError(false, DiagnosticsResource.AppID);
                                ChangeBusStatus(_communicationResult.Value, temp);
                                StartBusStatusCommunication(_data);
                            }
                            else
                            {
                                GlobalStatusInfo.IsCommunicationAllowed = false;
                                StartFileUpdateCommunication();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites the Error and Health addresses in the NodeInfo of DIO buses in
        /// DiagnosticsResource.ConfigData. Buses whose head position is empty or equals the CPU
        /// position are skipped. The bus at firstdiopos, the value of the correction reply, gets
        /// the first pair of addresses; any other bus gets the second pair, and if there are
        /// several, the last one seen gets it. The flag set at the end stops GetCorrectDIOAdresses
        /// from asking again.
        /// </summary>
        private static void UpdateDIOAddresses(string firstdiopos)
        {
            string currentCPUPos = DiagnosticsResource.GetCPUPos();
            ILayoutLevel dioBus1 = null;
            ILayoutLevel dioBus2 = null;
            foreach (ILayoutLevel ll in DiagnosticsResource.ConfigData.LayoutLevels)
            {
                if (DiagnosticsResource.IsDIO(ll))
                {
                    string headposition = DiagnosticsResource.IsAttributePresent(ll.NodeInfo,
                                                                                 DiagnosticsAttribute.HeadPhysicalPosition);
                    if (!string.IsNullOrEmpty(headposition) && headposition != currentCPUPos)
                    {
                        if (headposition == firstdiopos)
                        {
                            dioBus1 = ll;
                        }
                        else
                        {
                            dioBus2 = ll;
                        }

                    }
                }
            }
            if (dioBus1 != null)
            { 
                dioBus1.NodeInfo["Error"]="26000079";
                dioBus1.NodeInfo["Health"]="260003AC";
            }
            if (dioBus2 != null)
            {               
                dioBus2.NodeInfo["Error"] = "2600007A";
                dioBus2.NodeInfo["Health"]="2600042E";
            }
            isDIOAddressesCorrected = true;
        }
        /// <summary>
        /// Each poll round starts here. The one-shot timer is stopped so it does not tick again
        /// while the round's replies are pending, and _isNextRequest switches later rounds to the
        /// configured delay.
        /// </summary>
        private static void DelayNextRequestTick(object sender, EventArgs e)
        {
            ((DispatcherTimer)sender).Stop();
            GetCorrectDIOAdresses(); 
            _isNextRequest = true;
        }

        /// <summary>
        /// Until the DIO addresses have been corrected, on the platform family checked here with at
        /// least one DIO bus, one value is read under DIOCorrectionKey; its reply rewrites the DIO
        /// addresses and then calls GetErrorStatus. In every other case GetErrorStatus runs
        /// directly.
        /// </summary>
        private static void GetCorrectDIOAdresses()
        {
            if (!isDIOAddressesCorrected)
            {
                if (DiagnosticsResource.GetPlatform() == UIElementFamily.Goliath && DiagnosticsResource.GetTotalNumOfDIOBuses() > 0)
                {
                    HandleRequest.GetValue("260003AA", DiagnosticsResource.DefaultHealthType, DiagnosticsResource.AppID,
                                           DiagnosticsResource.DIOCorrectionKey);
                    return;
                }
            }
            GetErrorStatus();
        }
        /// <summary>
        /// Requests the global error value at the bus address of the whole configuration, keyed
        /// GlobalStatusKey. When the configuration has no such address, no request is sent, so no
        /// reply continues the chain.
        /// </summary>
        private static void GetErrorStatus()
        {
            string errorPath = DiagnosticsResource.IsAttributePresent(_data.NodeInfo, DiagnosticsAttribute.BusAddress);
            if (errorPath != null)
            {
                HandleRequest.GetValue(errorPath, DiagnosticsResource.DefaultErrorType, DiagnosticsResource.AppID,
                                       DiagnosticsResource.GlobalStatusKey);
            }
            _isNextRequest = true;
        }

        /// <summary>
        /// showError = true shows the overlay and dims the canvas, making it inert to the mouse. configID
        /// uint.MaxValue selects the transfer-in-progress info text over the generic error. showError =
        /// false hides the overlay and restores the canvas.
        /// </summary>
        private static void DisplayCommunicationError(bool showError, uint configID)
        {
            try
            {
                // Works on the root visual's content panel. An exception from any step goes to
                // ExceptionHandler.
                if (Application.Current.RootVisual is UserControl)
                {
                    var rootpanel = ((UserControl) Application.Current.RootVisual).Content as Panel;
                        if (showError)
                        {
                            if (!_isErrorSymbolAdded)
                            {
                                if (rootpanel != null) rootpanel.Children.Add(_uiProvider.GetErrorObject());
                                _isErrorSymbolAdded = true;
                            }
                            // While the error shows, the canvas is dimmed to half opacity and
                            // ignores the mouse.
                            _virtualCanvas.Opacity = 0.5;
                            _virtualCanvas.IsHitTestVisible = false;
                            FrameworkElement errorframe = GetErrorSymbol(rootpanel);
                            if (errorframe != null)
                            {
                                errorframe.Visibility = Visibility.Visible;
                                var errorobject = errorframe as IErrorObject;
                                if (errorobject != null)
                                {
                                    TextBlock errormessage = errorobject.ErrorMsg;
                                    // Transfer in progress: the transfer text and info icon are
                                    // shown only when neither the transfer text nor the
                                    // web-service error text is already up, so a visible error
                                    // stays. The timestamp is refreshed on every such reply.
                                    if (configID == uint.MaxValue)
                                    {
                                       
                                        if (errormessage.Text != (LanguageSpecificResourceLoader.Dictionary["Error_in_accessing_web_service"]).ToString() &&
                                            errormessage.Text != (LanguageSpecificResourceLoader.Dictionary["Unity_Application_Transfer_is_in_Progress..."]).ToString())
                                        {
                                            errormessage.Text =
                                                (LanguageSpecificResourceLoader.Dictionary[
                                                    "Unity_Application_Transfer_is_in_Progress..."]).ToString();
                                            errorobject.IsErrorIconVisible = Visibility.Collapsed;
                                            errorobject.IsInfoIconVisible = Visibility.Visible;
                                        }
                                        _appTransferTime = DateTime.Now;
                                    }
                                    else
                                    {

                                        // Other failures show the web-service error text with the
                                        // error icon, except while the transfer text is up. That
                                        // text stays until the last transfer reply is more than 50
                                        // seconds old. Example: if transfer replies stop and a
                                        // failure arrives 60 seconds later, the error text and
                                        // icon replace it.
                                        if (errormessage.Text != (LanguageSpecificResourceLoader.Dictionary["Unity_Application_Transfer_is_in_Progress..."]).ToString())
                                        {
                                            errormessage.Text =
                                            (LanguageSpecificResourceLoader.Dictionary["Error_in_accessing_web_service"]).ToString();
                                            errorobject.IsErrorIconVisible = Visibility.Visible;
                                            errorobject.IsInfoIconVisible = Visibility.Collapsed;
                                        }
                                        else if (errormessage.Text == (LanguageSpecificResourceLoader.Dictionary["Unity_Application_Transfer_is_in_Progress..."]).ToString())
                                        {
                                            if ((DateTime.Now - _appTransferTime).TotalSeconds > 50)
                                            {
                                                errorobject.IsInfoIconVisible = Visibility.Collapsed;
                                                errormessage.Text =
                                                (LanguageSpecificResourceLoader.Dictionary["Error_in_accessing_web_service"]).ToString();
                                                errorobject.IsErrorIconVisible = Visibility.Visible;
                                            }
                                        }
                                        
                                    }
                                    
                                }
                            }
                        }
                        else
                        {
                            // Hiding collapses the error object, clears its text so the next error
                            // starts fresh, resets the transfer time and makes the canvas opaque
                            // and clickable again.
                            FrameworkElement errorframe = GetErrorSymbol(rootpanel);
                            if (errorframe != null)
                            {
                                errorframe.Visibility = Visibility.Collapsed;
                                var errorobject = errorframe as IErrorObject;
                                if (errorobject != null)
                                {
                                    TextBlock errormessage = errorobject.ErrorMsg;
                                    errormessage.Text = "";
                                }
                                _appTransferTime = new DateTime();
                            }
                        
                           
                            _virtualCanvas.Opacity = 1.0;
                            _virtualCanvas.IsHitTestVisible = true;  
                   }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex);
            }
        }


        /// <summary>
        /// Returns the first child of the root panel that implements IErrorObject, or null.
        /// </summary>
        private static FrameworkElement GetErrorSymbol(Panel rootpanel)
        {
            return rootpanel.Children.Cast<FrameworkElement>().Select(elem => new {elem, ie = elem as IErrorObject}).Where(b => b.ie != null).Select(b => b.elem).FirstOrDefault();
        }

      
        #endregion
     
        #region Obtaining Health

        /// <summary>
        /// Paints elements healthy. With null, every badge rectangle tagged with a cable or a rack
        /// turns green, every module in slots 1 to Size of every rack gets
        /// ChangeModuleStatus(true), and every other element tagged with a cable gets
        /// ChangeCableState(false). With a level, only that bus's badges and cables change, and
        /// modules are matched by their layout element. A Size that is not an integer goes to
        /// ExceptionHandler and that rack is skipped.
        /// </summary>
        static void InitializeGlobalHealth(ILayoutLevel level)
        {
            if (level == null)
            {
                foreach (FrameworkElement fe in _virtualCanvas.Children)
                {
                    var childrect = fe as Rectangle;
                    if (childrect != null)
                    {
                        var icable = childrect.Tag as ICable;
                        if (icable != null)
                        {
                            childrect.Fill = GlobalResourceLoader.Dictionary["GreenBrush"] as Brush;
                        }
                        else
                        {
                            IRack irack = childrect.Tag as IRack;
                            if (irack != null)
                            {
                                childrect.Fill = GlobalResourceLoader.Dictionary["GreenBrush"] as Brush;
                            }
                        }
                    }
                    else
                    {
                        var irack = fe as IRack;
                        if (irack != null)
                        {
                            try
                            {
                                int size = (int.Parse(irack.RackData.NodeInfo["Size"]));
                                for (int i = 1; i <= size; i++)
                                {
                                    IElement ielement = irack.GetElementFromSlotNumber(i);
                                    if (ielement != null)
                                        ielement.ChangeModuleStatus(true);
                                }
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandler.HandleException(ex);
                            }
                        }
                        else
                        {
                            var icable = fe.Tag as ICable;
                            if (icable != null)
                                icable.ChangeCableState(false);      
                        }
                    }
                }
            }
            else
            {
                foreach (FrameworkElement fe in _virtualCanvas.Children)
                {
                    var childrect = fe as Rectangle;
                    if (childrect != null)
                    {
                        var icable = childrect.Tag as ICable;
                        if (icable != null)
                        {
                            if (icable.Bus == level)
                                childrect.Fill = GlobalResourceLoader.Dictionary["GreenBrush"] as Brush; ;
                        }
                        else
                        {
                            var irack = childrect.Tag as IRack;
                            if (irack != null)
                                if (irack.Bus == level)
                                    childrect.Fill = GlobalResourceLoader.Dictionary["GreenBrush"] as Brush; ;
                        }
                    }
                    else
                    {
                        var icable = fe.Tag as ICable;
                        if (icable != null)
                            if (icable.Bus == level)
                                icable.ChangeCableState(false);
                    }
                }
                int numRackGroup = level.LayoutGroupRacks.Count;
                for (int i = 0; i < numRackGroup; i++)
                {
                    int numRacks = level.LayoutGroupRacks[i].LayoutRacks.Count;
                    for (int j = 0; j < numRacks; j++)
                    {
                        var items = level.LayoutGroupRacks[i].LayoutRacks[j].LayoutElements;
                        foreach (ILayoutElement ilayoutelem in items)
                        {
                            // For each layout element of the bus, every rack on the canvas is
                            // searched slot by slot, so the cost is elements × racks × slots.
                            var items1 = _virtualCanvas.Children.OfType<IRack>();
                            foreach (IRack rack in items1)
                            {
                                try
                                {                                    
                                    int size = (int.Parse(rack.RackData.NodeInfo["Size"]));                                    
                                    for (int k = 1; k <= size; k++)
                                    {
                                        IElement ielement = rack.GetElementFromSlotNumber(k);
                                        if (ielement != null && ielement.ElementData == ilayoutelem)
                                            ielement.ChangeModuleStatus(true);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ExceptionHandler.HandleException(ex);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the top-level result of each bus through UpdateBusStatus. It relies on
        /// _globalBusCommunicationResult having an entry at every index of _busHErrorAddrs, which
        /// the reply handler builds with one value per requested address.
        /// </summary>
        static void ChangeGlobalBusStatus()
        {
            int count = _busHErrorAddrs.Count;
            for (int i = 0; i < count; i++)
            {
                UpdateBusStatus(i, false);
            }
        }

        /// <summary>
        /// Colours the main cables of bus i: elements whose Tag is an ICable whose Cable is that
        /// element and that belong to no drop or rack. That test skips the drop badges, which carry
        /// the same cable in their Tag. With onlycable false, a stored top-level value marks the
        /// cables as in error, and null repaints the whole bus through InitializeGlobalHealth. With
        /// onlycable true, the cables take status directly, as ChangeBusStatus does with an ERIO
        /// head.
        /// </summary>
        static void UpdateBusStatus(int i, bool onlycable = false, bool status=true)
        {
            if (!onlycable)
            {
                if (_globalBusCommunicationResult[i] != null)
                {
                    var cables = _virtualCanvas.Children.Cast<FrameworkElement>().Select(
                        elem => new {elem, c = elem.Tag as ICable});
                    foreach (ICable c in cables.Where(b => b.c != null && b.c.Cable == b.elem).Where(
                        b => b.c.Bus == _busHErrorAddrs[i].Key && b.c.Drop == null && b.c.Rack == null).Select(
                            b => b.c))
                    {
                        c.ChangeCableState(true);
                    }
                }
                else
                {
                    InitializeGlobalHealth(_busHErrorAddrs[i].Key);
                }
            }
            else
            {
             
                    var cables = _virtualCanvas.Children.Cast<FrameworkElement>().Select(
                        elem => new { elem, c = elem.Tag as ICable });
                    foreach (ICable c in cables.Where(b => b.c != null && b.c.Cable == b.elem).Where(
                        b => b.c.Bus == _busHErrorAddrs[i].Key && b.c.Drop == null && b.c.Rack == null).Select(
                            b => b.c))
                    {
                        c.ChangeCableState(status);
                    }   
            }
        }

        /// <summary>
        /// Compares the file-state value with the stored configuration id. If they are equal, the
        /// error overlay is hidden and communication is allowed again. If they differ, polling is
        /// switched off, and 3 seconds later the browser window navigates to the page's own
        /// address.
        /// </summary>
        static void ReloadDiagnosticFile(string val)
        {
            if (val == DiagnosticsResource.AppID.ToString())
            {
                DisplayCommunicationError(false, DiagnosticsResource.AppID);
                GlobalStatusInfo.IsCommunicationAllowed = true;
                return;
            }
            _globalCommunicationNeeded = false;
            var timer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 3) };
            timer.Tick += ReloadRackViewerTick;
            timer.Start();
        }

        /// <summary>
        /// Navigates the current window to the current document's URI.
        /// </summary>
        private static void ReloadRackViewerTick(object sender, EventArgs e)
        {
            HtmlPage.Window.Navigate(HtmlPage.Document.DocumentUri, "_self");
        }

        /// <summary>
        /// Applies one bus's health reply; a null result changes nothing. For each drop i and each
        /// rack j in it, one value is picked from result and passed to every canvas rack bound to
        /// that layout rack through ChangeDeviceStatus. That rack's badge and its incoming
        /// rack-to-rack cable then turn red on error or green. After each drop, its drop badge and
        /// drop cable take the drop's combined state.
        /// </summary>
        static void ChangeBusStatus(IList<KeyValuePair<string, string>> result, ILayoutLevel level)
        {
            bool busHasError=false;
            if (result == null)
            {
                return;
            }
            int numRackGroup = level.LayoutGroupRacks.Count;
            string healthsize = GetHealthSize(level);
            int fipioBit = 0;
            bool isFipio = false;
            for (int i = 0; i < numRackGroup; i++)
            {
                int numRacks = level.LayoutGroupRacks[i].LayoutRacks.Count;
                var dropHasError = false;
                Func<IRack, bool> myfunc=null;
                for (int j = 0; j < numRacks; j++)
                {
                    // Generic devices pack 16 drops into each value, so drop i reads result[i /
                    // 16]. FIPIO buses use the drop address instead and also keep the bit within
                    // the value; example: address 35 reads result[2] with bit 3.
                    var generic = GlobalStatusInfo.IsGenericDevice(DiagnosticsResource.IsAttributePresent(level.NodeInfo,DiagnosticsAttribute.DevType));
                    string result1;
                    if (generic)
                    {
                        KeyValuePair<string, string> t =
                                        result[i / 16];
                        result1 = t.Value;
                        isFipio = GlobalStatusInfo.IsFIPIODevice(DiagnosticsResource.IsAttributePresent(level.NodeInfo, DiagnosticsAttribute.DevType));
                        if (isFipio)
                        {
                            string temp = DiagnosticsResource.IsAttributePresent(level.LayoutGroupRacks[i].NodeInfo, DiagnosticsAttribute.AddL);
                            int num;
                            if(temp!=null && int.TryParse(temp, out num))
                            {
                            KeyValuePair<string, string> tt = result[num / 16];
                            result1 = tt.Value;
                                fipioBit = num % 16;
                            }
                        }
                    }
                    else if (DiagnosticsResource.IsPremiumRack(level.LayoutGroupRacks[i].NodeInfo))
                    {
                        // For drops that the rack check in DiagnosticsResource picks, drop i
                        // starts at i * size and the rack's Num selects within it. Example: size
                        // 5, drop 2 and Num 1 read index 11.
                        KeyValuePair<string, string> tt =
                            result[i * int.Parse(healthsize) +
                                   int.Parse(level.LayoutGroupRacks[i].LayoutRacks[j].NodeInfo["Num"])];
                        result1 = tt.Value;
                    }
                    else if (DiagnosticsResource.IsRIO(level))
                    {
                        // RIO buses index by the drop's Num minus 2, so every rack of the drop
                        // reads the same value. Example: size 5 and Num 3 read index 5.
                        KeyValuePair<string, string> tt =
                        result[int.Parse(healthsize)*
                               (int.Parse(level.LayoutGroupRacks[i].NodeInfo["Num"]) - 2)];
                        result1 = tt.Value;
                    }
                    else if (DiagnosticsResource.IsERIO(level) || DiagnosticsResource.IsDIO(level))
                    {
                        // ERIO and DIO buses index by the drop's Num minus 1, so Num 1 reads index
                        // 0 for every rack of the drop.
                        KeyValuePair<string, string> tt =
                                result[int.Parse(healthsize) *
                                       (int.Parse(level.LayoutGroupRacks[i].NodeInfo["Num"]) - 1)];
                        result1 = tt.Value;
                    }
                    else
                    {
                        // Otherwise drop i and rack j read result[i * size + j]. Example: size 5,
                        // drop 1 and rack 2 read index 7.
                        result1 =
                            result[i * int.Parse(healthsize) + j].Value;
                    }
                    var rackitems = _virtualCanvas.Children.Cast<FrameworkElement>().Select(elem=>elem as IRack);
                    //Determine the IRack class by using IRackData for obtaining health on each module
                    if(myfunc==null)
                    {
                        // The predicate is built for the first rack of each drop. It captures the
                        // loop variables i and j, so each use compares against the current rack.
                        myfunc = (rack) => rack != null && rack.RackData == level.LayoutGroupRacks[i].LayoutRacks[j];
                    }
                    foreach (IRack rack in rackitems.Where(myfunc))
                    {
                        try
                        {
                            // ChangeDeviceStatus returns true when the value shows an error. It
                            // receives the FIPIO bit on FIPIO buses and the drop index otherwise.
                            bool changestatus = rack.ChangeDeviceStatus(result1, (isFipio ? fipioBit : i), generic);
                            if (changestatus)
                            {
                                busHasError = changestatus;
                            }
                            // The whole canvas is scanned for this rack's badge rectangle and for
                            // the cable that leads into the rack.
                            foreach (FrameworkElement fe in _virtualCanvas.Children)
                            {
                                var childrect = fe as Rectangle;
                                if (childrect != null)
                                {
                                    IRack irack = childrect.Tag as IRack;
                                    if (irack != null)
                                        if (irack == rack)
                                        {
                                            childrect.Fill = changestatus ? GlobalResourceLoader.Dictionary["RedBrush"] as Brush :
                                                GlobalResourceLoader.Dictionary["GreenBrush"] as Brush;
                                        }
                                }
                                else
                                {
                                    var icable = fe.Tag as ICable;
                                    if (icable != null)
                                        if (icable.Rack != null && icable.Rack == rack)
                                            icable.ChangeCableState(changestatus);
                                }
                            }
                            if (changestatus)
                                dropHasError = true;
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandler.HandleException(ex);
                        }
                    }
                }
                //Initialize the rest of the drops' health
                foreach (FrameworkElement fe in _virtualCanvas.Children)
                {
                    var childrect = fe as Rectangle;
                    if (childrect != null)
                    {
                        var icable = childrect.Tag as ICable;
                        if (icable != null)
                            if (icable.Drop != null && icable.Drop == level.LayoutGroupRacks[i])
                                childrect.Fill = dropHasError ? GlobalResourceLoader.Dictionary["RedBrush"] as Brush :
                                    GlobalResourceLoader.Dictionary["GreenBrush"] as Brush;
                    }
                    else
                    {
                        var icable = fe.Tag as ICable;
                        if (icable != null)
                            if (icable.Drop != null && icable.Drop == level.LayoutGroupRacks[i])
                                icable.ChangeCableState(dropHasError);
                    }
                }
            }
            // With an ERIO head, the main cables of this bus take their colour from whether any of
            // its racks had an error. The bus is found by its position in _busHErrorAddrs.
            if (DiagnosticsResource.ContainsERIOHead)
            {
                UpdateBusStatus(_busHErrorAddrs.FindIndex(entry => entry.Key == level), true,busHasError);
            }
        }

        #endregion

        #region UIManipulation

        /// <summary>
        /// Fits the view to the first rack of the first drop of level 0. All canvas transforms are
        /// cleared, the canvas is anchored top-left with origin (0, 0), and ZoomRack scales and
        /// centres the view from that rack's Canvas position and size. Because it reads positions
        /// that DrawUIElement sets, it must run after DrawUIElement.
        /// </summary>
        private static void AdjustUISize()
        {
            ((TransformGroup)(_iVirtualCanvas.MyVirtualCanvas.RenderTransform)).Children.Clear();
            _virtualCanvas.HorizontalAlignment = HorizontalAlignment.Left;
            _virtualCanvas.VerticalAlignment = VerticalAlignment.Top;
            _virtualCanvas.RenderTransformOrigin = new Point(0, 0);
            List<FrameworkElement> rackelemets = _uiCollection[0][0];
            Point lefttop = new Point((double)rackelemets[0].GetValue(Canvas.LeftProperty), (double)rackelemets[0].GetValue(Canvas.TopProperty));
            Point rightbottom = new Point((double)rackelemets[0].GetValue(Canvas.LeftProperty) + rackelemets[0].Width,
                                          (double)rackelemets[0].GetValue(Canvas.TopProperty) + rackelemets[0].Height);
            ZoomRack(lefttop, rightbottom);
        }

        /// <summary>
        /// Builds the virtual canvas transforms in a fixed order: a base scale, at most one fit
        /// scale, then a centring translate. The base scale is 0.5, or 2.0 or 1.0 for the device
        /// types tested here, with the last test winning. The fit scale shrinks the rack to 80% of
        /// the host width when it is that wide, or otherwise to 60% of the host height when it is
        /// that tall. Example: host 1000 wide, rack 1600 wide after the base scale: fit 0.5, and X
        /// = (1000 - 800) / 2 = 100.
        /// </summary>
        private static void ZoomRack(Point lefttop, Point rightbottom)
        {
            var scale = new ScaleTransform() {ScaleX = 0.5, ScaleY = 0.5};
            string rackType = DiagnosticsResource.IsAttributePresent(DiagnosticsResource.ConfigData.NodeInfo, DiagnosticsAttribute.DevType);
            if (rackType != null)
            {
                if (rackType.Contains("Micro") || rackType.Contains("M340"))
                {
                    scale.ScaleX = scale.ScaleY = 2.0;
                }
            }
            if (rackType != null && rackType.Contains("Premium"))
            {
                scale.ScaleX = scale.ScaleY = 1.0;
            }


            ((TransformGroup) (_iVirtualCanvas.MyVirtualCanvas.RenderTransform)).Children.Add(scale);
            // Size of the first rack after the base scale.
            double rackwidth = (rightbottom.X - lefttop.X)*scale.ScaleX;
            double rackheight = (rightbottom.Y - lefttop.Y)*scale.ScaleY;
            double horizontalScale = 1;
            double verticalScale = 1;
            if (rackwidth >= _parentPanel.ActualWidth*0.8)
            {
                horizontalScale = verticalScale = _parentPanel.ActualWidth*0.8/rackwidth;
                _iVirtualCanvas.MyVirtualCanvas.RenderTransformOrigin = new Point(0, 0);
                ((TransformGroup)(_iVirtualCanvas.MyVirtualCanvas.RenderTransform)).Children.Add(
                    new ScaleTransform() { ScaleX = horizontalScale, ScaleY = horizontalScale, CenterX=0,CenterY=0 });
            }
            else if (rackheight >= _parentPanel.ActualHeight*0.6)
            {
                horizontalScale=verticalScale=_parentPanel.ActualHeight*0.6/rackheight;
                _iVirtualCanvas.MyVirtualCanvas.RenderTransformOrigin = new Point(0, 0);
                ((TransformGroup)(_iVirtualCanvas.MyVirtualCanvas.RenderTransform)).Children.Add(
                    new ScaleTransform() { ScaleX = verticalScale, ScaleY = verticalScale, CenterX = 0, CenterY = 0 });
            }

            ((TransformGroup)(_iVirtualCanvas.MyVirtualCanvas.RenderTransform ))
                .Children.Add((new TranslateTransform()
             {
                 X = Math.Abs((_parentPanel.ActualWidth - rackwidth * horizontalScale) / 2),
                 Y = Math.Abs((_parentPanel.ActualHeight / 2) - (rackheight * verticalScale / 2) - (lefttop.Y * verticalScale))
             }));
            // The canvas Width and Height are rescaled and offset by reading the transforms back
            // by position: index 0 is the base scale, index 1 the fit scale if present, and the
            // next one the translate. Example: width 2000, base 0.5, no fit scale and translate X
            // 100 give 1100.
            double canvasWidth = 0;
            double canvasHeight = 0;
            int transformIndex = 0;
            var scaleTransform = ((TransformGroup)(_virtualCanvas.RenderTransform)).Children[transformIndex] as ScaleTransform;
            if (scaleTransform != null)
            {
                canvasWidth = _virtualCanvas.Width * scaleTransform.ScaleX;
                canvasHeight = _virtualCanvas.Height * scaleTransform.ScaleY;
            }
            transformIndex++;
            scaleTransform = ((TransformGroup)(_virtualCanvas.RenderTransform)).Children[transformIndex] as ScaleTransform;
            if (scaleTransform != null)
            {
                canvasWidth *= scaleTransform.ScaleX;
                canvasHeight *= scaleTransform.ScaleY;
            }
            else
            {
                transformIndex--;
            }
            transformIndex++;
            var translateTransform = ((TransformGroup)(_virtualCanvas.RenderTransform)).Children[transformIndex] as TranslateTransform;
            if (translateTransform != null)
            {
                canvasWidth += translateTransform.X;
                canvasHeight += translateTransform.Y;
            }
            _virtualCanvas.Width = canvasWidth;
            _virtualCanvas.Height = canvasHeight;
            // Null arguments make the wheel handler skip zooming and only copy the scaling panel's
            // ScaleValue into the slider.
            ParentPanelMouseWheel(null, null);
        }
        /// <summary>
        /// Clears the canvas and panel transforms, then sets Canvas.Left and Canvas.Top for every
        /// rack element in _uiCollection and adds each one to the canvas. Only level 0 is placed
        /// when GlobalStatusInfo.IsMismatchInHotStndbyMode is set. Afterwards the canvas is sized
        /// to the furthest right and bottom edges of its children plus 150.
        /// </summary>
        static void DrawUIElement(LayoutOptions layoutoption)
        {
            _virtualCanvas.Children.Clear();
            _iVirtualCanvas.ResetCanvas();
            _mainPanel.ResetTransformValues();
            int levels = GlobalStatusInfo.IsMismatchInHotStndbyMode ? 1 : _uiCollection.Count;
            double currentHeightPos = 0.0;
            switch (layoutoption)
            {
                // Horizontal: level 0 racks run left to right in one row at the top, each step
                // being rack width + _widthOffset + 100. The other levels follow as rows below it,
                // in reverse level order, each starting at _widthOffset * levels.
                case LayoutOptions.Horizontal:
                    double currentWidthPos = 0.0;

                    int dropCount = _uiCollection[0].Count;
                    double heightOfControl = 0.0;
                    for (int j = 0; j < dropCount; j++)
                    {
                        int count1 = _uiCollection[0][j].Count;
                        for (int i = 0; i < count1; i++)
                        {
                            AddChild(_virtualCanvas, _uiCollection[0][j][i]);
                            _uiCollection[0][j][i].SetValue(Canvas.LeftProperty, currentWidthPos);
                            _uiCollection[0][j][i].SetValue(Canvas.TopProperty, currentHeightPos);
                            currentWidthPos += _uiCollection[0][j][i].Width + _widthOffset + 100;
                            if (_uiCollection[0][j][i].Height > heightOfControl) heightOfControl = _uiCollection[0][j][i].Height;
                        }
                    }
                    // Each row starts below the previous one by that row's tallest rack plus
                    // levels * _heightOffset. Example: 3 levels and a tallest rack of 200 put the
                    // next row at 200 + 450 = 650.
                    currentHeightPos += heightOfControl + (levels * _heightOffset);
                    for (int l = levels - 1; l > 0; l--)
                    {
                        dropCount = _uiCollection[l].Count;
                        double totalWidthOfLevel = 0.0;
                        heightOfControl = 0.0;
                        for (int j = 0; j < dropCount; j++)
                        {
                            int count = _uiCollection[l][j].Count;
                            for (int i = 0; i < count; i++)
                            {
                                totalWidthOfLevel += _uiCollection[l][j][i].Width + _widthOffset;
                                if (_uiCollection[l][j][i].Height > heightOfControl) heightOfControl = _uiCollection[l][j][i].Height;
                            }
                        }
                        currentWidthPos = _widthOffset*levels;
                        for (int j = 0; j < dropCount; j++)
                        {
                            int count = _uiCollection[l][j].Count;
                            for (int i = 0; i < count; i++)
                            {
                                AddChild(_virtualCanvas, _uiCollection[l][j][i]);
                                _uiCollection[l][j][i].SetValue(Canvas.LeftProperty, currentWidthPos);
                                _uiCollection[l][j][i].SetValue(Canvas.TopProperty, currentHeightPos);
                                currentWidthPos += _uiCollection[l][j][i].Width + _widthOffset + 100;
                            }
                        }
                        currentHeightPos += heightOfControl + (levels * _heightOffset);
                    }
                    break;
                // Vertical: each level is a block of columns. Drops stack downward, every fifth
                // drop starts a new column, and a drop's racks run rightward in steps of width +
                // _widthOffset + 150.
                case LayoutOptions.Vertical:
                    double heightOfLevel = 0.0;
                    double currentwidthPos = 0.0;

                    for (int l = 0; l < levels; l++)
                    {
                        int levelDropCount = _uiCollection[l].Count;
                        double maxRowWidth = 0.0;
                        for (int j = 0; j < levelDropCount; j++)
                        {
                            double totalWidthOfLevel;
                            if (j != 0 && j % 5 == 0)
                            {
                                totalWidthOfLevel = maxRowWidth + 100;
                            }
                            else { totalWidthOfLevel = 0.0; }
                            int count = _uiCollection[l][j].Count;
                            for (int i = 0; i < count; i++)
                            {
                                totalWidthOfLevel += _uiCollection[l][j][i].Width + _widthOffset+150;
                                if (_uiCollection[l][j][i].Height > heightOfLevel) heightOfLevel = _uiCollection[l][j][i].Height;
                            }
                            if (totalWidthOfLevel > maxRowWidth)
                                maxRowWidth = totalWidthOfLevel;
                        }

                        // Level 0 starts at the top. Every other level starts at the tallest rack
                        // seen so far plus levels * 150; heightOfLevel is not reset between
                        // levels, so it is a running maximum.
                        currentHeightPos = l == 0 ? 0.0 : heightOfLevel + (levels * 150);
                        double levelTopPos = currentHeightPos;
                        double columnLeftPos = currentwidthPos;
                        double widthOfLevel = 0.0;
                        for (int j = 0; j < levelDropCount; j++)
                        {
                            int count = _uiCollection[l][j].Count;
                            // Drops 5, 10, 15 and so on start a new column at the level's top, at
                            // widthOfLevel + 150, where widthOfLevel is the furthest position any
                            // drop row of this level has reached.
                            if (j != 0 && j % 5 == 0)
                            {
                                currentHeightPos = levelTopPos;
                                columnLeftPos = widthOfLevel + _widthOffset + 100;
                            }

                            double currentwidthPos1 = columnLeftPos;
                            double lastRackHeight = 0.0;
                            for (int i = 0; i < count; i++)
                            {
                                AddChild(_virtualCanvas, _uiCollection[l][j][i]);
                                _uiCollection[l][j][i].SetValue(Canvas.LeftProperty, currentwidthPos1);
                                _uiCollection[l][j][i].SetValue(Canvas.TopProperty, currentHeightPos);
                                lastRackHeight = _uiCollection[l][j][i].Height;
                                currentwidthPos1 += _uiCollection[l][j][i].Width + _widthOffset + 150;
                            }
                            if (widthOfLevel < currentwidthPos1)
                                widthOfLevel = currentwidthPos1;
                            // The next drop goes below the last rack of this drop, plus 150.
                            currentHeightPos += lastRackHeight + 150;
                        }
                        // After level 0 the next level starts at x 500. After any other level it
                        // starts 250 past that level's widest row, and a level with no drops
                        // leaves the position unchanged.
                        currentwidthPos = l < 1 ? 500 : (levelDropCount == 0 ? currentwidthPos : widthOfLevel + 250);
                    }
                    break;
            }
            // The canvas size covers every child plus a 150 margin, so the scroll viewer and
            // ZoomRack see the full extent.
            Point canvasExtent = new Point();
            foreach (FrameworkElement fe in _virtualCanvas.Children)
            {
                if ((double)fe.GetValue(Canvas.LeftProperty) + fe.Width + 150 > canvasExtent.X)
                    canvasExtent.X = (double)fe.GetValue(Canvas.LeftProperty) + fe.Width+150;
                if ((double)fe.GetValue(Canvas.TopProperty) + fe.Height + 150 > canvasExtent.Y)
                    canvasExtent.Y = (double)fe.GetValue(Canvas.TopProperty) + fe.Height+150;
            }
            _virtualCanvas.Width = canvasExtent.X;
            _virtualCanvas.Height = canvasExtent.Y;
        }

        /// <summary>
        /// Adds the element only if the panel does not already hold it, so an element is never
        /// added twice.
        /// </summary>
        private static void AddChild(Panel parent, FrameworkElement frameworkElement)
        {
            if (!parent.Children.Contains(frameworkElement))
            {
                parent.Children.Add(frameworkElement);
            }
        }

        /// <summary>
        /// Builds the bus label placed at the head's label point. A name containing Local gives
        /// empty text; ERIO, RIO or DIO give that word, with ERIO tested first because it contains
        /// RIO. A name containing Bus or bus keeps the text before the first case-insensitive bus
        /// and appends I/Os, so "Main bus 1" becomes "Main I/Os". Any other name is kept. The font
        /// size is 10 for the device types tested here and 30 otherwise.
        /// </summary>
        private static TextBlock GetLabelText(Point location, string str)
        {
            var busname = new TextBlock();
            if (str.Contains("Local"))
            {
                busname.Text = "";
            }
            else if (str.Contains("ERIO"))
            {
                busname.Text = "ERIO";
            }
            else if (str.Contains("RIO"))
            {
                busname.Text = "RIO";
            }
            else if (str.Contains("DIO"))
            {
                busname.Text = "DIO";
            }
            else if (str.Contains("Bus") || str.Contains("bus"))
            {
                int index = str.IndexOf("bus", StringComparison.OrdinalIgnoreCase);
                busname.Text = str.Remove(index) + "I/Os";
            }
            else
            {
                busname.Text = str;
            }
            busname.SetValue(Canvas.LeftProperty, location.X + 5);
            string rackType = DiagnosticsResource.IsAttributePresent(DiagnosticsResource.ConfigData.NodeInfo, DiagnosticsAttribute.DevType);
            if (rackType != null)
            {
                if (rackType.Contains("Micro") || rackType.Contains("M340"))
                {
                    busname.FontSize = 10;
                }
                else
                {
                    busname.FontSize = 30;
                }
            }
            else
            {
                busname.FontSize = 30;
            }
            busname.FontWeight = FontWeights.Bold;
            busname.Foreground =
                new SolidColorBrush(Color.FromArgb(0xFF, 0x61, 0x61, 0x61));
            busname.SetValue(Canvas.TopProperty, location.Y);
            return busname;
        }


        /// <summary>
        /// Joins consecutive racks of every drop with a cable from the middle of one rack's right
        /// edge to the middle of the next rack's left edge. Each cable is tagged with the later
        /// rack, so ChangeBusStatus can colour it. Every rack also gets a numbered badge: above it
        /// for levels other than 0 in the horizontal layout, to its left otherwise. Only level 0 is
        /// handled when IsMismatchInHotStndbyMode is set.
        /// </summary>
        static void ConnectBackPanel(LayoutOptions layoutoption)
        {
            int numOfBus = GlobalStatusInfo.IsMismatchInHotStndbyMode ? 1 : _uiCollection.Count;
            for (int levelIndex = 0; levelIndex < numOfBus; levelIndex++)
            {
                Dictionary<int, List<FrameworkElement>> backpanels = _uiCollection[levelIndex];
                foreach (List<FrameworkElement> panels in backpanels.Values)
                {
                    int totalValue = panels.Count;
                    for (int i = 0; i < totalValue; i++)
                    {
                        if (i != 0)
                        {
                            var startPoint = new Point((double)panels[i - 1].GetValue(Canvas.LeftProperty) + panels[i - 1].Width,
                                                      (double)panels[i - 1].GetValue(Canvas.TopProperty) + panels[i - 1].Height / 2);
                            var endPoint = new Point((double)panels[i].GetValue(Canvas.LeftProperty),
                                                     (double)panels[i].GetValue(Canvas.TopProperty) + panels[i].Height / 2);
                            ICable icable = _uiProvider.GetConnectingCable(((IRack)panels[i]).Bus);
                            if (_cableThickness == 0)
                                _cableThickness = icable.Cable.StrokeThickness;
                            icable.Rack = ((IRack)panels[i]);
                            icable.Cable.X1 = startPoint.X;
                            icable.Cable.X2 = endPoint.X;
                            icable.Cable.Y1 = startPoint.Y;
                            icable.Cable.Y2 = endPoint.Y;
                            _virtualCanvas.Children.Add(icable.Cable);
                        }
                        if (layoutoption == LayoutOptions.Horizontal && levelIndex!= 0)
                        {
                            CreateNumbering(_virtualCanvas, panels[i], DrawingDirection.Top);
                        }
                        else if (layoutoption == LayoutOptions.Vertical || levelIndex==0)
                        {
                            CreateNumbering(_virtualCanvas, panels[i], DrawingDirection.Left);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws a rack badge: a rounded square and a TextBlock showing the rack's drop address,
        /// both tagged with the rack element so that status code can recolour the square. The
        /// tooltip lists the address, the device name, and either the slot number with the slot
        /// text or, for slot 0 or below, the rack's own tooltip content. The side is 7 × the cable
        /// thickness, or 25 when that is 0; example: thickness 4 gives 28 with corner radius 5.6.
        /// Z-index 200 keeps the badge above the cables.
        /// </summary>
        static void CreateNumbering(Panel virtualCanvas, FrameworkElement rackElement, DrawingDirection direction)
        {
            if (rackElement == null)
                return;
            var irack = rackElement as IRack;
            if (irack == null)
                return;
            var tootip = new StringBuilder();
            string value = DiagnosticsResource.IsAttributePresent(irack.RackData.NodeInfo, DiagnosticsAttribute.AddL);
            if (value != null)
            {
                tootip.Append(value + ": ");
            }
            string device = DiagnosticsResource.IsAttributePresent(irack.RackData.NodeInfo, DiagnosticsAttribute.DevName);
            if (device != null)
            {
                tootip.Append(device + "   ");
            }
            string slotnum = DiagnosticsResource.IsAttributePresent(irack.RackData.NodeInfo, DiagnosticsAttribute.SlotNum);
            int slotvalue;
            if (slotnum != null && int.TryParse(slotnum, out slotvalue))
            {
                if (slotvalue > 0)
                {
                    tootip.Append(slotnum + " " + LanguageSpecificResourceLoader.Dictionary["Slot_Rack"]);
                }
                else
                {
                    tootip.Append(((ToolTip)irack.Rack.GetValue(ToolTipService.ToolTipProperty)).Content);
                }
            }
            var textrect = new Rectangle();
            textrect.Tag = rackElement;
            textrect.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(tootip.ToString()));
            textrect.StrokeThickness = 2.0;
            textrect.Stroke = GlobalResourceLoader.Dictionary["RectStroke"] as Brush;

            if (_cableThickness != 0)
            {
                textrect.Height = textrect.Width = _cableThickness * 7;
            }
            else
            {
                textrect.Height = textrect.Width = 25.0;
            }
            textrect.RadiusY = textrect.RadiusX = textrect.Height / 5;
            textrect.Fill = GlobalResourceLoader.Dictionary["DefaultCableColor"] as Brush;
            switch (direction)
            {
                case DrawingDirection.Left:
                    // Left: the badge's right edge touches the rack's left edge, centred
                    // vertically. Top: the badge's bottom edge touches the rack's top edge,
                    // centred horizontally.
                    textrect.SetValue(Canvas.LeftProperty, (double)rackElement.GetValue(Canvas.LeftProperty) - textrect.Width);
                    textrect.SetValue(Canvas.TopProperty, (double)rackElement.GetValue(Canvas.TopProperty) + rackElement.Height / 2 - textrect.Width / 2);
                    break;
                case DrawingDirection.Top:
                    textrect.SetValue(Canvas.LeftProperty, (double)rackElement.GetValue(Canvas.LeftProperty) + rackElement.Width / 2 - textrect.Width / 2);
                    textrect.SetValue(Canvas.TopProperty, (double)rackElement.GetValue(Canvas.TopProperty) - textrect.Width);
                    break;
            }


            textrect.SetValue(Canvas.ZIndexProperty, 200);
            var textblock = new TextBlock();
            textblock.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(tootip.ToString()));
           
            textblock.Tag = rackElement;
            textblock.Height = textblock.Width = textrect.Width;
            textblock.Margin = new Thickness(0, -2, 0, 0);
            // The font size is two thirds of the badge side, so the address fits the square.
            textblock.FontSize = textblock.Width / 1.5;
            textblock.TextAlignment = TextAlignment.Center;
            switch (direction)
            {
                case DrawingDirection.Left:
                    textblock.SetValue(Canvas.LeftProperty, (double)rackElement.GetValue(Canvas.LeftProperty) - textblock.Width);
                    textblock.SetValue(Canvas.TopProperty, (double)rackElement.GetValue(Canvas.TopProperty) + rackElement.Height / 2 - (textblock.Width / 2 - 2));
                    break;
                case DrawingDirection.Top:
                    textblock.SetValue(Canvas.LeftProperty, (double)rackElement.GetValue(Canvas.LeftProperty) + rackElement.Width / 2 - textblock.Width / 2);
                    textblock.SetValue(Canvas.TopProperty, (double)rackElement.GetValue(Canvas.TopProperty) - textblock.Width + 5);
                    break;
            }

            textblock.SetValue(Canvas.ZIndexProperty, 200);
            if (value != null)
            {
                textblock.Text = value;
            }

            virtualCanvas.Children.Add(textrect);
            virtualCanvas.Children.Add(textblock); 
        }

        /// <summary>
        /// Draws a drop badge centred on a drop cable's start point (X1, Y1), showing the drop
        /// address and tagged with the cable so ChangeBusStatus colours it by drop state. On FIPIO
        /// buses, matched case-insensitively, the tooltip is the drop category; otherwise it is the
        /// bus type, drop type, localized drop word and address, skipping missing parts. The side
        /// is 20 × the cable stroke for the device types tested here and 10 × otherwise; example:
        /// stroke 3 gives 30 with radius 3.75.
        /// </summary>
        static void CreateNumberingForDrop(Panel virtualCanvas, ICable cable, DrawingDirection direction)
        {
            if (cable == null)
                return;
            var textrect = new Rectangle();         
            var tootip = new StringBuilder();
            ILayoutLevel level = cable.Bus;
            ILayoutRackGroup rackgroup = cable.Drop;
            //for tool tip
            string platform = DiagnosticsResource.IsAttributePresent(level.NodeInfo, DiagnosticsAttribute.DevType);
            string rackgroupModuleType =
                DiagnosticsResource.IsAttributePresent(rackgroup.NodeInfo, DiagnosticsAttribute.DevType);
            string numval = DiagnosticsResource.IsAttributePresent(rackgroup.NodeInfo, DiagnosticsAttribute.AddL);
            // A null category from GetPremiumFipioDropCategory adds only a space to the tooltip.
            if (!string.IsNullOrEmpty(platform) && platform.ToLower() == "fipio")
            {
                string dropCategory = GetPremiumFipioDropCategory(rackgroup);
                tootip.Append(dropCategory+" ");
            }
            else
            {

                if (platform != null)
                {
                    tootip.Append(platform + " ");
                }
                if (rackgroupModuleType != null)
                {
                    tootip.Append(rackgroupModuleType + " ");
                }
                tootip.Append(LanguageSpecificResourceLoader.Dictionary["Drop"] + " ");
                if (numval != null)
                {
                    tootip.Append(numval);
                }
            }
            //for drop tag
            textrect.Tag = cable;
            textrect.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(tootip.ToString()));
            textrect.StrokeThickness = 2.0;
            textrect.Stroke = GlobalResourceLoader.Dictionary["RectStroke"] as Brush;
            
            string rackType = DiagnosticsResource.IsAttributePresent(DiagnosticsResource.ConfigData.NodeInfo, DiagnosticsAttribute.DevType);
            if (rackType != null)
            {
                if (rackType.Contains("Micro") || rackType.Contains("M340"))
                {
                    textrect.Height = textrect.Width = cable.Cable.StrokeThickness * 20;
                }
                else
                    textrect.Height = textrect.Width = cable.Cable.StrokeThickness * 10;
            }
            else
            {
                textrect.Height = textrect.Width = cable.Cable.StrokeThickness * 10;
            }
            textrect.RadiusY = textrect.RadiusX = textrect.Height / 8;          
            textrect.Fill = GlobalResourceLoader.Dictionary["DefaultCableColor"] as Brush;
            // Center is the only direction that gets a position here.
            if (direction == DrawingDirection.Center)
            {
                textrect.SetValue(Canvas.LeftProperty, cable.Cable.X1 - textrect.Width / 2);
                textrect.SetValue(Canvas.TopProperty, cable.Cable.Y1 - textrect.Width / 2);
                textrect.SetValue(Canvas.ZIndexProperty, 200);
            }
            var textblock = new TextBlock();
            textblock.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(tootip.ToString()));
            
            textblock.Tag = cable;
            textblock.Height = textblock.Width = textrect.Width;
            textblock.TextAlignment = TextAlignment.Center;
            if (rackType != null)
            {
                if (rackType.Contains("Micro") || rackType.Contains("M340"))
                {
                    textblock.Margin = new Thickness(0, -10, 0, 0);
                    textblock.FontSize = textblock.Width / 1.5;
                }
                else
                    textblock.FontSize = textblock.Width / 2.5;
            }
            else
            {
                textblock.FontSize = textblock.Width / 2.5;
            }
            if (direction == DrawingDirection.Center)
            {
                textblock.SetValue(Canvas.LeftProperty, cable.Cable.X1 - textblock.Width / 2);
                textblock.SetValue(Canvas.TopProperty, cable.Cable.Y1 - textblock.Width / 3.2);
                textblock.SetValue(Canvas.ZIndexProperty, 200);
            }
            if (numval != null)
            {
                textblock.Text = numval;
            }            
            virtualCanvas.Children.Add(textrect);
            virtualCanvas.Children.Add(textblock);
        }

        /// <summary>
        /// Maps the drop's lower-cased device type to a platform-specific resource text through the
        /// UI provider. Two types look further at the first element of the first rack: one uses
        /// substrings of its device name, the other checks whether its module definition matches a
        /// fixed text case-insensitively. An unknown type returns null.
        /// </summary>
        private static string GetPremiumFipioDropCategory(ILayoutRackGroup drop)
        {
            string rackgroupModuleType = DiagnosticsResource.IsAttributePresent(drop.NodeInfo, DiagnosticsAttribute.DevType).ToLower();
            switch (rackgroupModuleType)
            {
                case "advantys":
                    return _uiProvider.GetPlatformBasedResoureInfo("Advantys_STB_drop");
                case "atv":
                    return _uiProvider.GetPlatformBasedResoureInfo("Altivar_drop");
                case "gateway":
                    return _uiProvider.GetPlatformBasedResoureInfo("Gateway_drop");
                case "inductel":
                    return _uiProvider.GetPlatformBasedResoureInfo("Inductel_drop");
                case "lexium":
                    return _uiProvider.GetPlatformBasedResoureInfo("Lexium_drop");
                case "magelis":
                    return _uiProvider.GetPlatformBasedResoureInfo("Magelis_drop");
                case "momentum":
                    return _uiProvider.GetPlatformBasedResoureInfo("Momentum_drop");
                case "tsx":
                    return _uiProvider.GetPlatformBasedResoureInfo("TSX_drop");
                case "tbx":
                    {
                        var firstrack = drop.LayoutRacks[0];
                        if (firstrack != null)
                        {
                            string name = DiagnosticsResource.IsAttributePresent(firstrack.LayoutElements[0].NodeInfo, DiagnosticsAttribute.DevName);
                            if (name.Contains("AES") || name.Contains("AMS") || name.Contains("ASS"))
                            {
                                return _uiProvider.GetPlatformBasedResoureInfo("TBX_Analog_drop");
                            }
                            if (name.Contains("CEP") || name.Contains("CSP"))
                            {
                                return _uiProvider.GetPlatformBasedResoureInfo("TBX_Compact_Discrete_drop");
                            }
                            return _uiProvider.GetPlatformBasedResoureInfo("TBX_Discrete_drop");
                        }
                    }
                    break;
                case "waterproof":
                    {
                        var firstrack = drop.LayoutRacks[0];
                        if (firstrack != null)
                        {
                            string name = DiagnosticsResource.IsAttributePresent(firstrack.LayoutElements[0].NodeInfo, DiagnosticsAttribute.MODDEF);
                            return _uiProvider.GetPlatformBasedResoureInfo(name.ToLower() == "fipio waterproof ip65" ? "Waterproof_IP65_drop" : "Waterproof_IP67_drop");
                        }
                    }
                    break;
                case "std-p":
                    return _uiProvider.GetPlatformBasedResoureInfo("Standard_Profiles_drop");
            }
            return null;
        }
        /// <summary>
        /// Draws every cable for the current layout. Unless IsMismatchInHotStndbyMode is set, each
        /// level from 1 up is connected from its head connection point, with bus cable ends spaced
        /// by _heightOffset / levels; example: 3 levels give a spacing of 50. Rack-to-rack cables
        /// and rack badges follow in ConnectBackPanel in both cases.
        /// </summary>
        private static void ConnectDevices(ILayoutData data, LayoutOptions layoutoption)
        {
            int levels = _uiCollection.Count;
            if (!GlobalStatusInfo.IsMismatchInHotStndbyMode)
            {
                _currentcablelevel = 0;
                _maxleftmove = _widthOffset;
                _incrcurrentcablelevel = _heightOffset / levels;
                for (int i = 1; i < levels; i++)
                {
                    Connect(data, i, layoutoption);
                }                
            }
            ConnectBackPanel(layoutoption);
        }

        /// <summary>
        /// Routes one bus from its head connection point to all of its drops; a level with no drops
        /// draws nothing. The provider returns two points: [0] where the head cable starts and [1]
        /// where the bus label goes. Every cable comes from GetConnectingCable for this level, so
        /// each one belongs to this bus.
        /// </summary>
        private static void Connect(ILayoutData data, int busNum, LayoutOptions layoutoption)
        {
            switch (layoutoption)
            {
                case LayoutOptions.Horizontal:
                    if (data.LayoutLevels[busNum].LayoutGroupRacks.Count != 0)
                    {
                        int headpos = _uiProvider.GetHeadPos(data.LayoutLevels[busNum]);
                        ICable icable = _uiProvider.GetConnectingCable(data.LayoutLevels[busNum]);
                        if (_cableThickness == 0)
                            _cableThickness = icable.Cable.StrokeThickness;
                        double thickness = 0.0;
                        double thicknesshalf = icable.Cable.StrokeThickness / 2;
                        Point?[] startpoint = _uiProvider.GetConnectionPoint(_virtualCanvas, headpos);
                        if (startpoint != null)
                            if (startpoint.Count() == 2)
                            {
                                _virtualCanvas.Children.Add(GetLabelText(startpoint[1].Value, data.LayoutLevels[busNum].NodeInfo["Name"]));
                                // Horizontal: bus n's head cable ends at the label's Y + n ×
                                // spacing, so the buses end at different heights. Example: with a
                                // spacing of 50, bus 2 ends 100 below its label.
                                _currentcablelevel = startpoint[1].Value.Y + (busNum * _incrcurrentcablelevel);
                                icable.Cable.X1 = icable.Cable.X2 = startpoint[0].Value.X;
                                icable.Cable.Y1 = startpoint[0].Value.Y;
                                icable.Cable.Y2 = _currentcablelevel;
                                _virtualCanvas.Children.Add(icable.Cable);
                            }
                        // Connecting the Level with the Panel
                        int numRackGroup = _uiCollection[busNum].Count;
                        var railConnections = new List<ICable>(numRackGroup);
                        for (int i = 0; i < numRackGroup; i++)
                        {
                            // Drops with no rack element are skipped, so railConnections can be
                            // shorter than the drop count.
                            if (_uiCollection[busNum][i].Count == 0)
                                continue;
                            // Each drop gets a vertical cable running from 100 above the top
                            // centre of its first rack down to the rack, with its drop badge at
                            // the upper end.
                            var location = new Point((double)_uiCollection[busNum][i][0].GetValue(Canvas.LeftProperty) +
                                                   _uiCollection[busNum][i][0].Width / 2,
                                                   (double)_uiCollection[busNum][i][0].GetValue(Canvas.TopProperty));
                            ICable icabledrop = _uiProvider.GetConnectingCable(data.LayoutLevels[busNum]);
                            icabledrop.Drop = data.LayoutLevels[busNum].LayoutGroupRacks[i];
                            railConnections.Add(icabledrop);
                            icabledrop.Cable.X1 = icabledrop.Cable.X2 = location.X;
                            icabledrop.Cable.Y2 = location.Y;
                            icabledrop.Cable.Y1 = location.Y - 100;
                            CreateNumberingForDrop(_virtualCanvas, icabledrop, DrawingDirection.Center);
                            _virtualCanvas.Children.Add(icabledrop.Cable);
                        }
                        // A horizontal rail joins the top ends of the first and last drop cables.
                        var topleft = _uiProvider.GetConnectingCable(data.LayoutLevels[busNum]);
                        topleft.Cable.X1 = railConnections[0].Cable.X1 - thickness;
                        topleft.Cable.Y1 = railConnections[0].Cable.Y1 + thicknesshalf;
                        topleft.Cable.X2 = railConnections[railConnections.Count - 1].Cable.X1 + thickness;
                        topleft.Cable.Y2 = railConnections[railConnections.Count - 1].Cable.Y1 + thicknesshalf;
                        _virtualCanvas.Children.Add(topleft.Cable);


                        // The return path climbs from the middle of the rail (100 for bus 1, twice
                        // the spacing for other buses), runs left to the bus's lane, goes down to
                        // the level where the head cable ends, and crosses to the head cable.
                        if (busNum >= 1)
                        {
                            //Prepare the cable Backpanel to Bus
                            var basetobus = _uiProvider.GetConnectingCable(data.LayoutLevels[busNum]);
                            basetobus.Cable.X1 = basetobus.Cable.X2 = (topleft.Cable.X1 + topleft.Cable.X2) / 2;
                            basetobus.Cable.Y1 = (topleft.Cable.Y1 + topleft.Cable.Y2) / 2;
                            if (busNum != 1)
                            {
                                basetobus.Cable.Y2 = basetobus.Cable.Y1 - _incrcurrentcablelevel*2;
                            }
                            else
                            {
                                basetobus.Cable.Y2 = basetobus.Cable.Y1 - 100;
                            }
                            _virtualCanvas.Children.Add(basetobus.Cable);
                            ICable bususedforleft = _uiProvider.GetConnectingCable(data.LayoutLevels[busNum]);
                            bususedforleft.Cable.X1 = basetobus.Cable.X1 + thickness;
                            bususedforleft.Cable.Y1 = bususedforleft.Cable.Y2 = basetobus.Cable.Y2 + thicknesshalf;
                            // With at most two levels, bus 1 returns straight over the head cable
                            // instead of using a lane.
                            if (busNum == 1 && _data.LayoutLevels.Count <= 2)
                            {
                                bususedforleft.Cable.X2 = icable.Cable.X2;
                            }
                            else
                            {
                                bususedforleft.Cable.X2 = _maxleftmove;
                            }
                            _virtualCanvas.Children.Add(bususedforleft.Cable);


                            ICable leftbusleft = _uiProvider.GetConnectingCable(data.LayoutLevels[busNum]);
                            leftbusleft.Cable.X1 = leftbusleft.Cable.X2 = bususedforleft.Cable.X2 + thickness;
                            leftbusleft.Cable.Y1 = bususedforleft.Cable.Y2 + thicknesshalf;
                            leftbusleft.Cable.Y2 = icable.Cable.Y2 - thicknesshalf;
                            _virtualCanvas.Children.Add(leftbusleft.Cable);
                            ICable connectbusbranch = _uiProvider.GetConnectingCable(data.LayoutLevels[busNum]);
                            // The last piece runs toward the head cable from whichever side the
                            // lane lies on.
                            if (leftbusleft.Cable.X2 <= icable.Cable.X2)
                            {
                                connectbusbranch.Cable.X1 = leftbusleft.Cable.X2 - thickness -
                                                            connectbusbranch.Cable.StrokeThickness / 2;
                                connectbusbranch.Cable.X2 = icable.Cable.X2 + thickness;
                            }
                            else
                            {
                                connectbusbranch.Cable.X1 = leftbusleft.Cable.X2 + thickness +
                                                            connectbusbranch.Cable.StrokeThickness / 2;
                                connectbusbranch.Cable.X2 = icable.Cable.X2 - thickness;
                            }
                            connectbusbranch.Cable.Y1 = connectbusbranch.Cable.Y2 = icable.Cable.Y2 - thicknesshalf;
                            _virtualCanvas.Children.Add(connectbusbranch.Cable);
                        }
                        else
                        {
                            JoinCables(new Point((topleft.Cable.X1 + topleft.Cable.X2) / 2, (topleft.Cable.Y1 + topleft.Cable.Y2) / 2)
                                        , new Point(icable.Cable.X2, icable.Cable.Y2), busNum);
                        }
                        // The next bus uses a lane _widthOffset further right.
                        _maxleftmove += _widthOffset;
                    }
                    break;
                case LayoutOptions.Vertical:
                    if (data.LayoutLevels[busNum].LayoutGroupRacks.Count != 0)
                    {
                        int headpos = _uiProvider.GetHeadPos(data.LayoutLevels[busNum]);
                        ICable icable = _uiProvider.GetConnectingCable(data.LayoutLevels[busNum]);
                        if (_cableThickness == 0)
                            _cableThickness = icable.Cable.StrokeThickness;
                        double thickness = icable.Cable.StrokeThickness / 2;
                        double thicknesshalf = icable.Cable.StrokeThickness / 2;
                        Point?[] startpoint = _uiProvider.GetConnectionPoint(_virtualCanvas, headpos);
                        if (startpoint != null)
                            if (startpoint.Count() == 2)
                            {
                                _virtualCanvas.Children.Add(GetLabelText(startpoint[1].Value, data.LayoutLevels[busNum].NodeInfo["Name"]));
                                // Vertical: bus n's head cable ends at the label's Y + (levelCount
                                // - n) × 2 × spacing, so lower-numbered buses end further down.
                                _currentcablelevel = startpoint[1].Value.Y + ((data.LayoutLevels.Count - busNum) * 2 * _incrcurrentcablelevel);
                                icable.Cable.X1 = icable.Cable.X2 = startpoint[0].Value.X;
                                icable.Cable.Y1 = startpoint[0].Value.Y;
                                icable.Cable.Y2 = _currentcablelevel;
                                _virtualCanvas.Children.Add(icable.Cable);
                            }
                        int numRackGroup = _uiCollection[busNum].Count;
                        var railConnections = new List<ICable>(numRackGroup);
                        var groupRoutePoints = new List<Point>();
                        var groupRouteEndYs = new List<double>();
                        for (int i = 0; i < numRackGroup; i++)
                        {
                            if (_uiCollection[busNum][i].Count != 0)
                            {
                                var location = new Point((double)_uiCollection[busNum][i][0].GetValue(Canvas.LeftProperty),
                                                       (double)_uiCollection[busNum][i][0].GetValue(Canvas.TopProperty) + _uiCollection[busNum][i][0].Height / 2);
                                ICable icabledrop = _uiProvider.GetConnectingCable(data.LayoutLevels[busNum]);
                                icabledrop.Drop = data.LayoutLevels[busNum].LayoutGroupRacks[i];
                                railConnections.Add(icabledrop);
                                // Each drop gets a horizontal cable from 150 left of its first
                                // rack's left edge to the rack, at mid height, with its badge at
                                // the left end.
                                icabledrop.Cable.X1 = location.X - 150;
                                icabledrop.Cable.X2 = location.X;
                                icabledrop.Cable.Y1 = icabledrop.Cable.Y2 = location.Y;
                                CreateNumberingForDrop(_virtualCanvas, icabledrop, DrawingDirection.Center);
                                // Every fifth drop (i = 4, 9, 14 and so on) records a route point
                                // at its cable's left end, 100 below its first rack, plus that
                                // rack's mid height. The next column's route climbs back to these.
                                if (i != 0 && (i + 1) % 5 == 0)
                                {
                                    groupRoutePoints.Add(
                                        new Point(icabledrop.Cable.X1,
                                                  (double) _uiCollection[busNum][i][0].GetValue(Canvas.TopProperty) +
                                                  _uiCollection[busNum][i][0].Height + 100));
                                    groupRouteEndYs.Add((double)_uiCollection[busNum][i][0].GetValue(Canvas.TopProperty) + _uiCollection[busNum][i][0].Height / 2);
                                }
                                _virtualCanvas.Children.Add(icabledrop.Cable);
                            }
                        }
                        //Connect the rail connections
                        int numOfDrops = railConnections.Count;
                        // Drops are joined in groups of five, matching the columns of the vertical
                        // layout; oldRail is the first drop of the current group.
                        ICable oldRail = railConnections[0];
                        for (int i = 0; i < numOfDrops; i++)
                        {
                            if (i % 5 == 0)
                            {
                                oldRail = railConnections[i];
                            }
                            // At the fifth drop of a group, or at the last drop, a vertical
                            // backbone joins the group's cable ends and a stub 100 long leaves its
                            // midpoint to the left.
                            if ((i != 0 && (i + 1) % 5 == 0) || i == numOfDrops - 1)
                            {
                                ICable startpointofBack = _uiProvider.GetConnectingCable(data.LayoutLevels[busNum]);
                                startpointofBack.Cable.X1 = startpointofBack.Cable.X2 = oldRail.Cable.X1 + thickness;
                                startpointofBack.Cable.Y1 = oldRail.Cable.Y2 - thicknesshalf;
                                startpointofBack.Cable.Y2 = railConnections[i].Cable.Y2 + thicknesshalf;
                                _virtualCanvas.Children.Add(startpointofBack.Cable);
                                ICable heighttoback = _uiProvider.GetConnectingCable(data.LayoutLevels[busNum]);
                                heighttoback.Cable.Y1 = heighttoback.Cable.Y2 = (startpointofBack.Cable.Y1 + startpointofBack.Cable.Y2) / 2;
                                heighttoback.Cable.X1 = startpointofBack.Cable.X1;
                                heighttoback.Cable.X2 = startpointofBack.Cable.X1 - 100;
                                _virtualCanvas.Children.Add(heighttoback.Cable);
                                // The first group (i below 5) runs from the stub end to the level
                                // where the head cable ends and across to the head cable.
                                if (i < 5)
                                {
                                    ICable backtoright = _uiProvider.GetConnectingCable(data.LayoutLevels[busNum]);
                                    backtoright.Cable.X1 = backtoright.Cable.X2 = heighttoback.Cable.X2 + thickness;
                                    backtoright.Cable.Y1 = heighttoback.Cable.Y2;
                                    backtoright.Cable.Y2 = icable.Cable.Y2;
                                    backtoright.Cable.Y1 = backtoright.Cable.Y2 = heighttoback.Cable.Y2;
                                    _virtualCanvas.Children.Add(backtoright.Cable);
                                    ICable lefttoright = _uiProvider.GetConnectingCable(data.LayoutLevels[busNum]);
                                    lefttoright.Cable.X1 = lefttoright.Cable.X2 = backtoright.Cable.X2;
                                    lefttoright.Cable.Y1 = backtoright.Cable.Y2;
                                    lefttoright.Cable.Y2 = icable.Cable.Y2;
                                    _virtualCanvas.Children.Add(lefttoright.Cable);
                                    ICable lefttocon = _uiProvider.GetConnectingCable(data.LayoutLevels[busNum]);
                                    if (lefttoright.Cable.X2 <= icable.Cable.X2)
                                    {
                                        lefttocon.Cable.X1 = lefttoright.Cable.X2 - thickness;
                                        lefttocon.Cable.X2 = icable.Cable.X2 + thickness;
                                    }
                                    else
                                    {
                                        lefttocon.Cable.X1 = lefttoright.Cable.X2 + thickness;
                                        lefttocon.Cable.X2 = icable.Cable.X2 - thickness;
                                    }
                                    lefttocon.Cable.Y1 = lefttocon.Cable.Y2 = icable.Cable.Y2;
                                    _virtualCanvas.Children.Add(lefttocon.Cable);
                                }
                                else
                                {
                                    // Later groups run from the stub end to the route point below
                                    // the previous group's fifth drop, across to it, and up to
                                    // that drop's mid height, where the previous column's cables
                                    // are. Example: i = 9 uses route point 0 (drop 4), and i = 14
                                    // uses route point 1 (drop 9).
                                    ICable lefttoright = _uiProvider.GetConnectingCable(data.LayoutLevels[busNum]);
                                    lefttoright.Cable.X1 = lefttoright.Cable.X2 = heighttoback.Cable.X2 + thickness;
                                    lefttoright.Cable.Y1 = heighttoback.Cable.Y2;
                                    lefttoright.Cable.Y2 = groupRoutePoints[(i / 5) - 1].Y;
                                    _virtualCanvas.Children.Add(lefttoright.Cable);
                                    ICable backtoright = _uiProvider.GetConnectingCable(data.LayoutLevels[busNum]);
                                    backtoright.Cable.X2 = groupRoutePoints[(i / 5) - 1].X;
                                    backtoright.Cable.X1 = lefttoright.Cable.X2;
                                    backtoright.Cable.Y2 = backtoright.Cable.Y1 = groupRoutePoints[(i / 5) - 1].Y;
                                    _virtualCanvas.Children.Add(backtoright.Cable);
                                    ICable highertorightcon = _uiProvider.GetConnectingCable(data.LayoutLevels[busNum]);
                                    highertorightcon.Cable.X1 = highertorightcon.Cable.X2 = backtoright.Cable.X2;
                                    highertorightcon.Cable.Y1 = backtoright.Cable.Y1;
                                    highertorightcon.Cable.Y2 = groupRouteEndYs[(i / 5) - 1];
                                    _virtualCanvas.Children.Add(highertorightcon.Cable);

                                }

                            }
                        }
                        _maxleftmove -= _widthOffset;
                    }
                    break;
            }
        }

        /// <summary>
        /// Draws an L-shaped connection from two cables of the given bus: horizontal from
        /// startPoint to endPoint's X at startPoint's Y, then vertical to endPoint.
        /// </summary>
        private static void JoinCables(Point startPoint, Point endPoint, int busnum)
        {
            ICable icable = _uiProvider.GetConnectingCable(_data.LayoutLevels[busnum]);
            icable.Cable.X1 = startPoint.X;
            icable.Cable.Y1 = startPoint.Y;
            icable.Cable.X2 = endPoint.X;
            icable.Cable.Y2 = startPoint.Y;
            _virtualCanvas.Children.Add(icable.Cable);
            icable = _uiProvider.GetConnectingCable(_data.LayoutLevels[busnum]);
            icable.Cable.X1 = endPoint.X;
            icable.Cable.Y1 = startPoint.Y;
            icable.Cable.X2 = endPoint.X;
            icable.Cable.Y2 = endPoint.Y;
            _virtualCanvas.Children.Add(icable.Cable);
        }
        #endregion
        #region Zoom and scroll

        /// <summary>
        /// Attaches (true) or detaches (false) the keyboard handlers on the root visual and the
        /// mouse handlers on the host panel. Each handler is removed before it is added, so
        /// repeated calls leave exactly one subscription each. The handlers stay attached in both
        /// modes and check _isZoomEnabledForMainRack themselves.
        /// </summary>
        private static void AddGlobalZoomBehaviour(bool enable)
        {
            if (enable)
            {
                Application.Current.RootVisual.KeyUp -= RootVisualKeyUp;
				Application.Current.RootVisual.KeyUp += RootVisualKeyUp;
                Application.Current.RootVisual.KeyDown -= RootVisualKeyDown;
				Application.Current.RootVisual.KeyDown += RootVisualKeyDown;
                _parentPanel.MouseWheel -= ParentPanelMouseWheel;
                _parentPanel.MouseWheel += ParentPanelMouseWheel;
                _parentPanel.MouseLeftButtonDown -= ParentPanelMouseLeftButtonDown;
                _parentPanel.MouseLeftButtonDown += ParentPanelMouseLeftButtonDown;
                _parentPanel.MouseMove -= ParentPanelMouseMove;
                _parentPanel.MouseMove += ParentPanelMouseMove;
                _parentPanel.MouseLeftButtonUp -= ParentPanelMouseLeftButtonUp;
                _parentPanel.MouseLeftButtonUp += ParentPanelMouseLeftButtonUp;
            }
            else
            {
                Application.Current.RootVisual.KeyUp -= RootVisualKeyUp;                
				Application.Current.RootVisual.KeyDown -= RootVisualKeyDown;
                _parentPanel.MouseWheel -= ParentPanelMouseWheel;
                _parentPanel.MouseLeftButtonDown -= ParentPanelMouseLeftButtonDown;
                _parentPanel.MouseMove -= ParentPanelMouseMove;
                _parentPanel.MouseLeftButtonUp -= ParentPanelMouseLeftButtonUp;                

            }
        }

        /// <summary>
        /// In zooming mode, any key release ends an arrow-key pan. Releasing Ctrl also clears the
        /// stored key code, so the arrows pan again.
        /// </summary>
        private static void RootVisualKeyUp(object sender, KeyEventArgs e)
        {
            if (_isZoomEnabledForMainRack)
            {
                if (e.Key == Key.Ctrl)
                {
                    _holdingkey = 0;
                }
                _isScalingBySlider = false;
                ResetMouseDownTimer();
            }
        }

        /// <summary>
        /// Arrow keys act by mode. In zooming mode without Ctrl, they start a repeating pan in
        /// steps of 10 that the key-up handler stops; with stored code 17, they move the slider by
        /// 0.1, Up and Right zooming in. With any other stored code they do nothing. In scroll-bar
        /// mode they scroll MainScrollViewer by 15.
        /// </summary>
        private static void RootVisualKeyDown(object sender, KeyEventArgs e)
        {
            if (_isZoomEnabledForMainRack)
            {
                if (e.Key == Key.Ctrl)
                {
                    _holdingkey = e.PlatformKeyCode;
                }
                if (_holdingkey == 0)
                {
                    switch (e.Key)
                    {
                        case Key.Up: //up
                            _offset = new Point( 0,-10);
                            InitializeMouseDownTimer();
                            break;
                        case Key.Down: //down
                            _offset = new Point(0, 10);
                            InitializeMouseDownTimer();
                            break;
                        case Key.Left:
                            _offset = new Point(-10,0);
                            InitializeMouseDownTimer();
                            break;
                        case Key.Right:
                            _offset = new Point(10,0);
                            InitializeMouseDownTimer();
                            break;

                    }
                }
                else if (_holdingkey == 17)
                {
                    switch (e.Key)
                    {
                        case Key.Up: //up
                            _slider.Slider.Value = _slider.Slider.Value + 0.1;
                            break;
                        case Key.Down: //down
                            _slider.Slider.Value = _slider.Slider.Value - 0.1;
                            break;
                        case Key.Left:
                            _slider.Slider.Value = _slider.Slider.Value - 0.1;
                            break;
                        case Key.Right:
                            _slider.Slider.Value = _slider.Slider.Value + 0.1;
                            break;

                    }
                }
            }
            else
            {
                // Scroll-bar mode: each press moves the scroll offset by 15 in the arrow's
                // direction.
                switch (e.Key)
                                 {
                                     case Key.Right:
                                         MainScrollViewer.ScrollToHorizontalOffset(MainScrollViewer.HorizontalOffset + 15);
                                         break;
                                     case Key.Left:
                                         MainScrollViewer.ScrollToHorizontalOffset(MainScrollViewer.HorizontalOffset - 15);
                                         break;
                                     case Key.Up:
                                         MainScrollViewer.ScrollToVerticalOffset(MainScrollViewer.VerticalOffset - 15);
                                         break;
                                     case Key.Down:
                                         MainScrollViewer.ScrollToVerticalOffset(MainScrollViewer.VerticalOffset + 15);
                                         break;
                }
                
            }
            
        }



        /// <summary>
        /// Ends a drag and clears _istranslateinitialized, so the next pan appends a new
        /// TranslateTransform after any scale added in between and is not scaled by it.
        /// </summary>
        private static void ParentPanelMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!_isZoomEnabledForMainRack)
            return;
            _istranslateinitialized = false;
            _isMoving = false;
            _parentPanel.ReleaseMouseCapture();
        }
        /// <summary>
        /// Every move records the pointer as the next wheel-zoom centre and ends the current wheel
        /// zoom, so the following wheel step starts a new ScaleTransform there. While dragging, the
        /// view pans by the distance moved since the last event; example: a move from (100, 100) to
        /// (112, 95) pans by (12, -5).
        /// </summary>
        private static void ParentPanelMouseMove(object sender, MouseEventArgs e)
        {
            if (!_isZoomEnabledForMainRack)
                return;
            _iszoomingStarted = false;
            _referencePosition = e.GetPosition(sender as UIElement);
            if (!_isMoving)
                return;
            _curPosition = _referencePosition;
            TranslateRackViewer(_curPosition.X-_startPosition.X,_curPosition.Y-_startPosition.Y);
            _startPosition = _curPosition;
            
        }


        /// <summary>
        /// Adds x and y to the current pan transform, first appending a new TranslateTransform to
        /// the scaling panel's group when none is active. Both mouse drags and the arrow timer use
        /// it.
        /// </summary>
        private static void TranslateRackViewer(double x,double y)
        {
            if (!_istranslateinitialized)
            {
                _panTransform = new TranslateTransform();
                ((TransformGroup)(_mainPanel.MyScalingPanel.RenderTransform)).Children.Add(_panTransform);
                _istranslateinitialized = true;
            }
            _panTransform.X += x;
            _panTransform.Y += y;                         
        }

        /// <summary>
        /// Starts a drag in zooming mode. The mouse is captured on the host panel so that moves and
        /// the release arrive even outside it, and the start point is recorded.
        /// </summary>
        private static void ParentPanelMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!_isZoomEnabledForMainRack)
                return;
            _isMoving = true;
            _parentPanel.CaptureMouse();
            _startPosition = _curPosition = e.GetPosition(sender as UIElement);   
        }

        /// <summary>
        /// Zooming mode: the first wheel step after a mouse move appends a ScaleTransform centred
        /// on the pointer, and later steps change that transform by 0.1, or by less near the
        /// limits. A new zoom is refused when the scale is already at the limit in that direction;
        /// a delta of 0 counts as zooming in. The slider is then synced to ScaleValue. Scroll-bar
        /// mode scrolls vertically by the wheel delta, but only for events whose source is the host
        /// panel.
        /// </summary>
        private static void ParentPanelMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (_isZoomEnabledForMainRack)
            {
                _isScalingBySlider =false;
                // A call with both arguments null skips straight to the slider sync.
                if (sender != null || e != null)
                {
                    if (_iszoomingStarted == false)
                    {
                        if ((e.Delta >=0 && _mainPanel.ScaleValue >= _mainPanel.MaxScaleValue) ||
                            (e.Delta < 0 && _mainPanel.ScaleValue <= _mainPanel.MinScaleValue))
                            return;
                        _iszoomingStarted = true;
                        var scale = new ScaleTransform {CenterX = _referencePosition.X, CenterY = _referencePosition.Y};
                        _mainPanel.AddTransforn(scale);
                    }
                    int i = ((TransformGroup) (_mainPanel.MyScalingPanel.RenderTransform)).Children.Count;

                    if (e.Delta < 0)
                    {
                        double oldscalevalue = ((ScaleTransform) ((TransformGroup)(_mainPanel.MyScalingPanel.RenderTransform)).Children[i-1]).ScaleX;
                        // Zoom out: the test estimates the ScaleValue after a 0.1 step as
                        // ScaleValue / old * (old - 0.1). If that falls below the minimum, the
                        // step is cut so the estimate lands on it. Example: ScaleValue 0.52, old
                        // 1.0 and minimum 0.5 give 0.468, which is too low, so the step becomes 1
                        // - 0.5 / 0.52 ≈ 0.038.
                        double delta = (_mainPanel.ScaleValue)/oldscalevalue*(oldscalevalue - 0.1) >= _mainPanel.MinScaleValue
                                        ? 0.1 
                                        : (oldscalevalue - (_mainPanel.MinScaleValue*oldscalevalue/_mainPanel.ScaleValue));
		                ((ScaleTransform)((TransformGroup)(_mainPanel.MyScalingPanel.RenderTransform)).Children[i-1]).ScaleX -= Math.Abs(delta);
		                ((ScaleTransform)((TransformGroup)(_mainPanel.MyScalingPanel.RenderTransform)).Children[i-1]).ScaleY -= Math.Abs(delta);
	                }
                    else
                    {
                        double oldscalevalue = ((ScaleTransform)((TransformGroup)(_mainPanel.MyScalingPanel.RenderTransform)).Children[i-1]).ScaleX;
                        // Zoom in mirrors this against the maximum. The cut step comes out
                        // negative, hence Math.Abs. Example: ScaleValue 2.9, old 1.0 and maximum 3
                        // give 3.19, which is too high, so the step becomes |1 - 3 / 2.9| ≈ 0.034.
                        double delta = (_mainPanel.ScaleValue)/oldscalevalue*(oldscalevalue + 0.1) <= _mainPanel.MaxScaleValue
                                           ? 0.1
                                           : (oldscalevalue - (_mainPanel.MaxScaleValue*oldscalevalue/_mainPanel.ScaleValue));
                        ((ScaleTransform)((TransformGroup)(_mainPanel.MyScalingPanel.RenderTransform)).Children[i-1]).ScaleX += Math.Abs(delta);
                        ((ScaleTransform)((TransformGroup)(_mainPanel.MyScalingPanel.RenderTransform)).Children[i-1]).ScaleY += Math.Abs(delta);
                    }
                }
                SetSliderValue(_mainPanel.ScaleValue);
            }
            else
            {
                // Only wheel events whose source is the host panel itself scroll, and a positive
                // delta scrolls up.
                if (e != null && e.OriginalSource == _parentPanel)
                {
                    MainScrollViewer.ScrollToVerticalOffset(MainScrollViewer.VerticalOffset - e.Delta);
                }
            }
        }
        #endregion 
      
        /// <summary>
        /// Creates rack elements for one level through the UI provider and records them in
        /// _uiCollection under levelnum, one list per drop index. A rack for which the provider
        /// returns null is left out, so a drop's list can be empty. levelnum must not already be a
        /// key, because Dictionary.Add throws on a duplicate.
        /// </summary>
        private static void DrawLevel(ILayoutLevel level, int levelnum)
        {
            int numRackGroup = level.LayoutGroupRacks.Count;
            var racksRackGoup = new Dictionary<int, List<FrameworkElement>>();
            //New Bus is being added
            _uiCollection.Add(levelnum, racksRackGoup);
            for (int i = 0; i < numRackGroup; i++)
            {                              
                var racks = new List<FrameworkElement>();
                racksRackGoup.Add(i, racks);
                int numRacks = level.LayoutGroupRacks[i].LayoutRacks.Count;
                for (int j = 0; j < numRacks; j++)
                {
                var tempRack = _uiProvider.GetRack(level.LayoutGroupRacks[i].LayoutRacks[j],_iVirtualCanvas,levelnum);
                if (tempRack != null)
                {
                    racks.Add(tempRack.Rack);
                }
                }
            }
        }
    }
}
