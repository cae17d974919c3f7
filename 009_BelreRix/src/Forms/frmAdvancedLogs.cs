using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>Advanced Logs: a plain notice.</summary>
    public class frmAdvancedLogs : Form
    {
        internal Label lblMessage;

        public frmAdvancedLogs()
        {
            DialogLayout.Message(this, "Advanced Logs", "The console writes its log to the Logs folder beside the program (CWCon.log).");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
