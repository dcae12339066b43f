using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.M340.Module
{
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Defines a widget for Modue Name and Module LED Status
    /// </summary>
    public partial class ModuleFrame : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the ModuleFrame class.
        /// </summary>
        public ModuleFrame()
        {
            // InitializeComponent loads ModuleFrame.xaml, which creates a nested LEDGrid; the
            // ModuleName and LED fields stay null until this call returns, so any setup using them
            // must come after it.
            this.InitializeComponent();
        }
    }
}
