using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Interaction logic for SD3.xaml
    /// </summary>
    public partial class SD3 : CANopenBase
    {
        #region constructors
        /// <summary>
        /// Initializes an instance of SD3
        /// </summary>
        public SD3(string refnum, ILayoutElement elem, IVirtualCanvas parent)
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
