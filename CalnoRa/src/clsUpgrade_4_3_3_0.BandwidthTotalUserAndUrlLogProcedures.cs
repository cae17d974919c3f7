/*
 * Builds the source text of seven stored procedures as C# strings, one per public method, each
 * joining its lines with Environment.NewLine and returning the result without touching a database.
 * Five texts use CREATE PROCEDURE and so succeed only where that procedure does not exist yet.
 * OPERATOR_PUT and URL_LOG_TABLE_PUT_DETAILS_BR use ALTER PROCEDURE and so need the procedure to
 * exist already. The methods share no fields and read no state, so they can be called in any order
 * and any number of times, and each call yields the same text. The procedures read and write URL
 * log, bandwidth log, exclude, settings, operator, computer and user tables.
 */
using System;

namespace CalnoRa
{
    public partial class clsUpgrade_4_3_3_0
    {
        /// <summary>
        /// Returns the text of a selectable procedure that sums sent, received and total bytes per
        /// group, user, computer and alias. The procedure builds one SELECT string from caller
        /// fragments, weekday filters, the exclude list and idle-time flags. It runs that string
        /// with FOR EXECUTE STATEMENT and emits each result row through SUSPEND. Filters placed in
        /// the ON clause of the LEFT JOIN only narrow which BW_LOG_TABLE rows are summed, so a user
        /// with no rows left still appears, with 0 bytes through COALESCE. PARENT_ID is read into a
        /// local variable and is not part of the output.
        /// </summary>
        public string BANDWIDTH_TOT_SUM_GET_USER_BR()
        {
            // STRSUBCONDITION, STRRANGE, STRCONDITION and the day strings are pasted into the
            // statement verbatim as SQL. STRSUBCONDITION completes the IN subquery, STRRANGE
            // continues the join condition, and STRCONDITION follows the ON clause. Non-empty day
            // strings are chained from Monday to Sunday, each in parentheses and joined by OR;
            // with only STRMONDAY 'A' and STRFRIDAY 'B' set, STRTIME becomes (A) OR (B). A
            // non-empty STRTIME goes into the join condition and is appended again as AND(...)
            // after STRCONDITION, so STRCONDITION must end where an AND can follow. With every day
            // string empty, no time filter is added.
            string sqlProcedure = " CREATE PROCEDURE BANDWIDTH_TOT_SUM_GET_USER_BR(  " + Environment.NewLine +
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
                                  "   GROUPPARENT VARCHAR(100),  " + Environment.NewLine +
                                  "   USERGROUPNAME VARCHAR(100),  " + Environment.NewLine +
                                  "   USERNAME VARCHAR(192),  " + Environment.NewLine +
                                  "   COMPUTERNAME VARCHAR(63),  " + Environment.NewLine +
                                  "   RECEIVE_BYTES BIGINT,  " + Environment.NewLine +
                                  "   STARTTIME TIMESTAMP,  " + Environment.NewLine +
                                  "   LASTUPDATED TIMESTAMP,  " + Environment.NewLine +
                                  "   SENT_BYTES BIGINT,  " + Environment.NewLine +
                                  "   TOTAL_BYTES BIGINT,  " + Environment.NewLine +
                                  "   COMPUTER_ALIAS VARCHAR(63))  " + Environment.NewLine +
                                  " AS  " + Environment.NewLine +
                                  " DECLARE VARIABLE URL_COUNT INTEGER;  " + Environment.NewLine +
                                  " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
                                  " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
                                  " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + Environment.NewLine +
                                  " DECLARE VARIABLE PARENTID INTEGER;  " + Environment.NewLine +
                                  " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000);  " + Environment.NewLine +
                                  " BEGIN  " + Environment.NewLine +
                                  "      URL_COUNT = 0;  " + Environment.NewLine +
                                  "      ENABLE_EXCLUDE_LST = 0;  " + Environment.NewLine +
                                  "      STRTIME = '';  " + Environment.NewLine +
                                  " \t STR_EXCLUDE='';  " + Environment.NewLine +
                                  "      /* EXCLUDE LIST */  " + Environment.NewLine +
                                  "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + Environment.NewLine +
                                  "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + Environment.NewLine +
                                  "      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + Environment.NewLine +
                                  "      BEGIN  " + Environment.NewLine +
                                  "           URL_COUNT = 0;  " + Environment.NewLine +
                                  "      END  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "      IF (URL_COUNT > 0) THEN  " + Environment.NewLine +
                                  "      BEGIN  " + Environment.NewLine +
                                  "         STR_EXCLUDE= ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine +
                                  "      END  " + Environment.NewLine +
                                  "        " + Environment.NewLine +
                                  "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
                                  "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
                                  "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
                                  "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
                                  "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
                                  "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
                                  "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
                                  "   " + Environment.NewLine + 
                                  "      IF (STRTIME <> '') THEN  " + Environment.NewLine +
                                  "      BEGIN  " + Environment.NewLine +
                                  "          STR = 'SELECT GV.GROUP_ID, GV.PARENT_ID, (SELECT GROUP_NAME FROM GROUP_TABLE '  " + Environment.NewLine +
                                  "            || ' WHERE GROUP_ID=GV.PARENT_ID) AS GROUPPARENT, GV.GROUP_NAME, USER_NAME, COMPUTER_NAME,'  " + Environment.NewLine +
                                  "            || ' COALESCE(SUM(SENT_BYTES),0) AS SENT_BYTES, COALESCE(SUM(RECEIVED_BYTES),0) AS RECEIVE_BYTES,COALESCE(SUM(SENT_BYTES)+SUM(RECEIVED_BYTES),0) AS TOTAL_BYTES,COMPUTER_ALIAS '  " + Environment.NewLine +
                                  "            || ' FROM GROUP_USER_VIEW_BR GV LEFT JOIN BW_LOG_TABLE ULT '  " + Environment.NewLine +
                                  "            || ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine +
                                  "            || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " + Environment.NewLine +
                                  "            || :STRRANGE  ||' AND ( '|| :STRTIME || ')' || STR_EXCLUDE || IIF(IDLE_TIME_STATUS = 1 AND DISPLAY_IDLETIME_URLS = 0, ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME, '') ||') '  " + Environment.NewLine +
                                  "            || :STRCONDITION;  " + Environment.NewLine + 
                                  "              " + Environment.NewLine +
                                  "          STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
                                  "           /*STR = STR || ' AND(' || STRTIME || ')';*/  " + Environment.NewLine +
                                  "      END  " + Environment.NewLine +
                                  "      ELSE  " + Environment.NewLine +
                                  "      BEGIN  " + Environment.NewLine +
                                  "          STR = 'SELECT GV.GROUP_ID, GV.PARENT_ID, (SELECT GROUP_NAME FROM GROUP_TABLE '  " + Environment.NewLine +
                                  "            || ' WHERE GROUP_ID=GV.PARENT_ID) AS GROUPPARENT, GV.GROUP_NAME, USER_NAME, COMPUTER_NAME,'  " + Environment.NewLine +
                                  "            || ' COALESCE(SUM(SENT_BYTES),0) AS SENT_BYTES, COALESCE(SUM(RECEIVED_BYTES),0) AS RECEIVE_BYTES,COALESCE(SUM(SENT_BYTES)+SUM(RECEIVED_BYTES),0) AS TOTAL_BYTES,COMPUTER_ALIAS '  " + Environment.NewLine +
                                  "            || ' FROM GROUP_USER_VIEW_BR GV LEFT JOIN BW_LOG_TABLE ULT '  " + Environment.NewLine +
                                  "            || ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine +
                                  "            || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " + Environment.NewLine +
                                  "            || :STRRANGE || STR_EXCLUDE || IIF(IDLE_TIME_STATUS = 1 AND DISPLAY_IDLETIME_URLS = 0, ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME, '') || ') '  " + Environment.NewLine +
                                  "            || :STRCONDITION;  " + Environment.NewLine +
                                  "      END  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "      /* IF (URL_COUNT > 0) THEN  " + Environment.NewLine +
                                  "      BEGIN  " + Environment.NewLine +
                                  "          STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine +
                                  "      END*/  " + Environment.NewLine +
                                  "   " + Environment.NewLine +
                                  "    /* URL TIMEOUT */  " + Environment.NewLine +
                                  "      IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine +
                                  "      BEGIN  " + Environment.NewLine +
                                  "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine +
                                  "       BEGIN  " + Environment.NewLine +
                                  "          /*STR = STR || ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME;*/  " + Environment.NewLine +
                                  "          STR = STR || ' OR DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME;  " + Environment.NewLine +
                                  "       END  " + Environment.NewLine +
                                  "      END  " + Environment.NewLine +
                                  "     /*STR = STR || ' GROUP BY  1, 2, 3, 4, 5,10,6 ORDER BY  2, 3, 4, 5, 10 , ' || :INTSORT || ' ' || :STRSORT;*/  " + Environment.NewLine +
                                    " STR = STR || ' GROUP BY  1, 2, 3, 4, 5,10,6 ORDER BY  ' || :INTSORT || ' ' || :STRSORT;  " + Environment.NewLine +
                                  "     FOR EXECUTE STATEMENT (STR)  " + Environment.NewLine +
                                  "        INTO :USERGROUPID,  " + Environment.NewLine +
                                  "        :PARENTID,  " + Environment.NewLine +
                                  "        :GROUPPARENT,  " + Environment.NewLine +
                                  "        :USERGROUPNAME,  " + Environment.NewLine +
                                  "        :USERNAME,  " + Environment.NewLine +
                                  "        :COMPUTERNAME,  " + Environment.NewLine +
                                  "        :SENT_BYTES,  " + Environment.NewLine +
                                  "        :RECEIVE_BYTES,  " + Environment.NewLine +
                                  "        :TOTAL_BYTES,  " + Environment.NewLine +
                                  "        :COMPUTER_ALIAS  " + Environment.NewLine +
                                  "        DO  " + Environment.NewLine +
                                  "        BEGIN  " + Environment.NewLine +
                                  "        SUSPEND;  " + Environment.NewLine +
                                  "        END  " + Environment.NewLine +
                                  " END";


            // The exclude test is added only when SETTINGS_TABLE.ENABLE_EXCLUDE_LST is nonzero and
            // EXCLUDE_TABLE has rows. It keeps log rows whose URL contains no EXCLUDE_URL entry,
            // ignoring case, and its doubled quotes become single quotes in the generated SQL.
            // When IDLE_TIME_STATUS is 1 and DISPLAY_IDLETIME_URLS is 0, the join keeps rows whose
            // gap from VISITED_TIME to LAST_UPDATED is under IDLE_TIME seconds, and the same test
            // is also appended with OR after the whole condition. ORDER BY uses INTSORT as a
            // column position, so INTSORT 9 with STRSORT 'DESC' sorts by TOTAL_BYTES, largest
            // first.
            return sqlProcedure;
        }

