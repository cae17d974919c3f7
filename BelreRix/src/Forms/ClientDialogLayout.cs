using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// The controls the client screens (upgrade, restart schedule, redirect and install) place
    /// beside those of DialogLayout.
    /// </summary>
    internal static class ClientDialogLayout
    {
        /// <summary>A label and, on its right, a text box.</summary>
        public static TextBox Field(Form frm, string strName, string strText, int intY)
        {
            DialogLayout.Label(frm, "lbl" + strName.Substring(3), strText, 12, intY + 3, 130);
            return DialogLayout.TextBox(frm, strName, 145, intY, 263);
        }

        /// <summary>
        /// The server the clients are to connect to (the console's at first), the client password
        /// and the clients' old password, one under the other.
        /// </summary>
        public static void ServerAndPasswords(Form frm, int intY, out TextBox txtServer, out TextBox txtPassword, out TextBox txtOldPassword)
        {
            txtServer = Field(frm, "txtServer", "Server:", intY);
            txtPassword = Field(frm, "txtPassword", "Client password:", intY + 28);
            txtOldPassword = Field(frm, "txtOldPassword", "Old client password:", intY + 56);
            txtPassword.PasswordChar = txtOldPassword.PasswordChar = '*';
            txtServer.Text = registry.GetServerName;
        }

        /// <summary>
        /// The buttons that close the notice and start the main window's client installs: Local
        /// Install and the remote install wizard (Tools).
        /// </summary>
        public static void InstallButtons(Form frm, int intY)
        {
            Button btnLocal = DialogLayout.Button(frm, "btnLocalInstall", "Local Install", DialogResult.OK, 12, intY);
            Button btnRemote = DialogLayout.Button(frm, "btnRemoteInstall", "Remote Install", DialogResult.OK, 100, intY);
            btnLocal.Width = btnRemote.Width = 85;
            // Started once the notice has closed.
            btnLocal.Click += delegate { Config.g_frmMain.BeginInvoke(new MethodInvoker(Config.g_frmMain.LocalInstallToolStripMenuItem.PerformClick)); };
            btnRemote.Click += delegate { Config.g_frmMain.BeginInvoke(new MethodInvoker(Config.g_frmMain.getRemoteInstall)); };
        }
    }
}
