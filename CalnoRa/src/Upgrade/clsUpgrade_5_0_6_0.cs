/*
 * Supplies the SQL for a database schema upgrade as separate statements: each public method
 * returns one Firebird DDL or DML command and runs nothing itself. Together the statements add
 * application-usage logging (APP_LOG_TABLE with its generator and ID-filling trigger), an
 * application exclude list, new settings columns and a service settings table. They also create or
 * alter stored procedures that write, read, report on and purge that data. The caller must execute
 * them in dependency order: each table, column and generator before whatever names it. Most
 * methods also leave their text in the shared strCommand field.
 */
using System;
using System.Windows.Forms;

namespace CalnoRa.Upgrade
{
    /// <summary>
    /// Has no connection, configuration or constructor logic; its only state is strCommand. On the
    /// C# side the methods can be called in any order, because each one only builds and returns
    /// text. What matters is the order in which the returned statements are executed. Generators
    /// must come before the triggers that call them, and tables and columns before the indexes,
    /// updates and procedures that name them. Each ALTER PROCEDURE statement needs that procedure
    /// to exist already.
    /// </summary>
    public class clsUpgrade_5_0_6_0
    {
        /// <summary>
        /// Shared scratch value that most methods write just before returning it. Each of those
        /// methods reassigns it on every call, so it only reflects the latest statement built by
        /// one of them. Strings are immutable, so text already handed to a caller is unaffected by
        /// later calls. Methods that build into a local variable (strCommand1, strCommand2,
        /// UpdateCommand) leave this field unchanged, so it does not reliably show which method ran
        /// last.
        /// </summary>
        private string strCommand = "";

        /* METHODS */        

        public string CREATE_APPLICATION_TABLE()
        {
            // APP_ID is NOT NULL and the primary key, yet APP_LOG_PUT inserts without it. The
            // BEFORE INSERT trigger from ADD_TRIGGER_APP_CUID fills it from the generator, so that
            // trigger and its generator must exist before such an insert runs. BLOCKED_STATUS
            // defaults to 0 through a quoted literal that the server converts to SMALLINT. Rows
            // written without a status therefore pass the summary procedures' BLOCKED_STATUS <> 1
            // test and count as not blocked. The Environment.NewLine only splits the statement
            // text across lines.
            strCommand = " CREATE TABLE APP_LOG_TABLE (APP_ID BIGINT NOT NULL PRIMARY KEY ," +
                "APP_NAME VARCHAR(3000),START_TIME TIMESTAMP," +
                Environment.NewLine + " END_TIME TIMESTAMP,ACTIVE_PERIOD INTEGER,COMP_USER_ID INTEGER,BLOCKED_STATUS SMALLINT DEFAULT '0',TOTAL_TIME INTEGER);";

            return strCommand;
        }
        public string ADD_PK()
        {
            // A table carries at most one primary key, so the server rejects this statement when
            // APP_LOG_TABLE already has one. That is the case after CREATE_APPLICATION_TABLE,
            // whose column list declares APP_ID PRIMARY KEY.
            strCommand = "ALTER TABLE APP_LOG_TABLE ADD PRIMARY KEY (APP_ID);";
            return strCommand;
        }

        public string ADD_CONSTRAINT_FK()
        {
            // ON DELETE CASCADE ties each log row to its COMPUTER_USER_TABLE row: deleting a
            // computer user also removes all of that user's application log rows in the same
            // statement. COMPUTER_USER_TABLE must already exist with COMPUTER_USER_ID as its
            // primary or a unique key. Every non-null COMP_USER_ID already stored in APP_LOG_TABLE
            // must match a row there, or the constraint cannot be added. Afterwards an insert or
            // update with an unknown COMP_USER_ID is rejected, while a NULL COMP_USER_ID is still
            // accepted.
            strCommand = "ALTER TABLE APP_LOG_TABLE ADD CONSTRAINT FK_APP_LOG_TABLE FOREIGN KEY (COMP_USER_ID) REFERENCES COMPUTER_USER_TABLE(COMPUTER_USER_ID) ON DELETE CASCADE;";
            return strCommand;
        }

        public string ADD_INDEX_CUID()
        {
            // Secondary index on COMP_USER_ID, the column that the report, duplicate-check and
            // removal procedures match against COMPUTER_USER_ID, and the column the foreign key
            // from ADD_CONSTRAINT_FK constrains. Index names share one namespace across the
            // database, so the statement is rejected if CUID already names another index.
            strCommand = "CREATE INDEX CUID ON APP_LOG_TABLE(COMP_USER_ID);";
            return strCommand;
        }

        public string ADD_INDEX_ID()
        {
            // Index on APP_ID, the key used by several statements: APP_LOG_GET's single-row
            // lookup, APP_LOG_PUT's update, REMOVE_ALL_EX_APP's delete by ID, and the DELETE ...
            // WHERE APP_ID IN (...) that APP_LOG_REMOVE_BR builds at run time. As with CUID, the
            // name ID must not already belong to another index.
            strCommand = "CREATE INDEX ID ON APP_LOG_TABLE(APP_ID);";
            return strCommand;
        }

        public string ADD_RELATIONSDESCRIPTION_APP_NAME()
        {
            // From here to ADD_RELATIONDESCRIPTION_APP_CUID, the statements only attach
            // description text to columns in the database metadata. They change no rows,
            // constraints or types, and can be rerun to overwrite the text. Each one needs
            // APP_LOG_TABLE and the named column to exist when it runs.
            strCommand = " COMMENT ON COLUMN APP_LOG_TABLE.APP_NAME IS 'Name of Application';";
            return strCommand;
        }

        public string ADD_RELATIONSDESCRIPTION_APP_START_TIME()
        {
            // START_TIME is the column AUTO_DEL_SCH casts to DATE and compares with its retention
            // cutoff. It is also the column the application report procedures test for NULL to
            // keep computers and users that have no matching log rows.
            strCommand = " COMMENT ON COLUMN APP_LOG_TABLE.START_TIME IS 'Starting time of application.';";
            return strCommand;
        }

        public string ADD_RELATIONDESCRIPTION_APP_END_TIME()
        {
            // END_TIME is one of the seven values that GET_APPCOUNT must match exactly before it
            // reports a row as already logged.
            strCommand = " COMMENT ON COLUMN APP_LOG_TABLE.END_TIME IS 'Application closing time.';";
            return strCommand;
        }

        public string ADD_RELATIONDESCRIPTION_APP_ACTIVE_PERIOD()
        {
            // ACTIVE_PERIOD is the value the summary procedures add up with SUM for each group,
            // computer or user, and application.
            strCommand = " COMMENT ON COLUMN APP_LOG_TABLE.ACTIVE_PERIOD IS 'Application active time period.';";
            return strCommand;
        }

        public string ADD_RELATIONDESCRIPTION_APP_CUID()
        {
            // COMP_USER_ID is the column constrained by FK_APP_LOG_TABLE and indexed as CUID.
            strCommand = " COMMENT ON COLUMN APP_LOG_TABLE.COMP_USER_ID IS 'Computer user id.';";
            return strCommand;
        }

        public string ADD_GENERATOR_APP()
        {
            // A new generator starts at 0, and GEN_ID(APP_LOG_TABLE_APP_ID_GEN, 1) adds 1 before
            // returning the value. The first trigger-assigned APP_ID is therefore 1, then 2, and
            // so on. Generator increments are not undone when a transaction rolls back, so gaps in
            // APP_ID values are normal. The trigger text names this generator, so this statement
            // must run before ADD_TRIGGER_APP_CUID's.
            strCommand = " CREATE GENERATOR APP_LOG_TABLE_APP_ID_GEN;";
            return strCommand;
        }

        public string ADD_TRIGGER_APP_CUID()
        {
            // Before each insert into APP_LOG_TABLE, a NULL APP_ID is replaced with the next
            // generator value. A caller-supplied APP_ID is kept as given, so explicit IDs and
            // generated ones share the same key space. POSITION 0 sets this trigger's place among
            // other BEFORE INSERT triggers on the table. The Environment.NewLine pieces only lay
            // the trigger body out over several lines.
            strCommand = "CREATE TRIGGER BI_APP_LOG_TABLE_APP_ID FOR APP_LOG_TABLE ACTIVE BEFORE INSERT " +
                Environment.NewLine + " POSITION 0  AS " +
                Environment.NewLine + " BEGIN " +
                Environment.NewLine + " IF (NEW.APP_ID IS NULL) THEN " +
                Environment.NewLine + " NEW.APP_ID = GEN_ID(APP_LOG_TABLE_APP_ID_GEN, 1); " +
                Environment.NewLine + " END; ";
            return strCommand;
        }

        public string CREATE_EX_APP_TABLE()
        {
            // Holds the application exclude list, one row per name. The report and removal
            // procedures treat each EX_APP_NAME as a case-insensitive substring of
            // APP_LOG_TABLE.APP_NAME, so a short entry can match many applications. For example,
            // 'note' matches both 'NOTEPAD.EXE' and 'OneNote'. EX_APP_NAME carries no unique
            // constraint; PUT_EX_APP is what refuses to insert a name that is already present.
            strCommand = " CREATE TABLE EX_APP_TABLE ( EX_APP_ID BIGINT NOT NULL PRIMARY KEY , " +
                Environment.NewLine + " EX_APP_NAME VARCHAR(3000)); ";

            return strCommand;
        }

        public string ADD_PK_()
        {
            // As with ADD_PK, the server rejects a second primary key, and EX_APP_TABLE as created
            // by CREATE_EX_APP_TABLE already declares EX_APP_ID PRIMARY KEY.
            strCommand = " ALTER TABLE EX_APP_TABLE ADD PRIMARY KEY (EX_APP_ID) ; ";

            return strCommand;
        }

        public string ADD_GENERATOR_EX_APP()
        {
            // Starts at 0, so the first EX_APP_ID assigned by the trigger below is 1. It must
            // exist before ADD_TRIGGER_EX_APP_ID's statement runs, because that trigger calls it
            // by name.
            strCommand = " CREATE GENERATOR EX_APP_TABLE_EX_APP_ID_GEN; ";

            return strCommand;
        }

        public string ADD_TRIGGER_EX_APP_ID()
        {
            // Fills a NULL EX_APP_ID from the generator before each insert and keeps an explicit
            // one. PUT_EX_APP inserts only EX_APP_NAME and then reads the new ID back by name, so
            // the ID it returns depends on this trigger having run.
            strCommand = " CREATE TRIGGER BI_EX_APP_TABLE_EX_APP_ID FOR EX_APP_TABLE " +
                Environment.NewLine + " ACTIVE BEFORE INSERT POSITION 0 " +
                Environment.NewLine + " AS " +
                Environment.NewLine + " BEGIN " +
                Environment.NewLine + " IF (NEW.EX_APP_ID IS NULL) THEN " +
                Environment.NewLine + " NEW.EX_APP_ID = GEN_ID(EX_APP_TABLE_EX_APP_ID_GEN, 1); " +
                Environment.NewLine + " END; ";

            return strCommand;
        }

        /// <summary>
        /// Returns DDL for an upsert procedure on APP_LOG_TABLE. That table and its ID trigger must
        /// exist before the returned statement is executed.
        /// </summary>
        public string CREATE_SP_APP_LOG_PUT()
        {
            // APP_ID 0 inserts a new row with APP_ID left out, so the trigger assigns it; the
            // procedure has no outputs, so the caller never receives the new ID. Any other APP_ID
            // rewrites every column of that row, and an ID that matches no row updates nothing
            // without raising an error. A NULL APP_ID fails the = 0 test, takes the update path
            // and also matches nothing. TOTAL_TIME arrives as BIGINT but the column is INTEGER, so
            // a value above 2147483647 is rejected when written.
            strCommand = " CREATE PROCEDURE APP_LOG_PUT( " +
                        Environment.NewLine + "   APP_NAME VARCHAR(3000), " +
                        Environment.NewLine + "   START_TIME TIMESTAMP, " +
                        Environment.NewLine + "   END_TIME TIMESTAMP, " +
                        Environment.NewLine + "   ACTIVE_PERIOD INTEGER, " +
                        Environment.NewLine + "   COMP_USER_ID INTEGER, " +
                        Environment.NewLine + "   APP_ID BIGINT, " +
                        Environment.NewLine + "   TOTAL_TIME BIGINT, " +
                        Environment.NewLine + "   BLOCKED_STATUS SMALLINT) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " BEGIN " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + " IF(APP_ID = 0) THEN " +
                        Environment.NewLine + " 	BEGIN " +
                        Environment.NewLine + " 	  INSERT INTO APP_LOG_TABLE (APP_NAME,START_TIME,END_TIME,ACTIVE_PERIOD,COMP_USER_ID,BLOCKED_STATUS,TOTAL_TIME) " +
                        Environment.NewLine + "   		VALUES(:APP_NAME,:START_TIME,:END_TIME,:ACTIVE_PERIOD,:COMP_USER_ID, :BLOCKED_STATUS, :TOTAL_TIME); " +
                        Environment.NewLine + "     END " +
                        Environment.NewLine + " ELSE " +
                        Environment.NewLine + " 	BEGIN " +
                        Environment.NewLine + "     	UPDATE APP_LOG_TABLE SET APP_NAME = :APP_NAME, START_TIME = :START_TIME, " +
                        Environment.NewLine + "         END_TIME = :END_TIME, ACTIVE_PERIOD = :ACTIVE_PERIOD, COMP_USER_ID = :COMP_USER_ID,  " +
                        Environment.NewLine + "         BLOCKED_STATUS = :BLOCKED_STATUS, TOTAL_TIME= :TOTAL_TIME   " +
                        Environment.NewLine + "         WHERE APP_ID = :APP_ID; " +
                        Environment.NewLine + "     END " +
                        Environment.NewLine + "   SUSPEND; " +
                        Environment.NewLine + " END; ";
            return strCommand;
        }

        /// <summary>
        /// Returns DDL for a selectable procedure that reads APP_LOG_TABLE, returning either every
        /// row or one row chosen by ID.
        /// </summary>
        public string CREATE_SP_APP_LOG_GET()
        {
            // APP_ID defaults to 0, a quoted literal converted to BIGINT, so calling without an
            // argument takes the listing branch, where FOR SELECT emits one row per log entry. A
            // non-zero APP_ID runs a singleton SELECT instead. When no row has that ID, the
            // outputs keep their NULL starting values and the closing SUSPEND still returns one
            // all-NULL row. The output key is named APPID, apart from the input APP_ID.
            // BLOCKED_STATUS and TOTAL_TIME are not among the outputs.
            strCommand = " CREATE PROCEDURE APP_LOG_GET( " +
                        Environment.NewLine + "   APP_ID BIGINT DEFAULT '0') " +
                        Environment.NewLine + " RETURNS( " +
                        Environment.NewLine + "   APPID BIGINT, " +
                        Environment.NewLine + "   APP_NAME VARCHAR(3000), " +
                        Environment.NewLine + "   START_TIME TIMESTAMP, " +
                        Environment.NewLine + "   END_TIME TIMESTAMP, " +
                        Environment.NewLine + "   ACTIVE_PERIOD INTEGER, " +
                        Environment.NewLine + "   COMP_USER_ID INTEGER) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " BEGIN " +
                        Environment.NewLine + "   IF(APP_ID =0) THEN " +
                        Environment.NewLine + "   	BEGIN " +
                        Environment.NewLine + "     	FOR SELECT ALT.APP_ID, ALT.APP_NAME, ALT.START_TIME, ALT.END_TIME, " +
                        Environment.NewLine + "         ALT.ACTIVE_PERIOD, ALT.COMP_USER_ID  FROM APP_LOG_TABLE ALT " +
                        Environment.NewLine + "         INTO :APPID, :APP_NAME, :START_TIME, :END_TIME,  " +
                        Environment.NewLine + "         :ACTIVE_PERIOD, :COMP_USER_ID   " +
                        Environment.NewLine + "         DO " +
                        Environment.NewLine + "   			BEGIN	 " +
                        Environment.NewLine + "             	SUSPEND; " +
                        Environment.NewLine + "             END " +
                        Environment.NewLine + "     END " +
                        Environment.NewLine + "   ELSE " +
                        Environment.NewLine + "   	BEGIN " +
                        Environment.NewLine + "     	SELECT ALT.APP_ID, ALT.APP_NAME, ALT.START_TIME, ALT.END_TIME, " +
                        Environment.NewLine + "         ALT.ACTIVE_PERIOD, ALT.COMP_USER_ID  FROM APP_LOG_TABLE ALT " +
                        Environment.NewLine + "         WHERE ALT.APP_ID = :APP_ID " +
                        Environment.NewLine + "         INTO :APPID, :APP_NAME, :START_TIME, :END_TIME,  " +
                        Environment.NewLine + "         :ACTIVE_PERIOD, :COMP_USER_ID ; " +
                        Environment.NewLine + "     END " +
                        Environment.NewLine + "   SUSPEND; " +
                        Environment.NewLine + " END; ";

            return strCommand;
        }

        public string ADD_COLUMN_ENABLE_APP_TRACKING()
        {
            // This and the next two statements add switch columns to SETTINGS_TABLE. Each must run
            // exactly once, because the server rejects adding a column that already exists. Each
            // must also run before UPDATE_COLUMNVALUES and before any procedure here that names
            // the column, since those procedures cannot compile while it is missing.
            // ENABLE_APP_TRACKING defaults to 1 and comes back as the sixth output of
            // SETTINGS_GET_REPORT_OPTIONS.
            strCommand = " ALTER TABLE SETTINGS_TABLE ADD ENABLE_APP_TRACKING SMALLINT DEFAULT '1'; ";
            return strCommand;
        }

        public string ADD_COLUMN_ENABLE_APP_EXCLUDE_LIST()
        {
            // Defaults to 0. When this flag is 0, the application report procedures show every
            // application. For any other value they count EX_APP_TABLE and, if that count is above
            // 0, drop names containing an excluded entry. SETTINGS_SET_ENABLE_APP_EXCLUDE writes
            // this flag and SETTINGS_GET_APP_BR reads it.
            strCommand = " ALTER TABLE SETTINGS_TABLE ADD ENABLE_APP_EXCLUDE_LIST SMALLINT DEFAULT '0'; ";
            return strCommand;
        }

        public string ADD_COLUMN_ENABLE_UPLOAD_APPLICATIONS()
        {
            // Defaults to 0. SETTINGS_SET_ENABLE_APP_UPLOAD writes it and SETTINGS_GET_APP_BR
            // returns it alongside the exclude-list flag.
            strCommand = " ALTER TABLE SETTINGS_TABLE ADD ENABLE_UPLOAD_APPLICATIONS SMALLINT DEFAULT '0'; ";
            return strCommand;
        }

        public string ADD_COLUMN_OFFLINE_APPLICATION_TRACKING()
        {
            // Per-group flag on GROUP_SETTINGS_TABLE, defaulting to 1.
            // ALTER_GROUP_SET_CLIENT_SETTINGS_BR and RECREATE_SP_GROUP_GET_CLIENT_SETTINGS_BR both
            // name this column, so this statement must run before either of theirs.
            strCommand = " ALTER TABLE GROUP_SETTINGS_TABLE ADD OFFLINE_APPLICATION_TRACKING SMALLINT DEFAULT '1'; ";
            return strCommand;
        }

        public string UPDATE_COLUMNVALUES()
        {
            // There is no WHERE clause, so every SETTINGS_TABLE row is updated. Each row gets
            // tracking on (1), the exclude list off (0) and uploads off (0), the same values the
            // new columns default to. This puts explicit values into rows that existed before the
            // columns were added.
            strCommand = "UPDATE SETTINGS_TABLE SET ENABLE_APP_TRACKING = 1,ENABLE_APP_EXCLUDE_LIST = 0,ENABLE_UPLOAD_APPLICATIONS=0";

            return strCommand;
        }

        public string UPDATEGROUPCOLUMN()
        {
            // Sets OFFLINE_APPLICATION_TRACKING to 1 on every GROUP_SETTINGS_TABLE row, matching
            // the column default, including groups that existed before the column was added.
            strCommand = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_APPLICATION_TRACKING = 1 ";

            return strCommand;
        }

        public string CREATE_SP_SETTINGS_SET_ENABLE_APP_TRACK()
        {
            // The UPDATE has no WHERE, so the value is written to every SETTINGS_TABLE row. The
            // read procedures here fetch settings with singleton SELECTs, which fail when the
            // table holds more than one row. Between them, these procedures therefore depend on
            // SETTINGS_TABLE holding a single settings row. No range check is made, so any
            // SMALLINT value is stored.
            strCommand = " CREATE PROCEDURE SETTINGS_SET_ENABLE_APP_TRACK( APP_TRACKING SMALLINT) " +
                        Environment.NewLine + " AS " +
						Environment.NewLine + " BEGIN " +
						Environment.NewLine + "   UPDATE SETTINGS_TABLE SET ENABLE_APP_TRACKING = :APP_TRACKING; " +
						Environment.NewLine + "   SUSPEND; " +
						Environment.NewLine + " END; ";

            return strCommand;
        }

        public string CREATE_SP_SETTINGS_SET_ENABLE_APP_EXCLUDE()
        {
            // Writes ENABLE_APP_EXCLUDE_LIST on every settings row. The report procedures only
            // test whether this value equals 0, so passing 2 turns filtering on exactly as 1 does.
            strCommand = " CREATE PROCEDURE SETTINGS_SET_ENABLE_APP_EXCLUDE( " +
                        Environment.NewLine + "   EXCLUDE_APP SMALLINT) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " BEGIN " +
                        Environment.NewLine + "   UPDATE SETTINGS_TABLE SET ENABLE_APP_EXCLUDE_LIST = :EXCLUDE_APP; " +
                        Environment.NewLine + "   SUSPEND; " +
                        Environment.NewLine + " END; ";
            return strCommand;
        }

