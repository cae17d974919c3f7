using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>BelreRix Update: a plain notice.</summary>
    public class frmNoNewVersionNotify : Form
    {
        internal Label lblMessage;

        public frmNoNewVersionNotify()
        {
            DialogLayout.Message(this, "BelreRix Update", "You have the latest version of BelreRix.");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
