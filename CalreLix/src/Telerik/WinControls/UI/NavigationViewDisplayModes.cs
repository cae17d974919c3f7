/*
 * Display modes a navigation view can use: Auto, Minimal, Compact or Expanded.
 */
namespace Telerik.WinControls.UI
{
    public enum NavigationViewDisplayModes
    {
        Auto,
        Minimal,
        Compact,
        Expanded
    }
}
