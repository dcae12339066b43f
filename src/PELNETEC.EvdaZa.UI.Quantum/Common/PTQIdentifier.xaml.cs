/*
 * Grid subclass whose content comes entirely from its paired XAML markup.
 */
using System.Windows.Controls;

namespace PELNETEC.EvdaZa.UI.Quantum.Common
{
    public partial class PTQIdentifier : Grid
    {
        public PTQIdentifier()
        {
            InitializeComponent();
        }
    }
}
