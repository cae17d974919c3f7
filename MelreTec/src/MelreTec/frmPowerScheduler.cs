using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using MelreTec.Properties;

namespace MelreTec
{
	/// <summary>
	/// Dialog for listing, adding, editing and removing the power schedules of one group, switching
	/// its scheduler on or off, and sending the result to the clients.
	/// </summary>
	public class frmPowerScheduler : System.Windows.Forms.Form
	{
		#region System Generated Code
		#region Constructor and Distructor
		
		public frmPowerScheduler()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		
		internal System.Windows.Forms.ColumnHeader clnSchedule;
		internal System.Windows.Forms.ColumnHeader clnDays;
		internal System.Windows.Forms.ColumnHeader clnTime;
		internal System.Windows.Forms.TextBox txtGroupName;
		internal System.Windows.Forms.Label lblGroup;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.GroupBox grpSchedules;
		internal System.Windows.Forms.Button btnClear;
		internal System.Windows.Forms.Button btnDelete;
		internal System.Windows.Forms.Button btnAdd;
		internal ListViewSorter.MyListView lvwSchedules;
		internal System.Windows.Forms.Button btnEnable;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.PictureBox picScheduler;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.Label lblHeader;
		internal System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.ColumnHeader clnType;
		internal System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.Panel PanelAdd;
		internal System.Windows.Forms.GroupBox grpAdd;
		internal System.Windows.Forms.ComboBox cboType;
		internal System.Windows.Forms.Label lblType;
		internal System.Windows.Forms.Label lblSchedule;
		internal System.Windows.Forms.Button btnAddSchedule;
		internal System.Windows.Forms.DateTimePicker dtpTime;
		internal System.Windows.Forms.Label lblTime;
		internal System.Windows.Forms.ComboBox cboSchedule;
		internal System.Windows.Forms.GroupBox grpDaily;
		internal System.Windows.Forms.Label lblInfo;
		internal System.Windows.Forms.GroupBox grpWeek;
		internal System.Windows.Forms.CheckBox chkSun;
		internal System.Windows.Forms.CheckBox chkMon;
		internal System.Windows.Forms.CheckBox chkThu;
		internal System.Windows.Forms.CheckBox chkTue;
		internal System.Windows.Forms.CheckBox chkSat;
		internal System.Windows.Forms.CheckBox chkWed;
		internal System.Windows.Forms.CheckBox chkFri;
		private System.Windows.Forms.ContextMenuStrip cMnuList;
		private System.Windows.Forms.ToolStripMenuItem mnuRemove;
		internal System.Windows.Forms.Button btnEdit;

		
		
		
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPowerScheduler));
			this.txtGroupName = new System.Windows.Forms.TextBox();
			this.lblGroup = new System.Windows.Forms.Label();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.grpSchedules = new System.Windows.Forms.GroupBox();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lvwSchedules = new ListViewSorter.MyListView();
			this.clnSchedule = new System.Windows.Forms.ColumnHeader();
			this.clnType = new System.Windows.Forms.ColumnHeader();
			this.clnTime = new System.Windows.Forms.ColumnHeader();
			this.clnDays = new System.Windows.Forms.ColumnHeader();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnEnable = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblHeader = new System.Windows.Forms.Label();
			this.btnApply = new System.Windows.Forms.Button();
			this.lblCaption = new System.Windows.Forms.Label();
			this.PanelAdd = new System.Windows.Forms.Panel();
			this.grpAdd = new System.Windows.Forms.GroupBox();
			this.cboType = new System.Windows.Forms.ComboBox();
			this.lblType = new System.Windows.Forms.Label();
			this.lblSchedule = new System.Windows.Forms.Label();
			this.btnAddSchedule = new System.Windows.Forms.Button();
			this.dtpTime = new System.Windows.Forms.DateTimePicker();
			this.lblTime = new System.Windows.Forms.Label();
			this.cboSchedule = new System.Windows.Forms.ComboBox();
			this.grpDaily = new System.Windows.Forms.GroupBox();
			this.lblInfo = new System.Windows.Forms.Label();
			this.grpWeek = new System.Windows.Forms.GroupBox();
			this.chkSun = new System.Windows.Forms.CheckBox();
			this.chkMon = new System.Windows.Forms.CheckBox();
			this.chkThu = new System.Windows.Forms.CheckBox();
			this.chkTue = new System.Windows.Forms.CheckBox();
			this.chkSat = new System.Windows.Forms.CheckBox();
			this.chkWed = new System.Windows.Forms.CheckBox();
			this.chkFri = new System.Windows.Forms.CheckBox();
			this.cMnuList = new System.Windows.Forms.ContextMenuStrip(components);
			this.mnuRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.picScheduler = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.nmuShutdownIdleTime = new System.Windows.Forms.NumericUpDown();
			this.chkIdleShutdown = new System.Windows.Forms.CheckBox();
			this.GroupBox1.SuspendLayout();
			this.grpSchedules.SuspendLayout();
			this.PanelAdd.SuspendLayout();
			this.grpAdd.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nmuShutdownIdleTime)).BeginInit();
			this.grpDaily.SuspendLayout();
			this.grpWeek.SuspendLayout();
			this.cMnuList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picScheduler)).BeginInit();
			this.SuspendLayout();
			// 
			// txtGroupName
			// 
			this.txtGroupName.BackColor = System.Drawing.Color.White;
			this.txtGroupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
			this.txtGroupName.Location = new System.Drawing.Point(121, 15);
			this.txtGroupName.Name = "txtGroupName";
			this.txtGroupName.ReadOnly = true;
			this.txtGroupName.Size = new System.Drawing.Size(234, 14);
			this.txtGroupName.TabIndex = 3;
			this.txtGroupName.TabStop = false;
			// 
			// lblGroup
			// 
			this.lblGroup.AutoSize = true;
			this.lblGroup.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblGroup.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblGroup.Location = new System.Drawing.Point(10, 15);
			this.lblGroup.Name = "lblGroup";
			this.lblGroup.Size = new System.Drawing.Size(111, 13);
			this.lblGroup.TabIndex = 2;
			this.lblGroup.Text = "Schedules for Group :";
			// 
			// GroupBox1
			// 
			this.GroupBox1.Controls.Add(this.lblGroup);
			this.GroupBox1.Controls.Add(this.txtGroupName);
			this.GroupBox1.Location = new System.Drawing.Point(7, 45);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(623, 37);
			this.GroupBox1.TabIndex = 33;
			this.GroupBox1.TabStop = false;
			// 
			// grpSchedules
			// 
			this.grpSchedules.Controls.Add(this.btnEdit);
			this.grpSchedules.Controls.Add(this.btnDelete);
			this.grpSchedules.Controls.Add(this.btnAdd);
			this.grpSchedules.Controls.Add(this.lvwSchedules);
			this.grpSchedules.Location = new System.Drawing.Point(7, 81);
			this.grpSchedules.Name = "grpSchedules";
			this.grpSchedules.Size = new System.Drawing.Size(623, 192);
			this.grpSchedules.TabIndex = 0;
			this.grpSchedules.TabStop = false;
			// 
			// btnEdit
			// 
			this.btnEdit.Enabled = false;
			this.btnEdit.Location = new System.Drawing.Point(461, 162);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(75, 21);
			this.btnEdit.TabIndex = 2;
			this.btnEdit.Text = "&Edit";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Enabled = false;
			this.btnDelete.Location = new System.Drawing.Point(541, 162);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 21);
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "&Remove";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(381, 162);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 21);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.Text = "&Add";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lvwSchedules
			// 
			this.lvwSchedules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.clnSchedule,
			this.clnType,
			this.clnTime,
			this.clnDays});
			this.lvwSchedules.FullRowSelect = true;
			this.lvwSchedules.GridLines = true;
			this.lvwSchedules.HideSelection = false;
			this.lvwSchedules.Location = new System.Drawing.Point(8, 15);
			this.lvwSchedules.MultiSelect = false;
			this.lvwSchedules.Name = "lvwSchedules";
			this.lvwSchedules.Size = new System.Drawing.Size(607, 140);
			this.lvwSchedules.TabIndex = 0;
			this.lvwSchedules.UseCompatibleStateImageBehavior = false;
			this.lvwSchedules.View = System.Windows.Forms.View.Details;
			this.lvwSchedules.SelectedIndexChanged += new System.EventHandler(this.lvwSchedules_SelectedIndexChanged);
			this.lvwSchedules.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwSchedules_MouseUp);
			this.lvwSchedules.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwSchedules_ColumnClick);
			this.lvwSchedules.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvwSchedules_KeyUp);
			this.lvwSchedules.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwSchedules_KeyDown);
			this.lvwSchedules.Click += new System.EventHandler(this.lvwSchedules_Click);
			// 
			// clnSchedule
			// 
			this.clnSchedule.Text = "Schedule";
			this.clnSchedule.Width = 161;
			// 
			// clnType
			// 
			this.clnType.Text = "Type";
			this.clnType.Width = 150;
			// 
			// clnTime
			// 
			this.clnTime.Text = "Time";
			this.clnTime.Width = 100;
			// 
			// clnDays
			// 
			this.clnDays.Text = "Days of Week";
			this.clnDays.Width = 242;
			// 
			// btnClear
			// 
			this.btnClear.Enabled = false;
			this.btnClear.Location = new System.Drawing.Point(266, 444);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(75, 21);
			this.btnClear.TabIndex = 5;
			this.btnClear.Text = "&Clear";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnEnable
			// 
			this.btnEnable.Location = new System.Drawing.Point(118, 444);
			this.btnEnable.Name = "btnEnable";
			this.btnEnable.Size = new System.Drawing.Size(143, 21);
			this.btnEnable.TabIndex = 4;
			this.btnEnable.Text = "&Enable Scheduler";
			this.btnEnable.UseVisualStyleBackColor = true;
			this.btnEnable.Click += new System.EventHandler(this.btnEnable_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(426, 444);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 21);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(346, 444);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 21);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblHeader
			// 
			this.lblHeader.AutoSize = true;
			this.lblHeader.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeader.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblHeader.Location = new System.Drawing.Point(43, 28);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(380, 13);
			this.lblHeader.TabIndex = 22;
			this.lblHeader.Text = "Daily and Weekly Schedules for Shutting Down/Booting Up the client machines";
			// 
			// btnApply
			// 
			this.btnApply.Enabled = false;
			this.btnApply.Location = new System.Drawing.Point(506, 444);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(124, 21);
			this.btnApply.TabIndex = 8;
			this.btnApply.Text = "A&pply To Clients";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// lblCaption
			// 
			this.lblCaption.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblCaption.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
			this.lblCaption.ForeColor = System.Drawing.Color.Green;
			this.lblCaption.Location = new System.Drawing.Point(44, 7);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(132, 21);
			this.lblCaption.TabIndex = 39;
			this.lblCaption.Text = "Power Scheduler";
			// 
			// PanelAdd
			// 
			this.PanelAdd.Controls.Add(this.grpAdd);
			this.PanelAdd.Controls.Add(this.grpDaily);
			this.PanelAdd.Controls.Add(this.grpWeek);
			this.PanelAdd.Location = new System.Drawing.Point(7, 274);
			this.PanelAdd.Name = "PanelAdd";
			this.PanelAdd.Size = new System.Drawing.Size(631, 164);
			this.PanelAdd.TabIndex = 3;
			// 
			// grpAdd
			// 
			this.grpAdd.Controls.Add(this.label1);
			this.grpAdd.Controls.Add(this.nmuShutdownIdleTime);
			this.grpAdd.Controls.Add(this.chkIdleShutdown);
			this.grpAdd.Controls.Add(this.cboType);
			this.grpAdd.Controls.Add(this.lblType);
			this.grpAdd.Controls.Add(this.lblSchedule);
			this.grpAdd.Controls.Add(this.btnAddSchedule);
			this.grpAdd.Controls.Add(this.dtpTime);
			this.grpAdd.Controls.Add(this.lblTime);
			this.grpAdd.Controls.Add(this.cboSchedule);
			this.grpAdd.ForeColor = System.Drawing.SystemColors.Highlight;
			this.grpAdd.Location = new System.Drawing.Point(4, 7);
			this.grpAdd.Name = "grpAdd";
			this.grpAdd.Size = new System.Drawing.Size(619, 75);
			this.grpAdd.TabIndex = 1;
			this.grpAdd.TabStop = false;
			this.grpAdd.Text = "Add Schedule";
			// 
			// cboType
			// 
			this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboType.FormattingEnabled = true;
			this.cboType.Items.AddRange(new object[] {
			"Shutdown",
			"Standby",
			"Hibernate",
			"Boot",
			"Restart"});
			this.cboType.Location = new System.Drawing.Point(240, 16);
			this.cboType.Name = "cboType";
			this.cboType.Size = new System.Drawing.Size(120, 21);
			this.cboType.TabIndex = 1;
			this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
			// 
			// lblType
			// 
			this.lblType.AutoSize = true;
			this.lblType.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblType.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblType.Location = new System.Drawing.Point(200, 20);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(31, 13);
			this.lblType.TabIndex = 7;
			this.lblType.Text = "Type";
			// 
			// lblSchedule
			// 
			this.lblSchedule.AutoSize = true;
			this.lblSchedule.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSchedule.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblSchedule.Location = new System.Drawing.Point(8, 20);
			this.lblSchedule.Name = "lblSchedule";
			this.lblSchedule.Size = new System.Drawing.Size(50, 13);
			this.lblSchedule.TabIndex = 4;
			this.lblSchedule.Text = "Schedule";
			// 
			// btnAddSchedule
			// 
			this.btnAddSchedule.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnAddSchedule.Location = new System.Drawing.Point(504, 14);
			this.btnAddSchedule.Name = "btnAddSchedule";
			this.btnAddSchedule.Size = new System.Drawing.Size(110, 21);
			this.btnAddSchedule.TabIndex = 3;
			this.btnAddSchedule.Text = "Add &Schedule";
			this.btnAddSchedule.UseVisualStyleBackColor = true;
			this.btnAddSchedule.Click += new System.EventHandler(this.btnAddSchedule_Click);
			// 
			// dtpTime
			// 
			this.dtpTime.CustomFormat = "";
			this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpTime.Location = new System.Drawing.Point(409, 16);
			this.dtpTime.Name = "dtpTime";
			this.dtpTime.ShowUpDown = true;
			this.dtpTime.Size = new System.Drawing.Size(87, 21);
			this.dtpTime.TabIndex = 2;
			// 
			// lblTime
			// 
			this.lblTime.AutoSize = true;
			this.lblTime.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTime.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTime.Location = new System.Drawing.Point(367, 20);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(29, 13);
			this.lblTime.TabIndex = 6;
			this.lblTime.Text = "Time";
			// 
			// cboSchedule
			// 
			this.cboSchedule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSchedule.FormattingEnabled = true;
			this.cboSchedule.Items.AddRange(new object[] {
			"Daily",
			"Weekly"});
			this.cboSchedule.Location = new System.Drawing.Point(72, 16);
			this.cboSchedule.Name = "cboSchedule";
			this.cboSchedule.Size = new System.Drawing.Size(120, 21);
			this.cboSchedule.TabIndex = 0;
			this.cboSchedule.SelectedIndexChanged += new System.EventHandler(this.cboSchedule_SelectedIndexChanged);
			// 
			// grpDaily
			// 
			this.grpDaily.Controls.Add(this.lblInfo);
			this.grpDaily.ForeColor = System.Drawing.SystemColors.Highlight;
			this.grpDaily.Location = new System.Drawing.Point(4, 88);
			this.grpDaily.Name = "grpDaily";
			this.grpDaily.Size = new System.Drawing.Size(619, 72);
			this.grpDaily.TabIndex = 2;
			this.grpDaily.TabStop = false;
			this.grpDaily.Text = "Daily";
			// 
			// lblInfo
			// 
			this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblInfo.Location = new System.Drawing.Point(28, 23);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(569, 38);
			this.lblInfo.TabIndex = 1;
			this.lblInfo.Text = "For Daily schedule please select Schedule, Type, Time and press the button \"Add Sc" +
				"hedule\". For Weekly schedule select the weekdays also.";
			// 
			// grpWeek
			// 
			this.grpWeek.Controls.Add(this.chkSun);
			this.grpWeek.Controls.Add(this.chkMon);
			this.grpWeek.Controls.Add(this.chkThu);
			this.grpWeek.Controls.Add(this.chkTue);
			this.grpWeek.Controls.Add(this.chkSat);
			this.grpWeek.Controls.Add(this.chkWed);
			this.grpWeek.Controls.Add(this.chkFri);
			this.grpWeek.ForeColor = System.Drawing.SystemColors.Highlight;
			this.grpWeek.Location = new System.Drawing.Point(4, 89);
			this.grpWeek.Name = "grpWeek";
			this.grpWeek.Size = new System.Drawing.Size(618, 71);
			this.grpWeek.TabIndex = 29;
			this.grpWeek.TabStop = false;
			this.grpWeek.Text = "Weekly";
			// 
			// chkSun
			// 
			this.chkSun.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.chkSun.AutoSize = true;
			this.chkSun.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkSun.Location = new System.Drawing.Point(528, 31);
			this.chkSun.Name = "chkSun";
			this.chkSun.Size = new System.Drawing.Size(62, 17);
			this.chkSun.TabIndex = 19;
			this.chkSun.Text = "Sunday";
			this.chkSun.UseVisualStyleBackColor = true;
			// 
			// chkMon
			// 
			this.chkMon.AutoSize = true;
			this.chkMon.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkMon.Location = new System.Drawing.Point(21, 31);
			this.chkMon.Name = "chkMon";
			this.chkMon.Size = new System.Drawing.Size(64, 17);
			this.chkMon.TabIndex = 13;
			this.chkMon.Text = "Monday";
			this.chkMon.UseVisualStyleBackColor = true;
			// 
			// chkThu
			// 
			this.chkThu.AutoSize = true;
			this.chkThu.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkThu.Location = new System.Drawing.Point(283, 31);
			this.chkThu.Name = "chkThu";
			this.chkThu.Size = new System.Drawing.Size(71, 17);
			this.chkThu.TabIndex = 16;
			this.chkThu.Text = "Thursday";
			this.chkThu.UseVisualStyleBackColor = true;
			// 
			// chkTue
			// 
			this.chkTue.AutoSize = true;
			this.chkTue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkTue.Location = new System.Drawing.Point(101, 31);
			this.chkTue.Name = "chkTue";
			this.chkTue.Size = new System.Drawing.Size(67, 17);
			this.chkTue.TabIndex = 14;
			this.chkTue.Text = "Tuesday";
			this.chkTue.UseVisualStyleBackColor = true;
			// 
			// chkSat
			// 
			this.chkSat.AutoSize = true;
			this.chkSat.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkSat.Location = new System.Drawing.Point(442, 31);
			this.chkSat.Name = "chkSat";
			this.chkSat.Size = new System.Drawing.Size(70, 17);
			this.chkSat.TabIndex = 18;
			this.chkSat.Text = "Saturday";
			this.chkSat.UseVisualStyleBackColor = true;
			// 
			// chkWed
			// 
			this.chkWed.AutoSize = true;
			this.chkWed.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkWed.Location = new System.Drawing.Point(184, 31);
			this.chkWed.Name = "chkWed";
			this.chkWed.Size = new System.Drawing.Size(83, 17);
			this.chkWed.TabIndex = 15;
			this.chkWed.Text = "Wednesday";
			this.chkWed.UseVisualStyleBackColor = true;
			// 
			// chkFri
			// 
			this.chkFri.AutoSize = true;
			this.chkFri.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkFri.Location = new System.Drawing.Point(370, 31);
			this.chkFri.Name = "chkFri";
			this.chkFri.Size = new System.Drawing.Size(56, 17);
			this.chkFri.TabIndex = 17;
			this.chkFri.Text = "Friday";
			this.chkFri.UseVisualStyleBackColor = true;
			// 
			// cMnuList
			// 
			this.cMnuList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuRemove});
			this.cMnuList.Name = "cMnuList";
			this.cMnuList.Size = new System.Drawing.Size(118, 26);
			// 
			// mnuRemove
			// 
			this.mnuRemove.Name = "mnuRemove";
			this.mnuRemove.Size = new System.Drawing.Size(117, 22);
			this.mnuRemove.Text = "Remove";
			this.mnuRemove.Click += new System.EventHandler(this.mnuRemove_Click);
			// 
			// picScheduler
			// 
			this.picScheduler.Image = global::MelreTec.Properties.Resources.shutdownSchedule_;
			this.picScheduler.Location = new System.Drawing.Point(7, 10);
			this.picScheduler.Name = "picScheduler";
			this.picScheduler.Size = new System.Drawing.Size(32, 27);
			this.picScheduler.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picScheduler.TabIndex = 31;
			this.picScheduler.TabStop = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Location = new System.Drawing.Point(276, 51);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(44, 13);
			this.label1.TabIndex = 11;
			this.label1.Text = "minutes";
			// 
			// nmuShutdownIdleTime
			// 
			this.nmuShutdownIdleTime.Enabled = false;
			this.nmuShutdownIdleTime.Location = new System.Drawing.Point(224, 49);
			this.nmuShutdownIdleTime.Maximum = new decimal(new int[] {
			999,
			0,
			0,
			0});
			this.nmuShutdownIdleTime.Name = "nmuShutdownIdleTime";
			this.nmuShutdownIdleTime.Size = new System.Drawing.Size(47, 21);
			this.nmuShutdownIdleTime.TabIndex = 5;
			this.nmuShutdownIdleTime.ValueChanged += new System.EventHandler(this.nmuShutdownIdleTime_ValueChanged);
			this.nmuShutdownIdleTime.Validating += new System.ComponentModel.CancelEventHandler(this.nmuShutdownIdleTime_Validating);
			// 
			// chkIdleShutdown
			// 
			this.chkIdleShutdown.AutoSize = true;
			this.chkIdleShutdown.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkIdleShutdown.Location = new System.Drawing.Point(12, 50);
			this.chkIdleShutdown.Name = "chkIdleShutdown";
			this.chkIdleShutdown.Size = new System.Drawing.Size(217, 17);
			this.chkIdleShutdown.TabIndex = 4;
			this.chkIdleShutdown.Text = "Only shutdown if computer(s) is idle for ";
			this.chkIdleShutdown.UseVisualStyleBackColor = true;
			this.chkIdleShutdown.CheckStateChanged += new System.EventHandler(this.chkIdleShutdown_CheckStateChanged);
			// 
			// frmPowerScheduler
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(638, 472);
			this.Controls.Add(this.lblCaption);
			this.Controls.Add(this.PanelAdd);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.grpSchedules);
			this.Controls.Add(this.picScheduler);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.btnEnable);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPowerScheduler";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Power Scheduler";
			this.Load += new System.EventHandler(this.frmPowerScheduler_Load);
			this.Activated += new System.EventHandler(this.frmPowerScheduler_Activated);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPowerScheduler_KeyDown);
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox1.PerformLayout();
			this.grpSchedules.ResumeLayout(false);
			this.PanelAdd.ResumeLayout(false);
			this.grpAdd.ResumeLayout(false);
			this.grpAdd.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nmuShutdownIdleTime)).EndInit();
			this.grpDaily.ResumeLayout(false);
			this.grpWeek.ResumeLayout(false);
			this.grpWeek.PerformLayout();
			this.cMnuList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picScheduler)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.Windows.Forms.CheckBox chkIdleShutdown;
		internal System.Windows.Forms.Label label1;
		internal System.Windows.Forms.NumericUpDown nmuShutdownIdleTime;
		#endregion
		#endregion
		
		/// <summary>
		/// Used only for the Days column width threshold. The maximum number of schedules is the
		/// separate fixed 20 in btnAddSchedule_Click.
		/// </summary>
		private int intSCHlimit = 5;
		/// <summary>
		/// Must be set before the form loads; Load and every database call use it.
		/// </summary>
		public int intGroupId;
		public int m_lstAdjColnWidth = 222;
		public int m_lstNorColnWidth = 236;
		/// <summary>
		/// The vertical distance, in pixels, the bottom buttons and form height move when the
		/// editor panel opens or closes.
		/// </summary>
		public short m_intButtonPositionY = 125;
		private ListViewColumnSorter m_lvwColumnSorter;

		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			Close();
		}

		private bool blnAct = false;
		private static EvnoLor.ExecuteQueries objDB;
		/// <summary>
		/// Uses the database clock (GET_NOW) so new times start from the server's time. Any failure
		/// falls back to the local clock.
		/// </summary>
		public static DateTime getCurDate()
		{
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                obviTor oNNTABLE = new obviTor();
                DateTime dtCurDate = Convert.ToDateTime
                  (objDB.ExecuteStoredProcedureScalar("GET_NOW", oNNTABLE));
                return dtCurDate;
            }
            catch
            {
                return DateTime.Now;
            }
            finally
            {
                // objDB is static, so it is reset after every call.
                objDB = null;
            }
		}

		/// <summary>
		/// Same rule as sortList, for a column chosen in code.
		/// </summary>
		private void sortListOnAdd(ref ListViewSorter.MyListView ListVw, int intColumn)
		{
			ListView _with2 = ListVw;
			try
			{
				//Determine if clicked column is already the column that is being sorted.
				if (intColumn == m_lvwColumnSorter.SortColumn)
				{
					//Reverse the current sort direction for this column.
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
					//Set the column number that is to be sorted; default to ascending.
					m_lvwColumnSorter.SortColumn = intColumn;
					m_lvwColumnSorter.Order = SortOrder.Ascending;
				}
				//Perform the sort with these new sort options.
				_with2.Sort();
			}
			catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
			}
		}
		
		/// <summary>
		/// Clicking the current sort column reverses its order; any other column sorts ascending.
		/// </summary>
		private void sortList(System.Object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			ListView _with3 = (ListView) sender;
			try
			{
				//Determine if clicked column is already the column that is being sorted.
				if (e.Column == m_lvwColumnSorter.SortColumn)
				{
					//Reverse the current sort direction for this column.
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
					//Set the column number that is to be sorted; default to ascending.
					m_lvwColumnSorter.SortColumn = e.Column;
					m_lvwColumnSorter.Order = SortOrder.Ascending;
				}
				//Perform the sort with these new sort options.
				_with3.Sort();
			}
			catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, 
                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		
		private void frmPowerScheduler_Load(System.Object sender, System.EventArgs e)
		{
			try
			{
				//default culture info
				clsfunc.getCultureInfo();
				//Create an instance of a ListView column sorter and assign it to the ListView control.
				m_lvwColumnSorter = new ListViewColumnSorter();

				txtGroupName.Text = PMAddin.strConsoleObjectName;

				// Schedules must run before scheduleButton and the Items.Count checks below,
				// because they depend on the rows it loads.
				Schedules();
				scheduleButton();
				// The editor starts collapsed. The bottom buttons move up and the form shrinks by
				// the same 125 pixels, which btnAdd_Click reverses.
				PanelAdd.Height = 0;
				PanelAdd.Enabled = false;
				AdjustButton(btnClear);
				AdjustButton(btnOK);
				AdjustButton(btnCancel);
				AdjustButton(btnApply);
				AdjustButton(btnEnable);

                // Runs after Schedules, so it overrides whatever idle value the last loaded row
                // put into the control.
                nmuShutdownIdleTime.Value = 10;

                this.Height -= m_intButtonPositionY;

                if (lvwSchedules.Items.Count == 0)
                {
                    btnEnable.Enabled = false;
                }

                // The Days column is set back to its normal width at 5 or more rows and narrowed
                // by 14 pixels above 6 rows.
                if (lvwSchedules.Items.Count >= intSCHlimit)
                {
                    lvwSchedules.Columns[3].Width = m_lstNorColnWidth;
                }

                if (lvwSchedules.Items.Count > 6)
                {
                    lvwSchedules.Columns[3].Width = m_lstAdjColnWidth;
                }

                cboSchedule.SelectedItem = "Daily";
                cboType.SelectedItem = "Shutdown";
				dtpTime.CustomFormat = Config.g_strCustomHourFormat;
                dtpTime.Value = getCurDate();
				dtpTime.Text = Strings.Format(getCurDate(), Config.g_strCustomHourFormat);

                if (lvwSchedules.Items.Count > 0)
                {
                    btnClear.Enabled = true;            
            }
                else
                {
                    btnClear.Enabled = false;
                }
            }
            catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
			}
		}
		
		#region Generic Functions
		private void Schedules()
		{
            clsScheduler objScheduler = null;
            ListViewItem _with4 = null;
			string strSchType = null;
			string strDays = null;
            DateTime dtSchTime = DateTime.MinValue;
            int intWeekDays = 0;
            int intType = 0;
            DataTable dt = new DataTable();
            int idleShutdownTime = 0;
            
			try
			{
                objScheduler = new clsScheduler();
                dt = objScheduler.getShtSchedules(intGroupId);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // DAILY_WEEKLY 1 is Daily and 2 is Weekly; only Weekly rows carry a
                        // WEEKDAYS mask.
                        if (Convert.ToInt32(dt.Rows[i]["DAILY_WEEKLY"]) == 1)
                        {
                            strSchType = "Daily";
                            strDays = "";
                            intWeekDays = 0;
                        }
                        else if (Convert.ToInt32(dt.Rows[i]["DAILY_WEEKLY"]) == 2)
                        {
                            strSchType = "Weekly";
                            strDays = "";
                            intWeekDays = Convert.ToInt32(dt.Rows[i]["WEEKDAYS"]);
                            strDays = getWeekDays(intWeekDays);
                        }
                        intType = Convert.ToInt32(dt.Rows[i]["SCH_TYPE"]);
                        dtSchTime = Convert.ToDateTime(dt.Rows[i]["SCH_TIME"]);
                        // A blank or DBNull SCH_IDLETIME (DBNull converts to "") is read as 0,
                        // meaning no idle condition.
                        idleShutdownTime = Convert.ToInt32(dt.Rows[i]["SCH_IDLETIME"].ToString().Trim() == string.Empty ? "0" : dt.Rows[i]["SCH_IDLETIME"].ToString()); ;

                        // The idle controls are set row by row, so after the loop they reflect the
                        // last row read.
                        if (idleShutdownTime > 0)
                        {
                            chkIdleShutdown.Checked = nmuShutdownIdleTime.Enabled = true;
                            nmuShutdownIdleTime.Value = Convert.ToInt32(idleShutdownTime);
                        }
                        else
                        {
                            chkIdleShutdown.Checked = nmuShutdownIdleTime.Enabled = false;
                            nmuShutdownIdleTime.Value = 0;
                        }

                        _with4 = lvwSchedules.Items.Add(strSchType);
                        _with4.Tag = Convert.ToInt32(dt.Rows[i]["GROUP_SCHEDULER_ID"]);
                        _with4.SubItems.Add(GetSchType(intType, idleShutdownTime));
                        _with4.SubItems.Add(Strings.Format(dtSchTime, Config.g_strCustomHourFormat).ToString());
                        _with4.SubItems.Add(strDays);

                        // The weekday bit mask is kept on the Time subitem's Tag and is 0 for
                        // Daily rows. btnAddSchedule_Click reads it back from SubItems[2].Tag for
                        // its clash check, so it must stay on that subitem.
                        _with4.SubItems[2].Tag = intWeekDays;

                        m_lvwColumnSorter.Order = SortOrder.Descending;
                        //Set the ListViewItemSorter property to a new ListViewItemComparer object.
                        lvwSchedules.ListViewItemSorter = m_lvwColumnSorter;
                        // Order is preset to Descending so the toggle in sortListOnAdd always
                        // lands on Ascending: if column 2 is already the sort column it flips
                        // Descending to Ascending, otherwise it sets Ascending. Either way the
                        // list ends up sorted ascending by the Time column.
                        this.sortListOnAdd(ref this.lvwSchedules, 0x2);
                        // The sorter is attached only for this one sort and then detached, so
                        // later Items.Add calls append rows without sorting them again.
                        lvwSchedules.ListViewItemSorter = null;
                    }
			    }
            }
            catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
			}
            finally
            {
                objScheduler = null;
            _with4 = null;
		}
		}

        /// <summary>
        /// Maps the stored SCH_TYPE code to its label: 1 Shutdown, 2 Boot, 3 Standby, 4 Hibernate,
        /// 5 Restart. Any other code gives "". cboType lists the items in a different order, so
        /// codes are matched by text and not by combo index.
        /// </summary>
        private static string GetSchType(int intType, int idleShutdownTime)
		{
			string strType = "";
            try
            {
			switch (intType)
			{
				case 1:
					if (idleShutdownTime > 0)
                        strType = "Shutdown ( if idle " + "for " + idleShutdownTime.ToString() + " mins)";
					else
                        strType = "Shutdown";
					break;
				case 2:
					strType = "Boot";
					break;
				case 3:
					strType = "Standby";
					break;
				case 4:
					strType = "Hibernate";
					break;
				case 5:
					strType = "Restart";
					break;
			}
            }
            catch (Exception exp)
            {
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
			return strType;
		}
		
		/// <summary>
		/// Bit 1 is Sunday up to bit 64 for Saturday, the same layout GetWeekDaysNo builds. Each
		/// name is three letters plus a space, and lvwSchedules_Click splits the text into
		/// 4-character pieces on that basis. Example: 42 (0x2|0x8|0x20) gives "Mon Wed Fri ". 0
		/// gives "".
		/// </summary>
		private string getWeekDays(int WeeKDaysNo)
		{
			string strdays = "";
            try
            {
			if (Convert.ToBoolean((WeeKDaysNo & 1)))
			{
                strdays = "Sun ";
			}
			if (Convert.ToBoolean((WeeKDaysNo & 2)))
			{
				strdays += "Mon ";
			}
			if (Convert.ToBoolean((WeeKDaysNo & 4)))
			{
				strdays += "Tue ";
			}
			if (Convert.ToBoolean((WeeKDaysNo & 8)))
			{
				strdays += "Wed ";
			}
			if (Convert.ToBoolean((WeeKDaysNo & 16)))
			{
				strdays += "Thu ";
			}
			if (Convert.ToBoolean((WeeKDaysNo & 32)))
			{
				strdays += "Fri ";
			}
			if (Convert.ToBoolean((WeeKDaysNo & 64)))
			{
                strdays += "Sat ";
			}
            }
            catch (Exception exp)
            {
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
			return strdays;
		}
		
		/// <summary>
		/// Sets the Enable/Disable caption from the state stored for intGroupId. The button is
		/// enabled only when the list has rows. Call it after the list is filled, because it reads
		/// Items.Count.
		/// </summary>
		private void scheduleButton()
		{
            clsScheduler objScheduler = null;
			try
			{
                objScheduler = new clsScheduler();
                if (objScheduler.getShtSchedulerState(intGroupId))
                {
                    //state = True
                    btnEnable.Text = "Disable Sched&uler";
                    if (lvwSchedules.Items.Count == 0)
                    {
                        btnEnable.Enabled = false;
                    }
                    else
                    {
                        btnEnable.Enabled = true;
                    }
                }
                else
                {
                    if (lvwSchedules.Items.Count == 0)
                    {
                        btnEnable.Enabled = false;
                        // state = False
                        btnEnable.Text = "&Enable Scheduler";
                    }
                    else
                    {
                        btnEnable.Enabled = true;
                        //state = False
                        btnEnable.Text = "&Enable Scheduler";
                    }
                }
            }
            catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
		}
            finally
            {
                objScheduler = null;
            }
		}
		#endregion
		
		#region Add Button
		/// <summary>
		/// Opens the editor panel and grows the form by m_intButtonPositionY, moving the bottom
		/// buttons down by the same amount. Add is disabled here so the shift happens only once; a
		/// second call would move the buttons twice.
		/// </summary>
		private void btnAdd_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
                btnAdd.Enabled = false;
                this.Height += m_intButtonPositionY;
                PanelAdd.Visible = true;
                PanelAdd.Enabled = true;
                PanelAdd.Height = 166;
                ClearPosButton(btnClear);
                ClearPosButton(btnOK);
                ClearPosButton(btnCancel);
                ClearPosButton(btnApply);
                ClearPosButton(btnEnable);

                chkIdleShutdown.Checked = false;
                nmuShutdownIdleTime.Value = 10;
            }
            catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
		}
		}
		
		/// <summary>
		/// Moves a control up by m_intButtonPositionY (125). ClearPosButton undoes this exactly, so
		/// the two must stay paired.
		/// </summary>
		public void AdjustButton(System.Windows.Forms.Control But)
		{
			Point p = default(Point);
            try
            {
			p = new Point((But.Location.X), (But.Location.Y - m_intButtonPositionY));
			But.Location = p;
		}
            catch (Exception exp)
            {
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
        }

		public void ClearPosButton(System.Windows.Forms.Control But)
		{
			Point p = default(Point);
            try
            {
			p = new Point((But.Location.X), (But.Location.Y + m_intButtonPositionY));
				But.Location = p;
            }
            catch (Exception exp)
            {
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
		}
        }
		
		public void ResetCheckBoxes()
		{
            try
            {
			chkSun.Checked = false;
			chkMon.Checked = false;
			chkTue.Checked = false;
			chkWed.Checked = false;
			chkThu.Checked = false;
			chkFri.Checked = false;
			chkSat.Checked = false;
            }
            catch (Exception exp)
            {
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
		}
	}

		private void cboSchedule_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (cboSchedule.SelectedIndex == 0)
                {
					grpDaily.Show();
					grpWeek.Hide();
				}
				else if (cboSchedule.SelectedIndex == 1)
				{
					grpDaily.Hide();
					grpWeek.Show();
				}
			}
			catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
            }

		/// <summary>
		/// Idle-based shutdown applies only to Shutdown. Any other type clears the check box and
		/// restores the default of 10 minutes.
		/// </summary>
		private void cboType_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
                chkIdleShutdown.Enabled = cboType.SelectedItem.ToString() == "Shutdown" ? true : false;
                if (!chkIdleShutdown.Enabled)
                {
                    chkIdleShutdown.Checked = nmuShutdownIdleTime.Enabled = false;
                    nmuShutdownIdleTime.Value = 10;
                }

				if (cboSchedule.SelectedItem.ToString() == "Daily")
				{
					grpWeek.Visible = false;
					grpDaily.Visible = true;
				}
				else if (cboSchedule.SelectedItem.ToString() == "Weekly")
				{
					grpDaily.Visible = false;
					grpWeek.Visible = true;
				}
			}
			catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
		}
		
		/// <summary>
		/// Applies pending changes before closing. btnApply_Click turns Apply off at its start, so
		/// the second test normally passes and the dialog closes.
		/// </summary>
		private void btnOK_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (btnApply.Enabled)
				{
					btnApply_Click(sender, e);
				}
				if (!btnApply.Enabled)
				{
					Close();
				}
			}
			catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
			}
		}
		
		private void btnClear_Click(System.Object sender, System.EventArgs e)
		{
            DialogResult rsltServiceStop = default(DialogResult);
            clsScheduler objScheduler = null;
			try
			{
                objScheduler = new clsScheduler();
				if (lvwSchedules.Items.Count > 0)
				{
                    rsltServiceStop = MessageBox.Show("Are you sure you want to clear all the schedule(s)?", Config.g_cSTRMSGTITLE, 
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (rsltServiceStop == DialogResult.Yes)
					{
						// Over a copy of the rows, as they leave the list in the loop (Mono enumerates the list itself).
						foreach (System.Windows.Forms.ListViewItem oLstItem in new System.Collections.ArrayList(lvwSchedules.Items))
						{
							// Only rows the database confirms as removed leave the list.
							if (objScheduler.RemoveScheduler(Convert.ToInt32(oLstItem.Tag), intGroupId))
							{
								oLstItem.Remove();
							}
						}
						dtpTime.Value = DateTime.Now;
						btnApply.Enabled = true;
                        btnEnable.Enabled = false;
                        btnClear.Enabled = false;
					}
				}
				
                // Below 5 rows the Days column returns to its normal width.
                if (lvwSchedules.Items.Count < intSCHlimit)
                {
                    lvwSchedules.Columns[3].Width = m_lstNorColnWidth;
                }
				if (lvwSchedules.Items.Count == 0)
				{
                    btnEnable.Text = "&Enable Scheduler";
				}
			}
			catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
			}
            finally
            {
                objScheduler = null;
                // Leaves edit mode whatever happened above.
                btnAddSchedule.Text = "Add &Schedule";
                btnEdit.Text = "&Edit";
                lvwSchedules.Focus();
            }
		}

		private void checkBoxByName(string strName)
		{
            try
            {
			if ((grpWeek.Visible))
			{
				switch (strName.Trim())
				{
                    case "Sun":
                        chkSun.Checked = true;
                        break;
					case "Mon":
						chkMon.Checked = true;
						break;
					case "Tue":
						chkTue.Checked = true;
						break;
					case "Wed":
						chkWed.Checked = true;
						break;
					case "Thu":
						chkThu.Checked = true;
						break;
					case "Fri":
						chkFri.Checked = true;
						break;
					case "Sat":
						chkSat.Checked = true;
						break;
				}
			}
            }
            catch (Exception exp)
            {
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
        }

		private void clearAllDays()
		{
			try
			{
				chkSun.Checked = false;
				chkMon.Checked = false;
				chkTue.Checked = false;
				chkWed.Checked = false;
				chkThu.Checked = false;
				chkFri.Checked = false;
				chkSat.Checked = false;
			}
			catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
		}
		
		/// <summary>
		/// Builds the weekday mask from the check boxes, with Sunday as the lowest bit. Example:
		/// Sunday and Saturday give 0x41 = 65. The largest value is 0x7F = 127, which fits the byte
		/// casts.
		/// </summary>
		private short GetWeekDaysNo()
		{
			short shWeekDayNo = 0;
			try
			{
				// Sunday
				if (chkSun.Checked)
				{
                    shWeekDayNo = (byte)(shWeekDayNo | 0x1);
				}
				// Monday
				if (chkMon.Checked)
				{
					shWeekDayNo = (byte) (shWeekDayNo | 0x2);
				}
				
				// Tuesday
				if (chkTue.Checked)
				{
					shWeekDayNo = (byte) (shWeekDayNo | 0x4);
				}
				
				// Wednesday
				if (chkWed.Checked)
				{
					shWeekDayNo = (byte) (shWeekDayNo | 0x8);
				}
				
				// Thursday
				if (chkThu.Checked)
				{
					shWeekDayNo = (byte) (shWeekDayNo | 0x10);
				}
				
				// Friday
				if (chkFri.Checked)
				{
					shWeekDayNo = (byte) (shWeekDayNo | 0x20);
				}
				
				// Saturday
				if (chkSat.Checked)
				{
					shWeekDayNo = (byte) (shWeekDayNo | 0x40);
				}
			}
			catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
			}
			return shWeekDayNo;
		}
		
		/// <summary>
		/// Returns true when the two times are equal, despite the name. Both strings are parsed
		/// under the local culture because they were formatted with g_strCustomHourFormat. If
		/// either fails to parse, the result is false, so that row never counts as a clash.
		/// </summary>
		public bool IsTimeValid(string sStartTime, string sListStartTime)
		{
            DateTime dtStart = default(DateTime);
            DateTime dtListStart = default(DateTime);
            bool isTimeValid = false;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                dtStart = Convert.ToDateTime(sStartTime);
                dtListStart = Convert.ToDateTime(sListStartTime);
                if (dtStart != dtListStart)
                {
                    isTimeValid = false;
                }
                else
                {
                    isTimeValid = true;
                }
			}
			catch (Exception exp)
			{
                isTimeValid = false;
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
            return isTimeValid;
        }

        /// <summary>
        /// Returns true only when both schedules are Weekly and share no day. Example: Mon (0x2)
        /// &amp; Tue (0x4) = 0 gives true; Mon|Wed (0xA) &amp; Wed (0x8) = 0x8 gives false.
        /// </summary>
        public bool IsDayWeekValid(string sScheduleType, string sListScheduleType, int nDayWeekNumber, int nListDayWeekNumber)
        {
            bool isDayWeekValid = false;
            try
            {
                if ((sScheduleType == "Weekly" & sListScheduleType == "Weekly"))
                {
                    if (((nDayWeekNumber & nListDayWeekNumber) == 0))
                    {
                        isDayWeekValid = true;
                    }
                    else
                    {
                        isDayWeekValid = false;
                    }
                }
                else
                {
                    isDayWeekValid = false;
                }
            }
			catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
			}
            return isDayWeekValid;
		}
		#endregion 
		
		private void frmPowerScheduler_Activated(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Focus moves to Add only on the first activation, not each time the dialog
				// regains focus.
				if (!(blnAct))
				{
					btnAdd.Focus();
					blnAct = true;
				}
			}
			catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
			}
		}

		private void btnApply_Click(System.Object sender, System.EventArgs e)
		{
            clsScheduler objScheduler;
            clsPMDataProcess oPMDP;
			try
			{
                // Disabled first, so btnOK_Click sees Apply as off after this returns and closes
                // the dialog.
                btnApply.Enabled = false;
                objScheduler = new clsScheduler();
                oPMDP = new clsPMDataProcess();
                // Schedules are pushed to the clients only while the scheduler is enabled. With an
                // empty list the stored state is first set to 0 (disabled) and then sent. With a
                // disabled scheduler nothing is sent.
                if (lvwSchedules.Items.Count == 0 || btnEnable.Text == "Disable Sched&uler")
                {
					if (lvwSchedules.Items.Count == 0 || btnEnable.Text == "Disable Sched&uler")
					{
                        if (lvwSchedules.Items.Count == 0)
                            objScheduler.updateShtScheduler(intGroupId, 0);
                        PMAddin.SendMessageToConsole(oPMDP.getAppScheduleData(Convert.ToString(intGroupId), 0));
					}
				}
				scheduleButton();
                
            }
            catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                // This HRESULT is treated as the group having been removed, and the dialog closes.
                if (Marshal.GetHRForException(exp) == -2147467262)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.",
                        Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
				}
				else
				{
                    MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
            finally
            {
                objScheduler = null;
                oPMDP = null;
                btnOK.Focus();
            }
        }
        
		private void btnEnable_Click(object sender, System.EventArgs e)
		{
            DialogResult rsltServiceStop = default(DialogResult);
            clsScheduler objScheduler;
            clsPMDataProcess oPMDP;
			try
			{
                objScheduler = new clsScheduler();
                oPMDP = new clsPMDataProcess();
                // The button caption doubles as the scheduler state. btnApply_Click,
                // btnAddSchedule_Click and scheduleButton compare these exact strings, including
                // the '&' mnemonic.
                if (btnEnable.Text == "Disable Sched&uler")
                {
                    rsltServiceStop = MessageBox.Show("Are you sure you want to disable the Power scheduler?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rsltServiceStop == DialogResult.Yes)
                    {
                        // 0 stores the scheduler as disabled and 1 as enabled. Either change is
                        // then sent to the clients.
                        objScheduler.updateShtScheduler(intGroupId, 0);
                        PMAddin.SendMessageToConsole(oPMDP.getAppScheduleData(Convert.ToString(intGroupId), 0));
                    }
                    else
                    {
                        // Leaving here still runs the finally block, so Apply is enabled even when
                        // the user declines.
                        return;
                    }
                    btnEnable.Text = "&Enable Scheduler";
                }
                else
                {
                    rsltServiceStop = MessageBox.Show("Are you sure you want to enable the Power scheduler?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rsltServiceStop == DialogResult.Yes)
                    {
                        objScheduler.updateShtScheduler(intGroupId, 1);
                        PMAddin.SendMessageToConsole(oPMDP.getAppScheduleData(Convert.ToString(intGroupId), 0));
                        btnEnable.Text = "Disable Sched&uler";
                    }
                }

            }
            catch (Exception exp)
            {
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                // Both HRESULTs are treated as the group having been removed.
                if (Marshal.GetHRForException(exp) == -2147467262 || Marshal.GetHRForException(exp) == -2147024809)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.",
                        Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                }
                else
                {
                    MessageBox.Show(Marshal.GetHRForException(exp) + ": " + exp.Message, Config.g_cSTRMSGTITLE, 
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
            finally
            {
                objScheduler = null;
                oPMDP = null;
                btnApply.Enabled = true;
                btnApply.Focus();
            }
        }
		
		private void btnDelete_Click(System.Object sender, System.EventArgs e)
		{
            DialogResult rsltServiceStop = default(DialogResult);
            clsScheduler objScheduler = null;
			try
			{
                objScheduler = new clsScheduler();
				if ((lvwSchedules.SelectedItems.Count == 0))
				{
                    MessageBox.Show("Please select the schedule to be removed.", Config.g_cSTRMSGTITLE, 
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    lvwSchedules.Focus();
                }
                else
                {
                    rsltServiceStop = MessageBox.Show("Are you sure you want to remove the schedule(s)?", Config.g_cSTRMSGTITLE, 
                      MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (rsltServiceStop == System.Windows.Forms.DialogResult.Yes)
					{
						foreach (ListViewItem oLstItem in lvwSchedules.SelectedItems)
						{
							// A row is removed from the list only when the database reports the
							// removal succeeded.
							if (objScheduler.RemoveScheduler(Convert.ToInt32(oLstItem.Tag), intGroupId))
							{
								oLstItem.Remove();
							}
						}
						clearAllDays();
						dtpTime.Value = DateTime.Now;
						btnApply.Enabled = true;
						// The Days column returns to its normal width once fewer than 7 rows
						// remain.
						if (lvwSchedules.Items.Count < 7)
						{
                            lvwSchedules.Columns[3].Width = m_lstNorColnWidth;
                        }
                        if (lvwSchedules.Items.Count == 0)
                        {
                            btnEnable.Enabled = false;
                        }
                    }
                }
                if (lvwSchedules.Items.Count > 0)
                {
                    btnClear.Enabled = true;
                }
                else
                {
                    btnClear.Enabled = false;
                    btnEnable.Text = "&Enable Scheduler";
                }
            }
            catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 
                    0, true);
                MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                objScheduler = null;
            }
        }

        private void lvwSchedules_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if ((e.Modifiers == Keys.Control) & (e.KeyCode == Keys.A))
				{
					foreach (System.Windows.Forms.ListViewItem item in lvwSchedules.Items)
					{
						item.Selected = true;
                    }
                }
            }
            catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 
                    0, true);
                MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Any key release reloads the editor from the focused row, so arrow-key moves update it
		/// like a click. lvwSchedules_Click does not use its EventArgs, so passing null is
		/// harmless.
		/// </summary>
		private void lvwSchedules_KeyUp(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			System.EventArgs arg = null;
			try
			{
				lvwSchedules_Click(sender, arg);
            }
            catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 
                    0, true);
                MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void lvwSchedules_Click(object sender, System.EventArgs e)
		{
            System.Windows.Forms.ListViewItem oSelItem = null;
			string strCreateDate = null;
			string strWDays = null;
            string strSubWday = null;

            try
            {
                clearAllDays();
                if (this.lvwSchedules.FocusedItem != null)
                {
                    oSelItem = this.lvwSchedules.FocusedItem;
                    if (oSelItem != null)
                    {
                        strWDays = oSelItem.SubItems[3].Text;
                        // This test depends on the exact label text built by GetSchType and
                        // btnAddSchedule_Click. Changing " ( if idle " in either place breaks the
                        // link.
                        if (oSelItem.SubItems[1].Text.Contains("Shutdown ( if idle "))
                            cboType.SelectedItem = "Shutdown";
                        else
                        {
                            cboType.SelectedItem = oSelItem.SubItems[1].Text;
                            nmuShutdownIdleTime.Value = 10;
                        }
                      
                        if (oSelItem.Text == "Daily")
                        {
                            cboSchedule.SelectedItem = "Daily";
                        }
                        else if (oSelItem.Text == "Weekly")
                        {
                            cboSchedule.SelectedItem = "Weekly";
                            // Relies on strWDays being made only of 4-character tokens like "Mon
                            // ", as written by getWeekDays.
                            while (!(strWDays == ""))
                            {
                                if (strWDays.Length > 0 && strWDays.IndexOf(" ") > 0 && strWDays.Length >= 4)
                                {
                                    strSubWday = strWDays.Substring(0, 4);
                                    checkBoxByName(strSubWday);
                                    strWDays = strWDays.Remove(0, 4);
                                }
                            }
                        }
                        System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                        // The row holds only a time string, so today's date is prefixed to give
                        // dtpTime a full DateTime. The string is parsed under the same local
                        // culture used to format it.
                        strCreateDate = DateTime.Now.ToShortDateString() + " " + oSelItem.SubItems[2].Text.Trim();
                        dtpTime.Value = Convert.ToDateTime(strCreateDate);

                        // The idle minutes are not held in the row text, so they are re-read from
                        // the database. The match is by formatted time only, so with two rows at
                        // the same time the first database row wins.
                        if (oSelItem.SubItems[1].Text.Contains("Shutdown ( if idle "))
                        {
                            clsScheduler objScheduler = new clsScheduler();
                            DataTable dt = objScheduler.getShtSchedules(intGroupId);
                            if (dt != null)
                            {
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    string schTime = Strings.Format(Convert.ToDateTime(dt.Rows[i]["SCH_TIME"]), Config.g_strCustomHourFormat).ToString();
                                    if (schTime == oSelItem.SubItems[2].Text)
                                    {
                                        chkIdleShutdown.Checked = true;
                                        // NumericUpDown.Value throws for values outside 0..999.
                                        // Such an error is caught below and shown to the user.
                                        nmuShutdownIdleTime.Value = Convert.ToInt32(dt.Rows[i]["SCH_IDLETIME"].ToString());
                                        // Ends the loop at the first match, so a later
                                        // non-matching row cannot reset the idle controls it just
                                        // set.
                                        i = dt.Rows.Count;
                    }
                                    else
                                    {
                                        chkIdleShutdown.Checked = nmuShutdownIdleTime.Enabled = false;
                                        nmuShutdownIdleTime.Value = 10;
                    }
                                }
                    }
                            else
                            {
                                PMAddin.SendLogToConsole("No dt rows " ,1 , true);
                            }
                        }
                        else
                        {
                            chkIdleShutdown.Checked = nmuShutdownIdleTime.Enabled = false;
                            nmuShutdownIdleTime.Value = 10;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 
                    0, true);
                MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                oSelItem = null;
            }
        }
        
		private void frmPowerScheduler_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.Escape))
			{
				Close();
			}
		}
		

		/// <summary>
		/// Clicking empty space removes the focus, so a later lvwSchedules_Click finds no
		/// FocusedItem and loads nothing. A right click on a row attaches cMnuList.
		/// </summary>
		private void lvwSchedules_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point p = default(Point);
			try
			{
                ListView olvw = (ListView) sender;
				p = new Point(e.X, e.Y);
				ListViewItem i = olvw.GetItemAt(p.X, p.Y);
				if (i == null)
				{
					olvw.ContextMenu = null;
					if (olvw.FocusedItem != null)
					{
						olvw.FocusedItem.Focused = false;
					}
				}
                else if (e.Button == MouseButtons.Right)
                {
                    olvw.ContextMenuStrip = cMnuList;
                }
			}
			catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": "
                  + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
		}

		private void mnuRemove_Click(object sender, System.EventArgs e)
		{
			try
			{
				btnDelete_Click(sender, e);
			}
			catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 
                    0, true);
			}
		}

        private void btnAddSchedule_Click(object sender, System.EventArgs e)
        {
            string strTimeDate = null;
            string strSType = null;
            string strDays = null;
            short nWeekDays = 0;
            int intWeekDays = 0;
            ListViewItem myItem = null;
            int nLastInsertId;
            int nCount = 0;
            clsScheduler objScheduler;
            short nSType = 0;
            short nType = 0;
            string strType = "";
            int idleShutdownTime = 0;

            try
            {
                // Time strings below are formatted and later parsed under this culture, and both
                // sides must agree.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                objScheduler = new clsScheduler();
                // The count limit is checked before the add or update mode is known, so it applies
                // to updates as well.
                if (this.lvwSchedules.Items.Count < 20)
                {
                    if (cboSchedule.SelectedItem.ToString() == "Daily")
                    {
                        strDays = "";
                        intWeekDays = 0;
                        nSType = 1;
                    }
                    else if (cboSchedule.SelectedItem.ToString() == "Weekly")
                    {
                        nWeekDays = GetWeekDaysNo();
                        if ((nWeekDays == 0))
                        {
                            MessageBox.Show("Please select weekdays!", Config.g_cSTRMSGTITLE, 
                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        intWeekDays = nWeekDays;
                        strDays = getWeekDays(nWeekDays);
                        nSType = 2;
                    }
                    // A checked idle shutdown needs at least 1 minute; 0 is rejected here.
                    if (chkIdleShutdown.Checked && nmuShutdownIdleTime.Value == 0)
                    {
                        MessageBox.Show("Please enter idle time for shutdown!", Config.g_cSTRMSGTITLE,
                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        nmuShutdownIdleTime.Focus();
                            return;
                        }
                    if (cboType.SelectedItem.ToString() == "Shutdown")
                            {
                        nType = 1;
                        strType = "Shutdown";
                            }
                    else if (cboType.SelectedItem.ToString() == "Boot")
                    {
                        nType = 2;
                        strType = "Boot";
                    }
                    else if (cboType.SelectedItem.ToString() == "Standby")
                    {
                        nType = 3;
                        strType = "Standby";
                    }
                    else if (cboType.SelectedItem.ToString() == "Hibernate")
                    {
                        nType = 4;
                        strType = "Hibernate";
                    }
                    else if (cboType.SelectedItem.ToString() == "Restart")
                    {
                        nType = 5;
                        strType = "Restart";
                    }
                    
                    strTimeDate = Strings.Format(dtpTime.Value, Config.g_strCustomHourFormat);
                    foreach (System.Windows.Forms.ListViewItem item in this.lvwSchedules.Items)
                    {
                        if ((btnAddSchedule.Text != "Add &Schedule"))
                        {
                            if ((!item.Selected))
                            {
                                // A row clashes when its time is equal and the days are not
                                // disjoint. In update mode the selected row is skipped so the
                                // schedule being edited does not clash with itself.
                                if ((IsTimeValid(strTimeDate, System.Convert.ToString(item.SubItems[2].Text))
                                  && !IsDayWeekValid(cboSchedule.SelectedItem.ToString(), System.Convert.ToString(item.SubItems[0].Text), intWeekDays, System.Convert.ToInt16(item.SubItems[2].Tag))))
                                {
                                    MessageBox.Show("Schedule time already exists.", Config.g_cSTRMSGTITLE, 
                                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // In add mode every row is checked. For example, a new Daily 22:00
                            // clashes with a Weekly Mon 22:00, because IsDayWeekValid is false
                            // unless both are Weekly.
                            if ((IsTimeValid(strTimeDate, System.Convert.ToString(item.SubItems[2].Text))
                              && !IsDayWeekValid(cboSchedule.SelectedItem.ToString(), System.Convert.ToString(item.SubItems[0].Text), intWeekDays, System.Convert.ToInt16(item.SubItems[2].Tag))))
                            {
                                MessageBox.Show("Schedule time already exists.", Config.g_cSTRMSGTITLE, 
                                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                    
                    strSType = cboSchedule.SelectedItem.ToString();
                    
                    // Idle time is kept only when the box is ticked. cboType_SelectedIndexChanged
                    // unticks it for every type but Shutdown, so other types store 0.
                    idleShutdownTime = chkIdleShutdown.Checked ? Convert.ToInt32(nmuShutdownIdleTime.Value.ToString()) : 0;
                    if ((btnAddSchedule.Text == "Add &Schedule"))
                    {
                        // The returned id becomes the row Tag. Remove and Update later use it, and
                        // a result of 0 or less adds no row.
                        nLastInsertId = objScheduler.AddSchedule(intGroupId, nSType, nWeekDays, nType, strTimeDate, idleShutdownTime.ToString());
                        if (nLastInsertId > 0)
                        {
                            myItem = lvwSchedules.Items.Add(strSType);
                            myItem.Tag = nLastInsertId;
                            
                            if (cboType.SelectedItem.ToString() == "Shutdown")
                            {
                                if (chkIdleShutdown.Checked)
                                {
                                myItem.SubItems.Add(cboType.SelectedItem.ToString() + " ( if idle for " + idleShutdownTime.ToString() + " mins)");
                                }
                                else
                                {
                                    myItem.SubItems.Add(cboType.SelectedItem.ToString());
                                }
                            }
                            else
                            {
                                myItem.SubItems.Add(cboType.SelectedItem.ToString());
                            }
                            myItem.SubItems.Add(strTimeDate);
                            myItem.SubItems.Add(strDays);
                            myItem.SubItems[2].Tag = intWeekDays;
                            m_lvwColumnSorter.Order = SortOrder.Descending;
                            //Set the ListViewItemSorter property to a new ListViewItemComparer object.
                            lvwSchedules.ListViewItemSorter = m_lvwColumnSorter;
                            this.sortListOnAdd(ref this.lvwSchedules, 0x2);
                            lvwSchedules.ListViewItemSorter = null;
                            myItem.Selected = true;
                            myItem.EnsureVisible();
                            btnEnable.Enabled = true;
                            dtpTime.Value = DateTime.Now;
                            if (lvwSchedules.Items.Count >= intSCHlimit)
                            {
                                lvwSchedules.Columns[3].Width = m_lstNorColnWidth;
                            }
                        }
                    }
                    else
                    {
                        System.Windows.Forms.ListViewItem oLstItem = null;
                        // Updates the focused row, which lvwSchedules_Click loaded into the
                        // editor.
                        nCount = Convert.ToInt32(lvwSchedules.FocusedItem.Tag);
                        idleShutdownTime = chkIdleShutdown.Checked ? Convert.ToInt32(nmuShutdownIdleTime.Value.ToString()) : 0;
                        if (objScheduler.UpdateSchedule(nCount, nSType, nWeekDays, nType, strTimeDate, idleShutdownTime.ToString()))
                        {
                            oLstItem = lvwSchedules.FocusedItem;
                            oLstItem.SubItems[0].Text = strSType;
                            oLstItem.SubItems[1].Text = idleShutdownTime > 0 ? strType + " ( if idle for " + idleShutdownTime.ToString() + " mins)" : strType;
                            oLstItem.SubItems[2].Text = strTimeDate;
                            oLstItem.SubItems[3].Text = strDays;
                            oLstItem.SubItems[2].Tag = intWeekDays;
                            m_lvwColumnSorter.Order = SortOrder.Descending;
                            //Set the ListViewItemSorter property to a new ListViewItemComparer object.
                            lvwSchedules.ListViewItemSorter = m_lvwColumnSorter;
                            this.sortListOnAdd(ref this.lvwSchedules, 0x2);
                            lvwSchedules.ListViewItemSorter = null;
                            oLstItem.EnsureVisible();
                            btnEdit.Text = "&Edit";
                            btnAddSchedule.Text = "Add &Schedule";
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Maximum no. of schedules allowed is 20.", Config.g_cSTRMSGTITLE, 
                      MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                
                if ((lvwSchedules.Items.Count > 6))
                {
                    lvwSchedules.Columns[3].Width = m_lstAdjColnWidth;
                }
                // While the scheduler is still disabled, focus goes to Enable and Apply stays off;
                // otherwise the change is ready to send with Apply.
                if (btnEnable.Enabled && btnEnable.Text == "&Enable Scheduler")
                {
                    this.btnEnable.Focus();
                    btnApply.Enabled = false;
                }
                    else
                    {
                    btnApply.Enabled = true;
                    btnApply.Focus();
                }
                
                ResetCheckBoxes();
            }
            catch (Exception exp)
            {
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 
                    0, true);
                MessageBox.Show(exp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                myItem = null;
                objScheduler = null;
            }
        }
        
		/// <summary>
		/// Edit and Remove need a selection. Losing the selection also leaves edit mode.
		/// </summary>
		private void lvwSchedules_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
                if (this.lvwSchedules.SelectedItems.Count > 0)
                {
                    btnEdit.Enabled = true;
                    btnDelete.Enabled = true;
                }
                else
                {
                    btnEdit.Enabled = false;
                    btnDelete.Enabled = false;
					btnAddSchedule.Text = "Add &Schedule";
					btnEdit.Text = "&Edit";
				}
                
                if (lvwSchedules.Items.Count > 0)
                {
                    btnClear.Enabled = true;
					}
                else
                {    
                    btnClear.Enabled = false;
				}
            }
			catch (Exception exp)
				{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 
                    0, true);
				}
		}
		
		private void btnEdit_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				//When the Edit button is clicked......
				if (btnEdit.Text == "&Edit")
				{
					if (lvwSchedules.SelectedItems.Count == 0)
					{
                        this.lvwSchedules.Focus();
						return;
					}
					// Opens the editor only if it is still closed, so the form and buttons are not
					// shifted a second time.
					if ((btnAdd.Enabled))
					{
						btnAdd_Click(sender, e);
					}
					lvwSchedules_Click(sender, e);
					// These captions are the edit-mode flag: btnAddSchedule_Click updates the
					// focused row instead of adding while the caption is not "Add &Schedule".
					btnAddSchedule.Text = "Update &Schedule";
					btnEdit.Text = "Cancel &Edit";
                    dtpTime.Focus();
				}
					else
					{
                        btnAddSchedule.Text = "Add &Schedule";
                        btnEdit.Text = "&Edit";
                        lvwSchedules.Focus();
					}
				}
			catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 
                    0, true);
			}
		}

		private void lvwSchedules_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try
			{
                // The sorter is attached only for this sort, so rows added later are not re-sorted
                // on insert.
                this.lvwSchedules.ListViewItemSorter = m_lvwColumnSorter;
                this.sortList(sender, e);
				lvwSchedules.ListViewItemSorter = null;
			}
			catch (Exception exp)
			{
                PMAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 
                    0, true);
            }
        }

        private void chkIdleShutdown_CheckStateChanged(object sender, EventArgs e)
        {
            nmuShutdownIdleTime.Enabled = chkIdleShutdown.Checked ? true : false;
        }

        private void nmuShutdownIdleTime_Validating(object sender, CancelEventArgs e)
        {
        }

        private void nmuShutdownIdleTime_ValueChanged(object sender, EventArgs e)
		{
		}
	}
}