        /// <summary>
        /// Returns the text of a procedure that counts URL_LOG_TABLE rows matching one user link,
        /// URL, visit time and session period. A count above 0 means an equal entry is already
        /// stored.
        /// </summary>
        public string URL_LOG_TABLE_URL_EXIST_BR()
        {
           
            // The URL comparison applies UPPER to both sides and so ignores case, while
            // VISITED_TIME and SESSION_PERIOD must match exactly. A NULL argument makes its
            // equality unknown for every row, so the count is then 0. URL_COUNT is also preset to
            // 0 before the SELECT runs.
            string sqlProcedure = " CREATE PROCEDURE URL_LOG_TABLE_URL_EXIST_BR(  " + Environment.NewLine +
                                  "   COMPUTER_USER_ID INTEGER,  " + Environment.NewLine +
                                  "   URL VARCHAR(255),  " + Environment.NewLine +
                                  "   VISITED_TIME TIMESTAMP,  " + Environment.NewLine +
                                  "   SESSION_PERIOD INTEGER)  " + Environment.NewLine +
                                  " RETURNS(  " + Environment.NewLine +
                                  "   URL_COUNT INTEGER)  " + Environment.NewLine +
                                  " AS  " + Environment.NewLine +
                                  " BEGIN  " + Environment.NewLine +
                                  " URL_COUNT=0;  " + Environment.NewLine +
                                  " SELECT COUNT(URL_LOG_ID)   " + Environment.NewLine +
                                  " FROM   " + Environment.NewLine +
                                  " URL_LOG_TABLE   " + Environment.NewLine +
                                  " WHERE  " + Environment.NewLine +
                                  " COMPUTER_USER_ID=:COMPUTER_USER_ID AND UPPER(URL)=UPPER(:URL)  " + Environment.NewLine +
                                  " AND  " + Environment.NewLine +
                                  " VISITED_TIME=:VISITED_TIME AND SESSION_PERIOD=:SESSION_PERIOD INTO :URL_COUNT;  " + Environment.NewLine +
                                  " SUSPEND;  " + Environment.NewLine +
                                  " END";
            // The created procedure has no FOR loop and calls SUSPEND once, so selecting from it
            // yields exactly one row holding the count, including when the count is 0.
            return sqlProcedure;
        }

