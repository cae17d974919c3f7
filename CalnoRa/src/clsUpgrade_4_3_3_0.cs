/*
 * Produces SQL text for a database schema upgrade. It adds an ACTIVE_PERIOD column to
 * URL_LOG_TABLE, adds scheduling and restart columns to SETTINGS_TABLE, attaches column comments,
 * and replaces the SITES_VISITED_GET_PCMODE_BR procedure so its report rows also carry
 * ACTIVE_PERIOD. Every method only returns a string; running the statements is left to the caller.
 * Each ADD must run before the COMMENT ON for the same column. URL_LOG_TABLE_ADD_ACTIVE_PERIOD
 * must run before the procedure is called, because the query the procedure builds at run time
 * selects ACTIVE_PERIOD.
 */
namespace CalnoRa
{
    public partial class clsUpgrade_4_3_3_0
    {
        #region SERVER URL_LOG 

        /// <summary>
        /// Returns DDL that adds the nullable ACTIVE_PERIOD integer column. It has no default, so
        /// rows already in the table read NULL there.
        /// </summary>
        public string URL_LOG_TABLE_ADD_ACTIVE_PERIOD()
        {
            // Standard ALTER TABLE ADD fails if the column already exists, so this statement can
            // run only once against a given database.
            return "ALTER TABLE URL_LOG_TABLE ADD ACTIVE_PERIOD INTEGER;";
        }

        /// <summary>
        /// Returns the statement that documents ACTIVE_PERIOD as a number of seconds; it names the
        /// column, so it fails unless the ADD has already run.
        /// </summary>
        public string URL_LOG_TABLE_DESC_ACTIVE_PERIOD()
        {
            // The leading space is part of the returned text; the statement runs the same way with
            // or without it.
            return " COMMENT ON COLUMN URL_LOG_TABLE.ACTIVE_PERIOD IS 'Active Browsing time in seconds';";
        }
        #endregion

        #region SERVER SETTINGS TABLE 

        /// <summary>
        /// Returns DDL for the UPLOAD_FREQUENCY integer column. Nothing in this class documents its
        /// unit, and it has no default.
        /// </summary>
        public string SETTINGS_TABLE_ADD_UPLOAD_FREQUENCY()
        {
            return "ALTER TABLE SETTINGS_TABLE ADD UPLOAD_FREQUENCY INTEGER;";
        }

        /// <summary>
        /// Returns DDL for the ENABLE_RESTART_CLIENT flag column, typed SMALLINT and defaulting to
        /// 0.
        /// </summary>
        public string SETTINGS_TABLE_ADD_ENABLE_RESTART_CLIENT()
        {
            // With DEFAULT 0, a settings row inserted later without this column gets 0, which the
            // column comment reads as restart disabled.
            return "ALTER TABLE SETTINGS_TABLE ADD ENABLE_RESTART_CLIENT SMALLINT DEFAULT 0;";
        }

        /// <summary>
        /// Returns the comment text that gives the flag's meaning: 1 enables a client restart and 0
        /// disables it.
        /// </summary>
        public string SETTINGS_TABLE_DESC_ENABLE_RESTART_CLIENT()
        {
            // The C# escapes \r\n put real CR/LF characters inside the quoted SQL literal, so the
            // stored column comment spans two lines.
            return " COMMENT ON COLUMN SETTINGS_TABLE.ENABLE_RESTART_CLIENT IS 'Enable Client Restart - 1\r\nDisable Client Restart - 0\r\n';";
        }

        /// <summary>
        /// Returns DDL for the DAILY_WEEKLY integer column, defaulting to 0.
        /// </summary>
        public string SETTINGS_TABLE_ADD_DAILY_WEEKLY()
        {
            return "ALTER TABLE SETTINGS_TABLE ADD DAILY_WEEKLY INTEGER DEFAULT 0;";
        }

