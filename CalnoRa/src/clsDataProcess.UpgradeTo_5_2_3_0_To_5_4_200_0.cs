using System;
using System.Runtime.InteropServices;
using FirebirdSql.Data.FirebirdClient;
using CalnoRa.Upgrade;

namespace CalnoRa
{
    public partial class clsDataProcess
    {
        /// <summary>
        /// The steps from 5.2.3.0 to the program's version, 5.4.200.0. Like the steps before them,
        /// each acts only on the version before it: it runs its upgrade class's statements in the
        /// order the class gives them, then sets the version and clears the stored source of the
        /// procedures, triggers and views. Each statement is committed on its own, so a statement
        /// may use the table or column an earlier one made; the first that fails ends the step,
        /// and the version stays.
        /// </summary>
        private bool RunUpgradeStep(string strFromVersion, string strToVersion, params string[] strStatements)
        {
            string strQry = "";
            cwDB objDB = new cwDB();
            if (GetCurrentVerion() != strFromVersion)
            {
                return CompareVersions(GetCurrentVerion(), strToVersion, 4) >= 0;
            }
            try
            {
                using (FbConnection objCon = new FbConnection(objDB.Get_ConnectionString()))
                {
                    objCon.Open();
                    foreach (string strStatement in strStatements)
                    {
                        strQry = strStatement;
                        using (FbTransaction objTxn = objCon.BeginTransaction())
                        using (FbCommand objCmd = new FbCommand(strQry, objCon, objTxn))
                        {
                            objCmd.ExecuteNonQuery();
                            objTxn.Commit();
                        }
                    }
                    using (FbTransaction objTxn = objCon.BeginTransaction())
                    using (FbCommand objCmd = new FbCommand("", objCon, objTxn))
                    {
                        objCmd.CommandText = "UPDATE SETTINGS_TABLE SET PRESENTVERSION=@PRESENTVERSION WHERE SETTINGS_ID=1";
                        objCmd.Parameters.AddWithValue("@PRESENTVERSION", strToVersion);
                        objCmd.ExecuteNonQuery();
                        objCmd.Parameters.Clear();
                        objCmd.CommandText = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                        objCmd.ExecuteNonQuery();
                        objCmd.CommandText = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                        objCmd.ExecuteNonQuery();
                        objCmd.CommandText = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                        objCmd.ExecuteNonQuery();
                        objTxn.Commit();
                    }
                }
                clsLogToFile.WriteFile("DB upgrade successful for '" + strToVersion + "'.", clsLogToFile.LOGTYPE.LogInfo, true);
                return true;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + "Error for command: " + strQry + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                return false;
            }
        }

        public bool UpgradeTo_5_2_3_0()
        {
            clsUpgrade_5_2_3_0 objUpgrade = new clsUpgrade_5_2_3_0();
            return RunUpgradeStep("5.2.2.0", "5.2.3.0",
                objUpgrade.SP_ALTER_RETRIEVE_DEVICE_INFO(),
                objUpgrade.SP_ALTER_TABLE_BW_LOG_TABLE(),
                objUpgrade.SP_UPDATE_PROFILE_DETAILS_TABLE_AP(),
                objUpgrade.SP_ALTER_BW_LOG_TABLE_PUT_DETAILS_BR(),
                objUpgrade.SP_BANDWIDTH_GET_PC_BR(),
                objUpgrade.SP_BANDWIDTH_GET_USER_BR(),
                objUpgrade.ALTER_TABLE_PROFILE_DETAILS_TABLE_AP(),
                objUpgrade.SP_ALTER_TABLE_PROFILE_GET_DETAILS_AP(),
                objUpgrade.SP_ALTER_DEVICES_ACCESSED_ALL_PCMODE_AP(),
                objUpgrade.SP_ALTER_DEVICES_ALLOWED_PCMODE_AP(),
                objUpgrade.SP_ALTER_DEVICES_BLOCKED_PCMODE_AP(),
                objUpgrade.SP_ALTER_DEVICES_ALLOW_BLOCK_PCMODE_AP(),
                objUpgrade.SP_ALTER_PROFILE_DETAILS_PUT_AP(),
                objUpgrade.SP_ALTER_GROUP_BYPASS_GET_EXE_NAMES_BC());
        }

