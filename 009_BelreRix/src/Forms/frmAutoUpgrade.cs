using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>Automatic Upgrade: a plain notice.</summary>
    public class frmAutoUpgrade : Form
    {
        internal Label lblMessage;

        public frmAutoUpgrade()
        {
            DialogLayout.Message(this, "Automatic Upgrade", "Clients are upgraded by the server when a newer client version is placed in its patch folder.");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
