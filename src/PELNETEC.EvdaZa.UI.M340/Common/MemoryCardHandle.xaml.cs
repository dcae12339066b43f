/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.UI.M340;

namespace PELNETEC.EvdaZa.UI.M340.Common
{
    public partial class MemoryCardHandle : UserControl
    {
        public MemoryCardHandle()
        {
            // Builds the XAML-declared visual tree when the control is constructed.
            InitializeComponent();
        }
    }
}
