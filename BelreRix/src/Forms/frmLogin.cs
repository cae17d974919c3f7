using System;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// The operator's log-on. With security switched off (SETTINGS_GET_SECURITY) the console runs
    /// as the administrator (operator 0) without asking. Otherwise the name and password are
    /// checked against the operators (OPERATOR_GET_PASSWORD, stored encrypted) and
    /// OperatorConfig.MainOperations is filled with the operator, its type and its permissions.
    /// </summary>
    public class frmLogin : Form
    {
        internal TextBox txtUserName;
        internal TextBox txtPassword;
        internal Button btnOK;
        internal Button btnCancel;
        internal Label lblError;

        public frmLogin()
        {
            DialogLayout.Frame(this, "BelreRix Console - Log on", 320, 150);
            DialogLayout.Label(this, "lblUserName", "User name:", 12, 15, 90);
            txtUserName = DialogLayout.TextBox(this, "txtUserName", 110, 12, 195);
            DialogLayout.Label(this, "lblPassword", "Password:", 12, 45, 90);
            txtPassword = DialogLayout.TextBox(this, "txtPassword", 110, 42, 195);
            txtPassword.UseSystemPasswordChar = true;
            lblError = DialogLayout.Label(this, "lblError", "", 12, 75, 296);
            lblError.ForeColor = System.Drawing.Color.Red;
            btnOK = DialogLayout.Button(this, "btnOK", "OK", DialogResult.None, 140, 110);
            btnCancel = DialogLayout.Button(this, "btnCancel", "Cancel", DialogResult.Cancel, 228, 110);
            btnOK.Click += new EventHandler(btnOK_Click);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = true;
        }

        /// <summary>True when the operators must log on (security switched on).</summary>
        public static bool SecurityOn()
        {
            return new user().getSecurity();
        }

        /// <summary>Runs without security: the administrator, every permission.</summary>
        public static void SetAdministrator()
        {
            OperatorConfig.MainOperations.g_intOperatorID = 0;
            OperatorConfig.MainOperations.g_intOperatorType = 0;
        }

        /// <summary>Checks name and password; on success fills MainOperations.</summary>
        public bool Login(string strUserName, string strPassword)
        {
            user objUser = new user();
            int intOperatorID = objUser.getUserId(strUserName);
            if (intOperatorID <= 0 || Config.g_objOptions.getPassword(intOperatorID) != strPassword)
            {
                return false;
            }
            operations objOperations = new operations();
            OperatorConfig.MainOperations.g_intOperatorID = intOperatorID;
            OperatorConfig.MainOperations.g_intOperatorType = objUser.userAdmin(intOperatorID);
            OperatorConfig.MainOperations.g_strCWPermissions = objOperations.getUserOperations(intOperatorID);
            OperatorConfig.MainOperations.g_strAPPermissions = objOperations.getOperatorPermission(intOperatorID, 0);
            OperatorConfig.MainOperations.g_strBCPermissions = objOperations.getOperatorPermission(intOperatorID, 1);
            OperatorConfig.MainOperations.g_strBRPermissions = objOperations.getOperatorPermission(intOperatorID, 2);
            OperatorConfig.MainOperations.g_strPMPermissions = objOperations.getOperatorPermission(intOperatorID, 3);
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (Login(txtUserName.Text.Trim(), txtPassword.Text))
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    lblError.Text = "Invalid user name or password.";
                    txtPassword.SelectAll();
                    txtPassword.Focus();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                lblError.Text = ex.Message;
            }
        }
    }
}
