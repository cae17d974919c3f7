using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// Local Install (Tools): starts the client package on this computer, the 64-bit one on a
    /// 64-bit system (registry ClientInstallPath64, else ClientInstallPath).
    /// </summary>
    public class frmLocalClientInstall : Form
    {
        internal Label lblMessage;
        internal TextBox txtPackage;

        public frmLocalClientInstall()
        {
            DialogLayout.Frame(this, "Local Install", 420, 130);
            lblMessage = DialogLayout.Label(this, "lblMessage", "Installs the client on this computer from its package:", 12, 12, 396);
            txtPackage = DialogLayout.TextBox(this, "txtPackage", 12, 40, 396);
            txtPackage.ReadOnly = true;
            txtPackage.Text = General.Is64Bit() && registry.clientInstallPath64 != "" ? registry.clientInstallPath64 : registry.clientInstallPath;
            Button btnInstall = DialogLayout.Button(this, "btnInstall", "Install", DialogResult.None, 240, 95);
            btnInstall.Click += delegate { Install(); };
            CancelButton = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 328, 95);
            AcceptButton = btnInstall;
        }

        private void Install()
        {
            if (!File.Exists(txtPackage.Text))
            {
                MessageBox.Show("The client package " + txtPackage.Text + " was not found.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Process.Start(txtPackage.Text);
            DialogResult = DialogResult.OK;
        }
    }
}
