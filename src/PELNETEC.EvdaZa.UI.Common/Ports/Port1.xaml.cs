namespace PELNETEC.EvdaZa.UI.Common.Ports
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Interaction logic for Port1.xaml
    /// </summary>
    public partial class Port1 : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Port1"/> class.
        /// </summary>
        public Port1()
        {
            // Loads Port1.xaml and binds LayoutRoot; any access to named elements before this call
            // finds them null.
            InitializeComponent();
        }
    }
}
