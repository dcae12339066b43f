/*
 * Shows a help text block filled from the localized resource dictionary, made visible while the
 * pointer is over an ellipse and collapsed when it leaves; left-button presses and releases on the
 * ellipse are marked handled.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PELNETEC.EvdaZa.Resources.Common;
using PELNETEC.EvdaZa.UIAbstraction;

namespace PELNETEC.EvdaZa.UI.Common.GenericUIs
{
    public partial class Help : IHelp
    {
        public Help()
        {
            InitializeComponent();
            txbHelp.TextWrapping = TextWrapping.Wrap;
            txbHelp.Text = LanguageSpecificResourceLoader.Dictionary["Help"].ToString();
        }

        private void EllipseMouseEnter(object sender, MouseEventArgs e)
        {
            TextCanvas.Visibility = Visibility.Visible;
        }

        private void EllipseMouseLeave(object sender, MouseEventArgs e)
        {
            TextCanvas.Visibility = Visibility.Collapsed;
        }

        private void EllipseMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {            
            // Marking the press and the matching release handled stops them from bubbling on to
            // the containing elements.
            e.Handled = true;
        }

        private void EllipseMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {            
            e.Handled = true;
        }
    }
}
