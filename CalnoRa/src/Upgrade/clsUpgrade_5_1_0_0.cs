/*
 * Builds the SQL text for one schema upgrade. Each public method returns a single statement as a
 * string and runs nothing, so the caller must send each string to the database and chooses the
 * order. The statements use Firebird/InterBase syntax: generators, GEN_ID, SUSPEND and CREATE OR
 * ALTER PROCEDURE. They depend on each other. The indexes, keys and trigger on APP_LOG_TABLE_CURR
 * need that table first, and the trigger needs the generator. The APP_LOG_TABLE date/hour index
 * needs the APP_DATE and APP_HOUR columns. The registration procedures use the maintenance columns
 * added to REGISTRATION_TABLE, so those alters must run before the procedures are created.
 */
using System;
namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_1_0_0
    {
        /// <summary>
        /// Returns the CREATE TABLE for APP_LOG_TABLE_CURR; the Environment.NewLine pieces are only
        /// whitespace to the SQL parser. APP_ID is NOT NULL because
        /// ALTER_COLUMN_APP_ID_APP_LOG_CURR_TABLE later makes it the primary key, and a primary key
        /// cannot sit on a nullable column. No id default is declared here: ids come from the
        /// generator and trigger built further down. Running this a second time fails because the
        /// table already exists.
        /// </summary>
        public string CREATE_APP_LOG_TABLE_CURR()
        {
            string strSQL = "CREATE TABLE APP_LOG_TABLE_CURR (APP_ID INTEGER NOT NULL," + Environment.NewLine;
            strSQL +=" COMP_USER_ID INTEGER,APP_NAME VARCHAR(1000), APP_DESC VARCHAR(1000),  APP_DATE DATE," + Environment.NewLine;
            strSQL +=" APP_HOUR TIME,  ACTIVE_PERIOD INTEGER,  BLOCKED_STATUS SMALLINT,  ISALIVE SMALLINT)";
            return strSQL;
             
        }
        /// <summary>
        /// Adds MAINTENANCE_PERIOD_REMAINING to REGISTRATION_TABLE; the procedures below read and
        /// write it under the parameter name MAINTENANCE_PERIOD.
        /// </summary>
        public string ADD_COLUMN_MAINTENANCE_PERIOD_TO_REGISTRATION_TABLE()
        {
            string strSQL = "ALTER TABLE REGISTRATION_TABLE ADD MAINTENANCE_PERIOD_REMAINING INTEGER DEFAULT '0';";
            return strSQL;
        }
        /// <summary>
        /// Adds MAINTENANCE_STATUS, a SMALLINT that every registration procedure below either reads
        /// or writes, so it must exist before they are created.
        /// </summary>
        public string ADD_COLUMN_MAINTENANCE_STATUS_TO_REGISTRATION_TABLE()
        {
            string strSQL = "ALTER TABLE REGISTRATION_TABLE ADD MAINTENANCE_STATUS SMALLINT DEFAULT '0';";
            return strSQL;
           
        }

        

        /// <summary>
        /// APP_DESC, APP_DATE, APP_HOUR and ISALIVE, added to APP_LOG_TABLE by this and the
        /// following methods, carry the same names as the columns APP_LOG_TABLE_CURR is created
        /// with.
        /// </summary>
        public string ADD_COLUMN_APP_DESC_TO_APP_LOG_TABLE()
        {
            string strSQL = "ALTER TABLE APP_LOG_TABLE ADD APP_DESC VARCHAR(3000);";
            return strSQL;
        }
        public string ADD_COLUMN_APP_DATE_TO_APP_LOG_TABLE()
        {
            string strSQL = "ALTER TABLE APP_LOG_TABLE ADD APP_DATE DATE";
            return strSQL;
        }
        /// <summary>
        /// APP_HOUR holds only the time of day. Together with APP_DATE it forms the key of
        /// ADD_IDX_APP_LOG_DATE_HOUR, so both columns must exist before that index is created.
        /// </summary>
        public string ADD_COLUMN_APP_HOUR_TO_APP_LOG_TABLE()
        {
            string strSQL = "ALTER TABLE APP_LOG_TABLE ADD APP_HOUR TIME;";
            return strSQL;
        }
        public string ADD_COLUMN_ISALIVE_TO_APP_LOG_TABLE()
        {
            string strSQL = "ALTER TABLE APP_LOG_TABLE ADD ISALIVE SMALLINT";
            return strSQL;
        }
        /// <summary>
        /// Composite index with APP_DATE leading, so it can serve filters on the date alone as well
        /// as on date and hour. It requires APP_LOG_TABLE_CURR to exist.
        /// </summary>
        public string ADD_IDX_APP_CURR_DATE_HOUR()
        {
            string strSQL = "CREATE INDEX IDX_APP_CURR_DATE_HOUR ON APP_LOG_TABLE_CURR(APP_DATE,APP_HOUR); ";
            return strSQL;
        }
        /// <summary>
        /// Indexes COMP_USER_ID first, then APP_ID, which supports lookups of one user's rows
        /// ordered by id.
        /// </summary>
        public string ADD_IDX_APP_CURR_CUID()
        {
            string strSQL = "CREATE INDEX IDX_APP_LOG_CURR_CUID ON APP_LOG_TABLE_CURR(COMP_USER_ID,APP_ID);";
            return strSQL;
        }
        /// <summary>
        /// Single-column index for lookups by APP_NAME in APP_LOG_TABLE_CURR.
        /// </summary>
        public string ADD_IDX_APP_CURR_NAME()
        {
            string strSQL = "CREATE INDEX IDX_APP_LOG_CURR_NAME ON APP_LOG_TABLE_CURR(APP_NAME);";
            return strSQL;
        }
        /// <summary>
        /// Same date-then-hour index as IDX_APP_CURR_DATE_HOUR, but on APP_LOG_TABLE. It needs the
        /// columns from ADD_COLUMN_APP_DATE_TO_APP_LOG_TABLE and
        /// ADD_COLUMN_APP_HOUR_TO_APP_LOG_TABLE.
        /// </summary>
        public string ADD_IDX_APP_LOG_DATE_HOUR()
        {
            string strSQL = "CREATE INDEX IDX_APP_LOG_DATE_HOUR ON APP_LOG_TABLE(APP_DATE,APP_HOUR);";
            return strSQL;
        }
        /// <summary>
        /// SET DEFAULT changes only what later inserts get when they leave START_TIME out; rows
        /// already in APP_LOG_TABLE keep their values. START_TIME must already exist in the table.
        /// </summary>
        public string ALTER_COLUMN_START_TIME_IN_APP_LOG_TABLE()
        {
            string strSQL = "ALTER TABLE APP_LOG_TABLE  ALTER COLUMN START_TIME SET DEFAULT CURRENT_TIMESTAMP;";
            return strSQL;
        }
        /// <summary>
        /// Same change for END_TIME, so an insert that omits both columns gets the current
        /// timestamp in each.
        /// </summary>
        public string ALTER_COLUMN_END_TIME_IN_APP_LOG_TABLE()
        {
            string strSQL = "ALTER TABLE APP_LOG_TABLE  ALTER COLUMN END_TIME SET DEFAULT CURRENT_TIMESTAMP;";
            return strSQL;
        }
        /// <summary>
        /// Adds a primary key rather than altering a column. It succeeds only if APP_ID holds no
        /// NULL and no duplicate values at that moment, so running it right after the table is
        /// created, while it is empty, avoids both cases.
        /// </summary>
        public string ALTER_COLUMN_APP_ID_APP_LOG_CURR_TABLE()
        {
            string strSQL = "ALTER TABLE APP_LOG_TABLE_CURR ADD PRIMARY KEY (APP_ID);";
            return strSQL;
        }
        /// <summary>
        /// Links COMP_USER_ID to COMPUTER_USER_TABLE.COMPUTER_USER_ID. Because of ON DELETE
        /// CASCADE, deleting a computer user also deletes that user's APP_LOG_TABLE_CURR rows. A
        /// NULL COMP_USER_ID is not checked, and existing rows must already point at valid users or
        /// the constraint is rejected.
        /// </summary>
        public string ALTER_COLUMN_CUID_FK_APP_LOG_CURR_TABLE()
        {
            string strSQL = "ALTER TABLE APP_LOG_TABLE_CURR ADD CONSTRAINT FK_APP_LOG_TABLE_CURR FOREIGN KEY (COMP_USER_ID) REFERENCES COMPUTER_USER_TABLE(COMPUTER_USER_ID) ON DELETE CASCADE;";
            return strSQL;
        }
        /// <summary>
        /// The trigger below draws from this generator by name, so the two names must stay
        /// identical and this statement must run before the trigger is created.
        /// </summary>
        public string CREATE_GENERATOR_APP_LOG_CURR_TABLE()
        {
            string strSQL = "CREATE GENERATOR APP_LOG_TABLE_CURR_APP_ID_GEN;";
            return strSQL;
        }
        /// <summary>
        /// BEFORE INSERT trigger at position 0, the earliest slot among triggers of that kind on
        /// the table. It fills APP_ID only when the insert supplies NULL, so explicit ids are kept
        /// as given. GEN_ID(..., 1) increments the generator and returns the new value. For
        /// example, a fresh generator at 0 yields 1 for the first insert without APP_ID, then 2.
        /// The increment is not undone if the insert fails, so gaps can appear.
        /// </summary>
        public string CREATE_TRIGGER_APP_LOG_CURR_TABLE()
        {
           string strSQL = "CREATE TRIGGER BI_APP_LOG_TABLE_CURR_APP_ID FOR APP_LOG_TABLE_CURR" + Environment.NewLine;
           strSQL += " ACTIVE BEFORE INSERT POSITION 0 " + Environment.NewLine ;
           strSQL += " AS " + Environment.NewLine ;
           strSQL += " BEGIN " + Environment.NewLine;
           strSQL += "  IF (NEW.APP_ID IS NULL) THEN " + Environment.NewLine;
           strSQL += "     NEW.APP_ID = GEN_ID(APP_LOG_TABLE_CURR_APP_ID_GEN, 1); " + Environment.NewLine;
           strSQL += " END";
           return strSQL;
        }

        /// <summary>
        /// New registration rows get today's date when MAINTENANCE_APPLIED_DATE is omitted, as
        /// REGISTRATION_PUT_DETAILS does. REGISTRATION_SET_DETAILS instead fills it from its
        /// MAINTENANCE_START_DATE parameter.
        /// </summary>
        public string ALTER_COLUMN_ADD_MAINTENANCE_APPLIED_DATE()
        {
           string strSQL = "ALTER TABLE REGISTRATION_TABLE ADD MAINTENANCE_APPLIED_DATE DATE DEFAULT CURRENT_DATE;";
           return strSQL;
           
        }
        /// <summary>
        /// CURRENT_TIMESTAMP(0) keeps whole seconds only. REGISTRATION_GET_DETAILS_ALL returns this
        /// column and REGISTRATION_SET_DETAILS writes it.
        /// </summary>
        public string ALTER_COLUMN_ADD_MAINTENANCE_STOP_DATE()
        {
            string strSQL = "ALTER TABLE REGISTRATION_TABLE ADD MAINTENANCE_STOP_DATE TIMESTAMP DEFAULT CURRENT_TIMESTAMP(0); ";
            return strSQL;
        }
        /// <summary>
        /// Selectable procedure, read with SELECT ... FROM GETMAINTAINENCEPERIOD(m). MODULE 0 walks
        /// every REGISTRATION_TABLE row and emits one output row per row through SUSPEND. Any other
        /// value reads the row whose SOLUTION equals MODULE. MAINTENANCE_SOLUTION carries back that
        /// row's SOLUTION.
        /// </summary>
        public string SP_GET_MAINTENANCE_PERIOD()
        {
            string strSQL = "  CREATE OR ALTER PROCEDURE GETMAINTAINENCEPERIOD( MODULE INTEGER) " + Environment.NewLine;
            strSQL += " RETURNS( MAINTENANCE_PERIOD INTEGER, MAINTENANCE_STATUS SMALLINT,MAINTENANCE_SOLUTION INTEGER) " + Environment.NewLine;
            strSQL += " AS " + Environment.NewLine;
            strSQL += " BEGIN " + Environment.NewLine;
            // MODULE 0 acts as "all solutions" here, so the row with SOLUTION 0 can only be
            // reached together with the others, through this loop.
            strSQL += "  IF(MODULE = 0) THEN " + Environment.NewLine;
            strSQL += "  \tBEGIN     " + Environment.NewLine;
            strSQL += "  \t\tFOR SELECT RT.MAINTENANCE_PERIOD_REMAINING, RT.MAINTENANCE_STATUS,RT.SOLUTION    " + Environment.NewLine;
            strSQL += " \t    FROM REGISTRATION_TABLE RT  " + Environment.NewLine;
            strSQL += "     \tINTO :MAINTENANCE_PERIOD, :MAINTENANCE_STATUS , :MAINTENANCE_SOLUTION   " + Environment.NewLine;
            strSQL += " \t\t    DO     " + Environment.NewLine;
            strSQL += "             \tBEGIN " + Environment.NewLine;
            strSQL += "         \t\t\tSUSPEND; " + Environment.NewLine;
            strSQL += " \t\t        END " + Environment.NewLine;
            strSQL += "  \tEND " + Environment.NewLine;
            // Singleton SELECT ... INTO: when no row matches, the outputs stay NULL, and more than
            // one match raises an error. For example, MODULE 2 returns the period, status and
            // solution of the row with SOLUTION 2.
            strSQL += "  ELSE  " + Environment.NewLine;
            strSQL += "  \tBEGIN " + Environment.NewLine;
            strSQL += "     \tSELECT RT.MAINTENANCE_PERIOD_REMAINING, RT.MAINTENANCE_STATUS, RT.SOLUTION    " + Environment.NewLine;
            strSQL += " \t    FROM REGISTRATION_TABLE RT WHERE RT.SOLUTION = :MODULE  " + Environment.NewLine;
            strSQL += "         INTO :MAINTENANCE_PERIOD, :MAINTENANCE_STATUS , :MAINTENANCE_SOLUTION ;         " + Environment.NewLine;
            strSQL += "     END " + Environment.NewLine;
            // This SUSPEND runs after either branch. After the MODULE 0 loop it therefore emits
            // one further row, holding the last row's values, or NULLs if the table was empty.
            strSQL += "   SUSPEND; " + Environment.NewLine;
            strSQL += " END; ";
            return strSQL;
        }
        /// <summary>
        /// Writes the remaining period and status onto every REGISTRATION_TABLE row whose SOLUTION
        /// equals MODULE. With no such row nothing changes and no row is added, unlike
        /// REGISTRATION_SET_DETAILS, which inserts.
        /// </summary>
        public string SP_SET_MAINTAINENCE_PERIOD()
        {
            string strSQL = " CREATE OR ALTER PROCEDURE SET_MAINTAINENCE_PERIOD( MODULE INTEGER, " + Environment.NewLine;
            strSQL += "   MAINTENANCE_PERIOD INTEGER, MAINTENANCE_STATUS SMALLINT) " + Environment.NewLine;
            strSQL += " AS " + Environment.NewLine;
            strSQL += " BEGIN " + Environment.NewLine;
            strSQL += "  " + Environment.NewLine;
            strSQL += "   UPDATE REGISTRATION_TABLE RT SET RT.MAINTENANCE_PERIOD_REMAINING = :MAINTENANCE_PERIOD,  " + Environment.NewLine;
            strSQL += "   RT.MAINTENANCE_STATUS = :MAINTENANCE_STATUS  " + Environment.NewLine;
            strSQL += "   WHERE RT.SOLUTION = :MODULE ; " + Environment.NewLine;
            strSQL += "  " + Environment.NewLine;
            strSQL += "  SUSPEND; " + Environment.NewLine;
            strSQL += " END; ";
            return strSQL;

        }
        /// <summary>
        /// Selectable procedure that returns every REGISTRATION_TABLE row together with the
        /// maintenance columns added above. NO_OF_LICENCES comes back as NOL, and
        /// MAINTENANCE_PERIOD_REMAINING as MAINTENANCE_PERIOD.
        /// </summary>
        public string SP_REGISTRATION_GET_DETAILS_ALL()
        {
            string strSQL = " CREATE OR ALTER PROCEDURE REGISTRATION_GET_DETAILS_ALL RETURNS( " + Environment.NewLine;
            strSQL += "   ORGANIZATION VARCHAR(300),  NOL VARCHAR(100),  MODE_OF_LICENCE SMALLINT,  STOP_DATE TIMESTAMP, " + Environment.NewLine;
            strSQL += "   ACTIVATION_CODE VARCHAR(255),  LAST_ACCESSED VARCHAR(100),  DAYS_MORE VARCHAR(100),  SOLUTION SMALLINT, " + Environment.NewLine;
            // VERSION is declared as a quoted identifier; because it is written in capitals it
            // matches the unquoted :VERSION used in the INTO list.
            strSQL += "   \"VERSION\" VARCHAR(20),  CUR_DATE TIMESTAMP, MAINTENANCE_PERIOD INT, MAINTENANCE_STATUS SMALLINT, MAINTENANCE_STOP_DATE TIMESTAMP) " + Environment.NewLine;
            strSQL += " AS " + Environment.NewLine;
            strSQL += " BEGIN " + Environment.NewLine;
            // CUR_DATE is taken once before the loop, so every returned row carries the same
            // server time. An empty table returns no rows at all, since SUSPEND sits only inside
            // the loop.
            strSQL += " CUR_DATE=CURRENT_TIMESTAMP; " + Environment.NewLine;
            strSQL += " FOR SELECT RT.ORGANIZATION,RT.NO_OF_LICENCES,RT.MODE_OF_LICENCE,RT.STOP_DATE,RT.ACTIVATION_CODE, " + Environment.NewLine;
            strSQL += " RT.LAST_ACCESSED,RT.DAYS_MORE,RT.SOLUTION,RT.VERSION,RT.MAINTENANCE_PERIOD_REMAINING, RT.MAINTENANCE_STATUS,RT.MAINTENANCE_STOP_DATE " + Environment.NewLine;
            strSQL += " FROM REGISTRATION_TABLE RT " + Environment.NewLine;
            strSQL += " INTO " + Environment.NewLine;
            strSQL += " :ORGANIZATION,:NOL,:MODE_OF_LICENCE,:STOP_DATE,:ACTIVATION_CODE,:LAST_ACCESSED, " + Environment.NewLine;
            strSQL += " :DAYS_MORE,:SOLUTION,:VERSION, :MAINTENANCE_PERIOD, :MAINTENANCE_STATUS, :MAINTENANCE_STOP_DATE " + Environment.NewLine;
            strSQL += " DO " + Environment.NewLine;
            strSQL += " BEGIN " + Environment.NewLine;
            strSQL += " SUSPEND; " + Environment.NewLine;
            strSQL += " END " + Environment.NewLine;
            strSQL += " END ";

            return strSQL;
        }

        /// <summary>
        /// Inserts or updates the registration row for one SOLUTION, then enforces the licence
        /// limit on feature flags. LICENCE_COUNT is used only for that check and is not stored.
        /// MAINTENANCE_START_DATE is stored in MAINTENANCE_APPLIED_DATE. The procedure returns no
        /// row.
        /// </summary>
        public string SP_REGISTRATION_SET_DETAILS()
        {
            string strSQL = " CREATE OR ALTER PROCEDURE REGISTRATION_SET_DETAILS( ORGANIZATION VARCHAR(300), " + Environment.NewLine;
            strSQL += "   NO_OF_LICENCES VARCHAR(100),  MODE_OF_LICENCE SMALLINT,  STOP_DATE TIMESTAMP,  ACTIVATION_CODE VARCHAR(255), " + Environment.NewLine;
            strSQL += "   LAST_ACCESSED VARCHAR(100),  DAYS_MORE VARCHAR(100),  SOLUTION SMALLINT,  LICENCE_COUNT INTEGER, " + Environment.NewLine;
            strSQL += "\"VERSION\" VARCHAR(20), " + Environment.NewLine;
            strSQL += "   MAINTENANCE_PERIOD INTEGER, MAINTENANCE_STATUS SMALLINT, MAINTENANCE_STOP_DATE TIMESTAMP,  MAINTENANCE_START_DATE TIMESTAMP) " + Environment.NewLine;
            strSQL += " AS " + Environment.NewLine;
            strSQL += " DECLARE VARIABLE USED_COUNT INTEGER; " + Environment.NewLine;
            strSQL += " DECLARE VARIABLE USED_TERMINAL_COUNT INTEGER; " + Environment.NewLine;
            strSQL += " DECLARE VARIABLE SOLUTION_COUNT INTEGER; " + Environment.NewLine;
            strSQL += " DECLARE VARIABLE MANAGED_COMPUTER_COUNT INTEGER; " + Environment.NewLine;
            strSQL += " DECLARE VARIABLE UNMANAGED_COMPUTER_COUNT INTEGER; " + Environment.NewLine;
            strSQL += " BEGIN " + Environment.NewLine;
            // SOLUTION_COUNT decides between insert and update; COUNT gives 0, never NULL, when
            // nothing matches.
            strSQL += " SELECT COUNT(SOLUTION) FROM REGISTRATION_TABLE WHERE SOLUTION=:SOLUTION INTO:SOLUTION_COUNT; " + Environment.NewLine;

            strSQL += " IF (SOLUTION_COUNT=0) THEN " + Environment.NewLine;
            strSQL += " \tBEGIN " + Environment.NewLine;
            strSQL += " \t\t/*INSERT REGISRATION DETAILS*/ " + Environment.NewLine;
            // The insert sets MAINTENANCE_APPLIED_DATE and MAINTENANCE_STOP_DATE explicitly, so
            // their column defaults do not apply here; a NULL parameter is stored as NULL.
            strSQL += " \t\t\tINSERT INTO REGISTRATION_TABLE (ORGANIZATION,NO_OF_LICENCES,MODE_OF_LICENCE,STOP_DATE,ACTIVATION_CODE,LAST_ACCESSED, " + Environment.NewLine;
            strSQL += " \t\t\t\t\t        DAYS_MORE,SOLUTION,VERSION, MAINTENANCE_PERIOD_REMAINING, MAINTENANCE_STATUS, MAINTENANCE_STOP_DATE,MAINTENANCE_APPLIED_DATE  ) " + Environment.NewLine;
            strSQL += " \t\t\t\t    VALUES (:ORGANIZATION,:NO_OF_LICENCES,:MODE_OF_LICENCE,:STOP_DATE,:ACTIVATION_CODE, " + Environment.NewLine;
            strSQL += " \t\t\t\t\t    \t:LAST_ACCESSED,:DAYS_MORE,:SOLUTION,:VERSION,:MAINTENANCE_PERIOD,:MAINTENANCE_STATUS,:MAINTENANCE_STOP_DATE,:MAINTENANCE_START_DATE );  " + Environment.NewLine;
            strSQL += " \tEND " + Environment.NewLine;
            // Any count other than 0 takes the update branch, which rewrites every row with this
            // SOLUTION.
            strSQL += " ELSE " + Environment.NewLine;
            strSQL += " \tBEGIN " + Environment.NewLine;
            strSQL += " \t\t/*UPDATE REGISTRATION DETAILS*/ " + Environment.NewLine;
            strSQL += " \t\t\tUPDATE REGISTRATION_TABLE  " + Environment.NewLine;
            strSQL += "             \t    SET      ORGANIZATION=:ORGANIZATION,NO_OF_LICENCES=:NO_OF_LICENCES,MODE_OF_LICENCE=:MODE_OF_LICENCE,STOP_DATE=:STOP_DATE, " + Environment.NewLine;
            strSQL += " \t\t\t\t\t         ACTIVATION_CODE=:ACTIVATION_CODE,LAST_ACCESSED=:LAST_ACCESSED,DAYS_MORE=:DAYS_MORE,VERSION=:VERSION, " + Environment.NewLine;
            strSQL += "                            MAINTENANCE_PERIOD_REMAINING=:MAINTENANCE_PERIOD, MAINTENANCE_STATUS = :MAINTENANCE_STATUS, MAINTENANCE_STOP_DATE = :MAINTENANCE_STOP_DATE, MAINTENANCE_APPLIED_DATE = :MAINTENANCE_START_DATE " + Environment.NewLine;
            strSQL += " \t\t\t\t    WHERE    SOLUTION=:SOLUTION; " + Environment.NewLine;
            strSQL += " \tEND " + Environment.NewLine;
            // MODE_OF_LICENCE 0 counts licences per computer. SOLUTION 0 to 3 use the flag columns
            // EAP, EBC, EBR and EPM in turn. Managed computers (COMPUTER_FEATURES) and unmanaged
            // ones (UNMANAGED_TABLE) with the flag set are added together. If the sum exceeds
            // LICENCE_COUNT, the flag is cleared on every row of both tables, not only on the
            // excess. For example, LICENCE_COUNT 10 with 7 managed and 5 unmanaged gives 12, so
            // all are cleared; 7 and 3 give 10, and nothing changes.
            strSQL += " IF(MODE_OF_LICENCE=0) THEN " + Environment.NewLine;
            strSQL += " /*COMPUTER*/ " + Environment.NewLine;
            strSQL += " BEGIN " + Environment.NewLine;

            strSQL += "    IF(SOLUTION=0) THEN " + Environment.NewLine;
            strSQL += "    BEGIN " + Environment.NewLine;
            strSQL += "    /*AP*/ " + Environment.NewLine;
            strSQL += "   \t SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EAP=1 INTO MANAGED_COMPUTER_COUNT; " + Environment.NewLine;
            strSQL += "   \t SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EAP=1 INTO UNMANAGED_COMPUTER_COUNT; " + Environment.NewLine;
            strSQL += "    \t\tUSED_COUNT=MANAGED_COMPUTER_COUNT+UNMANAGED_COMPUTER_COUNT; " + Environment.NewLine;
            // A NULL LICENCE_COUNT makes this comparison unknown, so no flags are cleared.
            strSQL += "    IF(USED_COUNT>LICENCE_COUNT) THEN " + Environment.NewLine;
            strSQL += "    BEGIN " + Environment.NewLine;
            strSQL += "      /*UPDATE COMPUTER FEATURES*/ " + Environment.NewLine;
            strSQL += "    \t\tUPDATE  COMPUTER_FEATURES SET EAP=0; " + Environment.NewLine;
            strSQL += "    \t\tUPDATE UNMANAGED_TABLE SET EAP=0; " + Environment.NewLine;
            strSQL += "    END " + Environment.NewLine;
            strSQL += "    /*UPDATE USER FEATURES*/ " + Environment.NewLine;
            strSQL += "    UPDATE USER_FEATURES SET EAP=1WHERE USER_ID IN (SELECT USER_ID FROM COMPUTER_USER_TABLE); " + Environment.NewLine;

            strSQL += "    END " + Environment.NewLine;


            strSQL += "    IF(SOLUTION=1) THEN " + Environment.NewLine;
            strSQL += "    BEGIN " + Environment.NewLine;
            strSQL += "   /* BC*/ " + Environment.NewLine;
            strSQL += "    SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EBC=1 INTO MANAGED_COMPUTER_COUNT; " + Environment.NewLine;
            strSQL += "    SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EBC=1 INTO UNMANAGED_COMPUTER_COUNT; " + Environment.NewLine;
            strSQL += "    USED_COUNT=MANAGED_COMPUTER_COUNT+UNMANAGED_COMPUTER_COUNT; " + Environment.NewLine;
            strSQL += "    IF(USED_COUNT>LICENCE_COUNT) THEN " + Environment.NewLine;
            strSQL += "    BEGIN " + Environment.NewLine;
            strSQL += "      /*UPDATE COMPUTER FEATURES*/ " + Environment.NewLine;
            strSQL += "    UPDATE  COMPUTER_FEATURES SET EBC=0; " + Environment.NewLine;
            strSQL += "    UPDATE UNMANAGED_TABLE SET EBC=0; " + Environment.NewLine;
            strSQL += "    END " + Environment.NewLine;
            strSQL += "    /*UPDATE USER FEATURES*/ " + Environment.NewLine;
            // Whether or not the limit was exceeded, the matching user flag is then set for every
            // user listed in COMPUTER_USER_TABLE.
            strSQL += "    UPDATE USER_FEATURES SET EBC=1 WHERE USER_ID IN (SELECT USER_ID FROM COMPUTER_USER_TABLE); " + Environment.NewLine;
            strSQL += "    END " + Environment.NewLine;


            strSQL += "    IF(SOLUTION=2) THEN " + Environment.NewLine;
            strSQL += "    BEGIN " + Environment.NewLine;
            strSQL += "    /*BR*/ " + Environment.NewLine;
            strSQL += "    SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EBR=1 INTO MANAGED_COMPUTER_COUNT; " + Environment.NewLine;
            strSQL += "    SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EBR=1 INTO UNMANAGED_COMPUTER_COUNT; " + Environment.NewLine;
            strSQL += "    USED_COUNT=MANAGED_COMPUTER_COUNT+UNMANAGED_COMPUTER_COUNT; " + Environment.NewLine;
            strSQL += "    IF(USED_COUNT>LICENCE_COUNT) THEN " + Environment.NewLine;
            strSQL += "    BEGIN " + Environment.NewLine;
            strSQL += "      /*UPDATE COMPUTER FEATURES*/ " + Environment.NewLine;
            strSQL += "    UPDATE  COMPUTER_FEATURES SET EBR=0; " + Environment.NewLine;
            strSQL += "    UPDATE UNMANAGED_TABLE SET EBR=0; " + Environment.NewLine;
            strSQL += "    END " + Environment.NewLine;
            strSQL += "    /*UPDATE USER FEATURES*/ " + Environment.NewLine;
            strSQL += "    UPDATE USER_FEATURES SET EBR=1 WHERE USER_ID IN (SELECT USER_ID FROM COMPUTER_USER_TABLE); " + Environment.NewLine;
            strSQL += "    END " + Environment.NewLine;
            strSQL += "    IF(SOLUTION=3) THEN " + Environment.NewLine;
            strSQL += "    BEGIN " + Environment.NewLine;
            strSQL += "    /*PM*/ " + Environment.NewLine;
            strSQL += "     SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EPM=1 INTO MANAGED_COMPUTER_COUNT; " + Environment.NewLine;
            strSQL += "    SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EPM=1 INTO UNMANAGED_COMPUTER_COUNT; " + Environment.NewLine;
            strSQL += "    USED_COUNT=MANAGED_COMPUTER_COUNT+UNMANAGED_COMPUTER_COUNT; " + Environment.NewLine;
            strSQL += "    IF(USED_COUNT>LICENCE_COUNT) THEN " + Environment.NewLine;
            strSQL += "    BEGIN " + Environment.NewLine;
            strSQL += "      /*UPDATE COMPUTER FEATURES*/ " + Environment.NewLine;
            strSQL += "    UPDATE  COMPUTER_FEATURES SET EPM=0; " + Environment.NewLine;
            strSQL += "    UPDATE UNMANAGED_TABLE SET EPM=0; " + Environment.NewLine;
            strSQL += "    END " + Environment.NewLine;
            strSQL += "    /*UPDATE USER FEATURES*/ " + Environment.NewLine;
            strSQL += "    UPDATE USER_FEATURES SET EPM=1 WHERE USER_ID IN (SELECT USER_ID FROM COMPUTER_USER_TABLE); " + Environment.NewLine;
            strSQL += "     END " + Environment.NewLine;
            strSQL += " END " + Environment.NewLine;

            // MODE_OF_LICENCE 1 counts licences per user instead. USER_FEATURES rows with the
            // solution's flag are counted, and above LICENCE_COUNT the flag is cleared for all
            // users; the same flag in COMPUTER_FEATURES is then cleared unconditionally. This
            // branch handles SOLUTION 0, 1 and 2. Any other SOLUTION, or any other
            // MODE_OF_LICENCE, leaves only the registration insert or update.
            strSQL += " IF(MODE_OF_LICENCE=1) THEN " + Environment.NewLine;
            strSQL += " /*TERMINAL SERVER*/ " + Environment.NewLine;
            strSQL += " BEGIN " + Environment.NewLine;
            strSQL += "      IF(SOLUTION=0) THEN " + Environment.NewLine;
            strSQL += "      BEGIN " + Environment.NewLine;
            strSQL += "      /*AP*/ " + Environment.NewLine;
            strSQL += "        /*UPDATE USER FEATURES*/ " + Environment.NewLine;
            // For example, LICENCE_COUNT 5 with 6 users that have EAP set gives 6 > 5, so EAP is
            // cleared for all users.
            strSQL += "        SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EAP=1 INTO :USED_COUNT; " + Environment.NewLine;
            strSQL += "        IF(USED_COUNT>LICENCE_COUNT) THEN " + Environment.NewLine;
            strSQL += "        BEGIN " + Environment.NewLine;
            strSQL += "        UPDATE USER_FEATURES SET EAP=0; " + Environment.NewLine;
            strSQL += "        END " + Environment.NewLine;
            strSQL += "          /*UPDATE COMPUTER FEATURES*/ " + Environment.NewLine;
            strSQL += "        UPDATE  COMPUTER_FEATURES SET EAP=0; " + Environment.NewLine;
            strSQL += "      END " + Environment.NewLine;


            strSQL += "      IF(SOLUTION=1) THEN " + Environment.NewLine;
            strSQL += "      BEGIN " + Environment.NewLine;
            strSQL += "      /*BC*/ " + Environment.NewLine;
            strSQL += "       /*UPDATE USER FEATURES*/ " + Environment.NewLine;
            strSQL += "      SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EBC=1 INTO :USED_COUNT; " + Environment.NewLine;
            strSQL += "      IF(USED_COUNT>LICENCE_COUNT) THEN " + Environment.NewLine;
            strSQL += "      BEGIN " + Environment.NewLine;
            strSQL += "      UPDATE USER_FEATURES SET EBC=0; " + Environment.NewLine;
            strSQL += "      END " + Environment.NewLine;
            strSQL += "        /*UPDATE COMPUTER FEATURES*/ " + Environment.NewLine;
            strSQL += "      UPDATE  COMPUTER_FEATURES SET EBC=0; " + Environment.NewLine;
            strSQL += "      END " + Environment.NewLine;

            strSQL += "      IF(SOLUTION=2) THEN " + Environment.NewLine;
            strSQL += "      BEGIN " + Environment.NewLine;
            strSQL += "      /*BR*/ " + Environment.NewLine;
            strSQL += "       /*UPDATE USER FEATURES*/ " + Environment.NewLine;
            strSQL += "      SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EBR=1 INTO :USED_COUNT; " + Environment.NewLine;
            strSQL += "      IF(USED_COUNT>LICENCE_COUNT) THEN " + Environment.NewLine;
            strSQL += "      BEGIN " + Environment.NewLine;
            strSQL += "      UPDATE USER_FEATURES SET EBR=0; " + Environment.NewLine;
            strSQL += "      END " + Environment.NewLine;
            strSQL += "     /*UPDATE COMPUTER FEATURES*/ " + Environment.NewLine;
            strSQL += "      UPDATE  COMPUTER_FEATURES SET EBR=0; " + Environment.NewLine;
            strSQL += "      END " + Environment.NewLine;
            strSQL += " END " + Environment.NewLine;
            strSQL += " END  ";
            return strSQL;
        }
        /// <summary>
        /// Selectable procedure that inserts or updates the row for one SOLUTION and reports what
        /// it did through UPGRADE: 0 after inserting a new row, 1 after updating the single
        /// existing row. Unlike REGISTRATION_SET_DETAILS, it leaves feature flags and the
        /// maintenance dates alone. An inserted row therefore takes the column defaults for
        /// MAINTENANCE_APPLIED_DATE and MAINTENANCE_STOP_DATE.
        /// </summary>
        public string SP_REGISTRATION_PUT_DETAILS()
        {
            string strSQL = " CREATE OR ALTER PROCEDURE REGISTRATION_PUT_DETAILS( " + Environment.NewLine;
            strSQL += " \t\tORGANIZATION VARCHAR(300),  NO_OF_LICENCES VARCHAR(100), " + Environment.NewLine;
            strSQL += " \t\tMODE_OF_LICENCE SMALLINT,  STOP_DATE TIMESTAMP, " + Environment.NewLine;
            strSQL += " \t\tACTIVATION_CODE VARCHAR(255),  LAST_ACCESSED VARCHAR(100), " + Environment.NewLine;
            strSQL += " \t\tDAYS_MORE VARCHAR(100),  SOLUTION SMALLINT, " + Environment.NewLine;
            strSQL += " \t\t\"VERSION\" VARCHAR(20),  LICENCE_COUNT INTEGER, " + Environment.NewLine;
            strSQL += " \t\tMAINTENANCE_PERIOD INTEGER,  MAINTENANCE_STATUS SMALLINT) " + Environment.NewLine;
            strSQL += " RETURNS(UPGRADE SMALLINT) " + Environment.NewLine;
            strSQL += " AS " + Environment.NewLine;
            strSQL += " DECLARE VARIABLE SOLUTION_COUNT INTEGER; " + Environment.NewLine;
            strSQL += " DECLARE VARIABLE COMPUTER_ID INTEGER; " + Environment.NewLine;
            strSQL += " DECLARE VARIABLE STR VARCHAR(20000); " + Environment.NewLine;
            strSQL += " DECLARE VARIABLE USED_COUNT INTEGER; " + Environment.NewLine;
            strSQL += " BEGIN " + Environment.NewLine;
            strSQL += " UPGRADE=0; " + Environment.NewLine;
            // A SOLUTION_COUNT above 1 matches neither branch: nothing is written and UPGRADE
            // stays 0, the same value an insert reports.
            strSQL += " SELECT COUNT(SOLUTION) FROM REGISTRATION_TABLE WHERE SOLUTION=:SOLUTION INTO:SOLUTION_COUNT; " + Environment.NewLine;
            strSQL += " IF (SOLUTION_COUNT=0) THEN " + Environment.NewLine;
            strSQL += " BEGIN " + Environment.NewLine;
            strSQL += " /*Insert into table if no solution found*/ " + Environment.NewLine;
            strSQL += " INSERT INTO  REGISTRATION_TABLE (ORGANIZATION,NO_OF_LICENCES,MODE_OF_LICENCE, " + Environment.NewLine;
            strSQL += " \t\tSTOP_DATE,ACTIVATION_CODE,LAST_ACCESSED,DAYS_MORE,SOLUTION,VERSION, " + Environment.NewLine;
            strSQL += " \t\tMAINTENANCE_PERIOD_REMAINING,MAINTENANCE_STATUS) " + Environment.NewLine;
            strSQL += " VALUES (:ORGANIZATION,:NO_OF_LICENCES,:MODE_OF_LICENCE,:STOP_DATE,:ACTIVATION_CODE,:LAST_ACCESSED, " + Environment.NewLine;
            strSQL += " \t\t:DAYS_MORE,:SOLUTION,:VERSION,:MAINTENANCE_PERIOD,:MAINTENANCE_STATUS); " + Environment.NewLine;
            strSQL += " UPGRADE=0; " + Environment.NewLine;
            strSQL += " END " + Environment.NewLine;
            strSQL += " ELSE IF(SOLUTION_COUNT=1) THEN " + Environment.NewLine;
            strSQL += " BEGIN " + Environment.NewLine;


            strSQL += "  /*Update if solution found in registration table*/ " + Environment.NewLine;
            strSQL += " UPDATE REGISTRATION_TABLE SET ORGANIZATION=:ORGANIZATION,NO_OF_LICENCES=:NO_OF_LICENCES, " + Environment.NewLine;
        



            strSQL += " \t\tMODE_OF_LICENCE=:MODE_OF_LICENCE,STOP_DATE=:STOP_DATE,ACTIVATION_CODE=:ACTIVATION_CODE, " + Environment.NewLine;
            strSQL += " \t\tLAST_ACCESSED=:LAST_ACCESSED,DAYS_MORE=:DAYS_MORE,VERSION=:VERSION, " + Environment.NewLine;
            strSQL += " \t\tMAINTENANCE_PERIOD_REMAINING = :MAINTENANCE_PERIOD,MAINTENANCE_STATUS= :MAINTENANCE_STATUS " + Environment.NewLine;
            strSQL += " WHERE \tSOLUTION=:SOLUTION; " + Environment.NewLine;
            // UPGRADE 1 tells the caller an existing registration was overwritten. The final
            // SUSPEND emits exactly one row in every case.
            strSQL += " UPGRADE=1; " + Environment.NewLine;
            strSQL += " END " + Environment.NewLine;
            strSQL += " SUSPEND; " + Environment.NewLine;
            strSQL += " END; ";
            return strSQL;
        }
    }
}