        public string CREATE_SP_SETTINGS_SET_ENABLE_APP_UPLOAD()
        {
            // The parameter is named ENABLE_EXCLUDE_APP, but its value is stored in
            // ENABLE_UPLOAD_APPLICATIONS on every settings row. Callers that pass the value by
            // position are unaffected by the name.
            strCommand = " CREATE PROCEDURE SETTINGS_SET_ENABLE_APP_UPLOAD( ENABLE_EXCLUDE_APP SMALLINT) " +
                Environment.NewLine + " AS " +
                Environment.NewLine + " BEGIN " +
                Environment.NewLine + "   UPDATE SETTINGS_TABLE SET ENABLE_UPLOAD_APPLICATIONS = :ENABLE_EXCLUDE_APP; " +
                Environment.NewLine + "   SUSPEND; " +
                Environment.NewLine + " END; ";

            return strCommand;
        }

        public string CREATE_SP_SETTINGS_GET_REPORT_OPTIONS()
        {
            // Replaces the body of an existing procedure and adds APP_TRACKING as a sixth output;
            // ALTER fails if the procedure does not exist yet. The first five outputs are preset
            // to 0, so an empty SETTINGS_TABLE still yields one row of zeros for them.
            // APP_TRACKING has no preset and comes back NULL in that case. A SETTINGS_TABLE
            // holding more than one row makes the singleton SELECT fail. ENABLE_APP_TRACKING must
            // already exist for the statement to compile.
            strCommand = " ALTER PROCEDURE SETTINGS_GET_REPORT_OPTIONS " +
                Environment.NewLine + " RETURNS( URL_TRACKING SMALLINT, BW_TRACKING SMALLINT, UPLOAD_FREQUENCY INTEGER, CATEGORY_FILTERING SMALLINT, UPLOAD_MODE SMALLINT, APP_TRACKING SMALLINT) " +
                Environment.NewLine + " AS " +
                Environment.NewLine + " BEGIN URL_TRACKING=0; BW_TRACKING=0; UPLOAD_FREQUENCY=0;CATEGORY_FILTERING=0;UPLOAD_MODE = 0;  " +
                Environment.NewLine + "  " +
                Environment.NewLine + " SELECT ENABLE_URL_TRACKING,ENABLE_BW_TRACKING,UPLOAD_FREQUENCY, ENABLE_CATEGORY_FILTERING,UPLOAD_MODE, ENABLE_APP_TRACKING " +
                Environment.NewLine + " FROM SETTINGS_TABLE  " +
                Environment.NewLine + " INTO :URL_TRACKING,:BW_TRACKING, :UPLOAD_FREQUENCY,  :CATEGORY_FILTERING,:UPLOAD_MODE, :APP_TRACKING;  " +
                Environment.NewLine + " SUSPEND;  " +
                Environment.NewLine + " END; ";

            return strCommand;
        }

        public string CREATE_SP_GET_APP_COUNT()
        {
            // Duplicate check before logging: IDEXISTS is 1 when at least one APP_LOG_TABLE row
            // matches all seven arguments exactly, and 0 otherwise. The start and end times arrive
            // as VARCHAR(20) and are compared with TIMESTAMP columns, so the server converts the
            // text, which must be in a format it can parse. A NULL in any argument makes that
            // comparison unknown, so the count is 0 and IDEXISTS is 0. For example, a stored row
            // with ACTIVE_PERIOD 120 is not matched by a call passing 121.
            strCommand = " CREATE PROCEDURE GET_APPCOUNT( COMPUSERID BIGINT, " +
                    Environment.NewLine + "   STRAPPNAME VARCHAR(3000), " +
                    Environment.NewLine + "   STRSTARTTIME VARCHAR(20), " +
                    Environment.NewLine + "   STRENDTIME VARCHAR(20), " +
                    Environment.NewLine + "   INTACTIVETIME INTEGER, " +
                    Environment.NewLine + "   INTTOTALTIME INTEGER, " +
                    Environment.NewLine + "   BLOCKEDSTATUS SMALLINT) " +
                    Environment.NewLine + " RETURNS( " +
                    Environment.NewLine + "   IDEXISTS SMALLINT) " +
                    Environment.NewLine + " AS " +
                    Environment.NewLine + " DECLARE VARIABLE COUNTAPP INTEGER DEFAULT '0'; " +
                    Environment.NewLine + " BEGIN " +
                    Environment.NewLine + "   SELECT COUNT(*) FROM APP_LOG_TABLE ALT WHERE   " +
                    Environment.NewLine + "   ALT.COMP_USER_ID = :COMPUSERID AND ALT.APP_NAME = :STRAPPNAME AND  " +
                    Environment.NewLine + "   ALT.START_TIME = :STRSTARTTIME AND ALT.END_TIME = :STRENDTIME AND  " +
                    Environment.NewLine + "   ALT.ACTIVE_PERIOD = :INTACTIVETIME AND ALT.BLOCKED_STATUS = :BLOCKEDSTATUS AND  " +
                    Environment.NewLine + "   ALT.TOTAL_TIME = :INTTOTALTIME  " +
                    Environment.NewLine + "   INTO :COUNTAPP; " +
                    Environment.NewLine + "    " +
                    Environment.NewLine + "    " +
                    Environment.NewLine + "   IF(COUNTAPP = 0 )THEN " +
                    Environment.NewLine + "   	BEGIN " +
                    Environment.NewLine + "     IDEXISTS = 0; " +
                    Environment.NewLine + "     END " +
                    Environment.NewLine + "   ELSE " +
                    Environment.NewLine + "   	BEGIN " +
                    Environment.NewLine + "     IDEXISTS = 1;     " +
                    Environment.NewLine + "     END " +
                    Environment.NewLine + "    " +
                    Environment.NewLine + "   SUSPEND; " +
                    Environment.NewLine + " END; ";

            return strCommand;
        }

        public string CREATE_SP_PUT_EX_APP()
        {
            // APPCOUNT counts rows that already hold APP_NAME exactly. If the name is unused and
            // APPID is 0, the name is inserted, the trigger assigns EX_APP_ID, and the new ID is
            // read back by name into APP_ID. If the name is unused and APPID is non-zero, that row
            // is renamed and APP_ID is left NULL. If any row already has the name, including the
            // row being edited, nothing changes and APP_ID is -9. For example, adding 'notepad' to
            // an empty table on a fresh generator returns 1, and adding it again returns -9.
            strCommand = " CREATE PROCEDURE PUT_EX_APP( APPID BIGINT, APP_NAME VARCHAR(3000)) " +
                Environment.NewLine + " RETURNS( APP_ID BIGINT) " +
                Environment.NewLine + " AS " +
                Environment.NewLine + " DECLARE VARIABLE APPCOUNT BIGINT; " +
                Environment.NewLine + " BEGIN " +
                Environment.NewLine + "   /* STEPS : " +
                Environment.NewLine + "   1. CHECK IF APPLICATION NAME ALREADY EXISTS IN DATABASE " +
                Environment.NewLine + "   2. IF EXISTS THEN UPDATE THE APPLICATION  " +
                Environment.NewLine + "   3. IF DOES NOT EXISTS THEN INSERT INTO DATABASE*/ " +
                Environment.NewLine + "   APPCOUNT = -1; " +
                Environment.NewLine + "    " +
                Environment.NewLine + "   SELECT COUNT(*) FROM EX_APP_TABLE EAT WHERE  EAT.EX_APP_NAME = :APP_NAME  " +
                Environment.NewLine + "   INTO :APPCOUNT; " +
                Environment.NewLine + "    " +
                Environment.NewLine + "     IF(APPCOUNT = 0)THEN	 " +
                Environment.NewLine + "   	BEGIN " +
                Environment.NewLine + " 	  IF(APPID <> 0) THEN " +
                Environment.NewLine + "   		BEGIN " +
                Environment.NewLine + "     		UPDATE EX_APP_TABLE EAT SET EAT.EX_APP_NAME = :APP_NAME  " +
                Environment.NewLine + "         	 WHERE EAT.EX_APP_ID = :APPID ; " +
                Environment.NewLine + " 	    END " +
                Environment.NewLine + "   	ELSE  " +
                Environment.NewLine + "   		BEGIN " +
                Environment.NewLine + "   			INSERT INTO EX_APP_TABLE (EX_APP_NAME) VALUES (:APP_NAME) ; " +
                Environment.NewLine + "     		SELECT EX_APP_ID FROM EX_APP_TABLE WHERE EX_APP_NAME = :APP_NAME  " +
                Environment.NewLine + "         	INTO :APP_ID; " +
                Environment.NewLine + "     	END " +
                Environment.NewLine + "     END " +
                Environment.NewLine + "      " +
                Environment.NewLine + "   IF(APPCOUNT > 0) THEN " +
                Environment.NewLine + "   	BEGIN " +
                Environment.NewLine + "     	APP_ID= -9; " +
                Environment.NewLine + "     END " +
                Environment.NewLine + "    " +
                Environment.NewLine + "   SUSPEND; " +
                Environment.NewLine + " END; ";

            return strCommand;
        }

        public string CREATE_SP_GET_COUNT_EX_APP()
        {
            // Returns no count: it lists every exclude-list entry, one row per EX_APP_TABLE row,
            // in no defined order because there is no ORDER BY. The SELECT fetches the ID first,
            // but INTO assigns by name, so the output order is the one RETURNS declares: APP_NAME,
            // then APP_ID. An empty table yields no rows at all.
            strCommand = " CREATE PROCEDURE GET_COUNT_EX_APP " +
                        Environment.NewLine + " RETURNS( " +
                        Environment.NewLine + "   APP_NAME VARCHAR(3000), " +
                        Environment.NewLine + "   APP_ID BIGINT) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " BEGIN " +
                        Environment.NewLine + " 	 " +
                        Environment.NewLine + "  	FOR  SELECT EAT.EX_APP_ID, EAT.EX_APP_NAME FROM EX_APP_TABLE EAT  " +
                        Environment.NewLine + "     	INTO :APP_ID,:APP_NAME  " +
                        Environment.NewLine + "     DO " +
                        Environment.NewLine + "        	BEGIN " +
                        Environment.NewLine + " 		  SUSPEND; " +
                        Environment.NewLine + "         END " +
                        Environment.NewLine + " END; ";

            return strCommand;
        }

        public string CREATE_SP_REMOVE_()
        {
            // Passing the literal text 'NULL' as APP_NAME (not SQL NULL) selects bulk mode. For
            // each exclude-list entry, log rows whose upper-cased name contains the upper-cased
            // entry are deleted; the entry 'note' removes 'NOTEPAD.EXE' and 'OneNote'. An empty
            // entry becomes the pattern '%%', which matches every non-null name. Otherwise a
            // non-zero APP_ID deletes that one log row, and APP_ID 0 deletes rows whose name
            // equals APP_NAME regardless of case. An SQL NULL APP_NAME fails the 'NULL' test and
            // falls through to these ID and name branches.
            strCommand = " CREATE PROCEDURE REMOVE_ALL_EX_APP( " +
                        Environment.NewLine + "   APP_ID BIGINT, " +
                        Environment.NewLine + "   APP_NAME VARCHAR(5000)) " +
                        Environment.NewLine + " RETURNS( " +
                        Environment.NewLine + "   APP_COUNT BIGINT) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " DECLARE VARIABLE EXCLUDE_APPLICATION VARCHAR(5000); " +
                        Environment.NewLine + " BEGIN " +
                        Environment.NewLine + " APP_COUNT =0; " +
                        Environment.NewLine + " IF(APP_NAME = 'NULL' ) THEN " +
                        Environment.NewLine + " 	/*DELETE ALL APPLICATIONS LOG FROM APP_LOG_TABLE*/ " +
                        Environment.NewLine + "   BEGIN " +
                        Environment.NewLine + "     FOR SELECT EAT.EX_APP_NAME FROM EX_APP_TABLE EAT  " +
                        Environment.NewLine + " 	INTO :EXCLUDE_APPLICATION " +
                        Environment.NewLine + " 	DO  " +
                        Environment.NewLine + " 		BEGIN " +
                        Environment.NewLine + " 			DELETE FROM APP_LOG_TABLE ALT  " +
                        Environment.NewLine + " 		    WHERE UPPER(ALT.APP_NAME) LIKE '%' || UPPER(:EXCLUDE_APPLICATION) || '%'; " +
                        Environment.NewLine + " 		END " +
                        Environment.NewLine + "   	SUSPEND; " +
                        Environment.NewLine + " 	APP_COUNT =1; " +
                        Environment.NewLine + "   END " +
                        Environment.NewLine + " ELSE  " +
                        Environment.NewLine + " 	/*DELETE ONLY PARTICULAR APPLICATION LOG FROM APP_LOG_TABLE " +
                        Environment.NewLine + "     There are 2 modes of deletion " +
                        Environment.NewLine + "     	1. DELETION BASED UPON APPLICAION ID " +
                        Environment.NewLine + "         2. DELETION BASED UPON APPLICATION NAME. " +
                        Environment.NewLine + "     */ " +
                        Environment.NewLine + "     IF(APP_ID <> 0) THEN " +
                        Environment.NewLine + "     	BEGIN " +
                        Environment.NewLine + "         	DELETE FROM APP_LOG_TABLE ALT WHERE ALT.APP_ID = :APP_ID; " +
                        Environment.NewLine + " 	APP_COUNT =1; " +
                        Environment.NewLine + "         END " +
                        Environment.NewLine + "     ELSE " +
                        Environment.NewLine + " 		BEGIN " +
                        Environment.NewLine + " 			DELETE FROM APP_LOG_TABLE ALT WHERE UPPER(ALT.APP_NAME) = UPPER(:APP_NAME); " +
                        Environment.NewLine + " 	APP_COUNT =1; " +
                        Environment.NewLine + " 		END " +
                        Environment.NewLine + " END; ";

            return strCommand;
        }

        public string CREATE_SP_SET_DB_SCH()
        {
            // SCH_ID 0, which is also the default, inserts a new schedule. Any other value
            // rewrites that DB_SCHEDULE row, and an unknown ID changes nothing. AUTO_DEL_SCH acts
            // only on the DB_SCH_TYPE values 'BOTH', 'DEL_URL' and 'DEL_APPLICATION', and only on
            // rows with DB_SCH_STATUS 1. It finds a schedule by comparing DB_SCH_ONTIME as text,
            // so '02:00' and '2:00' are different schedules. ALTER requires SET_DB_SCH to exist
            // already.
            strCommand = " ALTER PROCEDURE SET_DB_SCH( SCH_ID BIGINT DEFAULT '0', " +
                        Environment.NewLine + "   SCH_TYPE VARCHAR(200) DEFAULT 'BOTH', " +
                        Environment.NewLine + "   SCH_DAYS BIGINT DEFAULT '0', " +
                        Environment.NewLine + "   SCH_ONTIME VARCHAR(50) DEFAULT '00:00', " +
                        Environment.NewLine + "   SCH_STATUS SMALLINT DEFAULT '0') " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " BEGIN  " +
                        Environment.NewLine + " IF(SCH_ID = 0) THEN  " +
                        Environment.NewLine + " 	BEGIN   " +
                        Environment.NewLine + "     	INSERT INTO DB_SCHEDULE (DB_SCH_TYPE,DB_SCH_DAYS,DB_SCH_ONTIME, " +
                        Environment.NewLine + "         	DB_SCH_STATUS) 	 " +
                        Environment.NewLine + "         VALUES(:SCH_TYPE,:SCH_DAYS,:SCH_ONTIME,:SCH_STATUS);   " +
                        Environment.NewLine + "     END  " +
                        Environment.NewLine + " ELSE  " +
                        Environment.NewLine + " 	BEGIN   " +
                        Environment.NewLine + "     	UPDATE DB_SCHEDULE   " +
                        Environment.NewLine + "         SET DB_SCH_TYPE = :SCH_TYPE, DB_SCH_DAYS=:SCH_DAYS,  " +
                        Environment.NewLine + "         DB_SCH_ONTIME= :SCH_ONTIME,  DB_SCH_STATUS = :SCH_STATUS  " +
                        Environment.NewLine + "         WHERE DB_SCH_ID = :SCH_ID;  " +
                        Environment.NewLine + "     END  " +
                        Environment.NewLine + "  SUSPEND;  " +
                        Environment.NewLine + " END; ";

            return strCommand;
        }

        public string DROP_SP_START_DEL_URL()
        {
            // The server rejects this statement when START_DEL_URL does not exist or when another
            // procedure, trigger or view still refers to it.
            strCommand = " DROP PROCEDURE START_DEL_URL; ";

            return strCommand;
        }

        public string ALTER_GROUP_SET_CLIENT_SETTINGS_BR()
        {
            // Rewrites the existing procedure so OFFLINE_APPLICATION_TRACKING is its third
            // parameter. Callers passing arguments by position must now supply five values in this
            // order. A GROUP_ID with no GROUP_SETTINGS_TABLE row updates nothing and raises no
            // error. The new column must already exist for the statement to compile.
            strCommand = " ALTER PROCEDURE GROUP_SET_CLIENT_SETTINGS_BR(GROUP_ID INTEGER, " +
                        Environment.NewLine + " OFFLINE_URL_TRACKING SMALLINT, OFFLINE_APPLICATION_TRACKING SMALLINT, " +
                        Environment.NewLine + " SHOW_WARNING_MESSAGE SMALLINT, WARNING_MESSAGE VARCHAR(250)) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " BEGIN " +
                        Environment.NewLine + " UPDATE GROUP_SETTINGS_TABLE " +
                        Environment.NewLine + " SET " +
                        Environment.NewLine + " OFFLINE_URL_TRACKING=:OFFLINE_URL_TRACKING, " +
                        Environment.NewLine + " OFFLINE_APPLICATION_TRACKING = :OFFLINE_APPLICATION_TRACKING, " +
                        Environment.NewLine + " SHOW_WARNING_MESSAGE=:SHOW_WARNING_MESSAGE, " +
                        Environment.NewLine + " WARNING_MESSAGE=:WARNING_MESSAGE " +
                        Environment.NewLine + " WHERE " +
                        Environment.NewLine + " GROUP_ID=:GROUP_ID; " +
                        Environment.NewLine + " SUSPEND; " +
                        Environment.NewLine + " END; ";

            return strCommand;
        }

        public string RECREATE_SP_GROUP_GET_CLIENT_SETTINGS_BR()
        {
            // Builds into a local, so strCommand keeps whatever the previous call stored. The
            // singleton SELECT returns one group's four settings in the same order as the SET
            // procedure's parameters after GROUP_ID. When the group has no row, the outputs stay
            // NULL and SUSPEND still returns one all-NULL row.
            string strCommand1 = "ALTER PROCEDURE GROUP_GET_CLIENT_SETTINGS_BR( GROUP_ID INTEGER) " +
                        Environment.NewLine + " RETURNS( OFFLINE_URL_TRACKING SMALLINT, OFFLINE_APPLICATION_TRACKING SMALLINT, " +
                        Environment.NewLine + " SHOW_WARNING_MESSAGE SMALLINT, WARNING_MESSAGE VARCHAR(250)) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " BEGIN " +
                        Environment.NewLine + " SELECT OFFLINE_URL_TRACKING,OFFLINE_APPLICATION_TRACKING, SHOW_WARNING_MESSAGE, " +
                        Environment.NewLine + " WARNING_MESSAGE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID " +
                        Environment.NewLine + " INTO :OFFLINE_URL_TRACKING,:OFFLINE_APPLICATION_TRACKING ,:SHOW_WARNING_MESSAGE," +
                        Environment.NewLine + " :WARNING_MESSAGE; " +
                        Environment.NewLine + " SUSPEND; " +
                        Environment.NewLine + " END ";

            return strCommand1;
        }

