using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>BelreRix Help: a plain notice.</summary>
    public class frmHelp : Form
    {
        internal Label lblMessage;

        public frmHelp()
        {
            DialogLayout.Message(this, "BelreRix Help", "Help for this screen is in the BelreRix user guide (Help menu).");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
