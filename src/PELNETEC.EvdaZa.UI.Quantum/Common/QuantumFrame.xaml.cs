/*
 * WPF user control defined by its paired XAML; the constructor only builds that markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Quantum.Common
{
    public partial class QuantumFrame : UserControl
    {
        public QuantumFrame()
        {
            InitializeComponent();
        }
    }
}