        public string CREATE_SP_AUTO_DEL_()
        {
            // Finds the active schedule (DB_SCH_STATUS = 1) whose DB_SCH_ONTIME text equals
            // SCH_TIME. DELFROMDAY starts at 0, so no match gives RETVAL -2. Otherwise rows dated
            // DELFROMDAY days before CURRENT_DATE or earlier are deleted; with 30, every row whose
            // date part is at least 30 days old goes, and CAST AS DATE ignores the time of day.
            // 'BOTH' clears the URL, bandwidth and application logs, 'DEL_URL' the first two, and
            // 'DEL_APPLICATION' the last, each setting RETVAL to 1. Any other type leaves RETVAL
            // NULL. Two matching active schedules make the singleton SELECT fail.
            strCommand = " CREATE PROCEDURE AUTO_DEL_SCH( " +
                        Environment.NewLine + "   SCH_TIME VARCHAR(20) DEFAULT '') " +
                        Environment.NewLine + " RETURNS( " +
                        Environment.NewLine + "   RETVAL INTEGER) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " DECLARE VARIABLE DELFROMDAY BIGINT DEFAULT '0'; " +
                        Environment.NewLine + " DECLARE VARIABLE SCHTYPE VARCHAR(200) DEFAULT 'BOTH'; " +
                        Environment.NewLine + " BEGIN    " +
                        Environment.NewLine + "  	 SELECT DB_SCH.DB_SCH_DAYS, DB_SCH.DB_SCH_TYPE FROM DB_SCHEDULE DB_SCH   " +
                        Environment.NewLine + " 	 WHERE DB_SCH.DB_SCH_STATUS = 1 AND DB_SCH.DB_SCH_ONTIME = :SCH_TIME   " +
                        Environment.NewLine + "  	 INTO :DELFROMDAY, :SCHTYPE;    " +
                        Environment.NewLine + "  IF(DELFROMDAY <> 0) THEN   " +
                        Environment.NewLine + "     BEGIN   " +
                        Environment.NewLine + "  		IF(SCHTYPE = 'BOTH') THEN " +
                        Environment.NewLine + "  			BEGIN " +
                        Environment.NewLine + " 				 DELETE FROM URL_LOG_TABLE ULT " +
                        Environment.NewLine + " 				 WHERE CAST(ULT.VISITED_TIME  AS DATE) <= DATEADD( -:DELFROMDAY DAY TO CURRENT_DATE);  " +
                        Environment.NewLine + " 	        	 DELETE FROM BW_LOG_TABLE  BLT " +
                        Environment.NewLine + " 				 WHERE  CAST(BLT.VISITED_TIME AS DATE) <= DATEADD(- :DELFROMDAY DAY TO CURRENT_DATE);   " +
                        Environment.NewLine + " 	    		 DELETE FROM APP_LOG_TABLE ALT  " +
                        Environment.NewLine + "         		 WHERE CAST(ALT.START_TIME AS DATE)<= DATEADD(- :DELFROMDAY DAY TO CURRENT_DATE);   " +
                        Environment.NewLine + "                  RETVAL =1 ; " +
                        Environment.NewLine + "     		END " +
                        Environment.NewLine + "         IF(SCHTYPE = 'DEL_URL') THEN " +
                        Environment.NewLine + " 			BEGIN " +
                        Environment.NewLine + " 				 DELETE FROM URL_LOG_TABLE ULT " +
                        Environment.NewLine + " 				 WHERE CAST(ULT.VISITED_TIME  AS DATE) <= DATEADD( -:DELFROMDAY DAY TO CURRENT_DATE);  " +
                        Environment.NewLine + " 	        	 DELETE FROM BW_LOG_TABLE  BLT " +
                        Environment.NewLine + " 				 WHERE  CAST(BLT.VISITED_TIME AS DATE) <= DATEADD(- :DELFROMDAY DAY TO CURRENT_DATE);   " +
                        Environment.NewLine + "                  RETVAL =1 ; " +
                        Environment.NewLine + "     		END " +
                        Environment.NewLine + "         IF(SCHTYPE = 'DEL_APPLICATION') THEN " +
                        Environment.NewLine + " 			BEGIN " +
                        Environment.NewLine + " 	    		 DELETE FROM APP_LOG_TABLE ALT  " +
                        Environment.NewLine + "         		 WHERE CAST(ALT.START_TIME AS DATE)<= DATEADD(- :DELFROMDAY DAY TO CURRENT_DATE);   " +
                        Environment.NewLine + "                  RETVAL =1 ; " +
                        Environment.NewLine + "     		END " +
                        Environment.NewLine + "     END    " +
                        Environment.NewLine + "  ELSE   " +
                        Environment.NewLine + "    BEGIN  " +
                        Environment.NewLine + " 	 RETVAL = -2;  " +
                        Environment.NewLine + "    END   " +
                        Environment.NewLine + "  SUSPEND;  " +
                        Environment.NewLine + "  END  ";

            return strCommand;
        }

        public string CREATE_SP_SETTINGS_GET_APP_BR()
        {
            // Reads both application flags from the single settings row in one singleton SELECT.
            // If SETTINGS_TABLE is empty, both outputs stay NULL but one row is still returned,
            // and more than one settings row makes the SELECT fail. Both columns must exist before
            // this statement runs.
            strCommand = "  CREATE PROCEDURE SETTINGS_GET_APP_BR  RETURNS(  " +
                        Environment.NewLine + " 		ENABLE_APP_EXCLUDE_LIST SMALLINT, " +
                        Environment.NewLine + " 		ENABLE_UPLOAD_APPLICATIONS SMALLINT) " +
                        Environment.NewLine + " 	AS " +
                        Environment.NewLine + " 	  BEGIN " +
                        Environment.NewLine + " 		SELECT ST.ENABLE_APP_EXCLUDE_LIST, ST.ENABLE_UPLOAD_APPLICATIONS FROM " +
                        Environment.NewLine + " 		SETTINGS_TABLE ST  INTO  :ENABLE_APP_EXCLUDE_LIST,:ENABLE_UPLOAD_APPLICATIONS ; " +
                        Environment.NewLine + " 		SUSPEND; " +
                        Environment.NewLine + " 	  END ";

            return strCommand;
        }
        public string CREATE_SP_REMOVE_APP_EXLUDE_LIST()
        {
            // RETVALUE starts at -2. APPID 0 leaves the exclude list unchanged; instead, for each
            // entry it deletes log rows whose name contains that entry, ignoring case, and returns
            // -1. A non-zero APPID deletes that exclude entry and then counts rows still carrying
            // the ID, so 0 means it is gone. For example, APPID 7 present before the call returns
            // 0. The ID is cast to INTEGER for both statements, so an APPID beyond the INTEGER
            // range fails the cast.
            strCommand = " CREATE PROCEDURE REMOVE_APP_EXLUDE_LIST(APPID BIGINT) RETURNS(RETVALUE INTEGER) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " DECLARE VARIABLE APPNAME VARCHAR(2000); " +
                        Environment.NewLine + " BEGIN " +
                        Environment.NewLine + "  RETVALUE = -2; " +
                        Environment.NewLine + " 	IF(APPID = 0) THEN " +
                        Environment.NewLine + " 		BEGIN " +
                        Environment.NewLine + " 			FOR SELECT EX_APP_NAME FROM EX_APP_TABLE INTO :APPNAME " +
                        Environment.NewLine + " 				DO " +
                        Environment.NewLine + " 					BEGIN " +
                        Environment.NewLine + " 						DELETE FROM APP_LOG_TABLE ALT  " +
                        Environment.NewLine + " 						WHERE UPPER (ALT.APP_NAME) LIKE '%' || UPPER(:APPNAME) || '%'; " +
                        Environment.NewLine + " 					END " +
                        Environment.NewLine + " 			RETVALUE = -1; " +
                        Environment.NewLine + " 		END " +
                        Environment.NewLine + " 	ELSE " +
                        Environment.NewLine + " 		BEGIN " +
                        Environment.NewLine + " 			DELETE FROM EX_APP_TABLE EAT WHERE EAT.EX_APP_ID = CAST(:APPID AS INTEGER); " +
                        Environment.NewLine + "    " +
                        Environment.NewLine + " 			SELECT COUNT(*) FROM EX_APP_TABLE WHERE EX_APP_ID = CAST(:APPID AS INTEGER)  " +
                        Environment.NewLine + " 			INTO :RETVALUE; " +
                        Environment.NewLine + " 		END " +
                        Environment.NewLine + "   SUSPEND; " +
                        Environment.NewLine + " END; ";

            return strCommand;
        }

        /// <summary>
        /// Returns DDL for a procedure that deletes application log rows chosen by caller-supplied
        /// SQL text and reports how many matched. STRCONDITION is appended right after the fixed
        /// join ALT.COMP_USER_ID=GV.COMPUTER_USER_ID, so it must be '' or begin with AND, and it
        /// may use the aliases ALT and GV. Each day argument is a whole predicate or ''.
        /// CUSTOM_TYPE 1 and every other value produce the same query text.
        /// </summary>
        public string CREATE_SP_APP_LOG_REMOVE_BR()
        {
            // Take STRCONDITION ' AND GV.USER_ID = 5', STRMONDAY 'A', STRFRIDAY 'B' and the other
            // days empty. STRTIME is unset, Monday sets it to 'A', and Friday sees it non-empty
            // and makes 'A OR B'. When a day finds STRTIME still unset, the <> '' test is not
            // true, so its ELSE assigns that day alone. The filter gains ' AND(A OR B)'. RECCOUNT
            // is counted before deleting, then 'DELETE FROM APP_LOG_TABLE WHERE APP_ID IN (' ||
            // select || ')' runs. With REMOVEBOTHTABLE 1 the same filter also deletes from
            // APP_LOG_TABLE_CURR, whose count replaces RECCOUNT only when the main count was 0.
            strCommand = " CREATE PROCEDURE APP_LOG_REMOVE_BR( STRCONDITION VARCHAR(30000), CUSTOM_TYPE SMALLINT, " +
                        Environment.NewLine + "   STRSUNDAY VARCHAR(1300), STRMONDAY VARCHAR(1300), STRTUESDAY VARCHAR(1300), " +
                        Environment.NewLine + "   STRWEDNESDAY VARCHAR(1300), STRTHURSDAY VARCHAR(1300), STRFRIDAY VARCHAR(1300), " +
                        Environment.NewLine + "   STRSATURDAY VARCHAR(1300), REMOVEBOTHTABLE SMALLINT DEFAULT '0') " +
                        Environment.NewLine + " RETURNS( RECCOUNT INTEGER) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " DECLARE VARIABLE STRQRY VARCHAR(32000); " +
                        Environment.NewLine + " DECLARE VARIABLE STRQRY_COUNT VARCHAR(32000); " +
                        Environment.NewLine + " DECLARE VARIABLE DELQUERY VARCHAR(50); " +
                        Environment.NewLine + " DECLARE VARIABLE STRTIME VARCHAR(10000); " +
                        Environment.NewLine + " DECLARE VARIABLE APPID INTEGER; " +
                        Environment.NewLine + " DECLARE VARIABLE DELQUERY_APP_CURR VARCHAR(500); " +
                        Environment.NewLine + " DECLARE VARIABLE STRQUERY2 VARCHAR(32000); " +
                        Environment.NewLine + " DECLARE VARIABLE STRQRY_COUNT2 VARCHAR(32000); " +
                        Environment.NewLine + " BEGIN " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "     RECCOUNT = 0; " +
                        Environment.NewLine + "      /* DELQUERY = 'DELETE FROM URL_LOG_TABLE WHERE URL_LOG_ID =';*/ " +
                        Environment.NewLine + "     DELQUERY = 'DELETE FROM APP_LOG_TABLE WHERE APP_ID IN ('; " +
                        Environment.NewLine + "     IF (CUSTOM_TYPE = 1) THEN " +
                        Environment.NewLine + "     BEGIN " +
                        Environment.NewLine + "     /* USER MODE */ " +
                        Environment.NewLine + "     " +
                        Environment.NewLine + "     STRQRY =   'SELECT APP_ID FROM APP_LOG_TABLE ALT ,COMPUTER_USER_TABLE GV  WHERE ' " +
                        Environment.NewLine + "                || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " +
                        Environment.NewLine + "                 " +
                        Environment.NewLine + "     STRQRY_COUNT =   'SELECT COUNT(APP_ID) FROM APP_LOG_TABLE ALT, COMPUTER_USER_TABLE GV  WHERE ' " +
                        Environment.NewLine + "                || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "     END " +
                        Environment.NewLine + "     ELSE " +
                        Environment.NewLine + "     BEGIN " +
                        Environment.NewLine + "     /* PC MODE */ " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "      STRQRY =   'SELECT APP_ID FROM APP_LOG_TABLE ALT , COMPUTER_USER_TABLE GV  WHERE ' " +
                        Environment.NewLine + "                || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " +
                        Environment.NewLine + "                 " +
                        Environment.NewLine + "      STRQRY_COUNT =   'SELECT COUNT(APP_ID) FROM  APP_LOG_TABLE ALT, COMPUTER_USER_TABLE GV  WHERE ' " +
                        Environment.NewLine + "                || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "     END " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "     STRQRY = STRQRY || :STRCONDITION; " +
                        Environment.NewLine + "     STRQRY_COUNT = STRQRY_COUNT || :STRCONDITION; " +
                        Environment.NewLine + "      " +
                        Environment.NewLine + "     IF (STRMONDAY <> '') THEN " +
                        Environment.NewLine + "     BEGIN " +
                        Environment.NewLine + "      STRTIME = :STRMONDAY; " +
                        Environment.NewLine + "     END " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "     IF (STRTUESDAY <> '' ) THEN " +
                        Environment.NewLine + "     BEGIN " +
                        Environment.NewLine + "     IF (STRTIME <> '') THEN " +
                        Environment.NewLine + "        BEGIN " +
                        Environment.NewLine + "           STRTIME = STRTIME || ' OR ' || :STRTUESDAY; " +
                        Environment.NewLine + "        END " +
                        Environment.NewLine + "     ELSE " +
                        Environment.NewLine + "        BEGIN " +
                        Environment.NewLine + "            STRTIME = :STRTUESDAY; " +
                        Environment.NewLine + "        END " +
                        Environment.NewLine + "     END " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "     IF (STRWEDNESDAY <> '' ) THEN " +
                        Environment.NewLine + "     BEGIN " +
                        Environment.NewLine + "     IF (STRTIME <> '') THEN " +
                        Environment.NewLine + "        BEGIN " +
                        Environment.NewLine + "           STRTIME = STRTIME || ' OR ' || :STRWEDNESDAY; " +
                        Environment.NewLine + "        END " +
                        Environment.NewLine + "        ELSE " +
                        Environment.NewLine + "        BEGIN " +
                        Environment.NewLine + "            STRTIME = :STRWEDNESDAY; " +
                        Environment.NewLine + "        END " +
                        Environment.NewLine + "     END " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "     IF (STRTHURSDAY <> '' ) THEN " +
                        Environment.NewLine + "     BEGIN " +
                        Environment.NewLine + "     IF (STRTIME <> '') THEN " +
                        Environment.NewLine + "        BEGIN " +
                        Environment.NewLine + "           STRTIME = STRTIME || ' OR ' || :STRTHURSDAY; " +
                        Environment.NewLine + "        END " +
                        Environment.NewLine + "        ELSE " +
                        Environment.NewLine + "        BEGIN " +
                        Environment.NewLine + "            STRTIME = :STRTHURSDAY; " +
                        Environment.NewLine + "        END " +
                        Environment.NewLine + "     END " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "     IF (STRFRIDAY <> '' ) THEN " +
                        Environment.NewLine + "     BEGIN " +
                        Environment.NewLine + "     IF (STRTIME <> '') THEN " +
                        Environment.NewLine + "        BEGIN " +
                        Environment.NewLine + "           STRTIME = STRTIME || ' OR ' || :STRFRIDAY; " +
                        Environment.NewLine + "        END " +
                        Environment.NewLine + "        ELSE " +
                        Environment.NewLine + "        BEGIN " +
                        Environment.NewLine + "            STRTIME = :STRFRIDAY; " +
                        Environment.NewLine + "        END " +
                        Environment.NewLine + "     END " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "     IF (STRSATURDAY <> '' ) THEN " +
                        Environment.NewLine + "     BEGIN " +
                        Environment.NewLine + "     IF (STRTIME <> '') THEN " +
                        Environment.NewLine + "        BEGIN " +
                        Environment.NewLine + "           STRTIME = STRTIME || ' OR ' || :STRSATURDAY; " +
                        Environment.NewLine + "        END " +
                        Environment.NewLine + "        ELSE " +
                        Environment.NewLine + "        BEGIN " +
                        Environment.NewLine + "            STRTIME = :STRSATURDAY; " +
                        Environment.NewLine + "        END " +
                        Environment.NewLine + "     END " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "     IF (STRSUNDAY <> '' ) THEN " +
                        Environment.NewLine + "     BEGIN " +
                        Environment.NewLine + "     IF (STRTIME <> '') THEN " +
                        Environment.NewLine + "        BEGIN " +
                        Environment.NewLine + "           STRTIME = STRTIME || ' OR ' || :STRSUNDAY; " +
                        Environment.NewLine + "        END " +
                        Environment.NewLine + "        ELSE " +
                        Environment.NewLine + "        BEGIN " +
                        Environment.NewLine + "            STRTIME = :STRSUNDAY; " +
                        Environment.NewLine + "        END " +
                        Environment.NewLine + "     END " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "     IF (STRTIME <> '') THEN " +
                        Environment.NewLine + "     BEGIN " +
                        Environment.NewLine + "          STRQRY = STRQRY || ' AND(' || :STRTIME || ')'; " +
                        Environment.NewLine + "          STRQRY_COUNT = STRQRY_COUNT || ' AND(' || :STRTIME || ')'; " +
                        Environment.NewLine + "     END " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + " /*  REMOVE FROM APP_LOG_CURR TABLE IF SELECTED    */ " +
                        Environment.NewLine + " 	IF(REMOVEBOTHTABLE = 1) THEN " +
                        Environment.NewLine + " 	BEGIN " +
                        Environment.NewLine + " 		DELQUERY_APP_CURR = 'DELETE FROM APP_LOG_TABLE_CURR WHERE APP_ID IN ('; " +
                        Environment.NewLine + "      " +
                        Environment.NewLine + "  	 IF (CUSTOM_TYPE = 1) THEN " +
                        Environment.NewLine + "     	BEGIN " +
                        Environment.NewLine + "         /* USER MODE */ " +
                        Environment.NewLine + "        	 STRQUERY2 = 'SELECT APP_ID FROM APP_LOG_TABLE_CURR ALT, COMPUTER_USER_TABLE GV WHERE ' " +
                        Environment.NewLine + "                || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " +
                        Environment.NewLine + "                 " +
                        Environment.NewLine + "          STRQRY_COUNT2 = 'SELECT COUNT(APP_ID) FROM APP_LOG_TABLE_CURR ALT, COMPUTER_USER_TABLE GV WHERE ' " +
                        Environment.NewLine + "                || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " +
                        Environment.NewLine + "     	END " +
                        Environment.NewLine + "  	 ELSE  " +
                        Environment.NewLine + " 		BEGIN " +
                        Environment.NewLine + "      	/*PC MODE */ " +
                        Environment.NewLine + " 	   		STRQUERY2 = 'SELECT APP_ID FROM APP_LOG_TABLE_CURR ALT, COMPUTER_USER_TABLE GV WHERE ' " +
                        Environment.NewLine + "                || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " +
                        Environment.NewLine + "                   " +
                        Environment.NewLine + "            STRQRY_COUNT2 = 'SELECT COUNT(APP_ID) FROM APP_LOG_TABLE_CURR ALT, COMPUTER_USER_TABLE GV WHERE ' " +
                        Environment.NewLine + "                || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ;                " +
                        Environment.NewLine + "     	END     " +
                        Environment.NewLine + "            " +
                        Environment.NewLine + "     /********CHECK WHETHER USER HAS SET TIME********/ " +
                        Environment.NewLine + "     IF(STRTIME <> '') THEN  " +
                        Environment.NewLine + "     	BEGIN " +
                        Environment.NewLine + "         	/*Combine multiple statements into a single query statement*/   " +
                        Environment.NewLine + "      		STRQUERY2 = DELQUERY_APP_CURR || STRQUERY2 || STRCONDITION || ' AND (' || STRTIME || '))';  " +
                        Environment.NewLine + "                          " +
                        Environment.NewLine + "       		STRQRY_COUNT2 = STRQRY_COUNT2 || STRCONDITION || ' AND (' || STRTIME || ')'; " +
                        Environment.NewLine + "     	END " +
                        Environment.NewLine + "     ELSE  " +
                        Environment.NewLine + "     	BEGIN " +
                        Environment.NewLine + "     		STRQUERY2 = DELQUERY_APP_CURR || STRQUERY2 || STRCONDITION ||')'; " +
                        Environment.NewLine + "              " +
                        Environment.NewLine + "             STRQRY_COUNT2 = STRQRY_COUNT2 || STRCONDITION ; " +
                        Environment.NewLine + "     	END " +
                        Environment.NewLine + "     END    " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "     EXECUTE STATEMENT (STRQRY_COUNT) INTO :RECCOUNT; " +
                        Environment.NewLine + "     STRQRY=DELQUERY || STRQRY|| ')'; " +
                        Environment.NewLine + "     EXECUTE STATEMENT (STRQRY);     " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "         IF(RECCOUNT = 0 AND REMOVEBOTHTABLE = 1) THEN " +
                        Environment.NewLine + "     	BEGIN " +
                        Environment.NewLine + "         	EXECUTE STATEMENT (STRQRY_COUNT2) INTO :RECCOUNT; " +
                        Environment.NewLine + "         END " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "     IF(REMOVEBOTHTABLE = 1) THEN EXECUTE STATEMENT (STRQUERY2);     " +
                        Environment.NewLine + "     SUSPEND; " +
                        Environment.NewLine + " END;  ";

            // The table names inside the EXECUTE STATEMENT strings are only resolved when the
            // procedure runs, not when it is created. APP_LOG_TABLE_CURR therefore only has to
            // exist when the procedure is called with REMOVEBOTHTABLE 1. Any syntax error in the
            // caller's fragments likewise appears at call time, after RECCOUNT may already have
            // been read.
            return strCommand;
        }

        public string CREATE_SP_GET_CUID_BY_USERID()
        {
            // Lists the COMPUTER_USER_ID of every computer-user row belonging to USERID, one row
            // each. A user seen on three computers yields three CUID rows, and an unknown USERID
            // yields none.
            strCommand = "CREATE PROCEDURE GET_CUID_BY_USERID(USERID BIGINT) RETURNS(CUID BIGINT) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " BEGIN		 " +
                        Environment.NewLine + "     FOR SELECT CUT.COMPUTER_USER_ID FROM COMPUTER_USER_TABLE CUT  " +
                        Environment.NewLine + "     WHERE CUT.USER_ID = :USERID INTO :CUID " +
                        Environment.NewLine + "     	DO " +
                        Environment.NewLine + " 		  BEGIN " +
                        Environment.NewLine + " 			SUSPEND; " +
                        Environment.NewLine + " 		  END " +
                        Environment.NewLine + " END; ";

            return strCommand;
        }

