/*
 * Code-behind for a WPF user control that adds no behavior beyond loading its XAML-defined content
 * when constructed.
 */
namespace PELNETEC.EvdaZa.UI.Common
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    public partial class EthernetPort : UserControl
    {
        public EthernetPort()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
