/*
 * Builds the SQL text of a database trigger that resets stored settings whenever a row is deleted
 * from REGISTRATION_TABLE; the method only assembles and returns the string, and leaves running it
 * to the caller. Inside the trigger, the deleted row's SOLUTION value picks one of four branches
 * (1, 2, 3 or 0), and each branch empties its own group of tables or sets their columns back to
 * fixed values. Apart from OLD.SOLUTION, no statement refers to the deleted row, so one deletion
 * resets those tables for every group, not only for the removed registration. The text uses
 * Firebird/InterBase trigger syntax: FOR table, ACTIVE, POSITION and the OLD context variable.
 */
using System;
using System.Collections.Generic;

namespace CalnoRa
{
    public partial class clsUpgrade_4_4_0_0
    {
        /// <summary>
        /// Takes no input and reads no state, so every call returns the same text. Because the text
        /// says CREATE TRIGGER rather than CREATE OR ALTER, it can only be applied where no trigger
        /// named CLEAR_SOLUTION_SETTINGS exists yet. Not every delete clears its whole table: the
        /// download-filter deletes keep category IDs 1 to 5, the port delete keeps 80 and 443, and
        /// both profile deletes keep PROFILE_ID 1. The two e-mail resets change only the row with
        /// SETTINGS_ID 1, and they set its port back to 25.
        /// </summary>
        public string CLEAR_SOLUTION_SETTINGS()
        {
            // Each fragment ends with Environment.NewLine, so the trigger source keeps one
            // statement per line. AFTER DELETE with OLD makes the body run for each deleted row,
            // using that row's values. POSITION 1 orders it among other delete triggers on the
            // table, and lower positions fire first. The branches are tested in the order 1, 2, 3,
            // 0. A SOLUTION outside these values, or NULL (which compares as unknown), matches no
            // branch, so the delete changes no settings. The SAFE_SEARCH update is wrapped in a
            // block comment that spans two lines, so it never runs.
            string sTrigger = " CREATE TRIGGER CLEAR_SOLUTION_SETTINGS FOR REGISTRATION_TABLE  " + Environment.NewLine +
                              " ACTIVE AFTER DELETE  " + Environment.NewLine +
                              " POSITION 1  " + Environment.NewLine +
                              " AS  " + Environment.NewLine +
                              " BEGIN  " + Environment.NewLine +
                              " IF (OLD.SOLUTION=1) THEN  " + Environment.NewLine +
                              " /*BC*/  " + Environment.NewLine +
                              " BEGIN  " + Environment.NewLine +
                              " /*Remove Internet settings*/  " + Environment.NewLine +
                              " UPDATE INTERNET_TABLE SET INTERNET_ON=1,TIMER_STARTTIME=NULL,  " + Environment.NewLine +
                              " TIMER_PERIOD=NULL,SCHEDULE_TYPE=1,SET_INTERNET_ON=1,PREV_SCHEDULE_TYPE=1,  " + Environment.NewLine +
                              " INTERNET_MESSAGE=NULL,QUOTA=0,QUOTA_MESSAGE='Your Internet quota limit has been reached.',QUOTA_SESSION=60,QUOTA_ON=0,TEMP_QUOTA=0,USER_NOTIFICATION=1,NOTIFY_TIME=600;  " + Environment.NewLine +
                              " /*Remove URL Filter settings*/  " + Environment.NewLine +
                              " DELETE FROM URL_TABLE;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Remove Download filter setings*/  " + Environment.NewLine +
                              " DELETE FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2,3,4,5);  " + Environment.NewLine +
                              " DELETE FROM FILE_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2,3,4,5);  " + Environment.NewLine +
                              " UPDATE GROUP_CATEGORY_TABLE SET FILTER_STATUS=0;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Remove Bypass Application setings*/  " + Environment.NewLine +
                              " DELETE FROM GROUP_BYPASS_EXE_TABLE;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Remove App Blocker setings*/  " + Environment.NewLine +
                              " DELETE FROM EXE_TABLE;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Remove AppBlocker Scheduler settings*/  " + Environment.NewLine +
                              " DELETE FROM GROUP_SCHEDULER_TABLE;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Remove Block Port Settings*/  " + Environment.NewLine +
                              " DELETE FROM GROUP_PORT_TABLE WHERE PORT_NUMBER <> 80 and PORT_NUMBER <> 443 ;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /* set The app_mode*/  " + Environment.NewLine +
                              " UPDATE SETTINGS_TABLE SET APP_MOD=0;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /* Remove group category filter settings*/  " + Environment.NewLine +
                              " DELETE FROM GROUP_URL_CATEGORY_TABLE_BC;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Update Category_Enable on Group_Settings_table*/  " + Environment.NewLine +
                              " UPDATE GROUP_SETTINGS_TABLE SET CATEGORY_ENABLE=1;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Update the CATEGORY_FILTER_MESSAGE and CF_MESSAGE_TYPE on Group_Settings_table*/  " + Environment.NewLine +
                              " UPDATE GROUP_SETTINGS_TABLE SET  CATEGORY_FILTER_MESSAGE='This URL is blocked. It belongs to a restricted category.', CF_MESSAGE_TYPE=0;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Update Safe_Search on Group_Settings_table  " + Environment.NewLine +
                              " UPDATE GROUP_SETTINGS_TABLE SET SAFE_SEARCH=2;*/  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /* Remove the Content Filter subscription details*/  " + Environment.NewLine +
                              " DELETE FROM CATEGORY_LIC_TABLE;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Update Enable_Bypass_Common_Apps on Group_Settings_table*/  " + Environment.NewLine +
                              " UPDATE GROUP_SETTINGS_TABLE SET ENABLE_BYPASS_COMMON_APPS=1;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Update the Proxy Settings*/  " + Environment.NewLine +
                              " UPDATE SETTINGS_TABLE SET  ENABLE_PROXY_SETTINGS=0,PROXY_IP=NULL,PROXY_PORT=NULL;  " + Environment.NewLine +
                              " END  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " ELSE IF (OLD.SOLUTION=2) THEN  " + Environment.NewLine +
                              " /*BR*/  " + Environment.NewLine +
                              " BEGIN  " + Environment.NewLine +
                              " /*Remove profile settings*/  " + Environment.NewLine +
                              " DELETE FROM REPORT_PROFILE_TABLE WHERE PROFILE_ID <> 1;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Remove Upload Scheduler settings*/  " + Environment.NewLine +
                              " DELETE FROM GROUP_UPLOAD_SCHEDULER_TABLE;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Remove URL tracking Scheduler settings*/  " + Environment.NewLine +
                              " DELETE FROM GROUP_TRACK_SCHEDULER_TABLE;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Remove Excluded URL List settings*/  " + Environment.NewLine +
                              " DELETE FROM EXCLUDE_TABLE;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Remove Email setttings*/  " + Environment.NewLine +
                              " UPDATE EMAIL_SETTINGS_TABLE SET  " + Environment.NewLine +
                              " DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL,  " + Environment.NewLine +
                              " EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL,  " + Environment.NewLine +
                              " AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0,TRANSFER_ENCODING=0,LOGON_SETTING=0 WHERE  " + Environment.NewLine +
                              " SETTINGS_ID=1;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Remove Bandwidth details*/  " + Environment.NewLine +
                              " DELETE FROM BW_LOG_TABLE;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Remove URL details*/  " + Environment.NewLine +
                              " DELETE FROM URL_LOG_TABLE;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Update advanced report options*/  " + Environment.NewLine +
                              " UPDATE SETTINGS_TABLE SET ENABLE_URL_TRACKING=1,ENABLE_BW_TRACKING=0 ,ENABLE_CATEGORY_FILTERING=1, ENABLE_PROXY_SETTINGS_BR=0,PROXY_IP_BR=NULL,PROXY_PORT_BR=NULL;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " END  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " ELSE IF (OLD.SOLUTION=3) THEN  " + Environment.NewLine +
                              " /*PM*/  " + Environment.NewLine +
                              " BEGIN  " + Environment.NewLine +
                              " /*Remove Power Scheduler settings*/  " + Environment.NewLine +
                              " DELETE FROM GROUP_SHT_SCHEDULER_TABLE;  " + Environment.NewLine +
                              " /*Remove Shutdown Options*/  " + Environment.NewLine +
                              " UPDATE GROUP_SHUTDOWN_DETAILS SET ENABLE_SHT_SCH=0, ENABLE_SHT_MSG=0,ENABLE_POWER_POLICY=0;  " + Environment.NewLine +
                              " /*Remove Advanced Power Policies*/  " + Environment.NewLine +
                              " UPDATE POWER_POLICY_TABLE SET  " + Environment.NewLine +
                              " MONITOR_PLUGGED=0,  " + Environment.NewLine +
                              " MONITOR_BATTERY=0,  " + Environment.NewLine +
                              " HARDDISK_PLUGGED=0,  " + Environment.NewLine +
                              " HARDDISK_BATTERY=0,  " + Environment.NewLine +
                              " STANDBY_PLUGGED=0,  " + Environment.NewLine +
                              " STANDBY_BATTERY=0,  " + Environment.NewLine +
                              " HIBERNATE_PLUGGED=0,  " + Environment.NewLine +
                              " HIBERNATE_BATTERY=0;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " UPDATE POWER_POLICY_TABLE SET OVERRIDE_POLICY=0;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " DELETE FROM POWER_EXE_TABLE;  " + Environment.NewLine +
                              " END  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " ELSE IF (OLD.SOLUTION=0) THEN  " + Environment.NewLine +
                              " /*AP*/  " + Environment.NewLine +
                              " BEGIN  " + Environment.NewLine +
                              "  UPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_REPORT=1,ENABLE_USB_REPORT=0;  " + Environment.NewLine +
                              "  DELETE FROM DEVICE_LOG_TABLE;  " + Environment.NewLine +
                              "  DELETE FROM DEVICE_BLOCK_TABLE;  " + Environment.NewLine +
                              "  DELETE FROM DEVICE_ALLOWEDLIST_TABLE;  " + Environment.NewLine +
                              "  DELETE FROM DEVICELIST_TABLE;  " + Environment.NewLine +
                              "  DELETE FROM GROUP_DEVICE_SCHEDULER_TABLE;  " + Environment.NewLine +
                              "  UPDATE BLOCK_TABLE SET  " + Environment.NewLine +
                              "   UNKNOWNDEVICE=0,  " + Environment.NewLine +
                              "   USB=0,  " + Environment.NewLine +
                              "   CD=0,  " + Environment.NewLine +
                              "   FLOPPY=0,  " + Environment.NewLine +
                              "   TAPE=0,  " + Environment.NewLine +
                              "   EXT_HARD_DRIVES=0,  " + Environment.NewLine +
                              "   FIXEDDISK=0,  " + Environment.NewLine +
                              "   FIREWIRE=0,  " + Environment.NewLine +
                              "   SD=0,  " + Environment.NewLine +
                              "   MMC=0,  " + Environment.NewLine +
                              "   BLUETOOTH=0,  " + Environment.NewLine +
                              "   INFRARED=0,  " + Environment.NewLine +
                              "   WIFI=0,  " + Environment.NewLine +
                              "   SERIAL=0,  " + Environment.NewLine +
                              "   PARALLEL=0,  " + Environment.NewLine +
                              "   IMAGING=0,  " + Environment.NewLine +
                              "   PORTABLE=0,  " + Environment.NewLine +
                              "   PRINTER=0,  " + Environment.NewLine +
                              "   COM_PORT=0,  " + Environment.NewLine +
                              "   SOUND=0;  " + Environment.NewLine +
                              "     " + Environment.NewLine +
                              " /*Remove AccessPatrol profile settings*/  " + Environment.NewLine +
                              " DELETE FROM REPORT_PROFILE_TABLE_AP WHERE PROFILE_ID <> 1;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Remove AccessPatrol Email setttings*/  " + Environment.NewLine +
                              " UPDATE EMAIL_SETTINGS_TABLE_AP SET  " + Environment.NewLine +
                              " DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL,  " + Environment.NewLine +
                              " EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL,  " + Environment.NewLine +
                              " AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0,TRANSFER_ENCODING=0,LOGON_SETTING=0 WHERE  " + Environment.NewLine +
                              " SETTINGS_ID=1;  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " /*Remove USB File details*/  " + Environment.NewLine +
                              " DELETE FROM USB_FILE_TABLE;  " + Environment.NewLine +
                              " END  " + Environment.NewLine +
                              "   " + Environment.NewLine +
                              " END";

            // The returned string is the whole statement, closed by the trigger's outer END. For
            // example, when a row with SOLUTION=0 is deleted, the trigger turns device reporting
            // on and USB reporting off, and it sets all twenty device-type columns of BLOCK_TABLE
            // to 0. It also empties the device log, block, allowed-list, device-list,
            // device-scheduler and USB-file tables. Finally, it removes every report profile in
            // REPORT_PROFILE_TABLE_AP except profile 1 and clears the credentials in e-mail
            // settings row 1 of EMAIL_SETTINGS_TABLE_AP.
            return sTrigger;
        }
    }
}