        public string CREATE_SP_GET_CUID_USERMODE_APP_BR()
        {
            // STRCONDITION follows 'WHERE ' directly, so it must be a complete predicate without a
            // leading AND. For example, 'USER_ID IN (3, 4)' produces SELECT COMPUTER_USER_ID FROM
            // COMPUTER_USER_TABLE WHERE USER_ID IN (3, 4). An empty condition leaves a bare WHERE
            // that fails at run time. The built text goes into a 2000-character variable, so a
            // condition near its 3000-character limit overflows it.
            strCommand = " CREATE PROCEDURE GET_CUID_USERMODE_APP_BR( " +
                        Environment.NewLine + "   STRCONDITION VARCHAR(3000)) " +
                        Environment.NewLine + " RETURNS( " +
                        Environment.NewLine + "   CUID BIGINT) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " DECLARE VARIABLE STRCOMMAND VARCHAR(2000); " +
                        Environment.NewLine + " BEGIN " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + "  STRCOMMAND =  'SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE ' " +
                        Environment.NewLine + "  \t\t\t\t|| 'WHERE ' ||:STRCONDITION ; " +
                        Environment.NewLine + "   " +
                        Environment.NewLine + " 	FOR  EXECUTE STATEMENT (STRCOMMAND) INTO :CUID                  " +
                        Environment.NewLine + "   DO	 " +
                        Environment.NewLine + "   	BEGIN " +
                        Environment.NewLine + "       SUSPEND; " +
                        Environment.NewLine + "     END " +
                        Environment.NewLine + " END; ";

            return strCommand;
        }

        /// <summary>
        /// Returns DDL for the per-computer application report. The procedure assembles one SELECT
        /// over GROUP_PC_VIEW_BR and APP_LOG_TABLE from text fragments and streams its rows.
        /// STRCUID is a comma-separated COMPUTER_USER_ID list placed inside IN ( ). STRRANGE and
        /// the day arguments are predicate text: the range starting with AND, each day a bare
        /// predicate, or ''. INTSORT is a select-list position and STRSORT a direction. When
        /// ENABLE_APP_EXCLUDE_LIST is non-zero and EX_APP_TABLE has rows, names containing an
        /// excluded entry are filtered out, ignoring case.
        /// </summary>
        public string CREATE_SP_APP_TRACK_GET_PCMODE_BR()
        {
            // With OMIT_DATA 0, the log table is LEFT JOINed and the range, day, idle and exclude
            // tests sit inside the ON clause. A computer with no qualifying rows therefore still
            // appears once, with NULL application columns. The appended '... OR ALT.START_TIME IS
            // NULL' and 'OR TOTAL_TIME IS NULL' terms keep those rows. STRCONDITION follows the ON
            // tests here, but follows a WHERE in the OMIT_DATA 1 inner join. Days are wrapped and
            // ORed, so Monday 'A' and Friday 'B' give '(A) OR (B)'. The doubled quotes in ''%''
            // become single quotes in the executed text.
            strCommand = " CREATE PROCEDURE APP_TRACK_GET_PCMODE_BR( " +
                        Environment.NewLine + "   STRCONDITION VARCHAR(31000), " +
                        Environment.NewLine + "   STRCUID VARCHAR(10000), " +
                        Environment.NewLine + "   STRRANGE VARCHAR(2000), " +
                        Environment.NewLine + "   INTSORT INTEGER, " +
                        Environment.NewLine + "   STRSORT VARCHAR(5), " +
                        Environment.NewLine + "   STRSUNDAY VARCHAR(1300), " +
                        Environment.NewLine + "   STRMONDAY VARCHAR(1300), " +
                        Environment.NewLine + "   STRTUESDAY VARCHAR(1300), " +
                        Environment.NewLine + "   STRWEDNESDAY VARCHAR(1300), " +
                        Environment.NewLine + "   STRTHURSDAY VARCHAR(1300), " +
                        Environment.NewLine + "   STRFRIDAY VARCHAR(1300), " +
                        Environment.NewLine + "   STRSATURDAY VARCHAR(1300), " +
                        Environment.NewLine + "   IDLE_TIME_STATUS SMALLINT, " +
                        Environment.NewLine + "   DISPLAY_IDLETIME_URLS SMALLINT, " +
                        Environment.NewLine + "   IDLE_TIME INTEGER, " +
                        Environment.NewLine + "   OMIT_DATA SMALLINT) " +
                        Environment.NewLine + " RETURNS( " +
                        Environment.NewLine + "   GROUPPARENT VARCHAR(100), " +
                        Environment.NewLine + "   COMPUTERGROUPNAME VARCHAR(100), " +
                        Environment.NewLine + "   COMPUTERNAME VARCHAR(63), " +
                        Environment.NewLine + "   USERNAME VARCHAR(192), " +
                        Environment.NewLine + "   APP_NAME VARCHAR(257), " +
                        Environment.NewLine + "   STATUS SMALLINT, " +
                        Environment.NewLine + "   START_TIME TIMESTAMP, " +
                        Environment.NewLine + "   END_TIME TIMESTAMP, " +
                        Environment.NewLine + "   TOTAL_TIME INTEGER, " +
                        Environment.NewLine + "   COMPUTER_ALIAS VARCHAR(63), " +
                        Environment.NewLine + "   ACTIVEPERIOD INTEGER) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " DECLARE VARIABLE APP_COUNT INTEGER; " +
                        Environment.NewLine + " DECLARE VARIABLE STR VARCHAR(32000); " +
                        Environment.NewLine + " DECLARE VARIABLE STRTIME VARCHAR(10000); " +
                        Environment.NewLine + " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); " +
                        Environment.NewLine + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " +
                        Environment.NewLine + " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " +
                        Environment.NewLine + " BEGIN " +
                        Environment.NewLine + "       APP_COUNT = 0; " +
                        Environment.NewLine + "       ENABLE_EXCLUDE_LST = 0; " +
                        Environment.NewLine + "       STRTIME = ''; " +
                        Environment.NewLine + "       STRURLTIMEOUT=''; " +
                        Environment.NewLine + "       STR_EXCLUDE=''; " +
                        Environment.NewLine + "       " +
                        Environment.NewLine + "       /*CHECK EXCLUDE LIST  " +
                        Environment.NewLine + "       If Enable_Exclude_list = 1 then do not show excluded applications in report. " +
                        Environment.NewLine + "       If Enable_Exclude_list = 0 then show excluded applications in report.   */ " +
                        Environment.NewLine + "       SELECT ENABLE_APP_EXCLUDE_LIST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " +
                        Environment.NewLine + "       IF (ENABLE_EXCLUDE_LST = 0) THEN " +
                        Environment.NewLine + "       BEGIN " +
                        Environment.NewLine + "            APP_COUNT = 0; " +
                        Environment.NewLine + "       END " +
                        Environment.NewLine + " 	  ELSE /*IF Enable exclude list is 1 then get app count*/ " +
                        Environment.NewLine + " 		BEGIN 			 " +
                        Environment.NewLine + " 			SELECT COUNT(*) FROM EX_APP_TABLE INTO :APP_COUNT; " +
                        Environment.NewLine + " 		END " +
                        Environment.NewLine + "       STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " +
                        Environment.NewLine + "       STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " +
                        Environment.NewLine + "       STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " +
                        Environment.NewLine + "       STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " +
                        Environment.NewLine + "       STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " +
                        Environment.NewLine + "       STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " +
                        Environment.NewLine + "       STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " +
                        Environment.NewLine + " 	  /* DO NOT OMIT USERS WITH NO DATA*/ " +
                        Environment.NewLine + " 	  IF(OMIT_DATA=0) THEN " +
                        Environment.NewLine + "       BEGIN       " +
                        Environment.NewLine + "         IF (APP_COUNT > 0) THEN " +
                        Environment.NewLine + "         BEGIN " +
                        Environment.NewLine + " 		/*Do not show applications that are present in exclude table*/ " +
                        Environment.NewLine + "             STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALT.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0'; " +
                        Environment.NewLine + "         END " +
                        Environment.NewLine + "         IF (IDLE_TIME_STATUS = 1) THEN " +
                        Environment.NewLine + "         BEGIN " +
                        Environment.NewLine + "          IF(DISPLAY_IDLETIME_URLS = 0) THEN " +
                        Environment.NewLine + "          BEGIN " +
                        Environment.NewLine + "            STRURLTIMEOUT = ' AND TOTAL_TIME < ' || :IDLE_TIME; " +
                        Environment.NewLine + "          END " +
                        Environment.NewLine + "         END " +
                        Environment.NewLine + "         IF (STRTIME <> '') THEN " +
                        Environment.NewLine + "         BEGIN " +
                        Environment.NewLine + "          IF(STRURLTIMEOUT <>'') THEN " +
                        Environment.NewLine + "          BEGIN " +
                        Environment.NewLine + "           STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =GV.PARENT_ID) AS ' " +
                        Environment.NewLine + "             || 'GROUPPARENT, GV.GROUP_NAME, GV.COMPUTER_NAME, GV.USER_NAME, ALT.APP_NAME,ALT.BLOCKED_STATUS AS STATUS, ALT.START_TIME,'  " +
                        Environment.NewLine + " 			|| ' ALT.END_TIME, ALT.TOTAL_TIME, GV.COMPUTER_ALIAS,ALT.ACTIVE_PERIOD ' " +
                        Environment.NewLine + "             || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  APP_LOG_TABLE ALT  ' " +
                        Environment.NewLine + "             || 'ON ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' " +
                        Environment.NewLine + "             || 'AND ( GV.COMPUTER_USER_ID IN ( ' || :STRCUID ||') ' " +
                        Environment.NewLine + "             || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE ||' ) ' " +
                        Environment.NewLine + "             || :STRCONDITION;  " +
                        Environment.NewLine + "           STR = STR || ' AND((' || STRTIME || ') OR ALT.START_TIME IS NULL)';     " +
                        Environment.NewLine + "          END " +
                        Environment.NewLine + "          ELSE " +
                        Environment.NewLine + "          BEGIN " +
                        Environment.NewLine + "           STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =GV.PARENT_ID) AS ' " +
                        Environment.NewLine + "             || 'GROUPPARENT, GV.GROUP_NAME, GV.COMPUTER_NAME, GV.USER_NAME, ALT.APP_NAME, ALT.BLOCKED_STATUS AS STATUS, ALT.START_TIME, ALT.END_TIME,' " +
                        Environment.NewLine + " 			|| 'ALT.TOTAL_TIME, GV.COMPUTER_ALIAS,ALT.ACTIVE_PERIOD ' " +
                        Environment.NewLine + "             || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  APP_LOG_TABLE ALT  ' " +
                        Environment.NewLine + "             || 'ON ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' " +
                        Environment.NewLine + "             || 'AND ( GV.COMPUTER_USER_ID IN ( '|| :STRCUID ||') ' " +
                        Environment.NewLine + "             || :STRRANGE ||' AND( '|| :STRTIME ||  ')'|| STR_EXCLUDE || ') ' " +
                        Environment.NewLine + "             || :STRCONDITION;  " +
                        Environment.NewLine + "           STR = STR || ' AND((' || STRTIME || ') OR ALT.START_TIME IS NULL)';     " +
                        Environment.NewLine + "          END " +
                        Environment.NewLine + "         END " +
                        Environment.NewLine + "         ELSE " +
                        Environment.NewLine + "         BEGIN " +
                        Environment.NewLine + "          IF(STRURLTIMEOUT <>'') THEN " +
                        Environment.NewLine + "          BEGIN " +
                        Environment.NewLine + "          STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =GV.PARENT_ID) AS ' " +
                        Environment.NewLine + "               || 'GROUPPARENT, GV.GROUP_NAME, GV.COMPUTER_NAME, GV.USER_NAME, ALT.APP_NAME, ALT.BLOCKED_STATUS AS STATUS, ' " +
                        Environment.NewLine + " 			  || 'ALT.START_TIME, ALT.END_TIME, ALT.TOTAL_TIME, GV.COMPUTER_ALIAS,ALT.ACTIVE_PERIOD ' " +
                        Environment.NewLine + "               || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  APP_LOG_TABLE ALT   ' " +
                        Environment.NewLine + "               || 'ON ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' " +
                        Environment.NewLine + "               || 'AND ( GV.COMPUTER_USER_ID IN ( '|| :STRCUID ||') ' " +
                        Environment.NewLine + "               || :STRRANGE || :STRURLTIMEOUT ||') ' " +
                        Environment.NewLine + "               || STR_EXCLUDE || :STRCONDITION;  " +
                        Environment.NewLine + "          END " +
                        Environment.NewLine + "          ELSE " +
                        Environment.NewLine + "          BEGIN " +
                        Environment.NewLine + "          STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =GV.PARENT_ID) AS' " +
                        Environment.NewLine + "               || 'GROUPPARENT, GV.GROUP_NAME, GV.COMPUTER_NAME, GV.USER_NAME, ALT.APP_NAME, ALT.BLOCKED_STATUS AS STATUS, ' " +
                        Environment.NewLine + " 			  || 'ALT.START_TIME, ALT.END_TIME, ALT.TOTAL_TIME, GV.COMPUTER_ALIAS,ALT.ACTIVE_PERIOD ' " +
                        Environment.NewLine + "               || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  APP_LOG_TABLE ALT  '  " +
                        Environment.NewLine + "               || 'ON ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' " +
                        Environment.NewLine + "               || 'AND ( GV.COMPUTER_USER_ID IN ( ' || :STRCUID||') ' " +
                        Environment.NewLine + "               || :STRRANGE ||') ' " +
                        Environment.NewLine + "               || STR_EXCLUDE || :STRCONDITION;  " +
                        Environment.NewLine + "          END " +
                        Environment.NewLine + "         END " +
                        Environment.NewLine + "          IF (IDLE_TIME_STATUS = 1) THEN " +
                        Environment.NewLine + "          BEGIN " +
                        Environment.NewLine + "          IF(DISPLAY_IDLETIME_URLS = 0) THEN " +
                        Environment.NewLine + "          BEGIN " +
                        Environment.NewLine + "             STR = STR || ' AND (TOTAL_TIME < ' || :IDLE_TIME || ' OR TOTAL_TIME IS NULL)'; " +
                        Environment.NewLine + "          END " +
                        Environment.NewLine + "       END " +
                        Environment.NewLine + "       END " +
                        Environment.NewLine + "        ELSE IF(OMIT_DATA=1) THEN " +
                        Environment.NewLine + "       BEGIN " +
                        Environment.NewLine + "       /*OMIT USERS WITH NO DATA*/ " +
                        Environment.NewLine + "            STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' " +
                        Environment.NewLine + " \t\t\t\t|| 'GROUPPARENT, GV.GROUP_NAME, GV.COMPUTER_NAME, GV.USER_NAME, ALT.APP_NAME, ALT.BLOCKED_STATUS AS STATUS,' " +
                        Environment.NewLine + " \t\t\t\t|| 'ALT.START_TIME, ALT.END_TIME, ALT.TOTAL_TIME, GV.COMPUTER_ALIAS,ALT.ACTIVE_PERIOD ' " +
                        Environment.NewLine + " \t\t\t\t|| 'FROM  GROUP_PC_VIEW_BR GV , APP_LOG_TABLE ALT  '  " +
                        Environment.NewLine + " \t\t\t\t|| 'WHERE ALT.COMP_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION; " +
                        Environment.NewLine + "              IF (STRTIME <> '') THEN " +
                        Environment.NewLine + "             BEGIN " +
                        Environment.NewLine + "                  STR = STR || ' AND(' || STRTIME || ')'; " +
                        Environment.NewLine + "             END " +
                        Environment.NewLine + "             IF (APP_COUNT > 0) THEN " +
                        Environment.NewLine + "             BEGIN " +
                        Environment.NewLine + "                 STR = STR || ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALT.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0'; " +
                        Environment.NewLine + "             END " +
                        Environment.NewLine + "             IF (IDLE_TIME_STATUS = 1) THEN " +
                        Environment.NewLine + "             BEGIN " +
                        Environment.NewLine + "              IF(DISPLAY_IDLETIME_URLS = 0) THEN " +
                        Environment.NewLine + "              BEGIN " +
                        Environment.NewLine + "                STR = STR || ' AND TOTAL_TIME < ' || :IDLE_TIME; " +
                        Environment.NewLine + "              END " +
                        Environment.NewLine + "             END " +
                        Environment.NewLine + "       END " +
                        Environment.NewLine + "       STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT; " +
                        Environment.NewLine + "      FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " +
                        Environment.NewLine + "      :COMPUTERGROUPNAME, " +
                        Environment.NewLine + "      :COMPUTERNAME, " +
                        Environment.NewLine + "      :USERNAME, " +
                        Environment.NewLine + "      :APP_NAME, " +
                        Environment.NewLine + "      :STATUS, " +
                        Environment.NewLine + "      :START_TIME, " +
                        Environment.NewLine + "      :END_TIME, " +
                        Environment.NewLine + " 	   :TOTAL_TIME, " +
                        Environment.NewLine + "      :COMPUTER_ALIAS, " +
                        Environment.NewLine + "      :ACTIVEPERIOD " +
                        Environment.NewLine + "      DO " +
                        Environment.NewLine + "      BEGIN     " +
                        Environment.NewLine + "            SUSPEND; " +
                        Environment.NewLine + "      END " +
                        Environment.NewLine + "  END  ";

            // ORDER BY always starts with columns 1 to 4 (parent group, group, computer, user) and
            // then adds INTSORT and STRSORT. For example, INTSORT 7 with 'DESC' orders each user's
            // rows by START_TIME, newest first. Both values are spliced in as text, so INTSORT
            // must name one of the 11 selected positions and STRSORT must be 'ASC', 'DESC' or ''.
            // Each fetched row is emitted by SUSPEND into the declared outputs in select-list
            // order.
            return strCommand;
        }

