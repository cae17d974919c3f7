/*
 * Sorts ListView items for a chosen column and direction. ListViewColumnSorter sends column 0 to
 * ImageTextComparer, which compares the items' main text. Other columns compare trimmed sub-item
 * text through NumberCaseInsensitiveComparer, which defers to CaseInsensitiveComparer. The caller
 * sets SortColumn and Order before a sort, and every comparison reads them. Each comparer catches
 * its own exceptions, logs them, shows an error box and returns its current result so the sort
 * carries on.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BelreRix
{
    /// <summary>
    /// Implements the non-generic IComparer, so both arguments arrive as object and must be
    /// ListViewItem instances; anything else fails the cast and goes to the catch below.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        /// <summary>
        /// Zero-based column index; 0 means the item's own text, and higher values index into
        /// SubItems.
        /// </summary>
        private int m_intColumnToSort;
        /// <summary>
        /// SortOrder.None makes every comparison return 0, so the sorter reports all items as
        /// equal.
        /// </summary>
        private System.Windows.Forms.SortOrder m_OrderOfSort;
        private ImageTextComparer m_FirstObjectCompare;
        private BelreRix.NumberCaseInsensitiveComparer m_ObjectCompare;

        /// <summary>
        /// A new sorter starts on column 0 in ascending order.
        /// </summary>
        public ListViewColumnSorter()
        {
            this.m_intColumnToSort = 0;
            this.m_OrderOfSort = System.Windows.Forms.SortOrder.Ascending;
            this.m_ObjectCompare = new BelreRix.NumberCaseInsensitiveComparer();
            this.m_FirstObjectCompare = new BelreRix.ImageTextComparer();
        }

        public int Compare(object x, object y)
        {
            int intCompCode = 0;

            try
            {
                ListViewItem itemx = (ListViewItem)x;
                ListViewItem itemy = (ListViewItem)y;

                // Compare the two items
                if( m_intColumnToSort == 0 )
                {
                    // Column 0 passes the whole items rather than strings, because
                    // ImageTextComparer reads each item's Text itself.
                    intCompCode = m_FirstObjectCompare.Compare(x, y);
                }
                else
                {
                    string strx;
                    string stry;

                    // An item with too few sub-items sorts as an empty string. For example,
                    // sorting column 3 when one item has only 2 sub-items compares "" against the
                    // other item's text, so short rows come first in ascending order.
                    if (itemx.SubItems.Count > m_intColumnToSort)
                        strx = itemx.SubItems[m_intColumnToSort].Text;
                    else
                        strx = "";

                    if(itemy.SubItems.Count > m_intColumnToSort)
                        stry = itemy.SubItems[m_intColumnToSort].Text;
                    else
                        stry = "";

                    // Trimming makes padded values compare like unpadded ones. The comparison is
                    // on text, so "10" sorts before "9".
                    intCompCode = m_ObjectCompare.Compare(strx.Trim(), stry.Trim() );
                }

                // Calculate correct return value based on object comparison
                if( m_OrderOfSort == System.Windows.Forms.SortOrder.Ascending)
                {
                    // Ascending sort is selected, return normal result of compare operator
                    return intCompCode;
                }
                else if(m_OrderOfSort == System.Windows.Forms.SortOrder.Descending )
                {
                    // Descending sort is selected, return negative result of compare operator
                    return (-intCompCode);
                }

                // Return '0' to indicate that they are equal
                return 0;
            }
            catch(Exception ex)
            {
                // Logs the HRESULT, message and stack trace, then shows an error box; this happens
                // for each comparison that fails during one sort.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached only after an exception; returns whatever code was computed before the
            // failure, or 0 if a cast failed.
            return intCompCode;
        }
        /// <summary>
        /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
        /// </summary> 
        public int SortColumn
        {
            set
            {
                // Only stores the index; nothing here re-sorts the list.
                m_intColumnToSort = value;
            }
            get
            {
                return m_intColumnToSort;
            }
        }

        /// <summary>
        /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
        /// </summary>
        public System.Windows.Forms.SortOrder Order
        {
            set
            {
                m_OrderOfSort = value;
            }
            get
            {
                return m_OrderOfSort;
            }
        }

    }

    /// <summary>
    /// Orders items by their main Text and is used for column 0.
    /// </summary>
    public class ImageTextComparer : IComparer
    {
        
        /// <summary>
        /// This is the nested type, not the namespace-level class of the same name.
        /// </summary>
        private BelreRix.ImageTextComparer.NumberCaseInsensitiveComparer m_ObjectCompare;

        public ImageTextComparer()
        {
            this.m_ObjectCompare = new BelreRix.ImageTextComparer.NumberCaseInsensitiveComparer();
        }


        public int Compare(object x, object y)
        {
            int result = 0;
            try
            {
                System.Windows.Forms.ListViewItem listViewItem = (System.Windows.Forms.ListViewItem)x;
                

                // Both ranks are fixed at 3, so the equality branch always runs and items are
                // ordered by Text. The -1 and 1 branches are reached only if these values differ.
                int num = 3;
                System.Windows.Forms.ListViewItem listViewItem2 = (System.Windows.Forms.ListViewItem)y;
                int num2 = 3;
                if (num < num2)
                {
                    result = -1;
                }
                else if (num == num2)
                {
                    result = this.m_ObjectCompare.Compare(listViewItem.Text, listViewItem2.Text);
                }
                else
                {
                    result = 1;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Stays 0 if either cast failed.
            return result;
        }

        /// <summary>
        /// Hides the base Compare with new rather than overriding it. This version runs only when
        /// called through a reference typed as this class, as the field above is.
        /// </summary>
        public class NumberCaseInsensitiveComparer : CaseInsensitiveComparer
        {
                    
            public new int Compare(object x, object y)
            {
                int intCompCode = 0;
                try
                {
                    // CaseInsensitiveComparer compares strings by the current culture ignoring
                    // case, so "abc" and "ABC" compare equal.
                    intCompCode = base.Compare(x, y);

                }
                catch (Exception ex)
                {
                    clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                    MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return (intCompCode);
            }

            /// <summary>
            /// Returns true when no character falls outside 0-9. So "42" gives true, "4.2" or "-4"
            /// give false, and an empty string gives true because nothing matches. Null makes
            /// IsMatch throw, which is logged, and the method returns false.
            /// </summary>
            private bool IsWholeNumber(string strNumber)
            {
                bool blnWhole = false;
                //Regular expressions class
                System.Text.RegularExpressions.Regex objNotWholePattern = new System.Text.RegularExpressions.Regex("[^0-9]");

                try
                {
                    blnWhole = !objNotWholePattern.IsMatch(strNumber);

                }
                catch(Exception ex)
                {
                    clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                    MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


                return blnWhole;
            }
        }

    }

    

    /// <summary>
    /// ListViewColumnSorter uses this class for columns above 0; its body matches the nested type
    /// of the same name.
    /// </summary>
    public class NumberCaseInsensitiveComparer : CaseInsensitiveComparer
    {
        public new int Compare(object x, object y)
        {
            int intCompCode = 0;
            try
            {
                intCompCode = base.Compare(x, y);
                
            }
            catch(Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return (intCompCode);
        }

        /// <summary>
        /// Same digit-only check as the nested IsWholeNumber, with the same results for empty and
        /// null input.
        /// </summary>
        private bool IsWholeNumber(string strNumber)
        {
            bool blnWhole = false;
            //Regular expressions class
            System.Text.RegularExpressions.Regex objNotWholePattern = new System.Text.RegularExpressions.Regex("[^0-9]");

            try
            {
                blnWhole = !objNotWholePattern.IsMatch(strNumber);

            }
            catch(Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            return blnWhole;
        }
    }
}
