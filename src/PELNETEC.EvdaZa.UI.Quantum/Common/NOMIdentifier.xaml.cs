/*
 * WPF code-behind whose constructor only loads the control's markup through InitializeComponent,
 * adding no state or behavior.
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
    public partial class NOMIdentifier
    {
        public NOMIdentifier()
        {
            InitializeComponent();
        }
    }
}