        /// <summary>
        /// Returns the text of a procedure that counts BW_LOG_TABLE rows equal to one bandwidth
        /// record. It follows the same pattern as the URL log check above, but compares a different
        /// set of columns.
        /// </summary>
        public string BW_LOG_TABLE_URL_EXIST_BR()
        {

            // A row matches only when the user link, the URL ignoring case, SENT_BYTES,
            // VISITED_TIME and LAST_UPDATED all agree. Received bytes are not compared, so two
            // records that differ only there count as equal. A NULL in any argument yields a
            // BW_COUNT of 0.
            string sqlProcedure = " CREATE PROCEDURE BW_LOG_TABLE_URL_EXIST_BR(  " + Environment.NewLine +
                                  "   COMPUTER_USER_ID INTEGER,  " + Environment.NewLine +
                                  "   URL VARCHAR(255),  " + Environment.NewLine +
                                  "   SENT_BYTES BIGINT,  " + Environment.NewLine +
                                  "   VISITED_TIME TIMESTAMP,  " + Environment.NewLine +
                                  "   LAST_UPDATED TIMESTAMP)  " + Environment.NewLine +
                                  " RETURNS(  " + Environment.NewLine +
                                  "   BW_COUNT INTEGER)  " + Environment.NewLine +
                                  " AS  " + Environment.NewLine +
                                  " BEGIN  " + Environment.NewLine +
                                  " BW_COUNT=0;  " + Environment.NewLine +
                                  " SELECT COUNT(BW_LOG_ID)   " + Environment.NewLine +
                                  " FROM   " + Environment.NewLine +
                                  " BW_LOG_TABLE   " + Environment.NewLine +
                                  " WHERE  " + Environment.NewLine +
                                  " COMPUTER_USER_ID=:COMPUTER_USER_ID AND UPPER(URL)=UPPER(:URL) AND SENT_BYTES=:SENT_BYTES  " + Environment.NewLine +
                                  " AND  " + Environment.NewLine +
                                  " VISITED_TIME=:VISITED_TIME AND LAST_UPDATED=:LAST_UPDATED INTO :BW_COUNT;  " + Environment.NewLine +
                                  " SUSPEND;  " + Environment.NewLine +
                                  " END";
            // SUSPEND runs once here as well, so the caller receives one row even when BW_COUNT
            // stays at its preset 0.
            return sqlProcedure;
        }

