/*
 * Code-behind for a XAML user control whose constructor only builds the layout defined in markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.UI.Common.GenericUIs;
using PELNETEC.EvdaZa.Resources.Common;
using System.Windows.Interop;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;


namespace PELNETEC.EvdaZa.UI.Quantum.CPU
{
    public partial class QuantumCPUFrontPanel : UserControl
    {
        public QuantumCPUFrontPanel()
        {
            // Loads the paired XAML, so named elements stay unset until this call runs.
            InitializeComponent();
        }
    }
}
