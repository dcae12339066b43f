/*
 * A WPF user control with no members beyond its constructor, which calls InitializeComponent to
 * build its content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Common.Ports
{
    public partial class SerialPort3 : UserControl
    {
        public SerialPort3()
        {
            InitializeComponent();
        }
        
    }
}
