using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>Server Settings: a plain notice.</summary>
    public class frmServerSettings : Form
    {
        internal Label lblMessage;

        public frmServerSettings()
        {
            DialogLayout.Message(this, "Server Settings", "The server name and port the console connects to are kept in the console settings (Server, Port).");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
