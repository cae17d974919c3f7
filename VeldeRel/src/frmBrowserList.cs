/*
 * Shows an editable list of the custom executables stored for the console's current group, which
 * are the rows whose DEFAULT_ is "1", and saves all changes back in one batch. Load reads the rows
 * through schSettings, gives each list row its EXE_ID as Tag, and caches the default rows of
 * BROWSERLIST_TABLE_BC for warnings. Add, Browse and Edit change rows only in the list view, while
 * Remove drops rows and queues their Tags in alBrowserList. Apply hands the list view, the group
 * id and that queue to applyBrowserListExes, notifies the console and reloads, which resets the
 * queue and tags the new rows. OK runs Apply when it is enabled and closes only once Apply has
 * disabled itself.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using EvnoLor;

namespace VeldeRel
{
	/// <summary>
	/// Summary description for frmBrowserList.
	/// </summary>
	public class frmBrowserList : System.Windows.Forms.Form
    {

        /// <summary>
        /// Return codes of MapFileAndCheckSum. getCheckSum compares the call's result only with
        /// CHECKSUM_SUCCESS, so any nonzero code yields an empty checksum.
        /// </summary>
        private const long CHECKSUM_SUCCESS = 0;
        private const long CHECKSUM_OPEN_FAILURE = 1;
        private const long CHECKSUM_MAP_FAILURE = 2;
        private const long CHECKSUM_MAPVIEW_FAILURE = 3;
        private const long CHECKSUM_UNICODE_FAILURE = 4;        
        /// <summary>
        /// sortList reads and updates this sorter's column and order. It is created in Load, so it
        /// does not exist until the form has loaded.
        /// </summary>
        private ListViewColumnSorterNew m_lvwColumnSorter;
        private ArrayList alBrowserList;
        private int intByPassExeID;
        /// <summary>
        /// One settings object serves both reading the list in LoadBrowserList and saving it in
        /// btnApply_Click.
        /// </summary>
        public schSettings m_objSch = new schSettings();
        /// <summary>
        /// Copied from BCAddin.intConsoleGroupId once, when the form object is built. Apply and the
        /// stored-duplicate check use this copy, while LoadBrowserList, Reset and the default-list
        /// link read BCAddin.intConsoleGroupId again each time they run.
        /// </summary>
        public int m_intGroupID = BCAddin.intConsoleGroupId;        
        private bool isEditMode;
        public System.Data.DataTable appln_table;
        /// <summary>
        /// Upper bound on rows shown in the dialog, checked by both add paths. For example, with
        /// 300 rows in the view, the next Add or Browse shows the maximum message instead of
        /// inserting.
        /// </summary>
        private int intBypassExeCount = 300;
        private string strByePassExeName = "";
        private string strByePassDescName = "";
        private int intLimit = 6;
        private int intColumnWidthLimit = 180;
        private int intColumnWidthLimitDefault = 190;
        /// <summary>
        /// btnEdit_Click reads this after the update dialog returns. An empty value leaves the
        /// row's name as it is.
        /// </summary>
        public string m_strApplication = "";
        /// <summary>
        /// Description handed back for the edited row. How it is written depends on intUpdate.
        /// </summary>
        public string m_strDescription = "";
        /// <summary>
        /// With the default of 1, btnEdit_Click copies m_strDescription into the row even when it
        /// is empty, which clears the description. With any other value, it is written only when
        /// non-empty.
        /// </summary>
        public int intUpdate = 1;
        public string[] arrDefaultBrowserList;
        /// <summary>
        /// Receives a Clone of the loaded table in LoadBrowserList, which copies the columns but
        /// none of the rows.
        /// </summary>
        private System.Data.DataTable dt_DefaultFilteringList = new System.Data.DataTable();
        /// <summary>
        /// Default rows (DEFAULT_ 0 or 2) cached by getAllDefaultApplications. Both add paths scan
        /// its EXE_NAME column case-insensitively to decide whether to show the move-to-default
        /// warning.
        /// </summary>
        System.Data.DataTable dt_AllDefaultFilterList = new System.Data.DataTable();
        #region Windows Form controls
        /// <summary>
        /// Designer container for non-control components. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblBypassCaption;
        private System.Windows.Forms.Label Description;
        private System.Windows.Forms.Label lblAppName;
        private System.Windows.Forms.ColumnHeader chEXE;
        private System.Windows.Forms.ColumnHeader chDesc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.PictureBox PBURL;
        private System.Windows.Forms.OpenFileDialog OFD;
        private System.Windows.Forms.Button btnDelete;
        internal System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Button btnBrowserAdd;
        private ListViewSorter.MyListView lvwApplication;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.TextBox txtApp;
        private System.Windows.Forms.TextBox txtDesc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox GBBypassApplication;
        private System.Windows.Forms.GroupBox GroupBoxLabel;
        public System.Windows.Forms.TextBox txtGroupName;
        private System.Windows.Forms.Label lblGroupVal;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.LinkLabel lnkHelp;
        private System.Windows.Forms.LinkLabel lnkBrowserList;
        private System.Windows.Forms.Button btnReset;
        #endregion

        /// <summary>
        /// Scroll-bar selectors for the Win32 ShowScrollBar call, as their names say.
        /// HideHorizontalScrollBar passes SB_HORZ.
        /// </summary>
        long SB_VERT = 1;
        long SB_HORZ = 0;
        long SB_BOTH = 3;

        /// <summary>
        /// Only builds the controls. Data is read in the Load handler that InitializeComponent
        /// attaches, so a form that is constructed but not shown holds no rows.
        /// </summary>
        public frmBrowserList()
        {
            InitializeComponent();
        }
                
        #region Load List Components

        /// <summary>
        /// Runs once when the dialog opens. It fills the custom list, caches the default entries
        /// used for the add-time warnings, then fixes the column widths and hides the horizontal
        /// bar.
        /// </summary>
        private void frmBrowserList_Load(object sender, System.EventArgs e)
        {
            try
            {
                // sortList depends on this object, so it must exist before any sort request
                // reaches that method.
                this.m_lvwColumnSorter = new ListViewColumnSorterNew();
                this.LoadBrowserList();
                // The cache must be filled here, before any Add or Browse. Otherwise both warning
                // loops would scan the empty table from the field initialiser and never warn.
                getAllDefaultApplications();
                // Shows the console's current object name in the read-only group box.
                this.txtGroupName.Text = BCAddin.strConsoleObjectName;
                // Both buttons start disabled. Selecting rows enables Remove, and typing a name
                // enables Add.
                btnDelete.Enabled = false;
                btnBrowserAdd.Enabled = false;
                // These widths replace the designer widths of 148 and 320. Those sum to 468
                // pixels, wider than the 461-pixel list, while 145 and 309 sum to 454.
                lvwApplication.Columns[0].Width = 145;
                lvwApplication.Columns[1].Width = 309;
                HideHorizontalScrollBar();
            }
            catch (Exception ex)
            {
                // Every failure is logged to the console with its HRESULT, message and stack trace
                // before the user sees anything.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                // This one HRESULT is taken to mean the selected group or computer no longer
                // exists. The dialog closes instead of staying open on a stale group. Every other
                // error only shows its code and message.
                if (Marshal.GetHRForException(ex) == -2147467262)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    // Calling Close from within Load ends the dialog before the user can act on
                    // it.
                    Close();
                }
                else
                {
                    MessageBox.Show(Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// getCheckSum is the only caller. The binding uses the ANSI export, so the path is
        /// marshalled as an ANSI string, and the header and image checksums come back through the
        /// two ref arguments.
        /// </summary>
        [DllImport("imagehlp.dll", EntryPoint = "MapFileAndCheckSumA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int MapFileAndCheckSum(string Filename, ref long HeaderSum, ref long checksum);

        [DllImport("user32")]
        private static extern long ShowScrollBar(long hwnd, long wBar, long bShow);

        /// <summary>
        /// A second binding to the same user32 ShowScrollBar export, declared with handle, int and
        /// bool types. HideHorizontalScrollBar uses this one.
        /// </summary>
        [DllImport("user32", EntryPoint = "ShowScrollBar")]
        private static extern bool ShowScrollBarNative(IntPtr hWnd, int wBar, bool bShow);

        //Hide Horizontal ScrollBar of ListView
        private void HideHorizontalScrollBar()
        {
            // Passing 0 as the show flag hides the bar that SB_HORZ selects. This runs after the
            // widths are set in Load.
            ShowScrollBarNative(lvwApplication.Handle, (int)SB_HORZ, false);
        }

        /// <summary>
        /// Rebuilds the visible list from the store for the console's current group. It also starts
        /// a fresh collection of removed ids, so ids queued before the last Apply are not sent
        /// again.
        /// </summary>
        public void LoadBrowserList()
        {
            System.Data.DataTable sBrowserList = new DataTable();
            System.Windows.Forms.ListViewItem oListViewItem = null;
            try
            {
                // alBrowserList collects the Tags of rows removed since the last load.
                // applyBrowserListExes receives it on Apply.
                alBrowserList = new ArrayList();
                // Existing rows are dropped first, so a reload replaces the view instead of
                // appending to it. This also discards rows that were added but never applied.
                lvwApplication.Items.Clear();
                // The group id is read from BCAddin at call time, not from m_intGroupID.
                sBrowserList = m_objSch.getBrowserListEXEs(BCAddin.intConsoleGroupId);
                // Sorting the view and copying it back with ToTable makes the rows arrive in
                // EXE_ID order.
                sBrowserList.DefaultView.Sort = "EXE_ID";
                sBrowserList = sBrowserList.DefaultView.ToTable();
                dt_DefaultFilteringList = sBrowserList.Clone();
                if (sBrowserList != null)
                {
                    for (int i = 0; i < sBrowserList.Rows.Count; i++)
                    {
                        // Rows with DEFAULT_ "1" are custom entries. Default rows (DEFAULT_ 0 or
                        // 2) are not shown here; getAllDefaultApplications loads them separately.
                        if (sBrowserList.Rows[i]["DEFAULT_"].ToString() == "1")//Add only custom entries
                        {
                            oListViewItem = new ListViewItem();
                            // The first column shows EXE_NAME and the second EXE_DESC. Edit reads
                            // them back in the same order through SubItems[0] and SubItems[1].
                            oListViewItem.Text = sBrowserList.Rows[i]["EXE_NAME"].ToString();
                            oListViewItem.SubItems.Add(sBrowserList.Rows[i]["EXE_DESC"].ToString());
                            // The Tag holds the stored EXE_ID. Rows added in this session have no
                            // Tag until Apply reloads the list.
                            oListViewItem.Tag = sBrowserList.Rows[i]["EXE_ID"].ToString();
                            lvwApplication.Items.Add(oListViewItem);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged. Rows added before it stay in the view, and the removal
                // queue has already been reset.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                oListViewItem = null;
            }
        }
        #endregion

        /// <summary>
        /// Called after rows are removed. It sets the description column to 300 pixels whatever the
        /// row count.
        /// </summary>
        private void setListWidthBrowserList()
        {
            try
            {
                if (lvwApplication.Items.Count > 10)
                {
                    lvwApplication.Columns[1].Width = 300;
                }
                else
                {
                    lvwApplication.Columns[1].Width = 300;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        #region Utility Methods
        /// <summary>
        /// Returns the image checksum as decimal text. The result is empty unless
        /// MapFileAndCheckSum reports success.
        /// </summary>
        private string getCheckSum(string strFilePath)
        {
            string checkSum = "";
            long HeaderSum = 0;
            long mChecksum = 0;
            try
            {
                // The native result is an int, which is widened to long for the comparison with
                // CHECKSUM_SUCCESS.
                if (MapFileAndCheckSum(strFilePath, ref HeaderSum, ref mChecksum) == CHECKSUM_SUCCESS)
                {
                    checkSum = mChecksum.ToString();
                }
            }
            catch (Exception)
            {
                // Any exception during the native call, such as a failure to load imagehlp.dll,
                // gives an empty string.
                checkSum = "";
            }
            return checkSum;
        }

        /// <summary>
        /// Looks only at the rows currently in the dialog, including unsaved ones, and compares
        /// names case-insensitively. An empty list gives false.
        /// </summary>
        private bool checkExeInList(string strEXE)
        {
            bool blnDuplicate = false;
            try
            {
                foreach (ListViewItem oListViewItem in lvwApplication.Items)
                {
                    // Both sides are upper-cased, so a search for "chrome.exe" matches a row
                    // showing "Chrome.exe". The first match returns at once.
                    if (oListViewItem.Text.ToUpper() == strEXE.ToUpper())
                    {
                        blnDuplicate = true;
                        return blnDuplicate;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return blnDuplicate;
        }
        /// <summary>
        /// Looks at every stored entry for the group, defaults included, not at the dialog rows.
        /// Unsaved removals therefore still count as present. Any failure is logged and treated as
        /// not found.
        /// </summary>
        public bool checkIfExeExistsForGroup(string strExe)
        {
            bool blnExists = false;
            // The default-list form is created only to call ShowAllEXEs and is not shown here.
            frmBrowserListDefault objBrowserDefault = new frmBrowserListDefault();
            System.Data.DataTable dt_ExeList = new System.Data.DataTable();
            try
            {
                // m_intGroupID is read from BCAddin.intConsoleGroupId when the form is
                // constructed.
                dt_ExeList = objBrowserDefault.ShowAllEXEs(m_intGroupID.ToString());
                // The scan stops at the first name that matches.
                for (int iDt = 0; iDt < dt_ExeList.Rows.Count; iDt++)
                {
                    // Both names are upper-cased, so "NOTEPAD.EXE" matches a stored "notepad.exe".
                    if (strExe.ToString().ToUpper() == dt_ExeList.Rows[iDt]["EXE_NAME"].ToString().ToUpper())
                    {
                        blnExists = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                blnExists = false;
            }
            return blnExists;
        }
        /// <summary>
        /// Caches the DEFAULT_ 0 and 2 rows. The add paths check new names against them, only to
        /// warn that the entry will move to the default list on save.
        /// </summary>
        public System.Data.DataTable getAllDefaultApplications()
        {
            // The query filters only on DEFAULT_, with no group condition. Tables[0] is the first
            // table of the filled set.
            ExecuteQueries objExecute = new ExecuteQueries();
            dt_AllDefaultFilterList = objExecute.FillDataSet("SELECT * FROM BROWSERLIST_TABLE_BC WHERE (DEFAULT_ = 0 OR DEFAULT_=2)").Tables[0];
            return dt_AllDefaultFilterList;
        }


        /// <summary>
        /// Returns the file-name part of the path, for example "C:\\Apps\\tool.exe" gives
        /// "tool.exe". It returns an empty string if the version info cannot be read.
        /// </summary>
        private string getOrigFileName(string strFile)
        {
            System.Diagnostics.FileVersionInfo myFileVersionInfo = null;
            string strFileDesc = "";
            string strFileName = null;

            try
            {
                // GetVersionInfo throws for a file that does not exist, and the catch below turns
                // that into an empty result.
                myFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(strFile);

                strFileDesc = myFileVersionInfo.OriginalFilename;
                // FileName holds the path that was passed in, so the step below cuts it down to
                // the last path segment.
                strFileName = myFileVersionInfo.FileName;

                if (strFileName != null && strFileName.Trim() != "" && strFileName.Contains("\\"))
                {
                    strFileName = strFileName.Substring(strFileName.LastIndexOf("\\") + 1);
                }

                if (strFileDesc == null || strFileDesc.Trim() == "")
                {
                    strFileDesc = getCheckSum(strFileName);
                }

                if (strFileDesc == null || strFileDesc.Trim() == "")
                {
                    strFileDesc = strFileName;
                }
                
                strFileDesc = strFileName;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                strFileDesc = "";
            }
            return strFileDesc;
        }

        /// <summary>
        /// Capitalises the first character and lower-cases the rest. For example "notePAD.EXE"
        /// becomes "Notepad.exe". Null or empty input gives "".
        /// </summary>
        private string UppercaseFirst(string strFileName)
        {
            string strReturnFileExt = "";
            try
            {
                if (string.IsNullOrEmpty(strFileName))
                {
                    strReturnFileExt = "";
                }
                else
                {
                    // The rest of the string is lower-cased, including the extension, so "ABC.EXE"
                    // gives "Abc.exe".
                    strReturnFileExt = char.ToUpper(strFileName[0]) + strFileName.Substring(1).ToLower();
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole("UppercaseFirst: " + Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                // If anything throws, the input comes back unchanged rather than as "".
                strReturnFileExt = strFileName;
            }
            return strReturnFileExt;
        }
        #endregion

        /// <summary>
        /// Adds one or more picked executables at the top of the list. The whole pick is rejected
        /// if any of them is already stored for the group.
        /// </summary>
        private void btnBrowse_Click(System.Object sender, System.EventArgs e)
        {
            string strApp = null;
            string strDesc = null;
            bool blnAdd = false;
            bool blnCommonApplication = false;
            ListViewItem oListViewItem = null;
            ArrayList alGlobalCustomList = null;
            try
            {
                #region Developer Notes
                //1. All custom entries go front. So reverse logic executed for efficiency
                //2. All common applications go last. But if there are other exeption then common applications then they are treated as exception
                //3. System allows 300 entries, so logic to restrict
                #endregion

                alGlobalCustomList = new ArrayList();
                // Filter, title and multiselect are set before every show because OFD.Reset,
                // called below for each file, restores the dialog's defaults.
                OFD.Filter = "Executables|*.exe;*.scr;*.com|All files|*.*";
                OFD.Title = "Select Executable Files";
                OFD.Multiselect = true;
                OFD.ShowDialog();

                // First pass: if any picked file is already stored, nothing from this pick is
                // added. This check runs before any row is inserted.
                foreach (string strExe in OFD.FileNames)
                {
                    if (strExe != "")
                    {
                        // Uses the same name extraction as the adding pass, so the stored check
                        // and the inserted row compare the same text.
                        strApp = getOrigFileName(strExe);
                        if (this.checkIfExeExistsForGroup(strApp))
                        {
                            MessageBox.Show("This application is already in the filtering list.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            txtApp.Focus();
                            txtApp.SelectAll();
                            return;
                        }
                    }
                }

                blnCommonApplication = ((alGlobalCustomList.Count > 0) ? true : false);


                // The second pass adds the files one at a time. Unlike the first pass, its checks
                // can stop partway, and files already inserted from this pick stay in place.
                foreach (string strExe in OFD.FileNames)
                {
                    if (strExe != "")
                    {
                        try
                        {
                            strApp = getOrigFileName(strExe);
                            strDesc = System.Diagnostics.FileVersionInfo.GetVersionInfo(strExe).FileDescription;
                            // A null or whitespace-only description becomes "", so the length
                            // check below needs no null test.
                            strDesc = ((strDesc == null) ? "" : ((strDesc.Trim() == "") ? "" : strDesc));
                        }
                        catch (System.Exception)
                        {
                            // When the version info cannot be read, the name becomes empty, so the
                            // check below skips that file.
                            strApp = strDesc = "";
                        }
                        finally
                        {
                            OFD.Reset();
                        }

                        // A cancelled dialog leaves FileNames empty, so neither loop runs.
                        if (strApp != null)//To avoid go to next only if cancel option is selected in OFD
                        {
                            // Names and descriptions over 100 characters keep only their first 99.
                            // For example, a 120-character description is cut to 99 characters.
                            if (strApp.Length > 100)
                            {
                                strApp = strApp.Substring(0, 99);
                            }

                            if (strDesc.Length > 100)
                            {
                                strDesc = strDesc.Substring(0, 99);
                            }

                            // A name that is empty after a read failure, or that contains an
                            // apostrophe, is skipped without a message.
                            if ((strApp != "") && (strApp.IndexOf("'") == -1))
                            {
                                // The 300-entry limit counts the rows shown in the dialog, not the
                                // stored total. The first file over the limit ends the whole pick.
                                if (lvwApplication.Items.Count < intBypassExeCount)
                                {
                                    // A name already shown ends the whole loop. Files from this
                                    // pick that were inserted before it remain in the list.
                                    if (checkExeInList(strApp))
                                    {
                                        MessageBox.Show("This application is already in the list.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                        txtApp.Focus();
                                        txtApp.SelectAll();
                                        return;
                                    }

                                    blnAdd = true;                                    
                                    if (blnCommonApplication)
                                    {
                                        //Common applications comes last. So no need to check 2 arrays. Now check if executable is user custom application or not.
                                        if (alGlobalCustomList.Contains(strApp.ToUpper())) blnAdd = false;
                                    }

                                    if (blnAdd)
                                    {
                                        // Each file goes to index 0. Picking A, B and C in that
                                        // order leaves C at the top, then B, then A.
                                        oListViewItem = lvwApplication.Items.Insert(0, strApp);
                                        oListViewItem.SubItems.Add(strDesc);
                                        // This only warns and the row is still added. Setting i to
                                        // the row count stops the loop after the first match, so
                                        // the warning shows once per file.
                                        for (int i = 0; i < dt_AllDefaultFilterList.Rows.Count; i++)
                                        {
                                            if (strApp.ToUpper() == dt_AllDefaultFilterList.Rows[i]["EXE_NAME"].ToString().ToUpper())
                                            {
                                                MessageBox.Show("This application is a part of the default filter list. On saving it will be moved to default filtering list window.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                                i = dt_AllDefaultFilterList.Rows.Count;
                                            }
                                        }
                                        // Apply is enabled as soon as one row is inserted, and the
                                        // name and description boxes are cleared.
                                        btnApply.Enabled = true;
                                        txtApp.Text = txtDesc.Text = "";
                                        btnBrowse.Focus();
                                    }
                                }
                                else
                                {
                                    // Rows already inserted by this pick are kept when the limit
                                    // stops it.
                                    MessageBox.Show("Maximum no. of applications can be filtered is " + intBypassExeCount.ToString(), Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                    return;
                                }
                            }
                        }
                        // Cleared for each file so one file's values cannot carry over into the
                        // next.
                        strApp = "";
                        strDesc = "";
                    }
                }
                // Logged only when the loop finishes without an early return.
                BCAddin.LogUTY("Browserlist", "Browse");
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            finally
            {
                oListViewItem = null;
                alGlobalCustomList = null;
            }
        }

        /// <summary>
        /// The designer sets this button's Visible property to false.
        /// </summary>
        private void btnReset_Click(object sender, System.EventArgs e)
        {
            schSettings objSchSetting = new schSettings();
            // Nothing changes unless the user answers Yes.
            if (MessageBox.Show("This will add all default applications previously removed from the list. Do you want to continue?", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                BCAddin.LogUTY("Browserlist", "Reset");
                // Restores the group's default entries in the store first, then reloads so the
                // custom list reflects the store.
                objSchSetting.resetDefaultApplications(BCAddin.intConsoleGroupId.ToString());
                lvwApplication.Items.Clear();
                LoadBrowserList();
                // Restored defaults do not appear here, because this list holds only DEFAULT_ "1"
                // rows. The message points the user to the default-list window instead.
                MessageBox.Show("All default applications are added to browserlist. You can see them in 'View default filtering list' option.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Opens the update dialog for the focused row. Edit is enabled only while a row is
        /// selected.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            ListViewItem oListViewItem = null;
            ArrayList alCurrentList = null;
            try
            {
                // Handed to the update dialog as g_alList below. It stays empty while that dialog
                // is open and is filled only after ShowDialog returns.
                alCurrentList = new ArrayList();

                // The dialog is kept in a shared Config field and owned by this form.
                Config.g_UpdateBypassApplication = new frmUpdateBypassApplication();
                Config.g_UpdateBypassApplication.Owner = this;

                // A row added in this session has a null Tag, which Convert.ToInt32 turns into 0.
                // With no focused row this line throws, and the catch only logs the error.
                Config.g_UpdateBypassApplication.g_intByePassExeID = System.Convert.ToInt32(lvwApplication.FocusedItem.Tag);
                Config.g_UpdateBypassApplication.g_intLstviewIndex = lvwApplication.FocusedItem.Index;
                Config.g_UpdateBypassApplication.g_strApplicationName = lvwApplication.FocusedItem.Text;
                Config.g_UpdateBypassApplication.g_strDescription = lvwApplication.FocusedItem.SubItems[1].Text;
                Config.g_UpdateBypassApplication.g_alList = alCurrentList;

                Config.g_UpdateBypassApplication.ShowDialog();
                // Nothing in the row changes unless the update dialog reports that the name was
                // modified.
                if (!Config.g_ApplicationNameModified)
                {
                    return;
                }
                // After a name change, the names of every row, including the edited one, are
                // collected into alCurrentList.
                for (int i = 0; i < lvwApplication.Items.Count; i++)
                {
                    ListViewItem lvByPassApp = lvwApplication.Items[i];
                    alCurrentList.Add(lvByPassApp.SubItems[0].Text);
                }

                oListViewItem = lvwApplication.FocusedItem;

                // An empty returned name keeps the row's current name.
                if (m_strApplication != "")
                {
                    oListViewItem.SubItems[0].Text = m_strApplication;
                }
                //Description value can also be blank because it is an optional field
                if (intUpdate == 1)
                {
                    oListViewItem.SubItems[1].Text = m_strDescription;
                }
                else
                {
                    if (m_strDescription != "")
                    {
                        oListViewItem.SubItems[1].Text = m_strDescription;
                    }
                }
                // The edited row stays selected and scrolled into view, but Edit and Remove are
                // disabled until the selection changes again.
                oListViewItem.Selected = true;
                oListViewItem.EnsureVisible();
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                // Apply is re-enabled even when the edit was cancelled or failed.
                btnApply.Enabled = true;
                oListViewItem = null;
                alCurrentList = null;
            }
        }

        /// <summary>
        /// Validates the typed name, normalises it and inserts it at the top. The same path runs
        /// when Enter is pressed in either text box.
        /// </summary>
        private void btnBrowserAdd_Click(object sender, System.EventArgs e)
        {
            ListViewItem oListViewItem = null;
            string strExe = "";
            try
            {
                // The name box has a different set of forbidden characters from the description
                // box.
                if ((txtApp.Text.Trim() == ""))
                {
                    MessageBox.Show("Please enter the browser name.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    txtApp.Focus();
                    return;
                }

                if (txtApp.Text.IndexOfAny(Config.g_NewanyOfName) != -1)
                {
                    MessageBox.Show("Browser name contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&()=+[]©{}®\\|;:'<>/?,\"", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    txtApp.Focus();
                    return;
                }
                else if (txtDesc.Text.IndexOfAny(Config.g_anyOfName) != -1)
                {
                    MessageBox.Show("Description contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()=+[]©{}®\\|;:'<>/?,_\"", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    txtDesc.Focus();
                    return;
                }
                else if (lvwApplication.Items.Count < intBypassExeCount)
                {

                    // The trimmed name is normalised first. For example, "  CHROME " becomes
                    // "Chrome", and the step below appends ".exe" to give "Chrome.exe".
                    strExe = UppercaseFirst(txtApp.Text.Trim());
                    // Adds ".exe" when no ".EXE" appears anywhere in the name, case-insensitively.
                    // For example "Chrome" becomes "Chrome.exe".
                    if (!strExe.ToUpper().Contains(".EXE")) { strExe += ".exe"; }

                    // Checks both the unsaved dialog rows and the stored group list, so a name
                    // cannot be entered twice either way.
                    if (checkExeInList(strExe) || checkIfExeExistsForGroup(strExe))
                    {
                        MessageBox.Show("This application is already in the filtering list.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        txtApp.Focus();
                        txtApp.SelectAll();
                        return;
                    }
                    // As in Browse, this only warns, and the loop stops after the first match.
                    for (int i = 0; i < dt_AllDefaultFilterList.Rows.Count; i++)
                    {
                        if (strExe.ToUpper() == dt_AllDefaultFilterList.Rows[i]["EXE_NAME"].ToString().ToUpper())
                        {
                            MessageBox.Show("This application is a part of the default filter list. On saving it will be moved to default filtering list window.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            i = dt_AllDefaultFilterList.Rows.Count;
                        }
                    }
                    // New rows go to index 0 and have no Tag until Apply and a reload.
                    oListViewItem = lvwApplication.Items.Insert(0, strExe);
                    // The description is stored as typed, with no trimming or case change.
                    oListViewItem.SubItems.Add(txtDesc.Text);
                    // Selecting the new row raises SelectedIndexChanged, which enables Edit and
                    // Remove.
                    oListViewItem.Selected = true;
                    oListViewItem.EnsureVisible();
                    btnApply.Enabled = true;
                    // Clearing the name box raises txtApp_TextChanged, which disables Edit again
                    // after the selection above enabled it.
                    txtApp.Text = "";
                    txtDesc.Text = "";
                    txtApp.Focus();
                    BCAddin.LogUTY("Browserlist", "Add");
                }
                else
                {
                    MessageBox.Show("Maximum no. of applications can be filtered is " + intBypassExeCount.ToString(), Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Add is disabled after every attempt, successful or not. Typing in either box
                // enables it again.
                btnBrowserAdd.Enabled = false;
                oListViewItem = null;
            }
        }

        /// <summary>
        /// Applies pending changes first. Apply disables its own button only once the save
        /// succeeds, so the form closes here only then.
        /// </summary>
        private void btnOk_Click(System.Object sender, System.EventArgs e)
        {
            BCAddin.LogUTY("Browserlist", "OK");
            try
            {
                // Apply becomes enabled after any add, edit or removal, and after the default-list
                // window reports changes.
                if (btnApply.Enabled)
                {
                    // Calls the Apply handler directly, so the save, the console message and the
                    // reload all run before the close check below.
                    btnApply_Click(sender, e);
                }

                if (!btnApply.Enabled)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// Called by the Apply button and by btnOk_Click. It saves, notifies the console and
        /// reloads, in that order.
        /// </summary>
        private void btnApply_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Saves the dialog rows together with the ids queued for removal. Disabled once
                // saved, so that OK sees no pending changes; a failed save leaves it enabled.
                m_objSch.applyBrowserListExes(lvwApplication, m_intGroupID, alBrowserList);
                btnApply.Enabled = false;
                // The console is notified only after the save. The reload that follows gives new
                // rows their stored ids and clears the removal queue.
                BCAddin.SendMessageToConsole(BCDataProcess.getBrowserListData(m_intGroupID.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
                LoadBrowserList();
                // Logged only after a successful save and reload.
                BCAddin.LogUTY("Browserlist", "Apply");
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Removes the selected rows from the view and queues their ids. Nothing is deleted from
        /// the store until Apply.
        /// </summary>
        private void btnDelete_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (lvwApplication.SelectedItems.Count == 0)
                {
                    MessageBox.Show("Please select the application(s) that you want to remove.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }

                DialogResult s = MessageBox.Show("Are you sure you want to remove the application(s)?", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                // Focus returns to the list whichever answer is given.
                lvwApplication.Focus();
                if (s == System.Windows.Forms.DialogResult.Yes)
                {
                    BCAddin.LogUTY("Browserlist", "Remove");
                    // The Tags of all selected rows go into the removal queue. After Ctrl+A, every
                    // stored row in the view is queued.
                    foreach (ListViewItem oListViewItem in lvwApplication.SelectedItems)
                    {
                        // The id is recorded before the row is removed, because the Tag is the
                        // only link to the stored entry. Rows never saved have no Tag and nothing
                        // stored to unlink.
                        if (oListViewItem.Tag != null) { alBrowserList.Add(oListViewItem.Tag); }
                        oListViewItem.Remove();
                    }
                    isEditMode = false;
                    setListWidthBrowserList();
                    // Clearing the boxes also disables Add through their TextChanged handlers,
                    // when they held text.
                    txtApp.Text = "";
                    txtDesc.Text = "";
                }

                // Apply is enabled even when the user answers No.
                btnApply.Enabled = true;
                BCAddin.SendLogToConsole("UTY: Removed application from bypass application list.", 1, true);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                // This runs even after the early return taken when no row is selected.
                btnDelete.Enabled = false;
                btnEdit.Enabled = false;
            }
        }
        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                BCAddin.LogUTY("Browserlist", "Cancel");
                // Closes without saving, so unapplied rows and queued removals are dropped, since
                // nothing reaches the store before Apply. The designer also makes this the form's
                // CancelButton, so Esc reaches this handler.
                this.Close();
            }
            catch (System.Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                // After logging, the exception is rethrown to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// Remembers the name, description and id of the clicked row for Edit. Rows without a Tag
        /// give id 0.
        /// </summary>
        private void lvwApplication_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.ListView lstView = (System.Windows.Forms.ListView)sender;

            ListViewItem lstViewItem = null;
            // Click carries no coordinates, so the screen mouse position is converted to list
            // coordinates to find the row under the cursor.
            Point point = lstView.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));

            try
            {
                // A click on empty space gives null and leaves the remembered name, description
                // and id as they were.
                lstViewItem = lstView.GetItemAt(point.X, point.Y);
                if (lstViewItem != null)
                {
                    strByePassExeName = lstViewItem.Text;
                    strByePassDescName = lstViewItem.SubItems[1].Text;
                    intByPassExeID = System.Convert.ToInt32(lstViewItem.Tag);
                }
            }
            catch (System.Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            finally
            {
                lstView = null;

                lstViewItem = null;
            }
        }

        /// <summary>
        /// Toggles the list's own Sorting order. The column that was clicked is not used.
        /// </summary>
        private void lvwApplication_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            try
            {
                // The built-in ListView sort compares item text, which is the Application Name
                // column.
                if (lvwApplication.Sorting == System.Windows.Forms.SortOrder.Ascending)
                {
                    lvwApplication.Sorting = System.Windows.Forms.SortOrder.Descending;
                }
                else
                {
                    lvwApplication.Sorting = System.Windows.Forms.SortOrder.Ascending;
                }
            }
            catch (System.Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        //(post deployment) new keydown event to use the control key for the multiple selection of items inthe list
        private void lvwApplication_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Ctrl+A selects every row, which lets Remove work on the whole list.
                if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
                {
                    foreach (ListViewItem LV1 in lvwApplication.Items)
                    {
                        LV1.Selected = true;
                    }
                }
            }

            catch (System.Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void lvwApplication_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Enter is swallowed here so it does not act as a button press while the list has
                // focus.
                if (e.KeyChar == 13)
                {
                    //Configure control property 'TabStop = False'
                    e.Handled = true;
                }
            }
            catch (System.Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }
        private void lvwApplication_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                ListView lstView = (ListView)sender;
                //Get the item under the cursor / point
                System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);

                ListViewItem item = lstView.GetItemAt(point.X, point.Y);
                //If you click on blank area it sets return null.
                if (item == null)
                {
                    //If not for this line Last selected item remains highlighted.
                    if (lstView.FocusedItem != null) lstView.FocusedItem.Focused = false;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        private void lvwApplication_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Both buttons are reset first and re-enabled only while at least one row is
                // selected. For example, clearing the selection leaves both disabled.
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;

                if (lvwApplication.SelectedItems.Count > 0)
                {
                    btnEdit.Enabled = true;
                    btnDelete.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        private void txtApp_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            try
            {
                // Enter in the name box runs Add directly, whether or not the Add button is
                // enabled.
                if (e.KeyChar == 13)
                {
                    System.EventArgs evt = new System.EventArgs();
                    // Marking Enter as handled stops the text box from processing the key any
                    // further.
                    e.Handled = true;
                    // The text box is passed as sender, and btnBrowserAdd_Click does not read it.
                    btnBrowserAdd_Click(sender, evt);
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        private void txtApp_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Typing cancels any pending Edit. Add is enabled only while the name box has
                // text.
                btnEdit.Enabled = btnBrowserAdd.Enabled = false;
                if (txtApp.Text != "" && !btnEdit.Enabled) { btnBrowserAdd.Enabled = true; }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        private void txtDesc_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Enter in the description box also runs Add, with the same checks as a button
                // press.
                if (e.KeyChar == 13)
                {
                    System.EventArgs evt = new System.EventArgs();
                    e.Handled = true;
                    btnBrowserAdd_Click(sender, evt);
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        private void txtDesc_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                btnEdit.Enabled = btnBrowserAdd.Enabled = false;
                // The description box enables Add only when the name box already has text.
                if (txtApp.Text != "" && !btnEdit.Enabled) { btnBrowserAdd.Enabled = true; }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// Repeated clicks on the same column flip the order. A new column starts ascending.
        /// </summary>
        private void sortList(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            System.Windows.Forms.ListView lstView = ((System.Windows.Forms.ListView)sender);
            try
            {
                if (e.Column == m_lvwColumnSorter.SortColumn)
                {
                    if (m_lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending)
                    {
                        m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
                    }
                    else
                    {
                        m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
                    }
                }
                else
                {
                    // A new column replaces the stored SortColumn and restarts at ascending, so
                    // the previous column's order is not kept.
                    m_lvwColumnSorter.SortColumn = e.Column;
                    m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
                }
                lstView.Sort();
            }
            catch (System.Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        private void chkBypassCommonApplications_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void lnkBrowserList_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // A new default-list window is built for each click and given the group id as read
            // from BCAddin at that moment.
            frmBrowserListDefault objDefaultBrowserList = new frmBrowserListDefault();
            objDefaultBrowserList.o_groupID = BCAddin.intConsoleGroupId;
            objDefaultBrowserList.ShowDialog();
            // The list is reloaded only when the default window reports changes. Apply is enabled
            // so those changes get sent to the console.
            if (Config.g_DefaultApplicationsModified)
            {
                lvwApplication.Items.Clear();
                LoadBrowserList();
                btnApply.Enabled = true;
            }
        }

        private void lnkHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Places the help just below the link. With the form at (100, 100) and the link at
                // (455, 30), the call receives (561, 155). The designer hides and disables this
                // link.
                func.showHelp((this.Location.X + this.lnkHelp.Location.X + 6), (this.Location.Y + this.lnkHelp.Location.Y) + 25, this);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // base.Dispose releases the form's own controls and window handle.
            base.Dispose(disposing);
        }
        #region Web Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBrowserList));
            this.lblBypassCaption = new System.Windows.Forms.Label();
            this.Description = new System.Windows.Forms.Label();
            this.lblAppName = new System.Windows.Forms.Label();
            this.chEXE = new System.Windows.Forms.ColumnHeader();
            this.chDesc = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.OFD = new System.Windows.Forms.OpenFileDialog();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblHeader = new System.Windows.Forms.Label();
            this.btnBrowserAdd = new System.Windows.Forms.Button();
            this.txtApp = new System.Windows.Forms.TextBox();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.GBBypassApplication = new System.Windows.Forms.GroupBox();
            this.lvwApplication = new ListViewSorter.MyListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lnkBrowserList = new System.Windows.Forms.LinkLabel();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.GroupBoxLabel = new System.Windows.Forms.GroupBox();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.lblGroupVal = new System.Windows.Forms.Label();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.PBURL = new System.Windows.Forms.PictureBox();
            this.GBBypassApplication.SuspendLayout();
            this.GroupBoxLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBypassCaption
            // 
            this.lblBypassCaption.AutoSize = true;
            this.lblBypassCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBypassCaption.Location = new System.Drawing.Point(3, 11);
            this.lblBypassCaption.Name = "lblBypassCaption";
            this.lblBypassCaption.Size = new System.Drawing.Size(406, 13);
            this.lblBypassCaption.TabIndex = 38;
            this.lblBypassCaption.Text = "Communication from the bypassed applications will not be blocked by BrowseControl" +
    ".";
            // 
            // Description
            // 
            this.Description.AutoSize = true;
            this.Description.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Description.Location = new System.Drawing.Point(151, 38);
            this.Description.Name = "Description";
            this.Description.Size = new System.Drawing.Size(60, 13);
            this.Description.TabIndex = 39;
            this.Description.Text = "Description";
            // 
            // lblAppName
            // 
            this.lblAppName.AutoSize = true;
            this.lblAppName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAppName.Location = new System.Drawing.Point(6, 38);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new System.Drawing.Size(145, 13);
            this.lblAppName.TabIndex = 38;
            this.lblAppName.Text = "Application Name/Checksum";
            // 
            // chEXE
            // 
            this.chEXE.Text = "Application";
            this.chEXE.Width = 200;
            // 
            // chDesc
            // 
            this.chDesc.Text = "Description";
            this.chDesc.Width = 250;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label1.Location = new System.Drawing.Point(47, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(324, 13);
            this.label1.TabIndex = 45;
            this.label1.Text = "Only control Internet access from the following list of applications.";
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Location = new System.Drawing.Point(280, 411);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(65, 21);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(351, 411);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(65, 21);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApply.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.Location = new System.Drawing.Point(422, 411);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(65, 21);
            this.btnApply.TabIndex = 5;
            this.btnApply.Text = "A&pply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.Location = new System.Drawing.Point(328, 287);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(68, 21);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "&Remove";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(49, 8);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(270, 21);
            this.lblHeader.TabIndex = 49;
            this.lblHeader.Text = "Filter web browsers and applications";
            // 
            // btnBrowserAdd
            // 
            this.btnBrowserAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBrowserAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowserAdd.Location = new System.Drawing.Point(402, 37);
            this.btnBrowserAdd.Name = "btnBrowserAdd";
            this.btnBrowserAdd.Size = new System.Drawing.Size(68, 21);
            this.btnBrowserAdd.TabIndex = 3;
            this.btnBrowserAdd.Text = "&Add";
            this.btnBrowserAdd.UseVisualStyleBackColor = true;
            this.btnBrowserAdd.Click += new System.EventHandler(this.btnBrowserAdd_Click);
            // 
            // txtApp
            // 
            this.txtApp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtApp.Location = new System.Drawing.Point(9, 38);
            this.txtApp.MaxLength = 256;
            this.txtApp.Name = "txtApp";
            this.txtApp.Size = new System.Drawing.Size(152, 20);
            this.txtApp.TabIndex = 0;
            this.txtApp.TextChanged += new System.EventHandler(this.txtApp_TextChanged);
            this.txtApp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtApp_KeyPress);
            // 
            // txtDesc
            // 
            this.txtDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtDesc.Location = new System.Drawing.Point(168, 38);
            this.txtDesc.MaxLength = 256;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(155, 20);
            this.txtDesc.TabIndex = 1;
            this.txtDesc.TextChanged += new System.EventHandler(this.txtDesc_TextChanged);
            this.txtDesc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDesc_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(7, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 13);
            this.label3.TabIndex = 46;
            this.label3.Text = "Application  Name";
            // 
            // btnBrowse
            // 
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(328, 37);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(68, 21);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "&Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(165, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 49;
            this.label2.Text = "Description";
            // 
            // GBBypassApplication
            // 
            this.GBBypassApplication.Controls.Add(this.lvwApplication);
            this.GBBypassApplication.Controls.Add(this.lnkBrowserList);
            this.GBBypassApplication.Controls.Add(this.label2);
            this.GBBypassApplication.Controls.Add(this.btnBrowse);
            this.GBBypassApplication.Controls.Add(this.btnEdit);
            this.GBBypassApplication.Controls.Add(this.label3);
            this.GBBypassApplication.Controls.Add(this.btnDelete);
            this.GBBypassApplication.Controls.Add(this.txtDesc);
            this.GBBypassApplication.Controls.Add(this.txtApp);
            this.GBBypassApplication.Controls.Add(this.btnBrowserAdd);
            this.GBBypassApplication.Location = new System.Drawing.Point(7, 90);
            this.GBBypassApplication.Name = "GBBypassApplication";
            this.GBBypassApplication.Size = new System.Drawing.Size(480, 315);
            this.GBBypassApplication.TabIndex = 0;
            this.GBBypassApplication.TabStop = false;
            // 
            // lvwApplication
            // 
            this.lvwApplication.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvwApplication.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvwApplication.FullRowSelect = true;
            this.lvwApplication.GridLines = true;
            this.lvwApplication.HideSelection = false;
            this.lvwApplication.Location = new System.Drawing.Point(9, 66);
            this.lvwApplication.Name = "lvwApplication";
            this.lvwApplication.Size = new System.Drawing.Size(461, 215);
            this.lvwApplication.TabIndex = 44;
            this.lvwApplication.TabStop = false;
            this.lvwApplication.UseCompatibleStateImageBehavior = false;
            this.lvwApplication.View = System.Windows.Forms.View.Details;
            this.lvwApplication.SelectedIndexChanged += new System.EventHandler(this.lvwApplication_SelectedIndexChanged);
            this.lvwApplication.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwApplication_MouseUp);
            this.lvwApplication.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwApplication_ColumnClick);
            this.lvwApplication.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvwApplication_KeyPress);
            this.lvwApplication.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwApplication_KeyDown);
            this.lvwApplication.Click += new System.EventHandler(this.lvwApplication_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Application Name";
            this.columnHeader1.Width = 148;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Description";
            this.columnHeader2.Width = 320;
            // 
            // lnkBrowserList
            // 
            this.lnkBrowserList.AutoSize = true;
            this.lnkBrowserList.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkBrowserList.LinkColor = System.Drawing.Color.Blue;
            this.lnkBrowserList.Location = new System.Drawing.Point(7, 291);
            this.lnkBrowserList.Name = "lnkBrowserList";
            this.lnkBrowserList.Size = new System.Drawing.Size(121, 13);
            this.lnkBrowserList.TabIndex = 50;
            this.lnkBrowserList.TabStop = true;
            this.lnkBrowserList.Text = "View default filtering list";
            this.lnkBrowserList.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBrowserList_LinkClicked);
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEdit.Location = new System.Drawing.Point(402, 287);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(68, 21);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnReset
            // 
            this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReset.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReset.Location = new System.Drawing.Point(213, 411);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(61, 21);
            this.btnReset.TabIndex = 58;
            this.btnReset.TabStop = false;
            this.btnReset.Text = "Re&set";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Visible = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // GroupBoxLabel
            // 
            this.GroupBoxLabel.BackColor = System.Drawing.Color.White;
            this.GroupBoxLabel.Controls.Add(this.txtGroupName);
            this.GroupBoxLabel.Controls.Add(this.lblGroupVal);
            this.GroupBoxLabel.Location = new System.Drawing.Point(7, 46);
            this.GroupBoxLabel.Name = "GroupBoxLabel";
            this.GroupBoxLabel.Size = new System.Drawing.Size(480, 38);
            this.GroupBoxLabel.TabIndex = 57;
            this.GroupBoxLabel.TabStop = false;
            // 
            // txtGroupName
            // 
            this.txtGroupName.BackColor = System.Drawing.Color.White;
            this.txtGroupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
            this.txtGroupName.Location = new System.Drawing.Point(46, 17);
            this.txtGroupName.MaxLength = 30;
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.ReadOnly = true;
            this.txtGroupName.Size = new System.Drawing.Size(138, 14);
            this.txtGroupName.TabIndex = 9;
            this.txtGroupName.TabStop = false;
            // 
            // lblGroupVal
            // 
            this.lblGroupVal.AutoSize = true;
            this.lblGroupVal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupVal.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblGroupVal.Location = new System.Drawing.Point(7, 17);
            this.lblGroupVal.Name = "lblGroupVal";
            this.lblGroupVal.Size = new System.Drawing.Size(40, 13);
            this.lblGroupVal.TabIndex = 15;
            this.lblGroupVal.Text = "Group:";
            // 
            // lnkHelp
            // 
            this.lnkHelp.Enabled = false;
            this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkHelp.Location = new System.Drawing.Point(455, 30);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(32, 16);
            this.lnkHelp.TabIndex = 6;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Help";
            this.lnkHelp.Visible = false;
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // PBURL
            // 
            this.PBURL.Image = global::VeldeRel.Properties.Resources.BYpassAppli32;
            this.PBURL.Location = new System.Drawing.Point(10, 9);
            this.PBURL.Name = "PBURL";
            this.PBURL.Size = new System.Drawing.Size(35, 34);
            this.PBURL.TabIndex = 44;
            this.PBURL.TabStop = false;
            // 
            // frmBrowserList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(493, 438);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.GBBypassApplication);
            this.Controls.Add(this.GroupBoxLabel);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PBURL);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBrowserList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filter web browsers and applications";
            this.Load += new System.EventHandler(this.frmBrowserList_Load);
            this.GBBypassApplication.ResumeLayout(false);
            this.GBBypassApplication.PerformLayout();
            this.GroupBoxLabel.ResumeLayout(false);
            this.GroupBoxLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
