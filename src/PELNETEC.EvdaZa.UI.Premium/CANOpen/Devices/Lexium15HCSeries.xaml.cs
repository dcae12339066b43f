namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
    using System.Windows.Controls;
    using PELNETEC.EvdaZa.DataAbstraction;
    using PELNETEC.EvdaZa.UIAbstraction;

    /// <summary>
    /// This class defines the CANopen device control for the Lexium 15 HC series drive.
    /// </summary>
    public partial class Lexium15HCSeries : CANopenBase
    {
        /// <summary>Initializes a new instance of the <see cref="Lexium15HCSeries" /> class.</summary>
        /// <param name="refnum">Reference name.</param>
        /// <param name="elem">ILayoutElement instance.</param>
        /// <param name="parent">IVirtualCanvas parent.</param>
        public Lexium15HCSeries(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            // DeviceName is only created by InitializeComponent, so this call must come before
            // ModuleName is assigned.
            this.InitializeComponent();
            this.ModuleName = this.DeviceName;
            // The label shows the reference string exactly as it was passed to the constructor.
            this.ModuleName.Text = refnum;
        }
    }
}
