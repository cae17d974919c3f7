/*
 * Edits the database backup schedule and can copy the live database file on demand. On load, the
 * stored schedule row is decoded into the enable box, the Daily/Weekly/Monthly choice, the weekday
 * or month bitmask checkboxes, the start time and the path. Apply encodes the same controls back
 * with the same codes and bits, saves them, and passes them on through socketConsole. Most control
 * events only enable Apply, which serves as the form's unsaved-changes flag that OK reads before
 * closing. Run Backup Now finds the database through the Firebird registry key and its
 * aliases.conf, then copies it on a worker thread into a new timestamped folder while the UI
 * thread polls flags shared with that thread.
 */
using System;
using System.Collections;
using System.Data;
 
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using System.Management;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;

namespace BelreRix
{
	/// <summary>
	/// The schedule lives only in the controls, so FillBackupScheduler and btnApply_Click are the
	/// two places that must agree on schedule codes and bit values.
	/// </summary>
	public class frmBackupSchedule : System.Windows.Forms.Form
	{
		#region " Windows Form Designer generated code "

		public frmBackupSchedule()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();

			//Add any initialization after the InitializeComponent() call

		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// Only managed disposal releases the designer's component container, which owns
			// toolTipHelp.
			if (disposing)
			{
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblTitle;
        internal System.Windows.Forms.Label lblHeader;
        internal System.Windows.Forms.CheckBox chkFri;
        internal System.Windows.Forms.CheckBox chkWed;
        internal System.Windows.Forms.CheckBox chkSat;
        internal System.Windows.Forms.CheckBox chkTue;
        internal System.Windows.Forms.CheckBox chkThu;
        internal System.Windows.Forms.CheckBox chkMon;
        internal System.Windows.Forms.CheckBox chkSun;
        /// <summary>
        /// grpWeek, grpDaily and grpMonthly sit at nearly the same spot with the same size;
        /// cboSchedule_SelectedIndexChanged shows one of them and hides the other two.
        /// </summary>
        internal System.Windows.Forms.GroupBox grpWeek;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// The Enabled state of btnApply doubles as the unsaved-changes flag: change handlers set
        /// it, a successful save clears it, and btnOk_Click reads it.
        /// </summary>
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Label lblTime;
        internal System.Windows.Forms.Label lblSchedule;
        internal System.Windows.Forms.ComboBox cboSchedule;
        internal System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.GroupBox groupBox2;
        internal System.Windows.Forms.Label lblInfo;
        internal System.Windows.Forms.GroupBox grpDaily;
        internal System.Windows.Forms.GroupBox grpMonthly;
        internal System.Windows.Forms.CheckBox chkDec;
        internal System.Windows.Forms.CheckBox chkJan;
        internal System.Windows.Forms.CheckBox chkNov;
        internal System.Windows.Forms.CheckBox chkFeb;
        internal System.Windows.Forms.CheckBox chkOct;
        internal System.Windows.Forms.CheckBox chkMar;
        internal System.Windows.Forms.CheckBox chkSep;
        internal System.Windows.Forms.CheckBox chkApr;
        internal System.Windows.Forms.CheckBox chkAug;
        internal System.Windows.Forms.CheckBox chkMay;
        internal System.Windows.Forms.CheckBox chkJul;
        internal System.Windows.Forms.CheckBox chkJun;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkEnable;
        private System.Windows.Forms.GroupBox grpPath;
        /// <summary>
        /// Must be non-empty for Apply to save; it is also the root under which Run Backup Now
        /// creates its timestamped folder.
        /// </summary>
        private System.Windows.Forms.TextBox txtBackupPath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// lblNote and picHelp are made visible by EnableOrDisableCtrls only when
        /// Config.isRemoteServer is true.
        /// </summary>
        private System.Windows.Forms.Label lblNote;
        /// <summary>
        /// Disabled while a manual backup runs; btnPnlCancel_Click or the finally block of
        /// BackupDatabase enables it again.
        /// </summary>
        private System.Windows.Forms.Button btnRunBkp;



		/// <summary>
		/// Standard Win32 predefined handle values for the two hives, passed straight to
		/// RegOpenKeyEx as a UIntPtr.
		/// </summary>
		public static System.UIntPtr HKEY_LOCAL_MACHINE = new System.UIntPtr(0x80000002u);
		public static System.UIntPtr HKEY_CURRENT_USER = new System.UIntPtr(0x80000001u);
		/// <summary>
		/// Repeats the same two handles; GetRegKey64 opens its keys through the HKEY_LOCAL_MACHINE
		/// member here.
		/// </summary>
		public static class RegHive
		{
            public static System.UIntPtr HKEY_LOCAL_MACHINE = new System.UIntPtr(0x80000002u); // hive HKEY_LOCAL_MACHINE &H80000002
            public static System.UIntPtr HKEY_CURRENT_USER = new System.UIntPtr(0x80000001u);
		}

		/// <summary>
		/// Access-mask bits for the samDesired argument of RegOpenKeyEx. WOW64_64Key and
		/// WOW64_32Key pick the 64-bit or 32-bit registry view, and GetRegKey64 ORs one of them
		/// with QueryValue, e.g. 0x1 | 0x100 = 0x101.
		/// </summary>
		public enum RegSAM
		{
			QueryValue = 0x1,
			SetValue = 0x2,
			CreateSubKey = 0x4,
			EnumerateSubKeys = 0x8,
			Notify = 0x10,
			CreateLink = 0x20,
			WOW64_32Key = 0x200,
			WOW64_64Key = 0x100,
			/// <summary>
			/// Both view bits together: 0x100 | 0x200 = 0x300.
			/// </summary>
			WOW64_Res = 0x300,
			Read = 0x20019,
			Write = 0x20006,
			Execute = 0x20019,
			AllAccess = 0xF003F
		}
        /// <summary>
        /// Each registry call is declared twice, differing only in whether the key handle is an int
        /// or an IntPtr; GetRegKey64 uses the IntPtr set.
        /// </summary>
        [DllImport("Advapi32.dll", EntryPoint = "RegOpenKeyEx")]
		private static extern uint RegOpenKeyEx(System.UIntPtr hKey, string lpSubKey, uint ulOptions, int samDesired, out int phkResult);
        [DllImport("Advapi32.dll", EntryPoint = "RegCloseKey")]
		private static extern uint RegCloseKey(int hKey);
        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx")]
		public static extern int RegQueryValueEx(int hKey, string lpValueName, int lpReserved, ref uint lpType, System.Text.StringBuilder lpData, ref uint lpcbData);
        [DllImport("Advapi32.dll", EntryPoint = "RegOpenKeyEx")]
		private static extern uint RegOpenKeyEx(System.UIntPtr hKey, string lpSubKey, uint ulOptions, int samDesired, out System.IntPtr phkResult);
        [DllImport("Advapi32.dll", EntryPoint = "RegCloseKey")]
		private static extern uint RegCloseKey(System.IntPtr hKey);
        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx")]
		private static extern int RegQueryValueEx(System.IntPtr hKey, string lpValueName, int lpReserved, ref uint lpType, System.Text.StringBuilder lpData, ref uint lpcbData);
		

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		internal System.Windows.Forms.ToolTip toolTipHelp;
        /// <summary>
        /// Holds the progress text, the animated image and the OK button for Run Backup Now;
        /// whether it is visible decides if BackupDatabase re-enables btnRunBkp in its finally
        /// block.
        /// </summary>
        internal CustomPanel pnlStatus;
        private PictureBox picHelp;
        private Button btnPnlCancel;
        private Label lblStatus;
        private PictureBox picImage;
		/// <summary>
		/// Besides sizes and positions, this wires every checkbox, the combo, the picker, the path
		/// box and all the buttons to the handlers below, starts btnApply disabled, and hides
		/// pnlStatus, lblNote and picHelp until code shows them.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBackupSchedule));
            lblTitle = new System.Windows.Forms.Label();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            lblHeader = new System.Windows.Forms.Label();
            chkFri = new System.Windows.Forms.CheckBox();
            chkWed = new System.Windows.Forms.CheckBox();
            chkSat = new System.Windows.Forms.CheckBox();
            chkTue = new System.Windows.Forms.CheckBox();
            chkThu = new System.Windows.Forms.CheckBox();
            chkMon = new System.Windows.Forms.CheckBox();
            chkSun = new System.Windows.Forms.CheckBox();
            grpWeek = new System.Windows.Forms.GroupBox();
            btnCancel = new System.Windows.Forms.Button();
            btnApply = new System.Windows.Forms.Button();
            btnOk = new System.Windows.Forms.Button();
            lblTime = new System.Windows.Forms.Label();
            lblSchedule = new System.Windows.Forms.Label();
            cboSchedule = new System.Windows.Forms.ComboBox();
            dtpStart = new System.Windows.Forms.DateTimePicker();
            groupBox2 = new System.Windows.Forms.GroupBox();
            lblInfo = new System.Windows.Forms.Label();
            grpDaily = new System.Windows.Forms.GroupBox();
            grpMonthly = new System.Windows.Forms.GroupBox();
            chkDec = new System.Windows.Forms.CheckBox();
            chkJan = new System.Windows.Forms.CheckBox();
            chkNov = new System.Windows.Forms.CheckBox();
            chkFeb = new System.Windows.Forms.CheckBox();
            chkOct = new System.Windows.Forms.CheckBox();
            chkMar = new System.Windows.Forms.CheckBox();
            chkSep = new System.Windows.Forms.CheckBox();
            chkApr = new System.Windows.Forms.CheckBox();
            chkAug = new System.Windows.Forms.CheckBox();
            chkMay = new System.Windows.Forms.CheckBox();
            chkJul = new System.Windows.Forms.CheckBox();
            chkJun = new System.Windows.Forms.CheckBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            chkEnable = new System.Windows.Forms.CheckBox();
            grpPath = new System.Windows.Forms.GroupBox();
            lblNote = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            btnBrowse = new System.Windows.Forms.Button();
            txtBackupPath = new System.Windows.Forms.TextBox();
            btnRunBkp = new System.Windows.Forms.Button();
            picHelp = new System.Windows.Forms.PictureBox();
            toolTipHelp = new System.Windows.Forms.ToolTip(components);
            pnlStatus = new CustomPanel();
            btnPnlCancel = new System.Windows.Forms.Button();
            lblStatus = new System.Windows.Forms.Label();
            picImage = new System.Windows.Forms.PictureBox();
            grpWeek.SuspendLayout();
            groupBox2.SuspendLayout();
            grpDaily.SuspendLayout();
            grpMonthly.SuspendLayout();
            groupBox1.SuspendLayout();
            grpPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picHelp).BeginInit();
            pnlStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picImage).BeginInit();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.ForeColor = System.Drawing.SystemColors.Highlight;
            lblTitle.Location = new System.Drawing.Point(42, 31);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(339, 13);
            lblTitle.TabIndex = 81;
            lblTitle.Text = "Back up the BelreRix database automatically at a scheduled time\r\n";
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.DB_BackupSch32;
            pictureBox1.Location = new System.Drawing.Point(7, 8);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(34, 36);
            pictureBox1.TabIndex = 80;
            pictureBox1.TabStop = false;
            // 
            // lblHeader
            // 
            lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 178);
            lblHeader.ForeColor = System.Drawing.Color.Green;
            lblHeader.Location = new System.Drawing.Point(43, 8);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new System.Drawing.Size(324, 21);
            lblHeader.TabIndex = 82;
            lblHeader.Text = "Database Backup Scheduler";
            // 
            // chkFri
            // 
            chkFri.AutoSize = true;
            chkFri.ForeColor = System.Drawing.SystemColors.ControlText;
            chkFri.Location = new System.Drawing.Point(250, 21);
            chkFri.Name = "chkFri";
            chkFri.Size = new System.Drawing.Size(56, 17);
            chkFri.TabIndex = 4;
            chkFri.Text = "Friday";
            chkFri.UseVisualStyleBackColor = true;
            chkFri.CheckedChanged += new System.EventHandler(chkFri_CheckedChanged);
            // 
            // chkWed
            // 
            chkWed.AutoSize = true;
            chkWed.ForeColor = System.Drawing.SystemColors.ControlText;
            chkWed.Location = new System.Drawing.Point(122, 21);
            chkWed.Name = "chkWed";
            chkWed.Size = new System.Drawing.Size(83, 17);
            chkWed.TabIndex = 2;
            chkWed.Text = "Wednesday";
            chkWed.UseVisualStyleBackColor = true;
            chkWed.CheckedChanged += new System.EventHandler(chkWed_CheckedChanged);
            // 
            // chkSat
            // 
            chkSat.AutoSize = true;
            chkSat.ForeColor = System.Drawing.SystemColors.ControlText;
            chkSat.Location = new System.Drawing.Point(250, 52);
            chkSat.Name = "chkSat";
            chkSat.Size = new System.Drawing.Size(70, 17);
            chkSat.TabIndex = 5;
            chkSat.Text = "Saturday";
            chkSat.UseVisualStyleBackColor = true;
            chkSat.CheckedChanged += new System.EventHandler(chkSat_CheckedChanged);
            // 
            // chkTue
            // 
            chkTue.AutoSize = true;
            chkTue.ForeColor = System.Drawing.SystemColors.ControlText;
            chkTue.Location = new System.Drawing.Point(12, 52);
            chkTue.Name = "chkTue";
            chkTue.Size = new System.Drawing.Size(67, 17);
            chkTue.TabIndex = 1;
            chkTue.Text = "Tuesday";
            chkTue.UseVisualStyleBackColor = true;
            chkTue.CheckedChanged += new System.EventHandler(chkTue_CheckedChanged);
            // 
            // chkThu
            // 
            chkThu.AutoSize = true;
            chkThu.ForeColor = System.Drawing.SystemColors.ControlText;
            chkThu.Location = new System.Drawing.Point(122, 52);
            chkThu.Name = "chkThu";
            chkThu.Size = new System.Drawing.Size(71, 17);
            chkThu.TabIndex = 3;
            chkThu.Text = "Thursday";
            chkThu.UseVisualStyleBackColor = true;
            chkThu.CheckedChanged += new System.EventHandler(chkThu_CheckedChanged);
            // 
            // chkMon
            // 
            chkMon.AutoSize = true;
            chkMon.ForeColor = System.Drawing.SystemColors.ControlText;
            chkMon.Location = new System.Drawing.Point(13, 21);
            chkMon.Name = "chkMon";
            chkMon.Size = new System.Drawing.Size(64, 17);
            chkMon.TabIndex = 0;
            chkMon.Text = "Monday";
            chkMon.UseVisualStyleBackColor = true;
            chkMon.CheckedChanged += new System.EventHandler(chkMon_CheckedChanged);
            // 
            // chkSun
            // 
            chkSun.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            chkSun.AutoSize = true;
            chkSun.ForeColor = System.Drawing.SystemColors.ControlText;
            chkSun.Location = new System.Drawing.Point(351, 21);
            chkSun.Name = "chkSun";
            chkSun.Size = new System.Drawing.Size(62, 17);
            chkSun.TabIndex = 6;
            chkSun.Text = "Sunday";
            chkSun.UseVisualStyleBackColor = true;
            chkSun.CheckedChanged += new System.EventHandler(chkSun_CheckedChanged);
            // 
            // grpWeek
            // 
            grpWeek.Controls.Add(chkSun);
            grpWeek.Controls.Add(chkMon);
            grpWeek.Controls.Add(chkThu);
            grpWeek.Controls.Add(chkTue);
            grpWeek.Controls.Add(chkSat);
            grpWeek.Controls.Add(chkWed);
            grpWeek.Controls.Add(chkFri);
            grpWeek.ForeColor = System.Drawing.SystemColors.Highlight;
            grpWeek.Location = new System.Drawing.Point(7, 239);
            grpWeek.Name = "grpWeek";
            grpWeek.Size = new System.Drawing.Size(503, 83);
            grpWeek.TabIndex = 76;
            grpWeek.TabStop = false;
            grpWeek.Text = "Select Week Days";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnCancel.Location = new System.Drawing.Point(356, 328);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 21);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnApply
            // 
            btnApply.Enabled = false;
            btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnApply.Location = new System.Drawing.Point(436, 328);
            btnApply.Name = "btnApply";
            btnApply.Size = new System.Drawing.Size(75, 21);
            btnApply.TabIndex = 4;
            btnApply.Text = "&Apply";
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += new System.EventHandler(btnApply_Click);
            // 
            // btnOk
            // 
            btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnOk.Location = new System.Drawing.Point(275, 328);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 21);
            btnOk.TabIndex = 2;
            btnOk.Text = "&OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new System.EventHandler(btnOk_Click);
            // 
            // lblTime
            // 
            lblTime.AutoSize = true;
            lblTime.ForeColor = System.Drawing.SystemColors.ControlText;
            lblTime.Location = new System.Drawing.Point(222, 21);
            lblTime.Name = "lblTime";
            lblTime.Size = new System.Drawing.Size(60, 13);
            lblTime.TabIndex = 1;
            lblTime.Text = "Start Time:";
            // 
            // lblSchedule
            // 
            lblSchedule.AutoSize = true;
            lblSchedule.ForeColor = System.Drawing.SystemColors.ControlText;
            lblSchedule.Location = new System.Drawing.Point(9, 21);
            lblSchedule.Name = "lblSchedule";
            lblSchedule.Size = new System.Drawing.Size(54, 13);
            lblSchedule.TabIndex = 9;
            lblSchedule.Text = "Schedule:";
            // 
            // cboSchedule
            // 
            cboSchedule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboSchedule.FormattingEnabled = true;
            cboSchedule.Items.AddRange(new object[] { "Daily", "Weekly", "Monthly" });
            cboSchedule.Location = new System.Drawing.Point(73, 17);
            cboSchedule.Name = "cboSchedule";
            cboSchedule.Size = new System.Drawing.Size(120, 21);
            cboSchedule.TabIndex = 0;
            cboSchedule.SelectedIndexChanged += new System.EventHandler(cboSchedule_SelectedIndexChanged);
            // 
            // dtpStart
            // 
            dtpStart.CustomFormat = "";
            dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            dtpStart.Location = new System.Drawing.Point(290, 17);
            dtpStart.Name = "dtpStart";
            dtpStart.ShowUpDown = true;
            dtpStart.Size = new System.Drawing.Size(87, 21);
            dtpStart.TabIndex = 1;
            dtpStart.ValueChanged += new System.EventHandler(dtpStart_ValueChanged);
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(dtpStart);
            groupBox2.Controls.Add(cboSchedule);
            groupBox2.Controls.Add(lblSchedule);
            groupBox2.Controls.Add(lblTime);
            groupBox2.ForeColor = System.Drawing.SystemColors.Highlight;
            groupBox2.Location = new System.Drawing.Point(7, 184);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(503, 49);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "Schedule";
            // 
            // lblInfo
            // 
            lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            lblInfo.Location = new System.Drawing.Point(9, 38);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new System.Drawing.Size(466, 34);
            lblInfo.TabIndex = 1;
            lblInfo.Text = "For Daily schedule please select Start Time. For Weekly schedules select the weekdays also.";
            // 
            // grpDaily
            // 
            grpDaily.Controls.Add(lblInfo);
            grpDaily.ForeColor = System.Drawing.SystemColors.Highlight;
            grpDaily.Location = new System.Drawing.Point(7, 239);
            grpDaily.Name = "grpDaily";
            grpDaily.Size = new System.Drawing.Size(503, 83);
            grpDaily.TabIndex = 74;
            grpDaily.TabStop = false;
            grpDaily.Text = "Daily";
            // 
            // grpMonthly
            // 
            grpMonthly.Controls.Add(chkDec);
            grpMonthly.Controls.Add(chkJan);
            grpMonthly.Controls.Add(chkNov);
            grpMonthly.Controls.Add(chkFeb);
            grpMonthly.Controls.Add(chkOct);
            grpMonthly.Controls.Add(chkMar);
            grpMonthly.Controls.Add(chkSep);
            grpMonthly.Controls.Add(chkApr);
            grpMonthly.Controls.Add(chkAug);
            grpMonthly.Controls.Add(chkMay);
            grpMonthly.Controls.Add(chkJul);
            grpMonthly.Controls.Add(chkJun);
            grpMonthly.ForeColor = System.Drawing.SystemColors.Highlight;
            grpMonthly.Location = new System.Drawing.Point(8, 239);
            grpMonthly.Name = "grpMonthly";
            grpMonthly.Size = new System.Drawing.Size(503, 83);
            grpMonthly.TabIndex = 1;
            grpMonthly.TabStop = false;
            grpMonthly.Text = "Select Months";
            // 
            // chkDec
            // 
            chkDec.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkDec.ForeColor = System.Drawing.SystemColors.ControlText;
            chkDec.Location = new System.Drawing.Point(423, 52);
            chkDec.Name = "chkDec";
            chkDec.Size = new System.Drawing.Size(73, 18);
            chkDec.TabIndex = 11;
            chkDec.Text = "December";
            chkDec.CheckedChanged += new System.EventHandler(chkDec_CheckedChanged);
            // 
            // chkJan
            // 
            chkJan.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkJan.ForeColor = System.Drawing.SystemColors.ControlText;
            chkJan.Location = new System.Drawing.Point(13, 21);
            chkJan.Name = "chkJan";
            chkJan.Size = new System.Drawing.Size(73, 18);
            chkJan.TabIndex = 0;
            chkJan.Text = "January";
            chkJan.CheckedChanged += new System.EventHandler(chkJan_CheckedChanged);
            // 
            // chkNov
            // 
            chkNov.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkNov.ForeColor = System.Drawing.SystemColors.ControlText;
            chkNov.Location = new System.Drawing.Point(423, 21);
            chkNov.Name = "chkNov";
            chkNov.Size = new System.Drawing.Size(73, 18);
            chkNov.TabIndex = 10;
            chkNov.Text = "November";
            chkNov.CheckedChanged += new System.EventHandler(chkNov_CheckedChanged);
            // 
            // chkFeb
            // 
            chkFeb.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkFeb.ForeColor = System.Drawing.SystemColors.ControlText;
            chkFeb.Location = new System.Drawing.Point(13, 52);
            chkFeb.Name = "chkFeb";
            chkFeb.Size = new System.Drawing.Size(73, 18);
            chkFeb.TabIndex = 1;
            chkFeb.Text = "February";
            chkFeb.CheckedChanged += new System.EventHandler(chkFeb_CheckedChanged);
            // 
            // chkOct
            // 
            chkOct.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkOct.ForeColor = System.Drawing.SystemColors.ControlText;
            chkOct.Location = new System.Drawing.Point(341, 52);
            chkOct.Name = "chkOct";
            chkOct.Size = new System.Drawing.Size(73, 18);
            chkOct.TabIndex = 9;
            chkOct.Text = "October";
            chkOct.CheckedChanged += new System.EventHandler(chkOct_CheckedChanged);
            // 
            // chkMar
            // 
            chkMar.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkMar.ForeColor = System.Drawing.SystemColors.ControlText;
            chkMar.Location = new System.Drawing.Point(95, 21);
            chkMar.Name = "chkMar";
            chkMar.Size = new System.Drawing.Size(73, 18);
            chkMar.TabIndex = 2;
            chkMar.Text = "March";
            chkMar.CheckedChanged += new System.EventHandler(chkMar_CheckedChanged);
            // 
            // chkSep
            // 
            chkSep.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkSep.ForeColor = System.Drawing.SystemColors.ControlText;
            chkSep.Location = new System.Drawing.Point(341, 21);
            chkSep.Name = "chkSep";
            chkSep.Size = new System.Drawing.Size(73, 18);
            chkSep.TabIndex = 8;
            chkSep.Text = "September";
            chkSep.CheckedChanged += new System.EventHandler(chkSep_CheckedChanged);
            // 
            // chkApr
            // 
            chkApr.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkApr.ForeColor = System.Drawing.SystemColors.ControlText;
            chkApr.Location = new System.Drawing.Point(95, 52);
            chkApr.Name = "chkApr";
            chkApr.Size = new System.Drawing.Size(73, 18);
            chkApr.TabIndex = 3;
            chkApr.Text = "April";
            chkApr.CheckedChanged += new System.EventHandler(chkApr_CheckedChanged);
            // 
            // chkAug
            // 
            chkAug.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkAug.ForeColor = System.Drawing.SystemColors.ControlText;
            chkAug.Location = new System.Drawing.Point(259, 52);
            chkAug.Name = "chkAug";
            chkAug.Size = new System.Drawing.Size(73, 18);
            chkAug.TabIndex = 7;
            chkAug.Text = "August";
            chkAug.CheckedChanged += new System.EventHandler(chkAug_CheckedChanged);
            // 
            // chkMay
            // 
            chkMay.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkMay.ForeColor = System.Drawing.SystemColors.ControlText;
            chkMay.Location = new System.Drawing.Point(177, 21);
            chkMay.Name = "chkMay";
            chkMay.Size = new System.Drawing.Size(73, 18);
            chkMay.TabIndex = 4;
            chkMay.Text = "May";
            chkMay.CheckedChanged += new System.EventHandler(chkMay_CheckedChanged);
            // 
            // chkJul
            // 
            chkJul.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkJul.ForeColor = System.Drawing.SystemColors.ControlText;
            chkJul.Location = new System.Drawing.Point(259, 21);
            chkJul.Name = "chkJul";
            chkJul.Size = new System.Drawing.Size(73, 18);
            chkJul.TabIndex = 6;
            chkJul.Text = "July";
            chkJul.CheckedChanged += new System.EventHandler(chkJul_CheckedChanged);
            // 
            // chkJun
            // 
            chkJun.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkJun.ForeColor = System.Drawing.SystemColors.ControlText;
            chkJun.Location = new System.Drawing.Point(177, 52);
            chkJun.Name = "chkJun";
            chkJun.Size = new System.Drawing.Size(73, 18);
            chkJun.TabIndex = 5;
            chkJun.Text = "June";
            chkJun.CheckedChanged += new System.EventHandler(chkJun_CheckedChanged);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(chkEnable);
            groupBox1.Location = new System.Drawing.Point(6, 46);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(503, 44);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // 
            // chkEnable
            // 
            chkEnable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            chkEnable.Location = new System.Drawing.Point(13, 17);
            chkEnable.Name = "chkEnable";
            chkEnable.Size = new System.Drawing.Size(263, 21);
            chkEnable.TabIndex = 0;
            chkEnable.Text = "Enable database backup scheduler";
            chkEnable.UseVisualStyleBackColor = true;
            chkEnable.CheckedChanged += new System.EventHandler(chkEnable_CheckedChanged);
            // 
            // grpPath
            // 
            grpPath.Controls.Add(pnlStatus);
            grpPath.Controls.Add(lblNote);
            grpPath.Controls.Add(label1);
            grpPath.Controls.Add(btnBrowse);
            grpPath.Controls.Add(txtBackupPath);
            grpPath.ForeColor = System.Drawing.SystemColors.Highlight;
            grpPath.Location = new System.Drawing.Point(7, 96);
            grpPath.Name = "grpPath";
            grpPath.Size = new System.Drawing.Size(503, 82);
            grpPath.TabIndex = 83;
            grpPath.TabStop = false;
            grpPath.Text = "Backup Path";
            // 
            // lblNote
            // 
            lblNote.AutoSize = true;
            lblNote.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblNote.ForeColor = System.Drawing.SystemColors.WindowFrame;
            lblNote.Location = new System.Drawing.Point(10, 65);
            lblNote.Name = "lblNote";
            lblNote.Size = new System.Drawing.Size(281, 11);
            lblNote.TabIndex = 3;
            lblNote.Text = "Note: The path can only be modified from the BelreRix Server\r\n";
            lblNote.Visible = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = System.Drawing.SystemColors.WindowText;
            label1.Location = new System.Drawing.Point(9, 25);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(172, 13);
            label1.TabIndex = 2;
            label1.Text = "Select a path for database backup";
            // 
            // btnBrowse
            // 
            btnBrowse.ForeColor = System.Drawing.SystemColors.WindowText;
            btnBrowse.Location = new System.Drawing.Point(428, 40);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new System.Drawing.Size(70, 23);
            btnBrowse.TabIndex = 1;
            btnBrowse.Text = "Browse";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += new System.EventHandler(btnBrowse_Click);
            // 
            // txtBackupPath
            // 
            txtBackupPath.Location = new System.Drawing.Point(12, 41);
            txtBackupPath.Name = "txtBackupPath";
            txtBackupPath.Size = new System.Drawing.Size(410, 21);
            txtBackupPath.TabIndex = 0;
            txtBackupPath.TextChanged += new System.EventHandler(txtBackupPath_TextChanged);
            // 
            // btnRunBkp
            // 
            btnRunBkp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnRunBkp.Location = new System.Drawing.Point(7, 328);
            btnRunBkp.Name = "btnRunBkp";
            btnRunBkp.Size = new System.Drawing.Size(106, 21);
            btnRunBkp.TabIndex = 84;
            btnRunBkp.Text = "Run Backup Now";
            btnRunBkp.UseVisualStyleBackColor = true;
            btnRunBkp.Click += new System.EventHandler(btnRunBkp_Click);
            // 
            // picHelp
            // 
            picHelp.Image = Properties.Resources.help;
            picHelp.Location = new System.Drawing.Point(118, 330);
            picHelp.Name = "picHelp";
            picHelp.Size = new System.Drawing.Size(20, 21);
            picHelp.TabIndex = 85;
            picHelp.TabStop = false;
            toolTipHelp.SetToolTip(picHelp, "Run backup is not available on a remote BelreRix Console. \r\nYou can only run backup on the BelreRix Server");
            picHelp.Visible = false;
            // 
            // toolTipHelp
            // 
            toolTipHelp.AutoPopDelay = 6000;
            toolTipHelp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            toolTipHelp.InitialDelay = 100;
            toolTipHelp.IsBalloon = true;
            toolTipHelp.ReshowDelay = 100;
            toolTipHelp.ShowAlways = true;
            // 
            // pnlStatus
            // 
            pnlStatus.BackColor = System.Drawing.Color.Transparent;
            pnlStatus.BackColor2 = System.Drawing.Color.Transparent;
            pnlStatus.BorderColor = System.Drawing.SystemColors.Highlight;
            pnlStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pnlStatus.Controls.Add(btnPnlCancel);
            pnlStatus.Controls.Add(lblStatus);
            pnlStatus.Controls.Add(picImage);
            pnlStatus.Curvature = 7;
            pnlStatus.GradientMode = BelreRix.LinearGradientMode.ForwardDiagonal;
            pnlStatus.Location = new System.Drawing.Point(64, 6);
            pnlStatus.Name = "pnlStatus";
            pnlStatus.Size = new System.Drawing.Size(328, 76);
            pnlStatus.TabIndex = 4;
            pnlStatus.Visible = false;
            // 
            // btnPnlCancel
            // 
            btnPnlCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnPnlCancel.ForeColor = System.Drawing.Color.SteelBlue;
            btnPnlCancel.Location = new System.Drawing.Point(134, 41);
            btnPnlCancel.Name = "btnPnlCancel";
            btnPnlCancel.Size = new System.Drawing.Size(75, 23);
            btnPnlCancel.TabIndex = 90;
            btnPnlCancel.Text = "OK";
            btnPnlCancel.UseVisualStyleBackColor = true;
            btnPnlCancel.Click += new System.EventHandler(btnPnlCancel_Click);
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblStatus.ForeColor = System.Drawing.Color.SteelBlue;
            lblStatus.Location = new System.Drawing.Point(55, 18);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(259, 13);
            lblStatus.TabIndex = 88;
            lblStatus.Text = "Database backup is in progress. Please wait..";
            // 
            // picImage
            // 
            picImage.Image = Properties.Resources.rotate3;
            picImage.Location = new System.Drawing.Point(9, 12);
            picImage.Name = "picImage";
            picImage.Size = new System.Drawing.Size(43, 35);
            picImage.TabIndex = 87;
            picImage.TabStop = false;
            // 
            // frmBackupSchedule
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(515, 356);
            Controls.Add(picHelp);
            Controls.Add(btnRunBkp);
            Controls.Add(groupBox1);
            Controls.Add(lblHeader);
            Controls.Add(btnOk);
            Controls.Add(btnApply);
            Controls.Add(btnCancel);
            Controls.Add(grpDaily);
            Controls.Add(lblTitle);
            Controls.Add(pictureBox1);
            Controls.Add(grpWeek);
            Controls.Add(grpMonthly);
            Controls.Add(groupBox2);
            Controls.Add(grpPath);
            Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmBackupSchedule";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Database Backup Scheduler";
            Load += new System.EventHandler(frmBackupSchedule_Load);
            grpWeek.ResumeLayout(false);
            grpWeek.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            grpDaily.ResumeLayout(false);
            grpMonthly.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            grpPath.ResumeLayout(false);
            grpPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)picHelp).EndInit();
            pnlStatus.ResumeLayout(false);
            pnlStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picImage).EndInit();
            ResumeLayout(false);
            PerformLayout();
		}
		/// <summary>
		/// Reads a string value from the 64-bit registry view.
		/// </summary>
		public static string GetRegKey64(System.UIntPtr inHive, string inKeyName, string inPropertyName)
		{
			return GetRegKey64(inHive, inKeyName, BelreRix.frmBackupSchedule.RegSAM.WOW64_64Key, inPropertyName);
		}
		/// <summary>
		/// Same lookup in the 32-bit view; both wrappers go through the four-argument GetRegKey64.
		/// </summary>
		public static string GetRegKey32(System.UIntPtr inHive, string inKeyName, string inPropertyName)
		{
			return GetRegKey64(inHive, inKeyName, BelreRix.frmBackupSchedule.RegSAM.WOW64_32Key, inPropertyName);
		}
		/// <summary>
		/// Opens the key under RegHive.HKEY_LOCAL_MACHINE with QueryValue plus the chosen view bit
		/// and reads one value into a 1024-character buffer. A non-zero result from RegOpenKeyEx
		/// returns null; past that point only the buffer decides the result, which stays empty if
		/// nothing was written into it.
		/// </summary>
		public static string GetRegKey64(System.UIntPtr inHive, string inKeyName, BelreRix.frmBackupSchedule.RegSAM in32or64key, string inPropertyName)
		{
			// Starts at zero so the finally block can tell whether a handle was ever opened.
			System.IntPtr hKey = System.IntPtr.Zero;
			try {
				uint lRegResult = RegOpenKeyEx(BelreRix.frmBackupSchedule.RegHive.HKEY_LOCAL_MACHINE, inKeyName, 0, (int)(BelreRix.frmBackupSchedule.RegSAM.QueryValue | in32or64key), out hKey);
				if (lRegResult != 0) {
					return null;
				}
                uint lpType = 0;
                // lpcbData is in/out: the buffer size going in, the number of bytes written coming
                // out.
                uint lpcbData = 1024;
                System.Text.StringBuilder lpData = new System.Text.StringBuilder(1024);
					RegQueryValueEx(hKey, inPropertyName, 0, ref lpType, lpData, ref lpcbData);
				return lpData.ToString();
			} finally {
				// Runs on every path out of the try, including the early null return, and closes
				// the handle only if one was stored.
				if (hKey != System.IntPtr.Zero) {
					RegCloseKey(hKey);
				}
			}
		}
		#endregion
		/// <summary>
		/// Set by BackupDatabase to the timestamped folder of the latest manual backup; stays empty
		/// until a backup gets that far.
		/// </summary>
		public string strBackupFilePath = "";
		/// <summary>
		/// blnCopied and blnFailed are shared with the copyFile worker thread: it sets one of them
		/// when File.Copy finishes or throws, and BackupDatabase polls both on the UI thread.
		/// </summary>
		private bool blnCopied;
		private bool blnFailed;
		/// <summary>
		/// Worker thread running copyFile for the current manual backup; it is started but not
		/// joined, and the polling loop waits on the flags instead.
		/// </summary>
		private System.Threading.Thread objCopyFile;

        /// <summary>
        /// To load the backup scheduler details
        /// </summary>
		private void frmBackupSchedule_Load(System.Object sender, System.EventArgs e)
		{
			try {
				socketConsole.getCultureInfo();
				// Index 0 is Daily; this raises cboSchedule_SelectedIndexChanged, which shows
				// grpDaily and hides the week and month groups until FillBackupScheduler picks the
				// stored schedule.
				cboSchedule.SelectedIndex = 0;
				// The picker shows the time in the configured hour format, the same format
				// btnApply_Click uses when it saves the start time.
				dtpStart.CustomFormat = Config.g_strCustomHourFormat;
				// Defaults to the current date from socketConsole; FillBackupScheduler overwrites
				// it with the stored start time when the schedule is enabled and a time is stored.
				dtpStart.Value = socketConsole.getCurDate();
				dtpStart.Text = Convert.ToString(socketConsole.getCurDate());
                FillBackupScheduler();
                // Called explicitly because assigning chkEnable.Checked the value it already has
                // raises no CheckedChanged, so the enable state would otherwise not be applied.
                EnableOrDisableCtrls();
				// Loading the controls above raised change handlers that each enabled Apply;
				// clearing it last marks the freshly loaded values as saved.
				btnApply.Enabled = false;
                pnlStatus.Visible = false;
			} catch (Exception ex) {
                // The error is logged with its HRESULT, message and stack trace, and the form
                // stays open with whatever was loaded.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// To fill the backup scheduler
        /// </summary>
		private void FillBackupScheduler()
		{
			// Decodes each row of the first table into the controls; rows are applied in turn,
			// each over the one before it.
			System.Data.DataSet dsBkp = null;
			int intEnable = 0;
			int intSchedule = 0;
			int intWM = 0;
			DateTime dtStart;
			
			try {
				dsBkp = new System.Data.DataSet();
				dsBkp = Config.g_objOptions.GetBackupSchedulerDetails();
				foreach (System.Data.DataRow drBackup in dsBkp.Tables[0].Rows) {
					// ENABLE_SCH is read as 1 or 0 and DAILY_WEEKLY_MONTHLY as 1, 2 or 3; because
					// a DBNull cell turns into an empty string, Convert.ToInt32 throws on it and
					// the catch leaves the remaining fields unloaded.
					intEnable = Convert.ToInt32(drBackup["ENABLE_SCH"].ToString());
					intSchedule = Convert.ToInt32(drBackup["DAILY_WEEKLY_MONTHLY"].ToString());
					// Any value other than 1 or 0 leaves the box as it was.
					if (intEnable == 1) {
						chkEnable.Checked = true;
					} else if (intEnable == 0) {
						chkEnable.Checked = false;
					}
					// Schedule codes map to combo indexes as code minus one: 1 Daily, 2 Weekly, 3
					// Monthly, the same codes btnApply_Click writes.
					if (intSchedule == 1) {
						cboSchedule.SelectedIndex = 0;
						intWM = 0;
					} else if (intSchedule == 2) {
						cboSchedule.SelectedIndex = 1;
						// WEEKDAYS_MONTHS is a bitmask whose meaning depends on the schedule:
						// weekdays for code 2, months for code 3.
						intWM = Convert.ToInt32(drBackup["WEEKDAYS_MONTHS"].ToString());
                        CheckWeekdays(Convert.ToInt32(intWM));
					} else if (intSchedule == 3) {
						cboSchedule.SelectedIndex = 2;
						intWM = Convert.ToInt32(drBackup["WEEKDAYS_MONTHS"].ToString());
						CheckMonths(Convert.ToInt32(intWM));
					}
					if (intEnable == 1) {
						// A DBNull start time gives an empty string here, so the picker keeps its
						// current-date value; otherwise the cell is cast straight to DateTime.
						if (drBackup["START_TIME"].ToString().Trim() != "") {
							dtStart = (DateTime)drBackup["START_TIME"];
							dtpStart.Text = dtStart.ToString();
						}
					} else if (intEnable == 0) {
						// A disabled schedule shows the current date and time rather than the
						// stored one.
						dtpStart.Text = Convert.ToString(socketConsole.getCurDate());
					}
					// An empty stored path leaves txtBackupPath untouched, so it keeps any text it
					// already had.
					if (!string.IsNullOrEmpty(drBackup["BACKUP_PATH"].ToString())) {
						txtBackupPath.Text = drBackup["BACKUP_PATH"].ToString();
					}
				}
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				dsBkp = null;
			}
		}

        /// <summary>
        /// To check the weekdays on load
        /// </summary>
		private void CheckWeekdays(int intVal)
		{
			// Each bit sets or clears one day box, Sunday = 1 up to Saturday = 64. Example: 42 = 2
			// + 8 + 32 checks Monday, Wednesday and Friday and clears the other four. The values
			// match GetWeekDaysNo, so a saved mask reloads into the same boxes.
			try {
                if (Convert.ToBoolean(intVal & 1)) {
                    chkSun.Checked = true;
                } else {
                    chkSun.Checked = false;
	            }
                if (Convert.ToBoolean(intVal & 2)) {
                    chkMon.Checked = true;
                } else {
                    chkMon.Checked = false;
                }
                if (Convert.ToBoolean(intVal & 4)) {
                    chkTue.Checked = true;
                } else {
                    chkTue.Checked = false;
                }
                if (Convert.ToBoolean(intVal & 8)) {
                    chkWed.Checked = true;
	            } else {
                    chkWed.Checked = false;
	            }
                if (Convert.ToBoolean(intVal & 16)) {
                    chkThu.Checked = true;
	            } else {
                    chkThu.Checked = false;
	            }
                if (Convert.ToBoolean(intVal & 32)) {
                    chkFri.Checked = true;
	            } else {
                    chkFri.Checked = false;
	            }
                if (Convert.ToBoolean(intVal & 64)) {
                    chkSat.Checked = true;
                } else {
                    chkSat.Checked = false;
                }
				} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// To check the months on load
        /// </summary>
		private void CheckMonths(int monthsNo)
		{
			// Bit values run from January = 1 to December = 2048, each double the last; 65 = 1 +
			// 64 checks January and July. These match the values GetMonthsNo builds.
			try {
				if (Convert.ToBoolean((monthsNo & 1))) {
                    chkJan.Checked = true;
                }
                if (Convert.ToBoolean((monthsNo & 2))) {
                    chkFeb.Checked = true;
                }
                if (Convert.ToBoolean((monthsNo & 4))) {
                    chkMar.Checked = true;
                }
                if (Convert.ToBoolean((monthsNo & 8))) {
                    chkApr.Checked = true;
                }
                if (Convert.ToBoolean((monthsNo & 16))) {
                    chkMay.Checked = true;
                }
                if (Convert.ToBoolean((monthsNo & 32))) {
                    chkJun.Checked = true;
                }
                if (Convert.ToBoolean((monthsNo & 64))) {
                    chkJul.Checked = true;
                }
                if (Convert.ToBoolean((monthsNo & 128))) {
                    chkAug.Checked = true;
                }
                if (Convert.ToBoolean((monthsNo & 256))) {
                    chkSep.Checked = true;
                }
                if (Convert.ToBoolean((monthsNo & 512))) {
                    chkOct.Checked = true;
                }
                if (Convert.ToBoolean((monthsNo & 1024))) {
                    chkNov.Checked = true;
                }
                if (Convert.ToBoolean((monthsNo & 2048))) {
                    chkDec.Checked = true;
                }
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				// The rethrow sends the error on to the catch in FillBackupScheduler, which logs
				// it a second time.
				throw ex;
			}
		}

        /// <summary>
        /// To enable or disable the controls
        /// </summary>
		private void EnableOrDisableCtrls()
		{
			// Applies chkEnable to the schedule and path controls, then applies the remote-console
			// rule: with Config.isRemoteServer true, the path box, Browse and Run Backup Now stay
			// disabled even when the scheduler is on. When the scheduler is off, Run Backup Now
			// follows only the remote flag, so a local console can still back up by hand.
			try {
                if (chkEnable.Checked == true) {
                    // Enabling grpWeek and grpDaily does not show them; which group is visible
                    // stays under cboSchedule_SelectedIndexChanged.
                    lblSchedule.Enabled = lblTime.Enabled = cboSchedule.Enabled = dtpStart.Enabled = grpDaily.Enabled = grpWeek.Enabled = grpPath.Enabled = true;
                    chkMon.Enabled = chkTue.Enabled = chkWed.Enabled = chkThu.Enabled = chkFri.Enabled = chkSat.Enabled = chkSun.Enabled = true;
                    chkJan.Enabled = chkFeb.Enabled = chkMar.Enabled = chkApr.Enabled = chkMay.Enabled = chkJun.Enabled = chkJul.Enabled = true;
                    chkAug.Enabled = chkSep.Enabled = chkOct.Enabled = chkNov.Enabled = chkDec.Enabled = true;
                    label1.Enabled = txtBackupPath.Enabled = btnBrowse.Enabled = true;
                    // Group captions take the highlight color when active and ControlDark when
                    // off, as a visual cue only.
                    grpPath.ForeColor = groupBox2.ForeColor = System.Drawing.SystemColors.Highlight;
                    // This check runs after the blanket enable above so it can switch the path
                    // controls back off.
                    if (Config.isRemoteServer == true) {
                        txtBackupPath.Enabled = btnBrowse.Enabled = btnRunBkp.Enabled = false;
                        lblNote.Visible = true;
                        picHelp.Visible = true;
                    } else {
                        txtBackupPath.Enabled = btnBrowse.Enabled = btnRunBkp.Enabled = true;
                        lblNote.Visible = false;
                        picHelp.Visible = false;
                    }
                } else if (chkEnable.Checked == false) {
                    lblSchedule.Enabled = lblTime.Enabled = cboSchedule.Enabled = dtpStart.Enabled = grpDaily.Enabled = grpWeek.Enabled = false;
                    chkMon.Enabled = chkTue.Enabled = chkWed.Enabled = chkThu.Enabled = chkFri.Enabled = chkSat.Enabled = chkSun.Enabled = false;
                    chkJan.Enabled = chkFeb.Enabled = chkMar.Enabled = chkApr.Enabled = chkMay.Enabled = chkJun.Enabled = chkJul.Enabled = false;
                    chkAug.Enabled = chkSep.Enabled = chkOct.Enabled = chkNov.Enabled = chkDec.Enabled = false;
                    label1.Enabled = txtBackupPath.Enabled = btnBrowse.Enabled = false;
                    grpPath.ForeColor = groupBox2.ForeColor = System.Drawing.SystemColors.ControlDark;
                    // With the scheduler off, only Run Backup Now and the help icon depend on the
                    // remote flag.
                    if (Config.isRemoteServer == true) {
                        btnRunBkp.Enabled = false;
                        picHelp.Visible = true;
                    } else {
                        btnRunBkp.Enabled = true;
                        picHelp.Visible = false;
                    }
				}
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Event on cancel button click.
        /// </summary>
		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			try {
                // btnCancel is also the form's CancelButton, so Escape reaches this same close;
                // unsaved changes are dropped.
                Close();
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Event On ok button click.
        /// </summary>
		private void btnOk_Click(System.Object sender, System.EventArgs e)
		{
			try {
				// Saves only if there are unsaved changes. btnApply_Click disables Apply on
				// success, so the second test closes the form; a validation message or a caught
				// error leaves Apply enabled and keeps the dialog open.
				if (btnApply.Enabled == true) {
					btnApply_Click(sender, e);
				}
				if (btnApply.Enabled == false) {
                    Close();
				}
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

      /// <summary>
      /// Event on apply button click
      /// </summary>
		private void btnApply_Click(System.Object sender, System.EventArgs e)
		{
			// Encodes the controls for storage: enable 1 or 0, schedule 1 Daily, 2 Weekly or 3
			// Monthly, and a weekday or month bitmask, which is 0 for Daily.
			int iEnable = 0;
			int iWM = 0;
			int iSchedule = 0;
			string startDt = "";
			string strPath = "";
			try {
                if (chkEnable.Checked == true) {
                    iEnable = 1;
                } else {
                    iEnable = 0;
				}
				// The selected item is compared by its text, so these strings must match the
				// designer's item list exactly; a null SelectedItem throws into the catch.
				if (cboSchedule.SelectedItem.ToString() == "Daily") {
					iSchedule = 1;
					iWM = 0;
				} else if (cboSchedule.SelectedItem.ToString() == "Weekly") {
					iSchedule = 2;
					iWM = GetWeekDaysNo();
					// An empty weekday mask blocks saving only while the scheduler is enabled; a
					// disabled Weekly schedule can be saved with mask 0.
					if (iWM == 0 && iEnable == 1) {
						System.Windows.Forms.MessageBox.Show("Please select weekdays!", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}
				} else if (cboSchedule.SelectedItem.ToString() == "Monthly") {
					iSchedule = 3;
					iWM = GetMonthsNo();
					if (iWM == 0 && iEnable == 1) {
						System.Windows.Forms.MessageBox.Show("Please select month(s).", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}
				}
				// The path is required even with the scheduler disabled; this check runs after the
				// schedule checks, so a weekday or month warning appears first.
				if (txtBackupPath.Text == "") {
					System.Windows.Forms.MessageBox.Show("Please select a path to save database backup.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
				// The start time is saved as text in the configured hour format, the same format
				// the picker displays.
				startDt = Strings.Format(dtpStart.Value, Config.g_strCustomHourFormat);
				strPath = txtBackupPath.Text.ToString();
				// Disabled before saving so a successful save leaves the form marked as saved; if
				// the update or the send throws, the catch enables it again, so OK will not close
				// with the change unsaved.
				btnApply.Enabled = false;
				//update the schedule details 
				Config.g_objOptions.UpdateBackupSchedulerDetails(iEnable, iSchedule, iWM, startDt, strPath);
                //to pass the scheduler details to server side
                socketConsole.Send(Config.g_sktConsole, socketConsole.getBackupSchedulerDetails(iEnable));
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				btnApply.Enabled = true;
			}
		}

      /// <summary>
      /// To get the value of weekdays
      /// </summary>
		private short GetWeekDaysNo()
		{
			// ORs one bit per checked day, Sunday 1 to Saturday 64; Monday, Wednesday and Friday
			// give 2 | 8 | 32 = 42, and all seven give 127. Zero means no day is checked, which
			// btnApply_Click rejects for an enabled weekly schedule.
			short iWeekDays = 0;
			try {
				if (chkSun.Checked) {
					iWeekDays |= 1;
				}
				if (chkMon.Checked) {
					iWeekDays |= 2;
				}
				if (chkTue.Checked) {
					iWeekDays |= 4;
				}
				if (chkWed.Checked) {
					iWeekDays |= 8;
				}
				if (chkThu.Checked) {
					iWeekDays |= 16;
				}
				if (chkFri.Checked) {
					iWeekDays |= 32;
				}
				if (chkSat.Checked) {
					iWeekDays |= 64;
				}
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			return iWeekDays;
		}

        /// <summary>
        /// To get the value of months
        /// </summary>
		private short GetMonthsNo()
		{
			// Builds the month mask from January 1 to December 2048; all twelve give 4095, which
			// fits a short. The explicit casts are needed because | on two shorts yields an int in
			// C#, while the |= used in GetWeekDaysNo converts back implicitly.
			short iMonths = 0;

			try {
				if (chkJan.Checked == true) {
					iMonths = (short)(iMonths | 1);
				}
				if (chkFeb.Checked == true) {
					iMonths = (short)(iMonths | 2);
				}
				if (chkMar.Checked == true) {
					iMonths = (short)(iMonths | 4);
				}
				if (chkApr.Checked == true) {
					iMonths = (short)(iMonths | 8);
				}
				if (chkMay.Checked == true) {
					iMonths = (short)(iMonths | 16);
				}
				if (chkJun.Checked == true) {
					iMonths = (short)(iMonths | 32);
				}
				if (chkJul.Checked == true) {
					iMonths = (short)(iMonths | 64);
				}
				if (chkAug.Checked == true) {
					iMonths = (short)(iMonths | 128);
				}
				if (chkSep.Checked == true) {
					iMonths = (short)(iMonths | 256);
				}
				if (chkOct.Checked == true) {
					iMonths = (short)(iMonths | 512);
				}
				if (chkNov.Checked == true) {
					iMonths = (short)(iMonths | 1024);
				}
				if (chkDec.Checked == true) {
					iMonths = (short)(iMonths | 2048);
				}
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				// Rethrows after logging, so btnApply_Click logs the same error again and
				// re-enables Apply.
				throw ex;
			}
			return iMonths;
		}

        /// <summary>
        /// To get the months
        /// </summary>
		private string GetMonths(int monthsNo)
		{
			// Turns a month mask into three-letter names in calendar order, each followed by a
			// space; 65 gives "Jan Jul " with the trailing space kept, and 0 gives an empty
			// string.
			string months = "";
			try {
				if (Convert.ToBoolean((monthsNo & 1))) {
                    // Plain assignment is enough here because January is always the first name
                    // added.
                    months = "Jan ";
                }
                if (Convert.ToBoolean((monthsNo & 2))) {
                    months += "Feb ";
                }
                if (Convert.ToBoolean((monthsNo & 4))) {
                    months += "Mar ";
                }
                if (Convert.ToBoolean((monthsNo & 8))) {
                    months += "Apr ";
                }
                if (Convert.ToBoolean((monthsNo & 16))) {
                    months += "May ";
                }
                if (Convert.ToBoolean((monthsNo & 32))) {
                    months += "Jun ";
                }
                if (Convert.ToBoolean((monthsNo & 64))) {
                    months += "Jul ";
                }
                if (Convert.ToBoolean((monthsNo & 128))) {
                    months += "Aug ";
                }
                if (Convert.ToBoolean((monthsNo & 256))) {
                    months += "Sep ";
                }
                if (Convert.ToBoolean((monthsNo & 512))) {
                    months += "Oct ";
                }
                if (Convert.ToBoolean((monthsNo & 1024))) {
                    months += "Nov ";
                }
                if (Convert.ToBoolean((monthsNo & 2048))) {
                    months += "Dec ";
                }
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}
			return months;
		}

        /// <summary>
        /// Event on datetimepicker value changed
        /// </summary>
		private void dtpStart_ValueChanged(System.Object sender, System.EventArgs e)
		{
			try {
				// Any change to the start time counts as unsaved, including the values set by code
				// during load.
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkSun_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				// The day and month checkbox handlers only mark the form as changed; the checked
				// states themselves are read later by GetWeekDaysNo and GetMonthsNo.
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkTue_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkWed_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkThu_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkFri_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkSat_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkMon_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkNov_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				// Month boxes follow the same pattern, so a box checked by CheckMonths during load
				// also enables Apply until the load finishes.
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkJan_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkDec_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkFeb_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkOct_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkMar_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkSep_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkApr_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkAug_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkMay_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkJul_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Checkbox checked changed click to enble the apply button
        /// </summary>
		private void chkJun_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Event on select index changed
        /// </summary>
		private void cboSchedule_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			try {
				// Only the group for the chosen schedule is shown and enabled, because the three
				// groups share nearly the same area. Index 0 is Daily, 1 Weekly and 2 Monthly.
				if (cboSchedule.SelectedIndex == 0) {
					grpWeek.Enabled = false;
					grpWeek.Hide();
					grpMonthly.Enabled = false;
					grpMonthly.Hide();
					grpDaily.Enabled = true;
					grpDaily.Show();
				} else if (cboSchedule.SelectedIndex == 1) {
					grpDaily.Enabled = false;
					grpDaily.Hide();
					grpMonthly.Enabled = false;
					grpMonthly.Hide();
					grpWeek.Enabled = true;
					grpWeek.Show();
				} else if (cboSchedule.SelectedIndex == 2) {
					grpDaily.Enabled = false;
					grpDaily.Hide();
					grpWeek.Enabled = false;
					grpWeek.Hide();
					grpMonthly.Enabled = true;
					grpMonthly.Show();
				}
				// Also reached during load, which is why frmBackupSchedule_Load disables Apply
				// afterwards.
				btnApply.Enabled = true;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Event on checked changed
        /// </summary>
		private void chkEnable_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				// Apply is marked first, then the controls follow the new checked state.
				btnApply.Enabled = true;
				EnableOrDisableCtrls();
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// To select the folder path
        /// </summary>
		private void btnBrowse_Click(System.Object sender, System.EventArgs e)
		{
			try {
				// Only SelectedPath is read after the dialog closes: a non-empty path is taken,
				// and an empty one leaves the text as it was.
				System.Windows.Forms.FolderBrowserDialog fldDialog = new System.Windows.Forms.FolderBrowserDialog();
				fldDialog.ShowDialog();
				if (!string.IsNullOrEmpty(fldDialog.SelectedPath)) {
					// Setting the text raises txtBackupPath_TextChanged, which enables Apply.
					txtBackupPath.Text = fldDialog.SelectedPath.ToString();
				}
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

        /// <summary>
        /// Event on txtbox value changed
        /// </summary>
		private void txtBackupPath_TextChanged(System.Object sender, System.EventArgs e)
		{
			// Typing or browsing a path marks the form as changed, as does the stored path being
			// filled in during load.
			btnApply.Enabled = true;
		}

        /// <summary>
        /// To backup the database now
        /// </summary>
		private void btnRunBkp_Click(System.Object sender, System.EventArgs e)
		{
			try {
				// Nothing happens unless the user answers Yes.
				if (System.Windows.Forms.MessageBox.Show("Are you sure you want to backup the database now?", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
					// Run Backup stays disabled until the status panel's OK button is clicked, or
					// is enabled again at once when no status panel is shown.
					btnRunBkp.Enabled = false;
					BackupDatabase();
				}
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}
        /// <summary>
        /// To backup database now
        /// </summary>
		private void BackupDatabase()
		{
			// Copies the live database file to the backup path, inside a folder named by the
			// current time in parentheses. If getLiveDBPath returns an empty string or a missing
			// file, the File.Exists test skips everything, the status panel stays hidden and the
			// finally block enables Run Backup again at once.
			string strBkpPath = txtBackupPath.Text.Trim().ToString();
			string liveDBPath = getLiveDBPath();
			// Colons are replaced because Windows file names cannot contain them; a time of
			// 02:15:07 PM becomes 02_15_07 PM inside the parentheses, so two runs within the same
			// second share one folder.
			string strBackupFile = "(" + Strings.Format(System.DateTime.Now, "dd-MMM-yyyy hh:mm:ss tt").Replace(":", "_") + ")";
			string strFile = "";
			int intPos = 0;
            ArrayList arrParams = null;
			try {
				// picImage.Enabled serves as the busy indicator: on while copying, off once the
				// result is shown.
				picImage.Enabled = true; 
				// Reset before the worker starts so the loop below cannot see a result left over
				// from a previous run.
				blnCopied = false;
				blnFailed = false;
				if (File.Exists(liveDBPath)) {
					// Everything after the last backslash is the file name; for dir\name.fdb,
					// intPos is 3 and the substring from 4 gives name.fdb, while a path with no
					// backslash gives -1 and keeps the whole string.
					intPos = liveDBPath.LastIndexOf("\\");
					strFile = liveDBPath.Substring((intPos + 1), liveDBPath.Length - (intPos + 1));
					strBkpPath = strBkpPath + "\\" + strBackupFile;
					//create the directory if not exists with backup timestamp
					if (!Directory.Exists(strBkpPath)) {
						Directory.CreateDirectory(strBkpPath);
					}
                    // strBackupFilePath records the folder, not the file.
                    strBackupFilePath = strBkpPath;
					strBkpPath = strBkpPath + "\\" + strFile;
					//if destination file not exists then create it
					if (!File.Exists(strBkpPath)) {
						// An empty placeholder file is created first; copyFile calls File.Copy
						// with overwrite on, so the copy replaces it.
						System.IO.FileStream fs = File.Create(strBkpPath);
						fs.Close();
						fs.Dispose();
					}
					System.Windows.Forms.Application.DoEvents();
					//call thread for execution
					arrParams = new ArrayList();
					arrParams.Add(liveDBPath); //at 1st position
					arrParams.Add(strBkpPath); //at 2nd position
					// The panel's OK button stays disabled until the copy ends, so the panel
					// cannot be dismissed mid-copy.
					btnPnlCancel.Enabled = false;
					lblStatus.Text = "Database backup is in progress. Please wait..";
					pnlStatus.Visible = true;
					objCopyFile = new System.Threading.Thread(copyFile);
					// The worker receives both paths in one ArrayList, index 0 the source and
					// index 1 the destination, the order copyFile reads them in.
					objCopyFile.Start(arrParams);
					// The UI thread waits here but keeps pumping messages with DoEvents every 10
					// ms so the panel stays responsive; the loop ends when the worker sets either
					// flag, and because copyFile sleeps 2 seconds first, it runs for at least that
					// long.
					while (!blnCopied) {
						if (blnFailed)
							break;
						System.Windows.Forms.Application.DoEvents();
						System.Threading.Thread.Sleep(10);
					}
					// Success and failure both stop the image and enable the panel's OK button;
					// any copy error is reported as the file being in use, and the real exception
					// is in the log entry that copyFile writes.
					if (blnCopied) {
						lblStatus.Text = "Database backup completed successfully!!";
						picImage.Enabled = false;
						btnPnlCancel.Enabled = true;
                        clsLogToFile.WriteFile("Successfully backup the database.", clsLogToFile.LOGTYPE.bcLogInfo, true);
					} else if (blnFailed) {
						lblStatus.Text = "The database file is in use. Please shutdown all programs which are using the database file.";
						picImage.Enabled = false;
						btnPnlCancel.Enabled = true;
                        clsLogToFile.WriteFile("The database file is in use. Please shutdown all programs which are using the database file.", clsLogToFile.LOGTYPE.bcLogInfo, true);
					}
				}
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				System.Windows.Forms.Application.DoEvents();
				arrParams = null;
				if (!pnlStatus.Visible) {
					btnRunBkp.Enabled = true;
				}
			}
		}

        /// <summary>
        /// To copy the file
        /// </summary>
		private void copyFile(object objData)
		{
			// Runs on the worker thread started by BackupDatabase. After a fixed 2-second wait it
			// copies the source over the destination with overwrite on, then reports through
			// blnCopied on success or blnFailed on an exception.
			System.Threading.Thread.Sleep(2000);
			string strSrc = "";
			string strDest = "";
            ArrayList arrData = (ArrayList)objData;
			try {
				// Cleared again on the worker side before the copy starts.
				blnCopied = false;
				blnFailed = false;
				strSrc = Convert.ToString(arrData[0]);
				strDest = Convert.ToString(arrData[1]);
				File.Copy(strSrc, strDest, true);
				blnCopied = true;
			} catch (Exception ex) {
				blnFailed = true;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				// The full fence publishes the flag writes to the UI thread, which reads them in
				// its polling loop.
				System.Threading.Thread.MemoryBarrier();
				arrData = null;
			}
		}

        /// <summary>
        /// To get the live database path
        /// </summary>
		private string getLiveDBPath()
		{
			// Finds the database file through the Firebird directory: it reads aliases.conf there,
			// takes the first line containing CWNPFB=, and returns the text after the '=' if that
			// file exists. A missing directory, a missing aliases file, no matching line or a path
			// to a file that is not there each end in an empty string.
			string strPath = null;
			try {
				strPath = getFirebirdPath();
				// The registry value is joined to aliases.conf with no separator, so it must
				// already end in a backslash for the file to be found.
				if (!string.IsNullOrEmpty(Strings.Trim(strPath))) {
					string strAliasFileName = null;
					//  File name
					strAliasFileName = strPath + "aliases.conf";
					//  Check whether file exists
					System.IO.FileInfo objFile = new FileInfo(strAliasFileName);
					if (objFile.Exists) {
						System.IO.StreamReader objReader = new StreamReader(strAliasFileName);
						string strLine = null;
						string strFileName = null;
						strFileName = "";
						do {
							strLine = objReader.ReadLine();
							// The match is by substring anywhere in the line, and the loop stops
							// at the first match or at end of file.
							if (strLine != null && strLine.IndexOf("CWNPFB=") != -1) {
								strFileName = Strings.Trim(strLine);
								break;
							}
						} while (strLine != null);
						objReader.Close();
						objReader = null;
						//  Check if the file exists
						if (strFileName != null) {
							string[] objStringArray = null;
							// For a line "CWNPFB = dir\name.fdb" the split gives two parts and the
							// trimmed second part is the path; with no matching line strFileName
							// stays empty, splits into one part and falls through to the empty
							// result.
							objStringArray = strFileName.Split('=');
							//  Return the database location
							if (objStringArray.Length > 1) {
								strFileName = Strings.Trim(objStringArray[1]);
								if (!string.IsNullOrEmpty(Strings.Trim(strFileName))) {
									System.IO.FileInfo objCheckExists = new FileInfo(strFileName);
									// An alias pointing at a file that does not exist is treated
									// as not found.
									if (objCheckExists.Exists) {
										return strFileName;
									}
									objCheckExists = null;
								}
							}
						}
						objFile = null;
					} else {
						objFile = null;
						return "";
					}
				} else {
                    clsLogToFile.WriteFile("FB Path not found for backup.", clsLogToFile.LOGTYPE.bcLogInfo, true);
					return "";
				}
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			return "";
		}

        /// <summary>
        /// To get the firebird server path
        /// </summary>
		private string getFirebirdPath()
		{
			// Reads DefaultInstance from the Firebird Server Instances key; getLiveDBPath uses the
			// result as the directory holding aliases.conf. On a 64-bit OS the Wow6432Node key is
			// tried before the native one; if no key opens, a debug line is logged and the value
			// read by GetRegKey64 is returned.
			string strFBPATH = "";
			Microsoft.Win32.RegistryKey regKey = null;
            registry objReg = new registry();
			try {
				// This read is the result only when the managed lookup below finds no key; when it
				// finds one, the value read there replaces it.
				strFBPATH = GetRegKey64(BelreRix.frmBackupSchedule.RegHive.HKEY_LOCAL_MACHINE, "SOFTWARE\\\\Firebird Project\\\\Firebird Server\\\\Instances", "DefaultInstance");
				regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Firebird Project\\Firebird Server\\Instances");
                if (objReg.Is64BitOS() == true) {
                    regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\Firebird Project\\Firebird Server\\Instances");
                    if (regKey == null) {
                        regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Firebird Project\\Firebird Server\\Instances");
                    }
                } else {
                    regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Firebird Project\\Firebird Server\\Instances");
                }
				try {
					if (regKey != null) {
						// GetValue returns null for a missing value and the cast keeps it, which
						// Strings.Trim in getLiveDBPath turns into an empty string; a value of
						// another type fails the cast, and the inner catch turns that into an
						// empty path.
						strFBPATH = (string)regKey.GetValue("DefaultInstance");
					} else {
                        clsLogToFile.WriteFile("DEBUG: Key is null.", clsLogToFile.LOGTYPE.bcLogInfo, true);
					}
				} catch (Exception e) {
                    clsLogToFile.WriteFile("Unable to get firebird path: " + e.Message + "; " + e.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
					strFBPATH = "";
				}
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
                regKey = null;
			}
			return strFBPATH;
		}

        /// <summary>
        /// To hide the status panel.
        /// </summary>
		private void btnPnlCancel_Click(object sender, EventArgs e)
		{
			// Dismisses the status panel after a manual backup and, in finally, enables Run Backup
			// Now for another run even if hiding the panel throws.
			try {
                pnlStatus.Visible = false;
			} catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				btnRunBkp.Enabled = true;
			}
		}
	    }

	}
