/*
 * Builds the Firebird SQL for one schema upgrade as plain strings. Each public method returns a
 * single statement that adds a column, creates or redefines a stored procedure, or runs an UPDATE
 * or EXECUTE BLOCK data migration; none of them executes anything, so callers run each returned
 * text against the database themselves. The class keeps no state, but executing the texts has an
 * order: a column must exist before a procedure whose compiled body names it, a data UPDATE must
 * follow the ADD of its column, and the primary key of PROFILE_OBJECT_DETAIL_TABLE is dropped
 * before its column type changes and added back afterwards. Multi-line texts are joined with
 * Environment.NewLine.
 */
using System;
using System.Linq;

namespace CalnoRa.Upgrade
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly. It has no
    /// fields and no constructor of its own, and every method builds a new string on each call, so
    /// the methods can be called in any order; only executing the returned texts has an order.
    /// </summary>
    class clsUpgrade_5_3_3_0
    {
        /******************************************************************************* 
         * Bellow is the script which have been run in database to upgrade 5.3.0.0 database to 5.3.3.0
         * *****************************************************************************/
        #region "Database Changes for 5.3.3.0 Database"
        /// <summary>
        /// This function pass the script which creates new column BWTRIMBYVALUE
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_TABLE_SETTINGS_TABLE_BWTRIMBYVALUE()
        {
            // Adds BWTRIMBYVALUE as an INT that is NOT NULL with DEFAULT 1, so an INSERT into
            // SETTINGS_TABLE that leaves the column out stores 1. Run it before
            // ALTER_SP_SETTINGS_GET_REPORT_OPTIONS and ALTER_SP_SETTINGS_SET_BW_TRIM_VALUE: their
            // procedure bodies read and write BWTRIMBYVALUE, and Firebird checks column names when
            // it compiles a procedure. Executing the text a second time on the same database
            // fails, because the column then already exists.
            string str = " ALTER TABLE SETTINGS_TABLE ADD BWTRIMBYVALUE INT DEFAULT 1 NOT NULL;";
            return str;
        }

        /// <summary>
        /// This function pass the script which alter SP PROCEDURE BW_LOG_TABLE_PUT_DETAILS_BR
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_SP_PROCEDURE_BW_LOG_TABLE_PUT_DETAILS_BR()
        {
            // Redefines BW_LOG_TABLE_PUT_DETAILS_BR, which records traffic per user, URL and day.
            // A call with CUID NULL or 0 writes nothing and only reaches SUSPEND. Otherwise the
            // URL is first checked against EXCLUDE_TABLE: a row counts when its EXCLUDE_URL occurs
            // anywhere in URL, both taken in upper case, but only while
            // SETTINGS_TABLE.ENABLE_UPLOAD_URLS is 0; with any other setting the count is 0 and
            // nothing is excluded. Example: URL 'ABCdef' and EXCLUDE_URL 'cde' give the pattern
            // '%CDE%', which matches 'ABCDEF', so URL_COUNT becomes 1 and the call stores nothing.
            string str = " ALTER PROCEDURE BW_LOG_TABLE_PUT_DETAILS_BR( " + Environment.NewLine +
                         "   URL VARCHAR(255), " + Environment.NewLine +
                         "   SENT_BYTES BIGINT, " + Environment.NewLine +
                         "   RECEIVE_BYTES BIGINT, " + Environment.NewLine +
                         "   START_TIME TIMESTAMP, " + Environment.NewLine +
                         "   LAST_UPDATED TIMESTAMP, " + Environment.NewLine +
                         "   CURRENTDATE TIMESTAMP, " + Environment.NewLine +
                         "   CUID INTEGER, " + Environment.NewLine +
                         "   CATEGORY_IDS VARCHAR(1000)) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
                         " DECLARE VARIABLE HAS_URL BIGINT = 0; " + Environment.NewLine +
                         " DECLARE VARIABLE LASTUPDATED TIMESTAMP; " + Environment.NewLine +
                         " BEGIN  " + Environment.NewLine +
                         "    URL_COUNT=0;  " + Environment.NewLine +
                         "    IF ((CUID IS NOT NULL) AND (CUID !=0)) THEN  " + Environment.NewLine +
                         "    BEGIN  " + Environment.NewLine +
                         "    SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE (SELECT ENABLE_UPLOAD_URLS FROM SETTINGS_TABLE) = 0 AND UPPER(:URL) LIKE '%' || UPPER(EXCLUDE_URL) || '%' INTO :URL_COUNT;  " + Environment.NewLine +
                         "    IF (URL_COUNT = 0) THEN " + Environment.NewLine +
                         "    BEGIN        " + Environment.NewLine +
                         "        SELECT COUNT(URL) FROM BW_LOG_TABLE WHERE LOWER(URL)= LOWER(:URL) AND CAST(LAST_UPDATED AS DATE)= CAST(:LAST_UPDATED AS DATE) AND COMPUTER_USER_ID= :CUID INTO :HAS_URL;        " + Environment.NewLine +
                         "        IF(HAS_URL>0) THEN " + Environment.NewLine +
                         "          BEGIN  " + Environment.NewLine +
                         "          UPDATE BW_LOG_TABLE SET SENT_BYTES=SENT_BYTES + :SENT_BYTES, RECEIVED_BYTES= RECEIVED_BYTES+ :RECEIVE_BYTES, LAST_UPDATED= :LAST_UPDATED " + Environment.NewLine +
                         "          WHERE BW_LOG_ID=(SELECT FIRST 1 BW_LOG_ID FROM  BW_LOG_TABLE WHERE LOWER(URL)= LOWER(:URL) AND CAST(LAST_UPDATED AS DATE)= CAST(:LAST_UPDATED AS DATE) AND COMPUTER_USER_ID= :CUID) ORDER BY BW_LOG_ID DESC; " + Environment.NewLine +
                         "         END  " + Environment.NewLine +
                         "         ELSE " + Environment.NewLine +
                         "        BEGIN        " + Environment.NewLine +
                         "         INSERT INTO BW_LOG_TABLE(COMPUTER_USER_ID, URL, SENT_BYTES, RECEIVED_BYTES, VISITED_TIME, LAST_UPDATED,CATEGORY_IDS)  " + Environment.NewLine +
                         "         VALUES(:CUID, :URL, :SENT_BYTES, :RECEIVE_BYTES, :START_TIME, :LAST_UPDATED,:CATEGORY_IDS);         " + Environment.NewLine +
                         "        END " + Environment.NewLine +
                         "        END " + Environment.NewLine +
                         "   END  " + Environment.NewLine +
                         "    SUSPEND;  " + Environment.NewLine +
                         "  END; ";
            // A URL that is not excluded is merged into that day's row: the procedure counts
            // BW_LOG_TABLE rows with the same URL ignoring case, the same user and the same
            // calendar date as LAST_UPDATED. If one exists, the row picked by the SELECT FIRST 1
            // subquery gets the new byte counts added and LAST_UPDATED replaced, so a row holding
            // 100 sent bytes holds 150 after a call with SENT_BYTES 50; its CATEGORY_IDS stays as
            // first stored. With no such row a new one is inserted, START_TIME going into
            // VISITED_TIME, so a later date starts a new row.
            return str;
        }

        /// <summary>
        /// This function pass the script which creates new SP SETTINGS_SET_BW_TRIM_VALUE
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_SP_SETTINGS_SET_BW_TRIM_VALUE()
        {
            // Uses CREATE rather than CREATE OR ALTER, so the text fails on a database that
            // already holds SETTINGS_SET_BW_TRIM_VALUE, and it needs the column from
            // ALTER_TABLE_SETTINGS_TABLE_BWTRIMBYVALUE first. The procedure writes only the
            // SETTINGS_TABLE row with SETTINGS_ID 1; without that row the UPDATE matches nothing
            // and raises no error. BW_VALUE is a BIGINT stored into an INT column, so a value
            // outside the INT range, such as 2147483648, makes the UPDATE fail with a numeric
            // overflow.
            string str = " CREATE PROCEDURE SETTINGS_SET_BW_TRIM_VALUE( " + Environment.NewLine +
                " BW_VALUE BIGINT ) " + Environment.NewLine +
                " AS " + Environment.NewLine +
                " BEGIN " + Environment.NewLine +
                " UPDATE SETTINGS_TABLE SET BWTRIMBYVALUE=:BW_VALUE WHERE SETTINGS_ID=1; " + Environment.NewLine +
                " END ";

            // The value written by this procedure is what SETTINGS_GET_REPORT_OPTIONS, redefined
            // below, returns as BW_TRIM_VAL.
            return str;
        }

        /// <summary>
        /// This function pass the script which alter SP SETTINGS_GET_REPORT_OPTIONS
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_SP_SETTINGS_GET_REPORT_OPTIONS()
        {
            // Adds BW_TRIM_VAL, read from BWTRIMBYVALUE, to the options
            // SETTINGS_GET_REPORT_OPTIONS returns. Five outputs are set to 0 before the SELECT,
            // but BW_TRIM_VAL and APP_TRACKING are not, so on an empty SETTINGS_TABLE the
            // singleton SELECT leaves those two NULL while the single returned row holds zeros
            // elsewhere. The SELECT has no WHERE, unlike SETTINGS_SET_BW_TRIM_VALUE, so more than
            // one settings row makes it fail with a multiple-rows error. The INTO list follows the
            // SELECT list column for column; reordering one without the other swaps values.
            string str = " ALTER PROCEDURE SETTINGS_GET_REPORT_OPTIONS " + Environment.NewLine +
                         " RETURNS( " + Environment.NewLine +
                         "   URL_TRACKING SMALLINT, " + Environment.NewLine +
                         "   BW_TRACKING SMALLINT, " + Environment.NewLine +
                         "   BW_TRIM_VAL BIGINT, " + Environment.NewLine +
                         "   UPLOAD_FREQUENCY INTEGER, " + Environment.NewLine +
                         "   CATEGORY_FILTERING SMALLINT, " + Environment.NewLine +
                         "   UPLOAD_MODE SMALLINT, " + Environment.NewLine +
                         "   APP_TRACKING SMALLINT) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " BEGIN URL_TRACKING=0; BW_TRACKING=0; UPLOAD_FREQUENCY=0;CATEGORY_FILTERING=0;UPLOAD_MODE = 0;   " + Environment.NewLine +
                         "  SELECT ENABLE_URL_TRACKING,ENABLE_BW_TRACKING, BWTRIMBYVALUE, UPLOAD_FREQUENCY, ENABLE_CATEGORY_FILTERING,UPLOAD_MODE, ENABLE_APP_TRACKING  " + Environment.NewLine +
                         "  FROM SETTINGS_TABLE   " + Environment.NewLine +
                         "  INTO :URL_TRACKING,:BW_TRACKING,:BW_TRIM_VAL, :UPLOAD_FREQUENCY,  :CATEGORY_FILTERING,:UPLOAD_MODE, :APP_TRACKING;   " + Environment.NewLine +
                         "  SUSPEND;   " + Environment.NewLine +
                         "  END; ";
            // Executing this text needs BWTRIMBYVALUE to exist already, since the procedure body
            // names it; ALTER also needs SETTINGS_GET_REPORT_OPTIONS itself to exist.
            return str;
        }


        /// <summary>
        /// This function pass the script which creates new column ENABLE_SCHEDULE_RESTART
        /// </summary>
        /// <returns>string</returns>
        public string CREATE_ENABLE_SCHEDULE_RESTART()
        {
            // Adds ENABLE_SCHEDULE_RESTART as a nullable SMALLINT with DEFAULT 0. It has to run
            // before UPDATE_ENABLE_SCHEDULE_RESTART_COLUMN and before
            // CREATE_SP_SCHEDULE_SERVER_RESTART_STATUS and CREATE_SP_SET_SCH_SERVER_RESTART, which
            // read or write the column.
            string str = "ALTER TABLE SETTINGS_TABLE ADD ENABLE_SCHEDULE_RESTART SMALLINT DEFAULT 0; ";

            // Since no NOT NULL is given, a NULL can still be stored in the column later; the
            // follow-up UPDATE gives every existing row an explicit 0.
            return str;
        }
        /// <summary>
        /// This function pass the script which updates to column ENABLE_SCHEDULE_RESTART
        /// </summary>
        /// <returns>string</returns>
        public string UPDATE_ENABLE_SCHEDULE_RESTART_COLUMN()
        {
            // Has no WHERE, so every SETTINGS_TABLE row gets 0, whatever the new column read right
            // after the ADD. It depends on CREATE_ENABLE_SCHEDULE_RESTART having run; before that
            // the column is unknown and the UPDATE fails.
            string str = "UPDATE SETTINGS_TABLE SET ENABLE_SCHEDULE_RESTART =0;";

            return str;
        }
        /// <summary>
        /// This function pass the script which creates new column PERIODIC_SCHEDULE_RESTART
        /// </summary>
        /// <returns>string</returns>
        public string CREATE_PERIODIC_SCHEDULE_RESTART()
        {
            // Adds PERIODIC_SCHEDULE_RESTART as a nullable BIGINT with DEFAULT 0;
            // SET_SCH_SERVER_RESTART writes its HOURS_ argument into this column and
            // SCHEDULE_SERVER_RESTART_STATUS returns it as RETVAL.
            string str = "ALTER TABLE SETTINGS_TABLE ADD PERIODIC_SCHEDULE_RESTART BIGINT DEFAULT 0;";

            return str;
        }
        /// <summary>
        /// This function pass the script which updates to column PERIODIC_SCHEDULE_RESTART
        /// </summary>
        /// <returns>string</returns>
        public string UPDATE_PERIODIC_SCHEDULE_RESTART_COLUMN()
        {
            // Sets 8 on every existing row, with no WHERE, so rows present at upgrade time end up
            // with 8 while a row inserted later without this column takes the DEFAULT 0 from
            // CREATE_PERIODIC_SCHEDULE_RESTART. Needs that ADD to have run first.
            string str = "UPDATE SETTINGS_TABLE SET PERIODIC_SCHEDULE_RESTART =8;";

            return str;
        }
        /// <summary>
        /// This function pass the script which creates new SP SCHEDULE_SERVER_RESTART_STATUS
        /// </summary>
        /// <returns>string</returns>
        public string CREATE_SP_SCHEDULE_SERVER_RESTART_STATUS()
        {
            // Creates SCHEDULE_SERVER_RESTART_STATUS, which returns one row built from two
            // separate singleton SELECTs on SETTINGS_TABLE, neither filtered. On an empty table
            // both outputs stay NULL and the row is still returned through SUSPEND; with more than
            // one settings row either SELECT fails with a multiple-rows error. It uses CREATE, so
            // it fails if the procedure exists, and both columns from the ADD statements above
            // must exist before it compiles.
            string str = "CREATE PROCEDURE SCHEDULE_SERVER_RESTART_STATUS " + Environment.NewLine +
                         " RETURNS(ENABLE_SCH_RESTART SMALLINT,RETVALUE BIGINT) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         "    SELECT ENABLE_SCHEDULE_RESTART FROM SETTINGS_TABLE INTO :ENABLE_SCH_RESTART; " + Environment.NewLine +
                         "    SELECT PERIODIC_SCHEDULE_RESTART FROM SETTINGS_TABLE INTO :RETVALUE; " + Environment.NewLine +
                         "   SUSPEND; " + Environment.NewLine +
                         " END;";

            // ENABLE_SCH_RESTART carries ENABLE_SCHEDULE_RESTART and RETVAL carries
            // PERIODIC_SCHEDULE_RESTART, the same two values SET_SCH_SERVER_RESTART writes.
            return str;
        }
        /// <summary>
        /// This function pass the script which creates new SP SET_SCH_SERVER_RESTART
        /// </summary>
        /// <returns>string</returns>
        public string CREATE_SP_SET_SCH_SERVER_RESTART()
        {
            // SET_SCH_SERVER_RESTART takes the value for PERIODIC_SCHEDULE_RESTART first and the
            // flag for ENABLE_SCHEDULE_RESTART second, so a call with (8, 1) stores 8 and 1. The
            // UPDATE has no WHERE and writes both columns of every SETTINGS_TABLE row together.
            // SUSPEND is the last statement, so the update has already happened when it is
            // reached; the procedure declares no outputs and returns no values.
            string str = "CREATE PROCEDURE SET_SCH_SERVER_RESTART(HOURS_ BIGINT,ENABLE_SCHEDULE SMALLINT) " + Environment.NewLine +
                         "  AS " + Environment.NewLine +
                         "  BEGIN " + Environment.NewLine +
                         "    UPDATE SETTINGS_TABLE ST SET ST.ENABLE_SCHEDULE_RESTART = :ENABLE_SCHEDULE,ST.PERIODIC_SCHEDULE_RESTART = :HOURS_; " + Environment.NewLine +
                         "    SUSPEND; " + Environment.NewLine +
                         "  END;";

            return str;
        }

        //Changes for AP Multiuser on System & Multiuser in 5.3.3.0
        //Device Management, Device Allow and Device block changes.

        /// <summary>
        /// This function pass the script which alter table for USER_ID in DEVICELIST_TABLE
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_TABLE_DEVICELIST_TABLE()
        {
            // Adds USER_ID to DEVICELIST_TABLE as an INT that is NOT NULL with DEFAULT 1.
            // DEVICE_PUT_LIST_AP, DEVICE_IMPORT_LIST_AP and IMPORT_DEVICE_LIST_AP below insert
            // rows without naming USER_ID, so those rows take 1. UPDATE_DEVICELIST_TABLE replaces
            // the value for existing rows from COMPUTER_USER_TABLE and must run after this ADD.
            string str = " ALTER TABLE DEVICELIST_TABLE ADD USER_ID INT DEFAULT 1 NOT NULL; ";
            // RETRIEVE_DEVICE_INFO joins DEVICELIST_TABLE to USER_TABLE on this column inside its
            // dynamic SQL, which Firebird resolves only when the statement runs, so that join
            // depends on the column at call time rather than when the procedure is compiled.
            return str;
        }

        /// <summary>
        /// This function pass the script which alter SP DEVICE_PUT_LIST_AP
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_PROCEDURE_DEVICE_PUT_LIST_AP()
        {
            // Redefines DEVICE_PUT_LIST_AP, which registers one device. A new PRODUCT_ID, checked
            // ignoring case, is inserted: with IS_RECEIVED 0 only the id, description and type are
            // stored, leaving COMPUTER_ID and LAST_CONNECTED to their column defaults; with any
            // other IS_RECEIVED the computer and time are stored too. RET_VAL then carries the
            // DEVICELIST_ID read back by an exact match on PRODUCT_ID. Example: an unseen id with
            // IS_RECEIVED 1 inserts one row holding computer and time and returns that row's
            // DEVICELIST_ID.
            string str = " CREATE OR ALTER PROCEDURE DEVICE_PUT_LIST_AP( " + Environment.NewLine +
                         "   COMPUTER_ID INTEGER, " + Environment.NewLine +
                         "   PRODUCT_ID VARCHAR(256), " + Environment.NewLine +
                         "   PRODUCT_DESC VARCHAR(150), " + Environment.NewLine +
                         "   DEVICE_TYPE SMALLINT, " + Environment.NewLine +
                         "   IS_RECEIVED SMALLINT, " + Environment.NewLine +
                         "   LAST_CONNECTED TIMESTAMP) " + Environment.NewLine +
                         " RETURNS( " + Environment.NewLine +
                         "   RET_VAL INTEGER) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " DECLARE VARIABLE DEVICE_COUNT INTEGER; " + Environment.NewLine +
                         " BEGIN  " + Environment.NewLine +
                         "    DEVICE_COUNT = 0;  " + Environment.NewLine +
                         "    RET_VAL = 0;  " + Environment.NewLine +
                         "    SELECT COUNT(*) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) = UPPER(:PRODUCT_ID) INTO :DEVICE_COUNT;  " + Environment.NewLine +
                         "    IF (DEVICE_COUNT = 0) THEN  " + Environment.NewLine +
                         "    BEGIN  " + Environment.NewLine +
                         "         IF (IS_RECEIVED = 0) THEN  " + Environment.NewLine +
                         "         BEGIN  " + Environment.NewLine +
                         "              INSERT INTO DEVICELIST_TABLE(PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE)  " + Environment.NewLine +
                         "              VALUES(:PRODUCT_ID, :PRODUCT_DESC, :DEVICE_TYPE);  " + Environment.NewLine +
                         "         END  " + Environment.NewLine +
                         "         ELSE  " + Environment.NewLine +
                         "         BEGIN  " + Environment.NewLine +
                         "              INSERT INTO DEVICELIST_TABLE(PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE, COMPUTER_ID, LAST_CONNECTED)  " + Environment.NewLine +
                         "              VALUES(:PRODUCT_ID, :PRODUCT_DESC, :DEVICE_TYPE, :COMPUTER_ID, :LAST_CONNECTED);  " + Environment.NewLine +
                         "         END  " + Environment.NewLine +
                         "         SELECT DEVICELIST_ID FROM DEVICELIST_TABLE WHERE PRODUCT_ID = :PRODUCT_ID INTO :RET_VAL;  " + Environment.NewLine +
                         "    END  " + Environment.NewLine +
                         "    ELSE  " + Environment.NewLine +
                         "    BEGIN  " + Environment.NewLine +
                         "         UPDATE DEVICELIST_TABLE SET COMPUTER_ID = :COMPUTER_ID, DEVICE_TYPE = :DEVICE_TYPE, LAST_CONNECTED =  " + Environment.NewLine +
                         "         :LAST_CONNECTED WHERE PRODUCT_ID = :PRODUCT_ID;  " + Environment.NewLine +
                         "    END  " + Environment.NewLine +
                         "    SUSPEND;  " + Environment.NewLine +
                         "  END; ";
            // For a PRODUCT_ID that already exists the procedure updates COMPUTER_ID, DEVICE_TYPE
            // and LAST_CONNECTED on rows whose PRODUCT_ID matches exactly, and RET_VAL stays 0, so
            // a caller can tell an insert, nonzero, from an update, 0. The existence check
            // compares in upper case; the UPDATE and the id read-back compare PRODUCT_ID as
            // stored. CREATE OR ALTER lets the text run whether or not the procedure exists yet.
            return str;
        }

        /// <summary>
        /// This function pass the script which alter SP RETRIEVE_DEVICE_INFO
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_PROCEDURE_RETRIEVE_DEVICE_INFO()
        {
            // Redefines RETRIEVE_DEVICE_INFO, which lists devices not yet allowed for group
            // GROUPID. Rows come only when SELTYPE is 1; any other SELTYPE returns nothing. OBJID
            // 0 with an empty or NULL STRSEARCH lists every owner, OBJID 0 with text keeps owners
            // whose name contains STRSEARCH in upper case, and a nonzero OBJID keeps that one
            // owner. SELECTEDMODE chooses the owner table: 0 joins COMPUTER_TABLE on COMPUTER_ID,
            // other values join USER_TABLE on USER_ID. Each query is built as text for FOR EXECUTE
            // STATEMENT, so quotes in STRSEARCH are doubled by REPLACE before being spliced in.
            string str = " CREATE OR ALTER PROCEDURE RETRIEVE_DEVICE_INFO( " + Environment.NewLine +
                 "   STRSEARCH VARCHAR(100), " + Environment.NewLine +
                 "   SELTYPE INTEGER, " + Environment.NewLine +
                 "   GROUPID INTEGER, " + Environment.NewLine +
                 "   STRDEVICE VARCHAR(100), " + Environment.NewLine +
                 "   OBJID INTEGER) " + Environment.NewLine +
                 " RETURNS( " + Environment.NewLine +
                 "   DEVICETYPE INTEGER, " + Environment.NewLine +
                 "   DEVICENAME VARCHAR(257), " + Environment.NewLine +
                 "   DEVICELISTID INTEGER, " + Environment.NewLine +
                 "   PRODUCTID VARCHAR(257), " + Environment.NewLine +
                 "   PRODUCTDESC VARCHAR(500), " + Environment.NewLine +
                 "   PCUSERNAME VARCHAR(257), " + Environment.NewLine +
                 "   LASTCONNECTED TIMESTAMP, " + Environment.NewLine +
                 "   RETCOUNT INTEGER, " + Environment.NewLine +
                 "   PCUSERID INTEGER, " + Environment.NewLine +
                 "   GROUPIDRET INTEGER) " + Environment.NewLine +
                 " AS " + Environment.NewLine +
                 " DECLARE VARIABLE STRDEVNAME VARCHAR(15000); " + Environment.NewLine +
                 " DECLARE VARIABLE GROUPDETAILS VARCHAR(100); " + Environment.NewLine +
                 " DECLARE VARIABLE STRDEVNAME1 VARCHAR(1000); " + Environment.NewLine +
                 " DECLARE VARIABLE CNTR INTEGER DEFAULT 0; " + Environment.NewLine +
                 " DECLARE VARIABLE STRGROUP VARCHAR(100); " + Environment.NewLine +
                 " DECLARE VARIABLE STRCOUNT VARCHAR(1000); " + Environment.NewLine +
                 " DECLARE VARIABLE STRCOUNT1 VARCHAR(1000); " + Environment.NewLine +
                 " DECLARE VARIABLE GROUPIDA INTEGER; " + Environment.NewLine +
                 " DECLARE VARIABLE SELECTEDMODE SMALLINT DEFAULT 0; " + Environment.NewLine +
                 " BEGIN                                " + Environment.NewLine +
                "                                              --SELECTEDMODE=(SELECT GROUP_TYPE FROM GROUP_TABLE WHERE GROUP_ID=:GROUPID);  " + Environment.NewLine +
                "                                               SELECTEDMODE=0;   " + Environment.NewLine +
                "                                               IF(SELECTEDMODE=0) THEN  " + Environment.NewLine +
                "                                               BEGIN            " + Environment.NewLine +
                "                                                  IF(SELTYPE=1) THEN      " + Environment.NewLine +
                "                                                  BEGIN      " + Environment.NewLine +
                "                                                  IF(OBJID=0) THEN      " + Environment.NewLine +
                "                                                   BEGIN      " + Environment.NewLine +
                "                                                     IF(STRSEARCH IS NULL OR CHAR_LENGTH(STRSEARCH)<=0) THEN      " + Environment.NewLine +
                "                                                     BEGIN                                        " + Environment.NewLine +
                "                                                       STRDEVNAME=' SELECT * FROM ( SELECT DISTINCT CT.COMPUTER_ALIAS AS PCUSERNAME, CT.COMPUTER_ID AS PCUSERID, SUBSTRING(UPPER(DT.PRODUCT_ID) FROM 1 FOR CASE WHEN POSITION(''('' IN DT.PRODUCT_ID)>0 THEN POSITION(''('' IN DT.PRODUCT_ID)-1 '                " + Environment.NewLine +
                "                                                          || ' ELSE CHARACTER_LENGTH(DT.PRODUCT_ID) END) AS PRODUCTID, UPPER(DT.PRODUCT_ID) AS UPRODUCTID, UPPER(DT.PRODUCT_DESC) AS PRODUCTDESC, DT.DEVICELIST_ID AS DEVICELISTID, DT.LAST_CONNECTED AS LASTCONNECTED, CT.GROUP_ID AS GROUPID FROM DEVICELIST_TABLE DT JOIN COMPUTER_TABLE CT ON DT.COMPUTER_ID=CT.COMPUTER_ID '       " + Environment.NewLine +
                "                                                          || ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID='||:GROUPID|| ') '        " + Environment.NewLine +
                "                                                          || ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID) FROM 1 FOR CASE WHEN  POSITION(''('' IN DLT.PRODUCT_ID)>0 '      " + Environment.NewLine +
                "                                                          || ' THEN POSITION(''('' IN DLT.PRODUCT_ID) ELSE CHARACTER_LENGTH(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID) FROM 1 FOR CASE WHEN  POSITION(''('' IN DT.PRODUCT_ID)>0 '      " + Environment.NewLine +
                "                                                          || ' THEN POSITION(''('' IN DT.PRODUCT_ID) ELSE CHARACTER_LENGTH(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID '      " + Environment.NewLine +
                "                                                          || ' AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID='||:GROUPID||' )) AND DT.DEVICE_TYPE IN (1,5)) G '     " + Environment.NewLine +
                "                                                          || ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) '    " + Environment.NewLine +
                "                               \t\t\t\t\t        || ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) '    " + Environment.NewLine +
                "                               \t\t\t\t\t        || ' LIKE '''' || UPPER(G.PRODUCTID)  || ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0) ORDER BY 7 DESC ';                     " + Environment.NewLine +
                "                                                     FOR EXECUTE STATEMENT (STRDEVNAME) INTO :PCUSERNAME, :PCUSERID, :PRODUCTID,:DEVICENAME,:PRODUCTDESC,:DEVICELISTID,:LASTCONNECTED,:GROUPIDRET      " + Environment.NewLine +
                "                                                      DO      " + Environment.NewLine +
                "                                                      SUSPEND;      " + Environment.NewLine +
                "                                                    END                        " + Environment.NewLine +
                "                                                    ELSE      " + Environment.NewLine +
                "                                                     BEGIN      " + Environment.NewLine +
                "                                                      STRDEVNAME=' SELECT * FROM ( SELECT DISTINCT CT.COMPUTER_ALIAS AS PCUSERNAME, CT.COMPUTER_ID AS PCUSERID, SUBSTRING(UPPER(DT.PRODUCT_ID) FROM 1 FOR CASE WHEN POSITION(''('' IN DT.PRODUCT_ID)>0 THEN POSITION(''('' IN DT.PRODUCT_ID)-1 '                " + Environment.NewLine +
                "                                                      || ' ELSE CHARACTER_LENGTH(DT.PRODUCT_ID) END) AS PRODUCTID, UPPER(DT.PRODUCT_ID), UPPER(DT.PRODUCT_DESC), DT.DEVICELIST_ID, DT.LAST_CONNECTED, CT.GROUP_ID FROM DEVICELIST_TABLE DT JOIN COMPUTER_TABLE CT ON DT.COMPUTER_ID=CT.COMPUTER_ID AND UPPER(CT.COMPUTER_NAME) LIKE (''%'||UPPER(REPLACE(:STRSEARCH, '''', ''''''))||'%'') '      " + Environment.NewLine +
                "                                                      || ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID='||:GROUPID|| ') '      " + Environment.NewLine +
                "                                                      || ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID) FROM 1 FOR CASE WHEN  POSITION(''('' IN DLT.PRODUCT_ID)>0 '      " + Environment.NewLine +
                "                                                      || ' THEN POSITION(''('' IN DLT.PRODUCT_ID) ELSE CHARACTER_LENGTH(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID) FROM 1 FOR CASE WHEN  POSITION(''('' IN DT.PRODUCT_ID)>0 '      " + Environment.NewLine +
                "                                                      || ' THEN POSITION(''('' IN DT.PRODUCT_ID) ELSE CHARACTER_LENGTH(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID '      " + Environment.NewLine +
                "                                                      || ' AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID='||:GROUPID||' )) AND DT.DEVICE_TYPE IN (1,5))  G '     " + Environment.NewLine +
                "                                                      || ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) '    " + Environment.NewLine +
                "                               \t\t\t\t\t     || ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) '    " + Environment.NewLine +
                "                               \t\t\t\t\t     || ' LIKE '''' || UPPER(G.PRODUCTID)  || ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0) ORDER BY 7 DESC ';                     " + Environment.NewLine +
                "                                                      FOR EXECUTE STATEMENT (STRDEVNAME) INTO :PCUSERNAME, :PCUSERID,:PRODUCTID,:DEVICENAME, :PRODUCTDESC,:DEVICELISTID,:LASTCONNECTED,:GROUPIDRET      " + Environment.NewLine +
                "                                                      DO      " + Environment.NewLine +
                "                                                      SUSPEND;      " + Environment.NewLine +
                "                                                    END       " + Environment.NewLine +
                "                                                   END      " + Environment.NewLine +
                "                                                   ELSE      " + Environment.NewLine +
                "                                                   BEGIN      " + Environment.NewLine +
                "                                                      STRDEVNAME=' SELECT * FROM ( SELECT DISTINCT CT.COMPUTER_ALIAS AS PCUSERNAME, CT.COMPUTER_ID AS PCUSERID , SUBSTRING(UPPER(DT.PRODUCT_ID) FROM 1 FOR CASE WHEN POSITION(''('' IN DT.PRODUCT_ID)>0 THEN POSITION(''('' IN DT.PRODUCT_ID)-1 '                " + Environment.NewLine +
                "                                                       || ' ELSE CHARACTER_LENGTH(DT.PRODUCT_ID) END) AS PRODUCTID, UPPER(DT.PRODUCT_ID), UPPER(DT.PRODUCT_DESC), DT.DEVICELIST_ID, DT.LAST_CONNECTED, CT.GROUP_ID FROM DEVICELIST_TABLE DT JOIN COMPUTER_TABLE CT ON DT.COMPUTER_ID=CT.COMPUTER_ID AND CT.COMPUTER_ID=' ||:OBJID        " + Environment.NewLine +
                "                                                       || ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID='||:GROUPID|| ') '      " + Environment.NewLine +
                "                                                       || ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID) FROM 1 FOR CASE WHEN  POSITION(''('' IN DLT.PRODUCT_ID)>0 '      " + Environment.NewLine +
                "                                                       || ' THEN POSITION(''('' IN DLT.PRODUCT_ID) ELSE CHARACTER_LENGTH(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID) FROM 1 FOR CASE WHEN  POSITION(''('' IN DT.PRODUCT_ID)>0 '      " + Environment.NewLine +
                "                                                       || ' THEN POSITION(''('' IN DT.PRODUCT_ID) ELSE CHARACTER_LENGTH(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID '      " + Environment.NewLine +
                "                                                       || ' AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID='||:GROUPID||' )) AND DT.DEVICE_TYPE IN (1,5))  G '     " + Environment.NewLine +
                "                                                       || ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) '    " + Environment.NewLine +
                "                               \t\t\t\t\t     || ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) '    " + Environment.NewLine +
                "                               \t\t\t\t\t     || ' LIKE '''' || UPPER(G.PRODUCTID)  || ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0) ORDER BY 7 DESC ';                     " + Environment.NewLine +
                "                                                      FOR EXECUTE STATEMENT (STRDEVNAME) INTO :PCUSERNAME, :PCUSERID, :PRODUCTID,DEVICENAME,:PRODUCTDESC,:DEVICELISTID,:LASTCONNECTED,:GROUPIDRET      " + Environment.NewLine +
                "                                                      DO      " + Environment.NewLine +
                "                                                      SUSPEND;      " + Environment.NewLine +
                "                                                   END                         " + Environment.NewLine +
                "                                                   END   " + Environment.NewLine +
                "                                                   END  " + Environment.NewLine +
                "                                                   ELSE  " + Environment.NewLine +
                "                                                   BEGIN  " + Environment.NewLine +
                "                                                    IF(SELTYPE=1) THEN      " + Environment.NewLine +
                "                                                  BEGIN      " + Environment.NewLine +
                "                                                  IF(OBJID=0) THEN      " + Environment.NewLine +
                "                                                   BEGIN      " + Environment.NewLine +
                "                                                     IF(STRSEARCH IS NULL OR CHAR_LENGTH(STRSEARCH)<=0) THEN      " + Environment.NewLine +
                "                                                     BEGIN                                        " + Environment.NewLine +
                "                                                       STRDEVNAME=' SELECT * FROM ( SELECT DISTINCT UT.USER_NAME AS PCUSERNAME, UT.USER_ID AS PCUSERID, SUBSTRING(UPPER(DT.PRODUCT_ID) FROM 1 FOR CASE WHEN POSITION(''('' IN DT.PRODUCT_ID)>0 THEN POSITION(''('' IN DT.PRODUCT_ID)-1 '                " + Environment.NewLine +
                "                                                         || ' ELSE CHARACTER_LENGTH(DT.PRODUCT_ID) END) AS PRODUCTID, UPPER(DT.PRODUCT_ID) AS UPRODUCTID, UPPER(DT.PRODUCT_DESC) AS PRODUCTDESC, DT.DEVICELIST_ID AS DEVICELISTID, DT.LAST_CONNECTED AS LASTCONNECTED, UT.GROUP_ID AS GROUPID FROM DEVICELIST_TABLE DT JOIN USER_TABLE UT ON DT.USER_ID=UT.USER_ID '       " + Environment.NewLine +
                "                                                         || ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID='||:GROUPID|| ') '        " + Environment.NewLine +
                "                                                         || ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID) FROM 1 FOR CASE WHEN  POSITION(''('' IN DLT.PRODUCT_ID)>0 '      " + Environment.NewLine +
                "                                                         || ' THEN POSITION(''('' IN DLT.PRODUCT_ID) ELSE CHARACTER_LENGTH(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID) FROM 1 FOR CASE WHEN  POSITION(''('' IN DT.PRODUCT_ID)>0 '      " + Environment.NewLine +
                "                                                         || ' THEN POSITION(''('' IN DT.PRODUCT_ID) ELSE CHARACTER_LENGTH(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID '      " + Environment.NewLine +
                "                                                         || ' AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID='||:GROUPID||' )) AND DT.DEVICE_TYPE IN (1,5)) G '     " + Environment.NewLine +
                "                                                         || ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) '    " + Environment.NewLine +
                "                               \t\t\t\t\t        || ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) '    " + Environment.NewLine +
                "                               \t\t\t\t\t        || ' LIKE '''' || UPPER(G.PRODUCTID)  || ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0) ORDER BY 7 DESC ';                     " + Environment.NewLine +
                "                                                     FOR EXECUTE STATEMENT (STRDEVNAME) INTO :PCUSERNAME, :PCUSERID, :PRODUCTID,:DEVICENAME,:PRODUCTDESC,:DEVICELISTID,:LASTCONNECTED,:GROUPIDRET      " + Environment.NewLine +
                "                                                      DO      " + Environment.NewLine +
                "                                                      SUSPEND;      " + Environment.NewLine +
                "                                                    END                        " + Environment.NewLine +
                "                                                    ELSE      " + Environment.NewLine +
                "                                                     BEGIN      " + Environment.NewLine +
                "                                                      STRDEVNAME=' SELECT * FROM ( SELECT DISTINCT UT.USER_NAME AS PCUSERNAME, UT.USER_ID AS PCUSERID, SUBSTRING(UPPER(DT.PRODUCT_ID) FROM 1 FOR CASE WHEN POSITION(''('' IN DT.PRODUCT_ID)>0 THEN POSITION(''('' IN DT.PRODUCT_ID)-1 '                " + Environment.NewLine +
                "                                                       || ' ELSE CHARACTER_LENGTH(DT.PRODUCT_ID) END) AS PRODUCTID, UPPER(DT.PRODUCT_ID), UPPER(DT.PRODUCT_DESC), DT.DEVICELIST_ID, DT.LAST_CONNECTED, UT.GROUP_ID FROM DEVICELIST_TABLE DT JOIN USER_TABLE UT ON DT.USER_ID=UT.USER_ID AND UPPER(UT.USER_NAME) LIKE (''%'||UPPER(REPLACE(:STRSEARCH, '''', ''''''))||'%'') '      " + Environment.NewLine +
                "                                                       || ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID='||:GROUPID|| ') '      " + Environment.NewLine +
                "                                                       || ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID) FROM 1 FOR CASE WHEN  POSITION(''('' IN DLT.PRODUCT_ID)>0 '      " + Environment.NewLine +
                "                                                       || ' THEN POSITION(''('' IN DLT.PRODUCT_ID) ELSE CHARACTER_LENGTH(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID) FROM 1 FOR CASE WHEN  POSITION(''('' IN DT.PRODUCT_ID)>0 '      " + Environment.NewLine +
                "                                                       || ' THEN POSITION(''('' IN DT.PRODUCT_ID) ELSE CHARACTER_LENGTH(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID '      " + Environment.NewLine +
                "                                                       || ' AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID='||:GROUPID||' )) AND DT.DEVICE_TYPE IN (1,5))  G '     " + Environment.NewLine +
                "                                                       || ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) '    " + Environment.NewLine +
                "                               \t\t\t\t\t      || ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) '    " + Environment.NewLine +
                "                               \t\t\t\t\t      || ' LIKE '''' || UPPER(G.PRODUCTID)  || ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0) ORDER BY 7 DESC ';                     " + Environment.NewLine +
                "                                                      FOR EXECUTE STATEMENT (STRDEVNAME) INTO :PCUSERNAME, :PCUSERID, :PRODUCTID,:DEVICENAME, :PRODUCTDESC,:DEVICELISTID,:LASTCONNECTED,:GROUPIDRET      " + Environment.NewLine +
                "                                                      DO      " + Environment.NewLine +
                "                                                      SUSPEND;      " + Environment.NewLine +
                "                                                    END       " + Environment.NewLine +
                "                                                   END      " + Environment.NewLine +
                "                                                   ELSE      " + Environment.NewLine +
                "                                                   BEGIN      " + Environment.NewLine +
                "                                                      STRDEVNAME=' SELECT * FROM ( SELECT DISTINCT  UT.USER_NAME AS AS PCUSERNAME, UT.USER_ID AS PCUSERID , SUBSTRING(UPPER(DT.PRODUCT_ID) FROM 1 FOR CASE WHEN POSITION(''('' IN DT.PRODUCT_ID)>0 THEN POSITION(''('' IN DT.PRODUCT_ID)-1 '                " + Environment.NewLine +
                "                                                       || ' ELSE CHARACTER_LENGTH(DT.PRODUCT_ID) END) AS PRODUCTID, UPPER(DT.PRODUCT_ID), UPPER(DT.PRODUCT_DESC), DT.DEVICELIST_ID, DT.LAST_CONNECTED, UT.GROUP_ID FROM DEVICELIST_TABLE DT JOIN USER_TABLE UT ON DT.USER_ID=UT.USER_ID AND UT.USER_ID=' ||:OBJID        " + Environment.NewLine +
                "                                                       || ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID='||:GROUPID|| ') '      " + Environment.NewLine +
                "                                                       || ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID) FROM 1 FOR CASE WHEN  POSITION(''('' IN DLT.PRODUCT_ID)>0 '      " + Environment.NewLine +
                "                                                       || ' THEN POSITION(''('' IN DLT.PRODUCT_ID) ELSE CHARACTER_LENGTH(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID) FROM 1 FOR CASE WHEN  POSITION(''('' IN DT.PRODUCT_ID)>0 '      " + Environment.NewLine +
                "                                                       || ' THEN POSITION(''('' IN DT.PRODUCT_ID) ELSE CHARACTER_LENGTH(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID '      " + Environment.NewLine +
                "                                                       || ' AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID='||:GROUPID||' )) AND DT.DEVICE_TYPE IN (1,5))  G '     " + Environment.NewLine +
                "                                                       || ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) '    " + Environment.NewLine +
                "                               \t\t\t\t\t      || ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) '    " + Environment.NewLine +
                "                               \t\t\t\t\t      || ' LIKE '''' || UPPER(G.PRODUCTID)  || ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0) ORDER BY 7 DESC ';                     " + Environment.NewLine +
                "                                                      FOR EXECUTE STATEMENT (STRDEVNAME) INTO :PCUSERNAME, :PCUSERID, :PRODUCTID,DEVICENAME,:PRODUCTDESC,:DEVICELISTID,:LASTCONNECTED,:GROUPIDRET      " + Environment.NewLine +
                "                                                      DO      " + Environment.NewLine +
                "                                                      SUSPEND;      " + Environment.NewLine +
                "                                                   END                         " + Environment.NewLine +
                "                                                   END   " + Environment.NewLine +
                "                                                   END                            " + Environment.NewLine +
                "                                               END; ";

            // Every variant keeps DEVICE_TYPE 1 and 5 and drops devices listed for the group in
            // DEVICE_ALLOWEDLIST_TABLE, plus devices whose prefix, PRODUCT_ID up to and including
            // its first '(', equals that of a group entry with FILTER_STATUS 1. The outer WHERE
            // hides a bare row when suffixed rows exist: with 'VEND' and 'VEND(12)' both present,
            // each yields PRODUCTID 'VEND', and the 'VEND' row is dropped because 'VEND(%'
            // matches. Rows are ordered by the seventh column, LASTCONNECTED, newest first.
            // PRODUCTID returns the part before '(' and DEVICENAME the whole PRODUCT_ID in upper
            // case.
            return str;
        }

        /// <summary>
        /// This function pass the script which alter SP ALLOWED_LIST_PUT_AP
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_PROCEDURE_ALLOWED_LIST_PUT_AP()
        {
            // Redefines ALLOWED_LIST_PUT_AP, which adds or removes one device in a group's allowed
            // list. The search pattern is DEVICENAME in lower case followed by '(%'. With
            // FILTER_STATUS 1 the procedure counts group entries whose PRODUCT_ID matches that
            // pattern; with FILTER_STATUS 0 it first deletes the group's FILTER_STATUS 1 entries
            // for that pattern and then counts entries for DEVICE_LIST_ID alone. Any other
            // FILTER_STATUS leaves the count 0 and the pattern NULL. RET_VAL is 0 on every path.
            string str = " \tCREATE OR ALTER PROCEDURE ALLOWED_LIST_PUT_AP( " + Environment.NewLine +
                         "   ACTIVE_STATUS SMALLINT, " + Environment.NewLine +
                         "   DEVICE_LIST_ID INTEGER, " + Environment.NewLine +
                         "   GROUP_ID INTEGER, " + Environment.NewLine +
                         "   FILTER_STATUS SMALLINT, " + Environment.NewLine +
                         "   DEVICENAME VARCHAR(1000)) " + Environment.NewLine +
                         " RETURNS( " + Environment.NewLine +
                         "   RET_VAL INTEGER) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " DECLARE VARIABLE PRODUCT_COUNT VARCHAR(50); " + Environment.NewLine +
                         " DECLARE VARIABLE DEVICE_NAME VARCHAR(1000); " + Environment.NewLine +
                         " BEGIN  " + Environment.NewLine +
                         "  RET_VAL = 0;  " + Environment.NewLine +
                         "  /* inserting product id to the allowed list table */  " + Environment.NewLine +
                         "  PRODUCT_COUNT = 0;  " + Environment.NewLine +
                         "  IF(FILTER_STATUS=1) THEN /*VENDOR*/ " + Environment.NewLine +
                         "  BEGIN " + Environment.NewLine +
                         "  DEVICE_NAME=LOWER(:DEVICENAME) || '(%';  " + Environment.NewLine +
                         "  SELECT COUNT(*) FROM DEVICE_ALLOWEDLIST_TABLE DAT JOIN DEVICELIST_TABLE DT ON  DAT.DEVICELIST_ID= DT.DEVICELIST_ID  " + Environment.NewLine +
                         "  AND DAT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
                         "  AND LOWER(DT.PRODUCT_ID) LIKE ''||:DEVICE_NAME ||'' " + Environment.NewLine +
                         "   INTO :PRODUCT_COUNT;  " + Environment.NewLine +
                         "  END  " + Environment.NewLine +
                         "   ELSE IF(FILTER_STATUS=0) THEN /*SERIAL NUMBER*/ " + Environment.NewLine +
                         "  BEGIN " + Environment.NewLine +
                         "   DEVICE_NAME=LOWER(:DEVICENAME) || '(%' ; " + Environment.NewLine +
                         "  DELETE FROM DEVICE_ALLOWEDLIST_TABLE WHERE DEVICELIST_ID IN  " + Environment.NewLine +
                         "  (SELECT DEVICELIST_ID FROM DEVICELIST_TABLE  WHERE LOWER(PRODUCT_ID) LIKE ''||:DEVICE_NAME ||'') AND FILTER_STATUS=1 AND GROUP_ID = :GROUP_ID; " + Environment.NewLine +
                         "  SELECT COUNT(*) FROM DEVICE_ALLOWEDLIST_TABLE DAT JOIN DEVICELIST_TABLE DT ON  DAT.DEVICELIST_ID= DT.DEVICELIST_ID AND DAT.DEVICELIST_ID = :DEVICE_LIST_ID AND DAT.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
                         "  INTO :PRODUCT_COUNT;  " + Environment.NewLine +
                         "  END " + Environment.NewLine +
                         "  IF (PRODUCT_COUNT = 0 AND ACTIVE_STATUS = 1) THEN  " + Environment.NewLine +
                         "  BEGIN  " + Environment.NewLine +
                         "  INSERT INTO DEVICE_ALLOWEDLIST_TABLE (  " + Environment.NewLine +
                         "  DEVICELIST_ID, ACTIVE_STATUS, GROUP_ID, FILTER_STATUS)  " + Environment.NewLine +
                         "  VALUES (  " + Environment.NewLine +
                         "  :DEVICE_LIST_ID, :ACTIVE_STATUS, :GROUP_ID,:FILTER_STATUS);  " + Environment.NewLine +
                         "  END  " + Environment.NewLine +
                         "  ELSE IF(PRODUCT_COUNT > 0 AND ACTIVE_STATUS = 1) THEN  " + Environment.NewLine +
                         "  BEGIN  " + Environment.NewLine +
                         "  DELETE FROM DEVICE_ALLOWEDLIST_TABLE WHERE DEVICELIST_ID IN  " + Environment.NewLine +
                         "  (SELECT DEVICELIST_ID FROM DEVICELIST_TABLE  WHERE LOWER(PRODUCT_ID) LIKE ''||:DEVICE_NAME ||'') AND GROUP_ID = :GROUP_ID; " + Environment.NewLine +
                         "  INSERT INTO DEVICE_ALLOWEDLIST_TABLE (  " + Environment.NewLine +
                         "  DEVICELIST_ID, ACTIVE_STATUS, GROUP_ID, FILTER_STATUS)  " + Environment.NewLine +
                         "  VALUES (  " + Environment.NewLine +
                         "  :DEVICE_LIST_ID, :ACTIVE_STATUS, :GROUP_ID,:FILTER_STATUS);  " + Environment.NewLine +
                         "  END  " + Environment.NewLine +
                         "  ELSE IF (ACTIVE_STATUS = 0) THEN  " + Environment.NewLine +
                         "  BEGIN  " + Environment.NewLine +
                         "  DELETE FROM DEVICE_ALLOWEDLIST_TABLE WHERE DEVICELIST_ID = :DEVICE_LIST_ID AND GROUP_ID = :GROUP_ID;  " + Environment.NewLine +
                         "  RET_VAL = 0;  " + Environment.NewLine +
                         "  END " + Environment.NewLine +
                         "  SUSPEND;  " + Environment.NewLine +
                         "  END; ";

            // With ACTIVE_STATUS 1 and a count of 0 one entry is inserted; with a positive count,
            // every group entry whose product matches the pattern is deleted first, whatever its
            // FILTER_STATUS, and then the new entry is inserted, so one row replaces them.
            // ACTIVE_STATUS 0 deletes only the entry for DEVICE_LIST_ID in that group. Example:
            // DEVICENAME 'Vend', FILTER_STATUS 1, ACTIVE_STATUS 1, with group 3 already allowing
            // 'vend(12)': the pattern 'vend(%' counts 1, that entry goes, and DEVICE_LIST_ID is
            // inserted with FILTER_STATUS 1.
            return str;
        }

        /// <summary>
        /// This function pass the script which alter SP DEVICE_IMPORT_LIST_AP
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_DEVICE_IMPORT_LIST_AP()
        {
            // Redefines DEVICE_IMPORT_LIST_AP, which adds an imported device under a group. A
            // PRODUCT_ID that already exists, compared in upper case, is left as it is and RET_VAL
            // stays 0. Otherwise the first COMPUTER_ID from GROUP_PC_VIEW for GROUP_ID is taken;
            // when the view yields none, COMPUTER_ID is still NULL and the first row of
            // COMPUTER_TABLE is used instead, and when that table is empty too nothing is
            // inserted. A computer id of 0 or below fails the first test and also skips the
            // insert.
            string str = " CREATE OR ALTER PROCEDURE DEVICE_IMPORT_LIST_AP( " + Environment.NewLine +
                         "   GROUP_ID INTEGER, " + Environment.NewLine +
                         "   PRODUCT_ID VARCHAR(300), " + Environment.NewLine +
                         "   PRODUCT_DESC VARCHAR(300), " + Environment.NewLine +
                         "   DEVICE_TYPE SMALLINT, " + Environment.NewLine +
                         "   LAST_CONNECTED TIMESTAMP) " + Environment.NewLine +
                         " RETURNS( " + Environment.NewLine +
                         "   RET_VAL INTEGER) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " DECLARE VARIABLE DEVICE_COUNT INTEGER; " + Environment.NewLine +
                         " DECLARE VARIABLE COMPUTER_ID INTEGER; " + Environment.NewLine +
                         " BEGIN   " + Environment.NewLine +
                         "     DEVICE_COUNT = 0;   " + Environment.NewLine +
                         "     RET_VAL = 0;   " + Environment.NewLine +
                         "     SELECT COUNT(*) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) = UPPER(:PRODUCT_ID) INTO :DEVICE_COUNT;   " + Environment.NewLine +
                         "     IF (DEVICE_COUNT = 0) THEN   " + Environment.NewLine +
                         "     BEGIN   " + Environment.NewLine +
                         "      SELECT FIRST 1 COMPUTER_ID FROM GROUP_PC_VIEW WHERE GROUP_ID=:GROUP_ID INTO :COMPUTER_ID;   " + Environment.NewLine +
                         "      IF(COMPUTER_ID>0 OR COMPUTER_ID IS NULL )THEN   " + Environment.NewLine +
                         "      \tBEGIN   " + Environment.NewLine +
                         "          IF(COMPUTER_ID IS NULL) THEN  " + Environment.NewLine +
                         "          BEGIN  " + Environment.NewLine +
                         "          COMPUTER_ID= (SELECT FIRST 1 COMPUTER_ID FROM COMPUTER_TABLE);  " + Environment.NewLine +
                         "          END  " + Environment.NewLine +
                         "          IF(COMPUTER_ID IS NOT NULL) THEN  " + Environment.NewLine +
                         "           BEGIN " + Environment.NewLine +
                         "      \t\tINSERT INTO DEVICELIST_TABLE(COMPUTER_ID,PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE,LAST_CONNECTED)   " + Environment.NewLine +
                         "      \t\tVALUES(:COMPUTER_ID,:PRODUCT_ID,:PRODUCT_DESC, :DEVICE_TYPE,:LAST_CONNECTED);   " + Environment.NewLine +
                         "             RET_VAL=(SELECT GEN_ID( DEVICELIST_ID_GEN,0) FROM RDB$DATABASE);   " + Environment.NewLine +
                         "         END " + Environment.NewLine +
                         "     \t END   " + Environment.NewLine +
                         "      END   " + Environment.NewLine +
                         "    END; ";

            // After an insert RET_VAL is read as GEN_ID(DEVICELIST_ID_GEN, 0), the generator's
            // current value, read with step 0 so it does not advance. The body has no SUSPEND, so
            // the procedure is executed rather than selected from, and RET_VAL comes back through
            // EXECUTE PROCEDURE. USER_ID is not set by the insert and takes its column default.
            return str;
        }

        /// <summary>
        /// This function pass the script which alter SP DEVICE_LIST_REMOVE_AP
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_DEVICE_LIST_REMOVE_AP()
        {
            // Redefines DEVICE_LIST_REMOVE_AP. SELMODE 0 deletes the single DEVICELIST_TABLE row
            // with DEVICE_LIST_ID and leaves DEVICE_ALLOWEDLIST_TABLE untouched. SELMODE 1 removes
            // a whole vendor among DEVICE_TYPE 1 and 5: PRODUCT_IDs equal to VENDOR_NAME, or
            // starting with VENDOR_NAME and '(', ignoring case. Example: 'Vend' removes 'VEND' and
            // 'vend(77)' but not 'VENDOR'. Since the match uses LIKE, a '%' or '_' in VENDOR_NAME
            // acts as a wildcard. Other SELMODE values delete nothing.
            string str = " CREATE OR ALTER PROCEDURE DEVICE_LIST_REMOVE_AP( " + Environment.NewLine +
                 "   VENDOR_NAME VARCHAR(1000), " + Environment.NewLine +
                 "   DEVICE_LIST_ID INTEGER, " + Environment.NewLine +
                 "   SELMODE SMALLINT, " + Environment.NewLine +
                 "   GROUPID INTEGER) " + Environment.NewLine +
                 " AS " + Environment.NewLine +
                 " BEGIN   " + Environment.NewLine +
                 "   /* DELETE FROM DEVICELIST_TABLE */   " + Environment.NewLine +
                 "   IF(SELMODE=0)THEN   /*SERIAL MODE */ " + Environment.NewLine +
                 "   BEGIN    " + Environment.NewLine +
                 "     DELETE FROM DEVICELIST_TABLE   " + Environment.NewLine +
                 "     WHERE (DEVICELIST_ID = :DEVICE_LIST_ID);   " + Environment.NewLine +
                 "     END   " + Environment.NewLine +
                 "     ELSE IF(SELMODE=1) THEN  /*VENDOR MODE */ " + Environment.NewLine +
                 "     BEGIN   " + Environment.NewLine +
                 "     DELETE FROM DEVICE_ALLOWEDLIST_TABLE WHERE DEVICELIST_ID IN   " + Environment.NewLine +
                 "     (SELECT DEVICELIST_ID FROM DEVICELIST_TABLE WHERE DEVICE_TYPE IN (1,5) AND (UPPER(PRODUCT_ID) LIKE ''  || UPPER(:VENDOR_NAME) || ''  OR UPPER(PRODUCT_ID) LIKE ''  || UPPER(:VENDOR_NAME) || '(%'));  " + Environment.NewLine +
                 "     DELETE FROM DEVICELIST_TABLE WHERE DEVICE_TYPE IN (1,5) AND (UPPER(PRODUCT_ID) LIKE ''  || UPPER(:VENDOR_NAME) || ''  OR  UPPER(PRODUCT_ID) LIKE ''  || UPPER(:VENDOR_NAME) || '(%') ; " + Environment.NewLine +
                 "     END   " + Environment.NewLine +
                 "    END;";

            // In vendor mode the allowed-list rows are deleted before the devices, because the
            // first DELETE finds them through a subquery on DEVICELIST_TABLE that would match
            // nothing once the devices were gone.
            return str;
        }

        /// <summary>
        /// This function pass the script which update existing column in DEVICELIST_TABLE
        /// </summary>
        /// <returns>string</returns>
        public string UPDATE_DEVICELIST_TABLE()
        {
            // An EXECUTE BLOCK that fills the new DEVICELIST_TABLE.USER_ID, so it runs after
            // ALTER_TABLE_DEVICELIST_TABLE. For each distinct COMPUTER_ID in the table it takes
            // the USER_ID of the first COMPUTER_USER_TABLE row for that computer, FIRST 1 with no
            // ORDER BY, and writes it to all of that computer's devices. The join to
            // COMPUTER_TABLE only keeps computers that still exist there. When no user row is
            // found, COALESCE keeps the current value, the default 1. Devices whose COMPUTER_ID is
            // NULL match no WHERE and keep 1 as well.
            string str = " EXECUTE BLOCK AS " + Environment.NewLine +
                         " DECLARE COMP_ID BIGINT; " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         " FOR SELECT DISTINCT COMPUTER_ID FROM DEVICELIST_TABLE INTO :COMP_ID " + Environment.NewLine +
                         " DO " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         " UPDATE DEVICELIST_TABLE SET USER_ID=COALESCE((SELECT FIRST 1 CUT.USER_ID FROM COMPUTER_USER_TABLE CUT " + Environment.NewLine +
                         " JOIN COMPUTER_TABLE CT ON CUT.COMPUTER_ID=CT.COMPUTER_ID AND CT.COMPUTER_ID=:COMP_ID), USER_ID) WHERE COMPUTER_ID=:COMP_ID; " + Environment.NewLine +
                         " END " + Environment.NewLine +
                         " END ";

            return str;
        }

        /// <summary>
        /// This function pass the script which creates new column GROUP_FILTER_SETTING in SETTINGS_TABLE
        /// </summary>
        /// <returns>string</returns>
        public string CREATE_COLUMN_GROUP_FILTER_SETTING()
        {
            // Adds GROUP_FILTER_SETTING, NOT NULL with the default '0' converted to the SMALLINT
            // 0. SETTINGS_SET_ENABLE_LSP writes it and APPLY_FILTER_SETTINGS_NEWGROUP reads it, so
            // both procedures must be compiled after this ADD.
            string str = "ALTER TABLE SETTINGS_TABLE  ADD GROUP_FILTER_SETTING SMALLINT DEFAULT '0'  NOT NULL ;";

            return str;
        }

        /// <summary>
        /// This function pass the script which updates existing column in GROUP_SETTINGS_TABLE
        /// </summary>
        /// <returns>string</returns>
        public string UPDATE_GROUP_SETTINGS_TABLE_UIA()
        {
            // Data migration for ENABLE_LSP, driven by APP_MOD of settings row 1. When APP_MOD is
            // 0, group rows with HTTPS_FILTER_MODE 1 get ENABLE_LSP 2. For any other APP_MOD, NULL
            // included, every group row gets ENABLE_LSP 2 and HTTPS_FILTER_MODE 1, but only if
            // settings row 1 has HTTPS_FILTER_MODE 1; otherwise no group row changes. Both
            // branches then set ENABLE_LSP 2 on settings row 1 if its HTTPS_FILTER_MODE is 1.
            // Without a settings row 1, APPMODE is NULL and no update matches a row.
            string str = " EXECUTE BLOCK " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " DECLARE APPMODE INTEGER; " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         " APPMODE=(SELECT APP_MOD FROM SETTINGS_TABLE WHERE SETTINGS_ID=1); " + Environment.NewLine +
                         " IF(APPMODE=0) THEN " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         " UPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=2 WHERE HTTPS_FILTER_MODE=1; " + Environment.NewLine +
                         " UPDATE SETTINGS_TABLE SET ENABLE_LSP=2 WHERE HTTPS_FILTER_MODE=1 AND SETTINGS_ID=1; " + Environment.NewLine +
                         " END " + Environment.NewLine +
                         " ELSE " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         " UPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=2 ,HTTPS_FILTER_MODE=1 " + Environment.NewLine +
                         " WHERE (SELECT HTTPS_FILTER_MODE FROM SETTINGS_TABLE WHERE SETTINGS_ID=1)=1; " + Environment.NewLine +
                         " UPDATE SETTINGS_TABLE SET ENABLE_LSP=2 WHERE HTTPS_FILTER_MODE=1 AND SETTINGS_ID=1; " + Environment.NewLine +
                         " END " + Environment.NewLine +
                         " END ";
            return str;
        }
        /// <summary>
        /// This function pass the script which alter new column in SETTINGS_TABLE
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_SETTINGS_TABLE_WEBSERVICE_PORT()
        {
            // Adds WEBSERVICE_PORT, NOT NULL with the default '443' converted to INTEGER. Run it
            // before ALTER_PROCEDURE_SETTINGS_PORTS_GET and ALTER_PROCEDURE_SETTINGS_PORTS_SET,
            // whose bodies name the column.
            string str = " ALTER TABLE SETTINGS_TABLE ADD WEBSERVICE_PORT INTEGER DEFAULT '443' NOT NULL;";
            return str;
        }
        /// <summary>
        /// This function pass the script which alter SP SETTINGS_SET_ENABLE_LSP
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_SETTINGS_SET_ENABLE_LSP()
        {
            // Redefines SETTINGS_SET_ENABLE_LSP. It first stores SET_ALL_GROUP in
            // GROUP_FILTER_SETTING of settings row 1, where APPLY_FILTER_SETTINGS_NEWGROUP reads
            // it later. Every branch writes ENABLE_LSP to all SETTINGS_TABLE rows, since those
            // UPDATEs have no WHERE. Group rows depend on both flags: SEL_MODE 0 with
            // SET_ALL_GROUP 0 updates only GROUP_ID, SEL_MODE 0 with any other SET_ALL_GROUP
            // updates every group, and any SEL_MODE other than 0 leaves groups alone. Example: (0,
            // 4, 2, 1) sets settings ENABLE_LSP 2, GROUP_FILTER_SETTING 1, and ENABLE_LSP 2 for
            // all groups.
            string str = " ALTER PROCEDURE SETTINGS_SET_ENABLE_LSP( " + Environment.NewLine +
                         "   SEL_MODE SMALLINT, " + Environment.NewLine +
                         "   GROUP_ID INTEGER, " + Environment.NewLine +
                         "   ENABLE_LSP SMALLINT, " + Environment.NewLine +
                         "   SET_ALL_GROUP SMALLINT) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " BEGIN   " + Environment.NewLine +
                         "     /* Procedure body */   " + Environment.NewLine +
                         "     UPDATE SETTINGS_TABLE SET GROUP_FILTER_SETTING= :SET_ALL_GROUP WHERE SETTINGS_ID=1; " + Environment.NewLine +
                         "     IF(SET_ALL_GROUP=0) THEN " + Environment.NewLine +
                         "     BEGIN " + Environment.NewLine +
                         "     IF(SEL_MODE=0) THEN  " + Environment.NewLine +
                         "     BEGIN  " + Environment.NewLine +
                         "     UPDATE SETTINGS_TABLE SET ENABLE_LSP=:ENABLE_LSP;   " + Environment.NewLine +
                         "     UPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=:ENABLE_LSP WHERE GROUP_ID=:GROUP_ID;   " + Environment.NewLine +
                         "     END  " + Environment.NewLine +
                         "     ELSE  " + Environment.NewLine +
                         "     BEGIN  " + Environment.NewLine +
                         "      UPDATE SETTINGS_TABLE SET ENABLE_LSP=:ENABLE_LSP;   " + Environment.NewLine +
                         "     END  " + Environment.NewLine +
                         "  END " + Environment.NewLine +
                         "     ELSE " + Environment.NewLine +
                         "     BEGIN " + Environment.NewLine +
                         "     IF(SEL_MODE=0) THEN  " + Environment.NewLine +
                         "     BEGIN  " + Environment.NewLine +
                         "     UPDATE SETTINGS_TABLE SET ENABLE_LSP=:ENABLE_LSP;   " + Environment.NewLine +
                         "     UPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=:ENABLE_LSP;   " + Environment.NewLine +
                         "     END  " + Environment.NewLine +
                         "     ELSE  " + Environment.NewLine +
                         "     BEGIN  " + Environment.NewLine +
                         "      UPDATE SETTINGS_TABLE SET ENABLE_LSP=:ENABLE_LSP;   " + Environment.NewLine +
                         "     END  " + Environment.NewLine +
                         "  END  " + Environment.NewLine +
                         "     END; ";
            return str;
        }
        /// <summary>
        /// This function pass the script which creates new SP GET_GROUP_DETAILS_UIA
        /// </summary>
        /// <returns>string</returns>
        public string CREATE_PROCEDURE_GET_GROUP_DETAILS_UIA()
        {
            // Creates GET_GROUP_DETAILS_UIA, which lists each distinct combination of computer
            // name, group id and the group's CLIENT_PWD. The inner join drops computers whose
            // group has no GROUP_SETTINGS_TABLE row, and DISTINCT collapses repeated identical
            // rows. CREATE makes the text fail if the procedure already exists.
            string str = " CREATE PROCEDURE GET_GROUP_DETAILS_UIA " + Environment.NewLine +
                         " RETURNS " + Environment.NewLine +
                         " ( COMPUTERNAME VARCHAR(256), " + Environment.NewLine +
                         " GROUP_ID INTEGER, " + Environment.NewLine +
                         " CLIENTPWD VARCHAR(256)) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         "   FOR SELECT DISTINCT CT.COMPUTER_NAME, CT.GROUP_ID, GST.CLIENT_PWD FROM GROUP_SETTINGS_TABLE GST INNER JOIN COMPUTER_TABLE CT ON GST.GROUP_ID=CT.GROUP_ID " + Environment.NewLine +
                         "   INTO :COMPUTERNAME, :GROUP_ID, :CLIENTPWD " + Environment.NewLine +
                         "    DO  " + Environment.NewLine +
                         "    BEGIN  " + Environment.NewLine +
                         "       SUSPEND;  " + Environment.NewLine +
                         "    END  " + Environment.NewLine +
                         " END ";
            return str;
        }
        /// <summary>
        /// This function pass the script which creates new column ENABLE_USERMODE_AP in SETTINGS_TABLE
        /// </summary>
        /// <returns>string</returns>
        public string CREATE_COLUMN_ENABLE_USERMODE_AP()
        {
            // Adds ENABLE_USERMODE_AP as a nullable SMALLINT with DEFAULT 0. SETTINGS_GET_MODE_AP
            // and SETTINGS_SET_MODE_AP read and write it, and BLOCK_SET_STATUS_AP uses it to
            // decide whether group block settings are copied to computers or to users, so this ADD
            // precedes all three.
            string str = "ALTER TABLE SETTINGS_TABLE ADD ENABLE_USERMODE_AP SMALLINT DEFAULT 0;";

            return str;
        }

        /// <summary>
        /// This function pass the script which update column ENABLE_USERMODE_AP
        /// </summary>
        /// <returns>string</returns>
        public string UPDATE_COLUMN_ENABLE_USERMODE_AP()
        {
            // Gives every existing settings row an explicit 0 for ENABLE_USERMODE_AP; it has no
            // WHERE and needs the column from CREATE_COLUMN_ENABLE_USERMODE_AP. With 0,
            // BLOCK_SET_STATUS_AP copies group block settings to computers.
            string str = "UPDATE SETTINGS_TABLE SET ENABLE_USERMODE_AP = 0;";

            return str;
        }

        /// <summary>
        /// This function pass the script which creates new SP SETTINGS_GET_MODE_AP
        /// </summary>
        /// <returns>string</returns>
        public string CREATE_SP_SETTINGS_GET_MODE_AP()
        {
            // Returns the single ENABLE_USERMODE_AP value as one row. The SELECT has no WHERE, so
            // an empty SETTINGS_TABLE gives a row holding NULL and more than one row raises a
            // multiple-rows error.
            string str = "CREATE PROCEDURE SETTINGS_GET_MODE_AP " + Environment.NewLine +
                         " RETURNS(ENABLE_USERMODE_AP SMALLINT) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         "   SELECT ST.ENABLE_USERMODE_AP FROM SETTINGS_TABLE ST INTO :ENABLE_USERMODE_AP; " + Environment.NewLine +
                         "   SUSPEND; " + Environment.NewLine +
                         " END;";

            return str;
        }

        /// <summary>
        /// This function pass the script which creates new SP SETTINGS_SET_MODE_AP
        /// </summary>
        /// <returns>string</returns>
        public string CREATE_SP_SETTINGS_SET_MODE_AP()
        {
            // The parameter shares its name with the column; in the UPDATE the colon marks
            // :ENABLE_USERMODE_AP as the parameter, while the bare name on the left is the column.
            // Every SETTINGS_TABLE row is updated. Both this and SETTINGS_GET_MODE_AP use CREATE,
            // so they fail if the procedures already exist.
            string str = "CREATE PROCEDURE SETTINGS_SET_MODE_AP " + Environment.NewLine +
                         " (ENABLE_USERMODE_AP SMALLINT) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         "    UPDATE SETTINGS_TABLE SET ENABLE_USERMODE_AP = :ENABLE_USERMODE_AP; " + Environment.NewLine +
                         "   SUSPEND; " + Environment.NewLine +
                         " END;";

            return str;
        }

        /// <summary>
        /// This function pass the script which creates new SP BLOCK_GET_ALL_AP_USER
        /// </summary>
        /// <returns>string</returns>
        public string CREATE_SP_BLOCK_GET_ALL_AP_USER()
        {
            // Creates BLOCK_GET_ALL_AP_USER, which returns the block flags that apply to a user. A
            // USER_ID other than 0 first looks up the user's GROUP_ID, but only while that user's
            // ENABLE_USER_SETTINGS is 0; a found, nonzero group returns that group's BLOCK_TABLE
            // row, OBJECT_TYPE 0, and otherwise the user's own row, OBJECT_TYPE 2, is read.
            // USER_ID 0 or NULL reads the row of the GROUP_ID argument. Example: a user with
            // ENABLE_USER_SETTINGS 1 finds no row, GRP_ID stays 0, and the user's own flags come
            // back.
            string str = " CREATE  PROCEDURE BLOCK_GET_ALL_AP_USER( " + Environment.NewLine +
                         "   GROUP_ID INTEGER,  USER_ID INTEGER) " + Environment.NewLine +
                         " RETURNS( " + Environment.NewLine +
                         "   UNKNOWNDEVICE SMALLINT, " + Environment.NewLine +
                         "   USB SMALLINT, " + Environment.NewLine +
                         "   CD SMALLINT, " + Environment.NewLine +
                         "   FLOPPY SMALLINT, " + Environment.NewLine +
                         "   TAPE SMALLINT, " + Environment.NewLine +
                         "   FIREWIRE SMALLINT, " + Environment.NewLine +
                         "   EXT_HARD_DRIVES SMALLINT, " + Environment.NewLine +
                         "   SD SMALLINT, " + Environment.NewLine +
                         "   MMC SMALLINT, " + Environment.NewLine +
                         "   BLUETOOTH SMALLINT, " + Environment.NewLine +
                         "   INFRARED SMALLINT, " + Environment.NewLine +
                         "   WIFI SMALLINT, " + Environment.NewLine +
                         "   SERIAL SMALLINT, " + Environment.NewLine +
                         "   PARALLEL SMALLINT, " + Environment.NewLine +
                         "   FIXEDDISK SMALLINT, " + Environment.NewLine +
                         "   IMAGING SMALLINT, " + Environment.NewLine +
                         "   PORTABLE SMALLINT, " + Environment.NewLine +
                         "   PRINTER SMALLINT, " + Environment.NewLine +
                         "   COM_PORT SMALLINT, " + Environment.NewLine +
                         "   SOUND SMALLINT, " + Environment.NewLine +
                         "   ETHERNET SMALLINT) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " DECLARE VARIABLE GRP_ID INTEGER; " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         "    GRP_ID = 0; " + Environment.NewLine +
                         "    IF (USER_ID <> 0 ) THEN " + Environment.NewLine +
                         " \t   BEGIN " + Environment.NewLine +
                         " \t\t\tSELECT GROUP_ID FROM USER_TABLE WHERE ENABLE_USER_SETTINGS = 0 AND USER_ID = :USER_ID INTO :GRP_ID; " + Environment.NewLine +
                         " \t\t\tIF (GRP_ID <> 0) THEN " + Environment.NewLine +
                         " \t\t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t\t\t SELECT UNKNOWNDEVICE,USB,CD,FLOPPY,TAPE,EXT_HARD_DRIVES,FIREWIRE,SD,MMC,BLUETOOTH,INFRARED, " + Environment.NewLine +
                         " \t\t\t\t\t\tWIFI,SERIAL,PARALLEL,FIXEDDISK,IMAGING,PORTABLE,PRINTER,COM_PORT,SOUND,ETHERNET  " + Environment.NewLine +
                         " \t\t\t\t\t FROM BLOCK_TABLE  " + Environment.NewLine +
                         " \t\t\t\t\t WHERE OBJECT_ID = :GRP_ID AND OBJECT_TYPE=0  " + Environment.NewLine +
                         " \t\t\t\t\t INTO :UNKNOWNDEVICE,:USB,:CD,:FLOPPY,:TAPE,:EXT_HARD_DRIVES,:FIREWIRE, " + Environment.NewLine +
                         " \t\t\t\t\t\t:SD,:MMC,:BLUETOOTH,:INFRARED,:WIFI,:SERIAL,:PARALLEL,:FIXEDDISK, " + Environment.NewLine +
                         " \t\t\t\t\t\t:IMAGING,:PORTABLE,:PRINTER,:COM_PORT,:SOUND,:ETHERNET; " + Environment.NewLine +
                         " \t\t\t\tEND " + Environment.NewLine +
                         " \t\t\tELSE " + Environment.NewLine +
                         " \t\t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t\t\t SELECT UNKNOWNDEVICE,USB,CD,FLOPPY,TAPE,EXT_HARD_DRIVES,FIREWIRE, " + Environment.NewLine +
                         " \t\t\t\t\t\tSD,MMC,BLUETOOTH,INFRARED,WIFI,SERIAL,PARALLEL,FIXEDDISK,IMAGING,PORTABLE, " + Environment.NewLine +
                         " \t\t\t\t\t\tPRINTER,COM_PORT,SOUND,ETHERNET " + Environment.NewLine +
                         " \t\t\t\t\t FROM BLOCK_TABLE  " + Environment.NewLine +
                         " \t\t\t\t\t WHERE OBJECT_ID = :USER_ID AND OBJECT_TYPE=2  " + Environment.NewLine +
                         " \t\t\t\t\t INTO :UNKNOWNDEVICE,:USB,:CD,:FLOPPY,:TAPE,:EXT_HARD_DRIVES, " + Environment.NewLine +
                         " \t\t\t\t\t\t\t:FIREWIRE,:SD,:MMC,:BLUETOOTH,:INFRARED,:WIFI,:SERIAL,:PARALLEL, " + Environment.NewLine +
                         " \t\t\t\t\t\t\t:FIXEDDISK,:IMAGING,:PORTABLE,:PRINTER,:COM_PORT,:SOUND,:ETHERNET; " + Environment.NewLine +
                         " \t\t\t\tEND  " + Environment.NewLine +
                         " \t   END " + Environment.NewLine +
                         "    ELSE " + Environment.NewLine +
                         " \t   BEGIN " + Environment.NewLine +
                         " \t\t\tSELECT UNKNOWNDEVICE,USB,CD,FLOPPY,TAPE,EXT_HARD_DRIVES,FIREWIRE, " + Environment.NewLine +
                         " \t\t\t\t SD,MMC,BLUETOOTH,INFRARED,WIFI,SERIAL,PARALLEL,FIXEDDISK, " + Environment.NewLine +
                         " \t\t\t\t IMAGING,PORTABLE,PRINTER,COM_PORT,SOUND,ETHERNET " + Environment.NewLine +
                         " \t\t\tFROM BLOCK_TABLE  " + Environment.NewLine +
                         " \t\t\tWHERE OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=0  " + Environment.NewLine +
                         " \t\t\tINTO :UNKNOWNDEVICE,:USB,:CD,:FLOPPY,:TAPE,:EXT_HARD_DRIVES, " + Environment.NewLine +
                         " \t\t\t\t:FIREWIRE,:SD,:MMC,:BLUETOOTH,:INFRARED,:WIFI,:SERIAL, " + Environment.NewLine +
                         " \t\t\t\t:PARALLEL,:FIXEDDISK,:IMAGING,:PORTABLE,:PRINTER,:COM_PORT,:SOUND,:ETHERNET; " + Environment.NewLine +
                         " \t   END " + Environment.NewLine +
                         "   SUSPEND; " + Environment.NewLine +
                         " END; ";
            // One row is always returned through SUSPEND; when the chosen BLOCK_TABLE row is
            // missing, the singleton SELECT leaves every flag NULL. BLOCK_SET_STATUS_AP maintains
            // both those rows and the ENABLE_USER_SETTINGS flag this procedure tests.
            return str;
        }
        //Changes in BLOCK_GET_ALL_AP
        /// <summary>
        /// This function pass the script which alter SP BLOCK_GET_ALL_AP
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_SP_BLOCK_GET_ALL_AP()
        {
            // Redefines BLOCK_GET_ALL_AP, the computer counterpart of BLOCK_GET_ALL_AP_USER: a
            // COMPUTER_ID other than 0 reads the computer's group while its
            // ENABLE_COMPUTER_SETTINGS is 0 and returns that group's flags, OBJECT_TYPE 0, else
            // the computer's own row, OBJECT_TYPE 1. COMPUTER_ID 0 or NULL reads the row of
            // GROUP_ID. The INTO lists follow the SELECT lists field by field, so the output order
            // declared in RETURNS does not have to match them. ALTER requires the procedure to
            // exist.
            string str = " ALTER PROCEDURE BLOCK_GET_ALL_AP(GROUP_ID INTEGER,COMPUTER_ID INTEGER) " + Environment.NewLine +
                         " RETURNS( " + Environment.NewLine +
                         "   UNKNOWNDEVICE SMALLINT, " + Environment.NewLine +
                         "   USB SMALLINT, " + Environment.NewLine +
                         "   CD SMALLINT, " + Environment.NewLine +
                         "   FLOPPY SMALLINT, " + Environment.NewLine +
                         "   TAPE SMALLINT, " + Environment.NewLine +
                         "   FIREWIRE SMALLINT, " + Environment.NewLine +
                         "   EXT_HARD_DRIVES SMALLINT, " + Environment.NewLine +
                         "   SD SMALLINT, " + Environment.NewLine +
                         "   MMC SMALLINT, " + Environment.NewLine +
                         "   BLUETOOTH SMALLINT, " + Environment.NewLine +
                         "   INFRARED SMALLINT, " + Environment.NewLine +
                         "   WIFI SMALLINT, " + Environment.NewLine +
                         "   SERIAL SMALLINT, " + Environment.NewLine +
                         "   PARALLEL SMALLINT, " + Environment.NewLine +
                         "   FIXEDDISK SMALLINT, " + Environment.NewLine +
                         "   IMAGING SMALLINT, " + Environment.NewLine +
                         "   PORTABLE SMALLINT, " + Environment.NewLine +
                         "   PRINTER SMALLINT, " + Environment.NewLine +
                         "   COM_PORT SMALLINT, " + Environment.NewLine +
                         "   SOUND SMALLINT, " + Environment.NewLine +
                         "   ETHERNET SMALLINT) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " DECLARE VARIABLE GRP_ID INTEGER; " + Environment.NewLine +
                         " BEGIN   " + Environment.NewLine +
                         "      GRP_ID = 0;   " + Environment.NewLine +
                         "      IF (COMPUTER_ID <> 0 ) THEN   " + Environment.NewLine +
                         " \t\tBEGIN   \t\t " + Environment.NewLine +
                         " \t\t  SELECT GROUP_ID FROM COMPUTER_TABLE WHERE ENABLE_COMPUTER_SETTINGS = 0  AND COMPUTER_ID = :COMPUTER_ID INTO :GRP_ID;   " + Environment.NewLine +
                         "    \t\t  " + Environment.NewLine +
                         " \t\t  IF (GRP_ID <> 0) THEN   " + Environment.NewLine +
                         " \t\t\t  BEGIN   " + Environment.NewLine +
                         " \t\t\t\tSELECT UNKNOWNDEVICE, USB, CD, FLOPPY, TAPE, EXT_HARD_DRIVES, FIREWIRE, SD,   " + Environment.NewLine +
                         " \t\t\t\t\tMMC, BLUETOOTH, INFRARED, WIFI, SERIAL, PARALLEL, FIXEDDISK, IMAGING, PORTABLE,   " + Environment.NewLine +
                         " \t\t\t\t\tPRINTER, COM_PORT, SOUND, ETHERNET   " + Environment.NewLine +
                         " \t\t\t\tFROM BLOCK_TABLE WHERE OBJECT_ID = :GRP_ID AND OBJECT_TYPE=0   " + Environment.NewLine +
                         " \t\t\t\tINTO :UNKNOWNDEVICE, :USB, :CD, :FLOPPY, :TAPE, :EXT_HARD_DRIVES,   " + Environment.NewLine +
                         " \t\t\t\t   :FIREWIRE, :SD, :MMC, :BLUETOOTH, :INFRARED, :WIFI,   " + Environment.NewLine +
                         " \t\t\t\t   :SERIAL, :PARALLEL, :FIXEDDISK, :IMAGING, :PORTABLE,   " + Environment.NewLine +
                         " \t\t\t\t   :PRINTER, :COM_PORT, :SOUND, :ETHERNET;   " + Environment.NewLine +
                         " \t\t\t  END   " + Environment.NewLine +
                         " \t\t  ELSE   " + Environment.NewLine +
                         " \t\t\t  BEGIN   " + Environment.NewLine +
                         " \t\t\t\t SELECT UNKNOWNDEVICE, USB, CD, FLOPPY, TAPE, EXT_HARD_DRIVES,   " + Environment.NewLine +
                         " \t\t\t\t\t  FIREWIRE, SD, MMC, BLUETOOTH, INFRARED, WIFI, SERIAL,   " + Environment.NewLine +
                         " \t\t\t\t\t  PARALLEL, FIXEDDISK, IMAGING, PORTABLE, PRINTER,   " + Environment.NewLine +
                         " \t\t\t\t\t  COM_PORT, SOUND, ETHERNET   " + Environment.NewLine +
                         " \t\t\t\tFROM BLOCK_TABLE WHERE OBJECT_ID = :COMPUTER_ID AND OBJECT_TYPE=1   " + Environment.NewLine +
                         " \t\t\t\tINTO :UNKNOWNDEVICE, :USB, :CD, :FLOPPY, :TAPE, :EXT_HARD_DRIVES,   " + Environment.NewLine +
                         " \t\t\t\t\t\t :FIREWIRE, :SD, :MMC, :BLUETOOTH, :INFRARED,   " + Environment.NewLine +
                         " \t\t\t\t\t\t :WIFI, :SERIAL, :PARALLEL, :FIXEDDISK, :IMAGING,   " + Environment.NewLine +
                         " \t\t\t\t\t\t :PORTABLE,:PRINTER, :COM_PORT, :SOUND, :ETHERNET;   " + Environment.NewLine +
                         " \t\t\t  END  " + Environment.NewLine +
                         " \t\tEND   " + Environment.NewLine +
                         "      ELSE   " + Environment.NewLine +
                         "  \t  \tBEGIN   " + Environment.NewLine +
                         "  \t\t\tSELECT UNKNOWNDEVICE, USB, CD, FLOPPY, TAPE, EXT_HARD_DRIVES, FIREWIRE,   " + Environment.NewLine +
                         "  \t\t\t\t\tSD, MMC, BLUETOOTH, INFRARED, WIFI, SERIAL, PARALLEL, FIXEDDISK,   " + Environment.NewLine +
                         "  \t\t\t\t\tIMAGING, PORTABLE, PRINTER, COM_PORT, SOUND, ETHERNET   " + Environment.NewLine +
                         "  \t\t\tFROM  BLOCK_TABLE WHERE OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=0   " + Environment.NewLine +
                         "  \t\t\tINTO :UNKNOWNDEVICE, :USB, :CD, :FLOPPY, :TAPE, :EXT_HARD_DRIVES,   " + Environment.NewLine +
                         "      \t\t\t  :FIREWIRE, :SD, :MMC, :BLUETOOTH, :INFRARED,   " + Environment.NewLine +
                         "  \t\t\t\t  :WIFI, :SERIAL, :PARALLEL, :FIXEDDISK, :IMAGING,   " + Environment.NewLine +
                         "  \t\t\t\t  :PORTABLE, :PRINTER, :COM_PORT, :SOUND, :ETHERNET;   " + Environment.NewLine +
                         "  \t  \tEND   " + Environment.NewLine +
                         "     SUSPEND;   " + Environment.NewLine +
                         "   END; ";
            // As in the user variant, every path reaches SUSPEND, so one row comes back even when
            // the BLOCK_TABLE row is missing, with all flags NULL.
            return str;
        }
        /// <summary>
        /// This function pass the script which alter SP BLOCK_SET_STATUS_AP
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_SP_BLOCK_SET_STATUS_AP()
        {
            // Redefines BLOCK_SET_STATUS_AP, which sets block flags for a group, OBJECT_TYPE 0, a
            // computer, 1, or any other type, handled as a user. A BLOCK_TABLE row for the object
            // is inserted first if missing. COLUMN_NAME, compared in upper case, picks the
            // columns: 'ALL DEVICES' sets every flag except FIXEDDISK, UNKNOWNDEVICE and ALL_USB;
            // 'STORAGE DEVICES' sets USB, CD, FLOPPY, TAPE, EXT_HARD_DRIVES, FIREWIRE, SD and MMC;
            // 'WIRELESS DEVICES' BLUETOOTH, INFRARED and WIFI; 'PORTS' SERIAL, PARALLEL and
            // COM_PORT. Any other name is used as a column only if RDB$RELATION_FIELDS lists it
            // for BLOCK_TABLE; unknown names change no flag.
            string str = " ALTER PROCEDURE BLOCK_SET_STATUS_AP( " + Environment.NewLine +
                         "   OBJECT_ID INTEGER, " + Environment.NewLine +
                         "   OBJECT_TYPE INTEGER, " + Environment.NewLine +
                         "   COLUMN_NAME VARCHAR(20), " + Environment.NewLine +
                         "   BLOCK_STATUS SMALLINT) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " DECLARE VARIABLE AP_SERVERMODE SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE STRQRY VARCHAR(4000); " + Environment.NewLine +
                         " DECLARE VARIABLE GP_ID INTEGER; " + Environment.NewLine +
                         " DECLARE VARIABLE USB SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE CD SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE FLOPPY SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE TAPE SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE EXT_HARD_DRIVES SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE FIXEDDISK SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE FIREWIRE SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE SD SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE MMC SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE BLUETOOTH SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE INFRARED SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE WIFI SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE SERIAL SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE PARALLEL SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE IMAGING SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE PORTABLE SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE PRINTER SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE COM_PORT SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE SOUND SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE ETHERNET SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE ALL_USB SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE OBJECT_EXIST SMALLINT; " + Environment.NewLine +
                         " DECLARE VARIABLE AP_MODE SMALLINT; " + Environment.NewLine +
                         " BEGIN  " + Environment.NewLine +
                         "  " + Environment.NewLine +
                         "       BEGIN  " + Environment.NewLine +
                         "        /* SYSTEM MODE */  " + Environment.NewLine +
                         "        SELECT COUNT(OBJECT_ID) FROM BLOCK_TABLE WHERE OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE INTO :OBJECT_EXIST;  " + Environment.NewLine +
                         "        IF(OBJECT_EXIST =0) THEN  " + Environment.NewLine +
                         " \t\t BEGIN  " + Environment.NewLine +
                         " \t\t\t INSERT INTO BLOCK_TABLE (OBJECT_ID,OBJECT_TYPE) VALUES (:OBJECT_ID,:OBJECT_TYPE);  " + Environment.NewLine +
                         " \t\t END  " + Environment.NewLine +
                         "          " + Environment.NewLine +
                         "           IF (OBJECT_TYPE = 0) THEN  " + Environment.NewLine +
                         " \t\t\tBEGIN                      " + Environment.NewLine +
                         " \t\t\t\t IF (UPPER(COLUMN_NAME) = 'ALL DEVICES') THEN  " + Environment.NewLine +
                         " \t\t\t\t BEGIN  " + Environment.NewLine +
                         " \t\t\t\t\t  UPDATE BLOCK_TABLE SET USB = :BLOCK_STATUS, CD = :BLOCK_STATUS,  " + Environment.NewLine +
                         " \t\t\t\t\t  FLOPPY = :BLOCK_STATUS, TAPE = :BLOCK_STATUS, EXT_HARD_DRIVES = :BLOCK_STATUS, FIREWIRE = :BLOCK_STATUS,  " + Environment.NewLine +
                         " \t\t\t\t\t  SD = :BLOCK_STATUS, MMC = :BLOCK_STATUS, BLUETOOTH = :BLOCK_STATUS, INFRARED = :BLOCK_STATUS,  " + Environment.NewLine +
                         " \t\t\t\t\t  WIFI = :BLOCK_STATUS, SERIAL = :BLOCK_STATUS, PARALLEL = :BLOCK_STATUS, COM_PORT = :BLOCK_STATUS, IMAGING = :BLOCK_STATUS,  " + Environment.NewLine +
                         " \t\t\t\t\t  PORTABLE = :BLOCK_STATUS, PRINTER = :BLOCK_STATUS, SOUND = :BLOCK_STATUS,ETHERNET=:BLOCK_STATUS  " + Environment.NewLine +
                         " \t\t\t\t\t  WHERE  " + Environment.NewLine +
                         " \t\t\t\t\t  OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                         " \t\t\t\t\t  AND  " + Environment.NewLine +
                         " \t\t\t\t\t  OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                         " \t\t\t\t END  " + Environment.NewLine +
                         " \t\t\t\t IF (UPPER(COLUMN_NAME) = 'STORAGE DEVICES') THEN  " + Environment.NewLine +
                         " \t\t\t\t BEGIN  " + Environment.NewLine +
                         " \t\t\t\t\t  UPDATE BLOCK_TABLE SET USB = :BLOCK_STATUS, CD = :BLOCK_STATUS,  " + Environment.NewLine +
                         " \t\t\t\t\t  FLOPPY = :BLOCK_STATUS, TAPE = :BLOCK_STATUS, EXT_HARD_DRIVES = :BLOCK_STATUS, FIREWIRE = :BLOCK_STATUS,  " + Environment.NewLine +
                         " \t\t\t\t\t  SD = :BLOCK_STATUS, MMC = :BLOCK_STATUS WHERE  OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                         " \t\t\t\t\t  AND  " + Environment.NewLine +
                         " \t\t\t\t\t  OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                         " \t\t\t\t END  " + Environment.NewLine +
                         " \t\t\t\t IF (UPPER(COLUMN_NAME) = 'WIRELESS DEVICES') THEN  " + Environment.NewLine +
                         " \t\t\t\t BEGIN  " + Environment.NewLine +
                         " \t\t\t\t\t  UPDATE BLOCK_TABLE SET BLUETOOTH = :BLOCK_STATUS, INFRARED =  " + Environment.NewLine +
                         " \t\t\t\t\t  :BLOCK_STATUS, WIFI = :BLOCK_STATUS WHERE  OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                         " \t\t\t\t\t  AND  " + Environment.NewLine +
                         " \t\t\t\t\t  OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                         " \t\t\t\t END  " + Environment.NewLine +
                         " \t\t\t\t IF (UPPER(COLUMN_NAME) = 'PORTS') THEN  " + Environment.NewLine +
                         " \t\t\t\t BEGIN  " + Environment.NewLine +
                         " \t\t\t\t\t  UPDATE BLOCK_TABLE SET SERIAL = :BLOCK_STATUS, PARALLEL =  " + Environment.NewLine +
                         " \t\t\t\t\t  :BLOCK_STATUS, COM_PORT = :BLOCK_STATUS WHERE  OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                         " \t\t\t\t\t  AND  " + Environment.NewLine +
                         " \t\t\t\t\t  OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                         " \t\t\t\t END  " + Environment.NewLine +
                         " \t\t\t\t IF (UPPER(COLUMN_NAME) <> 'ALL DEVICES' AND UPPER(COLUMN_NAME) <> 'STORAGE DEVICES' AND UPPER(COLUMN_NAME) <> 'WIRELESS DEVICES' AND UPPER(COLUMN_NAME) <> 'PORTS' AND EXISTS(SELECT 1 FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME = 'BLOCK_TABLE' AND RDB$FIELD_NAME = UPPER(:COLUMN_NAME))) THEN  " + Environment.NewLine +
                         " \t\t\t\t BEGIN  " + Environment.NewLine +
                         " \t\t\t\t\t  STRQRY = 'UPDATE BLOCK_TABLE SET ' || :COLUMN_NAME || ' = ' ||  " + Environment.NewLine +
                         " \t\t\t\t\t  :BLOCK_STATUS || ' WHERE OBJECT_ID = ' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE;  " + Environment.NewLine +
                         " \t\t\t\t\t  EXECUTE STATEMENT (STRQRY);  " + Environment.NewLine +
                         " \t\t\t\t END  " + Environment.NewLine +
                         "  " + Environment.NewLine +
                         " \t\t\t\t /* UPDATES ALL SYSTEM BLOCKS CORRESPONDING TO GROUP BLOCKS */  " + Environment.NewLine +
                         " \t\t\t\t\t  SELECT USB, CD, FLOPPY, TAPE,  EXT_HARD_DRIVES, FIXEDDISK, FIREWIRE, SD, MMC, BLUETOOTH,  " + Environment.NewLine +
                         " \t\t\t\t\t  \tINFRARED, WIFI, SERIAL, PARALLEL, IMAGING, PORTABLE, PRINTER, COM_PORT, SOUND,ETHERNET, ALL_USB  " + Environment.NewLine +
                         " \t\t\t\t\t  FROM BLOCK_TABLE  " + Environment.NewLine +
                         " \t\t\t\t\t  WHERE OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE  " + Environment.NewLine +
                         " \t\t\t\t\t  INTO :USB, :CD, :FLOPPY, :TAPE,  :EXT_HARD_DRIVES, :FIXEDDISK, :FIREWIRE, :SD, :MMC, :BLUETOOTH,  " + Environment.NewLine +
                         " \t\t\t\t\t \t\t:INFRARED, :WIFI, :SERIAL, :PARALLEL, :IMAGING, :PORTABLE, :PRINTER, :COM_PORT, :SOUND,:ETHERNET, :ALL_USB;  " + Environment.NewLine +
                         " \t\t\t\t " + Environment.NewLine +
                         " \t\t\t \tUPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS = 1 WHERE GROUP_ID = :OBJECT_ID;  " + Environment.NewLine +
                         " \t\t\t\t " + Environment.NewLine +
                         " \t\t\t\t--Fetch mode from table.\t\t\t\t " + Environment.NewLine +
                         " \t\t\t\tSELECT ST.ENABLE_USERMODE_AP FROM SETTINGS_TABLE ST INTO :AP_MODE; " + Environment.NewLine +
                         " \t\t\t\t " + Environment.NewLine +
                         " \t\t\t\tIF(AP_MODE = 0) THEN  " + Environment.NewLine +
                         " \t\t\t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t\t\t" + Environment.NewLine +
                         " \t\t\t\t\t  UPDATE BLOCK_TABLE SET USB = :USB, CD = :CD,  " + Environment.NewLine +
                         " \t\t\t\t\t\tFLOPPY = :FLOPPY, TAPE = :TAPE, EXT_HARD_DRIVES = :EXT_HARD_DRIVES, FIREWIRE = :FIREWIRE, BLUETOOTH = :BLUETOOTH,  " + Environment.NewLine +
                         " \t\t\t\t\t\tSD = :SD, MMC = :MMC, INFRARED = :INFRARED, WIFI = :WIFI, SERIAL = :SERIAL,  " + Environment.NewLine +
                         " \t\t\t\t\t\tPARALLEL = :PARALLEL, COM_PORT = :COM_PORT, IMAGING = :IMAGING,  " + Environment.NewLine +
                         " \t\t\t\t\t\tPORTABLE = :PORTABLE, PRINTER = :PRINTER, SOUND = :SOUND,ETHERNET=:ETHERNET  " + Environment.NewLine +
                         " \t\t\t\t\t  WHERE OBJECT_TYPE=1 AND  OBJECT_ID IN (SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE GROUP_ID = :OBJECT_ID);  " + Environment.NewLine +
                         " \t\t\t\t\t   " + Environment.NewLine +
                         " \t\t\t\t\t\tUPDATE COMPUTER_TABLE SET ENABLE_COMPUTER_SETTINGS = 0 WHERE GROUP_ID = :OBJECT_ID;  " + Environment.NewLine +
                         " \t\t\t\t\tEND " + Environment.NewLine +
                         " \t\t\t\tELSE " + Environment.NewLine +
                         " \t\t\t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t\t\t\tUPDATE BLOCK_TABLE SET USB = :USB, CD = :CD,  " + Environment.NewLine +
                         " \t\t\t\t\t\t  FLOPPY = :FLOPPY, TAPE = :TAPE, EXT_HARD_DRIVES = :EXT_HARD_DRIVES, FIREWIRE = :FIREWIRE, BLUETOOTH = :BLUETOOTH,  " + Environment.NewLine +
                         " \t\t\t\t\t\t  SD = :SD, MMC = :MMC, INFRARED = :INFRARED, WIFI = :WIFI, SERIAL = :SERIAL,  " + Environment.NewLine +
                         " \t\t\t\t\t\t  PARALLEL = :PARALLEL, COM_PORT = :COM_PORT, IMAGING = :IMAGING,  " + Environment.NewLine +
                         " \t\t\t\t\t\t  PORTABLE = :PORTABLE, PRINTER = :PRINTER, SOUND = :SOUND,ETHERNET=:ETHERNET  " + Environment.NewLine +
                         " \t\t\t\t\t  WHERE OBJECT_TYPE=2 AND  OBJECT_ID IN (SELECT USER_ID FROM USER_TABLE WHERE GROUP_ID = :OBJECT_ID);  " + Environment.NewLine +
                         "            " + Environment.NewLine +
                         " \t\t\t\t\t\tUPDATE USER_TABLE SET ENABLE_USER_SETTINGS = 0 WHERE GROUP_ID = :OBJECT_ID;  " + Environment.NewLine +
                         " \t\t\t\t\tEND\t\t\t\t " + Environment.NewLine +
                         " \t\t\tSUSPEND;  " + Environment.NewLine +
                         " \t\t\tEND \t " + Environment.NewLine +
                         "           ELSE   IF (OBJECT_TYPE = 1) THEN  " + Environment.NewLine +
                         " \t\t\tBEGIN  " + Environment.NewLine +
                         " \t\t\t\t IF (UPPER(COLUMN_NAME) = 'ALL DEVICES') THEN  " + Environment.NewLine +
                         " \t\t\t\t BEGIN  " + Environment.NewLine +
                         " \t\t\t\t\t  UPDATE BLOCK_TABLE SET USB = :BLOCK_STATUS, CD = :BLOCK_STATUS,  " + Environment.NewLine +
                         " \t\t\t\t\t  FLOPPY = :BLOCK_STATUS, TAPE = :BLOCK_STATUS, EXT_HARD_DRIVES = :BLOCK_STATUS, FIREWIRE = :BLOCK_STATUS,  " + Environment.NewLine +
                         " \t\t\t\t\t  SD = :BLOCK_STATUS, MMC = :BLOCK_STATUS, BLUETOOTH = :BLOCK_STATUS, INFRARED = :BLOCK_STATUS,  " + Environment.NewLine +
                         " \t\t\t\t\t  WIFI = :BLOCK_STATUS, SERIAL = :BLOCK_STATUS, PARALLEL = :BLOCK_STATUS, COM_PORT = :BLOCK_STATUS, IMAGING = :BLOCK_STATUS,  " + Environment.NewLine +
                         " \t\t\t\t\t  PORTABLE = :BLOCK_STATUS, PRINTER = :BLOCK_STATUS, SOUND = :BLOCK_STATUS,ETHERNET=:BLOCK_STATUS WHERE  " + Environment.NewLine +
                         " \t\t\t\t\t  OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                         " \t\t\t\t\t  AND  " + Environment.NewLine +
                         " \t\t\t\t\t  OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                         " \t\t\t\t END  " + Environment.NewLine +
                         " \t\t\t\t IF (UPPER(COLUMN_NAME) = 'STORAGE DEVICES') THEN  " + Environment.NewLine +
                         " \t\t\t\t BEGIN  " + Environment.NewLine +
                         " \t\t\t\t\t  UPDATE BLOCK_TABLE SET USB = :BLOCK_STATUS, CD = :BLOCK_STATUS,  " + Environment.NewLine +
                         " \t\t\t\t\t  FLOPPY = :BLOCK_STATUS, TAPE = :BLOCK_STATUS, EXT_HARD_DRIVES = :BLOCK_STATUS, FIREWIRE = :BLOCK_STATUS, SD = :BLOCK_STATUS, MMC = :BLOCK_STATUS WHERE OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                         " \t\t\t\t\t  AND  " + Environment.NewLine +
                         " \t\t\t\t\t  OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                         " \t\t\t\t END  " + Environment.NewLine +
                         " \t\t\t\t IF (UPPER(COLUMN_NAME) = 'WIRELESS DEVICES') THEN  " + Environment.NewLine +
                         " \t\t\t\t BEGIN  " + Environment.NewLine +
                         " \t\t\t\t\t  UPDATE BLOCK_TABLE SET BLUETOOTH = :BLOCK_STATUS, INFRARED =  " + Environment.NewLine +
                         " \t\t\t\t\t  :BLOCK_STATUS, WIFI = :BLOCK_STATUS WHERE OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                         " \t\t\t\t\t  AND  " + Environment.NewLine +
                         " \t\t\t\t\t  OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                         " \t\t\t\t END  " + Environment.NewLine +
                         " \t\t\t\t IF (UPPER(COLUMN_NAME) = 'PORTS') THEN  " + Environment.NewLine +
                         " \t\t\t\t BEGIN  " + Environment.NewLine +
                         " \t\t\t\t\t   UPDATE BLOCK_TABLE SET SERIAL = :BLOCK_STATUS, PARALLEL =  " + Environment.NewLine +
                         " \t\t\t\t\t  :BLOCK_STATUS, COM_PORT = :BLOCK_STATUS WHERE OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                         " \t\t\t\t\t  AND  " + Environment.NewLine +
                         " \t\t\t\t\t  OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                         " \t\t\t\t END  " + Environment.NewLine +
                         " \t\t\t\t IF (UPPER(COLUMN_NAME) <> 'ALL DEVICES' AND UPPER(COLUMN_NAME) <> 'STORAGE DEVICES' AND UPPER(COLUMN_NAME) <> 'WIRELESS DEVICES' AND UPPER(COLUMN_NAME) <> 'PORTS' AND EXISTS(SELECT 1 FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME = 'BLOCK_TABLE' AND RDB$FIELD_NAME = UPPER(:COLUMN_NAME))) THEN  " + Environment.NewLine +
                         " \t\t\t\t BEGIN  " + Environment.NewLine +
                         " \t\t\t\t\t  STRQRY = 'UPDATE BLOCK_TABLE SET ' || :COLUMN_NAME || ' = ' ||  " + Environment.NewLine +
                         " \t\t\t\t\t  :BLOCK_STATUS || ' WHERE  OBJECT_ID = ' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE;  " + Environment.NewLine +
                         " \t\t\t\t\t  EXECUTE STATEMENT (STRQRY);  " + Environment.NewLine +
                         " \t\t\t\t END  " + Environment.NewLine +
                         " \t\t\t\t UPDATE COMPUTER_TABLE SET ENABLE_COMPUTER_SETTINGS = 1  " + Environment.NewLine +
                         " \t\t\t\t WHERE COMPUTER_ID = :OBJECT_ID;  " + Environment.NewLine +
                         " \t\t\t\t SUSPEND;  " + Environment.NewLine +
                         " \t\t\tEND  " + Environment.NewLine +
                         " \t\t  ELSE  " + Environment.NewLine +
                         " \t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t   IF (UPPER(COLUMN_NAME) = 'ALL DEVICES') THEN  " + Environment.NewLine +
                         " \t\t\t\t BEGIN  " + Environment.NewLine +
                         " \t\t\t\t\t  UPDATE BLOCK_TABLE SET USB = :BLOCK_STATUS, CD = :BLOCK_STATUS,  " + Environment.NewLine +
                         " \t\t\t\t\t  FLOPPY = :BLOCK_STATUS, TAPE = :BLOCK_STATUS, EXT_HARD_DRIVES = :BLOCK_STATUS, FIREWIRE = :BLOCK_STATUS,  " + Environment.NewLine +
                         " \t\t\t\t\t  SD = :BLOCK_STATUS, MMC = :BLOCK_STATUS, BLUETOOTH = :BLOCK_STATUS, INFRARED = :BLOCK_STATUS,  " + Environment.NewLine +
                         " \t\t\t\t\t  WIFI = :BLOCK_STATUS, SERIAL = :BLOCK_STATUS, PARALLEL = :BLOCK_STATUS, COM_PORT = :BLOCK_STATUS, IMAGING = :BLOCK_STATUS,  " + Environment.NewLine +
                         " \t\t\t\t\t  PORTABLE = :BLOCK_STATUS, PRINTER = :BLOCK_STATUS, SOUND = :BLOCK_STATUS,ETHERNET=:BLOCK_STATUS WHERE  " + Environment.NewLine +
                         " \t\t\t\t\t  OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                         " \t\t\t\t\t  AND  " + Environment.NewLine +
                         " \t\t\t\t\t  OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                         " \t\t\t\t END  " + Environment.NewLine +
                         " \t\t\t\t IF (UPPER(COLUMN_NAME) = 'STORAGE DEVICES') THEN  " + Environment.NewLine +
                         " \t\t\t\t BEGIN  " + Environment.NewLine +
                         " \t\t\t\t\t  UPDATE BLOCK_TABLE SET USB = :BLOCK_STATUS, CD = :BLOCK_STATUS,  " + Environment.NewLine +
                         " \t\t\t\t\t  FLOPPY = :BLOCK_STATUS, TAPE = :BLOCK_STATUS, EXT_HARD_DRIVES = :BLOCK_STATUS, FIREWIRE = :BLOCK_STATUS, SD = :BLOCK_STATUS, MMC = :BLOCK_STATUS WHERE OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                         " \t\t\t\t\t  AND  " + Environment.NewLine +
                         " \t\t\t\t\t  OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                         " \t\t\t\t END  " + Environment.NewLine +
                         " \t\t\t\t IF (UPPER(COLUMN_NAME) = 'WIRELESS DEVICES') THEN  " + Environment.NewLine +
                         " \t\t\t\t BEGIN  " + Environment.NewLine +
                         " \t\t\t\t\t  UPDATE BLOCK_TABLE SET BLUETOOTH = :BLOCK_STATUS, INFRARED =  " + Environment.NewLine +
                         " \t\t\t\t\t  :BLOCK_STATUS, WIFI = :BLOCK_STATUS WHERE OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                         " \t\t\t\t\t  AND  " + Environment.NewLine +
                         " \t\t\t\t\t  OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                         " \t\t\t\t END  " + Environment.NewLine +
                         " \t\t\t\t IF (UPPER(COLUMN_NAME) = 'PORTS') THEN  " + Environment.NewLine +
                         " \t\t\t\t BEGIN  " + Environment.NewLine +
                         " \t\t\t\t\t   UPDATE BLOCK_TABLE SET SERIAL = :BLOCK_STATUS, PARALLEL =  " + Environment.NewLine +
                         " \t\t\t\t\t  :BLOCK_STATUS, COM_PORT = :BLOCK_STATUS WHERE OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
                         " \t\t\t\t\t  AND  " + Environment.NewLine +
                         " \t\t\t\t\t  OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
                         " \t\t\t\t END  " + Environment.NewLine +
                         " \t\t\t\t IF (UPPER(COLUMN_NAME) <> 'ALL DEVICES' AND UPPER(COLUMN_NAME) <> 'STORAGE DEVICES' AND UPPER(COLUMN_NAME) <> 'WIRELESS DEVICES' AND UPPER(COLUMN_NAME) <> 'PORTS' AND EXISTS(SELECT 1 FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME = 'BLOCK_TABLE' AND RDB$FIELD_NAME = UPPER(:COLUMN_NAME))) THEN  " + Environment.NewLine +
                         " \t\t\t\t BEGIN  " + Environment.NewLine +
                         " \t\t\t\t\t  STRQRY = 'UPDATE BLOCK_TABLE SET ' || :COLUMN_NAME || ' = ' ||  " + Environment.NewLine +
                         " \t\t\t\t\t  :BLOCK_STATUS || ' WHERE  OBJECT_ID = ' || :OBJECT_ID || ' AND OBJECT_TYPE = '|| :OBJECT_TYPE;  " + Environment.NewLine +
                         " \t\t\t\t\t  EXECUTE STATEMENT (STRQRY);  " + Environment.NewLine +
                         " \t\t\t\t END  " + Environment.NewLine +
                         "  " + Environment.NewLine +
                         " \t\t\t\t\t UPDATE USER_TABLE SET ENABLE_USER_SETTINGS = 1 WHERE USER_ID = :OBJECT_ID;  " + Environment.NewLine +
                         " \t\t\t\t SUSPEND;  " + Environment.NewLine +
                         " \t\t\tEND " + Environment.NewLine +
                         "      END  " + Environment.NewLine +
                         "  END ";
            // After a group update the group's flags are read back, ENABLE_GROUP_SETTINGS is set
            // to 1 and ENABLE_USERMODE_AP picks the members: 0 copies the flags onto BLOCK_TABLE
            // rows of the group's computers, OBJECT_TYPE 1, and resets their
            // ENABLE_COMPUTER_SETTINGS to 0; any other value does the same for users, OBJECT_TYPE
            // 2. Only members that already have a row are updated, and FIXEDDISK, ALL_USB and
            // UNKNOWNDEVICE are not copied. Computer and user updates instead set the member's own
            // settings flag to 1, which makes BLOCK_GET_ALL_AP or BLOCK_GET_ALL_AP_USER return the
            // member's row rather than the group's.
            return str;
        }
        /// <summary>
        /// This function pass the script which alter SP USER_SET_DETAILS
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_SP_USER_SET_DETAILS()
        {
            // Redefines USER_SET_DETAILS, which records a login or logoff and returns the user's
            // id. A computer not found by name, ignoring case, gives USER_ID 0 and nothing
            // changes. For a known user the description is updated when given, then the
            // COMPUTER_USER_TABLE row for this computer is found: LOGIN_STATUS 1 sets LOGIN_TIME,
            // any other value, NULL included, sets LOGOFF_TIME. Without that row a login inserts
            // one, while a logoff sets USER_ID to 0. An unknown user is created through
            // USER_PUT_DETAILS on login and gives 0 on logoff.
            string str = " ALTER PROCEDURE USER_SET_DETAILS( " + Environment.NewLine +
                         "   USER_NAME VARCHAR(63) CHARACTER SET WIN1251, " + Environment.NewLine +
                         "   COMPUTER_NAME VARCHAR(63) CHARACTER SET WIN1251, " + Environment.NewLine +
                         "   LOGIN_STATUS SMALLINT DEFAULT NULL, " + Environment.NewLine +
                         "   LOGIN_DESCRIPTION VARCHAR(100) CHARACTER SET WIN1251 DEFAULT NULL) " + Environment.NewLine +
                         " RETURNS( " + Environment.NewLine +
                         "   USER_ID INTEGER) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " DECLARE VARIABLE USERCOUNT INTEGER; " + Environment.NewLine +
                         " DECLARE VARIABLE NOL INTEGER; " + Environment.NewLine +
                         " DECLARE VARIABLE COMPUTER_ID INTEGER; " + Environment.NewLine +
                         " DECLARE VARIABLE COMPUTER_USER_ID INTEGER; " + Environment.NewLine +
                         " DECLARE VARIABLE USER_LOGIN_COUNT INTEGER; " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         " /* UPDATES THE USER */ " + Environment.NewLine +
                         "   SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE UPPER(COMPUTER_NAME) = UPPER(:COMPUTER_NAME) INTO :COMPUTER_ID; " + Environment.NewLine +
                         "  \t " + Environment.NewLine +
                         "   IF (COMPUTER_ID IS NOT NULL) THEN " + Environment.NewLine +
                         " \t  BEGIN " + Environment.NewLine +
                         " \t\t   SELECT USER_ID FROM USER_TABLE WHERE UPPER(USER_NAME) = UPPER(:USER_NAME) INTO :USER_ID; " + Environment.NewLine +
                         " \t\t   IF (USER_ID IS NOT NULL) THEN " + Environment.NewLine +
                         " \t\t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t\t\t/* UPDATE THE LOGIN DESCRIPTION */ " + Environment.NewLine +
                         " \t\t\t\t\tIF (LOGIN_DESCRIPTION IS NOT NULL) THEN " + Environment.NewLine +
                         " \t\t\t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t\t\t   UPDATE USER_TABLE SET LOGIN_DESCRIPTION = :LOGIN_DESCRIPTION WHERE USER_ID = :USER_ID; " + Environment.NewLine +
                         " \t\t\t\t\tEND " + Environment.NewLine +
                         "  " + Environment.NewLine +
                         " \t\t\t\t\t/* CHECK THE USER AND COMPUTER EXIST IN THE COMPUTERUSER TABLE */ " + Environment.NewLine +
                         " \t\t\t\t\tSELECT COMPUTER_USER_ID FROM COMPUTER_USER_TABLE  " + Environment.NewLine +
                         " \t\t\t\t\tWHERE COMPUTER_ID = :COMPUTER_ID AND USER_ID = :USER_ID " + Environment.NewLine +
                         " \t\t\t\t\tINTO :COMPUTER_USER_ID;  " + Environment.NewLine +
                         " \t\t\t\t\t " + Environment.NewLine +
                         " \t\t\t\t\tIF (COMPUTER_USER_ID IS NOT NULL) THEN " + Environment.NewLine +
                         " \t\t\t\t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t\t\t\t  IF(LOGIN_STATUS=1) THEN /* LOGIN */ " + Environment.NewLine +
                         " \t\t\t\t\t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t\t\t\t\t\tUPDATE COMPUTER_USER_TABLE SET LOGIN_STATUS = :LOGIN_STATUS, LOGIN_TIME = CURRENT_TIMESTAMP WHERE COMPUTER_USER_ID = :COMPUTER_USER_ID;\t\t\t " + Environment.NewLine +
                         " \t\t\t\t\t\t\tEND " + Environment.NewLine +
                         " \t\t\t\t\t\t ELSE /* LOGOFF */ " + Environment.NewLine +
                         " \t\t\t\t\t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t\t\t\t\t\tUPDATE COMPUTER_USER_TABLE SET LOGIN_STATUS = :LOGIN_STATUS, LOGOFF_TIME = CURRENT_TIMESTAMP WHERE COMPUTER_USER_ID = :COMPUTER_USER_ID;\t\t\t\t\t\t " + Environment.NewLine +
                         " \t\t\t\t\t\t\tEND " + Environment.NewLine +
                         " \t\t\t\t\t\tEND " + Environment.NewLine +
                         " \t\t\t\t\tELSE " + Environment.NewLine +
                         " \t\t\t\t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t\t\t\t\t /* INSERT INTO THE COMPUTER USER TABLE */ " + Environment.NewLine +
                         " \t\t\t\t\t\t\t IF (LOGIN_STATUS=1) THEN /* LOGIN */ " + Environment.NewLine +
                         " \t\t\t\t\t\t\t\t BEGIN " + Environment.NewLine +
                         " \t\t\t\t\t\t\t\t\t  INSERT INTO COMPUTER_USER_TABLE(COMPUTER_ID, USER_ID, LOGIN_STATUS, LOGIN_TIME) VALUES(:COMPUTER_ID, :USER_ID, :LOGIN_STATUS, CURRENT_TIMESTAMP); " + Environment.NewLine +
                         " \t\t\t\t\t\t\t\t END " + Environment.NewLine +
                         " \t\t\t\t\t\t\t ELSE /* LOGOFF */ " + Environment.NewLine +
                         " \t\t\t\t\t\t\t\t BEGIN " + Environment.NewLine +
                         " \t\t\t\t\t\t\t\t\t  USER_ID=0; " + Environment.NewLine +
                         " \t\t\t\t\t\t\t\t END " + Environment.NewLine +
                         " \t\t\t\t\t\tEND " + Environment.NewLine +
                         " \t\t\t\t\t\t " + Environment.NewLine +
                         " \t\t\t\t\t/********************************************************************************\t\t\t\t " + Environment.NewLine +
                         " \t\t\t\t\t\tCHECK WHETHER THE USER IS LOGGED IN ANY ANOTHER COMPUTER,  " + Environment.NewLine +
                         " \t\t\t\t\t\t\tIF LOGGED IN MORE THAN 1 COMPUTER THEN  " + Environment.NewLine +
                         " \t\t\t\t\t\t\t\tDONT CHANGE THE USER SETTING STATUS " + Environment.NewLine +
                         " \t\t\t\t\t\t\tIF LOGGED IN ONE COMPUTER OR LESS THEN  " + Environment.NewLine +
                         " \t\t\t\t\t\t\t\tSET THE USER SETTINGS TO 0 " + Environment.NewLine +
                         " \t\t\t\t\t********************************************************************************/ " + Environment.NewLine +
                         " \t\t\t\t\tSELECT LOGIN_COUNT FROM USER_TABLE WHERE USER_ID = :USER_ID INTO :USER_LOGIN_COUNT;\t\t\t\t " + Environment.NewLine +
                         " \t\t\t\t\tIF(USER_LOGIN_COUNT = 1)THEN " + Environment.NewLine +
                         " \t\t\t\t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t\t\t\t\tUPDATE USER_TABLE SET ENABLE_USER_SETTINGS = 0 WHERE USER_ID = :USER_ID; " + Environment.NewLine +
                         " \t\t\t\t\t\tEND " + Environment.NewLine +
                         " \t\t\t\t\tELSE IF(USER_LOGIN_COUNT = 0) THEN " + Environment.NewLine +
                         " \t\t\t\t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t\t\t\t\tUPDATE USER_TABLE SET ENABLE_USER_SETTINGS = 0 WHERE USER_ID = :USER_ID; " + Environment.NewLine +
                         " \t\t\t\t\t\tEND " + Environment.NewLine +
                         " \t\t\t   END " + Environment.NewLine +
                         " \t\t   ELSE " + Environment.NewLine +
                         " \t\t\t   BEGIN " + Environment.NewLine +
                         " \t\t\t\t\t/* INSERT THE USER */ " + Environment.NewLine +
                         " \t\t\t\t\tIF (LOGIN_STATUS=1) THEN " + Environment.NewLine +
                         " \t\t\t\t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t\t\t\t\t EXECUTE PROCEDURE USER_PUT_DETAILS(:USER_NAME, :LOGIN_STATUS, :COMPUTER_ID, :LOGIN_DESCRIPTION) RETURNING_VALUES(:USER_ID);\t\t\t\t\t  " + Environment.NewLine +
                         " \t\t\t\t\t\tEND " + Environment.NewLine +
                         " \t\t\t\t\tELSE " + Environment.NewLine +
                         " \t\t\t\t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t\t\t\t\t USER_ID=0; " + Environment.NewLine +
                         " \t\t\t\t\t\tEND " + Environment.NewLine +
                         " \t\t\t   END " + Environment.NewLine +
                         " \t  END " + Environment.NewLine +
                         "   ELSE " + Environment.NewLine +
                         " \t  BEGIN " + Environment.NewLine +
                         " \t\t   USER_ID=0; " + Environment.NewLine +
                         " \t   END " + Environment.NewLine +
                         " SUSPEND; " + Environment.NewLine +
                         " END; ";
            // The LOGIN_COUNT check then reads USER_TABLE for the current USER_ID: a count of 0 or
            // 1 resets ENABLE_USER_SETTINGS to 0, while a larger count leaves it. With no user row
            // for that id, USER_LOGIN_COUNT stays NULL and neither update runs. Example: known
            // user, known computer, no link row, LOGIN_STATUS 1: a link row is inserted, and with
            // LOGIN_COUNT 1 the user's settings flag becomes 0.
            return str;
        }

        /// <summary>
        /// This function pass the script which alter SP COMPUTER_GET_CONNECTED_USERS
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_SP_COMPUTER_GET_CONNECTED_USERS()
        {
            // Redefines COMPUTER_GET_CONNECTED_USERS to list, for one user, each distinct pair of
            // computer name and user name where the user's COMPUTER_USER_TABLE row has
            // LOGIN_STATUS 1 and the computer has CONNECTION_STATUS 1. A NULL computer name is
            // returned as an empty string, so callers never receive NULL there; USER_NAME is
            // passed through as stored.
            string str = " ALTER PROCEDURE COMPUTER_GET_CONNECTED_USERS(USER_ID INTEGER) " + Environment.NewLine +
                         " RETURNS( COMPUTER_NAME VARCHAR(63), USER_NAME VARCHAR(63)) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         "    FOR  SELECT DISTINCT C.COMPUTER_NAME,U.USER_NAME  " + Environment.NewLine +
                         "    FROM COMPUTER_TABLE C, USER_TABLE U, COMPUTER_USER_TABLE CU  " + Environment.NewLine +
                         "    WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID  AND CU.LOGIN_STATUS = 1 AND  " + Environment.NewLine +
                         "    \t\tCU.USER_ID = :USER_ID AND C.CONNECTION_STATUS=1 " + Environment.NewLine +
                         "       INTO :COMPUTER_NAME,:USER_NAME " + Environment.NewLine +
                         "       DO " + Environment.NewLine +
                         "       BEGIN " + Environment.NewLine +
                         "             IF (COMPUTER_NAME IS NULL) THEN " + Environment.NewLine +
                         "             BEGIN " + Environment.NewLine +
                         "                  COMPUTER_NAME=''; " + Environment.NewLine +
                         "             END " + Environment.NewLine +
                         "         SUSPEND; " + Environment.NewLine +
                         "       END " + Environment.NewLine +
                         " END ";

            return str;
        }

        //Changes for AP multi user in 5.3.3.0
        /// <summary>
        /// This function pass the script which alter SP DEVICE_SCH_GET_ENABLE_AP
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_SP_DEVICE_SCH_GET_ENABLE_AP()
        {
            // COMPUTER_ID is the id of a computer when OBJECT_TYPE is 1 and the id of a user for
            // any other OBJECT_TYPE; 0 means the GROUP_ID argument is used directly.
            string str = "";

            // Redefines DEVICE_SCH_GET_ENABLE_AP. The group is GROUP_ID when COMPUTER_ID is 0,
            // otherwise the GROUP_ID of the computer or user found in COMPUTER_TABLE or
            // USER_TABLE. Its ENABLE_DEVICE_SCH is returned, and a NULL there is replaced by 0
            // both in the output and in GROUP_SETTINGS_TABLE, so this read also writes. A group
            // without a settings row returns 0 and the UPDATE matches nothing. Example: user 7 in
            // group 3 whose flag is NULL returns 0 and stores 0 for group 3.
            str = " ALTER PROCEDURE DEVICE_SCH_GET_ENABLE_AP( GROUP_ID INTEGER,COMPUTER_ID INTEGER,OBJECT_TYPE INTEGER) " + Environment.NewLine +
                  " RETURNS(ENABLE_DEVICE_SCH SMALLINT) " + Environment.NewLine +
                  " AS " + Environment.NewLine +
                  " DECLARE VARIABLE GP_ID INTEGER; " + Environment.NewLine +
                  " BEGIN  " + Environment.NewLine +
                  "  IF(COMPUTER_ID=0) THEN  " + Environment.NewLine +
                  "    BEGIN  " + Environment.NewLine +
                  " \t SELECT ENABLE_DEVICE_SCH FROM  GROUP_SETTINGS_TABLE WHERE  GROUP_ID = :GROUP_ID INTO  :ENABLE_DEVICE_SCH;  " + Environment.NewLine +
                  " \t IF(ENABLE_DEVICE_SCH IS NULL) THEN  " + Environment.NewLine +
                  " \t\tBEGIN  " + Environment.NewLine +
                  " \t\t   ENABLE_DEVICE_SCH=0;  " + Environment.NewLine +
                  " \t\t   UPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_SCH=0 WHERE GROUP_ID = :GROUP_ID;   " + Environment.NewLine +
                  " \t\tEND    " + Environment.NewLine +
                  "      SUSPEND;    " + Environment.NewLine +
                  "    END  " + Environment.NewLine +
                  "  ELSE  " + Environment.NewLine +
                  "    BEGIN  " + Environment.NewLine +
                  "    \t\tIF(OBJECT_TYPE = 1) THEN  " + Environment.NewLine +
                  " \t\t\tBEGIN " + Environment.NewLine +
                  " \t\t\t\tSELECT CT.GROUP_ID FROM COMPUTER_TABLE CT  " + Environment.NewLine +
                  " \t\t\t\tWHERE CT.COMPUTER_ID=:COMPUTER_ID INTO :GP_ID; " + Environment.NewLine +
                  " \t\t\tEND " + Environment.NewLine +
                  "     \tELSE  " + Environment.NewLine +
                  " \t\t\tBEGIN " + Environment.NewLine +
                  " \t\t\t\tSELECT CT.GROUP_ID FROM USER_TABLE CT  " + Environment.NewLine +
                  " \t\t\t\tWHERE CT.USER_ID=:COMPUTER_ID INTO :GP_ID; " + Environment.NewLine +
                  " \t\t\tEND " + Environment.NewLine +
                  " \t\t\t " + Environment.NewLine +
                  " \t  SELECT ENABLE_DEVICE_SCH FROM  GROUP_SETTINGS_TABLE WHERE GROUP_ID = :GP_ID INTO  :ENABLE_DEVICE_SCH;  " + Environment.NewLine +
                  " \t   " + Environment.NewLine +
                  " \t  IF(ENABLE_DEVICE_SCH IS NULL) THEN  " + Environment.NewLine +
                  " \t\tBEGIN  " + Environment.NewLine +
                  " \t\t   ENABLE_DEVICE_SCH=0;  " + Environment.NewLine +
                  " \t\t   UPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_SCH=0 WHERE GROUP_ID = :GP_ID;   " + Environment.NewLine +
                  " \t\tEND    " + Environment.NewLine +
                  "    SUSPEND;   " + Environment.NewLine +
                  "    END  " + Environment.NewLine +
                  "  END ";
            return str;
        }
        /// <summary>
        /// This function pass the script which alter SP ALLOWED_GET_ENABLE_AP
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_SP_ALLOWED_GET_ENABLE_AP()
        {
            // Redefines ALLOWED_GET_ENABLE_AP, which branches on OBJECT_TYPE before COMPUTER_ID.
            // OBJECT_TYPE 0 reads GROUP_ID's ENABLE_ALLOWED_LIST only when COMPUTER_ID is 0; with
            // OBJECT_TYPE 0 and another COMPUTER_ID the output stays NULL. OBJECT_TYPE 1 resolves
            // the group through COMPUTER_TABLE, any other type through USER_TABLE with COMPUTER_ID
            // as the user id. A NULL flag becomes 0 and is written back to GROUP_SETTINGS_TABLE.
            // The body has no SUSPEND, so the value is read through EXECUTE PROCEDURE.
            string str = " ALTER PROCEDURE ALLOWED_GET_ENABLE_AP ( GROUP_ID INTEGER, COMPUTER_ID INTEGER, OBJECT_TYPE INTEGER) " + Environment.NewLine +
                         " RETURNS( ENABLE_ALLOWED_LIST SMALLINT) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " DECLARE VARIABLE GP_ID INTEGER; " + Environment.NewLine +
                         " DECLARE VARIABLE AP_SERVERMODE SMALLINT; " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         "      BEGIN " + Environment.NewLine +
                         "       /* SYSTEM MODE */ " + Environment.NewLine +
                         " \t   IF(OBJECT_TYPE = 0) THEN " + Environment.NewLine +
                         " \t   \tBEGIN " + Environment.NewLine +
                         " \t\t   IF (COMPUTER_ID = 0) THEN " + Environment.NewLine +
                         " \t\t   BEGIN " + Environment.NewLine +
                         " \t\t\t\tSELECT ENABLE_ALLOWED_LIST FROM GROUP_SETTINGS_TABLE " + Environment.NewLine +
                         " \t\t\t\tWHERE GROUP_ID = :GROUP_ID INTO :ENABLE_ALLOWED_LIST; " + Environment.NewLine +
                         " \t\t\t\tIF(ENABLE_ALLOWED_LIST IS NULL) THEN " + Environment.NewLine +
                         " \t\t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t\t  ENABLE_ALLOWED_LIST=0; " + Environment.NewLine +
                         " \t\t\t\t  UPDATE GROUP_SETTINGS_TABLE SET ENABLE_ALLOWED_LIST=0 WHERE GROUP_ID = :GROUP_ID;  " + Environment.NewLine +
                         " \t\t\t\tEND   " + Environment.NewLine +
                         " \t\t   END " + Environment.NewLine +
                         " \t\tEND " + Environment.NewLine +
                         "       ELSE " + Environment.NewLine +
                         "         BEGIN " + Environment.NewLine +
                         " \t    \tIF(OBJECT_TYPE = 1) THEN  " + Environment.NewLine +
                         " \t\t\t\tBEGIN " + Environment.NewLine +
                         " \t              SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID = :COMPUTER_ID INTO :GP_ID; " + Environment.NewLine +
                         " \t\t\t\tEND " + Environment.NewLine +
                         " \t\t\tELSE  " + Environment.NewLine +
                         " \t\t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t\t\tSELECT GROUP_ID FROM USER_TABLE WHERE USER_ID = :COMPUTER_ID INTO :GP_ID; " + Environment.NewLine +
                         " \t\t\t\tEND " + Environment.NewLine +
                         "             " + Environment.NewLine +
                         "               SELECT ENABLE_ALLOWED_LIST FROM GROUP_SETTINGS_TABLE " + Environment.NewLine +
                         "               WHERE  GROUP_ID = :GP_ID INTO :ENABLE_ALLOWED_LIST; " + Environment.NewLine +
                         "  " + Environment.NewLine +
                         "                IF(ENABLE_ALLOWED_LIST IS NULL) THEN " + Environment.NewLine +
                         " \t\t\t\t BEGIN " + Environment.NewLine +
                         " \t\t\t\t   ENABLE_ALLOWED_LIST=0;  " + Environment.NewLine +
                         "  \t\t\t\t   UPDATE GROUP_SETTINGS_TABLE SET ENABLE_ALLOWED_LIST=0 WHERE GROUP_ID = :GP_ID; " + Environment.NewLine +
                         " \t\t\t\t END   " + Environment.NewLine +
                         "          END " + Environment.NewLine +
                         "       END " + Environment.NewLine +
                         " END ";
            return str;
        }
        /// <summary>
        /// This function pass the script which alter SP DEVICE_BLOCK_GET_BLOCK_MSG_AP
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_DEVICE_BLOCK_GET_BLOCK_MSG_AP()
        {
            // Redefines DEVICE_BLOCK_GET_BLOCK_MSG_AP. For OBJECT_TYPE 1 INC_VALUE comes from
            // COMPUTER_FEATURES.INC_AP; for other types it is 0. INC_VALUE 1 returns a fixed
            // licence text, 2 returns 'None', and 0 returns the object's DEVICE_BLOCK_TABLE
            // message, first inserting a row holding 'None' when there is none, so a first read
            // creates the row DEVICE_BLOCK_SET_STATUS_AP later updates. A computer without a
            // COMPUTER_FEATURES row leaves INC_VALUE NULL; that and any INC_AP other than 0, 1 or
            // 2 match no branch, so RET_BLOCK_MSG comes back NULL.
            string str = " ALTER PROCEDURE DEVICE_BLOCK_GET_BLOCK_MSG_AP( " + Environment.NewLine +
                         "   OBJECT_ID INTEGER, " + Environment.NewLine +
                         "   OBJECT_TYPE SMALLINT) " + Environment.NewLine +
                         " RETURNS(RET_BLOCK_MSG VARCHAR(400)) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " DECLARE VARIABLE INC_VALUE INTEGER; " + Environment.NewLine +
                         " DECLARE VARIABLE INTCOUNT INTEGER; " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         " IF(OBJECT_TYPE = 1) THEN " + Environment.NewLine +
                         " \tBEGIN " + Environment.NewLine +
                         " \t  SELECT INC_AP FROM COMPUTER_FEATURES WHERE COMPUTER_ID=:OBJECT_ID INTO INC_VALUE; " + Environment.NewLine +
                         " \tEND " + Environment.NewLine +
                         "   ELSE  " + Environment.NewLine +
                         " \tBEGIN " + Environment.NewLine +
                         " \t  INC_VALUE = 0; " + Environment.NewLine +
                         " \tEND " + Environment.NewLine +
                         " \t " + Environment.NewLine +
                         " IF(INC_VALUE=1) THEN " + Environment.NewLine +
                         " \tBEGIN " + Environment.NewLine +
                         " \t\tRET_BLOCK_MSG='License is incompatible'; " + Environment.NewLine +
                         " \tEND " + Environment.NewLine +
                         " ELSE IF(INC_VALUE=2) THEN " + Environment.NewLine +
                         " \tBEGIN " + Environment.NewLine +
                         " \t\t/*RET_BLOCK_MSG='Win 2003 Server is not supported for AccessPatrol!';*/ " + Environment.NewLine +
                         " \t\tRET_BLOCK_MSG='None'; " + Environment.NewLine +
                         " \tEND " + Environment.NewLine +
                         " ELSE IF(INC_VALUE=0) THEN " + Environment.NewLine +
                         " \tBEGIN " + Environment.NewLine +
                         " \t\t SELECT COUNT(OBJECT_ID) FROM DEVICE_BLOCK_TABLE WHERE OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE INTO :INTCOUNT; " + Environment.NewLine +
                         " \t\t  IF (INTCOUNT = 0) THEN " + Environment.NewLine +
                         " \t\t\tBEGIN " + Environment.NewLine +
                         " \t\t\t  INSERT INTO DEVICE_BLOCK_TABLE (OBJECT_ID,OBJECT_TYPE,BLOCK_MESSAGE) " + Environment.NewLine +
                         " \t\t\t   VALUES(:OBJECT_ID,:OBJECT_TYPE,'None'); " + Environment.NewLine +
                         " \t\t\tEND  " + Environment.NewLine +
                         " \t\t\t " + Environment.NewLine +
                         " \t\t\tSELECT BLOCK_MESSAGE FROM DEVICE_BLOCK_TABLE  " + Environment.NewLine +
                         " \t\t\t\tWHERE OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE  " + Environment.NewLine +
                         " \t\t\t\tINTO :RET_BLOCK_MSG; " + Environment.NewLine +
                         " \tEND " + Environment.NewLine +
                         "  SUSPEND; " + Environment.NewLine +
                         " END; ";
            return str;
        }

        /// <summary>
        /// This function pass the script which alter SP DEVICE_BLOCK_SET_STATUS_AP
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_DEVICE_BLOCK_SET_STATUS_AP()
        {
            // Redefines DEVICE_BLOCK_SET_STATUS_AP as an insert-or-update keyed on OBJECT_ID and
            // OBJECT_TYPE: a count above 0 updates BLOCK_MESSAGE on every matching row, otherwise
            // one row is inserted. The message parameter is VARCHAR(350), so a longer text is
            // rejected when assigned to the parameter, before the table is touched.
            string str = " ALTER PROCEDURE DEVICE_BLOCK_SET_STATUS_AP( " + Environment.NewLine +
                         "   OBJECT_ID INTEGER, " + Environment.NewLine +
                         "   OBJECT_TYPE SMALLINT, " + Environment.NewLine +
                         "   BLOCK_MESSAGE VARCHAR(350)) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " DECLARE VARIABLE COUNT_ INTEGER; " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         " SELECT COUNT(*) FROM DEVICE_BLOCK_TABLE  " + Environment.NewLine +
                         " \tWHERE OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE = :OBJECT_TYPE  " + Environment.NewLine +
                         " \tINTO :COUNT_; " + Environment.NewLine +
                         "  " + Environment.NewLine +
                         " IF(COUNT_ >0) THEN " + Environment.NewLine +
                         " \tBEGIN " + Environment.NewLine +
                         " \t  /* Procedure body */ " + Environment.NewLine +
                         " \t  UPDATE DEVICE_BLOCK_TABLE SET BLOCK_MESSAGE = :BLOCK_MESSAGE WHERE " + Environment.NewLine +
                         " \t  OBJECT_ID = :OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE; " + Environment.NewLine +
                         " \tEND " + Environment.NewLine +
                         " ELSE  " + Environment.NewLine +
                         " \tBEGIN " + Environment.NewLine +
                         " \t\tINSERT INTO DEVICE_BLOCK_TABLE (OBJECT_ID,OBJECT_TYPE,BLOCK_MESSAGE) " + Environment.NewLine +
                         " \t\t\tVALUES(:OBJECT_ID,:OBJECT_TYPE,:BLOCK_MESSAGE); " + Environment.NewLine +
                         " \tEND " + Environment.NewLine +
                         "   SUSPEND; " + Environment.NewLine +
                         " END; ";

            return str;
        }
        #endregion

        #region "Massive purge Schedule Alter"
        /// <summary>
        /// This is a new procedure for database functions which has to be used to
        /// implement the database purging.
        /// </summary>
        /// <returns>PROCEDURE AUTO_DEL_SCH</returns>
        public string ALTER_PROCEDURE_AUTO_DEL_SCH()
        {
            // Redefines AUTO_DEL_SCH, which purges old log rows on a schedule. It reads the active
            // DB_SCHEDULE row whose DB_SCH_ONTIME equals SCH_TIME; with no match DELFROMDAY keeps
            // its default 0 and RETVAL is -2. Otherwise each '1' in SCHTYPE deletes from one table
            // the rows dated on or before today minus DB_SCH_DAYS: position 1 URL_LOG_TABLE, 2
            // BW_LOG_TABLE, 3 APP_LOG_TABLE, 4 DEVICE_LOG_TABLE. Example: days 30 and type '1010'
            // delete URL and application rows 30 or more days old and set RETVAL 1; type '0000'
            // deletes nothing and leaves RETVAL NULL. Two matching active rows make the SELECT
            // fail.
            string str = " --============================================================================================================================= " + Environment.NewLine +
                " --Author Jordan: " + Environment.NewLine +
                " --The procedure has been modified to handle multiple table deletion scenarios on the view that more tables could be added in future. " + Environment.NewLine +
                " --SCHTYPE format is URL, BW,Application, Devices (eg., 1111) 1 is enabled and 0 is disabled " + Environment.NewLine +
                " --the above sequence has to be followd in the procedure. " + Environment.NewLine +
                " --============================================================================================================================= " + Environment.NewLine +
                " CREATE OR ALTER PROCEDURE AUTO_DEL_SCH( " + Environment.NewLine +
                "   SCH_TIME VARCHAR(20) DEFAULT '') " + Environment.NewLine +
                " RETURNS( " + Environment.NewLine +
                "   RETVAL INTEGER) " + Environment.NewLine +
                " AS " + Environment.NewLine +
                " DECLARE VARIABLE DELFROMDAY BIGINT DEFAULT 0; " + Environment.NewLine +
                " DECLARE VARIABLE SCHTYPE VARCHAR(200) DEFAULT '1111'; " + Environment.NewLine +
                " BEGIN     " + Environment.NewLine +
                "   \t SELECT DB_SCH.DB_SCH_DAYS, DB_SCH.DB_SCH_TYPE FROM DB_SCHEDULE DB_SCH    " + Environment.NewLine +
                "  \t WHERE DB_SCH.DB_SCH_STATUS = 1 AND DB_SCH.DB_SCH_ONTIME = :SCH_TIME    " + Environment.NewLine +
                "   \t INTO :DELFROMDAY, :SCHTYPE;     " + Environment.NewLine +
                "   IF(DELFROMDAY <> 0) THEN    " + Environment.NewLine +
                "      BEGIN    " + Environment.NewLine +
                "   \t\tIF(SUBSTRING(SCHTYPE FROM 1 FOR 1) = '1') THEN  /*DELETE URL*/ " + Environment.NewLine +
                "   \t\t\tBEGIN  " + Environment.NewLine +
                "  \t\t\t\t DELETE FROM URL_LOG_TABLE ULT  " + Environment.NewLine +
                "  \t\t\t\t WHERE CAST(ULT.VISITED_TIME  AS DATE) <= DATEADD( -:DELFROMDAY DAY TO CURRENT_DATE);  " + Environment.NewLine +
                "                   RETVAL =1 ;  " + Environment.NewLine +
                "      \t\tEND  " + Environment.NewLine +
                "          IF(SUBSTRING(SCHTYPE FROM 2 FOR 1) = '1') THEN   /*DELETE BW*/ " + Environment.NewLine +
                "  \t\t\tBEGIN  \t\t\t\t  " + Environment.NewLine +
                "  \t        \t DELETE FROM BW_LOG_TABLE  BLT  " + Environment.NewLine +
                "  \t\t\t\t WHERE  CAST(BLT.VISITED_TIME AS DATE) <= DATEADD(- :DELFROMDAY DAY TO CURRENT_DATE);    " + Environment.NewLine +
                "                   RETVAL =1 ;  " + Environment.NewLine +
                "      \t\tEND  " + Environment.NewLine +
                "          IF(SUBSTRING(SCHTYPE FROM 3 FOR 1) = '1') THEN  /*DELETE APPLICATION*/ " + Environment.NewLine +
                "  \t\t\tBEGIN  " + Environment.NewLine +
                "  \t    \t\t DELETE FROM APP_LOG_TABLE ALT   " + Environment.NewLine +
                "          \t\t WHERE CAST(ALT.START_TIME AS DATE)<= DATEADD(- :DELFROMDAY DAY TO CURRENT_DATE);    " + Environment.NewLine +
                "                   RETVAL =1 ;  " + Environment.NewLine +
                "      \t\tEND  " + Environment.NewLine +
                "          IF(SUBSTRING(SCHTYPE FROM 4 FOR 1) = '1') THEN /*DELETE DEVICES*/ " + Environment.NewLine +
                "  \t\t\tBEGIN  " + Environment.NewLine +
                "  \t    \t\t DELETE FROM DEVICE_LOG_TABLE DLT   " + Environment.NewLine +
                "          \t\t WHERE CAST(DLT.ACCESS_TIME AS DATE)<= DATEADD(- :DELFROMDAY DAY TO CURRENT_DATE);    " + Environment.NewLine +
                "                   RETVAL =1 ;  " + Environment.NewLine +
                "      \t\tEND  " + Environment.NewLine +
                "      END     " + Environment.NewLine +
                "   ELSE    " + Environment.NewLine +
                "     BEGIN   " + Environment.NewLine +
                "  \t RETVAL = -2;   " + Environment.NewLine +
                "     END    " + Environment.NewLine +
                "   SUSPEND;   " + Environment.NewLine +
                "   END; ";

            // The leading -- lines travel inside the statement text as SQL comments and are
            // skipped by the database. A DB_SCH_TYPE still holding an older word such as 'BOTH'
            // matches no position, since its characters are not '1', and deletes nothing until the
            // UPDATE_DB_SCHEDULE methods below convert it.
            return str;
        }

        /// <summary>
        /// This function pass the script which updates the database schedule backup type
        /// </summary>
        /// <returns>string</returns>
        public string UPDATE_DB_SCHEDULE_BOTH()
        {
            // Converts schedules stored as 'BOTH' to '1110', which AUTO_DEL_SCH reads as purging
            // URL_LOG_TABLE, BW_LOG_TABLE and APP_LOG_TABLE but not DEVICE_LOG_TABLE. Other rows
            // are left alone, and a second run finds nothing to change.
            string str = " UPDATE DB_SCHEDULE SET DB_SCH_TYPE= '1110' WHERE DB_SCH_TYPE='BOTH' ; ";

            return str;
        }

        /// <summary>
        /// This function pass the script which updates the database schedule backup type
        /// </summary>
        /// <returns>string</returns>
        public string UPDATE_DB_SCHEDULE_DEL_URL()
        {
            // 'DEL_URL' becomes '1100', which AUTO_DEL_SCH reads as purging URL_LOG_TABLE and
            // BW_LOG_TABLE.
            string str = " UPDATE DB_SCHEDULE SET DB_SCH_TYPE= '1100' WHERE DB_SCH_TYPE='DEL_URL' ; ";

            return str;
        }

        /// <summary>
        /// This function pass the script which updates the database schedule backup type
        /// </summary>
        /// <returns>string</returns>
        public string UPDATE_DB_SCHEDULE_DEL_APPLICATION()
        {
            // 'DEL_APPLICATION' becomes '0010', so only APP_LOG_TABLE is purged. The three
            // conversions touch disjoint rows and can run in any order, before or after
            // AUTO_DEL_SCH is redefined, since the procedure reads DB_SCH_TYPE only when it runs.
            string str = " UPDATE DB_SCHEDULE SET DB_SCH_TYPE= '0010' WHERE DB_SCH_TYPE='DEL_APPLICATION'; ";

            return str;
        }
        #endregion

        #region "Port Changes for Server and Console"
        /// <summary>
        /// This function pass the script for SP SETTINGS_PORTS_GET
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_PROCEDURE_SETTINGS_PORTS_GET()
        {
            // Adds WEBSERVICE_PORT to the ports SETTINGS_PORTS_GET returns; the column must exist
            // before this text is executed. The SELECT has no WHERE, so it expects exactly one
            // settings row: none gives a row of NULLs, several raise a multiple-rows error.
            string str = " ALTER PROCEDURE SETTINGS_PORTS_GET " + Environment.NewLine +
                 " RETURNS( " + Environment.NewLine +
                 "   CLIENT_PORT INTEGER, " + Environment.NewLine +
                 "   CONSOLE_PORT INTEGER, " + Environment.NewLine +
                 "   UPLOAD_PORT BIGINT, " + Environment.NewLine +
                 "   HTTPS_PORT INTEGER, " + Environment.NewLine +
                 "   WEBSERVICE_PORT INTEGER) " + Environment.NewLine +
                 " AS " + Environment.NewLine +
                 " BEGIN   " + Environment.NewLine +
                 " SELECT CLIENT_PORT,CONSOLE_PORT, UPLOAD_PORT, HTTPS_PORT, WEBSERVICE_PORT  FROM SETTINGS_TABLE   " + Environment.NewLine +
                 " INTO :CLIENT_PORT, :CONSOLE_PORT, :UPLOAD_PORT, :HTTPS_PORT, :WEBSERVICE_PORT;   " + Environment.NewLine +
                 " SUSPEND;   " + Environment.NewLine +
                 " END; ";
            // ALTER requires SETTINGS_PORTS_GET to exist already, and the output names must stay
            // in step with the INTO list, which assigns by position.
            return str;
        }

        /// <summary>
        /// This function pass the script for SP SETTINGS_PORTS_SET
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_PROCEDURE_SETTINGS_PORTS_SET()
        {
            // SETTINGS_PORTS_SET overwrites all five ports on every SETTINGS_TABLE row at once, so
            // a caller changing one port has to pass the current values of the other four. A NULL
            // for WEBSERVICE_PORT breaks that column's NOT NULL rule and makes the update fail.
            string str = " ALTER PROCEDURE SETTINGS_PORTS_SET( " + Environment.NewLine +
                "   CLIENT_PORT INTEGER, " + Environment.NewLine +
                "   CONSOLE_PORT INTEGER, " + Environment.NewLine +
                "   UPLOAD_PORT INTEGER, " + Environment.NewLine +
                "   HTTPS_PORT INTEGER, " + Environment.NewLine +
                "   WEBSERVICE_PORT INTEGER) " + Environment.NewLine +
                " AS " + Environment.NewLine +
                " BEGIN   " + Environment.NewLine +
                " UPDATE SETTINGS_TABLE  SET CLIENT_PORT=:CLIENT_PORT,CONSOLE_PORT=:CONSOLE_PORT,UPLOAD_PORT= :UPLOAD_PORT, HTTPS_PORT=:HTTPS_PORT ,WEBSERVICE_PORT=:WEBSERVICE_PORT;   " + Environment.NewLine +
                " SUSPEND;   " + Environment.NewLine +
                " END; ";

            return str;
        }
        #endregion


        #region "Advance Logging Settings for BRATENO Client Version to 5.5.200.0"
        /// <summary>
        /// This function pass the script which creates new column for Log Settings in SETTINGS_TABLE
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_TABLE_SETTINGS_TABLE_EMAIL_TRACE()
        {
            // Adds EMAIL_TRACE, NOT NULL with DEFAULT 1. This and the four ADD statements after it
            // must all run before CREATE_PROCEDURE_GET_SET_ADVANCE_LOG_SETTINGS, whose body names
            // each of the columns.
            string str = " ALTER TABLE SETTINGS_TABLE ADD EMAIL_TRACE SMALLINT DEFAULT 1 NOT NULL;";
            return str;
        }

        /// <summary>
        /// This function pass the script which creates new column AP_EMAIL_TRACE in SETTINGS_TABLE
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_TABLE_SETTINGS_TABLE_AP_EMAIL_TRACE()
        {
            // AP_EMAIL_TRACE, NOT NULL with DEFAULT 1, is the second of the five columns
            // GET_SET_ADVANCE_LOG_SETTINGS reads and writes.
            string str = " ALTER TABLE SETTINGS_TABLE ADD AP_EMAIL_TRACE SMALLINT DEFAULT 1 NOT NULL;";
            return str;
        }
        /// <summary>
        /// This function pass the script which creates new column EMAIL_ALERT_TRACE in SETTINGS_TABLE
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_TABLE_SETTINGS_TABLE_EMAIL_ALERT_TRACE()
        {
            // EMAIL_ALERT_TRACE, NOT NULL with DEFAULT 1, is the third of those five columns.
            string str = " ALTER TABLE SETTINGS_TABLE ADD EMAIL_ALERT_TRACE SMALLINT DEFAULT 1 NOT NULL;";
            return str;
        }
        /// <summary>
        /// Returns the ADD for USER_ACTIVITY_TRACE, the fourth of the five log-setting columns;
        /// like the others before it, it is NOT NULL with DEFAULT 1.
        /// </summary>
        public string ALTER_TABLE_SETTINGS_TABLE_USER_ACTIVITY_TRACE()
        {
            string str = " ALTER TABLE SETTINGS_TABLE ADD USER_ACTIVITY_TRACE SMALLINT DEFAULT 1 NOT NULL;";
            return str;
        }
        /// <summary>
        /// This function pass the script which creates new column TROUBLESHOOT in SETTINGS_TABLE
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_TABLE_SETTINGS_TABLE_TROUBLESHOOT()
        {
            // TROUBLESHOOT, the fifth column, is the only one of the five whose default is 0
            // rather than 1.
            string str = " ALTER TABLE SETTINGS_TABLE ADD TROUBLESHOOT SMALLINT DEFAULT 0 NOT NULL;";
            return str;
        }
        /// <summary>
        /// This function pass the script which creates new SP GET_SET_ADVANCE_LOG_SETTINGS
        /// </summary>
        /// <returns>string</returns>
        public string CREATE_PROCEDURE_GET_SET_ADVANCE_LOG_SETTINGS()
        {
            // Creates GET_SET_ADVANCE_LOG_SETTINGS, which writes or reads the five log settings
            // depending on SETVAL. SETVAL 0 writes all five inputs to every SETTINGS_TABLE row and
            // returns no row, because that branch has no SUSPEND. SETVAL 1 ignores the inputs,
            // though they must still be passed, and returns the stored values as one row through
            // the _OUT outputs. Any other SETVAL does nothing. Example: on a row still holding the
            // defaults from the ADD statements, SETVAL 1 returns 1, 1, 1, 1 and 0.
            string str = " CREATE PROCEDURE GET_SET_ADVANCE_LOG_SETTINGS " + Environment.NewLine +
                        " ( " + Environment.NewLine +
                        " SETVAL SMALLINT, " + Environment.NewLine +
                        " EMAIL_TRACE SMALLINT, " + Environment.NewLine +
                        " AP_EMAIL_TRACE SMALLINT, " + Environment.NewLine +
                        " EMAIL_ALERT_TRACE SMALLINT, " + Environment.NewLine +
                        " USER_ACTIVITY_TRACE SMALLINT, " + Environment.NewLine +
                        " TROUBLESHOOT SMALLINT) " + Environment.NewLine +
                        " RETURNS " + Environment.NewLine +
                        " ( " + Environment.NewLine +
                        " EMAIL_TRACE_OUT SMALLINT, " + Environment.NewLine +
                        " AP_EMAIL_TRACE_OUT SMALLINT, " + Environment.NewLine +
                        " EMAIL_ALERT_TRACE_OUT SMALLINT, " + Environment.NewLine +
                        " USER_ACTIVITY_TRACE_OUT SMALLINT, " + Environment.NewLine +
                        " TROUBLESHOOT_OUT SMALLINT) " + Environment.NewLine +
                        " AS  " + Environment.NewLine +
                        " BEGIN " + Environment.NewLine +
                        " IF(SETVAL=0) THEN " + Environment.NewLine +
                        " BEGIN " + Environment.NewLine +
                        " UPDATE SETTINGS_TABLE SET EMAIL_TRACE=:EMAIL_TRACE,AP_EMAIL_TRACE=:AP_EMAIL_TRACE " + Environment.NewLine +
                        " ,EMAIL_ALERT_TRACE=:EMAIL_ALERT_TRACE,USER_ACTIVITY_TRACE=:USER_ACTIVITY_TRACE,TROUBLESHOOT=:TROUBLESHOOT; " + Environment.NewLine +
                        " END " + Environment.NewLine +
                        " ELSE IF(SETVAL=1) THEN " + Environment.NewLine +
                        "  BEGIN  " + Environment.NewLine +
                        " SELECT EMAIL_TRACE ,AP_EMAIL_TRACE,EMAIL_ALERT_TRACE,USER_ACTIVITY_TRACE,TROUBLESHOOT  " + Environment.NewLine +
                        " FROM SETTINGS_TABLE INTO :EMAIL_TRACE_OUT ,:AP_EMAIL_TRACE_OUT,:EMAIL_ALERT_TRACE_OUT,:USER_ACTIVITY_TRACE_OUT,:TROUBLESHOOT_OUT; " + Environment.NewLine +
                        " SUSPEND;  " + Environment.NewLine +
                        " END " + Environment.NewLine +
                        " END ;";
            return str;
        }

        #endregion

        #region "Changes for Schedule Report"
        /// <summary>
        /// First of three steps for PROFILE_OBJECT_DETAIL_TABLE: this drop, then
        /// ALTER_COLUMN_PROFILE_OBJECT_DETAIL_ID_ALTER_COLUMNTYPE, then
        /// ALTER_COLUMN_PROFILE_OBJECT_DETAIL_ID_ADD_PRIMARYKEY. TRIM strips the padding of the
        /// CHAR(31) name before it is spliced into the DROP text. When the table has no primary
        /// key, C stays NULL and the block does nothing, so a second run still succeeds.
        /// </summary>
        public string ALTER_COLUMN_PROFILE_OBJECT_DETAIL_ID_DROP_CONSTRAINT()
        {
            // INTEG_173 was the name Firebird gave the table's primary key in one database; the
            // name is looked up, since another database numbers its constraints otherwise.
            string str = "EXECUTE BLOCK AS DECLARE VARIABLE C CHAR(31); BEGIN " +
                         " SELECT RDB$CONSTRAINT_NAME FROM RDB$RELATION_CONSTRAINTS WHERE RDB$RELATION_NAME = 'PROFILE_OBJECT_DETAIL_TABLE' AND RDB$CONSTRAINT_TYPE = 'PRIMARY KEY' INTO :C; " +
                         " IF (C IS NOT NULL) THEN EXECUTE STATEMENT 'ALTER TABLE PROFILE_OBJECT_DETAIL_TABLE DROP CONSTRAINT ' || TRIM(C); " +
                         " END";
            return str;
        }
        public string ALTER_COLUMN_PROFILE_OBJECT_DETAIL_ID_ALTER_COLUMNTYPE()
        {
            // Widens PROFILE_OBJECT_DETAIL_ID to BIGINT while no primary key covers it; the next
            // method puts the key back afterwards.
            string str = "ALTER TABLE PROFILE_OBJECT_DETAIL_TABLE " + Environment.NewLine +
                        " ALTER COLUMN PROFILE_OBJECT_DETAIL_ID " + Environment.NewLine +
                        " TYPE BIGINT; ";
            return str;
        }
        public string ALTER_COLUMN_PROFILE_OBJECT_DETAIL_ID_ADD_PRIMARYKEY()
        {
            // Re-creates the primary key on PROFILE_OBJECT_DETAIL_ID and names its index
            // RDB$PRIMARY69. It runs last of the three: a table can have only one primary key, so
            // the ADD fails while the old key remains. It also fails if the column holds duplicate
            // ids or if another index already uses that name.
            string str = " ALTER TABLE PROFILE_OBJECT_DETAIL_TABLE ADD PRIMARY KEY (PROFILE_OBJECT_DETAIL_ID) USING INDEX RDB$PRIMARY69;";
            return str;
        }

        public string ALTER_COLUMNTYPE_OBJECT_ID()
        {
            // Changes OBJECT_ID of PROFILE_OBJECT_DETAIL_TABLE to INTEGER; the re-added primary
            // key covers only PROFILE_OBJECT_DETAIL_ID.
            string str = " ALTER TABLE PROFILE_OBJECT_DETAIL_TABLE " + Environment.NewLine +
                         " ALTER COLUMN OBJECT_ID  " + Environment.NewLine +
                         " TYPE INTEGER; ";
            return str;
        }

        #endregion

        #region "Changes in Application Log related reports - Count & Date Value"
        /// <summary>
        /// This function pass the script which alter application average and count report SP 
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_SP_APP_LOG_GET_DATE_RANGE_BR()
        {
            // Redefines APP_LOG_GET_DATE_RANGE_BR to span both APP_LOG_TABLE and
            // APP_LOG_TABLE_CURR. When APP_LOG_TABLE has rows, START_DATE is its earliest APP_DATE
            // and STOP_DATE is the latest APP_DATE of APP_LOG_TABLE_CURR if that table has rows,
            // else of APP_LOG_TABLE; the CURR maximum is taken even when APP_LOG_TABLE holds a
            // later date. With APP_LOG_TABLE empty both dates come from APP_LOG_TABLE_CURR and are
            // NULL when it is empty too. Example: APP_LOG_TABLE covering D1 to D5 and CURR
            // covering D6 to D8 gives D1 and D8.
            string str = " ALTER PROCEDURE APP_LOG_GET_DATE_RANGE_BR " + Environment.NewLine +
                         " RETURNS( " + Environment.NewLine +
                         "   START_DATE DATE, " + Environment.NewLine +
                         "   STOP_DATE DATE) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " DECLARE VARIABLE ROWCOUNT INTEGER; " + Environment.NewLine +
                         " DECLARE VARIABLE ROWCOUNT_ALTCURR INTEGER; " + Environment.NewLine +
                         " BEGIN   " + Environment.NewLine +
                         "    --SELECT  MIN(APP_DATE), MAX(APP_DATE) FROM APP_LOG_TABLE_VIEW INTO :START_DATE,:STOP_DATE;   " + Environment.NewLine +
                         "    SELECT COUNT(*) FROM APP_LOG_TABLE INTO :ROWCOUNT;  " + Environment.NewLine +
                         "    SELECT COUNT(*) FROM APP_LOG_TABLE_CURR INTO :ROWCOUNT_ALTCURR;  " + Environment.NewLine +
                         "    IF(ROWCOUNT > 0) THEN   " + Environment.NewLine +
                         "  \t    BEGIN  " + Environment.NewLine +
                         "  \t       SELECT MIN(APP_DATE) FROM APP_LOG_TABLE INTO :START_DATE;  " + Environment.NewLine +
                         "  \t\t   IF(ROWCOUNT_ALTCURR > 0) THEN  " + Environment.NewLine +
                         "  \t\t\t  BEGIN  " + Environment.NewLine +
                         "  \t\t\t\t  SELECT MAX(APP_DATE) FROM APP_LOG_TABLE_CURR INTO :STOP_DATE;  " + Environment.NewLine +
                         "  \t\t\t  END  " + Environment.NewLine +
                         "  \t\t   ELSE   " + Environment.NewLine +
                         "  \t\t\t  BEGIN  " + Environment.NewLine +
                         "  \t\t\t\t  SELECT MAX(APP_DATE) FROM APP_LOG_TABLE INTO :STOP_DATE;\t\t\t\t  " + Environment.NewLine +
                         "  \t\t\t  END  " + Environment.NewLine +
                         "  \t    END  " + Environment.NewLine +
                         "    ELSE   " + Environment.NewLine +
                         "    \tBEGIN  " + Environment.NewLine +
                         "  \t\t    SELECT MIN(APP_DATE) FROM APP_LOG_TABLE_CURR  INTO :START_DATE; " + Environment.NewLine +
                         "  \t\t\tSELECT MAX(APP_DATE) FROM APP_LOG_TABLE_CURR  INTO :STOP_DATE;  " + Environment.NewLine +
                         "  \t    END\t  " + Environment.NewLine +
                         "    SUSPEND;   " + Environment.NewLine +
                         "   END ";
            // ALTER needs APP_LOG_GET_DATE_RANGE_BR to exist, and both tables must exist because
            // the body names them.
            return str;
        }
        /// <summary>
        /// This function pass the script which creates new SP APPLY_FILTER_SETTINGS_NEWGROUP
        /// </summary>
        /// <returns>string</returns>
        public string CREATE_PROCEDURE_APPLY_FILTER_SETTINGS_NEWGROUP()
        {
            // Creates APPLY_FILTER_SETTINGS_NEWGROUP, which sets a group's ENABLE_LSP from
            // settings row 1, but only while its GROUP_FILTER_SETTING is 1, the value
            // SETTINGS_SET_ENABLE_LSP stores from a SET_ALL_GROUP of 1. Otherwise the subquery
            // yields NULL and the group gets 0. Example: GROUP_FILTER_SETTING 1 with ENABLE_LSP 2
            // gives the group 2; GROUP_FILTER_SETTING 0 gives it 0. The group's
            // GROUP_SETTINGS_TABLE row has to exist already, or the UPDATE matches nothing.
            string str = " CREATE PROCEDURE APPLY_FILTER_SETTINGS_NEWGROUP( " + Environment.NewLine +
                         "   GROUP_ID INTEGER) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " DECLARE VARIABLE ENABLE_LSP_VALUE SMALLINT = 0; " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         " ENABLE_LSP_VALUE= (SELECT ENABLE_LSP FROM SETTINGS_TABLE WHERE GROUP_FILTER_SETTING=1 AND SETTINGS_ID=1); " + Environment.NewLine +
                         " IF(ENABLE_LSP_VALUE IS NULL) THEN " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         " ENABLE_LSP_VALUE =0; " + Environment.NewLine +
                         " END " + Environment.NewLine +
                         " UPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=:ENABLE_LSP_VALUE WHERE GROUP_ID=:GROUP_ID; " + Environment.NewLine +
                         " END; ";
            // CREATE fails if the procedure exists, and GROUP_FILTER_SETTING must be added before
            // this text compiles.
            return str;
        }
        #endregion

        #region "Changes in GetMacAddress to Get IP Address"
        public string ALTER_COMPUTER_GET_MACID_PM()
        {
            // COMPUTER_GET_MACID_PM returns IP_ADDRESS along with MAC_ADDRESS. RETURNS puts
            // IP_ADDRESS first while the SELECT reads MAC_ADDRESS first; INTO assigns by name, so
            // a caller reading columns by position sees the IP first. A NULL MAC becomes an empty
            // string, a NULL IP stays NULL. An unknown COMPUTER_ID still yields one row, with an
            // empty MAC and a NULL IP.
            string str = "ALTER PROCEDURE COMPUTER_GET_MACID_PM(COMPUTER_ID INTEGER) " + Environment.NewLine +
                         " RETURNS(IP_ADDRESS VARCHAR(75),MAC_ADDRESS VARCHAR(20)) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " BEGIN " + Environment.NewLine +
                         " /* RETRIEVES COMPUTERS MACID */ " + Environment.NewLine +
                         "   SELECT MAC_ADDRESS, IP_ADDRESS FROM COMPUTER_TABLE  " + Environment.NewLine +
                         " \t  WHERE  COMPUTER_ID=: COMPUTER_ID  " + Environment.NewLine +
                         " \t  INTO :MAC_ADDRESS, :IP_ADDRESS; " + Environment.NewLine +
                         "   IF (MAC_ADDRESS IS NULL) THEN " + Environment.NewLine +
                         "    \tBEGIN " + Environment.NewLine +
                         "       MAC_ADDRESS=''; " + Environment.NewLine +
                         "     END " + Environment.NewLine +
                         "      SUSPEND; " + Environment.NewLine +
                         " END; ";
            return str;
        }
        #endregion

        #region "Changes in SP to insert and update devicelist table."
        public string CREATE_SP_IMPORT_DEVICE_LIST_AP()
        {
            // IMPORT_DEVICE_LIST_AP inserts or updates on PRODUCT_ID compared in upper case. A
            // found row gets the new COMPUTER_ID and LAST_CONNECTED, keeps its description and
            // type, and its DEVICELIST_ID is returned. With no match DEVICELISTID keeps its
            // default 0 and a row is inserted for the given computer, RET_VAL then being the
            // current DEVICELIST_ID_GEN value read with step 0. Unlike DEVICE_IMPORT_LIST_AP it
            // takes the computer from the caller and updates existing rows. Having no SUSPEND, it
            // is called through EXECUTE PROCEDURE.
            string str = " CREATE OR ALTER PROCEDURE IMPORT_DEVICE_LIST_AP( " + Environment.NewLine +
                         "   COMPUTER_ID INTEGER, " + Environment.NewLine +
                         "   PRODUCT_ID VARCHAR(300), " + Environment.NewLine +
                         "   PRODUCT_DESC VARCHAR(300), " + Environment.NewLine +
                         "   DEVICE_TYPE SMALLINT, " + Environment.NewLine +
                         "   LAST_CONNECTED TIMESTAMP) " + Environment.NewLine +
                         " RETURNS( " + Environment.NewLine +
                         "   RET_VAL INTEGER) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " DECLARE VARIABLE DEVICELISTID INTEGER DEFAULT 0;" + Environment.NewLine +
                         " BEGIN     " + Environment.NewLine +
                         "       RET_VAL = 0;     " + Environment.NewLine +
                         "        SELECT DEVICELIST_ID FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) = UPPER(:PRODUCT_ID) INTO :DEVICELISTID;   " + Environment.NewLine +
                         "       IF (DEVICELISTID > 0) THEN " + Environment.NewLine +
                         "        BEGIN " + Environment.NewLine +
                         "           UPDATE DEVICELIST_TABLE SET COMPUTER_ID= :COMPUTER_ID , LAST_CONNECTED=:LAST_CONNECTED WHERE DEVICELIST_ID = :DEVICELISTID;             " + Environment.NewLine +
                         "           RET_VAL= DEVICELISTID;   " + Environment.NewLine +
                         "        END   " + Environment.NewLine +
                         "       ELSE IF (DEVICELISTID = 0 OR DEVICELISTID IS NULL) THEN     " + Environment.NewLine +
                         "       BEGIN     " + Environment.NewLine +
                         "        \tINSERT INTO DEVICELIST_TABLE(COMPUTER_ID,PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE,LAST_CONNECTED)     " + Environment.NewLine +
                         "        \tVALUES(:COMPUTER_ID,:PRODUCT_ID,:PRODUCT_DESC, :DEVICE_TYPE,:LAST_CONNECTED);  " + Environment.NewLine +
                         "           RET_VAL=(SELECT GEN_ID( DEVICELIST_ID_GEN,0) FROM RDB$DATABASE);      " + Environment.NewLine +
                         "       END         " + Environment.NewLine +
                         "      END;";

            return str;
        }
        #endregion

        #region "Changes in Get Computer Name SP"
        /// <summary>
        /// This function pass the script which alter SP COMPUTER_GET_NAMES
        /// </summary>
        /// <returns>string</returns>
        public string ALTER_PROCEDURE_COMPUTER_GET_NAMES()
        {
            // COMPUTER_GET_NAMES returns one row per COMPUTER_TABLE row, ordered by COMPUTER_NAME
            // ascending, with COMPUTER_ALIAS between name and id, so callers reading by position
            // get the alias as the second column. CREATE OR ALTER lets the text run whether or not
            // the procedure exists.
            string str = "CREATE OR ALTER PROCEDURE COMPUTER_GET_NAMES  " + Environment.NewLine +
                " RETURNS( " + Environment.NewLine +
                "  COMPUTER_NAME VARCHAR(63), " + Environment.NewLine +
                "  COMPUTER_ALIAS VARCHAR(200), " + Environment.NewLine +
                "  COMPUTER_ID INTEGER) " + Environment.NewLine +
                "  AS " + Environment.NewLine +
                "  BEGIN " + Environment.NewLine +
                "  FOR SELECT COMPUTER_NAME,COMPUTER_ALIAS,COMPUTER_ID FROM COMPUTER_TABLE " + Environment.NewLine +
                "         ORDER BY COMPUTER_NAME ASC  " + Environment.NewLine +
                "         INTO  :COMPUTER_NAME, :COMPUTER_ALIAS,:COMPUTER_ID " + Environment.NewLine +
                "      DO " + Environment.NewLine +
                "      BEGIN " + Environment.NewLine +
                "        SUSPEND; " + Environment.NewLine +
                "      END " + Environment.NewLine +
                " END;";
            return str;
        }
        #endregion

        #region "Change data type of Warning_Message column in GROUP_SETTINGS_TABLE  from BLOB to VARCHAR(255)"
        public string ALTER_COLUMN_WARNING_MESSAGE_BR()
        {
            // Resizes WARNING_MESSAGE to VARCHAR(255), the length of the WARNING_MESSAGE parameter
            // of GROUP_SET_CLIENT_SETTINGS_BR and the output of GROUP_GET_CLIENT_SETTINGS_BR
            // below, so a stored message passes through both unchanged.
            string str = "ALTER TABLE GROUP_SETTINGS_TABLE  " + Environment.NewLine +
                         " ALTER COLUMN WARNING_MESSAGE " + Environment.NewLine +
                         " TYPE VARCHAR(255); ";
            return str;
        }

        // Firebird 3 refuses updates of RDB$FIELDS and RDB$RELATION_FIELDS; the column is given
        // the character set NONE, and with it that set's own collation, through ALTER COLUMN.
        public string ALTER_COLUMN_WARNING_MESSAGE_CHARACTER_SET()
        {
            // Restates the 255 length of ALTER_COLUMN_WARNING_MESSAGE_BR, because ALTER COLUMN
            // TYPE takes the full type; a different length here would resize the column again. It
            // runs after that method.
            string str = "ALTER TABLE GROUP_SETTINGS_TABLE ALTER COLUMN WARNING_MESSAGE TYPE VARCHAR(255) CHARACTER SET NONE;";

            return str;
        }

        public string ALTER_COLUMN_WARNING_MESSAGE_COLLATION()
        {
            // Sends the same statement as ALTER_COLUMN_WARNING_MESSAGE_CHARACTER_SET, so after
            // that one has run it leaves the column as it is.
            string str = "ALTER TABLE GROUP_SETTINGS_TABLE ALTER COLUMN WARNING_MESSAGE TYPE VARCHAR(255) CHARACTER SET NONE;";
            return str;
        }
        #endregion

        #region "Change of SP GROUP_SET_CLIENT_SETTINGS_BR and GROUP_GET_CLIENT_SETTINGS_BR"
        public string ALTER_SP_GROUP_SET_CLIENT_SETTINGS_BR()
        {
            // GROUP_SET_CLIENT_SETTINGS_BR writes all four client settings of one group in one
            // UPDATE, so callers pass every value, not only the changed one. An unknown GROUP_ID
            // updates nothing and raises no error; a message longer than 255 characters is
            // rejected when assigned to the parameter.
            string str = " ALTER PROCEDURE GROUP_SET_CLIENT_SETTINGS_BR(GROUP_ID INTEGER,OFFLINE_URL_TRACKING SMALLINT, " + Environment.NewLine +
                         "   OFFLINE_APPLICATION_TRACKING SMALLINT,SHOW_WARNING_MESSAGE SMALLINT,WARNING_MESSAGE VARCHAR(255)) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " BEGIN  " + Environment.NewLine +
                         "  UPDATE GROUP_SETTINGS_TABLE  " + Environment.NewLine +
                         "      SET  " + Environment.NewLine +
                         "          OFFLINE_URL_TRACKING=:OFFLINE_URL_TRACKING,  " + Environment.NewLine +
                         "          OFFLINE_APPLICATION_TRACKING = :OFFLINE_APPLICATION_TRACKING,  " + Environment.NewLine +
                         "          SHOW_WARNING_MESSAGE=:SHOW_WARNING_MESSAGE,  " + Environment.NewLine +
                         "          WARNING_MESSAGE=:WARNING_MESSAGE  " + Environment.NewLine +
                         "      WHERE GROUP_ID=:GROUP_ID;  " + Environment.NewLine +
                         "  SUSPEND;  " + Environment.NewLine +
                         "  END; ";
            return str;
        }
        public string ALTER_SP_GROUP_GET_CLIENT_SETTINGS_BR()
        {
            // GROUP_GET_CLIENT_SETTINGS_BR returns the same four values as one row; an unknown
            // GROUP_ID still gives a row, through SUSPEND, with every value NULL.
            string str = " ALTER PROCEDURE GROUP_GET_CLIENT_SETTINGS_BR( " + Environment.NewLine +
                         "   GROUP_ID INTEGER) " + Environment.NewLine +
                         " RETURNS( " + Environment.NewLine +
                         "   OFFLINE_URL_TRACKING SMALLINT, " + Environment.NewLine +
                         "   OFFLINE_APPLICATION_TRACKING SMALLINT, " + Environment.NewLine +
                         "   SHOW_WARNING_MESSAGE SMALLINT, " + Environment.NewLine +
                         "   WARNING_MESSAGE VARCHAR(255)) " + Environment.NewLine +
                         " AS " + Environment.NewLine +
                         " BEGIN  " + Environment.NewLine +
                         "   SELECT OFFLINE_URL_TRACKING,OFFLINE_APPLICATION_TRACKING, SHOW_WARNING_MESSAGE,  " + Environment.NewLine +
                          "       WARNING_MESSAGE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID  " + Environment.NewLine +
                         "   INTO :OFFLINE_URL_TRACKING,:OFFLINE_APPLICATION_TRACKING ,:SHOW_WARNING_MESSAGE, :WARNING_MESSAGE;  " + Environment.NewLine +
                         "  SUSPEND;  " + Environment.NewLine +
                         "  END; ";
            return str;
        }
        #endregion

        #region "Change of SP APP_LOG_REMOVE_BR for massivepurge and deleting unwanted records."
        public string ALTER_APP_LOG_REMOVE_BR()
        {
            // Redefines APP_LOG_REMOVE_BR, which deletes filtered application log rows and returns
            // how many matched. INTMODE 0 joins the log to GROUP_PC_VIEW_BR, any other value to
            // GROUP_USER_VIEW_BR, on COMP_USER_ID. Both CUSTOM_TYPE branches build the same text.
            // STRCONDITION is appended unchanged, so it must be empty or start with its own
            // connective. Non-empty day strings are joined with ' OR ' from Monday to Saturday,
            // then Sunday, and wrapped as ' AND(...)'. Example: Monday 'X' and Friday 'Y' give '
            // AND(X OR Y)'. Empty or NULL day strings are skipped; with none, no clause is added.
            string str = " CREATE OR ALTER PROCEDURE APP_LOG_REMOVE_BR( " + Environment.NewLine +
                            "   STRCONDITION VARCHAR(30000), " + Environment.NewLine +
                            "   CUSTOM_TYPE SMALLINT, " + Environment.NewLine +
                            "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                            "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                            "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                            "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
                            "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                            "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                            "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
                            "   REMOVEBOTHTABLE SMALLINT DEFAULT 0, " + Environment.NewLine +
                            "   INTMODE SMALLINT DEFAULT 0) " + Environment.NewLine +
                            " RETURNS( " + Environment.NewLine +
                            "   RECCOUNT INTEGER) " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " DECLARE VARIABLE STRQRY VARCHAR(32000); " + Environment.NewLine +
                            " DECLARE VARIABLE STRQRY_COUNT VARCHAR(32000); " + Environment.NewLine +
                            " DECLARE VARIABLE DELQUERY VARCHAR(500); " + Environment.NewLine +
                            " DECLARE VARIABLE STRTIME VARCHAR(15000); " + Environment.NewLine +
                            " DECLARE VARIABLE APPID INTEGER; " + Environment.NewLine +
                            " DECLARE VARIABLE DELQUERY_APP_CURR VARCHAR(500); " + Environment.NewLine +
                            " DECLARE VARIABLE STRQUERY2 VARCHAR(32000); " + Environment.NewLine +
                            " DECLARE VARIABLE STRQRY_COUNT2 VARCHAR(32000); " + Environment.NewLine +
                            " DECLARE VARIABLE MODETYPE VARCHAR(200); " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            "      RECCOUNT = 0;  " + Environment.NewLine +
                            "         IF(INTMODE = 0) THEN   " + Environment.NewLine +
                            "     BEGIN  " + Environment.NewLine +
                            "      \tMODETYPE = 'GROUP_PC_VIEW_BR';  " + Environment.NewLine +
                            "       END  " + Environment.NewLine +
                            "       ELSE  " + Environment.NewLine +
                            "     \tBEGIN  " + Environment.NewLine +
                            "          MODETYPE = 'GROUP_USER_VIEW_BR';  " + Environment.NewLine +
                            "       END  " + Environment.NewLine +
                            "       /* DELQUERY = 'DELETE FROM URL_LOG_TABLE WHERE URL_LOG_ID =';*/  " + Environment.NewLine +
                            "      DELQUERY = 'DELETE FROM APP_LOG_TABLE WHERE APP_ID IN (';  " + Environment.NewLine +
                            "      IF (CUSTOM_TYPE = 1) THEN  " + Environment.NewLine +
                            "      \tBEGIN  " + Environment.NewLine +
                            "     \t\t\t /* USER MODE */  " + Environment.NewLine +
                            "      \tSTRQRY =   'SELECT APP_ID FROM APP_LOG_TABLE ALT , ' || MODETYPE ||'  GV  WHERE '  " + Environment.NewLine +
                            "                 || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ;  " + Environment.NewLine +
                            "      \tSTRQRY_COUNT =   'SELECT COUNT(APP_ID) FROM APP_LOG_TABLE ALT, ' || MODETYPE ||'  GV   WHERE '  " + Environment.NewLine +
                            "                 || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ;  " + Environment.NewLine +
                            "  \t    END  " + Environment.NewLine +
                            "      ELSE  " + Environment.NewLine +
                            "      \tBEGIN  " + Environment.NewLine +
                            "      \t\t/* PC MODE */  " + Environment.NewLine +
                            "       \tSTRQRY =   'SELECT APP_ID FROM APP_LOG_TABLE ALT , ' || MODETYPE ||'  GV  WHERE '  " + Environment.NewLine +
                            "                 || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ;  " + Environment.NewLine +
                            "       \tSTRQRY_COUNT =   'SELECT COUNT(APP_ID) FROM  APP_LOG_TABLE ALT, ' || MODETYPE ||'  GV  WHERE '  " + Environment.NewLine +
                            "                 || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ;  " + Environment.NewLine +
                            "      \tEND  " + Environment.NewLine +
                            "      STRQRY = STRQRY || :STRCONDITION;  " + Environment.NewLine +
                            "      STRQRY_COUNT = STRQRY_COUNT || :STRCONDITION;  " + Environment.NewLine +
                            "      IF (STRMONDAY <> '') THEN  " + Environment.NewLine +
                            "      BEGIN  " + Environment.NewLine +
                            "       STRTIME = :STRMONDAY;  " + Environment.NewLine +
                            "      END  " + Environment.NewLine +
                            "      IF (STRTUESDAY <> '' ) THEN  " + Environment.NewLine +
                            "      BEGIN  " + Environment.NewLine +
                            "      IF (STRTIME <> '') THEN  " + Environment.NewLine +
                            "         BEGIN  " + Environment.NewLine +
                            "            STRTIME = STRTIME || ' OR ' || :STRTUESDAY;  " + Environment.NewLine +
                            "         END  " + Environment.NewLine +
                            "         ELSE  " + Environment.NewLine +
                            "         BEGIN  " + Environment.NewLine +
                            "             STRTIME = :STRTUESDAY;  " + Environment.NewLine +
                            "         END  " + Environment.NewLine +
                            "      END  " + Environment.NewLine +
                            "      IF (STRWEDNESDAY <> '' ) THEN  " + Environment.NewLine +
                            "      BEGIN  " + Environment.NewLine +
                            "      IF (STRTIME <> '') THEN  " + Environment.NewLine +
                            "         BEGIN  " + Environment.NewLine +
                            "            STRTIME = STRTIME || ' OR ' || :STRWEDNESDAY;  " + Environment.NewLine +
                            "         END  " + Environment.NewLine +
                            "         ELSE  " + Environment.NewLine +
                            "         BEGIN  " + Environment.NewLine +
                            "             STRTIME = :STRWEDNESDAY;  " + Environment.NewLine +
                            "         END  " + Environment.NewLine +
                            "      END  " + Environment.NewLine +
                            "      IF (STRTHURSDAY <> '' ) THEN  " + Environment.NewLine +
                            "      BEGIN  " + Environment.NewLine +
                            "      IF (STRTIME <> '') THEN  " + Environment.NewLine +
                            "         BEGIN  " + Environment.NewLine +
                            "            STRTIME = STRTIME || ' OR ' || :STRTHURSDAY;  " + Environment.NewLine +
                            "         END  " + Environment.NewLine +
                            "         ELSE  " + Environment.NewLine +
                            "         BEGIN  " + Environment.NewLine +
                            "             STRTIME = :STRTHURSDAY;  " + Environment.NewLine +
                            "         END  " + Environment.NewLine +
                            "      END  " + Environment.NewLine +
                            "      IF (STRFRIDAY <> '' ) THEN  " + Environment.NewLine +
                            "      BEGIN  " + Environment.NewLine +
                            "      IF (STRTIME <> '') THEN  " + Environment.NewLine +
                            "         BEGIN  " + Environment.NewLine +
                            "            STRTIME = STRTIME || ' OR ' || :STRFRIDAY;  " + Environment.NewLine +
                            "         END  " + Environment.NewLine +
                            "         ELSE  " + Environment.NewLine +
                            "         BEGIN  " + Environment.NewLine +
                            "             STRTIME = :STRFRIDAY;  " + Environment.NewLine +
                            "         END  " + Environment.NewLine +
                            "      END  " + Environment.NewLine +
                            "      IF (STRSATURDAY <> '' ) THEN  " + Environment.NewLine +
                            "      BEGIN  " + Environment.NewLine +
                            "      IF (STRTIME <> '') THEN  " + Environment.NewLine +
                            "         BEGIN  " + Environment.NewLine +
                            "            STRTIME = STRTIME || ' OR ' || :STRSATURDAY;  " + Environment.NewLine +
                            "         END  " + Environment.NewLine +
                            "         ELSE  " + Environment.NewLine +
                            "         BEGIN  " + Environment.NewLine +
                            "             STRTIME = :STRSATURDAY;  " + Environment.NewLine +
                            "         END  " + Environment.NewLine +
                            "      END  " + Environment.NewLine +
                            "      IF (STRSUNDAY <> '' ) THEN  " + Environment.NewLine +
                            "      BEGIN  " + Environment.NewLine +
                            "      IF (STRTIME <> '') THEN  " + Environment.NewLine +
                            "         BEGIN  " + Environment.NewLine +
                            "            STRTIME = STRTIME || ' OR ' || :STRSUNDAY;  " + Environment.NewLine +
                            "         END  " + Environment.NewLine +
                            "         ELSE  " + Environment.NewLine +
                            "         BEGIN  " + Environment.NewLine +
                            "             STRTIME = :STRSUNDAY;  " + Environment.NewLine +
                            "         END  " + Environment.NewLine +
                            "      END  " + Environment.NewLine +
                            "      IF (STRTIME <> '') THEN  " + Environment.NewLine +
                            "      BEGIN  " + Environment.NewLine +
                            "           STRQRY = STRQRY || ' AND(' || :STRTIME || ')';  " + Environment.NewLine +
                            "           STRQRY_COUNT = STRQRY_COUNT || ' AND(' || :STRTIME || ')';  " + Environment.NewLine +
                            "      END  " + Environment.NewLine +
                            "      EXECUTE STATEMENT (STRQRY_COUNT) INTO :RECCOUNT;  " + Environment.NewLine +
                            "      STRQRY=DELQUERY || STRQRY|| ')';  " + Environment.NewLine +
                            "      EXECUTE STATEMENT (STRQRY);      " + Environment.NewLine +
                            "  \t/*  REMOVE FROM APP_LOG_CURR TABLE IF REMOVE FROM BOTH TABLES ENABLED    */  " + Environment.NewLine +
                            "  \tIF(REMOVEBOTHTABLE = 1) THEN  " + Environment.NewLine +
                            "  \tBEGIN  " + Environment.NewLine +
                            "  \t\tDELQUERY_APP_CURR = 'DELETE FROM APP_LOG_TABLE_CURR WHERE APP_ID IN (';  " + Environment.NewLine +
                            "  \t \t IF (CUSTOM_TYPE = 1) THEN  " + Environment.NewLine +
                            "      \t\tBEGIN  " + Environment.NewLine +
                            "          \t\t/* USER MODE */  " + Environment.NewLine +
                            "         \t \t\tSTRQUERY2 = 'SELECT APP_ID FROM APP_LOG_TABLE_CURR ALT,  ' || MODETYPE ||'  GV WHERE '  " + Environment.NewLine +
                            "              \t\t   || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ;  " + Environment.NewLine +
                            "           \t\tSTRQRY_COUNT2 = 'SELECT COUNT(APP_ID) FROM APP_LOG_TABLE_CURR ALT,  ' || MODETYPE ||'  GV WHERE '  " + Environment.NewLine +
                            "              \t\t   || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ;  " + Environment.NewLine +
                            "      \t\tEND  " + Environment.NewLine +
                            "   \t \tELSE   " + Environment.NewLine +
                            "  \t\t\tBEGIN  " + Environment.NewLine +
                            "       \t\t\t/*PC MODE */  " + Environment.NewLine +
                            "  \t   \t\t\tSTRQUERY2 = 'SELECT APP_ID FROM APP_LOG_TABLE_CURR ALT,  ' || MODETYPE ||'  GV WHERE '  " + Environment.NewLine +
                            "                 \t\t\t|| ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ;  " + Environment.NewLine +
                            "             \tSTRQRY_COUNT2 = 'SELECT COUNT(APP_ID) FROM APP_LOG_TABLE_CURR ALT,  ' || MODETYPE ||'  GV WHERE '  " + Environment.NewLine +
                            "              \t\t   || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ;                 " + Environment.NewLine +
                            "      \t\tEND      " + Environment.NewLine +
                            "      \t/********CHECK WHETHER USER HAS SET TIME********/  " + Environment.NewLine +
                            "      \tIF(STRTIME <> '') THEN   " + Environment.NewLine +
                            "      \t\tBEGIN  " + Environment.NewLine +
                            "          \t\t/*Combine multiple statements into a single query statement*/    " + Environment.NewLine +
                            "       \t\t\t\tSTRQUERY2 = DELQUERY_APP_CURR || STRQUERY2 || STRCONDITION || ' AND (' || STRTIME || '))';       " + Environment.NewLine +
                            "        \t\t\t\tSTRQRY_COUNT2 = STRQRY_COUNT2 || STRCONDITION || ' AND (' || STRTIME || ')';  " + Environment.NewLine +
                            "      \t\tEND  " + Environment.NewLine +
                            "      \tELSE   " + Environment.NewLine +
                            "      \t\tBEGIN  " + Environment.NewLine +
                            "      \t\t\tSTRQUERY2 = DELQUERY_APP_CURR || STRQUERY2 || STRCONDITION ||')';              " + Environment.NewLine +
                            "             \t\t STRQRY_COUNT2 = STRQRY_COUNT2 || STRCONDITION ;  " + Environment.NewLine +
                            "      \t\tEND  " + Environment.NewLine +
                            "     \t\tIF(RECCOUNT = 0) THEN  " + Environment.NewLine +
                            "      \t\tBEGIN  " + Environment.NewLine +
                            "          \t\tEXECUTE STATEMENT (STRQRY_COUNT2) INTO :RECCOUNT;  " + Environment.NewLine +
                            "          \tEND  " + Environment.NewLine +
                            "      \tEXECUTE STATEMENT (STRQUERY2);    " + Environment.NewLine +
                            "          /* END OF APP_LOG_TABLE_CURR EXECUTION  */    " + Environment.NewLine +
                            "      END   " + Environment.NewLine +
                            "      SUSPEND;  " + Environment.NewLine +
                            "  END; ";
            // The count runs before the DELETE, which would otherwise leave nothing to count, and
            // the DELETE wraps the same SELECT as 'APP_ID IN (...)'. With REMOVEBOTHTABLE 1 the
            // same filter is applied to APP_LOG_TABLE_CURR; its count replaces RECCOUNT only when
            // the first count was 0, so RECCOUNT reports one table's matches, never their sum.
            // STRTIME starts NULL and the tests against '' treat NULL like empty, which is why no
            // day clause appears when no day string was given.
            return str;
        }
        #endregion

        #region "Change of SP GET_DB_SCH for current console module compatibility issue"
        public string ALTER_GET_DB_SCH()
        {
            // GET_DB_SCH returns active schedules only, DB_SCH_STATUS 1. The default DB_SCH_ID 0
            // lists all of them, one row each, and gives no row when none is active. Any other id
            // runs a singleton SELECT followed by SUSPEND, so it always yields exactly one row:
            // the schedule's values when it exists and is active, otherwise all NULL. SCH_TYPE is
            // VARCHAR(200), wide enough for the four-character types AUTO_DEL_SCH reads.
            string str = " ALTER PROCEDURE GET_DB_SCH( " + Environment.NewLine +
                      "   DB_SCH_ID BIGINT DEFAULT 0) " + Environment.NewLine +
                      " RETURNS( " + Environment.NewLine +
                      "   SCH_ID BIGINT, " + Environment.NewLine +
                      "   SCH_TYPE VARCHAR(200), " + Environment.NewLine +
                      "   SCH_DAYS BIGINT, " + Environment.NewLine +
                      "   SCH_ONTIME VARCHAR(50), " + Environment.NewLine +
                      "   SCH_STATUS SMALLINT) " + Environment.NewLine +
                      " AS " + Environment.NewLine +
                      " BEGIN   " + Environment.NewLine +
                      " IF(DB_SCH_ID = 0) THEN   " + Environment.NewLine +
                      " \tBEGIN   " + Environment.NewLine +
                      "     \tFOR SELECT DB_SCHEDULE.DB_SCH_ID,DB_SCHEDULE.DB_SCH_TYPE,DB_SCHEDULE.DB_SCH_DAYS,   " + Environment.NewLine +
                      "         \tDB_SCHEDULE.DB_SCH_ONTIME, DB_SCHEDULE.DB_SCH_STATUS  " + Environment.NewLine +
                      "         FROM DB_SCHEDULE WHERE DB_SCHEDULE.DB_SCH_STATUS=1 " + Environment.NewLine +
                      "         INTO :SCH_ID,:SCH_TYPE,:SCH_DAYS,:SCH_ONTIME,:SCH_STATUS   " + Environment.NewLine +
                      "         DO  " + Environment.NewLine +
                      "         \tBEGIN  " + Environment.NewLine +
                      "             \tSUSPEND;  " + Environment.NewLine +
                      "             END    " + Environment.NewLine +
                      "     END   " + Environment.NewLine +
                      " ELSE   " + Environment.NewLine +
                      " \tBEGIN   " + Environment.NewLine +
                      "     \tSELECT DB_SCHEDULE.DB_SCH_ID,DB_SCHEDULE.DB_SCH_TYPE,DB_SCHEDULE.DB_SCH_DAYS,   " + Environment.NewLine +
                      "         \tDB_SCHEDULE.DB_SCH_ONTIME, DB_SCHEDULE.DB_SCH_STATUS   " + Environment.NewLine +
                      "         FROM DB_SCHEDULE  " + Environment.NewLine +
                      "         WHERE DB_SCHEDULE.DB_SCH_ID = :DB_SCH_ID  AND DB_SCHEDULE.DB_SCH_STATUS=1 " + Environment.NewLine +
                      "         INTO :SCH_ID,:SCH_TYPE,:SCH_DAYS,:SCH_ONTIME,:SCH_STATUS ;   " + Environment.NewLine +
                      "  SUSPEND;   " + Environment.NewLine +
                      "     END   " + Environment.NewLine +
                      " END; ";
            return str;
        }
        #endregion
    }
}
