/*
 * Supplies the Firebird SQL text for one schema upgrade step: new columns and a table, indexes,
 * cleanup deletes, a trigger, and new or replaced stored procedures for USB file logging, device
 * allowed lists, report profiles, keyword reports and MAC-based computer matching. The class holds
 * no state and executes nothing; each property or method concatenates a fixed string, mostly
 * joined with Environment.NewLine, and returns it for a caller to run. Several statements depend
 * on earlier ones: a column must exist before any index, trigger or procedure that names it, the
 * old trigger must be dropped before it is recreated, and the new table must exist before its seed
 * row is inserted.
 */
using System;
namespace CalnoRa.Upgrade
{
    public class clsUpgrade_5_2_2_0
    {
        #region *           Event                *

        /// <summary>
        /// Removes the USB_FILE_TABLE_REMOVE_APR_ID trigger so that str_CreateTrigger can create it
        /// again under the same name, because CREATE TRIGGER fails while a trigger with that name
        /// exists. DROP TRIGGER raises an error when the trigger is absent, so on a database that
        /// never had it this statement fails rather than doing nothing.
        /// </summary>
        public string strDropTrigger
        {
            get
            {
                return "DROP TRIGGER USB_FILE_TABLE_REMOVE_APR_ID";
            }
        }

        #endregion
        #region *           Event                 *

        /// <summary>
        /// Deletes USB file rows that have no COMPUTER_USER_ID. COMPUTER_REMOVE can never reach
        /// such rows: it clears USB rows by comparing COMPUTER_USER_ID with each user of the
        /// computer, and NULL never satisfies that equality.
        /// </summary>
        public string strDeleteNullValues_CUID_USB_FILE_TABLE
        {
            get
            {
                string strQuery = "DELETE FROM USB_FILE_TABLE UFT "
                                 + "WHERE UFT.COMPUTER_USER_ID IS NULL";

                return strQuery;
            }
        }

        #endregion
        #region *           Event                 *

        /// <summary>
        /// Deletes device log rows that have no COMPUTER_USER_ID, for the same reason as the USB
        /// cleanup above. Once str_CreateTrigger has run, every deleted DEVICE_LOG_TABLE row fires
        /// the AFTER DELETE trigger, which removes USB rows that share its DEVICE_SNO. If this
        /// delete runs before the trigger is created, it affects only DEVICE_LOG_TABLE.
        /// </summary>
        public string strDeleteNullValues_CUID_DEVICE_LOG_TABLE
        {
            get
            {
                string strQuery = "DELETE FROM DEVICE_LOG_TABLE DLT "
                                 + "WHERE DLT.COMPUTER_USER_ID IS NULL";

                return strQuery;
            }
        }

        #endregion
        #region *           Event                 *

        /// <summary>
        /// Adds a nullable DEVICE_SNO column to USB_FILE_TABLE. The IDX_USB_DEV_SNO index, the
        /// trigger, the rewritten USB_FILE_PUT_AP and the backfill block all refer to
        /// UFT.DEVICE_SNO, so this statement must run before them. Existing rows start with NULL in
        /// the new column, and NULL is exactly the state that str_UpdateUSB_Log_Table looks for
        /// when it fills in serials.
        /// </summary>
        public string str_ADDCOLUMNDSNO
        {
            get
            {
                string strQuery = " ALTER TABLE USB_FILE_TABLE ADD DEVICE_SNO BIGINT;";

                return strQuery;
            }
        }

        #endregion
        #region *           Event                 *

        /// <summary>
        /// Indexes USB_FILE_ID. Creating an index whose name already exists fails, so each of these
        /// index statements can succeed only once per database.
        /// </summary>
        public string strIDX_USB_FILE_ID
        {
            get
            {
                string strQuery = "CREATE INDEX IDX_USB_ID ON USB_FILE_TABLE(USB_FILE_ID);";
                return strQuery;
            }
        }

        #endregion
        #region *           Event                 *

        /// <summary>
        /// Indexes COMPUTER_USER_ID. COMPUTER_REMOVE filters on this column when it clears each
        /// user's USB rows, and the backfill block matches on it with UFT.COMPUTER_USER_ID = :CUID.
        /// </summary>
        public string strIDX_USB_FILE_CUID
        {
            get
            {
                string strQuery = "CREATE INDEX IDX_USB_CUID ON USB_FILE_TABLE(COMPUTER_USER_ID);";
                return strQuery;
            }
        }

        #endregion
        #region *           Event                 *

        /// <summary>
        /// Indexes DEVICE_APR_ID. The backfill in str_UpdateUSB_Log_Table compares this column with
        /// each device log row's DEVICE_APR_ID.
        /// </summary>
        public string strIDX_USB_FILE_APRID
        {
            get
            {
                string strQuery = "CREATE INDEX IDX_USB_DEV_APR ON USB_FILE_TABLE(DEVICE_APR_ID);";
                return strQuery;
            }
        }

        #endregion
        #region *           Event                 *

        /// <summary>
        /// Indexes the new DEVICE_SNO column, which the trigger both counts and deletes by. It
        /// fails unless str_ADDCOLUMNDSNO has already run.
        /// </summary>
        public string strIDX_USB_DEV_SNO
        {
            get
            {
                string strQuery = "CREATE INDEX IDX_USB_DEV_SNO ON USB_FILE_TABLE(DEVICE_SNO);";
                return strQuery;
            }
        }
        #endregion
        #region *           Event                 *

        /// <summary>
        /// Indexes DEVICE_SNO on DEVICE_LOG_TABLE, the same column the trigger reads as
        /// OLD.DEVICE_SNO and the backfill block reads for each log row.
        /// </summary>
        public string strIDX_DEVICE_SNO
        {
            get
            {
                string strQuery = "CREATE INDEX IDX_DEVICE_SNO ON DEVICE_LOG_TABLE(DEVICE_SNO);";
                return strQuery;
            }
        }

        #endregion
        #region *          Event              *

        /// <summary>
        /// Builds an AFTER DELETE trigger on DEVICE_LOG_TABLE that removes every USB_FILE_TABLE row
        /// sharing the deleted row's DEVICE_SNO. It first counts the matches into ID_COUNT and
        /// deletes only when that count is positive. For example, deleting a log row with
        /// DEVICE_SNO 7 while three USB rows hold 7 gives ID_COUNT 3 and removes all three. When
        /// OLD.DEVICE_SNO is NULL, the equality is never true, the count is 0 and nothing is
        /// deleted. The match ignores COMPUTER_USER_ID, so USB rows of any user with that serial
        /// are removed.
        /// </summary>
        public string str_CreateTrigger
        {
            get
            {
                // OLD refers to the DEVICE_LOG_TABLE row that was just deleted. The trigger body
                // runs inside the same transaction as that delete, so a rollback undoes the USB
                // cleanup as well. POSITION 0 sets its firing order among triggers for the same
                // event.
                string strQuery = "CREATE TRIGGER USB_FILE_TABLE_REMOVE_APR_ID FOR DEVICE_LOG_TABLE "
                                + Environment.NewLine + "ACTIVE AFTER " + Environment.NewLine
                                + " DELETE " + Environment.NewLine
                                + " POSITION 0 " + Environment.NewLine
                                + " AS " + Environment.NewLine + " DECLARE VARIABLE ID_COUNT INTEGER; "
                                + Environment.NewLine + " BEGIN " + Environment.NewLine
                                + " /* Trigger body */ " + Environment.NewLine
                                + " SELECT COUNT(UFT.DEVICE_SNO) FROM USB_FILE_TABLE UFT WHERE UFT.DEVICE_SNO = OLD.DEVICE_SNO "
                                + " INTO: ID_COUNT; " + Environment.NewLine + "IF(ID_COUNT > 0) THEN " + Environment.NewLine
                                + " BEGIN " + Environment.NewLine + "    DELETE FROM USB_FILE_TABLE WHERE DEVICE_SNO = OLD.DEVICE_SNO; "
                                + Environment.NewLine + " END " + Environment.NewLine
                                + " " + Environment.NewLine
                                + "END";

                return strQuery;
            }
        }

        #endregion
        #region *           Event                 *

        /// <summary>
        /// Alters COMPUTER_REMOVE so that its per-user cleanup also clears USB_FILE_TABLE and
        /// DEVICE_LOG_TABLE. A computer is removed only when its CONNECTION_STATUS is not 1; in
        /// that case RET_VAL is 1, and a connected computer gives -1. An unknown COMPUTER_ID also
        /// gives -1: the SELECT finds no row, CONNECTION_STATUS stays NULL, NULL &lt;&gt; 1 is not
        /// true, and control takes the ELSE branch. Deleting device log rows fires the device log
        /// trigger, which can remove further USB rows by DEVICE_SNO.
        /// </summary>
        public string strQuery_Remove_Computer
        {
            get
            {
                string strQuery;
                // For each COMPUTER_USER_ID of the computer, the loop deletes rows from
                // APP_LOG_TABLE, APP_LOG_TABLE_CURR, BW_LOG_TABLE, URL_LOG_TABLE, USB_FILE_TABLE
                // and DEVICE_LOG_TABLE, in that order. USB rows go before device rows, so when the
                // trigger fires the user's own USB rows are already gone. A computer with no user
                // rows skips the loop, and only its COMPUTER_TABLE row is deleted.
                strQuery = "ALTER PROCEDURE COMPUTER_REMOVE(COMPUTER_ID INTEGER) " + Environment.NewLine
                       + " RETURNS(RET_VAL INTEGER) " + Environment.NewLine
                       + "  AS " + Environment.NewLine
                       + "  DECLARE VARIABLE CUID  BIGINT;"
                       + Environment.NewLine + "  DECLARE VARIABLE CONNECTION_STATUS INTEGER; "
                       + Environment.NewLine + "     BEGIN " + Environment.NewLine
                       + "    /* DELETE A COMPUTER  */ " + Environment.NewLine
                       + "    SELECT CONNECTION_STATUS FROM COMPUTER_TABLE WHERE COMPUTER_ID = :COMPUTER_ID INTO  :CONNECTION_STATUS; "
                       + Environment.NewLine
                       + "    IF (CONNECTION_STATUS <> 1) THEN " + Environment.NewLine
                       + "    BEGIN " + Environment.NewLine
                       + "     FOR SELECT CUT.COMPUTER_USER_ID FROM COMPUTER_USER_TABLE CUT WHERE CUT.COMPUTER_ID = :COMPUTER_ID INTO :CUID "
                       + Environment.NewLine + "          DO " + Environment.NewLine + "              BEGIN            \t "
                       + Environment.NewLine + "                 DELETE FROM APP_LOG_TABLE ALT WHERE ALT.COMP_USER_ID = :CUID; "
                       + Environment.NewLine + "   " + Environment.NewLine
                       + "                 DELETE FROM APP_LOG_TABLE_CURR ALT_C WHERE ALT_C.COMP_USER_ID = :CUID; "
                       + Environment.NewLine + "   " + Environment.NewLine
                       + "                 DELETE FROM BW_LOG_TABLE BLT WHERE BLT.COMPUTER_USER_ID = :CUID; "
                       + Environment.NewLine + "   " + Environment.NewLine
                       + "                 DELETE FROM URL_LOG_TABLE ULT WHERE ULT.COMPUTER_USER_ID = :CUID; " + Environment.NewLine
                       + "   " + Environment.NewLine
                       + "                 DELETE FROM USB_FILE_TABLE UFT WHERE UFT.COMPUTER_USER_ID = :CUID; "
                       + Environment.NewLine + "   " + Environment.NewLine
                       + "                 DELETE FROM DEVICE_LOG_TABLE DLT WHERE DLT.COMPUTER_USER_ID = :CUID; "
                       + Environment.NewLine + "              END "
                       + Environment.NewLine + "    DELETE FROM COMPUTER_TABLE WHERE (COMPUTER_ID = :COMPUTER_ID); " + Environment.NewLine
                       + "       RET_VAL=1; " + Environment.NewLine + "  END "
                       + Environment.NewLine + "  ELSE "
                       + Environment.NewLine + "    RET_VAL=-1;"
                       + Environment.NewLine + " END";
                return strQuery;
            }
        }
        #endregion


