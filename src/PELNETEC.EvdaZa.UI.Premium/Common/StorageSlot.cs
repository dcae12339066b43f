/*
 * A WPF user control whose visual content is defined by its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;


namespace PELNETEC.EvdaZa.UI.Premium.Common {
    public partial class StorageSlot : System.Windows.Controls.UserControl {
        
        public StorageSlot() {
            // Loads that markup; without this call the control shows nothing.
            this.InitializeComponent();
        }
    }
}
