using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>Redirect Clients: a plain notice.</summary>
    public class frmGetClients : Form
    {
        internal Label lblMessage;

        public frmGetClients()
        {
            DialogLayout.Message(this, "Redirect Clients", "Clients connect to the server named in their settings. Change the server of the selected clients with Client Settings.");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
