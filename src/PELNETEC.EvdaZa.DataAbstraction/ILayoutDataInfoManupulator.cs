using System.Collections.Generic;

namespace PELNETEC.EvdaZa.DataAbstraction
{
    /// <summary>
    ///     Additional information and parent of every node of the layout tree
    /// </summary>
    public interface ILayoutDataInfoManupulator
    {
        /// <summary>
        ///      Gets additional information of the node
        /// </summary>
        Dictionary<string, string> NodeInfo { get; set; }

        /// <summary>
        ///      Add additional information to <see cref="NodeInfo"/>; the first value for a key wins
        /// </summary>
        void AddNodeInfo(string key, string value);

        /// <summary>
        ///     Remove additional information from <see cref="NodeInfo"/> if the key exists
        /// </summary>
        void RemoveNodeInfo(string key);

        /// <summary>
        ///     Parent node of the layout tree
        /// </summary>
        object Tag { get; set; }
    }
}
