/*
 * Sets up a drive's device view: it shows the reference text as the module name and shows one of
 * two images based on that text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.UI.Premium.CANOpen.Common;
using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.DataAbstraction;

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
    public partial class ATV : CANopenBase
    {
        public ATV(string refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem,parent)
        {
            InitializeComponent();
            // InitializeComponent must run first, because it sets the named markup elements read
            // here.
            ModuleName = moduleName;
            ModuleName.Text = refnum;
            // Any refnum containing "ATV38 PKW" shows atv38Fan; all others show atv58F.
            if (refnum.Contains("ATV38 PKW"))
            {
                atv38Fan.Visibility = Visibility.Visible;
                atv58F.Visibility = Visibility.Collapsed;
            }
            else
            {
                atv38Fan.Visibility = Visibility.Collapsed;
                atv58F.Visibility = Visibility.Visible;
            }
        }

        
    }
}
