using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// The notice the checking timer shows while no client computer is known: it starts the client
    /// installs, and closes by itself once a client connects (socketConsole.CloseClientInstallMessage
    /// on CON).
    /// </summary>
    public class frmClientInstallMessage : Form
    {
        internal Label lblMessage;

        public frmClientInstallMessage()
        {
            DialogLayout.Message(this, "BelreRix", "No client computer has connected yet. Install the BelreRix client on the computers you want to manage.");
            lblMessage = (Label)Controls["lblMessage"];
            ClientDialogLayout.InstallButtons(this, 95);
        }
    }
}
