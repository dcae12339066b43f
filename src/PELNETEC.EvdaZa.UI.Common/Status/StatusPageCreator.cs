/*
 * Builds and runs one floating status panel on the Silverlight UI. CreateStatusPage fills an
 * IStatusPage control with a header (title, close and maximize buttons) and a scrollable body
 * whose layout depends on the device type and on the page's label and column counts, then leaves
 * the panel scaled to zero. ChangeToPopUpScreen and ChangeToFullScreenMode animate its
 * ScaleTransform through a DispatcherTimer that TimerTick steps forward. ResetScale, the close
 * button, Escape and clicks on the parent panel collapse it again. All state is static and shared,
 * so every handler acts on CurrentStatusPage alone.
 */
namespace PELNETEC.EvdaZa.UI.Common.Status
{
    #region USING DIRECTIVES

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Windows.Threading;
    using PELNETEC.EvdaZa.Common;
    using PELNETEC.EvdaZa.Resources.Common;
    using PELNETEC.EvdaZa.UI.Common.Resources;
    using PELNETEC.EvdaZa.UIAbstraction;

    #endregion USING DIRECTIVES

    /// <summary>
    /// Static class, so the drag positions, scale targets, increments and mode flags are shared by
    /// every status page. They always describe whichever page is CurrentStatusPage, and only one
    /// panel can be built, dragged or animated at a time.
    /// </summary>
    public static class StatusPageCreator
    {
        /// <summary>
        /// Identifies whether the drag is happening or not
        /// </summary>
        private static bool _isMoving = false;

        /// <summary>
        /// The start position of the drag
        /// </summary>
        private static Point _startPosition = new Point();

        /// <summary>
        /// This point contain the final current position of the mouse 
        /// </summary>
        private static Point _curPosition = new Point();

        /// <summary>
        /// Gets or sets the reference position.
        /// </summary>
        /// <value>The reference position.</value>
        private static Point _referencePosition = new Point();

        /// <summary>
        /// Gets or sets a value indicating whether ScaleXDone or not
        /// </summary>
        /// <value>The Iteration</value>
        private static bool ScaleXDone { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether ScaleYDone or not
        /// </summary>
        /// <value>The Iteration</value>
        private static bool ScaleYDone { get; set; }

        /// <summary>
        /// Gets or sets the Iteration.
        /// </summary>
        /// <value>The Iteration.</value>
        private static int Iteration { get; set; }

        /// <summary>
        /// Gets or sets the initial scale.
        /// </summary>
        /// <value>The initial scale.</value>
        private static Size InitialScale { get; set; }

        /// <summary>
        /// Gets or sets the final scale. 
        /// </summary>
        /// <value>The final scale.</value>
        private static Size FinalScale { get; set; }

        /// <summary>
        /// Gets or sets the W increment.
        /// </summary>
        /// <value>The W increment.</value>
        private static double WIncrement { get; set; }

        /// <summary>
        /// Gets or sets the H increment.
        /// </summary>
        /// <value>The H increment.</value>
        private static double HIncrement { get; set; }

        /// <summary>
        /// stores the current status page
        /// </summary>
        private static IStatusPage CurrentStatusPage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the status page is opened.
        /// </summary>
        /// <value><c>true</c> if the status page is opened; otherwise, <c>false</c>.</value>
        public static bool IsOpened { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is in full screen mode.
        /// </summary>
        /// <value><c>true</c> if this instance is in full screen mode; otherwise, <c>false</c>.</value>
        private static bool IsInFullScreenMode { get; set; }

        /// <summary>
        /// Initializes static members of the <see cref="StatusPageCreator"/> class.
        /// </summary>
        static StatusPageCreator()
        {
            // IsOpened starts false so the first CreateStatusPage call builds. Iteration 3 splits
            // each animation into three equal steps, and TimerTick needs one more tick per axis to
            // see that the target was reached.
            IsOpened = false;
            IsInFullScreenMode = false;
            Iteration = 3;
        }

        /// <summary>
        /// Creates the status page.
        /// </summary>
        /// <param name="statusPage">The status page.</param>
        public static void CreateStatusPage(IStatusPage statusPage)
        {
            // While a page is open, further build requests do nothing, so the open page keeps its
            // content and timer. Only ResetScale sets IsOpened back to false and lets a new build
            // through.
            if (IsOpened)
            {
                return;
            }

            // The timer, close, maximize and layout helpers all read this static rather than a
            // parameter, so it must be set before CreateRows, InitializeLayout and
            // InitializeTimers run below.
            CurrentStatusPage = statusPage;

            // Status Page manager
            // Attach Mouse Up, Mouse Down event to be able to Drag it.
            statusPage.Statuspage.MouseMove -= StatuspageMouseMove;
            // Each handler is removed before it is added, so building the same control again
            // leaves exactly one subscription per mouse event instead of stacking them.
            statusPage.Statuspage.MouseMove += StatuspageMouseMove;
            statusPage.Statuspage.MouseLeftButtonDown -= StatuspageMouseLeftButtonDown;
            statusPage.Statuspage.MouseLeftButtonDown += StatuspageMouseLeftButtonDown;
            statusPage.Statuspage.MouseLeftButtonUp -= StatuspageMouseLeftButtonUp;
            statusPage.Statuspage.MouseLeftButtonUp += StatuspageMouseLeftButtonUp;

            ////StatusPage manager  
            statusPage.Statuspage.SetValue(Canvas.ZIndexProperty, 100);
            statusPage.Statuspage.HorizontalAlignment = HorizontalAlignment.Stretch;
            statusPage.Statuspage.VerticalAlignment = VerticalAlignment.Stretch;

            // With the origin at the centre, the scale animation grows and shrinks the panel
            // around its middle rather than from its top-left corner.
            statusPage.Statuspage.RenderTransformOrigin = new Point(0.5, 0.5);

            // The order inside this group matters. Children[0] must be the ScaleTransform and
            // Children[1] the TranslateTransform, because the drag handler, TimerTick,
            // ChangeToPopUpScreen and ResetScale all reach them by index and cast them.
            statusPage.Statuspage.RenderTransform = new TransformGroup
            {
                Children = new TransformCollection
                {
                    new ScaleTransform
                    {
                        // Starting at scale 0 keeps the freshly built page invisible.
                        // ChangeToPopUpScreen later reads this 0 as InitialScale and animates up
                        // toward 0.8.
                        ScaleX = 0,
                        ScaleY = 0
                    },
                    new TranslateTransform()
                }
            };
            // Row 0 (star) receives the header grid and row 1 (Auto) the scroll viewer. The
            // background rectangle added below spans both rows.
            Grid bodyRoot = new Grid();
            bodyRoot.RowDefinitions.Add(new RowDefinition());
            bodyRoot.RowDefinitions.Add(new RowDefinition
            {
                Height = GridLength.Auto
            });

            bodyRoot.HorizontalAlignment = HorizontalAlignment.Stretch;
            bodyRoot.VerticalAlignment = VerticalAlignment.Stretch;

            // Background Brush
            Rectangle rect = new Rectangle
            {
                Opacity = 0.8,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                RadiusX = 10,
                RadiusY = 10
            };
            // Spans larger than the grid's row and column counts are clamped by the Grid. The
            // rounded background therefore covers the whole body, behind both header and content.
            rect.SetValue(Grid.RowSpanProperty, 10);
            rect.SetValue(Grid.ColumnSpanProperty, 10);
            // Diagnostic pages and other pages take different background brushes from the shared
            // resource dictionary. The as-cast leaves Fill null when the entry is not a Brush.
            if (statusPage.IsDianostic)
            {
                rect.Fill = CommonResourceLoader.Dictionary["StatusPageBackground"] as Brush;
            }
            else
            {
                rect.Fill = CommonResourceLoader.Dictionary["StatusPageBackground1"] as Brush;
            }

            bodyRoot.Children.Add(rect);
            // bodyRoot becomes the control's Content. MaximizeButtonClick relies on this nesting
            // when it walks from the button up to the page control.
            statusPage.Statuspage.Content = bodyRoot;

            // The header is a fixed 50-pixel grid with three equal columns. The title and both
            // buttons span all of them, so the columns only split the width evenly.
            Grid headerRoot = new Grid
            {
                Height = 50
            };
            headerRoot.RowDefinitions.Add(new RowDefinition());
            headerRoot.ColumnDefinitions.Add(new ColumnDefinition());
            headerRoot.ColumnDefinitions.Add(new ColumnDefinition());
            headerRoot.ColumnDefinitions.Add(new ColumnDefinition());

            #region STATUSPAGE HEADER LABEL
            headerRoot.SetValue(Grid.RowProperty, 0);
            TextBlock statusPageHeaderLabel = new TextBlock()
            {
                TextWrapping = TextWrapping.Wrap,
                TextAlignment = TextAlignment.Center,
                VerticalAlignment = VerticalAlignment.Stretch,
                HorizontalAlignment = HorizontalAlignment.Center,
                FontSize = SetLabelFontSize(20),
                Margin = new Thickness(80, 10, 80, 0),
                FontWeight = FontWeights.Bold,
                Foreground = CommonResourceLoader.Dictionary["StatusPageHeaderTextBrush"] as Brush,
                Text = CurrentStatusPage.HeaderText
            };
            statusPageHeaderLabel.SetValue(Grid.RowProperty, 0);
            statusPageHeaderLabel.SetValue(Grid.ColumnProperty, 0);
            // ColumnSpan 10 is clamped to the three header columns, so the title is centred across
            // the full header. The 80-pixel side margins keep the wrapped text clear of the
            // right-aligned buttons.
            statusPageHeaderLabel.SetValue(Grid.ColumnSpanProperty, 10);
            headerRoot.Children.Add(statusPageHeaderLabel);
            #endregion
            #region STATUSPAGE CLOSE BUTTON
            Button statuspageClosebutton = new Button()
            {
                Margin = new Thickness(0, 3, 0, 0),
                VerticalAlignment = VerticalAlignment.Top,
                HorizontalAlignment = HorizontalAlignment.Right,
                ContentTemplate = CommonResourceLoader.Dictionary["CloseButtonTemplate"] as DataTemplate
            };

            // The close tooltip text comes from the language dictionary. The maximize tooltip
            // below starts as a literal, and ChangeToPopUpScreen later replaces it with the
            // localised Maximize entry.
            ToolTipService.SetToolTip(
                statuspageClosebutton,
                DiagnosticsResource.CreateToolTip(
                LanguageSpecificResourceLoader.Dictionary["Close"].ToString(),
                null));
            // Closing goes through CloseButtonClick, which stops the timer and then collapses the
            // page only when it is the current, open one.
            statuspageClosebutton.Click += CloseButtonClick;
            statuspageClosebutton.SetValue(Grid.ColumnSpanProperty, 10);
            headerRoot.Children.Add(statuspageClosebutton);
            #endregion
            #region STATUSPAGE MAXIMIZE BUTTON
            // Both buttons are aligned right at the top. The 30-pixel right margin puts this one
            // just left of the close button, which sits at the right edge.
            Button maximizeButton = new Button
            {
                ContentTemplate = CommonResourceLoader.Dictionary["MaximizeButtonTemplate"] as DataTemplate,
                Margin = new Thickness(10, 3, 30, 0),
                VerticalAlignment = VerticalAlignment.Top,
                HorizontalAlignment = HorizontalAlignment.Right
            };
            maximizeButton.SetValue(Grid.ColumnSpanProperty, 10);
            maximizeButton.Click += MaximizeButtonClick;
            maximizeButton.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip("Maximize", null));
            headerRoot.Children.Add(maximizeButton);

            bodyRoot.Children.Add(headerRoot);
            #endregion

            // The button is stored on the page so ChangeToPopUpScreen, ChangeToFullScreenMode and
            // ResetScale can swap its template and tooltip. ChangeToPopUpScreen returns early
            // while this is still null.
            CurrentStatusPage.FullScreenButton = maximizeButton;

            #region BODY
            ScrollViewer scroll = new ScrollViewer
            {
                VerticalAlignment = VerticalAlignment.Stretch,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                BorderThickness = new Thickness(0)
            };

            scroll.SetValue(Grid.RowProperty, 1);
            // The application root must be a FrameworkElement. The scroll area is capped at the
            // root height divided by 1.2; for example, a root 960 pixels high gives a MaxHeight of
            // 800, and taller content scrolls.
            double height = (Application.Current.RootVisual as FrameworkElement).ActualHeight;
            scroll.MaxHeight = height / 1.2;

            Grid layoutRoot = new Grid();
            scroll.Content = layoutRoot;
            bodyRoot.Children.Add(scroll);
            // Diagnostic pages get generated rows and per-body label layouts. Other pages show
            // whatever element the page control holds in its Tag, which requires the page object
            // itself to be a FrameworkElement.
            if (CurrentStatusPage.IsDianostic)
            {
                CreateRows(layoutRoot);
                InitializeLayout(layoutRoot);
            }
            else
            {
                // Non-diagnostic pages skip InitializeLayout, so the full-screen flag is cleared
                // here instead.
                CurrentStatusPage.IsInFullScreenMode = false;
                layoutRoot.Children.Add(((FrameworkElement)CurrentStatusPage).Tag as FrameworkElement);
            }

            // A new timer is created on every build and stored on the page. It only starts when
            // ChangeToPopUpScreen or ChangeToFullScreenMode restarts it.
            InitializeTimers();
            #endregion
        }

        /// <summary>
        /// Stops dragging when LeftMouse Button is released
        /// </summary>
        /// <param name="sender">The user actually released his finger from the mouse</param>
        /// <param name="e">The corresponding MouseButton Event</param>
        public static void StatuspageMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Ends the drag begun in StatuspageMouseLeftButtonDown and releases the mouse capture
            // taken there, so other elements receive mouse input again.
            _isMoving = false;
            (sender as FrameworkElement).ReleaseMouseCapture();
        }

