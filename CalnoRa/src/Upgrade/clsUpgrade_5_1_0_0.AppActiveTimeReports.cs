/*
 * Builds the text of two database procedures that report summed application active time: one
 * grouped per computer and one grouped per user. Each public method only assembles and returns a
 * CREATE OR ALTER PROCEDURE statement, so running the returned text again replaces the procedure
 * instead of failing. Both procedures share the same structure. An outer dynamic query lists the
 * computers or users that match the caller's filter. For each of those, an inner dynamic query
 * sums active periods per application, limits them to a top count, sorts them and hands every row
 * back through SUSPEND.
 */
using System;

namespace CalnoRa.Upgrade
{
    #region COMMENTS
    /// <summary>
    /// Procedures & Fucntions class - 5.1.0.0
    /// </summary>
    #endregion
    #region class
    public partial class clsUpgrade_5_1_0_0
    {
        #region Backup Restore (5.1.0.0)

        /// <summary>
        /// Returns DDL for the per-computer report, APPL_ACTIVETIME_GET_PCMODE_BR. Its result rows
        /// repeat the group, computer name and alias of the current computer next to each of that
        /// computer's top applications. Because the text begins with CREATE OR ALTER, an existing
        /// procedure with the same name is redefined with this parameter list and body.
        /// </summary>
        public string CREATE_SP_APPL_ACTIVETIM_GET_PCMODE_BR()
        {
            // Inside the body, IDLE_TIME_STATUS picks the log source. A value of 2 uses
            // APP_LOG_TABLE_CURR, 3 uses APP_LOG_TABLE, and any other value keeps
            // APP_LOG_TABLE_VIEW. The alias ALTV is kept in all three cases so the rest of the
            // query text works with any of them. The day strings are joined with OR in
            // Monday-to-Sunday order, each wrapped in parentheses. For example, if only
            // STRMONDAY='a' and STRFRIDAY='b' are set, STRTIME becomes "(a) OR (b)" and the query
            // gains " AND((a) OR (b))". An empty or null day leaves STRTIME unchanged, because the
            // IIF test is then false or unknown.
            string STR_SQL = " CREATE OR ALTER PROCEDURE APPL_ACTIVETIME_GET_PCMODE_BR( STRCONDITION1 VARCHAR(26000), STRCONDITION2 VARCHAR(30000), STRDATECONDITION VARCHAR(200), TOPCOUNT INTEGER, " + Environment.NewLine +
            "   INTSORT INTEGER, STRSORT VARCHAR(5), STRSUNDAY VARCHAR(1300), STRMONDAY VARCHAR(1300), STRTUESDAY VARCHAR(1300), STRWEDNESDAY VARCHAR(1300), STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300), STRSATURDAY VARCHAR(1300), IDLE_TIME_STATUS SMALLINT, DISPLAY_IDLETIME_URLS SMALLINT, IDLE_TIME INTEGER) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(63), " + Environment.NewLine +
            "   APPLNAME VARCHAR(1000), " + Environment.NewLine +
            "   CAPPLDESC VARCHAR(1000), " + Environment.NewLine +
            "   APPLDESC VARCHAR(1000), " + Environment.NewLine +
            "   COMPUTER_ALIAS VARCHAR(63), " + Environment.NewLine +
            "   ACTIVETIME BIGINT) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE COMPUTERID INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRACTIVETIME VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE APP_COUNT INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE REPORTPERIOD VARCHAR(200); " + Environment.NewLine +
            " BEGIN   " + Environment.NewLine +
            "        STR='';   " + Environment.NewLine +
            "        STRACTIVETIME='';   " + Environment.NewLine +
            "        APP_COUNT = 0;   " + Environment.NewLine +
            "        ENABLE_EXCLUDE_LST = 0;   " + Environment.NewLine +
            "        STRTIME = '';   " + Environment.NewLine +
            "        REPORTPERIOD='APP_LOG_TABLE_VIEW ALTV';        " + Environment.NewLine +
            "            " + Environment.NewLine +
            "         /*REPORTING PERIOD CHECK*/  " + Environment.NewLine +
            "          " + Environment.NewLine +
            "        IF(IDLE_TIME_STATUS=2) THEN  /*TODAY*/  " + Environment.NewLine +
            "        BEGIN  " + Environment.NewLine +
            "        REPORTPERIOD='APP_LOG_TABLE_CURR ALTV';  " + Environment.NewLine +
            "        END  " + Environment.NewLine +
            "        ELSE IF(IDLE_TIME_STATUS=3) THEN /*YESTERDAY*/  " + Environment.NewLine +
            "        BEGIN  " + Environment.NewLine +
            "        REPORTPERIOD='APP_LOG_TABLE ALTV';  " + Environment.NewLine +
            "        END   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "        /* EXCLUDE LIST */   " + Environment.NewLine +
            "        SELECT COUNT(*) FROM EX_APP_TABLE INTO :APP_COUNT;   " + Environment.NewLine +
            "        SELECT ENABLE_APP_EXCLUDE_LIST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;   " + Environment.NewLine +
            "        IF (ENABLE_EXCLUDE_LST <> 1) THEN   " + Environment.NewLine +
            "        BEGIN   " + Environment.NewLine +
            "             APP_COUNT = 0;   " + Environment.NewLine +
            "        END   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "        STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);   " + Environment.NewLine +
            "        STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);   " + Environment.NewLine +
            "        STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);   " + Environment.NewLine +
            "        STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);   " + Environment.NewLine +
            "        STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);   " + Environment.NewLine +
            "        STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);   " + Environment.NewLine +
            "        STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "    STR =   'SELECT GROUP_NAME AS COMPUTERGROUPNAME, COMPUTER_NAME AS COMPUTERNAME, COMPUTER_ID AS COMPUTERID, COMPUTER_ALIAS '   " + Environment.NewLine +
            "   \t\t || ' FROM GROUP_PC_VIEW_BR GV WHERE GV.COMPUTER_USER_ID >0 ' || :STRCONDITION1   " + Environment.NewLine +
            "            || ' GROUP BY COMPUTER_NAME, GROUP_NAME, COMPUTER_ID, COMPUTER_ALIAS ORDER BY 1';   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "       FOR EXECUTE STATEMENT (STR) INTO :COMPUTERGROUPNAME,:COMPUTERNAME,:COMPUTERID,:COMPUTER_ALIAS   " + Environment.NewLine +
            "       DO   " + Environment.NewLine +
            "       BEGIN    " + Environment.NewLine +
            "      " + Environment.NewLine +
            "                 STRACTIVETIME = 'SELECT FIRST ' || TOPCOUNT || ' ALTV.APP_NAME AS APPLNAME,UPPER(ALTV.APP_DESC) AS CAPPLDESC, ALTV.APP_DESC AS APPLDESC, SUM(ALTV.ACTIVE_PERIOD) AS ACTIVEPERIOD '   " + Environment.NewLine +
            "                        || ' FROM GROUP_PC_VIEW_BR GV JOIN '|| REPORTPERIOD ||' ON (ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID) '   " + Environment.NewLine +
            "                        || ' AND ALTV.BLOCKED_STATUS <> 1'    " + Environment.NewLine +
            "                        || :STRCONDITION2   " + Environment.NewLine +
            "                        || ' AND GV.COMPUTER_ID = ' || :COMPUTERID || :STRDATECONDITION ;   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "        IF (STRTIME <> '') THEN   " + Environment.NewLine +
            "        BEGIN   " + Environment.NewLine +
            "             STRACTIVETIME = STRACTIVETIME || ' AND(' || STRTIME || ')';   " + Environment.NewLine +
            "        END   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "        IF (APP_COUNT > 0) THEN   " + Environment.NewLine +
            "        BEGIN   " + Environment.NewLine +
            "            STRACTIVETIME = STRACTIVETIME || ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALTV.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0';   " + Environment.NewLine +
            "        END   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "         /* APP TIMEOUT */   " + Environment.NewLine +
            "        /*IF (IDLE_TIME_STATUS = 1) THEN   " + Environment.NewLine +
            "        BEGIN   " + Environment.NewLine +
            "         IF(DISPLAY_IDLETIME_URLS = 0) THEN   " + Environment.NewLine +
            "         BEGIN   " + Environment.NewLine +
            "              STRACTIVETIME = STRACTIVETIME || ' AND TOTAL_TIME < ' || :IDLE_TIME;   " + Environment.NewLine +
            "         END   " + Environment.NewLine +
            "        END*/   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "        STRACTIVETIME = STRACTIVETIME || ' GROUP BY APPLNAME,CAPPLDESC,APPLDESC ORDER BY ' || :INTSORT || ' ' || :STRSORT;   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "        FOR EXECUTE STATEMENT (STRACTIVETIME) INTO  :APPLNAME,:CAPPLDESC,:APPLDESC,:ACTIVETIME    " + Environment.NewLine +
            "        DO   " + Environment.NewLine +
            "        BEGIN   " + Environment.NewLine +
            "            SUSPEND;   " + Environment.NewLine +
            "        END   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "      END   " + Environment.NewLine +
            "   END; ";
            // Returns the DDL text without running it. The procedure exists in the database only
            // after this string is executed there. STRCONDITION1, STRCONDITION2 and
            // STRDATECONDITION are pasted straight into the generated SQL, so callers must pass
            // fragments that start with a space and a connective such as AND, or pass empty
            // strings. STRDATECONDITION in particular directly follows the computer id digits.
            // ORDER BY uses INTSORT as a column position in the inner select, so 4 with STRSORT
            // 'DESC' orders by the summed active period, largest first. FIRST then keeps TOPCOUNT
            // rows for each computer.
            return STR_SQL;
        }

