using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>BelreRix: a plain notice.</summary>
    public class frmMsg_InstallModule : Form
    {
        internal Label lblMessage;

        public string strModuleName = "";

        public frmMsg_InstallModule()
        {
            DialogLayout.Message(this, "BelreRix", "");
            lblMessage = (Label)Controls["lblMessage"];
            Load += delegate { lblMessage.Text = "The module " + strModuleName + " is not installed on the server. Install it on the server to use it."; };
        }
    }
}
