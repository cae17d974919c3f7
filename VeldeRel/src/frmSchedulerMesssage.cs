using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvnoLor;

namespace VeldeRel
{
    /// <summary>
    /// The internet scheduler's notification for the selected group: the message the clients
    /// show the given number of minutes before a schedule ends. Config.strText carries the
    /// scheduler button's text, "Disable Sched&amp;uler" while the scheduler is on.
    /// </summary>
    public class frmSchedulerMesssage : frmDialog
    {
        private CheckBox chkNotify;
        private Label lblMinutes;
        private NumericUpDown nudMinutes;
        private Label lblMessage;
        private TextBox txtMessage;

        public frmSchedulerMesssage()
        {
            InitializeComponent();
        }

        private void frmSchedulerMesssage_Load(object sender, EventArgs e)
        {
            DataTable dt;
            try
            {
                dt = new ExecuteQueries().SearchStoredProcedureDataTable("SCHEDULER_GET_NOTIFICATION", groupParams());
                if (dt != null && dt.Rows.Count > 0)
                {
                    chkNotify.Checked = dt.Rows[0]["ENABLE_SCHEDULER_NOTIFICATION"].ToString() == "1";
                    txtMessage.Text = dt.Rows[0]["SCHEDULER_NOTIFICATION_MESSAGE"].ToString();
                    if (dt.Rows[0]["SCHEDULER_NOTIFICATION_VALUE"].ToString() != "" && Convert.ToInt32(dt.Rows[0]["SCHEDULER_NOTIFICATION_VALUE"]) > 0)
                        nudMinutes.Value = Math.Min(nudMinutes.Maximum, Convert.ToDecimal(dt.Rows[0]["SCHEDULER_NOTIFICATION_VALUE"]));
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                chkNotify_CheckedChanged(sender, e);
            }
        }

        private void chkNotify_CheckedChanged(object sender, EventArgs e)
        {
            nudMinutes.Enabled = chkNotify.Checked;
            txtMessage.Enabled = chkNotify.Checked;
        }

        /// <summary>
        /// Stores the notification; while the scheduler is on, the group's schedules are sent
        /// again so the clients get it.
        /// </summary>
        protected override void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkNotify.Checked && txtMessage.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter the notification message.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                new ExecuteQueries().ExecuteStoredProcedure("SCHEDULER_SET_NOTIFICATION", groupParams("@ENABLE_SCHEDULER_NOTIFICATION", chkNotify.Checked ? "1" : "0",
                    "@SCHEDULER_NOTIFICATION_MESSAGE", txtMessage.Text.Trim(), "@SCHEDULER_NOTIFICATION_VALUE", chkNotify.Checked ? nudMinutes.Value.ToString() : "0"));
                if (Config.strText == "Disable Sched&uler")
                    BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(BCAddin.intConsoleGroupId.ToString(), "0", BCAddin.intConsoleGroupType, 0, BCAddin.strConsoleObjectName, 0));
                BCAddin.SendLogToConsole("UTY: Scheduler notification is updated for: " + BCAddin.strConsoleObjectName, 1, true);
                Close();
            }
            catch (Exception ex)
            {
                showError(ex);
            }
        }

        private void InitializeComponent()
        {
            this.chkNotify = new CheckBox();
            this.lblMinutes = new Label();
            this.nudMinutes = new NumericUpDown();
            this.lblMessage = new Label();
            this.txtMessage = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinutes)).BeginInit();
            this.SuspendLayout();
            this.chkNotify.Location = new Point(15, 12);
            this.chkNotify.Name = "chkNotify";
            this.chkNotify.Size = new Size(360, 20);
            this.chkNotify.Text = "Notify the users before the internet goes off";
            this.chkNotify.CheckedChanged += new EventHandler(this.chkNotify_CheckedChanged);
            this.lblMinutes.Location = new Point(15, 42);
            this.lblMinutes.Size = new Size(150, 20);
            this.lblMinutes.Text = "Minutes before the end:";
            this.nudMinutes.Location = new Point(170, 40);
            this.nudMinutes.Maximum = 60;
            this.nudMinutes.Minimum = 1;
            this.nudMinutes.Name = "nudMinutes";
            this.nudMinutes.Size = new Size(60, 21);
            this.nudMinutes.Value = 5;
            this.lblMessage.Location = new Point(15, 72);
            this.lblMessage.Size = new Size(150, 20);
            this.lblMessage.Text = "Message:";
            this.txtMessage.Location = new Point(15, 92);
            this.txtMessage.MaxLength = 2000;
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new Size(360, 60);
            this.Controls.Add(this.chkNotify);
            this.Controls.Add(this.lblMinutes);
            this.Controls.Add(this.nudMinutes);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.txtMessage);
            initDialog("frmSchedulerMesssage", "Scheduler Notification", new Size(388, 197), false);
            this.Load += new EventHandler(this.frmSchedulerMesssage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudMinutes)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
