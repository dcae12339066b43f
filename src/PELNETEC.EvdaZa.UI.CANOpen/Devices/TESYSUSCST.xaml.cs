/*
 * Device control created by CANopenDeviceProvider for TeSysU_Sc_St, TeSysU_Sc_Ad and TeSysU_C_Ad,
 * which shows the key upper-cased, so "TeSysU_Sc_Ad" appears as "TESYSU_SC_AD".
 */
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Device UI
    /// </summary>
    public partial class TESYSUSCST : CANopenBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="refnum">Bus Reference number.</param>
        public TESYSUSCST(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            ModuleName = DeviceName;
            // ToUpper uses the current culture, and a null refnum throws NullReferenceException
            // here.
            ModuleName.Text = refnum.ToUpper();
        }
    }
}
