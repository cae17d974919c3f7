/*
 * Builds the text of four Firebird CREATE PROCEDURE statements and returns each one as a string,
 * with lines joined by Environment.NewLine; none of the methods runs that text. Each procedure
 * builds a SELECT over group, computer, user, computer-user, device-log and computer-feature rows.
 * It then appends a condition passed in by the caller and an optional OR-joined set of per-weekday
 * filters, runs the result with FOR EXECUTE STATEMENT and returns each row through SUSPEND. The
 * BLOCKED pair keeps only rows with DEVICE_PERMISSION 0 and returns access timestamps. PCMODE
 * groups rows by computer group and USERMODE by user group.
 */
using System;

namespace CalnoRa
{
    public partial class clsUpgrade_4_1_0_5
    {   
             /// <summary>
             /// Returns the DDL for a selectable procedure that lists blocked device events under
             /// computer groups. GROUP_TABLE is joined through COMPUTER_TABLE.GROUP_ID with
             /// GROUP_TYPE 0. Only computers that have a COMPUTER_FEATURES row with EAP 1 are
             /// included, and only log rows with DEVICE_PERMISSION 0 are kept. The procedure takes
             /// eight strings and yields nine columns per row. GROUPPARENT comes from a correlated
             /// subquery on GT.PARENT_ID, so a group with no matching parent row gets NULL in that
             /// column. The method builds the same text on every call and has no other effect.
             /// </summary>
             public string DEVICES_BLOCKED_PCMODE_AP()
             {
                 // Inside the procedure, STR starts as the fixed query, and STRCONDITION is
                 // appended straight after the last join predicate with no connector. The caller
                 // must therefore pass '' or text that begins with a connector such as ' AND ...'.
                 // A NULL would make STR, and so the executed statement, NULL. Each non-empty
                 // weekday string is then wrapped in parentheses and OR-joined in
                 // Monday-to-Saturday-then-Sunday order, whatever the parameter order. For
                 // example, STRMONDAY 'a' and STRFRIDAY 'b' with the rest empty give STRTIME '(a)
                 // OR (b)', and ' AND((a) OR (b))' is appended. If all seven are empty, nothing is
                 // appended.
                 return " CREATE PROCEDURE DEVICES_BLOCKED_PCMODE_AP(  " + System.Environment.NewLine +
                        "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + System.Environment.NewLine +
                        " RETURNS(  " + System.Environment.NewLine +
                        "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   ACCESS_DATE TIMESTAMP,  " + System.Environment.NewLine +
                        "   ACCESS_TIME TIMESTAMP)  " + System.Environment.NewLine +
                        " AS  " + System.Environment.NewLine +
                        " DECLARE VARIABLE STR VARCHAR(32000);  " + System.Environment.NewLine +
                        " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + System.Environment.NewLine +
                        " BEGIN  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "      STRTIME = '';  " + System.Environment.NewLine +
                        "            STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS '  " + System.Environment.NewLine +
                        "            || 'GROUPPARENT, GT.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME '  " + System.Environment.NewLine +
                        "            || 'FROM GROUP_TABLE GT, COMPUTER_TABLE , DEVICE_LOG_TABLE DLT, USER_TABLE,COMPUTER_USER_TABLE CUT ,COMPUTER_FEATURES CF '  " + System.Environment.NewLine +
                        "            || 'WHERE GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND GT.GROUP_TYPE=0 AND  CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EAP=1 AND '  " + System.Environment.NewLine +
                        "            || 'DLT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  CUT.USER_ID=USER_TABLE.USER_ID '  " + System.Environment.NewLine +
                        "            || 'AND DLT.DEVICE_PERMISSION=0 AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "      IF (STRTIME <> '') THEN  " + System.Environment.NewLine +
                        "      BEGIN  " + System.Environment.NewLine +
                        "           STR = STR || ' AND(' || STRTIME || ')';  " + System.Environment.NewLine +
                        "      END  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "     STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + System.Environment.NewLine +
                        "     :COMPUTERGROUPNAME,  " + System.Environment.NewLine +
                        "     :COMPUTERNAME,  " + System.Environment.NewLine +
                        "     :USERNAME,  " + System.Environment.NewLine +
                        "     :DEVICE_TYPE,  " + System.Environment.NewLine +
                        "     :DEVICE_CATEGORY,  " + System.Environment.NewLine +
                        "     :DEVICE_NAME,  " + System.Environment.NewLine +
                        "     :ACCESS_DATE,  " + System.Environment.NewLine +
                        "     :ACCESS_TIME  " + System.Environment.NewLine +
                        "     DO  " + System.Environment.NewLine +
                        "     BEGIN  " + System.Environment.NewLine +
                        "       SUSPEND;  " + System.Environment.NewLine +
                        "     END  " + System.Environment.NewLine +
                        "END;";
             }