        /// <summary>
        /// Returns ALTER text for the procedure that adds an operator when no operator of that name
        /// exists. The outcome is reported in RET_VAL.
        /// </summary>
        public string OPERATOR_PUT()
        {
            // The name test applies UPPER to both sides, so a name that differs from a stored one
            // only in case counts as existing. In that case nothing is written, RET_VAL is 0, and
            // the existing row is not updated. On insert, RET_VAL is 1 and the five
            // OPERATOR_OPERATIONS_* columns get fixed strings of '0' characters, whatever the
            // OPERATOR_OPERATIONS argument holds. CREATED_DATE and LAST_ACCESSED get CURRENT_DATE,
            // and DAYS_MORE gets the literal 91. The INSERT names its columns, so their order need
            // not match the table.
            string sqlProcedures = 
                                   " ALTER PROCEDURE OPERATOR_PUT(  " + Environment.NewLine +
                                   "   OPERATOR_NAME VARCHAR(90),  " + Environment.NewLine +
                                   "   OPERATOR_DESCRIPTION VARCHAR(50),  " + Environment.NewLine +
                                   "   OPERATOR_PASSWORD VARCHAR(256),  " + Environment.NewLine +
                                   "   OPERATOR_PERMISSIONS INTEGER,  " + Environment.NewLine +
                                   "   OPERATOR_OPERATIONS VARCHAR(256),  " + Environment.NewLine +
                                   "   TREEVIEW_WIDTH INTEGER,  " + Environment.NewLine +
                                   "   ALIAS_WIDTH INTEGER,  " + Environment.NewLine +
                                   "   COMPUTER_WIDTH INTEGER,  " + Environment.NewLine +
                                   "   IP_WIDTH INTEGER,  " + Environment.NewLine +
                                   "   CONNECTION_WIDTH INTEGER,  " + Environment.NewLine +
                                   "   STATUS_WIDTH INTEGER)  " + Environment.NewLine +
                                   " RETURNS(  " + Environment.NewLine +
                                   "   RET_VAL INTEGER)  " + Environment.NewLine +
                                   " AS  " + Environment.NewLine +
                                   " DECLARE VARIABLE OPCOUNT INTEGER;  " + Environment.NewLine +
                                   " DECLARE VARIABLE OPERATOR_OPERATIONS_CW VARCHAR(255);  " + Environment.NewLine +
                                   " DECLARE VARIABLE OPERATOR_OPERATIONS_AP VARCHAR(255);  " + Environment.NewLine +
                                   " DECLARE VARIABLE OPERATOR_OPERATIONS_BC VARCHAR(255);  " + Environment.NewLine +
                                   " DECLARE VARIABLE OPERATOR_OPERATIONS_BR VARCHAR(255);  " + Environment.NewLine +
                                   " DECLARE VARIABLE OPERATOR_OPERATIONS_PM VARCHAR(255);  " + Environment.NewLine +
                                   " BEGIN  " + Environment.NewLine +
                                   "   " + Environment.NewLine +
                                   "  OPERATOR_OPERATIONS_CW ='000000';  " + Environment.NewLine +
                                   "  OPERATOR_OPERATIONS_AP ='000000000';  " + Environment.NewLine +
                                   "  OPERATOR_OPERATIONS_BC ='000000000000000000000000';  " + Environment.NewLine +
                                   "  OPERATOR_OPERATIONS_BR ='0000000000000000';/* REMOVED ONE 0*/  " + Environment.NewLine +
                                   "  OPERATOR_OPERATIONS_PM ='000000';  " + Environment.NewLine +
                                   "   " + Environment.NewLine + 
                                   " SELECT COUNT(OPERATOR_ID)  " + Environment.NewLine +
                                   "       FROM OPERATOR_TABLE WHERE UPPER(OPERATOR_NAME)=UPPER(:OPERATOR_NAME)  " + Environment.NewLine +
                                   "       INTO :OPCOUNT;  " + Environment.NewLine +
                                   "   " + Environment.NewLine +
                                   " IF (OPCOUNT=0) THEN  " + Environment.NewLine +
                                   " BEGIN  " + Environment.NewLine +
                                   "   INSERT INTO OPERATOR_TABLE (  " + Environment.NewLine +
                                   "     OPERATOR_NAME,  " + Environment.NewLine +
                                   "     OPERATOR_DESCRIPTION,  " + Environment.NewLine +
                                   "     OPERATOR_PASSWORD,  " + Environment.NewLine +
                                   "     OPERATOR_PERMISSIONS,  " + Environment.NewLine +
                                   "     OPERATOR_OPERATIONS,  " + Environment.NewLine +
                                   "     TREEVIEW_WIDTH,  " + Environment.NewLine +
                                   "     ALIAS_WIDTH,  " + Environment.NewLine +
                                   "     COMPUTER_WIDTH,  " + Environment.NewLine +
                                   "     IP_WIDTH,  " + Environment.NewLine +
                                   "     CONNECTION_WIDTH,  " + Environment.NewLine +
                                   "     STATUS_WIDTH,  " + Environment.NewLine +
                                   "     OPERATOR_OPERATIONS_CW,  " + Environment.NewLine +
                                   "      OPERATOR_OPERATIONS_AP,  " + Environment.NewLine +
                                   "     OPERATOR_OPERATIONS_BC,  " + Environment.NewLine +
                                   "     OPERATOR_OPERATIONS_BR,  " + Environment.NewLine +
                                   "     OPERATOR_OPERATIONS_PM,  " + Environment.NewLine +
                                   "     CREATED_DATE,  " + Environment.NewLine +
                                   "     DAYS_MORE,  " + Environment.NewLine +
                                   "     LAST_ACCESSED  " + Environment.NewLine +
                                   "   " + Environment.NewLine +
                                   "     )  " + Environment.NewLine +
                                   "   VALUES (  " + Environment.NewLine +
                                   "     :OPERATOR_NAME,  " + Environment.NewLine +
                                   "     :OPERATOR_DESCRIPTION,  " + Environment.NewLine +
                                   "     :OPERATOR_PASSWORD,  " + Environment.NewLine +
                                   "     :OPERATOR_PERMISSIONS,  " + Environment.NewLine +
                                   "     :OPERATOR_OPERATIONS,  " + Environment.NewLine +
                                   "     :TREEVIEW_WIDTH,  " + Environment.NewLine +
                                   "     :ALIAS_WIDTH,  " + Environment.NewLine +
                                   "     :COMPUTER_WIDTH,  " + Environment.NewLine +
                                   "     :IP_WIDTH,  " + Environment.NewLine +
                                   "     :CONNECTION_WIDTH,  " + Environment.NewLine +
                                   "     :STATUS_WIDTH,  " + Environment.NewLine +
                                   "     :OPERATOR_OPERATIONS_CW,  " + Environment.NewLine +
                                   "     :OPERATOR_OPERATIONS_AP,  " + Environment.NewLine +
                                   "     :OPERATOR_OPERATIONS_BC,  " + Environment.NewLine +
                                   "     :OPERATOR_OPERATIONS_BR,  " + Environment.NewLine +
                                   "     :OPERATOR_OPERATIONS_PM,  " + Environment.NewLine +
                                   "     CURRENT_DATE,  " + Environment.NewLine +
                                   "     91,  " + Environment.NewLine +
                                   "     CURRENT_DATE  " + Environment.NewLine +
                                   "     );  " + Environment.NewLine +
                                   "     RET_VAL=1;  " + Environment.NewLine +
                                   "  END  " + Environment.NewLine +
                                   " ELSE  " + Environment.NewLine +
                                   " BEGIN  " + Environment.NewLine +
                                   " RET_VAL=0;  " + Environment.NewLine +
                                   " END  " + Environment.NewLine +
                                   "   " + Environment.NewLine +
                                   " SUSPEND;  " + Environment.NewLine +
                                   "   " + Environment.NewLine +
                                   " END"; 



            // Once this text runs, callers of OPERATOR_PUT see the eleven input parameters
            // declared here and the single RET_VAL output. One SUSPEND on both branches means each
            // call returns exactly one row.
            return sqlProcedures;
        }

