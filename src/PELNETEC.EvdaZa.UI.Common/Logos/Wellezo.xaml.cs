/*
 * Code-behind for a user control whose content comes entirely from its XAML markup.
 */
using System.Windows.Controls;

namespace PELNETEC.EvdaZa.UI.Common.Logos
{
    public partial class Wellezo : UserControl
    {
        public Wellezo()
        {
            InitializeComponent();
        }
    }
}
