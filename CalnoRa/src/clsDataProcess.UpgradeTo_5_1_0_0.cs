using System;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa
{
    public partial class clsDataProcess
    {
        /// <summary>
        /// Returns true when no upgrade is needed or when every statement succeeds, and false when
        /// any step throws. The caller gets no exception, only the flag and the log entries.
        /// </summary>
        public bool UpgradeTo_5_1_0_0()
        {
            string CmdText = "";
            // default(FbTransaction) is null, so the catch block only rolls back once a
            // transaction has been started and has not yet been committed.
            FbTransaction objTran = default(FbTransaction);
            FbConnection objConn = null;
            FbCommand objCmd = null;
            // Supplies the SQL text for each step, so this method decides only the order and the
            // conditions. Every ExecuteNonQuery runs whatever string the matching upgrade method
            // returns.
            CalnoRa.Upgrade.clsUpgrade_5_1_0_0 objUpgrade = new CalnoRa.Upgrade.clsUpgrade_5_1_0_0();
            cwDB objDB;

            int intCompare = 0;
            bool blnRetVal = true;

            try
            {
                objDB = new cwDB();
                // The connection comes from cwDB's connection string and is used only by this
                // method. The finally block closes it whether or not the upgrade succeeds.
                objConn = new FbConnection(objDB.Get_ConnectionString());
                objConn.Open();

                //UPGRADE OPERATIONS 
                intCompare = CompareVersions(GetCurrentVerion(), "5.1.0.0", 4);
                if (intCompare < 0)
                {
                    // One command object carries every statement below. Its Transaction is set
                    // only here, so all later statements reuse this same command and connection.
                    objTran = objConn.BeginTransaction();
                    objCmd = new FbCommand();
                    objCmd.Connection = objConn;
                    objCmd.Transaction = objTran;

                    // The version stamp is written first but sits in the same transaction as the
                    // schema changes that follow. If any of them fails, the rollback also removes
                    // the new version number, and a later run retries the whole group.
                    CmdText = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.1.0.0' WHERE SETTINGS_ID=1";
                    objCmd.CommandText = CmdText;
                    objCmd.ExecuteNonQuery();

                    // Each pair of lines swaps in the next SQL text and executes it at once. The
                    // order matters where later statements alter or index objects that earlier
                    // ones create, such as the app log and profile app tables.
                    objCmd.CommandText = objUpgrade.CREATE_APP_LOG_TABLE_CURR();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ADD_COLUMN_MAINTENANCE_PERIOD_TO_REGISTRATION_TABLE();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ADD_COLUMN_MAINTENANCE_STATUS_TO_REGISTRATION_TABLE();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CHECK_APP_LOG_TABLE_EXISTS();
                    // These existence checks are sent as non-queries, so any rows they might
                    // return are ignored. Their effect comes only from the SQL text the upgrade
                    // class produces.
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CHECK_EX_APP_TABLE_EXISTS();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_COLUMN_END_TIME_IN_APP_LOG_TABLE();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_COLUMN_START_TIME_IN_APP_LOG_TABLE();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ADD_COLUMN_APP_DESC_TO_APP_LOG_TABLE();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ADD_COLUMN_APP_DATE_TO_APP_LOG_TABLE();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ADD_COLUMN_APP_HOUR_TO_APP_LOG_TABLE();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ADD_COLUMN_ISALIVE_TO_APP_LOG_TABLE();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CREATE_PROFILE_APP_TABLE();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_TABLE_SETTINGS_TABLE();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_COLUMN_ADD_MAINTENANCE_APPLIED_DATE();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_COLUMN_ADD_MAINTENANCE_STOP_DATE();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_TABLE_POWER_POLICY_TABLE_ADD_PASSWORD_PLUGGED();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_TABLE_POWER_POLICY_TABLE_ADD_PASSWORD_BATTERY();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_TABLE_GROUP_TRACK_SCHEDULER_TABLE_ADD_TRACKING_TYPE();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_TABLE_ADD_SHOW_MAINTENANCE_WINDOW();
                    objCmd.ExecuteNonQuery();


                    // Everything from the version stamp down to this point becomes permanent
                    // together here.
                    objTran.Commit();
                    // Clearing the reference means a failure from here on is not rolled back by
                    // the catch block. The version stamp and the first group of statements stay in
                    // place, while the statements already run after the commit keep whatever
                    // effect they had.
                    objTran = null;

                    // This second part runs outside the committed transaction, on the same command
                    // object.
                    objCmd.CommandText = objUpgrade.CHECK_GEN_APP_TABLE_EXISTS();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CHECK_TRIGGER_APP_TABLE_EXISTS();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CHECK_GEN_EX_APP_TABLE_EXISTS();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CHECK_TRIGGER_EX_APP_TABLE_EXISTS();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CHECK_FK_APP_TABLE_EXISTS();
                    objCmd.ExecuteNonQuery();

                    // GETPK_EXISTS is called on the upgrade object and not through objCmd, and its
                    // string result is compared with "0". The primary key is added only when the
                    // result is exactly "0". Any other string, including an empty one, skips the
                    // add.
                    if (objUpgrade.GETPK_EXISTS("EX_APP_TABLE") == "0")
                    {
                        objCmd.CommandText = objUpgrade.ADD_PK_EX_APP_TABLE();
                        objCmd.ExecuteNonQuery();
                    }

                    if (objUpgrade.GETPK_EXISTS("APP_LOG_TABLE") == "0")
                    {
                        objCmd.CommandText = objUpgrade.ADD_PK_APP_LOG_TABLE();
                        objCmd.ExecuteNonQuery();
                    }

                    objCmd.CommandText = objUpgrade.CHECK_INDEX_ADD_INDEX_CUID_EXISTS();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CHECK_COL_ENABLE_APP_TRACKING_EXISTS();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CHECK_COL_ENABLE_APP_EXCLUDE_LISTS_EXISTS();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CHECK_COL_ENABLE_UPLOAD_APPLICATIONS_EXISTS();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CHECK_COL_COLUMN_OFFLINE_APPLICATION_TRACKING();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CHECK_ADD_INDEX_ID();
                    objCmd.ExecuteNonQuery();


                    // Stored procedures guarded by GETSP_EXISTS are created only when the check
                    // returns "0". The unguarded CHECK_ statements nearby are executed on every
                    // run that reaches them.
                    if (objUpgrade.GETSP_EXISTS("APP_LOG_PUT") == "0")
                    {
                        objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_APP_LOG_PUT();
                        objCmd.ExecuteNonQuery();
                    }

                    if (objUpgrade.GETSP_EXISTS("APP_LOG_GET") == "0")
                    {
                        objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_APP_LOG_GET();
                        objCmd.ExecuteNonQuery();
                    }

                    objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_SETTINGS_SET_ENABLE_APP_TRACK();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_SETTINGS_SET_ENABLE_APP_EXCLUDE();
                    objCmd.ExecuteNonQuery();


                    objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_SETTINGS_SET_ENABLE_APP_UPLOAD();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CHECK_ALTER_SP_SETTINGS_GET_REPORT_OPTIONS();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_GET_APP_COUNT();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_PUT_EX_APP();
                    objCmd.ExecuteNonQuery();

                    // The procedure name checked here is REMOVE_ALL_EX_APP, while the statement
                    // comes from CHECK_CREATE_SP_REMOVE_. The name passed to GETSP_EXISTS is what
                    // decides whether it runs.
                    if (objUpgrade.GETSP_EXISTS("REMOVE_ALL_EX_APP") == "0")
                    {
                        objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_REMOVE_();
                        objCmd.ExecuteNonQuery();
                    }

                    //from 5.1.3.8
                    objCmd.CommandText = objUpgrade.CHECK_ALTER_SP_SET_DB_SCH();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CHECK_ALTER_GROUP_SET_CLIENT_SETTINGS_BR();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CHECK_ALTER_SP_GROUP_GET_CLIENT_SETTINGS_BR();
                    objCmd.ExecuteNonQuery();

                    if (objUpgrade.GETSP_EXISTS("AUTO_DEL_SCH") == "0")
                    {
                        objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_AUTO_DEL_();
                        objCmd.ExecuteNonQuery();
                    }

                    //End of 5.1.3.8

                    //from 5.1.4.0
                    if (objUpgrade.GETSP_EXISTS("SETTINGS_GET_APP_BR") == "0")
                    {
                        objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_SETTINGS_GET_APP_BR();
                        objCmd.ExecuteNonQuery();
                    }

                    // Same guard pattern as above: each named procedure is created only when
                    // GETSP_EXISTS returns "0" for that name.
                    if (objUpgrade.GETSP_EXISTS("REMOVE_APP_EXLUDE_LIST") == "0")
                    {
                        objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_REMOVE_APP_EXLUDE_LIST();
                        objCmd.ExecuteNonQuery();
                    }

                    if (objUpgrade.GETSP_EXISTS("APP_LOG_REMOVE_BR") == "0")
                    {
                        objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_APP_LOG_REMOVE_BR();
                        objCmd.ExecuteNonQuery();
                    }

                    if (objUpgrade.GETSP_EXISTS("GET_COUNT_EX_APP") == "0")
                    {
                        objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_GET_COUNT_EX_APP();
                        objCmd.ExecuteNonQuery();
                    }

                    if (objUpgrade.GETSP_EXISTS("GET_CUID_BY_USERID") == "0")
                    {
                        objCmd.CommandText = objUpgrade.CHECK_ALTER_CREATE_SP_GET_CUID_BY_USERID();
                        objCmd.ExecuteNonQuery();
                    }

                    if (objUpgrade.GETSP_EXISTS("APP_TRACK_GET_PCMODE_BR") == "0")
                    {
                        objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_APP_TRACK_GET_PCMODE_BR();
                        objCmd.ExecuteNonQuery();
                    }

                    if (objUpgrade.GETSP_EXISTS("GET_CUID_USERMODE_APP_BR") == "0")
                    {
                        objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_GET_CUID_USERMODE_APP_BR();
                        objCmd.ExecuteNonQuery();
                    }

                    if (objUpgrade.GETSP_EXISTS("APP_TRACK_GET_USERMODE_BR") == "0")
                    {
                        objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_APP_TRACK_GET_USERMODE_BR();
                        objCmd.ExecuteNonQuery();
                    }

                    if (objUpgrade.GETSP_EXISTS("APP_SUMMARY_GET_PC_BR") == "0")
                    {
                        objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_APP_SUMMARY_GET_PC_BR();
                        objCmd.ExecuteNonQuery();
                    }

                    if (objUpgrade.GETSP_EXISTS("APP_SUMMARY_GET_USER_BR") == "0")
                    {
                        objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_APP_SUMMARY_GET_USER_BR();
                        objCmd.ExecuteNonQuery();
                    }

                    // REMOVE_APP_EXLUDE_LIST is checked a second time, now for the _BR statement.
                    // If the earlier block created the procedure and GETSP_EXISTS now reports it,
                    // this statement is skipped. A later step still alters the procedure without
                    // any condition.
                    if (objUpgrade.GETSP_EXISTS("REMOVE_APP_EXLUDE_LIST") == "0")
                    {
                        objCmd.CommandText = objUpgrade.CHECK_CREATE_SP_REMOVE_APP_EXLUDE_LIST_BR();
                        objCmd.ExecuteNonQuery();
                    }

                    objCmd.CommandText = objUpgrade.CHECK_UPDATEGROUPCOLUMN();
                    objCmd.ExecuteNonQuery();

                    //End of 5.1.4.0

                    //from 5.1.5.0
                    objCmd.CommandText = objUpgrade.CHECK_UPDATE_COLUMNVALUES();
                    // From here on, statements run without any existence guard. A failure in any
                    // one of them stops the sequence, and the statements after it do not run.
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CREATE_VIEW_APP_LOG_TABLE();
                    objCmd.ExecuteNonQuery();
                    // The generator and trigger are created after the view and before the column
                    // and key changes to the current app log table further down.
                    objCmd.CommandText = objUpgrade.CREATE_GENERATOR_APP_LOG_CURR_TABLE();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.CREATE_TRIGGER_APP_LOG_CURR_TABLE();
                    objCmd.ExecuteNonQuery();
                    
                    // The profile app generator is created, then set, then used by the insert
                    // trigger. The primary key and foreign key on the profile app table follow
                    // only after that, so these five steps depend on this order.
                    objCmd.CommandText = objUpgrade.CREATE_GENERATOR_FOR_PROFILE_APP_ID();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.SET_GENERATOR_FOR_PROFILE_APP_ID();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.CREATE_TRIGGER_BI_PROFILE_APP_TABLE();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.ALTER_COLUMN_ADD_PK_To_PROFILE_APP_ID_IN_PROFILE_APP_TABLE();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.ALTER_COLUMN_ADD_FK_To_PROFILE_ID_IN_PROFILE_APP_TABLE();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.ALTER_COLUMN_APP_ID_APP_LOG_CURR_TABLE();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.ALTER_COLUMN_CUID_FK_APP_LOG_CURR_TABLE();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.CREATE_GRAPH_APPL_GET_PCMODE_BR();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.CREATE_GRAPH_APPL_GET_USERMODE_BR();
                    objCmd.ExecuteNonQuery();


                    // These two data updates fill the password and tracking type columns. Those
                    // columns were added in the committed first group, so they exist by the time
                    // these statements run.
                    objCmd.CommandText = objUpgrade.UPDATE_POWER_POLICY_TABLE_COLUMNS_PASSWORD_BATTERY_PASSWORD_PLUGGED();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.UPDATE_GROUP_TRACK_SCHEDULER_TABLE_COLUMN_TRACKING_TYPE();
                    objCmd.ExecuteNonQuery();

                    // Indexes on the current and main app log tables are added after the column
                    // changes to the current table above.
                    objCmd.CommandText = objUpgrade.ADD_IDX_APP_CURR_CUID();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.ADD_IDX_APP_CURR_DATE_HOUR();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.ADD_IDX_APP_LOG_DATE_HOUR();
                    objCmd.ExecuteNonQuery();
                    
                    // The procedures defined from here use the tables, columns and indexes created
                    // earlier in this method, so they are kept after those steps.
                    objCmd.CommandText = objUpgrade.SP_PUT_APP_LOG_TABLE_CURR();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.SP_APP_LOG_PUT();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.ALTER_SP_APP_LOG_REMOVE_BR();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.SP_DEL_APP_CURR_LOG();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.SP_GET_DISTINCT_APP_LOG();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.SP_GET_MAINTENANCE_PERIOD();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.SP_GET_MAINTENANCE_REMAINING();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.SP_MOVE_APP_CURR_TO_APP_TABLE();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.SP_REGISTRATION_GET_DETAILS_ALL();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.SP_REGISTRATION_PUT_DETAILS();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.SP_REGISTRATION_SET_DETAILS();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.SP_SET_MAINTAINENCE_PERIOD();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.SP_UPDATE_MAINTENANCE_PERIOD();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.SP_GET_MAINTENANCE_DETAILS_ALL();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_SP_GET_REGISTRATION_DETAILS();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.CREATE_SP_SET_MAINTENANCE_WINDOW();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.CREATE_SP_GET_MAINTENANCE_WINDOW();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_SP_REMOVE_APP_EXLUDE_LIST();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.CREATE_SP_GROUP_GET_BLACKLIST_APPS_BR();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.CREATE_SP_PROFILE_APP_GET_COUNT_BR();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.CREATE_SP_PROFILE_APP_REMOVE_ALL_BR();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.CREATE_SP_PROFILE_APP_PUT_BR();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.CREATE_SP_PROFILE_APP_GET_BR();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.CREATE_SP_APPS_GET_SPECIFIED_BR();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.CREATE_SP_SPECIFIC_APPS_GET_PC_BR();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.CREATE_SP_SPECIFIC_APPS_GET_USER_BR();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.CREATE_SP_APPL_ACTIVETIM_GET_PCMODE_BR();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.CREATE_SP_APPL_ACTIVETIME_GET_USERMODE_BR();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.ALTER_SP_APP_SUMMARY_GET_PC_BR();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.ALTER_SP_APP_SUMMARY_GET_USER_BR();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.APP_LOG_GET_DATE_RANGE_BR();
                    objCmd.ExecuteNonQuery();
                    // ALTER_SP_GET_REGISTRATION_DETAILS runs a second time here, after the
                    // maintenance window procedures and the app summary changes.
                    objCmd.CommandText = objUpgrade.ALTER_SP_GET_REGISTRATION_DETAILS();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.UPDATE_COLUMN_SHOW_MAINTENANCE_WINDOW();
                    objCmd.ExecuteNonQuery();

                    //End of 5.1.5.0

                    //from 5.1.6.0

                    objCmd.CommandText = objUpgrade.ALTER_SP_SETTINGS_SET_ENABLE_APP_UPLOAD();
                    // These procedure changes depend on settings columns created or checked
                    // earlier in the run, so they are kept after those steps.
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_SP_SETTINGS_GET_BACKUP_SCH();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_SP_SETTINGS_SET_BACKUP_SCH();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.CREATE_SP_SET_BACKUP_PATH();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_SP_COMPUTER_FEATURES_GET_ALL();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_SP_POWER_POLICY_GET_TABLE();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_SP_POWER_POLICY_SET_TABLE();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_SP_GROUP_TRACK_SCH_PUT_BR();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_SP_GROUP_GET_TRACK_SCHEDULER_BR();
                    objCmd.ExecuteNonQuery();

                    objCmd.CommandText = objUpgrade.ALTER_SP_COPY_GROUP_SETTINGS_BR();
                    objCmd.ExecuteNonQuery();

                    // This column data update runs after the procedure changes just above it.
                    objCmd.CommandText = objUpgrade.UPDATE_COLUMN_ENABLE_UPLOAD_APPLICATIONS();
                    objCmd.ExecuteNonQuery();


                    //FROM 5.1.7.0
                    objCmd.CommandText = objUpgrade.INSERT_CATEGORIES_INTERNALCATEGORY();
                    // Each call adds one fixed category row. If one insert fails, the categories
                    // after it are not added and the method returns false.
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.INSERT_CATEGORIES_CONSUMERREVIEWS();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.INSERT_CATEGORIES_LEGALMOVIES();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.INSERT_CATEGORIES_LEGALSONGS();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.INSERT_CATEGORIES_BITCOIN();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.INSERT_CATEGORIES_REWARDS();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.INSERT_CATEGORIES_LEVEL_ERROR();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.INSERT_CATEGORIES_LEVEL_CONTENT();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.INSERT_CATEGORIES_VICTIMHELP();
                    objCmd.ExecuteNonQuery();
                    objCmd.CommandText = objUpgrade.INSERT_CATEGORIES_PHOTOGRAPHY();
                    objCmd.ExecuteNonQuery();
                    //End of 5.1.7.0


                    //from 5.1.8.0
                    CmdText = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    // This update has no WHERE clause, unlike the version stamp, so it sets
                    // SHOW_WELCOME_SCREEN to 1 on every row of SETTINGS_TABLE.
                    objCmd.CommandText = CmdText;
                    objCmd.ExecuteNonQuery();

                    //from 5.1.9.0
                    CmdText = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    // This statement sets OFFLINE_URL_TRACKING to 1 on every group row,
                    // overwriting any value already stored.
                    objCmd.CommandText = CmdText;
                    objCmd.ExecuteNonQuery();

                    CmdText = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    objCmd.CommandText = CmdText;
                    // This statement empties COMPUTER_PATCH_TABLE entirely. Because it runs after
                    // the commit, the rows are not brought back if the upgrade fails afterwards.
                    objCmd.ExecuteNonQuery();
                }


            }
            catch (Exception ex)
            {
                // A rollback happens only while the first group's transaction is still open. After
                // the commit, objTran is null and nothing is undone.
                if (objTran != null)
                {
                    objTran.Rollback();
                }
                // Frame 0 of the exception's stack trace gives the line where it was thrown. This
                // is 0 when no line information is available.
                int intErrLineNo = new StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                // The log entry combines that line number, the HRESULT from
                // Marshal.GetHRForException, the message and the stack trace, all as one error
                // entry.
                clsLogToFile.WriteFile("Error on LineNumber: " + intErrLineNo + "; " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                // CommandText holds the last SQL assigned to the command. If an upgrade method
                // throws while building the next text, this logs the previous statement and not
                // the one that failed.
                if (objCmd != null)
                {
                    clsLogToFile.WriteFile("Error for command: " + objCmd.CommandText, clsLogToFile.LOGTYPE.LogNoHeader, true);
                }
                // Any exception, from the connection, a statement or a check, ends the run and is
                // reported only through this false result.
                blnRetVal = false;
            }
            finally
            {
                // The connection is closed only when it exists and is not already closed. If the
                // constructor or the connection string lookup threw, objConn is still null and
                // nothing is closed.
                if (objConn != null && objConn.State != ConnectionState.Closed)
                {
                    objConn.Close();
                }
                objConn = null;
                objCmd = null;
                objDB = null;
            }

            // Returns true for both an upgraded database and one that needed no upgrade, so
            // callers cannot tell these two cases apart from this value.
            return blnRetVal;
        }
    }
}
