using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>Manage Licensed Computers: a plain notice.</summary>
    public class frmManageComputers : Form
    {
        internal Label lblMessage;

        public frmManageComputers()
        {
            DialogLayout.Message(this, "Manage Licensed Computers", "The computers that use a licence are listed in the Computers tree; a computer deleted there frees its licence.");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
