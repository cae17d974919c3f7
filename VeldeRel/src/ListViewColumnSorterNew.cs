using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// Implements the manual sorting of items by columns.
    /// </summary>
    public class ListViewColumnSorterNew : IComparer
    {
        /// <summary>
        /// Specifies the column to be sorted
        /// </summary>
        private int m_intColumnToSort;
        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private SortOrder m_OrderOfSort;
        /// <summary>
        /// Case insensitive comparer object
        /// </summary>
        private ImageTextComparer1 m_FirstObjectCompare;
        /// <summary>
        /// This field must stay typed as NumberCaseInsensitiveComparer1. Its Compare hides the base
        /// method with new rather than overriding it, so a call through CaseInsensitiveComparer or
        /// IComparer would skip the number handling.
        /// </summary>
        private NumberCaseInsensitiveComparer1 m_ObjectCompare;
        /// <summary>
        /// Defaults are column 0 and ascending order.
        /// </summary>
        public ListViewColumnSorterNew()
        {
            //This indicates the first column.
            m_intColumnToSort = 0;
            //Perpare to sort in ascending order
            m_OrderOfSort = SortOrder.Ascending;
            //Initialize the CaseInsesitiveComparer
            m_ObjectCompare = new NumberCaseInsensitiveComparer1();
            m_FirstObjectCompare = new ImageTextComparer1();
        }

        /// <summary>
        /// Compares the two objects passed using a case insensitive comparison.
        /// </summary>
        /// <param name="x">First object to be compared</param>
        /// <param name="y">Second object to be compared</param>
        /// <returns>The result of the comparison. "0" if equal, negative if 'x' 
        ///is lesser and positive if 'x' is greater</returns>
        public int Compare(object x, object y)
        {
            int intCompareResult = 0;
            try
            {
                ListViewItem listviewX, listviewY;
                listviewX = (ListViewItem)x;
                listviewY = (ListViewItem)y;

                // Compare the two items
                if (m_intColumnToSort == 0)
                {
                    // Column 0 orders by image index first and only then by item text. That text
                    // is not trimmed, so a leading space makes a number compare as text.
                    intCompareResult = m_FirstObjectCompare.Compare(x, y);
                }
                else
                {
                    string _listviewXSubItemsvalue, _listviewYSubItemsvalue;

                    // A row with fewer subitems than the sort column counts as an empty value. It
                    // sorts as 0 against numbers and as empty text against other text.
                    _listviewXSubItemsvalue = (listviewX.SubItems.Count > m_intColumnToSort ? listviewX.SubItems[m_intColumnToSort].Text : "");
                    _listviewYSubItemsvalue = (listviewY.SubItems.Count > m_intColumnToSort ? listviewY.SubItems[m_intColumnToSort].Text : "");
                    // Trimming lets " 12 " count as the number 12. Without it, the spaces would
                    // force a text comparison.
                    intCompareResult = m_ObjectCompare.Compare(_listviewXSubItemsvalue.Trim(), _listviewYSubItemsvalue.Trim());
                }
                // Calculate correct return value based on object comparison
                if (m_OrderOfSort == SortOrder.Ascending)
                    return intCompareResult;

                else if (m_OrderOfSort == SortOrder.Descending)
                    // Descending sort is selected, return negative result of compare operation.
                    return (-intCompareResult);
                else
                    // Return '0' to indicate they are equal.
                    return 0;
            }
            catch (Exception)
            {
                // When the typed comparison throws, this compares the column as culture-sensitive,
                // case-sensitive text. The result is returned without the sort order applied.
                intCompareResult = string.Compare(((ListViewItem)x).SubItems[m_intColumnToSort].Text, ((ListViewItem)y).SubItems[m_intColumnToSort].Text);
            }
            return intCompareResult; ;
        }//Compare

        /// <summary>
        /// Gets or sets the number of the column to which to apply the Sorting operation (Defaults to '0').
        /// </summary>
        public int SortColumn
        {
            get { return m_intColumnToSort; }
            set { m_intColumnToSort = value; }
        }

        /// <summary>
        /// Gets or sets the order in which to sort (i.e. "Ascending").
        /// </summary>
        public SortOrder Order
        {
            get { return m_OrderOfSort; }
            set { m_OrderOfSort = value; }
        }
    }//class

    /// <summary>
    /// Implements the manual sorting of items by columns.
    /// </summary>
    public class ImageTextComparer1 : IComparer
    {
        /// <summary>
        /// Case insensitive comparer object
        /// </summary>
        private NumberCaseInsensitiveComparer m_ObjectCompare;

        public ImageTextComparer1()
        {
            //Initialize the CaseInsesitiveComparer
            m_ObjectCompare = new NumberCaseInsensitiveComparer();
        }

        /// <summary>
        /// Compares the two objects passed using a case insensitive comparison.
        /// </summary>
        /// <param name="x">First object to be compared</param>
        /// <param name="y">Second object to be compared</param>
        /// <returns>The result of the comparison. "0" if equal, negative if 'x' 
        ///is lesser and positive if 'x' is greater</returns>
        public int Compare(object x, object y)
        {
            int intImageXValue, intImageYValue;
            int intCompareResult = 0;
            ListViewItem listviewX = null, listviewY = null;

            try
            {
                listviewX = (ListViewItem)x;
                intImageXValue = listviewX.ImageIndex;
                listviewY = (ListViewItem)y;
                intImageYValue = listviewY.ImageIndex;

                // An item without an image has index -1, so in ascending order it sorts before
                // items that have one.
                if (intImageXValue < intImageYValue)
                {
                    return -1;
                }
                else if (intImageXValue == intImageYValue)
                {
                    // This field is typed as the nested class for the same reason: its Compare is
                    // hidden with new, not overridden.
                    intCompareResult = m_ObjectCompare.Compare(listviewX.Text, listviewY.Text);
                }
                else
                {
                    intCompareResult = 1;
                }
            }
            catch (Exception)
            {
                intCompareResult = string.Compare(listviewX.Text, listviewY.Text);
            }
            return intCompareResult;
        }//Compare

        /// <summary>
        /// Number based comparer
        /// </summary>
        public class NumberCaseInsensitiveComparer : CaseInsensitiveComparer
        {
            /// <summary>
            /// Compare two int values
            /// </summary>
            public new int Compare(object x, object y)
            {
                int cResult = 0;
                try
                {
                    // Both sides must be all digits to compare as numbers. "-5", "1.5" or "1,000"
                    // compare as case-insensitive text instead.
                    if (x is string && IsWholeNumber((string)x) && y is string && IsWholeNumber((string)y))
                    {
                        // An empty string passes the digit check and maps to 0. The digits are
                        // compared by value without conversion, so "9" sorts before "10", "007"
                        // equals "7" and values of any length compare as numbers.
                        cResult = NumberCaseInsensitiveComparer1.CompareWholeNumbers((string)x, (string)y);
                    }
                    else
                    {
                        cResult = base.Compare(x, y);
                    }
                }
                catch (Exception)
                {
                    // An unexpected error lands here and the pair is compared as
                    // culture-sensitive, case-sensitive text.
                    cResult = string.Compare((string)x, (string)y);
                }
                return cResult;
            }//Compare

            /// <summary>
            /// Check whether string contain any char except whole number
            /// </summary>
            private bool IsWholeNumber(string strNumber)
            {
                bool blnIsWholeNumber = false;
                Regex objNotWholePattern = new Regex("[^0-9]");
                try
                {
                    // Returns true when no character falls outside 0-9, which includes the empty
                    // string.
                    blnIsWholeNumber = !objNotWholePattern.IsMatch(strNumber);
                }

                catch (Exception objException)
                {
                    BCAddin.SendLogToConsole(
                       Marshal.GetHRForException(objException) + ": "
                       + objException.Message + Environment.NewLine
                       + objException.StackTrace, 0, true);
                    MessageBox.Show(objException.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return blnIsWholeNumber;
            }//IsWholeNumber
        }//NumberCaseInsensitiveComparer

    }//class

    /// <summary>
    /// Implements the manual sorting of items by columns.
    /// </summary>
    public class NumberCaseInsensitiveComparer1 : CaseInsensitiveComparer
    {
        /// <summary>
        /// Number based comparer
        /// </summary>
        public new int Compare(object x, object y)
        {
            int cResult = 0;
            int intX, intY;
            try
            {
                // Both sides must be all digits to compare as numbers. Otherwise the pair compares
                // as case-insensitive text.
                if (x is string && IsWholeNumber((string)x) && y is string && IsWholeNumber((string)y))
                {
                    // An empty string maps to 0. The digits are compared by value without
                    // conversion, so values of any length compare as numbers.
                    cResult = CompareWholeNumbers((string)x, (string)y);
                }
                else
                {
                    cResult = base.Compare(x, y);
                }
            }
            catch (Exception objException)
            {
                // An unexpected error is logged and shown in a message box, and the pair counts
                // as equal.
                BCAddin.SendLogToConsole(
                   Marshal.GetHRForException(objException) + ": "
                   + objException.Message + Environment.NewLine
                   + objException.StackTrace, 0, true);
                MessageBox.Show(objException.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return cResult;
        }//Compare
        /// <summary>
        /// Compare two all-digit strings by numeric value
        /// </summary>
        internal static int CompareWholeNumbers(string strX, string strY)
        {
            string strTrimX = strX.TrimStart('0');
            string strTrimY = strY.TrimStart('0');
            if (strTrimX.Length != strTrimY.Length)
                return strTrimX.Length < strTrimY.Length ? -1 : 1;
            return Math.Sign(string.CompareOrdinal(strTrimX, strTrimY));
        }//CompareWholeNumbers
        /// <summary>
        /// Check whether string contain any char except whole number
        /// </summary>
        private bool IsWholeNumber(string strNumber)
        {
            bool blnIsWholeNumber = false;
            Regex objNotWholePattern = new Regex("[^0-9]");
            try
            {
                // Returns true when no character falls outside 0-9, which includes the empty
                // string.
                blnIsWholeNumber = !objNotWholePattern.IsMatch(strNumber);
            }

            catch (Exception objException)
            {
                BCAddin.SendLogToConsole(
                   Marshal.GetHRForException(objException) + ": "
                   + objException.Message + Environment.NewLine
                   + objException.StackTrace, 0, true);
                MessageBox.Show(objException.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return blnIsWholeNumber;
        }//IsWholeNumber
    }//class
}
