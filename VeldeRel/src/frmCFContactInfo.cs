using System;
using System.Drawing;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// Shown by the Category Filtering menu when no Category Filtering subscription exists; the
    /// other licence notices are this form with their own text.
    /// </summary>
    public class frmCFContactInfo : Form
    {
        private Label lblHeader;
        private Label lblMessage;
        private Button btnOk;

        public frmCFContactInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The same notice with another header and text (frmCategoryExpiredMsg, frmExpireMessage).
        /// </summary>
        protected frmCFContactInfo(string strName, string strHeader, string strMessage)
        {
            InitializeComponent();
            this.Name = strName;
            this.lblHeader.Text = strHeader;
            this.lblMessage.Text = strMessage;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lblHeader = new Label();
            this.lblMessage = new Label();
            this.btnOk = new Button();
            this.SuspendLayout();
            this.lblHeader.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
            this.lblHeader.Location = new Point(12, 12);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(376, 20);
            this.lblHeader.Text = "Category Filtering not subscribed";
            this.lblMessage.Location = new Point(12, 40);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(376, 60);
            this.lblMessage.Text = "Category Filtering is not part of your BrowseControl licence. Please contact your vendor to subscribe to Category Filtering.";
            this.btnOk.Location = new Point(313, 108);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.AcceptButton = this.btnOk;
            this.ClientSize = new Size(400, 143);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOk);
            this.Font = new Font("Tahoma", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCFContactInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Config.g_cSTRMSGTITLE;
            this.ResumeLayout(false);
        }
    }
}
