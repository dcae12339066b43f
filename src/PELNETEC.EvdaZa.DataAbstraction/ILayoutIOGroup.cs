namespace PELNETEC.EvdaZa.DataAbstraction
{
    /// <summary>
    ///     Represents a Layout IO Group of a Layout Element
    /// </summary>
    public interface ILayoutIOGroup : ILayoutDataInfoManupulator
    {
    }
}