        public bool UpgradeTo_5_2_4_0()
        {
            clsUpgrade_5_2_4_0 objUpgrade = new clsUpgrade_5_2_4_0();
            return RunUpgradeStep("5.2.3.0", "5.2.4.0",
                objUpgrade.SP_ALTER_USB_FILE_OPERATIONS_PCMODE_AP(),
                objUpgrade.SP_CREATE_TABLE_GROUP_BROWSERLIST_TABLE(),
                objUpgrade.ALTER_TABLE_GROUP_BROWSERLIST_TABLE(),
                objUpgrade.GROUP_BROWSERLIST_TABLE_ADD_CONSTRAINT(),
                objUpgrade.CREATE_TABLE_DEFAULT_BROWSER_LIST_TABLE(),
                objUpgrade.CREATE_GENERATOR_GROUP_BROWSERLIST_EXE_ID_GEN(),
                objUpgrade.CREATE_TRIGGER_BI_EXE_ID(),
                objUpgrade.ALTER_TRIGGER_CLEAR_SOLUTION_SETTINGS(),
                objUpgrade.SP_CREATE_BROWSER_GET_EXE_NAME_EXIST_BC(),
                objUpgrade.SP_CREATE_GET_BROWSERLIST_DEFAULT_BC(),
                objUpgrade.SP_CREATE_GROUP_BROWSERLIST_GET_EXE_NAMES(),
                objUpgrade.SP_CREATE_GROUP_BROWSERLIST_GET_EXES(),
                objUpgrade.SP_CREATE_GROUP_BROWSERLIST_PUT_EXE(),
                objUpgrade.SP_CREATE_GROUP_BROWSERLIST_REMOVE_EXES(),
                objUpgrade.SP_CREATE_GROUP_BROWSERLIST_REMOVE_EXE(),
                objUpgrade.SP_CREATE_GROUP_BROWSERLIST_SET_EXE(),
                objUpgrade.ALTER_GROUP_SETTINGS_TABLE(),
                objUpgrade.SP_GROUP_SET_SAFE_SEARCH(),
                objUpgrade.SP_GROUP_GET_SAFE_SEARCH(),
                objUpgrade.SP_ALTER_OPERATOR_PUT(),
                objUpgrade.ALTER_COPY_SET_SETTING_BC(),
                objUpgrade.SP_INSERT_DEFAULT_BROWSER_LIST_TABLE(),
                objUpgrade.SP_DROP_CONSTRAINT_CATEGORY_RPT_TABLE(),
                objUpgrade.CREATE_TRIGGER_CATEGORY_RPT_TABLE_BI(),
                objUpgrade.SP_CREATE_MOVECOMPUTERTOGROUP(),
                objUpgrade.SP_CREATE_LIST_GROUPNAME(),
                objUpgrade.SP_ALTER_TABLE_PROFILE_DETAILS_TABLE(),
                objUpgrade.SP_ALTER_PROFILE_DETAILS_PUT_BR(),
                objUpgrade.SP_ALTER_PROFILE_GET_DETAILS_BR(),
                objUpgrade.SP_CREATE_SP_SOCIAL_DOMAIN_PCMODE_BR(),
                objUpgrade.SP_CREATE_SP_SOCIAL_DOMAIN_USER_BR());
        }

        public bool UpgradeTo_5_2_5_0()
        {
            clsUpgrade_5_2_5_0 objUpgrade = new clsUpgrade_5_2_5_0();
            return RunUpgradeStep("5.2.4.0", "5.2.5.0",
                objUpgrade.SP_CREATE_GET_GROUP_COUNT(),
                objUpgrade.SP_ALTER_CATEGORY_URL_BLOCK_USER_BR(),
                objUpgrade.SP_ALTER_CATEGORY_URL_BLOCK_PCMODE_BR(),
                objUpgrade.ALTER_TABLE_SETTINGS_TABLE_ADD_HTTPS_FILTER_MODE(),
                objUpgrade.ALTER_TABLE_SETTINGS_TABLE_ADD_SAFE_SEARCH(),
                objUpgrade.ALTER_TABLE_SETTINGS_TABLE_ADD_ENABLE_LSP(),
                objUpgrade.ALTER_SP_HTTPS_SET_MODE_BC(),
                objUpgrade.ALTER_SP_HTTPS_GET_MODE_BC(),
                objUpgrade.CREATE_SP_GET_LSP_STATUS(),
                objUpgrade.CREATE_SP_SETTINGS_SET_ENABLE_LSP(),
                objUpgrade.ALTER_SP_OPERATOR_PUT(),
                objUpgrade.ALTER_SP_GROUP_SET_CLIENT_SETTINGS());
        }

