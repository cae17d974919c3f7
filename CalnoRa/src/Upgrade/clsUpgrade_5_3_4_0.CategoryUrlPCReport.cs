/*
 * Builds the text of a DDL statement that creates or replaces a selectable stored procedure,
 * CATEGORY_URL_PCMODE_BR, and hands it back as one string. Nothing here runs the statement, so the
 * caller must execute it against the database. The procedure pastes caller-supplied SQL fragments
 * into a dynamic SELECT over GROUP_PC_VIEW_BR and URL_LOG_TABLE and runs it with FOR EXECUTE
 * STATEMENT. For each row it then resolves category names through a second dynamic query and
 * labels the block status before SUSPEND returns the row. The Environment.NewLine separators only
 * lay out the script text.
 */
using System;

namespace CalnoRa.Upgrade
{
 internal partial class clsUpgrade_5_3_4_0
    {
        /// <summary>
        /// Takes no input and reads no fields, so every call returns identical text. Most procedure
        /// parameters are pasted into SQL verbatim rather than bound, so each must be a complete
        /// fragment that fits its spot. STRSUBCONDITION directly follows "FROM GROUP_PC_VIEW_BR GV"
        /// inside a subquery. STRRANGE and STRCONDITION follow an existing predicate, so each must
        /// start with an operator such as AND or be empty. The day strings become OR-joined
        /// predicates. CATEGORY_CONDITION is appended straight after the fixed CATEGORY_IDS test.
        /// </summary>
        public string ALTER_CATEGORY_URL_PCMODE_BR()
        {
            // The VARCHAR sizes bound what callers may pass. The composed query is held in STR,
            // which is declared at 32000 characters, so all pasted fragments plus the fixed SELECT
            // text must fit inside it together. Inside the PSQL literals, doubled quotes become
            // single quotes in the generated query. For example, ''Null'' becomes 'Null' and ''''
            // becomes an empty-string literal. The fixed join condition therefore drops log rows
            // whose CATEGORY_IDS is the text Null, empty, or 0.
            string Query = "  CREATE OR ALTER PROCEDURE CATEGORY_URL_PCMODE_BR( " + Environment.NewLine +
                          "   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
                          "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine +
                          "   STRRANGE VARCHAR(1500), " + Environment.NewLine +
                          "   INTSORT INTEGER, " + Environment.NewLine +
                          "   STRSORT VARCHAR(5), " + Environment.NewLine +
                          "   STRSUNDAY VARCHAR(100), " + Environment.NewLine +
                          "   STRMONDAY VARCHAR(100), " + Environment.NewLine +
                          "   STRTUESDAY VARCHAR(100), " + Environment.NewLine +
                          "   STRWEDNESDAY VARCHAR(100), " + Environment.NewLine +
                          "   STRTHURSDAY VARCHAR(100), " + Environment.NewLine +
                          "   STRFRIDAY VARCHAR(100), " + Environment.NewLine +
                          "   STRSATURDAY VARCHAR(100), " + Environment.NewLine +
                          "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
                          "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
                          "   IDLE_TIME INTEGER, " + Environment.NewLine +
                          "   OMIT_DATA SMALLINT, " + Environment.NewLine +
                          "   CATEGORY_CONDITION VARCHAR(9000)) " + Environment.NewLine +
                          " RETURNS( " + Environment.NewLine +
                          "   GROUPPARENT VARCHAR(100), " + Environment.NewLine +
                          "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
                          "   COMPUTERNAME VARCHAR(300), " + Environment.NewLine +
                          "   USERNAME VARCHAR(300), " + Environment.NewLine +
                          "   URL VARCHAR(257), " + Environment.NewLine +
                          "   VISITEDTIME TIMESTAMP, " + Environment.NewLine +
                          "   SESSIONPERIOD INTEGER, " + Environment.NewLine +
                          "   DISPLAY_IDLE_TIME SMALLINT, " + Environment.NewLine +
                          "   COMPUTER_ALIAS VARCHAR(300), " + Environment.NewLine +
                          "   ACTIVEPERIOD INTEGER, " + Environment.NewLine +
                          "   CATEGORY_NAME VARCHAR(1000), " + Environment.NewLine +
                          "   BLOCK_STATUS VARCHAR(40)) " + Environment.NewLine +
                          " AS " + Environment.NewLine +
                          " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
                          " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
                          " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
                          " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); " + Environment.NewLine +
                          " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
                          " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine +
                          " DECLARE VARIABLE CATEGORY_IDS VARCHAR(1000); " + Environment.NewLine +
                          " DECLARE VARIABLE BLOCKED_STATUS SMALLINT; " + Environment.NewLine +
                          " DECLARE VARIABLE CAT_NAME VARCHAR(250); " + Environment.NewLine +
                          " DECLARE VARIABLE CUSTOM_NAMES_STRING VARCHAR(10000); " + Environment.NewLine +
                          " DECLARE VARIABLE CATNAMELENGTH INTEGER; " + Environment.NewLine +
                          " DECLARE VARIABLE STRQUERY VARCHAR(12000); " + Environment.NewLine +
                          " BEGIN   " + Environment.NewLine +
                          "        URL_COUNT = 0;   " + Environment.NewLine +
                          "        ENABLE_EXCLUDE_LST = 0;   " + Environment.NewLine +
                          "        STRTIME = '';   " + Environment.NewLine +
                          "        STRURLTIMEOUT='';   " + Environment.NewLine +
                          "        STR_EXCLUDE='';   " + Environment.NewLine +
                          "        CATEGORY_IDS='';   " + Environment.NewLine +
                          "        /* EXCLUDE LIST */   " + Environment.NewLine +
                          "        SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;   " + Environment.NewLine +
                          "        SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;   " + Environment.NewLine +
                          "        IF (ENABLE_EXCLUDE_LST = 0) THEN   " + Environment.NewLine +
                          "        BEGIN   " + Environment.NewLine +
                          "             URL_COUNT = 0;   " + Environment.NewLine +
                          "        END   " + Environment.NewLine +
                          "        STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);   " + Environment.NewLine +
                          "        STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);   " + Environment.NewLine +
                          "        STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);   " + Environment.NewLine +
                          "        STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);   " + Environment.NewLine +
                          "        STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);   " + Environment.NewLine +
                          "        STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);   " + Environment.NewLine +
                          "        STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);   " + Environment.NewLine +
                          "        IF(STRRANGE IS NULL OR CHARACTER_LENGTH(STRRANGE)<=0) THEN   " + Environment.NewLine +
                          "        BEGIN   " + Environment.NewLine +
                          "          STRRANGE='';   " + Environment.NewLine +
                          "        END       " + Environment.NewLine +
                          "        IF(OMIT_DATA=0) THEN   " + Environment.NewLine +
                          "        BEGIN   " + Environment.NewLine +
                          "        /* DO NOT OMIT USERS WITH NO DATA*/   " + Environment.NewLine +
                          "          IF (URL_COUNT > 0) THEN   " + Environment.NewLine +
                          "          BEGIN   " + Environment.NewLine +
                          "              STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';   " + Environment.NewLine +
                          "          END   " + Environment.NewLine +
                          "          IF (IDLE_TIME_STATUS = 1) THEN   " + Environment.NewLine +
                          "          BEGIN   " + Environment.NewLine +
                          "           IF(DISPLAY_IDLETIME_URLS = 0) THEN   " + Environment.NewLine +
                          "           BEGIN   " + Environment.NewLine +
                          "             STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;   " + Environment.NewLine +
                          "           END   " + Environment.NewLine +
                          "          END   " + Environment.NewLine +
                          "          IF (STRTIME <> '') THEN   " + Environment.NewLine +
                          "          BEGIN   " + Environment.NewLine +
                          "           IF(STRURLTIMEOUT <>'') THEN   " + Environment.NewLine +
                          "           BEGIN   " + Environment.NewLine +
                          "            STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '   " + Environment.NewLine +
                          "              || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS '   " + Environment.NewLine +
                          "              || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '   " + Environment.NewLine +
                          "              || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '   " + Environment.NewLine +
                          "              || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')'||:CATEGORY_CONDITION   " + Environment.NewLine +
                          "              || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '   " + Environment.NewLine +
                          "              || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE ||' ) '   " + Environment.NewLine +
                          "              || :STRCONDITION;    " + Environment.NewLine +
                          "            STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)';       " + Environment.NewLine +
                          "           END   " + Environment.NewLine +
                          "           ELSE   " + Environment.NewLine +
                          "           BEGIN   " + Environment.NewLine +
                          "            STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '   " + Environment.NewLine +
                          "              || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS '   " + Environment.NewLine +
                          "              || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '   " + Environment.NewLine +
                          "              || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '   " + Environment.NewLine +
                          "              || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')'|| :CATEGORY_CONDITION  " + Environment.NewLine +
                          "              || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '   " + Environment.NewLine +
                          "              || :STRRANGE ||' AND( '|| :STRTIME ||  ')'|| STR_EXCLUDE || ') '   " + Environment.NewLine +
                          "              || :STRCONDITION;    " + Environment.NewLine +
                          "            STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)';       " + Environment.NewLine +
                          "           END   " + Environment.NewLine +
                          "          /*STR = STR || ' AND(' || STRTIME || ')';*/   " + Environment.NewLine +
                          "          END   " + Environment.NewLine +
                          "          ELSE   " + Environment.NewLine +
                          "          BEGIN   " + Environment.NewLine +
                          "           IF(STRURLTIMEOUT <>'') THEN   " + Environment.NewLine +
                          "           BEGIN   " + Environment.NewLine +
                          "           STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '   " + Environment.NewLine +
                          "                || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS '   " + Environment.NewLine +
                          "                || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '   " + Environment.NewLine +
                          "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '   " + Environment.NewLine +
                          "                || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')'|| :CATEGORY_CONDITION   " + Environment.NewLine +
                          "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '   " + Environment.NewLine +
                          "                || :STRRANGE || :STRURLTIMEOUT ||') '   " + Environment.NewLine +
                          "                || STR_EXCLUDE || :STRCONDITION;    " + Environment.NewLine +
                          "           END   " + Environment.NewLine +
                          "           ELSE   " + Environment.NewLine +
                          "           BEGIN   " + Environment.NewLine +
                          "           STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '   " + Environment.NewLine +
                          "                || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS '   " + Environment.NewLine +
                          "                || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '   " + Environment.NewLine +
                          "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '   " + Environment.NewLine +
                          "                || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')'|| :CATEGORY_CONDITION  " + Environment.NewLine +
                          "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '   " + Environment.NewLine +
                          "                || :STRRANGE ||') '   " + Environment.NewLine +
                          "                || STR_EXCLUDE || :STRCONDITION;    " + Environment.NewLine +
                          "           END   " + Environment.NewLine +
                          "          END   " + Environment.NewLine +
                          "            /* URL TIMEOUT */   " + Environment.NewLine +
                          "           IF (IDLE_TIME_STATUS = 1) THEN   " + Environment.NewLine +
                          "           BEGIN   " + Environment.NewLine +
                          "           IF(DISPLAY_IDLETIME_URLS = 0) THEN   " + Environment.NewLine +
                          "           BEGIN   " + Environment.NewLine +
                          "             /*STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;*/   " + Environment.NewLine +
                          "              STR = STR || ' AND (SESSION_PERIOD < ' || :IDLE_TIME || ' OR SESSION_PERIOD IS NULL)';   " + Environment.NewLine +
                          "           END   " + Environment.NewLine +
                          "        END   " + Environment.NewLine +
                          "        END   " + Environment.NewLine +
                          "         ELSE IF(OMIT_DATA=1) THEN   " + Environment.NewLine +
                          "        BEGIN   " + Environment.NewLine +
                          "        /*OMIT USERS WITH NO DATA*/   " + Environment.NewLine +
                          "             STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '   " + Environment.NewLine +
                          "              || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS '   " + Environment.NewLine +
                          "              || 'FROM GROUP_PC_VIEW_BR GV , URL_LOG_TABLE ULT '   " + Environment.NewLine +
                          "              || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '   " + Environment.NewLine +
                          "              || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')' ||:CATEGORY_CONDITION  " + Environment.NewLine +
                          "              || :STRCONDITION;   " + Environment.NewLine +
                          "               IF (STRTIME <> '') THEN   " + Environment.NewLine +
                          "              BEGIN   " + Environment.NewLine +
                          "                   STR = STR || ' AND(' || STRTIME || ')';   " + Environment.NewLine +
                          "              END   " + Environment.NewLine +
                          "              IF (URL_COUNT > 0) THEN   " + Environment.NewLine +
                          "              BEGIN   " + Environment.NewLine +
                          "                  STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';   " + Environment.NewLine +
                          "              END   " + Environment.NewLine +
                          "               /* URL TIMEOUT */   " + Environment.NewLine +
                          "              IF (IDLE_TIME_STATUS = 1) THEN   " + Environment.NewLine +
                          "              BEGIN   " + Environment.NewLine +
                          "               IF(DISPLAY_IDLETIME_URLS = 0) THEN   " + Environment.NewLine +
                          "               BEGIN   " + Environment.NewLine +
                          "                 STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;   " + Environment.NewLine +
                          "               END   " + Environment.NewLine +
                          "              END   " + Environment.NewLine +
                          "        END   " + Environment.NewLine +
                          "        STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT;   " + Environment.NewLine +
                          "       FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,   " + Environment.NewLine +
                          "       :COMPUTERGROUPNAME,   " + Environment.NewLine +
                          "       :COMPUTERNAME,   " + Environment.NewLine +
                          "       :USERNAME,   " + Environment.NewLine +
                          "       :URL,   " + Environment.NewLine +
                          "       :VISITEDTIME,   " + Environment.NewLine +
                          "       :SESSIONPERIOD,   " + Environment.NewLine +
                          "       :COMPUTER_ALIAS,   " + Environment.NewLine +
                          "       :ACTIVEPERIOD,   " + Environment.NewLine +
                          "       :CATEGORY_IDS,   " + Environment.NewLine +
                          "       :BLOCKED_STATUS   " + Environment.NewLine +
                          "       DO   " + Environment.NewLine +
                          "       BEGIN   " + Environment.NewLine +
                          "       DISPLAY_IDLE_TIME=0;   " + Environment.NewLine +
                          "       CATEGORY_NAME='';   " + Environment.NewLine +
                          "       BLOCK_STATUS='';   " + Environment.NewLine +
                          "       IF (IDLE_TIME_STATUS = 1) THEN   " + Environment.NewLine +
                          "       BEGIN   " + Environment.NewLine +
                          "             IF (DISPLAY_IDLETIME_URLS = 1) THEN   " + Environment.NewLine +
                          "             BEGIN   " + Environment.NewLine +
                          "              IF( :SESSIONPERIOD>:IDLE_TIME) THEN   " + Environment.NewLine +
                          "                BEGIN   " + Environment.NewLine +
                          "                  DISPLAY_IDLE_TIME=1;   " + Environment.NewLine +
                          "                END   " + Environment.NewLine +
                          "             END   " + Environment.NewLine +
                          "       END   " + Environment.NewLine +
                          "       IF(CATEGORY_IDS <>'' AND CATEGORY_IDS <>'0') THEN   " + Environment.NewLine +
                          "       BEGIN   " + Environment.NewLine +
                          "            CAT_NAME='';   " + Environment.NewLine +
                          "            CUSTOM_NAMES_STRING='';   " + Environment.NewLine +
                          "            BLOCK_STATUS='';   " + Environment.NewLine +
                          "            STRQUERY='SELECT CUSTOM_NAME FROM CATEGORY_TABLE WHERE CATEGORY_ID IN('|| :CATEGORY_IDS ||')';   " + Environment.NewLine +
                          "            FOR EXECUTE STATEMENT (STRQUERY) INTO :CAT_NAME   " + Environment.NewLine +
                          "            DO   " + Environment.NewLine +
                          "            BEGIN   " + Environment.NewLine +
                          "             CUSTOM_NAMES_STRING = CUSTOM_NAMES_STRING || :CAT_NAME || ',';   " + Environment.NewLine +
                          "            END   " + Environment.NewLine +
                          "            IF(CUSTOM_NAMES_STRING <>'') THEN   " + Environment.NewLine +
                          "            BEGIN   " + Environment.NewLine +
                          "             CATNAMELENGTH=CHAR_LENGTH(CUSTOM_NAMES_STRING);   " + Environment.NewLine +
                          "             CATEGORY_NAME=SUBSTRING(CUSTOM_NAMES_STRING FROM 1 FOR CATNAMELENGTH-1);   " + Environment.NewLine +
                          "            END    " + Environment.NewLine +
                          "            ELSE IF(CUSTOM_NAMES_STRING ='') THEN   " + Environment.NewLine +
                          "            BEGIN   " + Environment.NewLine +
                          "             CATEGORY_NAME='Unknown';   " + Environment.NewLine +
                          "            END   " + Environment.NewLine +
                          "            IF(BLOCKED_STATUS=0) THEN   " + Environment.NewLine +
                          "             BEGIN   " + Environment.NewLine +
                          "               BLOCK_STATUS='Allowed';   " + Environment.NewLine +
                          "             END   " + Environment.NewLine +
                          "              ELSE IF (BLOCKED_STATUS=1) THEN   " + Environment.NewLine +
                          "             BEGIN   " + Environment.NewLine +
                          "               BLOCK_STATUS='Blocked';   " + Environment.NewLine +
                          "             END   " + Environment.NewLine +
                          "       END   " + Environment.NewLine +
                          "         SUSPEND;   " + Environment.NewLine +
                          "       END   " + Environment.NewLine +
                          "   END; ";

            // Only returns the script. CREATE OR ALTER creates the procedure if it is absent and
            // replaces its body if it exists, so executing the returned text again leaves the same
            // definition in place.
            return Query;
        }

    }
}
