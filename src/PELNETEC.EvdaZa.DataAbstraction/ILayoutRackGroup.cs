using System.Collections.Generic;

namespace PELNETEC.EvdaZa.DataAbstraction
{
    /// <summary>
    ///     Represents a Layout Rack Group (a drop)
    /// </summary>
    public interface ILayoutRackGroup : ILayoutDataInfoManupulator
    {
        /// <summary>
        ///     Gets Collection of ILayoutRack
        /// </summary>
        List<ILayoutRack> LayoutRacks { get; set; }
    }
}
