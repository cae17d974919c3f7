/*
 * Measures strings in the one font given at construction, using the shared measurement graphics of
 * RadGdiGraphics.
 */
namespace Telerik.WinControls.UI
{
    using System.Drawing;
    using Telerik.WinControls.Paint;

    public class MeasureContext : IMeasureContext
    {
        private Font font;

        public MeasureContext(Font font)
        {
            this.font = font;
        }

        public Font Font
        {
            get { return this.font; }
        }

        public SizeF MeasureString(string s)
        {
            return RadGdiGraphics.MeasurementGraphics.MeasureString(s, this.Font);
        }
    }
}