        /// <summary>
        /// Returns the text of a procedure that lists every computer-user link together with its
        /// computer name and user name.
        /// </summary>
        public string COMPUTER_USER_GET_ALL()
        {
            // The three tables are joined through WHERE equalities, which act as inner joins, so a
            // COMPUTER_USER_TABLE row whose computer or user is missing produces no output. There
            // is no ORDER BY, so row order is whatever the database returns. The FOR loop sends
            // each joined row through SUSPEND.
            string sqlProcedures =
                                     " CREATE PROCEDURE COMPUTER_USER_GET_ALL  " + Environment.NewLine +
                                     " RETURNS(  " + Environment.NewLine +
                                     "   COMPUTER_USER_ID INTEGER,  " + Environment.NewLine +
                                     "   COMPUTER_ID INTEGER,  " + Environment.NewLine +
                                     "   USER_ID INTEGER,  " + Environment.NewLine +
                                     "   COMPUTER_NAME VARCHAR(100),  " + Environment.NewLine +
                                     "   USER_NAME VARCHAR(100))  " + Environment.NewLine +
                                     " AS  " + Environment.NewLine +
                                     " BEGIN  " + Environment.NewLine +
                                     " FOR SELECT  " + Environment.NewLine +
                                     " CUT.COMPUTER_USER_ID,CUT.COMPUTER_ID, CUT.USER_ID,CT.COMPUTER_NAME,UT.USER_NAME  " + Environment.NewLine +
                                     " FROM  " + Environment.NewLine +
                                     " COMPUTER_USER_TABLE CUT,  " + Environment.NewLine +
                                     " COMPUTER_TABLE CT,  " + Environment.NewLine +
                                     " USER_TABLE UT  " + Environment.NewLine +
                                     " WHERE  " + Environment.NewLine +
                                     " CUT.COMPUTER_ID=CT.COMPUTER_ID  " + Environment.NewLine +
                                     " AND  " + Environment.NewLine +
                                     " CUT.USER_ID= UT.USER_ID  " + Environment.NewLine +
                                     " INTO   " + Environment.NewLine +
                                     " :COMPUTER_USER_ID,  " + Environment.NewLine +
                                     " :COMPUTER_ID,  " + Environment.NewLine +
                                     " :USER_ID,  " + Environment.NewLine +
                                     " :COMPUTER_NAME,  " + Environment.NewLine +
                                     " :USER_NAME  " + Environment.NewLine +
                                     "  DO  " + Environment.NewLine +
                                     "  BEGIN  " + Environment.NewLine +
                                     "    SUSPEND;  " + Environment.NewLine +
                                     "  END  " + Environment.NewLine +
                                     " END"; 

            // Computer and user names come back as VARCHAR(100). A stored value longer than that
            // would fail when it is assigned to the output parameter.
            return sqlProcedures;
        }

