using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// The solution-wide filtering mode: settings follow the computer (0) or the user (1).
    /// </summary>
    public class frmMode : frmDialog
    {
        private schSettings m_objSch = new schSettings();
        private GroupBox gbMode;
        private RadioButton rbComputer;
        private RadioButton rbUser;

        public frmMode()
        {
            InitializeComponent();
        }

        private void frmMode_Load(object sender, EventArgs e)
        {
            try
            {
                if (m_objSch.getAppMode() == 1)
                    rbUser.Checked = true;
                else
                    rbComputer.Checked = true;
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
                m_objSch.UpdateAppMode((short)(rbUser.Checked ? 1 : 0));
                BCAddin.SendLogToConsole("UTY: BrowseControl mode is set to " + (rbUser.Checked ? "user" : "computer") + " mode", 1, true);
                Close();
            }
            catch (Exception ex)
            {
                showError(ex);
            }
        }

        private void InitializeComponent()
        {
            this.gbMode = new GroupBox();
            this.rbComputer = new RadioButton();
            this.rbUser = new RadioButton();
            this.SuspendLayout();
            this.rbComputer.Name = "rbComputer";
            this.rbComputer.Text = "Computer mode";
            this.rbUser.Name = "rbUser";
            this.rbUser.Text = "User mode";
            initChoices(this.gbMode, "Apply the internet settings by", 12, 260, false, this.rbComputer, this.rbUser);
            initDialog("frmMode", "Mode", new Size(284, 132), false);
            this.Load += new EventHandler(this.frmMode_Load);
            this.ResumeLayout(false);
        }
    }
}