        #region *
        /// <summary>
        /// Alters USB_FILE_PUT_AP so that each inserted USB file row also carries DEVICE_SNO. The
        /// procedure resolves COMPUTER_USER_ID from the COMPUTER_ID and USER_ID pair, converts the
        /// FILE_TIME text to TIMESTAMP with CAST, and takes DEVICE_SNO from the device log row
        /// whose DEVICE_APR_ID equals the input. A lookup that finds no row leaves its variable
        /// NULL, and the inserted row then holds NULL there. A lookup matching more than one row
        /// raises Firebird's multiple-rows error, and nothing is inserted. A FILE_TIME that CAST
        /// cannot parse also raises an error.
        /// </summary>
        public string str_Alter_USB_FILE_PUT_AP
        {
            get
            {
                // The INSERT column list and the VALUES list pair up by position, with
                // DEVICE_APR_ID and DEVICE_SNO last. Adding or moving a column in one list needs
                // the same change in the other.
                string strQuery =
                "ALTER PROCEDURE USB_FILE_PUT_AP(USB_DRIVE VARCHAR(10), USER_ID INTEGER, "
                + Environment.NewLine + " COMPUTER_ID INTEGER, FILE_NAME VARCHAR(2000), FILE_OPERATION VARCHAR(25), "
                + Environment.NewLine + "FILE_TIME VARCHAR(50), FILE_SIZE VARCHAR(20), FILE_OLD VARCHAR(100), "
                + Environment.NewLine + "FILE_TYPE SMALLINT, FILE_PATH VARCHAR(2500),  FILE_EXT VARCHAR(100), DEVICE_APR_ID VARCHAR(830)) "
                + Environment.NewLine + "AS " + Environment.NewLine + "DECLARE VARIABLE COMPUTER_USER_ID INTEGER; "
                + Environment.NewLine + "DECLARE VARIABLE DEVICE_SNO INTEGER; "
                + Environment.NewLine + "DECLARE VARIABLE FILETIME TIMESTAMP; "
                + Environment.NewLine + "BEGIN " + Environment.NewLine + "SELECT  COMPUTER_USER_ID FROM COMPUTER_USER_TABLE "
                + Environment.NewLine + "WHERE COMPUTER_ID =:COMPUTER_ID AND USER_ID = :USER_ID INTO :COMPUTER_USER_ID; "
                + Environment.NewLine + "FILETIME = CAST(:FILE_TIME as TIMESTAMP); "
                + Environment.NewLine + "    " + Environment.NewLine + "SELECT DLT.DEVICE_SNO FROM DEVICE_LOG_TABLE DLT  "
                + Environment.NewLine + " WHERE DLT.DEVICE_APR_ID = :DEVICE_APR_ID INTO :DEVICE_SNO; "
                + Environment.NewLine + "   " + Environment.NewLine
                + "INSERT INTO USB_FILE_TABLE(USB_DRIVE, COMPUTER_USER_ID, FILE_NAME, FILE_OPERATION, "
                + Environment.NewLine + "FILE_TIME, FILE_SIZE, FILE_OLD, FILE_TYPE, FILE_PATH, FILE_EXT, DEVICE_APR_ID, DEVICE_SNO) "
                + Environment.NewLine + "VALUES(:USB_DRIVE, :COMPUTER_USER_ID, :FILE_NAME,:FILE_OPERATION, :FILETIME,:FILE_SIZE, "
                + Environment.NewLine + ":FILE_OLD, :FILE_TYPE,:FILE_PATH,:FILE_EXT,:DEVICE_APR_ID, :DEVICE_SNO); "
                + Environment.NewLine + Environment.NewLine + "SUSPEND; " + Environment.NewLine + "END ";
                return strQuery;
            }
        }
        /// <summary>
        /// An anonymous EXECUTE BLOCK that fills DEVICE_SNO on existing USB rows. For each
        /// DEVICE_LOG_TABLE row, it sets that row's serial on USB rows with the same
        /// COMPUTER_USER_ID and DEVICE_APR_ID whose DEVICE_SNO is still NULL. Because only NULL
        /// rows are updated, the first log row processed for a given user and APR id wins. For
        /// example, if two log rows for user 4 with the same APR id carry serials 10 and 11, the
        /// USB rows get whichever comes first, and the second pass finds nothing left to change.
        /// </summary>
        public string str_UpdateUSB_Log_Table
        {
            get
            {
                // The block keeps no state between runs, so running it again only reaches USB rows
                // that are still NULL. Those are rows with no matching device log entry. It needs
                // str_ADDCOLUMNDSNO to have run first.
                string strQuery = "EXECUTE BLOCK " + Environment.NewLine + "AS " + Environment.NewLine
                                + " DECLARE VARIABLE DEVSNO BIGINT; " + Environment.NewLine
                                + " DECLARE VARIABLE DEV_APR_ID VARCHAR(200); " + Environment.NewLine
                                + " DECLARE VARIABLE CUID BIGINT; " + Environment.NewLine + " BEGIN " + Environment.NewLine
                                + "      FOR SELECT DLT.DEVICE_SNO, DLT.DEVICE_APR_ID, DLT.COMPUTER_USER_ID FROM DEVICE_LOG_TABLE DLT "
                                + Environment.NewLine
                                + "          INTO: DEVSNO, :DEV_APR_ID, :CUID " + Environment.NewLine
                                + "  DO  " + Environment.NewLine + "   BEGIN "
                                + Environment.NewLine + "       UPDATE USB_FILE_TABLE UFT SET UFT.DEVICE_SNO = :DEVSNO "
                                + Environment.NewLine
                                + "       WHERE(UFT.DEVICE_SNO IS NULL AND UFT.COMPUTER_USER_ID = :CUID)  AND "
                                + Environment.NewLine + "         (UFT.DEVICE_APR_ID = :DEV_APR_ID); " + Environment.NewLine
                                + "   END " + Environment.NewLine + "END";

                return strQuery;
            }
        }

        /// <summary>
        /// Creates DATABASE_SELECTION_TABLE with DB_ID and DB_TYPE declared NOT NULL, defaulting to
        /// 1 and 0, plus a nullable SQL_REG_DETAILS of up to 300 characters. The table must exist
        /// before INSERT_DATABASE_SELECTION_TABLE runs.
        /// </summary>
        public string CREATE_DATABASE_SELECTION_TABLE()
        {
            var strQuery = " CREATE TABLE DATABASE_SELECTION_TABLE ( "
                            + Environment.NewLine + " DB_ID SMALLINT DEFAULT 1 NOT NULL, "
                            + Environment.NewLine + " SQL_REG_DETAILS VARCHAR(300), "
                            + Environment.NewLine + " DB_TYPE SMALLINT DEFAULT 0 NOT NULL); ";

            return strQuery;
        }

        /// <summary>
        /// Seeds one row by column position: DB_ID 1, an empty SQL_REG_DETAILS and DB_TYPE 0, which
        /// match the column defaults. The CREATE TABLE above declares no key, so running this a
        /// second time adds a second identical row instead of failing.
        /// </summary>
        public string INSERT_DATABASE_SELECTION_TABLE()
        {
            var strQuery = " INSERT INTO DATABASE_SELECTION_TABLE VALUES(1,'',0); ";

            return strQuery;
        }

        /// <summary>
        /// Adds FILTER_STATUS to the allowed-list table as NOT NULL with default 1; the quoted '1'
        /// is converted to SMALLINT. The device procedures below read or write this column
        /// statically, so this statement must run before they are created or altered.
        /// </summary>
        public string ALTER_DEVICE_ALLOWEDLIST_TABLE()
        {
            var strQuery = "ALTER TABLE DEVICE_ALLOWEDLIST_TABLE ADD FILTER_STATUS SMALLINT DEFAULT '1' NOT NULL;";

            return strQuery;
        }

        /// <summary>
        /// A selectable procedure that returns, one row per SUSPEND, the devices in a group's
        /// allowed list whose DEVICE_TYPE is 1 or 5. PRODUCT_ID and PRODUCT_DESC are upper-cased,
        /// and each entry's FILTER_STATUS is included. The INNER JOIN drops allowed-list rows whose
        /// DEVICELIST_ID has no device row. Because of CREATE OR ALTER, the statement succeeds
        /// whether or not the procedure already exists.
        /// </summary>
        public string SP_DEVICE_GET_LIST_AP()
        {
            var strQuery = " CREATE OR ALTER PROCEDURE DEVICE_GET_LIST_AP( GROUP_ID INTEGER)  "
                            + Environment.NewLine +
                            " RETURNS(  DEVICELIST_ID INTEGER,  PRODUCT_ID VARCHAR(256),  PRODUCT_DESC VARCHAR(150),  "
                            + Environment.NewLine + " DEVICE_TYPE SMALLINT,  FILTER_STATUS SMALLINT)  "
                            + Environment.NewLine + " AS  "
                            + Environment.NewLine + " BEGIN  "
                            + Environment.NewLine + " FOR SELECT DLT.DEVICELIST_ID, UPPER(DLT.PRODUCT_ID), UPPER(DLT.PRODUCT_DESC), DLT.DEVICE_TYPE, ALT.FILTER_STATUS  "
                            + Environment.NewLine + " FROM DEVICE_ALLOWEDLIST_TABLE ALT "
                            + Environment.NewLine + " INNER JOIN DEVICELIST_TABLE DLT ON ALT.DEVICELIST_ID = DLT.DEVICELIST_ID "
                            + Environment.NewLine + " WHERE GROUP_ID = :GROUP_ID AND DLT.DEVICE_TYPE IN (1,5) "
                            + Environment.NewLine + " INTO :DEVICELIST_ID, :PRODUCT_ID, :PRODUCT_DESC, :DEVICE_TYPE, :FILTER_STATUS "
                            + Environment.NewLine + " DO "
                            + Environment.NewLine + "   BEGIN "
                            + Environment.NewLine + "       SUSPEND; "
                            + Environment.NewLine + "   END "
                            + Environment.NewLine + " END ";

            return strQuery;
        }

