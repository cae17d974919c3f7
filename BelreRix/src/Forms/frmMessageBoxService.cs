using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>BelreRix: a plain notice.</summary>
    public class frmMessageBoxService : Form
    {
        internal Label lblMessage;

        public frmMessageBoxService()
        {
            DialogLayout.Message(this, "BelreRix", "The BelreRix server service is not running. Start the service and open the console again.");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
