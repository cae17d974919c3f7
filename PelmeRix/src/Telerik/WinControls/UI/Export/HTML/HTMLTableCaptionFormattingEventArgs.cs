/*
 * Gives a caption formatting handler the table caption element and a shortcut to its text.
 */
using System;

namespace Telerik.WinControls.UI.Export.HTML
{
    public class HTMLTableCaptionFormattingEventArgs : EventArgs
    {
        CaptionElement captionElement;

        /// <summary>
        /// Gets the table caption element.
        /// </summary>
        public CaptionElement TableCaptionElement
        {
            get
            {
                return this.captionElement;
            }
        }

        /// <summary>
        /// Gets or sets table caption text.
        /// </summary>
        public string CaptionText
        {
            get
            {
                // A null element reads as empty text rather than throwing.
                return this.captionElement != null ?
                    this.captionElement.Text :
                    string.Empty;
            }
            set
            {
                // Writes straight to the element, so setting the text requires a non-null caption
                // element; with null it throws NullReferenceException.
                this.captionElement.Text = value;
            }
        }

        public HTMLTableCaptionFormattingEventArgs(CaptionElement captionElement)
        {
            this.captionElement = captionElement;
        }
    }
}
