using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Provides data for the <see cref="RadTabbedForm.TabbedFormCreating"/> event
    /// </summary>
    public class TabbedFormCreatingEventArgs : System.ComponentModel.CancelEventArgs
    {
        #region Implementation
        /// <summary>
        /// Cancel comes from CancelEventArgs and starts as false.
        /// </summary>
        private RadTabbedForm tabbedForm;
        private RadTabbedFormControlTab draggedTab;

        /// <summary>
        /// Creates an instance of the <see cref="TabbedFormCreatingEventArgs">TabbedFormCreatingEventArgs</see> class.
        /// </summary>
        /// <param name="tabbedForm">Reference to the Tabbed Form.</param>
        /// <param name="draggedTab">The setting for the Tab.</param>
        public TabbedFormCreatingEventArgs(RadTabbedForm tabbedForm, RadTabbedFormControlTab draggedTab)
            :
            base()
        {
            this.tabbedForm = tabbedForm;
            this.draggedTab = draggedTab;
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
            // A handler may replace the form.
            set
            {
                this.tabbedForm = value;
            }
        }

        /// <summary>
        /// Has no setter, so it always stays the tab passed to the constructor.
        /// </summary>
        public RadTabbedFormControlTab DraggedTab
        {
            get
            {
                return this.draggedTab;
            }
        }

        #endregion
    }
}
