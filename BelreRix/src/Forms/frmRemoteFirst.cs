using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>Install Client Remotely, first step: what the wizard does; Next goes on, Cancel ends it.</summary>
    public class frmRemoteFirst : Form
    {
        internal Label lblMessage;

        public frmRemoteFirst()
        {
            DialogLayout.Frame(this, "Install Client Remotely", 420, 130);
            lblMessage = DialogLayout.Label(this, "lblMessage", "This wizard installs the BelreRix client on computers of your network. The client package is copied from the server to each computer you choose.", 12, 12, 396);
            lblMessage.Height = 70;
            AcceptButton = DialogLayout.Button(this, "btnNext", "Next >", DialogResult.OK, 240, 95);
            CancelButton = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 328, 95);
        }
    }
}
