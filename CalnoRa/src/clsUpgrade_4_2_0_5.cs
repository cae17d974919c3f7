/*
 * Produces the Firebird DDL text that redefines six selectable stored procedures, which read
 * group, track, upload, device and email schedule rows. Each method joins fixed fragments into one
 * ALTER PROCEDURE statement and returns it without touching the database, so running the text is
 * left to the caller. Every procedure follows the same steps. It turns each stored time into text,
 * puts the date 1970-1-1 and a space in front, casts the result to TIMESTAMP, and runs SUSPEND
 * once per source row. The methods read no fields and build a new string on each call, so calling
 * one has no effect on the others.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_5
    {
        /// <summary>
        /// Builds the statement for GROUP_GET_SCHEDULER_BC, which lists one group's
        /// GROUP_SCHEDULER_TABLE rows for one schedule type. ALTER PROCEDURE replaces the
        /// parameters and body of a procedure that already exists, so the server rejects this text
        /// if the procedure is not yet defined. The RETURNS list is the row shape every caller of
        /// the procedure reads, so adding, removing or retyping an entry there changes what they
        /// receive.
        /// </summary>
        public string GROUP_GET_SCHEDULER_BC()
        {
            // The integer date parts are assigned quoted literals, which Firebird converts, and
            // joined they give TEMP_DATE = '1970-1-1'. Suppose a row's start value arrives as
            // '08:30:00.0000'. TEMP_START_TIME then becomes '1970-1-1 08:30:00.0000', which is 22
            // characters and fits VARCHAR(25), and the cast gives 1 January 1970 at 08:30, so only
            // the time of day carries meaning. A NULL time makes the concatenation, and so the
            // output, NULL. SCH_TYPE is both the filter and an INTO target, and only rows equal to
            // it are read, so its value never changes.
            string query = " ALTER PROCEDURE GROUP_GET_SCHEDULER_BC(  " + Environment.NewLine +
                           "   GROUP_ID INTEGER,  " + Environment.NewLine +
                           "   SCH_TYPE SMALLINT)  " + Environment.NewLine +
                           " RETURNS(  " + Environment.NewLine +
                           "   GROUP_SCHEDULER_ID INTEGER,  " + Environment.NewLine +
                           "   START_TIME TIMESTAMP,  " + Environment.NewLine +
                           "   STOP_TIME TIMESTAMP,  " + Environment.NewLine +
                           "   DAILY_WEEKLY_MONTHLY SMALLINT,  " + Environment.NewLine +
                           "   WEEKDAYS SMALLINT,  " + Environment.NewLine +
                           "   MONTHS SMALLINT,  " + Environment.NewLine +
                           "   INTERNET_STATE SMALLINT,  " + Environment.NewLine +
                           "   CUSTOM_SCHEDULE SMALLINT)  " + Environment.NewLine +
                           " AS  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTDAY INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTMONTH INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTYEAR INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_DATE VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_START_TIME VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_STOP_TIME VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_START_TIME_STRING VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_STOP_TIME_STRING VARCHAR(25);  " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine+
                           " /* gets scheduler details of a group */  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           "   STARTDAY='1';  " + Environment.NewLine +
                           "   STARTMONTH='1';  " + Environment.NewLine +
                           "   STARTYEAR='1970';  " + Environment.NewLine +
                           "   TEMP_DATE=STARTYEAR||'-'||STARTMONTH||'-'||STARTDAY;  " + Environment.NewLine +
                           "     " + Environment.NewLine +
                           "   FOR SELECT GROUP_SCHEDULER_ID,  " + Environment.NewLine +
                           "              START_TIME,  " + Environment.NewLine +
                           "              STOP_TIME,  " + Environment.NewLine +
                           "              DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                           "              WEEKDAYS,  " + Environment.NewLine +
                           "              MONTHS,  " + Environment.NewLine +
                           "              SCH_TYPE,  " + Environment.NewLine +
                           "              INTERNET_STATE,  " + Environment.NewLine +
                           "              CUSTOM_SCHEDULE  " + Environment.NewLine +
                           "       FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = :GROUP_ID  AND SCH_TYPE = :SCH_TYPE INTO  " + Environment.NewLine +
                           "            :GROUP_SCHEDULER_ID,  " + Environment.NewLine +
                           "            :TEMP_START_TIME_STRING,  " + Environment.NewLine +
                           "            :TEMP_STOP_TIME_STRING,  " + Environment.NewLine +
                           "            :DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                           "            :WEEKDAYS,  " + Environment.NewLine +
                           "            :MONTHS,  " + Environment.NewLine +
                           "            :SCH_TYPE,  " + Environment.NewLine +
                           "            :INTERNET_STATE,  " + Environment.NewLine +
                           "            :CUSTOM_SCHEDULE  " + Environment.NewLine +
                           "   DO  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                           "         TEMP_START_TIME=TEMP_DATE||' '|| :TEMP_START_TIME_STRING;  " + Environment.NewLine +
                           "         TEMP_STOP_TIME=TEMP_DATE||' '||TEMP_STOP_TIME_STRING;  " + Environment.NewLine +
                           "         START_TIME=CAST(TEMP_START_TIME AS TIMESTAMP);  " + Environment.NewLine +
                           "         STOP_TIME=CAST(TEMP_STOP_TIME AS TIMESTAMP);  " + Environment.NewLine +
                           "         SUSPEND;  " + Environment.NewLine +
                           "       END  " + Environment.NewLine +
                           " END";

            // Only the text is returned. Executing it, and handling a server error such as a
            // missing procedure, is up to the caller.
            return query;
        }

        /// <summary>
        /// Builds the statement for GROUP_GET_TRACK_SCHEDULER_BR. Unlike GROUP_GET_SCHEDULER_BC, it
        /// takes no schedule type and reads GROUP_TRACK_SCHEDULER_TABLE. Its RETURNS list declares
        /// WEEKDAYS and MONTHS as INTEGER rather than SMALLINT, so callers read different column
        /// types here.
        /// </summary>
        public string GROUP_GET_TRACK_SCHEDULER_BR()
        {
            // The SELECT list and the INTO list are matched by position. SCH_START lands in
            // TEMP_START_TIME_STRING and SCH_STOP in TEMP_STOP_TIME_STRING, so reordering one list
            // without the other would put values into the wrong outputs. Every row for the group
            // is returned, one SUSPEND per row, and an unknown GROUP_ID gives zero rows rather
            // than an error. Both timestamps are built on the fixed 1970-1-1 date from the stored
            // text, as in the procedure above.
            string query = " ALTER PROCEDURE GROUP_GET_TRACK_SCHEDULER_BR(  " + Environment.NewLine +
                           "   GROUP_ID INTEGER)  " + Environment.NewLine +
                           " RETURNS(  " + Environment.NewLine +
                           "   GROUP_SCHEDULER_ID INTEGER,  " + Environment.NewLine +
                           "   SCH_START TIMESTAMP,  " + Environment.NewLine +
                           "   SCH_STOP TIMESTAMP,  " + Environment.NewLine +
                           "   DAILY_WEEKLY_MONTHLY SMALLINT,  " + Environment.NewLine +
                           "   WEEKDAYS INTEGER,  " + Environment.NewLine +
                           "   MONTHS INTEGER)  " + Environment.NewLine +
                           " AS  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTDAY INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTMONTH INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTYEAR INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_DATE VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_START_TIME VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_STOP_TIME VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_START_TIME_STRING VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_STOP_TIME_STRING VARCHAR(25);  " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine+
                           " /* gets scheduler details of a group */  " + Environment.NewLine +
                           "   STARTDAY='1';  " + Environment.NewLine +
                           "   STARTMONTH='1';  " + Environment.NewLine +
                           "   STARTYEAR='1970';  " + Environment.NewLine +
                           "   TEMP_DATE=STARTYEAR||'-'||STARTMONTH||'-'||STARTDAY;  " + Environment.NewLine +
                           "     " + Environment.NewLine +
                           "   FOR SELECT GROUP_SCHEDULER_ID,  " + Environment.NewLine +
                           "              SCH_START,  " + Environment.NewLine +
                           "              SCH_STOP,  " + Environment.NewLine +
                           "              DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                           "              WEEKDAYS,  " + Environment.NewLine +
                           "              MONTHS  " + Environment.NewLine +
                           "       FROM GROUP_TRACK_SCHEDULER_TABLE where GROUP_ID = :GROUP_ID  " + Environment.NewLine +
                           "       INTO :GROUP_SCHEDULER_ID,  " + Environment.NewLine +
                           "              :TEMP_START_TIME_STRING,  " + Environment.NewLine +
                           "              :TEMP_STOP_TIME_STRING,  " + Environment.NewLine +
                           "              :DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                           "              :WEEKDAYS,  " + Environment.NewLine +
                           "              :MONTHS  " + Environment.NewLine +
                           "   DO  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                           "         TEMP_START_TIME=TEMP_DATE||' '|| :TEMP_START_TIME_STRING;  " + Environment.NewLine +
                           "         TEMP_STOP_TIME=TEMP_DATE||' '||TEMP_STOP_TIME_STRING;  " + Environment.NewLine +
                           "         SCH_START=CAST(TEMP_START_TIME AS TIMESTAMP);  " + Environment.NewLine +
                           "         SCH_STOP=CAST(TEMP_STOP_TIME AS TIMESTAMP);  " + Environment.NewLine +
                           "         SUSPEND;  " + Environment.NewLine +
                           "       END  " + Environment.NewLine +
                           " END";
            // Each call builds and returns a new string. Nothing is cached between calls.
            return query;
        }

        /// <summary>
        /// Builds the statement for GROUP_GET_UPLOAD_SCHEDULER_BR. It has the same group-only
        /// filter as the track version, but each GROUP_UPLOAD_SCHEDULER_TABLE row holds a single
        /// SCH_TIME instead of a start and stop pair.
        /// </summary>
        public string GROUP_GET_UPLOAD_SCHEDULER_BR()
        {
            // Only one time is converted, so the body declares just TEMP_SCH_TIME and its string
            // source. A fetched '17:00:00.0000' becomes '1970-1-1 17:00:00.0000' and then the
            // timestamp 1 January 1970 at 17:00. DAILY_WEEKLY_MONTHLY, WEEKDAYS and MONTHS are
            // copied unchanged. Rows come back in whatever order the server reads them, because
            // the SELECT has no ORDER BY.
            string query = " ALTER PROCEDURE GROUP_GET_UPLOAD_SCHEDULER_BR(  " + Environment.NewLine +
                           "   GROUP_ID INTEGER)  " + Environment.NewLine +
                           " RETURNS(  " + Environment.NewLine +
                           "   GROUP_SCHEDULER_ID INTEGER,  " + Environment.NewLine +
                           "   SCH_TIME TIMESTAMP,  " + Environment.NewLine +
                           "   DAILY_WEEKLY_MONTHLY SMALLINT,  " + Environment.NewLine +
                           "   WEEKDAYS INTEGER,  " + Environment.NewLine +
                           "   MONTHS INTEGER)  " + Environment.NewLine +
                           " AS  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTDAY INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTMONTH INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTYEAR INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_DATE VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_SCH_TIME VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_SCH_TIME_STRING VARCHAR(25);  " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine+
                           " /* gets scheduler details of a group */  " + Environment.NewLine +
                           "   STARTDAY='1';  " + Environment.NewLine +
                           "   STARTMONTH='1';  " + Environment.NewLine +
                           "   STARTYEAR='1970';  " + Environment.NewLine +
                           "   TEMP_DATE=STARTYEAR||'-'||STARTMONTH||'-'||STARTDAY;  " + Environment.NewLine +
                           "     " + Environment.NewLine +
                           "   FOR SELECT GROUP_SCHEDULER_ID,  " + Environment.NewLine +
                           "              SCH_TIME,  " + Environment.NewLine +
                           "              DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                           "              WEEKDAYS,  " + Environment.NewLine +
                           "              MONTHS  " + Environment.NewLine +
                           "       FROM GROUP_UPLOAD_SCHEDULER_TABLE where GROUP_ID = :GROUP_ID  " + Environment.NewLine +
                           "       INTO :GROUP_SCHEDULER_ID,  " + Environment.NewLine +
                           "            :TEMP_SCH_TIME_STRING,  " + Environment.NewLine +
                           "            :DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                           "            :WEEKDAYS,  " + Environment.NewLine +
                           "            :MONTHS  " + Environment.NewLine +
                           "   DO  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                           "         TEMP_SCH_TIME=TEMP_DATE||' '|| :TEMP_SCH_TIME_STRING;  " + Environment.NewLine +
                           "         SCH_TIME=CAST(TEMP_SCH_TIME AS TIMESTAMP);  " + Environment.NewLine +
                           "         SUSPEND;  " + Environment.NewLine +
                           "       END  " + Environment.NewLine +
                           " END";
            // The caller receives the complete statement. No part of it has been sent to the
            // server.
            return query;
        }

        /// <summary>
        /// Builds the statement for EMAIL_GET_SCHEDULER_BR, which returns email report schedules
        /// with their profile names for one operator. Passing EMAIL_SCH_ID = 0 asks for all of that
        /// operator's schedules, and any other value asks for just that schedule.
        /// </summary>
        public string EMAIL_GET_SCHEDULER_BR()
        {
            // Both branches join EMAIL_SCHEDULER_TABLE to REPORT_PROFILE_TABLE on PROFILE_ID and
            // filter on the profile's OPERATOR_ID. A schedule whose profile has no row, or belongs
            // to another operator, is therefore left out. The time is fetched into a TIME variable
            // and cast to VARCHAR(14), giving text such as '14:05:00.0000' of 13 characters.
            // Appended after '1970-1-1 ', that makes 22 characters, within VARCHAR(25). The cast
            // to TIMESTAMP then gives 1 January 1970 at 14:05.
            string query = " ALTER PROCEDURE EMAIL_GET_SCHEDULER_BR(  " + Environment.NewLine +
                           "   EMAIL_SCH_ID INTEGER,  " + Environment.NewLine +
                           "   OPERATOR_ID INTEGER)  " + Environment.NewLine +
                           " RETURNS(  " + Environment.NewLine +
                           "   EMAIL_SCHEDULER_ID INTEGER,  " + Environment.NewLine +
                           "   EMAIL_ADDRESSES VARCHAR(1000) CHARACTER SET NONE,  " + Environment.NewLine +
                           "   PROFILE_ID INTEGER,  " + Environment.NewLine +
                           "   PROFILE_NAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
                           "   REPORT_FORMAT SMALLINT,  " + Environment.NewLine +
                           "   SCH_TIME TIMESTAMP,  " + Environment.NewLine +
                           "   DAILY_WEEKLY_MONTHLY SMALLINT,  " + Environment.NewLine +
                           "   WEEKDAYS INTEGER)  " + Environment.NewLine +
                           " AS  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTDAY INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTMONTH INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTYEAR INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_DATE VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_SCH_TIME VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_SCH_TIME_STRING VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_SCH_TIME_VALUE TIME;  " + Environment.NewLine +
                           "   " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine+
                           " /* gets scheduler details of a group */  " + Environment.NewLine +
                           "   STARTDAY='1';  " + Environment.NewLine +
                           "   STARTMONTH='1';  " + Environment.NewLine +
                           "   STARTYEAR='1970';  " + Environment.NewLine +
                           "   TEMP_DATE=STARTYEAR||'-'||STARTMONTH||'-'||STARTDAY;  " + Environment.NewLine +
                           "     " + Environment.NewLine +
                           "   IF (EMAIL_SCH_ID = 0) THEN  " + Environment.NewLine +
                           "    BEGIN  " + Environment.NewLine +
                           "         FOR SELECT EST.EMAIL_SCH_ID,  " + Environment.NewLine +
                           "              EST.EMAIL_ADDRESSES,  " + Environment.NewLine +
                           "              EST.PROFILE_ID,  " + Environment.NewLine +
                           "              PT.PROFILE_NAME,  " + Environment.NewLine +
                           "              EST.REPORT_FORMAT,  " + Environment.NewLine +
                           "              EST.SCH_TIME,  " + Environment.NewLine +
                           "              EST.DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                           "              EST.WEEKDAYS  " + Environment.NewLine +
                           "              FROM EMAIL_SCHEDULER_TABLE EST INNER JOIN REPORT_PROFILE_TABLE PT ON EST.PROFILE_ID = PT.PROFILE_ID WHERE PT.OPERATOR_ID = :OPERATOR_ID  " + Environment.NewLine +
                           "        INTO :EMAIL_SCHEDULER_ID,  " + Environment.NewLine +
                           "             :EMAIL_ADDRESSES,  " + Environment.NewLine +
                           "             :PROFILE_ID,  " + Environment.NewLine +
                           "             :PROFILE_NAME,  " + Environment.NewLine +
                           "             :REPORT_FORMAT,  " + Environment.NewLine +
                           "             :TEMP_SCH_TIME_VALUE,  " + Environment.NewLine +
                           "             :DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                           "             :WEEKDAYS  " + Environment.NewLine +
                           "       DO  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                           "         TEMP_SCH_TIME_STRING=CAST(TEMP_SCH_TIME_VALUE AS VARCHAR(14));  " + Environment.NewLine +
                           "         TEMP_SCH_TIME=TEMP_DATE||' '|| :TEMP_SCH_TIME_STRING;  " + Environment.NewLine +
                           "         SCH_TIME=CAST(TEMP_SCH_TIME AS TIMESTAMP);  " + Environment.NewLine +
                           "         SUSPEND;  " + Environment.NewLine +
                           "       END  " + Environment.NewLine +
                           "   END  " + Environment.NewLine +
                           "   ELSE  " + Environment.NewLine +
                           "   BEGIN  " + Environment.NewLine +
                           "        FOR SELECT EST.EMAIL_SCH_ID,  " + Environment.NewLine +
                           "              EST.EMAIL_ADDRESSES,  " + Environment.NewLine +
                           "              EST.PROFILE_ID,  " + Environment.NewLine +
                           "              PT.PROFILE_NAME,  " + Environment.NewLine +
                           "              EST.REPORT_FORMAT,  " + Environment.NewLine +
                           "              EST.SCH_TIME,  " + Environment.NewLine +
                           "              EST.DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                           "              EST.WEEKDAYS  " + Environment.NewLine +
                           "              FROM EMAIL_SCHEDULER_TABLE EST INNER JOIN REPORT_PROFILE_TABLE PT ON EST.PROFILE_ID = PT.PROFILE_ID  " + Environment.NewLine +
                           "       WHERE EST.EMAIL_SCH_ID = :EMAIL_SCH_ID AND PT.OPERATOR_ID = :OPERATOR_ID  " + Environment.NewLine +
                           "       INTO :EMAIL_SCHEDULER_ID,  " + Environment.NewLine +
                           "            :EMAIL_ADDRESSES,  " + Environment.NewLine +
                           "            :PROFILE_ID,  " + Environment.NewLine +
                           "            :PROFILE_NAME,  " + Environment.NewLine +
                           "            :REPORT_FORMAT,  " + Environment.NewLine +
                           "            :TEMP_SCH_TIME_VALUE,  " + Environment.NewLine +
                           "            :DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                           "            :WEEKDAYS  " + Environment.NewLine +
                           "       DO  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                           "         TEMP_SCH_TIME_STRING=CAST(TEMP_SCH_TIME_VALUE AS VARCHAR(14));  " + Environment.NewLine +
                           "         TEMP_SCH_TIME=TEMP_DATE||' '|| :TEMP_SCH_TIME_STRING;  " + Environment.NewLine +
                           "         SCH_TIME=CAST(TEMP_SCH_TIME AS TIMESTAMP);  " + Environment.NewLine +
                           "         SUSPEND;  " + Environment.NewLine +
                           "       END  " + Environment.NewLine +
                           "   END  " + Environment.NewLine +
                           " END";
            // Both branches run the same conversion and SUSPEND, so the caller gets the same
            // columns whether one schedule or all of them were requested. An ID that matches
            // nothing yields zero rows.
            return query;
        }

        /// <summary>
        /// Builds the statement for EMAIL_GET_SCHEDULER_AP. Its parameters, outputs and logic match
        /// EMAIL_GET_SCHEDULER_BR, and only the source tables differ.
        /// </summary>
        public string EMAIL_GET_SCHEDULER_AP()
        {
            // Here EMAIL_SCHEDULER_TABLE_AP is joined to REPORT_PROFILE_TABLE_AP, and the same
            // 0-means-all rule applies to EMAIL_SCH_ID. Because the two email procedures are kept
            // as separate strings, a change to the column list or the time conversion has to be
            // made in both methods to keep their results alike. The VARCHAR(14) cast of the TIME
            // value fixes the text length. That length plus the 9-character '1970-1-1 ' prefix has
            // to stay within the VARCHAR(25) of TEMP_SCH_TIME.
            string query = " ALTER PROCEDURE EMAIL_GET_SCHEDULER_AP(  " + Environment.NewLine +
                           "   EMAIL_SCH_ID INTEGER,  " + Environment.NewLine +
                           "   OPERATOR_ID INTEGER)  " + Environment.NewLine +
                           " RETURNS(  " + Environment.NewLine +
                           "   EMAIL_SCHEDULER_ID INTEGER,  " + Environment.NewLine +
                           "   EMAIL_ADDRESSES VARCHAR(1000) CHARACTER SET NONE,  " + Environment.NewLine +
                           "   PROFILE_ID INTEGER,  " + Environment.NewLine +
                           "   PROFILE_NAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
                           "   REPORT_FORMAT SMALLINT,  " + Environment.NewLine +
                           "   SCH_TIME TIMESTAMP,  " + Environment.NewLine +
                           "   DAILY_WEEKLY_MONTHLY SMALLINT,  " + Environment.NewLine +
                           "   WEEKDAYS INTEGER)  " + Environment.NewLine +
                           " AS  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTDAY INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTMONTH INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTYEAR INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_DATE VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_SCH_TIME VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_SCH_TIME_STRING VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_SCH_TIME_VALUE TIME;  " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine+
                           " /* gets scheduler details of a group */  " + Environment.NewLine +
                           "   STARTDAY='1';  " + Environment.NewLine +
                           "   STARTMONTH='1';  " + Environment.NewLine +
                           "   STARTYEAR='1970';  " + Environment.NewLine +
                           "   TEMP_DATE=STARTYEAR||'-'||STARTMONTH||'-'||STARTDAY;  " + Environment.NewLine +
                           "     " + Environment.NewLine +
                           "   IF (EMAIL_SCH_ID = 0) THEN  " + Environment.NewLine +
                           "    BEGIN  " + Environment.NewLine +
                           "         FOR SELECT EST.EMAIL_SCH_ID,  " + Environment.NewLine +
                           "              EST.EMAIL_ADDRESSES,  " + Environment.NewLine +
                           "              EST.PROFILE_ID,  " + Environment.NewLine +
                           "              PT.PROFILE_NAME,  " + Environment.NewLine +
                           "              EST.REPORT_FORMAT,  " + Environment.NewLine +
                           "              EST.SCH_TIME,  " + Environment.NewLine +
                           "              EST.DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                           "              EST.WEEKDAYS  " + Environment.NewLine +
                           "              FROM EMAIL_SCHEDULER_TABLE_AP EST INNER JOIN REPORT_PROFILE_TABLE_AP PT ON EST.PROFILE_ID = PT.PROFILE_ID WHERE PT.OPERATOR_ID = :OPERATOR_ID  " + Environment.NewLine +
                           "        INTO :EMAIL_SCHEDULER_ID,  " + Environment.NewLine +
                           "             :EMAIL_ADDRESSES,  " + Environment.NewLine +
                           "             :PROFILE_ID,  " + Environment.NewLine +
                           "             :PROFILE_NAME,  " + Environment.NewLine +
                           "             :REPORT_FORMAT,  " + Environment.NewLine +
                           "             :TEMP_SCH_TIME_VALUE,  " + Environment.NewLine +
                           "             :DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                           "             :WEEKDAYS  " + Environment.NewLine +
                           "       DO  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                           "         TEMP_SCH_TIME_STRING=CAST(TEMP_SCH_TIME_VALUE AS VARCHAR(14));  " + Environment.NewLine +
                           "         TEMP_SCH_TIME=TEMP_DATE||' '|| :TEMP_SCH_TIME_STRING;  " + Environment.NewLine +
                           "         SCH_TIME=CAST(TEMP_SCH_TIME AS TIMESTAMP);  " + Environment.NewLine +
                           "         SUSPEND;  " + Environment.NewLine +
                           "       END  " + Environment.NewLine +
                           "   END  " + Environment.NewLine +
                           "   ELSE  " + Environment.NewLine +
                           "   BEGIN  " + Environment.NewLine +
                           "        FOR SELECT EST.EMAIL_SCH_ID,  " + Environment.NewLine +
                           "              EST.EMAIL_ADDRESSES,  " + Environment.NewLine +
                           "              EST.PROFILE_ID,  " + Environment.NewLine +
                           "              PT.PROFILE_NAME,  " + Environment.NewLine +
                           "              EST.REPORT_FORMAT,  " + Environment.NewLine +
                           "              EST.SCH_TIME,  " + Environment.NewLine +
                           "              EST.DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                           "              EST.WEEKDAYS  " + Environment.NewLine +
                           "              FROM EMAIL_SCHEDULER_TABLE_AP EST INNER JOIN REPORT_PROFILE_TABLE_AP PT ON EST.PROFILE_ID = PT.PROFILE_ID  " + Environment.NewLine +
                           "       WHERE EST.EMAIL_SCH_ID = :EMAIL_SCH_ID AND PT.OPERATOR_ID = :OPERATOR_ID  " + Environment.NewLine +
                           "       INTO :EMAIL_SCHEDULER_ID,  " + Environment.NewLine +
                           "            :EMAIL_ADDRESSES,  " + Environment.NewLine +
                           "            :PROFILE_ID,  " + Environment.NewLine +
                           "            :PROFILE_NAME,  " + Environment.NewLine +
                           "            :REPORT_FORMAT,  " + Environment.NewLine +
                           "            :TEMP_SCH_TIME_VALUE,  " + Environment.NewLine +
                           "            :DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                           "            :WEEKDAYS  " + Environment.NewLine +
                           "       DO  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                           "         TEMP_SCH_TIME_STRING=CAST(TEMP_SCH_TIME_VALUE AS VARCHAR(14));  " + Environment.NewLine +
                           "         TEMP_SCH_TIME=TEMP_DATE||' '|| :TEMP_SCH_TIME_STRING;  " + Environment.NewLine +
                           "         SCH_TIME=CAST(TEMP_SCH_TIME AS TIMESTAMP);  " + Environment.NewLine +
                           "         SUSPEND;  " + Environment.NewLine +
                           "       END  " + Environment.NewLine +
                           "   END  " + Environment.NewLine +
                           " END";
            // The caller receives the statement text. Whether and when it runs is decided outside
            // this method.
            return query;
        }

        /// <summary>
        /// Builds the statement for GROUP_DEVICE_SCH_GET_AP, which lists one group's
        /// GROUP_DEVICE_SCHEDULER_TABLE rows. Each row carries a device type, a block type, and a
        /// start and stop time.
        /// </summary>
        public string GROUP_DEVICE_SCH_GET_AP()
        {
            // The group column is returned as GROUPID because GROUP_ID is already the name of the
            // input parameter. Here START_TIME and STOP_TIME come last in both the SELECT and the
            // INTO lists, and the positions must stay paired, because INTO assigns by order rather
            // than by name. The two times are rebuilt on the 1970-1-1 date exactly as in
            // GROUP_GET_SCHEDULER_BC. For example, a stop value of '18:00:00.0000' becomes the
            // timestamp 1 January 1970 at 18:00. A NULL stored time gives a NULL output.
            string query = " ALTER PROCEDURE GROUP_DEVICE_SCH_GET_AP(  " + Environment.NewLine +
                           "   GROUP_ID INTEGER)  " + Environment.NewLine +
                           " RETURNS(  " + Environment.NewLine +
                           "   GROUP_SCHEDULER_ID INTEGER,  " + Environment.NewLine +
                           "   GROUPID INTEGER,  " + Environment.NewLine +
                           "   DAILY_WEEKLY_MONTHLY SMALLINT,  " + Environment.NewLine +
                           "   WEEKDAYS SMALLINT,  " + Environment.NewLine +
                           "   DEVICE_TYPE INTEGER,  " + Environment.NewLine +
                           "   BLOCK_TYPE INTEGER,  " + Environment.NewLine +
                           "   START_TIME TIMESTAMP,  " + Environment.NewLine +
                           "   STOP_TIME TIMESTAMP)  " + Environment.NewLine +
                           " AS  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTDAY INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTMONTH INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE STARTYEAR INTEGER;  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_DATE VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_START_TIME VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_STOP_TIME VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_START_TIME_STRING VARCHAR(25);  " + Environment.NewLine +
                           " DECLARE VARIABLE TEMP_STOP_TIME_STRING VARCHAR(25);  " + Environment.NewLine +
                           " BEGIN  " + Environment.NewLine+
                           " /* gets scheduler details of a group */  " + Environment.NewLine +
                           "   STARTDAY='1';  " + Environment.NewLine +
                           "   STARTMONTH='1';  " + Environment.NewLine +
                           "   STARTYEAR='1970';  " + Environment.NewLine +
                           "   TEMP_DATE=STARTYEAR||'-'||STARTMONTH||'-'||STARTDAY;  " + Environment.NewLine +
                           "     " + Environment.NewLine +
                           "   FOR SELECT GROUP_SCHEDULER_ID,  " + Environment.NewLine +
                           "              GROUP_ID,  " + Environment.NewLine +
                           "              DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                           "              WEEKDAYS,  " + Environment.NewLine +
                           "              DEVICE_TYPE,  " + Environment.NewLine +
                           "              BLOCK_TYPE,  " + Environment.NewLine +
                           "              START_TIME,  " + Environment.NewLine +
                           "              STOP_TIME  " + Environment.NewLine +
                           "       FROM GROUP_DEVICE_SCHEDULER_TABLE WHERE GROUP_ID = :GROUP_ID  INTO  " + Environment.NewLine +
                           "             :GROUP_SCHEDULER_ID,  " + Environment.NewLine +
                           "             :GROUPID,  " + Environment.NewLine +
                           "             :DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                           "             :WEEKDAYS,  " + Environment.NewLine +
                           "             :DEVICE_TYPE,  " + Environment.NewLine +
                           "             :BLOCK_TYPE,  " + Environment.NewLine +
                           "             :TEMP_START_TIME_STRING,  " + Environment.NewLine +
                           "             :TEMP_STOP_TIME_STRING  " + Environment.NewLine +
                           "   DO  " + Environment.NewLine +
                           "       BEGIN  " + Environment.NewLine +
                           "         TEMP_START_TIME=TEMP_DATE||' '|| :TEMP_START_TIME_STRING;  " + Environment.NewLine +
                           "         TEMP_STOP_TIME=TEMP_DATE||' '||TEMP_STOP_TIME_STRING;  " + Environment.NewLine +
                           "         START_TIME=CAST(TEMP_START_TIME AS TIMESTAMP);  " + Environment.NewLine +
                           "         STOP_TIME=CAST(TEMP_STOP_TIME AS TIMESTAMP);  " + Environment.NewLine +
                           "         SUSPEND;  " + Environment.NewLine +
                           "       END  " + Environment.NewLine +
                           " END";
            // Each of the six builders ends by handing back one complete ALTER PROCEDURE
            // statement.
            return query;
        }
    }
}
