/*
 * Builds a CANopenBase control: the base receives elem and parent, the markup loads, then
 * ModuleName becomes moduleName and its text becomes refnum.
 */
#region usings

using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;


#endregion

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
   
    public partial class XBTFC08Series : CANopenBase
    {
        public XBTFC08Series(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            ModuleName= moduleName;
               ModuleName.Text =refnum;
         
        }
    }
}
