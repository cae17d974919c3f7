using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// Welcome to BelreRix: the first steps, the client installs to start from here, and whether
    /// the screen shows again at start (Options, the welcome screen status the checking timer
    /// reads).
    /// </summary>
    public class frmWelcomeScreen : Form
    {
        internal Label lblMessage;
        internal CheckBox chkShowAgain;

        public frmWelcomeScreen()
        {
            DialogLayout.Message(this, "Welcome to BelreRix", "Install the client on your computers, then manage them from the Computers and Users trees.");
            lblMessage = (Label)Controls["lblMessage"];
            lblMessage.Height = 40;
            chkShowAgain = DialogLayout.CheckBox(this, "chkShowAgain", "Show this screen at start", 12, 58, 300);
            ClientDialogLayout.InstallButtons(this, 95);
            Load += delegate { chkShowAgain.Checked = Config.g_objOptions.GetWelcomeScreenStatus() == (int)WelcomeScreenStatus.ENABLE; };
            FormClosed += delegate { Config.g_objOptions.SetWelcomeScreenStatus(chkShowAgain.Checked ? (int)WelcomeScreenStatus.ENABLE : (int)WelcomeScreenStatus.DISABLE); };
        }
    }
}
