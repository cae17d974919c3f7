/*
 * Brings a SQL Server database up to successive product versions, with one public method per
 * target version. Each UpgradeTo method reads the stored version through GetCurrentVerion and
 * compares it with its own target through CompareVersions. Only when the stored version is lower
 * does it run a fixed list of statements over its own SqlConnection; most of the statement text
 * comes from a per-version query class. Most of these methods end by writing their target into
 * SETTINGS_TABLE.PRESENTVERSION, so once a higher version is stored there, the methods for lower
 * targets skip their work. Errors raised inside each method's try block are logged to file and
 * turned into a false return.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.OleDb;

namespace CalnoRa.UpgradeSQL
{
    /// <summary>
    /// The class holds no fields. Each method builds its own cwDB, connection and helper objects,
    /// so calls share only the database. The stored version is the one thing that links one upgrade
    /// step to the next.
    /// </summary>
    class clsDataProcessSql
    {
        public bool UpgradeTo_5_3_2_0()
        {
            string sQuery = "";
            cwDB cwdbObj = null;
            SqlConnection sqlConn = null;
            SqlTransaction sqlTrans = null;
            SqlCommand sqlCmd = null;
            int compareVerInt = 0;
            // Starts true so that the skip path, where no statement runs, still reports success.
            // Only the catch block sets it to false.
            bool isSuccess = true;
            // Both helper objects are created outside the try block, so an exception from either
            // constructor reaches the caller instead of being logged here.
            clsUpgradeSql_5_3_2_0 clsUpgrQuery = new clsUpgradeSql_5_3_2_0();
            clsVerifyDBChanges clsVerdb = new clsVerifyDBChanges();
            
            try
            {
                cwdbObj = new cwDB();
                // The connection string comes from cwDB. This connection carries every upgrade
                // statement, while the version read below goes through cwDB's own
                // ExecuteScalarQuery instead.
                sqlConn = new SqlConnection(cwdbObj.Get_ConnectionString());
                // The connection is opened before the version check. An unreachable server
                // therefore fails here and is reported as false even when no upgrade would have
                // been needed.
                sqlConn.Open();
                compareVerInt = CompareVersions(GetCurrentVerion(), "5.3.2.0", 4);
                // Only a strictly lower stored version proceeds. A parse failure inside
                // CompareVersions yields 1, so it also lands on the skip path.
                if (compareVerInt < 0)
                {
                    // The transaction begins on the already open connection, and every command on
                    // this connection must name it while it is pending.
                    sqlTrans = sqlConn.BeginTransaction();
                    sqlCmd = new SqlCommand();
                    sqlCmd.Connection = sqlConn;
                    // Setting Transaction is required while a local transaction is pending on the
                    // connection. Without it, ExecuteNonQuery throws InvalidOperationException.
                    sqlCmd.Transaction = sqlTrans;
                    clsUpgrQuery.ENABLE_XP_CMDSHELL();
                    // The commit happens before any sqlCmd statement runs. From here on the
                    // transaction is finished, so none of the statements below belong to it. Each
                    // one takes effect as it executes, and a later failure cannot undo the ones
                    // already run.
                    sqlTrans.Commit();
                    
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_BACKUP_DATABASE();
                    // Each step assigns CommandText and executes it, ignoring the affected-row
                    // count. Any SQL error throws straight to the catch block and skips every step
                    // after it.
                    sqlCmd.ExecuteNonQuery();

                    //------------------------Alert Mail------------------------
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_ALERT_MAIN_TABLE();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.SP_ALERT_GET_MODE();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsUpgrQuery.SP_ALERT_SET_MAIN_DETAILS();
                    sqlCmd.ExecuteNonQuery();

                                        
                    #region Custom Category changes
                   
                    sqlCmd.CommandText = clsUpgrQuery.EXECUTE_BLOCK_ALERT_UPDATE_MODE();
                    sqlCmd.ExecuteNonQuery();


                    //profile category

                    //Profile table with category entry
                    sqlCmd.CommandText = clsUpgrQuery.CREATE_PROFILE_CATEGORY_TABLE();
                    sqlCmd.ExecuteNonQuery();
                    //Add foreign key to profile table with category entry
                    sqlCmd.CommandText = clsUpgrQuery.ADD_FOREIGNKEY_ON_PROFILE_CATEGORY_TABLE();
                    // This statement stays after the table creation just above. If that creation
                    // throws, control leaves for the catch block and this statement is never
                    // attempted.
                    sqlCmd.ExecuteNonQuery();

                    

                    //category group with all options
                    sqlCmd.CommandText = clsUpgrQuery.GET_PROF_CATEGORIES_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.GET_SPEC_CATEGORIES_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.SET_SPEC_CATEGORIES_BR();
                    sqlCmd.ExecuteNonQuery();

                    //open / block urls
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_CATEGORY_URL_PCMODE_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_CATEGORY_URL_USERMODE_BR();
                    sqlCmd.ExecuteNonQuery();
                    #endregion


                    //------------------------Reports Changes-------------------
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_TOPN_CATEGORY_PC_SUMMARY();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_TOPN_CATEGORY_USER_SUMMARY();
                    sqlCmd.ExecuteNonQuery();

                    //------------------------End of Reports Changes-------------------

                    //------------safe search change ----------------------------------------
                    sqlCmd.CommandText = clsUpgrQuery.SP_GROUP_GET_SAFE_SEARCH();
                    sqlCmd.ExecuteNonQuery();
                    //------------------------End of Safe Search change ---------------------

                    //------------Activity Log Changes----------------------------------------

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_PUT_APP_LOG_TABLE_CURR();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_APP_LOG_PUT();
                    sqlCmd.ExecuteNonQuery();
                    //------------------------End of Activity Log Changes---------------------

                    //------------USB Device Manager Changes----------------------------------------
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_DEVICELOG_PUT_AP();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_GET_DEVICE_NAMECOUNT();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_USB_FILE_PUT_AP();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsUpgrQuery.SP_RETRIEVE_DEVICE_INFO();
                    sqlCmd.ExecuteNonQuery();
                    //------------------------End of USB Device manager Changes---------------------


                    sqlCmd.CommandText = clsUpgrQuery.ALTER_USERS_GET_ALL();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_BW_LOG_REMOVE_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_APP_LOG_REMOVE_BR();
                    sqlCmd.ExecuteNonQuery();

                    //----------columns updating in settingsTable for duplicateMac verfication--- start
                    if (clsVerdb.GET_COLUMN_EXISTS("SETTINGS_TABLE", "ENABLE_DUP_CHECKING") == "0")
                    {
                        sqlCmd.CommandText = clsUpgrQuery.CREATE_COLUMN_ENABLE_MAC_CHECKING();
                        sqlCmd.ExecuteNonQuery();
                    }

                    // The same guard applies to a stored procedure: creation runs only when the
                    // check returns "0". Statements after the early commit stay applied even when
                    // a later one fails, so a repeated run can find objects that an earlier
                    // attempt already made.
                    if (clsVerdb.GETSP_EXISTS("ENABLE_MACVERIFY_DUP") == "0") {
                        sqlCmd.CommandText = clsUpgrQuery.CREATE_SP_ENABLE_MACVERIFY_DUP();
                        sqlCmd.ExecuteNonQuery();
                    }

                    // Guarded like the procedure above. The two checks are independent, so either
                    // procedure can be created without the other.
                    if (clsVerdb.GETSP_EXISTS("CHECK_DUPLICATE_MAC") == "0")
                    {
                        sqlCmd.CommandText = clsUpgrQuery.CREATE_SP_CHECK_DUPLICATE_MAC();
                        sqlCmd.ExecuteNonQuery();
                    }
                    //----------columns updating in settingsTable for duplicateMac verfication--- end

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_COMPUTER_GET_NAMECOUNT();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_ENABLE_MACVERIFY();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_COMPUTER_SET_CONNECT();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_SHOW_MAC_STATUS();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.UPDATE_COLUMN_ENABLE_MAC_CHECKING();
                    sqlCmd.ExecuteNonQuery();
                    //------------------- PROCEDURE SETTINGS_SET_BACKUP_SCH -----------------------
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SETTINGS_SET_BACKUP_SCH();
                    sqlCmd.ExecuteNonQuery();
                    //------------------- PROCEDURE START DELETION OF URL ---------------------------
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_START_DEL_URL();
                    sqlCmd.ExecuteNonQuery();
                    //------------------- PROCEDURE AUTO_DEL_SCH ----------------------------------
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_AUTO_DEL_SCH();
                    sqlCmd.ExecuteNonQuery();
                    //------------------- PROCEDURE PC_USER_GET_ID --------------------------------
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_PC_USER_ID();
                    sqlCmd.ExecuteNonQuery();
                    //------------------- PROCEDURE USER_GROUP_GET_ID -----------------------------
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_PCUSER_GROUP_GET_ID();
                    sqlCmd.ExecuteNonQuery();
                    //------------------- PROCEDURE PCUSER_GET_OPERATOR_GROUP_ID ------------------
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_PCUSER_GET_OPERATOR_GROUP_ID();
                    sqlCmd.ExecuteNonQuery();
                    //-----------PROCDURE PCUSER_GET_COMPUTERUSERID ----------------
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_PCUSER_GET_COMPUTERUSERID_BR();
                    sqlCmd.ExecuteNonQuery();

                    //------------------- PROCEDURE PCUSER_GET_ID_AP ------------------------------
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_PCUSER_GET_ID_AP();
                    sqlCmd.ExecuteNonQuery();
                    //----------------- PROCEDURE PROCEDURE_PCUSER_GROUP_GET_ID_AP ----------------
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_PCUSER_GROUP_GET_ID_AP();
                    sqlCmd.ExecuteNonQuery();
                    //--------------- PROCEDURE PROCEDURE_PCUSER_GET_OPERATOR_GROUP_ID_AP -------
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_PCUSER_GET_OPERATOR_GROUP_ID_AP();
                    sqlCmd.ExecuteNonQuery();

                    //--------------- PROCEDURE DEVICE_SCH_GET_ENABLE_AP -------
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_PROCEDURE_DEVICE_SCH_GET_ENABLE_AP();
                    sqlCmd.ExecuteNonQuery();

                    //----------- PROCEDURE PROCEDURE_URL_GET_DOMAINS_BR --------------------------
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_URL_GET_DOMAINS_BR();
                    sqlCmd.ExecuteNonQuery();


                    //-----------------Update Presentversion------------------
                    sQuery = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.3.2.0' WHERE SETTINGS_ID=1";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();

                    //-----------------Update Welcome Screen------------------
                    sQuery = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();

                    //-----------------Update Offline URL Tracking------------------
                    sQuery = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();

                    //-----------------Update Computer patch table------------------
                    sQuery = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();

                    // Logged only on the success path. CommandText still holds the DELETE
                    // statement just run, so the log line shows that statement after the version
                    // label.
                    clsLogToFile.WriteFile("SQL server 5.3.2.0 " + sqlCmd.CommandText, clsLogToFile.LOGTYPE.LogNoHeader, true);
                } 
            }
            catch (Exception ex)
            {
                // Frame 0 of the exception's stack trace is where the exception was thrown.
                // GetFileLineNumber returns 0 when no debug symbols are available, so the logged
                // number can be 0.
                int iLineNumber = new System.Diagnostics.StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                // The HRESULT from Marshal.GetHRForException is logged together with the message
                // and stack trace. This gives a numeric code even for exceptions that carry no SQL
                // error number.
                clsLogToFile.WriteFile("Error on LineNumber: " + iLineNumber.ToString() + "; " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                // CommandText is whatever statement was last assigned. When the error came from
                // ExecuteNonQuery, that is the failing statement. When sqlCmd was never created,
                // an empty string is logged.
                clsLogToFile.WriteFile("Error for command: " + (sqlCmd != null ? sqlCmd.CommandText : ""), clsLogToFile.LOGTYPE.LogNoHeader, true);
                // After a commit or rollback, SqlTransaction.Connection becomes null, so this
                // check avoids calling Rollback on a finished transaction, which would throw
                // inside the catch block. In this method, that means no rollback happens for
                // failures after the early commit.
                if (sqlTrans != null && sqlTrans.Connection != null)
                {
                    sqlTrans.Rollback();
                }
                // This is the only place the result turns false; the finally block still closes
                // the connection afterwards.
                isSuccess = false;
            }
            finally
            {
                // The finally block runs on success, failure and skip alike. Closing a
                // SqlConnection also rolls back any transaction still pending on it.
                if (sqlConn != null) sqlConn.Close();
                sqlConn = null;
                sqlCmd = null;
                cwdbObj = null;
            }
            // Returns true on success or skip, and false only when the catch block ran.
            return isSuccess;
        }

        public int CompareVersions(string strVersion, string strToVersion, int intCheckPart)
        {
            int iLeftRslt = 0;
            int iMiddleRslt = 0;
            int iRightRslt = 0;
            System.Version objVersion;
            System.Version objToVersion;

            // Assigned only in the catch block; every successful path returns directly from inside
            // the try block.
            int result;
            try
            {
                objVersion = new System.Version(strVersion);
                objToVersion = new System.Version(strToVersion);

                // Int32.CompareTo gives the sign of the difference. For example, majors 5 and 6
                // give a negative result, which the next check returns at once.
                iLeftRslt = objVersion.Major.CompareTo(objToVersion.Major);
                // Returns when only the major part was requested or when the majors already
                // differ, because later parts cannot change an answer decided here.
                if (intCheckPart == 1 || iLeftRslt != 0)
                    return iLeftRslt;

                iMiddleRslt = objVersion.Minor.CompareTo(objToVersion.Minor);
                // Reached only when the majors are equal and intCheckPart is not 1. A minor of 3
                // against 4 returns a negative value here.
                if (intCheckPart == 2 || iMiddleRslt != 0)
                    return iMiddleRslt;

                iRightRslt = objVersion.Build.CompareTo(objToVersion.Build);
                if (intCheckPart == 3 || iRightRslt != 0)
                    return iRightRslt;

                // Revision decides only when the first three parts are equal and intCheckPart is
                // not 1, 2 or 3. That covers 4 and any other number.
                return objVersion.Revision.CompareTo(objToVersion.Revision);
            }
            catch (Exception ex)
            {
                // Parse failures are logged with their HRESULT and stack trace instead of being
                // thrown to the caller.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);

                // A result of 1 reads as "newer than the target". An UpgradeTo method given an
                // unparsable stored version therefore takes its skip path and returns true without
                // running anything.
                result = 1;
            }
            return result;
        }


        /// <summary>
        /// Reads PRESENTVERSION from the SETTINGS_TABLE row with SETTINGS_ID 1 through cwDB,
        /// separately from any connection an upgrade method holds open. Returns an empty string
        /// when the query throws or yields null or DBNull. CompareVersions cannot parse an empty
        /// string, so it then returns 1.
        /// </summary>
        public string GetCurrentVerion()
        {
            string strPresentVersion = "";
            string strQuery = "";

            cwDB cwdbObj = null;

            try
            {
                cwdbObj = new cwDB();
                strQuery = "SELECT PRESENTVERSION FROM SETTINGS_TABLE WHERE SETTINGS_ID=1";
                // Convert.ToString turns both null and DBNull into an empty string, so no null
                // reaches the caller.
                strPresentVersion = Convert.ToString(cwdbObj.ExecuteScalarQuery(strQuery));
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, and strPresentVersion keeps its empty initial
                // value.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally {
                cwdbObj = null;
            
            }
            return strPresentVersion;
        }

        public bool UpgradeTo_5_3_1_0()
        {
            string sQuery = "";
            cwDB cwdbObj = null;
            SqlConnection sqlConn = null;
            SqlTransaction sqlTrans = null;
            SqlCommand sqlCmd = null;
            int compareVerInt = 0;
            bool isSuccess = true;
            try
            {
                cwdbObj = new cwDB();
                sqlConn = new SqlConnection(cwdbObj.Get_ConnectionString());
                sqlConn.Open();
                compareVerInt = CompareVersions(GetCurrentVerion(), "5.3.1.0", 4);
                if (compareVerInt < 0)
                {
                    sqlTrans = sqlConn.BeginTransaction();
                    sqlCmd = new SqlCommand();
                    sqlCmd.Connection = sqlConn;
                    sqlCmd.Transaction = sqlTrans;                   

                    // The commit comes before any statement, so the transaction holds nothing. The
                    // four statements below each take effect on their own as they run.
                    sqlTrans.Commit();
                    //-----------------Update Presentversion------------------
                    sQuery = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.3.1.0' WHERE SETTINGS_ID=1";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();

                    //-----------------Update Welcome Screen------------------
                    sQuery = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();

                    //-----------------Update Offline URL Tracking------------------
                    sQuery = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();


                    //-----------------Update Computer patch table------------------
                    sQuery = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();

                }
             }
            catch (Exception ex)
            {
                int iLineNumber = new System.Diagnostics.StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                clsLogToFile.WriteFile("Error on LineNumber: " + iLineNumber.ToString() + "; " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                clsLogToFile.WriteFile("Error for command: " + (sqlCmd != null ? sqlCmd.CommandText : ""), clsLogToFile.LOGTYPE.LogNoHeader, true);
                // The only transaction was committed before any statement ran, so Connection is
                // null on every failure past that point and no rollback is attempted.
                if (sqlTrans != null && sqlTrans.Connection != null)
                {
                    sqlTrans.Rollback();
                }
                isSuccess = false;
            }
            finally
            {
                // Runs on the skip path too, closing the connection that was opened only to be
                // checked against.
                if (sqlConn != null) sqlConn.Close();
                sqlConn = null;
                sqlCmd = null;
                cwdbObj = null;
            }
            return isSuccess;
        }

        public bool UpgradeTo_5_3_3_0() 
        {
            string sQuery = "";
            cwDB cwdbObj = null;
            SqlConnection sqlConn = null;
            SqlTransaction sqlTrans = null;
            SqlCommand sqlCmd = null;
            clsUpgradeSql_5_3_3_0 clsUpgrQuery = new clsUpgradeSql_5_3_3_0();
            int compareVerInt = 0;
            bool isSuccess = true;
            try
            {
                cwdbObj = new cwDB();
                sqlConn = new SqlConnection(cwdbObj.Get_ConnectionString());
                sqlConn.Open();
                compareVerInt = CompareVersions(GetCurrentVerion(), "5.3.3.0", 4);
                if (compareVerInt < 0)
                {
                    sqlTrans = sqlConn.BeginTransaction();
                    sqlCmd = new SqlCommand();
                    sqlCmd.Connection = sqlConn;
                    sqlCmd.Transaction = sqlTrans;

                    //360 added column 
                    sqlCmd.CommandText = clsUpgrQuery.CREATE_ENABLE_SCHEDULE_RESTART();
                    sqlCmd.ExecuteNonQuery();
                    //360 added column
                    sqlCmd.CommandText = clsUpgrQuery.CREATE_PERIODIC_SCHEDULE_RESTART();
                    sqlCmd.ExecuteNonQuery();
                    
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_TABLE_SETTINGS_TABLE_BWTRIMBYVALUE();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.CREATE_COLUMN_ENABLE_USERMODE_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_TABLE_SETTINGS_TABLE_EMAIL_TRACE();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_TABLE_SETTINGS_TABLE_AP_EMAIL_TRACE();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_TABLE_SETTINGS_TABLE_EMAIL_ALERT_TRACE();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_TABLE_SETTINGS_TABLE_USER_ACTIVITY_TRACE();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_TABLE_SETTINGS_TABLE_TROUBLESHOOT();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SETTINGS_TABLE_WEBSERVICE_PORT();
                    sqlCmd.ExecuteNonQuery();
                    //390 added column
                    sqlCmd.CommandText = clsUpgrQuery.CREATE_COLUMN_GROUP_FILTER_SETTING();
                    sqlCmd.ExecuteNonQuery();
                    


                    // Ends phase one. After this point SqlTransaction.Connection is null, so the
                    // catch block skips Rollback and any phase-two statements already run stay
                    // applied.
                    sqlTrans.Commit();

                    //360 added column
                    sqlCmd.CommandText = clsUpgrQuery.UPDATE_ENABLE_SCHEDULE_RESTART_COLUMN();
                    sqlCmd.ExecuteNonQuery();
                    //360 added column
                    sqlCmd.CommandText = clsUpgrQuery.UPDATE_PERIODIC_SCHEDULE_RESTART_COLUMN();
                    sqlCmd.ExecuteNonQuery();
                    
                    //Procedures
                    
                    sqlCmd.CommandText = clsUpgrQuery.CREATE_SP_SCHEDULE_SERVER_RESTART_STATUS();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.CREATE_SP_SET_SCH_SERVER_RESTART();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_PROCEDURE_BW_LOG_TABLE_PUT_DETAILS_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_SETTINGS_GET_REPORT_OPTIONS();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.CREATE_SP_SETTINGS_SET_BW_TRIM_VALUE();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_PROCEDURE_RETRIEVE_DEVICE_INFO();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_PROCEDURE_DEVICE_PUT_LIST_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_PROCEDURE_ALLOWED_LIST_PUT_AP();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_DEVICE_IMPORT_LIST_AP();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_DEVICE_LIST_REMOVE_AP();
                    sqlCmd.ExecuteNonQuery();


                    sqlCmd.CommandText = clsUpgrQuery.UPDATE_GROUP_SETTINGS_TABLE_UIA();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.CREATE_PROCEDURE_GET_GROUP_DETAILS_UIA();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.UPDATE_COLUMN_ENABLE_USERMODE_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.CREATE_SP_SETTINGS_GET_MODE_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.CREATE_SP_SETTINGS_SET_MODE_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.CREATE_SP_BLOCK_GET_ALL_AP_USER();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_BLOCK_GET_ALL_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_BLOCK_SET_STATUS_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_USER_SET_DETAILS();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_COMPUTER_GET_CONNECTED_USERS();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_DEVICE_SCH_GET_ENABLE_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_ALLOWED_GET_ENABLE_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_DEVICE_BLOCK_GET_BLOCK_MSG_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_DEVICE_BLOCK_SET_STATUS_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_USERS_GET_ALL();
                    sqlCmd.ExecuteNonQuery();


                    //360 restart--procedure for restarting server created.
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_PROCEDURE_AUTO_DEL_SCH(); 
                    sqlCmd.ExecuteNonQuery();

                    // 360 Updates the product if any value in both the  column get enabled
                    sqlCmd.CommandText = clsUpgrQuery.UPDATE_DB_SCHEDULE_BOTH(); 
                    sqlCmd.ExecuteNonQuery();

                    // 360 Updates the product if any of the column the  column get enabled[column 1]
                    sqlCmd.CommandText = clsUpgrQuery.UPDATE_DB_SCHEDULE_DEL_URL(); 
                    sqlCmd.ExecuteNonQuery();

                    //380 Updates the product if any of the column the  column get enabled[column 2]
                    sqlCmd.CommandText = clsUpgrQuery.UPDATE_DB_SCHEDULE_DEL_APPLICATION();
                    sqlCmd.ExecuteNonQuery();
                    //380 changes----
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_PROCEDURE_SETTINGS_PORTS_GET();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_PROCEDURE_SETTINGS_PORTS_SET();
                    sqlCmd.ExecuteNonQuery();
                    //-----------------------------------------------
                    //390 changes----------------------------------
                    sqlCmd.CommandText = clsUpgrQuery.CREATE_PROCEDURE_GET_SET_ADVANCE_LOG_SETTINGS();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SETTINGS_SET_ENABLE_LSP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_PROCEDURE_APP_LOG_GET_DATE_RANGE_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_BACKUP_DATABASE();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.CREATE_PROCEDURE_APPLY_FILTER_SETTINGS_NEWGROUP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_COMPUTER_GET_MACID_PM();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.CREATE_SP_IMPORT_DEVICE_LIST_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_PROCEDURE_COMPUTER_GET_NAMES();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_COLUMN_WARNING_MESSAGE_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_GROUP_SET_CLIENT_SETTINGS_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_GET_DB_SCH();
                    sqlCmd.ExecuteNonQuery();

                    //-----------------Update Presentversion------------------
                    sQuery = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.3.3.0' WHERE SETTINGS_ID=1";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();

                    //-----------------Update Welcome Screen------------------
                    sQuery = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();

                    //-----------------Update Offline URL Tracking------------------
                    sQuery = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();


                    //-----------------Update Computer patch table------------------
                    sQuery = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();

                } 
            }
            catch (Exception ex)
            {
                int iLineNumber = new System.Diagnostics.StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                clsLogToFile.WriteFile("Error on LineNumber: " + iLineNumber.ToString() + "; " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                clsLogToFile.WriteFile("Error for command: " + (sqlCmd != null ? sqlCmd.CommandText : ""), clsLogToFile.LOGTYPE.LogNoHeader, true);
                // A failure before the commit finds Connection still set and rolls back phase one.
                // A failure after it finds null and rolls back nothing.
                if (sqlTrans != null && sqlTrans.Connection != null)
                {
                    sqlTrans.Rollback();
                }
                isSuccess = false;
            }
            finally
            {
                if (sqlConn != null) sqlConn.Close();
                sqlConn = null;
                sqlCmd = null;
                cwdbObj = null;
            }
            return isSuccess;
        }

        public bool UpgradeTo_5_3_4_0() 
        {

            SqlConnection sqlConn = null;
            SqlTransaction sqlTrans = null;
            SqlCommand sqlCmd = null;
            cwDB cwdbObj = null;
            // Built before the try block and later passed to the UPDATE_OPERATOR_TABLE_AP call
            // through cwDB.
            obviTor dtTable = new obviTor();
            clsUpgradeSql_5_3_4_0 clsUpgrQuery = new clsUpgradeSql_5_3_4_0();
            // Declared here but constructed inside the try block, so a failure in its constructor
            // is logged and returns false, unlike the query class created above.
            clsSQL_SP_Review_Changes clsSPReviewChanges;
            int compareVerInt = 0;
            bool isSuccess = true;
            try
            {
                clsSPReviewChanges = new clsSQL_SP_Review_Changes();
                cwdbObj = new cwDB();
                sqlConn = new SqlConnection(cwdbObj.Get_ConnectionString());
                sqlConn.Open();
                compareVerInt = CompareVersions(GetCurrentVerion(), "5.3.4.0", 4);
                if (compareVerInt < 0)
                {
                    sqlTrans = sqlConn.BeginTransaction();
                    sqlCmd = new SqlCommand();
                    sqlCmd.Connection = sqlConn;
                    sqlCmd.Transaction = sqlTrans;
                    
                    // Bandwidth control changes
                    String strColumnLength = Convert.ToString(cwdbObj.ExecuteScalarQuery("SELECT COL_LENGTH('GROUP_PORT_TABLE', 'PORT_END_RANGE');"));
                    if (string.IsNullOrEmpty(strColumnLength))
                    {
                        sqlCmd.CommandText = clsUpgrQuery.ALTER_TABLE_GROUP_PORT_TABLE();
                        sqlCmd.ExecuteNonQuery();
                    }
                    // Bandwidth control changes
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_COLUMN_DEVICELIST_TABLE();
                    sqlCmd.ExecuteNonQuery();

                    // Closes the transactional phase after the guarded column change and the
                    // DEVICELIST change. From the next statement on, nothing can be rolled back.
                    sqlTrans.Commit(); // Bandwith Control changes

                    // Runs in autocommit. A failure here still leaves both committed table changes
                    // in place.
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_BACKUP_DATABASE();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_GROUP_PORTS_GET_BC();//Bandwidth control
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_GROUP_PORT_PUT_DBUPDATER_BC();//Bandwidth control
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_GROUP_PORT_PUT_BC();//Bandwidth control
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_COPY_SET_SETTING_BC();//Bandwidth control
                    sqlCmd.ExecuteNonQuery();

                    // Added missing column  RecordDate for  define TEL_APPLICATION and TEL_APPLICATION_SUMMARY with default value
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_PUT_APP_LOG_TABLE_CURR();
                    sqlCmd.ExecuteNonQuery();
                    //////// Web services dynamic table creation
                    sqlCmd.CommandText = clsUpgrQuery.CREATE_TEL_APPL_ACTIVETIME_GET_PCMODE_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.CREATE_TEL_APPL_ACTIVETIME_GET_USERMODE_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.CREATE_TEL_GRAPH_APPL_GET_PCMODE_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.CREATE_TEL_GRAPH_APPL_GET_USERMODE_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.CREATE_TEL_SOCIAL_DOMAIN_USERMODE_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.CREATE_TEL_SP_SOCIAL_GET_USERMODE_BR();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsUpgrQuery.CREATE_TEL_SOCIAL_DOMAIN_PCMODE_BR();
                    sqlCmd.ExecuteNonQuery();
                    /////////////////////////// end of webservices code

                    // Wake on lan-//640
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_TABLE_GROUP_SETTINGS_TABLE_WOL();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.CREATE_PROCEDURE_GET_SET_WOL_GROUP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.UPDATE_GROUP_SETTINGS_TABLE_WOL();
                    sqlCmd.ExecuteNonQuery();

                    // Client option view password-// 640 changes
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_TABLE_GROUP_SETTINGS_TABLE_CLIENT_PWD();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_CLIENT_SET_PASSWORD();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_CLIENTSETTINGS_GET_GROUP();
                    sqlCmd.ExecuteNonQuery();

                    //-------USB file operation------//640 changes
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_USB_FILE_OPERATIONS_PCMODE_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_USB_FILE_OPERATIONS_USERMODE_AP();
                    sqlCmd.ExecuteNonQuery();
                    
                    //-------comments-//640 changes
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_DEVICES_ACCESSED_ALL_USER_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_DEVICES_ALLOW_BLOCK_USERMODE_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_DEVICES_ALLOWED_USERMODE_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SP_DEVICES_BLOCKED_USERMODE_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_TOPTEN_ACTIVE_COMPUTERS_AP();
                    sqlCmd.ExecuteNonQuery();

                    //-----------------------------071/640-----------------------------------------------
                    sqlCmd.CommandText = clsUpgrQuery.CREATE_SP_COMPUTER_GET_CONNECTED_NAMES();
                    sqlCmd.ExecuteNonQuery();

                    //------------USB FILE OPERATIONS------------640
                    sqlCmd.CommandText = clsUpgrQuery.UPDATE_PROFILE_DETAILS_TABLE_AP_FILE_OPERATIONS_VALUE();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.UPDATE_PROFILE_DETAILS_TABLE_AP_FILE_OPERATIONS_DEFAULTVALUES();
                    sqlCmd.ExecuteNonQuery();

                    //-------640----------file operation

                    sqlCmd.CommandText = clsUpgrQuery.UPDATE_PROFILE_DETAILS_TABLE_AP_REPORT_TYPE();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_BLOCK_SET_STATUS_AP();
                    sqlCmd.ExecuteNonQuery();

                    // collapsable-tableview

                 //PC MODE
                   
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SITES_VISITED_GET_PCMODE_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SITES_VISITED_GET_USERMODE_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_DOMAIN_VISITED_GET_PCMODE_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_DOMAIN_VISTED_GET_USERMODE_BR();
                    sqlCmd.ExecuteNonQuery();

                    //------------specific urls-----------//640
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SPECIFIC_URLS_GET_PC_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_SPECIFIC_URLS_GET_USER_BR();
                    sqlCmd.ExecuteNonQuery();

                    //--------------category urls--------//640
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_CATEGORY_URL_PCMODE_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_CATEGORY_URL_USER_BR();
                    sqlCmd.ExecuteNonQuery();

                    //-------new code------640

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_CATEGORY_URL_BLOCK_PCMODE_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_CATEGORY_URL_BLOCK_USER_BR();
                    sqlCmd.ExecuteNonQuery();

                    //---------------640

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_BANDWIDTH_GET_PC_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_BANDWIDTH_GET_USER_BR();
                    sqlCmd.ExecuteNonQuery();
                    // End of collapsable-tableview
                  

                    // operator
                    sqlCmd.CommandText = clsUpgrQuery.ALTER_PROCEDURE_OPERATOR_PUT();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.UPDATE_OPERATOR_TABLE();
                    sqlCmd.ExecuteNonQuery();
                    
                    // Runs a stored procedure through cwDB with dtTable rather than through
                    // sqlCmd. The two operator statements before it ran in autocommit, so their
                    // changes are already committed when it starts.
                    cwdbObj.ExecuteStoredProcedure("UPDATE_OPERATOR_TABLE_AP", dtTable);

                    
                    // end of operator

                    clsUpgrQuery.DEFAULT_BANDWIDTH_VALUE();
                    // Also runs outside sqlCmd. It comes before the four device procedure
                    // statements, which are the last steps of this method.
                    clsSPReviewChanges.Execute_StoredProcedures();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_STORED_PROCEDURE_DEVICE_PUT_LIST_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_STORED_PROCEDURE_RETRIEVE_DEVICE_INFO();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_STORED_PROCEDURE_DEVICE_IMPORT_LIST_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsUpgrQuery.ALTER_STORED_PROCEDURE_IMPORT_DEVICE_LIST_AP();
                    sqlCmd.ExecuteNonQuery();
                } 
            }
            catch (Exception ex)
            {
                int iLineNumber = new System.Diagnostics.StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                clsLogToFile.WriteFile("Error on LineNumber: " + iLineNumber.ToString() + "; " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                // Errors from the cwDB or helper-class calls also land here, so the logged command
                // may be an earlier sqlCmd statement that had already succeeded.
                clsLogToFile.WriteFile("Error for command: " + (sqlCmd != null ? sqlCmd.CommandText : ""), clsLogToFile.LOGTYPE.LogNoHeader, true);
                if (sqlTrans != null && sqlTrans.Connection != null)
                {
                    sqlTrans.Rollback();
                }
                isSuccess = false;
            }
            finally
            {
                // Closes the connection whether the list finished, failed part way, or was
                // skipped.
                if (sqlConn != null) sqlConn.Close();
                sqlConn = null;
                sqlCmd = null;
                cwdbObj = null;
            }
            return isSuccess;
        }

        public bool UpgradeTo_5_4_100_0() 
        {
            string sQuery = "";
            cwDB cwdbObj = null;
            SqlConnection sqlConn = null;
            SqlTransaction sqlTrans = null;
            SqlCommand sqlCmd = null;
            int compareVerInt = 0;
            bool isSuccess = true;
            try
            {
                cwdbObj = new cwDB();
                sqlConn = new SqlConnection(cwdbObj.Get_ConnectionString());
                sqlConn.Open();
                compareVerInt = CompareVersions(GetCurrentVerion(), "5.4.100.0", 4);
                if (compareVerInt < 0)
                {
                    sqlTrans = sqlConn.BeginTransaction();
                    sqlCmd = new SqlCommand();
                    sqlCmd.Connection = sqlConn;
                    sqlCmd.Transaction = sqlTrans;                   

                    //-----------------Update Presentversion------------------
                    sQuery = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.4.100.0' WHERE SETTINGS_ID=1";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();

                    //-----------------Update Welcome Screen------------------
                    sQuery = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();

                    //-----------------Update Offline URL Tracking------------------
                    sQuery = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();


                    //-----------------Update Computer patch table------------------
                    sQuery = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();
                    // The single commit makes the stamp, the two flag updates and the deletion
                    // visible together.
                    sqlTrans.Commit();
                }
             }
            catch (Exception ex)
            {
                int iLineNumber = new System.Diagnostics.StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                clsLogToFile.WriteFile("Error on LineNumber: " + iLineNumber.ToString() + "; " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                clsLogToFile.WriteFile("Error for command: " + (sqlCmd != null ? sqlCmd.CommandText : ""), clsLogToFile.LOGTYPE.LogNoHeader, true);
                // Only null is checked because the commit is the last statement of the try block.
                // Any exception caught here came from the steps before the commit or from the
                // commit itself.
                if (sqlTrans != null)
                {
                    sqlTrans.Rollback();
                }
                isSuccess = false;
            }
            finally
            {
                if (sqlConn != null) sqlConn.Close();
                sqlConn = null;
                sqlCmd = null;
                cwdbObj = null;
            }
            return isSuccess;
        }

        public bool UpgradeTo_5_4_200_0() 
        {
            string sQuery = "";
            cwDB cwdbObj = null;
            SqlConnection sqlConn = null;
            SqlTransaction sqlTrans = null;
            SqlCommand sqlCmd = null;
            int compareVerInt = 0;
            bool isSuccess = true;
            // This query object supplies the text of every statement below except the four
            // settings statements at the end.
            clsUpgradeSql_5_4_200_0 clsSql = new clsUpgradeSql_5_4_200_0();
            try
            {
                cwdbObj = new cwDB();
                sqlConn = new SqlConnection(cwdbObj.Get_ConnectionString());
                sqlConn.Open();
                compareVerInt = CompareVersions(GetCurrentVerion(), "5.4.200.0", 4);
                if (compareVerInt < 0)
                {
                    sqlTrans = sqlConn.BeginTransaction();
                    sqlCmd = new SqlCommand();
                    sqlCmd.Connection = sqlConn;
                    sqlCmd.Transaction = sqlTrans;


                    // c130 changes//tech-UIA
                    sqlCmd.CommandText = clsSql.ALTER_ADD_DAYCOUNT_EMAIL_SCHEDULER_TABLE();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsSql.ALTER_ADD_NOTIFY_STATUS_EMAIL_SETTINGS_TABLE();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsSql.ALTER_ADD_ENABLE_CREDENTIALS_EMAIL_SETTINGS_TABLE();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsSql.ALTER_ADD_DOMAIN_NAME_EMAIL_SETTINGS_TABLE();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsSql.ALTER_ADD_USERNAME_EMAIL_SETTINGS_TABLE();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsSql.ALTER_ADD_PASSWORD_EMAIL_SETTINGS_TABLE();
                    sqlCmd.ExecuteNonQuery();
                    //392
                    sqlCmd.CommandText = clsSql.ADD_ENABLE_WS_UPLOAD();
                    sqlCmd.ExecuteNonQuery();
                    //end of c130.
                    sqlCmd.CommandText = clsSql.ALTER_EMAIL_GET_SCHEDULER_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsSql.ALTER_EMAIL_PUT_SCHEDULER_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsSql.ALTER_EMAIL_SCH_GET_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsSql.ALTER_GET_EMAIL_CONFIGURATION();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsSql.CREATE_PROCEDURE_EMAIL_GETNAME_SETTINGS_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsSql.CREATE_BW_LOG_GET_DATE_RANGE();
                    sqlCmd.ExecuteNonQuery();


                    //Active Directory Changes 
                    sqlCmd.CommandText = clsSql.View_USERS_IMPORT_APVUSER_COUNT_AP();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsSql.SP_USERS_IMPORTED_AP();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsSql.SP_CREATE_USER_FEATURES_GET_IMPORTED();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsSql.SP_ALTER_USERS_GET_ALL();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsSql.ALTER_PROCEDURE_SETTINGS_PORTS_GET();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsSql.ALTER_SETTINGS_PORTS_SET();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsSql.ALTER_SETTINGS_GET_SERVERPORTS();
                    sqlCmd.ExecuteNonQuery();

                    // custom para view
                    sqlCmd.CommandText = clsSql.QUERY_UPDATE_SET_LIC_TO_USERS_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsSql.ALTER_SP_DEVICES_ACCESSED_ALL_PCMODE_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsSql.ALTER_SP_DEVICES_ALLOWED_PCMODE_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsSql.ALTER_SP_DEVICES_ALLOW_BLOCK_PCMODE_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsSql.ALTER_SP_DEVICES_BLOCKED_USERMODE_AP();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsSql.ALTER_SP_DEVICES_BLOCKED_PCMODE_AP();
                    sqlCmd.ExecuteNonQuery();
                    sqlCmd.CommandText = clsSql.CREATE_ALLOWED_LIST_PUT_AP_MIGR();
                    sqlCmd.ExecuteNonQuery();
                    
                    // Top10 Policy Hits Report
                    sqlCmd.CommandText = clsSql.ALTER_TOPTEN_COMPUTER_GET_BR();
                    sqlCmd.ExecuteNonQuery();

                    sqlCmd.CommandText = clsSql.ALTER_TOPTEN_USER_GET_BR();
                    sqlCmd.ExecuteNonQuery();
                    
                    //-----------------Update Presentversion------------------
                    sQuery = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.4.200.0' WHERE SETTINGS_ID=1";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();

                    //-----------------Update Welcome Screen------------------
                    sQuery = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();

                    //-----------------Update Offline URL Tracking------------------
                    sQuery = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();


                    //-----------------Update Computer patch table------------------
                    sQuery = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    sqlCmd.CommandText = sQuery;
                    sqlCmd.ExecuteNonQuery();
                    // Nothing before this commit is visible as committed. A failure earlier leaves
                    // the database as it was before the method ran.
                    sqlTrans.Commit();
                }
            }
            catch (Exception ex)
            {
                int iLineNumber = new System.Diagnostics.StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                clsLogToFile.WriteFile("Error on LineNumber: " + iLineNumber.ToString() + "; " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                clsLogToFile.WriteFile("Error for command: " + (sqlCmd != null ? sqlCmd.CommandText : ""), clsLogToFile.LOGTYPE.LogNoHeader, true);
                // Any exception before the commit leaves sqlTrans pending, and Rollback undoes
                // every statement this method has run so far.
                if (sqlTrans != null)
                {
                    sqlTrans.Rollback();
                }
                isSuccess = false;
            }
            finally
            {
                // Closing the connection here also ends the transaction if it is still pending.
                if (sqlConn != null) sqlConn.Close();
                sqlConn = null;
                sqlCmd = null;
                cwdbObj = null;
            }
            return isSuccess;
        }

    }
}
