/*
 * WPF user control whose constructor only loads the visual content declared in its XAML.
 */
using System.Windows.Controls;

namespace PELNETEC.EvdaZa.UI.CANOpen.Common
{
    public partial class LogoT : UserControl
    {
        public LogoT()
        {
            InitializeComponent();
        }
    }
}
