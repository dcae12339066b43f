using System.Windows.Shapes;
using PELNETEC.EvdaZa.DataAbstraction;


namespace PELNETEC.EvdaZa.UIAbstraction
        {
            /// <summary>
            /// Cable data web interface
            /// </summary>
            public interface ICable : IBaseElement
            {
                /// <summary>
                /// Access to Actual cable in UI
                /// </summary>
                Line Cable { get; }

                /// <summary>
                /// Bus of the Cable
                /// </summary>
                ILayoutLevel Bus { get; set; }
                /// <summary>
                /// Drop of the cable
                /// </summary>
                ILayoutRackGroup Drop { get; set; }

                /// <summary>
                /// Switches the drawn cable between its enabled and disabled look; true means
                /// disabled.
                /// </summary>
                void ChangeCableState(bool isdisable);

                /// <summary>
                /// Rack the cable leads to
                /// </summary>
                IRack Rack { get; set; }
                
            }
        }
