using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>BelreRix: a plain notice.</summary>
    public class frmBCModeChange : Form
    {
        internal Label lblMessage;

        public frmBCModeChange()
        {
            DialogLayout.Message(this, "BelreRix", "A client computer runs a module that this console has no licence for. Open the registration screen (Help, Registration) for the licence state of each module.");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
