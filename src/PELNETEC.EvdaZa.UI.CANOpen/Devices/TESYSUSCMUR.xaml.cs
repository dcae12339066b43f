/*
 * Device control created by CANopenDeviceProvider for TeSysU_C_Mu_L, TeSysU_C_Mu_R, TeSysU_Sc_Mu_R
 * and TeSysU_Sc_Mu_L, which shows the key upper-cased, so "TeSysU_C_Mu_L" appears as
 * "TESYSU_C_MU_L".
 */
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Device UI
    /// </summary>
    public partial class TESYSUSCMUR : CANopenBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="refnum">Bus Reference number.</param>
        public TESYSUSCMUR(string refnum, ILayoutElement elem, IVirtualCanvas parent)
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
