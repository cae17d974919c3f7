using System;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;


namespace CalnoRa
{
    /// <summary>
    /// Has no fields and no constructor logic, so any instance serves and the methods can be called
    /// in any order on the C# side. The database side is stricter. DEVICE_BLOCK_TABLE must be
    /// created before its generator trigger, its two COMPUTER_TABLE triggers and the message
    /// procedures. The two GROUP_SETTINGS_TABLE columns must be added before GROUP_PUT_SETTINGS and
    /// the switch procedures are created. Each procedure body contains inner semicolons, so every
    /// returned string has to be executed as one command; cutting it at each ';' would leave
    /// unfinished statements.
    /// </summary>
    public class clsUpgrade_4_1_0_0
    {
        /// <summary>
        /// Creates DEVICE_BLOCK_TABLE, which holds one block message per object. The table declares
        /// no key or uniqueness constraint. Single rows are kept by the count-then-insert checks in
        /// the trigger and procedures.
        /// </summary>
        public string CREATE_TABLE_DEVICE_BLOCK_TABLE()
        {
            // The table gets its columns only. All four are nullable, because none is declared NOT
            // NULL. Rows made by DEVICE_BLOCK_TABLE_PUT_COMP_ID start with a NULL BLOCK_MESSAGE,
            // and the getter procedure writes 'None' only into rows it creates itself.
            // BLOCK_MESSAGE is VARCHAR(400), which matches the RET_BLOCK_MSG output of
            // DEVICE_BLOCK_GET_BLOCK_MSG_AP, so a stored message always fits the output. CHARACTER
            // SET NONE stores the bytes as given, with no character set conversion. Running this
            // statement a second time fails, because the table name already exists.
            return " CREATE TABLE DEVICE_BLOCK_TABLE (  "+Environment.NewLine+
                   "   DEVICE_BLOCK_ID INTEGER,  "+Environment.NewLine+
                   "   OBJECT_ID INTEGER,  "+Environment.NewLine+
                   "   OBJECT_TYPE SMALLINT,  "+Environment.NewLine+
                   "  BLOCK_MESSAGE VARCHAR(400) CHARACTER SET NONE COLLATE NONE)";                  
        }

        /// <summary>
        /// Creates the generator that supplies DEVICE_BLOCK_ID values. It must exist before the
        /// trigger that calls GEN_ID on it is created.
        /// </summary>
        public string DEV_BL_TAB_DEVICE_BLOCK_ID_GEN()
        {
            // A Firebird generator created this way starts at 0. The first
            // GEN_ID(DEV_BL_TAB_DEVICE_BLOCK_ID_GEN, 1) in the insert trigger therefore returns 1,
            // the next returns 2, and so on. Generator increments are not undone when a
            // transaction rolls back, so a rolled-back insert leaves a gap in the ids. Unlike the
            // procedure strings, this one ends with a semicolon, but it is still one statement.
            // Creating the generator again fails because the name already exists, so this string
            // runs once per database.
            return "CREATE GENERATOR DEV_BL_TAB_DEVICE_BLOCK_ID_GEN;";
        }
        /// <summary>
        /// Builds the BEFORE INSERT trigger that fills DEVICE_BLOCK_ID from the generator only when
        /// the insert leaves it NULL. An explicit id is kept as given.
        /// </summary>
        public string BI_DEV_BLK_TAB_DEVICE_BLOCK_ID()
        {
          // The trigger runs for each inserted row before the row is stored, so the value set on
          // NEW is the one written. Example: two inserts that give no DEVICE_BLOCK_ID, right after
          // the generator is created, receive 1 and 2. An insert that passes 50 keeps 50, and the
          // generator does not move, so the next generated value is still 3. Ids given explicitly
          // are not checked against generated ones. The table has no other key, so nothing else
          // enforces distinct ids. The trigger needs both the table and the generator at creation
          // time.
          return " CREATE TRIGGER BI_DEV_BLK_TAB_DEVICE_BLOCK_ID FOR DEVICE_BLOCK_TABLE  "+Environment.NewLine+
                 " ACTIVE BEFORE INSERT  "+Environment.NewLine+
                 " POSITION 0  "+Environment.NewLine+
                 " AS  "+Environment.NewLine+
                 " BEGIN  "+Environment.NewLine+
                 "   IF (NEW.DEVICE_BLOCK_ID IS NULL) THEN  "+Environment.NewLine+
                 "       NEW.DEVICE_BLOCK_ID = GEN_ID(DEV_BL_TAB_DEVICE_BLOCK_ID_GEN, 1);  "+Environment.NewLine+
                 " END";        
        }

        /// <summary>
        /// Adds the allowed-list switch to GROUP_SETTINGS_TABLE. DEFAULT 0 applies to rows inserted
        /// later, while existing rows may read NULL, which the getter procedures turn into 0.
        /// </summary>
        public string GROUP_SETTINGS_TABLE_ENABLE_ALLOWED_LIST()
        {
            // The column has to exist before these are created: GROUP_PUT_SETTINGS, which copies
            // it from a template group, ALLOWED_LIST_SET_ENABLE_AP, ALLOWED_GET_ENABLE_AP and
            // ALLOWED_LIST_GET_COUNT_AP. The count procedure compares it with 1, so NULL, 0 and
            // any other value all give a count of 0. Example: an existing group that has never
            // been read or set holds NULL. Its allowed-list count is 0 until
            // ALLOWED_LIST_SET_ENABLE_AP stores 1. Adding the column again fails because it
            // already exists.
            return "ALTER TABLE GROUP_SETTINGS_TABLE ADD ENABLE_ALLOWED_LIST SMALLINT DEFAULT 0;";
        }

        /// <summary>
        /// Adds the device-schedule switch to GROUP_SETTINGS_TABLE, with the same DEFAULT 0
        /// behaviour as the allowed-list switch.
        /// </summary>
        public string GROUP_SETTINGS_TABLE_ENABLE_DEVICE_SCH()
        {
            // The column is read and written by DEVICE_SCH_SET_ENABLE_AP, DEVICE_SCH_GET_ENABLE_AP
            // and DEVICE_SCH_GET_COUNT_AP, and GROUP_PUT_SETTINGS copies it from a template row.
            // All of these must be created after this statement runs. As with the allowed-list
            // switch, only the value 1 counts as on in DEVICE_SCH_GET_COUNT_AP, so an existing
            // group with NULL reports 0 schedules even when schedule rows exist.
            // GROUP_DEVICE_SCH_GET_AP ignores the switch entirely and lists every schedule row for
            // the group.
            return "ALTER TABLE GROUP_SETTINGS_TABLE ADD ENABLE_DEVICE_SCH SMALLINT DEFAULT 0;";
        }

        /// <summary>
        /// Renames the allowed-list column ACTIVE to ACTIVE_STATUS. The name is quoted because
        /// ACTIVE is a keyword in Firebird. Procedures that use ACTIVE_STATUS will fail to compile
        /// when they run before this rename.
        /// </summary>
        public string ALTER_DEVICE_ALLOWEDLIST_TABLE()
        {
            // The escaped quotes put "ACTIVE" in double quotes in the SQL text. A quoted
            // identifier is matched exactly, so it has to be written in upper case to match the
            // stored name. The rename keeps the stored values, so existing rows carry their old
            // flag under the new name. ALLOWED_LIST_PUT_AP inserts into ACTIVE_STATUS and
            // ALLOWED_LIST_SET_ACTIVE_AP updates it. ALLOWED_LIST_GET_AP returns an output named
            // ACTIVE_STATUS but computes it from a count and never reads this column.
            return "ALTER TABLE DEVICE_ALLOWEDLIST_TABLE ALTER COLUMN \"ACTIVE\" TO ACTIVE_STATUS;";
        }

        /// <summary>
        /// Builds the Firebird procedure that streams the devices on a group's allowed list, one
        /// SUSPEND per row. GROUP_ID in the WHERE clause is unqualified and is resolved by
        /// Firebird. Only devices present in both tables are returned.
        /// </summary>
        public string DEVICE_GET_LIST_AP()
        {
            // Each row of the FOR SELECT is copied into the output parameters, and SUSPEND hands
            // it to the caller, so the procedure is read with SELECT ... FROM
            // DEVICE_GET_LIST_AP(id). All output values come from DEVICELIST_TABLE, and the
            // allowed-list table only filters. The stored ACTIVE_STATUS is not checked, so a row
            // switched off by ALLOWED_LIST_SET_ACTIVE_AP is still listed. A device entered twice
            // for the group is returned twice. There is no ORDER BY, so row order is not fixed. A
            // group with no entries gives zero rows.
            return "CREATE PROCEDURE DEVICE_GET_LIST_AP( " + Environment.NewLine +
                   "    GROUP_ID INTEGER) " + Environment.NewLine +
                   " RETURNS( " + Environment.NewLine +
                   "    DEVICE_LIST_ID INTEGER, " + Environment.NewLine +
                   "    PRODUCT_ID VARCHAR(50) CHARACTER SET NONE, " + Environment.NewLine +
                   "    PRODUCT_DESC VARCHAR(150) CHARACTER SET NONE, " + Environment.NewLine +
                   "    DEVICE_TYPE SMALLINT) " + Environment.NewLine +
                   "  AS " + Environment.NewLine +
                   "  BEGIN " + Environment.NewLine +
                   "   FOR SELECT DLT.DEVICELIST_ID, " + Environment.NewLine +
                   "              DLT.PRODUCT_ID, " + Environment.NewLine +
                   "              DLT.PRODUCT_DESC, " + Environment.NewLine +
                   "              DLT.DEVICE_TYPE " + Environment.NewLine +
                   "              FROM  " + Environment.NewLine +
                   "              DEVICE_ALLOWEDLIST_TABLE ALT INNER JOIN DEVICELIST_TABLE DLT ON ALT.DEVICELIST_ID = DLT.DEVICELIST_ID  " + Environment.NewLine +
                   "              WHERE GROUP_ID = :GROUP_ID  " + Environment.NewLine +
                   "              INTO " + Environment.NewLine +
                   "              :DEVICE_LIST_ID, " + Environment.NewLine +
                   "              :PRODUCT_ID, " + Environment.NewLine +
                   "              :PRODUCT_DESC, " + Environment.NewLine +
                   "              :DEVICE_TYPE " + Environment.NewLine +
                   "              DO " + Environment.NewLine +
                   "              BEGIN " + Environment.NewLine +
                   "                   SUSPEND; " + Environment.NewLine +
                   "              END " + Environment.NewLine +
                   "  END";            

        }

        /// <summary>
        /// Builds the Firebird procedure that sets a group's allowed-list switch. It only updates
        /// an existing settings row.
        /// </summary>
        public string ALLOWED_LIST_SET_ENABLE_AP(){
            // Has no RETURNS and no SUSPEND, so it runs with EXECUTE PROCEDURE and yields nothing.
            // The value is stored as given, with no range check. Example: storing 2 makes
            // ALLOWED_GET_ENABLE_AP return 2, while ALLOWED_LIST_GET_COUNT_AP returns 0 because it
            // counts only when the switch equals 1. A GROUP_ID with no settings row updates zero
            // rows without an error. The switch then stays absent, and the getter reports 0 for
            // it.
            return "CREATE PROCEDURE ALLOWED_LIST_SET_ENABLE_AP( " + Environment.NewLine +
                   "    GROUP_ID INTEGER, " + Environment.NewLine +
                   "    ENABLE_ALLOWED_STATUS SMALLINT) " + Environment.NewLine +
                   "  AS " + Environment.NewLine +
                   "  BEGIN " + Environment.NewLine +
                   "           UPDATE GROUP_SETTINGS_TABLE " + Environment.NewLine +
                   "           SET " + Environment.NewLine +
                   "           ENABLE_ALLOWED_LIST = :ENABLE_ALLOWED_STATUS " + Environment.NewLine +
                   "           WHERE " + Environment.NewLine +
                   "           GROUP_ID = :GROUP_ID; " + Environment.NewLine +
                   "  END";
        }

        /// <summary>
        /// Builds the Firebird procedure that deletes one device from one group's allowed list.
        /// Running it on a pair that is absent changes nothing.
        /// </summary>
        public string ALLOWED_LIST_REMOVE_AP()
        {
            // Deletes every row that matches the pair, so duplicate entries for one device and
            // group are all removed at once. The parameter order is DEVICE_LIST_ID first and then
            // GROUP_ID, which is the reverse of the order most procedures here use, so positional
            // callers must follow it. ALLOWED_LIST_PUT_AP with ACTIVE_STATUS 0 performs the same
            // delete after a count check. This one deletes without counting first. The device
            // itself stays in DEVICELIST_TABLE.
            return "CREATE PROCEDURE ALLOWED_LIST_REMOVE_AP( " + Environment.NewLine +
                   "    DEVICE_LIST_ID INTEGER, " + Environment.NewLine +
                   "    GROUP_ID INTEGER) " + Environment.NewLine +
                   "  AS " + Environment.NewLine +
                   "  BEGIN " + Environment.NewLine +
                   "  /* DELETE PRODUCTS FROM ALLOWED LIST TABLE */ " + Environment.NewLine +
                   "    DELETE FROM DEVICE_ALLOWEDLIST_TABLE " + Environment.NewLine +
                   "    WHERE " + Environment.NewLine +
                   "      (DEVICELIST_ID = :DEVICE_LIST_ID) AND (GROUP_ID = :GROUP_ID); " + Environment.NewLine +
                   "  SUSPEND; " + Environment.NewLine +
                   "  END";
        }

        /// <summary>
        /// Builds the Firebird procedure that sets ACTIVE_STATUS on one allowed-list row by
        /// ALLOWEDLIST_ID. That column name depends on the rename done by
        /// ALTER_DEVICE_ALLOWEDLIST_TABLE, so the rename must run first.
        /// </summary>
        public string ALLOWED_LIST_SET_ACTIVE_AP()
        {
            // Targets one entry by its own ALLOWEDLIST_ID, not by device and group, and an unknown
            // id changes nothing. Setting 0 here keeps the row in the table. DEVICE_GET_LIST_AP
            // still lists it, ALLOWED_LIST_GET_COUNT_AP still counts it, and ALLOWED_LIST_GET_AP
            // still reports 1 for it, because each of them tests only whether the row exists. Only
            // ALLOWED_LIST_REMOVE_AP and ALLOWED_LIST_PUT_AP with 0 take an entry out.
            return "CREATE PROCEDURE ALLOWED_LIST_SET_ACTIVE_AP( " + Environment.NewLine +
                   "    ALLOWED_LIST_ID INTEGER, " + Environment.NewLine +
                   "    ACTIVE_STATUS SMALLINT) " + Environment.NewLine +
                   "  AS " + Environment.NewLine +
                   "  BEGIN " + Environment.NewLine +
                   "     UPDATE DEVICE_ALLOWEDLIST_TABLE " + Environment.NewLine +
                   "     SET " + Environment.NewLine +
                   "     ACTIVE_STATUS = :ACTIVE_STATUS " + Environment.NewLine +
                   "     WHERE " + Environment.NewLine +
                   "     ALLOWEDLIST_ID = :ALLOWED_LIST_ID; " + Environment.NewLine +
                   "  END";
        }

