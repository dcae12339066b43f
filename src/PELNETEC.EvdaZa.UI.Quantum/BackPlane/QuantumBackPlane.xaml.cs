/*
 * Code-behind for a WPF user control whose visuals come entirely from its paired XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Quantum.BackPlane
{
    public partial class QuantumBackPlane : UserControl
    {
        public QuantumBackPlane()
        {
            InitializeComponent();
        }
    }
}
