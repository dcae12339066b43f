using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Interaction logic for STB.xaml
    /// </summary>
    public partial class STB : CANopenBase
    {
        #region constructors
        /// <summary>
        /// Initializes an instance of STB
        /// </summary>
        public STB(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem,parent)
        {
            // DeviceName is only assigned after InitializeComponent has run.
            InitializeComponent();
            ModuleName = DeviceName;
            // Only the third '_'-separated part is shown, so "a_b_c" shows "c" and fewer than two
            // underscores throws.
            ModuleName.Text = refnum.Split( '_')[2];
        }
        #endregion
    }
}
