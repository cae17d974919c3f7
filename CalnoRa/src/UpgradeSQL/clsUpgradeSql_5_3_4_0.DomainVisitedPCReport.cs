/*
 * Produces the T-SQL text of an ALTER PROCEDURE statement that redefines the stored procedure
 * DOMAIN_VISITED_GET_PCMODE_BR, which lists visited domains per computer user. The only method
 * concatenates the script line by line and returns it without running it. The procedure it defines
 * turns its string parameters into a dynamic query. That query builds a per-user set from
 * GROUP_PC_VIEW_BR, then joins each user to their URL log rows, which are filtered by time range,
 * weekday, idle time and an exclude list.
 */
namespace CalnoRa.UpgradeSQL
{
    using System;

    partial class clsUpgradeSql_5_3_4_0
    {
        /// <summary>
        /// Returns the full script as one string, with each source fragment ending in
        /// Environment.NewLine so the stored body keeps its line structure. Because it is an ALTER,
        /// SQL Server accepts it only where the procedure already exists.
        /// </summary>
        public string ALTER_DOMAIN_VISITED_GET_PCMODE_BR()
        {
            // The procedure first reads the exclude-list row count and forces it to 0 when
            // SETTINGS_TABLE turns the list off. Each weekday fragment then has its day number
            // raised by one before being wrapped in parentheses and OR-joined into @STRTIME;
            // Sunday maps =0 to =1 and Monday maps =1 to =2. For example, Monday 'D=1' and Tuesday
            // 'D=2' with the other days empty give '(D=2) OR (D=3)'. Each REPLACE touches only its
            // own variable, so the shifts never cascade.
            string query = "  ALTER PROCEDURE [dbo].[DOMAIN_VISITED_GET_PCMODE_BR]( " + Environment.NewLine
                + " @STRCONDITION VARCHAR(MAX), " + Environment.NewLine
                + " @STRSUBCONDITION VARCHAR(MAX), " + Environment.NewLine
                + " @STRRANGE VARCHAR(2000), " + Environment.NewLine
                + " @INTSORT INTEGER, " + Environment.NewLine
                + " @STRSORT VARCHAR(5), " + Environment.NewLine
                + " @STRSUNDAY VARCHAR(1300), " + Environment.NewLine
                + " @STRMONDAY VARCHAR(1300), " + Environment.NewLine
                + " @STRTUESDAY VARCHAR(1300), " + Environment.NewLine
                + " @STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine
                + " @STRTHURSDAY VARCHAR(1300), " + Environment.NewLine
                + " @STRFRIDAY VARCHAR(1300), " + Environment.NewLine
                + " @STRSATURDAY VARCHAR(1300), " + Environment.NewLine
                + " @IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine
                + " @DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine
                + " @IDLE_TIME INTEGER, " + Environment.NewLine
                + " @OMIT_DATA SMALLINT) " + Environment.NewLine
                + " AS " + Environment.NewLine
                + " DECLARE  @STRURLTIMEOUT VARCHAR(1000); " + Environment.NewLine
                + " DECLARE  @URL_COUNT INTEGER; " + Environment.NewLine
                + " DECLARE  @STR VARCHAR(MAX); " + Environment.NewLine
                + " DECLARE  @STRTIME VARCHAR(MAX); " + Environment.NewLine
                + " DECLARE  @ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine
                + " DECLARE  @STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine
                + " DECLARE  @STRQUERY VARCHAR(MAX); " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " SET @URL_COUNT = 0; " + Environment.NewLine
                + " SET @ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine
                + " SET @STRTIME = ''; " + Environment.NewLine
                + " SET @STRURLTIMEOUT=''; " + Environment.NewLine
                + " SET @STR_EXCLUDE=''; " + Environment.NewLine
                + " /* EXCLUDE LIST */ " + Environment.NewLine
                + " SELECT @URL_COUNT=COUNT(*) FROM EXCLUDE_TABLE ; " + Environment.NewLine
                + " SELECT @ENABLE_EXCLUDE_LST=ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE ; " + Environment.NewLine
                + " IF (@ENABLE_EXCLUDE_LST = 0) " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " SET @URL_COUNT = 0; " + Environment.NewLine
                + " END " + Environment.NewLine
                + "             SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine
                + " \t\t\t\tSET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END;   " + Environment.NewLine
                + " \t\t\t\tSET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine
                + " \t\t\t\tSET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END;    " + Environment.NewLine
                + " \t\t\t\tSET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine
                + " \t\t\t\tSET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END;  " + Environment.NewLine
                + " \t\t\t\tSET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine
                + " IF(@STRRANGE IS NULL) " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " SET @STRRANGE=''; " + Environment.NewLine
                + " END " + Environment.NewLine
                + " IF(@OMIT_DATA=0) " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " /* DO NOT OMIT USERS WITH NO DATA*/ " + Environment.NewLine
                + " IF (@URL_COUNT > 0) " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " SET @STR_EXCLUDE = ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) +''%'') = 0'; " + Environment.NewLine
                + " END " + Environment.NewLine
                + " IF (@IDLE_TIME_STATUS = 1) " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " IF(@DISPLAY_IDLETIME_URLS = 0) " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " SET @STRURLTIMEOUT = ' AND SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(10)); " + Environment.NewLine
                + " END " + Environment.NewLine
                + " END " + Environment.NewLine
                + " IF (@STRTIME <> '') " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " IF(@STRURLTIMEOUT <>'') " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " SET @STR = 'SELECT DISTINCT(DT.DOMAIN_URL) AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD, ACTIVE_PERIOD AS ACTIVEPERIOD ' " + Environment.NewLine
                + " + ' FROM URL_LOG_TABLE ULT JOIN GROUP_PC_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  ' " + Environment.NewLine
                + " + ' JOIN DOMAIN_TABLE DT ON ULT.DOMAIN_ID= DT.DOMAIN_ID  ' " + Environment.NewLine
                + " + ' JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + Environment.NewLine
                + " + ' AND ULT.COMPUTER_USER_ID=COMPUTERUSERID.COMPUTER_USER_ID ' " + Environment.NewLine
                + " +  @STRRANGE +' AND( '+ @STRTIME +')' + @STRURLTIMEOUT + @STR_EXCLUDE  " + Environment.NewLine
                + " +  @STRCONDITION; " + Environment.NewLine
                + " SET @STR = @STR + ' AND(' + @STRTIME + ')'; " + Environment.NewLine
                + " END " + Environment.NewLine
                + " ELSE " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " SET @STR = 'SELECT DISTINCT(DT.DOMAIN_URL) AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD, ACTIVE_PERIOD AS ACTIVEPERIOD ' " + Environment.NewLine
                + " + ' FROM URL_LOG_TABLE ULT JOIN GROUP_PC_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine
                + " + ' JOIN DOMAIN_TABLE DT ON ULT.DOMAIN_ID= DT.DOMAIN_ID  ' " + Environment.NewLine
                + " + ' JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + Environment.NewLine
                + " + ' AND ULT.COMPUTER_USER_ID=COMPUTERUSERID.COMPUTER_USER_ID ' " + Environment.NewLine
                + " + @STRRANGE +' AND ( '+ @STRTIME + ')' + @STR_EXCLUDE   " + Environment.NewLine
                + " + @STRCONDITION; " + Environment.NewLine
                + " SET @STR = @STR + ' AND(' + @STRTIME + ')'; " + Environment.NewLine
                + " END " + Environment.NewLine
                + " END " + Environment.NewLine
                + " ELSE " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " IF(@STRURLTIMEOUT <>'') " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " SET @STR ='SELECT DISTINCT(DT.DOMAIN_URL) AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD,ACTIVE_PERIOD AS ACTIVEPERIOD ' " + Environment.NewLine
                + " + ' FROM URL_LOG_TABLE ULT JOIN GROUP_PC_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine
                + " + ' JOIN DOMAIN_TABLE DT ON ULT.DOMAIN_ID= DT.DOMAIN_ID  ' " + Environment.NewLine
                + " + '  JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + Environment.NewLine
                + " + ' AND ULT.COMPUTER_USER_ID=COMPUTERUSERID.COMPUTER_USER_ID ' " + Environment.NewLine
                + " +  @STRRANGE + @STRURLTIMEOUT  " + Environment.NewLine
                + " + @STR_EXCLUDE + @STRCONDITION; " + Environment.NewLine
                + " END " + Environment.NewLine
                + " ELSE " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " SET @STR = 'SELECT DISTINCT(DT.DOMAIN_URL) AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD, ACTIVE_PERIOD AS ACTIVEPERIOD ' " + Environment.NewLine
                + " + ' FROM URL_LOG_TABLE ULT JOIN GROUP_PC_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine
                + " +' JOIN DOMAIN_TABLE DT ON ULT.DOMAIN_ID= DT.DOMAIN_ID  ' " + Environment.NewLine
                + " + ' JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + Environment.NewLine
                + " + ' AND ULT.COMPUTER_USER_ID=COMPUTERUSERID.COMPUTER_USER_ID ' " + Environment.NewLine
                + " + @STRRANGE  " + Environment.NewLine
                + " + @STR_EXCLUDE + @STRCONDITION ; " + Environment.NewLine
                + " END " + Environment.NewLine
                + " END " + Environment.NewLine
                + " IF (@IDLE_TIME_STATUS = 1) " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " IF(@DISPLAY_IDLETIME_URLS = 0) " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " SET @STR = @STR + ' AND SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(10)); " + Environment.NewLine
                + " END " + Environment.NewLine
                + " END " + Environment.NewLine
                + " END " + Environment.NewLine
                + " ELSE IF(@OMIT_DATA=1) " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " /*OMIT USERS WITH NO DATA*/ " + Environment.NewLine
                + " SET @STR = 'SELECT  DISTINCT(DT.DOMAIN_URL) AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD, ACTIVE_PERIOD AS ACTIVEPERIOD ' " + Environment.NewLine
                + " + ' FROM URL_LOG_TABLE ULT JOIN GROUP_PC_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON ULT.DOMAIN_ID= DT.DOMAIN_ID  ' " + Environment.NewLine
                + " + ' JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + Environment.NewLine
                + " + ' AND ULT.COMPUTER_USER_ID=COMPUTERUSERID.COMPUTER_USER_ID ' " + Environment.NewLine
                + " + @STRCONDITION; " + Environment.NewLine
                + " IF (@STRTIME <> '') " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " SET @STR = @STR + ' AND(' + @STRTIME + ')'; " + Environment.NewLine
                + " END " + Environment.NewLine
                + " IF (@URL_COUNT > 0) " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " SET @STR = @STR + ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) +''%'') = 0'; " + Environment.NewLine
                + " END " + Environment.NewLine
                + " /* URL TIMEOUT */ " + Environment.NewLine
                + " IF (@IDLE_TIME_STATUS = 1) " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " IF(@DISPLAY_IDLETIME_URLS = 0) " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " SET @STR = @STR + ' AND SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(10)); " + Environment.NewLine
                + " END " + Environment.NewLine
                + " END " + Environment.NewLine
                + " END " + Environment.NewLine
                + " SET @STR = @STR; " + Environment.NewLine
                + " IF(@OMIT_DATA=0) " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " SET @STRQUERY= ' WITH COMPUTERUSERID AS (SELECT DISTINCT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine
                + " + ' GROUPPARENT, GV.GROUP_NAME AS COMPUTERGROUPNAME, GV.COMPUTER_NAME AS COMPUTERNAME, GV.USER_NAME AS USERNAME , GV.COMPUTER_ALIAS AS COMPUTER_ALIAS, GV.COMPUTER_USER_ID FROM GROUP_PC_VIEW_BR GV  '+  @STRSUBCONDITION + ' ) SELECT * FROM COMPUTERUSERID OUTER APPLY ( ' +  @STR + ') STR ORDER BY 1, 2, 3, 4, ' + CAST(@INTSORT  AS NVARCHAR(10)) + ' ' + CAST(@STRSORT AS NVARCHAR(10)); " + Environment.NewLine
                + " END " + Environment.NewLine
                + " ELSE " + Environment.NewLine
                + " BEGIN " + Environment.NewLine
                + " SET @STRQUERY= ' WITH COMPUTERUSERID AS (SELECT DISTINCT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine
                + " + ' GROUPPARENT, GV.GROUP_NAME AS COMPUTERGROUPNAME, GV.COMPUTER_NAME AS COMPUTERNAME, GV.USER_NAME AS USERNAME , GV.COMPUTER_ALIAS AS COMPUTER_ALIAS, GV.COMPUTER_USER_ID FROM GROUP_PC_VIEW_BR GV  '+  @STRSUBCONDITION + ' ) SELECT * FROM COMPUTERUSERID CROSS APPLY ( ' +  @STR + ') STR ORDER BY 1, 2, 3, 4, ' + CAST(@INTSORT  AS NVARCHAR(10)) + ' ' + CAST(@STRSORT AS NVARCHAR(10)); " + Environment.NewLine
                + " END " + Environment.NewLine
                + " EXECUTE(@STRQUERY); " + Environment.NewLine
                + " END ";
            // Only the script text is returned. Applying it to a database is left to whoever calls
            // this method.
            return query;
        }
    }
}
