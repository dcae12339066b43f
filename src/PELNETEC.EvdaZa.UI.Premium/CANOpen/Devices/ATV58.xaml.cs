/*
 * Shows a CANopen device tile: it uses the moduleName element from the markup as its name field
 * and shows the reference number there with underscores replaced by spaces.
 */
using System.Windows.Controls;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.Common;

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
    public partial class ATV58 : CANopenBase
    {
        public ATV58(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            ModuleName = moduleName;
            ModuleName.Text = refnum.Replace('_', ' ');
        }
    }
}
