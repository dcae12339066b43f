/*
 * Device control created by CANopenDeviceProvider for APP_1CCO0 and APP_1CCO2, which loads its
 * XAML, points ModuleName at DeviceName and shows the key unchanged.
 */
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Device UI
    /// </summary>
    public partial class App1Cco : CANopenBase
    {

        public App1Cco(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            ModuleName = DeviceName;
            ModuleName.Text = refnum;
        }
     }
}
