using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>BelreRix: the offer to install a module that is not installed (OK installs it).</summary>
    public class frmMsg_InstallModule : Form
    {
        internal Label lblMessage;

        public string strModuleName = "";

        public frmMsg_InstallModule()
        {
            DialogLayout.Message(this, "BelreRix", "");
            lblMessage = (Label)Controls["lblMessage"];
            CancelButton = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 242, 95);
            Load += delegate { lblMessage.Text = "The module " + strModuleName + " is not installed. Press OK to install it on the server; it shows at the console's next start."; };
        }
    }
}
