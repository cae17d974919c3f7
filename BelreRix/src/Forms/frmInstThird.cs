using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// Install Client Remotely, step 3: the server the installed clients connect to, the client
    /// password and, for computers that already run a client, its old password; handed on in
    /// Config.g_strServer, g_strPass and g_strOldClientPass. Back answers Retry.
    /// </summary>
    public class frmInstThird : Form
    {
        internal TextBox txtServer;
        internal TextBox txtPassword;
        internal TextBox txtOldPassword;

        public frmInstThird()
        {
            DialogLayout.Frame(this, "Install Client Remotely", 420, 130);
            ClientDialogLayout.ServerAndPasswords(this, 12, out txtServer, out txtPassword, out txtOldPassword);
            DialogLayout.Button(this, "btnBack", "< Back", DialogResult.Retry, 152, 98);
            Button btnNext = DialogLayout.Button(this, "btnNext", "Next >", DialogResult.None, 240, 98);
            btnNext.Click += delegate { Next(); };
            CancelButton = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 328, 98);
        }

        private void Next()
        {
            if (txtServer.Text.Trim() == "")
            {
                MessageBox.Show("Please enter the server.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Config.g_strServer = txtServer.Text.Trim();
            Config.g_strPass = txtPassword.Text;
            Config.g_strOldClientPass = txtOldPassword.Text;
            DialogResult = DialogResult.OK;
        }
    }
}
