/*
 * Argument objects for events about RadTabbedFormControlItem selection, item collection changes,
 * drag and drop, and item creation. The "ing" variants for selecting and dropping derive from
 * CancelEventArgs, whose Cancel flag starts false and lets a handler veto the step; the "ed"
 * variants derive from EventArgs and only report. Every value is set once in a constructor,
 * through readonly fields or getter-only properties. The one exception is the creating args, whose
 * Item a handler can assign.
 */
using System;
using System.ComponentModel;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Cancellable pair of the currently selected item and the item about to replace it. Neither
    /// constructor argument is checked, so either field may be null.
    /// </summary>
    public class RadTabbedFormControlItemEventArgs : CancelEventArgs
    {
        #region Fields

        /// <summary>
        /// Public readonly fields, so they can only be assigned in the constructor below.
        /// </summary>
        public readonly RadTabbedFormControlItem SelectedItem;
        public readonly RadTabbedFormControlItem NextItem;

        #endregion

        #region Constructors

        public RadTabbedFormControlItemEventArgs(RadTabbedFormControlItem selectedItem, RadTabbedFormControlItem nextItem)
        {
            this.SelectedItem = selectedItem;
            this.NextItem = nextItem;
        }

        #endregion
    }

    /// <summary>
    /// Reports one item together with the kind of change it underwent. It has no Cancel flag, so it
    /// cannot stop the change.
    /// </summary>
    public class RadTabbedFormControlItemsChangedEventArgs : EventArgs
    {
        #region Fields

        public readonly RadTabbedFormControlItem ChangedItem;
        public readonly ItemsChangeOperation Operation;

        #endregion

        #region Constructors

        public RadTabbedFormControlItemsChangedEventArgs(RadTabbedFormControlItem changedItem, ItemsChangeOperation operation)
        {
            this.ChangedItem = changedItem;
            this.Operation = operation;
        }

        #endregion
    }

    /// <summary>
    /// Cancellable drag-and-drop args; the items sit in private fields behind read-only properties.
    /// </summary>
    public class RadTabbedFormControlItemDroppingEventArgs : System.ComponentModel.CancelEventArgs
    {
        #region Fields

        private RadTabbedFormControlItem draggedItem;
        private RadTabbedFormControlItem targetItem;
        #endregion

        #region Constructors

        public RadTabbedFormControlItemDroppingEventArgs(
            RadTabbedFormControlItem draggedItem,
            RadTabbedFormControlItem targetItem)
        {
            this.draggedItem = draggedItem;
            this.targetItem = targetItem;
        }
        #endregion

        #region Props
        public RadTabbedFormControlItem DraggedItem
        {
            get
            {
                return this.draggedItem;
            }
        }

        public RadTabbedFormControlItem TargetItem
        {
            get
            {
                return this.targetItem;
            }
        }
        #endregion
    }

    /// <summary>
    /// Same item pair as the dropping args, but deriving from EventArgs, so there is nothing to
    /// cancel.
    /// </summary>
    public class RadTabbedFormControlItemDroppedEventArgs : EventArgs
    {
        #region Fields

        private RadTabbedFormControlItem draggedItem;
        private RadTabbedFormControlItem targetItem;
        #endregion

        #region Constructors

        public RadTabbedFormControlItemDroppedEventArgs(
            RadTabbedFormControlItem draggedItem,
            RadTabbedFormControlItem targetItem)
        {
            this.draggedItem = draggedItem;
            this.targetItem = targetItem;
        }
        #endregion

        #region Props
        public RadTabbedFormControlItem DraggedItem
        {
            get
            {
                return this.draggedItem;
            }
        }

        public RadTabbedFormControlItem TargetItem
        {
            get
            {
                return this.targetItem;
            }
        }
        #endregion
    }
    /// <summary>
    /// The tab goes to the base args. Item stays null unless a handler assigns it through the
    /// setter, which is the only writable member in these types.
    /// </summary>
    public class RadTabbedFormControlItemCreatingEventArgs : RadTabbedFormControlEventArgs
    {
        private RadTabbedFormControlItem item;

        public RadTabbedFormControlItemCreatingEventArgs(RadTabbedFormControlTab tab):base(tab)
        { 
            // Redundant with the field's default, but it makes explicit that no item exists at
            // creation time.
            this.item = null;
        }

        public RadTabbedFormControlItem Item
        {
            get
            {
                return this.item;
            }
            set
            {
                this.item = value;
            }
        }
    }

    /// <summary>
    /// Same layout as RadTabbedFormControlItemEventArgs: current item first, next item second.
    /// </summary>
    public class RadTabbedFormControlItemSelectingEventArgs : CancelEventArgs
    {
        #region Fields

        public readonly RadTabbedFormControlItem SelectedItem;
        public readonly RadTabbedFormControlItem NextItem;

        #endregion

        #region Constructors

        public RadTabbedFormControlItemSelectingEventArgs(RadTabbedFormControlItem selectedItem, RadTabbedFormControlItem nextItem)
        {
            this.SelectedItem = selectedItem;
            this.NextItem = nextItem;
        }

        #endregion
    }

    /// <summary>
    /// Parameter order is previous then selected, whereas the selecting args take selected then
    /// next. Callers must not mix them up, because both parameters have the same type and the
    /// compiler cannot catch a swap.
    /// </summary>
    public class RadTabbedFormControlItemSelectedEventArgs : EventArgs
    {
        #region Fields

        public readonly RadTabbedFormControlItem PreviousItem;
        public readonly RadTabbedFormControlItem SelectedItem;       

        #endregion

        #region Constructors

        public RadTabbedFormControlItemSelectedEventArgs(RadTabbedFormControlItem previousItem, RadTabbedFormControlItem selectedItem)
        {
            this.PreviousItem = previousItem;
            this.SelectedItem = selectedItem;
        }

        #endregion
    }
}
