/*
 * Holds process-wide static settings shared by the service classes: the database type and SQL
 * login mode, connection parts, the Firebird port (default 3050), log and file paths, registry
 * path, and status flags.
 */
using System;

namespace CWHelperService
{
    public class Config
    {
        public Config() { }
        public static string connectionString = null;
        public static int g_cINTDEFAULTDATABASEPORT = 3050;
        public static int dbType = 0;
        public static int _sqlAuth = 0;
        public static string dbName = null;
        public static string logFilePath = null;
        public static int g_lineCount = 0;
        public static string filePath = null;
        public static String g_RestartEveryHours = "8";
        public static string g_strRegistryPath = "";
        public static string g_RestartEnable = "0";

        /// <summary>
        /// Set to false by DatabaseAccess.dbOpen when opening fails and back to true when opening
        /// succeeds; the DatabaseAccess catch blocks write to the log only while it is true.
        /// </summary>
        public static bool retVal = true;
        public static bool retVal1 = true;
        public static bool retVal2 = true;
    }
}