        /// <summary>
        /// Builds the Firebird procedure that returns a group's allowed-list switch. When
        /// COMPUTER_ID is 0, GROUP_ID is used. Otherwise the computer's own GROUP_ID is looked up,
        /// and the GROUP_ID argument is ignored. A NULL setting is returned as 0 and is also
        /// written back as 0. A group with no settings row gets no row from that UPDATE but still
        /// returns 0.
        /// </summary>
        public string ALLOWED_GET_ENABLE_AP()
        {
            // The server-mode test is inside a PSQL comment, so only the system-mode block runs,
            // and AP_SERVERMODE is never assigned. There is no SUSPEND, so EXECUTE PROCEDURE
            // returns the output value, while a SELECT from this procedure returns no rows.
            // Example: computer 12 in group 3 with a NULL switch sets GP_ID to 3, returns 0 and
            // writes 0 to group 3. For an unknown computer, GP_ID stays NULL, the settings SELECT
            // finds nothing, the result is 0, and the UPDATE matches no row. A singleton SELECT
            // that matches two settings rows raises an error.
            return " CREATE PROCEDURE ALLOWED_GET_ENABLE_AP(  "+Environment.NewLine+
              "   GROUP_ID INTEGER,  "+Environment.NewLine+
              "   COMPUTER_ID INTEGER)  "+Environment.NewLine+
              " RETURNS(  "+Environment.NewLine+
              "   ENABLE_ALLOWED_LIST SMALLINT)  "+Environment.NewLine+
              " AS  "+Environment.NewLine+
              " DECLARE VARIABLE GP_ID INTEGER;  "+Environment.NewLine+
              " DECLARE VARIABLE AP_SERVERMODE SMALLINT;  "+Environment.NewLine+
              " BEGIN  "+Environment.NewLine+
              " /*SELECT APP_SERVER_MOD FROM SETTINGS_TABLE INTO :AP_SERVERMODE;  "+Environment.NewLine+
              "      IF (AP_SERVERMODE = 1) THEN  "+Environment.NewLine+
              "      BEGIN  "+Environment.NewLine+
              "        "+Environment.NewLine+
              "      END  "+Environment.NewLine+
              "      ELSE*/  "+Environment.NewLine+
              "      BEGIN  "+Environment.NewLine+
              "       /* SYSTEM MODE */  "+Environment.NewLine+
              "          IF (COMPUTER_ID = 0) THEN  "+Environment.NewLine+
              "          BEGIN  "+Environment.NewLine+
              "               SELECT ENABLE_ALLOWED_LIST FROM GROUP_SETTINGS_TABLE  "+Environment.NewLine+
              "               WHERE  "+Environment.NewLine+
              "               GROUP_ID = :GROUP_ID INTO :ENABLE_ALLOWED_LIST;  "+Environment.NewLine+
              "             IF(ENABLE_ALLOWED_LIST IS NULL) THEN  "+Environment.NewLine+
              "             BEGIN  "+Environment.NewLine+
              "             ENABLE_ALLOWED_LIST=0;  "+Environment.NewLine+
              "             UPDATE GROUP_SETTINGS_TABLE SET ENABLE_ALLOWED_LIST=0 WHERE GROUP_ID = :GROUP_ID;   "+Environment.NewLine+
              "             END    "+Environment.NewLine+
              "          END  "+Environment.NewLine+
              "          ELSE  "+Environment.NewLine+
              "          BEGIN  "+Environment.NewLine+
              "               SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID = :COMPUTER_ID INTO :GP_ID;  "+Environment.NewLine+
              "              "+Environment.NewLine+
              "               SELECT ENABLE_ALLOWED_LIST FROM GROUP_SETTINGS_TABLE  "+Environment.NewLine+
              "               WHERE  "+Environment.NewLine+
              "               GROUP_ID = :GP_ID INTO :ENABLE_ALLOWED_LIST;  "+Environment.NewLine+
              "                IF(ENABLE_ALLOWED_LIST IS NULL) THEN  "+Environment.NewLine+
              "                BEGIN  "+Environment.NewLine+
              "                ENABLE_ALLOWED_LIST=0;   "+Environment.NewLine+
              "                UPDATE GROUP_SETTINGS_TABLE SET ENABLE_ALLOWED_LIST=0 WHERE GROUP_ID = :GP_ID;  "+Environment.NewLine+
              "                END    "+Environment.NewLine+
              "          END  "+Environment.NewLine+
              "       END  "+Environment.NewLine+
              "END";
        }


        /// <summary>
        /// Builds the Firebird procedure that adds or removes one device on a group's allowed list.
        /// ACTIVE_STATUS = 1 inserts the pair only when it is absent. ACTIVE_STATUS = 0 deletes the
        /// pair only when it is present. Every other combination changes nothing. RET_VAL is always
        /// 0.
        /// </summary>
        public string ALLOWED_LIST_PUT_AP()
        {
            // PRODUCT_COUNT is declared as text. COUNT(*) is stored into it as a string, and each
            // comparison with 0 converts it back to a number, so '0' equals 0. The four cases work
            // out as follows. The pair is absent and ACTIVE_STATUS is 1: one row is inserted with
            // ACTIVE_STATUS 1. The pair is present and ACTIVE_STATUS is 1: nothing changes. The
            // pair is present and ACTIVE_STATUS is 0: every copy is deleted. The pair is absent
            // and ACTIVE_STATUS is 0: nothing changes. A value such as 2 matches neither test.
            // SUSPEND then emits a single row.
            return " CREATE PROCEDURE ALLOWED_LIST_PUT_AP( " + Environment.NewLine +
                   "    ACTIVE_STATUS SMALLINT, " + Environment.NewLine +
                   "    DEVICE_LIST_ID INTEGER, " + Environment.NewLine +
                   "    GROUP_ID INTEGER) " + Environment.NewLine +
                   "  RETURNS( " + Environment.NewLine +
                   "    RET_VAL INTEGER) " + Environment.NewLine +
                   "  AS " + Environment.NewLine +
                   "  DECLARE VARIABLE PRODUCT_COUNT VARCHAR(50); " + Environment.NewLine +
                   "  BEGIN " + Environment.NewLine +
                   "  RET_VAL = 0; " + Environment.NewLine +
                   "  /* inserting product id to the allowed list table */ " + Environment.NewLine +
                   "  PRODUCT_COUNT = 0; " + Environment.NewLine +
                   "  SELECT COUNT(*) FROM DEVICE_ALLOWEDLIST_TABLE WHERE DEVICELIST_ID = :DEVICE_LIST_ID AND GROUP_ID = :GROUP_ID INTO :PRODUCT_COUNT; " + Environment.NewLine +
                   "  IF (PRODUCT_COUNT = 0 AND ACTIVE_STATUS = 1) THEN " + Environment.NewLine +
                   "  BEGIN " + Environment.NewLine +
                   "    INSERT INTO DEVICE_ALLOWEDLIST_TABLE ( " + Environment.NewLine +
                   "       DEVICELIST_ID, ACTIVE_STATUS, GROUP_ID) " + Environment.NewLine +
                   "    VALUES ( " + Environment.NewLine +
                   "       :DEVICE_LIST_ID, :ACTIVE_STATUS, :GROUP_ID); " + Environment.NewLine +
                   "  END " + Environment.NewLine +
                   "  ELSE " + Environment.NewLine +
                   "  BEGIN " + Environment.NewLine +
                   "       IF (PRODUCT_COUNT <> 0 AND ACTIVE_STATUS = 0) THEN " + Environment.NewLine +
                   "       BEGIN " + Environment.NewLine +
                   "            DELETE FROM DEVICE_ALLOWEDLIST_TABLE WHERE DEVICELIST_ID = :DEVICE_LIST_ID AND GROUP_ID = :GROUP_ID; " + Environment.NewLine +
                   "            RET_VAL = 0; " + Environment.NewLine +
                   "       END " + Environment.NewLine +
                   "  END " + Environment.NewLine +
                   "  SUSPEND; " + Environment.NewLine +
                   "  END";
        }

        /// <summary>
        /// Builds the Firebird procedure that registers a device by PRODUCT_ID. An unknown
        /// PRODUCT_ID is inserted, with COMPUTER_ID and LAST_CONNECTED only when IS_RECEIVED is
        /// non-zero, and RET_VAL is set to the new DEVICELIST_ID. A known PRODUCT_ID has its owner,
        /// type and LAST_CONNECTED refreshed, PRODUCT_DESC is left unchanged, and RET_VAL stays 0.
        /// Callers can use RET_VAL = 0 to tell that the device already existed.
        /// </summary>
        public string DEVICE_PUT_LIST_AP()
        {
            // Devices are matched by PRODUCT_ID text, not by DEVICELIST_ID. The insert does not
            // name DEVICELIST_ID, so the id returned is read back by PRODUCT_ID after the insert.
            // IS_RECEIVED is tested only in the insert branch. The update branch always writes
            // COMPUTER_ID and the timestamp, even when IS_RECEIVED is 0. Example: the first call
            // for a product with IS_RECEIVED 0 stores a NULL COMPUTER_ID and returns the new id,
            // say 17. A second call with COMPUTER_ID 4 sets COMPUTER_ID to 4 and returns 0. The
            // update changes every row that has that PRODUCT_ID.
            return " CREATE PROCEDURE DEVICE_PUT_LIST_AP( " + Environment.NewLine +
                   "    COMPUTER_ID INTEGER, " + Environment.NewLine +
                   "    PRODUCT_ID VARCHAR(50) CHARACTER SET NONE, " + Environment.NewLine +
                   "    PRODUCT_DESC VARCHAR(150) CHARACTER SET NONE, " + Environment.NewLine +
                   "    DEVICE_TYPE SMALLINT, " + Environment.NewLine +
                   "    IS_RECEIVED SMALLINT) " + Environment.NewLine +
                   "  RETURNS( " + Environment.NewLine +
                   "    RET_VAL INTEGER) " + Environment.NewLine +
                   "  AS " + Environment.NewLine +
                   "  DECLARE VARIABLE DEVICE_COUNT INTEGER; " + Environment.NewLine +
                   "  BEGIN " + Environment.NewLine +
                   "    DEVICE_COUNT = 0; " + Environment.NewLine +
                   "    RET_VAL = 0; " + Environment.NewLine +
                   "    SELECT COUNT(*) FROM DEVICELIST_TABLE WHERE PRODUCT_ID = :PRODUCT_ID INTO :DEVICE_COUNT; " + Environment.NewLine +
                   "    IF (DEVICE_COUNT = 0) THEN " + Environment.NewLine +
                   "    BEGIN " + Environment.NewLine +
                   "         IF (IS_RECEIVED = 0) THEN " + Environment.NewLine +
                   "         BEGIN " + Environment.NewLine +
                   "              INSERT INTO DEVICELIST_TABLE(PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE) " + Environment.NewLine +
                   "              VALUES(:PRODUCT_ID, :PRODUCT_DESC, :DEVICE_TYPE); " + Environment.NewLine +
                   "         END " + Environment.NewLine +
                   "         ELSE " + Environment.NewLine +
                   "         BEGIN " + Environment.NewLine +
                   "              INSERT INTO DEVICELIST_TABLE(PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE, COMPUTER_ID, LAST_CONNECTED) " + Environment.NewLine +
                   "              VALUES(:PRODUCT_ID, :PRODUCT_DESC, :DEVICE_TYPE, :COMPUTER_ID, CURRENT_TIMESTAMP); " + Environment.NewLine +
                   "         END " + Environment.NewLine +
                   "         SELECT DEVICELIST_ID FROM DEVICELIST_TABLE WHERE PRODUCT_ID = :PRODUCT_ID INTO :RET_VAL; " + Environment.NewLine +
                   "    END " + Environment.NewLine +
                   "    ELSE " + Environment.NewLine +
                   "    BEGIN " + Environment.NewLine +
                   "         UPDATE DEVICELIST_TABLE SET COMPUTER_ID = :COMPUTER_ID, DEVICE_TYPE = :DEVICE_TYPE, LAST_CONNECTED = " + Environment.NewLine +
                   "         CURRENT_TIMESTAMP WHERE PRODUCT_ID = :PRODUCT_ID; " + Environment.NewLine +
                   "    END " + Environment.NewLine +
                   "    SUSPEND; " + Environment.NewLine +
                   "  END";
        }

        /// <summary>
        /// Builds the Firebird procedure that deletes a device from DEVICELIST_TABLE by id. Its
        /// allowed-list rows are not touched here.
        /// </summary>
        public string DEVICE_LIST_REMOVE_AP()
        {
            // An unknown id deletes nothing. Entries left behind in DEVICE_ALLOWEDLIST_TABLE
            // disappear from DEVICE_GET_LIST_AP, whose inner join needs the device row.
            // ALLOWED_LIST_GET_COUNT_AP does not join DEVICELIST_TABLE, so it still counts those
            // entries. Only ALLOWED_LIST_REMOVE_AP and ALLOWED_LIST_PUT_AP with 0 delete them.
            // SUSPEND appears here although the procedure declares no outputs.
            return " CREATE PROCEDURE DEVICE_LIST_REMOVE_AP( " + Environment.NewLine +
                   "    DEVICE_LIST_ID INTEGER) " + Environment.NewLine +
                   "  AS " + Environment.NewLine +
                   "  BEGIN " + Environment.NewLine +
                   "  /* DELETE FROM DEVICELIST_TABLE */ " + Environment.NewLine +
                   "    DELETE FROM DEVICELIST_TABLE " + Environment.NewLine +
                   "    WHERE " + Environment.NewLine +
                   "      (DEVICELIST_ID = :DEVICE_LIST_ID); " + Environment.NewLine +
                   "  SUSPEND; " + Environment.NewLine +
                   "  END";
        }

        /// <summary>
        /// Builds the Firebird procedure that lists every known device with its group-specific
        /// state. ACTIVE_STATUS is the number of allowed-list rows for the device in GROUP_ID.
        /// Without duplicates it is 1 when allowed and 0 when not. The LEFT JOIN keeps devices with
        /// no owning computer, and COMPUTER_NAME is NULL for them.
        /// </summary>
        public string ALLOWED_LIST_GET_AP()
        {
            // The correlated subquery runs once per device, counting that device's entries in the
            // given group. Example: device 7 listed once for group 3 returns ACTIVE_STATUS 1 when
            // called with 3 and 0 when called with 5. The column stored by
            // ALLOWED_LIST_SET_ACTIVE_AP is not read. DESCRIPTION is filled from PRODUCT_DESC. If
            // a device's COMPUTER_ID matches more than one COMPUTER_TABLE row, the device appears
            // once per match. The server-mode block is inside a comment, so only the device loop
            // runs, and its rows are unordered.
            return " CREATE PROCEDURE ALLOWED_LIST_GET_AP(  " + Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   DEVICE_LIST_ID INTEGER,  " + Environment.NewLine +
                   "   PRODUCT_ID VARCHAR(50) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   DESCRIPTION VARCHAR(150) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   DEVICE_TYPE SMALLINT,  " + Environment.NewLine +
                   "   ACTIVE_STATUS SMALLINT,  " + Environment.NewLine +
                   "   COMPUTER_NAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   LAST_CONNECTED TIMESTAMP)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " DECLARE VARIABLE AP_SERVERMODE SMALLINT;  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "  /*SELECT APP_SERVER_MOD FROM SETTINGS_TABLE INTO :AP_SERVERMODE;  " + Environment.NewLine +
                   "      IF (AP_SERVERMODE = 1) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "       USER MODE  " + Environment.NewLine +
                   "         SUSPEND;  " + Environment.NewLine +
                   "       END  " + Environment.NewLine +
                   "       ELSE */  " + Environment.NewLine +
                   "       BEGIN  " + Environment.NewLine +
                   "            /* PC MODE */  " + Environment.NewLine +
                   "            FOR SELECT DLT.DEVICELIST_ID,  " + Environment.NewLine +
                   "             DLT.PRODUCT_ID,  " + Environment.NewLine +
                   "             DLT.PRODUCT_DESC,  " + Environment.NewLine +
                   "             DLT.DEVICE_TYPE,  " + Environment.NewLine +
                   "             (SELECT COUNT(DEVICELIST_ID) FROM DEVICE_ALLOWEDLIST_TABLE  WHERE  " + Environment.NewLine +
                   "             GROUP_ID = :GROUP_ID AND DEVICELIST_ID = DLT.DEVICELIST_ID) AS ACTIVE_STATUS, CT.COMPUTER_NAME, DLT.LAST_CONNECTED  " + Environment.NewLine +
                   "             FROM DEVICELIST_TABLE DLT LEFT JOIN COMPUTER_TABLE CT ON DLT.COMPUTER_ID = CT.COMPUTER_ID INTO  " + Environment.NewLine +
                   "             :DEVICE_LIST_ID,  " + Environment.NewLine +
                   "             :PRODUCT_ID,  " + Environment.NewLine +
                   "             :DESCRIPTION,  " + Environment.NewLine +
                   "             :DEVICE_TYPE,  " + Environment.NewLine +
                   "             :ACTIVE_STATUS,  " + Environment.NewLine +
                   "             :COMPUTER_NAME,  " + Environment.NewLine +
                   "             :LAST_CONNECTED  " + Environment.NewLine +
                   "             DO  " + Environment.NewLine +
                   "             BEGIN  " + Environment.NewLine +
                   "                  SUSPEND;  " + Environment.NewLine +
                   "             END  " + Environment.NewLine +
                   "              " + Environment.NewLine +
                   "        END  " + Environment.NewLine +
                   "END";
        }

        /// <summary>
        /// Builds the Firebird procedure that inserts a schedule row and returns an id. RET_VAL is
        /// the largest GROUP_SCHEDULER_ID in the table, not a value tied to this insert.
        /// </summary>
        public string GROUP_DEVICE_SCH_PUT_AP()
        {
            // The inputs are stored exactly as given. Nothing checks that START_TIME precedes
            // STOP_TIME, and nothing checks the ranges of WEEKDAYS or DAILY_WEEKLY_MONTHLY. The
            // insert does not name GROUP_SCHEDULER_ID, so the id is filled in by the table.
            // Example: when ids 1 to 9 exist and the new row gets 10, RET_VAL is 10. If the new
            // row got a smaller id than an existing one, RET_VAL would still be the larger one.
            // The \t characters in the text are tabs, which Firebird treats as whitespace. SUSPEND
            // emits a single row.
            return " CREATE PROCEDURE GROUP_DEVICE_SCH_PUT_AP(  " + Environment.NewLine +
                   "   GROUP_ID INTEGER,  " + Environment.NewLine +
                   "   DAILY_WEEKLY_MONTHLY SMALLINT,  " + Environment.NewLine +
                   "   WEEKDAYS SMALLINT,  " + Environment.NewLine +
                   "   DEVICE_TYPE INTEGER,  " + Environment.NewLine +
                   "   BLOCK_TYPE INTEGER,  " + Environment.NewLine +
                   "   START_TIME TIME,  " + Environment.NewLine +
                   "   STOP_TIME TIME)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   RET_VAL INTEGER)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " \t\tRET_VAL=0;  " + Environment.NewLine +
                   "         /* ADDS A NEW SCHEDULE */  " + Environment.NewLine +
                   "         INSERT INTO GROUP_DEVICE_SCHEDULER_TABLE (  " + Environment.NewLine +
                   "          GROUP_ID,  " + Environment.NewLine +
                   "          DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                   "          WEEKDAYS,  " + Environment.NewLine +
                   "          DEVICE_TYPE,  " + Environment.NewLine +
                   "          BLOCK_TYPE,  " + Environment.NewLine +
                   "          START_TIME,  " + Environment.NewLine +
                   "          STOP_TIME)  " + Environment.NewLine +
                   "          VALUES (  " + Environment.NewLine +
                   "                 :GROUP_ID,  " + Environment.NewLine +
                   "                 :DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                   "                 :WEEKDAYS,  " + Environment.NewLine +
                   "                  :DEVICE_TYPE,  " + Environment.NewLine +
                   "                 :BLOCK_TYPE,  " + Environment.NewLine +
                   "                 :START_TIME,  " + Environment.NewLine +
                   "                 :STOP_TIME);  " + Environment.NewLine +
                   "         SELECT MAX(GROUP_SCHEDULER_ID) FROM GROUP_DEVICE_SCHEDULER_TABLE INTO :RET_VAL;  " + Environment.NewLine +
                   "         SUSPEND;  " + Environment.NewLine +
                   " END ";            
        }

