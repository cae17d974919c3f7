/*
 * Builds Firebird ALTER PROCEDURE scripts for seven stored procedures and returns each one as a
 * plain string. None of the methods opens a connection, so the caller must execute the returned
 * text, and ALTER PROCEDURE only succeeds where the procedure already exists in the target
 * database. Two scripts read schedules by joining a stored time of day to the fixed date 1970-1-1
 * and casting the result to TIMESTAMP. Two list the URLs linked to a group, one deletes a group's
 * blacklist entries for one URL, and two delete log rows chosen by a caller-built condition plus
 * per-weekday time fragments. The methods use no fields and can be called in any order.
 */
#region

using System;

using FirebirdSql.Data.FirebirdClient;

#endregion

namespace CalnoRa {
    public partial class clsUpgrade_4_2_0_5 {
        #region Procedure Generators

        /// <summary>
        /// Returns the DDL that redefines GROUP_GET_SHUTDOWN_SCH_PM, a selectable procedure that
        /// takes a GROUP_ID and yields one row for each GROUP_SHT_SCHEDULER_TABLE entry of that
        /// group. DAILY_WEEKLY, WEEKDAYS and SCH_TYPE pass through unchanged. A group with no
        /// scheduler rows gives an empty result set rather than an error, because the FOR SELECT
        /// loop never reaches SUSPEND. Because SUSPEND runs inside the loop, the procedure is read
        /// as a table, e.g. SELECT * FROM GROUP_GET_SHUTDOWN_SCH_PM(5), to get every row.
        /// </summary>
        public string GROUP_GET_SHUTDOWN_SCH_PM() {
            // The stored SCH_TIME is fetched into the VARCHAR(25) TEMP_SCH_TIME_STRING, prefixed
            // with TEMP_DATE and cast back, so every returned SCH_TIME carries the date
            // 1970-01-01. STARTDAY, STARTMONTH and STARTYEAR are INTEGER variables, so
            // concatenation renders them without padding and TEMP_DATE becomes '1970-1-1'. A
            // stored time whose text is '08:30:00' therefore becomes '1970-1-1 08:30:00' and is
            // cast to the timestamp 1970-01-01 08:30:00. A NULL stored time makes the
            // concatenation NULL, so that row's SCH_TIME is NULL. The Environment.NewLine
            // separators only add whitespace between the SQL lines.
            return (" ALTER PROCEDURE GROUP_GET_SHUTDOWN_SCH_PM(  " + Environment.NewLine +
                    "   GROUP_ID INTEGER)  " + Environment.NewLine +
                    " RETURNS(  " + Environment.NewLine + "   GROUP_SCHEDULER_ID INTEGER,  " +
                    Environment.NewLine + "   DAILY_WEEKLY SMALLINT,  " + Environment.NewLine +
                    "   WEEKDAYS SMALLINT,  " + Environment.NewLine + "   SCH_TYPE SMALLINT,  " +
                    Environment.NewLine + "   SCH_TIME TIMESTAMP)  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " DECLARE VARIABLE STARTDAY INTEGER;  " + Environment.NewLine +
                    " DECLARE VARIABLE STARTMONTH INTEGER;  " + Environment.NewLine +
                    " DECLARE VARIABLE STARTYEAR INTEGER;  " + Environment.NewLine +
                    " DECLARE VARIABLE TEMP_DATE VARCHAR(25);  " + Environment.NewLine +
                    " DECLARE VARIABLE TEMP_SCH_TIME VARCHAR(25);  " + Environment.NewLine +
                    " DECLARE VARIABLE TEMP_SCH_TIME_STRING VARCHAR(25);  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " /* GETS SHUTDOWN SCHEDULER DETAILS OF A GROUP */  " + Environment.NewLine +
                    "   STARTDAY='1';  " + Environment.NewLine +
                    "   STARTMONTH='1';  " + Environment.NewLine +
                    "   STARTYEAR='1970';  " + Environment.NewLine +
                    "   TEMP_DATE=STARTYEAR||'-'||STARTMONTH||'-'||STARTDAY;  " + Environment.NewLine +
                    "     " + Environment.NewLine + "  FOR SELECT GROUP_SCHEDULER_ID,  " +
                    Environment.NewLine + "              DAILY_WEEKLY,  " + Environment.NewLine +
                    "              WEEKDAYS,  " + Environment.NewLine + "              SCH_TYPE,  " +
                    Environment.NewLine + "              SCH_TIME  " + Environment.NewLine +
                    "       FROM GROUP_SHT_SCHEDULER_TABLE WHERE GROUP_ID = :GROUP_ID  " +
                    Environment.NewLine + "       INTO   :GROUP_SCHEDULER_ID,  " +
                    Environment.NewLine + "              :DAILY_WEEKLY,  " + Environment.NewLine +
                    "              :WEEKDAYS,  " + Environment.NewLine + "              :SCH_TYPE,  " +
                    Environment.NewLine + "              :TEMP_SCH_TIME_STRING  " + Environment.NewLine +
                    "   DO  " + Environment.NewLine + "       BEGIN  " + Environment.NewLine +
                    "         TEMP_SCH_TIME=TEMP_DATE||' '|| :TEMP_SCH_TIME_STRING;  " +
                    Environment.NewLine +
                    "         SCH_TIME=CAST(TEMP_SCH_TIME AS TIMESTAMP);  " + Environment.NewLine +
                    "         SUSPEND;  " + Environment.NewLine + "       END  " + Environment.NewLine +
                    " END");
        }

