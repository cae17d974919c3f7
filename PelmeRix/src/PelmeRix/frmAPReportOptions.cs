/*
 * Shows the device report options dialog. The user picks a report type, a reporting period, a PC
 * or user scope and an output, then runs the report or saves those choices as a named profile.
 * Load seeds the static PC and user tables from the object selected in the console, binds the
 * user's profiles, applies the first one, and then forces PC or User mode from the console group
 * type. Setting the report type resets the dependent controls and the layout, so each profile
 * value is applied after the type. Saving and loading share the same encodings (seven 24-character
 * day masks, a comma list of file-operation codes, and PC/user rows keyed by puIDKey), and
 * Config.g_blnModePC picks which static table is run, saved or reloaded.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using EvnoLor;

namespace PelmeRix
{
    /// <summary>
    /// Nearly every handler catches and logs its own exceptions instead of rethrowing. A failing
    /// step therefore leaves the controls as far as it got, and the dialog stays open. State is
    /// spread across the controls, the two static tables, objclsCustomTime and several Config
    /// globals, so the order in which handlers fire matters as much as the code inside them.
    /// </summary>
    public class frmAPReportOptions : Form
    {
        #region :  Variables / ENUM    :
        /// <summary>
        /// Only FillPCUserClass uses this helper. It creates a new instance for each stored
        /// procedure call and sets the field back to null in its finally block.
        /// </summary>
        private ExecuteQueries objDb;
        /// <summary>
        /// The group ID is read once at construction and passed to the tracking options dialog.
        /// Later changes to APAddin.intConsoleGroupId do not reach it.
        /// </summary>
        public int m_intGroupID = APAddin.intConsoleGroupId;
        /// <summary>
        /// This is set to true by the period handlers and through SetIsEdit. It is cleared at the
        /// end of Load, after a profile change and after a save. Only btnCustom_Click reads it, to
        /// decide whether missing custom dates are filled with now before the time dialog opens.
        /// </summary>
        private bool m_blnIsEdited;
        /// <summary>
        /// This flag is set by the fixed-period handlers and cleared by the custom-range handler
        /// and by a profile change.
        /// </summary>
        private bool blnCheckPeriod;
        /// <summary>
        /// This holds the custom start and end dates and the seven day masks. getProfileDetails
        /// writes into it, setNewProfile and btnRunReport read from it, and btnCustom_Click swaps
        /// it for the instance the time dialog hands back.
        /// </summary>
        private clsCustomTime objclsCustomTime = new clsCustomTime();
        /// <summary>
        /// This is the key of the console object, built by FillPCUserClass and used as its key in
        /// the static table. setPCUserDetails declares its own local of the same name and leaves
        /// this field alone.
        /// </summary>
        private puIDKey objpuIDKey;
        /// <summary>
        /// This is set only through ProfileName. setNewProfile passes it to InsertProfile, so it
        /// must hold the chosen name before setNewProfile runs.
        /// </summary>
        private string m_strProfileName = "";
        private bool m_blnIsLoadReport;
        /// <summary>
        /// This starts as true and is read through PcMode only when the system profile at index 0
        /// is chosen, to decide whether PC or User gets checked.
        /// </summary>
        private bool m_blnPCMode = true;
        private string m_strSelected = "";
        /// <summary>
        /// This is non-null only while the profile-name dialog opened by btnSaveAs_Click is
        /// showing. A second click during that time does nothing.
        /// </summary>
        private frmAPProfile m_objProfile;
        /// <summary>
        /// This is static, so all instances of the form share it. Keys are puIDKey values, and each
        /// value is a Microsoft.VisualBasic.Collection of member ID strings. It is cleared on
        /// Cancel, on close and when another profile is chosen.
        /// </summary>
        public static System.Collections.Hashtable g_hshRepPC = new System.Collections.Hashtable();
        /// <summary>
        /// This has the same key and value shape and the same clearing points as g_hshRepPC, but
        /// holds the user-mode selection. FillPCUserClass fills it whenever the console group type
        /// is not 0.
        /// </summary>
        public static System.Collections.Hashtable g_hshRepUser = new System.Collections.Hashtable();
        /// <summary>
        /// The starting value is 1, and getProfileDetails skips loading the PC/user list for this
        /// ID.
        /// </summary>
        private int m_intProfileId = 1;        
        /// <summary>
        /// This field is never assigned in this class, so it stays 0. The USB report type therefore
        /// always starts with the first sort item selected.
        /// </summary>
        int intSortIndex;
        /// <summary>
        /// This also stays 0, so the USB report type starts with order index 0, which btnRunReport
        /// reads as Descending.
        /// </summary>
        int intOrderByIndex;
        #endregion

        #region :  Controls    :
        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnRunReport;
        internal System.Windows.Forms.GroupBox gbReporting;
        internal System.Windows.Forms.RadioButton optYestrerday;
        internal System.Windows.Forms.Button btnCustom;
        internal System.Windows.Forms.RadioButton optCustRange;
        internal System.Windows.Forms.RadioButton optAll;
        internal System.Windows.Forms.RadioButton optLastMonth;
        internal System.Windows.Forms.RadioButton optToday;
        internal System.Windows.Forms.RadioButton optLastWeek;
        internal System.Windows.Forms.PictureBox picScheduler;
        internal System.Windows.Forms.Label lblHeader;
        internal System.Windows.Forms.GroupBox gbSelectMode;
        internal System.Windows.Forms.Panel pnlSelected;
        internal System.Windows.Forms.Label txtGroupName;
        internal System.Windows.Forms.Label lblGroup;
        internal System.Windows.Forms.Label lblMessage;
        internal System.Windows.Forms.RadioButton optPC;
        internal System.Windows.Forms.Button btnPCUser;
        internal System.Windows.Forms.RadioButton optUser;
        internal System.Windows.Forms.GroupBox gbReportType;
        internal System.Windows.Forms.Label lblReportTypes;
        internal System.Windows.Forms.ComboBox cboReportTypes;
        internal System.Windows.Forms.Label lblDomains;
        internal System.Windows.Forms.NumericUpDown nudTopN;
        internal System.Windows.Forms.Label lblNumberN;
        internal System.Windows.Forms.ComboBox cboSort;
        internal System.Windows.Forms.Label lblSort;
        internal System.Windows.Forms.Button btnDeleteDeviceHistory;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblName;
        internal System.Windows.Forms.TextBox txtGroup;
        internal System.Windows.Forms.GroupBox gbProfile;
        internal System.Windows.Forms.Button btnDelete;
        internal System.Windows.Forms.ComboBox cboProfiles;
        internal System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.LinkLabel lnkTrackingOptions;
        private System.Windows.Forms.GroupBox groupBox2;
        internal System.Windows.Forms.ComboBox cboOrderBy;
        internal System.Windows.Forms.Label lblOrderBy;
        private System.Windows.Forms.NumericUpDown nmuLastNDays;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox grpFileOperations;
        private System.Windows.Forms.CheckBox chkRenameNewFile;
        private System.Windows.Forms.CheckBox chkRenameOldFile;
        private System.Windows.Forms.CheckBox chkDeleted;
        private System.Windows.Forms.CheckBox chkCreated;
        internal System.Windows.Forms.RadioButton rdoIncludeOnly;
        internal System.Windows.Forms.RadioButton rdoAllFileOperations;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.GroupBox grpOutput;
        internal System.Windows.Forms.ComboBox cboOutput;
        #endregion

        /// <summary>
        /// The designer lays the form out for USB File Transfer History with the file operations
        /// shown. This constructor moves everything up into the compact layout. The 542 height
        /// marks this first layout for cboReportTypes_SelectedIndexChanged.
        /// </summary>
        public frmAPReportOptions()
        {
            // InitializeComponent has to run first, because it creates every control that the
            // following lines move and resize.
            InitializeComponent();
            // The file-operations group starts hidden. cboSort_SelectedIndexChanged shows it again
            // when the USB File Transfer History type is selected.
            grpFileOperations.Visible = false;
            grpFileOperations.SendToBack();
            // In the compact layout gbSelectMode takes the spot at y 298 that the designer gave
            // the hidden file-operations group. It is brought to the front so it is drawn over
            // that group.
            this.gbSelectMode.BringToFront();
            this.gbSelectMode.Location = new Point(8, 298);
            this.gbReporting.Location = new Point(8, 386);
            this.btnDeleteDeviceHistory.Location = new Point(8, 479);
            this.btnSaveAs.Location = new Point(260, 479);
            this.btnRunReport.Location = new Point(353, 479);
            this.btnCancel.Location = new Point(446, 479);
            this.Size = new Size(555, 542);
        }

        /// <summary>
        /// Keeps Config.g_blnModePC in step with the PC radio button. Running, saving and profile
        /// loading all pick the PC or user table from that flag.
        /// </summary>
        private void SelectMode()
        {
            try
            {
                if (this.optPC.Checked)
                {
                    Config.g_blnModePC = true;
                }
                else
                {
                    Config.g_blnModePC = false;
                }
            }
            catch (Exception ex)
            {
                // Every log call in this form passes the exception's HRESULT, message and stack
                // trace, with level 0.
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
        }

        /// <summary>
        /// Maps a console tree image index to the type used in puIDKey: 0 (domain/global) gives 0,
        /// 1 (OU) gives 2, and 3 (PC) and 4 (user) give 1. Index 2 and any unknown index return 0.
        /// </summary>
        private int getType(int intImageIndex)
        {
            var functionReturnValue = 0;
            try
            {
                switch (intImageIndex)
                {
                    case 0:
                        // Domain/Global
                        functionReturnValue = 0;
                        break;
                    case 1:
                        // OU
                        functionReturnValue = 2;
                        break;
                    case 3:
                        // PC
                        functionReturnValue = 1;
                        break;
                    case 4:
                        // User
                        functionReturnValue = 1;
                        break;
                }
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Seeds the static PC or user table from the object selected in the console. The object's
        /// ID and type form the key. The value is a Collection of PCUSER_ID strings, each keyed by
        /// itself. Which table gets filled depends on the console group type, not on the radio
        /// buttons.
        /// </summary>
        private void FillPCUserClass()
        {
            Collection ColPCIDs = null;
            int intImageIndex;
            var intType = 0;
            DataTable ds = new DataTable();
            // Despite its prefix, this holds the parsed integer ID of each returned row, not a
            // string.
            var strPCUserID = 0;
            objDb = new ExecuteQueries();
            try
            {
                clsPCUser_AP objclsPCUser_AP = new clsPCUser_AP();
                ColPCIDs = new Collection();

                // This index is the MODE passed to the stored procedures (0 for domain/global, 1
                // otherwise) and also picks the table below. It is separate from
                // APAddin.intConsoleImageIndex.
                if (APAddin.intConsoleGroupType == 0)
                {
                    intImageIndex = 0;  //Domain/Global
                }
                else
                {
                    intImageIndex = 1; //OU / Container 
                }

                // Worked example: a PC selected in the console has image index 3 and gets type 1,
                // while an OU has image index 1 and gets type 2. getGroupCollection and
                // getPCCollection later split keys by this type when a profile is saved.
                intType = getType(APAddin.intConsoleImageIndex);
                // The console object's ID and type become the single key this method adds. Its
                // collection holds every member ID that the stored procedure returns for that
                // object.
                objpuIDKey = new puIDKey(Convert.ToInt32(APAddin.intConsoleObjectId), intType);

                // Image indexes 3 and 4 are a single PC or user, and 0–2 are containers. Any other
                // index runs no query, and an empty collection is added.
                if (APAddin.intConsoleImageIndex == 3 | APAddin.intConsoleImageIndex == 4)//PC / User
                {
                    objDb = new ExecuteQueries();
                    obviTor InputData = new obviTor();
                    InputData.InsertParam("@OBJECT_ID", Convert.ToString(APAddin.intConsoleObjectId));
                    InputData.InsertParam("@MODE", Convert.ToString(intImageIndex));
                    // Both parameters are sent as strings. For a single PC or user, MODE tells the
                    // procedure whether the object is looked up in domain/global or container
                    // terms.
                    ds = objDb.SearchStoredProcedureDataTable("PCUSER_GET_ID_AP",InputData);
                }
                else if (APAddin.intConsoleImageIndex == 0 | APAddin.intConsoleImageIndex == 1 | APAddin.intConsoleImageIndex == 2)
                {
                    // Operators with role 1 get their members through the operator procedure,
                    // which also receives their operator ID. Everyone else gets the whole group.
                    if (APAddin.intAPOperatorId != 0 && APAddin.intAPOperatorRole == 1) // For Operators
                    {
                        objDb = new ExecuteQueries();
                        obviTor InputData = new obviTor();
                        InputData.InsertParam("@GROUP_ID",Convert.ToString(APAddin.intConsoleObjectId));
                        InputData.InsertParam("@OPERATOR_ID",Convert.ToString(APAddin.intAPOperatorId));
                        InputData.InsertParam("@MODE",Convert.ToString(intImageIndex));
                        
                        ds = objDb.SearchStoredProcedureDataTable("PCUSER_GET_OPERATOR_GROUP_ID_AP", InputData);
                    }
                    else // For Admin     // Domain/Global &  OU / Container 
                    {
                        objDb = new ExecuteQueries();
                        obviTor InputData = new obviTor();
                        InputData.InsertParam("@GROUP_ID",Convert.ToString(APAddin.intConsoleObjectId));
                        InputData.InsertParam("@MODE",Convert.ToString(intImageIndex));
                        
                        ds = objDb.SearchStoredProcedureDataTable("PCUSER_GROUP_GET_ID_AP", InputData);
                    }
                }

                // A null table leaves the collection empty. It is still added below, so the
                // console object is always present as a key, even with no members.
                if (ds != null)
                {
                    for (int i = 0; i < ds.Rows.Count; i++)
                    {
                        // PCUSER_ID is read as text and parsed. A non-numeric or null value
                        // throws, and the catch ends the method before anything is added to either
                        // table.
                        strPCUserID = Convert.ToInt32(ds.Rows[i]["PCUSER_ID"].ToString());
                        // IDs returned twice are skipped, because Collection.Add throws on a
                        // duplicate key.
                        if ((!ColPCIDs.Contains(strPCUserID.ToString())))
                        {
                            ColPCIDs.Add(strPCUserID.ToString(), strPCUserID.ToString(), null, null);
                        }
                    }
                }

                // intImageIndex is 0 only when the console group type is 0. For example, an OU
                // selected under group type 1 lands in g_hshRepUser, whatever the PC/User radio
                // buttons show.
                if (intImageIndex == 0) // PCs
                {
                    // Hashtable.Add throws if the key is already present. The static tables are
                    // shared by every instance of the form and are emptied on Cancel, on close and
                    // on a profile change.
                    g_hshRepPC.Add(objpuIDKey, ColPCIDs);
                }
                else // Users
                {
                    g_hshRepUser.Add(objpuIDKey, ColPCIDs);
                }

            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
            finally
            {
                // Only the local references are cleared. The collection just added stays in the
                // static table.
                objDb = null;
                obviTor InputData = null;
                ColPCIDs = null;
            }
        }

        /// <summary>
        /// Both static tables are emptied before closing so the next instance starts without this
        /// selection. FormClosed empties them again.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                g_hshRepPC.Clear();
                g_hshRepUser.Clear();
                // DialogResult is set before Close, so a caller that opened the form with
                // ShowDialog receives Cancel.
                this.DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
        }

        /// <summary>
        /// The profile list is bound only when the user has at least one profile. With none, the
        /// combo keeps its previous items. Assigning DataSource raises SelectedIndexChanged during
        /// binding.
        /// </summary>
        public void getProfileNames()
        {
            DataTable dtProfiles = null;
            clsAPProfile objclsAPProfile;
            try
            {
                dtProfiles = new DataTable();
                objclsAPProfile = new clsAPProfile();
                // Profiles are fetched for Config.g_intUserID. The first row bound becomes index
                // 0, which Load, ProcessProfileSavePermission and the profile-change handler treat
                // as the undeletable system profile.
                dtProfiles = objclsAPProfile.GetAllProfileNames(Config.g_intUserID);

                if (dtProfiles != null && dtProfiles.Rows.Count != 0)
                {
                    cboProfiles.DataSource = dtProfiles;
                    cboProfiles.DisplayMember = "PROFILE_NAME";
                    // After ValueMember is set, SelectedValue returns PROFILE_ID. Load,
                    // btnDelete_Click and the profile-change handler convert it to int.
                    cboProfiles.ValueMember = "PROFILE_ID";
                }
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
            finally
            {
                dtProfiles = null;
                objclsAPProfile = null;
            }
        }

        /// <summary>
        /// Fills the form from a saved profile. If more than one row is returned, the last row's
        /// values stay.
        /// </summary>
        public void getProfileDetails(int intProfileID)
        {
            var dtProfileDetails = new DataTable();
            var strTimeSpan = "";
            clsAPProfile objclsAPProfile;
            
            try
            {
                objclsAPProfile = new clsAPProfile();
                // With zero rows no control changes. setPCUserDetails still runs for any ID other
                // than 1 and rebuilds the current mode's table.
                dtProfileDetails = objclsAPProfile.GetProfileDetails(intProfileID);

                if (dtProfileDetails != null)
                {
                    for (int i = 0; i < dtProfileDetails.Rows.Count; i++)
                    {
                        // Setting the report type first raises
                        // cboReportTypes_SelectedIndexChanged, which resets the period, sort and
                        // file-operation controls. Every value below is applied after that reset
                        // so that the reset does not overwrite it.
                        cboReportTypes.SelectedIndex = Convert.ToInt32(dtProfileDetails.Rows[i]["REPORT_TYPE"].ToString());

                        // TOP_COUNT is applied after the type reset, which sets 10 for Top N.
                        // NumericUpDown throws on values outside nudTopN's 0 to 1000 range, and
                        // that ends the loading of this row.
                        nudTopN.Value = Convert.ToInt32(dtProfileDetails.Rows[i]["TOP_COUNT"].ToString());

                        // REPORT_MODE 0 checks PC and any other number checks User. The radio
                        // handlers then update Config.g_blnModePC through SelectMode, and
                        // setPCUserDetails reads that flag further down, so this step must come
                        // first.
                        if ((Convert.ToInt32(dtProfileDetails.Rows[i]["REPORT_MODE"].ToString()) == 0))
                        {
                            optPC.Checked = true;
                        }
                        else
                        {
                            optUser.Checked = true;
                        }
                        // SORT_BY reaches cboSort here. It is set again in the block below, and
                        // for the USB type that block can replace it with the value decoded from
                        // ORDER_TYPE.
                        cboSort.SelectedIndex = Convert.ToInt32(dtProfileDetails.Rows[i]["SORT_BY"].ToString());
                        // This resets the count to the default of 7, so only a last-N-days profile
                        // shows its own count.
                        this.nmuLastNDays.Value = 7;
                        // The first test uses Convert.ToInt32, which throws on non-numeric text.
                        // The later tests use Conversion.Val, which returns 0 instead.
                        if ((Convert.ToInt32(dtProfileDetails.Rows[i]["REPORT_PERIOD"].ToString()) == Convert.ToInt32(clsAPReportOptions.g_Period.ALL)))
                        {
                            this.optAll.Checked = true;
                        }
                        else if (Conversion.Val(dtProfileDetails.Rows[i]["REPORT_PERIOD"].ToString()) == Convert.ToInt32(clsAPReportOptions.g_Period.TODAY))
                        {
                            this.optToday.Checked = true;
                        }
                        else if (Conversion.Val(dtProfileDetails.Rows[i]["REPORT_PERIOD"].ToString()) == Convert.ToInt32(clsAPReportOptions.g_Period.YESTERDAY))
                        {
                            this.optYestrerday.Checked = true;
                        }
                        else if (Conversion.Val(dtProfileDetails.Rows[i]["REPORT_PERIOD"].ToString()) == Convert.ToInt32(clsAPReportOptions.g_Period.LASTNDAYS))
                        {
                            this.optLastWeek.Checked = true;
                            // NDAYS must lie within 1 to 500, the range of nmuLastNDays. Any other
                            // value throws, the catch logs it, and the rest of the row is skipped.
                            this.nmuLastNDays.Value = Convert.ToInt32(dtProfileDetails.Rows[i]["NDAYS"].ToString());
                        }
                        else if (Conversion.Val(dtProfileDetails.Rows[i]["REPORT_PERIOD"].ToString()) == Convert.ToInt32(clsAPReportOptions.g_Period.LASTMONTH))
                        {
                            this.optLastMonth.Checked = true;
                        }
                        else if (Conversion.Val(dtProfileDetails.Rows[i]["REPORT_PERIOD"].ToString()) == Convert.ToInt32(clsAPReportOptions.g_Period.CUSTOM))
                        {
                            // Both dates must be present. Otherwise the custom dates already held
                            // in objclsCustomTime are kept.
                            if (dtProfileDetails.Rows[i]["START_DATE"].ToString() != "" & dtProfileDetails.Rows[i]["END_DATE"].ToString() != "")
                            {
                                // Convert.ToDateTime parses with the current thread culture. Text
                                // it cannot read throws FormatException, which the matching catch
                                // below logs, and loading stops at that point.
                                objclsCustomTime.dtStartDate = Convert.ToDateTime(Strings.Format(dtProfileDetails.Rows[i]["START_DATE"], Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()));
                                objclsCustomTime.dtEndDate = Convert.ToDateTime(Strings.Format(dtProfileDetails.Rows[i]["END_DATE"], Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()));
                            }
                            // Checking custom range raises optCustRange_CheckedChanged. That
                            // handler fills any date still at DateTime.MinValue with now and
                            // enables the custom button.
                            this.optCustRange.Checked = true;


                        }

                        // An empty FILE_OPERATIONS leaves the file-operation controls as the
                        // report-type reset set them.
                        if (string.IsNullOrEmpty(dtProfileDetails.Rows[i]["FILE_OPERATIONS"].ToString().Trim()))
                        {
                            //No file operation operator so do nothing.
                        }
                        else
                        {
                            if (dtProfileDetails.Rows[i]["FILE_OPERATIONS"].ToString() == "ALL")
                            {
                                this.rdoAllFileOperations.Checked = true;
                                this.rdoIncludeOnly.Checked = false;

                            }
                            else
                            {
                                this.rdoIncludeOnly.Checked = true;
                                this.rdoAllFileOperations.Checked = false;

                                //Make them all unchecked and only check what is returned.
                                this.chkCreated.Checked = this.chkDeleted.Checked = this.chkRenameNewFile.Checked = this.chkRenameOldFile.Checked = false;
                                // All four boxes are cleared just above, so only the codes listed
                                // in the row end up checked.
                                var arrOperationOperators = new string[4];
                                // A token that contains none of the four codes, for example " 2 ",
                                // matches no branch and checks no box.
                                arrOperationOperators = dtProfileDetails.Rows[i]["FILE_OPERATIONS"].ToString().Split(",".ToCharArray());
                                for (var intOperator = 0; intOperator < arrOperationOperators.Length; intOperator++)
                                {
                                    // Tokens keep the spaces written by setNewProfile, so a saved
                                    // " 0 , 1 , 4 " splits into " 0 ", " 1 " and " 4 ". That is
                                    // why Contains is used instead of equality. The codes are 0
                                    // Created, 1 Deleted, 3 Renamed old and 4 Renamed new, and for
                                    // each token the first code that matches wins.
                                    if (arrOperationOperators[intOperator].Contains("0"))
                                    {
                                        this.chkCreated.Checked = true;
                                    }
                                    else if (arrOperationOperators[intOperator].Contains("1"))
                                    {
                                        this.chkDeleted.Checked = true;
                                    }
                                    else if (arrOperationOperators[intOperator].Contains("3"))
                                    {
                                        this.chkRenameOldFile.Checked = true;
                                    }
                                    else if (arrOperationOperators[intOperator].Contains("4"))
                                    {
                                        this.chkRenameNewFile.Checked = true;
                                    }
                                }
                            }

                        }

                        strTimeSpan = dtProfileDetails.Rows[i]["TIME_SPAN"].ToString();
                        // TIME_SPAN holds seven 24-character day masks back to back, Sunday first,
                        // in the order setNewProfile joins them. The value must be at least 168
                        // characters long (7 × 24). A shorter one throws, the catch below logs it,
                        // and the remaining settings of this row are not applied.
                        objclsCustomTime.objCustTime.Sunday = strTimeSpan.Substring(0, 24);
                        objclsCustomTime.objCustTime.Monday = strTimeSpan.Substring(24, 24);
                        objclsCustomTime.objCustTime.Tuesday = strTimeSpan.Substring(48, 24);
                        objclsCustomTime.objCustTime.Wednesday = strTimeSpan.Substring(72, 24);
                        objclsCustomTime.objCustTime.Thursday = strTimeSpan.Substring(96, 24);
                        objclsCustomTime.objCustTime.Friday = strTimeSpan.Substring(120, 24);
                        objclsCustomTime.objCustTime.Saturday = strTimeSpan.Substring(144, 24);

                        // For USB File Transfer History the columns are read crosswise compared
                        // with the other types: SORT_BY feeds the order box and ORDER_TYPE feeds
                        // the sort box. The Enabled checks depend on the type handler, raised
                        // above, having set up both boxes for this type.
                        if (cboReportTypes.SelectedIndex == 0)
                        {
                            if (cboOrderBy.Enabled)
                            {
                                var intSortedValue = Convert.ToInt32(dtProfileDetails.Rows[i]["SORT_BY"].ToString());
                                // Worked example: a SORT_BY of 3 is capped to 1 and selects
                                // Ascending, while 0 selects Descending.
                                cboOrderBy.SelectedIndex = intSortedValue > 1 ? 1 : intSortedValue;
                            }

                            if (cboSort.Enabled)
                            {
                                var strSortOrer = dtProfileDetails.Rows[i]["ORDER_TYPE"].ToString().Split(',')[0];
                                // Only the first comma-separated code of ORDER_TYPE is read, using
                                // the same table btnRunReport uses to build the codes. "0" or "8"
                                // gives index 0, "14" gives 1, "11" gives 2 and anything else
                                // gives 3. For example, "11, 14" reads as "11" and selects index 2
                                // (File Operation).
                                cboSort.SelectedIndex = strSortOrer == "0" || strSortOrer == "8" ? 0 :
                                                        strSortOrer == "14" ? 1 : strSortOrer == "11" ? 2 : 3;
                            }
                        }
                        else
                        {
                            if (cboOrderBy.Enabled)
                            {
                                // Here ORDER_TYPE must be a plain integer. A USB-style code list
                                // such as "11, 14" throws FormatException and stops loading at
                                // this row.
                                cboOrderBy.SelectedIndex = Convert.ToInt32(dtProfileDetails.Rows[i]["ORDER_TYPE"].ToString());
                            }

                            if (cboSort.Enabled)
                            {
                                cboSort.SelectedIndex = Convert.ToInt32(dtProfileDetails.Rows[i]["SORT_BY"].ToString());
                            }
                        }

                        //Select CSV output if the profile was saved with it.
                        this.cboOutput.SelectedIndex = (dtProfileDetails.Rows[i]["OUTPUT_FORMAT"].ToString() == "1") ? 1 : 0;
                    }
                }
               
                // For profile ID 1 the stored PC/user list is not loaded, so the selection built
                // by FillPCUserClass stays in the tables.
                if (intProfileID != 1)
                {
                    setPCUserDetails(intProfileID);
                }
                
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
            finally
            {
                objclsAPProfile = null;
            }
        }

        /// <summary>
        /// Rebuilds the current mode's static table from the PC/user rows stored with a profile.
        /// Each row gives an OBJECT_ID, used for the key, and a PROFILE_OBJECT_ID, whose member IDs
        /// getPCUserDetails returns and which are gathered into a new 1-based Collection.
        /// OBJECT_TYPE "0" is restored only while the group still exists. Types "1" and "2" are
        /// restored with key type 1, and any other type is ignored. Duplicate keys or member IDs
        /// throw and end the rebuild partway through.
        /// </summary>
        private void setPCUserDetails(int intProfileId)
        {
            DataTable dtProfileDetails = null;
            DataTable dtPCUserDetails = null;
            int intType = 0;
            Collection Objcollection = null;
            string objDevices = "";
            string strObjectDevice = "";
            int intPCUserId = 0;
            puIDKey objpuIDKey;
            clsAPProfile objclsAPProfile;

            try
            {
                objclsAPProfile = new clsAPProfile();
                // A null result leaves both tables as they were. Any selection seeded earlier or
                // left by the caller then stays in force.
                dtProfileDetails = objclsAPProfile.GetGroupPCUser(System.Convert.ToInt32(intProfileId));

                if (dtProfileDetails != null)
                {
                    // Only the current mode's table is cleared and refilled. The other table keeps
                    // its content.
                    if (Config.g_blnModePC)
                    {
                        g_hshRepPC.Clear();
                        // intType starts as 0 in PC mode and 1 in user mode. For group rows it is
                        // passed to GroupExits and getObjectType, so the group is looked up in the
                        // tree of the active mode.
                        intType = 0;
                    }
                    else
                    {
                        g_hshRepUser.Clear();
                        intType = 1;
                    }

                    for (int i = 0; i <= (dtProfileDetails.Rows.Count - 1); i++)
                    {
                        // OBJECT_TYPE "0" is a group. It is restored only if the group still
                        // exists for the current mode, so groups that no longer exist drop out of
                        // the loaded selection.
                        if ((dtProfileDetails.Rows[i]["OBJECT_TYPE"].ToString() == "0"))
                        {
                            //if group exits

                            if (objclsAPProfile.GroupExits(System.Convert.ToInt32(dtProfileDetails.Rows[i]["OBJECT_ID"]), System.Convert.ToInt32(intType)))
                            {

                                objDevices = dtProfileDetails.Rows[i]["PROFILE_OBJECT_ID"].ToString();
                                intPCUserId = System.Convert.ToInt32(objclsAPProfile.getObjectType(System.Convert.ToInt32(dtProfileDetails.Rows[i]["OBJECT_ID"]), intType));
                                // For groups the key type comes from getObjectType, not from the
                                // row.
                                objpuIDKey = new puIDKey(System.Convert.ToInt32(dtProfileDetails.Rows[i]["OBJECT_ID"]), intPCUserId);
                                Objcollection = new Collection();
                                // Members are looked up by PROFILE_OBJECT_ID, not by OBJECT_ID. A
                                // null table throws on Rows, and the catch ends the load at this
                                // row.
                                dtPCUserDetails = objclsAPProfile.getPCUserDetails(System.Convert.ToInt32(objDevices));

                                for (int j = 0; j <= (dtPCUserDetails.Rows.Count - 1); j++)
                                {
                                    strObjectDevice = dtPCUserDetails.Rows[j]["OBJECT_ID"].ToString();
                                    // Collection.Add throws on a duplicate key, and Hashtable.Add
                                    // throws on a key already present. Either one ends loading at
                                    // that point through the catch below.
                                    Objcollection.Add(strObjectDevice, strObjectDevice, null, null);
                                }

                                if (Config.g_blnModePC)
                                {
                                    g_hshRepPC.Add(objpuIDKey, Objcollection);
                                }
                                else
                                {
                                    g_hshRepUser.Add(objpuIDKey, Objcollection);
                                }
                            }

                        }
                        else if ((dtProfileDetails.Rows[i]["OBJECT_TYPE"].ToString() == "1"))
                        {
                            intType = 1;
                            objDevices = dtProfileDetails.Rows[i]["PROFILE_OBJECT_ID"].ToString();

                            // Single PCs and users both get key type 1. That is the type
                            // FillPCUserClass gives a console PC or user, so getPCCollection
                            // writes them back out as single entries.
                            objpuIDKey = new puIDKey(System.Convert.ToInt32(dtProfileDetails.Rows[i]["OBJECT_ID"]), intType);
                            Objcollection = new Collection();
                            dtPCUserDetails = objclsAPProfile.getPCUserDetails(System.Convert.ToInt32(objDevices));

                            for (int j = 0; j <= (dtPCUserDetails.Rows.Count - 1); j++)
                            {
                                strObjectDevice = dtPCUserDetails.Rows[j]["OBJECT_ID"].ToString();
                                Objcollection.Add(strObjectDevice, strObjectDevice, null, null);
                            }

                            if (Config.g_blnModePC)
                            {
                                g_hshRepPC.Add(objpuIDKey, Objcollection);
                            }
                            else
                            {
                                g_hshRepUser.Add(objpuIDKey, Objcollection);
                            }
                        }
                        else if ((dtProfileDetails.Rows[i]["OBJECT_TYPE"].ToString() == "2"))
                        {
                            intType = 1;
                            objDevices = dtProfileDetails.Rows[i]["PROFILE_OBJECT_ID"].ToString();

                            // Type "2" rows are the ones getPCCollection writes in user mode. They
                            // are read back exactly like type "1" rows.
                            objpuIDKey = new puIDKey(System.Convert.ToInt32(dtProfileDetails.Rows[i]["OBJECT_ID"]), intType);
                            Objcollection = new Collection();
                            dtPCUserDetails = objclsAPProfile.getPCUserDetails(System.Convert.ToInt32(objDevices));

                            for (int j = 0; j <= (dtPCUserDetails.Rows.Count - 1); j++)
                            {
                                strObjectDevice = dtPCUserDetails.Rows[j]["OBJECT_ID"].ToString();
                                Objcollection.Add(strObjectDevice, strObjectDevice, null, null);
                            }

                            if (Config.g_blnModePC)
                            {
                                g_hshRepPC.Add(objpuIDKey, Objcollection);
                            }
                            else
                            {
                                g_hshRepUser.Add(objpuIDKey, Objcollection);
                            }
                        }

                    }

                }
                
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
            finally
            {
                dtProfileDetails = null;
                dtPCUserDetails = null;
                objclsAPProfile = null;
                Objcollection = null;
            }
        }

        /// <summary>
        /// Order matters here. The PC/user seed is built first, and report type 0 is set before the
        /// profile loads, which resets the controls. The console group type then overrides the
        /// PC/User choice made by the profile.
        /// </summary>
        private void frmAPReportOptions_Load(object sender, EventArgs e)
        {
            try
            {
                // Worked example: a working area 1920 pixels wide and a form 555 pixels wide give
                // X = (1920 − 555) / 2 = 682 after integer division. The top edge is fixed at 30.
                var sbConsoleLocation = Screen.PrimaryScreen.WorkingArea;
                var intX = (sbConsoleLocation.Width - this.Width)/2;
                this.Location = new Point(intX, 30);
                // The read-only text box shows the console object's name, so the user can see
                // which group the seeded selection came from.
                txtGroup.Text = APAddin.strConsoleObjectName;
                // The seed is built before any profile loads. For profile ID 1, getProfileDetails
                // skips setPCUserDetails, so this seed is the selection that Run and Save use.
                FillPCUserClass();
                getProfileNames();
                // The initial SelectedIndex is -1, so setting 0 raises the type handler. That
                // resets the controls and, through cboSort, switches to the tall USB layout before
                // any profile values arrive.
                cboReportTypes.SelectedIndex = 0;
                // Index 0 is the system profile, which can never be deleted.
                if (cboProfiles.SelectedIndex == 0)
                {
                    btnDelete.Enabled = false;
                }

                // SelectedValue is null when getProfileNames bound nothing. The form then keeps
                // the USB defaults set just above.
                if (cboProfiles.SelectedValue != null)
                {
                    m_intProfileId = Convert.ToInt32(cboProfiles.SelectedValue);
                    getProfileDetails(m_intProfileId);
                }
                

                if ((APAddin.intConsoleGroupType == 0))
                {
                    optPC.Checked = true;
                    optUser.Checked = false;
                    Config.g_blnModePC = true;
                }
                else if ((APAddin.intConsoleGroupType == 1))
                {
                    // Both radio buttons sit in gbSelectMode, so checking optUser after optPC
                    // leaves User selected for user groups.
                    optPC.Checked = true;
                    optUser.Checked = true;
                    Config.g_blnModePC = false;
                }
                // The flag is cleared last because the period handlers that ran during loading set
                // it to true.
                m_blnIsEdited = false;
                // This runs last, so Save and Delete reflect both the operator's permissions and
                // the profile now selected.
                ProcessProfileSavePermission();
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
        }

        /// <summary>
        /// Enables Save and Delete according to operator rights, and the system profile at index 0
        /// is never deletable. For role 1, the sixth character of APAddin.strAPPermissions decides
        /// saving. That string must be at least six characters long, or the lookup throws and the
        /// buttons keep their current state.
        /// </summary>
        private void ProcessProfileSavePermission()
        {
            try
            {
                if (APAddin.intAPOperatorId != 0) // For Operators
                {
                    if (APAddin.intAPOperatorRole == 1) // Only for users with limited permissions
                    {
                        // An empty permission string skips the update entirely, and both buttons
                        // keep whatever state they already had.
                        if (APAddin.strAPPermissions.Length > 0)
                        {
                            // Worked example: for "111110" the sixth character is '0', so Save and
                            // Delete are both disabled. For "111111", Save is enabled and Delete
                            // follows the profile index. A non-digit character throws, and the
                            // catch leaves the buttons unchanged.
                            if (Convert.ToInt32(APAddin.strAPPermissions[5].ToString()) == 0) // Is this operator able to save a profile?
                            {
                                btnSaveAs.Enabled = false;
                                btnDelete.Enabled = false;
                            }
                            else
                            {
                                btnSaveAs.Enabled = true;
                                if (cboProfiles.SelectedIndex == 0) // this check is not required for system profiles, since user are not allowed to edit/delete this profile
                                    btnDelete.Enabled = false;
                                else
                                    btnDelete.Enabled = true;
                            }
                        }
                    }
                    else
                    {
                        // Operators with a role other than 1 always keep save rights. Only the
                        // system profile blocks Delete.
                        btnSaveAs.Enabled = true;
                        if (cboProfiles.SelectedIndex == 0) // this check is not required for system profiles, since user are not allowed to edit/delete this profile
                            btnDelete.Enabled = false;
                        else
                            btnDelete.Enabled = true;
                    }
                }
                else
                {
                    // With no operator ID, saving is always allowed, and Delete again depends only
                    // on whether index 0 is selected.
                    btnSaveAs.Enabled = true;
                    if (cboProfiles.SelectedIndex == 0) // this check is not required for system profiles, since user are not allowed to edit/delete this profile
                        btnDelete.Enabled = false;
                    else
                        btnDelete.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
        }

        /// <summary>
        /// Every type change first restores a common default state: period All, PC/User enabled,
        /// all file operations, sort and order off, and output hidden. The cases below then enable
        /// only what each type uses.
        /// </summary>
        private void cboReportTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //Set others to true
                this.optAll.Enabled = this.optAll.Checked = this.optYestrerday.Enabled = this.optLastMonth.Enabled = this.optLastWeek.Enabled = this.optToday.Enabled= this.gbSelectMode.Enabled= this.rdoAllFileOperations.Checked = true;                
                // rdoIncludeOnly is set to false after All is checked, so the pair stays
                // consistent. The Top N spinner stays off unless its own case turns it back on.
                cboSort.Enabled = lblOrderBy.Enabled = cboOrderBy.Enabled = rdoIncludeOnly.Checked = this.nudTopN.Enabled = false;
                // Setting cboSort here can raise cboSort_SelectedIndexChanged, which picks the
                // layout from the type box's current text. The All Devices Accessed block below
                // runs afterwards and overrides that layout.
                cboSort.SelectedIndex = cboOrderBy.SelectedIndex = 0;
                this.grpOutput.Visible = false;
                // The output goes back to the report viewer. The cboOutput handler then restores
                // the Run Report caption.
                this.cboOutput.SelectedIndex = 0;

                // A height of 542 is the layout left by the constructor. Any other height means a
                // type-specific layout is showing, so the compact layout is put back.
                if (this.Size.Height != 542)
                {
                    this.Size = new Size(555, 530);
                    this.grpFileOperations.Visible = false;
                    this.gbSelectMode.Location = new Point(8, 298);
                    this.gbReporting.Location = new Point(8, 386);
                    this.btnDeleteDeviceHistory.Location = new Point(9, 470);
                    this.btnSaveAs.Location = new Point(265, 470);
                    this.btnRunReport.Location = new Point(358, 470);
                    this.btnCancel.Location = new Point(451, 470);
                }
                
                // This matches on item text. The output choice is offered here and, for USB File
                // Transfer History, in cboSort_SelectedIndexChanged.
                if (cboReportTypes.SelectedItem.ToString() == "All Devices Accessed")
                {
                    // All Devices Accessed is the only non-USB type that offers an output choice.
                    // The form grows to 590 pixels so that the output group at y 469 fits above
                    // buttons moved down to y 530.
                    this.btnDeleteDeviceHistory.Location = new Point(8, 530);
                    this.btnSaveAs.Location = new Point(265, 530);
                    this.btnRunReport.Location = new Point(358, 530);
                    this.btnCancel.Location = new Point(451, 530);
                    this.grpOutput.Location = new Point(8, 469);
                    this.Size = new Size(555, 590);
                    grpOutput.Visible = true;
                }

                 
                // The cases assume the reportType values equal the item positions in
                // cboReportTypes.
                switch (cboReportTypes.SelectedIndex)
                {
                    case (int)clsAPReportOptions.reportType.USBFileOperations:
                        lblReportTypes.Text = "Tracking of file activity (copy, delete, upload) on USBs.";

                        // rdoAllFileOperations is checked again here, so the USB type always
                        // starts with every file operation included.
                        cboOrderBy.Enabled = lblOrderBy.Enabled = cboSort.Enabled = rdoAllFileOperations.Checked = true;
                        // Refilling cboSort and setting its index raises
                        // cboSort_SelectedIndexChanged, which switches the form to the tall layout
                        // with file operations.
                        cboSort.Items.Clear();
                        cboSort.Items.Add("File Name");
                        cboSort.Items.Add("File Time");
                        cboSort.Items.Add("File Operation");
                        cboSort.Items.Add("File Type");
                        cboSort.SelectedIndex = intSortIndex;
                        cboOrderBy.SelectedIndex = intOrderByIndex;
                        break;
                    case (int)clsAPReportOptions.reportType.AllDevicesAccessed:
                        lblReportTypes.Text = "All Devices Accessed.";
                        break;
                    case (int)clsAPReportOptions.reportType.AccessOfAllowedDevices:
                        lblReportTypes.Text = "Access Of Allowed Devices.";
                        break;
                    case (int)clsAPReportOptions.reportType.AccessOfBlockedDevices:
                        lblReportTypes.Text = "Access Of Blocked Devices.";
                        break;
                    case (int)clsAPReportOptions.reportType.AllowedVsDeniedAccess:
                        lblReportTypes.Text = "Allowed Vs. Denied Access.";
                        break;
                    case (int)clsAPReportOptions.reportType.TopNActiveMachines:
                        lblReportTypes.Text = "Top N Active Machines.";
                        nudTopN.Enabled = true;
                        // Top N restarts at 10 on every type change. A loaded profile applies
                        // TOP_COUNT after this.
                        nudTopN.Value = 10;
                        // Top N works without a PC/User selection, so that group is disabled.
                        // Saving also skips the selection check for this type.
                        gbSelectMode.Enabled = lblOrderBy.Enabled = cboOrderBy.Enabled = false;
                        // Top N replaces the USB sort items with its own three. btnRunReport maps
                        // indexes 0 to 2 of these to sort values 1 to 3.
                        cboSort.Enabled = true;
                        cboSort.Items.Clear();
                        cboSort.Items.Add("Allowed Devices");
                        cboSort.Items.Add("Denied Devices");
                        cboSort.Items.Add("Computer Name");
                        cboSort.SelectedIndex = 0;
                        break;
                        
                    default:
                        APAddin.SendLogToConsole("Unknown Report Type Selection.", 0);
                        break;
                }
                     
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }

        }

        /// <summary>
        /// Reads ENABLE_USB_REPORT from the first row for the console group as it is at call time.
        /// An empty result throws on Rows[0], which the catch reads as disabled.
        /// </summary>
        private bool isUSBFileTrackingEnabled()
        {
            var intGroupID = APAddin.intConsoleGroupId;
            bool blnIsUSBFileTrackingEnabled = false;
            try
            {
                clsAPReportOptions objclsAPReportOptions = new clsAPReportOptions();
                DataTable dtReportOptions = new DataTable();
                // The group ID is passed as a string. The result table is expected to hold one row
                // for the group.
                dtReportOptions = objclsAPReportOptions.GetDeviceReportOptions(intGroupID.ToString());
                
                // A value other than 1 means disabled. So does a non-numeric one, which throws and
                // reaches the catch.
                if (dtReportOptions != null && Convert.ToInt32(dtReportOptions.Rows[0]["ENABLE_USB_REPORT"].ToString() )== 1)
                {
                    blnIsUSBFileTrackingEnabled = true;
                }
                return blnIsUSBFileTrackingEnabled;

            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
                return false;
            }
        }

        /// <summary>
        /// Opens the PC/User picker with both static tables and marks this report dialog as the
        /// owner.
        /// </summary>
        private void btnPCUser_Click(object sender, EventArgs e)
        {
            try
            {
                Config.g_ObjfrmPCUser = new frmPCUser();
                // The picker receives both static tables, so it can show or change the PC and user
                // selections. Run and Save read the static tables after it closes.
                Config.g_ObjfrmPCUser.hshPCHashTable = g_hshRepPC;
                Config.g_ObjfrmPCUser.hshUserHashTable = g_hshRepUser;
                // The owner value tells frmPCUser that the report dialog opened it.
                Config.g_ObjfrmPCUser.g_intOwner = (int)frmPCUser.g_intPCUserOwner.APReport;                
                Config.g_ObjfrmPCUser.ShowDialog();
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
        }

        private void frmAPReportOptions_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Closing by any route, including the title bar or the Escape key, empties the
                // shared tables here. The next instance then starts with only its own console
                // seed.
                g_hshRepPC.Clear();
                g_hshRepUser.Clear();
                // Drops the global reference so the console no longer points at a closed form.
                Config.g_frmAPReportOptions = null;
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
        }

        private void optPC_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checking one radio button unchecks the other, so both handlers fire. SelectMode
                // reads optPC directly, which means either call leaves the same flag value.
                SelectMode();
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
        }

        private void optUser_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // This does the same work as optPC_CheckedChanged. Both handlers keep
                // Config.g_blnModePC in step, whichever button raised the event.
                SelectMode();
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
        }

        /// <summary>
        /// Each fixed-period handler sets the report titles and disables the custom button when its
        /// option becomes checked. It marks the form as edited on both check and uncheck.
        /// </summary>
        private void optAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (optAll.Checked)
                {
                    objclsCustomTime.SetTitles(clsCustomTime.Show.ALL, cboReportTypes.SelectedIndex);
                    btnCustom.Enabled = false;
                }
                // Unlike the other fixed periods, All leaves blnCheckPeriod as it is.
                m_blnIsEdited = true;
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace , 0);

            }
        }

        private void optToday_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if(optToday.Checked)
                {
                    objclsCustomTime.SetTitles(clsCustomTime.Show.TODAY, cboReportTypes.SelectedIndex);
                    btnCustom.Enabled = false;
                }
                blnCheckPeriod = true;
                m_blnIsEdited = true;
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace , 0);
            }
        }

        private void optYestrerday_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (optYestrerday.Checked)
                {
                    objclsCustomTime.SetTitles(clsCustomTime.Show.YESTERDAY, cboReportTypes.SelectedIndex);
                    btnCustom.Enabled = false;
                }
                blnCheckPeriod = true;
                m_blnIsEdited = true;
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace , 0);
            }
        }

        private void optLastWeek_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (optLastWeek.Checked)
                {
                    objclsCustomTime.SetTitles(clsCustomTime.Show.LAST_WEEK, cboReportTypes.SelectedIndex);
                    btnCustom.Enabled = false;
                }
                blnCheckPeriod = true;
                m_blnIsEdited = true;
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace , 0);
            }
        }

        private void optLastMonth_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (optLastMonth.Checked)
                {
                    objclsCustomTime.SetTitles(clsCustomTime.Show.LAST_MONTH, cboReportTypes.SelectedIndex);
                    btnCustom.Enabled = false;
                }
                blnCheckPeriod = true;
                m_blnIsEdited = true;
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace , 0);
            }
        }

        /// <summary>
        /// This runs on check and on uncheck, and also from cboProfiles_SelectedIndexChanged. Dates
        /// still at DateTime.MinValue are defaulted to now before the titles are set.
        /// </summary>
        private void optCustRange_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (optCustRange.Checked)
                {
                    // For report index 9, an unset range defaults to the last seven days. For
                    // example, checked at noon on the 10th of a month, the start becomes noon on
                    // the 4th and the end noon on the 10th, and every empty day mask becomes 24
                    // ones.
                    if (cboReportTypes.SelectedIndex == 9)
                    {
                        if (objclsCustomTime.dtStartDate == DateTime.MinValue)
                        {
                            objclsCustomTime.dtStartDate = DateTime.Now.AddDays(-6d);
                        }
                        if (objclsCustomTime.dtEndDate == DateTime.MinValue)
                        {
                            objclsCustomTime.dtEndDate = DateTime.Now;
                        }
                        if (objclsCustomTime.objCustTime.Sunday == "" || objclsCustomTime.objCustTime.Sunday == "111111111111111111111111")
                        {
                            objclsCustomTime.objCustTime.Sunday = "111111111111111111111111";
                        }
                        if (objclsCustomTime.objCustTime.Monday == "" || objclsCustomTime.objCustTime.Monday == "111111111111111111111111")
                        {
                            objclsCustomTime.objCustTime.Monday = "111111111111111111111111";
                        }
                        if (objclsCustomTime.objCustTime.Tuesday == "" || objclsCustomTime.objCustTime.Tuesday == "111111111111111111111111")
                        {
                            objclsCustomTime.objCustTime.Tuesday = "111111111111111111111111";
                        }
                        if (objclsCustomTime.objCustTime.Wednesday == "" || objclsCustomTime.objCustTime.Wednesday == "111111111111111111111111")
                        {
                            objclsCustomTime.objCustTime.Wednesday = "111111111111111111111111";
                        }
                        if (objclsCustomTime.objCustTime.Thursday == "" || objclsCustomTime.objCustTime.Thursday == "111111111111111111111111")
                        {
                            objclsCustomTime.objCustTime.Thursday = "111111111111111111111111";
                        }
                        if (objclsCustomTime.objCustTime.Friday == "" || objclsCustomTime.objCustTime.Friday == "111111111111111111111111")
                        {
                            objclsCustomTime.objCustTime.Friday = "111111111111111111111111";
                        }
                        if (objclsCustomTime.objCustTime.Saturday == "" || objclsCustomTime.objCustTime.Saturday == "111111111111111111111111")
                        {
                            objclsCustomTime.objCustTime.Saturday = "111111111111111111111111";
                        }
                    }
                    else if (cboReportTypes.SelectedIndex == 8)
                    {
                        // For report index 8, only the start date gets a default. The end date is
                        // left as it is.
                        if (objclsCustomTime.dtStartDate == DateTime.MinValue)
                        {
                            objclsCustomTime.dtStartDate = DateTime.Now;
                        }
                    }
                    else if (!blnCheckPeriod)
                    {
                        if (objclsCustomTime.dtStartDate == DateTime.MinValue)
                        {
                            objclsCustomTime.dtStartDate = DateTime.Now;
                        }
                        if (objclsCustomTime.dtEndDate == DateTime.MinValue)
                        {
                            objclsCustomTime.dtEndDate = DateTime.Now;
                        }
                    }
                    else
                    {
                        if (objclsCustomTime.dtStartDate == DateTime.MinValue)
                        {
                            objclsCustomTime.dtStartDate = DateTime.Now;
                        }
                        if (objclsCustomTime.dtEndDate == DateTime.MinValue)
                        {
                            objclsCustomTime.dtEndDate = DateTime.Now;
                        }
                    }

                    objclsCustomTime.SetTitles(clsCustomTime.Show.CUSTOM, cboReportTypes.SelectedIndex);
                }
                m_blnIsEdited = true;
                blnCheckPeriod = false;
                btnCustom.Enabled = true;
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace , 0);
            }
        }

        private void btnCustom_Click(object sender, EventArgs e)
        {
            try
            {
                // Config.g_objfrmAdvTime also guards against a second dialog opening. The finally
                // block resets it to null in every case.
                if (Config.g_objfrmAdvTime == null)
                {
                    Config.g_objfrmAdvTime = new frmAdvTime();
                    // For index 9, both dates are reset together to the last seven days, but only
                    // when the end date is still unset.
                    if (cboReportTypes.SelectedIndex == 9)
                    {
                        if (objclsCustomTime.dtEndDate == DateTime.MinValue)
                        {
                            objclsCustomTime.dtStartDate = DateTime.Now.AddDays(-6d);
                            objclsCustomTime.dtEndDate = DateTime.Now;
                        }
                    }
                    else if (m_blnIsEdited)
                    {
                        // When the form has been edited, missing start and end dates are defaulted
                        // to now before the dialog opens.
                        if (objclsCustomTime.dtStartDate == DateTime.MinValue)
                        {
                            objclsCustomTime.dtStartDate = DateTime.Now;
                        }
                        // For index 8 the end date is forced back to MinValue, so the dialog works
                        // from the start date alone.
                        if (cboReportTypes.SelectedIndex == 8)
                        {
                            objclsCustomTime.dtEndDate = DateTime.MinValue;
                        }
                        else if (objclsCustomTime.dtEndDate == DateTime.MinValue)
                        {
                            objclsCustomTime.dtEndDate = DateTime.Now;
                        }
                    }
                    // The dialog is owned by this form and receives the report type and the
                    // current time settings. ShowDialog blocks until the dialog closes.
                    Config.g_objfrmAdvTime.Owner = this;
                    Config.g_objfrmAdvTime.m_intReportType = cboReportTypes.SelectedIndex;
                    Config.g_objfrmAdvTime.objSelCustomTime = objclsCustomTime;
                    Config.g_objfrmAdvTime.ShowDialog();

                    // SetTitles runs on the instance held before the read-back on the next line.
                    objclsCustomTime.SetTitles(clsCustomTime.Show.CUSTOM, cboReportTypes.SelectedIndex);
                    // The time settings are read back from the dialog after ShowDialog returns.
                    objclsCustomTime = Config.g_objfrmAdvTime.objSelCustomTime;
                }
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace , 0);
            }
            finally
            {
                Config.g_objfrmAdvTime = null;
            }
        }

        private void btnRunReport_Click(object sender, EventArgs e)
        {
            int intPeriod = 0;
            // These are the defaults used when the order box is disabled: sort value 3 and DESC.
            int intSort = 3;
            string strSortOrder = "DESC";
            Hashtable hshRepOptions = null;
            DataTable dtDetails = null;
            // The filter is reset before the try, so every early return below leaves it empty
            // rather than holding an earlier run's filter.
            Config.g_APReportOptions.strFile_Operations = "";

            try
            {
                // The finally block restores the cursor, so the wait cursor also clears after each
                // early return.
                this.Cursor = Cursors.WaitCursor;
                dtDetails = new DataTable();
                func.getCultureInfo();

                // This only tests whether the Business Objects registry key exists. It does not
                // check the installed version.
                if (!CrystalReportIsInstalled())
                {
                    MessageBox.Show("Please install CrystalReport(10.5.2.0) to run the report.", Config.g_cSTRMSGTITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The checked period option selects a clsAPReportOptions.g_Period code. If no
                // option is checked, intPeriod stays 0.
                if (optAll.Checked)
                {
                    intPeriod = Convert.ToInt32(clsAPReportOptions.g_Period.ALL);
                }
                else if (optToday.Checked)
                {
                    intPeriod = Convert.ToInt32(clsAPReportOptions.g_Period.TODAY);
                }
                else if (optYestrerday.Checked)
                {
                    intPeriod = Convert.ToInt32(clsAPReportOptions.g_Period.YESTERDAY);
                }
                else if (optLastWeek.Checked)
                {
                    intPeriod = Convert.ToInt32(clsAPReportOptions.g_Period.LASTNDAYS);
                    // Config.intNDays is written only for the last-N-days period. Other periods
                    // leave its previous value in place.
                    Config.intNDays = Convert.ToInt32(nmuLastNDays.Value.ToString());
                    // Titles are refreshed here only for last N days, after Config.intNDays has
                    // taken the current spinner value.
                    objclsCustomTime.SetTitles(clsCustomTime.Show.LAST_WEEK, cboReportTypes.SelectedIndex);
                }
                else if (optLastMonth.Checked)
                {
                    intPeriod = Convert.ToInt32(clsAPReportOptions.g_Period.LASTMONTH);
                }
                else if (optCustRange.Checked)
                {
                    intPeriod = Convert.ToInt32(clsAPReportOptions.g_Period.CUSTOM);
                }

                // Config.g_blnModePC decides which static table is reported on. SelectMode keeps
                // it in step with the PC/User radio buttons.
                if (Config.g_blnModePC)
                {
                    hshRepOptions = g_hshRepPC;
                }
                else
                {
                    hshRepOptions = g_hshRepUser;
                }

                // Sort index 0, 1 and 2 become 1, 2 and 3. Index 3 (File Type on USB reports)
                // keeps the default 3, so File Operation and File Type send the same value here
                // and differ only through Config.strSortOrder.
                if (cboSort.SelectedIndex == 0)
                {
                    intSort = 1;
                }
                else if (cboSort.SelectedIndex == 1)
                {
                    intSort = 2;
                }
                else if (cboSort.SelectedIndex == 2)
                {
                    intSort = 3;
                }

                // For non-USB types the type handler leaves All checked, so those reports always
                // send "ALL" as the file-operation filter.
                if (this.rdoAllFileOperations.Checked)
                {
                    Config.g_APReportOptions.strFile_Operations = "ALL";
                }
                else if (this.rdoIncludeOnly.Checked)
                {
                    // This builds an OR list in the fixed order 0, 1, 3, 4. For example, Created
                    // plus Renamed-new gives " FILE_OPERATION = 0  OR FILE_OPERATION = 4 ". With
                    // nothing checked the string stays empty, and the USB check further down
                    // catches that case.
                    if (this.chkCreated.Checked)
                    {
                        Config.g_APReportOptions.strFile_Operations = " FILE_OPERATION = 0 ";
                    }
                    if (this.chkDeleted.Checked)
                    {
                        Config.g_APReportOptions.strFile_Operations = string.IsNullOrEmpty(Config.g_APReportOptions.strFile_Operations) ? " FILE_OPERATION =  1 " : Config.g_APReportOptions.strFile_Operations + " OR FILE_OPERATION = 1 ";
                    }
                    if (this.chkRenameOldFile.Checked)
                    {
                        Config.g_APReportOptions.strFile_Operations = string.IsNullOrEmpty(Config.g_APReportOptions.strFile_Operations) ? " FILE_OPERATION = 3 " : Config.g_APReportOptions.strFile_Operations + " OR FILE_OPERATION = 3 ";
                    }
                    if (this.chkRenameNewFile.Checked)
                    {
                        Config.g_APReportOptions.strFile_Operations = string.IsNullOrEmpty(Config.g_APReportOptions.strFile_Operations) ? " FILE_OPERATION = 4 " : Config.g_APReportOptions.strFile_Operations + " OR FILE_OPERATION = 4 ";
                    }

                }

                // For types whose order box is disabled, such as Top N, strSortOrder stays "DESC",
                // and Config.strSortOrder keeps whatever an earlier run or save left in it.
                if (cboOrderBy.Enabled)
                {

                    // Order index 0 is Descending and 1 is Ascending.
                    strSortOrder = cboOrderBy.SelectedIndex == 0 ? "DESC" : "ASC";
                    // These are the sort codes passed through Config.strSortOrder: index 0 gives
                    // "8", 1 gives "14", 2 gives "11, 14" and 3 gives "12,14".
                    Config.strSortOrder = cboSort.SelectedIndex == 0 ? "8" : 
                        cboSort.SelectedIndex == 1 ? "14" : cboSort.SelectedIndex == 2 ? "11, 14" : "12,14";

                }

                // This check runs after the filter is built, so on this return strFile_Operations
                // is left empty.
                if (cboReportTypes.SelectedIndex == (int) clsAPReportOptions.reportType.USBFileOperations &&
                    this.rdoIncludeOnly.Checked && !chkCreated.Checked & !chkDeleted.Checked & !chkRenameNewFile.Checked & !chkRenameOldFile.Checked)
                {
                    MessageBox.Show("Please select at least one file operation to display the report.", Config.g_cSTRMSGTITLE,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The message is shown but the method does not return here, so the report is still
                // generated afterwards.
                if ((cboReportTypes.SelectedIndex == (int) clsAPReportOptions.reportType.USBFileOperations) &&
                    !isUSBFileTrackingEnabled())
                {
                    frmMessageBox objfrmMessage = new frmMessageBox();
                    objfrmMessage.StartPosition = FormStartPosition.CenterParent;
                    objfrmMessage.ShowDialog();
                }

                // This must be set before GenerateReport. Index 1 of cboOutput is CSV.
                Config.isCSVFileFormat = (cboOutput.SelectedIndex == 1) ? true : false;
                // The selected table is passed along with the report type index, the custom time
                // settings, the Top N count, the period code and both sort values. dtDetails is
                // passed by ref.
                Config.g_APReportOptions.GenerateReport(hshRepOptions,
                                                    Convert.ToInt32(cboReportTypes.SelectedIndex), ref dtDetails,
                                                    objclsCustomTime,
                                                    Convert.ToInt32(nudTopN.Value), intPeriod, intSort, strSortOrder);
                  
                
               
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
            finally
            {
                hshRepOptions = null;
                dtDetails = null;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns true only when HKLM\SOFTWARE\Business Objects exists, and opens that key
        /// read-only. Registry errors are logged and treated as not installed.
        /// </summary>
        private bool CrystalReportIsInstalled()
        {

            try
            {
                // The key is opened read-only. The using block closes it even when the method
                // returns true from inside.
                using (Microsoft.Win32.RegistryKey rKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Business Objects", false))
                {
                    if (rKey != null)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
            return false;
        }

        private void btnDeleteDeviceHistory_Click(object sender, EventArgs e)
        {
            
            try
            {
                // The global reference exists only while the dialog is open.
                Config.g_frmDeleteDeviceHistory = new frmDeleteDeviceHistory();
                Config.g_frmDeleteDeviceHistory.ShowDialog();
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace , 0);
            }
            finally
            {
                Config.g_frmDeleteDeviceHistory = null;
            }
        }

        /// <summary>
        /// setNewProfile saves under this name, so it must be set before setNewProfile runs.
        /// </summary>
        public string ProfileName
        {
            get { return m_strProfileName; }
            set { m_strProfileName = value; }
        }

        public bool LoadReport
        {
            get { return m_blnIsLoadReport; }
            set { m_blnIsLoadReport = value; }
        }

        /// <summary>
        /// This is consulted only when the system profile is chosen. It restores PC or User mode
        /// instead of taking the console group type as Load does.
        /// </summary>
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
        /// This setter is write-only and lets another form mark this one as edited.
        /// </summary>
        public bool SetIsEdit  
        {
            set { m_blnIsEdited= value; }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DialogResult drAns;
            clsAPProfile objclsAPProfile;
            try
            {
                objclsAPProfile = new clsAPProfile();
                // When no profiles are bound, SelectedValue is null and the user is asked to
                // choose one first.
                if (cboProfiles.SelectedValue != null)
                {
                    drAns =
                        MessageBox.Show("Are you sure you want to delete the selected profile?",
                                        Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drAns == DialogResult.Yes)
                    {
                        // The ID comes from SelectedValue, the PROFILE_ID bound by
                        // getProfileNames.
                        objclsAPProfile.DeleteProfile(Convert.ToInt32(cboProfiles.SelectedValue));
                        getProfileNames();
                        // Changes made from code do not raise SelectionChangeCommitted, so the
                        // handler is called directly. This reloads the form for whichever profile
                        // is selected after rebinding.
                        cboProfiles_SelectionChangeCommitted(sender, new EventArgs());
                    }
                }
                else
                {
                    MessageBox.Show("Please select a profile to delete.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    return;
                }

            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
            finally
            {
                objclsAPProfile = null;
            }
        }

        /// <summary>
        /// Index 0 is the system profile. Choosing it restores all file operations, clears the
        /// PC/user tables and returns to the PcMode choice. For any other profile, the tables are
        /// cleared and getProfileDetails fills them again.
        /// </summary>
        private void cboProfiles_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (cboProfiles.SelectedIndex == 0)
                {
                    //Set file operations checkbox group to default values
                    this.rdoAllFileOperations.Checked = this.chkCreated.Checked = this.chkDeleted.Checked = this.chkRenameNewFile.Checked = this.chkRenameOldFile.Checked = true;

                    btnDelete.Enabled = false;
                    m_blnIsEdited = false;
                    rdoIncludeOnly.Checked = false;
                    // Resetting both combos can raise cboSort_SelectedIndexChanged and change the
                    // layout before the profile loads.
                    cboOrderBy.SelectedIndex = cboSort.SelectedIndex = 0;
                    g_hshRepPC.Clear();
                    g_hshRepUser.Clear();
                }
                else
                {
                    ProcessProfileSavePermission();
                    // The selected-object panel is hidden for saved profiles. Their selection
                    // comes from setPCUserDetails rather than from the console.
                    pnlSelected.Visible = false;
                    g_hshRepPC.Clear();
                    g_hshRepUser.Clear();

                }
                // Custom range is unchecked before loading, so the period checked afterwards is
                // the one stored in the profile.
                optCustRange.Checked = false;
                if (cboProfiles.SelectedValue != null)
                {
                    m_intProfileId = Convert.ToInt32(cboProfiles.SelectedValue);
                    getProfileDetails(m_intProfileId);
                }

                if (cboProfiles.SelectedIndex == 0)
                {
                    // For the system profile, the mode comes from PcMode and not from the console
                    // group. Checking the button updates Config.g_blnModePC again through
                    // SelectMode.
                    if (PcMode)
                    {
                        Config.g_blnModePC = PcMode;
                        optPC.Checked = true;
                    }
                    else
                    {
                        Config.g_blnModePC = PcMode;
                        optUser.Checked = true;
                    }
                }
                // The radio handlers set the edited flag while loading, so it is cleared here and
                // a freshly loaded profile counts as unchanged.
                m_blnIsEdited = false;
                blnCheckPeriod = false;

                

            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
        }

        /// <summary>
        /// Every index change, including those raised by binding in getProfileNames, runs the
        /// custom-range handler. That defaults the dates and enables the custom button.
        /// </summary>
        private void cboProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                optCustRange_CheckedChanged(sender, e);
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0);
            }
        }

        /// <summary>
        /// Saves the current settings as a new profile named m_strProfileName for
        /// Config.g_intUserID. Returns the new ID, or 0 if nothing was saved.
        /// </summary>
        public int setNewProfile()
        {
            int intProfileID = 0;
            int intReportMode = 0;
            // The period starts as the All code, which is what gets stored when no period option
            // is checked.
            int intRepPeriod = System.Convert.ToInt32(clsAPReportOptions.g_Period.ALL);
            string strFromDate = "";
            string strToDate = "";
            string strTimeSpan = "";
            int intNDays = 0;
            int iReturnVal = 0;
            string strCheckedOperators = string.Empty;
            clsAPProfile objclsAPProfile;
            var intOutPutFormat = 0;

            try
            {
                // The dates below are turned into strings with DateTime.ToString, so the thread
                // culture is switched to Config.g_cENGLISHCULTURE first. The change stays on the
                // UI thread after this method returns.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                objclsAPProfile = new clsAPProfile();
                // If InsertProfile returns 0, no details are written and 0 is returned, which
                // btnSaveAs_Click treats as nothing saved.
                intProfileID = objclsAPProfile.InsertProfile(m_strProfileName, Config.g_intUserID);

                if (intProfileID != 0)
                {
                    // Mode 0 is PC and 1 is User, the same values getProfileDetails reads back
                    // from REPORT_MODE.
                    if (optPC.Checked)
                    {
                        intReportMode = 0;
                    }
                    else
                    {
                        intReportMode = 1;
                    }
                    if (optAll.Checked)
                    {
                        intRepPeriod = System.Convert.ToInt32(clsAPReportOptions.g_Period.ALL);
                    }
                    else if (optToday.Checked)
                    {
                        intRepPeriod = System.Convert.ToInt32(clsAPReportOptions.g_Period.TODAY);
                    }
                    else if (optYestrerday.Checked)
                    {
                        intRepPeriod = System.Convert.ToInt32(clsAPReportOptions.g_Period.YESTERDAY);
                    }
                    else if (optLastWeek.Checked)
                    {
                        intRepPeriod = System.Convert.ToInt32(clsAPReportOptions.g_Period.LASTNDAYS);
                        decimal decLastNDays = this.nmuLastNDays.Value;
                        // Only last N days stores a day count. Other periods save 0, and
                        // getProfileDetails reads NDAYS only for last N days.
                        intNDays = Convert.ToInt32(decLastNDays.ToString());
                    }
                    else if (optLastMonth.Checked)
                    {
                        intRepPeriod = System.Convert.ToInt32(clsAPReportOptions.g_Period.LASTMONTH);
                    }
                    else if (optCustRange.Checked)
                    {
                        intRepPeriod = System.Convert.ToInt32(clsAPReportOptions.g_Period.CUSTOM);
                        // Custom range is the only period that stores dates. Other periods save
                        // empty strings, and getProfileDetails reads dates only for the custom
                        // period.
                        strFromDate = objclsCustomTime.dtStartDate.ToString();
                        strToDate = objclsCustomTime.dtEndDate.ToString();
                    }

                    // The masks are joined Sunday to Saturday, 24 characters each.
                    // getProfileDetails slices them back at offsets 0, 24, … 144.
                    strTimeSpan = objclsCustomTime.objCustTime.Sunday.ToString()
                                + objclsCustomTime.objCustTime.Monday.ToString()
                                + objclsCustomTime.objCustTime.Tuesday.ToString()
                                + objclsCustomTime.objCustTime.Wednesday.ToString()
                                + objclsCustomTime.objCustTime.Thursday.ToString()
                                + objclsCustomTime.objCustTime.Friday.ToString()
                                + objclsCustomTime.objCustTime.Saturday.ToString();

                    // This compares the list text, so only the item named exactly "USB File
                    // Transfer History" saves its file operations. Every other type stores "ALL".
                    if (cboReportTypes.SelectedItem.ToString() == "USB File Transfer History")
                    {
                        

                        strCheckedOperators = string.Empty;
                        {
                            //All selected
                            if (this.rdoAllFileOperations.Checked)
                            {
                                strCheckedOperators = "ALL";
                            }
                            //Not all so iterate and get each checked
                            else if (this.rdoIncludeOnly.Checked)
                            {
                                // The saved form is a comma list in the order 0, 1, 3, 4 with
                                // spaces kept, e.g. Created plus Deleted gives " 0 , 1 ".
                                // getProfileDetails splits it on the comma and matches with
                                // Contains.
                                if (this.chkCreated.Checked)
                                {
                                    strCheckedOperators = " 0 ";
                                } 
                                if (this.chkDeleted.Checked)
                                {
                                    strCheckedOperators = string.IsNullOrEmpty(strCheckedOperators) ? " 1 " : strCheckedOperators + ", 1 ";
                                }
                                if (this.chkRenameOldFile.Checked)
                                {
                                    strCheckedOperators = string.IsNullOrEmpty(strCheckedOperators) ? " 3 " : strCheckedOperators + ", 3 ";
                                }
                                if (this.chkRenameNewFile.Checked)
                                {
                                    strCheckedOperators = string.IsNullOrEmpty(strCheckedOperators) ? " 4 " : strCheckedOperators + ", 4 ";
                                }
                                
                            }
                        }

                       
                        // These are the same codes as in btnRunReport, except that index 0 gives
                        // "8,14" here.
                        Config.strSortOrder = cboSort.SelectedIndex == 0 ? "8,14" : cboSort.SelectedIndex == 1 ? "14" : cboSort.SelectedIndex == 2 ? "11, 14" : "12,14";
                    }
                    else
                    {
                        // Non-USB types save "ALL". getProfileDetails turns that back into the All
                        // file operations choice.
                        strCheckedOperators = "ALL";
                    }

                    // CSV, index 1, is stored as 1, and every other choice as 0.
                    intOutPutFormat = (this.cboOutput.SelectedIndex == 1) ? 1 : 0;
                    // The arguments carry the report type index, the Top N count, the mode, the
                    // sort and order indexes, three fixed zeros, the period code, both dates, the
                    // day masks, the day count, the file operations and the output format.
                    iReturnVal = objclsAPProfile.InsertProfileDetails(intProfileID, cboReportTypes.SelectedIndex, Convert.ToInt32(nudTopN.Value), intReportMode, 
                        cboSort.SelectedIndex, cboOrderBy.SelectedIndex, 0, 0, Convert.ToInt32(0), intRepPeriod, strFromDate, 
                        strToDate, strTimeSpan, intNDays, strCheckedOperators, intOutPutFormat);
                    // A result of -2 means the details were not stored. The header row is deleted
                    // again so that no profile without details remains, and 0 is returned. A
                    // delete result of -3 or lower is only logged.
                    if (iReturnVal == -2)
                    {
                        MessageBox.Show("Unable save profile. Please try again", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        iReturnVal = objclsAPProfile.DeleteProfile(intProfileID);
                        //Deletes the Profile if the details fails to be inserted.
                        if (iReturnVal <= -3)
                        {
                            clsLogToFile.WriteFile("Unable to delete profileID.", EvnoLor.clsLogToFile.LOGTYPE.LOGERROR);
                        }
                        intProfileID = 0;
                    }
                    else
                    {
                        // Existing PC/user rows for the profile are removed first. Then group
                        // entries (key types 0 and 2) are written, followed by single PC/user
                        // entries (type 1), all taken from the current mode's table.
                        objclsAPProfile.DeletePCUser(intProfileID);
                        getGroupCollection(intProfileID);
                        getPCCollection(intProfileID);
                    }
                }
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace,  0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace , 0);
            }
            finally
            {
                objclsAPProfile = null;
            }
            // The result is 0 when the header insert fails, when the details insert returns -2, or
            // when an exception arrives before InsertProfile returns. An exception after that
            // point still returns the new ID, and btnSaveAs_Click then selects it.
            return intProfileID;
        }

        /// <summary>
        /// Writes one profile row through SetPCUser for each domain or OU key in the current mode's
        /// table. It then writes one detail row per member ID under the row ID that SetPCUser
        /// returns. Member IDs are parsed back to int, so a non-numeric entry stops the writing
        /// through the catch.
        /// </summary>
        private void getGroupCollection(int intProfileId)
        {
            Collection colDevices = null;
            Hashtable objhstUsers = new Hashtable();
            int intID = 0;
            string strObjDevices = "";
            int intPCUserID = 0;
            var intType = 0;
            clsAPProfile objclsAPProfile;
            try
            {
                objclsAPProfile = new clsAPProfile();
                if (Config.g_blnModePC)
                {
                    objhstUsers = g_hshRepPC;
                }
                else
                {
                    objhstUsers = g_hshRepUser;
                }

                foreach (object obj in objhstUsers.Keys)
                {
                    // Domain/global (type 0) and OU (type 2) keys are saved as group rows. intType
                    // is never changed in this method, so the type passed is always "0".
                    if ((Convert.ToInt32(((puIDKey)obj).Type) == 0 | Convert.ToInt32(((puIDKey)obj).Type) == 2))//domain/OU
                    {
                        intID = Convert.ToInt32(((puIDKey)obj).ID);
                        intPCUserID = objclsAPProfile.SetPCUser(intProfileId, intID, Convert.ToString(intType));
                        colDevices = (Microsoft.VisualBasic.Collection)objhstUsers[obj];
                        // Microsoft.VisualBasic.Collection is 1-based, so the loop runs from 1 to
                        // Count inclusive.
                        for (int i = 1; i <= colDevices.Count; i++)
                        {
                            strObjDevices = Convert.ToString(colDevices[i]);
                            objclsAPProfile.SetPCUserDetails(intPCUserID, Convert.ToInt32(strObjDevices));
                        }
                    }
                }
                
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace , 0);
            }
            finally
            {
                colDevices = null;
                objhstUsers = null;
                objclsAPProfile = null;
            }
        }

        /// <summary>
        /// Writes the single PC or user keys, type 1, of the current mode's table in the same way.
        /// Each row is marked "1" in PC mode and "2" in user mode, and setPCUserDetails restores
        /// both as key type 1.
        /// </summary>
        private void getPCCollection(int intProfileId)
        {
            Collection colDevices = null;
            Hashtable objhstUsers = new Hashtable();
            int intID = 0;
            string strObjDevices = "";
            int intPCUserID = 0;
            string strType = "";
            clsAPProfile objclsAPProfile;
            try
            {
                objclsAPProfile = new clsAPProfile();
                if (Config.g_blnModePC)
                {
                    objhstUsers = g_hshRepPC;
                    // Single entries are stored as "1" in PC mode and "2" in user mode.
                    // setPCUserDetails reads both back with key type 1.
                    strType = "1";
                }
                else
                {
                    objhstUsers = g_hshRepUser;
                    strType = "2";
                }

                foreach (object obj in objhstUsers.Keys)
                {
                    if ((System.Convert.ToInt32(((puIDKey)obj).Type) == 1))//PC,User
                    {
                        intID = Convert.ToInt32(((puIDKey)obj).ID);
                        intPCUserID = objclsAPProfile.SetPCUser(intProfileId, intID, strType);
                        colDevices = (Microsoft.VisualBasic.Collection)objhstUsers[obj];
                        // Collection indexes start at 1, so the loop runs from 1 up to Count
                        // inclusive.
                        for (int i = 1; i <= colDevices.Count; i++)
                        {
                            strObjDevices = Convert.ToString(colDevices[i]);
                            objclsAPProfile.SetPCUserDetails(intPCUserID, Convert.ToInt32(strObjDevices));
                        }
                    }
                }
                
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace , 0);
            }
            finally
            {
                colDevices = null;
                objhstUsers = null;
                objclsAPProfile = null;
            }
        }
                                
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            int intProfileID = 0;

            try
            {

                // Report types from USB File Transfer History up to, but not including, Top N need
                // at least one entry in the current mode's table. Top N saves without one.
                if ((cboReportTypes.SelectedIndex >= Convert.ToInt32(clsAPReportOptions.reportType.USBFileOperations) 
                    & cboReportTypes.SelectedIndex < Convert.ToInt32(clsAPReportOptions.reportType.TopNActiveMachines)))
                {
                    bool blnPCUserPresent = true;
                    if (Config.g_blnModePC)
                    {
                        if (g_hshRepPC.Count == 0)
                            blnPCUserPresent = false;
                    }
                    else
                    {
                        if (g_hshRepUser.Count == 0)
                            blnPCUserPresent = false;
                    }

                    if (!blnPCUserPresent)
                    {
                        MessageBox.Show("Please click on PCs/Users button to select at least one PC and at least one User to save the profile.", Config.g_cSTRMSGTITLE,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                // This is the same empty-selection rule btnRunReport applies. Here it is checked
                // before the name dialog opens, so no name is asked for in vain.
                if (cboReportTypes.SelectedIndex == (int)clsAPReportOptions.reportType.USBFileOperations &&
                    this.rdoIncludeOnly.Checked && !chkCreated.Checked && !chkDeleted.Checked
                        && !chkRenameNewFile.Checked && !chkRenameOldFile.Checked)
                {
                    MessageBox.Show("Please select at least one file operation to save the profile.",
                                    Config.g_cSTRMSGTITLE,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The null check blocks a second name dialog, and the finally block clears the
                // field.
                if (m_objProfile == null)
                {
                    m_objProfile = new frmAPProfile();
                    m_objProfile.Owner = this;
                    // Only DialogResult.Yes from the name dialog leads to a save.
                    if (m_objProfile.ShowDialog() == DialogResult.Yes)
                    {
                        intProfileID = setNewProfile();
                        // The list is rebound even when the save failed.
                        getProfileNames();
                        if (intProfileID != 0)
                        {
                            // Setting SelectedValue from code does not raise
                            // SelectionChangeCommitted, so the form keeps the values just saved
                            // instead of reloading them.
                            cboProfiles.SelectedValue = intProfileID;

                            if (cboProfiles.SelectedIndex != 0)
                            {
                                btnDelete.Enabled = true;
                            }
                        }
                        // The edited flag is cleared whether or not the save succeeded.
                        m_blnIsEdited = false;
                    }
                }
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace , 0);
            }
            finally
            {
                // Disposed here: an owned dialog left to the finalizer removes itself from its owner off the UI thread.
                if (m_objProfile != null)
                    m_objProfile.Dispose();
                m_objProfile = null;
            }
        }
        private void lnkTrackingOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmTrackingOptions objfrmTrackingOptions = null;
            try
            {
                objfrmTrackingOptions = new frmTrackingOptions();
                // The group ID handed over is the one captured when this form was constructed.
                objfrmTrackingOptions.m_intGroupID = m_intGroupID;
                objfrmTrackingOptions.ShowDialog();
            }
            catch (FormatException fex)
            {
                APAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(fex) + ": " + fex.Message + Environment.NewLine + fex.StackTrace, 0);
            }
            catch (Exception ex)
            {
               APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace , 0);
            }
            finally
            {
                objfrmTrackingOptions = null;
            }
        }

        /// <summary>
        /// The layout follows the report type by item text. USB File Transfer History shows file
        /// operations and output in a form 700 pixels tall, and every other type returns to the
        /// compact 530 layout. The Items.Count guard skips calls raised while the list is empty
        /// during refilling.
        /// </summary>
        private void cboSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSort.Items.Count > 0)
            {

                // This compares the displayed text of the type box with the exact item name, not
                // the index.
                if (cboReportTypes.Text == "USB File Transfer History")
                {
                    this.grpFileOperations.Visible = true;
                    this.gbSelectMode.Location = new Point(8, 421);
                    this.gbReporting.Location = new Point(8, 501);
                    this.grpOutput.Location = new Point(8, 582);
                    this.btnDeleteDeviceHistory.Location = new Point(8, 640);
                    this.btnSaveAs.Location = new Point(265, 640);
                    this.btnRunReport.Location = new Point(358, 640);
                    this.btnCancel.Location = new Point(451, 640);
                    grpOutput.Visible = true;
                    this.grpOutput.Location = new Point(8, 582);
                    // The 700-pixel form fits the file-operations group between the options group
                    // and the relocated mode, period and output groups.
                    this.Size = new Size(555, 700);
                }
                else
                {
                    this.grpFileOperations.Visible = false;
                    this.gbSelectMode.Location = new Point(8, 298);
                    this.gbReporting.Location = new Point(8, 386);
                    this.btnDeleteDeviceHistory.Location = new Point(8, 470);
                    this.btnSaveAs.Location = new Point(265, 470);
                    this.btnRunReport.Location = new Point(358, 470);
                    this.btnCancel.Location = new Point(451, 470);                                            
                    // The compact 530 layout keeps the output group hidden, because only the type
                    // handler shows it, for All Devices Accessed.
                    this.Size = new Size(555, 530);
                }
            }
        }

        /// <summary>
        /// This acts only while the file-operations group is visible. Choosing All locks the four
        /// boxes as checked. Leaving All selects Include only, with all boxes enabled and cleared,
        /// so the user must pick operations explicitly.
        /// </summary>
        private void rdoAllFileOperations_CheckedChanged(object sender, EventArgs e)
        {
            if (this.grpFileOperations.Visible)
            {
                if (this.rdoAllFileOperations.Checked)
                {
                    this.chkCreated.Enabled = this.chkDeleted.Enabled = this.chkRenameNewFile.Enabled = this.chkRenameOldFile.Enabled = false;
                    this.chkCreated.Checked = this.chkDeleted.Checked = this.chkRenameNewFile.Checked = this.chkRenameOldFile.Checked = true;
                }
                else
                {
                    // Checking rdoIncludeOnly here raises its handler, which finds All already
                    // unchecked and does nothing.
                    this.rdoIncludeOnly.Checked = this.chkCreated.Enabled = this.chkDeleted.Enabled = this.chkRenameNewFile.Enabled = this.chkRenameOldFile.Enabled = true;
                    this.chkCreated.Checked = this.chkDeleted.Checked = this.chkRenameNewFile.Checked = this.chkRenameOldFile.Checked = false;
                }
            }
        }

        private void rdoIncludeOnly_CheckedChanged(object sender, EventArgs e)
        {
            // This runs on both check and uncheck, but acts only when both radio buttons read as
            // checked at once. It then clears All.
            if (rdoIncludeOnly.Checked && rdoAllFileOperations.Checked)
            {
                rdoAllFileOperations.Checked = false;
            }
        }

        private void removeProfilesFromCombobox()
        {
            try
            {
                for (int i = 0; i < this.cboProfiles.Items.Count; i++)
                {
                    //Remove if other profiles exists
                    this.cboProfiles.Items.RemoveAt(i);
                }
            }
            catch(Exception ex)
            {
                //This exception thrown should not cause the app to exit.
                clsLogToFile.WriteFile("RemoveProfiles: " + ex.Message, EvnoLor.clsLogToFile.LOGTYPE.LOGERROR);
            }
        }

        /// <summary>
        /// Index 1 (CSV) relabels the button to Save Report.
        /// </summary>
        private void cboOutput_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnRunReport.Text = (this.cboOutput.SelectedIndex == 1) ? "Save Report" : "Run Report";
        }

        #region :  Designer    :
        /// <summary>
        /// The designer's component container is disposed only when disposing is true. Base
        /// disposal follows in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This builds the tall USB layout: buttons at y 639 and a client height of 666. The
        /// constructor and the layout handlers then move the controls. optUser starts disabled, the
        /// four file-operation boxes start checked and disabled, and grpOutput starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAPReportOptions));
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbReporting = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.nmuLastNDays = new System.Windows.Forms.NumericUpDown();
            this.optYestrerday = new System.Windows.Forms.RadioButton();
            this.btnCustom = new System.Windows.Forms.Button();
            this.optCustRange = new System.Windows.Forms.RadioButton();
            this.optAll = new System.Windows.Forms.RadioButton();
            this.optLastMonth = new System.Windows.Forms.RadioButton();
            this.optToday = new System.Windows.Forms.RadioButton();
            this.optLastWeek = new System.Windows.Forms.RadioButton();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbSelectMode = new System.Windows.Forms.GroupBox();
            this.pnlSelected = new System.Windows.Forms.Panel();
            this.txtGroupName = new System.Windows.Forms.Label();
            this.lblGroup = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.optPC = new System.Windows.Forms.RadioButton();
            this.btnPCUser = new System.Windows.Forms.Button();
            this.optUser = new System.Windows.Forms.RadioButton();
            this.gbReportType = new System.Windows.Forms.GroupBox();
            this.lblDomains = new System.Windows.Forms.Label();
            this.nudTopN = new System.Windows.Forms.NumericUpDown();
            this.lblNumberN = new System.Windows.Forms.Label();
            this.lblReportTypes = new System.Windows.Forms.Label();
            this.cboReportTypes = new System.Windows.Forms.ComboBox();
            this.cboSort = new System.Windows.Forms.ComboBox();
            this.lblSort = new System.Windows.Forms.Label();
            this.btnRunReport = new System.Windows.Forms.Button();
            this.picScheduler = new System.Windows.Forms.PictureBox();
            this.btnDeleteDeviceHistory = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtGroup = new System.Windows.Forms.TextBox();
            this.gbProfile = new System.Windows.Forms.GroupBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.cboProfiles = new System.Windows.Forms.ComboBox();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.lnkTrackingOptions = new System.Windows.Forms.LinkLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cboOrderBy = new System.Windows.Forms.ComboBox();
            this.lblOrderBy = new System.Windows.Forms.Label();
            this.grpFileOperations = new System.Windows.Forms.GroupBox();
            this.chkRenameNewFile = new System.Windows.Forms.CheckBox();
            this.chkRenameOldFile = new System.Windows.Forms.CheckBox();
            this.chkDeleted = new System.Windows.Forms.CheckBox();
            this.chkCreated = new System.Windows.Forms.CheckBox();
            this.rdoIncludeOnly = new System.Windows.Forms.RadioButton();
            this.rdoAllFileOperations = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.grpOutput = new System.Windows.Forms.GroupBox();
            this.cboOutput = new System.Windows.Forms.ComboBox();
            this.gbReporting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmuLastNDays)).BeginInit();
            this.gbSelectMode.SuspendLayout();
            this.pnlSelected.SuspendLayout();
            this.gbReportType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTopN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScheduler)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.gbProfile.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.grpFileOperations.SuspendLayout();
            this.grpOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.Location = new System.Drawing.Point(49, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(218, 21);
            this.label1.TabIndex = 62;
            this.label1.Text = "Device Reports";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(451, 639);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 21);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbReporting
            // 
            this.gbReporting.Controls.Add(this.label3);
            this.gbReporting.Controls.Add(this.nmuLastNDays);
            this.gbReporting.Controls.Add(this.optYestrerday);
            this.gbReporting.Controls.Add(this.btnCustom);
            this.gbReporting.Controls.Add(this.optCustRange);
            this.gbReporting.Controls.Add(this.optAll);
            this.gbReporting.Controls.Add(this.optLastMonth);
            this.gbReporting.Controls.Add(this.optToday);
            this.gbReporting.Controls.Add(this.optLastWeek);
            this.gbReporting.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gbReporting.Location = new System.Drawing.Point(8, 501);
            this.gbReporting.Name = "gbReporting";
            this.gbReporting.Size = new System.Drawing.Size(530, 75);
            this.gbReporting.TabIndex = 5;
            this.gbReporting.TabStop = false;
            this.gbReporting.Text = "Reporting Period";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(119, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "days";
            // 
            // nmuLastNDays
            // 
            this.nmuLastNDays.Location = new System.Drawing.Point(69, 43);
            this.nmuLastNDays.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.nmuLastNDays.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nmuLastNDays.Name = "nmuLastNDays";
            this.nmuLastNDays.Size = new System.Drawing.Size(46, 21);
            this.nmuLastNDays.TabIndex = 7;
            this.nmuLastNDays.Value = new decimal(new int[] { 7, 0, 0, 0 });
            // 
            // optYestrerday
            // 
            this.optYestrerday.AutoSize = true;
            this.optYestrerday.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optYestrerday.Location = new System.Drawing.Point(380, 20);
            this.optYestrerday.Name = "optYestrerday";
            this.optYestrerday.Size = new System.Drawing.Size(74, 17);
            this.optYestrerday.TabIndex = 2;
            this.optYestrerday.Text = "Yesterday";
            this.optYestrerday.UseVisualStyleBackColor = true;
            this.optYestrerday.CheckedChanged += new System.EventHandler(this.optYestrerday_CheckedChanged);
            // 
            // btnCustom
            // 
            this.btnCustom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCustom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCustom.Location = new System.Drawing.Point(488, 41);
            this.btnCustom.Name = "btnCustom";
            this.btnCustom.Size = new System.Drawing.Size(28, 21);
            this.btnCustom.TabIndex = 6;
            this.btnCustom.Text = "...";
            this.btnCustom.UseVisualStyleBackColor = true;
            this.btnCustom.Click += new System.EventHandler(this.btnCustom_Click);
            // 
            // optCustRange
            // 
            this.optCustRange.AutoSize = true;
            this.optCustRange.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optCustRange.Location = new System.Drawing.Point(380, 43);
            this.optCustRange.Name = "optCustRange";
            this.optCustRange.Size = new System.Drawing.Size(95, 17);
            this.optCustRange.TabIndex = 5;
            this.optCustRange.Text = "Custom Range";
            this.optCustRange.UseVisualStyleBackColor = true;
            this.optCustRange.CheckedChanged += new System.EventHandler(this.optCustRange_CheckedChanged);
            // 
            // optAll
            // 
            this.optAll.AutoSize = true;
            this.optAll.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optAll.Location = new System.Drawing.Point(21, 20);
            this.optAll.Name = "optAll";
            this.optAll.Size = new System.Drawing.Size(36, 17);
            this.optAll.TabIndex = 0;
            this.optAll.Text = "All";
            this.optAll.UseVisualStyleBackColor = true;
            this.optAll.CheckedChanged += new System.EventHandler(this.optAll_CheckedChanged);
            // 
            // optLastMonth
            // 
            this.optLastMonth.AutoSize = true;
            this.optLastMonth.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optLastMonth.Location = new System.Drawing.Point(204, 43);
            this.optLastMonth.Name = "optLastMonth";
            this.optLastMonth.Size = new System.Drawing.Size(78, 17);
            this.optLastMonth.TabIndex = 4;
            this.optLastMonth.Text = "Last Month";
            this.optLastMonth.UseVisualStyleBackColor = true;
            this.optLastMonth.CheckedChanged += new System.EventHandler(this.optLastMonth_CheckedChanged);
            // 
            // optToday
            // 
            this.optToday.AutoSize = true;
            this.optToday.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optToday.Location = new System.Drawing.Point(204, 20);
            this.optToday.Name = "optToday";
            this.optToday.Size = new System.Drawing.Size(55, 17);
            this.optToday.TabIndex = 1;
            this.optToday.Text = "Today";
            this.optToday.UseVisualStyleBackColor = true;
            this.optToday.CheckedChanged += new System.EventHandler(this.optToday_CheckedChanged);
            // 
            // optLastWeek
            // 
            this.optLastWeek.AutoSize = true;
            this.optLastWeek.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optLastWeek.Location = new System.Drawing.Point(21, 43);
            this.optLastWeek.Name = "optLastWeek";
            this.optLastWeek.Size = new System.Drawing.Size(48, 17);
            this.optLastWeek.TabIndex = 3;
            this.optLastWeek.Text = "Last ";
            this.optLastWeek.UseVisualStyleBackColor = true;
            this.optLastWeek.CheckedChanged += new System.EventHandler(this.optLastWeek_CheckedChanged);
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblHeader.Location = new System.Drawing.Point(48, 27);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(310, 13);
            this.lblHeader.TabIndex = 60;
            this.lblHeader.Text = "Device Reports - Select the parameters for generating reports.";
            // 
            // gbSelectMode
            // 
            this.gbSelectMode.Controls.Add(this.pnlSelected);
            this.gbSelectMode.Controls.Add(this.lblMessage);
            this.gbSelectMode.Controls.Add(this.optPC);
            this.gbSelectMode.Controls.Add(this.btnPCUser);
            this.gbSelectMode.Controls.Add(this.optUser);
            this.gbSelectMode.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gbSelectMode.Location = new System.Drawing.Point(8, 421);
            this.gbSelectMode.Name = "gbSelectMode";
            this.gbSelectMode.Size = new System.Drawing.Size(530, 79);
            this.gbSelectMode.TabIndex = 4;
            this.gbSelectMode.TabStop = false;
            this.gbSelectMode.Text = "Select the PCs or Users";
            // 
            // pnlSelected
            // 
            this.pnlSelected.Controls.Add(this.txtGroupName);
            this.pnlSelected.Controls.Add(this.lblGroup);
            this.pnlSelected.Location = new System.Drawing.Point(12, 15);
            this.pnlSelected.Name = "pnlSelected";
            this.pnlSelected.Size = new System.Drawing.Size(505, 26);
            this.pnlSelected.TabIndex = 3;
            this.pnlSelected.Visible = false;
            // 
            // txtGroupName
            // 
            this.txtGroupName.AutoSize = true;
            this.txtGroupName.BackColor = System.Drawing.Color.Transparent;
            this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
            this.txtGroupName.Location = new System.Drawing.Point(205, 6);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Size = new System.Drawing.Size(169, 13);
            this.txtGroupName.TabIndex = 6;
            this.txtGroupName.Text = "Report for Group / PC / User ";
            // 
            // lblGroup
            // 
            this.lblGroup.AutoSize = true;
            this.lblGroup.BackColor = System.Drawing.Color.Transparent;
            this.lblGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblGroup.Location = new System.Drawing.Point(6, 6);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(172, 13);
            this.lblGroup.TabIndex = 5;
            this.lblGroup.Text = "Report for Group / PC / User :";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMessage.Location = new System.Drawing.Point(12, 21);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(217, 13);
            this.lblMessage.TabIndex = 4;
            this.lblMessage.Text = "Select PCs and Users for report generation.";
            // 
            // optPC
            // 
            this.optPC.AutoSize = true;
            this.optPC.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optPC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optPC.Location = new System.Drawing.Point(102, 47);
            this.optPC.Name = "optPC";
            this.optPC.Size = new System.Drawing.Size(38, 17);
            this.optPC.TabIndex = 0;
            this.optPC.TabStop = true;
            this.optPC.Text = "PC";
            this.optPC.UseVisualStyleBackColor = true;
            this.optPC.CheckedChanged += new System.EventHandler(this.optPC_CheckedChanged);
            // 
            // btnPCUser
            // 
            this.btnPCUser.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPCUser.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPCUser.Location = new System.Drawing.Point(429, 45);
            this.btnPCUser.Name = "btnPCUser";
            this.btnPCUser.Size = new System.Drawing.Size(87, 21);
            this.btnPCUser.TabIndex = 2;
            this.btnPCUser.Text = "PC&s/Users";
            this.btnPCUser.UseVisualStyleBackColor = true;
            this.btnPCUser.Click += new System.EventHandler(this.btnPCUser_Click);
            // 
            // optUser
            // 
            this.optUser.AutoSize = true;
            this.optUser.Enabled = false;
            this.optUser.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optUser.ForeColor = System.Drawing.SystemColors.ControlText;
            this.optUser.Location = new System.Drawing.Point(279, 47);
            this.optUser.Name = "optUser";
            this.optUser.Size = new System.Drawing.Size(48, 17);
            this.optUser.TabIndex = 1;
            this.optUser.TabStop = true;
            this.optUser.Text = "User";
            this.optUser.UseVisualStyleBackColor = true;
            this.optUser.CheckedChanged += new System.EventHandler(this.optUser_CheckedChanged);
            // 
            // gbReportType
            // 
            this.gbReportType.Controls.Add(this.lblDomains);
            this.gbReportType.Controls.Add(this.nudTopN);
            this.gbReportType.Controls.Add(this.lblNumberN);
            this.gbReportType.Controls.Add(this.lblReportTypes);
            this.gbReportType.Controls.Add(this.cboReportTypes);
            this.gbReportType.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gbReportType.Location = new System.Drawing.Point(8, 144);
            this.gbReportType.Name = "gbReportType";
            this.gbReportType.Size = new System.Drawing.Size(530, 87);
            this.gbReportType.TabIndex = 3;
            this.gbReportType.TabStop = false;
            this.gbReportType.Text = "Report Type";
            // 
            // lblDomains
            // 
            this.lblDomains.AutoSize = true;
            this.lblDomains.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDomains.Location = new System.Drawing.Point(170, 57);
            this.lblDomains.Name = "lblDomains";
            this.lblDomains.Size = new System.Drawing.Size(51, 13);
            this.lblDomains.TabIndex = 64;
            this.lblDomains.Text = "Machines";
            // 
            // nudTopN
            // 
            this.nudTopN.Enabled = false;
            this.nudTopN.Location = new System.Drawing.Point(112, 52);
            this.nudTopN.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudTopN.Name = "nudTopN";
            this.nudTopN.Size = new System.Drawing.Size(52, 21);
            this.nudTopN.TabIndex = 1;
            this.nudTopN.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // lblNumberN
            // 
            this.lblNumberN.AutoSize = true;
            this.lblNumberN.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNumberN.Location = new System.Drawing.Point(16, 56);
            this.lblNumberN.Name = "lblNumberN";
            this.lblNumberN.Size = new System.Drawing.Size(78, 13);
            this.lblNumberN.TabIndex = 5;
            this.lblNumberN.Text = "Return the top";
            // 
            // lblReportTypes
            // 
            this.lblReportTypes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReportTypes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblReportTypes.Location = new System.Drawing.Point(316, 22);
            this.lblReportTypes.Name = "lblReportTypes";
            this.lblReportTypes.Size = new System.Drawing.Size(201, 47);
            this.lblReportTypes.TabIndex = 4;
            this.lblReportTypes.Text = "Report Types";
            // 
            // cboReportTypes
            // 
            this.cboReportTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportTypes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboReportTypes.Items.AddRange(new object[] {
            "USB File Transfer History",
            "All Devices Accessed",
            "Access of Allowed Devices",
            "Access of Blocked Devices",
            "Allowed vs. Denied Access",
            "Top N Active Machines"});
            this.cboReportTypes.Location = new System.Drawing.Point(13, 19);
            this.cboReportTypes.Name = "cboReportTypes";
            this.cboReportTypes.Size = new System.Drawing.Size(297, 21);
            this.cboReportTypes.TabIndex = 0;
            this.cboReportTypes.SelectedIndexChanged += new System.EventHandler(this.cboReportTypes_SelectedIndexChanged);
            // 
            // cboSort
            // 
            this.cboSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSort.FormattingEnabled = true;
            this.cboSort.Items.AddRange(new object[] {
            "Allowed Devices",
            "Denied  Devices",
            "Computer Name"});
            this.cboSort.Location = new System.Drawing.Point(58, 20);
            this.cboSort.Name = "cboSort";
            this.cboSort.Size = new System.Drawing.Size(184, 21);
            this.cboSort.TabIndex = 2;
            this.cboSort.SelectedIndexChanged += new System.EventHandler(this.cboSort_SelectedIndexChanged);
            // 
            // lblSort
            // 
            this.lblSort.AutoSize = true;
            this.lblSort.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSort.Location = new System.Drawing.Point(8, 24);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new System.Drawing.Size(42, 13);
            this.lblSort.TabIndex = 66;
            this.lblSort.Text = "Sort &By";
            // 
            // btnRunReport
            // 
            this.btnRunReport.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRunReport.BackgroundImage")));
            this.btnRunReport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnRunReport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRunReport.Location = new System.Drawing.Point(358, 639);
            this.btnRunReport.Name = "btnRunReport";
            this.btnRunReport.Size = new System.Drawing.Size(87, 21);
            this.btnRunReport.TabIndex = 8;
            this.btnRunReport.Text = "&Run Report";
            this.btnRunReport.UseVisualStyleBackColor = true;
            this.btnRunReport.Click += new System.EventHandler(this.btnRunReport_Click);
            // 
            // picScheduler
            // 
            this.picScheduler.Image = global::PelmeRix.Properties.Resources.APreports32;
            this.picScheduler.Location = new System.Drawing.Point(10, 7);
            this.picScheduler.Name = "picScheduler";
            this.picScheduler.Size = new System.Drawing.Size(32, 32);
            this.picScheduler.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picScheduler.TabIndex = 61;
            this.picScheduler.TabStop = false;
            // 
            // btnDeleteDeviceHistory
            // 
            this.btnDeleteDeviceHistory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDeleteDeviceHistory.BackgroundImage")));
            this.btnDeleteDeviceHistory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnDeleteDeviceHistory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDeleteDeviceHistory.Location = new System.Drawing.Point(8, 639);
            this.btnDeleteDeviceHistory.Name = "btnDeleteDeviceHistory";
            this.btnDeleteDeviceHistory.Size = new System.Drawing.Size(133, 21);
            this.btnDeleteDeviceHistory.TabIndex = 6;
            this.btnDeleteDeviceHistory.Text = "&Delete Device History";
            this.btnDeleteDeviceHistory.UseVisualStyleBackColor = true;
            this.btnDeleteDeviceHistory.Click += new System.EventHandler(this.btnDeleteDeviceHistory_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Controls.Add(this.txtGroup);
            this.groupBox1.Location = new System.Drawing.Point(8, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(530, 41);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblName.Location = new System.Drawing.Point(6, 17);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(177, 13);
            this.lblName.TabIndex = 64;
            this.lblName.Text = "Enable Device Reporting for Group:";
            // 
            // txtGroup
            // 
            this.txtGroup.BackColor = System.Drawing.Color.White;
            this.txtGroup.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGroup.ForeColor = System.Drawing.Color.Crimson;
            this.txtGroup.Location = new System.Drawing.Point(184, 17);
            this.txtGroup.Name = "txtGroup";
            this.txtGroup.ReadOnly = true;
            this.txtGroup.Size = new System.Drawing.Size(186, 14);
            this.txtGroup.TabIndex = 63;
            this.txtGroup.TabStop = false;
            // 
            // gbProfile
            // 
            this.gbProfile.Controls.Add(this.btnDelete);
            this.gbProfile.Controls.Add(this.cboProfiles);
            this.gbProfile.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gbProfile.Location = new System.Drawing.Point(8, 84);
            this.gbProfile.Name = "gbProfile";
            this.gbProfile.Size = new System.Drawing.Size(530, 59);
            this.gbProfile.TabIndex = 2;
            this.gbProfile.TabStop = false;
            this.gbProfile.Text = "Report Profile";
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDelete.Location = new System.Drawing.Point(430, 22);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(87, 21);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // cboProfiles
            // 
            this.cboProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProfiles.FormattingEnabled = true;
            this.cboProfiles.Location = new System.Drawing.Point(13, 22);
            this.cboProfiles.Name = "cboProfiles";
            this.cboProfiles.Size = new System.Drawing.Size(409, 21);
            this.cboProfiles.TabIndex = 0;
            this.cboProfiles.SelectionChangeCommitted += new System.EventHandler(this.cboProfiles_SelectionChangeCommitted);
            this.cboProfiles.SelectedIndexChanged += new System.EventHandler(this.cboProfiles_SelectedIndexChanged);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSaveAs.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSaveAs.Location = new System.Drawing.Point(265, 639);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(87, 21);
            this.btnSaveAs.TabIndex = 7;
            this.btnSaveAs.Text = "&Save Profile";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // lnkTrackingOptions
            // 
            this.lnkTrackingOptions.AutoSize = true;
            this.lnkTrackingOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkTrackingOptions.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lnkTrackingOptions.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkTrackingOptions.Location = new System.Drawing.Point(451, 27);
            this.lnkTrackingOptions.Name = "lnkTrackingOptions";
            this.lnkTrackingOptions.Size = new System.Drawing.Size(87, 13);
            this.lnkTrackingOptions.TabIndex = 0;
            this.lnkTrackingOptions.TabStop = true;
            this.lnkTrackingOptions.Text = "Tracking Options";
            this.lnkTrackingOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkTrackingOptions_LinkClicked);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cboOrderBy);
            this.groupBox2.Controls.Add(this.lblOrderBy);
            this.groupBox2.Controls.Add(this.cboSort);
            this.groupBox2.Controls.Add(this.lblSort);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.groupBox2.Location = new System.Drawing.Point(8, 237);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(530, 54);
            this.groupBox2.TabIndex = 63;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Options";
            // 
            // cboOrderBy
            // 
            this.cboOrderBy.DisplayMember = "0";
            this.cboOrderBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrderBy.FormattingEnabled = true;
            this.cboOrderBy.Items.AddRange(new object[] {
            "Descending",
            "Ascending"});
            this.cboOrderBy.Location = new System.Drawing.Point(337, 21);
            this.cboOrderBy.Name = "cboOrderBy";
            this.cboOrderBy.Size = new System.Drawing.Size(179, 21);
            this.cboOrderBy.TabIndex = 67;
            this.cboOrderBy.ValueMember = "0";
            // 
            // lblOrderBy
            // 
            this.lblOrderBy.AutoSize = true;
            this.lblOrderBy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOrderBy.Location = new System.Drawing.Point(287, 25);
            this.lblOrderBy.Name = "lblOrderBy";
            this.lblOrderBy.Size = new System.Drawing.Size(38, 13);
            this.lblOrderBy.TabIndex = 68;
            this.lblOrderBy.Text = "&Order ";
            // 
            // grpFileOperations
            // 
            this.grpFileOperations.Controls.Add(this.chkRenameNewFile);
            this.grpFileOperations.Controls.Add(this.chkRenameOldFile);
            this.grpFileOperations.Controls.Add(this.chkDeleted);
            this.grpFileOperations.Controls.Add(this.chkCreated);
            this.grpFileOperations.Controls.Add(this.rdoIncludeOnly);
            this.grpFileOperations.Controls.Add(this.rdoAllFileOperations);
            this.grpFileOperations.Controls.Add(this.label2);
            this.grpFileOperations.ForeColor = System.Drawing.SystemColors.Highlight;
            this.grpFileOperations.Location = new System.Drawing.Point(8, 298);
            this.grpFileOperations.Name = "grpFileOperations";
            this.grpFileOperations.Size = new System.Drawing.Size(530, 117);
            this.grpFileOperations.TabIndex = 64;
            this.grpFileOperations.TabStop = false;
            this.grpFileOperations.Text = "File Operations ";
            // 
            // chkRenameNewFile
            // 
            this.chkRenameNewFile.AutoSize = true;
            this.chkRenameNewFile.Checked = true;
            this.chkRenameNewFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRenameNewFile.Enabled = false;
            this.chkRenameNewFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkRenameNewFile.Location = new System.Drawing.Point(374, 84);
            this.chkRenameNewFile.Name = "chkRenameNewFile";
            this.chkRenameNewFile.Size = new System.Drawing.Size(118, 17);
            this.chkRenameNewFile.TabIndex = 6;
            this.chkRenameNewFile.Text = "Renamed - new file";
            this.chkRenameNewFile.UseVisualStyleBackColor = true;
            // 
            // chkRenameOldFile
            // 
            this.chkRenameOldFile.AutoSize = true;
            this.chkRenameOldFile.Checked = true;
            this.chkRenameOldFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRenameOldFile.Enabled = false;
            this.chkRenameOldFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkRenameOldFile.Location = new System.Drawing.Point(236, 84);
            this.chkRenameOldFile.Name = "chkRenameOldFile";
            this.chkRenameOldFile.Size = new System.Drawing.Size(112, 17);
            this.chkRenameOldFile.TabIndex = 5;
            this.chkRenameOldFile.Text = "Renamed - old file";
            this.chkRenameOldFile.UseVisualStyleBackColor = true;
            // 
            // chkDeleted
            // 
            this.chkDeleted.AutoSize = true;
            this.chkDeleted.Checked = true;
            this.chkDeleted.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDeleted.Enabled = false;
            this.chkDeleted.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkDeleted.Location = new System.Drawing.Point(147, 84);
            this.chkDeleted.Name = "chkDeleted";
            this.chkDeleted.Size = new System.Drawing.Size(63, 17);
            this.chkDeleted.TabIndex = 4;
            this.chkDeleted.Text = "Deleted";
            this.chkDeleted.UseVisualStyleBackColor = true;
            // 
            // chkCreated
            // 
            this.chkCreated.AutoSize = true;
            this.chkCreated.Checked = true;
            this.chkCreated.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCreated.Enabled = false;
            this.chkCreated.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkCreated.Location = new System.Drawing.Point(56, 84);
            this.chkCreated.Name = "chkCreated";
            this.chkCreated.Size = new System.Drawing.Size(65, 17);
            this.chkCreated.TabIndex = 3;
            this.chkCreated.Text = "Created";
            this.chkCreated.UseVisualStyleBackColor = true;
            // 
            // rdoIncludeOnly
            // 
            this.rdoIncludeOnly.AutoSize = true;
            this.rdoIncludeOnly.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rdoIncludeOnly.Location = new System.Drawing.Point(21, 61);
            this.rdoIncludeOnly.Name = "rdoIncludeOnly";
            this.rdoIncludeOnly.Size = new System.Drawing.Size(83, 17);
            this.rdoIncludeOnly.TabIndex = 2;
            this.rdoIncludeOnly.Text = "Include only";
            this.rdoIncludeOnly.UseVisualStyleBackColor = true;
            this.rdoIncludeOnly.CheckedChanged += new System.EventHandler(this.rdoIncludeOnly_CheckedChanged);
            // 
            // rdoAllFileOperations
            // 
            this.rdoAllFileOperations.AutoSize = true;
            this.rdoAllFileOperations.Checked = true;
            this.rdoAllFileOperations.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rdoAllFileOperations.Location = new System.Drawing.Point(21, 25);
            this.rdoAllFileOperations.Name = "rdoAllFileOperations";
            this.rdoAllFileOperations.Size = new System.Drawing.Size(107, 17);
            this.rdoAllFileOperations.TabIndex = 1;
            this.rdoAllFileOperations.TabStop = true;
            this.rdoAllFileOperations.Text = "All file operations";
            this.rdoAllFileOperations.UseVisualStyleBackColor = true;
            this.rdoAllFileOperations.CheckedChanged += new System.EventHandler(this.rdoAllFileOperations_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Gainsboro;
            this.label2.Location = new System.Drawing.Point(18, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(487, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "________________________________________________________________________________";
            // 
            // grpOutput
            // 
            this.grpOutput.Controls.Add(this.cboOutput);
            this.grpOutput.ForeColor = System.Drawing.SystemColors.Highlight;
            this.grpOutput.Location = new System.Drawing.Point(8, 582);
            this.grpOutput.Name = "grpOutput";
            this.grpOutput.Size = new System.Drawing.Size(530, 51);
            this.grpOutput.TabIndex = 65;
            this.grpOutput.TabStop = false;
            this.grpOutput.Text = "Output ";
            this.grpOutput.Visible = false;
            // 
            // cboOutput
            // 
            this.cboOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOutput.FormattingEnabled = true;
            this.cboOutput.Items.AddRange(new object[] {
            "Crystal Report Viewer (Recommended)",
            "CSV"});
            this.cboOutput.Location = new System.Drawing.Point(9, 20);
            this.cboOutput.Name = "cboOutput";
            this.cboOutput.Size = new System.Drawing.Size(211, 21);
            this.cboOutput.TabIndex = 3;
            this.cboOutput.SelectedIndexChanged += new System.EventHandler(this.cboOutput_SelectedIndexChanged);
            // 
            // frmAPReportOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(545, 666);
            this.Controls.Add(this.grpOutput);
            this.Controls.Add(this.btnDeleteDeviceHistory);
            this.Controls.Add(this.grpFileOperations);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lnkTrackingOptions);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.gbProfile);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbSelectMode);
            this.Controls.Add(this.gbReportType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRunReport);
            this.Controls.Add(this.gbReporting);
            this.Controls.Add(this.picScheduler);
            this.Controls.Add(this.lblHeader);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAPReportOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device Reports";
            this.Load += new System.EventHandler(this.frmAPReportOptions_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAPReportOptions_FormClosed);
            this.gbReporting.ResumeLayout(false);
            this.gbReporting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmuLastNDays)).EndInit();
            this.gbSelectMode.ResumeLayout(false);
            this.gbSelectMode.PerformLayout();
            this.pnlSelected.ResumeLayout(false);
            this.pnlSelected.PerformLayout();
            this.gbReportType.ResumeLayout(false);
            this.gbReportType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTopN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picScheduler)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbProfile.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpFileOperations.ResumeLayout(false);
            this.grpFileOperations.PerformLayout();
            this.grpOutput.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
