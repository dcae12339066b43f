/*
 * Device control created by CANopenDeviceProvider for ATV31_V1_1, ATV31_V1_2, ATV31_V1_7 and
 * ATV31T_V1_3, which loads its XAML, points ModuleName at DeviceName and shows the given key
 * unchanged as its name.
 */
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Device UI
    /// </summary>
    public partial class ATV31 : CANopenBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="refnum">Bus Reference number.</param>
        public ATV31(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            ModuleName = DeviceName;
            ModuleName.Text = refnum;
        }
    }
}
