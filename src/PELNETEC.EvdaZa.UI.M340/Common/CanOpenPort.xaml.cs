/*
 * Draws a port as ten ellipses added to the XAML-defined LayoutRoot: a column of six at left
 * margin -8, and a column of four at left margin 6, offset half a step down.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace PELNETEC.EvdaZa.UI.M340.Common
{
  public partial class CanOpenPort : UserControl
  {
    public CanOpenPort()
    {
      this.InitializeComponent();
      // Must run after InitializeComponent, because LayoutRoot and the EllipseStyle resource come
      // from the loaded XAML.
      this.InitializeUI();
    }

    private void InitializeUI()
    {
      for (int index = 0; index < 6; ++index)
        this.LayoutRoot.Children.Add((UIElement) new Ellipse()
        {
          Style = this.Resources[(object) "EllipseStyle"] as Style,
          Margin = new Thickness(-8.0, (double) (-7 + index * 14), 0.0, 0.0)
        });
      for (int index = 0; index < 4; ++index)
        this.LayoutRoot.Children.Add((UIElement) new Ellipse()
        {
          Style = this.Resources[(object) "EllipseStyle"] as Style,
          Margin = new Thickness(6.0, (double) (7 + index * 14), 0.0, 0.0)
        });
    }
  }
}
