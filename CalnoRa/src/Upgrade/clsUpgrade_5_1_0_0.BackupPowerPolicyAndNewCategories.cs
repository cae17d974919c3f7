/*
 * Builds the Firebird SQL text for one upgrade step and returns it as strings; nothing here opens
 * a connection or runs a statement. The step adds password columns to POWER_POLICY_TABLE, a
 * TRACKING_TYPE column to GROUP_TRACK_SCHEDULER_TABLE and a SHOW_MAINTENANCE_WINDOW column to
 * SETTINGS_TABLE. It rewrites the stored procedures that read, write or copy those columns, and
 * adds rows to CATEGORY_TABLE. Whatever executes these strings must run each ALTER TABLE before
 * the UPDATE that backfills its column and before any procedure that names the column, because
 * Firebird checks column references when it compiles a procedure body. Every procedure uses CREATE
 * OR ALTER, so running it again replaces the body. The ALTER TABLE ADD statements have no such
 * guard.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.ServiceProcess;

namespace CalnoRa.Upgrade 
{
    public partial class clsUpgrade_5_1_0_0
    {
        /// <summary>
        /// Returns a CREATE OR ALTER for SETTINGS_SET_BACKUP_SCH. Its five parameters map one to
        /// one onto the backup columns of SETTINGS_TABLE. The UPDATE has no WHERE clause, so every
        /// row of SETTINGS_TABLE receives the same schedule.
        /// </summary>
        public string ALTER_SP_SETTINGS_SET_BACKUP_SCH()
        {
            // The pieces are joined with Environment.NewLine so the stored procedure source keeps
            // its line layout. Inside the PSQL body, a colon before a name refers to a procedure
            // parameter rather than a column.
            string CMD_ALTER_SP_SETTINGS_SET_BACKUP_SCH = " CREATE OR ALTER PROCEDURE SETTINGS_SET_BACKUP_SCH( " + Environment.NewLine +
            "   ENABLE_SCH SMALLINT, DAILY_WEEKLY_MONTHLY INTEGER, " + Environment.NewLine +
            "   WEEKDAYS_MONTHS INTEGER, START_TIME TIME, " + Environment.NewLine +
            "   BACKUP_PATH VARCHAR(500)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "  UPDATE SETTINGS_TABLE  " + Environment.NewLine +
            "  SET ENABLE_BACKUP_SCH=:ENABLE_SCH, " + Environment.NewLine +
            "  BACKUP_DAILY_WEEKLY_MONTHLY=:DAILY_WEEKLY_MONTHLY, " + Environment.NewLine +
            "  BACKUP_WEEKDAYS_MONTHS=:WEEKDAYS_MONTHS, " + Environment.NewLine +
            "  BACKUP_START_TIME=:START_TIME, BACKUP_PATH=:BACKUP_PATH; " + Environment.NewLine +
            " SUSPEND; " + Environment.NewLine +
            " END ";

            return CMD_ALTER_SP_SETTINGS_SET_BACKUP_SCH;
        }
        /// <summary>
        /// SETTINGS_SET_BACKUP_PATH changes only BACKUP_PATH and again has no WHERE clause, so it
        /// applies to every settings row. The schedule columns written by SETTINGS_SET_BACKUP_SCH
        /// are left as they are.
        /// </summary>
        public string CREATE_SP_SET_BACKUP_PATH()
        {
            string CMD_CREATE_SP_SET_BACKUP_PATH = " CREATE OR ALTER PROCEDURE SETTINGS_SET_BACKUP_PATH( BACKUP_PATH VARCHAR(500)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "   /* Procedure body */ " + Environment.NewLine +
            "   UPDATE SETTINGS_TABLE SET BACKUP_PATH=:BACKUP_PATH; " + Environment.NewLine +
            "   SUSPEND; " + Environment.NewLine +
            " END; ";

            return CMD_CREATE_SP_SET_BACKUP_PATH;
        }
        /// <summary>
        /// COMPUTER_FEATURES_GET_ALL joins COMPUTER_FEATURES to COMPUTER_TABLE on COMPUTER_ID and
        /// emits one row per match through FOR SELECT ... SUSPEND, sorted by computer name. The
        /// columns EBC, EBR, EAP and EPM are returned under the shorter names BC, BR, AP and PM.
        /// </summary>
        public string ALTER_SP_COMPUTER_FEATURES_GET_ALL()
        {
            // An empty keyword selects every joined row. Any other keyword is wrapped as
            // '%'||keyword||'%' and compared against UPPER(COMPUTER_NAME), but the keyword itself
            // is not upper-cased. For example, 'LAB' matches a computer named 'lab-01' because
            // UPPER gives 'LAB-01', while 'lab' does not match it. A NULL keyword fails the ''
            // test, and because concatenating NULL yields NULL, the LIKE branch then returns no
            // rows.
            string CMD_ALTER_SP_COMPUTER_FEATURES_GET_ALL = " CREATE OR ALTER PROCEDURE COMPUTER_FEATURES_GET_ALL( SEARCH_KEYWORD VARCHAR(500)) " + Environment.NewLine +
            " RETURNS( COMPUTER_NAME VARCHAR(63), COMPUTER_ID INTEGER, " + Environment.NewLine +
            "   BC SMALLINT, BR SMALLINT, AP SMALLINT, PM SMALLINT) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " IF(SEARCH_KEYWORD ='')THEN " + Environment.NewLine +
            " \tBEGIN " + Environment.NewLine +
            " \t\tFOR SELECT CT.COMPUTER_NAME,CF.COMPUTER_ID,CF.EBC,CF.EBR,CF.EAP,CF.EPM  FROM COMPUTER_FEATURES CF,COMPUTER_TABLE CT " + Environment.NewLine +
            " \t\tWHERE CF.COMPUTER_ID=CT.COMPUTER_ID ORDER BY CT.COMPUTER_NAME ASC " + Environment.NewLine +
            " \t\tINTO :COMPUTER_NAME,:COMPUTER_ID, :BC,:BR,:AP,:PM  " + Environment.NewLine +
            "    \tDO " + Environment.NewLine +
            "    \t\tBEGIN " + Environment.NewLine +
            " \t\t\tSUSPEND; " + Environment.NewLine +
            " \t\tEND " + Environment.NewLine +
            " \tEND " + Environment.NewLine +
            " ELSE " + Environment.NewLine +
            " \tBEGIN " + Environment.NewLine +
            " \t\tFOR SELECT CT.COMPUTER_NAME,CF.COMPUTER_ID,CF.EBC,CF.EBR,CF.EAP,CF.EPM  FROM COMPUTER_FEATURES CF,COMPUTER_TABLE CT " + Environment.NewLine +
            " \t\tWHERE    CF.COMPUTER_ID=CT.COMPUTER_ID AND UPPER(CT.COMPUTER_NAME) LIKE '%'||:SEARCH_KEYWORD||'%' ORDER BY CT.COMPUTER_NAME ASC " + Environment.NewLine +
            " \t\tINTO  :COMPUTER_NAME,:COMPUTER_ID,:BC,:BR,:AP,:PM " + Environment.NewLine +
            " \t\tDO " + Environment.NewLine +
            " \t\t\tBEGIN " + Environment.NewLine +
            " \t\t\t\tSUSPEND; " + Environment.NewLine +
            " \t\t\tEND " + Environment.NewLine +
            " \tEND " + Environment.NewLine +
            "  " + Environment.NewLine +
            " END; ";
            return CMD_ALTER_SP_COMPUTER_FEATURES_GET_ALL;
        }

        /// <summary>
        /// Adds PASSWORD_PLUGGED as an INTEGER; the quoted '0' default is converted to the integer
        /// 0. The default governs rows inserted later, and
        /// UPDATE_POWER_POLICY_TABLE_COLUMNS_PASSWORD_BATTERY_PASSWORD_PLUGGED sets 0 on rows that
        /// already exist.
        /// </summary>
        public string ALTER_TABLE_POWER_POLICY_TABLE_ADD_PASSWORD_PLUGGED()
        {
            string CMD_ALTER_TABLE_POWER_POLICY_TABLE_ADD_PASSWORD_PLUGGED = " ALTER TABLE POWER_POLICY_TABLE ADD PASSWORD_PLUGGED INTEGER DEFAULT '0';";
            return CMD_ALTER_TABLE_POWER_POLICY_TABLE_ADD_PASSWORD_PLUGGED;
        }
        /// <summary>
        /// Battery counterpart of PASSWORD_PLUGGED, with the same default of 0 and the same
        /// backfill.
        /// </summary>
        public string ALTER_TABLE_POWER_POLICY_TABLE_ADD_PASSWORD_BATTERY()
        {
            string CMD_ALTER_TABLE_POWER_POLICY_TABLE_ADD_PASSWORD_BATTERY = " ALTER TABLE POWER_POLICY_TABLE ADD PASSWORD_BATTERY INTEGER DEFAULT '0';  ";
            return CMD_ALTER_TABLE_POWER_POLICY_TABLE_ADD_PASSWORD_BATTERY;
        }
        /// <summary>
        /// Adds TRACKING_TYPE with a default of 1.
        /// UPDATE_GROUP_TRACK_SCHEDULER_TABLE_COLUMN_TRACKING_TYPE writes 1 into the schedules that
        /// already exist, so old and new rows carry the same value.
        /// </summary>
        public string ALTER_TABLE_GROUP_TRACK_SCHEDULER_TABLE_ADD_TRACKING_TYPE()
        {
            string CMD_ALTER_TABLE_GROUP_TRACK_SCHEDULER_TABLE_ADD_TRACKING_TYPE = " ALTER TABLE GROUP_TRACK_SCHEDULER_TABLE ADD TRACKING_TYPE INTEGER DEFAULT '1'; ";
            return CMD_ALTER_TABLE_GROUP_TRACK_SCHEDULER_TABLE_ADD_TRACKING_TYPE;
        }
        /// <summary>
        /// Has no WHERE clause, so every power policy row gets 0 in both password columns. It can
        /// only run once both PASSWORD_BATTERY and PASSWORD_PLUGGED have been added.
        /// </summary>
        public string UPDATE_POWER_POLICY_TABLE_COLUMNS_PASSWORD_BATTERY_PASSWORD_PLUGGED()
        {
            string CMD_UPDATE_POWER_POLICY_TABLE_COLUMNS_PASSWORD_BATTERY_PASSWORD_PLUGGED = "UPDATE POWER_POLICY_TABLE SET PASSWORD_BATTERY = 0, PASSWORD_PLUGGED = 0;";
            return CMD_UPDATE_POWER_POLICY_TABLE_COLUMNS_PASSWORD_BATTERY_PASSWORD_PLUGGED;
        }
        /// <summary>
        /// Sets TRACKING_TYPE to 1 on every existing schedule row, matching the column default.
        /// GROUP_GET_TRACK_SCHEDULER_BR and COPY_SET_SETTING_BR both read this column, so it should
        /// hold a value before they run.
        /// </summary>
        public string UPDATE_GROUP_TRACK_SCHEDULER_TABLE_COLUMN_TRACKING_TYPE()
        {
            string CMD_UPDATE_GROUP_TRACK_SCHEDULER_TABLE_COLUMN_TRACKING_TYPE = "UPDATE GROUP_TRACK_SCHEDULER_TABLE SET TRACKING_TYPE = 1; ";
            return CMD_UPDATE_GROUP_TRACK_SCHEDULER_TABLE_COLUMN_TRACKING_TYPE;
        }
        /// <summary>
        /// POWER_POLICY_GET_TABLE reads the policy for one GROUP_ID with a singleton SELECT INTO.
        /// The outputs are renamed, for example MONITOR_PLUGGED becomes MONITOR_PLUGGED_IN, and the
        /// two password values come last.
        /// </summary>
        public string ALTER_SP_POWER_POLICY_GET_TABLE()
        {
            // With no matching row, the output variables stay NULL and SUSPEND still emits one
            // all-NULL row. With more than one matching row, Firebird raises a
            // multiple-rows-in-singleton-select error.
            string CMD_ALTER_SP_POWER_POLICY_GET_TABLE = " CREATE OR ALTER PROCEDURE POWER_POLICY_GET_TABLE ( GROUP_ID INTEGER) " + Environment.NewLine +
                        "  RETURNS ( MONITOR_PLUGGED_IN INTEGER,MONITOR_ON_BATTERY INTEGER,HARDDISK_PLUGGED_IN INTEGER, " + Environment.NewLine +
                        "   HARDDISK_ON_BATTERY INTEGER,  STANDBY_PLUGGED_IN INTEGER,STANDBY_ON_BATTERY INTEGER,HIBERNATE_PLUGGED_IN INTEGER, " + Environment.NewLine +
                        "   HIBERNATE_ON_BATTERY INTEGER,PASSWORD_PLUGGED INTEGER,PASSWORD_BATTERY INTEGER) " + Environment.NewLine +
                        " AS " + Environment.NewLine +
                        " BEGIN " + Environment.NewLine +
                        " SELECT MONITOR_PLUGGED,MONITOR_BATTERY,HARDDISK_PLUGGED,HARDDISK_BATTERY,STANDBY_PLUGGED,STANDBY_BATTERY, " + Environment.NewLine +
                        "        HIBERNATE_PLUGGED,HIBERNATE_BATTERY,PASSWORD_PLUGGED,PASSWORD_BATTERY  FROM  POWER_POLICY_TABLE " + Environment.NewLine +
                        " WHERE  GROUP_ID=:GROUP_ID   " + Environment.NewLine +
                        " INTO  :MONITOR_PLUGGED_IN,:MONITOR_ON_BATTERY,:HARDDISK_PLUGGED_IN,:HARDDISK_ON_BATTERY,:STANDBY_PLUGGED_IN, " + Environment.NewLine +
                        " :STANDBY_ON_BATTERY,:HIBERNATE_PLUGGED_IN,:HIBERNATE_ON_BATTERY,:PASSWORD_PLUGGED,:PASSWORD_BATTERY; " + Environment.NewLine +
                        "  " + Environment.NewLine +
                        " SUSPEND; " + Environment.NewLine +
                        " END; ";
            return CMD_ALTER_SP_POWER_POLICY_GET_TABLE;
        }
        /// <summary>
        /// POWER_POLICY_SET_TABLE only updates an existing row for GROUP_ID. If the group has no
        /// row, nothing is written and no row is inserted.
        /// </summary>
        public string ALTER_SP_POWER_POLICY_SET_TABLE()
        {
            // Callers that pass arguments by position must put GROUP_ID first, then the
            // plugged/battery pairs for monitor, hard disk, standby and hibernate, and finally
            // PASSWORD_PLUGGED and PASSWORD_BATTERY.
            string CMD_ALTER_SP_POWER_POLICY_SET_TABLE = " CREATE OR ALTER PROCEDURE POWER_POLICY_SET_TABLE ( GROUP_ID INTEGER,  MONITOR_PLUGGED_IN INTEGER,MONITOR_ON_BATTERY INTEGER, " + Environment.NewLine +
            "   HARDDISK_PLUGGED_IN INTEGER,HARDDISK_ON_BATTERY INTEGER,STANDBY_PLUGGED_IN INTEGER,STANDBY_ON_BATTERY INTEGER, " + Environment.NewLine +
            "   HIBERNATE_PLUGGED_IN INTEGER,HIBERNATE_ON_BATTERY INTEGER,PASSWORD_PLUGGED INTEGER,PASSWORD_BATTERY INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " UPDATE POWER_POLICY_TABLE   " + Environment.NewLine +
            "  SET MONITOR_PLUGGED=:MONITOR_PLUGGED_IN, MONITOR_BATTERY=:MONITOR_ON_BATTERY,HARDDISK_PLUGGED=:HARDDISK_PLUGGED_IN, " + Environment.NewLine +
            "        HARDDISK_BATTERY=:HARDDISK_ON_BATTERY, STANDBY_PLUGGED=:STANDBY_PLUGGED_IN, STANDBY_BATTERY=:STANDBY_ON_BATTERY, " + Environment.NewLine +
            "        HIBERNATE_PLUGGED=:HIBERNATE_PLUGGED_IN, HIBERNATE_BATTERY=:HIBERNATE_ON_BATTERY, PASSWORD_PLUGGED=:PASSWORD_PLUGGED, " + Environment.NewLine +
            "        PASSWORD_BATTERY=:PASSWORD_BATTERY  WHERE  GROUP_ID=:GROUP_ID; " + Environment.NewLine +
            "  " + Environment.NewLine +
            "        SUSPEND; " + Environment.NewLine +
            "  " + Environment.NewLine +
            " END; ";
            return CMD_ALTER_SP_POWER_POLICY_SET_TABLE;
        }
        /// <summary>
        /// GROUP_TRACK_SCH_PUT_BR always inserts a new schedule row and never updates one. Calling
        /// it twice with the same values therefore stores two rows.
        /// </summary>
        public string ALTER_SP_GROUP_TRACK_SCH_PUT_BR()
        {
            // TRACKING_TYPE comes before the two TIME parameters because those have DEFAULT NULL.
            // A caller can omit the trailing times, but not TRACKING_TYPE.
            string CMD_ALTER_SP_GROUP_TRACK_SCH_PUT_BR = " CREATE OR ALTER PROCEDURE GROUP_TRACK_SCH_PUT_BR ( GROUP_ID INTEGER,DAILY_WEEKLY_MONTHLY SMALLINT,WEEKDAYS INTEGER, " + Environment.NewLine +
            "   MONTHS INTEGER,TRACKING_TYPE INTEGER,SCH_START TIME DEFAULT NULL,SCH_STOP TIME DEFAULT NULL) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " /* adds a new schedule*/ " + Environment.NewLine +
            "   INSERT INTO GROUP_TRACK_SCHEDULER_TABLE (GROUP_ID,DAILY_WEEKLY_MONTHLY,WEEKDAYS,MONTHS,TRACKING_TYPE,SCH_START,SCH_STOP) " + Environment.NewLine +
            "   VALUES (:GROUP_ID,:DAILY_WEEKLY_MONTHLY,:WEEKDAYS,:MONTHS,:TRACKING_TYPE,:SCH_START,:SCH_STOP); " + Environment.NewLine +
            "     SUSPEND; " + Environment.NewLine +
            " END; ";
            return CMD_ALTER_SP_GROUP_TRACK_SCH_PUT_BR;
        }
        /// <summary>
        /// GROUP_GET_TRACK_SCHEDULER_BR returns each schedule of a group. The stored TIME values
        /// are turned into TIMESTAMPs on a fixed date, so only their time of day carries meaning.
        /// </summary>
        public string ALTER_SP_GROUP_GET_TRACK_SCHEDULER_BR()
        {
            // TEMP_DATE is built from the literals '1970', '1' and '1', which are converted to the
            // INTEGER variables and then concatenated back into '1970-1-1'. Each start and stop
            // time is read as text, prefixed with that date and cast. For example, a start of
            // 08:30:00 becomes '1970-1-1 08:30:00' and then TIMESTAMP 1970-01-01 08:30:00. A NULL
            // stop time makes the concatenation NULL, so SCH_STOP comes out NULL.
            string CMD_ALTER_SP_GROUP_GET_TRACK_SCHEDULER_BR = " CREATE OR ALTER PROCEDURE GROUP_GET_TRACK_SCHEDULER_BR( GROUP_ID INTEGER) " + Environment.NewLine +
            " RETURNS ( GROUP_SCHEDULER_ID INTEGER, SCH_START TIMESTAMP,SCH_STOP TIMESTAMP,DAILY_WEEKLY_MONTHLY SMALLINT, " + Environment.NewLine +
            "   WEEKDAYS INTEGER,MONTHS INTEGER,TRACKING_TYPE INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE STARTDAY INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STARTMONTH INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STARTYEAR INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE TEMP_DATE VARCHAR(25); " + Environment.NewLine +
            " DECLARE VARIABLE TEMP_START_TIME VARCHAR(25); " + Environment.NewLine +
            " DECLARE VARIABLE TEMP_STOP_TIME VARCHAR(25); " + Environment.NewLine +
            " DECLARE VARIABLE TEMP_START_TIME_STRING VARCHAR(25); " + Environment.NewLine +
            " DECLARE VARIABLE TEMP_STOP_TIME_STRING VARCHAR(25); " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " /* gets scheduler details of a group */ " + Environment.NewLine +
            "   STARTDAY='1'; " + Environment.NewLine +
            "   STARTMONTH='1'; " + Environment.NewLine +
            "   STARTYEAR='1970'; " + Environment.NewLine +
            "   TEMP_DATE=STARTYEAR||'-'||STARTMONTH||'-'||STARTDAY; " + Environment.NewLine +
            "    " + Environment.NewLine +
            "   FOR SELECT GROUP_SCHEDULER_ID, SCH_START, SCH_STOP, DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, TRACKING_TYPE " + Environment.NewLine +
            "       FROM GROUP_TRACK_SCHEDULER_TABLE where GROUP_ID = :GROUP_ID " + Environment.NewLine +
            "       INTO :GROUP_SCHEDULER_ID, :TEMP_START_TIME_STRING, :TEMP_STOP_TIME_STRING, :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :TRACKING_TYPE " + Environment.NewLine +
            "   DO " + Environment.NewLine +
            "       BEGIN " + Environment.NewLine +
            "         TEMP_START_TIME=TEMP_DATE||' '|| :TEMP_START_TIME_STRING; " + Environment.NewLine +
            "         TEMP_STOP_TIME=TEMP_DATE||' '||TEMP_STOP_TIME_STRING; " + Environment.NewLine +
            "         SCH_START=CAST(TEMP_START_TIME AS TIMESTAMP); " + Environment.NewLine +
            "         SCH_STOP=CAST(TEMP_STOP_TIME AS TIMESTAMP); " + Environment.NewLine +
            "         SUSPEND; " + Environment.NewLine +
            "       END " + Environment.NewLine +
            " END; ";
            return CMD_ALTER_SP_GROUP_GET_TRACK_SCHEDULER_BR;
        }
        /// <summary>
        /// Returns the body of the procedure COPY_SET_SETTING_BR, which copies one kind of setting
        /// from group SOURCE to group DESTINATION. SOURCE must exist in GROUP_TABLE with the given
        /// GROUP_TYPE; the destination's type is not checked.
        /// </summary>
        public string ALTER_SP_COPY_GROUP_SETTINGS_BR()
        {
            // If the source lookup finds no row, execution skips the IF block, so neither RET_VAL
            // = 1 nor the SUSPEND runs and a select returns no row. If it finds one, RET_VAL
            // becomes 1 whatever SETTING is, but only SETTING = 2 copies anything; the
            // upload-schedule section sits inside a SQL comment. For SETTING = 2, the
            // destination's tracking schedules are deleted, then ENABLE_TRACK_SCH is copied
            // between the REPORTER_TABLE rows with OBJECT_TYPE 0, and finally each source schedule
            // is re-inserted under DESTINATION, TRACKING_TYPE included. When SOURCE equals
            // DESTINATION, the delete removes the rows that would have been copied, so the group
            // ends with no tracking schedules.
            string CMD_ALTER_SP_COPY_GROUP_SETTINGS_BR = " CREATE OR ALTER PROCEDURE COPY_SET_SETTING_BR( SETTING INTEGER, SOURCE INTEGER, DESTINATION INTEGER, GROUP_TYPE INTEGER) " + Environment.NewLine +
            " RETURNS( RET_VAL INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE TEMP_GROUP_ID INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE SCH_TIME TIMESTAMP; " + Environment.NewLine +
            " DECLARE VARIABLE DAILY_WEEKLY_MONTHLY SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE WEEKDAYS INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE MONTHS INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_UPLOAD_SCH SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_TRACK_SCH SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE SCH_START TIME; " + Environment.NewLine +
            " DECLARE VARIABLE SCH_STOP TIME; " + Environment.NewLine +
            " DECLARE TRACKING_TYPE INTEGER; " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " RET_VAL = 0; " + Environment.NewLine +
            " SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID =:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :TEMP_GROUP_ID; " + Environment.NewLine +
            "  " + Environment.NewLine +
            " IF (TEMP_GROUP_ID IS NOT NULL) THEN " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " /*  COPYING SETTINGS OF A GROUP TO DESTINATION GROUP*/ " + Environment.NewLine +
            " /* FIRST DELETE THE EXISTING SETTINGS OF DESTINATION GROUP*/ " + Environment.NewLine +
            " /*IF (SETTING = 1) THEN " + Environment.NewLine +
            " COPY UPLOAD DATA SCHEDULE DETAILS VER 4.3.3.0 " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "   " + Environment.NewLine +
            "  DELETE FROM GROUP_UPLOAD_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION; " + Environment.NewLine +
            "  FOR SELECT  SCH_TIME,DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS FROM GROUP_UPLOAD_SCHEDULER_TABLE WHERE GROUP_ID = :SOURCE " + Environment.NewLine +
            "       INTO :SCH_TIME, :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS " + Environment.NewLine +
            "   DO " + Environment.NewLine +
            "       BEGIN " + Environment.NewLine +
            "         INSERT INTO GROUP_UPLOAD_SCHEDULER_TABLE ( GROUP_ID, DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TIME) " + Environment.NewLine +
            "         VALUES ( :DESTINATION, :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :SCH_TIME); " + Environment.NewLine +
            "       END " + Environment.NewLine +
            "        " + Environment.NewLine +
            "      SELECT ENABLE_UPLOAD_SCH FROM REPORTER_TABLE WHERE OBJECT_ID=:SOURCE AND OBJECT_TYPE=0 INTO :ENABLE_UPLOAD_SCH;  " + Environment.NewLine +
            "      " + Environment.NewLine +
            "      UPDATE REPORTER_TABLE SET ENABLE_UPLOAD_SCH=:ENABLE_UPLOAD_SCH WHERE OBJECT_ID=:DESTINATION AND OBJECT_TYPE=0; " + Environment.NewLine +
            " END*/ " + Environment.NewLine +
            "  " + Environment.NewLine +
            " IF (SETTING = 2) THEN " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "     /*COPY URL TRACKING SCHEDULER SETTINGS*/ " + Environment.NewLine +
            "     DELETE FROM GROUP_TRACK_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION; " + Environment.NewLine +
            "      " + Environment.NewLine +
            "     SELECT ENABLE_TRACK_SCH FROM REPORTER_TABLE WHERE OBJECT_ID=:SOURCE AND OBJECT_TYPE=0 INTO :ENABLE_TRACK_SCH; " + Environment.NewLine +
            "  " + Environment.NewLine +
            "     UPDATE REPORTER_TABLE " + Environment.NewLine +
            "        SET ENABLE_TRACK_SCH=:ENABLE_TRACK_SCH " + Environment.NewLine +
            "        WHERE OBJECT_ID=:DESTINATION " + Environment.NewLine +
            "        AND OBJECT_TYPE=0; " + Environment.NewLine +
            " " + Environment.NewLine +
            "   FOR SELECT SCH_START, SCH_STOP, DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, TRACKING_TYPE " + Environment.NewLine +
            "       FROM GROUP_TRACK_SCHEDULER_TABLE WHERE GROUP_ID = :SOURCE " + Environment.NewLine +
            "       INTO   :SCH_START, :SCH_STOP, :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :TRACKING_TYPE " + Environment.NewLine +
            "   DO " + Environment.NewLine +
            "       BEGIN " + Environment.NewLine +
            "         INSERT INTO GROUP_TRACK_SCHEDULER_TABLE ( GROUP_ID, DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_START, SCH_STOP,TRACKING_TYPE) " + Environment.NewLine +
            "         VALUES ( :DESTINATION, :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :SCH_START, :SCH_STOP, :TRACKING_TYPE);   " + Environment.NewLine +
            "       END " + Environment.NewLine +
            " " + Environment.NewLine +
            " END " + Environment.NewLine +
            " RET_VAL = 1; " + Environment.NewLine +
            " SUSPEND; " + Environment.NewLine +
            " END " + Environment.NewLine +
            " END ";

            return CMD_ALTER_SP_COPY_GROUP_SETTINGS_BR;

        }
        /// <summary>
        /// Adds category 48 under the name 'Internal category'. This and the other inserts below,
        /// except Photography, are plain INSERTs with fixed IDs and no MATCHING clause, so they do
        /// not check whether the ID is already present.
        /// </summary>
        public string INSERT_CATEGORIES_INTERNALCATEGORY()
        {
            string CMD_INSERT_CATEGORIES_INTERNALCATEGORY = " INSERT INTO CATEGORY_TABLE (CATEGORY_ID, CATEGORY_NAME)  VALUES (48,'Internal category')";
            return CMD_INSERT_CATEGORIES_INTERNALCATEGORY;
        }
        /// <summary>
        /// Adds category 143, 'Consumer reviews', as a plain INSERT with a fixed ID.
        /// </summary>
        public string INSERT_CATEGORIES_CONSUMERREVIEWS()
        {
            string CMD_INSERT_CATEGORIES_CONSUMERREVIEWS = " INSERT INTO CATEGORY_TABLE (CATEGORY_ID, CATEGORY_NAME)  VALUES (143,'Consumer reviews')";
            return CMD_INSERT_CATEGORIES_CONSUMERREVIEWS;
        }
        /// <summary>
        /// Adds category 145, 'Legal Movies'.
        /// </summary>
        public string INSERT_CATEGORIES_LEGALMOVIES()
        {
            string CMD_INSERT_CATEGORIES_LEGALMOVIES = " INSERT INTO CATEGORY_TABLE (CATEGORY_ID, CATEGORY_NAME)  VALUES (145,'Legal Movies')";
            return CMD_INSERT_CATEGORIES_LEGALMOVIES;
        }
        /// <summary>
        /// Adds category 146, 'Legal Songs'.
        /// </summary>
        public string INSERT_CATEGORIES_LEGALSONGS()
        {
            string CMD_INSERT_CATEGORIES_LEGALSONGS = " INSERT INTO CATEGORY_TABLE (CATEGORY_ID, CATEGORY_NAME)  VALUES (146,'Legal Songs')";
            return CMD_INSERT_CATEGORIES_LEGALSONGS;
        }
        /// <summary>
        /// Adds category 147, 'Bitcoin'.
        /// </summary>
        public string INSERT_CATEGORIES_BITCOIN()
        {
            string CMD_INSERT_CATEGORIES_BITCOIN = " INSERT INTO CATEGORY_TABLE (CATEGORY_ID, CATEGORY_NAME)  VALUES (147,'Bitcoin')";
            return CMD_INSERT_CATEGORIES_BITCOIN;
        }
        /// <summary>
        /// Adds category 149, 'Rewards'.
        /// </summary>
        public string INSERT_CATEGORIES_REWARDS()
        {
            string CMD_INSERT_CATEGORIES_REWARDS = " INSERT INTO CATEGORY_TABLE (CATEGORY_ID, CATEGORY_NAME)  VALUES (149,'Rewards')";
            return CMD_INSERT_CATEGORIES_REWARDS;
        }
        /// <summary>
        /// Unlike the other category statements, this uses UPDATE OR INSERT ... MATCHING
        /// (CATEGORY_ID). If ID 150 already exists, its name is overwritten with 'Photography';
        /// otherwise a new row is inserted, so running it again does not add a second row.
        /// </summary>
        public string INSERT_CATEGORIES_PHOTOGRAPHY()
        {
            string CMD_INSERT_CATEGORIES_PHOTOGRAPHY = " UPDATE OR INSERT INTO CATEGORY_TABLE (CATEGORY_ID,CATEGORY_NAME)  VALUES(150,'Photography') MATCHING (CATEGORY_ID);"; 
            return CMD_INSERT_CATEGORIES_PHOTOGRAPHY;
        }
        /// <summary>
        /// Adds category 246, 'Upper level error'.
        /// </summary>
        public string INSERT_CATEGORIES_LEVEL_ERROR()
        {
            string CMD_INSERT_CATEGORIES_LEVEL_ERROR = " INSERT INTO CATEGORY_TABLE (CATEGORY_ID, CATEGORY_NAME)  VALUES (246,'Upper level error')";
            return CMD_INSERT_CATEGORIES_LEVEL_ERROR;
        }
         /// <summary>
         /// Adds category 247, 'Upper level content'.
         /// </summary>
         public string INSERT_CATEGORIES_LEVEL_CONTENT()
        {
            string CMD_INSERT_CATEGORIES_LEVEL_CONTENT = " INSERT INTO CATEGORY_TABLE (CATEGORY_ID, CATEGORY_NAME)  VALUES (247,'Upper level content')";
             return CMD_INSERT_CATEGORIES_LEVEL_CONTENT;
        }
        /// <summary>
        /// Adds category 148, 'Victim help'. The IDs are given explicitly, so the order of these
        /// methods does not affect which ID each category receives.
        /// </summary>
        public string INSERT_CATEGORIES_VICTIMHELP()
        {
            string CMD_INSERT_CATEGORIES_VICTIMHELP = " INSERT INTO CATEGORY_TABLE (CATEGORY_ID, CATEGORY_NAME)  VALUES (148,'Victim help')";
            return CMD_INSERT_CATEGORIES_VICTIMHELP;
        }
        /// <summary>
        /// Adds SHOW_MAINTENANCE_WINDOW as a SMALLINT with a default of 1. It must exist before the
        /// two maintenance-window procedures below are created, since both name the column.
        /// </summary>
        public string ALTER_TABLE_ADD_SHOW_MAINTENANCE_WINDOW()
        {
            string CMD_ALTER_TABLE_ADD_SHOW_MAINTENANCE_WINDOW = "ALTER TABLE SETTINGS_TABLE ADD SHOW_MAINTENANCE_WINDOW SMALLINT DEFAULT '1';";
            return CMD_ALTER_TABLE_ADD_SHOW_MAINTENANCE_WINDOW;
        }
        /// <summary>
        /// SETTINGS_SET_MAINTENANCE_WINDOW takes an INTEGER but stores it in the SMALLINT column. A
        /// value outside -32768..32767 raises an overflow error when the UPDATE runs. There is no
        /// WHERE clause, so every settings row is updated.
        /// </summary>
        public string CREATE_SP_SET_MAINTENANCE_WINDOW()
        {
            string CMD_CREATE_SP_SET_MAINTENANCE_WINDOW = "CREATE OR ALTER PROCEDURE SETTINGS_SET_MAINTENANCE_WINDOW (SHOW_WINDOW INTEGER)" + Environment.NewLine +
            "AS " + Environment.NewLine +
            "BEGIN" + Environment.NewLine +
            "   UPDATE SETTINGS_TABLE SET SHOW_MAINTENANCE_WINDOW = :SHOW_WINDOW;" + Environment.NewLine +
            "   SUSPEND;" + Environment.NewLine +
            "END";
            return CMD_CREATE_SP_SET_MAINTENANCE_WINDOW;
        }
        /// <summary>
        /// SETTINGS_GET_MAINTENANCE_WINDOW has no input parameters and reads the flag with a
        /// singleton SELECT INTO. An empty SETTINGS_TABLE yields one row with SHOW_WINDOW NULL, and
        /// more than one settings row makes the select raise an error.
        /// </summary>
        public string CREATE_SP_GET_MAINTENANCE_WINDOW()
        {
            string CMD_CREATE_SP_GET_MAINTENANCE_WINDOW = "CREATE OR ALTER PROCEDURE SETTINGS_GET_MAINTENANCE_WINDOW RETURNS(SHOW_WINDOW INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            "  BEGIN " + Environment.NewLine +
            "    SELECT SHOW_MAINTENANCE_WINDOW  FROM SETTINGS_TABLE INTO :SHOW_WINDOW; " + Environment.NewLine +
            "    SUSPEND; " + Environment.NewLine +
            "  END";
            return CMD_CREATE_SP_GET_MAINTENANCE_WINDOW;
        }        
    }
}
