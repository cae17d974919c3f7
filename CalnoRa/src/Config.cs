/*
 * Holds the program's shared settings and run state as public static fields, so forms and database
 * jobs exchange values by reading and writing them directly rather than passing objects. Static
 * initializers compute a few values once, when Config is first used: an en-US culture, the path of
 * a database file in the executable's folder, and a FileInfo for that file. Only g_anyOfOrg
 * belongs to an instance.
 */
using System.IO;
using System.Windows.Forms;
using System.Globalization;
namespace CalnoRa
{
    public class Config
    {
      public Config()
      {
           
      }
      public static string[] strArguments;
       public static string g_cSTRMSGTITLE = "BelreRix ServerManager";

        public static string g_strRegistryPath = "";
        
        public static int g_cINTDEFAULTDATABASEPORT = 3050;
        public static CultureInfo g_cENGLISHCULTURE = new CultureInfo("en-US");
       

        /// <summary>
        /// Each new Config copies strNonCharOrg into its own array. The static field declared below
        /// is already set by then, because static initializers finish before any instance is built.
        /// </summary>
        public char[] g_anyOfOrg = strNonCharOrg.ToCharArray();
        
        private static string strNonCharOrg = "`~!@#$%^&*()=+[]©{}®\\|;:'<>/?,\"-";
       
      
        /// <summary>
        /// Static fields initialize in declaration order, so this must stay above g_stroldDB and
        /// g_fiOldDBFile; otherwise both would be built from null.
        /// </summary>
        public static string g_stroldDBPath = Application.StartupPath;
        public static string g_stroldDB = g_stroldDBPath + "\\CWNPFB.CWD";

        /// <summary>
        /// Made once at type initialization. FileInfo caches file state on first read, so code that
        /// needs a current Exists value has to call Refresh.
        /// </summary>
        public static FileInfo g_fiOldDBFile = new FileInfo(g_stroldDB);

        public static int g_intExecuteMode = 0;
        public static string strServerName = "localhost";
        public static string strServerPort = "8990";
        public static string g_strUpgradeType = "1";
        public static bool blnExecuteCommandLine = false;
        public static bool fbPortAltered = false;
        public static string g_txtClientPort = null;
        public static string g_txtConsolePort = null;
        public static string g_txtUploadPort = null;
        public static string g_fbPorttxt = null;
        public static string g_strServerName = null;
        public static string g_strLogin = null;
        public static string g_strPW = null;
        public static int g_isFBorSQL = 0;
        public static int g_Help = 0;

        // Progress shown by frmServerManager.UpdateUI while a database job runs.
        public static string g_lblProgress_Text = "";
        public static string g_lblProgress_Title = "";
        public static int g_intProgressBarValue = 0;
        // gbak/gfix path the database jobs run (frmServerManager.FirebirdPath() + bin\...).
        public static string g_strFBPath = "";
        // 0 Firebird, 1 SQL Server (registry DBType).
        public static int g_dbType = 0;
        public static string g_sqlDBName = "";
        public static string g_strVersion = "";
        public static int g_InstallerMsg = 0;
        public static int g_AuthMode = 0;
        public static int g_SQLauthentication = 0;
        public static int g_createSQLStatus = 0;
        public static int SQLDBVersion = 0;
        public static string g_setConnectionString = "";
        public static System.Collections.Generic.List<string> sqlInstance = new System.Collections.Generic.List<string>();
        public static bool g_migrationCalled = false;
        // frmServerManager's position and size, for the windows it opens.
        public static int g_x = 0;
        public static int g_y = 0;
        public static int g_width = 0;
        public static int g_height = 0;

        public static frmCWDBupdater g_frmCWDBupdater;
        public static frmServerManager g_frmServerManager;
    }

}
