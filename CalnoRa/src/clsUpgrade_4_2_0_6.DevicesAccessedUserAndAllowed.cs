/*
 * Builds the text of three ALTER PROCEDURE statements for selectable stored procedures that report
 * device-log rows joined to computer/user group views. Each method only returns a string: nothing
 * here opens a connection or keeps state, so the statements can be requested in any order. Each
 * procedure first joins the non-empty weekday filter fragments into one OR-ed time condition. It
 * then assembles a SELECT from caller-supplied SQL fragments, orders it newest first, and streams
 * each row back with SUSPEND. The three bodies differ only in which group view they read and
 * whether the join keeps only log rows with DEVICE_PERMISSION=1.
 */
using System;
namespace CalnoRa
{
    #region clsUpgrade_4_2_0_6
    public partial class clsUpgrade_4_2_0_6
    {
        #region Stored Procedure
        /// <summary>
        /// Returns the statement that redefines DEVICES_ACCESSED_ALL_USER_AP, which reads
        /// GROUP_USER_VIEW and applies no permission filter to DEVICE_LOG_TABLE. Because the join
        /// is a LEFT JOIN, every view row survives even with no matching log entry; its device and
        /// time columns then come back null. ALTER PROCEDURE only replaces an existing procedure,
        /// so it must already exist in the database. The literal is rebuilt on every call, and
        /// Environment.NewLine only adds line breaks, which the SQL parser treats as whitespace.
        /// </summary>
        public string DEVICES_ACCESSED_ALL_USER_AP()
        {
            return " ALTER PROCEDURE DEVICES_ACCESSED_ALL_USER_AP( " + Environment.NewLine +
                   "   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
                   "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine +
                   "   STRRANGE VARCHAR(2000), " + Environment.NewLine +
                   "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRSATURDAY VARCHAR(1300)) " + Environment.NewLine +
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

                   " BEGIN " + Environment.NewLine +
                   "      STRTIME = ''; " + Environment.NewLine +
                   "      /*STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
                   "            || 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
                   "            || 'FROM GROUP_USER_VIEW GV, DEVICE_LOG_TABLE DLT ' " + Environment.NewLine +
                   "            || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;*/ " + Environment.NewLine +

                   "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine + Environment.NewLine +
                              
                   "      IF (STRTIME <> '') THEN " + Environment.NewLine +
                   "      BEGIN " + Environment.NewLine +
                   "         STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
                   "            || 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
                   "            || 'FROM GROUP_USER_VIEW GV LEFT JOIN DEVICE_LOG_TABLE DLT ' " + Environment.NewLine +
                   "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
                   "            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
                   "            || :STRRANGE ||' AND ( '|| :STRTIME ||')) ' " + Environment.NewLine +
                   "            || :STRCONDITION; " + Environment.NewLine +

                   "         STR = STR || ' OR(' || STRTIME || ')'; " + Environment.NewLine +
                   "           /*STR = STR || ' AND(' || STRTIME || ')';*/" + Environment.NewLine +
                   "      END " + Environment.NewLine +
                   "      ELSE " + Environment.NewLine +
                   "      BEGIN " + Environment.NewLine +
                   "         STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
                   "            || 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
                   "            || 'FROM GROUP_USER_VIEW GV LEFT JOIN DEVICE_LOG_TABLE DLT ' " + Environment.NewLine +
                   "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
                   "            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
                   "            || :STRRANGE  ||') ' " + Environment.NewLine +
                   "            || :STRCONDITION; " + Environment.NewLine +
                   "      END " + Environment.NewLine + Environment.NewLine +

                   "    /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine +
                   "     STR = STR || ' ORDER BY 8 DESC '; " + Environment.NewLine + Environment.NewLine +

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
                   " END";
        }
        /// <summary>
        /// Returns the statement that redefines DEVICES_ALLOWED_PCMODE_AP, which reads
        /// GROUP_PC_VIEW and joins only DEVICE_LOG_TABLE rows whose DEVICE_PERMISSION is 1. The
        /// permission test sits in the ON clause of the LEFT JOIN, not in a WHERE. A group row
        /// whose log entries all carry another permission is therefore still returned, with null
        /// log columns, rather than dropped. The parameter list, the RETURNS columns and the
        /// weekday handling match the other two methods, so callers pass the same eleven fragments
        /// in the same order.
        /// </summary>
        public string DEVICES_ALLOWED_PCMODE_AP()
        {
            // When STRTIME is non-empty, the ON clause becomes the IN subquery, then STRRANGE,
            // then 'AND (' STRTIME ')', with two closing parentheses ending the time group and the
            // outer AND group. STRCONDITION is appended after the ON clause, and ' OR(' STRTIME
            // ')' is appended after that. Without any day fragment, only one parenthesis closes
            // after STRRANGE. The whole assembled text has to fit the 32000-character STR
            // variable. ORDER BY 8 sorts on the eighth select column, ACCESS_DATE, so the newest
            // access comes first.
            return " ALTER PROCEDURE DEVICES_ALLOWED_PCMODE_AP( " + Environment.NewLine +
                   "   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
                   "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine +
                   "   STRRANGE VARCHAR(2000), " + Environment.NewLine +
                   "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRSATURDAY VARCHAR(1300)) " + Environment.NewLine +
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
		           
                   " BEGIN " + Environment.NewLine +
                   "       STRTIME = ''; " + Environment.NewLine +
                   "       /* STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
                   "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
                   "            || 'FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT ' " + Environment.NewLine +
                   "            || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1 '|| :STRCONDITION;*/ " + Environment.NewLine +

                   "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine + Environment.NewLine +

                   "      IF (STRTIME <> '') THEN " + Environment.NewLine +
                   "      BEGIN " + Environment.NewLine +
                   "         STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
                   "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
                   "            || 'FROM GROUP_PC_VIEW GV LEFT JOIN DEVICE_LOG_TABLE DLT ' " + Environment.NewLine +
                   "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1 ' " + Environment.NewLine +
                   "            || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
                   "            || :STRRANGE  ||' AND ( '|| :STRTIME ||')) ' " + Environment.NewLine +
                   "            || :STRCONDITION; " + Environment.NewLine + Environment.NewLine +
                   "          STR = STR || ' OR(' || STRTIME || ')'; " + Environment.NewLine +
                   "           /*STR = STR || ' AND(' || STRTIME || ')';*/" + Environment.NewLine +
                   "      END " + Environment.NewLine + 
                   "      ELSE " + Environment.NewLine +
                   "      BEGIN " + Environment.NewLine +
                   "         STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
                   "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
                   "            || 'FROM GROUP_PC_VIEW GV LEFT JOIN DEVICE_LOG_TABLE DLT ' " + Environment.NewLine +
                   "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1 ' " + Environment.NewLine +
                   "            || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
                   "            || :STRRANGE ||') ' " + Environment.NewLine +
                   "            || :STRCONDITION; " + Environment.NewLine +
                   "      END " + Environment.NewLine + Environment.NewLine +

                   "    /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine +
                   "     STR = STR || ' ORDER BY 8 DESC '; " + Environment.NewLine + Environment.NewLine +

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
                   " END";
        }
        /// <summary>
        /// Returns the statement that redefines DEVICES_ALLOWED_USERMODE_AP, which reads
        /// GROUP_USER_VIEW, as the accessed-all procedure does, but also adds DEVICE_PERMISSION=1
        /// to the LEFT JOIN condition, as the PC-mode procedure does. All three procedures share
        /// the same RETURNS list, so a caller can read their result sets through one column layout.
        /// Changing a column type or size here without changing the other two methods breaks that
        /// shared shape.
        /// </summary>
        public string DEVICES_ALLOWED_USERMODE_AP()
        {
            // FOR EXECUTE STATEMENT assigns the selected columns to the output variables by
            // position: GROUPPARENT, group name, computer, user, three device columns,
            // ACCESS_DATE, ACCESS_TIME and alias. Both ACCESS_DATE and ACCESS_TIME receive the
            // same ACCESS_TIME value, since the SELECT aliases that one column twice. Adding or
            // reordering a select column means changing the INTO list in the same way. Each
            // SUSPEND hands one row to the caller before the loop fetches the next one. STRTIME is
            // referenced here without a leading colon, but it names the same local variable, so
            // the assembled text does not change.
            return " ALTER PROCEDURE DEVICES_ALLOWED_USERMODE_AP( " + Environment.NewLine +
                   "   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
                   "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine +
                   "   STRRANGE VARCHAR(2000), " + Environment.NewLine +
                   "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                   "   STRSATURDAY VARCHAR(1300)) " + Environment.NewLine +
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
		            
