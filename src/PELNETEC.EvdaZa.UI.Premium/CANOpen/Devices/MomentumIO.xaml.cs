/*
 * Sets up an I/O module's device view, showing the reference text as its name.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.DataAbstraction;

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
    public partial class MomentumIO : CANopenBase
    {
        public MomentumIO(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            // DeviceName is only set by InitializeComponent, so this assignment must follow it.
            ModuleName = DeviceName;
            ModuleName.Text = refnum;
        }

        
    }
}
