/*
 * Builds the text of upgrade statements and returns it as strings; no method here runs SQL or
 * touches instance state, so they may be called in any order and more than once. Three methods
 * return ALTER PROCEDURE bodies for bandwidth reports that share one flow. Each starts from a
 * SELECT over a grouping view joined to BW_LOG_TABLE and adds the caller's condition, weekday
 * filters, an exclude-list filter and an idle-time filter. The query is then grouped, ordered by
 * column position, run with FOR EXECUTE STATEMENT and returned row by row through SUSPEND. Three
 * more methods add quota columns to INTERNET_TABLE, and none of the procedure texts reads those
 * columns.
 */
using System;

namespace CalnoRa 
{
    public partial class clsUpgrade_4_2_0_0
    {
        /// <summary>
        /// Returns the body of BANDWIDTH_GET_USER_BR, which gives one output row per group, user,
        /// computer, URL and computer alias, with SENT_BYTES and RECEIVE_BYTES summed over the
        /// matching BW_LOG_TABLE rows. In its select list, positions 1 to 6 are GROUP_ID,
        /// GROUPPARENT, GROUP_NAME, USER_NAME, COMPUTER_NAME and URL, positions 7 and 8 are the two
        /// sums, and 9 is COMPUTER_ALIAS. GROUP BY lists every non-sum position plus GV.PARENT_ID,
        /// because the GROUPPARENT subquery reads that column. Since the statement is ALTER rather
        /// than CREATE, the procedure must already exist when it runs.
        /// </summary>
        public string BANDWIDTH_GET_USER_BR()
        {
            // STRCONDITION is pasted right after the join condition, so it must be empty or begin
            // with a connector such as AND. Each weekday text that is not empty is wrapped in
            // parentheses and joined with OR, Monday first and Sunday last. With STRMONDAY = 'A',
            // STRFRIDAY = 'B' and the rest empty, STRTIME becomes '(A) OR (B)' and STR gains '
            // AND((A) OR (B))'. A NULL weekday fails the <> '' test and is skipped like an empty
            // one. STRTIME fits the worst case: 7 × 1300 characters, 14 parentheses and 6 ' OR '
            // separators make 9138, under its 10000 limit. STR must hold everything, STRCONDITION
            // included, within 32000 characters.
            return " ALTER PROCEDURE BANDWIDTH_GET_USER_BR(  " + System.Environment.NewLine +
                   "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   INTSORT INTEGER,  " + System.Environment.NewLine +
                   "   STRSORT VARCHAR(5) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   IDLE_TIME_STATUS SMALLINT,  " + System.Environment.NewLine +
                   "   DISPLAY_IDLETIME_URLS SMALLINT,  " + System.Environment.NewLine +
                   "   IDLE_TIME INTEGER)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   USERGROUPID INTEGER,  " + System.Environment.NewLine +
                   "   GROUPPARENT VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   USERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   URL VARCHAR(257) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   SENT_BYTES BIGINT,  " + System.Environment.NewLine + 
                   "   RECEIVE_BYTES BIGINT,  " + System.Environment.NewLine + 
                   "   COMPUTER_ALIAS VARCHAR(63) CHARACTER SET NONE)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine + 
                   " DECLARE VARIABLE URL_COUNT INTEGER;  " + System.Environment.NewLine +
                   " DECLARE VARIABLE STR VARCHAR(32000);  " + System.Environment.NewLine +
                   " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + System.Environment.NewLine +
                   " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      URL_COUNT = 0;  " + System.Environment.NewLine +
                   "      ENABLE_EXCLUDE_LST = 0;  " + System.Environment.NewLine +
                   "      STRTIME = '';  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      /*STR = 'SELECT GT.GROUP_ID,(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS '  " + System.Environment.NewLine +
                   "            || ' GROUPPARENT, GT.GROUP_NAME, USER_NAME, COMPUTER_NAME, URL, SENT_BYTES, RECEIVED_BYTES, VISITED_TIME, LAST_UPDATED '  " + System.Environment.NewLine +
                   "            || ' FROM GROUP_TABLE GT, USER_TABLE, BW_LOG_TABLE ULT, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT WHERE '  " + System.Environment.NewLine +
                   "            || ' GT.GROUP_TYPE=1  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID AND CUT.USER_ID'  "+ System.Environment.NewLine + 
                   "            || '=USER_TABLE.USER_ID ' || :STRCONDITION;*/  "+ System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "        STR = 'SELECT GROUP_ID,(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '  " + System.Environment.NewLine +
                   "            || ' GROUPPARENT,GROUP_NAME, USER_NAME, COMPUTER_NAME, URL,  SUM(SENT_BYTES),  SUM(RECEIVED_BYTES), COMPUTER_ALIAS '  " + System.Environment.NewLine +
                   "            || ' FROM GROUP_USER_VIEW_BR GV, BW_LOG_TABLE ULT '  " + System.Environment.NewLine +
                   "            || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;  " + System.Environment.NewLine + 
                   "   " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      /* EXCLUDE LIST */  " + System.Environment.NewLine +
                   "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + System.Environment.NewLine +
                   "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + System.Environment.NewLine +
                   "      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           URL_COUNT = 0;  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      IF (STRTIME <> '') THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           STR = STR || ' AND(' || STRTIME || ')';  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      IF (URL_COUNT > 0) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "          STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "   /* URL TIMEOUT */  " + System.Environment.NewLine +
                   "      IF (IDLE_TIME_STATUS = 1) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + System.Environment.NewLine +
                   "       BEGIN  " + System.Environment.NewLine +
                   "          STR = STR || ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME;  " + System.Environment.NewLine +
                   "       END  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      STR = STR || '  GROUP BY 1, 2, 3, 4, 5, 6, 9, GV.PARENT_ID ';  " + System.Environment.NewLine +
                   "    " + System.Environment.NewLine +
                   "      STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT;  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      FOR EXECUTE STATEMENT (STR)  " + System.Environment.NewLine +
                   "        INTO :USERGROUPID,  " + System.Environment.NewLine +
                   "        :GROUPPARENT,  " + System.Environment.NewLine +
                   "        :USERGROUPNAME,  " + System.Environment.NewLine +
                   "        :USERNAME,  " + System.Environment.NewLine +
                   "        :COMPUTERNAME,  " + System.Environment.NewLine +
                   "        :URL,  " + System.Environment.NewLine +
                   "        :SENT_BYTES,  " + System.Environment.NewLine +
                   "        :RECEIVE_BYTES,  " + System.Environment.NewLine +
                   "        :COMPUTER_ALIAS  " + System.Environment.NewLine +
                   "        DO  " + System.Environment.NewLine +
                   "        BEGIN  " + System.Environment.NewLine +
                   "        SUSPEND;  " + System.Environment.NewLine +
                   "        END  " + System.Environment.NewLine +
                   " END;";
        }
        /// <summary>
        /// Returns the body of BANDWIDTH_SUM_GET_PC_BR, a per-day summary read through
        /// GROUP_PC_VIEW_BR. Its positions 1 to 9 are PARENT_ID, GROUPPARENT, GROUP_NAME,
        /// COMPUTER_NAME, USER_NAME, the visit date, the two byte sums and COMPUTER_ALIAS. Grouping
        /// by 6, 1, 2, 3, 4, 9, 5 yields one row per computer, user and day. For example, three log
        /// rows for one user on one computer on one day, with 100, 200 and 50 sent bytes, give a
        /// single row with SENT_BYTES 350. Ordering starts with positions 1, 2, 3, 4 and 9, so
        /// INTSORT only orders rows that tie on parent, group, computer and alias.
        /// </summary>
        public string BANDWIDTH_SUM_GET_PC_BR()
        {
            // The exclude filter is added only when EXCLUDE_TABLE has rows and ENABLE_EXCLUDE_LST
            // is not 0. It keeps a log row only if no upper-cased EXCLUDE_URL occurs anywhere
            // inside the upper-cased URL, so an entry 'video' drops any URL containing 'VIDEO' or
            // 'Video'. If SETTINGS_TABLE yields no row, the variable keeps its initial 0 and the
            // filter stays off. The idle filter is added only when IDLE_TIME_STATUS is 1 and
            // DISPLAY_IDLETIME_URLS is 0. With IDLE_TIME 300, a visit whose LAST_UPDATED is 299
            // seconds after VISITED_TIME stays, and one 300 seconds after is dropped. PARENTID
            // receives position 1, so that value is read but not returned.
            return " ALTER PROCEDURE BANDWIDTH_SUM_GET_PC_BR(  " + System.Environment.NewLine +
                   "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   INTSORT INTEGER,  " + System.Environment.NewLine +
                   "   STRSORT VARCHAR(5) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   IDLE_TIME_STATUS SMALLINT,  " + System.Environment.NewLine +
                   "   DISPLAY_IDLETIME_URLS SMALLINT,  " + System.Environment.NewLine +
                   "   IDLE_TIME INTEGER)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   GROUPPARENT VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   COMPUTERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   URL VARCHAR(257) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   CURRENTDATE TIMESTAMP,  " + System.Environment.NewLine +
                   "   STARTTIME TIMESTAMP,  " + System.Environment.NewLine +
                   "   LASTUPDATED TIMESTAMP,  " + System.Environment.NewLine +
                   "   SENT_BYTES BIGINT,  " + System.Environment.NewLine + 
                   "   RECEIVE_BYTES BIGINT,  " + System.Environment.NewLine + 
                   "   COMPUTER_ALIAS VARCHAR(63) CHARACTER SET NONE)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " DECLARE VARIABLE URL_COUNT INTEGER;  " + System.Environment.NewLine +
                   " DECLARE VARIABLE STR VARCHAR(32000);  " + System.Environment.NewLine +
                   " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + System.Environment.NewLine +
                   " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + System.Environment.NewLine +
                   " DECLARE VARIABLE PARENTID INTEGER;  " + System.Environment.NewLine +
                   " BEGIN  "+ System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      URL_COUNT = 0;  " + System.Environment.NewLine +
                   "      ENABLE_EXCLUDE_LST = 0;  " + System.Environment.NewLine +
                   "      STRTIME = '';  " + System.Environment.NewLine +
                   "      /*STR = 'SELECT GT.PARENT_ID,(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS'  " + System.Environment.NewLine +
                   "            || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, CAST(VISITED_TIME AS DATE), SUM(SENT_BYTES) AS SENT_BYTES,'  " + System.Environment.NewLine +
                   "            || ' SUM(RECEIVED_BYTES) AS RECEIVE_BYTES FROM GROUP_TABLE GT, COMPUTER_TABLE, BW_LOG_TABLE ULT,'  " + System.Environment.NewLine +
                   "            || ' USER_TABLE,COMPUTER_USER_TABLE CUT WHERE GT.GROUP_TYPE=0  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND USER_TABLE.USER_ID=CUT.USER_ID'  " + System.Environment.NewLine +
                   "            || ' AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;*/  "+ System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "         STR = 'SELECT GV.PARENT_ID,(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS'  " + System.Environment.NewLine +
                   "            || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, CAST(VISITED_TIME AS DATE), SUM(SENT_BYTES) AS SENT_BYTES,'  " + System.Environment.NewLine +
                   "            || ' SUM(RECEIVED_BYTES) AS RECEIVE_BYTES,COMPUTER_ALIAS '  " + System.Environment.NewLine +
                   "            || ' FROM GROUP_PC_VIEW_BR GV , BW_LOG_TABLE ULT '  " + System.Environment.NewLine +
                   "            || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;  " + System.Environment.NewLine + 
                   "   " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      /* EXCLUDE LIST */  " + System.Environment.NewLine +
                   "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + System.Environment.NewLine +
                   "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + System.Environment.NewLine +
                   "      IF (ENABLE_EXCLUDE_LST = 0) THEN  "+ System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           URL_COUNT = 0;  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      IF (STRTIME <> '') THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           STR = STR || ' AND(' || STRTIME || ')';  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      IF (URL_COUNT > 0) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "          STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "       /* URL TIMEOUT */  " + System.Environment.NewLine +
                   "      IF (IDLE_TIME_STATUS = 1) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + System.Environment.NewLine +
                   "       BEGIN  " + System.Environment.NewLine +
                   "          STR = STR || ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME;  " + System.Environment.NewLine +
                   "       END  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      STR = STR || ' GROUP BY 6, 1, 2, 3, 4,9, 5 ORDER BY 1, 2, 3, 4, 9 , ' || :INTSORT || ' ' || :STRSORT;  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "     FOR EXECUTE STATEMENT (STR) INTO :PARENTID,  " + System.Environment.NewLine +
                   "     :GROUPPARENT,  " + System.Environment.NewLine +
                   "     :COMPUTERGROUPNAME,  " + System.Environment.NewLine +
                   "     :COMPUTERNAME,  " + System.Environment.NewLine +
                   "     :USERNAME,  " + System.Environment.NewLine +
                   "     :CURRENTDATE,  " + System.Environment.NewLine +
                   "     :SENT_BYTES,  " + System.Environment.NewLine +
                   "     :RECEIVE_BYTES,  " + System.Environment.NewLine +
                   "     :COMPUTER_ALIAS  " + System.Environment.NewLine +
                   "     DO  " + System.Environment.NewLine +
                   "     BEGIN  " + System.Environment.NewLine +
                   "       SUSPEND;  " + System.Environment.NewLine +
                   "     END  " + System.Environment.NewLine +
                   " END;" ;
        }
        /// <summary>
        /// Returns the body of BANDWIDTH_SUM_GET_USER_BR, the per-day summary for user groups read
        /// through GROUP_USER_VIEW_BR. Its select list has ten positions: GROUP_ID, PARENT_ID,
        /// GROUPPARENT, GROUP_NAME, USER_NAME, COMPUTER_NAME, the visit date, the sent and received
        /// sums, and COMPUTER_ALIAS. Grouping by 7, 1, 2, 3, 4, 5, 10 and 6 gives one row per
        /// group, user, computer, alias and day. The weekday, exclude and idle filters are built
        /// with the same text as in the two procedures above, so keeping the three reports
        /// consistent means making the same edit in all three strings.
        /// </summary>
        public string BANDWIDTH_SUM_GET_USER_BR()
        {
            // INTSORT is a position in this procedure's own select list, and the lists differ:
            // sent bytes are position 7 in BANDWIDTH_GET_USER_BR and BANDWIDTH_SUM_GET_PC_BR, but
            // 8 here. With INTSORT 8 and STRSORT 'DESC', the tail reads ORDER BY 2, 3, 4, 5, 10 ,
            // 8 DESC, so the largest senders come first within each parent, group, user and alias.
            // STRSORT's five characters fit ASC or DESC. INTO assigns to named variables, so
            // declaring RECEIVE_BYTES before CURRENTDATE in RETURNS only changes the output column
            // order the caller sees. CURRENTDATE receives the DATE cast, so its time part is
            // midnight.
            return " ALTER PROCEDURE BANDWIDTH_SUM_GET_USER_BR(  " + System.Environment.NewLine +
                   "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   INTSORT INTEGER,  " + System.Environment.NewLine +
                   "   STRSORT VARCHAR(5) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   IDLE_TIME_STATUS SMALLINT,  " + System.Environment.NewLine +
                   "   DISPLAY_IDLETIME_URLS SMALLINT,  " + System.Environment.NewLine +
                   "   IDLE_TIME INTEGER)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   USERGROUPID INTEGER,  " + System.Environment.NewLine +
                   "   GROUPPARENT VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   USERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   RECEIVE_BYTES BIGINT,  " + System.Environment.NewLine +
                   "   CURRENTDATE TIMESTAMP,  " + System.Environment.NewLine +
                   "   STARTTIME TIMESTAMP,  " + System.Environment.NewLine +
                   "   LASTUPDATED TIMESTAMP,  " + System.Environment.NewLine +
                   "   SENT_BYTES BIGINT,  " + System.Environment.NewLine +
                   "   COMPUTER_ALIAS VARCHAR(63) CHARACTER SET NONE)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " DECLARE VARIABLE URL_COUNT INTEGER;  " + System.Environment.NewLine +
                   " DECLARE VARIABLE STR VARCHAR(32000);  " + System.Environment.NewLine +
                   " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + System.Environment.NewLine +
                   " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + System.Environment.NewLine +
                   " DECLARE VARIABLE PARENTID INTEGER;  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      URL_COUNT = 0;  " + System.Environment.NewLine +
                   "      ENABLE_EXCLUDE_LST = 0;  " + System.Environment.NewLine +
                   "      STRTIME = '';  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      /*STR = 'SELECT GT.GROUP_ID, GT.PARENT_ID, (SELECT GROUP_NAME FROM GROUP_TABLE '  " + System.Environment.NewLine +
                   "            || ' WHERE GROUP_ID=GT.PARENT_ID) AS GROUPPARENT, GT.GROUP_NAME, USER_NAME, COMPUTER_NAME,'  " + System.Environment.NewLine +
                   "            || ' CAST(VISITED_TIME AS DATE), SUM(SENT_BYTES) AS SENT_BYTES, SUM(RECEIVED_BYTES) AS RECEIVE_BYTES '  " + System.Environment.NewLine +
                   "            || ' FROM GROUP_TABLE GT, USER_TABLE, BW_LOG_TABLE ULT, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT WHERE '  " + System.Environment.NewLine +
                   "            || ' GT.GROUP_TYPE=1  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID '  " + System.Environment.NewLine +
                   "            || ' AND CUT.USER_ID=USER_TABLE.USER_ID ' || :STRCONDITION;*/  "+ System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "         STR = 'SELECT GV.GROUP_ID, GV.PARENT_ID, (SELECT GROUP_NAME FROM GROUP_TABLE '  " + System.Environment.NewLine +
                   "            || ' WHERE GROUP_ID=GV.PARENT_ID) AS GROUPPARENT, GV.GROUP_NAME, USER_NAME, COMPUTER_NAME,'  " + System.Environment.NewLine +
                   "            || ' CAST(VISITED_TIME AS DATE), SUM(SENT_BYTES) AS SENT_BYTES, SUM(RECEIVED_BYTES) AS RECEIVE_BYTES,COMPUTER_ALIAS '  " + System.Environment.NewLine +
                   "            || ' FROM GROUP_USER_VIEW_BR GV, BW_LOG_TABLE ULT '  " + System.Environment.NewLine +
                   "            || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      /* EXCLUDE LIST */  " + System.Environment.NewLine +
                   "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + System.Environment.NewLine +
                   "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + System.Environment.NewLine +
                   "      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           URL_COUNT = 0;  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      IF (STRTIME <> '') THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           STR = STR || ' AND(' || STRTIME || ')';  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "       IF (URL_COUNT > 0) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "          STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "    /* URL TIMEOUT */  " + System.Environment.NewLine +
                   "      IF (IDLE_TIME_STATUS = 1) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + System.Environment.NewLine +
                   "       BEGIN  " + System.Environment.NewLine +
                   "          STR = STR || ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME;  " + System.Environment.NewLine +
                   "       END  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      STR = STR || ' GROUP BY 7, 1, 2, 3, 4, 5,10, 6 ORDER BY  2, 3, 4, 5, 10 , ' || :INTSORT || ' ' || :STRSORT;  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "     FOR EXECUTE STATEMENT (STR)  " + System.Environment.NewLine +
                   "        INTO :USERGROUPID,  " + System.Environment.NewLine +
                   "        :PARENTID,  " + System.Environment.NewLine +
                   "        :GROUPPARENT,  " + System.Environment.NewLine +
                   "        :USERGROUPNAME,  " + System.Environment.NewLine +
                   "        :USERNAME,  " + System.Environment.NewLine +
                   "        :COMPUTERNAME,  " + System.Environment.NewLine +
                   "        :CURRENTDATE,  " + System.Environment.NewLine +
                   "        :SENT_BYTES,  " + System.Environment.NewLine +
                   "        :RECEIVE_BYTES,  " + System.Environment.NewLine +
                   "        :COMPUTER_ALIAS  " + System.Environment.NewLine +
                   "        DO  " + System.Environment.NewLine +
                   "        BEGIN  " + System.Environment.NewLine +
                   "        SUSPEND;  " + System.Environment.NewLine +
                   "        END  " + System.Environment.NewLine +
                   " END;";
        }
            /// <summary>
            /// Returns a statement that adds the integer column QUOTA to INTERNET_TABLE; later
            /// inserts that omit QUOTA store 0. ALTER TABLE ADD fails when a column of that name
            /// already exists. So this statement, like the two column statements below, can succeed
            /// only once per database.
            /// </summary>
            public string ALTER_INTERNET_TABLE_QUOTA()
    {
            // No NOT NULL is given, so the column still accepts an explicit NULL despite its
            // default.
            return "ALTER TABLE INTERNET_TABLE ADD QUOTA INTEGER DEFAULT 0;";
    }

    /// <summary>
    /// Returns a statement that adds QUOTA_MESSAGE, a nullable text column of up to 150 characters
    /// with no default. Inserts that omit it store NULL, and a longer value is rejected by the
    /// database.
    /// </summary>
    public string ALTER_INTERNET_TABLE_QUOTA_MESSAGE()
    {
        return "ALTER TABLE INTERNET_TABLE ADD QUOTA_MESSAGE VARCHAR(150);";
    }

    /// <summary>
    /// Returns a statement that adds the nullable integer column QUOTA_SESSION, whose default of 60
    /// applies to later inserts that omit it. It fails in the same way as the other two if the
    /// column already exists.
    /// </summary>
    public string ALTER_INTERNET_TABLE_QUOTA_SESSION()
    {
        return "ALTER TABLE INTERNET_TABLE ADD QUOTA_SESSION INTEGER DEFAULT 60;";

    }
    }
}
