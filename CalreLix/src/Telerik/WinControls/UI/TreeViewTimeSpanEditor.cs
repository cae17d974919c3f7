/*
 * Time span editor hosted in a tree node that ends or cancels the tree's edit from the keyboard
 * and ends it when focus leaves the tree.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    [System.ComponentModel.ToolboxItem(false)]
    public class TreeViewTimeSpanEditor : BaseTimeSpanPickerEditor
    {
        protected override void OnKeyDown(KeyEventArgs e)
        {
            var owner = this.TimeSpanPickerElement;
            TreeNodeElement ownerElement = this.OwnerElement as TreeNodeElement;

            if (ownerElement != null)
            {
                // Return commits through EndEdit and Escape discards through CancelEdit; other
                // keys go to the base editor. Keys reach none of these unless the owner is a
                // TreeNodeElement.
                switch (e.KeyCode)
                {
                    case Keys.Return:
                        ownerElement.TreeViewElement.EndEdit();
                        break;
                    case Keys.Escape:
                        ownerElement.TreeViewElement.CancelEdit();
                        break;
                    default:
                        base.OnKeyDown(e);
                        break;
                }
            }
        }

        protected override void OnLostFocus()
        {
            TreeNodeElement ownerElement = this.OwnerElement as TreeNodeElement;
            // Ends the edit only when focus has left the tree control altogether and no EndEdit is
            // already running, so focus moving within the tree keeps the edit open and EndEdit is
            // not entered again from inside itself.
            if (ownerElement != null && ownerElement.IsInValidState(true) &&
                !ownerElement.ElementTree.Control.Focused && !ownerElement.ElementTree.Control.ContainsFocus &&
                    !ownerElement.TreeViewElement.IsPerformingEndEdit)
            {
                ownerElement.TreeViewElement.EndEdit();
            }
        }
    }
}
