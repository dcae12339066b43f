using System;
using System.Windows.Media;
using System.Windows.Controls;


namespace PELNETEC.EvdaZa.UIAbstraction
        {
            /// <summary>
            /// Provides Web interface to implement ScalingPanel.
            /// A class implenented this iterface must do the scalling
            /// </summary>
            public interface IScalingPanel
            {
                /// <summary>
                /// Current zoom factor applied to the panel content.
                /// </summary>
                double ScaleValue { get; set; }

                /// <summary>
                /// Sets the size limit that decides when the ScaleCrossed and ScaleDown events are
                /// raised.
                /// </summary>
                void SetScaleLimit(double maxsize);
                /// <summary>
                /// Lower bound for ScaleValue; it is read-only, so implementers derive it and
                /// callers cannot set it.
                /// </summary>
                double MinScaleValue{get;}
                /// <summary>
                /// Largest scale value of the panel
                /// </summary>
                double MaxScaleValue { get; }
                /// <summary>
                /// Resets the zoom and pan transforms of the panel
                /// </summary>
                void ResetTransformValues();

                /// <summary>
                /// Order in which zoom levels are applied.
                /// </summary>
                int ZoomOrder { get; set; }
                /// <summary>
                /// Adds and removes transforms that take part in the overall scale; a removed
                /// transform should be the same instance that was added.
                /// </summary>
                void AddTransforn(Transform t);
                void RemoveTransforn(Transform t);
                /// <summary>
                /// The panel the scaling is applied to.
                /// </summary>
                Panel MyScalingPanel { get; set; }
                /// <summary>
                /// Returns the panel to its unscaled starting state.
                /// </summary>
                void ResetScalingPanel();
                double ScaleLimit { get; set; }
                /// <summary>
                /// Closes open popups, for example before rescaling, so that none is left placed at
                /// a stale position.
                /// </summary>
                void CloseAllPopUps();
            }
        }
