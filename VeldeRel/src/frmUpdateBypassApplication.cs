using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// Edits one application row of the owner's list (bypass or browser list). The owner sets
    /// the row's id, index, name and description and the names already listed; OK sets
    /// Config.g_ApplicationNameModified and hands the new name and description back (to
    /// frmBrowserList through its m_strApplication/m_strDescription, to others through
    /// g_strApplicationName/g_strDescription).
    /// </summary>
    public class frmUpdateBypassApplication : frmDialog
    {
        public int g_intByePassExeID;
        public int g_intLstviewIndex;
        public string g_strApplicationName = "";
        public string g_strDescription = "";
        public ArrayList g_alList = new ArrayList();
        private Label lblApplication;
        private TextBox txtApplication;
        private Label lblDescription;
        private TextBox txtDescription;

        public frmUpdateBypassApplication()
        {
            InitializeComponent();
        }

        private void frmUpdateBypassApplication_Load(object sender, EventArgs e)
        {
            Config.g_ApplicationNameModified = false;
            txtApplication.Text = g_strApplicationName;
            txtDescription.Text = g_strDescription;
        }

        /// <summary>
        /// The name may not be empty, hold a rejected character or repeat another listed name.
        /// </summary>
        protected override void btnOk_Click(object sender, EventArgs e)
        {
            string strName = txtApplication.Text.Trim();
            if (strName == "" || strName.IndexOfAny(Config.g_NewanyOfName) >= 0)
            {
                MessageBox.Show("Please enter a valid application name.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtApplication.Focus();
                return;
            }
            foreach (object objName in g_alList)
            {
                if (objName.ToString().Trim().ToUpper() == strName.ToUpper() && strName.ToUpper() != g_strApplicationName.Trim().ToUpper())
                {
                    MessageBox.Show("The application '" + strName + "' is already in the list.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtApplication.Focus();
                    return;
                }
            }
            g_strApplicationName = strName;
            g_strDescription = txtDescription.Text.Trim();
            if (Owner is frmBrowserList)
            {
                ((frmBrowserList)Owner).m_strApplication = g_strApplicationName;
                ((frmBrowserList)Owner).m_strDescription = g_strDescription;
            }
            Config.g_ApplicationNameModified = true;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblApplication = new Label();
            this.txtApplication = new TextBox();
            this.lblDescription = new Label();
            this.txtDescription = new TextBox();
            this.SuspendLayout();
            this.lblApplication.Location = new Point(12, 15);
            this.lblApplication.Size = new Size(90, 20);
            this.lblApplication.Text = "Application:";
            this.txtApplication.Location = new Point(105, 12);
            this.txtApplication.MaxLength = 100;
            this.txtApplication.Name = "txtApplication";
            this.txtApplication.Size = new Size(250, 21);
            this.lblDescription.Location = new Point(12, 45);
            this.lblDescription.Size = new Size(90, 20);
            this.lblDescription.Text = "Description:";
            this.txtDescription.Location = new Point(105, 42);
            this.txtDescription.MaxLength = 150;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(250, 21);
            this.Controls.Add(this.lblApplication);
            this.Controls.Add(this.txtApplication);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            initDialog("frmUpdateBypassApplication", "Update Application", new Size(367, 110), false);
            this.AcceptButton = this.btnOk;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.frmUpdateBypassApplication_Load);
            this.ResumeLayout(false);
        }
    }
}
