using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CalnoRa
{
    /// <summary>
    /// The SQL Server install message: whether the SQL database was attached, and the start of
    /// the Firebird to SQL Server migration.
    /// </summary>
    public class frmSQLinstallMessage : Form
    {
        /// <summary>
        /// Set by the SQL Server create/attach path: true once the database stands on the server.
        /// </summary>
        public static bool dbAttach = false;

        /// <summary>
        /// Starts the migration program (FBtoSQL.exe) from the program folder.
        /// </summary>
        public void migrationLaucher()
        {
            try
            {
                Process.Start(Path.Combine(Application.StartupPath, "FBtoSQL.exe"));
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
        }
    }
}
