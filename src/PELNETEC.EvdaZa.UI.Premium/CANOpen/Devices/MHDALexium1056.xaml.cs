#region usings
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

#endregion

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
    /// <summary>
    /// MHDALexium1056 class
    /// </summary>
    public partial class MHDALexium1056 : CANopenBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MHDALexium1056" /> class.
        /// </summary>
        /// <param name="refnum">The refnum.</param>
        /// <param name="elem">The elem.</param>
        /// <param name="parent">The parent.</param>
        public MHDALexium1056(string refnum, ILayoutElement elem, IVirtualCanvas parent) : base(elem, parent)
        {
            // InitializeComponent must run first, since DeviceName is only assigned when the
            // markup loads.
            InitializeComponent();
            // The base ModuleName is pointed at the DeviceName text block so that the reference
            // written next shows in this panel.
            ModuleName = DeviceName;
            ModuleName.Text = refnum;
        }
    }
}
