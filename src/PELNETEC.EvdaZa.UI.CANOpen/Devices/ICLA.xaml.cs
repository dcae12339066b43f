using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Device UI
    /// </summary>
    public partial class ICLA : CANopenBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="refnum">Bus Reference number.</param>
        public ICLA(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            // DeviceName is only created here, so the assignments below must follow this call.
            InitializeComponent();
            ModuleName = DeviceName;
            // The reference code is shown unchanged, so codes differing only in case appear
            // different.
            ModuleName.Text = refnum;
        }
    }
}
