/*
 * Device control created by CANopenDeviceProvider for XPSMC16ZC, which shows the key upper-cased;
 * that key is already upper case, so it appears unchanged.
 */
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Device UI
    /// </summary>
    public partial class XPS16 : CANopenBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="refnum">Bus Reference number.</param>
        public XPS16(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            ModuleName = DeviceName;
            // A null refnum throws NullReferenceException here.
            ModuleName.Text = refnum.ToUpper();
        }
     }
}
