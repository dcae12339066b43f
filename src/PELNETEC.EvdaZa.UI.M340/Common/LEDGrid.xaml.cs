using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.M340.Common
{
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Defines a widget for status information
    /// </summary>
    public partial class LEDGrid : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the LEDGrid class.
        /// </summary>
        public LEDGrid()
        {
            // InitializeComponent loads LEDGrid.xaml and assigns the named fields ellRunLED and
            // StatusTextBlock; they stay null until this call returns, so nothing in the
            // constructor may touch them before it.
            this.InitializeComponent();
        }
    }
}
