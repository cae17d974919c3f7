using System;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Represents an event args that is used for the LinkChanged event of the RadGanttView class. This EventArgs class provides information about a dependency link which has changed. Additionally, this class contains a PropertyName property holding the name of the changed property.
    /// </summary>
    public class GanttViewLinkChangedEventArgs : RadGanttViewLinkEventArgs
    {
        /// <summary>
        /// A plain string that is never checked against the link's members. Null or an unknown name
        /// passes through unchanged.
        /// </summary>
        private string propertyName;

        /// <summary>
        /// Initializes a new instance of the <see cref="GanttViewLinkChangedEventArgs"/> class.
        /// </summary>
        /// <param name="link">The link.</param>
        /// <param name="propertyName">Specifies the name of the modified property.</param>
        public GanttViewLinkChangedEventArgs(GanttViewLinkDataItem link, string propertyName)
            : base(link)
        {
            this.propertyName = propertyName;
        }

        /// <summary>
        /// Gets the name of the modified property.
        /// </summary>
        /// <value>The name of the property.</value>
        public string PropertyName
        {
            get
            {
                return this.propertyName;
            }
        }
    }
}
