using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// What a client shows when the URL filter blocks a site, for the selected group: nothing (ENABLE_URL_MESSAGE 0), the message box (3) or a redirect to a URL (4). frmCFWarningMessage shows the same for the category filter.
    /// </summary>
    public class frmDisplayWarningMessage : frmDialog
    {
        protected schSettings m_objSch = new schSettings();
        private GroupBox gbType;
        protected RadioButton rbNone;
        protected RadioButton rbMessage;
        protected RadioButton rbRedirect;
        private Label lblMessage;
        protected TextBox txtMessage;
        private Label lblURL;
        protected TextBox txtURL;

        public frmDisplayWarningMessage()
        {
            InitializeComponent();
        }

        private void frmDisplayWarningMessage_Load(object sender, EventArgs e)
        {
            try
            {
                loadMessage();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                setFields();
                btnApply.Enabled = false;
            }
        }

        /// <summary>
        /// Shows the group's stored message, redirect URL and type.
        /// </summary>
        protected virtual void loadMessage()
        {
            DataTable dt = m_objSch.getMessages(BCAddin.intConsoleGroupId);
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    txtMessage.Text = dt.Rows[i]["URL_FILTER_MESSAGE"].ToString();
                    txtURL.Text = dt.Rows[i]["REDIRECT_URL"].ToString();
                    switch (dt.Rows[i]["ENABLE_URL_MESSAGE"].ToString())
                    {
                        case "4": rbRedirect.Checked = true; break;
                        case "0": rbNone.Checked = true; break;
                        default: rbMessage.Checked = true; break;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the message, redirect URL and type, and sends them to the server.
        /// </summary>
        protected virtual void saveMessage()
        {
            short intType = (short)(rbRedirect.Checked ? 4 : (rbNone.Checked ? 0 : 3));
            m_objSch.UpdateGroupMessages(txtMessage.Text.Trim(), txtURL.Text.Trim(), intType, BCAddin.intConsoleGroupId);
            BCAddin.SendMessageToConsole(BCDataProcess.getMessageSettingsData(BCAddin.intConsoleGroupId.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
            BCAddin.SendLogToConsole("UTY: Warning message settings are applied to: " + BCAddin.strConsoleObjectName, 1, true);
        }

        /// <summary>
        /// The text box that the chosen type uses is the one enabled.
        /// </summary>
        private void setFields()
        {
            txtURL.Enabled = rbRedirect.Checked;
            txtMessage.Enabled = rbMessage.Checked;
        }

        private void setting_Changed(object sender, EventArgs e)
        {
            setFields();
            btnApply.Enabled = true;
        }

        protected override void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtURL.Enabled && txtURL.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter the URL to redirect to.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                saveMessage();
                btnApply.Enabled = false;
            }
            catch (Exception ex)
            {
                showError(ex);
            }
        }

        private void InitializeComponent()
        {
            this.gbType = new GroupBox();
            this.rbNone = new RadioButton();
            this.rbMessage = new RadioButton();
            this.rbRedirect = new RadioButton();
            this.lblMessage = new Label();
            this.txtMessage = new TextBox();
            this.lblURL = new Label();
            this.txtURL = new TextBox();
            this.SuspendLayout();
            this.rbNone.Name = "rbNone";
            this.rbNone.Text = "None";
            this.rbNone.CheckedChanged += new EventHandler(this.setting_Changed);
            this.rbMessage.Name = "rbMessage";
            this.rbMessage.Text = "Message box";
            this.rbMessage.CheckedChanged += new EventHandler(this.setting_Changed);
            this.rbRedirect.Name = "rbRedirect";
            this.rbRedirect.Text = "Redirect to URL";
            this.rbRedirect.CheckedChanged += new EventHandler(this.setting_Changed);
            initChoices(this.gbType, "Display on the client", 12, 400, true, this.rbNone, this.rbMessage, this.rbRedirect);
            this.lblMessage.Location = new Point(12, 72);
            this.lblMessage.Size = new Size(100, 20);
            this.lblMessage.Text = "Message:";
            this.txtMessage.Location = new Point(112, 70);
            this.txtMessage.MaxLength = 200;
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new Size(300, 60);
            this.txtMessage.TextChanged += new EventHandler(this.setting_Changed);
            this.lblURL.Location = new Point(12, 142);
            this.lblURL.Size = new Size(100, 20);
            this.lblURL.Text = "Redirect URL:";
            this.txtURL.Location = new Point(112, 140);
            this.txtURL.MaxLength = 255;
            this.txtURL.Name = "txtURL";
            this.txtURL.Size = new Size(300, 21);
            this.txtURL.TextChanged += new EventHandler(this.setting_Changed);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.lblURL);
            this.Controls.Add(this.txtURL);
            initDialog("frmDisplayWarningMessage", "Display Warning Message", new Size(424, 210), true);
            this.Load += new EventHandler(this.frmDisplayWarningMessage_Load);
            this.ResumeLayout(false);
        }
    }
}
