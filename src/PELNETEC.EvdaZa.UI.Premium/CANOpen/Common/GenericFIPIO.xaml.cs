/*
 * Fallback CANopen device view that hands its XAML moduleName text element to the base as
 * ModuleName and shows the reference number in it.
 */
using System.Windows.Controls;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Common
{
    public partial class GenericFIPIO : CANopenBase
    {
        public GenericFIPIO(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base (elem, parent)
        {
            this.InitializeComponent();
            this.ModuleName = this.moduleName;
            moduleName.Text = refnum;
        }
    }
}
