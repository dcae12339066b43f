using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.CANOpen.Common
{
    /// <summary>
    /// Connector1.
    /// </summary>
    public partial class Connector1 : UserControl
    {
        /// <summary>
        /// Constructor for Connector1.
        /// </summary>
        public Connector1()
        {
            // Required to initialize variables
            this.InitializeComponent();         
        }
    }
}
