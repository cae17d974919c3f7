using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PelmeRix
{
    /// <summary>
    /// The access each device type has on the node selected in the console (full, read-only, none;
    /// BLOCK_TABLE columns), and the allowed list's switch, which opens the allowed list.
    /// </summary>
    public class frmDevicePermissions : Form
    {
        /// <summary>
        /// The BLOCK_TABLE column of each device type, in the order of the list.
        /// </summary>
        public static readonly string[] g_strColumns = { "USB", "CD", "FLOPPY", "TAPE", "EXT_HARD_DRIVES", "FIREWIRE", "SD", "MMC", "BLUETOOTH", "INFRARED", "WIFI", "SERIAL", "PARALLEL", "IMAGING", "PORTABLE", "PRINTER", "SOUND", "FIXEDDISK" };
        private static readonly string[] g_strAccess = { "Full Access", "Read Only", "No Access" };

        public Button btnAllowedList = new Button();
        public DataGridView dgvPermissions = new DataGridView();
        public Button btnApply = new Button();

        public frmDevicePermissions()
        {
            dgvPermissions.Name = "dgvPermissions";
            dgvPermissions.Location = new Point(12, 12);
            dgvPermissions.Size = new Size(360, 330);
            dgvPermissions.AllowUserToAddRows = false;
            dgvPermissions.RowHeadersVisible = false;
            dgvPermissions.Columns.Add("colDevice", "Device");
            dgvPermissions.Columns[0].ReadOnly = true;
            DataGridViewComboBoxColumn colAccess = new DataGridViewComboBoxColumn();
            colAccess.Name = "colAccess";
            colAccess.HeaderText = "Access";
            colAccess.Items.AddRange(g_strAccess);
            dgvPermissions.Columns.Add(colAccess);
            Controls.Add(dgvPermissions);
            btnAllowedList.Name = "btnAllowedList";
            btnAllowedList.Size = new Size(220, 25);
            Dialogs.Button(this, btnAllowedList, "    Allowed List :              OFF", 12, 350, delegate
            {
                Config.g_frmAllowedList = new frmAllowedList();
                Config.g_frmAllowedList.m_intGroupComp = APAddin.intConsoleGroupId;
                Config.g_frmAllowedList.blnIsComputer = Dialogs.ObjectType() == 1;
                Config.g_frmAllowedList.ShowDialog();
            });
            btnApply.Name = "btnApply";
            Dialogs.Button(this, btnApply, "&Apply", 297, 350, btnApply_Click);
            Dialogs.Setup(this, "frmDevicePermissions", "Device Permissions - " + APAddin.strConsoleObjectName, 385, 385);
            Load += new EventHandler(frmDevicePermissions_Load);
        }

        /// <summary>
        /// The stored block status: 0 full access, 1 read-only, -1 no access.
        /// </summary>
        private void frmDevicePermissions_Load(object sender, EventArgs e)
        {
            try
            {
                clsDeviceBlock objBlock = new clsDeviceBlock();
                foreach (string strColumn in g_strColumns)
                {
                    int intStatus = objBlock.GetDeviceBlockStatus(APAddin.intConsoleObjectId, Dialogs.ObjectType(), strColumn);
                    dgvPermissions.Rows.Add(strColumn, g_strAccess[intStatus == (int)Config.Block.NOACCESS ? 2 : intStatus == (int)Config.Block.READONLY ? 1 : 0]);
                }
                btnAllowedList.Text = clsAllowedList.GetEnableAllowedListStatus(APAddin.intConsoleObjectId, 0) ? "    Allowed List :              ON" : "    Allowed List :              OFF";
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            clsDeviceBlock objBlock = new clsDeviceBlock();
            foreach (DataGridViewRow dgvRow in dgvPermissions.Rows)
            {
                int intIndex = Array.IndexOf(g_strAccess, Convert.ToString(dgvRow.Cells[1].Value));
                int intStatus = intIndex == 2 ? (int)Config.Block.NOACCESS : intIndex == 1 ? (int)Config.Block.READONLY : (int)Config.Block.FULLACCESS;
                objBlock.UpdateDeviceBlockStatus(APAddin.intConsoleObjectId, Dialogs.ObjectType(), Convert.ToString(dgvRow.Cells[0].Value), intStatus);
            }
        }
    }

    /// <summary>
    /// The times a device type is blocked (or allowed) each day for the selected group, and the
    /// scheduler's switch.
    /// </summary>
    public class frmDeviceScheduler : Form
    {
        public ListView lvwSchedules = new ListView();
        public ComboBox cboDeviceType = new ComboBox();
        public ComboBox cboBlockType = new ComboBox();
        public DateTimePicker dtpStart = new DateTimePicker();
        public DateTimePicker dtpStop = new DateTimePicker();
        public CheckBox chkEnable = new CheckBox();
        public Button btnAdd = new Button();
        public Button btnRemove = new Button();
        private bool m_blnLoading;

        public frmDeviceScheduler()
        {
            lvwSchedules.Name = "lvwSchedules";
            lvwSchedules.View = View.Details;
            lvwSchedules.FullRowSelect = true;
            lvwSchedules.Location = new Point(12, 40);
            lvwSchedules.Size = new Size(420, 200);
            lvwSchedules.Columns.Add("Device", 140);
            lvwSchedules.Columns.Add("Action", 80);
            lvwSchedules.Columns.Add("Start", 90);
            lvwSchedules.Columns.Add("Stop", 90);
            Controls.Add(lvwSchedules);
            Dialogs.Check(this, chkEnable, "chkEnable", "Enable device scheduler", 12, 12);
            chkEnable.CheckedChanged += delegate
            {
                if (!m_blnLoading)
                    new clsDeviceSch().EnableDeviceScheduler(APAddin.intConsoleGroupId, chkEnable.Checked ? 1 : 0);
            };
            cboDeviceType.Name = "cboDeviceType";
            cboDeviceType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDeviceType.Location = new Point(12, 250);
            cboDeviceType.Width = 140;
            for (int i = (int)Config.Devices.dUSB; i <= (int)Config.Devices.dSOUND; i++)
                cboDeviceType.Items.Add(func.GetDeviceType(i));
            cboDeviceType.SelectedIndex = 0;
            cboBlockType.Name = "cboBlockType";
            cboBlockType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboBlockType.Location = new Point(160, 250);
            cboBlockType.Width = 80;
            cboBlockType.Items.AddRange(new object[] { "Block", "Allow" });
            cboBlockType.SelectedIndex = 0;
            dtpStart.Name = "dtpStart";
            dtpStop.Name = "dtpStop";
            foreach (DateTimePicker dtp in new DateTimePicker[] { dtpStart, dtpStop })
            {
                dtp.Format = DateTimePickerFormat.Time;
                dtp.ShowUpDown = true;
                dtp.Width = 90;
                Controls.Add(dtp);
            }
            dtpStart.Location = new Point(250, 250);
            dtpStop.Location = new Point(345, 250);
            Controls.Add(cboDeviceType);
            Controls.Add(cboBlockType);
            btnAdd.Name = "btnAdd";
            btnRemove.Name = "btnRemove";
            Dialogs.Button(this, btnAdd, "&Add", 276, 285, btnAdd_Click);
            Dialogs.Button(this, btnRemove, "&Remove", 357, 285, btnRemove_Click);
            Dialogs.Setup(this, "frmDeviceScheduler", "Device Scheduler - " + APAddin.strConsoleObjectName, 445, 320);
            Load += delegate { LoadSchedules(); };
        }

        private void LoadSchedules()
        {
            m_blnLoading = true;
            try
            {
                clsDeviceSch objSch = new clsDeviceSch();
                chkEnable.Checked = objSch.GetEnableDeviceScheduler(APAddin.intConsoleGroupId);
                lvwSchedules.Items.Clear();
                DataTable dtSchedules = objSch.GetDeviceSchedulerDetails(APAddin.intConsoleGroupId);
                if (dtSchedules == null)
                    return;
                foreach (DataRow dr in dtSchedules.Rows)
                {
                    ListViewItem lvItem = lvwSchedules.Items.Add(func.GetDeviceType(Convert.ToInt32(dr["DEVICE_TYPE"])));
                    lvItem.SubItems.Add(Convert.ToInt32(dr["BLOCK_TYPE"]) == 0 ? "Block" : "Allow");
                    lvItem.SubItems.Add(Convert.ToString(dr["START_TIME"]));
                    lvItem.SubItems.Add(Convert.ToString(dr["STOP_TIME"]));
                    lvItem.Tag = dr["GROUP_SCHEDULER_ID"];
                }
            }
            finally
            {
                m_blnLoading = false;
            }
        }

        /// <summary>
        /// A daily schedule: every weekday (bits 1..7 set).
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (dtpStop.Value.TimeOfDay <= dtpStart.Value.TimeOfDay)
            {
                MessageBox.Show("The stop time must be after the start time.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            new clsDeviceSch().InsertDeviceScheduler(APAddin.intConsoleGroupId, 0, 127, cboDeviceType.SelectedIndex + (int)Config.Devices.dUSB,
                cboBlockType.SelectedIndex, dtpStart.Value.ToString(), dtpStop.Value.ToString());
            LoadSchedules();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvItem in lvwSchedules.SelectedItems)
                new clsDeviceSch().RemoveDeviceScheduler(Convert.ToInt32(lvItem.Tag));
            LoadSchedules();
        }
    }

    /// <summary>
    /// The client settings of AccessPatrol: whether device rules follow the users (user mode) or
    /// the PCs, and the message a client shows when it blocks a device.
    /// </summary>
    public class frmAPClientSettings : Form
    {
        public CheckBox chkUserMode = new CheckBox();
        public TextBox txtBlockMessage = new TextBox();
        public Button btnOK = new Button();

        public frmAPClientSettings()
        {
            Dialogs.Check(this, chkUserMode, "chkUserMode", "Apply device rules per user (user mode)", 12, 15);
            Dialogs.Label(this, "Message shown when a device is blocked:", 12, 45);
            txtBlockMessage.Name = "txtBlockMessage";
            txtBlockMessage.Multiline = true;
            txtBlockMessage.Location = new Point(12, 65);
            txtBlockMessage.Size = new Size(330, 60);
            Controls.Add(txtBlockMessage);
            btnOK.Name = "btnOK";
            Dialogs.Button(this, btnOK, "&OK", 267, 135, btnOK_Click);
            Dialogs.Setup(this, "frmAPClientSettings", "Client Settings", 355, 170);
            Load += delegate { chkUserMode.Checked = new clsAP_Mode().Select_APMode() == 1; };
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            new clsAP_Mode().Update_APMode(chkUserMode.Checked ? 1 : 0);
            if (txtBlockMessage.Text.Trim() != "")
                new clsDeviceBlock().UpdateDeviceBlockMessage(APAddin.intConsoleObjectId, Dialogs.ObjectType(), txtBlockMessage.Text.Trim());
            Close();
        }
    }

    /// <summary>
    /// Deletes the device history of the PCs/users chosen in the report options for a period.
    /// </summary>
    public class frmDeleteDeviceHistory : Form
    {
        public DateTimePicker dtpFrom = new DateTimePicker();
        public DateTimePicker dtpTo = new DateTimePicker();
        public Button btnDelete = new Button();
        public Label lblResult = new Label();

        public frmDeleteDeviceHistory()
        {
            Dialogs.Label(this, "Delete the device history from:", 12, 15);
            Dialogs.Date(this, dtpFrom, "dtpFrom", 12, 35);
            Dialogs.Label(this, "to:", 12, 65);
            Dialogs.Date(this, dtpTo, "dtpTo", 12, 85);
            lblResult.Name = "lblResult";
            lblResult.Location = new Point(12, 115);
            lblResult.AutoSize = true;
            Controls.Add(lblResult);
            btnDelete.Name = "btnDelete";
            Dialogs.Button(this, btnDelete, "&Delete", 200, 140, btnDelete_Click);
            Dialogs.Setup(this, "frmDeleteDeviceHistory", "Delete Device History", 290, 175);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            System.Collections.Hashtable htChosen = Config.g_blnModePC ? frmAPReportOptions.g_hshRepPC : frmAPReportOptions.g_hshRepUser;
            if (htChosen.Count == 0)
            {
                MessageBox.Show("Please select at least one PC or User in the report options.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            clsCustomTime objTime = new clsCustomTime();
            objTime.SetTitles(clsCustomTime.Show.ALL, 0);
            objTime.dtStartDate = dtpFrom.Value.Date;
            objTime.dtEndDate = dtpTo.Value.Date;
            // DEVICE_LOG_REMOVE_AP appends the condition to its own WHERE clause.
            string strCondition = " AND " + new clsPCUser_AP().getPCUserCondition(htChosen) + " AND " + objTime.getDateQuery();
            int intCount = new clsAPReportOptions().RemoveDeviceHistory(strCondition, Config.g_blnModePC ? 0 : 1, objTime);
            lblResult.Text = intCount + " record(s) deleted.";
        }
    }
}
