namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
    using System.Windows.Controls;
    using PELNETEC.EvdaZa.DataAbstraction;
    using PELNETEC.EvdaZa.UIAbstraction;

    /// <summary>
    /// This class defines the CANopen device control for the TSX57 controller.
    /// </summary>
    public partial class TSX57 : CANopenBase
    {
        /// <summary>Initializes a new instance of the <see cref="TSX57" /> class.</summary>
        /// <param name="refnum">Reference name.</param>
        /// <param name="elem">ILayoutElement instance.</param>
        /// <param name="parent">IVirtualCanvas parent.</param>
        public TSX57(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            // DeviceName exists only after InitializeComponent, so ModuleName has to be bound
            // after this call.
            this.InitializeComponent();
            this.ModuleName = this.DeviceName;
            // The reference text is copied unchanged into the label that ModuleName now points at.
            this.ModuleName.Text = refnum;
        }
    }
}
