using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>Welcome to BelreRix: a plain notice.</summary>
    public class frmWelcomeScreen : Form
    {
        internal Label lblMessage;

        public frmWelcomeScreen()
        {
            DialogLayout.Message(this, "Welcome to BelreRix", "Install the client on your computers, then manage them from the Computers and Users trees.");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
