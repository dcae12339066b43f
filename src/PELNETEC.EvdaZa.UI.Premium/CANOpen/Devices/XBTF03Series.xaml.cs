/*
 * A CANopen device tile that loads its XAML layout. It uses the moduleName text block as the
 * base's ModuleName and shows the reference number; all other behaviour comes from CANopenBase.
 */
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Communication;
using PELNETEC.EvdaZa.UI.Premium.Status;
using PELNETEC.EvdaZa.UIAbstraction;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Premium.CANOpen.Devices
{
   public partial class XBTF03Series :PELNETEC.EvdaZa.UI.Premium.CANOpen.CANopenBase
    {
        public XBTF03Series(String refnum,ILayoutElement elem, IVirtualCanvas parent):base(elem,parent)
        {
            InitializeComponent();
            ModuleName = moduleName;
            ModuleName.Text = refnum;

        }
    }
}
