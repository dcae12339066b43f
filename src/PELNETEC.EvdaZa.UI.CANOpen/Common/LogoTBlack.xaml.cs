using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.CANOpen.Common
{
    /// <summary>
    /// LogoTBlack.
    /// </summary>
    public partial class LogoTBlack : UserControl
    {
        /// <summary>
        /// Constructor for LogoTBlack
        /// </summary>
        public LogoTBlack()
        {
            // Required to initialize variables
            this.InitializeComponent();
        }
    }
}
