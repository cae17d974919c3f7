/*
 * Builds, as plain strings, the Firebird DDL and PSQL of one schema upgrade step, and a caller
 * runs them one at a time; the class keeps no state and no method calls another. Patch history
 * gains two flag columns. PATCH_HISTORY_PUT writes those flags, and the two GET procedures read
 * them back from the row with the highest ID. A new per-computer table, with its generator, PID
 * trigger and foreign key, holds a delivery count that COMPUTER_PATCH_PUT_DETAILS raises and
 * COMPUTER_PATCH_GET_COUNT reads by computer name. The remaining statements alter two existing
 * procedures and add triggers on REGISTRATION_TABLE and GROUP_TABLE.
 */
using System;
using System.Collections.Generic;

namespace CalnoRa
{
    /// <summary>
    /// Each method returns the text of a single SQL statement and runs nothing itself. The order in
    /// which the statements are executed matters. Columns must be added before their descriptions
    /// are written. The generator must exist before the trigger that uses it, and the table before
    /// its foreign key. The CREATE statements fail on a second run because the object already
    /// exists. The ALTER statements need the object to exist already.
    /// </summary>
    public class clsUpgrade_4_3_2_0
    {
        /*PATCH HISTORY TABLE */
        public String PATCH_HISTORY_TABLE_ADD_INSTALLED_DATE()
        {
            // Firebird resolves the 'NOW' default to the current timestamp when a row is inserted
            // without a value for this column.
            return "ALTER TABLE PATCH_HISTORY_TABLE ADD INSTALLED_DATE TIMESTAMP DEFAULT 'NOW';";
        }
        /* ADD THE FIELD CLIENT_UPDATE TO PATCH_HISTORY_TABLE */
        public String PATCH_HISTORY_TABLE_ADD_CLIENT_UPDATE()
        {
            // A default of 0 means "no client update required", according to the description
            // written by PATCH_HISTORY_TABLE_DESC_CLIENT_UPDATE.
            return "ALTER TABLE PATCH_HISTORY_TABLE ADD CLIENT_UPDATE SMALLINT DEFAULT 0;";
        }
        /// <summary>
        /// Returns a COMMENT ON COLUMN statement, which stores the text as the column's description
        /// in the database metadata and changes no data. The column must already exist, so this
        /// runs after PATCH_HISTORY_TABLE_ADD_CLIENT_UPDATE. The text names 0 and 1 as the
        /// meaningful values, but the column is added as a plain SMALLINT with no check, so any
        /// other value is stored as given, and PATCH_HISTORY_GET_UPDATE returns whatever the newest
        /// row holds. When editing the text, write any apostrophe inside it as two, or the SQL
        /// literal ends early.
        /// </summary>
        public String PATCH_HISTORY_TABLE_DESC_CLIENT_UPDATE()
        {
            // The \r\n inside the C# literal becomes a real line break in the stored description,
            // so the text spans two lines. Environment.NewLine between the pieces is only
            // whitespace to SQL. If CLIENT_UPDATE has not been added yet, the UPDATE matches no
            // row and writes nothing, without raising an error.
            return " COMMENT ON COLUMN PATCH_HISTORY_TABLE.CLIENT_UPDATE IS 'CLIENT_UPDATE=0 -> DO NOT REQUIRED THE UPDATE\r\nCLIENT_UPDATE=1 -> UPDATE REQUIRED';";
        }
        /* ADD THE FIELD CONSOLE_UPDATE TO PATCH_HISTORY_TABLE */
        public String PATCH_HISTORY_TABLE_ADD_CONSOLE_UPDATE()
        {
            // A default of 0 means "no console update required", according to the description
            // written by PATCH_HISTORY_TABLE_DESC_CONSOLE_UPDATE.
            return "ALTER TABLE PATCH_HISTORY_TABLE ADD CONSOLE_UPDATE SMALLINT DEFAULT 0;";
        }
        /// <summary>
        /// Paired with PATCH_HISTORY_TABLE_ADD_CONSOLE_UPDATE and run after it, in the same way as
        /// the CLIENT_UPDATE description. The two texts differ in their arrow: =&gt; here and -&gt;
        /// for CLIENT_UPDATE. Text matched against one description will therefore not match the
        /// other. Apostrophes added to the text must be doubled to keep the SQL literal closed.
        /// </summary>
        public String PATCH_HISTORY_TABLE_DESC_CONSOLE_UPDATE()
        {
            // Same as the CLIENT_UPDATE description: this must run after CONSOLE_UPDATE exists, or
            // it silently updates nothing.
            return " COMMENT ON COLUMN PATCH_HISTORY_TABLE.CONSOLE_UPDATE IS 'CONSOLE_UPDATE=0 => DO NOT REQUIRED THE UPDATE\r\nCONSOLE_UPDATE=1 => UPDATE REQUIRED';";
        }
        /// <summary>
        /// ALTER PROCEDURE replaces the body of a procedure that must already exist, and fails
        /// otherwise. The new body inserts into CLIENT_UPDATE and CONSOLE_UPDATE, so both ADD
        /// statements must have run first or the procedure does not compile. Each parameter lands
        /// in the column at the same position of the column list and the VALUES list, so the two
        /// lists must stay in step. Example: arguments (1, 'a', 'b', 1, 0) add one row with
        /// CLIENT_UPDATE=1 and CONSOLE_UPDATE=0. If that row gets the highest ID,
        /// PATCH_HISTORY_GET_UPDATE then returns 1 and PATCH_HISTORY_GET_CON_UPDATE returns 0.
        /// Version strings longer than 20 characters raise a string truncation error.
        /// </summary>
        public String PATCH_HISTORY_PUT()
        {
            // ALTER keeps the procedure name but gives it five input parameters. Every caller must
            // pass CLIENT_UPDATE and CONSOLE_UPDATE after NEW_VERSION, in this order.
            // INSTALLED_DATE and ID are not in the column list and are left to their defaults.
            return " ALTER PROCEDURE PATCH_HISTORY_PUT(  " + Environment.NewLine +
                "   UPGRADE_TYPE SMALLINT,  " + Environment.NewLine +
                "   PREVIOUS_VERSION VARCHAR(20),  " + Environment.NewLine +
                "   NEW_VERSION VARCHAR(20),  " + Environment.NewLine +
                "   CLIENT_UPDATE SMALLINT,  " + Environment.NewLine +
                "   CONSOLE_UPDATE SMALLINT)  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                "  /*SAVE THE PATCH HISTORY DETAILS*/  " + Environment.NewLine +
                " INSERT INTO PATCH_HISTORY_TABLE   " + Environment.NewLine +
                " (  " + Environment.NewLine +
                "  UPGRADE_TYPE,  " + Environment.NewLine +
                "  PREVIOUS_VERSION,  " + Environment.NewLine +
                "  NEW_VERSION,  " + Environment.NewLine +
                "  CLIENT_UPDATE,  " + Environment.NewLine +
                "  CONSOLE_UPDATE   " + Environment.NewLine +
                " )  " + Environment.NewLine +
                " VALUES  " + Environment.NewLine +
                " (  " + Environment.NewLine +
                "  :UPGRADE_TYPE,  " + Environment.NewLine +
                "  :PREVIOUS_VERSION,  " + Environment.NewLine +
                "  :NEW_VERSION ,  " + Environment.NewLine +
                "  :CLIENT_UPDATE,  " + Environment.NewLine +
                "  :CONSOLE_UPDATE  " + Environment.NewLine +
                " );  " + Environment.NewLine +
                " SUSPEND;  " + Environment.NewLine +
                "END";
        }
        /// <summary>
        /// Returns the CLIENT_UPDATE flag of the patch history row with the highest ID, and 0 when
        /// the table is empty. For example, with rows 1 to 5 where row 5 has CLIENT_UPDATE=1, the
        /// result is 1 even if earlier rows hold 0. If that row's flag is NULL, the result is NULL.
        /// </summary>
        public String PATCH_HISTORY_GET_UPDATE()
        {
            // The body counts rows with a non-null ID, then takes MAX(ID), then reads that single
            // row's flag. The newest row is therefore decided by ID and not by INSTALLED_DATE;
            // with IDs 2 and 9, only row 9 is read. CLIENT_UPDATE is set to 0 before any select,
            // and that is the value an empty table returns. SUSPEND makes this a selectable
            // procedure, so callers use SELECT CLIENT_UPDATE FROM PATCH_HISTORY_GET_UPDATE and get
            // one row. CREATE PROCEDURE fails if the procedure already exists, and it needs the
            // CLIENT_UPDATE column in place to compile.
            return " CREATE PROCEDURE PATCH_HISTORY_GET_UPDATE  " + Environment.NewLine +
                    " RETURNS(  " + Environment.NewLine +
                    "   CLIENT_UPDATE SMALLINT)  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " DECLARE VARIABLE PATCH_COUNT INTEGER;  " + Environment.NewLine +
                    " DECLARE VARIABLE PATCH_ID INTEGER;  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    "     PATCH_COUNT=0;  " + Environment.NewLine +
                    "     CLIENT_UPDATE=0;  " + Environment.NewLine +
                    "     SELECT COUNT(ID) FROM PATCH_HISTORY_TABLE INTO :PATCH_COUNT;  " + Environment.NewLine +
                    "     IF(PATCH_COUNT>0) THEN  " + Environment.NewLine +
                    "     BEGIN  " + Environment.NewLine +
                    "       SELECT MAX(ID) FROM PATCH_HISTORY_TABLE INTO :PATCH_ID;  " + Environment.NewLine +
                    "       SELECT CLIENT_UPDATE FROM PATCH_HISTORY_TABLE  WHERE ID=:PATCH_ID INTO :CLIENT_UPDATE;  " + Environment.NewLine +
                    "     END  " + Environment.NewLine +
                    "  SUSPEND;    " + Environment.NewLine +
                    "END";
        }
        /// <summary>
        /// Same rule as PATCH_HISTORY_GET_UPDATE, but for CONSOLE_UPDATE: the value comes from the
        /// highest-ID row, and is 0 when no rows exist.
        /// </summary>
        public String PATCH_HISTORY_GET_CON_UPDATE()
        {
            // Mirrors PATCH_HISTORY_GET_UPDATE step for step but reads CONSOLE_UPDATE, so it needs
            // that column in place and fails if the procedure already exists. Example: rows with
            // ID 3 (CONSOLE_UPDATE=1) and ID 7 (CONSOLE_UPDATE=0) give 0, because only row 7 is
            // read. Both procedures pick the row by MAX(ID) at call time, so when no row is added
            // between the two calls they report the flags of the same row. Changing the row
            // selection in one procedure without the other breaks that match.
            return " CREATE PROCEDURE PATCH_HISTORY_GET_CON_UPDATE  " + Environment.NewLine +
                    " RETURNS(  " + Environment.NewLine +
                    "   CONSOLE_UPDATE SMALLINT)  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " DECLARE VARIABLE PATCH_COUNT INTEGER;  " + Environment.NewLine +
                    " DECLARE VARIABLE PATCH_ID INTEGER;  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    "     PATCH_COUNT=0;  " + Environment.NewLine +
                    "     CONSOLE_UPDATE=0;  " + Environment.NewLine +
                    "     SELECT COUNT(ID) FROM PATCH_HISTORY_TABLE INTO :PATCH_COUNT;  " + Environment.NewLine +
                    "     IF(PATCH_COUNT>0) THEN  " + Environment.NewLine +
                    "     BEGIN  " + Environment.NewLine +
                    "       SELECT MAX(ID) FROM PATCH_HISTORY_TABLE INTO :PATCH_ID;  " + Environment.NewLine +
                    "       SELECT CONSOLE_UPDATE FROM PATCH_HISTORY_TABLE  WHERE ID=:PATCH_ID INTO :CONSOLE_UPDATE;  " + Environment.NewLine +
                    "     END  " + Environment.NewLine +
                    "  SUSPEND;    " + Environment.NewLine +
                    " END";


        }
        /* Update Operator_put procedure */
        public String OPERATOR_PUT()
        {
            // Adds an operator only if no existing name matches without regard to case, so 'Admin'
            // and 'ADMIN' count as the same operator. RET_VAL=1 means the row was inserted.
            // RET_VAL=0 means the name already existed, and in that case nothing is updated. The
            // five per-solution operation strings always start as zero-filled text of lengths 6,
            // 9, 24, 17 and 6, whatever OPERATOR_OPERATIONS holds. CREATED_DATE and LAST_ACCESSED
            // both take the current date.
            return " ALTER PROCEDURE OPERATOR_PUT(  " + Environment.NewLine +
                "   OPERATOR_NAME VARCHAR(90),  " + Environment.NewLine +
                "   OPERATOR_DESCRIPTION VARCHAR(50),  " + Environment.NewLine +
                "   OPERATOR_PASSWORD VARCHAR(256),  " + Environment.NewLine +
                "   OPERATOR_PERMISSIONS INTEGER,  " + Environment.NewLine +
                "   OPERATOR_OPERATIONS VARCHAR(256),  " + Environment.NewLine +
                "   TREEVIEW_WIDTH INTEGER,  " + Environment.NewLine +
                "   ALIAS_WIDTH INTEGER,  " + Environment.NewLine +
                "   COMPUTER_WIDTH INTEGER,  " + Environment.NewLine +
                "   IP_WIDTH INTEGER,  " + Environment.NewLine +
                "   CONNECTION_WIDTH INTEGER,  " + Environment.NewLine +
                "   STATUS_WIDTH INTEGER)  " + Environment.NewLine +
                " RETURNS(  " + Environment.NewLine +
                "   RET_VAL INTEGER)  " + Environment.NewLine +
              " AS  " + Environment.NewLine +
              " DECLARE VARIABLE OPCOUNT INTEGER;  " + Environment.NewLine +
              " DECLARE VARIABLE OPERATOR_OPERATIONS_CW VARCHAR(255);  " + Environment.NewLine +
              " DECLARE VARIABLE OPERATOR_OPERATIONS_AP VARCHAR(255);  " + Environment.NewLine +
              " DECLARE VARIABLE OPERATOR_OPERATIONS_BC VARCHAR(255);  " + Environment.NewLine +
              " DECLARE VARIABLE OPERATOR_OPERATIONS_BR VARCHAR(255);  " + Environment.NewLine +
              " DECLARE VARIABLE OPERATOR_OPERATIONS_PM VARCHAR(255);  " + Environment.NewLine +
              " BEGIN  " + Environment.NewLine +
              "   " + Environment.NewLine +
              "  OPERATOR_OPERATIONS_CW ='000000';  " + Environment.NewLine +
              "  OPERATOR_OPERATIONS_AP ='000000000';  " + Environment.NewLine +
              "  OPERATOR_OPERATIONS_BC ='000000000000000000000000';  " + Environment.NewLine +
              "  OPERATOR_OPERATIONS_BR ='00000000000000000';  " + Environment.NewLine +
              "  OPERATOR_OPERATIONS_PM ='000000';  " + Environment.NewLine +
              "   " + Environment.NewLine +
              " SELECT COUNT(OPERATOR_ID)  " + Environment.NewLine +
              "       FROM OPERATOR_TABLE WHERE UPPER(OPERATOR_NAME)=UPPER(:OPERATOR_NAME)  " + Environment.NewLine +
              "       INTO :OPCOUNT;  " + Environment.NewLine +
              "   " + Environment.NewLine +
              " IF (OPCOUNT=0) THEN  " + Environment.NewLine +
              " BEGIN  " + Environment.NewLine +
              "   INSERT INTO OPERATOR_TABLE (  " + Environment.NewLine +
              "     OPERATOR_NAME,  " + Environment.NewLine +
              "     OPERATOR_DESCRIPTION,  " + Environment.NewLine +
              "     OPERATOR_PASSWORD,  " + Environment.NewLine +
              "     OPERATOR_PERMISSIONS,  " + Environment.NewLine +
              "     OPERATOR_OPERATIONS,  " + Environment.NewLine +
              "     TREEVIEW_WIDTH,  " + Environment.NewLine +
              "     ALIAS_WIDTH,  " + Environment.NewLine +
              "     COMPUTER_WIDTH,  " + Environment.NewLine +
              "     IP_WIDTH,  " + Environment.NewLine +
              "     CONNECTION_WIDTH,  " + Environment.NewLine +
              "     STATUS_WIDTH,  " + Environment.NewLine +
              "     OPERATOR_OPERATIONS_CW,  " + Environment.NewLine +
              "      OPERATOR_OPERATIONS_AP,  " + Environment.NewLine +
              "     OPERATOR_OPERATIONS_BC,  " + Environment.NewLine +
              "     OPERATOR_OPERATIONS_BR,  " + Environment.NewLine +
              "     OPERATOR_OPERATIONS_PM,  " + Environment.NewLine +
              "     CREATED_DATE,  " + Environment.NewLine +
              "     DAYS_MORE,  " + Environment.NewLine +
              "     LAST_ACCESSED  " + Environment.NewLine +
              "   " + Environment.NewLine +
              "     )  " + Environment.NewLine +
              "   VALUES (  " + Environment.NewLine +
              "     :OPERATOR_NAME,  " + Environment.NewLine +
              "     :OPERATOR_DESCRIPTION,  " + Environment.NewLine +
              "     :OPERATOR_PASSWORD,  " + Environment.NewLine +
              "     :OPERATOR_PERMISSIONS,  " + Environment.NewLine +
              "     :OPERATOR_OPERATIONS,  " + Environment.NewLine +
              "     :TREEVIEW_WIDTH,  " + Environment.NewLine +
              "     :ALIAS_WIDTH,  " + Environment.NewLine +
              "     :COMPUTER_WIDTH,  " + Environment.NewLine +
              "     :IP_WIDTH,  " + Environment.NewLine +
              "     :CONNECTION_WIDTH,  " + Environment.NewLine +
              "     :STATUS_WIDTH,  " + Environment.NewLine +
              "     :OPERATOR_OPERATIONS_CW,  " + Environment.NewLine +
              "     :OPERATOR_OPERATIONS_AP,  " + Environment.NewLine +
              "     :OPERATOR_OPERATIONS_BC,  " + Environment.NewLine +
              "     :OPERATOR_OPERATIONS_BR,  " + Environment.NewLine +
              "     :OPERATOR_OPERATIONS_PM,  " + Environment.NewLine +
              "     CURRENT_DATE,  " + Environment.NewLine +
              "     91,  " + Environment.NewLine +
              "     CURRENT_DATE  " + Environment.NewLine +
              "     );  " + Environment.NewLine +
              "     RET_VAL=1;  " + Environment.NewLine +
              "  END  " + Environment.NewLine +
              " ELSE  " + Environment.NewLine +
              " BEGIN  " + Environment.NewLine +
              " RET_VAL=0;  " + Environment.NewLine +
              " END  " + Environment.NewLine +
              "   " + Environment.NewLine +
              " SUSPEND;  " + Environment.NewLine +
              "   " + Environment.NewLine +
              " END";
        }
        /* Update the INTERNET_ACTIVE_GET_SCH_BC */
        public String INTERNET_ACTIVE_GET_SCH_BC()
        {
            // Resolves the schedule of the matching INTERNET_TABLE row; ACTIVE_SCH_TYPE is its
            // stored INTERNET_ON unless a timer has run out. SCHEDULE_TYPE 1 or 2 returns
            // ACTIVE_SCH 1 or 2. Any other value, or no matching row, assigns no ACTIVE_SCH. For
            // 3, VALID_TIME_GET checks the timer window, and OUT_VAL=1 gives 4 when TIMER_TYPE=1,
            // else 3. Any other OUT_VAL makes this read also write: SCHEDULE_TYPE becomes 1, and
            // INTERNET_ON becomes 0 for TIMER_TYPE 1, else 1. That INTERNET_ON value is returned
            // with ACTIVE_SCH=1. PREV_SCHEDULE_TYPE=2 with TIMER_TYPE 1 also sets it to 3. Later
            // calls take the type 1 path.
            return " ALTER PROCEDURE INTERNET_ACTIVE_GET_SCH_BC(  " + Environment.NewLine +
                        "   OBJECT_ID INTEGER,  " + Environment.NewLine +
                        "   OBJECT_TYPE INTEGER)  " + Environment.NewLine +
                        " RETURNS(  " + Environment.NewLine +
                        "   ACTIVE_SCH INTEGER,  " + Environment.NewLine +
                        "   ACTIVE_SCH_TYPE SMALLINT)  " + Environment.NewLine +
                        " AS  " + Environment.NewLine +
                        " DECLARE VARIABLE SCHEDULE_TYPE SMALLINT;  " + Environment.NewLine +
                        " DECLARE VARIABLE TIMER_TYPE SMALLINT;  " + Environment.NewLine +
                        " DECLARE VARIABLE COMPUTER_SET SMALLINT;  " + Environment.NewLine +
                        " DECLARE VARIABLE START_TIME TIMESTAMP;  " + Environment.NewLine +
                        " DECLARE VARIABLE END_TIME TIMESTAMP;  " + Environment.NewLine +
                        " DECLARE VARIABLE CUR_TIME TIME;  " + Environment.NewLine +
                        " DECLARE VARIABLE OUT_VAL INTEGER;  " + Environment.NewLine +
                        " DECLARE VARIABLE PREV_SCHEDULE_TYPE INTEGER;  " + Environment.NewLine +
                        " BEGIN  " + Environment.NewLine +
                        " /* gets current group schedule type */  " + Environment.NewLine +
                        "       SELECT SCHEDULE_TYPE,INTERNET_ON,TIMER_TYPE FROM INTERNET_TABLE WHERE  " + Environment.NewLine +
                        "       OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE INTO :SCHEDULE_TYPE, :ACTIVE_SCH_TYPE,:TIMER_TYPE;  " + Environment.NewLine +
                        "         " + Environment.NewLine +
                        "       IF(SCHEDULE_TYPE=1) THEN  " + Environment.NewLine +
                        "            /*ACTIVE_SCH=ACTIVE_SCH_TYPE;*/  " + Environment.NewLine +
                        "          ACTIVE_SCH= SCHEDULE_TYPE;  " + Environment.NewLine +
                        "       ELSE IF (SCHEDULE_TYPE=2) THEN  " + Environment.NewLine +
                        "            ACTIVE_SCH=2;  " + Environment.NewLine +
                        "       ELSE IF (SCHEDULE_TYPE=3) THEN  " + Environment.NewLine +
                        "       BEGIN  " + Environment.NewLine +
                        "            SELECT TIMER_STARTTIME, TIMER_PERIOD FROM INTERNET_TABLE WHERE  " + Environment.NewLine +
                        "            OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE  INTO :START_TIME,:END_TIME;  " + Environment.NewLine +
                        "            EXECUTE PROCEDURE VALID_TIME_GET (START_TIME,END_TIME) RETURNING_VALUES  " + Environment.NewLine +
                        "            OUT_VAL,END_TIME;  " + Environment.NewLine +
                        "            IF (OUT_VAL=1) THEN  " + Environment.NewLine +
                        "            BEGIN  " + Environment.NewLine +
                        "                 /* TIMER IS ACTIVE NOW */  " + Environment.NewLine +
                        "                 IF (TIMER_TYPE=1) THEN  " + Environment.NewLine +
                        "                    ACTIVE_SCH=4;  " + Environment.NewLine +
                        "                 ELSE  " + Environment.NewLine +
                        "                    ACTIVE_SCH=3;  " + Environment.NewLine +
                        "            END  " + Environment.NewLine +
                        "            ELSE  " + Environment.NewLine +
                        "            /* TIMER IS OUT NOW */  " + Environment.NewLine +
                        "            BEGIN  " + Environment.NewLine +
                        "            /* SELECTS PREVIOUS SCHEDULE TYPE */  " + Environment.NewLine +
                        "              SELECT PREV_SCHEDULE_TYPE FROM INTERNET_TABLE  " + Environment.NewLine +
                        "              WHERE OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE INTO :PREV_SCHEDULE_TYPE;  " + Environment.NewLine +
                        "               IF (PREV_SCHEDULE_TYPE=2) THEN  " + Environment.NewLine +
                        "               /* PREVIOUS SCHEDULE TYPE WAS SCHEDULER */  " + Environment.NewLine +
                        "               BEGIN  " + Environment.NewLine +
                        "                   /* UPDATE INTERNET_TABLE SET SCHEDULE_TYPE=2,PREV_SCHEDULE_TYPE=3  " + Environment.NewLine +
                        "                    WHERE OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                        "                    SCHEDULE_TYPE=2;  " + Environment.NewLine +
                        "                    ACTIVE_SCH=2;*/  " + Environment.NewLine +
                        "                    /*Modified on Mar 1 2013*/  " + Environment.NewLine +
                        "                    IF (TIMER_TYPE=1) THEN  " + Environment.NewLine +
                        "                    BEGIN  " + Environment.NewLine +
                        "                         UPDATE INTERNET_TABLE SET SCHEDULE_TYPE=1,INTERNET_ON=0,PREV_SCHEDULE_TYPE=3  " + Environment.NewLine +
                        "                         WHERE OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                        "                         ACTIVE_SCH_TYPE=0;  " + Environment.NewLine +
                        "                         SCHEDULE_TYPE=1;  " + Environment.NewLine +
                        "                         ACTIVE_SCH=1;  " + Environment.NewLine +
                        "                    END  " + Environment.NewLine +
                        "                    ELSE  " + Environment.NewLine +
                        "                    BEGIN  " + Environment.NewLine +
                        "                         UPDATE INTERNET_TABLE SET SCHEDULE_TYPE=1,INTERNET_ON=1  " + Environment.NewLine +
                        "                         WHERE OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                        "                         ACTIVE_SCH_TYPE=1;  " + Environment.NewLine +
                        "                         SCHEDULE_TYPE=1;  " + Environment.NewLine +
                        "                         ACTIVE_SCH=1;  " + Environment.NewLine +
                        "                    END  " + Environment.NewLine +
                        "               END  " + Environment.NewLine +
                        "               ELSE  " + Environment.NewLine +
                        "               /* CHECKS TIMER WAS ON FOR INTERNET ON/OFF,  */  " + Environment.NewLine +
                        "               BEGIN  " + Environment.NewLine +
                        "                    IF (TIMER_TYPE=1) THEN  " + Environment.NewLine +
                        "                    BEGIN  " + Environment.NewLine +
                        "                         UPDATE INTERNET_TABLE SET SCHEDULE_TYPE=1,INTERNET_ON=0  " + Environment.NewLine +
                        "                         WHERE OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                        "                         ACTIVE_SCH_TYPE=0;  " + Environment.NewLine +
                        "                         ACTIVE_SCH=1;  " + Environment.NewLine +
                        "                    END  " + Environment.NewLine +
                        "                    ELSE  " + Environment.NewLine +
                        "                    BEGIN  " + Environment.NewLine +
                        "                         UPDATE INTERNET_TABLE SET SCHEDULE_TYPE=1,INTERNET_ON=1  " + Environment.NewLine +
                        "                         WHERE OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                        "                         ACTIVE_SCH_TYPE=1;  " + Environment.NewLine +
                        "                         ACTIVE_SCH=1;  " + Environment.NewLine +
                        "                    END  " + Environment.NewLine +
                        "               END  " + Environment.NewLine +
                        "            END  " + Environment.NewLine +
                        "       END  " + Environment.NewLine +
                        "        /* checks the time is out or not */  " + Environment.NewLine +
                        "       /* ELSE IF (SCHEDULE_TYPE=5) THEN  " + Environment.NewLine +
                        "        BEGIN  " + Environment.NewLine +
                        "         ACTIVE_SCH=5;  " + Environment.NewLine +
                        "        END*/  " + Environment.NewLine +
                        "   " + Environment.NewLine +
                        "   SUSPEND;  " + Environment.NewLine +
                        " END";
        }/*End of Interanet Active Get Update Procedure */
        /// <summary>
        /// PID and COMPUTER_ID both accept NULL. COMPUTER_PATCH_PUT_DETAILS keeps one row per
        /// computer only by counting the existing rows before it inserts. The SENT_COUNT default of
        /// 0 applies only to inserts that omit the column; COMPUTER_PATCH_PUT_DETAILS always
        /// supplies 1 on a first delivery. As a SMALLINT, the count holds values up to 32767.
        /// CREATE TABLE fails if the table already exists, and the generator-based trigger, the
        /// foreign key and the column description all need the table in place.
        /// </summary>
        public String COMPUTER_PATCH_TABLE()
        {
            // There is no primary key or unique constraint here. PID is filled by the
            // BI_COMPUTER_PATCH_TABLE_PID trigger, and the procedures assume one row per
            // COMPUTER_ID.
            return " CREATE TABLE COMPUTER_PATCH_TABLE (  " + Environment.NewLine
            + "   PID INTEGER,  " + Environment.NewLine
            + "   COMPUTER_ID INTEGER,  " + Environment.NewLine
            + "  SENT_COUNT SMALLINT DEFAULT 0);";
        }
        /// <summary>
        /// A new generator starts at 0, so the first GEN_ID(COMPUTER_PATCH_TABLE_PID_GEN, 1) in the
        /// trigger yields 1, and each later call yields one more. Generator values are not rolled
        /// back with a transaction, so a failed insert leaves a gap in PID. The statement fails if
        /// the generator already exists.
        /// </summary>
        public String COMPUTER_PATCH_TABLE_ID_GEN()
        {
            // This must run before BI_COMPUTER_PATCH_TABLE_PID is created, because the trigger
            // body refers to this generator by name.
            return "CREATE GENERATOR COMPUTER_PATCH_TABLE_PID_GEN;";
        }
        /// <summary>
        /// BEFORE INSERT lets the trigger set NEW.PID before the row is stored. POSITION 0 orders
        /// it ahead of any BEFORE INSERT trigger on this table with a higher position.
        /// COMPUTER_PATCH_PUT_DETAILS inserts only COMPUTER_ID and SENT_COUNT, so each row it adds
        /// takes the next generator value: 1, then 2, then 3 on a fresh generator. The trigger
        /// needs both the table and the generator, and CREATE TRIGGER fails if the name is already
        /// in use.
        /// </summary>
        public String BI_COMPUTER_PATCH_TABLE_PID()
        {
            // A PID is generated only when the insert leaves it NULL. An explicitly supplied PID
            // is kept as given and does not advance the generator.
            return " CREATE TRIGGER BI_COMPUTER_PATCH_TABLE_PID FOR COMPUTER_PATCH_TABLE  " + Environment.NewLine +
                  " ACTIVE BEFORE INSERT  " + Environment.NewLine +
                  " POSITION 0  " + Environment.NewLine +
                  " AS  " + Environment.NewLine +
                  " BEGIN  " + Environment.NewLine +
                  "   IF (NEW.PID IS NULL) THEN  " + Environment.NewLine +
                  "       NEW.PID = GEN_ID(COMPUTER_PATCH_TABLE_PID_GEN, 1);  " + Environment.NewLine +
                  " END;";
        }
        /// <summary>
        /// Adding the constraint checks the rows already present, so it fails if any non-null
        /// COMPUTER_ID in COMPUTER_PATCH_TABLE has no match in COMPUTER_TABLE. Rows with a NULL
        /// COMPUTER_ID pass the check. COMPUTER_PATCH_PUT_DETAILS inserts only IDs it has just read
        /// from COMPUTER_TABLE, so its rows satisfy the key. Once the key is in place, inserting a
        /// COMPUTER_ID unknown to COMPUTER_TABLE raises an error. The name FK_COMPUTER_PATCH_TABLE
        /// must not already be in use.
        /// </summary>
        public String COMPUTER_PATCH_TABLE_ADD_FOREIGN_KEY_COMPUTER_ID()
        {
            // Requires COMPUTER_PATCH_TABLE to exist, and COMPUTER_TABLE.COMPUTER_ID to be a
            // primary or unique key. With ON DELETE CASCADE, deleting a computer also removes its
            // delivery count row.
            return "ALTER TABLE COMPUTER_PATCH_TABLE ADD CONSTRAINT FK_COMPUTER_PATCH_TABLE FOREIGN KEY (COMPUTER_ID) REFERENCES COMPUTER_TABLE(COMPUTER_ID) ON DELETE CASCADE;";
        }
        /// <summary>
        /// Writes the description of SENT_COUNT into the database metadata, and no row of
        /// COMPUTER_PATCH_TABLE changes. Any apostrophe added to the text must be doubled to keep
        /// the SQL literal closed.
        /// </summary>
        public String COMPUTER_PATCH_TABLE_DESC_SENT_COUNT()
        {
            // This must run after the table exists. Otherwise the UPDATE matches no row and the
            // description is not stored.
            return " COMMENT ON COLUMN COMPUTER_PATCH_TABLE.SENT_COUNT IS 'Count of Patch sent to Client';";
        }
        /// <summary>
        /// The name lookup applies no UPPER, unlike OPERATOR_PUT, so whether 'PC1' matches 'pc1'
        /// depends on the collation of COMPUTER_NAME. If COMPUTER_TABLE holds the name twice, the
        /// singleton lookup raises an error before anything is written. Only COMPUTER_ID &gt; 0
        /// counts as found. Example: a computer whose row holds SENT_COUNT=4 is read as 4,
        /// NEW_SENT_COUNT becomes 5, and the row is updated to 5. A computer with no row gets one
        /// inserted with 1, and its PID comes from the trigger. If the stored SENT_COUNT is NULL,
        /// the sum is NULL and the row is set to NULL.
        /// </summary>
        public String COMPUTER_PATCH_PUT_DETAILS()
        {
            // Adds one to the patch delivery count for the computer whose name matches
            // COMPUTER_NAME exactly. If no computer has that name, COMPUTER_ID stays 0 and nothing
            // is written. The first delivery inserts a row with 1, and later ones raise it 1, 2, 3
            // and so on. The singleton SELECT INTO relies on there being at most one
            // COMPUTER_PATCH_TABLE row per computer; with two rows the select raises an error.
            // SENT_COUNT is a SMALLINT, so adding one beyond 32767 raises an arithmetic overflow
            // error and the call fails.
            return " CREATE PROCEDURE COMPUTER_PATCH_PUT_DETAILS(  " + Environment.NewLine +
                    "   COMPUTER_NAME VARCHAR(63))  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " DECLARE VARIABLE COMPUTER_ID INTEGER;  " + Environment.NewLine +
                    " DECLARE VARIABLE COMP_EXIST SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE SENT_COUNT SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE NEW_SENT_COUNT SMALLINT;  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " COMP_EXIST=0;  " + Environment.NewLine +
                    " SENT_COUNT=0;  " + Environment.NewLine +
                    " NEW_SENT_COUNT=0;  " + Environment.NewLine +
                    " COMPUTER_ID=0;  " + Environment.NewLine +
                    " SELECT COMPUTER_ID  " + Environment.NewLine +
                    "        FROM COMPUTER_TABLE WHERE COMPUTER_NAME=:COMPUTER_NAME  " + Environment.NewLine +
                    "        INTO :COMPUTER_ID;  " + Environment.NewLine +
                    " IF (COMPUTER_ID > 0) THEN    " + Environment.NewLine +
                    " BEGIN     " + Environment.NewLine +
                    "  SELECT COUNT(COMPUTER_ID) FROM COMPUTER_PATCH_TABLE WHERE COMPUTER_ID=:COMPUTER_ID INTO :COMP_EXIST;  " + Environment.NewLine +
                    "  IF (COMP_EXIST >= 1) THEN  " + Environment.NewLine +
                    "  BEGIN  " + Environment.NewLine +
                    "  /* UPDATE THE SENT_COUNT OF THIS COMPUTER*/  " + Environment.NewLine +
                    "  SELECT SENT_COUNT FROM COMPUTER_PATCH_TABLE WHERE COMPUTER_ID=:COMPUTER_ID INTO :SENT_COUNT;  " + Environment.NewLine +
                    "  NEW_SENT_COUNT= SENT_COUNT+1;  " + Environment.NewLine +
                    "  UPDATE COMPUTER_PATCH_TABLE SET SENT_COUNT=:NEW_SENT_COUNT WHERE COMPUTER_ID=:COMPUTER_ID;  " + Environment.NewLine +
                    "  END  " + Environment.NewLine +
                    "  ELSE IF (COMP_EXIST=0) THEN  " + Environment.NewLine +
                    "  BEGIN  " + Environment.NewLine +
                    "  /* INSERT THE NEW COMPUTER AND COUNT AS 1 */   " + Environment.NewLine +
                    "  SENT_COUNT=1;  " + Environment.NewLine +
                    "  INSERT INTO COMPUTER_PATCH_TABLE(COMPUTER_ID, SENT_COUNT) VALUES (:COMPUTER_ID,:SENT_COUNT);  " + Environment.NewLine +
                    "  END  " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    " SUSPEND;  " + Environment.NewLine +
                    " END";
        }
        /// <summary>
        /// Reads the count that COMPUTER_PATCH_PUT_DETAILS keeps. The name lookup applies no UPPER,
        /// and a name held by two computers makes the singleton select raise an error. If the
        /// computer has a COMPUTER_PATCH_TABLE row, its SENT_COUNT replaces the initial 0, and a
        /// NULL stored there comes back as NULL. Example: after three calls of
        /// COMPUTER_PATCH_PUT_DETAILS for one name, this returns 3. SUSPEND makes the procedure
        /// selectable, so callers use SELECT SENT_COUNT FROM COMPUTER_PATCH_GET_COUNT(name) and
        /// receive one row.
        /// </summary>
        public String COMPUTER_PATCH_GET_COUNT()
        {
            // SENT_COUNT comes back as -1 when no computer has the name. It is 0 when the computer
            // exists but has no COMPUTER_PATCH_TABLE row yet, and otherwise it is the stored
            // count. Callers can therefore tell an unknown computer apart from one that has never
            // received a patch.
            return " CREATE PROCEDURE COMPUTER_PATCH_GET_COUNT(  " + Environment.NewLine +
                    "   COMPUTER_NAME VARCHAR(63))  " + Environment.NewLine +
                    " RETURNS(  " + Environment.NewLine +
                    "   SENT_COUNT SMALLINT)  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " DECLARE VARIABLE COMPUTER_ID INTEGER;  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " SENT_COUNT=0;  " + Environment.NewLine +
                    " COMPUTER_ID=0;  " + Environment.NewLine +
                    " SELECT COMPUTER_ID  " + Environment.NewLine +
                    "       FROM COMPUTER_TABLE WHERE COMPUTER_NAME=:COMPUTER_NAME  " + Environment.NewLine +
                    "       INTO :COMPUTER_ID;  " + Environment.NewLine +
                    " IF(COMPUTER_ID!=0) THEN  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " SELECT SENT_COUNT FROM COMPUTER_PATCH_TABLE WHERE COMPUTER_ID=:COMPUTER_ID INTO :SENT_COUNT;  " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    " ELSE IF(COMPUTER_ID=0) THEN  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " SENT_COUNT=-1;  " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    " SUSPEND;  " + Environment.NewLine +
                    " END";
        }
        /* UPDATE app trigger for REGISTRATION_TABLE */
        public String CLEAR_SOLUTION_SETTINGS()
        {
            // After a REGISTRATION_TABLE row is deleted, this trigger resets the settings that
            // belong to the removed solution, chosen by OLD.SOLUTION (1, 2, 3 or 0). Any other
            // value changes nothing. The statements have no group or computer filter, so they
            // reset or empty the whole table for every group. Solution 1 keeps download categories
            // 1 to 5 and ports 80 and 443. Solutions 2 and 0 keep report profile 1 and reset email
            // settings only for SETTINGS_ID=1. The trigger runs inside the deleting transaction,
            // so if any statement here fails, the registration delete is rolled back as well.
            // CREATE TRIGGER fails if a trigger of this name already exists.
            return " CREATE TRIGGER CLEAR_SOLUTION_SETTINGS FOR REGISTRATION_TABLE  " + Environment.NewLine +
                    " ACTIVE AFTER DELETE  " + Environment.NewLine +
                    " POSITION 1  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " IF (OLD.SOLUTION=1) THEN  " + Environment.NewLine +
                    " /*BC*/  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " /*Remove Internet settings*/  " + Environment.NewLine +
                    " UPDATE INTERNET_TABLE SET INTERNET_ON=1,TIMER_STARTTIME=NULL,  " + Environment.NewLine +
                    " TIMER_PERIOD=NULL,SCHEDULE_TYPE=1,SET_INTERNET_ON=1,PREV_SCHEDULE_TYPE=1,  " + Environment.NewLine +
                    " INTERNET_MESSAGE=NULL,QUOTA=0,QUOTA_MESSAGE='Your Internet quota limit has been reached.',QUOTA_SESSION=60,QUOTA_ON=0,TEMP_QUOTA=0,USER_NOTIFICATION=1,NOTIFY_TIME=600;  " + Environment.NewLine +
                    " /*Remove URL Filter settings*/  " + Environment.NewLine +
                    " DELETE FROM URL_TABLE;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /*Remove Download filter setings*/  " + Environment.NewLine +
                    " DELETE FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2,3,4,5);  " + Environment.NewLine +
                    " DELETE FROM FILE_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2,3,4,5);  " + Environment.NewLine +
                    " UPDATE GROUP_CATEGORY_TABLE SET FILTER_STATUS=0;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /*Remove Bypass Application setings*/  " + Environment.NewLine +
                    " DELETE FROM GROUP_BYPASS_EXE_TABLE;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /*Remove App Blocker setings*/  " + Environment.NewLine +
                    " DELETE FROM EXE_TABLE;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /*Remove AppBlocker Scheduler settings*/  " + Environment.NewLine +
                    " DELETE FROM GROUP_SCHEDULER_TABLE;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /*Remove Block Port Settings*/  " + Environment.NewLine +
                    " DELETE FROM GROUP_PORT_TABLE WHERE PORT_NUMBER <> 80 and PORT_NUMBER <> 443 ;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /* set The app_mode*/  " + Environment.NewLine +
                    " UPDATE SETTINGS_TABLE SET APP_MOD=0;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /* Remove group category filter settings*/  " + Environment.NewLine +
                    " DELETE FROM GROUP_URL_CATEGORY_TABLE_BC;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /*Update Category_Enable on Group_Settings_table*/  " + Environment.NewLine +
                    " UPDATE GROUP_SETTINGS_TABLE SET CATEGORY_ENABLE=1;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /*Update the CATEGORY_FILTER_MESSAGE and CF_MESSAGE_TYPE on Group_Settings_table*/  " + Environment.NewLine +
                    " UPDATE GROUP_SETTINGS_TABLE SET  CATEGORY_FILTER_MESSAGE='This URL is blocked. It belongs to a restricted category.', CF_MESSAGE_TYPE=0;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /*Update Safe_Search on Group_Settings_table  " + Environment.NewLine +
                    " UPDATE GROUP_SETTINGS_TABLE SET SAFE_SEARCH=2;*/  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /* Remove the Content Filter subscription details*/  " + Environment.NewLine +
                    " DELETE FROM CATEGORY_LIC_TABLE;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " ELSE IF (OLD.SOLUTION=2) THEN  " + Environment.NewLine +
                    " /*BR*/  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " /*Remove profile settings*/  " + Environment.NewLine +
                    " DELETE FROM REPORT_PROFILE_TABLE WHERE PROFILE_ID <> 1;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /*Remove Upload Scheduler settings*/  " + Environment.NewLine +
                    " DELETE FROM GROUP_UPLOAD_SCHEDULER_TABLE;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /*Remove URL tracking Scheduler settings*/  " + Environment.NewLine +
                    " DELETE FROM GROUP_TRACK_SCHEDULER_TABLE;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /*Remove Excluded URL List settings*/  " + Environment.NewLine +
                    " DELETE FROM EXCLUDE_TABLE;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /*Remove Email setttings*/  " + Environment.NewLine +
                    " UPDATE EMAIL_SETTINGS_TABLE SET  " + Environment.NewLine +
                    " DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL,  " + Environment.NewLine +
                    " EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL,  " + Environment.NewLine +
                    " AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0,TRANSFER_ENCODING=0,LOGON_SETTING=0 WHERE  " + Environment.NewLine +
                    " SETTINGS_ID=1;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /*Remove Bandwidth details*/  " + Environment.NewLine +
                    " DELETE FROM BW_LOG_TABLE;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /*Remove URL details*/  " + Environment.NewLine +
                    " DELETE FROM URL_LOG_TABLE;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /*Update advanced report options*/  " + Environment.NewLine +
                    " UPDATE SETTINGS_TABLE SET ENABLE_URL_TRACKING=1,ENABLE_BW_TRACKING=0;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " ELSE IF (OLD.SOLUTION=3) THEN  " + Environment.NewLine +
                    " /*PM*/  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " /*Remove Power Scheduler settings*/  " + Environment.NewLine +
                    " DELETE FROM GROUP_SHT_SCHEDULER_TABLE;  " + Environment.NewLine +
                    " /*Remove Shutdown Options*/  " + Environment.NewLine +
                    " UPDATE GROUP_SHUTDOWN_DETAILS SET ENABLE_SHT_SCH=0, ENABLE_SHT_MSG=0,ENABLE_POWER_POLICY=0;  " + Environment.NewLine +
                    " /*Remove Advanced Power Policies*/  " + Environment.NewLine +
                    " UPDATE POWER_POLICY_TABLE SET  " + Environment.NewLine +
                    " MONITOR_PLUGGED=0,  " + Environment.NewLine +
                    " MONITOR_BATTERY=0,  " + Environment.NewLine +
                    " HARDDISK_PLUGGED=0,  " + Environment.NewLine +
                    " HARDDISK_BATTERY=0,  " + Environment.NewLine +
                    " STANDBY_PLUGGED=0,  " + Environment.NewLine +
                    " STANDBY_BATTERY=0,  " + Environment.NewLine +
                    " HIBERNATE_PLUGGED=0,  " + Environment.NewLine +
                    " HIBERNATE_BATTERY=0;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " UPDATE POWER_POLICY_TABLE SET OVERRIDE_POLICY=0;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " DELETE FROM POWER_EXE_TABLE;  " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " ELSE IF (OLD.SOLUTION=0) THEN  " + Environment.NewLine +
                    " /*AP*/  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    "  UPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_REPORT=1,ENABLE_USB_REPORT=0;  " + Environment.NewLine +
                    "  DELETE FROM DEVICE_LOG_TABLE;  " + Environment.NewLine +

                    "  DELETE FROM DEVICE_BLOCK_TABLE;  " + Environment.NewLine +
                    "  DELETE FROM DEVICE_ALLOWEDLIST_TABLE;  " + Environment.NewLine +
                    "  DELETE FROM DEVICELIST_TABLE;  " + Environment.NewLine +
                    "  DELETE FROM GROUP_DEVICE_SCHEDULER_TABLE;  " + Environment.NewLine +
                    "  UPDATE BLOCK_TABLE SET  " + Environment.NewLine +
                    "   UNKNOWNDEVICE=0,  " + Environment.NewLine +
                    "   USB=0,  " + Environment.NewLine +
                    "   CD=0,  " + Environment.NewLine +
                    "   FLOPPY=0,  " + Environment.NewLine +
                    "   TAPE=0,  " + Environment.NewLine +
                    "   EXT_HARD_DRIVES=0,  " + Environment.NewLine +
                    "   FIXEDDISK=0,  " + Environment.NewLine +
                    "   FIREWIRE=0,  " + Environment.NewLine +
                    "   SD=0,  " + Environment.NewLine +
                    "   MMC=0,  " + Environment.NewLine +
                    "   BLUETOOTH=0,  " + Environment.NewLine +
                    "   INFRARED=0,  " + Environment.NewLine +
                    "   WIFI=0,  " + Environment.NewLine +
                    "   SERIAL=0,  " + Environment.NewLine +
                    "   PARALLEL=0,  " + Environment.NewLine +
                    "   IMAGING=0,  " + Environment.NewLine +
                    "   PORTABLE=0,  " + Environment.NewLine +
                    "   PRINTER=0,  " + Environment.NewLine +
                    "   COM_PORT=0,  " + Environment.NewLine +
                    "   SOUND=0;  " + Environment.NewLine +
                    "     " + Environment.NewLine +
                    " /*Remove AccessPatrol profile settings*/  " + Environment.NewLine +
                    " DELETE FROM REPORT_PROFILE_TABLE_AP WHERE PROFILE_ID <> 1;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /*Remove AccessPatrol Email setttings*/  " + Environment.NewLine +
                    " UPDATE EMAIL_SETTINGS_TABLE_AP SET  " + Environment.NewLine +
                    " DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL,  " + Environment.NewLine +
                    " EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL,  " + Environment.NewLine +
                    " AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0,TRANSFER_ENCODING=0,LOGON_SETTING=0 WHERE  " + Environment.NewLine +
                    " SETTINGS_ID=1;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " /*Remove USB File details*/  " + Environment.NewLine +
                    " DELETE FROM USB_FILE_TABLE;  " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " END";
        }
        /* UPDATE app trigger for GROUP_TABLE */
        public String GROUP_PUT_SETTINGS()
        {
            // After a group is inserted, this trigger copies its parent group's
            // GROUP_SETTINGS_TABLE row into a new row for NEW.GROUP_ID. ENABLE_ALLOWED_LIST is
            // always set to 1 rather than copied. The column list, the INTO variables and the
            // VALUES list must stay in the same order, because the values are matched by position.
            // If the parent has no settings row, every variable stays NULL and the new row
            // receives NULLs. That insert fails wherever a column rejects NULL, and the group
            // insert is rolled back with it.
            return " CREATE TRIGGER GROUP_PUT_SETTINGS FOR GROUP_TABLE  " + Environment.NewLine +
                    " ACTIVE AFTER INSERT  " + Environment.NewLine +
                    " POSITION 0  " + Environment.NewLine +
             " AS  " + Environment.NewLine +
             " DECLARE VARIABLE ENABLE_DEVICE_SCH SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE ENABLE_ALLOWED_LIST SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE OFFLINE_APP_BLOCKER SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE OFFLINE_URL_FILTER SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE OFFLINE_INTERNET SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE GROUP_ID INTEGER;  " + Environment.NewLine +
             " DECLARE VARIABLE RUN_STARTUP SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE SHOW_SYSTEM_TRAY SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE INTERNET_NO_SERVER SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE APPBLOCKER_NO_SERVER SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE DEVICEBLOCK_NO_SERVER SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE PROTECT_CLIENT SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE CLIENT_PWD VARCHAR(25);  " + Environment.NewLine +
             " DECLARE VARIABLE ENABLE_APP_BLOCKER SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE ENABLE_URL_FILTER SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE ENABLE_APP_SCH SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE ENABLE_APP_MESSAGE SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE ENABLE_URL_MESSAGE SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE ENABLE_PORT_BLOCKS SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE ENABLE_FILE_DOWNLOADS SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE APP_BLOCKER_MESSAGE VARCHAR(255);  " + Environment.NewLine +
             " DECLARE VARIABLE URL_FILTER_MESSAGE VARCHAR(255);  " + Environment.NewLine +
             " DECLARE VARIABLE REDIRECT_URL VARCHAR(255);  " + Environment.NewLine +
             " DECLARE VARIABLE FILTER_IMAGES SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE FILTER_STYLES SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE FIRST_FAILURE SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE SECOND_FAILURE SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE SUBSEQUENT_FAILURE SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE ENABLE_DEVICE_REPORT SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE CATEGORY_ENABLE SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE CATEGORY_FILTER_MESSAGE VARCHAR(255);  " + Environment.NewLine +
             " DECLARE VARIABLE CF_MESSAGE_TYPE SMALLINT;  " + Environment.NewLine +
             " DECLARE VARIABLE CF_REDIRECT_URL VARCHAR(255);  " + Environment.NewLine +
             " BEGIN  " + Environment.NewLine +
             "   SELECT RUN_STARTUP ,  " + Environment.NewLine +
             "   SHOW_SYSTEM_TRAY,  " + Environment.NewLine +
             "   INTERNET_NO_SERVER ,  " + Environment.NewLine +
             "   APPBLOCKER_NO_SERVER ,  " + Environment.NewLine +
             "   DEVICEBLOCK_NO_SERVER ,  " + Environment.NewLine +
             "   PROTECT_CLIENT,  " + Environment.NewLine +
             "   CLIENT_PWD ,  " + Environment.NewLine +
             "   ENABLE_APP_BLOCKER,  " + Environment.NewLine +
             "   ENABLE_URL_FILTER ,  " + Environment.NewLine +
             "   ENABLE_APP_SCH ,  " + Environment.NewLine +
             "   ENABLE_APP_MESSAGE,  " + Environment.NewLine +
             "   ENABLE_URL_MESSAGE ,  " + Environment.NewLine +
             "   ENABLE_PORT_BLOCKS ,  " + Environment.NewLine +
             "   ENABLE_FILE_DOWNLOADS ,  " + Environment.NewLine +
             "   APP_BLOCKER_MESSAGE,  " + Environment.NewLine +
             "   URL_FILTER_MESSAGE ,  " + Environment.NewLine +
             "   REDIRECT_URL ,  " + Environment.NewLine +
             "   FILTER_IMAGES,  " + Environment.NewLine +
             "   FILTER_STYLES,  " + Environment.NewLine +
             "   OFFLINE_INTERNET,  " + Environment.NewLine +
             "   OFFLINE_URL_FILTER,  " + Environment.NewLine +
             "   OFFLINE_APP_BLOCKER,  " + Environment.NewLine +
             "   ENABLE_ALLOWED_LIST,  " + Environment.NewLine +
             "   ENABLE_DEVICE_SCH,  " + Environment.NewLine +
             "   FIRST_FAILURE,  " + Environment.NewLine +
             "   SECOND_FAILURE,  " + Environment.NewLine +
             "   SUBSEQUENT_FAILURE,  " + Environment.NewLine +
             "   ENABLE_DEVICE_REPORT,  " + Environment.NewLine +
             "   CATEGORY_ENABLE,  " + Environment.NewLine +
             "   CATEGORY_FILTER_MESSAGE,  " + Environment.NewLine +
             "   CF_MESSAGE_TYPE,  " + Environment.NewLine +
             "   CF_REDIRECT_URL  " + Environment.NewLine +
             "   FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=NEW.PARENT_ID INTO  " + Environment.NewLine +
             "   :RUN_STARTUP ,  " + Environment.NewLine +
             "   :SHOW_SYSTEM_TRAY,  " + Environment.NewLine +
             "   :INTERNET_NO_SERVER ,  " + Environment.NewLine +
             "   :APPBLOCKER_NO_SERVER ,  " + Environment.NewLine +
             "   :DEVICEBLOCK_NO_SERVER ,  " + Environment.NewLine +
             "   :PROTECT_CLIENT,  " + Environment.NewLine +
             "   :CLIENT_PWD ,  " + Environment.NewLine +
             "   :ENABLE_APP_BLOCKER,  " + Environment.NewLine +
             "   :ENABLE_URL_FILTER ,  " + Environment.NewLine +
             "   :ENABLE_APP_SCH ,  " + Environment.NewLine +
             "   :ENABLE_APP_MESSAGE,  " + Environment.NewLine +
             "   :ENABLE_URL_MESSAGE ,  " + Environment.NewLine +
             "   :ENABLE_PORT_BLOCKS ,  " + Environment.NewLine +
             "   :ENABLE_FILE_DOWNLOADS ,  " + Environment.NewLine +
             "   :APP_BLOCKER_MESSAGE,  " + Environment.NewLine +
             "   :URL_FILTER_MESSAGE ,  " + Environment.NewLine +
             "   :REDIRECT_URL ,  " + Environment.NewLine +
             "   :FILTER_IMAGES,  " + Environment.NewLine +
             "   :FILTER_STYLES,  " + Environment.NewLine +
             "   :OFFLINE_INTERNET,  " + Environment.NewLine +
             "   :OFFLINE_URL_FILTER,  " + Environment.NewLine +
             "   :OFFLINE_APP_BLOCKER,  " + Environment.NewLine +
             "   :ENABLE_ALLOWED_LIST,  " + Environment.NewLine +
             "   :ENABLE_DEVICE_SCH,  " + Environment.NewLine +
             "   :FIRST_FAILURE,  " + Environment.NewLine +
             "   :SECOND_FAILURE,  " + Environment.NewLine +
             "   :SUBSEQUENT_FAILURE,  " + Environment.NewLine +
             "   :ENABLE_DEVICE_REPORT,  " + Environment.NewLine +
             "   :CATEGORY_ENABLE,  " + Environment.NewLine +
             "   :CATEGORY_FILTER_MESSAGE,  " + Environment.NewLine +
             "   :CF_MESSAGE_TYPE,  " + Environment.NewLine +
             "   :CF_REDIRECT_URL;  " + Environment.NewLine +
             "   " + Environment.NewLine +
             "   INSERT INTO GROUP_SETTINGS_TABLE  " + Environment.NewLine +
             "   (  " + Environment.NewLine +
             "   GROUP_ID ,  " + Environment.NewLine +
             "   RUN_STARTUP ,  " + Environment.NewLine +
             "   SHOW_SYSTEM_TRAY,  " + Environment.NewLine +
             "   INTERNET_NO_SERVER ,  " + Environment.NewLine +
             "   APPBLOCKER_NO_SERVER ,  " + Environment.NewLine +
             "   DEVICEBLOCK_NO_SERVER ,  " + Environment.NewLine +
             "   PROTECT_CLIENT,  " + Environment.NewLine +
             "   CLIENT_PWD ,  " + Environment.NewLine +
             "   ENABLE_APP_BLOCKER,  " + Environment.NewLine +
             "   ENABLE_URL_FILTER ,  " + Environment.NewLine +
             "   ENABLE_APP_SCH ,  " + Environment.NewLine +
             "   ENABLE_APP_MESSAGE,  " + Environment.NewLine +
             "   ENABLE_URL_MESSAGE ,  " + Environment.NewLine +
             "   ENABLE_PORT_BLOCKS ,  " + Environment.NewLine +
             "   ENABLE_FILE_DOWNLOADS ,  " + Environment.NewLine +
             "   APP_BLOCKER_MESSAGE,  " + Environment.NewLine +
             "   URL_FILTER_MESSAGE ,  " + Environment.NewLine +
             "   REDIRECT_URL ,  " + Environment.NewLine +
             "   FILTER_IMAGES,  " + Environment.NewLine +
             "   FILTER_STYLES,  " + Environment.NewLine +
             "   OFFLINE_INTERNET,  " + Environment.NewLine +
             "   OFFLINE_URL_FILTER,  " + Environment.NewLine +
             "   OFFLINE_APP_BLOCKER,  " + Environment.NewLine +
             "   ENABLE_ALLOWED_LIST,  " + Environment.NewLine +
             "   ENABLE_DEVICE_SCH,  " + Environment.NewLine +
             "   FIRST_FAILURE,  " + Environment.NewLine +
             "   SECOND_FAILURE,  " + Environment.NewLine +
             "   SUBSEQUENT_FAILURE,  " + Environment.NewLine +
             "   ENABLE_DEVICE_REPORT,  " + Environment.NewLine +
             "   CATEGORY_ENABLE,  " + Environment.NewLine +
             "   CATEGORY_FILTER_MESSAGE,  " + Environment.NewLine +
             "   CF_MESSAGE_TYPE,  " + Environment.NewLine +
             "   CF_REDIRECT_URL  " + Environment.NewLine +
             "    )  " + Environment.NewLine +
             "   VALUES  " + Environment.NewLine +
             "   (  " + Environment.NewLine +
             "    NEW.GROUP_ID ,  " + Environment.NewLine +
             "   :RUN_STARTUP ,  " + Environment.NewLine +
             "   :SHOW_SYSTEM_TRAY,  " + Environment.NewLine +
             "   :INTERNET_NO_SERVER ,  " + Environment.NewLine +
             "   :APPBLOCKER_NO_SERVER ,  " + Environment.NewLine +
             "   :DEVICEBLOCK_NO_SERVER ,  " + Environment.NewLine +
             "   :PROTECT_CLIENT,  " + Environment.NewLine +
             "   :CLIENT_PWD ,  " + Environment.NewLine +
             "   :ENABLE_APP_BLOCKER,  " + Environment.NewLine +
             "   :ENABLE_URL_FILTER ,  " + Environment.NewLine +
             "   :ENABLE_APP_SCH ,  " + Environment.NewLine +
             "   :ENABLE_APP_MESSAGE,  " + Environment.NewLine +
             "   :ENABLE_URL_MESSAGE ,  " + Environment.NewLine +
             "   :ENABLE_PORT_BLOCKS ,  " + Environment.NewLine +
             "   :ENABLE_FILE_DOWNLOADS ,  " + Environment.NewLine +
             "   :APP_BLOCKER_MESSAGE,  " + Environment.NewLine +
             "   :URL_FILTER_MESSAGE ,  " + Environment.NewLine +
             "   :REDIRECT_URL ,  " + Environment.NewLine +
             "   :FILTER_IMAGES,  " + Environment.NewLine +
             "   :FILTER_STYLES,  " + Environment.NewLine +
             "   :OFFLINE_INTERNET,  " + Environment.NewLine +
             "   :OFFLINE_URL_FILTER,  " + Environment.NewLine +
             "   :OFFLINE_APP_BLOCKER,  " + Environment.NewLine +
             "   1,  " + Environment.NewLine +
             "   :ENABLE_DEVICE_SCH,  " + Environment.NewLine +
             "   :FIRST_FAILURE,  " + Environment.NewLine +
             "   :SECOND_FAILURE,  " + Environment.NewLine +
             "   :SUBSEQUENT_FAILURE,  " + Environment.NewLine +
             "   :ENABLE_DEVICE_REPORT,  " + Environment.NewLine +
             "   :CATEGORY_ENABLE,  " + Environment.NewLine +
             "   :CATEGORY_FILTER_MESSAGE,  " + Environment.NewLine +
             "   :CF_MESSAGE_TYPE,  " + Environment.NewLine +
             "   :CF_REDIRECT_URL  " + Environment.NewLine +
             "   );  " + Environment.NewLine +
             "END";
        }
    }                      
}
