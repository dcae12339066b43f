/*
 * Slider that overrides key-down and key-up with empty methods, so the base class's OnKeyDown and
 * OnKeyUp code never runs for it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Common.GenericUIs
{
    public class CustomSlider : Slider
    {
        protected override void OnKeyDown(KeyEventArgs e)
        {            
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
        }
    }
}
