using System.Collections.Generic;

namespace PELNETEC.EvdaZa.DataAbstraction
{
    /// <summary>
    ///     Represents Layout Data, the root of the layout tree
    /// </summary>
    public interface ILayoutData : ILayoutDataInfoManupulator
    {
        /// <summary>
        ///     Gets Collection of ILayoutLevel
        /// </summary>
        List<ILayoutLevel> LayoutLevels { get; set; }
    }
}
