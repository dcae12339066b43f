using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Interaction logic for ATV71.xaml
    /// </summary>
    public partial class ATV71 : CANopenBase
    {
        #region constructors
        /// <summary>
        /// Initializes an instance of ATV71
        /// </summary>
        public ATV71(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem,parent)
        {
            // DeviceName is only assigned after InitializeComponent has run.
            InitializeComponent();
            ModuleName = DeviceName;
            // The full reference string becomes the label text.
            ModuleName.Text = refnum;
        }
        #endregion
    }
}
