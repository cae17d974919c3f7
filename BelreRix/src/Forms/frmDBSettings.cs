using System;
using System.Windows.Forms;
using EvnoLor;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Win32;

namespace BelreRix
{
    /// <summary>
    /// Database Selection: the database the server's programs keep their data in. The Firebird
    /// database always holds the choice (DATABASE_SELECTION_TABLE: DB_TYPE 0 Firebird, 1 SQL
    /// Server; SQL_REG_DETAILS the encrypted login "authentication|server|user|password|database",
    /// authentication 0 Windows, 1 SQL login), and the server's key, where there is one, its
    /// DatabaseType, which ExecuteQueries reads. The programs use the new choice when they start
    /// again.
    /// </summary>
    public class frmDBSettings : Form
    {
        private const string m_cSTRSERVERKEY = "SOFTWARE\\Wow6432Node\\BelreRix\\miraLix";

        internal RadioButton rdoFirebird;
        internal RadioButton rdoSQL;
        internal ComboBox cboAuthentication;
        internal TextBox txtServer;
        internal TextBox txtUser;
        internal TextBox txtPassword;
        internal TextBox txtDatabase;

        public frmDBSettings()
        {
            DialogLayout.Frame(this, "Database Selection", 330, 250);
            rdoFirebird = new RadioButton();
            rdoFirebird.Name = "rdoFirebird";
            rdoFirebird.Text = "Firebird (on the server)";
            rdoFirebird.SetBounds(12, 10, 300, 20);
            rdoSQL = new RadioButton();
            rdoSQL.Name = "rdoSQL";
            rdoSQL.Text = "SQL Server";
            rdoSQL.SetBounds(12, 34, 300, 20);
            rdoSQL.CheckedChanged += delegate { EnableSQLFields(); };
            Controls.Add(rdoFirebird);
            Controls.Add(rdoSQL);
            DialogLayout.Label(this, "lblAuthentication", "Authentication:", 30, 65, 100);
            cboAuthentication = new ComboBox();
            cboAuthentication.Name = "cboAuthentication";
            cboAuthentication.DropDownStyle = ComboBoxStyle.DropDownList;
            cboAuthentication.Items.AddRange(new object[] { "Windows", "SQL Server login" });
            cboAuthentication.SetBounds(140, 62, 170, 21);
            cboAuthentication.SelectedIndexChanged += delegate { EnableSQLFields(); };
            Controls.Add(cboAuthentication);
            txtServer = SQLField("Server", 90);
            txtUser = SQLField("User", 118);
            txtPassword = SQLField("Password", 146);
            txtPassword.UseSystemPasswordChar = true;
            txtDatabase = SQLField("Database", 174);
            DialogLayout.OKCancel(this, new EventHandler(btnOK_Click), 152, 215);
            Load += new EventHandler(frmDBSettings_Load);
        }

        private TextBox SQLField(string strName, int intY)
        {
            DialogLayout.Label(this, "lbl" + strName, strName + ":", 30, intY + 3, 100);
            return DialogLayout.TextBox(this, "txt" + strName, 140, intY, 170);
        }

        private void EnableSQLFields()
        {
            cboAuthentication.Enabled = txtServer.Enabled = txtDatabase.Enabled = rdoSQL.Checked;
            txtUser.Enabled = txtPassword.Enabled = rdoSQL.Checked && cboAuthentication.SelectedIndex == 1;
        }

        private static FbConnection FirebirdConnection()
        {
            return new FbConnection(setConnection.Get_ConString() + "DataSource=" + clsRegistryPath.serverName + ";Port=" + clsRegistryPath.fbPort + ";Dialect=3;Charset=NONE");
        }

        private void frmDBSettings_Load(object sender, EventArgs e)
        {
            rdoSQL.Checked = ExecuteQueries.isdbFBorSQL("SELECT DB_TYPE FROM DATABASE_SELECTION_TABLE WHERE DB_ID = 1", 0) == "1";
            rdoFirebird.Checked = !rdoSQL.Checked;
            cboAuthentication.SelectedIndex = 0;
            string strDetails = ExecuteQueries.isdbFBorSQL("SELECT SQL_REG_DETAILS FROM DATABASE_SELECTION_TABLE WHERE DB_ID = 1", 0);
            if (!string.IsNullOrEmpty(strDetails))
            {
                string[] arrDetails = (new Encrypt.crypto().DecryptString(strDetails) + "||||").Split('|');
                cboAuthentication.SelectedIndex = arrDetails[0] == "1" ? 1 : 0;
                txtServer.Text = arrDetails[1];
                txtUser.Text = arrDetails[2];
                txtPassword.Text = arrDetails[3];
                txtDatabase.Text = arrDetails[4];
            }
            EnableSQLFields();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (rdoSQL.Checked && (txtServer.Text.Trim() == "" || txtDatabase.Text.Trim() == "" || (cboAuthentication.SelectedIndex == 1 && txtUser.Text.Trim() == "")))
            {
                MessageBox.Show("Enter the SQL Server, its database and, for a SQL Server login, the user.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                // The login is kept with Firebird chosen too, for a later change back.
                string strDetails = txtServer.Text.Trim() != "" ? new Encrypt.crypto().EncryptString(cboAuthentication.SelectedIndex + "|" + txtServer.Text.Trim() + "|" + txtUser.Text.Trim() + "|" + txtPassword.Text + "|" + txtDatabase.Text.Trim()) : "";
                using (FbConnection objCon = FirebirdConnection())
                using (FbCommand objCmd = new FbCommand("UPDATE DATABASE_SELECTION_TABLE SET DB_TYPE = @DB_TYPE, SQL_REG_DETAILS = @SQL_REG_DETAILS WHERE DB_ID = 1", objCon))
                {
                    objCmd.Parameters.AddWithValue("@DB_TYPE", rdoSQL.Checked ? 1 : 0);
                    objCmd.Parameters.AddWithValue("@SQL_REG_DETAILS", strDetails);
                    objCon.Open();
                    objCmd.ExecuteNonQuery();
                }
                using (RegistryKey rkServer = Registry.LocalMachine.OpenSubKey(m_cSTRSERVERKEY, true))
                {
                    // ExecuteQueries reads the choice there first; an install without the key has
                    // only the table's.
                    if (rkServer != null)
                    {
                        rkServer.SetValue("DatabaseType", rdoSQL.Checked ? "1" : "0");
                    }
                }
                MessageBox.Show("The server and the console use the selected database when they are started again.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