             /// <summary>
             /// Returns the DDL for the user-group form of DEVICES_BLOCKED_PCMODE_AP. The text is
             /// the same except that GROUP_TABLE is joined through USER_TABLE.GROUP_ID with
             /// GROUP_TYPE 1, so GROUPPARENT and COMPUTERGROUPNAME describe the user's group
             /// instead of the computer's. COMPUTER_TABLE is still joined through CUT.COMPUTER_ID,
             /// so COMPUTERNAME is filled as before. The parameters, output columns, the
             /// DEVICE_PERMISSION 0 filter and the EAP 1 filter all match, so callers can switch
             /// between the two procedures without changing how they bind inputs or read rows.
             /// </summary>
             public string DEVICES_BLOCKED_USERMODE_AP()
             {
                 // The select list must stay in step with RETURNS, because FOR EXECUTE STATEMENT
                 // ... INTO assigns columns by position: nine columns feed nine outputs.
                 // ACCESS_TIME is selected twice, so ACCESS_DATE and ACCESS_TIME receive the same
                 // timestamp. A weekday argument that is NULL rather than '' is also skipped,
                 // because IIF takes its else branch when NULL <> '' is not true. ORDER BY 1, 2,
                 // 3, 4, 5 sorts by group parent, group, computer, user and device type. ASC
                 // applies only to the fifth key, and the first four use the default ascending
                 // order.
                 return " CREATE PROCEDURE DEVICES_BLOCKED_USERMODE_AP(  " + System.Environment.NewLine +
                        "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + System.Environment.NewLine +
                        " RETURNS(  " + System.Environment.NewLine +
                        "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   ACCESS_DATE TIMESTAMP,  " + System.Environment.NewLine +
                        "   ACCESS_TIME TIMESTAMP)  " + System.Environment.NewLine +
                        " AS  " + System.Environment.NewLine +
                        " DECLARE VARIABLE STR VARCHAR(32000);  " + System.Environment.NewLine +
                        " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + System.Environment.NewLine +
                        " BEGIN  " + System.Environment.NewLine +
                        "      STRTIME = '';  " + System.Environment.NewLine +
                        "           STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS '  " + System.Environment.NewLine +
                        "            || 'GROUPPARENT, GT.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME '  " + System.Environment.NewLine +
                        "            || 'FROM GROUP_TABLE GT, COMPUTER_TABLE, DEVICE_LOG_TABLE DLT, USER_TABLE,COMPUTER_USER_TABLE CUT ,COMPUTER_FEATURES CF '  " + System.Environment.NewLine +
                        "            || 'WHERE GT.GROUP_ID = USER_TABLE.GROUP_ID AND GT.GROUP_TYPE=1 AND  CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EAP=1 AND '  " + System.Environment.NewLine +
                        "            || 'DLT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  CUT.USER_ID=USER_TABLE.USER_ID '  " + System.Environment.NewLine +
                        "            || 'AND DLT.DEVICE_PERMISSION=0 AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "      IF (STRTIME <> '') THEN  " + System.Environment.NewLine +
                        "      BEGIN  " + System.Environment.NewLine +
                        "           STR = STR || ' AND(' || STRTIME || ')';  " + System.Environment.NewLine +
                        "      END  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "     STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + System.Environment.NewLine +
                        "     :COMPUTERGROUPNAME,  " + System.Environment.NewLine +
                        "     :COMPUTERNAME,  " + System.Environment.NewLine +
                        "     :USERNAME,  " + System.Environment.NewLine +
                        "     :DEVICE_TYPE,  " + System.Environment.NewLine +
                        "     :DEVICE_CATEGORY,  " + System.Environment.NewLine +
                        "     :DEVICE_NAME,  " + System.Environment.NewLine +
                        "     :ACCESS_DATE,  " + System.Environment.NewLine +
                        "     :ACCESS_TIME  " + System.Environment.NewLine +
                        "     DO  " + System.Environment.NewLine +
                        "     BEGIN  " + System.Environment.NewLine +
                        "       SUSPEND;  " + System.Environment.NewLine +
                        "     END  " + System.Environment.NewLine +
                        "END;";
             }

