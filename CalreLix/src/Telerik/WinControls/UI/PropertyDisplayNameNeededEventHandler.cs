/*
 * Delegate type for handlers that receive PropertyDisplayNameNeededEventArgs to supply a
 * property's display name.
 */
namespace Telerik.WinControls.UI
{
    public delegate void PropertyDisplayNameNeededEventHandler(object sender, PropertyDisplayNameNeededEventArgs e);
}