        /// <summary>
        /// Creates DEVICE_IMPORT_LIST_AP, which adds a device only when no DEVICELIST_TABLE row has
        /// the same PRODUCT_ID ignoring case; importing 'abc' when 'ABC' exists does nothing. The
        /// new row's COMPUTER_ID is the first one GROUP_PC_VIEW yields for the group. If that is
        /// NULL, it falls back to the first COMPUTER_ID that DEVICELIST_TABLE yields; neither query
        /// has an ORDER BY. The insert happens only when the id is positive or NULL, so 0 skips it.
        /// RET_VAL is 0 on every path, and plain CREATE fails if the procedure exists.
        /// </summary>
        public string SP_DEVICE_IMPORT_LIST_AP()
        {
            var strQuery = "   CREATE PROCEDURE DEVICE_IMPORT_LIST_AP( "
                         + Environment.NewLine + "   GROUP_ID INTEGER, "
                         + Environment.NewLine + "   PRODUCT_ID VARCHAR(300), "
                         + Environment.NewLine + "   PRODUCT_DESC VARCHAR(300), "
                         + Environment.NewLine + "   DEVICE_TYPE SMALLINT, "
                         + Environment.NewLine + "   LAST_CONNECTED TIMESTAMP) "
                         + Environment.NewLine + " RETURNS( "
                         + Environment.NewLine + "   RET_VAL INTEGER) "
                         + Environment.NewLine + " AS "
                         + Environment.NewLine + " DECLARE VARIABLE DEVICE_COUNT INTEGER; "
                         + Environment.NewLine + " DECLARE VARIABLE COMPUTER_ID INTEGER; "
                         + Environment.NewLine + " BEGIN  "
                         + Environment.NewLine + "    DEVICE_COUNT = 0;  "
                         + Environment.NewLine + "    RET_VAL = 0;  "
                         + Environment.NewLine + "    SELECT COUNT(*) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) = UPPER(:PRODUCT_ID) INTO :DEVICE_COUNT;  "
                         + Environment.NewLine + "    IF (DEVICE_COUNT = 0) THEN  "
                         + Environment.NewLine + "    BEGIN  "
                         + Environment.NewLine + "     SELECT FIRST 1 COMPUTER_ID FROM GROUP_PC_VIEW WHERE GROUP_ID=:GROUP_ID INTO :COMPUTER_ID;  "
                         + Environment.NewLine + "     IF(COMPUTER_ID>0 OR COMPUTER_ID IS NULL )THEN  "
                         + Environment.NewLine + "     \tBEGIN  "
                         + Environment.NewLine + "         IF(COMPUTER_ID IS NULL) THEN "
                         + Environment.NewLine + "         BEGIN "
                         + Environment.NewLine + "         COMPUTER_ID= (SELECT FIRST 1 COMPUTER_ID FROM DEVICELIST_TABLE); "
                         + Environment.NewLine + "         END "
                         + Environment.NewLine + "     \t\tINSERT INTO DEVICELIST_TABLE(COMPUTER_ID,PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE,LAST_CONNECTED)  "
                         + Environment.NewLine + "     \t\tVALUES(:COMPUTER_ID,:PRODUCT_ID,:PRODUCT_DESC, :DEVICE_TYPE,:LAST_CONNECTED);  "
                         + Environment.NewLine + "    \t END  "
                         + Environment.NewLine + "     END  "
                         + Environment.NewLine + "   END; ";

            return strQuery;
        }

        /// <summary>
        /// A selectable procedure that lists a group's allowed devices with computer name and
        /// last-connected time. The server-mode branch sits inside a SQL comment, so only the
        /// PC-mode query runs. Because the WHERE clause tests DAT.GROUP_ID, a device appears only
        /// if it has an allowed-list row for that group. ACTIVE_STATUS, the count of such rows for
        /// the device, is therefore at least 1 on every returned row. COMPUTER_NAME is NULL when
        /// the device's COMPUTER_ID matches no computer.
        /// </summary>
        public string SP_ALLOWED_LIST_GET_AP()
        {
            // DISTINCT applies to the whole output row. A device listed twice for the same group
            // with different FILTER_STATUS values therefore comes back twice. The select list and
            // the INTO list must stay in the same order, since values bind by position.
            var strQuery = " CREATE OR ALTER PROCEDURE ALLOWED_LIST_GET_AP( "
                         + Environment.NewLine + " GROUP_ID INTEGER) "
                         + Environment.NewLine + " RETURNS( "
                         + Environment.NewLine + " DEVICE_LIST_ID INTEGER, "
                         + Environment.NewLine + " PRODUCT_ID VARCHAR(256), "
                         + Environment.NewLine + " DESCRIPTION VARCHAR(150), "
                         + Environment.NewLine + " DEVICE_TYPE SMALLINT, "
                         + Environment.NewLine + " ACTIVE_STATUS SMALLINT, "
                         + Environment.NewLine + " COMPUTER_NAME VARCHAR(100), "
                         + Environment.NewLine + " LAST_CONNECTED TIMESTAMP, "
                         + Environment.NewLine + " FILTER_STATUS SMALLINT) "
                         + Environment.NewLine + " AS "
                         + Environment.NewLine + " DECLARE VARIABLE AP_SERVERMODE SMALLINT; "
                         + Environment.NewLine + " BEGIN "
                         + Environment.NewLine + "  "
                         + Environment.NewLine + " /*SELECT APP_SERVER_MOD FROM SETTINGS_TABLE INTO :AP_SERVERMODE; "
                         + Environment.NewLine + " IF (AP_SERVERMODE = 1) THEN "
                         + Environment.NewLine + " BEGIN "
                         + Environment.NewLine + " USER MODE "
                         + Environment.NewLine + " SUSPEND; "
                         + Environment.NewLine + " END "
                         + Environment.NewLine + " ELSE */ "
                         + Environment.NewLine + " BEGIN "
                         + Environment.NewLine + " /* PC MODE */ "
                         + Environment.NewLine + " FOR SELECT DISTINCT DLT.DEVICELIST_ID, "
                         + Environment.NewLine + " DAT.FILTER_STATUS, "
                         + Environment.NewLine + " DLT.PRODUCT_ID, "
                         + Environment.NewLine + " DLT.PRODUCT_DESC, "
                         + Environment.NewLine + " DLT.DEVICE_TYPE, "
                         + Environment.NewLine + " (SELECT COUNT(DEVICELIST_ID) FROM DEVICE_ALLOWEDLIST_TABLE  WHERE "
                         + Environment.NewLine + " GROUP_ID = :GROUP_ID AND DEVICELIST_ID = DLT.DEVICELIST_ID) AS ACTIVE_STATUS, CT.COMPUTER_NAME, DLT.LAST_CONNECTED "
                         + Environment.NewLine + " FROM DEVICELIST_TABLE DLT LEFT JOIN COMPUTER_TABLE CT ON DLT.COMPUTER_ID = CT.COMPUTER_ID "
                         + Environment.NewLine + " LEFT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID = DLT.DEVICELIST_ID  WHERE DAT.GROUP_ID=:GROUP_ID INTO "
                         + Environment.NewLine + " :DEVICE_LIST_ID, "
                         + Environment.NewLine + " :FILTER_STATUS, "
                         + Environment.NewLine + " :PRODUCT_ID, "
                         + Environment.NewLine + " :DESCRIPTION, "
                         + Environment.NewLine + " :DEVICE_TYPE, "
                         + Environment.NewLine + " :ACTIVE_STATUS, "
                         + Environment.NewLine + " :COMPUTER_NAME, "
                         + Environment.NewLine + " :LAST_CONNECTED "
                         + Environment.NewLine + "  " + Environment.NewLine + " DO " + Environment.NewLine + " BEGIN "
                         + Environment.NewLine + " SUSPEND; " + Environment.NewLine + " END " + Environment.NewLine + "  "
                         + Environment.NewLine + " END " + Environment.NewLine + " END; ";

            return strQuery;
        }

        /// <summary>
        /// A selectable procedure that adds a device to, or removes it from, a group's allowed
        /// list. With no existing row and ACTIVE_STATUS 1, it inserts the device with the given
        /// FILTER_STATUS. With an existing row and ACTIVE_STATUS 0, it deletes every row for that
        /// device and group. Any other combination changes nothing, so calling it with
        /// ACTIVE_STATUS 1 for a device already listed leaves the old FILTER_STATUS in place.
        /// RET_VAL is 0 on every path, and the single SUSPEND returns it as one row.
        /// </summary>
        public string SP_ALLOWED_LIST_PUT_AP()
        {
            var strQuery = " CREATE OR ALTER PROCEDURE ALLOWED_LIST_PUT_AP( "
                        + Environment.NewLine + " ACTIVE_STATUS SMALLINT, "
                        + Environment.NewLine + " DEVICE_LIST_ID INTEGER, "
                        + Environment.NewLine + " GROUP_ID INTEGER, "
                        + Environment.NewLine + " FILTER_STATUS SMALLINT) "
                        + Environment.NewLine + " RETURNS( "
                        + Environment.NewLine + " RET_VAL INTEGER) "
                        + Environment.NewLine + " AS "
                        + Environment.NewLine + " DECLARE VARIABLE PRODUCT_COUNT VARCHAR(50); "
                        + Environment.NewLine + " BEGIN "
                        + Environment.NewLine + " RET_VAL = 0; "
                        + Environment.NewLine + " /* inserting product id to the allowed list table */ "
                        + Environment.NewLine + " PRODUCT_COUNT = 0; "
                        + Environment.NewLine + " SELECT COUNT(*) FROM DEVICE_ALLOWEDLIST_TABLE WHERE DEVICELIST_ID = :DEVICE_LIST_ID AND GROUP_ID = :GROUP_ID INTO :PRODUCT_COUNT; "
                        + Environment.NewLine + " IF (PRODUCT_COUNT = 0 AND ACTIVE_STATUS = 1) THEN "
                        + Environment.NewLine + " BEGIN "
                        + Environment.NewLine + " INSERT INTO DEVICE_ALLOWEDLIST_TABLE ( "
                        + Environment.NewLine + " DEVICELIST_ID, ACTIVE_STATUS, GROUP_ID, FILTER_STATUS) "
                        + Environment.NewLine + " VALUES ( "
                        + Environment.NewLine + " :DEVICE_LIST_ID, :ACTIVE_STATUS, :GROUP_ID,:FILTER_STATUS); "
                        + Environment.NewLine + " END "
                        + Environment.NewLine + " ELSE "
                        + Environment.NewLine + " BEGIN "
                        + Environment.NewLine + " IF (PRODUCT_COUNT <> 0 AND ACTIVE_STATUS = 0) THEN "
                        + Environment.NewLine + " BEGIN "
                        + Environment.NewLine + " DELETE FROM DEVICE_ALLOWEDLIST_TABLE WHERE DEVICELIST_ID = :DEVICE_LIST_ID AND GROUP_ID = :GROUP_ID; "
                        + Environment.NewLine + " RET_VAL = 0; "
                        + Environment.NewLine + " END "
                        + Environment.NewLine + " END "
                        + Environment.NewLine + " SUSPEND; "
                        + Environment.NewLine + " END; ";

            return strQuery;
        }

