using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>BelreRix: a plain notice.</summary>
    public class frmMessageInstalltion : Form
    {
        internal Label lblMessage;

        public frmMessageInstalltion()
        {
            DialogLayout.Message(this, "BelreRix", "A module installation is in progress on the server. The console is refreshed when it ends.");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
