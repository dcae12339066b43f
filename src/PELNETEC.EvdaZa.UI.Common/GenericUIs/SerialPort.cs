/*
 * A WPF Grid subclass, not a UserControl; its constructor builds the content by calling
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Common.GenericUIs
{
    public partial class SerialPort : Grid
    {
        public SerialPort()
        {
            InitializeComponent();
        }
    }
}