        /// <summary>
        /// Creates RETRIEVE_DEVICE_INFO, a selectable procedure whose work is chosen by SELTYPE.
        /// Each value from 2 to 9 runs one block; any other value returns nothing. Only DEVICE_TYPE
        /// 1 and 5 are considered. Wherever STRDEVICE is used, it is matched through LIKE as a
        /// case-insensitive prefix of PRODUCT_ID, so a '%' or '_' in it acts as a wildcard. SELTYPE
        /// 4 and 6 return one count row for the group's allowed devices with that prefix, and 4
        /// also requires FILTER_STATUS to equal OBJID. SELTYPE 5 lists every allowed product id of
        /// the group.
        /// </summary>
        public string SP_RETRIEVE_DEVICE_INFO()
        {
            // STRGROUP is a join condition used only by SELTYPE 7. For GROUPID 3 and above it is
            // 'GV.GROUP_ID=' plus the id. Below 3, it is 'GV.PARENT_ID=' plus the id when the
            // smallest GROUP_ID in GROUP_PC_VIEW exceeds 1, and 'GV.PARENT_ID=0' otherwise;
            // GROUPID 2 with a smallest group of 5 gives 'GV.PARENT_ID=2'. SELTYPE 2 returns each
            // distinct upper-cased product id cut before its first '(', so 'abc(123)' becomes
            // 'ABC'. SELTYPE 3 lists matching devices not yet allowed for the group, shortest
            // PRODUCT_ID first; in 3 and 7, single quotes in the input are doubled before being
            // pasted into the dynamic text.
            var strQuery = " CREATE PROCEDURE RETRIEVE_DEVICE_INFO( "
                        + Environment.NewLine + "   SELTYPE INTEGER, "
                        + Environment.NewLine + "   GROUPID INTEGER, "
                        + Environment.NewLine + "   STRDEVICE VARCHAR(100), "
                        + Environment.NewLine + "   OBJID INTEGER) "
                        + Environment.NewLine + " RETURNS( "
                        + Environment.NewLine + "   DEVICETYPE VARCHAR(100), "
                        + Environment.NewLine + "   DEVICENAME VARCHAR(100), "
                        + Environment.NewLine + "   DEVICELISTID INTEGER, "
                        + Environment.NewLine + "   PRODUCTID VARCHAR(100), "
                        + Environment.NewLine + "   PRODUCTDESC VARCHAR(500), "
                        + Environment.NewLine + "   COMPUTERNAME VARCHAR(100), "
                        + Environment.NewLine + "   LASTCONNECTED TIMESTAMP, "
                        + Environment.NewLine + "   RETCOUNT INTEGER) "
                        + Environment.NewLine + " AS "
                        + Environment.NewLine + " DECLARE VARIABLE STRDEVNAME VARCHAR(10000); "
                        + Environment.NewLine + " DECLARE VARIABLE GROUPDETAILS VARCHAR(100); "
                        + Environment.NewLine + " DECLARE VARIABLE STRDEVNAME1 VARCHAR(1000); "
                        + Environment.NewLine + " DECLARE VARIABLE CNTR INTEGER DEFAULT 0; "
                        + Environment.NewLine + " DECLARE VARIABLE STRGROUP VARCHAR(100); "
                        + Environment.NewLine + " DECLARE VARIABLE STRCOUNT VARCHAR(1000); "
                        + Environment.NewLine + " DECLARE VARIABLE GROUPIDA INTEGER; "
                        + Environment.NewLine + " BEGIN           "
                        + Environment.NewLine + "          STRGROUP= 'GV.GROUP_ID=' || :GROUPID ;   "
                        + Environment.NewLine + "          IF(:GROUPID<3) THEN   "
                        + Environment.NewLine + "          BEGIN   "
                        + Environment.NewLine + "          GROUPIDA= (SELECT FIRST 1 GROUP_ID FROM GROUP_PC_VIEW GV ORDER BY GROUP_ID ASC);  "
                        + Environment.NewLine + "          IF (GROUPIDA>1) THEN  "
                        + Environment.NewLine + "          BEGIN  "
                        + Environment.NewLine + "          STRGROUP= 'GV.PARENT_ID=' ||:GROUPID ;   "
                        + Environment.NewLine + "          END          "
                        + Environment.NewLine + "          ELSE  "
                        + Environment.NewLine + "          BEGIN  "
                        + Environment.NewLine + "           STRGROUP= 'GV.PARENT_ID=0';   "
                        + Environment.NewLine + "          END  "
                        + Environment.NewLine + "          END    "
                        + Environment.NewLine + "              IF(SELTYPE=2) THEN /* RETRIEVES DEVICENAME FROM THE TABLE*/       "
                        + Environment.NewLine + "           BEGIN       "
                        + Environment.NewLine + "             STRDEVNAME= 'SELECT DISTINCT SUBSTRING(UPPER(DT.PRODUCT_ID) FROM 1 FOR CASE WHEN POSITION(''('' IN DT.PRODUCT_ID)>0 THEN POSITION(''('' IN DT.PRODUCT_ID)-1 '      "
                        + Environment.NewLine + "             || 'ELSE CHARACTER_LENGTH(DT.PRODUCT_ID) END) AS PRODUCT_ID FROM DEVICELIST_TABLE DT '      "
                        + Environment.NewLine + "             || 'JOIN GROUP_PC_VIEW GV ON DT.COMPUTER_ID=GV.COMPUTER_ID '                      "
                        + Environment.NewLine + "             || 'AND DT.DEVICE_TYPE IN (1,5) ORDER BY UPPER(DT.PRODUCT_ID) ASC ';    "
                        + Environment.NewLine + "             FOR EXECUTE STATEMENT(STRDEVNAME) INTO :PRODUCTID     "
                        + Environment.NewLine + "           DO      "
                        + Environment.NewLine + "           BEGIN      "
                        + Environment.NewLine + "           SUSPEND;      "
                        + Environment.NewLine + "           END       "
                        + Environment.NewLine + "           END       "
                        + Environment.NewLine + "          IF(SELTYPE=3) THEN  /* RETRIEVES DEVICE DETAILS FROM THE TABLE*/          "
                        + Environment.NewLine + "          BEGIN          "
                        + Environment.NewLine + "          STRDEVNAME=' SELECT DISTINCT(DT.DEVICELIST_ID),UPPER(DT.PRODUCT_ID),UPPER(DT.PRODUCT_DESC),(SELECT FIRST 1 CT.COMPUTER_NAME FROM COMPUTER_TABLE CT WHERE CT.COMPUTER_ID = DT.COMPUTER_ID),DT.LAST_CONNECTED FROM DEVICELIST_TABLE DT '          "
                        + Environment.NewLine + "          || ' WHERE DT.DEVICE_TYPE IN (1,5) AND DT.DEVICELIST_ID NOT IN (SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID= '||:GROUPID|| ') '          "
                        + Environment.NewLine + "          || ' AND UPPER(DT.PRODUCT_ID) LIKE('''||REPLACE(UPPER(:STRDEVICE),'''','''''')||'%'')'          "
                        + Environment.NewLine + "          || ' ORDER BY CHARACTER_LENGTH(DT.PRODUCT_ID) ASC ';          "
                        + Environment.NewLine + "          FOR EXECUTE STATEMENT(STRDEVNAME) INTO :DEVICELISTID, :PRODUCTID,:PRODUCTDESC,:COMPUTERNAME,:LASTCONNECTED          "
                        + Environment.NewLine + "          DO          "
                        + Environment.NewLine + "          BEGIN          "
                        + Environment.NewLine + "          SUSPEND;          "
                        + Environment.NewLine + "          END          "
                        + Environment.NewLine + "          END            "
                        + Environment.NewLine + "            IF(SELTYPE=4) THEN  /* CHECKS IF PRODUCTID IN ALLOWEDLIST*/          "
                        + Environment.NewLine + "            BEGIN                "
                        + Environment.NewLine + "               SELECT COUNT(DT.PRODUCT_ID) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON          "
                        + Environment.NewLine + "               DT.DEVICELIST_ID=DAT.DEVICELIST_ID AND DAT.GROUP_ID=:GROUPID AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(DT.PRODUCT_ID) LIKE '' ||UPPER(:STRDEVICE) ||'%' AND DAT.FILTER_STATUS=:OBJID INTO :RETCOUNT;         "
                        + Environment.NewLine + "               SUSPEND;         "
                        + Environment.NewLine + "            END          "
                        + Environment.NewLine + "               IF(SELTYPE=5) THEN  /* CHECKS TO DISPLAY PRODUCT ID WITHOUT SERIAL NUMBER*/          "
                        + Environment.NewLine + "            BEGIN           "
                        + Environment.NewLine + "             FOR SELECT DT.PRODUCT_ID FROM DEVICE_ALLOWEDLIST_TABLE DLT INNER JOIN DEVICELIST_TABLE DT          "
                        + Environment.NewLine + "             ON DLT.DEVICELIST_ID = DT.DEVICELIST_ID WHERE GROUP_ID = :GROUPID AND DT.DEVICE_TYPE IN (1,5) INTO  :PRODUCTID         "
                        + Environment.NewLine + "             DO          "
                        + Environment.NewLine + "            BEGIN          "
                        + Environment.NewLine + "                SUSPEND;          "
                        + Environment.NewLine + "            END          "
                        + Environment.NewLine + "            END         "
                        + Environment.NewLine + "             IF(SELTYPE=6) THEN  /* CHECKS IF PRODUCTID SHOULD BE DISPLAYED WITHOUT SERIAL NUMBER*/          "
                        + Environment.NewLine + "            BEGIN                   "
                        + Environment.NewLine + "              SELECT COUNT(DT.PRODUCT_ID) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON          "
                        + Environment.NewLine + "               DT.DEVICELIST_ID=DAT.DEVICELIST_ID AND DAT.GROUP_ID=:GROUPID AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(DT.PRODUCT_ID) LIKE '' ||UPPER(:STRDEVICE) ||'%' INTO :RETCOUNT;         "
                        + Environment.NewLine + "               SUSPEND;         "
                        + Environment.NewLine + "            END    "
                        + Environment.NewLine + "              IF(SELTYPE=7) THEN  /* CHECKS WHETHER TO DISPLAY THE PRODUCTID IN COMBOBOX*/          "
                        + Environment.NewLine + "            BEGIN         "
                        + Environment.NewLine + "              STRDEVNAME1=:STRDEVICE||'(';      "
                        + Environment.NewLine + "              STRCOUNT= 'SELECT COUNT(*) FROM (SELECT DISTINCT DEVICELIST_ID FROM DEVICELIST_TABLE DT JOIN GROUP_PC_VIEW GV ON '   "
                        + Environment.NewLine + "              ||:STRGROUP        "
                        + Environment.NewLine + "              || 'AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(PRODUCT_ID) LIKE ''' ||REPLACE(UPPER(:STRDEVNAME1),'''','''''') || '%'')';   "
                        + Environment.NewLine + "               FOR EXECUTE STATEMENT (STRCOUNT) INTO :CNTR     "
                        + Environment.NewLine + "               DO   "
                        + Environment.NewLine + "               BEGIN   "
                        + Environment.NewLine + "              STRDEVNAME= 'SELECT DISTINCT ((SELECT COUNT(DAT.DEVICELIST_ID) FROM DEVICE_ALLOWEDLIST_TABLE DAT WHERE DAT.GROUP_ID= '||:GROUPID       "
                        + Environment.NewLine + "               || 'AND DAT.DEVICELIST_ID IN( SELECT DISTINCT DEVICELIST_ID FROM DEVICELIST_TABLE DT JOIN GROUP_PC_VIEW GV ON '||:STRGROUP        "
                        + Environment.NewLine + "               || ' AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(PRODUCT_ID) LIKE ''' ||REPLACE(UPPER(:STRDEVNAME1),'''','''''') || '%'')) '     "
                        + Environment.NewLine + "               || ' -( CASE WHEN ' || :CNTR ||'  >0 THEN ' || :CNTR ||' ELSE 1 END )) FROM RDB$DATABASE ';   "
                        + Environment.NewLine + "                 FOR EXECUTE STATEMENT (STRDEVNAME) INTO :RETCOUNT   "
                        + Environment.NewLine + "              DO               "
                        + Environment.NewLine + "              SUSPEND;     "
                        + Environment.NewLine + "              END                "
                        + Environment.NewLine + "             END   "
                        + Environment.NewLine + "             IF(SELTYPE=8) THEN       "
                        + Environment.NewLine + "             BEGIN  "
                        + Environment.NewLine + "              DELETE FROM DEVICELIST_TABLE DT WHERE DT.COMPUTER_ID IN ( SELECT  COMPUTER_ID "
                        + " FROM GROUP_PC_VIEW WHERE GROUP_ID=:GROUPID)       "
                        + Environment.NewLine + "             AND UPPER(DT.PRODUCT_ID) LIKE '' ||UPPER(:STRDEVICE) || '%' AND DT.DEVICE_TYPE IN (1,5) ;  "
                        + Environment.NewLine + "             END  \t\t\t "
                        + Environment.NewLine + "             IF(SELTYPE=9) THEN       "
                        + Environment.NewLine + "             BEGIN "
                        + Environment.NewLine + "             DELETE FROM DEVICE_ALLOWEDLIST_TABLE DAT WHERE DAT.DEVICELIST_ID IN (SELECT DT.DEVICELIST_ID FROM DEVICELIST_TABLE DT    "
                        + Environment.NewLine + "             WHERE UPPER(DT.PRODUCT_ID) LIKE '' ||UPPER(:STRDEVICE) ||'%'      "
                        + Environment.NewLine + "             AND DT.DEVICE_TYPE IN (1,5)) AND DAT.FILTER_STATUS=:OBJID AND DAT.GROUP_ID=:GROUPID;  "
                        + Environment.NewLine + "             END    "
                        + Environment.NewLine + "          END; ";

            // SELTYPE 7 appends '(' to STRDEVICE and counts into CNTR the distinct devices on
            // STRGROUP's computers whose id starts that way. It then returns the group's
            // allowed-list rows for those devices minus CNTR, or minus 1 when CNTR is 0. With
            // three such variants and two allowed the result is -1, with all three allowed it is
            // 0, and with no variants it is -1. SELTYPE 8 deletes matching devices on the group's
            // computers, and SELTYPE 9 deletes the group's allowed-list rows for matching devices
            // whose FILTER_STATUS equals OBJID; neither returns a row.
            return strQuery;
        }
        
