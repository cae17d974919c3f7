using System;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using EvnoLor;
using Microsoft.Win32;

namespace CalnoRa
{
    /// <summary>
    /// The Server Manager's main window: the database jobs (upgrade, back up, restore, repair,
    /// compress, location), the server and port settings, the services, and the SQL Server
    /// database. The constructor only reads the settings, so clsDBActivity and
    /// clsSQLExecuteScript create instances to call the service methods without showing them.
    /// </summary>
    public partial class frmServerManager : Form
    {
        private const string cSTRSERVERSERVICE = "miraLix";
        private const string cSTRHELPERSERVICE = "miraLixHelper";
        private const string cSTRFIREBIRDSERVICE = "FirebirdServerDefaultInstance";
        private static readonly TimeSpan tsServiceTimeout = TimeSpan.FromSeconds(60);

        private clsDBActivity objDBActivity;
        private clsSQLExecuteScript objSQLExecuteScript;
        // Read by the window Program shows after another instance parsed the arguments.
        private static int intStartPage = 0;

        public frmServerManager()
        {
            InitializeComponent();
            try
            {
                Config.g_strFBPath = FirebirdPath() + @"bin\gbak.exe";
                Config.g_dbType = Convert.ToInt32(registry.isdbFBorSQL("", 2, 1));
                Config.g_sqlDBName = Convert.ToString(registry.isdbFBorSQL("", 8, 1));
                Config.g_strVersion = new clsDataProcess().GetCurrentVerion();
                if (Config.g_frmCWDBupdater == null)
                {
                    Config.g_frmCWDBupdater = new frmCWDBupdater();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
        }

        /// <summary>
        /// The Firebird install folder with a trailing separator; callers append bin\gbak.exe or
        /// bin\gfix.exe. It comes from the Firebird service's registry key (registry.FirebirdPath).
        /// </summary>
        public static string FirebirdPath()
        {
            string strPath = registry.FirebirdPath;
            if (strPath != "" && !strPath.EndsWith("\\"))
            {
                strPath = strPath + "\\";
            }
            return strPath;
        }

        /// <summary>
        /// Runs the switch of Config.strArguments: -CREATESQLDB creates (or upgrades) the SQL
        /// Server database from the registry's settings, as 010 starts it. -invokeCWSM n opens the
        /// window on page n, so the window is still shown. True when a switch ran without the
        /// window.
        /// </summary>
        public bool ExecuteCommandLine()
        {
            bool blnHandled = false;
            try
            {
                string[] strArgs = Config.strArguments ?? new string[0];
                for (int i = 0; i < strArgs.Length; i++)
                {
                    if (strArgs[i].Equals("-CREATESQLDB", StringComparison.OrdinalIgnoreCase))
                    {
                        Config.g_InstallerMsg = 0;
                        new clsSQLExecuteScript().createDBRequest(0);
                        blnHandled = true;
                    }
                    else if (strArgs[i].Equals("-invokeCWSM", StringComparison.OrdinalIgnoreCase) && i + 1 < strArgs.Length)
                    {
                        int.TryParse(strArgs[i + 1], out intStartPage);
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            return blnHandled;
        }

        public bool StopMiraLix()
        {
            Config.g_lblProgress_Text = "Stopping BelreRix server service...";
            bool blnStopped = false;
            try
            {
                blnStopped = clsServiceControl.Stop(cSTRSERVERSERVICE, tsServiceTimeout);
            }
            catch (Exception ex)
            {
                // A service that is not installed is named so on the window (ServiceController's message).
                Config.g_lblProgress_Text = ex.Message;
                clsLogToFile.WriteFile("StopMiraLix: " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            return blnStopped;
        }

        public bool StopcwHelperService()
        {
            Config.g_lblProgress_Text = "Stopping helper service...";
            bool blnStopped = false;
            try
            {
                blnStopped = clsServiceControl.Stop(cSTRHELPERSERVICE, tsServiceTimeout);
            }
            catch (Exception ex)
            {
                Config.g_lblProgress_Text = ex.Message;
                clsLogToFile.WriteFile("StopcwHelperService: " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            return blnStopped;
        }

        /// <summary>
        /// Starts the server service again, and its helper with it (it may run on a worker
        /// thread). True when the server runs again.
        /// </summary>
        public bool RestartServer()
        {
            bool blnStarted = false;
            try
            {
                clsServiceControl.Stop(cSTRSERVERSERVICE, tsServiceTimeout);
                blnStarted = clsServiceControl.Start(cSTRSERVERSERVICE, tsServiceTimeout);
                clsServiceControl.Start(cSTRHELPERSERVICE, tsServiceTimeout);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("RestartServer: " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            return blnStarted;
        }

        /// <summary>
        /// Restarts the Firebird service, which drops every connection to the database, and waits
        /// until it accepts connections on its port again.
        /// </summary>
        public void RestartFireBird(object objService)
        {
            try
            {
                clsServiceControl.Stop(cSTRFIREBIRDSERVICE, tsServiceTimeout);
                clsServiceControl.Start(cSTRFIREBIRDSERVICE, tsServiceTimeout);
                DateTime dtEnd = DateTime.Now + tsServiceTimeout;
                while (DateTime.Now < dtEnd)
                {
                    try
                    {
                        using (TcpClient objClient = new TcpClient(Config.strServerName, Config.g_cINTDEFAULTDATABASEPORT))
                        {
                            break;
                        }
                    }
                    catch (SocketException)
                    {
                        Thread.Sleep(200);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("RestartFireBird: " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
        }

        /// <summary>
        /// Greys out the database jobs while one of them runs.
        /// </summary>
        public void DisableDBMaintenanceControls()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(DisableDBMaintenanceControls));
                return;
            }
            grpDatabase.Enabled = false;
        }

        /// <summary>
        /// Shows Config's progress title, text and value for the running job.
        /// </summary>
        public void UpdateUI(string strType)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(UpdateUI), strType);
                return;
            }
            lblProgressTitle.Text = strType + ": " + Config.g_lblProgress_Title;
            lblProgress.Text = Config.g_lblProgress_Text;
            pbrProgress.Value = Math.Max(pbrProgress.Minimum, Math.Min(pbrProgress.Maximum, Config.g_intProgressBarValue));
            Application.DoEvents();
        }

        private void frmServerManager_Load(object sender, EventArgs e)
        {
            Config.g_x = Location.X;
            Config.g_y = Location.Y;
            Config.g_width = Width;
            Config.g_height = Height;
            objDBActivity = new clsDBActivity();
            objSQLExecuteScript = new clsSQLExecuteScript();
            lblDBPath.Text = objDBActivity.GetDBPath();
            lblVersion.Text = "Database version " + Config.g_strVersion + ", program version " + Application.ProductVersion;
            // The values btnSaveSettings_Click stores in registry.cs's key (Config.g_strRegistryPath).
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(Config.g_strRegistryPath))
            {
                txtServer.Text = Convert.ToString(rk?.GetValue("Server") ?? Config.strServerName);
                txtPort.Text = Convert.ToString(rk?.GetValue("Port") ?? Config.strServerPort);
            }
            if (intStartPage >= 0 && intStartPage < tabJobs.TabCount)
            {
                tabJobs.SelectedIndex = intStartPage;
            }
        }

        private void frmServerManager_Shown(object sender, EventArgs e)
        {
            // An install that replaced the server marks the database for upgrade (ServerUpgrade
            // 1): the updater runs it and exits the program.
            if (registry.ServerUpgradeStatus())
            {
                Thread thrUpgrade = new Thread(() =>
                {
                    Config.g_frmCWDBupdater.DBUpgrade();
                });
                Config.g_frmCWDBupdater.Show(this);
                registry.setRegistryEntry("ServerUpgrade", "0");
                thrUpgrade.Start();
            }
        }

        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            Config.g_intExecuteMode = 1;
            Config.g_frmCWDBupdater.Update(1);
            Config.g_strVersion = new clsDataProcess().GetCurrentVerion();
            lblVersion.Text = "Database version " + Config.g_strVersion + ", program version " + Application.ProductVersion;
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                objDBActivity.strSourceDBPath = objDBActivity.GetDBPath();
                objDBActivity.strDestinationDBPath = dlg.SelectedPath;
                objDBActivity.newFileName = "CWNPFB(" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ").CWD";
                ShowResult(objDBActivity.CopyBackUpDBFileToDestinationPath(), "Database backed up to " + dlg.SelectedPath);
            }
        }

        private void btnCopyBackup_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Database (*.CWD)|*.CWD|All files|*.*";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                StopMiraLix();
                objDBActivity.strSourceDBPath = dlg.FileName;
                ShowResult(objDBActivity.CopyBackUpDBFileToActiveDirectory(), Config.g_lblProgress_Text);
                RestartServer();
            }
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Backup (*.bak)|*.bak|All files|*.*";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                StopcwHelperService();
                StopMiraLix();
                RestartFireBird(false);
                Config.g_strFBPath = FirebirdPath() + @"bin\gbak.exe";
                objDBActivity.strSourceDBPath = dlg.FileName;
                objDBActivity.strDestinationDBPath = objDBActivity.GetDBPath();
                ShowResult(objDBActivity.Restorebackup(), "Database restored.");
                RestartServer();
            }
        }

        private void btnRepair_Click(object sender, EventArgs e)
        {
            objDBActivity.strSourceDBPath = objDBActivity.GetDBPath();
            ShowResult(objDBActivity.PerformGFix(), Config.g_lblProgress_Text);
        }

        private void btnCompress_Click(object sender, EventArgs e)
        {
            ShowResult(objDBActivity.CompressDatabase() == 1, "Database compressed.");
            grpDatabase.Enabled = true;
        }

        private void btnSaveSettings_Click(object sender, EventArgs e)
        {
            Config.strServerName = txtServer.Text.Trim();
            Config.strServerPort = txtPort.Text.Trim();
            registry.setRegistryEntry("Server", Config.strServerName);
            registry.setServerPort(Config.strServerPort);
            ShowResult(true, "Server settings saved.");
        }

        private void btnStopServer_Click(object sender, EventArgs e)
        {
            ShowResult(StopMiraLix(), "BelreRix server service stopped.");
        }

        private void btnRestartServer_Click(object sender, EventArgs e)
        {
            Config.g_lblProgress_Text = "BelreRix server service is not running.";
            ShowResult(RestartServer(), "BelreRix server service restarted.");
        }

        private void btnStopHelper_Click(object sender, EventArgs e)
        {
            ShowResult(StopcwHelperService(), "Helper service stopped.");
        }

        private void btnRestartFirebird_Click(object sender, EventArgs e)
        {
            RestartFireBird(false);
            ShowResult(clsServiceControl.IsRunning(cSTRFIREBIRDSERVICE), "Firebird service restarted.");
        }

        private void btnSQLInstances_Click(object sender, EventArgs e)
        {
            DataTable dtInstances = objSQLExecuteScript.enumerateSQLInstance();
            cmbSQLInstances.Items.Clear();
            foreach (string strInstance in Config.sqlInstance)
            {
                cmbSQLInstances.Items.Add(strInstance);
            }
            ShowResult(true, dtInstances.Rows.Count + " SQL Server instance(s) found.");
        }

        private void btnCreateSQLDB_Click(object sender, EventArgs e)
        {
            Config.g_InstallerMsg = 1;
            Config.g_AuthMode = chkSQLAuthentication.Checked ? 1 : 0;
            Config.g_strServerName = cmbSQLInstances.Text;
            Config.g_strLogin = txtSQLLogin.Text;
            Config.g_strPW = txtSQLPassword.Text;
            Config.g_sqlDBName = txtSQLDBName.Text.Trim();
            ShowResult(objSQLExecuteScript.createDBRequest(0), "SQL Server database created.");
        }

        private void btnAttachSQLDB_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "SQL Server database (*.mdf)|*.mdf";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                Config.g_sqlDBName = txtSQLDBName.Text.Trim();
                try
                {
                    new clsSQLDBattach().attachDBRemote(objSQLExecuteScript._getmasterConnectionString(objSQLExecuteScript._connectionString()), dlg.FileName);
                    ShowResult(frmSQLinstallMessage.dbAttach, "SQL Server database attached.");
                }
                catch (Exception ex)
                {
                    clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                    MessageBox.Show("Unable to attach the SQL Server database: " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void ShowResult(bool blnSuccess, string strMessage)
        {
            lblProgress.Text = blnSuccess ? strMessage : "Failed: " + Config.g_lblProgress_Text;
            lblDBPath.Text = objDBActivity.GetDBPath();
        }
    }
}
