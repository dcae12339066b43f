/*
 * WPF user control code-behind; its constructor only loads the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Premium.Common
{
    public partial class PremiumFrame : UserControl
    {
        public PremiumFrame()
        {
            InitializeComponent();
        }
    }
}
