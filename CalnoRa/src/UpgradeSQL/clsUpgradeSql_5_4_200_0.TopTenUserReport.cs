/*
 * Builds the T-SQL script that redefines the TOPTEN_USER_GET_BR stored procedure. The script is
 * one string of fixed lines joined with Environment.NewLine, and the method returns it without
 * contacting a database. Once installed, the procedure builds a dynamic SELECT of the ten users
 * with the largest summed ACTIVE_PERIOD. It narrows that query by operator group, weekday
 * conditions, an optional exclude list and an optional idle-time cap, then executes it.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.VisualBasic;
using Microsoft.Win32;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_4_200_0
    {
        private string strCmd_AP_SP_Report_ALTER = "";

        public string ALTER_TOPTEN_USER_GET_BR()
        {
            // Each weekday string has its "=n" raised by one: Sunday "=0" becomes "=1", Monday
            // "=1" becomes "=2", and so on until Saturday "=6" becomes "=7". Every non-empty day
            // string is then wrapped in parentheses and joined with OR into @STRTIME. For example,
            // non-empty Monday and Friday strings give "(mon) OR (fri)", which is appended as "
            // AND(...)". If all seven are empty, no weekday clause is added. Doubled quotes inside
            // the T-SQL literals become single quotes in the executed text.
            string m_return = " ALTER PROCEDURE [dbo].[TOPTEN_USER_GET_BR] " + Environment.NewLine +
                "   @STRCONDITION VARCHAR(max), " + Environment.NewLine +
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
                "     SET @URL_COUNT = 0; " + Environment.NewLine +
                "     SET @ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
                "     SET @STRTIME = ''; " + Environment.NewLine +
                " \t   /*GROUP_TOPN_VIEW_USER_BR->GROUP_USER_VIEW_BR*/ " + Environment.NewLine +
                "        IF (@OPERATOR_ROLE=0)  " + Environment.NewLine +
                " \t\t\t BEGIN " + Environment.NewLine +
                " \t\t\t\t SET @STR = 'SELECT TOP 10 USER_NAME AS USERNAME, CAST(SUM(ACTIVE_PERIOD) AS INT) AS SESSIONPERIOD FROM' " + Environment.NewLine +
                " \t\t\t\t   + ' URL_LOG_TABLE ULT, URL_MASTER_TABLE UMT, GROUP_USER_VIEW_BR GV '  \t\t\t\t   " + Environment.NewLine +
                " \t\t\t\t   + ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND UMT.URL_ID = ULT.URL_MST_ID ' " + Environment.NewLine +
                " \t\t\t\t   + @STRCONDITION; " + Environment.NewLine +
                " \t\t\tEND " + Environment.NewLine +
                " \t\t ELSE IF(@OPERATOR_ROLE>0)  " + Environment.NewLine +
                "            BEGIN " + Environment.NewLine +
                "              SET @STR = 'SELECT TOP 10 USER_NAME AS USERNAME, CAST(SUM(ACTIVE_PERIOD) AS INT) AS SESSIONPERIOD FROM' " + Environment.NewLine +
                "                      + ' URL_LOG_TABLE ULT, URL_MASTER_TABLE UMT, GROUP_USER_VIEW_BR GV, OPERATOR_GROUP_TABLE O '  " + Environment.NewLine +
                "                      + ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND UMT.URL_ID = ULT.URL_MST_ID AND O.GROUP_ID=GV.GROUP_ID AND O.OPERATOR_ID= '+CAST(@OPERATOR_ID AS NVARCHAR(10)) " + Environment.NewLine +
                "                      + @STRCONDITION; " + Environment.NewLine +
                "            END " + Environment.NewLine +
                "       /* EXCLUDE LIST */ " + Environment.NewLine +
                "      SELECT @URL_COUNT=COUNT(*) FROM EXCLUDE_TABLE; " + Environment.NewLine +
                "      SELECT @ENABLE_EXCLUDE_LST=ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE; " + Environment.NewLine +
                " \t IF (@ENABLE_EXCLUDE_LST = 0)  " + Environment.NewLine +
                "      BEGIN " + Environment.NewLine +
                "           SET @URL_COUNT = 0; " + Environment.NewLine +
                "      END " + Environment.NewLine +
                " SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                "         SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                "         SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                "         SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END;    " + Environment.NewLine +
                "         SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                "         SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END;  " + Environment.NewLine +
                "         SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                " \t IF (@STRTIME <> '')  " + Environment.NewLine +
                "      BEGIN " + Environment.NewLine +
                "           SET @STR = @STR + ' AND(' + @STRTIME + ')'; " + Environment.NewLine +
                "      END " + Environment.NewLine +
                " \t IF (@URL_COUNT > 0)  " + Environment.NewLine +
                "      BEGIN " + Environment.NewLine +
                "           SET @STR = @STR + ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; " + Environment.NewLine +
                "      END " + Environment.NewLine +
                " \t  /* URL TIMEOUT */ " + Environment.NewLine +
                "      IF (@IDLE_TIME_STATUS = 1)  " + Environment.NewLine +
                "      BEGIN " + Environment.NewLine +
                "       IF(@DISPLAY_IDLETIME_URLS = 0)  " + Environment.NewLine +
                " \t\t BEGIN " + Environment.NewLine +
                " \t\t  SET @STR = @STR + ' AND SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(10)); " + Environment.NewLine +
                " \t\t END " + Environment.NewLine +
                "      END " + Environment.NewLine +
                " \t SET   @STR = @STR + ' GROUP BY USER_NAME ORDER BY 2 DESC'; " + Environment.NewLine +
                " \t EXECUTE  (@STR) " + Environment.NewLine +
                "   END ";

            // The exclude clause is added only when EXCLUDE_TABLE has rows and SETTINGS_TABLE's
            // ENABLE_EXCLUDE_LST is nonzero. It drops any URL that contains an entry, comparing
            // both in upper case. The idle cap "SESSION_PERIOD < @IDLE_TIME" is added only when
            // @IDLE_TIME_STATUS is 1 and @DISPLAY_IDLETIME_URLS is 0; any other pair leaves
            // sessions unrestricted.
            return m_return;
        }
    }
}
