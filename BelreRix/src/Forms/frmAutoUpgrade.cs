using System;
using System.Data;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// Automatic Upgrade (Tools): whether the server upgrades its clients, the client packages
    /// (32-bit, 64-bit) and the client patch it upgrades them with, and whether a client computer
    /// restarts after the upgrade. Kept in SETTINGS_TABLE (clsUpgrade), where the server reads them
    /// (SETTINGS_GET_CLIENT_INFO), and as the console's ClientInstallPath, ClientInstallPath64 and
    /// ClientInstallPatchPath (registry), the installer's values shown while the table has none.
    /// </summary>
    public class frmAutoUpgrade : Form
    {
        internal CheckBox chkAutoUpgrade;
        internal TextBox txtClientPath;
        internal TextBox txtClientPath64;
        internal TextBox txtPatchPath;
        internal CheckBox chkReboot;

        public frmAutoUpgrade()
        {
            DialogLayout.Frame(this, "Automatic Upgrade", 420, 190);
            chkAutoUpgrade = DialogLayout.CheckBox(this, "chkAutoUpgrade", "Upgrade the clients automatically", 12, 12, 396);
            txtClientPath = ClientDialogLayout.Field(this, "txtClientPath", "Client package:", 42);
            txtClientPath64 = ClientDialogLayout.Field(this, "txtClientPath64", "64-bit client package:", 70);
            txtPatchPath = ClientDialogLayout.Field(this, "txtPatchPath", "Client patch:", 98);
            chkReboot = DialogLayout.CheckBox(this, "chkReboot", "Restart the client computer after the upgrade", 12, 126, 396);
            Button btnOK = DialogLayout.Button(this, "btnOK", "OK", DialogResult.OK, 240, 157);
            CancelButton = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 328, 157);
            AcceptButton = btnOK;
            btnOK.Click += delegate { SaveSettings(); };
            Load += delegate { LoadSettings(); };
        }

        private static string Value(DataRow drSettings, string strColumn, string strDefault)
        {
            string strValue = drSettings == null ? "" : Convert.ToString(drSettings[strColumn]).Trim();
            return strValue == "" ? strDefault : strValue;
        }

        public void LoadSettings()
        {
            DataTable dtSettings = new clsUpgrade().GetUpgradeClientSettings();
            DataRow drSettings = dtSettings.Rows.Count > 0 ? dtSettings.Rows[0] : null;
            chkAutoUpgrade.Checked = Value(drSettings, "AUTO_UPGRADE", "0") == "1";
            chkReboot.Checked = Value(drSettings, "REBOOT", "0") == "1";
            txtClientPath.Text = Value(drSettings, "CLIENT_PATH", registry.clientInstallPath);
            txtClientPath64.Text = Value(drSettings, "CLIENT_PATH_64", registry.clientInstallPath64);
            txtPatchPath.Text = Value(drSettings, "CLIENT_PATCH_PATH", registry.clientPatchPath);
        }

        public void SaveSettings()
        {
            clsUpgrade objUpgrade = new clsUpgrade();
            objUpgrade.setUpgradeClientSettings(chkAutoUpgrade.Checked ? 1 : 0, txtClientPath.Text.Trim(), txtClientPath64.Text.Trim(), txtPatchPath.Text.Trim());
            objUpgrade.setRebootSettings(chkReboot.Checked ? 1 : 0);
            registry.setRegistryEntry("ClientInstallPath", txtClientPath.Text.Trim());
            registry.setRegistryEntry("ClientInstallPath64", txtClientPath64.Text.Trim());
            registry.setRegistryEntry("ClientInstallPatchPath", txtPatchPath.Text.Trim());
        }
    }
}
