namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
    using System.Windows.Controls;
    using PELNETEC.EvdaZa.DataAbstraction;
    using PELNETEC.EvdaZa.UIAbstraction;

    /// <summary>
    /// This class defines the CANopen device control for the MHDA Lexium drive.
    /// </summary>
    public partial class MHDALexium : CANopenBase
    {
        /// <summary>Initializes a new instance of the <see cref="MHDALexium" /> class.</summary>
        /// <param name="refnum">Reference name.</param>
        /// <param name="elem">ILayoutElement instance.</param>
        /// <param name="parent">IVirtualCanvas parent.</param>
        public MHDALexium(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            // InitializeComponent must run first, because DeviceName stays null until the XAML is
            // loaded. Assigning ModuleName only after it lets the base class reach the label.
            this.InitializeComponent();
            this.ModuleName = this.DeviceName;
            // The reference is shown exactly as passed, with no underscore replacement as the STB
            // island does.
            this.ModuleName.Text = refnum;
        }
    }
}
