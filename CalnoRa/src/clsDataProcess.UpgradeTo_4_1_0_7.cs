using System;
using FirebirdSql.Data.FirebirdClient;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace CalnoRa
{
    public partial class clsDataProcess
    {
        /// <summary>
        /// Failures inside the try block go to the error log instead of the caller, so whether the
        /// upgrade happened can only be seen from the database itself or from the log.
        /// </summary>
        public void UpgradeTo_4_1_0_7()
        {
            // Holds the text of each statement in turn just before it is executed, so after a
            // failure it still holds the text of the statement that was running.
            string strSql = "";
            string strVersion = "";
            // Whether this is null marks the span where a rollback is possible. It is set by
            // BeginTransaction and cleared again right after Commit.
            FbTransaction fst = null;
            FbConnection fcon = null;
            FbCommand fcom = null;
            cwDB objDB;
            clsUpgrade_4_1_0_7 objUpgrade;

            try
            {
                // In this method objDB only supplies the connection string, and objUpgrade only
                // supplies SQL text that this method then executes.
                objDB = new cwDB();
                objUpgrade = new clsUpgrade_4_1_0_7();

                // The version is read before the connection below is opened, and this value alone
                // decides whether any upgrade step runs.
                strVersion = GetCurrentVerion();

                fcon = new FbConnection(objDB.Get_ConnectionString());
                fcon.Open();

                if (strVersion == "4.1.0.6")
                {
                    // A single transaction covers every statement up to the commit. An exception
                    // anywhere in that span leads to a rollback of this transaction, and that
                    // includes the version update, so the stored version stays 4.1.0.6.
                    fst = fcon.BeginTransaction();
                    fcom = new FbCommand();
                    fcom.Connection = fcon;
                    // The same command object is reused for every statement. Each step only
                    // replaces CommandText and executes, so the Connection and Transaction set
                    // here apply to all of them until the commit.
                    fcom.Transaction = fst;

                    // Execute table queries
                    strSql = objUpgrade.REPORT_PROFILE_TABLE_AP();
                    // Every step follows the same pattern: take text from objUpgrade, assign it,
                    // and run it with ExecuteNonQuery. Any rows a statement might return are
                    // discarded, so each step matters only for what it changes in the database.
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // Statements run strictly in the listed order, and the first exception stops
                    // the sequence. Later statements can refer to objects created by earlier ones,
                    // so reordering or removing a step can make a later one fail and roll back
                    // everything before the commit.
                    strSql = objUpgrade.REPORT_PROFILE_TABLE_AP_ADD_PRIMARY();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.REP_PROF_TAB_AP_PROFILE_ID_GEN();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.REP_PROF_TAB_AP_PROFILE_ID_GEN_SET();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.BI_REPT_PROF_TAB_AP_PROFILE_ID();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // The seed insert after the commit writes eleven named columns of
                    // PROFILE_DETAILS_TABLE_AP, so every column it lists must exist once the
                    // statements before the commit have run.
                    strSql = objUpgrade.PROFILE_DETAILS_TABLE_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_DETAILS_TABLE_AP_ADD_PRIMARY();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_DETAILS_TABLE_AP_ADD_FOREIGN();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROF_DET_TAB_AP_DETAIL_ID_GEN();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROF_DET_TAB_AP_DETAIL_ID_GEN_SET();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.BI_PROF_DET_TAB_AP_DETAIL_ID();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_DETAILS_TABLE_AP_IDLETIME();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_DETAILS_TABLE_AP_IDLETIME();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_DETAILS_TABLE_AP_IDLETIME();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_OBJECT_TABLE_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_OBJECT_TABLE_AP_ADD_PRIMARY();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_OBJECT_TABLE_AP_ADD_FOREIGN();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PRO_OBJ_TAB_AP_PRO_OBJ_ID_GEN();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PRO_OBJ_TAB_AP_PRO_OBJ_ID_GEN_SET();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.BI_PRO_OBJ_TAB_AP_PRO_OBJ_ID();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_OBJECT_TABLE_AP_OBJECT_TYPE();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_OBJECT_DETAIL_TABLE_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_OBJECT_DETAIL_TABLE_AP_ADD_PRIMARY();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_OBJECT_DETAIL_TABLE_AP_ADD_FOREIGN();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_OBJ_DET_TAB_AP_ID_GEN();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_OBJ_DET_TAB_AP_ID_GEN_SET();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.BI_PROFILE_OBJ_DETAIL_TAB_AP_ID();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // The seed insert after the commit writes PORT, AUTHENTICATE and SMTP_AUTH
                    // into EMAIL_SETTINGS_TABLE_AP, so the table and those columns must be in
                    // place by the time of the commit.
                    strSql = objUpgrade.EMAIL_SETTINGS_TABLE_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.EMAIL_SETTINGS_TABLE_AP_ADD_PRIMARY();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.EMAIL_SET_TAB_AP_SET_ID_GEN();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.EMAIL_SET_TAB_AP_SET_ID_GEN_SET();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.BI_EMAIL_SET_TAB_AP_SETTINGS_ID();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.EMAIL_SETTINGS_TABLE_AP_AUTHENTICATE();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.EMAIL_SCHEDULER_TABLE_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.EMAIL_SCHEDULER_TABLE_AP_ADD_PRIMARY();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.EMAIL_SCHEDULER_TABLE_AP_ADD_FOREIGN();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.EMAIL_SCH_TAB_AP_SCH_ID_GEN();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.EMAIL_SCH_TAB_AP_SCH_ID_GEN_SET();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.BI_EMAIL_SCH_TAB_AP_SCH_ID();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // The OPERATOR_TABLE update after the commit writes CREATED_DATE, DAYS_MORE
                    // and LAST_ACCESSED. Whatever statements provide those columns must therefore
                    // stay before the commit, or that update fails and is only logged.
                    strSql = objUpgrade.ALTER_OPERATOR_TABLE_CREATED_DATE();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.ALTER_OPERATOR_TABLE_DAYS_MORE();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.ALTER_OPERATOR_TABLE_LAST_ACCESSED();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // ENABLE_STRICT_PASSWORD_OPTION in SETTINGS_TABLE is set after the commit, so
                    // the step that provides the column has to succeed inside the transaction
                    // first.
                    strSql = objUpgrade.ALTER_SETTINGS_TABLE_ENABLE_STRICT_PWD();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.CREATE_TABLE_PREVIOUS_PASSWORD_TABLE();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PREVIOUS_PASSWORD_TABLE_SID_GEN();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PREVIOUS_PASSWORD_TABLE_SID_GEN_SET();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PREVIOUS_PASSWORD_TABLE_CONSTRAINT_FK_PREVIOUS_PASSWORD_TABLE();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.BI_PREVIOUS_PASSWORD_TABLE_SID();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // These statements still run under the same open transaction. A failure among
                    // them also rolls back the table steps above.
                    strSql = objUpgrade.PROFILE_PUT_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_DETAILS_PUT_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_REMOVE_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_GET_NAMES_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_OBJECT_REMOVE_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_GET_DETAILS_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_OBJECT_PUT_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_OBJECT_DETAIL_PUT_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_OBJECT_GET_DETAILS_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_OBJECT_DETAILS_GET_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.EMAIL_GET_SETTINGS_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.EMAIL_GET_SCHEDULER_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILES_GET_NAMES_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.EMAIL_SET_SETTINGS_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.EMAIL_SCHEDULER_REMOVE_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.EMAIL_PUT_SCHEDULER_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.OPERATOR_PUT();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.EMAIL_GET_NEXT_SCH_TIME_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.EMAIL_SCH_GET_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PROFILE_GET_OPERATOR_ID_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PREVIOUS_PASSWORD_PUT();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PREVIOUS_PASSWORD_REMOVE();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.OPERATOR_NEW_PASSWORD_VALID();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.SETTINGS_SET_ENABLE_STRICT_PWD();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.SETTINGS_GET_ENABLE_STRICT_PWD();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.OPERATOR_SET_PWD_DETAILS();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.OPERATOR_GET_PWD_DETAILS();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.SETTINGS_SET_PASSWORD();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.POWER_EXE_TABLE();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.POWER_EXE_TABLE_APP_ID_GEN();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.POWER_EXE_TABLE_APP_ID_GEN_SET();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.BI_POWER_EXE_TABLE_APP_ID();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.POWER_EXE_TABLE_ADD_FOREIGN();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // OVERRIDE_POLICY in POWER_POLICY_TABLE is filled for every row after the
                    // commit, so this step must come before the commit.
                    strSql = objUpgrade.POWER_POLICY_TABLE_ADD_OVERRIDE_POLICY();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.POWER_GET_OVERRIDE_POLICY_PM();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.POWER_SET_OVERRIDE_POLICY_PM();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.POWER_GET_EXES_PM();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.POWER_PUT_EXE_PM();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.POWER_REMOVE_EXE_PM();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.USERS_GET_IMPORTED_BC();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.USERS_GET_OFFCOUNT_BC();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.VUSER_COUNT_BC();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.USERS_GET_ALL();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.CLIENT_GET_COUNT();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.GROUP_PC_VIEW();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.GROUP_USER_VIEW();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.GROUP_TOPN_VIEW_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.GROUP_PC_VIEW_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.GROUP_USER_VIEW_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.GROUP_TOPN_VIEW_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.GROUP_TOPN_VIEW_USER_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PCUSER_GET_OPERATOR_GROUP_ID();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.PCUSER_GET_OPERATOR_GROUP_ID_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // Like every step in this block, these statements run only if all earlier ones
                    // succeeded, because an exception jumps straight to the catch.
                    strSql = objUpgrade.DEVICES_ACCESSED_ALL_PCMODE_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.DEVICES_ACCESSED_ALL_USER_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.DEVICES_ALLOWED_PCMODE_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.DEVICES_ALLOWED_USERMODE_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.DEVICES_BLOCKED_PCMODE_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.DEVICES_BLOCKED_USERMODE_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.DEVICES_ALLOW_BLOCK_PCMODE_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.DEVICES_ALLOW_BLOCK_USERMODE_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.TOPTEN_ACTIVE_COMPUTERS_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.SITES_VISITED_GET_PCMODE_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.SITES_VISITED_GET_USERMODE_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.DOMAIN_VISITED_GET_PCMODE_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.DOMAIN_VISTED_GET_USERMODE_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.DOMAIN_BYHITS_GET_PCMODE_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.DOMAIN_BYHITS_GET_USERMODE_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.DOMAIN_BYBROWSING_GET_PCMODE_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.DOMAIN_BYBROWSING_GET_UMODE_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.DOMAIN_SUMMARY_GET_PC_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.DOMAIN_SUMMARY_GET_USER_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.BROWSING_TIME_GET_PC_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.BROWSING_TIME_GET_USER_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.BANDWIDTH_GET_PC_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.BANDWIDTH_GET_USER_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.BANDWIDTH_SUM_GET_PC_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.BANDWIDTH_SUM_GET_USER_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.HOURLY_BROWSING_GET_USERDATA_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.TOPTEN_COMPUTER_GET_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.TOPTEN_USER_GET_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // The trigger is dropped by its fixed name before the text from
                    // CLEAR_SOLUTION_SETTINGS is executed. If no trigger of that name exists, the
                    // DROP throws, the catch rolls back the transaction, and the version stays
                    // 4.1.0.6.
                    strSql = "DROP TRIGGER CLEAR_SOLUTION_SETTINGS";
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // This step is reached only after the DROP above has succeeded in the same
                    // transaction.
                    strSql = objUpgrade.CLEAR_SOLUTION_SETTINGS();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.URLS_REMOVE_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.DEVICE_LOG_REMOVE_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.BW_LOG_REMOVE_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.DEVICE_GET_COMPUTER_ID_AP();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.URL_GET_DOMAINS_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.POWER_GET_EXE_COUNT_PM();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.GET_BROWSING_USER();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.GET_BROWSING_HOUR_USER();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // These are the last statements taken from objUpgrade. Everything after them
                    // is written inline in this method.
                    strSql = objUpgrade.COMPUTER_TABLE_PUT_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = objUpgrade.URL_LOG_TABLE_PUT_BR();
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    strSql = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.1.0.7' WHERE SETTINGS_ID=1";
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // Sets the stored source text of user triggers to NULL in the Firebird system
                    // table. A RDB$SYSTEM_FLAG of NULL or 0 selects user-defined objects and
                    // leaves system ones alone. The compiled form is not touched, so the triggers
                    // still fire, but their text can no longer be read back from the database.
                    strSql = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // Applies the same rule to stored procedures. Only RDB$PROCEDURE_SOURCE is
                    // cleared and the compiled body remains, so procedures created earlier in this
                    // block keep working.
                    strSql = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // In RDB$RELATIONS, the RDB$VIEW_BLR IS NOT NULL condition limits the update
                    // to views, because ordinary tables have no view BLR. These three updates come
                    // after every create step, so objects created during this upgrade are
                    // included.
                    strSql = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // After Commit the transaction is finished. Clearing fst right away stops a
                    // later exception from requesting a rollback on a committed transaction.
                    fst.Commit();
                    fst = null;

                    strSql = "INSERT INTO REPORT_PROFILE_TABLE_AP(PROFILE_NAME,OPERATOR_ID) VALUES ('Default Profile',0);";
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // PROFILE_ID is the literal 1, which points at the profile inserted just
                    // before only if that row received ID 1. TOP_COUNT 10 and IDLETIME 1200 are
                    // fixed values, and the long TIMESPAN string is stored exactly as written.
                    strSql = "INSERT INTO PROFILE_DETAILS_TABLE_AP(PROFILE_ID,REPORT_TYPE,TOP_COUNT,REPORT_MODE,SORT_BY,ORDER_TYPE,IDLE_TIME_STATUS,DISPLAY_IDLETIME_URLS,REPORT_PERIOD,TIMESPAN,IDLETIME) VALUES (1,0,10,0,0,0,0,0,0,'111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111',1200);";
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // Only port and the two authentication flags are supplied. 25 is the standard
                    // SMTP port, and both flags start at 0.
                    strSql = "INSERT INTO EMAIL_SETTINGS_TABLE_AP (PORT,AUTHENTICATE,SMTP_AUTH) VALUES (25,0,0);";
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // There is no WHERE clause, so every SETTINGS_TABLE row gets 0, unlike the
                    // version update above, which targets SETTINGS_ID 1 alone.
                    strSql = "UPDATE SETTINGS_TABLE SET ENABLE_STRICT_PASSWORD_OPTION=0;";
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // Only operators whose CREATED_DATE is null are changed, so rows that already
                    // have a date keep all three values. For the others, both dates become the
                    // server's current date and DAYS_MORE becomes 91.
                    strSql = "UPDATE OPERATOR_TABLE SET CREATED_DATE=CURRENT_DATE,DAYS_MORE=91,LAST_ACCESSED=CURRENT_DATE WHERE CREATED_DATE IS NULL;";
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();

                    // There is no filter, so OVERRIDE_POLICY becomes 0 on every row of
                    // POWER_POLICY_TABLE, including rows that already held another value.
                    strSql = "UPDATE POWER_POLICY_TABLE SET OVERRIDE_POLICY=0;";
                    fcom.CommandText = strSql;
                    fcom.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The rollback is attempted only when a transaction was started and not yet
                // committed. Errors raised outside that span are only logged.
                if (fst != null)
                    fst.Rollback();
                // The log entry is the HRESULT from Marshal.GetHRForException, a colon, the
                // message, a CRLF and the stack trace. The exception is not rethrown, so the
                // caller carries on as if the method had returned normally.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // This runs after success, after a logged failure, and when the version check
                // skipped the upgrade. The null check covers an exception thrown before the
                // connection object was assigned.
                if (fcon != null)
                    fcon.Close();
                // Clearing these locals does not touch the database. The connection has already
                // been closed above whenever it was created.
                fcon = null;
                fcom = null;
                fst = null;
                objUpgrade = null;
                objDB = null;
            }
        }
    }
}
