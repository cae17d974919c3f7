using System;
using System.Data;
using System.Windows.Forms;
using EvnoLor;

namespace BelreRix
{
    /// <summary>
    /// Server Settings: the ports the server listens on and hands its clients, as
    /// SETTINGS_PORTS_GET reads and SETTINGS_PORTS_SET stores them. A port left empty is the
    /// server's default. The server reads them when it starts; a new console port is also this
    /// console's port (registry "Port"), which it connects to next time.
    /// </summary>
    public class frmServerSettings : Form
    {
        private static readonly string[] m_arrPorts = { "CLIENT_PORT", "CONSOLE_PORT", "UPLOAD_PORT", "HTTPS_PORT", "WEBSERVICE_PORT" };
        private static readonly string[] m_arrTexts = { "Client port:", "Console port:", "Upload port:", "HTTPS port:", "Web service port:" };

        internal TextBox[] txtPorts = new TextBox[m_arrPorts.Length];
        internal CheckBox chkWSUpload;

        public frmServerSettings()
        {
            DialogLayout.Frame(this, "Server Settings", 300, 225);
            for (int i = 0; i < m_arrPorts.Length; i++)
            {
                DialogLayout.Label(this, "lbl" + m_arrPorts[i], m_arrTexts[i], 12, 15 + i * 28, 120);
                txtPorts[i] = DialogLayout.TextBox(this, "txt" + m_arrPorts[i], 140, 12 + i * 28, 100);
            }
            chkWSUpload = DialogLayout.CheckBox(this, "chkWSUpload", "Clients upload through the web service", 12, 152, 280);
            DialogLayout.OKCancel(this, new EventHandler(btnOK_Click), 122, 190);
            Load += new EventHandler(frmServerSettings_Load);
        }

        private void frmServerSettings_Load(object sender, EventArgs e)
        {
            DataTable dtPorts = new ExecuteQueries().SearchStoredProcedureDataTable("SETTINGS_PORTS_GET", new obviTor());
            if (dtPorts.Rows.Count > 0)
            {
                for (int i = 0; i < m_arrPorts.Length; i++)
                {
                    txtPorts[i].Text = Convert.ToString(dtPorts.Rows[0][m_arrPorts[i]]);
                }
                chkWSUpload.Checked = Convert.ToString(dtPorts.Rows[0]["ENABLE_WS_UPLOAD"]) == "1";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int intPort = 0;
            obviTor objParam = new obviTor();
            for (int i = 0; i < m_arrPorts.Length; i++)
            {
                string strPort = txtPorts[i].Text.Trim();
                if (strPort != "" && (!int.TryParse(strPort, out intPort) || intPort < 1 || intPort > 65535))
                {
                    MessageBox.Show("Enter a port number from 1 to 65535, or leave it empty for the default.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txtPorts[i].Focus();
                    return;
                }
                objParam.InsertParam("@" + m_arrPorts[i], strPort == "" ? null : strPort);
            }
            objParam.InsertParam("@ENABLE_WS_UPLOAD", chkWSUpload.Checked ? "1" : "0");
            try
            {
                new ExecuteQueries().ExecuteStoredProcedure("SETTINGS_PORTS_SET", objParam);
                if (txtPorts[1].Text.Trim() != "")
                {
                    registry.setRegistryEntry("Port", txtPorts[1].Text.Trim());
                }
                MessageBox.Show("The server uses the new ports after it is restarted.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
