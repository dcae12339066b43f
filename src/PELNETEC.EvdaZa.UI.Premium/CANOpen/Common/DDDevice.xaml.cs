/*
 * Code-behind for a WPF user control whose only member is the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Common
{
    public partial class DDDevice : UserControl
    {
        public DDDevice()
        {
            // Loads the paired XAML content.
            InitializeComponent();
        }
    }
}
