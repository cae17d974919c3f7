/*
 * Edits the client options of one group: a new client password, the startup, tray and protection
 * flags, the three service-recovery actions, the QUIC and Cortana switches and Edge filtering.
 * Load reads the group's settings row through cwClient into the controls, and each change handler
 * then enables Apply, whose Enabled state serves as the record of unsaved changes. Apply stores
 * all settings first, then validates and saves the password. Only when that succeeds does it
 * disable Apply, send a client-settings message over the console socket and, with Edge filtering
 * set to Disabled, reset the group's HTTPS filter mode. The Edge link writes both Edge executables
 * into the group's blocked list and notifies the console. Every close goes through FormClosing,
 * which asks before discarding changes while Apply is still enabled.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using BelreRix.Properties;

namespace BelreRix
{
    /// <summary>
    /// This is the client settings dialog for one group. Everything it reads and writes is keyed by
    /// m_intGroupID.
    /// </summary>
    public class frmClient : Form
    {
        private System.ComponentModel.IContainer components;
        private GroupBox GroupBoxLabel; //consists group name
        private GroupBox gpChange;
        private GroupBox gpOptions;
        private Button btnApply;
        private Label lblSchedule;
        private Button btnOk;
        private Button btnCancel;
        private TextBox txtConfirm;
        /// <summary>
        /// Both password boxes mask input with '*' and accept at most 15 characters; updatePass
        /// compares their trimmed texts, and their TextChanged handlers enable Apply.
        /// </summary>
        private TextBox txtNewPassword;
        private Label lblConfirm;
        private Label lblPassword;
        private CheckBox chkShowinTray;
        private CheckBox chkRun;
        /// <summary>
        /// Read-only and limited to 30 characters; lnkMessage_LinkClicked passes its text to
        /// getBlockedProgramListData, which leaves it out of the message.
        /// </summary>
        public TextBox txtGroupName;
        internal Label lblClientSettings;
        private PictureBox pictureBox1;
        /// <summary>
        /// Shown by updatePass after a saved password and hidden again by either TextChanged
        /// handler once text is typed.
        /// </summary>
        internal Label lblMessage;
        private CheckBox chkProtect;
        internal Label lblHeader;
        /// <summary>
        /// Holds four pages: General, Recovery, Internet Connection and Edge Filtering.
        /// </summary>
        private CSharpCustomTabControl.CustomTabControl customTabControl1;
        private TabPage tabGeneral;
        private TabPage tabRecovery;
        private Label label3;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Each recovery combo lists "Take No Action" at index 0 and "Restart the Service" at index
        /// 1, and the flag that is stored and sent follows that index.
        /// </summary>
        private ComboBox cmbFirstFailure;
        private ComboBox cmbSubsequentFailure;
        private ComboBox cmbSecondFilure;
        private GroupBox gboxRecovery;

        private TabPage tabInternetConnection;
        private GroupBox groupBox1;
        private CheckBox chkQuicSettings;
        private Label lblQuic;
        private TabPage tcEnableLSP;
        private GroupBox groupBox2;
        /// <summary>
        /// rdEnableWFP and rdDisableWFP share groupBox2, so checking one unchecks the other; the
        /// designer starts with Disabled checked.
        /// </summary>
        private RadioButton rdEnableWFP;
        private Label lblMsg;
        private RadioButton rdDisableWFP;
        private LinkLabel lnkMessage;

        /// <summary>
        /// Hidden by the designer, yet Load still fills it and updateClntSettings still saves its
        /// state.
        /// </summary>
        private CheckBox chkCortanaSearch;
        private Label lblAdvHTTPS_Msg;
        private GroupBox groupBox3;

        /// <summary>
        /// All saves and lookups go through this instance. The load handler uses a separate
        /// instance only to read the application mode.
        /// </summary>
        private cwClient m_objClIent = new cwClient();
        /// <summary>
        /// The caller sets this before showing the dialog. The value 0 is passed through to every
        /// query unchanged.
        /// </summary>
        public int m_intGroupID = 0;
        /// <summary>
        /// True only while frmClient_Load runs; rdDisableWFP_CheckedChanged is its only reader.
        /// </summary>
        private bool isFormLoading = false;

        /// <summary>
        /// Disposes the designer container when called from Dispose(), then lets Form release its
        /// controls and handle.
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
        /// Creates and places every control and wires the event handlers, so the constructor must
        /// call it before anything touches a control. The designer leaves Apply disabled, Disabled
        /// checked and the Edge text and link disabled, and these defaults remain when Load finds
        /// no row or fails early.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClient));
            this.GroupBoxLabel = new System.Windows.Forms.GroupBox();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.lblSchedule = new System.Windows.Forms.Label();
            this.gpChange = new System.Windows.Forms.GroupBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtConfirm = new System.Windows.Forms.TextBox();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.lblConfirm = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblClientSettings = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.customTabControl1 = new CSharpCustomTabControl.CustomTabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.gpOptions = new System.Windows.Forms.GroupBox();
            this.chkProtect = new System.Windows.Forms.CheckBox();
            this.chkShowinTray = new System.Windows.Forms.CheckBox();
            this.chkRun = new System.Windows.Forms.CheckBox();
            this.tabRecovery = new System.Windows.Forms.TabPage();
            this.gboxRecovery = new System.Windows.Forms.GroupBox();
            this.cmbSubsequentFailure = new System.Windows.Forms.ComboBox();
            this.cmbFirstFailure = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbSecondFilure = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tabInternetConnection = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkCortanaSearch = new System.Windows.Forms.CheckBox();
            this.lblQuic = new System.Windows.Forms.Label();
            this.chkQuicSettings = new System.Windows.Forms.CheckBox();
            this.tcEnableLSP = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblAdvHTTPS_Msg = new System.Windows.Forms.Label();
            this.lnkMessage = new System.Windows.Forms.LinkLabel();
            this.lblMsg = new System.Windows.Forms.Label();
            this.rdDisableWFP = new System.Windows.Forms.RadioButton();
            this.rdEnableWFP = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.GroupBoxLabel.SuspendLayout();
            this.gpChange.SuspendLayout();
            this.customTabControl1.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.gpOptions.SuspendLayout();
            this.tabRecovery.SuspendLayout();
            this.gboxRecovery.SuspendLayout();
            this.tabInternetConnection.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tcEnableLSP.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // GroupBoxLabel
            // 
            this.GroupBoxLabel.Controls.Add(this.txtGroupName);
            this.GroupBoxLabel.Controls.Add(this.lblSchedule);
            this.GroupBoxLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.GroupBoxLabel.Location = new System.Drawing.Point(6, 49);
            this.GroupBoxLabel.Name = "GroupBoxLabel";
            this.GroupBoxLabel.Size = new System.Drawing.Size(430, 30);
            this.GroupBoxLabel.TabIndex = 0;
            this.GroupBoxLabel.TabStop = false;
            // 
            // txtGroupName
            // 
            this.txtGroupName.BackColor = System.Drawing.Color.White;
            this.txtGroupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
            this.txtGroupName.Location = new System.Drawing.Point(133, 10);
            this.txtGroupName.MaxLength = 30;
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.ReadOnly = true;
            this.txtGroupName.Size = new System.Drawing.Size(177, 14);
            this.txtGroupName.TabIndex = 1;
            this.txtGroupName.TabStop = false;
            // 
            // lblSchedule
            // 
            this.lblSchedule.AutoSize = true;
            this.lblSchedule.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSchedule.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblSchedule.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblSchedule.Location = new System.Drawing.Point(7, 10);
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.Size = new System.Drawing.Size(129, 13);
            this.lblSchedule.TabIndex = 0;
            this.lblSchedule.Text = "Client Settings for Group:";
            // 
            // gpChange
            // 
            this.gpChange.Controls.Add(this.lblMessage);
            this.gpChange.Controls.Add(this.txtConfirm);
            this.gpChange.Controls.Add(this.txtNewPassword);
            this.gpChange.Controls.Add(this.lblConfirm);
            this.gpChange.Controls.Add(this.lblPassword);
            this.gpChange.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gpChange.Location = new System.Drawing.Point(7, 79);
            this.gpChange.Name = "gpChange";
            this.gpChange.Size = new System.Drawing.Size(429, 103);
            this.gpChange.TabIndex = 0;
            this.gpChange.TabStop = false;
            this.gpChange.Text = "Change Password";
            // 
            // lblMessage
            // 
            this.lblMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMessage.ForeColor = System.Drawing.Color.Crimson;
            this.lblMessage.Location = new System.Drawing.Point(74, 75);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(217, 16);
            this.lblMessage.TabIndex = 10;
            this.lblMessage.Text = "Password has been changed successfully!";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblMessage.Visible = false;
            // 
            // txtConfirm
            // 
            this.txtConfirm.Location = new System.Drawing.Point(112, 46);
            this.txtConfirm.MaxLength = 15;
            this.txtConfirm.Name = "txtConfirm";
            this.txtConfirm.PasswordChar = '*';
            this.txtConfirm.Size = new System.Drawing.Size(171, 21);
            this.txtConfirm.TabIndex = 1;
            this.txtConfirm.TextChanged += new System.EventHandler(this.txtConfirm_TextChanged);
            this.txtConfirm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtConfirm_KeyDown);
            this.txtConfirm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtConfirm_KeyPress);
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNewPassword.Location = new System.Drawing.Point(112, 17);
            this.txtNewPassword.MaxLength = 15;
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.Size = new System.Drawing.Size(171, 21);
            this.txtNewPassword.TabIndex = 0;
            this.txtNewPassword.TextChanged += new System.EventHandler(this.txtNewPassword_TextChanged);
            this.txtNewPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNewPassword_KeyDown);
            this.txtNewPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNewPassword_KeyPress);
            // 
            // lblConfirm
            // 
            this.lblConfirm.AutoSize = true;
            this.lblConfirm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblConfirm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblConfirm.Location = new System.Drawing.Point(8, 49);
            this.lblConfirm.Name = "lblConfirm";
            this.lblConfirm.Size = new System.Drawing.Size(93, 13);
            this.lblConfirm.TabIndex = 7;
            this.lblConfirm.Text = "Confirm Password";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPassword.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPassword.Location = new System.Drawing.Point(9, 20);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(77, 13);
            this.lblPassword.TabIndex = 6;
            this.lblPassword.Text = "New Password";
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApply.Location = new System.Drawing.Point(361, 370);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 21);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = " Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(201, 370);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 21);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(281, 370);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblClientSettings
            // 
            this.lblClientSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblClientSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClientSettings.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblClientSettings.Location = new System.Drawing.Point(49, 29);
            this.lblClientSettings.Name = "lblClientSettings";
            this.lblClientSettings.Size = new System.Drawing.Size(272, 16);
            this.lblClientSettings.TabIndex = 36;
            this.lblClientSettings.Text = "Client password/settings can be changed from here.";
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(48, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(107, 21);
            this.lblHeader.TabIndex = 38;
            this.lblHeader.Text = "Client Settings";
            // 
            // customTabControl1
            // 
            this.customTabControl1.Controls.Add(this.tabGeneral);
            this.customTabControl1.Controls.Add(this.tabRecovery);
            this.customTabControl1.Controls.Add(this.tabInternetConnection);
            this.customTabControl1.Controls.Add(this.tcEnableLSP);
            this.customTabControl1.ItemSize = new System.Drawing.Size(0, 16);
            this.customTabControl1.Location = new System.Drawing.Point(7, 188);
            this.customTabControl1.Name = "customTabControl1";
            this.customTabControl1.Padding = new System.Drawing.Point(17, 0);
            this.customTabControl1.SelectedIndex = 0;
            this.customTabControl1.Size = new System.Drawing.Size(429, 176);
            this.customTabControl1.TabIndex = 1;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.gpOptions);
            this.tabGeneral.Location = new System.Drawing.Point(4, 20);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(421, 152);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // gpOptions
            // 
            this.gpOptions.Controls.Add(this.chkProtect);
            this.gpOptions.Controls.Add(this.chkShowinTray);
            this.gpOptions.Controls.Add(this.chkRun);
            this.gpOptions.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gpOptions.Location = new System.Drawing.Point(4, 1);
            this.gpOptions.Name = "gpOptions";
            this.gpOptions.Size = new System.Drawing.Size(414, 143);
            this.gpOptions.TabIndex = 0;
            this.gpOptions.TabStop = false;
            // 
            // chkProtect
            // 
            this.chkProtect.AutoSize = true;
            this.chkProtect.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.chkProtect.ForeColor = System.Drawing.Color.Black;
            this.chkProtect.Location = new System.Drawing.Point(9, 83);
            this.chkProtect.Name = "chkProtect";
            this.chkProtect.Size = new System.Drawing.Size(229, 17);
            this.chkProtect.TabIndex = 2;
            this.chkProtect.Text = " Block admin users from stopping the client";
            this.chkProtect.UseVisualStyleBackColor = true;
            this.chkProtect.CheckedChanged += new System.EventHandler(this.chkProtect_CheckedChanged);
            // 
            // chkShowinTray
            // 
            this.chkShowinTray.AutoSize = true;
            this.chkShowinTray.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.chkShowinTray.ForeColor = System.Drawing.Color.Black;
            this.chkShowinTray.Location = new System.Drawing.Point(9, 55);
            this.chkShowinTray.Name = "chkShowinTray";
            this.chkShowinTray.Size = new System.Drawing.Size(126, 17);
            this.chkShowinTray.TabIndex = 1;
            this.chkShowinTray.Text = " Show in system tray";
            this.chkShowinTray.UseVisualStyleBackColor = true;
            this.chkShowinTray.CheckedChanged += new System.EventHandler(this.chkShowinTray_CheckedChanged);
            // 
            // chkRun
            // 
            this.chkRun.AutoSize = true;
            this.chkRun.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.chkRun.ForeColor = System.Drawing.Color.Black;
            this.chkRun.Location = new System.Drawing.Point(9, 27);
            this.chkRun.Name = "chkRun";
            this.chkRun.Size = new System.Drawing.Size(143, 17);
            this.chkRun.TabIndex = 0;
            this.chkRun.Text = " Run at windows startup";
            this.chkRun.UseVisualStyleBackColor = true;
            this.chkRun.CheckedChanged += new System.EventHandler(this.chkRun_CheckedChanged);
            // 
            // tabRecovery
            // 
            this.tabRecovery.Controls.Add(this.gboxRecovery);
            this.tabRecovery.Location = new System.Drawing.Point(4, 20);
            this.tabRecovery.Name = "tabRecovery";
            this.tabRecovery.Padding = new System.Windows.Forms.Padding(3);
            this.tabRecovery.Size = new System.Drawing.Size(421, 152);
            this.tabRecovery.TabIndex = 1;
            this.tabRecovery.Text = "Recovery";
            this.tabRecovery.UseVisualStyleBackColor = true;
            // 
            // gboxRecovery
            // 
            this.gboxRecovery.Controls.Add(this.cmbSubsequentFailure);
            this.gboxRecovery.Controls.Add(this.cmbFirstFailure);
            this.gboxRecovery.Controls.Add(this.label1);
            this.gboxRecovery.Controls.Add(this.cmbSecondFilure);
            this.gboxRecovery.Controls.Add(this.label2);
            this.gboxRecovery.Controls.Add(this.label3);
            this.gboxRecovery.ForeColor = System.Drawing.SystemColors.Highlight;
            this.gboxRecovery.Location = new System.Drawing.Point(4, 1);
            this.gboxRecovery.Name = "gboxRecovery";
            this.gboxRecovery.Size = new System.Drawing.Size(414, 143);
            this.gboxRecovery.TabIndex = 0;
            this.gboxRecovery.TabStop = false;
            // 
            // cmbSubsequentFailure
            // 
            this.cmbSubsequentFailure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubsequentFailure.FormattingEnabled = true;
            this.cmbSubsequentFailure.Items.AddRange(new object[] {
            "Take No Action",
            "Restart the Service"});
            this.cmbSubsequentFailure.Location = new System.Drawing.Point(114, 84);
            this.cmbSubsequentFailure.Name = "cmbSubsequentFailure";
            this.cmbSubsequentFailure.Size = new System.Drawing.Size(179, 21);
            this.cmbSubsequentFailure.TabIndex = 2;
            this.cmbSubsequentFailure.SelectedIndexChanged += new System.EventHandler(this.cmbSubsequentFailure_SelectedIndexChanged);
            // 
            // cmbFirstFailure
            // 
            this.cmbFirstFailure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFirstFailure.FormattingEnabled = true;
            this.cmbFirstFailure.Items.AddRange(new object[] {
            "Take No Action",
            "Restart the Service"});
            this.cmbFirstFailure.Location = new System.Drawing.Point(114, 26);
            this.cmbFirstFailure.Name = "cmbFirstFailure";
            this.cmbFirstFailure.Size = new System.Drawing.Size(179, 21);
            this.cmbFirstFailure.TabIndex = 0;
            this.cmbFirstFailure.SelectedIndexChanged += new System.EventHandler(this.cmbFirstFailure_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(9, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "First Failure";
            // 
            // cmbSecondFilure
            // 
            this.cmbSecondFilure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSecondFilure.FormattingEnabled = true;
            this.cmbSecondFilure.Items.AddRange(new object[] {
            "Take No Action",
            "Restart the Service"});
            this.cmbSecondFilure.Location = new System.Drawing.Point(114, 55);
            this.cmbSecondFilure.Name = "cmbSecondFilure";
            this.cmbSecondFilure.Size = new System.Drawing.Size(179, 21);
            this.cmbSecondFilure.TabIndex = 1;
            this.cmbSecondFilure.SelectedIndexChanged += new System.EventHandler(this.cmbSecondFilure_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(9, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Second Failure";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(9, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Subsequent Failure";
            // 
            // tabInternetConnection
            // 
            this.tabInternetConnection.Controls.Add(this.groupBox1);
            this.tabInternetConnection.Location = new System.Drawing.Point(4, 20);
            this.tabInternetConnection.Name = "tabInternetConnection";
            this.tabInternetConnection.Padding = new System.Windows.Forms.Padding(3);
            this.tabInternetConnection.Size = new System.Drawing.Size(421, 152);
            this.tabInternetConnection.TabIndex = 2;
            this.tabInternetConnection.Text = "Internet Connection";
            this.tabInternetConnection.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkCortanaSearch);
            this.groupBox1.Controls.Add(this.lblQuic);
            this.groupBox1.Controls.Add(this.chkQuicSettings);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.groupBox1.Location = new System.Drawing.Point(4, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(411, 143);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // chkCortanaSearch
            // 
            this.chkCortanaSearch.AutoSize = true;
            this.chkCortanaSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.chkCortanaSearch.ForeColor = System.Drawing.Color.Black;
            this.chkCortanaSearch.Location = new System.Drawing.Point(9, 72);
            this.chkCortanaSearch.Name = "chkCortanaSearch";
            this.chkCortanaSearch.Size = new System.Drawing.Size(217, 17);
            this.chkCortanaSearch.TabIndex = 3;
            this.chkCortanaSearch.Text = " Disable Cortana Search on Windows 10";
            this.chkCortanaSearch.UseVisualStyleBackColor = true;
            this.chkCortanaSearch.Visible = false;
            this.chkCortanaSearch.CheckedChanged += new System.EventHandler(this.chkCortanaSearch_CheckedChanged);
            // 
            // lblQuic
            // 
            this.lblQuic.AutoSize = true;
            this.lblQuic.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblQuic.Location = new System.Drawing.Point(27, 44);
            this.lblQuic.Name = "lblQuic";
            this.lblQuic.Size = new System.Drawing.Size(212, 13);
            this.lblQuic.TabIndex = 1;
            this.lblQuic.Text = "(experimental network protocol by Google)";
            // 
            // chkQuicSettings
            // 
            this.chkQuicSettings.AutoSize = true;
            this.chkQuicSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.chkQuicSettings.ForeColor = System.Drawing.Color.Black;
            this.chkQuicSettings.Location = new System.Drawing.Point(9, 28);
            this.chkQuicSettings.Name = "chkQuicSettings";
            this.chkQuicSettings.Size = new System.Drawing.Size(259, 17);
            this.chkQuicSettings.TabIndex = 0;
            this.chkQuicSettings.Text = " Disable QUIC - Quick UDP Internet Connections ";
            this.chkQuicSettings.UseVisualStyleBackColor = true;
            this.chkQuicSettings.Click += new System.EventHandler(this.chkQuicSettings_CheckedChanged);
            // 
            // tcEnableLSP
            // 
            this.tcEnableLSP.Controls.Add(this.groupBox2);
            this.tcEnableLSP.Location = new System.Drawing.Point(4, 20);
            this.tcEnableLSP.Name = "tcEnableLSP";
            this.tcEnableLSP.Padding = new System.Windows.Forms.Padding(3);
            this.tcEnableLSP.Size = new System.Drawing.Size(421, 152);
            this.tcEnableLSP.TabIndex = 3;
            this.tcEnableLSP.Text = "Edge Filtering";
            this.tcEnableLSP.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.lblAdvHTTPS_Msg);
            this.groupBox2.Controls.Add(this.lnkMessage);
            this.groupBox2.Controls.Add(this.lblMsg);
            this.groupBox2.Controls.Add(this.rdDisableWFP);
            this.groupBox2.Controls.Add(this.rdEnableWFP);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.groupBox2.Location = new System.Drawing.Point(6, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(409, 143);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Web filtering on Edge browser (Windows 10 only)";
            // 
            // lblAdvHTTPS_Msg
            // 
            this.lblAdvHTTPS_Msg.AutoSize = true;
            this.lblAdvHTTPS_Msg.ForeColor = System.Drawing.Color.Crimson;
            this.lblAdvHTTPS_Msg.Location = new System.Drawing.Point(29, 123);
            this.lblAdvHTTPS_Msg.Name = "lblAdvHTTPS_Msg";
            this.lblAdvHTTPS_Msg.Size = new System.Drawing.Size(221, 13);
            this.lblAdvHTTPS_Msg.TabIndex = 7;
            this.lblAdvHTTPS_Msg.Text = "Advanced HTTPS filtering will be unavailable.";
            // 
            // lnkMessage
            // 
            this.lnkMessage.AutoSize = true;
            this.lnkMessage.DisabledLinkColor = System.Drawing.Color.WhiteSmoke;
            this.lnkMessage.Enabled = false;
            this.lnkMessage.Location = new System.Drawing.Point(135, 99);
            this.lnkMessage.Name = "lnkMessage";
            this.lnkMessage.Size = new System.Drawing.Size(251, 13);
            this.lnkMessage.TabIndex = 2;
            this.lnkMessage.TabStop = true;
            this.lnkMessage.Text = "Add Microsoft Edge to your Blocked Application List";
            this.lnkMessage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMessage_LinkClicked);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Enabled = false;
            this.lblMsg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMsg.Location = new System.Drawing.Point(29, 73);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(378, 39);
            this.lblMsg.TabIndex = 6;
            this.lblMsg.Text = "Internet filtering will be enabled for all key browsers (IE, Chrome, FireFox) \r\nex" +
    "cept for the Edge browser on Windows 10. We recommend blocking access\r\nto the Ed" +
    "ge browser. ";
            // 
            // rdDisableWFP
            // 
            this.rdDisableWFP.AutoSize = true;
            this.rdDisableWFP.Checked = true;
            this.rdDisableWFP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.rdDisableWFP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rdDisableWFP.Location = new System.Drawing.Point(13, 53);
            this.rdDisableWFP.Name = "rdDisableWFP";
            this.rdDisableWFP.Size = new System.Drawing.Size(65, 17);
            this.rdDisableWFP.TabIndex = 1;
            this.rdDisableWFP.TabStop = true;
            this.rdDisableWFP.Text = "Disabled";
            this.rdDisableWFP.UseVisualStyleBackColor = true;
            this.rdDisableWFP.CheckedChanged += new System.EventHandler(this.rdDisableWFP_CheckedChanged);
            // 
            // rdEnableWFP
            // 
            this.rdEnableWFP.AutoSize = true;
            this.rdEnableWFP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.rdEnableWFP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rdEnableWFP.Location = new System.Drawing.Point(13, 26);
            this.rdEnableWFP.Name = "rdEnableWFP";
            this.rdEnableWFP.Size = new System.Drawing.Size(63, 17);
            this.rdEnableWFP.TabIndex = 0;
            this.rdEnableWFP.Text = "Enabled";
            this.rdEnableWFP.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BelreRix.Properties.Resources.clientSettings32;
            this.pictureBox1.Location = new System.Drawing.Point(9, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(34, 36);
            this.pictureBox1.TabIndex = 37;
            this.pictureBox1.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(32, 116);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(370, 5);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            // 
            // frmClient
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(448, 403);
            this.Controls.Add(this.customTabControl1);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblClientSettings);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.gpChange);
            this.Controls.Add(this.GroupBoxLabel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmClient";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Client Settings";
            this.Load += new System.EventHandler(this.frmClient_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmClient_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmClient_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmClient_KeyDown);
            this.GroupBoxLabel.ResumeLayout(false);
            this.GroupBoxLabel.PerformLayout();
            this.gpChange.ResumeLayout(false);
            this.gpChange.PerformLayout();
            this.customTabControl1.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.gpOptions.ResumeLayout(false);
            this.gpOptions.PerformLayout();
            this.tabRecovery.ResumeLayout(false);
            this.gboxRecovery.ResumeLayout(false);
            this.gboxRecovery.PerformLayout();
            this.tabInternetConnection.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tcEnableLSP.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Only builds the controls; no data is read until Load, so a caller can set m_intGroupID
        /// after construction and before showing the dialog.
        /// </summary>
        public frmClient()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the stored settings of m_intGroupID into the controls. If the query returns no
        /// rows, the controls keep their designer defaults; for the recovery combos that is
        /// SelectedIndex -1, which updateClntSettings later stores as 1.
        /// </summary>
        private void frmClient_Load(object sender, EventArgs e)
        {
            DataTable dtblClient = new DataTable();
            // CheckBCPluggin is called once per row inside the loop, and its result decides
            // whether the QUIC, Edge and Cortana controls are loaded or locked.
            CWPluginManager objPlugin = new CWPluginManager();
            // While this is true, rdDisableWFP_CheckedChanged ignores the events raised when the
            // radio buttons are loaded from the database.
            isFormLoading = true;
            cwClient objClient = new cwClient();
            try
            {

                // The Edge link is hidden in AppBlocker mode. Later code may set its Enabled flag,
                // but Visible stays false.
                lnkMessage.Enabled = lnkMessage.Visible = objClient.getAppMode() == (int)TreeViewClassNamespace.appMode.AppBlocker ? false : true;
                dtblClient = m_objClIent.getClientSettings(m_intGroupID);
                if (dtblClient.Rows.Count > 0)
                {
                    // Every row overwrites the same controls, so with several rows the last one
                    // wins.
                    for (int i = 0; i < dtblClient.Rows.Count; i++)
                    {
                        // RUN_STARTUP is compared as trimmed text instead of being parsed, so an
                        // empty value gives an unchecked box rather than an exception.
                        chkRun.Checked = dtblClient.Rows[i]["RUN_STARTUP"].ToString().Trim() == "1" ? true : false;
                        // Convert.ToInt32 throws on an empty or non-numeric value. The catch below
                        // then reports it, and the remaining fields keep whatever they already
                        // had.
                        chkShowinTray.Checked = Convert.ToInt32(dtblClient.Rows[i]["SHOW_SYSTEM_TRAY"].ToString()) == 1 ? true : false;
                        chkProtect.Checked = Convert.ToInt32(dtblClient.Rows[i]["PROTECT_CLIENT"].ToString()) == 1 ? true : false;
                        // Any stored value other than 1 maps to index 0, "Take No Action".
                        cmbFirstFailure.SelectedIndex = Convert.ToInt32(dtblClient.Rows[i]["FIRST_FAILURE"].ToString()) == 1 ? 1 : 0;
                        cmbSecondFilure.SelectedIndex = Convert.ToInt32(dtblClient.Rows[i]["SECOND_FAILURE"].ToString()) == 1 ? 1 : 0;
                        cmbSubsequentFailure.SelectedIndex = Convert.ToInt32(dtblClient.Rows[i]["SUBSEQUENT_FAILURE"].ToString()) == 1 ? 1 : 0;
                        // Only when this returns 1 are the QUIC, Edge-filtering and Cortana values
                        // loaded. Otherwise those controls are disabled and "Enabled" is forced,
                        // so saving writes DISABLE_UDP_TRAFFIC = 0 and ENABLE_LSP = 0.
                        if (objPlugin.CheckBCPluggin() == 1)
                        {
                            // Compared as text without trimming, so only a value that is exactly
                            // "1" checks the box; DISABLE_CORTANA_SEARCH below is read the same
                            // way.
                            chkQuicSettings.Checked = dtblClient.Rows[i]["DISABLE_UDP_TRAFFIC"].ToString() == "1" ? true : false;
                            // The "Disabled" radio button is bound to ENABLE_LSP = "1", and
                            // updateClntSettings writes it back the same way. Keep the two
                            // mappings in step if either side changes.
                            rdDisableWFP.Checked = lblMsg.Enabled = lnkMessage.Enabled = lblAdvHTTPS_Msg.Enabled = dtblClient.Rows[i]["ENABLE_LSP"].ToString() == "1" ? true : false;
                            // This is set from its own test. If ENABLE_LSP holds anything other
                            // than "0" or "1", both radio buttons end up unchecked.
                            rdEnableWFP.Checked = dtblClient.Rows[i]["ENABLE_LSP"].ToString() == "0" ? true : false;
                            chkCortanaSearch.Checked = dtblClient.Rows[i]["DISABLE_CORTANA_SEARCH"].ToString() == "1" ? true : false;
                        }
                        else
                        {
                            chkQuicSettings.Enabled = false;
                            lblQuic.Enabled = false;
                            // Checking Enabled unchecks rdDisableWFP through the shared group box;
                            // the resulting CheckedChanged is ignored because isFormLoading is
                            // still true.
                            rdEnableWFP.Checked = true;
                            // The chain assigns false to each target, leaving rdEnableWFP checked
                            // but greyed out; rdDisableWFP itself ends up unchecked, not disabled.
                            rdDisableWFP.Checked = lblMsg.Enabled = lnkMessage.Enabled = rdEnableWFP.Enabled = false;
                            chkCortanaSearch.Enabled = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Each catch block in this class logs the same line: the HRESULT of the exception,
                // its message and its stack trace.
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, System.Globalization.CultureInfo.CurrentCulture), clsLogToFile.LOGTYPE.bcLogError, true);
                // This HRESULT is treated as the group having been removed, and the dialog closes
                // instead of reporting an error.
                if (System.Runtime.InteropServices.Marshal.GetHRForException(ex) == -2147467262)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Close is requested from inside Load; the finally block and the reset of
                    // isFormLoading still run after this call returns.
                    Close();
                }
                else
                {
                    // Any other error is shown with its HRESULT, and the dialog stays open with
                    // whatever fields were filled before the failure.
                    MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                // Filling the controls above fires their change handlers, which enable Apply.
                // Resetting it here means a freshly loaded dialog never counts as changed.
                btnApply.Enabled = false;
            }
            // Placed after the try, so it runs once any error has been handled by the catch.
            isFormLoading = false;
        }

        /// <summary>
        /// Returns true when both boxes are empty or the new password was saved, and false after a
        /// validation warning or a logged exception. Both texts are trimmed before comparing, so "
        /// abc" in one box and "abc" in the other count as a match and "abc" is stored.
        /// </summary>
        private bool updatePass()
        {
            try
            {
                // Leaving both boxes empty means no password change. It returns true so the
                // settings still get applied.
                if (txtNewPassword.Text.Trim() == "" && txtConfirm.Text.Trim() == "")
                {
                    return true;
                }
                // Reached when only the confirm box has text, for example new "" and confirm "x",
                // which gives the "Please enter password." warning.
                if (txtNewPassword.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Please enter password.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNewPassword.Focus();
                    txtNewPassword.SelectAll();
                    return false;
                }
                else if (txtNewPassword.Text.Trim() != txtConfirm.Text.Trim())
                {
                    MessageBox.Show("Password mismatch.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtConfirm.Focus();
                    txtConfirm.SelectAll();
                    return false;
                }
                else if (txtNewPassword.Text.ToString().IndexOfAny(Config.g_anyOfNewpassword) != -1)
                {
                    MessageBox.Show("Password contains white space, which is not allowed.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtNewPassword.Focus();
                    return false;
                }
                // The confirm text is saved; at this point it equals the new password after
                // trimming.
                m_objClIent.updateClientPassword(m_intGroupID, txtConfirm.Text.Trim());
                lblMessage.Visible = true;
                // Clearing the boxes fires TextChanged, which re-enables Apply. btnApply_Click
                // disables Apply again only after this method returns true, so that order must
                // hold.
                txtNewPassword.Text = ""; txtConfirm.Text = "";
                // Focus moves from the now-empty password box to OK.
                btnOk.Focus();
                return true;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, System.Globalization.CultureInfo.CurrentCulture), clsLogToFile.LOGTYPE.bcLogError, true);
            }

            // Reached only through the catch: the error is logged without any message box, and the
            // false result leaves Apply enabled.
            return false;
        }

        /// <summary>
        /// Runs for the Apply button, from btnOk_Click and when Enter is pressed in either password
        /// box; its sender and EventArgs are never read, so the key handlers pass null EventArgs.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // The password is read before updatePass runs, because a successful updatePass clears
            // both text boxes. The socket message still needs the typed value.
            string strPassword = ""; short intFirstFailure = (short)1, intSecondFailure = (short)0, intSubsequentFailure = (short)0;
            try
            {
                strPassword = txtNewPassword.Text.Trim();
                // Settings are stored before the password is validated. A rejected password
                // therefore does not undo them; only the socket send, the HTTPS-mode reset and the
                // disabling of Apply depend on validation.
                updateClntSettings();
                if (updatePass() == true)
                {
                    // btnOk_Click reads this flag right after calling here to decide whether to
                    // close.
                    btnApply.Enabled = false;
                    // These overwrite the defaults of 1, 0, 0 using the same rule as
                    // updateClntSettings, so the stored and the sent values agree.
                    intFirstFailure = Convert.ToInt16(cmbFirstFailure.SelectedIndex == 0 ? 0 : 1);
                    intSecondFailure = Convert.ToInt16(cmbSecondFilure.SelectedIndex == 0 ? 0 : 1);
                    intSubsequentFailure = Convert.ToInt16(cmbSubsequentFailure.SelectedIndex == 0 ? 0 : 1);
                    // The message carries the group id, system id "0", the new password (empty
                    // when none was entered), the selected tab index of Config.g_frmMain.tabCW and
                    // the three recovery flags; for example Take No Action, Restart, Restart sends
                    // 0, 1, 1.
                    socketConsole.Send(Config.g_sktConsole, socketConsole.getClientSettingsData(m_intGroupID.ToString(), "0", strPassword, Config.g_frmMain.tabCW.SelectedIndex, intFirstFailure, intSecondFailure, intSubsequentFailure));
                    // The HTTPS filter mode is reset only when Edge filtering is set to
                    // "Disabled".
                    if (rdDisableWFP.Checked == true) disableAdvancedHTTPSMode(m_intGroupID);
                }

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, System.Globalization.CultureInfo.CurrentCulture), clsLogToFile.LOGTYPE.bcLogError, true);
                // Here two HRESULTs are treated as a removed group, one more than the load handler
                // accepts.
                if (System.Runtime.InteropServices.Marshal.GetHRForException(ex) == -2147467262 || System.Runtime.InteropServices.Marshal.GetHRForException(ex) == -2147024809)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                }
                else
                {
                    // Other failures show the HRESULT and message, and the dialog is not closed.
                    MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The parameter shadows the field of the same name. Callers pass the group explicitly.
        /// </summary>
        private void disableAdvancedHTTPSMode(int m_intGroupID)
        {
            obviTor dtblParam = new obviTor();
            EvnoLor.ExecuteQueries exeqry = new EvnoLor.ExecuteQueries();
            try
            {
                dtblParam.InsertParam("@GROUP_ID", m_intGroupID.ToString());
                dtblParam.InsertParam("@HTTPS_FILTER_MODE", "0");
                // The scalar result is discarded and a failure is only logged, so btnApply_Click
                // carries on as if the reset had worked.
                exeqry.ExecuteStoredProcedureScalar("HTTPS_SET_MODE_BC", dtblParam);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, System.Globalization.CultureInfo.CurrentCulture), clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Turns each settings control into a 0 or 1 flag and writes them all with one cwClient
        /// call. Unlike updatePass it rethrows after logging, so a failed save makes btnApply_Click
        /// skip the password step and keep Apply enabled.
        /// </summary>
        private void updateClntSettings()
        {
            // intSchedule and intBlockAction are always sent as 0; no control feeds them.
            int intRun = 0, intShowInTray = 0, intSchedule = 0, intBlockAction = 0, intProtect = 0, intFirstFailure = 1, intSecondFailure = 0, intSubsequentFailure = 0, intDisableUDP = 0, intEnableLSP = 0, intDisableCortanaSearch = 0;
            try
            {
                intRun = chkRun.Checked == true ? 1 : 0;
                intShowInTray = chkShowinTray.Checked == true ? 1 : 0;
                intProtect = chkProtect.Checked == true ? 1 : 0;
                // Index 0 ("Take No Action") is stored as 0 and any other index as 1, matching the
                // values sent over the socket in btnApply_Click.
                intFirstFailure = cmbFirstFailure.SelectedIndex == 0 ? 0 : 1;
                // A combo with no selection, index -1 as after a load that found no row, is
                // written as 1 because only index 0 maps to 0.
                intSecondFailure = cmbSecondFilure.SelectedIndex == 0 ? 0 : 1;
                intSubsequentFailure = cmbSubsequentFailure.SelectedIndex == 0 ? 0 : 1;
                intDisableUDP = chkQuicSettings.Checked == true ? 1 : 0;
                intEnableLSP = rdDisableWFP.Checked == true ? 1 : 0;
                intDisableCortanaSearch = chkCortanaSearch.Checked == true ? 1 : 0;
                // All twelve arguments are positional ints, so their order here must match the
                // parameter order of updateClientSettings.
                m_objClIent.updateClientSettings(m_intGroupID, intRun, intShowInTray, intSchedule, intBlockAction, intProtect, intFirstFailure, intSecondFailure, intSubsequentFailure, intDisableUDP, intEnableLSP, intDisableCortanaSearch);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, System.Globalization.CultureInfo.CurrentCulture), clsLogToFile.LOGTYPE.bcLogError, true);
                // The rethrow hands the error to btnApply_Click, whose catch decides between the
                // removed-group message and the generic error.
                throw;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Apply is used as the "unsaved changes" flag. The dialog closes only if applying
                // cleared it; a failed password check leaves Apply enabled and keeps the dialog
                // open.
                if (btnApply.Enabled == true)
                {
                    btnApply_Click(sender, e);
                }

                // With nothing changed Apply is already disabled, so OK closes at once and
                // FormClosing does not prompt.
                if (btnApply.Enabled == false)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, System.Globalization.CultureInfo.CurrentCulture), clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Runs for every close, whether from OK, Cancel, Escape, the title bar or the Close calls
        /// in the error paths.
        /// </summary>
        private void frmClient_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Closing with Apply still enabled asks for confirmation. Answering No cancels the
                // close.
                if (btnApply.Enabled == true)
                {
                    DialogResult resQuestion = MessageBox.Show("Are you sure you want to quit without applying the changes?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Yes lets the close go ahead and the unapplied edits are discarded.
                    if (resQuestion == DialogResult.No)
                        e.Cancel = true;
                }
                // The global reference to this dialog is cleared here and again in FormClosed.
                Config.g_frmClientSettings = null;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, System.Globalization.CultureInfo.CurrentCulture), clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void frmClient_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The form sets KeyPreview, so Escape closes it even while a text box has focus.
                // Closing still goes through the unsaved-changes prompt in FormClosing.
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, System.Globalization.CultureInfo.CurrentCulture), clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void txtConfirm_KeyPress(object sender, KeyPressEventArgs e)
        {
            EventArgs ev = null;
            try
            {
                // Enter in either password box runs Apply with null EventArgs. Any apostrophe
                // typed into the box is dropped.
                if (e.KeyChar == '\r')
                {
                    // Marking Enter handled before Apply runs keeps the text box from processing
                    // the keystroke itself.
                    e.Handled = true;
                    btnApply_Click(sender, ev);
                }
                else if (e.KeyChar.ToString() == "'")
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, System.Globalization.CultureInfo.CurrentCulture), clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same handling as txtConfirm_KeyPress: Enter runs Apply and a typed apostrophe is
        /// discarded.
        /// </summary>
        private void txtNewPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            EventArgs ev = null;
            try
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    btnApply_Click(sender, ev);
                }
                else if (e.KeyChar.ToString() == "'") //Ignore <'> characters
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, System.Globalization.CultureInfo.CurrentCulture), clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtNewPassword_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+A is handled here so that it selects the whole password.
                if (e.Control && e.KeyCode == Keys.A)
                {
                    e.Handled = true;
                    txtNewPassword.SelectAll();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, System.Globalization.CultureInfo.CurrentCulture), clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Same Ctrl+A handling as txtNewPassword_KeyDown, applied to the confirm box.
        /// </summary>
        private void txtConfirm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Control && e.KeyCode == Keys.A)
                {
                    e.Handled = true;
                    txtConfirm.SelectAll();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, System.Globalization.CultureInfo.CurrentCulture), clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Cancel only asks to close; the prompt in FormClosing decides whether unapplied edits are
        /// dropped.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, System.Globalization.CultureInfo.CurrentCulture), clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void txtNewPassword_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The success label is hidden only when text is typed. Clearing the boxes after a
                // save leaves the label shown.
                if (txtNewPassword.Text != "")
                {
                    lblMessage.Visible = false;
                }
                // Any edit, clearing included, enables Apply.
                btnApply.Enabled = true;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, System.Globalization.CultureInfo.CurrentCulture), clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Same behaviour as txtNewPassword_TextChanged, without a try block.
        /// </summary>
        private void txtConfirm_TextChanged(object sender, EventArgs e)
        {
            if (txtConfirm.Text != "")
            {
                lblMessage.Visible = false;
            }
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Wired to CheckedChanged, so setting the saved value in Load also enables Apply; the
        /// finally block in Load turns it off again.
        /// </summary>
        private void chkRun_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void chkShowinTray_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Runs only when the close was not cancelled, and clears the same global reference as
        /// FormClosing.
        /// </summary>
        private void frmClient_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                Config.g_frmClientSettings = null;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, System.Globalization.CultureInfo.CurrentCulture), clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void chkProtect_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void chkApp_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void rbApply_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }



        private void rbFull_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Setting SelectedIndex in Load fires this as well, which Load's finally block undoes.
        /// </summary>
        private void cmbFirstFailure_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void cmbSecondFilure_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void cmbSubsequentFailure_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void chkURLlog_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        /// <summary>
        /// This handler is wired to Click, not CheckedChanged, so setting Checked during load does
        /// not enable Apply. Only a user click does.
        /// </summary>
        private void chkQuicSettings_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        private void btnPnl_OK_Click(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck. Since rdEnableWFP has no handler,
        /// switching either radio button lands here.
        /// </summary>
        private void rdDisableWFP_CheckedChanged(object sender, EventArgs e)
        {
            if (isFormLoading == false)
            {
                // The Edge warning, the link and the HTTPS notice are active only while "Disabled"
                // is selected.
                lblMsg.Enabled = lnkMessage.Enabled = lblAdvHTTPS_Msg.Enabled = rdDisableWFP.Checked == true ? true : false;
                btnApply.Enabled = true;
            }
        }

        /// <summary>
        /// Writes both Edge executables into this group's blocked list and then notifies the
        /// console. rdDisableWFP_CheckedChanged keeps the link enabled only while Disabled is
        /// selected, and Load hides it in AppBlocker mode.
        /// </summary>
        private void lnkMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (MessageBox.Show("This will add Microsoft Edge to your AppBlocker's Blocked Application List for this folder. " + Environment.NewLine + Environment.NewLine + "Are you sure you want to proceed?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                int intProgramID=0,intProgramID1=0;                
                try
                {
                    // A result of 0 falls back to looking up an existing entry for this group. If
                    // that also gives 0, the program is not added to the blocked list.
                    intProgramID = m_objClIent.InsertEXE("MicrosoftEdge.exe", "Microsoft Edge", (int)cBLProgramAlert.enumEXEType.EXE_TYPE_EDGE);
                    if (intProgramID == 0)
                    {
                        intProgramID = m_objClIent.CheckExeExists(m_intGroupID, (int)cBLProgramAlert.enumEXEType.EXE_TYPE_EDGE, "MicrosoftEdge.exe");
                    }
                    if(intProgramID != 0)
                    {
                        m_objClIent.insertBlockedList(intProgramID, m_intGroupID);
                    }

                     // The content process is blocked separately in the same way, so both Edge
                     // executables end up listed.
                     intProgramID1 = m_objClIent.InsertEXE("MicrosoftEdgeCP.exe", "Microsoft Edge Content Process", (int)cBLProgramAlert.enumEXEType.EXE_TYPE_EDGE);
                    // A 0 from both lookups for the content process skips only its own block
                    // entry; the main executable's entry is already stored by then.
                    if (intProgramID1 == 0)
                    {
                        intProgramID1 = m_objClIent.CheckExeExists(m_intGroupID, (int)cBLProgramAlert.enumEXEType.EXE_TYPE_EDGE, "MicrosoftEdgeCP.exe");
                    }
                    if (intProgramID1 != 0)
                    {
                        m_objClIent.insertBlockedList(intProgramID1, m_intGroupID);
                    }

                    // The group type is always sent as a lab group, and no system id is given
                    // ("0").
                    socketConsole.Send(Config.g_sktConsole, getBlockedProgramListData(m_intGroupID.ToString(), "0", (int)clsGlobal.enumGroupType.bcLabGroup, txtGroupName.Text));
                    MessageBox.Show("Microsoft Edge has been successfully added to your AppBlocker's Blocked Application List.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Enabling Apply means a following OK also reruns the settings save and the
                    // socket send; the blocked-list rows are already written by this point.
                    btnApply.Enabled = true;
                }
                catch (Exception ex)
                {
                    clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, System.Globalization.CultureInfo.CurrentCulture), clsLogToFile.LOGTYPE.bcLogError, true);
                    // On failure Apply is left disabled, so OK closes without asking.
                    btnApply.Enabled = false;
                }
            }
        }

        /// <summary>
        /// This builds a message of fields separated by Chr(11): a leading separator, "CWBC",
        /// "ABL", the group id, the system id, the group type, then two separators. For example,
        /// group "5", system "0" and type 2 give "\vCWBC\vABL\v5\v0\v2\v\v". strObjectName is not
        /// included.
        /// </summary>
        public static string getBlockedProgramListData(string intGroupId, string intSystemId, int intGroupType, string strObjectName)
        {
            // This sets the shared global separator as a side effect before building the message.
            Config.g_Chr = Convert.ToString(Strings.Chr(11));
            try
            {
                // The first two separators come from Strings.Chr(11) directly and the rest from
                // Config.g_Chr, which holds the same character after the line above.
                return (Strings.Chr(11) + "CWBC" + Strings.Chr(11) + "ABL" + Config.g_Chr + intGroupId + Config.g_Chr + intSystemId + Config.g_Chr + intGroupType + Config.g_Chr + Config.g_Chr);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, System.Globalization.CultureInfo.CurrentCulture), clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
        }

        /// <summary>
        /// The checkbox is hidden, so this fires only when Load sets its value, and Load's finally
        /// block clears the Apply it enables.
        /// </summary>
        private void chkCortanaSearch_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

    }
}