        /// <summary>
        /// Builds the Firebird procedure that updates a schedule by GROUP_SCHEDULER_ID. RET_VAL is
        /// 1 even when no row matched the id.
        /// </summary>
        public string GROUP_DEVICE_SCH_SET_AP()
        {
            // Every column is overwritten, GROUP_ID included. Passing a different GROUP_ID moves
            // the schedule to that group, and passing NULL for a field stores NULL, so callers
            // must resend all current values. RET_VAL is set to 1 only after the UPDATE has run.
            // An error inside the UPDATE ends the call before SUSPEND, so no row with 1 is
            // returned. A returned 1 therefore means that no error occurred, not that a row
            // changed.
            return  " CREATE PROCEDURE GROUP_DEVICE_SCH_SET_AP(  " + Environment.NewLine +
                    "   GROUP_SCHEDULER_ID INTEGER,  " + Environment.NewLine +
                    "   GROUP_ID INTEGER,  " + Environment.NewLine +
                    "   DAILY_WEEKLY_MONTHLY SMALLINT,  " + Environment.NewLine +
                    "   WEEKDAYS SMALLINT,  " + Environment.NewLine +
                    "   DEVICE_TYPE INTEGER,  " + Environment.NewLine +
                    "   BLOCK_TYPE INTEGER,  " + Environment.NewLine +
                    "   START_TIME TIME,  " + Environment.NewLine +
                    "   STOP_TIME TIME)  " + Environment.NewLine +
                    " RETURNS(  " + Environment.NewLine +
                    "   RET_VAL INTEGER)  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " \t\tRET_VAL=0;  " + Environment.NewLine +
                    "         /* UPDATE DEVICE SCHEDULE */  " + Environment.NewLine +
                    "   UPDATE GROUP_DEVICE_SCHEDULER_TABLE   " + Environment.NewLine +
                    "          SET GROUP_ID=:GROUP_ID,  " + Environment.NewLine +
                    "          DAILY_WEEKLY_MONTHLY=:DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                    "          WEEKDAYS=:WEEKDAYS,  " + Environment.NewLine +
                    "          DEVICE_TYPE=:DEVICE_TYPE,  " + Environment.NewLine +
                    "          BLOCK_TYPE=:BLOCK_TYPE,  " + Environment.NewLine +
                    "          START_TIME=:START_TIME,  " + Environment.NewLine +
                    "          STOP_TIME=:STOP_TIME  " + Environment.NewLine +
                    "          WHERE  " + Environment.NewLine +
                    "          GROUP_SCHEDULER_ID=:GROUP_SCHEDULER_ID;  " + Environment.NewLine +
                    "   RET_VAL=1;  " + Environment.NewLine +
                    "   SUSPEND;  " + Environment.NewLine +
                    " END "; 
        }

        /// <summary>
        /// Builds the Firebird procedure that deletes a schedule by id. RET_VAL is 1 whether or not
        /// a row was deleted.
        /// </summary>
        public string GROUP_DEVICE_SCH_REMOVE_AP(){
            // An unknown id still returns 1, so the result cannot tell a deleted schedule from a
            // missing one. Only one schedule is removed per call, because the match is on
            // GROUP_SCHEDULER_ID alone. No statement here removes all of a group's schedules at
            // once, and the schedules are not removed by the GROUP_TABLE delete trigger either.
            return " CREATE PROCEDURE GROUP_DEVICE_SCH_REMOVE_AP(  " + Environment.NewLine +
                   "   GROUP_SCHEDULER_ID INTEGER)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   RET_VAL INTEGER)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " /* DELETES DEVICE SCHEDULE SETTINGS OF A GROUP */  " + Environment.NewLine +
                   " RET_VAL=0;  " + Environment.NewLine +
                   "   DELETE FROM GROUP_DEVICE_SCHEDULER_TABLE  " + Environment.NewLine +
                   "   WHERE  " + Environment.NewLine +
                   "   GROUP_SCHEDULER_ID = :GROUP_SCHEDULER_ID;  " + Environment.NewLine +
                   " RET_VAL=1;  " + Environment.NewLine +
                   "   SUSPEND;  " + Environment.NewLine +
                   " END ";               
        }

        /// <summary>
        /// Builds the Firebird procedure that lists a group's schedules. The output column is named
        /// GROUPID so that it does not collide with the GROUP_ID input parameter.
        /// </summary>
        public string GROUP_DEVICE_SCH_GET_AP()
        {
            // Inside the query, the bare GROUP_ID is the table column and :GROUP_ID is the input
            // parameter. Every returned row has GROUPID equal to the argument. Rows are returned
            // whatever the group's ENABLE_DEVICE_SCH value is, unlike DEVICE_SCH_GET_COUNT_AP,
            // which returns 0 when the switch is not 1. There is no ORDER BY. A group without
            // schedules yields zero rows.
            return " CREATE PROCEDURE GROUP_DEVICE_SCH_GET_AP(  " + Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   GROUP_SCHEDULER_ID INTEGER,  " + Environment.NewLine +
                   "   GROUPID INTEGER,  " + Environment.NewLine +
                   "   DAILY_WEEKLY_MONTHLY SMALLINT,  " + Environment.NewLine +
                   "   WEEKDAYS SMALLINT,  " + Environment.NewLine +
                   "   DEVICE_TYPE INTEGER,  " + Environment.NewLine +
                   "   BLOCK_TYPE INTEGER,  " + Environment.NewLine +
                   "   START_TIME TIME,  " + Environment.NewLine +
                   "   STOP_TIME TIME)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " /* gets scheduler details of a group */  " + Environment.NewLine +
                   "   " + Environment.NewLine +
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
                   "             :START_TIME,  " + Environment.NewLine +
                   "             :STOP_TIME  " + Environment.NewLine +
                   "   DO  " + Environment.NewLine +
                   "       BEGIN  " + Environment.NewLine +
                   "         SUSPEND;  " + Environment.NewLine +
                   "       END  " + Environment.NewLine +
                   "  END ";                                                         
        }

        /// <summary>
        /// Builds the Firebird procedure that sets a group's device-schedule switch. It also marks
        /// the group as using group settings and sets ENABLE_COMPUTER_SETTINGS = 0 on every member
        /// computer. Changing only the switch would not override computers that have their own
        /// settings.
        /// </summary>
        public string DEVICE_SCH_SET_ENABLE_AP()
        {
            // Example: calling with group 3 and 1 stores 1 in group 3's settings, sets
            // ENABLE_GROUP_SETTINGS = 1 on group 3, and sets ENABLE_COMPUTER_SETTINGS = 0 on every
            // computer whose GROUP_ID is 3. Calling with 0 turns the switch off but makes the same
            // two flag changes, so any computer-level settings are overridden either way. When the
            // group has no settings row, the first UPDATE matches nothing, but the other two still
            // run. BLOCK_SET_STATUS_AP's group branch sets the same two flags.
            return " CREATE PROCEDURE DEVICE_SCH_SET_ENABLE_AP(  " + Environment.NewLine +
                   "   GROUP_ID INTEGER,  " + Environment.NewLine +
                   "   ENABLE_DEVICE_SCH SMALLINT)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "          UPDATE GROUP_SETTINGS_TABLE  " + Environment.NewLine +
                   "          SET  " + Environment.NewLine +
                   "          ENABLE_DEVICE_SCH = :ENABLE_DEVICE_SCH  " + Environment.NewLine +
                   "          WHERE  " + Environment.NewLine +
                   "          GROUP_ID = :GROUP_ID;  " + Environment.NewLine +
                   "            " + Environment.NewLine +
                   "          UPDATE GROUP_TABLE  " + Environment.NewLine +
                   "          SET  " + Environment.NewLine +
                   "          ENABLE_GROUP_SETTINGS=1  " + Environment.NewLine +
                   "          WHERE  " + Environment.NewLine +
                   "          GROUP_ID = :GROUP_ID;  " + Environment.NewLine +
                   "        " + Environment.NewLine +
                   "          UPDATE COMPUTER_TABLE  " + Environment.NewLine +
                   "          SET ENABLE_COMPUTER_SETTINGS=0  " + Environment.NewLine +
                   "          WHERE  " + Environment.NewLine +
                   "          GROUP_ID = :GROUP_ID;  " + Environment.NewLine +
                   "          " + Environment.NewLine +
                   " SUSPEND;          " + Environment.NewLine +
                   "         " + Environment.NewLine +
                   " END";        
        }

        /// <summary>
        /// Builds the Firebird procedure that returns a group's device-schedule switch. A NULL
        /// value, or a missing settings row, is returned as 0, and the 0 is written back when a row
        /// exists.
        /// </summary>
        public string DEVICE_SCH_GET_ENABLE_AP()
        {
            // Unlike ALLOWED_GET_ENABLE_AP, this getter ends with SUSPEND, so a SELECT returns one
            // row, and it takes no computer id. Example: group 9 holding NULL returns 0 and stores
            // 0. A later read then finds 0 and writes nothing. A missing group also returns 0, and
            // its UPDATE matches no row. Because a NULL read performs an UPDATE, the calling
            // transaction must allow writes in that case, as a read-only transaction cannot
            // update.
            return " CREATE PROCEDURE DEVICE_SCH_GET_ENABLE_AP(  " + Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   ENABLE_DEVICE_SCH SMALLINT)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "         SELECT ENABLE_DEVICE_SCH FROM  GROUP_SETTINGS_TABLE  " + Environment.NewLine +
                   "         WHERE  " + Environment.NewLine +
                   "         GROUP_ID = :GROUP_ID  " + Environment.NewLine +
                   "         INTO   " + Environment.NewLine +
                   "         :ENABLE_DEVICE_SCH;  " + Environment.NewLine +
                   "         IF(ENABLE_DEVICE_SCH IS NULL) THEN  " + Environment.NewLine +
                   "          BEGIN  " + Environment.NewLine +
                   "             ENABLE_DEVICE_SCH=0;  " + Environment.NewLine +
                   "             UPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_SCH=0 WHERE GROUP_ID = :GROUP_ID;   " + Environment.NewLine +
                   "          END    " + Environment.NewLine +
                   " SUSPEND;               " + Environment.NewLine +
                   "END";
        }

