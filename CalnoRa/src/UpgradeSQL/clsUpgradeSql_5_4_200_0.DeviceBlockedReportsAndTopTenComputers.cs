/*
 * Builds the T-SQL text of four stored procedures as strings and returns each one without running
 * it. Three of the scripts use ALTER and one uses CREATE, so the first three procedures must
 * already exist in the target database and the fourth must not. The two blocked-device reports and
 * the top-ten report follow one pattern. Caller-supplied SQL fragments for each weekday are
 * renumbered, joined with OR into one time filter, pasted into a query string and run with
 * EXECUTE. Both blocked-device builders write the shared field strCmd_AP_SP_Report_ALTER, so that
 * field holds whichever of the two scripts was built last; the other two builders use locals.
 */
using System;
namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_4_200_0
    {
        public string ALTER_SP_DEVICES_BLOCKED_PCMODE_AP()
        {
            // The weekday blocks shift day numbers up by one: every '=1' in the Monday fragment
            // becomes '=2', and Sunday's '=0' becomes '=1'. REPLACE touches every match, so '=12'
            // in Monday's text would also become '=22'. Non-empty fragments are wrapped in
            // parentheses and joined with OR in Monday-to-Sunday order. For example, Monday 'X=1'
            // and Friday 'Y=5' give '(X=2) OR (Y=6)'. A NULL fragment makes the <> '' test
            // UNKNOWN, so the CASE falls to ELSE and @STRTIME is left unchanged. In the generated
            // SQL, DEVICE_TYPE<>'''' becomes DEVICE_TYPE<>'', which drops log rows with an empty
            // device type.
            strCmd_AP_SP_Report_ALTER = " ALTER PROCEDURE [dbo].[DEVICES_BLOCKED_PCMODE_AP] " + Environment.NewLine +
" @STRCONDITION VARCHAR(MAX),@STRSUBCONDITION VARCHAR(MAX),@STRRANGE VARCHAR(2000), " + Environment.NewLine +
" @STRSUNDAY VARCHAR(1300),@STRMONDAY VARCHAR(1300),@STRTUESDAY VARCHAR(1300),@STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
" @STRTHURSDAY VARCHAR(1300),@STRFRIDAY VARCHAR(1300),@STRSATURDAY VARCHAR(1300),@OMIT_DATA SMALLINT " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE  @STR NVARCHAR(MAX); " + Environment.NewLine +
" DECLARE  @STRTIME NVARCHAR(MAX); " + Environment.NewLine +
" DECLARE @STROMITDATA NVARCHAR(1000); " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" SET @STRTIME = ''; " + Environment.NewLine +
" SET @STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine +
 "  " + Environment.NewLine +
" IF(@OMIT_DATA>0) " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" SET @STROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine +
" END " + Environment.NewLine +
"  " + Environment.NewLine +
" SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
" SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END; " + Environment.NewLine +
" SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
" SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
" SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
" SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
" SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
"  " + Environment.NewLine +
" IF (@STRTIME <> '') " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" SET @STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS [GROUPPARENT], ' " + Environment.NewLine +
" + 'GV.GROUP_NAME AS [COMPUTERGROUPNAME], COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], ' " + Environment.NewLine +
" + ' DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
" + 'FROM GROUP_PC_VIEW GV ' + @STROMITDATA + ' ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0 ' " + Environment.NewLine +
" + 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '+ @STRSUBCONDITION +') ' " + Environment.NewLine +
" + @STRRANGE + ' AND DLT.DEVICE_TYPE<>'''' AND ( '+@STRTIME +')) ' + @STRCONDITION; " + Environment.NewLine +
"  " + Environment.NewLine +
" SET @STR = @STR + ' AND((' + @STRTIME + ') OR DLT.COMPUTER_USER_ID IS NULL)'; " + Environment.NewLine +
"  " + Environment.NewLine +
" END " + Environment.NewLine +
" ELSE " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" SET @STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS [GROUPPARENT], ' " + Environment.NewLine +
" + 'GV.GROUP_NAME AS [COMPUTERGROUPNAME], COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], ' " + Environment.NewLine +
" +' DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
" + 'FROM GROUP_PC_VIEW GV ' + @STROMITDATA + ' ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0 ' " + Environment.NewLine +
" + 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '+ @STRSUBCONDITION +') ' " + Environment.NewLine +
" + @STRRANGE +') AND DLT.DEVICE_TYPE<>''''' + @STRCONDITION; " + Environment.NewLine +
" END " + Environment.NewLine +
"  " + Environment.NewLine +
" /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine +
" SET @STR = @STR + ' ORDER BY 8 DESC '; " + Environment.NewLine +
"  " + Environment.NewLine +
" EXECUTE  (@STR) " + Environment.NewLine +
" END; ";
            // The caller receives the script text only; nothing in this method sends it to the
            // database.
            return strCmd_AP_SP_Report_ALTER;
        }

        public string ALTER_SP_DEVICES_BLOCKED_USERMODE_AP()
        {
            // A NULL @STRRANGE is turned into '' because, under the default
            // CONCAT_NULL_YIELDS_NULL setting, concatenating NULL would turn the whole @STR into
            // NULL. @STRRANGE and @STRTIME sit inside the 'AND (' group that opens before the IN
            // subquery, so they form part of the join condition, and @STRRANGE must continue that
            // condition. When a time filter exists, ' AND((time) OR DLT.COMPUTER_USER_ID IS NULL)'
            // is appended after @STRCONDITION, which keeps unmatched left-join rows. That AND
            // attaches to whatever @STRCONDITION leaves open. ORDER BY 8 is ACTIVE_DATE's
            // position: GROUPPARENT, COMPUTERGROUPNAME, COMPUTERNAME, USERNAME, DEVICE_TYPE,
            // DEVICE_CATEGORY, DEVICE_NAME, ACCESS_DATE, so newest access comes first.
            strCmd_AP_SP_Report_ALTER = "  ALTER PROCEDURE [dbo].[DEVICES_BLOCKED_USERMODE_AP]  " + Environment.NewLine +
 "    @STRCONDITION VARCHAR(MAX),@STRSUBCONDITION VARCHAR(MAX),@STRRANGE VARCHAR(2000),  " + Environment.NewLine +
 "    @STRSUNDAY VARCHAR(1300),@STRMONDAY VARCHAR(1300),@STRTUESDAY VARCHAR(1300),@STRWEDNESDAY VARCHAR(1300),  " + Environment.NewLine +
 "    @STRTHURSDAY VARCHAR(1300),@STRFRIDAY VARCHAR(1300),@STRSATURDAY VARCHAR(1300),@OMIT_DATA SMALLINT  " + Environment.NewLine +
 "  AS  " + Environment.NewLine +
 "  DECLARE  @STR VARCHAR(MAX);  " + Environment.NewLine +
 "  DECLARE  @STRTIME VARCHAR(MAX);  " + Environment.NewLine +
 "  DECLARE @STROMITDATA NVARCHAR(1000);  " + Environment.NewLine +
 "  BEGIN  " + Environment.NewLine +
 "       SET @STRTIME = '';  " + Environment.NewLine +
 "       IF(@STRRANGE IS NULL) SET @STRRANGE = '';  " + Environment.NewLine +
 "  	 SET @STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT ';   " + Environment.NewLine +
 "  	   " + Environment.NewLine +
 "       IF(@OMIT_DATA>0)   " + Environment.NewLine +
 "  		 BEGIN   " + Environment.NewLine +
 "  			SET @STROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT ';   " + Environment.NewLine +
 "  		 END 	   " + Environment.NewLine +
 "  		  " + Environment.NewLine +
 "  	 SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END;    " + Environment.NewLine +
 "       SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END;    " + Environment.NewLine +
 "       SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END;    " + Environment.NewLine +
 "       SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END;     " + Environment.NewLine +
 "       SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END;    " + Environment.NewLine +
 "       SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
 "       SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END;    " + Environment.NewLine +
 "    " + Environment.NewLine +
 "       IF (@STRTIME <> '')   " + Environment.NewLine +
 "  		 BEGIN  " + Environment.NewLine +
 "  				SET @STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS [GROUPPARENT],'   " + Environment.NewLine +
 "  					+ 'GV.GROUP_NAME AS [COMPUTERGROUPNAME], COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], '  " + Environment.NewLine +
 "  					+' DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS '  " + Environment.NewLine +
 "  					+ 'FROM GROUP_USER_VIEW GV  '+ @STROMITDATA + '  ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0  '  " + Environment.NewLine +
 "  					+ 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '+ @STRSUBCONDITION +') '  " + Environment.NewLine +
 "  					+ @STRRANGE + ' AND ( ' + @STRTIME +')) '+ @STRCONDITION;  " + Environment.NewLine +
 "               " + Environment.NewLine +
 "  				SET @STR = @STR + ' AND((' + @STRTIME + ') OR DLT.COMPUTER_USER_ID IS NULL)';          " + Environment.NewLine +
 "  		 END  " + Environment.NewLine +
 "       ELSE  " + Environment.NewLine +
 "  		 BEGIN  " + Environment.NewLine +
 "  				SET @STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS [GROUPPARENT], '   " + Environment.NewLine +
 "  					+ 'GV.GROUP_NAME AS [COMPUTERGROUPNAME], COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], '  " + Environment.NewLine +
 "  					+' DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS '  " + Environment.NewLine +
 "  					+ 'FROM GROUP_USER_VIEW GV  '+ @STROMITDATA + '  ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0  '  " + Environment.NewLine +
 "  					+ 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '+ @STRSUBCONDITION +') '  " + Environment.NewLine +
 "  					+ @STRRANGE +') ' + @STRCONDITION;  " + Environment.NewLine +
 "  		 END      " + Environment.NewLine +
 "  		  " + Environment.NewLine +
 "  		SET @STR = @STR + ' ORDER BY 8 DESC ';  " + Environment.NewLine +
 "       EXECUTE  (@STR)   " + Environment.NewLine +
 "  END;  ";
            // As with the per-computer script, this value is also left in
            // strCmd_AP_SP_Report_ALTER until the next builder overwrites it.
            return strCmd_AP_SP_Report_ALTER;
        }

        /// <summary>
        /// Returns a CREATE script for a procedure that adds or removes one allowed-list row for a
        /// device list and group pair. Because it uses CREATE rather than ALTER, running the script
        /// against a database that already has this procedure raises an error.
        /// </summary>
        public string CREATE_ALLOWED_LIST_PUT_AP_MIGR()
        {
            // The procedure counts rows matching DEVICELIST_ID and GROUP_ID into @PRODUCT_COUNT.
            // That variable is VARCHAR, and comparing it with 0 converts it back to an integer.
            // With count 0 and @ACTIVE_STATUS 1, one row is inserted carrying @FILTER_STATUS. With
            // a nonzero count and @ACTIVE_STATUS 0, every matching row is deleted. The other two
            // combinations change nothing, so an existing row keeps its old FILTER_STATUS even
            // when a new one is passed. No path assigns @RET_VAL anything but 0, and it is
            // returned as a one-row result set named RET_VAL rather than as a return code.
            string strCmd_SP_ALLOWED_LIST_PUT_AP_MIGR = " CREATE PROCEDURE dbo.[ALLOWED_LIST_PUT_AP_MIGR]  " + Environment.NewLine +
                              "                              @ACTIVE_STATUS SMALLINT,  " + Environment.NewLine +
                              "                              @DEVICE_LIST_ID INTEGER,  " + Environment.NewLine +
                              "                              @GROUP_ID INTEGER,  " + Environment.NewLine +
                              "                              @FILTER_STATUS SMALLINT  " + Environment.NewLine +
                              "                              AS  " + Environment.NewLine +
                              "                              DECLARE @PRODUCT_COUNT VARCHAR(50);  " + Environment.NewLine +
							  " 							 DECLARE @RET_VAL INTEGER; " + Environment.NewLine +
                              "                              BEGIN  " + Environment.NewLine +
                              "                              SET @RET_VAL = 0;  " + Environment.NewLine +
                              "                              /* inserting product id to the allowed list table */  " + Environment.NewLine +
                              "                              SET @PRODUCT_COUNT = 0;  " + Environment.NewLine +
                              "                              SELECT @PRODUCT_COUNT=COUNT(*) FROM DEVICE_ALLOWEDLIST_TABLE WHERE DEVICELIST_ID = @DEVICE_LIST_ID AND GROUP_ID = @GROUP_ID ;  " + Environment.NewLine +
                              "                              IF (@PRODUCT_COUNT = 0 AND @ACTIVE_STATUS = 1)   " + Environment.NewLine +
                              "                              BEGIN  " + Environment.NewLine +
                              "                              INSERT INTO DEVICE_ALLOWEDLIST_TABLE (  " + Environment.NewLine +
                              "                              DEVICELIST_ID, ACTIVE_STATUS, GROUP_ID, FILTER_STATUS)  " + Environment.NewLine +
                              "                              VALUES (  " + Environment.NewLine +
                              "                              @DEVICE_LIST_ID, @ACTIVE_STATUS, @GROUP_ID,@FILTER_STATUS);  " + Environment.NewLine +
                              "                              END  " + Environment.NewLine +
                              "                              ELSE  " + Environment.NewLine +
                              "                              BEGIN  " + Environment.NewLine +
                              "                              IF (@PRODUCT_COUNT <> 0 AND @ACTIVE_STATUS = 0)   " + Environment.NewLine +
                              "                              BEGIN  " + Environment.NewLine +
                              "                              DELETE FROM DEVICE_ALLOWEDLIST_TABLE WHERE DEVICELIST_ID = @DEVICE_LIST_ID AND GROUP_ID = @GROUP_ID;  " + Environment.NewLine +
                              "                              SET @RET_VAL = 0;  " + Environment.NewLine +
                              "                              END  " + Environment.NewLine +
                              "                              END  " + Environment.NewLine +
							  " 							 SELECT @RET_VAL AS [RET_VAL]; " + Environment.NewLine +
                              "                              END; ";
            // Hands back the script text; creating the procedure is left to whoever executes it.
            return strCmd_SP_ALLOWED_LIST_PUT_AP_MIGR;

        }

        public string ALTER_TOPTEN_COMPUTER_GET_BR()
        {
            // @OPERATOR_ROLE 0 queries all computers. A role above 0 adds OPERATOR_GROUP_TABLE and
            // embeds @OPERATOR_ID as a literal, restricting results to that operator's groups.
            // Neither branch assigns @STR for other values. The exclude filter is used only when
            // EXCLUDE_TABLE has rows and SETTINGS_TABLE's ENABLE_EXCLUDE_LST is nonzero. It drops
            // a URL if any pattern appears anywhere in it, ignoring case, so the pattern 'mail'
            // drops a URL containing 'MAIL'. With @IDLE_TIME_STATUS 1, @DISPLAY_IDLETIME_URLS 0
            // and @IDLE_TIME 600, rows need SESSION_PERIOD < 600. Grouping by COMPUTER_NAME then
            // ORDER BY 2 sorts by SESSIONPERIOD, and TOP 10 takes the largest.
            string strAlterREPTOPN = "   ALTER PROCEDURE [dbo].[TOPTEN_COMPUTER_GET_BR] " + Environment.NewLine +
                                  "   @STRCONDITION VARCHAR(MAX), " + Environment.NewLine +
                                  "   @STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                                  "   @STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                                  "   @STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                                  "   @STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
                                  "   @STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                                  "   @STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                                  "   @STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
                                  "   @IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
                                  "   @DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
                                  "   @IDLE_TIME INTEGER, " + Environment.NewLine +
                                  "   @OPERATOR_ID INTEGER, " + Environment.NewLine +
                                  "   @OPERATOR_ROLE INTEGER " + Environment.NewLine +
                                  "   AS " + Environment.NewLine +
                                  "   DECLARE  @URL_COUNT INTEGER; " + Environment.NewLine +
                                  "   DECLARE  @STR VARCHAR(MAX); " + Environment.NewLine +
                                  "   DECLARE  @STRTIME VARCHAR(MAX); " + Environment.NewLine +
                                  "   DECLARE  @ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
                                  "   BEGIN " + Environment.NewLine +
                                  "    SET @URL_COUNT = 0; " + Environment.NewLine +
                                  "    SET  @ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
                                  "    SET @STRTIME = ''; " + Environment.NewLine +
                                   "     /*GROUP_TOPN_VIEW_BR->GROUP_PC_VIEW_BR (Ver 4.3.3.1)*/ " + Environment.NewLine +
                                   "     IF (@OPERATOR_ROLE=0)  " + Environment.NewLine +
                                   "           BEGIN " + Environment.NewLine +
                                   " 		  	  SET @STR = 'SELECT TOP 10 COMPUTER_NAME AS COMPUTERNAME, CAST(SUM(ACTIVE_PERIOD) AS INT) AS SESSIONPERIOD FROM' " + Environment.NewLine +
                                   " 				   + ' URL_LOG_TABLE ULT,URL_MASTER_TABLE UMT, GROUP_PC_VIEW_BR GV '			 " + Environment.NewLine +
                                   " 				   + ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND UMT.URL_ID = ULT.URL_MST_ID ' " + Environment.NewLine +
                                   " 				   + @STRCONDITION; " + Environment.NewLine +
                                   "          END " + Environment.NewLine +
                                   " 	 ELSE IF(@OPERATOR_ROLE>0)  " + Environment.NewLine +
                                   "          BEGIN " + Environment.NewLine +
                                   "               SET @STR = 'SELECT TOP 10 COMPUTER_NAME AS COMPUTERNAME, CAST(SUM(ACTIVE_PERIOD) AS INT) AS SESSIONPERIOD FROM ' " + Environment.NewLine +
                                   "                 + ' URL_LOG_TABLE ULT,URL_MASTER_TABLE UMT, GROUP_PC_VIEW_BR GV, OPERATOR_GROUP_TABLE O ' " + Environment.NewLine +
                                   "                 + ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND O.GROUP_ID=GV.GROUP_ID AND UMT.URL_ID = ULT.URL_MST_ID  AND '  " + Environment.NewLine +
                                   " 				+ ' O.OPERATOR_ID= '+CAST(@OPERATOR_ID AS NVARCHAR(10)) +' ' " + Environment.NewLine +
                                   "                 + @STRCONDITION; " + Environment.NewLine +
                                   "          END " + Environment.NewLine +
                                   "     /* EXCLUDE LIST */ " + Environment.NewLine +
                                   "      SELECT @URL_COUNT=COUNT(*) FROM EXCLUDE_TABLE; " + Environment.NewLine +
                                   "      SELECT @ENABLE_EXCLUDE_LST=ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE; " + Environment.NewLine +
                                   "      IF (@ENABLE_EXCLUDE_LST = 0)  " + Environment.NewLine +
                                   "       BEGIN " + Environment.NewLine +
                                   "           SET @URL_COUNT = 0; " + Environment.NewLine +
                                   "       END " + Environment.NewLine +
                                   " SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                                   "         SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                                   "         SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                                   "         SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END;    " + Environment.NewLine +
                                   "         SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                                   "         SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END;  " + Environment.NewLine +
                                   "         SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                                   " 	  IF (@STRTIME <> '')  " + Environment.NewLine +
                                   "        BEGIN " + Environment.NewLine +
                                   "           SET @STR = @STR + ' AND(' +@STRTIME +')'; " + Environment.NewLine +
                                   "        END " + Environment.NewLine +
                                   " 	    IF (@URL_COUNT > 0)  " + Environment.NewLine +
                                   "         BEGIN " + Environment.NewLine +
                                   "           SET @STR = @STR + ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; " + Environment.NewLine +
                                   "        END " + Environment.NewLine +
                                   "   /* URL TIMEOUT */ " + Environment.NewLine +
                                   "      IF (@IDLE_TIME_STATUS = 1)  " + Environment.NewLine +
                                   "      BEGIN " + Environment.NewLine +
                                   "       IF(@DISPLAY_IDLETIME_URLS = 0)  " + Environment.NewLine +
                                   "       BEGIN " + Environment.NewLine +
                                   "           SET @STR = @STR + ' AND SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(10)); " + Environment.NewLine +
                                   "       END " + Environment.NewLine +
                                   "      END " + Environment.NewLine +
                                    "      SET @STR = @STR + ' GROUP BY COMPUTER_NAME ORDER BY 2 DESC'; " + Environment.NewLine +
                                    "      EXECUTE (@STR)  " + Environment.NewLine +
                                   "   END ";
            // Returned as text only; the ALTER succeeds only where TOPTEN_COMPUTER_GET_BR already
            // exists.
            return strAlterREPTOPN;
        }

    }



}
