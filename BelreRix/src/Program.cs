using System;
using System.Threading;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// The console's start: culture and settings, the database kind, the command line
    /// (remoteregister), the connection to the server (with the connect dialog when it fails),
    /// the operator's log-on, the plug-ins, the main window; a log-out shows it again.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Config.g_cLOCALCULTURE = Thread.CurrentThread.CurrentCulture;
            Config.strArguments = args;
            registry.setRegistryPath();
            socketConsole.getCultureInfo();
            socketConsole.setDateTimeFormat();
            EvnoLor.ExecuteQueries.isdbFBorSQL();

            Config.g_frmMain = new frmMain();
            if (Config.g_frmMain.ExecuteCommandLine())
            {
                return;
            }

            socketConsole.startConnectionProcess();
            bool blnConnected = socketConsole.consoleConnect();
            socketConsole.endConnectionProcess();
            if (!blnConnected)
            {
                Config.g_frmConsole = new frmServerConnect();
                if (Config.g_frmConsole.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            DialogResult result;
            do
            {
                if (frmLogin.SecurityOn())
                {
                    Config.g_frmLog = new frmLogin();
                    if (Config.g_frmLog.ShowDialog() != DialogResult.OK)
                    {
                        break;
                    }
                }
                else
                {
                    frmLogin.SetAdministrator();
                }
                Config.g_frmLog = null;

                Config.g_frmMain.LoadAllAddins(Config.g_frmMain.CheckAddinSettings());
                Config.g_frmMain.LoadDetails();
                result = Config.g_frmMain.ShowDialog();
                if (result == DialogResult.Retry)
                {
                    Config.g_frmMain = new frmMain();
                }
            }
            while (result == DialogResult.Retry);

            General.closeDB();
        }
    }
}
