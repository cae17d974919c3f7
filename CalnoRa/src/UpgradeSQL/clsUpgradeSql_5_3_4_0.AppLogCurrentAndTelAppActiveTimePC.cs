/*
 * Builds the T-SQL text of two stored procedures for a database upgrade and returns it as strings,
 * without opening a connection or running anything. One script alters the procedure that stores a
 * computer user's per-hour application active time in APP_LOG_TABLE_CURR, first folding in rows
 * for the same user and date still held in APP_LOG_TABLE. The other creates a report procedure
 * that reads one of three log sources, picked by a status flag. It returns the top applications by
 * summed active time for each computer user. The two methods share no state, and each joins fixed
 * lines with Environment.NewLine.
 */
using System;
using System.Data.SqlClient;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_4_0
    {
        /// <summary>
        /// Returns an ALTER PROCEDURE script, so PUT_APP_LOG_TABLE_CURR must already exist when the
        /// text is run. The procedure takes one active-time sample, identified by user id,
        /// application name and description, date and hour. It adds the sample to the matching row
        /// in APP_LOG_TABLE_CURR or inserts a new row. Application ids come from
        /// PUT_DATA_APPL_MASTER_TABLE, whose return value is taken as the APP_MASTER_TABLE id.
        /// </summary>
        public string ALTER_SP_PUT_APP_LOG_TABLE_CURR()
        {
            // Exclusion runs only when SETTINGS_TABLE.ENABLE_UPLOAD_APPLICATIONS is 0. In that
            // case, an app whose upper-cased name contains any EX_APP_NAME gets a nonzero
            // @APP_EXCLUDED, and nothing is written. @GETCOUNT is read before any APP_LOG_TABLE
            // rows are moved. When APP_LOG_TABLE has a row for this user, app, date and hour, its
            // time is added to the sample and the row is deleted. Example: a sample of 60 with a
            // 120 row becomes 180. An existing current row of 300 then becomes 480; with no
            // current row, a new row of 180 is inserted. With other rows for that date but none
            // for this hour, the cursor copies each to APP_LOG_TABLE_CURR without ISALIVE and
            // deletes it.
            string SPputApplogTabCurr = @" ALTER PROCEDURE [dbo].[PUT_APP_LOG_TABLE_CURR] " + Environment.NewLine +
                                        @" @CUID INTEGER, " + Environment.NewLine +
                                        @" @APP_NAME VARCHAR(2000), " + Environment.NewLine +
                                        @" @APP_DESC VARCHAR(2000), " + Environment.NewLine +
                                        @" @APP_DATE DATE, " + Environment.NewLine +
                                        @" @APP_HOUR TIME, " + Environment.NewLine +
                                        @" @ACTIVE_PERIOD INTEGER, " + Environment.NewLine +
                                        @" @BLOCKED_STATUS SMALLINT, " + Environment.NewLine +
                                        @" @ISALIVE SMALLINT " + Environment.NewLine +
                                        @" AS " + Environment.NewLine +
                                        @" DECLARE  @GETCOUNT INTEGER = '0'; " + Environment.NewLine +
                                        @" DECLARE  @ACTIVE_TIME BIGINT = '0'; " + Environment.NewLine +
                                        @" DECLARE  @SUM_ACTIVE_TIME BIGINT; " + Environment.NewLine +
                                        @" DECLARE  @APP_ENABLE_EXCLUDE SMALLINT; " + Environment.NewLine +
                                        @" DECLARE  @APP_EXCLUDED BIGINT; " + Environment.NewLine +
                                        @" DECLARE  @COUNT_IN_APPLOG INTEGER = '0'; " + Environment.NewLine +
                                        @" DECLARE  @APPLOG_ID BIGINT = '0'; " + Environment.NewLine +
                                        @" DECLARE  @APPLOG_ACTIVETIME BIGINT = '0'; " + Environment.NewLine +
                                        @" DECLARE  @APPLOG_SUM_ACTIVETIME BIGINT = '0'; " + Environment.NewLine +
                                        @" DECLARE  @APPLOG_CURR_ACTIVETIME BIGINT = '0'; " + Environment.NewLine +
                                        @" DECLARE  @APPLOG_COUNT BIGINT = '0'; " + Environment.NewLine +
                                        @" DECLARE  @APP_LOG_ID BIGINT = '0'; " + Environment.NewLine +
                                        @" DECLARE  @APP_LOG_HOUR TIME; " + Environment.NewLine +
                                        @" DECLARE  @APP_LOG_ACTIVE_PERIOD BIGINT; " + Environment.NewLine +
                                        @" DECLARE  @APP_LOG_CUID BIGINT; " + Environment.NewLine +
                                        @" DECLARE  @APP_LOG_BLOCKEDSTATUS SMALLINT; " + Environment.NewLine +
                                        @" DECLARE  @APP_LOG_NAME VARCHAR(2000); " + Environment.NewLine +
                                        @" DECLARE  @APP_LOG_DESC VARCHAR(2000); " + Environment.NewLine +
                                        @" DECLARE  @APP_LOG_COUNT INTEGER; " + Environment.NewLine +
                                        @" DECLARE  @APP_LOG_ACTIVETIME BIGINT; " + Environment.NewLine +
                                        @" DECLARE @APP_MASTER_ID BIGINT; " + Environment.NewLine +
                                        @" DECLARE @_APP_MASTER_ID BIGINT; " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" BEGIN " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" SET @APP_ENABLE_EXCLUDE = 0; " + Environment.NewLine +
                                        @" SET @APP_EXCLUDED = 0; " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" SELECT @APP_ENABLE_EXCLUDE=SETTINGS_TABLE.ENABLE_UPLOAD_APPLICATIONS FROM SETTINGS_TABLE ; " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" IF(@APP_ENABLE_EXCLUDE = 0) " + Environment.NewLine +
                                        @" 	BEGIN " + Environment.NewLine +
                                        @" 		/**CHECK FROM EXCLUDE TABLE IF APPLICATION EXISTS THEN RETURN APP_ID*/ " + Environment.NewLine +
                                        @" 		SELECT @APP_EXCLUDED=EX_APP_TABLE.EX_APP_ID FROM EX_APP_TABLE  WHERE UPPER(@APP_NAME) LIKE '%'+ UPPER(EX_APP_TABLE.EX_APP_NAME) +'%' " + Environment.NewLine +
                                        @" 	END " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" IF(@APP_EXCLUDED = 0)  /*APPLICATION DOES NOT EXISTS IN EXCLUDE TABLE. INSERT/UPDATE IN APP_LOG_TABLE*/ " + Environment.NewLine +
                                        @" 	BEGIN " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 		SELECT @GETCOUNT=COUNT(*) FROM APP_LOG_TABLE_CURR ALTC JOIN APP_MASTER_TABLE AMT ON AMT.APP_ID=ALTC.APP_MASTER_ID AND ALTC.COMP_USER_ID = @CUID AND AMT.APP_NAME = @APP_NAME AND AMT.APP_DESC = @APP_DESC AND " + Environment.NewLine +
                                        @" 		ALTC.APP_DATE = @APP_DATE AND ALTC.APP_HOUR = @APP_HOUR  ; " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 		SELECT @APPLOG_COUNT=COUNT(*) FROM APP_LOG_TABLE ALT WHERE ALT.COMP_USER_ID = @CUID AND ALT.APP_DATE = @APP_DATE; " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 		/*---------------READ THIS BEFORE CHANGING THE QUERY ----------------------------------------------------------------- " + Environment.NewLine +
                                        @" 		* THIS QUERY IS TO CHECK RECORD EXISTS IN APP_LOG TABLE BEFORE INSERTING IN APP_LOG_CURR. THIS IS DONE TO AVOID DUPLICATION " + Environment.NewLine +
                                        @" 		* OF APPLICATION NAME AND RECORDS DURING DATE MISMATCH BETWEEN CLIENT & SERVER SCENARIO. " + Environment.NewLine +
                                        @" 		* " + Environment.NewLine +
                                        @" 		* CHECK IN APP_LOG TABLE WHETHER RECORD EXISTS FOR THAT COMPUTER_USER_ID ON THAT PARTICULAR DATE. " + Environment.NewLine +
                                        @" 		*   IF RECORD EXISTS THEN CHECK ACTIVE TIME FOR THAT PARTICULAR APPLICATION ON AT PARTICULAR HOUR EXISTS OR NOT. " + Environment.NewLine +
                                        @" 		*		IF ACTIVE TIME EXISTS FOR THAT APPLICATION ON THAT HOUR THEN DO SUM OF ACTIVE WITH PASSED ACTIVE TIME. " + Environment.NewLine +
                                        @" 		*		ELSE ACTIVE TIME DOES NOT EXISTS THEN INSERT ALL RECORDS FROM APP_LOG TABLE TO APP_LOG_CURR TABLE FOR THAT CUID ON THAT DATE. " + Environment.NewLine +
                                        @" 		* " + Environment.NewLine +
                                        @" 		* FINALLY, REMOVE THE RECORD FROM APP_LOG TABLE. " + Environment.NewLine +
                                        @" 		---------------------------------------------------------------------------------------------------------------*/ " + Environment.NewLine +
                                        @" 		IF(@APPLOG_COUNT <> 0) " + Environment.NewLine +
                                        @" 			BEGIN " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 				SELECT @COUNT_IN_APPLOG=COUNT(*) FROM APP_LOG_TABLE ALT JOIN APP_MASTER_TABLE AMT ON ALT.APP_MASTER_ID=AMT.APP_ID AND ALT.COMP_USER_ID = @CUID AND  " + Environment.NewLine +
                                        @" 					AMT.APP_NAME = @APP_NAME AND AMT.APP_DESC = @APP_DESC AND ALT.APP_DATE = @APP_DATE AND ALT.APP_HOUR = @APP_HOUR; " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 				IF(@COUNT_IN_APPLOG <> 0) " + Environment.NewLine +
                                        @" 					BEGIN " + Environment.NewLine +
                                        @" 						SELECT @APPLOG_ID=ALT.APP_ID,@APPLOG_ACTIVETIME=ALT.ACTIVE_PERIOD FROM APP_LOG_TABLE ALT JOIN APP_MASTER_TABLE AMT ON ALT.APP_MASTER_ID=AMT.APP_ID AND ALT.COMP_USER_ID = @CUID " + Environment.NewLine +
                                        @" 							AND AMT.APP_NAME = @APP_NAME AND AMT.APP_DESC = @APP_DESC AND ALT.APP_DATE = @APP_DATE AND ALT.APP_HOUR = @APP_HOUR; " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 						SET @APPLOG_SUM_ACTIVETIME = @ACTIVE_PERIOD + @APPLOG_ACTIVETIME; " + Environment.NewLine +
                                        @" 						SET @ACTIVE_PERIOD = @APPLOG_SUM_ACTIVETIME; " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 						DELETE FROM APP_LOG_TABLE  WHERE APP_ID = @APPLOG_ID; " + Environment.NewLine +
                                        @" 					END " + Environment.NewLine +
                                        @" 				ELSE " + Environment.NewLine +
                                        @" 					BEGIN " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 						DECLARE  CURTRANS CURSOR FOR  SELECT ALT.APP_ID, AMT.APP_NAME, AMT.APP_DESC,ALT.APP_HOUR,ALT.ACTIVE_PERIOD, ALT.BLOCKED_STATUS " + Environment.NewLine +
                                        @" 						FROM APP_LOG_TABLE ALT JOIN APP_MASTER_TABLE AMT ON ALT.APP_MASTER_ID=AMT.APP_ID AND ALT.APP_DATE = @APP_DATE AND ALT.COMP_USER_ID = @CUID " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 						OPEN CURTRANS " + Environment.NewLine +
                                        @" 						FETCH NEXT FROM CURTRANS " + Environment.NewLine +
                                        @" 							INTO @APP_LOG_ID, @APP_LOG_NAME, @APP_LOG_DESC,@APP_LOG_HOUR, @APP_LOG_ACTIVE_PERIOD,@APP_LOG_BLOCKEDSTATUS " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 						WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
                                        @" 							BEGIN " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 								EXEC @APP_MASTER_ID= PUT_DATA_APPL_MASTER_TABLE @APP_LOG_NAME, @APP_LOG_DESC; " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 								INSERT INTO APP_LOG_TABLE_CURR (APP_MASTER_ID,APP_DATE, APP_HOUR, ACTIVE_PERIOD,COMP_USER_ID,BLOCKED_STATUS) " + Environment.NewLine +
                                        @" 								VALUES(@APP_MASTER_ID, @APP_DATE, @APP_LOG_HOUR,@APP_LOG_ACTIVE_PERIOD,@CUID,@APP_LOG_BLOCKEDSTATUS); " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 								DELETE FROM APP_LOG_TABLE  WHERE APP_ID = @APP_LOG_ID; " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 								FETCH NEXT FROM CURTRANS " + Environment.NewLine +
                                        @" 									INTO @APP_LOG_ID, @APP_LOG_NAME, @APP_LOG_DESC,@APP_LOG_HOUR, @APP_LOG_ACTIVE_PERIOD,@APP_LOG_BLOCKEDSTATUS " + Environment.NewLine +
                                        @" 							END " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 						CLOSE CURTRANS " + Environment.NewLine +
                                        @" 						DEALLOCATE CURTRANS " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 					END " + Environment.NewLine +
                                        @" 			END " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 		/*----------------------------------------------------------------------------------------------------------- " + Environment.NewLine +
                                        @" 		AFTER CHECKING IF APPLICATION DATA EXISTS IN APP_LOG TABLE NOW UPDATE THE VALUES IN APP_LOG_CURR TABLE. " + Environment.NewLine +
                                        @" 		-------------------------------------------------------------------------------------------------------------*/ " + Environment.NewLine +
                                        @" 		  IF(@GETCOUNT <> 0) " + Environment.NewLine +
                                        @" 				BEGIN " + Environment.NewLine +
                                        @" 					/*-------Get the active time of app of that hour and increment it with current passed active time-------------------*/ " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 					SELECT @ACTIVE_TIME=ALTC.ACTIVE_PERIOD FROM APP_LOG_TABLE_CURR ALTC JOIN APP_MASTER_TABLE AMT ON AMT.APP_ID= ALTC.APP_MASTER_ID AND ALTC.COMP_USER_ID = @CUID AND " + Environment.NewLine +
                                        @" 						AMT.APP_NAME = @APP_NAME AND AMT.APP_DESC = @APP_DESC AND ALTC.APP_DATE = @APP_DATE AND ALTC.APP_HOUR = @APP_HOUR ; " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 					SET @SUM_ACTIVE_TIME = @ACTIVE_TIME + @ACTIVE_PERIOD; " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 					SELECT  @_APP_MASTER_ID= APP_ID FROM APP_MASTER_TABLE AMT WHERE UPPER(AMT.APP_NAME)=@APP_NAME AND UPPER(AMT.APP_DESC)= UPPER(@APP_DESC); " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 					UPDATE APP_LOG_TABLE_CURR  SET ACTIVE_PERIOD = @SUM_ACTIVE_TIME WHERE COMP_USER_ID = @CUID AND APP_MASTER_ID = @_APP_MASTER_ID  AND APP_DATE = @APP_DATE AND APP_HOUR = @APP_HOUR ; " + Environment.NewLine +
                                        @" 				END " + Environment.NewLine +
                                        @" 			ELSE " + Environment.NewLine +
                                        @" 				BEGIN " + Environment.NewLine +
                                        @" 					EXEC @_APP_MASTER_ID=PUT_DATA_APPL_MASTER_TABLE @APP_NAME, @APP_DESC ; " + Environment.NewLine +
                                        @"  " + Environment.NewLine +
                                        @" 					INSERT INTO APP_LOG_TABLE_CURR (APP_MASTER_ID, COMP_USER_ID,APP_DATE, APP_HOUR,ACTIVE_PERIOD, BLOCKED_STATUS,ISALIVE) " + Environment.NewLine +
                                        @" 						VALUES ( @_APP_MASTER_ID, @CUID, @APP_DATE, @APP_HOUR, @ACTIVE_PERIOD, @BLOCKED_STATUS,@ISALIVE); " + Environment.NewLine +
                                        @" 				END " + Environment.NewLine +
                                        @" 	END " + Environment.NewLine +
                                        @" END ";

            // The script is returned as text only, with its line breaks kept. Running it, and
            // doing so after PUT_DATA_APPL_MASTER_TABLE and the referenced tables exist, is left
            // to whoever calls this method.
            return SPputApplogTabCurr;

        }

        public string CREATE_TEL_APPL_ACTIVETIME_GET_PCMODE_BR()
        {

            // @IDLE_TIME_STATUS picks the source: 2 reads APP_LOG_TABLE_CURR, 3 reads
            // APP_LOG_TABLE, and any other value reads APP_LOG_TABLE_VIEW, always aliased ALTV.
            // Each day string has one day number raised by one through REPLACE, then non-empty
            // ones are wrapped in brackets and joined with OR. Example: Monday 'D=1' and Friday
            // 'D=5' give '(D=2) OR (D=6)'. A NULL day string fails the <> '' test and is skipped.
            // The exclusion subquery is added only when ENABLE_APP_EXCLUDE_LIST is nonzero and
            // EX_APP_TABLE has rows. A NULL @STRDATECONDITION becomes '' so the concatenation is
            // not NULL.
            string SPtelApplActiveTimeGetPcModeBr = @"   CREATE PROCEDURE [dbo].[TEL_APPL_ACTIME_GET_PCMODE_BR] " + Environment.NewLine +
                                                    @"   @STRCONDITION1 VARCHAR(MAX), " + Environment.NewLine +
                                                    @"   @STRCONDITION2 VARCHAR(MAX), " + Environment.NewLine +
                                                    @"   @STRDATECONDITION VARCHAR(200), " + Environment.NewLine +
                                                    @"   @TOPCOUNT INTEGER, " + Environment.NewLine +
                                                    @"   @INTSORT INTEGER, " + Environment.NewLine +
                                                    @"   @STRSORT VARCHAR(5), " + Environment.NewLine +
                                                    @"   @STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                                                    @"   @STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                                                    @"   @STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                                                    @"   @STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
                                                    @"   @STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                                                    @"   @STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                                                    @"   @STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
                                                    @"   @IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
                                                    @"   @DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
                                                    @"   @IDLE_TIME INTEGER " + Environment.NewLine +
                                                    @" AS " + Environment.NewLine +
                                                    @" DECLARE  @COMPUTERID INTEGER; " + Environment.NewLine +
                                                    @" DECLARE  @STR NVARCHAR(MAX); " + Environment.NewLine +
                                                    @" DECLARE  @STRACTIVETIME VARCHAR(MAX); " + Environment.NewLine +
                                                    @" DECLARE  @STRTIME VARCHAR(MAX); " + Environment.NewLine +
                                                    @" DECLARE  @ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
                                                    @" DECLARE  @APP_COUNT INTEGER; " + Environment.NewLine +
                                                    @" DECLARE  @REPORTPERIOD VARCHAR(200); " + Environment.NewLine +
                                                    @" DECLARE @COMPUTERGROUPNAME VARCHAR(100); " + Environment.NewLine +
                                                    @" DECLARE @COMPUTERNAME VARCHAR(200); " + Environment.NewLine +
                                                    @" DECLARE @USERNAME VARCHAR(200); " + Environment.NewLine +
                                                    @" DECLARE @APPLNAME VARCHAR(1000); " + Environment.NewLine +
                                                    @" DECLARE @CAPPLDESC VARCHAR(1000); " + Environment.NewLine +
                                                    @" DECLARE @APPLDESC VARCHAR(1000); " + Environment.NewLine +
                                                    @" DECLARE @COMPUTER_ALIAS VARCHAR(63); " + Environment.NewLine +
                                                    @" DECLARE @ACTIVETIME BIGINT; " + Environment.NewLine +
                                                    @" BEGIN    " + Environment.NewLine +
                                                    @"         SET @STR='';    " + Environment.NewLine +
                                                    @"         SET @STRACTIVETIME='';    " + Environment.NewLine +
                                                    @"         SET @APP_COUNT = 0;    " + Environment.NewLine +
                                                    @"         SET @ENABLE_EXCLUDE_LST = 0;    " + Environment.NewLine +
                                                    @"         SET @STRTIME = '';    " + Environment.NewLine +
                                                    @"         SET @REPORTPERIOD='APP_LOG_TABLE_VIEW ALTV';         " + Environment.NewLine +
                                                    @"          /*REPORTING PERIOD CHECK*/   " + Environment.NewLine +
                                                    @"         IF(@IDLE_TIME_STATUS=2)   /*TODAY*/   " + Environment.NewLine +
                                                    @"         BEGIN   " + Environment.NewLine +
                                                    @"             SET @REPORTPERIOD='APP_LOG_TABLE_CURR ALTV';   " + Environment.NewLine +
                                                    @"         END   " + Environment.NewLine +
                                                    @"         ELSE IF(@IDLE_TIME_STATUS=3)  /*YESTERDAY*/   " + Environment.NewLine +
                                                    @"         BEGIN   " + Environment.NewLine +
                                                    @"            SET @REPORTPERIOD='APP_LOG_TABLE ALTV';   " + Environment.NewLine +
                                                    @"         END    " + Environment.NewLine +
                                                    @"         /* EXCLUDE LIST */    " + Environment.NewLine +
                                                    @"         SELECT @APP_COUNT=COUNT(*) FROM EX_APP_TABLE;    " + Environment.NewLine +
                                                    @"         SELECT @ENABLE_EXCLUDE_LST=ENABLE_APP_EXCLUDE_LIST FROM SETTINGS_TABLE;    " + Environment.NewLine +
                                                    @"         IF (@ENABLE_EXCLUDE_LST = 0)     " + Environment.NewLine +
                                                    @"         BEGIN    " + Environment.NewLine +
                                                    @"              SET @APP_COUNT = 0;    " + Environment.NewLine +
                                                    @"         END    " + Environment.NewLine +
                                                    @"         SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                                                    @"         SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                                                    @"         SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                                                    @"         SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END;    " + Environment.NewLine +
                                                    @"         SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                                                    @"         SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END;  " + Environment.NewLine +
                                                    @"         SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                                                    @" 	    IF(@STRDATECONDITION IS NULL)  " + Environment.NewLine +
                                                    @" 		BEGIN " + Environment.NewLine +
                                                    @" 		SET @STRDATECONDITION=''; " + Environment.NewLine +
                                                    @" 		END " + Environment.NewLine +
                                                    @" 				   SET @STRACTIVETIME = ' SELECT TOP ' + CAST(@TOPCOUNT AS NVARCHAR(10)) + ' AMT.APP_NAME AS APPLNAME,UPPER(AMT.APP_DESC) AS CAPPLDESC, AMT.APP_DESC AS APPLDESC, SUM(ALTV.ACTIVE_PERIOD) AS ACTIVETIME  ' " + Environment.NewLine +
                                                    @" 							+ ' FROM GROUP_PC_VIEW_BR GV JOIN '+ @REPORTPERIOD +' ON (ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID) JOIN APP_MASTER_TABLE AMT ON ALTV.APP_MASTER_ID= AMT.APP_ID '    " + Environment.NewLine +
                                                    @" 							+ ' AND ALTV.BLOCKED_STATUS <> 1'     " + Environment.NewLine +
                                                    @" 							+ @STRCONDITION2    " + Environment.NewLine +
                                                    @" 							+ ' AND GV.COMPUTER_USER_ID =COMPUTERID.COMPUTER_ID ' + @STRDATECONDITION ;  " + Environment.NewLine +
                                                    @" 					IF (@STRTIME <> '')     " + Environment.NewLine +
                                                    @" 					BEGIN    " + Environment.NewLine +
                                                    @" 						 SET @STRACTIVETIME = @STRACTIVETIME + ' AND(' + @STRTIME + ')';    " + Environment.NewLine +
                                                    @" 					END    " + Environment.NewLine +
                                                    @" 					IF (@APP_COUNT > 0)     " + Environment.NewLine +
                                                    @" 					BEGIN    " + Environment.NewLine +
                                                    @" 						SET @STRACTIVETIME = @STRACTIVETIME + ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(AMT.APP_NAME) LIKE ''%'' + UPPER(EX_APP_NAME) + ''%'') = 0';    " + Environment.NewLine +
                                                    @" 					END    " + Environment.NewLine +
                                                    @" 					SET @STRACTIVETIME = @STRACTIVETIME + ' GROUP BY AMT.APP_NAME, UPPER(AMT.APP_DESC), AMT.APP_DESC ORDER BY ' + CAST(@INTSORT AS NVARCHAR(10)) + ' ' + CAST(@STRSORT AS NVARCHAR(10));  " + Environment.NewLine +
                                                    @" 				  SET @STRACTIVETIME=' WITH COMPUTERID AS ( SELECT DISTINCT GROUP_NAME AS COMPUTERGROUPNAME, COMPUTER_NAME AS COMPUTERNAME, COMPUTER_USER_ID AS COMPUTER_ID, COMPUTER_ALIAS AS COMPUTER_ALIAS, USER_NAME AS USERNAME '    " + Environment.NewLine +
                                                    @"    		        + ' FROM GROUP_PC_VIEW_BR GV WHERE GV.COMPUTER_USER_ID >0 ' + @STRCONDITION1  + ' GROUP BY COMPUTER_NAME, GROUP_NAME, COMPUTER_USER_ID, COMPUTER_ALIAS , USER_NAME ) SELECT * FROM  COMPUTERID CROSS APPLY ( ' " + Environment.NewLine +
                                                    @" 				+ @STRACTIVETIME + ' ) STRACTIVETIME';    " + Environment.NewLine +
                                                    @" 				  EXECUTE (@STRACTIVETIME);    " + Environment.NewLine +
                                                    @"    END; ";

            // The final statement is a COMPUTERID CTE of distinct computer-user rows with
            // COMPUTER_USER_ID above 0, each CROSS APPLYed to the inner query. The inner query is
            // tied to it by GV.COMPUTER_USER_ID = COMPUTERID.COMPUTER_ID. Every computer user
            // therefore gets its own TOP @TOPCOUNT apps, with BLOCKED_STATUS 1 rows left out.
            // ORDER BY uses @INTSORT as a select-list position and @STRSORT as the direction. A
            // computer user with no matching log rows yields no output rows under CROSS APPLY.
            return SPtelApplActiveTimeGetPcModeBr;
        }
    }
}
