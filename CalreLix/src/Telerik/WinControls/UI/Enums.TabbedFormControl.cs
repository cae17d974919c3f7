/*
 * Enums for tab dragging behavior, drag direction and whether pinned tab items sit at the front or
 * back.
 */
namespace Telerik.WinControls.UI
{
    public enum TabItemDragMode
    {
        None,
        Immediate,
        Preview
    }

    public enum DragDirection
    {
        Left,
        Right
    }

    public enum PinnedItemsPosition
    {
        Front,
        Back
    }
}
