/*
 * Builds the text of database objects for an upgrade step and returns each one as a string,
 * without running anything. One procedure records a USB file event, two selectable procedures
 * return USB file reports, and two after-insert triggers give each new computer or group its
 * default settings rows. Every statement is assembled from literal pieces joined with
 * Environment.NewLine, and no method keeps or shares any state. Running these statements, and
 * doing so only after the tables and views they name exist, is left to the caller.
 */
using System;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
        #region Clean up
        
        /// <summary>
        /// Function to create the stored procedure USB_FILE_PUT_AP
        /// </summary>
        /// <returns>A SQL query</returns>
        public string USB_FILE_PUT_AP()
        {
            // The procedure turns the caller's COMPUTER_ID and USER_ID pair into one
            // COMPUTER_USER_ID by looking it up in COMPUTER_USER_TABLE. It then inserts a single
            // USB_FILE_TABLE row that stores that id in place of the pair. Its parameter list
            // follows the table's column order, except that USER_ID and COMPUTER_ID stand where
            // COMPUTER_USER_ID sits, so a caller binding by position must use the order declared
            // here. The SELECT INTO runs before the INSERT because the looked-up id has to be
            // present when the row is written.
            return
            " CREATE PROCEDURE USB_FILE_PUT_AP(  " + Environment.NewLine +
            "   USB_DRIVE VARCHAR(10) CHARACTER SET NONE,  " + Environment.NewLine +
            "   USER_ID INTEGER,  " + Environment.NewLine +
            "   COMPUTER_ID INTEGER,  " + Environment.NewLine +
            "   FILE_NAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_OPERATION VARCHAR(25) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_TIME TIMESTAMP,  " + Environment.NewLine +
            "   FILE_SIZE VARCHAR(20) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_OLD VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_TYPE SMALLINT,  " + Environment.NewLine +
            "   FILE_PATH VARCHAR(253) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_EXT VARCHAR(15) CHARACTER SET NONE,  " + Environment.NewLine +
            "   DEVICE_APR_ID VARCHAR(83) CHARACTER SET NONE)  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE COMPUTER_USER_ID INTEGER;  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            " SELECT COMPUTER_USER_ID FROM COMPUTER_USER_TABLE WHERE COMPUTER_ID=:COMPUTER_ID  AND USER_ID= :USER_ID INTO :COMPUTER_USER_ID;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            " INSERT INTO USB_FILE_TABLE  " + Environment.NewLine +
            " (  " + Environment.NewLine +
            "   USB_DRIVE,  " + Environment.NewLine +
            "   COMPUTER_USER_ID,  " + Environment.NewLine +
            "   FILE_NAME ,  " + Environment.NewLine +
            "   FILE_OPERATION,  " + Environment.NewLine +
            "   FILE_TIME ,  " + Environment.NewLine +
            "   FILE_SIZE,  " + Environment.NewLine +
            "   FILE_OLD,  " + Environment.NewLine +
            "   FILE_TYPE,  " + Environment.NewLine +
            "   FILE_PATH,  " + Environment.NewLine +
            "   FILE_EXT,  " + Environment.NewLine+
            "   DEVICE_APR_ID  " + Environment.NewLine +
            " )  " + Environment.NewLine +
            " VALUES  " + Environment.NewLine +
            " (  " + Environment.NewLine +
            "   :USB_DRIVE,  " + Environment.NewLine +
            "   :COMPUTER_USER_ID ,  " + Environment.NewLine +
            "   :FILE_NAME ,  " + Environment.NewLine +
            "   :FILE_OPERATION ,  " + Environment.NewLine +
            "   :FILE_TIME ,  " + Environment.NewLine +
            "   :FILE_SIZE,  " + Environment.NewLine +
            "   :FILE_OLD,  " + Environment.NewLine +
            "   :FILE_TYPE,  " + Environment.NewLine +
            "   :FILE_PATH,  " + Environment.NewLine +
            "   :FILE_EXT,  " + Environment.NewLine+
            "   :DEVICE_APR_ID  " + Environment.NewLine +
            " );  " + Environment.NewLine +
            "  SUSPEND;  " + Environment.NewLine +
            " END;";
        }

        /// <summary>
        /// Function to create the stored procedure USB_FILE_OPERATIONS_PCMODE_AP
        /// </summary>
        /// <returns>A SQL query</returns>
        public string USB_FILE_OPERATIONS_PCMODE_AP()
        {
            // Per-computer report: the SQL text is built in STR and then run with FOR EXECUTE
            // STATEMENT, and each fetched row is returned through SUSPEND. STRCONDITION is
            // appended right after the last join predicate, so it must be empty or begin with its
            // own AND. Each non-empty day filter is wrapped in parentheses and joined with OR, in
            // order from Monday to Sunday; Monday 'A' and Friday 'B' add ' AND((A) OR (B))'.
            // STRTIME can hold all seven filters: 7×1302+6×4=9138, under 10000. ORDER BY 14 is
            // FILE_DATE, so the newest rows come first, and the 19 INTO targets must match the
            // SELECT list column for column.
            return
            " CREATE PROCEDURE USB_FILE_OPERATIONS_PCMODE_AP(  " + Environment.NewLine +
            "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine +
            " RETURNS(  " + Environment.NewLine +
            "   GROUPPARENT VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   COMPUTERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
            "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +

            "   COMPUTER_ALIAS VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
            "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + Environment.NewLine +
            "   USB_DRIVE VARCHAR(10) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_NAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_SIZE VARCHAR(20) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_PATH VARCHAR(255) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_OPERATION VARCHAR(25) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_TYPE VARCHAR(25) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_OLDNAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_DATE TIMESTAMP,  " + Environment.NewLine +
            
            "   FILE_TIME TIMESTAMP,  " + Environment.NewLine +
            "   DEVICE_CONNECTED SMALLINT,  " + Environment.NewLine +
            "   ACCESS_TIME TIMESTAMP,  " + Environment.NewLine +
            "   ACCESS_DURATION INTEGER,  " + Environment.NewLine+
             "   DEVICE_APR_ID VARCHAR(83) CHARACTER SET NONE)  " + Environment.NewLine+
            
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      STRTIME = '';  " + Environment.NewLine +
            "      STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS '  " + Environment.NewLine +
            "         || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, COMPUTER_ALIAS, '  " + Environment.NewLine +
            "         || ' DEVICE_NAME,  USB_DRIVE,FILE_NAME,FILE_SIZE,FILE_PATH, '  " + Environment.NewLine +
            "         || ' CASE FILE_OPERATION WHEN 0 THEN ''Create'' WHEN 1 THEN ''Delete'' WHEN 2 THEN ''Write'' WHEN 3 THEN ''Rename'' END AS FILE_OPERATION, CASE FILE_TYPE WHEN 0 THEN ''File'' WHEN 1 THEN ''Folder'' END AS FILE_TYPE, '  " + Environment.NewLine +
            "         || ' FILE_OLD AS FILE_OLDNAME ,FILE_TIME AS FILE_DATE , FILE_TIME AS FILE_TIME,DEVICE_CONNECTED,ACCESS_TIME,ACCESS_DURATION,UFT.DEVICE_APR_ID AS DEVICE_APR_ID '  " + Environment.NewLine +
            "         || ' FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT , USB_FILE_TABLE UFT '  " + Environment.NewLine +
            "         || ' WHERE UFT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine +
            "         || ' AND DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine +
            "         || ' AND UFT.DEVICE_APR_ID=DLT.DEVICE_APR_ID '|| :STRCONDITION;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      IF (STRTIME <> '') THEN  " + Environment.NewLine +
            "      BEGIN  " + Environment.NewLine +
            "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
            "      END  " + Environment.NewLine +
            "      STR = STR || ' ORDER BY 14 DESC ';  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine +
            "      :COMPUTERGROUPNAME,  " + Environment.NewLine +
            "      :COMPUTERNAME,  " + Environment.NewLine +
            "      :USERNAME,  " + Environment.NewLine +
            "      :COMPUTER_ALIAS,  " + Environment.NewLine +
            "      :DEVICE_NAME,  " + Environment.NewLine +
            "      :USB_DRIVE,  " + Environment.NewLine +
            "      :FILE_NAME,  " + Environment.NewLine +
            "      :FILE_SIZE,  " + Environment.NewLine +
            "      :FILE_PATH,  " + Environment.NewLine +
            "      :FILE_OPERATION,  " + Environment.NewLine +
            "      :FILE_TYPE,  " + Environment.NewLine +
            "      :FILE_OLDNAME,  " + Environment.NewLine +
            "      :FILE_DATE,  " + Environment.NewLine +
            "      :FILE_TIME,  " + Environment.NewLine +
             "      :DEVICE_CONNECTED,  " + Environment.NewLine +
             "      :ACCESS_TIME,  " + Environment.NewLine +
            "      :ACCESS_DURATION,  " + Environment.NewLine +
            "      :DEVICE_APR_ID  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "     DO  " + Environment.NewLine +
            "     BEGIN  " + Environment.NewLine +
            "       SUSPEND;  " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            " END;";
        }

        /// <summary>
        /// Function to create the stored procedure USB_FILE_OPERATIONS_USERMODE_AP
        /// </summary>
        /// <returns>A SQL query</returns>
        public string USB_FILE_OPERATIONS_USERMODE_AP()
        {
            // Per-user report: this matches the per-computer report except that GROUP_USER_VIEW
            // takes the place of GROUP_PC_VIEW, both in the parent-group subquery and in the join.
            // GROUPPARENT and COMPUTERGROUPNAME therefore come from the user groups. The output
            // signature, the OR-combined day filters, the FILE_OPERATION codes 0 to 3 and
            // FILE_TYPE codes 0 and 1 mapped to text (other codes give NULL, since the CASE has no
            // ELSE), and ORDER BY 14 on FILE_DATE are all the same. Code that reads these 19
            // columns can bind either procedure the same way.
            return
            " CREATE PROCEDURE USB_FILE_OPERATIONS_USERMODE_AP(  " + Environment.NewLine +
            "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine +
            " RETURNS(  " + Environment.NewLine +
            "   GROUPPARENT VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   COMPUTERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
            "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +
            "   COMPUTER_ALIAS VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
            "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + Environment.NewLine +
            "   USB_DRIVE VARCHAR(10) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_NAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_SIZE VARCHAR(20) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_PATH VARCHAR(255) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_OPERATION VARCHAR(25) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_TYPE VARCHAR(25) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_OLDNAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
            "   FILE_DATE TIMESTAMP,  " + Environment.NewLine +

            "   FILE_TIME TIMESTAMP,  " + Environment.NewLine +
            "   DEVICE_CONNECTED SMALLINT,  " + Environment.NewLine +
            "   ACCESS_TIME TIMESTAMP,  " + Environment.NewLine +
            "   ACCESS_DURATION INTEGER,  " + Environment.NewLine +
            "   DEVICE_APR_ID VARCHAR(83) CHARACTER SET NONE)  " + Environment.NewLine +
            
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      STRTIME = '';  " + Environment.NewLine +
            "      STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW WHERE GROUP_ID=PARENT_ID) AS '  " + Environment.NewLine +
            "         || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, COMPUTER_ALIAS, '  " + Environment.NewLine +
            "         || ' DEVICE_NAME,  USB_DRIVE,FILE_NAME,FILE_SIZE,FILE_PATH, '  " + Environment.NewLine +
            "        || ' CASE FILE_OPERATION WHEN 0 THEN ''Create'' WHEN 1 THEN ''Delete'' WHEN 2 THEN ''Write'' WHEN 3 THEN ''Rename'' END AS FILE_OPERATION, CASE FILE_TYPE WHEN 0 THEN ''File'' WHEN 1 THEN ''Folder'' END AS FILE_TYPE, '  " + Environment.NewLine +
            "         || ' FILE_OLD AS FILE_OLDNAME ,FILE_TIME AS FILE_DATE , FILE_TIME AS FILE_TIME,DEVICE_CONNECTED,ACCESS_TIME,ACCESS_DURATION,UFT.DEVICE_APR_ID AS DEVICE_APR_ID '  " + Environment.NewLine +
            "         || ' FROM GROUP_USER_VIEW GV, DEVICE_LOG_TABLE DLT , USB_FILE_TABLE UFT '  " + Environment.NewLine +
            "         || ' WHERE UFT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine +
            "         || ' AND DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine +
            "         || ' AND UFT.DEVICE_APR_ID=DLT.DEVICE_APR_ID '|| :STRCONDITION;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
            "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      IF (STRTIME <> '') THEN  " + Environment.NewLine +
            "      BEGIN  " + Environment.NewLine +
            "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
            "      END  " + Environment.NewLine +
            "      STR = STR || ' ORDER BY 14 DESC ';  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine +
            "      :COMPUTERGROUPNAME,  " + Environment.NewLine +
            "      :COMPUTERNAME,  " + Environment.NewLine +
            "      :USERNAME,  " + Environment.NewLine +
            "      :COMPUTER_ALIAS,  " + Environment.NewLine +
            "      :DEVICE_NAME,  " + Environment.NewLine +
            "      :USB_DRIVE,  " + Environment.NewLine +
            "      :FILE_NAME,  " + Environment.NewLine +
            "      :FILE_SIZE,  " + Environment.NewLine +
            "      :FILE_PATH,  " + Environment.NewLine +
            "      :FILE_OPERATION,  " + Environment.NewLine +
            "      :FILE_TYPE,  " + Environment.NewLine +
            "      :FILE_OLDNAME,  " + Environment.NewLine +
            "      :FILE_DATE,  " + Environment.NewLine +
            "      :FILE_TIME,  " + Environment.NewLine +
            "      :DEVICE_CONNECTED,  " + Environment.NewLine +
            "      :ACCESS_TIME,  " + Environment.NewLine +
            "      :ACCESS_DURATION,  " + Environment.NewLine +
            "      :DEVICE_APR_ID  " + Environment.NewLine +
            "     DO  " + Environment.NewLine +
            "     BEGIN  " + Environment.NewLine +
            "       SUSPEND;  " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            " END;";
        }

        /// <summary>
        /// Function to create the trigger INTERNET_PUT_COMPUTERTABLE
        /// </summary>
        /// <returns>A SQL query</returns>
        public string INTERNET_PUT_COMPUTERTABLE()
        {
            return
            " CREATE TRIGGER INTERNET_PUT_COMPUTERTABLE FOR COMPUTER_TABLE  " + Environment.NewLine +
            " ACTIVE AFTER INSERT  " + Environment.NewLine +
            " POSITION 1  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE COMPUTER_COUNT INTEGER;  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "  INSERT INTO INTERNET_TABLE  " + Environment.NewLine +
            "  (  " + Environment.NewLine +
            "  OBJECT_ID,  " + Environment.NewLine +
            "  OBJECT_TYPE,  " + Environment.NewLine +
            "  INTERNET_ON,  " + Environment.NewLine +
            "  TIMER_TYPE,  " + Environment.NewLine +
            "  SCHEDULE_TYPE,  " + Environment.NewLine +
            "  SET_INTERNET_ON,  " + Environment.NewLine +
            "  PREV_SCHEDULE_TYPE,  " + Environment.NewLine +
            "  QUOTA,  " + Environment.NewLine +
            "  QUOTA_MESSAGE,  " + Environment.NewLine +
            "  QUOTA_ON  " + Environment.NewLine +
            "  )  " + Environment.NewLine +
            "  VALUES  " + Environment.NewLine +
            "  (  " + Environment.NewLine +
            "  NEW.COMPUTER_ID,  " + Environment.NewLine +
            "  1,  " + Environment.NewLine +
            "  1,  " + Environment.NewLine +
            "  1,  " + Environment.NewLine +
            "  1,  " + Environment.NewLine +
            "  1,  " + Environment.NewLine +
            "  1,  " + Environment.NewLine +
            "  0,  " + Environment.NewLine +
            "  'Your Internet quota limit has been reached.',  " + Environment.NewLine +
            "  0  " + Environment.NewLine +
            "  );  " + Environment.NewLine +
            "   " + Environment.NewLine +
            " INSERT INTO REPORTER_TABLE  " + Environment.NewLine +
            "  (  " + Environment.NewLine +
            "  OBJECT_ID,  " + Environment.NewLine +
            "  OBJECT_TYPE,  " + Environment.NewLine +
            "  SHOW_WARNING_MESSAGE,  " + Environment.NewLine +
            "  ENABLE_TRACK_SCH  " + Environment.NewLine +
            "  )  " + Environment.NewLine +
            "  VALUES  " + Environment.NewLine +
            "  (  " + Environment.NewLine +
            "   NEW.COMPUTER_ID,  " + Environment.NewLine +
            "  1,  " + Environment.NewLine +
            "  0,  " + Environment.NewLine +
            "  0  " + Environment.NewLine +
            "  );  " + Environment.NewLine +
            "    " + Environment.NewLine +
            "    " + Environment.NewLine +
            " /*SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE COMPUTER_ID = NEW.COMPUTER_ID INTO :COMPUTER_COUNT;  " + Environment.NewLine +
            " IF (COMPUTER_COUNT = 0) THEN  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            " INSERT INTO COMPUTER_FEATURES  " + Environment.NewLine +
            " (  " + Environment.NewLine +
            " COMPUTER_ID,  " + Environment.NewLine +
            " EBC,  " + Environment.NewLine +
            " EBR,  " + Environment.NewLine +
            " EAP,  " + Environment.NewLine +
            " EPM)  " + Environment.NewLine +
            " VALUES  " + Environment.NewLine +
            " (  " + Environment.NewLine +
            " NEW.COMPUTER_ID,  " + Environment.NewLine +
            " 0,  " + Environment.NewLine +
            " 0,  " + Environment.NewLine +
            " 0,  " + Environment.NewLine +
            " 0);  " + Environment.NewLine +
            " END*/  " + Environment.NewLine +
            " END;";
        }

        /// <summary>
        /// Function to create the trigger INTERNET_PUT_GROUPTABLE
        /// </summary>
        /// <returns>A SQL query</returns>
        public string INTERNET_PUT_GROUPTABLE()
        {
            // After each insert into GROUP_TABLE, the trigger writes three rows for NEW.GROUP_ID.
            // The INTERNET_TABLE and REPORTER_TABLE rows carry the same defaults as the computer
            // trigger but with OBJECT_TYPE 0, which marks them as group rows. The third is a
            // GROUP_SHUTDOWN_DETAILS row with SHUTDOWN_INTERVAL 10, a fixed shutdown message and
            // ENABLE_SHT_SCH 0. Computers get no shutdown row from their own trigger.
            return
            " CREATE TRIGGER INTERNET_PUT_GROUPTABLE FOR GROUP_TABLE  " + Environment.NewLine +
            " ACTIVE AFTER INSERT  " + Environment.NewLine +
            " POSITION 1  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "  INSERT INTO INTERNET_TABLE  " + Environment.NewLine +
            "  (  " + Environment.NewLine +
            "  OBJECT_ID,  " + Environment.NewLine +
            "  OBJECT_TYPE,  " + Environment.NewLine +
            "  INTERNET_ON,  " + Environment.NewLine +
            "  TIMER_TYPE,  " + Environment.NewLine +
            "  SCHEDULE_TYPE,  " + Environment.NewLine +
            "  SET_INTERNET_ON,  " + Environment.NewLine +
            "  PREV_SCHEDULE_TYPE,  " + Environment.NewLine +
            "  QUOTA,  " + Environment.NewLine +
            "  QUOTA_MESSAGE,  " + Environment.NewLine +
            "  QUOTA_ON  " + Environment.NewLine +
            "  )  " + Environment.NewLine +
            "  VALUES  " + Environment.NewLine +
            "  (  " + Environment.NewLine +
            "  NEW.GROUP_ID,  " + Environment.NewLine +
            "  0,  " + Environment.NewLine +
            "  1,  " + Environment.NewLine +
            "  1,  " + Environment.NewLine +
            "  1,  " + Environment.NewLine +
            "  1,  " + Environment.NewLine +
            "  1,  " + Environment.NewLine +
            "  0,  " + Environment.NewLine +
            "  'Your Internet quota limit has been reached.',  " + Environment.NewLine +
            "  0  " + Environment.NewLine +
            "  );  " + Environment.NewLine +
            "    " + Environment.NewLine +
            "  INSERT INTO REPORTER_TABLE  " + Environment.NewLine +
            "  (  " + Environment.NewLine +
            "  OBJECT_ID,  " + Environment.NewLine +
            "  OBJECT_TYPE,  " + Environment.NewLine +
            "  SHOW_WARNING_MESSAGE,  " + Environment.NewLine +
            "  ENABLE_TRACK_SCH  " + Environment.NewLine +
            "  )  " + Environment.NewLine +
            "  VALUES  " + Environment.NewLine +
            "  (  " + Environment.NewLine +
            "   NEW.GROUP_ID,  " + Environment.NewLine +
            "  0,  " + Environment.NewLine +
            "  0,  " + Environment.NewLine +
            "  0  " + Environment.NewLine +
            "  );  " + Environment.NewLine +
            "    " + Environment.NewLine +
            "  INSERT INTO GROUP_SHUTDOWN_DETAILS  " + Environment.NewLine +
            "  (  " + Environment.NewLine +
            "  GROUP_ID,  " + Environment.NewLine +
            "  SHUTDOWN_INTERVAL,  " + Environment.NewLine +
            "  SHUTDOWN_MESSAGE,  " + Environment.NewLine +
            "  ENABLE_SHT_SCH  " + Environment.NewLine +
            "  )  " + Environment.NewLine +
            "   VALUES  " + Environment.NewLine +
            "  (  " + Environment.NewLine +
            "   NEW.GROUP_ID,  " + Environment.NewLine +
            "  10,  " + Environment.NewLine +
            "  'Windows is shutting down...',  " + Environment.NewLine +
            "  0  " + Environment.NewLine +
            "  );  " + Environment.NewLine +
            "    " + Environment.NewLine +
            " END;";
        }
        #endregion
    }
}
