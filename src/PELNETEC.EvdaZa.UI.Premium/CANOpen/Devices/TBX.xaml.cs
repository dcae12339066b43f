using System.Windows;
using System.Windows.Controls;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
    /// <summary>
    /// Class related to CANopen TBX
    /// </summary>
    public partial class TBX : CANopenBase
    {
        /// <summary>
        /// constructor to build TBX
        /// </summary>
        /// <param name="refnum">The device reference</param>
        /// <param name="elem">Layout element information</param>
        /// <param name="parent">Virtual canvas control in which current object is resides</param>
        public TBX(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            // InitializeComponent must run first, because the moduleName field is null until the
            // XAML is loaded.
            InitializeComponent();
            // Hands the named TextBlock to the base class, which then owns the label and shows the
            // device reference.
            ModuleName = this.moduleName;
            ModuleName.Text = refnum;
        }
    }
}
