using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using CalnoRa;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Server Manager (013, CWSM.exe): its database upgrade and maintenance jobs, its settings
    /// and its service control, on the database create-db.sh made. The jobs that work on
    /// Application.StartupPath\CWNPFB.CWD see the test runner's folder as the program folder, so
    /// those tests put a copy of the database there and remove it again.
    /// </summary>
    public class CalnoRaTests
    {
        private static readonly string LiveDB = Path.Combine(Programs.BuildDir, "CWNPFB.CWD");

        private static string TempDir()
        {
            string strDir = Path.Combine(Path.GetTempPath(), "cwsm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            return strDir;
        }

        private static clsDBActivity NewActivity()
        {
            registry.setRegistryPath();
            Config.g_frmServerManager = new frmServerManager();
            return new clsDBActivity();
        }

        /// <summary>
        /// The compress job restarts the server and helper services when it ends, as after a
        /// compress on an install: they are stopped again, so that no server of this class holds
        /// the ports the next class's server listens on.
        /// </summary>
        private static void StopServicesTheCompressRestarted()
        {
            EvnoLor.clsServiceControl.Stop("miraLixHelper", TimeSpan.FromSeconds(60));
            HelperServiceFixture.StopServers();
        }

        /// <summary>
        /// A copy of the database made with the program's own backup and restore, for the jobs
        /// that change the file they are given.
        /// </summary>
        private static string RestoredCopy(clsDBActivity objActivity, string strDir)
        {
            Config.g_strFBPath = frmServerManager.FirebirdPath() + @"bin\gbak.exe";
            objActivity.strSourceDBPath = LiveDB;
            objActivity.strDestinationDBPath = Path.Combine(strDir, "CWNPFB.bak");
            Assert.True(objActivity.TakeBackup());
            objActivity.strSourceDBPath = Path.Combine(strDir, "CWNPFB.bak");
            objActivity.strDestinationDBPath = Path.Combine(strDir, "CWNPFB.CWD");
            Assert.True(objActivity.Restorebackup());
            return Path.Combine(strDir, "CWNPFB.CWD");
        }

        /// <summary>
        /// create-db.sh (run before the tests) makes the empty database from the base schema
        /// (version 4.0.0) and starts the Server Manager as an install does (ServerUpgrade = 1),
        /// which runs the upgrade chain and ends; it keeps that run's log. No step may fail on the
        /// way to the program's version.
        /// </summary>
        [Fact]
        public void Upgrade_EmptyDatabaseFromTheScriptReachesTheProgramVersionWithoutAFailedStep()
        {
            string strLogText = File.ReadAllText(Path.Combine(Programs.BuildDir, "Logs", "create-db-upgrade.log"));
            Assert.Contains("Old database upgrade started", strLogText);
            Assert.DoesNotContain("ERR::", strLogText);
            Assert.Equal(FileVersionInfo.GetVersionInfo(Path.Combine(Programs.BuildDir, "CWSM.exe")).ProductVersion, new clsDataProcess().GetCurrentVerion());
            registry.setRegistryPath();
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath))
            {
                Assert.Equal("0", rk.GetValue("ServerUpgrade"));
            }
        }

        /// <summary>
        /// The updater, with no database in the program folder nor in Firebird's aliases file,
        /// stops there and reports no upgrade.
        /// </summary>
        [Fact]
        public void Upgrade_WithoutTheOldDatabaseFileStopsAndReportsNoUpgrade()
        {
            Assert.False(File.Exists(Config.g_stroldDB));
            Assert.False(new frmCWDBupdater().Update(1));
        }

        /// <summary>
        /// The Server Manager started for an install's upgrade (ServerUpgrade = 1) on a database
        /// whose next step fails (5.4.100.0 with the 5.4.200.0 columns already there) does not log
        /// the upgrade as a success.
        /// </summary>
        [Fact]
        public void Upgrade_AFailedStepIsNotLoggedAsASuccess()
        {
            string strLog = Path.Combine(Programs.BuildDir, "Logs", "BRATENO.log");
            int intBefore = File.ReadAllText(strLog).Length;
            registry.setRegistryPath();
            CwDb.Execute("UPDATE SETTINGS_TABLE SET PRESENTVERSION = @p0 WHERE SETTINGS_ID = 1", "5.4.100.0");
            try
            {
                using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath, true))
                {
                    rk.SetValue("ServerUpgrade", "1");
                }
                Programs.Run("CWSM.exe", "", 120000);
                string strRun = File.ReadAllText(strLog).Substring(intBefore);
                Assert.Contains("Old database upgrade started", strRun);
                Assert.Equal("5.4.100.0", new clsDataProcess().GetCurrentVerion());
                Assert.DoesNotContain("Database upgraded successfully", strRun);
            }
            finally
            {
                CwDb.Execute("UPDATE SETTINGS_TABLE SET PRESENTVERSION = @p0 WHERE SETTINGS_ID = 1", "5.4.200.0");
                registry.setRegistryEntry("ServerUpgrade", "0");
            }
        }

        [Fact]
        public void BackupRestoreAndRepair_RunGbakAndGfixFromTheFirebirdFolder()
        {
            string strDir = TempDir();
            try
            {
                clsDBActivity objActivity = NewActivity();
                string strCopy = RestoredCopy(objActivity, strDir);
                Assert.True(new FileInfo(strCopy).Length > 0);

                objActivity.strSourceDBPath = strCopy;
                Assert.True(objActivity.PerformGFix());
                Assert.Equal("Database repaired successfully.", Config.g_lblProgress_Text);
                Assert.EndsWith(@"bin\gbak.exe", Config.g_strFBPath);
            }
            finally
            {
                Directory.Delete(strDir, true);
            }
        }

        [Fact]
        public void Restore_OfAMissingBackupFails()
        {
            clsDBActivity objActivity = NewActivity();
            Config.g_strFBPath = frmServerManager.FirebirdPath() + @"bin\gbak.exe";
            objActivity.strSourceDBPath = Path.Combine(Path.GetTempPath(), "no-such-backup.bak");
            objActivity.strDestinationDBPath = Path.Combine(Path.GetTempPath(), "no-such-restore.CWD");
            Assert.False(objActivity.Restorebackup());
        }

        [Fact]
        public void Compress_RebuildsTheDatabaseInTheProgramFolder()
        {
            string strDir = TempDir();
            string strProgramDB = Path.Combine(Application.StartupPath, "CWNPFB.CWD");
            try
            {
                clsDBActivity objActivity = NewActivity();
                File.Copy(RestoredCopy(objActivity, strDir), strProgramDB, true);
                DateTime dtCopied = DateTime.Now.AddHours(-1);
                File.SetLastWriteTime(strProgramDB, dtCopied);

                Assert.Equal(1, objActivity.CompressDatabase());
                // gbak backed the file up and restored it over itself.
                Assert.True(File.GetLastWriteTime(strProgramDB) > dtCopied.AddMinutes(30));
                Assert.False(File.Exists(Path.Combine(Application.StartupPath, "CWNPFB.bak")));
                // The compressed file is a sound database again.
                objActivity.strSourceDBPath = strProgramDB;
                Assert.True(objActivity.PerformGFix());
            }
            finally
            {
                StopServicesTheCompressRestarted();
                File.Delete(strProgramDB);
                Directory.Delete(strDir, true);
            }
        }

        /// <summary>
        /// A database file gbak cannot back up is left as it was, and the job reports the failure.
        /// </summary>
        [Fact]
        public void Compress_OfAFileGbakCannotBackUpFails()
        {
            string strProgramDB = Path.Combine(Application.StartupPath, "CWNPFB.CWD");
            try
            {
                clsDBActivity objActivity = NewActivity();
                Config.g_strFBPath = frmServerManager.FirebirdPath() + @"bin\gbak.exe";
                File.WriteAllText(strProgramDB, "not a database");

                Assert.Equal(-1, objActivity.CompressDatabase());
                Assert.Equal("not a database", File.ReadAllText(strProgramDB));
            }
            finally
            {
                StopServicesTheCompressRestarted();
                File.Delete(strProgramDB);
                File.Delete(Path.Combine(Application.StartupPath, "CWNPFB.bak"));
            }
        }

        [Fact]
        public void Location_CopyIntoPlaceAndBackupToFolder()
        {
            string strDir = TempDir();
            string strPlaced = Path.Combine(Application.StartupPath, "CWNPFB_COPY.CWD");
            try
            {
                clsDBActivity objActivity = NewActivity();
                Assert.Equal(Application.StartupPath + "\\CWNPFB.CWD", objActivity.GetDBPath());

                objActivity.strSourceDBPath = LiveDB;
                objActivity.strDestinationDBPath = Path.Combine(strDir, "backups");
                objActivity.newFileName = "CWNPFB_COPY.CWD";
                Assert.True(objActivity.CopyBackUpDBFileToDestinationPath());
                string strBackup = Path.Combine(strDir, "backups", "CWNPFB_COPY.CWD");
                Assert.Equal(new FileInfo(LiveDB).Length, new FileInfo(strBackup).Length);

                objActivity.strSourceDBPath = strBackup;
                Assert.True(objActivity.CopyBackUpDBFileToActiveDirectory());
                Assert.True(File.Exists(strPlaced));
            }
            finally
            {
                File.Delete(strPlaced);
                Directory.Delete(strDir, true);
            }
        }

        /// <summary>The Server page's Save settings stores the name and port in the console's key.</summary>
        [Fact]
        public void ServerSettings_SaveStoresTheServerAndPortInTheConsoleKey()
        {
            registry.setRegistryPath();
            registry.setRegistryEntry("ServerUpgrade", "0");
            string strServer, strPort;
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath))
            {
                strServer = Convert.ToString(rk.GetValue("Server"));
                strPort = Convert.ToString(rk.GetValue("Port"));
            }
            frmServerManager objForm = new frmServerManager();
            Func<string, Control> field = name => (Control)typeof(frmServerManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objForm);
            objForm.Show();
            try
            {
                ((TabControl)field("tabJobs")).SelectedTab = (TabPage)field("tabServer");
                field("txtServer").Text = "cwserver009";
                field("txtPort").Text = "8995";
                ((Button)field("btnSaveSettings")).PerformClick();
                Assert.Equal("Server settings saved.", field("lblProgress").Text);
                using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath))
                {
                    Assert.Equal("8995", rk.GetValue("Port"));
                    Assert.Equal("cwserver009", rk.GetValue("Server"));
                }
            }
            finally
            {
                objForm.Close();
                registry.setRegistryEntry("Server", strServer);
                registry.setRegistryEntry("Port", strPort);
            }
        }

        /// <summary>The SQL Server page's Create with no SQL Server stores the selection, then fails.</summary>
        [Fact]
        public void CreateSQLServerDatabase_WithNoSQLServerFails()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\BelreRix\miraLix", true) ?? Registry.LocalMachine.CreateSubKey(@"SOFTWARE\BelreRix\miraLix");
            registry.setRegistryPath();
            frmServerManager objForm = new frmServerManager();
            Func<string, Control> field = name => (Control)typeof(frmServerManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objForm);
            objForm.Show();
            try
            {
                ((TabControl)field("tabJobs")).SelectedTab = (TabPage)field("tabSQL");
                field("cmbSQLInstances").Text = "localhost";
                ((CheckBox)field("chkSQLAuthentication")).Checked = true;
                field("txtSQLLogin").Text = "sa";
                ((Button)field("btnCreateSQLDB")).PerformClick();
                Assert.StartsWith("Failed: ", field("lblProgress").Text);
                Assert.Equal("1 1 CWNPSQL 2", string.Join(" ", new[] { "DBType", "SQLAuthentication", "SQLDBName", "SQLDBCreated" }.Select(n => key.GetValue(n))));
            }
            finally
            {
                objForm.Close();
                // No screen takes the install back to Firebird: DBType 0 does.
                key.SetValue("DBType", "0");
            }
        }

        [Fact]
        public void ServiceControl_RestartsFirebirdThroughItsStandInStart()
        {
            string strLock = Path.Combine(Path.GetTempPath(), "FirebirdServerDefaultInstance.lock");
            string strBefore = File.ReadAllText(strLock).Trim();
            frmServerManager objForm = new frmServerManager();

            objForm.RestartFireBird(false);
            // The restart cut the pooled connections of this process; later tests open new ones.
            FirebirdSql.Data.FirebirdClient.FbConnection.ClearAllPools();

            Assert.NotEqual(strBefore, File.ReadAllText(strLock).Trim());
            Assert.NotEqual("", new clsDataProcess().GetCurrentVerion());
        }

        /// <summary>
        /// -invokeCWSM n, as Program.Main runs it: one instance parses the arguments, a fresh one
        /// is shown, on page n.
        /// </summary>
        [Fact]
        public void InvokeCWSM_OpensTheShownWindowOnThePageAsked()
        {
            Config.strArguments = new[] { "-invokeCWSM", "3" };
            try
            {
                registry.setRegistryPath();
                Config.g_frmServerManager = new frmServerManager();
                Assert.False(Config.g_frmServerManager.ExecuteCommandLine());
                using (frmServerManager objShown = new frmServerManager())
                {
                    objShown.Show();
                    Assert.Equal(3, objShown.Controls.OfType<TabControl>().Single().SelectedIndex);
                }
            }
            finally
            {
                Config.strArguments = null;
            }
        }

        [Fact]
        public void ServiceControl_StopsAndRestartsTheServerAndHelperServicesStartedTheReadmeWay()
        {
            Process server = Programs.StartService("miraLix", "miraLix.exe");
            Programs.Until(() => server.HasExited || QuavaTiaServer.PortOpen(8990));
            // The helper service started the README way, hosting the web service on port 80.
            using (new HelperServiceFixture())
            {
                frmServerManager objForm = new frmServerManager();
                Assert.True(QuavaTiaServer.PortOpen(8990));
                Assert.True(QuavaTiaServer.PortOpen(80));

                Assert.True(objForm.StopcwHelperService());
                Assert.False(QuavaTiaServer.PortOpen(80));
                Assert.True(objForm.StopMiraLix());
                Assert.True(server.HasExited);
                Assert.DoesNotContain(new[] { 8990, 8991, 8992 }, QuavaTiaServer.PortOpen);

                Assert.True(objForm.RestartServer());
                // The server's listeners start on threads of their own.
                Assert.True(Programs.Until(() => new[] { 8990, 8991, 80 }.All(QuavaTiaServer.PortOpen)));
            }
        }

        [Fact]
        public void ServiceControl_StopOfAServiceNotInstalledFailsAndSaysSo()
        {
            const string strKey = @"SYSTEM\CurrentControlSet\Services\miraLix";
            string strImagePath;
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(strKey, true))
            {
                strImagePath = Convert.ToString(rk.GetValue("ImagePath"));
                rk.DeleteValue("ImagePath");
            }
            try
            {
                Assert.False(new frmServerManager().StopMiraLix());
                Assert.Contains("miraLix was not found", Config.g_lblProgress_Text);
            }
            finally
            {
                using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(strKey, true))
                {
                    rk.SetValue("ImagePath", strImagePath);
                }
            }
        }

        /// <summary>
        /// The upgraded PCUSER_GET_COMPUTERUSERID_BR finds the link of a computer and a user whose
        /// ids lie above 32767.
        /// </summary>
        [Fact]
        public void Upgrade_ComputerUserLookupTakesIdsAbove32767()
        {
            CwDb.Execute("DELETE FROM COMPUTER_USER_TABLE WHERE COMPUTER_ID = 40000 AND USER_ID = 40001");
            CwDb.Execute("INSERT INTO COMPUTER_USER_TABLE (COMPUTER_USER_ID, COMPUTER_ID, USER_ID, LOGIN_STATUS) VALUES (@p0, 40000, 40001, 0)", 940001);
            try
            {
                object objLink = CwDb.Scalar("SELECT COMPUTER_USER_ID FROM COMPUTER_USER_TABLE WHERE COMPUTER_ID = 40000 AND USER_ID = 40001");
                Assert.Equal(objLink, CwDb.Scalar("SELECT COMPUTER_USER_ID FROM PCUSER_GET_COMPUTERUSERID_BR(@p0, @p1, 0)", 40000, 40001));
            }
            finally
            {
                CwDb.Execute("DELETE FROM COMPUTER_USER_TABLE WHERE COMPUTER_ID = 40000 AND USER_ID = 40001");
            }
        }

        /// <summary>
        /// The upgraded VERIFY_EMAILSCHEDULER counts a schedule that has no address at all.
        /// </summary>
        [Fact]
        public void Upgrade_EmailScheduleCheckCountsAScheduleWithoutAddress()
        {
            int iBefore = Convert.ToInt32(CwDb.Scalar("SELECT RETVAL FROM VERIFY_EMAILSCHEDULER"));
            CwDb.Execute("INSERT INTO EMAIL_SCHEDULER_TABLE (EMAIL_SCH_ID, PROFILE_ID, EMAIL_ADDRESSES) VALUES (940002, 0, NULL)");
            try
            {
                Assert.Equal(iBefore + 1, Convert.ToInt32(CwDb.Scalar("SELECT RETVAL FROM VERIFY_EMAILSCHEDULER")));
            }
            finally
            {
                CwDb.Execute("DELETE FROM EMAIL_SCHEDULER_TABLE WHERE EMAIL_SCH_ID = 940002");
            }
        }

        /// <summary>
        /// The upgraded EMAIL_GET_SETTINGS_AP reads back an SMTP server, an authentication user
        /// and password as long as EMAIL_SET_SETTINGS_AP and the table take them.
        /// </summary>
        [Fact]
        public void Upgrade_EmailSettingsReadBackLongServerUserAndPassword()
        {
            const string columns = "SMTP_SERVER || '|' || AUTH_USERNAME || '|' || AUTH_PWD";
            object[] before = { CwDb.Scalar("SELECT SMTP_SERVER FROM EMAIL_SETTINGS_TABLE_AP WHERE SETTINGS_ID = 1"), CwDb.Scalar("SELECT AUTH_USERNAME FROM EMAIL_SETTINGS_TABLE_AP WHERE SETTINGS_ID = 1"), CwDb.Scalar("SELECT AUTH_PWD FROM EMAIL_SETTINGS_TABLE_AP WHERE SETTINGS_ID = 1") };
            const string update = "UPDATE EMAIL_SETTINGS_TABLE_AP SET SMTP_SERVER = @p0, AUTH_USERNAME = @p1, AUTH_PWD = @p2 WHERE SETTINGS_ID = 1";
            string[] saved = { "smtp." + new string('s', 245), "user" + new string('u', 96), "pass" + new string('p', 96) };
            try
            {
                Assert.Equal(1, CwDb.Execute(update, saved));
                Assert.Equal(string.Join("|", saved), CwDb.Scalar("SELECT " + columns + " FROM EMAIL_GET_SETTINGS_AP"));
            }
            finally
            {
                CwDb.Execute(update, before);
            }
        }

        /// <summary>
        /// The upgraded EMAIL_GET_SETTINGS_BR reads back an SMTP server and an authentication
        /// user as long as EMAIL_SET_SETTINGS_BR and the table take them.
        /// </summary>
        [Fact]
        public void Upgrade_BrowseReporterEmailSettingsReadBackLongServerAndUser()
        {
            object[] before = { CwDb.Scalar("SELECT SMTP_SERVER FROM EMAIL_SETTINGS_TABLE WHERE SETTINGS_ID = 1"), CwDb.Scalar("SELECT AUTH_USERNAME FROM EMAIL_SETTINGS_TABLE WHERE SETTINGS_ID = 1") };
            const string update = "UPDATE EMAIL_SETTINGS_TABLE SET SMTP_SERVER = @p0, AUTH_USERNAME = @p1 WHERE SETTINGS_ID = 1";
            string[] saved = { "smtp." + new string('s', 250), "user" + new string('u', 96) };
            try
            {
                Assert.Equal(1, CwDb.Execute(update, saved));
                Assert.Equal(string.Join("|", saved), CwDb.Scalar("SELECT SMTP_SERVER || '|' || AUTH_USERNAME FROM EMAIL_GET_SETTINGS_BR"));
            }
            finally
            {
                CwDb.Execute(update, before);
            }
        }

        /// <summary>
        /// The upgraded PCUSER_GROUP_GET_ID_AP (AccessPatrol's report options, user mode) lists
        /// the computers of a user group's users only for users with the AccessPatrol feature
        /// under the terminal-server licence, which it also takes while no registration row gives
        /// a mode. The group id is a SMALLINT parameter, hence 9430.
        /// </summary>
        [Fact]
        public void Upgrade_UserGroupComputersUnderTheTerminalLicenceNeedTheUsersAccessPatrolFeature()
        {
            string[] cleanup =
            {
                "DELETE FROM COMPUTER_USER_TABLE WHERE COMPUTER_USER_ID = 940013",
                "DELETE FROM COMPUTER_FEATURES WHERE COMPUTER_ID = 940012",
                "DELETE FROM USER_FEATURES WHERE USER_ID = 940011",
                "DELETE FROM COMPUTER_TABLE WHERE COMPUTER_ID = 940012",
                "DELETE FROM USER_TABLE WHERE USER_ID = 940011",
                "DELETE FROM GROUP_TABLE WHERE GROUP_ID = 9430",
                "DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = 9430",
                "DELETE FROM INTERNET_TABLE WHERE OBJECT_ID = 9430 AND OBJECT_TYPE = 0 OR OBJECT_ID = 940012 AND OBJECT_TYPE = 1 OR OBJECT_ID = 940011 AND OBJECT_TYPE = 2",
            };
            Array.ForEach(cleanup, sql => CwDb.Execute(sql));
            CwDb.Execute("INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, GROUP_TYPE, PARENT_ID) VALUES (9430, 'AP users 9430', 1, 2)");
            CwDb.Execute("INSERT INTO USER_TABLE (USER_ID, USER_NAME, GROUP_ID) VALUES (940011, 'apuser940011', 9430)");
            CwDb.Execute("INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS, GROUP_ID) VALUES (940012, 'AP-PC-940012', 0, 1)");
            CwDb.Execute("INSERT INTO COMPUTER_USER_TABLE (COMPUTER_USER_ID, COMPUTER_ID, USER_ID, LOGIN_STATUS) VALUES (940013, 940012, 940011, 0)");
            CwDb.Execute("INSERT INTO COMPUTER_FEATURES (COMPUTER_ID, EAP) VALUES (940012, '1')");
            CwDb.Execute("INSERT INTO USER_FEATURES (USER_ID, EAP) VALUES (940011, '0')");
            try
            {
                Func<int> computers = () => Convert.ToInt32(CwDb.Scalar("SELECT COUNT(*) FROM PCUSER_GROUP_GET_ID_AP(9430, 1)"));
                Assert.Equal(0, computers());
                CwDb.Execute("UPDATE USER_FEATURES SET EAP = '1' WHERE USER_ID = 940011");
                Assert.Equal(1, computers());
            }
            finally
            {
                Array.ForEach(cleanup, sql => CwDb.Execute(sql));
            }
        }

        /// <summary>
        /// A site visited on a PC of a group whose parent group holds two PCs: the upgraded
        /// domain report (users without data omitted or kept) and the PC specific-URL report of a
        /// profile that lists the site name the parent group, and the specific-URL reports of a
        /// profile that lists no URL report nothing.
        /// </summary>
        [Fact]
        public void Upgrade_UrlReportsOfAVisitedSite()
        {
            string[] cleanup = { "DELETE FROM REPORT_PROFILE_TABLE WHERE PROFILE_ID = 940617", "DELETE FROM URL_LOG_TABLE WHERE COMPUTER_USER_ID BETWEEN 940613 AND 940615", "DELETE FROM COMPUTER_USER_TABLE WHERE COMPUTER_USER_ID BETWEEN 940613 AND 940615", "DELETE FROM COMPUTER_FEATURES WHERE COMPUTER_ID BETWEEN 940613 AND 940615", "DELETE FROM COMPUTER_TABLE WHERE COMPUTER_ID BETWEEN 940613 AND 940615", "DELETE FROM USER_TABLE WHERE USER_ID = 940610", "DELETE FROM GROUP_TABLE WHERE GROUP_ID IN (940611, 940612)", "DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID IN (940611, 940612)", "DELETE FROM INTERNET_TABLE WHERE OBJECT_ID BETWEEN 940610 AND 940615" };
            try
            {
                foreach (string sql in new[]
                {
                    "INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, PARENT_ID, GROUP_TYPE) VALUES (940611, 'Parent 940611', 1, 0)",
                    "INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, PARENT_ID, GROUP_TYPE) VALUES (940612, 'Child 940612', 940611, 0)",
                    "INSERT INTO USER_TABLE (USER_ID, USER_NAME, GROUP_ID) VALUES (940610, 'user-940610', 2)",
                    "INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS, GROUP_ID) VALUES (940613, 'PC-940613', 1, 940611)",
                    "INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS, GROUP_ID) VALUES (940614, 'PC-940614', 1, 940611)",
                    "INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS, GROUP_ID) VALUES (940615, 'PC-940615', 1, 940612)",
                    "INSERT INTO COMPUTER_FEATURES (COMPUTER_ID, EBR) SELECT COMPUTER_ID, 1 FROM COMPUTER_TABLE WHERE COMPUTER_ID BETWEEN 940613 AND 940615",
                    "INSERT INTO COMPUTER_USER_TABLE (COMPUTER_USER_ID, COMPUTER_ID, USER_ID) SELECT COMPUTER_ID, COMPUTER_ID, 940610 FROM COMPUTER_TABLE WHERE COMPUTER_ID BETWEEN 940613 AND 940615",
                    "INSERT INTO URL_LOG_TABLE (COMPUTER_USER_ID, DOMAIN_URL, URL, VISITED_TIME, SESSION_PERIOD) VALUES (940615, 'example.org', 'http://example.org/', CURRENT_TIMESTAMP, 5)",
                    "INSERT INTO REPORT_PROFILE_TABLE (PROFILE_ID, PROFILE_NAME) VALUES (940617, 'Profile 940617')",
                    "INSERT INTO PROFILE_URL_TABLE (PROFILE_ID, URL) VALUES (940617, 'example.org')",
                })
                {
                    CwDb.Execute(sql);
                }
                const string domains = "SELECT LIST(GROUPPARENT) FROM DOMAIN_VISITED_GET_PCMODE_BR(@p0, @p1, '', 6, 'ASC', '', '', '', '', '', '', '', 0, 0, 0, @p2) WHERE URL = 'example.org'";
                Assert.Equal("Parent 940611", CwDb.Scalar(domains, " AND GV.COMPUTER_ID = 940615", "", 1));
                Assert.Equal("Parent 940611", CwDb.Scalar(domains, " WHERE GV.COMPUTER_ID = 940615", " WHERE GV.COMPUTER_ID = 940615", 0));
                foreach (string report in new[] { "SPECIFIC_URLS_GET_PC_BR", "SPECIFIC_URLS_GET_USER_BR" })
                    Assert.Equal(0, Convert.ToInt32(CwDb.Scalar("SELECT COUNT(*) FROM " + report + "(' AND GV.COMPUTER_ID = 940615', 6, 'ASC', '', '', '', '', '', '', '', 0, 0, 0, 940616)")));
                Assert.Equal("Parent 940611", CwDb.Scalar("SELECT LIST(GROUPPARENT) FROM SPECIFIC_URLS_GET_PC_BR(' AND GV.COMPUTER_ID = 940615', 6, 'ASC', '', '', '', '', '', '', '', 0, 0, 0, 940617)"));
            }
            finally
            {
                foreach (string sql in cleanup)
                    CwDb.Execute(sql);
            }
        }

        /// <summary>
        /// A PC of a child group with a short and an idle bandwidth session today: the upgraded PC
        /// bandwidth reports that keep users without data, with idle URLs hidden, count the short
        /// session alone, and the total report names the parent group.
        /// </summary>
        [Fact]
        public void Upgrade_BandwidthReportsKeepingUsersWithoutDataLeaveOutIdleSessions()
        {
            string[] cleanup = { "DELETE FROM BW_LOG_TABLE WHERE COMPUTER_USER_ID = 940623", "DELETE FROM COMPUTER_USER_TABLE WHERE COMPUTER_USER_ID = 940623", "DELETE FROM COMPUTER_FEATURES WHERE COMPUTER_ID = 940623", "DELETE FROM COMPUTER_TABLE WHERE COMPUTER_ID = 940623", "DELETE FROM USER_TABLE WHERE USER_ID = 940620", "DELETE FROM GROUP_TABLE WHERE GROUP_ID IN (940621, 940622)", "DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID IN (940621, 940622)", "DELETE FROM INTERNET_TABLE WHERE OBJECT_ID BETWEEN 940620 AND 940623" };
            try
            {
                foreach (string sql in new[]
                {
                    "INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, PARENT_ID, GROUP_TYPE) VALUES (940621, 'Parent 940621', 1, 0)",
                    "INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, PARENT_ID, GROUP_TYPE) VALUES (940622, 'Child 940622', 940621, 0)",
                    "INSERT INTO USER_TABLE (USER_ID, USER_NAME, GROUP_ID) VALUES (940620, 'user-940620', 2)",
                    "INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS, GROUP_ID) VALUES (940623, 'PC-940623', 1, 940622)",
                    "INSERT INTO COMPUTER_FEATURES (COMPUTER_ID, EBR) VALUES (940623, 1)",
                    "INSERT INTO COMPUTER_USER_TABLE (COMPUTER_USER_ID, COMPUTER_ID, USER_ID) VALUES (940623, 940623, 940620)",
                    "INSERT INTO BW_LOG_TABLE (COMPUTER_USER_ID, URL, DOMAIN_URL, VISITED_TIME, LAST_UPDATED, SENT_BYTES, RECEIVED_BYTES, CATEGORY_IDS) VALUES (940623, 'example.org', 'example.org', CURRENT_DATE + TIME '10:00', CURRENT_DATE + TIME '10:01', 100, 1000, '68')",
                    "INSERT INTO BW_LOG_TABLE (COMPUTER_USER_ID, URL, DOMAIN_URL, VISITED_TIME, LAST_UPDATED, SENT_BYTES, RECEIVED_BYTES, CATEGORY_IDS) VALUES (940623, 'idle.example.org', 'idle.example.org', CURRENT_DATE + TIME '10:05', CURRENT_DATE + TIME '11:05', 7000, 9000, '68')",
                })
                {
                    CwDb.Execute(sql);
                }
                // As BrowseReporter sends them when users without data are kept: the selection OR
                // the date range, the selection, the date range; idle time on, idle URLs hidden.
                object[] selection = { " WHERE GV.COMPUTER_USER_ID IN (940623) OR CAST(VISITED_TIME AS DATE) = CURRENT_DATE", " WHERE GV.COMPUTER_USER_ID IN (940623)", " AND CAST(VISITED_TIME AS DATE) = CURRENT_DATE" };
                const string options = "@p0, @p1, @p2, 3, 'ASC', '', '', '', '', '', '', '', 1, 0, 600";
                Assert.Equal(100L, Convert.ToInt64(CwDb.Scalar("SELECT SUM(SENT_BYTES) FROM BANDWIDTH_SUM_GET_PC_BR(" + options + ", 0)", selection)));
                Assert.Equal(100L, Convert.ToInt64(CwDb.Scalar("SELECT SUM(SENT_BYTES) FROM BANDWIDTH_GET_PC_BR(" + options + ", 0)", selection)));
                Assert.Equal("Parent 940621|100", CwDb.Scalar("SELECT LIST(GROUPPARENT || '|' || SENT_BYTES) FROM BANDWIDTH_TOT_SUM_GET_PC_BR(" + options + ")", selection));
            }
            finally
            {
                foreach (string sql in cleanup)
                    CwDb.Execute(sql);
            }
        }

        /// <summary>
        /// An operator assigned both a PC's group and its user's group: the upgraded top ten
        /// domains by hits and by time count a visit on that PC once.
        /// </summary>
        [Fact]
        public void Upgrade_TopTenDomainsOfAnOperatorCountEachVisitOnce()
        {
            string[] cleanup = { "DELETE FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID = 940634", "DELETE FROM URL_LOG_TABLE WHERE COMPUTER_USER_ID = 940633", "DELETE FROM COMPUTER_USER_TABLE WHERE COMPUTER_USER_ID = 940633", "DELETE FROM COMPUTER_FEATURES WHERE COMPUTER_ID = 940633", "DELETE FROM COMPUTER_TABLE WHERE COMPUTER_ID = 940633", "DELETE FROM USER_TABLE WHERE USER_ID = 940630", "DELETE FROM GROUP_TABLE WHERE GROUP_ID IN (940631, 940632)", "DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID IN (940631, 940632)", "DELETE FROM INTERNET_TABLE WHERE OBJECT_ID BETWEEN 940630 AND 940633" };
            try
            {
                foreach (string sql in new[]
                {
                    "INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, PARENT_ID, GROUP_TYPE) VALUES (940631, 'PCs 940631', 1, 0)",
                    "INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, PARENT_ID, GROUP_TYPE) VALUES (940632, 'Users 940632', 2, 1)",
                    "INSERT INTO USER_TABLE (USER_ID, USER_NAME, GROUP_ID) VALUES (940630, 'user-940630', 940632)",
                    "INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS, GROUP_ID) VALUES (940633, 'PC-940633', 1, 940631)",
                    "INSERT INTO COMPUTER_FEATURES (COMPUTER_ID, EBR) VALUES (940633, 1)",
                    "INSERT INTO COMPUTER_USER_TABLE (COMPUTER_USER_ID, COMPUTER_ID, USER_ID) VALUES (940633, 940633, 940630)",
                    "INSERT INTO URL_LOG_TABLE (COMPUTER_USER_ID, URL, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, ACTIVE_PERIOD) VALUES (940633, 'top.example.org', 'top.example.org', CURRENT_TIMESTAMP, 120, 120)",
                    "INSERT INTO OPERATOR_GROUP_TABLE (OPERATOR_ID, GROUP_ID) VALUES (940634, 940631)",
                    "INSERT INTO OPERATOR_GROUP_TABLE (OPERATOR_ID, GROUP_ID) VALUES (940634, 940632)",
                })
                {
                    CwDb.Execute(sql);
                }
                const string today = "(' AND CAST(VISITED_TIME AS DATE) = CURRENT_DATE', '', '', '', '', '', '', '', 0, 0, 0, 940634, 1)";
                Assert.Equal("top.example.org|1", CwDb.Scalar("SELECT LIST(DOMAINURL || '|' || FREQUENCY) FROM TOPTEN_DOMAINSBYHIT_GET_BR" + today));
                Assert.Equal("top.example.org|2", CwDb.Scalar("SELECT LIST(DOMAINURL || '|' || SESSIONPERIOD) FROM TOPTEN_DOMAINSBYTIME_GET_BR" + today));
            }
            finally
            {
                foreach (string sql in cleanup)
                    CwDb.Execute(sql);
            }
        }

        /// <summary>
        /// A social-network visit on one of two PCs of a group: the upgraded social-domain reports
        /// by PC (users without data kept) and by user (users without data omitted) sum the
        /// visit's session and active time once, not once for each PC in the view.
        /// </summary>
        [Fact]
        public void Upgrade_SocialDomainReportsSumAVisitOnce()
        {
            string[] cleanup = { "DELETE FROM URL_LOG_TABLE WHERE COMPUTER_USER_ID = 940683", "DELETE FROM COMPUTER_USER_TABLE WHERE COMPUTER_USER_ID IN (940683, 940684)", "DELETE FROM COMPUTER_FEATURES WHERE COMPUTER_ID IN (940683, 940684)", "DELETE FROM COMPUTER_TABLE WHERE COMPUTER_ID IN (940683, 940684)", "DELETE FROM USER_TABLE WHERE USER_ID = 940680", "DELETE FROM GROUP_TABLE WHERE GROUP_ID IN (940681, 940682)", "DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID IN (940681, 940682)", "DELETE FROM INTERNET_TABLE WHERE OBJECT_ID BETWEEN 940680 AND 940684" };
            try
            {
                foreach (string sql in new[]
                {
                    "INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, PARENT_ID, GROUP_TYPE) VALUES (940681, 'PCs 940681', 1, 0)",
                    "INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, PARENT_ID, GROUP_TYPE) VALUES (940682, 'Users 940682', 2, 1)",
                    "INSERT INTO USER_TABLE (USER_ID, USER_NAME, GROUP_ID) VALUES (940680, 'user-940680', 940682)",
                    "INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS, GROUP_ID) VALUES (940683, 'PC-940683', 1, 940681)",
                    "INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS, GROUP_ID) VALUES (940684, 'PC-940684', 1, 940681)",
                    "INSERT INTO COMPUTER_FEATURES (COMPUTER_ID, EBR) SELECT COMPUTER_ID, 1 FROM COMPUTER_TABLE WHERE COMPUTER_ID IN (940683, 940684)",
                    "INSERT INTO COMPUTER_USER_TABLE (COMPUTER_USER_ID, COMPUTER_ID, USER_ID) SELECT COMPUTER_ID, COMPUTER_ID, 940680 FROM COMPUTER_TABLE WHERE COMPUTER_ID IN (940683, 940684)",
                    "INSERT INTO URL_LOG_TABLE (COMPUTER_USER_ID, URL, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, ACTIVE_PERIOD, CATEGORY_IDS) VALUES (940683, 'http://social.example.org/', 'social.example.org', CURRENT_TIMESTAMP, 120, 60, '68')",
                })
                {
                    CwDb.Execute(sql);
                }
                const string options = "'', '', 1, 'ASC', '', '', '', '', '', '', '', 0, 0, 0";
                Assert.Equal("120|60", CwDb.Scalar("SELECT LIST(SESSIONPERIOD || '|' || ACTIVETIME) FROM SP_SOCIAL_DOMAIN_PCMODE_BR(' AND GV.COMPUTER_ID = 940683', " + options + ", 0) WHERE DOMAINURL = 'social.example.org'"));
                Assert.Equal("120|60", CwDb.Scalar("SELECT LIST(SESSIONPERIOD || '|' || ACTIVETIME) FROM SP_SOCIAL_DOMAIN_USERMODE_BR(' AND GV.USER_ID = 940680', " + options + ", 1) WHERE DOMAINURL = 'social.example.org'"));
            }
            finally
            {
                foreach (string sql in cleanup)
                    CwDb.Execute(sql);
            }
        }

        /// <summary>
        /// A categorised visit of a user in a group under the root user group: the upgraded
        /// category URL report by user names the root group as the parent group.
        /// </summary>
        [Fact]
        public void Upgrade_CategoryUrlReportNamesTheParentGroup()
        {
            string[] cleanup = { "DELETE FROM URL_LOG_TABLE WHERE COMPUTER_USER_ID = 940693", "DELETE FROM COMPUTER_USER_TABLE WHERE COMPUTER_USER_ID = 940693", "DELETE FROM COMPUTER_FEATURES WHERE COMPUTER_ID = 940692", "DELETE FROM COMPUTER_TABLE WHERE COMPUTER_ID = 940692", "DELETE FROM USER_TABLE WHERE USER_ID = 940690", "DELETE FROM GROUP_TABLE WHERE GROUP_ID = 940691", "DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = 940691", "DELETE FROM INTERNET_TABLE WHERE OBJECT_ID BETWEEN 940690 AND 940692" };
            try
            {
                foreach (string sql in new[]
                {
                    "INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, PARENT_ID, GROUP_TYPE) VALUES (940691, 'Users 940691', 2, 1)",
                    "INSERT INTO USER_TABLE (USER_ID, USER_NAME, GROUP_ID) VALUES (940690, 'user-940690', 940691)",
                    "INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS, GROUP_ID) VALUES (940692, 'PC-940692', 1, 1)",
                    "INSERT INTO COMPUTER_FEATURES (COMPUTER_ID, EBR) VALUES (940692, 1)",
                    "INSERT INTO COMPUTER_USER_TABLE (COMPUTER_USER_ID, COMPUTER_ID, USER_ID) VALUES (940693, 940692, 940690)",
                    "INSERT INTO URL_LOG_TABLE (COMPUTER_USER_ID, URL, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, ACTIVE_PERIOD, CATEGORY_IDS) VALUES (940693, 'http://category.example.org/', 'category.example.org', CURRENT_TIMESTAMP, 120, 60, '68')",
                })
                {
                    CwDb.Execute(sql);
                }
                Assert.Equal("Users", CwDb.Scalar("SELECT LIST(GROUPPARENT) FROM CATEGORY_URL_USER_BR(' AND GV.USER_ID = 940690', '', '', 5, 'ASC', '', '', '', '', '', '', '', 0, 0, 0, 1, '')"));
            }
            finally
            {
                foreach (string sql in cleanup)
                    CwDb.Execute(sql);
            }
        }

        /// <summary>
        /// The upgraded AccessPatrol user lists (USERS_GET_ALL_AP, USERS_GET_ALL for solution 0)
        /// list the user of a user group who works on an AccessPatrol PC, with the group's name.
        /// </summary>
        [Fact]
        public void Upgrade_AccessPatrolUserListsListTheUsersOfAGroup()
        {
            string[] cleanup = { "DELETE FROM COMPUTER_USER_TABLE WHERE COMPUTER_USER_ID = 940604", "DELETE FROM COMPUTER_FEATURES WHERE COMPUTER_ID = 940603", "DELETE FROM USER_FEATURES WHERE USER_ID = 940602", "DELETE FROM COMPUTER_TABLE WHERE COMPUTER_ID = 940603", "DELETE FROM USER_TABLE WHERE USER_ID = 940602", "DELETE FROM GROUP_TABLE WHERE GROUP_ID = 940601" };
            try
            {
                foreach (string sql in new[]
                {
                    "INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, PARENT_ID, GROUP_TYPE) VALUES (940601, 'Users 940601', 2, 1)",
                    "INSERT INTO USER_TABLE (USER_ID, USER_NAME, GROUP_ID) VALUES (940602, 'user-940602', 940601)",
                    "INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS, GROUP_ID) VALUES (940603, 'PC-940603', 1, 1)",
                    "INSERT INTO USER_FEATURES (USER_ID, EAP) VALUES (940602, 1)",
                    "INSERT INTO COMPUTER_FEATURES (COMPUTER_ID, EAP) VALUES (940603, 1)",
                    "INSERT INTO COMPUTER_USER_TABLE (COMPUTER_USER_ID, COMPUTER_ID, USER_ID) VALUES (940604, 940603, 940602)",
                })
                {
                    CwDb.Execute(sql);
                }
                foreach (string list in new[] { "USERS_GET_ALL_AP", "USERS_GET_ALL" })
                    Assert.Equal("user-940602|Users 940601", CwDb.Scalar("SELECT LIST(TRIM(USER_NAME) || '|' || TRIM(GROUPNAME)) FROM " + list + "(940601, 0, 0)"));
            }
            finally
            {
                foreach (string sql in cleanup)
                    CwDb.Execute(sql);
            }
        }

        /// <summary>
        /// A group added under a parent whose allowed list is off: the upgraded GROUP_PUT_SETTINGS
        /// trigger gives the new group the parent's allowed-list setting, as it does the others.
        /// </summary>
        [Fact]
        public void Upgrade_NewGroupTakesItsParentsAllowedListSetting()
        {
            string[] cleanup = { "DELETE FROM GROUP_TABLE WHERE GROUP_ID IN (940641, 940642)", "DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID IN (940641, 940642)", "DELETE FROM INTERNET_TABLE WHERE OBJECT_ID IN (940641, 940642)" };
            try
            {
                CwDb.Execute("INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, PARENT_ID, GROUP_TYPE) VALUES (940641, 'Parent 940641', 1, 0)");
                CwDb.Execute("UPDATE GROUP_SETTINGS_TABLE SET ENABLE_ALLOWED_LIST = 0 WHERE GROUP_ID = 940641");
                CwDb.Execute("INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, PARENT_ID, GROUP_TYPE) VALUES (940642, 'Child 940642', 940641, 0)");
                Assert.Equal(0, Convert.ToInt32(CwDb.Scalar("SELECT ENABLE_ALLOWED_LIST FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = 940642")));
            }
            finally
            {
                foreach (string sql in cleanup)
                    CwDb.Execute(sql);
            }
        }

        /// <summary>
        /// With the application exclude list on, the upgraded user-mode application report that
        /// omits users without data leaves out an application the list names.
        /// </summary>
        [Fact]
        public void Upgrade_UserApplicationReportLeavesOutExcludedApplications()
        {
            object enabled = CwDb.Scalar("SELECT ENABLE_APP_EXCLUDE_LIST FROM SETTINGS_TABLE");
            string[] cleanup = { "DELETE FROM EX_APP_TABLE WHERE EX_APP_ID = 940659", "DELETE FROM APP_LOG_TABLE WHERE COMP_USER_ID = 940653", "DELETE FROM COMPUTER_USER_TABLE WHERE COMPUTER_USER_ID = 940653", "DELETE FROM COMPUTER_FEATURES WHERE COMPUTER_ID = 940652", "DELETE FROM COMPUTER_TABLE WHERE COMPUTER_ID = 940652", "DELETE FROM USER_TABLE WHERE USER_ID = 940650", "DELETE FROM GROUP_TABLE WHERE GROUP_ID = 940651", "DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = 940651", "DELETE FROM INTERNET_TABLE WHERE OBJECT_ID BETWEEN 940650 AND 940652" };
            try
            {
                foreach (string sql in new[]
                {
                    "INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, PARENT_ID, GROUP_TYPE) VALUES (940651, 'Users 940651', 2, 1)",
                    "INSERT INTO USER_TABLE (USER_ID, USER_NAME, GROUP_ID) VALUES (940650, 'user-940650', 940651)",
                    "INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS, GROUP_ID) VALUES (940652, 'PC-940652', 1, 1)",
                    "INSERT INTO COMPUTER_FEATURES (COMPUTER_ID, EBR) VALUES (940652, 1)",
                    "INSERT INTO COMPUTER_USER_TABLE (COMPUTER_USER_ID, COMPUTER_ID, USER_ID) VALUES (940653, 940652, 940650)",
                    "INSERT INTO APP_LOG_TABLE (APP_ID, COMP_USER_ID, APP_NAME, START_TIME, END_TIME, ACTIVE_PERIOD, TOTAL_TIME) VALUES (940654, 940653, 'kept940650.exe', CURRENT_TIMESTAMP, CURRENT_TIMESTAMP, 60, 60)",
                    "INSERT INTO APP_LOG_TABLE (APP_ID, COMP_USER_ID, APP_NAME, START_TIME, END_TIME, ACTIVE_PERIOD, TOTAL_TIME) VALUES (940655, 940653, 'excluded940650.exe', CURRENT_TIMESTAMP, CURRENT_TIMESTAMP, 60, 60)",
                    "INSERT INTO EX_APP_TABLE (EX_APP_ID, EX_APP_NAME) VALUES (940659, 'excluded940650')",
                    "UPDATE SETTINGS_TABLE SET ENABLE_APP_EXCLUDE_LIST = 1",
                })
                {
                    CwDb.Execute(sql);
                }
                Assert.Equal("kept940650.exe", CwDb.Scalar("SELECT LIST(APP_NAME) FROM APP_TRACK_GET_USERMODE_BR(' AND GV.COMPUTER_USER_ID IN (940653)', '940653', '', 5, 'ASC', '', '', '', '', '', '', '', 0, 0, 0, 1)"));
            }
            finally
            {
                foreach (string sql in cleanup)
                    CwDb.Execute(sql);
                CwDb.Execute("UPDATE SETTINGS_TABLE SET ENABLE_APP_EXCLUDE_LIST = @p0", enabled);
            }
        }

        /// <summary>
        /// The upgraded application reports that keep users without data show only the chosen
        /// computer user's rows with idle-time hiding on (PC mode) or a weekday time (user mode),
        /// not the rows of another user on the same computer.
        /// </summary>
        [Fact]
        public void Upgrade_ApplicationReportsWithIdleTimeOrWeekdayTimeKeepToTheChosenUser()
        {
            string[] cleanup = { "DELETE FROM APP_LOG_TABLE WHERE COMP_USER_ID IN (940763, 940765)", "DELETE FROM COMPUTER_USER_TABLE WHERE COMPUTER_USER_ID IN (940763, 940765)", "DELETE FROM COMPUTER_FEATURES WHERE COMPUTER_ID = 940762", "DELETE FROM COMPUTER_TABLE WHERE COMPUTER_ID = 940762", "DELETE FROM USER_TABLE WHERE USER_ID IN (940760, 940764)", "DELETE FROM GROUP_TABLE WHERE GROUP_ID = 940761", "DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = 940761", "DELETE FROM INTERNET_TABLE WHERE OBJECT_ID BETWEEN 940760 AND 940764" };
            try
            {
                foreach (string sql in new[]
                {
                    "INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, PARENT_ID, GROUP_TYPE) VALUES (940761, 'Users 940761', 2, 1)",
                    "INSERT INTO USER_TABLE (USER_ID, USER_NAME, GROUP_ID) VALUES (940760, 'user-940760', 940761)",
                    "INSERT INTO USER_TABLE (USER_ID, USER_NAME, GROUP_ID) VALUES (940764, 'user-940764', 940761)",
                    "INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS, GROUP_ID) VALUES (940762, 'PC-940762', 1, 1)",
                    "INSERT INTO COMPUTER_FEATURES (COMPUTER_ID, EBR) VALUES (940762, 1)",
                    "INSERT INTO COMPUTER_USER_TABLE (COMPUTER_USER_ID, COMPUTER_ID, USER_ID) VALUES (940763, 940762, 940760)",
                    "INSERT INTO COMPUTER_USER_TABLE (COMPUTER_USER_ID, COMPUTER_ID, USER_ID) VALUES (940765, 940762, 940764)",
                    "INSERT INTO APP_LOG_TABLE (APP_ID, COMP_USER_ID, APP_NAME, START_TIME, END_TIME, ACTIVE_PERIOD, TOTAL_TIME) VALUES (940766, 940763, 'chosen940760.exe', CURRENT_TIMESTAMP, CURRENT_TIMESTAMP, 60, 60)",
                    "INSERT INTO APP_LOG_TABLE (APP_ID, COMP_USER_ID, APP_NAME, START_TIME, END_TIME, ACTIVE_PERIOD, TOTAL_TIME) VALUES (940767, 940765, 'other940764.exe', CURRENT_TIMESTAMP, CURRENT_TIMESTAMP, 60, 60)",
                })
                {
                    CwDb.Execute(sql);
                }
                Assert.Equal("chosen940760.exe", CwDb.Scalar("SELECT LIST(APP_NAME) FROM APP_TRACK_GET_PCMODE_BR(' WHERE GV.COMPUTER_USER_ID IN (940763)', '940763, 940765', '', 5, 'ASC', '', '', '', '', '', '', '', 1, 0, 1000, 0)"));
                Assert.Equal("chosen940760.exe", CwDb.Scalar("SELECT LIST(APP_NAME) FROM APP_TRACK_GET_USERMODE_BR(' WHERE GV.COMPUTER_USER_ID IN (940763)', '940763, 940765', '', 5, 'ASC', '', 'ALT.START_TIME IS NOT NULL', '', '', '', '', '', 0, 0, 0, 0)"));
            }
            finally
            {
                foreach (string sql in cleanup)
                    CwDb.Execute(sql);
            }
        }

        /// <summary>
        /// The upgraded weekly browsing report of a user picked among 400 computer users (as
        /// BrowseReporter sends them, the condition twice) lists the user on each day of the week.
        /// </summary>
        [Fact]
        public void Upgrade_WeeklyBrowsingOfAUserAmongManyListsEachDay()
        {
            string[] cleanup = { "DELETE FROM COMPUTER_USER_TABLE WHERE COMPUTER_USER_ID = 940673", "DELETE FROM COMPUTER_FEATURES WHERE COMPUTER_ID = 940672", "DELETE FROM COMPUTER_TABLE WHERE COMPUTER_ID = 940672", "DELETE FROM USER_TABLE WHERE USER_ID = 940670", "DELETE FROM GROUP_TABLE WHERE GROUP_ID = 940671", "DELETE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = 940671", "DELETE FROM INTERNET_TABLE WHERE OBJECT_ID BETWEEN 940670 AND 940672" };
            try
            {
                foreach (string sql in new[]
                {
                    "INSERT INTO GROUP_TABLE (GROUP_ID, GROUP_NAME, PARENT_ID, GROUP_TYPE) VALUES (940671, 'Users 940671', 2, 1)",
                    "INSERT INTO USER_TABLE (USER_ID, USER_NAME, GROUP_ID) VALUES (940670, 'user-940670', 940671)",
                    "INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, CONNECTION_STATUS, GROUP_ID) VALUES (940672, 'PC-940672', 1, 1)",
                    "INSERT INTO COMPUTER_FEATURES (COMPUTER_ID, EBR) VALUES (940672, 1)",
                    "INSERT INTO COMPUTER_USER_TABLE (COMPUTER_USER_ID, COMPUTER_ID, USER_ID) VALUES (940673, 940672, 940670)",
                })
                {
                    CwDb.Execute(sql);
                }
                string condition = " AND  GV.COMPUTER_USER_ID IN (" + string.Join(", ", Enumerable.Range(930001, 399)) + ", 940673)";
                Assert.Equal(7, Convert.ToInt32(CwDb.Scalar("SELECT COUNT(DISTINCT BROWSE_DATE) FROM BROWSING_WEEKLY_GET_USER_BR(@p0, @p1, CURRENT_DATE - 6, CURRENT_DATE, '', '', '', '', '', '', '', 0, 0, 0) WHERE USERNAME = 'user-940670'", condition, condition)));
            }
            finally
            {
                foreach (string sql in cleanup)
                    CwDb.Execute(sql);
            }
        }

        /// <summary>
        /// The upgraded TIMER_SET_BC starts a group's timer on the group's row only, and a
        /// member's own timer keeps the schedule the member returns to.
        /// </summary>
        [Fact]
        public void Upgrade_InternetTimerChangesOnlyItsOwnRowAndKeepsThePreviousSchedule()
        {
            CwDb.Execute("DELETE FROM INTERNET_TABLE WHERE OBJECT_ID = 940003");
            CwDb.Execute("INSERT INTO INTERNET_TABLE (OBJECT_ID, OBJECT_TYPE, SCHEDULE_TYPE, PREV_SCHEDULE_TYPE, QUOTA_ON) VALUES (940003, 0, 2, 1, 1)");
            CwDb.Execute("INSERT INTO INTERNET_TABLE (OBJECT_ID, OBJECT_TYPE, SCHEDULE_TYPE, PREV_SCHEDULE_TYPE, QUOTA_ON) VALUES (940003, 1, 2, 1, 1)");
            try
            {
                // Group 940003's timer leaves computer 940003 on its schedule and quota.
                CwDb.Execute("EXECUTE PROCEDURE TIMER_SET_BC(940003, 0, 0, 1, CURRENT_TIMESTAMP)");
                Assert.Equal("2 1", Convert.ToString(CwDb.Scalar("SELECT SCHEDULE_TYPE || ' ' || QUOTA_ON FROM INTERNET_TABLE WHERE OBJECT_ID = 940003 AND OBJECT_TYPE = 1")));
                // The computer's own timer remembers the schedule it replaces.
                CwDb.Execute("EXECUTE PROCEDURE TIMER_SET_BC(940004, 940003, 1, 1, CURRENT_TIMESTAMP)");
                Assert.Equal(2, Convert.ToInt32(CwDb.Scalar("SELECT PREV_SCHEDULE_TYPE FROM INTERNET_TABLE WHERE OBJECT_ID = 940003 AND OBJECT_TYPE = 1")));
            }
            finally
            {
                CwDb.Execute("DELETE FROM INTERNET_TABLE WHERE OBJECT_ID = 940003");
            }
        }
    }
}
