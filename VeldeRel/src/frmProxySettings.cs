using System;
using System.Data;
using System.Drawing;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// The proxy the clients use for the category lookups: on or off, its IP address and port.
    /// </summary>
    public class frmProxySettings : frmDialog
    {
        private schSettings m_objSch = new schSettings();
        private CheckBox chkProxy;
        private Label lblProxyIP;
        private TextBox txtProxyIP;
        private Label lblProxyPort;
        private TextBox txtProxyPort;

        public frmProxySettings()
        {
            InitializeComponent();
        }

        private void frmProxySettings_Load(object sender, EventArgs e)
        {
            DataTable dt;
            try
            {
                dt = m_objSch.getProxySettings();
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        chkProxy.Checked = dt.Rows[i]["ENABLE_PROXY"].ToString() == "1";
                        txtProxyIP.Text = dt.Rows[i]["PROXY_IP"].ToString();
                        if (dt.Rows[i]["PROXY_PORT"].ToString() != "0")
                            txtProxyPort.Text = dt.Rows[i]["PROXY_PORT"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                chkProxy_CheckedChanged(sender, e);
            }
        }

        private void chkProxy_CheckedChanged(object sender, EventArgs e)
        {
            txtProxyIP.Enabled = chkProxy.Checked;
            txtProxyPort.Enabled = chkProxy.Checked;
        }

        /// <summary>
        /// A switched-on proxy needs a valid IP address and a port from 1 to 65535; then the
        /// settings are stored and the server is told.
        /// </summary>
        protected override void btnOk_Click(object sender, EventArgs e)
        {
            IPAddress ipProxy;
            int intPort = 0;
            try
            {
                if (chkProxy.Checked)
                {
                    if (!IPAddress.TryParse(txtProxyIP.Text.Trim(), out ipProxy))
                    {
                        MessageBox.Show("Please enter a valid proxy IP address.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtProxyIP.Focus();
                        return;
                    }
                    if (!int.TryParse(txtProxyPort.Text.Trim(), out intPort) || intPort < 1 || intPort > 65535)
                    {
                        MessageBox.Show("Please enter a valid proxy port.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtProxyPort.Focus();
                        return;
                    }
                }
                m_objSch.UpdateProxySettings(chkProxy.Checked ? 1 : 0, txtProxyIP.Text.Trim(), Convert.ToString(intPort));
                BCAddin.SendMessageToConsole(BCDataProcess.getProxySettingsData(BCAddin.intConsoleGroupType));
                Close();
            }
            catch (Exception ex)
            {
                showError(ex);
            }
        }

        private void InitializeComponent()
        {
            this.chkProxy = new CheckBox();
            this.lblProxyIP = new Label();
            this.txtProxyIP = new TextBox();
            this.lblProxyPort = new Label();
            this.txtProxyPort = new TextBox();
            this.SuspendLayout();
            this.chkProxy.Location = new Point(15, 12);
            this.chkProxy.Name = "chkProxy";
            this.chkProxy.Size = new Size(250, 20);
            this.chkProxy.Text = "Use a proxy server";
            this.chkProxy.CheckedChanged += new EventHandler(this.chkProxy_CheckedChanged);
            this.lblProxyIP.Location = new Point(15, 42);
            this.lblProxyIP.Size = new Size(80, 20);
            this.lblProxyIP.Text = "IP address:";
            this.txtProxyIP.Location = new Point(100, 40);
            this.txtProxyIP.MaxLength = 15;
            this.txtProxyIP.Name = "txtProxyIP";
            this.txtProxyIP.Size = new Size(150, 21);
            this.lblProxyPort.Location = new Point(15, 70);
            this.lblProxyPort.Size = new Size(80, 20);
            this.lblProxyPort.Text = "Port:";
            this.txtProxyPort.Location = new Point(100, 68);
            this.txtProxyPort.MaxLength = 5;
            this.txtProxyPort.Name = "txtProxyPort";
            this.txtProxyPort.Size = new Size(60, 21);
            this.Controls.Add(this.chkProxy);
            this.Controls.Add(this.lblProxyIP);
            this.Controls.Add(this.txtProxyIP);
            this.Controls.Add(this.lblProxyPort);
            this.Controls.Add(this.txtProxyPort);
            initDialog("frmProxySettings", "Proxy Settings", new Size(264, 137), false);
            this.Load += new EventHandler(this.frmProxySettings_Load);
            this.ResumeLayout(false);
        }
    }
}
