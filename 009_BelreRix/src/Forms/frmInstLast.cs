using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>Install Client Remotely: a plain notice.</summary>
    public class frmInstLast : Form
    {
        internal Label lblMessage;

        public frmInstLast()
        {
            DialogLayout.Message(this, "Install Client Remotely", "The installation has been started on the chosen computers. They appear in the console once their client connects.");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
