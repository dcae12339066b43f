/*
 * Draws a bar chart of stacked, cylinder-like bars and a matching legend at run time by adding
 * shapes and text to grids declared in the XAML. CreateLegends rebuilds LegentGrid with two
 * entries per row and then scrolls its viewer. Each DrawGraph call adds one bar at a slot given by
 * index to LayoutRoot, with an x-axis label below it and a top label above it. Nothing DrawGraph
 * adds is removed later. Both methods shade fills through GetLinearBrush, a horizontal gradient
 * from translucent white to the given color.
 */
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace PELNETEC.EvdaZa.UI.Common.Status
{
    public partial class Graph : UserControl
    {
        public Graph()
        {
            InitializeComponent();
        }


        public void CreateLegends(Color[] colors,string[] texts)
        {
            // Row definitions and children from an earlier call are cleared before the new entries
            // are added.
            if (this.LegentGrid.RowDefinitions.Count > 0)
            {
                this.LegentGrid.RowDefinitions.Clear();
            }
            this.LegentGrid.Children.Clear();
            // texts must be at least as long as colors, or texts[i] below throws.
            int numOfColors = colors.GetLength(0);

            for (int i = 0; i < numOfColors; ++i)
            {
                // A row is added on every even index, so 5 colors give rows 0, 1 and 2.
                if (i % 2 == 0)
                {
                    LegentGrid.RowDefinitions.Add(new RowDefinition());
                }
                Rectangle r = new Rectangle();
                r.Fill = GetLinearBrush(colors[i],false);
                r.HorizontalAlignment = HorizontalAlignment.Left;
                r.VerticalAlignment = VerticalAlignment.Center;
                r.Margin = new Thickness(10,10,10,10);
                r.Width = 25;
                r.Height = 25;

                // Index i goes to row i / 2 and column i % 2, so i = 3 lands in row 1, column 1.
                r.SetValue(Grid.RowProperty, i / 2);
                r.SetValue(Grid.ColumnProperty, i % 2);
                
                LegentGrid.Children.Add(r);
                 TextBlock text = new TextBlock();
                text.Text = texts[i];
                text.VerticalAlignment = VerticalAlignment.Center;
                text.HorizontalAlignment = HorizontalAlignment.Left;
                // A left margin of 40 puts the text just past the 25-pixel swatch and its 10-pixel
                // margin.
                text.Margin = new Thickness(40,0,0,0);
                text.SetValue(Grid.RowProperty, i / 2);
                text.SetValue(Grid.ColumnProperty, i % 2);

                LegentGrid.Children.Add(text);
            }
            // Texts without a color carry on the same two-column layout from index colors.Length,
            // with no swatch, so they only get a 10-pixel indent.
            if (texts.Length > colors.Length)
            {
                for (int i = colors.Length; i < texts.Length; ++i)
                {
                    if (i % 2 == 0)
                    {
                        LegentGrid.RowDefinitions.Add(new RowDefinition());
                    }

                    TextBlock t = new TextBlock() { Text = texts[i], VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Left, Margin = new Thickness(10, 0, 0, 0) };
                    t.SetValue(Grid.RowProperty, i / 2);
                    t.SetValue(Grid.ColumnProperty, i % 2);
                    LegentGrid.Children.Add(t);
                }
            }
            // The layout is updated first so that the new rows count toward the scroll extent
            // before the offset is set.
            scrollViewer.UpdateLayout();
            scrollViewer.ScrollToVerticalOffset(this.ActualHeight);
        }

        /// <summary>
        /// Adds one stacked bar in slot index, 60 pixels apart starting at 95. Height is 2.5 pixels
        /// per percent plus 20 for the two end ellipses, so 40% gives 120. colors, fractions and
        /// texts must be equally long; totalHeightInPercentage of zero gives every segment zero
        /// height.
        /// </summary>
        public void DrawGraph(string xAxisValue, int index, int totalHeightInPercentage, Color[] colors,int[] fractions,string[] texts, string toptextval)
        {
            // add container
            Grid g = new Grid();
            g.Width = 52;
            // The 20 covers the half-ellipses at the top and bottom. For example, 40% gives 20 +
            // 100 = 120.
            g.Height = 20 + 2.5 * totalHeightInPercentage;
            g.VerticalAlignment = VerticalAlignment.Bottom;
            // The bottom margin of 35 leaves room for the x-axis label. For example, index 2 gives
            // a left margin of 95 + 120 = 215.
            g.Margin = new Thickness(95 + 60 * index, 0, 0, 35);
            g.HorizontalAlignment = HorizontalAlignment.Left;
            // new row definitions
            g.RowDefinitions.Add(new RowDefinition()
            {
                Height = new GridLength(10,GridUnitType.Pixel)
            });
            // There are three rows: 10 pixels, star-sized, and 10 pixels. The segments sit in the
            // middle row, and the ellipse caps reach into the outer rows.
            g.RowDefinitions.Add(new RowDefinition());

            g.RowDefinitions.Add(new RowDefinition()
            {
                Height = new GridLength(10, GridUnitType.Pixel)
            });


            // top cap
            Ellipse topCap = new Ellipse()
                    {
                        Width = 52,
                        Height = 20,
                        VerticalAlignment = VerticalAlignment.Top,
                        Margin = new Thickness(0, 0, 0, 0)
                    };
            topCap.SetValue(Grid.RowSpanProperty, 2);
            // new element
            // xaxisitem
            TextBlock tb = new TextBlock()
            {
                Margin = new Thickness(95 + index * 60, 0, 0, 2),
                TextWrapping = TextWrapping.Wrap,
                VerticalAlignment = VerticalAlignment.Bottom,
                Width = 60,
                HorizontalAlignment = HorizontalAlignment.Left,
                Text = xAxisValue
            };
            LayoutRoot.Children.Add(tb);
            // new element
            TextBlock tbTop = new TextBlock()
            {
                Margin = new Thickness(100 + index * 60, 0, 0, g.Height+60),
                VerticalAlignment = VerticalAlignment.Bottom,
                Text = toptextval
            };
            LayoutRoot.Children.Add(tbTop);
            // new element
            int colorCount = colors.GetLength(0);
            // This is the height left for segments once the caps are removed, which is 2.5 pixels
            // per percent.
            double pixelDirectiveHeight =g.Height -20;
            double bottomOffset  = 0;
            for (int i = 0; i < colorCount; ++i)
            {
                // The top cap takes the color of the last, topmost segment, with its gradient
                // reversed.
                if (i == colorCount - 1)
                {
                    topCap.Fill = GetLinearBrush(colors[i],true);
                }
                Ellipse br = new Ellipse()
                {
                    Width = 52,
                    Height = 20,
                    VerticalAlignment = VerticalAlignment.Bottom,
                    Margin = new Thickness(0, 0, 0, -5)
                };
                br.SetValue(Grid.RowProperty, 1);
                br.SetValue(Grid.RowSpanProperty, 2);
                // This replaces the margin set in the initializer. It puts the segment's lower
                // ellipse at the segment's bottom edge, bottomOffset above the bar's base.
                br.Margin = new Thickness(0, 0,0, bottomOffset + 0);
                br.Fill = GetLinearBrush(colors[i],false);
                Rectangle r = new Rectangle();
                r.SetValue(Grid.RowProperty, 1);
                r.VerticalAlignment = VerticalAlignment.Bottom;
                // Each segment gets its share of the total. For example, a total of 40 gives 100
                // pixels, so a fraction of 10 gives 25 pixels. Segments fill the column only when
                // the fractions add up to the total.
                r.Height = totalHeightInPercentage == 0 ? 0 : pixelDirectiveHeight * fractions[i] / totalHeightInPercentage;
                r.Fill = GetLinearBrush(colors[i],false);
                r.Margin = new Thickness(0,0,0,bottomOffset);
                g.Children.Add(r);
                // The ellipse is added after the rectangle so it draws over the rectangle's lower
                // edge.
                g.Children.Add(br);


                // add unit legends
                TextBlock legendtb = new TextBlock()
                {
                    Margin = new Thickness(5, 0, 0, bottomOffset + r.Height / 2 - 10),
                    Text = texts[i],
                    VerticalAlignment = VerticalAlignment.Bottom
                };
                legendtb.SetValue(Grid.RowProperty,1);
                g.Children.Add(legendtb);

                // The running offset stacks the next segment directly on top of this one.
                bottomOffset += r.Height;
            }
            // The top cap is added last so it draws over every segment.
            g.Children.Add(topCap);

            LayoutRoot.Children.Add(g);
        }

        private static Brush GetLinearBrush(Color color,bool isreversed)
        {
            // The gradient runs left to right across the horizontal center. The reversed form runs
            // right to left, so the white side is on the right.
            LinearGradientBrush lgb = new LinearGradientBrush()
            {
                StartPoint = new Point(0, 0.5),
                EndPoint = new Point(1, 0.5)
            };
            if (isreversed)
            {
                lgb.StartPoint = new Point(1, 0.5);
                lgb.EndPoint = new Point(0, 0.5);
            }
            // The input color's own alpha is dropped, and both stops use alpha 222.
            Color lastclr = Color.FromArgb(222, color.R, color.G, color.B);
            GradientStop gs1 = new GradientStop()
            {
                Color = lastclr,
                Offset = 1
            };
            GradientStop gs2 = new GradientStop()
            {
                Color = Color.FromArgb(222, 255, 255, 255),
                Offset = 0
            };
            lgb.GradientStops.Add(gs1);
            lgb.GradientStops.Add(gs2);
            return lgb;
        }
    }
}
