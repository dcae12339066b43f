using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.CANOpen.Devices
{
    /// <summary>
    /// Interaction logic for Lexium1.xaml
    /// </summary>
    public partial class Lexium1 : CANopenBase
    {
        #region constructors
        /// <summary>
        /// Initializes an instance of Lexium1
        /// </summary>
        public Lexium1(string refnum, ILayoutElement elem, IVirtualCanvas parent)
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
