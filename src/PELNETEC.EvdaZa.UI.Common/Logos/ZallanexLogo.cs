/*
 * A WPF user control with no behaviour of its own; construction only runs InitializeComponent to
 * build its content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Common.Logos
{
    public partial class ZallanexLogo : UserControl
    {
        public ZallanexLogo()
        {
            InitializeComponent();
        }
    }
}
