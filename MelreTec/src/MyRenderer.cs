/*
 * Renders menu item backgrounds by filling each item's full bounds with a transparent brush,
 * whether or not the item is selected.
 */
using System.Drawing;
using System.Windows.Forms;

public class MyRenderer : ToolStripProfessionalRenderer
{
    protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
    {
        Rectangle r = new Rectangle(Point.Empty, e.Item.Size);
        Color c = e.Item.Selected ? Color.Transparent : Color.Transparent;
        using (SolidBrush b = new SolidBrush(c))
        {
            e.Graphics.FillRectangle(b, r);
        }
    }
}
