using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
namespace VeldeRel
{
	/// <summary>
	/// Dialog for one console group's schedule windows. Schedules are written to the store as soon
	/// as they are added, edited or removed. Apply To Clients separately pushes them to client
	/// computers.
	/// </summary>
	public class frmAppBlockScheduler : Form
	{
		private IContainer components;

		/// <summary>
		/// Chooses which schedule set the store calls work on. Only 2 makes getScheduleNow read the
		/// stored state. A value of 1 adds the custom-list check on closing and resizes column 0
		/// instead of column 3.
		/// </summary>
		public short m_intSchFor = 2;
        /// <summary>
        /// Copied when the form is built. getSchedules and addSchedule read
        /// BCAddin.intConsoleGroupId directly, so both must name the same group.
        /// </summary>
        public int m_intSchGroup = BCAddin.intConsoleGroupId;
		public schSettings m_objSch = new schSettings();
        /// <summary>
        /// Height in pixels of the add area. Load uses it to shrink the form and btnAdd_Click uses
        /// it to grow the form again.
        /// </summary>
        public short m_intButtonPositionY = 208;
        /// <summary>
        /// Row count at which a list column is narrowed.
        /// </summary>
        private int intSCHlimit = 5;
        private int intColumnWidthLimitApp = 370;
        private int intColumnWidthLimitSCH = 83;
        private int intColumnWidthDiff = 17;

        internal System.Windows.Forms.Label lblHeader;
		private GroupBox GroupBoxLabel;
		public TextBox txtGroupName;
		private Label lblSchedule;
		private GroupBox gpList;
		private ColumnHeader chSchedule;
		private ColumnHeader chStartTime;
		private ColumnHeader chStopTime;
		private Button btnOK;
		private Button btnCancel;
		private Button btnApply;
		private Button btnSchedule;
		private Button btnClear;
		private Button btnAdd;
		private Button btnDelete;
		private ListViewSorter.MyListView lvwSchedule;
		private ColumnHeader CDDM;
		public PictureBox PBScheduler;
		public Label lblScheduler;
		private Label lblSchTime;
		private LinkLabel lnkHelp;
		private Panel pnlAddSch;
		private ContextMenuStrip cMnuList;
		private ToolStripMenuItem mnuRemove;
		private GroupBox GBAdd;
		private DateTimePicker DTPStop;
		private Label lblStopTime;
		private DateTimePicker DTPStart;
		private Label lblStartTime;
		private GroupBox GBMonthly;
		private CheckBox chkDec;
		private CheckBox chkNov;
		private CheckBox chkOct;
		private CheckBox chkSep;
		private CheckBox chkAug;
		private CheckBox chkJul;
		private CheckBox chkJun;
		private CheckBox chkMay;
		private CheckBox chkApr;
		private CheckBox chkMar;
		private CheckBox chkFeb;
		private CheckBox chkJan;
		private GroupBox GBdaily;
		private Label lblDaily;
		private Label lblFreq;
        private GroupBox GBweekly;
		private CheckBox chkSun;
		private CheckBox chkSat;
		private CheckBox chkFri;
		private CheckBox chkThu;
		private CheckBox chkWed;
		private CheckBox chkTue;
		private CheckBox chkMon;
		private Button btnAddSchedule;
		private ComboBox cmbSchedule;
        private Button btnEdit;

