/*
 * Each method returns, without running it, the text of a Firebird ALTER PROCEDURE script that
 * redefines a selectable procedure reporting rows from DEVICE_LOG_TABLE. Every script follows the
 * same plan. It builds a SELECT that joins a group view to the log table, appends the caller's
 * extra condition, and ANDs on an OR of whichever weekday filters are non-empty. It then sorts
 * newest first and streams each row out with SUSPEND. The five scripts differ only in the view
 * they join (GROUP_USER_VIEW or GROUP_PC_VIEW) and in their DEVICE_PERMISSION filter: none, 1 or
 * 0. Lines are joined with Environment.NewLine, so the script's line breaks follow the host
 * platform.
 */
using System;
using System.Windows.Forms;

namespace CalnoRa
{
    /// <summary>
    /// Class to perform alter operation over 4.1.0.7 version
    /// </summary>
    public partial class clsUpgrade_4_1_0_7
    {
        /// <summary>
        /// To get Alter Query for "DEVICES_ACCESSED_ALL_USER_AP"
        /// </summary>
        /// <returns>Returns the Alter Query</returns>
        public string DEVICES_ACCESSED_ALL_USER_AP()
        {
            // Joins GROUP_USER_VIEW to DEVICE_LOG_TABLE on COMPUTER_USER_ID with no
            // DEVICE_PERMISSION filter, so rows of both permission values come back. The weekday
            // fragments are folded into STRTIME from Monday to Sunday, even though Sunday is the
            // first parameter. Each non-empty fragment is wrapped in parentheses, and ' OR ' is
            // added only once STRTIME already holds something. With Monday 'A', Wednesday 'B' and
            // the rest '', STRTIME goes from '' to '(A)' to '(A) OR (B)', and the query gains '
            // AND((A) OR (B))'. With all seven empty, no AND clause is added and every joined row
            // is returned.
            return " ALTER PROCEDURE DEVICES_ACCESSED_ALL_USER_AP( " + Environment.NewLine +
	" STRCONDITION VARCHAR(32000) CHARACTER SET NONE, " + Environment.NewLine +
	" STRSUNDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
	" STRMONDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
	" STRTUESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
	" STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
	" STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
	" STRFRIDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
	" STRSATURDAY VARCHAR(1300) CHARACTER SET NONE) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
	" GROUPPARENT VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine +
	" COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine +
	" COMPUTERNAME VARCHAR(31) CHARACTER SET NONE, " + Environment.NewLine +
	" USERNAME VARCHAR(192) CHARACTER SET NONE, " + Environment.NewLine +
	" DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine +
	" DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine +
	" DEVICE_NAME VARCHAR(250) CHARACTER SET NONE, " + Environment.NewLine +
	" ACCESS_DATE TIMESTAMP, " + Environment.NewLine +
	" ACCESS_TIME TIMESTAMP) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
" DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" " + Environment.NewLine +
		" STRTIME = ''; " + Environment.NewLine +
		" " + Environment.NewLine +
      " STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
		" || 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME ' " + Environment.NewLine +
		" || 'FROM GROUP_USER_VIEW GV, DEVICE_LOG_TABLE DLT ' " + Environment.NewLine +
		" || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION; " + Environment.NewLine +
	" " + Environment.NewLine +
		" STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
		" STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
		" STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
		" STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
		" STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
		" STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
		" STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
	" " + Environment.NewLine +
		" IF (STRTIME <> '') THEN " + Environment.NewLine +
		" BEGIN " + Environment.NewLine +
			" STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
		" END " + Environment.NewLine +
	" " + Environment.NewLine +
		" /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine +
		" STR = STR || ' ORDER BY 8 DESC '; " + Environment.NewLine +
	" " + Environment.NewLine +
		" FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine +
		" :COMPUTERGROUPNAME, " + Environment.NewLine +
		" :COMPUTERNAME, " + Environment.NewLine +
		" :USERNAME, " + Environment.NewLine +
		" :DEVICE_TYPE, " + Environment.NewLine +
		" :DEVICE_CATEGORY, " + Environment.NewLine +
		" :DEVICE_NAME, " + Environment.NewLine +
		" :ACCESS_DATE, " + Environment.NewLine +
		" :ACCESS_TIME " + Environment.NewLine +
		" DO " + Environment.NewLine +
		" BEGIN " + Environment.NewLine +
		"   SUSPEND; " + Environment.NewLine +
		" END " + Environment.NewLine +
" END;";
        }

