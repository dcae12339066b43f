/*
 * Grid subclass with no logic beyond building its paired XAML content.
 */
using System.Windows.Controls;

namespace PELNETEC.EvdaZa.UI.Quantum.Common
{
    public partial class PowerSupplyIdentifier : Grid
    {
        public PowerSupplyIdentifier()
        {
            InitializeComponent();
        }
    }
}
