using System;

using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Resources;
using FirebirdSql.Data.FirebirdClient;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;


namespace CalreLix
{
	/// <summary>
	/// Dialog that edits one group's tracking windows. Each row in lvwSchedules holds the type,
	/// start, stop, day names and tracking type, with the weekday mask in Tag. The list is written
	/// to storage on each add or update and again on Apply.
	/// </summary>
	public class frmURLScheduler : System.Windows.Forms.Form
	{
		
#region " Windows Form Designer generated code "
		
		public frmURLScheduler() : base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.Label lblSchedule;
		internal System.Windows.Forms.Label lblTime;
		internal System.Windows.Forms.Label lblGroup;
		internal System.Windows.Forms.Button btnEdit;
		internal System.Windows.Forms.CheckBox chkSat;
		internal System.Windows.Forms.CheckBox chkWed;
		internal System.Windows.Forms.CheckBox chkFri;
		internal System.Windows.Forms.Button btnAddSchedule;
		internal System.Windows.Forms.Button btnApply;
		internal System.Windows.Forms.Button btnClearAll;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.Button btnEnable;
		internal System.Windows.Forms.DateTimePicker dtpStop;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.DateTimePicker dtpStart;
		internal System.Windows.Forms.CheckBox chkTue;
		internal System.Windows.Forms.PictureBox picScheduler;
		internal System.Windows.Forms.Label lblInfo;
		internal System.Windows.Forms.GroupBox grpDaily;
		internal System.Windows.Forms.CheckBox chkSun;
		internal System.Windows.Forms.GroupBox grpWeek;
		internal System.Windows.Forms.CheckBox chkMon;
		internal System.Windows.Forms.CheckBox chkThu;
		internal System.Windows.Forms.GroupBox grpSchedule;
		internal System.Windows.Forms.ColumnHeader clnDays;
		internal System.Windows.Forms.ComboBox cboSchedule;
		internal System.Windows.Forms.GroupBox grpSchedules;
		internal System.Windows.Forms.Button btnClear;
		internal System.Windows.Forms.Button btnDelete;
		internal System.Windows.Forms.Button btnAdd;
		internal ListViewSorter.MyListView lvwSchedules;
		internal System.Windows.Forms.ColumnHeader clnSchedule;
		internal System.Windows.Forms.ColumnHeader clnStartTime;
		internal System.Windows.Forms.ColumnHeader clnStopTime;
		internal System.Windows.Forms.Label lblHeader;
		internal System.Windows.Forms.GroupBox grpAdd;
		internal System.Windows.Forms.Label label2;
		internal System.Windows.Forms.TextBox txtGroupName;
		internal System.Windows.Forms.Label label3;
		private System.Windows.Forms.ColumnHeader clnType;
		private System.Windows.Forms.RadioButton rdbApplication;
		private System.Windows.Forms.RadioButton rdbURL;

