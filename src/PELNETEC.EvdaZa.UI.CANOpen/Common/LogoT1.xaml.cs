/*
 * WPF user control whose appearance comes entirely from its XAML, loaded at construction.
 */
using System.Windows.Controls;

namespace PELNETEC.EvdaZa.UI.CANOpen.Common
{
    public partial class LogoT1 : UserControl
    {
        public LogoT1()
        {
            InitializeComponent();
        }
    }
}
