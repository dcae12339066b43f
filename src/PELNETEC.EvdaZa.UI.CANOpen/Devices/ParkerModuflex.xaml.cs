using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Interaction logic for ParkerModuflex.xaml
    /// </summary>
    public partial class ParkerModuflex : CANopenBase
    {
        #region constructors
        /// <summary>
        /// Initializes an instance of ParkerModuflex
        /// </summary>
        public ParkerModuflex(string refnum, ILayoutElement elem, IVirtualCanvas parent)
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
