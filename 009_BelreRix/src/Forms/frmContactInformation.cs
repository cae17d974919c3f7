using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>Contact Information: a plain notice.</summary>
    public class frmContactInformation : Form
    {
        internal Label lblMessage;

        public frmContactInformation()
        {
            DialogLayout.Message(this, "Contact Information", "Contact your BelreRix reseller for licences and support.");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