             /// <summary>
             /// Returns DDL for a procedure like DEVICES_BLOCKED_PCMODE_AP but without the
             /// DEVICE_PERMISSION 0 predicate. Device-log rows of every permission value are
             /// therefore returned, and DEVICE_PERMISSION itself is the eighth output, a SMALLINT,
             /// in place of the two access timestamps. Groups are still computer groups
             /// (COMPUTER_TABLE.GROUP_ID, GROUP_TYPE 0), and only computers with EAP 1 are
             /// included. The weekday strings and STRCONDITION can still refer to any column of the
             /// six joined tables, even one the select list does not return, because they are added
             /// to the WHERE clause and not to the select list.
             /// </summary>
             public string DEVICES_ALLOW_BLOCK_PCMODE_AP()
             {
                 // STR and STRTIME have fixed sizes, so the inputs have limits. All seven weekday
                 // strings at their full 1300 characters take 7 × 1302 characters with
                 // parentheses, plus 6 × 4 for ' OR ', which is 9138 in all and fits STRTIME's
                 // 10000. STR holds the fixed query of several hundred characters, plus
                 // STRCONDITION (up to 30000), plus ' AND(' and STRTIME. Their total must stay
                 // under 32000, or the assignment raises an error when the procedure runs. The
                 // same limits hold in all four procedures, since they declare the same sizes.
                 return " CREATE PROCEDURE DEVICES_ALLOW_BLOCK_PCMODE_AP(  " + System.Environment.NewLine +
                                "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + System.Environment.NewLine +
                                "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                                "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                                "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                                "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                                "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                                "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                                "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + System.Environment.NewLine +
                                " RETURNS(  " + System.Environment.NewLine +
                                "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE,  " + System.Environment.NewLine +
                                "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE,  " + System.Environment.NewLine +
                                "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE,  " + System.Environment.NewLine +
                                "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + System.Environment.NewLine +
                                "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                                "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                                "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + System.Environment.NewLine +
                                "   DEVICE_PERMISSION SMALLINT)  " + System.Environment.NewLine +
                                " AS  " + System.Environment.NewLine +
                                " DECLARE VARIABLE STR VARCHAR(32000);  " + System.Environment.NewLine +
                                " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + System.Environment.NewLine +
                                " BEGIN  " + System.Environment.NewLine +
                                "       " + System.Environment.NewLine +
                                "      STRTIME = '';  " + System.Environment.NewLine +
                                "            STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS '  " + System.Environment.NewLine +
                                "            || 'GROUPPARENT, GT.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,DEVICE_PERMISSION '  " + System.Environment.NewLine +
                                "            || 'FROM GROUP_TABLE GT, COMPUTER_TABLE , DEVICE_LOG_TABLE DLT, USER_TABLE,COMPUTER_USER_TABLE CUT ,COMPUTER_FEATURES CF '  " + System.Environment.NewLine +
                                "            || 'WHERE GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND GT.GROUP_TYPE=0 AND  CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EAP=1 AND '  " + System.Environment.NewLine +
                                "            || 'DLT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  CUT.USER_ID=USER_TABLE.USER_ID '  " + System.Environment.NewLine +
                                "            || 'AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;  " + System.Environment.NewLine +
                                "   " + System.Environment.NewLine +
                                "   " + System.Environment.NewLine +
                                "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + System.Environment.NewLine +
                                "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                                "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                                "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + System.Environment.NewLine +
                                "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + System.Environment.NewLine +
                                "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + System.Environment.NewLine +
                                "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + System.Environment.NewLine +
                                "   " + System.Environment.NewLine +
                                "      IF (STRTIME <> '') THEN  " + System.Environment.NewLine +
                                "      BEGIN  " + System.Environment.NewLine +
                                "           STR = STR || ' AND(' || STRTIME || ')';  " + System.Environment.NewLine +
                                "      END  " + System.Environment.NewLine +
                                "   " + System.Environment.NewLine +
                                "     STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';  " + System.Environment.NewLine +
                                "   " + System.Environment.NewLine +
                                "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + System.Environment.NewLine +
                                "     :COMPUTERGROUPNAME,  " + System.Environment.NewLine +
                                "     :COMPUTERNAME,  " + System.Environment.NewLine +
                                "     :USERNAME,  " + System.Environment.NewLine +
                                "     :DEVICE_TYPE,  " + System.Environment.NewLine +
                                "     :DEVICE_CATEGORY,  " + System.Environment.NewLine +
                                "     :DEVICE_NAME,  " + System.Environment.NewLine +
                                "     :DEVICE_PERMISSION  " + System.Environment.NewLine +
                                "     DO  " + System.Environment.NewLine +
                                "     BEGIN  " + System.Environment.NewLine +
                                "       SUSPEND;  " + System.Environment.NewLine +
                                "     END  " + System.Environment.NewLine +
                                "END;";
             }

