/*
 * Shows a CANopen device tile: it uses the moduleName element from the markup as its name field
 * and shows the reference number there unchanged.
 */
using System.Windows.Controls;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
    public partial class XGKS130Series : CANopenBase
    {
        public XGKS130Series(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            ModuleName = moduleName;
            ModuleName.Text = refnum;
        }
    }
}