        /// <summary>
        /// Starts dragging when LeftMouse button is pressed
        /// </summary>
        /// <param name="sender">The user has pressed his leftbutton on the mouse</param>
        /// <param name="e">The corresponding MouseButton Event</param>
        public static void StatuspageMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _isMoving = true;
            (sender as FrameworkElement).CaptureMouse();
            // Both positions start at the press point, so the first MouseMove measures travel from
            // here. The sender must be a UserControl, because the position is taken in its
            // parent's coordinates, the same space the move handler uses.
            _startPosition = _curPosition = e.GetPosition((sender as UserControl).Parent as UIElement);
            // Marking the press handled keeps it from bubbling to the parent panel, whose handler
            // from SetMouseEvents would otherwise close the page on the same click.
            e.Handled = true;
        }

        /// <summary>
        /// Called when [Mouse move].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        public static void StatuspageMouseMove(object sender, MouseEventArgs e)
        {
            // Moves happen only between a left-button press and release on the panel. Ordinary
            // hovering is ignored.
            if (!_isMoving)
            {
                return;
            }

            // The position is read in the parent's coordinates, the space used at press time, so
            // the difference is the real pointer travel and not affected by the panel moving under
            // the pointer.
            _referencePosition = e.GetPosition((sender as UserControl).Parent as UIElement);
            _curPosition = _referencePosition;

            // The pointer delta is multiplied by the current scale. For example, a 10-pixel move
            // at ScaleX 0.8 shifts TranslateX by 8; at scale 1 the shift equals the pointer move.
            double scaleX = (((sender as FrameworkElement).RenderTransform as TransformGroup).Children[0] as ScaleTransform).ScaleX;
            double scaleY = (((sender as FrameworkElement).RenderTransform as TransformGroup).Children[0] as ScaleTransform).ScaleY;

            (((sender as FrameworkElement).RenderTransform as TransformGroup).Children[1] as TranslateTransform).X += (_curPosition.X - _startPosition.X) * scaleX;
            (((sender as FrameworkElement).RenderTransform as TransformGroup).Children[1] as TranslateTransform).Y += (_curPosition.Y - _startPosition.Y) * scaleY;

            // Moving the start to the current point means each event adds only the travel since
            // the previous event. Without it the offset would be added again on every move and the
            // panel would run away from the pointer.
            _startPosition = _curPosition;
        }

        /// <summary>
        /// Creates the rows.
        /// </summary>
        /// <param name="layoutRoot">The layout root.</param>
        private static void CreateRows(Grid layoutRoot)
        {
            // Builds the outer rows of the scroll content: an Auto row 0 first, then rows or
            // columns for the bodies, then a fixed 20-pixel gap at the bottom.
            RowDefinition bodyRowDefinition = new RowDefinition
            {
                Height = new GridLength(1, GridUnitType.Auto)
            };
            layoutRoot.RowDefinitions.Add(bodyRowDefinition);

            int numOfDisplayBody = CurrentStatusPage.NumOfDisplayBody;
            int[] numOfRowsInDisplayBody = new int[numOfDisplayBody];
            // Bodies are walked with 1-based numbers, as NumOfColumnsInDisplayBody and
            // NumOfElementInColumn expect. The inner loop finds the tallest column of each body.
            for (int i = 0; i < numOfDisplayBody; i++)
            {
                int numOfCol = CurrentStatusPage.NumOfColumnsInDisplayBody(i + 1);

                int maxElem = 0;
                for (int j = 0; j < numOfCol; j++)
                {
                    int numOfElems = CurrentStatusPage.NumOfElementInColumn(j + 1, i + 1);
                    if (numOfElems > maxElem)
                    {
                        maxElem = numOfElems;
                    }
                }

                numOfRowsInDisplayBody[i] = maxElem;
                // IO devices place bodies side by side: one shared star row, added on the first
                // body, and one column per body. Other devices stack bodies with one star row
                // each. For example, three bodies give rows Auto, star, star, star, 20px; for an
                // IO device they give rows Auto, star, 20px and three columns.
                if (CurrentStatusPage.IsIODevice)
                {
                    if (i == 0)
                    {
                        layoutRoot.RowDefinitions.Add(new RowDefinition());
                    }

                    layoutRoot.ColumnDefinitions.Add(new ColumnDefinition());
                }
                else
                {
                    layoutRoot.RowDefinitions.Add(new RowDefinition());
                }
            }

            // The closing 20-pixel row leaves space below the last body inside the scroll viewer.
            bodyRowDefinition = new RowDefinition
            {
                Height = new GridLength(20, GridUnitType.Pixel)
            };

            layoutRoot.RowDefinitions.Add(bodyRowDefinition);
        }

        /// <summary>
        /// Initializes the layout.
        /// </summary>
        /// <param name="layoutRoot">The layout root.</param>
        private static void InitializeLayout(Panel layoutRoot)
        {
            // Each body is built through CreateLabels with its 1-based number, in order.
            // CreateRows must already have added the row or column that CreateLabels assigns to
            // that number.
            CurrentStatusPage.IsInFullScreenMode = false;
            int numOfDisplayBody = CurrentStatusPage.NumOfDisplayBody;
            for (int i = 0; i < numOfDisplayBody; i++)
            {
                CreateLabels(layoutRoot, i + 1);
            }
        }

