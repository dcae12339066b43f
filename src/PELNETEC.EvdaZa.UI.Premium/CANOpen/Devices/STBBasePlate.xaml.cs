using System.Windows.Controls;

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
    /// <summary>
    /// One base plate of an STB island, drawn after the island's head.
    /// </summary>
    public partial class STBBasePlate : UserControl
    {
        public STBBasePlate()
        {
            InitializeComponent();
        }
    }
}
