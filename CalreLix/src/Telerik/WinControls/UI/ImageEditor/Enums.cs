/*
 * Enums for the shapes drawable in the image editor and for which edge or corner a resize acts on,
 * with None meaning no resize.
 */
namespace Telerik.WinControls.UI.ImageEditor
{
    public enum ShapeType
    {
        Freeflow,
        Rectangle,
        Square,
        Ellipse,
        Circle,
        Line
    }

    public enum ResizeType
    {
        None,
        TopLeft,
        Left,
        BottomLeft,
        Bottom,
        BottomRight,
        Right,
        TopRight,
        Top
    }
}
