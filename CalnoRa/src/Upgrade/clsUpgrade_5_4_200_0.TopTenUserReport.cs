/*
 * Builds the Firebird DDL that redefines the top-ten-users browsing report procedure as one
 * upgrade step of this partial class. The method only assembles and returns the statement text, so
 * the caller must run it on a connection. The procedure constructs a SELECT at run time from the
 * operator's role, the weekday time filters, the exclude-list setting and the idle-time options.
 * It then streams up to ten user rows ranked by total active time.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Net.NetworkInformation;

namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_4_200_0
    {
        #region Stored Procedure
        /// <summary>
        /// Returns an ALTER PROCEDURE statement rather than CREATE, so running it with Firebird
        /// fails unless TOPTEN_USER_GET_BR already exists in the database. Each call builds a new
        /// copy of the same fixed text and has no side effects.
        /// </summary>
        public string ALTER_TOPTEN_USER_GET_BR()
        {
            string sqlQuery = " ALTER PROCEDURE TOPTEN_USER_GET_BR( " + Environment.NewLine +
                              "   STRCONDITION VARCHAR(32000), " + Environment.NewLine +
                              "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                              "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                              "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                              "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
                              "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                              "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                              "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
                              "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
                              "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
                              "   IDLE_TIME INTEGER, " + Environment.NewLine +
                              "   OPERATOR_ID INTEGER, " + Environment.NewLine +
                              "   OPERATOR_ROLE INTEGER) " + Environment.NewLine +
                              " RETURNS( " + Environment.NewLine +
                              "   USERNAME VARCHAR(192), " + Environment.NewLine +
                              "   SESSIONPERIOD INTEGER) " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
                              " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
                              " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
                              " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              "      URL_COUNT = 0; " + Environment.NewLine +
                              "      ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
                              "      STRTIME = ''; " + Environment.NewLine +
                              "      /*STR = 'SELECT FIRST 10 USER_NAME, CAST(SUM(SESSION_PERIOD) AS INT) AS SESSIONPERIOD FROM' " + Environment.NewLine +
                              "            || ' URL_LOG_TABLE ULT, USER_TABLE,COMPUTER_USER_TABLE CUT WHERE ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CUT.USER_ID=USER_TABLE.USER_ID ' " + Environment.NewLine +
                              "            || :STRCONDITION;*/ " + Environment.NewLine +
                              "            /*GROUP_TOPN_VIEW_USER_BR->GROUP_USER_VIEW_BR*/ " + Environment.NewLine +

                              "            IF (OPERATOR_ROLE=0) THEN " + Environment.NewLine +

                              "            BEGIN " + Environment.NewLine +
                              "              STR = 'SELECT FIRST 10 USER_NAME, CAST(SUM(ACTIVE_PERIOD) AS INT) AS SESSIONPERIOD FROM' " + Environment.NewLine +
                              "                || ' URL_LOG_TABLE ULT, GROUP_USER_VIEW_BR GV ' " + Environment.NewLine +
                              "                || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  ' " + Environment.NewLine +
                              "                || :STRCONDITION; " + Environment.NewLine +
                              "            END " + Environment.NewLine +
                              "            ELSE IF(OPERATOR_ROLE>0) THEN " + Environment.NewLine +

                              "            BEGIN " + Environment.NewLine +
                              "              STR = 'SELECT FIRST 10 USER_NAME, CAST(SUM(ACTIVE_PERIOD) AS INT) AS SESSIONPERIOD FROM' " + Environment.NewLine +
                              "                || ' URL_LOG_TABLE ULT,  GROUP_USER_VIEW_BR GV, OPERATOR_GROUP_TABLE O ' " + Environment.NewLine +
                              "                || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND O.GROUP_ID=GV.GROUP_ID AND O.OPERATOR_ID= '||OPERATOR_ID ||' ' " + Environment.NewLine +
                              "                || :STRCONDITION; " + Environment.NewLine +
                              "            END " + Environment.NewLine +
                              "      /* EXCLUDE LIST */ " + Environment.NewLine +
                              "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + Environment.NewLine +
                              "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + Environment.NewLine +
                              "      IF (ENABLE_EXCLUDE_LST = 0) THEN " + Environment.NewLine +
                              "      BEGIN " + Environment.NewLine +
                              "           URL_COUNT = 0; " + Environment.NewLine +
                              "      END " + Environment.NewLine +
                              "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
                              "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
                              "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
                              "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
                              "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
                              "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
                              "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
                              "      IF (STRTIME <> '') THEN " + Environment.NewLine +
                              "      BEGIN " + Environment.NewLine +
                              "           STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
                              "      END " + Environment.NewLine +
                              "      IF (URL_COUNT > 0) THEN " + Environment.NewLine +
                              "      BEGIN " + Environment.NewLine +
                              "           STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
                              "      END " + Environment.NewLine +
                              "     /* URL TIMEOUT */ " + Environment.NewLine +
                              "      IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
                              "      BEGIN " + Environment.NewLine +
                              "       IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
                              "       BEGIN " + Environment.NewLine +
                              "           STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME; " + Environment.NewLine +
                              "       END " + Environment.NewLine +
                              "      END " + Environment.NewLine +
                              "      STR = STR || ' GROUP BY USER_NAME ORDER BY 2 DESC'; " + Environment.NewLine +

                              "     FOR EXECUTE STATEMENT (STR) INTO " + Environment.NewLine +
                              "     :USERNAME, " + Environment.NewLine +
                              "     :SESSIONPERIOD " + Environment.NewLine +
                              "     DO " + Environment.NewLine +
                              "     BEGIN " + Environment.NewLine +
                              "       SUSPEND; " + Environment.NewLine +
                              "     END " + Environment.NewLine +
                              " END;  ";
            // The Environment.NewLine separators only lay the text out across lines. Firebird
            // treats them as whitespace, so they do not change how the procedure behaves.
            return sqlQuery;
        }
        #endregion
    }
}
