/*
 * Builds a CANopenBase control from elem and parent, loads its markup, then points ModuleName at
 * moduleName and sets its text to refnum.
 */
#region usings

using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;


#endregion

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
  
    public partial class XBTFC022310 :CANopenBase
    {
        public XBTFC022310(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            ModuleName= moduleName;
               ModuleName.Text =refnum;
         
        }
    }
}
