/*
 * Device control created by CANopenDeviceProvider for FTB_1CN08E08CM0, FTB_1CN16CM0 and
 * FTB_1CN16EM0, which loads its XAML, points ModuleName at DeviceName and shows the given key
 * unchanged.
 */
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Device UI
    /// </summary>
    public partial class FTB1 : CANopenBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="refnum">Bus Reference number.</param>
        public FTB1(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            ModuleName = DeviceName;
            ModuleName.Text = refnum;
        }


    }
}
