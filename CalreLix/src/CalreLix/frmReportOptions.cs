/*
 * Drives the report options dialog: on load it fills the report list, gathers the PC or User ids
 * tied to the console's current selection into g_hshRepPC or g_hshRepUser, checks registration,
 * loads saved profiles and sets PC or User mode from the console group type. Those two hashtables,
 * keyed by puIDKey and holding Collections of id strings, are state shared across handlers: the
 * PC/User picker receives them, Save As checks them before creating a profile, and Cancel, Escape
 * and closing the form clear them. Save As may stop early and open a non-modal URL/application
 * message box instead of the profile dialog. The Custom button hands a clsCustomTime to the
 * advanced-time dialog and afterwards takes the dialog's objSelCustomTime back. The blnClose flag
 * decides whether closing tears down the global message boxes and the Config references.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using EvnoLor;
using Microsoft.VisualBasic;
using System.Drawing;
using CrystalDecisions.Windows.Forms;
using FileInfo = System.IO.FileInfo;
using CrystalDecisions.ReportSource;

namespace CalreLix
{
    public partial class frmReportOptions: System.Windows.Forms.Form
    {
        private string m_strProfileName = "";
        /// <summary>
        /// Profile id used when loading profile details, PC/User details and URL or application
        /// counts; it starts at 1 and is replaced on load by the profile combo's selected value
        /// when that value is not null.
        /// </summary>
        private int m_intProfileId = 1;
        private bool m_blnPCMode = true;
        private string m_strSelected = "";

        /// <summary>
        /// Custom date range for the advanced-time dialog; an end or start date equal to
        /// DateTime.MinValue is treated as not yet set when btnCustom_Click fills in defaults.
        /// </summary>
        clsCustomTime objclsCustomTime = new clsCustomTime();

        /// <summary>
        /// Gates the cleanup in btnCancel_Click's finally block and in FormClosed; btnCancel_Click
        /// sets it false only when the user chooses to keep editing, and its finally block sets it
        /// back to true afterwards.
        /// </summary>
        private bool blnClose = true;

        readonly Font myFont = new System.Drawing.Font("Tahoma", 8, FontStyle.Regular, GraphicsUnit.Point, 0);
        readonly Font myFontBold = new System.Drawing.Font("Tahoma", 8, FontStyle.Bold, GraphicsUnit.Point, 0);
        public frmReportOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Marks the profile as edited, but only while a profile other than the first combo entry
        /// is selected; btnCancel_Click reads that flag to decide whether to ask before discarding
        /// changes.
        /// </summary>
        private void chkURLDisplayTime_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                if ((cboProfiles.SelectedIndex != 0))
                    m_blnIsEdited = true;
            }
            catch (FormatException exp)
            {
                // Failures are logged with HRESULT, message and stack trace at error level and
                // then swallowed; every catch block below follows the same pattern.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, (int)BRAddin.LogFlag.LOG_ERROR);
            }
        }

        /// <summary>
        /// Maps the console tree image index to a group-type code: 0 gives PC, 1 gives operator,
        /// and 3 or 4 give user. Any other index, 2 included, falls through the switch and returns
        /// 0.
        /// </summary>
        private int getType(int intImageIndex)
        {
            int functionReturnValue = 0;
            try
            {
                switch (intImageIndex)
                {
                    case 0:
                        functionReturnValue = (int)BRAddin.GroupType.GROUP_IS_PC;
                        break;
                    case 1:
						functionReturnValue = (int)BRAddin.GroupType.GROUP_IS_OPERATOR;
                        break;
                    case 3:
						functionReturnValue = (int)BRAddin.GroupType.GROUP_IS_USER;
                        break;
                    case 4:
						functionReturnValue = (int)BRAddin.GroupType.GROUP_IS_USER;
                        break;
                }
            }
            catch (Exception exp)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, (int)BRAddin.LogFlag.LOG_ERROR);
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Collects the distinct PCUSER_ID values for the console's current object and stores them
        /// as one Collection under a puIDKey in the PC or User hashtable. The stored procedure it
        /// calls depends on the image index and on the operator's role.
        /// </summary>
        private void FillPCUserClass()
        {
            Collection pcUserCollection = null;
            int intType = 0;
            int intPCUserId = 0;
            objDB = new ExecuteQueries();
            System.Data.DataTable pcUserDataTable = new System.Data.DataTable();
            try
            {
                pcUserCollection = new Collection();
                int intMode;
                // Mode 0 when the console group type is 0, otherwise 1; the same value goes to the
                // stored procedures as @MODE and chooses the hashtable that receives the result.
                if (BRAddin.intConsoleGroupType == 0)
                    intMode = 0;
                else
                    intMode = 1;
                intType = getType(BRAddin.intConsoleImageIndex);
                // The key pairs the console object id with the group type from getType, so an
                // object at image index 3 and the same object at index 4 both produce a user-type
                // key.
                objpuIDKey = new puIDKey(Convert.ToInt32(BRAddin.intConsoleObjectId), intType);
				// Image indexes 3 and 4 are looked up directly by object id; 0 to 2 are looked up
				// as a group below.
				if (BRAddin.intConsoleImageIndex == 3 || BRAddin.intConsoleImageIndex == 4)
                {
                    objDB = new ExecuteQueries();
                    obviTor objParam = new obviTor();
                    objParam.InsertParam("@OBJECT_ID", Convert.ToString(BRAddin.intConsoleObjectId));
                    objParam.InsertParam("@MODE", Convert.ToString(intMode));
                    pcUserDataTable = objDB.SearchStoredProcedureDataTable("PCUSER_GET_ID", objParam);
                }
				//  Get associate PCs/Users
				else if (BRAddin.intConsoleImageIndex == 0 || BRAddin.intConsoleImageIndex == 1 || BRAddin.intConsoleImageIndex == 2)
                {
                    // An operator whose role value is 1 gets the operator-scoped procedure with
                    // @OPERATOR_ID added; with no operator id or any other role, the plain group
                    // lookup runs.
                    if (BRAddin.intBROperatorId != 0 & BRAddin.intBROperatorRole == 1)
                    {
                        objDB = new ExecuteQueries();
                        obviTor objParam = new obviTor();
                        objParam.InsertParam("@GROUP_ID", Convert.ToString(BRAddin.intConsoleObjectId));
                        objParam.InsertParam("@OPERATOR_ID", Convert.ToString(BRAddin.intBROperatorId));
                        objParam.InsertParam("@MODE", Convert.ToString(intMode));
                        pcUserDataTable = objDB.SearchStoredProcedureDataTable("PCUSER_GET_OPERATOR_GROUP_ID", objParam);
                    }
                    else
                    {
                        objDB = new ExecuteQueries();
                        obviTor objParam = new obviTor();
                        objParam.InsertParam("@GROUP_ID", Convert.ToString(BRAddin.intConsoleObjectId));
                        objParam.InsertParam("@MODE", Convert.ToString(intMode));
                        pcUserDataTable = objDB.SearchStoredProcedureDataTable("PCUSER_GROUP_GET_ID", objParam);
                    }
                }
                // For an image index outside 0 to 4 no query runs, so the table stays empty and an
                // empty Collection is still stored below.
                if ((pcUserDataTable != null))
                {
                    for (int countDatabase = 0; countDatabase < pcUserDataTable.Rows.Count; countDatabase++)
                    {
                        intPCUserId = Convert.ToInt32(pcUserDataTable.Rows[countDatabase]["PCUSER_ID"]);
                        // The id string serves as both item and key, so repeated rows collapse to
                        // one entry: rows 5, 5, 7 give the keys "5" and "7".
                        if (!pcUserCollection.Contains(intPCUserId.ToString()))
                            pcUserCollection.Add(intPCUserId.ToString(), intPCUserId.ToString(), null, null);
                    }
                }
                // Hashtable.Add throws ArgumentException when the key is already present; the
                // catch then logs it and the earlier entry stays.
                if (intMode == 0)
                    g_hshRepPC.Add(objpuIDKey, pcUserCollection);
                else
                    g_hshRepUser.Add(objpuIDKey, pcUserCollection);
            }
            catch (Exception exp)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, (int)BRAddin.LogFlag.LOG_ERROR);
            }
            finally
            {
                pcUserCollection = null;
                objDB = null; //destroy the database class objects
            }
        }

        /// <summary>
        /// Returns the scalar from REGISTRATION_GET_SOLUTION_EXIST for the given solution,
        /// converted to int. Any exception, including a conversion failure, is logged and leaves
        /// the result at 0. The caller compares the result with REGISTRATION_OK.
        /// </summary>
        private int RegistrationCheck(int intSolution)
        {
            objDB = new ExecuteQueries();
            int intDays = 0;
            try
            {
                objDB = new ExecuteQueries();
                obviTor objDataTable = new obviTor();
                objDataTable.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                intDays = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("REGISTRATION_GET_SOLUTION_EXIST", objDataTable));
            }
            catch (Exception exp)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, (int)BRAddin.LogFlag.LOG_ERROR);
            }
            finally
            {
                objDB = null;
            }
            return intDays;
        }

        /// <summary>
        /// Entries are added in display order, and each one's position is its combo index. Indented
        /// entries sit under the unindented heading above them, so inserting or moving an entry
        /// shifts the index of every entry after it.
        /// </summary>
        private void LoadReportItemsCombo()
        {
            try
            {
                cboReportTypes.Items.Add("Select a report");
                cboReportTypes.Items.Add("Websites Visited");
                cboReportTypes.Items.Add("     Sites Visited");
                cboReportTypes.Items.Add("     Top N Domains by Browsing Time");
                cboReportTypes.Items.Add("     Top N Domains by Hits");
                cboReportTypes.Items.Add("     Total Browsing Time");
                cboReportTypes.Items.Add("     Keywords Searched by Hits");
                cboReportTypes.Items.Add("     Keywords Searched by Time");
                cboReportTypes.Items.Add("     Employee Productivity");
                cboReportTypes.Items.Add("     Graph – Hourly Active Browsing Time");
                cboReportTypes.Items.Add("     Graph – Weekly Active Browsing Time");
                cboReportTypes.Items.Add("     Graph – Top 10 PCs by Active Browsing Time");
                cboReportTypes.Items.Add("     Graph – Top 10 Domains by Active Browsing Time");
                cboReportTypes.Items.Add("Categories Visited");
                cboReportTypes.Items.Add("     URL Categories Visited");
                cboReportTypes.Items.Add("     Top N Categories by Browsing Time");
                cboReportTypes.Items.Add("     Category Drill Down");
                cboReportTypes.Items.Add("     Social Media Activities");
                cboReportTypes.Items.Add("Bandwidth Usage");
                cboReportTypes.Items.Add("     Bandwidth Usage by URL");
                cboReportTypes.Items.Add("     Daily Bandwidth Usage");
                cboReportTypes.Items.Add("     Total Bandwidth Usage by (PCs/Users)");
                cboReportTypes.Items.Add("Application Usage");
                cboReportTypes.Items.Add("     Top N Applications by Active Time");
                cboReportTypes.Items.Add("     Specific Application(s) Usage");
                cboReportTypes.Items.Add("     Application Usage by Hour (with Graph)");

                // The sort list is cleared before it is filled, while the report list above is
                // appended to without clearing, so a second call would repeat the report entries.
                cboSort.Items.Clear();
                cboSort.Items.Add("URL");
                cboSort.Items.Add("Browsing Date");
                cboSort.Items.Add("Total Time");
                cboSort.Items.Add("Active Time");
            }
            catch (Exception exp)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, (int)BRAddin.LogFlag.LOG_ERROR);
            }
        }

		/// <summary>
		/// Setup runs in a fixed order: the report list and the PC/User tables are filled before
		/// profiles load, and the edited flag is reset only after all of the setup has run.
		/// </summary>
		private void frmReportOptions_Load(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Moves the form 25 pixels down from its designer position.
				Location = new System.Drawing.Point(Location.X, Location.Y + 25);
				controlVisbibility(1);
				rdb1.Checked = true;
				// Resets the shared report status so that no earlier report choice carries over
				// into this dialog.
				Config.g_rptStatus = (int)Common.ReportStatus.NO_REPORT_SELECTED;

                LoadReportItemsCombo();
                FillPCUserClass();
                chkOmitNoData.Checked = false;
                cboOutput.SelectedIndex = 0;

                // The blocked-URL option is enabled only when the registration check for URLALERT
                // returns REGISTRATION_OK; a failed check returns 0 and leaves the option
                // disabled.
                if (RegistrationCheck((int)BRAddin.enmSolutions.URLALERT) == (int)BRAddin.RegistrationStatus.REGISTRATION_OK)
                    rbtnSelectURL_Blocked.Enabled = true;
                else
                    rbtnSelectURL_Blocked.Enabled = false;

                btnCustom.Enabled = false;


				//Sqlpdb 56957 
				getProfileNames();

                // The first profile entry cannot be deleted, so Delete starts disabled when that
                // entry is selected.
                if (cboProfiles.SelectedIndex == 0)
                    btnDelete.Enabled = false;

                // When the profile combo has a selected value, its id becomes m_intProfileId and
                // that profile's details are loaded.
                if (cboProfiles.SelectedValue != null)
                {
                    m_intProfileId = Convert.ToInt32(cboProfiles.SelectedValue);
                    getProfileDetails(m_intProfileId);
                }

                // PC or User mode follows the console group type and is mirrored into
                // Config.g_blnModePC, which Save As reads; any other group type leaves both option
                // buttons as they were.
                if (BRAddin.intConsoleGroupType == (int)BRAddin.GroupType.GROUP_IS_PC)
                {
                    optPC.Checked = true;
                    optUser.Checked = false;
                    PcMode = true;
                    Config.g_blnModePC = true;
                }
                else if (BRAddin.intConsoleGroupType == (int)BRAddin.GroupType.GROUP_IS_USER)
                {
                    optPC.Checked = false;
                    optUser.Checked = true;
                    PcMode = false;
                    Config.g_blnModePC = false;
                }

                txtGroupName.Text = SelectedList;

				// Latest Data is disabled for operator owners.
				if (Config.g_intUserRole == (int)Common.Owner.OWNER_IS_OPERATOR)
					btnLatestData.Enabled = false;

                cboReportTypes.SelectedIndex = 0;
                // Clearing the edited flag after the setup above makes the form start out
                // unedited, so Cancel does not prompt right after opening.
                m_blnIsEdited = false;
                //Starts  here - For Access Control
                ProcessProfileSavePermission();
                //Ends here - For Access Control
            }
            catch (Exception exp)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, (int)BRAddin.LogFlag.LOG_ERROR);
            }
            finally
            {
                // Resizing runs in finally, so it still happens when an earlier load step throws.
                ResizeForm_Spcific_Urls(3);
            }
        }

        /// <summary>
        /// Sets Save As and Delete from the operator's role and the selected profile. Delete is
        /// enabled only when a profile other than the first is selected. For a partner with a
        /// non-empty permission string, a '0' at the REPORTER_PROFILE position disables both
        /// buttons. A partner with an empty permission string leaves both buttons unchanged.
        /// </summary>
        private void ProcessProfileSavePermission()
        {

            try
            {
                if (BRAddin.intBROperatorId != 0)
                {
                    if (BRAddin.intBROperatorRole == (int)BRAddin.Role.ROLE_IS_PARTNER)
                    {
                        if (BRAddin.strBRPermissions.Length > 0)
                        {
                            // The character at the permission's position is parsed as a number; a
                            // non-digit character or a string too short for that position throws,
                            // and the catch logs it and leaves the buttons as they were.
                            if (Convert.ToInt32(BRAddin.strBRPermissions[(int)BRAddin.Permission.REPORTER_PROFILE].ToString()) == 0)
                            {
                                btnSaveAs.Enabled = false;
                                btnDelete.Enabled = false;
                            }
                            else if (cboProfiles.SelectedIndex == 0)
                            {
                                btnDelete.Enabled = false;
                            }
                            else
                            {
                                btnDelete.Enabled = true;
                            }

                        }
                    }
                    else
                    {
                        if (cboProfiles.SelectedIndex == 0)
                        {
                            btnDelete.Enabled = false;
                        }
                        else
                        {
                            btnDelete.Enabled = true;
                        }
                    }
                }
                else if (cboProfiles.SelectedIndex == 0)
                {
                    btnDelete.Enabled = false;
                }
                else
                {
                    btnDelete.Enabled = true;
                }
            }
            catch (Exception exp)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, (int)BRAddin.LogFlag.LOG_ERROR);
            }
        }

        /// <summary>
        /// Prompts only when the profile was edited and a profile other than the first is selected.
        /// Yes clears both PC/User tables and closes with Cancel. No sets blnClose false, keeps the
        /// form open and returns focus to Cancel.
        /// </summary>
        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (m_blnIsEdited & cboProfiles.SelectedIndex != 0)
                {
                    System.Windows.Forms.DialogResult blnResult;
                    blnResult = MessageBox.Show("Do you want to exit without saving any changes?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (blnResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        blnClose = true;
                        g_hshRepPC.Clear();
                        g_hshRepUser.Clear();
                        DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        Close();
                    }
                    else
                    {
                        blnClose = false;
                        btnCancel.Focus();
                    }
                }
                else
                {
                    blnClose = true;
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    Close();
                }
            }
            catch (Exception exp)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, (int)BRAddin.LogFlag.LOG_ERROR);
            }
            finally
            {
                // Closes the shared message boxes only when the form is actually closing, then
                // sets blnClose back to true for the next close.
                if (blnClose)
                {
                    if ((Config.g_frmMessageBox != null))
                    {
                        Config.g_frmMessageBox.Close();
                        Config.g_frmMessageBox = null;
                    }
                    if ((Config.g_frmMsgBox_Specific != null))
                    {
                        Config.g_frmMsgBox_Specific.Close();
                        Config.g_frmMsgBox_Specific = null;
                    }
                }
                blnClose = true;
            }
        }

        private void frmReportOptions_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape goes through the Cancel button, so it gets the same unsaved-changes
                // prompt.
                if (e.KeyCode == Keys.Escape)
                {
                    btnCancel.PerformClick();
                }
            }
            catch (Exception exp)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, (int)BRAddin.LogFlag.LOG_ERROR);
            }
        }

        /// <summary>
        /// When blnClose is true, clears both PC/User tables, closes and releases the shared
        /// message boxes, resets the report status and drops the global reference to this form held
        /// in Config.
        /// </summary>
        private void frmReportOptions_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                if (blnClose)
                {
                    g_hshRepPC.Clear();
                    g_hshRepUser.Clear();
                    if ((Config.g_frmMessageBox != null))
                    {
                        Config.g_frmMessageBox.Close();
                        Config.g_frmMessageBox = null;
                    }

                    if ((Config.g_frmMsgBox_Specific != null))
                    {
                        Config.g_frmMsgBox_Specific.Close();
                        Config.g_frmMsgBox_Specific = null;
                    }

                    Config.g_rptStatus = (int)Common.ReportStatus.NO_REPORT_SELECTED;
                    Config.g_frmReportOptions = null;
                }
            }
            catch (Exception exp)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, (int)BRAddin.LogFlag.LOG_ERROR);
            }
        }

        /// <summary>
        /// Opens the PC/User picker modally for the current selection. When the new picker's PC
        /// table is empty, PC/User details for the current profile are set up first. The picker
        /// then receives this form's PC and User tables, with the add-in as owner.
        /// </summary>
        private void btnPCUser_Click(object sender, System.EventArgs e)
        {
            try
            {
                Config.g_ObjfrmPCUser = new frmPCUser();
                if (Config.g_ObjfrmPCUser.hshPCHashTable.Count == 0)
                {
                    setPCUserDetails(m_intProfileId);
                }
                Config.g_ObjfrmPCUser.hshPCHashTable = g_hshRepPC;
                Config.g_ObjfrmPCUser.hshUserHashTable = g_hshRepUser;
                Config.g_ObjfrmPCUser.g_intOwner = (int)Common.Owner.OWNER_IS_ADDIN;
                Config.g_ObjfrmPCUser.ShowDialog();
                BRAddin.SendLogToConsole("UTY: PC/User form is accessed in report form.", (int)BRAddin.LogFlag.LOG_INFORMATION);
            }
            catch (Exception exp)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, (int)BRAddin.LogFlag.LOG_ERROR);
            }
            finally
            {
                // The global picker reference is released even when showing the picker throws.
                Config.g_ObjfrmPCUser = null;
            }
        }

        /// <summary>
        /// Saves the current options as a new profile. It first checks the PC/User selection, then
        /// for some report indexes checks that the profile has URLs or applications, and finally
        /// shows the profile-name dialog. Any failed check shows a message and returns without
        /// saving.
        /// </summary>
        private void btnSaveAs_Click(System.Object sender, System.EventArgs e)
        {
            int intProfileId = 0;
            int intURLCount = 0;
            bool boolPCUSer = true;
            try
            {
                // For report indexes 2 to 32, the table for the current PC or User mode must not
                // be empty, and getPCUserCount must not report a single empty selection; either
                // case shows the same warning and returns.
                if (Config.cboSelectedIndex >= 2 & Config.cboSelectedIndex <= 32)  //Added to Save Report Profile for Partner based on Permission Access Report group
                {
                    //Starts here - For Access Control
                    if (Config.g_blnModePC)
                    {
                        if (g_hshRepPC.Count == 0)
                        {
                            boolPCUSer = false;
                        }
                        else if (getPCUserCount(g_hshRepPC))
                        {
                            MessageBox.Show("Please select at least one PC or User to save the profile.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    else
                    {
                        if (g_hshRepUser.Count == 0)
                        {
                            boolPCUSer = false;
                        }
                        else if (getPCUserCount(g_hshRepUser))
                        {
                            MessageBox.Show("Please select at least one PC or User to save the profile.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    if (!boolPCUSer)
                    {
                        MessageBox.Show("Please select at least one PC or User to save the profile.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    //Ends here - For Access Control
                }
                // For report indexes 4 and 27, the profile needs at least one entry: application
                // entries when the status is APP_BETWEEN_DATE, URL entries otherwise.
                if (Config.cboSelectedIndex == 4 || Config.cboSelectedIndex == 27) //Added for - CW 6.2 - URL Blocking Report
                {
                    clsProfile objProfile = new clsProfile();
                    if (Config.g_rptStatus == (int)Common.ReportStatus.APP_BETWEEN_DATE)
                    {
                        intURLCount = Convert.ToInt32(objProfile.GetProfileAppCount(m_intProfileId));
                    }
                    else
                    {
                        intURLCount = Convert.ToInt32(objProfile.GetProfileURLCount(m_intProfileId));
                    }
                    // With a count of zero or less, the general message box is closed and the
                    // specific message box opens non-modally with the profile id and the URL type,
                    // then Save As returns without saving.
                    if (intURLCount <= 0)
                    {
                        int intURLType = 0;
                        Config.g_frmMsgBox_Specific = new frmMsgBox_Specific();
                        if ((Config.g_frmMessageBox != null))
                        {
                            Config.g_frmMessageBox.Close();
                            Config.g_frmMessageBox = null;
                        }

                        // URL type 0 is history and 1 is blocked; it stays 0 when neither option
                        // is checked.
                        if (rbtnSelectURL_History.Checked)
                            intURLType = 0;
                        else if (rbtnSelectURL_Blocked.Checked)
                            intURLType = 1;

                        Config.g_frmMsgBox_Specific.m_intProfileId = m_intProfileId;
                        Config.g_frmMsgBox_Specific.m_intURLType = intURLType;
                        Config.g_frmMsgBox_Specific.Show();
                        return;
                    }
                }

                // The profile dialog opens modally; only a Yes result creates the profile, reloads
                // the profile names, selects the new id and clears the edited flag.
                if (m_objProfile == null)
                {
                    m_objProfile = new frmProfile();
                    m_objProfile.Owner = this;
                    System.Windows.Forms.DialogResult blnResult = m_objProfile.ShowDialog();
                    if (blnResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        intProfileId = setNewProfile();
                        getProfileNames();
                        // setNewProfile returning 0 leaves the reloaded combo selection as it is.
                        if (intProfileId != 0)
                        {
                            cboProfiles.SelectedValue = intProfileId;
                            if (cboProfiles.SelectedIndex != 0)
                                btnDelete.Enabled = true;
                        }
                        m_blnIsEdited = false;
                    }
                }
            }
            catch (FormatException exp)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, (int)BRAddin.LogFlag.LOG_ERROR);
            }
            finally
            {
                // Releasing m_objProfile here means the next Save As click always creates a fresh
                // profile dialog.
                m_objProfile = null;
            }
        }

        //Starts here - For Access Control
        public bool getPCUserCount(Hashtable g_hshRepPCUser)
        {
            // Returns true only when the table holds exactly one key and that key's Collection is
            // empty; zero keys, several keys, or a single non-empty Collection all return false.
            // For example, one key mapped to a Collection with 0 items gives true, and Save As
            // then warns that no PC or User is selected.
            bool boolPCUser = false;
            Collection objPCUserId = null;
            try
            {
                foreach (object objkey1 in g_hshRepPCUser.Keys)
                {
                    if (g_hshRepPCUser.Keys.Count == 1)
                    {
                        // A value that is not a Collection makes the cast throw; the catch logs it
                        // and false is returned.
                        objPCUserId = (Collection)g_hshRepPCUser[objkey1];
                        if (objPCUserId.Count != 0)
                            break;
                        boolPCUser = true;
                        break;
                    }

                }
            }
            catch (Exception exp)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, (int)BRAddin.LogFlag.LOG_ERROR);
            }
            finally
            {
                objPCUserId = null;
            }
            return boolPCUser;
        }
        //Ends here - For Access Control

        private void btnCustom_Click(System.Object sender, System.EventArgs e)
        {
            // Opens the advanced-time dialog only when no instance is already referenced in
            // Config. It first fills in default dates in objclsCustomTime, then takes back the
            // range the dialog holds.
            try
            {
                if (Config.g_objfrmAdvTime == null)
                {
                    Config.g_objfrmAdvTime = new frmAdvTime();
                    // For the by-day graph with no end date set, the range defaults to six days
                    // before now through now, a seven-day span.
                    if (Config.cboSelectedIndex == Convert.ToInt32(Config.reportType.Graph_BrowsingbyDay))
                    {
                        if (objclsCustomTime.dtEndDate == System.DateTime.MinValue)
                        {
                            objclsCustomTime.dtStartDate = System.DateTime.Now.AddDays(-6);
                            objclsCustomTime.dtEndDate = System.DateTime.Now;
                        }
                    }
                    else if (m_blnIsEdited)
                    {
                        // For an edited profile, an unset start date becomes now. The hourly graph
                        // has its end date cleared to MinValue, and other reports with no end date
                        // get one equal to the start date.
                        if (objclsCustomTime.dtStartDate == System.DateTime.MinValue)
                        {
                            objclsCustomTime.dtStartDate = System.DateTime.Now;
                        }
                        if (Config.cboSelectedIndex == Convert.ToInt32(Config.reportType.Graph_HourlyBrowsing))
                        {
                            objclsCustomTime.dtEndDate = System.DateTime.MinValue;
                        }
                        else
                        {
                            if (objclsCustomTime.dtEndDate == System.DateTime.MinValue)
                            {
                                objclsCustomTime.dtEndDate = objclsCustomTime.dtStartDate;
                            }
                        }
                    }
                    else
                        objclsCustomTime.dtEndDate = System.DateTime.Now;
                    Config.g_objfrmAdvTime.Owner = this;
                    Config.g_objfrmAdvTime.m_intReportType = Config.cboSelectedIndex;
                    Config.g_objfrmAdvTime.objSelCustomTime = objclsCustomTime;
                    Config.g_objfrmAdvTime.ShowDialog();
                    // SetTitles runs on the object held before the reassignment on the next line,
                    // which then takes the range object from the dialog.
                    objclsCustomTime.SetTitles((int)clsReportOptions.g_Period.CUSTOM, Config.cboSelectedIndex);
                    objclsCustomTime = Config.g_objfrmAdvTime.objSelCustomTime;
                }
            }
            catch (FormatException exp)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, (int)BRAddin.LogFlag.LOG_ERROR);
            }
            finally
            {
                // The Config reference is cleared even on failure, so the next click can open the
                // dialog again.
                Config.g_objfrmAdvTime = null;
            }
        }
    }
}