        /// <summary>
        /// Returns the DDL for GROUP_TRACK_SCH_GET_BR, the tracking-schedule counterpart of the
        /// shutdown reader. It takes a GROUP_ID and emits one row for each
        /// GROUP_TRACK_SCHEDULER_TABLE entry of that group. It converts both SCH_START and SCH_STOP
        /// and passes DAILY_WEEKLY_MONTHLY, WEEKDAYS and MONTHS through as stored. WEEKDAYS is
        /// declared INTEGER here but SMALLINT in GROUP_GET_SHUTDOWN_SCH_PM, so code reading both
        /// result sets sees two different column types. An unknown group yields no rows.
        /// </summary>
        public string GROUP_TRACK_SCH_GET_BR() {
            // Both stored times go through the same steps: they are read as text into the
            // VARCHAR(25) temporaries, prefixed with '1970-1-1 ', and cast to TIMESTAMP. A start
            // stored as '09:00:00' and a stop stored as '17:30:00' come back as 1970-01-01
            // 09:00:00 and 1970-01-01 17:30:00, so start and stop can be compared as timestamps on
            // one shared day. If either stored value is NULL, only that column of the row becomes
            // NULL. The other column is still converted and the row is still returned.
            return (" ALTER PROCEDURE GROUP_TRACK_SCH_GET_BR(  " + Environment.NewLine +
                    "   GROUP_ID INTEGER)  " + Environment.NewLine + " RETURNS(  " +
                    Environment.NewLine + "   GROUP_SCHEDULER_ID INTEGER,  " + Environment.NewLine +
                    "   SCH_START TIMESTAMP,  " + Environment.NewLine + "   SCH_STOP TIMESTAMP,  " +
                    Environment.NewLine + "   DAILY_WEEKLY_MONTHLY SMALLINT,  " +
                    Environment.NewLine + "   WEEKDAYS INTEGER,  " + Environment.NewLine + "   MONTHS INTEGER)  " +
                    Environment.NewLine + " AS  " + Environment.NewLine +
                    " DECLARE VARIABLE STARTDAY INTEGER;  " + Environment.NewLine +
                    " DECLARE VARIABLE STARTMONTH INTEGER;  " + Environment.NewLine +
                    " DECLARE VARIABLE STARTYEAR INTEGER;  " + Environment.NewLine +
                    " DECLARE VARIABLE TEMP_DATE VARCHAR(25);  " + Environment.NewLine +
                    " DECLARE VARIABLE TEMP_START_TIME VARCHAR(25);  " + Environment.NewLine +
                    " DECLARE VARIABLE TEMP_STOP_TIME VARCHAR(25);  " + Environment.NewLine +
                    " DECLARE VARIABLE TEMP_SCH_START_STRING VARCHAR(25);  " + Environment.NewLine +
                    " DECLARE VARIABLE TEMP_SCH_STOP_STRING VARCHAR(25);  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " /* GETS SCHEDULER DETAILS OF A GROUP */  " + Environment.NewLine + "   " +
                    Environment.NewLine + "   STARTDAY='1';  " + Environment.NewLine +
                    "   STARTMONTH='1';  " + Environment.NewLine + "   STARTYEAR='1970';  " +
                    Environment.NewLine + "   TEMP_DATE=STARTYEAR||'-'||STARTMONTH||'-'||STARTDAY;  " +
                    Environment.NewLine + "     " + Environment.NewLine +
                    "   FOR SELECT GROUP_SCHEDULER_ID,  " + Environment.NewLine +
                    "              SCH_START,  " + Environment.NewLine +
                    "              SCH_STOP,  " + Environment.NewLine +
                    "              DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                    "              WEEKDAYS,  " + Environment.NewLine +
                    "              MONTHS  " + Environment.NewLine +
                    "       FROM GROUP_TRACK_SCHEDULER_TABLE WHERE GROUP_ID = :GROUP_ID  " +
                    Environment.NewLine + "       INTO :GROUP_SCHEDULER_ID,  " +
                    Environment.NewLine + "            :TEMP_SCH_START_STRING,  " +
                    Environment.NewLine + "            :TEMP_SCH_STOP_STRING,  " + Environment.NewLine +
                    "            :DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                    "            :WEEKDAYS,  " + Environment.NewLine + "            :MONTHS  " +
                    Environment.NewLine + "   DO  " + Environment.NewLine + "       BEGIN  " +
                    Environment.NewLine +
                    "         TEMP_START_TIME=TEMP_DATE||' '|| :TEMP_SCH_START_STRING;  " +
                    Environment.NewLine + "         TEMP_STOP_TIME=TEMP_DATE||' '||TEMP_SCH_STOP_STRING;  " +
                    Environment.NewLine +
                    "         SCH_START=CAST(TEMP_START_TIME AS TIMESTAMP);  " + Environment.NewLine +
                    "         SCH_STOP=CAST(TEMP_STOP_TIME AS TIMESTAMP);  " + Environment.NewLine +
                    "         SUSPEND;  " + Environment.NewLine + "       END  " + Environment.NewLine +
                    " END");
        }