        /// <summary>
        /// Returns the comment that records how DAILY_WEEKLY is read.
        /// </summary>
        public string SETTINGS_TABLE_DESC_DAILY_WEEKLY()
        {
            // By the stored text, 0 means daily and any value of 1 or more means weekly. For
            // example, 0 is read as daily and 3 as weekly.
            return " COMMENT ON COLUMN SETTINGS_TABLE.DAILY_WEEKLY IS '0 = Daily \r\n1 >= Weekly';";
        }

        /// <summary>
        /// Returns DDL for the START_TIME column. It uses the TIME type, a time of day with no
        /// date, and has no default.
        /// </summary>
        public string SETTINGS_TABLE_ADD_START_TIME()
        {
            return "ALTER TABLE SETTINGS_TABLE ADD START_TIME TIME;";
        }
        #endregion

        /// <summary>
        /// Returns an ALTER PROCEDURE statement, so the procedure must already exist. The procedure
        /// assembles a SELECT in STR, runs it through FOR EXECUTE STATEMENT, and sends out each
        /// fetched row with SUSPEND. Each row holds group parent, group, computer, user, URL, visit
        /// time, session period, alias and ACTIVEPERIOD, plus a computed DISPLAY_IDLE_TIME flag.
        /// The caller's STRCONDITION, STRSUBCONDITION, STRRANGE, day strings, INTSORT and STRSORT
        /// are pasted into the query text as they are. They must therefore be valid SQL fragments.
        /// INTSORT is a select-list position used after the fixed ORDER BY 1, 2, 3, 4.
        /// </summary>
        public string SITES_VISITED_GET_PCMODE_BR()
        {
            // The text is built from one C# concatenation joined with Environment.NewLine. The
            // non-empty day conditions are joined with OR, each in parentheses, in
            // Monday-to-Sunday order. For example, STRMONDAY 'a' and STRWEDNESDAY 'b' give '(a) OR
            // (b)'. The exclude subquery is added only when ENABLE_EXCLUDE_LST is non-zero and
            // EXCLUDE_TABLE has rows. It drops URLs that contain any EXCLUDE_URL, ignoring case.
            // When IDLE_TIME_STATUS is 1 and DISPLAY_IDLETIME_URLS is 0, an IDLE_TIME of 300 adds
            // 'SESSION_PERIOD < 300' and an outer 'OR SESSION_PERIOD IS NULL'. When
            // DISPLAY_IDLETIME_URLS is 1, rows are kept instead, and SessionPeriod above 300 sets
            // DISPLAY_IDLE_TIME to 1. The LEFT JOIN plus the IS NULL alternatives keep computer
            // users who have no matching log rows.
            return " ALTER PROCEDURE SITES_VISITED_GET_PCMODE_BR(  "+System.Environment.NewLine
                          +"   STRCONDITION VARCHAR(31000),  "+System.Environment.NewLine
                          +"   STRSUBCONDITION VARCHAR(23200),  "+System.Environment.NewLine
                          +"   STRRANGE VARCHAR(2000),  "+System.Environment.NewLine
                          +"   INTSORT INTEGER,  "+System.Environment.NewLine
                          +"   STRSORT VARCHAR(5),  "+System.Environment.NewLine
                          +"   STRSUNDAY VARCHAR(1300),  "+System.Environment.NewLine
                          +"   STRMONDAY VARCHAR(1300),  "+System.Environment.NewLine
                          +"   STRTUESDAY VARCHAR(1300),  "+System.Environment.NewLine
                          +"   STRWEDNESDAY VARCHAR(1300),  "+System.Environment.NewLine
                          +"   STRTHURSDAY VARCHAR(1300),  "+System.Environment.NewLine
                          +"   STRFRIDAY VARCHAR(1300),  "+System.Environment.NewLine
                          +"   STRSATURDAY VARCHAR(1300),  "+System.Environment.NewLine
                          +"   IDLE_TIME_STATUS SMALLINT,  "+System.Environment.NewLine
                          +"   DISPLAY_IDLETIME_URLS SMALLINT,  "+System.Environment.NewLine
                          +"   IDLE_TIME INTEGER)  "+System.Environment.NewLine
                          +" RETURNS(  "+System.Environment.NewLine
                          +"   GROUPPARENT VARCHAR(100),  "+System.Environment.NewLine
                          +"   COMPUTERGROUPNAME VARCHAR(100),  "+System.Environment.NewLine
                          +"   COMPUTERNAME VARCHAR(63),  "+System.Environment.NewLine
                          +"   USERNAME VARCHAR(192),  "+System.Environment.NewLine
                          +"   URL VARCHAR(257),  "+System.Environment.NewLine
                          +"   VISITEDTIME TIMESTAMP,  "+System.Environment.NewLine
                          +"   SESSIONPERIOD INTEGER,  "+System.Environment.NewLine
                          +"   DISPLAY_IDLE_TIME SMALLINT,  "+System.Environment.NewLine
                          +"   COMPUTER_ALIAS VARCHAR(63),  "+System.Environment.NewLine
                          +"   ACTIVEPERIOD INTEGER)  "+System.Environment.NewLine
                          +" AS  "+System.Environment.NewLine
                          +" DECLARE VARIABLE URL_COUNT INTEGER;  "+System.Environment.NewLine
                          +" DECLARE VARIABLE STR VARCHAR(32000);  "+System.Environment.NewLine
                          +" DECLARE VARIABLE STRTIME VARCHAR(10000);  "+System.Environment.NewLine
                          +" DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000);  "+System.Environment.NewLine
                          +" DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  "+System.Environment.NewLine
                          +" DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000);  "+System.Environment.NewLine
                          +" BEGIN  "+System.Environment.NewLine
                          +"      URL_COUNT = 0;  "+System.Environment.NewLine
                          +"      ENABLE_EXCLUDE_LST = 0;  "+System.Environment.NewLine
                          +"      STRTIME = '';  "+System.Environment.NewLine
                          +"      STRURLTIMEOUT='';  "+System.Environment.NewLine
                          +"      STR_EXCLUDE='';  "+System.Environment.NewLine
                          +"      /*STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=PARENT_ID) AS '  "+System.Environment.NewLine
                          +"            || 'GROUPPARENT, GT.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD '  "+System.Environment.NewLine
                          +"            || 'FROM GROUP_TABLE GT, COMPUTER_TABLE, URL_LOG_TABLE ULT, USER_TABLE,COMPUTER_USER_TABLE CUT '  "+System.Environment.NewLine
                          +"            || 'WHERE GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND GT.GROUP_TYPE=0 AND '  "+System.Environment.NewLine
                          +"            || 'ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  CUT.USER_ID=USER_TABLE.USER_ID '  "+System.Environment.NewLine
                          +"            || 'AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;*/  "+System.Environment.NewLine
                          +"   "+System.Environment.NewLine
                          +"         /*   STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  "+System.Environment.NewLine
                          +"            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS '  "+System.Environment.NewLine
                          +"            || 'FROM GROUP_PC_VIEW_BR GV , URL_LOG_TABLE ULT '  "+System.Environment.NewLine
                          +"            || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;*/  "+System.Environment.NewLine
                          +"   "+System.Environment.NewLine
                          +"      /* EXCLUDE LIST */  "+System.Environment.NewLine
                          +"      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  "+System.Environment.NewLine
                          +"      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  "+System.Environment.NewLine
                          +"      IF (ENABLE_EXCLUDE_LST = 0) THEN  "+System.Environment.NewLine
                          +"      BEGIN  "+System.Environment.NewLine
                          +"           URL_COUNT = 0;  "+System.Environment.NewLine
                          +"      END  "+System.Environment.NewLine
                          +"   "+System.Environment.NewLine
                          +"     IF (URL_COUNT > 0) THEN  "+System.Environment.NewLine
                          +"      BEGIN  "+System.Environment.NewLine
                          +"          STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  "+System.Environment.NewLine
                          +"      END  "+System.Environment.NewLine
                          +"        "+System.Environment.NewLine
                          +"      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  "+System.Environment.NewLine
                          +"      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  "+System.Environment.NewLine
                          +"      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  "+System.Environment.NewLine
                          +"      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  "+System.Environment.NewLine
                          +"      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  "+System.Environment.NewLine
                          +"      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  "+System.Environment.NewLine
                          +"      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  "+System.Environment.NewLine
                          +"   "+System.Environment.NewLine
                          +"       IF (IDLE_TIME_STATUS = 1) THEN  "+System.Environment.NewLine
                          +"        BEGIN  "+System.Environment.NewLine
                          +"         IF(DISPLAY_IDLETIME_URLS = 0) THEN  "+System.Environment.NewLine
                          +"         BEGIN  "+System.Environment.NewLine
                          +"           STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;  "+System.Environment.NewLine
                          +"         END  "+System.Environment.NewLine
                          +"        END  "+System.Environment.NewLine
                          +"          "+System.Environment.NewLine
                          +"      IF (STRTIME <> '') THEN  "+System.Environment.NewLine
                          +"      BEGIN  "+System.Environment.NewLine
                          +"         IF(STRURLTIMEOUT <>'') THEN  "+System.Environment.NewLine
                          +"         BEGIN  "+System.Environment.NewLine
                          +"          STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  "+System.Environment.NewLine
                          +"            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '  "+System.Environment.NewLine
                          +"            || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '  "+System.Environment.NewLine
                          +"            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  "+System.Environment.NewLine
                          +"            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  "+System.Environment.NewLine
                          +"            || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE ||' ) '  "+System.Environment.NewLine
                          +"            || :STRCONDITION;   "+System.Environment.NewLine
                          +"          STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)';      "+System.Environment.NewLine
                          +"         END  "+System.Environment.NewLine
                          +"         ELSE  "+System.Environment.NewLine
                          +"         BEGIN  "+System.Environment.NewLine
                          +"          STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  "+System.Environment.NewLine
                          +"            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '  "+System.Environment.NewLine
                          +"            || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '  "+System.Environment.NewLine
                          +"            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  "+System.Environment.NewLine
                          +"            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  "+System.Environment.NewLine
                          +"            || :STRRANGE ||' AND( '|| :STRTIME ||  ')'|| STR_EXCLUDE || ') '  "+System.Environment.NewLine
                          +"            || :STRCONDITION;   "+System.Environment.NewLine
                          +"          STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)';      "+System.Environment.NewLine
                          +"         END  "+System.Environment.NewLine
                          +"        /*STR = STR || ' AND(' || STRTIME || ')';*/  "+System.Environment.NewLine
                          +"      END  "+System.Environment.NewLine
                          +"      ELSE  "+System.Environment.NewLine
                          +"      BEGIN  "+System.Environment.NewLine
                          +"       IF(STRURLTIMEOUT <>'') THEN  "+System.Environment.NewLine
                          +"       BEGIN  "+System.Environment.NewLine
                          +"       STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  "+System.Environment.NewLine
                          +"            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '  "+System.Environment.NewLine
                          +"            || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '  "+System.Environment.NewLine
                          +"            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  "+System.Environment.NewLine
                          +"            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  "+System.Environment.NewLine
                          +"            || :STRRANGE || :STRURLTIMEOUT ||') '  "+System.Environment.NewLine
                          +"            || STR_EXCLUDE || :STRCONDITION;   "+System.Environment.NewLine
                          +"       END  "+System.Environment.NewLine
                          +"       ELSE  "+System.Environment.NewLine
                          +"       BEGIN  "+System.Environment.NewLine
                          +"       STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  "+System.Environment.NewLine
                          +"            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '  "+System.Environment.NewLine
                          +"            || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '  "+System.Environment.NewLine
                          +"            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  "+System.Environment.NewLine
                          +"            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  "+System.Environment.NewLine
                          +"            || :STRRANGE ||') '  "+System.Environment.NewLine
                          +"            || STR_EXCLUDE || :STRCONDITION;   "+System.Environment.NewLine
                          +"       END  "+System.Environment.NewLine
                          +"      END  "+System.Environment.NewLine
                          +"   "+System.Environment.NewLine
                          +"     /* IF (URL_COUNT > 0) THEN  "+System.Environment.NewLine
                          +"      BEGIN  "+System.Environment.NewLine
                          +"          STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  "+System.Environment.NewLine
                          +"      END*/  "+System.Environment.NewLine
                          +"   "+System.Environment.NewLine
                          +"       /* URL TIMEOUT */  "+System.Environment.NewLine
                          +"      IF (IDLE_TIME_STATUS = 1) THEN  "+System.Environment.NewLine
                          +"      BEGIN  "+System.Environment.NewLine
                          +"       IF(DISPLAY_IDLETIME_URLS = 0) THEN  "+System.Environment.NewLine
                          +"       BEGIN  "+System.Environment.NewLine
                          +"         /*STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;*/  "+System.Environment.NewLine
                          +"          STR = STR || ' AND (SESSION_PERIOD < ' || :IDLE_TIME || ' OR SESSION_PERIOD IS NULL)';  "+System.Environment.NewLine
                          +"       END  "+System.Environment.NewLine
                          +"      END  "+System.Environment.NewLine
                          +"   "+System.Environment.NewLine
                          +"      /*DISPLAY URL TIME*/  "+System.Environment.NewLine
                          +"      /*IF(DISPLAY_IDLETIME_URLS=1) THEN  "+System.Environment.NewLine
                          +"      BEGIN  "+System.Environment.NewLine
                          +"      STR = STR || ' AND SESSION_PERIOD > ' || :IDLE_TIME;  "+System.Environment.NewLine
                          +"      END*/  "+System.Environment.NewLine
                          +"   "+System.Environment.NewLine
                          +"      STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT;  "+System.Environment.NewLine
                          +"   "+System.Environment.NewLine
                          +"     FOR EXECUTE STATEMENT (STR) INTO :GroupParent,  "+System.Environment.NewLine
                          +"     :ComputerGroupName,  "+System.Environment.NewLine
                          +"     :ComputerName,  "+System.Environment.NewLine
                          +"     :UserName,  "+System.Environment.NewLine
                          +"     :Url,  "+System.Environment.NewLine
                          +"     :VisitedTime,  "+System.Environment.NewLine
                          +"     :SessionPeriod,  "+System.Environment.NewLine
                          +"     :COMPUTER_ALIAS,  "+System.Environment.NewLine
                          +"     :ACTIVEPERIOD  "+System.Environment.NewLine
                          +"     DO  "+System.Environment.NewLine
                          +"     BEGIN  "+System.Environment.NewLine
                          +"    DISPLAY_IDLE_TIME=0;  "+System.Environment.NewLine
                          +"     IF (IDLE_TIME_STATUS = 1) THEN  "+System.Environment.NewLine
                          +"        BEGIN  "+System.Environment.NewLine
                          +"           IF (DISPLAY_IDLETIME_URLS = 1) THEN  "+System.Environment.NewLine
                          +"           BEGIN  "+System.Environment.NewLine
                          +"            IF( :SessionPeriod>:IDLE_TIME) THEN  "+System.Environment.NewLine
                          +"              BEGIN  "+System.Environment.NewLine
                          +"                DISPLAY_IDLE_TIME=1;  "+System.Environment.NewLine
                          +"              END  "+System.Environment.NewLine
                          +"           END  "+System.Environment.NewLine
                          +"        END  "+System.Environment.NewLine
                          +"       SUSPEND;  "+System.Environment.NewLine
                          +"     END  "+System.Environment.NewLine
                          +" END";
        }
    }
}