             /// <summary>
             /// Returns the DDL for the user-group form of DEVICES_ALLOW_BLOCK_PCMODE_AP. Groups
             /// come from USER_TABLE.GROUP_ID with GROUP_TYPE 1, there is no DEVICE_PERMISSION
             /// filter, and each row ends with DEVICE_PERMISSION as a SMALLINT. It differs from
             /// DEVICES_BLOCKED_USERMODE_AP only in that filter and in its last output column. Each
             /// of the four methods carries its own full copy of the procedure text. A change to
             /// the shared query shape, such as the joins, the EAP filter, the weekday handling or
             /// the ordering, must therefore be repeated in every method to keep the four results
             /// alike.
             /// </summary>
             public string DEVICES_ALLOW_BLOCK_USERMODE_AP() {
                 // Each quoted SQL fragment begins or ends with a space, as in 'AS ' and
                 // 'DEVICE_PERMISSION ', because the || joins add none; removing one fuses two
                 // tokens in the generated statement. Columns such as COMPUTER_NAME, USER_NAME and
                 // DEVICE_NAME are unqualified, so each must exist in only one of the six joined
                 // tables, or the query becomes ambiguous. SUSPEND inside the FOR loop hands every
                 // fetched row back one at a time, so the procedure is read with a SELECT from it
                 // rather than called once for a single result.
                 return " CREATE PROCEDURE DEVICES_ALLOW_BLOCK_USERMODE_AP(  " + System.Environment.NewLine +
                        "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + System.Environment.NewLine +
                        " RETURNS(  " + System.Environment.NewLine +
                        "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + System.Environment.NewLine +
                        "   DEVICE_PERMISSION SMALLINT)  " + System.Environment.NewLine +
                        " AS  " + System.Environment.NewLine +
                        " DECLARE VARIABLE STR VARCHAR(32000);  " + System.Environment.NewLine +
                        " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + System.Environment.NewLine +
                        " BEGIN  " + System.Environment.NewLine +
                        "     " + System.Environment.NewLine +
                        "      STRTIME = '';  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "         STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS '  " + System.Environment.NewLine +
                        "            || 'GROUPPARENT, GT.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,DEVICE_PERMISSION '  " + System.Environment.NewLine +
                        "            || 'FROM GROUP_TABLE GT, COMPUTER_TABLE, DEVICE_LOG_TABLE DLT, USER_TABLE,COMPUTER_USER_TABLE CUT ,COMPUTER_FEATURES CF '  " + System.Environment.NewLine +
                        "            || 'WHERE GT.GROUP_ID = USER_TABLE.GROUP_ID AND GT.GROUP_TYPE=1 AND  CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EAP=1 AND '  " + System.Environment.NewLine +
                        "            || 'DLT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  CUT.USER_ID=USER_TABLE.USER_ID '  " + System.Environment.NewLine +
                        "            || 'AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;  " + System.Environment.NewLine +
                        "              " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "      IF (STRTIME <> '') THEN  " + System.Environment.NewLine +
                        "      BEGIN  " + System.Environment.NewLine +
                        "           STR = STR || ' AND(' || STRTIME || ')';  " + System.Environment.NewLine +
                        "      END  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "     STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';  " + System.Environment.NewLine +
                        "   " + System.Environment.NewLine +
                        "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + System.Environment.NewLine +
                        "     :COMPUTERGROUPNAME,  " + System.Environment.NewLine +
                        "     :COMPUTERNAME,  " + System.Environment.NewLine +
                        "     :USERNAME,  " + System.Environment.NewLine +
                        "     :DEVICE_TYPE,  " + System.Environment.NewLine +
                        "     :DEVICE_CATEGORY,  " + System.Environment.NewLine +
                        "     :DEVICE_NAME,  " + System.Environment.NewLine +
                        "     :DEVICE_PERMISSION  " + System.Environment.NewLine +
                        "     DO  " + System.Environment.NewLine +
                        "     BEGIN  " + System.Environment.NewLine +
                        "       SUSPEND;  " + System.Environment.NewLine +
                        "     END  " + System.Environment.NewLine +
                        "END;";
             }
    }
}
