/*
 * Code-behind for a WPF user control whose only logic is building its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.Resources.M340;
using System.Windows;
using PELNETEC.EvdaZa.Resources.Common;
using PELNETEC.EvdaZa.UI.M340;

namespace PELNETEC.EvdaZa.UI.M340.Common
{
    public partial class IOIdentifier :UserControl
    {
        public IOIdentifier()
        {
            // InitializeComponent loads the XAML markup; without it the control stays empty.
            InitializeComponent();
        }
    }
}
