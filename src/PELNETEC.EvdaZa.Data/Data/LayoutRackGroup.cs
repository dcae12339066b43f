using System.Collections.Generic;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Data.Utility;

namespace PELNETEC.EvdaZa.Data.Data
{
    /// <summary>
    ///     Represents concrete class of <see cref="ILayoutRackGroup"/>
    /// </summary>
    public class LayoutRackGroup:ILayoutRackGroup, ILayoutDataInfoManupulator            
    {

        /// <summary>
        ///      Inializes the collections of <see cref="LayoutRacks"/> and <see cref="NodeInfo"/>             
        /// </summary>   
        public LayoutRackGroup()
        {
            // The list starts empty rather than null, so callers can add racks and enumerate them
            // without a null check.
            this.LayoutRacks = new List<ILayoutRack>();
            // NodeInfo starts empty so the info helpers work right after construction. If the
            // setter later assigns null, RemoveNodeInfo will throw.
            this.NodeInfo = new Dictionary<string, string>();
        }

        /// <summary>
        ///     Gets Collection of Layout Racks
        /// </summary>
        public List<ILayoutRack> LayoutRacks { get; set; }
                
        /// <summary>
        ///      Gets additional information of Layout RackGroup
        /// </summary>
        public Dictionary<string, string> NodeInfo { get; set; }

        /// <summary>
        ///      Add additional information to <see cref="NodeInfo"/> of Layout RackGroup
        /// </summary>
        /// <param name="key"> Key of additional information</param>
        /// <param name="value"> Additional information </param>
        public void AddNodeInfo(string key, string value)
        {
            // This is first-write-wins. A second call with the same key keeps the original value.
            // Keys are compared case-sensitively by the default string comparer.
            LayoutDataManipulator.AddNodeInfo(this.NodeInfo, key, value);                        
        }

        /// <summary>
        ///     Remove additional information to <see cref="NodeInfo"/> of LayoutRackGroup
        /// </summary>
        /// <param name="key"> Key of additional information</param> 
        public void RemoveNodeInfo(string key)
        {
            // This removes the entry only if it is present. It requires NodeInfo to be non-null
            // and the key to be non-null.
            LayoutDataManipulator.RemoveNodeInfo(this.NodeInfo, key);            
        }        
        
        /// <summary>
        ///     Intialize to Tag property of <see cref="ILayoutRackGroup"/> when creating Layout RackGroup 
        /// </summary>
        public object Tag { get; set; }        
    }
}
