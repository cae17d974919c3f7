using System;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// The console's options kept in the database (Options): the welcome screen, the update check
    /// at start and the maintenance-period notice.
    /// </summary>
    public class frmOptions : Form
    {
        internal CheckBox chkWelcomeScreen;
        internal CheckBox chkCheckUpdates;
        internal CheckBox chkMaintenance;

        public frmOptions()
        {
            DialogLayout.Frame(this, "Options", 330, 140);
            chkWelcomeScreen = DialogLayout.CheckBox(this, "chkWelcomeScreen", "Show the welcome screen at start", 12, 12, 300);
            chkCheckUpdates = DialogLayout.CheckBox(this, "chkCheckUpdates", "Check for updates at start", 12, 38, 300);
            chkMaintenance = DialogLayout.CheckBox(this, "chkMaintenance", "Show the maintenance period notice", 12, 64, 300);
            Button btnOK = DialogLayout.Button(this, "btnOK", "OK", DialogResult.OK, 152, 105);
            CancelButton = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 240, 105);
            AcceptButton = btnOK;
            btnOK.Click += delegate { SaveOptions(); };
            Load += delegate { LoadOptions(); };
        }

        public void LoadOptions()
        {
            chkWelcomeScreen.Checked = Config.g_objOptions.GetWelcomeScreenStatus() == (int)WelcomeScreenStatus.ENABLE;
            chkCheckUpdates.Checked = Config.g_objOptions.getCheckUpdateStatus() == 1;
            chkMaintenance.Checked = Config.g_objOptions.getShowMaintenanceWindow() == 1;
        }

        public void SaveOptions()
        {
            Config.g_objOptions.SetWelcomeScreenStatus(chkWelcomeScreen.Checked ? (int)WelcomeScreenStatus.ENABLE : (int)WelcomeScreenStatus.DISABLE);
            Config.g_objOptions.setCheckUpdateStatus(chkCheckUpdates.Checked ? 1 : 0);
            Config.g_objOptions.setShowMaintenanceWindow(chkMaintenance.Checked ? 1 : 0);
        }
    }
}