        /// <summary>
        /// To get Alter Query for "DEVICES_ALLOWED_PCMODE_AP"
        /// </summary>
        /// <returns>Returns the Alter Query</returns>
        public string DEVICES_ALLOWED_PCMODE_AP()
        {
            // Same plan, but this one joins GROUP_PC_VIEW and keeps only rows with
            // DLT.DEVICE_PERMISSION=1. STRTIME is large enough for the worst case: seven full
            // 1300-character fragments with two parentheses each come to 7 × 1302 = 9114, and six
            // ' OR ' separators add 24, giving 9138, under its 10000 limit. The fragments are
            // pasted in as SQL text, not bound as values. Each must therefore be a complete
            // boolean expression over columns of the joined view and table, and an unbalanced
            // quote or parenthesis in any of them makes the built statement fail when EXECUTE
            // STATEMENT parses it.
            return " ALTER PROCEDURE DEVICES_ALLOWED_PCMODE_AP( " + Environment.NewLine +
" 	STRCONDITION VARCHAR(32000) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRSUNDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRMONDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRTUESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRFRIDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRSATURDAY VARCHAR(1300) CHARACTER SET NONE) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
" 	GROUPPARENT VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine +
" 	COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine +
" 	COMPUTERNAME VARCHAR(31) CHARACTER SET NONE, " + Environment.NewLine +
" 	USERNAME VARCHAR(192) CHARACTER SET NONE, " + Environment.NewLine +
" 	DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine +
" 	DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine +
" 	DEVICE_NAME VARCHAR(250) CHARACTER SET NONE, " + Environment.NewLine +
" 	ACCESS_DATE TIMESTAMP, " + Environment.NewLine +
" 	ACCESS_TIME TIMESTAMP) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
" DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" " + Environment.NewLine +
"         STRTIME = ''; " + Environment.NewLine +
" " + Environment.NewLine +
"       STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
" 		|| 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME ' " + Environment.NewLine +
" 		|| 'FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT ' " + Environment.NewLine +
" 		|| 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1 '|| :STRCONDITION; " + Environment.NewLine +
" " + Environment.NewLine +
"      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
" " + Environment.NewLine +
" 	IF (STRTIME <> '') THEN " + Environment.NewLine +
" 	BEGIN " + Environment.NewLine +
" 		STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
" 	END " + Environment.NewLine +
" 	 " + Environment.NewLine +
" 	 /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine +
" 	 STR = STR || ' ORDER BY 8 DESC '; " + Environment.NewLine +
" 	" + Environment.NewLine +
" 	FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine +
" 	:COMPUTERGROUPNAME, " + Environment.NewLine +
" 	:COMPUTERNAME, " + Environment.NewLine +
" 	:USERNAME, " + Environment.NewLine +
" 	:DEVICE_TYPE, " + Environment.NewLine +
" 	:DEVICE_CATEGORY, " + Environment.NewLine +
" 	:DEVICE_NAME, " + Environment.NewLine +
" 	:ACCESS_DATE, " + Environment.NewLine +
" 	:ACCESS_TIME " + Environment.NewLine +
" 	DO " + Environment.NewLine +
" 	BEGIN " + Environment.NewLine +
" 	   SUSPEND; " + Environment.NewLine +
" 	END " + Environment.NewLine +
" END;";
        }

