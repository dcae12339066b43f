using System.Collections.Generic;
using System.Linq;

namespace PELNETEC.EvdaZa.Data.Utility
{
    /// <summary>
    ///     Manipulating methods of Layout Data            
    /// </summary>
    public static class LayoutDataManipulator
    {
        /// <summary>
        ///      Method to Add additional information to Layout Data if the key does not exist
        /// </summary>
        /// <param name="dictionary"></param>
        public static void AddNodeInfo(Dictionary<string,string> dictionary,string key,string value)
        {
            if (dictionary == null)
            {
                dictionary = new Dictionary<string,string>();
            }
            // Adding never overwrites. If the key already exists, the call leaves the stored value
            // unchanged. To replace a value, remove the key first.
            if (!dictionary.ContainsKey(key))
            {
                dictionary.Add(key, value);
            }
        }

        /// <summary>
        ///     Method to Remove additional information from Layout Data if the key exists
        /// </summary>
        /// <param name="dictionary"></param>
        public static void RemoveNodeInfo(Dictionary<string,string> dictionary,string key)
        {
            // The dictionary must not be null. A null key throws ArgumentNullException from
            // ContainsKey. Removing a key that is absent does nothing.
            if (dictionary.ContainsKey(key))
            {
                dictionary.Remove(key);
            }
        }          
        
    }
}
