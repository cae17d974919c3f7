/*
 * Range selector update mode: Immediate or Deferred.
 */
namespace Telerik.WinControls.UI.RangeSelector.InterfacesAndEnum
{
    public enum UpdateMode
    {
        Immediate,
        Deferred
    }
}
