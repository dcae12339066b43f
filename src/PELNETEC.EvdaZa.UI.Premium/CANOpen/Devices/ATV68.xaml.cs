/*
 * CANopen device view whose base class receives the layout element and canvas; after the XAML
 * loads, its module label shows the reference number.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.DataAbstraction;

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
    public partial class ATV68 : CANopenBase
    {
        public ATV68(string refnum, ILayoutElement elem, IVirtualCanvas parent):base(elem, parent)
        {
            InitializeComponent();
            this.ModuleName = moduleName;            
            // Underscores become spaces, so "ATV68_A" is shown as "ATV68 A".
            this.ModuleName.Text = refnum.Replace('_',' ');
        }               
    }
}
