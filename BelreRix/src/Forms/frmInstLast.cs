using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// Install Client Remotely, last step: the chosen computers, the server and the client
    /// package (registry ClientInstallPath, handed on in Config.g_clientPath), and whether the
    /// computers restart after the installation (Config.g_blnReboot). Back answers Retry. The
    /// installation itself copies the package onto each computer and starts it there, which needs
    /// the computers' administrative share: a host this system does not offer, so Install only
    /// says so.
    /// </summary>
    public class frmInstLast : Form
    {
        internal Label lblMessage;
        internal ListBox lstComputers;
        internal CheckBox chkReboot;

        public frmInstLast()
        {
            DialogLayout.Frame(this, "Install Client Remotely", 420, 250);
            lblMessage = DialogLayout.Label(this, "lblMessage", "", 12, 12, 396);
            lblMessage.Height = 40;
            lstComputers = new ListBox();
            lstComputers.Name = "lstComputers";
            lstComputers.SetBounds(12, 56, 396, 120);
            Controls.Add(lstComputers);
            chkReboot = DialogLayout.CheckBox(this, "chkReboot", "Restart the computers after the installation", 12, 184, 396);
            DialogLayout.Button(this, "btnBack", "< Back", DialogResult.Retry, 152, 218);
            Button btnInstall = DialogLayout.Button(this, "btnInstall", "Install", DialogResult.OK, 240, 218);
            btnInstall.Click += delegate { Install(); };
            CancelButton = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 328, 218);
            // Shown again when Back on it has gone to the previous step (the wizard keeps the form).
            VisibleChanged += delegate
            {
                if (Visible)
                {
                    ShowChoice();
                }
            };
        }

        private void ShowChoice()
        {
            Config.g_clientPath = registry.clientInstallPath;
            lblMessage.Text = "The client " + Config.g_clientPath + " is installed on these computers, connecting to the server " + Config.g_strServer + ":";
            lstComputers.Items.Clear();
            foreach (ListViewItem itmComputer in Config.g_chkdItems)
            {
                lstComputers.Items.Add(itmComputer.Text);
            }
            chkReboot.Checked = Config.g_blnReboot;
        }

        private void Install()
        {
            Config.g_blnReboot = chkReboot.Checked;
            MessageBox.Show("Installing the client on other computers needs their administrative share (\\\\computer\\ADMIN$), which this system does not offer. Install the client locally on each computer instead.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