        /// <summary>
        /// Returns the DDL for SP_GET_ALL_BLACKLIST. The procedure takes a GROUP_ID and yields the
        /// URL text of every GROUP_BLACKLIST_TABLE row for that group, one result row per match. It
        /// changes no data.
        /// </summary>
        public string SP_GET_ALL_BLACKLIST() {
            // The comma join with U.URL_ID = W.URL_ID acts as an inner join. A blacklist row whose
            // URL_ID has no URL_TABLE row is left out, and two blacklist rows pointing at the same
            // URL return that URL twice. An unknown GROUP_ID produces an empty result, not an
            // error. The output column is VARCHAR(190) CHARACTER SET NONE, so the URL bytes are
            // passed back without character-set conversion.
            return (" ALTER PROCEDURE SP_GET_ALL_BLACKLIST(  " + Environment.NewLine +
                    "   GROUP_ID INTEGER)  " + Environment.NewLine + " RETURNS(  " + Environment.NewLine +
                    "   URL VARCHAR(190) CHARACTER SET NONE)  " + Environment.NewLine + " AS  " +
                    Environment.NewLine + " BEGIN  " + Environment.NewLine +
                    "   /* RETRIEVES ALL BLOCKED URLS FOR THE SPECIFIED USER/COMPUTER  */  " +
                    Environment.NewLine + "    FOR SELECT U.URL FROM GROUP_BLACKLIST_TABLE W, URL_TABLE U  " +
                    Environment.NewLine + "    WHERE   " + Environment.NewLine + "    U.URL_ID = W.URL_ID   " +
                    Environment.NewLine + "    AND  " + Environment.NewLine + "    W.GROUP_ID = :GROUP_ID  " +
                    Environment.NewLine + "    INTO :URL  " + Environment.NewLine + "    DO  " +
                    Environment.NewLine + "    BEGIN  " + Environment.NewLine +
                    "       SUSPEND;  " + Environment.NewLine + "    END  " +
                    Environment.NewLine + " END ");
        }

        /// <summary>
        /// Returns the DDL for SP_GET_ALL_WHITELIST. It is built the same way as
        /// SP_GET_ALL_BLACKLIST but reads GROUP_WHITELIST_TABLE, so it yields the allowed URLs of
        /// one group rather than the blocked ones.
        /// </summary>
        public string SP_GET_ALL_WHITELIST() {
            // The join rules match the blacklist reader: only whitelist rows with a matching
            // URL_TABLE row appear, duplicate links repeat the URL, and a group with no entries
            // returns no rows. The RETURNS clause is identical to SP_GET_ALL_BLACKLIST, so both
            // procedures yield the same single URL column. The extra blank lines inside the string
            // only add whitespace to the procedure source.
            return (" ALTER PROCEDURE SP_GET_ALL_WHITELIST(  " + Environment.NewLine +
                    "   GROUP_ID INTEGER)  " + Environment.NewLine + " RETURNS(  " + Environment.NewLine +
                    "   URL VARCHAR(190) CHARACTER SET NONE)  " + Environment.NewLine + " AS  " +
                    Environment.NewLine + " BEGIN  " + Environment.NewLine +
                    "   /* RETRIEVES ALL ALLOWED URLS FOR THE SPECIFIED USER/COMPUTER  */  " +
                    Environment.NewLine + "     " + Environment.NewLine +
                    "    FOR SELECT U.URL FROM GROUP_WHITELIST_TABLE W, URL_TABLE U  " +
                    Environment.NewLine + "    WHERE   " + Environment.NewLine + "    U.URL_ID = W.URL_ID   " +
                    Environment.NewLine + "    AND  " + Environment.NewLine + "    W.GROUP_ID = :GROUP_ID  " +
                    Environment.NewLine + "    INTO :URL  " + Environment.NewLine + "    DO  " +
                    Environment.NewLine + "    BEGIN  " + Environment.NewLine +
                    "       SUSPEND;  " + Environment.NewLine + "    END  " + Environment.NewLine +
                    "    " + Environment.NewLine + " END");
        }

