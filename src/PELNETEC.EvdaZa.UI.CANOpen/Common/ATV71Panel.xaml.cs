using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.CANOpen.Common
{
    /// <summary>
    /// ATV71Panel.
    /// </summary>
    public partial class ATV71Panel : UserControl
    {
        /// <summary>
        /// Constructor for ATV71Panel
        /// </summary>
        public ATV71Panel()
        {
            // Required to initialize variables
            this.InitializeComponent();           
        }
    }
}
