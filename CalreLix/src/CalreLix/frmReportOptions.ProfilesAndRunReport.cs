using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace CalreLix
{
    /// <summary>
    /// The report options' profile handling, the report list and the Run Report button.
    /// </summary>
    public partial class frmReportOptions : Form
    {
        /// <summary>
        /// The categories chosen in the category picker for the specific category report.
        /// </summary>
        public static ArrayList g_alCategoryLList = new ArrayList();

        /// <summary>
        /// The report type (Config.reportType) of each entry of cboReportTypes; 0 for the first
        /// entry and the group headings. Entries 2 (Sites Visited) and 14 (URL Categories) take
        /// their type from the selection radio buttons.
        /// </summary>
        private static readonly int[] g_intReportTypeOfEntry = { 0, 0, 2, 6, 5, 8, 12, 11, 14, 15, 16, 17, 20, 0, 9, 32, 30, 13, 0, 22, 23, 24, 0, 28, 27, 29 };

        public string ProfileName
        {
            get { return m_strProfileName; }
            set { m_strProfileName = value; }
        }

        public bool PcMode
        {
            get { return m_blnPCMode; }
            set { m_blnPCMode = value; }
        }

        public string SelectedList
        {
            get { return m_strSelected; }
            set { m_strSelected = value; }
        }

        /// <summary>
        /// Keeps Config.g_blnModePC in step with the PC radio button.
        /// </summary>
        private void SelectMode()
        {
            Config.g_blnModePC = optPC.Checked;
            if (cboProfiles.SelectedIndex != 0)
                m_blnIsEdited = true;
        }

        private bool IsHeading(int intIndex)
        {
            return intIndex > 0 && intIndex < g_intReportTypeOfEntry.Length && g_intReportTypeOfEntry[intIndex] == 0 && intIndex != 2 && intIndex != 14;
        }

        /// <summary>
        /// Binds the operator's profiles; with none the combo keeps its items.
        /// </summary>
        public void getProfileNames()
        {
            DataTable dtProfiles = null;
            clsProfile objclsProfile;
            try
            {
                objclsProfile = new clsProfile();
                dtProfiles = objclsProfile.GetAllProfileNames(BRAddin.intBROperatorId);
                if (dtProfiles != null && dtProfiles.Rows.Count != 0)
                {
                    cboProfiles.DataSource = dtProfiles;
                    cboProfiles.DisplayMember = "PROFILE_NAME";
                    cboProfiles.ValueMember = "PROFILE_ID";
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
        }

        /// <summary>
        /// Fills the form from a saved profile; profile 1 (the default) keeps the PCs/users the
        /// console selected.
        /// </summary>
        public void getProfileDetails(int intProfileID)
        {
            DataTable dtProfileDetails;
            string strTimeSpan;
            clsProfile objclsProfile;
            try
            {
                objclsProfile = new clsProfile();
                dtProfileDetails = objclsProfile.GetProfileDetails(intProfileID);
                if (dtProfileDetails != null)
                {
                    for (int i = 0; i < dtProfileDetails.Rows.Count; i++)
                    {
                        DataRow dr = dtProfileDetails.Rows[i];
                        int intEntry = Array.IndexOf(g_intReportTypeOfEntry, Convert.ToInt32(dr["REPORT_TYPE"]));
                        if (Convert.ToInt32(dr["REPORT_TYPE"]) == 3 || Convert.ToInt32(dr["REPORT_TYPE"]) == 4 || Convert.ToInt32(dr["REPORT_TYPE"]) == 7)
                            intEntry = 2;
                        cboReportTypes.SelectedIndex = intEntry < 0 ? 0 : intEntry;
                        if (Convert.ToInt32(dr["REPORT_MODE"]) == 0)
                            optPC.Checked = true;
                        else
                            optUser.Checked = true;
                        if (nudTopN.Enabled && Convert.ToInt32(dr["TOP_COUNT"]) >= nudTopN.Minimum && Convert.ToInt32(dr["TOP_COUNT"]) <= nudTopN.Maximum)
                            nudTopN.Value = Convert.ToInt32(dr["TOP_COUNT"]);
                        if (Convert.ToInt32(dr["SORT_BY"]) < cboSort.Items.Count)
                            cboSort.SelectedIndex = Convert.ToInt32(dr["SORT_BY"]);
                        if (Convert.ToInt32(dr["ORDER_TYPE"]) < cboOrder.Items.Count)
                            cboOrder.SelectedIndex = Convert.ToInt32(dr["ORDER_TYPE"]);
                        chkIdleTimeLimit.Checked = Convert.ToInt32(dr["IDLE_TIME_STATUS"]) == 1;
                        chkURLDisplayTime.Checked = Convert.ToInt32(dr["DISPLAY_IDLETIME_URLS"]) == 1;
                        txtIdleTime.Text = Convert.ToString(dr["IDLE_TIME"]);
                        chkOmitNoData.Checked = Convert.ToInt32(dr["OMIT_DATA"]) == 1;

                        int intPeriod = Convert.ToInt32(dr["REPORT_PERIOD"]);
                        if (intPeriod == (int)clsReportOptions.g_Period.ALL)
                            optAll.Checked = true;
                        else if (intPeriod == (int)clsReportOptions.g_Period.TODAY)
                            optToday.Checked = true;
                        else if (intPeriod == (int)clsReportOptions.g_Period.YESTERDAY)
                            optYestrerday.Checked = true;
                        else if (intPeriod == (int)clsReportOptions.g_Period.LASTNDAYS)
                        {
                            optNDays.Checked = true;
                            nmuDays.Value = Convert.ToInt32(dr["NDAYS"]);
                        }
                        else if (intPeriod == (int)clsReportOptions.g_Period.LASTMONTH)
                            optLastMonth.Checked = true;
                        else if (intPeriod == (int)clsReportOptions.g_Period.CUSTOM)
                        {
                            if (dr["START_DATE"].ToString() != "" & dr["END_DATE"].ToString() != "")
                            {
                                objclsCustomTime.dtStartDate = Convert.ToDateTime(dr["START_DATE"]);
                                objclsCustomTime.dtEndDate = Convert.ToDateTime(dr["END_DATE"]);
                            }
                            optCustRange.Checked = true;
                        }

                        // Seven 24-hour masks back to back, Sunday first, as setNewProfile joins them.
                        strTimeSpan = dr["TIME_SPAN"].ToString();
                        if (strTimeSpan.Length >= 168)
                        {
                            objclsCustomTime.objCustTime.Sunday = strTimeSpan.Substring(0, 24);
                            objclsCustomTime.objCustTime.Monday = strTimeSpan.Substring(24, 24);
                            objclsCustomTime.objCustTime.Tuesday = strTimeSpan.Substring(48, 24);
                            objclsCustomTime.objCustTime.Wednesday = strTimeSpan.Substring(72, 24);
                            objclsCustomTime.objCustTime.Thursday = strTimeSpan.Substring(96, 24);
                            objclsCustomTime.objCustTime.Friday = strTimeSpan.Substring(120, 24);
                            objclsCustomTime.objCustTime.Saturday = strTimeSpan.Substring(144, 24);
                        }
                        if (Convert.ToInt32(dr["SPECIFIC_URL_TYPE"]) == 1)
                            rbtnSelectURL_Blocked.Checked = true;
                        else
                            rbtnSelectURL_History.Checked = true;
                        if (Convert.ToInt32(dr["CATEGORY_TYPE"]) == 1)
                            rbtnBlockedCategory.Checked = true;
                        else
                            rbtnAllCategory.Checked = true;
                        cboOutput.SelectedIndex = dr["OUTPUT_FORMAT"].ToString() == "1" ? 1 : 0;
                    }
                }
                if (intProfileID != 1)
                    setPCUserDetails(intProfileID);
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
        }

        /// <summary>
        /// Loads the profile's PCs/users into the current mode's table: a group (object type 0)
        /// only while it still exists, a single PC or user (object type 1) always.
        /// </summary>
        private void setPCUserDetails(int intProfileId)
        {
            DataTable dtProfileDetails;
            DataTable dtPCUserDetails;
            Collection objCollection;
            puIDKey objKey;
            clsProfile objclsProfile = new clsProfile();
            int intType = Config.g_blnModePC ? 0 : 1;
            Hashtable hshTable = Config.g_blnModePC ? g_hshRepPC : g_hshRepUser;
            try
            {
                dtProfileDetails = objclsProfile.getGroupPCUser(intProfileId);
                if (dtProfileDetails == null)
                    return;
                hshTable.Clear();
                foreach (DataRow dr in dtProfileDetails.Rows)
                {
                    int intObjectId = Convert.ToInt32(dr["OBJECT_ID"]);
                    if (dr["OBJECT_TYPE"].ToString() == "0")
                    {
                        if (!objclsProfile.GroupExits(intObjectId, intType))
                            continue;
                        objKey = new puIDKey(intObjectId, objclsProfile.getObjectType(intObjectId, intType));
                    }
                    else
                    {
                        objKey = new puIDKey(intObjectId, 1);
                    }
                    objCollection = new Collection();
                    dtPCUserDetails = objclsProfile.getPCUserDetails(Convert.ToInt32(dr["PROFILE_OBJECT_ID"]));
                    foreach (DataRow drPCUser in dtPCUserDetails.Rows)
                    {
                        string strObject = drPCUser["OBJECT_ID"].ToString();
                        if (!objCollection.Contains(strObject))
                            objCollection.Add(strObject, strObject, null, null);
                    }
                    if (!hshTable.ContainsKey(objKey))
                        hshTable.Add(objKey, objCollection);
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
        }

        /// <summary>
        /// Saves the form as a new profile named ProfileName, with the PCs/users of the current
        /// mode. Returns the new ID, or 0 if nothing was saved.
        /// </summary>
        public int setNewProfile()
        {
            int intProfileID = 0;
            int intRepPeriod = (int)clsReportOptions.g_Period.ALL;
            string strFromDate = "";
            string strToDate = "";
            clsProfile objclsProfile;
            try
            {
                objclsProfile = new clsProfile();
                intProfileID = objclsProfile.InsertProfile(m_strProfileName, BRAddin.intBROperatorId);
                if (intProfileID == 0)
                    return 0;

                if (optToday.Checked)
                    intRepPeriod = (int)clsReportOptions.g_Period.TODAY;
                else if (optYestrerday.Checked)
                    intRepPeriod = (int)clsReportOptions.g_Period.YESTERDAY;
                else if (optNDays.Checked)
                    intRepPeriod = (int)clsReportOptions.g_Period.LASTNDAYS;
                else if (optLastMonth.Checked)
                    intRepPeriod = (int)clsReportOptions.g_Period.LASTMONTH;
                else if (optCustRange.Checked)
                {
                    intRepPeriod = (int)clsReportOptions.g_Period.CUSTOM;
                    strFromDate = objclsCustomTime.dtStartDate.ToString("yyyy-MM-dd HH:mm:ss");
                    strToDate = objclsCustomTime.dtEndDate.ToString("yyyy-MM-dd HH:mm:ss");
                }
                string strTimeSpan = objclsCustomTime.objCustTime.Sunday + objclsCustomTime.objCustTime.Monday + objclsCustomTime.objCustTime.Tuesday
                    + objclsCustomTime.objCustTime.Wednesday + objclsCustomTime.objCustTime.Thursday + objclsCustomTime.objCustTime.Friday
                    + objclsCustomTime.objCustTime.Saturday;

                objclsProfile.InsertProfileDetails(intProfileID, Config.cboSelectedIndex, Convert.ToInt32(nudTopN.Value), optPC.Checked ? 0 : 1,
                    cboSort.SelectedIndex, cboOrder.SelectedIndex, chkIdleTimeLimit.Checked ? 1 : 0, chkURLDisplayTime.Checked ? 1 : 0,
                    Convert.ToInt32(Conversion.Val(txtIdleTime.Text)), intRepPeriod, strFromDate, strToDate, strTimeSpan,
                    rbtnSelectURL_Blocked.Checked ? 1 : 0, chkOmitNoData.Checked ? 1 : 0, rbtnBlockedCategory.Checked ? 1 : 0,
                    Convert.ToInt32(nmuDays.Value), cboOutput.SelectedIndex == 1 ? 1 : 0);

                // Each key becomes a profile object (a group, or a single PC/user with type 1)
                // holding the PCs/users chosen under it.
                Hashtable hshTable = Config.g_blnModePC ? g_hshRepPC : g_hshRepUser;
                objclsProfile.deletePCUser(intProfileID);
                foreach (puIDKey objKey in hshTable.Keys)
                {
                    int intProfileObjectId = objclsProfile.setPCUser(intProfileID, objKey.ID, objKey.Type == 1 ? "1" : "0");
                    Collection objCollection = (Collection)hshTable[objKey];
                    for (int intValue = 1; intValue <= objCollection.Count; intValue++)
                        objclsProfile.setPCUserDetails(intProfileObjectId, Convert.ToInt32(objCollection[intValue]));
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
            }
            return intProfileID;
        }

        /// <summary>
        /// Runs the selected report for the chosen period and PCs/users; the output box picks the
        /// report viewer (0) or a CSV file (1).
        /// </summary>
        private void btnRunReport_Click(object sender, EventArgs e)
        {
            int intPeriod = 0;
            Hashtable hshRepOptions;
            DataTable dtDetails = new DataTable();
            string strSelCat = "";
            try
            {
                Cursor = Cursors.WaitCursor;
                func.getCultureInfo();
                if (Config.cboSelectedIndex == 0)
                {
                    MessageBox.Show("Please select a report.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (optAll.Checked)
                    intPeriod = (int)clsReportOptions.g_Period.ALL;
                else if (optToday.Checked)
                    intPeriod = (int)clsReportOptions.g_Period.TODAY;
                else if (optYestrerday.Checked)
                    intPeriod = (int)clsReportOptions.g_Period.YESTERDAY;
                else if (optNDays.Checked)
                    intPeriod = (int)clsReportOptions.g_Period.LASTNDAYS;
                else if (optLastMonth.Checked)
                    intPeriod = (int)clsReportOptions.g_Period.LASTMONTH;
                else if (optCustRange.Checked)
                    intPeriod = (int)clsReportOptions.g_Period.CUSTOM;

                hshRepOptions = Config.g_blnModePC ? g_hshRepPC : g_hshRepUser;

                foreach (object objCategory in g_alCategoryLList)
                    strSelCat = strSelCat == "" ? Convert.ToString(objCategory) : strSelCat + "," + Convert.ToString(objCategory);

                Config.isCSVFileFormat = cboOutput.SelectedIndex == 1;
                Config.g_ReportOptions.GenerateReport(hshRepOptions, Config.cboSelectedIndex, cboOrder.SelectedIndex, cboSort.SelectedIndex,
                    Convert.ToInt32(nudTopN.Value), chkIdleTimeLimit.Checked ? 1 : 0, chkURLDisplayTime.Checked ? 1 : 0,
                    Convert.ToInt32(Conversion.Val(txtIdleTime.Text)), ref dtDetails, objclsCustomTime, intPeriod, m_intProfileId,
                    chkOmitNoData.Checked ? 1 : 0, rbtnBlockedCategory.Checked ? 1 : 0, strSelCat, rbtnBlockedCategory.Checked ? 1 : 0);
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sets the report type of the chosen entry and the controls it uses; a heading selects
        /// nothing.
        /// </summary>
        private void cboReportTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            int intIndex = cboReportTypes.SelectedIndex;
            try
            {
                if (intIndex < 0)
                    return;
                btnRunReport.Enabled = intIndex != 0 && !IsHeading(intIndex);
                btnSaveAs.Enabled = btnRunReport.Enabled;
                pnlTopN.Visible = intIndex == 3 || intIndex == 4 || intIndex == 6 || intIndex == 15 || intIndex == 23;
                nudTopN.Enabled = pnlTopN.Visible;
                if (intIndex == 2)
                {
                    controlVisbibility(1);
                    rdb1.Checked = true;
                    rdb1CheckedChanged();
                }
                else if (intIndex == 14)
                {
                    controlVisbibility(1);
                    rdb2.Checked = true;
                    rdb2CheckedChanged();
                }
                else
                {
                    controlVisbibility(0);
                    Config.cboSelectedIndex = g_intReportTypeOfEntry[intIndex];
                    if (intIndex == 11)
                        Config.cboSelectedIndex = optPC.Checked ? 17 : 18;
                    // The application reports (the last group) read the application log.
                    Config.g_rptStatus = intIndex > 22 ? (int)Common.ReportStatus.APP_BETWEEN_DATE : (int)Common.ReportStatus.NO_REPORT_SELECTED;
                    // The hourly and weekly graphs are drawn for users only.
                    rdb_PCUser(intIndex == 9 || intIndex == 10 ? 0 : 1);
                }
                gbCategory.Visible = intIndex == 15 || intIndex == 16;
                linkLabel1.Visible = intIndex == 16;
                gbSpecificURLs.Visible = Config.cboSelectedIndex == 4 || Config.cboSelectedIndex == 27;
                if (cboProfiles.SelectedIndex != 0)
                    m_blnIsEdited = true;
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
        }

        /// <summary>
        /// Owner-draw handler: the group headings are bold, the reports regular.
        /// </summary>
        private void cboReportTypes_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;
            e.DrawBackground();
            bool blnHeading = e.Index == 1 || IsHeading(e.Index);
            using (Brush brush = new SolidBrush(e.ForeColor))
                e.Graphics.DrawString(cboReportTypes.Items[e.Index].ToString(), blnHeading ? myFontBold : myFont, brush, e.Bounds.X, e.Bounds.Y);
            e.DrawFocusRectangle();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            clsProfile objclsProfile;
            try
            {
                objclsProfile = new clsProfile();
                if (cboProfiles.SelectedValue == null || cboProfiles.SelectedIndex == 0)
                {
                    MessageBox.Show("Please select a profile to delete.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (MessageBox.Show("Are you sure you want to delete the selected profile?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    objclsProfile.DeleteProfile(Convert.ToInt32(cboProfiles.SelectedValue));
                    getProfileNames();
                    cboProfiles_SelectionChangeCommitted(sender, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
        }

        /// <summary>
        /// Renames the selected profile to the name typed in the profile dialog.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (cboProfiles.SelectedValue == null || cboProfiles.SelectedIndex == 0)
                    return;
                m_objProfile = new frmProfile();
                m_objProfile.Owner = this;
                m_strProfileName = cboProfiles.Text;
                if (m_objProfile.ShowDialog() == DialogResult.Yes)
                {
                    int intProfileId = Convert.ToInt32(cboProfiles.SelectedValue);
                    new clsProfile().EditProfile(intProfileId, m_strProfileName);
                    getProfileNames();
                    cboProfiles.SelectedValue = intProfileId;
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
            finally
            {
                m_objProfile = null;
            }
        }

        /// <summary>
        /// Index 0 is the default profile: it clears the tables and keeps the console's selection
        /// mode. Any other profile is loaded again from the database.
        /// </summary>
        private void cboProfiles_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                g_hshRepPC.Clear();
                g_hshRepUser.Clear();
                if (cboProfiles.SelectedIndex == 0)
                {
                    btnDelete.Enabled = false;
                    FillPCUserClass();
                }
                else
                {
                    ProcessProfileSavePermission();
                    pnlSelected.Visible = false;
                }
                optCustRange.Checked = false;
                if (cboProfiles.SelectedValue != null)
                {
                    m_intProfileId = Convert.ToInt32(cboProfiles.SelectedValue);
                    getProfileDetails(m_intProfileId);
                }
                if (cboProfiles.SelectedIndex == 0)
                {
                    Config.g_blnModePC = PcMode;
                    if (PcMode)
                        optPC.Checked = true;
                    else
                        optUser.Checked = true;
                }
                m_blnIsEdited = false;
                blnCheckPeriod = false;
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
        }

        private void cboProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProcessProfileSavePermission();
        }

        private void cboOrder_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cboProfiles.SelectedIndex != 0)
                m_blnIsEdited = true;
        }

        private void chkURLDisplayTime_CheckedChanged(object sender, EventArgs e)
        {
            if (cboProfiles.SelectedIndex != 0)
                m_blnIsEdited = true;
        }

        private void rbtnSelectURL_History_CheckedChanged(object sender, EventArgs e)
        {
            if (cboProfiles.SelectedIndex != 0)
                m_blnIsEdited = true;
        }

        private void rbtnSelectURL_Blocked_CheckedChanged(object sender, EventArgs e)
        {
            if (cboProfiles.SelectedIndex != 0)
                m_blnIsEdited = true;
        }

        private void rbtnAllCategory_CheckedChanged(object sender, EventArgs e)
        {
            if (cboProfiles.SelectedIndex != 0)
                m_blnIsEdited = true;
        }

        private void rbtnBlockedCategory_CheckedChanged(object sender, EventArgs e)
        {
            if (cboProfiles.SelectedIndex != 0)
                m_blnIsEdited = true;
        }

        private void gbSelectMode_Enter(object sender, EventArgs e)
        {
        }

        private void gbIdleTime_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the category picker on the current profile's categories.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Config.g_specificCategoryProfID = m_intProfileId;
                new frmSelectCategory().ShowDialog(this);
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
        }

        /// <summary>
        /// Grades the URLs and categories (productive, unproductive, neutral) that the employee
        /// productivity reports group by.
        /// </summary>
        private void lnkCustomCat_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new frmsetGrade().ShowDialog(this);
        }

        /// <summary>
        /// The link is hidden in the designer.
        /// </summary>
        private void lnkAdvancedReportOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// Edits the URLs (or applications) of the specific URL/application report of the profile.
        /// </summary>
        private void btnSelectUrls_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_intProfileId <= 1)
                {
                    MessageBox.Show("Please save the settings as a profile first, to keep its URLs.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                Config.g_ObjfrmSpecifiedUrls = new frmSpecifiedUrls(m_intProfileId);
                Config.g_ObjfrmSpecifiedUrls.ShowDialog(this);
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
            finally
            {
                Config.g_ObjfrmSpecifiedUrls = null;
            }
        }

        /// <summary>
        /// Asks the clients for their latest data and shows the upload status of the chosen PCs.
        /// </summary>
        private void btnLatestData_Click(object sender, EventArgs e)
        {
            try
            {
                Config.g_frmUploadStatus = new frmUploadStatus();
                if (BRAddin.intConsoleImageIndex == 3)
                    Config.g_frmUploadStatus.setComputerId = BRAddin.intConsoleObjectId;
                else if (BRAddin.intConsoleImageIndex == 4)
                    Config.g_frmUploadStatus.setUserId = BRAddin.intConsoleObjectId;
                else
                    Config.g_frmUploadStatus.setGroupId = BRAddin.intConsoleObjectId;
                Config.g_frmUploadStatus.intGroupType = BRAddin.intConsoleGroupType;
                Config.isUploadWndOpen = true;
                Config.g_frmUploadStatus.ShowDialog(this);
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
        }
    }
}
