/*
 * Builds three Firebird PSQL scripts as C# strings for a database upgrade step. Two are ALTER
 * PROCEDURE statements that redefine the top-ten computer and top-ten user report procedures, and
 * one is a CREATE TRIGGER statement that wipes settings when a row is deleted from
 * REGISTRATION_TABLE. Each method only concatenates lines joined by Environment.NewLine and
 * returns the text, so the caller must send each string to the database as one statement. The two
 * procedures share the same parameters and filter steps and differ only in the grouped column, the
 * view they join and the output column. ALTER PROCEDURE needs the procedure to exist already,
 * while CREATE TRIGGER fails if the trigger is already defined.
 */
using System;
using System.Collections.Generic;

namespace CalnoRa
{
    public partial class clsUpgrade_4_1_0_7
    {
        /// <summary>
        /// Returns the body of a selectable procedure that assembles a SELECT statement as text in
        /// STR, adds the role join, the day filters, the exclude-list filter and the idle-time
        /// filter in that order, and then runs it with FOR EXECUTE STATEMENT, returning at most ten
        /// rows of computer name and summed session period, largest first. Callers read it with
        /// SELECT ... FROM TOPTEN_COMPUTER_GET_BR(...).
        /// </summary>
        public string TOPTEN_COMPUTER_GET_BR()
        {
            // Each line ends in Environment.NewLine only for readability of the stored source,
            // because PSQL ignores the line breaks; the trailing spaces inside each literal keep
            // tokens apart.
            String str;
            str = " ALTER PROCEDURE TOPTEN_COMPUTER_GET_BR(  " + Environment.NewLine;
            // STRCONDITION is pasted verbatim right after the join condition in the WHERE clause,
            // so it must be empty or start with a connector such as AND. A NULL value makes STR
            // NULL, because any || with NULL yields NULL, so callers pass '' when they have no
            // condition.
            str = str + "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine;
            // Each day parameter holds one boolean SQL fragment or ''. Seven fragments of 1300
            // characters, wrapped in 14 parentheses and joined by six ' OR ' separators, take 9138
            // characters, which fits in the 10000-character STRTIME variable.
            str = str + "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            str = str + "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            str = str + "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            str = str + "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            str = str + "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            str = str + "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            str = str + "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            // These three values only take effect together in the URL TIMEOUT step below: a status
            // of 1 with a display flag of 0 adds a SESSION_PERIOD cutoff of IDLE_TIME.
            str = str + "   IDLE_TIME_STATUS SMALLINT,  " + Environment.NewLine;
            str = str + "   DISPLAY_IDLETIME_URLS SMALLINT,  " + Environment.NewLine;
            str = str + "   IDLE_TIME INTEGER,  " + Environment.NewLine;
            // OPERATOR_ROLE picks the FROM clause: 0 reads every group through the view, and a
            // value above 0 limits rows to the groups linked to OPERATOR_ID. A negative role
            // matches neither branch, so STR keeps its initial NULL and every later || leaves it
            // NULL.
            str = str + "   OPERATOR_ID INTEGER,  " + Environment.NewLine;
            str = str + "   OPERATOR_ROLE INTEGER)  " + Environment.NewLine;
            str = str + " RETURNS(  " + Environment.NewLine;
            // SESSIONPERIOD is SUM(SESSION_PERIOD)/60 cast to INT. For example, a sum of 7265
            // gives 121, whether the division truncates or the CAST rounds 121.08.
            str = str + "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE,  " + Environment.NewLine;
            str = str + "   SESSIONPERIOD INTEGER)  " + Environment.NewLine;
            str = str + " AS  " + Environment.NewLine;
            // URL_COUNT decides whether the exclude-list subquery is appended, and STR holds the
            // dynamic statement, which is as wide as STRCONDITION.
            str = str + " DECLARE VARIABLE URL_COUNT INTEGER;  " + Environment.NewLine;
            str = str + " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine;
            str = str + " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine;
            str = str + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + Environment.NewLine;
            str = str + " BEGIN  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            // STRTIME must start as '' and not NULL, because the IIF chain below tests STRTIME <>
            // '' and concatenates onto it, and NULL would make every step NULL.
            str = str + "      URL_COUNT = 0;  " + Environment.NewLine;
            str = str + "      ENABLE_EXCLUDE_LST = 0;  " + Environment.NewLine;
            str = str + "      STRTIME = '';  " + Environment.NewLine;
            // The block comment is stored as part of the procedure source and never runs.
            str = str + "     /* STR = 'SELECT FIRST 10 COMPUTER_NAME, CAST(SUM(SESSION_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM'  " + Environment.NewLine;
            str = str + "            || ' URL_LOG_TABLE ULT, COMPUTER_TABLE ,COMPUTER_USER_TABLE CUT WHERE ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID '  " + Environment.NewLine;
            str = str + "            || :STRCONDITION;*/  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            // Both branches build the same select list and differ only in the extra
            // OPERATOR_GROUP_TABLE join.
            str = str + "            IF (OPERATOR_ROLE=0) THEN  " + Environment.NewLine;
            str = str + "            BEGIN  " + Environment.NewLine;
            str = str + "               STR = 'SELECT FIRST 10 COMPUTER_NAME, CAST(SUM(SESSION_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM'  " + Environment.NewLine;
            // GROUP_TOPN_VIEW_BR is joined to the log rows on COMPUTER_USER_ID, so only log rows
            // with a matching view row are counted, and COMPUTER_NAME has to come from one of
            // these two sources.
            str = str + "                || ' URL_LOG_TABLE ULT,  GROUP_TOPN_VIEW_BR GV '  " + Environment.NewLine;
            str = str + "                || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  '  " + Environment.NewLine;
            str = str + "                || :STRCONDITION;  " + Environment.NewLine;
            str = str + "            END  " + Environment.NewLine;
            str = str + "            ELSE IF(OPERATOR_ROLE>0) THEN  " + Environment.NewLine;
            str = str + "            BEGIN  " + Environment.NewLine;
            str = str + "               STR = 'SELECT FIRST 10 COMPUTER_NAME, CAST(SUM(SESSION_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM '  " + Environment.NewLine;
            str = str + "                 || ' URL_LOG_TABLE ULT,  GROUP_TOPN_VIEW_BR GV, OPERATOR_GROUP_TABLE O '  " + Environment.NewLine;
            // OPERATOR_ID is converted to text by || and written into the statement, so the query
            // only sums rows whose view GROUP_ID appears in OPERATOR_GROUP_TABLE for that
            // operator.
            str = str + "                 || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND O.GROUP_ID=GV.GROUP_ID AND O.OPERATOR_ID= '||OPERATOR_ID ||' '  " + Environment.NewLine;
            str = str + "                 || :STRCONDITION;  " + Environment.NewLine;
            str = str + "            END  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + "      /* EXCLUDE LIST */  " + Environment.NewLine;
            // The exclude filter is used only when EXCLUDE_TABLE has rows and the
            // ENABLE_EXCLUDE_LST setting is not 0. A zero setting forces URL_COUNT back to 0 even
            // when the table is full. More than one row in SETTINGS_TABLE makes this singleton
            // SELECT raise an error.
            str = str + "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + Environment.NewLine;
            str = str + "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + Environment.NewLine;
            str = str + "      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + Environment.NewLine;
            str = str + "      BEGIN  " + Environment.NewLine;
            str = str + "           URL_COUNT = 0;  " + Environment.NewLine;
            str = str + "      END  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            // The seven IIF steps join every non-empty day fragment in parentheses with OR, in
            // Monday-to-Sunday order. For example, Monday 'A', Friday 'B' and the rest '' give
            // '(A) OR (B)'. A NULL day makes its test unknown, so IIF takes the else branch and
            // skips that day.
            str = str + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine;
            str = str + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine;
            str = str + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine;
            str = str + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine;
            str = str + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine;
            str = str + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine;
            str = str + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            // The whole OR list is wrapped in one pair of parentheses after AND, so the OR does
            // not bind looser than the other AND conditions and cannot widen the result past the
            // role and STRCONDITION filters.
            str = str + "      IF (STRTIME <> '') THEN  " + Environment.NewLine;
            str = str + "      BEGIN  " + Environment.NewLine;
            str = str + "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine;
            str = str + "      END  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            // The doubled quotes become single quotes in STR, so the executed text reads LIKE '%'
            // || UPPER(EXCLUDE_URL) || '%'. A log row is kept only if no exclude entry appears
            // anywhere in its URL, ignoring case; for example, entry 'ads' removes a URL
            // containing 'x.ADS.y'.
            str = str + "      IF (URL_COUNT > 0) THEN  " + Environment.NewLine;
            str = str + "      BEGIN  " + Environment.NewLine;
            str = str + "           STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine;
            str = str + "      END  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + "   /* URL TIMEOUT */  " + Environment.NewLine;
            // With status 1 and display flag 0, an IDLE_TIME of 600 appends ' AND SESSION_PERIOD <
            // 600', so entries of 600 or more are dropped before the sum. A NULL IDLE_TIME on this
            // path turns STR into NULL.
            str = str + "      IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine;
            str = str + "      BEGIN  " + Environment.NewLine;
            str = str + "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine;
            str = str + "       BEGIN  " + Environment.NewLine;
            str = str + "           STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine;
            str = str + "       END  " + Environment.NewLine;
            str = str + "      END  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            // This must be the last append, because every filter above has to land in the WHERE
            // clause before GROUP BY. ORDER BY 2 sorts on SESSIONPERIOD by position, and FIRST 10
            // then keeps the ten largest totals; rows tied at tenth place are cut in no fixed
            // order.
            str = str + "      STR = STR || ' GROUP BY COMPUTER_NAME ORDER BY 2 DESC';  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            // Each row of the dynamic query is copied into the output parameters, and SUSPEND
            // hands it to the caller before the next row is fetched.
            str = str + "     FOR EXECUTE STATEMENT (STR) INTO  " + Environment.NewLine;
            str = str + "     :COMPUTERNAME,  " + Environment.NewLine;
            str = str + "     :SESSIONPERIOD  " + Environment.NewLine;
            str = str + "     DO  " + Environment.NewLine;
            str = str + "     BEGIN  " + Environment.NewLine;
            str = str + "       SUSPEND;  " + Environment.NewLine;
            str = str + "     END  " + Environment.NewLine;
            // The text contains inner semicolons, so it must be executed as one statement and not
            // through a script runner that splits at each ';'.
            str = str + " END;";
            return str;

        }