        /// <summary>
        /// Returns the text of a procedure that gives the earliest and latest VISITED_TIME in
        /// URL_LOG_TABLE.
        /// </summary>
        public string URL_LOG_GET_DATE_RANGE_BR()
        {
            // An aggregate SELECT without GROUP BY always yields one row, so SUSPEND sends exactly
            // one result. On an empty table MIN and MAX are NULL, so START_DATE and STOP_DATE both
            // come back NULL.
            string sqlProcedures = " CREATE PROCEDURE URL_LOG_GET_DATE_RANGE_BR  " + Environment.NewLine +
                                   " RETURNS(  " + Environment.NewLine +
                                   "   START_DATE TIMESTAMP,  " + Environment.NewLine +
                                   "   STOP_DATE TIMESTAMP)  " + Environment.NewLine +
                                   " AS  " + Environment.NewLine +
                                   " BEGIN  " + Environment.NewLine +
                                   "  SELECT  MIN(VISITED_TIME), MAX(VISITED_TIME) FROM URL_LOG_TABLE INTO :START_DATE,:STOP_DATE;  " + Environment.NewLine +
                                   "  SUSPEND;  " + Environment.NewLine +
                                   " END";
            // The range covers all users and computers, because the query has no WHERE clause.
            return sqlProcedures;
        }

