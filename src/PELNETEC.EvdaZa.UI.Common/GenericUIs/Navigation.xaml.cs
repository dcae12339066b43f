/*
 * Navigation panel with four pan arrows, zoom-in and zoom-out buttons, a reset button and a
 * slider. The control itself sets localized tooltips and gives visual feedback. Its parts are
 * handed out through the ISlider properties so other code can attach the actual panning and
 * zooming. Hovering a shape swaps it between two styles from the control's resources. Pressing and
 * releasing changes the fill of the two zoom rectangles only.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

using PELNETEC.EvdaZa.UIAbstraction;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Resources.Common;

namespace PELNETEC.EvdaZa.UI.Common.GenericUIs
{
    public partial class Navigation : UserControl, ISlider
    {
		public Navigation()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the named elements it touches are created
            // there and would otherwise still be null.
            SetToolTips();
        }

        /// <summary>
        /// Each zoom button is built from several shapes, and every one of them gets the same
        /// tooltip so that hovering any part shows it. Tooltip text is looked up by key in the
        /// language dictionary at construction time.
        /// </summary>
        private void SetToolTips()
        {
            Leftpath.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["NavigateLeft"].ToString()));
            Rightpath.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["NavigateRight"].ToString()));
            TopPath.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["NavigateUp"].ToString()));
            BottomPath.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["NavigateDown"].ToString()));
            ZoominRect.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["ZoomIn"].ToString()));
            ellZoomIn.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["ZoomIn"].ToString()));
            pthZoomIn1.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["ZoomIn"].ToString()));
            pthZoomIn2.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["ZoomIn"].ToString()));
            rectZoomIn1.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["ZoomIn"].ToString()));
            ZoomOutRect.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["ZoomOut"].ToString()));
            ellZoomOut.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["ZoomOut"].ToString()));
            rectZoomOut1.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["ZoomOut"].ToString()));
            pthZoomOut.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["ZoomOut"].ToString()));
            ellReset.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["Reset"].ToString()));
            txtReset.SetValue(ToolTipService.ToolTipProperty, DiagnosticsResource.CreateToolTip(LanguageSpecificResourceLoader.Dictionary["Reset"].ToString()));
        }

		#region Event Handlers

		/// <summary>
		/// The cast throws InvalidCastException if this handler is attached to anything that is not
		/// a Shape. The `as` cast leaves the style null if the resource is missing or is not a
		/// Style.
		/// </summary>
		private void PathMouseEnter( object sender, MouseEventArgs e )
		{
			Shape shape = ( Shape ) sender;
			shape.Style = Resources["ZoomesStyle"] as Style;
		}

		/// <summary>
		/// Counterpart of PathMouseEnter, restoring the resting style when the pointer leaves.
		/// </summary>
		private void PathMouseLeave( object sender, MouseEventArgs e )
		{
			Shape shape = ( Shape ) sender;
			shape.Style = Resources["ArrowStyle"] as Style;
		}

		/// <summary>
		/// Only the two zoom rectangles react; presses on any other sender pass through untouched
		/// and unhandled. Marking the event handled stops the press from bubbling to ancestor
		/// elements.
		/// </summary>
		private void PathMouseLeftButtonDown( object sender, MouseButtonEventArgs e )
		{
			if( sender == ZoominRect || sender == ZoomOutRect)
			{
				Rectangle rect = ( Rectangle ) sender;
				rect.Fill = Resources[ "RectMouseDownBrush" ] as System.Windows.Media.Brush;
				e.Handled = true;
			}
		}

		/// <summary>
		/// Restores the normal fill that the press handler replaced, but unlike the press handler
		/// it leaves the event unhandled.
		/// </summary>
		private void PathMouseLeftButtonUp( object sender, MouseButtonEventArgs e )
		{
			if( sender == ZoominRect || sender == ZoomOutRect)
			{
				Rectangle rect = ( Rectangle ) sender;
				rect.Fill = Resources[ "RectNormalBrush" ] as System.Windows.Media.Brush;
			}
		}

        #endregion
        #region ISlider Members

        /// <summary>
        /// These ISlider members return the named XAML parts directly. ResetButton returns the
        /// container grdReset, while the tooltips sit on its inner ellReset and txtReset.
        /// </summary>
        public Slider Slider
        {
            get { return slider; }
        }

        public FrameworkElement LeftArrow
        {
            get { return Leftpath; }
        }

        public FrameworkElement RightArrow
        {
            get { return Rightpath; }
        }

        public FrameworkElement TopArrow
        {
            get { return TopPath; }
        }

        public FrameworkElement BottomArrow
        {
            get { return BottomPath; }
        }

        public FrameworkElement ZoomInButton
        {
            get { return ZoominRect; }
        }

        public FrameworkElement ZoomOutButton
        {
            get { return ZoomOutRect; }
        }

        public FrameworkElement ResetButton
        {
            get { return grdReset; }
        }
        #endregion

    }

}