        /// <summary>
        /// Returns the same procedure logic as TOPTEN_COMPUTER_GET_BR but grouped by USER_NAME over
        /// GROUP_TOPN_VIEW_USER_BR and returning USERNAME. A change to the filter steps in one
        /// method needs the same change in the other to keep the two reports consistent.
        /// </summary>
        public string TOPTEN_USER_GET_BR()
        {
            String str;
            str = " ALTER PROCEDURE TOPTEN_USER_GET_BR(  " + Environment.NewLine;
            str = str + "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine;
            str = str + "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            str = str + "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            str = str + "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            str = str + "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            str = str + "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            str = str + "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            str = str + "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            str = str + "   IDLE_TIME_STATUS SMALLINT,  " + Environment.NewLine;
            str = str + "   DISPLAY_IDLETIME_URLS SMALLINT,  " + Environment.NewLine;
            str = str + "   IDLE_TIME INTEGER,  " + Environment.NewLine;
            str = str + "   OPERATOR_ID INTEGER,  " + Environment.NewLine;
            str = str + "   OPERATOR_ROLE INTEGER)  " + Environment.NewLine;
            str = str + " RETURNS(  " + Environment.NewLine;
            // USERNAME is declared much wider than COMPUTERNAME, so user names up to 192
            // characters come back untruncated.
            str = str + "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine;
            str = str + "   SESSIONPERIOD INTEGER)  " + Environment.NewLine;
            str = str + " AS  " + Environment.NewLine;
            str = str + " DECLARE VARIABLE URL_COUNT INTEGER;  " + Environment.NewLine;
            str = str + " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine;
            str = str + " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine;
            str = str + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + Environment.NewLine;
            str = str + " BEGIN  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + "      URL_COUNT = 0;  " + Environment.NewLine;
            str = str + "      ENABLE_EXCLUDE_LST = 0;  " + Environment.NewLine;
            str = str + "      STRTIME = '';  " + Environment.NewLine;
            // This commented-out select is stored with the procedure source and is not executed.
            str = str + "      /*STR = 'SELECT FIRST 10 USER_NAME, CAST(SUM(SESSION_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM'  " + Environment.NewLine;
            str = str + "            || ' URL_LOG_TABLE ULT, USER_TABLE,COMPUTER_USER_TABLE CUT WHERE ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CUT.USER_ID=USER_TABLE.USER_ID '  " + Environment.NewLine;
            str = str + "            || :STRCONDITION;*/  " + Environment.NewLine;
            // A role of 0 sums all groups in the user view; a positive role adds the operator
            // join; a negative role leaves STR NULL as in the computer procedure.
            str = str + "            IF (OPERATOR_ROLE=0) THEN  " + Environment.NewLine;
            str = str + "            BEGIN  " + Environment.NewLine;
            str = str + "              STR = 'SELECT FIRST 10 USER_NAME, CAST(SUM(SESSION_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM'  " + Environment.NewLine;
            str = str + "                || ' URL_LOG_TABLE ULT, GROUP_TOPN_VIEW_USER_BR GV '  " + Environment.NewLine;
            str = str + "                || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  '  " + Environment.NewLine;
            str = str + "                || :STRCONDITION;  " + Environment.NewLine;
            str = str + "            END  " + Environment.NewLine;
            str = str + "            ELSE IF(OPERATOR_ROLE>0) THEN  " + Environment.NewLine;
            str = str + "            BEGIN  " + Environment.NewLine;
            str = str + "              STR = 'SELECT FIRST 10 USER_NAME, CAST(SUM(SESSION_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM'  " + Environment.NewLine;
            str = str + "                || ' URL_LOG_TABLE ULT,  GROUP_TOPN_VIEW_USER_BR GV, OPERATOR_GROUP_TABLE O '  " + Environment.NewLine;
            str = str + "                || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND O.GROUP_ID=GV.GROUP_ID AND O.OPERATOR_ID= '||OPERATOR_ID ||' '  " + Environment.NewLine;
            str = str + "                || :STRCONDITION;  " + Environment.NewLine;
            str = str + "            END  " + Environment.NewLine;
            // The settings flag overrides the row count here in the same way as in the computer
            // procedure.
            str = str + "      /* EXCLUDE LIST */  " + Environment.NewLine;
            str = str + "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + Environment.NewLine;
            str = str + "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + Environment.NewLine;
            str = str + "      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + Environment.NewLine;
            str = str + "      BEGIN  " + Environment.NewLine;
            str = str + "           URL_COUNT = 0;  " + Environment.NewLine;
            str = str + "      END  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            // NULL or empty day fragments are skipped, and the rest are joined with OR in
            // Monday-to-Sunday order.
            str = str + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine;
            str = str + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine;
            str = str + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine;
            str = str + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine;
            str = str + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine;
            str = str + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine;
            str = str + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + "      IF (STRTIME <> '') THEN  " + Environment.NewLine;
            str = str + "      BEGIN  " + Environment.NewLine;
            str = str + "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine;
            str = str + "      END  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            // The doubled quotes turn into single quotes in the executed text, giving a
            // case-insensitive substring match against every exclude entry.
            str = str + "      IF (URL_COUNT > 0) THEN  " + Environment.NewLine;
            str = str + "      BEGIN  " + Environment.NewLine;
            str = str + "           STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine;
            str = str + "      END  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + "     /* URL TIMEOUT */  " + Environment.NewLine;
            // The cutoff applies only for status 1 with display flag 0; any other combination
            // keeps all session lengths.
            str = str + "      IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine;
            str = str + "      BEGIN  " + Environment.NewLine;
            str = str + "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine;
            str = str + "       BEGIN  " + Environment.NewLine;
            str = str + "           STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine;
            str = str + "       END  " + Environment.NewLine;
            str = str + "      END  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            // Grouping by USER_NAME sums every log row of one user name into one total, and ORDER
            // BY 2 DESC with FIRST 10 keeps the ten largest.
            str = str + "      STR = STR || ' GROUP BY USER_NAME ORDER BY 2 DESC';  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            // Rows are streamed back one at a time through SUSPEND, so the procedure is used in a
            // FROM clause and not with EXECUTE PROCEDURE.
            str = str + "     FOR EXECUTE STATEMENT (STR) INTO  " + Environment.NewLine;
            str = str + "     :USERNAME,  " + Environment.NewLine;
            str = str + "     :SESSIONPERIOD  " + Environment.NewLine;
            str = str + "     DO  " + Environment.NewLine;
            str = str + "     BEGIN  " + Environment.NewLine;
            str = str + "       SUSPEND;  " + Environment.NewLine;
            str = str + "     END  " + Environment.NewLine;
            str = str + " END;";
            return str;
        }

