using System;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Provides data for the <see cref="RadTabbedForm.TabbedFormControlCreating">TabbedFormControlCreating</see> event.
    /// </summary>
    public class TabbedFormControlCreatingEventArgs : EventArgs
    {
        #region Properties

        private RadTabbedFormControl tabbedFormControl;

        /// <summary>
        /// Gets or sets the <see cref="RadTabbedFormControl" /> to be added to tabbed form.
        /// </summary>
        public RadTabbedFormControl TabbedFormControl
        {
            get
            {
                return this.tabbedFormControl;
            }
            // A handler may supply a different control here. The value is stored as given, with no
            // null check.
            set
            {
                this.tabbedFormControl = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TabbedFormControlCreatingEventArgs" /> class.
        /// </summary>
        public TabbedFormControlCreatingEventArgs(RadTabbedFormControl tabbedFormControl)
        {
            this.TabbedFormControl = tabbedFormControl;
        }

        #endregion
    }
}
