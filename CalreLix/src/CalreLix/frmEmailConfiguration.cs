/*
 * Loads the email-report delivery settings through the GET_EMAIL_CONFIGURATION stored procedure,
 * shows them in the form, and writes them back when the user applies. Load reads the stored row
 * and copies it into the checkboxes and into shared Config fields. It reads the registry to decide
 * whether the save path may be edited here, then calls chkSaveEmail_CheckedChanged directly so the
 * dependent controls match the loaded state, and finally clears the change flags. Most edits only
 * enable Apply. Setting Checked or Text from code raises the wired event handlers, so one
 * assignment can cascade through txtSavePath_TextChanged, chkViewCredentials_CheckedChanged and
 * checkfilepath. The static fields are shared by every instance of the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvnoLor;
using Microsoft.Win32;
using System.IO;

namespace CalreLix
{
    public partial class frmEmailConfiguration : Form
    {
        /// <summary>
        /// Set to 1 only by the save-copy and disable-email checkbox handlers, and reset to 0 by
        /// Load and Apply; btnOk_Click prompts to save only while it is 1.
        /// </summary>
        public static int madeChange;
        /// <summary>
        /// 0 unless the registry value read by isRemoteServer is nonzero; any nonzero value locks
        /// the save path and its Browse button.
        /// </summary>
        public static int chkRemoteServer;
        /// <summary>
        /// Snapshot of the credentials last loaded from the database by LoadNetworkCredentials;
        /// checkfilepath and txtSavePath_TextChanged put these back when the typed path equals the
        /// stored path.
        /// </summary>
        string strDomainName = null;
        string strUserName = null;
        string strPassword = null;
        /// <summary>
        /// 0/1 copy of chkNotifybyEmail, also pushed into Config.g_intNotifyByEmail for
        /// btnApply_Click to read.
        /// </summary>
        int intNotify;
        int intEnableCredentials;
        /// <summary>
        /// Copy of the stored ENABLECREDENTIALS column; LoadNetworkCredentials fills the credential
        /// boxes only when this is 1.
        /// </summary>
        public static int checkstatusCredential = 0;

        public frmEmailConfiguration()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Fallback path from the selector-7 query, used when Config.g_fileSaveLocation is empty.
        /// </summary>
        public static string strDefaultLocation = null;
        /// <summary>
        /// Vertical offset added to the form's Y position when placing help; it is not assigned in
        /// this class.
        /// </summary>
        public static int inthelpPosition;

        /// <summary>
        /// Used by btnApply_Click to read the configured email address.
        /// </summary>
        clsEmailScheduler objclsEmailScheduler = new clsEmailScheduler();
        private void frmEmailConfiguration_Load(object sender, EventArgs e)
        {
            try
            {
                lblInfo.Text = "";
                numericUpDown1.Enabled = false;
                DataTable dataTable = new DataTable();
                // Only null is checked here; a failed query returns an empty table, so Rows[0]
                // throws and the catch below logs it.
                dataTable = getEmailConfiguration(3, 0, 0, 0, "",Config.g_intNotifyByEmail,Config.g_enableCredentials);
                if (dataTable != null)
                {
                    // Any nonzero stored value counts as checked, e.g. 2 gives true.
                    chkDisableEmail.Checked = Convert.ToInt16(dataTable.Rows[0]["INTVAL1"]) == 0 ? false : true;
                    chkSaveEmail.Checked = Convert.ToInt16(dataTable.Rows[0]["INTVAL2"]) == 0 ? false : true;
                    // Stored before chkSaveEmail_CheckedChanged runs, because that handler fills
                    // the path box from this field.
                    Config.g_fileSaveLocation = dataTable.Rows[0]["SAVED_PATH"].ToString();
                    chkNotifybyEmail.Checked = Convert.ToInt32(dataTable.Rows[0]["NOTIFYSTATUS"]) == 1 ? true : false;
                    chkViewCredentials.Checked = Convert.ToInt32(dataTable.Rows[0]["ENABLECREDENTIALS"]) == 1 ? true : false;
                    // The chained assignment updates both the global setting and the static flag
                    // that LoadNetworkCredentials tests.
                    Config.g_enableCredentials = checkstatusCredential = Convert.ToInt32(dataTable.Rows[0]["ENABLECREDENTIALS"]);
                    // The delete-old-reports controls are hidden on every load, so chkDelFiles and
                    // its day count cannot be reached from this form.
                    chkDelFiles.Visible = label6.Visible = numericUpDown1.Visible = chkDisableEmail.Enabled = label1.Enabled = false;
                    strDefaultLocation = getEmailConfiguration(7, 0, 0, 0, "",Convert.ToInt32(chkNotifybyEmail.Checked),Convert.ToInt32( chkViewCredentials.Checked)).Rows[0]["SAVED_PATH"].ToString();
                    chkRemoteServer = isRemoteServer();
                    // On the local-server path the box may still be empty here, which sends
                    // LoadNetworkCredentials to SetControlsToFalse; the handler call further down
                    // runs it again after the path is filled.
                    LoadNetworkCredentials();
                    
                    if (chkRemoteServer == 0)
                    {
                        // Browsing and typing a path are allowed only when saving copies is
                        // enabled.
                        btnBrowse.Enabled = txtSavePath.Enabled = (chkSaveEmail.Checked == true ? true : false);
                        positionControl(0);
                      
                    }
                    else
                    {
                        // On a remote client the path always comes from the selector-7 query and
                        // overwrites the global location, so the saved location shown is never
                        // editable here.
                        txtSavePath.Text = Config.g_fileSaveLocation = getEmailConfiguration(7, 0, 0, 0, "", Config.g_intNotifyByEmail, Config.g_enableCredentials).Rows[0]["SAVED_PATH"].ToString();
                        txtSavePath.Enabled = btnBrowse.Enabled = false;
                        positionControl(1);
                      
                    }
                    dataTable.Clear();
                    // Called directly because setting Checked above raises CheckedChanged only if
                    // the value actually changed; this makes sure the dependent controls are
                    // synced even when the box stays unchecked.
                    chkSaveEmail_CheckedChanged(sender, e);
                    // The handler just called sets madeChange and enables Apply, so both are reset
                    // here to show the freshly loaded state as unchanged.
                    madeChange = 0;
                    Config.g_madeChanges = 0;
                    btnApply.Enabled = false;
                    lnkHelp.Visible = lblWarning.Visible = (chkSaveEmail.Checked == true ? true : false);
                }
                else
                    clsLogToFile.WriteFile("Unable to load the data.", clsLogToFile.LOGTYPE.LOGERROR, true);
            }
            catch (Exception exp)
            {
                // Failures are logged as warnings with their HRESULT and stack, and the form stays
                // open with whatever was set before the error.
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
        }

        public void LoadNetworkCredentials()
        {
            try
            {
                // Any path containing a double backslash is treated as a network share, e.g.
                // "\\server\reports".
                if (txtSavePath.Text.Contains(@"\\"))
                {
                    
                    if (checkstatusCredential == 1)
                    {
                        pcDomainInfo.Visible = true;
                        grpNetwork.Enabled = true;
                        DataTable dt = new DataTable();
                        // This returns null if the query failed; reading Rows on null then throws
                        // and falls to the catch below.
                        dt = getNetworkCredentials();
             
                        // Each row overwrites the previous one, so with several rows the last
                        // row's values remain in the boxes and the snapshot fields.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Setting Text raises the TextChanged handlers, which enable Apply.
                            strDomainName = txtDomainName.Text = dt.Rows[i]["DOMAIN_NAME"].ToString();
                            strUserName = txtUsername.Text = dt.Rows[i]["USERNAME"].ToString();
                            strPassword = txtPassword.Text = dt.Rows[i]["PASSWORD"].ToString();
                        }
                    }
                    else
                    {
                        pcDomainInfo.Visible = false;
                    }
                }
                else
                {
                    SetControlsToFalse();
                    
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
        }

        /// <summary>
        /// Runs EMAIL_GETNAME_SETTINGS_BR with no parameters; any exception is swallowed and null
        /// is returned.
        /// </summary>
        public DataTable getNetworkCredentials()
        {
            DataTable dt = null;
            try
            {
                ExecuteQueries execute = new ExecuteQueries();
                obviTor paramlist = new obviTor();

                dt = execute.SearchStoredProcedureDataTable("EMAIL_GETNAME_SETTINGS_BR", paramlist);
            }
            catch (Exception)
            {
            }

            return dt;
        }

        /// <summary>
        /// Every argument is sent as a string parameter, including the path, which is sent as
        /// given. On failure the exception is logged and an empty DataTable is returned rather than
        /// null, so callers that index Rows[0] throw inside their own try blocks.
        /// </summary>
        public DataTable getEmailConfiguration(int Sel_Type, int setDays, int disableEmail, int enableSave, string savePath,int NotifyStatus, int ENABLECREDENTIALS)
        {
            ExecuteQueries objClass = new ExecuteQueries();
            obviTor paramlist = new obviTor();
            DataTable dtResult = new DataTable();
            try
            {
                paramlist.InsertParam("SEL_TYPE", Sel_Type.ToString());
                paramlist.InsertParam("SET_DAYS", setDays.ToString());
                paramlist.InsertParam("DISABLE_EMAIL", disableEmail.ToString());
                paramlist.InsertParam("ENABLE_SAVE", enableSave.ToString());
                paramlist.InsertParam("SAVE_PATH", savePath);
                paramlist.InsertParam("NOTIFY_STATUS", NotifyStatus.ToString());
                paramlist.InsertParam("ENABLE_CREDENTIALS", ENABLECREDENTIALS.ToString());
                dtResult = objClass.SearchStoredProcedureDataTable("GET_EMAIL_CONFIGURATION", paramlist);
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }

            return dtResult;
        }

        /// <summary>
        /// Returns the isRemoteServer registry value, or 0 when the key or value is missing or
        /// unreadable.
        /// </summary>
        private int isRemoteServer()
        {
            int _isRemoteClient = 0;
            RegistryKey Key = null;
            try
            {
                // The Wow6432Node location (the 32-bit registry view on 64-bit Windows) is tried
                // first, then the plain SOFTWARE path.
                Key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\BelreRix\cwConsole");
                if (Key == null)
                    Key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BelreRix\cwConsole");

                // If both opens failed, Key is null and this throws, which the catch turns into 0;
                // a missing value gives null, which Convert.ToInt16 also turns into 0.
                _isRemoteClient = Convert.ToInt16(Key.GetValue(@"isRemoteServer"));
            }
            catch (Exception exp)
            {
                _isRemoteClient = 0;
                clsLogToFile.WriteFile(exp.Message + Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.LOGERROR, true);
            }
            return _isRemoteClient;
        }

        /// <summary>
        /// Writes the form state back. Validation failures return early, and btnApply then stays
        /// enabled, which btnOk_Click reads as a failed save.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            
          ExecuteQueries objClass = new ExecuteQueries();
          string strQuery = null;
          BRAddin.LogUTY("Email report -> Email configuration", "Apply");
            Config.g_frmMsgBox_settings = new frmMessageBox_Settings();        
            try
            {
                //if the save file location is empty and if its the main server and the checkbox is checked then show message and stop it
                if ((string.IsNullOrEmpty(txtSavePath.Text)) && (chkRemoteServer == 0) && (chkSaveEmail.Checked))
                {
                    madeChange = 0;
                    MessageBox.Show("Please specify a valid location to save the reports.", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The settings row is written before the credential fields are checked, so an
                // early return for an empty domain, username or password still keeps the path and
                // flag changes already sent.
                getEmailConfiguration(4, 0, Convert.ToInt16(chkDisableEmail.Checked), Convert.ToInt16(chkSaveEmail.Checked), txtSavePath.Text, Convert.ToInt32(chkNotifybyEmail.Checked), Convert.ToInt32(chkViewCredentials.Checked));

                if (chkViewCredentials.Checked)
                {

                    if (txtDomainName.Text == string.Empty)
                    {
                        MessageBox.Show("Domain name cannot be empty.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    if (txtUsername.Text == string.Empty)
                    {
                        MessageBox.Show("Username cannot be empty.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    if (txtPassword.Text == string.Empty)
                    {
                        MessageBox.Show("Password cannot be empty.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // Single quotes are doubled so that a value such as O'Neil keeps the statement
                    // well-formed; the UPDATE has no WHERE clause, so every row of the table gets
                    // these values.
                    strQuery = "update EMAIL_SETTINGS_TABLE set DOMAIN_NAME='" + txtDomainName.Text.Replace("'", "''") + "',USERNAME='" + txtUsername.Text.Replace("'", "''") + "',PASSWORD='" + txtPassword.Text.Replace("'", "''") + "'";
                    objClass.ExecuteQuery(strQuery);
                }


                // The notify flag is the one kept up to date by checkBox1_CheckedChanged.
                if (Config.g_intNotifyByEmail == 1)
                {
                    // If no email address is configured, a settings prompt is shown, but the save
                    // has already happened and still counts as successful.
                    if (string.IsNullOrEmpty(objclsEmailScheduler.GetEmailSettings().Rows[0]["EMAIL_ADDRESS"].ToString()))
                    {
                        Config.g_frmMsgBox_settings.lbl2.Text = "to configure \"Email Settings\" for report generation.";
                        Config.g_frmMsgBox_settings.ShowDialog();
                       
                    }
                }
                btnApply.Enabled = false;
                madeChange = 0;
                // Tells other code through Config that settings were saved; madeChange itself is
                // cleared.
                Config.g_madeChanges = 1;


            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
        }

        /// <summary>
        /// Before opening the folder dialog, the network group is prepared from the current text,
        /// and credential boxes are blanked if the path sits on a mapped network drive.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            BRAddin.LogUTY("Email report -> Email configuration", "Browse");
            string strPath = "";
            string strMapenet = "";
             Boolean drvmap = false;

             try
             {
                 if (txtSavePath.Text.Contains(@"\\"))
                 {
                     if (chkViewCredentials.Checked)
                     {
                         grpNetwork.Enabled = true;
                         btnValidate.Enabled = true;
                     }
                    
                 }
                 else
                 {
                     // Local paths disable Test Connection but keep the group enabled.
                     btnValidate.Enabled = false;
                     grpNetwork.Enabled = true;
                 }
                

                 if (txtSavePath.Text.Contains(@"\"))
                 {
                     strPath = txtSavePath.Text;
                     FileInfo file = new System.IO.FileInfo(strPath);
                     // Example: "Z:\Reports" gives root "Z:\", which is the same form
                     // DriveInfo.Name uses, so the CompareTo test can match a mapped drive letter.
                     strMapenet = System.IO.Path.GetPathRoot(file.FullName);
                     DriveInfo[] drives = DriveInfo.GetDrives();
                     foreach (DriveInfo drive in drives)
                     {
                         string x = drive.Name;
                         if ((x.CompareTo(strMapenet) == 0) && (drive.DriveType == DriveType.Network))
                         {
                             drvmap = true;
                         }
                     }

                     if (drvmap == true)
                     {
                         grpNetwork.Enabled = true;
                         // Set to a single space rather than empty, so the empty-field checks in
                         // Apply and Test Connection do not trigger; each assignment also raises
                         // TextChanged.
                         txtDomainName.Text = txtPassword.Text = txtUsername.Text = " ";

                     }

                 }
                 
                 if (FBD.ShowDialog() == DialogResult.OK)
                 {
                     // Assigning the chosen folder raises txtSavePath_TextChanged, which
                     // re-evaluates the share and credential controls for the new path.
                     txtSavePath.Text = FBD.SelectedPath;
                    
                 }
             }
             catch (Exception exp)
             {
                 clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
             }

        }

        /// <summary>
        /// Only the save-copy and disable-email handlers set madeChange, so edits to the path,
        /// credentials or notify box enable Apply without bringing up this prompt.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
         
            BRAddin.LogUTY("Email report -> Email configuration", "OK");
            try
            {
                if (madeChange == 1)
                {
                    if (MessageBox.Show("Would you like to save the changes made?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
                    {
                        btnApply_Click(sender, e);
                        // Apply disables its button only on success, so a still-enabled button
                        // means validation stopped the save and the form must stay open.
                        if (btnApply.Enabled)
                            return;
                    }
                }
                this.Close();
            }
            catch (Exception exp)
            {

                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);

            }


        }

        /// <summary>
        /// Runs both from the checkbox and from Load. Checked re-reads the stored flags and path
        /// and turns the dependent controls on. Unchecked clears and disables them, including the
        /// path, whose TextChanged handler then unchecks and disables the credential controls.
        /// </summary>
        private void chkSaveEmail_CheckedChanged(object sender, EventArgs e)
        {
            // Path editing requires both saving enabled and the local server, e.g. checked with
            // chkRemoteServer = 1 leaves it disabled.
            btnBrowse.Enabled = txtSavePath.Enabled = ((chkSaveEmail.Checked == true) && (chkRemoteServer == 0) ? true : false);

            try
            {
                if (chkSaveEmail.Checked == true)
                {
                    // The disable-email box is reloaded from the database rather than kept as
                    // shown, which discards unsaved edits to it.
                    chkDisableEmail.Checked = Convert.ToInt16(getEmailConfiguration(3, 0, 0, 0, "", Config.g_intNotifyByEmail,Config.g_enableCredentials).Rows[0]["INTVAL1"]) > 0 ? true : false;
                    chkDisableEmail.Enabled = true;
                    // The global location set at Load wins, and the selector-7 default is used
                    // only when that is empty.
                    txtSavePath.Text = (string.IsNullOrEmpty(Config.g_fileSaveLocation)) ? strDefaultLocation : Config.g_fileSaveLocation;
                    // Called after the path is filled, because LoadNetworkCredentials decides from
                    // the path text whether it is a share.
                    LoadNetworkCredentials();
                    lnkHelp.Visible = lblWarning.Visible = true;
                    positionControl(1);                    
                    lblInfo.Visible = true;
                    chkNotifybyEmail.Enabled = true;
                    chkNotifybyEmail.Checked = (Convert.ToInt16(getEmailConfiguration(3, 0, 0, 0, "", Config.g_intNotifyByEmail,Config.g_enableCredentials).Rows[0]["NOTIFYSTATUS"]) > 0 ? true : false);
                    btnApply.Enabled = true;
                    label1.Visible = true;
                    grpNetwork.Enabled = true;
                    

                }
                else
                {
                    grpNetwork.Enabled = false;
                    chkDisableEmail.Checked = false;
                    chkDisableEmail.Enabled = false;
                    lnkHelp.Visible = lblWarning.Visible = false;
                    // The note text differs by server type; positionControl(0) leaves the labels
                    // untouched.
                    if (chkRemoteServer != 0)
                    {
                        positionControl(1);
                    }
                    else
                    {
                        positionControl(0);
                    }
                    lblInfo.Visible = false;
                    chkNotifybyEmail.Enabled = false;
                    chkNotifybyEmail.Checked = false;

                    label1.Visible = false;
                    txtDomainName.Text = null;
                    txtUsername.Text = null;
                    txtPassword.Text = null;
                    // Clearing the path triggers txtSavePath_TextChanged's non-share branch.
                    txtSavePath.Text = "";
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
            // Always reached, even after a logged error, so every run marks the form as changed;
            // Load undoes this right after its call.
            btnApply.Enabled = true;
            madeChange = 1;
        }

        /// <summary>
        /// Wired to chkDisableEmail. It records the state in Config.g_disableEmail and, when email
        /// is re-enabled, warns about schedules that have no destination.
        /// </summary>
        private void chkEnableEmail_CheckedChanged(object sender, EventArgs e)
        {
            madeChange = 1;
            btnApply.Enabled = true;
            try
            {
                if (chkDisableEmail.Checked)
                    Config.g_disableEmail = 1;
                else
                {
                    Config.g_disableEmail = 0;
                    displayWarning();
                }

            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
        }

        private void displayWarning()
        {
            try
            {
                // Any positive count from VERIFY_EMAILSCHEDULER triggers the message; a failed
                // query returns 0, so no warning appears.
                if (verifyEmailScheduler() > 0)
                {
                    string message = "One or more schedule is missing a destination email!" + Environment.NewLine + "Edit the schedule and add a destination email to enable the email delivery.";
                    MessageBox.Show(message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
        }

        /// <summary>
        /// Returns the scalar from VERIFY_EMAILSCHEDULER as an int, or 0 on any error.
        /// </summary>
        private int verifyEmailScheduler()
        {
            int id = 0;
            try
            {
                ExecuteQueries execute = new ExecuteQueries();
                obviTor paramlist = new obviTor();

                id = Convert.ToInt32(execute.ExecuteStoredProcedureScalar("VERIFY_EMAILSCHEDULER", paramlist));
            }
            catch (Exception exp)
            {
                id = 0;
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
            return id;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void linkLabel1_MouseHover(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends the day count through selector 2 and returns true once that call returns.
        /// </summary>
        private bool updateDeleteDays()
        {
            DataTable dt = new DataTable();
            ExecuteQueries objClass = new ExecuteQueries();
            obviTor paramlist = new obviTor();
            bool result = false;
            try
            {
                getEmailConfiguration(2, Convert.ToInt32(numericUpDown1.Value), 0, 0, "",Config.g_intNotifyByEmail,Config.g_enableCredentials);
                result = true;

            }
            catch (Exception exp)
            {
                result = false;
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }

            return result;
        }

        /// <summary>
        /// Enables the day counter only when both deleting and saving are checked, then loads the
        /// stored day count from selector 1.
        /// </summary>
        private void chkDelFiles_CheckedChanged(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                numericUpDown1.Enabled = (chkDelFiles.Checked == true) && (chkSaveEmail.Checked == true) ? true : false;
                btnApply.Enabled = true;
                dt = getEmailConfiguration(1, 0, 0, 0, "",Config.g_intNotifyByEmail,Config.g_enableCredentials);
                // The designer leaves NumericUpDown at its default 0–100 range, so a stored value
                // above 100 throws here and is logged; a valid value raises ValueChanged, which
                // enables Apply.
                numericUpDown1.Value = Convert.ToInt32(dt.Rows[0]["INTVAL1"]);
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }
       

        /// <summary>
        /// Compares the typed path with the stored SAVE_TO_PATH. When they match, the credential
        /// snapshot is restored. When they differ, the current entries stay and the credentials box
        /// is checked, which raises chkViewCredentials_CheckedChanged if it was unchecked.
        /// </summary>
        private void checkfilepath()
        {
            ExecuteQueries objClass = new ExecuteQueries();
            string strQuery;
            string strResult;
            string strTextPath = txtSavePath.Text;
            try
            {
                grpNetwork.Enabled = true;
                strQuery = "SELECT SAVE_TO_PATH FROM EMAIL_SETTINGS_TABLE";
                // A null scalar makes ToString throw; this is logged and the boxes are left as
                // they were.
                strResult = objClass.ExecuteScalarQuery(strQuery).ToString();
                if (strResult == strTextPath)
                {
                    txtDomainName.Text = strDomainName;
                    txtUsername.Text = strUserName;
                    txtPassword.Text = strPassword;
                }
                else if (strResult != strTextPath)
                {
                    txtDomainName.Text = txtDomainName.Text;
                    txtUsername.Text = txtUsername.Text;
                    txtPassword.Text = txtPassword.Text;
                    chkViewCredentials.Checked = true;
                    
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
        }

        private void SetControlsToTrue()
        {
        lblDomainName.Enabled = true;
        lblUsername.Enabled = true;
        lblPassword.Enabled = true;
        txtDomainName.Enabled = true;
        txtUsername.Enabled = true;
        txtPassword.Enabled = true;
        btnValidate.Enabled = true;
        pcDomainInfo.Visible = true;
        btnValidate.Enabled = true;
        pcShowPassword.Visible = true;
        }
        /// <summary>
        /// The credentials checkbox itself stays enabled so the user can still opt in to
        /// authentication.
        /// </summary>
        private void SetControlsToFalse()
        {
            lblDomainName.Enabled = false;
            lblUsername.Enabled = false;
            lblPassword.Enabled = false;
            txtDomainName.Enabled = false;
            txtUsername.Enabled = false;
            txtPassword.Enabled = false;
            btnValidate.Enabled = false;
            pcDomainInfo.Visible = false;
            pcShowPassword.Visible = false;
            chkViewCredentials.Enabled = true;

        }

        

        /// <summary>
        /// Three cases: a share with credentials enabled turns the fields on and reloads them; a
        /// share without credentials turns them off but leaves Test Connection usable; any other
        /// path turns them off and unchecks the credentials box.
        /// </summary>
        private void txtSavePath_TextChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            try
            {
                if (txtSavePath.Text.Contains(@"\\"))
                {
                    if (chkViewCredentials.Checked)
                    {

                        SetControlsToTrue();
                        checkfilepath();
                    }
                    else
                    {
                        SetControlsToFalse();
                        // Re-enabled after SetControlsToFalse turned it off.
                        btnValidate.Enabled = true;
                        txtDomainName.Text = "";
                        txtUsername.Text = "";
                        txtPassword.Text = "";
                        ExecuteQueries objClass = new ExecuteQueries();
                        string strQuery;
                        string strResult;
                        string strTextPath = txtSavePath.Text;
                        grpNetwork.Enabled = true;
                        strQuery = "SELECT SAVE_TO_PATH FROM EMAIL_SETTINGS_TABLE";
                        strResult = objClass.ExecuteScalarQuery(strQuery).ToString();
                        // Example: with stored path "\\srv\rep" and the same text typed, the saved
                        // credentials reappear in the boxes even though they stay disabled.
                        if (strResult == strTextPath)
                        {
                            txtDomainName.Text = strDomainName;
                            txtUsername.Text = strUserName;
                            txtPassword.Text = strPassword;
                        }
                    }
                }
                else
                {
                    SetControlsToFalse();
                    // Raises chkViewCredentials_CheckedChanged if the box was checked.
                    chkViewCredentials.Checked = false;
                    txtDomainName.Text = "";
                    txtUsername.Text = "";
                    txtPassword.Text = "";
                }
                
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
        }


        /// <summary>
        /// Only a nonzero argument updates the note; 0 leaves label1 and lblInfo as they are. The
        /// return value is always 0 and callers ignore it.
        /// </summary>
        private int positionControl(int i)
        {
            if (i != 0)
            {
                if (chkSaveEmail.Checked)
                {
                    if (chkRemoteServer == 0)
                    {
                        label1.Text = "Note: ";
                        lblInfo.Text = "Please ensure that the report size does not exceed 15MB in size. Click on Help for instructions.";
                    }
                    else
                    {
                        label1.Text = "Note: ";
                        lblInfo.Text = "1. Please ensure that the report size does not exceed 15MB in size. Click on Help for instructions. " + Environment.NewLine + "2. The file location can only be modified from the Fabrikam Server. ";
                    }

                }
                else
                {
                    label1.Text = "Note: ";
                    lblInfo.Text = "The file location can only be modified from the Fabrikam Server.";
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns true if the path passes checkValidDirectory and either exists or could be
        /// created here; an invalid path shows a message and returns false.
        /// </summary>
        private bool checkDirectoryExists(string strPath)
        {
            bool check = false;
            try
            {
                if (checkValidDirectory(strPath))
                {
                    if (Directory.Exists(strPath))
                        check = true;
                    else
                    {
                        Directory.CreateDirectory(strPath);
                        check = true;
                    }
                }
                else
                {
                    MessageBox.Show("Please check if the path is a valid directory.","BrowseReporter",MessageBoxButtons.OK,MessageBoxIcon.Information);

                }

            }
            catch (Exception exp)
            {
                check = false;
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
            return check;
        }

        /// <summary>
        /// Rejects paths with invalid characters or any extension. For example,
        /// "C:\Reports\out.pdf" has Extension ".pdf", so it fails and the path box gets focus,
        /// while "C:\Reports" passes; a folder named "v1.2" also fails, because Extension is ".2".
        /// </summary>
        private bool checkValidDirectory(string strPath)
        {
            bool check = true;
            try
            {
                if (strPath.IndexOfAny(Path.GetInvalidPathChars()) == -1)
                {
                    FileInfo fileInfo = new FileInfo(strPath);
                    if (!string.IsNullOrEmpty(fileInfo.Extension))
                    {
                        check = false;
                        txtSavePath.Focus();
                        
                    }
                    
                }
                else
                {
                    check = false;
                }
            }
            catch (Exception exp)
            {
                check = false;
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
            return check;
        }

        /// <summary>
        /// KeyPreview is on, so Escape reaches the form first and goes through btnOk_Click, which
        /// means the unsaved-changes prompt still applies.
        /// </summary>
        private void frmEmailConfiguration_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                    this.btnOk_Click(sender, e);
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
        }
        

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            
            Point p = this.Location;
            // The help is placed 10 pixels right of the Help link and inthelpPosition below the
            // form's top edge, both in screen terms from the form's Location.
            func.showHelp(p.X + lnkHelp.Location.X + 10, p.Y + inthelpPosition, this);
        }

        /// <summary>
        /// Wired to chkNotifybyEmail; it publishes the state to the global that btnApply_Click
        /// checks before asking for email settings.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            intNotify = (chkNotifybyEmail.Checked == true ? 1 : 0);
            Config.g_intNotifyByEmail = intNotify;
            BRAddin.LogUTY("Email report","Add schedule");

        }

        private void txtDomainName_TextChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void txtUsername_TextChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The current entries are captured first so that unchecking on a share can put them back
        /// after SetControlsToFalse. Checking on any path enables the fields and runs
        /// checkfilepath; unchecking on a local path clears them.
        /// </summary>
        private void chkViewCredentials_CheckedChanged(object sender, EventArgs e)
        {
            intEnableCredentials = (chkViewCredentials.Checked == true ? 1 : 0);
            string strUserName1 = txtUsername.Text;
            string strPassword1 = txtPassword.Text;
            string strDomain = txtDomainName.Text;
            try
            {
                if (txtSavePath.Text.Contains(@"\\"))
                {
                    if (intEnableCredentials == 1)
                    {
                        SetControlsToTrue();
                        checkfilepath();

                    }
                    else
                    {
                        SetControlsToFalse();
                        // Already false here, so this does not raise the handler again.
                        chkViewCredentials.Checked = false;
                        txtDomainName.Text = strDomain;
                        txtUsername.Text = strUserName1;
                        txtPassword.Text = strPassword1;
                    }
                }
                else
                {
                    if (chkViewCredentials.Checked)
                    {

                        SetControlsToTrue();
                        checkfilepath();
                        chkViewCredentials.Enabled = true;
                    }
                    else
                    {
                        SetControlsToFalse();
                        // Null Text on a TextBox reads back as an empty string.
                        txtDomainName.Text = null;
                        txtUsername.Text = null;
                        txtPassword.Text = null;
                        
                    }

                }
                btnApply.Enabled = true;
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
        }

        private void grpNetwork_Enter(object sender, EventArgs e)
        {

        }

        private void helpNetworkCredentials_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Point p = this.Location;
            func.showHelp(p.X + lnkHelp.Location.X + 10, p.Y + inthelpPosition, this);
            
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks the fields in order (path, domain, username, password, then character sets) and
        /// shows only the first failure. It then tries to log on to the share; any exception at
        /// that stage is reported as a connection failure.
        /// </summary>
        private void btnValidate_Click(object sender, EventArgs e)
        {
            string strDomain;
            string strUsername;
            string strPassword;
            string strShare;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                strDomain = txtDomainName.Text;
                strUsername = txtUsername.Text;
                strPassword = txtPassword.Text;
                strShare = txtSavePath.Text;
                if (strShare == string.Empty)
                {
                    MessageBox.Show("Please provide the path.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (strDomain == string.Empty)
                {
                    MessageBox.Show("Please provide the domain name.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (strUsername == string.Empty)
                {
                    MessageBox.Show("Please provide the username.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (strPassword == string.Empty)
                {
                    MessageBox.Show("Please provide the password.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (!ValidateString(txtDomainName.Text))
                {
                    string specialChars = @"`~!@#$%^&*()+=|\{}[]:;,/?<>'_""";
                    MessageBox.Show("Domain name contains characters which are not allowed." +
                                "Characters which are not allowed include " + specialChars +
                                " .", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (!ValidateUsername(txtUsername.Text))
                {
                    string specialCharsUsername = @"`~[]:|<>+=;,?*@/""";
                    MessageBox.Show("The username contains characters which are not allowed." +
                                "Characters which are not allowed include " + specialCharsUsername +
                                " .", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                clsImpersonate _logonUser = new clsImpersonate();
                // Success shows no message; only a thrown exception gives feedback.
                _logonUser.LogonuserImpersonate(@strDomain, @strUsername, @strPassword, @strShare);
            }
            catch (Exception exp)
            {

                MessageBox.Show("Could not connect to the network drive. Please check the Network Path or Network Credentials.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
            finally
            {
                // Runs on the early returns too, so the wait cursor is always cleared.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns false at the first character found in the list, e.g. "corp_net" fails on '_',
        /// while "CORP-NET" passes because '-' is not listed; an empty string passes.
        /// </summary>
        private bool ValidateString(string strString)
        {
            string specialChars = @"`~!@#$%^&*()+=|\{}[]:;,/?<>'_""";
            try
            {
                for (int i = 0; i <= strString.Length - 1; i++)
                {
                    for (int d = 0; d <= specialChars.Length - 1; d++)
                    {
                        if (strString[i] == specialChars[d])
                            return false;
                    }
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
            return true;
        }

        private bool ValidateUsername(string strString)
        {
            string specialChars = @"`~[]:|<>+=;,?*@/""";
            try
            {

                for (int i = 0; i <= strString.Length - 1; i++)
                {
                    for (int d = 0; d <= specialChars.Length - 1; d++)
                    {
                        if (strString[i] == specialChars[d])
                            return false;
                    }
                }
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
            return true;
        }

        private void pcShowPassword_MouseUp(object sender, MouseEventArgs e)
        {
            txtPassword.UseSystemPasswordChar = true;
            pcShowPassword.BackColor = Color.White;
        }

        /// <summary>
        /// The password is shown only while the mouse button is held on the icon; MouseUp masks it
        /// again.
        /// </summary>
        private void pcShowPassword_MouseDown(object sender, MouseEventArgs e)
        {
            txtPassword.UseSystemPasswordChar = false;
            pcShowPassword.BackColor = Color.LightSkyBlue;
        }

        /// <summary>
        /// Raises the global help flag for this one help call and resets it afterwards, even when
        /// the call fails or the credentials box is disabled.
        /// </summary>
        private void pcDomainInfo_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkViewCredentials.Enabled)
                {
                    Config.g_helpMessage = 1;
                    func.showHelp(Location.X + lnkHelp.Location.X + 10, Location.Y + inthelpPosition, this);

                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LOGWARNING, true);
            }
            Config.g_helpMessage = 0;
        }

    }
}
