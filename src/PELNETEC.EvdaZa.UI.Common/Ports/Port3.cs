/*
 * A WPF user control whose constructor does nothing except call InitializeComponent to create its
 * content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Common.Ports
{
    public partial class Port3 : UserControl
    {
        public Port3()
        {
            InitializeComponent();
        }
    }
}
