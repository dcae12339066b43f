/*
 * Device view for refnums containing "TBX E". After loading its XAML, it gives DeviceName to the
 * base as ModuleName and sets that element to the reference number.
 */
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;
using System.Windows.Controls;

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
    public partial class TBX08CSeries : CANopenBase
    {
        public TBX08CSeries(string refnum, ILayoutElement elem, IVirtualCanvas parent) : base(elem, parent)
        {
            this.InitializeComponent();

            this.ModuleName = this.DeviceName;
            this.ModuleName.Text = refnum;
        }
    }
}
