/*
 * Supplies, as a string, the DDL for a Firebird stored procedure that reports URL-log rows with
 * BLOCK_STATUS 1 and a nonempty category id list. The procedure takes SQL fragments built
 * elsewhere (a condition, a subcondition, a range and one time filter per weekday) plus idle-time,
 * sort and omit flags. It splices them into one dynamic SELECT over GROUP_PC_VIEW_BR and
 * URL_LOG_TABLE, runs it with FOR EXECUTE STATEMENT, and for each row looks up category names and
 * sets the output status. Nothing here touches a database; the text only takes effect once
 * something executes it.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
namespace CalnoRa
{
    public partial class clsUpgrade_4_4_0_0
    {
        #region COD

        /// <summary>
        /// Every SQL line ends with Environment.NewLine, so the returned DDL spans several lines.
        /// Nonempty weekday fragments are wrapped in parentheses and joined with OR, Monday first
        /// and Sunday last: STRMONDAY 'a' and STRFRIDAY 'b' give '(a) OR (b)'. The exclude-table
        /// filter is added only when EXCLUDE_TABLE has rows and ENABLE_EXCLUDE_LST in
        /// SETTINGS_TABLE is not 0. OMIT_DATA=0 builds a LEFT JOIN with the filters inside the join
        /// condition. OMIT_DATA=1 builds an inner join and appends the time, exclude and idle
        /// filters with AND. Rows are ordered by columns 1 to 4, then by column INTSORT in
        /// direction STRSORT.
        /// </summary>
        public string CATEGORY_URL_BLOCK_PCMODE_BR()
        {
            // The outputs are reset for each result row because PSQL variables keep their previous
            // values between SUSPENDs. DISPLAY_IDLE_TIME becomes 1 only when IDLE_TIME_STATUS and
            // DISPLAY_IDLETIME_URLS are both 1 and the session period exceeds IDLE_TIME. When
            // BLOCKED_STATUS is 1 and CATEGORY_IDS is neither '' nor '0', a second dynamic query
            // places the id list inside IN(...) and joins the matched names with commas, then
            // drops the trailing comma: 'News' and 'Games' give 'News,Games,', length 11, trimmed
            // to 10 characters. If no name matches, the name is 'Unknown'. BLOCK_STATUS is
            // 'Blocked' in both of these cases and stays empty otherwise.
            return " CREATE PROCEDURE CATEGORY_URL_BLOCK_PCMODE_BR(  " + System.Environment.NewLine +
                   "   STRCONDITION VARCHAR(31000),  " + System.Environment.NewLine +
                   "   STRSUBCONDITION VARCHAR(23200),  " + System.Environment.NewLine +
                   "   STRRANGE VARCHAR(2000),  " + System.Environment.NewLine +
                   "   INTSORT INTEGER,  " + System.Environment.NewLine +
                   "   STRSORT VARCHAR(5),  " + System.Environment.NewLine +
                   "   STRSUNDAY VARCHAR(1300),  " + System.Environment.NewLine +
                   "   STRMONDAY VARCHAR(1300),  " + System.Environment.NewLine +
                   "   STRTUESDAY VARCHAR(1300),  " + System.Environment.NewLine +
                   "   STRWEDNESDAY VARCHAR(1300),  " + System.Environment.NewLine +
                   "   STRTHURSDAY VARCHAR(1300),  " + System.Environment.NewLine +
                   "   STRFRIDAY VARCHAR(1300),  " + System.Environment.NewLine +
                   "   STRSATURDAY VARCHAR(1300),  " + System.Environment.NewLine +
                   "   IDLE_TIME_STATUS SMALLINT,  " + System.Environment.NewLine +
                   "   DISPLAY_IDLETIME_URLS SMALLINT,  " + System.Environment.NewLine +
                   "   IDLE_TIME INTEGER,  " + System.Environment.NewLine +
                   "   OMIT_DATA SMALLINT)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   GROUPPARENT VARCHAR(100),  " + System.Environment.NewLine +
                   "   COMPUTERGROUPNAME VARCHAR(100),  " + System.Environment.NewLine +
                   "   COMPUTERNAME VARCHAR(63),  " + System.Environment.NewLine +
                   "   USERNAME VARCHAR(192),  " + System.Environment.NewLine +
                   "   URL VARCHAR(257),  " + System.Environment.NewLine +
                   "   VISITEDTIME TIMESTAMP,  " + System.Environment.NewLine +
                   "   SESSIONPERIOD INTEGER,  " + System.Environment.NewLine +
                   "   DISPLAY_IDLE_TIME SMALLINT,  " + System.Environment.NewLine +
                   "   COMPUTER_ALIAS VARCHAR(63),  " + System.Environment.NewLine +
                   "   ACTIVEPERIOD INTEGER,  " + System.Environment.NewLine +
                   "   CATEGORY_NAME VARCHAR(1000),  " + System.Environment.NewLine +
                   "   BLOCK_STATUS VARCHAR(40))  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " DECLARE VARIABLE URL_COUNT INTEGER;  " + System.Environment.NewLine +
                   " DECLARE VARIABLE STR VARCHAR(32000);  " + System.Environment.NewLine +
                   " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + System.Environment.NewLine +
                   " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000);  " + System.Environment.NewLine +
                   " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + System.Environment.NewLine +
                   " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000);  " + System.Environment.NewLine +
                   " DECLARE VARIABLE CATEGORY_IDS VARCHAR(1000);  " + System.Environment.NewLine +
                   " DECLARE VARIABLE BLOCKED_STATUS SMALLINT;  " + System.Environment.NewLine +
                   " DECLARE VARIABLE CAT_NAME VARCHAR(250);  " + System.Environment.NewLine +
                   " DECLARE VARIABLE CATEGORY_NAMES_STRING VARCHAR(10000);  " + System.Environment.NewLine +
                   " DECLARE VARIABLE CATNAMELENGTH INTEGER;  " + System.Environment.NewLine +
                   " DECLARE VARIABLE STRQUERY VARCHAR(12000);  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "      URL_COUNT = 0;  " + System.Environment.NewLine +
                   "      ENABLE_EXCLUDE_LST = 0;  " + System.Environment.NewLine +
                   "      STRTIME = '';  " + System.Environment.NewLine +
                   "      STRURLTIMEOUT='';  " + System.Environment.NewLine +
                   "      STR_EXCLUDE='';  " + System.Environment.NewLine +
                   "      CATEGORY_IDS='';  " + System.Environment.NewLine +
                   "      /* EXCLUDE LIST */  " + System.Environment.NewLine +
                   "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + System.Environment.NewLine +
                   "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + System.Environment.NewLine +
                   "      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           URL_COUNT = 0;  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "       " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + System.Environment.NewLine +
                   "        " + System.Environment.NewLine +
                   "      IF(OMIT_DATA=0) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "      /* DO NOT OMIT USERS WITH NO DATA*/  " + System.Environment.NewLine +
                   "        IF (URL_COUNT > 0) THEN  " + System.Environment.NewLine +
                   "        BEGIN  " + System.Environment.NewLine +
                   "            STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + System.Environment.NewLine +
                   "        END  " + System.Environment.NewLine +
                   "        IF (IDLE_TIME_STATUS = 1) THEN  " + System.Environment.NewLine +
                   "        BEGIN  " + System.Environment.NewLine +
                   "         IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + System.Environment.NewLine +
                   "         BEGIN  " + System.Environment.NewLine +
                   "           STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + System.Environment.NewLine +
                   "         END  " + System.Environment.NewLine +
                   "        END  " + System.Environment.NewLine +
                   "          " + System.Environment.NewLine +
                   "        IF (STRTIME <> '') THEN  " + System.Environment.NewLine +
                   "        BEGIN  " + System.Environment.NewLine +
                   "         IF(STRURLTIMEOUT <>'') THEN  " + System.Environment.NewLine +
                   "         BEGIN  " + System.Environment.NewLine +
                   "          STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  " + System.Environment.NewLine +
                   "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS '  " + System.Environment.NewLine +
                   "            || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '  " + System.Environment.NewLine +
                   "            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + System.Environment.NewLine +
                   "            || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') AND BLOCK_STATUS=1'  " + System.Environment.NewLine +
                   "            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " + System.Environment.NewLine +
                   "            || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE ||' ) '  " + System.Environment.NewLine +
                   "            || :STRCONDITION;   " + System.Environment.NewLine +
                   "          STR = STR || ' OR (' || STRTIME || ')';      " + System.Environment.NewLine +
                   "                    " + System.Environment.NewLine +
                   "         END  " + System.Environment.NewLine +
                   "         ELSE  " + System.Environment.NewLine +
                   "         BEGIN  " + System.Environment.NewLine +
                   "          STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  " + System.Environment.NewLine +
                   "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS '  " + System.Environment.NewLine +
                   "            || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '  " + System.Environment.NewLine +
                   "            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + System.Environment.NewLine +
                   "            || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') AND BLOCK_STATUS=1'  " + System.Environment.NewLine +
                   "            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " + System.Environment.NewLine +
                   "            || :STRRANGE ||' AND( '|| :STRTIME ||  ')'|| STR_EXCLUDE || ') '  " + System.Environment.NewLine +
                   "            || :STRCONDITION;   " + System.Environment.NewLine +
                   "          STR = STR || ' OR (' || STRTIME || ')';      " + System.Environment.NewLine +
                   "         END  " + System.Environment.NewLine +
                   "        /*STR = STR || ' AND(' || STRTIME || ')';*/  " + System.Environment.NewLine +
                   "        END  " + System.Environment.NewLine +
                   "        ELSE  " + System.Environment.NewLine +
                   "        BEGIN  " + System.Environment.NewLine +
                   "         IF(STRURLTIMEOUT <>'') THEN  " + System.Environment.NewLine +
                   "         BEGIN  " + System.Environment.NewLine +
                   "         STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  " + System.Environment.NewLine +
                   "              || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS '  " + System.Environment.NewLine +
                   "              || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '  " + System.Environment.NewLine +
                   "              || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + System.Environment.NewLine +
                   "              || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') AND BLOCK_STATUS=1'  " + System.Environment.NewLine +
                   "              || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " + System.Environment.NewLine +
                   "              || :STRRANGE || :STRURLTIMEOUT ||') '  " + System.Environment.NewLine +
                   "              || STR_EXCLUDE || :STRCONDITION;   " + System.Environment.NewLine +
                   "         END  " + System.Environment.NewLine +
                   "         ELSE  " + System.Environment.NewLine +
                   "         BEGIN  " + System.Environment.NewLine +
                   "         STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  " + System.Environment.NewLine +
                   "              || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS '  " + System.Environment.NewLine +
                   "              || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '  " + System.Environment.NewLine +
                   "              || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + System.Environment.NewLine +
                   "              || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') AND BLOCK_STATUS=1'  " + System.Environment.NewLine +
                   "              || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " + System.Environment.NewLine +
                   "              || :STRRANGE ||') '  " + System.Environment.NewLine +
                   "              || STR_EXCLUDE || :STRCONDITION;   " + System.Environment.NewLine +
                   "         END  " + System.Environment.NewLine +
                   "        END  " + System.Environment.NewLine +
                   "        " + System.Environment.NewLine +
                   "          /* URL TIMEOUT */  " + System.Environment.NewLine +
                   "         IF (IDLE_TIME_STATUS = 1) THEN  " + System.Environment.NewLine +
                   "         BEGIN  " + System.Environment.NewLine +
                   "         IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + System.Environment.NewLine +
                   "         BEGIN  " + System.Environment.NewLine +
                   "           /*STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;*/  " + System.Environment.NewLine +
                   "            STR = STR || ' OR SESSION_PERIOD < ' || :IDLE_TIME;  " + System.Environment.NewLine +
                   "         END  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "       " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "       ELSE IF(OMIT_DATA=1) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "      /*OMIT USERS WITH NO DATA*/  " + System.Environment.NewLine +
                   "           STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  " + System.Environment.NewLine +
                   "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS '  " + System.Environment.NewLine +
                   "            || 'FROM GROUP_PC_VIEW_BR GV , URL_LOG_TABLE ULT '  " + System.Environment.NewLine +
                   "            || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + System.Environment.NewLine +
                   "            || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') AND BLOCK_STATUS=1'  " + System.Environment.NewLine +
                   "            || :STRCONDITION;  " + System.Environment.NewLine +
                   "              " + System.Environment.NewLine +
                   "             IF (STRTIME <> '') THEN  " + System.Environment.NewLine +
                   "            BEGIN  " + System.Environment.NewLine +
                   "                 STR = STR || ' AND(' || STRTIME || ')';  " + System.Environment.NewLine +
                   "            END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "            IF (URL_COUNT > 0) THEN  " + System.Environment.NewLine +
                   "            BEGIN  " + System.Environment.NewLine +
                   "                STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + System.Environment.NewLine +
                   "            END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "             /* URL TIMEOUT */  " + System.Environment.NewLine +
                   "            IF (IDLE_TIME_STATUS = 1) THEN  " + System.Environment.NewLine +
                   "            BEGIN  " + System.Environment.NewLine +
                   "             IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + System.Environment.NewLine +
                   "             BEGIN  " + System.Environment.NewLine +
                   "               STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + System.Environment.NewLine +
                   "             END  " + System.Environment.NewLine +
                   "            END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "     " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT;  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + System.Environment.NewLine +
                   "     :COMPUTERGROUPNAME,  " + System.Environment.NewLine +
                   "     :COMPUTERNAME,  " + System.Environment.NewLine +
                   "     :USERNAME,  " + System.Environment.NewLine +
                   "     :URL,  " + System.Environment.NewLine +
                   "     :VISITEDTIME,  " + System.Environment.NewLine +
                   "     :SESSIONPERIOD,  " + System.Environment.NewLine +
                   "     :COMPUTER_ALIAS,  " + System.Environment.NewLine +
                   "     :ACTIVEPERIOD,  " + System.Environment.NewLine +
                   "     :CATEGORY_IDS,  " + System.Environment.NewLine +
                   "     :BLOCKED_STATUS  " + System.Environment.NewLine +
                   "     DO  " + System.Environment.NewLine +
                   "     BEGIN  " + System.Environment.NewLine +
                   "     DISPLAY_IDLE_TIME=0;  " + System.Environment.NewLine +
                   "     CATEGORY_NAME='';  " + System.Environment.NewLine +
                   "     BLOCK_STATUS='';  " + System.Environment.NewLine +
                   "     IF (IDLE_TIME_STATUS = 1) THEN  " + System.Environment.NewLine +
                   "     BEGIN  " + System.Environment.NewLine +
                   "           IF (DISPLAY_IDLETIME_URLS = 1) THEN  " + System.Environment.NewLine +
                   "           BEGIN  " + System.Environment.NewLine +
                   "            IF( :SESSIONPERIOD>:IDLE_TIME) THEN  " + System.Environment.NewLine +
                   "              BEGIN  " + System.Environment.NewLine +
                   "                DISPLAY_IDLE_TIME=1;  " + System.Environment.NewLine +
                   "              END  " + System.Environment.NewLine +
                   "           END  " + System.Environment.NewLine +
                   "     END  " + System.Environment.NewLine +
                   "     IF (BLOCKED_STATUS=1) THEN  " + System.Environment.NewLine +
                   "     BEGIN  " + System.Environment.NewLine +
                   "      IF(CATEGORY_IDS <>'' AND CATEGORY_IDS <>'0') THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "          CAT_NAME='';  " + System.Environment.NewLine +
                   "          CATEGORY_NAMES_STRING='';  " + System.Environment.NewLine +
                   "          BLOCK_STATUS='';  " + System.Environment.NewLine +
                   "          STRQUERY='SELECT CATEGORY_NAME FROM CATEGORY_TABLE WHERE CATEGORY_ID IN('|| :CATEGORY_IDS ||')';  " + System.Environment.NewLine +
                   "          FOR EXECUTE STATEMENT (STRQUERY) INTO :CAT_NAME  " + System.Environment.NewLine +
                   "          DO  " + System.Environment.NewLine +
                   "          BEGIN  " + System.Environment.NewLine +
                   "           CATEGORY_NAMES_STRING = CATEGORY_NAMES_STRING || :CAT_NAME || ',';  " + System.Environment.NewLine +
                   "          END  " + System.Environment.NewLine +
                   "          IF(CATEGORY_NAMES_STRING <>'') THEN  " + System.Environment.NewLine +
                   "          BEGIN  " + System.Environment.NewLine +
                   "           CATNAMELENGTH=CHAR_LENGTH(CATEGORY_NAMES_STRING);  " + System.Environment.NewLine +
                   "           CATEGORY_NAME=SUBSTRING(CATEGORY_NAMES_STRING FROM 1 FOR CATNAMELENGTH-1);  " + System.Environment.NewLine +
                   "           BLOCK_STATUS='Blocked';  " + System.Environment.NewLine +
                   "          END  " + System.Environment.NewLine +
                   "          ELSE IF(CATEGORY_NAMES_STRING ='') THEN  " + System.Environment.NewLine +
                   "          BEGIN  " + System.Environment.NewLine +
                   "           CATEGORY_NAME='Unknown';  " + System.Environment.NewLine +
                   "           BLOCK_STATUS='Blocked';  " + System.Environment.NewLine +
                   "          END  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "     END  " + System.Environment.NewLine +
                   "       SUSPEND;  " + System.Environment.NewLine +
                   "     END  " + System.Environment.NewLine +
                   " END";
        }


        #endregion


        }
}
