/*
 * Builds the text of five Firebird stored-procedure definitions and returns each as a string:
 * CREATE PROCEDURE for COPY_SET_SETTING_PM and OPERATOR_SET_BR_DEFAULT, ALTER PROCEDURE for
 * OPERATOR_PUT, COMPUTER_GET_CONNECTED and BROWSING_WEEKLY_GET_USER_BR. The methods share no
 * state; each joins string pieces with Environment.NewLine and returns a fresh string. Nothing
 * here runs the statements, so the caller must send each string to the database itself. Firebird
 * rejects CREATE for a name that already exists and ALTER for a name that does not.
 * BROWSING_WEEKLY_GET_USER_BR calls HOURLY_BROWSING_GET_SUM_BR through EXECUTE STATEMENT, so that
 * procedure only has to exist when the report runs, not when it is altered.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_6
    {
        #region "COPY_SET_SETTING_PM"
            /// <summary>
            /// Returns the DDL for a procedure that copies one kind of group setting from the
            /// SOURCE group to the DESTINATION group. SETTING picks the kind: 1 for power policy, 2
            /// for shutdown schedule, 3 for shutdown options. The copy runs only when a GROUP_TABLE
            /// row has GROUP_ID = SOURCE and the given GROUP_TYPE; the destination is not checked
            /// against GROUP_TYPE. RET_VAL starts at 0 and becomes 1 once that check passes. Any
            /// SETTING value other than 1, 2 or 3 copies nothing but still ends with RET_VAL = 1.
            /// SUSPEND sits inside the found-group branch, so when the source is not found no row
            /// is produced.
            /// </summary>
            public string COPY_SET_SETTING_PM()
            {
                // TEMP_GROUP_ID is declared without a default and starts as NULL, and a SELECT
                // INTO that finds no row leaves it NULL, which skips the whole copy. Each
                // singleton SELECT INTO fails with an error if it matches more than one row.
                // Branch 1 copies ENABLE_POWER_POLICY, OVERRIDE_POLICY and the eight
                // plugged/battery timeouts. It sets ENABLE_GROUP_SETTINGS = 1 on the destination
                // group, clears the computer and user overrides of its members, then replaces the
                // destination's POWER_EXE_TABLE rows with copies of the source's. UPDATEs on a
                // destination with no matching row change nothing. If SOURCE equals DESTINATION,
                // the DELETE runs before the FOR SELECT, so the loop finds no rows and the list
                // ends empty. Branch 2 does the same for scheduler rows.
                return @" CREATE PROCEDURE COPY_SET_SETTING_PM(  " + Environment.NewLine +
                       @"   SETTING INTEGER,  " + Environment.NewLine +
                       @"   SOURCE INTEGER,  " + Environment.NewLine +
                       @"   DESTINATION INTEGER,  " + Environment.NewLine +
                       @"   GROUP_TYPE INTEGER)  " + Environment.NewLine +
                       @" RETURNS(  " + Environment.NewLine +
                       @"   RET_VAL INTEGER)  " + Environment.NewLine +
                       @" AS  " + Environment.NewLine +
                       @" DECLARE VARIABLE ENABLE_POWER_POLICY SMALLINT;  " + Environment.NewLine +
                       @" DECLARE VARIABLE OVERRIDE_POWER_POLICY SMALLINT;  " + Environment.NewLine +
                       @" DECLARE VARIABLE MONITOR_PLUGGED_IN INTEGER;  " + Environment.NewLine +
                       @" DECLARE VARIABLE MONITOR_ON_BATTERY INTEGER;  " + Environment.NewLine +
                       @" DECLARE VARIABLE HARDDISK_PLUGGED_IN INTEGER;  " + Environment.NewLine +
                       @" DECLARE VARIABLE HARDDISK_ON_BATTERY INTEGER;  " + Environment.NewLine +
                       @" DECLARE VARIABLE STANDBY_PLUGGED_IN INTEGER;  " + Environment.NewLine +
                       @" DECLARE VARIABLE STANDBY_ON_BATTERY INTEGER;  " + Environment.NewLine +
                       @" DECLARE VARIABLE HIBERNATE_PLUGGED_IN INTEGER;  " + Environment.NewLine +
                       @" DECLARE VARIABLE HIBERNATE_ON_BATTERY INTEGER;  " + Environment.NewLine +
                       @" DECLARE VARIABLE APP_NAME VARCHAR(255);  " + Environment.NewLine +
                       @" DECLARE VARIABLE APP_DESC VARCHAR(255);  " + Environment.NewLine +
                       @" DECLARE VARIABLE DAILY_WEEKLY SMALLINT;  " + Environment.NewLine +
                       @" DECLARE VARIABLE WEEKDAYS SMALLINT;  " + Environment.NewLine +
                       @" DECLARE VARIABLE SCH_TYPE SMALLINT;  " + Environment.NewLine +
                       @" DECLARE VARIABLE SCH_TIME TIMESTAMP;  " + Environment.NewLine +
                       @" DECLARE VARIABLE TEMP_GROUP_ID INTEGER;  " + Environment.NewLine +
                       @" DECLARE VARIABLE ENABLE_SHT_SCH SMALLINT;  " + Environment.NewLine +
                       @" DECLARE VARIABLE SHUTDOWN_INTERVAL INTEGER;  " + Environment.NewLine +
                       @" DECLARE VARIABLE SHUTDOWN_MESSAGE VARCHAR(255);  " + Environment.NewLine +
                       @" DECLARE VARIABLE ENABLE_SHT_MSG SMALLINT;  " + Environment.NewLine +
                       @" BEGIN  " + Environment.NewLine +
                       @" RET_VAL = 0;  " + Environment.NewLine +
                       @" SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID =:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :TEMP_GROUP_ID;  " + Environment.NewLine +
                       @"   " + Environment.NewLine +
                       @" IF (TEMP_GROUP_ID IS NOT NULL) THEN  " + Environment.NewLine +
                       @" BEGIN  " + Environment.NewLine +
                       @" /*  COPYING SETTINGS OF A GROUP TO DESTINATION GROUP*/  " + Environment.NewLine +
                       @" /* FIRST DELETE THE EXISTING SETTINGS OF DESTINATION GROUP*/  " + Environment.NewLine +
                       @" IF (SETTING = 1) THEN  " + Environment.NewLine +
                       @" BEGIN  " + Environment.NewLine +
                       @"      /* COPY ADVANCE POWER POLICY SETTINGS */  " + Environment.NewLine +
                       @"        " + Environment.NewLine +
                       @"        /*SET ENABLE_POWER_POLICY*/  " + Environment.NewLine +
                       @"        SELECT ENABLE_POWER_POLICY FROM GROUP_SHUTDOWN_DETAILS  WHERE GROUP_ID=:SOURCE INTO :ENABLE_POWER_POLICY;  " + Environment.NewLine +
                       @"        " + Environment.NewLine +
                       @"        UPDATE GROUP_SHUTDOWN_DETAILS SET  " + Environment.NewLine +
                       @"        ENABLE_POWER_POLICY = :ENABLE_POWER_POLICY  " + Environment.NewLine +
                       @"        WHERE  " + Environment.NewLine +
                       @"        GROUP_ID = :DESTINATION;  " + Environment.NewLine +
                       @"   " + Environment.NewLine +
                       @"        UPDATE GROUP_TABLE  " + Environment.NewLine +
                       @"        SET  " + Environment.NewLine +
                       @"        ENABLE_GROUP_SETTINGS=1  " + Environment.NewLine +
                       @"        WHERE  " + Environment.NewLine +
                       @"        GROUP_ID = :DESTINATION;  " + Environment.NewLine +
                       @"   " + Environment.NewLine +
                       @"        UPDATE COMPUTER_TABLE  " + Environment.NewLine +
                       @"        SET  " + Environment.NewLine +
                       @"        ENABLE_COMPUTER_SETTINGS = 0  " + Environment.NewLine +
                       @"        WHERE  " + Environment.NewLine +
                       @"        (GROUP_ID = :DESTINATION);  " + Environment.NewLine +
                       @"   " + Environment.NewLine +
                       @"        UPDATE USER_TABLE  " + Environment.NewLine +
                       @"        SET  " + Environment.NewLine +
                       @"        ENABLE_USER_SETTINGS = 0  " + Environment.NewLine +
                       @"        WHERE  " + Environment.NewLine +
                       @"        (GROUP_ID = :DESTINATION);  " + Environment.NewLine +
                       @"          " + Environment.NewLine +
                       @"        /*SET OVERRIDE_POLICY*/  " + Environment.NewLine +
                       @"        SELECT OVERRIDE_POLICY FROM POWER_POLICY_TABLE  WHERE GROUP_ID=:SOURCE INTO :OVERRIDE_POWER_POLICY;  " + Environment.NewLine +
                       @"          " + Environment.NewLine +
                       @"        UPDATE  POWER_POLICY_TABLE SET OVERRIDE_POLICY =:OVERRIDE_POWER_POLICY WHERE GROUP_ID=:DESTINATION;  " + Environment.NewLine +
                       @"        " + Environment.NewLine +
                       @"      /*SET POWER POLICIES*/  " + Environment.NewLine +
                       @"       SELECT MONITOR_PLUGGED,  " + Environment.NewLine +
                       @"              MONITOR_BATTERY,  " + Environment.NewLine +
                       @"              HARDDISK_PLUGGED,  " + Environment.NewLine +
                       @"              HARDDISK_BATTERY,  " + Environment.NewLine +
                       @"              STANDBY_PLUGGED,  " + Environment.NewLine +
                       @"              STANDBY_BATTERY,  " + Environment.NewLine +
                       @"              HIBERNATE_PLUGGED,  " + Environment.NewLine +
                       @"              HIBERNATE_BATTERY  " + Environment.NewLine +
                       @"       FROM  " + Environment.NewLine +
                       @"       POWER_POLICY_TABLE  " + Environment.NewLine +
                       @"       WHERE  " + Environment.NewLine +
                       @"       GROUP_ID=:SOURCE  " + Environment.NewLine +
                       @"       INTO  " + Environment.NewLine +
                       @"       :MONITOR_PLUGGED_IN,  " + Environment.NewLine +
                       @"       :MONITOR_ON_BATTERY,  " + Environment.NewLine +
                       @"       :HARDDISK_PLUGGED_IN,  " + Environment.NewLine +
                       @"       :HARDDISK_ON_BATTERY,  " + Environment.NewLine +
                       @"       :STANDBY_PLUGGED_IN,  " + Environment.NewLine +
                       @"       :STANDBY_ON_BATTERY,  " + Environment.NewLine +
                       @"       :HIBERNATE_PLUGGED_IN,  " + Environment.NewLine +
                       @"       :HIBERNATE_ON_BATTERY;  " + Environment.NewLine +
                       @"        " + Environment.NewLine +
                       @"      UPDATE POWER_POLICY_TABLE  " + Environment.NewLine +
                       @"        SET MONITOR_PLUGGED=:MONITOR_PLUGGED_IN,  " + Environment.NewLine +
                       @"        MONITOR_BATTERY=:MONITOR_ON_BATTERY,  " + Environment.NewLine +
                       @"        HARDDISK_PLUGGED=:HARDDISK_PLUGGED_IN,  " + Environment.NewLine +
                       @"        HARDDISK_BATTERY=:HARDDISK_ON_BATTERY,  " + Environment.NewLine +
                       @"        STANDBY_PLUGGED=:STANDBY_PLUGGED_IN,  " + Environment.NewLine +
                       @"        STANDBY_BATTERY=:STANDBY_ON_BATTERY,  " + Environment.NewLine +
                       @"        HIBERNATE_PLUGGED=:HIBERNATE_PLUGGED_IN,  " + Environment.NewLine +
                       @"        HIBERNATE_BATTERY=:HIBERNATE_ON_BATTERY  " + Environment.NewLine +
                       @"        WHERE  " + Environment.NewLine +
                       @"        GROUP_ID=:DESTINATION;  " + Environment.NewLine +
                       @"          " + Environment.NewLine +
                       @"        DELETE FROM POWER_EXE_TABLE  WHERE  GROUP_ID=:DESTINATION;  " + Environment.NewLine +
                       @"          " + Environment.NewLine +
                       @"        FOR SELECT APP_NAME,APP_DESC FROM POWER_EXE_TABLE WHERE GROUP_ID=:SOURCE  " + Environment.NewLine +
                       @"        INTO  " + Environment.NewLine +
                       @"        :APP_NAME,  " + Environment.NewLine +
                       @"        :APP_DESC  " + Environment.NewLine +
                       @"         DO  " + Environment.NewLine +
                       @"         BEGIN  " + Environment.NewLine +
                       @"          INSERT INTO  POWER_EXE_TABLE  " + Environment.NewLine +
                       @"             (GROUP_ID,APP_NAME,APP_DESC)  " + Environment.NewLine +
                       @"              VALUES  " + Environment.NewLine +
                       @"             (:DESTINATION,:APP_NAME,:APP_DESC);  " + Environment.NewLine +
                       @"         END  " + Environment.NewLine +
                       @"     " + Environment.NewLine +
                       @"          " + Environment.NewLine +
                       @"      END  " + Environment.NewLine +
                       @"   " + Environment.NewLine +
                       @" IF (SETTING = 2) THEN  " + Environment.NewLine +
                       @" BEGIN  " + Environment.NewLine +
                       @"     /*COPY POWER SCHEDULER SETTINGS*/  " + Environment.NewLine +
                       @"     DELETE FROM GROUP_SHT_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION;  " + Environment.NewLine +
                       @"       " + Environment.NewLine +
                       @"     SELECT ENABLE_SHT_SCH FROM GROUP_SHUTDOWN_DETAILS  WHERE GROUP_ID=:SOURCE INTO :ENABLE_SHT_SCH;  " + Environment.NewLine +
                       @"     UPDATE GROUP_SHUTDOWN_DETAILS SET  " + Environment.NewLine +
                       @"     ENABLE_SHT_SCH = :ENABLE_SHT_SCH  " + Environment.NewLine +
                       @"     WHERE  " + Environment.NewLine +
                       @"     GROUP_ID = :DESTINATION;  " + Environment.NewLine +
                       @"      " + Environment.NewLine +
                       @"  FOR SELECT  DAILY_WEEKLY,  " + Environment.NewLine +
                       @"              WEEKDAYS,  " + Environment.NewLine +
                       @"              SCH_TYPE,  " + Environment.NewLine +
                       @"              SCH_TIME  " + Environment.NewLine +
                       @"       FROM GROUP_SHT_SCHEDULER_TABLE WHERE GROUP_ID = :SOURCE  " + Environment.NewLine +
                       @"       INTO   :DAILY_WEEKLY,  " + Environment.NewLine +
                       @"              :WEEKDAYS,  " + Environment.NewLine +
                       @"              :SCH_TYPE,  " + Environment.NewLine +
                       @"              :SCH_TIME  " + Environment.NewLine +
                       @"   DO  " + Environment.NewLine +
                       @"       BEGIN  " + Environment.NewLine +
                       @"          INSERT INTO GROUP_SHT_SCHEDULER_TABLE (  " + Environment.NewLine +
                       @"          GROUP_ID,  " + Environment.NewLine +
                       @"          DAILY_WEEKLY,  " + Environment.NewLine +
                       @"          WEEKDAYS,  " + Environment.NewLine +
                       @"          SCH_TYPE,  " + Environment.NewLine +
                       @"          SCH_TIME)  " + Environment.NewLine +
                       @"          VALUES (  " + Environment.NewLine +
                       @"                 :DESTINATION,  " + Environment.NewLine +
                       @"                 :DAILY_WEEKLY,  " + Environment.NewLine +
                       @"                 :WEEKDAYS,  " + Environment.NewLine +
                       @"                 :SCH_TYPE,  " + Environment.NewLine +
                       @"                 :SCH_TIME);  " + Environment.NewLine +
                       @"       END  " + Environment.NewLine +
                       @"       " + Environment.NewLine +
                       @" END  " + Environment.NewLine +
                       @"   " + Environment.NewLine +
                       @" IF (SETTING = 3) THEN  " + Environment.NewLine +
                       @" BEGIN  " + Environment.NewLine +
                       @"     /*COPY SHUTDOWN OPTIONS*/  " + Environment.NewLine +
                       @"    SELECT SHUTDOWN_INTERVAL,SHUTDOWN_MESSAGE,ENABLE_SHT_MSG FROM GROUP_SHUTDOWN_DETAILS  WHERE GROUP_ID=:SOURCE INTO :SHUTDOWN_INTERVAL,:SHUTDOWN_MESSAGE,:ENABLE_SHT_MSG;   " + Environment.NewLine +
                       @"    UPDATE GROUP_SHUTDOWN_DETAILS SET SHUTDOWN_INTERVAL=:SHUTDOWN_INTERVAL, SHUTDOWN_MESSAGE=:SHUTDOWN_MESSAGE,ENABLE_SHT_MSG=:ENABLE_SHT_MSG  " + Environment.NewLine +
                       @"    WHERE GROUP_ID=:DESTINATION;  " + Environment.NewLine +
                       @"   " + Environment.NewLine +
                       @" END  " + Environment.NewLine +
                       @" RET_VAL = 1;  " + Environment.NewLine +
                       @" SUSPEND;  " + Environment.NewLine +
                       @" END  " + Environment.NewLine +
                       @" END";
            }
        #endregion 
        #region "OPERATOR_SET_BR_DEFAULT"
            /// <summary>
            /// Returns the DDL for a procedure that writes OPERATOR_PERMISSIONS_BR into
            /// OPERATOR_OPERATIONS_BR of the one operator with the given OPERATOR_ID. An
            /// OPERATOR_ID with no matching row updates nothing and raises no error. The procedure
            /// declares no RETURNS block, so it only changes data. The SUSPEND at the end carries
            /// no output values. The parameter is declared VARCHAR(255) CHARACTER SET NONE, and the
            /// string is stored as passed without any check of its content or length beyond that
            /// declaration. Because the statement is CREATE PROCEDURE, running it a second time
            /// against the same database fails once the procedure exists.
            /// </summary>
            public string OPERATOR_SET_BR_DEFAULT()
            {
                // The single UPDATE is keyed only on OPERATOR_ID. It replaces the whole
                // browsing-operations string rather than merging with what is already stored, so
                // any earlier value in that column is overwritten.
                return @" CREATE PROCEDURE OPERATOR_SET_BR_DEFAULT(  " + Environment.NewLine +
                       @"   OPERATOR_ID INTEGER,  " + Environment.NewLine +
                       @"   OPERATOR_PERMISSIONS_BR VARCHAR(255) CHARACTER SET NONE)  " + Environment.NewLine +
                       @" AS  " + Environment.NewLine +
                       @" BEGIN  " + Environment.NewLine +
                       @" UPDATE OPERATOR_TABLE  " + Environment.NewLine +
                       @" SET OPERATOR_OPERATIONS_BR=:OPERATOR_PERMISSIONS_BR WHERE OPERATOR_ID=:OPERATOR_ID;  " + Environment.NewLine +
                       @" SUSPEND;  " + Environment.NewLine +
                       @" END";
            }
        #endregion
        #region "OPERATOR_PUT"
            /// <summary>
            /// Returns the DDL that redefines OPERATOR_PUT, which adds a new operator unless the
            /// name is already taken. Names are compared case-insensitively through UPPER on both
            /// sides, so with an existing operator "Admin", a call with "ADMIN" counts 1, inserts
            /// nothing and returns RET_VAL = 0. A count of 0 leads to one INSERT and RET_VAL = 1.
            /// The caller's OPERATOR_OPERATIONS, permissions, password and the six column widths
            /// are stored as given. Exactly one row is returned in both cases, because SUSPEND
            /// follows the IF/ELSE.
            /// </summary>
            public string OPERATOR_PUT()
            {
                // The five per-area operation strings (CW, AP, BC, BR, PM) are not parameters.
                // Each new operator gets a fixed string made only of zeros in each of those
                // columns; the CW and PM strings are six characters long. CREATED_DATE and
                // LAST_ACCESSED both take CURRENT_DATE at insert time, and DAYS_MORE is always
                // inserted as 91. The count and the insert are separate statements, so the name
                // check holds only for rows visible to this transaction when the COUNT runs.
                return @" ALTER PROCEDURE OPERATOR_PUT(  " + Environment.NewLine +
                       @"   OPERATOR_NAME VARCHAR(90) CHARACTER SET NONE,  " + Environment.NewLine +
                       @"   OPERATOR_DESCRIPTION VARCHAR(50) CHARACTER SET NONE,  " + Environment.NewLine +
                       @"   OPERATOR_PASSWORD VARCHAR(256) CHARACTER SET NONE,  " + Environment.NewLine +
                       @"   OPERATOR_PERMISSIONS INTEGER,  " + Environment.NewLine +
                       @"   OPERATOR_OPERATIONS VARCHAR(256) CHARACTER SET NONE,  " + Environment.NewLine +
                       @"   TREEVIEW_WIDTH INTEGER,  " + Environment.NewLine +
                       @"   ALIAS_WIDTH INTEGER,  " + Environment.NewLine +
                       @"   COMPUTER_WIDTH INTEGER,  " + Environment.NewLine +
                       @"   IP_WIDTH INTEGER,  " + Environment.NewLine +
                       @"   CONNECTION_WIDTH INTEGER,  " + Environment.NewLine +
                       @"   STATUS_WIDTH INTEGER)  " + Environment.NewLine +
                       @" RETURNS(  " + Environment.NewLine +
                       @"   RET_VAL INTEGER)  " + Environment.NewLine +
                       @" AS  " + Environment.NewLine +
                       @" DECLARE VARIABLE OPCOUNT INTEGER;  " + Environment.NewLine +
                       @" DECLARE VARIABLE OPERATOR_OPERATIONS_CW VARCHAR(255);  " + Environment.NewLine +
                       @" DECLARE VARIABLE OPERATOR_OPERATIONS_AP VARCHAR(255);  " + Environment.NewLine +
                       @" DECLARE VARIABLE OPERATOR_OPERATIONS_BC VARCHAR(255);  " + Environment.NewLine +
                       @" DECLARE VARIABLE OPERATOR_OPERATIONS_BR VARCHAR(255);  " + Environment.NewLine +
                       @" DECLARE VARIABLE OPERATOR_OPERATIONS_PM VARCHAR(255);  " + Environment.NewLine +
                       @" BEGIN  " + Environment.NewLine +
                       @"   " + Environment.NewLine +
                       @"  OPERATOR_OPERATIONS_CW ='000000';  " + Environment.NewLine +
                       @"  OPERATOR_OPERATIONS_AP ='000000000';  " + Environment.NewLine +
                       @"  OPERATOR_OPERATIONS_BC ='00000000000000000000000';  " + Environment.NewLine +
                       @"  OPERATOR_OPERATIONS_BR ='00000000000000000';  " + Environment.NewLine +
                       @"  OPERATOR_OPERATIONS_PM ='000000';  " + Environment.NewLine +
                       @"   " + Environment.NewLine +
                       @" SELECT COUNT(OPERATOR_ID)  " + Environment.NewLine +
                       @"       FROM OPERATOR_TABLE WHERE UPPER(OPERATOR_NAME)=UPPER(:OPERATOR_NAME)  " + Environment.NewLine +
                       @"       INTO :OPCOUNT;  " + Environment.NewLine +
                       @"   " + Environment.NewLine +
                       @" IF (OPCOUNT=0) THEN  " + Environment.NewLine +
                       @" BEGIN  " + Environment.NewLine +
                       @"   INSERT INTO OPERATOR_TABLE (  " + Environment.NewLine +
                       @"     OPERATOR_NAME,  " + Environment.NewLine +
                       @"     OPERATOR_DESCRIPTION,  " + Environment.NewLine +
                       @"     OPERATOR_PASSWORD,  " + Environment.NewLine +
                       @"     OPERATOR_PERMISSIONS,  " + Environment.NewLine +
                       @"     OPERATOR_OPERATIONS,  " + Environment.NewLine +
                       @"     TREEVIEW_WIDTH,  " + Environment.NewLine +
                       @"     ALIAS_WIDTH,  " + Environment.NewLine +
                       @"     COMPUTER_WIDTH,  " + Environment.NewLine +
                       @"     IP_WIDTH,  " + Environment.NewLine +
                       @"     CONNECTION_WIDTH,  " + Environment.NewLine +
                       @"     STATUS_WIDTH,  " + Environment.NewLine +
                       @"     OPERATOR_OPERATIONS_CW,  " + Environment.NewLine +
                       @"      OPERATOR_OPERATIONS_AP,  " + Environment.NewLine +
                       @"     OPERATOR_OPERATIONS_BC,  " + Environment.NewLine +
                       @"     OPERATOR_OPERATIONS_BR,  " + Environment.NewLine +
                       @"     OPERATOR_OPERATIONS_PM,  " + Environment.NewLine +
                       @"     CREATED_DATE,  " + Environment.NewLine +
                       @"     DAYS_MORE,  " + Environment.NewLine +
                       @"     LAST_ACCESSED  " + Environment.NewLine +
                       @"   " + Environment.NewLine +
                       @"     )  " + Environment.NewLine +
                       @"   VALUES (  " + Environment.NewLine +
                       @"     :OPERATOR_NAME,  " + Environment.NewLine +
                       @"     :OPERATOR_DESCRIPTION,  " + Environment.NewLine +
                       @"     :OPERATOR_PASSWORD,  " + Environment.NewLine +
                       @"     :OPERATOR_PERMISSIONS,  " + Environment.NewLine +
                       @"     :OPERATOR_OPERATIONS,  " + Environment.NewLine +
                       @"     :TREEVIEW_WIDTH,  " + Environment.NewLine +
                       @"     :ALIAS_WIDTH,  " + Environment.NewLine +
                       @"     :COMPUTER_WIDTH,  " + Environment.NewLine +
                       @"     :IP_WIDTH,  " + Environment.NewLine +
                       @"     :CONNECTION_WIDTH,  " + Environment.NewLine +
                       @"     :STATUS_WIDTH,  " + Environment.NewLine +
                       @"     :OPERATOR_OPERATIONS_CW,  " + Environment.NewLine +
                       @"     :OPERATOR_OPERATIONS_AP,  " + Environment.NewLine +
                       @"     :OPERATOR_OPERATIONS_BC,  " + Environment.NewLine +
                       @"     :OPERATOR_OPERATIONS_BR,  " + Environment.NewLine +
                       @"     :OPERATOR_OPERATIONS_PM,  " + Environment.NewLine +
                       @"     CURRENT_DATE,  " + Environment.NewLine +
                       @"     91,  " + Environment.NewLine +
                       @"     CURRENT_DATE  " + Environment.NewLine +
                       @"     );  " + Environment.NewLine +
                       @"     RET_VAL=1;  " + Environment.NewLine +
                       @"  END  " + Environment.NewLine +
                       @" ELSE  " + Environment.NewLine +
                       @" BEGIN  " + Environment.NewLine +
                       @" RET_VAL=0;  " + Environment.NewLine +
                       @" END  " + Environment.NewLine +
                       @"   " + Environment.NewLine +
                       @" SUSPEND;  " + Environment.NewLine +
                       @"   " + Environment.NewLine +
                       @" END";
            }
        #endregion
        #region "COMPUTER_GET_CONNECTED"
            /// <summary>
            /// Returns the DDL that redefines COMPUTER_GET_CONNECTED, which reports
            /// CONNECTION_STATUS for one COMPUTER_ID as the single output RETVAL. RETVAL is set to
            /// 0 before the lookup. A SELECT INTO that finds no row leaves it unchanged, so an
            /// unknown COMPUTER_ID returns 0. A found row whose CONNECTION_STATUS is NULL sets
            /// RETVAL to NULL. More than one row with the same COMPUTER_ID makes the singleton
            /// SELECT fail with an error. SUSPEND runs once, so the caller always gets exactly one
            /// row when no error occurs.
            /// </summary>
            public string COMPUTER_GET_CONNECTED()
            {
                // The zero default must be set before the SELECT; Firebird does not reset output
                // parameters when a singleton SELECT returns nothing.
                return @" ALTER PROCEDURE COMPUTER_GET_CONNECTED(  " + Environment.NewLine +
                       @"   COMPUTER_ID INTEGER)  " + Environment.NewLine +
                       @" RETURNS(  " + Environment.NewLine +
                       @"   RETVAL SMALLINT)  " + Environment.NewLine +
                       @" AS  " + Environment.NewLine +
                       @" BEGIN  " + Environment.NewLine +
                       @" RETVAL=0;  " + Environment.NewLine +
                       @"    SELECT CONNECTION_STATUS FROM COMPUTER_TABLE WHERE COMPUTER_ID=:COMPUTER_ID INTO :RETVAL;  " + Environment.NewLine +
                       @"    SUSPEND;  " + Environment.NewLine +
                       @" END";
            }
        #endregion
        #region "BROWSING_WEEKLY_GET_USER_BR"
        /// <summary>
        /// Returns the DDL that redefines BROWSING_WEEKLY_GET_USER_BR, a per-user, per-day browsing
        /// total over START_DATE to END_DATE inclusive. For each day it adds one call to
        /// HOURLY_BROWSING_GET_SUM_BR, passing that day's range string chosen by weekday. It then
        /// sums sessionperiod by group, user and date, and labels each result row with the weekday
        /// name. EXTRACT(WEEKDAY) yields 0 for Sunday through 6 for Saturday, which is how
        /// STRSUNDAY to STRSATURDAY line up with the days. START_DATE must not be later than
        /// END_DATE for the built statement to contain at least one branch.
        /// </summary>
        public string BROWSING_WEEKLY_GET_USER_BR()
        {
            // The loop builds the statement as text: for a three-day span starting on a Friday,
            // DAYCOUNT goes 0, 1, 2, and ' UNION ' is added before the second and third branches.
            // Those branches pass STRFRIDAY, STRSATURDAY and STRSUNDAY. REPLACE doubles every
            // single quote so each value reads back unchanged inside its generated literal. A NULL
            // range or idle value becomes the bare keyword NULL through COALESCE. The casts to
            // VARCHAR(6) and VARCHAR(11) fit the longest SMALLINT and INTEGER text, -32768 and
            // -2147483648. Adding 1.00 to a DATE moves one day. The outer query refers to the
            // inner columns by name, so their differing order does not matter.
            return @" ALTER PROCEDURE BROWSING_WEEKLY_GET_USER_BR(  " + Environment.NewLine +
                   @"   STRCONDITION VARCHAR(30000),  " + Environment.NewLine +
                   @"   STRCONDITION1 VARCHAR(28000),  " + Environment.NewLine +
                   @"   START_DATE DATE,  " + Environment.NewLine +
                   @"   END_DATE DATE,  " + Environment.NewLine +
                   @"   STRSUNDAY VARCHAR(1000) DEFAULT NULL,  " + Environment.NewLine +
                   @"   STRMONDAY VARCHAR(1000) DEFAULT NULL,  " + Environment.NewLine +
                   @"   STRTUESDAY VARCHAR(1000) DEFAULT NULL,  " + Environment.NewLine +
                   @"   STRWEDNESDAY VARCHAR(1000) DEFAULT NULL,  " + Environment.NewLine +
                   @"   STRTHURSDAY VARCHAR(1000) DEFAULT NULL,  " + Environment.NewLine +
                   @"   STRFRIDAY VARCHAR(1000) DEFAULT NULL,  " + Environment.NewLine +
                   @"   STRSATURDAY VARCHAR(1000) DEFAULT NULL,  " + Environment.NewLine +
                   @"   IDLE_TIME_STATUS SMALLINT DEFAULT NULL,  " + Environment.NewLine +
                   @"   DISPLAY_IDLETIME_URLS SMALLINT DEFAULT NULL,  " + Environment.NewLine +
                   @"   IDLE_TIME INTEGER DEFAULT NULL)  " + Environment.NewLine +
                   @" RETURNS(  " + Environment.NewLine +
                   @"   USERGROUPNAME VARCHAR(100),  " + Environment.NewLine +
                   @"   USERNAME VARCHAR(192),  " + Environment.NewLine +
                   @"   WEEK_DAY VARCHAR(10),  " + Environment.NewLine +
                   @"   BROWSE_DATE DATE,  " + Environment.NewLine +
                   @"   SESSIONPERIOD BIGINT)  " + Environment.NewLine +
                   @" AS  " + Environment.NewLine +
                   @" DECLARE VARIABLE WKDAY SMALLINT;  " + Environment.NewLine +
                   @" DECLARE VARIABLE DAYCOUNT SMALLINT;  " + Environment.NewLine +
                   @" DECLARE VARIABLE STRQUERY BLOB SUB_TYPE TEXT;  " + Environment.NewLine +
                   @" DECLARE VARIABLE STRRANGE VARCHAR(5000);  " + Environment.NewLine +
                   @" BEGIN  " + Environment.NewLine +
                   @"   " + Environment.NewLine +
                   @" DAYCOUNT = 0;  " + Environment.NewLine +
                   @" STRQUERY = 'select USERGROUPNAME , USERNAME , BROWSING_DATE , sum (sessionperiod) from (';  " + Environment.NewLine +
                   @"  WHILE (START_DATE <= END_DATE)  " + Environment.NewLine +
                   @"  DO  " + Environment.NewLine +
                   @"  BEGIN  " + Environment.NewLine +
                   @"   " + Environment.NewLine +
                   @"       WKDAY = EXTRACT(WEEKDAY FROM START_DATE);  " + Environment.NewLine +
                   @"   " + Environment.NewLine +
                   @"       IF (WKDAY = 0) THEN  " + Environment.NewLine +
                   @"       STRRANGE = STRSUNDAY;  " + Environment.NewLine +
                   @"       ELSE IF (WKDAY = 1) THEN  " + Environment.NewLine +
                   @"       STRRANGE = STRMONDAY;  " + Environment.NewLine +
                   @"       ELSE IF (WKDAY = 2) THEN  " + Environment.NewLine +
                   @"       STRRANGE = STRTUESDAY;  " + Environment.NewLine +
                   @"       ELSE IF (WKDAY = 3) THEN  " + Environment.NewLine +
                   @"       STRRANGE = STRWEDNESDAY;  " + Environment.NewLine +
                   @"       ELSE IF (WKDAY = 4) THEN  " + Environment.NewLine +
                   @"       STRRANGE = STRTHURSDAY;  " + Environment.NewLine +
                   @"       ELSE IF (WKDAY = 5) THEN  " + Environment.NewLine +
                   @"       STRRANGE = STRFRIDAY;  " + Environment.NewLine +
                   @"       ELSE IF (WKDAY = 6) THEN  " + Environment.NewLine +
                   @"       STRRANGE = STRSATURDAY;  " + Environment.NewLine +
                   @"   " + Environment.NewLine +
                   @"       IF (DAYCOUNT > 0) THEN  " + Environment.NewLine +
                   @"       STRQUERY = STRQUERY || ' UNION ';  " + Environment.NewLine +
                   @"   " + Environment.NewLine +
                   @"       STRQUERY =  STRQUERY || 'select USERGROUPNAME , USERNAME , sessionperiod , BROWSING_DATE from HOURLY_BROWSING_GET_SUM_BR('''  " + Environment.NewLine +
                   @"                   || REPLACE(:STRCONDITION, '''', '''''') ||''',''' || REPLACE(:STRCONDITION1, '''', '''''') || ''', Cast(''' || :START_DATE ||''' as date), ' || COALESCE('''' || REPLACE(:STRRANGE, '''', '''''') || '''', 'NULL') ||', '  " + Environment.NewLine +
                   @"                   || COALESCE(CAST(:IDLE_TIME_STATUS AS VARCHAR(6)), 'NULL')  || ', '|| COALESCE(CAST(:DISPLAY_IDLETIME_URLS AS VARCHAR(6)), 'NULL') ||', '|| COALESCE(CAST(:IDLE_TIME AS VARCHAR(11)), 'NULL') ||')';  " + Environment.NewLine +
                   @"   " + Environment.NewLine +
                   @"       START_DATE =  START_DATE + 1.00;  " + Environment.NewLine +
                   @"       DAYCOUNT = DAYCOUNT +1;  " + Environment.NewLine +
                   @"   " + Environment.NewLine +
                   @"   " + Environment.NewLine +
                   @"   " + Environment.NewLine +
                   @"  END  " + Environment.NewLine +
                   @"  STRQUERY = STRQUERY || ') group BY USERGROUPNAME , USERNAME , BROWSING_DATE';  " + Environment.NewLine +
                   @"   " + Environment.NewLine +
                   @"   " + Environment.NewLine +
                   @"  for EXECUTE STATEMENT (:STRQUERY) INTO  " + Environment.NewLine +
                   @"  :USERGROUPNAME, :USERNAME,  :BROWSE_DATE, :SESSIONPERIOD  " + Environment.NewLine +
                   @"   " + Environment.NewLine +
                   @"      DO  " + Environment.NewLine +
                   @"      BEGIN  " + Environment.NewLine +
                   @"   " + Environment.NewLine +
                   @"       WKDAY = EXTRACT(WEEKDAY FROM BROWSE_DATE);  " + Environment.NewLine +
                   @"   " + Environment.NewLine +
                   @"       IF (WKDAY = 0) THEN  " + Environment.NewLine +
                   @"       WEEK_DAY = 'SUNDAY';  " + Environment.NewLine +
                   @"       ELSE IF (WKDAY = 1) THEN  " + Environment.NewLine +
                   @"       WEEK_DAY = 'MONDAY';  " + Environment.NewLine +
                   @"       ELSE IF (WKDAY = 2) THEN  " + Environment.NewLine +
                   @"       WEEK_DAY = 'TUESDAY';  " + Environment.NewLine +
                   @"       ELSE IF (WKDAY = 3) THEN  " + Environment.NewLine +
                   @"       WEEK_DAY = 'WEDNESDAY';  " + Environment.NewLine +
                   @"       ELSE IF (WKDAY = 4) THEN  " + Environment.NewLine +
                   @"       WEEK_DAY = 'THURSDAY';  " + Environment.NewLine +
                   @"       ELSE IF (WKDAY = 5) THEN  " + Environment.NewLine +
                   @"       WEEK_DAY = 'FRIDAY';  " + Environment.NewLine +
                   @"       ELSE IF (WKDAY = 6) THEN  " + Environment.NewLine +
                   @"       WEEK_DAY = 'SATURDAY';  " + Environment.NewLine +
                   @"   " + Environment.NewLine +
                   @"   " + Environment.NewLine +
                   @"      SUSPEND;  " + Environment.NewLine +
                   @"      END  " + Environment.NewLine +
                   @" END";
        }
        #endregion
    }
}
