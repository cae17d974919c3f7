namespace Telerik.WinControls.UI
{
    using System.Drawing;

    /// <summary>
    /// Represents an abstract barcode element.
    /// </summary>
    public abstract class BarcodeElementBase
    {
        /// <summary>
        /// These are the position and size in the units of the Graphics passed to PaintElement.
        /// </summary>
        private RectangleF bounds;

        /// <summary>
        /// Implements the painting logic of the barcode element.
        /// </summary>
        /// <param name="g">An instance of a <see cref="Graphics"/></param>
        public abstract void PaintElement(Graphics g);

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeElementBase"/> class.
        /// </summary>
        /// <param name="bounds">An instance of a <see cref="RectangleF"/>.</param>
        public BarcodeElementBase(RectangleF bounds)
        {
            this.bounds = bounds;
        }

        /// <summary>
        /// Gets or sets the bounds of the barcode element.
        /// </summary>
        public RectangleF Bounds
        {
            get
            {
                return this.bounds;
            }
            // RectangleF is a struct, so changing one edge means assigning a whole new rectangle.
            // Writing Bounds.X directly on this property does not compile.
            set
            {
                this.bounds = value;
            }
        }
    }

    /// <summary>
    /// Represents a barcode bar.
    /// </summary>
    public class BarElement : BarcodeElementBase
    {
        /// <summary>
        /// The fill defaults to Color.Black when the single-argument constructor is used.
        /// </summary>
        private Color fill;

        /// <summary>
        /// Initializes a new instance of the <see cref="BarElement"/> class.
        /// </summary>
        /// <param name="bounds">An instance of a <see cref="RectangleF"/>.</param>
        public BarElement(RectangleF bounds)
            : this(bounds, Color.Black)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BarElement"/> class.
        /// </summary>
        /// <param name="bounds">An instance of a <see cref="RectangleF"/>.</param>
        /// <param name="fill">An instance of a <see cref="Color"/>.</param>
        public BarElement(RectangleF bounds, Color fill)
            : base(bounds)
        {
            this.fill = fill;
        }

        /// <summary>
        /// Gets or sets the fill color.
        /// </summary>
        public Color Fill
        {
            get
            {
                return this.fill;
            }
            set
            {
                this.fill = value;
            }
        }

        /// <summary>
        /// Implements the painting logic of the barcode element.
        /// </summary>
        /// <param name="g">An instance of a <see cref="Graphics"/></param>
        public override void PaintElement(Graphics g)
        {
            // A new brush is created for each paint and disposed right after, so the element holds
            // no GDI+ objects between paints.
            using (SolidBrush barBrush = new SolidBrush(this.Fill))
            {
                g.FillRectangle(barBrush, this.Bounds);
            }
        }
    }

    /// <summary>
    /// Represents a barcode text element.
    /// </summary>
    public class TextElement : BarcodeElementBase
    {
        private string text;
        /// <summary>
        /// No constructor sets the font, so it stays null until assigned. Graphics.DrawString
        /// throws ArgumentNullException for a null font, so this must be set before PaintElement.
        /// </summary>
        private Font font;
        private Color foreColor;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextElement"/> class.
        /// </summary>
        /// <param name="bounds">An instance of a <see cref="RectangleF"/>.</param>
        /// <param name="text">The string content of the barcode</param>
        public TextElement(RectangleF bounds, string text)
            : this(bounds, text, Color.Black)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextElement"/> class.
        /// </summary>
        /// <param name="bounds">An instance of a <see cref="RectangleF"/>.</param>
        /// <param name="text">The string content of the barcode</param>
        /// <param name="foreColor">An instance of a <see cref="Color"/>.</param>
        public TextElement(RectangleF bounds, string text, Color foreColor)
            : base(bounds)
        {
            this.text = text;
            this.foreColor = foreColor;
        }

        /// <summary>
        /// Gets or sets the text of the barcode element.
        /// </summary>
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
            }
        }

        /// <summary>
        /// Gets or sets the font.
        /// </summary>
        public Font Font
        {
            get
            {
                return this.font;
            }
            set
            {
                this.font = value;
            }
        }

        /// <summary>
        /// Gets or sets the fore color.
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return this.foreColor;
            }
            set
            {
                this.foreColor = value;
            }
        }

        /// <summary>
        /// Implements the painting logic of the barcode element.
        /// </summary>
        /// <param name="g">An instance of a <see cref="Graphics"/></param>
        public override void PaintElement(System.Drawing.Graphics g)
        {
            using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
            {
                // The text is laid out inside Bounds, wrapping and clipping at its edges.
                g.DrawString(this.Text, this.Font, textBrush, this.Bounds);
            }
        }
    }
}
