/*
 * Code-behind for a user control whose content comes entirely from its XAML markup.
 */
using System.Windows.Controls;

namespace PELNETEC.EvdaZa.UI.Common.Ports
{
    public partial class SerialPort1 : UserControl
    {
        public SerialPort1()
        {
            InitializeComponent();
        }
    }
}
