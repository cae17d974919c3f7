/*
 * Text primitive that, when placed inside a RadTitleBarElement, paints its text over the title
 * bar's fill color instead of its default background.
 */
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.Primitives
{
    public class TitleBarTextPrimitive : TextPrimitive
    {
        internal protected override TextParams CreateTextParams()
        {
            var tp = base.CreateTextParams();

            // FindAncestor walks up the element tree; outside a title bar it finds nothing and the
            // base parameters are returned unchanged.
            var tBarElement = this.FindAncestor<RadTitleBarElement>();
            if (tBarElement != null)
            {
                // The fill color is read on every call, so a later change to the title bar fill
                // takes effect the next time text parameters are created.
                tp.backColor = tBarElement.FillPrimitive.BackColor;
                tp.forceBackColor = true;
            }
            return tp;
        }

    }
}
