using System.ComponentModel;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Provides data for the <see cref="RadTabbedFormControlElement.NewTabRequested"/> event
    /// </summary>
    public class RadTabbedFormControlNewTabRequestedEventArgs : CancelEventArgs
    {
        #region Implementation
        RadTabbedFormControlTab newTab;

        /// <summary>
        /// Creates an instance of the <see cref="RadTabbedFormControlNewTabRequestedEventArgs">RadTabbedFormControlNewTabRequestedEventArgs</see> class.
        /// </summary>
        /// <param name="newTab">The new tab to be added.</param>
        public RadTabbedFormControlNewTabRequestedEventArgs(RadTabbedFormControlTab newTab)
        {
            this.newTab = newTab;
        }

        /// <summary>
        /// Gets or sets the new <see cref="RadTabbedFormControlTab"/>
        /// </summary>
        public RadTabbedFormControlTab NewTab
        {
            get
            {
                return this.newTab;
            }
            // A handler may substitute another tab, or set the inherited Cancel to refuse the
            // request. The value is stored with no null check.
            set
            {
                this.newTab = value;
            }
        }

        #endregion
    }
}
