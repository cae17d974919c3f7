/*
 * Supplies the text of two Firebird ALTER PROCEDURE statements that redefine selectable procedures
 * totalling SESSION_PERIOD per domain: one grouped by computer, one grouped by user. Each method
 * only builds and returns a string, with its lines joined by Environment.NewLine; nothing here
 * runs it. Inside each procedure, the caller's filter fragments, day-of-week fragments and
 * idle-time settings are assembled into one dynamic SELECT. That SELECT is run with FOR EXECUTE
 * STATEMENT, and each row is handed out with SUSPEND. The two procedures follow the same steps and
 * differ only in the view they read and the columns they return and group by.
 */
using System;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_6
    {
        /// <summary>
        /// Returns the ALTER PROCEDURE text for the computer-grouped summary, whose rows carry
        /// group id, group name, computer name, domain, summed SESSION_PERIOD and COMPUTER_ALIAS,
        /// one row per distinct combination in the GROUP BY. Data comes from GROUP_PC_VIEW_BR
        /// left-joined to URL_LOG_TABLE, so filters placed in the ON clause leave view rows in
        /// place with null log columns. The trailing IS NULL alternatives let those rows through
        /// the later AND tests. ORDER BY 3 sorts first on COMPUTER_NAME, and INTSORT picks a second
        /// sort column by position among the six selected, so it must lie between 1 and 6.
        /// </summary>
        public string DOMAIN_SUMMARY_GET_PC_BR()
        {
            // The procedure keeps the exclusion filter only when SETTINGS_TABLE.ENABLE_EXCLUDE_LST
            // is nonzero and EXCLUDE_TABLE has at least one row. The doubled quotes in ''%'' are
            // SQL escapes, so at run time the filter drops any log row whose upper-cased URL
            // contains an upper-cased exclude entry. Non-empty day fragments are wrapped in
            // parentheses and joined with OR, from Monday through Sunday: STRMONDAY 'A' with
            // STRFRIDAY 'B' gives '(A) OR (B)'. STRURLTIMEOUT is set only when IDLE_TIME_STATUS is
            // 1 and DISPLAY_IDLETIME_URLS is 0; for example, IDLE_TIME 300 gives ' AND
            // SESSION_PERIOD < 300'.
            return " ALTER PROCEDURE DOMAIN_SUMMARY_GET_PC_BR(  "+ Environment.NewLine +
                "   STRCONDITION VARCHAR(31000),  "+ Environment.NewLine +
                "   STRSUBCONDITION VARCHAR(23200),  "+ Environment.NewLine +
                "   STRRANGE VARCHAR(2000),  "+ Environment.NewLine +
                "   INTSORT INTEGER,  "+ Environment.NewLine +
                "   STRSORT VARCHAR(5),  "+ Environment.NewLine +
                "   STRSUNDAY VARCHAR(1300),  "+ Environment.NewLine +
                "   STRMONDAY VARCHAR(1300),  "+ Environment.NewLine +
                "   STRTUESDAY VARCHAR(1300),  "+ Environment.NewLine +
                "   STRWEDNESDAY VARCHAR(1300),  "+ Environment.NewLine +
                "   STRTHURSDAY VARCHAR(1300),  "+ Environment.NewLine +
                "   STRFRIDAY VARCHAR(1300),  "+ Environment.NewLine +
                "   STRSATURDAY VARCHAR(1300),  "+ Environment.NewLine +
                "   IDLE_TIME_STATUS SMALLINT,  "+ Environment.NewLine +
                "   DISPLAY_IDLETIME_URLS SMALLINT,  "+ Environment.NewLine +
                "   IDLE_TIME INTEGER)  "+ Environment.NewLine +
                " RETURNS(  "+ Environment.NewLine +
                "   COMPUTERGROUPID INTEGER,  "+ Environment.NewLine +
                "   COMPUTERGROUPNAME VARCHAR(100),  "+ Environment.NewLine +
                "   COMPUTERNAME VARCHAR(63),  "+ Environment.NewLine +
                "   DOMAINURL VARCHAR(257),  "+ Environment.NewLine +
                "   SESSIONPERIOD BIGINT,  "+ Environment.NewLine +
                "   COMPUTER_ALIAS VARCHAR(63))  "+ Environment.NewLine +
                " AS  "+ Environment.NewLine +
                " DECLARE VARIABLE URL_COUNT INTEGER;  "+ Environment.NewLine +
                " DECLARE VARIABLE STR VARCHAR(32000);  "+ Environment.NewLine +
                " DECLARE VARIABLE STRTIME VARCHAR(10000);  "+ Environment.NewLine +
                " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000);  "+ Environment.NewLine +
                " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  "+ Environment.NewLine +
                " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000);  "+ Environment.NewLine +
                " BEGIN  "+ Environment.NewLine +
                "      URL_COUNT = 0;  "+ Environment.NewLine +
                "      ENABLE_EXCLUDE_LST = 0;  "+ Environment.NewLine +
                "      STRTIME = '';  "+ Environment.NewLine +
                "      STRURLTIMEOUT='';  "+ Environment.NewLine +
                "      STR_EXCLUDE='';  "+ Environment.NewLine +
                "     /* STR = 'SELECT GT.GROUP_ID,GT.GROUP_NAME, COMPUTER_NAME, DOMAIN_URL, SUM(SESSION_PERIOD) AS SESSIONPERIOD '  "+ Environment.NewLine +
                "            || ' FROM GROUP_TABLE GT, COMPUTER_TABLE, URL_LOG_TABLE ULT, USER_TABLE,COMPUTER_USER_TABLE CUT WHERE '  "+ Environment.NewLine +
                "            || ' GT.GROUP_TYPE=0  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND USER_TABLE.USER_ID=CUT.USER_ID '  "+ Environment.NewLine +
                "            || ' AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;*/  "+ Environment.NewLine +
                "   "+ Environment.NewLine +
                "         /*STR = 'SELECT GV.GROUP_ID,GV.GROUP_NAME, COMPUTER_NAME, DOMAIN_URL, SUM(SESSION_PERIOD) AS SESSIONPERIOD,COMPUTER_ALIAS '  "+ Environment.NewLine +
                "            || 'FROM GROUP_PC_VIEW_BR GV , URL_LOG_TABLE ULT '  "+ Environment.NewLine +
                "            || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;*/  "+ Environment.NewLine +
                "   "+ Environment.NewLine +
                "      /* EXCLUDE LIST */  "+ Environment.NewLine +
                "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  "+ Environment.NewLine +
                "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  "+ Environment.NewLine +
                "      IF (ENABLE_EXCLUDE_LST = 0) THEN  "+ Environment.NewLine +
                "      BEGIN  "+ Environment.NewLine +
                "           URL_COUNT = 0;  "+ Environment.NewLine +
                "      END  "+ Environment.NewLine +
                "   "+ Environment.NewLine +
                "     IF (URL_COUNT > 0) THEN  "+ Environment.NewLine +
                "      BEGIN  "+ Environment.NewLine +
                "          STR_EXCLUDE= ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  "+ Environment.NewLine +
                "      END  "+ Environment.NewLine +
                "        "+ Environment.NewLine +
                "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  "+ Environment.NewLine +
                "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  "+ Environment.NewLine +
                "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  "+ Environment.NewLine +
                "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  "+ Environment.NewLine +
                "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  "+ Environment.NewLine +
                "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  "+ Environment.NewLine +
                "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  "+ Environment.NewLine +
                "   "+ Environment.NewLine +
                "   "+ Environment.NewLine +
                " \t  IF (IDLE_TIME_STATUS = 1) THEN  "+ Environment.NewLine +
                "       BEGIN  "+ Environment.NewLine +
                "         IF(DISPLAY_IDLETIME_URLS = 0) THEN  "+ Environment.NewLine +
                "         BEGIN  "+ Environment.NewLine +
                "           STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;  "+ Environment.NewLine +
                "         END  "+ Environment.NewLine +
                "       END  "+ Environment.NewLine +
                "         "+ Environment.NewLine +
                "      IF (STRTIME <> '') THEN  "+ Environment.NewLine +
                "      BEGIN  "+ Environment.NewLine +
                "         IF(STRURLTIMEOUT <>'') THEN  "+ Environment.NewLine +
                "         BEGIN  "+ Environment.NewLine +
                "          STR = 'SELECT GV.GROUP_ID,GV.GROUP_NAME, COMPUTER_NAME, DOMAIN_URL, SUM(SESSION_PERIOD) AS SESSIONPERIOD,COMPUTER_ALIAS '  "+ Environment.NewLine +
                "            || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '  "+ Environment.NewLine +
                "            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  "+ Environment.NewLine +
                "            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  "+ Environment.NewLine +
                "            || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE || ' ) '  "+ Environment.NewLine +
                "            || :STRCONDITION;  "+ Environment.NewLine +
                "              "+ Environment.NewLine +
                "           STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)';  "+ Environment.NewLine +
                "         END  "+ Environment.NewLine +
                "         ELSE  "+ Environment.NewLine +
                "         BEGIN  "+ Environment.NewLine +
                "          STR = 'SELECT GV.GROUP_ID,GV.GROUP_NAME, COMPUTER_NAME, DOMAIN_URL, SUM(SESSION_PERIOD) AS SESSIONPERIOD,COMPUTER_ALIAS '  "+ Environment.NewLine +
                "            || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '  "+ Environment.NewLine +
                "            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  "+ Environment.NewLine +
                "            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  "+ Environment.NewLine +
                "            || :STRRANGE  ||' AND ( '|| :STRTIME || ')' || STR_EXCLUDE || ') '  "+ Environment.NewLine +
                "            || :STRCONDITION;  "+ Environment.NewLine +
                "              "+ Environment.NewLine +
                "           STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)';  "+ Environment.NewLine +
                "         END  "+ Environment.NewLine +
                "          /* STR = STR || ' AND(' || STRTIME || ')';*/  "+ Environment.NewLine +
                "      END  "+ Environment.NewLine +
                "      ELSE  "+ Environment.NewLine +
                "      BEGIN  "+ Environment.NewLine +
                "         IF(STRURLTIMEOUT <>'') THEN  "+ Environment.NewLine +
                "         BEGIN  "+ Environment.NewLine +
                "          STR = 'SELECT GV.GROUP_ID,GV.GROUP_NAME, COMPUTER_NAME, DOMAIN_URL, SUM(SESSION_PERIOD) AS SESSIONPERIOD,COMPUTER_ALIAS '  "+ Environment.NewLine +
                "            || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '  "+ Environment.NewLine +
                "            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  "+ Environment.NewLine +
                "            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  "+ Environment.NewLine +
                "            || :STRRANGE || :STRURLTIMEOUT ||') '  "+ Environment.NewLine +
                "            || :STRCONDITION || STR_EXCLUDE;  "+ Environment.NewLine +
                "         END  "+ Environment.NewLine +
                "         ELSE  "+ Environment.NewLine +
                "         BEGIN  "+ Environment.NewLine +
                "          STR = 'SELECT GV.GROUP_ID,GV.GROUP_NAME, COMPUTER_NAME, DOMAIN_URL, SUM(SESSION_PERIOD) AS SESSIONPERIOD,COMPUTER_ALIAS '  "+ Environment.NewLine +
                "            || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '  "+ Environment.NewLine +
                "            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  "+ Environment.NewLine +
                "            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  "+ Environment.NewLine +
                "            || :STRRANGE ||') '  "+ Environment.NewLine +
                "            || :STRCONDITION || STR_EXCLUDE;  "+ Environment.NewLine +
                "         END  "+ Environment.NewLine +
                "      END  "+ Environment.NewLine +
                "   "+ Environment.NewLine +
                "     /* IF (URL_COUNT > 0) THEN  "+ Environment.NewLine +
                "      BEGIN  "+ Environment.NewLine +
                "          STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  "+ Environment.NewLine +
                "      END*/  "+ Environment.NewLine +
                "   "+ Environment.NewLine +
                "       /* URL TIMEOUT */  "+ Environment.NewLine +
                "      IF (IDLE_TIME_STATUS = 1) THEN  "+ Environment.NewLine +
                "      BEGIN  "+ Environment.NewLine +
                "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  "+ Environment.NewLine +
                "       BEGIN  "+ Environment.NewLine +
                "         /*STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;*/  "+ Environment.NewLine +
                "         STR = STR || ' AND (SESSION_PERIOD < ' || :IDLE_TIME || ' OR SESSION_PERIOD IS NULL)';  "+ Environment.NewLine +
                "       END  "+ Environment.NewLine +
                "      END  "+ Environment.NewLine +
                "   "+ Environment.NewLine +
                "     STR = STR || ' GROUP BY DOMAIN_URL, COMPUTER_NAME, GROUP_NAME, GROUP_ID,COMPUTER_ALIAS ORDER BY 3, ' || :INTSORT || ' ' || :STRSORT;  "+ Environment.NewLine +
                "   "+ Environment.NewLine +
                "     FOR EXECUTE STATEMENT (STR) INTO  "+ Environment.NewLine +
                "     :COMPUTERGROUPID,  "+ Environment.NewLine +
                "     :COMPUTERGROUPNAME,  "+ Environment.NewLine +
                "     :COMPUTERNAME,  "+ Environment.NewLine +
                "     :DOMAINURL,  "+ Environment.NewLine +
                "     :SESSIONPERIOD,  "+ Environment.NewLine +
                "     :COMPUTER_ALIAS  "+ Environment.NewLine +
                "     DO  "+ Environment.NewLine +
                "     BEGIN  "+ Environment.NewLine +
                "       SUSPEND;  "+ Environment.NewLine +
                "     END  "+ Environment.NewLine +
                " END";
        }

        /// <summary>
        /// Builds the user-grouped counterpart of DOMAIN_SUMMARY_GET_PC_BR: same parameters and
        /// same steps, but reading GROUP_USER_VIEW_BR and returning group id, group name,
        /// USER_NAME, domain and summed session period, with no alias column. Because the GROUP BY
        /// lists DOMAIN_URL, USER_NAME, GROUP_NAME and GROUP_ID, one row comes back per user, group
        /// and domain. The SELECT list holds five columns, so INTSORT, which is spliced into ORDER
        /// BY as a column position, must lie between 1 and 5.
        /// </summary>
        public string DOMAIN_SUMMARY_GET_USER_BR()
        {
            // Which of four SELECTs is built depends on whether STRTIME and STRURLTIMEOUT are
            // non-empty. When day fragments exist, STRRANGE, the day test, the idle limit and the
            // exclusion all sit inside the LEFT JOIN ON clause, and after STRCONDITION the day
            // test is repeated with 'OR VISITED_TIME IS NULL'. Without day fragments, STR_EXCLUDE
            // goes after STRCONDITION instead. STRSUBCONDITION is spliced into the IN subquery
            // right after its FROM. An idle limit is then appended again, this time allowing a
            // null SESSION_PERIOD, and ORDER BY 3 sorts first on USER_NAME. If the assembled STR
            // grows past its 32000 characters, the assignment fails.
            return " ALTER PROCEDURE DOMAIN_SUMMARY_GET_USER_BR(  " + Environment.NewLine +
                "   STRCONDITION VARCHAR(31000),  " + Environment.NewLine +
                "   STRSUBCONDITION VARCHAR(23200),  " + Environment.NewLine +
                "   STRRANGE VARCHAR(2000),  " + Environment.NewLine +
                "   INTSORT INTEGER,  " + Environment.NewLine +
                "   STRSORT VARCHAR(5),  " + Environment.NewLine +
                "   STRSUNDAY VARCHAR(1300),  " + Environment.NewLine +
                "   STRMONDAY VARCHAR(1300),  " + Environment.NewLine +
                "   STRTUESDAY VARCHAR(1300),  " + Environment.NewLine +
                "   STRWEDNESDAY VARCHAR(1300),  " + Environment.NewLine +
                "   STRTHURSDAY VARCHAR(1300),  " + Environment.NewLine +
                "   STRFRIDAY VARCHAR(1300),  " + Environment.NewLine +
                "   STRSATURDAY VARCHAR(1300),  " + Environment.NewLine +
                "   IDLE_TIME_STATUS SMALLINT,  " + Environment.NewLine +
                "   DISPLAY_IDLETIME_URLS SMALLINT,  " + Environment.NewLine +
                "   IDLE_TIME INTEGER)  " + Environment.NewLine +
                " RETURNS(  " + Environment.NewLine +
                "   USERGROUPID INTEGER,  " + Environment.NewLine +
                "   USERGROUPNAME VARCHAR(100),  " + Environment.NewLine +
                "   USERNAME VARCHAR(192),  " + Environment.NewLine +
                "   DOMAINURL VARCHAR(257),  " + Environment.NewLine +
                "   SESSIONPERIOD BIGINT)  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " DECLARE VARIABLE URL_COUNT INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
                " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
                " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000);  " + Environment.NewLine +
                " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000);  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "      URL_COUNT = 0;  " + Environment.NewLine +
                "      ENABLE_EXCLUDE_LST = 0;  " + Environment.NewLine +
                "      STRTIME = '';  " + Environment.NewLine +
                "      STRURLTIMEOUT='';  " + Environment.NewLine +
                "      STR_EXCLUDE='';  " + Environment.NewLine +
                "     /* STR = 'SELECT GT.GROUP_ID, GT.GROUP_NAME, USER_NAME, DOMAIN_URL, SUM(SESSION_PERIOD) AS SESSIONPERIOD'  " + Environment.NewLine +
                "            || ' FROM GROUP_TABLE GT, USER_TABLE, URL_LOG_TABLE ULT, COMPUTER_TABLE ,COMPUTER_USER_TABLE CUT WHERE'  " + Environment.NewLine +
                "            || ' GT.GROUP_TYPE=1  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID'  " + Environment.NewLine +
                "            || ' AND CUT.USER_ID=USER_TABLE.USER_ID ' || :STRCONDITION;  " + Environment.NewLine +
                " */  " + Environment.NewLine +
                "        /*STR = 'SELECT GROUP_ID, GROUP_NAME, USER_NAME, DOMAIN_URL, SUM(SESSION_PERIOD) AS SESSIONPERIOD '  " + Environment.NewLine +
                "           || 'FROM GROUP_USER_VIEW_BR GV, URL_LOG_TABLE ULT  '  " + Environment.NewLine +
                "           || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;*/  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "      /* EXCLUDE LIST */  " + Environment.NewLine +
                "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + Environment.NewLine +
                "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + Environment.NewLine +
                "      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "           URL_COUNT = 0;  " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "   " + Environment.NewLine +
                "     IF (URL_COUNT > 0) THEN  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "         STR_EXCLUDE = ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                "        " + Environment.NewLine +
                "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
                "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
                "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
                "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
                "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
                "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
                "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
                " \t  " + Environment.NewLine +
                " \t IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "         IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine +
                "         BEGIN  " + Environment.NewLine +
                "           STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine +
                "         END  " + Environment.NewLine +
                "      END\t  " + Environment.NewLine +
                "         "+ Environment.NewLine +
                "      IF (STRTIME <> '') THEN  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "         IF(STRURLTIMEOUT <>'') THEN  " + Environment.NewLine +
                "         BEGIN  " + Environment.NewLine +
                "         STR = 'SELECT GROUP_ID, GROUP_NAME, USER_NAME, DOMAIN_URL, SUM(SESSION_PERIOD) AS SESSIONPERIOD '  " + Environment.NewLine +
                "           || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT  '  " + Environment.NewLine +
                "           || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine +
                "           || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " + Environment.NewLine +
                "           || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE ||' ) '  " + Environment.NewLine +
                "           || :STRCONDITION;  " + Environment.NewLine +
                "          "+ Environment.NewLine +
                "         STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)';  "+ Environment.NewLine +
                "         END  " + Environment.NewLine +
                "         ELSE  " + Environment.NewLine +
                "         BEGIN  " + Environment.NewLine +
                "         STR = 'SELECT GROUP_ID, GROUP_NAME, USER_NAME, DOMAIN_URL, SUM(SESSION_PERIOD) AS SESSIONPERIOD '  " + Environment.NewLine +
                "           || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT  '  " + Environment.NewLine +
                "           || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine +
                "           || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " + Environment.NewLine +
                "           || :STRRANGE ||' AND ( '|| :STRTIME ||')' || STR_EXCLUDE || ') '  " + Environment.NewLine +
                "           || :STRCONDITION;  " + Environment.NewLine +
                "          "+ Environment.NewLine +
                "         STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)';  " + Environment.NewLine +
                "         END  " + Environment.NewLine +
                "         /*STR = STR || ' AND(' || STRTIME || ')';*/  " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                "      ELSE  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "         IF(STRURLTIMEOUT <>'') THEN  " + Environment.NewLine +
                "         BEGIN  " + Environment.NewLine +
                "         STR = 'SELECT GROUP_ID, GROUP_NAME, USER_NAME, DOMAIN_URL, SUM(SESSION_PERIOD) AS SESSIONPERIOD '  " + Environment.NewLine +
                "           || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT  '  " + Environment.NewLine +
                "           || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine +
                "           || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " + Environment.NewLine +
                "           || :STRRANGE || :STRURLTIMEOUT ||') '  " + Environment.NewLine +
                "           || :STRCONDITION || STR_EXCLUDE;  " + Environment.NewLine +
                "         END  " + Environment.NewLine +
                "         ELSE  " + Environment.NewLine +
                "         BEGIN  " + Environment.NewLine +
                "         STR = 'SELECT GROUP_ID, GROUP_NAME, USER_NAME, DOMAIN_URL, SUM(SESSION_PERIOD) AS SESSIONPERIOD '  " + Environment.NewLine +
                "           || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT  '  " + Environment.NewLine +
                "           || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine +
                "           || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " + Environment.NewLine +
                "           || :STRRANGE ||') '  " + Environment.NewLine +
                "           || :STRCONDITION || STR_EXCLUDE;  " + Environment.NewLine +
                "         END  " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "    /*  IF (URL_COUNT > 0) THEN  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "          STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine +
                "      END*/  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "        /* URL TIMEOUT */  " + Environment.NewLine +
                "      IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine +
                "       BEGIN  " + Environment.NewLine +
                "         /*STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;*/  " + Environment.NewLine +
                "          STR = STR || ' AND (SESSION_PERIOD < ' || :IDLE_TIME || ' OR SESSION_PERIOD IS NULL)';  " + Environment.NewLine +
                "       END  " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "      STR = STR || ' GROUP BY DOMAIN_URL, USER_NAME, GROUP_NAME, GROUP_ID ORDER BY 3, ' || :INTSORT || ' ' || :STRSORT;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "      FOR EXECUTE STATEMENT (STR) INTO  " + Environment.NewLine +
                "      :USERGROUPID,  " + Environment.NewLine +
                "      :USERGROUPNAME,  " + Environment.NewLine +
                "      :USERNAME,  " + Environment.NewLine +
                "      :DOMAINURL,  " + Environment.NewLine +
                "      :SESSIONPERIOD  " + Environment.NewLine +
                "      DO  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "       SUSPEND;  " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                " END";
        }
    }
}
