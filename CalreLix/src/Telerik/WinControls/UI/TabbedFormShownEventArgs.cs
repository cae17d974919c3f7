using System;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Provides data for the <see cref="RadTabbedForm.TabbedFormShown"/> event
    /// </summary>
    public class TabbedFormShownEventArgs : System.EventArgs
    {
        #region Implementation
        /// <summary>
        /// Set only in the constructor and exposed read-only, so every handler sees the same form.
        /// </summary>
        private RadTabbedForm tabbedForm;

        /// <summary>
        /// Creates an instance of the <see cref="TabbedFormShownEventArgs">TabbedFormShownEventArgs</see> class.
        /// </summary>
        /// <param name="tabbedForm">Reference to the Tabbed Form.</param>
        public TabbedFormShownEventArgs(RadTabbedForm tabbedForm)
        {
            this.tabbedForm = tabbedForm;
        }

        /// <summary>
        /// Gets the reference to the <see cref="RadTabbedForm"/>
        /// </summary>
        public RadTabbedForm TabbedForm
        {
            get
            {
                return this.tabbedForm;
            }
        }

        #endregion
    }
}
