using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>Client Restart Schedule: a plain notice.</summary>
    public class frmClientOptions : Form
    {
        internal Label lblMessage;

        public frmClientOptions()
        {
            DialogLayout.Message(this, "Client Restart Schedule", "The clients restart their service on the schedule kept on the server (Options).");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
