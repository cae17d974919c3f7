/*
 * Lets an operator pick user names, either from an Active Directory domain or from a text file,
 * and adds the checked ones to the operator list. The new entries are also copied into the user
 * form's list view. Each import runs on a background thread held in threadUser, and that thread
 * fills lvwUsers by marshalling ListView.Items.Add, status-label updates and a final
 * enableControls call onto the UI thread with Invoke. The import handlers lock controls before
 * starting the thread, and enableControls unlocks them. The list, select-all, Add and role
 * controls are unlocked only when the load succeeded.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.DirectoryServices;
using System.Runtime.InteropServices;

namespace BelreRix
{
    /// <summary>
    /// The two import panels sit at the same location and size, so the import option handlers
    /// choose which one is visible by changing z-order. The checked rows of lvwUsers are what
    /// btnAdd_Click turns into operators.
    /// </summary>
    public class frmDomainOperators : Form
    {

        #region Declarations
        /// <summary>
        /// Signature of DisplayStatusMessage, invoked on the UI thread to update the progress label
        /// during a long import.
        /// </summary>
        private delegate void DisplayDelegate(string strMsg);
        /// <summary>
        /// Matches ListView.Items.Add(string text, int imageIndex), so the loaders can invoke the
        /// list's own Add method from the worker thread; every imported name gets image index 0.
        /// </summary>
        public delegate ListViewItem addDelegate(string str, Int32 intImageindex);

        /// <summary>
        /// Signature of showMsg, used to raise a warning box from the worker thread through Invoke.
        /// </summary>
        private delegate void showDelegate(string str);
        /// <summary>
        /// Signature of enableControls; the bool tells whether the load finished without an
        /// exception.
        /// </summary>
        private delegate void enableDelegate(bool bln);

        /// <summary>
        /// Set to true only while the Active Directory search runs; both loaders reset it to false
        /// in finally, and btnCancel_Click aborts threadUser only when it is true.
        /// </summary>
        private bool blnLoading;

        /// <summary>
        /// Worker thread for whichever import is running; each loader sets it back to null in its
        /// finally block, so a non-null value means a load was started and has not yet finished its
        /// cleanup.
        /// </summary>
        private System.Threading.Thread threadUser;
        /// <summary>
        /// Used by btnAdd_Click through addUser and getUserId to store operators; set to null when
        /// the form closes.
        /// </summary>
        private user m_objUser = new user();

        /// <summary>
        /// Domain, user name and password are copied here from the trimmed text boxes in
        /// btnImport_Click because the ThreadStart overload of getADusers takes no arguments and
        /// reads them from these fields.
        /// </summary>
        private string strDomain = "";
        private string strUserName = "";
        private string strPassword = "";

        //variable for implementing columns clicking color change
        private ListViewColumnSorter m_lvwColumnSorter;

        private IContainer components;
        internal Label lblADUsers;
        private Button btnCancel;
        private Button btnAdd;
        private ImageList ilsUser;
        private GroupBox groupBox1;
        private ListViewSorter.MyListView lvwUsers;
        private ColumnHeader chUsers;
        private Label lblCopying;
        private GroupBox gboxFromActiveDir;
        private TextBox txtDomain;
        private Label lblDomain;
        private Button btnImport;
        private Label lblUsername;
        private TextBox txtPassword;
        private TextBox txtUserName;
        private CheckBox chkSelectAll;
        private GroupBox grpOpType;
        private RadioButton rbUser;
        private RadioButton rbAdmin;
        private PictureBox PBtitle;
        private LinkLabel lnkHelp;
        private OpenFileDialog ofdBrowse;
        private Button btnClear;
        private RadioButton rbtnImportTxt;
        private RadioButton rbtnImportActiveDir;
        private GroupBox gboxSelect;
        internal Label lblHeader;
        private Label iblImport;
        private Label label2;
        private GroupBox gboxImportFromTxt;
        private Button btnBrowse;
        private Button btnImportUsers;
        private TextBox txtBrowse;

        #endregion

        #region Events

        /// <summary>
        /// Only builds the controls; the column sorter is created later in the Load handler, so
        /// column sorting depends on Load having run.
        /// </summary>
        public frmDomainOperators()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sort the list view and swap the image in accordance to column click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void sortList(System.Object sender, ColumnClickEventArgs e)
        {
            // The list view comes from sender, and the comparer must already be attached to it by
            // the caller, as lvwUsers_ColumnClick does.
            ListView _lvw = (ListView)sender;
            try
            {
                // Two clicks in a row on the same column alternate between ascending and
                // descending; clicking a different column switches to it and starts again at
                // ascending.
                if (e.Column == m_lvwColumnSorter.SortColumn)
                {
                    // Toggle the sort order.
                    if (m_lvwColumnSorter.Order == SortOrder.Ascending)
                    {
                        m_lvwColumnSorter.Order = SortOrder.Descending;
                    }
                    else
                    {
                        m_lvwColumnSorter.Order = SortOrder.Ascending;
                    }
                }
                else
                {
                    // Set the column number that will be used for the sorting process.
                    m_lvwColumnSorter.SortColumn = e.Column;

                    // Set the sorting order to ascending by default in case of another column.
                    m_lvwColumnSorter.Order = SortOrder.Ascending;
                }

                // Perform the sort operation with new column & order.
                _lvw.Sort();
            }
            catch (Exception Ex)
            {
                // Sorting errors are only logged with HRESULT, message and stack trace; no message
                // box is shown.
                clsLogToFile.WriteFile(
                        Convert.ToString(Marshal.GetHRForException(Ex)) + ": " + Ex.Message + Environment.NewLine + Ex.StackTrace,
                        clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        #endregion

        //***************************Private functions

        #region "Download"
        private void frmDomainOperators_Load(object sender, EventArgs e)
        {
            try
            {
                //implementing columns clicking color change
                m_lvwColumnSorter = new ListViewColumnSorter();

                // Both import panels share one position, so the Active Directory panel is shown
                // first by z-order, matching the radio button checked by default.
                gboxFromActiveDir.BringToFront();
                gboxImportFromTxt.SendToBack();
            }
            catch (Exception ex)
            {

                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Get the text file users
        /// </summary>
        private void getTxtUsers()
        {
            // Runs on the worker thread. It first reads every name in the chosen file into
            // lstfiles and only then adds them one by one to lvwUsers through Invoke.
            ArrayList lstfiles = null;
            string[] str = null;
            addDelegate adu = new addDelegate(lvwUsers.Items.Add);
            enableDelegate enabD = new enableDelegate(enableControls);
            showDelegate showD = new showDelegate(showMsg);
            DisplayDelegate displaydelegate = new DisplayDelegate(DisplayStatusMessage);
            bool blnSucecess = false;
            // Next index at which the progress label is updated; it starts at 100 and moves 100
            // further each time the label is shown.
            int intOpStChange = 100;
            int imgCount = 0;
            string strFromFile = null;
            System.IO.StreamReader myFile = null;
            try
            {
                //Opens the textFile.txt file and will get the text files within it
                //***********************************************************************
                lstfiles = new ArrayList();
                
                // An empty path skips reading entirely: blnSucecess stays false, so the finally
                // block only re-enables the import controls and leaves the list locked.
                if (txtBrowse.Text != "")
                {
                    myFile = new System.IO.StreamReader(txtBrowse.Text.Trim());
                    while ((strFromFile = myFile.ReadLine()) != null)
                    {
                        // A line holding a comma is split on commas only, otherwise on spaces.
                        // Example: 'ann,bob lee' yields 'ann' and 'bob lee', while 'ann  bob' with
                        // two spaces yields 'ann', '' and 'bob'.
                        if (strFromFile.Contains(",") || strFromFile.Contains(" "))
                        {
                            if (strFromFile.Contains(",")) //checks for comma
                            {
                                str = strFromFile.Split(',');
                            }
                            else if (strFromFile.Contains(" ")) // checks for spaces
                            {
                                str = strFromFile.Split(' ');
                            }
                            for (int i = 0; i <= Convert.ToInt32(str.Length) - 1; i++)
                            {
                                lstfiles.Add(str[i]);
                            }
                            str = null;
                        }
                        else
                        {
                            // A line with neither separator is kept whole, so a blank line adds an
                            // empty entry that is filtered out later.
                            lstfiles.Add(strFromFile);
                        }
                        imgCount = imgCount + 1;
                    }
                    // The reader is closed once all lines are read, before any UI call is made.
                    myFile.Close();
                    for (int i = 0; i <= lstfiles.Count - 1; i++)
                    {
                        // Empty entries from blank lines or repeated separators are skipped. Items
                        // are added only when the call comes from a thread other than the list's
                        // own, which is the case for the worker thread started in
                        // btnImportUsers_Click.
                        if (lstfiles[i].ToString() != "" && this.lvwUsers.InvokeRequired == true)
                        {
                            // Progress is compared with the zero-based index, and skipped empty
                            // entries still count. At i = 100 the label reads 'Importing users
                            // 100', and the next update is due at i = 200.
                            if (intOpStChange == i)
                            {
                                lvwUsers.Invoke(displaydelegate, new object[] { "Importing users " + intOpStChange + ", Please wait.." });
                                intOpStChange = i + 100;
                            }
                            lvwUsers.Invoke(adu, new object[] { lstfiles[i].ToString(), 0 });
                        }
                    }
                    // Reached only when reading and adding did not throw; in finally this flag
                    // decides whether the list and Add controls are unlocked.
                    blnSucecess = true;
                    //*******************************************************
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs after success and failure alike.
                blnLoading = false;
                // The final enableControls call is marshalled only while the form is still
                // registered in Config.g_frmDomainOp. frmDomainOperators_FormClosed clears that
                // reference, so a form closed mid-load gets no further call from this thread.
                if (Config.g_frmDomainOp != null && this.lvwUsers.InvokeRequired == true)
                {
                    this.lvwUsers.Invoke(enabD, new object[] { blnSucecess });
                }
                adu = null;
                enabD = null;
                displaydelegate = null;
                myFile = null;
                // Clearing threadUser tells btnCancel_Click there is no running load to abort.
                threadUser = null;
            }
        }
        /// <summary>
        /// Runs on the UI thread through Invoke and replaces the progress label text.
        /// </summary>
        private void DisplayStatusMessage(string strMsg)
        {
            try
            {
                lblCopying.Text = strMsg;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Get the Users from domain
        /// </summary>
        private void getADusers()
        {
            // Entry point for threadUser: ThreadStart needs a parameterless method, so this
            // overload forwards the fields filled in btnImport_Click.
            try
            {
                getADusers(strDomain, strUserName, strPassword);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
      
        /// <summary>
        /// Get the ad users
        /// </summary>
        /// <param name="strDomainVal"></param>
        /// <param name="strUserVal"></param>
        /// <param name="strPasswordVal"></param>
        private void getADusers(string strDomainVal, string strUserVal, string strPasswordVal)
        {
            // Searches the domain in strDomainVal with the given credentials and adds each
            // account's samAccountName to lvwUsers. Every UI change is marshalled onto the UI
            // thread.
            addDelegate adu = new addDelegate(lvwUsers.Items.Add);
            enableDelegate enabD = new enableDelegate(enableControls);
            showDelegate showD = new showDelegate(showMsg);
            DisplayDelegate displaydelegate = new DisplayDelegate(DisplayStatusMessage);
            Boolean blnSucecess = false;
            string strA;
            int intCounter = 0;
            int intOpStChange = 100;
            string strGetUserVal = "";

            string strPath = "";

            try
            {
                blnLoading = true;

                strPath = String.Format("LDAP://" + strDomainVal);

                DirectoryEntry de = new DirectoryEntry(strPath, strUserVal, strPasswordVal);
                DirectorySearcher ds = new DirectorySearcher(de);
                // The filter keeps only entries that are both in the Person category and of class
                // user, which together select user accounts.
                ds.Filter = "(&(objectCategory=Person)(objectClass=user))";
                ds.PropertiesToLoad.Add("samAccountName");
                // A non-zero PageSize makes the search run paged with 1000 results per page, so
                // domains with more accounts than one server page still come back in full.
                ds.PageSize = 1000;

                foreach (SearchResult sr in ds.FindAll())
                {
                    // Each result is bound to its directory entry to read samAccountName.
                    strGetUserVal = sr.GetDirectoryEntry().Properties["samAccountName"].Value.ToString();
                    // Empty names are skipped and do not advance intCounter.
                    if (strGetUserVal != "" && this.lvwUsers.InvokeRequired == true)
                    {
                        intCounter = intCounter + 1;
                        // The counter rises before the check, so the label first shows 'Importing
                        // users 100' after the 100th added account, then at 200, 300 and so on.
                        if (intOpStChange == intCounter)
                        {
                            lvwUsers.Invoke(displaydelegate, new object[] { "Importing users " + intOpStChange + ", Please wait.." });
                            intOpStChange = intCounter + 100;
                        }
                        lvwUsers.Invoke(adu, new object[] { strGetUserVal, 0 });
                    }
                }
                blnSucecess = true;

            }
            catch (System.Threading.ThreadAbortException ex)
            {
                // An abort from btnCancel_Click lands here and is logged only while
                // Config.g_frmDomain is set. The runtime re-raises the abort after this block, but
                // the finally block below still runs.
                if (Config.g_frmDomain != null)
                {
                    clsLogToFile.WriteFile(Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + " - Domain Search.", clsLogToFile.LOGTYPE.bcLogError, true);
                }

            }
            catch(Exception ex)
            {
                // One specific HRESULT becomes a message naming the unavailable domain. Every
                // other error, including the second code tested, reports the exception message
                // unchanged.
                if (Marshal.GetHRForException(ex) == -2147016646)
                {
                    strA = "The Domain '" + strDomainVal + "' is not available.";
                }
                else if (Marshal.GetHRForException(ex) == -2147023570)
                {
                    strA = ex.Message;
                }
                else
                {
                    strA = ex.Message;
                }

                // Logged as a warning, then shown through showMsg on the UI thread when called
                // from the worker.
                clsLogToFile.WriteFile(strA, clsLogToFile.LOGTYPE.bcLogWarning, true);

                if (this.InvokeRequired == true)
                {
                    this.Invoke(showD, new object[] { strA });
                }
            }
            finally
            {
                // Runs after success, error or abort, so the controls locked by btnImport_Click
                // are always handed back to enableControls.
                blnLoading = false;
                if (Config.g_frmDomainOp != null && this.lvwUsers.InvokeRequired == true)
                {
                    this.lvwUsers.Invoke(enabD, new object[] { blnSucecess });
                }
                
                adu = null;
                enabD = null;
                showD = null;
                displaydelegate = null;
                threadUser = null;
            }
        }
        /// <summary>
        /// Invoked at the end of both loaders. The list, select-all box, Add button and role group
        /// are unlocked only when blnResult is true. The domain panel, Clear and Cancel are
        /// re-enabled and the progress label hidden in every case, so a failed load can be retried.
        /// </summary>
        private void enableControls(bool blnResult)
        {
            try
            {
                if (blnResult == true)
                {
                    lvwUsers.Enabled = true;
                    chkSelectAll.Enabled = true;
                    btnAdd.Enabled = true;
                    grpOpType.Enabled = true;
                }
                gboxFromActiveDir.Enabled = true;
                lblCopying.Visible = false;
                btnClear.Enabled = true;
                btnCancel.Enabled = true;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Hides the progress label.
        /// </summary>
        private void InvisControls()
        {
            try
            {
                lblCopying.Visible = false;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        /// <summary>
        /// Hides the progress label before the warning so it does not stay visible after a failed
        /// load. Any exception is logged and thrown again, and through Invoke it reaches the
        /// calling thread.
        /// </summary>
        private void showMsg(string strMsg)
        {
            try
            {
                lblCopying.Visible = false;
                MessageBox.Show(strMsg, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
        }

        /// <summary>
        /// Drops the first three characters when the text is longer than three and contains 'CN='
        /// anywhere, e.g. 'CN=jdoe' returns 'jdoe'. Any other input, or an exception such as one
        /// from null input, returns an empty string.
        /// </summary>
        private string formatUsername(string strUser)
        {
            string strReturn = "";
            try
            {
                if (strUser.Length > 3 && strUser.Contains("CN="))
                {
                    strReturn = strUser.Substring(3);
                }
            }
            catch (Exception)
            {
                strReturn = "";
            }
            return strReturn;
        }
        #endregion

        #region "GUI"

        /// <summary>
        /// Cancel the operation and close it
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The worker thread is aborted only while the flag is set and the thread reference
                // still exists; in every case the finally block closes the form.
                if (blnLoading == true)
                {
                    if (threadUser != null)
                    {
                        threadUser.Abort();
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);

                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                blnLoading = false;
                // Close runs whether or not an abort was attempted or failed.
                Close();
            }
        }

        /// <summary>
        /// Unregisters the form from Config.g_frmDomainOp; the loader threads check that reference
        /// before marshalling their last UI call.
        /// </summary>
        private void frmDomainOperators_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Set the value of the user object to null
                m_objUser = null;
                Config.g_frmDomainOp = null;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Adds each checked name as an operator with the role chosen in grpOpType, then copies
        /// each stored user into Config.g_frmUser's list. Rejected names set blnInvalid. The
        /// finally block picks the message and closes the form only if at least one user was
        /// copied.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            int intCounter = 0;
            Boolean blnInvalid = false;
            int intType = 1;
            int intImgIndex = 1;
            string strDesc = "";
            string strOperator = "";
            ListViewItem item = null;
            
            try
            {
                cwGroup objgrp = new cwGroup();

                // User maps to type and image index 1 with description 'User'; Administrator maps
                // to 0 and 'Administrator'.
                if (rbUser.Checked == true)
                {
                    intType = 1;
                    intImgIndex = 1;
                    strDesc = "User";
                }
                else
                {
                    intType = 0;
                    intImgIndex = 0;
                    strDesc = "Administrator";
                }

                if (lvwUsers.CheckedItems != null)
                {
                    foreach (ListViewItem curLvwItem in lvwUsers.CheckedItems)
                    {
                        // Names longer than 80 characters after trimming are skipped without
                        // setting blnInvalid.
                        if (curLvwItem.Text.Trim().Length <= 80)
                        {
                            // The operator value is the lower-cased name cut to 15 characters,
                            // e.g. 'Administrator.Account1' becomes 'administrator.a'; the full
                            // trimmed name is passed alongside it.
                            strOperator = curLvwItem.Text.Trim().ToLower();
                            if (strOperator.Length > 15)
                            {
                                strOperator = strOperator.Substring(0, 15);
                            }
                            // A false return from addUser marks the name invalid, which the
                            // closing message reports as existing or invalid data.
                            if (!m_objUser.addUser(curLvwItem.Text.Trim(), strOperator, intType, strDesc))
                            {
                                blnInvalid = true;
                            }
                            else
                            {
                                int intUserID = 0;
                                // The id is looked up again by name after the insert; a result of
                                // zero or less counts as invalid.
                                intUserID = m_objUser.getUserId(curLvwItem.Text.Trim());
                                if (intUserID > 0)
                                {
                                    // If the user form is not open, the record is still stored but
                                    // intCounter does not advance. The form then stays open and no
                                    // success message appears.
                                    if (Config.g_frmUser != null)
                                    {
                                        item = Config.g_frmUser.lvwUsers.Items.Add(curLvwItem.Text.Trim(), intImgIndex);
                                        // The new row keeps the user id in Tag and the role text
                                        // in its second column.
                                        item.Tag = intUserID; 
                                        item.SubItems.Add(strDesc);
                                        // Once the user form lists more than five rows, its second
                                        // column width is set to 363 pixels.
                                        if (Config.g_frmUser.lvwUsers.Items.Count > 5)
                                        {
                                            Config.g_frmUser.lvwUsers.Columns[1].Width = 363;
                                        }
                                        intCounter = intCounter + 1;
                                    }
                                }
                                else
                                {
                                    blnInvalid = true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                item = null;
                // Example: three checked names where addUser rejects one give intCounter 2 and
                // blnInvalid true, so the partial-success message appears and the form closes. If
                // all three are rejected, only the warning appears and the form stays open.
                if (intCounter > 0)
                {
                    if (blnInvalid == true)
                    {
                        MessageBox.Show("Users are added to Operator List after avoiding invalid users.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Users are successfully added to Operator List.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    this.Close();
                }
                else if (blnInvalid == true)
                {
                    MessageBox.Show("Users are already existing or Invalid User data!", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Populate the users from active directory
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                // The list is cleared before validation, so even an attempt stopped by a missing
                // field empties the earlier results.
                lvwUsers.Items.Clear();

                // Each field is trimmed and must be non-empty; the first empty one stops with a
                // warning, and no thread starts.
                if (txtDomain.Text.Trim() == "")
                {
                    MessageBox.Show("Invalid Domain Name.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    strDomain = txtDomain.Text.Trim();
                }

                if (txtUserName.Text.Trim() == "")
                {
                    MessageBox.Show("Invalid User Name.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    strUserName = txtUserName.Text.Trim();
                }

                if (txtPassword.Text.Trim() == "")
                {
                    MessageBox.Show("Invalid Password.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    // The password is stored trimmed, so leading or trailing spaces are not sent
                    // to the directory.
                    strPassword = txtPassword.Text.Trim();
                }

                btnCancel.Enabled = false; //disables the button so that the user does not clink it in the middle of the operation
                btnClear.Enabled = false;
                lblCopying.Text = "Importing Users..... Please wait";
                lblCopying.Visible = true;
                gboxFromActiveDir.Enabled = false; //Do not allow to do anything after starting the operation
                // These controls stay locked until enableControls is invoked at the end of
                // getADusers.
                grpOpType.Enabled = false;

                // threadUser runs the parameterless getADusers, which reads strDomain, strUserName
                // and strPassword set above.
                threadUser = new System.Threading.Thread(new System.Threading.ThreadStart(getADusers));
                threadUser.Start();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Move to Import implementation on enter keypress
        /// </summary>
        private void keypressed(object o, KeyPressEventArgs e)
        {
            // Wired to the KeyPress events of the domain, user name and password boxes.
            EventArgs ex = null;
            try
            {
                // Character 13 is the Enter key. Marking it handled stops the text box from
                // processing it, and the import then runs with null EventArgs, which
                // btnImport_Click does not read.
                if (e.KeyChar == Convert.ToChar(13))
                {
                    e.Handled = true;
                    btnImport_Click(o, ex);
                }
            }
            catch (Exception ex1)
            {
                clsLogToFile.WriteFile(ex1.Message + Environment.NewLine + ex1.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Escape closes the form from any focused control because KeyPreview is set in
        /// InitializeComponent.
        /// </summary>
        private void frmDomainOperators_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        //chkSelectAll check changed event
        private void chkSelectAll_MouseUp(object sender, MouseEventArgs e)
        {
            // Select-all reacts to MouseUp and KeyUp rather than CheckedChanged. Code that sets
            // chkSelectAll.Checked, as lvwUsers_ItemCheck and the option handlers do, therefore
            // does not check or uncheck the items.
            try
            {
                //select all logic
                if (chkSelectAll.Checked == true)
                {
                    foreach (ListViewItem item in lvwUsers.Items)
                    {
                        item.Checked = true;
                    }
                }
                else
                {
                    foreach (ListViewItem item in lvwUsers.Items)
                    {
                        item.Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same logic as the mouse handler, for toggling the box with the keyboard.
        /// </summary>
        private void chkSelectAll_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                //select all logic
                if (chkSelectAll.Checked == true)
                {
                    foreach (ListViewItem item in lvwUsers.Items)
                    {
                        item.Checked = true;
                    }
                }
                else
                {
                    foreach (ListViewItem item in lvwUsers.Items)
                    {
                        item.Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles ItemCheck event
        /// on unchecking chk box select all options also disables
        /// </summary>
        private void lvwUsers_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Unchecking any single item clears the select-all box; checking items never sets it
            // back.
            try
            {
                if (e.NewValue == CheckState.Unchecked)
                {
                    chkSelectAll.Checked = false;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }


        /// <summary>
        /// The help popup is placed from the form and link positions, 5 pixels right and 40 pixels
        /// down.
        /// </summary>
        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                socketConsole.showHelp(Location.X + lnkHelp.Location.X + 5, Location.Y + lnkHelp.Location.Y + 40,this);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void lvwUsers_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region "Events"

        /// <summary>
        /// Switching options runs this handler and rbtnImportActiveDir_CheckedChanged, one for the
        /// button losing its check and one for the button gaining it. Both reset select-all and
        /// every input box.
        /// </summary>
        private void rbtnImportTxt_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                //if the user changes the option, we have to disable select all, otherwise the options get messed up.
                chkSelectAll.Checked = false;
                txtBrowse.Text = "";
                txtDomain.Text = "";
                txtPassword.Text = "";
                txtUserName.Text = "";
                // Bringing the text-file panel to the front hides the domain panel under it, since
                // both occupy the same area; the column header and list are reset for the new
                // source.
                if (rbtnImportTxt.Checked == true)
                {
                    gboxFromActiveDir.SendToBack();
                    gboxImportFromTxt.BringToFront();
                    chUsers.Text = "      Users";

                    if (lvwUsers.Items.Count > 0)
                        lvwUsers.Items.Clear();
                }
                else
                {
                    // Restores the domain panel and its column header and empties the list.
                    gboxFromActiveDir.BringToFront();
                    gboxImportFromTxt.SendToBack();
                    chUsers.Text = "      Active Directory Users";
                    txtBrowse.Text = "";
                    if(lvwUsers.Items.Count>0)
                    lvwUsers.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Swaps z-order like rbtnImportTxt_CheckedChanged, but leaves the column header and list
        /// as they are.
        /// </summary>
        private void rbtnImportActiveDir_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                //if the user changes the option, we have to disable select all, otherwise the options get messed up.
                chkSelectAll.Checked = false;
                txtBrowse.Text = "";
                txtDomain.Text = "";
                txtPassword.Text = "";
                txtUserName.Text = "";
                if (rbtnImportActiveDir.Checked == true)
                {
                    gboxFromActiveDir.BringToFront();
                    gboxImportFromTxt.SendToBack();
                }
                else
                {
                    gboxFromActiveDir.SendToBack();
                    gboxImportFromTxt.BringToFront();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void gboxImportFromTxt_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Asks for confirmation only when the list has rows. Yes clears the rows and the
        /// select-all box but leaves the Add and role controls enabled.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvwUsers.Items.Count > 0)
                {
                    DialogResult dr = MessageBox.Show("Are you sure you want to clear the list?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                    {
                        lvwUsers.Items.Clear();
                        chkSelectAll.Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Offers text files or all files; the full chosen path is written to txtBrowse, which
        /// getTxtUsers opens later.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            System.IO.FileInfo fi;
            try
            {
                ofdBrowse.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
                ofdBrowse.FilterIndex = 0;

                if (ofdBrowse.ShowDialog() == DialogResult.OK)
                {
                    fi = new System.IO.FileInfo(ofdBrowse.FileName);
                    txtBrowse.Text = fi.FullName.ToString();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                fi = null; //destroy the object
            }
        }

        /// <summary>
        /// Only checks that a path was entered; a missing or unreadable file is found when
        /// getTxtUsers opens it, and is logged and shown from there. Unlike btnImport_Click, this
        /// handler does not disable the domain panel or role group.
        /// </summary>
        private void btnImportUsers_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtBrowse.Text.Trim() == "")
                {
                    MessageBox.Show("Invalid File Name.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                btnCancel.Enabled = false; //disables the button so that the user does not clink it in the middle of the operation
                btnClear.Enabled = false;
                lblCopying.Text = "Importing Users..... Please wait";
                lblCopying.Visible = true;
                threadUser = new System.Threading.Thread(new System.Threading.ThreadStart(getTxtUsers));
                threadUser.Start();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// The comparer is attached, used by sortList and detached again, so the list is reordered
        /// only when a column header is clicked.
        /// </summary>
        private void lvwUsers_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                // Set the ListViewItemSorter property to a new ListViewItemComparer object.
                lvwUsers.ListViewItemSorter = m_lvwColumnSorter;

                this.sortList(sender, e);

                // Set the ListViewItemSorter property to a null reference.
                lvwUsers.ListViewItemSorter = null;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(
                Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the image list, before the base form
        /// releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout and wires every event handler. lvwUsers, chkSelectAll, btnAdd and
        /// grpOpType start disabled until a successful load. rbUser and the Active Directory option
        /// start checked, and KeyPreview is on so the form sees Escape first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDomainOperators));
            this.ilsUser = new System.Windows.Forms.ImageList(this.components);
            this.lblADUsers = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.lvwUsers = new ListViewSorter.MyListView();
            this.chUsers = new System.Windows.Forms.ColumnHeader();
            this.lblCopying = new System.Windows.Forms.Label();
            this.gboxFromActiveDir = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.btnImport = new System.Windows.Forms.Button();
            this.lblDomain = new System.Windows.Forms.Label();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.grpOpType = new System.Windows.Forms.GroupBox();
            this.rbUser = new System.Windows.Forms.RadioButton();
            this.rbAdmin = new System.Windows.Forms.RadioButton();
            this.PBtitle = new System.Windows.Forms.PictureBox();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.ofdBrowse = new System.Windows.Forms.OpenFileDialog();
            this.rbtnImportTxt = new System.Windows.Forms.RadioButton();
            this.rbtnImportActiveDir = new System.Windows.Forms.RadioButton();
            this.gboxSelect = new System.Windows.Forms.GroupBox();
            this.iblImport = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gboxImportFromTxt = new System.Windows.Forms.GroupBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnImportUsers = new System.Windows.Forms.Button();
            this.txtBrowse = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.gboxFromActiveDir.SuspendLayout();
            this.grpOpType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBtitle)).BeginInit();
            this.gboxSelect.SuspendLayout();
            this.gboxImportFromTxt.SuspendLayout();
            this.SuspendLayout();
            // 
            // ilsUser
            // 
            this.ilsUser.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilsUser.ImageStream")));
            this.ilsUser.TransparentColor = System.Drawing.Color.Transparent;
            this.ilsUser.Images.SetKeyName(0, "usersmall16_22.png");
            // 
            // lblADUsers
            // 
            this.lblADUsers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblADUsers.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblADUsers.Location = new System.Drawing.Point(48, 27);
            this.lblADUsers.Name = "lblADUsers";
            this.lblADUsers.Size = new System.Drawing.Size(341, 13);
            this.lblADUsers.TabIndex = 38;
            this.lblADUsers.Text = "Select the Active Directory Users to be imported to the Operator List";
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(426, 485);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Enabled = false;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(301, 485);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(120, 21);
            this.btnAdd.TabIndex = 10;
            this.btnAdd.Text = "&Add to Operators";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnClear);
            this.groupBox1.Controls.Add(this.chkSelectAll);
            this.groupBox1.Controls.Add(this.lvwUsers);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.groupBox1.Location = new System.Drawing.Point(8, 166);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(493, 268);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Import Operators";
            // 
            // btnClear
            // 
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClear.Location = new System.Drawing.Point(411, 240);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 21);
            this.btnClear.TabIndex = 68;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Enabled = false;
            this.chkSelectAll.ForeColor = System.Drawing.Color.Black;
            this.chkSelectAll.Location = new System.Drawing.Point(14, 23);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(15, 14);
            this.chkSelectAll.TabIndex = 9;
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.KeyUp += new System.Windows.Forms.KeyEventHandler(this.chkSelectAll_KeyUp);
            this.chkSelectAll.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkSelectAll_MouseUp);
            // 
            // lvwUsers
            // 
            this.lvwUsers.CheckBoxes = true;
            this.lvwUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chUsers});
            this.lvwUsers.Enabled = false;
            this.lvwUsers.Location = new System.Drawing.Point(8, 16);
            this.lvwUsers.Name = "lvwUsers";
            this.lvwUsers.Size = new System.Drawing.Size(477, 218);
            this.lvwUsers.SmallImageList = this.ilsUser;
            this.lvwUsers.TabIndex = 7;
            this.lvwUsers.UseCompatibleStateImageBehavior = false;
            this.lvwUsers.View = System.Windows.Forms.View.Details;
            this.lvwUsers.SelectedIndexChanged += new System.EventHandler(this.lvwUsers_SelectedIndexChanged);
            this.lvwUsers.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwUsers_ItemCheck);
            this.lvwUsers.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwUsers_ColumnClick);
            // 
            // chUsers
            // 
            this.chUsers.Text = "      Active Directory Users";
            this.chUsers.Width = 450;
            // 
            // lblCopying
            // 
            this.lblCopying.BackColor = System.Drawing.SystemColors.Window;
            this.lblCopying.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCopying.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCopying.ForeColor = System.Drawing.Color.Crimson;
            this.lblCopying.Location = new System.Drawing.Point(118, 286);
            this.lblCopying.Name = "lblCopying";
            this.lblCopying.Size = new System.Drawing.Size(270, 29);
            this.lblCopying.TabIndex = 8;
            this.lblCopying.Text = "Importing Users..... Please wait";
            this.lblCopying.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCopying.Visible = false;
            // 
            // gboxFromActiveDir
            // 
            this.gboxFromActiveDir.Controls.Add(this.label2);
            this.gboxFromActiveDir.Controls.Add(this.lblUsername);
            this.gboxFromActiveDir.Controls.Add(this.txtPassword);
            this.gboxFromActiveDir.Controls.Add(this.txtUserName);
            this.gboxFromActiveDir.Controls.Add(this.btnImport);
            this.gboxFromActiveDir.Controls.Add(this.lblDomain);
            this.gboxFromActiveDir.Controls.Add(this.txtDomain);
            this.gboxFromActiveDir.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gboxFromActiveDir.Location = new System.Drawing.Point(8, 85);
            this.gboxFromActiveDir.Name = "gboxFromActiveDir";
            this.gboxFromActiveDir.Size = new System.Drawing.Size(493, 80);
            this.gboxFromActiveDir.TabIndex = 1;
            this.gboxFromActiveDir.TabStop = false;
            this.gboxFromActiveDir.Text = "Domain Details";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(223, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 67;
            this.label2.Text = "Password";
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.ForeColor = System.Drawing.Color.Black;
            this.lblUsername.Location = new System.Drawing.Point(7, 51);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(59, 13);
            this.lblUsername.TabIndex = 65;
            this.lblUsername.Text = "User Name";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(279, 47);
            this.txtPassword.MaxLength = 50;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(100, 21);
            this.txtPassword.TabIndex = 4;
            this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.keypressed);
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(82, 47);
            this.txtUserName.MaxLength = 50;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(113, 21);
            this.txtUserName.TabIndex = 3;
            this.txtUserName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.keypressed);
            // 
            // btnImport
            // 
            this.btnImport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnImport.ForeColor = System.Drawing.Color.Black;
            this.btnImport.Location = new System.Drawing.Point(385, 46);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(100, 22);
            this.btnImport.TabIndex = 5;
            this.btnImport.Text = "Import Users";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.ForeColor = System.Drawing.Color.Black;
            this.lblDomain.Location = new System.Drawing.Point(7, 22);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new System.Drawing.Size(72, 13);
            this.lblDomain.TabIndex = 58;
            this.lblDomain.Text = "Domain Name";
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new System.Drawing.Point(82, 19);
            this.txtDomain.MaxLength = 255;
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(297, 21);
            this.txtDomain.TabIndex = 2;
            this.txtDomain.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.keypressed);
            // 
            // grpOpType
            // 
            this.grpOpType.Controls.Add(this.rbUser);
            this.grpOpType.Controls.Add(this.rbAdmin);
            this.grpOpType.Enabled = false;
            this.grpOpType.ForeColor = System.Drawing.SystemColors.Highlight;
            this.grpOpType.Location = new System.Drawing.Point(8, 435);
            this.grpOpType.Name = "grpOpType";
            this.grpOpType.Size = new System.Drawing.Size(493, 44);
            this.grpOpType.TabIndex = 40;
            this.grpOpType.TabStop = false;
            this.grpOpType.Text = "Add Role";
            // 
            // rbUser
            // 
            this.rbUser.AutoSize = true;
            this.rbUser.Checked = true;
            this.rbUser.ForeColor = System.Drawing.Color.Black;
            this.rbUser.Location = new System.Drawing.Point(128, 17);
            this.rbUser.Name = "rbUser";
            this.rbUser.Size = new System.Drawing.Size(47, 17);
            this.rbUser.TabIndex = 43;
            this.rbUser.TabStop = true;
            this.rbUser.Text = "User";
            this.rbUser.UseVisualStyleBackColor = true;
            // 
            // rbAdmin
            // 
            this.rbAdmin.AutoSize = true;
            this.rbAdmin.ForeColor = System.Drawing.Color.Black;
            this.rbAdmin.Location = new System.Drawing.Point(9, 17);
            this.rbAdmin.Name = "rbAdmin";
            this.rbAdmin.Size = new System.Drawing.Size(89, 17);
            this.rbAdmin.TabIndex = 42;
            this.rbAdmin.TabStop = true;
            this.rbAdmin.Text = "Administrator";
            this.rbAdmin.UseVisualStyleBackColor = true;
            // 
            // PBtitle
            // 
            this.PBtitle.Image = global::BelreRix.Properties.Resources.user3;
            this.PBtitle.Location = new System.Drawing.Point(9, 8);
            this.PBtitle.Name = "PBtitle";
            this.PBtitle.Size = new System.Drawing.Size(34, 35);
            this.PBtitle.TabIndex = 39;
            this.PBtitle.TabStop = false;
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkHelp.Location = new System.Drawing.Point(7, 491);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(28, 13);
            this.lnkHelp.TabIndex = 41;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Help";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // rbtnImportTxt
            // 
            this.rbtnImportTxt.AutoSize = true;
            this.rbtnImportTxt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rbtnImportTxt.Location = new System.Drawing.Point(240, 15);
            this.rbtnImportTxt.Name = "rbtnImportTxt";
            this.rbtnImportTxt.Size = new System.Drawing.Size(64, 17);
            this.rbtnImportTxt.TabIndex = 0;
            this.rbtnImportTxt.Text = "Text file";
            this.rbtnImportTxt.UseVisualStyleBackColor = true;
            this.rbtnImportTxt.CheckedChanged += new System.EventHandler(this.rbtnImportTxt_CheckedChanged);
            // 
            // rbtnImportActiveDir
            // 
            this.rbtnImportActiveDir.AutoSize = true;
            this.rbtnImportActiveDir.Checked = true;
            this.rbtnImportActiveDir.ForeColor = System.Drawing.SystemColors.WindowText;
            this.rbtnImportActiveDir.Location = new System.Drawing.Point(121, 15);
            this.rbtnImportActiveDir.Name = "rbtnImportActiveDir";
            this.rbtnImportActiveDir.Size = new System.Drawing.Size(101, 17);
            this.rbtnImportActiveDir.TabIndex = 1;
            this.rbtnImportActiveDir.TabStop = true;
            this.rbtnImportActiveDir.Text = "Active directory";
            this.rbtnImportActiveDir.UseVisualStyleBackColor = true;
            this.rbtnImportActiveDir.CheckedChanged += new System.EventHandler(this.rbtnImportActiveDir_CheckedChanged);
            // 
            // gboxSelect
            // 
            this.gboxSelect.Controls.Add(this.iblImport);
            this.gboxSelect.Controls.Add(this.rbtnImportActiveDir);
            this.gboxSelect.Controls.Add(this.rbtnImportTxt);
            this.gboxSelect.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gboxSelect.Location = new System.Drawing.Point(8, 45);
            this.gboxSelect.Name = "gboxSelect";
            this.gboxSelect.Size = new System.Drawing.Size(493, 39);
            this.gboxSelect.TabIndex = 42;
            this.gboxSelect.TabStop = false;
            this.gboxSelect.Text = "Import users";
            // 
            // iblImport
            // 
            this.iblImport.AutoSize = true;
            this.iblImport.ForeColor = System.Drawing.SystemColors.WindowText;
            this.iblImport.Location = new System.Drawing.Point(6, 17);
            this.iblImport.Name = "iblImport";
            this.iblImport.Size = new System.Drawing.Size(93, 13);
            this.iblImport.TabIndex = 2;
            this.iblImport.Text = "Import users from";
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(47, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(128, 21);
            this.lblHeader.TabIndex = 68;
            this.lblHeader.Text = "Import Operators";
            // 
            // gboxImportFromTxt
            // 
            this.gboxImportFromTxt.Controls.Add(this.btnBrowse);
            this.gboxImportFromTxt.Controls.Add(this.btnImportUsers);
            this.gboxImportFromTxt.Controls.Add(this.txtBrowse);
            this.gboxImportFromTxt.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gboxImportFromTxt.Location = new System.Drawing.Point(8, 85);
            this.gboxImportFromTxt.Name = "gboxImportFromTxt";
            this.gboxImportFromTxt.Size = new System.Drawing.Size(493, 80);
            this.gboxImportFromTxt.TabIndex = 69;
            this.gboxImportFromTxt.TabStop = false;
            this.gboxImportFromTxt.Text = "Domain Details";
            // 
            // btnBrowse
            // 
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBrowse.Location = new System.Drawing.Point(273, 29);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(76, 22);
            this.btnBrowse.TabIndex = 9;
            this.btnBrowse.Text = "&Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnImportUsers
            // 
            this.btnImportUsers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnImportUsers.ForeColor = System.Drawing.Color.Black;
            this.btnImportUsers.Location = new System.Drawing.Point(354, 29);
            this.btnImportUsers.Name = "btnImportUsers";
            this.btnImportUsers.Size = new System.Drawing.Size(130, 22);
            this.btnImportUsers.TabIndex = 8;
            this.btnImportUsers.Text = "Import Users";
            this.btnImportUsers.UseVisualStyleBackColor = true;
            this.btnImportUsers.Click += new System.EventHandler(this.btnImportUsers_Click);
            // 
            // txtBrowse
            // 
            this.txtBrowse.Location = new System.Drawing.Point(9, 30);
            this.txtBrowse.MaxLength = 255;
            this.txtBrowse.Name = "txtBrowse";
            this.txtBrowse.Size = new System.Drawing.Size(258, 21);
            this.txtBrowse.TabIndex = 7;
            // 
            // frmDomainOperators
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(508, 512);
            this.Controls.Add(this.gboxImportFromTxt);
            this.Controls.Add(this.gboxFromActiveDir);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.gboxSelect);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.grpOpType);
            this.Controls.Add(this.lblCopying);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.PBtitle);
            this.Controls.Add(this.lblADUsers);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDomainOperators";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Operators";
            this.Load += new System.EventHandler(this.frmDomainOperators_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDomainOperators_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDomainOperators_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gboxFromActiveDir.ResumeLayout(false);
            this.gboxFromActiveDir.PerformLayout();
            this.grpOpType.ResumeLayout(false);
            this.grpOpType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBtitle)).EndInit();
            this.gboxSelect.ResumeLayout(false);
            this.gboxSelect.PerformLayout();
            this.gboxImportFromTxt.ResumeLayout(false);
            this.gboxImportFromTxt.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
