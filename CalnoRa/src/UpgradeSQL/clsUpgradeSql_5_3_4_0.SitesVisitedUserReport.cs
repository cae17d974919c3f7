/*
 * Builds the text of a T-SQL ALTER PROCEDURE script for a report over URL log data. The procedure
 * turns its string and flag parameters into one dynamic SELECT. It merges the per-day time filters
 * into one OR expression and adds an exclude-URL test and an idle-time test when the settings call
 * for them. It then picks a join shape by @OMIT_DATA, appends an ORDER BY and runs the text with
 * EXECUTE. The method opens no connection; it only assembles and returns the script.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
namespace CalnoRa.UpgradeSQL
{
   //Managing Procedures and Functions Here
    partial class clsUpgradeSql_5_3_4_0
    {
        #region ALTER_SITES_VISITED_GET_USERMODE_BR
       public string ALTER_SITES_VISITED_GET_USERMODE_BR()
        {
            // REPLACE raises every '=digit' in a day string by one: '=1' becomes '=2' for Monday,
            // and so on up to Saturday, with Sunday's '=0' becoming '=1'. Each non-empty day is
            // wrapped in parentheses and joined with OR. For example, Monday 'X=1' and Friday
            // 'Y=5', with the other days empty, give @STRTIME '(X=2) OR (Y=6)'. If every day is
            // empty, there is no time filter. @URL_COUNT is set to zero when ENABLE_EXCLUDE_LST is
            // 0, and it stays 0 if SETTINGS_TABLE is empty. So the LIKE exclusion is added only
            // when that setting is on and EXCLUDE_TABLE has rows. DISPLAY_IDLE_TIME is 1 only when
            // both idle flags are 1 and SESSION_PERIOD exceeds @IDLE_TIME.
            string str=" ALTER PROCEDURE [dbo].[SITES_VISITED_GET_USERMODE_BR] "+System.Environment.NewLine+
"   @STRCONDITION VARCHAR(MAX), "+System.Environment.NewLine+
"   @STRSUBCONDITION VARCHAR(MAX), "+System.Environment.NewLine+
"   @STRRANGE VARCHAR(2000), "+System.Environment.NewLine+
"   @INTSORT INTEGER, "+System.Environment.NewLine+
"   @STRSORT VARCHAR(5), "+System.Environment.NewLine+
"   @STRSUNDAY VARCHAR(1300), "+System.Environment.NewLine+
"   @STRMONDAY VARCHAR(1300), "+System.Environment.NewLine+
"   @STRTUESDAY VARCHAR(1300), "+System.Environment.NewLine+
"   @STRWEDNESDAY VARCHAR(1300), "+System.Environment.NewLine+
"   @STRTHURSDAY VARCHAR(1300), "+System.Environment.NewLine+
"   @STRFRIDAY VARCHAR(1300), "+System.Environment.NewLine+
"   @STRSATURDAY VARCHAR(1300), "+System.Environment.NewLine+
"   @IDLE_TIME_STATUS SMALLINT, "+System.Environment.NewLine+
"   @DISPLAY_IDLETIME_URLS SMALLINT, "+System.Environment.NewLine+
"   @IDLE_TIME INTEGER, "+System.Environment.NewLine+
"   @OMIT_DATA SMALLINT "+System.Environment.NewLine+
" AS "+System.Environment.NewLine+
" DECLARE  @URL_COUNT INTEGER; "+System.Environment.NewLine+
" DECLARE  @STR VARCHAR(MAX); "+System.Environment.NewLine+
" DECLARE  @STRTIME VARCHAR(MAX); "+System.Environment.NewLine+
" DECLARE  @STRURLTIMEOUT VARCHAR(1000); "+System.Environment.NewLine+
" DECLARE  @ENABLE_EXCLUDE_LST SMALLINT; "+System.Environment.NewLine+
" DECLARE  @STR_EXCLUDE VARCHAR(1000); "+System.Environment.NewLine+
" DECLARE @DISPLAY_IDLE_TIME INTEGER =0; "+System.Environment.NewLine+
" DECLARE  @STRCASEDISPLAYIDLETIME NVARCHAR(1000); "+System.Environment.NewLine+
" BEGIN "+System.Environment.NewLine+
"       SET @URL_COUNT = 0; "+System.Environment.NewLine+
"       SET @ENABLE_EXCLUDE_LST = 0; "+System.Environment.NewLine+
"       SET @STRTIME = ''; "+System.Environment.NewLine+
"       SET @STRURLTIMEOUT=''; "+System.Environment.NewLine+
"       SET @STR_EXCLUDE=''; "+System.Environment.NewLine+
"        /* EXCLUDE LIST */ "+System.Environment.NewLine+
"       SELECT @URL_COUNT=COUNT(*) FROM EXCLUDE_TABLE ; "+System.Environment.NewLine+
"       SELECT @ENABLE_EXCLUDE_LST=ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE; "+System.Environment.NewLine+
"       IF (@ENABLE_EXCLUDE_LST = 0)  "+System.Environment.NewLine+
"       BEGIN "+System.Environment.NewLine+
"            SET @URL_COUNT = 0; "+System.Environment.NewLine+
"       END "+System.Environment.NewLine+

