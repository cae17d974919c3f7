/*
 * Builds the source text of two Firebird stored procedures and returns it as a string, without
 * running it against any database. Each method concatenates literal lines into the shared field
 * strQuery and returns it, so each call overwrites what the other call left there. Both procedures
 * assemble a dynamic SELECT from caller-supplied condition fragments, one optional fragment per
 * weekday joined with OR, and a fixed join. They then run it with FOR EXECUTE STATEMENT and
 * SUSPEND each row, so callers read them with SELECT ... FROM procedure(...).
 */
using System;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_3_0_0
    {
        /// <summary>
        /// Scratch buffer shared by both builder methods. Its value only lasts until the next
        /// builder call, but the returned reference is unaffected because C# strings are immutable.
        /// </summary>
        string strQuery = "";

        /// <summary>
        /// Returns CREATE OR ALTER DDL for a selectable procedure that lists distinct device-log
        /// rows per computer and user. Running the returned text replaces any existing procedure of
        /// that name.
        /// </summary>
        public string DEVICES_ALLOW_BLOCK_PCMODE_AP()
        {
// The weekday IIF chain adds each non-empty fragment in parentheses, in the order Monday to
// Saturday, then Sunday. For example, STRMONDAY = 'A', STRFRIDAY = 'B' and all other days empty
// give STRTIME = '(A) OR (B)'. A NULL day makes the IIF test unknown, so that day is skipped.
// STRRANGE is set to '' when NULL because concatenating NULL would make the whole statement NULL.
// OMIT_DATA > 0 turns the LEFT JOIN into an inner JOIN, which drops computers with no log rows.
// With a time filter, the extra "OR DLT.COMPUTER_USER_ID IS NULL" keeps those unmatched LEFT JOIN
// rows. In '''' the doubled quotes make the generated SQL test DEVICE_TYPE <> '' (not empty).
// ORDER BY 1..5 uses column positions.
strQuery = " CREATE OR ALTER PROCEDURE DEVICES_ALLOW_BLOCK_PCMODE_AP( " + System.Environment.NewLine +
 "   STRCONDITION VARCHAR(31000), " + System.Environment.NewLine +
 "   STRSUBCONDITION VARCHAR(23200), " + System.Environment.NewLine +
 "   STRRANGE VARCHAR(2000), " + System.Environment.NewLine +
 "   STRSUNDAY VARCHAR(1300), " + System.Environment.NewLine +
 "   STRMONDAY VARCHAR(1300), " + System.Environment.NewLine +
 "   STRTUESDAY VARCHAR(1300), " + System.Environment.NewLine +
 "   STRWEDNESDAY VARCHAR(1300), " + System.Environment.NewLine +
 "   STRTHURSDAY VARCHAR(1300), " + System.Environment.NewLine +
 "   STRFRIDAY VARCHAR(1300), " + System.Environment.NewLine +
 "   STRSATURDAY VARCHAR(1300), " + System.Environment.NewLine +
 "   OMIT_DATA SMALLINT) " + System.Environment.NewLine +
 " RETURNS( " + System.Environment.NewLine +
 "   GROUPPARENT VARCHAR(100), " + System.Environment.NewLine +
 "   COMPUTERGROUPNAME VARCHAR(100), " + System.Environment.NewLine +
 "   COMPUTERNAME VARCHAR(63), " + System.Environment.NewLine +
 "   USERNAME VARCHAR(192), " + System.Environment.NewLine +
 "   DEVICE_TYPE VARCHAR(100), " + System.Environment.NewLine +
 "   DEVICE_CATEGORY VARCHAR(100), " + System.Environment.NewLine +
 "   DEVICE_NAME VARCHAR(250), " + System.Environment.NewLine +
 "   DEVICE_PERMISSION SMALLINT, " + System.Environment.NewLine +
 "   COMPUTER_ALIAS VARCHAR(63)) " + System.Environment.NewLine +
 " AS " + System.Environment.NewLine +
 " DECLARE VARIABLE STR VARCHAR(32000); " + System.Environment.NewLine +
 " DECLARE VARIABLE STRTIME VARCHAR(10000); " + System.Environment.NewLine +
 " DECLARE VARIABLE STROMITDATA VARCHAR(1000); " + System.Environment.NewLine +
 " BEGIN  " + System.Environment.NewLine +
 "       STRTIME = '';  " + System.Environment.NewLine +
 "           /*  STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS '  " + System.Environment.NewLine +
 "             || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,DEVICE_PERMISSION,COMPUTER_ALIAS '  " + System.Environment.NewLine +
 "             || 'FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT '  " + System.Environment.NewLine +
 "             || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  '|| :STRCONDITION;*/  " + System.Environment.NewLine +
 "            IF(STRRANGE IS NULL) THEN  " + System.Environment.NewLine +
 "             BEGIN  " + System.Environment.NewLine +
 "             STRRANGE='';  " + System.Environment.NewLine +
 "             END  " + System.Environment.NewLine +
 "       STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT ';  " + System.Environment.NewLine +
 "       IF(OMIT_DATA>0) THEN  " + System.Environment.NewLine +
 "       BEGIN  " + System.Environment.NewLine +
 "       STROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT ';  " + System.Environment.NewLine +
 "       END  " + System.Environment.NewLine +
 "       STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + System.Environment.NewLine +
 "       STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + System.Environment.NewLine +
 "       STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + System.Environment.NewLine +
 "       STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + System.Environment.NewLine +
 "       STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + System.Environment.NewLine +
 "       STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + System.Environment.NewLine +
 "       STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + System.Environment.NewLine +
 "       IF (STRTIME <> '') THEN  " + System.Environment.NewLine +
 "       BEGIN  " + System.Environment.NewLine +
 "          STR = 'SELECT DISTINCT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS '  " + System.Environment.NewLine +
 "             || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,DEVICE_PERMISSION,COMPUTER_ALIAS '  " + System.Environment.NewLine +
 "             || 'FROM GROUP_PC_VIEW GV '  " + System.Environment.NewLine +
 "             || :STROMITDATA  " + System.Environment.NewLine +
 "             || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  '  " + System.Environment.NewLine +
 "             || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') '  " + System.Environment.NewLine +
 "             || :STRRANGE ||'AND DLT.DEVICE_TYPE<>'''' AND ( '|| STRTIME ||')) '  " + System.Environment.NewLine +
 "             || :STRCONDITION;  " + System.Environment.NewLine +
        
 "          STR = STR || ' AND((' || STRTIME || ') OR DLT.COMPUTER_USER_ID IS NULL)';  " + System.Environment.NewLine +
 "           /* STR = STR || ' AND(' || STRTIME || ')';*/  " + System.Environment.NewLine +
 "       END  " + System.Environment.NewLine +
 "       ELSE  " + System.Environment.NewLine +
 "       BEGIN  " + System.Environment.NewLine +
 "          STR = 'SELECT DISTINCT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS '  " + System.Environment.NewLine +
 "             || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,DEVICE_PERMISSION,COMPUTER_ALIAS '  " + System.Environment.NewLine +
 "             || 'FROM GROUP_PC_VIEW GV '  " + System.Environment.NewLine +
 "             || :STROMITDATA  " + System.Environment.NewLine +
 "             || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  '  " + System.Environment.NewLine +
 "             || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') '  " + System.Environment.NewLine +
 "             || :STRRANGE ||') AND DLT.DEVICE_TYPE<>'''''  " + System.Environment.NewLine +
 "             || :STRCONDITION;  " + System.Environment.NewLine +
 "       END  " + System.Environment.NewLine +
 "      STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';  " + System.Environment.NewLine +
 "      FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + System.Environment.NewLine +
 "      :COMPUTERGROUPNAME,  " + System.Environment.NewLine +
 "      :COMPUTERNAME,  " + System.Environment.NewLine +
 "      :USERNAME,  " + System.Environment.NewLine +
 "      :DEVICE_TYPE,  " + System.Environment.NewLine +
 "      :DEVICE_CATEGORY,  " + System.Environment.NewLine +
 "      :DEVICE_NAME,  " + System.Environment.NewLine +
 "      :DEVICE_PERMISSION,  " + System.Environment.NewLine +
 "      :COMPUTER_ALIAS  " + System.Environment.NewLine +
 "      DO  " + System.Environment.NewLine +
 "      BEGIN  " + System.Environment.NewLine +
 "        SUSPEND;  " + System.Environment.NewLine +
 "      END  " + System.Environment.NewLine +
 "  END; ";
                // Only the DDL text is returned. The procedure exists in the database only after
                // the caller executes this string.
                return strQuery;
            
        }
        /// <summary>
        /// Returns CREATE OR ALTER DDL for a selectable procedure that ranks computers by allowed
        /// and blocked device accesses and returns at most TOPCOUNT rows.
        /// </summary>
        public string TOPTEN_ACTIVE_COMPUTERS_AP()
        {
// OPERATOR_ROLE 0 queries every group through GROUP_TOPN_VIEW_AP. A positive role also joins
// OPERATOR_GROUP_TABLE on GROUP_ID, limiting rows to groups linked to OPERATOR_ID. TOPCOUNT and
// OPERATOR_ID are concatenated into the statement as text. The allowed count is
// SUM(DEVICE_PERMISSION) and the denied count is COUNT minus that sum. For example, five log rows
// with permissions 1, 1, 0, 1, 0 give TOTAL_PERMITTED 3 and DENIED 2. The weekday filter is
// appended after STRCONDITION but before GROUP BY, so it removes log rows before they are counted.
// INTSORT 1 sorts by allowed count, 2 by denied count, and 3 by name. Any other INTSORT adds no
// ORDER BY, so FIRST takes rows in engine order.
strQuery = " CREATE OR ALTER PROCEDURE TOPTEN_ACTIVE_COMPUTERS_AP( " + System.Environment.NewLine +
 "   STRCONDITION VARCHAR(32000), " + System.Environment.NewLine +
 "   TOPCOUNT INTEGER, " + System.Environment.NewLine +
 "   STRSUNDAY VARCHAR(1300), " + System.Environment.NewLine +
 "   STRMONDAY VARCHAR(1300), " + System.Environment.NewLine +
 "   STRTUESDAY VARCHAR(1300), " + System.Environment.NewLine +
 "   STRWEDNESDAY VARCHAR(1300), " + System.Environment.NewLine +
 "   STRTHURSDAY VARCHAR(1300), " + System.Environment.NewLine +
 "   STRFRIDAY VARCHAR(1300), " + System.Environment.NewLine +
 "   STRSATURDAY VARCHAR(1300), " + System.Environment.NewLine +
 "   INTSORT INTEGER, " + System.Environment.NewLine +
 "   OPERATOR_ID INTEGER, " + System.Environment.NewLine +
 "   OPERATOR_ROLE INTEGER) " + System.Environment.NewLine +
 " RETURNS( " + System.Environment.NewLine +
 "   COMPUTERNAME VARCHAR(63), " + System.Environment.NewLine +
 "   ALLOWED_ACCESS_COUNT INTEGER, " + System.Environment.NewLine +
 "   BLOCKED_ACCESS_COUNT INTEGER) " + System.Environment.NewLine +
 " AS " + System.Environment.NewLine +
 " DECLARE VARIABLE COMPUTER_USER_ID INTEGER; " + System.Environment.NewLine +
 " DECLARE VARIABLE COMPUTER_NAME VARCHAR(50); " + System.Environment.NewLine +
 " DECLARE VARIABLE ACCESS_TOTAL INTEGER; " + System.Environment.NewLine +
 " DECLARE VARIABLE DENIED_COUNT INTEGER; " + System.Environment.NewLine +
 " DECLARE VARIABLE STR VARCHAR(32000); " + System.Environment.NewLine +
 " DECLARE VARIABLE STRTIME VARCHAR(10000); " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 "   STRTIME = ''; " + System.Environment.NewLine +
 "    IF (OPERATOR_ROLE=0) THEN " + System.Environment.NewLine +
 "    BEGIN " + System.Environment.NewLine +
 "    STR='SELECT FIRST ' || TOPCOUNT || ' COMPUTER_NAME AS COMPUTER_NAME ,SUM(DEVICE_PERMISSION) AS TOTAL_PERMITTED,COUNT(DLT.COMPUTER_USER_ID)-SUM(DEVICE_PERMISSION) AS DENIED FROM ' " + System.Environment.NewLine +
 "     ||'DEVICE_LOG_TABLE DLT , GROUP_TOPN_VIEW_AP GV ' " + System.Environment.NewLine +
 "     ||'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  AND DLT.DEVICE_TYPE<>''''' " + System.Environment.NewLine +
 "     || :STRCONDITION; " + System.Environment.NewLine +
 "    END " + System.Environment.NewLine +
 "    ELSE IF(OPERATOR_ROLE>0) THEN " + System.Environment.NewLine +
 "    BEGIN " + System.Environment.NewLine +
 "    STR='SELECT FIRST ' || TOPCOUNT || ' COMPUTER_NAME AS COMPUTER_NAME,SUM(DEVICE_PERMISSION)  AS TOTAL_PERMITTED ,COUNT(DLT.COMPUTER_USER_ID)-SUM(DEVICE_PERMISSION) AS DENIED FROM ' " + System.Environment.NewLine +
 "    ||'DEVICE_LOG_TABLE DLT , OPERATOR_GROUP_TABLE O,GROUP_TOPN_VIEW_AP GV ' " + System.Environment.NewLine +
 "    ||'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND O.GROUP_ID=GV.GROUP_ID AND O.OPERATOR_ID= '||OPERATOR_ID ||' AND DLT.DEVICE_TYPE<>''''' " + System.Environment.NewLine +
 "    || :STRCONDITION; " + System.Environment.NewLine +
 "  " + System.Environment.NewLine +
 "    END " + System.Environment.NewLine +
 "  " + System.Environment.NewLine +
 "   STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + System.Environment.NewLine +
 "   STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + System.Environment.NewLine +
 "   STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + System.Environment.NewLine +
 "   STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + System.Environment.NewLine +
 "   STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + System.Environment.NewLine +
 "   STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + System.Environment.NewLine +
 "   STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + System.Environment.NewLine +
 "   IF (STRTIME <> '') THEN " + System.Environment.NewLine +
 "     BEGIN " + System.Environment.NewLine +
 "          STR = STR || ' AND(' || STRTIME || ')'; " + System.Environment.NewLine +
 "     END " + System.Environment.NewLine +
 "   STR = STR || ' GROUP BY COMPUTER_NAME '; " + System.Environment.NewLine +
 "  " + System.Environment.NewLine +
 "   IF (INTSORT=1) THEN " + System.Environment.NewLine +
 "   /*SORT BY ALLOWED DEVICES*/ " + System.Environment.NewLine +
 "   BEGIN " + System.Environment.NewLine +
 "    STR = STR || ' ORDER BY TOTAL_PERMITTED DESC '; " + System.Environment.NewLine +
 "   END " + System.Environment.NewLine +
 "   ELSE IF(INTSORT=2) THEN " + System.Environment.NewLine +
 "   /*SORT BY DENIED DEVICES*/ " + System.Environment.NewLine +
 "   BEGIN " + System.Environment.NewLine +
 "    STR = STR || ' ORDER BY DENIED DESC '; " + System.Environment.NewLine +
 "   END " + System.Environment.NewLine +
 "   ELSE IF(INTSORT=3) THEN " + System.Environment.NewLine +
 "   /*SORT BY COMPUTER_NAME*/ " + System.Environment.NewLine +
 "   BEGIN " + System.Environment.NewLine +
 "    STR = STR || ' ORDER BY COMPUTER_NAME ASC '; " + System.Environment.NewLine +
 "   END " + System.Environment.NewLine +
 "  " + System.Environment.NewLine +
 "   FOR EXECUTE STATEMENT(STR) INTO " + System.Environment.NewLine +
 "    :COMPUTERNAME, " + System.Environment.NewLine +
 "    :ALLOWED_ACCESS_COUNT, " + System.Environment.NewLine +
 "    :BLOCKED_ACCESS_COUNT " + System.Environment.NewLine +
 "    DO " + System.Environment.NewLine +
 "    BEGIN " + System.Environment.NewLine +
 "         SUSPEND; " + System.Environment.NewLine +
 "    END " + System.Environment.NewLine +
 " END; ";
                // Returns the procedure text just built. Callers that keep the returned value keep
                // this exact text, even after a later call to the other builder reassigns
                // strQuery.
                return strQuery;
            
        }
    }
}
