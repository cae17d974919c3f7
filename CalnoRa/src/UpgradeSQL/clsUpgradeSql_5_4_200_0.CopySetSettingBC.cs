/*
 * Builds the T-SQL text that redefines the stored procedure COPY_SET_SETTING_BC, which copies one
 * kind of group setting from a source group to a destination group. The single method only joins
 * the script fragments and returns them; it does not run anything against a database. Inside the
 * script, @SETTING picks the branch: 1 internet schedules and quotas, 2 URL white and black lists,
 * 3 application list and its schedule, 4 ports, 6 download categories, 7 browser list, 8 category
 * filter, 9 HTTPS mode, 10 safe search. Every path ends with a one-row result set holding RET_VAL.
 */
using System;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_4_200_0
    {
        #region ALTER_PROCEDURE

        public string ALTER_COPY_SET_SETTING_BC()
        {
            // Each fragment ends with Environment.NewLine because the script contains -- line
            // comments. Joined without line breaks, a -- comment would swallow all the SQL after
            // it. Most branches delete the destination's rows first, collect the source's rows in
            // table variables, and then insert them in one statement. Setting 6 deletes nothing:
            // it updates FILTER_STATUS for categories the destination already has and inserts only
            // the missing ones. Setting 8 stores the category id in _DESTINATION and the group id
            // in _URL_ID, and its final insert reads them back in that order. In setting 1, each
            // newly inserted schedule row's id is taken as MAX(GROUP_SCHEDULER_ID).
            string _AlterQuery =
          " ALTER PROCEDURE [dbo].[COPY_SET_SETTING_BC] " + Environment.NewLine +
          " @SETTING INTEGER, " + Environment.NewLine +
          " @SOURCE INTEGER, " + Environment.NewLine +
          " @DESTINATION INTEGER, " + Environment.NewLine +
          " @GROUP_TYPE INTEGER " + Environment.NewLine +
          " AS " + Environment.NewLine +
          " DECLARE @RET_VAL INTEGER; " + Environment.NewLine +
          " DECLARE @EXE_ID INTEGER; " + Environment.NewLine +
          " DECLARE @URL_ID INTEGER; " + Environment.NewLine +
          " DECLARE @DAILY_WEEKLY_MONTHLY SMALLINT; " + Environment.NewLine +
          " DECLARE @DAILY_WEEKLY SMALLINT; " + Environment.NewLine +
          " DECLARE @WEEKDAYS SMALLINT; " + Environment.NewLine +
          " DECLARE @MONTHS SMALLINT; " + Environment.NewLine +
          " DECLARE @SCH_TYPE SMALLINT; " + Environment.NewLine +
          " DECLARE @SCHEDULER_TYPE SMALLINT; " + Environment.NewLine +
          " DECLARE @INTERNET_STATE SMALLINT; " + Environment.NewLine +
          " DECLARE @START_TIME TIME; " + Environment.NewLine +
          " DECLARE @STOP_TIME TIME; " + Environment.NewLine +
          " DECLARE @SCH_TIME TIME; " + Environment.NewLine +
          " DECLARE @PORT_NUMBER INTEGER; " + Environment.NewLine +
          " DECLARE @FILTER_TYPE INTEGER; " + Environment.NewLine +
          " DECLARE @PORT_TYPE VARCHAR(30); " + Environment.NewLine +
          " DECLARE @PORT_END_RANGE INTEGER; " + Environment.NewLine +
          " DECLARE @PORT_RANGE NVARCHAR(50); " + Environment.NewLine +
          " DECLARE @APPBLOCKER_MESSAGE VARCHAR(255); " + Environment.NewLine +
          " DECLARE @BLOCKED_URL_MESSAGE VARCHAR(255); " + Environment.NewLine +
          " DECLARE @AVOID_IMAGE_FILTER SMALLINT; " + Environment.NewLine +
          " DECLARE @DISABLE_STYLE_FILTER SMALLINT; " + Environment.NewLine +
          " DECLARE @BLOCK_DOWNLOADS SMALLINT; " + Environment.NewLine +
          " DECLARE @BLOCK_AUDIO_DOWNLOADS SMALLINT; " + Environment.NewLine +
          " DECLARE @BLOCK_VIDEO_DOWNLOADS SMALLINT; " + Environment.NewLine +
          " DECLARE @ALWAYS_BLOCK_PORT SMALLINT; " + Environment.NewLine +
          " DECLARE @DISABLE_APP_MESSAGE SMALLINT; " + Environment.NewLine +
          " DECLARE @DISABLE_URL_MESSAGE SMALLINT; " + Environment.NewLine +
          " DECLARE @EXE_NAME VARCHAR(100); " + Environment.NewLine +
          " DECLARE @EXE_DESC VARCHAR(150); " + Environment.NewLine +
          " DECLARE @TIMER_STARTTIME DATETIME; " + Environment.NewLine +
          " DECLARE @TIMER_PERIOD DATETIME; " + Environment.NewLine +
          " DECLARE @ENABLE_GROUP_SETTINGS SMALLINT; " + Environment.NewLine +
          " DECLARE @PREV_SCHEDULE_TYPE INTEGER; " + Environment.NewLine +
          " DECLARE @SCHEDULE_TYPE INTEGER; " + Environment.NewLine +
          " DECLARE @TIMER_TYPE INTEGER; " + Environment.NewLine +
          " DECLARE @ON_INTERNET SMALLINT; " + Environment.NewLine +
          " DECLARE @RUN_STARTUP SMALLINT; " + Environment.NewLine +
          " DECLARE @SHOW_SYSTEM_TRAY SMALLINT; " + Environment.NewLine +
          " DECLARE @SET_INTERNET_ON SMALLINT; " + Environment.NewLine +
          " DECLARE @PROTECT_CLIENT SMALLINT; " + Environment.NewLine +
          " DECLARE @CLIENT_PASSWORD VARCHAR(20); " + Environment.NewLine +
          " DECLARE @ENABLE_APP_BLOCKER SMALLINT; " + Environment.NewLine +
          " DECLARE @DEVICE_LOCK INTEGER; " + Environment.NewLine +
          " DECLARE @ENABLE SMALLINT; " + Environment.NewLine +
          " DECLARE @TEMP_GROUP_ID INTEGER; " + Environment.NewLine +
          " DECLARE @GROUP_SHT_MESSAGE VARCHAR(255); " + Environment.NewLine +
          " DECLARE @GROUP_SHT_TIME INTEGER; " + Environment.NewLine +
          " DECLARE @GROUP_DISPLAY_URL VARCHAR(200); " + Environment.NewLine +
          " DECLARE @CUSTOM_SCHEDULE SMALLINT; " + Environment.NewLine +
          " DECLARE @GROUP_SCHEDULER_ID INTEGER; " + Environment.NewLine +
          " DECLARE @GROUP_SCHEDULER_ID2 INTEGER; " + Environment.NewLine +
          " DECLARE @URL_FILTER_MESSAGE VARCHAR(255); " + Environment.NewLine +
          " DECLARE @ENABLE_URL_MESSAGE SMALLINT; " + Environment.NewLine +
          " DECLARE @REDIRECT_URL VARCHAR(255); " + Environment.NewLine +
          " DECLARE @EXECOUNT INTEGER; " + Environment.NewLine +
          " DECLARE @BYEPASS_EXE_NAME VARCHAR(100); " + Environment.NewLine +
          " DECLARE @BYEPASS_EXE_DESC VARCHAR(150); " + Environment.NewLine +
          " DECLARE @CATEGORY_COUNT INTEGER; " + Environment.NewLine +
          " DECLARE @CATEGORY_ID INTEGER; " + Environment.NewLine +
          " DECLARE @FILTER_STATUS SMALLINT; " + Environment.NewLine +
          " DECLARE @QUOTA INTEGER; " + Environment.NewLine +
          " DECLARE @QUOTA_MESSAGE VARCHAR(100); " + Environment.NewLine +
          " DECLARE @QUOTA_SESSION INTEGER; " + Environment.NewLine +
          " DECLARE @QUOTA_ON SMALLINT; " + Environment.NewLine +
          " DECLARE @TEMP_QUOTA INTEGER; " + Environment.NewLine +
          " DECLARE @USER_NOTIFICATION SMALLINT; " + Environment.NewLine +
          " DECLARE @TEMP_QUOTA_DATE DATE; " + Environment.NewLine +
          " DECLARE @NOTIFY_TIME INTEGER; " + Environment.NewLine +
          " DECLARE @GROUP_CATEGORY_ID INTEGER; " + Environment.NewLine +
          " DECLARE @ENABLE_CATEGORY_FILTER SMALLINT; " + Environment.NewLine +
          " DECLARE @CATEGORY_FILTER_MESSAGE VARCHAR(255); " + Environment.NewLine +
          " DECLARE @CF_MESSAGE_TYPE SMALLINT; " + Environment.NewLine +
          " DECLARE @CF_REDIRECT_URL VARCHAR(255); " + Environment.NewLine +
          " DECLARE @BLOCKED_CATEGORY_ID SMALLINT; " + Environment.NewLine +
          " DECLARE @HTTPS_MODE SMALLINT; " + Environment.NewLine +
          " DECLARE @SAFE_SEARCH SMALLINT; " + Environment.NewLine +
          " DECLARE @BID BIGINT; " + Environment.NewLine +
          " DECLARE @SHOW SMALLINT; " + Environment.NewLine +
          " DECLARE @T1 TABLE (_DESTINATION INT, _URL_ID INT); " + Environment.NewLine +
          " DECLARE @_DESTINATION INT =0; " + Environment.NewLine +
          " DECLARE @_URL_ID INT =0; " + Environment.NewLine +
          " DECLARE @T2 TABLE " + Environment.NewLine +
          " (DAILY_WEEKLY_MONTHLY BIGINT,GROUP_ID BIGINT,WEEKDAYS BIGINT,MONTHS INT, SCH_TYPE INT, " + Environment.NewLine +
          " INTERNET_STATE INT, START_TIME TIME, STOP_TIME TIME, CUSTOM_SCHEDULE INT,GROUP_TYPE INT, SOURCE_GROUP_SCH_ID INT); " + Environment.NewLine +
          " BEGIN " + Environment.NewLine +
          " SET  @RET_VAL = 0; " + Environment.NewLine +
          " SELECT @TEMP_GROUP_ID=GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID =@SOURCE AND GROUP_TYPE=@GROUP_TYPE; " + Environment.NewLine +
          " IF (@TEMP_GROUP_ID IS NOT NULL) " + Environment.NewLine +
          " 	BEGIN " + Environment.NewLine +
          " 		/*  COPYING SETTINGS OF A GROUP TO DESTINATION GROUP  FIRST DELETE THE EXISTING SETTINGS OF DESTINATION GROUP*/ " + Environment.NewLine +
          " 		IF (@SETTING = 1) /* COPY INTERNET SETTINGS */ " + Environment.NewLine +
          " 		BEGIN " + Environment.NewLine +
          " 		/* FIRST delete SCHEDULER  of destination group*/ " + Environment.NewLine +
          " 		DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @DESTINATION AND SCH_TYPE=1; " + Environment.NewLine +
          " 		DELETE FROM @T1; " + Environment.NewLine +
          " 		BEGIN TRY " + Environment.NewLine +
          " 		/**** " + Environment.NewLine +
          " 		* Insert into temp table @T2 " + Environment.NewLine +
          " 		* After inserting into T2, insert into GROUP_SCHEDULER_TABLE, and if custom details exists then add into custom list.*/ " + Environment.NewLine +
          " 			DECLARE CURSOR1 CURSOR  " + Environment.NewLine +
          " 			 FOR SELECT GROUP_SCHEDULER_ID, DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE " + Environment.NewLine +
          " 				FROM GROUP_SCHEDULER_TABLE  WHERE GROUP_ID = @SOURCE AND SCH_TYPE=1 " + Environment.NewLine +
          " 				OPEN CURSOR1 " + Environment.NewLine +
          " 				FETCH NEXT FROM CURSOR1 INTO @GROUP_SCHEDULER_ID, @DAILY_WEEKLY_MONTHLY, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME, @CUSTOM_SCHEDULE " + Environment.NewLine +
          " 				WHILE (@@FETCH_STATUS=0) /*Insert into t2 temp table.*/ " + Environment.NewLine +
          " 				BEGIN " + Environment.NewLine +
          " 				INSERT INTO @T2 (DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS,  MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE,GROUP_TYPE,SOURCE_GROUP_SCH_ID) " + Environment.NewLine +
          " 				VALUES(@DAILY_WEEKLY_MONTHLY, @DESTINATION, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME, @CUSTOM_SCHEDULE,@GROUP_TYPE,@GROUP_SCHEDULER_ID); " + Environment.NewLine +
          " 				FETCH NEXT FROM CURSOR1 INTO " + Environment.NewLine +
          " 				@GROUP_SCHEDULER_ID, @DAILY_WEEKLY_MONTHLY, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME, @CUSTOM_SCHEDULE " + Environment.NewLine +
          " 				END " + Environment.NewLine +
          " 			CLOSE CURSOR1 " + Environment.NewLine +
          " 			DEALLOCATE CURSOR1 " + Environment.NewLine +
          " 		DECLARE @DEST_ID INT =0; " + Environment.NewLine +
          " 		DECLARE @SOURCE_GROUP_SCH_ID INT =0; " + Environment.NewLine +
          " 		DECLARE @DEST_GROUP_SCH_ID INT =0; " + Environment.NewLine +
          " 			DECLARE CURSORGROUPSCH_TABLE CURSOR  " + Environment.NewLine +
          " 			 FOR SELECT t.DAILY_WEEKLY_MONTHLY, t.GROUP_ID, t.WEEKDAYS,  t.MONTHS, t.SCH_TYPE, t.INTERNET_STATE, t.START_TIME, t.STOP_TIME, t.CUSTOM_SCHEDULE,t.GROUP_TYPE,t.SOURCE_GROUP_SCH_ID " + Environment.NewLine +
          " 				FROM @T2 t " + Environment.NewLine +
          " 			OPEN CURSORGROUPSCH_TABLE " + Environment.NewLine +
          " 			FETCH NEXT FROM CURSORGROUPSCH_TABLE " + Environment.NewLine +
          " 			INTO  @DAILY_WEEKLY_MONTHLY, @DEST_ID, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME, @CUSTOM_SCHEDULE,@GROUP_TYPE,@SOURCE_GROUP_SCH_ID " + Environment.NewLine +
          " 			WHILE (@@FETCH_STATUS=0) " + Environment.NewLine +
          " 				BEGIN " + Environment.NewLine +
          " 					DELETE FROM @T1; " + Environment.NewLine +
          " 					--Insert into Group_Sch_Table " + Environment.NewLine +
          " 					INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS,  MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE,GROUP_TYPE) " + Environment.NewLine +
          " 					VALUES(@DAILY_WEEKLY_MONTHLY, @DEST_ID, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME, @CUSTOM_SCHEDULE,@GROUP_TYPE); " + Environment.NewLine +
          " 					IF (@CUSTOM_SCHEDULE = 1 OR @CUSTOM_SCHEDULE = 2 )   --  Insert into COPY CUSTOM ALLOWED LIST SETTINGS " + Environment.NewLine +
          " 						BEGIN " + Environment.NewLine +
          " 							SET @DEST_GROUP_SCH_ID= (SELECT MAX(GROUP_SCHEDULER_ID) FROM GROUP_SCHEDULER_TABLE) ; " + Environment.NewLine +
          " 							DECLARE CURSOR2 CURSOR  " + Environment.NewLine +
          " 							FOR SELECT URL_ID FROM CUSTOM_ALLOWEDLIST_TABLE WHERE GROUP_SCHEDULER_ID = @SOURCE_GROUP_SCH_ID; " + Environment.NewLine +
          " 							OPEN CURSOR2 " + Environment.NewLine +
          " 							FETCH NEXT FROM CURSOR2 INTO @URL_ID " + Environment.NewLine +
          " 							WHILE(@@FETCH_STATUS = 0) " + Environment.NewLine +
          " 								BEGIN " + Environment.NewLine +
          " 									INSERT INTO @T1 (_DESTINATION,_URL_ID) VALUES (@DEST_GROUP_SCH_ID, @URL_ID); " + Environment.NewLine +
          " 									FETCH NEXT FROM CURSOR2 INTO @URL_ID; " + Environment.NewLine +
          " 								END " + Environment.NewLine +
          " 							SET @URL_ID = NULL; " + Environment.NewLine +
          " 							CLOSE CURSOR2 " + Environment.NewLine +
          " 							DEALLOCATE CURSOR2 " + Environment.NewLine +
          " 							INSERT INTO CUSTOM_ALLOWEDLIST_TABLE (GROUP_SCHEDULER_ID,URL_ID) SELECT t._DESTINATION,t._URL_ID FROM @T1 t; " + Environment.NewLine +
          " 						END " + Environment.NewLine +
          " 					ELSE IF(@CUSTOM_SCHEDULE = 3)   -- Insert into CUSTOM_CATEGORY_BLKLIST_TABLE " + Environment.NewLine +
          " 						BEGIN " + Environment.NewLine +
          " 							SELECT @DEST_GROUP_SCH_ID=MAX(GROUP_SCHEDULER_ID) FROM GROUP_SCHEDULER_TABLE ; " + Environment.NewLine +
          " 							DECLARE CURSOR2 CURSOR FOR SELECT CATEGORY_ID FROM CUSTOM_CATEGORY_BLKLIST_TABLE WHERE GROUP_SCHEDULER_ID = @SOURCE_GROUP_SCH_ID; " + Environment.NewLine +
          " 							OPEN CURSOR2 " + Environment.NewLine +
          " 							FETCH NEXT FROM CURSOR2 INTO  @BLOCKED_CATEGORY_ID " + Environment.NewLine +
          " 							WHILE(@@FETCH_STATUS = 0) " + Environment.NewLine +
          " 								BEGIN " + Environment.NewLine +
          " 									INSERT INTO @T1 (_DESTINATION,_URL_ID) VALUES ( @DEST_GROUP_SCH_ID, @BLOCKED_CATEGORY_ID); " + Environment.NewLine +
          " 									FETCH NEXT FROM CURSOR2 INTO  @BLOCKED_CATEGORY_ID " + Environment.NewLine +
          " 								END " + Environment.NewLine +
          " 							SET @BLOCKED_CATEGORY_ID = NULL; " + Environment.NewLine +
          " 							CLOSE CURSOR2 " + Environment.NewLine +
          " 							DEALLOCATE CURSOR2 " + Environment.NewLine +
          " 							INSERT INTO CUSTOM_CATEGORY_BLKLIST_TABLE(GROUP_SCHEDULER_ID, CATEGORY_ID) SELECT t._DESTINATION,t._URL_ID FROM @T1 t; " + Environment.NewLine +
          " 						END " + Environment.NewLine +
          " 					FETCH NEXT FROM CURSORGROUPSCH_TABLE " + Environment.NewLine +
          " 					INTO  @DAILY_WEEKLY_MONTHLY, @DEST_ID, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME, @CUSTOM_SCHEDULE,@GROUP_TYPE,@SOURCE_GROUP_SCH_ID " + Environment.NewLine +
          " 				END " + Environment.NewLine +
          " 			CLOSE CURSORGROUPSCH_TABLE " + Environment.NewLine +
          " 			DEALLOCATE CURSORGROUPSCH_TABLE " + Environment.NewLine +
          " 		SET @RET_VAL = 1; " + Environment.NewLine +
          " 		END TRY " + Environment.NewLine +
          " 			BEGIN CATCH " + Environment.NewLine +
          " 				SELECT 'GROUP_SCHEDULER_TABLE', ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity " + Environment.NewLine +
          " 					,ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure " + Environment.NewLine +
          " 					,ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + Environment.NewLine +
          " 				SET @RET_VAL = 0; " + Environment.NewLine +
          " 			END CATCH " + Environment.NewLine +
          " 		/* SECOND INTERNET SETTINGS, Update second internet settings of destination group with source group. */ " + Environment.NewLine +
          " 			BEGIN TRY " + Environment.NewLine +
          " 				DECLARE CURSORINTERNETTABLE CURSOR  " + Environment.NewLine +
          " 				FOR SELECT	TIMER_STARTTIME, TIMER_PERIOD, PREV_SCHEDULE_TYPE, SCHEDULE_TYPE, TIMER_TYPE, INTERNET_ON AS [ON_INTERNET], " + Environment.NewLine +
          " 					QUOTA,QUOTA_MESSAGE,QUOTA_SESSION,QUOTA_ON,TEMP_QUOTA,USER_NOTIFICATION,TEMP_QUOTA_DATE,NOTIFY_TIME " + Environment.NewLine +
          " 				FROM INTERNET_TABLE WHERE OBJECT_ID = @SOURCE AND OBJECT_TYPE=0 " + Environment.NewLine +
          " 				OPEN CURSORINTERNETTABLE " + Environment.NewLine +
          " 				FETCH NEXT FROM CURSORINTERNETTABLE   " + Environment.NewLine +
          " 				INTO @TIMER_STARTTIME,@TIMER_PERIOD,@PREV_SCHEDULE_TYPE,@SCHEDULE_TYPE, @TIMER_TYPE,@ON_INTERNET,@QUOTA,@QUOTA_MESSAGE, " + Environment.NewLine +
          " 					@QUOTA_SESSION,@QUOTA_ON,@TEMP_QUOTA,@USER_NOTIFICATION,@TEMP_QUOTA_DATE,@NOTIFY_TIME " + Environment.NewLine +
          " 				WHILE (@@FETCH_STATUS =0) " + Environment.NewLine +
          " 					BEGIN " + Environment.NewLine +
          " 						UPDATE INTERNET_TABLE SET TIMER_STARTTIME = @TIMER_STARTTIME, TIMER_PERIOD = @TIMER_PERIOD, " + Environment.NewLine +
          " 								PREV_SCHEDULE_TYPE = @PREV_SCHEDULE_TYPE, SCHEDULE_TYPE = @SCHEDULE_TYPE, TIMER_TYPE = @TIMER_TYPE, INTERNET_ON = @ON_INTERNET, " + Environment.NewLine +
          " 								QUOTA=@QUOTA,QUOTA_MESSAGE=@QUOTA_MESSAGE,QUOTA_SESSION=@QUOTA_SESSION,QUOTA_ON=@QUOTA_ON,TEMP_QUOTA=@TEMP_QUOTA, " + Environment.NewLine +
          " 								USER_NOTIFICATION=@USER_NOTIFICATION,TEMP_QUOTA_DATE=@TEMP_QUOTA_DATE,NOTIFY_TIME=@NOTIFY_TIME " + Environment.NewLine +
          " 						WHERE OBJECT_ID = @DESTINATION AND OBJECT_TYPE=0; " + Environment.NewLine +
          " 						FETCH NEXT FROM CURSORINTERNETTABLE INTO @TIMER_STARTTIME,@TIMER_PERIOD,@PREV_SCHEDULE_TYPE,@SCHEDULE_TYPE, @TIMER_TYPE, " + Environment.NewLine +
          " 								@ON_INTERNET,@QUOTA,@QUOTA_MESSAGE,@QUOTA_SESSION,@QUOTA_ON,@TEMP_QUOTA,@USER_NOTIFICATION,@TEMP_QUOTA_DATE,@NOTIFY_TIME " + Environment.NewLine +
          " 					END " + Environment.NewLine +
          " 				CLOSE CURSORINTERNETTABLE " + Environment.NewLine +
          " 				DEALLOCATE CURSORINTERNETTABLE " + Environment.NewLine +
          " 				SET @RET_VAL = 1; " + Environment.NewLine +
          " 			END TRY " + Environment.NewLine +
          " 			BEGIN CATCH " + Environment.NewLine +
          " 				SELECT  'INTERNET_TABLE',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + Environment.NewLine +
          " 					ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + Environment.NewLine +
          " 					ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + Environment.NewLine +
          " 				SET @RET_VAL = 0; " + Environment.NewLine +
          " 			END CATCH " + Environment.NewLine +
          " 			SELECT @ENABLE_GROUP_SETTINGS=ENABLE_GROUP_SETTINGS FROM GROUP_TABLE WHERE GROUP_ID=@SOURCE AND GROUP_TYPE=@GROUP_TYPE ; " + Environment.NewLine +
          " 			UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=@ENABLE_GROUP_SETTINGS WHERE GROUP_ID=@DESTINATION AND GROUP_TYPE=@GROUP_TYPE; " + Environment.NewLine +
          " 			/*SET WARNING MESSAGES*/ " + Environment.NewLine +
          " 			SELECT @URL_FILTER_MESSAGE=URL_FILTER_MESSAGE,@ENABLE_URL_MESSAGE=ENABLE_URL_MESSAGE,@REDIRECT_URL=REDIRECT_URL " + Environment.NewLine +
          " 			FROM  GROUP_SETTINGS_TABLE WHERE GROUP_ID=@SOURCE; " + Environment.NewLine +
          " 			UPDATE GROUP_SETTINGS_TABLE " + Environment.NewLine +
          " 			SET URL_FILTER_MESSAGE = @URL_FILTER_MESSAGE, ENABLE_URL_MESSAGE = @ENABLE_URL_MESSAGE, REDIRECT_URL = @REDIRECT_URL " + Environment.NewLine +
          " 			WHERE GROUP_ID = @DESTINATION; " + Environment.NewLine +
          " 		END " + Environment.NewLine +
          " 	IF (@SETTING = 2) /* COPY URL FILTER */ " + Environment.NewLine +
          " 		BEGIN " + Environment.NewLine +
          " 			DELETE  FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = @DESTINATION; " + Environment.NewLine +
          " 			DELETE  FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = @DESTINATION; " + Environment.NewLine +
          " 			--INSERT INTO GROUP_WHITELIST_TABLE(GROUP_ID, URL_ID)VALUES(@DESTINATION, @URL_ID); " + Environment.NewLine +
          " 			BEGIN TRY " + Environment.NewLine +
          " 				DECLARE CURSOR2 CURSOR FOR SELECT URL_ID FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = @SOURCE; " + Environment.NewLine +
          " 				OPEN CURSOR2 " + Environment.NewLine +
          " 				FETCH NEXT FROM CURSOR2 INTO @URL_ID " + Environment.NewLine +
          " 				WHILE(@@FETCH_STATUS=0) " + Environment.NewLine +
          " 					BEGIN " + Environment.NewLine +
          " 						INSERT INTO @T1 (_DESTINATION,_URL_ID) VALUES(@DESTINATION,@URL_ID); " + Environment.NewLine +
          " 						FETCH NEXT FROM CURSOR2 INTO @URL_ID " + Environment.NewLine +
          " 					END " + Environment.NewLine +
          " 				CLOSE CURSOR2 " + Environment.NewLine +
          " 				DEALLOCATE CURSOR2 " + Environment.NewLine +
          " 				INSERT INTO GROUP_WHITELIST_TABLE(GROUP_ID,URL_ID) SELECT t._DESTINATION, t._URL_ID FROM @T1 t; " + Environment.NewLine +
          " 				DELETE FROM @T1; " + Environment.NewLine +
          " 				SET @RET_VAL = 1; " + Environment.NewLine +
          " 			END TRY " + Environment.NewLine +
          " 			BEGIN CATCH " + Environment.NewLine +
          " 				SELECT  'GROUP_WHITELIST_TABLE',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + Environment.NewLine +
          " 					ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + Environment.NewLine +
          " 					ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + Environment.NewLine +
          " 				SET @RET_VAL = 0; " + Environment.NewLine +
          " 			END CATCH " + Environment.NewLine +
          " 			BEGIN TRY " + Environment.NewLine +
          " 				DECLARE CURSOR2 CURSOR FOR SELECT URL_ID FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = @SOURCE; " + Environment.NewLine +
          " 				OPEN CURSOR2 " + Environment.NewLine +
          " 				FETCH NEXT FROM CURSOR2 INTO @URL_ID " + Environment.NewLine +
          " 				WHILE(@@FETCH_STATUS = 0) " + Environment.NewLine +
          " 					BEGIN " + Environment.NewLine +
          " 						INSERT INTO @T1 (_DESTINATION,_URL_ID) VALUES (@DESTINATION,@URL_ID); " + Environment.NewLine +
          " 						FETCH NEXT FROM CURSOR2 INTO @URL_ID " + Environment.NewLine +
          " 					END " + Environment.NewLine +
          " 				CLOSE CURSOR2 " + Environment.NewLine +
          " 				DEALLOCATE CURSOR2 " + Environment.NewLine +
          " 				INSERT INTO GROUP_BLACKLIST_TABLE (GROUP_ID, URL_ID) SELECT t._DESTINATION,t._URL_ID FROM @T1 t; " + Environment.NewLine +
          " 				SET @RET_VAL = 1; " + Environment.NewLine +
          " 			END TRY " + Environment.NewLine +
          " 			BEGIN CATCH " + Environment.NewLine +
          " 				SELECT  'GROUP_BLACKLIST_TABLE',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + Environment.NewLine +
          " 					ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + Environment.NewLine +
          " 					ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + Environment.NewLine +
          " 				SET @RET_VAL = 0; " + Environment.NewLine +
          " 			END CATCH " + Environment.NewLine +
          " 			--INSERT INTO GROUP_BLACKLIST_TABLE(GROUP_ID, URL_ID)VALUES(@DESTINATION, @URL_ID); " + Environment.NewLine +
          " 			/* ENABLE BIT  URL*/ " + Environment.NewLine +
          " 			SELECT @ENABLE=ENABLE_URL_FILTER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @SOURCE ; " + Environment.NewLine +
          " 			UPDATE GROUP_SETTINGS_TABLE SET ENABLE_URL_FILTER = @ENABLE WHERE GROUP_ID = @DESTINATION; " + Environment.NewLine +
          " 		END " + Environment.NewLine +
          " 	IF (@SETTING = 3) /* COPY APP BLOCKER */ " + Environment.NewLine +
          " 		BEGIN " + Environment.NewLine +
          " 			DELETE  FROM GROUP_EXE_TABLE WHERE GROUP_ID = @DESTINATION; " + Environment.NewLine +
          " 			DELETE FROM @T1; " + Environment.NewLine +
          " 			DELETE FROM @T2; " + Environment.NewLine +
          " 			DECLARE CURSOR2 CURSOR  " + Environment.NewLine +
          " 			FOR SELECT EXE_ID FROM GROUP_EXE_TABLE WHERE GROUP_ID = @SOURCE; " + Environment.NewLine +
          " 			OPEN CURSOR2 " + Environment.NewLine +
          " 			FETCH NEXT FROM CURSOR2 INTO @EXE_ID " + Environment.NewLine +
          " 			WHILE(@@FETCH_STATUS = 0) " + Environment.NewLine +
          " 				BEGIN " + Environment.NewLine +
          " 					INSERT INTO @T1 (_DESTINATION, _URL_ID) VALUES (@DESTINATION, @EXE_ID); " + Environment.NewLine +
          " 					--INSERT INTO GROUP_EXE_TABLE(GROUP_ID, EXE_ID)VALUES(@DESTINATION, @EXE_ID); " + Environment.NewLine +
          " 					FETCH NEXT FROM CURSOR2 INTO @EXE_ID " + Environment.NewLine +
          " 				END " + Environment.NewLine +
          " 			CLOSE CURSOR2 " + Environment.NewLine +
          " 			DEALLOCATE CURSOR2 " + Environment.NewLine +
          " 			INSERT INTO GROUP_EXE_TABLE(GROUP_ID, EXE_ID) SELECT t._DESTINATION,t._URL_ID FROM @T1 t; " + Environment.NewLine +
          " 			/* ENABLE BIT APP  */ " + Environment.NewLine +
          " 			SELECT @ENABLE= ENABLE_APP_BLOCKER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @SOURCE ; " + Environment.NewLine +
          " 			UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_BLOCKER = @ENABLE WHERE GROUP_ID = @DESTINATION; " + Environment.NewLine +
          " 			/* APP BLOCKER SCHEDULER */ " + Environment.NewLine +
          " 			DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = @DESTINATION AND SCH_TYPE=2; " + Environment.NewLine +
          " 				BEGIN TRY " + Environment.NewLine +
          " 					DECLARE CURSOR3 CURSOR FOR " + Environment.NewLine +
          " 					SELECT DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME " + Environment.NewLine +
          " 					FROM GROUP_SCHEDULER_TABLE   WHERE GROUP_ID = @SOURCE AND SCH_TYPE=2; " + Environment.NewLine +
          " 					OPEN CURSOR3 " + Environment.NewLine +
          " 					FETCH NEXT FROM CURSOR3 INTO  @DAILY_WEEKLY_MONTHLY, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME " + Environment.NewLine +
          " 					WHILE (@@FETCH_STATUS=0) " + Environment.NewLine +
          " 					BEGIN " + Environment.NewLine +
          " 					INSERT INTO @T2(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS,  MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME,GROUP_TYPE) " + Environment.NewLine +
          " 					VALUES(@DAILY_WEEKLY_MONTHLY, @DESTINATION, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME,@GROUP_TYPE); " + Environment.NewLine +
          " 					--INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS,  MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME,GROUP_TYPE) " + Environment.NewLine +
          " 					--VALUES(@DAILY_WEEKLY_MONTHLY, @DESTINATION, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME,@GROUP_TYPE); " + Environment.NewLine +
          " 					FETCH NEXT FROM CURSOR3 INTO  @DAILY_WEEKLY_MONTHLY, @WEEKDAYS, @MONTHS, @SCH_TYPE, @INTERNET_STATE, @START_TIME, @STOP_TIME " + Environment.NewLine +
          " 					END " + Environment.NewLine +
          " 					CLOSE CURSOR3 " + Environment.NewLine +
          " 					DEALLOCATE CURSOR3 " + Environment.NewLine +
          " 					INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS,  MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, GROUP_TYPE) " + Environment.NewLine +
          " 					SELECT t.DAILY_WEEKLY_MONTHLY, t.GROUP_ID, t.WEEKDAYS,  t.MONTHS, t.SCH_TYPE, t.INTERNET_STATE, t.START_TIME, t.STOP_TIME, t.GROUP_TYPE FROM @T2 t; " + Environment.NewLine +
          " 					SET @RET_VAL = 1; " + Environment.NewLine +
          " 				END TRY " + Environment.NewLine +
          " 				BEGIN CATCH " + Environment.NewLine +
          " 					SELECT  'GROUP_SCHEDULER_TABLE',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + Environment.NewLine +
          " 					ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + Environment.NewLine +
          " 					ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + Environment.NewLine +
          " 					SET @RET_VAL = 0; " + Environment.NewLine +
          " 				END CATCH " + Environment.NewLine +
          " 			/* ENABLE BIT APP SCH */ " + Environment.NewLine +
          " 			SELECT @ENABLE=ENABLE_APP_SCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @SOURCE; " + Environment.NewLine +
          " 			UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_SCH = @ENABLE WHERE GROUP_ID = @DESTINATION; " + Environment.NewLine +
          " 		END " + Environment.NewLine +
          " 	IF (@SETTING=4)   /* PORTS SETTINGS */ " + Environment.NewLine +
          " 		BEGIN " + Environment.NewLine +
          " 			DELETE FROM GROUP_PORT_TABLE WHERE GROUP_ID = @DESTINATION; " + Environment.NewLine +
          " 			DECLARE @T3 TABLE(GROUP_ID INT, PORT_NUMBER INT, FILTER_TYPE INT, PORT_TYPE NVARCHAR(50), PORT_RANGE NVARCHAR(50)); " + Environment.NewLine +
          " 			BEGIN TRY " + Environment.NewLine +
          " 				DECLARE CURSOR4 CURSOR FOR SELECT PORT_NUMBER, FILTER_TYPE, PORT_TYPE, PORT_RANGE  FROM GROUP_PORT_TABLE WHERE GROUP_ID = @SOURCE; " + Environment.NewLine +
          " 				OPEN CURSOR4 " + Environment.NewLine +
          " 				FETCH NEXT FROM CURSOR4 INTO @PORT_NUMBER, @FILTER_TYPE, @PORT_TYPE, @PORT_RANGE " + Environment.NewLine +
          " 				WHILE (@@FETCH_STATUS =0) " + Environment.NewLine +
          " 					BEGIN " + Environment.NewLine +
          " 						INSERT INTO @T3 (GROUP_ID, PORT_NUMBER, FILTER_TYPE, PORT_TYPE, PORT_RANGE)VALUES(@DESTINATION, @PORT_NUMBER, @FILTER_TYPE, @PORT_TYPE, @PORT_RANGE); " + Environment.NewLine +
          " 						--INSERT INTO GROUP_PORT_TABLE(GROUP_ID, PORT_NUMBER, FILTER_TYPE, PORT_TYPE)VALUES(@DESTINATION, @PORT_NUMBER, @FILTER_TYPE, @PORT_TYPE); " + Environment.NewLine +
          " 						FETCH NEXT FROM CURSOR4 INTO @PORT_NUMBER, @FILTER_TYPE, @PORT_TYPE, @PORT_RANGE " + Environment.NewLine +
          " 					END " + Environment.NewLine +
          " 				CLOSE CURSOR4 " + Environment.NewLine +
          " 				DEALLOCATE CURSOR4 " + Environment.NewLine +
          " 				INSERT INTO GROUP_PORT_TABLE(GROUP_ID, PORT_NUMBER, FILTER_TYPE, PORT_TYPE, PORT_RANGE) " + Environment.NewLine +
          " 				SELECT  t.GROUP_ID, t.PORT_NUMBER, t.FILTER_TYPE, t.PORT_TYPE, t.PORT_RANGE FROM @T3 t; " + Environment.NewLine +
          " 				SET @RET_VAL = 1; " + Environment.NewLine +
          " 			END TRY " + Environment.NewLine +
          " 			BEGIN CATCH " + Environment.NewLine +
          " 				SELECT  'GROUP_PORT_TABLE',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + Environment.NewLine +
          " 				ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + Environment.NewLine +
          " 				ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + Environment.NewLine +
          " 				SET @RET_VAL = 0; " + Environment.NewLine +
          " 			END CATCH " + Environment.NewLine +
          " 		END " + Environment.NewLine +
          " 	IF (@SETTING=6)   /*DOWNLOAD FILTER SETTINGS */ " + Environment.NewLine +
          " 		BEGIN " + Environment.NewLine +
          " 			DECLARE @T4 TABLE (CATEGORY_ID INT,GROUP_ID INT,FILTER_STATUS INT) ; " + Environment.NewLine +
          " 			BEGIN TRY " + Environment.NewLine +
          " 				DECLARE CURSOR5 CURSOR FOR SELECT CATEGORY_ID,FILTER_STATUS FROM GROUP_CATEGORY_TABLE WHERE GROUP_ID=@SOURCE; " + Environment.NewLine +
          " 				OPEN CURSOR5 " + Environment.NewLine +
          " 				FETCH NEXT FROM CURSOR5  INTO @CATEGORY_ID,@FILTER_STATUS " + Environment.NewLine +
          " 				WHILE(@@FETCH_STATUS = 0) " + Environment.NewLine +
          " 					BEGIN " + Environment.NewLine +
          " 						SELECT @CATEGORY_COUNT=COUNT(CATEGORY_ID) FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID=@CATEGORY_ID AND GROUP_ID=@DESTINATION " + Environment.NewLine +
          " 						IF (@CATEGORY_COUNT=0) " + Environment.NewLine +
          " 							BEGIN " + Environment.NewLine +
          " 								--INSERT INTO GROUP_CATEGORY_TABLE (CATEGORY_ID,GROUP_ID,FILTER_STATUS) VALUES (@CATEGORY_ID,@DESTINATION,@FILTER_STATUS); " + Environment.NewLine +
          " 								INSERT INTO @T4 (CATEGORY_ID,GROUP_ID,FILTER_STATUS) VALUES (@CATEGORY_ID,@DESTINATION,@FILTER_STATUS); " + Environment.NewLine +
          " 							END " + Environment.NewLine +
          " 						ELSE " + Environment.NewLine +
          " 							BEGIN " + Environment.NewLine +
          " 								UPDATE GROUP_CATEGORY_TABLE  SET FILTER_STATUS=@FILTER_STATUS WHERE CATEGORY_ID=@CATEGORY_ID AND GROUP_ID=@DESTINATION; " + Environment.NewLine +
          " 							END " + Environment.NewLine +
          " 						FETCH NEXT FROM CURSOR5  INTO @CATEGORY_ID,@FILTER_STATUS " + Environment.NewLine +
          " 					END " + Environment.NewLine +
          " 				CLOSE CURSOR5 " + Environment.NewLine +
          " 				DEALLOCATE CURSOR5 " + Environment.NewLine +
          " 				INSERT INTO GROUP_CATEGORY_TABLE (CATEGORY_ID,GROUP_ID,FILTER_STATUS) SELECT t.CATEGORY_ID,t.GROUP_ID,t.FILTER_STATUS FROM @T4 t; " + Environment.NewLine +
          " 				SET @RET_VAL = 1; " + Environment.NewLine +
          " 			END TRY " + Environment.NewLine +
          " 			BEGIN CATCH " + Environment.NewLine +
          " 				SELECT  'GROUP_CATEGORY_TABLE',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + Environment.NewLine +
          " 					ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + Environment.NewLine +
          " 					ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + Environment.NewLine +
          " 				SET @RET_VAL = 0; " + Environment.NewLine +
          " 			END CATCH " + Environment.NewLine +
          " 		END " + Environment.NewLine +
          " 	IF (@SETTING=7)   /*SET BYEPASS APPLICATION SETTINGS*/ " + Environment.NewLine +
          " 		BEGIN " + Environment.NewLine +
          " 			DELETE FROM BROWSERLIST_DET_TABLE_BC  WHERE (GROUP_ID = @DESTINATION); " + Environment.NewLine +
          " 				BEGIN TRY " + Environment.NewLine +
          " 					DECLARE CURSOR6 CURSOR  " + Environment.NewLine +
          " 					FOR SELECT BLT.BID, BLDT.SHOW FROM BROWSERLIST_TABLE_BC BLT " + Environment.NewLine +
          " 						INNER JOIN BROWSERLIST_DET_TABLE_BC BLDT ON BLDT.BID=BLT.BID " + Environment.NewLine +
          " 						WHERE BLDT.GROUP_ID=@SOURCE " + Environment.NewLine +
          " 					OPEN CURSOR6 " + Environment.NewLine +
          " 					FETCH NEXT FROM CURSOR6 INTO @BID ,@SHOW " + Environment.NewLine +
          " 					WHILE (@@FETCH_STATUS =0) " + Environment.NewLine +
          " 						BEGIN " + Environment.NewLine +
          " 							INSERT INTO BROWSERLIST_DET_TABLE_BC (BID, GROUP_ID, SHOW ) VALUES (@BID, @DESTINATION, @SHOW); " + Environment.NewLine +
          " 							FETCH NEXT FROM CURSOR6 INTO @BID ,@SHOW " + Environment.NewLine +
          " 						END " + Environment.NewLine +
          " 					CLOSE CURSOR6 " + Environment.NewLine +
          " 					DEALLOCATE CURSOR6 " + Environment.NewLine +
          " 					SET @RET_VAL = 1; " + Environment.NewLine +
          " 				END TRY " + Environment.NewLine +
          " 				BEGIN CATCH " + Environment.NewLine +
          " 					SELECT  'BROWSERLIST_DET_TABLE_BC',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + Environment.NewLine +
          " 						ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + Environment.NewLine +
          " 						ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + Environment.NewLine +
          " 					SET @RET_VAL = 0; " + Environment.NewLine +
          " 				END CATCH " + Environment.NewLine +
          " 		END " + Environment.NewLine +
          " 	IF (@SETTING=8)   /*SET CATEGORY FILTER SETTINGS*/ " + Environment.NewLine +
          " 		BEGIN " + Environment.NewLine +
          " 			DELETE FROM GROUP_URL_CATEGORY_TABLE_BC WHERE (GROUP_ID = @DESTINATION); " + Environment.NewLine +
          " 			DELETE FROM @T1; " + Environment.NewLine +
          " 			--SELECT  CATEGORY_ENABLE AS [ENABLE_CATEGORY_FILTER],CATEGORY_FILTER_MESSAGE AS [CATEGORY_FILTER_MESSAGE],CF_MESSAGE_TYPE AS [CF_MESSAGE_TYPE],CF_REDIRECT_URL AS [CF_REDIRECT_URL] FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @SOURCE; " + Environment.NewLine +
          " 			BEGIN TRY " + Environment.NewLine +
          " 				DECLARE CURSOR7 CURSOR FOR SELECT  CATEGORY_ENABLE ,CATEGORY_FILTER_MESSAGE ,CF_MESSAGE_TYPE,CF_REDIRECT_URL FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @SOURCE; " + Environment.NewLine +
          " 				OPEN CURSOR7 " + Environment.NewLine +
          " 				FETCH NEXT FROM CURSOR7 INTO @ENABLE_CATEGORY_FILTER,  @CATEGORY_FILTER_MESSAGE,@CF_MESSAGE_TYPE,@CF_REDIRECT_URL " + Environment.NewLine +
          " 				WHILE(@@FETCH_STATUS = 0) " + Environment.NewLine +
          " 					BEGIN " + Environment.NewLine +
          " 						UPDATE GROUP_SETTINGS_TABLE SET  CATEGORY_ENABLE=@ENABLE_CATEGORY_FILTER, CATEGORY_FILTER_MESSAGE = @CATEGORY_FILTER_MESSAGE, " + Environment.NewLine +
          " 						CF_MESSAGE_TYPE = @CF_MESSAGE_TYPE, CF_REDIRECT_URL = @CF_REDIRECT_URL WHERE GROUP_ID=@DESTINATION; " + Environment.NewLine +
          " 						FETCH NEXT FROM CURSOR7 INTO @ENABLE_CATEGORY_FILTER,  @CATEGORY_FILTER_MESSAGE,@CF_MESSAGE_TYPE,@CF_REDIRECT_URL " + Environment.NewLine +
          " 					END " + Environment.NewLine +
          " 				CLOSE CURSOR7 " + Environment.NewLine +
          " 				DEALLOCATE CURSOR7 " + Environment.NewLine +
          " 				SET @RET_VAL = 1; " + Environment.NewLine +
          " 			END TRY " + Environment.NewLine +
          " 				BEGIN CATCH " + Environment.NewLine +
          " 					SELECT  'GROUP_SETTINGS_TABLE',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + Environment.NewLine +
          " 						ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + Environment.NewLine +
          " 						ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + Environment.NewLine +
          " 					SET @RET_VAL = 0; " + Environment.NewLine +
          " 				END CATCH " + Environment.NewLine +
          " 			BEGIN TRY " + Environment.NewLine +
          " 				DECLARE CURSOR8 CURSOR FOR SELECT CATEGORY_ID FROM GROUP_URL_CATEGORY_TABLE_BC WHERE GROUP_ID=@SOURCE; " + Environment.NewLine +
          " 				OPEN CURSOR8 " + Environment.NewLine +
          " 				FETCH NEXT FROM CURSOR8 INTO @GROUP_CATEGORY_ID " + Environment.NewLine +
          " 				WHILE(@@FETCH_STATUS = 0) " + Environment.NewLine +
          " 				BEGIN " + Environment.NewLine +
          " 					INSERT INTO @T1 (_DESTINATION,_URL_ID) VALUES (@GROUP_CATEGORY_ID,@DESTINATION); " + Environment.NewLine +
          " 					--INSERT INTO GROUP_URL_CATEGORY_TABLE_BC (CATEGORY_ID,GROUP_ID) VALUES (@GROUP_CATEGORY_ID,@DESTINATION); " + Environment.NewLine +
          " 					FETCH NEXT FROM CURSOR8 INTO @GROUP_CATEGORY_ID " + Environment.NewLine +
          " 				END " + Environment.NewLine +
          " 				CLOSE CURSOR8 " + Environment.NewLine +
          " 				DEALLOCATE CURSOR8 " + Environment.NewLine +
          " 				INSERT INTO GROUP_URL_CATEGORY_TABLE_BC (CATEGORY_ID,GROUP_ID) SELECT t._DESTINATION,t._URL_ID FROM @T1 t; " + Environment.NewLine +
          " 				SET @RET_VAL = 1; " + Environment.NewLine +
          " 			END TRY " + Environment.NewLine +
          " 			BEGIN CATCH " + Environment.NewLine +
          " 				SELECT  'GROUP_URL_CATEGORY_TABLE_BC',ERROR_NUMBER() AS ErrorNumber,ERROR_SEVERITY() AS ErrorSeverity, " + Environment.NewLine +
          " 					ERROR_STATE() AS ErrorState,ERROR_PROCEDURE() AS ErrorProcedure, " + Environment.NewLine +
          " 					ERROR_LINE() AS ErrorLine,ERROR_MESSAGE() AS ErrorMessage; " + Environment.NewLine +
          " 				SET @RET_VAL = 0; " + Environment.NewLine +
          " 			END CATCH " + Environment.NewLine +
          " 		END " + Environment.NewLine +
          " 	IF (@SETTING=9)               	/*SET HTTPS FILTER SETTINGS*/ " + Environment.NewLine +
          " 		BEGIN " + Environment.NewLine +
          " 			SELECT  @HTTPS_MODE=HTTPS_FILTER_MODE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @SOURCE ; " + Environment.NewLine +
          " 			UPDATE GROUP_SETTINGS_TABLE SET  HTTPS_FILTER_MODE=@HTTPS_MODE WHERE GROUP_ID=@DESTINATION; " + Environment.NewLine +
          " 			SET @RET_VAL = 1; " + Environment.NewLine +
          " 		END " + Environment.NewLine +
          " 	IF (@SETTING=10) " + Environment.NewLine +
          " 		BEGIN " + Environment.NewLine +
          " 			/*SET SAFE SEARCH SETTINGS*/ " + Environment.NewLine +
          " 				SELECT @SAFE_SEARCH= SAFE_SEARCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = @SOURCE; " + Environment.NewLine +
          " 				UPDATE GROUP_SETTINGS_TABLE SET  SAFE_SEARCH=@SAFE_SEARCH WHERE GROUP_ID=@DESTINATION; " + Environment.NewLine +
          " 		END " + Environment.NewLine +
          " 	IF (@SETTING NOT IN (1,2,3,4,6,7,8)) SET @RET_VAL = 1; " + Environment.NewLine +
          " 	END " + Environment.NewLine +
          " 	SELECT @RET_VAL AS [RET_VAL]; " + Environment.NewLine +
          " END ";

            // The string is returned without being run. When the procedure runs and the source
            // group exists, RET_VAL is forced to 1 for any setting outside 1, 2, 3, 4, 6, 7 and 8,
            // for example 9, 10 or 5. For those seven settings, RET_VAL is whatever the last TRY
            // block in the branch left. A CATCH first returns an extra result set naming the table
            // and the error details, then sets RET_VAL to 0. A later TRY block in the same branch
            // that succeeds sets RET_VAL back to 1.
            return _AlterQuery;
        }

        #endregion ALTER_PROCEDURE
    }
}
