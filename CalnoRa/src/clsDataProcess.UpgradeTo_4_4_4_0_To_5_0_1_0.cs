using System;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa
{
    public partial class clsDataProcess
    {

        public void UpgradeTo_4_4_4_0()
        {
            String sSQL = "";
            // Stays null until the upgrade begins and is set back to null right after Commit, so
            // the catch block rolls back only a transaction that is still open.
            FbTransaction trans = null;
            FbConnection objCon = null;
            FbCommand objCmd = null;
            cwDB objCWDB;
            int iresult = 0;

            try
            {
                objCWDB = new cwDB();
                // Each upgrade method builds its own connection rather than sharing one, so the
                // methods can be called independently and each closes what it opened.
                objCon = new FbConnection(objCWDB.Get_ConnectionString());
                objCon.Open();

                // Check if the version is lower than 4.4.4.0
                iresult = CompareVersions(GetCurrentVerion(), "4.4.4.0", 4);
                
                // Only a negative comparison result runs the upgrade; zero or a positive result
                // leaves the database untouched apart from opening and closing the connection.
                if (iresult < 0)
                {
                    // The version write and the three source-clearing updates share this
                    // transaction, so a failure among them rolls all four back and leaves the
                    // stored version below the target for the next run.
                    trans = objCon.BeginTransaction();

                    objCmd = new FbCommand();
                    objCmd.Connection = objCon;
                    objCmd.Transaction = trans;

                    // Written first but inside the transaction, so the new version only becomes
                    // visible if every statement up to the Commit succeeds.
                    sSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.4.4.0' WHERE SETTINGS_ID=1";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();

                    // Clears the stored source text of every non-system trigger; a null or zero
                    // RDB$SYSTEM_FLAG marks an object created by the user rather than by Firebird
                    // itself.
                    sSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    // Does the same for non-system stored procedures, leaving their definitions
                    // otherwise as they are.
                    sSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    // For views the source is cleared only where RDB$VIEW_BLR is present, so a
                    // view row keeps its compiled definition whenever its text is removed.
                    sSQL = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    // Setting trans to null straight after the commit stops the catch block from
                    // calling Rollback on a transaction that has already finished.
                    trans.Commit();
                    trans = null;

                    // These three statements run after the commit, so if one of them throws, the
                    // new version and the cleared sources stay committed and only the error is
                    // logged.
                    sSQL = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    // Likewise turns the flag on for every row of GROUP_SETTINGS_TABLE.
                    sSQL = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();

                    // Removes all rows from COMPUTER_PATCH_TABLE unconditionally.
                    sSQL = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();

                    
                }
 
            }
            catch (Exception Ex)
            {
                // Only an uncommitted transaction is rolled back; once trans has been nulled after
                // Commit, earlier work is kept.
                if (trans != null)
                {
                    trans.Rollback();
                }
                // The HRESULT for the exception is prefixed to its message and stack trace; the
                // exception is not rethrown, so the caller returns normally and learns of the
                // failure only from the log.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally 
            { 
                // Runs on every exit path, including when the version check skipped the upgrade,
                // so the connection opened above is always closed.
                objCon.Close(); objCon = null; objCmd = null; trans = null; objCWDB = null;
            }
        }


        public void UpgradeTo_4_4_5_0()
        {
            String sSQL = "";
            FbTransaction trans = null;
            FbConnection objCon = null;
            FbCommand objCmd = null;
            cwDB objCWDB;
            int iresult = 0;

            try
            {
                objCWDB = new cwDB();
                objCon = new FbConnection(objCWDB.Get_ConnectionString());
                objCon.Open();

                // Check if the version is lower than 4.4.5.0
                iresult = CompareVersions(GetCurrentVerion(), "4.4.5.0", 4);
                
                if (iresult < 0)
                {
                    trans = objCon.BeginTransaction();

                    objCmd = new FbCommand();
                    objCmd.Connection = objCon;
                    objCmd.Transaction = trans;

                    sSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.4.5.0' WHERE SETTINGS_ID=1";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();

                    sSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    sSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    sSQL = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    // Committing before the settings updates means a failure in those later
                    // statements no longer undoes the version change.
                    trans.Commit();
                    trans = null;

                    sSQL = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    sSQL = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();

                    sSQL = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();                 
                }

            }
            catch (Exception Ex)
            {
                // Rollback is reached only when the failure happened before the commit above.
                if (trans != null)
                {
                    trans.Rollback();
                }
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objCon.Close(); objCon = null; objCmd = null; trans = null; objCWDB = null;
            }
        }


        public void UpgradeTo_4_4_6_0()
        {
            String sSQL = "";
            FbTransaction trans = null;
            FbConnection objCon = null;
            FbCommand objCmd = null;
            cwDB objCWDB;
            int iresult = 0;
            // Created before the try block, so an exception from this constructor reaches the
            // caller instead of being logged here.
            Upgrade.clsUpgrade_4_4_6_0 upgrade_4_4_6_0 = new Upgrade.clsUpgrade_4_4_6_0();

            try
            {
                objCWDB = new cwDB();
                objCon = new FbConnection(objCWDB.Get_ConnectionString());
                objCon.Open();

                // Check if the version is lower than 4.4.6.0
                iresult = CompareVersions(GetCurrentVerion(), "4.4.6.0", 4);

                if (iresult < 0)
                {
                    trans = objCon.BeginTransaction();

                    objCmd = new FbCommand();
                    objCmd.Connection = objCon;
                    objCmd.Transaction = trans;

                    sSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.4.6.0' WHERE SETTINGS_ID=1";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();

                    // Called on the helper directly rather than through objCmd, after the version
                    // row has been updated in the open transaction.
                    upgrade_4_4_6_0.UpdateDetails();

                    // Logged as an info entry once UpdateDetails returns without throwing, which
                    // marks progress in the log before the schema statements start.
                    clsLogToFile.WriteFile("Update details complete.", clsLogToFile.LOGTYPE.LogInfo, true);

                    // Create the table column 
                    objCmd.CommandText = upgrade_4_4_6_0.CREATE_LOGOCOLUMN();
                    // Each helper method returns SQL text that is run through the same command and
                    // transaction, so a failure here rolls back the version change as well.
                    objCmd.ExecuteNonQuery();

                    // Create the client logo get sp.
                    objCmd.CommandText = upgrade_4_4_6_0.SPCREATE_CLIENT_LOGO_GET();
                    // The logo procedures are created after the column they presumably use,
                    // following the order the helper statements are issued in.
                    objCmd.ExecuteNonQuery();

                    // Create the client logo put sp.
                    objCmd.CommandText = upgrade_4_4_6_0.SPCREATE_CLIENT_LOGO_PUT();
                    objCmd.ExecuteNonQuery();

                    // Alter the operator_put sp.
                    objCmd.CommandText = upgrade_4_4_6_0.ALTER_OPERATOR_PUT();
                    // Alters an existing procedure rather than creating one, so it needs that
                    // procedure to be present already.
                    objCmd.ExecuteNonQuery();

                    // Create the table column 
                    objCmd.CommandText = upgrade_4_4_6_0.ADD_NDAYS_COLUMN();
                    // The ndays column is added before the two profile detail procedures are
                    // altered, in the order listed here.
                    objCmd.ExecuteNonQuery();

                    // Alter the spprofile_detail_get for ndays column.
                    objCmd.CommandText = upgrade_4_4_6_0.ALTERSP_PROFILE_DETAILS_GET_BR();
                    objCmd.ExecuteNonQuery();

                    // Alter the spprofile_detail_put for ndays column.
                    objCmd.CommandText = upgrade_4_4_6_0.ALTERSP_PROFILE_DETAILS_PUT_BR();
                    objCmd.ExecuteNonQuery();


                    // Clears source text after the new and altered procedures exist, so their text
                    // is removed as well.
                    sSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    sSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    sSQL = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    // Everything from the version update through the source clearing becomes
                    // permanent here.
                    trans.Commit();
                    trans = null;

                    // A -1 result is treated as a warning only: the method logs it and carries on
                    // with the remaining statements instead of failing.
                    if (upgrade_4_4_6_0.INSERT_DEFAULTLOGO() == -1)
                    {
                        clsLogToFile.WriteFile("Unable to insert image.", clsLogToFile.LOGTYPE.LogWarning, true);
                    }

                    // Same post-commit settings reset and patch table clear as in the other
                    // upgrade steps.
                    sSQL = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    sSQL = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();

                    sSQL = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                   
                    
                }

            }
            catch (Exception Ex)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                // Logs without rethrowing, matching the other steps, so the caller continues to
                // the next upgrade.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objCon.Close(); objCon = null; objCmd = null; trans = null; objCWDB = null;
            }
        }


        public void UpgradeTo_4_4_7_0()
        {
            String sSQL = "";
            FbTransaction trans = null;
            FbConnection objCon = null;
            FbCommand objCmd = null;
            cwDB objCWDB;
            int iresult = 0;

            try
            {
                objCWDB = new cwDB();
                objCon = new FbConnection(objCWDB.Get_ConnectionString());
                objCon.Open();

                // Check if the version is lower than 4.4.7.0
                iresult = CompareVersions(GetCurrentVerion(), "4.4.7.0", 4);

                // Skipped entirely when the stored version is already at least 4.4.7.0.
                if (iresult < 0)
                {
                    trans = objCon.BeginTransaction();

                    objCmd = new FbCommand();
                    objCmd.Connection = objCon;
                    objCmd.Transaction = trans;

                    sSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.4.7.0' WHERE SETTINGS_ID=1";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();

                    sSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    sSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    sSQL = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    // After this commit the remaining statements are no longer protected by the
                    // catch block's rollback.
                    trans.Commit();
                    trans = null;

                    sSQL = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    sSQL = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();

                    sSQL = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();                 
                    
                }

            }
            catch (Exception Ex)
            {
                // Rolls back only while trans is still non-null, that is, before the commit.
                if (trans != null)
                {
                    trans.Rollback();
                }
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objCon.Close(); objCon = null; objCmd = null; trans = null; objCWDB = null;
            }
        }

        public void UpgradeTo_5_0_0_0()
        {
            String sSQL = "";
            FbTransaction trans = null;
            FbConnection objCon = null;
            FbCommand objCmd = null;
            cwDB objCWDB;
            int iresult = 0;
            // Here trans is not set to null after Commit, so this flag is what tells the catch
            // block the transaction has finished and must not be rolled back.
            bool isTranscommited = false;
            Upgrade.clsUpgrade_5_0_0_0 upgrade_5_0_0_0 = new Upgrade.clsUpgrade_5_0_0_0();

            try
            {
                objCWDB = new cwDB();
                objCon = new FbConnection(objCWDB.Get_ConnectionString());
                objCon.Open();

                // Check if the version is lower than 5.0.0.0
                iresult = CompareVersions(GetCurrentVerion(), "5.0.0.0", 4);

                if (iresult < 0)
                {
                    // Only the two new columns and the schedule table are created inside this
                    // transaction; everything after the commit runs outside its rollback.
                    trans = objCon.BeginTransaction();

                    objCmd = new FbCommand();
                    objCmd.Connection = objCon;
                    objCmd.Transaction = trans;

                    // Create the table column 
                    objCmd.CommandText = upgrade_5_0_0_0.CREATE_SERVERTYPECOLUMN();
                    objCmd.ExecuteNonQuery();

                    // Create the table column 
                    objCmd.CommandText = upgrade_5_0_0_0.CREATE_UPLOADMODECOLUMN();
                    objCmd.ExecuteNonQuery();

                    // Create Schedule Table
                    objCmd.CommandText = upgrade_5_0_0_0.CREATE_DB_SCHTABLE();
                    objCmd.ExecuteNonQuery();

                    // Committing at this point makes the new columns and schedule table part of
                    // the database before the key, trigger and procedures that refer to them are
                    // created.
                    trans.Commit();
                    isTranscommited = true;

                    // Create Schedule table 'AUTOID' Primary Key
                    objCmd.CommandText = upgrade_5_0_0_0.SP_SCHTABLE_ADDPK();
                    // From here on a failure is only logged; the new columns and table committed
                    // above remain in the database.
                    objCmd.ExecuteNonQuery();

                    // Create Schedule table 'AUTOID' field
                    objCmd.CommandText = upgrade_5_0_0_0.SP_SCHTABLE_AUTOID();
                    objCmd.ExecuteNonQuery();

                    // Create Schedule Table 'BI' Trigger
                    objCmd.CommandText = upgrade_5_0_0_0.TRIGGER_SCHTABLE();
                    // The trigger is created after the AUTOID field step that precedes it,
                    // following the helper's order.
                    objCmd.ExecuteNonQuery();

                    // SP Alter for Email Settings Set SP
                    objCmd.CommandText = upgrade_5_0_0_0.SPALTER_EMAIL_SET_SETTINGS_BR();
                    objCmd.ExecuteNonQuery();

                    // SP Alter for Email Settings Get SP
                    objCmd.CommandText = upgrade_5_0_0_0.SPALTER_EMAIL_GET_SETTINGS_BR();
                    objCmd.ExecuteNonQuery();

                    // Set Upload Mode SP
                    objCmd.CommandText = upgrade_5_0_0_0.SPSET_UPLOADMODE();
                    objCmd.ExecuteNonQuery();

                    // Set URL Upload Mode SP
                    objCmd.CommandText = upgrade_5_0_0_0.SPSET_URLUPLOADMODE();
                    objCmd.ExecuteNonQuery();

                    // Create Schedule SP Set Scheduler SP
                    objCmd.CommandText = upgrade_5_0_0_0.SPSET_DB_SCHEDULE();
                    objCmd.ExecuteNonQuery();

                    // Create Schedule SP Get Scheduler SP
                    objCmd.CommandText = upgrade_5_0_0_0.SPGET_DB_DSCHEDULE();
                    objCmd.ExecuteNonQuery();

                    // Alter SP Start URL Delete
                    objCmd.CommandText = upgrade_5_0_0_0.SPSTART_URL_DELETE();
                    objCmd.ExecuteNonQuery();

                    // Alter SP Upload By Computer Id SP
                    objCmd.CommandText = upgrade_5_0_0_0.SPUPLOAD_GET_COMPUTER_BY_BYID();
                    objCmd.ExecuteNonQuery();

                    // Update Server Type column
                    objCmd.CommandText = upgrade_5_0_0_0.UPDATE_SERVERTYPECOLUMN();
                    // The new columns are filled only after the procedures have been created or
                    // altered.
                    objCmd.ExecuteNonQuery();

                    // Update Upload Mode column
                    objCmd.CommandText = upgrade_5_0_0_0.UPDATE_UPLOADMODECOLUMN();
                    objCmd.ExecuteNonQuery();

                    // Operator SP Alter with Admin
                    objCmd.CommandText = upgrade_5_0_0_0.SPUPDATE_OPERATOR_PUT();
                    objCmd.ExecuteNonQuery();

                    // Get Computers for Manual Upload SP
                    objCmd.CommandText = upgrade_5_0_0_0.SPGET_COMPUTERS_MANUPL();
                    objCmd.ExecuteNonQuery();

                    // Get Operator Computers for Manual Upload SP
                    objCmd.CommandText = upgrade_5_0_0_0.SPGET_COMPUTERS_OPRT_MANUPL();
                    objCmd.ExecuteNonQuery();

                    // Check Profile Name Exists SP
                    objCmd.CommandText = upgrade_5_0_0_0.SPCHECK_PROFILENAME_EXIST();
                    objCmd.ExecuteNonQuery();

                    // Put Profile Name SP
                    objCmd.CommandText = upgrade_5_0_0_0.SPPUT_PROFILENAME();
                    objCmd.ExecuteNonQuery();

                    sSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.0.0.0' WHERE SETTINGS_ID=1";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();

                    // Source clearing comes after all new procedures and the trigger, so their
                    // text is removed too.
                    sSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    sSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    sSQL = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();


                    // Settings reset and patch table clear, as in the other steps, but here they
                    // run after the single commit above.
                    sSQL = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    sSQL = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();

                    sSQL = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();

                }

            }
            catch (Exception Ex)
            {
                // Takes the file line number of the frame where the exception was thrown; it is 0
                // when no line information is available at run time.
                int iErrorLineNumber = new System.Diagnostics.StackTrace(Ex, true).GetFrame(0).GetFileLineNumber();
                // Both checks are needed: trans is null if the failure came before
                // BeginTransaction, and the flag is set once the commit above has succeeded.
                if (!isTranscommited && trans != null)
                {
                    trans.Rollback();
                }
                // Prefixes the line number to the same HRESULT, message and stack trace format
                // used by the other steps.
                clsLogToFile.WriteFile("Error on LineNumber: " + iErrorLineNumber.ToString() + "; " + System.Runtime.InteropServices.Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // Closes the connection on every path, whether the upgrade ran, was skipped or
                // failed.
                objCon.Close(); objCon = null; objCmd = null; trans = null; objCWDB = null;
            }
        }


        public void UpgradeTo_5_0_1_0()
        {
            String sSQL = "";
            FbTransaction trans = null;
            FbConnection objCon = null;
            FbCommand objCmd = null;
            cwDB objCWDB;
            int iresult = 0;

            try
            {
                objCWDB = new cwDB();
                objCon = new FbConnection(objCWDB.Get_ConnectionString());
                objCon.Open();

                // Check if the version is lower than 5.0.1.0
                iresult = CompareVersions(GetCurrentVerion(), "5.0.1.0", 4);

                if (iresult < 0)
                {
                    trans = objCon.BeginTransaction();

                    objCmd = new FbCommand();
                    objCmd.Connection = objCon;
                    objCmd.Transaction = trans;

                    sSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.0.1.0' WHERE SETTINGS_ID=1";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();

                    sSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    sSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    sSQL = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    // The version and source changes are final from here, and trans is nulled on
                    // the next line so the catch block will not roll back.
                    trans.Commit();
                    trans = null;

                    sSQL = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();
                    sSQL = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();

                    // Runs after the commit, so a failure here does not undo the version update
                    // recorded above.
                    sSQL = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    objCmd.CommandText = sSQL;
                    objCmd.ExecuteNonQuery();

                }

            }
            catch (Exception Ex)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                // The error is logged and swallowed, so this method never reports failure to its
                // caller.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objCon.Close(); objCon = null; objCmd = null; trans = null; objCWDB = null;
            }
        }
    }
}
