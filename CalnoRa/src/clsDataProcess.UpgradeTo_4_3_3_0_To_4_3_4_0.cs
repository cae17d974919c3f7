using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa
{
    public partial class clsDataProcess
    {
        public void UpgradeTo_4_3_3_0()
        {
            // Holds each SQL text just before it becomes the command text; it is overwritten at
            // every step, so it never holds more than one statement.
            string strCommand = "";

            // Stays null until the version check passes, and is set back to null right after the
            // commit; the catch block uses this to decide whether a rollback is possible.
            FbTransaction transaction = null;
            FbConnection connection = null;
            FbCommand cmnd = null;
            cwDB oDB;
            clsUpgrade_4_3_3_0 clsUpgrade = null;

            // Receives the CompareVersions result; only its sign is used below.
            Int32 intStatus = 0;

            try
            {
                // The helper's methods return the SQL strings run below; this method never builds
                // those statements itself.
                clsUpgrade = new clsUpgrade_4_3_3_0();
                oDB = new cwDB();
                // The connection is opened before the version check, so it is opened and closed
                // even when no upgrade is needed.
                connection = new FbConnection(oDB.Get_ConnectionString());
                connection.Open();

                // Only a negative result runs the upgrade; zero or any positive value skips the
                // whole block and goes straight to finally without executing any SQL.
                intStatus = CompareVersions(GetCurrentVerion(), "4.3.3.0", 4);

                if (intStatus < 0)
                {
                    // A single command is bound to this transaction and reused for every statement
                    // until the commit, so all of those statements succeed or fail as one unit.
                    transaction = connection.BeginTransaction();
                    cmnd = new FbCommand();
                    cmnd.Connection = connection;
                    cmnd.Transaction = transaction;

                    // Statements run strictly in the order written; the first one that throws
                    // jumps to the catch block, and the rollback there undoes every earlier
                    // statement in this transaction, schema changes included.
                    strCommand = clsUpgrade.URL_LOG_TABLE_ADD_ACTIVE_PERIOD();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.URL_LOG_TABLE_DESC_ACTIVE_PERIOD();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // The settings columns added in this group are the ones the UPDATE after the
                    // commit fills with starting values.
                    strCommand = clsUpgrade.SETTINGS_TABLE_ADD_UPLOAD_FREQUENCY();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_TABLE_ADD_ENABLE_RESTART_CLIENT();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_TABLE_DESC_ENABLE_RESTART_CLIENT();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_TABLE_ADD_DAILY_WEEKLY();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_TABLE_DESC_DAILY_WEEKLY();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_TABLE_ADD_START_TIME();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // From here on, each helper string is run with ExecuteNonQuery and its
                    // affected-row count is ignored, so success means only that no exception was
                    // raised.
                    strCommand = clsUpgrade.SITES_VISITED_GET_PCMODE_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SITES_VISITED_GET_USERMODE_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.DOMAIN_VISITED_GET_PCMODE_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.DOMAIN_VISTED_GET_USERMODE_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SPECIFIC_URLS_GET_PC_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SPECIFIC_URLS_GET_USER_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.DOMAIN_BYBROWSING_GET_PCMODE_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.DOMAIN_BYBROWSING_GET_UMODE_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.DOMAIN_SUMMARY_GET_PC_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.DOMAIN_SUMMARY_GET_USER_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.BROWSING_TIME_GET_PC_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.BROWSING_TIME_GET_USER_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.GET_BROWSING_HOUR_USER();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.TOPTEN_COMPUTER_GET_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.TOPTEN_USER_GET_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.TOPTEN_DOMAINSBYTIME_GET_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.BANDWIDTH_TOT_SUM_GET_PC_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.BANDWIDTH_TOT_SUM_GET_USER_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.URL_LOG_TABLE_URL_EXIST_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.BW_LOG_TABLE_URL_EXIST_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // The steps keep the same three-line pattern, so a new statement added in this
                    // block also joins the transaction and the rollback.
                    strCommand = clsUpgrade.OPERATOR_PUT();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.COMPUTER_USER_GET_ALL();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.URL_LOG_GET_DATE_RANGE_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.URL_LOG_TABLE_PUT_DETAILS_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.COPY_SET_SETTING_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_GET_RESTART_OPTIONS();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_SET_RESTART_OPTIONS();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_SET_UPLOAD_FREQ_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_GET_UPLOAD_FREQ_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_GET_REPORT_OPTIONS();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.BW_LOG_REMOVE_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.URLS_REMOVE_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    //------------------- Finalizing -------------------
                    strCommand = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.3.3.0' WHERE SETTINGS_ID=1";
                    // The version stamp is written inside the same transaction as the schema
                    // changes, so it is committed only if all of them succeeded; the WHERE clause
                    // limits it to the row with SETTINGS_ID 1.
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // Clears the stored source text of user triggers in the Firebird system table;
                    // the system-flag test (null or 0) leaves system triggers untouched, and the
                    // compiled form is not changed.
                    strCommand = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // The same clearing for user stored procedures, using the same system-flag
                    // filter.
                    strCommand = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // The same clearing for views; the RDB$VIEW_BLR test keeps the update to
                    // relations that are views and not plain tables.
                    strCommand = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // Everything above becomes permanent here; setting transaction to null
                    // afterwards stops the catch block from calling Rollback on a committed
                    // transaction.
                    transaction.Commit();
                    transaction = null;
                    //------------------- Finalizing -------------------


                    // Let us add new categories to the CATEGORY_TABLE
                    Add_Category_Table("126", "LGBT");
                    // Each call pairs an id string with a display name. These calls run after the
                    // commit, so a failure from here on is only logged, and the committed schema
                    // and version stamp stay in place.
                    Add_Category_Table("127", "Marketing or ads");
                    Add_Category_Table("128", "Magazines");
                    Add_Category_Table("129", "Forums");
                    Add_Category_Table("130", "User generated content");
                    Add_Category_Table("131", "Tele Communications");
                    Add_Category_Table("132", "Gender specific");

                    // With no WHERE clause, this sets every settings row to the starting values
                    // for the columns added above; START_TIME takes the server's timestamp at the
                    // moment the statement runs.
                    strCommand = "UPDATE SETTINGS_TABLE SET UPLOAD_FREQUENCY=5,ENABLE_RESTART_CLIENT=0,DAILY_WEEKLY=0,START_TIME=CURRENT_TIMESTAMP;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // Adds two bypass rows for executables; each row is a separate statement, so
                    // the first can be stored even if the second fails.
                    strCommand = "INSERT INTO BYPASS_COMMON_TABLE(EXE_NAME,EXE_DESC) VALUES ('wlcomm.exe','Windows Live Mail');";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = "INSERT INTO BYPASS_COMMON_TABLE(EXE_NAME,EXE_DESC) VALUES ('wlmail.exe','Windows Live Mail');";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // Empties the patch table completely; each of the four upgrade methods ends
                    // its work with this same delete.
                    strCommand = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The transaction is only non-null once the version check has passed and the
                // transaction has been started, and until it has been committed.
                if (transaction != null)
                    transaction.Rollback();
                // Writes the HRESULT of the exception, then its message and stack trace, as an
                // error entry; the exception is not rethrown, so the caller cannot tell a failed
                // upgrade from a skipped one.
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex)) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // Runs after success, skip or failure alike, so the connection opened above is
                // closed on every path that reaches here.
                connection.Close();
                connection = null;
                cmnd = null;
                transaction = null;
                oDB = null;
                clsUpgrade = null;
            }
        }

        public void UpgradeTo_4_3_3_1()
        {
            string strCommand = "";

            FbTransaction transaction = null;
            FbConnection connection = null;
            FbCommand cmnd = null;
            cwDB oDB;
            clsUpgrade_4_3_3_1 clsUpgrade = null;

            Int32 intStatus = 0;

            try
            {
                clsUpgrade = new clsUpgrade_4_3_3_1();
                oDB = new cwDB();
                connection = new FbConnection(oDB.Get_ConnectionString());
                connection.Open();

                // Only a negative comparison result runs the block; otherwise nothing is executed
                // and the method goes to finally.
                intStatus = CompareVersions(GetCurrentVerion(), "4.3.3.1", 4);

                if (intStatus < 0)
                {
                    transaction = connection.BeginTransaction();
                    cmnd = new FbCommand();
                    cmnd.Connection = connection;
                    cmnd.Transaction = transaction;

                    // The three proxy columns are added first, inside the transaction, so a later
                    // failure also rolls them back.
                    strCommand = clsUpgrade.SETTINGS_TABLE_ADD_ENABLE_PROXY_SETTINGS();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_TABLE_ADD_PROXY_IP();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_TABLE_ADD_PROXY_PORT();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // Changes the domain URL column of the URL log table; like every statement
                    // before the commit, it is undone if a later step throws.
                    strCommand = clsUpgrade.URL_LOG_TABLE_ALTER_DOMAIN_URL();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.PROFILE_DETAILS_TABLE_ADD_OMIT_DATA();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.PROFILE_DETAILS_TABLE_DESC_OMIT_DATA();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.PROFILE_DETAILS_PUT_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.PROFILE_GET_DETAILS_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.PROXY_SET_SETTINGS();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.PROXY_GET_SETTINGS();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.TOPTEN_COMPUTER_GET_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.TOPTEN_USER_GET_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SITES_VISITED_GET_PCMODE_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SITES_VISITED_GET_USERMODE_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.DOMAIN_VISITED_GET_PCMODE_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.DOMAIN_VISTED_GET_USERMODE_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.DOMAIN_SUMMARY_GET_PC_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.DOMAIN_SUMMARY_GET_USER_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.BANDWIDTH_GET_PC_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.BANDWIDTH_GET_USER_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.BANDWIDTH_SUM_GET_PC_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.BANDWIDTH_SUM_GET_USER_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.EXCLUDE_REMOVE_URL_ALL_BR();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // The last helper statements before the version stamp; they run in the same
                    // transaction and are rolled back with everything else if anything fails.
                    strCommand = clsUpgrade.URL_TABLE_SET_REMOVE_HTTP();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.COPY_SET_SETTING_AP();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();


                    // The version stamp is part of the transaction, so it is committed only
                    // together with the schema changes above.
                    strCommand = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.3.3.1' WHERE SETTINGS_ID=1";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // Clears the stored source of user triggers, procedures and views, the same
                    // three updates used in each upgrade method.
                    strCommand = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // After this commit the transaction is set to null, so failures in the steps
                    // that follow are logged without a rollback.
                    transaction.Commit();
                    transaction = null;

                    // Sets ENABLE_PROXY_SETTINGS to 0 in every settings row, since there is no
                    // WHERE clause; the column was added earlier in this method.
                    strCommand = "UPDATE SETTINGS_TABLE SET ENABLE_PROXY_SETTINGS=0;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // Sets OMIT_DATA to 0 in every profile details row, again with no filter.
                    strCommand = "UPDATE PROFILE_DETAILS_TABLE SET OMIT_DATA=0;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // After the patch table is emptied, the helper's RemoveHTTP_URL_Table runs
                    // last. It is not passed this command or connection, and it runs after the
                    // commit.
                    strCommand = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    //Finally Exceute This Code to remove HTTP URLS
                    clsUpgrade.RemoveHTTP_URL_Table();
                }
            }
            catch (Exception ex)
            {
                // A non-null transaction here means the failure happened before the commit, so the
                // rollback undoes all of this method's schema work.
                if (transaction != null)
                    transaction.Rollback();
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex)) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // Closes the connection on every path that reaches finally, including a skipped
                // upgrade.
                connection.Close();
                connection = null;
                cmnd = null;
                transaction = null;
                oDB = null;
                clsUpgrade = null;
            }
        }

        public void UpgradeTo_4_3_3_2()
        {
            string strCommand = "";

            FbTransaction transaction = null;
            FbConnection connection = null;
            FbCommand cmnd = null;
            cwDB oDB;

            Int32 intStatus = 0;

            try
            {
                oDB = new cwDB();
                connection = new FbConnection(oDB.Get_ConnectionString());
                connection.Open();

                // As in the other methods, only a negative comparison result runs the block.
                intStatus = CompareVersions(GetCurrentVerion(), "4.3.3.2", 4);

                if (intStatus < 0)
                {
                    transaction = connection.BeginTransaction();
                    cmnd = new FbCommand();
                    cmnd.Connection = connection;
                    cmnd.Transaction = transaction;

                    //------------------- Finalizing -------------------
                    strCommand = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.3.3.2' WHERE SETTINGS_ID=1";
                    // The version stamp is the only data change inside this transaction.
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // The same three system-table updates used in the other methods, limited to
                    // non-system objects.
                    strCommand = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // Once committed, the transaction is set to null so that a failure in the
                    // delete below is only logged.
                    transaction.Commit();
                    transaction = null;
                    //------------------- Finalizing -------------------


                    strCommand = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    // Empties the patch table with the command left over from the committed
                    // transaction.
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The rollback only applies when the failure happened before the commit.
                if (transaction != null)
                    transaction.Rollback();
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex)) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // Runs for success, skip and failure alike.
                connection.Close();
                connection = null;
                cmnd = null;
                transaction = null;
                oDB = null;
            }
        }

        public void UpgradeTo_4_3_4_0()
        {
            string strCommand = "";

            FbTransaction transaction = null;
            FbConnection connection = null;
            FbCommand cmnd = null;
            cwDB oDB;
            clsUpgrade_4_3_4_0 clsUpgrade = null;

            Int32 intStatus = 0;

            try
            {
                // The helper supplies both the SQL strings run below and the post-commit
                // DOWNLOADFILTER_MODIFICATION step.
                clsUpgrade = new clsUpgrade_4_3_4_0();
                oDB = new cwDB();
                connection = new FbConnection(oDB.Get_ConnectionString());
                connection.Open();

                // A negative result runs the upgrade; zero or a positive value skips it entirely.
                intStatus = CompareVersions(GetCurrentVerion(), "4.3.4.0", 4);

                if (intStatus < 0)
                {
                    transaction = connection.BeginTransaction();
                    cmnd = new FbCommand();
                    cmnd.Connection = connection;
                    cmnd.Transaction = transaction;

                    // The first statement in the transaction; if it or any later one throws, the
                    // catch block rolls back every statement before the commit.
                    strCommand = clsUpgrade.DOWNLOAD_FILTER_ADD_ZIP_CAT_BC();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // The backup-schedule columns added in this group are the ones the final
                    // UPDATE after the commit sets to 0.
                    strCommand = clsUpgrade.SETTINGS_TABLE_ADD_ENABLE_BACKUP_SCH();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_TABLE_ADD_BACKUP_DAILY_WEEKLY_MONTHLY();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_TABLE_TABLE_DESC_BACKUP_DAILY_WEEKLY_MONTHLY();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_TABLE_ADD_BACKUP_WEEKDAYS_MONTHS();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_TABLE_ADD_BACKUP_START_TIME();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_TABLE_ADD_BACKUP_LAST_SCH_TIME();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // The backup-schedule objects are created after their columns, in the order
                    // written, inside the same transaction.
                    strCommand = clsUpgrade.SETTINGS_GET_BACKUP_SCH();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_SET_BACKUP_SCH();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_SET_BACKUP_LAST_SCH();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = clsUpgrade.SETTINGS_GET_NEXT_BCK_LAST_SCH();
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    //------------------- Finalizing -------------------
                    strCommand = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.3.4.0' WHERE SETTINGS_ID=1";
                    // The version stamp is committed together with the changes above, or rolled
                    // back with them.
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // Clears the stored source of user triggers, procedures and views, as the
                    // other upgrade methods do.
                    strCommand = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    strCommand = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    // After this point, failures are only logged; the committed changes and
                    // version stamp remain.
                    transaction.Commit();
                    transaction = null;
                    //------------------- Finalizing -------------------


                    // Let us add new categories to the CATEGORY_TABLE
                    Add_Category_Table("133", "Annoyances");
                    // The category ids run from 133 to 142 and then jump to 248; each call stores
                    // the id string with the name next to it, and all of them run outside the
                    // transaction.
                    Add_Category_Table("134", "Crime");
                    Add_Category_Table("135", "Person");
                    Add_Category_Table("136", "Grief");
                    Add_Category_Table("137", "Retirement");
                    Add_Category_Table("138", "Other drugs");
                    Add_Category_Table("139", "Pharmacy");
                    Add_Category_Table("140", "Songs download");
                    Add_Category_Table("141", "Lookup");
                    Add_Category_Table("142", "Movies download");
                    Add_Category_Table("248", "Not HTML");

                    // Empties the patch table, as each upgrade method does after its commit.
                    strCommand = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();

                    //UPDATING DOWNLOAD_FILTER_TABLE DESCRIPTION
                    clsUpgrade.DOWNLOADFILTER_MODIFICATION();

                    //We now disable backup scheduler in this version
                    strCommand = "UPDATE SETTINGS_TABLE SET ENABLE_BACKUP_SCH=0,BACKUP_DAILY_WEEKLY_MONTHLY=0;";
                    // With no WHERE clause, this sets both backup columns to 0 in every settings
                    // row. It runs last, after the helper's download-filter step.
                    cmnd.CommandText = strCommand;
                    cmnd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The same rollback rule as the other methods: only a failure before the commit
                // can be undone.
                if (transaction != null)
                    transaction.Rollback();
                clsLogToFile.WriteFile(Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex)) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // Closes the connection on every path; the other references are simply set to
                // null.
                connection.Close();
                connection = null;
                cmnd = null;
                transaction = null;
                oDB = null;
                clsUpgrade = null;
            }
        }
    }
}
