/*
 * Device view that shows the reference number in DeviceName and fills an extra OtherCom label,
 * chosen by substrings found in that reference number.
 */
using System.Windows.Controls;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
    public partial class SPDrop : CANopenBase
    {
        public SPDrop(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            this.InitializeComponent();
            this.ModuleName = this.DeviceName;
            this.ModuleName.Text = refnum;
            CheckOtherCom(refnum);
        }

        /// <summary>
        /// The substring tests are case-sensitive. A refnum containing "FED M32" or "FSD M8" gets
        /// "OTHER COM", and every other refnum clears the label. OtherCom exists only after
        /// InitializeComponent has run.
        /// </summary>
        private void CheckOtherCom(string referenceName)
        {
            if (referenceName.Contains("FED M32") || referenceName.Contains("FSD M8"))
            {
                this.OtherCom.Text = "OTHER COM";
            }
            else
            {
                this.OtherCom.Text = "";
            }
        } 
    }
}
