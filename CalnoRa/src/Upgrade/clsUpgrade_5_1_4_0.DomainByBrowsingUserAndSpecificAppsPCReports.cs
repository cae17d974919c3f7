/*
 * Returns, without running them, the texts of two CREATE OR ALTER PROCEDURE statements. Each text
 * defines a selectable procedure that builds a SELECT string from caller-supplied condition
 * fragments. It OR-joins the non-empty per-weekday time fragments into that string. It adds an
 * exclusion-list filter only when a table has rows and a SETTINGS_TABLE flag is non-zero. It then
 * runs the string with FOR EXECUTE STATEMENT and emits each row with SUSPEND. The two methods
 * share no state, and each one only builds its string, with Environment.NewLine between fragments.
 */
using System;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_1_4_0
    {
        /// <summary>
        /// Procedure to altered for UMode
        /// </summary>
        public string ALTER_SP_DOMAIN_BYBROWSING_GET_UMODE_BR()
        {
            // The procedure first loops over the users that GROUP_USER_VIEW_BR returns, filtered
            // by STRCONDITION1. For each user it builds two queries that share STRCONDITION2,
            // STRDATECONDITION, the weekday filter, the exclusion filter and the idle filter.
            // Those fragments are glued straight after an existing WHERE term, so each must be
            // empty or begin with a connective such as AND. STRDATECONDITION is turned from NULL
            // into '' because concatenating NULL would make the whole statement NULL. For the
            // weekday filter, if only STRMONDAY='a' and STRFRIDAY='b' are non-empty, STRTIME
            // becomes '(a) OR (b)' and is appended as ' AND((a) OR (b))'.
            string QUERY = " CREATE OR ALTER PROCEDURE DOMAIN_BYBROWSING_GET_UMODE_BR( " + Environment.NewLine +
    "   STRCONDITION1 VARCHAR(26000), " + Environment.NewLine +
    "   STRCONDITION2 VARCHAR(30000), " + Environment.NewLine +
    "   STRDATECONDITION VARCHAR(200), " + Environment.NewLine +
    "   TOPCOUNT INTEGER, " + Environment.NewLine +
    "   INTSORT INTEGER, " + Environment.NewLine +
    "   STRSORT VARCHAR(5), " + Environment.NewLine +
    "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
    "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
    "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
    "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
    "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
    "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
    "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
    "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
    "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
    "   IDLE_TIME INTEGER) " + Environment.NewLine +
    " RETURNS( " + Environment.NewLine +
    "   USERGROUPNAME VARCHAR(100), " + Environment.NewLine +
    "   USERNAME VARCHAR(200), " + Environment.NewLine +
    "   DOMAINURL VARCHAR(257), " + Environment.NewLine +
    "   DOMAINURLTOP10 VARCHAR(257), " + Environment.NewLine +
    "   ACTIVEPERIODTOP10 BIGINT, " + Environment.NewLine +
    "   SESSIONPERIOD BIGINT, " + Environment.NewLine +
    "   ACTIVEPERIOD BIGINT) " + Environment.NewLine +
    " AS " + Environment.NewLine +
    " DECLARE VARIABLE USERID INTEGER; " + Environment.NewLine +
    " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
    " DECLARE VARIABLE STRHITS VARCHAR(32000); " + Environment.NewLine +
    " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
    " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
    " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
    " DECLARE VARIABLE STRHITSTOP10 VARCHAR(32000); " + Environment.NewLine +
    " BEGIN   " + Environment.NewLine +
    "                                   URL_COUNT = 0;   " + Environment.NewLine +
    "                                   ENABLE_EXCLUDE_LST = 0;   " + Environment.NewLine +
    "                                   STRTIME = '';   " + Environment.NewLine +
    "                                   STR='';   " + Environment.NewLine +
    "                                   STRHITS='';   " + Environment.NewLine +
    "                                 " + Environment.NewLine +
    "                                   /* EXCLUDE LIST */   " + Environment.NewLine +
    "                                   SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;   " + Environment.NewLine +
    "                                   SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;   " + Environment.NewLine +
    "                                   IF (ENABLE_EXCLUDE_LST = 0) THEN   " + Environment.NewLine +
    "                                   BEGIN   " + Environment.NewLine +
    "                                        URL_COUNT = 0;   " + Environment.NewLine +
    "                                   END   " + Environment.NewLine +
    "                                      " + Environment.NewLine +
    "                                   IF(STRDATECONDITION IS NULL) THEN   " + Environment.NewLine +
    "                                   BEGIN   " + Environment.NewLine +
    "                                   STRDATECONDITION='';   " + Environment.NewLine +
    "                                   END   " + Environment.NewLine +
    "                                 " + Environment.NewLine +
    "                                   STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);   " + Environment.NewLine +
    "                                   STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);   " + Environment.NewLine +
    "                                   STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);   " + Environment.NewLine +
    "                                   STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);   " + Environment.NewLine +
    "                                   STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);   " + Environment.NewLine +
    "                                   STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);   " + Environment.NewLine +
    "                                   STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);   " + Environment.NewLine +
    "                                 " + Environment.NewLine +
    "                                   /* USER CONDITION */   " + Environment.NewLine +
    "                                 /*  STR = 'SELECT GROUP_NAME, USER_NAME, USER_TABLE.USER_ID '   " + Environment.NewLine +
    "                                         || 'FROM GROUP_TABLE GT, USER_TABLE, COMPUTER_TABLE, COMPUTER_USER_TABLE ULT WHERE '   " + Environment.NewLine +
    "                                         || 'GT.GROUP_TYPE=1 AND GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=ULT.COMPUTER_ID '   " + Environment.NewLine +
    "                                         || 'AND ULT.USER_ID=USER_TABLE.USER_ID ' || :STRCONDITION1   " + Environment.NewLine +
    "                                         || ' GROUP BY USER_NAME, GROUP_NAME, USER_ID ORDER BY 1';*/   " + Environment.NewLine +
    "                                 " + Environment.NewLine +
    "                                     /*STR = 'SELECT GROUP_NAME, USER_NAME, USER_TABLE.USER_ID '   " + Environment.NewLine +
    "                                         || 'FROM GROUP_TABLE GT, USER_TABLE, COMPUTER_TABLE, COMPUTER_USER_TABLE ULT, COMPUTER_FEATURES CF WHERE '   " + Environment.NewLine +
    "                                         || 'GT.GROUP_TYPE=1 AND GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=ULT.COMPUTER_ID AND CF.COMPUTER_ID= ULT.COMPUTER_ID  AND CF.EBR=1 '   " + Environment.NewLine +
    "                                         || 'AND ULT.USER_ID=USER_TABLE.USER_ID ' || :STRCONDITION1   " + Environment.NewLine +
    "                                         || ' GROUP BY USER_NAME, GROUP_NAME, USER_ID ORDER BY 1';*/   " + Environment.NewLine +
    "                                 " + Environment.NewLine +
    "                                    STR = 'SELECT GROUP_NAME, USER_NAME, USER_ID '   " + Environment.NewLine +
    "                              \t\t || ' FROM GROUP_USER_VIEW_BR GV WHERE GV.COMPUTER_USER_ID >0  ' || :STRCONDITION1   " + Environment.NewLine +
    "                                       || ' GROUP BY USER_NAME, GROUP_NAME, USER_ID ORDER BY 1';   " + Environment.NewLine +
    "                                 " + Environment.NewLine +
    "                                  FOR EXECUTE STATEMENT (STR) INTO   " + Environment.NewLine +
    "                                  :USERGROUPNAME,   " + Environment.NewLine +
    "                                  :USERNAME,   " + Environment.NewLine +
    "                                  :USERID   " + Environment.NewLine +
    "                                  DO   " + Environment.NewLine +
    "                                  BEGIN   " + Environment.NewLine +
    "                                 " + Environment.NewLine +
    "                               /*   STRHITS = 'SELECT FIRST ' || TOPCOUNT || ' DOMAIN_URL, SUM(SESSION_PERIOD) AS SESSIONPERIOD FROM GROUP_TABLE GT, COMPUTER_TABLE, URL_LOG_TABLE ULT, USER_TABLE,COMPUTER_USER_TABLE CUT '   " + Environment.NewLine +
    "                                   || ' WHERE GT.GROUP_TYPE=1 AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND USER_TABLE.USER_ID=CUT.USER_ID AND COMPUTER_TABLE.COMPUTER_ID = CUT.COMPUTER_ID AND GT.GROUP_ID = USER_TABLE.GROUP_ID ' || :STRCONDITION2   " + Environment.NewLine +
    "                                   || ' AND USER_TABLE.USER_ID = ' || :USERID || :STRDATECONDITION;*/   " + Environment.NewLine +
    "                                       " + Environment.NewLine +
    "                                    STRHITSTOP10= 'SELECT FIRST 10 DOMAIN_URL, SUM(ACTIVE_PERIOD) AS ACTIVEPERIOD '   " + Environment.NewLine +
    "                                     || ' FROM GROUP_USER_VIEW_BR GV, URL_LOG_TABLE ULT '   " + Environment.NewLine +
    "                                     || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION2   " + Environment.NewLine +
    "                                     || ' AND GV.USER_ID = ' || :USERID || :STRDATECONDITION;   " + Environment.NewLine +
    "                                 " + Environment.NewLine +
    "                                     STRHITS = 'SELECT FIRST ' || TOPCOUNT || ' DOMAIN_URL, SUM(SESSION_PERIOD) AS SESSIONPERIOD, SUM(ACTIVE_PERIOD) AS ACTIVEPERIOD '   " + Environment.NewLine +
    "                                     || ' FROM GROUP_USER_VIEW_BR GV, URL_LOG_TABLE ULT '   " + Environment.NewLine +
    "                                     || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION2   " + Environment.NewLine +
    "                                     || ' AND GV.USER_ID = ' || :USERID || :STRDATECONDITION;   " + Environment.NewLine +
    "                                 " + Environment.NewLine +
    "                                   IF (STRTIME <> '') THEN   " + Environment.NewLine +
    "                                   BEGIN   " + Environment.NewLine +
    "                                        STRHITS = STRHITS || ' AND(' || STRTIME || ')';   " + Environment.NewLine +
    "                                        STRHITSTOP10=STRHITSTOP10 || ' AND(' || STRTIME || ')';   " + Environment.NewLine +
    "                                   END   " + Environment.NewLine +
    "                                 " + Environment.NewLine +
    "                                   IF (URL_COUNT > 0) THEN   " + Environment.NewLine +
    "                                   BEGIN   " + Environment.NewLine +
    "                                       STRHITS = STRHITS || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';   " + Environment.NewLine +
    "                                       STRHITSTOP10=STRHITSTOP10 || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';   " + Environment.NewLine +
    "                                   END   " + Environment.NewLine +
    "                                 " + Environment.NewLine +
    "                                /* URL TIMEOUT */   " + Environment.NewLine +
    "                                   IF (IDLE_TIME_STATUS = 1) THEN   " + Environment.NewLine +
    "                                   BEGIN   " + Environment.NewLine +
    "                                    IF(DISPLAY_IDLETIME_URLS = 0) THEN   " + Environment.NewLine +
    "                                    BEGIN   " + Environment.NewLine +
    "                                       STRHITS = STRHITS || ' AND SESSION_PERIOD < ' || :IDLE_TIME;   " + Environment.NewLine +
    "                                       STRHITSTOP10 = STRHITSTOP10 || ' AND SESSION_PERIOD < ' || :IDLE_TIME;            " + Environment.NewLine +
    "                                    END   " + Environment.NewLine +
    "                                   END   " + Environment.NewLine +
    "                                      " + Environment.NewLine +
    "                                   STRHITSTOP10=  STRHITSTOP10 || ' GROUP BY 1 ORDER BY 2 DESC ';               " + Environment.NewLine +
    "                                   FOR EXECUTE STATEMENT (STRHITSTOP10) INTO   " + Environment.NewLine +
    "                                   :DOMAINURLTOP10,       " + Environment.NewLine +
    "                                   :ACTIVEPERIODTOP10    " + Environment.NewLine +
    "                                   DO   " + Environment.NewLine +
    "                                   BEGIN   " + Environment.NewLine +
    "                                       SUSPEND;   " + Environment.NewLine +
    "                                   END   " + Environment.NewLine +
    "                                      " + Environment.NewLine +
    "                                    /*DOMAINURLTOP10='';  */   " + Environment.NewLine +
    "                                    /*ACTIVEPERIODTOP10=null; */   " + Environment.NewLine +
    "                                      " + Environment.NewLine +
    "                                    STRHITS= 'SELECT G.DOMAIN_URL, G.SESSIONPERIOD, G.ACTIVEPERIOD FROM ('||STRHITS||' GROUP BY 1 ORDER BY 3 DESC) G';   " + Environment.NewLine +
    "                                    STRHITS = STRHITS || ' GROUP BY 1,2,3 ORDER BY ' || :INTSORT || ' ' || :STRSORT;   " + Environment.NewLine +
    "                                 " + Environment.NewLine +
    "                                   FOR EXECUTE STATEMENT (STRHITS) INTO   " + Environment.NewLine +
    "                                   :DOMAINURL,   " + Environment.NewLine +
    "                                   :SESSIONPERIOD,   " + Environment.NewLine +
    "                                   :ACTIVEPERIOD   " + Environment.NewLine +
    "                                   DO   " + Environment.NewLine +
    "                                   BEGIN   " + Environment.NewLine +
    "                                       SUSPEND;   " + Environment.NewLine +
    "                                   END   " + Environment.NewLine +
    "                                      " + Environment.NewLine +
    "                                   DOMAINURL='';   " + Environment.NewLine +
    "                                   SESSIONPERIOD=null;   " + Environment.NewLine +
    "                                   ACTIVEPERIOD=null;   " + Environment.NewLine +
    "                                  END   " + Environment.NewLine +
    "                              END; ";
            // The caller gets only the statement text. When run, the procedure emits rows per user
            // in a fixed sequence. First come up to 10 rows holding DOMAINURLTOP10 and
            // ACTIVEPERIODTOP10, ranked by summed ACTIVE_PERIOD. Then come TOPCOUNT detail rows.
            // The inner query picks the TOPCOUNT domains with the largest active period, and the
            // outer query re-sorts them by column INTSORT in direction STRSORT. For example,
            // TOPCOUNT 5, INTSORT 2 and STRSORT 'DESC' give those five domains ordered by session
            // period, highest first. Output variables keep their last values between SUSPENDs.
            // Detail rows therefore repeat the last top-10 pair. DOMAINURL and both periods are
            // cleared after each user, so the next user's top-10 rows carry blank detail columns.
            return QUERY;
        }
        /// <summary>
        /// Procedure to altered forspecific applications UMode
        /// </summary>
        public string ALTER_SP_SPECIFIC_APPS_GET_PC_BR()
        {
            // Here IDLE_TIME_STATUS picks the source table rather than an idle cut-off. A value of
            // 2 reads APP_LOG_TABLE_CURR, 3 reads APP_LOG_TABLE, and any other value reads
            // APP_LOG_TABLE_VIEW. Every choice keeps the alias ALTV, so the later fragments that
            // name ALTV columns still resolve. Rows with BLOCKED_STATUS 1 are dropped in the join
            // clause, and STRCONDITION is appended right after it. When the settings flag is
            // non-zero and EX_APP_TABLE has rows, an app is dropped whenever any EX_APP_NAME
            // contains its APP_NAME, compared case-insensitively. The weekday fragments are
            // OR-joined exactly as in the browsing procedure.
            string QUERY = " CREATE OR ALTER PROCEDURE SPECIFIC_APPS_GET_PC_BR( " + Environment.NewLine +
    "   STRCONDITION VARCHAR(32000), " + Environment.NewLine +
    "   INTSORT INTEGER, " + Environment.NewLine +
    "   STRSORT VARCHAR(5), " + Environment.NewLine +
    "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
    "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
    "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
    "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
    "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
    "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
    "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
    "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
    "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
    "   IDLE_TIME INTEGER, " + Environment.NewLine +
    "   PROFILE_ID INTEGER) " + Environment.NewLine +
    " RETURNS( " + Environment.NewLine +
    "   GROUPPARENT VARCHAR(100), " + Environment.NewLine +
    "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
    "   COMPUTERNAME VARCHAR(200), " + Environment.NewLine +
    "   USERNAME VARCHAR(200), " + Environment.NewLine +
    "   APPNAME VARCHAR(1000), " + Environment.NewLine +
    "   CAPPLDESC VARCHAR(1000), " + Environment.NewLine +
    "   APPDESC VARCHAR(1000), " + Environment.NewLine +
    "   APPDATE DATE, " + Environment.NewLine +
    "   COMPUTER_ALIAS VARCHAR(200), " + Environment.NewLine +
    "   BLOCKEDSTATUS SMALLINT, " + Environment.NewLine +
    "   ACTIVEPERIOD INTEGER) " + Environment.NewLine +
    " AS " + Environment.NewLine +
    " DECLARE VARIABLE APP_COUNT INTEGER; " + Environment.NewLine +
    " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
    " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
    " DECLARE VARIABLE ENABLE_APP_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
    " DECLARE VARIABLE STEMP_APP VARCHAR(255); " + Environment.NewLine +
    " DECLARE VARIABLE STEMP VARCHAR(20000); " + Environment.NewLine +
    " DECLARE VARIABLE STRQUERY VARCHAR(32000); " + Environment.NewLine +
    " DECLARE VARIABLE STRLIKEQUERY VARCHAR(32000); " + Environment.NewLine +
    " DECLARE VARIABLE REPORTPERIOD VARCHAR(200); " + Environment.NewLine +
    " BEGIN   " + Environment.NewLine +
    "        APP_COUNT = 0;   " + Environment.NewLine +
    "        ENABLE_APP_EXCLUDE_LST = 0;   " + Environment.NewLine +
    "        STRTIME = '';   " + Environment.NewLine +
    "        REPORTPERIOD='APP_LOG_TABLE_VIEW ALTV';  " + Environment.NewLine +
    "          " + Environment.NewLine +
    "         /*REPORTING PERIOD CHECK*/  " + Environment.NewLine +
    "          " + Environment.NewLine +
    "        IF(IDLE_TIME_STATUS=2) THEN  /*TODAY*/  " + Environment.NewLine +
    "        BEGIN  " + Environment.NewLine +
    "        REPORTPERIOD='APP_LOG_TABLE_CURR ALTV';  " + Environment.NewLine +
    "        END  " + Environment.NewLine +
    "        ELSE IF(IDLE_TIME_STATUS=3) THEN /*YESTERDAY*/  " + Environment.NewLine +
    "        BEGIN  " + Environment.NewLine +
    "        REPORTPERIOD='APP_LOG_TABLE ALTV';  " + Environment.NewLine +
    "        END   " + Environment.NewLine +
    "          " + Environment.NewLine +
    "      " + Environment.NewLine +
    "              STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) '   " + Environment.NewLine +
    "             ||'AS GROUPPARENT,GV.GROUP_NAME, GV.COMPUTER_NAME, GV.USER_NAME,GV.COMPUTER_ALIAS,'   " + Environment.NewLine +
    "             ||'ALTV.APP_NAME,UPPER(ALTV.APP_DESC) AS CAPPLDESC,ALTV.APP_DESC,ALTV.APP_DATE,ALTV.BLOCKED_STATUS,SUM(ALTV.ACTIVE_PERIOD) '   " + Environment.NewLine +
    "             ||'FROM GROUP_PC_VIEW_BR GV JOIN '|| REPORTPERIOD ||' ON (ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID)'   " + Environment.NewLine +
    "             ||'AND ALTV.BLOCKED_STATUS <> 1'              " + Environment.NewLine +
    "             ||:STRCONDITION;   " + Environment.NewLine +
    "      " + Environment.NewLine +
    "        /* EXCLUDE LIST */   " + Environment.NewLine +
    "        SELECT COUNT(*) FROM EX_APP_TABLE INTO :APP_COUNT;   " + Environment.NewLine +
    "        SELECT ENABLE_APP_EXCLUDE_LIST FROM SETTINGS_TABLE INTO :ENABLE_APP_EXCLUDE_LST;   " + Environment.NewLine +
    "        IF (ENABLE_APP_EXCLUDE_LST = 0) THEN   " + Environment.NewLine +
    "        BEGIN   " + Environment.NewLine +
    "             APP_COUNT = 0;   " + Environment.NewLine +
    "        END   " + Environment.NewLine +
    "      " + Environment.NewLine +
    "        STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);   " + Environment.NewLine +
    "        STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);   " + Environment.NewLine +
    "        STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);   " + Environment.NewLine +
    "        STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);   " + Environment.NewLine +
    "        STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);   " + Environment.NewLine +
    "        STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);   " + Environment.NewLine +
    "        STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);   " + Environment.NewLine +
    "      " + Environment.NewLine +
    "        IF (STRTIME <> '') THEN   " + Environment.NewLine +
    "        BEGIN   " + Environment.NewLine +
    "             STR = STR || ' AND(' || STRTIME || ')';   " + Environment.NewLine +
    "        END   " + Environment.NewLine +
    "      " + Environment.NewLine +
    "        IF (APP_COUNT > 0) THEN   " + Environment.NewLine +
    "        BEGIN   " + Environment.NewLine +
    "            STR = STR || ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(EX_APP_NAME) LIKE ''%'' || UPPER(ALTV.APP_NAME) || ''%'') = 0';   " + Environment.NewLine +
    "        END   " + Environment.NewLine +
    "      " + Environment.NewLine +
    "         /* APP TIMEOUT */   " + Environment.NewLine +
    "       /* IF (IDLE_TIME_STATUS = 1) THEN   " + Environment.NewLine +
    "        BEGIN   " + Environment.NewLine +
    "         IF(DISPLAY_IDLETIME_URLS = 0) THEN   " + Environment.NewLine +
    "         BEGIN   " + Environment.NewLine +
    "           STR = STR || ' AND ALT.TOTAL_TIME < ' || :IDLE_TIME;   " + Environment.NewLine +
    "         END   " + Environment.NewLine +
    "        END*/   " + Environment.NewLine +
    "           " + Environment.NewLine +
    "    STRLIKEQUERY='';   " + Environment.NewLine +
    "      " + Environment.NewLine +
    "    FOR SELECT EXE_NAME FROM PROFILE_APP_TABLE WHERE PROFILE_ID=:PROFILE_ID INTO :STEMP_APP   " + Environment.NewLine +
    "       DO    " + Environment.NewLine +
    "       BEGIN   " + Environment.NewLine +
    "        IF (STRLIKEQUERY = '') THEN   " + Environment.NewLine +
    "        BEGIN   " + Environment.NewLine +
    "         STRLIKEQUERY=STRLIKEQUERY || ' ALTV.APP_NAME LIKE '||'''' ||'%'|| :STEMP_APP|| '%'||'''' ;   " + Environment.NewLine +
    "        END   " + Environment.NewLine +
    "        ELSE IF (STRLIKEQUERY <> '') THEN   " + Environment.NewLine +
    "        BEGIN   " + Environment.NewLine +
    "         STRLIKEQUERY=STRLIKEQUERY || ' OR ALTV.APP_NAME LIKE '||'''' ||'%'|| :STEMP_APP|| '%'||'''' ;   " + Environment.NewLine +
    "        END        " + Environment.NewLine +
    "       END   " + Environment.NewLine +
    "          " + Environment.NewLine +
    "       IF(STRLIKEQUERY <> '') THEN   " + Environment.NewLine +
    "       BEGIN   " + Environment.NewLine +
    "           STRLIKEQUERY=' AND ' ||'(' ||  STRLIKEQUERY  ||')';   " + Environment.NewLine +
    "           STR=STR || STRLIKEQUERY ;   " + Environment.NewLine +
    "       END   " + Environment.NewLine +
    "       ELSE   " + Environment.NewLine +
    "       BEGIN   " + Environment.NewLine +
    "        STR=STR;   " + Environment.NewLine +
    "       END   " + Environment.NewLine +
    "          " + Environment.NewLine +
    "         " + Environment.NewLine +
    "       STR=STR ||'GROUP BY GROUPPARENT,GV.GROUP_NAME, GV.COMPUTER_NAME, GV.USER_NAME,GV.COMPUTER_ALIAS,ALTV.APP_NAME,CAPPLDESC, ALTV.APP_DESC,ALTV.APP_DATE,ALTV.BLOCKED_STATUS,GV.PARENT_ID ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT;   " + Environment.NewLine +
    "         " + Environment.NewLine +
    "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,:COMPUTERGROUPNAME,:COMPUTERNAME, :USERNAME,   " + Environment.NewLine +
    "       :COMPUTER_ALIAS,:APPNAME,:CAPPLDESC,:APPDESC,:APPDATE,:BLOCKEDSTATUS ,:ACTIVEPERIOD  " + Environment.NewLine +
    "   \t   " + Environment.NewLine +
    "   \tDO   " + Environment.NewLine +
    "       BEGIN     " + Environment.NewLine +
    "         SUSPEND;   " + Environment.NewLine +
    "       END      " + Environment.NewLine +
    "   END; ";
            // The returned text's procedure restricts apps to the EXE_NAME entries of
            // PROFILE_APP_TABLE for PROFILE_ID. Each '''' in that code emits one quote character.
            // For example, entries 'a.exe' and 'b.exe' give " AND ( ALTV.APP_NAME LIKE '%a.exe%'
            // OR ALTV.APP_NAME LIKE '%b.exe%')". A profile with no entries adds no filter, so all
            // apps remain. Rows are grouped on every non-summed column and ordered by the first
            // four columns, then by INTSORT in direction STRSORT. The INTO list follows the select
            // order, so COMPUTER_ALIAS is read fifth and APPNAME sixth. Reordering the SELECT
            // therefore requires the same change to INTO.
            return QUERY;
        }
    }
}
