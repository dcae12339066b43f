/*
 * WPF user control whose constructor just loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace PELNETEC.EvdaZa.UI.Premium.Common
{
    public partial class SlotB : UserControl
    {
        public SlotB()
        {
            InitializeComponent();
        }
    }
}
