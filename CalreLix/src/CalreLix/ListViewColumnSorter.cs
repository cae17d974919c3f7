using System;
using System.Collections;
using System.Windows.Forms;

namespace CalreLix
{
    /// <summary>
    /// Sorter for the screens' list views: by the item text for column 0, by the subitem text for
    /// the others, numbers as numbers (NumberCaseInsensitiveComparer).
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        private int m_intColumnToSort = 0;
        private SortOrder m_OrderOfSort = SortOrder.Ascending;
        private NumberCaseInsensitiveComparer m_ObjectCompare = new NumberCaseInsensitiveComparer();

        public int Compare(object x, object y)
        {
            ListViewItem itemx = (ListViewItem)x;
            ListViewItem itemy = (ListViewItem)y;
            string strx = itemx.SubItems.Count > m_intColumnToSort ? itemx.SubItems[m_intColumnToSort].Text : "";
            string stry = itemy.SubItems.Count > m_intColumnToSort ? itemy.SubItems[m_intColumnToSort].Text : "";
            int intCompCode = m_ObjectCompare.Compare(strx.Trim(), stry.Trim());
            if (m_OrderOfSort == SortOrder.Ascending)
                return intCompCode;
            else if (m_OrderOfSort == SortOrder.Descending)
                return -intCompCode;
            return 0;
        }

        public int SortColumn
        {
            set { m_intColumnToSort = value; }
            get { return m_intColumnToSort; }
        }

        public SortOrder Order
        {
            set { m_OrderOfSort = value; }
            get { return m_OrderOfSort; }
        }
    }
}
