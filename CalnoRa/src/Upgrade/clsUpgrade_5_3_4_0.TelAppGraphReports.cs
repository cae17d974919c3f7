/*
 * Builds, as plain strings, the CREATE PROCEDURE text for two Firebird selectable procedures that
 * report the most-used applications. One procedure works per computer and the other per user.
 * Neither method touches a database: each returns DDL for a caller to run, and they share no
 * state, so they can be called in any order. Inside each procedure, control moves in three stages.
 * First it settles the log source, the exclusion filter and the weekday time filter. Then it loops
 * over the distinct computers or users picked by caller SQL, and for each one finds its top
 * applications and emits their grouped activity rows through SUSPEND.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.Data.SqlClient;
using System.Management;

using System.IO.Compression;

namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_3_4_0
    {
        /// <summary>
        /// Returns the DDL for TEL_GRAPH_APPL_GET_PCMODE_BR and yields the same text on every call.
        /// The procedure takes caller-built SQL fragments. STRCONDITION1 narrows which computers
        /// are visited, STRCONDITION2 and STRDATECONDITION narrow the log rows, and the seven
        /// weekday strings add time conditions. Each fragment is pasted verbatim into dynamic
        /// statements right after an already complete condition, so it must continue that condition
        /// (for example, start with AND) or be empty. TOPCOUNT sets how many applications are kept
        /// per computer and is placed after FIRST. Lines are joined with Environment.NewLine, so
        /// line endings follow the host platform.
        /// </summary>
        public string CREATE_TEL_GRAPH_APPL_GET_PCMODE_BR()
        {
            // IDLE_TIME_STATUS picks the log source: 2 gives APP_LOG_TABLE_CURR, 3 gives
            // APP_LOG_TABLE, and any other value keeps APP_LOG_TABLE_VIEW. Every choice carries
            // the alias ALTV, so the later dynamic queries can name ALTV columns without change.
            // The exclusion clause is built only when EX_APP_TABLE has rows and
            // ENABLE_APP_EXCLUDE_LIST is nonzero. It drops any application whose upper-cased name
            // contains an excluded name anywhere, so excluding EDIT also drops NOTEPADEDITOR. A
            // null or empty STRDATECONDITION is replaced by one space, because concatenating a
            // null would turn the whole built statement null.
            string StrProce = "   CREATE PROCEDURE TEL_GRAPH_APPL_GET_PCMODE_BR( " + Environment.NewLine +
                                       "   STRCONDITION1 VARCHAR(15000), " + Environment.NewLine +
                                       "   STRCONDITION2 VARCHAR(15000), " + Environment.NewLine +
                                       "   STRDATECONDITION VARCHAR(200), " + Environment.NewLine +
                                       "   TOPCOUNT INTEGER, " + Environment.NewLine +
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
                                       "   COMPUTERALIAS VARCHAR(200), " + Environment.NewLine +
                                       "   USERNAME VARCHAR(200), " + Environment.NewLine +
                                       "   APPLDATE DATE, " + Environment.NewLine +
                                       "   APPLHOUR TIME, " + Environment.NewLine +
                                       "   APPLNAME VARCHAR(1000), " + Environment.NewLine +
                                       "   APPLDESC VARCHAR(1000), " + Environment.NewLine +
                                       "   ACTIVETIME BIGINT) " + Environment.NewLine +
                                       " AS " + Environment.NewLine +

                                       " DECLARE VARIABLE COMPUTERID INTEGER; " + Environment.NewLine +
                                       " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
                                       " DECLARE VARIABLE STRACTIVETIME VARCHAR(32000); " + Environment.NewLine +
                                       " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
                                       " DECLARE VARIABLE STRTIMEA VARCHAR(10000); " + Environment.NewLine +
                                       " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
                                       " DECLARE VARIABLE APP_COUNT INTEGER; " + Environment.NewLine +
                                       " DECLARE VARIABLE EXCLAPPS VARCHAR(100); " + Environment.NewLine +
                                       " DECLARE VARIABLE STREXCLAPPS VARCHAR(32000); " + Environment.NewLine +

                                       " DECLARE VARIABLE REPORTPERIOD VARCHAR(200); " + Environment.NewLine +
                                       " DECLARE VARIABLE REPORTPERIOD1 VARCHAR(200); " + Environment.NewLine +
                                       " DECLARE VARIABLE TEMP INTEGER; " + Environment.NewLine +
                                       " DECLARE VARIABLE SUMACTPERIOD INTEGER; " + Environment.NewLine +
                                       " DECLARE VARIABLE TOPAPPNAME VARCHAR(100); " + Environment.NewLine +
                                       " DECLARE VARIABLE TOPAPPACTIVETIME INTEGER; " + Environment.NewLine +
                                       " DECLARE VARIABLE STRTOPAPPNAME VARCHAR(10000); " + Environment.NewLine +
                                       " DECLARE VARIABLE STRTOPAPPNAME1 VARCHAR(10000); " + Environment.NewLine +
                                       " DECLARE VARIABLE STRTOPNQUERY VARCHAR(32000); " + Environment.NewLine +
                                       " DECLARE VARIABLE STREXCLUDE VARCHAR(1000); " + Environment.NewLine +
                                       " DECLARE VARIABLE STRPROPERTXT VARCHAR(22000); " + Environment.NewLine +

                                       " BEGIN    " + Environment.NewLine +
                                       "         STR='';    " + Environment.NewLine +
                                       "         STRACTIVETIME='';    " + Environment.NewLine +
                                       "         APP_COUNT = 0;    " + Environment.NewLine +
                                       "         ENABLE_EXCLUDE_LST = 0;    " + Environment.NewLine +
                                       "         STRTIME = '';    " + Environment.NewLine +
                                       "         REPORTPERIOD='APP_LOG_TABLE_VIEW ALTV';      " + Environment.NewLine +
                                       "         STRTOPNQUERY= '';     " + Environment.NewLine +
                                       "         STRTOPAPPNAME='';   " + Environment.NewLine +
                                       "         STRTOPAPPNAME1='';  " + Environment.NewLine +
                                       "         TOPAPPACTIVETIME=0;    " + Environment.NewLine +
                                       "         TOPAPPNAME='';  " + Environment.NewLine +
                                       "         STREXCLUDE='';  " + Environment.NewLine +
                                       "         STRPROPERTXT='';  " + Environment.NewLine +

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

                                       "         IF (CHARACTER_LENGTH(STRDATECONDITION)<1 OR STRDATECONDITION IS NULL) THEN  " + Environment.NewLine +
                                       "         BEGIN  " + Environment.NewLine +
                                       "         STRDATECONDITION=' ';  " + Environment.NewLine +
                                       "         END  " + Environment.NewLine +

                                       "         STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);    " + Environment.NewLine +
                                       "         STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);    " + Environment.NewLine +
                                       "         STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);    " + Environment.NewLine +
                                       "         STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);    " + Environment.NewLine +
                                       "         STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);    " + Environment.NewLine +
                                       "         STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);    " + Environment.NewLine +
                                       "         STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);   " + Environment.NewLine +

                                       "         IF (APP_COUNT > 0) THEN    " + Environment.NewLine +
                                       "          BEGIN    " + Environment.NewLine +

                                       "             STREXCLUDE = ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALTV.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0';    " + Environment.NewLine +
                                       "          END    " + Environment.NewLine +

                                       "          IF (STRTIME<>'') THEN  " + Environment.NewLine +
                                       "          BEGIN  " + Environment.NewLine +

                                       "          STRTIME=' AND(' || STRTIME || ')';  " + Environment.NewLine +
                                       "          END  " + Environment.NewLine +
                                       "          ELSE  " + Environment.NewLine +
                                       "          BEGIN  " + Environment.NewLine +
                                       "          STRTIME=' ';  " + Environment.NewLine +
                                       "          END     " + Environment.NewLine +

                                       "      STR =   'SELECT DISTINCT(COMPUTER_ID) '  " + Environment.NewLine +
                                       "  \t || ' FROM GROUP_PC_VIEW_BR GV WHERE GV.COMPUTER_USER_ID >0  ' || :STRCONDITION1  " + Environment.NewLine +
                                       "           || ' ORDER BY 1';  " + Environment.NewLine +

                                       "      FOR EXECUTE STATEMENT (STR) INTO     " + Environment.NewLine +
                                       "      :COMPUTERID      " + Environment.NewLine +
                                       "      DO   " + Environment.NewLine +
                                       "      BEGIN     " + Environment.NewLine +
                                       "            STRTOPAPPNAME='';  " + Environment.NewLine +
                                       "            STRTOPAPPNAME1= '';      " + Environment.NewLine +
                                       "          STRTOPNQUERY= 'SELECT FIRST '||TOPCOUNT||' UPPER(ALTV.APP_NAME), SUM(ALTV.ACTIVE_PERIOD) AS SUMACTPERIOD '   " + Environment.NewLine +
                                       "          || ' FROM GROUP_PC_VIEW_BR GV JOIN '|| REPORTPERIOD ||' ON (ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID) AND (ALTV.BLOCKED_STATUS <>1)'  " + Environment.NewLine +
                                       "          || :STRCONDITION2 || ' AND GV.COMPUTER_ID = ' || :COMPUTERID || :STRDATECONDITION || STRTIME || STREXCLUDE  " + Environment.NewLine +
                                       "          || ' GROUP BY ALTV.APP_NAME ORDER BY SUMACTPERIOD DESC';    " + Environment.NewLine +
                                       "          FOR EXECUTE STATEMENT(STRTOPNQUERY) INTO :TOPAPPNAME,:TOPAPPACTIVETIME  " + Environment.NewLine +
                                       "          DO     " + Environment.NewLine +
                                       "          BEGIN        " + Environment.NewLine +


                                       "            /*STRTOPAPPNAME=  ''%''||:TOPAPPNAME||''%''; */  " + Environment.NewLine +
                                       "            STRTOPAPPNAME=''''||REPLACE(:TOPAPPNAME,'''','''''')||'''';  " + Environment.NewLine +

                                       "            STRTOPAPPNAME1= :STRTOPAPPNAME||','|| STRTOPAPPNAME1;     " + Environment.NewLine +
                                       "          END                     " + Environment.NewLine +

                                       "          IF(STRTOPAPPNAME1<>'') THEN  " + Environment.NewLine +

                                       "       BEGIN  " + Environment.NewLine +

                                       "           STRTOPAPPNAME1=LEFT(STRTOPAPPNAME1,CHARACTER_LENGTH(STRTOPAPPNAME1)-1);   " + Environment.NewLine +
                                       "           STRPROPERTXT=STRTOPAPPNAME1;  " + Environment.NewLine +
                                       "           STRACTIVETIME = 'SELECT GROUP_NAME , COMPUTER_NAME ,COMPUTER_ALIAS, USER_NAME, ALTV.APP_DATE,ALTV.APP_HOUR,ALTV.APP_NAME,ALTV.APP_DESC,SUM(ALTV.ACTIVE_PERIOD) AS SUMACTTIME '  " + Environment.NewLine +
                                       "                    || ' FROM GROUP_PC_VIEW_BR GV JOIN '|| REPORTPERIOD ||' ON (ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID) '  " + Environment.NewLine +
                                       "                    || ' WHERE UPPER(ALTV.APP_NAME) IN ('||STRPROPERTXT||') '  " + Environment.NewLine +
                                       "                    || :STRCONDITION2|| ' AND GV.COMPUTER_ID = ' ||:COMPUTERID   " + Environment.NewLine +
                                       "                    || :STRDATECONDITION|| STRTIME;    " + Environment.NewLine +
                                       "         STRACTIVETIME = STRACTIVETIME || ' GROUP BY GROUP_NAME , COMPUTER_NAME ,COMPUTER_ALIAS, USER_NAME, ALTV.APP_DATE, ALTV.APP_HOUR, ALTV.APP_NAME, ALTV.APP_DESC ORDER BY SUMACTTIME DESC ' ;    " + Environment.NewLine +
                                       "         FOR EXECUTE STATEMENT (STRACTIVETIME) INTO :COMPUTERGROUPNAME,:COMPUTERNAME,:COMPUTERALIAS,:USERNAME, :APPLDATE,:APPLHOUR,:APPLNAME,:APPLDESC,:ACTIVETIME     " + Environment.NewLine +
                                       "          DO    " + Environment.NewLine +
                                       "             BEGIN    " + Environment.NewLine +

                                       "             SUSPEND;    " + Environment.NewLine +
                                       "            END   " + Environment.NewLine +
                                       "          END                 " + Environment.NewLine +
                                       "      END  " + Environment.NewLine +
                                       "      END; ";
            // In the returned procedure, computers are visited in ascending COMPUTER_ID order,
            // limited to rows with COMPUTER_USER_ID above 0. For each one, STRTOPAPPNAME1 is reset
            // first so one computer's list does not leak into the next. Each top name is quoted
            // with its inner quotes doubled, so O'X becomes 'O''X'. It is then prepended with a
            // comma: with names A then B the list reads 'B','A', and the trailing comma is cut
            // with LEFT. A computer with no matching log rows leaves the list empty, skips the
            // detail query and adds no output rows.
            return StrProce;

        }

        /// <summary>
        /// Returns the DDL for TEL_GRAPH_APPL_GET_USERMODE_BR, which mirrors the computer procedure
        /// but iterates over users. Distinct USER_ID values come from GROUP_USER_VIEW_BR in
        /// ascending order, and both dynamic queries match on GV.USER_ID instead of GV.COMPUTER_ID.
        /// The loop writes straight into the output column USERID, so every suspended row for a
        /// user carries that user's id without any extra assignment. The other output columns are
        /// the group name, user, computer, alias, date, hour, application name and description, and
        /// the summed active time. The parameters take the same fragments as the computer
        /// procedure, with the same verbatim-pasting rule.
        /// </summary>
        public string CREATE_TEL_GRAPH_APPL_GET_USERMODE_BR()
        {
            // The weekday filter joins each non-empty weekday fragment, wrapped in parentheses,
            // with OR, in Monday-to-Sunday order. For example, Monday "X" and Friday "Y" give (X)
            // OR (Y), which then becomes AND((X) OR (Y)) ready to append. If every weekday is
            // empty, the filter becomes one space, so nothing is added. A null weekday makes its
            // <> '' test unknown, so IIF takes the else branch and that day is skipped. The same
            // filter goes into both the top-N query and the detail query, so the ranking and the
            // reported rows cover the same hours.
            string StrProce = "   CREATE PROCEDURE TEL_GRAPH_APPL_GET_USERMODE_BR( " + Environment.NewLine +
                                      "   STRCONDITION1 VARCHAR(15000), " + Environment.NewLine +
                                      "   STRCONDITION2 VARCHAR(15000), " + Environment.NewLine +
                                      "   STRDATECONDITION VARCHAR(200), " + Environment.NewLine +
                                      "   TOPCOUNT INTEGER, " + Environment.NewLine +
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
                                      "   USERID INTEGER, " + Environment.NewLine +
                                      "   APPLDATE DATE, " + Environment.NewLine +
                                      "   APPLHOUR TIME, " + Environment.NewLine +
                                      "   APPLNAME VARCHAR(1000), " + Environment.NewLine +
                                      "   APPLDESC VARCHAR(1000), " + Environment.NewLine +
                                      "   ACTIVETIME BIGINT) " + Environment.NewLine +
                                      " AS " + Environment.NewLine +
                                      " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
                                      " DECLARE VARIABLE STRACTIVETIME VARCHAR(32000); " + Environment.NewLine +
                                      " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
                                      " DECLARE VARIABLE STRTIMEA VARCHAR(10000); " + Environment.NewLine +
                                      " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
                                      " DECLARE VARIABLE APP_COUNT INTEGER; " + Environment.NewLine +
                                      " DECLARE VARIABLE EXCLAPPS VARCHAR(100); " + Environment.NewLine +
                                      " DECLARE VARIABLE STREXCLAPPS VARCHAR(32000); " + Environment.NewLine +

                                      " DECLARE VARIABLE REPORTPERIOD VARCHAR(200); " + Environment.NewLine +
                                      " DECLARE VARIABLE REPORTPERIOD1 VARCHAR(200); " + Environment.NewLine +
                                      " DECLARE VARIABLE TEMP INTEGER; " + Environment.NewLine +
                                      " DECLARE VARIABLE SUMACTPERIOD INTEGER; " + Environment.NewLine +
                                      " DECLARE VARIABLE TOPAPPNAME VARCHAR(100); " + Environment.NewLine +
                                      " DECLARE VARIABLE TOPAPPACTIVETIME INTEGER; " + Environment.NewLine +
                                      " DECLARE VARIABLE STRTOPAPPNAME VARCHAR(10000); " + Environment.NewLine +
                                      " DECLARE VARIABLE STRTOPAPPNAME1 VARCHAR(10000); " + Environment.NewLine +
                                      " DECLARE VARIABLE STRTOPNQUERY VARCHAR(32000); " + Environment.NewLine +
                                      " DECLARE VARIABLE STREXCLUDE VARCHAR(1000); " + Environment.NewLine +
                                      " DECLARE VARIABLE STRPROPERTXT VARCHAR(22000); " + Environment.NewLine +

                                      " BEGIN    " + Environment.NewLine +
                                      "         STR='';    " + Environment.NewLine +
                                      "         STRACTIVETIME='';    " + Environment.NewLine +
                                      "         APP_COUNT = 0;    " + Environment.NewLine +
                                      "         ENABLE_EXCLUDE_LST = 0;    " + Environment.NewLine +
                                      "         STRTIME = '';    " + Environment.NewLine +
                                      "         REPORTPERIOD='APP_LOG_TABLE_VIEW ALTV';      " + Environment.NewLine +
                                      "         STRTOPNQUERY= '';     " + Environment.NewLine +
                                      "         STRTOPAPPNAME='';   " + Environment.NewLine +
                                      "         STRTOPAPPNAME1='';  " + Environment.NewLine +
                                      "         TOPAPPACTIVETIME=0;    " + Environment.NewLine +
                                      "         TOPAPPNAME='';  " + Environment.NewLine +
                                      "         STREXCLUDE='';  " + Environment.NewLine +
                                      "         STRPROPERTXT='';  " + Environment.NewLine +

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
                                      "         IF (CHARACTER_LENGTH(STRDATECONDITION)<1 OR STRDATECONDITION IS NULL) THEN  " + Environment.NewLine +
                                      "         BEGIN  " + Environment.NewLine +
                                      "         STRDATECONDITION=' ';  " + Environment.NewLine +
                                      "         END  " + Environment.NewLine +
                                      "         STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);    " + Environment.NewLine +
                                      "         STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);    " + Environment.NewLine +
                                      "         STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);    " + Environment.NewLine +
                                      "         STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);    " + Environment.NewLine +
                                      "         STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);    " + Environment.NewLine +
                                      "         STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);    " + Environment.NewLine +
                                      "         STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);   " + Environment.NewLine +


                                      "         IF (APP_COUNT > 0) THEN    " + Environment.NewLine +
                                      "          BEGIN    " + Environment.NewLine +

                                      "             STREXCLUDE = ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALTV.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0';    " + Environment.NewLine +
                                      "          END   " + Environment.NewLine +


                                      "         IF (STRTIME<>'') THEN  " + Environment.NewLine +
                                      "          BEGIN  " + Environment.NewLine +
                                      "          STRTIME=' AND(' || STRTIME || ')';  " + Environment.NewLine +
                                      "          END  " + Environment.NewLine +

                                      "          ELSE  " + Environment.NewLine +
                                      "          BEGIN  " + Environment.NewLine +
                                      "          STRTIME=' ';  " + Environment.NewLine +
                                      "          END     " + Environment.NewLine +

                                      "           STR = 'SELECT DISTINCT(USER_ID) '  " + Environment.NewLine +
                                      "  \t     || ' FROM GROUP_USER_VIEW_BR GV WHERE GV.COMPUTER_USER_ID >0  ' || :STRCONDITION1  " + Environment.NewLine +
                                      "               || ' ORDER BY 1';  " + Environment.NewLine +
                                      "      FOR EXECUTE STATEMENT (STR) INTO :USERID  " + Environment.NewLine +

                                      "      DO  " + Environment.NewLine +
                                      "      BEGIN  " + Environment.NewLine +
                                      "            STRTOPAPPNAME='';  " + Environment.NewLine +
                                      "            STRTOPAPPNAME1= '';    " + Environment.NewLine +
                                      "          STRTOPNQUERY= 'SELECT FIRST '||TOPCOUNT||' UPPER(ALTV.APP_NAME), SUM(ALTV.ACTIVE_PERIOD) AS SUMACTPERIOD '   " + Environment.NewLine +
                                      "          || ' FROM GROUP_USER_VIEW_BR GV JOIN '|| REPORTPERIOD ||' ON (ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID) AND (ALTV.BLOCKED_STATUS <>1)'  " + Environment.NewLine +
                                      "           || :STRCONDITION2 || ' AND GV.USER_ID = ' || :USERID || :STRDATECONDITION || STRTIME || STREXCLUDE  " + Environment.NewLine +
                                      "          || ' GROUP BY ALTV.APP_NAME ORDER BY SUMACTPERIOD DESC';    " + Environment.NewLine +
                                      "          FOR EXECUTE STATEMENT(STRTOPNQUERY) INTO :TOPAPPNAME,:TOPAPPACTIVETIME  " + Environment.NewLine +
                                      "          DO     " + Environment.NewLine +
                                      "          BEGIN        " + Environment.NewLine +


                                      "            /*STRTOPAPPNAME=  ''%''||:TOPAPPNAME||''%''; */  " + Environment.NewLine +
                                      "            STRTOPAPPNAME=''''||REPLACE(:TOPAPPNAME,'''','''''')||'''';  " + Environment.NewLine +

                                      "            STRTOPAPPNAME1= :STRTOPAPPNAME||','|| STRTOPAPPNAME1;     " + Environment.NewLine +

                                      "          END     " + Environment.NewLine +

                                      "          IF(STRTOPAPPNAME1<>'') THEN  " + Environment.NewLine +
                                      "         BEGIN                ";
            // The procedure text is built in two concatenations, and this second part continues
            // the IF block opened at the end of the first. The trailing-comma trim runs only
            // inside that IF, where the list is known to be non-empty, so LEFT never gets a
            // negative length. The detail query selects nine columns in exactly the order of the
            // RETURNS list, because FOR EXECUTE STATEMENT assigns them by position. It groups by
            // date and hour as well as application, so one application yields a row per hour it
            // was used. Rows come out with the largest summed time first within each user.
            StrProce = StrProce + Environment.NewLine +

                                      "           STRTOPAPPNAME1=LEFT(STRTOPAPPNAME1,CHARACTER_LENGTH(STRTOPAPPNAME1)-1);   " + Environment.NewLine +
                                      "           STRPROPERTXT=STRTOPAPPNAME1;  " + Environment.NewLine +
                                      "           STRACTIVETIME = 'SELECT GROUP_NAME, USER_NAME, COMPUTER_NAME, COMPUTER_ALIAS, ALTV.APP_DATE, ALTV.APP_HOUR,ALTV.APP_NAME,ALTV.APP_DESC,SUM(ALTV.ACTIVE_PERIOD) AS SUMACTTIME '                    " + Environment.NewLine +
                                      "                    || ' FROM GROUP_USER_VIEW_BR GV JOIN '|| REPORTPERIOD ||' ON (ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID) '  " + Environment.NewLine +
                                      "                    || ' WHERE UPPER(ALTV.APP_NAME) IN ('||STRPROPERTXT||') '  " + Environment.NewLine +
                                      "                    || :STRCONDITION2 || ' AND GV.USER_ID = ' || :USERID   " + Environment.NewLine +
                                      "                    || :STRDATECONDITION || STRTIME;    " + Environment.NewLine +
                                      "         STRACTIVETIME = STRACTIVETIME || 'GROUP BY GROUP_NAME, USER_NAME, COMPUTER_NAME, COMPUTER_ALIAS, ALTV.APP_DATE, ALTV.APP_HOUR,ALTV.APP_NAME,ALTV.APP_DESC ORDER BY SUMACTTIME DESC ' ;    " + Environment.NewLine +
                                      "          FOR EXECUTE STATEMENT (STRACTIVETIME) INTO  :USERGROUPNAME,:USERNAME,:COMPUTERNAME, :COMPUTERALIAS, :APPLDATE,:APPLHOUR,:APPLNAME,:APPLDESC,:ACTIVETIME    " + Environment.NewLine +
                                      "          DO    " + Environment.NewLine +
                                      "             BEGIN    " + Environment.NewLine +
                                      "             SUSPEND;    " + Environment.NewLine +
                                      "            END    " + Environment.NewLine +
                                      "            END       " + Environment.NewLine +
                                      "      END  " + Environment.NewLine +
                                      "      END; ";

            // The exclusion clause and the BLOCKED_STATUS test appear only in the top-N query. The
            // detail query is limited to application names that the top-N query returned, compared
            // after upper-casing on both sides. The returned string is a single CREATE statement,
            // so it must be run as one command rather than split on its semicolons.
            return StrProce;

        }
    }
}
