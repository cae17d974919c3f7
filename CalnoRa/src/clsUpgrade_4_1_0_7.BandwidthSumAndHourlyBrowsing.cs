/*
 * Supplies the text of three Firebird ALTER PROCEDURE statements as strings; nothing here connects
 * to or changes the database, so whoever runs the returned text decides when the procedures are
 * replaced. The two bandwidth procedures share one scheme. Each builds a SELECT over a grouping
 * view joined to BW_LOG_TABLE and widens its WHERE clause with a caller condition, day-of-week
 * clauses, an exclude-list test and an idle-time test. It then runs that text with FOR EXECUTE
 * STATEMENT and returns each row. The hourly procedure instead reads the selectable procedure
 * GET_BROWSING_HOUR_USER and turns its summed session values into whole, capped figures labelled
 * by hour.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;
using FirebirdSql.Data.FirebirdClient;
using CalnoRa;


namespace CalnoRa
{
    public partial class clsUpgrade_4_1_0_7
    {
        /// <summary>
        /// Returns the statement that redefines BANDWIDTH_SUM_GET_PC_BR, which sums sent and
        /// received bytes per parent group, computer group, computer, user and calendar day of
        /// VISITED_TIME. STRCONDITION is pasted directly after the join condition, so it must be
        /// empty or begin with AND, for example ' AND USER_NAME = ''x'''. The seven day strings are
        /// pasted the same way, and each must be a complete boolean expression. INTSORT is a column
        /// position in the built SELECT and STRSORT its direction. SENT_BYTES is column 7 here, so
        /// INTSORT 7 with 'DESC' orders rows that share the first four columns by sent bytes,
        /// largest first.
        /// </summary>
        public string BANDWIDTH_SUM_GET_PC_BR()
        {
            // After STRCONDITION, the filters are appended in a fixed order: day clauses, exclude
            // list, idle time, then GROUP BY and ORDER BY, which must stay last for the text to
            // parse. Non-empty day strings are wrapped in parentheses and joined with OR, Monday
            // first and Sunday last. With only STRMONDAY 'a' and STRFRIDAY 'b', the query gains '
            // AND((a) OR (b))'; with all seven empty, nothing is added. The exclude test is added
            // only when EXCLUDE_TABLE has rows and ENABLE_EXCLUDE_LST is not 0. It drops any row
            // whose URL contains some EXCLUDE_URL, ignoring case. The idle test, added only when
            // IDLE_TIME_STATUS is 1 and DISPLAY_IDLETIME_URLS is 0, keeps gaps under IDLE_TIME
            // seconds.
            return " ALTER PROCEDURE BANDWIDTH_SUM_GET_PC_BR(  " + Environment.NewLine +
               "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine +
               "   INTSORT INTEGER,  " + Environment.NewLine +
               "   STRSORT VARCHAR(5) CHARACTER SET NONE,  " + Environment.NewLine +
               "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
               "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
               "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
               "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
               "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
               "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
               "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
               "   IDLE_TIME_STATUS SMALLINT,  " + Environment.NewLine +
               "   DISPLAY_IDLETIME_URLS SMALLINT,  " + Environment.NewLine +
               "   IDLE_TIME INTEGER)  " + Environment.NewLine +
               " RETURNS(  " + Environment.NewLine +
               "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine +
               "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine +
               "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE,  " + Environment.NewLine +
               "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +
               "   URL VARCHAR(257) CHARACTER SET NONE,  " + Environment.NewLine +
               "   CURRENTDATE TIMESTAMP,  " + Environment.NewLine +
               "   STARTTIME TIMESTAMP,  " + Environment.NewLine +
               "   LASTUPDATED TIMESTAMP,  " + Environment.NewLine +
               "   SENT_BYTES BIGINT,  " + Environment.NewLine +
               "   RECEIVE_BYTES BIGINT)  " + Environment.NewLine +
               " AS  " + Environment.NewLine +
               " DECLARE VARIABLE URL_COUNT INTEGER;  " + Environment.NewLine +
               " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
               " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
               " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE PARENTID INTEGER;  " + Environment.NewLine +
               " BEGIN  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      URL_COUNT = 0;  " + Environment.NewLine +
               "      ENABLE_EXCLUDE_LST = 0;  " + Environment.NewLine +
               "      STRTIME = '';  " + Environment.NewLine +
                "      /*STR = 'SELECT GT.PARENT_ID,(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS'  " + Environment.NewLine +
               "            || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, CAST(VISITED_TIME AS DATE), SUM(SENT_BYTES) AS SENT_BYTES,'  " + Environment.NewLine +
               "            || ' SUM(RECEIVED_BYTES) AS RECEIVE_BYTES FROM GROUP_TABLE GT, COMPUTER_TABLE, BW_LOG_TABLE ULT,'  " + Environment.NewLine +
               "            || ' USER_TABLE,COMPUTER_USER_TABLE CUT WHERE GT.GROUP_TYPE=0  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND USER_TABLE.USER_ID=CUT.USER_ID'  " + Environment.NewLine +
               "            || ' AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;*/  " + Environment.NewLine +
                "   " + Environment.NewLine +
                 "         STR = 'SELECT PARENT_ID,(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS'  " + Environment.NewLine +
               "            || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, CAST(VISITED_TIME AS DATE), SUM(SENT_BYTES) AS SENT_BYTES,'  " + Environment.NewLine +
               "            || ' SUM(RECEIVED_BYTES) AS RECEIVE_BYTES '  " + Environment.NewLine +
               "            || ' FROM GROUP_PC_VIEW_BR GV , BW_LOG_TABLE ULT '  " + Environment.NewLine +
               "            || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "   " + Environment.NewLine +
               "      /* EXCLUDE LIST */  " + Environment.NewLine +
               "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + Environment.NewLine +
               "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + Environment.NewLine +
               "      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + Environment.NewLine +
               "      BEGIN  " + Environment.NewLine +
               "           URL_COUNT = 0;  " + Environment.NewLine +
               "      END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
               "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
               "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
               "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
               "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
               "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
               "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      IF (STRTIME <> '') THEN  " + Environment.NewLine +
               "      BEGIN  " + Environment.NewLine +
               "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
               "      END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      IF (URL_COUNT > 0) THEN  " + Environment.NewLine +
               "      BEGIN  " + Environment.NewLine +
               "          STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine +
               "      END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       /* URL TIMEOUT */  " + Environment.NewLine +
               "      IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine +
               "      BEGIN  " + Environment.NewLine +
               "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "          STR = STR || ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME;  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "      END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      STR = STR || ' GROUP BY 6, 1, 2, 3, 4, 5 ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "     FOR EXECUTE STATEMENT (STR) INTO :PARENTID,  " + Environment.NewLine +
               "     :GROUPPARENT,  " + Environment.NewLine +
               "     :COMPUTERGROUPNAME,  " + Environment.NewLine +
               "     :COMPUTERNAME,  " + Environment.NewLine +
               "     :USERNAME,  " + Environment.NewLine +
               "     :CURRENTDATE,  " + Environment.NewLine +
               "     :SENT_BYTES,  " + Environment.NewLine +
               "     :RECEIVE_BYTES  " + Environment.NewLine +
               "     DO  " + Environment.NewLine +
               "     BEGIN  " + Environment.NewLine +
               "       SUSPEND;  " + Environment.NewLine +
               "     END  " + Environment.NewLine +
               " END;";
        }

        /// <summary>
        /// Returns the statement that redefines BANDWIDTH_SUM_GET_USER_BR, the user-group
        /// counterpart of the PC procedure. It reads GROUP_USER_VIEW_BR and also returns the user
        /// group's GROUP_ID as USERGROUPID. That column comes first in the SELECT, so every
        /// position shifts by one. GROUP BY 7 is the visit date, and ORDER BY 2, 3, 4, 5 covers
        /// parent id, parent name, group name and user. SENT_BYTES is column 8, so INTSORT 8 sorts
        /// by sent bytes here, while 7 would sort by date. STRCONDITION, the day strings, the
        /// exclude list and the idle test follow the same rules as in the PC procedure.
        /// </summary>
        public string BANDWIDTH_SUM_GET_USER_BR()
        {
            // EXECUTE STATEMENT binds the SELECT's columns to the INTO list by position, not by
            // name. The nine selected expressions must therefore stay in the order USERGROUPID,
            // PARENTID, GROUPPARENT, USERGROUPNAME, USERNAME, COMPUTERNAME, CURRENTDATE,
            // SENT_BYTES, RECEIVE_BYTES, even though RETURNS lists them differently. Adding a
            // column means changing the SELECT, the GROUP BY numbers and the INTO list together.
            // PARENTID is a local variable, so the parent id is fetched and grouped on but not
            // returned; the parent appears in the output only as GROUPPARENT. The day, exclude and
            // idle fragments are joined with AND before GROUP BY, so a row must pass every active
            // filter.
            return " ALTER PROCEDURE BANDWIDTH_SUM_GET_USER_BR(  " + Environment.NewLine +
                "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine +
                "   INTSORT INTEGER,  " + Environment.NewLine +
                "   STRSORT VARCHAR(5) CHARACTER SET NONE,  " + Environment.NewLine +
                "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                "   IDLE_TIME_STATUS SMALLINT,  " + Environment.NewLine +
                "   DISPLAY_IDLETIME_URLS SMALLINT,  " + Environment.NewLine +
                "   IDLE_TIME INTEGER)  " + Environment.NewLine +
                " RETURNS(  " + Environment.NewLine +
                "   USERGROUPID INTEGER,  " + Environment.NewLine +
                "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine +
                "   USERGROUPNAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine +
                "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +
                "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE,  " + Environment.NewLine +
                "   RECEIVE_BYTES BIGINT,  " + Environment.NewLine +
                "   CURRENTDATE TIMESTAMP,  " + Environment.NewLine +
                "   STARTTIME TIMESTAMP,  " + Environment.NewLine +
                "   LASTUPDATED TIMESTAMP,  " + Environment.NewLine +
                "   SENT_BYTES BIGINT)  " + Environment.NewLine +
               " AS  " + Environment.NewLine +
               " DECLARE VARIABLE URL_COUNT INTEGER;  " + Environment.NewLine +
               " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
               " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
               " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + Environment.NewLine +
               " DECLARE VARIABLE PARENTID INTEGER;  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "      URL_COUNT = 0;  " + Environment.NewLine +
                "      ENABLE_EXCLUDE_LST = 0;  " + Environment.NewLine +
                "      STRTIME = '';  " + Environment.NewLine +
                "   " + Environment.NewLine +
                 "      /*STR = 'SELECT GT.GROUP_ID, GT.PARENT_ID, (SELECT GROUP_NAME FROM GROUP_TABLE '  " + Environment.NewLine +
               "            || ' WHERE GROUP_ID=GT.PARENT_ID) AS GROUPPARENT, GT.GROUP_NAME, USER_NAME, COMPUTER_NAME,'  " + Environment.NewLine +
               "            || ' CAST(VISITED_TIME AS DATE), SUM(SENT_BYTES) AS SENT_BYTES, SUM(RECEIVED_BYTES) AS RECEIVE_BYTES '  " + Environment.NewLine +
               "            || ' FROM GROUP_TABLE GT, USER_TABLE, BW_LOG_TABLE ULT, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT WHERE '  " + Environment.NewLine +
               "            || ' GT.GROUP_TYPE=1  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID '  " + Environment.NewLine +
               "            || ' AND CUT.USER_ID=USER_TABLE.USER_ID ' || :STRCONDITION;*/  " + Environment.NewLine +
                "   " + Environment.NewLine +
                 "         STR = 'SELECT GROUP_ID, PARENT_ID, (SELECT GROUP_NAME FROM GROUP_TABLE '  " + Environment.NewLine +
               "            || ' WHERE GROUP_ID=GV.PARENT_ID) AS GROUPPARENT, GROUP_NAME, USER_NAME, COMPUTER_NAME,'  " + Environment.NewLine +
               "            || ' CAST(VISITED_TIME AS DATE), SUM(SENT_BYTES) AS SENT_BYTES, SUM(RECEIVED_BYTES) AS RECEIVE_BYTES '  " + Environment.NewLine +
               "            || ' FROM GROUP_USER_VIEW_BR GV, BW_LOG_TABLE ULT '  " + Environment.NewLine +
               "            || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "   " + Environment.NewLine +
               "      /* EXCLUDE LIST */  " + Environment.NewLine +
               "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + Environment.NewLine +
               "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + Environment.NewLine +
               "      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + Environment.NewLine +
               "      BEGIN  " + Environment.NewLine +
               "           URL_COUNT = 0;  " + Environment.NewLine +
               "      END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
               "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
               "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
               "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
               "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
               "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
               "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      IF (STRTIME <> '') THEN  " + Environment.NewLine +
               "      BEGIN  " + Environment.NewLine +
               "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
               "      END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "       IF (URL_COUNT > 0) THEN  " + Environment.NewLine +
               "      BEGIN  " + Environment.NewLine +
               "          STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine +
               "      END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "   " + Environment.NewLine +
               "    /* URL TIMEOUT */  " + Environment.NewLine +
               "      IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine +
               "      BEGIN  " + Environment.NewLine +
               "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine +
               "       BEGIN  " + Environment.NewLine +
               "          STR = STR || ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME;  " + Environment.NewLine +
               "       END  " + Environment.NewLine +
               "      END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      STR = STR || ' GROUP BY 7, 1, 2, 3, 4, 5, 6 ORDER BY  2, 3, 4, 5, ' || :INTSORT || ' ' || :STRSORT;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "     FOR EXECUTE STATEMENT (STR)  " + Environment.NewLine +
               "        INTO :USERGROUPID,  " + Environment.NewLine +
               "        :PARENTID,  " + Environment.NewLine +
               "        :GROUPPARENT,  " + Environment.NewLine +
               "        :USERGROUPNAME,  " + Environment.NewLine +
               "        :USERNAME,  " + Environment.NewLine +
               "        :COMPUTERNAME,  " + Environment.NewLine +
               "        :CURRENTDATE,  " + Environment.NewLine +
               "        :SENT_BYTES,  " + Environment.NewLine +
               "        :RECEIVE_BYTES  " + Environment.NewLine +
               "        DO  " + Environment.NewLine +
               "        BEGIN  " + Environment.NewLine +
               "        SUSPEND;  " + Environment.NewLine +
               "        END  " + Environment.NewLine +
                " END;";
        }
        /// <summary>
        /// Returns the statement that redefines HOURLY_BROWSING_GET_USERDATA_BR, which yields one
        /// row per user group, user and visited time, carrying a rounded session figure. Unlike the
        /// bandwidth procedures, no SQL text is built at run time; the inner query is fixed. All
        /// six parameters are passed unchanged to GET_BROWSING_HOUR_USER, so the meaning of
        /// STRCONDITION, BROWSE_DATE and STRRANGE is settled by that procedure, not here. Rows come
        /// back ordered only by VISITED_TIME, so within one time value the order of groups and
        /// users is not fixed by this query.
        /// </summary>
        public string HOURLY_BROWSING_GET_USERDATA_BR()
        {
            // For each grouped row, the summed SESSIONPERIOD is divided by 60 into the INTEGER
            // SESSIONPERIOD and rounded up only when the remainder is over 30. So 150 gives 2
            // (remainder 30), while 151 gives 3 (remainder 31). A sum of 0 or below gives 0, and
            // any result over 60 is cut to 60. For example, 4000 gives 66 with remainder 40,
            // becomes 67, then is capped at 60. VISITEDTIME is the hour number followed by ':00'
            // with no leading zero, so 09:15 becomes '9:00' and 23:59 becomes '23:00', which fits
            // VARCHAR(5). SUSPEND emits each row as soon as it is computed.
            return " ALTER PROCEDURE HOURLY_BROWSING_GET_USERDATA_BR(  " + Environment.NewLine +
                "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine +
                "   BROWSE_DATE DATE,  " + Environment.NewLine +
                "   STRRANGE VARCHAR(1000) CHARACTER SET NONE,  " + Environment.NewLine +
                "   IDLE_TIME_STATUS SMALLINT,  " + Environment.NewLine +
                "   DISPLAY_IDLETIME_URLS SMALLINT,  " + Environment.NewLine +
                "   IDLE_TIME INTEGER)  " + Environment.NewLine +
                " RETURNS(  " + Environment.NewLine +
                "   USERGROUPNAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine +
                "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +
                "   SESSIONPERIOD INTEGER,  " + Environment.NewLine +
                "   VISITEDTIME VARCHAR(5) CHARACTER SET NONE)  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
               " DECLARE VARIABLE TEMPTIME TIME;  " + Environment.NewLine +
               " DECLARE VARIABLE TEMPSESSION INTEGER;  " + Environment.NewLine +
               " DECLARE VARIABLE TEMPSESSION2 INTEGER;  " + Environment.NewLine +
               " BEGIN  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "  FOR SELECT USERGROUPNAME, USERNAME, VISITED_TIME, sum(sessionperiod) AS SESSIONPERIOD from  " + Environment.NewLine +
               "  GET_BROWSING_HOUR_USER(:STRCONDITION, :BROWSE_DATE, :STRRANGE, :IDLE_TIME_STATUS, :DISPLAY_IDLETIME_URLS,:IDLE_TIME)  " + Environment.NewLine +
               "  group BY  USERGROUPNAME, USERNAME, VISITED_TIME order by VISITED_TIME  " + Environment.NewLine +
               "  INTO  " + Environment.NewLine +
               "  :USERGROUPNAME, :USERNAME, :TEMPTIME, :TEMPSESSION2  " + Environment.NewLine +
               "  DO  " + Environment.NewLine +
               "  BEGIN  " + Environment.NewLine +
               "   " + Environment.NewLine +
               " IF (TEMPSESSION2 > 0) THEN  " + Environment.NewLine +
               " BEGIN  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      SESSIONPERIOD =  TEMPSESSION2 / 60;  " + Environment.NewLine +
               "      TEMPSESSION = SESSIONPERIOD * 60;  " + Environment.NewLine +
               "   " + Environment.NewLine +
               "      IF ((TEMPSESSION2 - TEMPSESSION)> 30) THEN  " + Environment.NewLine +
               "      BEGIN  " + Environment.NewLine +
               "           SESSIONPERIOD = SESSIONPERIOD +1;  " + Environment.NewLine +
               "      END  " + Environment.NewLine +
               " END  " + Environment.NewLine +
               " ELSE  " + Environment.NewLine +
               " BEGIN  " + Environment.NewLine +
               "      SESSIONPERIOD = 0;  " + Environment.NewLine +
               " END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               " IF (SESSIONPERIOD > 60) THEN  " + Environment.NewLine +
               " BEGIN  " + Environment.NewLine +
               " SESSIONPERIOD = 60;  " + Environment.NewLine +
               " END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               " VISITEDTIME = EXTRACT(HOUR FROM TEMPTIME) || ':00';  " + Environment.NewLine +
               "   " + Environment.NewLine +
               " SUSPEND;  " + Environment.NewLine +
               " END  " + Environment.NewLine +
               "   " + Environment.NewLine +
               " END;";
        }
    }
}
