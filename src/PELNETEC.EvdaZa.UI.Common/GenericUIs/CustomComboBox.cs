/*
 * Combo box whose key-down and key-up overrides have empty bodies, so the base ComboBox keyboard
 * handling is skipped.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace PELNETEC.EvdaZa.UI.Common.GenericUIs
{
	public class CustomComboBox:ComboBox
	{
		protected override void OnKeyDown(KeyEventArgs e)
		{
		}
		protected override void OnKeyUp(KeyEventArgs e)
		{
		}
	}
}
