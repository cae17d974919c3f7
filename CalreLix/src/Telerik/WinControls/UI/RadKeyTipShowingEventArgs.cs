/*
 * Event args for a key tip about to be shown: handlers can cancel it through the inherited Cancel
 * flag or change where it appears and its font, background, border and text colors before display.
 */
using System.Drawing;

namespace Telerik.WinControls.UI
{
    public class RadKeyTipShowingEventArgs : System.ComponentModel.CancelEventArgs
    {
        private Point customLocation;
        private Font font;
        private Color backColor;
        private Color borderColor;
        private Color foreColor;

        /// <summary>
        /// cancel seeds the inherited Cancel property; the other values are stored as given, and
        /// every property is writable so handlers can replace them.
        /// </summary>
        public RadKeyTipShowingEventArgs(bool cancel, Point customLocation, Font font, Color backColor, Color borderColor, Color foreColor)
            : base(cancel)
        {
            this.customLocation = customLocation;
            this.font = font;
            this.backColor = backColor;
            this.borderColor = borderColor;
            this.foreColor = foreColor;
        }

        public Point CustomLocation
        {
            get { return this.customLocation; }
            set { this.customLocation = value; }
        }

        public Font Font
        {
            get { return this.font; }
            set { this.font = value; }
        }

        public Color BackColor
        {
            get { return this.backColor; }
            set { this.backColor = value; }
        }

        public Color BorderColor
        {
            get { return this.borderColor; }
            set { this.borderColor = value; }
        }

        public Color ForeColor
        {
            get { return this.foreColor; }
            set { this.foreColor = value; }
        }
    }
}
