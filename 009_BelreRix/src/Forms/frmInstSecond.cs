using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>Install Client Remotely: a plain notice.</summary>
    public class frmInstSecond : Form
    {
        internal Label lblMessage;

        public frmInstSecond()
        {
            DialogLayout.Frame(this, "Install Client Remotely", 420, 130);
            lblMessage = DialogLayout.Label(this, "lblMessage", "Choose the computers to install the client on, from the network neighbourhood.", 12, 12, 396);
            lblMessage.Height = 70;
            AcceptButton = DialogLayout.Button(this, "btnNext", "Next >", DialogResult.OK, 240, 95);
            CancelButton = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 328, 95);
        }
    }
}
