using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Interaction logic for Osicoder.xaml
    /// </summary>
    public partial class Osicoder : CANopenBase
    {
        #region constructors
        /// <summary>
        /// Initializes an instance of Osicoder
        /// </summary>
        public Osicoder(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem,parent)
        {
            // DeviceName is only assigned after InitializeComponent has run, so it comes first.
            InitializeComponent();
            ModuleName = DeviceName;
            // The full reference string becomes the label text.
            ModuleName.Text = refnum;
        }
        #endregion
    }
}
