/*
 * WPF user control with no logic of its own; its visuals come from the paired XAML.
 */
namespace PELNETEC.EvdaZa.UI.Premium.BackPlane {

    public partial class PremiumCornerBackPlane : System.Windows.Controls.UserControl {

        public PremiumCornerBackPlane() {
            InitializeComponent();
        }
    }
}
