/*
 * A WPF user control with no logic of its own; its constructor builds the content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Common.GenericUIs
{
    public partial class EthernetPort : UserControl
    {
        public EthernetPort()
        {
            InitializeComponent();
        }
    }
}
