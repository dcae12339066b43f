using System.Collections.Generic;
using PELNETEC.EvdaZa.DataAbstraction;
using PELNETEC.EvdaZa.Data.Utility;

namespace PELNETEC.EvdaZa.Data.Data
{
    /// <summary>
    ///     Represents concrete class of <see cref="ILayoutData"/>
    /// </summary>
    public class LayoutData:ILayoutData, ILayoutDataInfoManupulator            
    {           
        /// <summary>
        ///      Inializes the collections of <see cref="LayoutLevels"/> and <see cref="NodeInfo"/>             
        /// </summary> 
        public LayoutData()
        {
            // The list starts empty rather than null, so callers can add levels and enumerate them
            // without a null check.
            this.LayoutLevels = new List<ILayoutLevel>();           
            // NodeInfo starts empty so the info helpers work right after construction. If the
            // setter later assigns null, RemoveNodeInfo will throw.
            this.NodeInfo = new Dictionary<string, string>();
        }

        /// <summary>
        ///     Gets Collection of Layout Levels
        /// </summary>
        public List<ILayoutLevel> LayoutLevels { get; set; }    
        
        /// <summary>
        ///      Gets additional information of Layout Data
        /// </summary>
        public Dictionary<string, string> NodeInfo { get; set; }        

        /// <summary>
        ///      Add additional information to <see cref="NodeInfo"/> of Layout Data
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
        ///     Remove additional information to <see cref="NodeInfo"/> of LayoutData
        /// </summary>
        /// <param name="key"> Key of additional information</param> 
        public void RemoveNodeInfo(string key)
        {
            // This removes the entry only if it is present. It requires NodeInfo to be non-null
            // and the key to be non-null.
            LayoutDataManipulator.RemoveNodeInfo(this.NodeInfo, key);            
        }

        /// <summary>
        ///     Intialize to Tag property of <see cref="ILayoutData"/> when creating Layout Data 
        /// </summary>
        public object Tag { get; set; }        
    }
}