        /// <summary>
        /// Creates or replaces DEVICE_PUT_LIST_AP, which stores one device keyed by PRODUCT_ID.
        /// When no row matches ignoring case, it inserts the device and reads back into RET_VAL the
        /// DEVICELIST_ID of the row whose PRODUCT_ID equals the input exactly. Otherwise it
        /// overwrites COMPUTER_ID, DEVICE_TYPE and LAST_CONNECTED on rows with that exact
        /// PRODUCT_ID, and RET_VAL stays 0. The single SUSPEND returns RET_VAL as one row.
        /// </summary>
        public string SP_DEVICE_PUT_LIST_AP()
        {
            // IS_RECEIVED 0 leaves COMPUTER_ID and LAST_CONNECTED out of the insert, so those
            // columns take whatever the table supplies for omitted columns. Any non-zero
            // IS_RECEIVED stores both values.
            var strQuery = " CREATE OR ALTER PROCEDURE DEVICE_PUT_LIST_AP( "
                        + Environment.NewLine + "   COMPUTER_ID INTEGER, "
                        + Environment.NewLine + "   PRODUCT_ID VARCHAR(256), "
                        + Environment.NewLine + "   PRODUCT_DESC VARCHAR(150), "
                        + Environment.NewLine + "   DEVICE_TYPE SMALLINT, "
                        + Environment.NewLine + "   IS_RECEIVED SMALLINT, "
                        + Environment.NewLine + "   LAST_CONNECTED TIMESTAMP) "
                        + Environment.NewLine + " RETURNS( "
                        + Environment.NewLine + "   RET_VAL INTEGER) "
                        + Environment.NewLine + " AS "
                        + Environment.NewLine + " DECLARE VARIABLE DEVICE_COUNT INTEGER; "
                        + Environment.NewLine + " BEGIN "
                        + Environment.NewLine + "   DEVICE_COUNT = 0; "
                        + Environment.NewLine + "   RET_VAL = 0; "
                        + Environment.NewLine + "   SELECT COUNT(*) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) = UPPER(:PRODUCT_ID) INTO :DEVICE_COUNT; "
                        + Environment.NewLine + "   IF (DEVICE_COUNT = 0) THEN "
                        + Environment.NewLine + "   BEGIN "
                        + Environment.NewLine + "        IF (IS_RECEIVED = 0) THEN "
                        + Environment.NewLine + "        BEGIN "
                        + Environment.NewLine + "             INSERT INTO DEVICELIST_TABLE(PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE) "
                        + Environment.NewLine + "             VALUES(:PRODUCT_ID, :PRODUCT_DESC, :DEVICE_TYPE); "
                        + Environment.NewLine + "        END "
                        + Environment.NewLine + "        ELSE "
                        + Environment.NewLine + "        BEGIN "
                        + Environment.NewLine + "             INSERT INTO DEVICELIST_TABLE(PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE, COMPUTER_ID, LAST_CONNECTED) "
                        + Environment.NewLine + "             VALUES(:PRODUCT_ID, :PRODUCT_DESC, :DEVICE_TYPE, :COMPUTER_ID, :LAST_CONNECTED); "
                        + Environment.NewLine + "        END "
                        + Environment.NewLine + "        SELECT DEVICELIST_ID FROM DEVICELIST_TABLE WHERE PRODUCT_ID = :PRODUCT_ID INTO :RET_VAL; "
                        + Environment.NewLine + "   END "
                        + Environment.NewLine + "   ELSE "
                        + Environment.NewLine + "   BEGIN "
                        + Environment.NewLine + "        UPDATE DEVICELIST_TABLE SET COMPUTER_ID = :COMPUTER_ID, DEVICE_TYPE = :DEVICE_TYPE, LAST_CONNECTED = "
                        + Environment.NewLine + "        :LAST_CONNECTED WHERE PRODUCT_ID = :PRODUCT_ID; "
                        + Environment.NewLine + "   END "
                        + Environment.NewLine + "   SUSPEND; "
                        + Environment.NewLine + " END; ";

            return strQuery;
        }

        /// <summary>
        /// Adds OUTPUT_FORMAT to PROFILE_DETAILS_TABLE as NOT NULL with default 0.
        /// PROFILE_DETAILS_PUT_BR and PROFILE_GET_DETAILS_BR read and write this column statically,
        /// so it must exist before they are altered.
        /// </summary>
        public string SP_ALTER_TABLE_PROFILE_DETAILS()
        {
            var strQuery = " ALTER TABLE PROFILE_DETAILS_TABLE ADD OUTPUT_FORMAT SMALLINT DEFAULT '0' NOT NULL; ";
            return strQuery;
        }

        /// <summary>
        /// Alters PROFILE_DETAILS_PUT_BR into an upsert keyed on PROFILE_ID that also stores
        /// OUTPUT_FORMAT. PROF_ID starts at 0 and is overwritten only if the SELECT finds the
        /// profile, so 0 afterwards means insert and any other value means update; a PROFILE_ID of
        /// 0 therefore always takes the insert branch. IDLE_TIME is stored multiplied by 60 in
        /// IDLETIME, so 5 is written as 300. NDAYS and OUTPUT_FORMAT default to 0, so callers may
        /// leave off these trailing arguments.
        /// </summary>
        public string SP_ALTER_PROCEDURE_PROFILE_DETAILS_PUT_BR()
        {
            var strQuery = " ALTER PROCEDURE PROFILE_DETAILS_PUT_BR( "
                        + Environment.NewLine + "   PROFILE_ID INTEGER, "
                        + Environment.NewLine + "   REPORT_TYPE SMALLINT, "
                        + Environment.NewLine + "   TOP_COUNT INTEGER, "
                        + Environment.NewLine + "   REPORT_MODE SMALLINT, "
                        + Environment.NewLine + "   SORT_BY SMALLINT, "
                        + Environment.NewLine + "   ORDER_TYPE SMALLINT, "
                        + Environment.NewLine + "   IDLE_TIME_STATUS SMALLINT, "
                        + Environment.NewLine + "   DISPLAY_IDLETIME_URLS SMALLINT, "
                        + Environment.NewLine + "   IDLE_TIME INTEGER, "
                        + Environment.NewLine + "   REPORT_PERIOD SMALLINT, "
                        + Environment.NewLine + "   START_DATE DATE, "
                        + Environment.NewLine + "   END_DATE DATE, "
                        + Environment.NewLine + "   TIME_SPAN VARCHAR(255), "
                        + Environment.NewLine + "   SPECIFIC_URL_TYPE SMALLINT, "
                        + Environment.NewLine + "   OMIT_DATA SMALLINT, "
                        + Environment.NewLine + "   CATEGORY_TYPE SMALLINT, "
                        + Environment.NewLine + "   NDAYS INTEGER DEFAULT 0, "
                        + Environment.NewLine + "   OUTPUT_FORMAT SMALLINT DEFAULT 0) "
                        + Environment.NewLine + " AS "
                        + Environment.NewLine + " DECLARE VARIABLE PROF_ID INTEGER; "
                        + Environment.NewLine + " BEGIN "
                        + Environment.NewLine + "   /* Procedure body */ "
                        + Environment.NewLine + "   PROF_ID = 0; "
                        + Environment.NewLine + "   SELECT PROFILE_ID FROM PROFILE_DETAILS_TABLE WHERE PROFILE_ID = :PROFILE_ID INTO :PROF_ID; "
                        + Environment.NewLine + "    IF (PROF_ID = 0) THEN "
                        + Environment.NewLine + "   BEGIN "
                        + Environment.NewLine + "        INSERT INTO PROFILE_DETAILS_TABLE (PROFILE_ID, REPORT_TYPE, TOP_COUNT,REPORT_MODE,  SORT_BY, ORDER_TYPE, IDLE_TIME_STATUS, "
                        + Environment.NewLine + "        DISPLAY_IDLETIME_URLS,IDLETIME, REPORT_PERIOD, START_DATE, END_DATE, TIMESPAN,SPECIFIC_URL_TYPE,OMIT_DATA,CATEGORY_TYPE,NDAYS,OUTPUT_FORMAT) VALUES (:PROFILE_ID, :REPORT_TYPE, :TOP_COUNT,:REPORT_MODE, "
                        + Environment.NewLine + "        :SORT_BY, :ORDER_TYPE, :IDLE_TIME_STATUS,:DISPLAY_IDLETIME_URLS, :IDLE_TIME * 60, :REPORT_PERIOD, :START_DATE, :END_DATE, :TIME_SPAN,:SPECIFIC_URL_TYPE,:OMIT_DATA,:CATEGORY_TYPE,:NDAYS,:OUTPUT_FORMAT); "
                        + Environment.NewLine + "   END "
                        + Environment.NewLine + "   ELSE "
                        + Environment.NewLine + "   BEGIN "
                        + Environment.NewLine + "        UPDATE PROFILE_DETAILS_TABLE SET REPORT_TYPE = :REPORT_TYPE, TOP_COUNT = :TOP_COUNT, "
                        + Environment.NewLine + "        REPORT_MODE=:REPORT_MODE,SORT_BY = :SORT_BY, ORDER_TYPE = :ORDER_TYPE, IDLE_TIME_STATUS = :IDLE_TIME_STATUS, "
                        + Environment.NewLine + "        DISPLAY_IDLETIME_URLS= :DISPLAY_IDLETIME_URLS,IDLETIME = :IDLE_TIME * 60, "
                        + Environment.NewLine + "        REPORT_PERIOD = :REPORT_PERIOD, START_DATE = :START_DATE, END_DATE = :END_DATE, TIMESPAN = :TIME_SPAN, SPECIFIC_URL_TYPE=:SPECIFIC_URL_TYPE,OMIT_DATA=:OMIT_DATA,CATEGORY_TYPE=:CATEGORY_TYPE, NDAYS=:NDAYS,OUTPUT_FORMAT=:OUTPUT_FORMAT "
                        + Environment.NewLine + "        WHERE PROFILE_ID = :PROF_ID; "
                        + Environment.NewLine + "   END "
                        + Environment.NewLine + "   SUSPEND; "
                        + Environment.NewLine + " END; ";

            return strQuery;
        }

