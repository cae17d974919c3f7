/*
 * Builds, as plain strings, the Firebird DDL text for four stored procedures: two ALTER statements
 * that reshape procedures writing rows into GROUP_PORT_TABLE, and two CREATE statements for
 * selectable report procedures that list application active time per computer or per user. The
 * methods share no state and run nothing themselves; each joins its lines with Environment.NewLine
 * and returns the result to whatever code executes it. The ALTER text needs its target procedure
 * to exist already, while the CREATE text fails if a procedure of that name exists. Both report
 * procedures assemble SELECT statements at run time and run them through EXECUTE STATEMENT.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Win32; 
using System.Windows.Forms;
using System.ServiceProcess;
using System.Management;
namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_3_4_0
    {
        /// <summary>
        /// Returns the ALTER text for GROUP_PORT_PUT_DBUPDATER_BC, a parameterless procedure that
        /// walks every row of GROUP_TABLE. For each group with no GROUP_PORT_TABLE row on
        /// PORT_NUMBER 8080, it inserts one such row with FILTER_TYPE 1, PORT_TYPE 'HTTP' and
        /// PORT_END_RANGE 0. The count check ignores FILTER_TYPE, so a group that already has port
        /// 8080 under any filter type is left alone, and a second run of the procedure inserts
        /// nothing. An empty GROUP_TABLE means no inserts at all.
        /// </summary>
        public string ALTER_SP_GROUP_PORT_PUT_DBUPDATER_BC()
        {
            // PORT_COUNT is reset to 0 at the top of each loop pass so one group's count never
            // carries into the next; the COUNT then overwrites it. Example: groups 1 and 2, where
            // only group 2 already has a port-8080 row. Pass one counts 0 and inserts for group 1,
            // and pass two counts 1 and skips group 2. The procedure declares no outputs, and its
            // single SUSPEND sits after the loop, so it is reached only once every group has been
            // visited.
            string strSP = " ALTER PROCEDURE GROUP_PORT_PUT_DBUPDATER_BC " + Environment.NewLine +
                          " AS " + Environment.NewLine +
                          " DECLARE VARIABLE GROUP_ID INTEGER; " + Environment.NewLine +
                          " DECLARE VARIABLE PORT_COUNT SMALLINT; " + Environment.NewLine +
                          " BEGIN " + Environment.NewLine +
                          " FOR SELECT GROUP_ID " + Environment.NewLine +
                          "        FROM GROUP_TABLE " + Environment.NewLine +
                          "        INTO :GROUP_ID " + Environment.NewLine +
                          "            DO " + Environment.NewLine +
                          "            BEGIN " + Environment.NewLine +
                          "              PORT_COUNT=0; " + Environment.NewLine +
                          "              SELECT COUNT(GROUP_PORT_ID) FROM GROUP_PORT_TABLE WHERE GROUP_ID=:GROUP_ID AND PORT_NUMBER=8080 INTO :PORT_COUNT; " + Environment.NewLine +
                          "              IF(PORT_COUNT=0) THEN " + Environment.NewLine +
                          "              BEGIN " + Environment.NewLine +
                          "              INSERT INTO GROUP_PORT_TABLE (GROUP_ID,PORT_NUMBER,FILTER_TYPE,PORT_TYPE,PORT_END_RANGE) VALUES (:GROUP_ID,8080,1,'HTTP',0); " + Environment.NewLine +
                          "              END " + Environment.NewLine +
                          "            END " + Environment.NewLine +
                          "             SUSPEND; " + Environment.NewLine +
                          " END; ";
            // The text is only built and returned here. The stored procedure changes only when the
            // receiving code runs this ALTER statement against the database. The
            // Environment.NewLine joins affect only the layout of the stored procedure source, not
            // how it behaves.
            return strSP;
        }

        /// <summary>
        /// Returns the ALTER text for GROUP_PORT_PUT_BC, which adds one port row to a group unless
        /// a matching row exists, and reports the outcome in RET_VAL. A row counts as matching when
        /// it has the same GROUP_ID and PORT_NUMBER and its FILTER_TYPE is either 4 or the
        /// requested filter type. Example: group 5 already holds port 21 with FILTER_TYPE 4. A call
        /// for port 21 with FILTER_TYPE 2 returns -1 and inserts nothing, while a call for port 22
        /// inserts a row and returns 1.
        /// </summary>
        public string ALTER_SP_GROUP_PORT_PUT_BC()
        {
            // The single SUSPEND after the IF/ELSE emits one row holding RET_VAL: 1 when the
            // insert ran and -1 when a matching row blocked it. PORT_NUMBER, FILTER_TYPE,
            // PORT_TYPE and PORT_END_RANGE are written exactly as passed, with no range checks.
            // The duplicate test does not look at PORT_TYPE or PORT_END_RANGE, so a row that
            // differs only in those columns is still refused.
            string strSP = " ALTER PROCEDURE GROUP_PORT_PUT_BC( " + Environment.NewLine +
                          "   GROUP_ID INTEGER, " + Environment.NewLine +
                          "   PORT_NUMBER INTEGER, " + Environment.NewLine +
                          "   FILTER_TYPE INTEGER, " + Environment.NewLine +
                          "   PORT_END_RANGE INTEGER, " + Environment.NewLine +
                          "   PORT_TYPE VARCHAR(30)) " + Environment.NewLine +
                          " RETURNS( " + Environment.NewLine +
                          "   RET_VAL INTEGER) " + Environment.NewLine +
                          " AS " + Environment.NewLine +
                          " DECLARE VARIABLE PORTCOUNT INTEGER; " + Environment.NewLine +
                          " BEGIN " + Environment.NewLine +
                          " /* INSERTS A NEW PORT AND ITS DETILS TO GROUP */ " + Environment.NewLine +
                          "          SELECT COUNT(GROUP_PORT_ID) FROM GROUP_PORT_TABLE WHERE GROUP_ID = :GROUP_ID AND PORT_NUMBER=:PORT_NUMBER AND (FILTER_TYPE=4 OR FILTER_TYPE=:FILTER_TYPE) INTO :PORTCOUNT; " + Environment.NewLine +
                          "          IF (PORTCOUNT=0) THEN " + Environment.NewLine +
                          "            BEGIN " + Environment.NewLine +
                          "               INSERT INTO GROUP_PORT_TABLE (GROUP_ID, " + Environment.NewLine +
                          " \t\t\t  PORT_NUMBER, " + Environment.NewLine +
                          "               FILTER_TYPE, " + Environment.NewLine +
                          "               PORT_TYPE, " + Environment.NewLine +
                          "               PORT_END_RANGE ) " + Environment.NewLine +
                          "               VALUES ( " + Environment.NewLine +
                          "               :GROUP_ID, " + Environment.NewLine +
                          "               :PORT_NUMBER, " + Environment.NewLine +
                          "               :FILTER_TYPE, " + Environment.NewLine +
                          "               :PORT_TYPE, " + Environment.NewLine +
                          "               :PORT_END_RANGE); " + Environment.NewLine +
                          "               RET_VAL=1; " + Environment.NewLine +
                          "            END " + Environment.NewLine +
                          "            ELSE " + Environment.NewLine +
                          "            BEGIN " + Environment.NewLine +
                          "            RET_VAL=-1; " + Environment.NewLine +
                          "            END " + Environment.NewLine +
                          " SUSPEND; " + Environment.NewLine +
                          " END; ";
            // As with the other builders, nothing is executed here. The returned text replaces the
            // procedure body only when the receiving code runs it, and only if GROUP_PORT_PUT_BC
            // already exists, since ALTER PROCEDURE does not create one.
            return strSP;
        }

        /// <summary>
        /// Returns CREATE text for TEL_APPL_ACTIME_GET_PCMODE_BR. For each computer listed by a
        /// dynamic query on GROUP_PC_VIEW_BR, this selectable procedure runs a second dynamic query
        /// that sums ACTIVE_PERIOD per application and emits up to TOPCOUNT rows tagged with that
        /// computer's group, name, alias and user. IDLE_TIME_STATUS chooses the log source: 2
        /// selects APP_LOG_TABLE_CURR, 3 selects APP_LOG_TABLE, and any other value, NULL included,
        /// keeps APP_LOG_TABLE_VIEW. Each source keeps the alias ALTV, so the inner query text
        /// works unchanged. Computers with no matching log rows emit nothing.
        /// </summary>
        public string CREATE_TEL_APPL_ACTIVETIME_GET_PCMODE_BR()
        {
            // STRCONDITION1 is pasted right after 'WHERE GV.COMPUTER_USER_ID >0 ', and
            // STRCONDITION2 and STRDATECONDITION go after the JOIN's ON terms. Each must therefore
            // be empty or a fragment that continues a condition, such as one starting with ' AND
            // '. The seven day strings are joined Monday to Sunday, each wrapped in parentheses
            // and separated by OR. With STRMONDAY='A', STRFRIDAY='B' and the rest empty, STRTIME
            // becomes '(A) OR (B)' and the inner query gains ' AND((A) OR (B))'. A NULL day string
            // fails the <> '' test and is skipped.
            string strSP = " CREATE PROCEDURE TEL_APPL_ACTIME_GET_PCMODE_BR( " + Environment.NewLine +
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
                          "   COMPUTER_ALIAS VARCHAR(200), " + Environment.NewLine +
                          "   USERNAME VARCHAR(200), " + Environment.NewLine +
                          "   APPLNAME VARCHAR(1000), " + Environment.NewLine +
                          "   CAPPLDESC VARCHAR(1000), " + Environment.NewLine +
                          "   APPLDESC VARCHAR(1000), " + Environment.NewLine +
                          "   ACTIVETIME BIGINT) " + Environment.NewLine +
                          " AS " + Environment.NewLine +
                          " DECLARE VARIABLE COMPUTERID INTEGER; " + Environment.NewLine +
                          " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
                          " DECLARE VARIABLE STRACTIVETIME VARCHAR(32000); " + Environment.NewLine +
                          " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
                          " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
                          " DECLARE VARIABLE APP_COUNT INTEGER; " + Environment.NewLine +
                          " DECLARE VARIABLE REPORTPERIOD VARCHAR(200); " + Environment.NewLine +
                          " BEGIN    " + Environment.NewLine +
                          "         STR='';    " + Environment.NewLine +
                          "         STRACTIVETIME='';    " + Environment.NewLine +
                          "         APP_COUNT = 0;    " + Environment.NewLine +
                          "         ENABLE_EXCLUDE_LST = 0;    " + Environment.NewLine +
                          "         STRTIME = '';    " + Environment.NewLine +
                          "         REPORTPERIOD='APP_LOG_TABLE_VIEW ALTV';         " + Environment.NewLine +
                          "          /*REPORTING PERIOD CHECK*/   " + Environment.NewLine +
                          "         IF(IDLE_TIME_STATUS=2) THEN  /*TODAY*/   " + Environment.NewLine +
                          "         BEGIN   " + Environment.NewLine +
                          "         REPORTPERIOD='APP_LOG_TABLE_CURR ALTV';   " + Environment.NewLine +
                          "         END   " + Environment.NewLine +
                          "         ELSE IF(IDLE_TIME_STATUS=3) THEN /*YESTERDAY*/   " + Environment.NewLine +
                          "         BEGIN   " + Environment.NewLine +
                          "         REPORTPERIOD='APP_LOG_TABLE ALTV';   " + Environment.NewLine +
                          "         END    " + Environment.NewLine +
                          "         /* EXCLUDE LIST */    " + Environment.NewLine +
                          "         SELECT COUNT(*) FROM EX_APP_TABLE INTO :APP_COUNT;    " + Environment.NewLine +
                          "         SELECT ENABLE_APP_EXCLUDE_LIST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;    " + Environment.NewLine +
                          "         IF (ENABLE_EXCLUDE_LST = 0) THEN    " + Environment.NewLine +
                          "         BEGIN    " + Environment.NewLine +
                          "              APP_COUNT = 0;    " + Environment.NewLine +
                          "         END    " + Environment.NewLine +
                          "         STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);    " + Environment.NewLine +
                          "         STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);    " + Environment.NewLine +
                          "         STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);    " + Environment.NewLine +
                          "         STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);    " + Environment.NewLine +
                          "         STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);    " + Environment.NewLine +
                          "         STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);    " + Environment.NewLine +
                          "         STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);    " + Environment.NewLine +
                          "     STR =   'SELECT GROUP_NAME AS COMPUTERGROUPNAME, COMPUTER_NAME AS COMPUTERNAME, COMPUTER_USER_ID AS COMPUTERID, COMPUTER_ALIAS, USER_NAME '    " + Environment.NewLine +
                          "    \t\t || ' FROM GROUP_PC_VIEW_BR GV WHERE GV.COMPUTER_USER_ID >0 ' || :STRCONDITION1    " + Environment.NewLine +
                          "             || ' GROUP BY COMPUTER_NAME, GROUP_NAME, COMPUTER_USER_ID, COMPUTER_ALIAS, USER_NAME ORDER BY 1';    " + Environment.NewLine +
                          "        FOR EXECUTE STATEMENT (STR) INTO :COMPUTERGROUPNAME,:COMPUTERNAME,:COMPUTERID,:COMPUTER_ALIAS, :USERNAME   " + Environment.NewLine +
                          "        DO    " + Environment.NewLine +
                          "        BEGIN     " + Environment.NewLine +
                          "                  STRACTIVETIME = 'SELECT FIRST ' || TOPCOUNT || ' ALTV.APP_NAME AS APPLNAME,UPPER(ALTV.APP_DESC) AS CAPPLDESC, ALTV.APP_DESC AS APPLDESC, SUM(ALTV.ACTIVE_PERIOD) AS ACTIVEPERIOD '    " + Environment.NewLine +
                          "                         || ' FROM GROUP_PC_VIEW_BR GV JOIN '|| REPORTPERIOD ||' ON (ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID) '    " + Environment.NewLine +
                          "                         || ' AND ALTV.BLOCKED_STATUS <> 1'     " + Environment.NewLine +
                          "                         || :STRCONDITION2    " + Environment.NewLine +
                          "                         || ' AND GV.COMPUTER_USER_ID = ' || :COMPUTERID || :STRDATECONDITION ;    " + Environment.NewLine +
                          "         IF (STRTIME <> '') THEN    " + Environment.NewLine +
                          "         BEGIN    " + Environment.NewLine +
                          "              STRACTIVETIME = STRACTIVETIME || ' AND(' || STRTIME || ')';    " + Environment.NewLine +
                          "         END    " + Environment.NewLine +
                          "         IF (APP_COUNT > 0) THEN    " + Environment.NewLine +
                          "         BEGIN    " + Environment.NewLine +
                          "             STRACTIVETIME = STRACTIVETIME || ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALTV.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0';    " + Environment.NewLine +
                          "         END    " + Environment.NewLine +
                          "          /* APP TIMEOUT */    " + Environment.NewLine +
                          "         /*IF (IDLE_TIME_STATUS = 1) THEN    " + Environment.NewLine +
                          "         BEGIN    " + Environment.NewLine +
                          "          IF(DISPLAY_IDLETIME_URLS = 0) THEN    " + Environment.NewLine +
                          "          BEGIN    " + Environment.NewLine +
                          "               STRACTIVETIME = STRACTIVETIME || ' AND TOTAL_TIME < ' || :IDLE_TIME;    " + Environment.NewLine +
                          "          END    " + Environment.NewLine +
                          "         END*/    " + Environment.NewLine +
                          "         STRACTIVETIME = STRACTIVETIME || ' GROUP BY APPLNAME,CAPPLDESC,APPLDESC ORDER BY ' || :INTSORT || ' ' || :STRSORT;    " + Environment.NewLine +
                          "         FOR EXECUTE STATEMENT (STRACTIVETIME) INTO  :APPLNAME,:CAPPLDESC,:APPLDESC,:ACTIVETIME     " + Environment.NewLine +
                          "         DO    " + Environment.NewLine +
                          "         BEGIN    " + Environment.NewLine +
                          "             SUSPEND;    " + Environment.NewLine +
                          "         END    " + Environment.NewLine +
                          "       END    " + Environment.NewLine +
                          "    END; ";
            // The returned CREATE text runs only when the receiving code executes it, and it fails
            // if a procedure with this name already exists. Inside it, FIRST TOPCOUNT applies to
            // each computer's inner query after its GROUP BY and ORDER BY. A TOPCOUNT of 10 over 3
            // computers therefore yields at most 30 rows. Each row repeats its computer's columns
            // because SUSPEND emits every output value currently held.
            return strSP;
        }

        /// <summary>
        /// Returns CREATE text for TEL_APPL_ACTIME_GET_USERMODE_BR. It takes the same parameters
        /// and follows the same two-level dynamic-query flow as the computer-mode procedure. It
        /// reads GROUP_USER_VIEW_BR grouped by user instead, and returns USERGROUPNAME, USERNAME,
        /// COMPUTERNAME and COMPUTERALIAS ahead of the application columns. The variable USERID is
        /// filled from COMPUTER_USER_ID, so the inner query still filters on GV.COMPUTER_USER_ID.
        /// The outer ORDER BY 1 sorts by group name.
        /// </summary>
        public string CREATE_TEL_APPL_ACTIVETIME_GET_USERMODE_BR()
        {
            // A NULL or empty STRDATECONDITION is first set to '', because concatenating NULL in
            // Firebird makes the whole inner statement NULL. The exclusion step counts
            // EX_APP_TABLE rows and zeroes that count when ENABLE_APP_EXCLUDE_LIST is 0. Only a
            // positive count adds a subquery that drops any application whose upper-cased APP_NAME
            // contains an upper-cased EX_APP_NAME, so the entry 'abc' removes 'XABCY.EXE'. Doubled
            // quotes inside the literal become single quotes in the built statement. INTSORT names
            // an output column position, and STRSORT follows it as an ordering keyword such as
            // DESC.
            string strSP = "  CREATE PROCEDURE TEL_APPL_ACTIME_GET_USERMODE_BR( " + Environment.NewLine +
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
                          "   COMPUTERNAME VARCHAR(200), " + Environment.NewLine +
                          "   COMPUTERALIAS VARCHAR(200), " + Environment.NewLine +
                          "   APPLNAME VARCHAR(1000), " + Environment.NewLine +
                          "   CAPPLDESC VARCHAR(1000), " + Environment.NewLine +
                          "   APPLDESC VARCHAR(1000), " + Environment.NewLine +
                          "   ACTIVETIME BIGINT) " + Environment.NewLine +
                          " AS " + Environment.NewLine +
                          " DECLARE VARIABLE USERID INTEGER; " + Environment.NewLine +
                          " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
                          " DECLARE VARIABLE STRACTIVETIME VARCHAR(32000); " + Environment.NewLine +
                          " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
                          " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
                          " DECLARE VARIABLE APP_COUNT INTEGER; " + Environment.NewLine +
                          " DECLARE VARIABLE REPORTPERIOD VARCHAR(200); " + Environment.NewLine +
                          " BEGIN     " + Environment.NewLine +
                          "          STR='';     " + Environment.NewLine +
                          "          STRACTIVETIME='';     " + Environment.NewLine +
                          "          APP_COUNT = 0;     " + Environment.NewLine +
                          "          ENABLE_EXCLUDE_LST = 0;     " + Environment.NewLine +
                          "          STRTIME = '';           " + Environment.NewLine +
                          "          REPORTPERIOD='APP_LOG_TABLE_VIEW ALTV';    " + Environment.NewLine +
                          "          IF(STRDATECONDITION IS NULL OR CHARACTER_LENGTH(STRDATECONDITION)<=0) THEN  " + Environment.NewLine +
                          "          BEGIN  " + Environment.NewLine +
                          "          STRDATECONDITION='';  " + Environment.NewLine +
                          "          END  " + Environment.NewLine +
                          "           /*REPORTING PERIOD CHECK*/    " + Environment.NewLine +
                          "          IF(IDLE_TIME_STATUS=2) THEN  /*TODAY*/    " + Environment.NewLine +
                          "          BEGIN    " + Environment.NewLine +
                          "          REPORTPERIOD='APP_LOG_TABLE_CURR ALTV';    " + Environment.NewLine +
                          "          END    " + Environment.NewLine +
                          "          ELSE IF(IDLE_TIME_STATUS=3) THEN /*YESTERDAY*/    " + Environment.NewLine +
                          "          BEGIN    " + Environment.NewLine +
                          "          REPORTPERIOD='APP_LOG_TABLE ALTV';    " + Environment.NewLine +
                          "          END     " + Environment.NewLine +
                          "          /* EXCLUDE LIST */     " + Environment.NewLine +
                          "          SELECT COUNT(*) FROM EX_APP_TABLE INTO :APP_COUNT;     " + Environment.NewLine +
                          "          SELECT ENABLE_APP_EXCLUDE_LIST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;     " + Environment.NewLine +
                          "          IF (ENABLE_EXCLUDE_LST = 0) THEN     " + Environment.NewLine +
                          "          BEGIN     " + Environment.NewLine +
                          "               APP_COUNT = 0;     " + Environment.NewLine +
                          "          END     " + Environment.NewLine +
                          "          STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);     " + Environment.NewLine +
                          "          STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);     " + Environment.NewLine +
                          "          STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);     " + Environment.NewLine +
                          "          STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);     " + Environment.NewLine +
                          "          STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);     " + Environment.NewLine +
                          "          STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);     " + Environment.NewLine +
                          "          STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);     " + Environment.NewLine +
                          "      STR =   'SELECT GROUP_NAME, USER_NAME, COMPUTER_USER_ID, COMPUTER_NAME , COMPUTER_ALIAS '     " + Environment.NewLine +
                          "     \t\t || ' FROM GROUP_USER_VIEW_BR GV WHERE GV.COMPUTER_USER_ID >0  ' || :STRCONDITION1     " + Environment.NewLine +
                          "              || ' GROUP BY USER_NAME, GROUP_NAME, COMPUTER_USER_ID, COMPUTER_NAME , COMPUTER_ALIAS  ORDER BY 1';     " + Environment.NewLine +
                          "         FOR EXECUTE STATEMENT (STR) INTO  :USERGROUPNAME,:USERNAME,:USERID, :COMPUTERNAME , :COMPUTERALIAS    " + Environment.NewLine +
                          "         DO     " + Environment.NewLine +
                          "         BEGIN       " + Environment.NewLine +
                          "                     STRACTIVETIME = 'SELECT FIRST ' || TOPCOUNT || ' ALTV.APP_NAME AS APPLNAME,UPPER(ALTV.APP_DESC) AS CAPPLDESC, ALTV.APP_DESC AS APPLDESC, SUM(ALTV.ACTIVE_PERIOD) AS ACTIVEPERIOD  '     " + Environment.NewLine +
                          "                          || ' FROM GROUP_USER_VIEW_BR GV JOIN '|| REPORTPERIOD ||' ON (ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID)'     " + Environment.NewLine +
                          "                          || ' AND ALTV.BLOCKED_STATUS <> 1 '     " + Environment.NewLine +
                          "                          || :STRCONDITION2     " + Environment.NewLine +
                          "                          || ' AND GV.COMPUTER_USER_ID = ' || :USERID|| :STRDATECONDITION;     " + Environment.NewLine +
                          "          IF (STRTIME <> '') THEN     " + Environment.NewLine +
                          "          BEGIN     " + Environment.NewLine +
                          "               STRACTIVETIME = STRACTIVETIME || ' AND(' || STRTIME || ')';     " + Environment.NewLine +
                          "          END     " + Environment.NewLine +
                          "          IF (APP_COUNT > 0) THEN     " + Environment.NewLine +
                          "          BEGIN     " + Environment.NewLine +
                          "              STRACTIVETIME = STRACTIVETIME || ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALTV.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0';     " + Environment.NewLine +
                          "          END     " + Environment.NewLine +
                          "           /* APP TIMEOUT */     " + Environment.NewLine +
                          "         /* IF (IDLE_TIME_STATUS = 1) THEN     " + Environment.NewLine +
                          "          BEGIN     " + Environment.NewLine +
                          "           IF(DISPLAY_IDLETIME_URLS = 0) THEN     " + Environment.NewLine +
                          "           BEGIN     " + Environment.NewLine +
                          "                STRACTIVETIME = STRACTIVETIME || ' AND TOTAL_TIME < ' || :IDLE_TIME;     " + Environment.NewLine +
                          "           END     " + Environment.NewLine +
                          "          END*/     " + Environment.NewLine +
                          "          STRACTIVETIME = STRACTIVETIME || ' GROUP BY APPLNAME,CAPPLDESC, APPLDESC ORDER BY ' || :INTSORT || ' ' || :STRSORT;     " + Environment.NewLine +
                          "          FOR EXECUTE STATEMENT (STRACTIVETIME) INTO :APPLNAME,:CAPPLDESC,:APPLDESC,:ACTIVETIME      " + Environment.NewLine +
                          "          DO     " + Environment.NewLine +
                          "          BEGIN     " + Environment.NewLine +
                          "              SUSPEND;     " + Environment.NewLine +
                          "          END     " + Environment.NewLine +
                          "        END     " + Environment.NewLine +
                          "     END; ";
            // As with the other builders, the string is returned without being run. The procedure
            // exists only after the receiving code executes this CREATE text, which fails if the
            // name is already taken. Day conditions, log-source choice and the per-user FIRST
            // limit behave as in the computer-mode procedure.
            return strSP;
        }
    }
}