        /// <summary>
        /// Creates the labels.
        /// </summary>
        /// <param name="layoutRoot">The layout root.</param>
        /// <param name="rowNum">The row (body) number.</param>
        private static void CreateLabels(Panel layoutRoot, int rowNum)
        {
            // Each body gets an outer grid for the optional header text and an inner labelGrid for
            // the content, so the header can sit above or below the content.
            Grid mainLabelGrid = new Grid
            {
                VerticalAlignment = VerticalAlignment.Stretch,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                ShowGridLines = false
            };
            // For IO devices, body n goes to column n-1 of the single star row 1. Otherwise body n
            // goes to row n, which lies below the Auto row 0 added by CreateRows.
            if (CurrentStatusPage.IsIODevice)
            {
                mainLabelGrid.SetValue(Grid.ColumnProperty, rowNum - 1);
                mainLabelGrid.SetValue(Grid.RowProperty, 1);
            }
            else
            {
                mainLabelGrid.SetValue(Grid.RowProperty, rowNum);
            }

            layoutRoot.Children.Add(mainLabelGrid);
            mainLabelGrid.Margin = new Thickness(20, 5, 20, 0);

            Grid labelGrid = new Grid()
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                ShowGridLines = false,
                Margin = new Thickness(0, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Center
            };

            // Without a header array every body has content only. With one, each body may still
            // have a null entry, which gives no header for that body.
            if (CurrentStatusPage.DisplayBodyHeader != null)
            {
                string header = CurrentStatusPage.DisplayBodyHeader.GetValue(rowNum - 1) as string;
                // Both arrays are indexed by body number minus one. When a header array exists,
                // IsHeaderOnTop must hold a bool at the same index, because the value is unboxed
                // without a check.
                bool isHeaderOnTop = (bool)CurrentStatusPage.IsHeaderOnTop.GetValue(rowNum - 1);
                if (header != null)
                {
                    TextBlock label = new TextBlock()
                    {
                        Text = header
                    };
                    SetLabelProperty(label);
                    // Header on top: an Auto row 0 sized to the header text, and a star row below
                    // it for the content.
                    if (isHeaderOnTop)
                    {
                        mainLabelGrid.RowDefinitions.Add(new RowDefinition()
                        {
                            Height = new GridLength(1, GridUnitType.Auto)
                        });
                        mainLabelGrid.RowDefinitions.Add(new RowDefinition());
                        label.VerticalAlignment = VerticalAlignment.Top;
                        label.SetValue(Grid.RowProperty, 0);
                        label.RenderTransform = new TranslateTransform
                        {
                            Y = 0
                        };
                        // mainLabelGrid has only two rows, so any row index of 1 or more is
                        // clamped by the Grid and puts labelGrid in the row under the header.
                        labelGrid.SetValue(Grid.RowProperty, rowNum);
                    }
                    else
                    {
                        // Header below: two equal star rows, with the bottom-aligned label in row
                        // 1 and the content in row 0.
                        mainLabelGrid.RowDefinitions.Add(new RowDefinition());
                        mainLabelGrid.RowDefinitions.Add(new RowDefinition());
                        label.VerticalAlignment = VerticalAlignment.Bottom;
                        label.RenderTransform = new TranslateTransform
                        {
                            Y = 0
                        };
                        label.SetValue(Grid.RowProperty, 1);
                        labelGrid.SetValue(Grid.RowProperty, 0);
                    }

                    label.FontSize = SetLabelFontSize(20);
                    label.HorizontalAlignment = HorizontalAlignment.Center;
                    mainLabelGrid.Children.Add(label);
                }
                else
                {
                    // When a header array exists but this body's entry is not a string, a single
                    // row holds the content alone.
                    mainLabelGrid.RowDefinitions.Add(new RowDefinition());
                }
            }
            else
            {
                mainLabelGrid.RowDefinitions.Add(new RowDefinition());
            }

            mainLabelGrid.Children.Add(labelGrid);

            // Digital inputs draw their own background per body column, so they return before the
            // shared body rectangle below is added.
            if (CurrentStatusPage.TypeOfDevice == DeviceType.DIGITALINPUT)
            {
                HandleDigitalDisplay(rowNum, labelGrid);
                return;
            }

            // && binds tighter than ||, so this matches either M340 type for every body, and
            // DIRECTACN for every body except body 2. DIRECTACN body 2 falls through to the normal
            // display.
            if (CurrentStatusPage.TypeOfDevice == DeviceType.DIGITALM340INPUT ||
                CurrentStatusPage.TypeOfDevice == DeviceType.DIGITALM340OUTPUT ||
                CurrentStatusPage.TypeOfDevice == DeviceType.DIRECTACN && rowNum != 2)
            {
                HandleDigitalM340Display(rowNum, labelGrid);
                return;
            }

            // This is the background for every remaining device type. Spans of 100 are clamped, so
            // it covers all rows and columns that HandleNormalDisplay adds afterwards.
            Rectangle displayBodyRectangle = new Rectangle
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                Fill = GetBrush(CurrentStatusPage.DisplayBodyBrush, rowNum - 1),
                Stroke = GetBrush(CurrentStatusPage.DisplayBodyBorderBrush, rowNum - 1),
                StrokeThickness = 0,
                RadiusX = 8,
                RadiusY = 8
            };
            displayBodyRectangle.SetValue(Grid.RowSpanProperty, 100);
            displayBodyRectangle.SetValue(Grid.ColumnSpanProperty, 100);
            labelGrid.Children.Add(displayBodyRectangle);
            HandleNormalDisplay(rowNum, labelGrid);
        }

        /// <summary>
        /// Handles the digital(bits) display.
        /// </summary>
        /// <param name="rowNum">The row (body) number.</param>
        /// <param name="currentGrid">The current grid.</param>
        private static void HandleDigitalDisplay(int rowNum, Grid currentGrid)
        {
            // Each body column becomes a rounded child grid of four columns by numOfElements rows.
            // Cells are numbered 1 to totalBits, top to bottom and then left to right, and
            // numbering continues across the child grids.
            int numOfColumns = CurrentStatusPage.NumOfColumnsInDisplayBody(rowNum);
            int numOfElements = CurrentStatusPage.NumOfElementInColumn(1, rowNum);
            int totalBits;
            // The bit count is the first label of column 1. When that label does not parse,
            // TryParse leaves totalBits at 0, and the check inside the loop then places no cells
            // at all.
            int.TryParse(CurrentStatusPage.Labels(1, rowNum).GetValue(0) as string, out totalBits);

            int bitPosition = 1;
            for (int i = 0; i < numOfColumns; i++)
            {
                currentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
                Grid childGrid = new Grid
                {
                    Margin = new Thickness(0, 0, 0, 0),
                    VerticalAlignment = VerticalAlignment.Stretch,
                    HorizontalAlignment = HorizontalAlignment.Stretch
                };
                currentGrid.Children.Add(childGrid);

                Rectangle rectAroundGrid = new Rectangle
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Fill = GetBrush(CurrentStatusPage.DisplayBodyBrush, rowNum - 1),
                    Stroke = CurrentStatusPage.DisplayColumnSeparatorBrush.GetValue(0) as Brush,
                    RadiusX = 8,
                    RadiusY = 8
                };
                rectAroundGrid.SetValue(Grid.RowSpanProperty, 100);
                rectAroundGrid.SetValue(Grid.ColumnSpanProperty, 100);
                childGrid.Children.Add(rectAroundGrid);

                // Each child grid always has four equal star columns, whatever the bit count.
                for (int k = 0; k < 4; k++)
                {
                    childGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
                }

                // The row count comes from the element count of column 1 alone and is used for
                // every body column.
                for (int j = 0; j < numOfElements; j++)
                {
                    childGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1.0, GridUnitType.Star) });
                }

                childGrid.SetValue(Grid.ColumnProperty, i);

                // The counts are taken before the loop, so the Auto rows appended inside it do not
                // lengthen the iteration.
                int rowCount = childGrid.RowDefinitions.Count;
                int columnCount = childGrid.ColumnDefinitions.Count;
                int usedColumns = 0;

                for (int col = 0; col < columnCount; col++)
                {
                    bool isColumnUsed = false;
                    for (int row = 0; row < rowCount; row++)
                    {
                        // Once every bit is placed, this ends only the row loop; later columns
                        // break at once and are not counted as used. For example, with totalBits
                        // 10, 4 rows and one body column, columns 0 and 1 take bits 1 to 8, column
                        // 2 takes 9 and 10, and usedColumns ends at 3.
                        if (bitPosition > totalBits)
                        {
                            break;
                        }

                        childGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                        // Every cell except the last bit gets a 2-pixel line along its bottom
                        // edge, spanning the row.
                        if (bitPosition != totalBits)
                        {
                            Rectangle widhthRect = new Rectangle
                            {
                                Height = 2,
                                Fill = CurrentStatusPage.DisplayColumnSeparatorBrush.GetValue(0) as Brush,
                                VerticalAlignment = VerticalAlignment.Bottom,
                                HorizontalAlignment = HorizontalAlignment.Stretch
                            };
                            widhthRect.SetValue(Grid.RowProperty, row);
                            widhthRect.SetValue(Grid.ColumnSpanProperty, 100);
                            childGrid.Children.Add(widhthRect);
                        }

                        // This is an invisible overlay filling the cell. The GUID suffix gives
                        // every such Name a distinct value.
                        Rectangle blackLine = new Rectangle
                        {
                            Name = "blackRect" + System.Guid.NewGuid(),
                            HorizontalAlignment = HorizontalAlignment.Stretch,
                            VerticalAlignment = VerticalAlignment.Stretch,
                            Fill = CurrentStatusPage.DisplayColumnSeparatorBrush.GetValue(0) as Brush,
                            Opacity = 0,
                        };
                        blackLine.SetValue(Grid.RowProperty, row);
                        blackLine.SetValue(Grid.ColumnProperty, col);
                        childGrid.Children.Add(blackLine);

                        TextBlock bitNumber = new TextBlock
                        {
                            Text = bitPosition.ToString()
                        };
                        bitNumber.SetValue(Grid.RowProperty, row);
                        bitNumber.SetValue(Grid.ColumnProperty, col);
                        SetLabelProperty(bitNumber);
                        bitNumber.FontSize = SetLabelFontSize(22);
                        bitPosition++;
                        childGrid.Children.Add(bitNumber);
                        isColumnUsed = true;

                        // Each bit cell also carries a small green F marker, pushed toward the
                        // bottom by its top margin.
                        TextBlock forceLabel = new TextBlock
                        {
                            Text = "F",
                            Foreground = CommonResourceLoader.Dictionary["DigitalLightGreenStyle"] as Brush,
                            Margin = new Thickness(2, 30, 0, 0),
                            VerticalAlignment = VerticalAlignment.Bottom
                        };
                        forceLabel.SetValue(Grid.RowProperty, row);
                        forceLabel.SetValue(Grid.ColumnProperty, col);
                        forceLabel.FontSize = SetLabelFontSize(10);
                        childGrid.Children.Add(forceLabel);
                    }

                    if (isColumnUsed)
                    {
                        usedColumns++;
                    }
                }

                #region EXTRA RECTANGLES - SEPARATOR
                // Vertical separators go on the right edge of every used column except the last.
                // For example, three used columns get separators in columns 0 and 1.
                for (int k = 0; k < usedColumns - 1; k++)
                {
                    Rectangle heightRect = new Rectangle
                    {
                        Width = 2,
                        Fill = CurrentStatusPage.DisplayColumnSeparatorBrush.GetValue(0) as Brush,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        HorizontalAlignment = HorizontalAlignment.Right
                    };
                    heightRect.SetValue(Grid.ColumnProperty, k);
                    heightRect.SetValue(Grid.RowSpanProperty, 100);
                    childGrid.Children.Add(heightRect);
                }
                #endregion
            }
        }

        /// <summary>
        /// Handles the digital m340 display.
        /// </summary>
        /// <param name="rowNumber">The row (body) number.</param>
        /// <param name="currentGrid">The current grid.</param>
        private static void HandleDigitalM340Display(int rowNumber, Grid currentGrid)
        {
            // Body 1 with LED header text shows only the background and the LED header. The
            // unconditional cast requires the page to implement IEllipseHeader whenever body 1
            // reaches this method.
            if (rowNumber == 1 && ((IEllipseHeader)CurrentStatusPage).EllipseText != null &&
                ((IEllipseHeader)CurrentStatusPage).EllipseText.GetLength(0) != 0)
            {
                Rectangle displayBodyRectangle = new Rectangle
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Fill = GetBrush(CurrentStatusPage.DisplayBodyBrush, 0),
                    Stroke = GetBrush(CurrentStatusPage.DisplayBodyBorderBrush, 0),
                    StrokeThickness = 0,
                    RadiusX = 8,
                    RadiusY = 8
                };
                displayBodyRectangle.SetValue(Grid.RowSpanProperty, 100);
                displayBodyRectangle.SetValue(Grid.ColumnSpanProperty, 100);
                currentGrid.Children.Add(displayBodyRectangle);
                HandleM40Header(currentGrid);
                return;
            }

            currentGrid.RowDefinitions.Add(new RowDefinition());
            // Each row holds eight bit cells, so cell indexes run from 0 to rows times 8 minus 1.
            // For example, 2 rows give indexes 0 to 15, a maxPossibleValue of 15, and a grid 125
            // pixels high by 620 wide.
            int numOfRows = CurrentStatusPage.NumOfRowsInDisplayBody(rowNumber);
            int maxPossibleValue = (numOfRows * 8) - 1;
            int labelCounter = 0;

            // The height grows by 62.5 pixels per row while the width stays fixed, so the eight
            // star columns are each 12.5 percent of 620 pixels.
            Grid bitGrid = new Grid
            {
                Height = 62.5 * numOfRows,
                Width = 620,
                Margin = new Thickness(5, 0, 5, 0)
            };
            bitGrid.SetValue(Grid.RowProperty, 1);

            Rectangle rect = new Rectangle()
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                Fill = GetBrush(CurrentStatusPage.DisplayBodyBrush, 0),
                Stroke = CurrentStatusPage.DisplayColumnSeparatorBrush.GetValue(0) as Brush,
                RadiusX = 8,
                RadiusY = 8
            };
            rect.SetValue(Grid.RowSpanProperty, 100);
            rect.SetValue(Grid.ColumnSpanProperty, 100);
            bitGrid.Children.Add(rect);

            currentGrid.Children.Add(bitGrid);
            for (int i = 0; i < numOfRows; i++)
            {
                bitGrid.RowDefinitions.Add(new RowDefinition()
                {
                    Height = new GridLength(25.0, GridUnitType.Star)
                });
            }

            for (int i = 0; i < 8; i++)
            {
                bitGrid.ColumnDefinitions.Add(new ColumnDefinition()
                {
                    Width = new GridLength(12.5, GridUnitType.Star)
                });
            }

            // currentGrid has one row and no columns here, so row 1 and column 1 are both clamped
            // and bitGrid takes its only cell.
            bitGrid.SetValue(Grid.ColumnProperty, 1);

            int rowCount = bitGrid.RowDefinitions.Count;
            int columnCount = bitGrid.ColumnDefinitions.Count;
            // Cell texts come from column 0 of this body's labels and are consumed in order, one
            // per cell, row by row.
            string[] labels = CurrentStatusPage.Labels(0, rowNumber);

            for (int h = 0; h < rowCount; h++)
            {
                for (int k = 0; k < columnCount; k++)
                {
                    if (labelCounter > maxPossibleValue)
                    {
                        break;
                    }

                    // Every cell except the last possible one gets a bottom line and a right-edge
                    // line. The bottom line spans the row and the right line spans the column.
                    if (labelCounter != maxPossibleValue)
                    {
                        Rectangle widhthRect = new Rectangle
                        {
                            Height = 2,
                            Fill = CurrentStatusPage.DisplayColumnSeparatorBrush.GetValue(0) as Brush,
                            VerticalAlignment = VerticalAlignment.Bottom,
                            HorizontalAlignment = HorizontalAlignment.Stretch
                        };
                        widhthRect.SetValue(Grid.RowProperty, h);
                        widhthRect.SetValue(Grid.ColumnSpanProperty, 100);
                        bitGrid.Children.Add(widhthRect);

                        Rectangle heightRect = new Rectangle
                        {
                            Width = 2,
                            Fill = CurrentStatusPage.DisplayColumnSeparatorBrush.GetValue(0) as Brush,
                            VerticalAlignment = VerticalAlignment.Stretch,
                            HorizontalAlignment = HorizontalAlignment.Right
                        };
                        heightRect.SetValue(Grid.ColumnProperty, k);
                        heightRect.SetValue(Grid.RowSpanProperty, 100);
                        bitGrid.Children.Add(heightRect);
                    }

                    Rectangle blackLine = new Rectangle
                    {
                        Name = "blackRect" + System.Guid.NewGuid(),
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        Fill = CurrentStatusPage.DisplayColumnSeparatorBrush.GetValue(0) as Brush,
                        Opacity = 0,
                    };

                    blackLine.SetValue(Grid.RowProperty, h);
                    blackLine.SetValue(Grid.ColumnProperty, k);
                    bitGrid.Children.Add(blackLine);

                    TextBlock bitNumber = new TextBlock
                    {
                        Text = labels[labelCounter],
                        HorizontalAlignment = HorizontalAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Center
                    };
                    bitNumber.SetValue(Grid.RowProperty, h);
                    bitNumber.SetValue(Grid.ColumnProperty, k);
                    // Each cell shows its label centred in green, with a bold E at the bottom left
                    // and a bold F at the bottom right.
                    bitNumber.Foreground = CommonResourceLoader.Dictionary["DigitalThickGreenStyle"] as Brush;
                    bitNumber.FontSize = SetLabelFontSize(14);
                    labelCounter++;
                    bitGrid.Children.Add(bitNumber);

                    TextBlock zeroLabel = new TextBlock
                    {
                        Text = "E",
                        Margin = new Thickness(5, 0, 0, 5),
                        HorizontalAlignment = HorizontalAlignment.Left,
                        VerticalAlignment = VerticalAlignment.Bottom
                    };

                    zeroLabel.SetValue(Grid.RowProperty, h);
                    zeroLabel.SetValue(Grid.ColumnProperty, k);
                    zeroLabel.FontWeight = FontWeights.Bold;
                    zeroLabel.FontSize = SetLabelFontSize(12);
                    bitGrid.Children.Add(zeroLabel);

                    TextBlock oneLable = new TextBlock
                    {
                        Text = "F",
                        Margin = new Thickness(5, 0, 5, 5),
                        HorizontalAlignment = HorizontalAlignment.Right,
                        VerticalAlignment = VerticalAlignment.Bottom
                    };

                    oneLable.SetValue(Grid.RowProperty, h);
                    oneLable.SetValue(Grid.ColumnProperty, k);
                    oneLable.FontWeight = FontWeights.Bold;
                    oneLable.FontSize = SetLabelFontSize(12);
                    bitGrid.Children.Add(oneLable);

                    // This ends the current grid row when the labels run out before all eight
                    // cells of the row are filled.
                    if (labelCounter == labels.Length)
                    {
                        // break again as columns are not complete
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the normal display.
        /// </summary>
        /// <param name="rowNum">The row (body) number.</param>
        /// <param name="currentGrid">The current grid.</param>
        private static void HandleNormalDisplay(int rowNum, Grid currentGrid)
        {
            // Special bodies are checked first, in this order, and each match returns. For UCOM
            // statistics the last body is only a reset button, whose label comes from column 1 of
            // body 3.
            if (CurrentStatusPage.TypeOfDevice == DeviceType.UCOMSTATISTICS
                && rowNum == CurrentStatusPage.NumOfDisplayBody)
            {
                CreateResetButton(currentGrid, 1, 3);
                return;
            }

            // Body 1 of any page reaching this point shows the LED header, when it has LED header
            // text, instead of label columns. Reaching this test with body 1 requires the page to
            // implement IEllipseHeader.
            if (rowNum == 1 && ((IEllipseHeader)CurrentStatusPage).EllipseText != null && ((IEllipseHeader)CurrentStatusPage).EllipseText.GetLength(0) != 0)
            {
                HandleM40Header(currentGrid);
                return;
            }

            // For network port configuration, the reset button label comes from column 1 of the
            // last body itself.
            if (CurrentStatusPage.TypeOfDevice == DeviceType.NETWORKPORTCONFIG
                && rowNum == CurrentStatusPage.NumOfDisplayBody)
            {
                CreateResetButton(currentGrid, 1, CurrentStatusPage.NumOfDisplayBody);
                return;
            }

            // For KPA2T statistics, the reset button label is always read from body 4, while the
            // button replaces the last body.
            if (CurrentStatusPage.TypeOfDevice == DeviceType.KPA2TSTATISTICS
                && rowNum == CurrentStatusPage.NumOfDisplayBody)
            {
                CreateResetButton(currentGrid, 1, 4);
                return;
            }

            // Both EHC page types build a bordered table for their last body. Earlier bodies fall
            // through to the generic layout.
            if (CurrentStatusPage.TypeOfDevice == DeviceType.EHCJCPPAGE
                || CurrentStatusPage.TypeOfDevice == DeviceType.EHCMSPPAGE)
            {
                if (rowNum == CurrentStatusPage.NumOfDisplayBody)
                {
                    CreateEHCMSPPage(currentGrid, rowNum);
                    return;
                }
            }

            // For DX and S908 pages, the page object fills the last body itself through
            // CreateDeviceSpecificBody.
            if (CurrentStatusPage.TypeOfDevice == DeviceType.DXPAGE
                || CurrentStatusPage.TypeOfDevice == DeviceType.S908)
            {
                if (rowNum == CurrentStatusPage.NumOfDisplayBody)
                {
                    CurrentStatusPage.CreateDeviceSpecificBody(currentGrid);
                    return;
                }
            }

            int numOfCols = GetNumberOfCols(rowNum);
            // Generic layout: rows for the tallest column plus an optional header row, and per
            // body column a label column and a value column, plus extra columns when a column has
            // more than two header labels.
            AddRows(currentGrid, rowNum);
            AddColumns(currentGrid, rowNum);

            int numOfColumns = CurrentStatusPage.NumOfColumnsInDisplayBody(rowNum);
            int colmn = 0;

            for (int i = 0; i < numOfColumns; i++)
            {
                int numOfElemInCol = CurrentStatusPage.NumOfElementInColumn(i + 1, rowNum);
                string[] labelColData = CurrentStatusPage.Labels(i + 1, rowNum);
                // The first numOfNAInCol labels of a column are headers in row 0, and the rest
                // name the elements. The code relies on Labels holding at least as many entries as
                // there are elements.
                int numOfNAInCol = labelColData.Length - numOfElemInCol;
                for (int k = 0; k < numOfNAInCol; k++)
                {
                    // The header underline is added once per column, at the bottom of row 0,
                    // spanning every grid column.
                    if (k == 0)
                    {
                        Rectangle widhthRect = new Rectangle
                        {
                            Fill = GetBrush(CurrentStatusPage.DisplayColumnSeparatorBrush, rowNum - 1),
                            StrokeThickness = 0,
                            Height = 1.5,
                            VerticalAlignment = VerticalAlignment.Bottom,
                            Margin = new Thickness(0, 0, 0, 4),
                            HorizontalAlignment = HorizontalAlignment.Stretch
                        };
                        widhthRect.SetValue(Grid.ColumnSpanProperty, 100);
                        widhthRect.SetValue(Grid.RowProperty, 0);
                        currentGrid.Children.Add(widhthRect);
                    }

                    // For analog inputs, header cells of every column group after the first get an
                    // invisible overlay in their cell.
                    if (CurrentStatusPage.TypeOfDevice == DeviceType.ANALOGINPUT
                        && colmn != 0)
                    {
                        Rectangle widhthRect = new Rectangle
                        {
                            Name = "blackRect" + System.Guid.NewGuid(),
                            HorizontalAlignment = HorizontalAlignment.Stretch,
                            VerticalAlignment = VerticalAlignment.Stretch,
                            Fill = CurrentStatusPage.DisplayColumnSeparatorBrush.GetValue(0) as Brush,
                            Opacity = 0,
                        };
                        widhthRect.SetValue(Grid.RowProperty, 0);
                        widhthRect.SetValue(Grid.ColumnProperty, colmn + k);
                        currentGrid.Children.Add(widhthRect);
                    }

                    // Header k of a group goes to grid column colmn+k and spans two columns, so
                    // its text can run into the neighbouring column.
                    TextBlock naLabel = new TextBlock
                    {
                        Text = labelColData[k]
                    };
                    SetLabelProperty(naLabel);
                    naLabel.SetValue(Grid.RowProperty, 0);
                    naLabel.SetValue(Grid.ColumnSpanProperty, 2);
                    naLabel.SetValue(Grid.ColumnProperty, colmn + k);
                    currentGrid.Children.Add(naLabel);
                }

                // Element rows start at 1 when row 0 holds headers, and element labels start right
                // after the header labels.
                int elemIndex = numOfNAInCol == 0 ? 0 : 1;

                // For example, 6 labels and 3 elements give 3 headers: labels 0 to 2 sit in
                // columns colmn to colmn+2 of row 0, and labels 3 to 5 name the elements in rows 1
                // to 3.
                int labelIndexInCol = numOfNAInCol == 0 ? 0 : numOfNAInCol;
                for (int j = 0; j < numOfElemInCol; j++)
                {
                    TextBlock label = new TextBlock
                    {
                        Text = labelColData[labelIndexInCol]
                    };
                    SetLabelProperty(label);
                    label.SetValue(Grid.RowProperty, elemIndex);
                    label.SetValue(Grid.ColumnProperty, colmn);
                    CurrentStatusPage.SetTextProperty(label);
                    currentGrid.Children.Add(label);

                    // For a single-column analog input on Silverlight, each element row also gets
                    // an invisible overlay in the value column.
                    if (CurrentStatusPage.TypeOfDevice == DeviceType.ANALOGINPUT
                        && numOfColumns == 1
                        && DiagnosticsResource.GetPlatform() == UIElementFamily.Silverlight)
                    {
                        Rectangle silverlightWidthRect = new Rectangle
                        {
                            Name = "blackRect" + System.Guid.NewGuid(),
                            HorizontalAlignment = HorizontalAlignment.Stretch,
                            VerticalAlignment = VerticalAlignment.Stretch,
                            Fill = new SolidColorBrush(Colors.Blue),
                            Opacity = 0,
                        };
                        silverlightWidthRect.SetValue(Grid.RowProperty, elemIndex);
                        silverlightWidthRect.SetValue(Grid.ColumnProperty, colmn + 1);
                        currentGrid.Children.Add(silverlightWidthRect);
                    }

                    // A read-only value box sits beside each element label, in column colmn+1 of
                    // the same row.
                    TextBox value = new TextBox();
                    value.SetValue(Grid.RowProperty, elemIndex);
                    SetLabelProperty(value);
                    value.SetValue(Grid.ColumnProperty, colmn + 1);
                    // Only the value boxes of the first column of body 1 on STATUSPAGE devices get
                    // the page's text settings applied.
                    if (CurrentStatusPage.TypeOfDevice == DeviceType.STATUSPAGE && rowNum == 1 && i == 0)
                    {
                        CurrentStatusPage.SetTextProperty(value);
                    }

                    currentGrid.Children.Add(value);

                    // Header columns beyond the second get one extra value box per element row.
                    // For example, 3 headers add one box at colmn+2.
                    for (int k = 2; k < numOfNAInCol; k++)
                    {
                        value = new TextBox();
                        SetLabelProperty(value);
                        value.SetValue(Grid.RowProperty, elemIndex);
                        value.SetValue(Grid.ColumnProperty, colmn + k);
                        currentGrid.Children.Add(value);
                    }

                    labelIndexInCol++;
                    elemIndex++;
                }

                // Advances past this column's group: two columns, plus one for each header beyond
                // two. In the 3-header example, colmn grows by 3.
                colmn = colmn + 2;
                #region GENERIC ETHERNET HEADERS
                if (numOfNAInCol > 2)
                {
                    colmn += numOfNAInCol - 2;
                }
                #endregion

                // A vertical separator goes on the right edge of the group's last column, except
                // after the final column of the body.
                if (i != numOfColumns - 1)
                {
                    Rectangle rect = new Rectangle
                    {
                        Fill = GetBrush(CurrentStatusPage.DisplayColumnSeparatorBrush, rowNum - 1),
                        StrokeThickness = 0,
                        Width = 1.5,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        HorizontalAlignment = HorizontalAlignment.Right
                    };

                    rect.SetValue(Grid.ColumnProperty, colmn - 1);
                    rect.SetValue(Grid.RowSpanProperty, 100);
                    currentGrid.Children.Add(rect);
                }

                // For AnyBus status pages, the page adds its own device-specific content into the
                // last body's grid once the second column has been laid out.
                if (CurrentStatusPage.TypeOfDevice == DeviceType.STATUSPAGEANYBUS
                    && rowNum == CurrentStatusPage.NumOfDisplayBody
                    && i == 1)
                {
                    CurrentStatusPage.CreateDeviceSpecificBody(currentGrid);
                }
            }
        }

        /// <summary>
        /// Creates the EHCMS page.
        /// </summary>
        /// <param name="currentGrid">The current grid.</param>
        /// <param name="displayBodyNumber">The display body number.</param>
        private static void CreateEHCMSPPage(Grid currentGrid, int displayBodyNumber)
        {
            // Builds a table of numOfRows by numOfColumns cells, 150 pixels high and 150 pixels
            // per column. Row 0 and column 0 hold bold headers; every other cell is handed to the
            // page for updates.
            int numOfColumns = CurrentStatusPage.NumOfColumnsInDisplayBody(displayBodyNumber);
            int numOfRows = CurrentStatusPage.NumOfRowsInDisplayBody(displayBodyNumber);

            Grid bitGrid = new Grid
            {
                Height = 150,
                Width = 150 * numOfColumns,
                Margin = new Thickness(5, 0, 5, 0)
            };
            bitGrid.SetValue(Grid.RowProperty, 1);

            Rectangle rect = new Rectangle()
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                Fill = GetBrush(CurrentStatusPage.DisplayBodyBrush, 1),
                Stroke = CurrentStatusPage.DisplayColumnSeparatorBrush.GetValue(0) as Brush,
                RadiusX = 8,
                RadiusY = 8
            };

            rect.SetValue(Grid.RowSpanProperty, 100);
            rect.SetValue(Grid.ColumnSpanProperty, 100);
            bitGrid.Children.Add(rect);

            currentGrid.Children.Add(bitGrid);
            for (int i = 0; i < numOfRows; i++)
            {
                bitGrid.RowDefinitions.Add(new RowDefinition()
                {
                    Height = new GridLength(25.0, GridUnitType.Star)
                });
            }

            for (int i = 0; i < numOfColumns; i++)
            {
                bitGrid.ColumnDefinitions.Add(new ColumnDefinition()
                {
                    Width = new GridLength(25.0, GridUnitType.Star)
                });
            }

            bitGrid.SetValue(Grid.ColumnProperty, 1);

            // Cells with both indexes above zero are stored column by column. For example, three
            // columns and four rows fill indexes 0 to 2 for column 1 and 3 to 5 for column 2.
            // DigitalDisplayBlock2 holds each cell's red companion text at the same index.
            CurrentStatusPage.DigitalDisplayBlock1 = new FrameworkElement[(numOfColumns - 1) * numOfRows];
            CurrentStatusPage.DigitalDisplayBlock2 = new FrameworkElement[(numOfColumns - 1) * numOfRows];
            int digitalDisplayIndex = 0;

            for (int k = 0; k < numOfColumns; k++)
            {
                // Labels are requested with a zero-based column index here, and each column's
                // array must hold at least numOfRows entries.
                string[] labels = CurrentStatusPage.Labels(k, displayBodyNumber);

                for (int j = 0; j < numOfRows; j++)
                {
                    if (k != 0 && j == 0)
                    {
                        Rectangle blackLine = new Rectangle
                        {
                            Name = "blackRect" + System.Guid.NewGuid(),
                            HorizontalAlignment = HorizontalAlignment.Stretch,
                            VerticalAlignment = VerticalAlignment.Stretch,
                            Fill = new SolidColorBrush(Colors.Blue),
                            Opacity = 0,
                        };

                        blackLine.SetValue(Grid.RowProperty, 0);
                        blackLine.SetValue(Grid.ColumnProperty, k);
                        bitGrid.Children.Add(blackLine);
                    }

                    TextBlock bitNumber = new TextBlock
                    {
                        Text = labels[j],
                        FontWeight = FontWeights.Bold,
                        HorizontalAlignment = HorizontalAlignment.Center,
                        VerticalAlignment = VerticalAlignment.Center,
                        TextAlignment = TextAlignment.Left
                    };
                    bitNumber.SetValue(Grid.RowProperty, j);
                    bitNumber.SetValue(Grid.ColumnProperty, k);
                    bitNumber.FontSize = SetLabelFontSize(14);
                    CurrentStatusPage.SetTextProperty(bitNumber);
                    bitGrid.Children.Add(bitNumber);

                    // Data cells drop the bold weight used for headers, and an empty right-aligned
                    // red text is paired with each of them.
                    if (j != 0 && k != 0)
                    {
                        bitNumber.FontWeight = FontWeights.Normal;
                        CurrentStatusPage.DigitalDisplayBlock1[digitalDisplayIndex] = bitNumber;

                        TextBlock label = new TextBlock
                        {
                            Text = string.Empty,
                            Foreground = CommonResourceLoader.Dictionary["RedLEDStyle"] as Brush,
                            Margin = new Thickness(0, 0, 10, 0),
                            HorizontalAlignment = HorizontalAlignment.Right,
                            VerticalAlignment = VerticalAlignment.Center
                        };

                        label.SetValue(Grid.RowProperty, j);
                        label.SetValue(Grid.ColumnProperty, k);
                        label.FontSize = SetLabelFontSize(14);
                        bitGrid.Children.Add(label);
                        CurrentStatusPage.DigitalDisplayBlock2[digitalDisplayIndex++] = label;
                    }

                    // The separator brush is read at index displayBodyNumber minus one without
                    // GetBrush, so that array must reach this body.
                    Rectangle widhthRect = new Rectangle
                    {
                        Height = 2,
                        Fill = CurrentStatusPage.DisplayColumnSeparatorBrush.GetValue(displayBodyNumber - 1) as Brush,
                        VerticalAlignment = VerticalAlignment.Bottom,
                        HorizontalAlignment = HorizontalAlignment.Stretch
                    };
                    widhthRect.SetValue(Grid.RowProperty, j);
                    // Spans of 50 are clamped to the table, so each row gets a full-width bottom
                    // line and each column a full-height right line.
                    widhthRect.SetValue(Grid.ColumnSpanProperty, 50);
                    bitGrid.Children.Add(widhthRect);

                    Rectangle heightRect = new Rectangle
                    {
                        Width = 2,
                        Fill = CurrentStatusPage.DisplayColumnSeparatorBrush.GetValue(displayBodyNumber - 1) as Brush,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        HorizontalAlignment = HorizontalAlignment.Right
                    };
                    heightRect.SetValue(Grid.ColumnProperty, k);
                    heightRect.SetValue(Grid.RowSpanProperty, 50);
                    bitGrid.Children.Add(heightRect);
                }
            }
        }

        /// <summary>
        /// Creates the reset button.
        /// </summary>
        /// <param name="currentGrid">The current grid.</param>
        /// <param name="columnNumber">The column number.</param>
        /// <param name="displayBodyNumber">The display body number.</param>
        private static void CreateResetButton(Panel currentGrid, int columnNumber, int displayBodyNumber)
        {
            // The button text is the first label of the given column and body. Clicking it calls
            // ResetCounters through BClick.
            Button resetButton = new Button
            {
                Width = 130,
                Height = 40,
                FontSize = 15,
                Content = CurrentStatusPage.Labels(columnNumber, displayBodyNumber)[0]
            };

            resetButton.Click += new RoutedEventHandler(BClick);
            currentGrid.Children.Add(resetButton);
        }

        /// <summary>
        /// Handles the M40 header.
        /// </summary>
        /// <param name="currentGrid">The current grid.</param>
        private static void HandleM40Header(Panel currentGrid)
        {
            // Nothing is drawn when the LED header text is null or empty.
            if (((IEllipseHeader)CurrentStatusPage).EllipseText == null || ((IEllipseHeader)CurrentStatusPage).EllipseText.GetLength(0) == 0)
            {
                return;
            }

            // One 205-pixel column is created per header text. Each holds a grey LED ellipse above
            // its caption.
            Grid ledHeaderGrid = new Grid();
            ledHeaderGrid.SetValue(Grid.NameProperty, "LEDHeader" + System.Guid.NewGuid());

            ledHeaderGrid.RowDefinitions.Add(new RowDefinition());
            ((IEllipseHeader)CurrentStatusPage).EllipseList = new Ellipse[((IEllipseHeader)CurrentStatusPage).EllipseText.Length];
            int count = 0;

            // EllipseList is filled in the same order as EllipseText, so index i links each LED
            // ellipse to its caption.
            foreach (string header in ((IEllipseHeader)CurrentStatusPage).EllipseText)
            {
                ColumnDefinition colDef = new ColumnDefinition();
                colDef.Width = new GridLength(205, GridUnitType.Pixel);
                ledHeaderGrid.ColumnDefinitions.Add(colDef);
                StackPanel stack = new StackPanel()
                {
                    Orientation = Orientation.Vertical,
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Left
                };

                Ellipse ellipse = new Ellipse()
                {
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                    Margin = new Thickness(15, 15, 0, 15),
                    Height = 17,
                    Width = 19,
                    Fill = CommonResourceLoader.Dictionary["GrayLEDStyle"] as Brush
                };
                ((IEllipseHeader)CurrentStatusPage).EllipseList[count] = ellipse;

                TextBlock ledHeader = new TextBlock()
                {
                    FontSize = 16,
                    FontWeight = FontWeights.ExtraBold,
                    Text = header,
                    Foreground = CommonResourceLoader.Dictionary["WhiteForegroundStyle"] as Brush
                };
                stack.Children.Add(ellipse);
                ledHeader.Margin = new Thickness(5, 15, 0, 15);
                stack.Children.Add(ledHeader);
                // Row 1 is clamped to the grid's single row.
                stack.SetValue(Grid.RowProperty, 1);
                stack.SetValue(Grid.ColumnProperty, count++);
                ledHeaderGrid.Children.Add(stack);
            }

            currentGrid.Children.Add(ledHeaderGrid);
        }

        #region PRIVATE METHODS
        /// <summary>
        /// Bs the click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private static void BClick(object sender, RoutedEventArgs e)
        {
            // Handler for every reset button. It acts on CurrentStatusPage, not on the page the
            // clicked button belongs to.
            CurrentStatusPage.ResetCounters();
        }

        /// <summary>
        /// Sets the label property.
        /// </summary>
        /// <param name="label">The label.</param>
        private static void SetLabelProperty(TextBlock label)
        {
            // Shared look for labels: wrapping, left-aligned, 12-point text. SetTextProperty runs
            // last, so the page's own text settings override these defaults.
            label.TextWrapping = TextWrapping.Wrap;
            label.HorizontalAlignment = HorizontalAlignment.Stretch;
            label.VerticalAlignment = VerticalAlignment.Center;
            label.TextAlignment = TextAlignment.Left;
            label.FontSize = SetLabelFontSize(12);
            label.Margin = new Thickness(5, 5, 0, 2);
            CurrentStatusPage.SetTextProperty(label);
        }

        /// <summary>
        /// Sets the size of the label font.
        /// </summary>
        /// <param name="maxSize">Size of the max.</param>
        /// <returns>the actual size of the font in the given window</returns>
        private static double SetLabelFontSize(double maxSize)
        {
            // Returns the requested size unchanged, so every caller's font size is used exactly as
            // given.
            return maxSize;
        }

        /// <summary>
        /// Sets the label property.
        /// </summary>
        /// <param name="value">The value.</param>
        private static void SetLabelProperty(TextBox value)
        {
            // Value boxes are read-only yet hit-testable, borderless, and kept between 80 and 450
            // pixels wide.
            value.IsHitTestVisible = true;
            value.IsReadOnly = true;
            value.BorderThickness = new Thickness(0, 0, 0, 0);
            value.TextWrapping = TextWrapping.Wrap;
            value.HorizontalAlignment = HorizontalAlignment.Stretch;
            value.VerticalAlignment = VerticalAlignment.Stretch;
            value.FontSize = SetLabelFontSize(value.FontSize);
            value.MinWidth = 80;
            value.MaxWidth = 450;
            value.TextAlignment = TextAlignment.Left;
            value.Margin = new Thickness(15, 5, 15, 2);
        }

        /// <summary>
        /// Adds the columns.
        /// </summary>
        /// <param name="currentGrid">The current grid.</param>
        /// <param name="rowNum">The row num.</param>
        private static void AddColumns(Grid currentGrid, int rowNum)
        {
            // Adds one default star column for each grid column counted by GetNumberOfCols.
            int totalCols = GetNumberOfCols(rowNum);
            for (int i = 0; i < totalCols; i++)
            {
                currentGrid.ColumnDefinitions.Add(new ColumnDefinition());
            }
        }

        /// <summary>
        /// Gets the number of cols.
        /// </summary>
        /// <param name="rowNum">The row num.</param>
        /// <returns>Cols Size</returns>
        private static int GetNumberOfCols(int rowNum)
        {
            // For example, two columns with 5 labels for 3 elements and 6 labels for 3 elements
            // give 2 + (2 + 1) = 5 grid columns. The first has 2 headers, which fit in its two
            // columns; the second has 3 headers and needs one more.
            int numOfColumns = CurrentStatusPage.NumOfColumnsInDisplayBody(rowNum);
            int totalCols = 0;

            for (int i = 0; i < numOfColumns; i++)
            {
                totalCols += 2;
                int naNum = CurrentStatusPage.Labels(i + 1, rowNum).GetLength(0) - CurrentStatusPage.NumOfElementInColumn(i + 1, rowNum);

                if (naNum > 2)
                {
                    totalCols += naNum - 2;
                }
            }

            return totalCols;
        }

        /// <summary>
        /// Adds the rows.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="displayBodyNum">The display body num.</param>
        private static void AddRows(Grid parent, int displayBodyNum)
        {
            // Adds one star row for each row found by GetMaxNumberOfRows, then a fixed 10-pixel
            // bottom row.
            bool isHeaderVisible = false;
            int colNum = CurrentStatusPage.NumOfColumnsInDisplayBody(displayBodyNum);
            int totalRows = GetMaxNumberOfRows(colNum, displayBodyNum, ref isHeaderVisible);

            for (int i = 0; i < totalRows; i++)
            {
                if (i == 0 && isHeaderVisible != false)
                {
                    parent.RowDefinitions.Add(new RowDefinition());
                }
                else
                {
                    parent.RowDefinitions.Add(new RowDefinition());
                }
            }

            parent.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(10) });
        }

        /// <summary>
        /// Gets the max number of rows.
        /// </summary>
        /// <param name="numOfCols">The num of cols.</param>
        /// <param name="displayBodyNum">The display body num.</param>
        /// <param name="isHeaderVisible">if set to <c>true</c> [is header visible].</param>
        /// <returns> max number of rows</returns>
        private static int GetMaxNumberOfRows(int numOfCols, int displayBodyNum, ref bool isHeaderVisible)
        {
            // A column with more labels than elements needs one extra header row. For example, 4
            // labels for 3 elements give 4 rows, while 3 labels for 3 elements give 3. The maximum
            // over all columns is returned, and 0 when there are no columns.
            int maxRows = 0;
            for (int i = 0; i < numOfCols; i++)
            {
                int actualRows;
                int numOfElems = CurrentStatusPage.Labels(i + 1, displayBodyNum).GetLength(0);
                int numOfElemsIncol = CurrentStatusPage.NumOfElementInColumn(i + 1, displayBodyNum);
                if (numOfElems > numOfElemsIncol)
                {
                    isHeaderVisible = true;
                    actualRows = numOfElemsIncol + 1;
                }
                else
                {
                    actualRows = numOfElemsIncol;
                }

                if (maxRows < actualRows)
                {
                    maxRows = actualRows;
                }
            }

            return maxRows;
        }

        /// <summary>
        /// Gets the brush.
        /// </summary>
        /// <param name="brushes">The brushes.</param>
        /// <param name="index">The index.</param>
        /// <returns>Returns the corresponding Brush</returns>
        private static Brush GetBrush(Brush[] brushes, int index)
        {
            // A single brush is shared by every index. A null array, or an index past the end,
            // gives a new SolidColorBrush. For example, [A] returns A for any index, while [A, B]
            // returns B for index 1 and a new brush for index 3.
            if (brushes != null && brushes.GetLength(0) == 1)
            {
                return brushes.GetValue(0) as Brush;
            }

            if (brushes == null || index >= brushes.GetLength(0))
            {
                return new SolidColorBrush();
            }

            return brushes.GetValue(index) as Brush;
        }
        #endregion

        #region MvMM Related Components
        /// <summary>
        /// Vbs the m view open maximize.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The maximize button click event</param>
        public static void MaximizeButtonClick(object sender, RoutedEventArgs e)
        {
            // Walks up from the button to the header grid, then the body grid, then the control
            // whose Content is the body grid; that control must implement IStatusPage. The static
            // IsInFullScreenMode decides which way the toggle goes.
            IStatusPage statusPage = (IStatusPage)((((sender as Button).Parent as Grid).Parent) as Grid).Parent;
            if (IsInFullScreenMode == false)
            {
                StatusPageCreator.ChangeToFullScreenMode(statusPage);
            }
            else
            {
                StatusPageCreator.ChangeToPopUpScreen(statusPage);
            }
        }

        /// <summary>
        /// Changes the full screen 
        /// </summary>
        /// <param name="statusPage">the status page</param>
        private static void ChangeToFullScreenMode(IStatusPage statusPage)
        {
            // '''' This helps in rescaling the Page Later, in full screen mode
            CurrentStatusPage.Statuspage.HorizontalAlignment = HorizontalAlignment.Stretch;
            // Fresh scale-1 transforms replace the ones from CreateStatusPage, which drops any
            // drag offset. The content also gets its own scale-1 group.
            CurrentStatusPage.Statuspage.VerticalAlignment = VerticalAlignment.Stretch;
            CurrentStatusPage.Statuspage.RenderTransform = new TransformGroup
            {
                Children = new TransformCollection
                {
                    new ScaleTransform
                    {
                        ScaleX = 1,
                        ScaleY = 1
                    },
                    new TranslateTransform()
                }
            };

            CurrentStatusPage.Statuspage.Content.RenderTransform = new TransformGroup
            {
                Children = new TransformCollection
                {
                    new ScaleTransform
                    {
                        ScaleX = 1,
                        ScaleY = 1
                    },
                    new TranslateTransform()
                }
            };

            (CurrentStatusPage.Statuspage.Content as FrameworkElement).HorizontalAlignment = HorizontalAlignment.Stretch;

            statusPage.FullScreenButton.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["Restore"].ToString(), null));
            // Here the two sizes are pixel sizes: the page's Width and Height, and the actual size
            // of the root, which must be a UserControl. Each increment is the difference divided
            // by Iteration.
            InitialScale = new Size(statusPage.Statuspage.Width, statusPage.Statuspage.Height);
            FinalScale = new Size((Application.Current.RootVisual as UserControl).ActualWidth, (Application.Current.RootVisual as UserControl).ActualHeight);
            HIncrement = (FinalScale.Height - InitialScale.Height) / Iteration;
            WIncrement = (FinalScale.Width - InitialScale.Width) / Iteration;
            (CurrentStatusPage.Statuspage.Content as FrameworkElement).VerticalAlignment = VerticalAlignment.Top;
            // Clearing both flags and stopping the timer before starting it begins a new TimerTick
            // sequence, even if one was already running.
            ScaleYDone = ScaleXDone = false;
            statusPage.Timer.Stop();
            statusPage.Timer.Start();
            statusPage.IsInFullScreenMode = true;
            statusPage.IsCollapsed = false;
            (statusPage.FullScreenButton as Button).ContentTemplate = CommonResourceLoader.Dictionary["RestoreButtonTemplate"] as DataTemplate;
            IsInFullScreenMode = true;
            // IsClickAllowed stays false while a page is shown. ResetScale sets it back to true.
            GlobalStatusInfo.IsClickAllowed = false;
        }

        /// <summary>
        /// Go back to normal Size
        /// if there is click out side the status page
        /// </summary>
        /// <param name="statusPage">The status page.</param>
        public static void ChangeToPopUpScreen(IStatusPage statusPage)
        {
            // When a different page replaces the current one, the old one is closed first.
            // CloseButtonClick collapses it only when it is open.
            if (CurrentStatusPage != statusPage)
            {
                // If a new Page is active
                // and there is a click outside the page
                // Destroy and reset the state of the old one
                CloseButtonClick(null, null);
            }

            CurrentStatusPage = statusPage;
            ////'''' This helps in adjusting the position 
            ////'''' of the popup and its content
            CurrentStatusPage.Statuspage.HorizontalAlignment = HorizontalAlignment.Center;
            CurrentStatusPage.Statuspage.VerticalAlignment = VerticalAlignment.Center;

            (CurrentStatusPage.Statuspage.Content as FrameworkElement).HorizontalAlignment = HorizontalAlignment.Center;
            (CurrentStatusPage.Statuspage.Content as FrameworkElement).VerticalAlignment = VerticalAlignment.Center;

            // Returns before any animation while the page has not yet been built by
            // CreateStatusPage.
            if (statusPage.FullScreenButton == null)
            {
                // To avoid Crash at the time of switching Transition Aspect Ratios
                return;
            }

            // When a page is already open and not full screen, the call ends here, so repeated
            // calls do not restart the animation. From full screen it goes on and restores the
            // popup size.
            if (IsOpened)
            {
                if (!IsOpened || !IsInFullScreenMode)
                {
                    return;
                }
            }

            CurrentStatusPage = statusPage;
            IsOpened = true;
            // A collapsed page is refilled with fresh data before it is shown again.
            if (statusPage.IsCollapsed)
            {
                statusPage.IsCollapsed = false;
                statusPage.FillStatusData();
            }

            statusPage.IsCollapsed = false;
            statusPage.FullScreenButton.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["Maximize"].ToString(), null));

            IsInFullScreenMode = false;
            // Animates from the current scale factors to 0.8. From a new page at scale 0, steps of
            // 0.2667 give 0.2667, 0.5333 and 0.8. A fourth tick marks both axes done, and a fifth
            // stops the timer.
            InitialScale = new Size(((statusPage.Statuspage.RenderTransform as TransformGroup).Children[0] as ScaleTransform).ScaleX, ((statusPage.Statuspage.RenderTransform as TransformGroup).Children[0] as ScaleTransform).ScaleY);
            FinalScale = new Size(0.8, 0.8);
            HIncrement = (FinalScale.Height - InitialScale.Height) / Iteration;
            WIncrement = (FinalScale.Width - InitialScale.Width) / Iteration;
            ScaleYDone = ScaleXDone = false;
            statusPage.Timer.Stop();
            statusPage.Timer.Start();

            (statusPage.FullScreenButton as Button).ContentTemplate = CommonResourceLoader.Dictionary["MaximizeButtonTemplate"] as DataTemplate;
            GlobalStatusInfo.IsClickAllowed = false;
        }

        /// <summary>
        /// On click on Close button
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The close button click event</param>
        public static void CloseButtonClick(object sender, RoutedEventArgs e)
        {
            // Also called with null arguments from other handlers. Failures are passed to
            // ExceptionHandler instead of escaping the event.
            try
            {
                if (CurrentStatusPage != null)
                {
                    if (CurrentStatusPage.Timer != null)
                    {
                        CurrentStatusPage.Timer.Stop();
                    }

                    StatusPageCreator.ResetScale(CurrentStatusPage);
                }
            }
            catch (System.Exception err)
            {
                ExceptionHandler.HandleException(err);
            }
        }

        /// <summary>
        /// Sets the mouse events
        /// </summary>
        /// <param name="statusPage">The Status Page</param>
        public static void SetMouseEvents(IStatusPage statusPage)
        {
            // Returns while the control has no parent, because the outside-click and Escape
            // handlers attach to that parent, which must be a Panel.
            if (statusPage.Statuspage.Parent == null)
            {
                // sometimes there is a null exception reference
                return;
            }

            (statusPage.Statuspage.Parent as Panel).MouseLeftButtonDown += StatusPageParentMouseLeftButtonDown;
            (statusPage.Statuspage.Parent as Panel).KeyUp += StatusPageKeyUp;
            // Handling the panel's own presses and releases keeps them from bubbling to the
            // parent, where a press would close the page.
            statusPage.Statuspage.MouseLeftButtonDown += StatusPageMouseLeftButtonDown;
            statusPage.Statuspage.MouseLeftButtonUp += StatusPageMouseLeftButtonUp;
        }

        /// <summary>
        /// Called when [key up].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private static void StatusPageKeyUp(object sender, KeyEventArgs e)
        {
            // Escape raised anywhere under the parent panel closes the current page through
            // ResetScale.
            if (e.Key == Key.Escape)
            {
                if (CurrentStatusPage != null)
                {
                    StatusPageCreator.ResetScale(CurrentStatusPage);
                }
            }
        }

        /// <summary>
        /// Destroys the page: closes it when it is the open page.
        /// </summary>
        /// <param name="statusPage">The status page.</param>
        public static void DestroyPage(IStatusPage statusPage)
        {
            // Only the open, current page is actually collapsed; see ResetScale.
            ResetScale(statusPage);
        }

        /// <summary>
        /// Resets the scale.
        /// </summary>
        /// <param name="statusPage">The status page.</param>
        public static void ResetScale(IStatusPage statusPage)
        {
            // Only the open, current page is reset. Other calls return, so a second close does
            // nothing.
            if (!IsOpened || CurrentStatusPage != statusPage)
            {
                return;
            }

            // Scale 0 hides the page, and zero translation puts it back at its laid-out position
            // for the next opening.
            statusPage.Timer.Stop();

            ((statusPage.Statuspage.RenderTransform as TransformGroup).Children[0] as ScaleTransform).ScaleX = 0;
            ((statusPage.Statuspage.RenderTransform as TransformGroup).Children[0] as ScaleTransform).ScaleY = 0;
            ((statusPage.Statuspage.RenderTransform as TransformGroup).Children[1] as TranslateTransform).X = 0;
            ((statusPage.Statuspage.RenderTransform as TransformGroup).Children[1] as TranslateTransform).Y = 0;

            // The flags return to the closed state, the maximize template and tooltip are
            // restored, and clicks elsewhere are allowed again.
            IsOpened = false;
            statusPage.IsCollapsed = true;
            statusPage.IsInFullScreenMode = false;
            (statusPage.FullScreenButton as Button).ContentTemplate = CommonResourceLoader.Dictionary["MaximizeButtonTemplate"] as DataTemplate;
            statusPage.FullScreenButton.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip("Maximize", null));
            GlobalStatusInfo.IsClickAllowed = true;
        }

        /// <summary>
        /// Status Page mouse left button down
        /// mean coming inside the status page
        /// </summary>
        /// <param name="sender">The sender, who raised</param>
        /// <param name="e">The mouse button event</param>
        private static void StatusPageMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            (sender as FrameworkElement).CaptureMouse();
            // The capture taken here is released by StatuspageMouseLeftButtonUp when the button is
            // let go.
            e.Handled = true;
        }

        /// <summary>
        /// On Clicking Outside the Panel
        /// So the current page should be deactivated
        /// </summary>
        /// <param name="sender">the sender of the mouse button event</param>
        /// <param name="e">the mouse button event data</param>
        private static void StatusPageParentMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A press that reaches the parent closes the current page. Presses on the page itself
            // are marked handled and do not arrive here.
            if (CurrentStatusPage != null)
            {
                CloseButtonClick(null, null);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Status Page mouse left button up
        /// mean coming inside the status page - Do nothing
        /// </summary>
        /// <param name="sender">The mouse button event sender</param>
        /// <param name="e">The mouse button click event data</param>
        private static void StatusPageMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Marking the release handled keeps it from reaching the parent panel.
            e.Handled = true;
        }

        /// <summary>
        /// Creates the timers.
        /// </summary>
        private static void InitializeTimers()
        {
            // Create  a timer
            CurrentStatusPage.Timer = new DispatcherTimer();
            // A 1-millisecond interval runs TimerTick on the UI thread as often as the dispatcher
            // allows.
            CurrentStatusPage.Timer.Tick += new System.EventHandler(TimerTick);
            CurrentStatusPage.Timer.Interval = new System.TimeSpan(0, 0, 0, 0, 1);
        }

        /// <summary>
        /// Times the tick.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public static void TimerTick(object sender, System.EventArgs e)
        {
            // Each tick moves ScaleX and ScaleY one step toward FinalScale, capped so they land on
            // it exactly. It always animates CurrentStatusPage, whichever timer raised the tick.
            ScaleTransform scaler = (CurrentStatusPage.Statuspage.RenderTransform as TransformGroup).Children[0] as ScaleTransform;
            if (ScaleXDone && ScaleYDone)
            {
                (sender as DispatcherTimer).Stop();
                return;
            }

            if (!ScaleXDone)
            {
                // Growing: adds WIncrement or the remaining gap, whichever is smaller. Once the
                // scale rounded to two decimals reaches the target, ScaleXDone is set on that
                // tick.
                if (InitialScale.Width < FinalScale.Width)
                {
                    if (System.Math.Round(scaler.ScaleX, 2) >= System.Math.Round(FinalScale.Width, 2))
                    {
                        ScaleXDone = true;
                    }
                    else
                    {
                        scaler.ScaleX += WIncrement < (FinalScale.Width - scaler.ScaleX) ? WIncrement : (FinalScale.Width - scaler.ScaleX);
                    }
                }
                else
                {
                    // Shrinking: both values are negative, so the larger one is the smaller step.
                    // For example, from 1.0 to 0.8 with Iteration 3, X goes 0.9333, 0.8667, 0.8,
                    // and then the timer is stopped without setting ScaleXDone.
                    if (System.Math.Round(scaler.ScaleX, 2) <= System.Math.Round(FinalScale.Width, 2))
                    {
                        (sender as DispatcherTimer).Stop();
                    }
                    else
                    {
                        scaler.ScaleX += WIncrement > (FinalScale.Width - scaler.ScaleX) ? WIncrement : (FinalScale.Width - scaler.ScaleX);
                    }
                }
            }

            // Y follows the same rule in the same tick. When Y reaches its target the method
            // returns at once.
            if (!ScaleYDone)
            {
                if (InitialScale.Height < FinalScale.Height)
                {
                    if (System.Math.Round(scaler.ScaleY, 2) >= System.Math.Round(FinalScale.Height, 2))
                    {
                        ScaleYDone = true;
                        return;
                    }

                    scaler.ScaleY += HIncrement < (FinalScale.Height - scaler.ScaleY) ? HIncrement : (FinalScale.Height - scaler.ScaleY);
                }
                else
                {
                    // When shrinking, reaching the Y target stops the timer directly, just as the
                    // X branch does.
                    if (System.Math.Round(scaler.ScaleY, 2) <= System.Math.Round(FinalScale.Height, 2))
                    {
                        (sender as DispatcherTimer).Stop();
                        return;
                    }

                    scaler.ScaleY += HIncrement > (FinalScale.Height - scaler.ScaleY) ? HIncrement : (FinalScale.Height - scaler.ScaleY);
                }
            }
        }
        #endregion
    }
}
