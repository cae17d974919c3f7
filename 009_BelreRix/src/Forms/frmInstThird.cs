using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>Install Client Remotely: a plain notice.</summary>
    public class frmInstThird : Form
    {
        internal Label lblMessage;

        public frmInstThird()
        {
            DialogLayout.Frame(this, "Install Client Remotely", 420, 130);
            lblMessage = DialogLayout.Label(this, "lblMessage", "Enter an account with administrator rights on the chosen computers.", 12, 12, 396);
            lblMessage.Height = 70;
            AcceptButton = DialogLayout.Button(this, "btnNext", "Next >", DialogResult.OK, 240, 95);
            CancelButton = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 328, 95);
        }
    }
}
