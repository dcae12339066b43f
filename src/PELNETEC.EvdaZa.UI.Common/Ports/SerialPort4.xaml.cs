namespace PELNETEC.EvdaZa.UI.Common.Ports
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Interaction logic for SerialPort4.xaml
    /// </summary>
    public partial class SerialPort4 : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SerialPort4"/> class.
        /// </summary>
        public SerialPort4()
        {
            // Loads SerialPort4.xaml and binds LayoutRoot; named elements are null before this
            // call.
            this.InitializeComponent();
        }
    }
}
