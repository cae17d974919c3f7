using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// Redirect Clients (Tools): tells clients to connect to the given server. The server is sent
    /// RST with the server, the computers (names or addresses, separated by spaces; none means
    /// every computer of the network), the client password and the clients' old password; it
    /// passes them on to the computers by UDP on its client port.
    /// </summary>
    public class frmGetClients : Form
    {
        internal TextBox txtServer;
        internal TextBox txtComputers;
        internal TextBox txtPassword;
        internal TextBox txtOldPassword;

        public frmGetClients()
        {
            DialogLayout.Frame(this, "Redirect Clients", 420, 172);
            txtServer = ClientDialogLayout.Field(this, "txtServer", "Server:", 12);
            txtComputers = ClientDialogLayout.Field(this, "txtComputers", "Computers:", 40);
            DialogLayout.Label(this, "lblAll", "None: every computer of the network.", 145, 64, 263);
            txtPassword = ClientDialogLayout.Field(this, "txtPassword", "Client password:", 86);
            txtOldPassword = ClientDialogLayout.Field(this, "txtOldPassword", "Old client password:", 114);
            txtPassword.PasswordChar = '*';
            txtOldPassword.PasswordChar = '*';
            txtServer.Text = registry.GetServerName;
            Button btnOK = DialogLayout.Button(this, "btnOK", "OK", DialogResult.OK, 240, 140);
            CancelButton = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 328, 140);
            AcceptButton = btnOK;
            btnOK.Click += delegate { RedirectClients(); };
        }

        public void RedirectClients()
        {
            socketConsole.Send(Config.g_sktConsole, Config.g_Chr + "CWRE" + Config.g_Chr + "RST" + Config.g_Chr + txtServer.Text.Trim() + Config.g_Chr + txtComputers.Text.Trim() + Config.g_Chr + txtPassword.Text + Config.g_Chr + txtOldPassword.Text + Config.g_Chr);
        }
    }
}