        public bool UpgradeTo_5_2_6_0()
        {
            clsUpgrade_5_2_6_0 objUpgrade = new clsUpgrade_5_2_6_0();
            return RunUpgradeStep("5.2.5.0", "5.2.6.0",
                objUpgrade.CREATE_BROWSERLIST_TABLE_BC(),
                objUpgrade.CREATE_BROWSERLIST_TABLE_BC_GEN(),
                objUpgrade.CREATE_BROWSERLIST_TABLE_BC_TRIGGER(),
                objUpgrade.CREATE_BROWSERLIST_TABLE_BC_PK(),
                objUpgrade.CREATE_BROWSERLIST_DET_TABLE(),
                objUpgrade.CREATE_BROWSERLIST_DET_TABLE_BC_GEN(),
                objUpgrade.CREATE_BROWSERLIST_DET_TABLE_BC_TRIGGER(),
                objUpgrade.CREATE_BROWSERLIST_DET_TABLE_BC_PK(),
                objUpgrade.CREATE_BROWSERLIST_DET_TABLE_BC_FK(),
                objUpgrade.CREATE_BROWSERLIST_DET_TABLE_BC_GROUP__ID_FK(),
                objUpgrade.CREATE_TRIGGER_BC_DEFAULTLIST_PUT_GROUP(),
                objUpgrade.CREATE_TRIGGER_BC_DET_REM_GROUPID(),
                objUpgrade.INSERT_DEFAULT_BROWSERLIST_TABLE_BC(),
                objUpgrade.INSERT_CUSTOM_BROWSERLIST_TABLE_BC(),
                objUpgrade.INSERT_BROWSERLIST_IEXPLORER_MUI_EXE(),
                objUpgrade.UPDATE_DEFAULT_STATUS_BC(),
                objUpgrade.UPDATE_DEFAULT_STATUS_IEXPLORER_MUI_EXE(),
                objUpgrade.UPDATE_DEFAULT_SHOW_BC(),
                objUpgrade.ALTER_GROUP_BROWSERLIST_GET_EXES_BC(),
                objUpgrade.ALTER_GROUP_BROWSERLIST_PUT_EXE_BC(),
                objUpgrade.ALTER_GROUP_BROWSERLIST_GET_EXE_NAMES_BC(),
                objUpgrade.ALTER_GROUP_BROWSERLIST_REMOVE_EXE_BC(),
                objUpgrade.ALTER_COPY_SET_SETTING_BC(),
                objUpgrade.ALTER_BROWSER_GET_EXE_NAME_EXIST_BC(),
                objUpgrade.ALTER_GET_BROWSERLIST_DEFAULT_BC(),
                objUpgrade.CREATE_ADD_DEFAULT_BROWSERLIST_BYEXE(),
                objUpgrade.CREATE_RESET_BROWSERLIST_ALL_BYGROUP(),
                objUpgrade.INSERT_BROWSERLIST_TO_EXISTING_GROUP(),
                objUpgrade.ALTER_SP_CREATE_GROUP_BROWSERLIST_SET_EXE(),
                objUpgrade.REMOVE_OUTLOOK_BROWSERLIST(),
                objUpgrade.ALTER_TABLE_SETTINGS_TABLE_DELETE_SAVED_FILES(),
                objUpgrade.ALTER_TABLE_EMAIL_SETTINGS_DISABLE_EMAIL(),
                objUpgrade.ALTER_TABLE_EMAIL_SETTINGS_ENABLE_SAVE(),
                objUpgrade.ALTER_TABLE_EMAIL_SETTINGS_SAVE_PATH(),
                objUpgrade.ALTER_TABLE_EMAIL_SETTINGS_DEFAULT_PATH(),
                objUpgrade.ALTER_TABLE_EMAIL_SETTINGS_LOCAL_CONSOLE(),
                objUpgrade.CREATE_SP_GET_EMAIL_CONFIGURATION(),
                objUpgrade.CREATE_SP_VERIFY_EMAILSCHEDULER());
        }

