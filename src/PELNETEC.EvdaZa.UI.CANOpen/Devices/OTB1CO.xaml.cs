/*
 * Device control created by CANopenDeviceProvider for the single key OTB_1C0_DM9LP, which loads
 * its XAML, points ModuleName at the DeviceName element and shows the key unchanged as its name.
 */
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Device UI
    /// </summary>
    public partial class OTB1CO : CANopenBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="refnum">Bus Reference number.</param>
        public OTB1CO(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            ModuleName = DeviceName;
            ModuleName.Text = refnum;
        }
    }
   }
