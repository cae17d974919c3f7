/*
 * Flags enum with bit values 1 and 2, so HeaderText | Name equals 3 and selects both.
 */
namespace Telerik.WinControls.UI
{
    using System;

    [Flags]
    public enum ColumnDisplayStyle
    {
        HeaderText = 1,
        Name = 2
    }
}
