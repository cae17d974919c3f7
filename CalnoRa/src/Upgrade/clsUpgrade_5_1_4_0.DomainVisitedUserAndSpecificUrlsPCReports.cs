/*
 * Returns, as plain strings, the Firebird PSQL text that creates or replaces two stored
 * procedures. Nothing here opens a connection, so the caller must run the returned text. Both
 * procedures build one dynamic SELECT from SQL fragments passed in by the caller, join the
 * non-empty weekday time filters with OR, and may add exclude-list and idle-time conditions. They
 * then append an ORDER BY, run the SELECT with FOR EXECUTE STATEMENT and emit each row with
 * SUSPEND. The first reports per user and can keep users with no logged URLs; the second reports
 * per computer and keeps only URLs containing an entry of a profile's URL list.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_1_4_0
    {
        /// <summary>
        /// Builds the script for DOMAIN_VISTED_GET_USERMODE_BR, which returns group parent, group,
        /// user, computer, URL, visit time, session period and active period. OMIT_DATA=0 selects
        /// the LEFT JOIN form, where users in GROUP_USER_VIEW_BR with no matching log row still
        /// appear with null URL fields. OMIT_DATA=1 selects an inner join that drops them.
        /// STRCONDITION, STRSUBCONDITION and STRRANGE are pasted into the SQL text as given, so
        /// each must be valid SQL at the place where it lands, and that place differs between the
        /// two OMIT_DATA branches.
        /// </summary>
        public string ALTER_SP_DOMAIN_VISTED_GET_USERMODE_BR()
        {
            // The weekday filters are folded into STRTIME in the order Monday through Saturday,
            // then Sunday. Each non-empty filter is wrapped in parentheses and joined with OR, so
            // with only STRMONDAY='A' and STRFRIDAY='B', STRTIME becomes '(A) OR (B)'. URL_COUNT
            // is forced to 0 when SETTINGS_TABLE disables the exclude list. The exclusion test,
            // which drops a URL containing any EXCLUDE_URL regardless of case, is therefore added
            // only when the list is enabled and non-empty. In the LEFT JOIN branches the time
            // tests go inside the ON clause, and the appended IS NULL OR tests let unmatched users
            // pass the later conditions.
            String ALTER_SP_DOMAIN_VISTED_GET_USERMODE_BR = " CREATE OR ALTER PROCEDURE DOMAIN_VISTED_GET_USERMODE_BR( " + Environment.NewLine
                  + "   STRCONDITION VARCHAR(31000), STRSUBCONDITION VARCHAR(23200), STRRANGE VARCHAR(2000), " + Environment.NewLine
                  + "   INTSORT INTEGER,  " + Environment.NewLine
                  + "   STRSORT VARCHAR(5), " + Environment.NewLine
                  + "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine
                  + "   STRMONDAY VARCHAR(1300), " + Environment.NewLine
                  + "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine
                  + "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine
                  + "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine
                  + "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine
                  + "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine
                  + "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine
                  + "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine
                  + "   IDLE_TIME INTEGER, " + Environment.NewLine
                  + "   OMIT_DATA SMALLINT) " + Environment.NewLine
                  + " RETURNS( " + Environment.NewLine
                  + "   GROUPPARENT VARCHAR(100), " + Environment.NewLine
                  + "   USERGROUPNAME VARCHAR(100), " + Environment.NewLine
                  + "   USERNAME VARCHAR(200), " + Environment.NewLine
                  + "   COMPUTERNAME VARCHAR(200), " + Environment.NewLine
                  + "   URL VARCHAR(257), " + Environment.NewLine
                  + "   VISITEDTIME TIMESTAMP, " + Environment.NewLine
                  + "   SESSIONPERIOD INTEGER, " + Environment.NewLine
                  + "   ACTIVEPERIOD INTEGER) " + Environment.NewLine
                  + " AS " + Environment.NewLine
                  + " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); " + Environment.NewLine
                  + " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine
                  + " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine
                  + " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine
                  + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine
                  + " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine
                  + " BEGIN " + Environment.NewLine
                  + "      URL_COUNT = 0; " + Environment.NewLine
                  + "      ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine
                  + "      STRTIME = ''; " + Environment.NewLine
                  + "      STRURLTIMEOUT=''; " + Environment.NewLine
                  + "      STR_EXCLUDE=''; " + Environment.NewLine
                  + "     /* STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS ' " + Environment.NewLine
                  + "            || 'GROUPPARENT, GT.GROUP_NAME, USER_NAME,COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD ' " + Environment.NewLine
                  + "            || 'FROM GROUP_TABLE GT, COMPUTER_TABLE, URL_LOG_TABLE ULT, USER_TABLE,COMPUTER_USER_TABLE CUT ' " + Environment.NewLine
                  + "            || 'WHERE GT.GROUP_ID = USER_TABLE.GROUP_ID AND GT.GROUP_TYPE=1 AND ' " + Environment.NewLine
                  + "            || 'ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  CUT.USER_ID=USER_TABLE.USER_ID ' " + Environment.NewLine
                  + "            || 'AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;*/ " + Environment.NewLine
                  + "  " + Environment.NewLine
                  + "          /*  STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                  + "            || 'GROUPPARENT, GROUP_NAME, USER_NAME,COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD ' " + Environment.NewLine
                  + "            || 'FROM GROUP_USER_VIEW_BR GV, URL_LOG_TABLE ULT ' " + Environment.NewLine
                  + "            || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;*/ " + Environment.NewLine
                  + "  " + Environment.NewLine
                  + "      /* EXCLUDE LIST */ " + Environment.NewLine
                  + "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + Environment.NewLine
                  + "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + Environment.NewLine
                  + "      IF (ENABLE_EXCLUDE_LST = 0) THEN " + Environment.NewLine
                  + "      BEGIN " + Environment.NewLine
                  + "           URL_COUNT = 0; " + Environment.NewLine
                  + "      END " + Environment.NewLine
                  + "  " + Environment.NewLine
                  + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine
                  + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine
                  + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine
                  + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine
                  + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine
                  + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine
                  + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine
                  + "  " + Environment.NewLine
                  + "        IF(OMIT_DATA=0) THEN " + Environment.NewLine
                  + "        BEGIN " + Environment.NewLine
                  + "        /* DO NOT OMIT USERS WITH NO DATA*/ " + Environment.NewLine
                  + "          IF (URL_COUNT > 0) THEN " + Environment.NewLine
                  + "          BEGIN " + Environment.NewLine
                  + "              STR_EXCLUDE = ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine
                  + "          END " + Environment.NewLine
                  + "           IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine
                  + "          BEGIN " + Environment.NewLine
                  + "             IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine
                  + "             BEGIN " + Environment.NewLine
                  + "               STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME; " + Environment.NewLine
                  + "             END " + Environment.NewLine
                  + "          END " + Environment.NewLine
                  + "          IF (STRTIME <> '') THEN " + Environment.NewLine
                  + "          BEGIN " + Environment.NewLine
                  + "             IF(STRURLTIMEOUT <>'') THEN " + Environment.NewLine
                  + "             BEGIN " + Environment.NewLine
                  + "              STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                  + "                || 'GROUPPARENT, GROUP_NAME, USER_NAME,COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,ACTIVE_PERIOD ' " + Environment.NewLine
                  + "                || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT ' " + Environment.NewLine
                  + "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine
                  + "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine
                  + "                || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE ||' ) ' " + Environment.NewLine
                  + "                || :STRCONDITION; " + Environment.NewLine
                  + "                 " + Environment.NewLine
                  + "               STR = STR || ' AND(ULT.COMPUTER_USER_ID IS NULL OR (' || STRTIME || '))'; " + Environment.NewLine
                  + "             END " + Environment.NewLine
                  + "             ELSE " + Environment.NewLine
                  + "             BEGIN " + Environment.NewLine
                  + "              STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                  + "                || 'GROUPPARENT, GROUP_NAME, USER_NAME,COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,ACTIVE_PERIOD ' " + Environment.NewLine
                  + "                || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT ' " + Environment.NewLine
                  + "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine
                  + "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine
                  + "                || :STRRANGE ||' AND ( '|| :STRTIME || ')' || STR_EXCLUDE || ') ' " + Environment.NewLine
                  + "                || :STRCONDITION; " + Environment.NewLine
                  + "                 " + Environment.NewLine
                  + "               STR = STR || ' AND(ULT.COMPUTER_USER_ID IS NULL OR (' || STRTIME || '))'; " + Environment.NewLine
                  + "             END " + Environment.NewLine
                  + "               /*STR = STR || ' AND(' || STRTIME || ')';*/ " + Environment.NewLine
                  + "          END " + Environment.NewLine
                  + "          ELSE " + Environment.NewLine
                  + "          BEGIN " + Environment.NewLine
                  + "             IF(STRURLTIMEOUT <>'') THEN " + Environment.NewLine
                  + "             BEGIN " + Environment.NewLine
                  + "              STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                  + "                || 'GROUPPARENT, GROUP_NAME, USER_NAME,COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,ACTIVE_PERIOD ' " + Environment.NewLine
                  + "                || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT ' " + Environment.NewLine
                  + "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine
                  + "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine
                  + "                || :STRRANGE || :STRURLTIMEOUT ||') ' " + Environment.NewLine
                  + "                || STR_EXCLUDE || :STRCONDITION; " + Environment.NewLine
                  + "             END " + Environment.NewLine
                  + "             ELSE " + Environment.NewLine
                  + "             BEGIN " + Environment.NewLine
                  + "              STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                  + "                || 'GROUPPARENT, GROUP_NAME, USER_NAME,COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,ACTIVE_PERIOD ' " + Environment.NewLine
                  + "                || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT ' " + Environment.NewLine
                  + "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine
                  + "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine
                  + "                || :STRRANGE ||') ' " + Environment.NewLine
                  + "                || STR_EXCLUDE || :STRCONDITION; " + Environment.NewLine
                  + "             END " + Environment.NewLine
                  + "          END " + Environment.NewLine
                  + " 		  /* URL TIMEOUT */ " + Environment.NewLine
                  + "          IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine
                  + "          BEGIN " + Environment.NewLine
                  + "           IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine
                  + "           BEGIN " + Environment.NewLine
                  + "             /*STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;*/ " + Environment.NewLine
                  + "               STR = STR || ' AND (ULT.COMPUTER_USER_ID IS NULL OR SESSION_PERIOD < ' || :IDLE_TIME || ')'; " + Environment.NewLine
                  + "           END " + Environment.NewLine
                  + "          END	 " + Environment.NewLine
                  + "       " + Environment.NewLine
                  + "        END " + Environment.NewLine
                  + "          ELSE IF(OMIT_DATA=1) THEN " + Environment.NewLine
                  + "        BEGIN " + Environment.NewLine
                  + "        /*OMIT USERS WITH NO DATA*/ " + Environment.NewLine
                  + "        		 STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                  + "            || 'GROUPPARENT, GROUP_NAME, USER_NAME,COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,ACTIVE_PERIOD ' " + Environment.NewLine
                  + "            || 'FROM GROUP_USER_VIEW_BR GV, URL_LOG_TABLE ULT ' " + Environment.NewLine
                  + "            || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION; " + Environment.NewLine
                  + "             " + Environment.NewLine
                  + "             IF (STRTIME <> '') THEN " + Environment.NewLine
                  + "              BEGIN " + Environment.NewLine
                  + "                   STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine
                  + "              END " + Environment.NewLine
                  + "  " + Environment.NewLine
                  + "              IF (URL_COUNT > 0) THEN " + Environment.NewLine
                  + "              BEGIN " + Environment.NewLine
                  + "                  STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine
                  + "              END " + Environment.NewLine
                  + "  " + Environment.NewLine
                  + "             /* URL TIMEOUT */ " + Environment.NewLine
                  + "              IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine
                  + "              BEGIN " + Environment.NewLine
                  + "               IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine
                  + "               BEGIN " + Environment.NewLine
                  + "                 STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME; " + Environment.NewLine
                  + "               END " + Environment.NewLine
                  + "              END " + Environment.NewLine
                  + "        END " + Environment.NewLine
                  + " 	 " + Environment.NewLine
                  + "     STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT; " + Environment.NewLine
                  + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine
                  + "     :USERGROUPNAME, " + Environment.NewLine
                  + "     :USERNAME, " + Environment.NewLine
                  + "     :COMPUTERNAME, " + Environment.NewLine
                  + "     :URL, " + Environment.NewLine
                  + "     :VISITEDTIME, " + Environment.NewLine
                  + "     :SESSIONPERIOD, " + Environment.NewLine
                  + "     :ACTIVEPERIOD " + Environment.NewLine
                  + "     DO " + Environment.NewLine
                  + "     BEGIN " + Environment.NewLine
                  + "       SUSPEND; " + Environment.NewLine
                  + "     END " + Environment.NewLine
                  + " END;";

            // The returned script sorts by the first four output columns, then by column number
            // INTSORT in direction STRSORT. INTSORT=6 with STRSORT='DESC' gives 'ORDER BY 1, 2, 3,
            // 4, 6 DESC', which orders VISITED_TIME newest first within group parent, group, user
            // and computer. When IDLE_TIME_STATUS=1 and DISPLAY_IDLETIME_URLS=0, only rows with
            // SESSION_PERIOD below IDLE_TIME are kept, so with IDLE_TIME=300 a SESSION_PERIOD of
            // 300 is dropped. CREATE OR ALTER replaces any existing procedure of that name when
            // the script runs.
            return ALTER_SP_DOMAIN_VISTED_GET_USERMODE_BR;
        }

        /// <summary>
        /// Builds the script for SPECIFIC_URLS_GET_PC_BR. This procedure inner-joins
        /// GROUP_PC_VIEW_BR to URL_LOG_TABLE, so only computers with logged URLs appear, and it
        /// adds COMPUTER_ALIAS and a DISPLAY_IDLE_TIME flag to each row. STRCONDITION comes right
        /// after the join test in the WHERE clause, so it must be empty or begin with a connective
        /// such as AND. The weekday, exclude-list and idle filters follow the same rules as in the
        /// inner-join branch of ALTER_SP_DOMAIN_VISTED_GET_USERMODE_BR.
        /// </summary>
        public string ALTER_SP_SPECIFIC_URLS_GET_PC_BR()
        {
            // The URL filter is built by looping over the PROFILE_URL_TABLE rows for PROFILE_ID
            // and joining DOMAIN_URL LIKE '%entry%' tests with OR. REPLACE doubles any single
            // quote in an entry so the string literal stays intact: entries news and o'k give
            // DOMAIN_URL LIKE '%news%' OR DOMAIN_URL LIKE '%o''k%', which is then wrapped as AND (
            // ... ) ahead of the ORDER BY. A profile with no URLs reaches EXIT, so the procedure
            // returns no rows rather than an unfiltered report. For each fetched row
            // DISPLAY_IDLE_TIME is reset to 0 and set to 1 only when IDLE_TIME_STATUS=1,
            // DISPLAY_IDLETIME_URLS=1 and SESSIONPERIOD exceeds IDLE_TIME.
            String ALTER_SP_SPECIFIC_URLS_GET_PC_BR = " CREATE OR ALTER PROCEDURE SPECIFIC_URLS_GET_PC_BR( " + Environment.NewLine
                  + "   STRCONDITION VARCHAR(32000), " + Environment.NewLine
                  + "   INTSORT INTEGER, " + Environment.NewLine
                  + "   STRSORT VARCHAR(5), " + Environment.NewLine
                  + "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine
                  + "   STRMONDAY VARCHAR(1300), " + Environment.NewLine
                  + "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine
                  + "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine
                  + "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine
                  + "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine
                  + "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine
                  + "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine
                  + "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine
                  + "   IDLE_TIME INTEGER, " + Environment.NewLine
                  + "   PROFILE_ID INTEGER) " + Environment.NewLine
                  + " RETURNS( " + Environment.NewLine
                  + "   GROUPPARENT VARCHAR(100), " + Environment.NewLine
                  + "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine
                  + "   COMPUTERNAME VARCHAR(200), " + Environment.NewLine
                  + "   USERNAME VARCHAR(200), " + Environment.NewLine
                  + "   URL VARCHAR(257), " + Environment.NewLine
                  + "   VISITEDTIME TIMESTAMP, " + Environment.NewLine
                  + "   SESSIONPERIOD INTEGER, " + Environment.NewLine
                  + "   DISPLAY_IDLE_TIME SMALLINT, " + Environment.NewLine
                  + "   COMPUTER_ALIAS VARCHAR(200), " + Environment.NewLine
                  + "   ACTIVEPERIOD INTEGER) " + Environment.NewLine
                  + " AS " + Environment.NewLine
                  + " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine
                  + " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine
                  + " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine
                  + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine
                  + " DECLARE VARIABLE STEMP_URL VARCHAR(255); " + Environment.NewLine
                  + " DECLARE VARIABLE STEMP VARCHAR(20000); " + Environment.NewLine
                  + " DECLARE VARIABLE STRQUERY VARCHAR(32000); " + Environment.NewLine
                  + " DECLARE VARIABLE STRLIKEQUERY VARCHAR(32000); " + Environment.NewLine
                  + " BEGIN " + Environment.NewLine
                  + "      URL_COUNT = 0; " + Environment.NewLine
                  + "      ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine
                  + "      STRTIME = ''; " + Environment.NewLine
                  + "  " + Environment.NewLine
                  + "            STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine
                  + "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD ' " + Environment.NewLine
                  + "            || 'FROM GROUP_PC_VIEW_BR GV , URL_LOG_TABLE ULT ' " + Environment.NewLine
                  + "            || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION; " + Environment.NewLine
                  + "  " + Environment.NewLine
                  + "      /* EXCLUDE LIST */ " + Environment.NewLine
                  + "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + Environment.NewLine
                  + "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + Environment.NewLine
                  + "      IF (ENABLE_EXCLUDE_LST = 0) THEN " + Environment.NewLine
                  + "      BEGIN " + Environment.NewLine
                  + "           URL_COUNT = 0; " + Environment.NewLine
                  + "      END " + Environment.NewLine
                  + "  " + Environment.NewLine
                  + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine
                  + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine
                  + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine
                  + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine
                  + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine
                  + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine
                  + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine
                  + "  " + Environment.NewLine
                  + "      IF (STRTIME <> '') THEN " + Environment.NewLine
                  + "      BEGIN " + Environment.NewLine
                  + "           STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine
                  + "      END " + Environment.NewLine
                  + "  " + Environment.NewLine
                  + "      IF (URL_COUNT > 0) THEN " + Environment.NewLine
                  + "      BEGIN " + Environment.NewLine
                  + "          STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine
                  + "      END " + Environment.NewLine
                  + "  " + Environment.NewLine
                  + "       /* URL TIMEOUT */ " + Environment.NewLine
                  + "      IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine
                  + "      BEGIN " + Environment.NewLine
                  + "       IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine
                  + "       BEGIN " + Environment.NewLine
                  + "         STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME; " + Environment.NewLine
                  + "       END " + Environment.NewLine
                  + "      END " + Environment.NewLine
                  + "       " + Environment.NewLine
                  + "  STRLIKEQUERY=''; " + Environment.NewLine
                  + "  " + Environment.NewLine
                  + "  FOR SELECT URL FROM PROFILE_URL_TABLE WHERE PROFILE_ID=:PROFILE_ID INTO :STEMP_URL " + Environment.NewLine
                  + "     DO  " + Environment.NewLine
                  + "     BEGIN " + Environment.NewLine
                  + "      IF (STRLIKEQUERY = '') THEN " + Environment.NewLine
                  + "      BEGIN " + Environment.NewLine
                  + "       STRLIKEQUERY=STRLIKEQUERY || ' DOMAIN_URL LIKE '||'''' ||'%'|| REPLACE(:STEMP_URL, '''', '''''')|| '%'||'''' ; " + Environment.NewLine
                  + "      END " + Environment.NewLine
                  + "      ELSE IF (STRLIKEQUERY <> '') THEN " + Environment.NewLine
                  + "      BEGIN " + Environment.NewLine
                  + "       STRLIKEQUERY=STRLIKEQUERY || ' OR DOMAIN_URL LIKE '||'''' ||'%'|| REPLACE(:STEMP_URL, '''', '''''')|| '%'||'''' ; " + Environment.NewLine
                  + "      END " + Environment.NewLine
                  + "       " + Environment.NewLine
                  + "     END " + Environment.NewLine
                  + "      " + Environment.NewLine
                  + "     IF (STRLIKEQUERY = '') THEN EXIT; " + Environment.NewLine
                  + "     STRLIKEQUERY=' AND ' ||'(' ||  STRLIKEQUERY  ||')'; " + Environment.NewLine
                  + "     STR=STR || STRLIKEQUERY  || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT; " + Environment.NewLine
                  + "      " + Environment.NewLine
                  + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine
                  + "     :COMPUTERGROUPNAME, " + Environment.NewLine
                  + "     :COMPUTERNAME, " + Environment.NewLine
                  + "     :USERNAME, " + Environment.NewLine
                  + "     :URL, " + Environment.NewLine
                  + "     :VISITEDTIME, " + Environment.NewLine
                  + "     :SESSIONPERIOD, " + Environment.NewLine
                  + "     :COMPUTER_ALIAS, " + Environment.NewLine
                  + "     :ACTIVEPERIOD " + Environment.NewLine
                  + "     DO " + Environment.NewLine
                  + "     BEGIN " + Environment.NewLine
                  + "    DISPLAY_IDLE_TIME=0; " + Environment.NewLine
                  + "     IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine
                  + "        BEGIN " + Environment.NewLine
                  + "           IF (DISPLAY_IDLETIME_URLS = 1) THEN " + Environment.NewLine
                  + "           BEGIN " + Environment.NewLine
                  + "            IF( :SESSIONPERIOD>:IDLE_TIME) THEN " + Environment.NewLine
                  + "              BEGIN " + Environment.NewLine
                  + "                DISPLAY_IDLE_TIME=1; " + Environment.NewLine
                  + "              END " + Environment.NewLine
                  + "           END " + Environment.NewLine
                  + "        END " + Environment.NewLine
                  + "       SUSPEND; " + Environment.NewLine
                  + "     END " + Environment.NewLine
                  + "    /* FOR SELECT URL FROM PROFILE_URL_TABLE WHERE PROFILE_ID=:PROFILE_ID INTO :STEMP_URL " + Environment.NewLine
                  + "     DO  " + Environment.NewLine
                  + "     BEGIN " + Environment.NewLine
                  + "     STEMP=''; " + Environment.NewLine
                  + "     STRQUERY=''; " + Environment.NewLine
                  + "     STEMP= STEMP || ' AND DOMAIN_URL LIKE '||'''' ||'%'|| :STEMP_URL|| '%'||''''; " + Environment.NewLine
                  + "     STEMP = STEMP || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT; " + Environment.NewLine
                  + "     STRQUERY=STR || STEMP; " + Environment.NewLine
                  + "     FOR EXECUTE STATEMENT (STRQUERY) INTO :GROUPPARENT, " + Environment.NewLine
                  + "     :COMPUTERGROUPNAME, " + Environment.NewLine
                  + "     :COMPUTERNAME, " + Environment.NewLine
                  + "     :USERNAME, " + Environment.NewLine
                  + "     :URL, " + Environment.NewLine
                  + "     :VISITEDTIME, " + Environment.NewLine
                  + "     :SESSIONPERIOD, " + Environment.NewLine
                  + "     :COMPUTER_ALIAS, " + Environment.NewLine
                  + "     :ACTIVEPERIOD " + Environment.NewLine
                  + "     DO " + Environment.NewLine
                  + "     BEGIN " + Environment.NewLine
                  + "    DISPLAY_IDLE_TIME=0; " + Environment.NewLine
                  + "     IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine
                  + "        BEGIN " + Environment.NewLine
                  + "           IF (DISPLAY_IDLETIME_URLS = 1) THEN " + Environment.NewLine
                  + "           BEGIN " + Environment.NewLine
                  + "            IF( :SESSIONPERIOD>:IDLE_TIME) THEN " + Environment.NewLine
                  + "              BEGIN " + Environment.NewLine
                  + "                DISPLAY_IDLE_TIME=1; " + Environment.NewLine
                  + "              END " + Environment.NewLine
                  + "           END " + Environment.NewLine
                  + "        END " + Environment.NewLine
                  + "       SUSPEND; " + Environment.NewLine
                  + "     END " + Environment.NewLine
                  + "     END*/ " + Environment.NewLine
                  + " END; ";

            // Sorting works as in the first script, but here the output columns run group parent,
            // group, computer, user, URL, visited time, session period, alias, active period. So
            // INTSORT=5 sorts by URL and INTSORT=6 by VISITED_TIME. The idle filter keeps sessions
            // strictly below IDLE_TIME, while the flag needs sessions strictly above it. A session
            // exactly equal to IDLE_TIME is therefore dropped when DISPLAY_IDLETIME_URLS=0 and
            // returned with DISPLAY_IDLE_TIME=0 when it is 1.
            return ALTER_SP_SPECIFIC_URLS_GET_PC_BR;
        }
    }
}
