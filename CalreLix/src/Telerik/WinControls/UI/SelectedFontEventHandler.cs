/*
 * Delegate type for the selected font event, using plain EventArgs with no extra data.
 */
using Telerik.WinControls.UI;

namespace Telerik.WinControls.UI
{
    using System;

    public delegate void SelectedFontEventHandler(object sender, EventArgs e);
}