        private ListViewItem.ListViewSubItem lvwSubItm;
        public int m_intSelectedCustomId = 0;
        private ListViewColumnSorterNew m_lvwColumnSorter;
        private Panel PanelAdd;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAppBlockScheduler));
            this.GroupBoxLabel = new System.Windows.Forms.GroupBox();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.lblSchedule = new System.Windows.Forms.Label();
            this.gpList = new System.Windows.Forms.GroupBox();
            this.lvwSchedule = new ListViewSorter.MyListView();
            this.chSchedule = new System.Windows.Forms.ColumnHeader();
            this.chStartTime = new System.Windows.Forms.ColumnHeader();
            this.chStopTime = new System.Windows.Forms.ColumnHeader();
            this.CDDM = new System.Windows.Forms.ColumnHeader();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnSchedule = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.PBScheduler = new System.Windows.Forms.PictureBox();
            this.lblScheduler = new System.Windows.Forms.Label();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.cMnuList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.GBAdd = new System.Windows.Forms.GroupBox();
            this.pnlAddSch = new System.Windows.Forms.Panel();
            this.GBweekly = new System.Windows.Forms.GroupBox();
            this.chkSun = new System.Windows.Forms.CheckBox();
            this.chkSat = new System.Windows.Forms.CheckBox();
            this.chkFri = new System.Windows.Forms.CheckBox();
            this.chkThu = new System.Windows.Forms.CheckBox();
            this.chkWed = new System.Windows.Forms.CheckBox();
            this.chkTue = new System.Windows.Forms.CheckBox();
            this.chkMon = new System.Windows.Forms.CheckBox();
            this.GBMonthly = new System.Windows.Forms.GroupBox();
            this.chkDec = new System.Windows.Forms.CheckBox();
            this.chkNov = new System.Windows.Forms.CheckBox();
            this.chkOct = new System.Windows.Forms.CheckBox();
            this.chkSep = new System.Windows.Forms.CheckBox();
            this.chkAug = new System.Windows.Forms.CheckBox();
            this.chkJul = new System.Windows.Forms.CheckBox();
            this.chkJun = new System.Windows.Forms.CheckBox();
            this.chkMay = new System.Windows.Forms.CheckBox();
            this.chkApr = new System.Windows.Forms.CheckBox();
            this.chkMar = new System.Windows.Forms.CheckBox();
            this.chkFeb = new System.Windows.Forms.CheckBox();
            this.chkJan = new System.Windows.Forms.CheckBox();
            this.GBdaily = new System.Windows.Forms.GroupBox();
            this.lblDaily = new System.Windows.Forms.Label();
            this.lblFreq = new System.Windows.Forms.Label();
            this.btnAddSchedule = new System.Windows.Forms.Button();
            this.cmbSchedule = new System.Windows.Forms.ComboBox();
            this.lblSchTime = new System.Windows.Forms.Label();
            this.DTPStop = new System.Windows.Forms.DateTimePicker();
            this.lblStopTime = new System.Windows.Forms.Label();
            this.DTPStart = new System.Windows.Forms.DateTimePicker();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.PanelAdd = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.GroupBoxLabel.SuspendLayout();
            this.gpList.SuspendLayout();
            this.cMnuList.SuspendLayout();
            this.GBAdd.SuspendLayout();
            this.pnlAddSch.SuspendLayout();
            this.GBweekly.SuspendLayout();
            this.GBMonthly.SuspendLayout();
            this.GBdaily.SuspendLayout();
            this.PanelAdd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBScheduler)).BeginInit();
            this.SuspendLayout();
            // 
            // GroupBoxLabel
            // 
            this.GroupBoxLabel.Controls.Add(this.txtGroupName);
            this.GroupBoxLabel.Controls.Add(this.lblSchedule);
            this.GroupBoxLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.GroupBoxLabel.Location = new System.Drawing.Point(8, 49);
            this.GroupBoxLabel.Name = "GroupBoxLabel";
            this.GroupBoxLabel.Size = new System.Drawing.Size(706, 32);
            this.GroupBoxLabel.TabIndex = 37;
            this.GroupBoxLabel.TabStop = false;
            // 
            // txtGroupName
            // 
            this.txtGroupName.BackColor = System.Drawing.Color.White;
            this.txtGroupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
            this.txtGroupName.Location = new System.Drawing.Point(109, 11);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.ReadOnly = true;
            this.txtGroupName.Size = new System.Drawing.Size(367, 14);
            this.txtGroupName.TabIndex = 38;
            this.txtGroupName.Text = "Hi";
            // 
            // lblSchedule
            // 
            this.lblSchedule.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSchedule.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSchedule.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblSchedule.Location = new System.Drawing.Point(8, 11);
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.Size = new System.Drawing.Size(97, 16);
            this.lblSchedule.TabIndex = 38;
            this.lblSchedule.Text = "Schedule for Group:";
            // 
            // gpList
            // 
            this.gpList.Controls.Add(this.lvwSchedule);
            this.gpList.Controls.Add(this.btnEdit);
            this.gpList.Controls.Add(this.btnDelete);
            this.gpList.Controls.Add(this.btnAdd);
            this.gpList.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gpList.Location = new System.Drawing.Point(8, 82);
            this.gpList.Name = "gpList";
            this.gpList.Size = new System.Drawing.Size(706, 160);
            this.gpList.TabIndex = 1;
            this.gpList.TabStop = false;
            // 
            // lvwSchedule
            // 
            this.lvwSchedule.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chSchedule,
            this.chStartTime,
            this.chStopTime,
            this.CDDM});
            this.lvwSchedule.FullRowSelect = true;
            this.lvwSchedule.GridLines = true;
            this.lvwSchedule.HideSelection = false;
            this.lvwSchedule.Location = new System.Drawing.Point(8, 14);
            this.lvwSchedule.MultiSelect = false;
            this.lvwSchedule.Name = "lvwSchedule";
            this.lvwSchedule.Size = new System.Drawing.Size(691, 112);
            this.lvwSchedule.TabIndex = 1;
            this.lvwSchedule.UseCompatibleStateImageBehavior = false;
            this.lvwSchedule.View = System.Windows.Forms.View.Details;
            this.lvwSchedule.SelectedIndexChanged += new System.EventHandler(this.lvwSchedule_SelectedIndexChanged);
            this.lvwSchedule.Click += new System.EventHandler(this.lvwSchedule_Click);
            this.lvwSchedule.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwSchedule_ColumnClick);
            this.lvwSchedule.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwSchedule_MouseUp);
            this.lvwSchedule.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvwSchedule_MouseMove);
            this.lvwSchedule.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwSchedule_KeyDown);
            this.lvwSchedule.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvwSchedule_KeyUp);
            // 
            // chSchedule
            // 
            this.chSchedule.Text = "Schedule";
            this.chSchedule.Width = 100;
            // 
            // chStartTime
            // 
            this.chStartTime.Text = "Start Time";
            this.chStartTime.Width = 100;
            // 
            // chStopTime
            // 
            this.chStopTime.Text = "Stop Time";
            this.chStopTime.Width = 100;
            // 
            // CDDM
            // 
            this.CDDM.Text = "Days/Months";
            this.CDDM.Width = 385;
            // 
            // btnEdit
            // 
            this.btnEdit.Enabled = false;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(548, 132);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 21);
            this.btnEdit.TabIndex = 4;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(628, 132);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(72, 21);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "&Remove";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(468, 132);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 21);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(431, 459);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 21);
            this.btnOK.TabIndex = 33;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(511, 459);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 34;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApply.Location = new System.Drawing.Point(591, 459);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(124, 21);
            this.btnApply.TabIndex = 35;
            this.btnApply.Text = "A&pply To Clients";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnSchedule
            // 
            this.btnSchedule.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSchedule.Location = new System.Drawing.Point(234, 459);
            this.btnSchedule.Name = "btnSchedule";
            this.btnSchedule.Size = new System.Drawing.Size(112, 21);
            this.btnSchedule.TabIndex = 31;
            this.btnSchedule.Text = "Disable Sched&uler";
            this.btnSchedule.UseVisualStyleBackColor = true;
            this.btnSchedule.Click += new System.EventHandler(this.btnSchedule_Click);
            // 
            // btnClear
            // 
            this.btnClear.Enabled = false;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClear.Location = new System.Drawing.Point(351, 459);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 21);
            this.btnClear.TabIndex = 32;
            this.btnClear.Text = "Cl&ear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // PBScheduler
            // 
            this.PBScheduler.Image = global::VeldeRel.Properties.Resources.appSCH;
            this.PBScheduler.Location = new System.Drawing.Point(8, 11);
            this.PBScheduler.Name = "PBScheduler";
            this.PBScheduler.Size = new System.Drawing.Size(32, 30);
            this.PBScheduler.TabIndex = 43;
            this.PBScheduler.TabStop = false;
            // 
            // lblScheduler
            // 
            this.lblScheduler.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblScheduler.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblScheduler.Location = new System.Drawing.Point(46, 31);
            this.lblScheduler.Name = "lblScheduler";
            this.lblScheduler.Size = new System.Drawing.Size(383, 13);
            this.lblScheduler.TabIndex = 42;
            this.lblScheduler.Text = "Blocked applications will be available only during the below listed schedules";
            // 
            // lnkHelp
            // 
            this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkHelp.Location = new System.Drawing.Point(6, 465);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(32, 16);
            this.lnkHelp.TabIndex = 36;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Help";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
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
            // GBAdd
            // 
            this.GBAdd.Controls.Add(this.pnlAddSch);
            this.GBAdd.Controls.Add(this.lblSchTime);
            this.GBAdd.Controls.Add(this.DTPStop);
            this.GBAdd.Controls.Add(this.lblStopTime);
            this.GBAdd.Controls.Add(this.DTPStart);
            this.GBAdd.Controls.Add(this.lblStartTime);
            this.GBAdd.ForeColor = System.Drawing.SystemColors.Highlight;
            this.GBAdd.Location = new System.Drawing.Point(8, -3);
            this.GBAdd.Name = "GBAdd";
            this.GBAdd.Size = new System.Drawing.Size(706, 208);
            this.GBAdd.TabIndex = 4;
            this.GBAdd.TabStop = false;
            this.GBAdd.Text = "Add Schedule";
            // 
            // pnlAddSch
            // 
            this.pnlAddSch.Controls.Add(this.GBweekly);
            this.pnlAddSch.Controls.Add(this.GBMonthly);
            this.pnlAddSch.Controls.Add(this.GBdaily);
            this.pnlAddSch.Controls.Add(this.lblFreq);
            this.pnlAddSch.Controls.Add(this.btnAddSchedule);
            this.pnlAddSch.Controls.Add(this.cmbSchedule);
            this.pnlAddSch.Location = new System.Drawing.Point(6, 46);
            this.pnlAddSch.Name = "pnlAddSch";
            this.pnlAddSch.Size = new System.Drawing.Size(696, 153);
            this.pnlAddSch.TabIndex = 41;
            // 
            // GBweekly
            // 
            this.GBweekly.Controls.Add(this.chkSun);
            this.GBweekly.Controls.Add(this.chkSat);
            this.GBweekly.Controls.Add(this.chkFri);
            this.GBweekly.Controls.Add(this.chkThu);
            this.GBweekly.Controls.Add(this.chkWed);
            this.GBweekly.Controls.Add(this.chkTue);
            this.GBweekly.Controls.Add(this.chkMon);
            this.GBweekly.ForeColor = System.Drawing.SystemColors.Highlight;
            this.GBweekly.Location = new System.Drawing.Point(3, 32);
            this.GBweekly.Name = "GBweekly";
            this.GBweekly.Size = new System.Drawing.Size(688, 88);
            this.GBweekly.TabIndex = 43;
            this.GBweekly.TabStop = false;
            this.GBweekly.Text = "Weekly";
            // 
            // chkSun
            // 
            this.chkSun.AutoSize = true;
            this.chkSun.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSun.Location = new System.Drawing.Point(604, 36);
            this.chkSun.Name = "chkSun";
            this.chkSun.Size = new System.Drawing.Size(68, 18);
            this.chkSun.TabIndex = 29;
            this.chkSun.Text = "Sunday";
            this.chkSun.UseVisualStyleBackColor = true;
            // 
            // chkSat
            // 
            this.chkSat.AutoSize = true;
            this.chkSat.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSat.Location = new System.Drawing.Point(505, 36);
            this.chkSat.Name = "chkSat";
            this.chkSat.Size = new System.Drawing.Size(76, 18);
            this.chkSat.TabIndex = 28;
            this.chkSat.Text = "Saturday";
            this.chkSat.UseVisualStyleBackColor = true;
            // 
            // chkFri
            // 
            this.chkFri.AutoSize = true;
            this.chkFri.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFri.Location = new System.Drawing.Point(420, 36);
            this.chkFri.Name = "chkFri";
            this.chkFri.Size = new System.Drawing.Size(62, 18);
            this.chkFri.TabIndex = 27;
            this.chkFri.Text = "Friday";
            this.chkFri.UseVisualStyleBackColor = true;
            // 
            // chkThu
            // 
            this.chkThu.AutoSize = true;
            this.chkThu.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkThu.Location = new System.Drawing.Point(320, 36);
            this.chkThu.Name = "chkThu";
            this.chkThu.Size = new System.Drawing.Size(77, 18);
            this.chkThu.TabIndex = 26;
            this.chkThu.Text = "Thursday";
            this.chkThu.UseVisualStyleBackColor = true;
            // 
            // chkWed
            // 
            this.chkWed.AutoSize = true;
            this.chkWed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWed.Location = new System.Drawing.Point(208, 36);
            this.chkWed.Name = "chkWed";
            this.chkWed.Size = new System.Drawing.Size(89, 18);
            this.chkWed.TabIndex = 25;
            this.chkWed.Text = "Wednesday";
            this.chkWed.UseVisualStyleBackColor = true;
            // 
            // chkTue
            // 
            this.chkTue.AutoSize = true;
            this.chkTue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTue.Location = new System.Drawing.Point(112, 36);
            this.chkTue.Name = "chkTue";
            this.chkTue.Size = new System.Drawing.Size(73, 18);
            this.chkTue.TabIndex = 24;
            this.chkTue.Text = "Tuesday";
            this.chkTue.UseVisualStyleBackColor = true;
            // 
            // chkMon
            // 
            this.chkMon.AutoSize = true;
            this.chkMon.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMon.Location = new System.Drawing.Point(19, 36);
            this.chkMon.Name = "chkMon";
            this.chkMon.Size = new System.Drawing.Size(70, 18);
            this.chkMon.TabIndex = 23;
            this.chkMon.Text = "Monday";
            this.chkMon.UseVisualStyleBackColor = true;
            // 
            // GBMonthly
            // 
            this.GBMonthly.Controls.Add(this.chkDec);
            this.GBMonthly.Controls.Add(this.chkNov);
            this.GBMonthly.Controls.Add(this.chkOct);
            this.GBMonthly.Controls.Add(this.chkSep);
            this.GBMonthly.Controls.Add(this.chkAug);
            this.GBMonthly.Controls.Add(this.chkJul);
            this.GBMonthly.Controls.Add(this.chkJun);
            this.GBMonthly.Controls.Add(this.chkMay);
            this.GBMonthly.Controls.Add(this.chkApr);
            this.GBMonthly.Controls.Add(this.chkMar);
            this.GBMonthly.Controls.Add(this.chkFeb);
            this.GBMonthly.Controls.Add(this.chkJan);
            this.GBMonthly.ForeColor = System.Drawing.SystemColors.Highlight;
            this.GBMonthly.Location = new System.Drawing.Point(3, 32);
            this.GBMonthly.Name = "GBMonthly";
            this.GBMonthly.Size = new System.Drawing.Size(688, 88);
            this.GBMonthly.TabIndex = 45;
            this.GBMonthly.TabStop = false;
            this.GBMonthly.Text = "Monthly";
            // 
            // chkDec
            // 
            this.chkDec.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkDec.Location = new System.Drawing.Point(579, 55);
            this.chkDec.Name = "chkDec";
            this.chkDec.Size = new System.Drawing.Size(80, 16);
            this.chkDec.TabIndex = 21;
            this.chkDec.Text = "December";
            this.chkDec.UseVisualStyleBackColor = true;
            // 
            // chkNov
            // 
            this.chkNov.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNov.Location = new System.Drawing.Point(579, 24);
            this.chkNov.Name = "chkNov";
            this.chkNov.Size = new System.Drawing.Size(80, 16);
            this.chkNov.TabIndex = 20;
            this.chkNov.Text = "November";
            this.chkNov.UseVisualStyleBackColor = true;
            // 
            // chkOct
            // 
            this.chkOct.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOct.Location = new System.Drawing.Point(450, 55);
            this.chkOct.Name = "chkOct";
            this.chkOct.Size = new System.Drawing.Size(80, 16);
            this.chkOct.TabIndex = 19;
            this.chkOct.Text = "October";
            this.chkOct.UseVisualStyleBackColor = true;
            // 
            // chkSep
            // 
            this.chkSep.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSep.Location = new System.Drawing.Point(450, 24);
            this.chkSep.Name = "chkSep";
            this.chkSep.Size = new System.Drawing.Size(80, 16);
            this.chkSep.TabIndex = 18;
            this.chkSep.Text = "September";
            this.chkSep.UseVisualStyleBackColor = true;
            // 
            // chkAug
            // 
            this.chkAug.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkAug.Location = new System.Drawing.Point(334, 55);
            this.chkAug.Name = "chkAug";
            this.chkAug.Size = new System.Drawing.Size(80, 16);
            this.chkAug.TabIndex = 17;
            this.chkAug.Text = "August";
            this.chkAug.UseVisualStyleBackColor = true;
            // 
            // chkJul
            // 
            this.chkJul.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkJul.Location = new System.Drawing.Point(334, 24);
            this.chkJul.Name = "chkJul";
            this.chkJul.Size = new System.Drawing.Size(80, 16);
            this.chkJul.TabIndex = 16;
            this.chkJul.Text = "July";
            this.chkJul.UseVisualStyleBackColor = true;
            // 
            // chkJun
            // 
            this.chkJun.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkJun.Location = new System.Drawing.Point(226, 55);
            this.chkJun.Name = "chkJun";
            this.chkJun.Size = new System.Drawing.Size(80, 16);
            this.chkJun.TabIndex = 15;
            this.chkJun.Text = "June";
            this.chkJun.UseVisualStyleBackColor = true;
            // 
            // chkMay
            // 
            this.chkMay.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMay.Location = new System.Drawing.Point(226, 24);
            this.chkMay.Name = "chkMay";
            this.chkMay.Size = new System.Drawing.Size(80, 16);
            this.chkMay.TabIndex = 14;
            this.chkMay.Text = "May";
            this.chkMay.UseVisualStyleBackColor = true;
            // 
            // chkApr
            // 
            this.chkApr.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkApr.Location = new System.Drawing.Point(118, 55);
            this.chkApr.Name = "chkApr";
            this.chkApr.Size = new System.Drawing.Size(80, 16);
            this.chkApr.TabIndex = 13;
            this.chkApr.Text = "April";
            this.chkApr.UseVisualStyleBackColor = true;
            // 
            // chkMar
            // 
            this.chkMar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMar.Location = new System.Drawing.Point(118, 24);
            this.chkMar.Name = "chkMar";
            this.chkMar.Size = new System.Drawing.Size(80, 16);
            this.chkMar.TabIndex = 12;
            this.chkMar.Text = "March";
            this.chkMar.UseVisualStyleBackColor = true;
            // 
            // chkFeb
            // 
            this.chkFeb.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFeb.Location = new System.Drawing.Point(16, 55);
            this.chkFeb.Name = "chkFeb";
            this.chkFeb.Size = new System.Drawing.Size(80, 16);
            this.chkFeb.TabIndex = 11;
            this.chkFeb.Text = "February";
            this.chkFeb.UseVisualStyleBackColor = true;
            // 
            // chkJan
            // 
            this.chkJan.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkJan.Location = new System.Drawing.Point(16, 24);
            this.chkJan.Name = "chkJan";
            this.chkJan.Size = new System.Drawing.Size(80, 16);
            this.chkJan.TabIndex = 10;
            this.chkJan.Text = "January";
            this.chkJan.UseVisualStyleBackColor = true;
            // 
            // GBdaily
            // 
            this.GBdaily.Controls.Add(this.lblDaily);
            this.GBdaily.ForeColor = System.Drawing.SystemColors.Highlight;
            this.GBdaily.Location = new System.Drawing.Point(3, 32);
            this.GBdaily.Name = "GBdaily";
            this.GBdaily.Size = new System.Drawing.Size(688, 88);
            this.GBdaily.TabIndex = 42;
            this.GBdaily.TabStop = false;
            this.GBdaily.Text = "Daily";
            // 
            // lblDaily
            // 
            this.lblDaily.AutoSize = true;
            this.lblDaily.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDaily.ForeColor = System.Drawing.Color.Black;
            this.lblDaily.Location = new System.Drawing.Point(50, 41);
            this.lblDaily.Name = "lblDaily";
            this.lblDaily.Size = new System.Drawing.Size(557, 13);
            this.lblDaily.TabIndex = 12;
            this.lblDaily.Text = "For daily schedule please select start and stop time. For weekly and monthly sched" +
                "ules select days or months also.";
            // 
            // lblFreq
            // 
            this.lblFreq.AutoSize = true;
            this.lblFreq.ForeColor = System.Drawing.Color.Black;
            this.lblFreq.Location = new System.Drawing.Point(2, 7);
            this.lblFreq.Name = "lblFreq";
            this.lblFreq.Size = new System.Drawing.Size(104, 13);
            this.lblFreq.TabIndex = 44;
            this.lblFreq.Text = "Schedule Frequency";
            // 
            // btnAddSchedule
            // 
            this.btnAddSchedule.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddSchedule.Location = new System.Drawing.Point(552, 128);
            this.btnAddSchedule.Name = "btnAddSchedule";
            this.btnAddSchedule.Size = new System.Drawing.Size(141, 21);
            this.btnAddSchedule.TabIndex = 41;
            this.btnAddSchedule.Text = "Add &Schedule";
            this.btnAddSchedule.UseVisualStyleBackColor = true;
            this.btnAddSchedule.Click += new System.EventHandler(this.btnAddSchedule_Click);
            // 
            // cmbSchedule
            // 
            this.cmbSchedule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSchedule.FormattingEnabled = true;
            this.cmbSchedule.Items.AddRange(new object[] {
            "Daily",
            "Weekly",
            "Monthly"});
            this.cmbSchedule.Location = new System.Drawing.Point(134, 5);
            this.cmbSchedule.Name = "cmbSchedule";
            this.cmbSchedule.Size = new System.Drawing.Size(148, 21);
            this.cmbSchedule.TabIndex = 40;
            this.cmbSchedule.Tag = "4";
            this.cmbSchedule.SelectedIndexChanged += new System.EventHandler(this.cmbSchedule_SelectedIndexChanged);
            // 
            // lblSchTime
            // 
            this.lblSchTime.AutoSize = true;
            this.lblSchTime.ForeColor = System.Drawing.Color.Black;
            this.lblSchTime.Location = new System.Drawing.Point(8, 24);
            this.lblSchTime.Name = "lblSchTime";
            this.lblSchTime.Size = new System.Drawing.Size(75, 13);
            this.lblSchTime.TabIndex = 36;
            this.lblSchTime.Text = "Schedule Time";
            // 
            // DTPStop
            // 
            this.DTPStop.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DTPStop.Location = new System.Drawing.Point(379, 19);
            this.DTPStop.Name = "DTPStop";
            this.DTPStop.ShowUpDown = true;
            this.DTPStop.Size = new System.Drawing.Size(87, 21);
            this.DTPStop.TabIndex = 7;
            this.DTPStop.Value = new System.DateTime(2005, 3, 10, 17, 46, 0, 0);
            // 
            // lblStopTime
            // 
            this.lblStopTime.AutoSize = true;
            this.lblStopTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStopTime.ForeColor = System.Drawing.Color.Black;
            this.lblStopTime.Location = new System.Drawing.Point(319, 22);
            this.lblStopTime.Name = "lblStopTime";
            this.lblStopTime.Size = new System.Drawing.Size(54, 13);
            this.lblStopTime.TabIndex = 8;
            this.lblStopTime.Text = "Stop Time";
            // 
            // DTPStart
            // 
            this.DTPStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DTPStart.Location = new System.Drawing.Point(198, 19);
            this.DTPStart.Name = "DTPStart";
            this.DTPStart.ShowUpDown = true;
            this.DTPStart.Size = new System.Drawing.Size(87, 21);
            this.DTPStart.TabIndex = 6;
            this.DTPStart.Value = new System.DateTime(2005, 3, 10, 17, 46, 0, 0);
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStartTime.ForeColor = System.Drawing.Color.Black;
            this.lblStartTime.Location = new System.Drawing.Point(139, 22);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(56, 13);
            this.lblStartTime.TabIndex = 1;
            this.lblStartTime.Tag = "7";
            this.lblStartTime.Text = "Start Time";
            // 
            // PanelAdd
            // 
            this.PanelAdd.Controls.Add(this.GBAdd);
            this.PanelAdd.Location = new System.Drawing.Point(0, 245);
            this.PanelAdd.Name = "PanelAdd";
            this.PanelAdd.Size = new System.Drawing.Size(721, 210);
            this.PanelAdd.TabIndex = 4;
            this.PanelAdd.Visible = false;
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(45, 10);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(180, 21);
            this.lblHeader.TabIndex = 44;
            this.lblHeader.Text = "App Blocker Scheduler";
            // 
            // frmAppBlockScheduler
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(722, 486);
            this.Controls.Add(this.lblScheduler);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.PBScheduler);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.gpList);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnSchedule);
            this.Controls.Add(this.GroupBoxLabel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.PanelAdd);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAppBlockScheduler";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "App Blocker Scheduler";
            this.Load += new System.EventHandler(this.frmScheduler_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmScheduler_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmScheduler_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmScheduler_KeyDown);
            this.GroupBoxLabel.ResumeLayout(false);
            this.GroupBoxLabel.PerformLayout();
            this.gpList.ResumeLayout(false);
            this.cMnuList.ResumeLayout(false);
            this.GBAdd.ResumeLayout(false);
            this.GBAdd.PerformLayout();
            this.pnlAddSch.ResumeLayout(false);
            this.pnlAddSch.PerformLayout();
            this.GBweekly.ResumeLayout(false);
            this.GBweekly.PerformLayout();
            this.GBMonthly.ResumeLayout(false);
            this.GBdaily.ResumeLayout(false);
            this.GBdaily.PerformLayout();
            this.PanelAdd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PBScheduler)).EndInit();
            this.ResumeLayout(false);

		}

		public frmAppBlockScheduler()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Culture and sorter are set up before the list is filled, because Schedules sorts with
		/// m_lvwColumnSorter. The layout collapse runs last.
		/// </summary>
		private void frmScheduler_Load(object sender, System.EventArgs e)
		{
			try
			{
				func.getCultureInfo();
                m_lvwColumnSorter = new ListViewColumnSorterNew();
				txtGroupName.Text = BCAddin.strConsoleObjectName;
                DTPStart.CustomFormat = Config.g_strCustomHourFormat;
                DTPStop.CustomFormat = Config.g_strCustomHourFormat;
                DTPStart.Text = func.getCurDate().ToString(DTPStart.CustomFormat);
				DTPStop.Text = func.getCurDate().ToString(DTPStop.CustomFormat);
				Schedules();
				scheduleButton();

                if (lvwSchedule.Items.Count == 0)
                {
                    btnSchedule.Enabled = false;
                }

                if (m_intSchFor == 1)
                {
                    // Once the row count reaches intSCHlimit, one column narrows: column 0 to 83
                    // when m_intSchFor is 1, otherwise column 3 to 370. btnAddSchedule_Click
                    // applies the same rule after each add.
                    if (lvwSchedule.Items.Count >= intSCHlimit)
                    {
                        lvwSchedule.Columns[0].Width = intColumnWidthLimitSCH;
                    }
                }
                else
                {
                    if (lvwSchedule.Items.Count >= intSCHlimit)
                    {
                        lvwSchedule.Columns[3].Width = intColumnWidthLimitApp;
                    }
                }
				// Fires cmbSchedule_SelectedIndexChanged, so the Daily box is the one shown.
				cmbSchedule.SelectedItem = "Daily";
				// The add area stays collapsed and disabled until btnAdd_Click.
				PanelAdd.Height = 0;
				PanelAdd.Enabled = false;
				if (lvwSchedule.Items.Count > 0)
				{
					btnClear.Enabled = true;
				}
				else
				{
					btnClear.Enabled = false;
				}
                // Moves the bottom controls up by m_intButtonPositionY + 3 (211) and, below,
                // shrinks the form by 208 to hide the add area. For example, btnOK goes from Y 459
                // to 248.
                AdjustButton(btnClear);
                AdjustButton(btnOK);
                AdjustButton(btnCancel);
                AdjustButton(btnApply);
                AdjustButton(btnSchedule);
                AdjustButton(lnkHelp);
                this.Height -= m_intButtonPositionY;
                btnAdd.Focus();
			}
			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				MessageBox.Show(excp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

        /// <summary>
        /// Flips the order when intColumn is already the sort column, otherwise switches to it in
        /// ascending order, then sorts. The caller must attach m_lvwColumnSorter as
        /// ListViewItemSorter first. Errors are only logged.
        /// </summary>
        private void sortListOnAdd(ref ListViewSorter.MyListView ListVw, int intColumn)
        {
            ListViewSorter.MyListView ListVw1 = ListVw;
            try
            {
                if (intColumn == m_lvwColumnSorter.SortColumn)
                {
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
                    m_lvwColumnSorter.SortColumn = intColumn;
                    m_lvwColumnSorter.Order = SortOrder.Ascending;
                }
                ListVw1.Sort();
            }
            catch (System.Exception excp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
            }
        }

        /// <summary>
        /// Column-click version of sortListOnAdd with the same toggle. Errors here are also shown
        /// to the user.
        /// </summary>
        private void sortList(object sender, ColumnClickEventArgs e)
        {
            System.Windows.Forms.ListView ListVw1 = (System.Windows.Forms.ListView)sender;
            try
            {
                if (e.Column == m_lvwColumnSorter.SortColumn)
                {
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
                    m_lvwColumnSorter.SortColumn = e.Column;
                    m_lvwColumnSorter.Order = SortOrder.Ascending;
                }
                ListVw1.Sort();
            }
            catch (System.Exception excp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
                MessageBox.Show(excp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

		/// <summary>
		/// Sets the scheduler button from the stored state: "Disable" when active, "Enable"
		/// otherwise. With an empty list the button is always disabled and shows "Enable", even
		/// when the stored state is active.
		/// </summary>
		private void scheduleButton()
		{
			try
			{
				if (this.getScheduleNow())
				{
					this.btnSchedule.Text = "Disable Sched&uler";
					if (this.lvwSchedule.Items.Count == 0)
					{
						this.btnSchedule.Enabled = false;
						this.btnSchedule.Text = "Enable Sched&uler";
					}
					else
					{
						this.btnSchedule.Enabled = true;
					}
				}
				else if (this.lvwSchedule.Items.Count == 0)
				{
					this.btnSchedule.Enabled = false;
					this.btnSchedule.Text = "Enable Sched&uler";
				}
				else
				{
					this.btnSchedule.Enabled = true;
					this.btnSchedule.Text = "Enable Sched&uler";
				}
			}
            
			catch (System.Exception exception)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(exception) + ": " + exception.Message + Environment.NewLine + exception.StackTrace);
				 throw exception;
			}
		}

        /// <summary>
        /// Shifts a control up by m_intButtonPositionY plus 3 pixels. It pairs with ClearPosButton,
        /// which moves a control down by m_intButtonPositionY only.
        /// </summary>
        public void AdjustButton(System.Windows.Forms.Control But)
        {
            System.Drawing.Point point = new System.Drawing.Point();
            try
            {
                point = new System.Drawing.Point(But.Location.X, But.Location.Y - m_intButtonPositionY - 3);
                But.Location = point;
            }

            catch (System.Exception excp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
               throw excp;
            }
        }

        /// <summary>
        /// Moves a control down by m_intButtonPositionY.
        /// </summary>
        public void ClearPosButton(System.Windows.Forms.Control But)
        {
            System.Drawing.Point point = new System.Drawing.Point();
            try
            {
                point = new System.Drawing.Point(But.Location.X, But.Location.Y + m_intButtonPositionY);
                But.Location = point;
            }

            catch (System.Exception excp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
                throw excp;
            }
        }

		/// <summary>
		/// Loads the group's schedules into the list. In each row, Text is the type and Tag is
		/// GROUP_SCHEDULER_ID. Sub items 1 and 2 hold the start and stop times in
		/// Config.g_strCustomHourFormat. Sub item 3 holds the day or month text, with its mask in
		/// Tag. Sub item 4 holds the custom flag text, with Tag 1 or 0. Other methods read these
		/// positions.
		/// </summary>
		private void Schedules()
		{
            System.Data.DataTable ds = new System.Data.DataTable();
			System.Windows.Forms.ListViewItem objListViewItem = null;
			string strWeek = null;
			string strSDM = null;
			System.DateTime dtTime = System.DateTime.MinValue;
			System.DateTime dtTime2 = System.DateTime.MinValue;
            int intSDMNo = 0;
			try
			{
				ds = this.m_objSch.getSchedules(System.Convert.ToInt32(BCAddin.intConsoleGroupId), this.m_intSchFor);
				if (ds != null)
				{
					for (int i = 0; i < ds.Rows.Count; i++)
					{
						// Any type code other than the daily and weekly constants is shown as
						// Monthly.
						if (System.Convert.ToInt32(ds.Rows[i]["DAILY_WEEKLY_MONTHLY"].ToString()) == this.m_objSch.m_cINTDAILYSCH)
						{
							strWeek = "Daily";
							strSDM = "";
                            intSDMNo = 0;
						}
						else if (System.Convert.ToInt32(ds.Rows[i]["DAILY_WEEKLY_MONTHLY"].ToString()) == this.m_objSch.m_cINTWEEKLYSCH)
						{
							strWeek = "Weekly";
							strSDM = "";
                            intSDMNo = System.Convert.ToInt32(ds.Rows[i]["WEEKDAYS"].ToString());
							strSDM = this.getWeekDays(intSDMNo);
						}
						else
						{
							strWeek = "Monthly";
							strSDM = "";
                            intSDMNo = System.Convert.ToInt32(ds.Rows[i]["MONTHS"].ToString());
							strSDM = this.GetMonths(intSDMNo);
						}
						objListViewItem = new System.Windows.Forms.ListViewItem(strWeek);

                        // Lets sub item 4 keep its own colour and underline. While the item style
                        // applies to sub items, their own styles are ignored.
                        objListViewItem.UseItemStyleForSubItems = false;
                        objListViewItem.Tag = System.Convert.ToInt32(ds.Rows[i]["GROUP_SCHEDULER_ID"].ToString());
                        dtTime = System.Convert.ToDateTime(ds.Rows[i]["START_TIME"].ToString());
                        objListViewItem.SubItems.Add(Strings.Format(dtTime, Config.g_strCustomHourFormat).ToString());
                        dtTime2 = System.Convert.ToDateTime(ds.Rows[i]["STOP_TIME"].ToString());
                        objListViewItem.SubItems.Add(Strings.Format(dtTime2, Config.g_strCustomHourFormat).ToString());
                        objListViewItem.SubItems.Add(strSDM);
                        objListViewItem.SubItems[3].Tag = intSDMNo;

						// Only rows whose sub item 4 Tag is 1 react as a link to hover in
						// lvwSchedule_MouseMove and to click in lvwSchedule_MouseUp.
						if (System.Convert.ToInt32(ds.Rows[i]["CUSTOM_SCHEDULE"].ToString()) == 1)
						{
							objListViewItem.SubItems.Add("Custom Allowed List ON"); 
                            objListViewItem.SubItems[4].Tag = 1;
                            objListViewItem.SubItems[4].ForeColor = System.Drawing.SystemColors.HotTrack;
                            objListViewItem.SubItems[4].Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Underline);
						}
						else
						{
							objListViewItem.SubItems.Add("Internet ON");
                        objListViewItem.SubItems[4].Tag = 0;
                    }
						this.lvwSchedule.Items.Add(objListViewItem);
                        // Setting Descending first makes the toggle in sortListOnAdd end on
                        // Ascending for column 1, whichever column was sorted before. The rows
                        // therefore stay ascending on the start-time column.
                        this.m_lvwColumnSorter.Order = SortOrder.Descending;
                        this.lvwSchedule.ListViewItemSorter = this.m_lvwColumnSorter;
                        this.sortListOnAdd(ref this.lvwSchedule, 1);
                        // The sorter is detached after each sort. While ListViewItemSorter is set,
                        // the ListView re-sorts on every insert.
                        this.lvwSchedule.ListViewItemSorter = null;
					}
				}
			}
			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				 throw excp;
			}
			finally
			{
				objListViewItem = null;
			}
		}

		/// <summary>
		/// Reads the stored state only when m_intSchFor is 2 and returns false for any other value.
		/// A state of 1 means active.
		/// </summary>
		private bool getScheduleNow()
		{
			int intActiveState = 0;
			bool blnActiveState = false;
			try
			{
				if (this.m_intSchFor == 2)
				{
                    intActiveState = this.m_objSch.getAppSchedulerState(this.m_intSchGroup);
					if (intActiveState == 1)
					{
						blnActiveState = true;
					}
					else
					{
						blnActiveState = false;
					}
				}
			}

			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				 throw excp;
			}
			return blnActiveState;
		}

		/// <summary>
		/// Renders a weekday mask as text. The bits are Sun 1, Mon 2, Tue 4, Wed 8, Thu 16, Fri 32
		/// and Sat 64, matching GetWeekDaysNo. The output runs Monday first and Sunday last, so 67
		/// (1+2+64) gives "Mon Sat Sun ". Each name is followed by one space, which the parser in
		/// lvwSchedule_Click relies on.
		/// </summary>
		private string getWeekDays(int WeeKDaysNo)
		{
			string strWeeKDays = "";
			try
			{
				if (System.Convert.ToBoolean(WeeKDaysNo & 2))
				{
					strWeeKDays = "Mon ";
				}
				if (System.Convert.ToBoolean(WeeKDaysNo & 4))
				{
					strWeeKDays = strWeeKDays + "Tue ";
				}
				if (System.Convert.ToBoolean(WeeKDaysNo & 8))
				{
					strWeeKDays = strWeeKDays + "Wed ";
				}
				if (System.Convert.ToBoolean(WeeKDaysNo & 16))
				{
					strWeeKDays = strWeeKDays + "Thu ";
				}
				if (System.Convert.ToBoolean(WeeKDaysNo & 32))
				{
					strWeeKDays = strWeeKDays + "Fri ";
				}
				if (System.Convert.ToBoolean(WeeKDaysNo & 64))
				{
					strWeeKDays = strWeeKDays + "Sat ";
				}
				if (System.Convert.ToBoolean(WeeKDaysNo & 1))
				{
					strWeeKDays = strWeeKDays + "Sun ";
				}
			}

			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				throw excp;
			}
			return strWeeKDays;
		}

		/// <summary>
		/// Turns a month mask into text, with Jan as 1 and each later month doubling up to Dec as
		/// 2048. For example, 2049 gives "Jan Dec ". A mask of 0 gives an empty string.
		/// </summary>
		private string GetMonths(int monthsNo)
		{
			string strMonths = "";
			try
			{
				if (System.Convert.ToBoolean(monthsNo & 1))
				{
					strMonths = "Jan ";
				}
				if (System.Convert.ToBoolean(monthsNo & 2))
				{
					strMonths = strMonths + "Feb ";
				}
				if (System.Convert.ToBoolean(monthsNo & 4))
				{
					strMonths = strMonths + "Mar ";
				}
				if (System.Convert.ToBoolean(monthsNo & 8))
				{
					strMonths = strMonths + "Apr ";
				}
				if (System.Convert.ToBoolean(monthsNo & 16))
				{
					strMonths = strMonths + "May ";
				}
				if (System.Convert.ToBoolean(monthsNo & 32))
				{
					strMonths = strMonths + "Jun ";
				}
				if (System.Convert.ToBoolean(monthsNo & 64))
				{
					strMonths = strMonths + "Jul ";
				}
				if (System.Convert.ToBoolean(monthsNo & 128))
				{
					strMonths = strMonths + "Aug ";
				}
				if (System.Convert.ToBoolean(monthsNo & 256))
				{
					strMonths = strMonths + "Sep ";
				}
				if (System.Convert.ToBoolean(monthsNo & 512))
				{
					strMonths = strMonths + "Oct ";
				}
				if (System.Convert.ToBoolean(monthsNo & 1024))
				{
					strMonths = strMonths + "Nov ";
				}
				if (System.Convert.ToBoolean(monthsNo & 2048))
				{
					strMonths = strMonths + "Dec ";
				}
			}

			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				 throw excp;
			}

			return strMonths;
		}

		/// <summary>
		/// Builds the weekday mask that getWeekDays reads back. All seven days give 127. A result
		/// of 0 means nothing is ticked, and btnAddSchedule_Click refuses it.
		/// </summary>
		private short GetWeekDaysNo()
		{
			short strWeeKDaysNo = 0;
			try
			{
				if (this.chkSun.Checked)
				{
					strWeeKDaysNo = (short)(strWeeKDaysNo | 1);
				}
				if (this.chkMon.Checked)
				{
					strWeeKDaysNo = (short)(strWeeKDaysNo | 2);
				}
				if (this.chkTue.Checked)
				{
					strWeeKDaysNo = (short)(strWeeKDaysNo | 4);
				}
				if (this.chkWed.Checked)
				{
					strWeeKDaysNo = (short)(strWeeKDaysNo | 8);
				}
				if (this.chkThu.Checked)
				{
					strWeeKDaysNo = (short)(strWeeKDaysNo | 16);
				}
				if (this.chkFri.Checked)
				{
					strWeeKDaysNo = (short)(strWeeKDaysNo | 32);
				}
				if (this.chkSat.Checked)
				{
					strWeeKDaysNo = (short)(strWeeKDaysNo | 64);
				}
			}

			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				throw excp;
			}
			return strWeeKDaysNo;
		}

		

		/// <summary>
		/// Builds the month mask, one bit per month. All twelve months give 4095, which fits a
		/// short.
		/// </summary>
		private short GetMonthsNo()
		{
			short strMonthsNo = 0;
			try
			{
				if (this.chkJan.Checked)
				{
					strMonthsNo = (short)(strMonthsNo | 1);
				}
				if (this.chkFeb.Checked)
				{
					strMonthsNo = (short)(strMonthsNo | 2);
				}
				if (this.chkMar.Checked)
				{
					strMonthsNo = (short)(strMonthsNo | 4);
				}
				if (this.chkApr.Checked)
				{
					strMonthsNo = (short)(strMonthsNo | 8);
				}
				if (this.chkMay.Checked)
				{
					strMonthsNo = (short)(strMonthsNo | 16);
				}
				if (this.chkJun.Checked)
				{
					strMonthsNo = (short)(strMonthsNo | 32);
				}
				if (this.chkJul.Checked)
				{
					strMonthsNo = (short)(strMonthsNo | 64);
				}
				if (this.chkAug.Checked)
				{
					strMonthsNo = (short)(strMonthsNo | 128);
				}
				if (this.chkSep.Checked)
				{
					strMonthsNo = (short)(strMonthsNo | 256);
				}
				if (this.chkOct.Checked)
				{
					strMonthsNo = (short)(strMonthsNo | 512);
				}
				if (this.chkNov.Checked)
				{
					strMonthsNo = (short)(strMonthsNo | 1024);
				}
				if (this.chkDec.Checked)
				{
					strMonthsNo = (short)(strMonthsNo | 2048);
				}
			}

			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				throw excp;
			}
			return strMonthsNo;
		}

		/// <summary>
		/// Asks once, then removes every row from the store and the list.
		/// </summary>
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.lvwSchedule.Items.Count > 0)
				{
					System.Windows.Forms.DialogResult resMsg = MessageBox.Show("Are you sure you want to clear all the schedule(s)?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (resMsg == System.Windows.Forms.DialogResult.Yes)
					{
						foreach (System.Windows.Forms.ListViewItem itm in this.lvwSchedule.Items)
						{
							// Only rows the store confirms as removed are taken off the list.
							if (this.m_objSch.removeSchedule(System.Convert.ToInt32(itm.Tag), this.m_intSchGroup, this.m_intSchFor))
							{
								itm.Remove();
							}
						}
						this.DTPStart.Value = func.getCurDate();
						this.DTPStop.Value = func.getCurDate();
						this.DTPStart.Text = func.getCurDate().ToString(this.DTPStart.CustomFormat);
						this.DTPStop.Text = func.getCurDate().ToString(this.DTPStop.CustomFormat);
						this.clearAllDays();
						this.clearAllMonths();
						// Clearing always enables Apply, whatever state the scheduler button
						// shows.
						this.btnApply.Enabled = true;

                        if (m_intSchFor == 1)
                        {
                            if (lvwSchedule.Items.Count < intSCHlimit)
                            {
                                // Widens the column back to the limit plus 17 when fewer than
                                // intSCHlimit rows remain: 100 for column 0, 387 for column 3.
                                lvwSchedule.Columns[0].Width = intColumnWidthLimitSCH + intColumnWidthDiff;
                            }
                        }
                        else
                        {
                            if (lvwSchedule.Items.Count < intSCHlimit)
                            {
                                lvwSchedule.Columns[3].Width = intColumnWidthLimitApp + intColumnWidthDiff;
                            }
                        }
						
						scheduleButton();
						this.btnClear.Enabled = false;
					}
				}
			}
			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				MessageBox.Show(excp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			finally
			{
				this.btnAddSchedule.Text = "Add &Schedule";
				this.btnEdit.Text = "&Edit";
				this.lvwSchedule.Focus();
			}
		}

		/// <summary>
		/// Sends the group's app schedule to clients. intUnmanagedStatus is 1 or 2 only for console
		/// image index 3 or 4 with group type 0 or 1. Every other combination sends 0.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
            int intUnmanagedStatus = 0;
            try
            {
                if (BCAddin.intConsoleImageIndex == 3 || BCAddin.intConsoleImageIndex == 4)
                {
                    if (BCAddin.intConsoleGroupType == 0)
                    {
                        intUnmanagedStatus = 1;
                    }
                    else if (BCAddin.intConsoleGroupType == 1)
                    {
                        intUnmanagedStatus = 2;
                    }
                }
                else
                {
                    intUnmanagedStatus = 0;
                }

                BCAddin.SendMessageToConsole(BCDataProcess.getAppScheduleData(BCAddin.intConsoleObjectId.ToString(), 0, BCAddin.intConsoleGroupType, intUnmanagedStatus, BCAddin.strConsoleObjectName));
				// Apply is disabled only after the send returns. btnOK_Click and FormClosing treat
				// an enabled Apply as changes still unsent.
				this.btnApply.Enabled = false;
                BCAddin.SendLogToConsole("UTY: Schedules are added and applied to clients in app blocker.", 1, true);
			}

			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				// This HRESULT is treated as the group or computer having been removed, and the
				// form closes. Apply is still enabled at that point, so FormClosing asks before
				// quitting.
				if (Marshal.GetHRForException(excp) == -2147467262)
				{
					MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.Close();
				}
				else
				{
					MessageBox.Show(excp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			finally
			{
				this.btnOK.Focus();
			}
		}

		private void btnSchedule_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The mode is read from the button text, ampersand included. These literals must
				// match the ones set in scheduleButton.
				if (this.btnSchedule.Text == "Disable Sched&uler")
				{
					System.Windows.Forms.DialogResult resMsg = MessageBox.Show("Are you sure you want to disable the app blocker scheduler?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (resMsg == System.Windows.Forms.DialogResult.Yes)
					{
						this.m_objSch.UpdateAppScheduler(this.m_intSchGroup, 0);
					}
					else
					{
						return;
					}
					this.btnSchedule.Text = "Enable Sched&uler";
				}
				else
				{
					System.Windows.Forms.DialogResult resMsg = MessageBox.Show("Are you sure you want to enable the app blocker scheduler?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (resMsg == System.Windows.Forms.DialogResult.Yes)
					{
						this.m_objSch.UpdateAppScheduler(this.m_intSchGroup, 1);
						this.btnSchedule.Text = "Disable Sched&uler";
					}
				}
			}
			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				if (Marshal.GetHRForException(excp) == -2147467262 || Marshal.GetHRForException(excp) == -2147024809)
				{
					MessageBox.Show("The group/computer you are trying to access is removed. Please refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.Close();
				}
				else
				{
					MessageBox.Show(Marshal.GetHRForException(excp) + ": " + excp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			finally
			{
				// This finally block runs on every path, including a No answer and the early
				// return. Apply is therefore enabled after any click on this button.
				this.btnApply.Enabled = true;
				this.btnApply.Focus();
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.btnAdd.Enabled = false;
				// Grows the form by 208 and moves the bottom row down by 208 only. After Add, the
				// row therefore sits 3 pixels above its designer position (btnOK at 456). btnAdd
				// is disabled first, so the shift cannot be applied twice.
				this.Height += m_intButtonPositionY;
                this.PanelAdd.Visible = true;
				this.PanelAdd.Enabled = true;
				this.PanelAdd.Height = 251;
                ClearPosButton(btnClear);
                ClearPosButton(btnOK);
                ClearPosButton(btnCancel);
                ClearPosButton(btnApply);
                ClearPosButton(btnSchedule);
                ClearPosButton(lnkHelp); 
			}

			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				MessageBox.Show(excp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// The context menu's Remove item also runs this handler.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.lvwSchedule.SelectedItems.Count == 0)
				{
					MessageBox.Show("Please select the schedule to be removed.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.lvwSchedule.Focus();
					return;
				}
				System.Windows.Forms.DialogResult resMsg = MessageBox.Show("Are you sure you want to remove the schedule(s)?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (resMsg == System.Windows.Forms.DialogResult.Yes)
				{
					foreach (System.Windows.Forms.ListViewItem itm in this.lvwSchedule.SelectedItems)
					{
						// Only rows the store confirms as removed are taken off the list.
						if (this.m_objSch.removeSchedule(System.Convert.ToInt32(itm.Tag), this.m_intSchGroup, this.m_intSchFor))
						{
							itm.Remove();
						}
					}
					this.DTPStart.Value = func.getCurDate();
					this.DTPStop.Value = func.getCurDate();
					this.DTPStart.Text = func.getCurDate().ToString(this.DTPStart.CustomFormat);
					this.DTPStop.Text = func.getCurDate().ToString(this.DTPStop.CustomFormat);
					this.clearAllDays();
					this.clearAllMonths();
					this.scheduleButton();
					// When the scheduler is off and can be switched on, focus moves to its button
					// and Apply is left as it is. Otherwise the change is marked for sending.
					if (this.btnSchedule.Enabled && this.btnSchedule.Text == "Enable Sched&uler")
					{
						this.btnSchedule.Focus();
					}
					else
					{
						this.btnApply.Enabled = true;
						this.btnApply.Focus();
					}
				}
				if (this.lvwSchedule.Items.Count > 0)
				{
					this.btnClear.Enabled = true;
				}
				else
				{
					this.btnClear.Enabled = false;
				}
			}
			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				MessageBox.Show(excp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			finally
			{
				this.btnAddSchedule.Text = "Add &Schedule";
				this.btnEdit.Text = "&Edit";
			}
		}

		/// <summary>
		/// Copies the focused row into the editor: its type, the ticked days or months, and its
		/// times. The boxes are cleared first so ticks from an earlier row do not remain. KeyUp and
		/// btnEdit_Click also call this method; e is not read.
		/// </summary>
		private void lvwSchedule_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ListViewItem objListViewItem = null;
			string strStartDateTime = null;
			string strStopDateTime = null;
			string dtStartTime = null;
			string dtStopTime = null;

			try
			{
				this.clearAllDays();
				this.clearAllMonths();
                if (this.lvwSchedule.FocusedItem != null)
                {
                    objListViewItem = this.lvwSchedule.FocusedItem;
                    if (objListViewItem != null)
                    {
                        dtStopTime = objListViewItem.SubItems[3].Text;
					        // Setting the combo item first fires cmbSchedule_SelectedIndexChanged,
					        // which shows the matching group box. checkBoxByName chooses weekdays
					        // or months by that visibility, so this order must stay.
					        if (objListViewItem.Text == "Daily")
					        {
                            cmbSchedule.SelectedItem = "Daily";
                        }
					        else if (objListViewItem.Text == "Weekly")
					        {
                            cmbSchedule.SelectedItem = "Weekly";
                            // Each token of the day or month text is exactly four characters,
                            // three letters and a space, as getWeekDays and GetMonths build it.
                            // The loop strips one token per pass until the text is empty, so the
                            // text must keep that width for the loop to reach the empty string.
                            while (!(dtStopTime == ""))
                            {
                                if (dtStopTime.Length > 0 && dtStopTime.IndexOf(" ") > 0 && dtStopTime.Length >= 4)
                                {
                                    dtStartTime = dtStopTime.Substring(0, 4);
                                    this.checkBoxByName(dtStartTime);
											dtStopTime = dtStopTime.Remove(0, 4);
                                }
                            }
                        }
					        else if (objListViewItem.Text == "Monthly")
					        {
                            cmbSchedule.SelectedItem = "Monthly";
                            while (!(dtStopTime == ""))
                            {
                                if (dtStopTime.Length > 0 && dtStopTime.IndexOf(" ") > 0 && dtStopTime.Length >= 4)
                                {
                                    dtStartTime = dtStopTime.Substring(0, 4);
                                    this.checkBoxByName(dtStartTime);
											dtStopTime = dtStopTime.Remove(0, 4);
                                }
                            }
                        }
                        // List times are prefixed with today's date and parsed under
                        // Config.g_cLOCALCULTURE. The text must be in that culture's format; only
                        // the time of day is kept in use.
                        System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
						    strStartDateTime = System.DateTime.Now.ToShortDateString() + " " + objListViewItem.SubItems[1].Text.Trim();
						    strStopDateTime = System.DateTime.Now.ToShortDateString() + " " + objListViewItem.SubItems[2].Text.Trim();
                        DTPStart.Value = System.Convert.ToDateTime(strStartDateTime);
                        DTPStop.Value = System.Convert.ToDateTime(strStopDateTime);

                        // lvwSchedule_MouseUp passes m_intSelectedCustomId on when the custom cell
                        // is clicked. It is 0 for ordinary rows.
                        if (System.Convert.ToInt32(objListViewItem.SubItems[4].Tag) == 1) //if custom scheduler
                        {
                            m_intSelectedCustomId = System.Convert.ToInt32(objListViewItem.Tag);
                        }
                        else
                        {
                            m_intSelectedCustomId = 0;
                        }
					}
				}
			}
			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				MessageBox.Show(excp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			finally
			{
                objListViewItem=null;
                
			}
		}

		private void checkBoxByName(string strName)
		{
			try
			{
				// Control.Visible reads false while any parent is hidden, so these branches act
				// only once PanelAdd is shown. btnEdit_Click opens the panel before it calls
				// lvwSchedule_Click.
				if (this.GBweekly.Visible)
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
				else if (this.GBMonthly.Visible)
				{
					switch (strName.Trim())
					{
						case "Jan": 
							chkJan.Checked = true;
							break;
						case "Feb": 
							chkFeb.Checked = true;
							break;
						case "Mar": 
							chkMar.Checked = true;
							break;
						case "Apr": 
							chkApr.Checked = true;
							break;
						case "May": 
							chkMay.Checked = true;
							break;
						case "Jun": 
							chkJun.Checked = true;
							break;
						case "Jul": 
							chkJul.Checked = true;
							break;
						case "Aug": 
							chkAug.Checked = true;
							break;
						case "Sep": 
							chkSep.Checked = true;
							break;
						case "Oct": 
							chkOct.Checked = true;
							break;
						case "Nov": 
							chkNov.Checked = true;
							break;
						case "Dec": 
							chkDec.Checked = true;
							break;
					}
				}
			}

			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				throw excp;
			}
		}

		private void clearAllDays()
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

			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				throw excp;
			}
		}

		private void clearAllMonths()
		{
			try
			{
				this.chkJan.Checked = false;
				this.chkFeb.Checked = false;
				this.chkMar.Checked = false;
				this.chkApr.Checked = false;
				this.chkMay.Checked = false;
				this.chkJun.Checked = false;
				this.chkJul.Checked = false;
				this.chkAug.Checked = false;
				this.chkSep.Checked = false;
				this.chkOct.Checked = false;
				this.chkNov.Checked = false;
				this.chkDec.Checked = false;
			}

			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				throw excp;
			}
		}

		private void lvwSchedule_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Ctrl+A selects every row.
				if (e.Modifiers == System.Windows.Forms.Keys.Control && e.KeyCode == System.Windows.Forms.Keys.A)
				{
					foreach (System.Windows.Forms.ListViewItem itmX in this.lvwSchedule.Items)
					{
						itmX.Selected = true;
					}
				}
			}

			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				MessageBox.Show(excp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void lvwSchedule_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			System.EventArgs dummy = null;
			try
			{
				// Refreshes the editor after keyboard navigation, the same way a mouse click does.
				this.lvwSchedule_Click(sender, dummy);
			}

			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				MessageBox.Show(excp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void frmScheduler_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// An enabled Apply marks changes not yet sent. When nothing is pending and
				// m_intSchFor is 1, a custom schedule count of 0 also prompts. Answering No
				// cancels the close.
				if (this.btnApply.Enabled)
				{
					System.Windows.Forms.DialogResult resMsg = MessageBox.Show("Are you sure you want to quit without applying the changes to the clients?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (resMsg == System.Windows.Forms.DialogResult.No)
					{

						e.Cancel = true;
					}
				}
				else if (this.m_intSchFor == 1 && this.m_objSch.getCustomSchedulCount(this.m_intSchGroup) == 0)
				{
					System.Windows.Forms.DialogResult resMsg = MessageBox.Show("Custom Allowed List is empty for one or more schedules. \n Are you sure you want to quit without applying the changes?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (resMsg == System.Windows.Forms.DialogResult.No)
					{
						e.Cancel = true;
					}
				}
			}
			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				MessageBox.Show(excp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

        private void frmScheduler_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape closes through FormClosing, so the unsent-changes prompt still applies.
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    this.Close();
                }
            }
            catch (System.Exception excp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
                
            }
        }

		private void lvwSchedule_MouseUp(object sender, MouseEventArgs e)
		{
			System.Drawing.Point point = new System.Drawing.Point();
			int intSubIx = 0;

            bool viewStatus = false;
			try
			{
				System.Windows.Forms.ListViewHitTestInfo hit = lvwSchedule.HitTest(e.Location);
				if (hit.Item != null)
				{
					// intSubIx stays 0 when nothing is hit, so the custom-cell branch needs both
					// an item and column 4.
					intSubIx = hit.Item.SubItems.IndexOf(hit.SubItem);
				}
				System.Windows.Forms.ListView listview = (System.Windows.Forms.ListView)sender;
				point = new System.Drawing.Point(e.X, e.Y);
				System.Windows.Forms.ListViewItem item = listview.GetItemAt(point.X, point.Y);
				if (item == null)
				{
					listview.ContextMenu = null;
					if (listview.FocusedItem != null)
					{
						listview.FocusedItem.Focused = false;
					}
				}
				else if (e.Button == MouseButtons.Right)
				{
					listview.ContextMenuStrip = this.cMnuList;
				}
                else if ((intSubIx == 4) && (System.Convert.ToInt32(hit.SubItem.Tag) == 1))
                {
                    // The custom list editor receives Apply's current state by ref. Apply then
                    // takes whatever state the editor hands back.
                    viewStatus = btnApply.Enabled;
                    func.showURLfilter(m_intSchGroup.ToString(), "", true, this.m_intSelectedCustomId,ref viewStatus, false);
                    btnApply.Enabled = viewStatus;
                }
			}
			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				MessageBox.Show(excp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void mnuRemove_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.btnDelete_Click(sender, e);
			}

			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
			}
		}

		private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            System.Drawing.Point point = Location;
            func.showHelp(point.X + lnkHelp.Location.X + 7, (Location.Y + lnkHelp.Location.Y) + 24, this);
        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}

			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Applies pending changes, then closes only if Apply ended disabled, meaning the
				// send completed. After a failed send the dialog stays open.
				if (this.btnApply.Enabled)
				{
					this.btnApply_Click(sender, e);
				}
				if (!this.btnApply.Enabled)
				{
					this.Close();
				}
			}

			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
			}
		}

		private void frmScheduler_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		/// <summary>
		/// Returns true when the new time window does not overlap the listed one. All four strings
		/// are parsed under Config.g_cLOCALCULTURE, so they must be in a format that culture reads.
		/// A parse failure is logged and rethrown.
		/// </summary>
		public bool IsTimeValid(string sStartTime, string sEndTime, string sListStartTime, string sListEndTime)
		{
			System.DateTime startdatetime;
			System.DateTime enddatetime;
			System.DateTime liststartdatetime;
			System.DateTime listenddatetime;
			bool bIsValid = false;
			try
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				startdatetime = System.Convert.ToDateTime(sStartTime);
				liststartdatetime = System.Convert.ToDateTime(sListStartTime);
				enddatetime = System.Convert.ToDateTime(sEndTime);
				listenddatetime = System.Convert.ToDateTime(sListEndTime);
				// An existing window clashes when the new start or the new stop falls inside it,
				// or when the new window encloses it. The ends are inclusive, so a new 09:00-10:00
				// clashes with an existing 10:00-11:00 because the new stop equals the existing
				// start.
				if ((startdatetime >= liststartdatetime && startdatetime <= listenddatetime) | (enddatetime >= liststartdatetime && enddatetime <= listenddatetime) | (startdatetime < liststartdatetime && enddatetime > listenddatetime))
				{
					bIsValid = false;
				}
				else
				{
					bIsValid = true;
				}
			}

			catch (System.Exception excp)
			{
				bIsValid = false;
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				throw excp;
			}
			return bIsValid;
		}

		/// <summary>
		/// Returns true when the new schedule and the listed one share no weekday or month bit. A
		/// listed Daily entry always returns false because it covers every day. Schedules of
		/// different types always return false, since their days always coincide.
		/// </summary>
		public bool IsDayWeekMonthValid(string sScheduleType, string sListScheduleType, int nMonthDayWeek, int nListMonthDayWeek)
		{
			try
			{
				if (sListScheduleType == "Weekly" | sListScheduleType == "Monthly")
				{
					if (sScheduleType == sListScheduleType && (nMonthDayWeek & nListMonthDayWeek) == 0)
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
			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				throw excp;
			}
		}

		private void btnAddSchedule_Click(object sender, System.EventArgs e)
		{
			string strStartTime = null;
			string strStopTime = null;
			string strScheduleType = null;
			string strMonthsDays = null;
			short shrdaily_weekly_monthly = 0;
			short shrWeekDaysNo = 0;
			short shrMonthsNo = 0;
			short shrDayMonthNo = 0;
			short shrCheck = 0;
            int intScheduleID = 0;
            short shrCustomScheduler = 0;
			System.Windows.Forms.ListViewItem lvwItmSchedule = null;

			try
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				// At most 20 rows are allowed; this check runs before any other.
				if (lvwSchedule.Items.Count >= 20)
				{
					MessageBox.Show("Maximum no. of schedules allowed is 20.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				// Both values are formatted with the hour format and parsed back, so only the time
				// of day is compared. The stop must be strictly later, so a zero-length window or
				// one that runs past midnight, such as 22:00-02:00, is refused.
				if (System.DateTime.Compare(System.Convert.ToDateTime(Strings.Format(this.DTPStop.Value, Config.g_strCustomHourFormat)), System.Convert.ToDateTime(Strings.Format(this.DTPStart.Value, Config.g_strCustomHourFormat))) <= 0)
				{
					MessageBox.Show("Stop Time should be greater than Start Time.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				if (this.cmbSchedule.SelectedItem.ToString() == "Daily")
				{
					strMonthsDays = "";
					shrDayMonthNo = 0;
					shrdaily_weekly_monthly = this.m_objSch.m_cINTDAILYSCH;
				}
				else if (this.cmbSchedule.SelectedItem.ToString() == "Weekly")
				{
					shrWeekDaysNo = this.GetWeekDaysNo();
					if (shrWeekDaysNo == 0)
					{
						MessageBox.Show("Please select weekdays!", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
					shrDayMonthNo = shrWeekDaysNo;
					strMonthsDays = this.getWeekDays(shrWeekDaysNo);
					shrdaily_weekly_monthly = this.m_objSch.m_cINTWEEKLYSCH;
				}
				else if (this.cmbSchedule.SelectedItem.ToString() == "Monthly")
				{
					shrMonthsNo = this.GetMonthsNo();
					if (shrMonthsNo == 0)
					{
						MessageBox.Show("Please select months.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
					shrDayMonthNo = shrMonthsNo;
					strMonthsDays = this.GetMonths(shrMonthsNo);
					shrdaily_weekly_monthly = this.m_objSch.m_cINTMONTHLYSCH;
				}
				strStartTime = Strings.Format(this.DTPStart.Value, Config.g_strCustomHourFormat);
				strStopTime = Strings.Format(this.DTPStop.Value, Config.g_strCustomHourFormat);
				strScheduleType = this.cmbSchedule.SelectedItem.ToString();
				foreach (System.Windows.Forms.ListViewItem objItm in this.lvwSchedule.Items)
				{
					if (btnAddSchedule.Text == "Add &Schedule")
					{
						// A candidate is refused only when both tests fail. That means its time
						// overlaps an existing entry, and the two masks intersect or the existing
						// entry is Daily. For example, weekly Mon 09:00-10:00 beside weekly Tue
						// 09:00-10:00 is accepted, since 2 & 4 is 0.
						if (this.IsTimeValid(strStartTime, strStopTime, objItm.SubItems[1].Text, objItm.SubItems[2].Text) || this.IsDayWeekMonthValid(strScheduleType, System.Convert.ToString(objItm.SubItems[0].Text), shrDayMonthNo, System.Convert.ToInt16(objItm.SubItems[3].Tag)))
						{

						}
						else
						{
							MessageBox.Show("The Schedule time already exists, it overlaps with an existing schedule.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
					}
					else
					{
						// In update mode the selected row is the one being edited, so it is passed
						// over instead of being compared with itself.
						if ((objItm.Selected) || this.IsTimeValid(strStartTime, strStopTime, objItm.SubItems[1].Text, objItm.SubItems[2].Text) || this.IsDayWeekMonthValid(strScheduleType, System.Convert.ToString(objItm.SubItems[0].Text), shrDayMonthNo, System.Convert.ToInt16(objItm.SubItems[3].Tag)))
						{

						}
						else
						{
							MessageBox.Show("The Schedule time already exists, it overlaps with an existing schedule.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
					}
				}
                if (btnAddSchedule.Text == "Add &Schedule")
                {
                    intScheduleID = this.m_objSch.addSchedule(System.Convert.ToString(BCAddin.intConsoleGroupId), shrdaily_weekly_monthly, shrWeekDaysNo, shrMonthsNo, strStartTime, strStopTime, this.m_intSchFor, shrCheck, shrCustomScheduler);
                    // An id of 0 or less means the schedule was not stored, and no row is added.
                    if (intScheduleID > 0)
                    {
                        lvwItmSchedule = new System.Windows.Forms.ListViewItem(strScheduleType);
                        lvwItmSchedule.Tag = intScheduleID;
                        lvwItmSchedule.SubItems.Add(strStartTime);
                        lvwItmSchedule.SubItems.Add(strStopTime);
                        lvwItmSchedule.SubItems.Add(strMonthsDays);
                        lvwItmSchedule.SubItems[3].Tag = shrDayMonthNo;

                        if (shrCustomScheduler == 1)
                        {
                            lvwItmSchedule.UseItemStyleForSubItems = false;
                            lvwItmSchedule.SubItems.Add("Custom Allowed List ON");
                            lvwItmSchedule.SubItems[4].Tag = (object)1;
                            lvwItmSchedule.SubItems[4].ForeColor = System.Drawing.SystemColors.HotTrack;
                            lvwItmSchedule.SubItems[4].Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Underline);
                        }
                        else
                        {
                            lvwItmSchedule.SubItems.Add("Internet ON");
                            lvwItmSchedule.SubItems[4].Tag = (object)0;
                        }

                        this.lvwSchedule.Items.Add(lvwItmSchedule);
                        this.m_lvwColumnSorter.Order = SortOrder.Descending;
                        this.lvwSchedule.ListViewItemSorter = this.m_lvwColumnSorter;
                        this.sortListOnAdd(ref this.lvwSchedule, 1);
                        this.lvwSchedule.ListViewItemSorter = null;
                        lvwItmSchedule.Selected = true;
                        lvwItmSchedule.EnsureVisible();
                        if (m_intSchFor == 1)
                        {
                            if (lvwSchedule.Items.Count >= intSCHlimit)
                            {
                                lvwSchedule.Columns[0].Width = intColumnWidthLimitSCH;
                            }
                        }
                        else
                        {
                            if (lvwSchedule.Items.Count >= intSCHlimit)
                            {
                                lvwSchedule.Columns[3].Width = intColumnWidthLimitApp;
                            }
                        }
                    }
                }
                else
                {
                    // The update uses the focused row's Tag as the schedule id. That row is
                    // refreshed in place only when updateSchedule returns true.
                    intScheduleID = System.Convert.ToInt32(lvwSchedule.FocusedItem.Tag);
                    shrCustomScheduler = System.Convert.ToInt16(lvwSchedule.FocusedItem.SubItems[4].Tag);
                    if (m_objSch.updateSchedule(intScheduleID, BCAddin.intConsoleGroupId, shrdaily_weekly_monthly, shrWeekDaysNo, shrMonthsNo, strStartTime, strStopTime, m_intSchFor, shrCheck, shrCustomScheduler))
                    {
                        lvwItmSchedule = lvwSchedule.FocusedItem;
                        lvwItmSchedule.SubItems[0].Text = strScheduleType;
                        lvwItmSchedule.SubItems[1].Text = strStartTime;
                        lvwItmSchedule.SubItems[2].Text = strStopTime;
                        lvwItmSchedule.SubItems[3].Text = strMonthsDays;
                        lvwItmSchedule.SubItems[3].Tag = shrDayMonthNo;

                        if (shrCustomScheduler == 1)
                        {
                            lvwItmSchedule.UseItemStyleForSubItems = false;
                            lvwItmSchedule.SubItems[4].Text = "Custom Allowed List ON";
                            lvwItmSchedule.SubItems[4].Tag = (object)1;
                            lvwItmSchedule.SubItems[4].ForeColor = System.Drawing.SystemColors.HotTrack;
                            lvwItmSchedule.SubItems[4].Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Underline);
                        }
                        else
                        {
                            // Restores item styling so the row loses the custom cell's colour and
                            // underline.
                            lvwItmSchedule.UseItemStyleForSubItems = true;
                            lvwItmSchedule.SubItems[4].Text = "Internet ON";
                            lvwItmSchedule.SubItems[4].Tag = (object)0;
                        }
                        this.m_lvwColumnSorter.Order = SortOrder.Descending;
                        this.lvwSchedule.ListViewItemSorter = this.m_lvwColumnSorter;
                        this.sortListOnAdd(ref this.lvwSchedule, 1);
                        this.lvwSchedule.ListViewItemSorter = null;
                        lvwItmSchedule.Selected = true;
                        lvwItmSchedule.EnsureVisible();
                        btnEdit.Text = "&Edit";
                        btnAddSchedule.Text = "Add &Schedule";
			}
                }
				DTPStart.Value = func.getCurDate();
				DTPStop.Value = func.getCurDate();
				DTPStart.Text = func.getCurDate().ToString(DTPStart.CustomFormat);
				DTPStop.Text = func.getCurDate().ToString(DTPStop.CustomFormat);

				scheduleButton();
				// Same rule as after a removal: a disabled scheduler takes focus instead of
				// enabling Apply.
				if (btnSchedule.Enabled && btnSchedule.Text == "Enable Sched&uler")
				{
					btnSchedule.Focus();
				}
				else
				{
					btnApply.Enabled = true;
					btnApply.Focus();
				}
				clearAllDays();
				clearAllMonths();
			}
			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				MessageBox.Show(excp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			finally
			{
				lvwItmSchedule = null;
			}
		}

		private void cmbSchedule_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (this.cmbSchedule.SelectedItem.ToString() == "Daily")
				{
					this.GBMonthly.Visible = false;
					this.GBweekly.Visible = false;
					this.GBdaily.Visible = true;
				}
				else if (this.cmbSchedule.SelectedItem.ToString() == "Weekly")
				{
					this.GBMonthly.Visible = false;
					this.GBdaily.Visible = false;
					this.GBweekly.Visible = true;
				}
				else if (this.cmbSchedule.SelectedItem.ToString() == "Monthly")
				{
					this.GBdaily.Visible = false;
					this.GBweekly.Visible = false;
					this.GBMonthly.Visible = true;
				}
			}

			catch (System.Exception excp)
			{
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
				MessageBox.Show(excp.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

        private void lvwSchedule_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
                System.Windows.Forms.ListViewItem item = lvwSchedule.GetItemAt(e.X, e.Y);
                if (item != null)
                {
                    // Only the custom cell of a row whose Tag is 1 shows the hand cursor.
                    if (item.SubItems[4].Bounds.Contains(point) && System.Convert.ToInt32(item.SubItems[4].Tag) == 1)
                    {
                        lvwSubItm = item.SubItems[4];
                        lvwSchedule.Cursor = System.Windows.Forms.Cursors.Hand;
                    }
                    else
                    {
                        lvwSchedule.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                }
                else
                {
                    lvwSchedule.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
            catch (System.Exception excp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
            }
        }

        /// <summary>
        /// Edit mode is held in the button texts. While btnAddSchedule reads "Update
        /// &amp;Schedule", btnAddSchedule_Click updates the focused row instead of adding one. A
        /// second click cancels edit mode.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            try
            {

                if (btnEdit.Text == "&Edit")
                {
                    if (lvwSchedule.SelectedItems.Count == 0)
                    {
                        lvwSchedule.Focus();
                        return;
                    }
                    if (btnAdd.Enabled)
                    {
                        // Opens the add area first, because the editor fill below needs the group
                        // boxes visible.
                        btnAdd_Click(sender, e);
                    }
                    lvwSchedule_Click(sender, e);
                    btnAddSchedule.Text = "Update &Schedule";
                    btnEdit.Text = "Cancel &Edit";
                    DTPStart.Focus();
                }
                else
                {
                    btnAddSchedule.Text = "Add &Schedule";
                    btnEdit.Text = "&Edit";
                    lvwSchedule.Focus();
                }
            }
            catch (System.Exception excp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);
            }
        }

        private void lvwSchedule_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (lvwSchedule.SelectedItems.Count > 0)
                {
                    btnEdit.Enabled = true;
                    btnDelete.Enabled = true;
                }
                else
                {
                    btnEdit.Enabled = false;
                    btnDelete.Enabled = false;
					// Losing the selection drops back to add mode, since the update path works on
					// the focused row.
					btnAddSchedule.Text = "Add &Schedule";
					btnEdit.Text = "&Edit";
				}

                if (lvwSchedule.Items.Count > 0)
                {
                    btnClear.Enabled = true;
                }
                else
                {
                    btnClear.Enabled = false;
                }
            }
            catch (System.Exception excp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);                
            }
        }

        private void lvwSchedule_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                // This uses the same attach, sort and detach pattern as after an add, so a later
                // Items.Add does not reorder the list by the clicked column.
                this.lvwSchedule.ListViewItemSorter = this.m_lvwColumnSorter;
                this.sortList(sender, e);
                this.lvwSchedule.ListViewItemSorter = null;
            }

            catch (System.Exception excp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excp) + ": " + excp.Message + Environment.NewLine + excp.StackTrace);

            }
        }        

	}
}
