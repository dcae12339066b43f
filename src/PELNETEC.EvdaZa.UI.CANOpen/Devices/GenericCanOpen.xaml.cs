using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;
namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Interaction logic for GenericCanOpen.xaml
    /// </summary>
    public partial class GenericCanOpen : CANopenBase
    {
        #region constructors
        /// <summary>
        /// Initializes an instance of GenericCanOpen
        /// </summary>
        public GenericCanOpen(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem,parent)
        {
            // DeviceName exists only after InitializeComponent, so the next line must come after
            // this call.
            InitializeComponent();
            ModuleName = DeviceName;
            // The label shows the full reference string unchanged.
            ModuleName.Text = refnum;
        }
        #endregion
    }
}
