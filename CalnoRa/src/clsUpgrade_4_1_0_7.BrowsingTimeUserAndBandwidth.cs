/*
 * Builds the Firebird SQL text of three ALTER PROCEDURE statements, one per method; the C# code
 * only concatenates lines with Environment.NewLine and returns the string, running nothing itself.
 * Each stored procedure assembles a dynamic SELECT from the caller's STRCONDITION, then appends
 * several optional pieces: the per-weekday time filters joined with OR, a filter against the URL
 * exclude list, and an idle-time limit. It then adds an ORDER BY built from INTSORT and STRSORT.
 * It runs that SELECT with FOR EXECUTE STATEMENT and SUSPENDs each row back to the caller. The
 * methods share no state and can be called in any order.
 */
using System;

namespace CalnoRa
{
    public partial class clsUpgrade_4_1_0_7
    {
        /// <summary>
        /// Returns the redefinition of BROWSING_TIME_GET_USER_BR, which joins GROUP_USER_VIEW_BR to
        /// URL_LOG_TABLE on COMPUTER_USER_ID and sums SESSION_PERIOD into one row per user and
        /// group pair. The result columns are GROUP_NAME (1), USER_NAME (2) and SESSIONPERIOD (3),
        /// so INTSORT picks one of these positions. For example, INTSORT 3 with STRSORT 'DESC'
        /// appends ' GROUP BY USER_NAME,GROUP_NAME ORDER BY 3 DESC', listing the users with the
        /// most summed time first. Because ALTER PROCEDURE is used, the procedure must already
        /// exist in the database.
        /// </summary>
        public string BROWSING_TIME_GET_USER_BR()
        {
            // STRCONDITION is pasted right after the join predicate, so it must be empty or start
            // with a connective such as ' AND ...'. The weekday strings are folded Monday through
            // Sunday, and each non-empty one is wrapped in parentheses and joined with ' OR '.
            // With STRMONDAY = 'X', STRFRIDAY = 'Y' and the others empty, STRTIME goes from '' to
            // '(X)' to '(X) OR (Y)', and the query gains ' AND((X) OR (Y))'. A NULL weekday makes
            // its IIF test not true, so STRTIME stays unchanged. The idle limit applies only when
            // IDLE_TIME_STATUS is 1 and DISPLAY_IDLETIME_URLS is 0. For IDLE_TIME 300 it adds '
            // AND SESSION_PERIOD < 300', dropping each log row of 300 or more before the SUM.
            return " ALTER PROCEDURE BROWSING_TIME_GET_USER_BR( " + Environment.NewLine +
            "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE, " + Environment.NewLine +
            "   INTSORT INTEGER, " + Environment.NewLine +
            "   STRSORT VARCHAR(5) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
            "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
            "   IDLE_TIME INTEGER) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   USERGROUPNAME VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine +
            "   USERNAME VARCHAR(192) CHARACTER SET NONE, " + Environment.NewLine +
            "   SESSIONPERIOD BIGINT) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    URL_COUNT = 0; " + Environment.NewLine +
	        "    ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
	        "    STRTIME = ''; " + Environment.NewLine +
	        "   /* STR = 'SELECT GROUP_NAME,USER_NAME, SUM(SESSION_PERIOD) AS SESSIONPERIOD' " + Environment.NewLine +
	        "          || ' FROM GROUP_TABLE GT, USER_TABLE, URL_LOG_TABLE ULT, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT  WHERE' " + Environment.NewLine +
	        "          || ' GT.GROUP_TYPE=1  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID'" + Environment.NewLine +
	        "          || ' AND CUT.USER_ID=USER_TABLE.USER_ID ' || :STRCONDITION;*/" + Environment.NewLine +
	        "   " + Environment.NewLine +
            "      STR = 'SELECT GROUP_NAME,USER_NAME, SUM(SESSION_PERIOD) AS SESSIONPERIOD ' " + Environment.NewLine +
	        "           || 'FROM GROUP_USER_VIEW_BR GV, URL_LOG_TABLE ULT ' " + Environment.NewLine +
	        "           || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;" + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    /* EXCLUDE LIST */ " + Environment.NewLine +
	        "    SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + Environment.NewLine +
	        "    SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + Environment.NewLine +
	        "    IF (ENABLE_EXCLUDE_LST = 0) THEN" + Environment.NewLine +
	        "    BEGIN" + Environment.NewLine +
	        "         URL_COUNT = 0;" + Environment.NewLine +
	        "    END" + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    IF (STRTIME <> '') THEN " + Environment.NewLine +
	        "    BEGIN " + Environment.NewLine +
	        "         STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
	        "    END " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    IF (URL_COUNT > 0) THEN " + Environment.NewLine +
	        "    BEGIN " + Environment.NewLine +
	        "        STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
	        "    END " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "     /* URL TIMEOUT */ " + Environment.NewLine +
	        "    IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
	        "    BEGIN " + Environment.NewLine +
	        "     IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
	        "     BEGIN " + Environment.NewLine +
	        "       STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME; " + Environment.NewLine +
	        "     END " + Environment.NewLine +
	        "    END " + Environment.NewLine +
	        "   " + Environment.NewLine +
            "    STR = STR || ' GROUP BY USER_NAME,GROUP_NAME ORDER BY ' || :INTSORT || ' ' || :STRSORT; " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "   FOR EXECUTE STATEMENT (STR) INTO " + Environment.NewLine +
	        "   :USERGROUPNAME, " + Environment.NewLine +
	        "   :USERNAME, " + Environment.NewLine +
	        "   :SESSIONPERIOD " + Environment.NewLine +
	        "   DO " + Environment.NewLine +
	        "   BEGIN " + Environment.NewLine +
	        "     SUSPEND; " + Environment.NewLine +
	        "   END " + Environment.NewLine +
            " END;";
        }
        /// <summary>
        /// Returns the redefinition of BANDWIDTH_GET_PC_BR, which reads GROUP_PC_VIEW_BR joined to
        /// BW_LOG_TABLE and returns one row per log entry instead of a sum. A correlated subquery
        /// looks up the parent group's name through PARENT_ID and yields NULL when no group has
        /// that id. The ordering always starts with columns 1 to 4 (GROUPPARENT, GROUP_NAME,
        /// COMPUTER_NAME, USER_NAME), so INTSORT only orders rows within the same group, computer
        /// and user. For example, INTSORT 7 with STRSORT 'DESC' gives 'ORDER BY 1, 2, 3, 4, 7
        /// DESC', sorting each user's rows by RECEIVED_BYTES from high to low.
        /// </summary>
        public string BANDWIDTH_GET_PC_BR()
        {
            // The exclude filter is added only when SETTINGS_TABLE.ENABLE_EXCLUDE_LST is non-zero
            // and EXCLUDE_TABLE has rows, because URL_COUNT is forced to 0 otherwise. The doubled
            // quotes inside the PSQL literal become single quotes in the dynamic SQL. As a result,
            // a row survives only when no EXCLUDE_URL appears as a case-insensitive substring of
            // its URL. The idle limit here measures each row's span as DATEDIFF in seconds from
            // VISITED_TIME to LAST_UPDATED; with IDLE_TIME 300, a row from 10:00:00 to 10:06:00
            // (360 seconds) is dropped. The INTO list is filled by position, so VISITED_TIME lands
            // in STARTTIME, RECEIVED_BYTES in RECEIVE_BYTES and GROUP_NAME in COMPUTERGROUPNAME.
            // Any change to the SELECT list must keep this order and column count.
            return " ALTER PROCEDURE BANDWIDTH_GET_PC_BR( " + Environment.NewLine +
            "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE, " + Environment.NewLine +
            "   INTSORT INTEGER, " + Environment.NewLine +
            "   STRSORT VARCHAR(5) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
            "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
            "   IDLE_TIME INTEGER) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine +
            "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE, " + Environment.NewLine +
            "   USERNAME VARCHAR(192) CHARACTER SET NONE, " + Environment.NewLine +
            "   URL VARCHAR(257) CHARACTER SET NONE, " + Environment.NewLine +
            "   SENT_BYTES BIGINT, " + Environment.NewLine +
            "   RECEIVE_BYTES BIGINT, " + Environment.NewLine +
            "   STARTTIME TIMESTAMP, " + Environment.NewLine +
            "   LASTUPDATED TIMESTAMP) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    URL_COUNT = 0; " + Environment.NewLine +
	        "    ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
	        "    STRTIME = ''; " + Environment.NewLine +
	        "    /*" + Environment.NewLine +
	        "    STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS'" + Environment.NewLine +
	        "          || ' GROUPPARENT, GT.GROUP_NAME,COMPUTER_NAME, USER_NAME, URL, SENT_BYTES, RECEIVED_BYTES, VISITED_TIME, LAST_UPDATED'" + Environment.NewLine +
	        "          || ' FROM GROUP_TABLE GT, COMPUTER_TABLE, BW_LOG_TABLE ULT,COMPUTER_USER_TABLE CUT, '" + Environment.NewLine +
	        "          || ' USER_TABLE WHERE GT.GROUP_TYPE=0  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND USER_TABLE.USER_ID=CUT.USER_ID'" + Environment.NewLine +
	        "          || ' AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;" + Environment.NewLine +
	        "     */" + Environment.NewLine +
            "      STR = 'SELECT (SELECT PG.GROUP_NAME FROM GROUP_TABLE PG WHERE PG.GROUP_ID=GV.PARENT_ID) AS '" + Environment.NewLine +
	        "         || ' GROUPPARENT, GROUP_NAME,COMPUTER_NAME, USER_NAME, URL, SENT_BYTES, RECEIVED_BYTES, VISITED_TIME, LAST_UPDATED '" + Environment.NewLine +
	        "         || 'FROM GROUP_PC_VIEW_BR GV , BW_LOG_TABLE ULT '" + Environment.NewLine +
            "         || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;" + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    /* EXCLUDE LIST */ " + Environment.NewLine +
	        "    SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + Environment.NewLine +
	        "    SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + Environment.NewLine +
	        "    IF (ENABLE_EXCLUDE_LST = 0) THEN" + Environment.NewLine +
	        "    BEGIN" + Environment.NewLine +
	        "         URL_COUNT = 0;" + Environment.NewLine +
	        "    END" + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    IF (STRTIME <> '') THEN " + Environment.NewLine +
	        "    BEGIN " + Environment.NewLine +
	        "         STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
	        "    END " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    IF (URL_COUNT > 0) THEN " + Environment.NewLine +
	        "    BEGIN " + Environment.NewLine +
	        "        STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
	        "    END " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "     /* URL TIMEOUT */ " + Environment.NewLine +
	        "    IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
	        "    BEGIN " + Environment.NewLine +
	        "     IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
	        "     BEGIN " + Environment.NewLine +
	        "        STR = STR || ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME; " + Environment.NewLine +
	        "     END " + Environment.NewLine +
	        "    END " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT; " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "   FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine +
            "   :COMPUTERGROUPNAME, " + Environment.NewLine +
	        "   :COMPUTERNAME, " + Environment.NewLine +
	        "   :USERNAME, " + Environment.NewLine +
	        "   :URL, " + Environment.NewLine +
	        "   :SENT_BYTES, " + Environment.NewLine +
	        "   :RECEIVE_BYTES, " + Environment.NewLine +
	        "   :STARTTIME, " + Environment.NewLine +
	        "   :LASTUPDATED " + Environment.NewLine +
	        "   DO " + Environment.NewLine +
	        "   BEGIN " + Environment.NewLine +
	        "     SUSPEND; " + Environment.NewLine +
	        "   END " + Environment.NewLine +
            " END;";
        }
        /// <summary>
        /// Returns the redefinition of BANDWIDTH_GET_USER_BR, which uses the same filtering steps
        /// as the PC variant but reads GROUP_USER_VIEW_BR. It also returns the group id first and
        /// places USER_NAME before COMPUTER_NAME. The fixed sort prefix therefore covers GROUP_ID,
        /// GROUPPARENT, GROUP_NAME and USER_NAME, which shifts the INTSORT positions by one
        /// compared with the PC query. For example, INTSORT 7 now refers to SENT_BYTES rather than
        /// RECEIVED_BYTES, and 'ORDER BY 1, 2, 3, 4, 7 DESC' orders each user's rows by bytes sent.
        /// </summary>
        public string BANDWIDTH_GET_USER_BR()
        {
            // Ten columns are selected and ten output parameters are listed after INTO, matched by
            // position. USERGROUPID takes GV.GROUP_ID, COMPUTERNAME takes the fifth column,
            // STARTTIME takes VISITED_TIME, and LASTUPDATED takes LAST_UPDATED. The weekday
            // clause, exclude-list clause and idle clause are appended in the same order as in the
            // other two procedures. Each of them is joined with ' AND', so the caller's
            // STRCONDITION and the time strings must be valid boolean SQL fragments for the final
            // statement to parse. As in the PC query, an idle limit compares whole seconds between
            // VISITED_TIME and LAST_UPDATED against IDLE_TIME.
            return " ALTER PROCEDURE BANDWIDTH_GET_USER_BR( " + Environment.NewLine +
            "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE, " + Environment.NewLine +
            "   INTSORT INTEGER, " + Environment.NewLine +
            "   STRSORT VARCHAR(5) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
            "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
            "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
            "   IDLE_TIME INTEGER) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   USERGROUPID INTEGER, " + Environment.NewLine +
            "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine +
            "   USERGROUPNAME VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine +
            "   USERNAME VARCHAR(192) CHARACTER SET NONE, " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE, " + Environment.NewLine +
            "   URL VARCHAR(257) CHARACTER SET NONE, " + Environment.NewLine +
            "   SENT_BYTES BIGINT, " + Environment.NewLine +
            "   RECEIVE_BYTES BIGINT, " + Environment.NewLine +
            "   STARTTIME TIMESTAMP, " + Environment.NewLine +
            "   LASTUPDATED TIMESTAMP) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    URL_COUNT = 0; " + Environment.NewLine +
	        "    ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
	        "    STRTIME = ''; " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    /*STR = 'SELECT GT.GROUP_ID,(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS '" + Environment.NewLine +
	        "          || ' GROUPPARENT, GT.GROUP_NAME, USER_NAME, COMPUTER_NAME, URL, SENT_BYTES, RECEIVED_BYTES, VISITED_TIME, LAST_UPDATED '" + Environment.NewLine +
	        "          || ' FROM GROUP_TABLE GT, USER_TABLE, BW_LOG_TABLE ULT, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT WHERE '" + Environment.NewLine +
	        "          || ' GT.GROUP_TYPE=1  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID AND CUT.USER_ID'" + Environment.NewLine +
	        "          || '=USER_TABLE.USER_ID ' || :STRCONDITION;*/" + Environment.NewLine +
	        "   " + Environment.NewLine +
            "     STR = 'SELECT GV.GROUP_ID,(SELECT PG.GROUP_NAME FROM GROUP_TABLE PG WHERE PG.GROUP_ID=GV.PARENT_ID) AS '" + Environment.NewLine +
	        "         || ' GROUPPARENT,GROUP_NAME, USER_NAME, COMPUTER_NAME, URL, SENT_BYTES, RECEIVED_BYTES, VISITED_TIME, LAST_UPDATED '" + Environment.NewLine +
	        "         || ' FROM GROUP_USER_VIEW_BR GV, BW_LOG_TABLE ULT '" + Environment.NewLine +
	        "         || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;" + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    /* EXCLUDE LIST */ " + Environment.NewLine +
	        "    SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + Environment.NewLine +
	        "    SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + Environment.NewLine +
	        "    IF (ENABLE_EXCLUDE_LST = 0) THEN" + Environment.NewLine +
	        "    BEGIN" + Environment.NewLine +
	        "         URL_COUNT = 0;" + Environment.NewLine +
	        "    END" + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
	        "    STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    IF (STRTIME <> '') THEN " + Environment.NewLine +
	        "    BEGIN " + Environment.NewLine +
	        "         STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
	        "    END " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    IF (URL_COUNT > 0) THEN " + Environment.NewLine +
	        "    BEGIN " + Environment.NewLine +
	        "        STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
	        "    END " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        " /* URL TIMEOUT */ " + Environment.NewLine +
	        "    IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
	        "    BEGIN " + Environment.NewLine +
	        "     IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
	        "     BEGIN " + Environment.NewLine +
	        "        STR = STR || ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME; " + Environment.NewLine +
	        "     END " + Environment.NewLine +
	        "    END " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT; " + Environment.NewLine +
	        "   " + Environment.NewLine +
	        "    FOR EXECUTE STATEMENT (STR) " + Environment.NewLine +
	        "      INTO :USERGROUPID, " + Environment.NewLine +
	        "      :GROUPPARENT, " + Environment.NewLine +
	        "      :USERGROUPNAME, " + Environment.NewLine +
	        "      :USERNAME, " + Environment.NewLine +
	        "      :COMPUTERNAME, " + Environment.NewLine +
	        "      :URL, " + Environment.NewLine +
	        "      :SENT_BYTES, " + Environment.NewLine +
	        "      :RECEIVE_BYTES, " + Environment.NewLine +
	        "      :STARTTIME, " + Environment.NewLine +
	        "      :LASTUPDATED " + Environment.NewLine +
	        "      DO " + Environment.NewLine +
	        "      BEGIN " + Environment.NewLine +
	        "      SUSPEND; " + Environment.NewLine +
	        "      END " + Environment.NewLine +
            " END";
        }
    }
}
