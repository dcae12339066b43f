/*
 * Bundles font size, weight, brush and style settings and renders them as one space-separated
 * string.
 */
namespace PELNETEC.EvdaZa.UI.Common
{
    using System.Windows;
    using System.Windows.Media;

    public class StatusPageDescription
    {
        public double FSize { get; set; }

        public FontWeight FWeight { get; set; }

        public Brush FBrush { get; set; }

        public FontStyle FStyle { get; set; }

        public override string ToString()
        {
            // Throws NullReferenceException if FBrush was never set, because the brush is the only
            // reference-type member here.
            return FSize.ToString() + " " + FWeight.ToString() + " " + FBrush.ToString() + " " + FStyle.ToString();
        }
    }
}
