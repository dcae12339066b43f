/*
 * Device control created by CANopenDeviceProvider for LXM05_MFB and LXM05_V1_12, which loads its
 * XAML, points ModuleName at the DeviceName element and shows the given key unchanged as its name.
 */
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Device UI
    /// </summary>
    public partial class Lexium : CANopenBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="refnum">Bus Reference number.</param>
        public Lexium(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            ModuleName = DeviceName;
            ModuleName.Text = refnum;
        }
    }
   }
