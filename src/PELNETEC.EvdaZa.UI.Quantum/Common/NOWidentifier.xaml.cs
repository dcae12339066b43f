/*
 * Grid subclass whose constructor loads its XAML-defined layout through InitializeComponent; it
 * adds no other behavior.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace PELNETEC.EvdaZa.UI.Quantum.Common
{
    public partial class NOGIdentifier : Grid
    {
        public NOGIdentifier()
        {
            InitializeComponent();
        }
    }
}