        /// <summary>
        /// Builds the Firebird procedure that sets block flags on BLOCK_TABLE for a group
        /// (OBJECT_TYPE 0) or a computer (any other OBJECT_TYPE). COLUMN_NAME is either one of four
        /// category names, matched case-insensitively through UPPER, or the name of a single
        /// BLOCK_TABLE column. A single-column update is built as text and run with EXECUTE
        /// STATEMENT only when RDB$RELATION_FIELDS lists that name for BLOCK_TABLE, so a name that
        /// is not a column changes nothing. The BLOCK_TABLE row is inserted first when missing, so
        /// the later UPDATE statements always have a row to change. For a group, the group's flags
        /// are then copied onto the BLOCK_TABLE rows (OBJECT_TYPE 1) of every computer whose
        /// GROUP_ID is that group. The group is then marked ENABLE_GROUP_SETTINGS = 1 and its
        /// computers ENABLE_COMPUTER_SETTINGS = 0. For a computer, only that computer's row
        /// changes, and the computer is marked ENABLE_COMPUTER_SETTINGS = 1.
        /// </summary>
        public string BLOCK_SET_STATUS_AP()
        {
            // The four category names cover fixed column sets. 'All Devices' sets every flag
            // column except FIXEDDISK, ALL_USB and UNKNOWNDEVICE. 'Storage Devices' sets USB, CD,
            // FLOPPY, TAPE, EXT_HARD_DRIVES, FIREWIRE, SD and MMC. 'Wireless Devices' sets
            // BLUETOOTH, INFRARED and WIFI. 'Ports' sets SERIAL, PARALLEL and COM_PORT. The copy
            // to member computers reads FIXEDDISK and ALL_USB from the group row but does not
            // write them to the computers.
            return " CREATE PROCEDURE BLOCK_SET_STATUS_AP(  " + Environment.NewLine +
                   "   OBJECT_ID INTEGER,  " + Environment.NewLine +
                   "   OBJECT_TYPE INTEGER,  " + Environment.NewLine +
                   "   COLUMN_NAME VARCHAR(20) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   BLOCK_STATUS SMALLINT)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " DECLARE VARIABLE AP_SERVERMODE SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE STRQRY VARCHAR(4000);  " + Environment.NewLine +
                   " DECLARE VARIABLE GP_ID INTEGER;  " + Environment.NewLine +
                   " DECLARE VARIABLE USB SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE CD SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE FLOPPY SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE TAPE SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE EXT_HARD_DRIVES SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE FIXEDDISK SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE FIREWIRE SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE SD SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE MMC SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE BLUETOOTH SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE INFRARED SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE WIFI SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE SERIAL SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE PARALLEL SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE IMAGING SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE PORTABLE SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE PRINTER SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE COM_PORT SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE SOUND SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE ALL_USB SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE OBJECT_EXIST SMALLINT;  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " /*SELECT APP_SERVER_MOD FROM SETTINGS_TABLE INTO :AP_SERVERMODE;  " + Environment.NewLine +
                   "      IF (AP_SERVERMODE = 1) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "        USER MODE   " + Environment.NewLine +
                   "         SUSPEND;  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      ELSE*/  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "       /* SYSTEM MODE */  " + Environment.NewLine +
                   "       SELECT COUNT(OBJECT_ID) FROM BLOCK_TABLE WHERE OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE INTO :OBJECT_EXIST;  " + Environment.NewLine +
                   "       IF(OBJECT_EXIST =0) THEN  " + Environment.NewLine +
                   "       BEGIN  " + Environment.NewLine +
                   "       INSERT INTO BLOCK_TABLE (OBJECT_ID,OBJECT_TYPE) VALUES (:OBJECT_ID,:OBJECT_TYPE);  " + Environment.NewLine +
                   "       END  " + Environment.NewLine +
                   "         " + Environment.NewLine +
                   "          IF (OBJECT_TYPE = 0) THEN  " + Environment.NewLine +
                   "          BEGIN  " + Environment.NewLine +
                   "                   " + Environment.NewLine +
                   "               IF (UPPER(COLUMN_NAME) = 'ALL DEVICES') THEN  " + Environment.NewLine +
                   "               BEGIN  " + Environment.NewLine +
                   "                    UPDATE BLOCK_TABLE SET USB = :BLOCK_STATUS, CD = :BLOCK_STATUS,  " + Environment.NewLine +
                   "                    FLOPPY = :BLOCK_STATUS, TAPE = :BLOCK_STATUS, EXT_HARD_DRIVES = :BLOCK_STATUS, FIREWIRE = :BLOCK_STATUS,  " + Environment.NewLine +
                   "                    SD = :BLOCK_STATUS, MMC = :BLOCK_STATUS, BLUETOOTH = :BLOCK_STATUS, INFRARED = :BLOCK_STATUS,  " + Environment.NewLine +
                   "                    WIFI = :BLOCK_STATUS, SERIAL = :BLOCK_STATUS, PARALLEL = :BLOCK_STATUS, COM_PORT = :BLOCK_STATUS, IMAGING = :BLOCK_STATUS,  " + Environment.NewLine +
                   "                    PORTABLE = :BLOCK_STATUS, PRINTER = :BLOCK_STATUS, SOUND = :BLOCK_STATUS  " + Environment.NewLine +
                   "                    WHERE  " + Environment.NewLine +
                   "                    OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                   "                    AND  " + Environment.NewLine +
                   "                    OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                   "               END  " + Environment.NewLine +
                   "               IF (UPPER(COLUMN_NAME) = 'STORAGE DEVICES') THEN  " + Environment.NewLine +
                   "               BEGIN  " + Environment.NewLine +
                   "                    UPDATE BLOCK_TABLE SET USB = :BLOCK_STATUS, CD = :BLOCK_STATUS,  " + Environment.NewLine +
                   "                    FLOPPY = :BLOCK_STATUS, TAPE = :BLOCK_STATUS, EXT_HARD_DRIVES = :BLOCK_STATUS, FIREWIRE = :BLOCK_STATUS,  " + Environment.NewLine +
                   "                    SD = :BLOCK_STATUS, MMC = :BLOCK_STATUS WHERE  OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                   "                    AND  " + Environment.NewLine +
                   "                    OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                   "               END  " + Environment.NewLine +
                   "               IF (UPPER(COLUMN_NAME) = 'WIRELESS DEVICES') THEN  " + Environment.NewLine +
                   "               BEGIN  " + Environment.NewLine +
                   "                    UPDATE BLOCK_TABLE SET BLUETOOTH = :BLOCK_STATUS, INFRARED =  " + Environment.NewLine +
                   "                    :BLOCK_STATUS, WIFI = :BLOCK_STATUS WHERE  OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                   "                    AND  " + Environment.NewLine +
                   "                    OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                   "               END  " + Environment.NewLine +
                   "               IF (UPPER(COLUMN_NAME) = 'PORTS') THEN  " + Environment.NewLine +
                   "               BEGIN  " + Environment.NewLine +
                   "                    UPDATE BLOCK_TABLE SET SERIAL = :BLOCK_STATUS, PARALLEL =  " + Environment.NewLine +
                   "                    :BLOCK_STATUS, COM_PORT = :BLOCK_STATUS WHERE  OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                   "                    AND  " + Environment.NewLine +
                   "                    OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                   "               END  " + Environment.NewLine +
                   "               IF (UPPER(COLUMN_NAME) <> 'ALL DEVICES' AND UPPER(COLUMN_NAME) <> 'STORAGE DEVICES' AND UPPER(COLUMN_NAME) <> 'WIRELESS DEVICES' AND UPPER(COLUMN_NAME) <> 'PORTS') THEN  " + Environment.NewLine +
                   "               BEGIN  " + Environment.NewLine +
                   "                    STRQRY = 'UPDATE BLOCK_TABLE SET ' || :COLUMN_NAME || ' = ' ||  " + Environment.NewLine +
                   "                    :BLOCK_STATUS || ' WHERE OBJECT_ID = ' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE;  " + Environment.NewLine +
                   "                    IF (EXISTS(SELECT 1 FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME = 'BLOCK_TABLE' AND RDB$FIELD_NAME = UPPER(:COLUMN_NAME))) THEN  " + Environment.NewLine +
                   "                    EXECUTE STATEMENT (STRQRY);  " + Environment.NewLine +
                   "               END  " + Environment.NewLine +
                   "               /*  " + Environment.NewLine +
                   "               UPDATES ALL SYSTEM BLOCKS CORRESPONDING TO GROUP BLOCKS  " + Environment.NewLine +
                   "               */  " + Environment.NewLine +
                   "                    SELECT USB, CD, FLOPPY, TAPE,  EXT_HARD_DRIVES, FIXEDDISK, FIREWIRE, SD, MMC, BLUETOOTH,  " + Environment.NewLine +
                   "                    INFRARED, WIFI, SERIAL, PARALLEL, IMAGING, PORTABLE, PRINTER, COM_PORT, SOUND, ALL_USB  " + Environment.NewLine +
                   "                    FROM BLOCK_TABLE WHERE OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE INTO :USB, :CD, :FLOPPY, :TAPE,  :EXT_HARD_DRIVES, :FIXEDDISK, :FIREWIRE, :SD, :MMC, :BLUETOOTH,  " + Environment.NewLine +
                   "                   :INFRARED, :WIFI, :SERIAL, :PARALLEL, :IMAGING, :PORTABLE, :PRINTER, :COM_PORT, :SOUND, :ALL_USB;  " + Environment.NewLine +
                   "                    UPDATE BLOCK_TABLE SET USB = :USB, CD = :CD,  " + Environment.NewLine +
                   "                    FLOPPY = :FLOPPY, TAPE = :TAPE, EXT_HARD_DRIVES = :EXT_HARD_DRIVES, FIREWIRE = :FIREWIRE, BLUETOOTH = :BLUETOOTH,  " + Environment.NewLine +
                   "                    SD = :SD, MMC = :MMC,  " + Environment.NewLine +
                   "                    INFRARED = :INFRARED, WIFI = :WIFI, SERIAL = :SERIAL,  " + Environment.NewLine +
                   "                    PARALLEL = :PARALLEL, COM_PORT = :COM_PORT, IMAGING = :IMAGING,  " + Environment.NewLine +
                   "                    PORTABLE = :PORTABLE, PRINTER = :PRINTER, SOUND = :SOUND  " + Environment.NewLine +
                   "                    WHERE OBJECT_TYPE=1 AND  OBJECT_ID IN (SELECT COMPUTER_ID FROM  " + Environment.NewLine +
                   "                    COMPUTER_TABLE WHERE GROUP_ID = :OBJECT_ID);  " + Environment.NewLine +
                   "               UPDATE GROUP_TABLE  " + Environment.NewLine +
                   "               SET  " + Environment.NewLine +
                   "               ENABLE_GROUP_SETTINGS = 1  " + Environment.NewLine +
                   "               WHERE  " + Environment.NewLine +
                   "               GROUP_ID = :OBJECT_ID;  " + Environment.NewLine +
                   "               UPDATE COMPUTER_TABLE  " + Environment.NewLine +
                   "               SET  " + Environment.NewLine +
                   "               ENABLE_COMPUTER_SETTINGS = 0  " + Environment.NewLine +
                   "               WHERE  " + Environment.NewLine +
                   "               GROUP_ID = :OBJECT_ID;  " + Environment.NewLine +
                   "               SUSPEND;  " + Environment.NewLine +
                   "          END  " + Environment.NewLine +
                   "          ELSE  " + Environment.NewLine +
                   "          BEGIN  " + Environment.NewLine +
                   "               IF (UPPER(COLUMN_NAME) = 'ALL DEVICES') THEN  " + Environment.NewLine +
                   "               BEGIN  " + Environment.NewLine +
                   "                    UPDATE BLOCK_TABLE SET USB = :BLOCK_STATUS, CD = :BLOCK_STATUS,  " + Environment.NewLine +
                   "                    FLOPPY = :BLOCK_STATUS, TAPE = :BLOCK_STATUS, EXT_HARD_DRIVES = :BLOCK_STATUS, FIREWIRE = :BLOCK_STATUS,  " + Environment.NewLine +
                   "                    SD = :BLOCK_STATUS, MMC = :BLOCK_STATUS, BLUETOOTH = :BLOCK_STATUS, INFRARED = :BLOCK_STATUS,  " + Environment.NewLine +
                   "                    WIFI = :BLOCK_STATUS, SERIAL = :BLOCK_STATUS, PARALLEL = :BLOCK_STATUS, COM_PORT = :BLOCK_STATUS, IMAGING = :BLOCK_STATUS,  " + Environment.NewLine +
                   "                    PORTABLE = :BLOCK_STATUS, PRINTER = :BLOCK_STATUS, SOUND = :BLOCK_STATUS WHERE  " + Environment.NewLine +
                   "                    OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                   "                    AND  " + Environment.NewLine +
                   "                    OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                   "               END  " + Environment.NewLine +
                   "               IF (UPPER(COLUMN_NAME) = 'STORAGE DEVICES') THEN  " + Environment.NewLine +
                   "               BEGIN  " + Environment.NewLine +
                   "                    UPDATE BLOCK_TABLE SET USB = :BLOCK_STATUS, CD = :BLOCK_STATUS,  " + Environment.NewLine +
                   "                    FLOPPY = :BLOCK_STATUS, TAPE = :BLOCK_STATUS, EXT_HARD_DRIVES = :BLOCK_STATUS, FIREWIRE = :BLOCK_STATUS, SD = :BLOCK_STATUS, MMC = :BLOCK_STATUS WHERE OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                   "                    AND  " + Environment.NewLine +
                   "                    OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                   "               END  " + Environment.NewLine +
                   "               IF (UPPER(COLUMN_NAME) = 'WIRELESS DEVICES') THEN  " + Environment.NewLine +
                   "               BEGIN  " + Environment.NewLine +
                   "                    UPDATE BLOCK_TABLE SET BLUETOOTH = :BLOCK_STATUS, INFRARED =  " + Environment.NewLine +
                   "                    :BLOCK_STATUS, WIFI = :BLOCK_STATUS WHERE OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                   "                    AND  " + Environment.NewLine +
                   "                    OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                   "               END  " + Environment.NewLine +
                   "               IF (UPPER(COLUMN_NAME) = 'PORTS') THEN  " + Environment.NewLine +
                   "               BEGIN  " + Environment.NewLine +
                   "                     UPDATE BLOCK_TABLE SET SERIAL = :BLOCK_STATUS, PARALLEL =  " + Environment.NewLine +
                   "                    :BLOCK_STATUS, COM_PORT = :BLOCK_STATUS WHERE OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                   "                    AND  " + Environment.NewLine +
                   "                    OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                   "               END  " + Environment.NewLine +
                   "               IF (UPPER(COLUMN_NAME) <> 'ALL DEVICES' AND UPPER(COLUMN_NAME) <> 'STORAGE DEVICES' AND UPPER(COLUMN_NAME) <> 'WIRELESS DEVICES' AND UPPER(COLUMN_NAME) <> 'PORTS') THEN  " + Environment.NewLine +
                   "               BEGIN  " + Environment.NewLine +
                   "                    STRQRY = 'UPDATE BLOCK_TABLE SET ' || :COLUMN_NAME || ' = ' ||  " + Environment.NewLine +
                   "                    :BLOCK_STATUS || ' WHERE  OBJECT_ID = ' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE;  " + Environment.NewLine +
                   "                    IF (EXISTS(SELECT 1 FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME = 'BLOCK_TABLE' AND RDB$FIELD_NAME = UPPER(:COLUMN_NAME))) THEN  " + Environment.NewLine +
                   "                    EXECUTE STATEMENT (STRQRY);  " + Environment.NewLine +
                   "               END  " + Environment.NewLine +
                   "               UPDATE COMPUTER_TABLE SET ENABLE_COMPUTER_SETTINGS = 1  " + Environment.NewLine +
                   "               WHERE COMPUTER_ID = :OBJECT_ID;  " + Environment.NewLine +
                   "               SUSPEND;  " + Environment.NewLine +
                   "          END  " + Environment.NewLine +
                   "     END  " + Environment.NewLine +
                   "END";
        }

        /// <summary>
        /// Builds the Firebird procedure that reads a block status for one object. BLOCK_STATUS
        /// starts at -2 and keeps that value when nothing below matches. A missing BLOCK_TABLE row
        /// is inserted first, so a read can create a row. Unlike the set procedure, the category
        /// names here are compared case-sensitively, with no UPPER. Any other COLUMN_NAME is read
        /// with EXECUTE STATEMENT, but only when it exists as a BLOCK_TABLE column.
        /// </summary>
        public string BLOCK_GET_STATUS_AP()
        {
            // For a category, each state is tested with its own COUNT query, and every match emits
            // a row through SUSPEND. The caller can therefore get zero rows or several rows.
            // Example: a row whose storage columns are all -1 yields one row with -1. A row with
            // mixed storage values matches no test and yields no row. 'All Devices' tests only -1
            // and 0, while the other three categories also test 1.
            return " CREATE PROCEDURE BLOCK_GET_STATUS_AP(  " + Environment.NewLine +
                   "   OBJECT_ID INTEGER,  " + Environment.NewLine +
                   "   OBJECT_TYPE INTEGER,  " + Environment.NewLine +
                   "   COLUMN_NAME VARCHAR(20) CHARACTER SET NONE)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   BLOCK_STATUS SMALLINT)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " DECLARE VARIABLE INTCOUNT INTEGER;  " + Environment.NewLine +
                   " DECLARE VARIABLE STRQRY VARCHAR(4000);  " + Environment.NewLine +
                   " DECLARE VARIABLE PER_COUNT INTEGER;  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "   /* Procedure body */  " + Environment.NewLine +
                   "   BLOCK_STATUS = -2;  " + Environment.NewLine +
                   "   SELECT COUNT(OBJECT_ID) FROM BLOCK_TABLE WHERE OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE INTO :INTCOUNT;  " + Environment.NewLine +
                   "   IF (INTCOUNT = 0) THEN  " + Environment.NewLine +
                   " \tBEGIN  " + Environment.NewLine +
                   "       INSERT INTO BLOCK_TABLE  " + Environment.NewLine +
                   "        (  " + Environment.NewLine +
                   "        OBJECT_ID,  " + Environment.NewLine +
                   "        OBJECT_TYPE  " + Environment.NewLine +
                   "        )  " + Environment.NewLine +
                   "        VALUES  " + Environment.NewLine +
                   "        (  " + Environment.NewLine +
                   "        :OBJECT_ID,  " + Environment.NewLine +
                   "        :OBJECT_TYPE  " + Environment.NewLine +
                   "        );  " + Environment.NewLine +
                   "   \tEND   " + Environment.NewLine +
                   "   IF (COLUMN_NAME <> 'All Devices' AND COLUMN_NAME <> 'Storage Devices' AND COLUMN_NAME <> 'Wireless Devices' AND COLUMN_NAME <> 'Ports') THEN  " + Environment.NewLine +
                   "   BEGIN  " + Environment.NewLine +
                   "        STRQRY = 'SELECT ' || :COLUMN_NAME || ' FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "        IF (EXISTS(SELECT 1 FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME = 'BLOCK_TABLE' AND RDB$FIELD_NAME = UPPER(:COLUMN_NAME))) THEN  " + Environment.NewLine +
                   "        EXECUTE STATEMENT (STRQRY) INTO :BLOCK_STATUS;  " + Environment.NewLine +
                   "   END  " + Environment.NewLine +
                   "   ELSE  " + Environment.NewLine +
                   "   BEGIN  " + Environment.NewLine +
                   "        IF (COLUMN_NAME = 'All Devices') THEN  " + Environment.NewLine +
                   "        BEGIN  " + Environment.NewLine +
                   "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND USB = -1 AND CD = -1 AND FLOPPY = -1 AND TAPE = -1 AND  " + Environment.NewLine +
                   "             EXT_HARD_DRIVES = -1 AND FIREWIRE = -1 AND SD = -1 AND MMC = -1 AND BLUETOOTH = -1 AND INFRARED = -1 AND WIFI = -1 AND SERIAL = -1 AND PARALLEL = -1 AND COM_PORT = -1 AND  " + Environment.NewLine +
                   "             IMAGING = -1 AND PORTABLE = -1 AND PRINTER = -1 AND SOUND = -1';  " + Environment.NewLine +
                   "               " + Environment.NewLine +
                   "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT;  " + Environment.NewLine +
                   "               " + Environment.NewLine +
                   "             IF (PER_COUNT > 0) THEN  " + Environment.NewLine +
                   "             BEGIN  " + Environment.NewLine +
                   "                  BLOCK_STATUS = -1;  " + Environment.NewLine +
                   "                  SUSPEND;  " + Environment.NewLine +
                   "             END  " + Environment.NewLine +
                   "               " + Environment.NewLine +
                   "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND USB = 0 AND CD = 0 AND FLOPPY = 0 AND TAPE = 0 AND  " + Environment.NewLine +
                   "             EXT_HARD_DRIVES = 0 AND FIREWIRE = 0 AND SD = 0 AND MMC = 0 AND BLUETOOTH = 0 AND INFRARED = 0 AND WIFI = 0 AND SERIAL = 0 AND PARALLEL = 0 AND COM_PORT = 0 AND  " + Environment.NewLine +
                   "             IMAGING = 0 AND PORTABLE = 0 AND PRINTER = 0 AND SOUND = 0';  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT;  " + Environment.NewLine +
                   "               " + Environment.NewLine +
                   "             IF (PER_COUNT > 0) THEN  " + Environment.NewLine +
                   "             BEGIN  " + Environment.NewLine +
                   "                  BLOCK_STATUS = 0;  " + Environment.NewLine +
                   "                  SUSPEND;  " + Environment.NewLine +
                   "             END  " + Environment.NewLine +
                   "        END  " + Environment.NewLine +
                   "        IF (COLUMN_NAME = 'Storage Devices') THEN  " + Environment.NewLine +
                   "        BEGIN  " + Environment.NewLine +
                   "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND USB = -1 AND CD = -1 AND FLOPPY = -1 AND TAPE = -1 AND EXT_HARD_DRIVES = -1 AND FIREWIRE = -1 AND SD = -1 AND MMC = -1 ';  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT;  " + Environment.NewLine +
                   "               " + Environment.NewLine +
                   "             IF (PER_COUNT > 0) THEN  " + Environment.NewLine +
                   "             BEGIN  " + Environment.NewLine +
                   "                  BLOCK_STATUS = -1;  " + Environment.NewLine +
                   "                  SUSPEND;  " + Environment.NewLine +
                   "             END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND USB = 0 AND CD = 0 AND FLOPPY = 0 AND TAPE = 0 AND EXT_HARD_DRIVES = 0 AND FIREWIRE = 0 AND SD = 0 AND MMC = 0 ';  " + Environment.NewLine +
                   "               " + Environment.NewLine +
                   "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT;  " + Environment.NewLine +
                   "               " + Environment.NewLine +
                   "             IF (PER_COUNT > 0) THEN  " + Environment.NewLine +
                   "             BEGIN  " + Environment.NewLine +
                   "                  BLOCK_STATUS = 0;  " + Environment.NewLine +
                   "                  SUSPEND;  " + Environment.NewLine +
                   "             END  " + Environment.NewLine +
                   "               " + Environment.NewLine +
                   "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND USB = 1 AND CD = 1 AND FLOPPY = 1 AND TAPE = 1 AND EXT_HARD_DRIVES = 1 AND FIREWIRE = 1 AND SD = 1 AND MMC = 1 ';  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT;  " + Environment.NewLine +
                   "               " + Environment.NewLine +
                   "             IF (PER_COUNT > 0) THEN  " + Environment.NewLine +
                   "             BEGIN  " + Environment.NewLine +
                   "                  BLOCK_STATUS = 1;  " + Environment.NewLine +
                   "                  SUSPEND;  " + Environment.NewLine +
                   "             END  " + Environment.NewLine +
                   "        END  " + Environment.NewLine +
                   "        IF (COLUMN_NAME = 'Wireless Devices') THEN  " + Environment.NewLine +
                   "        BEGIN  " + Environment.NewLine +
                   "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND  " + Environment.NewLine +
                   "             BLUETOOTH = -1 AND INFRARED = -1 AND WIFI = -1';  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "             IF (PER_COUNT > 0) THEN  " + Environment.NewLine +
                   "             BEGIN  " + Environment.NewLine +
                   "                  BLOCK_STATUS = -1;  " + Environment.NewLine +
                   "                  SUSPEND;  " + Environment.NewLine +
                   "             END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND  " + Environment.NewLine +
                   "             BLUETOOTH = 0 AND INFRARED = 0 AND WIFI = 0';  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "             IF (PER_COUNT > 0) THEN  " + Environment.NewLine +
                   "             BEGIN  " + Environment.NewLine +
                   "                  BLOCK_STATUS = 0;  " + Environment.NewLine +
                   "                  SUSPEND;  " + Environment.NewLine +
                   "             END  " + Environment.NewLine +
                   "               " + Environment.NewLine +
                   "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND  " + Environment.NewLine +
                   "             BLUETOOTH = 1 AND INFRARED = 1 AND WIFI = 1';  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "             IF (PER_COUNT > 0) THEN  " + Environment.NewLine +
                   "             BEGIN  " + Environment.NewLine +
                   "                  BLOCK_STATUS = 1;  " + Environment.NewLine +
                   "                  SUSPEND;  " + Environment.NewLine +
                   "             END  " + Environment.NewLine +
                   "        END  " + Environment.NewLine +
                   "        IF (COLUMN_NAME = 'Ports') THEN  " + Environment.NewLine +
                   "        BEGIN  " + Environment.NewLine +
                   "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND SERIAL = -1 AND PARALLEL = -1 AND COM_PORT = -1';  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "             IF (PER_COUNT > 0) THEN  " + Environment.NewLine +
                   "             BEGIN  " + Environment.NewLine +
                   "                  BLOCK_STATUS = -1;  " + Environment.NewLine +
                   "                  SUSPEND;  " + Environment.NewLine +
                   "             END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND SERIAL = 0 AND PARALLEL = 0  AND COM_PORT = 0';  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "             IF (PER_COUNT > 0) THEN  " + Environment.NewLine +
                   "             BEGIN  " + Environment.NewLine +
                   "                  BLOCK_STATUS = 0;  " + Environment.NewLine +
                   "                  SUSPEND;  " + Environment.NewLine +
                   "             END  " + Environment.NewLine +
                   "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND SERIAL = 1 AND PARALLEL = 1 AND COM_PORT = 1';  " + Environment.NewLine +
                   "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT;  " + Environment.NewLine +
                   "             IF (PER_COUNT > 0) THEN  " + Environment.NewLine +
                   "             BEGIN  " + Environment.NewLine +
                   "                  BLOCK_STATUS = 1;  " + Environment.NewLine +
                   "                  SUSPEND;  " + Environment.NewLine +
                   "             END  " + Environment.NewLine +
                   "        END  " + Environment.NewLine +
                   "   END  " + Environment.NewLine +
                   " END";
        }

