/*
 * Builds the text of six ALTER PROCEDURE statements, one per public method. Each method joins
 * literal lines with Environment.NewLine and returns the result without running it or touching any
 * field. The methods share no state and need no call order. Each script replaces a named
 * procedure's parameters and body, so under SQL ALTER rules that procedure must already exist
 * where the script is executed. The procedures cover hourly per-user browsing totals,
 * computer-name lookups by user or computer within groups, per-user or per-computer URL block and
 * allow lists, and a top-N ranking of computers from device log counts.
 */
using System;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
        /// <summary>
        /// Returns the script for a selectable procedure that reads rows from
        /// GET_BROWSING_HOUR_USER, passing all six of its own inputs straight through. It sums
        /// sessionperiod per user group, user and VISITED_TIME and emits one converted row per
        /// group through SUSPEND. Grouping is on the exact VISITED_TIME value, so only rows with
        /// equal times merge, and rows come out in ascending visit-time order.
        /// </summary>
        public string HOURLY_BROWSING_GET_USERDATA_BR()
        {
            // The summed value is integer-divided by 60 and rounded up only when the remainder
            // exceeds 30, so 150 gives 2 (remainder 30) and 151 gives 3 (remainder 31). A sum of
            // zero or below becomes 0, and results above 60 are capped, so 4000 gives 66, then 67,
            // then 60. VISITEDTIME is the hour of the visit time joined with ':00', so 09:45
            // becomes '9:00' with no leading zero; values up to '23:00' fit the five-character
            // return column.
            string strqry = " ALTER PROCEDURE HOURLY_BROWSING_GET_USERDATA_BR(  " + Environment.NewLine +
                           "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine +
                           "   BROWSE_DATE DATE,  " + Environment.NewLine +
                           "   STRRANGE VARCHAR(1000) CHARACTER SET NONE,  " + Environment.NewLine +
                           "   IDLE_TIME_STATUS SMALLINT,  " + Environment.NewLine +
                           "   DISPLAY_IDLETIME_URLS SMALLINT,  " + Environment.NewLine +
                           "   IDLE_TIME INTEGER)  " + Environment.NewLine +
                           " RETURNS(  " + Environment.NewLine +
                           "   USERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
                           "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +
                           "   SESSIONPERIOD INTEGER,  " + Environment.NewLine +
                           "   VISITEDTIME VARCHAR(5) CHARACTER SET NONE)  " + Environment.NewLine +
                           " AS  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMPTIME TIME;  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMPSESSION INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMPSESSION2 INTEGER;  " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           "  FOR  SELECT USERGROUPNAME, USERNAME, VISITED_TIME, sum(sessionperiod) AS SESSIONPERIOD from  " + Environment.NewLine +
                           "  GET_BROWSING_HOUR_USER(:STRCONDITION, :BROWSE_DATE, :STRRANGE, :IDLE_TIME_STATUS, :DISPLAY_IDLETIME_URLS,:IDLE_TIME)  " + Environment.NewLine +
                           "  group BY  USERGROUPNAME, USERNAME, VISITED_TIME order by VISITED_TIME  " + Environment.NewLine +
                           "  INTO  " + Environment.NewLine +
                           "  :USERGROUPNAME, :USERNAME, :TEMPTIME, :TEMPSESSION2  " + Environment.NewLine +
                           "  DO  " + Environment.NewLine +
                           "  BEGIN  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           " IF (TEMPSESSION2 > 0) THEN  " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           "      SESSIONPERIOD =  TEMPSESSION2 / 60;  " + Environment.NewLine +
                           "      TEMPSESSION = SESSIONPERIOD * 60;  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           "      IF ((TEMPSESSION2 - TEMPSESSION)> 30) THEN  " + Environment.NewLine +
                           "      BEGIN  " + Environment.NewLine +
                           "           SESSIONPERIOD = SESSIONPERIOD +1;  " + Environment.NewLine +
                           "      END  " + Environment.NewLine +
                           " END  " + Environment.NewLine +
                           " ELSE  " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine +
                           "      SESSIONPERIOD = 0;  " + Environment.NewLine +
                           " END  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           " IF (SESSIONPERIOD > 60) THEN  " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine +
                           " SESSIONPERIOD = 60;  " + Environment.NewLine +
                           " END  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           " VISITEDTIME = EXTRACT(HOUR FROM TEMPTIME) || ':00';  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           " SUSPEND;  " + Environment.NewLine +
                           " END  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           " END;";
            return strqry;

        }//HOURLY_BROWSING_GET_USERDATA_BR()

        /// <summary>
        /// Returns the script for a lookup of computer names whose query is assembled as text. MODE
        /// 0 matches OBJECT_ID against the user column of COMPUTER_USER_TABLE and filters on the
        /// computer's own group. MODE 1 matches OBJECT_ID against the computer column and filters
        /// on the group of a linked user. Any other MODE enters neither branch and returns no rows.
        /// </summary>
        public string PCUSER_GET_COMPUTERNAMES_BR()
        {
            // GROUP_IDS is appended directly after IN with no brackets added, so the caller must
            // pass a complete bracketed list: '(3,7)' becomes 'CT.GROUP_ID IN (3,7)'. OBJECT_ID is
            // spliced into the text the same way. The built query runs through FOR EXECUTE
            // STATEMENT, and SUSPEND emits each fetched COMPUTER_NAME. DISTINCT stops a computer
            // from repeating when several user links match. In MODE 1, only names of computers
            // whose id equals OBJECT_ID can come back, and only when a linked user is in the
            // listed groups.
            string strqry = " ALTER PROCEDURE PCUSER_GET_COMPUTERNAMES_BR(  " + Environment.NewLine +
                           "   OBJECT_ID INTEGER,  " + Environment.NewLine +
                           "   GROUP_IDS VARCHAR(8000) CHARACTER SET NONE,  " + Environment.NewLine +
                           "   MODE SMALLINT)  " + Environment.NewLine +
                           " RETURNS(  " + Environment.NewLine +
                           "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine +
                           " AS  " + Environment.NewLine +
                           " DECLARE VARIABLE STRQRY VARCHAR(30500);  " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine +
                           " IF (MODE=0) THEN  " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine +
                           " /*PC MODE*/  " + Environment.NewLine +
                           " STRQRY=' SELECT DISTINCT CT.COMPUTER_NAME FROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT  " + Environment.NewLine +
                           "     WHERE  " + Environment.NewLine +
                           "     CUT.USER_ID=' || :OBJECT_ID || '  " + Environment.NewLine +
                           "     AND  " + Environment.NewLine +
                           "     CT.COMPUTER_ID= CUT.COMPUTER_ID  " + Environment.NewLine +
                           "     AND  " + Environment.NewLine +
                           "     CT.GROUP_ID IN ' || :GROUP_IDS ;  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           "     FOR EXECUTE STATEMENT (STRQRY) INTO :COMPUTER_NAME  " + Environment.NewLine +
                           "     DO  " + Environment.NewLine +
                           "     BEGIN  " + Environment.NewLine +
                           "       SUSPEND;  " + Environment.NewLine +
                           "     END  " + Environment.NewLine +
                           " END  " + Environment.NewLine +
                           " ELSE IF (MODE=1) THEN  " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine +
                           " /*USERMODE*/  " + Environment.NewLine +
                           " STRQRY=' SELECT DISTINCT CT.COMPUTER_NAME FROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,USER_TABLE UT  " + Environment.NewLine +
                           "     WHERE  " + Environment.NewLine +
                           "     CUT.COMPUTER_ID=' || :OBJECT_ID || '  " + Environment.NewLine +
                           "     AND  " + Environment.NewLine +
                           "     UT.USER_ID= CUT.USER_ID  " + Environment.NewLine +
                           "     AND  " + Environment.NewLine +
                           "     CT.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
                           "     AND  " + Environment.NewLine +
                           "     UT.GROUP_ID IN ' || :GROUP_IDS ;  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           "     FOR EXECUTE STATEMENT (STRQRY) INTO :COMPUTER_NAME  " + Environment.NewLine +
                           "     DO  " + Environment.NewLine +
                           "     BEGIN  " + Environment.NewLine +
                           "       SUSPEND;  " + Environment.NewLine +
                           "     END  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           " END  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           " END;";
            return strqry;

        }//PCUSER_GET_COMPUTERNAMES_BR()

        /// <summary>
        /// Returns the script for the single-group counterpart of PCUSER_GET_COMPUTERNAMES_BR. It
        /// has the same two MODE branches and joins, but one GROUP_ID is compared by equality and
        /// bound as a parameter in static FOR SELECT loops rather than in a query built as text.
        /// MODE values other than 0 and 1 again produce no rows.
        /// </summary>
        public string PCUSER_GET_COMPUTERNAME_BR()
        {
            // Example: with MODE 0, OBJECT_ID 12 and GROUP_ID 3, the procedure emits each distinct
            // name of a computer linked to user 12 in COMPUTER_USER_TABLE whose own GROUP_ID is 3.
            // With MODE 1 and the same numbers, it emits the name of computer 12 when a user
            // linked to it has GROUP_ID 3.
            string strqry = " ALTER PROCEDURE PCUSER_GET_COMPUTERNAME_BR(  " + Environment.NewLine +
                           "   OBJECT_ID INTEGER,  " + Environment.NewLine +
                           "   GROUP_ID INTEGER,  " + Environment.NewLine +
                           "   MODE SMALLINT)  " + Environment.NewLine +
                           " RETURNS(  " + Environment.NewLine +
                           "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine +
                           " AS  " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine +
                           " IF (MODE=0) THEN  " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine +
                           " /*PC MODE*/  " + Environment.NewLine +
                           " FOR SELECT DISTINCT CT.COMPUTER_NAME FROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT  " + Environment.NewLine +
                           "     WHERE  " + Environment.NewLine +
                           "     CUT.USER_ID=:OBJECT_ID  " + Environment.NewLine +
                           "     AND  " + Environment.NewLine +
                           "     CT.COMPUTER_ID= CUT.COMPUTER_ID  " + Environment.NewLine +
                           "     AND  " + Environment.NewLine +
                           "     CT.GROUP_ID=:GROUP_ID  " + Environment.NewLine +
                           "     INTO :COMPUTER_NAME  " + Environment.NewLine +
                           "     DO  " + Environment.NewLine +
                           "     BEGIN  " + Environment.NewLine +
                           "       SUSPEND;  " + Environment.NewLine +
                           "     END  " + Environment.NewLine +
                           " END  " + Environment.NewLine +
                           " ELSE IF (MODE=1) THEN  " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine +
                           " /*USERMODE*/  " + Environment.NewLine +
                           " FOR SELECT DISTINCT CT.COMPUTER_NAME FROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,USER_TABLE UT  " + Environment.NewLine +
                           "     WHERE  " + Environment.NewLine +
                           "     CUT.COMPUTER_ID=:OBJECT_ID  " + Environment.NewLine +
                           "     AND  " + Environment.NewLine +
                           "     UT.USER_ID= CUT.USER_ID  " + Environment.NewLine +
                           "     AND  " + Environment.NewLine +
                           "     UT.GROUP_ID=:GROUP_ID  " + Environment.NewLine +
                           "     AND  " + Environment.NewLine +
                           "     CT.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
                           "     INTO :COMPUTER_NAME  " + Environment.NewLine +
                           "     DO  " + Environment.NewLine +
                           "     BEGIN  " + Environment.NewLine +
                           "     SUSPEND;  " + Environment.NewLine +
                           "     END  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           " END  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           " END;";
            return strqry;
        }//PCUSER_GET_COMPUTERNAME_BR()

        /// <summary>
        /// Returns the script for a procedure that lists the URLs tied, through
        /// GROUP_BLACKLIST_TABLE and URL_TABLE, to the group of a named user or computer. MODE 1
        /// looks up USER_NAME in USER_TABLE. Every other MODE value, including 0 and unexpected
        /// ones, falls to the ELSE branch and looks up COMPUTER_NAME in COMPUTER_TABLE, so any mode
        /// but 1 acts as computer mode.
        /// </summary>
        public string SP_GET_ALL_BLACKLIST()
        {
            // Names are compared through UPPER on both sides, so 'Pc01' matches 'PC01'. There is
            // no DISTINCT, so a URL is emitted once per matching user or computer row and per
            // matching group entry, which can repeat it. Several fragments are joined without
            // Environment.NewLine, so token separation rests on their leading and trailing spaces;
            // dropping the space around ' WHERE ' or ' AND ' would fuse words into invalid SQL.
            string strqry = " ALTER PROCEDURE SP_GET_ALL_BLACKLIST(  " + Environment.NewLine +
                           "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
                           "   USER_NAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
                           "   MODE SMALLINT)  " + Environment.NewLine +
                           " RETURNS(  " + Environment.NewLine +
                           "   URL VARCHAR(190) CHARACTER SET NONE)  " + Environment.NewLine +
                           " AS  " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine +
                           "   /* RETRIEVES ALL BLOCKED URLS FOR THE SPECIFIED USER/COMPUTER  */  " + Environment.NewLine +
                           "       IF (MODE = 1) THEN  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                           "       /* USER MODE */  " + Environment.NewLine +
                           "       FOR SELECT U.URL FROM GROUP_BLACKLIST_TABLE W, URL_TABLE U, USER_TABLE C WHERE " +
                           " U.URL_ID = W.URL_ID AND UPPER(C.USER_NAME) = UPPER(:USER_NAME) AND " +
                           " W.GROUP_ID = C.GROUP_ID INTO :URL  " + Environment.NewLine +
                           "       DO  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                           "       SUSPEND;  " + Environment.NewLine +
                           "       END  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           "       END  " + Environment.NewLine +
                           "       ELSE  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                           "       /* PC MODE */  " + Environment.NewLine +
                           "       FOR SELECT U.URL FROM GROUP_BLACKLIST_TABLE W, " +
                           " URL_TABLE U, COMPUTER_TABLE C " +
                           " WHERE U.URL_ID " +
                           " = " +
                           " W.URL_ID AND UPPER(C.COMPUTER_NAME) = UPPER(:COMPUTER_NAME) " +
                           " AND " +
                           " W.GROUP_ID = C.GROUP_ID INTO :URL  " + Environment.NewLine +
                           "       DO  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                           "       SUSPEND;  " + Environment.NewLine +
                           "       END  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           "       END  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           " END;";
            return strqry;
        }//SP_GET_ALL_BLACKLIST()

         /// <summary>
         /// Returns the script for the allow-list twin of SP_GET_ALL_BLACKLIST. It has the same
         /// parameters, MODE handling (1 for user, anything else for computer), case-insensitive
         /// name match and lack of DISTINCT, but it joins GROUP_WHITELIST_TABLE instead of
         /// GROUP_BLACKLIST_TABLE.
         /// </summary>
         public string SP_GET_ALL_WHITELIST()
        {
            // As in the blacklist script, the PC-mode SELECT is split into space-padded fragments
            // with no line breaks between them, so any edit must keep a space at each join. Each
            // branch here has a matching branch in SP_GET_ALL_BLACKLIST with the same shape.
            string strqry = " ALTER PROCEDURE SP_GET_ALL_WHITELIST(  " + Environment.NewLine +
                           "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
                           "   USER_NAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
                           "   MODE SMALLINT)  " + Environment.NewLine +
                           " RETURNS(  " + Environment.NewLine +
                           "   URL VARCHAR(190) CHARACTER SET NONE)  " + Environment.NewLine +
                           " AS  " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine +
                           "   /* RETRIEVES ALL ALLOWED URLS FOR THE SPECIFIED USER/COMPUTER  */  " + Environment.NewLine +
                           "       IF (MODE = 1) THEN  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                           "       /* USER MODE */  " + Environment.NewLine +
                           "       FOR SELECT U.URL FROM GROUP_WHITELIST_TABLE W, URL_TABLE U, USER_TABLE C WHERE " +
                           " U.URL_ID = W.URL_ID AND UPPER(C.USER_NAME) = UPPER(:USER_NAME) AND " +
                           " W.GROUP_ID = C.GROUP_ID INTO :URL  " + Environment.NewLine +
                           "       DO  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                           "       SUSPEND;  " + Environment.NewLine +
                           "       END  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           "       END  " + Environment.NewLine +
                           "       ELSE  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                           "       /* PC MODE */  " + Environment.NewLine +
                           "       FOR SELECT " +
                           " U.URL FROM GROUP_WHITELIST_TABLE W, " +
                           " URL_TABLE U, COMPUTER_TABLE C " +
                           " WHERE U.URL_ID " +
                           " = " +
                           " W.URL_ID AND UPPER(C.COMPUTER_NAME) = UPPER(:COMPUTER_NAME) " +
                           " AND " +
                           " W.GROUP_ID = C.GROUP_ID INTO :URL  " + Environment.NewLine +
                           "       DO  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                           "       SUSPEND;  " + Environment.NewLine +
                           "       END  " + Environment.NewLine +
                           "       END  " + Environment.NewLine +
                           " END;";
            return strqry;
        }//SP_GET_ALL_WHITELIST()


         /// <summary>
         /// Returns the script for a procedure that ranks computers from device log entries. It
         /// builds its query as text and runs it with FOR EXECUTE STATEMENT, and the three selected
         /// columns map by position to COMPUTERNAME, ALLOWED_ACCESS_COUNT and BLOCKED_ACCESS_COUNT.
         /// INTSORT 1 orders by allowed count descending, 2 by denied count descending and 3 by
         /// computer name ascending, and FIRST TOPCOUNT keeps that many rows of the ordered result.
         /// Any other INTSORT adds no ORDER BY, so the query does not fix which computers FIRST
         /// keeps.
         /// </summary>
         public string TOPTEN_ACTIVE_COMPUTERS_AP()
         {
             // The body builds in this order: the base query chosen by role, then day filters,
             // then GROUP BY, then the optional ORDER BY. OPERATOR_ROLE 0 reads every group in
             // GROUP_TOPN_VIEW_AP, while a positive role adds OPERATOR_GROUP_TABLE and keeps only
             // groups linked to OPERATOR_ID. STRCONDITION is appended straight after the join
             // condition, so it must be empty or begin with a connective such as ' AND ...'. Each
             // non-empty day string is wrapped in brackets and joined with OR, Monday to Saturday
             // and then Sunday: Monday 'A' and Friday 'B' add ' AND((A) OR (B))'.
             string strqry = " ALTER PROCEDURE TOPTEN_ACTIVE_COMPUTERS_AP(  " + Environment.NewLine +
                            "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine +
                            "   TOPCOUNT INTEGER,  " + Environment.NewLine +
                            "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                            "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                            "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                            "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                            "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                            "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                            "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                            "   INTSORT INTEGER,  " + Environment.NewLine +
                            "   OPERATOR_ID INTEGER,  " + Environment.NewLine +
                            "   OPERATOR_ROLE INTEGER)  " + Environment.NewLine +
                            " RETURNS(  " + Environment.NewLine +
                            "   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
                            "   ALLOWED_ACCESS_COUNT INTEGER,  " + Environment.NewLine +
                            "   BLOCKED_ACCESS_COUNT INTEGER)  " + Environment.NewLine +
                            " AS  " + Environment.NewLine +
                            " DECLARE VARIABLE COMPUTER_USER_ID INTEGER;  " + Environment.NewLine +
                            " DECLARE VARIABLE COMPUTER_NAME VARCHAR(50);  " + Environment.NewLine +
                            " DECLARE VARIABLE ACCESS_TOTAL INTEGER;  " + Environment.NewLine +
                            " DECLARE VARIABLE DENIED_COUNT INTEGER;  " + Environment.NewLine +
                            " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
                            " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            "   STRTIME = '';  " + Environment.NewLine +
                            "    IF (OPERATOR_ROLE=0) THEN  " + Environment.NewLine +
                            "    BEGIN  " + Environment.NewLine +
                            "    STR='SELECT FIRST ' || TOPCOUNT || ' COMPUTER_NAME AS COMPUTER_NAME ,SUM(DEVICE_PERMISSION) AS TOTAL_PERMITTED,COUNT(DLT.COMPUTER_USER_ID)-SUM(DEVICE_PERMISSION) AS DENIED FROM '  " + Environment.NewLine +
                            "     ||'DEVICE_LOG_TABLE DLT , GROUP_TOPN_VIEW_AP GV '  " + Environment.NewLine +
                            "     ||'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  '  " + Environment.NewLine +
                            "     || :STRCONDITION;  " + Environment.NewLine +
                            "    END  " + Environment.NewLine +
                            "    ELSE IF(OPERATOR_ROLE>0) THEN  " + Environment.NewLine +
                            "    BEGIN  " + Environment.NewLine +
                            "    STR='SELECT FIRST ' || TOPCOUNT || ' COMPUTER_NAME AS COMPUTER_NAME,SUM(DEVICE_PERMISSION)  AS TOTAL_PERMITTED ,COUNT(DLT.COMPUTER_USER_ID)-SUM(DEVICE_PERMISSION) AS DENIED FROM '  " + Environment.NewLine +
                            "    ||'DEVICE_LOG_TABLE DLT , OPERATOR_GROUP_TABLE O,GROUP_TOPN_VIEW_AP GV '  " + Environment.NewLine +
                            "    ||'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND O.GROUP_ID=GV.GROUP_ID AND O.OPERATOR_ID= '||OPERATOR_ID ||' '  " + Environment.NewLine +
                            "    || :STRCONDITION;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            "    END  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            "   STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
                            "   STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
                            "   STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
                            "   STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
                            "   STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
                            "   STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
                            "   STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
                            "   IF (STRTIME <> '') THEN  " + Environment.NewLine +
                            "     BEGIN  " + Environment.NewLine +
                            "          STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
                            "     END  " + Environment.NewLine +
                            "   STR = STR || ' GROUP BY COMPUTER_NAME ';  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            "   IF (INTSORT=1) THEN  " + Environment.NewLine +
                            "   /*SORT BY ALLOWED DEVICES*/  " + Environment.NewLine +
                            "   BEGIN  " + Environment.NewLine +
                            "    STR = STR || ' ORDER BY TOTAL_PERMITTED DESC ';  " + Environment.NewLine +
                            "   END  " + Environment.NewLine +
                            "   ELSE IF(INTSORT=2) THEN  " + Environment.NewLine +
                            "   /*SORT BY DENIED DEVICES*/  " + Environment.NewLine +
                            "   BEGIN  " + Environment.NewLine +
                            "    STR = STR || ' ORDER BY DENIED DESC ';  " + Environment.NewLine +
                            "   END  " + Environment.NewLine +
                            "   ELSE IF(INTSORT=3) THEN  " + Environment.NewLine +
                            "   /*SORT BY COMPUTER_NAME*/  " + Environment.NewLine +
                            "   BEGIN  " + Environment.NewLine +
                            "    STR = STR || ' ORDER BY COMPUTER_NAME ASC ';  " + Environment.NewLine +
                            "   END  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            "   FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine +
                            "    :COMPUTERNAME,  " + Environment.NewLine +
                            "    :ALLOWED_ACCESS_COUNT,  " + Environment.NewLine +
                            "    :BLOCKED_ACCESS_COUNT  " + Environment.NewLine +
                            "    DO  " + Environment.NewLine +
                            "    BEGIN  " + Environment.NewLine +
                            "         SUSPEND;  " + Environment.NewLine +
                            "    END  " + Environment.NewLine +
                            " END;";
             // In the returned script, the allowed count is SUM(DEVICE_PERMISSION) and the denied
             // count is the number of joined log rows minus that sum. For example, 10 rows whose
             // values sum to 7 give 7 allowed and 3 denied. The split matches a per-row
             // allowed/denied tally only when each row's DEVICE_PERMISSION is 0 or 1.
             return strqry;
         }//TOPTEN_ACTIVE_COMPUTERS_AP()
    }//main class
}
