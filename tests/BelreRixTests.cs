using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BelreRix;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The console (009) as its start sets it up, against the local CWNPFB: the installer's
    /// registry values, the settings and database kind, frmMain with its plug-in manager, an
    /// administrator (security off) and LoadDetails. An install without a licence is what runs.
    /// </summary>
    public class BelreRixConsole : IDisposable
    {
        public const string ConsoleKey = @"SOFTWARE\Wow6432Node\BelreRix\cwConsole";
        public const string ServerKey = @"SOFTWARE\Wow6432Node\BelreRix\miraLix";

        private readonly CreatedKeys keys = new CreatedKeys(ConsoleKey, ServerKey);
        private volatile bool disposed;

        /// <summary>Off while a test opens one of the notices itself.</summary>
        public static volatile bool ClosesNotices = true;

        public BelreRixConsole()
        {
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(ServerKey))
            {
                k.SetValue("DatabaseType", "0");
            }
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(ConsoleKey))
            {
                k.SetValue("Server", "localhost");
                k.SetValue("Port", "8990");
                k.SetValue("Product_Version", "5.4.200.0");
            }
            Execute("UPDATE SETTINGS_TABLE SET ENABLE_SECURITY = 0");

            // Program.Main's steps before the connection.
            Config.g_cLOCALCULTURE = Thread.CurrentThread.CurrentCulture;
            Config.strArguments = new string[0];
            registry.setRegistryPath();
            socketConsole.getCultureInfo();
            socketConsole.setDateTimeFormat();
            EvnoLor.ExecuteQueries.isdbFBorSQL();
            Config.g_frmMain = new frmMain();
            // Security is off: the administrator, as after the log-on.
            frmLogin.SetAdministrator();
            Config.g_frmMain.LoadAllAddins(Config.g_frmMain.CheckAddinSettings());
            CloseNotices();
            Config.g_frmMain.LoadDetails();
        }

        /// <summary>
        /// The notices an unlicensed install shows on its own (the licence message and the
        /// maintenance window of LoadDetails and the checking timer, the welcome and client
        /// installation messages, the database size notice, the BrowseControl mode question, whose
        /// OK keeps the mode stored) are modal: while the console lives, each is closed as its
        /// reader would, with its OK button (or its window's close).
        /// </summary>
        private void CloseNotices()
        {
            var notices = new[] { typeof(frmDisplayMessage), typeof(frmMaintainencePeriod), typeof(frmWelcomeScreen), typeof(frmClientInstallMessage), typeof(frmSizeExceedMessage), typeof(frmBCModeChange) };
            new Thread(() =>
            {
                while (!disposed)
                {
                    Form form = null;
                    try
                    {
                        form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && notices.Contains(f.GetType()));
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    if (form != null && ClosesNotices)
                    {
                        try
                        {
                            form.Invoke(new Action(() =>
                            {
                                if (form.AcceptButton != null)
                                {
                                    form.AcceptButton.PerformClick();
                                }
                                if (form.Visible)
                                {
                                    form.Close();
                                }
                            }));
                        }
                        catch (Exception ex) when (ex is InvalidOperationException || ex is ObjectDisposedException)
                        {
                        }
                    }
                    Thread.Sleep(200);
                }
            }) { IsBackground = true }.Start();
        }

        public static int Execute(string sql, params object[] values)
        {
            return CwDb.Execute(sql, values);
        }

        public static object Scalar(string sql, params object[] values)
        {
            return CwDb.Scalar(sql, values);
        }

        public virtual void Dispose()
        {
            disposed = true;
            Config.g_frmMain.Dispose();
            keys.Dispose();
        }
    }

    /// <summary>
    /// Deletes again the keys of the installer's 64-bit view (HKLM SOFTWARE\Wow6432Node\BelreRix)
    /// that a test created: their presence (miraLix) turns every program's registry path to it.
    /// </summary>
    public sealed class CreatedKeys : IDisposable
    {
        private readonly System.Collections.Generic.List<string> created = new System.Collections.Generic.List<string>();

        public CreatedKeys(params string[] paths)
        {
            foreach (string path in new[] { @"SOFTWARE\Wow6432Node", @"SOFTWARE\Wow6432Node\BelreRix" }.Concat(paths))
            {
                if (!Exists(path))
                {
                    created.Add(path);
                }
            }
        }

        private static bool Exists(string path)
        {
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(path))
            {
                return k != null;
            }
        }

        public void Dispose()
        {
            foreach (string path in created)
            {
                if (Exists(path))
                {
                    Registry.LocalMachine.DeleteSubKeyTree(path);
                }
            }
        }
    }

    /// <summary>
    /// The modules installed as the installer records them (obneTix Items, the modules' Plugin
    /// keys), with the build's add-ins in Addins\ beside the program, where CWPluginManager looks.
    /// </summary>
    public sealed class InstalledPlugIns : IDisposable
    {
        private readonly CreatedKeys keys = new CreatedKeys(new[] { "obneTix", "Plugin", @"Plugin\AccessPatrol", @"Plugin\BrowseControl", @"Plugin\BrowseReporter", @"Plugin\enPowerManager" }.Select(k => @"SOFTWARE\Wow6432Node\BelreRix\" + k).ToArray());
        private readonly string addins = System.IO.Path.Combine(Application.StartupPath, "Addins");
        private readonly bool linked;

        public InstalledPlugIns()
        {
            linked = !System.IO.Directory.Exists(addins);
            if (linked)
            {
                System.Diagnostics.Process.Start("ln", "-s \"" + System.IO.Path.Combine(Programs.BuildDir, "Addins") + "\" \"" + addins + "\"").WaitForExit();
            }
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\BelreRix\obneTix"))
            {
                k.SetValue("Items", "PM|AP|BR|BC");
            }
            foreach (string module in new[] { "AccessPatrol", "BrowseControl", "BrowseReporter", "enPowerManager" })
            {
                using (RegistryKey k = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\BelreRix\Plugin\" + module))
                {
                    k.SetValue("Installed", "1");
                    k.SetValue("Product_Version", "5.4.200.0");
                }
            }
        }

        public void Dispose()
        {
            keys.Dispose();
            if (linked)
            {
                System.IO.File.Delete(addins);
            }
        }
    }

    public class BelreRixTests : IClassFixture<BelreRixConsole>
    {
        private readonly frmMain main;

        public BelreRixTests(BelreRixConsole console)
        {
            main = Config.g_frmMain;
        }

        private static TreeNode Child(TreeNode parent, string text)
        {
            return parent.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == text);
        }

        private void Reload()
        {
            frmMain.objNode.getTreeDetails(ref main.trePC, true, 0, -1);
        }

        [Fact]
        public void ComputerGroupsAreAddedRenamedMovedAndDeleted()
        {
            TreeNode root = main.trePC.Nodes[0];
            int before = root.Nodes.Count;
            frmMain.objNode.insertNewGroup(root, true, 0);
            frmMain.objNode.insertNewGroup(root, true, 0);
            Assert.Equal(before + 2, root.Nodes.Count);
            TreeNode first = root.Nodes.Cast<TreeNode>().First(n => n.Text.StartsWith("NewGroup("));
            TreeNode second = root.Nodes.Cast<TreeNode>().Last(n => n.Text.StartsWith("NewGroup("));

            Assert.True(frmMain.objNode.editGroupName("Sales 009", first.Tag.ToString(), 0), "rename");
            // A second group may not take the name.
            Assert.False(frmMain.objNode.editGroupName("Sales 009", second.Tag.ToString(), 0));
            Assert.True(frmMain.objNode.DragNode(second.Tag.ToString(), first.Tag.ToString(), true, 0), "move");
            Reload();
            TreeNode sales = Child(main.trePC.Nodes[0], "Sales 009");
            Assert.NotNull(sales);
            Assert.Single(sales.Nodes);

            // A group that holds another stays (the operator is told); emptied, it goes.
            string told = null;
            BelreRixServer.Answer<Form>(f => (told = f.Text) == Config.g_cSTRMSGTITLE, DialogResult.OK);
            Assert.False(frmMain.objNode.deleteGroup(sales.Tag.ToString(), sales.Text, 0));
            Assert.Equal(Config.g_cSTRMSGTITLE, told);
            Assert.True(frmMain.objNode.deleteGroup(sales.Nodes[0].Tag.ToString(), sales.Nodes[0].Text, 0), "delete " + sales.Nodes[0].Tag + " " + sales.Nodes[0].Text);
            Assert.True(frmMain.objNode.deleteGroup(sales.Tag.ToString(), sales.Text, 0), "delete sales");
            Reload();
            Assert.Null(Child(main.trePC.Nodes[0], "Sales 009"));
        }

        [Fact]
        public void FindSelectsTheNextNodeWithTheText()
        {
            TreeNode root = main.trePC.Nodes[0];
            frmMain.objNode.insertNewGroup(root, true, 0);
            TreeNode group = root.Nodes.Cast<TreeNode>().Last(n => n.Text.StartsWith("NewGroup("));
            Assert.True(frmMain.objNode.editGroupName("Find 009", group.Tag.ToString(), 0));
            Reload();
            main.tabCW.SelectedIndex = 0;

            var find = new frmFind();
            Assert.True(find.FindNext("find 0"));
            Assert.Equal("Find 009", main.trePC.SelectedNode.Text);
            Assert.False(find.FindNext("find 0"));
            Assert.False(find.FindNext("no such name"));
            frmMain.objNode.deleteGroup(main.trePC.SelectedNode?.Tag?.ToString() ?? group.Tag.ToString(), "Find 009", 0);
        }

        [Fact]
        public void ComputerPropertiesAndRenameShowTheComputer()
        {
            // A computer as the server records a client that connected once (then left).
            BelreRixConsole.Execute("DELETE FROM COMPUTER_TABLE WHERE COMPUTER_NAME = 'PC-009'");
            BelreRixConsole.Scalar("SELECT COMPUTER_ID FROM COMPUTER_PUT_NEW('PC-009', '00-11-22-33-44-19', '127.0.0.9', '5.4.200', 0, '')");
            // The procedure answers the highest id in the table, which other tests' rows can hold.
            string id = BelreRixConsole.Scalar("SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE COMPUTER_NAME = 'PC-009'").ToString();
            object root = BelreRixConsole.Scalar("SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID = @p0", Convert.ToInt32(id));

            Assert.True(frmMain.objNode.editSystemName("Front desk", id));
            frmMain.objNode.FillList(main.lvwPC, root.ToString(), 0);
            ListViewItem item = main.lvwPC.Items.Cast<ListViewItem>().Single(i => (string)i.Tag == id);
            Assert.Equal("Front desk", item.Text);
            Assert.Equal("5.4.200", item.SubItems[1].Text);

            var properties = new frmProperties();
            var row = frmMain.objNode.GetOneSystem(id).Rows[0];
            properties.SystemAlias = row["ALIAS"].ToString();
            properties.SystemName = row["COMPUTER_NAME"].ToString();
            properties.IPaddress = row["IP_ADDRESS"].ToString();
            properties.GroupToShow(false);
            properties.FillProperties();
            Assert.Equal("PC-009", properties.lvwProperties.Items[1].SubItems[1].Text);

            // A computer that is not connected is deleted.
            Assert.True(frmMain.objNode.deleteSystem(id));
            Assert.Equal(0, Convert.ToInt32(BelreRixConsole.Scalar("SELECT COUNT(*) FROM COMPUTER_TABLE WHERE COMPUTER_ID = @p0", Convert.ToInt32(id))));
        }

        [Fact]
        public void LogOnChecksTheOperatorsNameAndPassword()
        {
            BelreRixConsole.Execute("DELETE FROM OPERATOR_TABLE WHERE OPERATOR_NAME = 'op009'");
            BelreRixConsole.Execute("INSERT INTO OPERATOR_TABLE (OPERATOR_ID, OPERATOR_NAME, OPERATOR_PASSWORD, OPERATOR_PERMISSIONS, OPERATOR_OPERATIONS_CW, OPERATOR_OPERATIONS_BC) VALUES (9009, 'op009', @p0, '1', '1,2', '3')", Config.g_objCrypto.EncryptString("secret"));
            var login = new frmLogin();
            try
            {
                Assert.False(login.Login("op009", "wrong"));
                Assert.False(login.Login("nobody", "secret"));
                Assert.True(login.Login("OP009", "secret"));
                Assert.Equal(9009, OperatorConfig.MainOperations.g_intOperatorID);
                Assert.Equal(1, OperatorConfig.MainOperations.g_intOperatorType);
                Assert.Equal("1,2", OperatorConfig.MainOperations.g_strCWPermissions);
                Assert.Equal("3", OperatorConfig.MainOperations.g_strBCPermissions);
            }
            finally
            {
                frmLogin.SetAdministrator();
                BelreRixConsole.Execute("DELETE FROM OPERATOR_TABLE WHERE OPERATOR_NAME = 'op009'");
            }
        }

        /// <summary>
        /// The backup schedule set in its window (Tools) is stored; a weekly one needs its days.
        /// </summary>
        [Fact]
        public void BackupScheduleIsStored()
        {
            string told = null;
            BelreRixServer.Answer<frmBackupSchedule>(f =>
            {
                ((CheckBox)f.Controls.Find("chkEnable", true)[0]).Checked = true;
                ((ComboBox)f.Controls.Find("cboSchedule", true)[0]).SelectedIndex = 1;
                foreach (string day in new[] { "chkSun", "chkMon", "chkTue", "chkWed", "chkThu", "chkFri", "chkSat" })
                {
                    ((CheckBox)f.Controls.Find(day, true)[0]).Checked = false;
                }
                f.Controls.Find("txtBackupPath", true)[0].Text = "/tmp/backup009";
                BelreRixServer.Answer<Form>(m => (told = m.Text) != null && !(m is frmBackupSchedule), DialogResult.OK);
                ((Button)f.Controls.Find("btnApply", true)[0]).PerformClick();
                ((CheckBox)f.Controls.Find("chkMon", true)[0]).Checked = true;
                ((CheckBox)f.Controls.Find("chkWed", true)[0]).Checked = true;
                ((Button)f.Controls.Find("btnApply", true)[0]).PerformClick();
                return true;
            }, DialogResult.OK);
            main.mnuBackupScheduler.PerformClick();
            Assert.Equal(Config.g_cSTRMSGTITLE, told);
            using (var con = new FbConnection(CwDb.ConnectionString))
            using (var cmd = new FbCommand("SELECT ENABLE_SCH, DAILY_WEEKLY_MONTHLY, WEEKDAYS_MONTHS, BACKUP_PATH FROM SETTINGS_GET_BACKUP_SCH", con))
            {
                con.Open();
                using (var r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal("1 2 10 /tmp/backup009", r[0] + " " + r[1] + " " + r[2] + " " + r[3].ToString().Trim());
                }
            }
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Tools, Operators: an operator is added (a user, with its password), and its
        /// permissions window stores the groups and console operations checked for it.
        /// </summary>
        [Fact]
        public void OperatorIsAddedAndGivenPermissions()
        {
            BelreRixConsole.Execute("DELETE FROM OPERATOR_TABLE WHERE OPERATOR_NAME = 'op009b'");
            try
            {
                BelreRixServer.Answer<frmOperations>(f =>
                {
                    Find<TreeView>(f, "trePC").Nodes[0].Checked = true;
                    ((TreeView)typeof(frmOperations).GetField("tvCWView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f)).Nodes[0].Checked = true;
                    Find<Button>(f, "btnApply").PerformClick();
                    return true;
                }, DialogResult.OK, 40000);
                BelreRixServer.Answer<frmUsers>(f =>
                {
                    Find<Button>(f, "btnAdd").PerformClick();
                    Find<TextBox>(f, "txtUsername").Text = "op009b";
                    Find<TextBox>(f, "txtPassword").Text = "Pass009";
                    Find<TextBox>(f, "txtRepassword").Text = "Pass009";
                    Find<Button>(f, "btnAddUser").PerformClick();
                    // The operator is clicked in the list, then its permissions opened.
                    ListView users = Find<ListView>(f, "lvwUsers");
                    users.Items.Cast<ListViewItem>().Single(i => i.Text == "op009b").Selected = true;
                    typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(users, new object[] { EventArgs.Empty });
                    Find<Button>(f, "btnOperations").PerformClick();
                    return true;
                }, DialogResult.OK);
                main.OperatorsMenuItem.PerformClick();

                int id = Convert.ToInt32(BelreRixConsole.Scalar("SELECT OPERATOR_ID FROM OPERATOR_TABLE WHERE OPERATOR_NAME = 'op009b'"));
                Assert.Equal("Pass009", Config.g_objOptions.getPassword(id));
                Assert.Equal("1", Convert.ToString(BelreRixConsole.Scalar("SELECT OPERATOR_PERMISSIONS FROM OPERATOR_TABLE WHERE OPERATOR_ID = @p0", id)));
                Assert.Equal(1, Convert.ToInt32(BelreRixConsole.Scalar("SELECT COUNT(*) FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID = @p0 AND GROUP_ID = @p1", id, Convert.ToInt32(main.trePC.Nodes[0].Tag))));
                Assert.StartsWith("10", Convert.ToString(BelreRixConsole.Scalar("SELECT OPERATOR_OPERATIONS_CW FROM OPERATOR_TABLE WHERE OPERATOR_ID = @p0", id)));
            }
            finally
            {
                BelreRixConsole.Execute("DELETE FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID IN (SELECT OPERATOR_ID FROM OPERATOR_TABLE WHERE OPERATOR_NAME = 'op009b')");
                BelreRixConsole.Execute("DELETE FROM OPERATOR_TABLE WHERE OPERATOR_NAME = 'op009b'");
            }
        }

        /// <summary>
        /// File, Change Password: the operator's old password must be given, and the new one
        /// twice alike; a refused change leaves the password as it was (a change restarts the
        /// console, which a test cannot follow).
        /// </summary>
        [Fact]
        public void ChangePasswordChecksTheOldPasswordAndTheConfirmation()
        {
            BelreRixConsole.Execute("DELETE FROM OPERATOR_TABLE WHERE OPERATOR_NAME = 'op009c'");
            BelreRixConsole.Execute("INSERT INTO OPERATOR_TABLE (OPERATOR_ID, OPERATOR_NAME, OPERATOR_PASSWORD, OPERATOR_PERMISSIONS) VALUES (9010, 'op009c', @p0, '0')", Config.g_objCrypto.EncryptString("secret"));
            try
            {
                Assert.True(new frmLogin().Login("op009c", "secret"));
                foreach (var attempt in new[] { new[] { "wrong", "new009", "new009", "Invalid password." }, new[] { "secret", "new009", "other", "Password mismatch." } })
                {
                    string told = null;
                    BelreRixServer.Answer<frmChangePassword>(f =>
                    {
                        Find<TextBox>(f, "txtOldPassword").Text = attempt[0];
                        Find<TextBox>(f, "txtNewPassword").Text = attempt[1];
                        Find<TextBox>(f, "txtConfirm").Text = attempt[2];
                        AnswerMessage(m => told = m);
                        Find<Button>(f, "btnOK").PerformClick();
                        return true;
                    }, DialogResult.Cancel);
                    main.mnuFileChangePassword.PerformClick();
                    Assert.Equal(attempt[3], told);
                }
                Assert.Equal("secret", Config.g_objOptions.getPassword(9010));
            }
            finally
            {
                frmLogin.SetAdministrator();
                BelreRixConsole.Execute("DELETE FROM OPERATOR_TABLE WHERE OPERATOR_NAME = 'op009c'");
            }
        }

        [Fact]
        public void WithoutALicenceNoModuleIsRegisteredOrEnabled()
        {
            var registration = new frmRegistration();
            registration.FillSolutions();
            Assert.Equal(4, registration.lvwSolutions.Items.Count);
            Assert.All(registration.lvwSolutions.Items.Cast<ListViewItem>(), i => Assert.Equal("Not licensed", i.SubItems[1].Text));
            var plugins = new CWPluginManager();
            Assert.Equal(0, plugins.CheckBCPluggin());
            Assert.Equal(0, plugins.CheckAPPluggin());
            Assert.Equal(0, Config.intBC);
        }

        /// <summary>Answers the next message box with OK and hands on its text.</summary>
        internal static void AnswerMessage(Action<string> told)
        {
            BelreRixServer.Answer<Form>(m =>
            {
                string text = m.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(m) as string;
                if (text != null)
                {
                    told(text);
                }
                return text != null;
            }, DialogResult.OK);
        }

        /// <summary>
        /// The duplicate computer name message tells the operator of the name, not of the
        /// database's size.
        /// </summary>
        [Fact]
        public void DuplicateComputerNameMessageTellsOfTheName()
        {
            BelreRixConsole.ClosesNotices = false;
            try
            {
                string told = null;
                AnswerMessage(t => told = t);
                main.DisplayDuplicateComputerNameMessage();
                Assert.Contains("same name", told ?? "");
            }
            finally
            {
                BelreRixConsole.ClosesNotices = true;
            }
        }

        /// <summary>
        /// Tools, Server Settings: the ports the server reads at its start are shown and stored; a
        /// port out of range is refused; an empty one stays the server's default.
        /// </summary>
        [Fact]
        public void ServerSettingsStoreThePortsTheServerReads()
        {
            BelreRixConsole.Execute("UPDATE SETTINGS_TABLE SET CLIENT_PORT = NULL, CONSOLE_PORT = NULL, UPLOAD_PORT = NULL, HTTPS_PORT = 8994");
            try
            {
                string shown = null;
                var told = new System.Collections.Generic.List<string>();
                BelreRixServer.Answer<frmServerSettings>(f =>
                {
                    shown = f.txtPorts[0].Text + "/" + f.txtPorts[3].Text;
                    f.txtPorts[0].Text = "70000";
                    AnswerMessage(told.Add);
                    Find<Button>(f, "btnOK").PerformClick();
                    f.txtPorts[0].Text = "9991";
                    AnswerMessage(told.Add);
                    Find<Button>(f, "btnOK").PerformClick();
                    return true;
                }, DialogResult.OK);
                main.serverSettingsToolStripMenuItem.PerformClick();
                Assert.Equal("/8994", shown);
                Assert.Equal(2, told.Count);
                Assert.StartsWith("Enter a port number", told[0]);
                Assert.Equal("9991 - 8994", BelreRixConsole.Scalar("SELECT CLIENT_PORT || ' ' || COALESCE(CONSOLE_PORT, '-') || ' ' || HTTPS_PORT FROM SETTINGS_TABLE"));
            }
            finally
            {
                BelreRixConsole.Execute("UPDATE SETTINGS_TABLE SET CLIENT_PORT = NULL");
            }
        }

        /// <summary>
        /// The database port missing from the product key: its default 3050 is stored there, and
        /// the console's own settings are still read from the console key.
        /// </summary>
        [Fact]
        public void TheDefaultDatabasePortLeavesTheConsoleKeyInUse()
        {
            string product = BelreRixConsole.ConsoleKey.Replace(@"\cwConsole", "");
            object old, server;
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(product))
            {
                old = k.GetValue("FBPort");
                server = k.GetValue("Server");
                k.DeleteValue("FBPort", false);
            }
            try
            {
                Assert.Equal("3050", registry.fbPort);
                Assert.Equal("localhost", registry.serverName);
                Assert.Equal("3050", Registry.LocalMachine.OpenSubKey(product).GetValue("FBPort"));
            }
            finally
            {
                registry.setRegistryPath();
                using (RegistryKey k = Registry.LocalMachine.CreateSubKey(product))
                {
                    if (server == null)
                    {
                        k.DeleteValue("Server", false);
                    }
                    if (old != null)
                    {
                        k.SetValue("FBPort", old);
                    }
                    else
                    {
                        k.DeleteValue("FBPort", false);
                    }
                }
            }
        }

        /// <summary>
        /// File, Database Selection: SQL Server with its login is stored for the programs' next
        /// start (the login encrypted, the server's DatabaseType), and Firebird again.
        /// </summary>
        [Fact]
        public void DatabaseSelectionIsStoredForTheNextStart()
        {
            try
            {
                bool firebird = false;
                BelreRixServer.Answer<frmDBSettings>(f =>
                {
                    firebird = f.rdoFirebird.Checked;
                    f.rdoSQL.Checked = true;
                    f.cboAuthentication.SelectedIndex = 1;
                    f.txtServer.Text = "sqlhost\\CW";
                    f.txtUser.Text = "sa";
                    f.txtPassword.Text = "pw009";
                    f.txtDatabase.Text = "CWNPSQL";
                    AnswerMessage(m => { });
                    Find<Button>(f, "btnOK").PerformClick();
                    return true;
                }, DialogResult.OK);
                main.mnuDatabaseSelection.PerformClick();
                Assert.True(firebird);
                Assert.Equal(1, Convert.ToInt32(BelreRixConsole.Scalar("SELECT DB_TYPE FROM DATABASE_SELECTION_TABLE WHERE DB_ID = 1")));
                Assert.Equal("1|sqlhost\\CW|sa|pw009|CWNPSQL", new Encrypt.crypto().DecryptString(Convert.ToString(BelreRixConsole.Scalar("SELECT SQL_REG_DETAILS FROM DATABASE_SELECTION_TABLE WHERE DB_ID = 1"))));
                Assert.Equal("1", Registry.LocalMachine.OpenSubKey(BelreRixConsole.ServerKey).GetValue("DatabaseType"));

                string server = null;
                BelreRixServer.Answer<frmDBSettings>(f =>
                {
                    server = f.txtServer.Text;
                    f.rdoFirebird.Checked = true;
                    AnswerMessage(m => { });
                    Find<Button>(f, "btnOK").PerformClick();
                    return true;
                }, DialogResult.OK);
                main.mnuDatabaseSelection.PerformClick();
                Assert.Equal("sqlhost\\CW", server);
                Assert.Equal(0, Convert.ToInt32(BelreRixConsole.Scalar("SELECT DB_TYPE FROM DATABASE_SELECTION_TABLE WHERE DB_ID = 1")));
                Assert.Equal("0", Registry.LocalMachine.OpenSubKey(BelreRixConsole.ServerKey).GetValue("DatabaseType"));
            }
            finally
            {
                BelreRixConsole.Execute("UPDATE DATABASE_SELECTION_TABLE SET DB_TYPE = 0, SQL_REG_DETAILS = '' WHERE DB_ID = 1");
                using (RegistryKey k = Registry.LocalMachine.CreateSubKey(BelreRixConsole.ServerKey))
                {
                    k.SetValue("DatabaseType", "0");
                }
            }
        }

        /// <summary>
        /// The overlay's open code reaching the temporary panels' handler leaves Power Manager's
        /// panel (tag 4), the last module's, as it was.
        /// </summary>
        [Fact]
        public void TheOverlayCodeOnTheTemporaryPanelsLeavesTheModulePanelsAlone()
        {
            FlowLayoutPanel pm = main.flpMainPanel.Controls.OfType<FlowLayoutPanel>().First(p => (string)p.Tag == "4");
            int height = pm.Height;
            try
            {
                main.SendMessage_Temp("0");
                Assert.Equal(height, pm.Height);
            }
            finally
            {
                main.SendMessage_Temp("8");
            }
        }

        /// <summary>
        /// The menu refresh message, which names no module, rebuilds the menus and reloads both
        /// trees.
        /// </summary>
        [Fact]
        public void TheMenuRefreshMessageReloadsTheTrees()
        {
            TreeNode pc = main.trePC.Nodes.Add("Stale 009");
            TreeNode user = main.treUser.Nodes.Add("Stale 009");
            main.SendMessage("REFMENU");
            Assert.Null(pc.TreeView);
            Assert.Null(user.TreeView);
            Assert.NotEmpty(main.trePC.Nodes);
            Assert.NotEmpty(main.treUser.Nodes);
        }

        /// <summary>
        /// A module that is not installed (none is without a licence) has its panel in a slot of
        /// the products panel: its header opens the panel and offers the install, and its items,
        /// while it is open, show Contact Information.
        /// </summary>
        [Fact]
        public void AModuleNotInstalledShowsItsPanelAndItsItemsOpenContactInformation()
        {
            // Power Manager's panel carries tag 4; the slots come before the plug-ins' panels.
            FlowLayoutPanel pm = main.flpMainPanel.Controls.OfType<FlowLayoutPanel>().First(p => (string)p.Tag == "4");
            Assert.Equal("flpPM", pm.Controls[0].Name);
            frmMsg_InstallModule offer = null;
            frmContactInformation contact = null;
            try
            {
                BelreRixServer.Answer<frmMsg_InstallModule>(f => (offer = f) != null, DialogResult.Cancel);
                main.mnuPM_Click(pm, EventArgs.Empty);
                Assert.Equal("enPowerManager", offer.strModuleName);
                string shown = null;
                BelreRixServer.Answer<frmContactInformation>(f => (shown = (contact = f).TabAbout.SelectedTab.Text + ": " + f.txtNAAddress.Text) != null, DialogResult.OK);
                BelreRixPluginTests.Item(pm, "mnuShutdown").PerformClick();
                Assert.StartsWith("Contact Us: BelreRix", shown);
            }
            finally
            {
                main.SendMessage_Temp("41");
                offer?.Dispose();
                contact?.Dispose();
            }
        }

        /// <summary>
        /// Help, Check for Updates: a patch the server holds (its PatchVersion) newer than the
        /// console's Product_Version is offered with its version; the console's own is not.
        /// </summary>
        [Fact]
        public void CheckForUpdatesOffersTheServersNewerPatch()
        {
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(BelreRixConsole.ServerKey))
            {
                try
                {
                    k.SetValue("PatchVersion", "5.4.201.0");
                    string offered = null;
                    Thread answer = BelreRixServer.Answer<frmVersionNotification>(f => (offered = f.lblVersionName.Text).StartsWith("Version "), DialogResult.Cancel);
                    main.mnuCheckUpdates.PerformClick();
                    answer.Join();
                    Assert.Equal("Version 5.4.201.0", offered);

                    k.SetValue("PatchVersion", "5.4.200.0");
                    bool none = false;
                    answer = BelreRixServer.Answer<frmNoNewVersionNotify>(f => none = true, DialogResult.OK);
                    main.mnuCheckUpdates.PerformClick();
                    answer.Join();
                    Assert.True(none);
                }
                finally
                {
                    k.DeleteValue("PatchVersion", false);
                }
            }
        }

        /// <summary>
        /// The Users tab: the users the server recorded show in their group, and Manage, New Group
        /// adds a users group there.
        /// </summary>
        [Fact]
        public void UsersTreeShowsTheUsersAndTakesNewGroups()
        {
            BelreRixConsole.Execute("UPDATE OR INSERT INTO USER_TABLE (USER_ID, GROUP_ID, USER_NAME) VALUES (9019, 2, 'user009') MATCHING (USER_ID)");
            TreeNode group = null;
            try
            {
                main.tabCW.SelectedIndex = 1;
                main.mnuManageRefresh.PerformClick();
                TreeNode root = main.treUser.Nodes[0];
                Assert.NotNull(Child(root, "user009"));
                main.treUser.SelectedNode = root;
                main.ActiveControl = main.treUser;
                main.mnuManageNewGroup.PerformClick();
                group = main.treUser.Nodes[0].Nodes.Cast<TreeNode>().Last(n => n.Text.StartsWith("NewGroup("));
                Assert.Equal(1, Convert.ToInt32(BelreRixConsole.Scalar("SELECT GROUP_TYPE FROM GROUP_TABLE WHERE GROUP_ID = @p0", Convert.ToInt32(group.Tag))));
            }
            finally
            {
                if (group != null)
                {
                    frmMain.objNode.deleteGroup(group.Tag.ToString(), group.Text, 1);
                }
                BelreRixConsole.Execute("DELETE FROM USER_TABLE WHERE USER_ID = 9019");
                main.tabCW.SelectedIndex = 0;
            }
        }

        /// <summary>Manage, Move Computers: the computers of the source group go to the target.</summary>
        [Fact]
        public void MoveComputersMovesTheSourceGroupsComputersToTheTarget()
        {
            var groups = new System.Collections.Generic.List<string>();
            foreach (string name in new[] { "Move from 009", "Move to 009" })
            {
                frmMain.objNode.insertNewGroup(main.trePC.Nodes[0], true, 0);
                groups.Add(main.trePC.Nodes[0].Nodes.Cast<TreeNode>().Last(n => n.Text.StartsWith("NewGroup(")).Tag.ToString());
                Assert.True(frmMain.objNode.editGroupName(name, groups.Last(), 0));
            }
            BelreRixConsole.Execute("DELETE FROM COMPUTER_TABLE WHERE COMPUTER_NAME = 'PC-009-MOV'");
            BelreRixConsole.Scalar("SELECT COMPUTER_ID FROM COMPUTER_PUT_NEW('PC-009-MOV', '00-11-22-33-44-29', '127.0.0.29', '5.4.200', 0, '')");
            BelreRixConsole.Execute("UPDATE COMPUTER_TABLE SET GROUP_ID = @p0 WHERE COMPUTER_NAME = 'PC-009-MOV'", Convert.ToInt32(groups[0]));
            try
            {
                Reload();
                BelreRixServer.Answer<frmMoveComputers>(f =>
                {
                    f.cboSource.SelectedIndex = f.cboSource.FindStringExact("Move from 009");
                    f.cboTarget.SelectedIndex = f.cboTarget.FindStringExact("Move to 009");
                    Find<Button>(f, "btnMove").PerformClick();
                    return true;
                }, DialogResult.OK);
                main.mnuMoveComputersUsers.PerformClick();
                Assert.Equal(groups[1], Convert.ToString(BelreRixConsole.Scalar("SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_NAME = 'PC-009-MOV'")));
            }
            finally
            {
                BelreRixConsole.Execute("DELETE FROM COMPUTER_TABLE WHERE COMPUTER_NAME = 'PC-009-MOV'");
                groups.ForEach(id => frmMain.objNode.deleteGroup(id, "", 0));
                Reload();
            }
        }

        /// <summary>Tools, Operators, Import: the names a text file lists, checked, become operators.</summary>
        [Fact]
        public void DomainOperatorsAreImportedFromAFile()
        {
            string file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(file, "dom009a,dom009b\n");
            const string Imported = "SELECT COUNT(*) FROM OPERATOR_TABLE WHERE OPERATOR_NAME IN ('dom009a', 'dom009b')";
            BelreRixConsole.Execute(Imported.Replace("SELECT COUNT(*)", "DELETE"));
            try
            {
                string told = null;
                bool importing = false;
                BelreRixServer.Answer<frmDomainOperators>(f =>
                {
                    ListView users = Find<ListView>(f, "lvwUsers");
                    if (!importing)
                    {
                        importing = true;
                        Find<RadioButton>(f, "rbtnImportTxt").Checked = true;
                        Find<TextBox>(f, "txtBrowse").Text = file;
                        Find<Button>(f, "btnImportUsers").PerformClick();
                    }
                    if (!users.Enabled || users.Items.Count < 2)
                    {
                        return false;
                    }
                    users.Items.Cast<ListViewItem>().ToList().ForEach(i => i.Checked = true);
                    AnswerMessage(m => told = m);
                    Find<Button>(f, "btnAdd").PerformClick();
                    return true;
                }, DialogResult.OK, 40000);
                BelreRixServer.Answer<frmUsers>(f =>
                {
                    Dialogs.ClickLink(f, "lnkImport");
                    return true;
                }, DialogResult.OK, 60000);
                main.OperatorsMenuItem.PerformClick();
                Assert.Equal("Users are successfully added to Operator List.", told);
                Assert.Equal(2, Convert.ToInt32(BelreRixConsole.Scalar(Imported)));
            }
            finally
            {
                BelreRixConsole.Execute(Imported.Replace("SELECT COUNT(*)", "DELETE"));
                System.IO.File.Delete(file);
            }
        }

        /// <summary>The Help link of the Operators window shows the tips for that window.</summary>
        [Fact]
        public void HelpShowsTheTipsOfItsWindow()
        {
            string shown = null;
            BelreRixServer.Answer<frmUsers>(f =>
            {
                BelreRixServer.Answer<frmHelp>(h => (shown = h.lblHelpTitle.Text + ": " + h.lblHelp.Text) != null, DialogResult.OK);
                Dialogs.ClickLink(f, "lnkHelp");
                return true;
            }, DialogResult.OK);
            main.OperatorsMenuItem.PerformClick();
            Assert.StartsWith("Tips for managing Operators: 1. Enter the Operator Name", shown);
        }
    }

    /// <summary>The plug-ins' menu items and controls, as the plug-in tests find them.</summary>
    public static class BelreRixPluginTests
    {
        internal static ToolStripItem Item(Control panel, string name)
        {
            foreach (ToolStrip strip in All(panel).OfType<ToolStrip>())
            {
                ToolStripItem found = Find(strip.Items, name);
                if (found != null)
                {
                    return found;
                }
            }
            throw new Xunit.Sdk.XunitException("no menu item " + name);
        }

        internal static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                {
                    yield return d;
                }
            }
        }

        private static ToolStripItem Find(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                if (item.Name == name)
                {
                    return item;
                }
                var menu = item as ToolStripMenuItem;
                if (menu != null)
                {
                    ToolStripItem found = Find(menu.DropDownItems, name);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }
}

namespace Tests
{
    /// <summary>
    /// The console as BelreRixConsole sets it up, connected to the miraLix server started the
    /// README way (mono miraLix.exe /console). The wire text is keyed on the program's company
    /// name, which the console's crypto reads from its own entry assembly.
    /// </summary>
    public class BelreRixServer : BelreRixConsole
    {
        public readonly Encrypt.crypto Crypto = new Encrypt.crypto();
        private readonly System.Diagnostics.Process server;

        public BelreRixServer()
        {
            // The start-up notices of the console's timer are not wanted here.
            Config.g_frmMain.tmrCheckingTimer.Stop();
            var key = Programs.WireKey("cwConsole.exe");
            typeof(BelreRix.crypto).GetField("arrPr", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(Config.g_objCrypto, key);
            typeof(Encrypt.crypto).GetField("arrPr", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(Crypto, key.Clone());

            server = Programs.StartServer();
            // The console's window is up, as Program.Main shows it: the server's replies that
            // open a window (system information) open it on the console's thread.
            Config.g_frmMain.Show();
            socketConsole.consoleConnect();
        }

        /// <summary>Pumps the window's messages until the condition holds or the time is up.</summary>
        public static bool PumpUntil(Func<bool> condition, int timeoutMs = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>
        /// Answers the next modal window of the given type (a message box, a dialog) from another
        /// thread once check() holds on it: reads it with check, then closes it with the result.
        /// </summary>
        public static Thread Answer<T>(Func<T, bool> check, DialogResult result, int timeoutMs = 20000) where T : Form
        {
            var t = new Thread(() =>
            {
                DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
                while (DateTime.Now < end)
                {
                    T[] forms = new T[0];
                    try
                    {
                        // A form counts once its window belongs to its thread: Mono shows a form
                        // during its Load, and an Invoke before the window is made runs the check
                        // on this thread, alongside the Load.
                        forms = Application.OpenForms.OfType<T>().Where(f => f.Visible && f.InvokeRequired && !(f is frmMain)).ToArray();
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    foreach (T form in forms)
                    {
                        bool matched = false;
                        try
                        {
                            matched = (bool)form.Invoke(new Func<bool>(() => check(form)));
                        }
                        catch (Exception ex) when (!(ex is ThreadAbortException))
                        {
                        }
                        if (matched)
                        {
                            try
                            {
                                form.BeginInvoke(new Action(() => form.DialogResult = result));
                            }
                            catch (InvalidOperationException)
                            {
                                // The check itself closed it.
                            }
                            return;
                        }
                    }
                    Thread.Sleep(100);
                }
                // Not seen in time: the dialog is closed all the same, so the test fails instead
                // of waiting on it for ever.
                foreach (T open in Application.OpenForms.OfType<T>().Where(f => f.Visible && !(f is frmMain)).ToList())
                {
                    open.BeginInvoke(new Action(() => open.DialogResult = DialogResult.Cancel));
                }
            }) { IsBackground = true };
            t.Start();
            return t;
        }

        public override void Dispose()
        {
            // The console leaves the server on purpose: it goes on without ending its process.
            Config.g_blndisConnect = true;
            try
            {
                if (!server.HasExited)
                {
                    server.Kill();
                }
            }
            catch (InvalidOperationException)
            {
            }
            // No connection again, as before: a send on the closed socket would end the process.
            // Pumped while the window lives: a status tick on the ended window hung the runner.
            BelreRixServer.PumpUntil(() => !Config.g_sktConsole.Connected, 5000);
            base.Dispose();
            Config.g_sktConsole = null;
        }
    }

    public class BelreRixServerTests : IClassFixture<BelreRixServer>, IDisposable
    {
        private readonly BelreRixServer console;
        private readonly frmMain main;
        private Peer client;

        public BelreRixServerTests(BelreRixServer console)
        {
            this.console = console;
            main = Config.g_frmMain;
        }

        public void Dispose()
        {
            if (client != null)
            {
                client.Dispose();
            }
        }

        /// <summary>A client computer connects; the console's tree shows it online and selected.</summary>
        private TreeNode ConnectClient(string name)
        {
            client = new Peer(8991, console.Crypto);
            client.Send("CWRE", "CON", name, "00-11-22-33-44-09", "127.0.0.1", "5.4.200", name);
            Assert.NotNull(client.Expect("CWRE", "CST"));
            string id = Convert.ToString(BelreRixConsole.Scalar("SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE COMPUTER_NAME = @p0", name));
            TreeNode node = null;
            // A group may carry the same number: the computer is the node shown online.
            Assert.True(BelreRixServer.PumpUntil(() => (node = main.trePC.Nodes.Find(id, true).FirstOrDefault(n => n.ImageIndex == (int)Config.TreeImages.imgComputerOnline)) != null));
            main.tabCW.SelectedIndex = 0;
            main.trePC.SelectedNode = node;
            main.ActiveControl = main.trePC;
            return node;
        }

        /// <summary>
        /// The connect dialog Program.Main shows when the console cannot reach the server: a port
        /// nobody listens on is refused and said so; the server's port connects, and both stay in
        /// the console's key.
        /// </summary>
        [Fact]
        public void ConnectDialogConnectsToTheServerAndPortGiven()
        {
            string refused = null, port = null;
            DialogResult connected = DialogResult.None;
            BelreRixServer.Answer<frmServerConnect>(f =>
            {
                f.txtPort.Text = "8999";
                f.btnConnect.PerformClick();
                refused = f.lblMessage.Text;
                port = registry.serverPort;
                f.txtPort.Text = "8990";
                f.btnConnect.PerformClick();
                connected = f.DialogResult;
                return true;
            }, DialogResult.Cancel, 60000);
            Config.g_frmConsole = new frmServerConnect();
            Config.g_frmConsole.ShowDialog();
            Assert.Equal("Unable to connect to localhost:8999.", refused);
            Assert.Equal("8999", port);
            Assert.Equal(DialogResult.OK, connected);
            Assert.Equal("8990", registry.serverPort);
            Assert.True(Config.g_sktConsole.Connected);
        }

        /// <summary>A user's log-on and log-off show in the Users tree, then in the tab read again.</summary>
        [Fact]
        public void AUserLoggingOnAndOffIsShownInTheUsersTab()
        {
            ConnectClient("PC-009-USR");
            foreach (string[] state in new[] { new[] { "1", "3 PC-009-USR 1 Active" }, new[] { "0", "4  0 Active" } })
            {
                client.Send("CWRE", "USR", "user009usr", "PC-009-USR", state[0], "");
                Assert.True(BelreRixServer.PumpUntil(() => main.treUser.Nodes[0].Nodes.Cast<TreeNode>().Any(n => n.Text == "user009usr" && n.ImageIndex == state[1][0] - '0')), state[0]);
                main.tabCW.SelectedIndex = 1;
                main.mnuManageRefresh.PerformClick();
                ListViewItem row = main.lvwUser.Items.Cast<ListViewItem>().Single(i => i.Text == "user009usr");
                Assert.Equal(state[1], row.ImageIndex + " " + row.SubItems[1].Text + " " + main.statusConnectedClients.Text.Trim());
                main.tabCW.SelectedIndex = 0;
            }
        }

        [Fact]
        public void SystemInformationIsAskedOfTheClientAndShown()
        {
            TreeNode node = ConnectClient("PC-009-GSI");
            string shown = null;
            BelreRixServer.Answer<frmGSI>(f => (shown = f.lvwGSI.Items.Count > 0 ? f.lvwGSI.Items[0].SubItems[1].Text : null) != null, DialogResult.OK);
            main.mnuGSI.PerformClick();
            string[] request = client.Expect("CWRE", "GSI");
            Assert.NotNull(request);
            // The client's answer: name, address, system, processor, BIOS, memory, folders, then
            // the number of users and their names.
            client.Send("CWRE", "gsi", request[3], "PC-009-GSI", "127.0.0.1", "Linux", "00-11-22-33-44-09", "1", "x86", "0", "2400", "vendor", "bios", "01/01/2026", "1024", "512", "2048", "1024", "512", "1024", "50", "C:\\Windows", "C:\\Windows\\System32", "1", "user1");
            Assert.True(BelreRixServer.PumpUntil(() => shown != null), "no system information shown");
            Assert.Equal("PC-009-GSI", shown);
        }

        [Fact]
        public void StopAndRestartAreSentToTheClientAfterTheQuestion()
        {
            ConnectClient("PC-009-STP");
            BelreRixServer.Answer<Form>(f => f.Text == "BelreRix", DialogResult.Yes);
            main.mnuStopService.PerformClick();
            Assert.NotNull(client.Expect("CWRE", "STP"));
            BelreRixServer.Answer<Form>(f => f.Text == "BelreRix", DialogResult.Yes);
            main.mnuRestartClientService.PerformClick();
            Assert.NotNull(client.Expect("CWRE", "RES"));
            // Answered No, nothing goes out.
            BelreRixServer.Answer<Form>(f => f.Text == "BelreRix", DialogResult.No);
            main.mnuStopService.PerformClick();
            Assert.Null(client.Expect("CWRE", "STP", 3000));
        }

        [Fact]
        public void UninstallIsSentToTheClientWithTheRebootChoice()
        {
            ConnectClient("PC-009-UNI");
            BelreRixServer.Answer<frmMsgChk>(f => f.chkOption.Checked = true, DialogResult.Yes);
            main.mnuUninstallService.PerformClick();
            string[] uninstall = client.Expect("CWRE", "UNI");
            Assert.NotNull(uninstall);
            Assert.Equal("1", uninstall[3]);
        }

        /// <summary>The tree's Client Service item: its Stop Service and Uninstall Service.</summary>
        [Fact]
        public void ClientServiceItemsStopAndUninstallTheClientsService()
        {
            ConnectClient("PC-009-CSV");
            Assert.Equal(2, main.mnuclientService.DropDownItems.Count);
            BelreRixServer.Answer<Form>(f => f.Text == "BelreRix", DialogResult.Yes);
            main.mnuclientStopService.PerformClick();
            Assert.NotNull(client.Expect("CWRE", "STP"));
            BelreRixServer.Answer<frmMsgChk>(f => true, DialogResult.Yes);
            main.mnuclientUninstallService.PerformClick();
            Assert.NotNull(client.Expect("CWRE", "UNI"));
        }

        /// <summary>
        /// A module not installed (PowerManager's panel) offers its install from its header;
        /// accepted, the server writes the module's keys (IPL), and the console's next start
        /// counts it installed (its key, Items, its version) and still unlicensed.
        /// </summary>
        [Fact]
        public void TheInstallOfferInstallsTheModuleThroughTheServer()
        {
            var keys = new CreatedKeys(@"SOFTWARE\Wow6432Node\BelreRix\obneTix", @"SOFTWARE\Wow6432Node\BelreRix\Plugin", @"SOFTWARE\Wow6432Node\BelreRix\Plugin\enPowerManager");
            FlowLayoutPanel pm = main.flpMainPanel.Controls.OfType<FlowLayoutPanel>().First(p => (string)p.Tag == "4");
            var registration = new clsRegistration();
            try
            {
                // Mono writes a key changed shortly before an earlier test deleted it back a few
                // seconds later (its registry flushes on a timer): PowerManager starts uninstalled.
                Thread.Sleep(5000);
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Wow6432Node\BelreRix\Plugin\enPowerManager", false);
                Assert.False(registration.CheckSolutionInRegistry(3));
                BelreRixServer.Answer<frmMsg_InstallModule>(f => f.strModuleName == "enPowerManager", DialogResult.OK);
                main.mnuPM_Click(pm, EventArgs.Empty);
                Assert.True(BelreRixServer.PumpUntil(() => registration.CheckSolutionInRegistry(3)), "no keys written");
                Assert.Contains("PM", main.m_PluginManager.CheckPlugins().Cast<string>());
                registration.SetSolutionUpgrade();
                Assert.True(main.CheckSolutionInRegistryForCount(3));
                Assert.Equal(0, registration.RegistrationCheck(3));
            }
            finally
            {
                main.SendMessage_Temp("41");
                keys.Dispose();
            }
        }

        /// <summary>
        /// The group's client settings are stored, and the server sends them to the group's
        /// computers.
        /// </summary>
        [Fact]
        public void ClientSettingsAreStoredAndSentToTheGroupsComputers()
        {
            TreeNode group = ConnectClient("PC-009-CST").Parent;
            string before = Convert.ToString(BelreRixConsole.Scalar("SELECT RUN_STARTUP FROM GROUP_GET_CLIENTSETTINGS(@p0)", Convert.ToInt32(group.Tag)));
            main.trePC.SelectedNode = group;
            main.ActiveControl = main.trePC;
            BelreRixServer.Answer<frmClient>(f =>
            {
                var run = (CheckBox)f.Controls.Find("chkRun", true)[0];
                run.Checked = !run.Checked;
                ((Button)f.Controls.Find("btnApply", true)[0]).PerformClick();
                return true;
            }, DialogResult.OK);
            main.mnuclientSettings.PerformClick();
            Assert.NotEqual(before, Convert.ToString(BelreRixConsole.Scalar("SELECT RUN_STARTUP FROM GROUP_GET_CLIENTSETTINGS(@p0)", Convert.ToInt32(group.Tag))));
            Assert.NotNull(client.Expect("CWRE", "CST"));
        }

        /// <summary>
        /// Tools, Advanced Logs: the server's trace settings come with its ALS reply and are
        /// stored again as ticked.
        /// </summary>
        [Fact]
        public void AdvancedLogsShowTheServersTraceSettingsAndStoreThem()
        {
            BelreRixConsole.Execute("UPDATE SETTINGS_TABLE SET EMAIL_TRACE = 1, AP_EMAIL_TRACE = 0, EMAIL_ALERT_TRACE = 1, USER_ACTIVITY_TRACE = 0, TROUBLESHOOT = 1");
            try
            {
                string shown = null;
                BelreRixServer.Answer<frmAdvancedLogs>(f =>
                {
                    if (!f.btnOK.Enabled)
                    {
                        return false;
                    }
                    shown = string.Concat(f.chkTraces.Select(c => c.Checked ? "1" : "0"));
                    f.chkTraces[4].Checked = false;
                    f.chkTraces[1].Checked = true;
                    f.btnOK.PerformClick();
                    return true;
                }, DialogResult.OK);
                main.advancedLogsToolStripMenuItem.PerformClick();
                Assert.Equal("10101", shown);
                Assert.Equal("1 1 1 0 0", BelreRixConsole.Scalar("SELECT EMAIL_TRACE || ' ' || AP_EMAIL_TRACE || ' ' || EMAIL_ALERT_TRACE || ' ' || USER_ACTIVITY_TRACE || ' ' || TROUBLESHOOT FROM SETTINGS_TABLE"));
            }
            finally
            {
                BelreRixConsole.Execute("UPDATE SETTINGS_TABLE SET EMAIL_TRACE = 1, AP_EMAIL_TRACE = 1, EMAIL_ALERT_TRACE = 1, USER_ACTIVITY_TRACE = 1, TROUBLESHOOT = 0");
            }
        }

        /// <summary>
        /// Manage Licensed Computers: a module an unlicensed install has no licence for is given to
        /// no computer; the licence a computer holds is taken away and stored, and the server sends
        /// the clients their licences again.
        /// </summary>
        [Fact]
        public void ManagedComputersKeepToTheLicencesAndFreeOne()
        {
            ConnectClient("PC-009-LCM");
            int id = Convert.ToInt32(BelreRixConsole.Scalar("SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE COMPUTER_NAME = 'PC-009-LCM'"));
            // The computer holds a BrowseControl licence from before.
            BelreRixConsole.Execute("UPDATE OR INSERT INTO COMPUTER_FEATURES (COMPUTER_ID, EAP, EBC, EBR, EPM) VALUES (@p0, '0', '1', '0', '0') MATCHING (COMPUTER_ID)", id);
            var told = new System.Collections.Generic.List<string>();
            string applied = null;
            try
            {
                BelreRixServer.Answer<frmManageComputers>(f =>
                {
                    f.txtSearch.Text = "pc-009-l";
                    ((Button)f.Controls.Find("btnSearch", true)[0]).PerformClick();
                    DataGridViewRow row = f.dgvComputers.Rows.Cast<DataGridViewRow>().Single();
                    applied = row.Cells["BC"].Value + " ";
                    row.Cells["AP"].Value = true;
                    BelreRixTests.AnswerMessage(told.Add);
                    applied += f.Apply() + " ";
                    row.Cells["AP"].Value = false;
                    row.Cells["BC"].Value = false;
                    applied += f.Apply();
                    return true;
                }, DialogResult.OK);
                main.mnuManageComputers.PerformClick();
                Assert.Equal("True False True", applied);
                Assert.StartsWith("AccessPatrol is licensed for 0 computer(s).", Assert.Single(told));
                Assert.Equal("0 0", BelreRixConsole.Scalar("SELECT EAP || ' ' || EBC FROM COMPUTER_FEATURES WHERE COMPUTER_ID = @p0", id));
                Assert.NotNull(client.Expect("CWRE", "LCM"));
            }
            finally
            {
                BelreRixConsole.Execute("DELETE FROM COMPUTER_FEATURES WHERE COMPUTER_ID = @p0", id);
            }
        }

        [Fact]
        public void ClientLogIsAskedForAndShown()
        {
            ConnectClient("PC-009-VCL");
            string shown = null;
            BelreRixServer.Answer<frmViewClientLog>(f => (shown = f.Controls.Find("rtxtClientLog", true)[0].Text).Contains("client log line 009"), DialogResult.OK);
            string[] request = null;
            var clientSide = new Thread(() =>
            {
                request = client.Expect("CWRE", "VCL");
                if (request != null)
                {
                    client.Send("CWRE", "vcl", request[3], "0", "client log line 009");
                }
            });
            clientSide.Start();
            main.mnuViewClientLogs.PerformClick();
            clientSide.Join();
            Assert.NotNull(request);
            Assert.Contains("client log line 009", shown);
        }

        /// <summary>
        /// Tools, View Upload Logs: the request the menu sends for the selected computer reaches
        /// the client, and its log comes back into the window. (The menu itself stays greyed
        /// until BrowseReporter is chosen in a registered install; its two steps are taken here.)
        /// </summary>
        [Fact]
        public void UploadLogIsAskedForAndShown()
        {
            TreeNode node = ConnectClient("PC-009-VUL");
            string shown = null;
            BelreRixServer.Answer<frmViewUploadLog>(f => (shown = f.Controls.Find("rtxtClientLog", true)[0].Text).Contains("upload log line 009"), DialogResult.OK);
            string[] request = null;
            var clientSide = new Thread(() =>
            {
                request = client.Expect("GALTEREN", "VUL");
                // The client answers once the window is up, as a client's reading of its log
                // takes longer than the window's opening.
                if (request != null && SpinWait.SpinUntil(() => Config.g_ViewUploadLog != null && Config.g_ViewUploadLog.Visible, 10000))
                {
                    client.Send("GALTEREN", "vul", request[3], "0", "upload log line 009");
                }
            });
            clientSide.Start();
            socketConsole.Send(Config.g_sktConsole, socketConsole.getViewUploadLogData(node.Tag.ToString(), 1, Config.g_intLineCount));
            Config.g_ViewUploadLog = new frmViewUploadLog();
            Config.g_ViewUploadLog.ShowDialog();
            clientSide.Join();
            Assert.NotNull(request);
            Assert.Contains("upload log line 009", shown);
        }

        /// <summary>
        /// BrowseReporter's Upload Status, opened from its panel in the console: its request
        /// (UST) reaches the connected client, another console hears that the window is open
        /// (UOP), and the client's upload progress (upl, its computer ID and status) shows on the
        /// computer's row.
        /// </summary>
        [Fact]
        public void UploadStatusAsksTheClientAndShowsItsProgress()
        {
            ConnectClient("PC-009-UST");
            string id = Convert.ToString(BelreRixConsole.Scalar("SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE COMPUTER_NAME = 'PC-009-UST'"));
            // The window lists the connected computers that have a reporter row.
            BelreRixConsole.Execute("UPDATE COMPUTER_TABLE SET CONNECTION_STATUS = 0 WHERE COMPUTER_ID <> @p0", Convert.ToInt32(id));
            using (new InstalledPlugIns())
            using (var other = new Peer(8990, console.Crypto))
            {
                other.Send("CWRE", "CON", "CONSOLE-009-UOP", "5.4.200", "");
                // The plug-ins take the slots, as at a start with them installed.
                foreach (Control slot in main.flpMainPanel.Controls)
                    slot.Controls.Clear();
                Assert.True(main.m_PluginManager.LoadPlugins());
                Assert.True(main.m_PluginManager.LoadAddAddinAssemblyInfo("Addins"));
                FlowLayoutPanel br = main.flpMainPanel.Controls.OfType<FlowLayoutPanel>().Last(p => (string)p.Tag == "2");
                string[] request = null;
                string status = null;
                Thread answer = BelreRixServer.Answer<Form>(f => f.Name == "frmUploadStatus" && (status = ((ListView)f.Controls.Find("lvwComputers", true)[0]).Items.Cast<ListViewItem>().Single(i => Convert.ToString(i.Tag) == id).SubItems[1].Text) == "Data upload is completed.", DialogResult.OK);
                var clientSide = new Thread(() =>
                {
                    // The window asks when it is made and again when it loads its rows; the
                    // client reports its progress until the window shows it.
                    request = client.Expect("GALTEREN", "UST");
                    if (request != null && client.Expect("GALTEREN", "UST") != null)
                    {
                        do client.Send("GALTEREN", "upl", id, "Data upload is completed.", "0");
                        while (!answer.Join(1000));
                    }
                });
                clientSide.Start();
                BelreRixPluginTests.Item(br, "mnuUploadStatus").PerformClick();
                clientSide.Join();
                Assert.NotNull(request);
                Assert.Equal("Data upload is completed.", status);
                Assert.NotNull(other.Expect("GALTEREN", "UOP"));
            }
        }

        /// <summary>
        /// BrowseControl's Browser List of a group, stored as its screen stores it and applied
        /// (BRL as VeldeRel builds it), reaches the group's computers with the list.
        /// </summary>
        [Fact]
        public void BrowserListIsSentToTheGroupsComputers()
        {
            int group = Convert.ToInt32(ConnectClient("PC-009-BRL").Parent.Tag);
            try
            {
                BelreRixConsole.Execute("EXECUTE PROCEDURE GROUP_BROWSERLIST_PUT_EXE('Browser009.exe', 'browser 009', @p0)", group);
                main.SendToConsole(VeldeRel.BCDataProcess.getBrowserListData(Convert.ToString(group), "0", 0, ""));
                string[] list = client.Expect("CWBC", "BRL");
                Assert.NotNull(list);
                Assert.Contains("Browser009.exe", list.Skip(6));
            }
            finally
            {
                BelreRixConsole.Execute("DELETE FROM GROUP_BROWSERLIST_TABLE WHERE GROUP_ID = @p0 AND EXE_NAME = 'Browser009.exe'", group);
            }
        }
    }
}

namespace Tests
{
    public class BelreRixCommandLineTests
    {
        /// <summary>
        /// "cwConsole remoteregister 1|0" switches remote registration in the console's key and
        /// says so; any other value is refused; other arguments start the console as usual.
        /// </summary>
        [Fact]
        public void RemoteRegisterSwitchesRemoteRegistration()
        {
            var keys = new CreatedKeys(BelreRixConsole.ConsoleKey, BelreRixConsole.ServerKey);
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(BelreRixConsole.ServerKey))
            {
            }
            registry.setRegistryPath();
            var main = new frmMain();
            try
            {
                // Each answer is a message box titled with the product's name.
                Config.strArguments = new[] { "remoteregister", "1" };
                BelreRixServer.Answer<Form>(f => f.Text == Config.g_cSTRMSGTITLE, DialogResult.OK);
                Assert.True(main.ExecuteCommandLine());
                Assert.Equal("1", registry.strRemoteRegister);

                Config.strArguments = new[] { "remoteregister", "0" };
                BelreRixServer.Answer<Form>(f => f.Text == Config.g_cSTRMSGTITLE, DialogResult.OK);
                Assert.True(main.ExecuteCommandLine());
                Assert.Equal("0", registry.strRemoteRegister);

                Config.strArguments = new[] { "remoteregister", "7" };
                BelreRixServer.Answer<Form>(f => f.Text == Config.g_cSTRMSGTITLE, DialogResult.OK);
                Assert.True(main.ExecuteCommandLine());
                Assert.Equal("0", registry.strRemoteRegister);

                Config.strArguments = new string[0];
                Assert.False(main.ExecuteCommandLine());
            }
            finally
            {
                main.Dispose();
                keys.Dispose();
            }
        }
    }
}

namespace Tests
{
    public class BelreRixLogTests
    {
        private static string Shown(Form form, string message)
        {
            form.Show();
            // As the receive loop hands a server reply on to its module ("\v<module>\v<code>\v...").
            socketConsole.doData(message);
            Control box = form.Controls.Find("rtxtClientLog", true)[0];
            BelreRixServer.PumpUntil(() => box.Text.Length > 0, 10000);
            string text = box.Text;
            form.Close();
            return text;
        }

        /// <summary>
        /// The category and upload logs a computer sends back through the server are shown in
        /// their windows, one line a field or one block of text (field 4 "0"); the client log's
        /// round trip is BelreRixServerTests'.
        /// </summary>
        [Fact]
        public void CategoryAndUploadLogsAreShownAsTheServerSendsThem()
        {
            Config.g_cLOCALCULTURE = Thread.CurrentThread.CurrentCulture;
            socketConsole.getCultureInfo();
            Config.g_ViewCategoryLog = new frmViewCategoryLog();
            string category = Shown(Config.g_ViewCategoryLog, "\vCWBC\vvfl\vCONSOLE\v1\vsite-a.example Blocked\vsite-b.example Allowed\v\v");
            Assert.Contains("site-a.example Blocked\nsite-b.example Allowed", category);
            Config.g_ViewUploadLog = new frmViewUploadLog();
            Assert.Contains("upload log 009", Shown(Config.g_ViewUploadLog, "\vGALTEREN\vvul\vCONSOLE\v0\vupload log 009\v"));
        }
    }
}