        /// <summary>
        /// Returns DDL with the same branching and fragment rules as the per-computer report, but
        /// over GROUP_USER_VIEW_BR. The user-group view supplies the group, computer and user
        /// names, so any change to one of the two procedures needs the matching change in the
        /// other.
        /// </summary>
        public string CREATE_SP_APP_TRACK_GET_USERMODE_BR()
        {
            // STRTIME, STRURLTIMEOUT and STR_EXCLUDE start as '' because concatenating NULL with
            // || yields NULL. Left unset, any fragment not assigned by the chosen branch would
            // turn the whole query text into NULL. Idle filtering is added only when
            // IDLE_TIME_STATUS is 1 and DISPLAY_IDLETIME_URLS is 0. With IDLE_TIME 300, it keeps
            // rows with TOTAL_TIME below 300 or NULL. STR is assigned only when OMIT_DATA is 0 or
            // 1.
            strCommand = " CREATE PROCEDURE APP_TRACK_GET_USERMODE_BR( " +
                        Environment.NewLine + "   STRCONDITION VARCHAR(31000), " +
                        Environment.NewLine + "   STRCUID VARCHAR(10000), " +
                        Environment.NewLine + "   STRRANGE VARCHAR(2000), " +
                        Environment.NewLine + "   INTSORT INTEGER, " +
                        Environment.NewLine + "   STRSORT VARCHAR(5), " +
                        Environment.NewLine + "   STRSUNDAY VARCHAR(1300), " +
                        Environment.NewLine + "   STRMONDAY VARCHAR(1300), " +
                        Environment.NewLine + "   STRTUESDAY VARCHAR(1300), " +
                        Environment.NewLine + "   STRWEDNESDAY VARCHAR(1300), " +
                        Environment.NewLine + "   STRTHURSDAY VARCHAR(1300), " +
                        Environment.NewLine + "   STRFRIDAY VARCHAR(1300), " +
                        Environment.NewLine + "   STRSATURDAY VARCHAR(1300), " +
                        Environment.NewLine + "   IDLE_TIME_STATUS SMALLINT, " +
                        Environment.NewLine + "   DISPLAY_IDLETIME_URLS SMALLINT, " +
                        Environment.NewLine + "   IDLE_TIME INTEGER, " +
                        Environment.NewLine + "   OMIT_DATA SMALLINT) " +
                        Environment.NewLine + " RETURNS( " +
                        Environment.NewLine + "   GROUPPARENT VARCHAR(100), " +
                        Environment.NewLine + "   COMPUTERGROUPNAME VARCHAR(100), " +
                        Environment.NewLine + "   COMPUTERNAME VARCHAR(63), " +
                        Environment.NewLine + "   USERNAME VARCHAR(192), " +
                        Environment.NewLine + "   APP_NAME VARCHAR(257), " +
                        Environment.NewLine + "   STATUS SMALLINT, " +
                        Environment.NewLine + "   START_TIME TIMESTAMP, " +
                        Environment.NewLine + "   END_TIME TIMESTAMP, " +
                        Environment.NewLine + "   TOTAL_TIME INTEGER, " +
                        Environment.NewLine + "   COMPUTER_ALIAS VARCHAR(63), " +
                        Environment.NewLine + "   ACTIVEPERIOD INTEGER) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " DECLARE VARIABLE APP_COUNT INTEGER; " +
                        Environment.NewLine + " DECLARE VARIABLE STR VARCHAR(32000); " +
                        Environment.NewLine + " DECLARE VARIABLE STRTIME VARCHAR(10000); " +
                        Environment.NewLine + " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); " +
                        Environment.NewLine + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " +
                        Environment.NewLine + " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " +
                        Environment.NewLine + " BEGIN " +
                        Environment.NewLine + "       APP_COUNT = 0; " +
                        Environment.NewLine + "       ENABLE_EXCLUDE_LST = 0; " +
                        Environment.NewLine + "       STRTIME = ''; " +
                        Environment.NewLine + "       STRURLTIMEOUT=''; " +
                        Environment.NewLine + "       STR_EXCLUDE=''; " +
                        Environment.NewLine + "        /*CHECK EXCLUDE LIST  " +
                        Environment.NewLine + "       If Enable_Exclude_list = 1 then do not show excluded applications in report. " +
                        Environment.NewLine + "       If Enable_Exclude_list = 0 then show excluded applications in report.   */ " +
                        Environment.NewLine + "       SELECT ENABLE_APP_EXCLUDE_LIST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " +
                        Environment.NewLine + "       IF (ENABLE_EXCLUDE_LST = 0) THEN " +
                        Environment.NewLine + "       BEGIN " +
                        Environment.NewLine + "            APP_COUNT = 0; " +
                        Environment.NewLine + "       END " +
                        Environment.NewLine + " 	  ELSE /*IF Enable exclude list is 1 then get app count*/ " +
                        Environment.NewLine + " 		BEGIN 			 " +
                        Environment.NewLine + " 			SELECT COUNT(*) FROM EX_APP_TABLE INTO :APP_COUNT; " +
                        Environment.NewLine + " 		END " +
                        Environment.NewLine + "       STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " +
                        Environment.NewLine + "       STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " +
                        Environment.NewLine + "       STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " +
                        Environment.NewLine + "       STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " +
                        Environment.NewLine + "       STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " +
                        Environment.NewLine + "       STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " +
                        Environment.NewLine + "       STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " +
                        Environment.NewLine + "       /* DO NOT OMIT USERS WITH NO DATA*/  " +
                        Environment.NewLine + " 	  IF(OMIT_DATA=0) THEN " +
                        Environment.NewLine + "       BEGIN " +
                        Environment.NewLine + "         IF (APP_COUNT > 0) THEN " +
                        Environment.NewLine + "         BEGIN " +
                        Environment.NewLine + " 		/*Do not show applications that are present in exclude table*/ " +
                        Environment.NewLine + "             STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALT.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0'; " +
                        Environment.NewLine + "         END " +
                        Environment.NewLine + "         IF (IDLE_TIME_STATUS = 1) THEN " +
                        Environment.NewLine + "         BEGIN " +
                        Environment.NewLine + "          IF(DISPLAY_IDLETIME_URLS = 0) THEN " +
                        Environment.NewLine + "          BEGIN " +
                        Environment.NewLine + "            STRURLTIMEOUT = ' AND TOTAL_TIME < ' || :IDLE_TIME; " +
                        Environment.NewLine + "          END " +
                        Environment.NewLine + "         END " +
                        Environment.NewLine + "         IF (STRTIME <> '') THEN " +
                        Environment.NewLine + "         BEGIN " +
                        Environment.NewLine + "          IF(STRURLTIMEOUT <>'') THEN " +
                        Environment.NewLine + "          BEGIN " +
                        Environment.NewLine + "           STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =GV.PARENT_ID) AS ' " +
                        Environment.NewLine + "             || 'GROUPPARENT, GV.GROUP_NAME, GV.COMPUTER_NAME, GV.USER_NAME, ALT.APP_NAME,ALT.BLOCKED_STATUS AS STATUS, ALT.START_TIME,'  " +
                        Environment.NewLine + " 			|| 'ALT.END_TIME, ALT.TOTAL_TIME, GV.COMPUTER_ALIAS,ALT.ACTIVE_PERIOD ' " +
                        Environment.NewLine + "             || 'FROM  GROUP_USER_VIEW_BR GV LEFT JOIN  APP_LOG_TABLE ALT  ' " +
                        Environment.NewLine + "             || 'ON ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' " +
                        Environment.NewLine + "             || 'AND ( GV.COMPUTER_USER_ID IN ( ' || :STRCUID ||') ' " +
                        Environment.NewLine + "             || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE ||' ) ' " +
                        Environment.NewLine + "             || :STRCONDITION;  " +
                        Environment.NewLine + "           STR = STR || ' AND((' || STRTIME || ') OR ALT.START_TIME IS NULL)';     " +
                        Environment.NewLine + "          END " +
                        Environment.NewLine + "          ELSE " +
                        Environment.NewLine + "          BEGIN " +
                        Environment.NewLine + "           STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =GV.PARENT_ID) AS ' " +
                        Environment.NewLine + "             || 'GROUPPARENT, GV.GROUP_NAME, GV.COMPUTER_NAME, GV.USER_NAME, ALT.APP_NAME, ALT.BLOCKED_STATUS AS STATUS, ALT.START_TIME, ALT.END_TIME,' " +
                        Environment.NewLine + " 			|| 'ALT.TOTAL_TIME, GV.COMPUTER_ALIAS,ALT.ACTIVE_PERIOD ' " +
                        Environment.NewLine + "             || 'FROM  GROUP_USER_VIEW_BR GV LEFT JOIN  APP_LOG_TABLE ALT  ' " +
                        Environment.NewLine + "             || 'ON ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' " +
                        Environment.NewLine + "             || 'AND ( GV.COMPUTER_USER_ID IN ( '|| :STRCUID ||') ' " +
                        Environment.NewLine + "             || :STRRANGE ||' AND( '|| :STRTIME ||  ')'|| STR_EXCLUDE || ') ' " +
                        Environment.NewLine + "             || :STRCONDITION;  " +
                        Environment.NewLine + "           STR = STR || ' AND((' || STRTIME || ') OR ALT.START_TIME IS NULL)';     " +
                        Environment.NewLine + "          END " +
                        Environment.NewLine + "         /*STR = STR || ' AND(' || STRTIME || ')';*/ " +
                        Environment.NewLine + "         END " +
                        Environment.NewLine + "         ELSE " +
                        Environment.NewLine + "         BEGIN " +
                        Environment.NewLine + "          IF(STRURLTIMEOUT <>'') THEN " +
                        Environment.NewLine + "          BEGIN " +
                        Environment.NewLine + "          STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =GV.PARENT_ID) AS ' " +
                        Environment.NewLine + "               || 'GROUPPARENT, GV.GROUP_NAME, GV.COMPUTER_NAME, GV.USER_NAME, ALT.APP_NAME, ALT.BLOCKED_STATUS AS STATUS, ' " +
                        Environment.NewLine + " 			  || 'ALT.START_TIME, ALT.END_TIME, ALT.TOTAL_TIME, GV.COMPUTER_ALIAS,ALT.ACTIVE_PERIOD ' " +
                        Environment.NewLine + "               || 'FROM  GROUP_USER_VIEW_BR GV LEFT JOIN  APP_LOG_TABLE ALT   ' " +
                        Environment.NewLine + "               || 'ON ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' " +
                        Environment.NewLine + "               || 'AND ( GV.COMPUTER_USER_ID IN ( '|| :STRCUID ||') ' " +
                        Environment.NewLine + "               || :STRRANGE || :STRURLTIMEOUT ||') ' " +
                        Environment.NewLine + "               || STR_EXCLUDE || :STRCONDITION;  " +
                        Environment.NewLine + "          END " +
                        Environment.NewLine + "          ELSE " +
                        Environment.NewLine + "          BEGIN " +
                        Environment.NewLine + "          STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =GV.PARENT_ID) AS' " +
                        Environment.NewLine + "               || 'GROUPPARENT, GV.GROUP_NAME, GV.COMPUTER_NAME, GV.USER_NAME, ALT.APP_NAME, ALT.BLOCKED_STATUS AS STATUS, ' " +
                        Environment.NewLine + " 			  || 'ALT.START_TIME, ALT.END_TIME, ALT.TOTAL_TIME, GV.COMPUTER_ALIAS,ALT.ACTIVE_PERIOD ' " +
                        Environment.NewLine + "               || 'FROM  GROUP_USER_VIEW_BR GV LEFT JOIN  APP_LOG_TABLE ALT  '  " +
                        Environment.NewLine + "               || 'ON ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' " +
                        Environment.NewLine + "               || 'AND ( GV.COMPUTER_USER_ID IN ( ' || :STRCUID||') ' " +
                        Environment.NewLine + "               || :STRRANGE ||') ' " +
                        Environment.NewLine + "               || STR_EXCLUDE || :STRCONDITION;  " +
                        Environment.NewLine + "          END " +
                        Environment.NewLine + "         END " +
                        Environment.NewLine + "          IF (IDLE_TIME_STATUS = 1) THEN " +
                        Environment.NewLine + "          BEGIN " +
                        Environment.NewLine + "          IF(DISPLAY_IDLETIME_URLS = 0) THEN " +
                        Environment.NewLine + "          BEGIN " +
                        Environment.NewLine + "             STR = STR || ' AND (TOTAL_TIME < ' || :IDLE_TIME || ' OR TOTAL_TIME IS NULL)'; " +
                        Environment.NewLine + "          END " +
                        Environment.NewLine + "       END " +
                        Environment.NewLine + "       END " +
                        Environment.NewLine + "        ELSE IF(OMIT_DATA=1) THEN " +
                        Environment.NewLine + "       BEGIN " +
                        Environment.NewLine + "       /*OMIT USERS WITH NO DATA*/ " +
                        Environment.NewLine + "            STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' " +
                        Environment.NewLine + " \t\t\t\t|| 'GROUPPARENT, GV.GROUP_NAME, GV.COMPUTER_NAME, GV.USER_NAME, ALT.APP_NAME, ALT.BLOCKED_STATUS AS STATUS,' " +
                        Environment.NewLine + " \t\t\t\t|| 'ALT.START_TIME, ALT.END_TIME, ALT.TOTAL_TIME, GV.COMPUTER_ALIAS,ALT.ACTIVE_PERIOD ' " +
                        Environment.NewLine + " \t\t\t\t|| 'FROM  GROUP_USER_VIEW_BR GV , APP_LOG_TABLE ALT  '  " +
                        Environment.NewLine + " \t\t\t\t|| 'WHERE ALT.COMP_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION; " +
                        Environment.NewLine + "              IF (STRTIME <> '') THEN " +
                        Environment.NewLine + "             BEGIN " +
                        Environment.NewLine + "                  STR = STR || ' AND(' || STRTIME || ')'; " +
                        Environment.NewLine + "             END " +
                        Environment.NewLine + "             IF (APP_COUNT > 0) THEN " +
                        Environment.NewLine + "             BEGIN " +
                        Environment.NewLine + "                 STR = STR || ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALT.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0'; " +
                        Environment.NewLine + "             END " +
                        Environment.NewLine + "             IF (IDLE_TIME_STATUS = 1) THEN " +
                        Environment.NewLine + "             BEGIN " +
                        Environment.NewLine + "              IF(DISPLAY_IDLETIME_URLS = 0) THEN " +
                        Environment.NewLine + "              BEGIN " +
                        Environment.NewLine + "                STR = STR || ' AND TOTAL_TIME < ' || :IDLE_TIME; " +
                        Environment.NewLine + "              END " +
                        Environment.NewLine + "             END " +
                        Environment.NewLine + "       END " +
                        Environment.NewLine + "       STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT; " +
                        Environment.NewLine + "      FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " +
                        Environment.NewLine + "      :COMPUTERGROUPNAME, " +
                        Environment.NewLine + "      :COMPUTERNAME, " +
                        Environment.NewLine + "      :USERNAME, " +
                        Environment.NewLine + "      :APP_NAME, " +
                        Environment.NewLine + "      :STATUS, " +
                        Environment.NewLine + "      :START_TIME, " +
                        Environment.NewLine + "      :END_TIME, " +
                        Environment.NewLine + " 	 :TOTAL_TIME, " +
                        Environment.NewLine + "      :COMPUTER_ALIAS, " +
                        Environment.NewLine + "      :ACTIVEPERIOD " +
                        Environment.NewLine + "      DO " +
                        Environment.NewLine + "      BEGIN     " +
                        Environment.NewLine + "            SUSPEND; " +
                        Environment.NewLine + "      END " +
                        Environment.NewLine + "  END ";

            // The procedure returns one output row per joined row, carrying the group parent from
            // a correlated lookup on GROUP_TABLE, the view's names and alias, and the log entry's
            // name, BLOCKED_STATUS as STATUS, times and active period. With OMIT_DATA 0 those log
            // columns are NULL for users with no match.
            return strCommand;
        }

        /// <summary>
        /// Returns DDL for the per-computer application summary. It adds up ACTIVE_PERIOD from
        /// APP_LOG_TABLE_VIEW for each group, computer and application instead of listing log rows.
        /// STRSUBCONDITION follows 'FROM GROUP_PC_VIEW_BR GV' inside the IN subquery that picks the
        /// computer users, so it is '' or begins with WHERE. STRCONDITION and STRRANGE follow the
        /// same rules as in the detail reports.
        /// </summary>
        public string CREATE_SP_APP_SUMMARY_GET_PC_BR()
        {
            // APP_COUNT is read from EX_APP_TABLE first and reset to 0 when
            // ENABLE_APP_EXCLUDE_LIST is 0, so exclusion applies only with the flag on and the
            // list non-empty. 'ALTV.BLOCKED_STATUS <> 1' sits in the join, so blocked entries add
            // nothing to the totals. A NULL status also fails that test and is left out, which the
            // column default of 0 avoids. STRURLTIMEOUT keeps its starting '' through this body,
            // so the branches that test it for '' are the ones that build STR.
            strCommand = " CREATE PROCEDURE APP_SUMMARY_GET_PC_BR(STRCONDITION VARCHAR(31000),STRSUBCONDITION VARCHAR(23200),STRRANGE VARCHAR(2000),INTSORT INTEGER,STRSORT VARCHAR(5), " +
                        Environment.NewLine + "   STRSUNDAY VARCHAR(1300),STRMONDAY VARCHAR(1300),STRTUESDAY VARCHAR(1300),STRWEDNESDAY VARCHAR(1300),STRTHURSDAY VARCHAR(1300),STRFRIDAY VARCHAR(1300), " +
                        Environment.NewLine + "   STRSATURDAY VARCHAR(1300),IDLE_TIME_STATUS SMALLINT,DISPLAY_IDLETIME_URLS SMALLINT,IDLE_TIME INTEGER,OMIT_DATA SMALLINT) " +
                        Environment.NewLine + " RETURNS(COMPUTERGROUPID INTEGER,COMPUTERGROUPNAME VARCHAR(100),COMPUTERNAME VARCHAR(63),APPLNAME VARCHAR(1000),CAPPLNAME VARCHAR(1000),APPLDESC VARCHAR(1000), " +
                        Environment.NewLine + "   COMPUTER_ALIAS VARCHAR(63),ACTIVEPERIOD BIGINT) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " DECLARE VARIABLE APP_COUNT INTEGER; " +
                        Environment.NewLine + " DECLARE VARIABLE STR VARCHAR(32000); " +
                        Environment.NewLine + " DECLARE VARIABLE STRTIME VARCHAR(10000); " +
                        Environment.NewLine + " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); " +
                        Environment.NewLine + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " +
                        Environment.NewLine + " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " +
                        Environment.NewLine + " BEGIN  " +
                        Environment.NewLine + "       APP_COUNT = 0;  " +
                        Environment.NewLine + "       ENABLE_EXCLUDE_LST = 0;  " +
                        Environment.NewLine + "       STRTIME = '';  " +
                        Environment.NewLine + "       STRURLTIMEOUT='';  " +
                        Environment.NewLine + "       STR_EXCLUDE='';  " +
                        Environment.NewLine + "       " +
                        Environment.NewLine + "       /* EXCLUDE LIST */  " +
                        Environment.NewLine + "         " +
                        Environment.NewLine + "       SELECT COUNT(*) FROM EX_APP_TABLE INTO :APP_COUNT;  " +
                        Environment.NewLine + "       SELECT ENABLE_APP_EXCLUDE_LIST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " +
                        Environment.NewLine + "       IF (ENABLE_EXCLUDE_LST = 0) THEN  " +
                        Environment.NewLine + "       BEGIN  " +
                        Environment.NewLine + "            APP_COUNT = 0;  " +
                        Environment.NewLine + "       END  " +
                        Environment.NewLine + "           " +
                        Environment.NewLine + "       STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " +
                        Environment.NewLine + "       STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " +
                        Environment.NewLine + "       STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " +
                        Environment.NewLine + "       STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " +
                        Environment.NewLine + "       STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " +
                        Environment.NewLine + "       STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " +
                        Environment.NewLine + "       STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " +
                        Environment.NewLine + "    " +
                        Environment.NewLine + "         IF(OMIT_DATA=0) THEN  " +
                        Environment.NewLine + "         BEGIN  " +
                        Environment.NewLine + "         /* DO NOT OMIT USERS WITH NO DATA*/  " +
                        Environment.NewLine + "           IF (APP_COUNT > 0) THEN  " +
                        Environment.NewLine + "           BEGIN  " +
                        Environment.NewLine + "               STR_EXCLUDE= ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALTV.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0';  " +
                        Environment.NewLine + "           END  " +
                        Environment.NewLine + "       \t    /* IF (IDLE_TIME_STATUS = 1) THEN  " +
                        Environment.NewLine + "           BEGIN  " +
                        Environment.NewLine + "              IF(DISPLAY_IDLETIME_URLS = 0) THEN  " +
                        Environment.NewLine + "              BEGIN  " +
                        Environment.NewLine + "                STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " +
                        Environment.NewLine + "              END  " +
                        Environment.NewLine + "           END*/  " +
                        Environment.NewLine + "           IF (STRTIME <> '') THEN  " +
                        Environment.NewLine + "           BEGIN  " +
                        Environment.NewLine + "              IF(STRURLTIMEOUT ='') THEN  " +
                        Environment.NewLine + "              BEGIN  " +
                        Environment.NewLine + "               STR = 'SELECT GV.GROUP_ID,GV.GROUP_NAME,GV.COMPUTER_NAME,ALTV.APP_NAME,UPPER(ALTV.APP_NAME)AS CAPPLNAME,ALTV.APP_DESC,GV.COMPUTER_ALIAS,SUM(ALTV.ACTIVE_PERIOD) AS ACTIVEPERIOD '  " +
                        Environment.NewLine + "                 || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN APP_LOG_TABLE_VIEW ALTV '  " +
                        Environment.NewLine + "                 || 'ON ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID '  " +
                        Environment.NewLine + "                 || 'AND ALTV.BLOCKED_STATUS <> 1 '  " +
                        Environment.NewLine + "                 /*|| 'AND (GV.COMPUTER_USER_ID IN ('|| :STRCUID ||')'*/  " +
                        Environment.NewLine + "                 || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " +
                        Environment.NewLine + "                 || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE || ' ) '  " +
                        Environment.NewLine + "                 || :STRCONDITION;  " +
                        Environment.NewLine + "                   " +
                        Environment.NewLine + "                STR = STR || ' OR(' || STRTIME || ')';  " +
                        Environment.NewLine + "              END  " +
                        Environment.NewLine + "           END  " +
                        Environment.NewLine + "           ELSE  " +
                        Environment.NewLine + "           BEGIN  " +
                        Environment.NewLine + "              IF(STRURLTIMEOUT ='') THEN  " +
                        Environment.NewLine + "              BEGIN  " +
                        Environment.NewLine + "               STR = 'SELECT GV.GROUP_ID,GV.GROUP_NAME, GV.COMPUTER_NAME,ALTV.APP_NAME,UPPER(ALTV.APP_NAME)AS CAPPLNAME,ALTV.APP_DESC,GV.COMPUTER_ALIAS,SUM(ALTV.ACTIVE_PERIOD) AS ACTIVEPERIOD '  " +
                        Environment.NewLine + "                 || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN APP_LOG_TABLE_VIEW ALTV '  " +
                        Environment.NewLine + "                 || 'ON ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID '  " +
                        Environment.NewLine + "                 || 'AND ALTV.BLOCKED_STATUS <> 1 '  " +
                        Environment.NewLine + "                /* || 'AND (GV.COMPUTER_USER_ID IN ('|| :STRCUID ||')'*/  " +
                        Environment.NewLine + "                 || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " +
                        Environment.NewLine + "                 || :STRRANGE || :STRURLTIMEOUT ||') '  " +
                        Environment.NewLine + "                 || STR_EXCLUDE || :STRCONDITION;  " +
                        Environment.NewLine + "              END  " +
                        Environment.NewLine + "           END  " +
                        Environment.NewLine + "       \t  /* URL TIMEOUT */  " +
                        Environment.NewLine + "           /*IF (IDLE_TIME_STATUS = 1) THEN  " +
                        Environment.NewLine + "           BEGIN  " +
                        Environment.NewLine + "            IF(DISPLAY_IDLETIME_URLS = 0) THEN  " +
                        Environment.NewLine + "            BEGIN  " +
                        Environment.NewLine + "              STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " +
                        Environment.NewLine + "              STR = STR || ' OR SESSION_PERIOD < ' || :IDLE_TIME;  " +
                        Environment.NewLine + "            END  " +
                        Environment.NewLine + "           END*/  " +
                        Environment.NewLine + "             " +
                        Environment.NewLine + "         END  " +
                        Environment.NewLine + "         ELSE IF(OMIT_DATA=1) THEN  " +
                        Environment.NewLine + "         BEGIN  " +
                        Environment.NewLine + "         /*OMIT USERS WITH NO DATA*/  " +
                        Environment.NewLine + "              STR = 'SELECT GV.GROUP_ID,GV.GROUP_NAME, GV.COMPUTER_NAME,ALTV.APP_NAME,UPPER(ALTV.APP_NAME)AS CAPPLNAME,ALTV.APP_DESC,GV.COMPUTER_ALIAS,SUM(ALTV.ACTIVE_PERIOD) AS ACTIVEPERIOD '  " +
                        Environment.NewLine + "               || 'FROM GROUP_PC_VIEW_BR GV , APP_LOG_TABLE_VIEW ALTV '  " +
                        Environment.NewLine + "               || 'WHERE ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID '  " +
                        Environment.NewLine + "               || 'AND ALTV.BLOCKED_STATUS <> 1 '  " +
                        Environment.NewLine + "               || :STRCONDITION;  " +
                        Environment.NewLine + "                 " +
                        Environment.NewLine + "              IF (STRTIME <> '') THEN  " +
                        Environment.NewLine + "               BEGIN  " +
                        Environment.NewLine + "                    STR = STR || ' AND(' || STRTIME || ')';  " +
                        Environment.NewLine + "               END  " +
                        Environment.NewLine + "    " +
                        Environment.NewLine + "               IF (APP_COUNT > 0) THEN  " +
                        Environment.NewLine + "               BEGIN  " +
                        Environment.NewLine + "                   STR = STR || ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALTV.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0';  " +
                        Environment.NewLine + "               END  " +
                        Environment.NewLine + "    " +
                        Environment.NewLine + "                /* URL TIMEOUT */  " +
                        Environment.NewLine + "               /*IF (IDLE_TIME_STATUS = 1) THEN  " +
                        Environment.NewLine + "               BEGIN  " +
                        Environment.NewLine + "                IF(DISPLAY_IDLETIME_URLS = 0) THEN  " +
                        Environment.NewLine + "                BEGIN  " +
                        Environment.NewLine + "                  STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " +
                        Environment.NewLine + "                END  " +
                        Environment.NewLine + "               END*/  " +
                        Environment.NewLine + "         END  " +
                        Environment.NewLine + "       " +
                        Environment.NewLine + "      STR = STR || ' GROUP BY GV.GROUP_ID,GV.GROUP_NAME,GV.COMPUTER_NAME,ALTV.APP_NAME,CAPPLNAME,ALTV.APP_DESC,GV.COMPUTER_ALIAS ORDER BY 3, ' || :INTSORT || ' ' || :STRSORT;  " +
                        Environment.NewLine + "    " +
                        Environment.NewLine + "      FOR EXECUTE STATEMENT (STR) INTO :COMPUTERGROUPID,:COMPUTERGROUPNAME,:COMPUTERNAME,:APPLNAME,:CAPPLNAME,:APPLDESC,:COMPUTER_ALIAS,:ACTIVEPERIOD  " +
                        Environment.NewLine + "      DO  " +
                        Environment.NewLine + "      BEGIN  " +
                        Environment.NewLine + "        SUSPEND;  " +
                        Environment.NewLine + "      END  " +
                        Environment.NewLine + "  END; ";

            // GROUP BY repeats every non-aggregated select item, using the alias CAPPLNAME for the
            // upper-cased name. Because APP_NAME is grouped too, 'Word' and 'WORD' stay separate
            // rows that share one CAPPLNAME. ORDER BY puts column 3, the computer name, first and
            // then INTSORT and STRSORT; for example, INTSORT 8 with 'DESC' lists each computer's
            // largest totals first.
            return strCommand;
        }

