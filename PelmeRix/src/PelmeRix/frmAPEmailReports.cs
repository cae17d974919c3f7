namespace PelmeRix
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Data;
	using CrystalDecisions.CrystalReports.Engine;
	using CrystalDecisions.Shared;
	using System.Windows.Forms;
	using System.Drawing.Printing;
	using Microsoft.VisualBasic;
	using System.Text.RegularExpressions;
	using System.Data.SqlClient;
	
	public class frmAPEmailReports : System.Windows.Forms.Form
	{
		#region "Vars"
		const int SCH_DAYS_DEFAULT = 180;
		const int SCH_DAYS_RESIZE = 163;
		private ListViewColumnSorter m_lvwColumnSorter;
		string m_strFilePath = System.Windows.Forms.Application.StartupPath + @"\";
		private bool m_blnIsUpdate = false;
		private System.Windows.Forms.ListViewItem m_itmEdited;
		int m_intPort = 25;
		private int m_intAuthentication;
		private int m_intSMTPAuthentication;

		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.Label Label10;
		internal System.Windows.Forms.Button btnGenerate;
		private System.Windows.Forms.GroupBox groupBox1;
		internal System.Windows.Forms.Label Label9;
		private System.Windows.Forms.TextBox txtReTypePassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.TabPage tabSettings;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtAPassword;
		internal System.Windows.Forms.Button btnTest;
		private System.Windows.Forms.TextBox txtPort;
		private System.Windows.Forms.TextBox txtAUserName;
		private System.Windows.Forms.Label lblAccountName;
		private System.Windows.Forms.TextBox txtOutgoingServer;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.CheckBox chkAuthentication;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		internal System.Windows.Forms.GroupBox gboxAuthentication;
		private System.Windows.Forms.CheckBox chkSMTPAuthentication;
		internal System.Windows.Forms.ColumnHeader clnDays;
		internal System.Windows.Forms.CheckBox chkEnableEmail;
		internal System.Windows.Forms.ColumnHeader clnTime;
		internal System.Windows.Forms.Button btnEdit;
		internal System.Windows.Forms.Button btnDelete;
		internal ListViewSorter.MyListView lvwSchedules;
		internal System.Windows.Forms.ColumnHeader clnEmail;
		internal System.Windows.Forms.ColumnHeader clnProfile;
		internal System.Windows.Forms.ColumnHeader clnFormat;
		internal System.Windows.Forms.GroupBox gbSchedule;
		internal System.Windows.Forms.LinkLabel lnkHelp;
		internal System.Windows.Forms.GroupBox GroupBox4;
		internal System.Windows.Forms.ComboBox cboProfiles;
		internal System.Windows.Forms.Button btnClear;
		internal System.Windows.Forms.ComboBox cboFormat;
		internal System.Windows.Forms.GroupBox GroupBox6;
		internal System.Windows.Forms.Panel pnlDaily;
		internal System.Windows.Forms.Label lblInfo;
		internal System.Windows.Forms.TextBox txtEmailId;
		internal System.Windows.Forms.Label lblSchedule;
		internal System.Windows.Forms.Button btnAddSchedule;
		internal System.Windows.Forms.Label Label13;
		internal System.Windows.Forms.DateTimePicker dtpTime;
		internal System.Windows.Forms.Label lblTime;
		internal System.Windows.Forms.Label Label12;
		internal System.Windows.Forms.ComboBox cboSchedule;
		internal System.Windows.Forms.Label Label11;
		internal System.Windows.Forms.Panel pnlWeekly;
		internal System.Windows.Forms.CheckBox chkSun;
		internal System.Windows.Forms.CheckBox chkMon;
		internal System.Windows.Forms.CheckBox chkThu;
		internal System.Windows.Forms.CheckBox chkTue;
		internal System.Windows.Forms.CheckBox chkSat;
		internal System.Windows.Forms.CheckBox chkWed;
		internal System.Windows.Forms.CheckBox chkFri;
		internal System.Windows.Forms.Button btnCreate;
		internal System.Windows.Forms.GroupBox GroupBox3;
		internal System.Windows.Forms.TabPage tabReports;
		internal System.Windows.Forms.Label label14;
		internal System.Windows.Forms.PictureBox picScheduler;
		internal System.Windows.Forms.Label lblHeader;
		internal System.Windows.Forms.Button btnApply;
		internal System.Windows.Forms.Button btnCancel;
		internal CSharpCustomTabControl.CustomTabControl tabEmailReports;
		internal System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.ComboBox cmbTransferEncoding;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.RadioButton rbtnLogOn;
		private System.Windows.Forms.RadioButton rbtnUseSameSettings;
		private System.Windows.Forms.ToolTip toolTip1;
		#endregion

		#region " Windows Form Designer generated code "
		public frmAPEmailReports()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAPEmailReports));
			this.btnGenerate = new System.Windows.Forms.Button();
			this.label14 = new System.Windows.Forms.Label();
			this.lblHeader = new System.Windows.Forms.Label();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.picScheduler = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.rbtnLogOn = new System.Windows.Forms.RadioButton();
			this.rbtnUseSameSettings = new System.Windows.Forms.RadioButton();
			this.tabEmailReports = new CSharpCustomTabControl.CustomTabControl();
			this.tabReports = new System.Windows.Forms.TabPage();
			this.gbSchedule = new System.Windows.Forms.GroupBox();
			this.lnkHelp = new System.Windows.Forms.LinkLabel();
			this.GroupBox4 = new System.Windows.Forms.GroupBox();
			this.cboProfiles = new System.Windows.Forms.ComboBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.cboFormat = new System.Windows.Forms.ComboBox();
			this.GroupBox6 = new System.Windows.Forms.GroupBox();
			this.pnlDaily = new System.Windows.Forms.Panel();
			this.lblInfo = new System.Windows.Forms.Label();
			this.txtEmailId = new System.Windows.Forms.TextBox();
			this.lblSchedule = new System.Windows.Forms.Label();
			this.btnAddSchedule = new System.Windows.Forms.Button();
			this.Label13 = new System.Windows.Forms.Label();
			this.dtpTime = new System.Windows.Forms.DateTimePicker();
			this.lblTime = new System.Windows.Forms.Label();
			this.Label12 = new System.Windows.Forms.Label();
			this.cboSchedule = new System.Windows.Forms.ComboBox();
			this.Label11 = new System.Windows.Forms.Label();
			this.pnlWeekly = new System.Windows.Forms.Panel();
			this.chkSun = new System.Windows.Forms.CheckBox();
			this.chkMon = new System.Windows.Forms.CheckBox();
			this.chkThu = new System.Windows.Forms.CheckBox();
			this.chkTue = new System.Windows.Forms.CheckBox();
			this.chkSat = new System.Windows.Forms.CheckBox();
			this.chkWed = new System.Windows.Forms.CheckBox();
			this.chkFri = new System.Windows.Forms.CheckBox();
			this.GroupBox3 = new System.Windows.Forms.GroupBox();
			this.btnCreate = new System.Windows.Forms.Button();
			this.chkEnableEmail = new System.Windows.Forms.CheckBox();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.lvwSchedules = new ListViewSorter.MyListView();
			this.clnEmail = new System.Windows.Forms.ColumnHeader();
			this.clnProfile = new System.Windows.Forms.ColumnHeader();
			this.clnFormat = new System.Windows.Forms.ColumnHeader();
			this.clnTime = new System.Windows.Forms.ColumnHeader();
			this.clnDays = new System.Windows.Forms.ColumnHeader();
			this.tabSettings = new System.Windows.Forms.TabPage();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.cmbTransferEncoding = new System.Windows.Forms.ComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.Label10 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.Label9 = new System.Windows.Forms.Label();
			this.txtReTypePassword = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtAPassword = new System.Windows.Forms.TextBox();
			this.txtAUserName = new System.Windows.Forms.TextBox();
			this.btnTest = new System.Windows.Forms.Button();
			this.txtPort = new System.Windows.Forms.TextBox();
			this.txtOutgoingServer = new System.Windows.Forms.TextBox();
			this.chkAuthentication = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.gboxAuthentication = new System.Windows.Forms.GroupBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblAccountName = new System.Windows.Forms.Label();
			this.chkSMTPAuthentication = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.picScheduler)).BeginInit();
			this.tabEmailReports.SuspendLayout();
			this.tabReports.SuspendLayout();
			this.gbSchedule.SuspendLayout();
			this.pnlDaily.SuspendLayout();
			this.pnlWeekly.SuspendLayout();
			this.GroupBox3.SuspendLayout();
			this.tabSettings.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.gboxAuthentication.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnGenerate
			// 
			this.btnGenerate.Location = new System.Drawing.Point(3, 597);
			this.btnGenerate.Name = "btnGenerate";
			this.btnGenerate.Size = new System.Drawing.Size(122, 21);
			this.btnGenerate.TabIndex = 61;
			this.btnGenerate.Text = "Generate Report";
			this.btnGenerate.UseVisualStyleBackColor = true;
			this.btnGenerate.Visible = false;
			// 
			// label14
			// 
			this.label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label14.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label14.ForeColor = System.Drawing.Color.Green;
			this.label14.Location = new System.Drawing.Point(44, 4);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(218, 21);
			this.label14.TabIndex = 66;
			this.label14.Text = "Email Reports";
			// 
			// lblHeader
			// 
			this.lblHeader.AutoSize = true;
			this.lblHeader.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblHeader.Location = new System.Drawing.Point(42, 24);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(194, 13);
			this.lblHeader.TabIndex = 64;
			this.lblHeader.Text = "Email Reports - To create report profile";
			// 
			// btnApply
			// 
			this.btnApply.Enabled = false;
			this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnApply.Location = new System.Drawing.Point(688, 598);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(87, 21);
			this.btnApply.TabIndex = 2;
			this.btnApply.Text = "&Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(595, 598);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(87, 21);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(501, 598);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(87, 21);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// picScheduler
			// 
			this.picScheduler.Image = PelmeRix.Properties.Resources.APEmailReport32;
			this.picScheduler.Location = new System.Drawing.Point(7, 5);
			this.picScheduler.Name = "picScheduler";
			this.picScheduler.Size = new System.Drawing.Size(32, 32);
			this.picScheduler.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picScheduler.TabIndex = 65;
			this.picScheduler.TabStop = false;
			// 
			// rbtnLogOn
			// 
			this.rbtnLogOn.AutoSize = true;
			this.rbtnLogOn.ForeColor = System.Drawing.SystemColors.ControlText;
			this.rbtnLogOn.Location = new System.Drawing.Point(12, 50);
			this.rbtnLogOn.Name = "rbtnLogOn";
			this.rbtnLogOn.Size = new System.Drawing.Size(85, 17);
			this.rbtnLogOn.TabIndex = 1;
			this.rbtnLogOn.Text = "Log on using";
			this.toolTip1.SetToolTip(this.rbtnLogOn, "Use different Account Name and Password");
			this.rbtnLogOn.UseVisualStyleBackColor = true;
			this.rbtnLogOn.CheckedChanged += new System.EventHandler(this.rbtnLogOn_CheckedChanged);
			// 
			// rbtnUseSameSettings
			// 
			this.rbtnUseSameSettings.AutoSize = true;
			this.rbtnUseSameSettings.Checked = true;
			this.rbtnUseSameSettings.ForeColor = System.Drawing.SystemColors.ControlText;
			this.rbtnUseSameSettings.Location = new System.Drawing.Point(12, 19);
			this.rbtnUseSameSettings.Name = "rbtnUseSameSettings";
			this.rbtnUseSameSettings.Size = new System.Drawing.Size(227, 17);
			this.rbtnUseSameSettings.TabIndex = 0;
			this.rbtnUseSameSettings.TabStop = true;
			this.rbtnUseSameSettings.Text = "Use same settings as my Email information";
			this.toolTip1.SetToolTip(this.rbtnUseSameSettings, "Use Email Address and Password from Email information");
			this.rbtnUseSameSettings.UseVisualStyleBackColor = true;
			this.rbtnUseSameSettings.CheckedChanged += new System.EventHandler(this.rbtnUseSameSettings_CheckedChanged);
			// 
			// tabEmailReports
			// 
			this.tabEmailReports.Controls.Add(this.tabReports);
			this.tabEmailReports.Controls.Add(this.tabSettings);
			this.tabEmailReports.ItemSize = new System.Drawing.Size(0, 16);
			this.tabEmailReports.Location = new System.Drawing.Point(2, 43);
			this.tabEmailReports.Name = "tabEmailReports";
			this.tabEmailReports.Padding = new System.Drawing.Point(25, 0);
			this.tabEmailReports.SelectedIndex = 0;
			this.tabEmailReports.Size = new System.Drawing.Size(775, 551);
			this.tabEmailReports.TabIndex = 59;
			// 
			// tabReports
			// 
			this.tabReports.BackColor = System.Drawing.Color.Transparent;
			this.tabReports.Controls.Add(this.gbSchedule);
			this.tabReports.Controls.Add(this.GroupBox3);
			this.tabReports.Location = new System.Drawing.Point(4, 20);
			this.tabReports.Name = "tabReports";
			this.tabReports.Padding = new System.Windows.Forms.Padding(3);
			this.tabReports.Size = new System.Drawing.Size(767, 527);
			this.tabReports.TabIndex = 0;
			this.tabReports.Text = " Email Reports";
			// 
			// gbSchedule
			// 
			this.gbSchedule.BackColor = System.Drawing.Color.White;
			this.gbSchedule.Controls.Add(this.lnkHelp);
			this.gbSchedule.Controls.Add(this.GroupBox4);
			this.gbSchedule.Controls.Add(this.cboProfiles);
			this.gbSchedule.Controls.Add(this.btnClear);
			this.gbSchedule.Controls.Add(this.cboFormat);
			this.gbSchedule.Controls.Add(this.GroupBox6);
			this.gbSchedule.Controls.Add(this.pnlDaily);
			this.gbSchedule.Controls.Add(this.txtEmailId);
			this.gbSchedule.Controls.Add(this.lblSchedule);
			this.gbSchedule.Controls.Add(this.btnAddSchedule);
			this.gbSchedule.Controls.Add(this.Label13);
			this.gbSchedule.Controls.Add(this.dtpTime);
			this.gbSchedule.Controls.Add(this.lblTime);
			this.gbSchedule.Controls.Add(this.Label12);
			this.gbSchedule.Controls.Add(this.cboSchedule);
			this.gbSchedule.Controls.Add(this.Label11);
			this.gbSchedule.Controls.Add(this.pnlWeekly);
			this.gbSchedule.ForeColor = System.Drawing.SystemColors.Highlight;
			this.gbSchedule.Location = new System.Drawing.Point(8, 244);
			this.gbSchedule.Name = "gbSchedule";
			this.gbSchedule.Size = new System.Drawing.Size(751, 236);
			this.gbSchedule.TabIndex = 1;
			this.gbSchedule.TabStop = false;
			this.gbSchedule.Text = "Assign schedule(s) for Emailing reports";
			// 
			// lnkHelp
			// 
			this.lnkHelp.AutoSize = true;
			this.lnkHelp.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
			this.lnkHelp.Location = new System.Drawing.Point(429, 63);
			this.lnkHelp.Name = "lnkHelp";
			this.lnkHelp.Size = new System.Drawing.Size(28, 13);
			this.lnkHelp.TabIndex = 2;
			this.lnkHelp.TabStop = true;
			this.lnkHelp.Text = "Help";
			this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
			// 
			// GroupBox4
			// 
			this.GroupBox4.Location = new System.Drawing.Point(10, 93);
			this.GroupBox4.Name = "GroupBox4";
			this.GroupBox4.Size = new System.Drawing.Size(733, 2);
			this.GroupBox4.TabIndex = 4;
			this.GroupBox4.TabStop = false;
			// 
			// cboProfiles
			// 
			this.cboProfiles.FormattingEnabled = true;
			this.cboProfiles.Location = new System.Drawing.Point(110, 57);
			this.cboProfiles.Name = "cboProfiles";
			this.cboProfiles.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cboProfiles.Size = new System.Drawing.Size(313, 21);
			this.cboProfiles.TabIndex = 1;
			this.cboProfiles.Text = "  ------------------------------Select Profile------------------------------";
			this.cboProfiles.SelectionChangeCommitted += new System.EventHandler(this.cboProfiles_SelectionChangeCommitted);
			this.cboProfiles.SelectedIndexChanged += new System.EventHandler(this.cboProfiles_SelectedIndexChanged);
			// 
			// btnClear
			// 
			this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClear.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnClear.Location = new System.Drawing.Point(657, 107);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(87, 21);
			this.btnClear.TabIndex = 8;
			this.btnClear.Text = "&Clear";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// cboFormat
			// 
			this.cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFormat.FormattingEnabled = true;
			this.cboFormat.Items.AddRange(new object[] {
				"PDF",
				"XLS",
				"CSV"});
			this.cboFormat.Location = new System.Drawing.Point(602, 57);
			this.cboFormat.Name = "cboFormat";
			this.cboFormat.Size = new System.Drawing.Size(140, 21);
			this.cboFormat.TabIndex = 3;
			this.cboFormat.SelectionChangeCommitted += new System.EventHandler(this.cboFormat_SelectionChangeCommitted);
			this.cboFormat.SelectedIndexChanged += new System.EventHandler(this.cboFormat_SelectedIndexChanged);
			// 
			// GroupBox6
			// 
			this.GroupBox6.Location = new System.Drawing.Point(10, 140);
			this.GroupBox6.Name = "GroupBox6";
			this.GroupBox6.Size = new System.Drawing.Size(733, 2);
			this.GroupBox6.TabIndex = 10;
			this.GroupBox6.TabStop = false;
			// 
			// pnlDaily
			// 
			this.pnlDaily.Controls.Add(this.lblInfo);
			this.pnlDaily.Location = new System.Drawing.Point(10, 151);
			this.pnlDaily.Name = "pnlDaily";
			this.pnlDaily.Size = new System.Drawing.Size(733, 74);
			this.pnlDaily.TabIndex = 9;
			// 
			// lblInfo
			// 
			this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblInfo.Location = new System.Drawing.Point(17, 18);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(700, 43);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "To Email Reports on a regular basis, create a schedule, include the recipient(s) Email address(s), select a Report Profile and the time to send the Email.\r\n";
			// 
			// txtEmailId
			// 
			this.txtEmailId.Location = new System.Drawing.Point(110, 22);
			this.txtEmailId.MaxLength = 1000;
			this.txtEmailId.Name = "txtEmailId";
			this.txtEmailId.Size = new System.Drawing.Size(633, 21);
			this.txtEmailId.TabIndex = 0;
			// 
			// lblSchedule
			// 
			this.lblSchedule.AutoSize = true;
			this.lblSchedule.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblSchedule.Location = new System.Drawing.Point(7, 110);
			this.lblSchedule.Name = "lblSchedule";
			this.lblSchedule.Size = new System.Drawing.Size(50, 13);
			this.lblSchedule.TabIndex = 10;
			this.lblSchedule.Text = "Schedule";
			// 
			// btnAddSchedule
			// 
			this.btnAddSchedule.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddSchedule.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnAddSchedule.Location = new System.Drawing.Point(528, 107);
			this.btnAddSchedule.Name = "btnAddSchedule";
			this.btnAddSchedule.Size = new System.Drawing.Size(122, 21);
			this.btnAddSchedule.TabIndex = 7;
			this.btnAddSchedule.Text = "Add &Schedule";
			this.btnAddSchedule.UseVisualStyleBackColor = true;
			this.btnAddSchedule.Click += new System.EventHandler(this.btnAddSchedule_Click);
			// 
			// Label13
			// 
			this.Label13.AutoSize = true;
			this.Label13.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label13.Location = new System.Drawing.Point(499, 60);
			this.Label13.Name = "Label13";
			this.Label13.Size = new System.Drawing.Size(75, 13);
			this.Label13.TabIndex = 2;
			this.Label13.Text = "Report format";
			// 
			// dtpTime
			// 
			this.dtpTime.CustomFormat = "";
			this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpTime.Location = new System.Drawing.Point(352, 107);
			this.dtpTime.Name = "dtpTime";
			this.dtpTime.ShowUpDown = true;
			this.dtpTime.Size = new System.Drawing.Size(87, 21);
			this.dtpTime.TabIndex = 6;
			// 
			// lblTime
			// 
			this.lblTime.AutoSize = true;
			this.lblTime.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTime.Location = new System.Drawing.Point(307, 110);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(29, 13);
			this.lblTime.TabIndex = 11;
			this.lblTime.Text = "Time";
			// 
			// Label12
			// 
			this.Label12.AutoSize = true;
			this.Label12.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label12.Location = new System.Drawing.Point(7, 60);
			this.Label12.Name = "Label12";
			this.Label12.Size = new System.Drawing.Size(73, 13);
			this.Label12.TabIndex = 5;
			this.Label12.Text = "Report profile";
			// 
			// cboSchedule
			// 
			this.cboSchedule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSchedule.FormattingEnabled = true;
			this.cboSchedule.Items.AddRange(new object[] {
				"Daily",
				"Weekly"});
			this.cboSchedule.Location = new System.Drawing.Point(78, 107);
			this.cboSchedule.Name = "cboSchedule";
			this.cboSchedule.Size = new System.Drawing.Size(140, 21);
			this.cboSchedule.TabIndex = 5;
			this.cboSchedule.SelectedIndexChanged += new System.EventHandler(this.cboSchedule_SelectedIndexChanged);
			// 
			// Label11
			// 
			this.Label11.AutoSize = true;
			this.Label11.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label11.Location = new System.Drawing.Point(7, 25);
			this.Label11.Name = "Label11";
			this.Label11.Size = new System.Drawing.Size(82, 13);
			this.Label11.TabIndex = 4;
			this.Label11.Text = "Email reports to";
			// 
			// pnlWeekly
			// 
			this.pnlWeekly.Controls.Add(this.chkSun);
			this.pnlWeekly.Controls.Add(this.chkMon);
			this.pnlWeekly.Controls.Add(this.chkThu);
			this.pnlWeekly.Controls.Add(this.chkTue);
			this.pnlWeekly.Controls.Add(this.chkSat);
			this.pnlWeekly.Controls.Add(this.chkWed);
			this.pnlWeekly.Controls.Add(this.chkFri);
			this.pnlWeekly.Location = new System.Drawing.Point(10, 151);
			this.pnlWeekly.Name = "pnlWeekly";
			this.pnlWeekly.Size = new System.Drawing.Size(733, 74);
			this.pnlWeekly.TabIndex = 9;
			// 
			// chkSun
			// 
			this.chkSun.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.chkSun.AutoSize = true;
			this.chkSun.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkSun.Location = new System.Drawing.Point(626, 12);
			this.chkSun.Name = "chkSun";
			this.chkSun.Size = new System.Drawing.Size(62, 17);
			this.chkSun.TabIndex = 3;
			this.chkSun.Text = "Sunday";
			this.chkSun.UseVisualStyleBackColor = true;
			// 
			// chkMon
			// 
			this.chkMon.AutoSize = true;
			this.chkMon.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkMon.Location = new System.Drawing.Point(27, 12);
			this.chkMon.Name = "chkMon";
			this.chkMon.Size = new System.Drawing.Size(64, 17);
			this.chkMon.TabIndex = 0;
			this.chkMon.Text = "Monday";
			this.chkMon.UseVisualStyleBackColor = true;
			// 
			// chkThu
			// 
			this.chkThu.AutoSize = true;
			this.chkThu.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkThu.Location = new System.Drawing.Point(217, 43);
			this.chkThu.Name = "chkThu";
			this.chkThu.Size = new System.Drawing.Size(71, 17);
			this.chkThu.TabIndex = 5;
			this.chkThu.Text = "Thursday";
			this.chkThu.UseVisualStyleBackColor = true;
			// 
			// chkTue
			// 
			this.chkTue.AutoSize = true;
			this.chkTue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkTue.Location = new System.Drawing.Point(27, 43);
			this.chkTue.Name = "chkTue";
			this.chkTue.Size = new System.Drawing.Size(67, 17);
			this.chkTue.TabIndex = 4;
			this.chkTue.Text = "Tuesday";
			this.chkTue.UseVisualStyleBackColor = true;
			// 
			// chkSat
			// 
			this.chkSat.AutoSize = true;
			this.chkSat.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkSat.Location = new System.Drawing.Point(440, 43);
			this.chkSat.Name = "chkSat";
			this.chkSat.Size = new System.Drawing.Size(70, 17);
			this.chkSat.TabIndex = 6;
			this.chkSat.Text = "Saturday";
			this.chkSat.UseVisualStyleBackColor = true;
			// 
			// chkWed
			// 
			this.chkWed.AutoSize = true;
			this.chkWed.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkWed.Location = new System.Drawing.Point(217, 12);
			this.chkWed.Name = "chkWed";
			this.chkWed.Size = new System.Drawing.Size(83, 17);
			this.chkWed.TabIndex = 1;
			this.chkWed.Text = "Wednesday";
			this.chkWed.UseVisualStyleBackColor = true;
			// 
			// chkFri
			// 
			this.chkFri.AutoSize = true;
			this.chkFri.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkFri.Location = new System.Drawing.Point(440, 12);
			this.chkFri.Name = "chkFri";
			this.chkFri.Size = new System.Drawing.Size(56, 17);
			this.chkFri.TabIndex = 2;
			this.chkFri.Text = "Friday";
			this.chkFri.UseVisualStyleBackColor = true;
			// 
			// GroupBox3
			// 
			this.GroupBox3.BackColor = System.Drawing.Color.White;
			this.GroupBox3.Controls.Add(this.btnCreate);
			this.GroupBox3.Controls.Add(this.chkEnableEmail);
			this.GroupBox3.Controls.Add(this.btnEdit);
			this.GroupBox3.Controls.Add(this.btnDelete);
			this.GroupBox3.Controls.Add(this.lvwSchedules);
			this.GroupBox3.ForeColor = System.Drawing.SystemColors.Highlight;
			this.GroupBox3.Location = new System.Drawing.Point(8, 1);
			this.GroupBox3.Name = "GroupBox3";
			this.GroupBox3.Size = new System.Drawing.Size(751, 242);
			this.GroupBox3.TabIndex = 0;
			this.GroupBox3.TabStop = false;
			this.GroupBox3.Text = "Assign schedule(s) for Emailing reports";
			// 
			// btnCreate
			// 
			this.btnCreate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCreate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnCreate.Location = new System.Drawing.Point(433, 210);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.Size = new System.Drawing.Size(122, 21);
			this.btnCreate.TabIndex = 0;
			this.btnCreate.Text = "C&reate Schedule";
			this.btnCreate.UseVisualStyleBackColor = true;
			this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
			// 
			// chkEnableEmail
			// 
			this.chkEnableEmail.AutoSize = true;
			this.chkEnableEmail.Checked = true;
			this.chkEnableEmail.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkEnableEmail.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkEnableEmail.Location = new System.Drawing.Point(10, 215);
			this.chkEnableEmail.Name = "chkEnableEmail";
			this.chkEnableEmail.Size = new System.Drawing.Size(126, 17);
			this.chkEnableEmail.TabIndex = 0;
			this.chkEnableEmail.Text = "Enable Email Reports";
			this.chkEnableEmail.UseVisualStyleBackColor = true;
			this.chkEnableEmail.Visible = false;
			this.chkEnableEmail.Click += new System.EventHandler(this.chkEnableEmail_Click);
			this.chkEnableEmail.CheckedChanged += new System.EventHandler(this.chkEnableEmail_CheckedChanged);
			// 
			// btnEdit
			// 
			this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnEdit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnEdit.Location = new System.Drawing.Point(656, 210);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(87, 21);
			this.btnEdit.TabIndex = 2;
			this.btnEdit.Text = "&Edit";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDelete.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnDelete.Location = new System.Drawing.Point(562, 210);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(87, 21);
			this.btnDelete.TabIndex = 1;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// lvwSchedules
			// 
			this.lvwSchedules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.clnEmail,
				this.clnProfile,
				this.clnFormat,
				this.clnTime,
				this.clnDays});
			this.lvwSchedules.FullRowSelect = true;
			this.lvwSchedules.GridLines = true;
			this.lvwSchedules.HideSelection = false;
			this.lvwSchedules.Location = new System.Drawing.Point(9, 17);
			this.lvwSchedules.Name = "lvwSchedules";
			this.lvwSchedules.Size = new System.Drawing.Size(733, 184);
			this.lvwSchedules.TabIndex = 0;
			this.lvwSchedules.UseCompatibleStateImageBehavior = false;
			this.lvwSchedules.View = System.Windows.Forms.View.Details;
			this.lvwSchedules.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwSchedules_ColumnClick);
			this.lvwSchedules.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvwSchedules_ItemSelectionChanged);
			this.lvwSchedules.Click += new System.EventHandler(this.lvwSchedules_Click);
			// 
			// clnEmail
			// 
			this.clnEmail.Text = "Email Address";
			this.clnEmail.Width = 228;
			// 
			// clnProfile
			// 
			this.clnProfile.Text = "Report Profile";
			this.clnProfile.Width = 150;
			// 
			// clnFormat
			// 
			this.clnFormat.Text = "Format";
			this.clnFormat.Width = 100;
			// 
			// clnTime
			// 
			this.clnTime.Text = "Time";
			this.clnTime.Width = 70;
			// 
			// clnDays
			// 
			this.clnDays.Text = "Days";
			this.clnDays.Width = 180;
			// 
			// tabSettings
			// 
			this.tabSettings.BackColor = System.Drawing.Color.Transparent;
			this.tabSettings.Controls.Add(this.groupBox5);
			this.tabSettings.Controls.Add(this.Label10);
			this.tabSettings.Controls.Add(this.groupBox1);
			this.tabSettings.Controls.Add(this.groupBox2);
			this.tabSettings.Location = new System.Drawing.Point(4, 20);
			this.tabSettings.Name = "tabSettings";
			this.tabSettings.Padding = new System.Windows.Forms.Padding(3);
			this.tabSettings.Size = new System.Drawing.Size(767, 527);
			this.tabSettings.TabIndex = 1;
			this.tabSettings.Text = "Email Settings";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.cmbTransferEncoding);
			this.groupBox5.Controls.Add(this.label16);
			this.groupBox5.ForeColor = System.Drawing.SystemColors.Highlight;
			this.groupBox5.Location = new System.Drawing.Point(8, 181);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(751, 50);
			this.groupBox5.TabIndex = 1;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Mail Attachment Encoding";
			// 
			// cmbTransferEncoding
			// 
			this.cmbTransferEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTransferEncoding.FormattingEnabled = true;
			this.cmbTransferEncoding.Items.AddRange(new object[] {
				"None",
				"Quoted Printable",
				"Base 64"});
			this.cmbTransferEncoding.Location = new System.Drawing.Point(145, 17);
			this.cmbTransferEncoding.Name = "cmbTransferEncoding";
			this.cmbTransferEncoding.Size = new System.Drawing.Size(144, 21);
			this.cmbTransferEncoding.TabIndex = 0;
			this.cmbTransferEncoding.SelectedIndexChanged += new System.EventHandler(this.cmbTransferEncoding_SelectedIndexChanged);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label16.Location = new System.Drawing.Point(13, 21);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(50, 13);
			this.label16.TabIndex = 69;
			this.label16.Text = "Encoding";
			// 
			// Label10
			// 
			this.Label10.AutoSize = true;
			this.Label10.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label10.Location = new System.Drawing.Point(16, 535);
			this.Label10.Name = "Label10";
			this.Label10.Size = new System.Drawing.Size(371, 13);
			this.Label10.TabIndex = 3;
			this.Label10.Text = "If your SMTP Server requires authentication, enter username and password\r\n";
			this.Label10.Visible = false;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.White;
			this.groupBox1.Controls.Add(this.Label9);
			this.groupBox1.Controls.Add(this.txtReTypePassword);
			this.groupBox1.Controls.Add(this.txtPassword);
			this.groupBox1.Controls.Add(this.txtEmail);
			this.groupBox1.Controls.Add(this.txtName);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.ForeColor = System.Drawing.SystemColors.Highlight;
			this.groupBox1.Location = new System.Drawing.Point(8, 2);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(751, 178);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Email Information";
			// 
			// Label9
			// 
			this.Label9.AutoSize = true;
			this.Label9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label9.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label9.Location = new System.Drawing.Point(10, 21);
			this.Label9.Name = "Label9";
			this.Label9.Size = new System.Drawing.Size(231, 13);
			this.Label9.TabIndex = 4;
			this.Label9.Text = "Set up the Email account to send reports from:";
			// 
			// txtReTypePassword
			// 
			this.txtReTypePassword.Location = new System.Drawing.Point(145, 144);
			this.txtReTypePassword.MaxLength = 20;
			this.txtReTypePassword.Name = "txtReTypePassword";
			this.txtReTypePassword.PasswordChar = '*';
			this.txtReTypePassword.Size = new System.Drawing.Size(233, 21);
			this.txtReTypePassword.TabIndex = 3;
			this.txtReTypePassword.UseSystemPasswordChar = true;
			this.txtReTypePassword.TextChanged += new System.EventHandler(this.txtReTypePassword_TextChanged);
			this.txtReTypePassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtReTypePassword_KeyDown);
			this.txtReTypePassword.Leave += new System.EventHandler(this.txtReTypePassword_Leave);
			this.txtReTypePassword.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtReTypePassword_MouseDown);
			this.txtReTypePassword.Enter += new System.EventHandler(this.txtReTypePassword_Enter);
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(145, 113);
			this.txtPassword.MaxLength = 20;
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(233, 21);
			this.txtPassword.TabIndex = 2;
			this.txtPassword.UseSystemPasswordChar = true;
			this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
			this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
			this.txtPassword.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtPassword_MouseDown);
			this.txtPassword.Enter += new System.EventHandler(this.txtPassword_Enter);
			// 
			// txtEmail
			// 
			this.txtEmail.Location = new System.Drawing.Point(145, 82);
			this.txtEmail.MaxLength = 100;
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(403, 21);
			this.txtEmail.TabIndex = 1;
			this.txtEmail.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
			this.txtEmail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEmail_KeyDown);
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(145, 51);
			this.txtName.MaxLength = 100;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(403, 21);
			this.txtName.TabIndex = 0;
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label4.Location = new System.Drawing.Point(10, 148);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(93, 13);
			this.label4.TabIndex = 3;
			this.label4.Text = "Confirm Password";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label3.Location = new System.Drawing.Point(10, 117);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Password";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(10, 86);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(73, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Email Address";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Location = new System.Drawing.Point(10, 55);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.White;
			this.groupBox2.Controls.Add(this.txtAPassword);
			this.groupBox2.Controls.Add(this.txtAUserName);
			this.groupBox2.Controls.Add(this.btnTest);
			this.groupBox2.Controls.Add(this.txtPort);
			this.groupBox2.Controls.Add(this.txtOutgoingServer);
			this.groupBox2.Controls.Add(this.chkAuthentication);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.gboxAuthentication);
			this.groupBox2.ForeColor = System.Drawing.SystemColors.Highlight;
			this.groupBox2.Location = new System.Drawing.Point(8, 232);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(751, 287);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Outgoing Mail Server Configuration";
			// 
			// txtAPassword
			// 
			this.txtAPassword.Enabled = false;
			this.txtAPassword.Location = new System.Drawing.Point(149, 211);
			this.txtAPassword.MaxLength = 20;
			this.txtAPassword.Name = "txtAPassword";
			this.txtAPassword.PasswordChar = '*';
			this.txtAPassword.Size = new System.Drawing.Size(233, 21);
			this.txtAPassword.TabIndex = 5;
			this.txtAPassword.UseSystemPasswordChar = true;
			this.txtAPassword.TextChanged += new System.EventHandler(this.txtAPassword_TextChanged);
			this.txtAPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAPassword_KeyDown);
			this.txtAPassword.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtAPassword_MouseDown);
			this.txtAPassword.Enter += new System.EventHandler(this.txtAPassword_Enter);
			// 
			// txtAUserName
			// 
			this.txtAUserName.Enabled = false;
			this.txtAUserName.Location = new System.Drawing.Point(149, 180);
			this.txtAUserName.MaxLength = 50;
			this.txtAUserName.Name = "txtAUserName";
			this.txtAUserName.Size = new System.Drawing.Size(233, 21);
			this.txtAUserName.TabIndex = 4;
			this.txtAUserName.TextChanged += new System.EventHandler(this.txtAUserName_TextChanged);
			this.txtAUserName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAUserName_KeyDown);
			// 
			// btnTest
			// 
			this.btnTest.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnTest.ForeColor = System.Drawing.Color.Black;
			this.btnTest.Location = new System.Drawing.Point(609, 256);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(136, 21);
			this.btnTest.TabIndex = 6;
			this.btnTest.Text = "Test Email Account";
			this.btnTest.UseVisualStyleBackColor = true;
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// txtPort
			// 
			this.txtPort.Location = new System.Drawing.Point(145, 51);
			this.txtPort.MaxLength = 9;
			this.txtPort.Name = "txtPort";
			this.txtPort.Size = new System.Drawing.Size(233, 21);
			this.txtPort.TabIndex = 1;
			this.txtPort.TextChanged += new System.EventHandler(this.txtPort_TextChanged);
			this.txtPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPort_KeyDown);
			// 
			// txtOutgoingServer
			// 
			this.txtOutgoingServer.Location = new System.Drawing.Point(145, 20);
			this.txtOutgoingServer.MaxLength = 100;
			this.txtOutgoingServer.Name = "txtOutgoingServer";
			this.txtOutgoingServer.Size = new System.Drawing.Size(403, 21);
			this.txtOutgoingServer.TabIndex = 0;
			this.txtOutgoingServer.TextChanged += new System.EventHandler(this.txtOutgoingServer_TextChanged);
			this.txtOutgoingServer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOutgoingServer_KeyDown);
			// 
			// chkAuthentication
			// 
			this.chkAuthentication.AutoSize = true;
			this.chkAuthentication.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkAuthentication.Location = new System.Drawing.Point(13, 86);
			this.chkAuthentication.Name = "chkAuthentication";
			this.chkAuthentication.Size = new System.Drawing.Size(217, 17);
			this.chkAuthentication.TabIndex = 2;
			this.chkAuthentication.Text = "My SMTP server requires authentication";
			this.chkAuthentication.UseVisualStyleBackColor = true;
			this.chkAuthentication.CheckedChanged += new System.EventHandler(this.chkAuthentication_CheckedChanged);
			this.chkAuthentication.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chkAuthentication_KeyDown);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label7.Location = new System.Drawing.Point(10, 56);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(56, 13);
			this.label7.TabIndex = 1;
			this.label7.Text = "SMTP Port";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label8.Location = new System.Drawing.Point(10, 25);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(106, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "Outgoing mail server";
			// 
			// gboxAuthentication
			// 
			this.gboxAuthentication.Controls.Add(this.lblPassword);
			this.gboxAuthentication.Controls.Add(this.rbtnLogOn);
			this.gboxAuthentication.Controls.Add(this.lblAccountName);
			this.gboxAuthentication.Controls.Add(this.rbtnUseSameSettings);
			this.gboxAuthentication.Controls.Add(this.chkSMTPAuthentication);
			this.gboxAuthentication.Location = new System.Drawing.Point(9, 101);
			this.gboxAuthentication.Name = "gboxAuthentication";
			this.gboxAuthentication.Size = new System.Drawing.Size(538, 176);
			this.gboxAuthentication.TabIndex = 3;
			this.gboxAuthentication.TabStop = false;
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblPassword.Location = new System.Drawing.Point(28, 112);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(53, 13);
			this.lblPassword.TabIndex = 2;
			this.lblPassword.Text = "Password";
			// 
			// lblAccountName
			// 
			this.lblAccountName.AutoSize = true;
			this.lblAccountName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblAccountName.Location = new System.Drawing.Point(28, 81);
			this.lblAccountName.Name = "lblAccountName";
			this.lblAccountName.Size = new System.Drawing.Size(76, 13);
			this.lblAccountName.TabIndex = 2;
			this.lblAccountName.Text = "Account Name";
			// 
			// chkSMTPAuthentication
			// 
			this.chkSMTPAuthentication.AutoSize = true;
			this.chkSMTPAuthentication.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkSMTPAuthentication.Location = new System.Drawing.Point(12, 145);
			this.chkSMTPAuthentication.Name = "chkSMTPAuthentication";
			this.chkSMTPAuthentication.Size = new System.Drawing.Size(244, 17);
			this.chkSMTPAuthentication.TabIndex = 2;
			this.chkSMTPAuthentication.Text = "Log on using Secure Password Authentication";
			this.chkSMTPAuthentication.UseVisualStyleBackColor = true;
			this.chkSMTPAuthentication.CheckedChanged += new System.EventHandler(this.chkSMTPAuthentication_CheckedChanged);
			// 
			// frmAPEmailReports
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(779, 624);
			this.Controls.Add(this.btnGenerate);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.picScheduler);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.tabEmailReports);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAPEmailReports";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Email Reports";
			this.Load += new System.EventHandler(this.frmAPEmailReports_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAPEmailReports_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAPEmailReports_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.picScheduler)).EndInit();
			this.tabEmailReports.ResumeLayout(false);
			this.tabReports.ResumeLayout(false);
			this.gbSchedule.ResumeLayout(false);
			this.gbSchedule.PerformLayout();
			this.pnlDaily.ResumeLayout(false);
			this.pnlWeekly.ResumeLayout(false);
			this.pnlWeekly.PerformLayout();
			this.GroupBox3.ResumeLayout(false);
			this.GroupBox3.PerformLayout();
			this.tabSettings.ResumeLayout(false);
			this.tabSettings.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.gboxAuthentication.ResumeLayout(false);
			this.gboxAuthentication.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Sorting
		private void sortListOnAdd(ref ListViewSorter.MyListView ListVw, int intColumn)
		{
			ListView ListVw2 = ListVw;

			try{	// check to see if the incoming column is the same as the last column choosen.
				if (intColumn == m_lvwColumnSorter.SortColumn) // Reverse the current sort direction for this column.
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
				else	// Set the column number that is to be sorted; default to ascending.
				{
					m_lvwColumnSorter.SortColumn = intColumn;
					m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
				}

				// Perform the sort with these new sort options.
				ListVw2.Sort();
			}
			catch(System.Exception ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
				return;
			}
		}

		private void sortList(object sender, ColumnClickEventArgs e)
		{
			System.Windows.Forms.ListView ListVw = (System.Windows.Forms.ListView)sender;

			try{	// check to see if the incoming column is the same as the last column choosen.
				if (e.Column == m_lvwColumnSorter.SortColumn) // Reverse the current sort direction for this column.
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
				else	// Set the column number that is to be sorted; default to ascending.
				{
					m_lvwColumnSorter.SortColumn = e.Column;
					m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
				}

				// Perform the sort with these new sort options.
				ListVw.Sort();

			}
			catch(System.Exception ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion

		#region IsValidEmail
		public bool IsValidEmail(string strIn)
		{
			// Return true if strIn is in valid e-mail format.
			return Regex.IsMatch(strIn, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
		}
		#endregion

		#region ValidateString
		public static bool ValidateString(string strString)
		{
			string strChecker = "`~!@#$%^&*()+=|\\{}[]:;,./?<>'_\"";

			for (int intCtrLoop = 0; intCtrLoop <= strString.Length - 1; intCtrLoop++)
			{
                for (int intLoop = 0; intLoop <= strChecker.Length - 1; intLoop++)
                {
                    if (strString[intCtrLoop] == strChecker[intLoop])
                    {
                        return false;
                    }
                }
			}

			return true;
		}
		#endregion

		#region ValidatePwdString
		public bool ValidatePwdString(string strString)
		{
			char[] arrChr = { '\'', '"' };
			int index = strString.IndexOfAny(arrChr);

			if(index != - 1)
			{
				return false;
			}

			return true;
		}
		#endregion

		#region isValidPassword
		private bool isValidPassword()
		{
			bool blnValid = true;

			try
			{
				if(txtPassword.Tag != null && Convert.ToString(txtPassword.Tag).Trim().Length > 0)
				{
					if(ValidatePwdString(Convert.ToString(txtPassword.Tag).Trim()) == false)
					{
						this.tabEmailReports.SelectedIndex = 1;
						System.Windows.Forms.MessageBox.Show("Password contains characters which are not allowed.\r\nCharacters which are not allowed are: \" and \'", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						txtPassword.Focus();
						txtPassword.SelectAll();
						blnValid = false;
					}
				}

				if(txtPassword.Tag != null && txtReTypePassword.Tag != null && Convert.ToString(txtPassword.Tag).Trim().Length > 0 && Convert.ToString(txtReTypePassword.Tag).Trim().Length> 0)
				{
					if(!Convert.ToString(txtPassword.Tag).Trim().Equals(Convert.ToString(txtReTypePassword.Tag).Trim()))
					{
						this.tabEmailReports.SelectedIndex = 1;
						System.Windows.Forms.MessageBox.Show("Password and Confirm Password do not match.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						txtPassword.Text = String.Empty;
						txtReTypePassword.Text = String.Empty;
						txtPassword.Focus();
						txtPassword.SelectAll();
						blnValid = false;
					}
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
			return blnValid;
		}
		#endregion

		#region isValidSettings
		private bool isValidSettings()
		{	
			try
			{
				if(txtName.Text.Trim() == "")
				{
					this.tabEmailReports.SelectedIndex = 1;
					System.Windows.Forms.MessageBox.Show("Please enter the Name.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					txtName.Focus();
					return false;
				}

				if(ValidateString(txtName.Text.Trim()) == false)
				{	
					this.tabEmailReports.SelectedIndex = 1;
					System.Windows.Forms.MessageBox.Show("Name contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()+=|\\{}[]:;,./?<>_\"", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					txtName.Focus();
					txtName.SelectAll();
					return false;
				}

				if(txtEmail.Text.Trim() == "")
				{
					this.tabEmailReports.SelectedIndex = 1;
					System.Windows.Forms.MessageBox.Show("Please enter the Email Address.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					txtEmail.Focus();
					return false;
				}

				if(IsValidEmail(txtEmail.Text.Trim()) == false)
				{
					this.tabEmailReports.SelectedIndex = 1;
					System.Windows.Forms.MessageBox.Show("Invalid Email Address.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					txtEmail.Focus();
					return false;
				}
				
				if(Convert.ToString(txtPassword.Text.Trim()).Length == 0)
				{
					txtPassword.Tag = String.Empty;
				}
				
				if(Convert.ToString(txtReTypePassword.Text.Trim()).Length == 0)
				{
					txtReTypePassword.Tag = String.Empty;
				}

				if(Convert.ToString(txtAPassword.Text.Trim()).Length == 0)
				{
					txtAPassword.Tag = String.Empty;
				}

				if(Convert.ToString(txtPassword.Tag).Trim().Length == 0)
				{
					this.tabEmailReports.SelectedIndex = 1;
					System.Windows.Forms.MessageBox.Show("Please enter the Password.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					txtPassword.Focus();
					return false;
				}

				if(txtReTypePassword.Tag.ToString().Trim().Length == 0)
				{
					this.tabEmailReports.SelectedIndex = 1;
					System.Windows.Forms.MessageBox.Show("Please enter the Confirm Password.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					txtReTypePassword.Focus();
					return false;
				}

				// validation for password
				if(txtPassword.Tag.ToString().Trim().Length > 0)
				{	
					if(ValidatePwdString(txtPassword.Tag.ToString().Trim()) == false)
					{	
						this.tabEmailReports.SelectedIndex = 1;
						System.Windows.Forms.MessageBox.Show("Password contains characters which are not allowed.\r\nCharacters which are not allowed are: \" and \'", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						txtPassword.Focus();
						txtPassword.SelectAll();
						return false;
					}
				}

				if((txtPassword.Tag.ToString().Trim().Length > 0) || (txtReTypePassword.Tag.ToString().Trim().Length>0))
				{
					if (!txtPassword.Tag.ToString().Trim().Equals(txtReTypePassword.Tag.ToString().Trim()))
					{
						this.tabEmailReports.SelectedIndex = 1;
						System.Windows.Forms.MessageBox.Show("Password and Confirm Password do not match.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						txtReTypePassword.Focus();
						txtReTypePassword.SelectAll();
						return false;
					}
				}

				if(txtOutgoingServer.Text.Trim() == "")
				{
					this.tabEmailReports.SelectedIndex = 1;
					System.Windows.Forms.MessageBox.Show("Please enter the Outgoing mail server.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					txtOutgoingServer.Focus();
					return false;
				}

				int intPort;
				if(txtPort.Text.Trim() != "" && int.TryParse(txtPort.Text.Trim(), out intPort))
				{
					m_intPort =  intPort;				
				}
				else
				{
					this.tabEmailReports.SelectedIndex = 1;
					System.Windows.Forms.MessageBox.Show("Please enter the SMTP Port.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					txtPort.Focus();
					return false;
				}

				if(chkAuthentication.Checked)
				{
					m_intAuthentication = 1;
				}
				else
				{
					m_intAuthentication = 0;
				}
				
				if(chkSMTPAuthentication.Checked)
				{
					m_intSMTPAuthentication = 1;
				}
				else
				{
					m_intSMTPAuthentication = 0;
				}

				if(chkAuthentication.Checked && rbtnLogOn.Checked)
				{
					if(Convert.ToString(txtAUserName.Text.Trim()).Length == 0)
					{
						this.tabEmailReports.SelectedIndex = 1;
						System.Windows.Forms.MessageBox.Show("Please enter your account name for logging onto this SMTP server.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						txtAUserName.Focus();
						return false;
					}

					if(Convert.ToString(txtAPassword.Tag).Trim().Length == 0)
					{
						this.tabEmailReports.SelectedIndex = 1;
						System.Windows.Forms.MessageBox.Show("Please enter your password name for logging onto this SMTP server.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						txtAPassword.Focus();						
						return false;
					}

					if(txtAPassword.Tag.ToString().Trim().Length > 0)
					{	
						if(ValidatePwdString(txtAPassword.Tag.ToString().Trim()) == false)
						{	
							this.tabEmailReports.SelectedIndex = 1;
							System.Windows.Forms.MessageBox.Show("Password contains characters which are not allowed.\r\nCharacters which are not allowed are: \" and \'", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
							txtAPassword.Focus();
							txtAPassword.SelectAll();
							return false;
						}
					}
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
			return true;
		}
		#endregion

		#region ResetCheckBoxes
		public void ResetCheckBoxes()
		{
			try
			{
				this.chkSun.Checked = false;
				this.chkMon.Checked = false;
				this.chkTue.Checked = false;
				this.chkWed.Checked = false;
				this.chkThu.Checked = false;
				this.chkFri.Checked = false;
				this.chkSat.Checked = false;
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif 
			}
		}
		#endregion
		
		#region Reset
		private void Reset()
		{
			try
			{
				m_blnIsUpdate = false;
				m_itmEdited = null;
				btnAddSchedule.Text = "Add &Schedule";
				txtEmailId.Text = "";
			
				cboProfiles.SelectedIndex = -1;
				cboFormat.SelectedIndex = 0;
				cboSchedule.SelectedIndex = 0;
				ResetCheckBoxes();
				dtpTime.Value = func.getCurDate();
				cboFormat.Enabled = false;
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion

		#region CheckWeekdays
		private void CheckWeekdays(int intVal)
		{
			try
			{
				if(Convert.ToBoolean((intVal & 0x1)))
				{
					this.chkSun.Checked = true;
				}
				else
				{
					this.chkSun.Checked = false;
				}
				if(Convert.ToBoolean((intVal & 0x2)))
				{
					this.chkMon.Checked = true;
				}
				else
				{
					this.chkMon.Checked = false;
				}
				if(Convert.ToBoolean((intVal & 0x4)))
				{
					this.chkTue.Checked = true;
				}
				else
				{
					this.chkTue.Checked = false;
				}
				if(Convert.ToBoolean((intVal & 0x8)))
				{
					this.chkWed.Checked = true;
				}
				else
				{
					this.chkWed.Checked = false;
				}
				if(Convert.ToBoolean((intVal & 0x10)))
				{
					this.chkThu.Checked = true;
				}
				else
				{
					this.chkThu.Checked = false;
				}
				if(Convert.ToBoolean((intVal & 0x20)))
				{
					this.chkFri.Checked = true;
				}
				else
				{
					this.chkFri.Checked = false;
				}
				if(Convert.ToBoolean((intVal & 0x40)))
				{
					this.chkSat.Checked = true;
				}
				else
				{
					this.chkSat.Checked = false;
				}
			}
			catch(System.Exception ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
#endif
			}
		}
		#endregion

		#region GetWeekDaysNo
		private short GetWeekDaysNo()
		{
			short shrWeekDays = 0;

			try
			{
				if(this.chkSun.Checked)
				{
					shrWeekDays = (short)(shrWeekDays | 0x1);
				}
				if(this.chkMon.Checked)
				{
					shrWeekDays = (short)(shrWeekDays | 0x2);
				}
				if(this.chkTue.Checked)
				{
					shrWeekDays = (short)(shrWeekDays | 0x4);
				}
				if(this.chkWed.Checked)
				{
					shrWeekDays = (short)(shrWeekDays | 0x8);
				}
				if(this.chkThu.Checked)
				{
					shrWeekDays = (short)(shrWeekDays | 0x10);
				}
				if(this.chkFri.Checked)
				{
					shrWeekDays = (short)(shrWeekDays | 0x20);
				}
				if(this.chkSat.Checked)
				{
					shrWeekDays = (short)(shrWeekDays | 0x40);
				}
			}
			catch(System.Exception ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
			return shrWeekDays;
		}
		#endregion
		
		#region GetWeekString
		private string GetWeekString(int WeeKDaysNo)
		{
			string strWeekString = "";
			try
			{
				if(Convert.ToBoolean((WeeKDaysNo & 0x2)))
				{
					strWeekString = "Mon ";
				}
				if(Convert.ToBoolean((WeeKDaysNo & 0x4)))
				{
					strWeekString += "Tue ";
				}
				if(Convert.ToBoolean((WeeKDaysNo & 0x8)))
				{
					strWeekString += "Wed ";
				}
				if(Convert.ToBoolean((WeeKDaysNo & 0x10)))
				{
					strWeekString += "Thu ";
				}
				if(Convert.ToBoolean((WeeKDaysNo & 0x20)))
				{
					strWeekString += "Fri ";
				}
				if(Convert.ToBoolean((WeeKDaysNo & 0x40)))
				{
					strWeekString += "Sat ";
				}
				if(Convert.ToBoolean((WeeKDaysNo & 0x1)))
				{
					strWeekString += "Sun ";
				}
			}
			catch(System.Exception ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
			return strWeekString;
		}
		#endregion

		#region FillSchedules
		private void FillSchedules(int intSchedulerId)
		{
			System.Data.DataTable dttEmails = new System.Data.DataTable();
			clsEmailScheduler objEmail;
			int intDaily = 0;
			int intFreq = 0;
			DateTime dttTime;
			dttTime = default(DateTime);
			ListViewItem itmList = null;
			string strWeeks = null;
			
			try
			{
				objEmail = new clsEmailScheduler();
				dttEmails = new System.Data.DataTable();
				dttEmails = objEmail.GetEmailScheduler(intSchedulerId, Config.g_intUserID);
				
				if(dttEmails != null)
				{
					for(int intCntr = 0; intCntr < dttEmails.Rows.Count; intCntr++)
					{
						if(intSchedulerId == 0)
						{									
							intFreq = Convert.ToInt32(dttEmails.Rows[intCntr]["DAILY_WEEKLY_MONTHLY"]);
							if(intFreq == 1)
							{
								intDaily = 0;
								strWeeks = "";
							}
							else if(intFreq == 2)
							{
								intDaily = Convert.ToInt32(dttEmails.Rows[intCntr]["WEEKDAYS"]);
								strWeeks = GetWeekString(intDaily);
							}
							
							dttTime = Convert.ToDateTime(dttEmails.Rows[intCntr]["SCH_TIME"].ToString());
					
							itmList = lvwSchedules.Items.Add(dttEmails.Rows[intCntr]["EMAIL_ADDRESSES"].ToString());	
							itmList.Tag = intFreq;	
							itmList.SubItems.Add(dttEmails.Rows[intCntr]["PROFILE_NAME"].ToString());	
							itmList.SubItems[1].Tag = dttEmails.Rows[intCntr]["PROFILE_ID"];	
							int intReportFormat = Convert.ToInt32(dttEmails.Rows[intCntr]["REPORT_FORMAT"].ToString());
							if(intReportFormat == 0)
							{
								itmList.SubItems.Add("PDF");	
								itmList.SubItems[2].Tag = intReportFormat;
							}
							else if(intReportFormat == 1)
							{
								itmList.SubItems.Add("XLS");	
								itmList.SubItems[2].Tag = intReportFormat;
							}
							else if(intReportFormat == 2)
							{
								itmList.SubItems.Add("CSV");	
								itmList.SubItems[2].Tag = intReportFormat;
							}
							
							itmList.SubItems.Add(Strings.Format(dttTime, Config.g_strCustomHourFormat).ToString());	
							itmList.SubItems.Add(strWeeks);	
							itmList.SubItems[4].Tag = intDaily;
							
							m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
							lvwSchedules.ListViewItemSorter = m_lvwColumnSorter;
							sortListOnAdd(ref lvwSchedules, 3);
							lvwSchedules.ListViewItemSorter = null;
						}
						else
						{
							cboFormat.SelectedIndex = Convert.ToInt32(dttEmails.Rows[intCntr]["REPORT_FORMAT"].ToString());
							if(Convert.ToInt32(dttEmails.Rows[intCntr]["DAILY_WEEKLY_MONTHLY"].ToString()) == 1)
							{
								cboSchedule.SelectedIndex = 0;
							}
							else if(Convert.ToInt32(dttEmails.Rows[intCntr]["DAILY_WEEKLY_MONTHLY"].ToString()) == 2)
							{
								cboSchedule.SelectedIndex = 1;
								CheckWeekdays(Convert.ToInt32(dttEmails.Rows[intCntr]["WEEKDAYS"].ToString()));
							}
						}
					}
				}
			}
			catch(System.FormatException exDb)
			{
				APAddin.SendLogToConsole("Format Exception: " + System.Runtime.InteropServices.Marshal.GetHRForException(exDb) + ": " + exDb.Message + System.Environment.NewLine + exDb.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(exDb, this);
				#endif
			}
			catch(System.Exception ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
			finally
			{
				objEmail = null;
				itmList = null;
			}
		}
		#endregion

		#region FillSettings
		private void FillSettings()
		{
			System.Data.DataTable dttEmails = new System.Data.DataTable();
			clsEmailScheduler objEmail;
			int intTranEncoding = 0;
			int intLogonSetting = 0;
			
			try
			{
				objEmail = new clsEmailScheduler();
				dttEmails = objEmail.GetEmailSettings();

				if(dttEmails != null)
				{
					for(int intCntr = 0; intCntr < dttEmails.Rows.Count; intCntr++)
					{
						txtName.Text = dttEmails.Rows[intCntr]["DISPLAY_NAME"].ToString();
						txtEmail.Text = dttEmails.Rows[intCntr]["EMAIL_ADDRESS"].ToString();
						txtPassword.Text = dttEmails.Rows[intCntr]["EMAIL_PWD"].ToString();					
						txtReTypePassword.Text = dttEmails.Rows[intCntr]["EMAIL_PWD"].ToString();					
						txtOutgoingServer.Text = dttEmails.Rows[intCntr]["SMTP_SERVER"].ToString();
						txtPort.Text = dttEmails.Rows[intCntr]["PORT"].ToString();

						if((dttEmails.Rows[intCntr]["AUTHENTICATE"].ToString() =="1") || (!(Convert.ToString(dttEmails.Rows[intCntr]["AUTH_USERNAME"]).Equals("")) && !(dttEmails.Rows[intCntr]["AUTH_PWD"].ToString().Equals(""))))
						{
							if(dttEmails.Rows[intCntr]["AUTHENTICATE"].ToString() == "1")
							{
								chkAuthentication.Checked = true;
							}

							if(dttEmails.Rows[intCntr]["SMTP_AUTH"].ToString() == "1")
							{
								chkSMTPAuthentication.Checked = true;
							}

							txtAUserName.Enabled=true;
							txtAPassword.Enabled=true;							
							txtAUserName.Text = dttEmails.Rows[intCntr]["AUTH_USERNAME"].ToString();
							txtAPassword.Text = dttEmails.Rows[intCntr]["AUTH_PWD"].ToString();
						}

						intTranEncoding = Convert.ToInt32(dttEmails.Rows[intCntr]["TRANSFER_ENCODING"].ToString());
						intLogonSetting = Convert.ToInt32(dttEmails.Rows[intCntr]["LOGON_SETTING"].ToString());
						this.cmbTransferEncoding.SelectedIndex = intTranEncoding;

						if(chkAuthentication.Checked == true)
						{	
							gboxAuthentication.Enabled = true;
							rbtnLogOn.Checked = false;
							txtAUserName.Enabled=false;
							txtAPassword.Enabled=false;							
							lblAccountName.Enabled = false;
							lblPassword.Enabled = false;
	
							if(dttEmails.Rows[intCntr]["SMTP_AUTH"].ToString() == "1")
							{
								chkSMTPAuthentication.Checked = true;
							}
							else
							{							
								chkSMTPAuthentication.Checked = false;
							}
						}
						else
						{
							gboxAuthentication.Enabled = false;
						}
						
						if(intLogonSetting == 0)
						{
							rbtnUseSameSettings.Checked = true;
						}
						else if(intLogonSetting == 1)
						{
							rbtnLogOn.Checked = true;
						}
					}
				}	
			}
			catch(System.FormatException exDb)
			{
				APAddin.SendLogToConsole("Format Exception: " + System.Runtime.InteropServices.Marshal.GetHRForException(exDb) + ": " + exDb.Message + System.Environment.NewLine + exDb.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(exDb, this);
				#endif
			}
			catch(System.Exception ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
			finally
			{
				objEmail = null;
			}
		}
		#endregion

		#region getProfileNames
		public void getProfileNames()
		{
			DataTable dttProfiles = null;
			clsEmailScheduler objEmail;
			try
			{								
				dttProfiles = new DataTable();
				objEmail = new clsEmailScheduler();
				dttProfiles = objEmail.GetProfileNames(Config.g_intUserID);
				if(dttProfiles != null && dttProfiles.Rows.Count != 0)
				{					
					this.cboProfiles.DataSource = dttProfiles;
					this.cboProfiles.DisplayMember="PROFILE_NAME";
					this.cboProfiles.ValueMember ="PROFILE_ID";
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
            finally
            {
                objEmail = null;
                dttProfiles = null;
            }
		}
		#endregion

		#region frmAPEmailReports_Load
		private void frmAPEmailReports_Load(object sender, System.EventArgs e)
		{
			try
			{	
				func.getCultureInfo();
				cmbTransferEncoding.SelectedIndex = 0;
				m_lvwColumnSorter = new ListViewColumnSorter();
				gbSchedule.Enabled = false;
				FillSchedules(0);
				FillSettings();
				btnDelete.Enabled = false;
				btnEdit.Enabled =false;
				
				if(func.IsHorizontalScrollBarVisible(lvwSchedules))
				{
					clnDays.Width = SCH_DAYS_RESIZE;
				}
				getProfileNames();
				Reset();
		
				this.dtpTime.CustomFormat = Config.g_strCustomHourFormat;
				dtpTime.Value = func.getCurDate();
				dtpTime.Text  = Convert.ToString(func.getCurDate());
				btnApply.Enabled = false;
				cboProfiles.Text = "  ------------------------------Select Profile------------------------------";
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion

		#region btnTest_Click
		private void btnTest_Click(object sender, System.EventArgs e)
		{
			frmTestMail frmTest = null;

			try
			{			
				if(isValidSettings() == false)
				{	
					return;
				}

				frmTest = new frmTestMail();
				frmTest.setDisplayName = this.txtName.Text.ToString().Trim();
				frmTest.setFrom = txtEmail.Text.ToString().Trim();
				frmTest.setEmailPassword = this.txtPassword.Text.ToString().Trim();
				if(chkAuthentication.Checked == true)
				{	
					if(rbtnUseSameSettings.Checked)
					{
						frmTest.setPassword = txtPassword.Text.ToString().Trim();
						frmTest.setUserName = txtEmail.Text.ToString().Trim();
					}
					else if(rbtnLogOn.Checked)
					{
						frmTest.setPassword = txtAPassword.Text.ToString().Trim();
						frmTest.setUserName = txtAUserName.Text.ToString().Trim();
					}

					frmTest.setAuthentication = chkSMTPAuthentication.Checked;
				}
				frmTest.setPort = Convert.ToInt32(txtPort.Text.Trim());
				frmTest.setServer = txtOutgoingServer.Text.ToString().Trim();
				frmTest.setTo = txtEmail.Text.ToString().Trim();

				frmTest.ShowDialog();
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
			finally
			{
				frmTest = null;
			}
		}
		#endregion

		#region lvwSchedules_ColumnClick
		private void lvwSchedules_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try
			{
				lvwSchedules.ListViewItemSorter = m_lvwColumnSorter;
				sortList(sender, e);
				lvwSchedules.ListViewItemSorter = null;	
			}
			catch(System.Exception ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion

		#region btnCreate_Click
		private void btnCreate_Click(object sender, System.EventArgs e)
		{
			try
			{
				gbSchedule.Enabled = true;
				txtEmailId.Focus();
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion

		#region TxtPwdAndReTypePwd_Leave
		private void txtReTypePassword_Leave(object sender, System.EventArgs e)
		{
			try
			{
				if(txtEmail.Text.Trim() == "")
				{
					return;
				}
				
				if(Convert.ToString(txtReTypePassword.Text.Trim()).Length == 0)
				{
					txtReTypePassword.Tag = String.Empty;
				}

				if(isValidPassword()==false)
				{
					return;
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion

		#region frmAPEmailReports_KeyDown
		private void frmAPEmailReports_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				this.Close();
			}
		}
		#endregion

		#region btnOK_Click
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(btnApply.Enabled == true)
				{
					btnApply_Click(sender, e);
				}
				
				if(btnApply.Enabled == false)
				{
					this.Close();
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion
		
		#region cboSchedule_SelectedIndexChanged
		private void cboSchedule_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (cboSchedule.SelectedIndex == 0)
				{
					pnlDaily.Show();
					pnlWeekly.Hide();
				}
				else if (cboSchedule.SelectedIndex == 1)
				{
					pnlDaily.Hide();
					pnlWeekly.Show();
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion
		
		#region lvwSchedules_Click
		private void lvwSchedules_Click(object sender, System.EventArgs e)
		{
			ListView lvwList = (ListView)sender;
			ListViewItem itmSelected = null;
			System.Drawing.Point pntClick;
			pntClick = default(System.Drawing.Point);
			try
			{
				pntClick = lvwList.PointToClient(new System.Drawing.Point(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y));
				itmSelected = lvwList.GetItemAt(pntClick.X, pntClick.Y);
				if(itmSelected != null)
				{
					btnDelete.Enabled = true;
					btnEdit.Enabled = true;
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion

		#region lvwSchedules_ItemSelectionChanged
		private void lvwSchedules_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
		{
			try
			{
				if (!e.IsSelected)
				{
					btnDelete.Enabled = false;
					btnEdit.Enabled = false;
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion
		
		#region btnCancel_Click
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(btnApply.Enabled == true)
				{
					DialogResult eResParam = System.Windows.Forms.MessageBox.Show("Are you sure you want to quit without applying the changes?", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

					if(eResParam == System.Windows.Forms.DialogResult.Yes)
					{
						DialogResult = DialogResult.Cancel;
						this.Close();
					}
				}
				else
				{
					DialogResult = DialogResult.Cancel;
					this.Close();
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion

		#region frmAPEmailReports_FormClosing
		private void frmAPEmailReports_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
		}
		#endregion
		
		#region KeyPress/KeyDown Events
		private void txtName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.Control & (e.KeyCode == System.Windows.Forms.Keys.A))
				{
					this.txtName.SelectAll();
				}
				else if (e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					txtEmail.Focus();
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void txtEmail_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.Control & (e.KeyCode == System.Windows.Forms.Keys.A))
				{
					this.txtEmail.SelectAll();
				}
				else if (e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					txtPassword.Focus();
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void txtPassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.Control & (e.KeyCode == System.Windows.Forms.Keys.A))
				{
					this.txtPassword.SelectAll();
				}
				else if (e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					txtReTypePassword.Focus();
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void txtReTypePassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.Control & (e.KeyCode == System.Windows.Forms.Keys.A))
				{
					this.txtReTypePassword.SelectAll();
				}
				else if (e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					txtOutgoingServer.Focus();
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void txtOutgoingServer_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.Control & (e.KeyCode == System.Windows.Forms.Keys.A))
				{
					this.txtOutgoingServer.SelectAll();
				}
				else if (e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					txtPort.Focus();
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void txtPort_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.Control & (e.KeyCode == System.Windows.Forms.Keys.A))
				{
					this.txtPort.SelectAll();
				}
				else if (e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					chkAuthentication.Focus();
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void chkAuthentication_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{				
				if (e.KeyCode == System.Windows.Forms.Keys.Return)
				{		
					if(txtAUserName.Enabled == false)
					{
						btnTest.Focus();
					}
					else
					{
						txtAUserName.Focus();
					}
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void txtAUserName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if(e.Control & (e.KeyCode == System.Windows.Forms.Keys.A))
				{
					this.txtAUserName.SelectAll();
				}
				else if(e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					txtAPassword.Focus();
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void txtAPassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.Control & (e.KeyCode == System.Windows.Forms.Keys.A))
				{
					this.txtAPassword.SelectAll();
				}
				else if (e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					btnTest.Focus();
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion

		#region chkSMTPAuthentication_CheckedChanged
		private void chkSMTPAuthentication_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				btnApply.Enabled = true;
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion

		#region chkAuthentication_CheckedChanged
		private void chkAuthentication_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(chkAuthentication.Checked)
				{
					gboxAuthentication.Enabled = true;

					if(!rbtnLogOn.Checked)
					{
						txtAUserName.Enabled = false;
						txtAPassword.Enabled = false;
						lblAccountName.Enabled = false;
						lblPassword.Enabled = false;
					}
				}
				else
				{
					gboxAuthentication.Enabled = false;
				}

				btnApply.Enabled = true;
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion

		#region TextChange
		private void txtPassword_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(Convert.ToString(txtPassword.Text.Trim()) != String.Empty) 
				{
					txtPassword.Tag = Convert.ToString(txtPassword.Text.Trim());
					btnApply.Enabled = true;	
				}
				else
				{	
					txtPassword.Tag = String.Empty;
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void txtReTypePassword_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(Convert.ToString(txtReTypePassword.Text.Trim()) != String.Empty) 
				{
					txtReTypePassword.Tag = Convert.ToString(txtReTypePassword.Text.Trim());
					btnApply.Enabled = true;	
				}
				else
				{	
					txtReTypePassword.Tag = String.Empty;
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void txtAPassword_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(Convert.ToString(txtAPassword.Text.Trim()) != String.Empty) 
				{
					txtAPassword.Tag = Convert.ToString(txtAPassword.Text.Trim());
					btnApply.Enabled = true;	
				}
				else
				{	
					txtAPassword.Tag = String.Empty;
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion

		#region Entry Events
		private void txtPassword_Enter(object sender, System.EventArgs e)
		{
			try
			{
				txtPassword.SelectAll();
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void txtReTypePassword_Enter(object sender, System.EventArgs e)
		{
			try
			{
				txtReTypePassword.SelectAll();
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void txtAPassword_Enter(object sender, System.EventArgs e)
		{
			try
			{
				txtAPassword.SelectAll();
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion

		#region MouseDown Events
		private void txtAPassword_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				txtAPassword.Clear();
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void txtPassword_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				txtPassword.Clear();
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void txtReTypePassword_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				txtReTypePassword.Clear();
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion
		
		#region generalEvents
		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				btnApply.Enabled = true;
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void txtEmail_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				btnApply.Enabled = true;
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void txtOutgoingServer_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				btnApply.Enabled = true;
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void txtPort_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				btnApply.Enabled = true;
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void txtAUserName_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				btnApply.Enabled = true;
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}

		private void chkEnableEmail_Click(object sender, System.EventArgs e)
		{
			try
			{
				btnApply.Enabled = true;
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion

		#region btnClear_Click
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			try
			{
				Reset();
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion
		
		#region btnAddSchedule_Click
		private void btnAddSchedule_Click(object sender, System.EventArgs e)
		{			
			string strTime = null;
			string strSchedule = null;
			short shrWeekDays = 0;
			short shrFreq = 0;
			short shrReportFormat = 0;
			ListViewItem itmNew = null;
			string strWeekDays = null;
			int intProfiletId = 0;

			try
			{	
				if (txtEmailId.Text.Trim() == "")
				{
					System.Windows.Forms.MessageBox.Show("Please enter the Email Address.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					txtEmailId.Focus();
					return;
				}
				
				string strCheckEmail = this.txtEmailId.Text.Trim();
				string[] strEmailArr = strCheckEmail.Split(',');
				for(int intCntr = 0; intCntr <= strEmailArr.Length - 1; intCntr++)
				{
					if (IsValidEmail(strEmailArr[intCntr].ToString().Trim()) == false)
					{
						System.Windows.Forms.MessageBox.Show("Invalid Email Address.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						txtEmailId.Focus();
						return;
					}
				}
				if(this.cboProfiles.SelectedIndex == -1)
				{
					System.Windows.Forms.MessageBox.Show("Please select the report profile.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					cboProfiles.Focus();
					return;
				}
				if ((string)cboSchedule.SelectedItem == "Daily")
				{
					shrWeekDays = 0;
				}
				else if ((string)cboSchedule.SelectedItem == "Weekly")
				{
					shrWeekDays = GetWeekDaysNo();
					if(shrWeekDays == 0)
					{
						System.Windows.Forms.MessageBox.Show("Please select weekdays.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						return;
					}
					strWeekDays = GetWeekString(shrWeekDays);
				}
				strTime = Strings.Format(dtpTime.Value, Config.g_strCustomHourFormat);
				string strArt = null;
				strArt = cboSchedule.SelectedItem.ToString();
				if (strArt == "Daily")
				{
					shrFreq = 1;
				}
				else if (strArt == "Weekly")
				{
					shrFreq = 2;
				}
				
	 			intProfiletId = Convert.ToInt32(cboProfiles.SelectedValue);
				shrReportFormat = Convert.ToInt16(cboFormat.SelectedIndex);
				
				if (!m_blnIsUpdate)
				{
					itmNew = lvwSchedules.Items.Add(txtEmailId.Text.ToString().Trim());
					itmNew.Tag = shrFreq;
					itmNew.SubItems.Add(cboProfiles.Text);
					itmNew.SubItems[1].Tag = intProfiletId;
					
					if(shrReportFormat == 0)
					{
						itmNew.SubItems.Add("PDF");
						itmNew.SubItems[2].Tag = shrReportFormat;
					}
					else if(shrReportFormat == 1)
					{
						itmNew.SubItems.Add("XLS");
						itmNew.SubItems[2].Tag = shrReportFormat;
					}
					else if(shrReportFormat == 2)
					{
						itmNew.SubItems.Add("CSV");
						itmNew.SubItems[2].Tag = shrReportFormat;
					}

					itmNew.SubItems.Add(strTime);
					itmNew.SubItems.Add(strWeekDays);
					itmNew.SubItems[4].Tag = shrWeekDays;
					
					m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
					lvwSchedules.ListViewItemSorter = m_lvwColumnSorter;
					sortListOnAdd(ref lvwSchedules, 3);
					lvwSchedules.ListViewItemSorter = null;
					itmNew.Selected = true;
					itmNew.EnsureVisible();
				}
				else if(m_itmEdited != null)
				{
					m_itmEdited.Text = txtEmailId.Text.ToString().Trim();
					m_itmEdited.Tag = shrFreq;
					m_itmEdited.SubItems[1].Text = cboProfiles.Text;
					m_itmEdited.SubItems[1].Tag = intProfiletId;
					if(shrReportFormat == 0)
					{
						m_itmEdited.SubItems[2].Text = "PDF";
						m_itmEdited.SubItems[2].Tag = Convert.ToInt32(cboFormat.SelectedIndex);
					}
					else if(shrReportFormat == 1)
					{
						m_itmEdited.SubItems[2].Text = "XLS";
						m_itmEdited.SubItems[2].Tag = Convert.ToInt32(cboFormat.SelectedIndex);
					}
					else if(shrReportFormat == 2)
					{
						m_itmEdited.SubItems[2].Text = "CSV";
						m_itmEdited.SubItems[2].Tag = Convert.ToInt32(cboFormat.SelectedIndex);
					}
					m_itmEdited.SubItems[3].Text = strTime;
					m_itmEdited.SubItems[4].Text = strWeekDays;
					m_itmEdited.SubItems[4].Tag = shrWeekDays;

					m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
					lvwSchedules.ListViewItemSorter = m_lvwColumnSorter;
					sortListOnAdd(ref lvwSchedules, 3);
					lvwSchedules.ListViewItemSorter = null;
					m_itmEdited.Selected = true;
					m_itmEdited.EnsureVisible();
				}

				if(func.IsHorizontalScrollBarVisible(lvwSchedules) == true) 
				{
					clnDays.Width = SCH_DAYS_RESIZE;				
				}

				if(lvwSchedules.Items.Count > 0)
				{
					btnDelete.Enabled = true;
					btnEdit.Enabled = true;
				}
				Reset();
				btnApply.Enabled = true;
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
			
		}
		#endregion

		#region btnApply_Click
		private void btnApply_Click(object sender, System.EventArgs e)
		{			
			int intAuthentication = 0;
			int intSMTPAuthentication = 0;
			string strUserName = "";
			string strPassword = "";
			clsEmailScheduler objEmail;
			string strEmailEnable;

			try
			{	
				objEmail = new clsEmailScheduler();
				objEmail.deleteSchedules();
				
				foreach (ListViewItem itmList in lvwSchedules.Items)
				{
					objEmail.InsertEmailScheduler(0,itmList.Text.Trim(), Convert.ToInt32(itmList.SubItems[1].Tag), Convert.ToInt16(itmList.SubItems[2].Tag), Convert.ToInt16(itmList.Tag), Convert.ToInt32(itmList.SubItems[4].Tag), itmList.SubItems[3].Text.ToString());
				}

				if(isValidSettings() == false)
				{	
					return;
				}

				if(chkAuthentication.Checked)
				{
					if(rbtnUseSameSettings.Checked)
					{
						intAuthentication = 0;
						strUserName = "";
						strPassword = "";
						intSMTPAuthentication = m_intSMTPAuthentication;
					}
					else if(rbtnLogOn.Checked)
					{
						intAuthentication = 1;

						if(txtAUserName.Text.Trim() == "")		
						{			
							System.Windows.Forms.MessageBox.Show("Please enter your account name for logging onto this SMTP server.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);	
							txtAUserName.Focus();
							return;		
						}

						if(txtAPassword.Text.Trim() == "")		
						{			
							System.Windows.Forms.MessageBox.Show("Please enter your password for logging onto this SMTP server.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);	
							txtAPassword.Focus();
							return;		
						}

						strUserName = txtAUserName.Text.Trim();
						strPassword = txtAPassword.Text.Trim();
						intSMTPAuthentication = m_intSMTPAuthentication;
					}
				}
				else
				{
					intAuthentication = 0;
					strUserName = "";
					strPassword = "";
					intSMTPAuthentication = 0;
				}
				
				objEmail.InsertEmailSettings(txtName.Text.Trim(), txtEmail.Text.Trim(), Convert.ToString(txtPassword.Tag).Trim(), txtOutgoingServer.Text.Trim(), Convert.ToInt32(m_intPort), Convert.ToInt16(m_intAuthentication), strUserName, strPassword, Convert.ToInt16(intSMTPAuthentication), Convert.ToInt32(this.cmbTransferEncoding.SelectedIndex), Convert.ToInt32(intAuthentication));

				if(chkEnableEmail.Checked)
				{
					strEmailEnable = "1";
				}
				else
				{
					strEmailEnable = "0";
				}

                string strMessage = Config.g_Chr + "BRIDAVEL" + Config.g_Chr + "AES" + Config.g_Chr + strEmailEnable + Config.g_Chr;
                APAddin.SendMessageToConsole(strMessage);
				btnApply.Enabled = false;
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
			finally
			{
				objEmail = null;
			}
		}
		#endregion

		#region btnEdit_Click
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(lvwSchedules.SelectedItems.Count > 0)
				{
					if(gbSchedule.Enabled == false)
					{
						gbSchedule.Enabled = true;
					}
					m_itmEdited = lvwSchedules.SelectedItems[0];
					txtEmailId.Text = m_itmEdited.Text;
					cboProfiles.SelectedValue = m_itmEdited.SubItems[1].Tag;
					if(Convert.ToInt32(m_itmEdited.SubItems[2].Tag) == 2)
					{
						cboFormat.Items.Add("CSV");
						cboFormat.SelectedIndex = 2;
					}
					else
					{
						cboFormat.SelectedIndex = Convert.ToInt32(m_itmEdited.SubItems[2].Tag);
					}
					dtpTime.Text = m_itmEdited.SubItems[3].Text;
					if(Convert.ToInt32(m_itmEdited.Tag) == 1)
					{					
						cboSchedule.SelectedIndex = 0;
					}
					else if(Convert.ToInt32(m_itmEdited.Tag) == 2)
					{
						cboSchedule.SelectedIndex = 1;
						CheckWeekdays(Convert.ToInt32(m_itmEdited.SubItems[4].Tag));
					}
					m_blnIsUpdate = true;
					this.btnAddSchedule.Text = "Update &Schedule";
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion
		
		#region btnDelete_Click
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(lvwSchedules.SelectedItems.Count <= 0)
				{
					System.Windows.Forms.MessageBox.Show("Please select a schedule to delete.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}

				DialogResult eRes = System.Windows.Forms.MessageBox.Show("Are you sure you want to delete the selected schedule(s)?", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
				if(eRes == System.Windows.Forms.DialogResult.Yes)
				{
					foreach(ListViewItem itmList in lvwSchedules.SelectedItems)
					{
						lvwSchedules.Items.Remove(itmList);
					}
					Reset();
					if(func.IsVerticalScrollBarVisible(lvwSchedules) == false)
					{
						clnDays.Width = SCH_DAYS_DEFAULT;	
					}
	
					if(lvwSchedules.Items.Count <= 0)
					{
						btnDelete.Enabled = false;
						btnEdit.Enabled = false;
					}
					btnApply.Enabled = true;
				}
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
			finally
			{
			}
		}
		#endregion
		
		#region lnkHelp_LinkClicked
		private void lnkHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				func.showHelp(Location.X + lnkHelp.Location.X + 2, Location.Y + lnkHelp.Location.Y + 310, this);
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion
		
		#region chkEnableEmail_CheckedChanged
		private void chkEnableEmail_CheckedChanged(object sender, System.EventArgs e)
		{

		}
		#endregion
		
		#region rbtnUseSameSettings_CheckedChanged
		private void rbtnUseSameSettings_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(rbtnUseSameSettings.Checked == true)
				{
					rbtnLogOn.Checked = false;
					txtAUserName.Enabled = false;
					txtAPassword.Enabled = false;
					lblAccountName.Enabled = false;
					lblPassword.Enabled = false;
				}

				btnApply.Enabled = true;
			}
			catch(System.Exception ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion
		
		#region rbtnLogOn_CheckedChanged
		private void rbtnLogOn_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(rbtnLogOn.Checked == true)
				{
					rbtnLogOn.Checked = true;
					txtAUserName.Enabled = true;
					txtAPassword.Enabled = true;
					lblPassword.Enabled = true;
					lblAccountName.Enabled = true;
				}

				btnApply.Enabled = true;
			}
			catch(System.Exception ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion
		#region cmbTransferEncoding_SelectedIndexChanged
		private void cmbTransferEncoding_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				btnApply.Enabled = true;
			}
			catch(System.FormatException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
				#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
				#endif
			}
		}
		#endregion
		
		#region cboProfiles_SelectionChangeCommitted
		private void cboProfiles_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			clsAPProfile objProfile = new clsAPProfile();
			DataTable dttTable = new DataTable();
			try
			{
				dttTable = objProfile.GetProfileDetails(Convert.ToInt32(cboProfiles.SelectedValue));
				if(dttTable != null)
				{
					foreach(DataRow dr in dttTable.Rows)
					{
						if(Convert.ToInt16(dr["OUTPUT_FORMAT"])==1)
						{
							cboFormat.Items.Add("CSV");
							cboFormat.SelectedIndex = 2;
							cboFormat.Enabled = false;
						}
						else
						{
							cboFormat.SelectedIndex = 0;
							cboFormat.Enabled = true;
						}
					}
				}
			}
			catch(System.Exception ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
#endif
			}
		}
		#endregion
		#region cboFormat_SelectionChangeCommitted
		private void cboFormat_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			try
			{
				if(cboFormat.SelectedIndex==2)
				{
					System.Windows.Forms.MessageBox.Show("The CSV format will not be available on this profile.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					cboFormat.SelectedIndex = 0;
					return;
				}
			}
			catch(System.Exception ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0,  true);
#if (DEBUG) 
				CWGeneral.EvnoLor cwMet = new CWGeneral.EvnoLor();
				cwMet.showAndPrepareForError(ex, this);
#endif
			}
		}
		#endregion
		#region cboFormat_SelectedIndexChanged
		private void cboFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cboFormat.SelectedIndex == 2)
			{
				cboFormat.Enabled = false;
			}
		}
		#endregion
		#region cboProfiles_SelectedIndexChanged
		private void cboProfiles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cboFormat.SelectedIndex < 2)
			{
				cboFormat.Enabled = true;
				if(cboFormat.Items.Count == 3)
				{
					cboFormat.Items.Remove("CSV");
				}
			}
		}
		#endregion
	}
}
