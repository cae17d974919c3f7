/*
 * Builds, as one string, an ALTER PROCEDURE statement for COPY_SET_SETTING_BC. That stored
 * procedure copies one category of settings from a source group to a destination group of the same
 * GROUP_TYPE. The C# side only joins the SQL lines with Environment.NewLine and returns the text.
 * Running it against the database is left to the caller, and because the statement uses ALTER, the
 * procedure must already exist there. Inside the procedure, the SETTING argument chooses which
 * tables are copied, and RET_VAL reports whether the source group was found.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Timers;
using System.Security;
using Microsoft.Win32.SafeHandles;



namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
        /// <summary>
        /// Takes no arguments and touches no database, so every call returns the same text. Most
        /// copy branches first delete the destination's rows, then insert one row per source row
        /// with GROUP_ID replaced by DESTINATION, so the destination ends up matching the source.
        /// SETTING 6 instead updates or inserts each category and leaves destination categories
        /// that are absent from the source unchanged. SETTING 7 inserts a bypass entry only when
        /// its EXE_NAME is not yet stored for the destination, so a name listed twice for the
        /// source is copied once.
        /// </summary>
        public string COPY_SET_SETTING_BC()
        {
            // TEMP_GROUP_ID stays NULL when no GROUP_TABLE row matches SOURCE and GROUP_TYPE. In
            // that case nothing is copied, RET_VAL keeps 0, and the SUSPEND at the end of the
            // guarded block is not reached. With a match, branches exist only for SETTING 1, 2, 3,
            // 4, 6 and 7, so any other value copies nothing yet still sets RET_VAL to 1. For
            // SETTING 1, a schedule with CUSTOM_SCHEDULE 1 or 2 has its allowed-list URLs copied
            // onto the new scheduler row, which is found as MAX(GROUP_SCHEDULER_ID) right after
            // the insert. For example, rows under source ID 12 are copied under new ID 40.
            return (" ALTER PROCEDURE COPY_SET_SETTING_BC(  " + Environment.NewLine +
                "   SETTING INTEGER,  " + Environment.NewLine +
                "   SOURCE INTEGER,  " + Environment.NewLine +
                "   DESTINATION INTEGER,  " + Environment.NewLine +
                "   GROUP_TYPE INTEGER)  " + Environment.NewLine +
                " RETURNS(  " + Environment.NewLine +
                "   RET_VAL INTEGER)  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " DECLARE VARIABLE EXE_ID INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE URL_ID INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE DAILY_WEEKLY_MONTHLY SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE DAILY_WEEKLY SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE WEEKDAYS SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE MONTHS SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE SCH_TYPE SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE SCHEDULER_TYPE SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE INTERNET_STATE SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE START_TIME TIME;  " + Environment.NewLine +
                " DECLARE VARIABLE STOP_TIME TIME;  " + Environment.NewLine +
                " DECLARE VARIABLE SCH_TIME TIME;  " + Environment.NewLine +
                " DECLARE VARIABLE PORT_NUMBER INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE FILTER_TYPE INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE PORT_TYPE VARCHAR(30);  " + Environment.NewLine +
                " DECLARE VARIABLE APPBLOCKER_MESSAGE VARCHAR(255);  " + Environment.NewLine +
                " DECLARE VARIABLE BLOCKED_URL_MESSAGE VARCHAR(255);  " + Environment.NewLine +
                " DECLARE VARIABLE AVOID_IMAGE_FILTER SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE DISABLE_STYLE_FILTER SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE BLOCK_DOWNLOADS SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE BLOCK_AUDIO_DOWNLOADS SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE BLOCK_VIDEO_DOWNLOADS SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE ALWAYS_BLOCK_PORT SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE DISABLE_APP_MESSAGE SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE DISABLE_URL_MESSAGE SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE EXE_NAME VARCHAR(100);  " + Environment.NewLine +
                " DECLARE VARIABLE EXE_DESC VARCHAR(150);  " + Environment.NewLine +
                " DECLARE VARIABLE TIMER_STARTTIME TIMESTAMP;  " + Environment.NewLine +
                " DECLARE VARIABLE TIMER_PERIOD TIMESTAMP;  " + Environment.NewLine +
                " DECLARE VARIABLE ENABLE_GROUP_SETTINGS SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE PREV_SCHEDULE_TYPE INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE SCHEDULE_TYPE INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE TIMER_TYPE INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE ON_INTERNET SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE RUN_STARTUP SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE SHOW_SYSTEM_TRAY SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE SET_INTERNET_ON SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE PROTECT_CLIENT SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE CLIENT_PASSWORD VARCHAR(20);  " + Environment.NewLine +
                " DECLARE VARIABLE ENABLE_APP_BLOCKER SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE DEVICE_LOCK INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE ENABLE SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE TEMP_GROUP_ID INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE GROUP_SHT_MESSAGE VARCHAR(255);  " + Environment.NewLine +
                " DECLARE VARIABLE GROUP_SHT_TIME INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE GROUP_DISPLAY_URL VARCHAR(200);  " + Environment.NewLine +
                " DECLARE VARIABLE CUSTOM_SCHEDULE SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE GROUP_SCHEDULER_ID INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE GROUP_SCHEDULER_ID2 INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE URL_FILTER_MESSAGE VARCHAR(255);  " + Environment.NewLine +
                " DECLARE VARIABLE ENABLE_URL_MESSAGE SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE REDIRECT_URL VARCHAR(255);  " + Environment.NewLine +
                " DECLARE VARIABLE EXECOUNT INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE BYEPASS_EXE_NAME VARCHAR(100);  " + Environment.NewLine +
                " DECLARE VARIABLE  BYEPASS_EXE_DESC VARCHAR(150);  " + Environment.NewLine +
                " DECLARE VARIABLE CATEGORY_COUNT INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE CATEGORY_ID INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE FILTER_STATUS SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE QUOTA INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE QUOTA_MESSAGE VARCHAR(100);  " + Environment.NewLine +
                " DECLARE VARIABLE QUOTA_SESSION INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE QUOTA_ON SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE TEMP_QUOTA INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE USER_NOTIFICATION SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE TEMP_QUOTA_DATE DATE;  " + Environment.NewLine +
                " DECLARE VARIABLE NOTIFY_TIME INTEGER;  " + Environment.NewLine +

                " BEGIN  " + Environment.NewLine +
                " RET_VAL = 0;  " + Environment.NewLine +
                " SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID =:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :TEMP_GROUP_ID;  " + Environment.NewLine +
                "   " + Environment.NewLine +


                " IF (TEMP_GROUP_ID IS NOT NULL) THEN  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                " /*  COPYING SETTINGS OF A GROUP TO DESTINATION GROUP*/  " + Environment.NewLine +
                " /* FIRST DELETE THE EXISTING SETTINGS OF DESTINATION GROUP*/  " + Environment.NewLine +
                " IF (SETTING = 1) THEN  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +


                "      /* COPY INTERNET SETTINGS */  " + Environment.NewLine +
                "      /* FIRST SCHEDULER  */  " + Environment.NewLine +
                "      DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION AND SCH_TYPE=1;  " + Environment.NewLine +
                "   " + Environment.NewLine +


                "      FOR SELECT GROUP_SCHEDULER_ID, DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE  FROM GROUP_SCHEDULER_TABLE  " + Environment.NewLine +
                "      WHERE GROUP_ID = :SOURCE AND SCH_TYPE=1 INTO :GROUP_SCHEDULER_ID, :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME, :CUSTOM_SCHEDULE  " + Environment.NewLine +
                "      DO  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "   " + Environment.NewLine +


                "         INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS,  MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE,GROUP_TYPE)  " + Environment.NewLine +
                "         VALUES(:DAILY_WEEKLY_MONTHLY, :DESTINATION, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME, :CUSTOM_SCHEDULE,:GROUP_TYPE);  " + Environment.NewLine +
                "   " + Environment.NewLine +


                "         IF (CUSTOM_SCHEDULE = 1 OR CUSTOM_SCHEDULE = 2 ) THEN  " + Environment.NewLine +
                "         BEGIN  " + Environment.NewLine +
                "              /* COPY CUSTOM ALLOWED LIST SETTINGS*/  " + Environment.NewLine +
                "              SELECT MAX(GROUP_SCHEDULER_ID) FROM GROUP_SCHEDULER_TABLE INTO :GROUP_SCHEDULER_ID2;  " + Environment.NewLine +
                "              FOR SELECT URL_ID FROM CUSTOM_ALLOWEDLIST_TABLE WHERE GROUP_SCHEDULER_ID = :GROUP_SCHEDULER_ID INTO :URL_ID  " + Environment.NewLine +
                "              DO BEGIN  " + Environment.NewLine +
                "                 INSERT INTO CUSTOM_ALLOWEDLIST_TABLE(GROUP_SCHEDULER_ID, URL_ID) VALUES(:GROUP_SCHEDULER_ID2, :URL_ID);  " + Environment.NewLine +
                "              END  " + Environment.NewLine +
                "              URL_ID = NULL;  " + Environment.NewLine +
                "         END  " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                "   " + Environment.NewLine +


                "      /* SECOND INTERNET SETTINGS */  " + Environment.NewLine +
                "      SELECT TIMER_STARTTIME, TIMER_PERIOD, PREV_SCHEDULE_TYPE, SCHEDULE_TYPE, TIMER_TYPE, INTERNET_ON,QUOTA,QUOTA_MESSAGE,QUOTA_SESSION,QUOTA_ON,TEMP_QUOTA,USER_NOTIFICATION,  " + Environment.NewLine +
                "      TEMP_QUOTA_DATE,NOTIFY_TIME FROM INTERNET_TABLE WHERE OBJECT_ID = :SOURCE AND OBJECT_TYPE=0  " + Environment.NewLine +
                "      INTO :TIMER_STARTTIME, :TIMER_PERIOD, :PREV_SCHEDULE_TYPE, :SCHEDULE_TYPE, :TIMER_TYPE, :ON_INTERNET,:QUOTA,:QUOTA_MESSAGE,:QUOTA_SESSION,:QUOTA_ON,:TEMP_QUOTA,:USER_NOTIFICATION,  " + Environment.NewLine +
                "      :TEMP_QUOTA_DATE,:NOTIFY_TIME;  " + Environment.NewLine +
                "      UPDATE INTERNET_TABLE SET TIMER_STARTTIME = :TIMER_STARTTIME, TIMER_PERIOD = :TIMER_PERIOD,  " + Environment.NewLine +
                "      PREV_SCHEDULE_TYPE = :PREV_SCHEDULE_TYPE, SCHEDULE_TYPE = :SCHEDULE_TYPE, TIMER_TYPE = :TIMER_TYPE, INTERNET_ON = :ON_INTERNET,QUOTA=:QUOTA,QUOTA_MESSAGE=:QUOTA_MESSAGE,QUOTA_SESSION=:QUOTA_SESSION,QUOTA_ON=:QUOTA_ON,TEMP_QUOTA=:TEMP_QUOTA,USER_NOTIFICATION=:USER_NOTIFICATION,  " + Environment.NewLine +
                "      TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE,NOTIFY_TIME=:NOTIFY_TIME  WHERE OBJECT_ID = :DESTINATION AND OBJECT_TYPE=0;  " + Environment.NewLine +
                "   " + Environment.NewLine +

                "      SELECT ENABLE_GROUP_SETTINGS FROM GROUP_TABLE WHERE GROUP_ID=:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :ENABLE_GROUP_SETTINGS;  " + Environment.NewLine +
                "      UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=:ENABLE_GROUP_SETTINGS WHERE GROUP_ID=:DESTINATION AND GROUP_TYPE=:GROUP_TYPE;  " + Environment.NewLine +
                "   " + Environment.NewLine +


                "       /*SET WARNING MESSAGES*/  " + Environment.NewLine +
                "        SELECT URL_FILTER_MESSAGE,ENABLE_URL_MESSAGE,REDIRECT_URL FROM  " + Environment.NewLine +
                "        GROUP_SETTINGS_TABLE WHERE GROUP_ID=:SOURCE INTO  " + Environment.NewLine +
                "        :URL_FILTER_MESSAGE,  " + Environment.NewLine +
                "        :ENABLE_URL_MESSAGE,  " + Environment.NewLine +
                "        :REDIRECT_URL;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "        UPDATE GROUP_SETTINGS_TABLE  " + Environment.NewLine +
                "        SET  " + Environment.NewLine +
                "        URL_FILTER_MESSAGE = :URL_FILTER_MESSAGE,  " + Environment.NewLine +
                "        ENABLE_URL_MESSAGE = :ENABLE_URL_MESSAGE,  " + Environment.NewLine +
                "        REDIRECT_URL = :REDIRECT_URL  " + Environment.NewLine +
                "        WHERE  " + Environment.NewLine +
                "        GROUP_ID = :DESTINATION;  " + Environment.NewLine +
                "   " + Environment.NewLine +


                "   " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                "   " + Environment.NewLine +


                " IF (SETTING = 2) THEN  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                "      /* COPY URL FILTER */  " + Environment.NewLine +
                "      DELETE  FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = :DESTINATION;  " + Environment.NewLine +
                "      DELETE  FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = :DESTINATION;  " + Environment.NewLine +

                "   " + Environment.NewLine +
                "      FOR SELECT URL_ID FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = :SOURCE INTO :URL_ID  " + Environment.NewLine +
                "      DO  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "         INSERT INTO GROUP_WHITELIST_TABLE(GROUP_ID, URL_ID)VALUES(:DESTINATION, :URL_ID);  " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "      FOR SELECT URL_ID FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = :SOURCE INTO :URL_ID  " + Environment.NewLine +
                "      DO  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "         INSERT INTO GROUP_BLACKLIST_TABLE(GROUP_ID, URL_ID)VALUES(:DESTINATION, :URL_ID);  " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                "      /* ENABLE BIT  URL*/  " + Environment.NewLine +
                "      SELECT ENABLE_URL_FILTER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;  " + Environment.NewLine +
                "      UPDATE GROUP_SETTINGS_TABLE SET ENABLE_URL_FILTER = :ENABLE WHERE GROUP_ID = :DESTINATION;  " + Environment.NewLine +
                " END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " IF (SETTING = 3) THEN  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                "      /* COPY APP BLOCKER */  " + Environment.NewLine +
                "      DELETE  FROM GROUP_EXE_TABLE WHERE GROUP_ID = :DESTINATION;  " + Environment.NewLine +
                "      FOR SELECT EXE_ID FROM GROUP_EXE_TABLE WHERE GROUP_ID = :SOURCE INTO :EXE_ID  " + Environment.NewLine +
                "      DO  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "         INSERT INTO GROUP_EXE_TABLE(GROUP_ID, EXE_ID)VALUES(:DESTINATION, :EXE_ID);  " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "       /* ENABLE BIT APP  */  " + Environment.NewLine +
                "      SELECT ENABLE_APP_BLOCKER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;  " + Environment.NewLine +
                "      UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_BLOCKER = :ENABLE WHERE GROUP_ID = :DESTINATION;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "      /* APP BLOCKER SCHEDULER */  " + Environment.NewLine +

                "       DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION AND SCH_TYPE=2;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "      FOR SELECT DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME  FROM GROUP_SCHEDULER_TABLE  " + Environment.NewLine +
                "      WHERE GROUP_ID = :SOURCE AND SCH_TYPE=2 INTO :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME  " + Environment.NewLine +
                "      DO  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "         INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS,  MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME,GROUP_TYPE)  " + Environment.NewLine +
                "         VALUES(:DAILY_WEEKLY_MONTHLY, :DESTINATION, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME,:GROUP_TYPE);  " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "        /* ENABLE BIT APP SCH */  " + Environment.NewLine +
                "     SELECT ENABLE_APP_SCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;  " + Environment.NewLine +
                "      UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_SCH = :ENABLE WHERE GROUP_ID = :DESTINATION;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " END  " + Environment.NewLine +
                " IF (SETTING=4) THEN  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                " /* PORTS SETTINGS */  " + Environment.NewLine +

                "      DELETE FROM GROUP_PORT_TABLE WHERE GROUP_ID = :DESTINATION;  " + Environment.NewLine +
                "      FOR SELECT PORT_NUMBER, FILTER_TYPE, PORT_TYPE  FROM GROUP_PORT_TABLE WHERE GROUP_ID = :SOURCE INTO :PORT_NUMBER, :FILTER_TYPE, :PORT_TYPE  " + Environment.NewLine +
                "      DO  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "         INSERT INTO GROUP_PORT_TABLE(GROUP_ID, PORT_NUMBER, FILTER_TYPE, PORT_TYPE)VALUES(:DESTINATION, :PORT_NUMBER, :FILTER_TYPE, :PORT_TYPE);  " + Environment.NewLine +
                "      END  " + Environment.NewLine +


                " END  " + Environment.NewLine +
                " IF (SETTING=6) THEN  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                " /*DOWNLOAD FILTER SETTINGS */  " + Environment.NewLine +

                "  FOR SELECT CATEGORY_ID,FILTER_STATUS FROM GROUP_CATEGORY_TABLE  " + Environment.NewLine +
                " WHERE GROUP_ID=:SOURCE INTO :CATEGORY_ID,:FILTER_STATUS  " + Environment.NewLine +
                " DO  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "       SELECT COUNT(CATEGORY_ID) FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:DESTINATION INTO :CATEGORY_COUNT;  " + Environment.NewLine +
                "        IF (CATEGORY_COUNT=0) THEN  " + Environment.NewLine +
                "        /*INSERT THE DETAILS*/  " + Environment.NewLine +
                "        BEGIN  " + Environment.NewLine +
                "         INSERT INTO GROUP_CATEGORY_TABLE (CATEGORY_ID,GROUP_ID,FILTER_STATUS)  " + Environment.NewLine +
                "         VALUES  " + Environment.NewLine +
                "         (:CATEGORY_ID,:DESTINATION,:FILTER_STATUS);  " + Environment.NewLine +
                "        END  " + Environment.NewLine +
                "        ELSE  " + Environment.NewLine +
                "        /*UPDATE THE DETAILS*/  " + Environment.NewLine +
                "        BEGIN  " + Environment.NewLine +
                "         UPDATE GROUP_CATEGORY_TABLE  SET FILTER_STATUS=:FILTER_STATUS WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:DESTINATION;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "        END  " + Environment.NewLine +
                "        END  " + Environment.NewLine +
                " END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " IF (SETTING=7) THEN  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                "   /*SET BYEPASS APPLICATION SETTINGS*/  " + Environment.NewLine +
                "        DELETE FROM GROUP_BYPASS_EXE_TABLE  " + Environment.NewLine +
                "        WHERE  " + Environment.NewLine +
                "        (GROUP_ID = :DESTINATION);  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "        FOR SELECT  EXE_NAME,EXE_DESC FROM GROUP_BYPASS_EXE_TABLE WHERE  " + Environment.NewLine +
                "        GROUP_ID=:SOURCE INTO :BYEPASS_EXE_NAME,:BYEPASS_EXE_DESC  " + Environment.NewLine +
                "        DO  " + Environment.NewLine +
                "        BEGIN  " + Environment.NewLine +
                "         SELECT COUNT(EXE_BYP_ID) FROM GROUP_BYPASS_EXE_TABLE  " + Environment.NewLine +
                "         WHERE GROUP_ID = :DESTINATION AND EXE_NAME = :BYEPASS_EXE_NAME  " + Environment.NewLine +
                "         INTO :EXECOUNT;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "       IF (EXECOUNT=0) THEN  " + Environment.NewLine +
                "       BEGIN  " + Environment.NewLine +
                "         INSERT INTO GROUP_BYPASS_EXE_TABLE (  " + Environment.NewLine +
                "         EXE_NAME,  " + Environment.NewLine +
                "         EXE_DESC,  " + Environment.NewLine +
                "         GROUP_ID )  " + Environment.NewLine +
                "         VALUES (  " + Environment.NewLine +
                "         :BYEPASS_EXE_NAME,  " + Environment.NewLine +
                "         :BYEPASS_EXE_DESC,  " + Environment.NewLine +
                "         :DESTINATION);  " + Environment.NewLine +
                "       END  " + Environment.NewLine +
                "       END  " + Environment.NewLine +
                " END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " RET_VAL = 1;  " + Environment.NewLine +
                " suspend;  " + Environment.NewLine +
                " END  " + Environment.NewLine +
                " END;");
        }
    }
}
