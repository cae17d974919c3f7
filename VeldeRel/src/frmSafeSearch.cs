using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// Enforces the search engines' safe search for the selected group.
    /// </summary>
    public class frmSafeSearch : frmDialog
    {
        private urlFiltering m_objURL = new urlFiltering();
        private CheckBox chkSafeSearch;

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

        protected override void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                m_objURL.UpdateSafeSearch(BCAddin.intConsoleGroupId, chkSafeSearch.Checked ? 1 : 0);
                BCAddin.SendMessageToConsole(BCDataProcess.getSafeSearchData(BCAddin.intConsoleGroupId.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
                Close();
            }
            catch (Exception ex)
            {
                showError(ex);
            }
        }

        private void InitializeComponent()
        {
            this.chkSafeSearch = new CheckBox();
            this.SuspendLayout();
            this.chkSafeSearch.Location = new Point(15, 15);
            this.chkSafeSearch.Name = "chkSafeSearch";
            this.chkSafeSearch.Size = new Size(300, 20);
            this.chkSafeSearch.Text = "Enforce safe search on the search engines";
            this.Controls.Add(this.chkSafeSearch);
            initDialog("frmSafeSearch", "Safe Search", new Size(324, 85), false);
            this.Load += new EventHandler(this.frmSafeSearch_Load);
            this.ResumeLayout(false);
        }
    }
}
