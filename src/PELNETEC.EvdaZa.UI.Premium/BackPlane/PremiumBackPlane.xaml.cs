/*
 * Code-behind for a WPF user control that defines nothing beyond a constructor loading its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Premium.BackPlane
{
    public partial class PremiumBackPlane : UserControl
    {
        public PremiumBackPlane()
        {
            // Builds the control's visual tree from the compiled markup.
            InitializeComponent();
        }
    }
}
