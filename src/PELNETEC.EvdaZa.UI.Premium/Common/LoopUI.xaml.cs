/*
 * WPF Grid subclass whose content is built from the paired XAML by InitializeComponent.
 */
namespace PELNETEC.EvdaZa.UI.Premium.Common {

    public partial class LoopUI : System.Windows.Controls.Grid {

        public LoopUI() {
            InitializeComponent();
        }
    }
}
