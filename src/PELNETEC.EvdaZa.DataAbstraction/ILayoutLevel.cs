using System.Collections.Generic;

namespace PELNETEC.EvdaZa.DataAbstraction
{
    /// <summary>
    ///     Represents a Layout Level (a bus)
    /// </summary>
    public interface ILayoutLevel : ILayoutDataInfoManupulator
    {
        /// <summary>
        ///     Gets Collection of ILayoutRackGroup
        /// </summary>
        List<ILayoutRackGroup> LayoutGroupRacks { get; set; }
    }
}