        /// <summary>
        /// Returns DDL for the per-user version of the summary. It groups by user group and user
        /// name over GROUP_USER_VIEW_BR and has no computer name or alias columns. STRSUBCONDITION
        /// goes after 'FROM GROUP_USER_VIEW_BR GV' inside the IN subquery, so it is '' or begins
        /// with WHERE.
        /// </summary>
        public string CREATE_SP_APP_SUMMARY_GET_USER_BR()
        {
            // Take a user with two unblocked 'excel.exe' rows whose ACTIVE_PERIOD values are 300
            // and 200. The query yields one row with ACTIVEPERIOD 500, and a third row with
            // BLOCKED_STATUS 1 adds nothing. Days are wrapped and ORed as in the detail reports.
            // In the OMIT_DATA 0 branches, the day test sits inside the join, so users without
            // matching rows still appear with a NULL total. With OMIT_DATA 1 the inner join drops
            // them.
            strCommand = " CREATE PROCEDURE APP_SUMMARY_GET_USER_BR(STRCONDITION VARCHAR(31000),STRSUBCONDITION VARCHAR(23200),STRRANGE VARCHAR(2000),INTSORT INTEGER,STRSORT VARCHAR(5), " +
                        Environment.NewLine + "   STRSUNDAY VARCHAR(1300),STRMONDAY VARCHAR(1300),STRTUESDAY VARCHAR(1300),STRWEDNESDAY VARCHAR(1300),STRTHURSDAY VARCHAR(1300),STRFRIDAY VARCHAR(1300),STRSATURDAY VARCHAR(1300), " +
                        Environment.NewLine + "   IDLE_TIME_STATUS SMALLINT,DISPLAY_IDLETIME_URLS SMALLINT,IDLE_TIME INTEGER,OMIT_DATA SMALLINT) " +
                        Environment.NewLine + " RETURNS(USERGROUPID INTEGER,USERGROUPNAME VARCHAR(100),USERNAME VARCHAR(192),APPLNAME VARCHAR(1000),CAPPLNAME VARCHAR(1000),APPLDESC VARCHAR(1000),ACTIVEPERIOD BIGINT) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " DECLARE VARIABLE APP_COUNT INTEGER; " +
                        Environment.NewLine + " DECLARE VARIABLE STR VARCHAR(32000); " +
                        Environment.NewLine + " DECLARE VARIABLE STRTIME VARCHAR(10000); " +
                        Environment.NewLine + " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); " +
                        Environment.NewLine + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " +
                        Environment.NewLine + " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " +
                        Environment.NewLine + " BEGIN  " +
                        Environment.NewLine + "       APP_COUNT = 0;  " +
                        Environment.NewLine + "       ENABLE_EXCLUDE_LST = 0;  " +
                        Environment.NewLine + "       STRTIME = '';  " +
                        Environment.NewLine + "       STRURLTIMEOUT='';  " +
                        Environment.NewLine + "       STR_EXCLUDE='';  " +
                        Environment.NewLine + "    " +
                        Environment.NewLine + "       /* EXCLUDE LIST */  " +
                        Environment.NewLine + "       SELECT COUNT(*) FROM EX_APP_TABLE INTO :APP_COUNT;  " +
                        Environment.NewLine + "       SELECT ENABLE_APP_EXCLUDE_LIST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " +
                        Environment.NewLine + "       IF (ENABLE_EXCLUDE_LST = 0) THEN  " +
                        Environment.NewLine + "       BEGIN  " +
                        Environment.NewLine + "            APP_COUNT = 0;  " +
                        Environment.NewLine + "       END  " +
                        Environment.NewLine + "        " +
                        Environment.NewLine + "       STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " +
                        Environment.NewLine + "       STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " +
                        Environment.NewLine + "       STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " +
                        Environment.NewLine + "       STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " +
                        Environment.NewLine + "       STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " +
                        Environment.NewLine + "       STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " +
                        Environment.NewLine + "       STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " +
                        Environment.NewLine + "  	  " +
                        Environment.NewLine + "        IF(OMIT_DATA=0) THEN  " +
                        Environment.NewLine + "         BEGIN  " +
                        Environment.NewLine + "         /* DO NOT OMIT USERS WITH NO DATA*/  " +
                        Environment.NewLine + "            IF (APP_COUNT > 0) THEN  " +
                        Environment.NewLine + "             BEGIN  " +
                        Environment.NewLine + "                STR_EXCLUDE = ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALTV.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0';  " +
                        Environment.NewLine + "             END  " +
                        Environment.NewLine + "             /*IF (IDLE_TIME_STATUS = 1) THEN  " +
                        Environment.NewLine + "             BEGIN  " +
                        Environment.NewLine + "                IF(DISPLAY_IDLETIME_URLS = 0) THEN  " +
                        Environment.NewLine + "                BEGIN  " +
                        Environment.NewLine + "                  STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " +
                        Environment.NewLine + "                END  " +
                        Environment.NewLine + "             END	*/  " +
                        Environment.NewLine + "             IF (STRTIME <> '') THEN  " +
                        Environment.NewLine + "             BEGIN               " +
                        Environment.NewLine + "                STR = 'SELECT GV.GROUP_ID, GV.GROUP_NAME, GV.USER_NAME,ALTV.APP_NAME,UPPER(ALTV.APP_NAME)AS CAPPLNAME,ALTV.APP_DESC,SUM(ALTV.ACTIVE_PERIOD) AS ACTIVEPERIOD '  " +
                        Environment.NewLine + "                  || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN APP_LOG_TABLE_VIEW ALTV  '  " +
                        Environment.NewLine + "                  || 'ON ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID '  " +
                        Environment.NewLine + "                  || 'AND BLOCKED_STATUS <> 1 '  " +
                        Environment.NewLine + "                 /* || 'AND (GV.COMPUTER_USER_ID IN ('|| :STRCUID ||') '*/  " +
                        Environment.NewLine + "                  || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " +
                        Environment.NewLine + "                  || :STRRANGE || ' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE || ')'                   " +
                        Environment.NewLine + "                  || :STRCONDITION ;  " +
                        Environment.NewLine + "                 " +
                        Environment.NewLine + "                /*STR = STR || ' OR (' || STRTIME || ')';*/  " +
                        Environment.NewLine + "                              " +
                        Environment.NewLine + "                /*STR = STR || ' AND(' || STRTIME || ')';*/  " +
                        Environment.NewLine + "             END  " +
                        Environment.NewLine + "             ELSE  " +
                        Environment.NewLine + "             BEGIN                " +
                        Environment.NewLine + "                STR = 'SELECT GV.GROUP_ID, GV.GROUP_NAME, GV.USER_NAME,ALTV.APP_NAME,UPPER(ALTV.APP_NAME)AS CAPPLNAME,ALTV.APP_DESC,SUM(ALTV.ACTIVE_PERIOD) AS ACTIVEPERIOD '  " +
                        Environment.NewLine + "                  || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN APP_LOG_TABLE_VIEW ALTV  '  " +
                        Environment.NewLine + "                  || 'ON ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID '  " +
                        Environment.NewLine + "                  || 'AND BLOCKED_STATUS <> 1 '  " +
                        Environment.NewLine + "                 /* || ' AND (GV.COMPUTER_USER_ID IN ('|| :STRCUID ||') ' */  " +
                        Environment.NewLine + "                  || ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION||') '  " +
                        Environment.NewLine + "                  || :STRRANGE || :STRURLTIMEOUT ||') '  " +
                        Environment.NewLine + "                  || STR_EXCLUDE || :STRCONDITION;   " +
                        Environment.NewLine + "                   " +
                        Environment.NewLine + "                               " +
                        Environment.NewLine + "             END  " +
                        Environment.NewLine + "  		   /* URL TIMEOUT */  " +
                        Environment.NewLine + "            /* IF (IDLE_TIME_STATUS = 1) THEN  " +
                        Environment.NewLine + "             BEGIN  " +
                        Environment.NewLine + "              IF(DISPLAY_IDLETIME_URLS = 0) THEN  " +
                        Environment.NewLine + "              BEGIN  " +
                        Environment.NewLine + "                 STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " +
                        Environment.NewLine + "                 STR = STR || ' OR SESSION_PERIOD < ' || :IDLE_TIME;  " +
                        Environment.NewLine + "              END  " +
                        Environment.NewLine + "             END */  " +
                        Environment.NewLine + "         END  " +
                        Environment.NewLine + "         ELSE IF(OMIT_DATA=1) THEN  " +
                        Environment.NewLine + "         BEGIN  " +
                        Environment.NewLine + "         /*OMIT USERS WITH NO DATA*/  " +
                        Environment.NewLine + "         		 STR = 'SELECT GV.GROUP_ID, GV.GROUP_NAME, GV.USER_NAME,ALTV.APP_NAME,UPPER(ALTV.APP_NAME)AS CAPPLNAME,ALTV.APP_DESC,SUM(ALTV.ACTIVE_PERIOD) AS ACTIVEPERIOD '  " +
                        Environment.NewLine + "            || 'FROM GROUP_USER_VIEW_BR GV, APP_LOG_TABLE_VIEW ALTV  '  " +
                        Environment.NewLine + "            || 'WHERE ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID '  " +
                        Environment.NewLine + "            || 'AND BLOCKED_STATUS <> 1 '  " +
                        Environment.NewLine + "            || :STRCONDITION;  " +
                        Environment.NewLine + "              " +
                        Environment.NewLine + "             IF (STRTIME <> '') THEN  " +
                        Environment.NewLine + "             BEGIN  " +
                        Environment.NewLine + "                  STR = STR || ' AND(' || STRTIME || ')';  " +
                        Environment.NewLine + "             END  " +
                        Environment.NewLine + "    " +
                        Environment.NewLine + "             IF (APP_COUNT > 0) THEN  " +
                        Environment.NewLine + "             BEGIN  " +
                        Environment.NewLine + "                 STR = STR || ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALTV.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0';  " +
                        Environment.NewLine + "             END  " +
                        Environment.NewLine + "    " +
                        Environment.NewLine + "               /* URL TIMEOUT */  " +
                        Environment.NewLine + "           /*  IF (IDLE_TIME_STATUS = 1) THEN  " +
                        Environment.NewLine + "             BEGIN  " +
                        Environment.NewLine + "              IF(DISPLAY_IDLETIME_URLS = 0) THEN  " +
                        Environment.NewLine + "              BEGIN  " +
                        Environment.NewLine + "                STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " +
                        Environment.NewLine + "              END  " +
                        Environment.NewLine + "             END*/  " +
                        Environment.NewLine + "         END  " +
                        Environment.NewLine + "       " +
                        Environment.NewLine + "       STR = STR || ' GROUP BY GV.GROUP_ID, GV.GROUP_NAME, GV.USER_NAME,ALTV.APP_NAME,CAPPLNAME,ALTV.APP_DESC ORDER BY 3, ' || :INTSORT || ' ' || :STRSORT;  " +
                        Environment.NewLine + "    " +
                        Environment.NewLine + "       FOR EXECUTE STATEMENT (STR) INTO  :USERGROUPID,:USERGROUPNAME,:USERNAME,:APPLNAME,:CAPPLNAME,:APPLDESC,:ACTIVEPERIOD  " +
                        Environment.NewLine + "       DO  " +
                        Environment.NewLine + "       BEGIN  " +
                        Environment.NewLine + "        SUSPEND;  " +
                        Environment.NewLine + "       END  " +
                        Environment.NewLine + "  END; ";

            // ORDER BY starts with column 3, the user name, then INTSORT and STRSORT. Both are
            // spliced in as text, so INTSORT must be one of the seven positions and STRSORT a
            // valid direction or ''.
            return strCommand;
        }

        public string CREATE_SERVICE_SETTINGS_TABLE()
        {
            // The fragments carry no Environment.NewLine; each starts with spaces, so the tokens
            // stay separated once joined. SETTINGS_ID is the primary key, and the other statements
            // here only ever address the row with ID 1. Every failure column defaults to 0.
            string strCommand1 = " CREATE TABLE SERVICE_SETTINGS_TABLE (SETTINGS_ID SMALLINT NOT NULL PRIMARY KEY," +
                        "  AUTO_DELAY_MODE SMALLINT DEFAULT '0'," +
                        "  FIRST_FAILURE SMALLINT DEFAULT '0'," +
                        "  SECOND_FAILURE SMALLINT DEFAULT '0'," +
                        "  SUBSEQUENT_FAILURE SMALLINT DEFAULT '0'); ";

            return strCommand1;
        }

        public string INSERT_SERVICE_SETTINGS_VALUES()
        {
            // Values are positional in table-column order: SETTINGS_ID 1, AUTO_DELAY_MODE 0, and
            // FIRST_FAILURE, SECOND_FAILURE and SUBSEQUENT_FAILURE each 1. Running this twice
            // violates the primary key. It must also run before SERVICE_SETTINGS_PUT_DETAILS is
            // first called, since that procedure only updates row 1 and never inserts it.
            string strCommand1 = "INSERT INTO SERVICE_SETTINGS_TABLE VALUES(1,0,1,1,1);";

            return strCommand1;
        }

        public string ALTER_EMAIL_SETTINGS_TABLE()
        {
            // Adds LOGON_SECURE_PASSWD with default 0. SPEMAIL_GET_SETTINGS_BR and
            // SPEMAIL_SET_SETTINGS_BR both name this column, so this statement must run before
            // either of theirs. Adding the column a second time is rejected.
            string strCommand1 = "ALTER TABLE EMAIL_SETTINGS_TABLE ADD LOGON_SECURE_PASSWD SMALLINT DEFAULT '0'";

            return strCommand1;
        }

        public string ALTER_SETTINGS_TABLE()
        {
            // Adds CHECK_VERSION_UPDATE with default 0. UPDATE_SETTINGS_TABLE and both
            // SETTINGS_*_CHECK_UPDATE procedures name this column and need it to exist first.
            string strCommand1 = "ALTER TABLE SETTINGS_TABLE ADD CHECK_VERSION_UPDATE SMALLINT DEFAULT '0'";

            return strCommand1;
        }

        public string UPDATE_SETTINGS_TABLE()
        {
            // No WHERE clause, so every settings row is set to 1 whatever the column default is.
            // The setting therefore reads as on after this upgrade until SETTINGS_SET_CHECK_UPDATE
            // changes it.
            string strCommand1 = "UPDATE SETTINGS_TABLE SET CHECK_VERSION_UPDATE=1;";

            return strCommand1;
        }

        public string ALTER_GROUP_BYPASS_GET_EXE_NAMES_BC()
        {
            // Rewrites the existing procedure to list one EXE_NAME row for each
            // GROUP_BYPASS_EXE_TABLE entry belonging to GROUP_ID, in no defined order. A group
            // with no entries yields no rows.
            string strCommand1 = " ALTER PROCEDURE GROUP_BYPASS_GET_EXE_NAMES_BC( " +
                        Environment.NewLine + "   GROUP_ID INTEGER) " +
                        Environment.NewLine + " RETURNS( " +
                        Environment.NewLine + "   EXE_NAME VARCHAR(100)) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + "  " +
                        Environment.NewLine + " BEGIN " +
                        Environment.NewLine + " 	FOR SELECT EXE_NAME FROM GROUP_BYPASS_EXE_TABLE WHERE GROUP_ID=:GROUP_ID " +
                        Environment.NewLine + "          INTO :EXE_NAME " +
                        Environment.NewLine + "           DO " +
                        Environment.NewLine + "           BEGIN " +
                        Environment.NewLine + "            SUSPEND; " +
                        Environment.NewLine + "           END " +
                        Environment.NewLine + " END ";

            return strCommand1;
        }

        public string SPGET_BYPASS_DEFAULT_APPLN_BC()
        {
            // Lists every BYPASS_COMMON_TABLE row as BID, EXE_NAME and EXE_DESC, one output row
            // each and with no filter. The table must exist before the procedure can be created.
            string strCommand1 = " CREATE PROCEDURE GET_BYPASS_DEFAULT_APPLN_BC " +
                        Environment.NewLine + " RETURNS( " +
                        Environment.NewLine + "   BID SMALLINT, " +
                        Environment.NewLine + "   EXE_NAME VARCHAR(100), " +
                        Environment.NewLine + "   EXE_DESC VARCHAR(200)) " +
                        Environment.NewLine + " AS " +
                        Environment.NewLine + " BEGIN " +
                        Environment.NewLine + "   /* Procedure body */ " +
                        Environment.NewLine + "   FOR SELECT BID,EXE_NAME,EXE_DESC FROM BYPASS_COMMON_TABLE INTO :BID,:EXE_NAME,:EXE_DESC " +
                        Environment.NewLine + "   DO " +
                        Environment.NewLine + "   BEGIN " +
                        Environment.NewLine + "   SUSPEND; " +
                        Environment.NewLine + "   END " +
                        Environment.NewLine + " END ";
            return strCommand1;
        }

        public string SPSERVICE_SETTINGS_GET_DETAILS()
        {
            // Returns the four service-settings values for the requested SETTINGS_ID. When no row
            // has that ID, the outputs stay NULL and SUSPEND still returns one row. The outputs
            // use shorter names than the columns, so callers must read AUTO_DELAY, FIRST_FAIL,
            // SECOND_FAIL and SUBSEQUENT.
            string strCommand1 = " CREATE PROCEDURE SERVICE_SETTINGS_GET_DETAILS( " +
                        " SETTINGS_ID SMALLINT) " +
                        " RETURNS( " +
                        " AUTO_DELAY SMALLINT, FIRST_FAIL SMALLINT, SECOND_FAIL SMALLINT, SUBSEQUENT SMALLINT) " +
                        " AS " +
                        " BEGIN " +
                        "   SELECT AUTO_DELAY_MODE,FIRST_FAILURE,SECOND_FAILURE,SUBSEQUENT_FAILURE " +
                        "    FROM SERVICE_SETTINGS_TABLE WHERE " +
                        "    SETTINGS_ID=:SETTINGS_ID INTO :AUTO_DELAY,:FIRST_FAIL,:SECOND_FAIL,:SUBSEQUENT; " +
                        "   SUSPEND; " +
                        " END ";

            return strCommand1;
        }

