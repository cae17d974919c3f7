/*
 * Builds the text of a SQL Server ALTER PROCEDURE script that redefines
 * SITES_VISITED_GET_PCMODE_BR, which assembles a visited-URL report query as dynamic SQL and runs
 * it with sp_executesql. The C# side only concatenates literal lines joined by Environment.NewLine
 * and returns the result, so nothing touches a database here and the caller must send the text to
 * the server. Because the script uses ALTER rather than CREATE, the procedure must already exist
 * on the target database when the returned script runs.
 */
using System;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_4_0
    {
        public string ALTER_SITES_VISITED_GET_PCMODE_BR()
        {
            // The day fragments are shifted by one before use: '=1' becomes '=2' for Monday, and
            // so on, with Sunday's '=0' becoming '=1'. Each non-empty fragment is wrapped in
            // parentheses and OR-joined in Monday-to-Sunday order. For example, Monday 'X=1' and
            // Friday 'Y=5' give @STRTIME '(X=2) OR (Y=6)'. A NULL day fails the <> '' test and is
            // skipped. @URL_COUNT is forced to 0 when ENABLE_EXCLUDE_LST is 0, which turns off the
            // case-insensitive LIKE '%url%' exclusion. @STRCASEDISPLAYIDLETIME embeds the literal
            // idle values, e.g. 'CASE WHEN 1 =1 AND 1=1 AND SESSION_PERIOD> 300 ...' to yield
            // DISPLAY_IDLE_TIME.
            string strSITES_VISITED_GET_PCMODE_BR = " ALTER PROCEDURE [dbo].[SITES_VISITED_GET_PCMODE_BR] " + Environment.NewLine +
                                                    "   @STRCONDITION VARCHAR(MAX)= default, " + Environment.NewLine +
                                                    "   @STRSUBCONDITION VARCHAR(MAX)= default, " + Environment.NewLine +
                                                    "   @STRRANGE VARCHAR(2000)= default, " + Environment.NewLine +
                                                    "   @INTSORT INTEGER= default, " + Environment.NewLine +
                                                    "   @STRSORT VARCHAR(5)= default, " + Environment.NewLine +
                                                    "   @STRSUNDAY VARCHAR(1300)= default, " + Environment.NewLine +
                                                    "   @STRMONDAY VARCHAR(1300)= default, " + Environment.NewLine +
                                                    "   @STRTUESDAY VARCHAR(1300)= default, " + Environment.NewLine +
                                                    "   @STRWEDNESDAY VARCHAR(1300)= default, " + Environment.NewLine +
                                                    "   @STRTHURSDAY VARCHAR(1300)= default, " + Environment.NewLine +
                                                    "   @STRFRIDAY VARCHAR(1300)= default, " + Environment.NewLine +
                                                    "   @STRSATURDAY VARCHAR(1300)= default, " + Environment.NewLine +
                                                    "   @IDLE_TIME_STATUS SMALLINT= default, " + Environment.NewLine +
                                                    "   @DISPLAY_IDLETIME_URLS SMALLINT= default, " + Environment.NewLine +
                                                    "   @IDLE_TIME INTEGER= default, " + Environment.NewLine +
                                                    "   @OMIT_DATA SMALLINT= default " + Environment.NewLine +
                                                    " AS " + Environment.NewLine +
                                                    " DECLARE  @URL_COUNT INTEGER; " + Environment.NewLine +
                                                    " DECLARE  @STR NVARCHAR(MAX); " + Environment.NewLine +
                                                    " DECLARE  @STRTIME VARCHAR(MAX); " + Environment.NewLine +
                                                    " DECLARE  @STRURLTIMEOUT VARCHAR(1000); " + Environment.NewLine +
                                                    " DECLARE  @ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
                                                    " DECLARE  @STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine +
                                                    " DECLARE  @GROUPPARENT VARCHAR(100); " + Environment.NewLine +
                                                    " DECLARE  @COMPUTERGROUPNAME VARCHAR(100); " + Environment.NewLine +
                                                    " DECLARE  @COMPUTERNAME VARCHAR(63); " + Environment.NewLine +
                                                    " DECLARE  @USERNAME VARCHAR(192); " + Environment.NewLine +
                                                    " DECLARE  @URL VARCHAR(257); " + Environment.NewLine +
                                                    " DECLARE  @VISITEDTIME DATETIME; " + Environment.NewLine +
                                                    " DECLARE  @SESSIONPERIOD INTEGER; " + Environment.NewLine +
                                                    " DECLARE  @DISPLAY_IDLE_TIME SMALLINT; " + Environment.NewLine +
                                                    " DECLARE  @COMPUTER_ALIAS VARCHAR(63); " + Environment.NewLine +
                                                    " DECLARE  @ACTIVEPERIOD INTEGER; " + Environment.NewLine +
                                                    " DECLARE  @STRCASEDISPLAYIDLETIME NVARCHAR(1000); " + Environment.NewLine +
                                                    " BEGIN " + Environment.NewLine +
                                                    "       SET NOCOUNT ON; " + Environment.NewLine +
                                                    "       SET @URL_COUNT = 0; " + Environment.NewLine +
                                                    "       SET @ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
                                                    "       SET @STRTIME = ''; " + Environment.NewLine +
                                                    "       SET @STRURLTIMEOUT=''; " + Environment.NewLine +
                                                    "       SET @STR_EXCLUDE=''; " + Environment.NewLine +
                                                    "       /* EXCLUDE LIST */ " + Environment.NewLine +
                                                    "       SELECT @URL_COUNT=COUNT(*) FROM EXCLUDE_TABLE; " + Environment.NewLine +
                                                    "       SELECT @ENABLE_EXCLUDE_LST=ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE; " + Environment.NewLine +
                                                    "         IF (@ENABLE_EXCLUDE_LST = 0)  " + Environment.NewLine +
                                                    " \t\t  BEGIN " + Environment.NewLine +
                                                    " \t\t\t   SET @URL_COUNT = 0; " + Environment.NewLine +
                                                    " \t\t  END " + Environment.NewLine +
                                                    "                 SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                                                    " \t\t\t\tSET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                                                    " \t\t\t\tSET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                                                    " \t\t\t\tSET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END;    " + Environment.NewLine +
                                                    " \t\t\t\tSET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                                                    " \t\t\t\tSET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END;  " + Environment.NewLine +
                                                    " \t\t\t\tSET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                                                    " \t  IF(@STRRANGE IS NULL) " + Environment.NewLine +
                                                    " \t  BEGIN " + Environment.NewLine +
                                                    " \t  SET @STRRANGE=' '; " + Environment.NewLine +
                                                    " \t  END " + Environment.NewLine +
                                                    " \t  SET @STRCASEDISPLAYIDLETIME= 'CASE WHEN '+ CAST(@IDLE_TIME_STATUS AS NVARCHAR(5)) + ' =1 AND ' + CAST(@DISPLAY_IDLETIME_URLS AS NVARCHAR(5)) +'=1 AND SESSION_PERIOD> '+ CAST(@IDLE_TIME AS NVARCHAR(5)) +' THEN  1  ELSE  0  END '; " + Environment.NewLine +
                                                    "       IF(@OMIT_DATA=0)  " + Environment.NewLine +
                                                    " \t\t  BEGIN " + Environment.NewLine +
                                                    " \t\t  /* DO NOT OMIT USERS WITH NO DATA*/ " + Environment.NewLine +
                                                    " \t\t\t   IF (@URL_COUNT > 0)  " + Environment.NewLine +
                                                    " \t\t\t\tBEGIN " + Environment.NewLine +
                                                    " \t\t\t\t\tSET @STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; " + Environment.NewLine +
                                                    " \t\t\t\tEND " + Environment.NewLine +
                                                    " \t\t\t  IF (@IDLE_TIME_STATUS = 1)  " + Environment.NewLine +
                                                    " \t\t\t\t\tBEGIN " + Environment.NewLine +
                                                    " \t\t\t\t\t\tIF(@DISPLAY_IDLETIME_URLS = 0)  " + Environment.NewLine +
                                                    " \t\t\t\t\t\t BEGIN " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\tSET @STRURLTIMEOUT = ' AND SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(100)); " + Environment.NewLine +
                                                    " \t\t\t\t\t\t END " + Environment.NewLine +
                                                    " \t\t\t\t\tEND " + Environment.NewLine +
                                                    " \t\t\t\t IF (@STRTIME <> '')  " + Environment.NewLine +
                                                    " \t\t\t\t\t\tBEGIN " + Environment.NewLine +
                                                    " \t\t\t\t\t\t   IF(@STRURLTIMEOUT <>'')  " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t BEGIN " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t  SET @STR = 'SELECT DISTINCT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =GV.PARENT_ID) AS ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t + 'GROUPPARENT, GV.GROUP_NAME AS COMPUTERGROUPNAME, COMPUTER_NAME AS COMPUTERNAME, USER_NAME AS USERNAME, UMT.URL AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD, COMPUTER_ALIAS AS COMPUTER_ALIAS,ACTIVE_PERIOD AS ACTIVEPERIOD, ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t+ @STRCASEDISPLAYIDLETIME + ' AS DISPLAY_IDLE_TIME FROM  URL_LOG_TABLE ULT ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t+' INNER JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID '  " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t+' RIGHT JOIN GROUP_PC_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t+ 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT '+ @STRSUBCONDITION +') ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t+ @STRRANGE +' AND( '+ @STRTIME +')' + @STRURLTIMEOUT + @STR_EXCLUDE +' ) ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t+ @STRCONDITION;  " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t  SET @STR = @STR + ' AND((' + @STRTIME + ') OR VISITED_TIME IS NULL)';     " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t END " + Environment.NewLine +
                                                    " \t\t\t\t\t\t  ELSE " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t BEGIN " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t SET @STR = 'SELECT DISTINCT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =GV.PARENT_ID) AS ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t + 'GROUPPARENT, GV.GROUP_NAME AS COMPUTERGROUPNAME, COMPUTER_NAME AS COMPUTERNAME, USER_NAME AS USERNAME, UMT.URL AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD, COMPUTER_ALIAS AS COMPUTER_ALIAS,ACTIVE_PERIOD AS ACTIVEPERIOD, ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t+ @STRCASEDISPLAYIDLETIME + ' AS DISPLAY_IDLE_TIME  FROM  URL_LOG_TABLE ULT ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t+' INNER JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID '  " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t+' RIGHT JOIN GROUP_PC_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t+ 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT  '+ @STRSUBCONDITION +') ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t+ @STRRANGE +' AND( '+ @STRTIME + ') '+ @STR_EXCLUDE + ') ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t+ @STRCONDITION; " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t  SET @STR = @STR + ' AND((' + @STRTIME + ') OR VISITED_TIME IS NULL)';     " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t END " + Environment.NewLine +
                                                    " \t\t\t\t\t\tEND " + Environment.NewLine +
                                                    " \t\t\t\t   ELSE " + Environment.NewLine +
                                                    " \t\t\t\t\t\tBEGIN " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\tIF(@STRURLTIMEOUT <>'')  " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t BEGIN " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t SET @STR = ' SELECT DISTINCT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =GV.PARENT_ID) AS ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t  + 'GROUPPARENT, GV.GROUP_NAME AS COMPUTERGROUPNAME, COMPUTER_NAME AS COMPUTERNAME, USER_NAME AS USERNAME, UMT.URL AS URL , VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD, COMPUTER_ALIAS AS COMPUTER_ALIAS,ACTIVE_PERIOD AS ACTIVEPERIOD, ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t  + @STRCASEDISPLAYIDLETIME +' AS DISPLAY_IDLE_TIME FROM  URL_LOG_TABLE ULT ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t+' INNER JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID '  " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t+' RIGHT JOIN GROUP_PC_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t  + 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT '+ @STRSUBCONDITION +') ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t  + @STRRANGE + @STRURLTIMEOUT +') ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t  + @STR_EXCLUDE + @STRCONDITION;  " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t END " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t ELSE " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t BEGIN " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t SET @STR = ' SELECT DISTINCT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =GV.PARENT_ID) AS ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t  + 'GROUPPARENT, GV.GROUP_NAME AS COMPUTERGROUPNAME, COMPUTER_NAME AS COMPUTERNAME, USER_NAME AS USERNAME, UMT.URL AS URL , VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD, COMPUTER_ALIAS AS COMPUTER_ALIAS,ACTIVE_PERIOD AS ACTIVEPERIOD, ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t  + @STRCASEDISPLAYIDLETIME + ' AS DISPLAY_IDLE_TIME FROM  URL_LOG_TABLE ULT ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t+' INNER JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID '  " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t+' RIGHT JOIN GROUP_PC_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t  + 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT '+ @STRSUBCONDITION +') ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t  + @STRRANGE +') ' " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t\t  + @STR_EXCLUDE + @STRCONDITION;  " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t\t END " + Environment.NewLine +
                                                    " \t\t\t\t\t\tEND " + Environment.NewLine +
                                                    " \t\t\t  /* URL TIMEOUT */ " + Environment.NewLine +
                                                    " \t\t\t  IF (@IDLE_TIME_STATUS = 1)  " + Environment.NewLine +
                                                    " \t\t\t\t\t BEGIN " + Environment.NewLine +
                                                    " \t\t\t\t\t   IF(@DISPLAY_IDLETIME_URLS = 0)  " + Environment.NewLine +
                                                    " \t\t\t\t\t\t   BEGIN " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t /*STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;*/ " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t  SET @STR = @STR + ' AND (SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(100)) + ' OR SESSION_PERIOD IS NULL)'; " + Environment.NewLine +
                                                    " \t\t\t\t\t\t   END " + Environment.NewLine +
                                                    " \t\t\t\t\tEND " + Environment.NewLine +
                                                    " \t\t  END/*EOF @OMIT_DATA=0*/ " + Environment.NewLine +
                                                    "        ELSE IF(@OMIT_DATA=1)  " + Environment.NewLine +
                                                    " \t\t\tBEGIN " + Environment.NewLine +
                                                    " \t\t    /*OMIT USERS WITH NO DATA*/ " + Environment.NewLine +
                                                    " \t\t\t   SET @STR = ' SELECT DISTINCT(SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine +
                                                    " \t\t\t\t+ 'GROUPPARENT, GV.GROUP_NAME AS COMPUTERGROUPNAME, COMPUTER_NAME AS COMPUTERNAME, USER_NAME AS USERNAME, UMT.URL AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD, COMPUTER_ALIAS AS COMPUTER_ALIAS,ACTIVE_PERIOD AS ACTIVEPERIOD, ' " + Environment.NewLine +
                                                    " \t\t\t\t+ @STRCASEDISPLAYIDLETIME + ' AS DISPLAY_IDLE_TIME FROM GROUP_PC_VIEW_BR GV , URL_LOG_TABLE ULT, URL_MASTER_TABLE UMT  ' " + Environment.NewLine +
                                                    " \t\t\t\t+ ' WHERE UMT.URL_ID = ULT.URL_MST_ID AND ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '+ @STRCONDITION; " + Environment.NewLine +
                                                    " \t\t\t\t IF (@STRTIME <> '')  " + Environment.NewLine +
                                                    " \t\t\t\t\t  BEGIN " + Environment.NewLine +
                                                    " \t\t\t\t\t\t   SET @STR = @STR + ' AND(' + @STRTIME + ')'; " + Environment.NewLine +
                                                    " \t\t\t\t\t  END " + Environment.NewLine +
                                                    " \t\t\t\tIF (@URL_COUNT > 0)  " + Environment.NewLine +
                                                    " \t\t\t\t\t  BEGIN " + Environment.NewLine +
                                                    " \t\t\t\t\t\t  SET @STR = @STR + ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; " + Environment.NewLine +
                                                    " \t\t\t\t\t  END " + Environment.NewLine +
                                                    " \t\t\t\t /* URL TIMEOUT */ " + Environment.NewLine +
                                                    " \t\t\t\tIF (@IDLE_TIME_STATUS = 1)  " + Environment.NewLine +
                                                    " \t\t\t\t\t  BEGIN " + Environment.NewLine +
                                                    " \t\t\t\t\t\t   IF(@DISPLAY_IDLETIME_URLS = 0)  " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t BEGIN " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t   SET @STR = @STR + ' AND SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(100)); " + Environment.NewLine +
                                                    " \t\t\t\t\t\t\t END " + Environment.NewLine +
                                                    " \t\t\t\t\t  END " + Environment.NewLine +
                                                    " \t\t    END/*EOF @OMIT_DATA=1*/ " + Environment.NewLine +
                                                    "       SET @STR = @STR + ' ORDER BY 1,2,3,4, ' + CAST(@INTSORT AS NVARCHAR(5)) + ' ' + CAST(@STRSORT AS NVARCHAR(5)); " + Environment.NewLine +
                                                    " \t  DECLARE  @intCount INT = 0; " + Environment.NewLine +
                                                    " \t   EXECUTE sp_executesql @STR\t " + Environment.NewLine +
                                                    "  END; ";
            // The returned text still contains the caller's day, range and condition placeholders
            // only as procedure parameters. Those are filled when the procedure is called, not
            // when this string is built. The result ends with ' ORDER BY 1,2,3,4, ' plus @INTSORT
            // and @STRSORT, so @INTSORT must be a valid select-list position and @STRSORT a sort
            // direction. In the OMIT_DATA=0 path, the idle filter adds 'OR SESSION_PERIOD IS NULL'
            // and the time filter adds 'OR VISITED_TIME IS NULL'. This keeps the unmatched
            // right-join rows that the OMIT_DATA=1 path drops.
            return strSITES_VISITED_GET_PCMODE_BR;
        }

    }
}
