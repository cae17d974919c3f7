using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// BrowseControl Client Settings of one group: internet access and the app blocker while the
    /// client is offline, and whether blocked URLs are logged.
    /// </summary>
    public class frmBCClientSettings : frmDialog
    {
        /// <summary>
        /// Must be set before the form is shown, because Load reads it.
        /// </summary>
        public int intGroupId;
        private GroupBox gbInternet;
        private RadioButton rbON;
        private RadioButton rbOFF;
        private GroupBox gbAppBlocker;
        private RadioButton rbEnableAppBlocker;
        private RadioButton rbDisableAppBlocker;
        private CheckBox chkBlockedURLLog;

        public frmBCClientSettings()
        {
            InitializeComponent();
        }

        private void frmBCClientSettings_Load(object sender, EventArgs e)
        {
            clsOffline offline;
            DataTable dtSettings;
            try
            {
                offline = new clsOffline();
                dtSettings = offline.GetBCClientSettings(intGroupId);
                rbOFF.Checked = true;
                rbDisableAppBlocker.Checked = true;
                if (dtSettings != null)
                {
                    for (int i = 0; i < dtSettings.Rows.Count; i++)
                    {
                        rbON.Checked = dtSettings.Rows[i]["INTERNET_STATUS"].ToString() == "1";
                        rbOFF.Checked = !rbON.Checked;
                        rbEnableAppBlocker.Checked = dtSettings.Rows[i]["APP_BLOCKER_STATUS"].ToString() == "1";
                        rbDisableAppBlocker.Checked = !rbEnableAppBlocker.Checked;
                        chkBlockedURLLog.Checked = dtSettings.Rows[i]["ENABLE_BLOCKED_URL_LOG"].ToString() == "1";
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                btnApply.Enabled = false;
            }
        }

        private void setting_Changed(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Saves the choices for intGroupId, then tells the server so the clients pick them up.
        /// </summary>
        protected override void btnApply_Click(object sender, EventArgs e)
        {
            int intInternet = rbON.Checked ? 1 : 0;
            int intAppBlocker = rbEnableAppBlocker.Checked ? 1 : 0;
            int intBlockedURLLog = chkBlockedURLLog.Checked ? 1 : 0;
            try
            {
                new clsOffline().UpdateBCClientSettings(intGroupId, intInternet, intAppBlocker, intBlockedURLLog);
                BCAddin.SendMessageToConsole(BCDataProcess.getBCClienteSettingsData(Convert.ToString(intGroupId), Convert.ToString(BCAddin.intConsoleGroupType), Convert.ToString(intInternet), Convert.ToString(intAppBlocker)));
                BCAddin.SendLogToConsole("UTY: BrowseControl client settings are applied to: " + BCAddin.strConsoleObjectName, 1, true);
                btnApply.Enabled = false;
            }
            catch (Exception ex)
            {
                showError(ex);
            }
        }

        private void InitializeComponent()
        {
            this.gbInternet = new GroupBox();
            this.rbON = new RadioButton();
            this.rbOFF = new RadioButton();
            this.gbAppBlocker = new GroupBox();
            this.rbEnableAppBlocker = new RadioButton();
            this.rbDisableAppBlocker = new RadioButton();
            this.chkBlockedURLLog = new CheckBox();
            this.SuspendLayout();
            this.rbON.Name = "rbON";
            this.rbON.Text = "ON";
            this.rbOFF.Name = "rbOFF";
            this.rbOFF.Text = "OFF";
            initChoices(this.gbInternet, "Internet when the client is offline", 12, 330, true, this.rbON, this.rbOFF);
            this.rbEnableAppBlocker.Name = "rbEnableAppBlocker";
            this.rbEnableAppBlocker.Text = "Enable";
            this.rbDisableAppBlocker.Name = "rbDisableAppBlocker";
            this.rbDisableAppBlocker.Text = "Disable";
            initChoices(this.gbAppBlocker, "App Blocker when the client is offline", 70, 330, true, this.rbEnableAppBlocker, this.rbDisableAppBlocker);
            this.chkBlockedURLLog.Location = new Point(15, 130);
            this.chkBlockedURLLog.Name = "chkBlockedURLLog";
            this.chkBlockedURLLog.Size = new Size(320, 20);
            this.chkBlockedURLLog.Text = "Log the blocked URLs";
            this.rbON.CheckedChanged += new EventHandler(this.setting_Changed);
            this.rbEnableAppBlocker.CheckedChanged += new EventHandler(this.setting_Changed);
            this.chkBlockedURLLog.CheckedChanged += new EventHandler(this.setting_Changed);
            this.Controls.Add(this.chkBlockedURLLog);
            initDialog("frmBCClientSettings", "BrowseControl Client Settings", new Size(354, 197), true);
            this.Load += new EventHandler(this.frmBCClientSettings_Load);
            this.ResumeLayout(false);
        }
    }
}
