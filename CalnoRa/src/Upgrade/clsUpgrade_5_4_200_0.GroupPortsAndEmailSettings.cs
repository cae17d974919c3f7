/*
 * Builds the SQL text for one schema upgrade step that covers group port rows, email scheduling
 * and email settings. Each public method puts one statement together as a string and returns it
 * without touching a database, so running the statements is left to whatever calls these methods.
 * The ALTER TABLE statements that add DAYCOUNT, NOTIFY_STATUS, ENABLE_CREDENTIALS, DOMAIN_NAME,
 * USERNAME and PASSWORD have to run before the procedure statements that use those columns,
 * because a procedure body that names a missing column cannot compile. ALTER PROCEDURE text needs
 * the procedure to exist already, while CREATE PROCEDURE text fails if it already exists. No state
 * is shared between calls, and each call builds a fresh string.
 */
using System;

namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_4_200_0
    {
        /// <summary>
        /// Returns a new body for GROUP_PORT_PUT_DBUPDATER_BC, which goes through every row of
        /// GROUP_TABLE and adds a port 8080 HTTP row for any group that lacks one, so running the
        /// procedure again does not duplicate the row.
        /// </summary>
        public string ALTER_GROUP_PORT_PUT_DBUPDATER_BC()
        {
            // Inside the loop PORT_COUNT is set back to 0 before the SELECT COUNT, and only a
            // count of 0 leads to the INSERT. For example, a group holding ports 80 and 443 gets a
            // new 8080 row with filter type 1, type 'HTTP' and an empty PORT_RANGE. A group that
            // already has an 8080 row is left alone whatever its PORT_TYPE, because the count
            // filters only on GROUP_ID and PORT_NUMBER. Environment.NewLine between fragments
            // keeps the stored procedure source on separate lines.
            string strSql = "   ALTER PROCEDURE GROUP_PORT_PUT_DBUPDATER_BC " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " DECLARE VARIABLE GROUP_ID INTEGER; " + Environment.NewLine +
                            " DECLARE VARIABLE PORT_COUNT SMALLINT; " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            "  FOR SELECT GROUP_ID  " + Environment.NewLine +
                            "         FROM GROUP_TABLE  " + Environment.NewLine +
                            "         INTO :GROUP_ID  " + Environment.NewLine +
                            "             DO  " + Environment.NewLine +
                            "             BEGIN  " + Environment.NewLine +
                            "               PORT_COUNT=0;  " + Environment.NewLine +
                            "               SELECT COUNT(GROUP_PORT_ID) FROM GROUP_PORT_TABLE WHERE GROUP_ID=:GROUP_ID AND PORT_NUMBER=8080 INTO :PORT_COUNT;  " + Environment.NewLine +
                            "               IF(PORT_COUNT=0) THEN  " + Environment.NewLine +
                            "               BEGIN  " + Environment.NewLine +
                            "               INSERT INTO GROUP_PORT_TABLE (GROUP_ID,PORT_NUMBER,FILTER_TYPE,PORT_TYPE,PORT_RANGE) VALUES (:GROUP_ID,8080,1,'HTTP','');  " + Environment.NewLine +
                            "               END  " + Environment.NewLine +
                            "             END  " + Environment.NewLine +
                            "              SUSPEND;  " + Environment.NewLine +
                            "  END; ";
            return strSql;
        }

        /// <summary>
        /// Returns a new procedure that replaces one group's whole port list with a fixed default
        /// set and then reports 1 through RETVAL.
        /// </summary>
        public string CREATE_RESET_GROUP_PORT_TABLE()
        {
            // The DELETE runs first so that the three INSERTs start from an empty list for
            // GROUPID; without it, repeated calls would stack up copies of the same ports. After a
            // call the group holds port 80 with filter 1 as 'HTTP', 443 with filter 5 as 'HTTPS',
            // and 8080 with filter 1 as 'HTTPS'. PORT_RANGE is not listed, so it takes the
            // column's default. RETVAL is assigned only after every statement has run, because a
            // failing statement raises an error before that point.
            string strSql = " CREATE PROCEDURE RESET_GROUP_PORT_TABLE( " + Environment.NewLine +
                            " GROUPID INTEGER) " + Environment.NewLine +
                            " RETURNS(RETVAL SMALLINT) " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " DELETE FROM GROUP_PORT_TABLE WHERE GROUP_ID=:GROUPID; " + Environment.NewLine +
                            " INSERT INTO GROUP_PORT_TABLE (GROUP_ID, PORT_NUMBER,FILTER_TYPE,PORT_TYPE) VALUES (:GROUPID, 80,1,'HTTP'); " + Environment.NewLine +
                            " INSERT INTO GROUP_PORT_TABLE (GROUP_ID, PORT_NUMBER,FILTER_TYPE,PORT_TYPE) VALUES (:GROUPID,443,5,'HTTPS'); " + Environment.NewLine +
                            " INSERT INTO GROUP_PORT_TABLE (GROUP_ID, PORT_NUMBER,FILTER_TYPE,PORT_TYPE) VALUES (:GROUPID,8080,1,'HTTPS'); " + Environment.NewLine +
                            " RETVAL=1; " + Environment.NewLine +
                            " END ";
            return strSql;
        }

        /// <summary>
        /// Returns the statement that adds the integer DAYCOUNT column to EMAIL_SCHEDULER_TABLE,
        /// which the three scheduler procedures below read and write.
        /// </summary>
        public string ALTER_ADD_DAYCOUNT_EMAIL_SCHEDULER_TABLE()
        {
            // The DEFAULT 0 gives this NOT NULL column a value for any insert that does not name
            // it, such as inserts written before the column existed.
            string strSql = "ALTER TABLE EMAIL_SCHEDULER_TABLE ADD DAYCOUNT INTEGER DEFAULT 0 NOT NULL;";
            return strSql;
        }
        /// <summary>
        /// Returns the statement that adds the NOTIFY_STATUS flag to EMAIL_SETTINGS_TABLE.
        /// GET_EMAIL_CONFIGURATION reads it with SEL_TYPE 3 and writes it with SEL_TYPE 4, 5 and 6.
        /// </summary>
        public string ALTER_ADD_NOTIFY_STATUS_EMAIL_SETTINGS_TABLE()
        {
            // SMALLINT with DEFAULT 0 NOT NULL, so readers always get a number, with 0 when no
            // value was written.
            string strSql = "ALTER TABLE EMAIL_SETTINGS_TABLE ADD NOTIFY_STATUS SMALLINT DEFAULT 0 NOT NULL;";
            return strSql;
        }
        /// <summary>
        /// Returns the statement that adds the ENABLE_CREDENTIALS flag to EMAIL_SETTINGS_TABLE. It
        /// is read and written through the same SEL_TYPE branches of GET_EMAIL_CONFIGURATION as
        /// NOTIFY_STATUS.
        /// </summary>
        public string ALTER_ADD_ENABLE_CREDENTIALS_EMAIL_SETTINGS_TABLE()
        {
            // Same shape as NOTIFY_STATUS: SMALLINT, DEFAULT 0, NOT NULL.
            string strSql = "ALTER TABLE EMAIL_SETTINGS_TABLE ADD ENABLE_CREDENTIALS SMALLINT DEFAULT 0 NOT NULL;";
            return strSql;
        }
        /// <summary>
        /// Returns the statement that adds DOMAIN_NAME to EMAIL_SETTINGS_TABLE, one of the three
        /// credential columns that EMAIL_GETNAME_SETTINGS_BR returns together.
        /// </summary>
        public string ALTER_ADD_DOMAIN_NAME_EMAIL_SETTINGS_TABLE()
        {
            // Unlike the flag columns, this VARCHAR(1000) column has no NOT NULL, so it can hold
            // null as well as the empty-string default.
            string strSql = "ALTER TABLE EMAIL_SETTINGS_TABLE ADD DOMAIN_NAME VARCHAR(1000) DEFAULT '';";
            return strSql;
        }
        /// <summary>
        /// Returns the statement that adds USERNAME to EMAIL_SETTINGS_TABLE; it has the same type,
        /// default and nullability as DOMAIN_NAME.
        /// </summary>
        public string ALTER_ADD_USERNAME_EMAIL_SETTINGS_TABLE()
        {
            string strSql = "ALTER TABLE EMAIL_SETTINGS_TABLE ADD USERNAME VARCHAR(1000) DEFAULT '';";
            return strSql;
        }
        /// <summary>
        /// Returns the statement that adds PASSWORD to EMAIL_SETTINGS_TABLE as a plain
        /// VARCHAR(1000) with an empty-string default, in the same form as USERNAME.
        /// </summary>
        public string ALTER_ADD_PASSWORD_EMAIL_SETTINGS_TABLE()
        {
            string strSql = "ALTER TABLE EMAIL_SETTINGS_TABLE ADD PASSWORD VARCHAR(1000) DEFAULT '';";
            return strSql;
        }

        /// <summary>
        /// Returns a new body for EMAIL_GET_SCHEDULER_BR, which lists the email schedules that
        /// belong to one operator's report profiles, with the profile name joined in and DAYCOUNT
        /// now part of each output row.
        /// </summary>
        public string ALTER_EMAIL_GET_SCHEDULER_BR()
        {
            // EMAIL_SCH_ID 0 returns every schedule whose profile has OPERATOR_ID; any other value
            // returns only that schedule, and only if its profile belongs to the operator, so
            // another operator's id gives no rows. The stored SCH_TIME is read into a TIME
            // variable, which keeps only the time of day, and is then rebuilt on a fixed date. For
            // example, 14:30:00 becomes '1970-1-1 14:30:00.0000', which is cast back to TIMESTAMP,
            // so callers always see 1 January 1970 with the stored time. Each SUSPEND hands one
            // such row back.
            string strSql = " ALTER PROCEDURE EMAIL_GET_SCHEDULER_BR( " + Environment.NewLine +
                            "   EMAIL_SCH_ID INTEGER, " + Environment.NewLine +
                            "   OPERATOR_ID INTEGER) " + Environment.NewLine +
                            " RETURNS( " + Environment.NewLine +
                            "   EMAIL_SCHEDULER_ID INTEGER, " + Environment.NewLine +
                            "   EMAIL_ADDRESSES VARCHAR(1000), " + Environment.NewLine +
                            "   PROFILE_ID INTEGER, " + Environment.NewLine +
                            "   PROFILE_NAME VARCHAR(100), " + Environment.NewLine +
                            "   REPORT_FORMAT SMALLINT, " + Environment.NewLine +
                            "   SCH_TIME TIMESTAMP, " + Environment.NewLine +
                            "   DAILY_WEEKLY_MONTHLY SMALLINT, " + Environment.NewLine +
                            "   WEEKDAYS INTEGER, " + Environment.NewLine +
                            "   DAYCOUNT INTEGER) " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " DECLARE VARIABLE STARTDAY INTEGER; " + Environment.NewLine +
                            " DECLARE VARIABLE STARTMONTH INTEGER; " + Environment.NewLine +
                            " DECLARE VARIABLE STARTYEAR INTEGER; " + Environment.NewLine +
                            " DECLARE VARIABLE TEMP_DATE VARCHAR(25); " + Environment.NewLine +
                            " DECLARE VARIABLE TEMP_SCH_TIME VARCHAR(25); " + Environment.NewLine +
                            " DECLARE VARIABLE TEMP_SCH_TIME_STRING VARCHAR(25); " + Environment.NewLine +
                            " DECLARE VARIABLE TEMP_SCH_TIME_VALUE TIME; " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " /* gets scheduler details of a group */ " + Environment.NewLine +
                            "   STARTDAY='1'; " + Environment.NewLine +
                            "   STARTMONTH='1'; " + Environment.NewLine +
                            "   STARTYEAR='1970'; " + Environment.NewLine +
                            "   TEMP_DATE=STARTYEAR||'-'||STARTMONTH||'-'||STARTDAY; " + Environment.NewLine +
                            "   IF (EMAIL_SCH_ID = 0) THEN " + Environment.NewLine +
                            "    BEGIN " + Environment.NewLine +
                            "         FOR SELECT EST.EMAIL_SCH_ID, " + Environment.NewLine +
                            "              EST.EMAIL_ADDRESSES, " + Environment.NewLine +
                            "              EST.PROFILE_ID, " + Environment.NewLine +
                            "              PT.PROFILE_NAME, " + Environment.NewLine +
                            "              EST.REPORT_FORMAT, " + Environment.NewLine +
                            "              EST.SCH_TIME, " + Environment.NewLine +
                            "              EST.DAILY_WEEKLY_MONTHLY, " + Environment.NewLine +
                            "              EST.WEEKDAYS, " + Environment.NewLine +
                            "              EST.DAYCOUNT " + Environment.NewLine +
                            "              FROM EMAIL_SCHEDULER_TABLE EST INNER JOIN REPORT_PROFILE_TABLE PT ON EST.PROFILE_ID = PT.PROFILE_ID WHERE PT.OPERATOR_ID = :OPERATOR_ID " + Environment.NewLine +
                            "        INTO :EMAIL_SCHEDULER_ID, " + Environment.NewLine +
                            "             :EMAIL_ADDRESSES, " + Environment.NewLine +
                            "             :PROFILE_ID, " + Environment.NewLine +
                            "             :PROFILE_NAME, " + Environment.NewLine +
                            "             :REPORT_FORMAT, " + Environment.NewLine +
                            "             :TEMP_SCH_TIME_VALUE, " + Environment.NewLine +
                            "             :DAILY_WEEKLY_MONTHLY, " + Environment.NewLine +
                            "             :WEEKDAYS, " + Environment.NewLine +
                            "             :DAYCOUNT " + Environment.NewLine +
                            "       DO " + Environment.NewLine +
                            "       BEGIN " + Environment.NewLine +
                            "         TEMP_SCH_TIME_STRING=CAST(TEMP_SCH_TIME_VALUE AS VARCHAR(14)); " + Environment.NewLine +
                            "         TEMP_SCH_TIME=TEMP_DATE||' '|| :TEMP_SCH_TIME_STRING; " + Environment.NewLine +
                            "         SCH_TIME=CAST(TEMP_SCH_TIME AS TIMESTAMP); " + Environment.NewLine +
                            "         SUSPEND; " + Environment.NewLine +
                            "       END " + Environment.NewLine +
                            "   END " + Environment.NewLine +
                            "   ELSE " + Environment.NewLine +
                            "   BEGIN " + Environment.NewLine +
                            "        FOR SELECT EST.EMAIL_SCH_ID, " + Environment.NewLine +
                            "              EST.EMAIL_ADDRESSES, " + Environment.NewLine +
                            "              EST.PROFILE_ID, " + Environment.NewLine +
                            "              PT.PROFILE_NAME, " + Environment.NewLine +
                            "              EST.REPORT_FORMAT, " + Environment.NewLine +
                            "              EST.SCH_TIME, " + Environment.NewLine +
                            "              EST.DAILY_WEEKLY_MONTHLY, " + Environment.NewLine +
                            "              EST.WEEKDAYS, " + Environment.NewLine +
                            "              EST.DAYCOUNT " + Environment.NewLine +
                            "              FROM EMAIL_SCHEDULER_TABLE EST INNER JOIN REPORT_PROFILE_TABLE PT ON EST.PROFILE_ID = PT.PROFILE_ID " + Environment.NewLine +
                            "       WHERE EST.EMAIL_SCH_ID = :EMAIL_SCH_ID AND PT.OPERATOR_ID = :OPERATOR_ID " + Environment.NewLine +
                            "       INTO :EMAIL_SCHEDULER_ID, " + Environment.NewLine +
                            "            :EMAIL_ADDRESSES, " + Environment.NewLine +
                            "            :PROFILE_ID, " + Environment.NewLine +
                            "            :PROFILE_NAME, " + Environment.NewLine +
                            "            :REPORT_FORMAT, " + Environment.NewLine +
                            "            :TEMP_SCH_TIME_VALUE, " + Environment.NewLine +
                            "            :DAILY_WEEKLY_MONTHLY, " + Environment.NewLine +
                            "            :WEEKDAYS, " + Environment.NewLine +
                            "            :DAYCOUNT " + Environment.NewLine +
                            "       DO " + Environment.NewLine +
                            "       BEGIN " + Environment.NewLine +
                            "         TEMP_SCH_TIME_STRING=CAST(TEMP_SCH_TIME_VALUE AS VARCHAR(14)); " + Environment.NewLine +
                            "         TEMP_SCH_TIME=TEMP_DATE||' '|| :TEMP_SCH_TIME_STRING; " + Environment.NewLine +
                            "         SCH_TIME=CAST(TEMP_SCH_TIME AS TIMESTAMP); " + Environment.NewLine +
                            "         SUSPEND; " + Environment.NewLine +
                            "       END " + Environment.NewLine +
                            "   END " + Environment.NewLine +
                            " END; ";
            return strSql;
        }

        /// <summary>
        /// Returns a new body for EMAIL_PUT_SCHEDULER_BR, which inserts or updates one schedule row
        /// depending on EMAIL_SCHEDULER_ID and now stores DAYCOUNT along with the other fields.
        /// </summary>
        public string ALTER_EMAIL_PUT_SCHEDULER_BR()
        {
            // An EMAIL_SCHEDULER_ID of 0 inserts a new row, and the id returned in EMAIL_SCH_ID is
            // read back as the largest EMAIL_SCH_ID in the table after that insert. Any other
            // value updates the row with that id and returns the same id; for example, 7 rewrites
            // row 7 and returns 7. An update that matches no row is not an error, so the given id
            // still comes back. There is no SUSPEND, so the id is returned as the procedure's
            // single output when it is executed.
            string strSql = " ALTER PROCEDURE EMAIL_PUT_SCHEDULER_BR( " + Environment.NewLine +
                            "   EMAIL_SCHEDULER_ID INTEGER, " + Environment.NewLine +
                            "   EMAIL_ADDRESSES VARCHAR(1000), " + Environment.NewLine +
                            "   PROFILE_ID INTEGER, " + Environment.NewLine +
                            "   REPORT_FORMAT SMALLINT, " + Environment.NewLine +
                            "   DAILY_WEEKLY_MONTHLY SMALLINT, " + Environment.NewLine +
                            "   WEEKDAYS INTEGER, " + Environment.NewLine +
                            "   SCH_TIME TIMESTAMP, " + Environment.NewLine +
                            "   DAYCOUNT INTEGER) " + Environment.NewLine +
                            " RETURNS( " + Environment.NewLine +
                            "   EMAIL_SCH_ID INTEGER) " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " /* adds a new schedule*/ " + Environment.NewLine +
                            "   IF (EMAIL_SCHEDULER_ID = 0) THEN " + Environment.NewLine +
                            "   BEGIN " + Environment.NewLine +
                            "   INSERT INTO EMAIL_SCHEDULER_TABLE ( " + Environment.NewLine +
                            "     EMAIL_ADDRESSES, " + Environment.NewLine +
                            "     PROFILE_ID, " + Environment.NewLine +
                            "     REPORT_FORMAT, " + Environment.NewLine +
                            "     DAILY_WEEKLY_MONTHLY, " + Environment.NewLine +
                            "     WEEKDAYS, " + Environment.NewLine +
                            "     SCH_TIME, " + Environment.NewLine +
                            "     DAYCOUNT) " + Environment.NewLine +
                            "   VALUES ( " + Environment.NewLine +
                            "     :EMAIL_ADDRESSES, " + Environment.NewLine +
                            "     :PROFILE_ID, " + Environment.NewLine +
                            "     :REPORT_FORMAT, " + Environment.NewLine +
                            "     :DAILY_WEEKLY_MONTHLY, " + Environment.NewLine +
                            "     :WEEKDAYS, " + Environment.NewLine +
                            "     :SCH_TIME, " + Environment.NewLine +
                            "     :DAYCOUNT); " + Environment.NewLine +
                            "   SELECT MAX(EMAIL_SCH_ID) FROM EMAIL_SCHEDULER_TABLE INTO :EMAIL_SCH_ID; " + Environment.NewLine +
                            "   END " + Environment.NewLine +
                            "   ELSE " + Environment.NewLine +
                            "   BEGIN " + Environment.NewLine +
                            "    UPDATE EMAIL_SCHEDULER_TABLE SET EMAIL_ADDRESSES = :EMAIL_ADDRESSES, PROFILE_ID = :PROFILE_ID, " + Environment.NewLine +
                            "    REPORT_FORMAT = :REPORT_FORMAT, DAILY_WEEKLY_MONTHLY = :DAILY_WEEKLY_MONTHLY, " + Environment.NewLine +
                            "    WEEKDAYS = :WEEKDAYS,SCH_TIME = :SCH_TIME,DAYCOUNT=:DAYCOUNT WHERE " + Environment.NewLine +
                            "    EMAIL_SCH_ID = :EMAIL_SCHEDULER_ID; " + Environment.NewLine +
                            "    EMAIL_SCH_ID = EMAIL_SCHEDULER_ID; " + Environment.NewLine +
                            "   END " + Environment.NewLine +
                            " END; ";
            return strSql;
        }

        /// <summary>
        /// Returns a new body for EMAIL_SCH_GET_BR, which finds the schedules due at a given time
        /// of day and returns their delivery settings together with a global enable flag and
        /// DAYCOUNT.
        /// </summary>
        public string ALTER_EMAIL_SCH_GET_BR()
        {
            // Both sides of the comparison are cast to TIME, so only the time of day is compared;
            // a schedule stored as 1970-01-01 09:00:00 matches an input of 09:00:00.
            // REPORTER_TABLE has no join condition linking it to the schedule and is narrowed to
            // REPORTER_ID 1 and OBJECT_TYPE 0. As a result, every matching schedule gets that one
            // row's ENABLE_EMAIL_SCH as ENABLE_SCH, and if that reporter row is missing, the whole
            // result is empty. The SELECT inside the comment block is not run.
            string strSql = " ALTER PROCEDURE EMAIL_SCH_GET_BR( " + Environment.NewLine +
                            "   SCH_TIME TIME) " + Environment.NewLine +
                            " RETURNS( " + Environment.NewLine +
                            "   EMAIL_ADDRESSES VARCHAR(1000), " + Environment.NewLine +
                            "   PROFILE_ID INTEGER, " + Environment.NewLine +
                            "   REPORT_FORMAT SMALLINT, " + Environment.NewLine +
                            "   DAILY_WEEKLY_MONTHLY SMALLINT, " + Environment.NewLine +
                            "   WEEKDAYS INTEGER, " + Environment.NewLine +
                            "   ENABLE_SCH SMALLINT, " + Environment.NewLine +
                            "   DAYCOUNT INTEGER) " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " /* GETS SCHEDULER DETAILS OF A GROUP */ " + Environment.NewLine +
                            "      /* SELECT ENABLE_EMAIL_SCH FROM REPORTER_TABLE WHERE REPORTER_ID=1 AND " + Environment.NewLine +
                            "       OBJECT_TYPE=0 INTO :ENABLE_SCH;*/ " + Environment.NewLine +
                            "       FOR SELECT EST.EMAIL_ADDRESSES, " + Environment.NewLine +
                            "              EST.PROFILE_ID, " + Environment.NewLine +
                            "              EST.REPORT_FORMAT, " + Environment.NewLine +
                            "              EST.DAILY_WEEKLY_MONTHLY, " + Environment.NewLine +
                            "              EST.WEEKDAYS, " + Environment.NewLine +
                            "              RT.ENABLE_EMAIL_SCH, " + Environment.NewLine +
                            "              EST.DAYCOUNT " + Environment.NewLine +
                            "       FROM EMAIL_SCHEDULER_TABLE EST, REPORTER_TABLE RT WHERE CAST(EST.SCH_TIME AS TIME) = CAST(:SCH_TIME AS TIME) " + Environment.NewLine +
                            "       AND " + Environment.NewLine +
                            "       RT.REPORTER_ID=1 " + Environment.NewLine +
                            "       AND RT.OBJECT_TYPE=0 " + Environment.NewLine +
                            "       INTO :EMAIL_ADDRESSES, " + Environment.NewLine +
                            "            :PROFILE_ID, " + Environment.NewLine +
                            "            :REPORT_FORMAT, " + Environment.NewLine +
                            "            :DAILY_WEEKLY_MONTHLY, " + Environment.NewLine +
                            "            :WEEKDAYS, " + Environment.NewLine +
                            "            :ENABLE_SCH, " + Environment.NewLine +
                            "            :DAYCOUNT " + Environment.NewLine +
                            "       DO " + Environment.NewLine +
                            "       BEGIN " + Environment.NewLine +
                            "         SUSPEND; " + Environment.NewLine +
                            "       END " + Environment.NewLine +
                            " END; ";
            return strSql;
        }

        /// <summary>
        /// Returns a new body for GET_EMAIL_CONFIGURATION, in which SEL_TYPE picks a read or a
        /// write on the SETTINGS_ID 1 row of EMAIL_SETTINGS_TABLE or SETTINGS_TABLE. NOTIFY_STATUS
        /// and ENABLE_CREDENTIALS are now passed in and returned. Types 0, 1, 3, 7 and 10 read and
        /// hand back rows through SUSPEND. Types 2, 4, 5, 6, 8 and 9 only update and return no
        /// rows. Any other SEL_TYPE matches no branch and does nothing.
        /// </summary>
        public string ALTER_GET_EMAIL_CONFIGURATION()
        {
            // INTVAL1, INTVAL2 and SAVED_PATH start as 0, 0 and '' so that a read branch leaves
            // the outputs it does not fill at those values; NOTIFYSTATUS and ENABLECREDENTIALS are
            // set only by type 3. Type 4 overwrites SAVE_TO_PATH only when SAVE_PATH is non-empty,
            // so passing '' or null updates the flags and keeps the stored path. Type 8 copies the
            // stored SAVE_TO_PATH into DEFAULT_PATH, and SET_DAYS supplies the number for both
            // type 2, which writes DELETE_SAVED_FILES_DAYS, and type 9, which writes
            // LOCAL_CONSOLE.
            string strSql = " ALTER PROCEDURE GET_EMAIL_CONFIGURATION( " + Environment.NewLine +
                            "   SEL_TYPE INTEGER, " + Environment.NewLine +
                            "   SET_DAYS INTEGER, " + Environment.NewLine +
                            "   DISABLE_EMAIL SMALLINT, " + Environment.NewLine +
                            "   ENABLE_SAVE SMALLINT, " + Environment.NewLine +
                            "   SAVE_PATH VARCHAR(1000), " + Environment.NewLine +
                            "   NOTIFY_STATUS INTEGER, " + Environment.NewLine +
                            "   ENABLE_CREDENTIALS INTEGER) " + Environment.NewLine +
                            " RETURNS( " + Environment.NewLine +
                            "   INTVAL1 INTEGER, " + Environment.NewLine +
                            "   INTVAL2 INTEGER, " + Environment.NewLine +
                            "   SAVED_PATH VARCHAR(1000), " + Environment.NewLine +
                            "   NOTIFYSTATUS INTEGER, " + Environment.NewLine +
                            "   ENABLECREDENTIALS INTEGER) " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " BEGIN   " + Environment.NewLine +
                            "   INTVAL1=0;   " + Environment.NewLine +
                            "   INTVAL2=0;   " + Environment.NewLine +
                            "   SAVED_PATH='';   " + Environment.NewLine +
                            "   IF(SEL_TYPE=0) THEN   " + Environment.NewLine +
                            "   BEGIN   " + Environment.NewLine +
                            "   FOR SELECT SAVE_TO_PATH FROM EMAIL_SETTINGS_TABLE WHERE SETTINGS_ID=1 INTO:SAVED_PATH    " + Environment.NewLine +
                            "   DO   " + Environment.NewLine +
                            "   BEGIN   " + Environment.NewLine +
                            "   SUSPEND;   " + Environment.NewLine +
                            "   END   " + Environment.NewLine +
                            "   END   " + Environment.NewLine +
                            "   IF(SEL_TYPE=1) THEN   " + Environment.NewLine +
                            "   BEGIN   " + Environment.NewLine +
                            "   FOR SELECT DELETE_SAVED_FILES_DAYS FROM SETTINGS_TABLE WHERE SETTINGS_ID=1 INTO:INTVAL1    " + Environment.NewLine +
                            "   DO   " + Environment.NewLine +
                            "   BEGIN   " + Environment.NewLine +
                            "   SUSPEND;   " + Environment.NewLine +
                            "   END   " + Environment.NewLine +
                            "   END   " + Environment.NewLine +
                            "   IF(SEL_TYPE=2) THEN   " + Environment.NewLine +
                            "   BEGIN   " + Environment.NewLine +
                            "   UPDATE SETTINGS_TABLE SET DELETE_SAVED_FILES_DAYS=:SET_DAYS WHERE SETTINGS_ID=1;   " + Environment.NewLine +
                            "   END   " + Environment.NewLine +
                            "   IF(SEL_TYPE=3) THEN   " + Environment.NewLine +
                            "   BEGIN   " + Environment.NewLine +
                            "   FOR SELECT DISABLE_EMAIL, ENABLE_SAVE, SAVE_TO_PATH, NOTIFY_STATUS, ENABLE_CREDENTIALS FROM EMAIL_SETTINGS_TABLE WHERE SETTINGS_ID=1 INTO:INTVAL1, :INTVAL2,:SAVED_PATH, :NOTIFYSTATUS, :ENABLECREDENTIALS   " + Environment.NewLine +
                            "   DO   " + Environment.NewLine +
                            "   BEGIN   " + Environment.NewLine +
                            "   SUSPEND;   " + Environment.NewLine +
                            "   END   " + Environment.NewLine +
                            "   END   " + Environment.NewLine +
                            "   IF(SEL_TYPE=4) THEN    " + Environment.NewLine +
                            "   BEGIN   " + Environment.NewLine +
                            "   IF(SAVE_PATH IS NULL OR CHARACTER_LENGTH(SAVE_PATH)<=0) THEN  " + Environment.NewLine +
                            "   BEGIN  " + Environment.NewLine +
                            "   UPDATE EMAIL_SETTINGS_TABLE SET DISABLE_EMAIL=:DISABLE_EMAIL, ENABLE_SAVE=:ENABLE_SAVE, NOTIFY_STATUS =:NOTIFY_STATUS, ENABLE_CREDENTIALS =:ENABLE_CREDENTIALS WHERE SETTINGS_ID=1;    " + Environment.NewLine +
                            "   END  " + Environment.NewLine +
                            "   ELSE  " + Environment.NewLine +
                            "   BEGIN  " + Environment.NewLine +
                            "   UPDATE EMAIL_SETTINGS_TABLE SET DISABLE_EMAIL=:DISABLE_EMAIL, ENABLE_SAVE=:ENABLE_SAVE ,SAVE_TO_PATH=:SAVE_PATH, NOTIFY_STATUS=:NOTIFY_STATUS, ENABLE_CREDENTIALS =:ENABLE_CREDENTIALS WHERE SETTINGS_ID=1;    " + Environment.NewLine +
                            "   END  " + Environment.NewLine +
                            "   END    " + Environment.NewLine +
                            "   IF(SEL_TYPE=5) THEN   " + Environment.NewLine +
                            "   BEGIN   " + Environment.NewLine +
                            "   UPDATE EMAIL_SETTINGS_TABLE SET SAVE_TO_PATH=:SAVE_PATH, NOTIFY_STATUS =:NOTIFY_STATUS, ENABLE_CREDENTIALS =:ENABLE_CREDENTIALS WHERE SETTINGS_ID=1;   " + Environment.NewLine +
                            "   END   " + Environment.NewLine +
                            "   IF(SEL_TYPE=6) THEN   " + Environment.NewLine +
                            "   BEGIN   " + Environment.NewLine +
                            "   UPDATE EMAIL_SETTINGS_TABLE SET DEFAULT_PATH=:SAVE_PATH, NOTIFY_STATUS =:NOTIFY_STATUS, ENABLE_CREDENTIALS =:ENABLE_CREDENTIALS WHERE SETTINGS_ID=1;   " + Environment.NewLine +
                            "   END   " + Environment.NewLine +
                            "   IF(SEL_TYPE=7) THEN   " + Environment.NewLine +
                            "   BEGIN   " + Environment.NewLine +
                            "   FOR SELECT DEFAULT_PATH FROM EMAIL_SETTINGS_TABLE WHERE SETTINGS_ID=1 INTO:SAVED_PATH   " + Environment.NewLine +
                            "   DO   " + Environment.NewLine +
                            "   BEGIN   " + Environment.NewLine +
                            "   SUSPEND;   " + Environment.NewLine +
                            "   END   " + Environment.NewLine +
                            "   END   " + Environment.NewLine +
                            "   IF(SEL_TYPE=8) THEN  " + Environment.NewLine +
                            "   BEGIN  " + Environment.NewLine +
                            "   UPDATE EMAIL_SETTINGS_TABLE SET DEFAULT_PATH=SAVE_TO_PATH WHERE SETTINGS_ID=1;  " + Environment.NewLine +
                            "   END  " + Environment.NewLine +
                            "   IF(SEL_TYPE=9) THEN  " + Environment.NewLine +
                            "   BEGIN  " + Environment.NewLine +
                            "   UPDATE EMAIL_SETTINGS_TABLE SET LOCAL_CONSOLE=:SET_DAYS WHERE SETTINGS_ID=1;  " + Environment.NewLine +
                            "   END  " + Environment.NewLine +
                            "   IF(SEL_TYPE=10) THEN  " + Environment.NewLine +
                            "   BEGIN  " + Environment.NewLine +
                            "   FOR SELECT LOCAL_CONSOLE FROM EMAIL_SETTINGS_TABLE WHERE SETTINGS_ID=1 INTO:INTVAL1  " + Environment.NewLine +
                            "   DO  " + Environment.NewLine +
                            "   BEGIN  " + Environment.NewLine +
                            "   SUSPEND;  " + Environment.NewLine +
                            "   END   " + Environment.NewLine +
                            "   END  " + Environment.NewLine +
                            "   END; ";

            return strSql;
        }

        /// <summary>
        /// Returns a new procedure that hands back the DOMAIN_NAME, USERNAME and PASSWORD stored in
        /// EMAIL_SETTINGS_TABLE as one row.
        /// </summary>
        public string CREATE_PROCEDURE_EMAIL_GETNAME_SETTINGS_BR()
        {
            // The SELECT has no WHERE clause, so it is a singleton select over the whole table and
            // expects at most one settings row; more than one row raises an error. With no rows,
            // the outputs stay null and the SUSPEND still returns a single row of nulls. Unlike
            // GET_EMAIL_CONFIGURATION, this does not filter on SETTINGS_ID.
            string strSql = " CREATE PROCEDURE EMAIL_GETNAME_SETTINGS_BR " + Environment.NewLine +
                            " RETURNS( " + Environment.NewLine +
                            "   DOMAIN_NAME VARCHAR(250), " + Environment.NewLine +
                            "   USERNAME VARCHAR(50), " + Environment.NewLine +
                            "   PASSWORD VARCHAR(50)) " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            "  SELECT DOMAIN_NAME,USERNAME,PASSWORD FROM EMAIL_SETTINGS_TABLE INTO :DOMAIN_NAME,:USERNAME,:PASSWORD; " + Environment.NewLine +
                            " SUSPEND; " + Environment.NewLine +
                            " END; ";
            return strSql;
        }
        

        /// <summary>
        /// Returns a new procedure that reports the earliest and latest VISITED_TIME in
        /// BW_LOG_TABLE as a single row, giving the date span covered by that log.
        /// </summary>
        public string CREATE_BW_LOG_GET_DATE_RANGE()
        {
            // MIN and MAX without GROUP BY always produce exactly one row, so the SUSPEND returns
            // one row even when the table is empty, with both dates null in that case. Any
            // time-of-day part in VISITED_TIME is dropped when it is stored in the DATE outputs.
            // ROWCOUNT and ROWCOUNT_ALTCURR are declared but never assigned.
            string strSql = " CREATE PROCEDURE BW_LOG_GET_DATE_RANGE " + Environment.NewLine +
                            " RETURNS( " + Environment.NewLine +
                            "   START_DATE DATE, " + Environment.NewLine +
                            "   STOP_DATE DATE) " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " DECLARE VARIABLE ROWCOUNT INTEGER; " + Environment.NewLine +
                            " DECLARE VARIABLE ROWCOUNT_ALTCURR INTEGER; " + Environment.NewLine +
                            " BEGIN    " + Environment.NewLine +
                            " SELECT MIN(VISITED_TIME) , MAX(VISITED_TIME) FROM BW_LOG_TABLE  INTO :START_DATE, :STOP_DATE;  " + Environment.NewLine +
                            "     SUSPEND;    " + Environment.NewLine +
                            "    END; ";
            return strSql;
        }
    }
}
