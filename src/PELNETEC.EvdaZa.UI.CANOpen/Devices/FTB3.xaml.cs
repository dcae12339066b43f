/*
 * Device control created by CANopenDeviceProvider for the key FTM_1CN10, despite the FTB3 class
 * name, which loads its XAML, points ModuleName at DeviceName and shows the key unchanged.
 */
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Device UI
    /// </summary>
    public partial class FTB3 : CANopenBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="refnum">Bus Reference number.</param>
        public FTB3(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            ModuleName = DeviceName;
            ModuleName.Text = refnum;
        }
     }
}
