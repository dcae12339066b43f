/*
 * Builds a CANopenBase control from elem and parent, loads its markup, then points ModuleName at
 * DeviceName and sets its text to refnum.
 */
#region usings

using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;


#endregion

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
   
    public partial class Lexium2Temp : CANopenBase
    {
        public Lexium2Temp(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            ModuleName=DeviceName;
               ModuleName.Text =refnum;
         
        }
    }
}
