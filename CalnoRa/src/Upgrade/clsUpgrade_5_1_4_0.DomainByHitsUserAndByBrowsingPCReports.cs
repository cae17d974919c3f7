/*
 * Builds the source text of two report stored procedures, each returned as one CREATE OR ALTER
 * PROCEDURE string in Firebird's procedural SQL. Each procedure runs an outer dynamic query over a
 * view to pick the users or computers that match a caller-supplied WHERE fragment. For each one,
 * it builds and runs a hit query whose text grows with day-of-week, exclude-list and idle-time
 * filters. Output parameters set by the outer loop stay set while the inner loop emits rows, so
 * each returned row carries its group and entity name. The two methods share no state and can be
 * called in any order.
 */
using System;
using System.Windows.Forms;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_1_4_0
    {
        /// <summary>
        /// Returns the text of a selectable procedure that yields, for each user matched by
        /// STRCONDITION1, that user's top TOPCOUNT domains by log-row count. STRCONDITION1,
        /// STRCONDITION2 and STRDATECONDITION are pasted verbatim after existing WHERE clauses, so
        /// each must be empty or start with ' AND '. The per-day strings are joined with OR in
        /// Monday-to-Sunday order, each wrapped in parentheses. With STRMONDAY 'X', STRFRIDAY 'Y'
        /// and the rest empty, STRTIME becomes '(X) OR (Y)', and the hit query gains ' AND((X) OR
        /// (Y))'. A NULL day string fails the &lt;&gt; '' test and is skipped like an empty one.
        /// </summary>
        public string ALTER_SP_DOMAIN_BYHITS_GET_USERMODE_BR()
        {
            // Inside the dynamic text, doubled quotes such as ''%'' become single quotes when the
            // procedure runs, so each URL is matched in upper case against '%' || EXCLUDE_URL ||
            // '%'. That exclude check is added only when EXCLUDE_TABLE has rows and the
            // SETTINGS_TABLE flag is nonzero. SESSION_PERIOD < IDLE_TIME is added only when
            // IDLE_TIME_STATUS is 1 and DISPLAY_IDLETIME_URLS is 0. GROUP BY is added last, by
            // wrapping, because every filter is appended as an AND clause. The inner ORDER BY 2
            // DESC makes FIRST keep the busiest domains. With counts a 10, b 7, c 5, d 2 and
            // TOPCOUNT 3, it keeps a, b and c, and STRSORT 'ASC' returns c, b, a.
            string strQuery = " CREATE OR ALTER PROCEDURE DOMAIN_BYHITS_GET_USERMODE_BR( " + Environment.NewLine +
           "   STRCONDITION1 VARCHAR(26000), " + Environment.NewLine +
           "   STRCONDITION2 VARCHAR(30000), " + Environment.NewLine +
           "   STRDATECONDITION VARCHAR(200), " + Environment.NewLine +
           "   TOPCOUNT INTEGER, " + Environment.NewLine +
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
           "   URLCOUNT INTEGER) " + Environment.NewLine +
           " AS " + Environment.NewLine +
           " DECLARE VARIABLE USERID INTEGER; " + Environment.NewLine +
           " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
           " DECLARE VARIABLE STRHITS VARCHAR(32000); " + Environment.NewLine +
           " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
           " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
           " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
           " BEGIN " + Environment.NewLine +
           "      URL_COUNT = 0; " + Environment.NewLine +
           "      ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
           "      STRTIME = ''; " + Environment.NewLine +
           "  " + Environment.NewLine +
           "      /* EXCLUDE LIST */ " + Environment.NewLine +
           "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + Environment.NewLine +
           "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + Environment.NewLine +
           "      IF (ENABLE_EXCLUDE_LST = 0) THEN " + Environment.NewLine +
           "      BEGIN " + Environment.NewLine +
           "           URL_COUNT = 0; " + Environment.NewLine +
           "      END " + Environment.NewLine +
           "  " + Environment.NewLine +
           "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
           "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
           "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
           "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
           "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
           "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
           "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
           "  " + Environment.NewLine +
           "      /* USER CONDITION */ " + Environment.NewLine +
           "     /* STR = 'SELECT GROUP_NAME, USER_NAME, USER_TABLE.USER_ID ' " + Environment.NewLine +
           "            || 'FROM GROUP_TABLE GT, USER_TABLE, COMPUTER_TABLE, COMPUTER_USER_TABLE ULT WHERE ' " + Environment.NewLine +
           "            || 'GT.GROUP_TYPE=1 AND GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=ULT.COMPUTER_ID ' " + Environment.NewLine +
           "            || 'AND ULT.USER_ID=USER_TABLE.USER_ID ' || :STRCONDITION1 " + Environment.NewLine +
           "            || ' GROUP BY USER_NAME, GROUP_NAME, USER_ID ORDER BY 1';*/ " + Environment.NewLine +
           "  " + Environment.NewLine +
           "      /*STR = 'SELECT GROUP_NAME, USER_NAME, USER_TABLE.USER_ID ' " + Environment.NewLine +
           "            || 'FROM GROUP_TABLE GT, USER_TABLE, COMPUTER_TABLE, COMPUTER_USER_TABLE ULT ,COMPUTER_FEATURES CF WHERE ' " + Environment.NewLine +
           "            || 'GT.GROUP_TYPE=1 AND GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=ULT.COMPUTER_ID AND CF.COMPUTER_ID= ULT.COMPUTER_ID  AND CF.EBR=1 ' " + Environment.NewLine +
           "            || 'AND ULT.USER_ID=USER_TABLE.USER_ID ' || :STRCONDITION1 " + Environment.NewLine +
           "            || ' GROUP BY USER_NAME, GROUP_NAME, USER_ID ORDER BY 1';*/ " + Environment.NewLine +
           "  " + Environment.NewLine +
           "        STR =   'SELECT GROUP_NAME, USER_NAME, USER_ID ' " + Environment.NewLine +
           " \t\t || ' FROM GROUP_USER_VIEW_BR GV WHERE GV.COMPUTER_USER_ID >0  ' || :STRCONDITION1 " + Environment.NewLine +
           "          || ' GROUP BY USER_NAME, GROUP_NAME, USER_ID ORDER BY 1'; " + Environment.NewLine +
           "  " + Environment.NewLine +
           "     FOR EXECUTE STATEMENT (STR) INTO " + Environment.NewLine +
           "     :USERGROUPNAME, " + Environment.NewLine +
           "     :USERNAME, " + Environment.NewLine +
           "     :USERID " + Environment.NewLine +
           "     DO " + Environment.NewLine +
           "     BEGIN " + Environment.NewLine +
           "  " + Environment.NewLine +
           "    /* STRHITS = 'SELECT FIRST ' || TOPCOUNT || ' DOMAIN_URL, COUNT(*) AS URLCOUNT FROM GROUP_TABLE GT, COMPUTER_TABLE, URL_LOG_TABLE ULT, USER_TABLE,COMPUTER_USER_TABLE CUT ' " + Environment.NewLine +
           "      || ' WHERE GT.GROUP_TYPE=1 AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND USER_TABLE.USER_ID=CUT.USER_ID AND COMPUTER_TABLE.COMPUTER_ID = CUT.COMPUTER_ID AND GT.GROUP_ID = USER_TABLE.GROUP_ID ' || :STRCONDITION2 " + Environment.NewLine +
           "      || ' AND USER_TABLE.USER_ID = ' || :USERID || :STRDATECONDITION;*/ " + Environment.NewLine +
           "  " + Environment.NewLine +
           "   STRHITS = 'SELECT FIRST ' || TOPCOUNT || ' DOMAIN_URL, COUNT(*) AS URLCOUNT ' " + Environment.NewLine +
           "      || ' FROM GROUP_USER_VIEW_BR GV, URL_LOG_TABLE ULT ' " + Environment.NewLine +
           "      || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION2 " + Environment.NewLine +
           "      || ' AND GV.USER_ID = ' || :USERID || :STRDATECONDITION; " + Environment.NewLine +
           "  " + Environment.NewLine +
           "      IF (STRTIME <> '') THEN " + Environment.NewLine +
           "      BEGIN " + Environment.NewLine +
           "           STRHITS = STRHITS || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
           "      END " + Environment.NewLine +
           "  " + Environment.NewLine +
           "      IF (URL_COUNT > 0) THEN " + Environment.NewLine +
           "      BEGIN " + Environment.NewLine +
           "          STRHITS = STRHITS || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
           "      END " + Environment.NewLine +
           "  " + Environment.NewLine +
           "      /* URL TIMEOUT */ " + Environment.NewLine +
           "      IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
           "      BEGIN " + Environment.NewLine +
           "       IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
           "       BEGIN " + Environment.NewLine +
           "         STRHITS = STRHITS || ' AND SESSION_PERIOD < ' || :IDLE_TIME; " + Environment.NewLine +
           "       END " + Environment.NewLine +
           "      END " + Environment.NewLine +
           "       " + Environment.NewLine +
           "      STRHITS= 'SELECT G.DOMAIN_URL, G.URLCOUNT FROM ('||STRHITS||' GROUP BY 1 ORDER BY 2 DESC) G'; " + Environment.NewLine +
           "  " + Environment.NewLine +
           "      STRHITS = STRHITS || ' GROUP BY 1,2 ORDER BY 2 ' || :STRSORT; " + Environment.NewLine +
           "  " + Environment.NewLine +
           "      FOR EXECUTE STATEMENT (STRHITS) INTO " + Environment.NewLine +
           "      :DOMAINURL, " + Environment.NewLine +
           "      :URLCOUNT " + Environment.NewLine +
           "      DO " + Environment.NewLine +
           "      BEGIN " + Environment.NewLine +
           "          SUSPEND; " + Environment.NewLine +
           "      END " + Environment.NewLine +
           "  " + Environment.NewLine +
           "     END " + Environment.NewLine +
           " END; ";

            // The string is returned without being run. Its body holds many semicolons, so it
            // compiles only when submitted as one statement, and running it replaces any existing
            // procedure of that name. The assembled hit query must fit the 32000-character STRHITS
            // variable once all fragments are appended. A user whose hit query finds no rows
            // yields no output rows, because SUSPEND is reached only inside the inner loop.
            return strQuery;
        }

        /// <summary>
        /// Returns the text of a selectable procedure that emits two runs of rows for each computer
        /// matched by STRCONDITION1 in GROUP_PC_VIEW_BR. The first run holds up to 10 domains
        /// ranked by summed ACTIVE_PERIOD, in DOMAINURLTOP10 and ACTIVEPERIODTOP10. The second
        /// holds up to TOPCOUNT domains with summed SESSION_PERIOD and ACTIVE_PERIOD, in DOMAINURL,
        /// SESSIONPERIOD and ACTIVEPERIOD. Both hit queries receive the same condition, day,
        /// exclude-list and idle-time filters in the same order, so they cover the same log rows
        /// and differ only in row limit and columns. The condition fragments must be empty or start
        /// with ' AND '.
        /// </summary>
        public string ALTER_SP_DOMAIN_BYBROWSING_GET_PCMODE_BR()
        {
            // STRDATECONDITION is set to '' when NULL, because concatenating NULL yields NULL and
            // would turn both hit queries into NULL text. The detail query's inner ORDER BY 3 DESC
            // picks its TOPCOUNT rows by active period. The outer query then sorts by column
            // number INTSORT (1 domain, 2 session total, 3 active total) in direction STRSORT.
            // With TOPCOUNT 2, active totals a 50, b 30, c 20 and session totals a 5, b 90,
            // INTSORT 2 with 'DESC' returns b, then a. After the detail loop, DOMAINURL is set to
            // '' and both periods to NULL, so the next computer's top-10 rows do not carry this
            // computer's last detail values.
            string strQuery = " CREATE OR ALTER PROCEDURE DOMAIN_BYBROWSING_GET_PCMODE_BR( " + Environment.NewLine +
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
           "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
           "   COMPUTERNAME VARCHAR(200), " + Environment.NewLine +
           "   DOMAINURLTOP10 VARCHAR(100), " + Environment.NewLine +
           "   ACTIVEPERIODTOP10 BIGINT, " + Environment.NewLine +
           "   DOMAINURL VARCHAR(257), " + Environment.NewLine +
           "   SESSIONPERIOD BIGINT, " + Environment.NewLine +
           "   COMPUTER_ALIAS VARCHAR(200), " + Environment.NewLine +
           "   ACTIVEPERIOD BIGINT) " + Environment.NewLine +
           " AS " + Environment.NewLine +
           " DECLARE VARIABLE COMPUTERID INTEGER; " + Environment.NewLine +
           " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
           " DECLARE VARIABLE STRHITS VARCHAR(32000); " + Environment.NewLine +
           " DECLARE VARIABLE STRHITSTOP10 VARCHAR(32000); " + Environment.NewLine +
           " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
           " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
           " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
           " BEGIN   " + Environment.NewLine +
           "                                   STR='';   " + Environment.NewLine +
           "                                   STRHITS='';   " + Environment.NewLine +
           "                                   URL_COUNT = 0;   " + Environment.NewLine +
           "                                   ENABLE_EXCLUDE_LST = 0;   " + Environment.NewLine +
           "                                   STRTIME = '';   " + Environment.NewLine +
           "                                 " + Environment.NewLine +
           "                                   /* EXCLUDE LIST */   " + Environment.NewLine +
           "                                   SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;   " + Environment.NewLine +
           "                                   SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;   " + Environment.NewLine +
           "                                   IF (ENABLE_EXCLUDE_LST = 0) THEN   " + Environment.NewLine +
           "                                   BEGIN   " + Environment.NewLine +
           "                                        URL_COUNT = 0;   " + Environment.NewLine +
           "                                   END   " + Environment.NewLine +
           "                                 " + Environment.NewLine +
           "                                  IF(STRDATECONDITION IS NULL) THEN   " + Environment.NewLine +
           "                                  BEGIN   " + Environment.NewLine +
           "                                  STRDATECONDITION='';   " + Environment.NewLine +
           "                                  END   " + Environment.NewLine +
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
           "                                 /*  STR = 'SELECT GT.GROUP_NAME AS COMPUTERGROUPNAME, CT.COMPUTER_NAME AS COMPUTERNAME, CT.COMPUTER_ID AS COMPUTERID '   " + Environment.NewLine +
           "                                         || 'FROM GROUP_TABLE GT, COMPUTER_TABLE CT, USER_TABLE, COMPUTER_USER_TABLE ULT WHERE '   " + Environment.NewLine +
           "                                         || 'GT.GROUP_TYPE=0 AND GT.GROUP_ID = CT.GROUP_ID AND USER_TABLE.USER_ID=ULT.USER_ID '   " + Environment.NewLine +
           "                                         || 'AND ULT.COMPUTER_ID=CT.COMPUTER_ID ' || :STRCONDITION1   " + Environment.NewLine +
           "                                         || ' GROUP BY CT.COMPUTER_NAME, GT.GROUP_NAME, CT.COMPUTER_ID ORDER BY 1';*/   " + Environment.NewLine +
           "                                 " + Environment.NewLine +
           "                                   /* STR = 'SELECT GT.GROUP_NAME AS COMPUTERGROUPNAME, CT.COMPUTER_NAME AS COMPUTERNAME, CT.COMPUTER_ID AS COMPUTERID '   " + Environment.NewLine +
           "                                         || 'FROM GROUP_TABLE GT, COMPUTER_TABLE CT, USER_TABLE, COMPUTER_USER_TABLE ULT ,COMPUTER_FEATURES CF WHERE '   " + Environment.NewLine +
           "                                         || 'GT.GROUP_TYPE=0 AND GT.GROUP_ID = CT.GROUP_ID AND USER_TABLE.USER_ID=ULT.USER_ID AND CF.COMPUTER_ID= ULT.COMPUTER_ID  AND CF.EBR=1 '   " + Environment.NewLine +
           "                                         || 'AND ULT.COMPUTER_ID=CT.COMPUTER_ID ' || :STRCONDITION1   " + Environment.NewLine +
           "                                         || ' GROUP BY CT.COMPUTER_NAME, GT.GROUP_NAME, CT.COMPUTER_ID ORDER BY 1';   " + Environment.NewLine +
           "                              */   " + Environment.NewLine +
           "                               STR =   'SELECT GROUP_NAME AS COMPUTERGROUPNAME, COMPUTER_NAME AS COMPUTERNAME, COMPUTER_ID AS COMPUTERID, COMPUTER_ALIAS '   " + Environment.NewLine +
           "                              \t\t || ' FROM GROUP_PC_VIEW_BR GV WHERE GV.COMPUTER_USER_ID >0  ' || :STRCONDITION1   " + Environment.NewLine +
           "                                       || ' GROUP BY COMPUTER_NAME, GROUP_NAME, COMPUTER_ID, COMPUTER_ALIAS ORDER BY 1';   " + Environment.NewLine +
           "                                 " + Environment.NewLine +
           "                                  FOR EXECUTE STATEMENT (STR) INTO   " + Environment.NewLine +
           "                                  :COMPUTERGROUPNAME,   " + Environment.NewLine +
           "                                  :COMPUTERNAME,   " + Environment.NewLine +
           "                                  :COMPUTERID,   " + Environment.NewLine +
           "                                  :COMPUTER_ALIAS   " + Environment.NewLine +
           "                                  DO   " + Environment.NewLine +
           "                                  BEGIN   " + Environment.NewLine +
           "                                 " + Environment.NewLine +
           "                                /*  STRHITS = 'SELECT FIRST ' || TOPCOUNT || ' DOMAIN_URL AS DOMAINURL, SUM(SESSION_PERIOD) AS SESSIONPERIOD FROM GROUP_TABLE GT, USER_TABLE, URL_LOG_TABLE ULT, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT '   " + Environment.NewLine +
           "                                                   || ' WHERE GT.GROUP_TYPE=0 AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND COMPUTER_TABLE.COMPUTER_ID=cut.COMPUTER_ID AND USER_TABLE.USER_ID = cut.USER_ID AND GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID ' || :STRCONDITION2   " + Environment.NewLine +
           "                                                   || ' AND COMPUTER_TABLE.COMPUTER_ID=' || :COMPUTERID || :STRDATECONDITION;*/   " + Environment.NewLine +
           "                                                      " + Environment.NewLine +
           "                                                      " + Environment.NewLine +
           "                                           STRHITSTOP10 = 'SELECT FIRST 10 DOMAIN_URL AS DOMAINURL, SUM(ACTIVE_PERIOD) AS ACTIVEPERIOD  '   " + Environment.NewLine +
           "                                                   || ' FROM GROUP_PC_VIEW_BR GV, URL_LOG_TABLE ULT '   " + Environment.NewLine +
           "                                                   || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION2   " + Environment.NewLine +
           "                                                   || ' AND GV.COMPUTER_ID = ' || :COMPUTERID || :STRDATECONDITION;   " + Environment.NewLine +
           "                                 " + Environment.NewLine +
           "                                 " + Environment.NewLine +
           "                                            STRHITS = 'SELECT FIRST ' || TOPCOUNT || ' DOMAIN_URL AS DOMAINURL, SUM(SESSION_PERIOD) AS SESSIONPERIOD, SUM(ACTIVE_PERIOD) AS ACTIVEPERIOD  '   " + Environment.NewLine +
           "                                                   || ' FROM GROUP_PC_VIEW_BR GV, URL_LOG_TABLE ULT '   " + Environment.NewLine +
           "                                                   || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' || :STRCONDITION2   " + Environment.NewLine +
           "                                                   || ' AND GV.COMPUTER_ID = ' || :COMPUTERID || :STRDATECONDITION;   " + Environment.NewLine +
           "                                 " + Environment.NewLine +
           "                                   IF (STRTIME <> '') THEN   " + Environment.NewLine +
           "                                   BEGIN   " + Environment.NewLine +
           "                                        STRHITS = STRHITS || ' AND(' || STRTIME || ')';   " + Environment.NewLine +
           "                                        STRHITSTOP10 = STRHITSTOP10 || ' AND(' || STRTIME || ')';   " + Environment.NewLine +
           "                                   END   " + Environment.NewLine +
           "                                 " + Environment.NewLine +
           "                                   IF (URL_COUNT > 0) THEN   " + Environment.NewLine +
           "                                   BEGIN   " + Environment.NewLine +
           "                                       STRHITS = STRHITS || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';   " + Environment.NewLine +
           "                                       STRHITSTOP10 = STRHITSTOP10 || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';   " + Environment.NewLine +
           "                                   END   " + Environment.NewLine +
           "                                 " + Environment.NewLine +
           "                                    /* URL TIMEOUT */   " + Environment.NewLine +
           "                                   IF (IDLE_TIME_STATUS = 1) THEN   " + Environment.NewLine +
           "                                   BEGIN   " + Environment.NewLine +
           "                                    IF(DISPLAY_IDLETIME_URLS = 0) THEN   " + Environment.NewLine +
           "                                    BEGIN   " + Environment.NewLine +
           "                                         STRHITS = STRHITS || ' AND SESSION_PERIOD < ' || :IDLE_TIME;   " + Environment.NewLine +
           "                                         STRHITSTOP10 = STRHITSTOP10 || ' AND SESSION_PERIOD < ' || :IDLE_TIME;   " + Environment.NewLine +
           "                                    END   " + Environment.NewLine +
           "                                   END   " + Environment.NewLine +
           "                                      " + Environment.NewLine +
           "                                       " + Environment.NewLine +
           "                                   STRHITSTOP10= ' SELECT G.DOMAINURL, G.ACTIVEPERIOD FROM ('||STRHITSTOP10||' GROUP BY 1 ORDER BY 2 DESC) G';   " + Environment.NewLine +
           "                                   STRHITSTOP10 = STRHITSTOP10 || ' GROUP BY 1,2 ORDER BY 2 DESC';   " + Environment.NewLine +
           "                                   FOR EXECUTE STATEMENT (STRHITSTOP10) INTO   " + Environment.NewLine +
           "                                   :DOMAINURLTOP10,        " + Environment.NewLine +
           "                                   :ACTIVEPERIODTOP10   " + Environment.NewLine +
           "                                      " + Environment.NewLine +
           "                                   DO   " + Environment.NewLine +
           "                                   BEGIN   " + Environment.NewLine +
           "                                       SUSPEND;   " + Environment.NewLine +
           "                                   END   " + Environment.NewLine +
           "                                     " + Environment.NewLine +
           "                                  /* DOMAINURLTOP10='N/A';*/    " + Environment.NewLine +
           "                                  /* ACTIVEPERIODTOP10=-1; */   " + Environment.NewLine +
           "                                      " + Environment.NewLine +
           "                                   STRHITS= ' SELECT G.DOMAINURL, G.SESSIONPERIOD, G.ACTIVEPERIOD FROM ('||STRHITS||' GROUP BY 1 ORDER BY 3 DESC) G';   " + Environment.NewLine +
           "                                   STRHITS = STRHITS || ' GROUP BY 1,2,3 ORDER BY ' || :INTSORT || ' ' || :STRSORT;   " + Environment.NewLine +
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
           "                                   " + Environment.NewLine +
           "                                 " + Environment.NewLine +
           "                                 END   " + Environment.NewLine +
           "                              END; ";

            // Like the user-mode text, this string is returned without being run and must be
            // submitted as one statement. For each computer, the top-10 rows are emitted before
            // the detail rows. The top-10 outer order stays fixed at ORDER BY 2 DESC whatever
            // INTSORT and STRSORT hold. A computer with no matching log rows yields no output
            // rows, since both SUSPEND calls sit inside the hit-query loops.
            return strQuery;
        }
    }
}
