/*
 * Builds database upgrade statements and returns them as strings: four CREATE OR ALTER PROCEDURE
 * statements and three UPDATE statements on PROFILE_DETAILS_TABLE_AP. None of the methods runs
 * anything or shares state, and each only returns its text for a caller to execute. Three of the
 * procedures build a dynamic SELECT from caller-supplied SQL fragments and per-weekday time
 * predicates. They run it with FOR EXECUTE STATEMENT and SUSPEND each row, so callers select from
 * them like tables. The three updates depend on their order: the report-type shift renumbers
 * REPORT_TYPE, so the two FILE_OPERATIONS updates match different rows if they run after it.
 */
using System;

namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_3_4_0
    {

        /// <summary>
        /// Returns the DDL for DEVICES_ALLOWED_USERMODE_AP, which lists device-log rows with
        /// DEVICE_PERMISSION = 1 per computer user. STRCONDITION, STRSUBCONDITION, STRRANGE and the
        /// weekday arguments are SQL text fragments spliced into the query, not values. The STRTIME
        /// chain ORs the non-empty weekday fragments in Monday-to-Sunday order and wraps each one
        /// in parentheses. For example, with STRMONDAY = 'A', STRFRIDAY = 'B' and the rest empty,
        /// STRTIME becomes '(A) OR (B)'. A NULL weekday argument makes the &lt;&gt; '' test
        /// unknown, so IIF keeps STRTIME unchanged, the same as for an empty one.
        /// </summary>
        public string ALTER_DEVICES_ALLOWED_USERMODE_AP()
        {
            // Environment.NewLine only splits the stored procedure source into lines, which is
            // whitespace to the server. A NULL STRRANGE is replaced with '' because concatenating
            // NULL with || would make the whole STR NULL. STROMITDATA defaults to LEFT JOIN, which
            // keeps every GROUP_USER_VIEW row and gives it NULL log columns when no log row
            // matches. OMIT_DATA > 0 switches to an inner JOIN, which drops those users. With a
            // weekday filter, STRTIME goes inside the ON condition and is also appended after
            // STRCONDITION with OR DLT.COMPUTER_USER_ID IS NULL, so unmatched left-join rows still
            // pass that test.
            string strSQLCmd = " CREATE OR ALTER PROCEDURE DEVICES_ALLOWED_USERMODE_AP( " + Environment.NewLine +
            "   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
            "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine +
            "   STRRANGE VARCHAR(2000), " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
           "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
            "   OMIT_DATA SMALLINT) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   GROUPPARENT VARCHAR(100), " + Environment.NewLine +
            "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(63), " + Environment.NewLine +
            "   USERNAME VARCHAR(192), " + Environment.NewLine +
            "   DEVICE_TYPE VARCHAR(100), " + Environment.NewLine +
            "   DEVICE_CATEGORY VARCHAR(100), " + Environment.NewLine +
            "   DEVICE_NAME VARCHAR(250), " + Environment.NewLine +
            "   ACCESS_DATE TIMESTAMP, " + Environment.NewLine +
            "   ACCESS_TIME TIMESTAMP, " + Environment.NewLine +
            "   COMPUTER_ALIAS VARCHAR(63)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE STROMITDATA VARCHAR(10000); " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "      STRTIME = ''; " + Environment.NewLine +
            "          /* STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
            "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
            "            || 'FROM GROUP_USER_VIEW GV, DEVICE_LOG_TABLE DLT ' " + Environment.NewLine +
            "            || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1  '|| :STRCONDITION;*/ " + Environment.NewLine +
            "    IF(STRRANGE IS NULL) THEN  " + Environment.NewLine +
            "       BEGIN  " + Environment.NewLine +
            "       STRRANGE='';  " + Environment.NewLine +
            "       END  " + Environment.NewLine +
"       STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT ';       " + Environment.NewLine +
"       IF(OMIT_DATA>0) THEN  " + Environment.NewLine +
"       BEGIN  " + Environment.NewLine +
"       STROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT ';  " + Environment.NewLine +
"       END  " + Environment.NewLine +
" 	   " + Environment.NewLine +
            "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
            "  " + Environment.NewLine +
            "      IF (STRTIME <> '') THEN " + Environment.NewLine +
            "      BEGIN " + Environment.NewLine +
           "         STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine +
            "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
            "            || 'FROM GROUP_USER_VIEW GV '	" + Environment.NewLine +
            "              || :STROMITDATA  " + Environment.NewLine +
            "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1  ' " + Environment.NewLine +
            "            || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
            "            || :STRRANGE ||' AND DLT.DEVICE_TYPE<>'''' AND ( '|| STRTIME ||')) ' " + Environment.NewLine +
            "            || :STRCONDITION; " + Environment.NewLine +
            "             " + Environment.NewLine +
            "         STR = STR || ' AND((' || STRTIME || ') OR DLT.COMPUTER_USER_ID IS NULL)'; " + Environment.NewLine +
            "           /*STR = STR || ' AND(' || STRTIME || ')';*/ " + Environment.NewLine +
            "      END " + Environment.NewLine +
            "      ELSE " + Environment.NewLine +
            "      BEGIN " + Environment.NewLine +
            "         STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine +
            "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
            "            || 'FROM GROUP_USER_VIEW GV '	" + Environment.NewLine +
            "            || :STROMITDATA  " + Environment.NewLine +
            "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1  ' " + Environment.NewLine +
            "            || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
            "            || :STRRANGE ||') AND DLT.DEVICE_TYPE<>'''' ' " + Environment.NewLine +
            "            || :STRCONDITION; " + Environment.NewLine +
            "      END " + Environment.NewLine +
            "  " + Environment.NewLine +
            "     /*STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine +
            "     STR = STR || ' ORDER BY 8 DESC '; " + Environment.NewLine +
            "  " + Environment.NewLine +
            "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine +
            "     :COMPUTERGROUPNAME, " + Environment.NewLine +
            "     :COMPUTERNAME, " + Environment.NewLine +
            "     :USERNAME, " + Environment.NewLine +
            "     :DEVICE_TYPE, " + Environment.NewLine +
            "     :DEVICE_CATEGORY, " + Environment.NewLine +
            "     :DEVICE_NAME, " + Environment.NewLine +
            "     :ACCESS_DATE, " + Environment.NewLine +
            "     :ACCESS_TIME, " + Environment.NewLine +
            "     :COMPUTER_ALIAS " + Environment.NewLine +
            "     DO " + Environment.NewLine +
            "     BEGIN " + Environment.NewLine +
            "       SUSPEND; " + Environment.NewLine +
            "     END " + Environment.NewLine +
            " END ";
            // The procedure appends ORDER BY 8 DESC, and the eighth select column is ACCESS_TIME
            // AS ACCESS_DATE, so the newest access comes first. FOR EXECUTE STATEMENT copies the
            // ten select columns into the ten RETURNS parameters by position. As a result,
            // ACCESS_DATE and ACCESS_TIME both receive the same ACCESS_TIME value, and SUSPEND
            // hands each row to the caller.
            return strSQLCmd;
        }

        /// <summary>
        /// Returns the DDL for TOPTEN_ACTIVE_COMPUTERS_AP, which counts allowed and blocked device
        /// accesses per computer and group and returns at most TOPCOUNT rows. OPERATOR_ROLE = 0
        /// counts over the groups in GROUP_TOPN_VIEW_AP. OPERATOR_ROLE &gt; 0 adds
        /// OPERATOR_GROUP_TABLE to the join, so only groups assigned to OPERATOR_ID are counted.
        /// INTSORT chooses the order: 0 sorts by allowed count, 1 by denied count and 2 by computer
        /// name, while any other value appends no ORDER BY at all.
        /// </summary>
        public string ALTER_TOPTEN_ACTIVE_COMPUTERS_AP()
        {
            // TOPCOUNT and OPERATOR_ID are concatenated into the text, so TOPCOUNT = 10 yields
            // 'SELECT FIRST 10 ...'. Allowed is SUM(DEVICE_PERMISSION), and denied is the count of
            // log rows minus that sum. For example, seven log rows with five permissions of 1 and
            // two of 0 give 5 allowed and 2 blocked. Rows whose DEVICE_TYPE is empty are excluded.
            // The weekday filter is appended once as AND(...) after STRCONDITION, followed by
            // GROUP BY and then the chosen ORDER BY, and FIRST limits the sorted, grouped result.
            string strSQLCmd = "CREATE OR ALTER PROCEDURE TOPTEN_ACTIVE_COMPUTERS_AP(" + Environment.NewLine +
            "   STRCONDITION VARCHAR(32000), " + Environment.NewLine +
            "   TOPCOUNT INTEGER, " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
            "   INTSORT INTEGER, " + Environment.NewLine +
            "   OPERATOR_ID INTEGER, " + Environment.NewLine +
            "   OPERATOR_ROLE INTEGER) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(63), " + Environment.NewLine +
            "   GROUPNAME VARCHAR(200), " + Environment.NewLine +
"   ALLOWED_ACCESS_COUNT INTEGER, " + Environment.NewLine +
"   BLOCKED_ACCESS_COUNT INTEGER) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE COMPUTER_USER_ID INTEGER; " + Environment.NewLine +
" DECLARE VARIABLE COMPUTER_NAME VARCHAR(50); " + Environment.NewLine +
" DECLARE VARIABLE ACCESS_TOTAL INTEGER; " + Environment.NewLine +
" DECLARE VARIABLE DENIED_COUNT INTEGER; " + Environment.NewLine +
" DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
" DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"   STRTIME = ''; " + Environment.NewLine +
"    IF (OPERATOR_ROLE=0) THEN " + Environment.NewLine +
"    BEGIN " + Environment.NewLine +
"    STR='SELECT FIRST ' || TOPCOUNT || ' COMPUTER_NAME AS COMPUTER_NAME, GT.GROUP_NAME AS GROUPNAME ,SUM(DEVICE_PERMISSION) AS TOTAL_PERMITTED,COUNT(DLT.COMPUTER_USER_ID)-SUM(DEVICE_PERMISSION) AS DENIED FROM ' " + Environment.NewLine +
"     ||'DEVICE_LOG_TABLE DLT , GROUP_TOPN_VIEW_AP GV, GROUP_TABLE GT ' " + Environment.NewLine +
"     ||'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND GV.GROUP_ID = GT.GROUP_ID  AND DLT.DEVICE_TYPE<>''''' " + Environment.NewLine +
"     || :STRCONDITION; " + Environment.NewLine +
"    END " + Environment.NewLine +
"    ELSE IF(OPERATOR_ROLE>0) THEN " + Environment.NewLine +
"    BEGIN " + Environment.NewLine +
"    STR='SELECT FIRST ' || TOPCOUNT || ' COMPUTER_NAME AS COMPUTER_NAME, GT.GROUP_NAME AS GROUPNAME,SUM(DEVICE_PERMISSION)  AS TOTAL_PERMITTED ,COUNT(DLT.COMPUTER_USER_ID)-SUM(DEVICE_PERMISSION) AS DENIED FROM ' " + Environment.NewLine +
"    ||'DEVICE_LOG_TABLE DLT , OPERATOR_GROUP_TABLE O,GROUP_TOPN_VIEW_AP GV, GROUP_TABLE GT ' " + Environment.NewLine +
"    ||'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND O.GROUP_ID=GV.GROUP_ID AND GT.GROUP_ID = GV.GROUP_ID AND O.OPERATOR_ID= '||OPERATOR_ID ||' AND DLT.DEVICE_TYPE<>''''' " + Environment.NewLine +
"    || :STRCONDITION; " + Environment.NewLine +
"  " + Environment.NewLine +
"    END " + Environment.NewLine +
"  " + Environment.NewLine +
"   STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
"   STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
"   STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
"   STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
"   STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
"   STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
"   STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
"   IF (STRTIME <> '') THEN " + Environment.NewLine +
"     BEGIN " + Environment.NewLine +
"          STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
"     END " + Environment.NewLine +
"   STR = STR || ' GROUP BY COMPUTER_NAME,GT.GROUP_NAME  '; " + Environment.NewLine +
"  " + Environment.NewLine +
"   IF (INTSORT=0) THEN " + Environment.NewLine +
"   /*SORT BY ALLOWED DEVICES*/ " + Environment.NewLine +
"   BEGIN " + Environment.NewLine +
"    STR = STR || ' ORDER BY TOTAL_PERMITTED DESC '; " + Environment.NewLine +
"   END " + Environment.NewLine +
"   ELSE IF(INTSORT=1) THEN " + Environment.NewLine +
"   /*SORT BY DENIED DEVICES*/ " + Environment.NewLine +
"   BEGIN " + Environment.NewLine +
"    STR = STR || ' ORDER BY DENIED DESC '; " + Environment.NewLine +
"   END " + Environment.NewLine +
"   ELSE IF(INTSORT=2) THEN " + Environment.NewLine +
"   /*SORT BY COMPUTER_NAME*/ " + Environment.NewLine +
"   BEGIN " + Environment.NewLine +
"    STR = STR || ' ORDER BY COMPUTER_NAME ASC '; " + Environment.NewLine +
"   END " + Environment.NewLine +
"  " + Environment.NewLine +
"   FOR EXECUTE STATEMENT(STR) INTO " + Environment.NewLine +
"    :COMPUTERNAME, " + Environment.NewLine +
"    :GROUPNAME, " + Environment.NewLine +
"    :ALLOWED_ACCESS_COUNT, " + Environment.NewLine +
"    :BLOCKED_ACCESS_COUNT " + Environment.NewLine +
"    DO " + Environment.NewLine +
"    BEGIN " + Environment.NewLine +
"         SUSPEND; " + Environment.NewLine +
"    END " + Environment.NewLine +
" END; ";
// The four select columns (computer name, group name, permitted sum and denied difference) map by
// position into COMPUTERNAME, GROUPNAME, ALLOWED_ACCESS_COUNT and BLOCKED_ACCESS_COUNT, giving one
// suspended row per computer and group.
return strSQLCmd;
        }

        /// <summary>
        /// Returns the DDL for DEVICES_BLOCKED_USERMODE_AP, which is built like
        /// DEVICES_ALLOWED_USERMODE_AP. It has the same parameters and outputs, the same NULL
        /// handling for STRRANGE, the same OMIT_DATA join choice, the same weekday OR chain and the
        /// same ORDER BY 8 DESC. It differs in two ways: the join matches log rows with
        /// DEVICE_PERMISSION = 0, and neither branch adds the DEVICE_TYPE &lt;&gt; '' test, so
        /// blocked entries with an empty device type are returned too.
        /// </summary>
        public string ALTER_SP_DEVICES_BLOCKED_USERMODE_AP()
        {
            string strSQLCmd = "";
            // With a weekday filter, the time predicate sits inside the ON condition and again
            // after STRCONDITION with OR DLT.COMPUTER_USER_ID IS NULL. Under the default LEFT
            // JOIN, users with no blocked entries can still be listed with NULL device columns,
            // while OMIT_DATA > 0 drops them through the inner JOIN. Without a weekday filter, the
            // ON condition carries only the permission, membership subquery and STRRANGE tests.
            strSQLCmd = " CREATE OR ALTER PROCEDURE DEVICES_BLOCKED_USERMODE_AP( " + Environment.NewLine +
            "   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
            "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine +
            "   STRRANGE VARCHAR(2000), " + Environment.NewLine + 
            "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
           "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
            "   OMIT_DATA SMALLINT) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   GROUPPARENT VARCHAR(100), " + Environment.NewLine +
            "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(63), " + Environment.NewLine +
            "   USERNAME VARCHAR(192), " + Environment.NewLine +
            "   DEVICE_TYPE VARCHAR(100), " + Environment.NewLine +
            "   DEVICE_CATEGORY VARCHAR(100), " + Environment.NewLine +
            "   DEVICE_NAME VARCHAR(250), " + Environment.NewLine +
            "   ACCESS_DATE TIMESTAMP, " + Environment.NewLine +
            "   ACCESS_TIME TIMESTAMP, " + Environment.NewLine +
            "   COMPUTER_ALIAS VARCHAR(63)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE STROMITDATA VARCHAR(2000); " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "      STRTIME = ''; " + Environment.NewLine +
            "    IF(STRRANGE IS NULL) THEN  " + Environment.NewLine +
            "       BEGIN  " + Environment.NewLine +
            "       STRRANGE='';  " + Environment.NewLine +
            "       END  " + Environment.NewLine +
            "  " + Environment.NewLine +
            "      STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT ';  " + Environment.NewLine +
"       IF(OMIT_DATA>0) THEN  " + Environment.NewLine +
"       BEGIN  " + Environment.NewLine +
"       STROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT ';  " + Environment.NewLine +
"       END  " + Environment.NewLine +
" 	   " + Environment.NewLine +
" 	   " + Environment.NewLine +
            "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
            "  " + Environment.NewLine +
            "      IF (STRTIME <> '') THEN " + Environment.NewLine +
            "      BEGIN " + Environment.NewLine +
            "         STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine +
            "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
            "            || 'FROM GROUP_USER_VIEW GV  '  " + Environment.NewLine +
            "             || :STROMITDATA  " + Environment.NewLine +
            "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0  ' " + Environment.NewLine +
            "            || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
            "            || :STRRANGE || ' AND ( ' || STRTIME ||')) ' " + Environment.NewLine +
            "            || :STRCONDITION; " + Environment.NewLine +
            "             " + Environment.NewLine +
            "         STR = STR || ' AND((' || STRTIME || ') OR DLT.COMPUTER_USER_ID IS NULL)'; " + Environment.NewLine +
            "           /*STR = STR || ' AND(' || STRTIME || ')';*/ " + Environment.NewLine +
            "      END " + Environment.NewLine +
            "      ELSE " + Environment.NewLine +
            "      BEGIN " + Environment.NewLine +
            "         STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine +
            "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine + 
            "            || 'FROM GROUP_USER_VIEW GV  '  " + Environment.NewLine +
            "             || :STROMITDATA  " + Environment.NewLine +
            "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0  ' " + Environment.NewLine +
            "            || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
            "            || :STRRANGE ||') ' " + Environment.NewLine +
            "            || :STRCONDITION; " + Environment.NewLine +
            "      END " + Environment.NewLine +
            "  " + Environment.NewLine +
            "     /*STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine +
            "     STR = STR || ' ORDER BY 8 DESC '; " + Environment.NewLine +
            "  " + Environment.NewLine +
            "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine +
            "     :COMPUTERGROUPNAME, " + Environment.NewLine +
            "     :COMPUTERNAME, " + Environment.NewLine +
            "     :USERNAME, " + Environment.NewLine +
            "     :DEVICE_TYPE, " + Environment.NewLine +
            "     :DEVICE_CATEGORY, " + Environment.NewLine +
            "     :DEVICE_NAME, " + Environment.NewLine +
            "     :ACCESS_DATE, " + Environment.NewLine +
            "     :ACCESS_TIME, " + Environment.NewLine +
            "     :COMPUTER_ALIAS " + Environment.NewLine +
            "     DO " + Environment.NewLine +
            "     BEGIN " + Environment.NewLine +
            "       SUSPEND; " + Environment.NewLine +
            "     END " + Environment.NewLine +
            " END; ";
            // Only the text is returned; the procedure is created or replaced only when a caller
            // executes this string against the database.
            return strSQLCmd;
        }

        /// <summary>
        /// Returns the DDL for COMPUTER_GET_CONNECTED_NAMES, which takes no input and yields one
        /// row per COMPUTER_TABLE entry whose CONNECTION_STATUS is 1, with its id, name and IP
        /// address. Rows with any other status value, including NULL, are not returned.
        /// </summary>
        public string CREATE_SP_COMPUTER_GET_CONNECTED_NAMES()
        {
            string strSQLCmd = "";
            // The INTO list names the variables in the same order as the select columns (id, name,
            // IP), so each value reaches its own output even though RETURNS declares COMPUTER_NAME
            // first. A caller reading columns by position sees the RETURNS order: COMPUTER_NAME,
            // COMPUTER_ID, IP_ADDRESS.
            strSQLCmd = " CREATE OR ALTER PROCEDURE COMPUTER_GET_CONNECTED_NAMES " + Environment.NewLine +
            "   RETURNS (" + Environment.NewLine +
            "    COMPUTER_NAME VARCHAR(2000), " + Environment.NewLine +
            "     COMPUTER_ID INTEGER, " + Environment.NewLine +
            "     IP_ADDRESS VARCHAR(200)) " + Environment.NewLine +
            "   AS " + Environment.NewLine +
            "   BEGIN " + Environment.NewLine +
            "     FOR SELECT CT.COMPUTER_ID, CT.COMPUTER_NAME, CT.IP_ADDRESS FROM COMPUTER_TABLE CT " + Environment.NewLine +
            "        WHERE CT.CONNECTION_STATUS = 1 " + Environment.NewLine +
            "        INTO: COMPUTER_ID, :COMPUTER_NAME,:IP_ADDRESS " + Environment.NewLine +
            "        DO " + Environment.NewLine +
            "                    " + Environment.NewLine +
            "          BEGIN " + Environment.NewLine +
            "             SUSPEND; " + Environment.NewLine +
            "          END " + Environment.NewLine +
            "        END; ";
            return strSQLCmd;
        }


        /// <summary>
        /// Returns an UPDATE that sets FILE_OPERATIONS to 6 only on rows with REPORT_TYPE 0 and
        /// DETAIL_ID 1. It targets REPORT_TYPE 0 as stored before
        /// UPDATE_PROFILE_DETAILS_TABLE_AP_REPORT_TYPE renumbers types. If run after that shift, it
        /// would also hit rows originally stored as type 1, which then read 0.
        /// </summary>
        public String UPDATE_PROFILE_DETAILS_TABLE_AP_FILE_OPERATIONS_DEFAULTVALUES()
        {
            string strSQLCmd = "";
            // File operations (Report Type = 0, 1) is moved to groups(Report Type = 0, 1, 2).Hence the following (file transfer,file print,renamed files) operations should be enabled for groups on upgrade.
            strSQLCmd = "UPDATE PROFILE_DETAILS_TABLE_AP PDTA SET PDTA.FILE_OPERATIONS = 6 WHERE PDTA.REPORT_TYPE = 0 AND PDTA.DETAIL_ID = 1";
            return strSQLCmd;
        }

        /// <summary>
        /// Returns an UPDATE that sets FILE_OPERATIONS to 6 on every REPORT_TYPE 1 row, with no
        /// DETAIL_ID filter. After the report-type shift, REPORT_TYPE 1 would mean rows originally
        /// stored as 2, so this statement has to run before that shift to reach the rows it names.
        /// </summary>
        public String UPDATE_PROFILE_DETAILS_TABLE_AP_FILE_OPERATIONS_VALUE()
        {
            string strSQLCmd = "";
            // File operations (Report Type = 0, 1) is moved to groups(Report Type = 0, 1, 2).Hence the following (file transfer,file print,renamed files) operations should be enabled for computers on upgrade.
            strSQLCmd = "UPDATE PROFILE_DETAILS_TABLE_AP PDTA SET PDTA.FILE_OPERATIONS = 6 WHERE PDTA.REPORT_TYPE = 1";
            return strSQLCmd;
        }

        /// <summary>
        /// Returns an UPDATE that lowers every positive REPORT_TYPE by one: 1 becomes 0 and 2
        /// becomes 1, while rows already at 0 keep it. Afterwards, original types 0 and 1 both read
        /// 0. Each further run shifts again, so a row stored as 2 reaches 0 after two runs.
        /// </summary>
        public String UPDATE_PROFILE_DETAILS_TABLE_AP_REPORT_TYPE()
        {
            string strSQLCmd = "";
            //Profile files option in uninstalation window should show correct option for each report type. 
            strSQLCmd = "UPDATE PROFILE_DETAILS_TABLE_AP PDTA SET PDTA.REPORT_TYPE = (PDTA.REPORT_TYPE - 1) WHERE PDTA.REPORT_TYPE > 0";
            return strSQLCmd;

        }


    }
}
