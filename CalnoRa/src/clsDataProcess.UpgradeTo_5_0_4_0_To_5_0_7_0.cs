using System;
using System.Runtime.InteropServices;
using FirebirdSql.Data;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;
using CalnoRa.Upgrade;

namespace CalnoRa
{
    public partial class clsDataProcess    
    {

        /// <summary>
        /// Raises a database below 5.0.4.0. It writes the version and builds indexes from
        /// clsUpgrade_5_0_4_0 in one transaction, then alters two site-visited procedures, clears
        /// stored source text and resets a few settings. It returns nothing, so a caller cannot
        /// tell success from a logged failure.
        /// </summary>
        public void UpgradeTo_5_0_4_0()
        {
            string cSQL = "";
            // Holds a live transaction only between BeginTransaction and Commit; the catch block
            // uses that to decide whether a rollback is possible.
            FbTransaction obFbTransaction = null;
            FbConnection obFbConnection = null;
            FbCommand obFbCommand = null;
            cwDB obDB;
            int iRet = 0;

            // Supplies the SQL text for the index and procedure statements below; each of its
            // methods is used as a CommandText.
            clsUpgrade_5_0_4_0 obUpgrade504 = new clsUpgrade_5_0_4_0();        
        
            try
            {
                obDB = new cwDB();
                // The connection string comes from cwDB; this method owns the connection, and the
                // finally block closes it.
                obFbConnection = new FbConnection(obDB.Get_ConnectionString());
                obFbConnection.Open();

                // The third argument, 4, is passed through unchanged. A zero or positive result
                // skips the whole block, so the method only opens and closes the connection.
                iRet = CompareVersions(GetCurrentVerion(), "5.0.4.0", 4);

                if (iRet < 0)
                {
                   // The transaction starts only after the version check, so nothing is locked
                   // when the database needs no upgrade.
                   obFbTransaction = obFbConnection.BeginTransaction();

                   obFbCommand = new FbCommand();
                   obFbCommand.Connection = obFbConnection;
                   obFbCommand.Transaction = obFbTransaction;

                   // The version is written first inside the transaction, so it commits or rolls
                   // back together with the index batch. If an index statement fails, the stored
                   // version stays at its old value.
                   cSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.0.4.0' WHERE SETTINGS_ID=1";
                   obFbCommand.CommandText = cSQL;
                   obFbCommand.ExecuteNonQuery();

                   // Each statement runs on its own ExecuteNonQuery on the same command, in the
                   // order listed; a failure skips every statement after it.
                   obFbCommand.CommandText = obUpgrade504.createIndexGroupID_ComptuerTable();
                   obFbCommand.ExecuteNonQuery();

                   obFbCommand.CommandText = obUpgrade504.createIndexComputerID_ComptuerTable();
                   obFbCommand.ExecuteNonQuery();

                   obFbCommand.CommandText = obUpgrade504.createIndexComputerID_Computer_User_Table();
                   obFbCommand.ExecuteNonQuery();

                   obFbCommand.CommandText = obUpgrade504.createIndexComputerUserID_Computer_User_Table();
                   obFbCommand.ExecuteNonQuery();

                   obFbCommand.CommandText = obUpgrade504.createIndexUserID_Computer_User_Table();
                   obFbCommand.ExecuteNonQuery();

                   obFbCommand.CommandText = obUpgrade504.createIndexVisitedTime_URL_Log_Table();
                   obFbCommand.ExecuteNonQuery();

                   obFbCommand.CommandText = obUpgrade504.createIndexURLID_CUTID_URL_Log_Table();
                   obFbCommand.ExecuteNonQuery();

                   obFbCommand.CommandText = obUpgrade504.createIndexGroupID_User_Table();
                   obFbCommand.ExecuteNonQuery();

                   obFbCommand.CommandText = obUpgrade504.createIndexUserID_User_Table();
                   obFbCommand.ExecuteNonQuery();

                   // Committing here makes the version and indexes permanent. Because the local is
                   // set to null, a failure in any later statement is only logged and nothing is
                   // undone.
                   obFbTransaction.Commit();
                   obFbTransaction = null;

                   // From here on the statements run after the commit, so each one that succeeds
                   // stays applied even if a later one fails.
                   obFbCommand.CommandText = obUpgrade504.AlterSP_Site_Visited_PCMODE_BR();
                   obFbCommand.ExecuteNonQuery();

                   obFbCommand.CommandText = obUpgrade504.AlterSP_Site_Visited_UserMODE_BR();
                   obFbCommand.ExecuteNonQuery();

                   // In Firebird, a row whose RDB$SYSTEM_FLAG is null or 0 is a user object.
                   // Setting RDB$TRIGGER_SOURCE to null removes the stored source text of every
                   // user trigger, and the triggers keep running from their compiled BLR.
                   cSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                   obFbCommand.CommandText = cSQL;
                   obFbCommand.ExecuteNonQuery();

                   // This does the same for user stored procedures, including the two altered just
                   // above, because it runs after them.
                   cSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                   obFbCommand.CommandText = cSQL;
                   obFbCommand.ExecuteNonQuery();

                   // The RDB$VIEW_BLR IS NOT NULL condition limits this to views, since rows for
                   // ordinary tables carry no view BLR.
                   cSQL = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                   obFbCommand.CommandText = cSQL;
                   obFbCommand.ExecuteNonQuery();

                   // There is no WHERE clause, so every settings row is set to show the welcome
                   // screen.
                   cSQL = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                   obFbCommand.CommandText = cSQL;
                   obFbCommand.ExecuteNonQuery();

                   // There is no filter, so offline URL tracking is switched on for every group
                   // row.
                   cSQL = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                   obFbCommand.CommandText = cSQL;
                   obFbCommand.ExecuteNonQuery();

                   // Removes every row from COMPUTER_PATCH_TABLE.
                   cSQL = "DELETE FROM COMPUTER_PATCH_TABLE;";
                   obFbCommand.CommandText = cSQL;
                   obFbCommand.ExecuteNonQuery();
                } 

            }
            catch (Exception ex)
            {
                // This is true only when the failure happened before Commit. The version stamp and
                // index batch are then undone together.
                if (obFbTransaction != null)
                {
                   obFbTransaction.Rollback();
                }
                // The log entry is the exception's HRESULT as a decimal string, a colon, the
                // message, CRLF and the stack trace, written as LogError.
                clsLogToFile.WriteFile(Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // This runs on success, on skip and after a logged failure, so the connection is
                // closed on each of those paths.
                obFbConnection.Close();
                obFbConnection = null;
                obFbCommand = null;
                obFbTransaction = null;
                obDB = null;
            }

        }

        /// <summary>
        /// Raises a database below 5.0.5.0. There is no schema change here: it writes the version
        /// and clears stored source text in one transaction, then resets settings and patch rows.
        /// Failures are only logged.
        /// </summary>
        public void UpgradeTo_5_0_5_0()
        {
            string cSQL = "";
            FbTransaction obFbTransaction = null;
            FbConnection obFbConnection = null;
            FbCommand obFbCommand = null;
            cwDB obDB;
            int iRet = 0;

            try
            {
                obDB = new cwDB();
                obFbConnection = new FbConnection(obDB.Get_ConnectionString());
                obFbConnection.Open();

                iRet = CompareVersions(GetCurrentVerion(), "5.0.5.0", 4);

                if (iRet < 0)
                {
                    obFbTransaction = obFbConnection.BeginTransaction();

                    obFbCommand = new FbCommand();
                    obFbCommand.Connection = obFbConnection;
                    obFbCommand.Transaction = obFbTransaction;

                    // Written inside the transaction with the source clean-up, so if any of those
                    // three updates fails, the version is rolled back to its earlier value.
                    cSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.0.5.0' WHERE SETTINGS_ID=1";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();

                    cSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();

                    cSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();

                    cSQL = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();

                    // After the commit the version and the clean-up are permanent; the three
                    // statements below can fail without undoing them.
                    obFbTransaction.Commit();
                    obFbTransaction = null;
                    // Clearing the command's reference means the statements below do not use the
                    // transaction that was just committed; they run with no explicit transaction.
                    obFbCommand.Transaction = null;

                    // This resets every settings row, as in the other steps.
                    cSQL = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();

                    cSQL = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();

                    // Deletes every row in COMPUTER_PATCH_TABLE, as the other steps do.
                    cSQL = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {                
                // Only failures in the transacted part reach this rollback; later failures find
                // obFbTransaction already null.
                if (obFbTransaction != null)
                {
                    obFbTransaction.Rollback();
                }
                // Same log format as the other steps; the exception is swallowed and the method
                // returns normally.
                clsLogToFile.WriteFile(Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                obFbConnection.Close();
                obFbConnection = null;
                obFbCommand = null;
                obFbTransaction = null;
                obDB = null;
            }
        }

        /// <summary>
        /// Raises a database below 5.0.6.0. It creates tables and column descriptions in one
        /// transaction, then adds constraints, generators, triggers, columns, indexes and many
        /// procedures from clsUpgrade_5_0_6_0, then runs the common clean-up. It returns false only
        /// when an exception was caught.
        /// </summary>
        public bool UpgradeTo_5_0_6_0()
        {
            string cSQL = "";
            FbTransaction obFbTransaction = null;
            FbConnection obFbConnection = null;
            FbCommand obFbCommand = null;
            cwDB obDB;
            int iRet = 0;

            // Supplies every DDL and DML text used in this step; its methods are called one per
            // statement, in the order below.
            clsUpgrade_5_0_6_0 obUpgrade506 = new clsUpgrade_5_0_6_0();
            // Stays true when the version gate skips the upgrade, so true means "no error", not
            // "upgrade applied".
            bool retStatus = true;
           
            try
            {
                obDB = new cwDB();
                obFbConnection = new FbConnection(obDB.Get_ConnectionString());
                obFbConnection.Open();

                iRet = CompareVersions(GetCurrentVerion(), "5.0.6.0", 4);

                if (iRet < 0)
                {
                    obFbTransaction = obFbConnection.BeginTransaction();

                    obFbCommand = new FbCommand();
                    obFbCommand.Connection = obFbConnection;
                    obFbCommand.Transaction = obFbTransaction;

                    // The stamp is written first in the transaction, so it commits only together
                    // with the table-creating batch below.
                    cSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.0.6.0' WHERE SETTINGS_ID=1";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();

                    // The first batch creates tables and adds relation descriptions inside the
                    // transaction; a failure anywhere here rolls back the tables and the version
                    // stamp.
                    obFbCommand.CommandText = obUpgrade506.CREATE_APPLICATION_TABLE();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ADD_RELATIONSDESCRIPTION_APP_NAME();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ADD_RELATIONSDESCRIPTION_APP_START_TIME();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ADD_RELATIONDESCRIPTION_APP_END_TIME();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ADD_RELATIONDESCRIPTION_APP_ACTIVE_PERIOD();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ADD_RELATIONDESCRIPTION_APP_CUID();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_EX_APP_TABLE();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SERVICE_SETTINGS_TABLE();
                    obFbCommand.ExecuteNonQuery();

                    // The new tables are committed before the constraint, generator and trigger
                    // statements that follow run against them.
                    obFbTransaction.Commit();
                    obFbTransaction = null;
                    // After this, each statement runs without the committed transaction. A failure
                    // stops the sequence at that point, with no rollback of the statements already
                    // run.
                    obFbCommand.Transaction = null;

                    // The order matters as listed: constraint, generators, then triggers, then
                    // columns and indexes, and only then the procedures. Later statements here may
                    // use objects created just before them.
                    obFbCommand.CommandText = obUpgrade506.ADD_CONSTRAINT_FK();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ADD_GENERATOR_APP();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ADD_TRIGGER_APP_CUID();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ADD_GENERATOR_EX_APP();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ADD_TRIGGER_EX_APP_ID();
                    obFbCommand.ExecuteNonQuery();

                    // These add the settings columns; UPDATE_COLUMNVALUES and UPDATEGROUPCOLUMN
                    // below then fill values into them.
                    obFbCommand.CommandText = obUpgrade506.ADD_COLUMN_ENABLE_APP_TRACKING();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ADD_COLUMN_ENABLE_APP_EXCLUDE_LIST();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ADD_COLUMN_ENABLE_UPLOAD_APPLICATIONS();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ADD_COLUMN_OFFLINE_APPLICATION_TRACKING();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ALTER_EMAIL_SETTINGS_TABLE();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ALTER_SETTINGS_TABLE();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ADD_INDEX_CUID();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ADD_INDEX_ID();
                    obFbCommand.ExecuteNonQuery();

                    // From here on, procedures are created or recreated one by one; each is a
                    // separate statement, so a failure leaves the earlier ones in place.
                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_APP_LOG_PUT();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_APP_LOG_GET();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.UPDATE_COLUMNVALUES();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.UPDATEGROUPCOLUMN();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_SETTINGS_SET_ENABLE_APP_TRACK();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_SETTINGS_SET_ENABLE_APP_EXCLUDE();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_SETTINGS_SET_ENABLE_APP_UPLOAD();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_SETTINGS_GET_REPORT_OPTIONS();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_GET_APP_COUNT();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_PUT_EX_APP();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_GET_COUNT_EX_APP();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_REMOVE_();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_SET_DB_SCH();
                    obFbCommand.ExecuteNonQuery();

                    // This drops a procedure, which happens after the new ones are created and
                    // before the group client settings procedures are changed.
                    obFbCommand.CommandText = obUpgrade506.DROP_SP_START_DEL_URL();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ALTER_GROUP_SET_CLIENT_SETTINGS_BR();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.RECREATE_SP_GROUP_GET_CLIENT_SETTINGS_BR();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_AUTO_DEL_();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_SETTINGS_GET_APP_BR();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_REMOVE_APP_EXLUDE_LIST();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_APP_LOG_REMOVE_BR();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_GET_CUID_BY_USERID();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_APP_TRACK_GET_PCMODE_BR();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_GET_CUID_USERMODE_APP_BR();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_APP_TRACK_GET_USERMODE_BR();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_APP_SUMMARY_GET_PC_BR();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.CREATE_SP_APP_SUMMARY_GET_USER_BR();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.SPSERVICE_SETTINGS_GET_DETAILS();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.SPSERVICE_SETTINGS_PUT_DETAILS();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.SPSETTINGS_GET_CHECK_UPDATE();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.SPSETTINGS_SET_CHECK_UPDATE();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.SPEMAIL_GET_SETTINGS_BR();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.SPEMAIL_SET_SETTINGS_BR();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.AlterSP_Site_Visited_PCMODE_BR();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.AlterSP_Site_Visited_UserMODE_BR();
                    obFbCommand.ExecuteNonQuery();

                    // Inserts the initial rows into the service settings table created in the
                    // first batch.
                    obFbCommand.CommandText = obUpgrade506.INSERT_SERVICE_SETTINGS_VALUES();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.UPDATE_SETTINGS_TABLE();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.ALTER_GROUP_BYPASS_GET_EXE_NAMES_BC();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.SPGET_BYPASS_DEFAULT_APPLN_BC();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.TRACK_ASSET_RPT();
                    obFbCommand.ExecuteNonQuery();

                    obFbCommand.CommandText = obUpgrade506.SPUSB_FILE_OPERATIONS_PCMODE_AP();
                    obFbCommand.ExecuteNonQuery();

                    // The source clean-up runs after every trigger and procedure in this step
                    // exists, so it covers the ones just created as well.
                    cSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();

                    cSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();

                    cSQL = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();

                    // The same settings reset and patch-row delete as the other steps close the
                    // sequence.
                    cSQL = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();

                    cSQL = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();

                    cSQL = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (obFbTransaction != null)
                {
                    obFbTransaction.Rollback();
                }
                clsLogToFile.WriteFile(Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                // Marks the failure for the caller. Statements that succeeded after the commit
                // stay applied even though false is returned.
                retStatus = false;
            }
            finally
            {
                // Closes the connection whether the upgrade ran, was skipped or failed.
                obFbConnection.Close();
                obFbConnection = null;
                obFbCommand = null;
                obFbTransaction = null;
                obDB = null;
            }

            // Returns false only when the catch block ran; a skipped or completed upgrade returns
            // true.
            return retStatus;
        }

        public bool UpgradeTo_5_0_7_0()
        {
            string cSQL = "";
            FbTransaction obFbTransaction = null;
            FbConnection obFbConnection = null;
            FbCommand obFbCommand = null;
            cwDB obDB;
            int iRet = 0;

            // Defaults to true, so a database already past the gate reports success without any
            // change.
            bool retStatus = true;

            try
            {
                obDB = new cwDB();
                obFbConnection = new FbConnection(obDB.Get_ConnectionString());
                obFbConnection.Open();

                iRet = CompareVersions(GetCurrentVerion(), "5.0.7.0", 4);

                if (iRet < 0)
                {
                    obFbTransaction = obFbConnection.BeginTransaction();

                    obFbCommand = new FbCommand();
                    obFbCommand.Connection = obFbConnection;
                    obFbCommand.Transaction = obFbTransaction;

                    // The version stamp shares the transaction with the three source clean-up
                    // updates and is rolled back if any of them fails.
                    cSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.0.7.0' WHERE SETTINGS_ID=1";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();
                    
                    // This removes the source text of user triggers; they keep running from their
                    // compiled BLR.
                    cSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();

                    cSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();

                    cSQL = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();

                    // The stamp and clean-up are committed here; failures after this point cannot
                    // roll them back.
                    obFbTransaction.Commit();
                    obFbTransaction = null;
                    // Detaches the committed transaction so that the three statements below run
                    // without it.
                    obFbCommand.Transaction = null;

                    // These three run without an explicit transaction, so one that fails leaves
                    // the earlier ones in effect.
                    cSQL = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();

                    cSQL = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();

                    cSQL = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    obFbCommand.CommandText = cSQL;
                    obFbCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {               
                if (obFbTransaction != null)
                {
                    obFbTransaction.Rollback();
                }
                clsLogToFile.WriteFile(Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                // Reports the logged failure. The caller cannot tell whether it happened before or
                // after the commit.
                retStatus = false;
            }
            finally
            {
                obFbConnection.Close();
                obFbConnection = null;
                obFbCommand = null;
                obFbTransaction = null;
                obDB = null;
            }

            // Returns true when the upgrade completed or was not needed, and false after any
            // caught exception.
            return retStatus;
        }


    }
}
