/*
 * Produces the Firebird DDL text of five ALTER PROCEDURE statements, one per parameterless method,
 * joining the source lines with Environment.NewLine; nothing here opens a connection or runs the
 * text. Four of them define selectable reporting procedures. Each joins a group view with
 * DEVICE_LOG_TABLE, appends a caller-supplied condition and OR-ed weekday predicates, and streams
 * each row of that dynamic query through SUSPEND. The fifth returns the names of connected
 * computers linked to a user. The methods share no state, so call order does not matter, but ALTER
 * requires each procedure to exist already in the target database.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
        /// <summary>
        /// Returns the definition of DEVICES_BLOCKED_PCMODE_AP, which lists only log rows with
        /// DEVICE_PERMISSION=0, joined to GROUP_PC_VIEW by COMPUTER_USER_ID. Each row carries its
        /// parent group name, looked up in GROUP_TABLE through the view's PARENT_ID. The RETURNS
        /// list and the dynamic SELECT list must stay in the same order because FOR EXECUTE
        /// STATEMENT fills the ten output variables by position, not by name. Adding or moving a
        /// column therefore means changing the RETURNS list, the SELECT text and the INTO list
        /// together.
        /// </summary>
        public string DEVICES_BLOCKED_PCMODE_AP()
        {
            // STRCONDITION is pasted straight after 'DEVICE_PERMISSION=0 ' with only a space
            // between, so it must be empty or start with a connective such as AND to keep the SQL
            // valid. Each non-empty day string is wrapped in parentheses and joined with OR,
            // Monday to Sunday, whatever the parameter order. For example, STRMONDAY='A' and
            // STRFRIDAY='B' with the rest '' give STRTIME '(A) OR (B)', appended as ' AND((A) OR
            // (B))'. If every day is '', no time clause is added. ORDER BY 8 DESC sorts on
            // ACCESS_TIME aliased as ACCESS_DATE, so the newest entries come first.
            return
    @" ALTER PROCEDURE DEVICES_BLOCKED_PCMODE_AP(  " + Environment.NewLine +
    @"   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine +
    @"   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
    @"   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
    @"   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
    @"   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
    @"   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
    @"   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
    @"   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine +
    @" RETURNS(  " + Environment.NewLine +
    @"   GROUPPARENT VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
    @"   COMPUTERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
    @"   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
    @"   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +
    @"   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
    @"   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
    @"   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + Environment.NewLine +
    @"   ACCESS_DATE TIMESTAMP,  " + Environment.NewLine +
    @"   ACCESS_TIME TIMESTAMP,  " + Environment.NewLine +
    @"   COMPUTER_ALIAS VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine +
    @" AS  " + Environment.NewLine +
    @" DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
    @" DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
    @" BEGIN  " + Environment.NewLine +
    @"   " + Environment.NewLine +
    @"      STRTIME = '';  " + Environment.NewLine +
    @"            STR = 'SELECT (SELECT PG.GROUP_NAME FROM GROUP_TABLE PG WHERE PG.GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine +
    @"            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS '  " + Environment.NewLine +
    @"            || 'FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT '  " + Environment.NewLine +
    @"            || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0 '|| :STRCONDITION;  " + Environment.NewLine +
    @"   " + Environment.NewLine +
    @"      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
    @"      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
    @"      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
    @"      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
    @"      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
    @"      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
    @"      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
    @"   " + Environment.NewLine +
    @"      IF (STRTIME <> '') THEN  " + Environment.NewLine +
    @"      BEGIN  " + Environment.NewLine +
    @"           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
    @"      END  " + Environment.NewLine +
    @"   " + Environment.NewLine +
    @"    /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/  " + Environment.NewLine +
    @"     STR = STR || ' ORDER BY 8 DESC ';  " + Environment.NewLine +
    @"   " + Environment.NewLine +
    @"     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine +
    @"     :COMPUTERGROUPNAME,  " + Environment.NewLine +
    @"     :COMPUTERNAME,  " + Environment.NewLine +
    @"     :USERNAME,  " + Environment.NewLine +
    @"     :DEVICE_TYPE,  " + Environment.NewLine +
    @"     :DEVICE_CATEGORY,  " + Environment.NewLine +
    @"     :DEVICE_NAME,  " + Environment.NewLine +
    @"     :ACCESS_DATE,  " + Environment.NewLine +
    @"     :ACCESS_TIME,  " + Environment.NewLine +
    @"     :COMPUTER_ALIAS  " + Environment.NewLine +
    @"     DO  " + Environment.NewLine +
    @"     BEGIN  " + Environment.NewLine +
    @"       SUSPEND;  " + Environment.NewLine +
    @"     END  " + Environment.NewLine +
    @" END;"; 
        }

        /// <summary>
        /// Returns the definition of DEVICES_BLOCKED_USERMODE_AP, whose SQL matches
        /// DEVICES_BLOCKED_PCMODE_AP apart from whitespace, except that rows are joined through
        /// GROUP_USER_VIEW instead of GROUP_PC_VIEW. That view must therefore expose GROUP_NAME,
        /// PARENT_ID and COMPUTER_USER_ID under the alias GV. The query is only a string until
        /// EXECUTE STATEMENT runs it, so a missing view or column surfaces when the procedure is
        /// executed, not when ALTER PROCEDURE is applied.
        /// </summary>
        public string DEVICES_BLOCKED_USERMODE_AP()
        {
            // A day parameter that is NULL makes its IIF test unknown, so it is skipped just like
            // ''. STRCONDITION has no such test: || with NULL yields NULL, so a NULL condition
            // turns the whole STR into NULL, while '' leaves the base query unchanged. STRTIME is
            // sized for the worst case: seven 1300-character days plus two parentheses each and
            // six ' OR ' joins come to 9138 characters, under its 10000 limit. STR is
            // VARCHAR(32000), the same as STRCONDITION, so a very long condition plus the base
            // SELECT and the time clause can exceed it and raise a string truncation error.
            return
     @" ALTER PROCEDURE DEVICES_BLOCKED_USERMODE_AP(  " + Environment.NewLine +
	 @"   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine +
	 @"   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
	 @"   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
	 @"   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
	 @"   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
	 @"   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
	 @"   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
	 @"   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine +
	 @" RETURNS(  " + Environment.NewLine +
	 @"   GROUPPARENT VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
	 @"   COMPUTERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
	 @"   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
	 @"   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +
	 @"   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
	 @"   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
	 @"   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + Environment.NewLine +
	 @"   ACCESS_DATE TIMESTAMP,  " + Environment.NewLine +
	 @"   ACCESS_TIME TIMESTAMP,  " + Environment.NewLine +
	 @"   COMPUTER_ALIAS VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine +
	 @" AS  " + Environment.NewLine +
	 @" DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
	 @" DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
	 @" BEGIN  " + Environment.NewLine +
	 @"      STRTIME = '';  " + Environment.NewLine +
	 @"           STR = 'SELECT (SELECT PG.GROUP_NAME FROM GROUP_TABLE PG WHERE PG.GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine +
	 @"            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS '  " + Environment.NewLine +
	 @"            || 'FROM GROUP_USER_VIEW GV, DEVICE_LOG_TABLE DLT '  " + Environment.NewLine +
	 @"            || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0  '|| :STRCONDITION;  " + Environment.NewLine +
	 @"   " + Environment.NewLine +
	 @"      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
	 @"      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
	 @"      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
	 @"      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
	 @"      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
	 @"      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
	 @"      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
	 @"   " + Environment.NewLine +
	 @"      IF (STRTIME <> '') THEN  " + Environment.NewLine +
	 @"      BEGIN  " + Environment.NewLine +
	 @"           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
	 @"      END  " + Environment.NewLine +
	 @"   " + Environment.NewLine +
     @"     /*STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/  " + Environment.NewLine +
     @"     STR = STR || ' ORDER BY 8 DESC ';  "+ Environment.NewLine +
	 @"   " + Environment.NewLine +
	 @"     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine +
	 @"     :COMPUTERGROUPNAME,  " + Environment.NewLine +
	 @"     :COMPUTERNAME,  " + Environment.NewLine +
	 @"     :USERNAME,  " + Environment.NewLine +
	 @"     :DEVICE_TYPE,  " + Environment.NewLine +
	 @"     :DEVICE_CATEGORY,  " + Environment.NewLine +
	 @"     :DEVICE_NAME,  " + Environment.NewLine +
	 @"     :ACCESS_DATE,  " + Environment.NewLine +
	 @"     :ACCESS_TIME,  " + Environment.NewLine +
	 @"     :COMPUTER_ALIAS  " + Environment.NewLine +
	 @"     DO  " + Environment.NewLine +
	 @"     BEGIN  " + Environment.NewLine +
	 @"       SUSPEND;  " + Environment.NewLine +
	 @"     END  " + Environment.NewLine +
	 @" END;";
        }

       /// <summary>
       /// Returns the definition of DEVICES_ALLOW_BLOCK_PCMODE_AP, which reports log rows of every
       /// permission value rather than only DEVICE_PERMISSION=0, joined to GROUP_PC_VIEW. It
       /// returns nine columns, with DEVICE_PERMISSION as the eighth in place of the two access
       /// timestamps of the blocked-device procedures. Its INTO list accordingly has nine targets,
       /// in the same order as the SELECT list.
       /// </summary>
       public string DEVICES_ALLOW_BLOCK_PCMODE_AP()
        {
            // The base WHERE holds only the join condition followed by two spaces, so STRCONDITION
            // again needs a leading connective such as AND. The weekday predicates are combined
            // exactly as in the blocked-device reports. ORDER BY 1, 2, 3, 4, 5 ASC sorts by parent
            // group, group, computer, user and device type, all ascending: ASC applies only to the
            // fifth key, and ascending is already the default for the other four. Rows that are
            // equal on those five keys come back in no fixed order.
            return
                @" ALTER PROCEDURE DEVICES_ALLOW_BLOCK_PCMODE_AP(  " + Environment.NewLine +
		@"   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine +
		@"   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
		@"   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
		@"   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
		@"   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
		@"   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
		@"   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
		@"   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine +
		@" RETURNS(  " + Environment.NewLine +
		@"   GROUPPARENT VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
		@"   COMPUTERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
		@"   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
		@"   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +
		@"   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
		@"   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
		@"   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + Environment.NewLine +
		@"   DEVICE_PERMISSION SMALLINT,  " + Environment.NewLine +
		@"   COMPUTER_ALIAS VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine +
		@" AS  " + Environment.NewLine +
		@" DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
		@" DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
		@" BEGIN  " + Environment.NewLine +
		@"   " + Environment.NewLine +
		@"      STRTIME = '';  " + Environment.NewLine +
		@"            STR = 'SELECT (SELECT PG.GROUP_NAME FROM GROUP_TABLE PG WHERE PG.GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine +
		@"            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,DEVICE_PERMISSION,COMPUTER_ALIAS '  " + Environment.NewLine +
		@"            || 'FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT '  " + Environment.NewLine +
		@"            || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  '|| :STRCONDITION;  " + Environment.NewLine +
		@"   " + Environment.NewLine +
		@"      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
		@"      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
		@"      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
		@"      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
		@"      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
		@"      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
		@"      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
		@"   " + Environment.NewLine +
		@"      IF (STRTIME <> '') THEN  " + Environment.NewLine +
		@"      BEGIN  " + Environment.NewLine +
		@"           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
		@"      END  " + Environment.NewLine +
		@"   " + Environment.NewLine +
		@"     STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';  " + Environment.NewLine +
		@"   " + Environment.NewLine +
		@"     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine +
		@"     :COMPUTERGROUPNAME,  " + Environment.NewLine +
		@"     :COMPUTERNAME,  " + Environment.NewLine +
		@"     :USERNAME,  " + Environment.NewLine +
		@"     :DEVICE_TYPE,  " + Environment.NewLine +
		@"     :DEVICE_CATEGORY,  " + Environment.NewLine +
		@"     :DEVICE_NAME,  " + Environment.NewLine +
		@"     :DEVICE_PERMISSION,  " + Environment.NewLine +
		@"     :COMPUTER_ALIAS  " + Environment.NewLine +
		@"     DO  " + Environment.NewLine +
		@"     BEGIN  " + Environment.NewLine +
		@"       SUSPEND;  " + Environment.NewLine +
		@"     END  " + Environment.NewLine +
		@" END;";
        } 

       /// <summary>
       /// Returns the definition of DEVICES_ALLOW_BLOCK_USERMODE_AP, the GROUP_USER_VIEW
       /// counterpart of DEVICES_ALLOW_BLOCK_PCMODE_AP. Its SQL is the same apart from the view
       /// name and blank lines, so a change to columns, filters or sorting in one of these two must
       /// also be made in the other for both to return rows of the same shape.
       /// </summary>
       public string DEVICES_ALLOW_BLOCK_USERMODE_AP()
       {
           // Each row fetched by the dynamic cursor is assigned to the output variables, and
           // SUSPEND hands it to the caller. This makes it a selectable procedure, read with
           // SELECT ... FROM DEVICES_ALLOW_BLOCK_USERMODE_AP(...), with nine arguments in declared
           // order: STRCONDITION, then Sunday through Saturday, even though the body joins the
           // days Monday first. When no log row matches, the result is an empty set rather than an
           // error.
           return
            @" ALTER PROCEDURE DEVICES_ALLOW_BLOCK_USERMODE_AP(  " + Environment.NewLine +
			@"   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine +
			@"   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
			@"   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
			@"   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
			@"   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
			@"   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
			@"   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
			@"   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine +
			@" RETURNS(  " + Environment.NewLine +
			@"   GROUPPARENT VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
			@"   COMPUTERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
			@"   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
			@"   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +
			@"   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
			@"   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
			@"   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + Environment.NewLine +
			@"   DEVICE_PERMISSION SMALLINT,  " + Environment.NewLine +
			@"   COMPUTER_ALIAS VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine +
			@" AS  " + Environment.NewLine +
			@" DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
			@" DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
			@" BEGIN  " + Environment.NewLine +
			@"   " + Environment.NewLine +
			@"      STRTIME = '';  " + Environment.NewLine +
			@"   " + Environment.NewLine +
			@"         STR = 'SELECT (SELECT PG.GROUP_NAME FROM GROUP_TABLE PG WHERE PG.GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine +
			@"            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,DEVICE_PERMISSION,COMPUTER_ALIAS '  " + Environment.NewLine +
			@"            || 'FROM GROUP_USER_VIEW GV, DEVICE_LOG_TABLE DLT '  " + Environment.NewLine +
			@"            || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  '|| :STRCONDITION;  " + Environment.NewLine +
			@"   " + Environment.NewLine +
			@"   " + Environment.NewLine +
			@"      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
			@"      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
			@"      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
			@"      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
			@"      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
			@"      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
			@"      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
			@"   " + Environment.NewLine +
			@"      IF (STRTIME <> '') THEN  " + Environment.NewLine +
			@"      BEGIN  " + Environment.NewLine +
			@"           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
			@"      END  " + Environment.NewLine +
			@"   " + Environment.NewLine +
			@"     STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';  " + Environment.NewLine +
			@"   " + Environment.NewLine +
			@"     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine +
			@"     :COMPUTERGROUPNAME,  " + Environment.NewLine +
			@"     :COMPUTERNAME,  " + Environment.NewLine +
			@"     :USERNAME,  " + Environment.NewLine +
			@"     :DEVICE_TYPE,  " + Environment.NewLine +
			@"     :DEVICE_CATEGORY,  " + Environment.NewLine +
			@"     :DEVICE_NAME,  " + Environment.NewLine +
			@"     :DEVICE_PERMISSION,  " + Environment.NewLine +
			@"     :COMPUTER_ALIAS  " + Environment.NewLine +
			@"     DO  " + Environment.NewLine +
			@"     BEGIN  " + Environment.NewLine +
			@"       SUSPEND;  " + Environment.NewLine +
			@"     END  " + Environment.NewLine +
			@" END;";
       } 

       /// <summary>
       /// Returns the definition of GROUP_GET_CONNECTED_COMPUTER, a selectable procedure that
       /// yields one COMPUTER_NAME row for each COMPUTER_USER_TABLE link of USER_ID whose computer
       /// has CONNECTION_STATUS=1 in COMPUTER_TABLE. A user with no links, or with links only to
       /// computers failing that test, produces no rows. A computer linked to the same user twice
       /// is emitted twice, since nothing removes duplicates.
       /// </summary>
       public string GROUP_GET_CONNECTED_COMPUTER()
       {
           return
                @" ALTER PROCEDURE GROUP_GET_CONNECTED_COMPUTER(  " + Environment.NewLine +
				@"   USER_ID INTEGER)  " + Environment.NewLine +
				@" RETURNS(  " + Environment.NewLine +
				@"   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine +
				@" AS  " + Environment.NewLine +
				@" DECLARE VARIABLE COMPUTER_ID INTEGER;  " + Environment.NewLine +
                @" /*BEGIN  " + Environment.NewLine +
                @" SELECT COMPUTER_ID FROM COMPUTER_USER_TABLE  " + Environment.NewLine +
				@"      WHERE USER_ID=:USER_ID INTO :COMPUTER_ID;  " + Environment.NewLine +
				@" SELECT COMPUTER_NAME FROM COMPUTER_TABLE  " + Environment.NewLine +
				@" WHERE COMPUTER_ID =:COMPUTER_ID AND CONNECTION_STATUS=1  " + Environment.NewLine +
				@"  INTO :COMPUTER_NAME;  " + Environment.NewLine +
				@"         SUSPEND;  " + Environment.NewLine +
				@"   " + Environment.NewLine +
				@" END*/  " + Environment.NewLine +
                @" BEGIN  " + Environment.NewLine +
                @" FOR SELECT COMPUTER_ID FROM COMPUTER_USER_TABLE  " + Environment.NewLine +
				@"      WHERE USER_ID=:USER_ID INTO :COMPUTER_ID  " + Environment.NewLine +
				@"      DO  " + Environment.NewLine +
				@"      BEGIN  " + Environment.NewLine +
				@"      COMPUTER_NAME='';  " + Environment.NewLine +
				@"          SELECT COMPUTER_NAME FROM COMPUTER_TABLE  " + Environment.NewLine +
				@"          WHERE COMPUTER_ID =:COMPUTER_ID AND CONNECTION_STATUS=1  " + Environment.NewLine +
				@"           INTO :COMPUTER_NAME;  " + Environment.NewLine +
				@"           IF(COMPUTER_NAME!='') THEN  " + Environment.NewLine +
				@"           BEGIN  " + Environment.NewLine +
				@"            SUSPEND;  " + Environment.NewLine +
				@"           END  " + Environment.NewLine +
				@"      END  " + Environment.NewLine +
				@" END;";
       }
    }
}