        /// <summary>
        /// Returns DDL for the per-user report, APPL_ACTIVETIME_GET_USERMODE_BR. It takes the same
        /// parameter list as the per-computer procedure, so a caller can switch between the two
        /// without reshaping its arguments. Its result rows carry the user group and user name
        /// instead of computer name and alias. There is one row for each application among the
        /// user's top TOPCOUNT, ranked by the requested sort.
        /// </summary>
        public string CREATE_SP_APPL_ACTIVETIME_GET_USERMODE_BR()
        {
            // The outer query reads GROUP_USER_VIEW_BR grouped by user, so each user id comes out
            // once even when the view has several rows for it. The inner query joins
            // GROUP_PC_VIEW_BR on COMPUTER_USER_ID and filters on GV.USER_ID. It therefore sums
            // that user's active periods across every matching computer. The exclusion subquery is
            // added only when EX_APP_TABLE has rows and SETTINGS_TABLE has ENABLE_APP_EXCLUDE_LIST
            // = 1. It drops any application whose upper-cased name contains an excluded name
            // anywhere. The doubled quotes become single '%' literals in the generated SQL.
            string STR_SQL = " CREATE OR ALTER PROCEDURE APPL_ACTIVETIME_GET_USERMODE_BR( STRCONDITION1 VARCHAR(26000), STRCONDITION2 VARCHAR(30000), STRDATECONDITION VARCHAR(200), TOPCOUNT INTEGER, " + Environment.NewLine +
            "   INTSORT INTEGER, STRSORT VARCHAR(5), STRSUNDAY VARCHAR(1300), STRMONDAY VARCHAR(1300), STRTUESDAY VARCHAR(1300), STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300), STRFRIDAY VARCHAR(1300), STRSATURDAY VARCHAR(1300), IDLE_TIME_STATUS SMALLINT, DISPLAY_IDLETIME_URLS SMALLINT, IDLE_TIME INTEGER) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   USERGROUPNAME VARCHAR(100), " + Environment.NewLine +
            "   USERNAME VARCHAR(192), " + Environment.NewLine +
            "   APPLNAME VARCHAR(1000), " + Environment.NewLine +
            "   CAPPLDESC VARCHAR(1000), " + Environment.NewLine +
            "   APPLDESC VARCHAR(1000), " + Environment.NewLine +
            "   ACTIVETIME BIGINT) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE USERID INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRACTIVETIME VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE APP_COUNT INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE REPORTPERIOD VARCHAR(200); " + Environment.NewLine +
            " BEGIN   " + Environment.NewLine +
            "        STR='';   " + Environment.NewLine +
            "        STRACTIVETIME='';   " + Environment.NewLine +
            "        APP_COUNT = 0;   " + Environment.NewLine +
            "        ENABLE_EXCLUDE_LST = 0;   " + Environment.NewLine +
            "        STRTIME = '';         " + Environment.NewLine +
            "        REPORTPERIOD='APP_LOG_TABLE_VIEW ALTV';  " + Environment.NewLine +
            "          " + Environment.NewLine +
            "         /*REPORTING PERIOD CHECK*/  " + Environment.NewLine +
            "          " + Environment.NewLine +
            "        IF(IDLE_TIME_STATUS=2) THEN  /*TODAY*/  " + Environment.NewLine +
            "        BEGIN  " + Environment.NewLine +
            "        REPORTPERIOD='APP_LOG_TABLE_CURR ALTV';  " + Environment.NewLine +
            "        END  " + Environment.NewLine +
            "        ELSE IF(IDLE_TIME_STATUS=3) THEN /*YESTERDAY*/  " + Environment.NewLine +
            "        BEGIN  " + Environment.NewLine +
            "        REPORTPERIOD='APP_LOG_TABLE ALTV';  " + Environment.NewLine +
            "        END   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "        /* EXCLUDE LIST */   " + Environment.NewLine +
            "        SELECT COUNT(*) FROM EX_APP_TABLE INTO :APP_COUNT;   " + Environment.NewLine +
            "        SELECT ENABLE_APP_EXCLUDE_LIST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;   " + Environment.NewLine +
            "        IF (ENABLE_EXCLUDE_LST <> 1) THEN   " + Environment.NewLine +
            "        BEGIN   " + Environment.NewLine +
            "             APP_COUNT = 0;   " + Environment.NewLine +
            "        END   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "        STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);   " + Environment.NewLine +
            "        STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);   " + Environment.NewLine +
            "        STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);   " + Environment.NewLine +
            "        STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);   " + Environment.NewLine +
            "        STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);   " + Environment.NewLine +
            "        STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);   " + Environment.NewLine +
            "        STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "      " + Environment.NewLine +
            "    STR =   'SELECT GROUP_NAME, USER_NAME, USER_ID '   " + Environment.NewLine +
            "   \t\t || ' FROM GROUP_USER_VIEW_BR GV WHERE GV.COMPUTER_USER_ID >0  ' || :STRCONDITION1   " + Environment.NewLine +
            "            || ' GROUP BY USER_NAME, GROUP_NAME, USER_ID ORDER BY 1';   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "       FOR EXECUTE STATEMENT (STR) INTO  :USERGROUPNAME,:USERNAME,:USERID   " + Environment.NewLine +
            "       DO   " + Environment.NewLine +
            "       BEGIN     " + Environment.NewLine +
            "                   STRACTIVETIME = 'SELECT FIRST ' || TOPCOUNT || ' ALTV.APP_NAME AS APPLNAME,UPPER(ALTV.APP_DESC) AS CAPPLDESC, ALTV.APP_DESC AS APPLDESC, SUM(ALTV.ACTIVE_PERIOD) AS ACTIVEPERIOD  '   " + Environment.NewLine +
            "                        || ' FROM GROUP_PC_VIEW_BR GV JOIN '|| REPORTPERIOD ||' ON (ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID)'   " + Environment.NewLine +
            "                        || ' AND ALTV.BLOCKED_STATUS <> 1 '   " + Environment.NewLine +
            "                        || :STRCONDITION2   " + Environment.NewLine +
            "                        || ' AND GV.USER_ID = ' || :USERID|| :STRDATECONDITION;   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "        IF (STRTIME <> '') THEN   " + Environment.NewLine +
            "        BEGIN   " + Environment.NewLine +
            "             STRACTIVETIME = STRACTIVETIME || ' AND(' || STRTIME || ')';   " + Environment.NewLine +
            "        END   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "        IF (APP_COUNT > 0) THEN   " + Environment.NewLine +
            "        BEGIN   " + Environment.NewLine +
            "            STRACTIVETIME = STRACTIVETIME || ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALTV.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0';   " + Environment.NewLine +
            "        END   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "         /* APP TIMEOUT */   " + Environment.NewLine +
            "       /* IF (IDLE_TIME_STATUS = 1) THEN   " + Environment.NewLine +
            "        BEGIN   " + Environment.NewLine +
            "         IF(DISPLAY_IDLETIME_URLS = 0) THEN   " + Environment.NewLine +
            "         BEGIN   " + Environment.NewLine +
            "              STRACTIVETIME = STRACTIVETIME || ' AND TOTAL_TIME < ' || :IDLE_TIME;   " + Environment.NewLine +
            "         END   " + Environment.NewLine +
            "        END*/   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "        STRACTIVETIME = STRACTIVETIME || ' GROUP BY APPLNAME,CAPPLDESC, APPLDESC ORDER BY ' || :INTSORT || ' ' || :STRSORT;   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "        FOR EXECUTE STATEMENT (STRACTIVETIME) INTO :APPLNAME,:CAPPLDESC,:APPLDESC,:ACTIVETIME    " + Environment.NewLine +
            "        DO   " + Environment.NewLine +
            "        BEGIN   " + Environment.NewLine +
            "            SUSPEND;   " + Environment.NewLine +
            "        END   " + Environment.NewLine +
            "      " + Environment.NewLine +
            "      END   " + Environment.NewLine +
            "   END; ";
            // As with the per-computer method, only text comes back to the caller. The output
            // columns USERGROUPNAME and USERNAME are set once per outer row and keep their values
            // through every SUSPEND of the inner loop. That is how each application row carries
            // its user's identity. If the outer filter matches no user, the procedure returns no
            // rows. If a user has no matching log rows, that user simply adds nothing to the
            // output.
            return STR_SQL;
        }

        #endregion
    }
    #endregion
}