        public bool UpgradeTo_5_3_0_0()
        {
            clsUpgrade_5_3_0_0 objUpgrade = new clsUpgrade_5_3_0_0();
            return RunUpgradeStep("5.2.6.0", "5.3.0.0",
                objUpgrade.CREATE_TABLE_AP_FILE_EXCLUSION_LIST(),
                objUpgrade.ALTER_AP_FILE_EXCLUSION_LIST_ADD_PRIMARY_KEY(),
                objUpgrade.CREATE_GENERATOR_AP_FILE_EXCLUSION_LIST(),
                objUpgrade.SET_GENERATOR_AP_FILE_EXCLUSION_LIST(),
                objUpgrade.CREATE_TRIGGER_AP_FILE_EXCLUSION_LIST(),
                objUpgrade.ALTER_SETTINGS_TABLE_AP_RPT_EXCLUDE(),
                objUpgrade.ALTER_SETTINGS_TABLE_AP_UPLOAD_EXCLUDE(),
                objUpgrade.CREATE_PROCEDURE_SET_FILE_EXCLUSION_LIST(),
                objUpgrade.CREATE_USB_FILE_OPERATIONS_PCMODE_AP(),
                objUpgrade.CREATE_PROCEDURE_USB_FILE_PUT_AP(),
                objUpgrade.ALTER_TABLE_GROUP_SETTINGS_TABLE_WARNING_MESSAGE_AP(),
                objUpgrade.ALTER_TABLE_GROUP_SETTINGS_TABLE_ENABLE_WARNING_MESSAGE_AP(),
                objUpgrade.CREATE_SP_SET_WARNING_MESSAGE_AP(),
                objUpgrade.CREATE_SP_GET_WARNING_MESSAGE_AP(),
                objUpgrade.ALTER_SP_ALERT_TYPE_GET_NAMES(),
                objUpgrade.CREATE_COL_DESTINATION_PATH_USB_LOG_TABLE(),
                objUpgrade.ALTER_SP_USB_FILE_OPERATIONS_PC(),
                objUpgrade.CREATE_SP_USB_FILE_HISTORY_PC(),
                objUpgrade.ALTER_SP_INSERT_USB_FILE_PUT_AP(),
                objUpgrade.ALTER_PROCEDURE_TOPN_CATEGORY_PC_SUMMARY(),
                objUpgrade.ALTER_PROCEDURE_TOPN_CATEGORY_USER_SUMMARY(),
                objUpgrade.ALTER_PROCEDURE_COPY_SET_SETTING_AP(),
                objUpgrade.CREATE_SP_TRACK_AP_INVENTORY(),
                objUpgrade.ALTER_RETRIEVE_DEVICE_INFO(),
                objUpgrade.COPY_SET_SETTING_AP(),
                objUpgrade.ALTER_PCUSER_GET_COMPUTERUSERID_BR(),
                objUpgrade.ALTER_PROCEDURE_PCUSER_GET_ID(),
                objUpgrade.ALTER_PROCEDURE_DOMAIN_BYBROWSING_GET_PCMODE_BR(),
                objUpgrade.UPDATE_CATEGORY_TABLE(),
                objUpgrade.UPDATE_CATEGORY_RPT_TABLE(),
                objUpgrade.DEVICES_BLOCKED_PCMODE_AP(),
                objUpgrade.DEVICES_ACCESSED_ALL_PCMODE_AP(),
                objUpgrade.DEVICES_ALLOWED_PCMODE_AP(),
                objUpgrade.DEVICES_ALLOW_BLOCK_PCMODE_AP(),
                objUpgrade.TOPTEN_ACTIVE_COMPUTERS_AP());
        }

        public bool UpgradeTo_5_3_1_0()
        {
            return RunUpgradeStep("5.3.0.0", "5.3.1.0");
        }