        /// <summary>
        /// Returns ALTER text for the procedure that stores one URL visit unless the visit is
        /// rejected. The outcome is reported in RET_VAL.
        /// </summary>
        public string URL_LOG_TABLE_PUT_DETAILS_BR()
        {
            // RET_VAL is -1 when CUID is NULL or 0, and nothing is stored. Otherwise the exclude
            // list is checked only while SETTINGS_TABLE.ENABLE_UPLOAD_URLS is 0, a setting
            // separate from the ENABLE_EXCLUDE_LST flag read by the bandwidth report. With an
            // exclude entry 'ads' and that flag at 0, a URL containing 'Ads' gives URL_COUNT 1, so
            // RET_VAL stays 0 and no row is inserted. With the flag nonzero the count is 0, the
            // row is inserted and RET_VAL is 1. The settings subquery must return at most one row.
            string sqlProcedures = " ALTER PROCEDURE URL_LOG_TABLE_PUT_DETAILS_BR(  " + Environment.NewLine +
                                   "   RURLID INTEGER,  " + Environment.NewLine +
                                   "   URL VARCHAR(255),  " + Environment.NewLine +
                                   "   DURL VARCHAR(255),  " + Environment.NewLine +
                                   "   VT TIMESTAMP,  " + Environment.NewLine +
                                   "   SP INTEGER,  " + Environment.NewLine +
                                   "   BRID SMALLINT,  " + Environment.NewLine +
                                   "   CUID INTEGER,  " + Environment.NewLine +
                                   "   ACTIVE_PERIOD INTEGER)  " + Environment.NewLine +
                                   " RETURNS(  " + Environment.NewLine +
                                   "   RET_VAL INTEGER)  " + Environment.NewLine +
                                   " AS  " + Environment.NewLine +
                                   " DECLARE VARIABLE URL_COUNT INTEGER;  " + Environment.NewLine +
                                   " BEGIN  " + Environment.NewLine +
                                   "   RET_VAL=0;  " + Environment.NewLine +
                                   "   IF ((CUID IS NOT NULL) AND (CUID !=0)) THEN  " + Environment.NewLine +
                                   "   BEGIN  " + Environment.NewLine +
                                   "    SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE (SELECT ENABLE_UPLOAD_URLS FROM SETTINGS_TABLE) = 0 AND UPPER(:URL) LIKE '%' || UPPER(EXCLUDE_URL) || '%' INTO :URL_COUNT;  " + Environment.NewLine +
                                   "    IF (URL_COUNT = 0) THEN  " + Environment.NewLine +
                                   "    BEGIN  " + Environment.NewLine +
                                   "     INSERT INTO URL_LOG_TABLE ( COMPUTER_USER_ID, URL, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,BROWSER_ID,ACTIVE_PERIOD)  " + Environment.NewLine +
                                   "          VALUES( :CUID, :URL, :DURL, :VT, :SP, :BRID, :ACTIVE_PERIOD);  " + Environment.NewLine +
                                   "     RET_VAL=1;  " + Environment.NewLine +
                                   "    END  " + Environment.NewLine +
                                   "   END  " + Environment.NewLine +
                                   "   ELSE  " + Environment.NewLine +
                                   "   BEGIN  " + Environment.NewLine +
                                   "     RET_VAL=-1;  " + Environment.NewLine +
                                   "   END  " + Environment.NewLine +
                                   "    SUSPEND;  " + Environment.NewLine +
                                   " END";
            // A single SUSPEND runs on every path, so a caller selecting from the procedure always
            // receives one row carrying RET_VAL.
            return sqlProcedures;
        }
    }
}
