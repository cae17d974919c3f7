/*
 * Builds the source text of two reporting stored procedures, one grouped by computer groups and
 * one by user groups, as ALTER PROCEDURE statements that each method returns as a string without
 * running it. Both procedures read the exclude-list count and setting, join the caller's seven
 * per-day time filters with OR, and splice these and the caller's SQL fragments into one dynamic
 * SELECT. They then append positional GROUP BY and ORDER BY clauses and stream every fetched row
 * out with SUSPEND. The two bodies share this logic and differ only in the view they read, the
 * select list, the column numbers and the output parameters.
 */
using System;
namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_6
    {
        #region BANDWIDTH_SUM_GET_PC_BR
        /// <summary>
        /// Returns the ALTER PROCEDURE text for the per-computer bandwidth sum; ALTER only succeeds
        /// when a procedure of this name already exists. STRCONDITION, STRSUBCONDITION and STRRANGE
        /// are spliced verbatim into the dynamic SQL. STRSUBCONDITION continues the subquery after
        /// its FROM clause. STRRANGE follows the IN list inside the join's ON group, and
        /// STRCONDITION follows that group's closing parenthesis. INTSORT is a select-list position
        /// used as the last ORDER BY key, and STRSORT is its direction, at most five characters,
        /// such as ASC or DESC.
        /// </summary>
        public string BANDWIDTH_SUM_GET_PC_BR()
        {
            return @" ALTER PROCEDURE BANDWIDTH_SUM_GET_PC_BR( " + Environment.NewLine +
              @"   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
              @"   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine +
              @"   STRRANGE VARCHAR(2000), " + Environment.NewLine +
              @"   INTSORT INTEGER, " + Environment.NewLine +
              @"   STRSORT VARCHAR(5), " + Environment.NewLine +
              @"   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
              @"   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
              @"   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
              @"   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
              @"   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
              @"   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
              @"   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
              @"   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
              @"   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
              @"   IDLE_TIME INTEGER) " + Environment.NewLine +
              @" RETURNS( " + Environment.NewLine +
              @"   GROUPPARENT VARCHAR(100), " + Environment.NewLine +
              @"   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
              @"   COMPUTERNAME VARCHAR(63), " + Environment.NewLine +
              @"   USERNAME VARCHAR(192), " + Environment.NewLine +
              @"   URL VARCHAR(257), " + Environment.NewLine +
              @"   CURRENTDATE TIMESTAMP, " + Environment.NewLine +
              @"   STARTTIME TIMESTAMP, " + Environment.NewLine +
              @"   LASTUPDATED TIMESTAMP, " + Environment.NewLine +
              @"   SENT_BYTES BIGINT, " + Environment.NewLine +
              @"   RECEIVE_BYTES BIGINT, " + Environment.NewLine +
              @"   COMPUTER_ALIAS VARCHAR(63)) " + Environment.NewLine +
              @" AS " + Environment.NewLine +
              @" DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
              @" DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
              @" DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
              @" DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
              @" DECLARE VARIABLE PARENTID INTEGER; " + Environment.NewLine +
              @" DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine +

              @" BEGIN " + Environment.NewLine +
              @"      URL_COUNT = 0; " + Environment.NewLine +
              @"      ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
              @"      STRTIME = ''; " + Environment.NewLine +
              @"      STR_EXCLUDE=''; " + Environment.NewLine +
              @"      /*STR = 'SELECT GT.PARENT_ID,(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS' " + Environment.NewLine +
              @"            || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, CAST(VISITED_TIME AS DATE), SUM(SENT_BYTES) AS SENT_BYTES,' " + Environment.NewLine +
              @"            || ' SUM(RECEIVED_BYTES) AS RECEIVE_BYTES FROM GROUP_TABLE GT, COMPUTER_TABLE, BW_LOG_TABLE ULT,' " + Environment.NewLine +
              @"            || ' USER_TABLE,COMPUTER_USER_TABLE CUT WHERE GT.GROUP_TYPE=0  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND USER_TABLE.USER_ID=CUT.USER_ID' " + Environment.NewLine +
              @"            || ' AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;*/ " + Environment.NewLine +
              @"   " + Environment.NewLine +
              @"     /* STR = 'SELECT GV.PARENT_ID,(SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS' " + Environment.NewLine +
              @"            || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, CAST(VISITED_TIME AS DATE), SUM(SENT_BYTES) AS SENT_BYTES,' " + Environment.NewLine +
              @"            || ' SUM(RECEIVED_BYTES) AS RECEIVE_BYTES,COMPUTER_ALIAS ' " + Environment.NewLine +
              @"            || ' FROM GROUP_PC_VIEW_BR GV , BW_LOG_TABLE ULT ' " + Environment.NewLine +
              @"            || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;*/ " + Environment.NewLine +
              @"   " + Environment.NewLine +
              @"      /* EXCLUDE LIST */ " + Environment.NewLine +
              @"      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + Environment.NewLine +
              @"      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + Environment.NewLine +
              @"      IF (ENABLE_EXCLUDE_LST = 0) THEN " + Environment.NewLine +
              @"      BEGIN " + Environment.NewLine +
              @"           URL_COUNT = 0; " + Environment.NewLine +
              @"      END " + Environment.NewLine +
              @"   " + Environment.NewLine +
              @" 	IF (URL_COUNT > 0) THEN " + Environment.NewLine +
              @"      BEGIN " + Environment.NewLine +
              @"          STR_EXCLUDE= ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
              @"      END " + Environment.NewLine +
              @"        " + Environment.NewLine +
              @"      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
              @"      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
              @"      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
              @"      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
              @"      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
              @"      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
              @"      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
              @"   " + Environment.NewLine +
              @"      IF (STRTIME <> '') THEN " + Environment.NewLine +
              @"      BEGIN " + Environment.NewLine +
              @"         STR = 'SELECT GV.PARENT_ID,(SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS' " + Environment.NewLine +
              @"            || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, CAST(VISITED_TIME AS DATE), SUM(SENT_BYTES) AS SENT_BYTES,' " + Environment.NewLine +
              @"            || ' SUM(RECEIVED_BYTES) AS RECEIVE_BYTES,COMPUTER_ALIAS ' " + Environment.NewLine +
              @"            || ' FROM GROUP_PC_VIEW_BR GV LEFT JOIN BW_LOG_TABLE ULT ' " + Environment.NewLine +
              @"            || ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
              @"            || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
              @"            || :STRRANGE  ||' AND ( '|| :STRTIME || ')' || STR_EXCLUDE || IIF(IDLE_TIME_STATUS = 1 AND DISPLAY_IDLETIME_URLS = 0, ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME, '') || ') '  " + Environment.NewLine +
              @"            || :STRCONDITION; " + Environment.NewLine +
              @"              " + Environment.NewLine +
              @"         STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
              @"           /*STR = STR || ' AND(' || STRTIME || ')';*/ " + Environment.NewLine +
              @"      END " + Environment.NewLine +
              @"      ELSE " + Environment.NewLine +
              @"      BEGIN " + Environment.NewLine +
              @"         STR = 'SELECT GV.PARENT_ID,(SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS' " + Environment.NewLine +
              @"            || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, CAST(VISITED_TIME AS DATE), SUM(SENT_BYTES) AS SENT_BYTES,' " + Environment.NewLine +
              @"            || ' SUM(RECEIVED_BYTES) AS RECEIVE_BYTES,COMPUTER_ALIAS ' " + Environment.NewLine +
              @"            || ' FROM GROUP_PC_VIEW_BR GV LEFT JOIN BW_LOG_TABLE ULT ' " + Environment.NewLine +
              @"            || ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
              @"            || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
              @"            || :STRRANGE || STR_EXCLUDE || IIF(IDLE_TIME_STATUS = 1 AND DISPLAY_IDLETIME_URLS = 0, ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME, '') || ') '  " + Environment.NewLine +
              @"            || :STRCONDITION; " + Environment.NewLine +
              @"      END " + Environment.NewLine +
              @"   " + Environment.NewLine +
              @"     /* IF (URL_COUNT > 0) THEN " + Environment.NewLine +
              @"      BEGIN " + Environment.NewLine +
              @"          STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
              @"      END*/ " + Environment.NewLine +
              @"   " + Environment.NewLine +
              @"       /* URL TIMEOUT */ " + Environment.NewLine +
              @"      IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
              @"      BEGIN " + Environment.NewLine +
              @"       IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
              @"       BEGIN " + Environment.NewLine +
              @"          /*STR = STR || ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME;*/ " + Environment.NewLine +
              @"           STR = STR || ' OR DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME; " + Environment.NewLine +
              @"       END " + Environment.NewLine +
              @"      END " + Environment.NewLine +
              @"   " + Environment.NewLine +
              @"     STR = STR || ' GROUP BY 6, 1, 2, 3, 4,9, 5 ORDER BY 1, 2, 3, 4, 9 , ' ||  :INTSORT || ' ' || :STRSORT; " + Environment.NewLine +
              @"   " + Environment.NewLine +
              @"     FOR EXECUTE STATEMENT (STR) INTO :PARENTID, " + Environment.NewLine +
              @"     :GROUPPARENT, " + Environment.NewLine +
              @"     :COMPUTERGROUPNAME, " + Environment.NewLine +
              @"     :COMPUTERNAME, " + Environment.NewLine +
              @"     :USERNAME, " + Environment.NewLine +
              @"     :CURRENTDATE, " + Environment.NewLine +
              @"     :SENT_BYTES, " + Environment.NewLine +
              @"     :RECEIVE_BYTES, " + Environment.NewLine +
              @"     :COMPUTER_ALIAS " + Environment.NewLine +
              @"     DO " + Environment.NewLine +
              @"     BEGIN " + Environment.NewLine +
              @"       SUSPEND; " + Environment.NewLine +
              @"     END " + Environment.NewLine +
              @" END";
        }
        #endregion BANDWIDTH_SUM_GET_PC_BR
        #region BANDWIDTH_SUM_GET_USER_BR

        /// <summary>
        /// Returns the ALTER PROCEDURE text for the per-user bandwidth sum. It takes the same
        /// sixteen parameters, in the same order and with the same splicing rules, as the
        /// per-computer version. Rows are read from GROUP_USER_VIEW_BR, and each one also yields
        /// USERGROUPID. INTSORT must be counted against this procedure's ten-column select list,
        /// not the nine-column one of the per-computer procedure, so the same number can sort by a
        /// different column here.
        /// </summary>
        public string BANDWIDTH_SUM_GET_USER_BR()
        {
            // The time-filter, exclude-list and idle-time steps match the per-computer body. When
            // IDLE_TIME_STATUS is 1 and DISPLAY_IDLETIME_URLS is 0, the DATEDIFF seconds test goes
            // inside the join and an OR form is appended after STRCONDITION. Select positions are
            // 1 GROUP_ID, 2 PARENT_ID, 3 GROUPPARENT, 4 GROUP_NAME, 5 USER_NAME, 6 COMPUTER_NAME,
            // 7 the date, 8 and 9 the sums and 10 COMPUTER_ALIAS. GROUP BY 7,1,2,3,4,5,10,6 names
            // every non-aggregate, and ORDER BY begins at position 2. Ten INTO targets follow that
            // order, PARENTID being a local. Adding a column means renumbering both clauses and
            // the INTO list together.
            return @" ALTER PROCEDURE BANDWIDTH_SUM_GET_USER_BR( " + Environment.NewLine +
               @"   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
               @"   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine +
               @"   STRRANGE VARCHAR(2000), " + Environment.NewLine +
               @"   INTSORT INTEGER, " + Environment.NewLine +
               @"   STRSORT VARCHAR(5), " + Environment.NewLine +
               @"   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
               @"   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
               @"   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
               @"   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
               @"   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
               @"   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
               @"   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
               @"   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
               @"   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
               @"   IDLE_TIME INTEGER) " + Environment.NewLine +
               @" RETURNS( " + Environment.NewLine +
               @"   USERGROUPID INTEGER, " + Environment.NewLine +
               @"   GROUPPARENT VARCHAR(100), " + Environment.NewLine +
               @"   USERGROUPNAME VARCHAR(100), " + Environment.NewLine +
               @"   USERNAME VARCHAR(192), " + Environment.NewLine +
               @"   COMPUTERNAME VARCHAR(63), " + Environment.NewLine +
               @"   RECEIVE_BYTES BIGINT, " + Environment.NewLine +
               @"   CURRENTDATE TIMESTAMP, " + Environment.NewLine +
               @"   STARTTIME TIMESTAMP, " + Environment.NewLine +
               @"   LASTUPDATED TIMESTAMP, " + Environment.NewLine +
               @"   SENT_BYTES BIGINT, " + Environment.NewLine +
               @"   COMPUTER_ALIAS VARCHAR(63)) " + Environment.NewLine +
               @" AS " + Environment.NewLine +
               @" DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
               @" DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
               @" DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
               @" DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
               @" DECLARE VARIABLE PARENTID INTEGER; " + Environment.NewLine +
               @" DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine +
               @" BEGIN " + Environment.NewLine +
              @"   " + Environment.NewLine +
              @"      URL_COUNT = 0; " + Environment.NewLine +
              @"      ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
              @"      STRTIME = ''; " + Environment.NewLine +
              @" 	 STR_EXCLUDE=''; " + Environment.NewLine +
              @"      /*STR = 'SELECT GT.GROUP_ID, GT.PARENT_ID, (SELECT GROUP_NAME FROM GROUP_TABLE ' " + Environment.NewLine +
              @"            || ' WHERE GROUP_ID=GT.PARENT_ID) AS GROUPPARENT, GT.GROUP_NAME, USER_NAME, COMPUTER_NAME,' " + Environment.NewLine +
              @"            || ' CAST(VISITED_TIME AS DATE), SUM(SENT_BYTES) AS SENT_BYTES, SUM(RECEIVED_BYTES) AS RECEIVE_BYTES ' " + Environment.NewLine +
              @"            || ' FROM GROUP_TABLE GT, USER_TABLE, BW_LOG_TABLE ULT, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT WHERE ' " + Environment.NewLine +
              @"            || ' GT.GROUP_TYPE=1  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID ' " + Environment.NewLine +
              @"            || ' AND CUT.USER_ID=USER_TABLE.USER_ID ' || :STRCONDITION;*/ " + Environment.NewLine +
              @" /*  " + Environment.NewLine +
              @"         STR = 'SELECT GV.GROUP_ID, GV.PARENT_ID, (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR ' " + Environment.NewLine +
              @"            || ' WHERE GROUP_ID=PARENT_ID) AS GROUPPARENT, GV.GROUP_NAME, USER_NAME, COMPUTER_NAME,' " + Environment.NewLine +
              @"            || ' CAST(VISITED_TIME AS DATE), SUM(SENT_BYTES) AS SENT_BYTES, SUM(RECEIVED_BYTES) AS RECEIVE_BYTES,COMPUTER_ALIAS ' " + Environment.NewLine +
              @"            || ' FROM GROUP_USER_VIEW_BR GV, BW_LOG_TABLE ULT ' " + Environment.NewLine +
              @"            || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;*/ " + Environment.NewLine +
              @"   " + Environment.NewLine +
              @"      /* EXCLUDE LIST */ " + Environment.NewLine +
              @"      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + Environment.NewLine +
              @"      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + Environment.NewLine +
              @"      IF (ENABLE_EXCLUDE_LST = 0) THEN " + Environment.NewLine +
              @"      BEGIN " + Environment.NewLine +
              @"           URL_COUNT = 0; " + Environment.NewLine +
              @"      END " + Environment.NewLine +
              @"   " + Environment.NewLine +
              @"     IF (URL_COUNT > 0) THEN " + Environment.NewLine +
              @"      BEGIN " + Environment.NewLine +
              @"         STR_EXCLUDE= ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
              @"      END " + Environment.NewLine +
              @"        " + Environment.NewLine +
              @"      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
              @"      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
              @"      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
              @"      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
              @"      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
              @"      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
              @"      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
              @"   " + Environment.NewLine +
              @"      IF (STRTIME <> '') THEN " + Environment.NewLine +
              @"      BEGIN " + Environment.NewLine +
              @"          STR = 'SELECT GV.GROUP_ID, GV.PARENT_ID, (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR ' " + Environment.NewLine +
              @"            || ' WHERE GROUP_ID=PARENT_ID) AS GROUPPARENT, GV.GROUP_NAME, USER_NAME, COMPUTER_NAME,' " + Environment.NewLine +
              @"            || ' CAST(VISITED_TIME AS DATE), SUM(SENT_BYTES) AS SENT_BYTES, SUM(RECEIVED_BYTES) AS RECEIVE_BYTES,COMPUTER_ALIAS ' " + Environment.NewLine +
              @"            || ' FROM GROUP_USER_VIEW_BR GV LEFT JOIN BW_LOG_TABLE ULT ' " + Environment.NewLine +
              @"            || ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
              @"            || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
              @"            || :STRRANGE  ||' AND ( '|| :STRTIME || ')' || STR_EXCLUDE || IIF(IDLE_TIME_STATUS = 1 AND DISPLAY_IDLETIME_URLS = 0, ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME, '') ||') ' " + Environment.NewLine +
              @"            || :STRCONDITION; " + Environment.NewLine +
              @"              " + Environment.NewLine +
              @"          STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
              @"           /*STR = STR || ' AND(' || STRTIME || ')';*/ " + Environment.NewLine +
              @"      END " + Environment.NewLine +
              @"      ELSE " + Environment.NewLine +
              @"      BEGIN " + Environment.NewLine +
              @"          STR = 'SELECT GV.GROUP_ID, GV.PARENT_ID, (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR ' " + Environment.NewLine +
              @"            || ' WHERE GROUP_ID=PARENT_ID) AS GROUPPARENT, GV.GROUP_NAME, USER_NAME, COMPUTER_NAME,' " + Environment.NewLine +
              @"            || ' CAST(VISITED_TIME AS DATE), SUM(SENT_BYTES) AS SENT_BYTES, SUM(RECEIVED_BYTES) AS RECEIVE_BYTES,COMPUTER_ALIAS ' " + Environment.NewLine +
              @"            || ' FROM GROUP_USER_VIEW_BR GV LEFT JOIN BW_LOG_TABLE ULT ' " + Environment.NewLine +
              @"            || ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
              @"            || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
              @"            || :STRRANGE || STR_EXCLUDE || IIF(IDLE_TIME_STATUS = 1 AND DISPLAY_IDLETIME_URLS = 0, ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME, '') || ') '  " + Environment.NewLine +
              @"            || :STRCONDITION; " + Environment.NewLine +
              @"      END " + Environment.NewLine +
              @"   " + Environment.NewLine +
              @"      /* IF (URL_COUNT > 0) THEN " + Environment.NewLine +
              @"      BEGIN " + Environment.NewLine +
              @"          STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
              @"      END*/ " + Environment.NewLine +
              @"   " + Environment.NewLine +
              @"   " + Environment.NewLine +
              @"    /* URL TIMEOUT */ " + Environment.NewLine +
              @"      IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
              @"      BEGIN " + Environment.NewLine +
              @"       IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
              @"       BEGIN " + Environment.NewLine +
              @"          /*STR = STR || ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME;*/ " + Environment.NewLine +
              @"          STR = STR || ' OR DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME; " + Environment.NewLine +
              @"       END " + Environment.NewLine +
              @"      END " + Environment.NewLine +
              @"   " + Environment.NewLine +
              @"     STR = STR || ' GROUP BY 7, 1, 2, 3, 4, 5,10, 6 ORDER BY  2, 3, 4, 5, 10 , ' || :INTSORT || ' ' || :STRSORT; " + Environment.NewLine +
              @"   " + Environment.NewLine +
              @"     FOR EXECUTE STATEMENT (STR)  " + Environment.NewLine +
              @"        INTO :USERGROUPID,  " + Environment.NewLine +
              @"        :PARENTID,  " + Environment.NewLine +
              @"        :GROUPPARENT,  " + Environment.NewLine +
              @"        :USERGROUPNAME,  " + Environment.NewLine +
              @"        :USERNAME,  " + Environment.NewLine +
              @"        :COMPUTERNAME,  " + Environment.NewLine +
              @"        :CURRENTDATE,  " + Environment.NewLine +
              @"        :SENT_BYTES,  " + Environment.NewLine +
              @"        :RECEIVE_BYTES,  " + Environment.NewLine +
              @"        :COMPUTER_ALIAS  " + Environment.NewLine +
              @"        DO  " + Environment.NewLine +
              @"        BEGIN  " + Environment.NewLine +
              @"        SUSPEND;  " + Environment.NewLine +
              @"        END " + Environment.NewLine +
              @" END";
        }
        #endregion BANDWIDTH_SUM_GET_USER_BR
    }
}
