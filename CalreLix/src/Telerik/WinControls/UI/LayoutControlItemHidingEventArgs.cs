/*
 * Carries a layout control item as event data; being a CancelEventArgs, it also exposes a Cancel
 * flag that a handler can set.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Telerik.WinControls.UI
{
    public class LayoutControlItemHidingEventArgs : CancelEventArgs
    {
        private LayoutControlItemBase item;

        public LayoutControlItemHidingEventArgs(LayoutControlItemBase item)
        {
            this.item = item;
        }

        public LayoutControlItemBase Item
        {
            get
            {
                return this.item;
            }
        }
    }
}
