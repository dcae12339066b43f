using System.Collections.Generic;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Data.Utility;

namespace PELNETEC.EvdaZa.Data.Data
{
    /// <summary>
    ///     Represents concrete class of <see cref="ILayoutIOGroup"/>
    /// </summary>
    public class LayoutIOGroup:ILayoutIOGroup, ILayoutDataInfoManupulator            
    {                    
        /// <summary>
        ///      Inializes the collections of <see cref="NodeInfo"/>             
        /// </summary>   
        public LayoutIOGroup()
        {
            // An IO group holds no child list, so NodeInfo is the only collection set up here. It
            // starts empty so the info helpers work right away.
            this.NodeInfo = new Dictionary<string, string>();
        }
            
        /// <summary>
        ///      Gets additional information of Layout IOGroup
        /// </summary>
        public Dictionary<string, string> NodeInfo { get; set; }

        /// <summary>
        ///      Add additional information to <see cref="NodeInfo"/> of Layout IOGroup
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
        ///     Remove additional information to <see cref="NodeInfo"/> of LayoutIOGroup
        /// </summary>
        /// <param name="key"> Key of additional information</param> 
        public void RemoveNodeInfo(string key)
        {
            // This removes the entry only if it is present. It requires NodeInfo to be non-null
            // and the key to be non-null.
            LayoutDataManipulator.RemoveNodeInfo(this.NodeInfo, key);
        }                  

        /// <summary>
        ///     Intialize to Tag property of <see cref="ILayoutIOGroup"/> when creating Layout IOGroup 
        /// </summary>
        public object Tag { get; set; }        
    }
}
