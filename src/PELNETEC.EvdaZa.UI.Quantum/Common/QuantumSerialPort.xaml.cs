/*
 * Grid whose content comes entirely from its markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Quantum.Common
{
	public partial class QuantumSerialPort : Grid
	{
		public QuantumSerialPort()
		{
			// Required to initialize variables
			InitializeComponent();
		}
	}
}
