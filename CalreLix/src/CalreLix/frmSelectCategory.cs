/*
 * Lets the user split categories between two lists: the categories already assigned to the profile
 * whose ID is in Config.g_specificCategoryProfID (lvwSpecificCategory) and the remaining
 * categories (lvwCategory). On load, loadCategories fills the assigned list, builds a NOT IN
 * condition from the assigned IDs and hands it to loadDefaultCategories, which fills the other
 * list. Each move writes to the database through clsProfile.updateProfileCategories before the
 * item changes lists, so changes are stored as they happen, not when OK is pressed. OK copies the
 * assigned IDs into frmReportOptions.g_alCategoryLList, and the button and load handlers log
 * exceptions through BRAddin.SendLogToConsole instead of rethrowing.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvnoLor;

#endregion

namespace CalreLix
{
    public partial class frmSelectCategory : Form
    {
        #region Local Variables

        /// <summary>
        /// Column width used once a list holds 21 or more items; the wider value below is used for
        /// shorter lists.
        /// </summary>
        private const int intNormalwidth = 252;
        private const int intAdjustablewidth = 266;

        #endregion

        public frmSelectCategory()
        {
            InitializeComponent();
        }


        /// <summary>
        /// KeyPreview is set on the form, so Escape reaches this handler even while a list view has
        /// focus. Closing here skips btnOk_Click, so g_alCategoryLList is not updated, but moves
        /// already written to the database remain.
        /// </summary>
        private void frmSelectCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void frmSelectCategory_Load(object sender, EventArgs e)
        {
            try
            {
                loadCategories();
                // Runs after loading because the chosen widths depend on the item counts.
                setListViewwidth();
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void setListViewwidth()
        {
            try
            {
                // For example, 25 items gives a width of 252 and 10 items gives 266; an empty list
                // also gets 266.
                if (lvwSpecificCategory.Items.Count >= 21)
                {
                    lvwSpecificCategory.Columns[0].Width = intNormalwidth;
                }
                else
                {
                    lvwSpecificCategory.Columns[0].Width = intAdjustablewidth;
                }

                if (lvwCategory.Items.Count >= 21)
                {
                    lvwCategory.Columns[0].Width = intNormalwidth;
                }
                else
                {
                    lvwCategory.Columns[0].Width = intAdjustablewidth;
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void loadCategories()
        {
            var cwDT = new obviTor();
            var execQuery = new ExecuteQueries();
            var dtCategories = new DataTable();
            ListViewItem lvItem = null;
            int intProfileID = 0;
            string strCatIDs = "";
            try
            {
                // The profile ID comes from shared static configuration that must be set before
                // this form loads.
                intProfileID = Config.g_specificCategoryProfID;
                cwDT.InsertParam("PROFILE_ID", intProfileID.ToString());
                dtCategories = execQuery.SearchStoredProcedureDataTable("GET_PROF_CATEGORIES_BR", cwDT);

                for (var i = 0; i < dtCategories.Rows.Count; i++)
                {
                    lvItem = new ListViewItem(dtCategories.Rows[i]["CATEGORY_NAME"].ToString());
                    // The ID is stored as a short; a value outside the Int16 range throws, which
                    // skips loadDefaultCategories and leaves the available list empty.
                    lvItem.Tag = Convert.ToInt16(dtCategories.Rows[i]["CATEGORY_ID"]);
                    lvwSpecificCategory.Items.Add(lvItem);
                    // Each ID is quoted and prefixed with a comma, so IDs 3 and 7 build
                    // ",'3','7'".
                    strCatIDs += ",'" + lvItem.Tag + "'";
                }

                if (strCatIDs != "")
                {
                    // Drops the leading comma, turning ",'3','7'" into "'3','7'", which then
                    // becomes "WHERE CATEGORY_ID NOT IN('3','7')". With no assigned categories, an
                    // empty condition is passed on.
                    strCatIDs = strCatIDs.Substring(1, strCatIDs.Length - 1);
                    strCatIDs = "WHERE CATEGORY_ID NOT IN(" + strCatIDs + ")";
                }

                loadDefaultCategories(strCatIDs);
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine +
                                         ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Passes the condition text built by loadCategories to the stored procedure as a parameter
        /// and adds each returned row to the available list, with the category ID stored as a short
        /// in the Tag.
        /// </summary>
        private void loadDefaultCategories(string strCategoryCondition)
        {
            var cwDT = new obviTor();
            var execQuery = new ExecuteQueries();
            var dtCategories = new DataTable();
            ListViewItem lvItem = null;

            try
            {
                cwDT.InsertParam("STRCONDITION", strCategoryCondition);
                dtCategories = execQuery.SearchStoredProcedureDataTable("GET_SPEC_CATEGORIES_BR", cwDT);

                if (dtCategories.Rows.Count > 0)
                {
                    for (var i = 0; i < dtCategories.Rows.Count; i++)
                    {
                        lvItem = new ListViewItem(dtCategories.Rows[i]["CATEGORY_NAME"].ToString());
                        lvItem.Tag = Convert.ToInt16(dtCategories.Rows[i]["CATEGORY_ID"]);
                        lvwCategory.Items.Add(lvItem);
                    }
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine +
                                         ex.StackTrace, 0, true);
            }
        }

        private void btnMoveNext_Click(object sender, EventArgs e)
        {
            ListViewItem lvItem = null;
            var clsProfile = new clsProfile();

            try
            {
                if (lvwCategory.SelectedItems.Count > 0)
                {
                    foreach (ListViewItem lvCatItem in lvwCategory.SelectedItems)
                    {
                        // The database is updated before the UI moves the item, so an exception
                        // here leaves this item and any later ones in the source list.
                        clsProfile.updateProfileCategories(Config.g_specificCategoryProfID,
                            Convert.ToInt32(lvCatItem.Tag), 0);
                        // A ListViewItem can belong to only one ListView, so a copy with the same
                        // text and Tag is added and the original is removed.
                        lvItem = new ListViewItem(lvCatItem.Text);
                        lvItem.Tag = lvCatItem.Tag;
                        lvwSpecificCategory.Items.Add(lvItem);
                        lvwCategory.Items.Remove(lvCatItem);
                    }
                }

                // Widths are recalculated after every click, even when nothing was selected.
                setListViewwidth();
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine +
                                         ex.StackTrace, 0, true);
            }
        }

        private void btnMoveBack_Click(object sender, EventArgs e)
        {
            ListViewItem lvItem = null;
            var clsProfile = new clsProfile();
            try
            {
                if (lvwSpecificCategory.SelectedItems.Count > 0)
                {
                    foreach (ListViewItem lvCatItem in lvwSpecificCategory.SelectedItems)
                    {
                        // Uses flag 1 here, where a move into the assigned list uses 0.
                        clsProfile.updateProfileCategories(Config.g_specificCategoryProfID,
                            Convert.ToInt32(lvCatItem.Tag), 1);

                        lvItem = new ListViewItem(lvCatItem.Text);
                        lvItem.Tag = lvCatItem.Tag;
                        lvwCategory.Items.Add(lvItem);
                        lvwSpecificCategory.Items.Remove(lvCatItem);
                    }
                }

                setListViewwidth();
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine +
                                         ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Double-clicking an available category moves the selection, just like the &gt;&gt;
        /// button.
        /// </summary>
        private void lvwCategory_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            btnMoveNext_Click(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Categories are only added, never removed, so an ID already in g_alCategoryLList
                // stays there even if it was moved back in this dialog.
                if (lvwSpecificCategory.Items.Count > 0)
                {
                    foreach (ListViewItem lvItem in lvwSpecificCategory.Items)
                    {
                        // Add stores the Tag itself, which is a short, so Contains checks both
                        // the short and the Int32 form of the Tag.
                        if (!frmReportOptions.g_alCategoryLList.Contains(lvItem.Tag) &&
                            !frmReportOptions.g_alCategoryLList.Contains(Convert.ToInt32(lvItem.Tag)))
                        {
                            frmReportOptions.g_alCategoryLList.Add(lvItem.Tag);
                        }
                    }
                }

                Close();
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine +
                                         ex.StackTrace, 0, true);
            }
        }

        private void lvwCategory_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves the selected categories into the assigned list.
            if (e.KeyCode == Keys.Return)
            {
                btnMoveNext_Click(sender, e);
            }

            // Modifiers must equal Control exactly, so Ctrl+Shift+A does not select all.
            if ((e.Modifiers == Keys.Control) & (e.KeyCode == Keys.A))
            {
                foreach (ListViewItem lvItem in lvwCategory.Items)
                {
                    lvItem.Selected = true;
                }
            }
        }

        private void lvwSpecificCategory_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves the selected assigned categories back to the available list.
            if (e.KeyCode == Keys.Return)
            {
                btnMoveBack_Click(sender, e);
            }

            if ((e.Modifiers == Keys.Control) & (e.KeyCode == Keys.A))
            {
                foreach (ListViewItem lvItem in lvwSpecificCategory.Items)
                {
                    lvItem.Selected = true;
                }
            }
        }

        /// <summary>
        /// Double-clicking an assigned category moves the selection back, just like the &lt;&lt;
        /// button.
        /// </summary>
        private void lvwSpecificCategory_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            btnMoveBack_Click(sender, e);
        }
    }
}
