using System;

namespace CalnoRa
{
    public partial class clsDataProcess
    {
        public bool UpgradeTo_5_1_3_0()
        {
            string strSQL = "";
            // Stays null until BeginTransaction and is set back to null right after Commit, so the
            // catch block can roll back only when an exception is thrown between those two points.
            FirebirdSql.Data.FirebirdClient.FbTransaction oTransaction = null;
            FirebirdSql.Data.FirebirdClient.FbConnection oConnection = null;
            // Stays null until the version check passes. The catch block logs its CommandText, the
            // last script assigned, to show which statement was running.
            FirebirdSql.Data.FirebirdClient.FbCommand oCommand = null;
            CalnoRa.Upgrade.clsUpgrade_5_1_3_0 oUpgrade_5_1_3_0 = new CalnoRa.Upgrade.clsUpgrade_5_1_3_0();
            cwDB oDB;
            int iVersion_Compare = 0;
            CalnoRa.Upgrade.clsVerifyDBChanges oVerifyDBChanges = new CalnoRa.Upgrade.clsVerifyDBChanges();
            // Starts true, so when CompareVersions returns zero or more, nothing is executed and
            // the method still reports success.
            bool bReturn = true;

            try
            {
                oDB = new cwDB(); 

                // Each upgrade method opens a separate connection, and its finally block closes it
                // whether the upgrade ran, was skipped or failed.
                oConnection = new FirebirdSql.Data.FirebirdClient.FbConnection(oDB.Get_ConnectionString());

                oConnection.Open();
                //Compare the versions
                iVersion_Compare = CompareVersions(GetCurrentVerion(), "5.1.3.0", 4);

                // If the installed version is less than, upgrade to the new one.
                // Do not upgrade if versions are the same
                if (iVersion_Compare < 0)
                {
                    //Begin transaction
                    oTransaction = oConnection.BeginTransaction();

                    //Create new FbCommand
                    oCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();

                    //Assign the connection to this command
                    oCommand.Connection = oConnection;

                    //Assign Transaction to the command
                    oCommand.Transaction = oTransaction;

                    // Alter commands
                    oCommand.CommandText = oUpgrade_5_1_3_0.INSERT_INTO_BYPASS_COMMON_TABLE();
                    // This script and every script up to the commit run in oTransaction. An
                    // exception in any of them sends control to the catch block, which rolls the
                    // whole group back.
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_3_0.ALTER_SPEMAIL_GET_SETTINGS_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_3_0.ALTER_GROUP_BYPASS_GET_EXE_NAMES_BC();
                    oCommand.ExecuteNonQuery();

                    // The create script runs only when GET_TABLE_EXISTS returns the string "0" for
                    // that table name, and any other value skips it. The three tables are checked
                    // one by one, so some can be created while others are skipped.
                    if ((oVerifyDBChanges.GET_TABLE_EXISTS("DRILL_DOWN_DEFAULT") == "0"))
                    {
                        oCommand.CommandText = oUpgrade_5_1_3_0.CREATE_TABLE_DRILL_DOWN_DEFAULT();
                        oCommand.ExecuteNonQuery();
                    }
                    if ((oVerifyDBChanges.GET_TABLE_EXISTS("TEMPCUSTOMREPORT") == "0"))
                    {
                        oCommand.CommandText = oUpgrade_5_1_3_0.CREATE_TABLE_TEMPCUSTOMREPORT();
                        oCommand.ExecuteNonQuery();
                    }
                    if ((oVerifyDBChanges.GET_TABLE_EXISTS("SPECIFIC_CATEGORY_TABLE_BR") == "0"))
                    {
                        oCommand.CommandText = oUpgrade_5_1_3_0.CREATE_TABLE_SPECIFIC_CATEGORY_TABLE_BR();
                        oCommand.ExecuteNonQuery();
                    }

                    //Stored procedures
                    oCommand.CommandText = oUpgrade_5_1_3_0.CREATE_PROCEDURE_CUSTOM_CAT_USER_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_3_0.CREATE_PROCEDURE_GET_CATEGORY_DETAILS_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_3_0.ALTER_PROCEDURE_DOMAIN_BYBROWSING_GET_PCMODE_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_3_0.ALTER_PROCEDURE_DOMAIN_BYBROWSING_GET_UMODE_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_3_0.CREATE_PROCEDURE_CHECK_REPORT_TYPE_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_3_0.ALTER_PROCEDURE_PROFILES_GET_NAMES_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_3_0.CREATE_PROCEDURE_TOPN_CATEGORY_URL_USER();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_3_0.CREATE_PROCEDURE_REMOVE_REDUNDANT_REPORTTYPE();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_3_0.PROCEDURE_CNT_PROFILE_URL_TABLE();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_3_0.ALTER_APPL_ACTIVETIME_GET_USERMODE_BR();
                    oCommand.ExecuteNonQuery();

                    // Commit all scripts into table
                    oTransaction.Commit();
                    // Cleared right after Commit so the catch block never calls Rollback on a
                    // transaction that is already committed. From here on, nothing is covered by a
                    // rollback, and the committed scripts stay in place even if the method later
                    // returns false.
                    oTransaction = null;

                    // Called only after the commit, so the tables created above are already
                    // committed when these calls run. The ids are passed as literal strings, and
                    // the Fill_Drill_Down_Default pass below receives the same 22 ids in the same
                    // order.
                    Fill_Specific_Category_table("52");
                    Fill_Specific_Category_table("34");

                    Fill_Specific_Category_table("23");
                    Fill_Specific_Category_table("77");

                    Fill_Specific_Category_table("56");
                    Fill_Specific_Category_table("15");

                    Fill_Specific_Category_table("25");
                    Fill_Specific_Category_table("14");

                    Fill_Specific_Category_table("24");
                    Fill_Specific_Category_table("46");
                    Fill_Specific_Category_table("55");
                    Fill_Specific_Category_table("60");
                    Fill_Specific_Category_table("85");

                    Fill_Specific_Category_table("35");
                    Fill_Specific_Category_table("70");
                    Fill_Specific_Category_table("76");

                    Fill_Specific_Category_table("68");
                    Fill_Specific_Category_table("11");
                    Fill_Specific_Category_table("12");
                    Fill_Specific_Category_table("67");

                    Fill_Specific_Category_table("19");
                    Fill_Specific_Category_table("81");
                    // The second pass starts only after every Fill_Specific_Category_table call
                    // above has returned without throwing. An exception from any one call skips
                    // all the calls that follow it.
                    Fill_Drill_Down_Default("52");
                    Fill_Drill_Down_Default("34");
                    Fill_Drill_Down_Default("23");
                    Fill_Drill_Down_Default("77");
                    Fill_Drill_Down_Default("56");
                    Fill_Drill_Down_Default("15");
                    Fill_Drill_Down_Default("25");
                    Fill_Drill_Down_Default("14");
                    Fill_Drill_Down_Default("24");
                    Fill_Drill_Down_Default("46");
                    Fill_Drill_Down_Default("55");
                    Fill_Drill_Down_Default("60");
                    Fill_Drill_Down_Default("85");

                    Fill_Drill_Down_Default("35");
                    Fill_Drill_Down_Default("70");
                    Fill_Drill_Down_Default("76");

                    Fill_Drill_Down_Default("68");
                    Fill_Drill_Down_Default("11");
                    Fill_Drill_Down_Default("12");
                    Fill_Drill_Down_Default("67");

                    Fill_Drill_Down_Default("19");
                    Fill_Drill_Down_Default("81");

                    // Runs after both fill passes. An exception here or in either pass skips the
                    // settings statements below, so PRESENTVERSION keeps its old value.
                    rmv_Redundat_Report_Type();

                    // Update Version in SettingsTable
                    strSQL = String.Concat("UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.1.3.0' WHERE SETTINGS_ID=1");
                    oCommand.CommandText = strSQL;
                    oCommand.ExecuteNonQuery();

                    strSQL = String.Concat("UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;");
                    // Has no WHERE clause, so SHOW_WELCOME_SCREEN becomes 1 on every
                    // SETTINGS_TABLE row, unlike the version update, which targets SETTINGS_ID=1
                    // only.
                    oCommand.CommandText = strSQL;
                    oCommand.ExecuteNonQuery();

                    strSQL = String.Concat("UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;");
                    // Sets OFFLINE_URL_TRACKING to 1 on every GROUP_SETTINGS_TABLE row.
                    oCommand.CommandText = strSQL;
                    oCommand.ExecuteNonQuery();

                    strSQL = String.Concat("DELETE FROM COMPUTER_PATCH_TABLE;");
                    // Removes every row of COMPUTER_PATCH_TABLE. The same four closing statements
                    // appear at the end of each upgrade method here, and only the version string
                    // differs.
                    oCommand.CommandText = strSQL;
                    oCommand.ExecuteNonQuery();
                }
            }
            catch (NullReferenceException ex1)
            {
                //Log Error
                clsLogToFile.WriteFile("Error Null reference exception: " + ex1.Message + "; " + ex1.StackTrace, clsLogToFile.LOGTYPE.LogNoHeader, true);
                // A null reference is logged with its message and stack trace only, without a line
                // number, HRESULT or command text, and the method reports false.
                bReturn = false;
            }
            catch (Exception ex)
            {
                //Log Error
                int LineNumber = new System.Diagnostics.StackTrace(ex, true).GetFrame(0).GetFileLineNumber();

                // GetFrame(0) is the frame where the exception was thrown, and GetFileLineNumber
                // gives 0 when no debug symbols are available. Marshal.GetHRForException turns the
                // exception into an HRESULT for the log.
                clsLogToFile.WriteFile("Error on LineNumber: " + LineNumber.ToString() + "; " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                // Logs the text last assigned to CommandText, or an empty string if the failure
                // came before oCommand existed, as when opening the connection. For example, an
                // exception inside Fill_Drill_Down_Default would log the
                // ALTER_APPL_ACTIVETIME_GET_USERMODE_BR script, the last one assigned before the
                // fills.
                clsLogToFile.WriteFile("Error for command: " + (oCommand == null ? "" : oCommand.CommandText), clsLogToFile.LOGTYPE.LogNoHeader, true);
                if (!(oTransaction == null))
                {
                    // Reached only for failures between BeginTransaction and Commit. It undoes the
                    // scripts already executed in that transaction.
                    oTransaction.Rollback();
                }
                bReturn = false;
            }
            finally
            {
                // Runs on every path, including the one where the version check skipped the
                // upgrade.
                oConnection.Close();
                oConnection = null;
                oCommand = null;
                oDB = null;
                if (!System.Object.ReferenceEquals(oTransaction, null))
                {
                    oTransaction = null;
                }
            }
            // True unless a catch block ran.
            return bReturn;
        }

        public bool UpgradeTo_5_1_4_0()
        {
            string strSQL = "";
            FirebirdSql.Data.FirebirdClient.FbTransaction oTransaction = null;
            FirebirdSql.Data.FirebirdClient.FbConnection oConnection = null;
            FirebirdSql.Data.FirebirdClient.FbCommand oCommand = null;
            CalnoRa.Upgrade.clsUpgrade_5_1_4_0 oUpgrade_5_1_4_0 = new CalnoRa.Upgrade.clsUpgrade_5_1_4_0();
            cwDB oDB;
            int iVersion_Compare = 0;
            CalnoRa.Upgrade.clsVerifyDBChanges oVerifyDBChanges = new CalnoRa.Upgrade.clsVerifyDBChanges();
            bool bReturn = true;

            try
            {
                oDB = new cwDB();

                oConnection = new FirebirdSql.Data.FirebirdClient.FbConnection(oDB.Get_ConnectionString());

                oConnection.Open();
                //Compare the versions
                iVersion_Compare = CompareVersions(GetCurrentVerion(), "5.1.4.0", 4);

                // If the installed version is less than, upgrade to the new one.
                // Do not upgrade if versions are the same
                if (iVersion_Compare < 0)
                {
                    //Begin transaction
                    oTransaction = oConnection.BeginTransaction();

                    //Create new FbCommand
                    oCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();

                    //Assign the connection to this command
                    oCommand.Connection = oConnection;

                    //Assign Transaction to the command
                    oCommand.Transaction = oTransaction;

                    // Create commands

                    if ((oVerifyDBChanges.GET_TABLE_EXISTS("TEMPTOPNCATEGORY") == "0"))
                    {
                        // Skipped unless GET_TABLE_EXISTS returns "0" for TEMPTOPNCATEGORY, as
                        // with the table checks in UpgradeTo_5_1_3_0.
                        oCommand.CommandText = oUpgrade_5_1_4_0.CREATE_TABLE_TEMPTOPNCATEGORY();
                        oCommand.ExecuteNonQuery();
                    }

                    // Alter commands
                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_TABLE_CATEGORY_TABLE();
                    // The ALTER TABLE scripts from here to the commit form the only transactional
                    // part of this step. An exception in any of them rolls all of them back,
                    // together with the optional table creation.
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_TABLE_SETTINGS_TABLE(); //For offline policy
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_TABLE_GROUP_SETTINGS_TABLE();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_GROUP_SETTINGS_TABLE_SCHEDULER_NOTIFICATION(); //SCHEDULER_NOTIFICATION
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_GROUP_SETTINGS_TABLE_SCHEDULER_NOTIFICATION_MESSAGE();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_GROUP_SETTINGS_TABLE_SCHEDULER_NOTIFICATION_VALUE();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_TABLE_EMAIL_SETTINGS_TABLE(); // Email settings
                    oCommand.ExecuteNonQuery();

                    // Commit all scripts into table
                    oTransaction.Commit();
                    // After this line, a failure leaves the table changes above committed. The
                    // method then returns false without writing the new version.
                    oTransaction = null;

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_TRIGGER_CLEAR_SOLUTION();
                    oCommand.ExecuteNonQuery();

                    // These data updates run only after the table alterations above have been
                    // committed, so they execute against the committed schema.
                    oCommand.CommandText = oUpgrade_5_1_4_0.UPDATE_COLUMN_GROUP_SETTINGS_TABLE();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.UPDATE_SCHEDULER_NOTIFICATION_MESSAGE();
                    oCommand.ExecuteNonQuery();


                    // Fill values category table
                    oUpgrade_5_1_4_0.FillValuesinCategoryTable();


                    // FillValuesinCategoryTable, just above, is called on the upgrade object and
                    // is given neither oCommand nor its connection. Execution through oCommand
                    // resumes here.
                    oCommand.CommandText = oUpgrade_5_1_4_0.Update_ENABLE_AUTO_LIC_COL();
                    oCommand.ExecuteNonQuery();
                    oCommand.CommandText = oUpgrade_5_1_4_0.CREATE_SP_ENABLE_AUTO_LIC();
                    oCommand.ExecuteNonQuery();
                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_COMPUTER_SET_CONNECT();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_COMPUTER_SET_CONNECT();
                    oCommand.ExecuteNonQuery();

                    //***** stored procedures

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_PROCEDURE_TOPN_CATEGORY_URL_USER();
                    // Each stored procedure script is a separate statement with no transaction to
                    // undo it. One that throws stops the sequence and leaves the scripts before it
                    // in place.
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.CREATE_SP_TOPN_CATEGORY_SUMMARY_PCMODE();
                    oCommand.ExecuteNonQuery();
                    oCommand.CommandText = oUpgrade_5_1_4_0.CREATE_SP_TOPN_CATEGORY_PC_SUMMARY();
                    oCommand.ExecuteNonQuery();
                    oCommand.CommandText = oUpgrade_5_1_4_0.CREATE_SP_TOPN_CATEGORY_SUMMARY_USERMODE();
                    oCommand.ExecuteNonQuery();
                    oCommand.CommandText = oUpgrade_5_1_4_0.CREATE_SP_TOPN_CATEGORY_USER_SUMMARY();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_PROCEDURE_CATEGORY_URL_PCMODE_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_PROCEDURE_CATEGORY_URL_USER_BR();
                    oCommand.ExecuteNonQuery();


                    oCommand.CommandText = oUpgrade_5_1_4_0.CREATE_SP_PROCEDURE_RENAMED_CATEGORY_LIST();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_DOMAIN_VISITED_GET_PCMODE_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_DOMAIN_VISTED_GET_USERMODE_BR();
                    oCommand.ExecuteNonQuery();


                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_SPECIFIC_URLS_GET_PC_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_SPECIFIC_URLS_GET_USER_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_DOMAIN_BYHITS_GET_PCMODE_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_DOMAIN_BYHITS_GET_USERMODE_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_DOMAIN_BYBROWSING_GET_PCMODE_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_DOMAIN_BYBROWSING_GET_UMODE_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_SPECIFIC_APPS_GET_PC_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_SPECIFIC_APPS_GET_USER_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_TRACK_ASSET_RPT();
                    oCommand.ExecuteNonQuery();

                    //Scheduler Notification
                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_GROUP_GET_CLIENTSETTINGS();//Client Settings
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_CLIENT_SET_SETTINGS();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_CLIENTSETTINGS_GET_GROUP();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.CREATE_PROCEDURE_SCHEDULER_GET_NOTIFICATION();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.CREATE_PROCEDURE_SCHEDULER_SET_NOTIFICATION();
                    oCommand.ExecuteNonQuery();

                    //Scheduler Notification End 

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_EMAIL_GET_SETTINGS_BR();// Email Settings
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_SP_EMAIL_SET_SETTINGS_BR();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_GET_CATEGORY_DETAILS_BR();
                    oCommand.ExecuteNonQuery();
                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_PROCEDURE_ALLOWED_LIST_GET_AP();
                    oCommand.ExecuteNonQuery();
                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_PROCEDURE_COMPUTERS_GET_MOVE();
                    oCommand.ExecuteNonQuery();
                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_PROCEDURE_GROUP_GET_COMPUTERINFO();
                    oCommand.ExecuteNonQuery();
                    oCommand.CommandText = oUpgrade_5_1_4_0.ALTER_PROCEDURE_COPY_SET_SETTING_BC();
                    oCommand.ExecuteNonQuery();

                    #region Update CategoryTable & Category_Report_Table
                    // The SQL is built from an id and a name. The same pairs, 151 with "Toys" and
                    // 152 with "Restaurants", are passed again to Insert_Category_Rpt_Table below.
                    oCommand.CommandText = oUpgrade_5_1_4_0.Insert_Category_Table(151, "Toys");
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.Insert_Category_Table(152, "Restaurants");
                    oCommand.ExecuteNonQuery();

                    // The argument order differs from the Insert_ helpers:
                    // Update_Category_Rpt_Table takes the name first and the id second.
                    oCommand.CommandText = oUpgrade_5_1_4_0.Update_Category_Rpt_Table("Computer games", 25);
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.Update_Category_Rpt_Table("Food", 14);
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.Insert_Category_Rpt_Table(151, "Toys");
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = oUpgrade_5_1_4_0.Insert_Category_Rpt_Table(152, "Restaurants");
                    oCommand.ExecuteNonQuery();

                    #endregion
                    //***** stored procedures

                    // Update Version in SettingsTable
                    strSQL = String.Concat("UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.1.4.0' WHERE SETTINGS_ID=1");
                    oCommand.CommandText = strSQL;
                    oCommand.ExecuteNonQuery();

                    strSQL = String.Concat("UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;");
                    oCommand.CommandText = strSQL;
                    oCommand.ExecuteNonQuery();

                    strSQL = String.Concat("UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;");
                    oCommand.CommandText = strSQL;
                    oCommand.ExecuteNonQuery();

                    strSQL = String.Concat("DELETE FROM COMPUTER_PATCH_TABLE;");
                    oCommand.CommandText = strSQL;
                    oCommand.ExecuteNonQuery();

                }
                // Also reached when no upgrade was needed. It repeats the starting value, so the
                // result is true whenever neither catch block ran.
                bReturn = true;
            }
            catch (NullReferenceException ex1)
            {
                //Log Error
                clsLogToFile.WriteFile("Error Null reference exception: " + ex1.Message + "; " + ex1.StackTrace, clsLogToFile.LOGTYPE.LogNoHeader, true);
                // Unlike the matching handler in UpgradeTo_5_1_3_0, this one also rolls back a
                // transaction that is still open.
                bReturn = false;

                if (!System.Object.ReferenceEquals(oTransaction, null))
                {
                    oTransaction.Rollback();
                }
            }
            catch (Exception ex)
            {
                //Log Error
                int LineNumber = new System.Diagnostics.StackTrace(ex, true).GetFrame(0).GetFileLineNumber();

                clsLogToFile.WriteFile("Error on LineNumber: " + LineNumber.ToString() + "; " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                clsLogToFile.WriteFile("Error for command: " + (oCommand == null ? "" : oCommand.CommandText), clsLogToFile.LOGTYPE.LogNoHeader, true);
                bReturn = false;

                if (!System.Object.ReferenceEquals(oTransaction, null))
                {
                    // oTransaction is non-null only between BeginTransaction and Commit, because
                    // it is cleared right after the commit.
                    oTransaction.Rollback();
                }
            }
            finally
            {
                // Closes the connection on every path. oTransaction is only dropped here, never
                // committed or rolled back.
                oConnection.Close();
                oConnection = null;
                oCommand = null;
                oDB = null;
                if (!System.Object.ReferenceEquals(oTransaction, null))
                {
                    oTransaction = null;
                }
            }
            return bReturn;
        }

        public bool UpgradeTo_5_1_5_0()
        {
            string strSQL = "";
            FirebirdSql.Data.FirebirdClient.FbTransaction oTransaction = null;
            FirebirdSql.Data.FirebirdClient.FbConnection oConnection = null;
            FirebirdSql.Data.FirebirdClient.FbCommand oCommand = null;
            cwDB oDB;
            int iVersion_Compare = 0;
            bool bReturn = true;
            // Created before the try block, so an exception from this constructor is neither
            // caught nor logged by this method.
            CalnoRa.Upgrade.clsUpgrade_5_1_5_0 objUpgrade = new CalnoRa.Upgrade.clsUpgrade_5_1_5_0();
            try
            {
                oDB = new cwDB();

                oConnection = new FirebirdSql.Data.FirebirdClient.FbConnection(oDB.Get_ConnectionString());

                oConnection.Open();
                //Compare the versions
                iVersion_Compare = CompareVersions(GetCurrentVerion(), "5.1.5.0", 4);

                // If the installed version is less than, upgrade to the new one.
                // Do not upgrade if versions are the same
                if (iVersion_Compare < 0)
                {
                    //Begin transaction
                    oTransaction = oConnection.BeginTransaction();

                    //Create new FbCommand
                    oCommand = new FirebirdSql.Data.FirebirdClient.FbCommand();

                    //Assign the connection to this command
                    oCommand.Connection = oConnection;

                    //Assign Transaction to the command
                    oCommand.Transaction = oTransaction;

                    // This is the only statement in this step's transaction, and the catch block
                    // rolls it back if it throws.
                    oCommand.CommandText = objUpgrade.ALTER_TABLE_GROUP_SETTINGS();
                    oCommand.ExecuteNonQuery();

                    oTransaction.Commit();
                    // Cleared so the catch block does not try to roll back a transaction that is
                    // already committed.
                    oTransaction = null;


                    // The procedure scripts and the default-value statement run outside any
                    // transaction, after the table script has been committed.
                    oCommand.CommandText = objUpgrade.ALTER_SP_CLIENT_SET_SETTINGS();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = objUpgrade.ALTER_SP_GROUP_GET_CLIENTSETTINGS();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = objUpgrade.ALTER_SP_CLIENTSETTINGS_GET_GROUP();
                    oCommand.ExecuteNonQuery();

                    oCommand.CommandText = objUpgrade.SET_DEFAULT_VALUE_ENABLE_LSP();
                    oCommand.ExecuteNonQuery();

                    // Update Version in SettingsTable
                    strSQL = String.Concat("UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.1.5.0' WHERE SETTINGS_ID=1");
                    // Written only after every earlier statement in this step succeeded. The three
                    // settings statements that follow run after the version is stored.
                    oCommand.CommandText = strSQL;
                    oCommand.ExecuteNonQuery();

                    strSQL = String.Concat("UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;");
                    oCommand.CommandText = strSQL;
                    oCommand.ExecuteNonQuery();

                    strSQL = String.Concat("UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;");
                    oCommand.CommandText = strSQL;
                    oCommand.ExecuteNonQuery();

                    strSQL = String.Concat("DELETE FROM COMPUTER_PATCH_TABLE;");
                    oCommand.CommandText = strSQL;
                    oCommand.ExecuteNonQuery();
                }


            }
            catch (Exception ex)
            {
                // Rollback changes(if any)
                if (!(oTransaction == null))
                {
                    // Here the rollback comes before logging, and it happens only while the
                    // transaction is still open, that is, when the failure came before the commit.
                    oTransaction.Rollback();
                }

                //Log Error
                int LineNumber = new System.Diagnostics.StackTrace(ex, true).GetFrame(0).GetFileLineNumber();

                clsLogToFile.WriteFile("Error on LineNumber: " + LineNumber.ToString() + "; " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                // As in the other methods, this logs the text last placed in CommandText, or an
                // empty string if oCommand was never created.
                clsLogToFile.WriteFile("Error for command: " + (oCommand == null ? "" : oCommand.CommandText), clsLogToFile.LOGTYPE.LogNoHeader, true);
                bReturn = false;
            }
            finally
            {
                // Runs whether the upgrade ran, was skipped or failed.
                oConnection.Close();
                oConnection = null;
                oCommand = null;
                oDB = null;
            }
            // True unless the catch block ran, including when CompareVersions returned zero or
            // more and nothing was executed.
            return bReturn;
        }
    }
}
