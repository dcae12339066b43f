/*
 * WPF user control with no code-behind logic; its constructor just builds the layout declared in
 * its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.CANOpen.Common
{
    public partial class Connector : UserControl
    {
        public Connector()
        {
            InitializeComponent();
        }
    }
}
