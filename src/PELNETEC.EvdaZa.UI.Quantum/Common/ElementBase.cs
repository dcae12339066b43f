/*
 * Empty UserControl subclass that adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Quantum.Common
{
	public class ElementBase : UserControl
	{
		public ElementBase()
		{
		}
	}
}
