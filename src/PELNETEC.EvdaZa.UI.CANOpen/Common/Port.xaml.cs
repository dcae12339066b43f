/*
 * WPF user control whose constructor only loads the layout declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace PELNETEC.EvdaZa.UI.CANOpen.Common
{
    public partial class Port : UserControl
    {
        public Port()
        {
            InitializeComponent();
        }
    }
}
