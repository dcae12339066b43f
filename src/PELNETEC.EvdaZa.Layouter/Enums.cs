/*
 * Defines three enums for layout orientation, drawing direction and zoom mode, each numbered
 * implicitly from zero.
 */
namespace PELNETEC.EvdaZa.Layouter
{
#region Layouter Enums
    public enum LayoutOptions
    {
        Horizontal,
        Vertical
    }

    public enum DrawingDirection
    {
        Left,
        Top,
        Right,
        Bottom,
        Center
    }

    public enum ZoomOptions
    {
        ScrollBar,
        Zooming
    }

#endregion
}
