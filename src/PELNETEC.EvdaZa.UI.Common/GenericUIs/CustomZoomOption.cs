/*
 * ComboBox whose OnKeyDown and OnKeyUp overrides do nothing, so the base ComboBox key handling in
 * those methods is skipped.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Common.GenericUIs
{
    public class CustomZoomOption : ComboBox
    {
        protected override void OnKeyDown(KeyEventArgs e)
        { }

        protected override void OnKeyUp(KeyEventArgs e)
        { }
    }
}
