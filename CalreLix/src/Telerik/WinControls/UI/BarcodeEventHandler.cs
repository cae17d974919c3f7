/*
 * Delegate types for events raised while a barcode's value or symbology is changing, each with its
 * own event args.
 */
namespace Telerik.WinControls.UI
{
    public delegate void BarcodeValueChangingEventHandler(object sender, BarcodeValueChangingEventArgs e);
    public delegate void BarcodeSymbologyChangingEventHandler(object sender, BarcodeSymbologyChangingEventArgs e);
}
