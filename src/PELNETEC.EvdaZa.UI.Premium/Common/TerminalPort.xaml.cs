/*
 * WPF user control with no code-behind logic beyond loading its XAML.
 */
namespace PELNETEC.EvdaZa.UI.Premium.Common {

    public partial class TerminalPort : System.Windows.Controls.UserControl {

        public TerminalPort() {
            InitializeComponent();
        }
    }
}
