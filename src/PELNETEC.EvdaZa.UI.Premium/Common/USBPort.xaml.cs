/*
 * WPF user control code-behind that adds nothing beyond loading its markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.Resources;

namespace PELNETEC.EvdaZa.UI.Premium.Common
{
    public partial class USBPort : UserControl
    {
        public USBPort()
        {
            // Loads the XAML content; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
