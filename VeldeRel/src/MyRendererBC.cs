/*
 * Paints every menu item's background by filling its full bounds with a transparent brush, whether
 * or not the item is selected.
 */
using System.Drawing;
using System.Windows.Forms;

public class MyRendererBC : ToolStripProfessionalRenderer
{
  protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
  {
    Rectangle r = new Rectangle(Point.Empty, e.Item.Size);
    Color c = e.Item.Selected ? System.Drawing.Color.Transparent : System.Drawing.Color.Transparent;
    using (SolidBrush b = new SolidBrush(c))
    {
      e.Graphics.FillRectangle(b, r);
    }
  }
}