        public bool UpgradeTo_5_3_2_0()
        {
            clsUpgrade_5_3_2_0 objUpgrade = new clsUpgrade_5_3_2_0();
            return RunUpgradeStep("5.3.1.0", "5.3.2.0",
                objUpgrade.ALTER_SETTINGS_PORTS_GET(),
                objUpgrade.ALTER_SETTINGS_PORTS_SET(),
                objUpgrade.UPDATE_GROUP_SETTINGS_TABLE(),
                objUpgrade.ALTER_ALERT_MAIN_TABLE(),
                objUpgrade.SP_ALERT_GET_MODE(),
                objUpgrade.SP_ALERT_SET_MAIN_DETAILS(),
                objUpgrade.EXECUTE_BLOCK_ALERT_UPDATE_MODE(),
                objUpgrade.CREATE_PROFILE_CATEGORY_TABLE(),
                objUpgrade.CREATE_PROFILE_CATEGORY_TABLE_GENERATOR(),
                objUpgrade.CREATE_PROFILE_CATEGORY_TABLE_TRIGGER(),
                objUpgrade.CREATE_PROFILE_CATEGORY_TABLE_PRIMARY_KEY(),
                objUpgrade.CREATE_PROFILE_CATEGORY_TABLE_FOREIGN_KEY(),
                objUpgrade.GET_PROF_CATEGORIES_BR(),
                objUpgrade.GET_SPEC_CATEGORIES_BR(),
                objUpgrade.SET_SPEC_CATEGORIES_BR(),
                objUpgrade.ALTER_CATEGORY_URL_PCMODE_BR(),
                objUpgrade.ALTER_CATEGORY_URL_USERMODE_BR(),
                objUpgrade.ALTER_TOPN_CATEGORY_PC_SUMMARY(),
                objUpgrade.ALTER_TOPN_CATEGORY_USER_SUMMARY(),
                objUpgrade.ALTER_PUT_APP_LOG_TABLE_CURR(),
                objUpgrade.ALTER_APP_LOG_PUT(),
                objUpgrade.ALTER_SP_GET_DEVICE_NAMECOUNT(),
                objUpgrade.ALTER_SP_DEVICE_LOG_PUT_AP(),
                objUpgrade.ALTER_SP_USB_FILE_PUT_AP(),
                objUpgrade.SP_RETRIEVE_DEVICE_INFO(),
                objUpgrade.CREATE_COLUMN_ENABLE_DUP_CHECKING(),
                objUpgrade.ALTER_SP_COMPUTER_GET_NAMECOUNT(),
                objUpgrade.CREATE_SP_ENABLE_MAC_VERFIY(),
                objUpgrade.ALTER_SP_ENABLE_MAC_VERFIY(),
                objUpgrade.ALTER_SP_COMPUTER_SET_CONNECT(),
                objUpgrade.CREATE_SP_CHECK_DUPLICATE_MAC(),
                objUpgrade.UPDATE_COLUMN_ENABLE_MAC_CHECKING(),
                objUpgrade.ALTER_SP_SHOW_MAC_STATUS(),
                objUpgrade.ALTER_PCUSER_GET_ID(),
                objUpgrade.ALTER_PCUSER_GROUP_GET_ID(),
                objUpgrade.ALTER_PCUSER_GET_OPERATOR_GROUP_ID(),
                objUpgrade.ALTER_PCUSER_GET_COMPUTERUSERID_BR(),
                objUpgrade.ALTER_PCUSER_GET_ID_AP(),
                objUpgrade.ALTER_PCUSER_GROUP_GET_ID_AP(),
                objUpgrade.ALTER_PCUSER_GET_OPERATOR_GROUP_ID_AP(),
                objUpgrade.ALTER_PROCEDURE_DEVICE_SCH_GET_ENABLE_AP());
        }

