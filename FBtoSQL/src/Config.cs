/*
 * Holds process-wide static settings and status flags that the migration code reads and changes
 * directly, with no locking. For example, clsDBActivty switches g_isdbFBorSQL before each database
 * check and writes progress text into g_cSTRTABLES for other code to show.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using CustomMessageBox;

namespace FBtoSQL
{
    class Config
    {

        /// <summary>
        /// Chooses which database the shared GeneralMethods helpers work on. Drop_SQLDB and
        /// CheckDataPresentInSQLDB set it to 1, CheckDataPresentInFBDB sets it to 0, and
        /// checkSQLDBExists leaves it at 0.
        /// </summary>
        public static int g_isdbFBorSQL = 1;

        /****Connection String *** SQLServer ***/

        public static string g_sqlConnectionString = "";


         public static int g_cINTDEFAULTDBPORT = 3050;

        public static string g_cSTRDEFAULTDBCOMPUTER = "127.0.0.1";

        public static Dictionary<int, int> g_DicCUID = new Dictionary<int, int>();

        /// <summary>
        /// In the shown code this holds status text, not table names. stopService, WarnDB_Migration
        /// and Recreate_SQLDB write progress or estimate messages here.
        /// </summary>
        public static string g_cSTRTABLES = "";

        public static bool blnMigrateLogTables = false;

        public static string g_stroldDBPath = Application.StartupPath; //CWNPFB.CWD present in the server installed path


        /// <summary>
        /// Static initializers run in textual order, so g_stroldDBPath must stay above g_stroldDB
        /// and g_fiOldDBFile. The file path is fixed once, when the class is first used.
        /// </summary>
        public static string g_stroldDB = g_stroldDBPath + @"\CWNPFB.CWD";


        public static FileInfo g_fiOldDBFile = new FileInfo(g_stroldDB);

        public static bool g_blnUpdateText = false;
        public static bool g_blnResult = true;

        public static int g_intDataBaseType = 1;

        // Related to the Migration State
        public static string g_strMigrate_OldFBDBPath = "";

        public static string g_strRegistryPath = "";

        public static string g_unEncsqlString = null;
        public static int g_sqlAuth   = 0;
        public static bool g_blnDBCreating = false;
        public static bool g_blnDBCreated = false;
        public static bool g_blnContinueMigrate = true;
        public static DateTime g_dtpStartDate = DateTime.Now;
        public static DateTime g_dtpEndDate = DateTime.Now;

        public static int g_NextRecordsToFetch = 50000;

        public static int g_LoopCount = 1000;
        public static bool g_blnURL = true;
        public static bool g_blnURLBandwidth = false;
        public static bool g_blnMigrateAPTrackingData = false;
        public static bool g_blnMigrateBRTrackingData = false;

        public static string g_SQLDBName = "";
        public static bool db_firstCon = false;
        public static int authModeSQL = 0;
        public static frmCustom_MessageBox objCustomMessage = new frmCustom_MessageBox();
    }
}