        public string SPSERVICE_SETTINGS_PUT_DETAILS()
        {
            // The WHERE is fixed to SETTINGS_ID = 1, so the four values always go to the row
            // inserted by INSERT_SERVICE_SETTINGS_VALUES; if that row is missing, nothing is
            // stored. There is no SUSPEND, so callers invoke it with EXECUTE PROCEDURE rather than
            // selecting from it.
            string strCommand1 = " CREATE PROCEDURE SERVICE_SETTINGS_PUT_DETAILS( " +
                        " AUTO_DELAY_MODE SMALLINT,FIRST_FAILURE SMALLINT, " +
                        " SECOND_FAILURE SMALLINT, " +
                        " SUBSEQUENT_FAILURE SMALLINT) " +
                        " AS " +
                        " BEGIN " +
                        "   UPDATE SERVICE_SETTINGS_TABLE SET AUTO_DELAY_MODE=:AUTO_DELAY_MODE,FIRST_FAILURE=:FIRST_FAILURE, " +
                        "   SECOND_FAILURE=:SECOND_FAILURE,SUBSEQUENT_FAILURE=:SUBSEQUENT_FAILURE WHERE SETTINGS_ID=1; " +
                        " END ";

            return strCommand1;
        }

        public string SPEMAIL_GET_SETTINGS_BR()
        {
            // Rewrites the existing procedure so that LOGON_SECURE_PASSWD is returned between
            // LOGON_SETTING and SERVER_TYPE. INTO assigns by position, so the SELECT column list
            // and the INTO list must keep the same order as each other. The procedure reads only
            // the row with SETTINGS_ID 1; without it, one all-NULL row is returned.
            string strCommand1 = " ALTER PROCEDURE EMAIL_GET_SETTINGS_BR " +
                                " RETURNS( " +
                                "   DISPLAY_NAME VARCHAR(100), " +
                                "   EMAIL_ADDRESS VARCHAR(100), " +
                                "   EMAIL_PWD VARCHAR(100), " +
                                "   SMTP_SERVER VARCHAR(100), " +
                                "   PORT INTEGER, " +
                                "   AUTHENTICATE SMALLINT, " +
                                "   AUTH_USERNAME VARCHAR(50), " +
                                "   AUTH_PWD VARCHAR(20), " +
                                "   EMAIL_BODY VARCHAR(500), " +
                                "   SMTP_AUTH SMALLINT, " +
                                "   TRANSFER_ENCODING SMALLINT, " +
                                "   LOGON_SETTING SMALLINT, " +
                                "   LOGON_SECURE_PASSWD SMALLINT, " +
                                "   SERVER_TYPE VARCHAR(5)) " +
                                " AS " +
                                " BEGIN " +
                                "   SELECT DISPLAY_NAME, " +
                                "  EMAIL_ADDRESS, EMAIL_PWD, SMTP_SERVER, PORT, AUTHENTICATE, AUTH_USERNAME, " +
                                "   AUTH_PWD,EMAIL_BODY,SMTP_AUTH,TRANSFER_ENCODING,LOGON_SETTING,LOGON_SECURE_PASSWD, " +
                                " SERVER_TYPE FROM EMAIL_SETTINGS_TABLE " +
                                "  WHERE SETTINGS_ID = 1 INTO " +
                                "  :DISPLAY_NAME,:EMAIL_ADDRESS, :EMAIL_PWD, :SMTP_SERVER, :PORT, :AUTHENTICATE, :AUTH_USERNAME, " +
                                "    :AUTH_PWD,:EMAIL_BODY,:SMTP_AUTH,:TRANSFER_ENCODING,:LOGON_SETTING,:LOGON_SECURE_PASSWD,:SERVER_TYPE; " +
                                "  SUSPEND; " +
                                " END; ";

            return strCommand1;
        }

        public string SPEMAIL_SET_SETTINGS_BR()
        {
            // Every column of email settings row 1 is overwritten, including LOGON_SECURE_PASSWD,
            // which is now the twelfth parameter. SERVER_TYPE defaults to 'SMTP' when omitted.
            // EMAIL_BODY is not a parameter and keeps its stored value. If row 1 is missing, the
            // update changes nothing and raises no error.
            string strCommand1 = " ALTER PROCEDURE EMAIL_SET_SETTINGS_BR( " +
                                "   DISPLAY_NAME VARCHAR(100), " +
                                "   EMAIL_ADDRESS VARCHAR(100), " +
                                "   EMAIL_PWD VARCHAR(100), " +
                                "   SMTP_SERVER VARCHAR(255), " +
                                "   PORT INTEGER, " +
                                "   AUTHENTICATE SMALLINT, " +
                                "   AUTH_USERNAME VARCHAR(100), " +
                                "   AUTH_PWD VARCHAR(100), " +
                                "   SMTP_AUTH SMALLINT, " +
                                "   TRANSFER_ENCODING SMALLINT, " +
                                "   LOGON_SETTING SMALLINT, " +
                                "   LOGON_SECURE_PASSWD SMALLINT, " +
                                "   SERVER_TYPE VARCHAR(5) DEFAULT 'SMTP') " +
                                " AS " +
                                " BEGIN " +
                                "   UPDATE EMAIL_SETTINGS_TABLE SET DISPLAY_NAME = :DISPLAY_NAME, EMAIL_ADDRESS = " +
                                "  :EMAIL_ADDRESS, EMAIL_PWD = :EMAIL_PWD, " +
                                " SMTP_SERVER = :SMTP_SERVER, PORT = :PORT, AUTHENTICATE = " +
                                "  :AUTHENTICATE,AUTH_USERNAME = :AUTH_USERNAME, " +
                                " AUTH_PWD = :AUTH_PWD, " +
                                " SMTP_AUTH=:SMTP_AUTH, TRANSFER_ENCODING=:TRANSFER_ENCODING, LOGON_SETTING=:LOGON_SETTING , " +
                                " LOGON_SECURE_PASSWD=:LOGON_SECURE_PASSWD, " +
                                " SERVER_TYPE = :SERVER_TYPE WHERE SETTINGS_ID = 1; " +
                                "  SUSPEND; " +
                                "  END; ";

            return strCommand1;
        }

        public string SPSETTINGS_GET_CHECK_UPDATE()
        {
            // Returns CHECK_VERSION_UPDATE from the single settings row. Like the other singleton
            // reads here, it returns NULL for an empty table and fails when the table has more
            // than one row.
            String UpdateCommand = " CREATE PROCEDURE SETTINGS_GET_CHECK_UPDATE " +
                                Environment.NewLine + " RETURNS( " +
                                Environment.NewLine + " UPDATE_STATUS SMALLINT) " +
                                Environment.NewLine + " AS " +
                                Environment.NewLine + " BEGIN " +
                                Environment.NewLine + " SELECT CHECK_VERSION_UPDATE FROM SETTINGS_TABLE INTO :UPDATE_STATUS; " +
                                Environment.NewLine + " SUSPEND; " +
                                Environment.NewLine + " END; ";

            return UpdateCommand;
        }


        public string SPSETTINGS_SET_CHECK_UPDATE()
        {
            // Writes the flag to every settings row because there is no WHERE. Any SMALLINT is
            // accepted without a range check.
            string UpdateCommand = " CREATE PROCEDURE SETTINGS_SET_CHECK_UPDATE( " +
                                    Environment.NewLine + " CHECK_VERSION_UPDATE SMALLINT) " +
                                    Environment.NewLine + " AS " +
                                    Environment.NewLine + " BEGIN " +
                                    Environment.NewLine + " UPDATE SETTINGS_TABLE SET CHECK_VERSION_UPDATE=:CHECK_VERSION_UPDATE; " +
                                    Environment.NewLine + " SUSPEND; " +
                                    Environment.NewLine + " END; ";

            return UpdateCommand;
        }