        /// <summary>
        /// Alters PROFILE_GET_DETAILS_BR to return OUTPUT_FORMAT as its last column. It divides
        /// IDLETIME by 60 to undo the multiplication in the put procedure, so a stored 300 comes
        /// back as 5. SUSPEND runs only inside the FOR SELECT loop, so a PROFILE_ID with no row
        /// returns no rows.
        /// </summary>
        public string SP_ALTER_PROCEDURE_PROFILE_GET_DETAILS_BR()
        {
            var strQuery = " ALTER PROCEDURE PROFILE_GET_DETAILS_BR( "
                       + Environment.NewLine + "   PROFILE_ID INTEGER) "
                       + Environment.NewLine + " RETURNS( "
                       + Environment.NewLine + "   REPORT_TYPE SMALLINT, "
                       + Environment.NewLine + "   TOP_COUNT INTEGER, "
                       + Environment.NewLine + "   REPORT_MODE SMALLINT, "
                       + Environment.NewLine + "   SORT_BY SMALLINT, "
                       + Environment.NewLine + "   ORDER_TYPE SMALLINT, "
                       + Environment.NewLine + "   IDLE_TIME_STATUS SMALLINT, "
                       + Environment.NewLine + "   DISPLAY_IDLETIME_URLS SMALLINT, "
                       + Environment.NewLine + "   IDLE_TIME INTEGER, "
                       + Environment.NewLine + "   REPORT_PERIOD SMALLINT, "
                       + Environment.NewLine + "   START_DATE DATE, "
                       + Environment.NewLine + "   END_DATE DATE, "
                       + Environment.NewLine + "   TIME_SPAN VARCHAR(255), "
                       + Environment.NewLine + "   SPECIFIC_URL_TYPE SMALLINT, "
                       + Environment.NewLine + "   OMIT_DATA SMALLINT, "
                       + Environment.NewLine + "   CATEGORY_TYPE SMALLINT, "
                       + Environment.NewLine + "   NDAYS INTEGER, "
                       + Environment.NewLine + "   OUTPUT_FORMAT SMALLINT) "
                       + Environment.NewLine + " AS "
                       + Environment.NewLine + " BEGIN "
                       + Environment.NewLine + "   /* Procedure body */ "
                       + Environment.NewLine + "   FOR SELECT "
                       + Environment.NewLine + "   REPORT_TYPE, "
                       + Environment.NewLine + "   TOP_COUNT, "
                       + Environment.NewLine + "   REPORT_MODE, "
                       + Environment.NewLine + "   SORT_BY, "
                       + Environment.NewLine + "   ORDER_TYPE, "
                       + Environment.NewLine + "   IDLE_TIME_STATUS, "
                       + Environment.NewLine + "   DISPLAY_IDLETIME_URLS, "
                       + Environment.NewLine + "   IDLETIME / 60, "
                       + Environment.NewLine + "   REPORT_PERIOD, "
                       + Environment.NewLine + "   START_DATE, "
                       + Environment.NewLine + "   END_DATE, "
                       + Environment.NewLine + "   TIMESPAN, "
                       + Environment.NewLine + "   SPECIFIC_URL_TYPE, "
                       + Environment.NewLine + "   OMIT_DATA, "
                       + Environment.NewLine + "   CATEGORY_TYPE, "
                       + Environment.NewLine + "   NDAYS, "
                       + Environment.NewLine + "   OUTPUT_FORMAT "
                       + Environment.NewLine + " FROM "
                       + Environment.NewLine + "   PROFILE_DETAILS_TABLE WHERE PROFILE_ID = :PROFILE_ID INTO "
                       + Environment.NewLine + "   :REPORT_TYPE, "
                       + Environment.NewLine + "   :TOP_COUNT, "
                       + Environment.NewLine + "   :REPORT_MODE, "
                       + Environment.NewLine + "   :SORT_BY, "
                       + Environment.NewLine + "   :ORDER_TYPE, "
                       + Environment.NewLine + "   :IDLE_TIME_STATUS, "
                       + Environment.NewLine + "   :DISPLAY_IDLETIME_URLS, "
                       + Environment.NewLine + "   :IDLE_TIME, "
                       + Environment.NewLine + "   :REPORT_PERIOD, "
                       + Environment.NewLine + "   :START_DATE, "
                       + Environment.NewLine + "   :END_DATE, "
                       + Environment.NewLine + "   :TIME_SPAN, "
                       + Environment.NewLine + "   :SPECIFIC_URL_TYPE, "
                       + Environment.NewLine + "   :OMIT_DATA, "
                       + Environment.NewLine + "   :CATEGORY_TYPE, "
                       + Environment.NewLine + "   :NDAYS, "
                       + Environment.NewLine + "   :OUTPUT_FORMAT "
                       + Environment.NewLine + "   DO "
                       + Environment.NewLine + "   BEGIN "
                       + Environment.NewLine + "        SUSPEND; "
                       + Environment.NewLine + "   END "
                       + Environment.NewLine + " END; ";

            return strQuery;
        }

        /// <summary>
        /// Adds OUTPUT_FORMAT to PROFILE_DETAILS_TABLE_AP as NOT NULL with default 0. The AP put
        /// and get procedures below use this column.
        /// </summary>
        public string SP_ALTER_TABLE_PROFILE_DETAILS_TABLE_AP()
        {
            var strQuery = " ALTER TABLE PROFILE_DETAILS_TABLE_AP ADD OUTPUT_FORMAT SMALLINT DEFAULT '0' NOT NULL ;";

            return strQuery;
        }

        /// <summary>
        /// Performs the same upsert as the BR version, but against PROFILE_DETAILS_TABLE_AP.
        /// FILE_OPERATIONS and OUTPUT_FORMAT take the place of SPECIFIC_URL_TYPE, OMIT_DATA and
        /// CATEGORY_TYPE, and ORDER_TYPE is passed as text. No parameter has a default, so every
        /// argument must be supplied. IDLE_TIME is again stored multiplied by 60, and a PROF_ID of
        /// 0 again marks a missing profile.
        /// </summary>
        public string SP_ALTER_PROCEDURE_PROFILE_DETAILS_PUT_AP()
        {
            var strQuery = " ALTER PROCEDURE PROFILE_DETAILS_PUT_AP( "
                        + Environment.NewLine + "   PROFILE_ID INTEGER, "
                        + Environment.NewLine + "   REPORT_TYPE SMALLINT, "
                        + Environment.NewLine + "   TOP_COUNT INTEGER, "
                        + Environment.NewLine + "   REPORT_MODE SMALLINT, "
                        + Environment.NewLine + "   SORT_BY SMALLINT, "
                        + Environment.NewLine + "   ORDER_TYPE VARCHAR(20), "
                        + Environment.NewLine + "   IDLE_TIME_STATUS SMALLINT, "
                        + Environment.NewLine + "   DISPLAY_IDLETIME_URLS SMALLINT, "
                        + Environment.NewLine + "   IDLE_TIME INTEGER, "
                        + Environment.NewLine + "   REPORT_PERIOD SMALLINT, "
                        + Environment.NewLine + "   START_DATE DATE, "
                        + Environment.NewLine + "   END_DATE DATE, "
                        + Environment.NewLine + "   TIME_SPAN VARCHAR(255), "
                        + Environment.NewLine + "   NDAYS INTEGER, "
                        + Environment.NewLine + "   FILE_OPERATIONS VARCHAR(100), "
                        + Environment.NewLine + "   OUTPUT_FORMAT SMALLINT) "
                        + Environment.NewLine + " AS "
                        + Environment.NewLine + " DECLARE VARIABLE PROF_ID INTEGER; "
                        + Environment.NewLine + " BEGIN    /* Procedure body */     "
                        + Environment.NewLine + " PROF_ID = 0;     "
                        + Environment.NewLine + " SELECT PROFILE_ID FROM PROFILE_DETAILS_TABLE_AP WHERE PROFILE_ID = :PROFILE_ID  "
                        + Environment.NewLine + " INTO :PROF_ID;        "
                        + Environment.NewLine + " IF (PROF_ID = 0) THEN     "
                        + Environment.NewLine + " BEGIN          "
                        + Environment.NewLine + " INSERT INTO PROFILE_DETAILS_TABLE_AP (PROFILE_ID, REPORT_TYPE, TOP_COUNT,REPORT_MODE,  SORT_BY, ORDER_TYPE, IDLE_TIME_STATUS,DISPLAY_IDLETIME_URLS,IDLETIME, REPORT_PERIOD, START_DATE, END_DATE, TIMESPAN,NDAYS,FILE_OPERATIONS,OUTPUT_FORMAT) VALUES (:PROFILE_ID, :REPORT_TYPE, :TOP_COUNT,:REPORT_MODE,:SORT_BY, :ORDER_TYPE, :IDLE_TIME_STATUS,:DISPLAY_IDLETIME_URLS,:IDLE_TIME * 60, :REPORT_PERIOD, :START_DATE, :END_DATE, :TIME_SPAN, :NDAYS, :FILE_OPERATIONS,:OUTPUT_FORMAT);     "
                        + Environment.NewLine + " END    "
                        + Environment.NewLine + " ELSE     "
                        + Environment.NewLine + " BEGIN          "
                        + Environment.NewLine + " UPDATE PROFILE_DETAILS_TABLE_AP SET REPORT_TYPE = :REPORT_TYPE, TOP_COUNT = :TOP_COUNT,REPORT_MODE=:REPORT_MODE,SORT_BY = :SORT_BY, ORDER_TYPE = :ORDER_TYPE, IDLE_TIME_STATUS = :IDLE_TIME_STATUS,DISPLAY_IDLETIME_URLS= :DISPLAY_IDLETIME_URLS,IDLETIME = :IDLE_TIME * 60,          "
                        + Environment.NewLine + " REPORT_PERIOD = :REPORT_PERIOD, START_DATE = :START_DATE, END_DATE = :END_DATE, TIMESPAN = :TIME_SPAN,NDAYS= :NDAYS, FILE_OPERATIONS = :FILE_OPERATIONS,OUTPUT_FORMAT=:OUTPUT_FORMAT WHERE PROFILE_ID = :PROF_ID;     "
                        + Environment.NewLine + " END     "
                        + Environment.NewLine + " SUSPEND;   "
                        + Environment.NewLine + " END; ";

            return strQuery;
        }

