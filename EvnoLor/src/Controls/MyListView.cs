using System.Windows.Forms;

namespace ListViewSorter
{
    /// <summary>
    /// The list view the console and its plug-ins show their lists in; the forms sort it through
    /// ListViewItemSorter.
    /// </summary>
    public class MyListView : ListView
    {
    }
}
