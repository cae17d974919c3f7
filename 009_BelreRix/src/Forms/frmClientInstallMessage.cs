using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>BelreRix: a plain notice.</summary>
    public class frmClientInstallMessage : Form
    {
        internal Label lblMessage;

        public frmClientInstallMessage()
        {
            DialogLayout.Message(this, "BelreRix", "No client computer has connected yet. Install the BelreRix client on the computers you want to manage (Tools, Install Client).");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
