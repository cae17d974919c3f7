using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// What a client shows when the category filter blocks a site, for the category filter's group: the message (CF_MESSAGE_TYPE 0) or a redirect to a URL (1). A save marks the category filter's Apply through frmCategoryFilter.intUpdateMsg.
    /// </summary>
    public class frmCFWarningMessage : Form
    {
        private schSettings m_objSch = new schSettings();
        private GroupBox gbType;
        private RadioButton rbMessage;
        private RadioButton rbRedirect;
        private Label lblMessage;
        private TextBox txtMessage;
        private Label lblURL;
        private TextBox txtURL;
        private Button btnOk;
        private Button btnCancel;
        private Button btnApply;

        public frmCFWarningMessage()
        {
            InitializeComponent();
        }

        private void frmCFWarningMessage_Load(object sender, EventArgs e)
        {
            DataTable dt;
            try
            {
                dt = m_objSch.getCategoryFilterMessages(getGroupId());
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        txtMessage.Text = dt.Rows[i]["CATEGORY_FILTER_MESSAGE"].ToString();
                        txtURL.Text = dt.Rows[i]["CF_REDIRECT_URL"].ToString();
                        if (dt.Rows[i]["CF_MESSAGE_TYPE"].ToString() == "1")
                            rbRedirect.Checked = true;
                        else
                            rbMessage.Checked = true;
                    }
                }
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
        /// The text box that the chosen type uses is the one enabled.
        /// </summary>
        private void setFields()
        {
            txtURL.Enabled = rbRedirect.Checked;
            txtMessage.Enabled = !rbRedirect.Checked;
        }

        /// <summary>
        /// The group of the open category filter, else the console's selected group.
        /// </summary>
        private int getGroupId()
        {
            return Config.g_frmCategoryFilter != null ? Config.g_frmCategoryFilter.m_intCatGroup : BCAddin.intConsoleGroupId;
        }

        private void setting_Changed(object sender, EventArgs e)
        {
            setFields();
            btnApply.Enabled = true;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            short intType = (short)(rbRedirect.Checked ? 1 : 0);
            try
            {
                if (txtURL.Enabled && txtURL.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter the URL to redirect to.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                m_objSch.UpdateCategoryFilterGroupMessages(getGroupId(), txtMessage.Text.Trim(), intType, txtURL.Text.Trim());
                frmCategoryFilter.intUpdateMsg = 1;
                btnApply.Enabled = false;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (btnApply.Enabled)
                btnApply_Click(sender, e);
            if (!btnApply.Enabled)
                Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.gbType = new GroupBox();
            this.rbMessage = new RadioButton();
            this.rbRedirect = new RadioButton();
            this.lblMessage = new Label();
            this.txtMessage = new TextBox();
            this.lblURL = new Label();
            this.txtURL = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.btnApply = new Button();
            this.SuspendLayout();
            this.gbType.Location = new Point(12, 12);
            this.gbType.Size = new Size(400, 50);
            this.gbType.Text = "Display on the client";
            this.rbMessage.Location = new Point(15, 20);
            this.rbMessage.Name = "rbMessage";
            this.rbMessage.Size = new Size(120, 20);
            this.rbMessage.Text = "Message";
            this.rbMessage.CheckedChanged += new EventHandler(this.setting_Changed);
            this.gbType.Controls.Add(this.rbMessage);
            this.rbRedirect.Location = new Point(140, 20);
            this.rbRedirect.Name = "rbRedirect";
            this.rbRedirect.Size = new Size(120, 20);
            this.rbRedirect.Text = "Redirect to URL";
            this.rbRedirect.CheckedChanged += new EventHandler(this.setting_Changed);
            this.gbType.Controls.Add(this.rbRedirect);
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
            this.btnOk.Location = new Point(175, 175);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(256, 175);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnApply.Location = new Point(337, 175);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(75, 23);
            this.btnApply.Text = "&Apply";
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(424, 210);
            this.Controls.Add(this.gbType);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.lblURL);
            this.Controls.Add(this.txtURL);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Font = new Font("Tahoma", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCFWarningMessage";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Category Filter Warning Message";
            this.Load += new EventHandler(this.frmCFWarningMessage_Load);
            this.ResumeLayout(false);
        }
    }
}
