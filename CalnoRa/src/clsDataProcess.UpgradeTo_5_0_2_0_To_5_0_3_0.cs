/*
 * Upgrades the application's Firebird database in two version steps, one method per step. Each
 * method opens its own connection from the string cwDB supplies and asks CompareVersions about the
 * stored version against the step's target. Only on a negative result does it run a fixed sequence
 * of SQL strings, supplied by that step's clsUpgrade class, through one reused FbCommand. Table
 * and column changes run in a transaction that is committed partway through. Generators, triggers,
 * stored procedures, data fixes, the version stamp and a metadata cleanup follow that commit.
 * Errors are logged to file and not rethrown, and the connection is closed in the finally block
 * whenever it was created.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa
{
    public partial class clsDataProcess
    {
		public void UpgradeTo_5_0_2_0()
        {
            string strSQL = "";
            FbTransaction trans = null;
            FbConnection dbConnection = null;
            FbCommand dbCommand = null;
            cwDB cwDb;
            int intResult = 0;
            // The upgrade object only supplies SQL text; nothing reaches the database until one of
            // its strings is placed in dbCommand and executed.
            Upgrade.clsUpgrade_5_0_2_0 objUpgrade = new CalnoRa.Upgrade.clsUpgrade_5_0_2_0();
            // Set right after the commit so the catch block knows the transaction is finished and
            // must not be rolled back; from then on a failure leaves the committed schema changes
            // in place.
            bool blcommit = false;

            try
            {
                cwDb = new cwDB();
                // Building and opening the connection inside the try means a bad connection string
                // or an unreachable server lands in the catch block before any transaction exists,
                // so the only result is a log entry.
                dbConnection = new FbConnection(cwDb.Get_ConnectionString());
                dbConnection.Open();
                // The stored version is compared with the target over 4 parts. Only a negative
                // result runs the upgrade; zero or positive leaves the database untouched and goes
                // straight to the finally block.
                intResult = CompareVersions(GetCurrentVerion(), "5.0.2.0", 4);

                if (intResult < 0)
                {   
                    //---------BEGIN TRANSACTION-----------------------
                    trans = dbConnection.BeginTransaction();
                    // One command object serves every statement in this method; only CommandText
                    // changes, so the Connection and Transaction set here stay attached for the
                    // whole run, including the part after the commit.
                    dbCommand = new FbCommand();
                    dbCommand.Connection = dbConnection;
                    dbCommand.Transaction = trans;

                    // Each step fetches one SQL string and executes it as a non-query; the
                    // affected-row count is ignored, and a throw skips every statement after it.
                    strSQL = objUpgrade.CREATESHUTDOWNIDLECOLUMN();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.CREATE_BYPASSIP_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.CREATE_BYPASSENABLE_COLUMN();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.CREATE_COLUMN_UPLOADPORT();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // Committing here makes the four schema changes above permanent before the
                    // generator, trigger and procedure statements below are run. A failure after
                    // this point is not rolled back, so a partial run can leave these changes
                    // applied without the version stamp.
                    trans.Commit();
                    blcommit = true;


                    // The generator statement runs before the trigger statement, matching the
                    // order in which the upgrade class's method names pair them.
                    strSQL = objUpgrade.CREATE_BYPASSIP_GENERATOR();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.CREATE_BYPASSIP_TRIGGER();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // These three update statements run only after the commit above, so they
                    // follow the column and table creation instead of sharing its transaction.
                    strSQL = objUpgrade.UPDATEDEFAULTIDLEVALUE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.UPDATEDEFAULTVALUE_IPBYPASS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.UPDATEDEAFULTVALUE_UPLOADPORT();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    

                    strSQL = objUpgrade.ALTERSP_GROUP_PUT_SHUTDOWN_SCH_PM();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.ALTERSP_GROUP_SET_SHUTDOWN_SCH_PM();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();
                    strSQL = objUpgrade.ALTERSP_GROUP_GET_SHUTDOWN_SCH_PM();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();
                    strSQL = objUpgrade.ALTERSP_SHUTDOWN_GET_SCHEDULER_PM();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();
                    strSQL = objUpgrade.ALTERSP_COPY_SET_SETTING_PM();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();
                    // One statement per category row; a failure at any of them stops the run,
                    // keeping whatever rows the earlier statements inserted and leaving the
                    // version stamp unwritten.
                    strSQL = objUpgrade.INSERT_CATEGORIES_CDN();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.INSERT_CATEGORIES_SITEUNDERCONSTRUCTION();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();
                    strSQL = objUpgrade.INSERT_CATEGORIES_TRACKER();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();
                    strSQL = objUpgrade.INSERT_CATEGORIES_USERGENERATED();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();
                    strSQL = objUpgrade.INSERT_CATEGORIES_API();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();
                    strSQL = objUpgrade.INSERT_CATEGORIES_DNSERROR();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();
                    strSQL = objUpgrade.INSERT_CATEGORIES_EMPTYSITE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.INSERT_CATEGORIES_ADS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.INSERT_CATEGORIES_ERROR_SITES();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.INSERT_CATEGORIES_GENERAL_NOTPORN();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.INSERT_CATEGORIES_LOCALIP();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.INSERT_CATEGORIES_ISP();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.INSERT_CATEGORIES_IMAGES_CDN();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.INSERT_CATEGORIES_IMAGESCDN_UNKNOWN();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.INSERT_CATEGORIES_LINKFARM();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.INSERT_CATEGORIES_SAFE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.INSERT_CATEGORIES_URLSHORTNER();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();


                    // The bypass IP and server port procedures come after the bypass table and
                    // upload port column have been committed.
                    strSQL = objUpgrade.SPBYPASS_IP_GET_ENABLE_VALUE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPBYPASS_IP_GET_IPADDRESS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPBYPASS_IP_SET_ENABLE_VALUE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPBYPASS_IP_SET_IPADDRESS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPBYPASS_IP_DELETE_IPADDRESS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SP_SETTIGNS_GET_SERVER_PORTS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SP_SETTINGS_PORTS_SET();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SP_SETTINGS_PORTS_GET();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();


                    //version info is set like this as the upgrade for future is done with UpgradeTable function alone
                    strSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.0.2.0', ENABLE_RESTART_CLIENT=2, DAILY_WEEKLY=4   WHERE SETTINGS_ID=1";
                    // Because the version stamp is built and run only after every upgrade
                    // statement has succeeded, a failed run leaves the previous PRESENTVERSION in
                    // SETTINGS_TABLE row 1. ENABLE_RESTART_CLIENT and DAILY_WEEKLY get fixed
                    // values in the same statement.
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // Clears the stored source text of every non-system trigger, meaning those
                    // whose RDB$SYSTEM_FLAG is null or 0; Firebird runs triggers from their
                    // compiled BLR, so they keep working without the text.
                    strSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // The same clearing for non-system stored procedures, which also keep their
                    // compiled BLR.
                    strSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // Views are cleared only where RDB$VIEW_BLR is present, so a user view with no
                    // compiled BLR keeps its source text.
                    strSQL = @"UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // This has no WHERE clause, so every settings row gets SHOW_WELCOME_SCREEN =
                    // 1, unlike the version update, which touches SETTINGS_ID 1 only.
                    strSQL = @"UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // Also unfiltered: OFFLINE_URL_TRACKING becomes 1 for every group row.
                    strSQL = @"UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // Empties COMPUTER_PATCH_TABLE completely; as the last statement it runs only
                    // when everything before it succeeded.
                    strSQL = @"DELETE FROM COMPUTER_PATCH_TABLE;";
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();
                }
            }
            catch (Exception Ex)
            {
                // Rollback is attempted only while the transaction is still open. trans is null if
                // the failure came before BeginTransaction, and blcommit is true once the first
                // part has been committed.
                if (!blcommit && trans != null)
                {
                    trans.Rollback();
                }

                // The log line joins the HRESULT mapped from the exception, its message and its
                // stack trace; nothing is rethrown, so the caller carries on as if the upgrade had
                // finished.
                clsLogToFile.WriteFile(Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.StackTrace,
                clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // dbConnection is null only when cwDB or the FbConnection constructor threw.
                // Otherwise it is closed here whether the upgrade ran, was skipped by the version
                // gate or failed.
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
                dbConnection = null;
                dbCommand = null;
                trans = null;
                cwDb = null;
            }
        }

        public void UpgradeTo_5_0_3_0()
        {
            string strSQL = "";
            FbTransaction trans = null;
            FbConnection dbConnection = null;
            FbCommand dbCommand = null;
            cwDB cwDb;
            int intResult = 0;
            // Supplies this step's SQL from a different class than the one UpgradeTo_5_0_2_0 uses.
            Upgrade.clsUpgrade_5_0_3_0 objUpgrade = new CalnoRa.Upgrade.clsUpgrade_5_0_3_0();
            bool blcommit = false;

            try
            {
                cwDb = new cwDB();
                dbConnection = new FbConnection(cwDb.Get_ConnectionString());
                dbConnection.Open();
                intResult = CompareVersions(GetCurrentVerion(), "5.0.3.0", 4);

                if (intResult < 0)
                {
                    //---------BEGIN TRANSACTION-----------------------
                    trans = dbConnection.BeginTransaction();
                    // As in the earlier step, this one command carries every statement, and its
                    // Transaction stays set after the commit below.
                    dbCommand = new FbCommand();
                    dbCommand.Connection = dbConnection;
                    dbCommand.Transaction = trans;


                    // Five new tables are created first, then the profile details and USB file
                    // table columns are altered, all in one transaction. A failure in any of these
                    // thirteen statements therefore rolls all of them back.
                    strSQL = objUpgrade.CREATE_ALERT_MAIN_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.CREATE_ALERT_DT_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.CREATE_ALERT_TN_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.CREATE_OBJECT_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.CREATE_OBJECT_DT_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.ALTER_TABLE_PROFILE_DETAILS_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.ALTER_COLUMN_ORDER_PROFILE_DETAILS_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.ALTER_COLUMN_FILE_NAME_USB_FILE_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.ALTER_COLUMN_FILE_PATH_USB_FILE_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.ALTER_COLUMN_FILE_EXT_USB_FILE_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.ALTER_COLUMN_FILE_SIZE_USB_FILE_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.ALTER_COLUMN_USB_DRIVE_USB_FILE_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.ALTER_COLUMN_DEVICE_APR_ID_USB_FILE_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // After this commit a failure no longer undoes the thirteen schema changes
                    // above, because blcommit makes the catch block skip the rollback.
                    trans.Commit();
                    blcommit = true;


                    // Each of the five new tables gets a generator statement followed by a trigger
                    // statement, in the same order in which the tables were created.
                    strSQL = objUpgrade.CREATE_GENERATOR_ALERT_MAIN_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.CREATE_ALERT_MAIN_TABLE_TRIGGER();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();


                    strSQL = objUpgrade.CREATE_GENERATOR_ALERT_DT_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.CREATE_ALERT_DT_TABLE_TRIGGER();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();


                    strSQL = objUpgrade.CREATE_GENERATOR_ALERT_TN_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.CREATE_ALERT_TN_TABLE_TRIGGER();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();


                    strSQL = objUpgrade.CREATE_GENERATOR_OBJECT_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.CREATE_OBJECT_TABLE_TRIGGER();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();


                    strSQL = objUpgrade.CREATE_GENERATOR_OBJECT_DT_TABLE();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.CREATE_OBJECT_DT_TABLE_TRIGGER();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // This is the only trigger statement here that is not paired with a generator.
                    strSQL = objUpgrade.ALTER_TRIGGER_GROUP_PUT_SETTINGS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();


                    // Alert procedures come first, then object procedures; both sets run after the
                    // alert and object tables were committed.
                    strSQL = objUpgrade.SPALERT_DELETE_DETAILS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPALERT_GET_DETAILS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPALERT_GET_DOMAIN_NAME();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPALERT_GET_PAUSE_STATUS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPALERT_GET_PUT_EMAIL_STATUS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();


                    strSQL = objUpgrade.SPALERT_GET_URL_COUNT();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPALERT_GET_URL_NAMES();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPALERT_GET_USER_DETAILS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPALERT_RESET_URL_THRESHOLD();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPALERT_SETTINGS_DEL();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPALERT_SET_MAIN_DETAILS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPALERT_SET_PAUSE_STATUS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPALERT_SET_SUBDETAILS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPALERT_SET_TRANSACTION_DETAILS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPALERT_UPDATE_URLHIT_COUNT();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPOBJECT_DELETE_DETAILS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPOBJECT_DETAIL_PUT_DATA();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPOBJECT_DT_GET_DETAILS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPOBJECT_GET_DETAILS();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPOBJECT_PUT_DATA();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // The remaining procedure statements run one at a time. A failure stops the
                    // rest and leaves the version unstamped, while the tables and columns stay
                    // committed.
                    strSQL = objUpgrade.SPSETTINGS_PORT_SET();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPGROUP_REMOVE_SHUTDOWN_SCH_PM();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPCUSTOM_CATEGORY_GET_NAMES_BC();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPUPDATE_OPERATOR_PUT();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPPROFILE_DETAILS_PUT_AP();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPPROFILE_GET_DETAILS_AP();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPUSB_FILE_OPERATIONS_PCMODE_AP();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPUSB_FILE_OPERATIONS_USERMODE_AP();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPUSB_FILE_TABLE_FILE_EXIST_AP();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPUSB_FILE_PUT_AP();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // This query string runs like the procedure statements, as a non-query through
                    // the same command.
                    strSQL = objUpgrade.QRY_ENABLE_USB_TRACK();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPDEVICELIST_TABLE_COUNT();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPDEVICELOG_TABLE_COUNT();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPCHECK_PROFILENAME_EXIST();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPPUT_PROFILENAME();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    strSQL = objUpgrade.SPUPLOAD_GET_COMPUTER_BY_BYID();
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();


                    //version info is set like this as the upgrade for future is done with UpgradeTable function alone
                    strSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.0.3.0', ENABLE_RESTART_CLIENT=2, DAILY_WEEKLY=4   WHERE SETTINGS_ID=1";
                    // The version is stamped only after all of this step's statements succeeded;
                    // the same fixed ENABLE_RESTART_CLIENT and DAILY_WEEKLY values are written
                    // again.
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // The source-text clearing is repeated so that the triggers created by this
                    // step also lose their stored text.
                    strSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // The same applies to the procedures this step created or replaced.
                    strSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // Only user views with compiled BLR are cleared, as in the earlier step.
                    strSQL = @"UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // Re-applied for this step: every settings row shows the welcome screen again.
                    strSQL = @"UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // Every group row gets offline URL tracking switched on again.
                    strSQL = @"UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();

                    // COMPUTER_PATCH_TABLE is emptied again as the final statement of this step.
                    strSQL = @"DELETE FROM COMPUTER_PATCH_TABLE;";
                    dbCommand.CommandText = strSQL;
                    dbCommand.ExecuteNonQuery();
                }
            }
            catch (Exception Ex)
            {
                // As before, there is no rollback once the commit has happened, or if the failure
                // came before the transaction was begun.
                if (!blcommit && trans != null)
                {
                    trans.Rollback();
                }

                // The failure is logged in the same format as the earlier step and then swallowed.
                clsLogToFile.WriteFile(Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.StackTrace,
                clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // The connection is closed whenever it was created, whatever the outcome.
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
                dbConnection = null;
                dbCommand = null;
                trans = null;
                cwDb = null;
            }
        }
    }
}
