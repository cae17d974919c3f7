/*
 * Keeps a list of at most 100 domains and grades each one Productive, Neutral or UnProductive,
 * storing changes through the URL_CAT_LIST stored procedure called by categoryLists. The grid is
 * filled from that procedure on load and on search; stored grade codes 4, 5 and 6 become the
 * checked cell in columns 1, 2 and 3, and those cells are painted as radio buttons. Clicking a
 * grade cell, or one of the three checkboxes above the grade columns, changes the grid at once but
 * only records a pending "domain,code" entry (codes 1 to 3) in selURLtxt through replaceCatSel.
 * Apply later sends those entries from a worker thread through updateGrade. Add and Remove call
 * categoryLists directly, and Import sends its new domains from a worker thread. Pending grades
 * survive a search, because getSearchURL lays them over the reloaded rows, until Close clears
 * them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using EvnoLor;

namespace CalreLix
{
    public partial class frmsetGrade : Form
    {
        private delegate void VisLoading();
        
        public frmsetGrade()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Removes from the grid each row that holds a selected cell. removeData calls this only
        /// after it has sent the delete for every selected domain, so the grid and the stored list
        /// shrink together.
        /// </summary>
        private void fetchCategory()
        {
            try
            {
                foreach (DataGridViewCell dataGridViewCell in dgvSetURL.SelectedCells)
                {
                    if (dataGridViewCell.Selected)
                    {
                        dgvSetURL.Rows.RemoveAt(dataGridViewCell.RowIndex);
                    }
                }
            }
            catch (Exception ex) 
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        private void getUrls()
        {
           
        }
        /// <summary>
        /// To populate the Category DataGrid with Category records
        /// </summary>
        private void populateCategory(string selColum)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;              
                dgvSetURL.Rows.Clear();
                // The grid is cleared first so that a reload does not duplicate rows. The call
                // then fetches the whole list: upEnable 0 with an empty name, which is the only
                // form of the call whose returned table is read.
                catDT = categoryLists(0, "", 0);
                int selcolumData = 0;

                btnAdd.Enabled = false;

                for (int i = 0; i < catDT.Rows.Count; i++)
                {                  
                   
                    // The grid was just cleared and is not sorted until after the loop, so the row
                    // just added is at index i and the grade cells below can be addressed by i.
                    dgvSetURL.Rows.Add(catDT.Rows[i]["SETURL"].ToString());

                    // A stored code of 0 or less becomes 2, which matches none of 4, 5 or 6, so
                    // that domain shows all three grade cells empty. For example, SETGRADE 5 gives
                    // cells 0, 1, 0, which is a Neutral mark.
                    selcolumData = Convert.ToInt32(catDT.Rows[i][selColum]) > 0 ? Convert.ToInt32(catDT.Rows[i][selColum]) : 2;

                    dgvSetURL.Rows[i].Cells[1].Value = (selcolumData == 4 ? 1 : 0);
                    dgvSetURL.Rows[i].Cells[2].Value = (selcolumData == 5 ? 1 : 0);
                    dgvSetURL.Rows[i].Cells[3].Value = (selcolumData == 6 ? 1 : 0);
                }
                int rowP = dgvSetURL.Rows.Count;
                if (rowP > 0)
                {                    
                    // After sorting, the domain cell of the first and the last row is deselected,
                    // so that chkCntr does not count a selection the user never made.
                    dgvSetURL.Sort(dgvSetURL.Columns["URL"], ListSortDirection.Ascending);
                    dgvSetURL.Rows[0].Cells[0].Selected = false;
                    dgvSetURL.Rows[rowP - 1].Cells[0].Selected = false;
                }
              
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole("frmsetGrade: populateCategory()" + ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                // selURL is only scratch space for importURL, and catDT is dropped because every
                // reload fetches a fresh table.
                selURL.Clear();
                catDT = null;
            }
        }
        private void FillCategoryCombo()
        {
        }

        /// <summary>
        /// To fetch Category data.
        /// </summary>
        /// <returns> It will return the Result as Datatable</returns>
        public static DataTable categoryLists(int upEnable, string urlName, int updType)
        {
            ExecuteQueries clsProcptap = null;
            obviTor cwdt = null;
            try
            {
                clsProcptap = new ExecuteQueries();
                cwdt = new obviTor();
                // All three values are passed as strings. In this form, upEnable 0 reads the list
                // back (columns SETURL and SETGRADE), 1 carries a grade from Apply, 2 follows a
                // confirmed Remove, and 3 follows Add or Import with grade 4.
                cwdt.InsertParam("@UPDENABLE", Convert.ToString(upEnable));
                cwdt.InsertParam("@URLNAME", Convert.ToString(urlName));
                cwdt.InsertParam("@UPDTYPE", Convert.ToString(updType));
               
              
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole("frmsetGrade: categoryLists()" + ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            // The query runs after the try block, so an exception from it reaches the caller,
            // whose own catch logs it. The method is static and touches no controls, which lets
            // updateGrade call it from a worker thread.
            return clsProcptap.SearchStoredProcedureDataTable("URL_CAT_LIST", cwdt);
        }
        private void frmsetGrade_Load(object sender, EventArgs e)
        {
            try
            {
                // Every working list is reset, so Apply and Import start with nothing pending.
                selURL.Clear();
                selURLtxt.Clear();
                selPro.Clear();
                selNeu.Clear();
                selUnpro.Clear();
                importList.Clear();
                populateCategory("SETGRADE");
                if (dgvSetURL.Rows.Count > 0)
                {
                    // populateCategory has already sorted the rows. This pass clears every
                    // domain-cell selection, so Remove starts disabled and the checkbox handlers
                    // treat the action as applying to all rows.
                    dgvSetURL.Sort(dgvSetURL.Columns["URL"], ListSortDirection.Ascending);
                    for (int i = 0; i < dgvSetURL.Rows.Count; i++)
                    {
                        dgvSetURL.Rows[i].Cells[0].Selected = false;
                    }
                }
                btnCncl.Visible = false;
                btnSrch.Visible = true;
                this.btnUpdate.Enabled = false;
                btnRemove.Enabled = false;
                btnAdd.Focus();
                int rows = dgvSetURL.Rows.Count;
               
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole( ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }        
        }
        /// <summary>
        /// To add the category in database.
        /// </summary>
        private void addtoDatagrid()
        {
            try
            {
                int rowcount = 0;
                bool isExist = false;

                // More than 99 rows means 100 domains are already listed, so the 101st is refused.
                // The finally block still clears the text box, and it does the same on the
                // duplicate path.
                if (dgvSetURL.Rows.Count > 99)
                {
                    MessageBox.Show("Total domain names cannot exceed 100 nos", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    for (int i = 0; i < dgvSetURL.Rows.Count; i++)
                    {
                        // Duplicates are found case-insensitively against the trimmed input. For
                        // example, "Site.com " matches a stored "site.com".
                        if (dgvSetURL.Rows[i].Cells["URL"].Value.ToString().ToLower() == txtURL.Text.Trim().ToLower())
                        {
                            isExist = true;
                            MessageBox.Show("This domain already exists", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else
                        {
                            // When no duplicate is found, rowcount ends equal to the row count
                            // before the add, which is the index of the row appended below.
                            rowcount = rowcount + 1;
                        }
                    }
                    if (!isExist)
                    {
                        dgvSetURL.Rows.Add(txtURL.Text.ToLower().Trim());
                        // A new domain starts as Productive in the grid, which matches the grade 4
                        // sent with upEnable 3 on the next line.
                        dgvSetURL.Rows[rowcount].Cells[1].Value = 1;
                        categoryLists(3, txtURL.Text.ToLower().Trim(), 4);
                    }
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                btnAdd.Enabled = false;
                txtURL.Text = "";
                txtURL.Focus();
                if (dgvSetURL.Rows.Count > 0)
                {
                    dgvSetURL.Rows[0].Cells[0].Selected = false;
                }
            }
        }
        /// <summary>
        /// To call for adding the category to database.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // ValidateSmallString sets msgStatus only when the dotted-name shape check fails.
                // That flag picks "Not a valid domain name" instead of the forbidden-characters
                // message.
                if (ValidateSmallString(txtURL.Text))
                {
                    addtoDatagrid();
                    this.btnUpdate.Enabled = false;
                    
                }
                else 
                {
                    if (!msgStatus)
                    {
                        MessageBox.Show("Domain name contains characters which are not allowed. Characters which are not allowed include ``~!#$%^&*()=+[]©{}®|;:'<>?,_\"",
                        Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("Not a valid domain name.",
                        Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                       
                    }
                    txtURL.Focus();
                    // msgStatus is reset so that the next failed attempt chooses its message
                    // afresh.
                    msgStatus = false;             
                    return;
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }    
        /// <summary>
        /// This method runs on a worker thread started by btnUpdate_Click (type 1) or importURL
        /// (type 3). It only calls the static categoryLists and does not read or write controls.
        /// </summary>
        private void updateGrade(int updType)
        {
            int grade = 1;
            try
            {
                if (updType == 1)
                {
                    // selURLtxt is not cleared here, only in btnClose_Click and on load, so each
                    // Apply resends every grade changed since the form opened.
                    foreach (string value in selURLtxt)
                    {
                        string url = value.Trim();
                        // The UI code after the comma maps 1 to 4, 2 to 5 and 3 to 6, and any
                        // other code falls back to 4. For example, "a.com,2" is sent as
                        // categoryLists(1, "a.com", 5).
                        grade = (Convert.ToInt32(url.Split(',')[1]) == 1 ? 4 :
                            (Convert.ToInt32(value.Trim().Split(',')[1]) == 2) ? 5 :
                            (Convert.ToInt32(value.Trim().Split(',')[1]) == 3) ? 6 : 4);
                        categoryLists(updType, value.Trim().Split(',')[0].ToString(), grade);
                    }
                }
                else if (updType == 3)
                {
                    foreach (string imprtUrl in importList)
                    {
                        // Each domain that importURL appended to the grid is sent with grade 4,
                        // the same Productive code Add uses.
                        categoryLists(updType, imprtUrl.Trim(), 4);
                    }
                }    
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole("frmsetGrade: updateGrade() " + ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                // importList is emptied in both cases, so a later import never resends earlier
                // lines.
                importList.Clear();               
            }
        }

        /// <summary>
        /// To remove the Category from DataGriddView & from database.
        /// </summary>
        private void removeData()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Rows are chosen by a selected domain cell (column 0), the same test chkCntr
                // uses. A selected grade cell alone does not mark a row for deletion here.
                for (int i = 0; i < dgvSetURL.Rows.Count; i++)
                {
                    if (dgvSetURL.Rows[i].Cells[0].Selected == true)
                    {
                        categoryLists(2, dgvSetURL.Rows[i].Cells[0].Value.ToString(), 0);
                    }
                }
                fetchCategory();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole("frmsetGrade: removeData() " + ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        private void dgvSetURL_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Reads a text file with one domain per line. Each line that passes ValidateSmallString,
        /// is new and is not blank is appended to the grid as Productive and queued in importList.
        /// The queued domains are sent to the database afterwards on a worker thread.
        /// </summary>
        private void importURL(string fileName)
        {
            int rowcount = 0;
            importList.Clear();
            // The thread is created here but started only in the finally block, after importList
            // is complete.
            Thread midthread = new Thread(() => updateGrade(3));
            this.Cursor = Cursors.WaitCursor;
            string[] readText = null;

            try
            {
                // The check uses the count before import. With 100 rows already listed, the file
                // is not read at all.
                if (dgvSetURL.Rows.Count < 100)
                {
                    readText = File.ReadAllLines(fileName);
                    // rowcount starts at the existing row count, so the 100-row limit covers old
                    // and new domains together.
                    rowcount = dgvSetURL.Rows.Count;
                    for (int j = 0; j < dgvSetURL.Rows.Count; j++)
                    {
                        selURL.Add(dgvSetURL.Rows[j].Cells[0].Value.ToString().ToLower());
                    }

                    foreach (string s in readText)
                    {
                        if (ValidateSmallString(s))
                        {
                            // selURL is refilled from the grid, including rows appended earlier in
                            // this loop, whenever the line is not yet in it. A domain repeated
                            // later in the file is therefore found on its second occurrence and
                            // skipped.
                            for (int j = 0; j < dgvSetURL.Rows.Count; j++)
                            {
                                if (!selURL.Contains(s.ToLower().Trim()))
                                {
                                    selURL.Add(dgvSetURL.Rows[j].Cells[0].Value.ToString().ToLower());
                                }
                            }
                            if (!selURL.Contains(s.ToLower().Trim()))
                            {
                                if (s.Trim().Length > 0)
                                {
                                    if (rowcount <= 99)
                                    {
                                        rowcount++;

                                        // The second value puts 4 in the Productive cell.
                                        // Convert.ToBoolean treats 4 as true, so the cell paints
                                        // as checked.
                                        dgvSetURL.Rows.Add(s.ToLower().Trim(), 4);
                                        importList.Add(s.ToLower().Trim());
                                    }
                                }
                            }
                        }//end of validate
                        // For example, with 98 existing rows and five new valid lines, two are
                        // added, rowcount reaches 100, and the warning stops the loop. The warning
                        // also shows when the 100th row comes from the last line.
                        if (rowcount == 100)
                        {
                            MessageBox.Show("Total URL's cannot exceed 100 nos", "BrowseREporter", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }//end of forach
                }
                else
                {
                    MessageBox.Show("Total URL's cannot exceed 100 nos", "BrowseREporter", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole("frmsetGrade: importURL() " + ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                selURL.Clear();
                readText = null;
                // rowcount is above zero whenever the grid already had rows, even if the file
                // added none. In that case updateGrade(3) finds importList empty and sends
                // nothing. If the file could not be read, rowcount stays 0 and no thread starts.
                if (rowcount > 0)
                {
                    midthread.Start();
                }
                this.Cursor = Cursors.Default;
                rowcount = 0;
            }
        }
        /// <summary>
        /// Returns true as soon as any row's domain cell is selected. Add, Remove and the grade
        /// checkboxes use this to decide between acting on the selection and acting on every row.
        /// </summary>
        public bool chkCntr()
        {
            try
            {
                for (int i = 0; i < dgvSetURL.Rows.Count; i++)
                {
                    if (dgvSetURL.Rows[i].Cells[0].Selected == true)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex) 
            {
                BRAddin.SendLogToConsole("frmsetGrade: chkCntr() " + ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;
            }
        }
        private void dgvSetURL_MouseHover(object sender, EventArgs e) 
        {
        }

        /// <summary>
        /// Reloads the whole list and keeps only the domains that contain srchTxt, ignoring case.
        /// An empty srchTxt matches every domain.
        /// </summary>
        private void getSearchURL(string srchTxt)
        {
            int selectedgrade = 0;
            int unUpdatedGrade = 0;
            dgvSetURL.Rows.Clear();
            catDT = categoryLists(0, "", 0);
            int intdgvRow = 0;

            try
            {
                for (int i = 0; i < catDT.Rows.Count; i++)
                {

                    // As in populateCategory, a stored code of 0 or less becomes 2 and shows no
                    // grade.
                    selectedgrade = Convert.ToInt32(catDT.Rows[i]["SETGRADE"]) > 0 ? Convert.ToInt32(catDT.Rows[i]["SETGRADE"]) : 2;

                    if (catDT.Rows[i]["SETURL"].ToString().ToLower().Contains(srchTxt.ToLower()))
                    {
                        // Only matching rows are added, so intdgvRow, not i, tracks the index of
                        // the row just appended.
                        dgvSetURL.Rows.Add(catDT.Rows[i]["SETURL"].ToString().Trim());

                        // A pending grade recorded by replaceCatSel overrides the stored one, so a
                        // search does not lose changes that have not been applied. Entry keys are
                        // lowercase, which is why the domain is lowercased before comparing.
                        foreach (string value in selURLtxt)
                        {
                            if (value.Split(',')[0].ToString() == catDT.Rows[i]["SETURL"].ToString().ToLower().Trim())
                            {
                                unUpdatedGrade = Convert.ToInt32(value.Split(',')[1]);
                                break;
                            }
                        }
                        // For example, stored SETGRADE 5 with a pending "a.com,1" gives
                        // selectedgrade 4, so the row shows Productive.
                        switch (unUpdatedGrade)
                        {
                            case 1:
                                selectedgrade = 4;
                                break;
                            case 2:
                                selectedgrade = 5;
                                break;
                            case 3:
                                selectedgrade = 6;
                                break;
                            default:
                                break;
                        }

                        dgvSetURL.Rows[intdgvRow].Cells[1].Value = (selectedgrade == 4 ? 1 : 0);
                        dgvSetURL.Rows[intdgvRow].Cells[2].Value = (selectedgrade == 5 ? 1 : 0);
                        dgvSetURL.Rows[intdgvRow].Cells[3].Value = (selectedgrade == 6 ? 1 : 0);

                        intdgvRow++;

                        // The reset stops one row's pending grade from being applied to the next
                        // matching row.
                        unUpdatedGrade = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole("frmsetGrade: getSearchTxt() " + ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally 
            {
                intdgvRow = 0;
                catDT = null;
                // Sorting and deselection happen in finally, so the grid ends ordered and without
                // a stray domain selection even after an error.
                dgvSetURL.Sort(dgvSetURL.Columns["URL"], ListSortDirection.Ascending);
                if (dgvSetURL.Rows.Count > 0)
                {
                    dgvSetURL.Rows[0].Cells[0].Selected = false;
                    dgvSetURL.Rows[dgvSetURL.Rows.Count - 1].Cells[0].Selected = false;
                }
            }
        }
        private void txtSearch_LostFocus(object sender, EventArgs e)
        {
            // Writes the same placeholder that txtSearch_Click and txtSearch_TextChanged
            // recognise.
            txtSearch.Text = " Search Domain Name";
        }

        private void txtSearch_Click(object sender, EventArgs e)
        {
            // Clears the placeholder on click only when it is still showing, so real search text
            // is kept.
            if (txtSearch.Text.Trim().ToLower() == "search domain name")
            {
                txtSearch.Text = "";
            }
        }

        private void dgvSetURL_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Only the three grade columns are custom painted. The domain column keeps the
                // default drawing.
                if (e.ColumnIndex == this.dgvSetURL.Columns[1].Index || e.ColumnIndex == this.dgvSetURL.Columns[2].Index || e.ColumnIndex == this.dgvSetURL.Columns[3].Index)
                {                  
                    if (e.RowIndex >= 0)
                    {
                        // The background is painted with selection colours. The grade columns'
                        // SelectionBackColor is white, so a selected grade cell looks unselected.
                        e.PaintBackground(e.ClipBounds, true);                      
                        Rectangle r = new Rectangle();
                        r.Width = r.Height = 14;
                        // The 14x14 radio glyph is centred in the cell. For example, a 95x22 cell
                        // puts it 40 pixels in and 4 pixels down.
                        r.X = e.CellBounds.X + (e.CellBounds.Width - r.Width) / 2;
                        r.Y = e.CellBounds.Y + (e.CellBounds.Height - r.Height) / 2;
                        
                        // The cells hold ints. Any nonzero value, including the 4 that import
                        // writes, draws as checked, and 0 or null draws as empty.
                        if (!Convert.ToBoolean(e.Value))
                        {
                            ControlPaint.DrawRadioButton(e.Graphics, r, ButtonState.Normal);
                        }
                        else
                        {                           
                            ControlPaint.DrawRadioButton(e.Graphics, r, ButtonState.Checked);                         
                        }
                        // The focus rectangle is painted back on, and Handled stops the grid from
                        // drawing its own checkbox over the radio glyph.
                        e.Paint(e.ClipBounds, DataGridViewPaintParts.Focus);
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace); 
            }
        }

        private void dgvSetURL_CellClick(object sender, DataGridViewCellEventArgs e)
        {           
            // Setting the checkboxes to false fires their CheckStateChanged handlers, but those
            // handlers act only when Checked is true, so the grid is not changed.
            chkPro.Checked = false;
            chkNeu.Checked = false;
            chkUnPro.Checked = false;
           
            try
            {
                // A row index of -1 means the click landed on the column header.
                if (e.RowIndex != -1)
                {
                    // The grid is read-only, so a click never toggles a grade cell itself. This
                    // code writes the exclusive 1/0/0 pattern and records the pending code 1, 2 or
                    // 3 for that domain.
                    if (this.dgvSetURL.CurrentCell.ColumnIndex == 1 && dgvSetURL.Rows[e.RowIndex].Cells[1].Selected == true)
                    {
                        this.dgvSetURL.Rows[e.RowIndex].Cells[1].Value = 1;
                        this.dgvSetURL.Rows[e.RowIndex].Cells[2].Value = 0;
                        this.dgvSetURL.Rows[e.RowIndex].Cells[3].Value = 0;

                        btnRemove.Enabled = false;
                        btnUpdate.Enabled = true;
                        replaceCatSel(dgvSetURL.Rows[e.RowIndex].Cells[0].Value.ToString(), 1);
                    }
                    if (this.dgvSetURL.CurrentCell.ColumnIndex == 2 && dgvSetURL.Rows[e.RowIndex].Cells[2].Selected == true)
                    {
                        this.dgvSetURL.Rows[e.RowIndex].Cells[1].Value = 0;
                        this.dgvSetURL.Rows[e.RowIndex].Cells[2].Value = 1;
                        this.dgvSetURL.Rows[e.RowIndex].Cells[3].Value = 0;

                        btnRemove.Enabled = false;
                        btnUpdate.Enabled = true;
                        replaceCatSel(dgvSetURL.Rows[e.RowIndex].Cells[0].Value.ToString(), 2);
                    }
                    if (this.dgvSetURL.CurrentCell.ColumnIndex == 3 && dgvSetURL.Rows[e.RowIndex].Cells[3].Selected == true)
                    {
                        this.dgvSetURL.Rows[e.RowIndex].Cells[1].Value = 0;
                        this.dgvSetURL.Rows[e.RowIndex].Cells[2].Value = 0;
                        this.dgvSetURL.Rows[e.RowIndex].Cells[3].Value = 1;

                        btnRemove.Enabled = false;
                        btnUpdate.Enabled = true;
                        replaceCatSel(dgvSetURL.Rows[e.RowIndex].Cells[0].Value.ToString(), 3);
                    }
                    // Clicking a domain cell only selects the row for Remove and does not change
                    // its grade.
                    if (this.dgvSetURL.CurrentCell.ColumnIndex == 0)
                    {
                        chkPro.Checked = false;
                        chkNeu.Checked = false;
                        chkUnPro.Checked = false;

                        this.btnRemove.Enabled = true;
                    }
                }
                else
                {
                    // A header click, which also sorts through automatic sort mode, drops all
                    // domain selections so Remove has nothing to act on.
                    if (dgvSetURL.Rows.Count > 0)
                    {
                        for (int i = 0; i < dgvSetURL.Rows.Count; i++)
                        {
                            dgvSetURL.Rows[i].Cells[0].Selected = false;
                        }
                    }
                    this.btnRemove.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void dgvSetURL_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        /// <summary>
        /// Show tooltip for Domain Column and enable Remove button when domain cells are selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSetURL_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            ToolTip ToolTipName = new ToolTip();
            try {
                // The non-short-circuit & evaluates both tests. A row index of -1 is a header
                // cell, which has no domain value to show.
                if (dgvSetURL.Rows.Count > 0 & e.RowIndex >= 0)
                {
                    if (this.dgvSetURL.CurrentCell.ColumnIndex == 0)
                    {
                        // The full domain goes into the cell tooltip, because names longer than
                        // the 395-pixel column are cut off.
                        dgvSetURL.Rows[e.RowIndex].Cells[0].ToolTipText = dgvSetURL.Rows[e.RowIndex].Cells[0].Value.ToString();
                    }

                    // This catches selections made by dragging across domain cells, which raise no
                    // CellClick for each cell.
                    if (chkCntr())
                    {
                        btnRemove.Enabled = true;
                    }
                }               
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally 
            {
                ToolTipName.Dispose();
            }
        }

        /// <summary>
        /// A header click re-sorts the rows, so the stray domain-cell selection at either end is
        /// cleared again.
        /// </summary>
        private void dgvSetURL_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try {
                int rows = dgvSetURL.Rows.Count;
                if (rows > 0)
                {
                    dgvSetURL.Rows[0].Cells[0].Selected = false;
                    dgvSetURL.Rows[rows - 1].Cells[0].Selected = false;
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void dgvSetURL_KeyDown(object sender, KeyEventArgs e)
        {
            try {
                // Ctrl+A selects every cell, domain cells included, so Remove becomes available.
                if ((e.Modifiers == Keys.Control && e.KeyCode == Keys.A))
                {
                    btnRemove.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            string srchTxt = txtSearch.Text.Trim().ToLower();

            try
            {
                // An empty box shows the search icon instead of the cancel button, and the reload
                // below then lists every domain.
                if (txtSearch.Text.Length == 0)
                {
                    txtSearch.ForeColor = Color.Gray;
                    this.btnSrch.Visible = true;
                    this.btnCncl.Visible = false;
                    if (dgvSetURL.Rows.Count > 0)
                    {
                        dgvSetURL.Rows[0].Cells[0].Selected = false;
                    }
                }
                else
                {
                    txtSearch.ForeColor = Color.Black;
                    this.btnSrch.Visible = false;
                    this.btnCncl.Visible = true;
                    // The placeholder written by txtSearch_Leave counts as no filter, so leaving
                    // the box empty still shows every domain.
                    if (srchTxt == "search domain name")
                    {
                        srchTxt = "";
                    }
                }
                // The grid is rebuilt on every keystroke, which also re-applies the pending
                // grades.
                getSearchURL(srchTxt);
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void txtURL_TextChanged(object sender, EventArgs e)
        {
            // Any non-empty text enables Add, even spaces. ValidateSmallString then rejects a
            // blank name because it has no dot.
            this.btnAdd.Enabled = (txtURL.Text.Length > 0) ? true : false;
        }

        private void txtSearch_Leave(object sender, EventArgs e)
        {
            if (txtSearch.Text.Length == 0)
            {
                txtSearch.Text = " Search Domain Name";
                // Setting Text fires TextChanged, which turns the text black. Gray is assigned
                // afterwards so that the placeholder looks dimmed.
                txtSearch.ForeColor = Color.Gray;
            }
        }
        /// <summary>
        /// Filters on the current search text like getSearchURL, but shows only the stored grades.
        /// Pending changes from selURLtxt are not laid over the rows, and the result is not
        /// re-sorted.
        /// </summary>
        private void btnSrch_Click(object sender, EventArgs e)
        {
            int selectedgrade = 0;
            dgvSetURL.Rows.Clear();
            catDT = categoryLists(0, "", 0);
            int intdgvRow = 0;

            try
            {
                for (int i = 0; i < catDT.Rows.Count; i++)
                {
                    selectedgrade = Convert.ToInt32(catDT.Rows[i]["SETGRADE"]) > 0 ? Convert.ToInt32(catDT.Rows[i]["SETGRADE"]) : 2;
                    if (catDT.Rows[i]["SETURL"].ToString().ToLower().Contains(this.txtSearch.Text.Trim().ToLower()))
                    {
                        this.dgvSetURL.Rows.Add(catDT.Rows[i]["SETURL"].ToString().Trim());                        

                        this.dgvSetURL.Rows[intdgvRow].Cells[1].Value = (selectedgrade == 4 ? 1 : 0);
                        this.dgvSetURL.Rows[intdgvRow].Cells[2].Value = (selectedgrade == 5 ? 1 : 0);
                        this.dgvSetURL.Rows[intdgvRow].Cells[3].Value = (selectedgrade == 6 ? 1 : 0);

                        intdgvRow++;
                    }
                }
                if (this.dgvSetURL.Rows.Count > 0) 
                {
                    this.dgvSetURL.Rows[0].Cells[0].Selected = false;
                }
                intdgvRow = 0;
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally 
            {
                catDT = null;
            }
        }

        private void btnCncl_Click(object sender, EventArgs e)
        {
            // Clearing the text fires txtSearch_TextChanged, which swaps the buttons back and
            // reloads the full list.
            txtSearch.Text = "";
        }

        private void chkNeu_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        private void chkPro_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        private void chkUnPro_CheckedChanged(object sender, EventArgs e)
        {
            
        } 
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Pending grades that were never applied are discarded here.
                selURLtxt.Clear();
                this.Close();
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // With no domain cell selected, no confirmation is shown and nothing is deleted.
                // Only the button states and selections below are reset.
                if (chkCntr())
                {
                    if (MessageBox.Show("Are you sure you want to delete the domain(s)?", "BrowseReporter", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        removeData();
                    }
                    else
                    {
                        return;
                    }

                }
                // Remove stays enabled while rows remain. Apply is turned off because the
                // selection the grade changes referred to has changed.
                this.btnRemove.Enabled = (dgvSetURL.Rows.Count > 0) ? true : false;
                this.btnUpdate.Enabled = false;
                if (dgvSetURL.Rows.Count > 0)
                {
                    for (int i = 0; i < dgvSetURL.Rows.Count; i++)
                    {
                        dgvSetURL.Rows[i].Cells[0].Selected = false;
                    }
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally 
            {
                disableChkBox();
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // The grades are sent on a separate thread, so the form stays responsive while
                // each pending entry is written.
                Thread midthread = new Thread(() => updateGrade(1));
                midthread.Start();
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally 
            {
                // Clearing the grade checkboxes does not undo the grid values, because their
                // handlers act only on checking.
                this.btnUpdate.Enabled = false;
                disableChkBox();
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                string fileName = null;
                this.openFileDialog1.Filter = "Text File|*.txt";
                this.openFileDialog1.Title = "Select a Text File";
                // FileName is reset before the dialog, so a cancelled dialog leaves it empty and
                // the length test below treats that as no file chosen.
                this.openFileDialog1.FileName = "";
                this.openFileDialog1.ShowDialog();
                fileName = this.openFileDialog1.FileName.ToString().Trim();
                if (fileName.Length > 0)
                {
                    this.importURL(fileName);
                }
                else
                {
                    return;
                }
                this.Cursor = Cursors.Default;
                dgvSetURL.Rows[0].Cells[0].Selected = false;
                this.btnUpdate.Enabled = false;
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally 
            {
                this.Cursor = Cursors.Default;
                disableChkBox();
            }
        }

        /// <summary>
        /// Keeps the three grade checkboxes exclusive: 1, 2 or 3 clears the other two, and any
        /// other value clears all three. Each uncheck fires a handler that does nothing unless
        /// Checked is true.
        /// </summary>
        private void chkboxState(int chkSt)
        {
            try
            {
                switch (chkSt) 
                {
                    case 1:
                        chkNeu.Checked = false;
                        chkUnPro.Checked = false;
                        break;
                    case 2:
                        chkPro.Checked = false;
                        chkUnPro.Checked = false;
                        break;
                    case 3:
                        chkPro.Checked = false;
                        chkNeu.Checked = false;
                        break;
                    default:
                        chkPro.Checked = false;
                        chkNeu.Checked = false;
                        chkUnPro.Checked = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole("frmsetGrade: chkboxState() " + ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        private void chkPro_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkPro.Checked)
                {
                    chkboxState(1);
                    this.btnUpdate.Enabled = true;
                    // Productive goes only to the rows whose domain cell is selected. With no
                    // selection it goes to every row, and each change is recorded as pending code
                    // 1 for Apply.
                    if (chkCntr())
                    {
                        for (int i = 0; i < dgvSetURL.Rows.Count; i++)
                        {
                            if (dgvSetURL.Rows[i].Cells[0].Selected == true)
                            {
                                this.dgvSetURL.Rows[i].Cells[1].Value = 1;
                                this.dgvSetURL.Rows[i].Cells[2].Value = 0;
                                this.dgvSetURL.Rows[i].Cells[3].Value = 0;
                                replaceCatSel(dgvSetURL.Rows[i].Cells[0].Value.ToString(), 1);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < dgvSetURL.Rows.Count; i++)
                        {
                            this.dgvSetURL.Rows[i].Cells[1].Value = 1;
                            this.dgvSetURL.Rows[i].Cells[2].Value = 0;
                            this.dgvSetURL.Rows[i].Cells[3].Value = 0;
                            replaceCatSel(dgvSetURL.Rows[i].Cells[0].Value.ToString(), 1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same as chkPro_CheckStateChanged, but marks Neutral and records pending code 2.
        /// </summary>
        private void chkNeu_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkNeu.Checked)
                {
                    chkboxState(2);
                    this.btnUpdate.Enabled = true;

                    if (chkCntr())
                    {
                        for (int i = 0; i < dgvSetURL.Rows.Count; i++)
                        {
                            if (dgvSetURL.Rows[i].Cells[0].Selected == true)
                            {
                                this.dgvSetURL.Rows[i].Cells[1].Value = 0;
                                this.dgvSetURL.Rows[i].Cells[2].Value = 1;
                                this.dgvSetURL.Rows[i].Cells[3].Value = 0;
                                replaceCatSel(dgvSetURL.Rows[i].Cells[0].Value.ToString(), 2);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < dgvSetURL.Rows.Count; i++)
                        {
                            this.dgvSetURL.Rows[i].Cells[1].Value = 0;
                            this.dgvSetURL.Rows[i].Cells[2].Value = 1;
                            this.dgvSetURL.Rows[i].Cells[3].Value = 0;
                            replaceCatSel(dgvSetURL.Rows[i].Cells[0].Value.ToString(), 2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Same as chkPro_CheckStateChanged, but marks UnProductive and records pending code 3.
        /// </summary>
        private void chkUnPro_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkUnPro.Checked)
                {
                    chkboxState(3);
                    this.btnUpdate.Enabled = true;

                    if (chkCntr())
                    {
                        for (int i = 0; i < dgvSetURL.Rows.Count; i++)
                        {
                            if (dgvSetURL.Rows[i].Cells[0].Selected == true)
                            {
                                this.dgvSetURL.Rows[i].Cells[1].Value = 0;
                                this.dgvSetURL.Rows[i].Cells[2].Value = 0;
                                this.dgvSetURL.Rows[i].Cells[3].Value = 1;
                                replaceCatSel(dgvSetURL.Rows[i].Cells[0].Value.ToString(), 3);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < dgvSetURL.Rows.Count; i++)
                        {
                            this.dgvSetURL.Rows[i].Cells[1].Value = 0;
                            this.dgvSetURL.Rows[i].Cells[2].Value = 0;
                            this.dgvSetURL.Rows[i].Cells[3].Value = 1;
                            replaceCatSel(dgvSetURL.Rows[i].Cells[0].Value.ToString(), 3);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }           
        }

        private void txtURL_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter in the domain box follows the same validation and message choice as the
                // Add button.
                if (e.KeyCode == Keys.Return)
                {
                    if (ValidateSmallString(txtURL.Text))
                    {
                        addtoDatagrid();
                        
                    }
                    else
                    {
                        if (!msgStatus)
                        {
                            MessageBox.Show("Domain name contains characters which are not allowed. Characters which are not allowed include `.`~!#$%^&*()=+[]©{}®|;:'<>?,_\"",
                        Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            MessageBox.Show("Not a valid domain name.",
                        Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        msgStatus = false;
                        txtURL.Focus();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// Unchecks all three grade checkboxes. This only resets them and leaves the grid values as
        /// they are.
        /// </summary>
        private void disableChkBox() 
        {
            try
            {
                chkPro.Checked = false;
                chkNeu.Checked = false;
                chkUnPro.Checked = false;
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns true only for a dotted domain name, as checked by validateDomain, that contains
        /// none of the characters in strChr. Dots and hyphens are allowed.
        /// </summary>
        public bool ValidateSmallString(string strString)
        {
            int indx = strString.Trim().Split('.')[0].Length;
            // The verbatim string ends with a doubled quote, which is one double-quote character
            // in the list.
            string strChr = @"`~!@#$%^&*()+=|_\{}[]:;,/?<>'""";
            if (validateDomain(strString.Trim()))
            {
                if (!string.IsNullOrEmpty(strString.ToString().Trim()))
                {
                    for (int i = 0; i <= strString.Length - 1; i++)
                    {
                        for (int j = 0; j <= strChr.Length - 1; j++)
                        {
                            if (strString[i] == strChr[j])
                            {
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            else 
            {
                // This is the only path that sets msgStatus. Callers read it to show "Not a valid
                // domain name" instead of the character message, then reset it.
                msgStatus = true;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Checks only the dot layout, not the characters.
        /// </summary>
        public bool validateDomain(string strDomain) 
        {
            bool result = false;
            string[] dmarray = strDomain.Split('.');
            if (strDomain.Split('.')[0].ToString().ToLower() == "www")
            {
                if (dmarray.Length > 2)
                {
                    result = (strDomain.LastIndexOf('.') == strDomain.Length-1) ? false : true;
                }
                return result;
            }
            else 
            {
                // Other names need a dot that is not first and not last. For example, "a.com"
                // passes, while ".com", "abc." and "abc" fail.
                if (strDomain.IndexOf('.') > 0 & strDomain.LastIndexOf('.') < strDomain.Length - 1)
                {
                    return true;
                }
                else
                {
                    return result;
                }
            }
        }
        /// <summary>
        /// KeyPreview is on, so Escape closes the form from any focused control.
        /// </summary>
        private void frmsetGrade_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// Keeps at most one pending "domain,code" entry per domain in selURLtxt, replacing an
        /// earlier choice. The entry is lowercased and trimmed, so "A.com" with grade 3 becomes
        /// "a.com,3".
        /// </summary>
        private void replaceCatSel(string catSelected, int catGrade) 
        {
            try
            {
                int selRplc = 0;
                string updtdValues = catSelected + "," + Convert.ToString(catGrade);
                
                if (selURLtxt.Count > 0)
                {
                    foreach (string value in selURLtxt)
                    {
                        // The comparison ignores case on both sides, so "A.com" replaces a pending
                        // entry for "a.com".
                        if (value.Trim().Split(',')[0].ToLower().ToString() == catSelected.ToLower().Trim())
                        {
                            selURLtxt.Remove(value);
                            selURLtxt.Add(updtdValues.ToLower().Trim());
                            selRplc = 1;
                            // The list was changed inside the foreach, so the loop must stop here
                            // rather than continue enumerating.
                            break;
                        }
                    }
                    if (selRplc == 0)
                    {
                        selURLtxt.Add(updtdValues.ToLower().Trim());
                    }
                }
                else
                {
                    selURLtxt.Add(updtdValues.ToLower().Trim());
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
    }//END OF CLASS
}//END OF NAMESPACE
