using System;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// Shown when the console cannot reach the server: the server name and port it tries
    /// (the console key's Server and Port values) can be changed, and Connect tries again.
    /// </summary>
    public class frmServerConnect : Form
    {
        internal TextBox txtServer;
        internal TextBox txtPort;
        internal Button btnConnect;
        internal Button btnCancel;
        internal Label lblMessage;

        public frmServerConnect()
        {
            DialogLayout.Frame(this, "BelreRix Console - Connect to server", 340, 165);
            lblMessage = DialogLayout.Label(this, "lblMessage", "Unable to connect to the BelreRix server.", 12, 12, 316);
            DialogLayout.Label(this, "lblServer", "Server:", 12, 45, 80);
            txtServer = DialogLayout.TextBox(this, "txtServer", 100, 42, 225);
            DialogLayout.Label(this, "lblPort", "Port:", 12, 75, 80);
            txtPort = DialogLayout.TextBox(this, "txtPort", 100, 72, 80);
            btnConnect = DialogLayout.Button(this, "btnConnect", "Connect", DialogResult.None, 160, 125);
            btnCancel = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 248, 125);
            btnConnect.Click += new EventHandler(btnConnect_Click);
            AcceptButton = btnConnect;
            CancelButton = btnCancel;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = true;
            txtServer.Text = registry.serverName;
            txtPort.Text = registry.serverPort;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            registry.setRegistryEntry("Server", txtServer.Text.Trim());
            registry.setRegistryEntry("Port", txtPort.Text.Trim());
            if (socketConsole.consoleConnect())
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                lblMessage.Text = "Unable to connect to " + txtServer.Text.Trim() + ":" + txtPort.Text.Trim() + ".";
            }
        }
    }
}
