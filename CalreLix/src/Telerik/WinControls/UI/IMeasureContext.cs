/*
 * Single-method contract for measuring the size a string would occupy.
 */
using System.Drawing;

namespace Telerik.WinControls.UI
{
    public interface IMeasureContext
    {
        SizeF MeasureString(string s);
    }
}
