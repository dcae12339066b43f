/*
 * CANopen device view that passes the layout element and canvas to its base class, loads its XAML
 * and then shows the reference number on its device name label.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.UI.Common;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
    public partial class TSX0816DSeries : CANopenBase
    {        
        public TSX0816DSeries(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            this.ModuleName = this.DeviceName;
            // The reference number is shown as given, with underscores kept.
            this.ModuleName.Text = refnum;
        }        
    }
}
