using System.Drawing;
using System.Windows.Forms;

namespace CustomMessageBox
{
    /// <summary>
    /// A message window with a title line, a body and one button whose text the caller sets
    /// first in strFirstButtonText.
    /// </summary>
    public class frmShowMessage : Form
    {
        public enum enumMessageIcon { Message }
        public enum enumMessageButton { OKOnly }

        public static string strFirstButtonText = "OK";

        public static DialogResult Show(string strTitle, string strBody, string strCaption, enumMessageIcon icon, enumMessageButton button)
        {
            using (frmShowMessage frm = new frmShowMessage())
            {
                frm.Text = strCaption;
                frm.ClientSize = new Size(400, 150);
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterScreen;
                Label lblTitle = new Label { Text = strTitle, Font = new Font(frm.Font, FontStyle.Bold), Location = new Point(12, 12), Size = new Size(376, 20) };
                Label lblBody = new Label { Text = strBody, Location = new Point(12, 40), Size = new Size(376, 64) };
                Button btnFirst = new Button { Text = strFirstButtonText, DialogResult = DialogResult.OK, Location = new Point(313, 112) };
                frm.Controls.AddRange(new Control[] { lblTitle, lblBody, btnFirst });
                frm.AcceptButton = btnFirst;
                return frm.ShowDialog();
            }
        }
    }
}
