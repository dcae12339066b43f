using System.Windows.Media;
using System.Windows.Controls;

namespace PELNETEC.EvdaZa.UIAbstraction
        {
            /// <summary>
            /// Virtual canvas Web Insterface to interact with runtime to implement Cable drawing and Group container
            /// </summary>
            public interface IVirtualCanvas
            {
                /// <summary>
                /// Actual Canvas in UI
                /// </summary>
                Canvas MyVirtualCanvas { get; }

                /// <summary>
                /// Adds a transform to the canvas so that it follows the zoom of ParentPanel.
                /// </summary>
                void AddTransforn(Transform t);
                /// <summary>
                /// Clears the canvas so it can be drawn again.
                /// </summary>
                void ResetCanvas();
                IScalingPanel ParentPanel { get; set; }

                /// <summary>
                /// Makes the canvas react to the mouse or not
                /// </summary>
                void HandleMouseEvent(bool isHandle);
            }
        }
