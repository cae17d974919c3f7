/*
 * Loads and saves advanced quota settings for the node selected in the console: a default session
 * period, a limit message, an optional notification interval and a browser-only activity flag. On
 * load, the form takes the node's ids and names from BCAddin's shared console state, fills both
 * combos from fixed tables, then asks Quota for the stored row and copies it into the controls.
 * Every change handler enables Apply, and Apply's enabled state serves as the unsaved-changes flag
 * that Load, Apply and OK read. Apply validates the session period, writes through Quota and then
 * sends a summary to the console. Load, FillQuotaDetails and btnApply_Click each decide system
 * versus group from the same console image index.
 */
namespace VeldeRel
{
    #region NameSpaces
    
    using System;
    using System.Windows.Forms;
    using System.Data;
	using System.Drawing ;

    #endregion NameSpaces

    /// <summary>
    /// This dialog edits advanced quota options for either a system or a group, depending on which
    /// console node is selected.
    /// </summary>
    public class frmAdvancedQuotaOptions : System.Windows.Forms.Form
    {
        #region Initialise

        /// <summary>
        /// Group id for the dialog. Load sets it to the parent id when a system node is selected
        /// and to the console group id otherwise. FillQuotaDetails and btnApply_Click read it only
        /// on their group branch.
        /// </summary>
        public int m_intQuotaGroup;
        /// <summary>
        /// System id, set in Load from the console object id for a system node and to 0 for a
        /// group. It is the object id sent to Quota on the system branch.
        /// </summary>
        public int m_intQuotaSystem;
        /// <summary>
        /// Filled by FillQuotaDetails from the last nonblank QUOTA field. Non-numeric text there
        /// throws and ends the load early.
        /// </summary>
        public int m_intQuotaValue;
        /// <summary>
        /// btnApply_Click compares the chosen default session against this value, and nothing in
        /// this class assigns it. If it is left at 0, every entry (all 60 or more) is rejected.
        /// </summary>
        public int m_intNewQuotaValue;
		/// <summary>
		/// Dispose disposes it only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gboxAdvanced;
		private System.Windows.Forms.CheckBox chkNotification;
		private System.Windows.Forms.Label lblDefaultMins;
		/// <summary>
		/// The message box and both combos are internal, and the name boxes and system label are
		/// public, so other code in the assembly can read or set them directly.
		/// </summary>
		internal System.Windows.Forms.TextBox txtQuotaMessage;
		internal System.Windows.Forms.ComboBox cmbDefaultSession;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
		internal System.Windows.Forms.Label lblName;
		private System.Windows.Forms.PictureBox PBTimer;
		internal System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblNotifyMins;
		internal System.Windows.Forms.ComboBox cmbNotifyTime;
		private System.Windows.Forms.LinkLabel lnkHelp;
		private System.Windows.Forms.GroupBox GroupBoxLabel;
		public System.Windows.Forms.TextBox txtSystemName;
		public System.Windows.Forms.TextBox txtGroupName;
		public System.Windows.Forms.Label lblSys;
		private System.Windows.Forms.Label lblGroupVal;
		private System.Windows.Forms.CheckBox chkInternetActvty;
        #endregion Initialise

        #region CWGeneric CODE

        /// <summary>
        ///     Generates collection for Default Session Period
        /// </summary>
        private obviTor CreateGetDefaultSessionParamTable()
        {
            // Starts null so that if the constructor throws, the caller gets null and the combo is
            // bound to nothing.
            obviTor cwx_DataTable = null;
            try
            {
                cwx_DataTable = new obviTor();
                // There are five entries, 60 apart. What is stored and compared is the combo's
                // SelectedValue, not its position in the list.
                cwx_DataTable.InsertParam("1", "60");
                cwx_DataTable.InsertParam("2", "120");
                cwx_DataTable.InsertParam("3", "180");
                cwx_DataTable.InsertParam("4", "240");
                cwx_DataTable.InsertParam("5", "300");
            }
            catch (Exception pe_Exception)
            {
                // The exception's HRESULT is put in front of the message and stack trace. The
                // exception is swallowed, so whatever table was built so far, whether full,
                // partial or null, is returned.
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(pe_Exception) + ": " + pe_Exception.Message + Environment.NewLine + pe_Exception.StackTrace, 0, true);
            }
            return cwx_DataTable;
        }