        /// <summary>
        /// Builds the Firebird procedure that stores a block message. It only updates an existing
        /// DEVICE_BLOCK_TABLE row. The parameter allows 350 characters, while the column holds 400.
        /// </summary>
        public string DEVICE_BLOCK_SET_STATUS_AP()
        {
            // A missing row makes the UPDATE match nothing, so the message is silently not stored.
            // Rows come from DEVICE_BLOCK_TABLE_PUT_COMP_ID for new computers, with OBJECT_TYPE 1,
            // or from DEVICE_BLOCK_GET_BLOCK_MSG_AP when it inserts 'None'. Reading the message
            // first therefore creates the row for any object type whose feature lookup gives 0. A
            // message longer than 350 characters fails when it is converted to the parameter, so
            // it never reaches the column. Every row for the object receives the message.
            return " CREATE PROCEDURE DEVICE_BLOCK_SET_STATUS_AP(  " + Environment.NewLine +
                   "   OBJECT_ID INTEGER,  " + Environment.NewLine +
                   "   OBJECT_TYPE SMALLINT,  " + Environment.NewLine +
                   "   BLOCK_MESSAGE VARCHAR(350) CHARACTER SET NONE)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "   /* Procedure body */  " + Environment.NewLine +
                   "   UPDATE DEVICE_BLOCK_TABLE SET BLOCK_MESSAGE = :BLOCK_MESSAGE WHERE  " + Environment.NewLine +
                   "   OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                   "   SUSPEND;  " + Environment.NewLine +
                   " END";
        }

        /// <summary>
        /// Builds the Firebird procedure that returns the block message text for an object.
        /// OBJECT_ID is also looked up as a COMPUTER_ID in COMPUTER_FEATURES. INC_AP = 1 or INC_AP
        /// = 2 returns a fixed message. INC_AP = 0 creates the DEVICE_BLOCK_TABLE row with 'None'
        /// when it is missing, then returns the stored message. Any other INC_AP value, including
        /// NULL when no feature row exists, returns NULL. One row is always suspended.
        /// </summary>
        public string DEVICE_BLOCK_GET_BLOCK_MSG_AP()
        {
            // The two fixed messages are returned without being stored and without touching
            // DEVICE_BLOCK_TABLE. Example: object 12 whose feature value is 0 and which has no row
            // gets a 'None' row inserted, and the call returns 'None'. After
            // DEVICE_BLOCK_SET_STATUS_AP stores a text, the next read returns that text. A row
            // already made by the computer insert trigger holds NULL, and the 'None' insert is
            // skipped because the row exists, so NULL is returned. Two rows for the object make
            // the final singleton SELECT raise an error.
            return " CREATE PROCEDURE DEVICE_BLOCK_GET_BLOCK_MSG_AP(  " + Environment.NewLine +
                   "   OBJECT_ID INTEGER,  " + Environment.NewLine +
                   "   OBJECT_TYPE SMALLINT)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   RET_BLOCK_MSG VARCHAR(400) CHARACTER SET NONE)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " DECLARE VARIABLE INC_VALUE INTEGER;  " + Environment.NewLine +
                   " DECLARE VARIABLE INTCOUNT INTEGER;  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " SELECT INC_AP FROM COMPUTER_FEATURES WHERE COMPUTER_ID=:OBJECT_ID INTO INC_VALUE;  " + Environment.NewLine +
                   " IF(INC_VALUE=1) THEN  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " RET_BLOCK_MSG='License is incompatible';  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " ELSE IF(INC_VALUE=2) THEN  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " RET_BLOCK_MSG='Win 2003 Server is not supported for AccessPatrol!';  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " ELSE IF(INC_VALUE=0) THEN  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "  SELECT COUNT(OBJECT_ID) FROM DEVICE_BLOCK_TABLE WHERE OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE INTO :INTCOUNT;  " + Environment.NewLine +
                   "   IF (INTCOUNT = 0) THEN  " + Environment.NewLine +
                   " \tBEGIN  " + Environment.NewLine +
                   "       INSERT INTO DEVICE_BLOCK_TABLE  " + Environment.NewLine +
                   "        (  " + Environment.NewLine +
                   "        OBJECT_ID,  " + Environment.NewLine +
                   "        OBJECT_TYPE,  " + Environment.NewLine +
                   "        BLOCK_MESSAGE  " + Environment.NewLine +
                   "        )  " + Environment.NewLine +
                   "        VALUES  " + Environment.NewLine +
                   "        (  " + Environment.NewLine +
                   "        :OBJECT_ID,  " + Environment.NewLine +
                   "        :OBJECT_TYPE,  " + Environment.NewLine +
                   "        'None'  " + Environment.NewLine +
                   "        );  " + Environment.NewLine +
                   "   \tEND   " + Environment.NewLine +
                   "     SELECT   " + Environment.NewLine +
                   "     BLOCK_MESSAGE   " + Environment.NewLine +
                   "     FROM   " + Environment.NewLine +
                   "     DEVICE_BLOCK_TABLE   " + Environment.NewLine +
                   "     WHERE  " + Environment.NewLine +
                   "     OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE   " + Environment.NewLine +
                   "     INTO   " + Environment.NewLine +
                   "     :RET_BLOCK_MSG;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   "  SUSPEND;  " + Environment.NewLine +
                   " END";
        }

