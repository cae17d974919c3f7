using System;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>The notice that the maintenance period of the licence is ending.</summary>
    public class frmMaintainencePeriod : Form
    {
        internal Label lblMessage;
        internal CheckBox chkDontShow;

        public frmMaintainencePeriod()
        {
            DialogLayout.Message(this, "Maintenance Period", "Your maintenance period ends soon. Renew it to keep receiving updates and support.");
            lblMessage = (Label)Controls["lblMessage"];
            chkDontShow = DialogLayout.CheckBox(this, "chkDontShow", "Do not show this again", 12, 95, 250);
            FormClosed += delegate
            {
                if (chkDontShow.Checked)
                {
                    Config.g_objOptions.setShowMaintenanceWindow(0);
                }
            };
        }

        /// <summary>Whether the notice is still wanted (the option kept in the database).</summary>
        public bool ShowMaintenanceWnd()
        {
            try
            {
                return Config.g_objOptions.getShowMaintenanceWindow() == 1;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
