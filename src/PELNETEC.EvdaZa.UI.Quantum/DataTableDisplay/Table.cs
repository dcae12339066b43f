/*
 * Shows name/value pairs as a table in a scrollable WPF control: a ScrollViewer wraps a Grid, and
 * a rounded Rectangle lies behind all cells. The grid has five star-sized columns, and its rows
 * alternate between padding and entries. One padding row is laid down first, then each AddEntry
 * call appends an entry row and another padding row. Names are read-only TextBlocks in column 1;
 * values are editable TextBoxes in column 3.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Shapes;

namespace PELNETEC.EvdaZa.UI.Quantum.DataTableDisplay
{
    public class Table : UserControl
    {
        bool isLayoutInitialized = false;
        ScrollViewer viewer = new ScrollViewer();
        Grid dataGrid = new Grid();
        Rectangle dataRect = new Rectangle();

        public Table()
        {
            InitializeLayout();
            AddEntry("n1", "v1");
            AddEntry("n1", "v1");
            AddEntry("n1", "v1");
            AddEntry("n1", "v1");
            // Fills the table with five identical sample pairs, giving 11 rows in total.
            AddEntry("n1", "v1");

        }

        private void InitializeLayout()
        {
            viewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            viewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            viewer.BorderThickness = new Thickness(0);

            this.Content = viewer;
            viewer.Content = dataGrid;
            // Added first so that later cells draw over it; the 10000 spans let it cover every row
            // and column.
            dataGrid.Children.Add(dataRect);
            dataRect.SetValue(Grid.RowSpanProperty, 10000);
            dataRect.SetValue(Grid.ColumnSpanProperty, 10000);
            dataRect.RadiusX = 8;
            dataRect.RadiusY = 8;
            AddColumns();
            AddRowPadding();
        }

        private void AddColumns()
        {
            // Widths of 0.25, 1, 0.25, 1 and 0.25 stars give 25, 100, 25, 100 and 25 px at 275 px
            // total, so the narrow columns act as margins and a gap.
            ColumnDefinition c = new ColumnDefinition();
            c.Width = new GridLength(0.25, GridUnitType.Star);
            dataGrid.ColumnDefinitions.Add(c);
            c = new ColumnDefinition();
            c.Width = new GridLength(1, GridUnitType.Star);
            dataGrid.ColumnDefinitions.Add(c);
            c = new ColumnDefinition();
            c.Width = new GridLength(0.25, GridUnitType.Star);
            dataGrid.ColumnDefinitions.Add(c);
            c = new ColumnDefinition();
            c.Width = new GridLength(1, GridUnitType.Star);
            dataGrid.ColumnDefinitions.Add(c);
            c = new ColumnDefinition();
            c.Width = new GridLength(0.25, GridUnitType.Star);
            dataGrid.ColumnDefinitions.Add(c);
        }

        private void AddRowPadding()
        {
            RowDefinition c = new RowDefinition();
            dataGrid.RowDefinitions.Add(c);
        }

        public void AddEntry(string name, string value)
        {
            dataGrid.RowDefinitions.Add(new RowDefinition());
            TextBlock nameBlock = new TextBlock();
            nameBlock.Text = name;
            // Count - 1 is the row just added; entry k, counted from zero, lands in row 2k+1.
            nameBlock.SetValue(Grid.RowProperty, dataGrid.RowDefinitions.Count - 1);
            nameBlock.SetValue(Grid.ColumnProperty, 1);
            dataGrid.Children.Add(nameBlock);

            TextBox valueBlock = new TextBox();
            valueBlock.Text = value;
            valueBlock.SetValue(Grid.RowProperty, dataGrid.RowDefinitions.Count - 1);
            valueBlock.SetValue(Grid.ColumnProperty, 3);
            dataGrid.Children.Add(valueBlock);

            // Runs after the blocks are placed, so Count - 1 above pointed to the entry row.
            AddRowPadding();
        }
    }
}