        /// <summary>
        /// Returns a row-level AFTER DELETE trigger on REGISTRATION_TABLE that reads OLD.SOLUTION
        /// and runs one reset block for the values 1, 2, 3 or 0. Every statement inside deletes
        /// rows or sets columns to constants, so deleting several rows with the same SOLUTION
        /// repeats the block with the same end state.
        /// </summary>
        public string CLEAR_SOLUTION_SETTINGS()
        {
            String str;
            str = " CREATE TRIGGER CLEAR_SOLUTION_SETTINGS FOR REGISTRATION_TABLE  " + Environment.NewLine;
            str = str + " ACTIVE AFTER DELETE  " + Environment.NewLine;
            str = str + " POSITION 1  " + Environment.NewLine;
            str = str + " AS  " + Environment.NewLine;
            str = str + " BEGIN  " + Environment.NewLine;
            // This block resets every row of INTERNET_TABLE, because the UPDATE has no WHERE
            // clause, and clears URL_TABLE entirely.
            str = str + " IF (OLD.SOLUTION=1) THEN  " + Environment.NewLine;
            str = str + " /*BC*/  " + Environment.NewLine;
            str = str + " BEGIN  " + Environment.NewLine;
            str = str + " /*Remove Internet settings*/  " + Environment.NewLine;
            str = str + " UPDATE INTERNET_TABLE SET INTERNET_ON=1,TIMER_STARTTIME=NULL,  " + Environment.NewLine;
            str = str + " TIMER_PERIOD=NULL,SCHEDULE_TYPE=1,SET_INTERNET_ON=1,PREV_SCHEDULE_TYPE=1,  " + Environment.NewLine;
            str = str + " INTERNET_MESSAGE=NULL;  " + Environment.NewLine;
            str = str + " /*Remove URL Filter settings*/  " + Environment.NewLine;
            str = str + " DELETE FROM URL_TABLE;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + " /*Remove Download filter setings*/  " + Environment.NewLine;
            // Categories 1 and 2 survive both deletes, and the UPDATE that follows runs on only
            // those kept rows to set their FILTER_STATUS to 0.
            str = str + " DELETE FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2);  " + Environment.NewLine;
            str = str + " DELETE FROM FILE_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2);  " + Environment.NewLine;
            str = str + " UPDATE GROUP_CATEGORY_TABLE SET FILTER_STATUS=0;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + " /*Remove Bypass Application setings*/  " + Environment.NewLine;
            str = str + " DELETE FROM GROUP_BYPASS_EXE_TABLE;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + " /*Remove App Blocker setings*/  " + Environment.NewLine;
            str = str + " DELETE FROM EXE_TABLE;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + " /*Remove AppBlocker Scheduler settings*/  " + Environment.NewLine;
            str = str + " DELETE FROM GROUP_SCHEDULER_TABLE;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + " /*Remove Block Port Settings*/  " + Environment.NewLine;
            // Rows for ports 80 and 443 are kept, and rows whose PORT_NUMBER is NULL are kept too,
            // because both comparisons are unknown for them.
            str = str + " DELETE FROM GROUP_PORT_TABLE WHERE PORT_NUMBER <> 80 and PORT_NUMBER <> 443 ;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + " /* set The app_mode*/  " + Environment.NewLine;
            // APP_MOD is set on every SETTINGS_TABLE row.
            str = str + " UPDATE SETTINGS_TABLE SET APP_MOD=0;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + " END  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            // This block keeps PROFILE_ID 1 and empties the schedules, the exclude list and both
            // log tables. With EXCLUDE_TABLE and URL_LOG_TABLE empty, the two top-ten procedures
            // skip the exclude filter and return no rows.
            str = str + " ELSE IF (OLD.SOLUTION=2) THEN  " + Environment.NewLine;
            str = str + " /*BR*/  " + Environment.NewLine;
            str = str + " BEGIN  " + Environment.NewLine;
            str = str + " /*Remove profile settings*/  " + Environment.NewLine;
            str = str + " DELETE FROM REPORT_PROFILE_TABLE WHERE PROFILE_ID <> 1;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + " /*Remove Upload Scheduler settings*/  " + Environment.NewLine;
            str = str + " DELETE FROM GROUP_UPLOAD_SCHEDULER_TABLE;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + " /*Remove URL tracking Scheduler settings*/  " + Environment.NewLine;
            str = str + " DELETE FROM GROUP_TRACK_SCHEDULER_TABLE;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + " /*Remove Excluded URL List settings*/  " + Environment.NewLine;
            str = str + " DELETE FROM EXCLUDE_TABLE;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + " /*Remove Email setttings*/  " + Environment.NewLine;
            // Only the row with SETTINGS_ID 1 is reset: credentials and addresses become NULL, the
            // port becomes 25 and both authentication flags become 0.
            str = str + " UPDATE EMAIL_SETTINGS_TABLE SET  " + Environment.NewLine;
            str = str + " DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL,  " + Environment.NewLine;
            str = str + " EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL,  " + Environment.NewLine;
            str = str + " AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0 WHERE  " + Environment.NewLine;
            str = str + " SETTINGS_ID=1;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + " /*Remove Bandwidth details*/  " + Environment.NewLine;
            str = str + " DELETE FROM BW_LOG_TABLE;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + " /*Remove URL details*/  " + Environment.NewLine;
            str = str + " DELETE FROM URL_LOG_TABLE;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + " END  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            // This block empties the power scheduler and POWER_EXE_TABLE and zeroes the shutdown
            // flags and every listed power policy field on all rows of those tables.
            str = str + " ELSE IF (OLD.SOLUTION=3) THEN  " + Environment.NewLine;
            str = str + " /*PM*/  " + Environment.NewLine;
            str = str + " BEGIN  " + Environment.NewLine;
            str = str + " /*Remove Power Scheduler settings*/  " + Environment.NewLine;
            str = str + " DELETE FROM GROUP_SHT_SCHEDULER_TABLE;  " + Environment.NewLine;
            str = str + " /*Remove Shutdown Options*/  " + Environment.NewLine;
            str = str + " UPDATE GROUP_SHUTDOWN_DETAILS SET ENABLE_SHT_SCH=0, ENABLE_SHT_MSG=0,ENABLE_POWER_POLICY=0;  " + Environment.NewLine;
            str = str + " /*Remove Advanced Power Policies*/  " + Environment.NewLine;
            str = str + " UPDATE POWER_POLICY_TABLE SET  " + Environment.NewLine;
            str = str + " MONITOR_PLUGGED=0,  " + Environment.NewLine;
            str = str + " MONITOR_BATTERY=0,  " + Environment.NewLine;
            str = str + " HARDDISK_PLUGGED=0,  " + Environment.NewLine;
            str = str + " HARDDISK_BATTERY=0,  " + Environment.NewLine;
            str = str + " STANDBY_PLUGGED=0,  " + Environment.NewLine;
            str = str + " STANDBY_BATTERY=0,  " + Environment.NewLine;
            str = str + " HIBERNATE_PLUGGED=0,  " + Environment.NewLine;
            str = str + " HIBERNATE_BATTERY=0;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            // Running OVERRIDE_POLICY as a second UPDATE on the same table leaves the same final
            // state as folding it into the one above.
            str = str + " UPDATE POWER_POLICY_TABLE SET OVERRIDE_POLICY=0;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + " DELETE FROM POWER_EXE_TABLE;  " + Environment.NewLine;
            str = str + " END  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            // Unlike the other blocks, this one sets ENABLE_DEVICE_REPORT to 1 on every group
            // settings row, then clears the device log, block, allowed-list, device-list and
            // device scheduler tables.
            str = str + " ELSE IF (OLD.SOLUTION=0) THEN  " + Environment.NewLine;
            str = str + " /*AP*/  " + Environment.NewLine;
            str = str + " BEGIN  " + Environment.NewLine;
            str = str + "  UPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_REPORT=1;  " + Environment.NewLine;
            str = str + "  DELETE FROM DEVICE_LOG_TABLE;  " + Environment.NewLine;
            str = str + "  DELETE FROM DEVICE_BLOCK_TABLE;  " + Environment.NewLine;
            str = str + "  DELETE FROM DEVICE_ALLOWEDLIST_TABLE;  " + Environment.NewLine;
            str = str + "  DELETE FROM DEVICELIST_TABLE;  " + Environment.NewLine;
            str = str + "  DELETE FROM GROUP_DEVICE_SCHEDULER_TABLE;  " + Environment.NewLine;
            // Every device flag in every BLOCK_TABLE row is set to 0.
            str = str + "  UPDATE BLOCK_TABLE SET  " + Environment.NewLine;
            str = str + "   UNKNOWNDEVICE=0,  " + Environment.NewLine;
            str = str + "   USB=0,  " + Environment.NewLine;
            str = str + "   CD=0,  " + Environment.NewLine;
            str = str + "   FLOPPY=0,  " + Environment.NewLine;
            str = str + "   TAPE=0,  " + Environment.NewLine;
            str = str + "   EXT_HARD_DRIVES=0,  " + Environment.NewLine;
            str = str + "   FIXEDDISK=0,  " + Environment.NewLine;
            str = str + "   FIREWIRE=0,  " + Environment.NewLine;
            str = str + "   SD=0,  " + Environment.NewLine;
            str = str + "   MMC=0,  " + Environment.NewLine;
            str = str + "   BLUETOOTH=0,  " + Environment.NewLine;
            str = str + "   INFRARED=0,  " + Environment.NewLine;
            str = str + "   WIFI=0,  " + Environment.NewLine;
            str = str + "   SERIAL=0,  " + Environment.NewLine;
            str = str + "   PARALLEL=0,  " + Environment.NewLine;
            str = str + "   IMAGING=0,  " + Environment.NewLine;
            str = str + "   PORTABLE=0,  " + Environment.NewLine;
            str = str + "   PRINTER=0,  " + Environment.NewLine;
            str = str + "   COM_PORT=0,  " + Environment.NewLine;
            str = str + "   SOUND=0;  " + Environment.NewLine;
            str = str + "     " + Environment.NewLine;
            str = str + " /*Remove AccessPatrol profile settings*/  " + Environment.NewLine;
            // As in the SOLUTION=2 block, profile 1 is kept and only the email row with
            // SETTINGS_ID 1 is reset, here in the _AP tables.
            str = str + " DELETE FROM REPORT_PROFILE_TABLE_AP WHERE PROFILE_ID <> 1;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + " /*Remove AccessPatrol Email setttings*/  " + Environment.NewLine;
            str = str + " UPDATE EMAIL_SETTINGS_TABLE_AP SET  " + Environment.NewLine;
            str = str + " DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL,  " + Environment.NewLine;
            str = str + " EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL,  " + Environment.NewLine;
            str = str + " AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0 WHERE  " + Environment.NewLine;
            str = str + " SETTINGS_ID=1;  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            str = str + " END  " + Environment.NewLine;
            str = str + "   " + Environment.NewLine;
            // A SOLUTION value outside 0 to 3, or a NULL one, fails every IF test and leaves all
            // tables unchanged.
            str = str + " END;";
            return str;
        }
    }
}
