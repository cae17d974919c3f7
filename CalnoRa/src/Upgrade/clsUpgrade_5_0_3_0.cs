/*
 * Supplies the schema changes for one database upgrade as Firebird SQL and PSQL text; each public
 * method builds and returns one statement string and executes nothing. The statements add an alert
 * feature (ALERT_MAIN_TABLE, ALERT_DT_TABLE and ALERT_TN_TABLE, linked by ALERT_ID and DETAILS_ID)
 * and an object-assignment feature (OBJECT_TABLE and OBJECT_DT_TABLE, linked by FEATURE_ID), each
 * with generators, key triggers and stored procedures. Other statements resize USB_FILE_TABLE
 * columns and replace or add triggers and procedures for group settings, USB file reports, report
 * profiles, operators and ports. The class holds no state, so the methods can be called in any
 * order, but the returned statements depend on one another. Tables must be created before their
 * triggers and procedures, generators before the first insert, and new columns before the
 * procedures that use them.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace CalnoRa.Upgrade
{
    /// <summary>
    /// Has no fields; each method only concatenates string literals and returns the result. Nothing
    /// reaches the database until a caller executes the text, and one instance can serve the whole
    /// upgrade.
    /// </summary>
    public class clsUpgrade_5_0_3_0
    {
        /// <summary>
        /// Returns the DDL for the alert header table, one row per alert with its name, hit
        /// threshold, recipient text and reset time.
        /// </summary>
        public string CREATE_ALERT_MAIN_TABLE()
        {
            // ALERT_ID is NOT NULL with no default, so inserts that omit it depend on the trigger
            // from CREATE_ALERT_MAIN_TABLE_TRIGGER. PAUSE_STATUS starts at 0 for rows inserted
            // without it, as ALERT_SET_MAIN_DETAILS does, and ALERT_SET_PAUSE_STATUS later
            // switches it between 0 and 1.
            string strTab = "CREATE TABLE ALERT_MAIN_TABLE (" +
                   " ALERT_ID INTEGER NOT NULL, " +
                   " ALERT_NAME VARCHAR(500)," +
                   " THRESHOLD_LIMIT INTEGER," +
                   " EMAIL_NAME VARCHAR(3000)," +
                   " RESET_TIME TIMESTAMP," +
                   " PAUSE_STATUS INTEGER DEFAULT 0);";
            return strTab;
        }

        /// <summary>
        /// Returns the before-insert trigger that supplies ALERT_ID for new ALERT_MAIN_TABLE rows.
        /// </summary>
        public string CREATE_ALERT_MAIN_TABLE_TRIGGER()
        {
            // The key is drawn from ALERT_MAIN_TABLE_ALERT_ID_GEN, advanced by 1 per row, only
            // when the insert leaves ALERT_ID null; an explicit value is kept. The table and that
            // generator must both exist before the first insert. ALERT_SET_MAIN_DETAILS needs this
            // trigger because its RETURNING ALERT_ID hands back the value assigned here.
            string strTab = "CREATE TRIGGER BI_ALERT_MAIN_TABLE_ALERT_ID FOR ALERT_MAIN_TABLE " +
                        " ACTIVE BEFORE INSERT  POSITION 0 " +
                        " AS " +
                        " BEGIN " +
                        " IF (NEW.ALERT_ID IS NULL) THEN " +
                        " NEW.ALERT_ID = GEN_ID(ALERT_MAIN_TABLE_ALERT_ID_GEN, 1); " +
                        " END ";
            return strTab;
        }

        /// <summary>
        /// Returns the DDL for the per-domain rows of an alert.
        /// </summary>
        public string CREATE_ALERT_DT_TABLE()
        {
            // Each row ties one DOMAIN_NAME to its parent through ALERT_ID, and DETAILS_ID is the
            // key that ALERT_TN_TABLE rows refer to. The DDL declares no foreign keys, so
            // ALERT_DELETE_DETAILS removes the child rows itself before the parent.
            string strTab = "CREATE TABLE ALERT_DT_TABLE (" +
                    "DETAILS_ID INTEGER NOT NULL, " +
                    "ALERT_ID INTEGER," +
                    "DOMAIN_NAME VARCHAR(500)," +
                    "CATEGORY_ID INTEGER);";
            return strTab;
        }

        /// <summary>
        /// Returns the before-insert trigger that fills a null DETAILS_ID on ALERT_DT_TABLE from
        /// ALERT_DT_TABLE_DETAILS_ID_GEN.
        /// </summary>
        public string CREATE_ALERT_DT_TABLE_TRIGGER()
        {
            // ALERT_SET_SUBDETAILS inserts without DETAILS_ID and reads it back with RETURNING, so
            // it needs this trigger and the generator in place. A caller-supplied DETAILS_ID is
            // left untouched.
            string strTab = "CREATE TRIGGER BI_ALERT_DT_TABLE_DETAILS_ID FOR ALERT_DT_TABLE " +
                       " ACTIVE BEFORE INSERT  POSITION 0 " +
                       " AS " +
                       " BEGIN " +
                       " IF (NEW.DETAILS_ID IS NULL) THEN " +
                       " NEW.DETAILS_ID = GEN_ID(ALERT_DT_TABLE_DETAILS_ID_GEN, 1); " +
                       " END ";
            return strTab;
        }

        /// <summary>
        /// Returns the DDL for the per-user tracking rows under one alert domain.
        /// </summary>
        public string CREATE_ALERT_TN_TABLE()
        {
            // A row links a DETAILS_ID to a COMP_USER_ID and carries that user's URL_HIT_COUNT and
            // SEND_STATUS. ALERT_SET_TRANSACTION_DETAILS inserts at most one row per pair.
            // ALERT_UPDATE_URLHIT_COUNT and ALERT_GET_PUT_EMAIL_STATUS change the two counters,
            // and ALERT_RESET_URL_THRESHOLD sets both back to 0.
            string strTab = "CREATE TABLE ALERT_TN_TABLE (" +
                   "TRANS_ID INTEGER NOT NULL, " +
                   " DETAILS_ID INTEGER, " +
                   " COMP_USER_ID INTEGER, " +
                   "MODE INTEGER, " +
                   " URL_HIT_COUNT INTEGER, " +
                   " SEND_STATUS INTEGER)";
            return strTab;
        }

        /// <summary>
        /// Returns the before-insert trigger that fills a null TRANS_ID on ALERT_TN_TABLE from
        /// ALERT_TN_TABLE_TRANS_ID_GEN.
        /// </summary>
        public string CREATE_ALERT_TN_TABLE_TRIGGER()
        {
            // ALERT_SET_TRANSACTION_DETAILS inserts without TRANS_ID and reads it back with
            // RETURNING, so its key comes from here; the generator advances by 1 per inserted row.
            string strTab = " CREATE TRIGGER BI_ALERT_TN_TABLE_TRANS_ID FOR ALERT_TN_TABLE " +
                      " ACTIVE BEFORE INSERT  POSITION 0 " +
                      " AS " +
                      " BEGIN " +
                      " IF (NEW.TRANS_ID IS NULL) THEN " +
                      " NEW.TRANS_ID = GEN_ID(ALERT_TN_TABLE_TRANS_ID_GEN, 1); END ";
            return strTab;
        }

        /// <summary>
        /// Returns the DDL for the table that assigns objects to a PROF_ID and module.
        /// </summary>
        public string CREATE_OBJECT_TABLE()
        {
            // PROF_ID and MODULE_TYPE together select the entries that OBJECT_DELETE_DETAILS
            // removes, while OBJECT_GET_DETAILS lists by PROF_ID alone. FEATURE_ID is the key that
            // OBJECT_DT_TABLE rows point back to and is filled by the trigger from
            // CREATE_OBJECT_TABLE_TRIGGER.
            string strTab = "CREATE TABLE OBJECT_TABLE (" +
                  "FEATURE_ID INTEGER NOT NULL, " +
                  "PROF_ID INTEGER, " +
                  "OBJECT_ID INTEGER, " +
                  "OBJECT_TYPE SMALLINT, " +
                  "MODULE_TYPE VARCHAR(50));";
            return strTab;
        }

        /// <summary>
        /// Returns the before-insert trigger that fills a null FEATURE_ID on OBJECT_TABLE from
        /// OBJECT_TABLE_FEATURE_ID_GEN.
        /// </summary>
        public string CREATE_OBJECT_TABLE_TRIGGER()
        {
            // OBJECT_PUT_DATA inserts without FEATURE_ID, so each row it adds gets its key here.
            // It then reports the highest FEATURE_ID in the table as its result.
            string strTab = "CREATE TRIGGER BI_OBJECT_TABLE_FEATURE_ID FOR OBJECT_TABLE " +
                        " ACTIVE BEFORE INSERT  POSITION 0 " +
                        " AS " +
                        " BEGIN " +
                        " IF (NEW.FEATURE_ID IS NULL) THEN " +
                        " NEW.FEATURE_ID = GEN_ID(OBJECT_TABLE_FEATURE_ID_GEN, 1); " +
                        " END ";
            return strTab;
        }

        /// <summary>
        /// Returns the DDL for the detail rows that list OBJECT_IDs under one OBJECT_TABLE
        /// FEATURE_ID.
        /// </summary>
        public string CREATE_OBJECT_DT_TABLE()
        {
            // DETAILS_ID is NOT NULL and OBJECT_DETAIL_PUT_DATA never supplies it, so the trigger
            // from CREATE_OBJECT_DT_TABLE_TRIGGER must exist before that procedure is used.
            string strTab = "CREATE TABLE OBJECT_DT_TABLE (" +
                   "DETAILS_ID INTEGER NOT NULL, " +
                   " FEATURE_ID INTEGER, " +
                   " OBJECT_ID INTEGER);";
            return strTab;
        }

        /// <summary>
        /// Returns an ALTER TABLE that adds two columns to PROFILE_DETAILS_TABLE_AP in one
        /// statement.
        /// </summary>
        public string ALTER_TABLE_PROFILE_DETAILS_TABLE()
        {
            // The altered PROFILE_DETAILS_PUT_AP and PROFILE_GET_DETAILS_AP read and write NDAYS
            // and FILE_OPERATIONS, so this has to run before those procedure changes. Running it a
            // second time fails because the columns already exist.
            string strTab = "ALTER TABLE PROFILE_DETAILS_TABLE_AP " +
                   " ADD NDAYS BIGINT, " +
                   " ADD FILE_OPERATIONS VARCHAR(500);";
            return strTab;
        }

        /// <summary>
        /// Returns the statement that sets PROFILE_DETAILS_TABLE_AP.ORDER_TYPE to VARCHAR(20).
        /// </summary>
        public string ALTER_COLUMN_ORDER_PROFILE_DETAILS_TABLE()
        {
            // The width matches the ORDER_TYPE VARCHAR(20) parameter of PROFILE_DETAILS_PUT_AP and
            // the output of PROFILE_GET_DETAILS_AP, so any value those procedures accept fits the
            // column.
            string strTab = "ALTER TABLE PROFILE_DETAILS_TABLE_AP ALTER COLUMN ORDER_TYPE TYPE VARCHAR(20);";
            return strTab;
        }

        /// <summary>
        /// Returns a new body for the existing GROUP_PUT_SETTINGS after-insert trigger; ALTER
        /// TRIGGER fails if that trigger is absent.
        /// </summary>
        public string ALTER_TRIGGER_GROUP_PUT_SETTINGS()
        {
            // On each insert, the trigger reads the settings of the parent group (NEW.PARENT_ID)
            // from GROUP_SETTINGS_TABLE and inserts a copy keyed by NEW.GROUP_ID, so a new group
            // starts with its parent's settings. The SELECT and INTO lists must stay in the same
            // order, and so must the INSERT column and VALUES lists. ENABLE_USB_REPORT is not read
            // from the parent; it is always 1 from its DEFAULT, and that column must exist. If the
            // parent has no settings row, the other variables stay NULL and a row is still
            // inserted.
            string strTab = " ALTER TRIGGER GROUP_PUT_SETTINGS  " +
                   " ACTIVE AFTER INSERT  POSITION 0 " +
                   " AS " +
                   " DECLARE VARIABLE ENABLE_DEVICE_SCH SMALLINT;" +
                   "DECLARE VARIABLE ENABLE_ALLOWED_LIST SMALLINT;" +
                   "DECLARE VARIABLE OFFLINE_APP_BLOCKER SMALLINT;" +
                   " DECLARE VARIABLE OFFLINE_URL_FILTER SMALLINT;" +
                   "DECLARE VARIABLE OFFLINE_INTERNET SMALLINT;" +
                   "DECLARE VARIABLE GROUP_ID INTEGER;" +
                   " DECLARE VARIABLE RUN_STARTUP SMALLINT;" +
                   "DECLARE VARIABLE SHOW_SYSTEM_TRAY SMALLINT;" +
                   "DECLARE VARIABLE INTERNET_NO_SERVER SMALLINT;" +
                   " DECLARE VARIABLE APPBLOCKER_NO_SERVER SMALLINT;" +
                   "DECLARE VARIABLE DEVICEBLOCK_NO_SERVER SMALLINT;" +
                   "DECLARE VARIABLE PROTECT_CLIENT SMALLINT;" +
                   " DECLARE VARIABLE CLIENT_PWD VARCHAR(25);" +
                   "DECLARE VARIABLE ENABLE_APP_BLOCKER SMALLINT;" +
                   "DECLARE VARIABLE ENABLE_URL_FILTER SMALLINT;" +
                   " DECLARE VARIABLE ENABLE_APP_SCH SMALLINT;" +
                   "DECLARE VARIABLE ENABLE_APP_MESSAGE SMALLINT;" +
                   "DECLARE VARIABLE ENABLE_URL_MESSAGE SMALLINT;" +
                   " DECLARE VARIABLE ENABLE_PORT_BLOCKS SMALLINT;" +
                   "DECLARE VARIABLE ENABLE_FILE_DOWNLOADS SMALLINT;" +
                   "DECLARE VARIABLE APP_BLOCKER_MESSAGE VARCHAR(255);" +
                   " DECLARE VARIABLE URL_FILTER_MESSAGE VARCHAR(255);" +
                   "DECLARE VARIABLE REDIRECT_URL VARCHAR(255);" +
                   "DECLARE VARIABLE FILTER_IMAGES SMALLINT;" +
                   " DECLARE VARIABLE FILTER_STYLES SMALLINT;" +
                   "DECLARE VARIABLE FIRST_FAILURE SMALLINT;" +
                   "DECLARE VARIABLE SECOND_FAILURE SMALLINT;" +
                   " DECLARE VARIABLE SUBSEQUENT_FAILURE SMALLINT;" +
                   "DECLARE VARIABLE ENABLE_DEVICE_REPORT SMALLINT;" +
                   "DECLARE VARIABLE CATEGORY_ENABLE SMALLINT;" +
                   " DECLARE VARIABLE CATEGORY_FILTER_MESSAGE VARCHAR(255);" +
                   "DECLARE VARIABLE CF_MESSAGE_TYPE SMALLINT;" +
                   "DECLARE VARIABLE CF_REDIRECT_URL VARCHAR(255);" +
                   " DECLARE VARIABLE ENABLE_BYPASS_COMMON_APPS SMALLINT;" +
                   "DECLARE VARIABLE ENABLE_USB_REPORT SMALLINT DEFAULT '1';" +
                   " BEGIN" +
                   "   SELECT RUN_STARTUP ,SHOW_SYSTEM_TRAY,INTERNET_NO_SERVER ,APPBLOCKER_NO_SERVER ,DEVICEBLOCK_NO_SERVER ,PROTECT_CLIENT,CLIENT_PWD ,  " +
                   "  ENABLE_APP_BLOCKER,ENABLE_URL_FILTER ,ENABLE_APP_SCH ,ENABLE_APP_MESSAGE,ENABLE_URL_MESSAGE ,ENABLE_PORT_BLOCKS ,ENABLE_FILE_DOWNLOADS ,  " +
                   "  APP_BLOCKER_MESSAGE,  URL_FILTER_MESSAGE ,REDIRECT_URL ,FILTER_IMAGES,FILTER_STYLES,OFFLINE_INTERNET,OFFLINE_URL_FILTER,OFFLINE_APP_BLOCKER,  " +
                   "  ENABLE_ALLOWED_LIST,ENABLE_DEVICE_SCH,FIRST_FAILURE,SECOND_FAILURE,SUBSEQUENT_FAILURE,ENABLE_DEVICE_REPORT,CATEGORY_ENABLE,CATEGORY_FILTER_MESSAGE,  " +
                   "  CF_MESSAGE_TYPE,CF_REDIRECT_URL,ENABLE_BYPASS_COMMON_APPS   " +
                   "  FROM GROUP_SETTINGS_TABLE   " +
                   "  WHERE GROUP_ID=NEW.PARENT_ID   " +
                   "  INTO :RUN_STARTUP ,:SHOW_SYSTEM_TRAY,:INTERNET_NO_SERVER ,:APPBLOCKER_NO_SERVER ,:DEVICEBLOCK_NO_SERVER ,:PROTECT_CLIENT,  " +
                   "  :CLIENT_PWD ,:ENABLE_APP_BLOCKER,:ENABLE_URL_FILTER ,:ENABLE_APP_SCH ,:ENABLE_APP_MESSAGE,:ENABLE_URL_MESSAGE ,:ENABLE_PORT_BLOCKS ,:ENABLE_FILE_DOWNLOADS ,  " +
                   ":APP_BLOCKER_MESSAGE,:URL_FILTER_MESSAGE ,:REDIRECT_URL ,:FILTER_IMAGES,:FILTER_STYLES,:OFFLINE_INTERNET,:OFFLINE_URL_FILTER,:OFFLINE_APP_BLOCKER,  " +
                   "  :ENABLE_ALLOWED_LIST,:ENABLE_DEVICE_SCH,:FIRST_FAILURE,:SECOND_FAILURE,:SUBSEQUENT_FAILURE,:ENABLE_DEVICE_REPORT,  " +
                   ":CATEGORY_ENABLE,:CATEGORY_FILTER_MESSAGE,:CF_MESSAGE_TYPE,:CF_REDIRECT_URL,:ENABLE_BYPASS_COMMON_APPS;" +
                   "INSERT INTO GROUP_SETTINGS_TABLE  " +
                   "(GROUP_ID ,RUN_STARTUP ,SHOW_SYSTEM_TRAY,INTERNET_NO_SERVER ,APPBLOCKER_NO_SERVER ,DEVICEBLOCK_NO_SERVER ,PROTECT_CLIENT,CLIENT_PWD ,  " +
                   "  ENABLE_APP_BLOCKER,ENABLE_URL_FILTER ,ENABLE_APP_SCH ,ENABLE_APP_MESSAGE,ENABLE_URL_MESSAGE ,ENABLE_PORT_BLOCKS ,ENABLE_FILE_DOWNLOADS ,  " +
                   "  APP_BLOCKER_MESSAGE,URL_FILTER_MESSAGE ,REDIRECT_URL ,FILTER_IMAGES,FILTER_STYLES,OFFLINE_INTERNET,OFFLINE_URL_FILTER,OFFLINE_APP_BLOCKER,  " +
                   "  ENABLE_ALLOWED_LIST,ENABLE_DEVICE_SCH,FIRST_FAILURE,SECOND_FAILURE,SUBSEQUENT_FAILURE,ENABLE_DEVICE_REPORT,ENABLE_USB_REPORT,CATEGORY_ENABLE,  " +
                   "  CATEGORY_FILTER_MESSAGE,CF_MESSAGE_TYPE,CF_REDIRECT_URL,ENABLE_BYPASS_COMMON_APPS )  " +
                   "  VALUES  " +
                   "  (NEW.GROUP_ID ,:RUN_STARTUP ,:SHOW_SYSTEM_TRAY,:INTERNET_NO_SERVER ,:APPBLOCKER_NO_SERVER ,:DEVICEBLOCK_NO_SERVER ,:PROTECT_CLIENT,  " +
                   ":CLIENT_PWD ,:ENABLE_APP_BLOCKER,:ENABLE_URL_FILTER ,:ENABLE_APP_SCH ,:ENABLE_APP_MESSAGE,:ENABLE_URL_MESSAGE ,:ENABLE_PORT_BLOCKS ,:ENABLE_FILE_DOWNLOADS ,  " +
                   ":APP_BLOCKER_MESSAGE,:URL_FILTER_MESSAGE ,:REDIRECT_URL ,:FILTER_IMAGES,:FILTER_STYLES,:OFFLINE_INTERNET,:OFFLINE_URL_FILTER,:OFFLINE_APP_BLOCKER,  " +
                   ":ENABLE_ALLOWED_LIST,:ENABLE_DEVICE_SCH,:FIRST_FAILURE,:SECOND_FAILURE,:SUBSEQUENT_FAILURE,:ENABLE_DEVICE_REPORT,:ENABLE_USB_REPORT,:CATEGORY_ENABLE,:CATEGORY_FILTER_MESSAGE,:CF_MESSAGE_TYPE,:CF_REDIRECT_URL,:ENABLE_BYPASS_COMMON_APPS );" +
                   " END; ";
            return strTab;
        }

        /// <summary>
        /// Returns the before-insert trigger that fills a null DETAILS_ID on OBJECT_DT_TABLE from
        /// OBJECT_DT_TABLE_DETAILS_ID_GEN.
        /// </summary>
        public string CREATE_OBJECT_DT_TABLE_TRIGGER()
        {
            // Create it after OBJECT_DT_TABLE and before the first OBJECT_DETAIL_PUT_DATA call,
            // because that insert leaves the NOT NULL DETAILS_ID empty. The generator from
            // CREATE_GENERATOR_OBJECT_DT_TABLE must also exist by then.
            string strTab = "CREATE TRIGGER BI_OBJECT_DT_TABLE_DETAILS_ID FOR OBJECT_DT_TABLE " +
                        "ACTIVE BEFORE INSERT  POSITION 0 " +
                        " AS " +
                        " BEGIN " +
                        " IF (NEW.DETAILS_ID IS NULL) THEN " +
                        " NEW.DETAILS_ID = GEN_ID(OBJECT_DT_TABLE_DETAILS_ID_GEN, 1); " +
                        " END ";
            return strTab;
        }

        /// <summary>
        /// Returns the statement that sets USB_FILE_TABLE.FILE_NAME to VARCHAR(1000).
        /// </summary>
        public string ALTER_COLUMN_FILE_NAME_USB_FILE_TABLE()
        {
            // This method and the other ALTER_COLUMN_*_USB_FILE_TABLE methods each change one
            // column in a separate statement, so they can run in any order among themselves.
            // Together they set the widths of the columns that USB_FILE_PUT_AP writes.
            string strAlter = "ALTER TABLE USB_FILE_TABLE ALTER COLUMN FILE_NAME TYPE VARCHAR(1000);";
            return strAlter;

        }

        /// <summary>
        /// Returns the statement that sets USB_FILE_TABLE.FILE_PATH to VARCHAR(1000).
        /// </summary>
        public string ALTER_COLUMN_FILE_PATH_USB_FILE_TABLE()
        {
            // Values stored through USB_FILE_PUT_AP must fit this width; a longer string makes the
            // insert fail with a string truncation error.
            string strAlter = "ALTER TABLE USB_FILE_TABLE ALTER COLUMN FILE_PATH TYPE VARCHAR(1000);";
            return strAlter;

        }

        /// <summary>
        /// Returns the statement that sets USB_FILE_TABLE.FILE_EXT to VARCHAR(1000).
        /// </summary>
        public string ALTER_COLUMN_FILE_EXT_USB_FILE_TABLE()
        {
            string strAlter = "ALTER TABLE USB_FILE_TABLE ALTER COLUMN FILE_EXT TYPE VARCHAR(1000);";
            return strAlter;

        }

        /// <summary>
        /// Returns the statement that sets USB_FILE_TABLE.FILE_SIZE to VARCHAR(500).
        /// </summary>
        public string ALTER_COLUMN_FILE_SIZE_USB_FILE_TABLE()
        {
            // The size is kept as text, so USB_FILE_PUT_AP stores the caller's string without any
            // numeric conversion.
            string strAlter = "ALTER TABLE USB_FILE_TABLE ALTER COLUMN FILE_SIZE TYPE VARCHAR(500);";
            return strAlter;

        }

        /// <summary>
        /// Returns the statement that sets USB_FILE_TABLE.USB_DRIVE to VARCHAR(500).
        /// </summary>
        public string ALTER_COLUMN_USB_DRIVE_USB_FILE_TABLE()
        {
            string strAlter = "ALTER TABLE USB_FILE_TABLE ALTER COLUMN USB_DRIVE TYPE VARCHAR(500);";
            return strAlter;

        }

        /// <summary>
        /// Returns the statement that sets USB_FILE_TABLE.DEVICE_APR_ID to VARCHAR(830).
        /// </summary>
        public string ALTER_COLUMN_DEVICE_APR_ID_USB_FILE_TABLE()
        {
            // The width of 830 matches the DEVICE_APR_ID parameter of USB_FILE_PUT_AP and the
            // DEVICE_APR_ID outputs of both USB_FILE_OPERATIONS procedures, so an id accepted
            // there fits the column.
            string strAlter = "ALTER TABLE USB_FILE_TABLE ALTER COLUMN DEVICE_APR_ID TYPE VARCHAR(830);";
            return strAlter;

        }

        /// <summary>
        /// Returns the statement that creates the generator used by the ALERT_MAIN_TABLE key
        /// trigger.
        /// </summary>
        public string CREATE_GENERATOR_ALERT_MAIN_TABLE()
        {
            // A new generator starts at 0, so the trigger's first GEN_ID(..., 1) yields 1. The
            // statement fails if the generator already exists.
            string strTab = "CREATE GENERATOR ALERT_MAIN_TABLE_ALERT_ID_GEN;";
            return strTab;
        }

        /// <summary>
        /// Returns the statement that creates the generator used by the ALERT_DT_TABLE key trigger;
        /// it must exist before ALERT_SET_SUBDETAILS first inserts.
        /// </summary>
        public string CREATE_GENERATOR_ALERT_DT_TABLE()
        {
            string strTab = "CREATE GENERATOR ALERT_DT_TABLE_DETAILS_ID_GEN;";
            return strTab;
        }

        /// <summary>
        /// Returns the statement that creates the generator used by the ALERT_TN_TABLE key trigger;
        /// it must exist before ALERT_SET_TRANSACTION_DETAILS first inserts.
        /// </summary>
        public string CREATE_GENERATOR_ALERT_TN_TABLE()
        {
            string strTab = "CREATE GENERATOR ALERT_TN_TABLE_TRANS_ID_GEN;";
            return strTab;
        }

        /// <summary>
        /// Returns the statement that creates the generator used by the OBJECT_TABLE key trigger;
        /// OBJECT_PUT_DATA depends on it through that trigger.
        /// </summary>
        public string CREATE_GENERATOR_OBJECT_TABLE()
        {
            string strTab = "CREATE GENERATOR OBJECT_TABLE_FEATURE_ID_GEN;";
            return strTab;
        }

        /// <summary>
        /// Returns the statement that creates the generator used by the OBJECT_DT_TABLE key
        /// trigger; OBJECT_DETAIL_PUT_DATA depends on it through that trigger.
        /// </summary>
        public string CREATE_GENERATOR_OBJECT_DT_TABLE()
        {
            string strTab = "CREATE GENERATOR OBJECT_DT_TABLE_DETAILS_ID_GEN;";
            return strTab;
        }

        /// <summary>
        /// Returns a procedure that deletes one alert and everything under it.
        /// </summary>
        public string SPALERT_DELETE_DETAILS()
        {
            // Deletion runs bottom-up. For each ALERT_DT_TABLE row of the alert, every matching
            // ALERT_TN_TABLE row is removed by TRANS_ID, then that detail row, and the
            // ALERT_MAIN_TABLE row is removed last. An unknown ALERT_ID matches nothing at any
            // level, so the call finishes without deleting anything. With no SUSPEND, it is run
            // with EXECUTE PROCEDURE rather than selected from.
            string strSp = "CREATE PROCEDURE ALERT_DELETE_DETAILS(" +
                     " ALERT_ID INTEGER) " +
                     " AS " +
                     " DECLARE VARIABLE details_id INTEGER; " +
                     " DECLARE VARIABLE trans_id INTEGER; " +
                     " BEGIN " +
                     " FOR SELECT DETAILS_ID FROM ALERT_DT_TABLE WHERE ALERT_ID=CAST(:ALERT_ID as INTEGER) INTO :DETAILS_ID " +
                     " DO " +
                     " BEGIN " +
                     " FOR SELECT TRANS_ID FROM ALERT_TN_TABLE WHERE DETAILS_ID=:DETAILS_ID INTO :TRANS_ID " +
                     " DO " +
                     " BEGIN " +
                     " DELETE FROM ALERT_TN_TABLE WHERE TRANS_ID=:TRANS_ID; " +
                     " END " +
                     " DELETE FROM ALERT_DT_TABLE WHERE DETAILS_ID=:DETAILS_ID; " +
                     " END " +
                     " DELETE FROM ALERT_MAIN_TABLE WHERE ALERT_ID=:ALERT_ID; " +
                     " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a selectable procedure that lists every alert header.
        /// </summary>
        public string SPALERT_GET_DETAILS()
        {
            // SUSPEND inside the FOR loop emits one row per ALERT_MAIN_TABLE row, and
            // THRESHOLD_LIMIT comes out under the name THRESHOLD. An empty table yields no rows.
            // There is no ORDER BY, so row order is not fixed.
            string strSp = "CREATE PROCEDURE ALERT_GET_DETAILS " +
                    "RETURNS(" +
                    "ALERT_ID INTEGER, " +
                    "ALERT_NAME VARCHAR(100), " +
                    "EMAIL_NAME VARCHAR(3000), " +
                    "RESET_TIME TIMESTAMP, " +
                    "THRESHOLD INTEGER, " +
                    "PAUSE_STATUS INTEGER)" +
                    " AS " +
                    " BEGIN " +
                    "FOR " +
                    " SELECT ALERT_ID,ALERT_NAME,EMAIL_NAME,RESET_TIME,THRESHOLD_LIMIT,PAUSE_STATUS FROM ALERT_MAIN_TABLE " +
                    " INTO :ALERT_ID,:ALERT_NAME,:EMAIL_NAME,:RESET_TIME,:THRESHOLD,:PAUSE_STATUS" +
                    " DO " +
                    " BEGIN " +

                    " SUSPEND; " +
                    " END " +
                    " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a procedure that looks up an alert's name and recipients and, when the alert
        /// exists, one of its domains.
        /// </summary>
        public string SPALERT_GET_DOMAIN_NAME()
        {
            // ALERT_NAME and EMAIL come from a singleton SELECT. DOMAIN_NAME is looked up only
            // when ALERT_NAME is non-null, and only for a DETAILS_ID that belongs to the same
            // ALERT_ID. SUSPEND sits outside the IF, so one row is returned even for an unknown
            // alert, with NULL in every field not found. For example, if alert 4 exists but
            // DETAILS_ID 9 belongs to alert 5, the row holds alert 4's name and EMAIL with
            // DOMAIN_NAME NULL.
            string strSp = "CREATE PROCEDURE ALERT_GET_DOMAIN_NAME(   " +
                    "ALERT_ID INTEGER,  " +
                    "DETAILS_ID INTEGER) " +
                    " RETURNS(  " +
                    "ALERT_NAME VARCHAR(500),  " +
                    "DOMAIN_NAME VARCHAR(500)," +
                    "EMAIL VARCHAR(3000))  " +
                    " AS  " +
                    " BEGIN" +
                    " SELECT ALERT_NAME,EMAIL_NAME FROM ALERT_MAIN_TABLE WHERE ALERT_ID=CAST(:ALERT_ID as INTEGER) INTO :ALERT_NAME,:EMAIL;" +
                    " IF(ALERT_NAME IS NOT NULL)THEN" +
                    " BEGIN" +
                    " SELECT DOMAIN_NAME FROM ALERT_DT_TABLE WHERE DETAILS_ID=CAST(:DETAILS_ID as INTEGER) AND ALERT_ID=CAST(:ALERT_ID as INTEGER) INTO :DOMAIN_NAME;" +
                    " END" +
                    " SUSPEND;  " +
                    "END ";
            return strSp;
        }

        /// <summary>
        /// Returns a procedure that reports an alert's PAUSE_STATUS, renamed STATUS, together with
        /// its RESET_TIME.
        /// </summary>
        public string SPALERT_GET_PAUSE_STATUS()
        {
            // A singleton SELECT followed by one SUSPEND returns exactly one row; for an unknown
            // ALERT_ID both outputs are NULL.
            string strSp = "CREATE PROCEDURE ALERT_GET_PAUSE_STATUS( " +
                    "ALERT_ID INTEGER) " +
                    " RETURNS(" +
                    "STATUS INTEGER, " +
                    "RESET_TIME TIMESTAMP) " +
                    " AS " +
                    " BEGIN " +
                    " SELECT PAUSE_STATUS,RESET_TIME FROM ALERT_MAIN_TABLE WHERE ALERT_ID=:ALERT_ID INTO :STATUS,:RESET_TIME; " +
                    " SUSPEND; " +
                    " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a procedure that either reads or sets the mail-sent flag for one user on one
        /// alert domain, chosen by SELECT_VALUE.
        /// </summary>
        public string SPALERT_GET_PUT_EMAIL_STATUS()
        {
            // SELECT_VALUE = 1 reads SEND_STATUS into EMAIL_STATUS. Any other value, including 0
            // or NULL, sets SEND_STATUS to 1 for the matching DETAILS_ID and COMP_USER_ID and
            // returns EMAIL_STATUS as NULL. For example, a call with 2 marks the row, and a
            // following call with 1 returns 1. ALERT_RESET_URL_THRESHOLD sets the flag back to 0.
            string strSp = "CREATE PROCEDURE ALERT_GET_PUT_EMAIL_STATUS(" +
                        "DETAILS_ID INTEGER, COMP_USER_ID INTEGER, SELECT_VALUE INTEGER)" +
                        " RETURNS(EMAIL_STATUS INTEGER)" +
                        " AS" +
                        " BEGIN" +
                        " IF(:SELECT_VALUE=1)THEN" +
                        " BEGIN" +
                        " SELECT SEND_STATUS FROM ALERT_TN_TABLE WHERE DETAILS_ID=CAST(:DETAILS_ID as INTEGER) AND  COMP_USER_ID=CAST(:COMP_USER_ID as INTEGER) INTO :EMAIL_STATUS;" +
                        " END" +
                        " ELSE" +
                        " BEGIN" +
                        " UPDATE ALERT_TN_TABLE SET SEND_STATUS=1 WHERE DETAILS_ID=:DETAILS_ID AND  COMP_USER_ID=:COMP_USER_ID;" +
                        " END" +
                        " suspend;" +
                        " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a selectable procedure that counts today's hits for each alert domain and user
        /// and flags the pairs at or over the alert threshold.
        /// </summary>
        public string SPALERT_GET_URL_COUNT()
        {
            // Each ALERT_TN_TABLE row is joined to its ALERT_DT_TABLE domain. The query counts
            // URL_LOG_TABLE rows for the same user whose DOMAIN_URL equals DOMAIN_NAME exactly and
            // whose VISITED_TIME falls on CURRENT_DATE, grouped by DETAILS_ID, ALERT_ID and user.
            // The joins are inner joins, so a pair with no visit today produces no row. For each
            // group, THRESHOLD_LIMIT is fetched and STATUS is 1 when CURRENT_HITS is at least that
            // value, otherwise 0. With a threshold of 10, 10 hits give 1 and 9 give 0; a NULL
            // threshold also gives 0.
            string strSp = "CREATE PROCEDURE ALERT_GET_URL_COUNT " +
                   " RETURNS(" +
                   "ALERT_ID INTEGER," +
                   "COMPUTER_USER_ID INTEGER," +
                   "DETAILS_ID SMALLINT," +
                   "CURRENT_HITS INTEGER," +
                   "STATUS INTEGER)" +
                   " AS" +
                   " DECLARE VARIABLE HIT_COUNT INTEGER;" +
                   " BEGIN" +
                   " for select ad.ALERT_ID,an.COMP_USER_ID,an.DETAILS_ID,COUNT(u.DOMAIN_URL) CURRENT_HITS " +
                   " from ALERT_TN_TABLE " +
                   " an join ALERT_DT_TABLE ad on AD.DETAILS_ID=an.DETAILS_ID" +
                   " join URL_LOG_TABLE u on " +
                   " u.COMPUTER_USER_ID=an.COMP_USER_ID and u.DOMAIN_URL = " +
                   " ad.DOMAIN_NAME and CAST(u.VISITED_TIME as DATE)=CURRENT_DATE " +
                   " GROUP " +
                   " By an.DETAILS_ID,ad.ALERT_ID,an.COMP_USER_ID" +
                   " INTO :ALERT_ID,:COMPUTER_USER_ID,:DETAILS_ID,:CURRENT_HITS" +
                   " DO" +
                   " BEGIN" +
                   " SELECT THRESHOLD_LIMIT FROM ALERT_MAIN_TABLE WHERE ALERT_ID=:ALERT_ID INTO HIT_COUNT;" +
                   " IF(:CURRENT_HITS>=:HIT_COUNT)THEN" +
                   " BEGIN" +
                   " STATUS=1;" +
                   " END" +
                   " ELSE" +
                   " BEGIN" +
                   " STATUS=0;" +
                   " END" +
                   " SUSPEND;" +
                   " END" +
                   " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a selectable procedure listing the DETAILS_ID and DOMAIN_NAME, renamed URL_NAME,
        /// of each domain under one alert. An alert with no domains yields no rows.
        /// </summary>
        public string SPALERT_GET_URL_NAMES()
        {
            string strSp = "CREATE PROCEDURE ALERT_GET_URL_NAMES( " +
                            "ALERT_ID INTEGER) " +
                            " RETURNS( " +
                            "DETAILS_ID SMALLINT, " +
                            "URL_NAME VARCHAR(100)) " +
                            " AS " +
                            " BEGIN " +
                            " FOR SELECT DETAILS_ID, DOMAIN_NAME FROM ALERT_DT_TABLE WHERE ALERT_ID=CAST(:ALERT_ID AS INTEGER) INTO :DETAILS_ID, :URL_NAME " +
                            " DO " +
                            " BEGIN " +
                            " SUSPEND; " +
                            " END " +
                            " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a selectable procedure that lists the tracked users of one alert domain with
        /// their MODE and stored URL_HIT_COUNT, renamed CURRENT_HITS.
        /// </summary>
        public string SPALERT_GET_USER_DETAILS()
        {
            // The count is the stored value written by ALERT_SET_TRANSACTION_DETAILS and
            // ALERT_UPDATE_URLHIT_COUNT, not a fresh count from URL_LOG_TABLE such as
            // ALERT_GET_URL_COUNT computes.
            string strSp = "CREATE PROCEDURE ALERT_GET_USER_DETAILS( " +
                      " DETAILS_ID INTEGER) " +
                      " RETURNS( " +
                      "COMP_USER_ID INTEGER, " +
                      "MODE INTEGER, " +
                      "CURRENT_HITS INTEGER) " +
                      " AS " +
                      " BEGIN " +
                      " FOR SELECT COMP_USER_ID,MODE,URL_HIT_COUNT FROM ALERT_TN_TABLE WHERE DETAILS_ID=:DETAILS_ID " +
                      " INTO  :COMP_USER_ID,:MODE,:CURRENT_HITS " +
                      " DO " +
                      " BEGIN " +
                      " SUSPEND; " +
                      " END " +
                      " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a procedure that clears the per-user counters of one alert.
        /// </summary>
        public string SPALERT_RESET_URL_THRESHOLD()
        {
            // For each ALERT_DT_TABLE row of the alert, all ALERT_TN_TABLE rows under it get
            // URL_HIT_COUNT = 0 and SEND_STATUS = 0, so ALERT_GET_PUT_EMAIL_STATUS reads 0 again
            // afterwards. Header and domain rows, including RESET_TIME, are left unchanged.
            string strSp = "CREATE PROCEDURE ALERT_RESET_URL_THRESHOLD( " +
                       "ALERT_ID INTEGER) " +
                       " AS " +
                       " DECLARE VARIABLE details_id INTEGER; " +
                       " BEGIN " +
                       " FOR " +
                       " SELECT DETAILS_ID FROM ALERT_DT_TABLE WHERE ALERT_ID=:ALERT_ID INTO :DETAILS_ID " +
                       " DO " +
                       " BEGIN " +
                       " UPDATE ALERT_TN_TABLE SET URL_HIT_COUNT=0, SEND_STATUS = 0 " +
                       " WHERE DETAILS_ID=:DETAILS_ID; " +
                       " END " +
                       " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a procedure that deletes alert header rows by name.
        /// </summary>
        public string SPALERT_SETTINGS_DEL()
        {
            // The IN list holds the single parameter, so it behaves as ALERT_NAME = :ALERT_NAME
            // and removes every header with exactly that name, which may be more than one. Only
            // ALERT_MAIN_TABLE is touched; domain and user rows are removed only by
            // ALERT_DELETE_DETAILS.
            string strSp = "CREATE PROCEDURE ALERT_SETTINGS_DEL( " +
                        " ALERT_NAME VARCHAR(100)) " +
                        " AS " +
                        " DECLARE VARIABLE records INTEGER; " +
                        " BEGIN " +
                        " DELETE FROM ALERT_MAIN_TABLE WHERE ALERT_NAME IN (:ALERT_NAME); " +
                        " SUSPEND; " +
                        " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a procedure that inserts one alert header and returns its new ALERT_ID.
        /// </summary>
        public string SPALERT_SET_MAIN_DETAILS()
        {
            // ALERT_ID is left out of the insert so that the before-insert trigger assigns it, and
            // RETURNING ... INTO copies that value into the output. PAUSE_STATUS takes the column
            // default of 0. With no SUSPEND, it is called with EXECUTE PROCEDURE to get the single
            // output value.
            string strSp = "CREATE PROCEDURE ALERT_SET_MAIN_DETAILS(" +
                        " ALERT_NAME VARCHAR(100), " +
                        "THRESHOLD INTEGER," +
                        "EMAIL_NAME VARCHAR(3000)," +
                        "RESET_TIME TIMESTAMP) " +
                        " RETURNS " +
                        "(ALERT_ID INTEGER) " +
                        " AS " +
                        " DECLARE VARIABLE STATUS INTEGER; " +
                        " BEGIN " +
                        " INSERT INTO ALERT_MAIN_TABLE (ALERT_NAME,THRESHOLD_LIMIT,EMAIL_NAME,RESET_TIME) " +
                        " VALUES(:ALERT_NAME,:THRESHOLD,:EMAIL_NAME,:RESET_TIME) RETURNING ALERT_ID INTO :ALERT_ID; " +
                        " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a procedure that sets the PAUSE_STATUS of one alert.
        /// </summary>
        public string SPALERT_SET_PAUSE_STATUS()
        {
            // Only STATUS 1 or 0 is written, and both branches run the same UPDATE. Any other
            // value, or NULL, leaves the row unchanged, as does an unknown ALERT_ID.
            string strSp = "CREATE PROCEDURE ALERT_SET_PAUSE_STATUS( " +
                         " ALERT_ID INTEGER,STATUS INTEGER) " +
                         " AS " +
                         " BEGIN  " +
                         " IF(:STATUS=1)THEN " +
                         " BEGIN " +
                         " UPDATE ALERT_MAIN_TABLE SET PAUSE_STATUS=:STATUS WHERE ALERT_ID=:ALERT_ID; " +
                         " END " +
                         " ELSE IF(:STATUS=0)THEN " +
                         " BEGIN " +
                         " UPDATE ALERT_MAIN_TABLE SET PAUSE_STATUS=:STATUS WHERE ALERT_ID=:ALERT_ID; " +
                         " END " +
                         " SUSPEND; " +
                         " END " +
                         " ";
            return strSp;
        }

        /// <summary>
        /// Returns a procedure that adds one domain under an alert and returns its new DETAILS_ID.
        /// </summary>
        public string SPALERT_SET_SUBDETAILS()
        {
            // DETAILS_ID comes from the ALERT_DT_TABLE trigger through RETURNING. Existing domains
            // are not checked, so two calls with the same ALERT_ID and DOMAIN_NAME create two rows
            // with different DETAILS_IDs.
            string strSp = "CREATE PROCEDURE ALERT_SET_SUBDETAILS( " +
                         " ALERT_ID INTEGER, " +
                         "DOMAIN_NAME VARCHAR(500)) " +
                         " RETURNS " +
                         "(DETAILS_ID INTEGER) " +
                         " AS " +
                         " BEGIN " +
                         " INSERT INTO ALERT_DT_TABLE (ALERT_ID,DOMAIN_NAME) VALUES(:ALERT_ID,:DOMAIN_NAME) " +
                         " RETURNING DETAILS_ID INTO :DETAILS_ID; " +
                         " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a procedure that registers a user against an alert domain at most once.
        /// </summary>
        public string SPALERT_SET_TRANSACTION_DETAILS()
        {
            // It first counts rows with the same DETAILS_ID and COMPUTER_USER_ID and inserts only
            // when the count is 0, returning the trigger-assigned TRANS_ID. For a pair already
            // present, nothing is written and the single returned row has TRANS_ID NULL. For
            // example, the first call for (3, 12) returns a new key and a second call returns
            // NULL.
            string strSp = "CREATE PROCEDURE ALERT_SET_TRANSACTION_DETAILS(DETAILS_ID INTEGER, COMPUTER_USER_ID INTEGER, MODE INTEGER, " +
                        " CURRENT_HITS INTEGER, SEND_MAIL_STATUS INTEGER) " +
                        " RETURNS(TRANS_ID INTEGER) " +
                        " AS " +
                        " DECLARE VARIABLE COUNTUSERS INTEGER DEFAULT 0; " +
                        " BEGIN " +
                        " SELECT COUNT(*) FROM ALERT_TN_TABLE ATT " +
                        " WHERE ATT.DETAILS_ID = :DETAILS_ID AND ATT.COMP_USER_ID = :COMPUTER_USER_ID " +
                        " INTO :COUNTUSERS ; " +
                        " IF(COUNTUSERS = 0) THEN " +
                        " BEGIN " +
                        " INSERT INTO ALERT_TN_TABLE (DETAILS_ID,COMP_USER_ID,MODE,URL_HIT_COUNT,SEND_STATUS) " +
                        " VALUES(:DETAILS_ID,:COMPUTER_USER_ID,:MODE,:CURRENT_HITS,:SEND_MAIL_STATUS)RETURNING TRANS_ID INTO :TRANS_ID; " +
                        " END " +
                        " SUSPEND; " +
                        " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a procedure that stores a new hit count for one user on one alert domain.
        /// </summary>
        public string SPALERT_UPDATE_URLHIT_COUNT()
        {
            // The stored count is read first, and the UPDATE runs only when it differs from the
            // passed value: stored 4 with 6 passed updates to 6, while 4 passed does nothing. A
            // comparison with NULL is not true, so nothing is written when the row is missing, the
            // stored count is NULL or the new value is NULL.
            string strSp = "CREATE PROCEDURE ALERT_UPDATE_URLHIT_COUNT(" +
                        " COMP_USER_ID INTEGER, " +
                        "DETAILS_ID INTEGER, " +
                        "URL_HIT_COUNT INTEGER)" +
                        " AS" +
                        " DECLARE VARIABLE HIT_COUNT INTEGER;" +
                        " BEGIN" +
                        " SELECT URL_HIT_COUNT FROM ALERT_TN_TABLE WHERE DETAILS_ID=:DETAILS_ID AND COMP_USER_ID=:COMP_USER_ID" +
                        " INTO :HIT_COUNT;" +
                        " IF(:HIT_COUNT<>:URL_HIT_COUNT)THEN" +
                        " BEGIN" +
                        " UPDATE ALERT_TN_TABLE SET URL_HIT_COUNT =:URL_HIT_COUNT WHERE DETAILS_ID=:DETAILS_ID AND COMP_USER_ID=:COMP_USER_ID;" +
                        " END" +
                        " SUSPEND;" +
                        " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a procedure that removes all object assignments of one PROF_ID and MODULE_TYPE.
        /// </summary>
        public string SPOBJECT_DELETE_DETAILS()
        {
            // For each matching OBJECT_TABLE row, its OBJECT_DT_TABLE rows are deleted by
            // FEATURE_ID first, then the OBJECT_TABLE rows themselves. This order leaves no detail
            // row pointing at a removed feature. Rows of the same PROF_ID under other MODULE_TYPE
            // values remain.
            string strSp = "CREATE PROCEDURE OBJECT_DELETE_DETAILS( " +
                   " PROF_ID INTEGER, " +
                   " MODULE_TYPE VARCHAR(50)) " +
                   " AS " +
                   " DECLARE VARIABLE feature_id INTEGER; " +
                   " BEGIN " +
                   " FOR SELECT FEATURE_ID FROM OBJECT_TABLE WHERE PROF_ID=:PROF_ID AND MODULE_TYPE=:MODULE_TYPE INTO :FEATURE_ID " +
                   " DO " +
                   " BEGIN " +
                   " DELETE FROM OBJECT_DT_TABLE WHERE FEATURE_ID=:FEATURE_ID; " +
                   " END " +
                   " DELETE FROM OBJECT_TABLE WHERE PROF_ID=:PROF_ID AND MODULE_TYPE=:MODULE_TYPE; " +
                   " suspend; " +
                   " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a procedure that adds one OBJECT_ID under a FEATURE_ID.
        /// </summary>
        public string SPOBJECT_DETAIL_PUT_DATA()
        {
            // It does not look for an existing pair, so repeated calls add repeated rows.
            // DETAILS_ID comes from the OBJECT_DT_TABLE trigger.
            string strSp = "CREATE PROCEDURE OBJECT_DETAIL_PUT_DATA( " +
                    " FEATURE_ID INTEGER, " +
                    " OBJECT_ID INTEGER) " +
                    " AS " +
                    " BEGIN " +
                    " INSERT INTO OBJECT_DT_TABLE (FEATURE_ID, OBJECT_ID) VALUES (:FEATURE_ID, :OBJECT_ID);" +
                    " SUSPEND; " +
                    " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a selectable procedure that lists the OBJECT_IDs stored under one FEATURE_ID,
        /// one row each, and no rows for an unknown FEATURE_ID.
        /// </summary>
        public string SPOBJECT_DT_GET_DETAILS()
        {
            string strSp = "CREATE PROCEDURE OBJECT_DT_GET_DETAILS(FEATURE_ID INTEGER) " +
                       " RETURNS " +
                       "(OBJECT_ID INTEGER) " +
                       " AS " +
                       " BEGIN " +
                       " FOR SELECT OBJECT_ID FROM OBJECT_DT_TABLE " +
                       " WHERE " +
                       " FEATURE_ID=:FEATURE_ID INTO :OBJECT_ID " +
                       " DO " +
                       " BEGIN " +
                       " SUSPEND; " +
                       " END " +
                       " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a selectable procedure that lists every OBJECT_TABLE row of one PROF_ID across
        /// all MODULE_TYPE values.
        /// </summary>
        public string SPOBJECT_GET_DETAILS()
        {
            // The FEATURE_ID in each row is the key that OBJECT_DT_GET_DETAILS takes to list that
            // row's detail OBJECT_IDs.
            string strSp = "CREATE PROCEDURE OBJECT_GET_DETAILS(  " +
                       " PROF_ID INTEGER) " +
                       " RETURNS " +
                       "(FEATURE_ID INTEGER, " +
                       "OBJECT_ID INTEGER, " +
                       "OBJECT_TYPE SMALLINT, " +
                       "MODULE_TYPE VARCHAR(50))" +
                       " AS" +
                       " BEGIN " +
                       " FOR SELECT " +
                       " FEATURE_ID, " +
                       " OBJECT_ID, " +
                       " OBJECT_TYPE, " +
                       " MODULE_TYPE " +
                       " FROM " +
                       " OBJECT_TABLE WHERE PROF_ID = :PROF_ID INTO " +
                       " :FEATURE_ID, " +
                       " :OBJECT_ID, " +
                       " :OBJECT_TYPE, " +
                       " :MODULE_TYPE " +
                       " DO " +
                       " BEGIN " +
                       " SUSPEND; " +
                       " END " +
                       " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a procedure that inserts one object assignment and reports a FEATURE_ID.
        /// </summary>
        public string SPOBJECT_PUT_DATA()
        {
            // The insert leaves FEATURE_ID to the trigger. The largest FEATURE_ID in the whole
            // table is then selected into the output and returned with one SUSPEND. For example,
            // if rows 1 to 7 exist and the generator gives the new row 8, the result is 8.
            string strSp = "CREATE PROCEDURE OBJECT_PUT_DATA( " +
                    " PROF_ID INTEGER, " +
                    " OBJECT_ID INTEGER, " +
                    " OBJECT_TYPE SMALLINT, " +
                    " MODULE_TYPE VARCHAR(50)) " +
                    " RETURNS " +
                    "(FEATURE_ID INTEGER)" +
                    " AS " +
                    " BEGIN " +
                    " /* OBJECT_TYPE=0 -> GROUP   " +
                    " OBJECT_TYPE=1 - > COMPUTERUSERID */ " +
                    " INSERT INTO OBJECT_TABLE (PROF_ID, OBJECT_ID, OBJECT_TYPE,MODULE_TYPE) VALUES( " +
                    " :PROF_ID, :OBJECT_ID, :OBJECT_TYPE,:MODULE_TYPE); " +
                    " SELECT MAX(FEATURE_ID) FROM OBJECT_TABLE INTO :FEATURE_ID; " +
                    " SUSPEND; " +
                    " END ";
            return strSp;
        }

        /// <summary>
        /// Returns a new body for the existing SETTINGS_PORTS_SET procedure.
        /// </summary>
        public string SPSETTINGS_PORT_SET()
        {
            // The UPDATE has no WHERE clause, so the three ports are written to every row of
            // SETTINGS_TABLE; if the table is empty, nothing is stored.
            string strSp = " ALTER PROCEDURE SETTINGS_PORTS_SET( " +
                       " CLIENT_PORT INTEGER,CONSOLE_PORT INTEGER, " +
                       " UPLOAD_PORT INTEGER ) " +
                       " AS " +
                       " BEGIN " +
                       " UPDATE SETTINGS_TABLE " +
                       " SET CLIENT_PORT=:CLIENT_PORT,CONSOLE_PORT=:CONSOLE_PORT,UPLOAD_PORT= :UPLOAD_PORT; " +
                       " SUSPEND; " +
                       " END";

            return strSp;
        }

        /// <summary>
        /// Returns a new body for GROUP_REMOVE_SHUTDOWN_SCH_PM, which deletes one shutdown schedule
        /// entry of a group.
        /// </summary>
        public string SPGROUP_REMOVE_SHUTDOWN_SCH_PM()
        {
            // After deleting the entry by GROUP_SCHEDULER_ID, it counts the entries left for
            // GROUP_ID and sets ENABLE_SHT_SCH to 0 in GROUP_SHUTDOWN_DETAILS when none remain.
            // For example, a group with two entries keeps the flag after the first removal and
            // loses it after the second. RET_VAL starts at 0 and becomes 1 once every statement
            // has run.
            string strSp = " ALTER PROCEDURE GROUP_REMOVE_SHUTDOWN_SCH_PM( " +
                    "  GROUP_SCHEDULER_ID INTEGER, " +
                    "  GROUP_ID INTEGER) "+
                    " RETURNS( " +
                    "  RET_VAL INTEGER) " +
                    " AS " +
                    " DECLARE VARIABLE GROUPID_COUNT INTEGER; " + 
                    " BEGIN " +
                    "  /* DELETES SCHEDULE SETTINGS OF A GROUP */ " +
                    "  RET_VAL=0; " +
                    "  DELETE FROM GROUP_SHT_SCHEDULER_TABLE " +
                    "  WHERE GROUP_SCHEDULER_ID = :GROUP_SCHEDULER_ID; " +
                    
                    "  /*for getting groupid from group_sht_scheduler_table*/" +
                    
                    "  SELECT COUNT(*) FROM GROUP_SHT_SCHEDULER_TABLE WHERE GROUP_ID=:GROUP_ID INTO :GROUPID_COUNT; " +
                    
                    "  IF(:GROUPID_COUNT=0)THEN " +
                    "  BEGIN\t" +
                    "  UPDATE GROUP_SHUTDOWN_DETAILS SET ENABLE_SHT_SCH = 0 WHERE GROUP_ID = :GROUP_ID; " +
                    "  END " +
                    
                    "  RET_VAL=1; " +
                    "  SUSPEND; " +
                    " END; ";

            return strSp;
        }

        /// <summary>
        /// Returns a selectable procedure that names a set of categories and marks each one as
        /// blocked or not blocked for one scheduler entry.
        /// </summary>
        public string SPCUSTOM_CATEGORY_GET_NAMES_BC()
        {
            // STRCATEGORY_IDS is inserted as text into the IN list of a dynamic SELECT run with
            // EXECUTE STATEMENT, so it must be a comma-separated id list of at most 20 characters;
            // '3,7' gives IN ( 3,7). For each category found, CUSTOM_CATEGORY_BLKLIST_TABLE rows
            // for the same GROUP_SCHEDULER_ID are counted. One or more gives 'Blocked' and 1, and
            // zero gives 'Not Blocked' and 0. An empty string leaves IN ( ), which is not valid
            // SQL.
            string strSp = "CREATE PROCEDURE CUSTOM_CATEGORY_GET_NAMES_BC( " +
                        "STRCATEGORY_IDS VARCHAR(20), " +
                        "GROUP_SCHEDULER_ID INTEGER)" +
                        " RETURNS (" +
                        "CATEGORY_NAME VARCHAR(350), " +
                        "CATEGORY_ID BIGINT, " +
                        "STR_BLOCKED_STATUS VARCHAR(50), " +
                        "BLOCKED_STATUS SMALLINT)" +
                        " AS " +
                        " DECLARE VARIABLE STRQUERY VARCHAR(2000);" +
                        " DECLARE VARIABLE CATEGORY_COUNT INTEGER;" +
                        " BEGIN " +
                        " STRQUERY='SELECT CATEGORY_NAME,CATEGORY_ID FROM CATEGORY_TABLE WHERE " +
                        " CATEGORY_ID IN ( '||STRCATEGORY_IDS||')';" +
                        " STR_BLOCKED_STATUS='';" +
                        " BLOCKED_STATUS=0;" +
                        " CATEGORY_COUNT=0;" +
                        " FOR EXECUTE STATEMENT (STRQUERY) INTO :CATEGORY_NAME,:CATEGORY_ID " +
                        " DO " +
                        " BEGIN " +
                        " SELECT COUNT(CATEGORY_ID) FROM CUSTOM_CATEGORY_BLKLIST_TABLE" +
                        " WHERE CATEGORY_ID = :CATEGORY_ID AND GROUP_SCHEDULER_ID =:GROUP_SCHEDULER_ID INTO :CATEGORY_COUNT;" +
                        " IF(CATEGORY_COUNT>=1)THEN" +
                        " BEGIN" +
                        " STR_BLOCKED_STATUS='Blocked';" +
                        " BLOCKED_STATUS=1;" +
                        " END" +
                        " ELSE IF(CATEGORY_COUNT=0) THEN" +
                        " BEGIN" +
                        " STR_BLOCKED_STATUS='Not Blocked';" +
                        " BLOCKED_STATUS=0;" +
                        " END" +
                        " SUSPEND;" +
                        " END " +
                        " END ";

            return strSp;
        }

        /// <summary>
        /// Returns a new body for OPERATOR_PUT, which adds an operator only when the name is not
        /// already taken.
        /// </summary>
        public string SPUPDATE_OPERATOR_PUT()
        {
            // The lines are joined with Environment.NewLine, so the procedure source keeps its
            // line breaks. The name check compares UPPER of both sides, so 'Admin' is refused when
            // 'ADMIN' exists, returning RET_VAL 0 and inserting nothing. A new row gets all-zero
            // strings in the five OPERATOR_OPERATIONS_* columns, CURRENT_DATE in CREATED_DATE and
            // LAST_ACCESSED, the literal 91 in DAYS_MORE, and returns RET_VAL 1.
            string strSp = " ALTER PROCEDURE OPERATOR_PUT( OPERATOR_NAME VARCHAR(90),OPERATOR_DESCRIPTION VARCHAR(50),OPERATOR_PASSWORD VARCHAR(256)," + Environment.NewLine +
                        " OPERATOR_PERMISSIONS INTEGER,OPERATOR_OPERATIONS VARCHAR(256),TREEVIEW_WIDTH INTEGER,ALIAS_WIDTH INTEGER,COMPUTER_WIDTH INTEGER, " + Environment.NewLine +
                        " IP_WIDTH INTEGER,  CONNECTION_WIDTH INTEGER,STATUS_WIDTH INTEGER)   RETURNS  ( RET_VAL INTEGER )   AS  " + Environment.NewLine +
                        " DECLARE VARIABLE OPCOUNT INTEGER;  " + Environment.NewLine +
                        " DECLARE VARIABLE OPERATOR_OPERATIONS_CW VARCHAR(255);  " + Environment.NewLine +
                        " DECLARE VARIABLE OPERATOR_OPERATIONS_AP VARCHAR(255);  " + Environment.NewLine +
                        " DECLARE VARIABLE OPERATOR_OPERATIONS_BC VARCHAR(255);  " + Environment.NewLine +
                        " DECLARE VARIABLE OPERATOR_OPERATIONS_BR VARCHAR(255);  " + Environment.NewLine +
                        " DECLARE VARIABLE OPERATOR_OPERATIONS_PM VARCHAR(255);  " + Environment.NewLine +
                        " BEGIN " + Environment.NewLine +
                        " OPERATOR_OPERATIONS_CW ='00000000';  " + Environment.NewLine +
                        " OPERATOR_OPERATIONS_AP ='000000000';  " + Environment.NewLine +
                        " OPERATOR_OPERATIONS_BC ='000000000000000000000000'; " + Environment.NewLine +
                        " OPERATOR_OPERATIONS_BR ='000000000000000000000';  " + Environment.NewLine +
                        " OPERATOR_OPERATIONS_PM ='000000';  " + Environment.NewLine +
                        " SELECT COUNT(OPERATOR_ID) FROM OPERATOR_TABLE WHERE UPPER(OPERATOR_NAME)=UPPER(:OPERATOR_NAME) INTO :OPCOUNT;  " + Environment.NewLine +
                        " IF (OPCOUNT=0) THEN " + Environment.NewLine +
                        " BEGIN " + Environment.NewLine +
                        " INSERT INTO OPERATOR_TABLE ( OPERATOR_NAME,OPERATOR_DESCRIPTION,OPERATOR_PASSWORD,OPERATOR_PERMISSIONS,OPERATOR_OPERATIONS,  " + Environment.NewLine +
                        " TREEVIEW_WIDTH, ALIAS_WIDTH,COMPUTER_WIDTH,IP_WIDTH,CONNECTION_WIDTH,STATUS_WIDTH,OPERATOR_OPERATIONS_CW,OPERATOR_OPERATIONS_AP,  " + Environment.NewLine +
                        " OPERATOR_OPERATIONS_BC,OPERATOR_OPERATIONS_BR,OPERATOR_OPERATIONS_PM,CREATED_DATE,DAYS_MORE,LAST_ACCESSED )  " + Environment.NewLine +
                        " VALUES ( :OPERATOR_NAME,:OPERATOR_DESCRIPTION,:OPERATOR_PASSWORD,:OPERATOR_PERMISSIONS,:OPERATOR_OPERATIONS,:TREEVIEW_WIDTH,  " + Environment.NewLine +
                        " :ALIAS_WIDTH, :COMPUTER_WIDTH,:IP_WIDTH,:CONNECTION_WIDTH,:STATUS_WIDTH,:OPERATOR_OPERATIONS_CW,:OPERATOR_OPERATIONS_AP,:OPERATOR_OPERATIONS_BC, " + Environment.NewLine +
                        " :OPERATOR_OPERATIONS_BR, :OPERATOR_OPERATIONS_PM,CURRENT_DATE,91,CURRENT_DATE );  " + Environment.NewLine +

                        " RET_VAL=1; " + Environment.NewLine +
                        " END " + Environment.NewLine +
                        " ELSE   " + Environment.NewLine +
                        " BEGIN  " + Environment.NewLine +
                        " RET_VAL=0; " + Environment.NewLine +
                        " END  " + Environment.NewLine +
                        " SUSPEND; " + Environment.NewLine +
                        " END ";

            return strSp;
        }

        /// <summary>
        /// Returns a new body for PROFILE_DETAILS_PUT_AP, which inserts or updates one profile's
        /// report settings.
        /// </summary>
        public string SPPROFILE_DETAILS_PUT_AP()
        {
            // PROF_ID starts at 0 and is overwritten only if a row with that PROFILE_ID exists, so
            // 0 leads to the INSERT and any other value to the UPDATE. IDLE_TIME is multiplied by
            // 60 before it is stored in IDLETIME, and PROFILE_GET_DETAILS_AP divides by 60 when
            // reading, so 5 is stored as 300 and read back as 5. The parameters IDLE_TIME and
            // TIME_SPAN map to the columns IDLETIME and TIMESPAN. NDAYS and FILE_OPERATIONS need
            // the columns from ALTER_TABLE_PROFILE_DETAILS_TABLE.
            string strSp = " ALTER PROCEDURE PROFILE_DETAILS_PUT_AP(    PROFILE_ID INTEGER,    REPORT_TYPE SMALLINT,    TOP_COUNT INTEGER," +
                            "   REPORT_MODE SMALLINT,    SORT_BY SMALLINT,    ORDER_TYPE VARCHAR(20),    IDLE_TIME_STATUS SMALLINT," +
                            "   DISPLAY_IDLETIME_URLS SMALLINT,    IDLE_TIME INTEGER,    REPORT_PERIOD SMALLINT,    START_DATE DATE,    END_DATE DATE," +
                            "   TIME_SPAN VARCHAR(255),    NDAYS INTEGER,    FILE_OPERATIONS VARCHAR(100))" +
                            " AS  " +
                            " DECLARE VARIABLE PROF_ID INTEGER;" +
                            " BEGIN  " +
                            "     /* Procedure body */    PROF_ID = 0;    SELECT PROFILE_ID FROM PROFILE_DETAILS_TABLE_AP WHERE PROFILE_ID = :PROFILE_ID INTO :PROF_ID; " +
                            "       IF (PROF_ID = 0) THEN" +
                            "   BEGIN     " +
                            "    INSERT INTO PROFILE_DETAILS_TABLE_AP (PROFILE_ID, REPORT_TYPE, TOP_COUNT," +
                            "REPORT_MODE,  SORT_BY, ORDER_TYPE, IDLE_TIME_STATUS,     " +
                            "    DISPLAY_IDLETIME_URLS,IDLETIME, REPORT_PERIOD, START_DATE, END_DATE, TIMESPAN,NDAYS,FILE_OPERATIONS) " +
                            "VALUES (:PROFILE_ID, :REPORT_TYPE, :TOP_COUNT,:REPORT_MODE,         :SORT_BY, :ORDER_TYPE," +
                            " :IDLE_TIME_STATUS,:DISPLAY_IDLETIME_URLS, :IDLE_TIME * 60, :REPORT_PERIOD, :START_DATE, :END_DATE, :TIME_SPAN, :NDAYS, :FILE_OPERATIONS);   " +
                            " END   ELSE    BEGIN "+
                            "     UPDATE PROFILE_DETAILS_TABLE_AP SET REPORT_TYPE = :REPORT_TYPE, TOP_COUNT = :TOP_COUNT,         " +
                            "REPORT_MODE=:REPORT_MODE,SORT_BY = :SORT_BY, ORDER_TYPE = :ORDER_TYPE, IDLE_TIME_STATUS = :IDLE_TIME_STATUS, " +
                            "        DISPLAY_IDLETIME_URLS= :DISPLAY_IDLETIME_URLS,IDLETIME = :IDLE_TIME * 60,         " +
                            "REPORT_PERIOD = :REPORT_PERIOD, START_DATE = :START_DATE, END_DATE = :END_DATE, TIMESPAN = :TIME_SPAN,          " +
                            "NDAYS= :NDAYS, FILE_OPERATIONS = :FILE_OPERATIONS WHERE PROFILE_ID = :PROF_ID;    END    SUSPEND;  END; " ;

            return strSp;
        }

        /// <summary>
        /// Returns a new body for PROFILE_GET_DETAILS_AP, which returns the stored report settings
        /// of one profile.
        /// </summary>
        public string SPPROFILE_GET_DETAILS_AP()
        {
            // IDLETIME / 60 undoes the multiplication done by PROFILE_DETAILS_PUT_AP, so minutes
            // go in and come back out. SUSPEND sits inside the FOR loop, so an unknown PROFILE_ID
            // yields no rows rather than a row of NULLs.
            string strSp = " ALTER PROCEDURE PROFILE_GET_DETAILS_AP(    PROFILE_ID INTEGER)  RETURNS(    REPORT_TYPE SMALLINT,    TOP_COUNT INTEGER," +
                            "    REPORT_MODE SMALLINT,    SORT_BY VARCHAR(20),    ORDER_TYPE VARCHAR(20),    IDLE_TIME_STATUS SMALLINT," +
                            "    DISPLAY_IDLETIME_URLS SMALLINT,    IDLE_TIME INTEGER,    REPORT_PERIOD SMALLINT,    START_DATE DATE,    END_DATE DATE, " +
                            "   TIME_SPAN VARCHAR(255),    NDAYS BIGINT,    FILE_OPERATIONS VARCHAR(500))  AS  BEGIN   " +
                            " /* Procedure body */    FOR SELECT    REPORT_TYPE,TOP_COUNT,REPORT_MODE,SORT_BY,ORDER_TYPE,    IDLE_TIME_STATUS,DISPLAY_IDLETIME_URLS,IDLETIME / 60,    " +
                            "REPORT_PERIOD,START_DATE,END_DATE,TIMESPAN,NDAYS,FILE_OPERATIONS   FROM    PROFILE_DETAILS_TABLE_AP WHERE PROFILE_ID = :PROFILE_ID INTO    :REPORT_TYPE,:TOP_COUNT,:REPORT_MODE," +
                            ":SORT_BY,:ORDER_TYPE,    :IDLE_TIME_STATUS,:DISPLAY_IDLETIME_URLS,:IDLE_TIME,    :REPORT_PERIOD,:START_DATE,:END_DATE," +
                            ":TIME_SPAN,:NDAYS,:FILE_OPERATIONS     DO    BEGIN         SUSPEND;    END  END; " ;

            return strSp;
        }

        /// <summary>
        /// Returns a new body for USB_FILE_OPERATIONS_PCMODE_AP, a USB file activity report read
        /// through GROUP_PC_VIEW and built as dynamic SQL.
        /// </summary>
        public string SPUSB_FILE_OPERATIONS_PCMODE_AP()
        {
            // The base query joins GROUP_PC_VIEW, DEVICE_LOG_TABLE and USB_FILE_TABLE and appends
            // STRCONDITION unchanged, so that text must begin with its own connector such as AND.
            // Each non-empty day parameter is wrapped in parentheses and joined with OR, Monday to
            // Saturday and then Sunday; Monday 'A' and Friday 'B' give ' AND((A) OR (B))', and
            // all-empty days add nothing. A FILE_OPERATIONS value other than 'ALL' is appended as
            // a separate condition in parentheses, followed by ORDER BY ORDER_TYPE STRSORT. Codes
            // 0 to 4 get labels; any other code gives NULL.
            string strSp = "ALTER PROCEDURE USB_FILE_OPERATIONS_PCMODE_AP(    STRCONDITION VARCHAR(32000),    STRSUNDAY VARCHAR(1300),    " +
                           "STRMONDAY VARCHAR(1300),    STRTUESDAY VARCHAR(1300),    STRWEDNESDAY VARCHAR(1300),    STRTHURSDAY VARCHAR(1300)," +
                           "    STRFRIDAY VARCHAR(1300),    STRSATURDAY VARCHAR(1300),    STRSORT VARCHAR(5),    ORDER_TYPE VARCHAR(20),    FILE_OPERATIONS VARCHAR(500))" +
                           "  RETURNS(    GROUPPARENT VARCHAR(300),    COMPUTERGROUPNAME VARCHAR(300),    COMPUTERNAME VARCHAR(255)," +
                           "    USERNAME VARCHAR(255),    COMPUTER_ALIAS VARCHAR(300),    DEVICE_NAME VARCHAR(300),    USB_DRIVE VARCHAR(300)," +
                           "    FILE_NAME VARCHAR(500),    FILE_SIZE VARCHAR(20),    FILE_PATH VARCHAR(2000),    FILE_OPERATION VARCHAR(500)," +
                           "    FILE_TYPE VARCHAR(25),    FILE_OLDNAME VARCHAR(100),    FILE_DATE TIMESTAMP,    FILE_TIME TIMESTAMP," +
                           "    DEVICE_CONNECTED SMALLINT,    ACCESS_TIME TIMESTAMP,    ACCESS_DURATION INTEGER,    DEVICE_APR_ID VARCHAR(830))" +
                           "  AS  DECLARE VARIABLE STR VARCHAR(32000);  DECLARE VARIABLE STRTIME VARCHAR(10000);  BEGIN        " +
                           " STRTIME = '';       STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS '         " +
                           " || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, COMPUTER_ALIAS, '         " +
                           " || ' DEVICE_NAME,  USB_DRIVE,FILE_NAME,FILE_SIZE,FILE_PATH, '         || ' CASE FILE_OPERATION WHEN 0 THEN ''Created'' WHEN 1 THEN ''Deleted'' WHEN 2 THEN ''Write'' " +
                           " \t\tWHEN 3 THEN ''Renamed-old file'' WHEN 4 THEN ''Renamed-new file'' END AS FILE_OPERATION,'         " +
                           " || ' CASE FILE_TYPE WHEN 0 THEN ''File'' WHEN 1 THEN ''Folder'' END AS FILE_TYPE, '         " +
                           " || ' FILE_OLD AS FILE_OLDNAME ,FILE_TIME AS FILE_DATE , FILE_TIME AS FILE_TIME,DEVICE_CONNECTED,ACCESS_TIME,'         " +
                           " ||  'ACCESS_DURATION,UFT.DEVICE_APR_ID AS DEVICE_APR_ID '         " +
                           " || ' FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT , USB_FILE_TABLE UFT '         " +
                           " || ' WHERE UFT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '         " +
                           " || ' AND DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '         " +
                           " || ' AND UFT.DEVICE_APR_ID=DLT.DEVICE_APR_ID '|| :STRCONDITION;         " +
                           " STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);       " +
                           " STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);       " +
                           " STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);       " +
                           " STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);       " +
                           " STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);       " +
                           " STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);       " +
                           " STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);         " +
                           " IF (STRTIME <> '') THEN       BEGIN            STR = STR || ' AND(' || STRTIME || ')';       END              " +
                           " IF(FILE_OPERATIONS <> 'ALL') THEN       BEGIN       \t  \t\tSTR = STR|| ' AND ('|| :FILE_OPERATIONS || ')' ;       END " +
                           " STR = STR || ' ORDER BY ' || :ORDER_TYPE || ' ' || :STRSORT;         " +
                           " FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,       :COMPUTERGROUPNAME,       :COMPUTERNAME,       :USERNAME," +
                           "       :COMPUTER_ALIAS,       :DEVICE_NAME,       :USB_DRIVE,       :FILE_NAME,       :FILE_SIZE,       :FILE_PATH," +
                           "       :FILE_OPERATION,       :FILE_TYPE,       :FILE_OLDNAME,       :FILE_DATE,       :FILE_TIME,       :DEVICE_CONNECTED," +
                           "       :ACCESS_TIME,       :ACCESS_DURATION,       :DEVICE_APR_ID        DO      BEGIN        SUSPEND;      END  END ";

            return strSp;
        }

        /// <summary>
        /// Returns a new body for USB_FILE_OPERATIONS_USERMODE_AP, the same dynamic report as the
        /// PC-mode procedure but read through GROUP_USER_VIEW.
        /// </summary>
        public string SPUSB_FILE_OPERATIONS_USERMODE_AP()
        {
            // STRCONDITION, the day filters and the ordering are assembled exactly as in
            // USB_FILE_OPERATIONS_PCMODE_AP. FILE_OPERATIONS other than 'ALL' is wrapped as
            // UFT.FILE_OPERATION = value, so it must be a single code such as 2. Only codes 0 to 3
            // get labels here, so 4 and above come back NULL. The output columns are narrower, for
            // example FILE_NAME VARCHAR(100), so a longer value raises a truncation error when
            // fetched.
            string strSp = " ALTER PROCEDURE USB_FILE_OPERATIONS_USERMODE_AP(    STRCONDITION VARCHAR(32000),    STRSUNDAY VARCHAR(1300)," +
                           "    STRMONDAY VARCHAR(1300),    STRTUESDAY VARCHAR(1300),    STRWEDNESDAY VARCHAR(1300)," +
                           "    STRTHURSDAY VARCHAR(1300),    STRFRIDAY VARCHAR(1300),    STRSATURDAY VARCHAR(1300)," +
                           "    STRSORT VARCHAR(20),    ORDER_TYPE VARCHAR(20),    FILE_OPERATIONS VARCHAR(20))  RETURNS(    GROUPPARENT VARCHAR(100)," +
                           "    COMPUTERGROUPNAME VARCHAR(100),    COMPUTERNAME VARCHAR(63),    USERNAME VARCHAR(192),    COMPUTER_ALIAS VARCHAR(63)," +
                           "    DEVICE_NAME VARCHAR(250),    USB_DRIVE VARCHAR(10),    FILE_NAME VARCHAR(100),    FILE_SIZE VARCHAR(20),    FILE_PATH VARCHAR(255)," +
                           "    FILE_OPERATION VARCHAR(25),    FILE_TYPE VARCHAR(25),    FILE_OLDNAME VARCHAR(100),    FILE_DATE TIMESTAMP,    FILE_TIME TIMESTAMP," +
                           "    DEVICE_CONNECTED SMALLINT,    ACCESS_TIME TIMESTAMP,    ACCESS_DURATION INTEGER,    DEVICE_APR_ID VARCHAR(830))  AS  " +
                           "DECLARE VARIABLE STR VARCHAR(32000);  DECLARE VARIABLE STRTIME VARCHAR(10000);  BEGIN        " +
                           "STRTIME = '';       STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW WHERE GROUP_ID=PARENT_ID) AS '         " +
                           "|| ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, COMPUTER_ALIAS, '         || ' DEVICE_NAME,  " +
                           "USB_DRIVE,FILE_NAME,FILE_SIZE,FILE_PATH, '        || ' CASE FILE_OPERATION WHEN 0 THEN ''Create'' WHEN 1 THEN ''Delete'' WHEN 2 THEN ''Write'' WHEN 3 THEN ''Rename'' END AS FILE_OPERATION, " +
                           "CASE FILE_TYPE WHEN 0 THEN ''File'' WHEN 1 THEN ''Folder'' END AS FILE_TYPE, '         " +
                           "|| ' FILE_OLD AS FILE_OLDNAME ,FILE_TIME AS FILE_DATE , FILE_TIME AS FILE_TIME,DEVICE_CONNECTED,ACCESS_TIME,ACCESS_DURATION,UFT.DEVICE_APR_ID AS DEVICE_APR_ID '         " +
                           "|| ' FROM GROUP_USER_VIEW GV, DEVICE_LOG_TABLE DLT , USB_FILE_TABLE UFT '         " +
                           "|| ' WHERE UFT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '         " +
                           "|| ' AND DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '         " +
                           "|| ' AND UFT.DEVICE_APR_ID=DLT.DEVICE_APR_ID '|| :STRCONDITION;         " +
                           "STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);       " +
                           "STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);       " +
                           "STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);       " +
                           "STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);       " +
                           "STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);       " +
                           "STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);       " +
                           "STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);         " +
                           "IF (STRTIME <> '') THEN       BEGIN            STR = STR || ' AND(' || STRTIME || ')';       END              " +
                           "IF(FILE_OPERATIONS <> 'ALL') THEN       BEGIN       \t  \t\tSTR = STR|| ' AND (UFT.FILE_OPERATION= '|| :FILE_OPERATIONS || ')' ;       END" +
                           "        STR = STR || ' ORDER BY ' || :ORDER_TYPE || ' ' || :STRSORT;         " +
                           "FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,       :COMPUTERGROUPNAME,       :COMPUTERNAME,       :USERNAME,       :COMPUTER_ALIAS,       :DEVICE_NAME,       :USB_DRIVE,       :FILE_NAME,       :FILE_SIZE,       :FILE_PATH,       :FILE_OPERATION,       :FILE_TYPE,       :FILE_OLDNAME,       :FILE_DATE,       :FILE_TIME,       :DEVICE_CONNECTED,       :ACCESS_TIME,       :ACCESS_DURATION,       :DEVICE_APR_ID      DO      BEGIN        SUSPEND;      END  END; ";

            return strSp;
        }

        /// <summary>
        /// Returns a procedure that counts the USB_FILE_TABLE rows identical to a given file event.
        /// </summary>
        public string SPUSB_FILE_TABLE_FILE_EXIST_AP()
        {
            // COMPUTER_USER_ID is first resolved from COMPUTERID and USERID; if no pair matches,
            // it stays NULL and the count is 0. The count then needs an exact match on device id,
            // file name, operation, time and user, with FILETIME passed as text and converted for
            // the comparison with FILE_TIME. A FILE_COUNT above 0 means the same event is already
            // stored.
            string strSp = " CREATE PROCEDURE USB_FILE_TABLE_FILE_EXIST_AP(    APRID VARCHAR(150),    FILENAME VARCHAR(300),    FILEOPERATION SMALLINT," +
                           "    FILETIME VARCHAR(200),    USERID BIGINT,    COMPUTERID BIGINT)  RETURNS(    FILE_COUNT INTEGER)  AS  " +
                           "DECLARE VARIABLE COMPUTER_USER_ID BIGINT;  BEGIN    " +
                           "/* Procedure body */    SELECT COMPUTER_USER_ID FROM COMPUTER_USER_TABLE     " +
                           "WHERE COMPUTER_ID=:COMPUTERID  AND USER_ID= :USERID     INTO :COMPUTER_USER_ID;      " +
                           "  SELECT COUNT(USB_FILE_ID)  FROM USB_FILE_TABLE     " +
                           "WHERE USB_FILE_TABLE.DEVICE_APR_ID = :APRID AND USB_FILE_TABLE.FILE_NAME = :FILENAME     " +
                           "AND USB_FILE_TABLE.FILE_OPERATION = :FILEOPERATION AND USB_FILE_TABLE.FILE_TIME = :FILETIME     " +
                           "AND USB_FILE_TABLE.COMPUTER_USER_ID = :COMPUTER_USER_ID     INTO :FILE_COUNT;        SUSPEND;  END; ";

            return strSp;
        }

        /// <summary>
        /// Returns a new body for USB_FILE_PUT_AP, which stores one USB file event.
        /// </summary>
        public string SPUSB_FILE_PUT_AP()
        {
            // The computer and user ids are first mapped to COMPUTER_USER_ID, which stays NULL for
            // an unmatched pair. FILE_TIME arrives as text and is cast to TIMESTAMP, so an
            // unparsable string raises an error before the insert runs. The column widths set by
            // the ALTER_COLUMN_*_USB_FILE_TABLE methods limit what can be stored.
            string strSp = " ALTER PROCEDURE USB_FILE_PUT_AP(    USB_DRIVE VARCHAR(10),    USER_ID INTEGER,    COMPUTER_ID INTEGER," +
                           "    FILE_NAME VARCHAR(2000),    FILE_OPERATION VARCHAR(25),    FILE_TIME VARCHAR(50),    FILE_SIZE VARCHAR(20)," +
                           "    FILE_OLD VARCHAR(100),    FILE_TYPE SMALLINT,    FILE_PATH VARCHAR(2500),    FILE_EXT VARCHAR(100)," +
                           "    DEVICE_APR_ID VARCHAR(830))  AS  DECLARE VARIABLE COMPUTER_USER_ID INTEGER;  DECLARE VARIABLE FILETIME TIMESTAMP;" +
                           "  BEGIN  " +
                           "SELECT COMPUTER_USER_ID FROM COMPUTER_USER_TABLE WHERE COMPUTER_ID=:COMPUTER_ID    AND USER_ID= :USER_ID INTO :COMPUTER_USER_ID;   " +
                           "FILETIME = CAST(:FILE_TIME as TIMESTAMP);    INSERT INTO USB_FILE_TABLE  (    USB_DRIVE,    COMPUTER_USER_ID,    FILE_NAME ,    FILE_OPERATION," +
                           "   FILE_TIME ,    FILE_SIZE,    FILE_OLD,    FILE_TYPE,    FILE_PATH,    FILE_EXT,    DEVICE_APR_ID  )  VALUES  ( " +
                           "  :USB_DRIVE,    :COMPUTER_USER_ID ,    :FILE_NAME ,    :FILE_OPERATION ,    :FILETIME ,    :FILE_SIZE,    :FILE_OLD," +
                           "    :FILE_TYPE,    :FILE_PATH,    :FILE_EXT,    :DEVICE_APR_ID  );   SUSPEND;  END; ";

            return strSp;
        }

        /// <summary>
        /// Returns an UPDATE with no WHERE clause that sets ENABLE_USB_REPORT to 1 on every
        /// GROUP_SETTINGS_TABLE row. Rows inserted later by the GROUP_PUT_SETTINGS body from
        /// ALTER_TRIGGER_GROUP_PUT_SETTINGS get 1 as well.
        /// </summary>
        public string QRY_ENABLE_USB_TRACK()
        {
            string strName = "UPDATE GROUP_SETTINGS_TABLE SET ENABLE_USB_REPORT =1";
            return strName;
        }

        /// <summary>
        /// Returns a procedure that counts DEVICELIST_TABLE rows whose PRODUCT_ID equals PRODUCTID,
        /// ignoring case by comparing UPPER of both sides.
        /// </summary>
        public string SPDEVICELIST_TABLE_COUNT()
        {
            // With no SUSPEND, it is run with EXECUTE PROCEDURE and returns one COUNT_PRODUCTID.
            // The preset 0 is replaced by the COUNT, which is also 0 when nothing matches.
            string strSp = " CREATE PROCEDURE GET_DEVICELIST_COUNT(PRODUCTID VARCHAR(500))  RETURNS(COUNT_PRODUCTID INTEGER)  AS  BEGIN  " +
                            "COUNT_PRODUCTID = 0;  SELECT COUNT(*) FROM DEVICELIST_TABLE DLT WHERE UPPER(DLT.PRODUCT_ID) = UPPER(:PRODUCTID)  INTO :COUNT_PRODUCTID;  END; ";
            return strSp;
        }

        /// <summary>
        /// Returns a procedure that counts DEVICE_LOG_TABLE rows whose DEVICE_APR_ID equals APR_ID,
        /// ignoring case by comparing UPPER of both sides.
        /// </summary>
        public string SPDEVICELOG_TABLE_COUNT()
        {
            // Like GET_DEVICELIST_COUNT, it has no SUSPEND and returns a single value, here as
            // BIGINT, which is 0 when nothing matches.
            string strSp = " CREATE PROCEDURE GET_DEVICELOG_COUNT(APR_ID VARCHAR(500))  RETURNS(COUNT_APRID BIGINT)  AS  BEGIN  " +
                            "COUNT_APRID =0;  SELECT COUNT(*) FROM DEVICE_LOG_TABLE DLT1 WHERE UPPER(DLT1.DEVICE_APR_ID) = UPPER(:APR_ID)  INTO :COUNT_APRID;  END; ";
            return strSp;
        }

        /// <summary>
        /// Returns a procedure that reports whether a profile name is in use. RECREATE replaces the
        /// procedure if it exists and creates it otherwise.
        /// </summary>
        public string SPCHECK_PROFILENAME_EXIST()
        {
            // VAR starts at 0 and receives the PROFILE_ID of the row whose name matches
            // case-insensitively, so 0 means the name is free. For example, 'sales' finds 'Sales'
            // with id 12 and returns 12. If several names match, the singleton SELECT raises an
            // error. The lines are separated with Environment.NewLine.
            string strSp = " RECREATE PROCEDURE PROFILE_NAME_EXIST( PROF_NAME VARCHAR(100)) " +
                            Environment.NewLine + " RETURNS(VAR BIGINT) " +
                            Environment.NewLine + " AS " +
                            Environment.NewLine + " BEGIN " +
                            Environment.NewLine + " VAR = 0; " +
                            Environment.NewLine + " BEGIN " +
                            Environment.NewLine + " SELECT PROFILE_ID FROM REPORT_PROFILE_TABLE WHERE  " +
                            Environment.NewLine + " UPPER(PROFILE_NAME) =UPPER( :PROF_NAME) " +
                            Environment.NewLine + " INTO :VAR; " +
                            Environment.NewLine + " END " +
                            Environment.NewLine + " SUSPEND; " +
                            Environment.NewLine + " END;";
            return strSp;
        }

        /// <summary>
        /// Returns a procedure that renames one profile by PROFILE_ID; RECREATE replaces it if it
        /// exists and creates it otherwise.
        /// </summary>
        public string SPPUT_PROFILENAME()
        {
            // An unknown PROF_ID updates no row and raises no error. The new name is not checked
            // for duplicates here; PROFILE_NAME_EXIST performs that lookup.
            string strSp = " RECREATE PROCEDURE PROFILE_PUT_PROFILENAME(PROF_ID BIGINT ," + Environment.NewLine +
                            " PROF_NAME VARCHAR(100)) " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " UPDATE REPORT_PROFILE_TABLE SET PROFILE_NAME =:PROF_NAME " + Environment.NewLine +
                            " WHERE  PROFILE_ID  =:PROF_ID  ; " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " SUSPEND; " + Environment.NewLine +
                            " END; ";
            return strSp;
        }

        /// <summary>
        /// Returns a procedure, replaced if it exists and created otherwise, that reports one
        /// computer's name, connection status and last upload details.
        /// </summary>
        public string SPUPLOAD_GET_COMPUTER_BY_BYID()
        {
            // COMPUTER_TABLE is joined to REPORTER_TABLE rows with OBJECT_TYPE 1 whose OBJECT_ID
            // equals the computer id. One SUSPEND returns a single row. If no reporter row
            // matches, all outputs stay NULL, and more than one distinct match raises a singleton
            // SELECT error.
            string strSp = " RECREATE PROCEDURE UPLOAD_GET_COMPUTERS_BR_BYID(COMPUTERID BIGINT) RETURNS (" +
                           "  COMPUTER_ID INTEGER, COMPUTER_NAME VARCHAR(70),CONNECTION_STATUS SMALLINT, " +
                           " UPLOAD_MESSAGE VARCHAR(255), LAST_UPLOAD_TIME TIMESTAMP) " +
                           " AS " +
                           " BEGIN" +
                           "  SELECT DISTINCT CT.COMPUTER_ID, CT.COMPUTER_NAME,CT.CONNECTION_STATUS, " +
                           " RT.UPLOAD_MESSAGE,RT.LAST_UPLOADED_TIME FROM COMPUTER_TABLE CT,REPORTER_TABLE RT " +
                           " WHERE RT.OBJECT_TYPE=1 " +
                           " AND  RT.OBJECT_ID = CT.COMPUTER_ID  " +
                           " AND CT.COMPUTER_ID = :COMPUTERID " +
                           " INTO :COMPUTER_ID, :COMPUTER_NAME, :CONNECTION_STATUS, " +
                           " :UPLOAD_MESSAGE, :LAST_UPLOAD_TIME; " +
                           " SUSPEND; " +
                           " END";
            
            return strSp;
        }
    }
}
