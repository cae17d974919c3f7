/*
 * Builds the SQL text for one database upgrade step. Every method here returns a single Firebird
 * DDL statement as a string, with its lines joined by Environment.NewLine, and none of them opens
 * a connection or runs anything. Three methods redefine existing procedures with ALTER PROCEDURE.
 * The rest add a column, new procedures and a trigger with ALTER TABLE, CREATE PROCEDURE and
 * CREATE TRIGGER. The statement from GROUP_SETTINGS_TABLE_ENABLE_DEVICE_REPORT must run before the
 * two group device report procedures and the GROUP_PUT_SETTINGS trigger are created, since all
 * three name the column it adds; and because CREATE fails on an existing object, those scripts can
 * each succeed only once per database.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa
{
    public partial class clsUpgrade_4_1_0_5
    {
        /// <summary>
        /// Returns the ALTER PROCEDURE script that redefines OPERATOR_PUT. A newly inserted
        /// operator row now also gets starting values for the five OPERATOR_OPERATIONS_ suffixed
        /// columns (CW, AP, BC, BR, PM), even though the parameter list carries no values for those
        /// columns.
        /// </summary>
        public string OPERATOR_PUT()
        {
            // The name check applies UPPER to both sides, so names that differ only in letter case
            // count as duplicates. For example, if a row named "Admin" exists, a call with "ADMIN"
            // gives OPCOUNT=1, skips the insert and returns RET_VAL=0. Only when OPCOUNT is 0 does
            // the insert run and set RET_VAL to 1. The five suffixed variables are set to fixed
            // runs of zero characters before the check and are written only by the insert, so an
            // existing operator's row is never changed here. SUSPEND hands the single RET_VAL row
            // back to a caller that selects from the procedure.
            return " ALTER PROCEDURE OPERATOR_PUT(  " + Environment.NewLine +
                    "   OPERATOR_NAME VARCHAR(90) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   OPERATOR_DESCRIPTION VARCHAR(50) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   OPERATOR_PASSWORD VARCHAR(256) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   OPERATOR_PERMISSIONS INTEGER,  " + Environment.NewLine +
                    "   OPERATOR_OPERATIONS VARCHAR(256) CHARACTER SET NONE,  " + Environment.NewLine +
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
                    "  OPERATOR_OPERATIONS_AP ='000000';  " + Environment.NewLine +
                    "  OPERATOR_OPERATIONS_BC ='0000000000000000000000';  " + Environment.NewLine +
                    "  OPERATOR_OPERATIONS_BR ='0000000000000000';  " + Environment.NewLine +
                    "  OPERATOR_OPERATIONS_PM ='0000';  " + Environment.NewLine +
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
                    "     OPERATOR_OPERATIONS_PM  " + Environment.NewLine +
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
                    "     :OPERATOR_OPERATIONS_PM  " + Environment.NewLine +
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
                    "END;";
        }

        /// <summary>
        /// Returns the ALTER PROCEDURE script for DEVICE_BLOCK_GET_BLOCK_MSG_AP. The procedure
        /// picks a block message for an object from the INC_AP value in the COMPUTER_FEATURES row
        /// whose COMPUTER_ID equals OBJECT_ID, and in one case falls through to the message stored
        /// in DEVICE_BLOCK_TABLE.
        /// </summary>
        public string DEVICE_BLOCK_GET_BLOCK_MSG_AP()
        {
            // The INC_AP lookup ignores OBJECT_TYPE. Value 1 returns the fixed license text, value
            // 2 returns 'None' without reading DEVICE_BLOCK_TABLE, and only value 0 goes on to
            // that table. For 0, a missing (OBJECT_ID, OBJECT_TYPE) row is first inserted with
            // 'None' so that the singleton SELECT after it has a row to read. A first call for
            // object 7, type 1 therefore creates that row and returns 'None', and later calls
            // return whatever message has since been stored there. With no features row, INC_VALUE
            // keeps its initial NULL, no branch matches, and RET_BLOCK_MSG comes back NULL; any
            // other INC_AP value also gives NULL.
            return " ALTER PROCEDURE DEVICE_BLOCK_GET_BLOCK_MSG_AP(  " + Environment.NewLine +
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
                    " /*RET_BLOCK_MSG='Win 2003 Server is not supported for AccessPatrol!';*/  " + Environment.NewLine +
                    " RET_BLOCK_MSG='None';  " + Environment.NewLine +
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
                    "END;";
        }

        /// <summary>
        /// Returns the ALTER PROCEDURE script for DEVICE_PUT_LIST_AP. The procedure records a
        /// device by PRODUCT_ID in DEVICELIST_TABLE, inserting it when the product is unknown and
        /// otherwise refreshing the stored computer, type and last-connected time.
        /// </summary>
        public string DEVICE_PUT_LIST_AP()
        {
            // The existence count compares UPPER on both sides. For a new product, IS_RECEIVED=0
            // stores only the id, description and type, with no COMPUTER_ID or LAST_CONNECTED
            // supplied. Any other value, including NULL (since NULL=0 is not true), also stores
            // the computer and CURRENT_TIMESTAMP. After an insert, the new DEVICELIST_ID (say 42)
            // is read back into RET_VAL. For a known product, the UPDATE overwrites COMPUTER_ID,
            // DEVICE_TYPE and LAST_CONNECTED whatever IS_RECEIVED is, leaves PRODUCT_DESC as first
            // stored, and RET_VAL stays at its initial 0.
            return " ALTER PROCEDURE DEVICE_PUT_LIST_AP(  " + Environment.NewLine +
                    "   COMPUTER_ID INTEGER,  " + Environment.NewLine +
                    "   PRODUCT_ID VARCHAR(50) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   PRODUCT_DESC VARCHAR(150) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   DEVICE_TYPE SMALLINT,  " + Environment.NewLine +
                    "   IS_RECEIVED SMALLINT)  " + Environment.NewLine +
                    " RETURNS(  " + Environment.NewLine +
                    "   RET_VAL INTEGER)  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " DECLARE VARIABLE DEVICE_COUNT INTEGER;  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    "     " + Environment.NewLine +
                    "   DEVICE_COUNT = 0;  " + Environment.NewLine +
                    "   RET_VAL = 0;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "   SELECT COUNT(*) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) = UPPER(:PRODUCT_ID) INTO :DEVICE_COUNT;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "   IF (DEVICE_COUNT = 0) THEN  " + Environment.NewLine +
                    "   BEGIN  " + Environment.NewLine +
                    "        IF (IS_RECEIVED = 0) THEN  " + Environment.NewLine +
                    "        BEGIN  " + Environment.NewLine +
                    "             INSERT INTO DEVICELIST_TABLE(PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE)  " + Environment.NewLine +
                    "             VALUES(:PRODUCT_ID, :PRODUCT_DESC, :DEVICE_TYPE);  " + Environment.NewLine +
                    "        END  " + Environment.NewLine +
                    "        ELSE  " + Environment.NewLine +
                    "        BEGIN  " + Environment.NewLine +
                    "             INSERT INTO DEVICELIST_TABLE(PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE, COMPUTER_ID, LAST_CONNECTED)  " + Environment.NewLine +
                    "             VALUES(:PRODUCT_ID, :PRODUCT_DESC, :DEVICE_TYPE, :COMPUTER_ID, CURRENT_TIMESTAMP);  " + Environment.NewLine +
                    "        END  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "        SELECT DEVICELIST_ID FROM DEVICELIST_TABLE WHERE PRODUCT_ID = :PRODUCT_ID INTO :RET_VAL;  " + Environment.NewLine +
                    "   END  " + Environment.NewLine +
                    "   ELSE  " + Environment.NewLine +
                    "   BEGIN  " + Environment.NewLine +
                    "        UPDATE DEVICELIST_TABLE SET COMPUTER_ID = :COMPUTER_ID, DEVICE_TYPE = :DEVICE_TYPE, LAST_CONNECTED =  " + Environment.NewLine +
                    "        CURRENT_TIMESTAMP WHERE PRODUCT_ID = :PRODUCT_ID;  " + Environment.NewLine +
                    "   END  " + Environment.NewLine +
                    "   SUSPEND;  " + Environment.NewLine +
                    " END;";
        }

        /// <summary>
        /// Returns the CREATE PROCEDURE script for OPERATOR_SET_AP_DEFAULT. The procedure
        /// overwrites OPERATOR_OPERATIONS_AP for one operator with the given string and returns no
        /// value; an OPERATOR_ID that matches no row updates nothing and raises no error.
        /// </summary>
        public string OPERATOR_SET_AP_DEFAULT()
        {
            // The parameter is VARCHAR(255), the same length as the AP variable that OPERATOR_PUT
            // uses when it creates an operator. A longer string is rejected by the engine with a
            // string truncation error when the procedure is called, rather than being cut short.
            return " CREATE PROCEDURE OPERATOR_SET_AP_DEFAULT(  " + Environment.NewLine +
                    "  OPERATOR_ID INTEGER,  " + Environment.NewLine +
                    "  OPERATOR_PERMISSIONS_AP VARCHAR(255) CHARACTER SET NONE  " + Environment.NewLine +
                    " )  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " UPDATE OPERATOR_TABLE  " + Environment.NewLine +
                    " SET OPERATOR_OPERATIONS_AP=:OPERATOR_PERMISSIONS_AP WHERE OPERATOR_ID=:OPERATOR_ID;  " + Environment.NewLine +
                    " SUSPEND;  " + Environment.NewLine +
                    " END";
        }

        /// <summary>
        /// Returns the ALTER TABLE statement that adds the ENABLE_DEVICE_REPORT flag to
        /// GROUP_SETTINGS_TABLE. GROUP_GET_ENABLE_DEVICE_REPORT, GROUP_SET_ENABLE_DEVICE_REPORT and
        /// the GROUP_PUT_SETTINGS trigger all name this column, so this statement has to run before
        /// any of them is created.
        /// </summary>
        public string GROUP_SETTINGS_TABLE_ENABLE_DEVICE_REPORT()
        {
            // DEFAULT 1 applies only to inserts that leave the column out. The GROUP_PUT_SETTINGS
            // trigger names the column explicitly, so rows it creates take the parent's value,
            // which may be NULL, instead of 1. Running this statement a second time fails because
            // the column already exists.
            return "ALTER TABLE GROUP_SETTINGS_TABLE ADD ENABLE_DEVICE_REPORT SMALLINT DEFAULT 1;";
        }

        /// <summary>
        /// Returns the CREATE PROCEDURE script for GROUP_GET_ENABLE_DEVICE_REPORT, a selectable
        /// procedure whose output is read with SELECT FROM rather than EXECUTE PROCEDURE.
        /// </summary>
        public string GROUP_GET_ENABLE_DEVICE_REPORT()
        {
            // The FOR SELECT loop emits one row through SUSPEND for each settings row of GROUP_ID.
            // A group with no settings row therefore yields an empty result instead of a single
            // NULL row, and a group with two settings rows would yield two rows.
            return " CREATE PROCEDURE GROUP_GET_ENABLE_DEVICE_REPORT(  " + Environment.NewLine +
                    "   GROUP_ID INTEGER)  " + Environment.NewLine +
                    " RETURNS(  " + Environment.NewLine +
                    "   ENABLE_DEVICE_REPORT SMALLINT)  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    "       FOR SELECT ENABLE_DEVICE_REPORT FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :GROUP_ID  " + Environment.NewLine +
                    "       INTO :ENABLE_DEVICE_REPORT  " + Environment.NewLine +
                    "       DO  " + Environment.NewLine +
                    "       BEGIN  " + Environment.NewLine +
                    "           SUSPEND;  " + Environment.NewLine +
                    "       END  " + Environment.NewLine +
                    " END;";
        }

        /// <summary>
        /// Returns the CREATE PROCEDURE script for GROUP_SET_ENABLE_DEVICE_REPORT, which writes the
        /// same column that GROUP_GET_ENABLE_DEVICE_REPORT reads.
        /// </summary>
        public string GROUP_SET_ENABLE_DEVICE_REPORT()
        {
            // The UPDATE changes only existing settings rows. When GROUP_ID has no row in
            // GROUP_SETTINGS_TABLE, the call succeeds and nothing is stored, so this procedure can
            // change the flag but never create it. The value is written as given, with no check
            // that it is 0 or 1.
            return " CREATE PROCEDURE GROUP_SET_ENABLE_DEVICE_REPORT(  " + Environment.NewLine +
                    "   GROUP_ID INTEGER,  " + Environment.NewLine +
                    "   ENABLE_DEVICE_REPORT SMALLINT)  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    "          UPDATE GROUP_SETTINGS_TABLE  " + Environment.NewLine +
                    "          SET  " + Environment.NewLine +
                    "          ENABLE_DEVICE_REPORT=:ENABLE_DEVICE_REPORT  " + Environment.NewLine +
                    "          WHERE  " + Environment.NewLine +
                    "          GROUP_ID = :GROUP_ID;  " + Environment.NewLine +
                    " SUSPEND;  " + Environment.NewLine +
                    " END;";
        }

        /// <summary>
        /// Returns the CREATE TRIGGER script for GROUP_PUT_SETTINGS. The trigger gives each newly
        /// inserted GROUP_TABLE row its own GROUP_SETTINGS_TABLE row, copied from the settings of
        /// the parent group.
        /// </summary>
        public string GROUP_PUT_SETTINGS()
        {
            // The trigger fires after each insert into GROUP_TABLE, at position 0 among that
            // table's after-insert triggers. It reads the settings row whose GROUP_ID equals
            // NEW.PARENT_ID into one local variable per column, then inserts a row under
            // NEW.GROUP_ID with the same values. A new group under parent 3 therefore starts as a
            // copy of group 3's settings, including ENABLE_DEVICE_REPORT. If the parent has no
            // settings row, the locals stay NULL and every copied column of the new row is NULL.
            // SELECT INTO and the INSERT column list both map by position, so any column added to
            // GROUP_SETTINGS_TABLE later needs a variable plus a matching entry, in the same
            // place, in all four lists to be inherited.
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
                    "   ENABLE_DEVICE_REPORT  " + Environment.NewLine +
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
                    "   :ENABLE_DEVICE_REPORT;  " + Environment.NewLine +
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
                    "   ENABLE_DEVICE_REPORT  " + Environment.NewLine +
                    "   )  " + Environment.NewLine +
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
                    "   :ENABLE_ALLOWED_LIST,  " + Environment.NewLine +
                    "   :ENABLE_DEVICE_SCH,  " + Environment.NewLine +
                    "   :FIRST_FAILURE,  " + Environment.NewLine +
                    "   :SECOND_FAILURE,  " + Environment.NewLine +
                    "   :SUBSEQUENT_FAILURE,  " + Environment.NewLine +
                    "   :ENABLE_DEVICE_REPORT  " + Environment.NewLine +
                    "   );  " + Environment.NewLine +
                    " END;";
        }

        /// <summary>
        /// Returns the CREATE PROCEDURE script for GROUP_TABLE_SET_SETTINGS. The procedure switches
        /// a group over to group-level settings and turns off the computer-level and user-level
        /// enable flags of the computers and users assigned to it.
        /// </summary>
        public string GROUP_TABLE_SET_SETTINGS()
        {
            // The three UPDATEs run in order within the caller's transaction. First the group row
            // gets ENABLE_GROUP_SETTINGS=1, then each COMPUTER_TABLE row and each USER_TABLE row
            // whose GROUP_ID matches gets its own enable flag set to 0. Only rows whose GROUP_ID
            // equals the parameter are touched; the procedure does not follow PARENT_ID down to
            // groups created beneath this one. A GROUP_ID that matches nothing changes nothing and
            // raises no error.
            return " CREATE PROCEDURE GROUP_TABLE_SET_SETTINGS(  " + Environment.NewLine +
                    "   GROUP_ID INTEGER  " + Environment.NewLine +
                    "   )  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    "      UPDATE GROUP_TABLE  " + Environment.NewLine +
                    "      SET  " + Environment.NewLine +
                    "      ENABLE_GROUP_SETTINGS=1  " + Environment.NewLine +
                    "      WHERE  " + Environment.NewLine +
                    "      GROUP_ID = :GROUP_ID;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "      UPDATE COMPUTER_TABLE  " + Environment.NewLine +
                    "      SET  " + Environment.NewLine +
                    "      ENABLE_COMPUTER_SETTINGS = 0  " + Environment.NewLine +
                    "      WHERE  " + Environment.NewLine +
                    "      (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "      UPDATE USER_TABLE  " + Environment.NewLine +
                    "      SET  " + Environment.NewLine +
                    "      ENABLE_USER_SETTINGS = 0  " + Environment.NewLine +
                    "      WHERE  " + Environment.NewLine +
                    "      (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " SUSPEND;  " + Environment.NewLine +
                    " END";
        }
    }

}
