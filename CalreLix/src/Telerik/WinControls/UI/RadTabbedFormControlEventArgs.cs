using System;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Provides data for some events that raised by RadTabbedFormControlElement
    /// </summary>
    public class RadTabbedFormControlEventArgs : EventArgs
    {
        #region Implementation
        /// <summary>
        /// Set once in the constructor; every derived args class shares this read-only tab.
        /// </summary>
        private RadTabbedFormControlTab tab;

        /// <summary>
        /// Creates an instance of the <see cref="RadTabbedFormControlEventArgs">RadTabbedFormControlEventArgs</see> class.
        /// </summary>
        /// <param name="tab">The tab item for this event.</param>
        public RadTabbedFormControlEventArgs(RadTabbedFormControlTab tab)
        {
            this.tab = tab;
        }

        /// <summary>
        /// Gets the corresponding <see cref="RadTabbedFormControlTab"/>
        /// </summary>
        public RadTabbedFormControlTab Tab
        {
            get
            {
                return this.tab;
            }
        }

        #endregion
    }

    /// <summary>
    /// Provides data for some cancellable events that raised by RadTabbedFormControlElement
    /// </summary>
    public class RadTabbedFormControlCancelEventArgs : RadTabbedFormControlEventArgs
    {
        #region Implementation
        /// <summary>
        /// This class has its own Cancel flag because it derives from EventArgs, not
        /// CancelEventArgs. It starts as false until a handler sets it.
        /// </summary>
        private bool cancel;

        /// <summary>
        /// Creates an instance of the <see cref="RadTabbedFormControlCancelEventArgs">RadTabbedFormControlCancelEventArgs</see> class.
        /// </summary>
        /// <param name="tab">The corresponding <see cref="RadTabbedFormControlTab">RadTabbedFormControlTab</see>.</param>
        public RadTabbedFormControlCancelEventArgs(RadTabbedFormControlTab tab)
            : base(tab)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating if the event should be canceled.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return this.cancel;
            }
            set
            {
                this.cancel = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Provides data for the <see cref="RadTabbedFormControlElement.TabIndexChanged">TabIndexChanged</see> event.
    /// </summary>
    public class RadTabbedFormControlIndexChangedEventArgs : RadTabbedFormControlEventArgs
    {
        #region Implementation
        /// <summary>
        /// Both indexes are read-only, so handlers of the changed event can only observe the move.
        /// </summary>
        private int oldIndex;
        private int newIndex;

        /// <summary>
        /// Creates an instance of the <see cref="RadTabbedFormControlIndexChangedEventArgs">RadTabbedFormControlIndexChangedEventArgs</see> class.
        /// </summary>
        /// <param name="tab">The corresponding <see cref="RadTabbedFormControlTab">RadTabbedFormControlTab</see>.</param>
        /// <param name="oldIndex">The old index of the RadTabbedFormControlTab.</param>
        /// <param name="newIndex">The new index of the RadTabbedFormControlTab.</param>
        public RadTabbedFormControlIndexChangedEventArgs(RadTabbedFormControlTab tab,
            int oldIndex, int newIndex)
            : base(tab)
        {
            this.oldIndex = oldIndex;
            this.newIndex = newIndex;
        }

        /// <summary>
        /// Gets the old index of the RadTabbedFormControlTab.
        /// </summary>
        public int OldIndex
        {
            get
            {
                return oldIndex;
            }
        }

        /// <summary>
        /// Gets the new index of the RadTabbedFormControlTab.
        /// </summary>
        public int NewIndex
        {
            get
            {
                return newIndex;
            }
        }

        #endregion
    }

    /// <summary>
    /// Provides data for the
    /// <see cref="RadTabbedFormControlElement.TabIndexChanging">TabIndexChanging</see>
    /// event.
    /// </summary>
    public class RadTabbedFormControlIndexChangingEventArgs :
        RadTabbedFormControlCancelEventArgs
    {
        #region Implementation
        /// <summary>
        /// The constructor takes (tab, newIndex, currentIndex), while the IndexChanged constructor
        /// takes (tab, oldIndex, newIndex). Both orders are plain ints, so swapping them at a call
        /// site still compiles.
        /// </summary>
        private int newIndex;
        private int currentIndex;

        /// <summary>
        /// Creates an instance of the
        /// <see cref="RadTabbedFormControlIndexChangingEventArgs">
        /// RadTabbedFormControlIndexChangingEventArgs</see> class.
        /// </summary>
        /// 
        /// <param name="tab">The corresponding
        /// <see cref="RadTabbedFormControlTab">RadTabbedFormControlTab</see>.</param>
        /// <param name="newIndex">The new index of the RadTabbedFormControlTab.</param>
        /// <param name="currentIndex">The current index of the RadTabbedFormControlTab.
        /// </param>
        public RadTabbedFormControlIndexChangingEventArgs(RadTabbedFormControlTab tab,
            int newIndex, int currentIndex)
            : base(tab)
        {
            this.newIndex = newIndex;
            this.currentIndex = currentIndex;
        }

        /// <summary>
        /// Gets the current index of the RadTabbedFormControlTab.
        /// </summary>
        public int CurrentIndex
        {
            get
            {
                return currentIndex;
            }
        }

        /// <summary>
        /// Gets or sets the new index of the RadTabbedFormControlTab.
        /// </summary>
        public int NewIndex
        {
            get
            {
                return newIndex;
            }
            // Settable so a handler can redirect the move to another position. CurrentIndex stays
            // fixed, and Cancel can stop the move entirely.
            set
            {
                this.newIndex = value;
            }
        }

        #endregion
    }
}
