using System.Drawing;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>A question with a check box (for example: reboot after uninstalling).</summary>
    public class frmMsgChk : Form
    {
        internal Label lblMessage;
        internal CheckBox chkOption;

        public frmMsgChk()
        {
            DialogLayout.Frame(this, Config.g_cSTRMSGTITLE, 420, 130);
            lblMessage = DialogLayout.Label(this, "lblMessage", "", 12, 12, 396);
            lblMessage.Height = 40;
            chkOption = DialogLayout.CheckBox(this, "chkOption", "", 12, 58, 396);
        }

        /// <summary>
        /// Asks strMessage; blnResult is true when the answer was Yes (or OK), blnChecked holds the
        /// check box.
        /// </summary>
        public void getMsgShow(string strMessage, string strCheckText, MessageBoxButtons buttons, MessageBoxIcon icon, ref bool blnResult, ref bool blnChecked)
        {
            lblMessage.Text = strMessage;
            chkOption.Text = strCheckText;
            bool blnYesNo = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel;
            Button btnYes = DialogLayout.Button(this, "btnYes", blnYesNo ? "Yes" : "OK", blnYesNo ? DialogResult.Yes : DialogResult.OK, 240, 95);
            CancelButton = DialogLayout.Button(this, "btnNo", blnYesNo ? "No" : "Cancel", blnYesNo ? DialogResult.No : DialogResult.Cancel, 328, 95);
            AcceptButton = btnYes;
            DialogResult result = ShowDialog();
            blnResult = result == DialogResult.Yes || result == DialogResult.OK;
            blnChecked = chkOption.Checked;
        }
    }
}
