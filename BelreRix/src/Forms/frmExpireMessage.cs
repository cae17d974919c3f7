using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>BelreRix: a plain notice.</summary>
    public class frmExpireMessage : Form
    {
        internal Label lblMessage;

        internal Label lblHeader;

        public frmExpireMessage()
        {
            DialogLayout.Message(this, "BelreRix", "");
            lblMessage = (Label)Controls["lblMessage"];
            lblHeader = lblMessage;
        }
    }
}