        #endregion

        /// <summary>
        /// Returns the DDL for BLACKLIST_REMOVE_BC, which removes a URL from one group's blacklist.
        /// It looks the URL up in URL_TABLE by exact text and deletes every GROUP_BLACKLIST_TABLE
        /// row that links that URL to the given GROUP_ID. It then reports through RET_VAL whether
        /// anything was deleted. The URL_TABLE row itself is not deleted, so other groups'
        /// blacklist and whitelist entries for the same URL remain.
        /// </summary>
        public string BLACKLIST_REMOVE_BC() {
            // RET_VAL starts at 0 and is set to 1 on the first deletion; later matches leave it at
            // 1, so it is a yes/no flag, not a count. SUSPEND sits after the loop, so each call
            // emits exactly one row unless an error aborts it. For example, RET_VAL is 0 for a URL
            // not on the group's list and 1 when two duplicate blacklist rows were both removed.
            // The IS NOT NULL test skips any fetched row whose BLACKLIST_ID is NULL.
            return (" ALTER PROCEDURE BLACKLIST_REMOVE_BC(  " + Environment.NewLine +
                    "   GROUP_ID INTEGER,  " + Environment.NewLine +
                    "   URL VARCHAR(100) CHARACTER SET NONE)  " + Environment.NewLine + " RETURNS(  " +
                    Environment.NewLine + "   RET_VAL INTEGER)  " + Environment.NewLine + " AS  " +
                    Environment.NewLine + " DECLARE VARIABLE BLACKLIST_ID INTEGER;  " +
                    Environment.NewLine + " BEGIN  " + Environment.NewLine + " RET_VAL=0;  " +
                    Environment.NewLine +
                    "     FOR SELECT G.BLACKLIST_ID FROM GROUP_BLACKLIST_TABLE G, URL_TABLE U WHERE U.URL = :URL  AND G.URL_ID = U.URL_ID AND G.GROUP_ID = :GROUP_ID INTO :BLACKLIST_ID  " +
                    Environment.NewLine + "     DO  " + Environment.NewLine + "     BEGIN  " +
                    Environment.NewLine + "       IF (BLACKLIST_ID IS NOT NULL) THEN  " + Environment.NewLine +
                    "       BEGIN  " + Environment.NewLine +
                    "            DELETE FROM GROUP_BLACKLIST_TABLE  " + Environment.NewLine +
                    "            WHERE  " + Environment.NewLine + "            (BLACKLIST_ID = :BLACKLIST_ID);  " +
                    Environment.NewLine + "            RET_VAL = 1;  " + Environment.NewLine +
                    "            /* SELECT U.URL_ID FROM URL_TABLE U  WHERE URL = :URL INTO :RET_VAL; */  " +
                    Environment.NewLine + "       END  " + Environment.NewLine + "     END  " +
                    Environment.NewLine + "  SUSPEND;  " + Environment.NewLine + " END");
        }