"                 SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END;   "+System.Environment.NewLine+
" 				SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END;   "+System.Environment.NewLine+
" 				SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END;   "+System.Environment.NewLine+
" 				SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END;    "+System.Environment.NewLine+
" 				SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END;   "+System.Environment.NewLine+
" 				SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END;  "+System.Environment.NewLine+
" 				SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END;   "+System.Environment.NewLine+
" 	  	  IF(@STRRANGE IS NULL) "+System.Environment.NewLine+
" 	  BEGIN "+System.Environment.NewLine+
" 	  SET @STRRANGE=' '; "+System.Environment.NewLine+
" 	  END "+System.Environment.NewLine+
" 	  SET @STRCASEDISPLAYIDLETIME= 'CASE WHEN '+ CAST(@IDLE_TIME_STATUS AS NVARCHAR(5)) + ' =1 AND ' + CAST(@DISPLAY_IDLETIME_URLS AS NVARCHAR(5)) +'=1 AND SESSION_PERIOD> '+ CAST(@IDLE_TIME AS NVARCHAR(5)) +' THEN  1  ELSE  0  END '; "+System.Environment.NewLine+
"       IF(@OMIT_DATA=0)  "+System.Environment.NewLine+
"         BEGIN "+System.Environment.NewLine+
"         /* DO NOT OMIT USERS WITH NO DATA*/ "+System.Environment.NewLine+
"          IF (@URL_COUNT > 0)  "+System.Environment.NewLine+
"           BEGIN "+System.Environment.NewLine+
"               SET @STR_EXCLUDE= ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; "+System.Environment.NewLine+
"           END "+System.Environment.NewLine+
"          IF (@IDLE_TIME_STATUS = 1)  "+System.Environment.NewLine+
"          BEGIN "+System.Environment.NewLine+
"            IF(@DISPLAY_IDLETIME_URLS = 0)  "+System.Environment.NewLine+
"            BEGIN "+System.Environment.NewLine+
"              SET @STRURLTIMEOUT = ' AND SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(10)); "+System.Environment.NewLine+
"            END "+System.Environment.NewLine+
"          END "+System.Environment.NewLine+
"          IF (@STRTIME <> '')  "+System.Environment.NewLine+
"           BEGIN "+System.Environment.NewLine+
"              IF(@STRURLTIMEOUT <>'')  "+System.Environment.NewLine+
"              BEGIN "+System.Environment.NewLine+
"              SET @STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' "+System.Environment.NewLine+
"                 + 'GROUPPARENT, GV.GROUP_NAME AS USERGROUPNAME,USER_NAME AS USERNAME, COMPUTER_NAME AS COMPUTERNAME,  UMT.URL AS URL, VISITED_TIME AS VISITEDTIME, ' "+System.Environment.NewLine+
" 				+  'SESSION_PERIOD AS SESSIONPERIOD,COMPUTER_ALIAS AS COMPUTER_ALIAS ,ACTIVE_PERIOD AS ACTIVEPERIOD, ' "+System.Environment.NewLine+
"                 + @STRCASEDISPLAYIDLETIME +' AS DISPLAY_IDLE_TIME  FROM  URL_LOG_TABLE ULT ' "+System.Environment.NewLine+
" 				+ ' INNER JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID '  "+System.Environment.NewLine+
" 				+ ' RIGHT JOIN GROUP_USER_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' "+System.Environment.NewLine+
"                 + 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT '+ @STRSUBCONDITION  +') ' "+System.Environment.NewLine+
"                 + @STRRANGE +' AND( '+ @STRTIME +')' + @STRURLTIMEOUT + @STR_EXCLUDE + ' ) ' "+System.Environment.NewLine+
"                 + @STRCONDITION; "+System.Environment.NewLine+
"                SET @STR = @STR + ' AND((' + @STRTIME + ') OR VISITED_TIME IS NULL)'; "+System.Environment.NewLine+
"              END "+System.Environment.NewLine+
"              ELSE "+System.Environment.NewLine+
"              BEGIN "+System.Environment.NewLine+
"              SET @STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' "+System.Environment.NewLine+
"                 + 'GROUPPARENT, GV.GROUP_NAME AS USERGROUPNAME,USER_NAME AS USERNAME, COMPUTER_NAME AS COMPUTERNAME,  UMT.URL AS URL, VISITED_TIME AS VISITEDTIME, ' "+System.Environment.NewLine+
" 				+  'SESSION_PERIOD AS SESSIONPERIOD,COMPUTER_ALIAS AS COMPUTER_ALIAS ,ACTIVE_PERIOD AS ACTIVEPERIOD, ' "+System.Environment.NewLine+
"                 +  @STRCASEDISPLAYIDLETIME +' AS DISPLAY_IDLE_TIME FROM  URL_LOG_TABLE ULT ' "+System.Environment.NewLine+
" 				+ ' INNER JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID '  "+System.Environment.NewLine+
" 				+ ' RIGHT JOIN GROUP_USER_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' "+System.Environment.NewLine+
"                 + 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT  '+ @STRSUBCONDITION  +') ' "+System.Environment.NewLine+
"                 + @STRRANGE +' AND ( '+ @STRTIME +  ')' + @STR_EXCLUDE + ')' "+System.Environment.NewLine+
"                 + @STRCONDITION; "+System.Environment.NewLine+
"                SET @STR = @STR + ' AND((' + @STRTIME + ') OR VISITED_TIME IS NULL)'; "+System.Environment.NewLine+
"              END "+System.Environment.NewLine+
"           END "+System.Environment.NewLine+
"           ELSE "+System.Environment.NewLine+
"           BEGIN "+System.Environment.NewLine+
"              IF(@STRURLTIMEOUT <>'')  "+System.Environment.NewLine+
"              BEGIN "+System.Environment.NewLine+
"              SET @STR ='SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' "+System.Environment.NewLine+
"                 + 'GROUPPARENT, GV.GROUP_NAME AS USERGROUPNAME,USER_NAME AS USERNAME, COMPUTER_NAME AS COMPUTERNAME,  UMT.URL AS URL, VISITED_TIME AS VISITEDTIME, ' "+System.Environment.NewLine+
" 				+  'SESSION_PERIOD AS SESSIONPERIOD,COMPUTER_ALIAS AS COMPUTER_ALIAS ,ACTIVE_PERIOD AS ACTIVEPERIOD, ' "+System.Environment.NewLine+
"                 +  @STRCASEDISPLAYIDLETIME +' AS DISPLAY_IDLE_TIME FROM  URL_LOG_TABLE ULT ' "+System.Environment.NewLine+
" 				+ ' INNER JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID '  "+System.Environment.NewLine+
" 				+ ' RIGHT JOIN GROUP_USER_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' "+System.Environment.NewLine+
"                 + 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT '+ @STRSUBCONDITION  +') ' "+System.Environment.NewLine+
"                 + @STRRANGE + @STRURLTIMEOUT +') ' "+System.Environment.NewLine+
"                 + @STR_EXCLUDE + @STRCONDITION; "+System.Environment.NewLine+
"              END "+System.Environment.NewLine+
"              ELSE "+System.Environment.NewLine+
"              BEGIN "+System.Environment.NewLine+
"              SET @STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' "+System.Environment.NewLine+
"                 + 'GROUPPARENT, GV.GROUP_NAME AS USERGROUPNAME,USER_NAME AS USERNAME, COMPUTER_NAME AS COMPUTERNAME,  UMT.URL AS URL, VISITED_TIME AS VISITEDTIME, ' "+System.Environment.NewLine+
" 				+  'SESSION_PERIOD AS SESSIONPERIOD,COMPUTER_ALIAS AS COMPUTER_ALIAS ,ACTIVE_PERIOD AS ACTIVEPERIOD, ' "+System.Environment.NewLine+
"                 +  @STRCASEDISPLAYIDLETIME +' AS DISPLAY_IDLE_TIME FROM  URL_LOG_TABLE ULT ' "+System.Environment.NewLine+
" 				+ ' INNER JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID '  "+System.Environment.NewLine+
" 				+ ' RIGHT JOIN GROUP_USER_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' "+System.Environment.NewLine+
"                 + 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT  '+ @STRSUBCONDITION  +') ' "+System.Environment.NewLine+
"                 + @STRRANGE +') ' "+System.Environment.NewLine+
"                 + @STR_EXCLUDE + @STRCONDITION; "+System.Environment.NewLine+
"              END "+System.Environment.NewLine+
"           END "+System.Environment.NewLine+
"               /* URL TIMEOUT */ "+System.Environment.NewLine+
"           IF (@IDLE_TIME_STATUS = 1)  "+System.Environment.NewLine+
"           BEGIN "+System.Environment.NewLine+
"              IF(@DISPLAY_IDLETIME_URLS = 0)  "+System.Environment.NewLine+
"              BEGIN "+System.Environment.NewLine+
"                  SET @STR = @STR + ' AND (SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(10)) + ' OR SESSION_PERIOD IS NULL)'; "+System.Environment.NewLine+
"              END "+System.Environment.NewLine+
"           END "+System.Environment.NewLine+
"         END "+System.Environment.NewLine+
"       ELSE IF(@OMIT_DATA=1)  "+System.Environment.NewLine+
"         BEGIN "+System.Environment.NewLine+
"         /*OMIT USERS WITH NO DATA*/ "+System.Environment.NewLine+
"             SET @STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' "+System.Environment.NewLine+
"                 + 'GROUPPARENT, GV.GROUP_NAME AS USERGROUPNAME,USER_NAME AS USERNAME, COMPUTER_NAME AS COMPUTERNAME,  UMT.URL AS URL, VISITED_TIME AS VISITEDTIME, ' "+System.Environment.NewLine+
" 				+  'SESSION_PERIOD AS SESSIONPERIOD,COMPUTER_ALIAS AS COMPUTER_ALIAS ,ACTIVE_PERIOD AS ACTIVEPERIOD, ' "+System.Environment.NewLine+
"               +  @STRCASEDISPLAYIDLETIME +' AS DISPLAY_IDLE_TIME FROM GROUP_USER_VIEW_BR GV, URL_LOG_TABLE ULT ' "+System.Environment.NewLine+
" 				+ ' INNER JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' "+System.Environment.NewLine+
"               + 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '+ @STRCONDITION; "+System.Environment.NewLine+
"         		   IF (@STRTIME <> '')  "+System.Environment.NewLine+
"                 BEGIN "+System.Environment.NewLine+
"                      SET @STR = @STR + ' AND(' + @STRTIME + ')'; "+System.Environment.NewLine+
"                 END "+System.Environment.NewLine+
"                 IF (@URL_COUNT > 0)  "+System.Environment.NewLine+
"                 BEGIN "+System.Environment.NewLine+
"                     SET @STR = @STR + ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; "+System.Environment.NewLine+
"                 END "+System.Environment.NewLine+
"                  /* URL TIMEOUT */ "+System.Environment.NewLine+
"                 IF (@IDLE_TIME_STATUS = 1)  "+System.Environment.NewLine+
"                 BEGIN "+System.Environment.NewLine+
"                  IF(@DISPLAY_IDLETIME_URLS = 0)  "+System.Environment.NewLine+
"                  BEGIN "+System.Environment.NewLine+
"                    SET @STR = @STR + ' AND SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(10)); "+System.Environment.NewLine+
"                  END "+System.Environment.NewLine+
"                 END "+System.Environment.NewLine+
"         END "+System.Environment.NewLine+
"        SET @STR = @STR + ' ORDER BY 1, 2, 3, 4, ' + CAST(@INTSORT AS NVARCHAR(10)) + ' ' + CAST(@STRSORT AS NVARCHAR(10)); "+System.Environment.NewLine+
"         EXECUTE  (@STR)  "+System.Environment.NewLine+
"  END; ";            
            // When @OMIT_DATA is 0, the script RIGHT JOINs GROUP_USER_VIEW_BR and puts the range,
            // time and timeout tests inside the join condition. Users with no matching log rows
            // therefore still appear, with NULL log columns. The later 'OR VISITED_TIME IS NULL'
            // and 'OR SESSION_PERIOD IS NULL' terms keep those rows. When @OMIT_DATA is 1, a plain
            // join in WHERE drops such users. The ORDER BY sorts by group parent, group, user and
            // computer, then by the column position in @INTSORT in the @STRSORT direction. For
            // example, 7 DESC sorts by SESSIONPERIOD descending.
            return str;
        }
        #endregion ALTER_SITES_VISITED_GET_USERMODE_BR
    }
}
