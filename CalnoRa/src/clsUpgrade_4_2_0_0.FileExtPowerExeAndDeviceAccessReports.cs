/*
 * Supplies the text of six ALTER PROCEDURE statements in Firebird PSQL, one per method, for an
 * upgrade to run against an existing database. The methods hold no state and execute nothing. Each
 * one joins fixed lines with Environment.NewLine and returns a new string, so they can be called
 * in any order, but the procedures they alter must already exist. Two bodies insert a row only if
 * it is absent and return the new id or 0. The other four share one template: build a dynamic
 * SELECT over a group view joined to DEVICE_LOG_TABLE, add caller filters and weekday clauses, and
 * stream rows newest first.
 */
using System;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
        /// <summary>
        /// Returns the body for FILE_EXT_PUT_BC, which adds an extension/category pair only when no
        /// matching row exists. The name match ignores case because UPPER is applied on both sides,
        /// but CATEGORY_ID is compared exactly. So 'PDF' with category 3 counts as a duplicate of
        /// 'pdf' with category 3 and gives RET_VAL 0, while 'PDF' with category 4 is inserted. The
        /// name is stored as passed, not upper-cased. The closing SUSPEND emits RET_VAL as a single
        /// output row.
        /// </summary>
        public string FILE_EXT_PUT_BC()
        {
            // The new id is not taken from the INSERT itself. It comes from a second lookup using
            // the same name and category predicate, which relies on the preceding count having
            // found no other row with that pair. RET_VAL is not set before the count, so the ELSE
            // branch is what gives a duplicate a defined result of 0. Leading and trailing spaces
            // in each fragment keep SQL tokens apart once the lines are joined.
            return " ALTER PROCEDURE FILE_EXT_PUT_BC(  " + Environment.NewLine +
            "   FILE_EXT_NAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine +
            "   CATEGORY_ID INTEGER)  " + Environment.NewLine +
            " RETURNS(  " + Environment.NewLine +
            "   RET_VAL INTEGER)  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE FILE_EXT_COUNT INTEGER;  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "      SELECT COUNT(FILE_EXT_ID) FROM FILE_EXT_TABLE  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      UPPER(FILE_EXT_NAME)=UPPER(:FILE_EXT_NAME) AND CATEGORY_ID=:CATEGORY_ID INTO :FILE_EXT_COUNT;  " + Environment.NewLine +
            "      IF(FILE_EXT_COUNT=0) THEN  " + Environment.NewLine +
            "      BEGIN  " + Environment.NewLine +
            "      INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "      (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "      VALUES  " + Environment.NewLine +
            "      (:FILE_EXT_NAME,:CATEGORY_ID);  " + Environment.NewLine +
            "      SELECT FILE_EXT_ID FROM FILE_EXT_TABLE WHERE UPPER(FILE_EXT_NAME)=UPPER(:FILE_EXT_NAME) AND CATEGORY_ID=:CATEGORY_ID INTO :RET_VAL;  " + Environment.NewLine +
            "      END  " + Environment.NewLine +
            "      ELSE  " + Environment.NewLine +
            "      BEGIN  " + Environment.NewLine +
            "      RET_VAL=0;  " + Environment.NewLine +
            "      END  " + Environment.NewLine +
            " SUSPEND;  " + Environment.NewLine +
            " END;";
        }

        /// <summary>
        /// Returns the body for POWER_PUT_EXE_PM, which registers an application name under a
        /// GROUP_ID unless that group already holds the same name, ignoring case. APP_DESC takes no
        /// part in the match. A second call with the same name and group but a new description
        /// therefore changes nothing and yields 0. The same name under another GROUP_ID is inserted
        /// as its own row.
        /// </summary>
        public string POWER_PUT_EXE_PM()
        {
            // Unlike FILE_EXT_PUT_BC, this body sets RET_VAL to 0 before the count, so no ELSE
            // branch is needed: when APP_COUNT is nonzero the IF body is skipped and SUSPEND emits
            // the 0. When the count is 0, the row is inserted and the same name/group lookup reads
            // APP_ID back into RET_VAL. Example: if group 5 holds 'Setup.exe', a call with
            // 'SETUP.EXE' and 5 counts 1 and returns 0.
            return " ALTER PROCEDURE POWER_PUT_EXE_PM(  " + Environment.NewLine +
            "   GROUP_ID INTEGER,  " + Environment.NewLine +
            "   APP_NAME VARCHAR(255) CHARACTER SET NONE,  " + Environment.NewLine +
            "   APP_DESC VARCHAR(255) CHARACTER SET NONE)  " + Environment.NewLine +
            " RETURNS(  " + Environment.NewLine +
            "   RET_VAL SMALLINT)  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE APP_COUNT INTEGER;  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            " /* INSERTS A NEW APPLICATION DETAILS */  " + Environment.NewLine +
            " RET_VAL=0;  " + Environment.NewLine +
            " SELECT COUNT(APP_ID) FROM POWER_EXE_TABLE WHERE UPPER(APP_NAME)=UPPER(:APP_NAME) AND GROUP_ID=:GROUP_ID INTO :APP_COUNT;  " + Environment.NewLine +
            " IF (APP_COUNT=0) THEN  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "  INSERT INTO  POWER_EXE_TABLE  " + Environment.NewLine +
            "       (GROUP_ID,APP_NAME,APP_DESC)  " + Environment.NewLine +
            "       VALUES  " + Environment.NewLine +
            "       (:GROUP_ID,:APP_NAME,:APP_DESC);  " + Environment.NewLine +
            " SELECT APP_ID FROM POWER_EXE_TABLE WHERE UPPER(APP_NAME)=UPPER(:APP_NAME) AND GROUP_ID=:GROUP_ID INTO :RET_VAL;  " + Environment.NewLine +
            " END  " + Environment.NewLine +
            " SUSPEND;  " + Environment.NewLine +
            " END;";
        }

        /// <summary>
        /// Returns the body for DEVICES_ACCESSED_ALL_PCMODE_AP, a selectable procedure that lists
        /// device-log rows for computers reached through GROUP_PC_VIEW. It takes a free-form SQL
        /// condition and seven weekday fragments, splices them into one SELECT text at run time,
        /// and returns ten columns per log row. The three report methods below repeat this assembly
        /// and differ only in the view and in an extra DEVICE_PERMISSION test. A change to the day
        /// logic or the column list here usually has to be made in all four.
        /// </summary>
        public string DEVICES_ACCESSED_ALL_PCMODE_AP()
        {
            // STRCONDITION is appended directly after the join predicate with no separator, so it
            // must be empty or start with a space and AND. It must be '' rather than NULL, because
            // concatenating NULL makes the whole STR NULL. Day fragments are collected in
            // Monday-to-Sunday order, although STRSUNDAY is the first parameter. Each non-empty
            // fragment is wrapped in parentheses and joined with OR. With Monday 'A', Friday 'B'
            // and the rest empty, STRTIME becomes '(A) OR (B)' and STR gains ' AND((A) OR (B))'. A
            // NULL day fails the <> '' test, so IIF leaves STRTIME unchanged.
            return " ALTER PROCEDURE DEVICES_ACCESSED_ALL_PCMODE_AP(  " + Environment.NewLine +
            "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine +
            " RETURNS(  " + Environment.NewLine +
            "   GROUPPARENT VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   COMPUTERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
            "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +
            "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + Environment.NewLine +
            "   ACCESS_DATE TIMESTAMP,  " + Environment.NewLine +
            "   ACCESS_TIME TIMESTAMP,  " + Environment.NewLine +
            "   COMPUTER_ALIAS VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      STRTIME = '';  " + Environment.NewLine +
            "            STR = 'SELECT (SELECT GP.GROUP_NAME FROM GROUP_TABLE GP WHERE GP.GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine +
            "            || 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME, ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS '  " + Environment.NewLine +
            "            || 'FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT '  " + Environment.NewLine +
            "            || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "   " + Environment.NewLine +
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
            "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
            "      END  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "     /*STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/  " + Environment.NewLine +
            "     STR = STR || ' ORDER BY 8 DESC ';  " + Environment.NewLine +
            "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine +
            "     :COMPUTERGROUPNAME,  " + Environment.NewLine +
            "     :COMPUTERNAME,  " + Environment.NewLine +
            "     :USERNAME,  " + Environment.NewLine +
            "     :DEVICE_TYPE,  " + Environment.NewLine +
            "     :DEVICE_CATEGORY,  " + Environment.NewLine +
            "     :DEVICE_NAME,  " + Environment.NewLine +
            "     :ACCESS_DATE,  " + Environment.NewLine +
            "     :ACCESS_TIME,  " + Environment.NewLine +
            "     :COMPUTER_ALIAS  " + Environment.NewLine +
            "     DO  " + Environment.NewLine +
            "     BEGIN  " + Environment.NewLine +
            "       SUSPEND;  " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            " END;";
        }

        /// <summary>
        /// Returns the body for DEVICES_ACCESSED_ALL_USER_AP, built exactly like
        /// DEVICES_ACCESSED_ALL_PCMODE_AP except that group membership comes from GROUP_USER_VIEW.
        /// The text reads PARENT_ID and COMPUTER_USER_ID through the GV alias, so the view must
        /// provide both. COMPUTER_NAME, USER_NAME, the device columns, GROUP_NAME and ACCESS_TIME
        /// are unqualified here. They resolve against either the view or DEVICE_LOG_TABLE, so a
        /// column of the same name in both sources would make the generated statement ambiguous.
        /// </summary>
        public string DEVICES_ACCESSED_ALL_USER_AP()
        {
            // ORDER BY 8 DESC sorts by position, and the eighth select item is ACCESS_TIME AS
            // ACCESS_DATE, so rows arrive newest first. Adding or removing a select item before it
            // silently changes the sort key. ACCESS_TIME is selected twice, so the ACCESS_DATE and
            // ACCESS_TIME outputs carry the same timestamp. FOR EXECUTE STATEMENT fills the INTO
            // list by position, so the ten select items and the ten RETURNS fields must stay in
            // the same order. Each SUSPEND passes one row to the caller.
            return " ALTER PROCEDURE DEVICES_ACCESSED_ALL_USER_AP(  " + Environment.NewLine +
            "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine +
            " RETURNS(  " + Environment.NewLine +
            "   GROUPPARENT VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   COMPUTERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
            "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +
            "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + Environment.NewLine +
            "   ACCESS_DATE TIMESTAMP,  " + Environment.NewLine +
            "   ACCESS_TIME TIMESTAMP,  " + Environment.NewLine +
            "   COMPUTER_ALIAS VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "      STRTIME = '';  " + Environment.NewLine +
            "           STR = 'SELECT (SELECT GP.GROUP_NAME FROM GROUP_TABLE GP WHERE GP.GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine +
            "            || 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS '  " + Environment.NewLine +
            "            || 'FROM GROUP_USER_VIEW GV, DEVICE_LOG_TABLE DLT '  " + Environment.NewLine +
            "            || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;  " + Environment.NewLine +
            "   " + Environment.NewLine +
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
            "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
            "      END  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "    /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/  " + Environment.NewLine +
            "     STR = STR || ' ORDER BY 8 DESC ';  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine +
            "     :COMPUTERGROUPNAME,  " + Environment.NewLine +
            "     :COMPUTERNAME,  " + Environment.NewLine +
            "     :USERNAME,  " + Environment.NewLine +
            "     :DEVICE_TYPE,  " + Environment.NewLine +
            "     :DEVICE_CATEGORY,  " + Environment.NewLine +
            "     :DEVICE_NAME,  " + Environment.NewLine +
            "     :ACCESS_DATE,  " + Environment.NewLine +
            "     :ACCESS_TIME,  " + Environment.NewLine +
            "     :COMPUTER_ALIAS  " + Environment.NewLine +
            "     DO  " + Environment.NewLine +
            "     BEGIN  " + Environment.NewLine +
            "       SUSPEND;  " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            " END;";
        }


        /// <summary>
        /// Returns the body for DEVICES_ALLOWED_PCMODE_AP, the GROUP_PC_VIEW report limited to log
        /// rows whose DEVICE_PERMISSION equals 1. That test sits in the fixed WHERE clause ahead of
        /// STRCONDITION, so an AND condition from the caller can only narrow the set further. Here
        /// GROUP_NAME is written as GV.GROUP_NAME, so it is read from the view even if
        /// DEVICE_LOG_TABLE has a column of the same name.
        /// </summary>
        public string DEVICES_ALLOWED_PCMODE_AP()
        {
            // STRTIME is declared VARCHAR(10000), which covers the worst case. Seven
            // 1300-character fragments make 9100 characters, plus 14 for the parentheses and 24
            // for six ' OR ' separators, giving 9138 in total. Each fragment is inserted as raw
            // SQL, so it must be a complete boolean expression that can stand inside parentheses.
            // An unbalanced fragment only fails when EXECUTE STATEMENT compiles the generated text
            // at run time, not when the procedure is altered.
            return " ALTER PROCEDURE DEVICES_ALLOWED_PCMODE_AP(  " + Environment.NewLine +
            "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine +
            " RETURNS(  " + Environment.NewLine +
            "   GROUPPARENT VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   COMPUTERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
            "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +
            "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + Environment.NewLine +
            "   ACCESS_DATE TIMESTAMP,  " + Environment.NewLine +
            "   ACCESS_TIME TIMESTAMP,  " + Environment.NewLine +
            "   COMPUTER_ALIAS VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "       STRTIME = '';  " + Environment.NewLine +
            "            STR = 'SELECT (SELECT GP.GROUP_NAME FROM GROUP_TABLE GP WHERE GP.GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine +
            "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS '  " + Environment.NewLine +
            "            || 'FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT '  " + Environment.NewLine +
            "            || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1 '|| :STRCONDITION;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "       STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      IF (STRTIME <> '') THEN  " + Environment.NewLine +
            "      BEGIN  " + Environment.NewLine +
            "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
            "      END  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "    /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/  " + Environment.NewLine +
            "     STR = STR || ' ORDER BY 8 DESC ';  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine +
            "     :COMPUTERGROUPNAME,  " + Environment.NewLine +
            "     :COMPUTERNAME,  " + Environment.NewLine +
            "     :USERNAME,  " + Environment.NewLine +
            "     :DEVICE_TYPE,  " + Environment.NewLine +
            "     :DEVICE_CATEGORY,  " + Environment.NewLine +
            "     :DEVICE_NAME,  " + Environment.NewLine +
            "     :ACCESS_DATE,  " + Environment.NewLine +
            "     :ACCESS_TIME,  " + Environment.NewLine +
            "     :COMPUTER_ALIAS  " + Environment.NewLine +
            "     DO  " + Environment.NewLine +
            "     BEGIN  " + Environment.NewLine +
            "       SUSPEND;  " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            " END;";
        }

        /// <summary>
        /// Returns the body for DEVICES_ALLOWED_USERMODE_AP, which combines the DEVICE_PERMISSION=1
        /// test of DEVICES_ALLOWED_PCMODE_AP with the GROUP_USER_VIEW source of
        /// DEVICES_ACCESSED_ALL_USER_AP. Like all four report bodies, it fetches the parent group's
        /// name with a correlated subquery matching GP.GROUP_ID to GV.PARENT_ID. When no
        /// GROUP_TABLE row matches, GROUPPARENT is NULL and the row is still returned. A PARENT_ID
        /// matching more than one row makes the subquery fail.
        /// </summary>
        public string DEVICES_ALLOWED_USERMODE_AP()
        {
            return " ALTER PROCEDURE DEVICES_ALLOWED_USERMODE_AP(  " + Environment.NewLine +
            "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine +
            " RETURNS(  " + Environment.NewLine +
            "   GROUPPARENT VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   COMPUTERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
            "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +
            "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + Environment.NewLine +
            "   ACCESS_DATE TIMESTAMP,  " + Environment.NewLine +
            "   ACCESS_TIME TIMESTAMP,  " + Environment.NewLine +
            "   COMPUTER_ALIAS VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      STRTIME = '';  " + Environment.NewLine +
            "           STR = 'SELECT (SELECT GP.GROUP_NAME FROM GROUP_TABLE GP WHERE GP.GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine +
            "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS '  " + Environment.NewLine +
            "            || 'FROM GROUP_USER_VIEW GV, DEVICE_LOG_TABLE DLT '  " + Environment.NewLine +
            "            || 'WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1  '|| :STRCONDITION;  " + Environment.NewLine +
            "   " + Environment.NewLine +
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
            "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
            "      END  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "     /*STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/  " + Environment.NewLine +
            "     STR = STR || ' ORDER BY 8 DESC ';  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine +
            "     :COMPUTERGROUPNAME,  " + Environment.NewLine +
            "     :COMPUTERNAME,  " + Environment.NewLine +
            "     :USERNAME,  " + Environment.NewLine +
            "     :DEVICE_TYPE,  " + Environment.NewLine +
            "     :DEVICE_CATEGORY,  " + Environment.NewLine +
            "     :DEVICE_NAME,  " + Environment.NewLine +
            "     :ACCESS_DATE,  " + Environment.NewLine +
            "     :ACCESS_TIME,  " + Environment.NewLine +
            "     :COMPUTER_ALIAS  " + Environment.NewLine +
            "     DO  " + Environment.NewLine +
            "     BEGIN  " + Environment.NewLine +
            "       SUSPEND;  " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            " END;";
        }
    
    }
}