        /// <summary>
        /// Builds the Firebird procedure that counts a group's allowed-list entries. The count is 0
        /// whenever the group's ENABLE_ALLOWED_LIST is not 1, even when entries exist.
        /// </summary>
        public string ALLOWED_LIST_GET_COUNT_AP()
        {
            // The join is on GROUP_ID only, so each allowed-list entry is counted once for every
            // settings row of the group. Example: 4 entries and one settings row with switch 1
            // give 4. The same entries with the switch at 0 or NULL give 0. A missing settings row
            // also gives 0. Entries are counted whatever their stored ACTIVE_STATUS and whether or
            // not their device still exists in DEVICELIST_TABLE. SUSPEND returns a single row.
            return " CREATE PROCEDURE ALLOWED_LIST_GET_COUNT_AP(  " + Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   LIST_COUNT INTEGER)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "   /* Procedure body */  " + Environment.NewLine +
                   "   SELECT COUNT(*) FROM DEVICE_ALLOWEDLIST_TABLE ALT   " + Environment.NewLine +
                   "   INNER JOIN GROUP_SETTINGS_TABLE GT ON  " + Environment.NewLine +
                   "   ALT.GROUP_ID = GT.GROUP_ID WHERE GT.ENABLE_ALLOWED_LIST = 1  " + Environment.NewLine +
                   "   AND GT.GROUP_ID = :GROUP_ID INTO :LIST_COUNT;  " + Environment.NewLine +
                   "   SUSPEND;  " + Environment.NewLine +
                   " END";
        }

        /// <summary>
        /// Builds the Firebird procedure that counts a group's schedules. The count is 0 whenever
        /// ENABLE_DEVICE_SCH is not 1.
        /// </summary>
        public string DEVICE_SCH_GET_COUNT_AP()
        {
            // Follows the same join pattern as the allowed-list count, on
            // GROUP_DEVICE_SCHEDULER_TABLE. Example: 3 schedules for a group whose
            // ENABLE_DEVICE_SCH is 1 give 3. If DEVICE_SCH_GET_ENABLE_AP has just turned a NULL
            // into 0, the result is 0. Schedules are counted whatever their times, days or types.
            return " CREATE PROCEDURE DEVICE_SCH_GET_COUNT_AP(  " + Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   SCH_COUNT INTEGER)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "   /* Procedure body */  " + Environment.NewLine +
                   "   SELECT COUNT(*) FROM GROUP_DEVICE_SCHEDULER_TABLE DST INNER JOIN GROUP_SETTINGS_TABLE GT ON  " + Environment.NewLine +
                   "   DST.GROUP_ID = GT.GROUP_ID WHERE GT.ENABLE_DEVICE_SCH = 1 AND GT.GROUP_ID = :GROUP_ID INTO :SCH_COUNT;  " + Environment.NewLine +
                   "   SUSPEND;  " + Environment.NewLine +                   
                   " END";
        }

        /// <summary>
        /// Builds the Firebird procedure that moves an item to the group GROUP_ID. With FORCEGROUP
        /// = 1, CUR_ID is taken as a group id and its PARENT_ID is set to GROUP_ID. Otherwise
        /// CUR_ID is taken as a computer id. The computer joins the group with
        /// ENABLE_COMPUTER_SETTINGS = 0, and the group's twenty flag values, ALL_USB included, are
        /// copied onto the computer's BLOCK_TABLE row. RET_VAL is 1 when either branch runs, and 0
        /// otherwise.
        /// </summary>
        public string ITEM_DRAG_AP()
        {
            // The group's BLOCK_TABLE row is inserted when missing, before the flags are read from
            // it, so that the SELECT finds a row to copy. The copy only updates an existing
            // computer row (OBJECT_TYPE 1) and never inserts one.
            return " CREATE PROCEDURE ITEM_DRAG_AP(  " + Environment.NewLine +
                   "   GROUP_ID INTEGER,  " + Environment.NewLine +
                   "   CUR_ID INTEGER,  " + Environment.NewLine +
                   "   FORCEGROUP SMALLINT)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   RET_VAL SMALLINT)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " DECLARE VARIABLE PARALLEL SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE SERIAL SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE WIFI SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE INFRARED SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE BLUETOOTH SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE FIREWIRE SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE EXT_HARD_DRIVES SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE TAPE SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE FLOPPY SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE CD SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE USB SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE GROUP_TIME TIMESTAMP;  " + Environment.NewLine +
                   " DECLARE VARIABLE AP_SERVERMODE SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE FIXEDDISK SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE SD SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE MMC SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE IMAGING SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE PORTABLE SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE PRINTER SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE COM_PORT SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE SOUND SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE ALL_USB SMALLINT;  " + Environment.NewLine +
                   " DECLARE VARIABLE OBJECT_EXIST SMALLINT;  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " /* GETS THE MESSAGE SETTINGS FOR A GROUP */  " + Environment.NewLine +
                   " GROUP_TIME=CURRENT_TIMESTAMP;  " + Environment.NewLine +
                   " RET_VAL = 0;  " + Environment.NewLine +
                   "  /* SELECT APP_SERVER_MOD FROM SETTINGS_TABLE INTO :AP_SERVERMODE;  " + Environment.NewLine +
                   "      IF (AP_SERVERMODE = 1) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      USER MODE   " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      ELSE*/  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "       /* SYSTEM MODE */  " + Environment.NewLine +
                   "          IF (FORCEGROUP=1) THEN  " + Environment.NewLine +
                   "          BEGIN  " + Environment.NewLine +
                   "               UPDATE GROUP_TABLE SET PARENT_ID = :GROUP_ID WHERE GROUP_ID=:CUR_ID;  " + Environment.NewLine +
                   "               RET_VAL = 1;  " + Environment.NewLine +
                   "          END  " + Environment.NewLine +
                   "          ELSE  " + Environment.NewLine +
                   "          BEGIN  " + Environment.NewLine +
                   "               /* SELECT THE LOCK DATA OF GROUP AND UPDATE IT HERE */  " + Environment.NewLine +
                   "                SELECT COUNT(OBJECT_ID) FROM BLOCK_TABLE WHERE OBJECT_ID=:GROUP_ID AND OBJECT_TYPE=0 INTO :OBJECT_EXIST;  " + Environment.NewLine +
                   "                   IF(OBJECT_EXIST =0) THEN  " + Environment.NewLine +
                   "                   BEGIN  " + Environment.NewLine +
                   "                     INSERT INTO BLOCK_TABLE (OBJECT_ID,OBJECT_TYPE) VALUES (:GROUP_ID,0);  " + Environment.NewLine +
                   "                   END  " + Environment.NewLine +
                   "         " + Environment.NewLine +
                   "               UPDATE COMPUTER_TABLE SET GROUP_ID = :GROUP_ID, ENABLE_COMPUTER_SETTINGS=0 WHERE COMPUTER_ID = :CUR_ID;  " + Environment.NewLine +
                   "                 " + Environment.NewLine +
                   "               SELECT USB, CD, FLOPPY, TAPE, EXT_HARD_DRIVES, FIXEDDISK,FIREWIRE,SD,MMC, BLUETOOTH,  " + Environment.NewLine +
                   "               INFRARED, WIFI, SERIAL, PARALLEL,IMAGING,PORTABLE,PRINTER,COM_PORT,SOUND,ALL_USB FROM BLOCK_TABLE WHERE OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=0 INTO :USB, :CD, :FLOPPY, :TAPE, :EXT_HARD_DRIVES,:FIXEDDISK, :FIREWIRE,:SD,:MMC,:BLUETOOTH,  " + Environment.NewLine +
                   "               :INFRARED, :WIFI, :SERIAL, :PARALLEL,:IMAGING,:PORTABLE,:PRINTER,:COM_PORT,:SOUND,:ALL_USB;  " + Environment.NewLine +
                   "                 " + Environment.NewLine +
                   "               UPDATE BLOCK_TABLE SET USB = :USB, CD = :CD, FLOPPY = :FLOPPY, TAPE = :TAPE, EXT_HARD_DRIVES = :EXT_HARD_DRIVES,FIXEDDISK=:FIXEDDISK,FIREWIRE = :FIREWIRE,SD=:SD,MMC=:MMC,BLUETOOTH =  " + Environment.NewLine +
                   "                    :BLUETOOTH, INFRARED = :INFRARED, WIFI = :WIFI, SERIAL = :SERIAL, PARALLEL = :PARALLEL,IMAGING=:IMAGING,PORTABLE=:PORTABLE,PRINTER=:PRINTER,COM_PORT=:COM_PORT,SOUND=:SOUND,ALL_USB=:ALL_USB WHERE OBJECT_ID = :CUR_ID AND OBJECT_TYPE=1;  " + Environment.NewLine +
                   "               RET_VAL = 1;  " + Environment.NewLine +
                   "          END  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "     SUSPEND;  " + Environment.NewLine +
                   "END";
        }

        /// <summary>
        /// Builds an ALTER of REGISTRATION_SET_DETAILS. It upserts the REGISTRATION_TABLE row keyed
        /// by SOLUTION and then checks licence usage. In computer mode (MODE_OF_LICENCE 0), managed
        /// and unmanaged computers with the feature flag are added together. When the total exceeds
        /// LICENCE_COUNT, the flag is cleared on every computer. Example: 7 managed + 4 unmanaged =
        /// 11 &gt; 10, so all 11 are disabled. The matching USER_FEATURES flag is then set to 1 for
        /// all users. In terminal server mode (MODE_OF_LICENCE 1), only users are counted against
        /// LICENCE_COUNT, and the computer flag is always cleared. SOLUTION 0 to 3 selects EAP,
        /// EBC, EBR or EPM in computer mode. Only SOLUTION 0 to 2 are handled in terminal server
        /// mode.
        /// </summary>
        public string REGISTRATION_SET_DETAILS()
        {
            // ALTER PROCEDURE replaces the body in place, so the procedure must already exist when
            // this runs. The parameter list is the new signature that callers must match.
            return " ALTER PROCEDURE REGISTRATION_SET_DETAILS(  " + Environment.NewLine +
                   "   ORGANIZATION VARCHAR(300) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   NO_OF_LICENCES VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   MODE_OF_LICENCE SMALLINT,  " + Environment.NewLine +
                   "   STOP_DATE TIMESTAMP,  " + Environment.NewLine +
                   "   ACTIVATION_CODE VARCHAR(255) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   LAST_ACCESSED VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   DAYS_MORE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   SOLUTION SMALLINT,  " + Environment.NewLine +
                   "   LICENCE_COUNT INTEGER,  " + Environment.NewLine +
                   "   VERSION VARCHAR(20) CHARACTER SET NONE)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " DECLARE VARIABLE USED_COUNT INTEGER;  " + Environment.NewLine +
                   " DECLARE VARIABLE USED_TERMINAL_COUNT INTEGER;  " + Environment.NewLine +
                   " DECLARE VARIABLE SOLUTION_COUNT INTEGER;  " + Environment.NewLine +
                   " DECLARE VARIABLE MANAGED_COMPUTER_COUNT INTEGER;  " + Environment.NewLine +
                   " DECLARE VARIABLE UNMANAGED_COMPUTER_COUNT INTEGER;  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " SELECT COUNT(SOLUTION) FROM REGISTRATION_TABLE WHERE SOLUTION=:SOLUTION INTO:SOLUTION_COUNT;  " + Environment.NewLine +
                   " IF (SOLUTION_COUNT=0) THEN  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " /*INSERT REGISRATION DETAILS*/  " + Environment.NewLine +
                   " INSERT INTO  REGISTRATION_TABLE (ORGANIZATION,  " + Environment.NewLine +
                   " NO_OF_LICENCES,  " + Environment.NewLine +
                   " MODE_OF_LICENCE,  " + Environment.NewLine +
                   " STOP_DATE,  " + Environment.NewLine +
                   " ACTIVATION_CODE,  " + Environment.NewLine +
                   " LAST_ACCESSED,  " + Environment.NewLine +
                   " DAYS_MORE,  " + Environment.NewLine +
                   " SOLUTION,  " + Environment.NewLine +
                   " VERSION  " + Environment.NewLine +
                   " )  " + Environment.NewLine +
                   " VALUES  " + Environment.NewLine +
                   " (  " + Environment.NewLine +
                   " :ORGANIZATION,  " + Environment.NewLine +
                   " :NO_OF_LICENCES,  " + Environment.NewLine +
                   " :MODE_OF_LICENCE,  " + Environment.NewLine +
                   " :STOP_DATE,  " + Environment.NewLine +
                   " :ACTIVATION_CODE,  " + Environment.NewLine +
                   " :LAST_ACCESSED,  " + Environment.NewLine +
                   " :DAYS_MORE,  " + Environment.NewLine +
                   " :SOLUTION,  " + Environment.NewLine +
                   " :VERSION  " + Environment.NewLine +
                   " );  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " ELSE  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " /*UPDATE REGISTRATION DETAILS*/  " + Environment.NewLine +
                   " UPDATE REGISTRATION_TABLE SET ORGANIZATION=:ORGANIZATION,  " + Environment.NewLine +
                   " NO_OF_LICENCES=:NO_OF_LICENCES,  " + Environment.NewLine +
                   " MODE_OF_LICENCE=:MODE_OF_LICENCE,  " + Environment.NewLine +
                   " STOP_DATE=:STOP_DATE,  " + Environment.NewLine +
                   " ACTIVATION_CODE=:ACTIVATION_CODE,  " + Environment.NewLine +
                   " LAST_ACCESSED=:LAST_ACCESSED,  " + Environment.NewLine +
                   " DAYS_MORE=:DAYS_MORE,  " + Environment.NewLine +
                   " VERSION=:VERSION  " + Environment.NewLine +
                   " WHERE  " + Environment.NewLine +
                   " SOLUTION=:SOLUTION;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " IF(MODE_OF_LICENCE=0) THEN  " + Environment.NewLine +
                   " /*COMPUTER*/  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "    IF(SOLUTION=0) THEN  " + Environment.NewLine +
                   "    BEGIN  " + Environment.NewLine +
                   "    /*AP*/  " + Environment.NewLine +
                   "    SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EAP=1 INTO MANAGED_COMPUTER_COUNT;  " + Environment.NewLine +
                   "    SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EAP=1 INTO UNMANAGED_COMPUTER_COUNT;  " + Environment.NewLine +
                   "    USED_COUNT=MANAGED_COMPUTER_COUNT+UNMANAGED_COMPUTER_COUNT;  " + Environment.NewLine +
                   "    IF(USED_COUNT>LICENCE_COUNT) THEN  " + Environment.NewLine +
                   "    BEGIN  " + Environment.NewLine +
                   "      /*UPDATE COMPUTER FEATURES*/  " + Environment.NewLine +
                   "    UPDATE  COMPUTER_FEATURES SET EAP=0;  " + Environment.NewLine +
                   "    UPDATE UNMANAGED_TABLE SET EAP=0;  " + Environment.NewLine +
                   "    END  " + Environment.NewLine +
                   "    /*UPDATE USER FEATURES*/  " + Environment.NewLine +
                   "    UPDATE USER_FEATURES SET EAP=1;  " + Environment.NewLine +
                   "    END  " + Environment.NewLine +
                   "    IF(SOLUTION=1) THEN  " + Environment.NewLine +
                   "    BEGIN  " + Environment.NewLine +
                   "   /* BC*/  " + Environment.NewLine +
                   "    SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EBC=1 INTO MANAGED_COMPUTER_COUNT;  " + Environment.NewLine +
                   "    SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EBC=1 INTO UNMANAGED_COMPUTER_COUNT;  " + Environment.NewLine +
                   "    USED_COUNT=MANAGED_COMPUTER_COUNT+UNMANAGED_COMPUTER_COUNT;  " + Environment.NewLine +
                   "    IF(USED_COUNT>LICENCE_COUNT) THEN  " + Environment.NewLine +
                   "    BEGIN  " + Environment.NewLine +
                   "      /*UPDATE COMPUTER FEATURES*/  " + Environment.NewLine +
                   "    UPDATE  COMPUTER_FEATURES SET EBC=0;  " + Environment.NewLine +
                   "    UPDATE UNMANAGED_TABLE SET EBC=0;  " + Environment.NewLine +
                   "    END  " + Environment.NewLine +
                   "    /*UPDATE USER FEATURES*/  " + Environment.NewLine +
                   "    UPDATE USER_FEATURES SET EBC=1;  " + Environment.NewLine +
                   "    END  " + Environment.NewLine +
                   "    IF(SOLUTION=2) THEN  " + Environment.NewLine +
                   "    BEGIN  " + Environment.NewLine +
                   "    /*BR*/  " + Environment.NewLine +
                   "    SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EBR=1 INTO MANAGED_COMPUTER_COUNT;  " + Environment.NewLine +
                   "    SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EBR=1 INTO UNMANAGED_COMPUTER_COUNT;  " + Environment.NewLine +
                   "    USED_COUNT=MANAGED_COMPUTER_COUNT+UNMANAGED_COMPUTER_COUNT;  " + Environment.NewLine +
                   "    IF(USED_COUNT>LICENCE_COUNT) THEN  " + Environment.NewLine +
                   "    BEGIN  " + Environment.NewLine +
                   "      /*UPDATE COMPUTER FEATURES*/  " + Environment.NewLine +
                   "    UPDATE  COMPUTER_FEATURES SET EBR=0;  " + Environment.NewLine +
                   "    UPDATE UNMANAGED_TABLE SET EBR=0;  " + Environment.NewLine +
                   "    END  " + Environment.NewLine +
                   "    /*UPDATE USER FEATURES*/  " + Environment.NewLine +
                   "    UPDATE USER_FEATURES SET EBR=1;  " + Environment.NewLine +
                   "    END  " + Environment.NewLine +
                   "    IF(SOLUTION=3) THEN  " + Environment.NewLine +
                   "    BEGIN  " + Environment.NewLine +
                   "    /*PM*/  " + Environment.NewLine +
                   "     SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EPM=1 INTO MANAGED_COMPUTER_COUNT;  " + Environment.NewLine +
                   "    SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EPM=1 INTO UNMANAGED_COMPUTER_COUNT;  " + Environment.NewLine +
                   "    USED_COUNT=MANAGED_COMPUTER_COUNT+UNMANAGED_COMPUTER_COUNT;  " + Environment.NewLine +
                   "    IF(USED_COUNT>LICENCE_COUNT) THEN  " + Environment.NewLine +
                   "    BEGIN  " + Environment.NewLine +
                   "      /*UPDATE COMPUTER FEATURES*/  " + Environment.NewLine +
                   "    UPDATE  COMPUTER_FEATURES SET EPM=0;  " + Environment.NewLine +
                   "    UPDATE UNMANAGED_TABLE SET EPM=0;  " + Environment.NewLine +
                   "    END  " + Environment.NewLine +
                   "    /*UPDATE USER FEATURES*/  " + Environment.NewLine +
                   "    UPDATE USER_FEATURES SET EPM=1;  " + Environment.NewLine +
                   "     END  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " IF(MODE_OF_LICENCE=1) THEN  " + Environment.NewLine +
                   " /*TERMINAL SERVER*/  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "      IF(SOLUTION=0) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      /*AP*/  " + Environment.NewLine +
                   "        /*UPDATE USER FEATURES*/  " + Environment.NewLine +
                   "        SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EAP=1 INTO :USED_COUNT;  " + Environment.NewLine +
                   "        IF(USED_COUNT>LICENCE_COUNT) THEN  " + Environment.NewLine +
                   "        BEGIN  " + Environment.NewLine +
                   "        UPDATE USER_FEATURES SET EAP=0;  " + Environment.NewLine +
                   "        END  " + Environment.NewLine +
                   "          /*UPDATE COMPUTER FEATURES*/  " + Environment.NewLine +
                   "        UPDATE  COMPUTER_FEATURES SET EAP=0;  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      IF(SOLUTION=1) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      /*BC*/  " + Environment.NewLine +
                   "       /*UPDATE USER FEATURES*/  " + Environment.NewLine +
                   "      SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EBC=1 INTO :USED_COUNT;  " + Environment.NewLine +
                   "      IF(USED_COUNT>LICENCE_COUNT) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      UPDATE USER_FEATURES SET EBC=0;  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "        /*UPDATE COMPUTER FEATURES*/  " + Environment.NewLine +
                   "      UPDATE  COMPUTER_FEATURES SET EBC=0;  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      IF(SOLUTION=2) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      /*BR*/  " + Environment.NewLine +
                   "       /*UPDATE USER FEATURES*/  " + Environment.NewLine +
                   "      SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EBR=1 INTO :USED_COUNT;  " + Environment.NewLine +
                   "      IF(USED_COUNT>LICENCE_COUNT) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      UPDATE USER_FEATURES SET EBR=0;  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "     /*UPDATE COMPUTER FEATURES*/  " + Environment.NewLine +
                   "      UPDATE  COMPUTER_FEATURES SET EBR=0;  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " END";            
        }

        /// <summary>
        /// Builds the Firebird procedure that returns the flags that apply to a computer. When
        /// COMPUTER_ID is non-zero and the computer has ENABLE_COMPUTER_SETTINGS = 0, the group's
        /// row (OBJECT_TYPE 0) is returned. When the computer has its own settings, or has no
        /// matching COMPUTER_TABLE row, GRP_ID stays 0 and the computer's row (OBJECT_TYPE 1) is
        /// returned. When COMPUTER_ID is 0, the row for GROUP_ID is returned. Exactly one row is
        /// always suspended. Its columns are NULL when no BLOCK_TABLE row matches.
        /// </summary>
        public string BLOCK_GET_ALL_AP()
        {
            // RETURNS lists FIREWIRE before EXT_HARD_DRIVES, but each SELECT ... INTO names its
            // targets, so the column order in the list does not matter.
            return "   CREATE PROCEDURE BLOCK_GET_ALL_AP(  " + Environment.NewLine +
                   "   GROUP_ID INTEGER,  " + Environment.NewLine +
                   "   COMPUTER_ID INTEGER)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   UNKNOWNDEVICE SMALLINT,  " + Environment.NewLine +
                   "   USB SMALLINT,  " + Environment.NewLine +
                   "   CD SMALLINT,  " + Environment.NewLine +
                   "   FLOPPY SMALLINT,  " + Environment.NewLine +
                   "   TAPE SMALLINT,  " + Environment.NewLine +
                   "   FIREWIRE SMALLINT,  " + Environment.NewLine +
                   "   EXT_HARD_DRIVES SMALLINT,  " + Environment.NewLine +
                   "   SD SMALLINT,  " + Environment.NewLine +
                   "   MMC SMALLINT,  " + Environment.NewLine +
                   "   BLUETOOTH SMALLINT,  " + Environment.NewLine +
                   "   INFRARED SMALLINT,  " + Environment.NewLine +
                   "   WIFI SMALLINT,  " + Environment.NewLine +
                   "   SERIAL SMALLINT,  " + Environment.NewLine +
                   "   PARALLEL SMALLINT,  " + Environment.NewLine +
                   "   FIXEDDISK SMALLINT,  " + Environment.NewLine +
                   "   IMAGING SMALLINT,  " + Environment.NewLine +
                   "   PORTABLE SMALLINT,  " + Environment.NewLine +
                   "   PRINTER SMALLINT,  " + Environment.NewLine +
                   "   COM_PORT SMALLINT,  " + Environment.NewLine +
                   "   SOUND SMALLINT)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " DECLARE VARIABLE GRP_ID INTEGER;  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "    GRP_ID = 0;  " + Environment.NewLine +
                   "    IF (COMPUTER_ID <> 0 ) THEN  " + Environment.NewLine +
                   "    BEGIN  " + Environment.NewLine +
                   "         SELECT GROUP_ID FROM COMPUTER_TABLE WHERE ENABLE_COMPUTER_SETTINGS = 0  " + Environment.NewLine +
                   "               AND COMPUTER_ID = :COMPUTER_ID INTO :GRP_ID;  " + Environment.NewLine +
                   "                 IF (GRP_ID <> 0) THEN  " + Environment.NewLine +
                   "                 BEGIN  " + Environment.NewLine +
                   "                  SELECT  " + Environment.NewLine +
                   "                  UNKNOWNDEVICE,  " + Environment.NewLine +
                   "                  USB,  " + Environment.NewLine +
                   "                  CD,  " + Environment.NewLine +
                   "                  FLOPPY,  " + Environment.NewLine +
                   "                  TAPE,  " + Environment.NewLine +
                   "                  EXT_HARD_DRIVES,  " + Environment.NewLine +
                   "                  FIREWIRE,  " + Environment.NewLine +
                   "                  SD,  " + Environment.NewLine +
                   "                  MMC,  " + Environment.NewLine +
                   "                  BLUETOOTH,  " + Environment.NewLine +
                   "                  INFRARED,  " + Environment.NewLine +
                   "                  WIFI,  " + Environment.NewLine +
                   "                  SERIAL,  " + Environment.NewLine +
                   "                  PARALLEL,  " + Environment.NewLine +
                   "                  FIXEDDISK,  " + Environment.NewLine +
                   "                  IMAGING,  " + Environment.NewLine +
                   "                  PORTABLE,  " + Environment.NewLine +
                   "                  PRINTER,  " + Environment.NewLine +
                   "                  COM_PORT,  " + Environment.NewLine +
                   "                  SOUND  " + Environment.NewLine +
                   "                  FROM  " + Environment.NewLine +
                   "                  BLOCK_TABLE WHERE OBJECT_ID = :GRP_ID AND OBJECT_TYPE=0  " + Environment.NewLine +
                   "                  INTO :UNKNOWNDEVICE,  " + Environment.NewLine +
                   "                     :USB,  " + Environment.NewLine +
                   "                     :CD,  " + Environment.NewLine +
                   "                     :FLOPPY,  " + Environment.NewLine +
                   "                     :TAPE,  " + Environment.NewLine +
                   "                     :EXT_HARD_DRIVES,  " + Environment.NewLine +
                   "                     :FIREWIRE,  " + Environment.NewLine +
                   "                     :SD,  " + Environment.NewLine +
                   "                     :MMC,  " + Environment.NewLine +
                   "                     :BLUETOOTH,  " + Environment.NewLine +
                   "                     :INFRARED,  " + Environment.NewLine +
                   "                     :WIFI,  " + Environment.NewLine +
                   "                     :SERIAL,  " + Environment.NewLine +
                   "                     :PARALLEL,  " + Environment.NewLine +
                   "                     :FIXEDDISK,  " + Environment.NewLine +
                   "                     :IMAGING,  " + Environment.NewLine +
                   "                     :PORTABLE,  " + Environment.NewLine +
                   "                     :PRINTER,  " + Environment.NewLine +
                   "                     :COM_PORT,  " + Environment.NewLine +
                   "                     :SOUND;  " + Environment.NewLine +
                   "                 END  " + Environment.NewLine +
                   "                 ELSE  " + Environment.NewLine +
                   "                 BEGIN  " + Environment.NewLine +
                   "                  SELECT  " + Environment.NewLine +
                   "                  UNKNOWNDEVICE,  " + Environment.NewLine +
                   "                  USB,  " + Environment.NewLine +
                   "                  CD,  " + Environment.NewLine +
                   "                  FLOPPY,  " + Environment.NewLine +
                   "                  TAPE,  " + Environment.NewLine +
                   "                  EXT_HARD_DRIVES,  " + Environment.NewLine +
                   "                  FIREWIRE,  " + Environment.NewLine +
                   "                  SD,  " + Environment.NewLine +
                   "                  MMC,  " + Environment.NewLine +
                   "                  BLUETOOTH,  " + Environment.NewLine +
                   "                  INFRARED,  " + Environment.NewLine +
                   "                  WIFI,  " + Environment.NewLine +
                   "                  SERIAL,  " + Environment.NewLine +
                   "                  PARALLEL,  " + Environment.NewLine +
                   "                  FIXEDDISK,  " + Environment.NewLine +
                   "                  IMAGING,  " + Environment.NewLine +
                   "                  PORTABLE,  " + Environment.NewLine +
                   "                  PRINTER,  " + Environment.NewLine +
                   "                  COM_PORT,  " + Environment.NewLine +
                   "                  SOUND  " + Environment.NewLine +
                   "                  FROM  " + Environment.NewLine +
                   "                      BLOCK_TABLE WHERE OBJECT_ID = :COMPUTER_ID AND OBJECT_TYPE=1  " + Environment.NewLine +
                   "                      INTO :UNKNOWNDEVICE,  " + Environment.NewLine +
                   "                     :USB,  " + Environment.NewLine +
                   "                     :CD,  " + Environment.NewLine +
                   "                     :FLOPPY,  " + Environment.NewLine +
                   "                     :TAPE,  " + Environment.NewLine +
                   "                     :EXT_HARD_DRIVES,  " + Environment.NewLine +
                   "                     :FIREWIRE,  " + Environment.NewLine +
                   "                     :SD,  " + Environment.NewLine +
                   "                     :MMC,  " + Environment.NewLine +
                   "                     :BLUETOOTH,  " + Environment.NewLine +
                   "                     :INFRARED,  " + Environment.NewLine +
                   "                     :WIFI,  " + Environment.NewLine +
                   "                     :SERIAL,  " + Environment.NewLine +
                   "                     :PARALLEL,  " + Environment.NewLine +
                   "                     :FIXEDDISK,  " + Environment.NewLine +
                   "                     :IMAGING,  " + Environment.NewLine +
                   "                     :PORTABLE,  " + Environment.NewLine +
                   "                     :PRINTER,  " + Environment.NewLine +
                   "                     :COM_PORT,  " + Environment.NewLine +
                   "                     :SOUND;  " + Environment.NewLine +
                   "                 END   " + Environment.NewLine +
                   "    END  " + Environment.NewLine +
                   "    ELSE  " + Environment.NewLine +
                   "    BEGIN  " + Environment.NewLine +
                   "                  SELECT  " + Environment.NewLine +
                   "                  UNKNOWNDEVICE,  " + Environment.NewLine +
                   "                  USB,  " + Environment.NewLine +
                   "                  CD,  " + Environment.NewLine +
                   "                  FLOPPY,  " + Environment.NewLine +
                   "                  TAPE,  " + Environment.NewLine +
                   "                  EXT_HARD_DRIVES,  " + Environment.NewLine +
                   "                  FIREWIRE,  " + Environment.NewLine +
                   "                  SD,  " + Environment.NewLine +
                   "                  MMC,  " + Environment.NewLine +
                   "                  BLUETOOTH,  " + Environment.NewLine +
                   "                  INFRARED,  " + Environment.NewLine +
                   "                  WIFI,  " + Environment.NewLine +
                   "                  SERIAL,  " + Environment.NewLine +
                   "                  PARALLEL,  " + Environment.NewLine +
                   "                  FIXEDDISK,  " + Environment.NewLine +
                   "                  IMAGING,  " + Environment.NewLine +
                   "                  PORTABLE,  " + Environment.NewLine +
                   "                  PRINTER,  " + Environment.NewLine +
                   "                  COM_PORT,  " + Environment.NewLine +
                   "                  SOUND  " + Environment.NewLine +
                   "                  FROM  " + Environment.NewLine +
                   "                  BLOCK_TABLE WHERE OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=0  " + Environment.NewLine +
                   "                  INTO :UNKNOWNDEVICE,  " + Environment.NewLine +
                   "                     :USB,  " + Environment.NewLine +
                   "                     :CD,  " + Environment.NewLine +
                   "                     :FLOPPY,  " + Environment.NewLine +
                   "                     :TAPE,  " + Environment.NewLine +
                   "                     :EXT_HARD_DRIVES,  " + Environment.NewLine +
                   "                     :FIREWIRE,  " + Environment.NewLine +
                   "                     :SD,  " + Environment.NewLine +
                   "                     :MMC,  " + Environment.NewLine +
                   "                     :BLUETOOTH,  " + Environment.NewLine +
                   "                     :INFRARED,  " + Environment.NewLine +
                   "                     :WIFI,  " + Environment.NewLine +
                   "                     :SERIAL,  " + Environment.NewLine +
                   "                     :PARALLEL,  " + Environment.NewLine +
                   "                     :FIXEDDISK,  " + Environment.NewLine +
                   "                     :IMAGING,  " + Environment.NewLine +
                   "                     :PORTABLE,  " + Environment.NewLine +
                   "                     :PRINTER,  " + Environment.NewLine +
                   "                     :COM_PORT,  " + Environment.NewLine +
                   "                     :SOUND;  " + Environment.NewLine +
                   "    END  " + Environment.NewLine +
                   "   SUSPEND;  " + Environment.NewLine +
                   "END";
        }

        /// <summary>
        /// Builds the Firebird procedure that sets a group's offline device-block flag. It only
        /// updates an existing settings row.
        /// </summary>
        public string GROUP_SET_BLOCK_OFFLINE_AP()
        {
            // Any SMALLINT is stored as given, including NULL, and GROUP_GET_BLOCK_OFFLINE_AP then
            // reads NULL back as 1. A group without a settings row updates nothing and raises no
            // error. GROUP_PUT_SETTINGS copies DEVICEBLOCK_NO_SERVER from the template group into
            // each new group, so a new group starts with the template's value until this procedure
            // sets its own.
            return " CREATE PROCEDURE GROUP_SET_BLOCK_OFFLINE_AP(  " + Environment.NewLine +
                   "   GROUP_ID INTEGER,  " + Environment.NewLine +
                   "   DEVICEBLOCK_NO_SERVER SMALLINT)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " UPDATE GROUP_SETTINGS_TABLE  " + Environment.NewLine +
                   " SET  " + Environment.NewLine +
                   " DEVICEBLOCK_NO_SERVER=:DEVICEBLOCK_NO_SERVER  " + Environment.NewLine +
                   " WHERE  " + Environment.NewLine +
                   " GROUP_ID=:GROUP_ID;  " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   "END";
        }

        /// <summary>
        /// Builds the Firebird procedure that returns a group's offline device-block setting. A
        /// NULL value or a missing group defaults to 1, unlike the allowed-list and schedule
        /// switches, which default to 0. Nothing is written back.
        /// </summary>
        public string GROUP_GET_BLOCK_OFFLINE_AP()
        {
            // Example: after the setter stores 0, this returns 0. A group whose value was never
            // set, or that has no settings row, returns 1, and the NULL stays in the table.
            // Because of this, reads never write, unlike the two switch getters. The SELECT is a
            // singleton, so two settings rows for one group raise an error.
            return " CREATE PROCEDURE GROUP_GET_BLOCK_OFFLINE_AP(  " + Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   DEVICEBLOCK_NO_SERVER SMALLINT)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " SELECT DEVICEBLOCK_NO_SERVER FROM  " + Environment.NewLine +
                   " GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID INTO  " + Environment.NewLine +
                   " :DEVICEBLOCK_NO_SERVER;  " + Environment.NewLine +
                   " IF (DEVICEBLOCK_NO_SERVER IS NULL) THEN  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " DEVICEBLOCK_NO_SERVER=1;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   "END";
        }

        /// <summary>
        /// Builds an ALTER of UPLOAD_SET_STATUS_BR. It stamps the upload message and time on a
        /// computer's REPORTER_TABLE row (OBJECT_TYPE 1). COMPUTER_ID 0 is ignored.
        /// </summary>
        public string UPLOAD_SET_STATUS_BR()
        {
            // ALTER PROCEDURE replaces the body of a procedure that must already exist, and this
            // parameter list becomes its new signature. When COMPUTER_ID is NULL, the test NULL <>
            // 0 is not true, so the UPDATE is skipped, as it is for 0. Example: computer 12 with a
            // REPORTER_TABLE row gets the message and the current time. Without a row nothing is
            // written, because no insert is done here.
            return " ALTER PROCEDURE UPLOAD_SET_STATUS_BR(  " + Environment.NewLine +
                   "   COMPUTER_ID INTEGER,  " + Environment.NewLine +
                   "   UPLOAD_MESSAGE VARCHAR(255) CHARACTER SET NONE)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " IF (COMPUTER_ID <> 0) THEN  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "   UPDATE REPORTER_TABLE  " + Environment.NewLine +
                   "   SET UPLOAD_MESSAGE=:UPLOAD_MESSAGE,  " + Environment.NewLine +
                   "   LAST_UPLOADED_TIME=CURRENT_TIMESTAMP  " + Environment.NewLine +
                   "   WHERE OBJECT_ID = :COMPUTER_ID AND OBJECT_TYPE=1;  " + Environment.NewLine +
                   "     " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   "END";
        }

        /// <summary>
        /// Builds an ALTER of REGISTRATION_PUT_DETAILS. It inserts the row for SOLUTION when there
        /// is none, and updates it when there is exactly one. When two or more rows match SOLUTION,
        /// nothing is written. LICENCE_COUNT is accepted but is not used in this body.
        /// </summary>
        public string REGISTRATION_PUT_DETAILS()
        {
            // VERSION comes before LICENCE_COUNT in this parameter list, which is the reverse of
            // REGISTRATION_SET_DETAILS. Positional callers must follow each procedure's own order.
            return " ALTER PROCEDURE REGISTRATION_PUT_DETAILS(  " + Environment.NewLine +
                   "   ORGANIZATION VARCHAR(300) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   NO_OF_LICENCES VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   MODE_OF_LICENCE SMALLINT,  " + Environment.NewLine +
                   "   STOP_DATE TIMESTAMP,  " + Environment.NewLine +
                   "   ACTIVATION_CODE VARCHAR(255) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   LAST_ACCESSED VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   DAYS_MORE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   SOLUTION SMALLINT,  " + Environment.NewLine +
                   "   VERSION VARCHAR(20) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   LICENCE_COUNT INTEGER)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " DECLARE VARIABLE SOLUTION_COUNT INTEGER;  " + Environment.NewLine +
                   " DECLARE VARIABLE COMPUTER_ID INTEGER;  " + Environment.NewLine +
                   " DECLARE VARIABLE USED_COUNT INTEGER;  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " SELECT COUNT(SOLUTION) FROM REGISTRATION_TABLE WHERE SOLUTION=:SOLUTION INTO:SOLUTION_COUNT;  " + Environment.NewLine +
                   " IF (SOLUTION_COUNT=0) THEN  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " INSERT INTO  REGISTRATION_TABLE (ORGANIZATION,  " + Environment.NewLine +
                   " NO_OF_LICENCES,  " + Environment.NewLine +
                   " MODE_OF_LICENCE,  " + Environment.NewLine +
                   " STOP_DATE,  " + Environment.NewLine +
                   " ACTIVATION_CODE,  " + Environment.NewLine +
                   " LAST_ACCESSED,  " + Environment.NewLine +
                   " DAYS_MORE,  " + Environment.NewLine +
                   " SOLUTION,  " + Environment.NewLine +
                   " VERSION  " + Environment.NewLine +
                   " )  " + Environment.NewLine +
                   " VALUES  " + Environment.NewLine +
                   " (  " + Environment.NewLine +
                   " :ORGANIZATION,  " + Environment.NewLine +
                   " :NO_OF_LICENCES,  " + Environment.NewLine +
                   " :MODE_OF_LICENCE,  " + Environment.NewLine +
                   " :STOP_DATE,  " + Environment.NewLine +
                   " :ACTIVATION_CODE,  " + Environment.NewLine +
                   " :LAST_ACCESSED,  " + Environment.NewLine +
                   " :DAYS_MORE,  " + Environment.NewLine +
                   " :SOLUTION,  " + Environment.NewLine +
                   " :VERSION  " + Environment.NewLine +
                   " );  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " ELSE IF(SOLUTION_COUNT=1) THEN  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " UPDATE REGISTRATION_TABLE   " + Environment.NewLine +
                   " SET   " + Environment.NewLine +
                   " ORGANIZATION=:ORGANIZATION,  " + Environment.NewLine +
                   " NO_OF_LICENCES=:NO_OF_LICENCES,  " + Environment.NewLine +
                   " MODE_OF_LICENCE=:MODE_OF_LICENCE,  " + Environment.NewLine +
                   " STOP_DATE=:STOP_DATE,  " + Environment.NewLine +
                   " ACTIVATION_CODE=:ACTIVATION_CODE,  " + Environment.NewLine +
                   " LAST_ACCESSED=:LAST_ACCESSED,  " + Environment.NewLine +
                   " DAYS_MORE=:DAYS_MORE,  " + Environment.NewLine +
                   " VERSION=:VERSION  " + Environment.NewLine +
                   " WHERE  " + Environment.NewLine +
                   " SOLUTION=:SOLUTION;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "END";

        }

        /// <summary>
        /// Builds the AFTER INSERT trigger on COMPUTER_TABLE that gives a new computer its own
        /// BLOCK_TABLE row (OBJECT_TYPE 1). The row is skipped when one already exists for that id.
        /// The flags are copied from the group's row when the group has one, and are all 0
        /// otherwise. Example: a computer added to a group whose USB flag is -1 starts with USB =
        /// -1.
        /// </summary>
        public string BLOCK_TABLE_PUT_COMP_ID()
        {
            // This trigger and DEVICE_BLOCK_TABLE_PUT_COMP_ID are both AFTER INSERT POSITION 0 on
            // COMPUTER_TABLE. Firebird does not define an order between triggers that share a
            // position, but the two write different tables.
            return " CREATE TRIGGER BLOCK_TABLE_PUT_COMP_ID FOR COMPUTER_TABLE  " + Environment.NewLine +
                    " ACTIVE AFTER INSERT  " + Environment.NewLine +
                    " POSITION 0  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " DECLARE VARIABLE COMPUTER_COUNT SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE UNKNOWNDEVICE SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE USB SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE CD SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE FLOPPY SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE TAPE SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE FIREWIRE SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE EXT_HARD_DRIVES SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE SD SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE MMC SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE BLUETOOTH SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE INFRARED SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE WIFI SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE SERIAL SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE PARALLEL SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE FIXEDDISK SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE IMAGING SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE PORTABLE SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE PRINTER SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE COM_PORT SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE SOUND SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE INTCOUNT INTEGER;  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " SELECT COUNT(OBJECT_ID) FROM BLOCK_TABLE WHERE OBJECT_ID = NEW.COMPUTER_ID AND OBJECT_TYPE=1 INTO :COMPUTER_COUNT;  " + Environment.NewLine +
                    " IF (COMPUTER_COUNT = 0) THEN  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    "  SELECT COUNT(OBJECT_ID) FROM BLOCK_TABLE WHERE OBJECT_ID = NEW.GROUP_ID AND OBJECT_TYPE=0 INTO :INTCOUNT;  " + Environment.NewLine +
                    "   IF (INTCOUNT = 0) THEN  " + Environment.NewLine +
                    "   BEGIN  " + Environment.NewLine +
                    "   UNKNOWNDEVICE=0;  " + Environment.NewLine +
                    "   USB=0;  " + Environment.NewLine +
                    "   CD=0;  " + Environment.NewLine +
                    "   FLOPPY=0;  " + Environment.NewLine +
                    "   TAPE=0;  " + Environment.NewLine +
                    "   EXT_HARD_DRIVES=0;  " + Environment.NewLine +
                    "   FIXEDDISK=0;  " + Environment.NewLine +
                    "   FIREWIRE=0;  " + Environment.NewLine +
                    "   SD=0;  " + Environment.NewLine +
                    "   MMC=0;  " + Environment.NewLine +
                    "   BLUETOOTH=0;  " + Environment.NewLine +
                    "   INFRARED=0;  " + Environment.NewLine +
                    "   WIFI=0;  " + Environment.NewLine +
                    "   SERIAL=0;  " + Environment.NewLine +
                    "   PARALLEL=0;  " + Environment.NewLine +
                    "   IMAGING=0;  " + Environment.NewLine +
                    "   PORTABLE=0;  " + Environment.NewLine +
                    "   PRINTER=0;  " + Environment.NewLine +
                    "   COM_PORT=0;  " + Environment.NewLine +
                    "   SOUND=0;  " + Environment.NewLine +
                    "   END  " + Environment.NewLine +
                    "   ELSE IF (INTCOUNT > 0) THEN  " + Environment.NewLine +
                    "   BEGIN  " + Environment.NewLine +
                    "   SELECT  " + Environment.NewLine +
                    "                  UNKNOWNDEVICE,  " + Environment.NewLine +
                    "                  USB,  " + Environment.NewLine +
                    "                  CD,  " + Environment.NewLine +
                    "                  FLOPPY,  " + Environment.NewLine +
                    "                  TAPE,  " + Environment.NewLine +
                    "                  EXT_HARD_DRIVES,  " + Environment.NewLine +
                    "                  FIXEDDISK,  " + Environment.NewLine +
                    "                  FIREWIRE,  " + Environment.NewLine +
                    "                  SD,  " + Environment.NewLine +
                    "                  MMC,  " + Environment.NewLine +
                    "                  BLUETOOTH,  " + Environment.NewLine +
                    "                  INFRARED,  " + Environment.NewLine +
                    "                  WIFI,  " + Environment.NewLine +
                    "                  SERIAL,  " + Environment.NewLine +
                    "                  PARALLEL,  " + Environment.NewLine +
                    "                  IMAGING,  " + Environment.NewLine +
                    "                  PORTABLE,  " + Environment.NewLine +
                    "                  PRINTER,  " + Environment.NewLine +
                    "                  COM_PORT,  " + Environment.NewLine +
                    "                  SOUND  " + Environment.NewLine +
                    "                  FROM  " + Environment.NewLine +
                    "                  BLOCK_TABLE WHERE OBJECT_ID = NEW.GROUP_ID AND OBJECT_TYPE=0  " + Environment.NewLine +
                    "                  INTO   " + Environment.NewLine +
                    "                     :UNKNOWNDEVICE,  " + Environment.NewLine +
                    "                     :USB,  " + Environment.NewLine +
                    "                     :CD,  " + Environment.NewLine +
                    "                     :FLOPPY,  " + Environment.NewLine +
                    "                     :TAPE,  " + Environment.NewLine +
                    "                     :EXT_HARD_DRIVES,  " + Environment.NewLine +
                    "                     :FIXEDDISK,  " + Environment.NewLine +
                    "                     :FIREWIRE,  " + Environment.NewLine +
                    "                     :SD,  " + Environment.NewLine +
                    "                     :MMC,  " + Environment.NewLine +
                    "                     :BLUETOOTH,  " + Environment.NewLine +
                    "                     :INFRARED,  " + Environment.NewLine +
                    "                     :WIFI,  " + Environment.NewLine +
                    "                     :SERIAL,  " + Environment.NewLine +
                    "                     :PARALLEL,  " + Environment.NewLine +
                    "                     :IMAGING,  " + Environment.NewLine +
                    "                     :PORTABLE,  " + Environment.NewLine +
                    "                     :PRINTER,  " + Environment.NewLine +
                    "                     :COM_PORT,  " + Environment.NewLine +
                    "                     :SOUND;  " + Environment.NewLine +
                    "   END  " + Environment.NewLine +
                    "     " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " \t\t\t  " + Environment.NewLine +
                    " INSERT INTO BLOCK_TABLE  " + Environment.NewLine +
                    " (  " + Environment.NewLine +
                    " OBJECT_ID,  " + Environment.NewLine +
                    " OBJECT_TYPE,  " + Environment.NewLine +
                    " UNKNOWNDEVICE,  " + Environment.NewLine +
                    " USB,  " + Environment.NewLine +
                    " CD,  " + Environment.NewLine +
                    " FLOPPY,  " + Environment.NewLine +
                    " TAPE,  " + Environment.NewLine +
                    " EXT_HARD_DRIVES,  " + Environment.NewLine +
                    " FIXEDDISK,  " + Environment.NewLine +
                    " FIREWIRE,  " + Environment.NewLine +
                    " SD,  " + Environment.NewLine +
                    " MMC,  " + Environment.NewLine +
                    " BLUETOOTH,  " + Environment.NewLine +
                    " INFRARED,  " + Environment.NewLine +
                    " WIFI,  " + Environment.NewLine +
                    " SERIAL,  " + Environment.NewLine +
                    " PARALLEL,  " + Environment.NewLine +
                    " IMAGING,  " + Environment.NewLine +
                    " PORTABLE,  " + Environment.NewLine +
                    " PRINTER,  " + Environment.NewLine +
                    " COM_PORT,  " + Environment.NewLine +
                    " SOUND  " + Environment.NewLine +
                    " )  " + Environment.NewLine +
                    " VALUES  " + Environment.NewLine +
                    " (  " + Environment.NewLine +
                    " NEW.COMPUTER_ID,  " + Environment.NewLine +
                    " 1,  " + Environment.NewLine +
                    " :UNKNOWNDEVICE,  " + Environment.NewLine +
                    " :USB,  " + Environment.NewLine +
                    " :CD,  " + Environment.NewLine +
                    " :FLOPPY,  " + Environment.NewLine +
                    " :TAPE,  " + Environment.NewLine +
                    " :EXT_HARD_DRIVES,  " + Environment.NewLine +
                    " :FIXEDDISK,  " + Environment.NewLine +
                    " :FIREWIRE,  " + Environment.NewLine +
                    " :SD,  " + Environment.NewLine +
                    " :MMC,  " + Environment.NewLine +
                    " :BLUETOOTH,  " + Environment.NewLine +
                    " :INFRARED,  " + Environment.NewLine +
                    " :WIFI,  " + Environment.NewLine +
                    " :SERIAL,  " + Environment.NewLine +
                    " :PARALLEL,  " + Environment.NewLine +
                    " :IMAGING,  " + Environment.NewLine +
                    " :PORTABLE,  " + Environment.NewLine +
                    " :PRINTER,  " + Environment.NewLine +
                    " :COM_PORT,  " + Environment.NewLine +
                    " :SOUND  " + Environment.NewLine +
                    " );  " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    "END";                   
        }

        /// <summary>
        /// Builds the AFTER DELETE trigger that removes the computer's BLOCK_TABLE row. The
        /// deletion runs once, as the FOR SELECT reads OLD.COMPUTER_ID from RDB$DATABASE,
        /// because the deleted row is no longer visible in COMPUTER_TABLE.
        /// </summary>
        public string BLOCK_TABLE_REM_COMP_ID()
        {
            // RDB$DATABASE always holds exactly one row, so the loop body runs once for each
            // deleted computer. Every BLOCK_TABLE row with that id and OBJECT_TYPE 1 is removed,
            // including duplicates. A group row with the same number is left alone.
            // DEVICELIST_TABLE entries that point at the deleted computer are not changed, so
            // ALLOWED_LIST_GET_AP shows them with a NULL COMPUTER_NAME through its LEFT JOIN.
            return " CREATE TRIGGER BLOCK_TABLE_REM_COMP_ID FOR COMPUTER_TABLE  " + Environment.NewLine +
                    " ACTIVE AFTER DELETE  " + Environment.NewLine +
                    " POSITION 1  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " DECLARE VARIABLE COMPUTER_ID INTEGER;  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    "    FOR SELECT OLD.COMPUTER_ID FROM RDB$DATABASE INTO :COMPUTER_ID  " + Environment.NewLine +
                    "        DO  " + Environment.NewLine +
                    "        BEGIN  " + Environment.NewLine +
                    "            DELETE FROM BLOCK_TABLE WHERE  OBJECT_ID = :COMPUTER_ID AND OBJECT_TYPE=1 ;  " + Environment.NewLine +
                    "        END  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " END";
        }

        /// <summary>
        /// Builds the AFTER INSERT trigger that gives every new group an empty BLOCK_TABLE row
        /// (OBJECT_TYPE 0). This insert does not check whether a row already exists.
        /// </summary>
        public string BLOCK_TABLE_PUT_GROUP_ID()
        {
            // Only OBJECT_ID and OBJECT_TYPE are supplied, and every flag column takes the value
            // the table gives on insert. The procedures that insert BLOCK_TABLE rows count first,
            // but this trigger does not, so the singleton SELECTs in BLOCK_GET_ALL_AP and
            // ITEM_DRAG_AP rely on no row existing yet for a new group id. Computers later added
            // to the group copy this row's values through BLOCK_TABLE_PUT_COMP_ID.
            return " CREATE TRIGGER BLOCK_TABLE_PUT_GROUP_ID FOR GROUP_TABLE  " + Environment.NewLine +
                   " ACTIVE AFTER INSERT  " + Environment.NewLine +
                   " POSITION 1  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "  INSERT INTO BLOCK_TABLE  " + Environment.NewLine +
                   "  (  " + Environment.NewLine +
                   "  OBJECT_ID,  " + Environment.NewLine +
                   "  OBJECT_TYPE  " + Environment.NewLine +
                   "  )  " + Environment.NewLine +
                   "  VALUES  " + Environment.NewLine +
                   "  (  " + Environment.NewLine +
                   "  NEW.GROUP_ID,  " + Environment.NewLine +
                   "  0  " + Environment.NewLine +
                   "  );  " + Environment.NewLine +
                   "    " + Environment.NewLine +
                   "    " + Environment.NewLine +
                   " END";
        }

        /// <summary>
        /// Builds the AFTER DELETE trigger that removes a group's BLOCK_TABLE row. It deletes
        /// directly by OLD.GROUP_ID. The declared GROUP_ID variable is not read.
        /// </summary>
        public string BLOCK_TABLE_REM_GROUP_ID()
        {
            // Only the group's own row is removed. Member computers keep their BLOCK_TABLE rows
            // and their GROUP_ID values. For such a computer with ENABLE_COMPUTER_SETTINGS = 0,
            // BLOCK_GET_ALL_AP then finds no group row and returns NULL for every flag. The
            // group's GROUP_SETTINGS_TABLE row, allowed-list entries and schedules are not deleted
            // here.
            return " CREATE TRIGGER BLOCK_TABLE_REM_GROUP_ID FOR GROUP_TABLE  " + Environment.NewLine +
                   " ACTIVE AFTER DELETE  " + Environment.NewLine +
                   " POSITION 1  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " DECLARE VARIABLE GROUP_ID INTEGER;  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " DELETE FROM BLOCK_TABLE WHERE OBJECT_ID=OLD.GROUP_ID AND OBJECT_TYPE=0;  " + Environment.NewLine +
                   " END";
        }

        /// <summary>
        /// Builds the AFTER INSERT trigger that adds a DEVICE_BLOCK_TABLE row (OBJECT_TYPE 1) for a
        /// new computer, unless one already exists. BLOCK_MESSAGE stays NULL until it is set or
        /// read.
        /// </summary>
        public string DEVICE_BLOCK_TABLE_PUT_COMP_ID()
        {
          // DEVICE_BLOCK_ID is not supplied, so the generator trigger fills it. Example: inserting
          // computer 12 adds a row with the next generated id, OBJECT_ID 12, OBJECT_TYPE 1 and a
          // NULL message. It shares AFTER INSERT POSITION 0 with BLOCK_TABLE_PUT_COMP_ID. The two
          // write different tables, so the outcome does not depend on which fires first.
          // DEVICE_BLOCK_TABLE must exist before this trigger is created.
          return " CREATE TRIGGER DEVICE_BLOCK_TABLE_PUT_COMP_ID FOR COMPUTER_TABLE  "+Environment.NewLine+
                 " ACTIVE AFTER INSERT  "+Environment.NewLine+
                 " POSITION 0  "+Environment.NewLine+
                 " AS  "+Environment.NewLine+
                 " DECLARE VARIABLE COMPUTER_COUNT SMALLINT;  "+Environment.NewLine+
                 " BEGIN  "+Environment.NewLine+
                 " SELECT COUNT(OBJECT_ID) FROM DEVICE_BLOCK_TABLE WHERE OBJECT_ID = NEW.COMPUTER_ID AND OBJECT_TYPE=1 INTO :COMPUTER_COUNT;  "+Environment.NewLine+
                 " IF (COMPUTER_COUNT = 0) THEN  "+Environment.NewLine+
                 " BEGIN  "+Environment.NewLine+
                 " INSERT INTO DEVICE_BLOCK_TABLE  "+Environment.NewLine+
                 " (  "+Environment.NewLine+
                 " OBJECT_ID,  "+Environment.NewLine+
                 " OBJECT_TYPE  "+Environment.NewLine+
                 " )  "+Environment.NewLine+
                 " VALUES  "+Environment.NewLine+
                 " (  "+Environment.NewLine+
                 " NEW.COMPUTER_ID,  "+Environment.NewLine+
                 " 1  "+Environment.NewLine+
                 " );  "+Environment.NewLine+
                 " END  "+Environment.NewLine+
                 " END";           
        }

        /// <summary>
        /// Builds the same AFTER DELETE clean-up for DEVICE_BLOCK_TABLE. It keeps the same FOR
        /// SELECT shape over RDB$DATABASE for OLD.COMPUTER_ID.
        /// </summary>
        public string DEVICE_BLOCK_TABLE_REM_COMP_ID()
        {
          // Shares AFTER DELETE POSITION 1 on COMPUTER_TABLE with BLOCK_TABLE_REM_COMP_ID. Each
          // clears a different table, so their relative order does not matter. Every
          // DEVICE_BLOCK_TABLE row with the computer's id and OBJECT_TYPE 1 is removed, so a
          // stored block message goes with the computer. Rows with any other OBJECT_TYPE and the
          // same number stay.
          return " CREATE TRIGGER DEVICE_BLOCK_TABLE_REM_COMP_ID FOR COMPUTER_TABLE  "+Environment.NewLine+
                 " ACTIVE AFTER DELETE  "+Environment.NewLine+
                 " POSITION 1  "+Environment.NewLine+
                 " AS  "+Environment.NewLine+
                 " DECLARE VARIABLE COMPUTER_ID INTEGER;  "+Environment.NewLine+
                 " BEGIN  "+Environment.NewLine+
                 "    FOR SELECT OLD.COMPUTER_ID FROM RDB$DATABASE INTO :COMPUTER_ID  "+Environment.NewLine+
                 "        DO  "+Environment.NewLine+
                 "        BEGIN  "+Environment.NewLine+
                 "            DELETE FROM DEVICE_BLOCK_TABLE WHERE  OBJECT_ID = :COMPUTER_ID AND OBJECT_TYPE=1 ;  "+Environment.NewLine+
                 "        END  "+Environment.NewLine+
                 "   "+Environment.NewLine+
                 " END";
        }

        /// <summary>
        /// Builds the AFTER INSERT trigger that seeds a new group's GROUP_SETTINGS_TABLE row by
        /// copying a template row. GROUP_TYPE 0 copies from GROUP_ID 1, and any other type copies
        /// from GROUP_ID 2. When the template row is missing, the variables keep their initial
        /// NULLs, and the new row is inserted with NULL settings.
        /// </summary>
        public string GROUP_PUT_SETTINGS()
        {
            // The column lists of the SELECT and the INSERT must stay in the same order as each
            // other. A setting added to one list and not the other is either not copied or is
            // shifted into the wrong column.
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
                   " DECLARE VARIABLE GROUPTYPE SMALLINT;  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " IF (NEW.GROUP_TYPE=0) THEN  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " GROUPTYPE=1;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " ELSE  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " GROUPTYPE=2;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "  SELECT   RUN_STARTUP ,  " + Environment.NewLine +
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
                   "   ENABLE_DEVICE_SCH  " + Environment.NewLine +
                   "    FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUPTYPE INTO  " + Environment.NewLine +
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
                   "   :ENABLE_DEVICE_SCH;  " + Environment.NewLine +
                   "     " + Environment.NewLine +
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
                   "   ENABLE_DEVICE_SCH  " + Environment.NewLine +
                   "   )  " + Environment.NewLine +
                   "   VALUES  " + Environment.NewLine +
                   "   (  " + Environment.NewLine +
                   "   NEW.GROUP_ID ,  " + Environment.NewLine +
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
                   "   :ENABLE_DEVICE_SCH  " + Environment.NewLine +
                   "   );  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " END";
        }
    }
}
