using System;
using System.Linq;
using System.Windows;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Common;

namespace PELNETEC.EvdaZa.UIAbstraction
        {
            /// <summary>
            /// A rack as drawn in the UI, holding the module elements of one layout rack.
            /// </summary>
            public interface IRack:IBaseElement
            {

                /// <summary>
                /// Type of the actual rack
                /// </summary>
                UIElementFamily RackIdentifier { get; set; }

                /// <summary>
                /// Total number of elements in the actual rack
                /// </summary>
                int NumOfElement { get; set; }
                

                /// <summary>
                /// Actual Rack in UI
                /// </summary>
                FrameworkElement Rack { get; set; }

                /// <summary>
                /// Layaout Rack class of the Actual Rack
                /// </summary>
                ILayoutRack RackData { get; set; }


                /// <summary>
                /// Relative position of the element placed at the corresponding number offset from the beginning of the rackElements list
                /// </summary>
                /// <param name="offset">Relative position</param>
                /// <returns>vertrex</returns>
                Point? GetOffsetToElement(int offset);

                /// <summary>
                /// Gets the first occourance of the given Layout element in the Rack.
                /// </summary>
                /// <param name="elem"></param>
                /// <returns></returns>
                IElement Contains(ILayoutElement elem);

                /// <summary>
                /// Looks up the element placed in the given slot; unlike GetOffsetToElement, which
                /// counts positions in the list, this uses the slot number.
                /// </summary>
                IElement GetElementFromSlotNumber(int slotnumber);


                /// <summary>
                /// The bus of the rack drop in which the rack in.
                /// </summary>
                ILayoutLevel Bus { get; set; }
                /// <summary>
                /// The rack drop in which the rack in.
                /// </summary>
                ILayoutRackGroup Drop { get; set; }


                /// <summary>
                /// Returns the point at which the label with index i is drawn; the result is not
                /// nullable, so every index must map to a point.
                /// </summary>
                Point  GetLebelPosition(int i);

                /// <summary>
                /// Changes the state of the drop's devices from its health word; true when a health bit it reads is 0 (an error)
                /// </summary>
                bool ChangeDeviceStatus(string word, int dropnum, bool isgeneric);

            }
        }
