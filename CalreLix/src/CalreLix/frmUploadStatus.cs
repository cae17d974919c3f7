/*
 * Lists the connected computers taking part in a data upload and tracks each one's status until
 * all are done, keeping the console informed through messages built from Config.g_Chr-separated
 * tags. Load picks the rows from clsUploadScheduler for one of three cases: the computer IDs given
 * to the string constructor, the filters set through the set properties, or every upload computer.
 * Only rows whose CONNECTION_STATUS is 1 are added. ShowUploadStatus then writes progress into
 * those rows from any thread, and a two-second timer counts finished rows, setting
 * isAllUploadCompleted and turning OK into Close. Until then FormClosing cancels each close and
 * minimizes instead, while a 35-second timer repeats the UOP message and the form shares
 * Config.g_frmUploadStatus and Config.isUploadWndOpen with the rest of the program.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data;
using System.Diagnostics;
using System.Collections.Generic;
namespace CalreLix
{
    public partial class frmUploadStatus : Form
    {
        /// <summary>
        /// IDs parsed by the string constructor; fillComputers reads them only when ManualUpload is
        /// true.
        /// </summary>
        public List<int> _computerID = new List<int>();
        /// <summary>
        /// Captured when the form is constructed; the check timer measures its 30-minute limit from
        /// this moment.
        /// </summary>
        DateTime formStartTicks = DateTime.Now;
        /// <summary>
        /// Widths for the third (time) column: Load applies the narrower one when the list holds
        /// more than 14 rows.
        /// </summary>
        private const int m_cINTADJUSTEDCOLUMNWIDTH = 151;
        private const int m_cINTNORMALCOLUMNWIDTH = 168;
        /// <summary>
        /// True only when the string constructor parsed the selection without an exception; it
        /// switches fillComputers to per-ID lookups.
        /// </summary>
        bool ManualUpload = false;
        /// <summary>
        /// Load fills the list through getComputers while this is 0 or less, otherwise directly
        /// through fillComputers.
        /// </summary>
        int selectedComputers = 0;
        /// <summary>
        /// Once true, FormClosing lets the window close, OK closes it, and the check timer stops
        /// counting rows. It is set by the busy-console exit in Load, by the check timer and by
        /// Abort.
        /// </summary>
        bool isAllUploadCompleted = false;

        /// <summary>
        /// Filters written through the set properties; any non-zero ID or non-empty condition makes
        /// getComputers use fillSelComputers.
        /// </summary>
        int m_intGroupId = 0, m_intUserId = 0;
        public int m_intComputerId = 0;
        string m_strCompCondition = "", m_strGrpCondition = "";
        /// <summary>
        /// Chooses the query in fillSelComputers: 0 selects by computer, any other value selects by
        /// user.
        /// </summary>
        public int intGroupType;
        public frmUploadStatus()
        {            
            InitializeComponent();
            // Sends the UST tag to the console; Load sends the same message again.
            BRAddin.SendMessageToConsole(Config.g_Chr + "GALTEREN" + Config.g_Chr + "UST" + Config.g_Chr);
        }
        /// <summary>
        /// Takes computer IDs joined by Config.g_Chr. For example, "12" + g_Chr + g_Chr + "40"
        /// gives IDs 12 and 40, and the empty piece between the two separators is skipped.
        /// </summary>
        public frmUploadStatus(string compSelected)
        {            
            InitializeComponent();
            string[] Split;
            try
            {
                ManualUpload = true;
                // Convert.ToChar needs the string to be exactly one character; otherwise it throws
                // and the catch turns manual mode off.
                Split = compSelected.Split(Convert.ToChar(Config.g_Chr.ToString()));
                for (int i = 0; i < Split.Length; i++)
                {
                    if (Split[i].ToString() != string.Empty)
                        _computerID.Add(int.Parse(Split[i].ToString()));                
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole("Manual UPL Initialise:" + Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, BRAddin.LogMessageType.MSG_Info, true);
                // A piece that is not an integer throws in int.Parse and lands here. Manual mode
                // is switched off, so fillComputers loads all upload computers and the IDs already
                // added to _computerID are not used.
                ManualUpload = false;
            }
        }
        private void frmUploadStatus_Load(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(10);
            BRAddin.SendMessageToConsole(Config.g_Chr + "GALTEREN" + Config.g_Chr + "UST" + Config.g_Chr);

            // Another console already holds the upload window (request mode "GOT"), so the user is
            // told and this window is closed at once.
            if (Config.isUploadWndOpen && Config.UploadWndStatusRequestMode == "GOT")
            {
                MessageBox.Show("Another BelreRix Console is uploading data from the clients at the moment. Please try to upload again when this operation is completed.", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // This must be set before Close; otherwise FormClosing would cancel the close and
                // only minimize the window.
                isAllUploadCompleted = true;
                Config.g_frmUploadStatus.Close();
                Config.g_frmUploadStatus = null;
                Config.UploadWndStatusRequestMode = "NR";
                return;
            }

            string strMsg = Config.g_Chr + "GALTEREN" + Config.g_Chr + "UOP" + Config.g_Chr;
            // Sends the UOP tag; tmrUploadWndStatus repeats it every 35 seconds while the window
            // exists.
            BRAddin.SendMessageToConsole(strMsg);
            try
            {
                if (selectedComputers <= 0)
                    getComputers();
                else
                    fillComputers();

                // Past 14 rows the time column shrinks from 168 to 151 pixels; otherwise it is set
                // back to 168.
                if (lvwComputers.Items.Count > 14)
                    lvwComputers.Columns[2].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                else
                    lvwComputers.Columns[2].Width = m_cINTNORMALCOLUMNWIDTH;

                // A single row cannot be aborted, so Abort is hidden and OK becomes Close, which
                // FormClosing also accepts as leave to close.
                if (lvwComputers.Items.Count == 1)
                {
                    btnAbort.Visible = false;
                    btnOK.Text = "&Close";
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, BRAddin.LogMessageType.MSG_Info, true);
            }
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            { 
                // Closes the shared instance once uploads are complete or OK already reads Close.
                // While uploads are pending, the window is only minimized and its timers keep
                // running.
                if ((Config.g_frmUploadStatus != null && isAllUploadCompleted == true) || btnOK.Text == "&Close")
                {
                    Config.g_frmUploadStatus.Close();
                    Config.g_frmUploadStatus = null;
                }
                else if (isAllUploadCompleted == false)
                { WindowState = FormWindowState.Minimized; }
            }
            catch (Exception aex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(aex) + ": " + aex.Message + Environment.NewLine + aex.StackTrace, BRAddin.LogMessageType.MSG_Info, true);
            }
        }
        private void frmUploadStatus_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape acts like OK: it closes or minimizes the window under the same rule.
                if (e.KeyCode == Keys.Escape)
                    btnOK.PerformClick();
            }
            catch (Exception aex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(aex) + ": " + aex.Message + Environment.NewLine + aex.StackTrace, BRAddin.LogMessageType.MSG_Info, true);
            }
        }
        /// <summary>
        /// Chooses the fill path. If any filter is set through the set properties, fillSelComputers
        /// is used; if none is set, every upload computer is loaded. Example: calling setGroupId =
        /// 5 alone selects fillSelComputers.
        /// </summary>
        private void getComputers()
        {
            try
            {
                if (selectedComputers != 0)
                { fillComputers(); }
                // The single | evaluates every test; the result is true when any ID is non-zero or
                // any condition is non-empty.
                if (m_intComputerId != 0 | m_intGroupId != 0 | m_intUserId != 0 | !string.IsNullOrEmpty(m_strCompCondition) | !string.IsNullOrEmpty(m_strGrpCondition))
                { fillSelComputers(intGroupType); }
                else
                { Config.g_frmUploadStatus.fillComputers(); }
            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole("UplStat FormatExp:" + Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, BRAddin.LogMessageType.MSG_Info, true);
            }
            catch (Exception aex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(aex) + ": " + aex.Message + Environment.NewLine + aex.StackTrace, BRAddin.LogMessageType.MSG_Info, true);
            }
        }
        /// <summary>
        /// Builds the same connected-computer rows as the automatic path of fillComputers but
        /// leaves status and time blank, and returns the DataTable from GetUploadComputers. On an
        /// error, the table obtained so far (possibly empty) is returned instead of throwing.
        /// </summary>
        public DataTable fillComputersTable()
        {
            DataTable dTable = new DataTable();
            int intCompId = 0;
            string strCompName = null;
            int intConnStatus = 0;
            ListViewItem lvwThide = null;
            try
            {
                lvwComputers.Items.Clear();
                clsUploadScheduler iUploadComps = new clsUploadScheduler();
                dTable = iUploadComps.GetUploadComputers();
                if (dTable.Rows.Count > 0)
                {
                    for (int i = 0; i < dTable.Rows.Count; i++)
                    {
                        // A null or DBNull status counts as 0, meaning not connected, so the row
                        // is skipped.
                        if (dTable.Rows[i]["CONNECTION_STATUS"] == null || dTable.Rows[i]["CONNECTION_STATUS"] == DBNull.Value)
                        { intConnStatus = 0; }
                        else
                        { intConnStatus = Convert.ToInt32(dTable.Rows[i]["CONNECTION_STATUS"]); }

                        if (intConnStatus == 1)
                        {
                            intCompId = Convert.ToInt32(dTable.Rows[i]["COMPUTER_ID"]);
                            strCompName = dTable.Rows[i]["COMPUTER_NAME"].ToString();
                            string strUploadStatus = null, strLastUploadTime = null;
                            if (dTable.Rows[i]["UPLOAD_MESSAGE"].ToString() != "")
                            {
                                strUploadStatus = dTable.Rows[i]["UPLOAD_MESSAGE"].ToString();
                            }
                            if (dTable.Rows[i]["LAST_UPLOAD_TIME"].ToString() != "")
                            {
                                // A value that does not convert to a date throws here and ends the
                                // loop; the catch still returns the table.
                                strLastUploadTime = Convert.ToString(Convert.ToDateTime(dTable.Rows[i]["LAST_UPLOAD_TIME"]));
                            }
                            // The status doubles as the image index; only status 1 reaches here,
                            // so every row shows image 1 of imgListTree.
                            lvwThide = lvwComputers.Items.Add(strCompName, intConnStatus);
                            lvwThide.Tag = intCompId;
                            lvwThide.SubItems.Add("");
                            lvwThide.SubItems.Add("");
                        }
                    }
                }
                lvwComputers.Sorting = SortOrder.Ascending;
                return dTable;
            }
            catch (Exception aex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(aex) + ": " + aex.Message + Environment.NewLine + aex.StackTrace, BRAddin.LogMessageType.MSG_Info, true);
                return dTable;
            }
            finally
            {
                lvwThide = null;
            }
        }
        /// <summary>
        /// Fills the list for the automatic or manual upload and stamps each row with "Requesting
        /// URL upload. Please wait...." and the current time. The check timer treats that text as
        /// pending and, for a single row, uses that time as the start of its time-out.
        /// </summary>
        public void fillComputers()
        {
            DataTable dTable = new DataTable();
            int intCompId = 0;
            string strCompName = null;
            int intConnStatus = 0;
            DateTime tmStamp; tmStamp = new DateTime();
            ListViewItem lvwThide = null;
            try
            {
                lvwComputers.Items.Clear();
                clsUploadScheduler iUploadComps = new clsUploadScheduler();
                if (!ManualUpload)
                {
                    dTable = iUploadComps.GetUploadComputers();
                }
                else
                {
                    for (int i = 0; i < _computerID.Count; i++)
                    {
                        if (i == 0)
                        {
                            // Copy keeps the schema and rows of the first ID's table so that rows
                            // for later IDs can be imported into it.
                            dTable = iUploadComps.GetUploadComputersByID(_computerID[i]).Copy();
                        }
                        else
                        {
                            DataRow dr = dTable.NewRow();
                            // Only the first row of each later ID's result is kept. An empty
                            // result throws here, which leaves the list empty, because it was
                            // cleared above and rows are added only after this loop.
                            dr = iUploadComps.GetUploadComputersByID(_computerID[i]).Rows[0];
                            dTable.ImportRow(dr);
                        }
                    }
                }
                
                // In manual mode with no IDs, dTable stays the empty table created above and no
                // rows are added.
                if (dTable.Rows.Count > 0)
                {
                    for (int i = 0; i < dTable.Rows.Count; i++)
                    {
                        intConnStatus = (dTable.Rows[i]["CONNECTION_STATUS"] == null || dTable.Rows[i]["CONNECTION_STATUS"] == DBNull.Value) ? 0 : Convert.ToInt32(dTable.Rows[i]["CONNECTION_STATUS"]);
                        
                        if (intConnStatus == 1)
                        {
                            intCompId = Convert.ToInt32(dTable.Rows[i]["COMPUTER_ID"]);
                            strCompName = dTable.Rows[i]["COMPUTER_NAME"].ToString();
                            tmStamp = DateTime.Now;
                            lvwThide = lvwComputers.Items.Add(strCompName, intConnStatus);
                            lvwThide.Tag = intCompId;
                            lvwThide.SubItems.Add("Requesting URL upload. Please wait....");
                            lvwThide.SubItems.Add(tmStamp.ToString());
                        }
                    }
                }
                lvwComputers.Sorting = SortOrder.Ascending;
            }
            catch (Exception aex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(aex) + ": " + aex.Message + Environment.NewLine + aex.StackTrace, BRAddin.LogMessageType.MSG_Info, true);
            }
            finally
            {
                lvwThide = null;
            }
        }
        /// <summary>
        /// Fills the list from the filter fields: m_intGroupId is expanded to its child groups,
        /// then intGroupType chooses a per-computer or a per-user query. Rows get an empty status,
        /// which the check timer counts as still pending.
        /// </summary>
        private void fillSelComputers(int intGroupType)
        {
            int intCompId = 0, intConnStatus = 0;
            string strCompName = null, strUploadStatus = "";
            ListViewItem lvwComps = null;
            string strComputerIds = "()", strString = "";
            DataTable dTable = new DataTable();
            try
            {
                lvwComputers.Items.Clear();
                clsUploadScheduler iUploadComps = new clsUploadScheduler();
                clsPCUser iPCUser = new clsPCUser();
                if (m_intGroupId != 0)
                { strString = strComputerIds.Insert(1, iPCUser.getChildGroups(Convert.ToString(m_intGroupId))); }
                // An empty child list, or no group at all, gives "", so no group restriction is
                // passed.
                if (strString == "()") { strString = ""; }
                if (intGroupType == 0)
                { dTable = iUploadComps.GetSelectedUploadComputers(0, m_intComputerId, m_strCompCondition, strString); }
                else
                { dTable = iUploadComps.GetUserSelectedUploadComputers(m_intUserId, m_strCompCondition, strString); }

                if (dTable.Rows.Count > 0)
                {
                    for (int i = 0; i < dTable.Rows.Count; i++)
                    {
                        if (dTable.Rows[i]["CONNECTION_STATUS"].Equals(DBNull.Value))
                        { intConnStatus = 0; }
                        else
                        { intConnStatus = Convert.ToInt32(dTable.Rows[i]["CONNECTION_STATUS"]); }
                        if (intConnStatus == 1)
                        {
                            // This query's columns are COMPUTERID and COMPUTERNAME, not the
                            // COMPUTER_ID and COMPUTER_NAME read by the other fill methods.
                            intCompId = Convert.ToInt32(dTable.Rows[i]["COMPUTERID"]);
                            strCompName = Convert.ToString(dTable.Rows[i]["COMPUTERNAME"]);
                            lvwComps = lvwComputers.Items.Add(strCompName, intConnStatus);
                            lvwComps.Tag = intCompId;
                            lvwComps.SubItems.Add(strUploadStatus);
                            lvwComps.SubItems.Add("");
                        }
                    }
                }
                lvwComputers.Sorting = SortOrder.Ascending;
            }
            catch (Exception aex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(aex) + ": " + aex.Message + Environment.NewLine + aex.StackTrace, BRAddin.LogMessageType.MSG_Info, true);
            }
            finally
            {
                lvwComps = null;
            }
        }
        /// <summary>
        /// A client's upload progress, handed on by the console: the computer's row shows the
        /// status and its time, so the check timer counts the row finished once it no longer
        /// says "Please wait".
        /// </summary>
        public void ShowUploadStatus(int intComputerID, string strStatus)
        {
            // Calls from other threads are posted to the UI thread with BeginInvoke and return at
            // once without waiting for the update.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<int, string>(ShowUploadStatus), intComputerID, strStatus);
                return;
            }
            // Every row whose Tag equals the ID is updated, so duplicate rows for one computer all
            // change together.
            foreach (ListViewItem item in lvwComputers.Items)
            {
                if (Convert.ToInt32(item.Tag) == intComputerID)
                {
                    item.SubItems[1].Text = strStatus;
                    item.SubItems[2].Text = DateTime.Now.ToString();
                }
            }
        }
        /// <summary>
        /// Write-only filters; they must be set before the form loads, because Load reads them once
        /// through getComputers.
        /// </summary>
        public int setGroupId { set { m_intGroupId = value; } }
        public int setComputerId { set { m_intComputerId = value; } }
        public int setUserId { set { m_intUserId = value; } }
        public string setRangeComputerId { set { m_strCompCondition = value; } }
        public string setRangeGroupId { set { m_strGrpCondition = value; } }
        private void frmUploadStatus_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Sends UCL and clears the open flag after the window has closed.
            string strMsg = Config.g_Chr + "GALTEREN" + Config.g_Chr + "UCL" + Config.g_Chr;
            BRAddin.SendMessageToConsole(strMsg);
            Config.isUploadWndOpen = false;
        }
        private void btnOK_MouseHover(object sender, EventArgs e)
        {
        }
        private void btnOK_MouseLeave(object sender, EventArgs e)
        {
            // The wait cursor is set when the pointer leaves OK, and the arrow when it enters.
            Cursor.Current = Cursors.WaitCursor;
        }
        private void btnOK_MouseEnter(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.Arrow;
        }
        private void btnRefresh_Click(object sender, EventArgs e)
        {
        } 
        /// <summary>
        /// Every close, whatever its reason, is turned into a minimize until uploads are done or OK
        /// reads Close. Only a permitted close sends UCL and clears Config.isUploadWndOpen.
        /// </summary>
        private void frmUploadStatus_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!isAllUploadCompleted && btnOK.Text != "&Close")
            {
                e.Cancel = true;
                WindowState = FormWindowState.Minimized;
                return;
            }            
            string strMsg = Config.g_Chr + "GALTEREN" + Config.g_Chr + "UCL" + Config.g_Chr;
            BRAddin.SendMessageToConsole(strMsg);
            Config.isUploadWndOpen = false;            
        }
        /// <summary>
        /// Runs every 2 seconds and does nothing once isAllUploadCompleted is true or the list is
        /// empty.
        /// </summary>
        private void tmrCheckStatus_Tick(object sender, EventArgs e)
        {
            int itemCount = lvwComputers.Items.Count;
            DateTime dtStart = DateTime.Now;
            DateTime dtEnd = DateTime.Now;
            string timeText = "";
            try
            {
                if (itemCount > 0 && !isAllUploadCompleted)
                {
                    int intUploadCompleCount = 0;
                    string strTimeLapse = "0";
                    // Minutes is only the minutes part of the elapsed time (0 to 59): after 31
                    // minutes it gives 31, but after 1 hour 5 minutes it gives 5.
                    strTimeLapse = (DateTime.Now - formStartTicks).Minutes.ToString().Trim();
                    if (strTimeLapse == string.Empty)
                    {
                        strTimeLapse = "0";
                    }

                    // A row counts as finished unless its status is empty or contains "Please
                    // wait". A "Please wait" status that also mentions another computer uploading
                    // counts as finished. Example: three rows with two finished gives a count of
                    // 2, not 3, so the window stays open.
                    foreach (ListViewItem item in lvwComputers.Items) //Complete upload either client uploaded or different client is uploading  
                    {
                        string sItem = item.SubItems[1].Text;
                        if (sItem.Contains("Please wait") || sItem.ToString() == string.Empty)
                        {
                            if (!(sItem.Contains("Upload is in progress with another computer")))
                            {
                                isAllUploadCompleted = false;
                                continue;   
                            }
                        }
                        intUploadCompleCount++;
                    }

                    // The label changes only on this path, not when the 30-minute limit or the
                    // single-row time-out completes the window.
                    if (intUploadCompleCount == itemCount)
                        label1.Text = "Data upload is completed.";
                    if (intUploadCompleCount == itemCount)
                    {
                        isAllUploadCompleted = true;
                        btnOK.Text = "&Close";                        
                    }
                    // More than 30 minutes makes the count equal the row total, so the final check
                    // below completes the window.
                    if ((Convert.ToInt64(strTimeLapse) > 30))
                    {
                        BRAddin.SendLogToConsole(String.Format("UPL: Upload Status window kept open for more than 30 mins, enable close button."), BRAddin.LogMessageType.MSG_Warning, true);
                        intUploadCompleCount = itemCount;
                    }

                    // A single row still requesting upload gets a time-out. The Trim() != null
                    // test is always true, so the empty-text branch below decides whether the
                    // clock has started.
                    if(lvwComputers.Items.Count == 1 && lvwComputers.Items[0].SubItems[1].Text.Contains("Requesting URL upload") && lvwComputers.Items[0].SubItems[2].Text.Trim() != null)
                    {
                        if (lvwComputers.Items[0].SubItems[2].Text.ToString() != string.Empty)
                        {
                            timeText = lvwComputers.Items[0].SubItems[2].Text.ToString();
                            dtStart = Convert.ToDateTime(timeText);
                            dtEnd = DateTime.Now;
                            TimeSpan span = dtEnd.Subtract(dtStart);
                            string TimeTaken = span.ToString();
                            // The TimeSpan text, for example "00:03:10.5", parses as a time of day
                            // with Minute 3. Since 3 exceeds 2, the row times out once three
                            // minutes have passed.
                            if (Convert.ToInt32(Convert.ToDateTime(TimeTaken).Minute.ToString()) > 2)
                            {
                                lvwComputers.Items[0].SubItems[1].Text = "Upload timed out. Please try later....";                              
                                // Forces both counts to the row total, so the final check
                                // completes the window.
                                intUploadCompleCount = itemCount = lvwComputers.Items.Count;
                            }
                        }
                        else if (lvwComputers.Items[0].SubItems[2].Text.ToString().Trim() == string.Empty)
                        {
                            // A row without a time gets one now, so its time-out is measured from
                            // this tick.
                            lvwComputers.Items[0].SubItems[2].Text = DateTime.Now.ToString(); 
                        }
                    }

                    if (intUploadCompleCount == itemCount)
                    {
                        isAllUploadCompleted = true;
                        btnOK.Text = "&Close";
                    } 
                }
            }
            catch (FormatException ex)
            {
                StackTrace st = new StackTrace(ex, true);
                st.GetFrame(0).GetFileLineNumber();

                BRAddin.SendLogToConsole("UPL: Format Exception :" + ex.Message + ";" + ex.StackTrace + ex.Source + "; Tmr: " + timeText.ToString() + ". " + dtEnd + "; Tick:" + formStartTicks.ToString(), BRAddin.LogMessageType.MSG_Info, true);
                // On any error the timer stops for good and OK becomes Close, which lets the user
                // close the window even though isAllUploadCompleted stays false.
                tmrCheckStatus.Stop();
                btnOK.Text = "&Close";
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole("UPL: Exception :" + ex.Message + ";" + ex.StackTrace + "; " + ex.Source, BRAddin.LogMessageType.MSG_Info, true);
                tmrCheckStatus.Stop();
                btnOK.Text = "&Close";
            }
        }
        /// <summary>
        /// Asks the console to stop uploads that are still pending and marks the window complete so
        /// that it can close.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            string IDS = "";
            int isTime = 0;
            bool isProcess = false;
            try
            {
                if (lvwComputers.Items.Count == 1)
                {
                    if (lvwComputers.Items[0].Text.Contains("Upload is in progress with another computer") || lvwComputers.Items[0].Text.Contains("Computer already in upload queue"))
                    {
                        btnOK.Text = "&Close";
                        isAllUploadCompleted = true;
                        return;
                    }
                }
                // A single row cannot be aborted; the user only gets a notice.
                if (lvwComputers.Items.Count == 1)
                {
                    MessageBox.Show("Aborting feature will work only if there are more than 1 computer in uploading queue.", "Belrerix", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                btnAbort.Text = "Aborting...";
                foreach (ListViewItem item in lvwComputers.Items)
                {
                    string sItem = item.SubItems[1].Text;
                    if (sItem.Contains("Please wait") || sItem.ToString() == string.Empty)
                    {
                        isProcess = true;
                    }
                }

                // The ABT message is sent only when at least one row is still pending (empty or
                // "Please wait"); it carries isTime and IDS after the tag.
                if(isProcess)
                {
                    string strMsg = Config.g_Chr + "GALTEREN" + Config.g_Chr + "ABT" + Config.g_Chr + isTime.ToString() + Config.g_Chr + IDS;
                    BRAddin.SendMessageToConsole(strMsg);
                }                
                
                foreach (ListViewItem item in lvwComputers.Items)
                {
                    // Rows still requesting or blank are relabelled. Their new text contains
                    // "Please wait", but the timer no longer counts rows because the flag below is
                    // set.
                    if (item.SubItems[1].Text.Contains("Requesting URL ") || item.SubItems[1].Text.Trim() == string.Empty)
                    {
                        item.SubItems[1].Text = "Aborting URL upload request. Please wait...";
                    }
                }
                isAllUploadCompleted = true;
                btnOK.Text = "&Close";
            }
            catch(Exception ex)
            {
                BRAddin.SendLogToConsole("UPL: Error on abort click." + ex.Message + "; " + ex.StackTrace + "; " + ex.Source, BRAddin.LogMessageType.MSG_Info, true);
            }
        }
        /// <summary>
        /// Runs every 35 seconds, starting from InitializeComponent, and repeats the UOP message
        /// that Load sends.
        /// </summary>
        private void tmrUploadWndStatus_Tick(object sender, EventArgs e)
        {
            string strMsg = Config.g_Chr + "GALTEREN" + Config.g_Chr + "UOP" + Config.g_Chr;
            BRAddin.SendMessageToConsole(strMsg);
        }
    }
}
