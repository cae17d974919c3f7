/*
 * Contract a barcode symbology draws through: it creates bar and text elements in given
 * rectangles, clears them, and exposes the created elements, their bounds and the owning barcode
 * element.
 */
using System.Collections.ObjectModel;
using System.Drawing;

namespace Telerik.WinControls.UI
{
    public interface IElementFactory
    {
        RadBarcodeElement BarcodeElement { get; }

        ReadOnlyCollection<BarcodeElementBase> Elements { get; }

        RectangleF ElementsBounds { get; }

        void ClearElements();

        void CreateBarElement(RectangleF rect);

        void CreateTextElement(string text, RectangleF rect);
    }
}
