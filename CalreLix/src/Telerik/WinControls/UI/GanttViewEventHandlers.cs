/*
 * Delegate types for Gantt view link changes and for selected link changing and changed
 * notifications, each with its own args.
 */
namespace Telerik.WinControls.UI
{
    public delegate void GanttViewLinkChangedEventHandler(object sender, GanttViewLinkChangedEventArgs e);
    public delegate void GanttViewSelectedLinkChangedEventHandler(object sender, GanttViewSelectedLinkChangedEventArgs e);
    public delegate void GanttViewSelectedLinkChangingEventHandler(object sender, GanttViewSelectedLinkChangingEventArgs e);
}
