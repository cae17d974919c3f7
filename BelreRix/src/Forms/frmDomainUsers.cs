using System;
using System.DirectoryServices;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace BelreRix
{
    /// <summary>
    /// Imports users from a directory server (LDAP) into the user tree: the accounts of the
    /// domain are listed, the checked ones are added to the root user group.
    /// </summary>
    public class frmDomainUsers : Form
    {
        public int g_intMode;

        internal TextBox txtDomain;
        internal TextBox txtUser;
        internal TextBox txtPassword;
        internal ListView lvwUsers;
        internal Label lblStatus;

        public frmDomainUsers()
        {
            DialogLayout.Frame(this, "Import Users", 400, 360);
            DialogLayout.Label(this, "lblDomain", "Domain:", 12, 15, 80);
            txtDomain = DialogLayout.TextBox(this, "txtDomain", 100, 12, 288);
            DialogLayout.Label(this, "lblUser", "User:", 12, 45, 80);
            txtUser = DialogLayout.TextBox(this, "txtUser", 100, 42, 288);
            DialogLayout.Label(this, "lblPassword", "Password:", 12, 75, 80);
            txtPassword = DialogLayout.TextBox(this, "txtPassword", 100, 72, 200);
            txtPassword.UseSystemPasswordChar = true;
            Button btnSearch = DialogLayout.Button(this, "btnSearch", "Search", DialogResult.None, 308, 70);
            lvwUsers = new ListView();
            lvwUsers.Name = "lvwUsers";
            lvwUsers.View = View.List;
            lvwUsers.CheckBoxes = true;
            lvwUsers.SetBounds(12, 105, 376, 190);
            Controls.Add(lvwUsers);
            lblStatus = DialogLayout.Label(this, "lblStatus", "", 12, 300, 376);
            Button btnImport = DialogLayout.Button(this, "btnImport", "Import", DialogResult.None, 220, 325);
            CancelButton = DialogLayout.Button(this, "btnClose", "Close", DialogResult.Cancel, 308, 325);
            btnSearch.Click += delegate { SearchUsers(); };
            btnImport.Click += delegate { lblStatus.Text = ImportChecked() + " user(s) imported."; };
        }

        /// <summary>Lists the accounts (samAccountName) the directory server gives.</summary>
        public void SearchUsers()
        {
            lvwUsers.Items.Clear();
            try
            {
                using (DirectoryEntry de = new DirectoryEntry("LDAP://" + txtDomain.Text.Trim(), txtUser.Text.Trim(), txtPassword.Text))
                using (DirectorySearcher search = new DirectorySearcher(de, "(&(objectCategory=person)(objectClass=user))"))
                {
                    foreach (SearchResult sr in search.FindAll())
                    {
                        lvwUsers.Items.Add(sr.GetDirectoryEntry().Properties["samAccountName"].Value.ToString());
                    }
                }
                lblStatus.Text = lvwUsers.Items.Count + " user(s) found.";
            }
            catch (Exception ex)
            {
                lblStatus.Text = "The directory server could not be reached: " + ex.Message;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>Adds the checked accounts that the user table does not hold yet.</summary>
        public int ImportChecked()
        {
            int intCount = 0;
            int intRoot = Convert.ToInt32(Config.g_frmMain.treUser.Nodes[0].Tag);
            using (FbConnection con = new FbConnection(EvnoLor.setConnection.connectionString))
            {
                con.Open();
                foreach (ListViewItem itm in lvwUsers.CheckedItems)
                {
                    using (FbCommand cmd = new FbCommand("INSERT INTO USER_TABLE (GROUP_ID, USER_NAME, LOGIN_COUNT) SELECT @GROUP_ID, @USER_NAME, 0 FROM RDB$DATABASE WHERE NOT EXISTS (SELECT 1 FROM USER_TABLE WHERE UPPER(USER_NAME) = UPPER(@USER_NAME))", con))
                    {
                        cmd.Parameters.AddWithValue("@GROUP_ID", intRoot);
                        cmd.Parameters.AddWithValue("@USER_NAME", itm.Text);
                        intCount += cmd.ExecuteNonQuery();
                    }
                }
            }
            frmMain.objNode.getTreeDetailsUser(ref Config.g_frmMain.treUser, true, 1, -1);
            return intCount;
        }
    }
}
