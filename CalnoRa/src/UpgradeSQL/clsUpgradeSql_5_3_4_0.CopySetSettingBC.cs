/*
 * Builds the T-SQL text for a SQL Server stored procedure that copies one category of group
 * settings from a source group to a destination group. The single method only assembles and
 * returns a string and runs nothing against a database. The procedure first looks for the source
 * in GROUP_TABLE with the given group type and does nothing if it is not found. It then branches
 * on @SETTING. Most branches delete the destination's rows, read the source's rows through a
 * cursor into a table variable, and bulk-insert them for the destination. It ends by selecting
 * @RET_VAL as a one-row result.
 */
using System;
using System.DirectoryServices;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_4_0
    {
        /// <summary>
        /// SP Name:     [COPY_SET_SETTING_BC]
        /// Purpose:     Copy settings.
        /// </summary>
        public string ALTER_COPY_SET_SETTING_BC()
        {
            // Each @SETTING value runs its own block: 1 copies the internet schedule (SCH_TYPE=1),
            // internet timer and quota fields, and warning messages. 2 copies URL lists, 3
            // app-blocker lists and schedules (SCH_TYPE=2), and 4 ports. 6 updates matching
            // categories and inserts missing ones, 7 copies browser list entries, 8 copies
            // category filter data, and 9 and 10 copy single columns. Each TRY sets @RET_VAL to 1;
            // its CATCH selects an error row and sets 0, so the last block run decides the result.
            // An unmatched source group or @SETTING such as 5 returns 0.
            string Text = " ALTER PROCEDURE [dbo].[COPY_SET_SETTING_BC] " + System.Environment.NewLine +
 " @SETTING INTEGER, " + System.Environment.NewLine +
 " @SOURCE INTEGER, " + System.Environment.NewLine +
 " @DESTINATION INTEGER, " + System.Environment.NewLine +
 " @GROUP_TYPE INTEGER " + System.Environment.NewLine +
 " AS " + System.Environment.NewLine +
 " DECLARE @RET_VAL INTEGER; " + System.Environment.NewLine +
 " DECLARE @EXE_ID INTEGER; " + System.Environment.NewLine +
 " DECLARE @URL_ID INTEGER; " + System.Environment.NewLine +
 " DECLARE @DAILY_WEEKLY_MONTHLY SMALLINT; " + System.Environment.NewLine +
 " DECLARE @DAILY_WEEKLY SMALLINT; " + System.Environment.NewLine +
 " DECLARE @WEEKDAYS SMALLINT; " + System.Environment.NewLine +
 " DECLARE @MONTHS SMALLINT; " + System.Environment.NewLine +
 " DECLARE @SCH_TYPE SMALLINT; " + System.Environment.NewLine +
 " DECLARE @SCHEDULER_TYPE SMALLINT; " + System.Environment.NewLine +
 " DECLARE @INTERNET_STATE SMALLINT; " + System.Environment.NewLine +
 " DECLARE @START_TIME TIME; " + System.Environment.NewLine +
 " DECLARE @STOP_TIME TIME; " + System.Environment.NewLine +
 " DECLARE @SCH_TIME TIME; " + System.Environment.NewLine +
 " DECLARE @PORT_NUMBER INTEGER; " + System.Environment.NewLine +
 " DECLARE @FILTER_TYPE INTEGER; " + System.Environment.NewLine +
 " DECLARE @PORT_TYPE VARCHAR(30); " + System.Environment.NewLine +
 " DECLARE @PORT_END_RANGE INTEGER; " + System.Environment.NewLine +
 " DECLARE @APPBLOCKER_MESSAGE VARCHAR(255); " + System.Environment.NewLine +
 " DECLARE @BLOCKED_URL_MESSAGE VARCHAR(255); " + System.Environment.NewLine +
 " DECLARE @AVOID_IMAGE_FILTER SMALLINT; " + System.Environment.NewLine +
 " DECLARE @DISABLE_STYLE_FILTER SMALLINT; " + System.Environment.NewLine +
 " DECLARE @BLOCK_DOWNLOADS SMALLINT; " + System.Environment.NewLine +
 " DECLARE @BLOCK_AUDIO_DOWNLOADS SMALLINT; " + System.Environment.NewLine +
 " DECLARE @BLOCK_VIDEO_DOWNLOADS SMALLINT; " + System.Environment.NewLine +
 " DECLARE @ALWAYS_BLOCK_PORT SMALLINT; " + System.Environment.NewLine +
 " DECLARE @DISABLE_APP_MESSAGE SMALLINT; " + System.Environment.NewLine +
 " DECLARE @DISABLE_URL_MESSAGE SMALLINT; " + System.Environment.NewLine +
 " DECLARE @EXE_NAME VARCHAR(100); " + System.Environment.NewLine +
 " DECLARE @EXE_DESC VARCHAR(150); " + System.Environment.NewLine +
 " DECLARE @TIMER_STARTTIME DATETIME; " + System.Environment.NewLine +
 " DECLARE @TIMER_PERIOD DATETIME; " + System.Environment.NewLine +
 " DECLARE @ENABLE_GROUP_SETTINGS SMALLINT; " + System.Environment.NewLine +
 " DECLARE @PREV_SCHEDULE_TYPE INTEGER; " + System.Environment.NewLine +
 " DECLARE @SCHEDULE_TYPE INTEGER; " + System.Environment.NewLine +
 " DECLARE @TIMER_TYPE INTEGER; " + System.Environment.NewLine +
 " DECLARE @ON_INTERNET SMALLINT; " + System.Environment.NewLine +
 " DECLARE @RUN_STARTUP SMALLINT; " + System.Environment.NewLine +
 " DECLARE @SHOW_SYSTEM_TRAY SMALLINT; " + System.Environment.NewLine +
 " DECLARE @SET_INTERNET_ON SMALLINT; " + System.Environment.NewLine +
 " DECLARE @PROTECT_CLIENT SMALLINT; " + System.Environment.NewLine +
 " DECLARE @CLIENT_PASSWORD VARCHAR(20); " + System.Environment.NewLine +
 " DECLARE @ENABLE_APP_BLOCKER SMALLINT; " + System.Environment.NewLine +
 " DECLARE @DEVICE_LOCK INTEGER; " + System.Environment.NewLine +
 " DECLARE @ENABLE SMALLINT; " + System.Environment.NewLine +
 " DECLARE @TEMP_GROUP_ID INTEGER; " + System.Environment.NewLine +
 " DECLARE @GROUP_SHT_MESSAGE VARCHAR(255); " + System.Environment.NewLine +
 " DECLARE @GROUP_SHT_TIME INTEGER; " + System.Environment.NewLine +
 " DECLARE @GROUP_DISPLAY_URL VARCHAR(200); " + System.Environment.NewLine +
 " DECLARE @CUSTOM_SCHEDULE SMALLINT; " + System.Environment.NewLine +
 " DECLARE @GROUP_SCHEDULER_ID INTEGER; " + System.Environment.NewLine +
 " DECLARE @GROUP_SCHEDULER_ID2 INTEGER; " + System.Environment.NewLine +
 " DECLARE @URL_FILTER_MESSAGE VARCHAR(255); " + System.Environment.NewLine +
 " DECLARE @ENABLE_URL_MESSAGE SMALLINT; " + System.Environment.NewLine +
 " DECLARE @REDIRECT_URL VARCHAR(255); " + System.Environment.NewLine +
 " DECLARE @EXECOUNT INTEGER; " + System.Environment.NewLine +
 " DECLARE @BYEPASS_EXE_NAME VARCHAR(100); " + System.Environment.NewLine +
 " DECLARE @BYEPASS_EXE_DESC VARCHAR(150); " + System.Environment.NewLine +
 " DECLARE @CATEGORY_COUNT INTEGER; " + System.Environment.NewLine +
 " DECLARE @CATEGORY_ID INTEGER; " + System.Environment.NewLine +
 " DECLARE @FILTER_STATUS SMALLINT; " + System.Environment.NewLine +
 " DECLARE @QUOTA INTEGER; " + System.Environment.NewLine +
 " DECLARE @QUOTA_MESSAGE VARCHAR(100); " + System.Environment.NewLine +
 " DECLARE @QUOTA_SESSION INTEGER; " + System.Environment.NewLine +
 " DECLARE @QUOTA_ON SMALLINT; " + System.Environment.NewLine +
 " DECLARE @TEMP_QUOTA INTEGER; " + System.Environment.NewLine +
 " DECLARE @USER_NOTIFICATION SMALLINT; " + System.Environment.NewLine +
 " DECLARE @TEMP_QUOTA_DATE DATE; " + System.Environment.NewLine +
 " DECLARE @NOTIFY_TIME INTEGER; " + System.Environment.NewLine +
 " DECLARE @GROUP_CATEGORY_ID INTEGER; " + System.Environment.NewLine +
 " DECLARE @ENABLE_CATEGORY_FILTER SMALLINT; " + System.Environment.NewLine +
 " DECLARE @CATEGORY_FILTER_MESSAGE VARCHAR(255); " + System.Environment.NewLine +
 " DECLARE @CF_MESSAGE_TYPE SMALLINT; " + System.Environment.NewLine +
 " DECLARE @CF_REDIRECT_URL VARCHAR(255); " + System.Environment.NewLine +
 " DECLARE @BLOCKED_CATEGORY_ID SMALLINT; " + System.Environment.NewLine +
 " DECLARE @HTTPS_MODE SMALLINT; " + System.Environment.NewLine +
 " DECLARE @SAFE_SEARCH SMALLINT; " + System.Environment.NewLine +
 " DECLARE @BID BIGINT; " + System.Environment.NewLine +
 " DECLARE @SHOW SMALLINT; " + System.Environment.NewLine +
 " DECLARE @T1 TABLE (_DESTINATION INT, _URL_ID INT); " + System.Environment.NewLine +
 " DECLARE @_DESTINATION INT =0; " + System.Environment.NewLine +
 " DECLARE @_URL_ID INT =0; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " DECLARE @T2 TABLE " + System.Environment.NewLine +
 " (DAILY_WEEKLY_MONTHLY BIGINT,GROUP_ID BIGINT,WEEKDAYS BIGINT,MONTHS INT, SCH_TYPE INT, " + System.Environment.NewLine +
 " INTERNET_STATE INT, START_TIME TIME, STOP_TIME TIME, CUSTOM_SCHEDULE INT,GROUP_TYPE INT, SOURCE_GROUP_SCH_ID INT); " + System.Environment.NewLine +
  System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " SET  @RET_VAL = 0; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SELECT @TEMP_GROUP_ID=GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID =@SOURCE AND GROUP_TYPE=@GROUP_TYPE; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " IF (@TEMP_GROUP_ID IS NOT NULL) " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " /*  COPYING SETTINGS OF A GROUP TO DESTINATION GROUP " +
 " FIRST DELETE THE EXISTING SETTINGS OF DESTINATION GROUP*/ " + System.Environment.NewLine +
  System.Environment.NewLine +
 " IF (@SETTING = 1) /* COPY INTERNET SETTINGS */ " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " /* FIRST delete SCHEDULER  of destination group*/ " + System.Environment.NewLine +
 " DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @DESTINATION AND SCH_TYPE=1; " + System.Environment.NewLine +
 " DELETE FROM @T1; " + System.Environment.NewLine +
 " BEGIN TRY " + System.Environment.NewLine +
  System.Environment.NewLine +
 " /**** " + System.Environment.NewLine +
 " * Insert into temp table @T2 " + System.Environment.NewLine +
 " * After inserting into T2, insert into GROUP_SCHEDULER_TABLE, and if custom details exists then add into custom list.*/ " + System.Environment.NewLine +
 " DECLARE CURSOR1 CURSOR FOR " + System.Environment.NewLine +
 " SELECT GROUP_SCHEDULER_ID, DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE " + System.Environment.NewLine +
 " FROM GROUP_SCHEDULER_TABLE  WHERE GROUP_ID = @SOURCE AND SCH_TYPE=1 " + System.Environment.NewLine +
 " OPEN CURSOR1 " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR1 INTO @GROUP_SCHEDULER_ID, @DAILY_WEEKLY_MONTHLY, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME, @CUSTOM_SCHEDULE " + System.Environment.NewLine +
 " WHILE (@@FETCH_STATUS=0) /*Insert into t2 temp table.*/ " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
  System.Environment.NewLine +
 " INSERT INTO @T2 (DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS, " +
 " MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE,GROUP_TYPE,SOURCE_GROUP_SCH_ID) " + System.Environment.NewLine +
 " VALUES(@DAILY_WEEKLY_MONTHLY, @DESTINATION, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME, @CUSTOM_SCHEDULE,@GROUP_TYPE,@GROUP_SCHEDULER_ID); " + System.Environment.NewLine +
  System.Environment.NewLine +
  System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR1 INTO " + System.Environment.NewLine +
 " @GROUP_SCHEDULER_ID, @DAILY_WEEKLY_MONTHLY, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME, @CUSTOM_SCHEDULE " + System.Environment.NewLine +
  System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " CLOSE CURSOR1 " + System.Environment.NewLine +
 " DEALLOCATE CURSOR1 " + System.Environment.NewLine +
  System.Environment.NewLine +
 " DECLARE @DEST_ID INT =0; " + System.Environment.NewLine +
 " DECLARE @SOURCE_GROUP_SCH_ID INT =0; " + System.Environment.NewLine +
 " DECLARE @DEST_GROUP_SCH_ID INT =0; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " DECLARE CURSORGROUPSCH_TABLE CURSOR FOR " + System.Environment.NewLine +
 " SELECT t.DAILY_WEEKLY_MONTHLY, t.GROUP_ID, t.WEEKDAYS, " +
 " t.MONTHS, t.SCH_TYPE, t.INTERNET_STATE, t.START_TIME, t.STOP_TIME, t.CUSTOM_SCHEDULE,t.GROUP_TYPE,t.SOURCE_GROUP_SCH_ID " + System.Environment.NewLine +
 " FROM @T2 t " + System.Environment.NewLine +
  System.Environment.NewLine +
 " OPEN CURSORGROUPSCH_TABLE " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSORGROUPSCH_TABLE " + System.Environment.NewLine +
 " INTO  @DAILY_WEEKLY_MONTHLY, @DEST_ID, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME, @CUSTOM_SCHEDULE,@GROUP_TYPE,@SOURCE_GROUP_SCH_ID " + System.Environment.NewLine +
  System.Environment.NewLine +
 " WHILE (@@FETCH_STATUS=0) " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " DELETE FROM @T1; " + System.Environment.NewLine +
 " --Insert into Group_Sch_Table " + System.Environment.NewLine +
 " INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS, " +
 " MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE,GROUP_TYPE) " + System.Environment.NewLine +
 " VALUES(@DAILY_WEEKLY_MONTHLY, @DEST_ID, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME, @CUSTOM_SCHEDULE,@GROUP_TYPE); " + System.Environment.NewLine +
  System.Environment.NewLine +
 " IF (@CUSTOM_SCHEDULE = 1 OR @CUSTOM_SCHEDULE = 2 )   --  Insert into COPY CUSTOM ALLOWED LIST SETTINGS " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " SET @DEST_GROUP_SCH_ID= (SELECT MAX(GROUP_SCHEDULER_ID) FROM GROUP_SCHEDULER_TABLE) ; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " DECLARE CURSOR2 CURSOR FOR SELECT URL_ID FROM CUSTOM_ALLOWEDLIST_TABLE WHERE GROUP_SCHEDULER_ID = @SOURCE_GROUP_SCH_ID; " + System.Environment.NewLine +
 " OPEN CURSOR2 " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR2 INTO @URL_ID " + System.Environment.NewLine +
 " WHILE(@@FETCH_STATUS = 0) " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " INSERT INTO @T1 (_DESTINATION,_URL_ID) VALUES (@DEST_GROUP_SCH_ID, @URL_ID); " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR2 INTO @URL_ID; " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " SET @URL_ID = NULL; " + System.Environment.NewLine +
 " CLOSE CURSOR2 " + System.Environment.NewLine +
 " DEALLOCATE CURSOR2 " + System.Environment.NewLine +
  System.Environment.NewLine +
 " INSERT INTO CUSTOM_ALLOWEDLIST_TABLE (GROUP_SCHEDULER_ID,URL_ID) SELECT t._DESTINATION,t._URL_ID FROM @T1 t; " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " ELSE IF(@CUSTOM_SCHEDULE = 3)   -- Insert into CUSTOM_CATEGORY_BLKLIST_TABLE " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " SELECT @DEST_GROUP_SCH_ID=MAX(GROUP_SCHEDULER_ID) FROM GROUP_SCHEDULER_TABLE ; " + System.Environment.NewLine +
 " DECLARE CURSOR2 CURSOR FOR SELECT CATEGORY_ID FROM CUSTOM_CATEGORY_BLKLIST_TABLE WHERE GROUP_SCHEDULER_ID = @SOURCE_GROUP_SCH_ID; " + System.Environment.NewLine +
 " OPEN CURSOR2 " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR2 INTO  @BLOCKED_CATEGORY_ID " + System.Environment.NewLine +
 " WHILE(@@FETCH_STATUS = 0) " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " INSERT INTO @T1 (_DESTINATION,_URL_ID) VALUES ( @DEST_GROUP_SCH_ID, @BLOCKED_CATEGORY_ID); " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR2 INTO  @BLOCKED_CATEGORY_ID " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " SET @BLOCKED_CATEGORY_ID = NULL; " + System.Environment.NewLine +
 " CLOSE CURSOR2 " + System.Environment.NewLine +
 " DEALLOCATE CURSOR2 " + System.Environment.NewLine +
  System.Environment.NewLine +
 " INSERT INTO CUSTOM_CATEGORY_BLKLIST_TABLE(GROUP_SCHEDULER_ID, CATEGORY_ID) SELECT t._DESTINATION,t._URL_ID FROM @T1 t; " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
  System.Environment.NewLine +
 " FETCH NEXT FROM CURSORGROUPSCH_TABLE " + System.Environment.NewLine +
 " INTO  @DAILY_WEEKLY_MONTHLY, @DEST_ID, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME, @CUSTOM_SCHEDULE,@GROUP_TYPE,@SOURCE_GROUP_SCH_ID " + System.Environment.NewLine +
  System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " CLOSE CURSORGROUPSCH_TABLE " + System.Environment.NewLine +
 " DEALLOCATE CURSORGROUPSCH_TABLE " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SET @RET_VAL = 1; " + System.Environment.NewLine +
 " END TRY " + System.Environment.NewLine +
 " BEGIN CATCH " + System.Environment.NewLine +
 " SELECT 'GROUP_SCHEDULER_TABLE', ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity " + System.Environment.NewLine +
 " ,ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure " + System.Environment.NewLine +
 " ,ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + System.Environment.NewLine +
 " SET @RET_VAL = 0; " + System.Environment.NewLine +
 " END CATCH " + System.Environment.NewLine +
  System.Environment.NewLine +
  System.Environment.NewLine +
 " /* SECOND INTERNET SETTINGS, Update second internet settings of destination group with source group. */ " + System.Environment.NewLine +
 " BEGIN TRY " + System.Environment.NewLine +
 " DECLARE CURSORINTERNETTABLE CURSOR FOR " + System.Environment.NewLine +
 " SELECT	TIMER_STARTTIME, TIMER_PERIOD, PREV_SCHEDULE_TYPE, SCHEDULE_TYPE, TIMER_TYPE, INTERNET_ON AS [ON_INTERNET], " + System.Environment.NewLine +
 " QUOTA,QUOTA_MESSAGE,QUOTA_SESSION,QUOTA_ON,TEMP_QUOTA,USER_NOTIFICATION,TEMP_QUOTA_DATE,NOTIFY_TIME " + System.Environment.NewLine +
 " FROM INTERNET_TABLE WHERE OBJECT_ID = @SOURCE AND OBJECT_TYPE=0 " + System.Environment.NewLine +
 " OPEN CURSORINTERNETTABLE " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSORINTERNETTABLE INTO @TIMER_STARTTIME,@TIMER_PERIOD,@PREV_SCHEDULE_TYPE,@SCHEDULE_TYPE, @TIMER_TYPE, " + System.Environment.NewLine +
 " @ON_INTERNET,@QUOTA,@QUOTA_MESSAGE,@QUOTA_SESSION,@QUOTA_ON,@TEMP_QUOTA,@USER_NOTIFICATION,@TEMP_QUOTA_DATE,@NOTIFY_TIME " + System.Environment.NewLine +
  System.Environment.NewLine +
 " WHILE (@@FETCH_STATUS =0) " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " UPDATE INTERNET_TABLE SET TIMER_STARTTIME = @TIMER_STARTTIME, TIMER_PERIOD = @TIMER_PERIOD, " + System.Environment.NewLine +
 " PREV_SCHEDULE_TYPE = @PREV_SCHEDULE_TYPE, SCHEDULE_TYPE = @SCHEDULE_TYPE, TIMER_TYPE = @TIMER_TYPE, INTERNET_ON = @ON_INTERNET, " + System.Environment.NewLine +
 " QUOTA=@QUOTA,QUOTA_MESSAGE=@QUOTA_MESSAGE,QUOTA_SESSION=@QUOTA_SESSION,QUOTA_ON=@QUOTA_ON,TEMP_QUOTA=@TEMP_QUOTA, " + System.Environment.NewLine +
 " USER_NOTIFICATION=@USER_NOTIFICATION,TEMP_QUOTA_DATE=@TEMP_QUOTA_DATE,NOTIFY_TIME=@NOTIFY_TIME " + System.Environment.NewLine +
 " WHERE OBJECT_ID = @DESTINATION AND OBJECT_TYPE=0; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " FETCH NEXT FROM CURSORINTERNETTABLE INTO @TIMER_STARTTIME,@TIMER_PERIOD,@PREV_SCHEDULE_TYPE,@SCHEDULE_TYPE, @TIMER_TYPE, " + System.Environment.NewLine +
 " @ON_INTERNET,@QUOTA,@QUOTA_MESSAGE,@QUOTA_SESSION,@QUOTA_ON,@TEMP_QUOTA,@USER_NOTIFICATION,@TEMP_QUOTA_DATE,@NOTIFY_TIME " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " CLOSE CURSORINTERNETTABLE " + System.Environment.NewLine +
 " DEALLOCATE CURSORINTERNETTABLE " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SET @RET_VAL = 1; " + System.Environment.NewLine +
 " END TRY " + System.Environment.NewLine +
 " BEGIN CATCH " + System.Environment.NewLine +
 " SELECT  'INTERNET_TABLE',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + System.Environment.NewLine +
 " ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + System.Environment.NewLine +
 " ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + System.Environment.NewLine +
 " SET @RET_VAL = 0; " + System.Environment.NewLine +
 " END CATCH " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SELECT @ENABLE_GROUP_SETTINGS=ENABLE_GROUP_SETTINGS FROM GROUP_TABLE WHERE GROUP_ID=@SOURCE AND GROUP_TYPE=@GROUP_TYPE ; " + System.Environment.NewLine +
 " UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=@ENABLE_GROUP_SETTINGS WHERE GROUP_ID=@DESTINATION AND GROUP_TYPE=@GROUP_TYPE; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " /*SET WARNING MESSAGES*/ " + System.Environment.NewLine +
 " SELECT @URL_FILTER_MESSAGE=URL_FILTER_MESSAGE,@ENABLE_URL_MESSAGE=ENABLE_URL_MESSAGE,@REDIRECT_URL=REDIRECT_URL " + System.Environment.NewLine +
 " FROM  GROUP_SETTINGS_TABLE WHERE GROUP_ID=@SOURCE; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " UPDATE GROUP_SETTINGS_TABLE " + System.Environment.NewLine +
 " SET URL_FILTER_MESSAGE = @URL_FILTER_MESSAGE, ENABLE_URL_MESSAGE = @ENABLE_URL_MESSAGE, REDIRECT_URL = @REDIRECT_URL " + System.Environment.NewLine +
 " WHERE GROUP_ID = @DESTINATION; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " END " + System.Environment.NewLine +
  System.Environment.NewLine +
 " IF (@SETTING = 2) /* COPY URL FILTER */ " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " DELETE  FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = @DESTINATION; " + System.Environment.NewLine +
 " DELETE  FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = @DESTINATION; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " --INSERT INTO GROUP_WHITELIST_TABLE(GROUP_ID, URL_ID)VALUES(@DESTINATION, @URL_ID); " + System.Environment.NewLine +
 " BEGIN TRY " + System.Environment.NewLine +
 " DECLARE CURSOR2 CURSOR FOR SELECT URL_ID FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = @SOURCE; " + System.Environment.NewLine +
 " OPEN CURSOR2 " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR2 INTO @URL_ID " + System.Environment.NewLine +
 " WHILE(@@FETCH_STATUS=0) " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " INSERT INTO @T1 (_DESTINATION,_URL_ID) VALUES(@DESTINATION,@URL_ID); " + System.Environment.NewLine +
  System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR2 INTO @URL_ID " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " CLOSE CURSOR2 " + System.Environment.NewLine +
 " DEALLOCATE CURSOR2 " + System.Environment.NewLine +
  System.Environment.NewLine +
 " INSERT INTO GROUP_WHITELIST_TABLE(GROUP_ID,URL_ID) SELECT t._DESTINATION, t._URL_ID FROM @T1 t; " + System.Environment.NewLine +
 " DELETE FROM @T1; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SET @RET_VAL = 1; " + System.Environment.NewLine +
 " END TRY " + System.Environment.NewLine +
 " BEGIN CATCH " + System.Environment.NewLine +
 " SELECT  'GROUP_WHITELIST_TABLE',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + System.Environment.NewLine +
 " ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + System.Environment.NewLine +
 " ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + System.Environment.NewLine +
 " SET @RET_VAL = 0; " + System.Environment.NewLine +
 " END CATCH " + System.Environment.NewLine +
  System.Environment.NewLine +
  System.Environment.NewLine +
 " BEGIN TRY " + System.Environment.NewLine +
 " DECLARE CURSOR2 CURSOR FOR SELECT URL_ID FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = @SOURCE; " + System.Environment.NewLine +
 " OPEN CURSOR2 " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR2 INTO @URL_ID " + System.Environment.NewLine +
 " WHILE(@@FETCH_STATUS = 0) " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " INSERT INTO @T1 (_DESTINATION,_URL_ID) VALUES (@DESTINATION,@URL_ID); " + System.Environment.NewLine +
  System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR2 INTO @URL_ID " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " CLOSE CURSOR2 " + System.Environment.NewLine +
 " DEALLOCATE CURSOR2 " + System.Environment.NewLine +
  System.Environment.NewLine +
 " INSERT INTO GROUP_BLACKLIST_TABLE (GROUP_ID, URL_ID) SELECT t._DESTINATION,t._URL_ID FROM @T1 t; " + System.Environment.NewLine +
 " SET @RET_VAL = 1; " + System.Environment.NewLine +
 " END TRY " + System.Environment.NewLine +
 " BEGIN CATCH " + System.Environment.NewLine +
 " SELECT  'GROUP_BLACKLIST_TABLE',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + System.Environment.NewLine +
 " ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + System.Environment.NewLine +
 " ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + System.Environment.NewLine +
 " SET @RET_VAL = 0; " + System.Environment.NewLine +
 " END CATCH " + System.Environment.NewLine +
  System.Environment.NewLine +
  System.Environment.NewLine +
 " --INSERT INTO GROUP_BLACKLIST_TABLE(GROUP_ID, URL_ID)VALUES(@DESTINATION, @URL_ID); " + System.Environment.NewLine +
 " /* ENABLE BIT  URL*/ " + System.Environment.NewLine +
 " SELECT @ENABLE=ENABLE_URL_FILTER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @SOURCE ; " + System.Environment.NewLine +
 " UPDATE GROUP_SETTINGS_TABLE SET ENABLE_URL_FILTER = @ENABLE WHERE GROUP_ID = @DESTINATION; " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
  System.Environment.NewLine +
 " IF (@SETTING = 3) /* COPY APP BLOCKER */ " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " DELETE  FROM GROUP_EXE_TABLE WHERE GROUP_ID = @DESTINATION; " + System.Environment.NewLine +
 " DELETE FROM @T1; " + System.Environment.NewLine +
 " DELETE FROM @T2; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " DECLARE CURSOR2 CURSOR FOR SELECT EXE_ID FROM GROUP_EXE_TABLE WHERE GROUP_ID = @SOURCE; " + System.Environment.NewLine +
 " OPEN CURSOR2 " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR2 INTO @EXE_ID " + System.Environment.NewLine +
 " WHILE(@@FETCH_STATUS = 0) " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " INSERT INTO @T1 (_DESTINATION, _URL_ID) VALUES (@DESTINATION, @EXE_ID); " + System.Environment.NewLine +
 " --INSERT INTO GROUP_EXE_TABLE(GROUP_ID, EXE_ID)VALUES(@DESTINATION, @EXE_ID); " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR2 INTO @EXE_ID " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " CLOSE CURSOR2 " + System.Environment.NewLine +
 " DEALLOCATE CURSOR2 " + System.Environment.NewLine +
  System.Environment.NewLine +
 " INSERT INTO GROUP_EXE_TABLE(GROUP_ID, EXE_ID) SELECT t._DESTINATION,t._URL_ID FROM @T1 t; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " /* ENABLE BIT APP  */ " + System.Environment.NewLine +
 " SELECT @ENABLE= ENABLE_APP_BLOCKER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @SOURCE ; " + System.Environment.NewLine +
 " UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_BLOCKER = @ENABLE WHERE GROUP_ID = @DESTINATION; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " /* APP BLOCKER SCHEDULER */ " + System.Environment.NewLine +
 " DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @DESTINATION AND SCH_TYPE=2; " + System.Environment.NewLine +
 " BEGIN TRY " + System.Environment.NewLine +
 " DECLARE CURSOR3 CURSOR FOR " + System.Environment.NewLine +
 " SELECT DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME " + System.Environment.NewLine +
 " FROM GROUP_SCHEDULER_TABLE   WHERE GROUP_ID = @SOURCE AND SCH_TYPE=2; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " OPEN CURSOR3 " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR3 INTO  @DAILY_WEEKLY_MONTHLY, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME " + System.Environment.NewLine +
 " WHILE (@@FETCH_STATUS=0) " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
  System.Environment.NewLine +
 " INSERT INTO @T2(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS, " +
 " MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME,GROUP_TYPE) " + System.Environment.NewLine +
 " VALUES(@DAILY_WEEKLY_MONTHLY, @DESTINATION, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME,@GROUP_TYPE); " + System.Environment.NewLine +
  System.Environment.NewLine +
 " --INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS, " +
 " MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME,GROUP_TYPE) " + System.Environment.NewLine +
 " --VALUES(@DAILY_WEEKLY_MONTHLY, @DESTINATION, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME,@GROUP_TYPE); " + System.Environment.NewLine +
  System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR3 INTO  @DAILY_WEEKLY_MONTHLY, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " CLOSE CURSOR3 " + System.Environment.NewLine +
 " DEALLOCATE CURSOR3 " + System.Environment.NewLine +
  System.Environment.NewLine +
 " INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS, " +
 " MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, GROUP_TYPE) " + System.Environment.NewLine +
 " SELECT t.DAILY_WEEKLY_MONTHLY, t.GROUP_ID, t.WEEKDAYS, " +
 " t.MONTHS, t.SCH_TYPE, t.INTERNET_STATE, t.START_TIME, t.STOP_TIME, t.GROUP_TYPE FROM @T2 t; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SET @RET_VAL = 1; " + System.Environment.NewLine +
 " END TRY " + System.Environment.NewLine +
 " BEGIN CATCH " + System.Environment.NewLine +
 " SELECT  'GROUP_SCHEDULER_TABLE',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + System.Environment.NewLine +
 " ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + System.Environment.NewLine +
 " ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + System.Environment.NewLine +
 " SET @RET_VAL = 0; " + System.Environment.NewLine +
 " END CATCH " + System.Environment.NewLine +
  System.Environment.NewLine +
 " /* ENABLE BIT APP SCH */ " + System.Environment.NewLine +
 " SELECT @ENABLE=ENABLE_APP_SCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @SOURCE; " + System.Environment.NewLine +
 " UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_SCH = @ENABLE WHERE GROUP_ID = @DESTINATION; " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
  System.Environment.NewLine +
 " IF (@SETTING=4)   /* PORTS SETTINGS */ " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " DELETE FROM GROUP_PORT_TABLE WHERE GROUP_ID = @DESTINATION; " + System.Environment.NewLine +
 " DECLARE @T3 TABLE(GROUP_ID INT, PORT_NUMBER INT, FILTER_TYPE INT, PORT_TYPE NVARCHAR(50), PORT_END_RANGE INT); " + System.Environment.NewLine +
 " BEGIN TRY " + System.Environment.NewLine +
 " DECLARE CURSOR4 CURSOR FOR SELECT PORT_NUMBER, FILTER_TYPE, PORT_TYPE, PORT_END_RANGE  FROM GROUP_PORT_TABLE WHERE GROUP_ID = @SOURCE; " + System.Environment.NewLine +
 " OPEN CURSOR4 " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR4 INTO @PORT_NUMBER, @FILTER_TYPE, @PORT_TYPE, @PORT_END_RANGE " + System.Environment.NewLine +
 " WHILE (@@FETCH_STATUS =0) " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " INSERT INTO @T3 (GROUP_ID, PORT_NUMBER, FILTER_TYPE, PORT_TYPE, PORT_END_RANGE)VALUES(@DESTINATION, @PORT_NUMBER, @FILTER_TYPE, @PORT_TYPE, @PORT_END_RANGE); " + System.Environment.NewLine +
 " --INSERT INTO GROUP_PORT_TABLE(GROUP_ID, PORT_NUMBER, FILTER_TYPE, PORT_TYPE)VALUES(@DESTINATION, @PORT_NUMBER, @FILTER_TYPE, @PORT_TYPE); " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR4 INTO @PORT_NUMBER, @FILTER_TYPE, @PORT_TYPE, @PORT_END_RANGE " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " CLOSE CURSOR4 " + System.Environment.NewLine +
 " DEALLOCATE CURSOR4 " + System.Environment.NewLine +
  System.Environment.NewLine +
 " INSERT INTO GROUP_PORT_TABLE(GROUP_ID, PORT_NUMBER, FILTER_TYPE, PORT_TYPE, PORT_END_RANGE) " + System.Environment.NewLine +
 " SELECT  t.GROUP_ID, t.PORT_NUMBER, t.FILTER_TYPE, t.PORT_TYPE, t.PORT_END_RANGE FROM @T3 t; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SET @RET_VAL = 1; " + System.Environment.NewLine +
 " END TRY " + System.Environment.NewLine +
 " BEGIN CATCH " + System.Environment.NewLine +
 " SELECT  'GROUP_PORT_TABLE',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + System.Environment.NewLine +
 " ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + System.Environment.NewLine +
 " ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SET @RET_VAL = 0; " + System.Environment.NewLine +
 " END CATCH " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
  System.Environment.NewLine +
 " IF (@SETTING=6)   /*DOWNLOAD FILTER SETTINGS */ " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " DECLARE @T4 TABLE (CATEGORY_ID INT,GROUP_ID INT,FILTER_STATUS INT) ; " + System.Environment.NewLine +
 " BEGIN TRY " + System.Environment.NewLine +
 " DECLARE CURSOR5 CURSOR FOR SELECT CATEGORY_ID,FILTER_STATUS FROM GROUP_CATEGORY_TABLE WHERE GROUP_ID=@SOURCE; " + System.Environment.NewLine +
 " OPEN CURSOR5 " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR5  INTO @CATEGORY_ID,@FILTER_STATUS " + System.Environment.NewLine +
 " WHILE(@@FETCH_STATUS = 0) " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " SELECT @CATEGORY_COUNT=COUNT(CATEGORY_ID) FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID=@CATEGORY_ID AND GROUP_ID=@DESTINATION " + System.Environment.NewLine +
 " IF (@CATEGORY_COUNT=0) " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " --INSERT INTO GROUP_CATEGORY_TABLE (CATEGORY_ID,GROUP_ID,FILTER_STATUS) VALUES (@CATEGORY_ID,@DESTINATION,@FILTER_STATUS); " + System.Environment.NewLine +
 " INSERT INTO @T4 (CATEGORY_ID,GROUP_ID,FILTER_STATUS) VALUES (@CATEGORY_ID,@DESTINATION,@FILTER_STATUS); " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " ELSE " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " UPDATE GROUP_CATEGORY_TABLE  SET FILTER_STATUS=@FILTER_STATUS WHERE CATEGORY_ID=@CATEGORY_ID AND GROUP_ID=@DESTINATION; " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR5  INTO @CATEGORY_ID,@FILTER_STATUS " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " CLOSE CURSOR5 " + System.Environment.NewLine +
 " DEALLOCATE CURSOR5 " + System.Environment.NewLine +
  System.Environment.NewLine +
 " INSERT INTO GROUP_CATEGORY_TABLE (CATEGORY_ID,GROUP_ID,FILTER_STATUS) SELECT t.CATEGORY_ID,t.GROUP_ID,t.FILTER_STATUS FROM @T4 t; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SET @RET_VAL = 1; " + System.Environment.NewLine +
 " END TRY " + System.Environment.NewLine +
 " BEGIN CATCH " + System.Environment.NewLine +
 " SELECT  'GROUP_CATEGORY_TABLE',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + System.Environment.NewLine +
 " ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + System.Environment.NewLine +
 " ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SET @RET_VAL = 0; " + System.Environment.NewLine +
 " END CATCH " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
  System.Environment.NewLine +
 " IF (@SETTING=7)   /*SET BYEPASS APPLICATION SETTINGS*/ " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " DELETE FROM BROWSERLIST_DET_TABLE_BC  WHERE (GROUP_ID = @DESTINATION); " + System.Environment.NewLine +
 " BEGIN TRY " + System.Environment.NewLine +
 " DECLARE CURSOR6 CURSOR FOR SELECT BLT.BID, BLDT.SHOW FROM BROWSERLIST_TABLE_BC BLT " + System.Environment.NewLine +
 " INNER JOIN BROWSERLIST_DET_TABLE_BC BLDT ON BLDT.BID=BLT.BID " + System.Environment.NewLine +
 " WHERE BLDT.GROUP_ID=@SOURCE " + System.Environment.NewLine +
 " OPEN CURSOR6 " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR6 INTO @BID ,@SHOW " + System.Environment.NewLine +
 " WHILE (@@FETCH_STATUS =0) " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " INSERT INTO BROWSERLIST_DET_TABLE_BC (BID, GROUP_ID, SHOW ) VALUES (@BID, @DESTINATION, @SHOW); " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR6 INTO @BID ,@SHOW " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " CLOSE CURSOR6 " + System.Environment.NewLine +
 " DEALLOCATE CURSOR6 " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SET @RET_VAL = 1; " + System.Environment.NewLine +
 " END TRY " + System.Environment.NewLine +
 " BEGIN CATCH " + System.Environment.NewLine +
 " SELECT  'BROWSERLIST_DET_TABLE_BC',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + System.Environment.NewLine +
 " ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + System.Environment.NewLine +
 " ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SET @RET_VAL = 0; " + System.Environment.NewLine +
 " END CATCH " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
  System.Environment.NewLine +
 " IF (@SETTING=8)   /*SET CATEGORY FILTER SETTINGS*/ " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " DELETE FROM GROUP_URL_CATEGORY_TABLE_BC WHERE (GROUP_ID = @DESTINATION); " + System.Environment.NewLine +
 " DELETE FROM @T1; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " --SELECT  CATEGORY_ENABLE AS [ENABLE_CATEGORY_FILTER],CATEGORY_FILTER_MESSAGE AS [CATEGORY_FILTER_MESSAGE],CF_MESSAGE_TYPE AS [CF_MESSAGE_TYPE],CF_REDIRECT_URL AS [CF_REDIRECT_URL] FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @SOURCE; " + System.Environment.NewLine +
 " BEGIN TRY " + System.Environment.NewLine +
 " DECLARE CURSOR7 CURSOR FOR SELECT  CATEGORY_ENABLE ,CATEGORY_FILTER_MESSAGE ,CF_MESSAGE_TYPE,CF_REDIRECT_URL FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @SOURCE; " + System.Environment.NewLine +
 " OPEN CURSOR7 " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR7 INTO @ENABLE_CATEGORY_FILTER,  @CATEGORY_FILTER_MESSAGE,@CF_MESSAGE_TYPE,@CF_REDIRECT_URL " + System.Environment.NewLine +
 " WHILE(@@FETCH_STATUS = 0) " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " UPDATE GROUP_SETTINGS_TABLE SET  CATEGORY_ENABLE=@ENABLE_CATEGORY_FILTER, CATEGORY_FILTER_MESSAGE = @CATEGORY_FILTER_MESSAGE, " + System.Environment.NewLine +
 " CF_MESSAGE_TYPE = @CF_MESSAGE_TYPE, CF_REDIRECT_URL = @CF_REDIRECT_URL WHERE GROUP_ID=@DESTINATION; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR7 INTO @ENABLE_CATEGORY_FILTER,  @CATEGORY_FILTER_MESSAGE,@CF_MESSAGE_TYPE,@CF_REDIRECT_URL " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " CLOSE CURSOR7 " + System.Environment.NewLine +
 " DEALLOCATE CURSOR7 " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SET @RET_VAL = 1; " + System.Environment.NewLine +
 " END TRY " + System.Environment.NewLine +
 " BEGIN CATCH " + System.Environment.NewLine +
 " SELECT  'GROUP_SETTINGS_TABLE',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + System.Environment.NewLine +
 " ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + System.Environment.NewLine +
 " ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SET @RET_VAL = 0; " + System.Environment.NewLine +
 " END CATCH " + System.Environment.NewLine +
  System.Environment.NewLine +
  System.Environment.NewLine +
 " BEGIN TRY " + System.Environment.NewLine +
 " DECLARE CURSOR8 CURSOR FOR SELECT CATEGORY_ID FROM GROUP_URL_CATEGORY_TABLE_BC WHERE GROUP_ID=@SOURCE; " + System.Environment.NewLine +
 " OPEN CURSOR8 " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR8 INTO @GROUP_CATEGORY_ID " + System.Environment.NewLine +
 " WHILE(@@FETCH_STATUS = 0) " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " INSERT INTO @T1 (_DESTINATION,_URL_ID) VALUES (@GROUP_CATEGORY_ID,@DESTINATION); " + System.Environment.NewLine +
 " --INSERT INTO GROUP_URL_CATEGORY_TABLE_BC (CATEGORY_ID,GROUP_ID) VALUES (@GROUP_CATEGORY_ID,@DESTINATION); " + System.Environment.NewLine +
 " FETCH NEXT FROM CURSOR8 INTO @GROUP_CATEGORY_ID " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " CLOSE CURSOR8 " + System.Environment.NewLine +
 " DEALLOCATE CURSOR8 " + System.Environment.NewLine +
  System.Environment.NewLine +
 " INSERT INTO GROUP_URL_CATEGORY_TABLE_BC (CATEGORY_ID,GROUP_ID) SELECT t._DESTINATION,t._URL_ID FROM @T1 t; " + System.Environment.NewLine +
 " SET @RET_VAL = 1; " + System.Environment.NewLine +
 " END TRY " + System.Environment.NewLine +
 " BEGIN CATCH " + System.Environment.NewLine +
 " SELECT  'GROUP_URL_CATEGORY_TABLE_BC',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + System.Environment.NewLine +
 " ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + System.Environment.NewLine +
 " ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SET @RET_VAL = 0; " + System.Environment.NewLine +
 " END CATCH " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
  System.Environment.NewLine +
 " IF (@SETTING=9)               	/*SET HTTPS FILTER SETTINGS*/ " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " SELECT  @HTTPS_MODE=HTTPS_FILTER_MODE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @SOURCE ; " + System.Environment.NewLine +
 " UPDATE GROUP_SETTINGS_TABLE SET  HTTPS_FILTER_MODE=@HTTPS_MODE WHERE GROUP_ID=@DESTINATION; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SET @RET_VAL = 1; " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
  System.Environment.NewLine +
 " IF (@SETTING=10) " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " /*SET SAFE SEARCH SETTINGS*/ " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SELECT @SAFE_SEARCH= SAFE_SEARCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @SOURCE; " + System.Environment.NewLine +
 " UPDATE GROUP_SETTINGS_TABLE SET  SAFE_SEARCH=@SAFE_SEARCH WHERE GROUP_ID=@DESTINATION; " + System.Environment.NewLine +
 " SET @RET_VAL = 1; " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
 " END " + System.Environment.NewLine +
  System.Environment.NewLine +
 " SELECT @RET_VAL AS [RET_VAL]; " + System.Environment.NewLine +
  System.Environment.NewLine +
 " END ";

            // The returned text starts with ALTER PROCEDURE, so SQL Server accepts it only when
            // [dbo].[COPY_SET_SETTING_BC] already exists. Callers executing it must send the whole
            // string as one batch. Segments joined without Environment.NewLine stay on the same
            // SQL line, so a "--" comment also disables the text concatenated after it. Callers
            // reading the procedure's output should expect that a caught error adds an extra
            // result set before the final RET_VAL row.
            return Text;
        }

    }
}