        /// <summary>
        /// To get Alter Query for "DEVICES_ALLOWED_USERMODE_AP"
        /// </summary>
        /// <returns>Returns the Alter Query</returns>
        public string DEVICES_ALLOWED_USERMODE_AP()
        {
            // Joins GROUP_USER_VIEW and keeps rows with DLT.DEVICE_PERMISSION=1, matching
            // DEVICES_ALLOWED_PCMODE_AP in every other step. STRCONDITION is appended straight
            // after the WHERE clause's trailing space with nothing in between. A non-empty value
            // must therefore begin with its own connector, such as 'AND ' followed by a test.
            // Callers must pass '' rather than NULL for no extra filter, because in Firebird
            // concatenating NULL makes STR NULL. STR and STRCONDITION are both VARCHAR(32000), so
            // a condition that leaves no room for the fixed SELECT text, the day clause and ORDER
            // BY raises a string truncation error before the query runs.
            return " ALTER PROCEDURE DEVICES_ALLOWED_USERMODE_AP( " + Environment.NewLine +
" 	STRCONDITION VARCHAR(32000) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRSUNDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRMONDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRTUESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRFRIDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRSATURDAY VARCHAR(1300) CHARACTER SET NONE) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
" 	GROUPPARENT VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine +
" 	COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine +
" 	COMPUTERNAME VARCHAR(31) CHARACTER SET NONE, " + Environment.NewLine +
" 	USERNAME VARCHAR(192) CHARACTER SET NONE, " + Environment.NewLine +
" 	DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine +
" 	DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine +
" 	DEVICE_NAME VARCHAR(250) CHARACTER SET NONE, " + Environment.NewLine +
" 	ACCESS_DATE TIMESTAMP, " + Environment.NewLine +
" 	ACCESS_TIME TIMESTAMP) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
" DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" " + Environment.NewLine +
" 	STRTIME = ''; " + Environment.NewLine +
" " + Environment.NewLine +
"       STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
" 		|| 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME ' " + Environment.NewLine +
" 		|| 'FROM GROUP_USER_VIEW GV, DEVICE_LOG_TABLE DLT ' " + Environment.NewLine +
" 		|| 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1 '|| :STRCONDITION; " + Environment.NewLine +
" " + Environment.NewLine +
"      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
" " + Environment.NewLine +
" 	IF (STRTIME <> '') THEN " + Environment.NewLine +
" 	BEGIN " + Environment.NewLine +
" 		STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
" 	END " + Environment.NewLine +
" 	 " + Environment.NewLine +
" 	/*STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine +
" 	 STR = STR || ' ORDER BY 8 DESC '; " + Environment.NewLine +
" 	" + Environment.NewLine +
" 	FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine +
" 	:COMPUTERGROUPNAME, " + Environment.NewLine +
" 	:COMPUTERNAME, " + Environment.NewLine +
" 	:USERNAME, " + Environment.NewLine +
" 	:DEVICE_TYPE, " + Environment.NewLine +
" 	:DEVICE_CATEGORY, " + Environment.NewLine +
" 	:DEVICE_NAME, " + Environment.NewLine +
" 	:ACCESS_DATE, " + Environment.NewLine +
" 	:ACCESS_TIME " + Environment.NewLine +
" 	DO " + Environment.NewLine +
" 	BEGIN " + Environment.NewLine +
" 	   SUSPEND; " + Environment.NewLine +
" 	END " + Environment.NewLine +
" END;";
        }

        /// <summary>
        /// To get Alter Query for "DEVICES_BLOCKED_PCMODE_AP"
        /// </summary>
        /// <returns>Returns the Alter Query</returns>
        public string DEVICES_BLOCKED_PCMODE_AP()
        {
            // Joins GROUP_PC_VIEW and keeps rows with DLT.DEVICE_PERMISSION=0; it is the PC-view
            // counterpart of DEVICES_ALLOWED_PCMODE_AP. ORDER BY 8 sorts by the eighth select-list
            // item, ACCESS_TIME aliased as ACCESS_DATE, so the newest entries come first, and
            // adding or reordering select columns shifts that position. ACCESS_TIME is selected
            // twice so it fills both the ACCESS_DATE and ACCESS_TIME outputs. The INTO list must
            // keep the same nine columns in the same order as the select list. The GROUPPARENT
            // subquery is a scalar select, so it must return at most one group name per row or
            // execution stops with a multiple-rows error.
            return " ALTER PROCEDURE DEVICES_BLOCKED_PCMODE_AP( " + Environment.NewLine +
" 	STRCONDITION VARCHAR(32000) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRSUNDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRMONDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRTUESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRFRIDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRSATURDAY VARCHAR(1300) CHARACTER SET NONE) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
" 	GROUPPARENT VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine +
" 	COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine +
" 	COMPUTERNAME VARCHAR(31) CHARACTER SET NONE, " + Environment.NewLine +
" 	USERNAME VARCHAR(192) CHARACTER SET NONE, " + Environment.NewLine +
" 	DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine +
" 	DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine +
" 	DEVICE_NAME VARCHAR(250) CHARACTER SET NONE, " + Environment.NewLine +
" 	ACCESS_DATE TIMESTAMP, " + Environment.NewLine +
" 	ACCESS_TIME TIMESTAMP) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
" DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" " + Environment.NewLine +
"         STRTIME = ''; " + Environment.NewLine +
" " + Environment.NewLine +
"       STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
" 		|| 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME ' " + Environment.NewLine +
" 		|| 'FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT ' " + Environment.NewLine +
" 		|| 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0 '|| :STRCONDITION; " + Environment.NewLine +
" " + Environment.NewLine +
"      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
" " + Environment.NewLine +
" 	IF (STRTIME <> '') THEN " + Environment.NewLine +
" 	BEGIN " + Environment.NewLine +
" 		STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
" 	END " + Environment.NewLine +
" 	 " + Environment.NewLine +
" 	 /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine +
" 	 STR = STR || ' ORDER BY 8 DESC '; " + Environment.NewLine +
" 	" + Environment.NewLine +
" 	FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine +
" 	:COMPUTERGROUPNAME, " + Environment.NewLine +
" 	:COMPUTERNAME, " + Environment.NewLine +
" 	:USERNAME, " + Environment.NewLine +
" 	:DEVICE_TYPE, " + Environment.NewLine +
" 	:DEVICE_CATEGORY, " + Environment.NewLine +
" 	:DEVICE_NAME, " + Environment.NewLine +
" 	:ACCESS_DATE, " + Environment.NewLine +
" 	:ACCESS_TIME " + Environment.NewLine +
" 	DO " + Environment.NewLine +
" 	BEGIN " + Environment.NewLine +
" 	   SUSPEND; " + Environment.NewLine +
" 	END " + Environment.NewLine +
" END;";
        }

