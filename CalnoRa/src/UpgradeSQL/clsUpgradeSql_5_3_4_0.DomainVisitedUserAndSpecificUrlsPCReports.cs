/*
 * Both methods return T-SQL text that redefines a stored procedure; neither runs anything, so a
 * caller must execute the returned string against SQL Server. Each procedure builds a query string
 * from fragments the caller passes in, then runs it with EXECUTE. Both follow the same steps: join
 * up to seven per-weekday filters with OR, add an exclude-list test only when SETTINGS_TABLE
 * enables it and EXCLUDE_TABLE has rows, add an idle-time cap on SESSION_PERIOD, and sort by the
 * first four columns plus a caller-chosen column ordinal. The first lists visited domains per
 * user; the second lists URLs per computer that match one URL profile.
 */
using System;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_4_0
    {

        public string ALTER_DOMAIN_VISTED_GET_USERMODE_BR()
        {
            // Each weekday fragment has its day number raised by one before it is added; for
            // example, '=1' in @STRMONDAY becomes '=2', and Sunday's '=0' becomes '=1'. Non-empty
            // fragments are joined with OR, each in its own parentheses. A NULL @STRRANGE is set
            // to '' because, under default SQL Server settings, concatenating NULL would make the
            // whole query NULL. The inner query tests USERID.COMPUTER_USER_ID, so it only works
            // inside the APPLY. @STRRANGE, @STRCONDITION and the other fragments are pasted in
            // directly, so each must bring its own leading AND and spacing. Sorting uses ordinal
            // @INTSORT; ' desc ' is trimmed and uppercased to give DESC, and any other value gives
            // ASC.
            string ESTR = " ALTER PROCEDURE [dbo].[DOMAIN_VISTED_GET_USERMODE_BR] " + Environment.NewLine +
                            " @STRCONDITION VARCHAR(MAX), " + Environment.NewLine +
                            " @STRSUBCONDITION VARCHAR(MAX), " + Environment.NewLine +
                            " @STRRANGE VARCHAR(2000), " + Environment.NewLine +
                            " @INTSORT INTEGER, " + Environment.NewLine +
                            " @STRSORT VARCHAR(5), " + Environment.NewLine +
                            " @STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                            " @STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                            " @STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                            " @STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
                            " @STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                            " @STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                            " @STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
                            " @IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
                            " @DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
                            " @IDLE_TIME INTEGER, " + Environment.NewLine +
                            " @OMIT_DATA SMALLINT " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " DECLARE  @STRURLTIMEOUT VARCHAR(1000); " + Environment.NewLine +
                            " DECLARE  @URL_COUNT INTEGER; " + Environment.NewLine +
                            " DECLARE  @STR VARCHAR(MAX); " + Environment.NewLine +
                            " DECLARE  @STRTIME VARCHAR(MAX); " + Environment.NewLine +
                            " DECLARE  @ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
                            " DECLARE  @STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine +
                            " DECLARE  @STRQUERY VARCHAR(MAX); " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SET @URL_COUNT = 0; " + Environment.NewLine +
                            " SET @ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
                            " SET @STRTIME = ''; " + Environment.NewLine +
                            " SET  @STRURLTIMEOUT=''; " + Environment.NewLine +
                            " SET @STR_EXCLUDE=''; " + Environment.NewLine +
                            " /* EXCLUDE LIST */ " + Environment.NewLine +
                            " SELECT @URL_COUNT=COUNT(*) FROM EXCLUDE_TABLE; " + Environment.NewLine +
                            " SELECT @ENABLE_EXCLUDE_LST=ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE ; " + Environment.NewLine +
                            " IF (@ENABLE_EXCLUDE_LST = 0) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SET @URL_COUNT = 0; " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                            " SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END; " + Environment.NewLine +
                            " SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                            " SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                            " SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                            " SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                            " SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                            " IF(@STRRANGE IS NULL) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SET @STRRANGE=''; " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " IF(@OMIT_DATA=0) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " /* DO NOT OMIT USERS WITH NO DATA*/ " + Environment.NewLine +
                            " IF (@URL_COUNT > 0) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SET @STR_EXCLUDE = ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) +''%'') = 0'; " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " IF (@IDLE_TIME_STATUS = 1) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " IF(@DISPLAY_IDLETIME_URLS = 0) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SET @STRURLTIMEOUT = ' AND SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(10)); " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " IF (@STRTIME <> '') " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " IF(@STRURLTIMEOUT <>'') " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SET @STR = 'SELECT DISTINCT(DT.DOMAIN_URL) AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD,ACTIVE_PERIOD AS ACTIVEPERIOD ' " + Environment.NewLine +
                            " + ' FROM URL_LOG_TABLE ULT JOIN GROUP_USER_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON ULT.DOMAIN_ID= DT.DOMAIN_ID ' " + Environment.NewLine +
                            " + '  JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + Environment.NewLine +
                            " + ' AND ULT.COMPUTER_USER_ID= USERID.COMPUTER_USER_ID ' " + Environment.NewLine +
                            " + @STRRANGE +' AND( '+@STRTIME +')' + @STRURLTIMEOUT + @STR_EXCLUDE " + Environment.NewLine +
                            " + @STRCONDITION; " + Environment.NewLine +
                            " SET @STR = @STR + ' AND(' + @STRTIME + ')'; " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " ELSE " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SET  @STR = 'SELECT DISTINCT(DT.DOMAIN_URL) AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD,ACTIVE_PERIOD AS ACTIVEPERIOD ' " + Environment.NewLine +
                            " + ' FROM URL_LOG_TABLE ULT JOIN GROUP_USER_VIEW_BR GV ' " + Environment.NewLine +
                            " + ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON ULT.DOMAIN_ID= DT.DOMAIN_ID ' " + Environment.NewLine +
                            " + ' JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + Environment.NewLine +
                            " + ' AND ULT.COMPUTER_USER_ID= USERID.COMPUTER_USER_ID ' " + Environment.NewLine +
                            " + @STRRANGE +' AND ( '+ @STRTIME + ')' + @STR_EXCLUDE " + Environment.NewLine +
                            " + @STRCONDITION; " + Environment.NewLine +
                            " SET @STR = @STR + ' AND(' + @STRTIME + ')'; " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " /*STR = STR || ' AND(' || STRTIME || ')';*/ " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " ELSE " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " IF(@STRURLTIMEOUT <>'') " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SET @STR = 'SELECT DISTINCT(DT.DOMAIN_URL) AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD,ACTIVE_PERIOD AS ACTIVEPERIOD ' " + Environment.NewLine +
                            " + ' FROM URL_LOG_TABLE ULT JOIN GROUP_USER_VIEW_BR GV ' " + Environment.NewLine +
                            " + ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON ULT.DOMAIN_ID= DT.DOMAIN_ID ' " + Environment.NewLine +
                            " + ' JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + Environment.NewLine +
                            " + ' AND ULT.COMPUTER_USER_ID= USERID.COMPUTER_USER_ID ' " + Environment.NewLine +
                            " + @STRRANGE +@STRURLTIMEOUT " + Environment.NewLine +
                            " + @STR_EXCLUDE + @STRCONDITION; " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " ELSE " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SET @STR = 'SELECT DISTINCT(DT.DOMAIN_URL) AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD,ACTIVE_PERIOD AS ACTIVEPERIOD ' " + Environment.NewLine +
                            " + ' FROM URL_LOG_TABLE ULT JOIN GROUP_USER_VIEW_BR GV  ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON ULT.DOMAIN_ID= DT.DOMAIN_ID  ' " + Environment.NewLine +
                            " + ' JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + Environment.NewLine +
                            " + ' AND ULT.COMPUTER_USER_ID= USERID.COMPUTER_USER_ID ' " + Environment.NewLine +
                            " + @STRRANGE " + Environment.NewLine +
                            " + @STR_EXCLUDE + @STRCONDITION; " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " /* URL TIMEOUT */ " + Environment.NewLine +
                            " IF (@IDLE_TIME_STATUS = 1) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " IF(@DISPLAY_IDLETIME_URLS = 0) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " /*STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;*/ " + Environment.NewLine +
                            " SET @STR = @STR + ' AND SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(10)); " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " ELSE IF(@OMIT_DATA=1) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " /*OMIT USERS WITH NO DATA*/ " + Environment.NewLine +
                            " SET @STR = 'SELECT DISTINCT(DT.DOMAIN_URL) AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD,ACTIVE_PERIOD AS ACTIVEPERIOD ' " + Environment.NewLine +
                            " + ' FROM URL_LOG_TABLE ULT JOIN GROUP_USER_VIEW_BR GV  ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON ULT.DOMAIN_ID= DT.DOMAIN_ID   ' " + Environment.NewLine +
                            " + ' INNER JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + Environment.NewLine +
                            " + ' AND ULT.COMPUTER_USER_ID= USERID.COMPUTER_USER_ID  '+ @STRCONDITION; " + Environment.NewLine +
                            " IF (@STRTIME <> '') " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SET @STR = @STR + ' AND(' + @STRTIME+ ')'; " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " IF (@URL_COUNT > 0) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SET @STR = @STR + ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) +''%'') = 0'; " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " /* URL TIMEOUT */ " + Environment.NewLine +
                            " IF (@IDLE_TIME_STATUS = 1) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " IF(@DISPLAY_IDLETIME_URLS = 0) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SET @STR = @STR + ' AND SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(10)); " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " SET @STR = @STR ; " + Environment.NewLine +
                            " IF(@OMIT_DATA=0) " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SET @STRQUERY= 'WITH USERID AS (SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine +
                            " + ' GROUPPARENT, GROUP_NAME AS USERGROUPNAME, USER_NAME AS USERNAME, COMPUTER_NAME AS COMPUTERNAME,COMPUTER_ALIAS AS COMPUTER_ALIAS, COMPUTER_USER_ID FROM GROUP_USER_VIEW_BR GV ' + @STRSUBCONDITION + ') SELECT * FROM USERID OUTER APPLY ( ' + @STR +' ) STR ORDER BY 1,2,3,4,' + CAST(@INTSORT AS NVARCHAR(10))  + ' ' + (CASE WHEN UPPER(LTRIM(RTRIM(@STRSORT)))='DESC' THEN 'DESC' ELSE 'ASC' END); " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " ELSE " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SET @STRQUERY= 'WITH USERID AS (SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine +
                            " + ' GROUPPARENT, GROUP_NAME AS USERGROUPNAME, USER_NAME AS USERNAME, COMPUTER_NAME AS COMPUTERNAME,COMPUTER_ALIAS AS COMPUTER_ALIAS, COMPUTER_USER_ID FROM GROUP_USER_VIEW_BR GV  ' + @STRSUBCONDITION + ') SELECT * FROM USERID CROSS APPLY ( ' + @STR +' ) STR ORDER BY 1,2,3,4,' + CAST(@INTSORT AS NVARCHAR(10))  + ' ' + (CASE WHEN UPPER(LTRIM(RTRIM(@STRSORT)))='DESC' THEN 'DESC' ELSE 'ASC' END); " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " EXECUTE (@STRQUERY) ; " + Environment.NewLine +
                            " END; ";

            // Only returns the text; running it is left to the caller. ALTER PROCEDURE fails if
            // DOMAIN_VISTED_GET_USERMODE_BR does not already exist in the database, so this script
            // needs the procedure to have been created earlier. Each source line ends with
            // Environment.NewLine, which keeps the procedure body readable line by line when it is
            // stored on the server. A text change here changes only the SQL sent, not any C#
            // behaviour, because the method builds and returns a string and nothing else.
            return ESTR;
        }


        public string ALTER_SPECIFIC_URLS_GET_PC_BR()
        {
            // @STR starts with a comma join of GROUP_PC_VIEW_BR and URL_LOG_TABLE, linked in the
            // WHERE clause, so @STRCONDITION must begin with AND or be empty. The weekday,
            // exclude-list and idle-time clauses are then added the same way as in the user-mode
            // procedure. A cursor walks the profile's URLs and builds LIKE tests on DT.DOMAIN_URL
            // joined by OR. Quotes are doubled so a URL such as o'x becomes '%o''x%'. Profile URLs
            // a.com and b.org give ' AND ( DT.DOMAIN_URL LIKE '%a.com%' OR DT.DOMAIN_URL LIKE
            // '%b.org%')'. A profile with no URLs gives ' AND 1=0', which returns no rows. ORDER
            // BY goes last, after every filter.
            string ESTR = " ALTER PROCEDURE [dbo].[SPECIFIC_URLS_GET_PC_BR] " + Environment.NewLine +
                " @STRCONDITION VARCHAR(MAX), " + Environment.NewLine +
                " @INTSORT INTEGER, " + Environment.NewLine +
                " @STRSORT VARCHAR(5), " + Environment.NewLine +
                " @STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                " @STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                " @STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                " @STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
                " @STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                " @STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                " @STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
                " @IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
                " @DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
                " @IDLE_TIME INTEGER, " + Environment.NewLine +
                " @PROFILE_ID INTEGER " + Environment.NewLine +
                " AS " + Environment.NewLine +
                " DECLARE  @URL_COUNT INTEGER; " + Environment.NewLine +
                " DECLARE  @STR VARCHAR(MAX); " + Environment.NewLine +
                " DECLARE  @STRTIME VARCHAR(MAX); " + Environment.NewLine +
                " DECLARE  @ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
                " DECLARE  @STEMP_URL VARCHAR(255); " + Environment.NewLine +
                " DECLARE  @STEMP VARCHAR(MAX); " + Environment.NewLine +
                " DECLARE  @STRQUERY VARCHAR(MAX); " + Environment.NewLine +
                " DECLARE  @STRLIKEQUERY VARCHAR(MAX); " + Environment.NewLine +
                " DECLARE  @DISPLAY_IDLE_TIME INTEGER =0; " + Environment.NewLine +
                " BEGIN " + Environment.NewLine +
                " SET @URL_COUNT = 0; " + Environment.NewLine +
                " SET @ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
                " SET @STRTIME = ''; " + Environment.NewLine +
                " SET  @STR = 'SELECT DISTINCT(SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine +
                " + 'GROUPPARENT, GV.GROUP_NAME AS COMPUTERGROUPNAME , COMPUTER_NAME AS COMPUTERNAME, USER_NAME AS USERNAME, UMT.URL AS URL,VISITED_TIME AS VISITEDTIME,SESSION_PERIOD AS SESSIONPERIOD,' " + Environment.NewLine +
                " + 'CASE  WHEN SESSION_PERIOD>'+ CAST(@IDLE_TIME AS NVARCHAR(10))+' THEN 1 ELSE 0 END AS DISPLAY_IDLE_TIME,COMPUTER_ALIAS AS COMPUTER_ALIAS , ACTIVE_PERIOD AS ACTIVEPERIOD ' " + Environment.NewLine +
                " + 'FROM GROUP_PC_VIEW_BR GV , URL_LOG_TABLE ULT ' " + Environment.NewLine +
                " + 'JOIN DOMAIN_TABLE DT ON ULT.DOMAIN_ID=DT.DOMAIN_ID INNER JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + Environment.NewLine +
                " + 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '+ @STRCONDITION; " + Environment.NewLine +
                " /* EXCLUDE LIST */ " + Environment.NewLine +
                " SELECT @URL_COUNT=COUNT(*) FROM EXCLUDE_TABLE ; " + Environment.NewLine +
                " SELECT @ENABLE_EXCLUDE_LST=ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE ; " + Environment.NewLine +
                " IF (@ENABLE_EXCLUDE_LST = 0) " + Environment.NewLine +
                " BEGIN " + Environment.NewLine +
                " SET @URL_COUNT = 0; " + Environment.NewLine +
                " END " + Environment.NewLine +
                " SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                " SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END; " + Environment.NewLine +
                " SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                " SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                " SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                " SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                " SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                " IF (@STRTIME <> '') " + Environment.NewLine +
                " BEGIN " + Environment.NewLine +
                " SET @STR = @STR + ' AND(' + @STRTIME + ')'; " + Environment.NewLine +
                " END " + Environment.NewLine +
                " IF (@URL_COUNT > 0) " + Environment.NewLine +
                " BEGIN " + Environment.NewLine +
                " SET @STR = @STR + ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; " + Environment.NewLine +
                " END " + Environment.NewLine +
                " /* URL TIMEOUT */ " + Environment.NewLine +
                " IF (@IDLE_TIME_STATUS = 1) " + Environment.NewLine +
                " BEGIN " + Environment.NewLine +
                " IF(@DISPLAY_IDLETIME_URLS = 0) " + Environment.NewLine +
                " BEGIN " + Environment.NewLine +
                " SET @STR = @STR + ' AND SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(10)); " + Environment.NewLine +
                " END " + Environment.NewLine +
                " END " + Environment.NewLine +
                " SET @STRLIKEQUERY=''; " + Environment.NewLine +
                " Declare curP cursor For " + Environment.NewLine +
                " SELECT URL FROM PROFILE_URL_TABLE WHERE PROFILE_ID=CAST(@PROFILE_ID AS NVARCHAR(10)) " + Environment.NewLine +
                " OPEN curP " + Environment.NewLine +
                " Fetch Next From curP Into @STEMP_URL " + Environment.NewLine +
                " While @@Fetch_Status = 0 Begin " + Environment.NewLine +
                " IF (@STRLIKEQUERY = '') " + Environment.NewLine +
                " BEGIN " + Environment.NewLine +
                " SET @STRLIKEQUERY=@STRLIKEQUERY + ' DT.DOMAIN_URL LIKE '+'''' +'%'+ REPLACE(@STEMP_URL,'''','''''')+ '%'+'''' ; " + Environment.NewLine +
                " END " + Environment.NewLine +
                " ELSE IF (@STRLIKEQUERY <> '') " + Environment.NewLine +
                " BEGIN " + Environment.NewLine +
                " SET @STRLIKEQUERY=@STRLIKEQUERY + ' OR DT.DOMAIN_URL LIKE '+'''' +'%'+ REPLACE(@STEMP_URL,'''','''''')+ '%'+'''' ; " + Environment.NewLine +
                " END " + Environment.NewLine +
                " Fetch Next From curP Into @STEMP_URL " + Environment.NewLine +
                " End -- End of Fetch " + Environment.NewLine +
                " Close curP " + Environment.NewLine +
                " Deallocate curP " + Environment.NewLine +
                " SET @STRLIKEQUERY=CASE WHEN @STRLIKEQUERY <> '' THEN ' AND ' +'(' +  @STRLIKEQUERY  +')' ELSE ' AND 1=0' END; " + Environment.NewLine +
                " SET @STR=@STR + @STRLIKEQUERY  + ' ORDER BY 1, 2, 3, 4, ' + CAST(@INTSORT AS NVARCHAR(10)) + ' ' +(CASE WHEN UPPER(LTRIM(RTRIM(@STRSORT)))='DESC' THEN 'DESC' ELSE 'ASC' END); " + Environment.NewLine +
                " EXECUTE  (@STR) " + Environment.NewLine +
                " END ";
            // Only returns the script text; the caller must run it against SQL Server, and
            // SPECIFIC_URLS_GET_PC_BR must already exist for ALTER PROCEDURE to succeed. Because
            // the procedure opens, closes and deallocates its cursor curP by name, each call must
            // finish the loop before the cursor name can be declared again in that session. A
            // change to the parameter list here also changes what callers of the stored procedure
            // must pass.
            return ESTR;

        }


    }
}
