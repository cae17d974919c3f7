using System;
using Telerik.WinControls;
using System.ComponentModel;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Design;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Represents an event that is used for the ItemConextMenuOpening event for <see cref="RadTabbedFormControl">RadTabbedFormControl</see>. This EventArgs class provides property
    /// <see cref="TabItem">TabItem</see> that represents the underlying RadElement which is displayed in current tab,
    /// and property <see cref="ContextMenu">ContextMenu</see> that represents the DropDownMenu which will be displayed as a context menu.
    /// </summary>
    public class RadTabbedFormControlItemConextMenuOpeningEventArgs : CancelEventArgs
    {
        #region Fields

        /// <summary>
        /// TabItem is fixed at construction, while ContextMenu can be replaced.
        /// </summary>
        private RadTabbedFormControlItem tabItem;
        private RadDropDownMenu contextMenu;

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the RadTabbedFormControlItemConextMenuOpeningEventArgs class.
        /// with the specified parameters.
        /// </summary>
        /// <param name="tabItem">Represents the underlying RadElement which is displayed in current tab.</param>
        /// <param name="contextMenu">Represents the DropDownMenu which will be displayed as a context menu.</param>
        public RadTabbedFormControlItemConextMenuOpeningEventArgs(RadTabbedFormControlItem tabItem, RadDropDownMenu contextMenu)
        {
            this.tabItem = tabItem;
            this.contextMenu = contextMenu;
        }

        #endregion
        #region Public properties

        /// <summary>
        /// Gets the underlying RadElement which is displayed in current tab.
        /// </summary>
        public RadTabbedFormControlItem TabItem
        {
            get
            {
                return this.tabItem;
            }
        }

        /// <summary>
        /// Gets or sets the DropDownMenu which will be displayed as a context menu.
        /// </summary>
        public RadDropDownMenu ContextMenu
        {
            get
            {
                return this.contextMenu;
            }
            // A handler may swap in another menu or assign null; this class checks neither.
            // Setting the inherited Cancel is the separate way to stop the opening.
            set
            {
                this.contextMenu = value;
            }
        }
        #endregion
    }
}
