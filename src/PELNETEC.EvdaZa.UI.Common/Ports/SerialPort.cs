/*
 * A WPF user control, separate from the Grid-based SerialPort in GenericUIs; its constructor only
 * calls InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Common.Ports
{
    public partial class SerialPort : UserControl
    {
        public SerialPort()
        {
            InitializeComponent();
        }
    }
}
