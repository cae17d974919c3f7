/*
 * Builds, as plain strings, the CREATE PROCEDURE text for two selectable stored procedures that
 * report per-user URL activity from URL_LOG_TABLE for one fixed category pattern. Neither method
 * runs anything; each only returns text for a caller to execute against the database. Both
 * procedures follow the same flow. They read the exclude-list switch, fold the seven weekday
 * filters into one OR expression, walk the users picked by STRCONDITION, and for each user build
 * and run a second dynamic query whose rows are emitted with SUSPEND. The first sums time per
 * domain; the second lists individual visits.
 */
using System;

namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_3_4_0
    {
        #region CREATE_TEL_SOCIAL_DOMAIN_USERMODE_BR

        /// <summary>
        /// Returns the text of TEL_SOCIAL_DOMAIN_USERMODE_BR. That procedure yields one row per
        /// user and domain, with the user's group, name, computer and alias repeated beside
        /// SUM(SESSION_PERIOD) and SUM(ACTIVE_PERIOD). The caller's STRCONDITION, STRRANGE and
        /// STRSUBCONDITION are spliced verbatim into dynamic SQL with no connective added, so each
        /// non-empty fragment must start with its own, such as ' AND ...'. Each weekday argument
        /// must be a boolean expression. INTSORT picks an inner-query column by position: 1 is
        /// DOMAIN_URL, 2 the summed session period, 3 the summed active period.
        /// </summary>
        public string CREATE_TEL_SOCIAL_DOMAIN_USERMODE_BR()
        {
            // URL_COUNT is forced to 0 when SETTINGS_TABLE disables the exclude list, so the
            // exclusion clause is added only when the switch is on and EXCLUDE_TABLE has rows.
            // That clause drops log rows whose URL contains any EXCLUDE_URL, ignoring case. The
            // weekday chain runs Monday to Sunday, wrapping each non-empty argument in parentheses
            // and joining with OR. For example, STRMONDAY 'a' and STRFRIDAY 'b' with the rest
            // empty give '(a) OR (b)'. IDLE_TIME_STATUS 1, DISPLAY_IDLETIME_URLS 0 and IDLE_TIME
            // 300 give ' AND SESSION_PERIOD < 300'. Empty or NULL STRRANGE and timeout are reset
            // to '', since concatenating NULL would make the whole statement NULL.
            string criteria = " CREATE PROCEDURE TEL_SOCIAL_DOMAIN_USERMODE_BR( " + System.Environment.NewLine +
                            "   STRCONDITION VARCHAR(31000), " + System.Environment.NewLine +
                            "   STRSUBCONDITION VARCHAR(23200), " + System.Environment.NewLine +
                            "   STRRANGE VARCHAR(2000), " + System.Environment.NewLine +
                            "   INTSORT INTEGER, " + System.Environment.NewLine +
                            "   STRSORT VARCHAR(5), " + System.Environment.NewLine +
                            "   STRSUNDAY VARCHAR(1300), " + System.Environment.NewLine +
                            "   STRMONDAY VARCHAR(1300), " + System.Environment.NewLine +
                            "   STRTUESDAY VARCHAR(1300), " + System.Environment.NewLine +
                            "   STRWEDNESDAY VARCHAR(1300), " + System.Environment.NewLine +
                            "   STRTHURSDAY VARCHAR(1300), " + System.Environment.NewLine +
                            "   STRFRIDAY VARCHAR(1300), " + System.Environment.NewLine +
                            "   STRSATURDAY VARCHAR(1300), " + System.Environment.NewLine +
                            "   IDLE_TIME_STATUS SMALLINT, " + System.Environment.NewLine +
                            "   DISPLAY_IDLETIME_URLS SMALLINT, " + System.Environment.NewLine +
                            "   IDLE_TIME INTEGER, " + System.Environment.NewLine +
                            "   OMIT_DATA SMALLINT) " + System.Environment.NewLine +
                            " RETURNS( " + System.Environment.NewLine +
                            "   USERGROUPNAME VARCHAR(100), " + System.Environment.NewLine +
                            "   USERNAME VARCHAR(63), " + System.Environment.NewLine +
                            "   COMPUTERNAME VARCHAR(100), " + System.Environment.NewLine +
                            "   COMPUTERALIAS VARCHAR(100), " + System.Environment.NewLine +
                            "   DOMAINURL VARCHAR(300), " + System.Environment.NewLine +
                            "   SESSIONPERIOD INTEGER, " + System.Environment.NewLine +
                            "   ACTIVETIME BIGINT) " + System.Environment.NewLine +
                            " AS " + System.Environment.NewLine +
                            " DECLARE VARIABLE URL_COUNT INTEGER; " + System.Environment.NewLine +
                            " DECLARE VARIABLE USERID INTEGER; " + System.Environment.NewLine +
                            " DECLARE VARIABLE STRSOCIALCAT VARCHAR(32000); " + System.Environment.NewLine +
                            " DECLARE VARIABLE STRTIME VARCHAR(10000); " + System.Environment.NewLine +
                            " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); " + System.Environment.NewLine +
                            " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + System.Environment.NewLine +
                            " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + System.Environment.NewLine +
                            " DECLARE VARIABLE DISPLAY_IDLE_TIME SMALLINT; " + System.Environment.NewLine +
                            " DECLARE VARIABLE STR VARCHAR(15000); " + System.Environment.NewLine +
                            " BEGIN    " + System.Environment.NewLine +
                            "          URL_COUNT = 0;    " + System.Environment.NewLine +
                            "          ENABLE_EXCLUDE_LST = 0;    " + System.Environment.NewLine +
                            "          STRTIME = '';    " + System.Environment.NewLine +
                            "          STRURLTIMEOUT='';    " + System.Environment.NewLine +
                            "          STR_EXCLUDE='';         " + System.Environment.NewLine +
                            "          /* EXCLUDE LIST */    " + System.Environment.NewLine +
                            "          SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;    " + System.Environment.NewLine +
                            "          SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;    " + System.Environment.NewLine +
                            "          IF (ENABLE_EXCLUDE_LST = 0) THEN    " + System.Environment.NewLine +
                            "          BEGIN    " + System.Environment.NewLine +
                            "               URL_COUNT = 0;    " + System.Environment.NewLine +
                            "          END    " + System.Environment.NewLine +
                            "          STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);    " + System.Environment.NewLine +
                            "          STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);    " + System.Environment.NewLine +
                            "          STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);    " + System.Environment.NewLine +
                            "          STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);    " + System.Environment.NewLine +
                            "          STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);    " + System.Environment.NewLine +
                            "          STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);    " + System.Environment.NewLine +
                            "          STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);    " + System.Environment.NewLine +
                            "          IF (URL_COUNT > 0) THEN    " + System.Environment.NewLine +
                            "            BEGIN    " + System.Environment.NewLine +
                            "                STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';    " + System.Environment.NewLine +
                            "            END    " + System.Environment.NewLine +
                            "            IF (IDLE_TIME_STATUS = 1) THEN    " + System.Environment.NewLine +
                            "            BEGIN    " + System.Environment.NewLine +
                            "             IF(DISPLAY_IDLETIME_URLS = 0) THEN    " + System.Environment.NewLine +
                            "             BEGIN    " + System.Environment.NewLine +
                            "               STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;    " + System.Environment.NewLine +
                            "             END    " + System.Environment.NewLine +
                            "            END    " + System.Environment.NewLine +
                            "            IF(STRRANGE IS NULL OR CHARACTER_LENGTH(STRRANGE)<=0) THEN    " + System.Environment.NewLine +
                            "            BEGIN    " + System.Environment.NewLine +
                            "            STRRANGE='';    " + System.Environment.NewLine +
                            "            END    " + System.Environment.NewLine +
                            "            IF(STRURLTIMEOUT IS NULL OR CHARACTER_LENGTH(STRURLTIMEOUT)<=0) THEN    " + System.Environment.NewLine +
                            "            BEGIN    " + System.Environment.NewLine +
                            "            STRURLTIMEOUT='';    " + System.Environment.NewLine +
                            "            END              " + System.Environment.NewLine +
                            "              STR= ' SELECT GROUP_NAME AS USERGROUPNAME, USER_NAME AS USERNAME,COMPUTER_NAME,COMPUTER_ALIAS, COMPUTER_USER_ID FROM GROUP_USER_VIEW_BR GV'    " + System.Environment.NewLine +
                            "              || ' WHERE GV.USER_ID >0  ' || :STRCONDITION    " + System.Environment.NewLine +
                            "              || ' ORDER BY 1';             " + System.Environment.NewLine +
                            "             FOR EXECUTE STATEMENT (STR) INTO :USERGROUPNAME,:USERNAME,:COMPUTERNAME,:COMPUTERALIAS,:USERID    " + System.Environment.NewLine +
                            "             DO    " + System.Environment.NewLine +
                            "             BEGIN    " + System.Environment.NewLine +
                            "          IF(OMIT_DATA=0) THEN    " + System.Environment.NewLine +
                            "          BEGIN    " + System.Environment.NewLine +
                            "          /* DO NOT OMIT USERS WITH NO DATA*/     " + System.Environment.NewLine +
                            "            IF (STRTIME <> '') THEN    " + System.Environment.NewLine +
                            "            BEGIN             " + System.Environment.NewLine +
                            "              STRSOCIALCAT ='SELECT ULT.DOMAIN_URL,  SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD) '      " + System.Environment.NewLine +
                            "                     || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '      " + System.Environment.NewLine +
                            "                     || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||:USERID       " + System.Environment.NewLine +
                            "                     || 'AND ULT.ACTIVE_PERIOD>0 '                     " + System.Environment.NewLine + 
                            "                     || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''    " + System.Environment.NewLine +
                            "                     || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT  || STR_EXCLUDE       " + System.Environment.NewLine +
                            "                     || :STRSUBCONDITION    " + System.Environment.NewLine +
                            "                     || 'GROUP BY ULT.DOMAIN_URL';     " + System.Environment.NewLine +
                            "             END    " + System.Environment.NewLine +
                            "             ELSE IF (STRTIME = '') THEN    " + System.Environment.NewLine +
                            "            BEGIN     " + System.Environment.NewLine +
                            "                     STRSOCIALCAT =  'SELECT ULT.DOMAIN_URL, SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD) '     " + System.Environment.NewLine +
                            "                     || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '     " + System.Environment.NewLine +
                            "                     || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||:USERID       " + System.Environment.NewLine +
                            "                     || 'AND ULT.ACTIVE_PERIOD>0 '                    " + System.Environment.NewLine +
                            "                     || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''    " + System.Environment.NewLine +
                            "                     || :STRRANGE || :STRURLTIMEOUT        " + System.Environment.NewLine +
                            "                     || STR_EXCLUDE || :STRSUBCONDITION    " + System.Environment.NewLine +
                            "                     || 'GROUP BY ULT.DOMAIN_URL';                     " + System.Environment.NewLine +
                            "             END    " + System.Environment.NewLine +
                            "             END    " + System.Environment.NewLine +
                            "           ELSE IF(OMIT_DATA=1) THEN    " + System.Environment.NewLine +
                            "          BEGIN    " + System.Environment.NewLine +
                            "          /*OMIT USERS WITH NO DATA*/    " + System.Environment.NewLine +
                            "               STRSOCIALCAT =  'SELECT ULT.DOMAIN_URL, SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD) '       " + System.Environment.NewLine +
                            "                   || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '       " + System.Environment.NewLine +
                            "                   || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||:USERID       " + System.Environment.NewLine +
                            "                   || 'AND ULT.ACTIVE_PERIOD>0 '                    " + System.Environment.NewLine +
                            "                   || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''    " + System.Environment.NewLine +
                            "                   || :STRRANGE || :STRURLTIMEOUT  || :STRSUBCONDITION;    " + System.Environment.NewLine +
                            "                 IF (STRTIME <> '') THEN    " + System.Environment.NewLine +
                            "                BEGIN    " + System.Environment.NewLine +
                            "                     STRSOCIALCAT = STRSOCIALCAT || ' AND(' || STRTIME || ')';    " + System.Environment.NewLine +
                            "                END    " + System.Environment.NewLine +
                            "                IF (URL_COUNT > 0) THEN    " + System.Environment.NewLine +
                            "                BEGIN    " + System.Environment.NewLine +
                            "                    STRSOCIALCAT = STRSOCIALCAT || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';    " + System.Environment.NewLine +
                            "                END    " + System.Environment.NewLine +
                            "                 /* URL TIMEOUT */    " + System.Environment.NewLine +
                            "                /*IF (IDLE_TIME_STATUS = 1) THEN    " + System.Environment.NewLine +
                            "                BEGIN    " + System.Environment.NewLine +
                            "                 IF(DISPLAY_IDLETIME_URLS = 0) THEN    " + System.Environment.NewLine +
                            "                 BEGIN    " + System.Environment.NewLine +
                            "                   STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;    " + System.Environment.NewLine +
                            "                 END    " + System.Environment.NewLine +
                            "                END*/    " + System.Environment.NewLine +
                            "                STRSOCIALCAT=STRSOCIALCAT || 'GROUP BY ULT.DOMAIN_URL HAVING COUNT(ULT.URL)>0';                     " + System.Environment.NewLine +
                            "          END    " + System.Environment.NewLine +
                            "          STRSOCIALCAT = STRSOCIALCAT ||' ORDER BY ' || :INTSORT || ' ' || :STRSORT;    " + System.Environment.NewLine +
                            "          FOR EXECUTE STATEMENT (STRSOCIALCAT) INTO          " + System.Environment.NewLine +
                            "         :DOMAINURL,    " + System.Environment.NewLine +
                            "         :SESSIONPERIOD,              " + System.Environment.NewLine +
                            "         :ACTIVETIME          " + System.Environment.NewLine +
                            "          DO    " + System.Environment.NewLine +
                            "          BEGIN       " + System.Environment.NewLine +
                            "           SUSPEND;    " + System.Environment.NewLine +
                            "          END    " + System.Environment.NewLine +
                            "      END    " + System.Environment.NewLine +
                            "     END;\t ";


            // The text is only returned here. In the procedure's per-user loop, the fixed filters
            // and spliced fragments follow the LEFT JOIN's ON condition, so view rows with no
            // matching log survive as a group with NULL DOMAINURL. OMIT_DATA 0 keeps that group.
            // OMIT_DATA 1 adds HAVING COUNT(ULT.URL)>0, which drops it because COUNT of a column
            // skips NULLs. Only the values 0 and 1 are branched on. ORDER BY is appended after the
            // branch: INTSORT 3 and STRSORT 'DESC' give ' ORDER BY 3 DESC'. Each fetched row is
            // then emitted with SUSPEND.
            return criteria;
        }


        #endregion

        #region CREATE_TEL_SP_SOCIAL_GET_USERMODE_BR

        /// <summary>
        /// Returns the text of TEL_SP_SOCIAL_GET_USERMODE_BR. It takes the same arguments and does
        /// the same exclusion, weekday and timeout preparation as TEL_SOCIAL_DOMAIN_USERMODE_BR.
        /// However, it emits individual visits rather than sums: URL, DOMAIN_URL, VISITED_TIME,
        /// SESSION_PERIOD and ACTIVE_PERIOD, each beside the current user's group, name, computer
        /// and alias. Because the selected columns differ, INTSORT positions differ too: 1 sorts by
        /// URL, 3 by VISITED_TIME, 5 by ACTIVE_PERIOD. A caller that switches between the two
        /// procedures has to remap its sort column.
        /// </summary>
        public string CREATE_TEL_SP_SOCIAL_GET_USERMODE_BR()
        {            
            // Unlike the domain procedure, the join condition here tests only ULT.COMPUTER_USER_ID
            // against the current USERID and never relates it to GV. As a result, every row of
            // GROUP_USER_VIEW_BR pairs with each of that user's matching log rows. Grouping by all
            // five selected columns folds those repeats back into one row per distinct
            // combination, so two log rows equal in all five columns also come out as one. The
            // NULL group from unmatched view rows and the HAVING filter under OMIT_DATA 1 work as
            // in the domain procedure.
            string criteria = " CREATE PROCEDURE TEL_SP_SOCIAL_GET_USERMODE_BR( " + System.Environment.NewLine +
                            "   STRCONDITION VARCHAR(31000), " + System.Environment.NewLine +
                            "   STRSUBCONDITION VARCHAR(23200), " + System.Environment.NewLine +
                            "   STRRANGE VARCHAR(2000), " + System.Environment.NewLine +
                            "   INTSORT INTEGER, " + System.Environment.NewLine +
                            "   STRSORT VARCHAR(5), " + System.Environment.NewLine +
                            "   STRSUNDAY VARCHAR(1300), " + System.Environment.NewLine +
                            "   STRMONDAY VARCHAR(1300), " + System.Environment.NewLine +
                            "   STRTUESDAY VARCHAR(1300), " + System.Environment.NewLine +
                            "   STRWEDNESDAY VARCHAR(1300), " + System.Environment.NewLine +
                            "   STRTHURSDAY VARCHAR(1300), " + System.Environment.NewLine +
                            "   STRFRIDAY VARCHAR(1300), " + System.Environment.NewLine +
                            "   STRSATURDAY VARCHAR(1300), " + System.Environment.NewLine +
                            "   IDLE_TIME_STATUS SMALLINT, " + System.Environment.NewLine +
                            "   DISPLAY_IDLETIME_URLS SMALLINT, " + System.Environment.NewLine +
                            "   IDLE_TIME INTEGER, " + System.Environment.NewLine +
                            "   OMIT_DATA SMALLINT) " + System.Environment.NewLine +
                            " RETURNS( " + System.Environment.NewLine +
                            "   USERGROUPNAME VARCHAR(100), " + System.Environment.NewLine +
                            "   USERNAME VARCHAR(63), " + System.Environment.NewLine +
                            "   COMPUTERNAME VARCHAR(100), " + System.Environment.NewLine +
                            "   COMPUTERALIAS VARCHAR(100), " + System.Environment.NewLine +
                            "   URL VARCHAR(300), " + System.Environment.NewLine +
                            "   DOMAINURL VARCHAR(300), " + System.Environment.NewLine +
                            "   VISITEDTIME TIMESTAMP, " + System.Environment.NewLine +
                            "   SESSIONPERIOD INTEGER, " + System.Environment.NewLine +
                            "   ACTIVETIME BIGINT) " + System.Environment.NewLine +
                            " AS " + System.Environment.NewLine +
                            " DECLARE VARIABLE URL_COUNT INTEGER; " + System.Environment.NewLine +
                            " DECLARE VARIABLE USERID INTEGER; " + System.Environment.NewLine +                            " DECLARE VARIABLE STRSOCIALCAT VARCHAR(32000); " + System.Environment.NewLine +
                            " DECLARE VARIABLE STRTIME VARCHAR(10000); " + System.Environment.NewLine +
                            " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); " + System.Environment.NewLine +
                            " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + System.Environment.NewLine +
                            " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + System.Environment.NewLine +
                            " DECLARE VARIABLE DISPLAY_IDLE_TIME SMALLINT; " + System.Environment.NewLine +
                            " DECLARE VARIABLE STR VARCHAR(15000); " + System.Environment.NewLine +
                            " BEGIN   " + System.Environment.NewLine +
                            "         URL_COUNT = 0;   " + System.Environment.NewLine +
                            "         ENABLE_EXCLUDE_LST = 0;   " + System.Environment.NewLine +
                            "         STRTIME = '';   " + System.Environment.NewLine +
                            "         STRURLTIMEOUT='';   " + System.Environment.NewLine +
                            "         STR_EXCLUDE='';        " + System.Environment.NewLine +
                            "         /* EXCLUDE LIST */   " + System.Environment.NewLine +
                            "         SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;   " + System.Environment.NewLine +
                            "         SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;   " + System.Environment.NewLine +
                            "         IF (ENABLE_EXCLUDE_LST = 0) THEN   " + System.Environment.NewLine +
                            "         BEGIN   " + System.Environment.NewLine +
                            "              URL_COUNT = 0;   " + System.Environment.NewLine +
                            "         END   " + System.Environment.NewLine +
                            "         STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);   " + System.Environment.NewLine +
                            "         STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);   " + System.Environment.NewLine +
                            "         STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);   " + System.Environment.NewLine +
                            "         STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);   " + System.Environment.NewLine +
                            "         STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);   " + System.Environment.NewLine +
                            "         STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);   " + System.Environment.NewLine +
                            "         STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);   " + System.Environment.NewLine +
                            "         IF (URL_COUNT > 0) THEN   " + System.Environment.NewLine +
                            "           BEGIN   " + System.Environment.NewLine +
                            "               STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';   " + System.Environment.NewLine +
                            "           END   " + System.Environment.NewLine +
                            "           IF (IDLE_TIME_STATUS = 1) THEN   " + System.Environment.NewLine +
                            "           BEGIN   " + System.Environment.NewLine +
                            "            IF(DISPLAY_IDLETIME_URLS = 0) THEN   " + System.Environment.NewLine +
                            "            BEGIN   " + System.Environment.NewLine +
                            "              STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;   " + System.Environment.NewLine +
                            "            END   " + System.Environment.NewLine +
                            "           END   " + System.Environment.NewLine +
                            "           IF(STRRANGE IS NULL OR CHARACTER_LENGTH(STRRANGE)<=0) THEN   " + System.Environment.NewLine +
                            "           BEGIN   " + System.Environment.NewLine +
                            "           STRRANGE='';   " + System.Environment.NewLine +
                            "           END   " + System.Environment.NewLine +
                            "           IF(STRURLTIMEOUT IS NULL OR CHARACTER_LENGTH(STRURLTIMEOUT)<=0) THEN   " + System.Environment.NewLine +
                            "           BEGIN   " + System.Environment.NewLine +
                            "           STRURLTIMEOUT='';   " + System.Environment.NewLine +
                            "           END             " + System.Environment.NewLine +
                            "             STR= ' SELECT GROUP_NAME AS USERGROUPNAME, USER_NAME AS USERNAME,COMPUTER_NAME,COMPUTER_ALIAS, COMPUTER_USER_ID FROM GROUP_USER_VIEW_BR GV'   " + System.Environment.NewLine +
                            "             || ' WHERE GV.USER_ID >0  ' || :STRCONDITION   " + System.Environment.NewLine +
                            "             || ' ORDER BY 1';            " + System.Environment.NewLine +
                            "            FOR EXECUTE STATEMENT (STR) INTO :USERGROUPNAME,:USERNAME,:COMPUTERNAME,:COMPUTERALIAS,:USERID   " + System.Environment.NewLine +
                            "            DO   " + System.Environment.NewLine +
                            "            BEGIN   " + System.Environment.NewLine +
                            "         IF(OMIT_DATA=0) THEN   " + System.Environment.NewLine +
                            "         BEGIN   " + System.Environment.NewLine +
                            "         /* DO NOT OMIT USERS WITH NO DATA*/    " + System.Environment.NewLine +
                            "           IF (STRTIME <> '') THEN   " + System.Environment.NewLine +
                            "           BEGIN            " + System.Environment.NewLine +
                            "             STRSOCIALCAT ='SELECT ULT.URL, ULT.DOMAIN_URL, ULT.VISITED_TIME, ULT.SESSION_PERIOD,ULT.ACTIVE_PERIOD '     " + System.Environment.NewLine +
                            "                    || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '     " + System.Environment.NewLine +
                            "                    || 'ON ULT.COMPUTER_USER_ID='||:USERID                    " + System.Environment.NewLine +
                            "                    || 'AND ULT.ACTIVE_PERIOD>0 '                    " + System.Environment.NewLine +
                            "                    || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''   " + System.Environment.NewLine +
                            "                    || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT  || STR_EXCLUDE      " + System.Environment.NewLine +
                            "                    || :STRSUBCONDITION   " + System.Environment.NewLine +
                            "                    || 'GROUP BY ULT.URL, ULT.DOMAIN_URL, ULT.VISITED_TIME, ULT.SESSION_PERIOD,ULT.ACTIVE_PERIOD';    " + System.Environment.NewLine +
                            "            END   " + System.Environment.NewLine +
                            "            ELSE IF (STRTIME = '') THEN   " + System.Environment.NewLine +
                            "           BEGIN    " + System.Environment.NewLine +
                            "                    STRSOCIALCAT =  'SELECT ULT.URL, ULT.DOMAIN_URL, ULT.VISITED_TIME, ULT.SESSION_PERIOD,ULT.ACTIVE_PERIOD '    " + System.Environment.NewLine +
                            "                    || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '    " + System.Environment.NewLine +
                            "                    || 'ON ULT.COMPUTER_USER_ID='||:USERID   " + System.Environment.NewLine +
                            "                    || 'AND ULT.ACTIVE_PERIOD>0 '                   " + System.Environment.NewLine +
                            "                    || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''   " + System.Environment.NewLine +
                            "                    || :STRRANGE || :STRURLTIMEOUT       " + System.Environment.NewLine +
                            "                    || STR_EXCLUDE || :STRSUBCONDITION   " + System.Environment.NewLine +
                            "                    || 'GROUP BY ULT.URL, ULT.DOMAIN_URL, ULT.VISITED_TIME, ULT.SESSION_PERIOD,ULT.ACTIVE_PERIOD';                    " + System.Environment.NewLine +
                            "            END   " + System.Environment.NewLine +
                            "            END   " + System.Environment.NewLine +
                            "          ELSE IF(OMIT_DATA=1) THEN   " + System.Environment.NewLine +
                            "         BEGIN   " + System.Environment.NewLine +
                            "         /*OMIT USERS WITH NO DATA*/   " + System.Environment.NewLine +
                            "              STRSOCIALCAT =  'SELECT ULT.URL, ULT.DOMAIN_URL, ULT.VISITED_TIME, ULT.SESSION_PERIOD,ULT.ACTIVE_PERIOD '      " + System.Environment.NewLine +
                            "                  || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '      " + System.Environment.NewLine +
                            "                  || 'ON ULT.COMPUTER_USER_ID='||:USERID    " + System.Environment.NewLine +
                            "                  || 'AND ULT.ACTIVE_PERIOD>0 '                   " + System.Environment.NewLine +
                            "                  || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''   " + System.Environment.NewLine +
                            "                  || :STRRANGE || :STRURLTIMEOUT  || :STRSUBCONDITION;   " + System.Environment.NewLine +
                            "                IF (STRTIME <> '') THEN   " + System.Environment.NewLine +
                            "               BEGIN   " + System.Environment.NewLine +
                            "                    STRSOCIALCAT = STRSOCIALCAT || ' AND(' || STRTIME || ')';   " + System.Environment.NewLine +
                            "               END   " + System.Environment.NewLine +
                            "               IF (URL_COUNT > 0) THEN   " + System.Environment.NewLine +
                            "               BEGIN   " + System.Environment.NewLine +
                            "                   STRSOCIALCAT = STRSOCIALCAT || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';   " + System.Environment.NewLine +
                            "               END   " + System.Environment.NewLine +
                            "                /* URL TIMEOUT */   " + System.Environment.NewLine +
                            "               /*IF (IDLE_TIME_STATUS = 1) THEN   " + System.Environment.NewLine +
                            "               BEGIN   " + System.Environment.NewLine +
                            "                IF(DISPLAY_IDLETIME_URLS = 0) THEN   " + System.Environment.NewLine +
                            "                BEGIN   " + System.Environment.NewLine +
                            "                  STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;   " + System.Environment.NewLine +
                            "                END   " + System.Environment.NewLine +
                            "               END*/   " + System.Environment.NewLine +
                            "               STRSOCIALCAT=STRSOCIALCAT || 'GROUP BY ULT.URL, ULT.DOMAIN_URL, ULT.VISITED_TIME, ULT.SESSION_PERIOD,ULT.ACTIVE_PERIOD HAVING COUNT(ULT.URL)>0';                    " + System.Environment.NewLine +
                            "         END   " + System.Environment.NewLine +
                            "         STRSOCIALCAT = STRSOCIALCAT ||' ORDER BY ' || :INTSORT || ' ' || :STRSORT;   " + System.Environment.NewLine +
                            "         FOR EXECUTE STATEMENT (STRSOCIALCAT) INTO         " + System.Environment.NewLine +
                            "        :URL,   " + System.Environment.NewLine +
                            "        :DOMAINURL,   " + System.Environment.NewLine +
                            "        :VISITEDTIME,    " + System.Environment.NewLine +
                            "        :SESSIONPERIOD,             " + System.Environment.NewLine +
                            "        :ACTIVETIME         " + System.Environment.NewLine +
                            "         DO   " + System.Environment.NewLine +
                            "         BEGIN      " + System.Environment.NewLine +
                            "          SUSPEND;   " + System.Environment.NewLine +
                            "         END   " + System.Environment.NewLine +
                            "     END   " + System.Environment.NewLine +
                            "    END; ";




            // Returned unexecuted, like the domain procedure's text. The two are independent
            // CREATE PROCEDURE statements, so they can be run in either order. Running either one
            // again fails while a procedure of that name already exists.
            return criteria;
        }

        #endregion
    }
}