        /// <summary>
        /// Returns DDL that rewrites the per-computer visited-sites report. It has the same
        /// dynamic-SQL shape as the application reports but runs over URL_LOG_TABLE. It picks users
        /// through a subquery on COMPUTER_USER_TABLE filtered by STRSUBCONDITION, so that fragment
        /// is '' or starts with WHERE. It also adds a per-row DISPLAY_IDLE_TIME output.
        /// </summary>
        public string AlterSP_Site_Visited_PCMODE_BR()
        {
            // Take IDLE_TIME_STATUS 1, DISPLAY_IDLETIME_URLS 0, IDLE_TIME 300 and OMIT_DATA 0.
            // STRURLTIMEOUT becomes ' AND SESSION_PERIOD < 300' inside the join, and STR later
            // gains ' AND (SESSION_PERIOD < 300 OR SESSION_PERIOD IS NULL)'. Visits of 300 or more
            // drop out while users without visits remain. With DISPLAY_IDLETIME_URLS 1 nothing is
            // filtered. Instead, each row's DISPLAY_IDLE_TIME is reset to 0 and set to 1 when
            // SESSIONPERIOD exceeds IDLE_TIME: 450 gives 1, 300 gives 0. The reset matters because
            // outputs keep the previous row's values.
            string strCommand2 = " ALTER PROCEDURE SITES_VISITED_GET_PCMODE_BR(" +
                    Environment.NewLine + "   STRCONDITION VARCHAR(31000)," +
                    Environment.NewLine + "   STRSUBCONDITION VARCHAR(23200)," +
                    Environment.NewLine + "   STRRANGE VARCHAR(2000)," +
                    Environment.NewLine + "   INTSORT INTEGER," +
                    Environment.NewLine + "   STRSORT VARCHAR(5)," +
                    Environment.NewLine + "   STRSUNDAY VARCHAR(1300)," +
                    Environment.NewLine + "   STRMONDAY VARCHAR(1300)," +
                    Environment.NewLine + "   STRTUESDAY VARCHAR(1300)," +
                    Environment.NewLine + "   STRWEDNESDAY VARCHAR(1300)," +
                    Environment.NewLine + "   STRTHURSDAY VARCHAR(1300)," +
                    Environment.NewLine + "   STRFRIDAY VARCHAR(1300)," +
                    Environment.NewLine + "   STRSATURDAY VARCHAR(1300)," +
                    Environment.NewLine + "   IDLE_TIME_STATUS SMALLINT," +
                    Environment.NewLine + "   DISPLAY_IDLETIME_URLS SMALLINT," +
                    Environment.NewLine + "   IDLE_TIME INTEGER," +
                    Environment.NewLine + "   OMIT_DATA SMALLINT)" +
                    Environment.NewLine + " RETURNS(" +
                    Environment.NewLine + "   GROUPPARENT VARCHAR(100)," +
                    Environment.NewLine + "   COMPUTERGROUPNAME VARCHAR(100)," +
                    Environment.NewLine + "   COMPUTERNAME VARCHAR(63)," +
                    Environment.NewLine + "   USERNAME VARCHAR(192)," +
                    Environment.NewLine + "   URL VARCHAR(257)," +
                    Environment.NewLine + "   VISITEDTIME TIMESTAMP," +
                    Environment.NewLine + "   SESSIONPERIOD INTEGER," +
                    Environment.NewLine + "   DISPLAY_IDLE_TIME SMALLINT," +
                    Environment.NewLine + "   COMPUTER_ALIAS VARCHAR(63)," +
                    Environment.NewLine + "   ACTIVEPERIOD INTEGER)" +
                    Environment.NewLine + " AS" +
                    Environment.NewLine + " DECLARE VARIABLE URL_COUNT INTEGER;" +
                    Environment.NewLine + " DECLARE VARIABLE STR VARCHAR(32000);" +
                    Environment.NewLine + " DECLARE VARIABLE STRTIME VARCHAR(10000);" +
                    Environment.NewLine + " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000);" +
                    Environment.NewLine + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;" +
                    Environment.NewLine + " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000);" +
                    Environment.NewLine + " BEGIN" +
                    Environment.NewLine + "      URL_COUNT = 0;" +
                    Environment.NewLine + "      ENABLE_EXCLUDE_LST = 0;" +
                    Environment.NewLine + "      STRTIME = '';" +
                    Environment.NewLine + "      STRURLTIMEOUT='';" +
                    Environment.NewLine + "      STR_EXCLUDE='';" +
                    Environment.NewLine + "      /* EXCLUDE LIST */" +
                    Environment.NewLine + "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;" +
                    Environment.NewLine + "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;" +
                    Environment.NewLine + "      IF (ENABLE_EXCLUDE_LST = 0) THEN" +
                    Environment.NewLine + "      BEGIN" +
                    Environment.NewLine + "           URL_COUNT = 0;" +
                    Environment.NewLine + "      END" +
                    Environment.NewLine + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);" +
                    Environment.NewLine + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);" +
                    Environment.NewLine + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);" +
                    Environment.NewLine + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);" +
                    Environment.NewLine + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);" +
                    Environment.NewLine + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);" +
                    Environment.NewLine + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);" +
                    Environment.NewLine + "      IF(OMIT_DATA=0) THEN" +
                    Environment.NewLine + "      BEGIN" +
                    Environment.NewLine + "      /* DO NOT OMIT USERS WITH NO DATA*/" +
                    Environment.NewLine + "        IF (URL_COUNT > 0) THEN" +
                    Environment.NewLine + "        BEGIN" +
                    Environment.NewLine + "            STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';" +
                    Environment.NewLine + "        END" +
                    Environment.NewLine + "        IF (IDLE_TIME_STATUS = 1) THEN" +
                    Environment.NewLine + "        BEGIN" +
                    Environment.NewLine + "         IF(DISPLAY_IDLETIME_URLS = 0) THEN" +
                    Environment.NewLine + "         BEGIN" +
                    Environment.NewLine + "           STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;" +
                    Environment.NewLine + "         END" +
                    Environment.NewLine + "        END" +
                    Environment.NewLine + "        IF (STRTIME <> '') THEN" +
                    Environment.NewLine + "        BEGIN" +
                    Environment.NewLine + "         IF(STRURLTIMEOUT <>'') THEN" +
                    Environment.NewLine + "         BEGIN" +
                    Environment.NewLine + "          STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =PARENT_ID) AS '" +
                    Environment.NewLine + "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '" +
                    Environment.NewLine + "            || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '" +
                    Environment.NewLine + "            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '" +
                    Environment.NewLine + "            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT '|| :STRSUBCONDITION ||') '" +
                    Environment.NewLine + "            || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE ||' ) '" +
                    Environment.NewLine + "            || :STRCONDITION; " +
                    Environment.NewLine + "          STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)';    " +
                    Environment.NewLine + "         END" +
                    Environment.NewLine + "         ELSE" +
                    Environment.NewLine + "         BEGIN" +
                    Environment.NewLine + "          STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =PARENT_ID) AS'" +
                    Environment.NewLine + "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '" +
                    Environment.NewLine + "            || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '" +
                    Environment.NewLine + "            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '" +
                    Environment.NewLine + "            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT  '|| :STRSUBCONDITION ||') '" +
                    Environment.NewLine + "            || :STRRANGE ||' AND( '|| :STRTIME ||  ')'|| STR_EXCLUDE || ') '" +
                    Environment.NewLine + "            || :STRCONDITION; " +
                    Environment.NewLine + "          STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)';    " +
                    Environment.NewLine + "         END" +
                    Environment.NewLine + "        /*STR = STR || ' AND(' || STRTIME || ')';*/" +
                    Environment.NewLine + "        END" +
                    Environment.NewLine + "        ELSE" +
                    Environment.NewLine + "        BEGIN" +
                    Environment.NewLine + "         IF(STRURLTIMEOUT <>'') THEN" +
                    Environment.NewLine + "         BEGIN" +
                    Environment.NewLine + "         STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =PARENT_ID) AS'" +
                    Environment.NewLine + "              || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '" +
                    Environment.NewLine + "              || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '" +
                    Environment.NewLine + "              || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '" +
                    Environment.NewLine + "              || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT '|| :STRSUBCONDITION ||') '" +
                    Environment.NewLine + "              || :STRRANGE || :STRURLTIMEOUT ||') '" +
                    Environment.NewLine + "              || STR_EXCLUDE || :STRCONDITION; " +
                    Environment.NewLine + "         END" +
                    Environment.NewLine + "         ELSE" +
                    Environment.NewLine + "         BEGIN" +
                    Environment.NewLine + "         STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =PARENT_ID) AS'" +
                    Environment.NewLine + "              || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '" +
                    Environment.NewLine + "              || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '" +
                    Environment.NewLine + "              || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '" +
                    Environment.NewLine + "              || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT '|| :STRSUBCONDITION ||') '" +
                    Environment.NewLine + "              || :STRRANGE ||') '" +
                    Environment.NewLine + "              || STR_EXCLUDE || :STRCONDITION; " +
                    Environment.NewLine + "         END" +
                    Environment.NewLine + "        END" +
                    Environment.NewLine + "          /* URL TIMEOUT */" +
                    Environment.NewLine + "         IF (IDLE_TIME_STATUS = 1) THEN" +
                    Environment.NewLine + "         BEGIN" +
                    Environment.NewLine + "         IF(DISPLAY_IDLETIME_URLS = 0) THEN" +
                    Environment.NewLine + "         BEGIN" +
                    Environment.NewLine + "           /*STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;*/" +
                    Environment.NewLine + "            STR = STR || ' AND (SESSION_PERIOD < ' || :IDLE_TIME || ' OR SESSION_PERIOD IS NULL)';" +
                    Environment.NewLine + "         END" +
                    Environment.NewLine + "      END" +
                    Environment.NewLine + "      END" +
                    Environment.NewLine + "       ELSE IF(OMIT_DATA=1) THEN" +
                    Environment.NewLine + "      BEGIN" +
                    Environment.NewLine + "      /*OMIT USERS WITH NO DATA*/" +
                    Environment.NewLine + "           STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '" +
                    Environment.NewLine + "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '" +
                    Environment.NewLine + "            || 'FROM GROUP_PC_VIEW_BR GV , URL_LOG_TABLE ULT '" +
                    Environment.NewLine + "            || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;" +
                    Environment.NewLine + "            " +
                    Environment.NewLine + "             IF (STRTIME <> '') THEN" +
                    Environment.NewLine + "            BEGIN" +
                    Environment.NewLine + "                 STR = STR || ' AND(' || STRTIME || ')';" +
                    Environment.NewLine + "            END" +
                    Environment.NewLine + "            IF (URL_COUNT > 0) THEN" +
                    Environment.NewLine + "            BEGIN" +
                    Environment.NewLine + "                STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';" +
                    Environment.NewLine + "            END" +
                    Environment.NewLine + "             /* URL TIMEOUT */" +
                    Environment.NewLine + "            IF (IDLE_TIME_STATUS = 1) THEN" +
                    Environment.NewLine + "            BEGIN" +
                    Environment.NewLine + "             IF(DISPLAY_IDLETIME_URLS = 0) THEN" +
                    Environment.NewLine + "             BEGIN" +
                    Environment.NewLine + "               STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;" +
                    Environment.NewLine + "             END" +
                    Environment.NewLine + "            END" +
                    Environment.NewLine + "      END" +
                    Environment.NewLine + "      STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT;" +
                    Environment.NewLine + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT," +
                    Environment.NewLine + "     :COMPUTERGROUPNAME," +
                    Environment.NewLine + "     :COMPUTERNAME," +
                    Environment.NewLine + "     :USERNAME," +
                    Environment.NewLine + "     :URL," +
                    Environment.NewLine + "     :VISITEDTIME," +
                    Environment.NewLine + "     :SESSIONPERIOD," +
                    Environment.NewLine + "     :COMPUTER_ALIAS," +
                    Environment.NewLine + "     :ACTIVEPERIOD" +
                    Environment.NewLine + "     DO" +
                    Environment.NewLine + "     BEGIN" +
                    Environment.NewLine + "    DISPLAY_IDLE_TIME=0;" +
                    Environment.NewLine + "     IF (IDLE_TIME_STATUS = 1) THEN" +
                    Environment.NewLine + "        BEGIN" +
                    Environment.NewLine + "           IF (DISPLAY_IDLETIME_URLS = 1) THEN" +
                    Environment.NewLine + "           BEGIN" +
                    Environment.NewLine + "            IF( :SESSIONPERIOD>:IDLE_TIME) THEN" +
                    Environment.NewLine + "              BEGIN" +
                    Environment.NewLine + "                DISPLAY_IDLE_TIME=1;" +
                    Environment.NewLine + "              END" +
                    Environment.NewLine + "           END" +
                    Environment.NewLine + "        END" +
                    Environment.NewLine + "       SUSPEND;" +
                    Environment.NewLine + "     END" +
                    Environment.NewLine + " END ";

            // URL exclusion uses EXCLUDE_TABLE.EXCLUDE_URL with the same case-insensitive
            // substring test, gated by SETTINGS_TABLE.ENABLE_EXCLUDE_LST rather than the
            // application flag. DISPLAY_IDLE_TIME is not in the select list, so the nine INTO
            // targets skip it and it is computed in the loop. After columns 1 to 4, INTSORT 6
            // sorts by VISITED_TIME.
            return strCommand2;
        }

        /// <summary>
        /// Returns DDL for the per-user visited-sites report, which follows the per-computer
        /// version with GROUP_USER_VIEW_BR as the source. USER_NAME is selected before
        /// COMPUTER_NAME, so ORDER BY 1, 2, 3, 4 sorts by user and then by computer. The outputs
        /// are declared in that same order.
        /// </summary>
        public string AlterSP_Site_Visited_UserMODE_BR()
        {
            // The exclude, day and idle handling matches SITES_VISITED_GET_PCMODE_BR. With
            // IDLE_TIME 300 and DISPLAY_IDLETIME_URLS 0, sessions of 300 or more are removed,
            // while users with no visits survive through the IS NULL terms. In the OMIT_DATA 1
            // branch, the idle test has no IS NULL alternative, because the inner join already
            // ensures each row has a session.
            string strCommand1 = " ALTER PROCEDURE SITES_VISITED_GET_USERMODE_BR(" +
                    Environment.NewLine + "   STRCONDITION VARCHAR(31000)," +
                    Environment.NewLine + "   STRSUBCONDITION VARCHAR(23200)," +
                    Environment.NewLine + "   STRRANGE VARCHAR(2000)," +
                    Environment.NewLine + "   INTSORT INTEGER," +
                    Environment.NewLine + "   STRSORT VARCHAR(5)," +
                    Environment.NewLine + "   STRSUNDAY VARCHAR(1300)," +
                    Environment.NewLine + "   STRMONDAY VARCHAR(1300)," +
                    Environment.NewLine + "   STRTUESDAY VARCHAR(1300)," +
                    Environment.NewLine + "   STRWEDNESDAY VARCHAR(1300)," +
                    Environment.NewLine + "   STRTHURSDAY VARCHAR(1300)," +
                    Environment.NewLine + "   STRFRIDAY VARCHAR(1300)," +
                    Environment.NewLine + "   STRSATURDAY VARCHAR(1300)," +
                    Environment.NewLine + "   IDLE_TIME_STATUS SMALLINT," +
                    Environment.NewLine + "   DISPLAY_IDLETIME_URLS SMALLINT," +
                    Environment.NewLine + "   IDLE_TIME INTEGER," +
                    Environment.NewLine + "   OMIT_DATA SMALLINT)" +
                    Environment.NewLine + " RETURNS(" +
                    Environment.NewLine + "   GROUPPARENT VARCHAR(100)," +
                    Environment.NewLine + "   USERGROUPNAME VARCHAR(100)," +
                    Environment.NewLine + "   USERNAME VARCHAR(192)," +
                    Environment.NewLine + "   COMPUTERNAME VARCHAR(63)," +
                    Environment.NewLine + "   URL VARCHAR(257)," +
                    Environment.NewLine + "   VISITEDTIME TIMESTAMP," +
                    Environment.NewLine + "   SESSIONPERIOD INTEGER," +
                    Environment.NewLine + "   DISPLAY_IDLE_TIME SMALLINT," +
                    Environment.NewLine + "   COMPUTER_ALIAS VARCHAR(63)," +
                    Environment.NewLine + "   ACTIVEPERIOD INTEGER)" +
                    Environment.NewLine + " AS" +
                    Environment.NewLine + " DECLARE VARIABLE URL_COUNT INTEGER;" +
                    Environment.NewLine + " DECLARE VARIABLE STR VARCHAR(32000);" +
                    Environment.NewLine + " DECLARE VARIABLE STRTIME VARCHAR(10000);" +
                    Environment.NewLine + " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000);" +
                    Environment.NewLine + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;" +
                    Environment.NewLine + " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000);" +
                    Environment.NewLine + " BEGIN" +
                    Environment.NewLine + "      URL_COUNT = 0;" +
                    Environment.NewLine + "      ENABLE_EXCLUDE_LST = 0;" +
                    Environment.NewLine + "      STRTIME = '';" +
                    Environment.NewLine + "      STRURLTIMEOUT='';" +
                    Environment.NewLine + "      STR_EXCLUDE='';" +
                    Environment.NewLine + "       /* EXCLUDE LIST */" +
                    Environment.NewLine + "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;" +
                    Environment.NewLine + "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;" +
                    Environment.NewLine + "      IF (ENABLE_EXCLUDE_LST = 0) THEN" +
                    Environment.NewLine + "      BEGIN" +
                    Environment.NewLine + "           URL_COUNT = 0;" +
                    Environment.NewLine + "      END" +
                    Environment.NewLine + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);" +
                    Environment.NewLine + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);" +
                    Environment.NewLine + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);" +
                    Environment.NewLine + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);" +
                    Environment.NewLine + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);" +
                    Environment.NewLine + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);" +
                    Environment.NewLine + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);" +
                    Environment.NewLine + "      IF(OMIT_DATA=0) THEN" +
                    Environment.NewLine + "        BEGIN" +
                    Environment.NewLine + "        /* DO NOT OMIT USERS WITH NO DATA*/" +
                    Environment.NewLine + "         IF (URL_COUNT > 0) THEN" +
                    Environment.NewLine + "          BEGIN" +
                    Environment.NewLine + "              STR_EXCLUDE= ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';" +
                    Environment.NewLine + "          END" +
                    Environment.NewLine + "         IF (IDLE_TIME_STATUS = 1) THEN" +
                    Environment.NewLine + "         BEGIN" +
                    Environment.NewLine + "           IF(DISPLAY_IDLETIME_URLS = 0) THEN" +
                    Environment.NewLine + "           BEGIN" +
                    Environment.NewLine + "             STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;" +
                    Environment.NewLine + "           END" +
                    Environment.NewLine + "         END" +
                    Environment.NewLine + "         IF (STRTIME <> '') THEN" +
                    Environment.NewLine + "          BEGIN" +
                    Environment.NewLine + "             IF(STRURLTIMEOUT <>'') THEN" +
                    Environment.NewLine + "             BEGIN" +
                    Environment.NewLine + "             STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '" +
                    Environment.NewLine + "                || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD '" +
                    Environment.NewLine + "                || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '" +
                    Environment.NewLine + "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '" +
                    Environment.NewLine + "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT '|| :STRSUBCONDITION  ||') '" +
                    Environment.NewLine + "                || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE || ' ) '" +
                    Environment.NewLine + "                || :STRCONDITION;" +
                    Environment.NewLine + "                " +
                    Environment.NewLine + "               STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)';" +
                    Environment.NewLine + "             END" +
                    Environment.NewLine + "             ELSE" +
                    Environment.NewLine + "             BEGIN" +
                    Environment.NewLine + "             STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '" +
                    Environment.NewLine + "                || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD '" +
                    Environment.NewLine + "                || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '" +
                    Environment.NewLine + "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '" +
                    Environment.NewLine + "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT  '|| :STRSUBCONDITION  ||') '" +
                    Environment.NewLine + "                || :STRRANGE ||' AND ( '|| :STRTIME ||  ')' || STR_EXCLUDE || ')'" +
                    Environment.NewLine + "                || :STRCONDITION;" +
                    Environment.NewLine + "                " +
                    Environment.NewLine + "               STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)';" +
                    Environment.NewLine + "             END" +
                    Environment.NewLine + "               /*STR = STR || ' AND(' || STRTIME || ')';*/" +
                    Environment.NewLine + "          END" +
                    Environment.NewLine + "          ELSE" +
                    Environment.NewLine + "          BEGIN" +
                    Environment.NewLine + "             IF(STRURLTIMEOUT <>'') THEN" +
                    Environment.NewLine + "             BEGIN" +
                    Environment.NewLine + "             STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '" +
                    Environment.NewLine + "                || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD '" +
                    Environment.NewLine + "                || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '" +
                    Environment.NewLine + "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '" +
                    Environment.NewLine + "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT '|| :STRSUBCONDITION  ||') '" +
                    Environment.NewLine + "                || :STRRANGE || :STRURLTIMEOUT ||') '" +
                    Environment.NewLine + "                || STR_EXCLUDE || :STRCONDITION;" +
                    Environment.NewLine + "             END" +
                    Environment.NewLine + "             ELSE" +
                    Environment.NewLine + "             BEGIN" +
                    Environment.NewLine + "             STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '" +
                    Environment.NewLine + "                || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD '" +
                    Environment.NewLine + "                || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '" +
                    Environment.NewLine + "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '" +
                    Environment.NewLine + "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT  '|| :STRSUBCONDITION  ||') '" +
                    Environment.NewLine + "                || :STRRANGE ||') '" +
                    Environment.NewLine + "                || STR_EXCLUDE || :STRCONDITION;" +
                    Environment.NewLine + "             END" +
                    Environment.NewLine + "          END" +
                    Environment.NewLine + "              /* URL TIMEOUT */" +
                    Environment.NewLine + "          IF (IDLE_TIME_STATUS = 1) THEN" +
                    Environment.NewLine + "          BEGIN" +
                    Environment.NewLine + "             IF(DISPLAY_IDLETIME_URLS = 0) THEN" +
                    Environment.NewLine + "             BEGIN" +
                    Environment.NewLine + "               /*STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;*/" +
                    Environment.NewLine + "                 STR = STR || ' AND (SESSION_PERIOD < ' || :IDLE_TIME || ' OR SESSION_PERIOD IS NULL)';" +
                    Environment.NewLine + "             END" +
                    Environment.NewLine + "          END" +
                    Environment.NewLine + "         " +
                    Environment.NewLine + "        END" +
                    Environment.NewLine + "      ELSE IF(OMIT_DATA=1) THEN" +
                    Environment.NewLine + "        BEGIN" +
                    Environment.NewLine + "        /*OMIT USERS WITH NO DATA*/" +
                    Environment.NewLine + "            STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID)AS '" +
                    Environment.NewLine + "              || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD '" +
                    Environment.NewLine + "              || 'FROM GROUP_USER_VIEW_BR GV, URL_LOG_TABLE ULT '" +
                    Environment.NewLine + "              || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;" +
                    Environment.NewLine + "        		   IF (STRTIME <> '') THEN" +
                    Environment.NewLine + "                BEGIN" +
                    Environment.NewLine + "                     STR = STR || ' AND(' || STRTIME || ')';" +
                    Environment.NewLine + "                END" +
                    Environment.NewLine + "                IF (URL_COUNT > 0) THEN" +
                    Environment.NewLine + "                BEGIN" +
                    Environment.NewLine + "                    STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';" +
                    Environment.NewLine + "                END" +
                    Environment.NewLine + "                 /* URL TIMEOUT */" +
                    Environment.NewLine + "                IF (IDLE_TIME_STATUS = 1) THEN" +
                    Environment.NewLine + "                BEGIN" +
                    Environment.NewLine + "                 IF(DISPLAY_IDLETIME_URLS = 0) THEN" +
                    Environment.NewLine + "                 BEGIN" +
                    Environment.NewLine + "                   STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;" +
                    Environment.NewLine + "                 END" +
                    Environment.NewLine + "                END" +
                    Environment.NewLine + "        END" +
                    Environment.NewLine + "       STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT;" +
                    Environment.NewLine + "       FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT," +
                    Environment.NewLine + "       :USERGROUPNAME," +
                    Environment.NewLine + "       :USERNAME," +
                    Environment.NewLine + "       :COMPUTERNAME," +
                    Environment.NewLine + "       :URL," +
                    Environment.NewLine + "       :VISITEDTIME," +
                    Environment.NewLine + "       :SESSIONPERIOD," +
                    Environment.NewLine + "       :COMPUTER_ALIAS," +
                    Environment.NewLine + "       :ACTIVEPERIOD" +
                    Environment.NewLine + "       DO" +
                    Environment.NewLine + "       BEGIN" +
                    Environment.NewLine + "         DISPLAY_IDLE_TIME=0;" +
                    Environment.NewLine + "       IF (IDLE_TIME_STATUS = 1) THEN" +
                    Environment.NewLine + "          BEGIN" +
                    Environment.NewLine + "             IF (DISPLAY_IDLETIME_URLS = 1) THEN" +
                    Environment.NewLine + "             BEGIN" +
                    Environment.NewLine + "              IF( :SESSIONPERIOD>:IDLE_TIME) THEN" +
                    Environment.NewLine + "                BEGIN" +
                    Environment.NewLine + "                  DISPLAY_IDLE_TIME=1;" +
                    Environment.NewLine + "                END" +
                    Environment.NewLine + "             END" +
                    Environment.NewLine + "          END" +
                    Environment.NewLine + "         SUSPEND;" +
                    Environment.NewLine + "       END" +
                    Environment.NewLine + " END  ";

            // The procedure still outputs DISPLAY_IDLE_TIME as 0 or 1 for each row, resetting it
            // before every SUSPEND. Callers can use it to mark idle visits when they chose to
            // display them.
            return strCommand1;
        }

        /// <summary>
        /// Returns DDL for an asset listing procedure with no inputs. It joins computers to their
        /// groups and to the users recorded on them.
        /// </summary>
        public string TRACK_ASSET_RPT()
        {
            // Only inner joins are used, so a computer appears only when it has a GROUP_TABLE
            // match and at least one COMPUTER_USER_TABLE row whose USER_ID exists in USER_TABLE. A
            // computer with three such users appears three times, once per user, with the same
            // computer details. Rows are ordered by group name and then computer name; rows for
            // the same computer come out in no defined order.
            string strCommand1 = " CREATE PROCEDURE TRACK_ASSET_RPT " +
                      Environment.NewLine + " RETURNS( GROUP_NAME VARCHAR(30)," +
                      Environment.NewLine + " COMPUTER_NAME VARCHAR(30)," +
                      Environment.NewLine + " IP_ADDRESS VARCHAR(20)," +
                      Environment.NewLine + " MAC_ADDRESS VARCHAR(30)," +
                      Environment.NewLine + " CLIENT_VERSION VARCHAR(20)," +
                      Environment.NewLine + " LAST_CONNECTED TIMESTAMP," +
                      Environment.NewLine + " LAST_DISCONNECTED TIMESTAMP," +
                      Environment.NewLine + " USER_NAME VARCHAR(30))" +
                      Environment.NewLine + " AS" +
                      Environment.NewLine + " BEGIN " +
                      Environment.NewLine + " FOR SELECT GT.GROUP_NAME,CT.COMPUTER_NAME, " +
                      Environment.NewLine + " CT.IP_ADDRESS, CT.MAC_ADDRESS, CT.CLIENT_VERSION, " +
                      Environment.NewLine + " CT.LAST_CONNECTED, CT.LAST_DISCONNECTED, UT.USER_NAME FROM  " +
                      Environment.NewLine + " COMPUTER_TABLE CT JOIN GROUP_TABLE GT ON (CT.GROUP_ID=GT.GROUP_ID) JOIN " +
                      Environment.NewLine + " COMPUTER_USER_TABLE CUT ON (CT.COMPUTER_ID= CUT.COMPUTER_ID)" +
                      Environment.NewLine + " JOIN USER_TABLE UT ON (CUT.USER_ID=UT.USER_ID) ORDER BY GT.GROUP_NAME,CT.COMPUTER_NAME INTO" +
                      Environment.NewLine + " :GROUP_NAME, " +
                      Environment.NewLine + " :COMPUTER_NAME, " +
                      Environment.NewLine + " :IP_ADDRESS," +
                      Environment.NewLine + " :MAC_ADDRESS," +
                      Environment.NewLine + " :CLIENT_VERSION," +
                      Environment.NewLine + " :LAST_CONNECTED," +
                      Environment.NewLine + " :LAST_DISCONNECTED," +
                      Environment.NewLine + " :USER_NAME" +
                      Environment.NewLine + " DO " +
                      Environment.NewLine + " BEGIN " +
                      Environment.NewLine + " SUSPEND;" +
                      Environment.NewLine + " END" +
                      Environment.NewLine + " END;";

            return strCommand1;
        }

        /// <summary>
        /// Returns DDL that rewrites the per-computer USB file-activity procedure. It joins
        /// GROUP_PC_VIEW, DEVICE_LOG_TABLE and USB_FILE_TABLE on the computer user and on
        /// DEVICE_APR_ID. The statement text is one unbroken line: each fragment starts or ends
        /// with spaces, so tokens stay apart.
        /// </summary>
        public string SPUSB_FILE_OPERATIONS_PCMODE_AP()
        {
            // STRCONDITION follows the last join test, so it is '' or begins with AND.
            // FILE_OPERATIONS is extra predicate text, and the exact value 'ALL' skips it.
            // ORDER_TYPE and STRSORT are spliced in as text; for example, 'FILE_TIME' with 'DESC'
            // lists the newest events first. The CASE expressions turn codes into labels:
            // operation 0 to 4 becomes Created, Deleted, Write and the two Renamed labels, and
            // type 0 or 1 becomes File or Folder. Any other code yields NULL. FILE_TIME fills both
            // FILE_DATE and FILE_TIME.
            string strCommand2 = "ALTER PROCEDURE USB_FILE_OPERATIONS_PCMODE_AP( " +
            "   STRCONDITION VARCHAR(32000), " +
            "   STRSUNDAY VARCHAR(1300), " +
            "   STRMONDAY VARCHAR(1300), " +
            "   STRTUESDAY VARCHAR(1300), " +
            "   STRWEDNESDAY VARCHAR(1300), " +
            "   STRTHURSDAY VARCHAR(1300), " +
            "   STRFRIDAY VARCHAR(1300), " +
            "   STRSATURDAY VARCHAR(1300), " +
            "   STRSORT VARCHAR(5), " +
            "   ORDER_TYPE VARCHAR(20), " +
            "   FILE_OPERATIONS VARCHAR(500)) " +
            " RETURNS( " +
            "   GROUPPARENT VARCHAR(300), " +
            "   COMPUTERGROUPNAME VARCHAR(300), " +
            "   COMPUTERNAME VARCHAR(255), " +
            "   USERNAME VARCHAR(255), " +
            "   COMPUTER_ALIAS VARCHAR(300), " +
            "   DEVICE_NAME VARCHAR(300), " +
            "   USB_DRIVE VARCHAR(300), " +
            "   FILE_NAME VARCHAR(500), " +
            "   FILE_SIZE VARCHAR(20), " +
            "   FILE_PATH VARCHAR(2000), " +
            "   FILE_OPERATION VARCHAR(500), " +
            "   FILE_TYPE VARCHAR(25), " +
            "   FILE_OLDNAME VARCHAR(100), " +
            "   FILE_DATE TIMESTAMP, " +
            "   FILE_TIME TIMESTAMP, " +
            "   DEVICE_CONNECTED SMALLINT, " +
            "   ACCESS_TIME TIMESTAMP, " +
            "   ACCESS_DURATION INTEGER, " +
            "   DEVICE_APR_ID VARCHAR(830)) " +
            " AS " +
            " DECLARE VARIABLE STR VARCHAR(32000); " +
            " DECLARE VARIABLE STRTIME VARCHAR(10000); " +
            " BEGIN  " +
            "       STRTIME = '';  " +
            "     STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS '  " +
            "        || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, COMPUTER_ALIAS, '  " +
            "        || ' DEVICE_NAME,  USB_DRIVE,FILE_NAME,FILE_SIZE,FILE_PATH, '  " +
            "        || ' CASE FILE_OPERATION WHEN 0 THEN ''Created'' WHEN 1 THEN ''Deleted'' WHEN 2 THEN ''Write''  " +
            "         \t\tWHEN 3 THEN ''Renamed - old file'' WHEN 4 THEN ''Renamed - new file'' END AS FILE_OPERATION,'  " +
            "        || ' CASE FILE_TYPE WHEN 0 THEN ''File'' WHEN 1 THEN ''Folder'' END AS FILE_TYPE, '  " +
            "        || ' FILE_OLD AS FILE_OLDNAME ,FILE_TIME AS FILE_DATE , FILE_TIME AS FILE_TIME,DEVICE_CONNECTED,ACCESS_TIME,'  " +
            "        ||  'ACCESS_DURATION,UFT.DEVICE_APR_ID AS DEVICE_APR_ID '  " +
            "        || ' FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT , USB_FILE_TABLE UFT '  " +
            "        || ' WHERE UFT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " +
            "        || ' AND DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " +
            "        || ' AND UFT.DEVICE_APR_ID=DLT.DEVICE_APR_ID '|| :STRCONDITION;  " +
            "       STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);" +
            "       STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);" +
            "       STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);" +
            "       STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);" +
            "       STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);" +
            "       STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);" +
            "       STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);" +
            "  " +
            "       IF (STRTIME <> '') THEN" +
            "       BEGIN" +
            "            STR = STR || ' AND(' || STRTIME || ')';" +
            "       END       " +
            "       IF(FILE_OPERATIONS <> 'ALL') THEN" +
            "       BEGIN" +
            "       \t  \t\tSTR = STR|| ' AND ('|| :FILE_OPERATIONS || ')' ;" +
            "       END" +
            "       " +
            "       STR = STR || ' ORDER BY ' || :ORDER_TYPE || ' ' || :STRSORT;" +
            "  " +
            "       FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT," +
            "       :COMPUTERGROUPNAME," +
            "       :COMPUTERNAME," +
            "       :USERNAME," +
            "       :COMPUTER_ALIAS," +
            "       :DEVICE_NAME," +
            "       :USB_DRIVE," +
            "       :FILE_NAME," +
            "       :FILE_SIZE," +
            "       :FILE_PATH," +
            "       :FILE_OPERATION," +
            "       :FILE_TYPE," +
            "       :FILE_OLDNAME," +
            "       :FILE_DATE," +
            "       :FILE_TIME," +
            "       :DEVICE_CONNECTED," +
            "       :ACCESS_TIME," +
            "       :ACCESS_DURATION," +
            "       :DEVICE_APR_ID" +
            " " +
            "       DO" +
            "      BEGIN" +
            "        SUSPEND;" +
            "      END" +
            "  END ";

            // Day filters combine as in the reports, with Monday 'A' and Friday 'B' giving '
            // AND((A) OR (B))'. The day text, FILE_OPERATIONS and ORDER_TYPE are all spliced into
            // the dynamic SQL, so any mistake in them surfaces only when the procedure runs.
            return strCommand2;
        }
    }
}
