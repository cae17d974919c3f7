using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// A panel filled with a gradient from BackColor to BackColor2, with curved corners and a
    /// border, as the "loading" and status boxes show.
    /// </summary>
    public class CustomPanel : Panel
    {
        private Color backColor2 = Color.White;
        private Color borderColor = Color.Black;
        private int curvature;
        private LinearGradientMode gradientMode = LinearGradientMode.None;

        public CustomPanel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; Invalidate(); }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        public int Curvature
        {
            get { return curvature; }
            set { curvature = value; Invalidate(); }
        }

        public LinearGradientMode GradientMode
        {
            get { return gradientMode; }
            set { gradientMode = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = RoundedPath(rect))
            {
                // None has no counterpart in System.Drawing.Drawing2D: it is a plain fill.
                Brush brush = gradientMode == LinearGradientMode.None
                    ? (Brush)new SolidBrush(BackColor)
                    : new LinearGradientBrush(rect, BackColor, backColor2, (System.Drawing.Drawing2D.LinearGradientMode)gradientMode);
                using (brush)
                using (Pen pen = new Pen(borderColor))
                {
                    e.Graphics.FillPath(brush, path);
                    e.Graphics.DrawPath(pen, path);
                }
            }
        }

        private GraphicsPath RoundedPath(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();
            int d = System.Math.Min(curvature * 2, System.Math.Min(rect.Width, rect.Height));
            if (d <= 0)
            {
                path.AddRectangle(rect);
                return path;
            }
            path.AddArc(rect.Left, rect.Top, d, d, 180, 90);
            path.AddArc(rect.Right - d, rect.Top, d, d, 270, 90);
            path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0, 90);
            path.AddArc(rect.Left, rect.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