        /// <summary>
        /// To get Alter Query for "DEVICES_BLOCKED_USERMODE_AP"
        /// </summary>
        /// <returns>Returns the Alter Query</returns>
        public string DEVICES_BLOCKED_USERMODE_AP()
        {
            // Joins GROUP_USER_VIEW and keeps rows with DLT.DEVICE_PERMISSION=0; it is the
            // user-view counterpart of DEVICES_BLOCKED_PCMODE_AP. A NULL weekday argument acts
            // like an empty one: comparing NULL with '' is unknown, so IIF takes its else branch
            // and leaves STRTIME unchanged. FOR EXECUTE STATEMENT runs the built text once and
            // loops over its result, copying each row into the output parameters and emitting it
            // with SUSPEND. The procedure is therefore read with SELECT ... FROM
            // DEVICES_BLOCKED_USERMODE_AP(...). ALTER PROCEDURE, unlike CREATE, fails if no
            // procedure of this name exists yet.
            return " ALTER PROCEDURE DEVICES_BLOCKED_USERMODE_AP( " + Environment.NewLine +
" 	STRCONDITION VARCHAR(32000) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRSUNDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRMONDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRTUESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRFRIDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
" 	STRSATURDAY VARCHAR(1300) CHARACTER SET NONE) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
" 	GROUPPARENT VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine +
" 	COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine +
" 	COMPUTERNAME VARCHAR(31) CHARACTER SET NONE, " + Environment.NewLine +
" 	USERNAME VARCHAR(192) CHARACTER SET NONE, " + Environment.NewLine +
" 	DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine +
" 	DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine +
" 	DEVICE_NAME VARCHAR(250) CHARACTER SET NONE, " + Environment.NewLine +
" 	ACCESS_DATE TIMESTAMP, " + Environment.NewLine +
" 	ACCESS_TIME TIMESTAMP) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
" DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" " + Environment.NewLine +
" 	STRTIME = ''; " + Environment.NewLine +
"      " + Environment.NewLine +
"       STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
" 		|| 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME ' " + Environment.NewLine +
" 		|| 'FROM GROUP_USER_VIEW GV, DEVICE_LOG_TABLE DLT ' " + Environment.NewLine +
" 		|| 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0 '|| :STRCONDITION; " + Environment.NewLine +
" " + Environment.NewLine +
"      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
" 	STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
" " + Environment.NewLine +
" 	IF (STRTIME <> '') THEN " + Environment.NewLine +
" 	BEGIN " + Environment.NewLine +
" 		STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
" 	END " + Environment.NewLine +
" 	 " + Environment.NewLine +
" 	/*STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine +
" 	 STR = STR || ' ORDER BY 8 DESC '; " + Environment.NewLine +
" 	" + Environment.NewLine +
" 	FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine +
" 	:COMPUTERGROUPNAME, " + Environment.NewLine +
" 	:COMPUTERNAME, " + Environment.NewLine +
" 	:USERNAME, " + Environment.NewLine +
" 	:DEVICE_TYPE, " + Environment.NewLine +
" 	:DEVICE_CATEGORY, " + Environment.NewLine +
" 	:DEVICE_NAME, " + Environment.NewLine +
" 	:ACCESS_DATE, " + Environment.NewLine +
" 	:ACCESS_TIME " + Environment.NewLine +
" 	DO " + Environment.NewLine +
" 	BEGIN " + Environment.NewLine +
" 	   SUSPEND; " + Environment.NewLine +
" 	END " + Environment.NewLine +
" END;";
        }
    }
}
