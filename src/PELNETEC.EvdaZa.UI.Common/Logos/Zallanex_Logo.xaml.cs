/*
 * Code-behind for a logo user control; its constructor only loads the visual content declared in
 * XAML.
 */
namespace PELNETEC.EvdaZa.UI.Common.Logos
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class Zallanex_Logo : UserControl
    {
        public Zallanex_Logo()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
