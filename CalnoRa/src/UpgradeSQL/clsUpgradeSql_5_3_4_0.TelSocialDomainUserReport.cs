/*
 * Builds the T-SQL text of a stored procedure that reports, for each user row in
 * GROUP_USER_VIEW_BR, summed active and session time per domain, using URL log rows whose
 * CATEGORY_IDS text matches '%68%'. Caller-supplied weekday fragments, a range, extra conditions,
 * idle settings and the exclude list are turned into one dynamic query string, which the procedure
 * runs with EXECUTE. The C# side only concatenates a fixed script, and all of the branching
 * happens inside SQL Server when the procedure is called.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_4_0
    {
        public string CREATE_TEL_SOCIAL_DOMAIN_USERMODE_BR()
        {
            // Inside the procedure, each weekday fragment is renumbered up by one and OR-joined
            // into @STRTIME, Monday first and Sunday last. REPLACE changes every occurrence, so
            // Monday's '=15' also becomes '=25'. For example, Monday 'D=1' and Friday 'D=5' give
            // '(D=2) OR (D=6)'. A NULL or empty day fails the <> '' test and adds nothing. The
            // exclude filter drops URLs that contain any EXCLUDE_TABLE entry, ignoring case, and
            // is added only when that table has rows and ENABLE_EXCLUDE_LST is nonzero. The
            // SESSION_PERIOD < @IDLE_TIME filter is added only when @IDLE_TIME_STATUS is 1 and
            // @DISPLAY_IDLETIME_URLS is 0.
            string STRQUERY = " CREATE PROCEDURE [dbo].[TEL_SOCIAL_DOMAIN_USERMODE_BR] " + System.Environment.NewLine +
                " @STRCONDITION VARCHAR(MAX), " + System.Environment.NewLine +
                " @STRSUBCONDITION VARCHAR(MAX), " + System.Environment.NewLine +
                " @STRRANGE VARCHAR(2000), " + System.Environment.NewLine +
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
                " @OMIT_DATA SMALLINT " + System.Environment.NewLine +
                " AS " + System.Environment.NewLine +
                " DECLARE  @URL_COUNT INTEGER; " + System.Environment.NewLine +
                " DECLARE  @USERID INTEGER; " + System.Environment.NewLine +
                " DECLARE  @STRSOCIALCAT VARCHAR(MAX); " + System.Environment.NewLine +
                " DECLARE  @STRTIME VARCHAR(MAX); " + System.Environment.NewLine +
                " DECLARE  @STRURLTIMEOUT VARCHAR(1000); " + System.Environment.NewLine +
                " DECLARE  @ENABLE_EXCLUDE_LST SMALLINT; " + System.Environment.NewLine +
                " DECLARE  @STR_EXCLUDE VARCHAR(1000); " + System.Environment.NewLine +
                " DECLARE  @DISPLAY_IDLE_TIME SMALLINT; " + System.Environment.NewLine +
                " DECLARE  @STR NVARCHAR(MAX); " + System.Environment.NewLine +
                " DECLARE  @USERGROUPNAME VARCHAR(100); " + System.Environment.NewLine +
                " DECLARE  @USERNAME VARCHAR(63); " + System.Environment.NewLine +
                " DECLARE  @COMPUTERNAME VARCHAR(100); " + System.Environment.NewLine +
                " DECLARE  @COMPUTERALIAS VARCHAR(100); " + System.Environment.NewLine +
                " DECLARE  @URL VARCHAR(300); " + System.Environment.NewLine +
                " DECLARE  @DOMAINURL VARCHAR(300); " + System.Environment.NewLine +
                " DECLARE  @SESSIONPERIOD INTEGER; " + System.Environment.NewLine +
                " DECLARE  @ACTIVETIME BIGINT " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                " SET @URL_COUNT = 0; " + System.Environment.NewLine +
                " SET @ENABLE_EXCLUDE_LST = 0; " + System.Environment.NewLine +
                " SET @STRTIME = ''; " + System.Environment.NewLine +
                " SET @STRURLTIMEOUT=''; " + System.Environment.NewLine +
                " SET @STR_EXCLUDE=''; " + System.Environment.NewLine +
                " /* EXCLUDE LIST */ " + System.Environment.NewLine +
                " SELECT @URL_COUNT=COUNT(*) FROM EXCLUDE_TABLE; " + System.Environment.NewLine +
                " SELECT @ENABLE_EXCLUDE_LST=ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE; " + System.Environment.NewLine +
                " IF (@ENABLE_EXCLUDE_LST = 0) " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                " SET @URL_COUNT = 0; " + System.Environment.NewLine +
                " END " + System.Environment.NewLine + " SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                 " SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                 " SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                 " SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                 " SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                 " SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                 " SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
            " IF (@URL_COUNT > 0) " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                " SET @STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; " + System.Environment.NewLine +
                " END " + System.Environment.NewLine +
                " IF (@IDLE_TIME_STATUS = 1) " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                " IF(@DISPLAY_IDLETIME_URLS = 0) " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                " SET @STRURLTIMEOUT = ' AND SESSION_PERIOD < ' + cast(@IDLE_TIME as nvarchar(10)); " + System.Environment.NewLine +
                " END " + System.Environment.NewLine +
                " END " + System.Environment.NewLine +
                " IF(@STRRANGE IS NULL OR LEN(@STRRANGE)<=0) " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                " SET @STRRANGE=''; " + System.Environment.NewLine +
                " END " + System.Environment.NewLine +
                " IF(@STRURLTIMEOUT IS NULL OR LEN(@STRURLTIMEOUT)<=0) " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                " SET @STRURLTIMEOUT=''; " + System.Environment.NewLine +
                " END " + System.Environment.NewLine +
                " IF(@STRSUBCONDITION IS NULL) " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                " SET  @STRSUBCONDITION=''; " + System.Environment.NewLine +
                " END " + System.Environment.NewLine +
                " IF(@OMIT_DATA=0) " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                " /* DO NOT OMIT USERS WITH NO DATA*/ " + System.Environment.NewLine +
                " IF (@STRTIME <> '') " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                " SET @STRSOCIALCAT ='SELECT DT.DOMAIN_URL AS DOMAINURL, SUM(ULT.ACTIVE_PERIOD) AS ACTIVETIME , SUM(ULT.SESSION_PERIOD) AS SESSIONPERIOD ' " + System.Environment.NewLine +
                " + ' FROM GROUP_USER_VIEW_BR GV JOIN URL_LOG_TABLE ULT ' " + System.Environment.NewLine +
                " + ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + System.Environment.NewLine +
                " + ' AND ULT.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW_BR WHERE USER_ID=USERID.USER_ID) ' " + System.Environment.NewLine +
                " + ' AND ULT.ACTIVE_PERIOD>0 ' " + System.Environment.NewLine +
                " + ' AND ULT.CATEGORY_IDS LIKE ''%68%''' " + System.Environment.NewLine +
                " + ' JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID=ULT.DOMAIN_ID ' " + System.Environment.NewLine +
                " + ' JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + System.Environment.NewLine +
                " + @STRRANGE +' AND( '+ @STRTIME +')' + @STRURLTIMEOUT  + @STR_EXCLUDE " + System.Environment.NewLine +
                " + @STRSUBCONDITION " + System.Environment.NewLine +
                " + 'GROUP BY DT.DOMAIN_URL'; " + System.Environment.NewLine +
                " END " + System.Environment.NewLine +
                " ELSE IF (@STRTIME = '') " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                " SET @STRSOCIALCAT =  'SELECT DT.DOMAIN_URL AS DOMAINURL, SUM(ULT.ACTIVE_PERIOD) AS ACTIVETIME , SUM(ULT.SESSION_PERIOD) AS SESSIONPERIOD ' " + System.Environment.NewLine +
                " + 'FROM GROUP_USER_VIEW_BR GV JOIN URL_LOG_TABLE ULT ' " + System.Environment.NewLine +
                " + ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + System.Environment.NewLine +
                " + ' AND ULT.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW_BR WHERE USER_ID=USERID.USER_ID) ' " + System.Environment.NewLine +
                " + 'AND ULT.ACTIVE_PERIOD>0 ' " + System.Environment.NewLine +
                " + 'AND ULT.CATEGORY_IDS LIKE ''%68%''' " + System.Environment.NewLine +
                " + 'JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID=ULT.DOMAIN_ID ' " + System.Environment.NewLine +
                " + ' JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + System.Environment.NewLine +
                " + @STRRANGE + @STRURLTIMEOUT " + System.Environment.NewLine +
                " + @STR_EXCLUDE + @STRSUBCONDITION " + System.Environment.NewLine +
                " + 'GROUP BY DT.DOMAIN_URL'; " + System.Environment.NewLine +
                " END " + System.Environment.NewLine +
                " END/*EOF @OMIT_DATA=0*/ " + System.Environment.NewLine +
                " ELSE IF(@OMIT_DATA=1)    /*OMIT USERS WITH NO DATA*/ " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                " SET @STRSOCIALCAT =  'SELECT  DT.DOMAIN_URL AS DOMAINURL, SUM(ULT.ACTIVE_PERIOD) AS ACTIVETIME , SUM(ULT.SESSION_PERIOD) AS SESSIONPERIOD ' " + System.Environment.NewLine +
                " + 'FROM GROUP_USER_VIEW_BR GV JOIN URL_LOG_TABLE ULT ' " + System.Environment.NewLine +
                " + ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + System.Environment.NewLine +
                " + ' AND ULT.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW_BR WHERE USER_ID=USERID.USER_ID) ' " + System.Environment.NewLine +
                " + 'AND ULT.ACTIVE_PERIOD>0 ' " + System.Environment.NewLine +
                " + 'AND ULT.CATEGORY_IDS LIKE ''%68%''' " + System.Environment.NewLine +
                " + 'JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID=ULT.DOMAIN_ID ' " + System.Environment.NewLine +
                " + ' INNER JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + System.Environment.NewLine +
                " + @STRRANGE + @STRURLTIMEOUT  + @STRSUBCONDITION; " + System.Environment.NewLine +
                " IF (@STRTIME <> '') " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                " SET @STRSOCIALCAT = @STRSOCIALCAT + ' AND(' + @STRTIME + ')'; " + System.Environment.NewLine +
                " END " + System.Environment.NewLine +
                " IF (@URL_COUNT > 0) " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                " SET @STRSOCIALCAT = @STRSOCIALCAT + ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; " + System.Environment.NewLine +
                " END " + System.Environment.NewLine +
                " SET @STRSOCIALCAT=@STRSOCIALCAT + 'GROUP BY DT.DOMAIN_URL , CAST(ULT.VISITED_TIME AS DATE) HAVING COUNT(ULT.URL_MST_ID)>0'; " + System.Environment.NewLine +
                " END/*EOF @OMIT_DATA =1*/ " + System.Environment.NewLine +
                " IF(@OMIT_DATA =0) " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                " SET @STRSOCIALCAT= 'WITH USERID AS ( SELECT DISTINCT GROUP_NAME AS USERGROUPNAME, USER_NAME AS USERNAME, COMPUTER_NAME AS COMPUTERNAME, COMPUTER_ALIAS AS COMPUTERALIAS, USER_ID FROM GROUP_USER_VIEW_BR GV' " + System.Environment.NewLine +
                " + ' WHERE GV.USER_ID >0  ' + @STRCONDITION \t+ ') SELECT * FROM USERID OUTER APPLY ( ' + @STRSOCIALCAT + ') STRSOCIALCAT  ORDER BY ' + CAST(@INTSORT AS NVARCHAR(10)) + ' ' + CAST(@STRSORT AS NVARCHAR(10)); " + System.Environment.NewLine +
                " EXECUTE(@STRSOCIALCAT); " + System.Environment.NewLine +
                " END " + System.Environment.NewLine +
                " ELSE IF(@OMIT_DATA =1) " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                " SET @STRSOCIALCAT= 'WITH USERID AS ( SELECT DISTINCT GROUP_NAME AS USERGROUPNAME, USER_NAME AS USERNAME, COMPUTER_NAME AS COMPUTERNAME, COMPUTER_ALIAS AS COMPUTERALIAS, USER_ID FROM GROUP_USER_VIEW_BR GV' " + System.Environment.NewLine +
                " + ' WHERE GV.USER_ID >0  ' + @STRCONDITION \t+ ') SELECT * FROM USERID CROSS APPLY ( ' + @STRSOCIALCAT + ') STRSOCIALCAT  ORDER BY ' + CAST(@INTSORT AS NVARCHAR(10)) + ' ' + CAST(@STRSORT AS NVARCHAR(10)); " + System.Environment.NewLine +
                " EXECUTE(@STRSOCIALCAT); " + System.Environment.NewLine +
                " END " + System.Environment.NewLine +
                " END ";
            // The inner query filters on USERID.USER_ID, which names the CTE built last, so it
            // only runs inside that wrapper. With @OMIT_DATA 0 it is joined by OUTER APPLY and
            // grouped by domain, so users with no matching log rows still appear with NULL totals.
            // With 1 it uses CROSS APPLY and groups by domain and visit date, so such users vanish
            // and active users get one row per domain per day. Any other value leaves the query
            // NULL and executes nothing. @STRRANGE becomes '' when NULL or empty and
            // @STRSUBCONDITION when NULL; @STRCONDITION is used as given.
            return STRQUERY; 
        }
    }
}
