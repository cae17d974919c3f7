using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>BelreRix: a plain notice.</summary>
    public class frmSizeExceedMessage : Form
    {
        internal Label lblMessage;

        public frmSizeExceedMessage()
        {
            DialogLayout.Message(this, "BelreRix", "The database has grown beyond its recommended size. Compress it with the database compression tool.");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
