/*
 * Shows a CANopen device tile: it uses the DeviceName element from the markup as its name field
 * and shows the reference number there unchanged.
 */
using System.Windows.Controls;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
    public partial class TSX37 : CANopenBase
    {
        public TSX37(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            ModuleName = DeviceName;
            ModuleName.Text = refnum;
        }
    }
}