        public bool UpgradeTo_5_3_3_0()
        {
            clsUpgrade_5_3_3_0 objUpgrade = new clsUpgrade_5_3_3_0();
            return RunUpgradeStep("5.3.2.0", "5.3.3.0",
                objUpgrade.ALTER_TABLE_SETTINGS_TABLE_BWTRIMBYVALUE(),
                objUpgrade.ALTER_SP_PROCEDURE_BW_LOG_TABLE_PUT_DETAILS_BR(),
                objUpgrade.ALTER_SP_SETTINGS_SET_BW_TRIM_VALUE(),
                objUpgrade.ALTER_SP_SETTINGS_GET_REPORT_OPTIONS(),
                objUpgrade.CREATE_ENABLE_SCHEDULE_RESTART(),
                objUpgrade.UPDATE_ENABLE_SCHEDULE_RESTART_COLUMN(),
                objUpgrade.CREATE_PERIODIC_SCHEDULE_RESTART(),
                objUpgrade.UPDATE_PERIODIC_SCHEDULE_RESTART_COLUMN(),
                objUpgrade.CREATE_SP_SCHEDULE_SERVER_RESTART_STATUS(),
                objUpgrade.CREATE_SP_SET_SCH_SERVER_RESTART(),
                objUpgrade.ALTER_TABLE_DEVICELIST_TABLE(),
                objUpgrade.ALTER_PROCEDURE_DEVICE_PUT_LIST_AP(),
                objUpgrade.ALTER_PROCEDURE_RETRIEVE_DEVICE_INFO(),
                objUpgrade.ALTER_PROCEDURE_ALLOWED_LIST_PUT_AP(),
                objUpgrade.ALTER_DEVICE_IMPORT_LIST_AP(),
                objUpgrade.ALTER_DEVICE_LIST_REMOVE_AP(),
                objUpgrade.UPDATE_DEVICELIST_TABLE(),
                objUpgrade.CREATE_COLUMN_GROUP_FILTER_SETTING(),
                objUpgrade.UPDATE_GROUP_SETTINGS_TABLE_UIA(),
                objUpgrade.ALTER_SETTINGS_TABLE_WEBSERVICE_PORT(),
                objUpgrade.ALTER_SETTINGS_SET_ENABLE_LSP(),
                objUpgrade.CREATE_PROCEDURE_GET_GROUP_DETAILS_UIA(),
                objUpgrade.CREATE_COLUMN_ENABLE_USERMODE_AP(),
                objUpgrade.UPDATE_COLUMN_ENABLE_USERMODE_AP(),
                objUpgrade.CREATE_SP_SETTINGS_GET_MODE_AP(),
                objUpgrade.CREATE_SP_SETTINGS_SET_MODE_AP(),
                objUpgrade.CREATE_SP_BLOCK_GET_ALL_AP_USER(),
                objUpgrade.ALTER_SP_BLOCK_GET_ALL_AP(),
                objUpgrade.ALTER_SP_BLOCK_SET_STATUS_AP(),
                objUpgrade.ALTER_SP_USER_SET_DETAILS(),
                objUpgrade.ALTER_SP_COMPUTER_GET_CONNECTED_USERS(),
                objUpgrade.ALTER_SP_DEVICE_SCH_GET_ENABLE_AP(),
                objUpgrade.ALTER_SP_ALLOWED_GET_ENABLE_AP(),
                objUpgrade.ALTER_DEVICE_BLOCK_GET_BLOCK_MSG_AP(),
                objUpgrade.ALTER_DEVICE_BLOCK_SET_STATUS_AP(),
                objUpgrade.ALTER_PROCEDURE_AUTO_DEL_SCH(),
                objUpgrade.UPDATE_DB_SCHEDULE_BOTH(),
                objUpgrade.UPDATE_DB_SCHEDULE_DEL_URL(),
                objUpgrade.UPDATE_DB_SCHEDULE_DEL_APPLICATION(),
                objUpgrade.ALTER_PROCEDURE_SETTINGS_PORTS_GET(),
                objUpgrade.ALTER_PROCEDURE_SETTINGS_PORTS_SET(),
                objUpgrade.ALTER_TABLE_SETTINGS_TABLE_EMAIL_TRACE(),
                objUpgrade.ALTER_TABLE_SETTINGS_TABLE_AP_EMAIL_TRACE(),
                objUpgrade.ALTER_TABLE_SETTINGS_TABLE_EMAIL_ALERT_TRACE(),
                objUpgrade.ALTER_TABLE_SETTINGS_TABLE_USER_ACTIVITY_TRACE(),
                objUpgrade.ALTER_TABLE_SETTINGS_TABLE_TROUBLESHOOT(),
                objUpgrade.CREATE_PROCEDURE_GET_SET_ADVANCE_LOG_SETTINGS(),
                objUpgrade.ALTER_COLUMN_PROFILE_OBJECT_DETAIL_ID_DROP_CONSTRAINT(),
                objUpgrade.ALTER_COLUMN_PROFILE_OBJECT_DETAIL_ID_ALTER_COLUMNTYPE(),
                objUpgrade.ALTER_COLUMN_PROFILE_OBJECT_DETAIL_ID_ADD_PRIMARYKEY(),
                objUpgrade.ALTER_COLUMNTYPE_OBJECT_ID(),
                objUpgrade.ALTER_SP_APP_LOG_GET_DATE_RANGE_BR(),
                objUpgrade.CREATE_PROCEDURE_APPLY_FILTER_SETTINGS_NEWGROUP(),
                objUpgrade.ALTER_COMPUTER_GET_MACID_PM(),
                objUpgrade.CREATE_SP_IMPORT_DEVICE_LIST_AP(),
                objUpgrade.ALTER_PROCEDURE_COMPUTER_GET_NAMES(),
                objUpgrade.ALTER_COLUMN_WARNING_MESSAGE_BR(),
                objUpgrade.ALTER_COLUMN_WARNING_MESSAGE_CHARACTER_SET(),
                objUpgrade.ALTER_COLUMN_WARNING_MESSAGE_COLLATION(),
                objUpgrade.ALTER_SP_GROUP_SET_CLIENT_SETTINGS_BR(),
                objUpgrade.ALTER_SP_GROUP_GET_CLIENT_SETTINGS_BR(),
                objUpgrade.ALTER_APP_LOG_REMOVE_BR(),
                objUpgrade.ALTER_GET_DB_SCH());
        }

