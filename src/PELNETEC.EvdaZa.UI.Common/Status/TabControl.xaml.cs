/*
 * Code-behind for a grid-based tab strip. AddTab appends a star-width column that holds a
 * clickable header Border, plus a collapsed horizontal StackPanel in row 1, and keeps Headers and
 * Tabs aligned by index. EnableTab shows the panel at one index, colours and bolds its header,
 * hides the others and records CurrentIndex. The mouse handlers recolour headers that are not
 * selected while hovered and switch tabs on a left click. The first tab added is selected
 * automatically.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace PELNETEC.EvdaZa.UI.Common.Status
{
    public partial class TabControl
    {
        public List<Panel> Tabs { get; private set; }
        private List<Border> Headers { get; set; }
        /// <summary>
        /// Index of the visible tab. It starts at 0 and only EnableTab changes it.
        /// </summary>
        private int CurrentIndex { get; set; }

        public TabControl()
        {
            InitializeComponent();
            Tabs = new List<Panel>();
            Headers = new List<Border>();
        }

        public void AddTab(string header)
        {
            //Adding a new column definition
            LayoutRoot.ColumnDefinitions.Add(new ColumnDefinition{ Width = new GridLength(1,GridUnitType.Star)});

            var headerRectangle = new Border{
                                    Background = Resources["UnselectedBrush"] as Brush,
                                    BorderThickness = new Thickness(0)
                               };

            // The header goes into the column just added; for example, the third AddTab call puts
            // it in column 2.
            headerRectangle.SetValue(Grid.ColumnProperty, LayoutRoot.ColumnDefinitions.Count-1);

            headerRectangle.MouseEnter += RectangleMouseEnter;
            headerRectangle.MouseLeave += RectangleMouseLeave;
            headerRectangle.MouseLeftButtonDown += RectangleMouseLeftButtonDown;

            var headerTextBlock = new TextBlock
                                      {
                                          Height = 25,
                                          Text = header,
                                          FontSize = 18,
                                          Foreground =
                                              new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)),
                                          TextAlignment = TextAlignment.Left,
                                          Margin = new Thickness(5, 0, 0, 0)
                                      };

            headerRectangle.Child = headerTextBlock;
            //Adding the header to the LayoutRoot
            LayoutRoot.Children.Add(headerRectangle);
            Headers.Add(headerRectangle);

            //tab
            var tab = new StackPanel{ Orientation = Orientation.Horizontal,Background = Resources["SelectedBrush"] as Brush };
            // A span of 100 covers every header column; Grid clamps a span that is larger than the
            // column count.
            Grid.SetColumnSpan(tab,100);
            Grid.SetRow(tab,1);
            tab.Visibility = Visibility.Collapsed;
            //Adding the Tab to the LayoutRoot as a child
            LayoutRoot.Children.Add(tab);
            Tabs.Add(tab);

            //Giving Initial Focus to the First Tab.
            if(LayoutRoot.ColumnDefinitions.Count == 1)
            {
                EnableTab(0);
            }
        }

        private void EnableTab(int index)
        {
            // Relies on Headers and Tabs having an entry for every column in LayoutRoot, since
            // both lists are indexed by the column counter.
            for (var i = 0; i < LayoutRoot.ColumnDefinitions.Count; i++)
            {
                if (i == index)
                {
                    Headers[i].Background = Resources["SelectedHeaderBrush"] as Brush;
                    Tabs[i].Visibility = Visibility.Visible;
                    var headerTextBlock = Headers[i].Child as TextBlock;
                    headerTextBlock.FontWeight = FontWeights.Bold;
                }
                else
                {
                    Headers[i].Background = Resources["UnselectedBrush"] as Brush;
                    Tabs[i].Visibility = Visibility.Collapsed;
                    var headerTextBlock = Headers[i].Child as TextBlock;
                    headerTextBlock.FontWeight = FontWeights.Normal;
                }
            }
            CurrentIndex = index;
        }

        void RectangleMouseLeave(object sender, MouseEventArgs e)
        {
            // Hover colouring skips the selected header so that it keeps SelectedHeaderBrush.
            if(Headers.IndexOf((Border)sender)!=CurrentIndex)
            ((Border) sender).Background = Resources["UnselectedBrush"] as Brush;
        }

        void RectangleMouseEnter(object sender, MouseEventArgs e)
        {
            if (Headers.IndexOf((Border)sender) != CurrentIndex)
                ((Border)sender).Background = Resources["MouseEnterBrush"] as Brush;
        }

        void RectangleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // IndexOf maps the clicked Border back to the index of its tab panel.
            EnableTab(Headers.IndexOf((Border)sender));
        }
    }
}