        /// <summary>
        /// Returns the DDL for BW_LOG_REMOVE_BR. It deletes BW_LOG_TABLE rows chosen by a
        /// caller-supplied WHERE fragment plus optional per-weekday time fragments, and returns in
        /// RECCOUNT how many rows matched. When CUSTOM_TYPE = 1 the log is joined to
        /// GROUP_USER_VIEW_BR. Any other value, NULL included because NULL = 1 is not true, joins
        /// GROUP_PC_VIEW_BR instead. In both branches the join is on COMPUTER_USER_ID, and a SELECT
        /// and a COUNT query are built from identical text, so both describe the same rows.
        /// </summary>
        public string BW_LOG_REMOVE_BR() {
            // STRCONDITION follows 'ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' with no connector,
            // so a non-empty value must begin with its own AND. A NULL value turns both queries
            // NULL, since || with NULL yields NULL. Day fragments are wrapped in parentheses and
            // OR-joined Monday to Saturday, then Sunday; empty or NULL fragments are skipped
            // because IIF treats an unknown comparison as false. With only STRMONDAY 'A' and
            // STRFRIDAY 'B', the text ' AND((A) OR (B))' is appended. The count runs before the
            // delete, because afterwards the matched rows would be gone. The SELECT is then
            // wrapped as 'DELETE FROM BW_LOG_TABLE WHERE BW_LOG_ID IN ( ' || query || ')'.
            return (" ALTER PROCEDURE BW_LOG_REMOVE_BR(  " + Environment.NewLine +
                    "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   CUSTOM_TYPE SMALLINT,  " + Environment.NewLine +
                    "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine +
                    " RETURNS(  " + Environment.NewLine + "   RECCOUNT INTEGER)  " + Environment.NewLine +
                    " AS  " + Environment.NewLine + " DECLARE VARIABLE STRQRY VARCHAR(32000);  " +
                    Environment.NewLine + " DECLARE VARIABLE STRQRY_COUNT VARCHAR(32000);  " +
                    Environment.NewLine + " DECLARE VARIABLE DELQUERY VARCHAR(50);  " + Environment.NewLine +
                    " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
                    " DECLARE VARIABLE BWHLOGID INTEGER;  " + Environment.NewLine + " BEGIN  " +
                    Environment.NewLine + "   " + Environment.NewLine + "     RECCOUNT = 0;  " +
                    Environment.NewLine + "     STRTIME = '';  " +
                    Environment.NewLine +
                    "     /* DELQUERY = 'DELETE FROM BW_LOG_TABLE WHERE BW_LOG_ID =';*/  " +
                    Environment.NewLine + "    DELQUERY = 'DELETE FROM BW_LOG_TABLE WHERE BW_LOG_ID IN ( ';  " +
                    Environment.NewLine + "     IF (CUSTOM_TYPE = 1) THEN  " + Environment.NewLine +
                    "     BEGIN  " + Environment.NewLine + "     /* USER MODE */  " + Environment.NewLine +
                    "    /* STRQRY =   'SELECT BW_LOG_ID FROM BW_LOG_TABLE ULT, GROUP_TABLE GT, USER_TABLE, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT WHERE '  " +
                    Environment.NewLine +
                    "                || ' GT.GROUP_ID = USER_TABLE.GROUP_ID AND CUT.COMPUTER_USER_ID = ULT.COMPUTER_USER_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID'  " +
                    Environment.NewLine +
                    "                || ' AND CUT.USER_ID=USER_TABLE.USER_ID ';*/  " +
                    Environment.NewLine + "   " + Environment.NewLine +
                    "     STRQRY =   'SELECT BW_LOG_ID FROM BW_LOG_TABLE ULT,GROUP_USER_VIEW_BR GV  WHERE '  " +
                    Environment.NewLine +
                    "                || ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " +
                    Environment.NewLine + "                  " + Environment.NewLine +
                    "     STRQRY_COUNT=   'SELECT COUNT(BW_LOG_ID) FROM BW_LOG_TABLE ULT,GROUP_USER_VIEW_BR GV  WHERE '  " +
                    Environment.NewLine +
                    "                || ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " +
                    Environment.NewLine + "   " + Environment.NewLine + "     END  " + Environment.NewLine +
                    "     ELSE  " + Environment.NewLine + "     BEGIN  " + Environment.NewLine +
                    "     /* PC MODE */  " + Environment.NewLine +
                    "     /*STRQRY =   'SELECT BW_LOG_ID FROM BW_LOG_TABLE ULT, GROUP_TABLE GT, COMPUTER_TABLE, USER_TABLE,COMPUTER_USER_TABLE CUT WHERE '  " +
                    Environment.NewLine +
                    "                || ' GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND CUT.COMPUTER_USER_ID = ULT.COMPUTER_USER_ID  AND USER_TABLE.USER_ID=CUT.USER_ID'  " +
                    Environment.NewLine +
                    "                || ' AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ';*/  " +
                    Environment.NewLine + "   " + Environment.NewLine +
                    "     STRQRY =   'SELECT BW_LOG_ID FROM BW_LOG_TABLE ULT,GROUP_PC_VIEW_BR GV  WHERE '  " +
                    Environment.NewLine +
                    "                || ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " +
                    Environment.NewLine + "                  " + Environment.NewLine +
                    "     STRQRY_COUNT =   'SELECT COUNT(BW_LOG_ID) FROM BW_LOG_TABLE ULT,GROUP_PC_VIEW_BR GV  WHERE '  " +
                    Environment.NewLine +
                    "                || ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " +
                    Environment.NewLine + "   " + Environment.NewLine + "     END  " +
                    Environment.NewLine + "   " + Environment.NewLine +
                    "     STRQRY = STRQRY || :STRCONDITION;  " + Environment.NewLine +
                    "     STRQRY_COUNT = STRQRY_COUNT || :STRCONDITION;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "     STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " +
                    Environment.NewLine +
                    "     STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " +
                    Environment.NewLine +
                    "     STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " +
                    Environment.NewLine +
                    "     STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " +
                    Environment.NewLine +
                    "     STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " +
                    Environment.NewLine +
                    "     STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " +
                    Environment.NewLine +
                    "     STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " +
                    Environment.NewLine + "   " + Environment.NewLine +
                    "     IF (STRTIME <> '') THEN  " + Environment.NewLine + "     BEGIN  " +
                    Environment.NewLine +
                    "          STRQRY = STRQRY || ' AND(' || STRTIME || ')';  " +
                    Environment.NewLine +
                    "          STRQRY_COUNT = STRQRY_COUNT || ' AND(' || STRTIME || ')';  " +
                    Environment.NewLine + "     END  " + Environment.NewLine + "   " +
                    Environment.NewLine +
                    "     /*FOR EXECUTE STATEMENT (STRQRY) INTO :BWHLOGID DO  " +
                    Environment.NewLine + "     BEGIN  " + Environment.NewLine +
                    "          EXECUTE STATEMENT (DELQUERY || :BWHLOGID);  " + Environment.NewLine +
                    "          RECCOUNT = RECCOUNT + 1;  " + Environment.NewLine + "     END*/  " +
                    Environment.NewLine + "       " + Environment.NewLine +
                    "     EXECUTE STATEMENT (STRQRY_COUNT) INTO :RECCOUNT;  " + Environment.NewLine +
                    "     STRQRY=DELQUERY || STRQRY|| ')';  " + Environment.NewLine +
                    "     EXECUTE STATEMENT (STRQRY);  " + Environment.NewLine + "     SUSPEND;  " +
                    Environment.NewLine + " END");
        }