        public bool UpgradeTo_5_3_4_0()
        {
            clsUpgrade_5_3_4_0 objUpgrade = new clsUpgrade_5_3_4_0();
            return RunUpgradeStep("5.3.3.0", "5.3.4.0",
                objUpgrade.ALTER_TABLE_GROUP_PORT_TABLE(),
                objUpgrade.ALTER_SP_GROUP_PORTS_GET_BC(),
                objUpgrade.ALTER_SP_COPY_SET_SETTING_BC(),
                objUpgrade.ALTER_SP_GROUP_PORT_PUT_DBUPDATER_BC(),
                objUpgrade.ALTER_SP_GROUP_PORT_PUT_BC(),
                objUpgrade.CREATE_TEL_APPL_ACTIVETIME_GET_PCMODE_BR(),
                objUpgrade.CREATE_TEL_APPL_ACTIVETIME_GET_USERMODE_BR(),
                objUpgrade.CREATE_TEL_GRAPH_APPL_GET_PCMODE_BR(),
                objUpgrade.CREATE_TEL_GRAPH_APPL_GET_USERMODE_BR(),
                objUpgrade.CREATE_TEL_SOCIAL_DOMAIN_USERMODE_BR(),
                objUpgrade.CREATE_TEL_SP_SOCIAL_GET_USERMODE_BR(),
                objUpgrade.CREATE_TEL_SOCIAL_DOMAIN_PCMODE_BR(),
                objUpgrade.ALTER_TABLE_GROUP_SETTINGS_TABLE_WOL(),
                objUpgrade.UPDATE_GROUP_SETTINGS_TABLE_WOL(),
                objUpgrade.CREATE_PROCEDURE_GET_SET_WOL_GROUP(),
                objUpgrade.ALTER_TABLE_GROUP_SETTINGS_TABLE_CLIENT_PWD(),
                objUpgrade.ALTER_SP_CLIENT_SET_PASSWORD(),
                objUpgrade.ALTER_SP_CLIENTSETTINGS_GET_GROUP(),
                objUpgrade.ALTER_USB_FILE_OPERATIONS_PCMODE_AP(),
                objUpgrade.ALTER_USB_FILE_OPERATIONS_USERMODE_AP(),
                objUpgrade.ALTER_DEVICES_ACCESSED_ALL_USER_AP(),
                objUpgrade.ALTER_DEVICES_ALLOW_BLOCK_USERMODE_AP(),
                objUpgrade.ALTER_DEVICES_ALLOWED_USERMODE_AP(),
                objUpgrade.ALTER_TOPTEN_ACTIVE_COMPUTERS_AP(),
                objUpgrade.ALTER_SP_DEVICES_BLOCKED_USERMODE_AP(),
                objUpgrade.CREATE_SP_COMPUTER_GET_CONNECTED_NAMES(),
                objUpgrade.UPDATE_PROFILE_DETAILS_TABLE_AP_FILE_OPERATIONS_DEFAULTVALUES(),
                objUpgrade.UPDATE_PROFILE_DETAILS_TABLE_AP_FILE_OPERATIONS_VALUE(),
                objUpgrade.UPDATE_PROFILE_DETAILS_TABLE_AP_REPORT_TYPE(),
                objUpgrade.ALTER_SITES_VISITED_GET_PCMODE_BR(),
                objUpgrade.ALTER_SITES_VISITED_GET_USERMODE_BR(),
                objUpgrade.ALTER_DOMAIN_VISITED_GET_PCMODE_BR(),
                objUpgrade.ALTER_DOMAIN_VISTED_GET_USERMODE_BR(),
                objUpgrade.ALTER_SPECIFIC_URLS_GET_PC_BR(),
                objUpgrade.ALTER_SPECIFIC_URLS_GET_USER_BR(),
                objUpgrade.ALTER_CATEGORY_URL_PCMODE_BR(),
                objUpgrade.ALTER_CATEGORY_URL_USER_BR(),
                objUpgrade.ALTER_CATEGORY_URL_BLOCK_PCMODE_BR(),
                objUpgrade.ALTER_CATEGORY_URL_BLOCK_USER_BR(),
                objUpgrade.ALTER_BANDWIDTH_GET_PC_BR(),
                objUpgrade.ALTER_BANDWIDTH_GET_USER_BR(),
                objUpgrade.ALTER_PROCEDURE_OPERATOR_PUT(),
                objUpgrade.UPDATE_OPERATOR_TABLE(),
                objUpgrade.ALTER_COLUMN_PRODUCT_DESC(),
                objUpgrade.ALTER_STORED_PROCEDURE_ALLOWED_LIST_GET_AP(),
                objUpgrade.ALTER_STORED_PROCEDURE_DEVICE_GET_LIST_AP(),
                objUpgrade.ALTER_STORED_PROCEDURE_DEVICE_IMPORT_LIST_AP(),
                objUpgrade.ALTER_STORED_PROCEDURE_DEVICE_PUT_LIST_AP(),
                objUpgrade.ALTER_STORED_PROCEDURE_IMPORT_DEVICE_LIST_AP());
        }