		private System.Windows.Forms.RadioButton rdbBoth;

		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmURLScheduler));
			this.lblSchedule = new System.Windows.Forms.Label();
			this.lblTime = new System.Windows.Forms.Label();
			this.lblGroup = new System.Windows.Forms.Label();
			this.btnEdit = new System.Windows.Forms.Button();
			this.chkSat = new System.Windows.Forms.CheckBox();
			this.chkWed = new System.Windows.Forms.CheckBox();
			this.chkFri = new System.Windows.Forms.CheckBox();
			this.btnAddSchedule = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnClearAll = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnEnable = new System.Windows.Forms.Button();
			this.dtpStop = new System.Windows.Forms.DateTimePicker();
			this.btnCancel = new System.Windows.Forms.Button();
			this.Label1 = new System.Windows.Forms.Label();
			this.dtpStart = new System.Windows.Forms.DateTimePicker();
			this.chkTue = new System.Windows.Forms.CheckBox();
			this.lblInfo = new System.Windows.Forms.Label();
			this.grpDaily = new System.Windows.Forms.GroupBox();
			this.chkSun = new System.Windows.Forms.CheckBox();
			this.grpWeek = new System.Windows.Forms.GroupBox();
			this.chkMon = new System.Windows.Forms.CheckBox();
			this.chkThu = new System.Windows.Forms.CheckBox();
			this.grpSchedule = new System.Windows.Forms.GroupBox();
			this.txtGroupName = new System.Windows.Forms.TextBox();
			this.cboSchedule = new System.Windows.Forms.ComboBox();
			this.grpSchedules = new System.Windows.Forms.GroupBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lvwSchedules = new ListViewSorter.MyListView();
			this.clnSchedule = new System.Windows.Forms.ColumnHeader();
			this.clnStartTime = new System.Windows.Forms.ColumnHeader();
			this.clnStopTime = new System.Windows.Forms.ColumnHeader();
			this.clnDays = new System.Windows.Forms.ColumnHeader();
			this.clnType = new System.Windows.Forms.ColumnHeader();
			this.lblHeader = new System.Windows.Forms.Label();
			this.grpAdd = new System.Windows.Forms.GroupBox();
			this.rdbBoth = new System.Windows.Forms.RadioButton();
			this.rdbApplication = new System.Windows.Forms.RadioButton();
			this.rdbURL = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.picScheduler = new System.Windows.Forms.PictureBox();
			this.grpDaily.SuspendLayout();
			this.grpWeek.SuspendLayout();
			this.grpSchedule.SuspendLayout();
			this.grpSchedules.SuspendLayout();
			this.grpAdd.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.picScheduler).BeginInit();
			this.SuspendLayout();
			//
			//lblSchedule
			//
			this.lblSchedule.AutoSize = true;
			this.lblSchedule.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblSchedule.Location = new System.Drawing.Point(7, 64);
			this.lblSchedule.Name = "lblSchedule";
			this.lblSchedule.Size = new System.Drawing.Size(54, 13);
			this.lblSchedule.TabIndex = 4;
			this.lblSchedule.Text = "Schedule:";
			//
			//lblTime
			//
			this.lblTime.AutoSize = true;
			this.lblTime.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTime.Location = new System.Drawing.Point(205, 64);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(60, 13);
			this.lblTime.TabIndex = 6;
			this.lblTime.Text = "Start Time:";
			//
			//lblGroup
			//
			this.lblGroup.AutoSize = true;
			this.lblGroup.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.lblGroup.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblGroup.Location = new System.Drawing.Point(8, 17);
			this.lblGroup.Name = "lblGroup";
			this.lblGroup.Size = new System.Drawing.Size(111, 13);
			this.lblGroup.TabIndex = 0;
			this.lblGroup.Text = "Schedules for Group :";
			//
			//btnEdit
			//
			this.btnEdit.Enabled = false;
			this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnEdit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnEdit.Location = new System.Drawing.Point(569, 164);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(87, 21);
			this.btnEdit.TabIndex = 2;
			this.btnEdit.Text = "&Edit";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			//
			//chkSat
			//
			this.chkSat.AutoSize = true;
			this.chkSat.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkSat.Location = new System.Drawing.Point(469, 53);
			this.chkSat.Name = "chkSat";
			this.chkSat.Size = new System.Drawing.Size(70, 17);
			this.chkSat.TabIndex = 6;
			this.chkSat.Text = "Saturday";
			this.chkSat.UseVisualStyleBackColor = true;
			//
			//chkWed
			//
			this.chkWed.AutoSize = true;
			this.chkWed.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkWed.Location = new System.Drawing.Point(229, 22);
			this.chkWed.Name = "chkWed";
			this.chkWed.Size = new System.Drawing.Size(83, 17);
			this.chkWed.TabIndex = 1;
			this.chkWed.Text = "Wednesday";
			this.chkWed.UseVisualStyleBackColor = true;
			//
			//chkFri
			//
			this.chkFri.AutoSize = true;
			this.chkFri.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkFri.Location = new System.Drawing.Point(469, 22);
			this.chkFri.Name = "chkFri";
			this.chkFri.Size = new System.Drawing.Size(56, 17);
			this.chkFri.TabIndex = 2;
			this.chkFri.Text = "Friday";
			this.chkFri.UseVisualStyleBackColor = true;
			//
			//btnAddSchedule
			//
			this.btnAddSchedule.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddSchedule.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnAddSchedule.Location = new System.Drawing.Point(521, 60);
			this.btnAddSchedule.Name = "btnAddSchedule";
			this.btnAddSchedule.Size = new System.Drawing.Size(135, 21);
			this.btnAddSchedule.TabIndex = 3;
			this.btnAddSchedule.Text = "Add &Schedule";
			this.btnAddSchedule.UseVisualStyleBackColor = true;
			this.btnAddSchedule.Click += new System.EventHandler(this.btnAddSchedule_Click);
			//
			//btnApply
			//
			this.btnApply.Enabled = false;
			this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnApply.Location = new System.Drawing.Point(647, 470);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(124, 21);
			this.btnApply.TabIndex = 6;
			this.btnApply.Text = "A&pply To Clients";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			//
			//btnClearAll
			//
			this.btnClearAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClearAll.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnClearAll.Location = new System.Drawing.Point(662, 60);
			this.btnClearAll.Name = "btnClearAll";
			this.btnClearAll.Size = new System.Drawing.Size(87, 21);
			this.btnClearAll.TabIndex = 4;
			this.btnClearAll.Text = "Reset";
			this.btnClearAll.UseVisualStyleBackColor = true;
			this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
			//
			//btnOK
			//
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(459, 470);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(87, 21);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			//
			//btnEnable
			//
			this.btnEnable.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnEnable.Location = new System.Drawing.Point(309, 470);
			this.btnEnable.Name = "btnEnable";
			this.btnEnable.Size = new System.Drawing.Size(143, 21);
			this.btnEnable.TabIndex = 3;
			this.btnEnable.Text = "&Enable Scheduler";
			this.btnEnable.UseVisualStyleBackColor = true;
			this.btnEnable.Click += new System.EventHandler(this.btnEnable_Click);
			//
			//dtpStop
			//
			this.dtpStop.CustomFormat = "";
			this.dtpStop.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpStop.Location = new System.Drawing.Point(428, 60);
			this.dtpStop.Name = "dtpStop";
			this.dtpStop.ShowUpDown = true;
			this.dtpStop.Size = new System.Drawing.Size(87, 21);
			this.dtpStop.TabIndex = 2;
			//
			//btnCancel
			//
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(553, 470);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(87, 21);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			//Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label1.Location = new System.Drawing.Point(364, 64);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(58, 13);
			this.Label1.TabIndex = 34;
			this.Label1.Text = "Stop Time:";
			//
			//dtpStart
			//
			this.dtpStart.CustomFormat = "";
			this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpStart.Location = new System.Drawing.Point(271, 61);
			this.dtpStart.Name = "dtpStart";
			this.dtpStart.ShowUpDown = true;
			this.dtpStart.Size = new System.Drawing.Size(87, 21);
			this.dtpStart.TabIndex = 1;
			//
			//chkTue
			//
			this.chkTue.AutoSize = true;
			this.chkTue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkTue.Location = new System.Drawing.Point(21, 53);
			this.chkTue.Name = "chkTue";
			this.chkTue.Size = new System.Drawing.Size(67, 17);
			this.chkTue.TabIndex = 4;
			this.chkTue.Text = "Tuesday";
			this.chkTue.UseVisualStyleBackColor = true;
			//
			//lblInfo
			//
			this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.lblInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblInfo.Location = new System.Drawing.Point(24, 29);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(631, 43);
			this.lblInfo.TabIndex = 1;
			this.lblInfo.Text = "For Daily schedule please select Schedule, Start Time, Stop Time and press the button \"Add Schedule\". For Weekly schedules select the weekdays also.";
			//
			//grpDaily
			//
			this.grpDaily.Controls.Add(this.lblInfo);
			this.grpDaily.ForeColor = System.Drawing.SystemColors.Highlight;
			this.grpDaily.Location = new System.Drawing.Point(12, 380);
			this.grpDaily.Name = "grpDaily";
			this.grpDaily.Size = new System.Drawing.Size(760, 83);
			this.grpDaily.TabIndex = 2;
			this.grpDaily.TabStop = false;
			this.grpDaily.Text = "Daily";
			//
			//chkSun
			//
			this.chkSun.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.chkSun.AutoSize = true;
			this.chkSun.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkSun.Location = new System.Drawing.Point(668, 22);
			this.chkSun.Name = "chkSun";
			this.chkSun.Size = new System.Drawing.Size(62, 17);
			this.chkSun.TabIndex = 3;
			this.chkSun.Text = "Sunday";
			this.chkSun.UseVisualStyleBackColor = true;
			//
			//grpWeek
			//
			this.grpWeek.Controls.Add(this.chkSun);
			this.grpWeek.Controls.Add(this.chkMon);
			this.grpWeek.Controls.Add(this.chkThu);
			this.grpWeek.Controls.Add(this.chkTue);
			this.grpWeek.Controls.Add(this.chkSat);
			this.grpWeek.Controls.Add(this.chkWed);
			this.grpWeek.Controls.Add(this.chkFri);
			this.grpWeek.ForeColor = System.Drawing.Color.RoyalBlue;
			this.grpWeek.Location = new System.Drawing.Point(12, 380);
			this.grpWeek.Name = "grpWeek";
			this.grpWeek.Size = new System.Drawing.Size(760, 83);
			this.grpWeek.TabIndex = 35;
			this.grpWeek.TabStop = false;
			this.grpWeek.Text = "Select Week Days";
			//
			//chkMon
			//
			this.chkMon.AutoSize = true;
			this.chkMon.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkMon.Location = new System.Drawing.Point(21, 22);
			this.chkMon.Name = "chkMon";
			this.chkMon.Size = new System.Drawing.Size(64, 17);
			this.chkMon.TabIndex = 0;
			this.chkMon.Text = "Monday";
			this.chkMon.UseVisualStyleBackColor = true;
			//
			//chkThu
			//
			this.chkThu.AutoSize = true;
			this.chkThu.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkThu.Location = new System.Drawing.Point(229, 53);
			this.chkThu.Name = "chkThu";
			this.chkThu.Size = new System.Drawing.Size(71, 17);
			this.chkThu.TabIndex = 5;
			this.chkThu.Text = "Thursday";
			this.chkThu.UseVisualStyleBackColor = true;
			//
			//grpSchedule
			//
			this.grpSchedule.Controls.Add(this.txtGroupName);
			this.grpSchedule.Controls.Add(this.lblGroup);
			this.grpSchedule.Location = new System.Drawing.Point(11, 47);
			this.grpSchedule.Name = "grpSchedule";
			this.grpSchedule.Size = new System.Drawing.Size(760, 37);
			this.grpSchedule.TabIndex = 41;
			this.grpSchedule.TabStop = false;
			//
			//txtGroupName
			//
			this.txtGroupName.BackColor = System.Drawing.Color.White;
			this.txtGroupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
			this.txtGroupName.Location = new System.Drawing.Point(125, 17);
			this.txtGroupName.Name = "txtGroupName";
			this.txtGroupName.ReadOnly = true;
			this.txtGroupName.Size = new System.Drawing.Size(450, 14);
			this.txtGroupName.TabIndex = 1;
			this.txtGroupName.TabStop = false;
			//
			//cboSchedule
			//
			this.cboSchedule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSchedule.FormattingEnabled = true;
			this.cboSchedule.Items.AddRange(new object[] {
				"Daily",
				"Weekly"
			});
			this.cboSchedule.Location = new System.Drawing.Point(91, 61);
			this.cboSchedule.Name = "cboSchedule";
			this.cboSchedule.Size = new System.Drawing.Size(109, 21);
			this.cboSchedule.TabIndex = 0;
			this.cboSchedule.SelectedIndexChanged += new System.EventHandler(this.cboSchedule_SelectedIndexChanged);
			//
			//grpSchedules
			//
			this.grpSchedules.Controls.Add(this.btnEdit);
			this.grpSchedules.Controls.Add(this.btnClear);
			this.grpSchedules.Controls.Add(this.btnDelete);
			this.grpSchedules.Controls.Add(this.btnAdd);
			this.grpSchedules.Controls.Add(this.lvwSchedules);
			this.grpSchedules.Location = new System.Drawing.Point(11, 84);
			this.grpSchedules.Name = "grpSchedules";
			this.grpSchedules.Size = new System.Drawing.Size(760, 195);
			this.grpSchedules.TabIndex = 0;
			this.grpSchedules.TabStop = false;
			//
			//btnClear
			//
			this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClear.Location = new System.Drawing.Point(664, 164);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(87, 21);
			this.btnClear.TabIndex = 3;
			this.btnClear.Text = "&Clear";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			//
			//btnDelete
			//
			this.btnDelete.Enabled = false;
			this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDelete.Location = new System.Drawing.Point(474, 164);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(87, 21);
			this.btnDelete.TabIndex = 1;
			this.btnDelete.Text = "&Remove";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			//
			//btnAdd
			//
			this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAdd.Location = new System.Drawing.Point(379, 164);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(87, 21);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "&Add";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			//
			//lvwSchedules
			//
			this.lvwSchedules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.clnSchedule,
				this.clnStartTime,
				this.clnStopTime,
				this.clnDays,
				this.clnType
			});
			this.lvwSchedules.FullRowSelect = true;
			this.lvwSchedules.GridLines = true;
			this.lvwSchedules.HideSelection = false;
			this.lvwSchedules.Location = new System.Drawing.Point(8, 15);
			this.lvwSchedules.Name = "lvwSchedules";
			this.lvwSchedules.Size = new System.Drawing.Size(744, 140);
			this.lvwSchedules.TabIndex = 55;
			this.lvwSchedules.TabStop = false;
			this.lvwSchedules.UseCompatibleStateImageBehavior = false;
			this.lvwSchedules.View = System.Windows.Forms.View.Details;
			this.lvwSchedules.SelectedIndexChanged += new System.EventHandler(this.lvwSchedules_SelectedIndexChanged);
			this.lvwSchedules.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwSchedules_ColumnClick);
			//
			//clnSchedule
			//
			this.clnSchedule.Text = "Schedule";
			this.clnSchedule.Width = 180;
			//
			//clnStartTime
			//
			this.clnStartTime.Text = "Start Time";
			this.clnStartTime.Width = 130;
			//
			//clnStopTime
			//
			this.clnStopTime.Text = "Stop Time";
			this.clnStopTime.Width = 130;
			//
			//clnDays
			//
			this.clnDays.Text = "Days";
			this.clnDays.Width = 170;
			//
			//clnType
			//
			this.clnType.Text = "Tracking Type";
			this.clnType.Width = 130;
			//
			//lblHeader
			//
			this.lblHeader.AutoSize = true;
			this.lblHeader.ForeColor = System.Drawing.SystemColors.Highlight;
			this.lblHeader.Location = new System.Drawing.Point(49, 29);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(221, 13);
			this.lblHeader.TabIndex = 40;
			this.lblHeader.Text = "Schedules for tracking URLs and Applications";
			//
			//grpAdd
			//
			this.grpAdd.Controls.Add(this.rdbBoth);
			this.grpAdd.Controls.Add(this.rdbApplication);
			this.grpAdd.Controls.Add(this.rdbURL);
			this.grpAdd.Controls.Add(this.label3);
			this.grpAdd.Controls.Add(this.btnClearAll);
			this.grpAdd.Controls.Add(this.dtpStop);
			this.grpAdd.Controls.Add(this.Label1);
			this.grpAdd.Controls.Add(this.lblSchedule);
			this.grpAdd.Controls.Add(this.btnAddSchedule);
			this.grpAdd.Controls.Add(this.dtpStart);
			this.grpAdd.Controls.Add(this.lblTime);
			this.grpAdd.Controls.Add(this.cboSchedule);
			this.grpAdd.ForeColor = System.Drawing.SystemColors.Highlight;
			this.grpAdd.Location = new System.Drawing.Point(12, 285);
			this.grpAdd.Name = "grpAdd";
			this.grpAdd.Size = new System.Drawing.Size(760, 89);
			this.grpAdd.TabIndex = 1;
			this.grpAdd.TabStop = false;
			this.grpAdd.Text = "Add Schedule";
			//
			//rdbBoth
			//
			this.rdbBoth.AutoSize = true;
			this.rdbBoth.ForeColor = System.Drawing.SystemColors.WindowText;
			this.rdbBoth.Location = new System.Drawing.Point(94, 25);
			this.rdbBoth.Name = "rdbBoth";
			this.rdbBoth.Size = new System.Drawing.Size(47, 17);
			this.rdbBoth.TabIndex = 38;
			this.rdbBoth.TabStop = true;
			this.rdbBoth.Text = "Both";
			this.rdbBoth.UseVisualStyleBackColor = true;
			this.rdbBoth.CheckedChanged += new System.EventHandler(this.rdbBoth_CheckedChanged);
			//
			//rdbApplication
			//
			this.rdbApplication.AutoSize = true;
			this.rdbApplication.ForeColor = System.Drawing.SystemColors.WindowText;
			this.rdbApplication.Location = new System.Drawing.Point(271, 25);
			this.rdbApplication.Name = "rdbApplication";
			this.rdbApplication.Size = new System.Drawing.Size(82, 17);
			this.rdbApplication.TabIndex = 37;
			this.rdbApplication.TabStop = true;
			this.rdbApplication.Text = "Applications";
			this.rdbApplication.UseVisualStyleBackColor = true;
			this.rdbApplication.CheckedChanged += new System.EventHandler(this.rdbApplication_CheckedChanged);
			//
			//rdbURL
			//
			this.rdbURL.AutoSize = true;
			this.rdbURL.ForeColor = System.Drawing.SystemColors.WindowText;
			this.rdbURL.Location = new System.Drawing.Point(178, 25);
			this.rdbURL.Name = "rdbURL";
			this.rdbURL.Size = new System.Drawing.Size(49, 17);
			this.rdbURL.TabIndex = 36;
			this.rdbURL.TabStop = true;
			this.rdbURL.Text = "URLs";
			this.rdbURL.UseVisualStyleBackColor = true;
			this.rdbURL.CheckedChanged += new System.EventHandler(this.rdbURL_CheckedChanged);
			//
			//label3
			//
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.label3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.label3.Location = new System.Drawing.Point(7, 27);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 13);
			this.label3.TabIndex = 35;
			this.label3.Text = "Tracking Type :";
			//
			//label2
			//
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.label2.ForeColor = System.Drawing.Color.Green;
			this.label2.Location = new System.Drawing.Point(50, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(180, 21);
			this.label2.TabIndex = 45;
			this.label2.Text = "Tracking Scheduler";
			//
			//picScheduler
			//
			this.picScheduler.Image = (System.Drawing.Image)CalreLix.Properties.Resources.URLTrackSCH3;
			this.picScheduler.Location = new System.Drawing.Point(11, 9);
			this.picScheduler.Name = "picScheduler";
			this.picScheduler.Size = new System.Drawing.Size(32, 32);
			this.picScheduler.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picScheduler.TabIndex = 42;
			this.picScheduler.TabStop = false;
			//
			//frmURLScheduler
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(778, 498);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnEnable);
			this.Controls.Add(this.grpDaily);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.picScheduler);
			this.Controls.Add(this.grpWeek);
			this.Controls.Add(this.grpSchedule);
			this.Controls.Add(this.grpSchedules);
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.grpAdd);
			this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmURLScheduler";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tracking Scheduler";
			this.Load += new System.EventHandler(this.frmURLScheduler_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmURLScheduler_KeyDown);
			this.grpDaily.ResumeLayout(false);
			this.grpWeek.ResumeLayout(false);
			this.grpWeek.PerformLayout();
			this.grpSchedule.ResumeLayout(false);
			this.grpSchedule.PerformLayout();
			this.grpSchedules.ResumeLayout(false);
			this.grpAdd.ResumeLayout(false);
			this.grpAdd.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.picScheduler).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