        /// <summary>
        /// Returns the DDL for URLS_REMOVE_BR, the URL_LOG_TABLE version of BW_LOG_REMOVE_BR. It
        /// has the same parameters and uses GROUP_USER_VIEW_BR when CUSTOM_TYPE = 1 and
        /// GROUP_PC_VIEW_BR otherwise. It follows the same count-then-delete order, and RECCOUNT
        /// again holds the number of matching rows counted before the delete. The two procedures
        /// assemble the weekday filter with different text, so a change to one needs repeating
        /// separately in the other.
        /// </summary>
        public string URLS_REMOVE_BR() {
            // Day fragments are chained with IF blocks instead of IIF. The first non-empty
            // fragment, in the order Monday to Saturday then Sunday, becomes STRTIME, and each
            // later one is appended after ' OR ' without its own parentheses. With STRTUESDAY 'A'
            // and STRSUNDAY 'B', both queries gain ' AND(A OR B)'. STRTIME has no initial value,
            // so it stays NULL until a fragment is assigned. Because NULL <> '' is not true, the
            // first assignment and the final IF both behave as if STRTIME were empty. As in
            // BW_LOG_REMOVE_BR, STRCONDITION must open with its own AND.
            return
                (" ALTER PROCEDURE URLS_REMOVE_BR(  " + Environment.NewLine +
                 "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + Environment.NewLine +
                 "   CUSTOM_TYPE SMALLINT,  " + Environment.NewLine +
                 "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                 "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                 "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                 "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                 "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                 "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                 "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine +
                 " RETURNS(  " + Environment.NewLine + "   RECCOUNT INTEGER)  " + Environment.NewLine +
                 " AS  " + Environment.NewLine + " DECLARE VARIABLE STRQRY VARCHAR(32000);  " +
                 Environment.NewLine + " DECLARE VARIABLE STRQRY_COUNT VARCHAR(32000);  " +
                 Environment.NewLine + " DECLARE VARIABLE DELQUERY VARCHAR(50);  " + Environment.NewLine +
                 " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
                 " DECLARE VARIABLE URLLOGID INTEGER;  " + Environment.NewLine + " BEGIN  " +
                 Environment.NewLine + "   " + Environment.NewLine + "     RECCOUNT = 0;  " + Environment.NewLine +
                 "      /* DELQUERY = 'DELETE FROM URL_LOG_TABLE WHERE URL_LOG_ID =';*/  " +
                 Environment.NewLine +
                 "     DELQUERY = 'DELETE FROM URL_LOG_TABLE WHERE URL_LOG_ID IN (';  " +
                 Environment.NewLine + "     IF (CUSTOM_TYPE = 1) THEN  " + Environment.NewLine +
                 "     BEGIN  " + Environment.NewLine + "     /* USER MODE */  " + Environment.NewLine +
                 "    /* STRQRY =   'SELECT URL_LOG_ID FROM URL_LOG_TABLE ULT, GROUP_TABLE GT, USER_TABLE, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT WHERE '  " +
                 Environment.NewLine +
                 "                || ' GT.GROUP_ID = USER_TABLE.GROUP_ID AND CUT.COMPUTER_USER_ID = ULT.COMPUTER_USER_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID'  " +
                 Environment.NewLine +
                 "                || ' AND CUT.USER_ID=USER_TABLE.USER_ID ';*/  " +
                 Environment.NewLine + "   " + Environment.NewLine +
                 "     STRQRY =   'SELECT URL_LOG_ID FROM URL_LOG_TABLE ULT,GROUP_USER_VIEW_BR GV  WHERE '  " +
                 Environment.NewLine +
                 "                || ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " +
                 Environment.NewLine + "                  " + Environment.NewLine +
                 "     STRQRY_COUNT =   'SELECT COUNT(URL_LOG_ID) FROM URL_LOG_TABLE ULT,GROUP_USER_VIEW_BR GV  WHERE '  " +
                 Environment.NewLine +
                 "                || ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " +
                 Environment.NewLine + "   " + Environment.NewLine + "     END  " + Environment.NewLine +
                 "     ELSE  " + Environment.NewLine + "     BEGIN  " + Environment.NewLine +
                 "     /* PC MODE */  " + Environment.NewLine +
                 " /*    STRQRY =   'SELECT URL_LOG_ID FROM URL_LOG_TABLE ULT,GROUP_TABLE GT, COMPUTER_TABLE, USER_TABLE ,COMPUTER_USER_TABLE CUT WHERE '  " +
                 Environment.NewLine +
                 "                || ' GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND CUT.COMPUTER_USER_ID = ULT.COMPUTER_USER_ID AND USER_TABLE.USER_ID=CUT.USER_ID'  " +
                 Environment.NewLine +
                 "                || ' AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ';*/  " +
                 Environment.NewLine + "   " + Environment.NewLine +
                 "      STRQRY =   'SELECT URL_LOG_ID FROM URL_LOG_TABLE ULT,GROUP_PC_VIEW_BR GV  WHERE '  " +
                 Environment.NewLine +
                 "                || ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " +
                 Environment.NewLine + "                  " + Environment.NewLine +
                 "      STRQRY_COUNT =   'SELECT COUNT(URL_LOG_ID) FROM URL_LOG_TABLE ULT,GROUP_PC_VIEW_BR GV  WHERE '  " +
                 Environment.NewLine +
                 "                || ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " +
                 Environment.NewLine + "   " + Environment.NewLine + "     END  " + Environment.NewLine +
                 "   " + Environment.NewLine + "     STRQRY = STRQRY || :STRCONDITION;  " +
                 Environment.NewLine + "     STRQRY_COUNT = STRQRY_COUNT || :STRCONDITION;  " +
                 Environment.NewLine + "   " + Environment.NewLine + "     IF (STRMONDAY <> '') THEN  " +
                 Environment.NewLine + "     BEGIN  " + Environment.NewLine +
                 "      STRTIME = :STRMONDAY;  " + Environment.NewLine + "     END  " +
                 Environment.NewLine + "   " + Environment.NewLine + "     IF (STRTUESDAY <> '' ) THEN  " +
                 Environment.NewLine + "     BEGIN  " + Environment.NewLine + "     IF (STRTIME <> '') THEN  " +
                 Environment.NewLine + "        BEGIN  " + Environment.NewLine +
                 "           STRTIME = STRTIME || ' OR ' || :STRTUESDAY;  " + Environment.NewLine +
                 "        END  " + Environment.NewLine + "        ELSE  " + Environment.NewLine +
                 "        BEGIN  " + Environment.NewLine + "            STRTIME = :STRTUESDAY;  " +
                 Environment.NewLine + "        END  " + Environment.NewLine + "     END  " +
                 Environment.NewLine + "   " + Environment.NewLine +
                 "     IF (STRWEDNESDAY <> '' ) THEN  " + Environment.NewLine + "     BEGIN  " +
                 Environment.NewLine + "     IF (STRTIME <> '') THEN  " + Environment.NewLine +
                 "        BEGIN  " + Environment.NewLine +
                 "           STRTIME = STRTIME || ' OR ' || :STRWEDNESDAY;  " + Environment.NewLine +
                 "        END  " + Environment.NewLine + "        ELSE  " + Environment.NewLine +
                 "        BEGIN  " + Environment.NewLine + "            STRTIME = :STRWEDNESDAY;  " +
                 Environment.NewLine + "        END  " + Environment.NewLine + "     END  " +
                 Environment.NewLine + "   " + Environment.NewLine + "     IF (STRTHURSDAY <> '' ) THEN  " +
                 Environment.NewLine + "     BEGIN  " + Environment.NewLine + "     IF (STRTIME <> '') THEN  " +
                 Environment.NewLine + "        BEGIN  " + Environment.NewLine +
                 "           STRTIME = STRTIME || ' OR ' || :STRTHURSDAY;  " + Environment.NewLine +
                 "        END  " + Environment.NewLine + "        ELSE  " + Environment.NewLine +
                 "        BEGIN  " + Environment.NewLine + "            STRTIME = :STRTHURSDAY;  " +
                 Environment.NewLine + "        END  " + Environment.NewLine + "     END  " +
                 Environment.NewLine + "   " + Environment.NewLine + "     IF (STRFRIDAY <> '' ) THEN  " +
                 Environment.NewLine + "     BEGIN  " + Environment.NewLine + "     IF (STRTIME <> '') THEN  " +
                 Environment.NewLine + "        BEGIN  " + Environment.NewLine +
                 "           STRTIME = STRTIME || ' OR ' || :STRFRIDAY;  " + Environment.NewLine +
                 "        END  " + Environment.NewLine + "        ELSE  " + Environment.NewLine +
                 "        BEGIN  " + Environment.NewLine + "            STRTIME = :STRFRIDAY;  " +
                 Environment.NewLine + "        END  " + Environment.NewLine + "     END  " +
                 Environment.NewLine + "   " + Environment.NewLine +
                 "     IF (STRSATURDAY <> '' ) THEN  " + Environment.NewLine + "     BEGIN  " +
                 Environment.NewLine + "     IF (STRTIME <> '') THEN  " + Environment.NewLine +
                 "        BEGIN  " + Environment.NewLine +
                 "           STRTIME = STRTIME || ' OR ' || :STRSATURDAY;  " + Environment.NewLine +
                 "        END  " + Environment.NewLine + "        ELSE  " + Environment.NewLine +
                 "        BEGIN  " + Environment.NewLine + "            STRTIME = :STRSATURDAY;  " +
                 Environment.NewLine + "        END  " + Environment.NewLine + "     END  " +
                 Environment.NewLine + "   " + Environment.NewLine +
                 "      IF (STRSUNDAY <> '' ) THEN  " + Environment.NewLine + "     BEGIN  " +
                 Environment.NewLine + "     IF (STRTIME <> '') THEN  " + Environment.NewLine +
                 "        BEGIN  " + Environment.NewLine +
                 "           STRTIME = STRTIME || ' OR ' || :STRSUNDAY;  " + Environment.NewLine +
                 "        END  " + Environment.NewLine + "        ELSE  " + Environment.NewLine +
                 "        BEGIN  " + Environment.NewLine + "            STRTIME = :STRSUNDAY;  " +
                 Environment.NewLine + "        END  " + Environment.NewLine + "     END  " +
                 Environment.NewLine + "   " + Environment.NewLine +
                 "       IF (STRTIME <> '') THEN  " + Environment.NewLine + "     BEGIN  " +
                 Environment.NewLine + "          STRQRY = STRQRY || ' AND(' || :STRTIME || ')';  " +
                 Environment.NewLine + "          STRQRY_COUNT = STRQRY_COUNT || ' AND(' || :STRTIME || ')';  " +
                 Environment.NewLine + "     END  " + Environment.NewLine + "   " + Environment.NewLine +
                 "   /*  FOR EXECUTE STATEMENT (STRQRY) INTO :URLLOGID DO  " + Environment.NewLine +
                 "     BEGIN  " + Environment.NewLine +
                 "         EXECUTE STATEMENT (DELQUERY || :URLLOGID);  " + Environment.NewLine +
                 "          RECCOUNT = RECCOUNT + 1;  " + Environment.NewLine + "     END*/  " +
                 Environment.NewLine + "     EXECUTE STATEMENT (STRQRY_COUNT) INTO :RECCOUNT;  " +
                 Environment.NewLine +
                 "     STRQRY=DELQUERY || STRQRY|| ')';  " + Environment.NewLine +
                 "     EXECUTE STATEMENT (STRQRY);  " + Environment.NewLine + "     SUSPEND;  " +
                 Environment.NewLine + " END");
        }
    }
}
