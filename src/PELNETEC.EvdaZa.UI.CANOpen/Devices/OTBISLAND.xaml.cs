/*
 * Device control created by CANopenDeviceProvider for the single key OTB_ISLAND, which loads its
 * XAML, points ModuleName at the DeviceName element and shows the key unchanged as its name.
 */
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Device UI
    /// </summary>
    public partial class OTBIsland : CANopenBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="refnum">Bus Reference number.</param>
        public OTBIsland(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            ModuleName = DeviceName;
            ModuleName.Text = refnum;
        }
    }
}