#endregion


#region "Local Data Members"
		/// <summary>
		/// Read from BRAddin.intConsoleGroupId when the form is constructed, so the group current
		/// at that moment is the one loaded and saved.
		/// </summary>
		public int m_intGroupId = BRAddin.intConsoleGroupId;
		bool m_blnIsUpdate;
		ListViewItem m_itmEdited;
		private ListViewColumnSorter m_lvwColumnSorter;
		private const int SCH_DAYS_DEFAULT = 284;
		private const int SCH_DAYS_RESIZE = 267;
		int intLimit = 7;
		int intColumnWidthLimit = 267;
		int intColumnWidthLimitResize = 284;
		int intTrackingType;
		#endregion

		#region "Form Events"
		/// <summary>
		/// The list is filled before the button states are set, and supressForm runs last so the
		/// form opens collapsed.
		/// </summary>
		private void frmURLScheduler_Load(System.Object sender, System.EventArgs e)
		{
			try
			{
				m_lvwColumnSorter = new ListViewColumnSorter();
				//to override UI due the region
				func.getCultureInfo();

				txtGroupName.Text = BRAddin.strConsoleObjectName;
				rdbBoth.Checked = true;

				FillSchedules();

				if (lvwSchedules.Items.Count <= 0)
				{
					btnDelete.Enabled = false;
					btnEdit.Enabled = false;
					btnClear.Enabled = false;
					btnEnable.Enabled = false;
				}
				else
				{
					btnEnable.Enabled = true;
				}
				setEnableButton();

				dtpStart.CustomFormat = Config.g_strCustomHourFormat;
				dtpStart.Value = func.getCurDate();
                dtpStart.Text = Strings.Format(func.getCurDate(), Config.g_strCustomHourFormat);

				dtpStop.CustomFormat = Config.g_strCustomHourFormat;
				dtpStop.Value = func.getCurDate();
                dtpStop.Text = Strings.Format(func.getCurDate(), Config.g_strCustomHourFormat);

				cboSchedule.SelectedIndex = 0;
				btnApply.Enabled = false;

				supressForm();
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		//To check Scheduler Enable/Disable and Do buttons operation 
		private void setEnableButton()
		{
			int intEnableVal = 0;
			clsURLScheduler clsScheduler = null;

			try
			{
				//to override UI due the region
				func.getCultureInfo();

				clsScheduler = new clsURLScheduler();

				// 0 means disabled and 1 means enabled; any other value leaves the button as it
				// is. With an empty list the button is disabled and offers Enable, whatever is
				// stored.
				intEnableVal = clsScheduler.GetScheduler(m_intGroupId, 0);
				if (intEnableVal == 0)
				{
					if (lvwSchedules.Items.Count == 0)
					{
						btnEnable.Enabled = false;
						btnEnable.Text = "&Enable Scheduler";
					}
					else
					{
						btnEnable.Enabled = true;
						btnEnable.Text = "&Enable Scheduler";
					}
				}
				else if (intEnableVal == 1)
				{
					btnEnable.Text = "&Disable Scheduler";
					if (lvwSchedules.Items.Count == 0)
					{
						btnEnable.Enabled = false;
						btnEnable.Text = "&Enable Scheduler";
					}
					else
					{
						btnEnable.Enabled = true;
					}
				}
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				clsScheduler = null;
			}
		}


		private void frmURLScheduler_KeyDown(System.Object eventSender, System.Windows.Forms.KeyEventArgs eventArgs)
		{
			try
			{
				// KeyPreview is set on the form, so Escape arrives here even when a child control
				// has focus.
				if (eventArgs.KeyCode == System.Windows.Forms.Keys.Escape)
				{
					btnCancel.PerformClick();
				}
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void btnOK_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// btnApply_Click always leaves Apply disabled, so after applying the second test
				// holds and the dialog closes.
				if (btnApply.Enabled == true)
				{
					btnApply_Click(sender, e);
				}
				if (btnApply.Enabled == false)
				{
					Close();
				}
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// grpDaily and grpWeek share one location, so only the group for the chosen schedule type
		/// is shown.
		/// </summary>
		private void cboSchedule_SelectedIndexChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				if (cboSchedule.SelectedIndex == 0)
				{ 
					// daily
					grpDaily.Enabled = true;
					grpDaily.Show();
					grpWeek.Enabled = false;
					grpWeek.Hide();
				}
				else if (cboSchedule.SelectedIndex == 1)
				{ 
					// weekly
					grpDaily.Enabled = false;
					grpDaily.Hide();
					grpWeek.Enabled = true;
					grpWeek.Show();
				}
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void btnAdd_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				ExpandForm();
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void btnCancel_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				DialogResult a;
				if (btnApply.Enabled == true)
				{
					// Asks only while changes have not been sent with Apply. No keeps the dialog
					// open.
					a = MessageBox.Show("Are you sure you want to quit without applying the changes?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (a == System.Windows.Forms.DialogResult.Yes)
					{
						DialogResult = System.Windows.Forms.DialogResult.Cancel;
						Close();
					}
				}
				else
				{
					DialogResult = System.Windows.Forms.DialogResult.Cancel;
					Close();
				}
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}
		private void btnClear_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				MsgBoxResult result = default(MsgBoxResult);
				if (lvwSchedules.Items.Count > 0)
				{
					result = Interaction.MsgBox("Are you sure you want to clear all the schedule(s)?", MsgBoxStyle.Question | MsgBoxStyle.YesNo, Config.g_cSTRMSGTITLE);
					if (result == Microsoft.VisualBasic.MsgBoxResult.Yes)
					{
						lvwSchedules.Items.Clear();
						btnDelete.Enabled = false;
						btnEdit.Enabled = false;
						btnClear.Enabled = false;
						btnApply.Enabled = true;
						setEnableButton();
					}
				}
				// The Days column is 267 wide with 7 or more rows and 284 otherwise. These are the
				// same values as SCH_DAYS_RESIZE and SCH_DAYS_DEFAULT.
				if (lvwSchedules.Items.Count >= intLimit)
				{
					lvwSchedules.Columns[3].Width = intColumnWidthLimit;
				}
				else
				{
					lvwSchedules.Columns[3].Width = intColumnWidthLimitResize;
				}

			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				btnAddSchedule.Text = "Add &Schedule";
				btnEdit.Text = "&Edit";
				lvwSchedules.Focus();
			}
		}

		/// <summary>
		/// Writes the list to storage again, turns the scheduler off when no rows remain, and then
		/// sends the group notice to the console.
		/// </summary>
		private void btnApply_Click(System.Object sender, System.EventArgs e)
		{
			string strMessage = null;
			clsURLScheduler clsScheduler = null;

			try
			{
				clsScheduler = new clsURLScheduler();

				ApplyScheduler();
				if (lvwSchedules.Items.Count == 0)
				{
					clsScheduler.UpdateEnableSchedule(0, m_intGroupId);
				}
				// Fields are separated by Config.g_Chr, and the group id follows the two fixed
				// tokens.
				strMessage = Config.g_Chr + "GALTEREN" + Config.g_Chr + "TSH" + Config.g_Chr + Convert.ToString(m_intGroupId) + Config.g_Chr + "0" + Config.g_Chr;
				BRAddin.SendMessageToConsole(strMessage);
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				clsScheduler = null;
				
				// Disabled in finally even when the apply failed. btnOK_Click relies on this to
				// close after a single attempt.
				btnApply.Enabled = false;
				btnOK.Focus();
			}
		}

		private void btnEdit_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				if (lvwSchedules.SelectedItems.Count > 0)
				{
					ExpandForm();
					if (grpAdd.Enabled == true)
					{
						if (lvwSchedules.SelectedItems.Count > 0)
						{
							// ExpandForm copies the selection into the fields only when it opens
							// the area. This repeats the copy for an area that is already open and
							// records the row to update.
							m_itmEdited = lvwSchedules.SelectedItems[0];
							cboSchedule.SelectedItem = m_itmEdited.Text;
							dtpStart.Text = m_itmEdited.SubItems[1].Text;
							dtpStop.Text = m_itmEdited.SubItems[2].Text;
							if (m_itmEdited.Text == "Weekly")
							{
								CheckWeekdays(Convert.ToInt32(m_itmEdited.Tag));
							}
							if (m_itmEdited.SubItems[4].Text.Trim() == "Both")
							{
								rdbBoth.Checked = true;
							}
							else if (m_itmEdited.SubItems[4].Text.Trim() == "URLs")
							{
								rdbURL.Checked = true;
							}
							else if (m_itmEdited.SubItems[4].Text.Trim() == "Applications")
							{
								rdbApplication.Checked = true;
							}
						}
                        // The caption change also turns on the self-overlap skip in
                        // btnAddSchedule_Click, which is keyed on the caption text.
                        m_blnIsUpdate = true;
						btnAddSchedule.Text = "Update &Schedule";
					}
				}
				else
				{
					MessageBox.Show("Please select a schedule to edit.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void btnDelete_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				if (lvwSchedules.SelectedItems.Count <= 0)
				{
					MessageBox.Show("Please select a schedule to delete.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				DialogResult a = MessageBox.Show("Are you sure you want to delete the selected schedule(s)?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (a == System.Windows.Forms.DialogResult.Yes)
				{
					foreach (ListViewItem item in lvwSchedules.SelectedItems)
					{
						lvwSchedules.Items.Remove(item);
					}
					// Reset leaves update mode, so m_itmEdited does not keep pointing at a removed
					// row.
					Reset();

					if (lvwSchedules.Items.Count <= 0)
					{
						btnDelete.Enabled = false;
						btnEdit.Enabled = false;
						btnClear.Enabled = false;
						btnEnable.Enabled = false;
					}
					else
					{
						btnEnable.Enabled = true;
					}
					btnApply.Enabled = true;
					setEnableButton();
				}
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}


		private void btnEnable_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			short intEnableVal = 0;
			clsURLScheduler clsScheduler = null;
			try
			{
				clsScheduler = new clsURLScheduler();
				// The caption holds the current state, so this test must match the designer text
				// including the & mnemonic. Yes writes the flag to storage at once, and Apply only
				// notifies the clients.
				if (btnEnable.Text == "&Enable Scheduler")
				{
					intEnableVal = 1;
					DialogResult enableRslt = MessageBox.Show("Are you sure you want to enable Tracking Scheduler?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (enableRslt == System.Windows.Forms.DialogResult.Yes)
					{
						clsScheduler.UpdateEnableSchedule(intEnableVal, m_intGroupId);
					}
					else
					{
						// The finally block still runs on this return, so Apply is enabled here
						// too.
						return;
					}
					btnEnable.Text = "&Disable Scheduler";
				}
				else
				{
					intEnableVal = 0;
					DialogResult disableRslt = MessageBox.Show("Are you sure you want to disable Tracking Scheduler?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (disableRslt == System.Windows.Forms.DialogResult.Yes)
					{
						clsScheduler.UpdateEnableSchedule(intEnableVal, m_intGroupId);
					}
					else
					{
						return;
					}
					btnEnable.Text = "&Enable Scheduler";
				}

			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				clsScheduler = null;

				btnApply.Enabled = true;
				btnApply.Focus();
			}
		}

		private void btnClearAll_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				Reset();
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void btnAddSchedule_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			string strStart = null;
			string strStop = null;
			string strScheduleType = null;
			string strTrackingType = "";
			short intWeekDayNo = 0;
			ListViewItem B_newItem = null;
			string strWeekDays = null;
			try
			{
				// Set before any formatting or parsing below, so the strings written to the list
				// and the ones IsTimeValid reads back use one culture.
				Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;

				// At most 20 rows. The check runs before any other validation, so an update is
				// also refused while the list is full.
				if (lvwSchedules.Items.Count < 20)
				{
					// Both pickers are formatted to the hour format and parsed back. This drops
					// the date part, so only time of day is compared. Stop must be strictly later,
					// so equal times and windows that cross midnight are refused.
					if (DateTime.Compare(Convert.ToDateTime(Strings.Format(dtpStop.Value, Config.g_strCustomHourFormat)), Convert.ToDateTime(Strings.Format(dtpStart.Value, Config.g_strCustomHourFormat))) <= 0)
					{
						MessageBox.Show("Stop Time should be greater than Start Time.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}

					if (cboSchedule.SelectedItem.ToString() == "Daily")
					{
						intWeekDayNo = 0;
					}
					else if (cboSchedule.SelectedItem.ToString() == "Weekly")
					{
						intWeekDayNo = GetWeekDaysNo();
						if (intWeekDayNo == 0)
						{
							MessageBox.Show("Please select weekdays.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
						strWeekDays = getWeekDays(intWeekDayNo);
					}

					//to override UI due the region
					strStart = Strings.Format(dtpStart.Value, Config.g_strCustomHourFormat);
					strStop = Strings.Format(dtpStop.Value, Config.g_strCustomHourFormat);
					strScheduleType = cboSchedule.SelectedItem.ToString();
					// A candidate is refused when, for some row, the times overlap and the days
					// are not shown to differ. While the caption is not "Add &Schedule", the
					// selected row is skipped, so an edited entry is not compared with its own old
					// values.
					foreach (ListViewItem item in lvwSchedules.Items)
					{
						if (btnAddSchedule.Text != "Add &Schedule")
						{
                            if (!(item.Selected || IsTimeValid(strStart, strStop, item.SubItems[1].Text, item.SubItems[2].Text) || IsDayWeekMonthValid(strScheduleType, Convert.ToString(item.SubItems[0].Text), intWeekDayNo, Convert.ToInt16(item.Tag))) && btnAddSchedule.Text != "Update Schedule")
							{
								MessageBox.Show("The Schedule time already exists, it overlaps with an existing schedule.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return;
							}
						}
						else
						{
							if (!(IsTimeValid(strStart, strStop, item.SubItems[1].Text, item.SubItems[2].Text) || IsDayWeekMonthValid(strScheduleType, Convert.ToString(item.SubItems[0].Text), intWeekDayNo, Convert.ToInt16(item.Tag))) && btnAddSchedule.Text != "Update Schedule")
							{
								MessageBox.Show("The Schedule time already exists, it overlaps with an existing schedule.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return;
							}
						}
					}
					if (rdbBoth.Checked)
					{
						strTrackingType = rdbBoth.Text;
					}
					else if (rdbURL.Checked)
					{
						strTrackingType = rdbURL.Text ;
					}
					else if (rdbApplication.Checked)
					{
						strTrackingType = rdbApplication.Text;
					}
					// A new row is appended unless an update is in progress. With m_blnIsUpdate
					// set but m_itmEdited null, nothing is added or changed.
					if (m_blnIsUpdate == false)
					{
						B_newItem = lvwSchedules.Items.Add(strScheduleType);
						B_newItem.Tag = intWeekDayNo;
						B_newItem.SubItems.Add(strStart);
						B_newItem.SubItems.Add(strStop);
						B_newItem.SubItems.Add(strWeekDays);
						B_newItem.SubItems.Add(strTrackingType);

						// sortListOnAdd flips the order when column 1 is already the sort column.
						// Setting Descending first therefore makes every call end in Ascending by
						// start time. The sorter is detached afterwards, so later additions do not
						// re-sort the list.
						m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
						lvwSchedules.ListViewItemSorter = m_lvwColumnSorter;
						sortListOnAdd(ref lvwSchedules, 1);
						lvwSchedules.ListViewItemSorter = null;

						B_newItem.Selected = true;
						B_newItem.EnsureVisible();
					}
					else
					{
						if (m_itmEdited != null)
						{
							m_itmEdited.Text = strScheduleType;
							m_itmEdited.Tag = intWeekDayNo;
							m_itmEdited.SubItems[1].Text = strStart;
							m_itmEdited.SubItems[2].Text = strStop;
							m_itmEdited.SubItems[3].Text = strWeekDays;
							m_itmEdited.SubItems[4].Text = strTrackingType;
							m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
							lvwSchedules.ListViewItemSorter = m_lvwColumnSorter;
							sortListOnAdd(ref lvwSchedules, 1);
							lvwSchedules.ListViewItemSorter = null;

							m_itmEdited.Selected = true;
							m_itmEdited.EnsureVisible();
						}
					}
					// Each add or update writes the whole list to storage at once. Apply later
					// writes it again and notifies the clients.
					ApplyScheduler();
					if (lvwSchedules.Items.Count > 0)
					{
						btnDelete.Enabled = true;
						btnEdit.Enabled = true;
						btnClear.Enabled = true;
					}
					Reset();
					btnEnable.Enabled = true;

					if (btnEnable.Enabled == true && btnEnable.Text == "&Enable Scheduler") //avoid hit the apply button when we come to here from edit.
					{
						btnEnable.Focus();
					}
					else
					{
						btnApply.Enabled = true;
						btnApply.Focus();
					}
				}
				else
				{
					MessageBox.Show("Maximum no. of schedules allowed is 20.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				BRAddin.SendLogToConsole("UTY: URL scheduler form is accessed and scheules are added.", 1, true);
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				B_newItem = null;
			}
		}

		/// <summary>
		/// Returns true when the two windows do not overlap. Touching ends count as overlap: a new
		/// 09:00-10:00 window against an existing 10:00-11:00 row matches dStop == LstStartTime, so
		/// this returns false. The three tests catch a start inside the existing window, a stop
		/// inside it, and a window that covers it. Here &amp; binds tighter than |, and neither
		/// operator short-circuits, so every comparison runs.
		/// </summary>
		private bool IsTimeValid(string S_strStart, string S_strStop, string sListStartTime, string sListEndTime)
		{
			bool IsTimeValidRet = false;
			try
			{
				// Parsing uses the same culture that formatted the strings. Without it
				// Convert.ToDateTime may read the hour text differently.
				Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				DateTime dStart, LstStartTime, dStop, LstEndTime;
				dStart = Convert.ToDateTime(S_strStart);
				LstStartTime = Convert.ToDateTime(sListStartTime);
				dStop = Convert.ToDateTime(S_strStop);
				LstEndTime = Convert.ToDateTime(sListEndTime);

				if (dStart >= LstStartTime & dStart <= LstEndTime | (dStop >= LstStartTime & dStop <= LstEndTime) | (dStart < LstStartTime & dStop > LstEndTime))
				{
					IsTimeValidRet = false;
				}
				else
				{
					IsTimeValidRet = true;
				}
			}
			catch (Exception ex)
			{
				IsTimeValidRet = false;
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				// Parse failures are logged and rethrown. The add handler's catch then shows them
				// to the user, and nothing is added.
				throw ex;
			}
			return IsTimeValidRet;
		}
		/// <summary>
		/// Returns true only when the existing row is Weekly or Monthly and the two day masks share
		/// no bit. Example: Mon+Wed is 2|8 = 10 and an existing Tue row is 4, so 10 &amp; 4 = 0 and
		/// the result is true. An existing Daily row always gives false, which leaves the time test
		/// to decide.
		/// </summary>
		public bool IsDayWeekMonthValid(string sScheduleType, string sListScheduleType, int nMonthDayWeek, int nListMonthDayWeek)
		{
			try
			{
				if (sListScheduleType == "Weekly" | sListScheduleType == "Monthly")
				{
					if ((nMonthDayWeek & nListMonthDayWeek) == 0)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
		}

		/// <summary>
		/// Chooses the column and direction on m_lvwColumnSorter, then sorts. The caller must
		/// attach m_lvwColumnSorter as ListViewItemSorter first, because Sort uses whatever sorter
		/// the control holds.
		/// </summary>
		private void sortListOnAdd(ref ListViewSorter.MyListView ListVw, int intColumn)
		{
			ListView ListViewControl = ListVw;
			//.Net control

			try
			{
				if (intColumn == m_lvwColumnSorter.SortColumn)
				{
					// Reverse the current sort direction for this column.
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
					// Set the column number that is to be sorted; default to ascending.
					m_lvwColumnSorter.SortColumn = intColumn;
					m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
				}



				// Perform the sort with these new sort options.
				ListViewControl.Sort();

			}
			catch (Exception ex)
			{
				//General Error Logging
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}
		/// <summary>
		/// Clicking the same column again toggles the direction; a new column is sorted ascending.
		/// </summary>
		private void sortList(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{	
			System.Windows.Forms.ListView ListViewControl = (System.Windows.Forms.ListView)sender;

			try
			{
				if (e.Column == m_lvwColumnSorter.SortColumn)
				{
					// Reverse the current sort direction for this column.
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
					// Set the column number that is to be sorted; default to ascending.
					m_lvwColumnSorter.SortColumn = e.Column;
					m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
				}
				// Perform the sort with these new sort options.
				ListViewControl.Sort();
			}
			catch (Exception ex)
			{
				//General Error Logging
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ResetCheckBoxes()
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
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Runs only while the add area is hidden, so repeated Add or Edit clicks do not grow the
		/// form twice. The height grows in 5-pixel steps and then snaps to the exact target,
		/// because the last step can overshoot it.
		/// </summary>
		private void ExpandForm()
		{
			ListViewItem item = null;

			try
			{
				if (!grpAdd.Visible)
				{
					int maxHeight;

					//to expand the current form to appropriate height
					maxHeight = Height + grpAdd.Height + grpDaily.Height;
					do
					{
						Height += 5;
					} while (Height < maxHeight);
					Height = maxHeight;

					//to change the position of buttons
					btnApply.Top = grpAdd.Top + grpAdd.Height + grpDaily.Height + 12;
					btnOK.Top = grpAdd.Top + grpAdd.Height + grpDaily.Height + 12;
					btnEnable.Top = grpAdd.Top + grpAdd.Height + grpDaily.Height + 12;
					btnCancel.Top = grpAdd.Top + grpAdd.Height + grpDaily.Height + 12;

					btnAdd.Enabled = false;

					grpAdd.Enabled = true;
					grpDaily.Enabled = true;
					grpWeek.Enabled = false;

					grpAdd.Visible = true;
					grpDaily.Visible = true;
					grpWeek.Visible = true;
					dtpStart.CustomFormat = Config.g_strCustomHourFormat;
					dtpStop.CustomFormat = Config.g_strCustomHourFormat;
					dtpStart.Value = func.getCurDate();
					dtpStop.Value = func.getCurDate();
                    dtpStart.Text = Strings.Format(func.getCurDate(), Config.g_strCustomHourFormat);
                    dtpStop.Text = Strings.Format(func.getCurDate(), Config.g_strCustomHourFormat);

					if (lvwSchedules.SelectedItems.Count > 0)
					{
						item = lvwSchedules.SelectedItems[0];
						cboSchedule.SelectedItem = item.Text;
						dtpStart.Text = item.SubItems[1].Text;
						dtpStop.Text = item.SubItems[2].Text;
						if (item.Text == "Weekly")
						{
							CheckWeekdays(Convert.ToInt32(item.Tag));
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				item = null;
			}
		}
		/// <summary>
		/// Collapses the add area by taking the grpAdd and grpDaily heights (89 + 83 = 172) off the
		/// form, the same amount ExpandForm adds back. It has no visibility guard of its own, so
		/// call it only while the area is shown.
		/// </summary>
		private void supressForm()
		{
			try
			{
				btnAdd.Enabled = true;

				grpAdd.Enabled = false;
				grpDaily.Enabled = false;
				grpWeek.Enabled = false;

				grpAdd.Visible = false;
				grpDaily.Visible = false;
				grpWeek.Visible = false;

				Height -= (grpAdd.Height + grpDaily.Height);
				//to change the position of buttons
				btnApply.Top = grpAdd.Top + 6;
				btnOK.Top = grpAdd.Top + 6;
				btnEnable.Top = grpAdd.Top + 6;
				btnCancel.Top = grpAdd.Top + 6;

				btnAdd.Focus();
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		/// <summary>
		/// Maps stored code 1 to "Daily" and 2 to "Weekly". Any other code gives null.
		/// </summary>
		private static string GetDaily_weekly(int intVal)
		{
			string GetDaily_weeklyRet = null;
			try
			{
				if (intVal == 1)
				{
					GetDaily_weeklyRet = "Daily";
				}
				else if (intVal == 2)
				{
					GetDaily_weeklyRet = "Weekly";
				}
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			return GetDaily_weeklyRet;
		}
		/// <summary>
		/// Turns a weekday mask into display text, Monday first and Sunday last, with each name
		/// followed by a space. Example: 34 gives "Mon Fri ". A mask of 0 gives an empty string.
		/// </summary>
		private string getWeekDays(int WeeKDaysNo)
		{
			string getWeekDaysRet = "";
			try
			{
				if (Convert.ToBoolean(WeeKDaysNo & 2))
				{
					getWeekDaysRet = "Mon ";
				}
				if (Convert.ToBoolean(WeeKDaysNo & 4))
				{
					getWeekDaysRet = getWeekDaysRet + "Tue ";
				}
				if (Convert.ToBoolean(WeeKDaysNo & 8))
				{
					getWeekDaysRet = getWeekDaysRet + "Wed ";
				}
				if (Convert.ToBoolean(WeeKDaysNo & 16))
				{
					getWeekDaysRet = getWeekDaysRet + "Thu ";
				}
				if (Convert.ToBoolean(WeeKDaysNo & 32))
				{
					getWeekDaysRet = getWeekDaysRet + "Fri ";
				}
				if (Convert.ToBoolean(WeeKDaysNo & 64))
				{
					getWeekDaysRet = getWeekDaysRet + "Sat ";
				}
				if (Convert.ToBoolean(WeeKDaysNo & 1))
				{
					getWeekDaysRet = getWeekDaysRet + "Sun ";
				}
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
			return getWeekDaysRet;
		}
		/// <summary>
		/// Builds the weekday bit mask that goes into the item Tag and the WEEKDAYS column: Sun 1,
		/// Mon 2, Tue 4, Wed 8, Thu 16, Fri 32, Sat 64. Example: Mon and Fri give 2|32 = 34, and
		/// all seven days give 127. Zero means no day was checked.
		/// </summary>
		private short GetWeekDaysNo()
		{
			short GetWeekDaysNoRet = 0;
			try
			{
				//the following will use std convention for days number  1-7 Sun-Sat along with boolean arithmatic to count enabled days.
				if (chkSun.Checked == true)
				{
					GetWeekDaysNoRet |= 1;
				}
				if (chkMon.Checked == true)
				{
					GetWeekDaysNoRet |= 2;
				}
				if (chkTue.Checked == true)
				{
					GetWeekDaysNoRet |= 4;
				}
				if (chkWed.Checked == true)
				{
					GetWeekDaysNoRet |= 8;
				}
				if (chkThu.Checked == true)
				{
					GetWeekDaysNoRet |= 16;
				}
				if (chkFri.Checked == true)
				{
					GetWeekDaysNoRet |= 32;
				}
				if (chkSat.Checked == true)
				{
					GetWeekDaysNoRet |= 64;
				}
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			}
			return GetWeekDaysNoRet;
		}
		/// <summary>
		/// Sets every day box from the mask and clears each one whose bit is off, so no box from an
		/// earlier edit stays checked.
		/// </summary>
		private void CheckWeekdays(int intVal)
		{
			try
			{
				//to check for Sunday.
				//positions are 1,2,4,8,16,32,64
				if (Convert.ToBoolean(intVal & 1))
				{
					chkSun.Checked = true;
				}
				else
				{
					chkSun.Checked = false;
				}

				//to check for Monday.
				if (Convert.ToBoolean(intVal & 2))
				{
					chkMon.Checked = true;
				}
				else
				{
					chkMon.Checked = false;
				}

				//to check for Tuesday.
				if (Convert.ToBoolean(intVal & 4))
				{
					chkTue.Checked = true;
				}
				else
				{
					chkTue.Checked = false;
				}

				//to check for Wednesday.
				if (Convert.ToBoolean(intVal & 8))
				{
					chkWed.Checked = true;
				}
				else
				{
					chkWed.Checked = false;
				}

				//to check for Thursday.
				if (Convert.ToBoolean(intVal & 16))
				{
					chkThu.Checked = true;
				}
				else
				{
					chkThu.Checked = false;
				}

				//to check for Friday.
				if (Convert.ToBoolean(intVal & 32))
				{
					chkFri.Checked = true;
				}
				else
				{
					chkFri.Checked = false;
				}

				//to check for Saturday. 
				if (Convert.ToBoolean(intVal & 64))
				{
					chkSat.Checked = true;
				}
				else
				{
					chkSat.Checked = false;
				}

			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}
		/// <summary>
		/// Returns the add fields to their defaults and leaves update mode. The list itself is not
		/// touched.
		/// </summary>
		private void Reset()
		{
			try
			{
				m_blnIsUpdate = false;
				m_itmEdited = null;
				btnAddSchedule.Text = "Add &Schedule";
				cboSchedule.SelectedIndex = 0;
				ResetCheckBoxes();
				dtpStart.Value = func.getCurDate();
				dtpStop.Value = func.getCurDate();
				rdbBoth.Checked = true;
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}
		/// <summary>
		/// Rewrites the group's stored schedules from the list. All rows for m_intGroupId are
		/// deleted first and then each list item is added, so a row removed from the list
		/// disappears from storage. If an AddSchedules call throws, the remaining items are not
		/// written and the error is only logged.
		/// </summary>
		public void ApplyScheduler()
		{
			short intSchedule = 0;
			short intWeekdays = 0;
			short intMonthday = 0;
			clsURLScheduler clsScheduler = null;

			try
			{
				clsScheduler = new clsURLScheduler();

				//to clear the existing records.
				clsScheduler.DeleteGroupSchedulerTable(m_intGroupId);

				foreach (ListViewItem item in lvwSchedules.Items)
				{
					// Schedule codes: Daily is 1, Weekly is 2 with the Tag as weekday mask, and
					// anything else is 3 with the Tag as month day. FillSchedules decodes 1 and 2
					// the same way.
					if (item.Text == "Daily")
					{
						intSchedule = 1;
						intWeekdays = 0;
						intMonthday = 0;
					}
					else if (item.Text == "Weekly")
					{
						intSchedule = 2;
						intWeekdays = Convert.ToInt16(item.Tag);
						intMonthday = 0;
					}
					else
					{
						//Monthly
						intSchedule = 3;
						intWeekdays = 0;
						intMonthday = Convert.ToInt16(item.Tag);
					}
					// Tracking codes written here are Both 3, URLs 1 and anything else 2.
					// FillSchedules reads 1 as URLs, 2 as Applications and the rest as Both, so
					// the column text round-trips.
					if (item.SubItems[4].Text == "Both")
					{
						intTrackingType = 3;
					}
					else if (item.SubItems[4].Text == "URLs")
					{
						intTrackingType = 1;
					}
					else
					{
						intTrackingType = 2;
					}
					clsScheduler.AddSchedules(m_intGroupId, intSchedule, intWeekdays, intMonthday, Strings.Trim(item.SubItems[1].Text), Strings.Trim(item.SubItems[2].Text), intTrackingType);
				}

			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				clsScheduler = null;
			}
		}
		/// <summary>
		/// Loads the group's stored rows into the list and re-sorts by start time after each add. A
		/// null table leaves the list empty.
		/// </summary>
		private void FillSchedules()
		{
			int intWeekdays = 0;
			int intSchedule = 0;
			DateTime StrStartTime = default(DateTime);
			DateTime StrStopTime = default(DateTime);
			ListViewItem l_Item = null;
			string strWeekDays = null;
			DataTable datTrackScheduler = new DataTable();
			string sTrackType = "";
			clsURLScheduler clsScheduler = null;

			try
			{
				clsScheduler = new clsURLScheduler();

				datTrackScheduler = clsScheduler.GetTrackSchedules(m_intGroupId);

				if (datTrackScheduler != null)
				{
					for (int intCounter = 0; intCounter <= datTrackScheduler.Rows.Count - 1; intCounter++)
					{
						intSchedule = Convert.ToInt32(datTrackScheduler.Rows[intCounter]["DAILY_WEEKLY_MONTHLY"]);
						if (intSchedule == 1)
						{
							intWeekdays = 0;
							strWeekDays = "";
						}
						else if (intSchedule == 2)
						{
							intWeekdays = Convert.ToInt32(datTrackScheduler.Rows[intCounter]["WEEKDAYS"]);
							strWeekDays = getWeekDays(intWeekdays);
						}
						
						
						// The columns are unboxed straight to DateTime. A null or non-date value
						// throws and stops loading at that row, and the rows already added are
						// kept.
						StrStartTime = (DateTime)datTrackScheduler.Rows[intCounter]["SCH_START"];
						StrStopTime = (DateTime)datTrackScheduler.Rows[intCounter]["SCH_STOP"];
						if (Convert.ToInt32(datTrackScheduler.Rows[intCounter]["TRACKING_TYPE"]) == 1)
							sTrackType = rdbURL.Text;
						else if (Convert.ToInt32(datTrackScheduler.Rows[intCounter]["TRACKING_TYPE"]) == 2)
							sTrackType = rdbApplication.Text;
						else 
							sTrackType = rdbBoth.Text;

						l_Item = lvwSchedules.Items.Add(GetDaily_weekly(intSchedule));
						// The Tag is a boxed int here but a boxed short for rows added in the
						// dialog. Readers therefore use Convert.ToInt16 or Convert.ToInt32 rather
						// than a cast.
						l_Item.Tag = intWeekdays;
						l_Item.SubItems.Add(Strings.Format(StrStartTime, Config.g_strCustomHourFormat).ToString());
						l_Item.SubItems.Add(Strings.Format(StrStopTime, Config.g_strCustomHourFormat).ToString());
						l_Item.SubItems.Add(strWeekDays);
						l_Item.SubItems.Add(sTrackType);
						m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
						lvwSchedules.ListViewItemSorter = m_lvwColumnSorter;
						sortListOnAdd(ref lvwSchedules, 1);
						lvwSchedules.ListViewItemSorter = null;
					}
				}
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				l_Item = null;
				clsScheduler = null;
			}
		}

		private void lvwSchedules_SelectedIndexChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				if (lvwSchedules.SelectedItems.Count > 0)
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
					rdbBoth.Checked = true;
				}
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void lvwSchedules_ColumnClick(System.Object eventSender, System.Windows.Forms.ColumnClickEventArgs eventArgs)
		{
			try
			{
				// The sorter is attached only for this sort, so rows added later keep their
				// insertion position until the next explicit sort.
				lvwSchedules.ListViewItemSorter = m_lvwColumnSorter;
				sortList(eventSender, eventArgs);
				lvwSchedules.ListViewItemSorter = null;
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
		}

		private void checkBox2_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
		}

		private void rdbBoth_CheckedChanged(object sender, EventArgs e)
		{
			intTrackingType = (rdbBoth.Checked == true) ? 1 : 0;
		}

		private void rdbApplication_CheckedChanged(object sender, EventArgs e)
		{
			intTrackingType = (rdbApplication.Checked == true) ? 3 : 0;
		}

		private void rdbURL_CheckedChanged(object sender, EventArgs e)
		{
			intTrackingType = (rdbURL.Checked == true) ? 2 : 0;
		}
		#endregion
	}
}
