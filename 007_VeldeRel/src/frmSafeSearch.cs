using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// Enforces the search engines' safe search for the selected group.
    /// </summary>
    public class frmSafeSearch : Form
    {
        private urlFiltering m_objURL = new urlFiltering();
        private CheckBox chkSafeSearch;
        private Button btnOk;
        private Button btnCancel;

        public frmSafeSearch()
        {
            InitializeComponent();
        }

        private void frmSafeSearch_Load(object sender, EventArgs e)
        {
            try
            {
                chkSafeSearch.Checked = m_objURL.getSafeSearch(BCAddin.intConsoleGroupId) == 1;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                m_objURL.UpdateSafeSearch(BCAddin.intConsoleGroupId, chkSafeSearch.Checked ? 1 : 0);
                BCAddin.SendMessageToConsole(BCDataProcess.getSafeSearchData(BCAddin.intConsoleGroupId.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
                Close();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.chkSafeSearch = new CheckBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.chkSafeSearch.Location = new Point(15, 15);
            this.chkSafeSearch.Name = "chkSafeSearch";
            this.chkSafeSearch.Size = new Size(300, 20);
            this.chkSafeSearch.Text = "Enforce safe search on the search engines";
            this.btnOk.Location = new Point(156, 50);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.Text = "&OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new Point(237, 50);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(324, 85);
            this.Controls.Add(this.chkSafeSearch);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSafeSearch";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Safe Search";
            this.Load += new EventHandler(this.frmSafeSearch_Load);
            this.ResumeLayout(false);
        }
    }
}
