/*
 * Loads the control's XAML layout, then attaches a fixed diagnostics tooltip that names the option
 * card.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.Common;

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Common
{
    public partial class LexiumMotionControl : UserControl
    {
        public LexiumMotionControl()
        {
            InitializeComponent();

            // Set after InitializeComponent so the tooltip goes on the fully built control.
            this.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip("AM0 FIP 001 V000: Lexium FIPIO Option Card", null));
        }
    }
}
