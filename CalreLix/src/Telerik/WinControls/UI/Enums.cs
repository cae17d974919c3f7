/*
 * Enums for the time span edit mode (Mask, Popup or Combined) and the kind of each part of a time
 * span format.
 */
namespace Telerik.WinControls.UI
{
    public enum TimeSpanEditMode
    {
        Mask,
        Popup,
        Combined
    }

    public enum TimeSpanPartType
    {
        ReadOnly,
        Character,
        Day,
        Hour,
        Minute,
        Second,
        Millisecond
    }
}
