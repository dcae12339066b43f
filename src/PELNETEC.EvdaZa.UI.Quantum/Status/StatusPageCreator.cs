/*
 * Builds and drives one popup status page at a time. CreateStatusPage fills an IStatusPage's
 * control with a grid holding a header, close and maximize buttons, and one labelled display area
 * per display body, then creates the page's animation timer. The page starts at scale zero, so it
 * becomes visible only when ChangeToPopUpScreen animates it to 0.8. ChangeToFullScreenMode scales
 * it to fill its parent, and ResetScale hides it again. All state is static and shared:
 * CurrentStatusPage, IsOpened, and the scale targets and steps that Timer_Tick reads on each tick.
 * Dragging, wheel zoom, Escape and clicks on the parent panel all work on the page's render
 * transform, whose first child must stay the ScaleTransform and second the TranslateTransform.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Threading;
using System.Windows.Controls.Primitives;
using PELNETEC.EvdaZa.UI.Quantum.Resources;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.UI.Common;
using PELNETEC.EvdaZa.UIAbstraction;
using System.Windows.Threading;


namespace PELNETEC.EvdaZa.UI.Quantum.Status
{ 
    /// <summary>
    /// This class deals mainly with creating a new instance of StatusPage in the received datatemplate. 
    /// All the layout creation and event handling are done here.
    /// </summary>
    public static class StatusPageCreator
    {
        #region --Member variables--
        /// <summary>
        /// True between a left-button press and release on the page; Statuspage_MouseMove only
        /// moves the page while it is set.
        /// </summary>
        private static bool isMoving = false;
        /// <summary>
        /// Set by Timer_Tick once a growing axis reaches FinalScale. The animation ends when both
        /// flags are true, or when a shrinking axis reaches its target and the timer is stopped.
        /// </summary>
        private static bool ScaleXDone { get; set; }
        private static bool ScaleYDone { get; set; }
        /// <summary>
        /// Number of steps an animation is split into. The static constructor sets it to 3, so each
        /// scale change takes about three timer ticks.
        /// </summary>
        private static int Iteration { get; set; }

        /// <summary>
        /// Member variables for maintaining the UIElement inside the StatusPage
        /// </summary>
        private static Size InitialScale { get; set; }
        /// <summary>
        /// Target scale of the running animation: 0.8 on both axes for popup mode, or parent size
        /// divided by page size for full screen. Width and Height hold ScaleX and ScaleY, not
        /// pixels.
        /// </summary>
        private static Size FinalScale { get; set; }
        /// <summary>
        /// Per-tick scale step, (FinalScale - InitialScale) / Iteration; it is negative when the
        /// page shrinks. Example: from 0 to 0.8 the step is about 0.2667.
        /// </summary>
        private static double WIncrement { get; set; }
        private static double HIncrement { get; set; }
        /// <summary>
        /// The one page this class manages at a time. The layout helpers, Timer_Tick and the close
        /// paths all read it instead of taking a page argument, so it must be set before they run.
        /// </summary>
        private static IStatusPage CurrentStatusPage { get; set; }

        /// <summary>
        /// Set to true when any StatusPage instance is displaying on popup form, false otherwise
        /// </summary>
        internal static bool IsOpened { get; private set; }

        /// <summary>
        /// Boolean flag to check whether to the popup form is in popup or fullscreen mode
        /// </summary>
        private static bool IsInFullScreenMode { get; set; }

        /// <summary>
        /// timer to handle communication
        /// </summary>
        private static DispatcherTimer CommunicationTimer { get; set; }

        private static bool iszoomingStarted = false;
        private static bool istranslateinitialized = false;
        /// <summary>
        /// startPosition is captured on button down and kept for the whole drag; curPosition and
        /// referencePosition hold the latest pointer position relative to the page.
        /// </summary>
        private static Point startPosition;
        private static Point curPosition;
        private static Point referencePosition;
        #endregion
           
        /// <summary>
        /// Constructor
        /// </summary>
        static StatusPageCreator()
        {
            // The popup starts closed and in popup mode; IsOpened becomes true only in
            // ChangeToPopUpScreen.
            IsOpened = false;
            IsInFullScreenMode = false;
            Iteration = 3;
        }

        #region Public Methods
        /// <summary>
        /// Method for creating a new instance of StatusPage , dynamic layout, setting all the 
        /// standard events of Statuspage like maximize, close , dragging, mousewheel
        /// </summary>
        /// <param name="statusPage">IStatusPage instance that defines the layout , functionality for a status page</param>
        public static void CreateStatusPage(IStatusPage statusPage)
        {
            // A new page is built only while none is open; while one is shown the call does
            // nothing.
            if (IsOpened == false)
            {
                CurrentStatusPage = statusPage;
                // Each handler is removed before it is added, so building the same page object
                // again does not attach it twice.
                CurrentStatusPage.Statuspage.MouseMove -= Statuspage_MouseMove;
                CurrentStatusPage.Statuspage.MouseMove += Statuspage_MouseMove;
                CurrentStatusPage.Statuspage.MouseWheel -= Statuspage_MouseWheel;
                CurrentStatusPage.Statuspage.MouseWheel += Statuspage_MouseWheel;
                CurrentStatusPage.Statuspage.MouseLeftButtonDown -= Statuspage_MouseLeftButtonDown;
                CurrentStatusPage.Statuspage.MouseLeftButtonDown += Statuspage_MouseLeftButtonDown;
                CurrentStatusPage.Statuspage.MouseLeftButtonUp -= Statuspage_MouseLeftButtonUp;
                CurrentStatusPage.Statuspage.MouseLeftButtonUp += Statuspage_MouseLeftButtonUp;
                
                // A Z-index of 100 keeps the page above its siblings in a Canvas parent. Centred
                // alignment keeps it in the middle of its parent in popup mode.
                statusPage.Statuspage.SetValue(Canvas.ZIndexProperty, 100);
                statusPage.Statuspage.HorizontalAlignment = HorizontalAlignment.Center;
                statusPage.Statuspage.VerticalAlignment = VerticalAlignment.Center;
                // Scaling around the centre makes the page grow and shrink from its middle.
                statusPage.Statuspage.RenderTransformOrigin = new Point(0.5, 0.5);
                // The page starts at scale 0 and stays invisible until an animation raises the
                // scale. Other methods reach these transforms by index, so the ScaleTransform must
                // stay at index 0 and the TranslateTransform at index 1.
                statusPage.Statuspage.RenderTransform = new TransformGroup() { Children = new TransformCollection() { new ScaleTransform() { ScaleX = 0, ScaleY = 0 }, new TranslateTransform() } };
                //This is the outer grid
                Grid layoutRoot = new Grid();
                layoutRoot.HorizontalAlignment = HorizontalAlignment.Center;
                layoutRoot.VerticalAlignment = VerticalAlignment.Center;
                // Rounded, partly transparent background behind all content. A span of 10 covers
                // every row and column while the grid has at most ten of each.
                Rectangle grdBackGround = new Rectangle();
                grdBackGround.Opacity = 0.8;
                grdBackGround.HorizontalAlignment = HorizontalAlignment.Stretch;
                grdBackGround.VerticalAlignment = VerticalAlignment.Stretch;
                grdBackGround.RadiusX = 10;
                grdBackGround.RadiusY = 10;
                grdBackGround.SetValue(Grid.RowSpanProperty, 10);
                grdBackGround.SetValue(Grid.ColumnSpanProperty, 10);
                grdBackGround.Fill = Quantum.Resources.CommonResourceLoader.Dictionary["StatusPageBackground"] as Brush;
                layoutRoot.Children.Add(grdBackGround);
                layoutRoot.ShowGridLines = false;
                // The grid becomes the page's content, so its Parent is the page control;
                // MaximizeButton_Click walks this chain to find the page.
                statusPage.Statuspage.Content = layoutRoot;
                // Rows must exist before InitializeLayout places children. The timer is created
                // last because InitializeTimers stores it on CurrentStatusPage.
                CreateRows(layoutRoot);
                InitializeLayout(layoutRoot);
                InitializeTimers();
            }
        }

        /// <summary>
        /// Ends a drag: clears the move flag and releases the capture taken on button down, so
        /// other elements receive mouse input again.
        /// </summary>
        static void Statuspage_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            istranslateinitialized = false;
            isMoving = false;
            (sender as FrameworkElement).ReleaseMouseCapture();
        }

        static void Statuspage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Capturing the mouse keeps MouseMove events coming to the page even if the pointer
            // leaves it during a fast drag. Marking the press handled stops it from bubbling to
            // the parent panel, whose handler would close the page.
            isMoving = true;
            (sender as FrameworkElement).CaptureMouse();
            startPosition = curPosition = e.GetPosition(sender as UIElement);
            e.Handled = true;
        }

        static void Statuspage_MouseMove(object sender, MouseEventArgs e)
        {
           iszoomingStarted = false;
           if (isMoving)
           {
               referencePosition = e.GetPosition(sender as UIElement);
               curPosition = referencePosition;
               // GetPosition relative to the page returns coordinates in its unscaled space, so
               // each delta is multiplied by the current scale to get screen pixels. Example: at
               // scale 0.8 a local delta of 10 moves the page 8 pixels.
               double scaleX = (((sender as FrameworkElement).RenderTransform as TransformGroup).Children[0] as ScaleTransform).ScaleX;
               double scaleY = (((sender as FrameworkElement).RenderTransform as TransformGroup).Children[0] as ScaleTransform).ScaleY;
               (((sender as FrameworkElement).RenderTransform as TransformGroup).Children[1] as TranslateTransform).X += (curPosition.X - startPosition.X ) * scaleX;
               (((sender as FrameworkElement).RenderTransform as TransformGroup).Children[1] as TranslateTransform).Y += (curPosition.Y - startPosition.Y ) * scaleY;
               // The start point stays where the button went down. Positions are measured relative
               // to the page, which moves with the pointer, so the delta is only the movement
               // since the last event.
           }
          
        }

        static void Statuspage_MouseWheel(object sender, MouseWheelEventArgs e)
        {            
                // Each wheel event changes both axes by 0.1, whatever the size of Delta. Scrolling
                // down shrinks the page; scrolling up, or a zero delta, enlarges it. Example: 0.8
                // becomes 0.9 after one step up.
                if (e.Delta < 0)
                {
                    (((sender as FrameworkElement).RenderTransform as TransformGroup).Children[0] as ScaleTransform).ScaleX -= 0.1;
                    (((sender as FrameworkElement).RenderTransform as TransformGroup).Children[0] as ScaleTransform).ScaleY -= 0.1;
                }
                else
                {
                    (((sender as FrameworkElement).RenderTransform as TransformGroup).Children[0] as ScaleTransform).ScaleX += 0.1;
                    (((sender as FrameworkElement).RenderTransform as TransformGroup).Children[0] as ScaleTransform).ScaleY += 0.1;
                }
        }
        #endregion


        /// <summary>
        /// Creates the layout's row and columns dynamically
        /// </summary>
        /// <param name="layoutRoot">the grid layout in which the above stuff is added</param>
        private static void CreateRows(Grid layoutRoot)
        {
            //add header row
            RowDefinition rowDefinition; 
            // Fixed 60-pixel header row at index 0 for the title and buttons. Body rows therefore
            // start at index 1, which matches the Grid.Row = RowNum set in CreateLabels.
            rowDefinition = new RowDefinition { Height = new GridLength(60) };
            layoutRoot.RowDefinitions.Add(rowDefinition);
        
            //in this loop add Rows
            int maxRowCount = CurrentStatusPage.NumOfDisplayBody;
            // One entry per display body, holding the largest element count among that body's
            // columns; it becomes the star weight of the body's row.
            int[] rowColCount = new int[maxRowCount];   

            for (int rc = 0; rc < maxRowCount; rc++)
            {
                // Body and column numbers passed to IStatusPage are 1-based.
                int colmnCount = CurrentStatusPage.NumOfColumnsInDisplayBody(rc + 1);
                int maxLblsInCol = 0;
                for (int col = 0; col < colmnCount; col++)
                {
                    if (CurrentStatusPage.NumOfElementInColumn(col + 1, rc + 1) > maxLblsInCol)
                    {
                        maxLblsInCol = CurrentStatusPage.NumOfElementInColumn(col + 1, rc + 1);
                    }
                }
                rowColCount[rc] = maxLblsInCol; //store how many rows in a column 
                // IO devices place bodies side by side: one star row weighted by the first body,
                // plus one equal star column per body. Other pages stack bodies vertically with
                // one weighted row each. Example: two bodies whose tallest columns hold 3 and 5
                // elements get rows of 3* and 5*, so the second takes 5/8 of the shared height.
                if (CurrentStatusPage.IsIODevice)
                {
                    if (rc == 0)
                    {
                        layoutRoot.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(rowColCount[rc], GridUnitType.Star) });
                    }
                    layoutRoot.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                }
                else
                {
                    layoutRoot.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(rowColCount[rc], GridUnitType.Star) });
                }
            }
            // add rowdefinition to button
            rowDefinition = new RowDefinition { Height = new GridLength(60, GridUnitType.Pixel) };
            layoutRoot.RowDefinitions.Add(rowDefinition);
        }

        /// <summary>
        /// Creates the layout includes the close, maxmize buttons, search text , lables and textboxes
        /// </summary>
        /// <param name="layoutRoot">The root grid in which the header will be added </param>
        private static void InitializeLayout(Grid layoutRoot)
        {
            //header
            TextBlock header = new TextBlock()
            {
                TextAlignment = TextAlignment.Center,
                VerticalAlignment = VerticalAlignment.Bottom,
                HorizontalAlignment = HorizontalAlignment.Center,
                FontSize = 30,
                Margin = new Thickness(80, 10, 80, 0),
                FontWeight = FontWeights.Bold,
                Foreground = Quantum.Resources.CommonResourceLoader.Dictionary["StatusPageHeaderTextBrush"] as Brush,
                Text = CurrentStatusPage.HeaderText
            };
            // The header stays in row 0 and spans columns, so an IO layout with several columns
            // keeps it centred across all of them.
            header.SetValue(Grid.ColumnSpanProperty, 10);
            layoutRoot.Children.Add(header);

            //close button

            Button closeButton = new Button();
            // Close and maximize both sit top-right in row 0. The 40-pixel right margin on the
            // maximize button places it to the left of the close button, which has a 10-pixel
            // margin.
            closeButton.SetValue(ToolTipService.ToolTipProperty, "Close");
            closeButton.ContentTemplate = Quantum.Resources.CommonResourceLoader.Dictionary["CloseButtonTemplate"] as DataTemplate;
            closeButton.Click += new RoutedEventHandler(CloseButton_Click);
            closeButton.Margin = new Thickness(0, 3, 10, 0);
            closeButton.VerticalAlignment = VerticalAlignment.Top;
            closeButton.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            closeButton.SetValue(Grid.ColumnSpanProperty, 10);
            layoutRoot.Children.Add(closeButton);

            //full-screen button

            Button fullscreen = new Button();
            fullscreen.SetValue(ToolTipService.ToolTipProperty, "Maximize");
            fullscreen.ContentTemplate = Quantum.Resources.CommonResourceLoader.Dictionary["MaximizeButtonTemplate"] as DataTemplate;
            fullscreen.Click += new RoutedEventHandler(MaximizeButton_Click);
            fullscreen.Margin = new Thickness(0, 3, 40, 0);
            fullscreen.VerticalAlignment = VerticalAlignment.Top;
            fullscreen.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            fullscreen.SetValue(Grid.ColumnSpanProperty, 10);
            layoutRoot.Children.Add(fullscreen);
            // The maximize button is stored on the page because ChangeToFullScreenMode,
            // ChangeToPopUpScreen and ResetScale swap its template and tooltip.
            CurrentStatusPage.IsInFullScreenMode = false;
            CurrentStatusPage.FullScreenButton = fullscreen;

            //this loop creates the rows 
            int totalRows = CurrentStatusPage.NumOfDisplayBody;
            // Display bodies are numbered from 1, so each CreateLabels call gets i + 1.
            for (int i = 0; i < totalRows; i++)
            {
                CreateLabels(layoutRoot, i + 1);
            }
        }

        /// <summary>
        /// Creates the the dynamic lables and textbox 
        /// </summary>
        /// <param name="layoutRoot">The root grid in which the header will be added</param>
        /// <param name="RowNum">The row of the grid in which the labels and textboxes will be added</param>
        private static void CreateLabels(Grid layoutRoot, int RowNum)
        {
           
            //add the grid in layoutroot
            Grid litemGrid = new Grid();
            // Outer cell for one display body. IO devices put body n in column n - 1 of the single
            // content row; other pages put it in row n.
            litemGrid.VerticalAlignment = VerticalAlignment.Center;
            litemGrid.HorizontalAlignment = HorizontalAlignment.Center;
            if (CurrentStatusPage.IsIODevice)
            {
                litemGrid.SetValue(Grid.ColumnProperty, RowNum - 1);
                litemGrid.SetValue(Grid.RowProperty, 1);
            }
            else
            {
                litemGrid.SetValue(Grid.RowProperty, RowNum);
            }
            layoutRoot.Children.Add(litemGrid);
            litemGrid.Margin = new Thickness(60, 10, 60, 10);
            ScrollViewer litemScroller = new ScrollViewer();
            litemScroller.Margin = new Thickness(0, 0, 0, 0);
            litemScroller.VerticalAlignment = VerticalAlignment.Center;
            litemScroller.HorizontalAlignment = HorizontalAlignment.Center;
            litemScroller.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            // DisplayBodyHeader and IsHeaderOnTop are both indexed by RowNum - 1 and read
            // together, so when titles are supplied IsHeaderOnTop needs a bool entry for every
            // body. A null title gives the body one undivided row.
            if (CurrentStatusPage.DisplayBodyHeader != null)
            {
                string value = CurrentStatusPage.DisplayBodyHeader.GetValue(RowNum - 1) as string;
                bool isHeaderOnTop = (bool)CurrentStatusPage.IsHeaderOnTop.GetValue(RowNum - 1);
                if (value != null)
                {
                    TextBlock litemtxtBlock = new TextBlock() { Text = value };
                    SetLabelProperty(litemtxtBlock);
                    // The title takes a fixed 30-pixel row above or below the scroller, which
                    // fills the remaining star row.
                    if (isHeaderOnTop)
                    {
                        litemGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(30) });
                        litemGrid.RowDefinitions.Add(new RowDefinition());
                        litemtxtBlock.VerticalAlignment = VerticalAlignment.Top;
                        litemtxtBlock.SetValue(Grid.RowProperty, 0);
                        litemtxtBlock.RenderTransform = new TranslateTransform() { Y = 0 };
                        litemScroller.SetValue(Grid.RowProperty, 1);
                    }
                    else
                    {
                        litemGrid.RowDefinitions.Add(new RowDefinition());
                        litemGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(30) });
                        litemtxtBlock.VerticalAlignment = VerticalAlignment.Bottom;
                        litemtxtBlock.RenderTransform = new TranslateTransform() { Y = 0 };
                        litemtxtBlock.SetValue(Grid.RowProperty, 1);
                        litemScroller.SetValue(Grid.RowProperty, 0);
                    }
                    // Set after SetLabelProperty, which would otherwise leave the title at size
                    // 15.
                    litemtxtBlock.FontSize = 20;
                    litemtxtBlock.HorizontalAlignment = HorizontalAlignment.Center;
                    litemGrid.Children.Add(litemtxtBlock);
                }
                else
                {
                    litemGrid.RowDefinitions.Add(new RowDefinition());
                    litemScroller.SetValue(Grid.RowProperty, 0);
                }
            }
            else
            {
                litemGrid.RowDefinitions.Add(new RowDefinition());
                litemScroller.SetValue(Grid.RowProperty, 0);
            }
            litemScroller.BorderThickness = new Thickness(0);
            litemGrid.Children.Add(litemScroller);
            // Without a body brush, the scroller and its content are fully transparent but still
            // take part in layout.
            if (CurrentStatusPage.DisplayBodyBrush == null)
            {
                litemScroller.Opacity = 0;
            }
            Grid ldataGrid = new Grid();
            litemScroller.Content = ldataGrid;
            ldataGrid.HorizontalAlignment = HorizontalAlignment.Center;
            ldataGrid.ShowGridLines = false;
            ldataGrid.Margin = new Thickness(0, 0, 0, 0);
            ldataGrid.VerticalAlignment = VerticalAlignment.Center;
            ldataGrid.SetValue(Grid.RowProperty, RowNum);

            //add rectangle as background to the grid
            if (StatusPageProvider.GetInstance().IsDiscreteModule(CurrentStatusPage.HeaderText))
            {
                // Discrete modules, recognised by the page's header text, get numbered channel
                // cells instead of label and value pairs.
                HandleDigitalDisplay(RowNum, ldataGrid);
            }
            else
            {
                // Fill and border come from per-body brush arrays through GetBrush. The spans of
                // 100 let this background sit behind every cell HandleNormalDisplay adds
                // afterwards.
                Rectangle backGround = new Rectangle() { HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch };
                backGround.Fill = GetBrush(CurrentStatusPage.DisplayBodyBrush, RowNum - 1);
                backGround.Stroke = GetBrush(CurrentStatusPage.DisplayBodyBorderBrush, RowNum - 1);
                backGround.StrokeThickness = 0;
                backGround.RadiusX = 8;
                backGround.RadiusY = 8;
                backGround.SetValue(Grid.RowSpanProperty, 100);
                backGround.SetValue(Grid.ColumnSpanProperty, 100);
                ldataGrid.Children.Add(backGround);
                HandleNormalDisplay(RowNum, ldataGrid);
            }
        }


        /// <summary>
        /// Lays out numbered channels for a discrete module. Each display column gets a bordered
        /// cell grid of four equal sub-columns, with one star row per element of column 1. Channels
        /// are numbered from 1 continuously across all display columns, filling top to bottom and
        /// then left to right, until the count parsed from the first label of column 1 is reached.
        /// Example: 10 channels and 4 rows put 1-4 in sub-column 0, 5-8 in sub-column 1 and 9-10 in
        /// sub-column 2.
        /// </summary>
        private static void HandleDigitalDisplay(int RowNum, Grid currentGrid)
        {
            int numberOfColumns = CurrentStatusPage.NumOfColumnsInDisplayBody(RowNum);
            int rows = CurrentStatusPage.NumOfElementInColumn(1, RowNum);
            int channels;
            // If the first label does not parse as a number, channels stays 0 and no channel
            // labels are added.
            int.TryParse(CurrentStatusPage.Labels(1, RowNum).GetValue(0) as string, out channels);
            int channelsAdded = 1;
            for (int i = 0; i < numberOfColumns; i++)
            {
                // Each display column takes an equal share of the body's width.
                currentGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                Grid grdColumn = new Grid() { Margin = new Thickness(5, 0, 5, 0) };
                // The stroke uses only the first separator brush, so DisplayColumnSeparatorBrush
                // must be non-null and non-empty.
                Rectangle backGround = new Rectangle() { 
                    HorizontalAlignment = HorizontalAlignment.Stretch, 
                    VerticalAlignment = VerticalAlignment.Stretch, 
                    Fill = GetBrush(CurrentStatusPage.DisplayBodyBrush, RowNum - 1), 
                    Stroke = CurrentStatusPage.DisplayColumnSeparatorBrush.GetValue(0) as Brush, 
                    RadiusX = 8, 
                    RadiusY = 8 
                };
                backGround.SetValue(Grid.RowSpanProperty, 100);
                backGround.SetValue(Grid.ColumnSpanProperty, 100);
                grdColumn.Children.Add(backGround);
                currentGrid.Children.Add(grdColumn);
                grdColumn.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                grdColumn.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                grdColumn.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                grdColumn.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });

                // The row count comes from column 1 of the body for every display column, so all
                // cell grids have the same number of rows.
                for (int j = 0; j < rows; j++)
                {
                    grdColumn.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                }
                grdColumn.SetValue(Grid.ColumnProperty, i);

                // The counts are taken before the loops, so the Auto rows appended inside them do
                // not change how many positions get filled.
                int rowCount = grdColumn.RowDefinitions.Count;
                int colCount = grdColumn.ColumnDefinitions.Count;
                int columnAdded = 0;
                for (int j = 0; j < colCount; j++)
                {
                    bool isFirst = false;
                    // Once channelsAdded passes channels, the break ends this sub-column; later
                    // sub-columns and display columns then break at once and stay empty. A cell
                    // grid holds at most 4 × rows channels before the next display column
                    // continues the numbering; with 4 rows, channel 17 starts the second display
                    // column.
                    for (int k = 0; k < rowCount; k++)
                    {

                        if (channelsAdded > channels)
                        {
                            break;
                        }
                        RowDefinition rowDef = new RowDefinition() { Height = GridLength.Auto };
                        grdColumn.RowDefinitions.Add(rowDef);
                        // Every channel except the last gets a 2-pixel line along the bottom of
                        // its row, separating it from the next one.
                        if (channelsAdded != channels)
                        {
                            Rectangle rect = new Rectangle();
                            rect.Height = 2;
                            rect.Fill = CurrentStatusPage.DisplayColumnSeparatorBrush.GetValue(0) as Brush;
                            rect.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                            rect.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                            rect.SetValue(Grid.RowProperty, k);
                            rect.SetValue(Grid.ColumnSpanProperty, 100);
                            grdColumn.Children.Add(rect);
                        }
                        TextBlock textBlock = new TextBlock();
                        textBlock.Text = channelsAdded.ToString();
                        textBlock.SetValue(Grid.RowProperty, k);
                        textBlock.SetValue(Grid.ColumnProperty, j);
                        SetLabelProperty(textBlock);
                        textBlock.FontSize = 22;
                        channelsAdded++;
                        grdColumn.Children.Add(textBlock);
                        isFirst = true;
                        
                    }
                    // isFirst records that this sub-column received at least one channel; only
                    // such sub-columns count toward columnAdded.
                    if (isFirst)
                    {
                        columnAdded++;
                    }
                }

                // Vertical lines go on the right edge of every filled sub-column except the last.
                // Example: channels in sub-columns 0 to 2 give lines to the right of 0 and 1.
                for (int j = 0; j < columnAdded - 1; j++)
                {
                    Rectangle rect = new Rectangle();
                    rect.Width = 2;
                    rect.Fill = CurrentStatusPage.DisplayColumnSeparatorBrush.GetValue(0) as Brush;
                    rect.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                    rect.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    rect.SetValue(Grid.ColumnProperty, (j));
                    rect.SetValue(Grid.RowSpanProperty, 100);
                    grdColumn.Children.Add(rect);
                }
            }
        }


        /// <summary>
        /// Lays out one body's label and value grid. For each body column, Labels holds header
        /// captions first and then one label per data element; the caption count is labels.Length
        /// minus NumOfElementInColumn. Captions go across row 0. Each data label goes in the
        /// column's first grid column with a TextBox to its right, and extra TextBoxes sit under
        /// captions past the second. AddRows and AddColumns size the grid from the same counts.
        /// </summary>
        private static void HandleNormalDisplay(int RowNum, Grid currentGrid)
        {
            int totalColumns = GetNumberOfCols(RowNum);
            AddRows(currentGrid, RowNum);
            AddColumns(currentGrid, RowNum);
            int numberOfColumns = CurrentStatusPage.NumOfColumnsInDisplayBody(RowNum);
            int columnNumber = 0;
            for (int i = 0; i < numberOfColumns; i++)
            {
                int rows = CurrentStatusPage.NumOfElementInColumn(i + 1, RowNum);
                string[] labels = CurrentStatusPage.Labels(i + 1, RowNum);
                // Labels is expected to return at least as many entries as NumOfElementInColumn.
                // Example: 6 labels and 3 elements give 3 captions, at grid columns c, c+1 and
                // c+2.
                int paddingRow = labels.Length - rows;
                for (int j = 0; j < paddingRow; j++)
                {
                    // A 2-pixel line under the caption row is added once for each body column that
                    // has captions; its span of 100 crosses the whole grid.
                    if (j == 0)
                    {
                        Rectangle rect = new Rectangle();
                        rect.Fill = GetBrush(CurrentStatusPage.DisplayColumnSeparatorBrush, RowNum - 1);
                        rect.StrokeThickness = 0;
                        rect.Height = 2;
                        rect.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                        rect.Margin = new Thickness(0, 0, 0, 5);
                        rect.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                        rect.SetValue(Grid.ColumnSpanProperty, 100);
                        rect.SetValue(Grid.RowProperty, 0);
                        currentGrid.Children.Add(rect);
                    }
                    TextBlock tbx = new TextBlock();
                    tbx.Text = labels[j];
                    SetLabelProperty(tbx);
                    tbx.SetValue(Grid.RowProperty, 0);
                    tbx.SetValue(Grid.ColumnProperty, columnNumber + j);
                    currentGrid.Children.Add(tbx);

                }
                int elementsAdded = 0;
                // With captions, data starts in row 1 at label index paddingRow; without them, it
                // starts in row 0 at index 0.
                int rowAdded = paddingRow == 0 ? 0 : 1;
                int numElm = paddingRow == 0 ? 0 : paddingRow;
                while (elementsAdded < rows)
                {
                    TextBlock tbx = new TextBlock();
                    tbx.Text = labels[numElm];
                    SetLabelProperty(tbx);
                    tbx.SetValue(Grid.RowProperty, rowAdded);
                    tbx.SetValue(Grid.ColumnProperty, columnNumber);
                    CurrentStatusPage.SetTextProperty(tbx);
                    currentGrid.Children.Add(tbx);
                    TextBox tbx2 = new TextBox();
                    SetLabelProperty(tbx2);
                    tbx2.SetValue(Grid.RowProperty, rowAdded);
                    tbx2.SetValue(Grid.ColumnProperty, columnNumber + 1);
                    currentGrid.Children.Add(tbx2);
                    // Adds a TextBox under each caption beyond the second, so every caption column
                    // has an input in every data row. Example: 3 captions give TextBoxes at c+1
                    // and c+2.
                    for (int j = 2; j < paddingRow; j++)
                    {
                        tbx2 = new TextBox();
                        SetLabelProperty(tbx2);
                        tbx2.SetValue(Grid.RowProperty, rowAdded);
                        tbx2.SetValue(Grid.ColumnProperty, columnNumber + j);
                        currentGrid.Children.Add(tbx2);
                    }
                    elementsAdded++;
                    numElm++;
                    rowAdded++;
                }
                // Each body column uses two grid columns, or as many as it has captions when there
                // are more than two. GetNumberOfCols adds them up the same way, so the two must
                // stay in step.
                columnNumber += 2;
                if (paddingRow > 2)
                {
                    columnNumber += paddingRow - 2;
                }
                // A 2-pixel vertical line on the right edge of this column's last grid column
                // separates it from the next body column; the last column gets none.
                if (i != numberOfColumns - 1)
                {
                    Rectangle rect = new Rectangle();
                    rect.Fill = GetBrush(CurrentStatusPage.DisplayColumnSeparatorBrush, RowNum - 1);
                    rect.StrokeThickness = 0;
                    rect.Width = 2;
                    rect.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                    rect.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    rect.SetValue(Grid.ColumnProperty, columnNumber - 1);
                    rect.SetValue(Grid.RowSpanProperty, 100);
                    currentGrid.Children.Add(rect);
                }

            }
        }

        /// <summary>
        /// Applies the layout properties to the label
        /// e.g height ,width etc
        /// </summary>
        /// <param name="t">the textblock for which the properties will be applied</param>
        private static void SetLabelProperty(TextBlock t)
        {
            // Common label style: wrapped, left-aligned text of size 15 with 5-pixel side margins.
            // Callers that need another size set FontSize after this call. SetTextProperty runs
            // last so the page can apply its own text settings.
            t.TextWrapping = TextWrapping.Wrap;
            t.HorizontalAlignment = HorizontalAlignment.Stretch;
            t.VerticalAlignment = VerticalAlignment.Center;
            t.TextAlignment = TextAlignment.Left;
            t.FontSize = 15;
            t.Margin = new Thickness(5, 0, 5, 0);
            CurrentStatusPage.SetTextProperty(t);
        }

        /// <summary>
        /// Applies the layout properties to the textbox
        /// e.g height ,width etc
        /// </summary>
        /// <param name="t">the textbox for which the properties will be applied</param>
        private static void SetLabelProperty(TextBox t)
        {
            // Value boxes get a fixed width of 100 and stretch to fill their row's height. Unlike
            // the TextBlock overload, this one does not call SetTextProperty.
            t.TextWrapping = TextWrapping.Wrap;
            t.HorizontalAlignment = HorizontalAlignment.Stretch;
            t.VerticalAlignment = VerticalAlignment.Stretch;
            t.Width = 100;
            t.TextAlignment = TextAlignment.Left;
            t.Margin = new Thickness(15, 2, 20, 2);

        }

        /// <summary>
        /// adds the grid columns to the grid
        /// </summary>
        /// <param name="currentGrid">The grid in which the columns will be added</param>
        /// <param name="RowNum">the row number related to the grid</param>
        private static void AddColumns(Grid currentGrid, int RowNum)
        {
            // Adds one equal star column for each grid column counted by GetNumberOfCols.
            int totalColumns = GetNumberOfCols(RowNum);
            for (int i = 0; i < totalColumns; i++)
            {
                currentGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            }
        }

        /// <summary>
        /// Returns the number of grid columns for a particular grid row
        /// </summary>
        /// <param name="RowNum">the grid row for which the number of columns will be returned</param>
        /// <returns></returns>
        private static int GetNumberOfCols(int RowNum)
        {
            int numberOfColumns = CurrentStatusPage.NumOfColumnsInDisplayBody(RowNum);
            int totalColumns = 0;
            for (int i = 0; i < numberOfColumns; i++)
            {

                // Two grid columns per body column, plus one for each caption beyond the second.
                // Example: 6 labels and 3 elements give 3 captions and 3 columns; 4 labels and 3
                // elements give 2.
                totalColumns += 2;
                int paddingRow = CurrentStatusPage.Labels(i + 1, RowNum).GetLength(0) - CurrentStatusPage.NumOfElementInColumn(i + 1, RowNum);
                if (paddingRow > 2)
                {
                    totalColumns += paddingRow - 2;
                }
            }
            return totalColumns;
        }


        /// <summary>
        /// Adds the rows to a grid according to its number
        /// </summary>
        /// <param name="grd">The Grid in which the rows are going to be added</param>
        /// <param name="RowNum">The number of the grid</param>
        private static void AddRows(Grid grd, int RowNum)
        {
            bool isHeaderVisible = false;
            int numberOfColumns = CurrentStatusPage.NumOfColumnsInDisplayBody(RowNum);
            int totalRows = GetMaxNumberOfRows(numberOfColumns, RowNum, ref isHeaderVisible);
            for (int i = 0; i < totalRows; i++)
            {
                // Row 0 is a fixed 40 pixels when any column has captions; all other rows share
                // the remaining height equally.
                if (i == 0 && isHeaderVisible != false)
                {
                    grd.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(40) });
                }
                else
                {
                    grd.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                }
            }
        }


        /// <summary>
        /// Gets the maximum number of rows in a grid.From all the columns it gets the column which has more rows than othes
        /// </summary>
        /// <param name="numOfCols">Number of columns in the grid</param>
        /// <param name="RowNum">the grid for which the max number of rows will be returned</param>
        /// <param name="isHeaderVisible">To determine whether the header row is present</param>
        /// <returns>maximum number of rows in a grid</returns>
        private static int GetMaxNumberOfRows(int numOfCols, int RowNum, ref bool isHeaderVisible)
        {
            int maxRows = 0;
            for (int i = 0; i < numOfCols; i++)
            {
                int totalRow = 0;
                int headerRow = CurrentStatusPage.Labels(i + 1, RowNum).GetLength(0);
                int dataRow = CurrentStatusPage.NumOfElementInColumn(i + 1, RowNum);
                // A column with more labels than elements has a caption row, so it needs one extra
                // grid row. Example: 5 labels with 3 elements need 4 rows, and 4 labels with 4
                // elements also need 4; the maximum, 4, is returned and isHeaderVisible is set.
                // The flag is only ever set to true here, so the caller must start it at false.
                if (headerRow > dataRow)
                {
                    isHeaderVisible = true;
                    totalRow = dataRow + 1;
                }
                else
                {
                    totalRow = dataRow;
                }

                if (maxRows < totalRow)
                {
                    maxRows = totalRow;
                }
            }
            return maxRows;
        }


        /// <summary>
        /// Gets the required brush for the background and border of a viewer 
        /// </summary>
        /// <param name="brush">The brush from which the actual brush either for backgroud or the border will be extracted</param>
        /// <param name="index">index for the brush</param>
        /// <returns></returns>
        private static Brush GetBrush(Brush[] brush, int index)
        {
            if (brush != null)
            {
                // A single-element array supplies the same brush for every index. Otherwise the
                // index selects a brush, and a null array or an index past the end yields a new
                // SolidColorBrush with its default color. Example: three brushes and index 4 give
                // the default brush.
                if (brush.GetLength(0) == 1)
                {
                    return brush.GetValue(0) as Brush;
                }
                if (index < brush.GetLength(0))
                {
                    return brush.GetValue(index) as Brush;
                }
                return new SolidColorBrush();
            }
            return new SolidColorBrush();
        }

        /// <summary>
        /// Shows the maximum or minimum button inside the popup
        /// </summary>
        /// <param name="sender">FrameWorkElement sender who raise the event</param>
        /// <param name="e">Event Arg</param>
        private static void MaximizeButton_Click(object sender, RoutedEventArgs e)
        {
            // The button's parent is the layout grid and the grid's parent is the page control, so
            // this finds the page only when that control itself implements IStatusPage. The static
            // IsInFullScreenMode flag, not the page's own flag, decides which way to switch.
            IStatusPage statusPage = ((((FrameworkElement)sender).Parent as FrameworkElement).Parent as IStatusPage);
            if (IsInFullScreenMode == false)
            {
                ChangeToFullScreenMode(statusPage);
            }
            else
            {
                ChangeToPopUpScreen(statusPage);
            }

        }

        /// <summary>
        /// Converts the size of a statuspage from popup mode to full-screen,
        /// </summary>
        /// <param name="statusPage"> The IStatusPage instance which will be maximized to full-screen</param>
        internal static void ChangeToFullScreenMode(IStatusPage statusPage)
        {
            // Stretching the page lets it fill its parent once scaled, while the content grid
            // stays centred inside it.
            CurrentStatusPage.Statuspage.HorizontalAlignment = HorizontalAlignment.Stretch;
            CurrentStatusPage.Statuspage.VerticalAlignment = VerticalAlignment.Stretch;
            (CurrentStatusPage.Statuspage.Content as FrameworkElement).HorizontalAlignment = HorizontalAlignment.Center;
            (CurrentStatusPage.Statuspage.Content as FrameworkElement).VerticalAlignment = VerticalAlignment.Center;
            Size maximumSize = new Size((statusPage.Statuspage.Parent as FrameworkElement).ActualWidth, (statusPage.Statuspage.Parent as FrameworkElement).ActualHeight);
            statusPage.FullScreenButton.SetValue(ToolTipService.ToolTipProperty, "Restore");
            InitialScale = new Size((((((statusPage.Statuspage.RenderTransform as TransformGroup).Children[0]) as ScaleTransform).ScaleX)), (((((statusPage.Statuspage.RenderTransform as TransformGroup).Children[0]) as ScaleTransform).ScaleY)));
            // The target scale is the parent's size divided by the page's current laid-out size,
            // per axis. Example: a 1200×800 parent and a 600×400 page give a target of 2, and from
            // 0.8 each of the three steps adds 0.4.
            FinalScale = new Size(maximumSize.Width / (statusPage.Statuspage.ActualWidth), maximumSize.Height / (statusPage.Statuspage.ActualHeight));
            HIncrement = (FinalScale.Height - InitialScale.Height) / Iteration;
            WIncrement = (FinalScale.Width - InitialScale.Width) / Iteration;
            ScaleYDone = ScaleXDone = false;
            // Stopping before starting restarts the animation from the current scale, even if an
            // earlier one was still running.
            statusPage.Timer.Stop();
            statusPage.Timer.Start();
            statusPage.IsInFullScreenMode = true;
            statusPage.IsCollapsed = false;
            statusPage.FullScreenButton.ContentTemplate = Quantum.Resources.CommonResourceLoader.Dictionary["RestoreButtonTemplate"] as DataTemplate;
            IsInFullScreenMode = true;
            // Clicks elsewhere stay blocked through GlobalStatusInfo while the page is shown; in
            // this class only ResetScale sets the flag back to true.
            PELNETEC.EvdaZa.Common.GlobalStatusInfo.IsClickAllowed = false;
        }



        /// <summary>
        /// Sets the size back to its popup state
        /// </summary>
        ///<param name="statusPage"> the IStatusPage instance whose size needs to be back set</param>
        internal static void ChangeToPopUpScreen(IStatusPage statusPage)
        {
            //if any of the popup is opened then closethat first.
            if (CurrentStatusPage != statusPage)
            {
                // Switching to another page first hides the one currently shown. The ResetScale
                // call inside the close path acts only while a page is open.
                CloseButton_Click(null, null);
            }
            //set alignment properties
            CurrentStatusPage.Statuspage.HorizontalAlignment = HorizontalAlignment.Center;
            CurrentStatusPage.Statuspage.VerticalAlignment = VerticalAlignment.Center;
            (CurrentStatusPage.Statuspage.Content as FrameworkElement).HorizontalAlignment = HorizontalAlignment.Center;
            (CurrentStatusPage.Statuspage.Content as FrameworkElement).VerticalAlignment = VerticalAlignment.Center;
            // Continues only for pages whose layout was built, since InitializeLayout sets
            // FullScreenButton. It then either opens a closed page or restores a full-screen one;
            // a page already open in popup mode is left as it is.
            if (statusPage.FullScreenButton != null)
            {
                //if not in full-screen mode then return, else make it popup mode first
                if (IsOpened == false || (IsOpened == true && IsInFullScreenMode == true))
                {
                    // This is where a page becomes the open one; CreateStatusPage only builds it.
                    CurrentStatusPage = statusPage;
                    IsOpened = true;
                    // ResetScale marks a hidden page as collapsed, so reopening it asks the page
                    // to refill its data.
                    if (statusPage.IsCollapsed)
                    {
                        statusPage.IsCollapsed = false;
                        statusPage.FillStatusData();                        
                    }
                    statusPage.IsCollapsed = false;
                    statusPage.FullScreenButton.SetValue(ToolTipService.ToolTipProperty, "Maximize");
                    IsInFullScreenMode = false;
                    InitialScale = new Size((((((statusPage.Statuspage.RenderTransform as TransformGroup).Children[0]) as ScaleTransform).ScaleX)), (((((statusPage.Statuspage.RenderTransform as TransformGroup).Children[0]) as ScaleTransform).ScaleY)));
                    // Popup mode always targets 80% scale. Example: opening from 0 steps by about
                    // 0.2667, to 0.2667, 0.5333 and 0.8; restoring from 2 steps by -0.4.
                    FinalScale = new Size(.8, .8);
                    HIncrement = (FinalScale.Height - InitialScale.Height) / Iteration;
                    WIncrement = (FinalScale.Width - InitialScale.Width) / Iteration;
                    ScaleYDone = ScaleXDone = false;
                    statusPage.Timer.Stop();
                    statusPage.Timer.Start();
                    statusPage.FullScreenButton.ContentTemplate = Quantum.Resources.CommonResourceLoader.Dictionary["MaximizeButtonTemplate"] as DataTemplate;
                    PELNETEC.EvdaZa.Common.GlobalStatusInfo.IsClickAllowed = false;
                }
            }
        }

        /// <summary>
        /// Other handlers also call this directly with null arguments; neither argument is read. It
        /// stops any running animation and hides the current page through ResetScale.
        /// </summary>
        internal static void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            if (CurrentStatusPage != null)
            {
                CurrentStatusPage.Timer.Stop();
                ResetScale(CurrentStatusPage);
            }
        }

        /// <summary>
        /// Sets up closing behaviour. A click on the parent panel, or Escape, closes the page,
        /// while the page's own handlers mark its presses and releases handled so they never reach
        /// the parent. The page's Parent must be a Panel.
        /// </summary>
        internal static void SetMouseEvents(IStatusPage statusPage)
        {
            (statusPage.Statuspage.Parent as Panel).MouseLeftButtonDown += StatusPageParent_MouseLeftButtonDown;
            (statusPage.Statuspage.Parent as Panel).KeyUp += StatusPage_KeyUp;            
            statusPage.Statuspage.MouseLeftButtonDown += StatusPage_MouseLeftButtonDown;
            statusPage.Statuspage.MouseLeftButtonUp += StatusPage_MouseLeftButtonUp;
        }

        static void StatusPage_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape hides the current page; ResetScale ignores the key if no page is open.
            if (e.Key == Key.Escape && CurrentStatusPage != null)
            {
                ResetScale(CurrentStatusPage);
            }
        }

        internal static void ResetScale(IStatusPage statusPage)
        {
            // Acts only on the page that is open; any other page, or a closed state, is ignored.
            if (IsOpened == true && CurrentStatusPage == statusPage)
            {
                // Scale 0 hides the page, and zero translation puts it back in the centre for its
                // next opening.
                CurrentStatusPage.Timer.Stop();
                ((((CurrentStatusPage.Statuspage.RenderTransform as TransformGroup).Children[0]) as ScaleTransform).ScaleX) = 0;
                ((((CurrentStatusPage.Statuspage.RenderTransform as TransformGroup).Children[0]) as ScaleTransform).ScaleY) = 0;
                ((((CurrentStatusPage.Statuspage.RenderTransform as TransformGroup).Children[1]) as TranslateTransform).X) = 0;
                ((((CurrentStatusPage.Statuspage.RenderTransform as TransformGroup).Children[1]) as TranslateTransform).Y) = 0;
                IsOpened = false;
                // Marks the page collapsed so ChangeToPopUpScreen refills its data next time, and
                // returns the maximize button to its popup look.
                CurrentStatusPage.IsCollapsed = true;
                CurrentStatusPage.IsInFullScreenMode = false;
                CurrentStatusPage.FullScreenButton.ContentTemplate = Quantum.Resources.CommonResourceLoader.Dictionary["MaximizeButtonTemplate"] as DataTemplate;
                CurrentStatusPage.FullScreenButton.SetValue(ToolTipService.ToolTipProperty, "Maximize");
                PELNETEC.EvdaZa.Common.GlobalStatusInfo.IsClickAllowed = true;
            }
        }

        /// <summary>
        /// Captures the mouse and marks the press handled, so it never bubbles to the parent
        /// panel's close handler.
        /// </summary>
        static void StatusPage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            (sender as FrameworkElement).CaptureMouse();
            e.Handled = true;
        }

        static void StatusPageParent_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (CurrentStatusPage != null)
            {
                // A non-zero ScaleX means the page is visible, so a click on the parent panel
                // outside it closes the page.
                if (((((CurrentStatusPage.Statuspage.RenderTransform as TransformGroup).Children[0]) as ScaleTransform).ScaleX) != 0)
                {
                    CloseButton_Click(null, null);
                }
            }
        }

        static void StatusPage_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Marking the release handled keeps it from bubbling to the parent panel.
            e.Handled = true;
        }
        #region Animation

        private static void InitializeTimers()
        {
            // A new animation timer is created and stored on the page each time the page is built.
            // Its 1 ms interval asks for ticks as often as the dispatcher allows, so the three
            // steps pass almost at once.
            CurrentStatusPage.Timer = new DispatcherTimer();
            CurrentStatusPage.Timer.Tick+=new EventHandler(Timer_Tick);
            CurrentStatusPage.Timer.Interval = new TimeSpan(0,0,0,0,1);
            CommunicationTimer = new DispatcherTimer();
            CommunicationTimer.Tick+=new EventHandler(CommunicationTimer_Tick);
            CommunicationTimer.Interval = new TimeSpan(0, 0, 0, 1, 0);
        }

        private static void CommunicationTimer_Tick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// starts an animation from popup mode to fullscreen and vice-versa
        /// </summary>
        private static void Timer_Tick(object sender, EventArgs e)
        {
            // Reads the scale of CurrentStatusPage rather than of the timer's own page, so the
            // page being animated must be the current one.
            ScaleTransform trnsfrm = (((CurrentStatusPage.Statuspage.RenderTransform as TransformGroup).Children[0]) as ScaleTransform);
            // Both axes at their target means the animation is over.
            if (ScaleXDone && ScaleYDone)
            {
                (sender as DispatcherTimer).Stop();
                return;
            }
            if (ScaleXDone == false)
            {
                if (InitialScale.Width < FinalScale.Width)
                {
                    if (trnsfrm.ScaleX >= FinalScale.Width)
                    {
                        ScaleXDone = true;
                    }
                    else
                    {
                        // When growing, the step is the smaller of WIncrement and the remaining
                        // distance, so the last step lands exactly on the target instead of
                        // overshooting. Example: at 0.5333 with target 0.8, the remaining 0.2667
                        // is used.
                        trnsfrm.ScaleX += ((WIncrement) < (FinalScale.Width - trnsfrm.ScaleX)) ? (WIncrement) : (FinalScale.Width - trnsfrm.ScaleX);
                    }
                }
                else
                {
                    // When shrinking, reaching the target on ScaleX stops the timer, so no later
                    // ticks adjust either axis.
                    if (trnsfrm.ScaleX <= FinalScale.Width)
                    {
                        (sender as DispatcherTimer).Stop();
                    }
                    else
                    {
                        // Both values are negative here, so taking the larger picks the one closer
                        // to zero and clamps the last step. Example: at 1.2 with target 0.8 and
                        // step -0.4, the step used is -0.4, giving exactly 0.8.
                        trnsfrm.ScaleX += ((WIncrement) > (FinalScale.Width - trnsfrm.ScaleX)) ? (WIncrement) : (FinalScale.Width - trnsfrm.ScaleX);
                    }
                }
            }
            if (ScaleYDone == false)
            {
                if (InitialScale.Height < FinalScale.Height)
                {
                    // When ScaleY reaches its target the method returns; the next tick sees both
                    // axes done and stops the timer.
                    if (trnsfrm.ScaleY >= FinalScale.Height)
                    {
                        ScaleYDone = true;
                        return;
                    }
                    trnsfrm.ScaleY += ((HIncrement) < (FinalScale.Height - trnsfrm.ScaleY)) ? (HIncrement) : (FinalScale.Height - trnsfrm.ScaleY);
                }
                else
                {
                    if (trnsfrm.ScaleY <= FinalScale.Height)
                    {
                        (sender as DispatcherTimer).Stop();
                        return;
                    }
                    trnsfrm.ScaleY += ((HIncrement) > (FinalScale.Height - trnsfrm.ScaleY)) ? (HIncrement) : (FinalScale.Height - trnsfrm.ScaleY);
                }
            }
        }
        
        
        private static void StartTimer(IStatusPage statusPage)
        {
            // Makes the page current before restarting its timer, because Timer_Tick animates
            // CurrentStatusPage.
            CurrentStatusPage = statusPage;
            if (CurrentStatusPage.Timer.IsEnabled)
            {
                CurrentStatusPage.Timer.Stop();
            }
            CurrentStatusPage.Timer.Start();
        }
        #endregion

        /// <summary>
        /// updates the textblock value in running mode
        /// </summary>
        internal static void UpdateValues(int rownum,int colnum,string[] values)
        {
        }
    }
}