        /// <summary>
        /// Returns the AP profile row, including FILE_OPERATIONS and OUTPUT_FORMAT, and divides
        /// IDLETIME by 60 so the caller gets back the value it passed in. The FROM clause is
        /// appended to the select list without a NewLine, so the leading spaces inside the literal
        /// are what keep the words apart. The INTO list must follow the select list's order.
        /// </summary>
        public string SP_ALTER_PROCEDURE_PROFILE_GET_DETAILS_AP()
        {
            var strQuery = " ALTER PROCEDURE PROFILE_GET_DETAILS_AP( "
                        + Environment.NewLine + "   PROFILE_ID INTEGER) "
                        + Environment.NewLine + " RETURNS( "
                        + Environment.NewLine + "   REPORT_TYPE SMALLINT, "
                        + Environment.NewLine + "   TOP_COUNT INTEGER, "
                        + Environment.NewLine + "   REPORT_MODE SMALLINT, "
                        + Environment.NewLine + "   SORT_BY VARCHAR(20), "
                        + Environment.NewLine + "   ORDER_TYPE VARCHAR(20), "
                        + Environment.NewLine + "   IDLE_TIME_STATUS SMALLINT, "
                        + Environment.NewLine + "   DISPLAY_IDLETIME_URLS SMALLINT, "
                        + Environment.NewLine + "   IDLE_TIME INTEGER, "
                        + Environment.NewLine + "   REPORT_PERIOD SMALLINT, "
                        + Environment.NewLine + "   START_DATE DATE, "
                        + Environment.NewLine + "   END_DATE DATE, "
                        + Environment.NewLine + "   TIME_SPAN VARCHAR(255), "
                        + Environment.NewLine + "   NDAYS BIGINT, "
                        + Environment.NewLine + "   FILE_OPERATIONS VARCHAR(500), "
                        + Environment.NewLine + "   OUTPUT_FORMAT SMALLINT) "
                        + Environment.NewLine + " AS "
                        + Environment.NewLine + " BEGIN     "
                        + Environment.NewLine + " /* Procedure body */     "
                        + Environment.NewLine + " FOR SELECT  REPORT_TYPE,TOP_COUNT,REPORT_MODE,SORT_BY,ORDER_TYPE,IDLE_TIME_STATUS,DISPLAY_IDLETIME_URLS,IDLETIME / 60,REPORT_PERIOD,START_DATE,END_DATE,TIMESPAN,NDAYS,FILE_OPERATIONS,OUTPUT_FORMAT "
                           + "  FROM    PROFILE_DETAILS_TABLE_AP WHERE PROFILE_ID = :PROFILE_ID  "
                        + Environment.NewLine + " INTO  :REPORT_TYPE,:TOP_COUNT,:REPORT_MODE,:SORT_BY,:ORDER_TYPE,:IDLE_TIME_STATUS,:DISPLAY_IDLETIME_URLS,:IDLE_TIME,:REPORT_PERIOD,:START_DATE,:END_DATE,:TIME_SPAN,:NDAYS,:FILE_OPERATIONS,:OUTPUT_FORMAT     "
                        + Environment.NewLine + " DO     "
                        + Environment.NewLine + " BEGIN          "
                        + Environment.NewLine + " SUSPEND;     "
                        + Environment.NewLine + " END   "
                        + Environment.NewLine + " END; ";

            return strQuery;
        }
        
        /// <summary>
        /// Alters KEYWORDS_GET_PCMODE_BR. It first runs a dynamic query for the distinct computers
        /// in GROUP_PC_VIEW_BR with a COMPUTER_USER_ID above 0, sorted by group name. The caller's
        /// STRCONDITION is appended verbatim, so a non-empty value has to begin with its own AND or
        /// OR. For each computer, a second dynamic query reads URL_LOG_TABLE rows for that
        /// COMPUTER_USER_ID with ACTIVE_PERIOD above 0 and SETFLAG 1, adding STRRANGE,
        /// STRURLTIMEOUT and STRSUBCONDITION. It suspends one row per keyword hit, carrying the
        /// computer's group name, name and alias.
        /// </summary>
        public string SP_ALTER_PROCEDURE_KEYWORDS_GET_PCMODE_BR()
        {
            // The seven day parameters are merged into STRTIME from Monday to Sunday, each
            // non-empty one wrapped in parentheses and joined with OR; STRMONDAY 'a' and STRFRIDAY
            // 'b' give '(a) OR (b)'. A NULL day makes its IIF test unknown, so it is skipped like
            // an empty one. With OMIT_DATA 0 the time filter follows STRRANGE. With OMIT_DATA 1 it
            // follows STRSUBCONDITION, and HAVING COUNT(ULT.KEYWORD)>0 is added. Rows are ordered
            // by column position INTSORT in direction STRSORT, so INTSORT 4 with 'DESC' sorts
            // newest VISITEDTIME first.
            string strQuery = " ALTER PROCEDURE KEYWORDS_GET_PCMODE_BR( "
                            + Environment.NewLine + "   STRCONDITION VARCHAR(31000), "
                            + Environment.NewLine + "   STRSUBCONDITION VARCHAR(23200), "
                            + Environment.NewLine + "   STRRANGE VARCHAR(2000), "
                            + Environment.NewLine + "   INTSORT INTEGER, "
                            + Environment.NewLine + "   STRSORT VARCHAR(5), "
                            + Environment.NewLine + "   STRSUNDAY VARCHAR(1300), "
                            + Environment.NewLine + "   STRMONDAY VARCHAR(1300), "
                            + Environment.NewLine + "   STRTUESDAY VARCHAR(1300), "
                            + Environment.NewLine + "   STRWEDNESDAY VARCHAR(1300), "
                            + Environment.NewLine + "   STRTHURSDAY VARCHAR(1300), "
                            + Environment.NewLine + "   STRFRIDAY VARCHAR(1300), "
                            + Environment.NewLine + "   STRSATURDAY VARCHAR(1300), "
                            + Environment.NewLine + "   IDLE_TIME_STATUS SMALLINT, "
                            + Environment.NewLine + "   DISPLAY_IDLETIME_URLS SMALLINT, "
                            + Environment.NewLine + "   IDLE_TIME INTEGER, "
                            + Environment.NewLine + "   OMIT_DATA SMALLINT) "
                            + Environment.NewLine + " RETURNS( "
                            + Environment.NewLine + "   GROUPPARENT VARCHAR(100), "
                            + Environment.NewLine + "   COMPUTERGROUPNAME VARCHAR(100), "
                            + Environment.NewLine + "   COMPUTERNAME VARCHAR(63), "
                            + Environment.NewLine + "   KEYWORD VARCHAR(50), "
                            + Environment.NewLine + "   UPPERKEYWORD VARCHAR(50), "
                            + Environment.NewLine + "   DOMAINURL VARCHAR(1000), "
                            + Environment.NewLine + "   VISITEDTIME TIMESTAMP, "
                            + Environment.NewLine + "   COMPUTER_ALIAS VARCHAR(63)) "
                            + Environment.NewLine + " AS "
                            + Environment.NewLine + " DECLARE VARIABLE URL_COUNT INTEGER; "
                            + Environment.NewLine + " DECLARE VARIABLE COMPUTERID INTEGER; "
                            + Environment.NewLine + " DECLARE VARIABLE STRKEYWORD VARCHAR(32000); "
                            + Environment.NewLine + " DECLARE VARIABLE STRTIME VARCHAR(10000); "
                            + Environment.NewLine + " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); "
                            + Environment.NewLine + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; "
                            + Environment.NewLine + " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); "
                            + Environment.NewLine + " DECLARE VARIABLE DISPLAY_IDLE_TIME SMALLINT; "
                            + Environment.NewLine + " DECLARE VARIABLE STR VARCHAR(15000); "
                            + Environment.NewLine + " BEGIN  "
                            + Environment.NewLine + "        URL_COUNT = 0;  "
                            + Environment.NewLine + "        ENABLE_EXCLUDE_LST = 0;  "
                            + Environment.NewLine + "        STRTIME = '';  "
                            + Environment.NewLine + "        STRURLTIMEOUT='';  "
                            + Environment.NewLine + "        STR_EXCLUDE='';  "
                            + Environment.NewLine + "        /* EXCLUDE LIST */  "
                            + Environment.NewLine + "        SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  "
                            + Environment.NewLine + "        SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  "
                            + Environment.NewLine + "        IF (ENABLE_EXCLUDE_LST = 0) THEN  "
                            + Environment.NewLine + "        BEGIN  "
                            + Environment.NewLine + "             URL_COUNT = 0;  "
                            + Environment.NewLine + "        END  "
                            + Environment.NewLine + "        STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  "
                            + Environment.NewLine + "        STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  "
                            + Environment.NewLine + "        STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  "
                            + Environment.NewLine + "        STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  "
                            + Environment.NewLine + "        STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  "
                            + Environment.NewLine + "        STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  "
                            + Environment.NewLine + "        STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);   "
                            + Environment.NewLine + "          IF (STRURLTIMEOUT IS NULL OR CHARACTER_LENGTH(STRURLTIMEOUT)<1) THEN  "
                            + Environment.NewLine + "          BEGIN  "
                            + Environment.NewLine + "          STRURLTIMEOUT='';  "
                            + Environment.NewLine + "          END   "
                            + Environment.NewLine + "          IF(STRRANGE IS NULL OR CHARACTER_LENGTH(STRRANGE)<1) THEN  "
                            + Environment.NewLine + "          BEGIN  "
                            + Environment.NewLine + "          STRRANGE='';  "
                            + Environment.NewLine + "          END           "
                            + Environment.NewLine + "          STR= 'SELECT DISTINCT GROUP_NAME AS COMPUTERGROUPNAME, COMPUTER_NAME AS COMPUTERNAME, COMPUTER_ALIAS,COMPUTER_USER_ID FROM GROUP_PC_VIEW_BR GV '  "
                            + Environment.NewLine + "           || 'WHERE GV.COMPUTER_USER_ID >0  ' || :STRCONDITION  "
                            + Environment.NewLine + "           || ' ORDER BY 1';  "
                            + Environment.NewLine + "           FOR EXECUTE STATEMENT (STR) INTO :COMPUTERGROUPNAME,:COMPUTERNAME,:COMPUTER_ALIAS,:COMPUTERID "
                            + Environment.NewLine + "           DO  "
                            + Environment.NewLine + "           BEGIN  "
                            + Environment.NewLine + "        IF(OMIT_DATA=0) THEN  "
                            + Environment.NewLine + "        BEGIN  "
                            + Environment.NewLine + "        /* DO NOT OMIT USERS WITH NO DATA*/  "
                            + Environment.NewLine + "          IF (STRTIME <> '') THEN  "
                            + Environment.NewLine + "          BEGIN           "
                            + Environment.NewLine + "            STRKEYWORD =  'SELECT ULT.KEYWORD,UPPER(ULT.KEYWORD)AS UPPERKEYWORD,ULT.DOMAIN_URL,ULT.VISITED_TIME '    "
                            + Environment.NewLine + "                   || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '    "
                            + Environment.NewLine + "                   || 'ON ULT.COMPUTER_USER_ID='||:COMPUTERID     "
                            + Environment.NewLine + "                   || 'AND ULT.ACTIVE_PERIOD>0 '                    "
                            + Environment.NewLine + "                   || ' AND ULT.SETFLAG=1 '          "
                            + Environment.NewLine + "                   || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT    "
                            + Environment.NewLine + "                   || :STRSUBCONDITION   "
                            + Environment.NewLine + "                   ||' GROUP BY ULT.KEYWORD, UPPERKEYWORD,ULT.DOMAIN_URL,ULT.VISITED_TIME';       "
                            + Environment.NewLine + "           END  "
                            + Environment.NewLine + "           ELSE IF (STRTIME = '') THEN  "
                            + Environment.NewLine + "          BEGIN   "
                            + Environment.NewLine + "             STRKEYWORD = 'SELECT ULT.KEYWORD,UPPER(ULT.KEYWORD)AS UPPERKEYWORD,ULT.DOMAIN_URL,ULT.VISITED_TIME '     "
                            + Environment.NewLine + "                   || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '    "
                            + Environment.NewLine + "                   || 'ON ULT.COMPUTER_USER_ID='||:COMPUTERID      "
                            + Environment.NewLine + "                   || 'AND ULT.ACTIVE_PERIOD>0 '                    "
                            + Environment.NewLine + "                   || ' AND ULT.SETFLAG=1  '  "
                            + Environment.NewLine + "                   || :STRRANGE || :STRURLTIMEOUT     "
                            + Environment.NewLine + "                   || :STRSUBCONDITION   "
                            + Environment.NewLine + "                   ||' GROUP BY ULT.KEYWORD, UPPERKEYWORD,ULT.DOMAIN_URL,ULT.VISITED_TIME';    "
                            + Environment.NewLine + "           END  "
                            + Environment.NewLine + "           END  "
                            + Environment.NewLine + "         ELSE IF(OMIT_DATA=1) THEN  "
                            + Environment.NewLine + "        BEGIN  "
                            + Environment.NewLine + "        /*OMIT USERS WITH NO DATA*/  "
                            + Environment.NewLine + "             STRKEYWORD =  'SELECT ULT.KEYWORD,UPPER(ULT.KEYWORD)AS UPPERKEYWORD,ULT.DOMAIN_URL,ULT.VISITED_TIME '   "
                            + Environment.NewLine + "                 || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '     "
                            + Environment.NewLine + "                 || 'ON ULT.COMPUTER_USER_ID='||:COMPUTERID      "
                            + Environment.NewLine + "                 || 'AND ULT.ACTIVE_PERIOD>0 '                    "
                            + Environment.NewLine + "                 || ' AND ULT.SETFLAG=1  '    "
                            + Environment.NewLine + "                 || :STRRANGE || :STRURLTIMEOUT     "
                            + Environment.NewLine + "                 || :STRSUBCONDITION;   "
                            + Environment.NewLine + "              IF (STRTIME <> '') THEN  "
                            + Environment.NewLine + "              BEGIN  "
                            + Environment.NewLine + "                   STRKEYWORD = STRKEYWORD || ' AND(' || STRTIME || ')';  "
                            + Environment.NewLine + "              END  "
                            + Environment.NewLine + "              STRKEYWORD=STRKEYWORD ||' GROUP BY ULT.KEYWORD, UPPERKEYWORD,ULT.DOMAIN_URL,ULT.VISITED_TIME HAVING COUNT(ULT.KEYWORD)>0';       "
                            + Environment.NewLine + "        END  "
                            + Environment.NewLine + "        STRKEYWORD = STRKEYWORD || ' ORDER BY ' || :INTSORT || ' ' || :STRSORT;  "
                            + Environment.NewLine + "       FOR EXECUTE STATEMENT (STRKEYWORD) INTO :KEYWORD,:UPPERKEYWORD,:DOMAINURL,:VISITEDTIME   "
                            + Environment.NewLine + "        DO  "
                            + Environment.NewLine + "        BEGIN     "
                            + Environment.NewLine + "         SUSPEND;  "
                            + Environment.NewLine + "        END       "
                            + Environment.NewLine + "      END   "
                            + Environment.NewLine + "   END; ";

            return strQuery;
        }

