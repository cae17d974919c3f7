/*
 * Four methods each build the text of a Firebird CREATE PROCEDURE statement without running
 * anything; each statement defines a selectable procedure that reports device log rows. Every
 * generated procedure takes one free-form condition and seven per-weekday fragments, builds a
 * SELECT over the group, computer, user, device log and computer feature tables, runs it with FOR
 * EXECUTE STATEMENT and emits each row with SUSPEND. The four differ in two ways: whether the
 * group is matched through the computer (GROUP_TYPE=0) or through the user (GROUP_TYPE=1), and
 * whether DLT.DEVICE_PERMISSION=1 is also required. The methods share no state, so they can be
 * called in any order.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa
{
    public partial class clsUpgrade_4_1_0_5 {
        /// <summary>
        /// Returns the DDL for DEVICES_ACCESSED_ALL_PCMODE_AP, which lists logged device rows with
        /// no permission filter. Rows fall under the computer's group, because GT is joined to
        /// COMPUTER_TABLE.GROUP_ID and only groups with GROUP_TYPE=0 qualify. Each call builds a
        /// new string. Running that string twice against one database fails the second time,
        /// because CREATE PROCEDURE raises an error when a procedure of that name already exists.
        /// </summary>
        public string DEVICES_ACCESSED_ALL_PCMODE_AP() {
            // Environment.NewLine is placed after each closed quote, so the line breaks appear
            // only in the procedure source and never inside the quoted pieces that make up the
            // dynamic statement. STRCONDITION is glued straight after the last fixed predicate and
            // one space, so it must be empty or start with a connective such as AND. A NULL value
            // makes the whole of STR NULL under SQL concatenation rules, so callers must pass ''
            // instead. The day parameters are read Monday through Saturday and then Sunday,
            // whatever their declaration order.
            string SQL = " CREATE PROCEDURE DEVICES_ACCESSED_ALL_PCMODE_AP( " + Environment.NewLine
                         + "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE) " + Environment.NewLine
                         + " RETURNS( " + Environment.NewLine
                         + "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine
                         + "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine
                         + "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE, " + Environment.NewLine
                         + "   USERNAME VARCHAR(192) CHARACTER SET NONE, " + Environment.NewLine
                         + "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine
                         + "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine
                         + "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE, " + Environment.NewLine
                         + "   ACCESS_DATE TIMESTAMP, " + Environment.NewLine
                         + "   ACCESS_TIME TIMESTAMP) " + Environment.NewLine
                         + " AS " + Environment.NewLine
                         + " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine
                         + " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine
                         + " BEGIN " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "        STRTIME = ''; " + Environment.NewLine                        
                         + "        STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS ' " + Environment.NewLine
                         + "        || 'GROUPPARENT, GT.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME, ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME ' " + Environment.NewLine
                         + "        || 'FROM GROUP_TABLE GT, COMPUTER_TABLE , DEVICE_LOG_TABLE DLT, USER_TABLE,COMPUTER_USER_TABLE CUT ,COMPUTER_FEATURES CF ' " + Environment.NewLine
                         + "        || 'WHERE GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND GT.GROUP_TYPE=0 AND  CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EAP=1 AND ' " + Environment.NewLine
                         + "        || 'DLT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  CUT.USER_ID=USER_TABLE.USER_ID ' " + Environment.NewLine
                         + "        || 'AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION; " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "      IF (STRTIME <> '') THEN " + Environment.NewLine
                         + "      BEGIN " + Environment.NewLine
                         + "           STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine
                         + "      END " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "     STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC '; " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine
                         + "     :COMPUTERGROUPNAME, " + Environment.NewLine
                         + "     :COMPUTERNAME, " + Environment.NewLine
                         + "     :USERNAME, " + Environment.NewLine
                         + "     :DEVICE_TYPE, " + Environment.NewLine
                         + "     :DEVICE_CATEGORY, " + Environment.NewLine
                         + "     :DEVICE_NAME, " + Environment.NewLine
                         + "     :ACCESS_DATE, " + Environment.NewLine
                         + "     :ACCESS_TIME " + Environment.NewLine
                         + "     DO " + Environment.NewLine
                         + "     BEGIN " + Environment.NewLine
                         + "       SUSPEND; " + Environment.NewLine
                         + "     END " + Environment.NewLine
                         + "END;";

            // The text goes back to the caller unexecuted. At run time the INTO list is filled in
            // SELECT order. GROUPPARENT receives the parent group's name from the correlated
            // subquery, or NULL when GT.PARENT_ID matches no group. ACCESS_TIME is selected twice,
            // so ACCESS_DATE and ACCESS_TIME hold the same TIMESTAMP, and splitting it into a date
            // and a time is left to whoever reads the rows.
            return SQL;
        }

        /// <summary>
        /// Returns the DDL for DEVICES_ACCESSED_ALL_USER_AP, which matches the PCMODE variant
        /// except that GT is joined to USER_TABLE.GROUP_ID and restricted to GROUP_TYPE=1, so rows
        /// fall under the user's group rather than the computer's. COMPUTER_TABLE is still joined
        /// through CUT.COMPUTER_ID, so COMPUTER_NAME is still filled in the output. As in the other
        /// methods, no device permission filter applies here, so every log row that passes the
        /// joins is reported.
        /// </summary>
        public string DEVICES_ACCESSED_ALL_USER_AP() {
            // Each non-empty day fragment is wrapped in parentheses and joined to earlier ones
            // with OR; the inner IIF adds ' OR ' only once STRTIME already holds text. For
            // example, with STRMONDAY = A, STRFRIDAY = B and the rest empty, STRTIME becomes '(A)
            // OR (B)' and STR gains ' AND((A) OR (B))'. The day filter is thus ANDed with all
            // other conditions as one group. A NULL day compares as unknown, so IIF skips it like
            // an empty one. With all seven empty, no AND is added and rows from every day come
            // back.
            string SQL = " CREATE PROCEDURE DEVICES_ACCESSED_ALL_USER_AP( " + Environment.NewLine
                         + "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE) " + Environment.NewLine
                         + " RETURNS( " + Environment.NewLine
                         + "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine
                         + "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine
                         + "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE, " + Environment.NewLine
                         + "   USERNAME VARCHAR(192) CHARACTER SET NONE, " + Environment.NewLine
                         + "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine
                         + "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine
                         + "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE, " + Environment.NewLine
                         + "   ACCESS_DATE TIMESTAMP, " + Environment.NewLine
                         + "   ACCESS_TIME TIMESTAMP) " + Environment.NewLine
                         + " AS " + Environment.NewLine
                         + " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine
                         + " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine
                         + " BEGIN " + Environment.NewLine
                         + "      STRTIME = ''; " + Environment.NewLine
                         + "           STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS ' " + Environment.NewLine
                         + "            || 'GROUPPARENT, GT.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME ' " + Environment.NewLine
                         + "            || 'FROM GROUP_TABLE GT, COMPUTER_TABLE, DEVICE_LOG_TABLE DLT, USER_TABLE,COMPUTER_USER_TABLE CUT ,COMPUTER_FEATURES CF ' " + Environment.NewLine
                         + "            || 'WHERE GT.GROUP_ID = USER_TABLE.GROUP_ID AND GT.GROUP_TYPE=1 AND  CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EAP=1 AND ' " + Environment.NewLine
                         + "            || 'DLT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  CUT.USER_ID=USER_TABLE.USER_ID ' " + Environment.NewLine
                         + "            || 'AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION; " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "      IF (STRTIME <> '') THEN " + Environment.NewLine
                         + "      BEGIN " + Environment.NewLine
                         + "           STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine
                         + "      END " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "     STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC '; " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine
                         + "     :COMPUTERGROUPNAME, " + Environment.NewLine
                         + "     :COMPUTERNAME, " + Environment.NewLine
                         + "     :USERNAME, " + Environment.NewLine
                         + "     :DEVICE_TYPE, " + Environment.NewLine
                         + "     :DEVICE_CATEGORY, " + Environment.NewLine
                         + "     :DEVICE_NAME, " + Environment.NewLine
                         + "     :ACCESS_DATE, " + Environment.NewLine
                         + "     :ACCESS_TIME " + Environment.NewLine
                         + "     DO " + Environment.NewLine
                         + "     BEGIN " + Environment.NewLine
                         + "       SUSPEND; " + Environment.NewLine
                         + "     END " + Environment.NewLine
                         + "END;";

            // Sorting by positions 1 to 5 orders rows by parent group, group name, computer name,
            // user name and device type. ASC is written only after the fifth position, but
            // ascending is also the default for the first four, so all five sort ascending. Device
            // category, device name and the access timestamps play no part in the order, so rows
            // that tie on the first five columns come back in no guaranteed sequence.
            return SQL;
        }

        /// <summary>
        /// Returns the DDL for DEVICES_ALLOWED_PCMODE_AP. It runs the same computer-group query as
        /// DEVICES_ACCESSED_ALL_PCMODE_AP, with the extra predicate DLT.DEVICE_PERMISSION=1 placed
        /// ahead of the final join. For the same arguments, its rows are therefore a subset of that
        /// report's rows. The ORDER BY, the output columns and the day handling are unchanged, so
        /// callers can read the two reports with one piece of code.
        /// </summary>
        public string DEVICES_ALLOWED_PCMODE_AP() {
            // The declared sizes bound the arguments. Seven days at the 1300-character maximum,
            // each with its two parentheses, plus six ' OR ' separators come to 7 × 1302 + 6 × 4 =
            // 9138 characters, which fits in STRTIME's 10000. STR is 32000 long, so the fixed
            // SELECT text, STRCONDITION (up to 30000), the ' AND(...)' day group and the ORDER BY
            // must fit in it together. If they do not, the assignment fails at run time with a
            // string truncation error instead of running the query.
            string SQL = " CREATE PROCEDURE DEVICES_ALLOWED_PCMODE_AP( " + Environment.NewLine
                         + "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE) " + Environment.NewLine
                         + " RETURNS( " + Environment.NewLine
                         + "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine
                         + "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine
                         + "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE, " + Environment.NewLine
                         + "   USERNAME VARCHAR(192) CHARACTER SET NONE, " + Environment.NewLine
                         + "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine
                         + "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine
                         + "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE, " + Environment.NewLine
                         + "   ACCESS_DATE TIMESTAMP, " + Environment.NewLine
                         + "   ACCESS_TIME TIMESTAMP) " + Environment.NewLine
                         + " AS " + Environment.NewLine
                         + " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine
                         + " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine
                         + " BEGIN " + Environment.NewLine
                         + "       STRTIME = ''; " + Environment.NewLine
                         + "            STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS ' " + Environment.NewLine
                         + "            || 'GROUPPARENT, GT.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME ' " + Environment.NewLine
                         + "            || 'FROM GROUP_TABLE GT, COMPUTER_TABLE , DEVICE_LOG_TABLE DLT, USER_TABLE,COMPUTER_USER_TABLE CUT ,COMPUTER_FEATURES CF ' " + Environment.NewLine
                         + "            || 'WHERE GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND GT.GROUP_TYPE=0 AND  CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EAP=1 AND ' " + Environment.NewLine
                         + "            || 'DLT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  CUT.USER_ID=USER_TABLE.USER_ID ' " + Environment.NewLine
                         + "            || 'AND DLT.DEVICE_PERMISSION=1 AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION; " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "      IF (STRTIME <> '') THEN " + Environment.NewLine
                         + "      BEGIN " + Environment.NewLine
                         + "           STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine
                         + "      END " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "     STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC '; " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine
                         + "     :COMPUTERGROUPNAME, " + Environment.NewLine
                         + "     :COMPUTERNAME, " + Environment.NewLine
                         + "     :USERNAME, " + Environment.NewLine
                         + "     :DEVICE_TYPE, " + Environment.NewLine
                         + "     :DEVICE_CATEGORY, " + Environment.NewLine
                         + "     :DEVICE_NAME, " + Environment.NewLine
                         + "     :ACCESS_DATE, " + Environment.NewLine
                         + "     :ACCESS_TIME " + Environment.NewLine
                         + "     DO " + Environment.NewLine
                         + "     BEGIN " + Environment.NewLine
                         + "       SUSPEND; " + Environment.NewLine
                         + "     END " + Environment.NewLine
                         + "END;";

            // FOR EXECUTE STATEMENT runs STR once, and SUSPEND hands each fetched row to the
            // caller, so the procedure is meant to be read with SELECT ... FROM
            // DEVICES_ALLOWED_PCMODE_AP(...). The nine INTO targets must match the nine selected
            // columns in count and order. Adding or moving a column therefore means changing the
            // RETURNS list, the SELECT text and the INTO list together, or values land in the
            // wrong outputs or the statement fails.
            return SQL;
        }

        /// <summary>
        /// Returns the DDL for DEVICES_ALLOWED_USERMODE_AP. It combines the user-group match of
        /// DEVICES_ACCESSED_ALL_USER_AP (USER_TABLE.GROUP_ID, GROUP_TYPE=1) with the
        /// DEVICE_PERMISSION=1 filter of DEVICES_ALLOWED_PCMODE_AP. Of the four methods, it is the
        /// only one with both differences from the computer-group accessed-all report.
        /// </summary>
        public string DEVICES_ALLOWED_USERMODE_AP() {
            // The comma-separated FROM list works as an inner join expressed in WHERE. A log row
            // survives only if its COMPUTER_USER_ID has a CUT row whose user and computer both
            // exist, whose computer has a COMPUTER_FEATURES row with EAP=1, and whose user's group
            // has GROUP_TYPE=1. A missing link at any step drops the row rather than producing
            // NULL columns. Only GROUPPARENT, which comes from a subquery, can come back NULL.
            string SQL = " CREATE PROCEDURE DEVICES_ALLOWED_USERMODE_AP( " + Environment.NewLine
                         + "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine
                         + "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE) " + Environment.NewLine
                         + " RETURNS( " + Environment.NewLine
                         + "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine
                         + "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine
                         + "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE, " + Environment.NewLine
                         + "   USERNAME VARCHAR(192) CHARACTER SET NONE, " + Environment.NewLine
                         + "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine
                         + "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine
                         + "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE, " + Environment.NewLine
                         + "   ACCESS_DATE TIMESTAMP, " + Environment.NewLine
                         + "   ACCESS_TIME TIMESTAMP) " + Environment.NewLine
                         + " AS " + Environment.NewLine
                         + " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine
                         + " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine
                         + " BEGIN " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "      STRTIME = ''; " + Environment.NewLine
                         + "           STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS ' " + Environment.NewLine
                         + "            || 'GROUPPARENT, GT.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME ' " + Environment.NewLine
                         + "            || 'FROM GROUP_TABLE GT, COMPUTER_TABLE, DEVICE_LOG_TABLE DLT, USER_TABLE,COMPUTER_USER_TABLE CUT ,COMPUTER_FEATURES CF ' " + Environment.NewLine
                         + "            || 'WHERE GT.GROUP_ID = USER_TABLE.GROUP_ID AND GT.GROUP_TYPE=1 AND  CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EAP=1 AND ' " + Environment.NewLine
                         + "            || 'DLT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  CUT.USER_ID=USER_TABLE.USER_ID ' " + Environment.NewLine
                         + "            || 'AND DLT.DEVICE_PERMISSION=1 AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION; " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine
                         + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "      IF (STRTIME <> '') THEN " + Environment.NewLine
                         + "      BEGIN " + Environment.NewLine
                         + "           STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine
                         + "      END " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "     STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC '; " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine
                         + "     :COMPUTERGROUPNAME, " + Environment.NewLine
                         + "     :COMPUTERNAME, " + Environment.NewLine
                         + "     :USERNAME, " + Environment.NewLine
                         + "     :DEVICE_TYPE, " + Environment.NewLine
                         + "     :DEVICE_CATEGORY, " + Environment.NewLine
                         + "     :DEVICE_NAME, " + Environment.NewLine
                         + "     :ACCESS_DATE, " + Environment.NewLine
                         + "     :ACCESS_TIME " + Environment.NewLine
                         + "     DO " + Environment.NewLine
                         + "     BEGIN " + Environment.NewLine
                         + "       SUSPEND; " + Environment.NewLine
                         + "     END " + Environment.NewLine
                         + "END;";

            // All four methods repeat the same parameter list, RETURNS list and day-assembly
            // block. A change to any of them, such as widening a column or reordering the output,
            // has to be made in every method, or the four reports will no longer return rows of
            // the same shape.
            return SQL;
        }
    }
}
