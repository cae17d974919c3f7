/*
 * Builds, as a string, the T-SQL script that creates a stored procedure. The procedure reports
 * per-user URL log rows whose category list matches '%68%', filtered by condition fragments the
 * caller supplies. The method only produces text, and the caller runs it. Inside the procedure,
 * the day-of-week, range, idle-time and exclude-list rules are merged into one inner query. That
 * query is then wrapped in a common table expression of users and run with EXECUTE, and @OMIT_DATA
 * decides whether users with no matching rows are kept.
 */
using System;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_4_0
    {
        public string CREATE_TEL_SP_SOCIAL_GET_USERMODE_BR()
        {
            // The procedure counts EXCLUDE_TABLE rows but resets the count to 0 when
            // SETTINGS_TABLE disables the list, so exclusion text appears only when rows exist and
            // the list is enabled. REPLACE rewrites one literal in each day fragment, e.g. '=1'
            // becomes '=2' in Monday's and '=0' becomes '=1' in Sunday's. Non-empty fragments are
            // then OR-joined in Monday-to-Sunday order, and a null or empty day fails the <> ''
            // test and is skipped. With @IDLE_TIME_STATUS 1, @DISPLAY_IDLETIME_URLS 0 and
            // @IDLE_TIME 300, ' AND SESSION_PERIOD < 300' is added. A null @STRRANGE becomes '' so
            // concatenation does not make the query null.
            String createTel_SP_Social_Get_UserMode_BR =
               " CREATE PROCEDURE [dbo].[TEL_SP_SOCIAL_GET_USERMODE_BR] " + Environment.NewLine +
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
               " DECLARE  @URL_COUNT INTEGER; " + Environment.NewLine +
               " DECLARE  @USERID INTEGER; " + Environment.NewLine +
               " DECLARE  @STRSOCIALCAT VARCHAR(MAX); " + Environment.NewLine +
               " DECLARE  @STRTIME VARCHAR(MAX); " + Environment.NewLine +
               " DECLARE  @STRURLTIMEOUT VARCHAR(1000); " + Environment.NewLine +
               " DECLARE  @ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
               " DECLARE  @STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine +
               " DECLARE  @DISPLAY_IDLE_TIME SMALLINT; " + Environment.NewLine +
               " DECLARE  @STR NVARCHAR(MAX); " + Environment.NewLine +
               " DECLARE  @USERGROUPNAME VARCHAR(100); " + Environment.NewLine +
               " DECLARE  @USERNAME VARCHAR(63); " + Environment.NewLine +
               " DECLARE  @COMPUTERNAME VARCHAR(100); " + Environment.NewLine +
               " DECLARE  @COMPUTERALIAS VARCHAR(100); " + Environment.NewLine +
               " DECLARE  @URL VARCHAR(300); " + Environment.NewLine +
               " DECLARE  @DOMAINURL VARCHAR(300); " + Environment.NewLine +
               " DECLARE  @VISITEDTIME DATETIME; " + Environment.NewLine +
               " DECLARE  @SESSIONPERIOD INTEGER; " + Environment.NewLine +
               " DECLARE  @ACTIVETIME BIGINT " + Environment.NewLine +

               " BEGIN " + Environment.NewLine +
               " SET @URL_COUNT = 0; " + Environment.NewLine +
               " SET @ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
               " SET @STRTIME = ''; " + Environment.NewLine +
               " SET @STRURLTIMEOUT=''; " + Environment.NewLine +
               " SET @STR_EXCLUDE=''; " + Environment.NewLine +
               " /* EXCLUDE LIST */ " + Environment.NewLine +
               " SELECT @URL_COUNT=COUNT(*) FROM EXCLUDE_TABLE; " + Environment.NewLine +
               " SELECT @ENABLE_EXCLUDE_LST=ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE; " + Environment.NewLine +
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
               " IF (@URL_COUNT > 0) " + Environment.NewLine +
               " BEGIN " + Environment.NewLine +
               " SET @STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; " + Environment.NewLine +
               " END " + Environment.NewLine +
               " IF (@IDLE_TIME_STATUS = 1) " + Environment.NewLine +
               " BEGIN " + Environment.NewLine +
               " IF(@DISPLAY_IDLETIME_URLS = 0) " + Environment.NewLine +
               " BEGIN " + Environment.NewLine +
               " SET @STRURLTIMEOUT = ' AND SESSION_PERIOD < ' + cast(@IDLE_TIME as nvarchar(10)); " + Environment.NewLine +
               " END " + Environment.NewLine +
               " END " + Environment.NewLine +
               " IF(@STRRANGE IS NULL OR LEN(@STRRANGE)<=0) " + Environment.NewLine +
               " BEGIN " + Environment.NewLine +
               " SET @STRRANGE=''; " + Environment.NewLine +
               " END " + Environment.NewLine +
               " IF(@STRURLTIMEOUT IS NULL OR LEN(@STRURLTIMEOUT)<=0) " + Environment.NewLine +
               " BEGIN " + Environment.NewLine +
               " SET @STRURLTIMEOUT=''; " + Environment.NewLine +
               " END " + Environment.NewLine +
               " IF(@OMIT_DATA=0) " + Environment.NewLine +
               " BEGIN " + Environment.NewLine +
               " /* DO NOT OMIT USERS WITH NO DATA*/ " + Environment.NewLine +
               " IF (@STRTIME <> '') " + Environment.NewLine +
               " BEGIN " + Environment.NewLine +
               " SET @STRSOCIALCAT ='SELECT UMT.URL AS URL, DT.DOMAIN_URL AS DOMAINURL, ULT.VISITED_TIME AS VISITEDTIME, ULT.SESSION_PERIOD AS SESSIONPERIOD,ULT.ACTIVE_PERIOD AS ACTIVETIME ' " + Environment.NewLine +
               " + 'FROM GROUP_USER_VIEW_BR GV JOIN URL_LOG_TABLE ULT ' " + Environment.NewLine +
               " + 'ON ULT.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW_BR WHERE USER_ID= USERID.USER_ID) ' " + Environment.NewLine +
               " + 'AND ULT.ACTIVE_PERIOD>0 ' " + Environment.NewLine +
               " + 'AND ULT.CATEGORY_IDS LIKE ''%68%'' ' " + Environment.NewLine +
               " + 'JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID=ULT.DOMAIN_ID ' " + Environment.NewLine +
               " + ' JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + Environment.NewLine +
               " + @STRRANGE +' AND( '+ @STRTIME +')' + @STRURLTIMEOUT  + @STR_EXCLUDE " + Environment.NewLine +
               " + @STRSUBCONDITION " + Environment.NewLine +
               " + 'GROUP BY UMT.URL, DT.DOMAIN_URL, ULT.VISITED_TIME, ULT.SESSION_PERIOD,ULT.ACTIVE_PERIOD'; " + Environment.NewLine +
               " END " + Environment.NewLine +
               " ELSE IF (@STRTIME = '') " + Environment.NewLine +
               " BEGIN " + Environment.NewLine +
               " SET @STRSOCIALCAT =  'SELECT UMT.URL AS URL, DT.DOMAIN_URL AS DOMAINURL, ULT.VISITED_TIME AS VISITEDTIME, ULT.SESSION_PERIOD AS SESSIONPERIOD,ULT.ACTIVE_PERIOD AS ACTIVETIME ' " + Environment.NewLine +
               " + 'FROM GROUP_USER_VIEW_BR GV JOIN URL_LOG_TABLE ULT ' " + Environment.NewLine +
               " + 'ON ULT.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW_BR WHERE USER_ID= USERID.USER_ID) ' " + Environment.NewLine +
               " + 'AND ULT.ACTIVE_PERIOD>0 ' " + Environment.NewLine +
               " + 'AND ULT.CATEGORY_IDS LIKE ''%68%'' ' " + Environment.NewLine +
               " + 'JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID=ULT.DOMAIN_ID ' " + Environment.NewLine +
               " + ' JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + Environment.NewLine +
               " + @STRRANGE + @STRURLTIMEOUT " + Environment.NewLine +
               " + @STR_EXCLUDE + @STRSUBCONDITION " + Environment.NewLine +
               " + 'GROUP BY UMT.URL, DT.DOMAIN_URL, ULT.VISITED_TIME, ULT.SESSION_PERIOD,ULT.ACTIVE_PERIOD'; " + Environment.NewLine +
               " END " + Environment.NewLine +
               " END/*EOF @OMIT_DATA=0*/ " + Environment.NewLine +
               " ELSE IF(@OMIT_DATA=1)    /*OMIT USERS WITH NO DATA*/ " + Environment.NewLine +
               " BEGIN " + Environment.NewLine +
               " SET @STRSOCIALCAT =  'SELECT UMT.URL AS URL, DT.DOMAIN_URL AS DOMAINURL, ULT.VISITED_TIME AS VISITEDTIME, ULT.SESSION_PERIOD AS SESSIONPERIOD,ULT.ACTIVE_PERIOD AS ACTIVETIME ' " + Environment.NewLine +
               " + 'FROM GROUP_USER_VIEW_BR GV JOIN URL_LOG_TABLE ULT ' " + Environment.NewLine +
               " + 'ON ULT.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW_BR WHERE USER_ID= USERID.USER_ID)' " + Environment.NewLine +
               " + 'AND ULT.ACTIVE_PERIOD>0 ' " + Environment.NewLine +
               " + 'AND ULT.CATEGORY_IDS LIKE ''%68%'' ' " + Environment.NewLine +
               " + 'JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID=ULT.DOMAIN_ID ' " + Environment.NewLine +
               " + ' INNER JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' " + Environment.NewLine +
               " + @STRRANGE + @STRURLTIMEOUT  + @STRSUBCONDITION; " + Environment.NewLine +
               " IF (@STRTIME <> '') " + Environment.NewLine +
               " BEGIN " + Environment.NewLine +
               " SET @STRSOCIALCAT = @STRSOCIALCAT + ' AND(' + @STRTIME + ')'; " + Environment.NewLine +
               " END " + Environment.NewLine +
               " IF (@URL_COUNT > 0) " + Environment.NewLine +
               " BEGIN " + Environment.NewLine +
               " SET @STRSOCIALCAT = @STRSOCIALCAT + ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; " + Environment.NewLine +
               " END " + Environment.NewLine +
               " SET @STRSOCIALCAT=@STRSOCIALCAT + 'GROUP BY UMT.URL, DT.DOMAIN_URL, ULT.VISITED_TIME, ULT.SESSION_PERIOD,ULT.ACTIVE_PERIOD '; " + Environment.NewLine +
               " END/*EOF @OMIT_DATA =1*/ " + Environment.NewLine +
               " IF(@OMIT_DATA =0) " + Environment.NewLine +
               " BEGIN " + Environment.NewLine +
               " SET @STRSOCIALCAT= 'WITH USERID AS ( SELECT DISTINCT GROUP_NAME AS USERGROUPNAME, USER_NAME AS USERNAME, COMPUTER_NAME AS COMPUTERNAME, COMPUTER_ALIAS AS COMPUTERALIAS, USER_ID AS USER_ID FROM GROUP_USER_VIEW_BR GV' " + Environment.NewLine +
               " + ' WHERE GV.USER_ID >0  ' + @STRCONDITION \t+ ') SELECT * FROM USERID OUTER APPLY ( ' + @STRSOCIALCAT + ') STRSOCIALCAT  ORDER BY 1,2,3, ' + CAST(@INTSORT AS NVARCHAR(10)) + ' ' + CAST(@STRSORT AS NVARCHAR(10)); " + Environment.NewLine +
               " EXECUTE(@STRSOCIALCAT); " + Environment.NewLine +
               " END " + Environment.NewLine +
               " ELSE IF (@OMIT_DATA =1) " + Environment.NewLine +
               " BEGIN " + Environment.NewLine +
               " SET @STRSOCIALCAT= 'WITH USERID AS ( SELECT DISTINCT GROUP_NAME AS USERGROUPNAME, USER_NAME AS USERNAME, COMPUTER_NAME AS COMPUTERNAME, COMPUTER_ALIAS AS COMPUTERALIAS, USER_ID AS USER_ID FROM GROUP_USER_VIEW_BR GV' " + Environment.NewLine +
               " + ' WHERE GV.USER_ID >0  ' + @STRCONDITION \t+ ') SELECT * FROM USERID CROSS APPLY ( ' + @STRSOCIALCAT + ') STRSOCIALCAT  ORDER BY 1,2,3, ' + CAST(@INTSORT AS NVARCHAR(10)) + ' ' + CAST(@STRSORT AS NVARCHAR(10)); " + Environment.NewLine +
               " EXECUTE(@STRSOCIALCAT); " + Environment.NewLine +
               " END " + Environment.NewLine +
               " END "
               ;

            // The returned script wraps the inner query in a USERID expression of distinct users
            // with USER_ID above 0 plus @STRCONDITION, and the inner USERID.USER_ID reference
            // resolves only inside that APPLY. @OMIT_DATA 0 uses OUTER APPLY, which keeps users
            // without log rows and leaves their URL columns null. A value of 1 uses CROSS APPLY,
            // which drops those users, and any other value builds no query and executes nothing.
            // Rows sort by columns 1 to 3, then by the ordinal in @INTSORT and the direction in
            // @STRSORT, e.g. 5 and DESC give ORDER BY 1,2,3, 5 DESC.
            return createTel_SP_Social_Get_UserMode_BR;
        }
    }
}
