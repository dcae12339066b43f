/*
 * WPF code-behind: the constructor loads the control's markup, and IsCRA maps a boolean onto the
 * ToBeHiddenForCRA element's visibility.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PELNETEC.EvdaZa.UI.Common;
using PELNETEC.EvdaZa.UI.Common.GenericUIs;
using PELNETEC.EvdaZa.UI.Common.Resources;

namespace PELNETEC.EvdaZa.UI.Quantum.Common
{
    public partial class CRP312Identifier
    {
        public CRP312Identifier()
        {
            InitializeComponent();
        }
        public bool IsCRA
        {
            // A Hidden element also reads as true here, though the setter only ever writes
            // Collapsed or Visible.
            get { return ToBeHiddenForCRA.Visibility != Visibility.Visible; }
            set { ToBeHiddenForCRA.Visibility = value ? Visibility.Collapsed : Visibility.Visible; }
        }
    }
}
