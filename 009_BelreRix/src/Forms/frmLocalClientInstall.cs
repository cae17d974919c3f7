using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>Install Client Locally: a plain notice.</summary>
    public class frmLocalClientInstall : Form
    {
        internal Label lblMessage;

        public frmLocalClientInstall()
        {
            DialogLayout.Message(this, "Install Client Locally", "Run the client set-up from the client folder of the server on the computer to manage.");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
