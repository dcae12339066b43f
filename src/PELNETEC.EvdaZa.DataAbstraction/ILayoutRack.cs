using System.Collections.Generic;

namespace PELNETEC.EvdaZa.DataAbstraction
{
    /// <summary>
    ///     Represents a Layout Rack
    /// </summary>
    public interface ILayoutRack : ILayoutDataInfoManupulator
    {
        /// <summary>
        ///     Gets Collection of ILayoutElement
        /// </summary>
        List<ILayoutElement> LayoutElements { get; set; }
    }
}