                   " BEGIN " + Environment.NewLine +
                   "      STRTIME = ''; " + Environment.NewLine +
                   "          /* STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
                   "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
                   "            || 'FROM GROUP_USER_VIEW GV, DEVICE_LOG_TABLE DLT ' " + Environment.NewLine +
                   "            || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1  '|| :STRCONDITION;*/ " + Environment.NewLine +
                   
                   "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
                   "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine + Environment.NewLine +
                
                   "      IF (STRTIME <> '') THEN " + Environment.NewLine +
                   "      BEGIN " + Environment.NewLine +
                   "         STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
                   "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
                   "            || 'FROM GROUP_USER_VIEW GV LEFT JOIN DEVICE_LOG_TABLE DLT ' " + Environment.NewLine +
                   "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1  ' " + Environment.NewLine +
                   "            || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
                   "            || :STRRANGE ||' AND ( '|| STRTIME ||')) ' " + Environment.NewLine +
                   "            || :STRCONDITION; " + Environment.NewLine + Environment.NewLine +
                   "         STR = STR || ' OR(' || STRTIME || ')'; " + Environment.NewLine +
                   "           /*STR = STR || ' AND(' || STRTIME || ')';*/" + Environment.NewLine +
                   "      END " + Environment.NewLine +
                   "      ELSE " + Environment.NewLine +
                   "      BEGIN " + Environment.NewLine +
                   "         STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
                   "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
                   "            || 'FROM GROUP_USER_VIEW GV LEFT JOIN DEVICE_LOG_TABLE DLT ' " + Environment.NewLine +
                   "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1  ' " + Environment.NewLine +
                   "            || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
                   "            || :STRRANGE ||') ' " + Environment.NewLine +
                   "            || :STRCONDITION; " + Environment.NewLine +
                   "      END " + Environment.NewLine + Environment.NewLine +

                   "     /*STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine +
                   "     STR = STR || ' ORDER BY 8 DESC '; " + Environment.NewLine + Environment.NewLine +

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
                   " END";
            
        }
        #endregion
    }
    #endregion
}