        /// <summary>
        ///     Generates collection for Notify Period
        /// </summary>
        private obviTor CreateGetNotifyParamTable()
        {
            // Built the same way as the session table, with the same null-or-partial return on
            // failure.
            obviTor cwx_DataTable = null;
            try
            {
                cwx_DataTable = new obviTor();
                // There are twenty entries, 60 apart, from 60 to 1200.
                cwx_DataTable.InsertParam("1", "60");
                cwx_DataTable.InsertParam("2", "120");
                cwx_DataTable.InsertParam("3", "180");
                cwx_DataTable.InsertParam("4", "240");
                cwx_DataTable.InsertParam("5", "300");
                cwx_DataTable.InsertParam("6", "360");
                cwx_DataTable.InsertParam("7", "420");
                cwx_DataTable.InsertParam("8", "480");
                cwx_DataTable.InsertParam("9", "540");
                cwx_DataTable.InsertParam("10", "600");
                cwx_DataTable.InsertParam("11", "660");
                cwx_DataTable.InsertParam("12", "720");
                cwx_DataTable.InsertParam("13", "780");
                cwx_DataTable.InsertParam("14", "840");
                cwx_DataTable.InsertParam("15", "900");
                cwx_DataTable.InsertParam("16", "960");
                cwx_DataTable.InsertParam("17", "1020");
                cwx_DataTable.InsertParam("18", "1080");
                cwx_DataTable.InsertParam("19", "1140");
                cwx_DataTable.InsertParam("20", "1200");
            }
            catch (Exception pe_Exception)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(pe_Exception) + ": " + pe_Exception.Message + Environment.NewLine + pe_Exception.StackTrace, 0, true);
            }
            return cwx_DataTable;
        }

        /// <summary>
        ///     Loads Default Session Period Value
        /// </summary>
        private void FillQuotaSessionCombo()
        {
            try
            {
                // The data source is bound first. DisplayMember and ValueMember then name the
                // column that is shown and the one returned as SelectedValue.
                this.cmbDefaultSession.DataSource = this.CreateGetDefaultSessionParamTable();
                this.cmbDefaultSession.DisplayMember = "Param";
                this.cmbDefaultSession.ValueMember = "Value";
                // Index 3 selects the fourth entry, which is kept when the database row has no
                // QUOTA_SESSION. Setting DataSource and SelectedIndex raises SelectedIndexChanged,
                // which enables Apply.
                this.cmbDefaultSession.SelectedIndex = 3;
            }
            catch (Exception pe_Exception)
            {
                // A failure here is only logged, and Load goes on to FillQuotaDetails with
                // whatever the combo holds.
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(pe_Exception) + ": " + pe_Exception.Message + Environment.NewLine + pe_Exception.StackTrace, 0, true);
            }
        }

        /// <summary>
        ///     Loads Default Notify Value
        /// </summary>
        private void FillQuotaNotifyCombo()
        {
            try
            {
                // The designer disables this combo, but binding and selecting an entry still work
                // while it is disabled.
                this.cmbNotifyTime.DataSource = this.CreateGetNotifyParamTable();
                this.cmbNotifyTime.DisplayMember = "Param";
                this.cmbNotifyTime.ValueMember = "Value";
                // Index 3 selects the fourth entry, which is kept when the database row has no
                // NOTIFY_TIME.
                this.cmbNotifyTime.SelectedIndex = 3;
            }
            catch (Exception pe_Exception)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(pe_Exception) + ": " + pe_Exception.Message + Environment.NewLine + pe_Exception.StackTrace, 0, true);
            }
        }

        #endregion CWGeneric CODE

        #region Functions
        /// <summary>
        /// Reads the stored settings for the current node from Quota and copies them into the
        /// controls. The combos must already be bound and m_intQuotaSystem or m_intQuotaGroup
        /// already set by Load. Nothing is written back. An exception stops copying at that field,
        /// and later controls keep their current values.
        /// </summary>
        private void FillQuotaDetails()
        {
            DataTable dtTable = new DataTable();
            Quota m_objQuota = null  ;
            // These locals default to 0, which the group branch and an empty result rely on.
            int intObject = 0  ;
            int intParentId = 0;
            int intObjectType2 = 0;
            // Stays 0 when no row, or no nonblank USER_NOTIFICATION, arrives. That leaves
            // notification off below.
            int intMsgChkStatus4= 0;
            int intActvty = 0;
            try
            {
                // create an object for Quota
                m_objQuota = new  Quota();
                // Image index 3 or 4 is treated as a system node. The system id is sent as the
                // object with parent 0, and its type comes from the group type: 0 gives 1 and 1
                // gives 2. Any other group type leaves the type at 0. Every other node is treated
                // as a group, sent as the parent with object 0 and type 0.
                if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
                {
                    if (BCAddin.intConsoleGroupType == 0)
                    {
                        intObjectType2 = 1;
                    }
                    else if (BCAddin.intConsoleGroupType == 1)
                    {
                        intObjectType2 = 2;
                    }
                    intParentId = 0;
                    intObject = this.m_intQuotaSystem;
                }
                else
                {
                    intParentId = this.m_intQuotaGroup;
                    intObject = 0;
                    intObjectType2 = 0;
                }
                // Replaces the empty table created above. A null result skips the loop and leaves
                // both checkboxes cleared.
                dtTable = m_objQuota.getQuotaDetails(intObject, intParentId, intObjectType2);
                if (dtTable != null)
                {
                    // If several rows come back, each column takes its value from the last row.
                    // QUOTA, QUOTA_SESSION, USER_NOTIFICATION and NOTIFY_TIME keep their earlier
                    // or default value when that row's field is blank. The message and the
                    // browser-only flag are overwritten by every row.
                    for (int rowIndex = 0; rowIndex < dtTable.Rows.Count; rowIndex++)
                    {
                        if (dtTable.Rows[rowIndex]["QUOTA"].ToString().Trim() != "")
                        {
                            // Convert.ToInt32 throws on non-numeric text. The catch then logs, and
                            // the notification and browser-only checkboxes are never set.
                            this.m_intQuotaValue = Convert.ToInt32(dtTable.Rows[rowIndex]["QUOTA"].ToString());
                        }
                        // Setting Text raises TextChanged, which enables Apply. Load disables
                        // Apply again afterwards.
                        this.txtQuotaMessage.Text = dtTable.Rows[rowIndex]["QUOTA_MESSAGE"].ToString();
                        if (dtTable.Rows[rowIndex]["QUOTA_SESSION"].ToString().Trim() != "")
                        {
                            this.cmbDefaultSession.SelectedValue = Convert.ToInt32(dtTable.Rows[rowIndex]["QUOTA_SESSION"].ToString());
                        }
                        if (dtTable.Rows[rowIndex]["USER_NOTIFICATION"].ToString().Trim() != "")
                        {
                            intMsgChkStatus4 = Convert.ToInt32(dtTable.Rows[rowIndex]["USER_NOTIFICATION"].ToString());
                        }
                        if (dtTable.Rows[rowIndex]["NOTIFY_TIME"].ToString().Trim() != "")
                        {
                            this.cmbNotifyTime.SelectedValue = Convert.ToInt32(dtTable.Rows[rowIndex]["NOTIFY_TIME"].ToString());
                        }
                        // Only the exact text "1" turns browser-only counting on. A blank or any
                        // other value turns it off.
                        intActvty = dtTable.Rows[rowIndex]["INTERNET_ACTIVITY"].ToString()=="1" ? 1 : 0;

                    }
                }
                // A USER_NOTIFICATION that is missing or anything other than 1 leaves notification
                // off and the interval combo disabled.
                if (intMsgChkStatus4 == 1)
                {
                    this.chkNotification.Checked = true;
                    this.cmbNotifyTime.Enabled = true;
                }
                else
                {
                    this.chkNotification.Checked = false;
                    this.cmbNotifyTime.Enabled = false;
                }

                this.chkInternetActvty.Checked = (intActvty == 1 ? true : false);

            }
            catch (Exception pe_Exception)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(pe_Exception) + ": " + pe_Exception.Message + Environment.NewLine + pe_Exception.StackTrace, 0, true);
            }
            finally
            {
                m_objQuota = null ;
            }
        }
     
        #endregion Functions
        #region Events
        /// <summary>
        /// Takes ids and names from the console selection, fills the combos and loads stored
        /// values. The ids must be set before FillQuotaDetails runs, because it reads them.
        /// </summary>
        private void frmAdvancedQuotaOptions_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
                {
                    // The system label and box appear only for system nodes. The designer hides
                    // them by default.
                    this.lblSys.Visible = true ;
                    this.txtSystemName.Visible = true ;
                    // For a system node the group box shows the parent's name. For a group node it
                    // shows the node's own name.
                    this.txtGroupName.Text = BCAddin.strConsoleParentName;
                    this.txtSystemName.Text = BCAddin.strConsoleObjectName;
                    // On a system node this field holds the parent id. The console group id is
                    // used only for group nodes.
                    this.m_intQuotaGroup = BCAddin.intConsoleParentId;
                    this.m_intQuotaSystem = BCAddin.intConsoleObjectId;
                    
                }
                else
                {
                    this.lblSys.Visible = false ;
                    this.txtSystemName.Visible = false ;
                    this.txtSystemName.Text = "";
                    this.txtGroupName.Text = BCAddin.strConsoleObjectName;
                    this.m_intQuotaGroup = BCAddin.intConsoleGroupId;
                    this.m_intQuotaSystem = 0;
                }
                // The combos are filled before FillQuotaDetails so that stored values can select
                // among their entries.
                this.FillQuotaSessionCombo();
                this.FillQuotaNotifyCombo();
                this.FillQuotaDetails();
            }
            catch (Exception pe_Exception)
            {
                // An exception here skips the remaining fill steps, and the finally below still
                // resets Apply.
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(pe_Exception) + ": " + pe_Exception.Message + Environment.NewLine + pe_Exception.StackTrace, 0, true);
            }
            finally
            {
                // This runs in finally so Apply always starts disabled, even if loading failed.
                // Binding the combos and setting the checkboxes raise the change handlers that
                // enable Apply.
                this.btnApply.Enabled = false;
            }
        }
        /// <summary>
        /// Raised by binding and by FillQuotaDetails as well as by the user, which is why Load
        /// disables Apply at the end.
        /// </summary>
        private void cmbDefaultSession_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;
            }
            catch (Exception pe_Exception)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(pe_Exception) + ": " + pe_Exception.Message + Environment.NewLine + pe_Exception.StackTrace, 0, true);
            }
        }
        /// <summary>
        /// Also raised when FillQuotaDetails sets the message and on every keystroke. The box holds
        /// at most 200 characters, and Apply trims the text before saving.
        /// </summary>
        private void txtQuotaMessage_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;
            }
            catch (Exception pe_Exception)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(pe_Exception) + ": " + pe_Exception.Message + Environment.NewLine + pe_Exception.StackTrace, 0, true);
            }
        }
        /// <summary>
        /// Raised when FillQuotaDetails changes Checked as well as on a click, so the combo's
        /// enabled state follows the loaded value.
        /// </summary>
        private void chkNotification_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;
                // The interval can only be edited while notification is on, but its value is saved
                // either way.
                if (this.chkNotification.Checked)
                {
                    this.cmbNotifyTime.Enabled = true;
                }
                else
                {
                    this.cmbNotifyTime.Enabled = false;
                }
            }
            catch (Exception pe_Exception)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(pe_Exception) + ": " + pe_Exception.Message + Environment.NewLine + pe_Exception.StackTrace, 0, true);
            }
        }
        /// <summary>
        /// After loading, only a change made by the user leaves Apply enabled, because Load resets
        /// it.
        /// </summary>
        private void cmbNotifyTime_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.btnApply.Enabled = true;
            }
            catch (Exception pe_Exception)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(pe_Exception) + ": " + pe_Exception.Message + Environment.NewLine + pe_Exception.StackTrace, 0, true);
            }
        }
        /// <summary>
        /// The designer also gives this button a DialogResult of Cancel and makes it the form's
        /// CancelButton, so Esc reaches it. Nothing is saved and unsaved edits are dropped.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception pe_Exception)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(pe_Exception) + ": " + pe_Exception.Message + Environment.NewLine + pe_Exception.StackTrace, 0, true);
            }
        }
        /// <summary>
        /// Shows help next to the link for this form. A failure is only logged.
        /// </summary>
        private void lnkHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The help position is the form origin plus the link's offset, moved 7 right and
                // 24 down.
                func.showHelp(this.Location.X + this.lnkHelp.Location.X + 7, this.Location.Y + this.lnkHelp.Location.Y + 24, this);
            }
            catch (Exception pe_Exception)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(pe_Exception) + ": " + pe_Exception.Message + Environment.NewLine + pe_Exception.StackTrace, 0, true);
            }
        }
        /// <summary>
        /// Saves the controls' values for the current node, then notifies the console. On success
        /// Apply ends disabled. A validation failure leaves it enabled, and btnOk_Click reads that
        /// as not saved.
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            int intGroup = 0;
            int intQuotaType2 = 0;
            // intGroupId goes only into the console message, not into the database call.
            int intGroupId = 0;
            int intObject = 0;
            Quota m_objQuota = null ;
            int intParentId3 = 0;
            int intChkStatus = 0  ;
            int intObjectType2 = 0;
            int intIntenetActvty = 0;

            try
            {
                m_objQuota = new Quota();
                // This must match the branching in FillQuotaDetails, so that the row saved is the
                // same one that was loaded.
                if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
                {
                    if (BCAddin.intConsoleGroupType == 0)
                    {
                        intQuotaType2 = 1;
                    }
                    else if (BCAddin.intConsoleGroupType == 1)
                    {
                        intQuotaType2 = 2;
                    }
                    intParentId3 = 0;
                    intObject = this.m_intQuotaSystem;
                    // The console message carries the system id here and 0 for a group, alongside
                    // the parent id.
                    intGroupId = this.m_intQuotaSystem;
                }
                else
                {
                    intObject = 0;
                    intParentId3 = this.m_intQuotaGroup;
                    intGroupId = 0;
                    intQuotaType2 = 0;
                }
                // Convert.ToInt32 turns a null SelectedValue into 0, which passes the check below
                // whenever the limit is positive.
                intGroup = Convert.ToInt32(this.cmbDefaultSession.SelectedValue);
                // The default session must be strictly below m_intNewQuotaValue; with a quota
                // limit of 240, choosing 240 is rejected and 180 is accepted. The save is
                // abandoned here, and Apply stays enabled because the changes are still unsaved.
                if (intGroup >= this.m_intNewQuotaValue)
                {
                    MessageBox.Show("Default session period should be less than the quota limit.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.btnApply.Enabled = true;
                    this.cmbDefaultSession.SelectAll();
                    this.cmbDefaultSession.Focus();
                    return;
                }
                // The checkbox becomes the 1 or 0 status the database call expects.
                if (this.chkNotification.Checked)
                {
                    intChkStatus = 1;
                }
                else
                {
                    intChkStatus = 0;
                }
                intIntenetActvty = this.chkInternetActvty.Checked == true ? 1 : 0;

                // The database is written before the console is told. If this call throws, the
                // catch skips the console message and Apply stays enabled, so OK keeps the dialog
                // open. The notify time is stored even when notification is off, paired with
                // status 0.
                m_objQuota.SetAdvancedQuotaDetails(intParentId3, intObject, intQuotaType2, BCAddin.intConsoleGroupType, this.txtQuotaMessage.Text.Trim(), Convert.ToInt32(this.cmbDefaultSession.SelectedValue), intChkStatus, Convert.ToInt32(this.cmbNotifyTime.SelectedValue), intIntenetActvty);
                this.btnApply.Enabled = false;
                // The message uses the console's current object name and group type as they are
                // when Apply runs. If this call throws, the database is already written and Apply
                // is already disabled, so OK still closes the form.
                BCAddin.SendMessageToConsole(BCDataProcess.getAdvancedQuotaData(intParentId3.ToString(), intGroupId.ToString(), BCAddin.intConsoleGroupType, intQuotaType2, BCAddin.strConsoleObjectName.ToString()));
            }
            catch (Exception pe_Exception)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(pe_Exception) + ": " + pe_Exception.Message + Environment.NewLine + pe_Exception.StackTrace, 0, true);
            }
            finally
            {
                m_objQuota = null ;
            }
        }
        /// <summary>
        /// Applies and then closes. It is also the form's AcceptButton, so pressing Enter in the
        /// message box, which does not accept Return, triggers it.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Apply runs only when there are unsaved changes. The dialog then closes only
                // when no unsaved changes remain, so it stays open after Apply has shown its
                // validation message.
                if (btnApply.Enabled)
                {
                    this.btnApply_Click(sender, e);
                }
                if (!btnApply.Enabled)
                {
                    Close();
                }
            }
            catch (Exception pe_Exception)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(pe_Exception) + ": " + pe_Exception.Message + Environment.NewLine + pe_Exception.StackTrace, 0, true);
                // The exception is logged and then passed on to whatever raised the click.
                throw pe_Exception;
            }
        }
        /// <summary>
        /// Also raised when FillQuotaDetails changes the box, which Load then offsets by disabling
        /// Apply.
        /// </summary>
        private void chkInternetActvty_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }
        #endregion Events

        #region Designer
        /// <summary>
        /// All data work happens in the Load handler, so the console selection in BCAddin must be
        /// set before the form is shown.
        /// </summary>
        public frmAdvancedQuotaOptions()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Disposes components only on an explicit dispose. The base class disposes the child
		/// controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Designer layout. It wires every change handler, starts Apply and the notify combo
		/// disabled, and sets OK and Cancel as the accept and cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAdvancedQuotaOptions));
			this.gboxAdvanced = new System.Windows.Forms.GroupBox();
			this.chkInternetActvty = new System.Windows.Forms.CheckBox();
			this.lblNotifyMins = new System.Windows.Forms.Label();
			this.cmbNotifyTime = new System.Windows.Forms.ComboBox();
			this.chkNotification = new System.Windows.Forms.CheckBox();
			this.lblDefaultMins = new System.Windows.Forms.Label();
			this.txtQuotaMessage = new System.Windows.Forms.TextBox();
			this.cmbDefaultSession = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.lblName = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lnkHelp = new System.Windows.Forms.LinkLabel();
			this.PBTimer = new System.Windows.Forms.PictureBox();
			this.GroupBoxLabel = new System.Windows.Forms.GroupBox();
			this.txtSystemName = new System.Windows.Forms.TextBox();
			this.txtGroupName = new System.Windows.Forms.TextBox();
			this.lblSys = new System.Windows.Forms.Label();
			this.lblGroupVal = new System.Windows.Forms.Label();
			this.gboxAdvanced.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PBTimer)).BeginInit();
			this.GroupBoxLabel.SuspendLayout();
			this.SuspendLayout();
			// 
			// gboxAdvanced
			// 
			this.gboxAdvanced.Controls.Add(this.chkInternetActvty);
			this.gboxAdvanced.Controls.Add(this.lblNotifyMins);
			this.gboxAdvanced.Controls.Add(this.cmbNotifyTime);
			this.gboxAdvanced.Controls.Add(this.chkNotification);
			this.gboxAdvanced.Controls.Add(this.lblDefaultMins);
			this.gboxAdvanced.Controls.Add(this.txtQuotaMessage);
			this.gboxAdvanced.Controls.Add(this.cmbDefaultSession);
			this.gboxAdvanced.Controls.Add(this.label1);
			this.gboxAdvanced.Controls.Add(this.label5);
			this.gboxAdvanced.Location = new System.Drawing.Point(7, 77);
			this.gboxAdvanced.Name = "gboxAdvanced";
			this.gboxAdvanced.Size = new System.Drawing.Size(392, 171);
			this.gboxAdvanced.TabIndex = 0;
			this.gboxAdvanced.TabStop = false;
			// 
			// chkInternetActvty
			// 
			this.chkInternetActvty.AutoSize = true;
			this.chkInternetActvty.Location = new System.Drawing.Point(12, 137);
			this.chkInternetActvty.Name = "chkInternetActvty";
			this.chkInternetActvty.Size = new System.Drawing.Size(261, 17);
			this.chkInternetActvty.TabIndex = 65;
			this.chkInternetActvty.Text = "Only count Internet activities from web browsers";
			this.chkInternetActvty.UseVisualStyleBackColor = true;
			this.chkInternetActvty.CheckedChanged += new System.EventHandler(this.chkInternetActvty_CheckedChanged);
			// 
			// lblNotifyMins
			// 
			this.lblNotifyMins.AutoSize = true;
			this.lblNotifyMins.Location = new System.Drawing.Point(168, 105);
			this.lblNotifyMins.Name = "lblNotifyMins";
			this.lblNotifyMins.Size = new System.Drawing.Size(189, 13);
			this.lblNotifyMins.TabIndex = 64;
			this.lblNotifyMins.Text = "min(s) about the remaining quota time";
			// 
			// cmbNotifyTime
			// 
			this.cmbNotifyTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbNotifyTime.Enabled = false;
			this.cmbNotifyTime.FormattingEnabled = true;
			this.cmbNotifyTime.Location = new System.Drawing.Point(96, 101);
			this.cmbNotifyTime.Name = "cmbNotifyTime";
			this.cmbNotifyTime.Size = new System.Drawing.Size(68, 21);
			this.cmbNotifyTime.TabIndex = 3;
			this.cmbNotifyTime.SelectedIndexChanged += new System.EventHandler(this.cmbNotifyTime_SelectedIndexChanged);
			// 
			// chkNotification
			// 
			this.chkNotification.AutoSize = true;
			this.chkNotification.Location = new System.Drawing.Point(12, 105);
			this.chkNotification.Name = "chkNotification";
			this.chkNotification.Size = new System.Drawing.Size(86, 17);
			this.chkNotification.TabIndex = 2;
			this.chkNotification.Text = "Notify every";
			this.chkNotification.UseVisualStyleBackColor = true;
			this.chkNotification.CheckedChanged += new System.EventHandler(this.chkNotification_CheckedChanged);
			// 
			// lblDefaultMins
			// 
			this.lblDefaultMins.AutoSize = true;
			this.lblDefaultMins.Location = new System.Drawing.Point(201, 22);
			this.lblDefaultMins.Name = "lblDefaultMins";
			this.lblDefaultMins.Size = new System.Drawing.Size(36, 13);
			this.lblDefaultMins.TabIndex = 62;
			this.lblDefaultMins.Text = "min(s)";
			// 
			// txtQuotaMessage
			// 
			this.txtQuotaMessage.Location = new System.Drawing.Point(130, 49);
			this.txtQuotaMessage.MaxLength = 200;
			this.txtQuotaMessage.Multiline = true;
			this.txtQuotaMessage.Name = "txtQuotaMessage";
			this.txtQuotaMessage.Size = new System.Drawing.Size(253, 42);
			this.txtQuotaMessage.TabIndex = 1;
			this.txtQuotaMessage.TextChanged += new System.EventHandler(this.txtQuotaMessage_TextChanged);
			// 
			// cmbDefaultSession
			// 
			this.cmbDefaultSession.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDefaultSession.FormattingEnabled = true;
			this.cmbDefaultSession.Location = new System.Drawing.Point(129, 18);
			this.cmbDefaultSession.Name = "cmbDefaultSession";
			this.cmbDefaultSession.Size = new System.Drawing.Size(68, 21);
			this.cmbDefaultSession.TabIndex = 0;
			this.cmbDefaultSession.SelectedIndexChanged += new System.EventHandler(this.cmbDefaultSession_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(9, 52);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(106, 13);
			this.label1.TabIndex = 55;
			this.label1.Text = "Quota Limit Message";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(9, 21);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(114, 13);
			this.label5.TabIndex = 59;
			this.label5.Text = "Default Session Period";
			// 
			// btnOk
			// 
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(164, 254);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 21);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "&OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(244, 254);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 21);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnApply
			// 
			this.btnApply.Enabled = false;
			this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnApply.Location = new System.Drawing.Point(324, 254);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 21);
			this.btnApply.TabIndex = 3;
			this.btnApply.Text = "A&pply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// lblName
			// 
			this.lblName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblName.ForeColor = System.Drawing.Color.Green;
			this.lblName.Location = new System.Drawing.Point(43, 4);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(197, 21);
			this.lblName.TabIndex = 51;
			this.lblName.Text = "Advanced Quota Options";
			// 
			// lblDescription
			// 
			this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblDescription.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblDescription.Location = new System.Drawing.Point(44, 25);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(331, 13);
			this.lblDescription.TabIndex = 49;
			this.lblDescription.Text = "Options to set the default session period,quota limit message,etc.";
			// 
			// lnkHelp
			// 
			this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
			this.lnkHelp.Location = new System.Drawing.Point(6, 259);
			this.lnkHelp.Name = "lnkHelp";
			this.lnkHelp.Size = new System.Drawing.Size(32, 16);
			this.lnkHelp.TabIndex = 4;
			this.lnkHelp.TabStop = true;
			this.lnkHelp.Text = "Help";
			this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
			// 
			// PBTimer
			// 
			this.PBTimer.Image = Properties.Resources.AdvancedQuota;
			this.PBTimer.Location = new System.Drawing.Point(7, 6);
			this.PBTimer.Name = "PBTimer";
			this.PBTimer.Size = new System.Drawing.Size(32, 32);
			this.PBTimer.TabIndex = 50;
			this.PBTimer.TabStop = false;
			// 
			// GroupBoxLabel
			// 
			this.GroupBoxLabel.BackColor = System.Drawing.Color.White;
			this.GroupBoxLabel.Controls.Add(this.txtSystemName);
			this.GroupBoxLabel.Controls.Add(this.txtGroupName);
			this.GroupBoxLabel.Controls.Add(this.lblSys);
			this.GroupBoxLabel.Controls.Add(this.lblGroupVal);
			this.GroupBoxLabel.Location = new System.Drawing.Point(7, 40);
			this.GroupBoxLabel.Name = "GroupBoxLabel";
			this.GroupBoxLabel.Size = new System.Drawing.Size(392, 36);
			this.GroupBoxLabel.TabIndex = 52;
			this.GroupBoxLabel.TabStop = false;
			// 
			// txtSystemName
			// 
			this.txtSystemName.BackColor = System.Drawing.Color.White;
			this.txtSystemName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtSystemName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtSystemName.ForeColor = System.Drawing.Color.Crimson;
			this.txtSystemName.Location = new System.Drawing.Point(247, 14);
			this.txtSystemName.MaxLength = 30;
			this.txtSystemName.Name = "txtSystemName";
			this.txtSystemName.ReadOnly = true;
			this.txtSystemName.Size = new System.Drawing.Size(137, 14);
			this.txtSystemName.TabIndex = 10;
			this.txtSystemName.TabStop = false;
			this.txtSystemName.Visible = false;
			// 
			// txtGroupName
			// 
			this.txtGroupName.BackColor = System.Drawing.Color.White;
			this.txtGroupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
			this.txtGroupName.Location = new System.Drawing.Point(49, 14);
			this.txtGroupName.MaxLength = 30;
			this.txtGroupName.Name = "txtGroupName";
			this.txtGroupName.ReadOnly = true;
			this.txtGroupName.Size = new System.Drawing.Size(131, 14);
			this.txtGroupName.TabIndex = 9;
			this.txtGroupName.TabStop = false;
			// 
			// lblSys
			// 
			this.lblSys.AutoSize = true;
			this.lblSys.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSys.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblSys.Location = new System.Drawing.Point(200, 14);
			this.lblSys.Name = "lblSys";
			this.lblSys.Size = new System.Drawing.Size(46, 13);
			this.lblSys.TabIndex = 16;
			this.lblSys.Text = "System:";
			this.lblSys.Visible = false;
			// 
			// lblGroupVal
			// 
			this.lblGroupVal.AutoSize = true;
			this.lblGroupVal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGroupVal.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblGroupVal.Location = new System.Drawing.Point(8, 14);
			this.lblGroupVal.Name = "lblGroupVal";
			this.lblGroupVal.Size = new System.Drawing.Size(40, 13);
			this.lblGroupVal.TabIndex = 15;
			this.lblGroupVal.Text = "Group:";
			// 
			// frmAdvancedQuotaOptions
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(406, 281);
			this.Controls.Add(this.GroupBoxLabel);
			this.Controls.Add(this.lnkHelp);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.PBTimer);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.gboxAdvanced);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAdvancedQuotaOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Advanced Quota Options";
			this.Load += new System.EventHandler(this.frmAdvancedQuotaOptions_Load);
			this.gboxAdvanced.ResumeLayout(false);
			this.gboxAdvanced.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PBTimer)).EndInit();
			this.GroupBoxLabel.ResumeLayout(false);
			this.GroupBoxLabel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion Designer

    }
}