        public bool UpgradeTo_5_4_100_0()
        {
            return RunUpgradeStep("5.3.4.0", "5.4.100.0");
        }

        public bool UpgradeTo_5_4_200_0()
        {
            clsUpgrade_5_4_200_0 objUpgrade = new clsUpgrade_5_4_200_0();
            return RunUpgradeStep("5.4.100.0", "5.4.200.0",
                objUpgrade.ALTER_ADD_PORT_RANGE_GROUP_PORT_TABLE(),
                objUpgrade.ALTER_GROUP_PORT_PUT_BC(),
                objUpgrade.ALTER_GROUP_PORTS_GET_BC(),
                objUpgrade.ALTER_COPY_SET_SETTING_BC(),
                objUpgrade.ALTER_GROUP_PORT_PUT_DBUPDATER_BC(),
                objUpgrade.DROP_PORT_END_RANGE_GROUP_PORT_TABLE(),
                objUpgrade.CREATE_RESET_GROUP_PORT_TABLE(),
                objUpgrade.ALTER_ADD_DAYCOUNT_EMAIL_SCHEDULER_TABLE(),
                objUpgrade.ALTER_ADD_NOTIFY_STATUS_EMAIL_SETTINGS_TABLE(),
                objUpgrade.ALTER_ADD_ENABLE_CREDENTIALS_EMAIL_SETTINGS_TABLE(),
                objUpgrade.ALTER_ADD_DOMAIN_NAME_EMAIL_SETTINGS_TABLE(),
                objUpgrade.ALTER_ADD_USERNAME_EMAIL_SETTINGS_TABLE(),
                objUpgrade.ALTER_ADD_PASSWORD_EMAIL_SETTINGS_TABLE(),
                objUpgrade.ALTER_EMAIL_GET_SCHEDULER_BR(),
                objUpgrade.ALTER_EMAIL_PUT_SCHEDULER_BR(),
                objUpgrade.ALTER_EMAIL_SCH_GET_BR(),
                objUpgrade.ALTER_GET_EMAIL_CONFIGURATION(),
                objUpgrade.CREATE_PROCEDURE_EMAIL_GETNAME_SETTINGS_BR(),
                objUpgrade.CREATE_BW_LOG_GET_DATE_RANGE(),
                objUpgrade.View_USERS_IMPORT_APVUSER_COUNT_AP(),
                objUpgrade.USERS_GET_ALL_AP(),
                objUpgrade.SP_USERS_IMPORTED_AP(),
                objUpgrade.SP_CREATE_USER_FEATURES_GET_IMPORTED(),
                objUpgrade.ALTER_SP_USERS_GET_ALL(),
                objUpgrade.QUERY_UPDATE_SET_LIC_TO_USERS_AP(),
                objUpgrade.ADD_ENABLE_WS_UPLOAD(),
                objUpgrade.ALTER_PROCEDURE_SETTINGS_PORTS_GET(),
                objUpgrade.ALTER_SETTINGS_PORTS_SET(),
                objUpgrade.ALTER_SETTINGS_GET_SERVERPORTS(),
                objUpgrade.ALTER_TOPTEN_COMPUTER_GET_BR(),
                objUpgrade.ALTER_TOPTEN_USER_GET_BR());
        }
    }
}