        /// <summary>
        /// Adds ENABLE_MACID_VERIFICATION to SETTINGS_TABLE, nullable with default 0.
        /// COMPUTER_SET_CONNECT, SHOW_MAC_STATUS and ENABLE_MACVERIFY all refer to this column, so
        /// it must be added before any of them is created or altered.
        /// </summary>
        public string ADDCOLUMND_ENABLEMAC
        {
            get
            {
                string strQuery = "ALTER TABLE SETTINGS_TABLE ADD ENABLE_MACID_VERIFICATION SMALLINT DEFAULT 0;";

                return strQuery;
            }
        }
        /// <summary>
        /// Sets the flag to 0 on every settings row, so each existing row holds a definite 0 after
        /// the upgrade. COMPUTER_SET_CONNECT treats only the value 1 as enabled, so MAC matching
        /// stays off until ENABLE_MACVERIFY stores 1.
        /// </summary>
        public string UPDATE_ENABLEMAC
        {
            get
            {
                string strQuery = "UPDATE SETTINGS_TABLE SET ENABLE_MACID_VERIFICATION = 0;";

                return strQuery;
            }
        }

        /// <summary>
        /// Creates or replaces COMPUTER_SET_CONNECT so a computer can be recognised by MAC address
        /// when its name is not found. It first looks the computer up by name ignoring case, and
        /// tries the MAC address only when that fails and ENABLE_MACID_VERIFICATION is 1. A found
        /// computer has its name, MAC, IP, client version and status overwritten and
        /// ENABLE_COMPUTER_SETTINGS reset to 0. LAST_CONNECTED is stamped when CONNECTION_STATUS is
        /// 1, otherwise LAST_DISCONNECTED. For example, a row 'PC1' with MAC m, connecting as 'PC2'
        /// with m while verification is on, is found by MAC and renamed.
        /// </summary>
        public string ALTER_SP_COMPUTER_SET_CONNECT()
        {
            // When neither lookup finds a row, COMPUTER_ID is returned as 0 and no table is
            // written. Each lookup is a singleton SELECT, so two rows matching the same name, or
            // the same MAC, raise Firebird's multiple-rows error. The block comment inside the SQL
            // becomes part of the procedure source and does not affect execution.
            var strQuery = "  CREATE OR ALTER PROCEDURE COMPUTER_SET_CONNECT(COMPUTER_NAME VARCHAR(63),MAC_ADDRESS VARCHAR(20),IP_ADDRESS VARCHAR(15),CLIENT_VERSION VARCHAR(15),CONNECTION_STATUS SMALLINT) "
                            + Environment.NewLine + " \tRETURNS(COMPUTER_ID INTEGER) " + Environment.NewLine + " AS " + Environment.NewLine
                            + " DECLARE VARIABLE VERIFYMACID SMALLINT;  " 
                            + Environment.NewLine + " DECLARE VARIABLE COMPCOUNT INTEGER; "
                            + Environment.NewLine + " DECLARE VARIABLE NOL INTEGER; "
                            + Environment.NewLine + " BEGIN " + Environment.NewLine
                            + "  " + Environment.NewLine
                            + " /************************************************************************************************************************************************************************ "
                            + Environment.NewLine + " Changed Computer set connect stored procedure to handle scenario where user changes computer name and belrerix considers it as a new computer  "
                            + Environment.NewLine + "   and does not track causing potential bug in application. "
                            + Environment.NewLine + " \t(Tweak #981 - Renaming of client computer will cause additional license usage) AND "
                            + Environment.NewLine + " \t(Tweak #982\t- Automatically assign license when a new computer connects\t) "
                            + Environment.NewLine + " ************************************************************************************************************************************************************************/ "
                            + Environment.NewLine + "  " + Environment.NewLine + "  " + Environment.NewLine
                            + "   SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME)  INTO :COMPUTER_ID; "
                            + Environment.NewLine + " " + Environment.NewLine
                            + " \tSELECT ST.ENABLE_MACID_VERIFICATION FROM SETTINGS_TABLE ST INTO :VERIFYMACID; " + Environment.NewLine
                            + "   IF(VERIFYMACID = 1) THEN   " + Environment.NewLine
                            + "     BEGIN " + Environment.NewLine
                            + "       /*If computer name is not present then check with MAC ID */ "
                            + Environment.NewLine + "         IF (COMPUTER_ID IS NULL) THEN " + Environment.NewLine
                            + "           BEGIN " + Environment.NewLine
                            + "           \tSELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE UPPER(MAC_ADDRESS )=UPPER(:MAC_ADDRESS) INTO :COMPUTER_ID; "
                            + Environment.NewLine + "           END " + Environment.NewLine
                            + "     END " + Environment.NewLine
                            + "   " + Environment.NewLine
                            + "    IF (COMPUTER_ID IS NOT NULL) THEN " + Environment.NewLine
                            + "   \tBEGIN " + Environment.NewLine
                            + "        IF (CONNECTION_STATUS=1) THEN " + Environment.NewLine
                            + "          BEGIN  " + Environment.NewLine
                            + "           /*************Update Last_Connected time*******************/ " + Environment.NewLine
                            + "            UPDATE COMPUTER_TABLE   " + Environment.NewLine
                            + "            \tSET COMPUTER_NAME = :COMPUTER_NAME,MAC_ADDRESS = :MAC_ADDRESS, IP_ADDRESS = :IP_ADDRESS,LAST_CONNECTED = current_timestamp, "
                            + Environment.NewLine
                            + "               CLIENT_VERSION = :CLIENT_VERSION,CONNECTION_STATUS = :CONNECTION_STATUS,ENABLE_COMPUTER_SETTINGS=0 " + Environment.NewLine
                            + "            WHERE  COMPUTER_ID = :COMPUTER_ID; " + Environment.NewLine
                            + "          END " + Environment.NewLine
                            + "        ELSE " + Environment.NewLine
                            + "          BEGIN " + Environment.NewLine
                            + "           /************Update Last_Disconnected time**********************/ " + Environment.NewLine
                            + " \t\t    UPDATE COMPUTER_TABLE   " + Environment.NewLine
                            + "             SET COMPUTER_NAME = :COMPUTER_NAME,MAC_ADDRESS = :MAC_ADDRESS,IP_ADDRESS = :IP_ADDRESS,LAST_DISCONNECTED = current_timestamp, "
                            + Environment.NewLine
                            + "               CLIENT_VERSION = :CLIENT_VERSION,CONNECTION_STATUS = :CONNECTION_STATUS,ENABLE_COMPUTER_SETTINGS=0 " + Environment.NewLine
                            + "            WHERE  COMPUTER_ID = :COMPUTER_ID; " + Environment.NewLine
                            + "          END " + Environment.NewLine + "   \tEND " + Environment.NewLine + "   ELSE "
                            + Environment.NewLine + "   \tBEGIN " + Environment.NewLine
                            + " \t /********Computer_ID is null then it is a new comptuer**********************/ "
                            + Environment.NewLine + "    \t\tCOMPUTER_ID=0; " + Environment.NewLine + "    \tEND "
                            + Environment.NewLine + "   SUSPEND; " + Environment.NewLine + " END  ";

            return strQuery;
        }

        /// <summary>
        /// Creates a selectable procedure that returns ENABLE_MACID_VERIFICATION as ENABLE_MAC.
        /// With no settings row, the SELECT leaves ENABLE_MAC NULL and SUSPEND still returns one
        /// row holding NULL. Plain CREATE fails if the procedure already exists.
        /// </summary>
        public string SHOW_MAC_STATUS
        {
            get
            {
                var strQuery = " CREATE PROCEDURE SHOW_MAC_STATUS " + Environment.NewLine
                             + " RETURNS( ENABLE_MAC SMALLINT) " + Environment.NewLine
                             + "    AS " + Environment.NewLine + "    BEGIN " + Environment.NewLine
                             + "      SELECT ENABLE_MACID_VERIFICATION FROM SETTINGS_TABLE INTO :ENABLE_MAC; "
                             + Environment.NewLine + "      SUSPEND; " + Environment.NewLine
                             + "    END;";

                return strQuery;
            }
        }

        /// <summary>
        /// Creates ENABLE_MACVERIFY, which writes ENABLEMAC into ENABLE_MACID_VERIFICATION on every
        /// SETTINGS_TABLE row. Only the value 1 switches on the MAC fallback in
        /// COMPUTER_SET_CONNECT; any other value, 2 included, leaves it off. The procedure has no
        /// RETURNS clause, and plain CREATE fails if it already exists.
        /// </summary>
        public string ENABLE_MACVERIFY
        {
            get
            {
                var strQuery = " CREATE PROCEDURE ENABLE_MACVERIFY(ENABLEMAC SMALLINT) " + Environment.NewLine
                               + " AS " + Environment.NewLine + " BEGIN " + Environment.NewLine
                               + "   UPDATE SETTINGS_TABLE dt SET ENABLE_MACID_VERIFICATION = :ENABLEMAC; "
                               + Environment.NewLine + " END; ";

                return strQuery;
            }
        }
        #endregion

        #region *           Constructor                 *

        /// <summary>
        /// Takes no arguments and sets nothing. Each member builds its SQL string afresh on every
        /// access, so one instance can supply every statement of the upgrade.
        /// </summary>
        public clsUpgrade_5_2_2_0()
        {

        }

        #endregion
    }
}
