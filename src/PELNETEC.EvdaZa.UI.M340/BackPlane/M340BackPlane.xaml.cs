namespace PELNETEC.EvdaZa.UI.M340.BackPlane
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for M340BackPlane.xaml
    /// </summary>
    public partial class M340BackPlane : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="M340BackPlane"/> class.
        /// </summary>
        /// <param name="isVisible">if set to <c>true</c> [is visible].</param>
        public M340BackPlane(bool isVisible)
        {
            // InitializeComponent must run first, because TopEllipse is only assigned once the
            // XAML has been loaded.
            this.InitializeComponent();

            // Collapsed removes the ellipse from layout instead of leaving reserved space.
            this.TopEllipse.Visibility = isVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
    }
}
