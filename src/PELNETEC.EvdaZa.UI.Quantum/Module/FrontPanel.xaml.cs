/*
 * Grid subclass whose constructor builds its XAML-defined content through InitializeComponent,
 * which must run before any named child element is used.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Quantum.Module
{
    public partial class FrontPanel : Grid
    {
        public FrontPanel()
        {
            InitializeComponent();
        }

        public void ChangeToTwoSlots(HorizontalAlignment alignment, Int32 numberOfSlots)
        {

        }

    }
}
