using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.Common;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Interaction logic for FTB2.xaml
    /// </summary>
    public partial class FTB2 : CANopenBase
    {
        #region constructors
        /// <summary>
        /// Initializes an instance of FTB2
        /// </summary>
        public FTB2(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem,parent)
        {
            // DeviceName is only assigned after InitializeComponent has run, so the next line
            // depends on it.
            InitializeComponent();
            ModuleName = DeviceName;
            // The label shows the full reference string unchanged.
            ModuleName.Text = refnum;
        }
        #endregion
    }
}
