/*
 * A WPF Grid whose layout is declared in XAML; the constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Quantum.Common
{
    public partial class ModuleIOPort : Grid
    {
        public ModuleIOPort()
        {
            InitializeComponent();
        }
    }
}
