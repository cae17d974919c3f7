/*
 * Builds the Firebird SQL text for one schema upgrade step. It creates an HTTPS exclusion table
 * with its generator, key and insert trigger, adds columns to the settings, group settings and
 * block tables, and creates or alters the stored procedures that read and write them. Every public
 * method only builds and returns a string; nothing here opens a connection or runs a statement.
 * When the strings are run, order matters: a table or column must exist before any trigger, UPDATE
 * or procedure that names it, and the generator must exist before the trigger that calls it.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.Data.Odbc;

namespace CalnoRa.Upgrade
{
    /// <summary>
    /// The class has no fields, so one instance can hand out every statement in any order and any
    /// number of times. Each method rebuilds its string on each call by appending fragments, most
    /// ending in Environment.NewLine, so the text sent to the server keeps one SQL line per
    /// fragment. That changes only whitespace. Where a break falls inside a quoted SQL literal, it
    /// becomes part of that literal.
    /// </summary>
    class clsUpgrade_5_2_0_0
    {
        #region String definition

        #region ADD_HTTPS_SETTINGS

        #region CREATE_TABLE_HTTPS_EXCLUSION_LIST
        /// <summary>
        /// Builds the CREATE TABLE for the HTTPS exclusion list: an integer ID and one VARCHAR(256)
        /// entry per row. The primary key comes from a separate ALTER statement and the ID values
        /// come from the trigger built below, so this statement must run before the other three
        /// HTTPS table statements that name the table. HTTPS_SET_EXCLUSIONLIST_BC and
        /// HTTPS_GET_EXCLUSIONLIST_BC use the same VARCHAR(256), so the three lengths must change
        /// together.
        /// </summary>
        public string CREATE_TABLE_HTTPS_EXCLUSION_LIST_BC()
        {
            String CMD_STR;
            CMD_STR = " CREATE TABLE HTTPS_EXCLUSION_LIST_BC ( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   ID INTEGER  NOT NULL, " + Environment.NewLine;
            // ID is NOT NULL, yet HTTPS_SET_EXCLUSIONLIST_BC inserts only EXCLUSION_LIST. Such a
            // row is accepted because the BEFORE INSERT trigger fills ID before the NOT NULL
            // constraint is checked.
            CMD_STR = CMD_STR + "   EXCLUSION_LIST VARCHAR(256) ); ";
            return CMD_STR;
        }
        #endregion

        #region CREATE_GENERATOR_HTTPS_EXCLUSION_LIST
        /// <summary>
        /// Creates the sequence that the insert trigger draws IDs from. It does not depend on the
        /// table, but it must exist before CREATE_TRIGGER_BI_HTTPS_EXCLUSION_LIST_BC runs, because
        /// the trigger body names it and Firebird resolves that name when it compiles the trigger.
        /// A new generator starts at 0, so with a step of 1 the first trigger-filled row gets ID 1,
        /// the second 2, and so on.
        /// </summary>
        public string CREATE_GENERATOR_HTTPS_EXCLUSION_LIST_BC()
        {
            String CMD_STR;
            CMD_STR = "CREATE GENERATOR HTTPS_EXCLUSION_LIST_BC_ID_GEN;";
            return CMD_STR;
        }
        #endregion

        #region HTTPS_EXCLUSION_LIST_BC_ADD_PRIMARY_KEY

        /// <summary>
        /// Adds the primary key on ID once the table exists. Each value handed out by the generator
        /// is one higher than the last, so trigger-filled rows do not collide with each other. A
        /// row inserted with an explicit ID stays under this key like any other.
        /// </summary>
        public string HTTPS_EXCLUSION_LIST_BC_ADD_PRIMARY_KEY()
        {
            String CMD_STR;
            CMD_STR = "ALTER TABLE HTTPS_EXCLUSION_LIST_BC ADD PRIMARY KEY (ID);";
            return CMD_STR;
        }

        #endregion

        #region CREATE_TRIGGER_HTTPS_EXCLUSION_LIST
        /// <summary>
        /// Builds the BEFORE INSERT trigger that fills a missing ID. POSITION 0 sets where it fires
        /// among BEFORE INSERT triggers on this table. An insert that supplies its own ID keeps it;
        /// only a NULL ID is replaced.
        /// </summary>
        public string CREATE_TRIGGER_BI_HTTPS_EXCLUSION_LIST_BC()
        {
            String CMD_STR;
            CMD_STR = " CREATE TRIGGER BI_HTTPS_EXCLUSION_LIST_BC_ID FOR HTTPS_EXCLUSION_LIST_BC " + Environment.NewLine;
            CMD_STR = CMD_STR + " ACTIVE BEFORE  " + Environment.NewLine;
            CMD_STR = CMD_STR + "   INSERT " + Environment.NewLine;
            CMD_STR = CMD_STR + " POSITION 0 " + Environment.NewLine;
            CMD_STR = CMD_STR + " AS " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "   IF (NEW.ID IS NULL) THEN " + Environment.NewLine;
            // GEN_ID adds 1 to the generator and returns the new value in one step, so two inserts
            // running at the same time never get the same number. If the generator stands at 41,
            // the next row gets 42.
            CMD_STR = CMD_STR + "       NEW.ID = GEN_ID(HTTPS_EXCLUSION_LIST_BC_ID_GEN, 1); " + Environment.NewLine;
            CMD_STR = CMD_STR + " END; ";

            return CMD_STR;

        }
        #endregion

        #region ALTER_SETTINGS_TABLE

        /// <summary>
        /// Adds the HTTPS port column to the settings table with a default of 8994. The default is
        /// written as a quoted literal, which Firebird converts to the INTEGER column type.
        /// HTTPS_GET_SETTINGS_BC, HTTPS_SET_SETTINGS_BC and UPDATE_SETTINGS_TABLE all name this
        /// column, so this statement must run before any of them.
        /// </summary>
        public string ALTER_SETTINGS_TABLE()
        {
            string CMD_STR;
            CMD_STR = "ALTER TABLE SETTINGS_TABLE ADD HTTPS_PORT INTEGER DEFAULT '8994';";
            return CMD_STR;
        }


        #endregion

        #region ALTER_GROUP_SETTINGS_TABLE
        /// <summary>
        /// Adds a per-group HTTPS filter mode column, a SMALLINT with default 0. HTTPS_GET_MODE_BC,
        /// HTTPS_SET_MODE_BC, UPDATE_GROUP_SETTINGS_TABLE and the setting 9 branch of the copy
        /// procedure all name this column, so it must exist before any of them is run, created or
        /// altered.
        /// </summary>
        public string ALTER_GROUP_SETTINGS_TABLE()
        {
            String CMD_STR;
            CMD_STR = "ALTER TABLE GROUP_SETTINGS_TABLE ADD HTTPS_FILTER_MODE SMALLINT DEFAULT '0';";
            return CMD_STR;
        }
        #endregion

        #region UPDATE_SETTINGS_TABLE

        /// <summary>
        /// Writes 8994 into the settings row with SETTINGS_ID 1, the same fixed row that both HTTPS
        /// settings procedures address. It needs ALTER_SETTINGS_TABLE to have added the column
        /// first. If no row has that id, the statement changes nothing and raises no error.
        /// </summary>
        public string UPDATE_SETTINGS_TABLE()
        {
            string CMD_STR;
            CMD_STR = "UPDATE SETTINGS_TABLE SET HTTPS_PORT=8994 WHERE SETTINGS_ID=1;";
            return CMD_STR;
        }
        #endregion

        #region UPDATE_GROUP_SETTINGS_TABLE
        /// <summary>
        /// Sets the HTTPS filter mode to 0 on every group row. With no WHERE clause, each existing
        /// group ends with mode 0 whatever the column held right after the ALTER. Run it after
        /// ALTER_GROUP_SETTINGS_TABLE.
        /// </summary>
        public string UPDATE_GROUP_SETTINGS_TABLE()
        {
            String CMD_STR;
            CMD_STR = "UPDATE GROUP_SETTINGS_TABLE SET HTTPS_FILTER_MODE=0;";
            return CMD_STR;
        }
        #endregion

        #region SP_HTTPS_GET_EXCLUSIONLIST_BC
        /// <summary>
        /// Creates a selectable procedure that returns the whole exclusion list, one row per stored
        /// entry. The FOR SELECT has no ORDER BY, so the order is not guaranteed. Each loop pass
        /// copies one EXCLUSION_LIST value into the output, and SUSPEND hands that row to the
        /// caller before the next one is fetched. An empty table returns zero rows, not a row
        /// holding NULL.
        /// </summary>
        public string SP_HTTPS_GET_EXCLUSIONLIST_BC()
        {

            string CMD_STR;
            CMD_STR = " CREATE PROCEDURE HTTPS_GET_EXCLUSIONLIST_BC " + Environment.NewLine;
            CMD_STR = CMD_STR + " RETURNS( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   EXCLUSION_LIST VARCHAR(256)) " + Environment.NewLine;
            CMD_STR = CMD_STR + " AS " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "   /* Procedure body */ " + Environment.NewLine;
            CMD_STR = CMD_STR + "   FOR SELECT EXCLUSION_LIST FROM HTTPS_EXCLUSION_LIST_BC INTO " + Environment.NewLine;
            CMD_STR = CMD_STR + "   :EXCLUSION_LIST " + Environment.NewLine;
            CMD_STR = CMD_STR + "   DO  " + Environment.NewLine;
            CMD_STR = CMD_STR + "   BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + "   END " + Environment.NewLine;
            CMD_STR = CMD_STR + " END; ";
            return CMD_STR;

        }

        #endregion

        #region SP_HTTPS_GET_MODE_BC
        /// <summary>
        /// Creates a procedure that returns the HTTPS filter mode of one group. The column is
        /// SMALLINT and the output is INTEGER, so the value widens without loss. A singleton SELECT
        /// INTO raises an error if more than one row matches GROUP_ID. If no row matches, the
        /// output stays NULL and the single SUSPEND still returns one row holding NULL.
        /// </summary>
        public string SP_HTTPS_GET_MODE_BC()
        {

            string CMD_STR;
            CMD_STR = " CREATE PROCEDURE HTTPS_GET_MODE_BC( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   GROUP_ID INTEGER) " + Environment.NewLine;
            CMD_STR = CMD_STR + " RETURNS( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   HTTPS_FILTER_MODE INTEGER) " + Environment.NewLine;
            CMD_STR = CMD_STR + " AS " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "   /* Procedure body */ " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SELECT HTTPS_FILTER_MODE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID " + Environment.NewLine;
            CMD_STR = CMD_STR + "   INTO :HTTPS_FILTER_MODE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + " END; ";
            return CMD_STR;

        }

        #endregion

        #region SP_HTTPS_GET_SETTINGS_BC

        /// <summary>
        /// Creates a procedure that returns, as one row, the HTTPS port stored in the settings row
        /// with SETTINGS_ID 1. HTTPS_SET_SETTINGS_BC and UPDATE_SETTINGS_TABLE use the same fixed
        /// id, so all three act on one row. If that row is absent, the returned port is NULL.
        /// </summary>
        public string SP_HTTPS_GET_SETTINGS_BC()
        {

            string CMD_STR;
            CMD_STR = " CREATE PROCEDURE HTTPS_GET_SETTINGS_BC " + Environment.NewLine;
            CMD_STR = CMD_STR + " RETURNS( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   HTTPS_PORT INTEGER) " + Environment.NewLine;
            CMD_STR = CMD_STR + " AS " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "   /* Procedure body */ " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SELECT HTTPS_PORT FROM SETTINGS_TABLE WHERE SETTINGS_ID=1 INTO :HTTPS_PORT; " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + " END; ";
            return CMD_STR;

        }

        #endregion

        #region SP_HTTPS_SET_EXCLUSIONLIST_BC
        /// <summary>
        /// Creates a procedure that adds or removes one exclusion entry. OPERATION_TYPE 0 means
        /// insert; any other value means delete, so 1, 2 and -1 all delete. The insert supplies
        /// only the text and leaves ID to the BEFORE INSERT trigger.
        /// </summary>
        public string SP_HTTPS_SET_EXCLUSIONLIST_BC()
        {

            string CMD_STR;
            CMD_STR = " CREATE PROCEDURE HTTPS_SET_EXCLUSIONLIST_BC( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   OPERATION_TYPE SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   EXCLUSION_LIST VARCHAR(256)) " + Environment.NewLine;
            CMD_STR = CMD_STR + " AS " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE EXCLUSION_COUNT SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "   /* Procedure body */ " + Environment.NewLine;
            CMD_STR = CMD_STR + "   IF(OPERATION_TYPE=0)THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "   /*Insertion*/ " + Environment.NewLine;
            CMD_STR = CMD_STR + "   BEGIN " + Environment.NewLine;
            // The count stops duplicates: an entry already stored with the same text is left
            // alone, so calling insert twice with one value still leaves a single row. COUNT
            // always returns one row, so EXCLUSION_COUNT is always set before the test.
            CMD_STR = CMD_STR + "   SELECT COUNT(*) FROM HTTPS_EXCLUSION_LIST_BC WHERE EXCLUSION_LIST=:EXCLUSION_LIST INTO :EXCLUSION_COUNT; " + Environment.NewLine;
            CMD_STR = CMD_STR + "   	IF(:EXCLUSION_COUNT=0)THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "     /*Application is not present*/ " + Environment.NewLine;
            CMD_STR = CMD_STR + "     	BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "         INSERT INTO HTTPS_EXCLUSION_LIST_BC (EXCLUSION_LIST) VALUES(:EXCLUSION_LIST); " + Environment.NewLine;
            CMD_STR = CMD_STR + "         END " + Environment.NewLine;
            CMD_STR = CMD_STR + "   END " + Environment.NewLine;
            CMD_STR = CMD_STR + "   ELSE " + Environment.NewLine;
            CMD_STR = CMD_STR + "   BEGIN " + Environment.NewLine;
            // Deletion removes every row equal to the given text, with no count check first.
            // Deleting an entry that is not present changes nothing and raises no error.
            CMD_STR = CMD_STR + "   DELETE FROM HTTPS_EXCLUSION_LIST_BC WHERE EXCLUSION_LIST=:EXCLUSION_LIST; " + Environment.NewLine;
            CMD_STR = CMD_STR + "   END " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + " END; ";
            return CMD_STR;

        }

        #endregion

        #region SP_HTTPS_SET_MODE_BC
        /// <summary>
        /// Creates a procedure that writes a group's HTTPS filter mode, taking a SMALLINT to match
        /// the column. An unknown GROUP_ID updates no row and raises no error, so the procedure
        /// itself does not tell the caller whether the group existed.
        /// </summary>
        public string SP_HTTPS_SET_MODE_BC()
        {

            string CMD_STR;
            CMD_STR = " CREATE PROCEDURE HTTPS_SET_MODE_BC( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   GROUP_ID INTEGER, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   HTTPS_FILTER_MODE SMALLINT) " + Environment.NewLine;
            CMD_STR = CMD_STR + " AS " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "   /* Procedure body */ " + Environment.NewLine;
            CMD_STR = CMD_STR + "   UPDATE GROUP_SETTINGS_TABLE SET HTTPS_FILTER_MODE=:HTTPS_FILTER_MODE " + Environment.NewLine;
            CMD_STR = CMD_STR + "   WHERE GROUP_ID=:GROUP_ID; " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + " END; ";
            return CMD_STR;

        }

        #endregion

        #region SP_HTTPS_SET_SETTINGS_BC

        /// <summary>
        /// Creates a procedure that writes the HTTPS port into the settings row with SETTINGS_ID 1,
        /// the row HTTPS_GET_SETTINGS_BC reads. The body accepts any INTEGER; it does not check the
        /// port's range.
        /// </summary>
        public string SP_HTTPS_SET_SETTINGS_BC()
        {

            string CMD_STR;
            CMD_STR = " CREATE PROCEDURE HTTPS_SET_SETTINGS_BC( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   HTTPS_PORT INTEGER) " + Environment.NewLine;
            CMD_STR = CMD_STR + " AS " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "   /* Procedure body */ " + Environment.NewLine;
            CMD_STR = CMD_STR + "   UPDATE SETTINGS_TABLE SET HTTPS_PORT=:HTTPS_PORT WHERE SETTINGS_ID=1; " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + " END; ";
            return CMD_STR;

        }

        #endregion

        #region SP_HTTPS_ENABLE_EDGE_FILTERING

        /// <summary>
        /// Creates a procedure that stores a group's ENABLE_LSP flag. The three client settings
        /// procedures altered below read or write the same column. Only that one column of the
        /// matching group row is changed, and an unmatched GROUP_ID changes nothing.
        /// </summary>
        public string SP_HTTPS_ENABLE_EDGE_FILTERING()
        {

            string CMD_STR;
            CMD_STR = " CREATE PROCEDURE HTTPS_ENABLE_EDGE_FILTERING( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   GROUP_ID INTEGER, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   ENABLE_LSP SMALLINT) " + Environment.NewLine;
            CMD_STR = CMD_STR + " AS " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "   /* Procedure body */ " + Environment.NewLine;
            CMD_STR = CMD_STR + "   UPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=:ENABLE_LSP WHERE GROUP_ID=:GROUP_ID; " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + " END; ";
            return CMD_STR;

        }

        #endregion

        #region ALTER_GROUP_SETTINGS_TABLE_CORTANA_SEARCH
        /// <summary>
        /// Adds the per-group DISABLE_CORTANA_SEARCH flag, a SMALLINT with default 0.
        /// GROUP_GET_CLIENTSETTINGS, CLIENT_SET_SETTINGS and CLIENTSETTINGS_GET_GROUP are altered
        /// below to name this column, so it must be added before those ALTER PROCEDURE statements
        /// run.
        /// </summary>
        public string ALTER_GROUP_SETTINGS_TABLE_CORTANA_SEARCH()
        {
            String CMD_STR;
            CMD_STR = "ALTER TABLE GROUP_SETTINGS_TABLE ADD DISABLE_CORTANA_SEARCH SMALLINT DEFAULT '0';";
            return CMD_STR;
        }
        #endregion

        #region UPDATE_CORTANA_SEARCH
        /// <summary>
        /// Sets DISABLE_CORTANA_SEARCH to 0 on every group row. With no WHERE clause, each existing
        /// group ends with the flag at 0 once the column has been added.
        /// </summary>
        public string UPDATE_CORTANA_SEARCH()
        {
            String CMD_STR;
            CMD_STR = "UPDATE GROUP_SETTINGS_TABLE SET DISABLE_CORTANA_SEARCH=0;";
            return CMD_STR;
        }
        #endregion

        #region SP_GROUP_GET_CLIENTSETTINGS
        /// <summary>
        /// Replaces the signature and body of the existing GROUP_GET_CLIENTSETTINGS procedure so it
        /// also returns DISABLE_CORTANA_SEARCH; ALTER PROCEDURE requires that the procedure already
        /// exists. Output names are bound only by position, from the SELECT list to the INTO list,
        /// so a column added to one list must go in the same place in the other.
        /// </summary>
        public string SP_GROUP_GET_CLIENTSETTINGS()
        {

            string CMD_STR;
            CMD_STR = " ALTER PROCEDURE GROUP_GET_CLIENTSETTINGS( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   GROUP_ID INTEGER) " + Environment.NewLine;
            CMD_STR = CMD_STR + " RETURNS( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   RUN_STARTUP SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SHOW_SYSTEM_TRAY SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   INTERNET_NO_SERVER SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   APPBLOCKER_NO_SERVER SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   PROTECT_CLIENT SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   CLIENT_PASSWORD VARCHAR(25), " + Environment.NewLine;
            CMD_STR = CMD_STR + "   FIRST_FAILURE SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SECOND_FAILURE SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SUBSEQUENT_FAILURE SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   DISABLE_UDP_TRAFFIC SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   ENABLE_LSP SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   DISABLE_CORTANA_SEARCH SMALLINT) " + Environment.NewLine;
            CMD_STR = CMD_STR + " AS " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN   " + Environment.NewLine;
            // The stored column CLIENT_PWD comes back as the output CLIENT_PASSWORD; the only link
            // is its sixth place in both lists. A GROUP_ID that matches no row still gives one
            // suspended row, with every output NULL.
            CMD_STR = CMD_STR + "   SELECT  RUN_STARTUP,SHOW_SYSTEM_TRAY,INTERNET_NO_SERVER,APPBLOCKER_NO_SERVER,PROTECT_CLIENT,   " + Environment.NewLine;
            CMD_STR = CMD_STR + "   CLIENT_PWD,FIRST_FAILURE,SECOND_FAILURE,SUBSEQUENT_FAILURE,DISABLE_UDP_TRAFFIC,ENABLE_LSP,DISABLE_CORTANA_SEARCH   " + Environment.NewLine;
            CMD_STR = CMD_STR + "   FROM 	GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID   " + Environment.NewLine;
            CMD_STR = CMD_STR + "   INTO 	:RUN_STARTUP,:SHOW_SYSTEM_TRAY,:INTERNET_NO_SERVER,:APPBLOCKER_NO_SERVER,:PROTECT_CLIENT,   " + Environment.NewLine;
            CMD_STR = CMD_STR + "   :CLIENT_PASSWORD,:FIRST_FAILURE,:SECOND_FAILURE,:SUBSEQUENT_FAILURE,:DISABLE_UDP_TRAFFIC,:ENABLE_LSP,:DISABLE_CORTANA_SEARCH; " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SUSPEND;   " + Environment.NewLine;
            CMD_STR = CMD_STR + "   END; ";
            return CMD_STR;
        }

        #endregion

        #region SP_CLIENT_SET_SETTINGS
        /// <summary>
        /// Alters the procedure that writes a group's client settings so it also stores
        /// DISABLE_CORTANA_SEARCH. Every listed column is overwritten from its parameter, so a
        /// caller must pass all eleven flags, not just the one that changed, and a NULL argument
        /// stores NULL. The password column is not written here. The procedure has no RETURNS
        /// clause and no SUSPEND.
        /// </summary>
        public string SP_CLIENT_SET_SETTINGS()
        {

            string CMD_STR;
            CMD_STR = " ALTER PROCEDURE CLIENT_SET_SETTINGS( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   GROUP_ID INTEGER, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   RUN_STARTUP SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SHOW_SYSTEM_TRAY SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   INTERNET_NO_SERVER SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   APPBLOCKER_NO_SERVER SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   PROTECT_CLIENT SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   FIRST_FAILURE SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SECOND_FAILURE SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SUBSEQUENT_FAILURE SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   DISABLE_UDP_TRAFFIC SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   ENABLE_LSP SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   DISABLE_CORTANA_SEARCH SMALLINT) " + Environment.NewLine;
            CMD_STR = CMD_STR + " AS " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN     " + Environment.NewLine;
            CMD_STR = CMD_STR + "   UPDATE 	GROUP_SETTINGS_TABLE    " + Environment.NewLine;
            // The SET list pairs each column with the parameter of the same name. A group with no
            // matching row is updated nowhere, without an error.
            CMD_STR = CMD_STR + "   SET	 	RUN_STARTUP = :RUN_STARTUP,SHOW_SYSTEM_TRAY = :SHOW_SYSTEM_TRAY,INTERNET_NO_SERVER = :INTERNET_NO_SERVER,    " + Environment.NewLine;
            CMD_STR = CMD_STR + "   APPBLOCKER_NO_SERVER = :APPBLOCKER_NO_SERVER,PROTECT_CLIENT = :PROTECT_CLIENT,FIRST_FAILURE=:FIRST_FAILURE,SECOND_FAILURE=:SECOND_FAILURE,    " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SUBSEQUENT_FAILURE=:SUBSEQUENT_FAILURE,DISABLE_UDP_TRAFFIC=:DISABLE_UDP_TRAFFIC,ENABLE_LSP = :ENABLE_LSP,DISABLE_CORTANA_SEARCH =:DISABLE_CORTANA_SEARCH      " + Environment.NewLine;
            CMD_STR = CMD_STR + "   WHERE 	GROUP_ID = :GROUP_ID;    " + Environment.NewLine;
            CMD_STR = CMD_STR + "   END; ";
            return CMD_STR;

        }

        #endregion
        #region SP_CLIENTSETTINGS_GET_GROUP

        /// <summary>
        /// Alters a second reader of the same group row. It differs from GROUP_GET_CLIENTSETTINGS
        /// in two outputs: the INTERNET_NO_SERVER column comes back under the name SET_INTERNET_ON,
        /// and the ENABLE_APP_BLOCKER column is read in place of APPBLOCKER_NO_SERVER. As in the
        /// other reader, names are paired only by position in the SELECT and INTO lists.
        /// </summary>
        public string SP_CLIENTSETTINGS_GET_GROUP()
        {

            string CMD_STR;
            CMD_STR = " ALTER PROCEDURE CLIENTSETTINGS_GET_GROUP( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   GROUP_ID INTEGER) " + Environment.NewLine;
            CMD_STR = CMD_STR + " RETURNS( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   RUN_STARTUP SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SHOW_SYSTEM_TRAY SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SET_INTERNET_ON SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   ENABLE_APP_BLOCKER SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   PROTECT_CLIENT SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   CLIENT_PASSWORD VARCHAR(25), " + Environment.NewLine;
            CMD_STR = CMD_STR + "   FIRST_FAILURE SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SECOND_FAILURE SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SUBSEQUENT_FAILURE SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   DISABLE_UDP_TRAFFIC SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   ENABLE_LSP SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   DISABLE_CORTANA_SEARCH SMALLINT) " + Environment.NewLine;
            CMD_STR = CMD_STR + " AS " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN    " + Environment.NewLine;
            // The third selected column is INTERNET_NO_SERVER and the third INTO target is
            // SET_INTERNET_ON. Reordering either list would put values into the wrong outputs
            // without any error.
            CMD_STR = CMD_STR + "    SELECT  	RUN_STARTUP,SHOW_SYSTEM_TRAY,INTERNET_NO_SERVER,ENABLE_APP_BLOCKER,PROTECT_CLIENT,    " + Environment.NewLine;
            CMD_STR = CMD_STR + "    CLIENT_PWD,FIRST_FAILURE,SECOND_FAILURE,SUBSEQUENT_FAILURE,DISABLE_UDP_TRAFFIC, ENABLE_LSP,DISABLE_CORTANA_SEARCH    " + Environment.NewLine;
            CMD_STR = CMD_STR + "    FROM 	GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID    " + Environment.NewLine;
            CMD_STR = CMD_STR + "    INTO 	:RUN_STARTUP, :SHOW_SYSTEM_TRAY,:SET_INTERNET_ON,:ENABLE_APP_BLOCKER,:PROTECT_CLIENT,    " + Environment.NewLine;
            CMD_STR = CMD_STR + "    :CLIENT_PASSWORD,:FIRST_FAILURE,:SECOND_FAILURE,:SUBSEQUENT_FAILURE,:DISABLE_UDP_TRAFFIC, :ENABLE_LSP,:DISABLE_CORTANA_SEARCH;    " + Environment.NewLine;
            CMD_STR = CMD_STR + "    SUSPEND;    " + Environment.NewLine;
            CMD_STR = CMD_STR + "    END; ";
            return CMD_STR;
        }

        #endregion

        #endregion

        #region 2168 - ADD_ADDITIONAL_BYPASS_COLUMN_TO_OPERATOR_TABLE

        #region SP_UPDATE_OPERATOR_PUT
        /// <summary>
        /// Alters the procedure that adds an operator account. The insert also fills the five
        /// OPERATOR_OPERATIONS_ columns and the creation, access and days fields. It returns
        /// RET_VAL 1 when a row was inserted and 0 when an operator with that name already existed.
        /// </summary>
        public string SP_UPDATE_OPERATOR_PUT()
        {
            string CMD_STR;
            CMD_STR = " ALTER PROCEDURE OPERATOR_PUT( OPERATOR_NAME VARCHAR(90),OPERATOR_DESCRIPTION VARCHAR(50),OPERATOR_PASSWORD VARCHAR(256)," + Environment.NewLine;
            CMD_STR = CMD_STR + " OPERATOR_PERMISSIONS INTEGER,OPERATOR_OPERATIONS VARCHAR(256),TREEVIEW_WIDTH INTEGER,ALIAS_WIDTH INTEGER,COMPUTER_WIDTH INTEGER, " + Environment.NewLine;
            CMD_STR = CMD_STR + " IP_WIDTH INTEGER,  CONNECTION_WIDTH INTEGER,STATUS_WIDTH INTEGER)   RETURNS  ( RET_VAL INTEGER )   AS  " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE OPCOUNT INTEGER;  " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE OPERATOR_OPERATIONS_CW VARCHAR(255);  " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE OPERATOR_OPERATIONS_AP VARCHAR(255);  " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE OPERATOR_OPERATIONS_BC VARCHAR(255);  " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE OPERATOR_OPERATIONS_BR VARCHAR(255);  " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE OPERATOR_OPERATIONS_PM VARCHAR(255);  " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            // The five OPERATOR_OPERATIONS_ variables start as fixed runs of zeros of different
            // lengths, one per column. A new operator therefore starts with each of these columns
            // holding zeros, while the caller's OPERATOR_OPERATIONS goes unchanged into its own
            // column.
            CMD_STR = CMD_STR + " OPERATOR_OPERATIONS_CW ='00000000';  " + Environment.NewLine;
            CMD_STR = CMD_STR + " OPERATOR_OPERATIONS_AP ='000000000';  " + Environment.NewLine;
            CMD_STR = CMD_STR + " OPERATOR_OPERATIONS_BC ='0000000000000000000000000'; " + Environment.NewLine;
            CMD_STR = CMD_STR + " OPERATOR_OPERATIONS_BR ='000000000000000000000';  " + Environment.NewLine;
            CMD_STR = CMD_STR + " OPERATOR_OPERATIONS_PM ='000000';  " + Environment.NewLine;
            // The name match ignores case because UPPER is applied to both sides. If 'Admin'
            // exists, a call for 'ADMIN' or 'admin' counts 1 and inserts nothing. COUNT always
            // returns one row, so OPCOUNT is always set.
            CMD_STR = CMD_STR + " SELECT COUNT(OPERATOR_ID) FROM OPERATOR_TABLE WHERE UPPER(OPERATOR_NAME)=UPPER(:OPERATOR_NAME) INTO :OPCOUNT;  " + Environment.NewLine;
            CMD_STR = CMD_STR + " IF (OPCOUNT=0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + " INSERT INTO OPERATOR_TABLE ( OPERATOR_NAME,OPERATOR_DESCRIPTION,OPERATOR_PASSWORD,OPERATOR_PERMISSIONS,OPERATOR_OPERATIONS,  " + Environment.NewLine;
            CMD_STR = CMD_STR + " TREEVIEW_WIDTH, ALIAS_WIDTH,COMPUTER_WIDTH,IP_WIDTH,CONNECTION_WIDTH,STATUS_WIDTH,OPERATOR_OPERATIONS_CW,OPERATOR_OPERATIONS_AP,  " + Environment.NewLine;
            CMD_STR = CMD_STR + " OPERATOR_OPERATIONS_BC,OPERATOR_OPERATIONS_BR,OPERATOR_OPERATIONS_PM,CREATED_DATE,DAYS_MORE,LAST_ACCESSED )  " + Environment.NewLine;
            CMD_STR = CMD_STR + " VALUES ( :OPERATOR_NAME,:OPERATOR_DESCRIPTION,:OPERATOR_PASSWORD,:OPERATOR_PERMISSIONS,:OPERATOR_OPERATIONS,:TREEVIEW_WIDTH,  " + Environment.NewLine;
            CMD_STR = CMD_STR + " :ALIAS_WIDTH, :COMPUTER_WIDTH,:IP_WIDTH,:CONNECTION_WIDTH,:STATUS_WIDTH,:OPERATOR_OPERATIONS_CW,:OPERATOR_OPERATIONS_AP,:OPERATOR_OPERATIONS_BC, " + Environment.NewLine;
            // CREATED_DATE and LAST_ACCESSED both get the server's CURRENT_DATE at insert time,
            // and DAYS_MORE gets the literal 91. The caller supplies none of these.
            CMD_STR = CMD_STR + " :OPERATOR_OPERATIONS_BR, :OPERATOR_OPERATIONS_PM,CURRENT_DATE,91,CURRENT_DATE );  " + Environment.NewLine;
            CMD_STR = CMD_STR + " RET_VAL=1; " + Environment.NewLine;
            CMD_STR = CMD_STR + " END " + Environment.NewLine;
            CMD_STR = CMD_STR + " ELSE   " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN  " + Environment.NewLine;
            CMD_STR = CMD_STR + " RET_VAL=0; " + Environment.NewLine;
            CMD_STR = CMD_STR + " END  " + Environment.NewLine;
            // A single SUSPEND after the IF returns exactly one row, holding RET_VAL from
            // whichever branch ran.
            CMD_STR = CMD_STR + " SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + " END ";
            return CMD_STR;

        }
        #endregion

        #endregion

        #region 2171 - Vm machine blocking problem
        /// <summary>
        /// Adds the ETHERNET block column as NOT NULL with DEFAULT 0, so existing rows hold 0 in it
        /// and the all-zero checks in BLOCK_GET_STATUS_AP can still match them. It must run before
        /// the three block procedures below are altered, because each of them names ETHERNET.
        /// </summary>
        public string ALTER_BLOCK_TABLE()
        {
            string strQry = "ALTER TABLE BLOCK_TABLE ADD ETHERNET SMALLINT DEFAULT 0 NOT NULL;";
            return strQry;

        }

        /// <summary>
        /// Alters the procedure that reports one block status for an object: either one BLOCK_TABLE
        /// column, or one of four named device groups. The result starts at -2. A group reports -1,
        /// 0 or 1 only when every column in that group holds that same value. The procedure first
        /// creates the object's row if it is missing, so this reader also writes to the table.
        /// </summary>
        public string SP_BLOCK_GET_STATUS_AP()
        {
            String CMD_STR;
            CMD_STR = " ALTER PROCEDURE BLOCK_GET_STATUS_AP( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   OBJECT_ID INTEGER, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   OBJECT_TYPE INTEGER, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   COLUMN_NAME VARCHAR(20)) " + Environment.NewLine;

            CMD_STR = CMD_STR + " RETURNS( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   BLOCK_STATUS SMALLINT) " + Environment.NewLine;

            CMD_STR = CMD_STR + " AS " + Environment.NewLine;

            CMD_STR = CMD_STR + " DECLARE VARIABLE INTCOUNT INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE STRQRY VARCHAR(4000); " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE PER_COUNT INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE FIELD_NAME VARCHAR(31); " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "   /* Procedure body */ " + Environment.NewLine;
            // -2 is what BLOCK_STATUS holds until a check passes, for example a storage group
            // where USB is 1 and CD is 0.
            CMD_STR = CMD_STR + "   BLOCK_STATUS = -2; " + Environment.NewLine;
            // If no row exists for the pair, a row holding only OBJECT_ID and OBJECT_TYPE is
            // inserted, and its block columns take their column defaults. Because the count comes
            // first, a second call for the same pair does not insert again.
            CMD_STR = CMD_STR + "   SELECT COUNT(OBJECT_ID) FROM BLOCK_TABLE WHERE OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE INTO :INTCOUNT; " + Environment.NewLine;
            CMD_STR = CMD_STR + "   IF (INTCOUNT = 0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + " 	BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "       INSERT INTO BLOCK_TABLE " + Environment.NewLine;
            CMD_STR = CMD_STR + "        ( " + Environment.NewLine;
            CMD_STR = CMD_STR + "        OBJECT_ID, " + Environment.NewLine;
            CMD_STR = CMD_STR + "        OBJECT_TYPE " + Environment.NewLine;
            CMD_STR = CMD_STR + "        ) " + Environment.NewLine;
            CMD_STR = CMD_STR + "        VALUES " + Environment.NewLine;
            CMD_STR = CMD_STR + "        ( " + Environment.NewLine;
            CMD_STR = CMD_STR + "        :OBJECT_ID, " + Environment.NewLine;
            CMD_STR = CMD_STR + "        :OBJECT_TYPE " + Environment.NewLine;
            CMD_STR = CMD_STR + "        ); " + Environment.NewLine;
            CMD_STR = CMD_STR + "   	END  " + Environment.NewLine;
            // The four group names are compared exactly as written, so a caller must pass 'All
            // Devices', 'Storage Devices', 'Wireless Devices' or 'Ports' in this letter case. Any
            // other text, including a differently cased group name, is treated as a column name.
            CMD_STR = CMD_STR + "   IF (COLUMN_NAME <> 'All Devices' AND COLUMN_NAME <> 'Storage Devices' AND COLUMN_NAME <> 'Wireless Devices' AND COLUMN_NAME <> 'Ports') THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "   BEGIN " + Environment.NewLine;
            // The column name is checked against the system catalogue before use. Only a name that
            // exists as a BLOCK_TABLE column, after trimming and uppercasing, is copied into
            // FIELD_NAME: 'usb ' finds USB, while a name with no such column leaves FIELD_NAME
            // NULL and the procedure returns no row. TRIM drops the padding of the catalogue's
            // CHAR field so the name splices cleanly into the query.
            CMD_STR = CMD_STR + "        SELECT TRIM(RDB$FIELD_NAME) FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME = 'BLOCK_TABLE' " + Environment.NewLine;
            CMD_STR = CMD_STR + "        AND RDB$FIELD_NAME = UPPER(TRIM(:COLUMN_NAME)) INTO :FIELD_NAME; " + Environment.NewLine;
            CMD_STR = CMD_STR + "        IF (FIELD_NAME IS NOT NULL) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "        BEGIN " + Environment.NewLine;
            // A column name cannot be passed as a parameter, so the query is built as text. With
            // FIELD_NAME USB, OBJECT_ID 5 and OBJECT_TYPE 1, the string is SELECT USB FROM
            // BLOCK_TABLE WHERE OBJECT_ID =5 AND OBJECT_TYPE = 1. Its single value goes into
            // BLOCK_STATUS and is suspended as the one row.
            CMD_STR = CMD_STR + "        STRQRY = 'SELECT ' || :FIELD_NAME || ' FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "        EXECUTE STATEMENT (STRQRY) INTO :BLOCK_STATUS; " + Environment.NewLine;
            CMD_STR = CMD_STR + "        SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + "        END " + Environment.NewLine;
            CMD_STR = CMD_STR + "   END " + Environment.NewLine;
            CMD_STR = CMD_STR + "   ELSE " + Environment.NewLine;
            CMD_STR = CMD_STR + "   BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "        IF (COLUMN_NAME = 'All Devices') THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "        BEGIN " + Environment.NewLine;
            // All Devices covers nineteen columns: the eight storage columns, the three wireless
            // ones, the three port ones, plus IMAGING, PORTABLE, PRINTER, SOUND and ETHERNET. This
            // SQL literal spans three C# fragments, so the Environment.NewLine values fall inside
            // it and act only as whitespace between the AND terms of the executed query.
            CMD_STR = CMD_STR + "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND USB = -1 AND CD = -1 AND FLOPPY = -1 AND TAPE = -1 AND " + Environment.NewLine;
            CMD_STR = CMD_STR + "             EXT_HARD_DRIVES = -1 AND FIREWIRE = -1 AND SD = -1 AND MMC = -1 AND BLUETOOTH = -1 AND INFRARED = -1 AND WIFI = -1 AND SERIAL = -1 AND PARALLEL = -1 AND COM_PORT = -1 AND " + Environment.NewLine;
            CMD_STR = CMD_STR + "             IMAGING = -1 AND PORTABLE = -1 AND PRINTER = -1 AND SOUND = -1 AND ETHERNET=-1'; " + Environment.NewLine;
            CMD_STR = CMD_STR + "              " + Environment.NewLine;
            // EXECUTE STATEMENT with INTO expects a single row. COUNT(*) always returns exactly
            // one, so PER_COUNT is set on every pass.
            CMD_STR = CMD_STR + "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT; " + Environment.NewLine;
            CMD_STR = CMD_STR + "              " + Environment.NewLine;
            // A passing check suspends a row at once, and the checks after it still run. One row
            // cannot be uniform at two values, so with one BLOCK_TABLE row per object at most one
            // check per group passes and the caller gets at most one row. For All Devices only -1
            // and 0 are tested, so an object with all nineteen columns at 1 returns no row here.
            CMD_STR = CMD_STR + "             IF (PER_COUNT > 0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "             BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  BLOCK_STATUS = -1; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + "             END " + Environment.NewLine;
            CMD_STR = CMD_STR + "              " + Environment.NewLine;
            CMD_STR = CMD_STR + "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND USB = 0 AND CD = 0 AND FLOPPY = 0 AND TAPE = 0 AND " + Environment.NewLine;
            CMD_STR = CMD_STR + "             EXT_HARD_DRIVES = 0 AND FIREWIRE = 0 AND SD = 0 AND MMC = 0 AND BLUETOOTH = 0 AND INFRARED = 0 AND WIFI = 0 AND SERIAL = 0 AND PARALLEL = 0 AND COM_PORT = 0 AND " + Environment.NewLine;
            CMD_STR = CMD_STR + "             IMAGING = 0 AND PORTABLE = 0 AND PRINTER = 0 AND SOUND = 0 AND ETHERNET=0'; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT; " + Environment.NewLine;
            CMD_STR = CMD_STR + "              " + Environment.NewLine;
            CMD_STR = CMD_STR + "             IF (PER_COUNT > 0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "             BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  BLOCK_STATUS = 0; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + "             END " + Environment.NewLine;
            CMD_STR = CMD_STR + "        END " + Environment.NewLine;
            // Storage Devices is the eight-column subset. Unlike All Devices, it also tests for
            // all columns at 1, so -1, 0 and 1 are all possible results, with no row returned for
            // mixed values.
            CMD_STR = CMD_STR + "        IF (COLUMN_NAME = 'Storage Devices') THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "        BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND USB = -1 AND CD = -1 AND FLOPPY = -1 AND TAPE = -1 AND EXT_HARD_DRIVES = -1 AND FIREWIRE = -1 AND SD = -1 AND MMC = -1 '; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT; " + Environment.NewLine;
            CMD_STR = CMD_STR + "              " + Environment.NewLine;
            CMD_STR = CMD_STR + "             IF (PER_COUNT > 0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "             BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  BLOCK_STATUS = -1; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + "             END " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND USB = 0 AND CD = 0 AND FLOPPY = 0 AND TAPE = 0 AND EXT_HARD_DRIVES = 0 AND FIREWIRE = 0 AND SD = 0 AND MMC = 0 '; " + Environment.NewLine;
            CMD_STR = CMD_STR + "              " + Environment.NewLine;
            CMD_STR = CMD_STR + "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT; " + Environment.NewLine;
            CMD_STR = CMD_STR + "              " + Environment.NewLine;
            CMD_STR = CMD_STR + "             IF (PER_COUNT > 0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "             BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  BLOCK_STATUS = 0; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + "             END " + Environment.NewLine;
            CMD_STR = CMD_STR + "              " + Environment.NewLine;
            // The all-1 check is run last, after the -1 and 0 checks. The conditions exclude each
            // other, so this order does not change which one passes.
            CMD_STR = CMD_STR + "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND USB = 1 AND CD = 1 AND FLOPPY = 1 AND TAPE = 1 AND EXT_HARD_DRIVES = 1 AND FIREWIRE = 1 AND SD = 1 AND MMC = 1 '; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT; " + Environment.NewLine;
            CMD_STR = CMD_STR + "              " + Environment.NewLine;
            CMD_STR = CMD_STR + "             IF (PER_COUNT > 0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "             BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  BLOCK_STATUS = 1; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + "             END " + Environment.NewLine;
            CMD_STR = CMD_STR + "        END " + Environment.NewLine;
            // Wireless Devices is the BLUETOOTH, INFRARED and WIFI trio, tested in the same -1, 0,
            // 1 order. Each literal again contains a line break inside the SQL text, which the
            // server reads as whitespace.
            CMD_STR = CMD_STR + "        IF (COLUMN_NAME = 'Wireless Devices') THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "        BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND " + Environment.NewLine;
            CMD_STR = CMD_STR + "             BLUETOOTH = -1 AND INFRARED = -1 AND WIFI = -1'; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "             IF (PER_COUNT > 0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "             BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  BLOCK_STATUS = -1; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + "             END " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND " + Environment.NewLine;
            CMD_STR = CMD_STR + "             BLUETOOTH = 0 AND INFRARED = 0 AND WIFI = 0'; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "             IF (PER_COUNT > 0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "             BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  BLOCK_STATUS = 0; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + "             END " + Environment.NewLine;
            CMD_STR = CMD_STR + "              " + Environment.NewLine;
            CMD_STR = CMD_STR + "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND " + Environment.NewLine;
            CMD_STR = CMD_STR + "             BLUETOOTH = 1 AND INFRARED = 1 AND WIFI = 1'; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "             IF (PER_COUNT > 0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "             BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  BLOCK_STATUS = 1; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + "             END " + Environment.NewLine;
            CMD_STR = CMD_STR + "        END " + Environment.NewLine;
            // Ports is the SERIAL, PARALLEL and COM_PORT trio. For example, a row with SERIAL 0,
            // PARALLEL 0 and COM_PORT 0 passes only the second check and returns 0.
            CMD_STR = CMD_STR + "        IF (COLUMN_NAME = 'Ports') THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "        BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND SERIAL = -1 AND PARALLEL = -1 AND COM_PORT = -1'; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "             IF (PER_COUNT > 0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "             BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  BLOCK_STATUS = -1; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + "             END " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND SERIAL = 0 AND PARALLEL = 0  AND COM_PORT = 0'; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "             IF (PER_COUNT > 0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "             BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  BLOCK_STATUS = 0; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + "             END " + Environment.NewLine;
            CMD_STR = CMD_STR + "             STRQRY = 'SELECT COUNT(*) FROM BLOCK_TABLE WHERE OBJECT_ID =' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE || ' AND SERIAL = 1 AND PARALLEL = 1 AND COM_PORT = 1'; " + Environment.NewLine;
            CMD_STR = CMD_STR + "             EXECUTE STATEMENT (STRQRY) INTO :PER_COUNT; " + Environment.NewLine;
            CMD_STR = CMD_STR + "             IF (PER_COUNT > 0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "             BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  BLOCK_STATUS = 1; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + "             END " + Environment.NewLine;
            CMD_STR = CMD_STR + "        END " + Environment.NewLine;
            CMD_STR = CMD_STR + "   END " + Environment.NewLine;
            // No SUSPEND follows the last branch, so when nothing matched, a SELECT from this
            // procedure yields no row at all.
            CMD_STR = CMD_STR + "  END; ";

            return CMD_STR;

        }

        /// <summary>
        /// Alters the procedure that writes block status values for a group (OBJECT_TYPE 0) or for
        /// a single object of any other type, keeping a group's computers in line with the group.
        /// BLOCK_STATUS is stored as given, so the caller picks the value, such as the -1, 0 or 1
        /// that BLOCK_GET_STATUS_AP tests for.
        /// </summary>
        public string SP_BLOCK_SET_STATUS_AP()
        {
            String CMD_STR;
            CMD_STR = " ALTER PROCEDURE BLOCK_SET_STATUS_AP( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   OBJECT_ID INTEGER, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   OBJECT_TYPE INTEGER, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   COLUMN_NAME VARCHAR(20), " + Environment.NewLine;
            CMD_STR = CMD_STR + "   BLOCK_STATUS SMALLINT) " + Environment.NewLine;

            CMD_STR = CMD_STR + " AS " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE AP_SERVERMODE SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE STRQRY VARCHAR(4000); " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE GP_ID INTEGER; " + Environment.NewLine;
            // The device variables hold the group row's values between the read-back SELECT and
            // the UPDATE that copies them to the group's computers. Their names match the columns
            // one to one.
            CMD_STR = CMD_STR + " DECLARE VARIABLE USB SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE CD SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE FLOPPY SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE TAPE SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE EXT_HARD_DRIVES SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE FIXEDDISK SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE FIREWIRE SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE SD SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE MMC SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE BLUETOOTH SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE INFRARED SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE WIFI SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE SERIAL SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE PARALLEL SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE IMAGING SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE PORTABLE SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE PRINTER SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE COM_PORT SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE SOUND SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE ETHERNET SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE ALL_USB SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE OBJECT_EXIST SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE FIELD_NAME VARCHAR(31); " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            // The server mode test sits inside a SQL comment that ends just after ELSE. The server
            // ignores it, and the BEGIN block that follows runs on every call.
            CMD_STR = CMD_STR + " /*SELECT APP_SERVER_MOD FROM SETTINGS_TABLE INTO :AP_SERVERMODE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "      IF (AP_SERVERMODE = 1) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "      BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "        USER MODE  " + Environment.NewLine;
            CMD_STR = CMD_STR + "         SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + "      END " + Environment.NewLine;
            CMD_STR = CMD_STR + "      ELSE*/ " + Environment.NewLine;
            CMD_STR = CMD_STR + "      BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "       /* SYSTEM MODE */ " + Environment.NewLine;
            // As in the reader, a missing row for the pair is created first, so the UPDATE
            // statements below always have a row to change.
            CMD_STR = CMD_STR + "       SELECT COUNT(OBJECT_ID) FROM BLOCK_TABLE WHERE OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE INTO :OBJECT_EXIST; " + Environment.NewLine;
            CMD_STR = CMD_STR + "       IF(OBJECT_EXIST =0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "       BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "       INSERT INTO BLOCK_TABLE (OBJECT_ID,OBJECT_TYPE) VALUES (:OBJECT_ID,:OBJECT_TYPE); " + Environment.NewLine;
            CMD_STR = CMD_STR + "       END " + Environment.NewLine;
            CMD_STR = CMD_STR + "        " + Environment.NewLine;
            // OBJECT_TYPE 0 is the group case: after the group row is changed, its values are
            // pushed down to its computers. Every other type, including 1, takes the ELSE branch,
            // which changes only the object's own row.
            CMD_STR = CMD_STR + "          IF (OBJECT_TYPE = 0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "          BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  " + Environment.NewLine;
            // Group names are compared after UPPER, so 'All Devices', 'ALL DEVICES' and 'all
            // devices' all choose this branch. All nineteen columns get the same value.
            CMD_STR = CMD_STR + "               IF (UPPER(COLUMN_NAME) = 'ALL DEVICES') THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "               BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    UPDATE BLOCK_TABLE SET USB = :BLOCK_STATUS, CD = :BLOCK_STATUS, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    FLOPPY = :BLOCK_STATUS, TAPE = :BLOCK_STATUS, EXT_HARD_DRIVES = :BLOCK_STATUS, FIREWIRE = :BLOCK_STATUS, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    SD = :BLOCK_STATUS, MMC = :BLOCK_STATUS, BLUETOOTH = :BLOCK_STATUS, INFRARED = :BLOCK_STATUS, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    WIFI = :BLOCK_STATUS, SERIAL = :BLOCK_STATUS, PARALLEL = :BLOCK_STATUS, COM_PORT = :BLOCK_STATUS, IMAGING = :BLOCK_STATUS, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    PORTABLE = :BLOCK_STATUS, PRINTER = :BLOCK_STATUS, SOUND = :BLOCK_STATUS,ETHERNET=:BLOCK_STATUS " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    WHERE " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    OBJECT_ID = :OBJECT_ID " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    AND " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    OBJECT_TYPE=:OBJECT_TYPE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "               END " + Environment.NewLine;
            // Storage Devices writes the same eight columns that the reader tests for this group,
            // so a value set here reads back as that value.
            CMD_STR = CMD_STR + "               IF (UPPER(COLUMN_NAME) = 'STORAGE DEVICES') THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "               BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    UPDATE BLOCK_TABLE SET USB = :BLOCK_STATUS, CD = :BLOCK_STATUS, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    FLOPPY = :BLOCK_STATUS, TAPE = :BLOCK_STATUS, EXT_HARD_DRIVES = :BLOCK_STATUS, FIREWIRE = :BLOCK_STATUS, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    SD = :BLOCK_STATUS, MMC = :BLOCK_STATUS WHERE  OBJECT_ID = :OBJECT_ID " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    AND " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    OBJECT_TYPE=:OBJECT_TYPE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "               END " + Environment.NewLine;
            // Wireless Devices writes BLUETOOTH, INFRARED and WIFI; Ports below writes SERIAL,
            // PARALLEL and COM_PORT. The branches are separate IFs, but the names differ, so only
            // one runs.
            CMD_STR = CMD_STR + "               IF (UPPER(COLUMN_NAME) = 'WIRELESS DEVICES') THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "               BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    UPDATE BLOCK_TABLE SET BLUETOOTH = :BLOCK_STATUS, INFRARED = " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    :BLOCK_STATUS, WIFI = :BLOCK_STATUS WHERE  OBJECT_ID = :OBJECT_ID " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    AND " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    OBJECT_TYPE=:OBJECT_TYPE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "               END " + Environment.NewLine;
            CMD_STR = CMD_STR + "               IF (UPPER(COLUMN_NAME) = 'PORTS') THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "               BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    UPDATE BLOCK_TABLE SET SERIAL = :BLOCK_STATUS, PARALLEL = " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    :BLOCK_STATUS, COM_PORT = :BLOCK_STATUS WHERE  OBJECT_ID = :OBJECT_ID " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    AND " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    OBJECT_TYPE=:OBJECT_TYPE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "               END " + Environment.NewLine;
            // Any other name is looked up in the catalogue just as in the reader. With FIELD_NAME
            // WIFI, BLOCK_STATUS -1, OBJECT_ID 3 and OBJECT_TYPE 0, the statement is UPDATE
            // BLOCK_TABLE SET WIFI = -1 WHERE OBJECT_ID = 3 AND OBJECT_TYPE = 0. A name with no
            // such column leaves FIELD_NAME NULL and nothing is written, but the propagation and
            // flag updates below still run.
            CMD_STR = CMD_STR + "               IF (UPPER(COLUMN_NAME) <> 'ALL DEVICES' AND UPPER(COLUMN_NAME) <> 'STORAGE DEVICES' AND UPPER(COLUMN_NAME) <> 'WIRELESS DEVICES' AND UPPER(COLUMN_NAME) <> 'PORTS') THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "               BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    SELECT TRIM(RDB$FIELD_NAME) FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME = 'BLOCK_TABLE' " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    AND RDB$FIELD_NAME = UPPER(TRIM(:COLUMN_NAME)) INTO :FIELD_NAME; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    IF (FIELD_NAME IS NOT NULL) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    STRQRY = 'UPDATE BLOCK_TABLE SET ' || :FIELD_NAME || ' = ' || " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    :BLOCK_STATUS || ' WHERE OBJECT_ID = ' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    EXECUTE STATEMENT (STRQRY); " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    END " + Environment.NewLine;
            CMD_STR = CMD_STR + "               END " + Environment.NewLine;
            CMD_STR = CMD_STR + "               /* " + Environment.NewLine;
            CMD_STR = CMD_STR + "               UPDATES ALL SYSTEM BLOCKS CORRESPONDING TO GROUP BLOCKS " + Environment.NewLine;
            CMD_STR = CMD_STR + "               */ " + Environment.NewLine;
            // The group's row is read back in full and copied to the OBJECT_TYPE 1 rows of every
            // computer whose COMPUTER_TABLE.GROUP_ID is this group. FIXEDDISK and ALL_USB are read
            // but are not in the SET list, so computer rows keep their own values for those two.
            // This is an UPDATE, so a computer without a BLOCK_TABLE row gets nothing.
            CMD_STR = CMD_STR + "                    SELECT USB, CD, FLOPPY, TAPE,  EXT_HARD_DRIVES, FIXEDDISK, FIREWIRE, SD, MMC, BLUETOOTH, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    INFRARED, WIFI, SERIAL, PARALLEL, IMAGING, PORTABLE, PRINTER, COM_PORT, SOUND,ETHERNET, ALL_USB " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    FROM BLOCK_TABLE WHERE OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE INTO :USB, :CD, :FLOPPY, :TAPE,  :EXT_HARD_DRIVES, :FIXEDDISK, :FIREWIRE, :SD, :MMC, :BLUETOOTH, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                   :INFRARED, :WIFI, :SERIAL, :PARALLEL, :IMAGING, :PORTABLE, :PRINTER, :COM_PORT, :SOUND,:ETHERNET, :ALL_USB; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    UPDATE BLOCK_TABLE SET USB = :USB, CD = :CD, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    FLOPPY = :FLOPPY, TAPE = :TAPE, EXT_HARD_DRIVES = :EXT_HARD_DRIVES, FIREWIRE = :FIREWIRE, BLUETOOTH = :BLUETOOTH, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    SD = :SD, MMC = :MMC, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    INFRARED = :INFRARED, WIFI = :WIFI, SERIAL = :SERIAL, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    PARALLEL = :PARALLEL, COM_PORT = :COM_PORT, IMAGING = :IMAGING, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    PORTABLE = :PORTABLE, PRINTER = :PRINTER, SOUND = :SOUND,ETHERNET=:ETHERNET " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    WHERE OBJECT_TYPE=1 AND  OBJECT_ID IN (SELECT COMPUTER_ID FROM " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    COMPUTER_TABLE WHERE GROUP_ID = :OBJECT_ID); " + Environment.NewLine;
            // The group is marked as using group settings, and each of its computers is marked as
            // not using its own. BLOCK_GET_ALL_AP reads that computer flag to decide whether a
            // computer gets the group row.
            CMD_STR = CMD_STR + "               UPDATE GROUP_TABLE " + Environment.NewLine;
            CMD_STR = CMD_STR + "               SET " + Environment.NewLine;
            CMD_STR = CMD_STR + "               ENABLE_GROUP_SETTINGS = 1 " + Environment.NewLine;
            CMD_STR = CMD_STR + "               WHERE " + Environment.NewLine;
            CMD_STR = CMD_STR + "               GROUP_ID = :OBJECT_ID; " + Environment.NewLine;
            CMD_STR = CMD_STR + "               UPDATE COMPUTER_TABLE " + Environment.NewLine;
            CMD_STR = CMD_STR + "               SET " + Environment.NewLine;
            CMD_STR = CMD_STR + "               ENABLE_COMPUTER_SETTINGS = 0 " + Environment.NewLine;
            CMD_STR = CMD_STR + "               WHERE " + Environment.NewLine;
            CMD_STR = CMD_STR + "               GROUP_ID = :OBJECT_ID; " + Environment.NewLine;
            CMD_STR = CMD_STR + "               SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + "          END " + Environment.NewLine;
            CMD_STR = CMD_STR + "          ELSE " + Environment.NewLine;
            CMD_STR = CMD_STR + "          BEGIN " + Environment.NewLine;
            // The ELSE branch runs the same name dispatch against the given object's row only.
            // Nothing is copied to any other row.
            CMD_STR = CMD_STR + "               IF (UPPER(COLUMN_NAME) = 'ALL DEVICES') THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "               BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    UPDATE BLOCK_TABLE SET USB = :BLOCK_STATUS, CD = :BLOCK_STATUS, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    FLOPPY = :BLOCK_STATUS, TAPE = :BLOCK_STATUS, EXT_HARD_DRIVES = :BLOCK_STATUS, FIREWIRE = :BLOCK_STATUS, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    SD = :BLOCK_STATUS, MMC = :BLOCK_STATUS, BLUETOOTH = :BLOCK_STATUS, INFRARED = :BLOCK_STATUS, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    WIFI = :BLOCK_STATUS, SERIAL = :BLOCK_STATUS, PARALLEL = :BLOCK_STATUS, COM_PORT = :BLOCK_STATUS, IMAGING = :BLOCK_STATUS, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    PORTABLE = :BLOCK_STATUS, PRINTER = :BLOCK_STATUS, SOUND = :BLOCK_STATUS,ETHERNET=:BLOCK_STATUS WHERE " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    OBJECT_ID = :OBJECT_ID " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    AND " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    OBJECT_TYPE=:OBJECT_TYPE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "               END " + Environment.NewLine;
            CMD_STR = CMD_STR + "               IF (UPPER(COLUMN_NAME) = 'STORAGE DEVICES') THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "               BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    UPDATE BLOCK_TABLE SET USB = :BLOCK_STATUS, CD = :BLOCK_STATUS, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    FLOPPY = :BLOCK_STATUS, TAPE = :BLOCK_STATUS, EXT_HARD_DRIVES = :BLOCK_STATUS, FIREWIRE = :BLOCK_STATUS, SD = :BLOCK_STATUS, MMC = :BLOCK_STATUS WHERE OBJECT_ID = :OBJECT_ID " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    AND " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    OBJECT_TYPE=:OBJECT_TYPE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "               END " + Environment.NewLine;
            CMD_STR = CMD_STR + "               IF (UPPER(COLUMN_NAME) = 'WIRELESS DEVICES') THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "               BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    UPDATE BLOCK_TABLE SET BLUETOOTH = :BLOCK_STATUS, INFRARED = " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    :BLOCK_STATUS, WIFI = :BLOCK_STATUS WHERE OBJECT_ID = :OBJECT_ID " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    AND " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    OBJECT_TYPE=:OBJECT_TYPE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "               END " + Environment.NewLine;
            CMD_STR = CMD_STR + "               IF (UPPER(COLUMN_NAME) = 'PORTS') THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "               BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     UPDATE BLOCK_TABLE SET SERIAL = :BLOCK_STATUS, PARALLEL = " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    :BLOCK_STATUS, COM_PORT = :BLOCK_STATUS WHERE OBJECT_ID = :OBJECT_ID " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    AND " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    OBJECT_TYPE=:OBJECT_TYPE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "               END " + Environment.NewLine;
            CMD_STR = CMD_STR + "               IF (UPPER(COLUMN_NAME) <> 'ALL DEVICES' AND UPPER(COLUMN_NAME) <> 'STORAGE DEVICES' AND UPPER(COLUMN_NAME) <> 'WIRELESS DEVICES' AND UPPER(COLUMN_NAME) <> 'PORTS') THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "               BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    SELECT TRIM(RDB$FIELD_NAME) FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME = 'BLOCK_TABLE' " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    AND RDB$FIELD_NAME = UPPER(TRIM(:COLUMN_NAME)) INTO :FIELD_NAME; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    IF (FIELD_NAME IS NOT NULL) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    STRQRY = 'UPDATE BLOCK_TABLE SET ' || :FIELD_NAME || ' = ' || " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    :BLOCK_STATUS || ' WHERE  OBJECT_ID = ' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    EXECUTE STATEMENT (STRQRY); " + Environment.NewLine;
            CMD_STR = CMD_STR + "                    END " + Environment.NewLine;
            CMD_STR = CMD_STR + "               END " + Environment.NewLine;
            // The object id is then used as a COMPUTER_ID, and that computer is flagged as using
            // its own settings. After this, BLOCK_GET_ALL_AP returns this row for it instead of
            // its group's row.
            CMD_STR = CMD_STR + "               UPDATE COMPUTER_TABLE SET ENABLE_COMPUTER_SETTINGS = 1 " + Environment.NewLine;
            CMD_STR = CMD_STR + "               WHERE COMPUTER_ID = :OBJECT_ID; " + Environment.NewLine;
            CMD_STR = CMD_STR + "               SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + "          END " + Environment.NewLine;
            CMD_STR = CMD_STR + "     END " + Environment.NewLine;
            CMD_STR = CMD_STR + " END; ";

            return CMD_STR;
        }
        
        /// <summary>
        /// Alters the procedure that returns every block column for the settings in force for a
        /// computer or a group, now including ETHERNET. It returns the group's row when the
        /// computer follows its group, the computer's own row otherwise, or the group's row
        /// directly when no computer is given.
        /// </summary>
        public string SP_BLOCK_GET_ALL_AP()
        {
            String CMD_STR;
            CMD_STR = " ALTER PROCEDURE BLOCK_GET_ALL_AP( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   GROUP_ID INTEGER, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   COMPUTER_ID INTEGER) " + Environment.NewLine;
            CMD_STR = CMD_STR + " RETURNS( " + Environment.NewLine;
            CMD_STR = CMD_STR + "   UNKNOWNDEVICE SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   USB SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   CD SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   FLOPPY SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   TAPE SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   FIREWIRE SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   EXT_HARD_DRIVES SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SD SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   MMC SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   BLUETOOTH SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   INFRARED SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   WIFI SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SERIAL SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   PARALLEL SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   FIXEDDISK SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   IMAGING SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   PORTABLE SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   PRINTER SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   COM_PORT SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   SOUND SMALLINT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   ETHERNET SMALLINT) " + Environment.NewLine;
            CMD_STR = CMD_STR + " AS " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE GRP_ID INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            // GRP_ID starts at 0 and changes only when the computer row exists with
            // ENABLE_COMPUTER_SETTINGS 0. Computer 12 in group 3 with the flag at 0 gives GRP_ID 3
            // and the group's row. With the flag at 1 no row matches, GRP_ID stays 0 and computer
            // 12's own row is read. A NULL or 0 GROUP_ID also leads to the computer's own row.
            CMD_STR = CMD_STR + "    GRP_ID = 0; " + Environment.NewLine;
            CMD_STR = CMD_STR + "    IF (COMPUTER_ID <> 0 ) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "    BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "         SELECT GROUP_ID FROM COMPUTER_TABLE WHERE ENABLE_COMPUTER_SETTINGS = 0 " + Environment.NewLine;
            CMD_STR = CMD_STR + "               AND COMPUTER_ID = :COMPUTER_ID INTO :GRP_ID; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                 IF (GRP_ID <> 0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                 BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SELECT " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  UNKNOWNDEVICE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  USB, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  CD, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  FLOPPY, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  TAPE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  EXT_HARD_DRIVES, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  FIREWIRE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SD, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  MMC, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  BLUETOOTH, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  INFRARED, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  WIFI, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SERIAL, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  PARALLEL, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  FIXEDDISK, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  IMAGING, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  PORTABLE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  PRINTER, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  COM_PORT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SOUND, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  ETHERNET " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  FROM " + Environment.NewLine;
            // Group rows are stored with OBJECT_TYPE 0, matching the group branch of
            // BLOCK_SET_STATUS_AP.
            CMD_STR = CMD_STR + "                  BLOCK_TABLE WHERE OBJECT_ID = :GRP_ID AND OBJECT_TYPE=0 " + Environment.NewLine;
            // Values are bound by name through INTO, so the caller sees columns in RETURNS order,
            // where FIREWIRE comes before EXT_HARD_DRIVES, not in SELECT order.
            CMD_STR = CMD_STR + "                  INTO :UNKNOWNDEVICE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :USB, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :CD, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :FLOPPY, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :TAPE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :EXT_HARD_DRIVES, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :FIREWIRE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :SD, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :MMC, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :BLUETOOTH, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :INFRARED, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :WIFI, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :SERIAL, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :PARALLEL, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :FIXEDDISK, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :IMAGING, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :PORTABLE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :PRINTER, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :COM_PORT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :SOUND, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :ETHERNET; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                 END " + Environment.NewLine;
            CMD_STR = CMD_STR + "                 ELSE " + Environment.NewLine;
            CMD_STR = CMD_STR + "                 BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SELECT " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  UNKNOWNDEVICE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  USB, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  CD, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  FLOPPY, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  TAPE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  EXT_HARD_DRIVES, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  FIREWIRE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SD, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  MMC, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  BLUETOOTH, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  INFRARED, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  WIFI, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SERIAL, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  PARALLEL, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  FIXEDDISK, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  IMAGING, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  PORTABLE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  PRINTER, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  COM_PORT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SOUND, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  ETHERNET " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  FROM " + Environment.NewLine;
            // Computer rows use OBJECT_TYPE 1, the type that BLOCK_SET_STATUS_AP copies group
            // values into.
            CMD_STR = CMD_STR + "                      BLOCK_TABLE WHERE OBJECT_ID = :COMPUTER_ID AND OBJECT_TYPE=1 " + Environment.NewLine;
            CMD_STR = CMD_STR + "                      INTO :UNKNOWNDEVICE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :USB, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :CD, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :FLOPPY, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :TAPE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :EXT_HARD_DRIVES, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :FIREWIRE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :SD, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :MMC, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :BLUETOOTH, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :INFRARED, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :WIFI, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :SERIAL, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :PARALLEL, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :FIXEDDISK, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :IMAGING, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :PORTABLE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :PRINTER, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :COM_PORT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :SOUND, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :ETHERNET; " + Environment.NewLine;
            CMD_STR = CMD_STR + "                 END  " + Environment.NewLine;
            // COMPUTER_ID 0 means no computer, so GROUP_ID is used directly: GROUP_ID 3 with
            // COMPUTER_ID 0 returns group 3's row.
            CMD_STR = CMD_STR + "    END " + Environment.NewLine;
            CMD_STR = CMD_STR + "    ELSE " + Environment.NewLine;
            CMD_STR = CMD_STR + "    BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SELECT " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  UNKNOWNDEVICE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  USB, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  CD, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  FLOPPY, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  TAPE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  EXT_HARD_DRIVES, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  FIREWIRE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SD, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  MMC, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  BLUETOOTH, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  INFRARED, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  WIFI, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SERIAL, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  PARALLEL, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  FIXEDDISK, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  IMAGING, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  PORTABLE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  PRINTER, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  COM_PORT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  SOUND, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  ETHERNET " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  FROM " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  BLOCK_TABLE WHERE OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=0 " + Environment.NewLine;
            CMD_STR = CMD_STR + "                  INTO :UNKNOWNDEVICE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :USB, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :CD, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :FLOPPY, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :TAPE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :EXT_HARD_DRIVES, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :FIREWIRE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :SD, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :MMC, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :BLUETOOTH, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :INFRARED, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :WIFI, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :SERIAL, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :PARALLEL, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :FIXEDDISK, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :IMAGING, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :PORTABLE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :PRINTER, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :COM_PORT, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :SOUND, " + Environment.NewLine;
            CMD_STR = CMD_STR + "                     :ETHERNET; " + Environment.NewLine;
            CMD_STR = CMD_STR + "    END " + Environment.NewLine;
            // One SUSPEND after all branches returns exactly one row. If the chosen BLOCK_TABLE
            // row does not exist, the outputs keep their starting NULLs, so the caller gets a row
            // of NULLs rather than no row.
            CMD_STR = CMD_STR + "   SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + " END; ";
            return CMD_STR;
        }

        #endregion

        #region 2199 - FCD - COPY SETTINGS - BYEPASS - HTTPS EDGE

        /// <summary>
        /// Alters the procedure that copies one kind of group setting from SOURCE to DESTINATION,
        /// with SETTING choosing the kind; this version adds case 9 for the HTTPS filter mode. Each
        /// case is a separate IF, and a given value matches at most one. Values 5, below 1 and
        /// above 9 match none, so nothing is copied while RET_VAL still becomes 1.
        /// </summary>
        public string SP_COPY_SET_SETTINGS_BC()
        {
            string CMD_STR;
            CMD_STR = " ALTER PROCEDURE COPY_SET_SETTING_BC( SETTING INTEGER, SOURCE INTEGER, " + Environment.NewLine;
            CMD_STR = CMD_STR + "   DESTINATION INTEGER, GROUP_TYPE INTEGER)RETURNS( RET_VAL INTEGER) " + Environment.NewLine;
            CMD_STR = CMD_STR + " AS " + Environment.NewLine;
            // Each variable holds a copied value between its SELECT and the matching INSERT or
            // UPDATE. Types follow the columns they carry, so a column type change needs the
            // matching declaration changed too.
            CMD_STR = CMD_STR + " DECLARE VARIABLE EXE_ID INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE URL_ID INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE DAILY_WEEKLY_MONTHLY SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE DAILY_WEEKLY SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE WEEKDAYS SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE MONTHS SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE SCH_TYPE SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE SCHEDULER_TYPE SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE INTERNET_STATE SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE START_TIME TIME; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE STOP_TIME TIME; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE SCH_TIME TIME; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE PORT_NUMBER INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE FILTER_TYPE INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE PORT_TYPE VARCHAR(30); " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE APPBLOCKER_MESSAGE VARCHAR(255); " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE BLOCKED_URL_MESSAGE VARCHAR(255); " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE AVOID_IMAGE_FILTER SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE DISABLE_STYLE_FILTER SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE BLOCK_DOWNLOADS SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE BLOCK_AUDIO_DOWNLOADS SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE BLOCK_VIDEO_DOWNLOADS SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE ALWAYS_BLOCK_PORT SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE DISABLE_APP_MESSAGE SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE DISABLE_URL_MESSAGE SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE EXE_NAME VARCHAR(100); " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE EXE_DESC VARCHAR(150); " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE TIMER_STARTTIME TIMESTAMP; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE TIMER_PERIOD TIMESTAMP; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE ENABLE_GROUP_SETTINGS SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE PREV_SCHEDULE_TYPE INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE SCHEDULE_TYPE INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE TIMER_TYPE INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE ON_INTERNET SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE RUN_STARTUP SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE SHOW_SYSTEM_TRAY SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE SET_INTERNET_ON SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE PROTECT_CLIENT SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE CLIENT_PASSWORD VARCHAR(20); " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE ENABLE_APP_BLOCKER SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE DEVICE_LOCK INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE ENABLE SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE TEMP_GROUP_ID INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE GROUP_SHT_MESSAGE VARCHAR(255); " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE GROUP_SHT_TIME INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE GROUP_DISPLAY_URL VARCHAR(200); " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE CUSTOM_SCHEDULE SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE GROUP_SCHEDULER_ID INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE GROUP_SCHEDULER_ID2 INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE URL_FILTER_MESSAGE VARCHAR(255); " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE ENABLE_URL_MESSAGE SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE REDIRECT_URL VARCHAR(255); " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE EXECOUNT INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE BYEPASS_EXE_NAME VARCHAR(100); " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE BYEPASS_EXE_DESC VARCHAR(150); " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE CATEGORY_COUNT INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE CATEGORY_ID INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE FILTER_STATUS SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE QUOTA INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE QUOTA_MESSAGE VARCHAR(100); " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE QUOTA_SESSION INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE QUOTA_ON SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE TEMP_QUOTA INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE USER_NOTIFICATION SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE TEMP_QUOTA_DATE DATE; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE NOTIFY_TIME INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE GROUP_CATEGORY_ID INTEGER; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE ENABLE_CATEGORY_FILTER SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE CATEGORY_FILTER_MESSAGE VARCHAR(255); " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE CF_MESSAGE_TYPE SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE CF_REDIRECT_URL VARCHAR(255); " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE BLOCKED_CATEGORY_ID SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " DECLARE VARIABLE HTTPS_MODE SMALLINT; " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            // RET_VAL starts at 0 and becomes 1 only inside the block that runs when SOURCE names
            // a group of the given GROUP_TYPE. For an unknown source TEMP_GROUP_ID stays NULL, the
            // whole block is skipped, no row is suspended and nothing is deleted from the
            // destination.
            CMD_STR = CMD_STR + " RET_VAL = 0; " + Environment.NewLine;
            CMD_STR = CMD_STR + " SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID =:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :TEMP_GROUP_ID; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + " IF (TEMP_GROUP_ID IS NOT NULL) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + " /*  COPYING SETTINGS OF A GROUP TO DESTINATION GROUP*/ " + Environment.NewLine;
            CMD_STR = CMD_STR + " /* FIRST DELETE THE EXISTING SETTINGS OF DESTINATION GROUP*/ " + Environment.NewLine;
            CMD_STR = CMD_STR + " IF (SETTING = 1) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "      /* COPY INTERNET SETTINGS */ " + Environment.NewLine;
            CMD_STR = CMD_STR + "      /* FIRST SCHEDULER  */ " + Environment.NewLine;
            // Setting 1 first removes the destination's internet schedules (SCH_TYPE 1), then
            // copies the source's rows one by one. Schedules of other types, such as the SCH_TYPE
            // 2 app schedules, are left alone.
            CMD_STR = CMD_STR + "      DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION AND SCH_TYPE=1; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "      FOR SELECT GROUP_SCHEDULER_ID, DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE  FROM GROUP_SCHEDULER_TABLE " + Environment.NewLine;
            CMD_STR = CMD_STR + "      WHERE GROUP_ID = :SOURCE AND SCH_TYPE=1 INTO :GROUP_SCHEDULER_ID, :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME, :CUSTOM_SCHEDULE " + Environment.NewLine;
            CMD_STR = CMD_STR + "      DO " + Environment.NewLine;
            CMD_STR = CMD_STR + "      BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            // Each copy gets DESTINATION as its group and the procedure's GROUP_TYPE.
            // GROUP_SCHEDULER_ID is not in the column list.
            CMD_STR = CMD_STR + "         INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS,  MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE,GROUP_TYPE) " + Environment.NewLine;
            CMD_STR = CMD_STR + "         VALUES(:DAILY_WEEKLY_MONTHLY, :DESTINATION, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME, :CUSTOM_SCHEDULE,:GROUP_TYPE); " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            // CUSTOM_SCHEDULE 1 or 2 copies the schedule's allowed URL list, 3 copies its blocked
            // category list, and any other value copies only the schedule row.
            CMD_STR = CMD_STR + "         IF (CUSTOM_SCHEDULE = 1 OR CUSTOM_SCHEDULE = 2 ) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "         BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "              /* COPY CUSTOM ALLOWED LIST SETTINGS*/ " + Environment.NewLine;
            // The copy just inserted is taken to have MAX(GROUP_SCHEDULER_ID) over the whole
            // table, and the list rows are re-pointed from the source schedule id to that value.
            // For example, source schedule 40 with URLs 7 and 9 and a new copy at 55 gives list
            // rows (55, 7) and (55, 9).
            CMD_STR = CMD_STR + "              SELECT MAX(GROUP_SCHEDULER_ID) FROM GROUP_SCHEDULER_TABLE INTO :GROUP_SCHEDULER_ID2; " + Environment.NewLine;
            CMD_STR = CMD_STR + "              FOR SELECT URL_ID FROM CUSTOM_ALLOWEDLIST_TABLE WHERE GROUP_SCHEDULER_ID = :GROUP_SCHEDULER_ID INTO :URL_ID " + Environment.NewLine;
            CMD_STR = CMD_STR + "              DO BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                 INSERT INTO CUSTOM_ALLOWEDLIST_TABLE(GROUP_SCHEDULER_ID, URL_ID) VALUES(:GROUP_SCHEDULER_ID2, :URL_ID); " + Environment.NewLine;
            CMD_STR = CMD_STR + "              END " + Environment.NewLine;
            // URL_ID is cleared after the loop, so no later pass sees the last copied value.
            // BLOCKED_CATEGORY_ID is reset the same way below.
            CMD_STR = CMD_STR + "              URL_ID = NULL; " + Environment.NewLine;
            CMD_STR = CMD_STR + "         END " + Environment.NewLine;
            CMD_STR = CMD_STR + "         ELSE IF(CUSTOM_SCHEDULE = 3) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "         BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "              SELECT MAX(GROUP_SCHEDULER_ID) FROM GROUP_SCHEDULER_TABLE INTO :GROUP_SCHEDULER_ID2; " + Environment.NewLine;
            CMD_STR = CMD_STR + "              FOR SELECT CATEGORY_ID FROM CUSTOM_CATEGORY_BLKLIST_TABLE WHERE GROUP_SCHEDULER_ID = :GROUP_SCHEDULER_ID INTO :BLOCKED_CATEGORY_ID " + Environment.NewLine;
            CMD_STR = CMD_STR + "              DO BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "                 INSERT INTO CUSTOM_CATEGORY_BLKLIST_TABLE(GROUP_SCHEDULER_ID, CATEGORY_ID) VALUES(:GROUP_SCHEDULER_ID2, :BLOCKED_CATEGORY_ID); " + Environment.NewLine;
            CMD_STR = CMD_STR + "              END " + Environment.NewLine;
            CMD_STR = CMD_STR + "              BLOCKED_CATEGORY_ID = NULL; " + Environment.NewLine;
            CMD_STR = CMD_STR + "         END " + Environment.NewLine;
            CMD_STR = CMD_STR + "      END " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "      /* SECOND INTERNET SETTINGS */ " + Environment.NewLine;
            // The source group's INTERNET_TABLE row (OBJECT_TYPE 0) is copied field by field onto
            // the destination's row. The INTERNET_ON column travels through the variable
            // ON_INTERNET. This is an UPDATE, so a destination without an INTERNET_TABLE row
            // receives nothing.
            CMD_STR = CMD_STR + "      SELECT TIMER_STARTTIME, TIMER_PERIOD, PREV_SCHEDULE_TYPE, SCHEDULE_TYPE, TIMER_TYPE, INTERNET_ON,QUOTA,QUOTA_MESSAGE,QUOTA_SESSION,QUOTA_ON,TEMP_QUOTA,USER_NOTIFICATION, " + Environment.NewLine;
            CMD_STR = CMD_STR + "      TEMP_QUOTA_DATE,NOTIFY_TIME FROM INTERNET_TABLE WHERE OBJECT_ID = :SOURCE AND OBJECT_TYPE=0 " + Environment.NewLine;
            CMD_STR = CMD_STR + "      INTO :TIMER_STARTTIME, :TIMER_PERIOD, :PREV_SCHEDULE_TYPE, :SCHEDULE_TYPE, :TIMER_TYPE, :ON_INTERNET,:QUOTA,:QUOTA_MESSAGE,:QUOTA_SESSION,:QUOTA_ON,:TEMP_QUOTA,:USER_NOTIFICATION, " + Environment.NewLine;
            CMD_STR = CMD_STR + "      :TEMP_QUOTA_DATE,:NOTIFY_TIME; " + Environment.NewLine;
            CMD_STR = CMD_STR + "   " + Environment.NewLine;
            CMD_STR = CMD_STR + "      UPDATE INTERNET_TABLE SET TIMER_STARTTIME = :TIMER_STARTTIME, TIMER_PERIOD = :TIMER_PERIOD, " + Environment.NewLine;
            CMD_STR = CMD_STR + "      PREV_SCHEDULE_TYPE = :PREV_SCHEDULE_TYPE, SCHEDULE_TYPE = :SCHEDULE_TYPE, TIMER_TYPE = :TIMER_TYPE, INTERNET_ON = :ON_INTERNET,QUOTA=:QUOTA,QUOTA_MESSAGE=:QUOTA_MESSAGE,QUOTA_SESSION=:QUOTA_SESSION,QUOTA_ON=:QUOTA_ON,TEMP_QUOTA=:TEMP_QUOTA,USER_NOTIFICATION=:USER_NOTIFICATION, " + Environment.NewLine;
            CMD_STR = CMD_STR + "      TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE,NOTIFY_TIME=:NOTIFY_TIME  WHERE OBJECT_ID = :DESTINATION AND OBJECT_TYPE=0; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            // ENABLE_GROUP_SETTINGS is copied with GROUP_TYPE in both WHERE clauses, so only a
            // destination of the same group type is changed.
            CMD_STR = CMD_STR + "      SELECT ENABLE_GROUP_SETTINGS FROM GROUP_TABLE WHERE GROUP_ID=:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :ENABLE_GROUP_SETTINGS; " + Environment.NewLine;
            CMD_STR = CMD_STR + "      UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=:ENABLE_GROUP_SETTINGS WHERE GROUP_ID=:DESTINATION AND GROUP_TYPE=:GROUP_TYPE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "       /*SET WARNING MESSAGES*/ " + Environment.NewLine;
            // The URL filter message, its enable flag and the redirect URL are copied as part of
            // setting 1, not setting 2.
            CMD_STR = CMD_STR + "        SELECT URL_FILTER_MESSAGE,ENABLE_URL_MESSAGE,REDIRECT_URL FROM " + Environment.NewLine;
            CMD_STR = CMD_STR + "        GROUP_SETTINGS_TABLE WHERE GROUP_ID=:SOURCE INTO :URL_FILTER_MESSAGE, :ENABLE_URL_MESSAGE, :REDIRECT_URL; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "        UPDATE GROUP_SETTINGS_TABLE SET URL_FILTER_MESSAGE = :URL_FILTER_MESSAGE, ENABLE_URL_MESSAGE = :ENABLE_URL_MESSAGE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "        REDIRECT_URL = :REDIRECT_URL WHERE GROUP_ID = :DESTINATION; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "      END " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            // Setting 2 empties both URL lists of the destination before copying, so the result is
            // exactly the source's lists, not a merge. The ENABLE_URL_FILTER flag is copied
            // afterwards.
            CMD_STR = CMD_STR + " IF (SETTING = 2) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "      /* COPY URL FILTER */ " + Environment.NewLine;
            CMD_STR = CMD_STR + "      DELETE  FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = :DESTINATION; " + Environment.NewLine;
            CMD_STR = CMD_STR + "      DELETE  FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = :DESTINATION; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "      FOR SELECT URL_ID FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = :SOURCE INTO :URL_ID " + Environment.NewLine;
            CMD_STR = CMD_STR + "      DO " + Environment.NewLine;
            CMD_STR = CMD_STR + "      BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "         INSERT INTO GROUP_WHITELIST_TABLE(GROUP_ID, URL_ID)VALUES(:DESTINATION, :URL_ID); " + Environment.NewLine;
            CMD_STR = CMD_STR + "      END " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "      FOR SELECT URL_ID FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = :SOURCE INTO :URL_ID " + Environment.NewLine;
            CMD_STR = CMD_STR + "      DO " + Environment.NewLine;
            CMD_STR = CMD_STR + "      BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "         INSERT INTO GROUP_BLACKLIST_TABLE(GROUP_ID, URL_ID)VALUES(:DESTINATION, :URL_ID); " + Environment.NewLine;
            CMD_STR = CMD_STR + "      END " + Environment.NewLine;
            CMD_STR = CMD_STR + "      /* ENABLE BIT  URL*/ " + Environment.NewLine;
            CMD_STR = CMD_STR + "      SELECT ENABLE_URL_FILTER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "      UPDATE GROUP_SETTINGS_TABLE SET ENABLE_URL_FILTER = :ENABLE WHERE GROUP_ID = :DESTINATION; " + Environment.NewLine;
            CMD_STR = CMD_STR + " END " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            // Setting 3 replaces the destination's application list, copies the ENABLE_APP_BLOCKER
            // flag, then replaces its SCH_TYPE 2 schedules and copies ENABLE_APP_SCH.
            // CUSTOM_SCHEDULE is not copied for these schedule rows.
            CMD_STR = CMD_STR + " IF (SETTING = 3) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "      /* COPY APP BLOCKER */ " + Environment.NewLine;
            CMD_STR = CMD_STR + "      DELETE  FROM GROUP_EXE_TABLE WHERE GROUP_ID = :DESTINATION; " + Environment.NewLine;
            CMD_STR = CMD_STR + "      FOR SELECT EXE_ID FROM GROUP_EXE_TABLE WHERE GROUP_ID = :SOURCE INTO :EXE_ID " + Environment.NewLine;
            CMD_STR = CMD_STR + "      DO " + Environment.NewLine;
            CMD_STR = CMD_STR + "      BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "         INSERT INTO GROUP_EXE_TABLE(GROUP_ID, EXE_ID)VALUES(:DESTINATION, :EXE_ID); " + Environment.NewLine;
            CMD_STR = CMD_STR + "      END " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "       /* ENABLE BIT APP  */ " + Environment.NewLine;
            CMD_STR = CMD_STR + "      SELECT ENABLE_APP_BLOCKER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "      UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_BLOCKER = :ENABLE WHERE GROUP_ID = :DESTINATION; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "      /* APP BLOCKER SCHEDULER */ " + Environment.NewLine;
            CMD_STR = CMD_STR + "       DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION AND SCH_TYPE=2; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "      FOR SELECT DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME  FROM GROUP_SCHEDULER_TABLE " + Environment.NewLine;
            CMD_STR = CMD_STR + "      WHERE GROUP_ID = :SOURCE AND SCH_TYPE=2 INTO :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME " + Environment.NewLine;
            CMD_STR = CMD_STR + "      DO " + Environment.NewLine;
            CMD_STR = CMD_STR + "      BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "         INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS,  MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME,GROUP_TYPE) " + Environment.NewLine;
            CMD_STR = CMD_STR + "         VALUES(:DAILY_WEEKLY_MONTHLY, :DESTINATION, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME,:GROUP_TYPE); " + Environment.NewLine;
            CMD_STR = CMD_STR + "      END " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "        /* ENABLE BIT APP SCH */ " + Environment.NewLine;
            CMD_STR = CMD_STR + "     SELECT ENABLE_APP_SCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "      UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_SCH = :ENABLE WHERE GROUP_ID = :DESTINATION; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + " END " + Environment.NewLine;
            // Setting 4 replaces the destination's port list with the source's rows: port number,
            // filter type and port type. No enable flag is copied in this branch.
            CMD_STR = CMD_STR + " IF (SETTING=4) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + " /* PORTS SETTINGS */ " + Environment.NewLine;
            CMD_STR = CMD_STR + "      DELETE FROM GROUP_PORT_TABLE WHERE GROUP_ID = :DESTINATION; " + Environment.NewLine;
            CMD_STR = CMD_STR + "      FOR SELECT PORT_NUMBER, FILTER_TYPE, PORT_TYPE  FROM GROUP_PORT_TABLE WHERE GROUP_ID = :SOURCE INTO :PORT_NUMBER, :FILTER_TYPE, :PORT_TYPE " + Environment.NewLine;
            CMD_STR = CMD_STR + "      DO " + Environment.NewLine;
            CMD_STR = CMD_STR + "      BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "         INSERT INTO GROUP_PORT_TABLE(GROUP_ID, PORT_NUMBER, FILTER_TYPE, PORT_TYPE)VALUES(:DESTINATION, :PORT_NUMBER, :FILTER_TYPE, :PORT_TYPE); " + Environment.NewLine;
            CMD_STR = CMD_STR + "      END " + Environment.NewLine;
            CMD_STR = CMD_STR + " END " + Environment.NewLine;
            // Setting 6 merges instead of replacing: there is no DELETE, and each source category
            // is inserted or updated. With source {1: status 1, 2: status 0} and destination {2:
            // status 1, 5: status 1}, the destination ends as {1: status 1, 2: status 0, 5: status
            // 1}.
            CMD_STR = CMD_STR + " IF (SETTING=6) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + " /*DOWNLOAD FILTER SETTINGS */ " + Environment.NewLine;
            CMD_STR = CMD_STR + "  FOR SELECT CATEGORY_ID,FILTER_STATUS FROM GROUP_CATEGORY_TABLE WHERE GROUP_ID=:SOURCE INTO :CATEGORY_ID,:FILTER_STATUS " + Environment.NewLine;
            CMD_STR = CMD_STR + " DO " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "       SELECT COUNT(CATEGORY_ID) FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:DESTINATION INTO :CATEGORY_COUNT; " + Environment.NewLine;
            CMD_STR = CMD_STR + "        IF (CATEGORY_COUNT=0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "        /*INSERT THE DETAILS*/ " + Environment.NewLine;
            CMD_STR = CMD_STR + "        BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "         INSERT INTO GROUP_CATEGORY_TABLE (CATEGORY_ID,GROUP_ID,FILTER_STATUS) VALUES (:CATEGORY_ID,:DESTINATION,:FILTER_STATUS); " + Environment.NewLine;
            CMD_STR = CMD_STR + "        END " + Environment.NewLine;
            CMD_STR = CMD_STR + "        ELSE " + Environment.NewLine;
            CMD_STR = CMD_STR + "        /*UPDATE THE DETAILS*/ " + Environment.NewLine;
            CMD_STR = CMD_STR + "        BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "         UPDATE GROUP_CATEGORY_TABLE  SET FILTER_STATUS=:FILTER_STATUS WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:DESTINATION; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "        END " + Environment.NewLine;
            CMD_STR = CMD_STR + "        END " + Environment.NewLine;
            CMD_STR = CMD_STR + " END " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            // Setting 7 deletes the destination's bypass list, then copies each source entry
            // unless that EXE_NAME is already present. After the delete, the count sees only rows
            // copied earlier in this loop, so if the source holds one EXE_NAME twice, only the
            // first is copied.
            CMD_STR = CMD_STR + " IF (SETTING=7) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "   /*SET BYEPASS APPLICATION SETTINGS*/ " + Environment.NewLine;
            CMD_STR = CMD_STR + "        DELETE FROM GROUP_BYPASS_EXE_TABLE WHERE (GROUP_ID = :DESTINATION); " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "        FOR SELECT  EXE_NAME,EXE_DESC FROM GROUP_BYPASS_EXE_TABLE WHERE " + Environment.NewLine;
            CMD_STR = CMD_STR + "          GROUP_ID=:SOURCE INTO :BYEPASS_EXE_NAME,:BYEPASS_EXE_DESC " + Environment.NewLine;
            CMD_STR = CMD_STR + "        DO " + Environment.NewLine;
            CMD_STR = CMD_STR + "        BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "         SELECT COUNT(EXE_BYP_ID) FROM GROUP_BYPASS_EXE_TABLE WHERE GROUP_ID = :DESTINATION AND EXE_NAME = :BYEPASS_EXE_NAME INTO :EXECOUNT; " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            CMD_STR = CMD_STR + "       IF (EXECOUNT=0) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + "       BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "         INSERT INTO GROUP_BYPASS_EXE_TABLE (EXE_NAME, EXE_DESC,GROUP_ID ) VALUES (:BYEPASS_EXE_NAME, :BYEPASS_EXE_DESC, :DESTINATION); " + Environment.NewLine;
            CMD_STR = CMD_STR + "       END " + Environment.NewLine;
            CMD_STR = CMD_STR + "       END " + Environment.NewLine;
            CMD_STR = CMD_STR + " END " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            // Setting 8 deletes the destination's category rows, copies the four category filter
            // columns of GROUP_SETTINGS_TABLE, then copies the source's category ids.
            // CATEGORY_ENABLE travels through the variable ENABLE_CATEGORY_FILTER.
            CMD_STR = CMD_STR + " IF (SETTING=8) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "   /*SET CATEGORY FILTER SETTINGS*/ " + Environment.NewLine;
            CMD_STR = CMD_STR + "        DELETE FROM GROUP_URL_CATEGORY_TABLE_BC WHERE (GROUP_ID = :DESTINATION); " + Environment.NewLine;
            CMD_STR = CMD_STR + "         " + Environment.NewLine;
            CMD_STR = CMD_STR + "        SELECT  CATEGORY_ENABLE,CATEGORY_FILTER_MESSAGE,CF_MESSAGE_TYPE,CF_REDIRECT_URL FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE " + Environment.NewLine;
            CMD_STR = CMD_STR + "        INTO :ENABLE_CATEGORY_FILTER,:CATEGORY_FILTER_MESSAGE,:CF_MESSAGE_TYPE,:CF_REDIRECT_URL; " + Environment.NewLine;
            CMD_STR = CMD_STR + "        " + Environment.NewLine;
            CMD_STR = CMD_STR + "        UPDATE GROUP_SETTINGS_TABLE SET  CATEGORY_ENABLE=:ENABLE_CATEGORY_FILTER, CATEGORY_FILTER_MESSAGE = :CATEGORY_FILTER_MESSAGE, " + Environment.NewLine;
            CMD_STR = CMD_STR + "        	CF_MESSAGE_TYPE = :CF_MESSAGE_TYPE, CF_REDIRECT_URL = :CF_REDIRECT_URL WHERE GROUP_ID=:DESTINATION; " + Environment.NewLine;
            CMD_STR = CMD_STR + "        " + Environment.NewLine;
            CMD_STR = CMD_STR + "        " + Environment.NewLine;
            CMD_STR = CMD_STR + "        FOR SELECT CATEGORY_ID FROM GROUP_URL_CATEGORY_TABLE_BC WHERE GROUP_ID=:SOURCE INTO :GROUP_CATEGORY_ID " + Environment.NewLine;
            CMD_STR = CMD_STR + "           DO " + Environment.NewLine;
            CMD_STR = CMD_STR + "           BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "             INSERT INTO GROUP_URL_CATEGORY_TABLE_BC (CATEGORY_ID,GROUP_ID) VALUES (:GROUP_CATEGORY_ID,:DESTINATION); " + Environment.NewLine;
            CMD_STR = CMD_STR + "           END " + Environment.NewLine;
            CMD_STR = CMD_STR + " END " + Environment.NewLine;
            CMD_STR = CMD_STR + "  " + Environment.NewLine;
            // Setting 9 overwrites only the destination's HTTPS filter mode and deletes nothing.
            // If the source has no settings row, HTTPS_MODE stays NULL and NULL is written.
            CMD_STR = CMD_STR + " IF (SETTING=9) THEN " + Environment.NewLine;
            CMD_STR = CMD_STR + " BEGIN " + Environment.NewLine;
            CMD_STR = CMD_STR + "   	/*SET HTTPS FILTER SETTINGS*/ " + Environment.NewLine;
            CMD_STR = CMD_STR + "        " + Environment.NewLine;
            CMD_STR = CMD_STR + "        SELECT  HTTPS_FILTER_MODE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :HTTPS_MODE; " + Environment.NewLine;
            CMD_STR = CMD_STR + "        " + Environment.NewLine;
            CMD_STR = CMD_STR + "        UPDATE GROUP_SETTINGS_TABLE SET  HTTPS_FILTER_MODE=:HTTPS_MODE WHERE GROUP_ID=:DESTINATION; " + Environment.NewLine;
            CMD_STR = CMD_STR + " END " + Environment.NewLine;
            // RET_VAL 1 and the single SUSPEND are reached for every SETTING value once the source
            // group is found, whether or not any branch ran.
            CMD_STR = CMD_STR + " RET_VAL = 1; " + Environment.NewLine;
            CMD_STR = CMD_STR + " SUSPEND; " + Environment.NewLine;
            CMD_STR = CMD_STR + " END " + Environment.NewLine;
            CMD_STR = CMD_STR + " END ";
            return CMD_STR;
        }

        #endregion

        #endregion
    }
}
