/*
 * Attaches a status page as a child of the panel three ancestors above a scaling canvas.
 */
using System.Windows;
using System.Windows.Controls;

namespace PELNETEC.EvdaZa.UI.Quantum.Status
{
    public static class SetParentForStatusPage
    {
        /// <summary>
        /// The parent, grandparent and great-grandparent must each be a non-null Panel, or an
        /// exception is thrown.
        /// </summary>
        public static void SetParent(Panel scalingcanvas, UserControl statuspage)
        {
            ((Panel)((Panel)((Panel)scalingcanvas.Parent).Parent).Parent).Children.Add(statuspage);
        }
    }
}
