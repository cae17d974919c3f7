using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;


namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
        /// <summary>
        /// Returns the DDL for an AFTER INSERT trigger on USER_TABLE at position 1. For every new
        /// USER_TABLE row, it inserts one row into INTERNET_TABLE and then one row into
        /// REPORTER_TABLE, both keyed by NEW.USER_ID with OBJECT_TYPE 2. The trigger runs inside
        /// the inserting statement, so if either insert raises an error (for example, a key already
        /// used in either table), the user insert fails as well.
        /// </summary>
        public string INTERNET_PUT_USERTABLE()
        {
            return " CREATE TRIGGER INTERNET_PUT_USERTABLE FOR USER_TABLE  " + Environment.NewLine +
                " ACTIVE AFTER INSERT  " + Environment.NewLine +
                " POSITION 1  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " DECLARE VARIABLE USER_COUNT INTEGER;  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                "  INSERT INTO INTERNET_TABLE  " + Environment.NewLine +
                "  (  " + Environment.NewLine +
                "  OBJECT_ID,  " + Environment.NewLine +
                "  OBJECT_TYPE,  " + Environment.NewLine +
                "  INTERNET_ON,  " + Environment.NewLine +
                "  TIMER_TYPE,  " + Environment.NewLine +
                "  SCHEDULE_TYPE,  " + Environment.NewLine +
                "  SET_INTERNET_ON,  " + Environment.NewLine +
                "  PREV_SCHEDULE_TYPE,  " + Environment.NewLine +
                "  QUOTA,  " + Environment.NewLine +
                "  QUOTA_MESSAGE,  " + Environment.NewLine +
                "  QUOTA_ON  " + Environment.NewLine +
                "  )  " + Environment.NewLine +
                "  VALUES  " + Environment.NewLine +
                "  (  " + Environment.NewLine +
                "  NEW.USER_ID,  " + Environment.NewLine +
                "  2,  " + Environment.NewLine +
                "  1,  " + Environment.NewLine +
                "  1,  " + Environment.NewLine +
                "  1,  " + Environment.NewLine +
                "  1,  " + Environment.NewLine +
                "  1,  " + Environment.NewLine +
                "  0,  " + Environment.NewLine +
                "  'Your Internet quota limit has been reached.',  " + Environment.NewLine +
                "  0  " + Environment.NewLine +
                "  );  " + Environment.NewLine +
                "    " + Environment.NewLine +
                "   " + Environment.NewLine +
                "  INSERT INTO REPORTER_TABLE  " + Environment.NewLine +
                "  (  " + Environment.NewLine +
                "  OBJECT_ID,  " + Environment.NewLine +
                "  OBJECT_TYPE,  " + Environment.NewLine +
                "  SHOW_WARNING_MESSAGE,  " + Environment.NewLine +
                "  ENABLE_TRACK_SCH  " + Environment.NewLine +
                "  )  " + Environment.NewLine +
                "  VALUES  " + Environment.NewLine +
                "  (  " + Environment.NewLine +
                "  NEW.USER_ID,  " + Environment.NewLine +
                "  2,  " + Environment.NewLine +
                "  0,  " + Environment.NewLine +
                "  0  " + Environment.NewLine +
                "  );  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE USER_ID = NEW.USER_ID INTO :USER_COUNT;  " + Environment.NewLine +
                " IF (USER_COUNT = 0) THEN  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                " INSERT INTO USER_FEATURES  " + Environment.NewLine +
                " (  " + Environment.NewLine +
                " USER_ID,  " + Environment.NewLine +
                " EBC,  " + Environment.NewLine +
                " EBR,  " + Environment.NewLine +
                " EAP,  " + Environment.NewLine +
                " EPM)  " + Environment.NewLine +
                " VALUES  " + Environment.NewLine +
                " (  " + Environment.NewLine +
                " NEW.USER_ID,  " + Environment.NewLine +
                " 0,  " + Environment.NewLine +
                " 0,  " + Environment.NewLine +
                " 0,  " + Environment.NewLine +
                " 0);  " + Environment.NewLine +
                " END*/  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "   " + Environment.NewLine +
                " END;";
        }

        /// <summary>
        /// Returns the DDL for an AFTER DELETE trigger on REGISTRATION_TABLE at position 1. It
        /// fires once for each deleted row and picks one branch by OLD.SOLUTION, with values 1, 2,
        /// 3 or 0. Any other value, including NULL, matches no IF, so nothing is reset. Most
        /// statements in a branch have no WHERE clause, so they clear or reset every row in the
        /// settings tables they name, not just rows linked to the deleted registration.
        /// </summary>
        public string CLEAR_SOLUTION_SETTINGS()
        {
            // Only a few rows survive the deletes: categories 1 and 2, ports 80 and 443, profile 1
            // in both profile tables, and the email row with SETTINGS_ID 1, which is reset rather
            // than deleted. In branch 1, the FILTER_STATUS update runs after the category deletes,
            // so it only touches the rows those deletes left. For example, deleting a registration
            // row with SOLUTION=2 empties BW_LOG_TABLE and URL_LOG_TABLE. It also sets
            // ENABLE_URL_TRACKING=1 and ENABLE_BW_TRACKING=0 on every SETTINGS_TABLE row, and
            // resets the email row to port 25 with all credentials set to NULL.
            return " CREATE TRIGGER CLEAR_SOLUTION_SETTINGS FOR REGISTRATION_TABLE  " + Environment.NewLine +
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
                " DELETE FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2);  " + Environment.NewLine +
                " DELETE FROM FILE_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2);  " + Environment.NewLine +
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
                " AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0 WHERE  " + Environment.NewLine +
                " SETTINGS_ID=1;  " + Environment.NewLine +
                "   " + Environment.NewLine +

                " /*Remove Bandwidth details*/  " + Environment.NewLine +
                " DELETE FROM BW_LOG_TABLE;  " + Environment.NewLine +
                "   " + Environment.NewLine +

                " /*Remove URL details*/  " + Environment.NewLine +
                " DELETE FROM URL_LOG_TABLE;  " + Environment.NewLine +
                "   " + Environment.NewLine +

                " /*Update advanced report options*/  " + Environment.NewLine +
                " UPDATE SETTINGS_TABLE SET ENABLE_URL_TRACKING=1,ENABLE_BW_TRACKING=0;  " + Environment.NewLine +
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
                " AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0 WHERE  " + Environment.NewLine +
                " SETTINGS_ID=1;  " + Environment.NewLine +
                "   " + Environment.NewLine +

                " /*Remove USB File details*/  " + Environment.NewLine +
                " DELETE FROM USB_FILE_TABLE;  " + Environment.NewLine +
                " END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " END;";
        }
    }
}
