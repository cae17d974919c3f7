using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Net;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using Microsoft.VisualBasic;

namespace PelmeRix
{
    /// <summary>
    /// The custom time range of a report: the first and last day (objSelCustomTime). The Top N
    /// report (type 8) covers one day.
    /// </summary>
    public class frmAdvTime : Form
    {
        public int m_intReportType;
        public clsCustomTime objSelCustomTime;
        private DateTimePicker dtpStart = new DateTimePicker();
        private DateTimePicker dtpEnd = new DateTimePicker();
        private Button btnOK = new Button();

        public frmAdvTime()
        {
            Dialogs.Label(this, "From:", 12, 18);
            Dialogs.Label(this, "To:", 12, 48);
            Dialogs.Date(this, dtpStart, "dtpStart", 60, 15);
            Dialogs.Date(this, dtpEnd, "dtpEnd", 60, 45);
            Dialogs.Button(this, btnOK, "&OK", 100, 80, btnOK_Click);
            AcceptButton = btnOK;
            Dialogs.Setup(this, "frmAdvTime", "Custom Time Range", 280, 115);
            Load += delegate
            {
                if (objSelCustomTime.dtStartDate != DateTime.MinValue)
                    dtpStart.Value = objSelCustomTime.dtStartDate;
                if (objSelCustomTime.dtEndDate != DateTime.MinValue)
                    dtpEnd.Value = objSelCustomTime.dtEndDate;
                // As the report options leave the end date unset for report type 8, it is a single day.
                dtpEnd.Enabled = m_intReportType != 8;
            };
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (dtpEnd.Enabled && dtpEnd.Value.Date < dtpStart.Value.Date)
            {
                MessageBox.Show("The end date must not be before the start date.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            objSelCustomTime.dtStartDate = dtpStart.Value.Date;
            objSelCustomTime.dtEndDate = dtpEnd.Enabled ? dtpEnd.Value.Date : DateTime.MinValue;
            Close();
        }
    }

    /// <summary>
    /// The users (PC mode) or PCs (user mode) a report covers, of the node selected in the
    /// console; the checked ones go into the owner's table under the selected object's key.
    /// </summary>
    public class frmPCUser : Form
    {
        public enum g_intPCUserOwner
        {
            APReport = 0,
            APEmailReport = 1
        }

        public Hashtable hshPCHashTable = new Hashtable();
        public Hashtable hshUserHashTable = new Hashtable();
        public int g_intOwner;
        private ListView lvwPCUser = new ListView();
        private Button btnOK = new Button();

        public frmPCUser()
        {
            lvwPCUser.Name = "lvwPCUser";
            lvwPCUser.View = View.List;
            lvwPCUser.CheckBoxes = true;
            lvwPCUser.Location = new Point(12, 12);
            lvwPCUser.Size = new Size(300, 260);
            Controls.Add(lvwPCUser);
            Dialogs.Button(this, btnOK, "&OK", 237, 282, btnOK_Click);
            AcceptButton = btnOK;
            Dialogs.Setup(this, "frmPCUser", "PCs/Users", 325, 315);
            Load += new EventHandler(frmPCUser_Load);
        }

        private Hashtable CurrentTable
        {
            get { return Config.g_blnModePC ? hshPCHashTable : hshUserHashTable; }
        }

        private void frmPCUser_Load(object sender, EventArgs e)
        {
            try
            {
                TreeNode nodSelected = new TreeNode(APAddin.strConsoleObjectName, APAddin.intConsoleImageIndex, APAddin.intConsoleImageIndex);
                nodSelected.Tag = APAddin.intConsoleObjectId;
                new clsPCUser_AP().OnSelectNode(nodSelected, ref lvwPCUser, Config.g_blnModePC ? 0 : 1);
                // The chosen ids are the keys of the stored collections.
                foreach (ListViewItem lvItem in lvwPCUser.Items)
                    foreach (Collection objCollection in CurrentTable.Values)
                        lvItem.Checked |= objCollection.Contains(lvItem.Tag.ToString());
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Collection objCollection = new Collection();
            foreach (ListViewItem lvItem in lvwPCUser.CheckedItems)
                objCollection.Add(lvItem.Tag.ToString(), lvItem.Tag.ToString(), null, null);
            CurrentTable.Clear();
            CurrentTable.Add(new puIDKey(APAddin.intConsoleObjectId, Dialogs.ObjectType()), objCollection);
            Close();
        }
    }

    /// <summary>
    /// Told before a USB file operations report when the group does not track file operations.
    /// </summary>
    public class frmMessageBox : Form
    {
        public frmMessageBox()
        {
            Dialogs.Label(this, "USB file operations are not tracked for this group, so the report may be empty.", 12, 20);
            Dialogs.Label(this, "Turn it on under Report Options > Tracking Options.", 12, 44);
            Button btnOK = new Button();
            Dialogs.Button(this, btnOK, "OK", 200, 80, delegate { Close(); });
            AcceptButton = btnOK;
            Dialogs.Setup(this, "frmMessageBox", Config.g_cSTRMSGTITLE, 480, 115);
        }
    }

    /// <summary>
    /// The report viewer window: the report options put the built report into rptViewer.
    /// </summary>
    public class frmCrystalReport : Form
    {
        public CrystalReportViewer rptViewer;

        public frmCrystalReport()
        {
            rptViewer = new CrystalReportViewer();
            rptViewer.Dock = DockStyle.Fill;
            rptViewer.Name = "rptViewer";
            Controls.Add(rptViewer);
            Name = "frmCrystalReport";
            Text = "AccessPatrol - Report";
            ClientSize = new Size(900, 640);
            WindowState = FormWindowState.Maximized;
        }
    }

    /// <summary>
    /// Sends a test mail with the e-mail report settings the screen holds, and tells whether it
    /// went.
    /// </summary>
    public class frmTestMail : Form
    {
        public string setDisplayName = "";
        public string setFrom = "";
        public string setEmailPassword = "";
        public string setPassword = "";
        public string setUserName = "";
        public bool setAuthentication;
        public int setPort;
        public string setServer = "";
        public string setTo = "";
        private TextBox txtTo = new TextBox();
        public Label lblStatus = new Label();
        private Button btnSend = new Button();

        public frmTestMail()
        {
            Dialogs.Label(this, "Send a test mail to:", 12, 15);
            txtTo.Name = "txtTo";
            txtTo.Location = new Point(12, 35);
            txtTo.Width = 300;
            Controls.Add(txtTo);
            lblStatus.Name = "lblStatus";
            lblStatus.Location = new Point(12, 65);
            lblStatus.Size = new Size(300, 40);
            Controls.Add(lblStatus);
            Dialogs.Button(this, btnSend, "&Send", 237, 110, btnSend_Click);
            btnSend.Name = "btnSend";
            AcceptButton = btnSend;
            Dialogs.Setup(this, "frmTestMail", "Test Mail", 325, 145);
            Load += delegate { txtTo.Text = setTo; };
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            try
            {
                MailMessage objMail = new MailMessage(new MailAddress(setFrom, setDisplayName), new MailAddress(txtTo.Text.Trim()));
                objMail.Subject = "AccessPatrol Test Mail";
                objMail.Body = "This is a test mail of the AccessPatrol e-mail reports.";
                SmtpClient objSmtp = new SmtpClient(setServer, setPort);
                if (setAuthentication)
                    objSmtp.Credentials = new NetworkCredential(setUserName, setPassword);
                objSmtp.Send(objMail);
                lblStatus.Text = "The test mail was sent.";
            }
            catch (Exception ex)
            {
                lblStatus.Text = "The test mail could not be sent: " + ex.Message;
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }
    }

    /// <summary>
    /// Which device data the group's clients track for the reports: device access and USB file
    /// operations.
    /// </summary>
    public class frmTrackingOptions : Form
    {
        public int m_intGroupID;
        public CheckBox chkDeviceReport = new CheckBox();
        public CheckBox chkUSBReport = new CheckBox();
        private Button btnOK = new Button();

        public frmTrackingOptions()
        {
            Dialogs.Check(this, chkDeviceReport, "chkDeviceReport", "Track device access", 12, 15);
            Dialogs.Check(this, chkUSBReport, "chkUSBReport", "Track USB file operations", 12, 40);
            Dialogs.Button(this, btnOK, "&OK", 200, 75, btnOK_Click);
            btnOK.Name = "btnOK";
            Dialogs.Setup(this, "frmTrackingOptions", "Tracking Options", 290, 110);
            Load += delegate
            {
                DataTable dtOptions = new clsAPReportOptions().GetDeviceReportOptions(m_intGroupID.ToString());
                if (dtOptions != null && dtOptions.Rows.Count > 0)
                {
                    chkDeviceReport.Checked = Convert.ToString(dtOptions.Rows[0]["ENABLE_DEVICE_REPORT"]) == "1";
                    chkUSBReport.Checked = Convert.ToString(dtOptions.Rows[0]["ENABLE_USB_REPORT"]) == "1";
                }
            };
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            new clsAPReportOptions().UpdateEnableDeviceReportOptions(m_intGroupID.ToString(), chkDeviceReport.Checked ? 1 : 0, chkUSBReport.Checked ? 1 : 0);
            Close();
        }
    }

    /// <summary>
    /// Layout helpers of the dialogs above.
    /// </summary>
    internal static class Dialogs
    {
        public static void Label(Form frm, string strText, int x, int y)
        {
            Label lbl = new Label();
            lbl.Text = strText;
            lbl.Location = new Point(x, y);
            lbl.AutoSize = true;
            frm.Controls.Add(lbl);
        }

        public static void Button(Form frm, Button btn, string strText, int x, int y, EventHandler handler)
        {
            btn.Text = strText;
            btn.Location = new Point(x, y);
            btn.Click += handler;
            frm.Controls.Add(btn);
        }

        public static void Check(Form frm, CheckBox chk, string strName, string strText, int x, int y)
        {
            chk.Name = strName;
            chk.Text = strText;
            chk.Location = new Point(x, y);
            chk.AutoSize = true;
            frm.Controls.Add(chk);
        }

        public static void Date(Form frm, DateTimePicker dtp, string strName, int x, int y)
        {
            dtp.Name = strName;
            dtp.Format = DateTimePickerFormat.Short;
            dtp.Location = new Point(x, y);
            frm.Controls.Add(dtp);
        }

        public static void Setup(Form frm, string strName, string strTitle, int w, int h)
        {
            frm.Name = strName;
            BelreRix.DialogLayout.Frame(frm, strTitle, w, h);
        }

        /// <summary>
        /// The object type the AccessPatrol tables use for the node selected in the console: 1 for
        /// a PC or user (image 3 or 4), 0 for a group.
        /// </summary>
        public static int ObjectType()
        {
            return APAddin.intConsoleImageIndex == 3 || APAddin.intConsoleImageIndex == 4 ? 1 : 0;
        }
    }
}
