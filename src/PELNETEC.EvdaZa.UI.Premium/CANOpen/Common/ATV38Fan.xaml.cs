using System.Windows.Controls;

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Common
{
    /// <summary>
    /// Fan of an ATV38 drive, shown on the ATV tile in place of the ATV58 fan.
    /// </summary>
    public partial class ATV38Fan : UserControl
    {
        public ATV38Fan()
        {
            InitializeComponent();
        }
    }
}
