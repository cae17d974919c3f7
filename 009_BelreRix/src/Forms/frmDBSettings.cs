using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>Database Settings: a plain notice.</summary>
    public class frmDBSettings : Form
    {
        internal Label lblMessage;

        public frmDBSettings()
        {
            DialogLayout.Message(this, "Database Settings", "The console uses the Firebird database CWNPFB on the server named in the console settings.");
            lblMessage = (Label)Controls["lblMessage"];
        }
    }
}
