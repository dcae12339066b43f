/*
 * Exposes, as read-only properties, the parts of the global rack view's zoom and pan control: the
 * slider, four arrows and the zoom in, zoom out and reset buttons, typed as FrameworkElement.
 */
using System.Windows;
using System.Windows.Controls;

namespace PELNETEC.EvdaZa.UIAbstraction
        {
            /// <summary>
            /// Zoom and pan control of the global rack view
            /// </summary>
            public interface ISlider
            {
                Slider Slider { get; }
                FrameworkElement LeftArrow { get; }
                FrameworkElement RightArrow { get; }
                FrameworkElement TopArrow { get; }
                FrameworkElement BottomArrow { get; }
                FrameworkElement ZoomInButton { get; }
                FrameworkElement ZoomOutButton { get; }
                FrameworkElement ResetButton { get; }
            }
        }
