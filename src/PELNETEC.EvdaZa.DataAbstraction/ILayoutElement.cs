using System.Collections.Generic;

namespace PELNETEC.EvdaZa.DataAbstraction
{
    /// <summary>
    ///     Represents a Layout Element (a module)
    /// </summary>
    public interface ILayoutElement : ILayoutDataInfoManupulator
    {
        /// <summary>
        ///     Gets Collection of ILayoutIOGroup
        /// </summary>
        List<ILayoutIOGroup> IOGroups { get; set; }
    }
}
