/*
 * A CANopen device tile that loads its XAML layout. It uses the DeviceName text block as the
 * base's ModuleName and writes the reference number into it; click and status behaviour come from
 * CANopenBase.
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
    public partial class MHDALexium11Series : PELNETEC.EvdaZa.UI.Premium.CANOpen.CANopenBase
    {
        public MHDALexium11Series(String refnum, ILayoutElement elem, IVirtualCanvas parent)
            : base(elem, parent)
        {
            InitializeComponent();
            // ModuleName must be assigned after InitializeComponent, which creates DeviceName.
            ModuleName = DeviceName;
            ModuleName.Text = refnum;
        }
    }
}
