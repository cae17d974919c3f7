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
            ClientDialogLayout.ServerAndPasswords(this, 12, out txtServer, out txtPassword, out txtOldPassword);
            txtComputers = ClientDialogLayout.Field(this, "txtComputers", "Computers:", 96);
            DialogLayout.Label(this, "lblAll", "None: every computer of the network.", 145, 120, 263);
            Button btnOK = DialogLayout.Button(this, "btnOK", "OK", DialogResult.OK, 240, 143);
            CancelButton = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 328, 143);
            AcceptButton = btnOK;
            btnOK.Click += delegate { RedirectClients(); };
        }

        public void RedirectClients()
        {
            socketConsole.Send(Config.g_sktConsole, Config.g_Chr + "CWRE" + Config.g_Chr + "RST" + Config.g_Chr + txtServer.Text.Trim() + Config.g_Chr + txtComputers.Text.Trim() + Config.g_Chr + txtPassword.Text + Config.g_Chr + txtOldPassword.Text + Config.g_Chr);
        }
    }
}
