/*
 * Produces the T-SQL text of an ALTER PROCEDURE statement that redefines a stored procedure
 * returning per-user URL visit rows with group, computer, URL and timing columns. The C# side does
 * no database work: it joins fixed lines with Environment.NewLine and hands the text back, so the
 * caller has to run it against a database where the procedure already exists, because ALTER fails
 * otherwise. Inside the procedure, a dynamic SELECT grows step by step from a caller condition,
 * weekday filters, an exclude list, an idle-time limit and profile URL patterns, and EXECUTE then
 * runs it.
 */
namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_4_0
    {
        public string ALTER_SPECIFIC_URLS_GET_USER_BR()
        {
            // Each non-empty day fragment has one compared value raised by one, then is wrapped in
            // parentheses and OR-joined in the order Monday to Saturday, then Sunday. For example,
            // Monday "X=1" and Friday "Y=5" become " AND((X=2) OR (Y=6))". REPLACE changes every
            // "=1" in the Monday text, not only the day test. The exclude list is applied only
            // when SETTINGS_TABLE has ENABLE_EXCLUDE_LST nonzero and EXCLUDE_TABLE has rows. It
            // then keeps a URL only if no EXCLUDE_URL occurs anywhere in it, compared in upper
            // case.
            string stralter = " ALTER PROCEDURE [dbo].[SPECIFIC_URLS_GET_USER_BR] " + System.Environment.NewLine +
                  " @STRCONDITION VARCHAR(MAX), " + System.Environment.NewLine +
                  " @INTSORT INTEGER, " + System.Environment.NewLine +
                  " @STRSORT VARCHAR(5), " + System.Environment.NewLine +
                  " @STRSUNDAY VARCHAR(1300), " + System.Environment.NewLine +
                  " @STRMONDAY VARCHAR(1300), " + System.Environment.NewLine +
                  " @STRTUESDAY VARCHAR(1300), " + System.Environment.NewLine +
                  " @STRWEDNESDAY VARCHAR(1300), " + System.Environment.NewLine +
                  " @STRTHURSDAY VARCHAR(1300), " + System.Environment.NewLine +
                  " @STRFRIDAY VARCHAR(1300), " + System.Environment.NewLine +
                  " @STRSATURDAY VARCHAR(1300), " + System.Environment.NewLine +
                  " @IDLE_TIME_STATUS SMALLINT, " + System.Environment.NewLine +
                  " @DISPLAY_IDLETIME_URLS SMALLINT, " + System.Environment.NewLine +
                  " @IDLE_TIME INTEGER, " + System.Environment.NewLine +
                  " @PROFILE_ID INTEGER " + System.Environment.NewLine +
                  " AS " + System.Environment.NewLine +
                  " DECLARE  @URL_COUNT INTEGER; " + System.Environment.NewLine +
                  " DECLARE  @STR VARCHAR(MAX); " + System.Environment.NewLine +
                  " DECLARE  @STRTIME VARCHAR(MAX); " + System.Environment.NewLine +
                  " DECLARE  @ENABLE_EXCLUDE_LST SMALLINT; " + System.Environment.NewLine +
                  " DECLARE  @STEMP_URL VARCHAR(255); " + System.Environment.NewLine +
                  " DECLARE  @STEMP VARCHAR(MAX); " + System.Environment.NewLine +
                  " DECLARE  @STRQUERY VARCHAR(MAX); " + System.Environment.NewLine +
                  " DECLARE  @STRLIKEQUERY VARCHAR(MAX); " + System.Environment.NewLine +
                  " DECLARE @DISPLAY_IDLE_TIME INTEGER=0; " + System.Environment.NewLine +
                  " BEGIN " + System.Environment.NewLine +
                  " SET @URL_COUNT = 0; " + System.Environment.NewLine +
                  " SET @ENABLE_EXCLUDE_LST = 0; " + System.Environment.NewLine +
                  " SET @STRTIME = ''; " + System.Environment.NewLine +
                  " SET @STR = 'SELECT DISTINCT(SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS ' " + System.Environment.NewLine +
                  " + 'GROUPPARENT, GV.GROUP_NAME AS USERGROUPNAME ,USER_NAME AS USERNAME, COMPUTER_NAME AS COMPUTERNAME,UMT.URL AS URL,VISITED_TIME AS VISITEDTIME,SESSION_PERIOD AS SESSIONPERIOD, COMPUTER_ALIAS AS COMPUTER_ALIAS,' " + System.Environment.NewLine +
                  " + 'CASE  WHEN SESSION_PERIOD>'+ CAST(@IDLE_TIME AS NVARCHAR(10))+' THEN 1 ELSE 0 END AS DISPLAY_IDLE_TIME, ACTIVE_PERIOD AS ACTIVEPERIOD ' " + System.Environment.NewLine +
                  " + 'FROM GROUP_USER_VIEW_BR GV, URL_LOG_TABLE ULT ' " + System.Environment.NewLine +
                  " + 'JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID=ULT.DOMAIN_ID  INNER JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + System.Environment.NewLine +
                  " + 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '+ @STRCONDITION; " + System.Environment.NewLine +
                  " /* EXCLUDE LIST */ " + System.Environment.NewLine +
                  " SELECT @URL_COUNT=COUNT(*) FROM EXCLUDE_TABLE; " + System.Environment.NewLine +
                  " SELECT @ENABLE_EXCLUDE_LST=ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE ; " + System.Environment.NewLine +
                  " IF (@ENABLE_EXCLUDE_LST = 0) " + System.Environment.NewLine +
                  " BEGIN " + System.Environment.NewLine +
                  " SET @URL_COUNT = 0; " + System.Environment.NewLine +
                  " END " + System.Environment.NewLine +
                  " SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                  " SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                  " SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                  " SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                  " SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                  " SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                  " SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                  " IF (@STRTIME <> '') " + System.Environment.NewLine +
                  " BEGIN " + System.Environment.NewLine +
                  " SET @STR = @STR + ' AND(' + @STRTIME + ')'; " + System.Environment.NewLine +
                  " END " + System.Environment.NewLine +
                  " IF (@URL_COUNT > 0) " + System.Environment.NewLine +
                  " BEGIN " + System.Environment.NewLine +
                  " SET @STR = @STR + ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER( UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; " + System.Environment.NewLine +
                  " END " + System.Environment.NewLine +
                  " /* URL TIMEOUT */ " + System.Environment.NewLine +
                  " IF (@IDLE_TIME_STATUS = 1) " + System.Environment.NewLine +
                  " BEGIN " + System.Environment.NewLine +
                  " IF(@DISPLAY_IDLETIME_URLS = 0) " + System.Environment.NewLine +
                  " BEGIN " + System.Environment.NewLine +
                  " SET @STR = @STR + ' AND SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(10)); " + System.Environment.NewLine +
                  " END " + System.Environment.NewLine +
                  " END " + System.Environment.NewLine +
                  " SET @STRLIKEQUERY=''; " + System.Environment.NewLine +
                  " Declare curP cursor For " + System.Environment.NewLine +
                  " SELECT URL FROM PROFILE_URL_TABLE WHERE PROFILE_ID=CAST(@PROFILE_ID AS NVARCHAR(10)) " + System.Environment.NewLine +
                  " OPEN curP " + System.Environment.NewLine +
                  " Fetch Next From curP Into @STEMP_URL " + System.Environment.NewLine +
                  " While @@Fetch_Status = 0 Begin " + System.Environment.NewLine +
                  " IF (@STRLIKEQUERY = '') " + System.Environment.NewLine +
                  " BEGIN " + System.Environment.NewLine +
                  " SET @STRLIKEQUERY=@STRLIKEQUERY + ' DT.DOMAIN_URL LIKE '+'''' +'%'+ REPLACE(@STEMP_URL,'''','''''')+ '%'+'''' ; " + System.Environment.NewLine +
                  " END " + System.Environment.NewLine +
                  " ELSE IF (@STRLIKEQUERY <> '') " + System.Environment.NewLine +
                  " BEGIN " + System.Environment.NewLine +
                  " SET @STRLIKEQUERY=@STRLIKEQUERY + ' OR DT.DOMAIN_URL LIKE '+'''' +'%'+ REPLACE(@STEMP_URL,'''','''''')+ '%'+'''' ; " + System.Environment.NewLine +
                  " END " + System.Environment.NewLine +
                  " Fetch Next From curP Into @STEMP_URL " + System.Environment.NewLine +
                  " End -- End of Fetch " + System.Environment.NewLine +
                  " Close curP " + System.Environment.NewLine +
                  " Deallocate curP " + System.Environment.NewLine +
                  " SET @STRLIKEQUERY=CASE WHEN @STRLIKEQUERY <> '' THEN ' AND ' +'(' +  @STRLIKEQUERY  +')' ELSE ' AND 1=0' END; " + System.Environment.NewLine +
                  " SET @STR=@STR + @STRLIKEQUERY  + ' ORDER BY 1, 2, 3, 4, ' + CAST(@INTSORT AS NVARCHAR(10)) + ' ' + CAST(@STRSORT AS NVARCHAR(10)); " + System.Environment.NewLine +
                  " EXECUTE  (@STR) " + System.Environment.NewLine +
                  " END; ";
            // The returned text also carries the idle rules. The DISPLAY_IDLE_TIME column is 1
            // when SESSION_PERIOD exceeds @IDLE_TIME, whatever the other flags say. Rows are
            // removed only when @IDLE_TIME_STATUS is 1 and @DISPLAY_IDLETIME_URLS is 0, and then
            // only those with SESSION_PERIOD at or above @IDLE_TIME. With @IDLE_TIME 300, a
            // 300-second session is flagged 0 yet still dropped, since the filter uses "<".
            return stralter;
        }
    }
}
