/*
 * Builds, as plain strings, the Firebird DDL and PSQL statements for one schema step. The
 * statements cover a per-group browser list (table, key, foreign key, generator, trigger, default
 * seed rows and CRUD procedures), new settings columns, and new or replaced stored procedures for
 * reports, group-setting copies, operator creation, HTTPS and SAFE_SEARCH settings. Every method
 * only assembles literal text, joined with Environment.NewLine where it spans lines, and returns
 * it; nothing here opens a connection or runs SQL. The statements depend on each other through the
 * schema, so a caller must run table and column additions before the triggers, procedures and seed
 * block that name them. No state is shared between methods.
 */
using System;
using System.Collections.Generic;

namespace CalnoRa.Upgrade
{
    /// <summary>
    /// Stateless holder of statement builders: it has no fields, so any instance gives identical
    /// strings and the C# calls can be made in any order. Only the database imposes an order, which
    /// the comments on each method spell out. Each returned string holds exactly one statement or
    /// one EXECUTE BLOCK, with no terminator switching, so each must be sent as a single command
    /// through a client API.
    /// </summary>
    class clsUpgrade_5_2_5_0
    {
        /// <summary>
        /// Returns a CREATE OR ALTER PROCEDURE statement, which works whether or not
        /// USB_FILE_OPERATIONS_PCMODE_AP already exists and replaces both its parameter list and
        /// its body. The procedure is selectable, because it suspends inside its loop. Callers
        /// therefore read it with SELECT ... FROM and get one row per matching file event, joined
        /// with the computer's group, the device log and the USB file record.
        /// </summary>
        public string SP_ALTER_USB_FILE_OPERATIONS_PCMODE_AP()
        {
            // The query is assembled as text before it runs. The fixed SELECT joins GROUP_PC_VIEW,
            // DEVICE_LOG_TABLE and USB_FILE_TABLE on COMPUTER_USER_ID and DEVICE_APR_ID.
            // STRCONDITION is pasted straight after the last join predicate, so a non-empty
            // condition must begin with its own AND. GROUPPARENT comes from a correlated subquery
            // and is NULL when no GROUP_TABLE row matches PARENT_ID. The CASE expressions turn
            // operation codes 0 to 5 and type codes 0 to 1 into labels; any other code yields
            // NULL. FILE_TIME feeds both the FILE_DATE and the FILE_TIME outputs.
            string SqlStatement = " CREATE OR ALTER PROCEDURE USB_FILE_OPERATIONS_PCMODE_AP( " + Environment.NewLine +
            "   STRCONDITION VARCHAR(32000), " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRSORT VARCHAR(5), " + Environment.NewLine +
            "   ORDER_TYPE VARCHAR(20), " + Environment.NewLine +
            "   FILE_OPERATIONS VARCHAR(500)) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   GROUPPARENT VARCHAR(300), " + Environment.NewLine +
            "   COMPUTERGROUPNAME VARCHAR(300), " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(255), " + Environment.NewLine +
            "   USERNAME VARCHAR(255), " + Environment.NewLine +
            "   COMPUTER_ALIAS VARCHAR(300), " + Environment.NewLine +
            "   DEVICE_NAME VARCHAR(300), " + Environment.NewLine +
            "   USB_DRIVE VARCHAR(300), " + Environment.NewLine +
            "   FILE_NAME VARCHAR(500), " + Environment.NewLine +
            "   FILE_SIZE VARCHAR(20), " + Environment.NewLine +
            "   FILE_PATH VARCHAR(2000), " + Environment.NewLine +
            "   FILE_OPERATION VARCHAR(500), " + Environment.NewLine +
            "   FILE_TYPE VARCHAR(25), " + Environment.NewLine +
            "   FILE_OLDNAME VARCHAR(100), " + Environment.NewLine +
            "   FILE_DATE TIMESTAMP, " + Environment.NewLine +
            "   FILE_TIME TIMESTAMP, " + Environment.NewLine +
            "   DEVICE_CONNECTED SMALLINT, " + Environment.NewLine +
            "   ACCESS_TIME TIMESTAMP, " + Environment.NewLine +
            "   ACCESS_DURATION INTEGER, " + Environment.NewLine +
            "   DEVICE_APR_ID VARCHAR(830)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
            " BEGIN          " + Environment.NewLine +
            "  STRTIME = '';   " + Environment.NewLine +
            "  STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '           " + Environment.NewLine +
            " || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, COMPUTER_ALIAS, '           " + Environment.NewLine +
            " || ' DEVICE_NAME,  USB_DRIVE,FILE_NAME,FILE_SIZE,FILE_PATH, '           " + Environment.NewLine +
            " || ' CASE FILE_OPERATION WHEN 0 THEN ''Created'' WHEN 1 THEN ''Deleted'' WHEN 2 THEN ''Write''           \t\t " + Environment.NewLine +
            "       WHEN 3 THEN ''Renamed - old file'' WHEN 4 THEN ''Renamed - new file'' WHEN 5 THEN ''Saved as'' END AS FILE_OPERATION,'           " + Environment.NewLine +
            " || ' CASE FILE_TYPE WHEN 0 THEN ''File'' WHEN 1 THEN ''Folder'' END AS FILE_TYPE, '           " + Environment.NewLine +
            " || ' FILE_OLD AS FILE_OLDNAME ,FILE_TIME AS FILE_DATE , FILE_TIME AS FILE_TIME,DEVICE_CONNECTED,ACCESS_TIME,'           " + Environment.NewLine +
            " ||  'ACCESS_DURATION,UFT.DEVICE_APR_ID AS DEVICE_APR_ID '           " + Environment.NewLine +
            " || ' FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT , USB_FILE_TABLE UFT '           " + Environment.NewLine +
            " || ' WHERE UFT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '           " + Environment.NewLine +
            " || ' AND DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '           " + Environment.NewLine +
            " || ' AND UFT.DEVICE_APR_ID=DLT.DEVICE_APR_ID ' " + Environment.NewLine +
            " || :STRCONDITION;          " + Environment.NewLine +
            " STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);        " + Environment.NewLine +
            " STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);        " + Environment.NewLine +
            " STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);        " + Environment.NewLine +
            " STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);        " + Environment.NewLine +
            " STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);        " + Environment.NewLine +
            " STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);        " + Environment.NewLine +
            " STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);          " + Environment.NewLine +
            " IF (STRTIME <> '') THEN       BEGIN            STR = STR || ' AND(' || STRTIME || ')';       END               " + Environment.NewLine +
            " IF(FILE_OPERATIONS <> 'ALL') THEN        " + Environment.NewLine +
            " BEGIN       \t  \t\t " + Environment.NewLine +
            " STR = STR|| ' AND ('|| :FILE_OPERATIONS || ')' ;        " + Environment.NewLine +
            " END               " + Environment.NewLine +
            " STR = STR || ' ORDER BY ' || :ORDER_TYPE || ' ' || :STRSORT;          " + Environment.NewLine +
            " FOR EXECUTE STATEMENT (STR)  " + Environment.NewLine +
            " INTO :GROUPPARENT,:COMPUTERGROUPNAME,:COMPUTERNAME,:USERNAME,:COMPUTER_ALIAS,:DEVICE_NAME,:USB_DRIVE,:FILE_NAME,:FILE_SIZE,:FILE_PATH,:FILE_OPERATION, " + Environment.NewLine +
            " :FILE_TYPE,:FILE_OLDNAME,:FILE_DATE,:FILE_TIME,:DEVICE_CONNECTED,:ACCESS_TIME,:ACCESS_DURATION,:DEVICE_APR_ID        " + Environment.NewLine +
            "  DO       " + Environment.NewLine +
            "  BEGIN         " + Environment.NewLine +
            "  SUSPEND;       " + Environment.NewLine +
            "  END   " + Environment.NewLine +
            "  END;";
            // The day fragments are joined from Monday to Sunday, whatever the parameter order.
            // For example, with STRMONDAY = 'A', STRFRIDAY = 'B' and the rest empty, STRTIME
            // becomes '(A) OR (B)' and the query gains ' AND((A) OR (B))'. A NULL day makes the <>
            // '' test unknown, so IIF takes its else branch and that day is skipped like an empty
            // one. FILE_OPERATIONS equal to 'ALL', or NULL, adds no filter; any other value is
            // wrapped as ' AND (...)'. ORDER_TYPE and STRSORT are pasted in verbatim, for example
            // 'FILE_NAME' and 'DESC'.
            return SqlStatement;
        }

        /// <summary>
        /// Returns the CREATE TABLE for the per-group browser list. EXE_ID is NOT NULL here, but
        /// its key and its automatic values come from three later statements: the primary key
        /// ALTER, the generator and the BI_EXE_ID trigger. All three must therefore run after this
        /// one. CREATE TABLE fails if the table already exists.
        /// </summary>
        public string SP_CREATE_TABLE_GROUP_BROWSERLIST_TABLE()
        {
            // GROUP_ID is nullable at this point. The foreign key added later checks only non-NULL
            // values, so rows without a group are still accepted. EXE_DESC allows 200 characters,
            // while the procedures that write it declare 150-character parameters.
            string SqlStatement = "  CREATE TABLE GROUP_BROWSERLIST_TABLE ( " + Environment.NewLine +
            "   EXE_ID INTEGER NOT NULL, " + Environment.NewLine +
            "   EXE_NAME VARCHAR(100), " + Environment.NewLine +
            "   EXE_DESC VARCHAR(200), " + Environment.NewLine +
            "   GROUP_ID INTEGER); ";

            // This table is also referenced by CLEAR_SOLUTION_SETTINGS and COPY_SET_SETTING_BC.
            // Run this statement before those trigger and procedure bodies are compiled, because
            // Firebird resolves table names at that moment.
            return SqlStatement;
        }
        /// <summary>
        /// Adds the primary key on EXE_ID. Firebird checks the existing rows when the constraint is
        /// added, so the ALTER fails if any EXE_ID repeats. Running it straight after CREATE_TABLE,
        /// while the table is empty, avoids that.
        /// </summary>
        public string ALTER_TABLE_GROUP_BROWSERLIST_TABLE()
        {
            string SqlStatement = " ALTER TABLE GROUP_BROWSERLIST_TABLE ADD PRIMARY KEY (EXE_ID); ";
            return SqlStatement;
        }
        public string GROUP_BROWSERLIST_TABLE_ADD_CONSTRAINT()
        {
            // Each GROUP_ID must match a GROUP_ID in GROUP_TABLE, which has to be that table's
            // primary key or a unique key for the constraint to be created. ON DELETE CASCADE
            // removes a group's browser-list rows together with the group row, so no orphaned
            // entries remain.
            string SqlStatement = "  ALTER TABLE GROUP_BROWSERLIST_TABLE ADD CONSTRAINT FK_GROUP_BROWSERLIST_TABLE FOREIGN KEY (GROUP_ID) REFERENCES GROUP_TABLE(GROUP_ID) ON DELETE CASCADE; ";
            return SqlStatement;
        }
        /// <summary>
        /// Returns the CREATE TABLE for the shared default list. It has no key and no NOT NULL
        /// columns. BID is given explicitly by SP_INSERT_DEFAULT_BROWSER_LIST_TABLE rather than
        /// generated. Running that seed block twice would therefore store every name twice.
        /// </summary>
        public string CREATE_TABLE_DEFAULT_BROWSER_LIST_TABLE()
        {
            string SqlStatement = " CREATE TABLE DEFAULT_BROWSER_LIST_TABLE ( " + Environment.NewLine +
            "   BID INTEGER, " + Environment.NewLine +
            "   EXE_NAME VARCHAR(100), " + Environment.NewLine +
            "   EXE_DESC VARCHAR(100)); ";
            // BROWSER_GET_EXE_NAME_EXIST_BC, GET_BROWSERLIST_DEFAULT_BC and
            // GROUP_BROWSERLIST_GET_EXE_NAMES all read this table, so it must exist before those
            // procedures are created.
            return SqlStatement;
        }
        /// <summary>
        /// Returns the statement that creates the generator read by the BI_EXE_ID trigger. It must
        /// run before CREATE_TRIGGER_BI_EXE_ID, because the trigger body names it. CREATE GENERATOR
        /// fails when a generator of that name already exists.
        /// </summary>
        public string CREATE_GENERATOR_GROUP_BROWSERLIST_EXE_ID_GEN()
        {
            string SqlStatement = " CREATE GENERATOR GROUP_BROWSERLIST_EXE_ID_GEN; ";
            return SqlStatement;
        }

        public string CREATE_TRIGGER_BI_EXE_ID()
        {
            // The trigger fires before each insert into GROUP_BROWSERLIST_TABLE and fills EXE_ID
            // only when the row arrives with NULL. An explicit EXE_ID is kept unchanged and does
            // not advance the generator. GROUP_BROWSERLIST_PUT_EXE and the setting-7 copy in
            // COPY_SET_SETTING_BC both omit EXE_ID and rely on this trigger. Without it, their
            // inserts would break the NOT NULL rule on EXE_ID.
            string SqlStatement = " CREATE TRIGGER BI_EXE_ID FOR GROUP_BROWSERLIST_TABLE " + Environment.NewLine +
            " ACTIVE BEFORE INSERT " + Environment.NewLine +
            " POSITION 0 " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "   IF (NEW.EXE_ID IS NULL) THEN " + Environment.NewLine +
            "       NEW.EXE_ID = GEN_ID(GROUP_BROWSERLIST_EXE_ID_GEN, 1); " + Environment.NewLine +
            " END; ";
            // Each GEN_ID call adds 1 to the generator and returns the new value outside
            // transaction control. Ids consumed by inserts that are later rolled back are not
            // reused, so EXE_IDs can have gaps.
            return SqlStatement;
        }


        /// <summary>
        /// Returns an ALTER TRIGGER for CLEAR_SOLUTION_SETTINGS, so the trigger must already exist;
        /// the statement keeps it on the same table. It fires after a row is deleted and resets
        /// configuration according to the deleted row's SOLUTION value. Only the values 0, 1, 2 and
        /// 3 have a branch; any other value, or NULL, leaves every table untouched.
        /// </summary>
        public string ALTER_TRIGGER_CLEAR_SOLUTION_SETTINGS()
        {
            string SqlStatement = "   ALTER TRIGGER CLEAR_SOLUTION_SETTINGS " + Environment.NewLine +
            " ACTIVE AFTER DELETE " + Environment.NewLine +
            " POSITION 1 " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "  IF (OLD.SOLUTION=1) THEN  " + Environment.NewLine +
            "  /*BC*/  " + Environment.NewLine +
            "  BEGIN   " + Environment.NewLine +
            "  /*Remove Internet settings*/  " + Environment.NewLine +
            "  UPDATE INTERNET_TABLE SET INTERNET_ON=1,TIMER_STARTTIME=NULL,  " + Environment.NewLine +
            "  TIMER_PERIOD=NULL,SCHEDULE_TYPE=1,SET_INTERNET_ON=1,PREV_SCHEDULE_TYPE=1,  " + Environment.NewLine +
            "  INTERNET_MESSAGE=NULL,QUOTA=0,QUOTA_MESSAGE='Your Internet quota limit has been reached.',QUOTA_SESSION=60,QUOTA_ON=0,TEMP_QUOTA=0,USER_NOTIFICATION=1,NOTIFY_TIME=600;  " + Environment.NewLine +
            "  /*Remove URL Filter settings*/  " + Environment.NewLine +
            "  DELETE FROM URL_TABLE;  " + Environment.NewLine +
            "  /*Remove Download filter setings*/  " + Environment.NewLine +
            "  DELETE FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2,3,4,5);  " + Environment.NewLine +
            "  DELETE FROM FILE_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2,3,4,5);  " + Environment.NewLine +
            "  UPDATE GROUP_CATEGORY_TABLE SET FILTER_STATUS=0;  " + Environment.NewLine +
            "  /*Remove BrowserList Table setings*/  " + Environment.NewLine +
            "  DELETE FROM GROUP_BROWSERLIST_TABLE;  " + Environment.NewLine +
            "  /*Remove App Blocker setings*/  " + Environment.NewLine +
            "  DELETE FROM EXE_TABLE;  " + Environment.NewLine +
            "  /*Remove AppBlocker Scheduler settings*/  " + Environment.NewLine +
            "  DELETE FROM GROUP_SCHEDULER_TABLE;  " + Environment.NewLine +
            "  /*Remove Block Port Settings*/  " + Environment.NewLine +
            "  DELETE FROM GROUP_PORT_TABLE WHERE PORT_NUMBER <> 80 and PORT_NUMBER <> 443 ;  " + Environment.NewLine +
            "  /* set The app_mode*/  " + Environment.NewLine +
            "  UPDATE SETTINGS_TABLE SET APP_MOD=0;  " + Environment.NewLine +
            "  /* Remove group category filter settings*/  " + Environment.NewLine +
            "  DELETE FROM GROUP_URL_CATEGORY_TABLE_BC;  " + Environment.NewLine +
            "  /*Update Category_Enable on Group_Settings_table*/  " + Environment.NewLine +
            "  UPDATE GROUP_SETTINGS_TABLE SET CATEGORY_ENABLE=1;  " + Environment.NewLine +
            "  /*Update the CATEGORY_FILTER_MESSAGE and CF_MESSAGE_TYPE on Group_Settings_table*/  " + Environment.NewLine +
            "  UPDATE GROUP_SETTINGS_TABLE SET  CATEGORY_FILTER_MESSAGE='This URL is blocked. It belongs to a restricted category.', CF_MESSAGE_TYPE=0;  " + Environment.NewLine +
            "  /*Update Safe_Search on Group_Settings_table  " + Environment.NewLine +
            "  UPDATE GROUP_SETTINGS_TABLE SET SAFE_SEARCH=2;*/  " + Environment.NewLine +
            "  /* Remove the Content Filter subscription details  " + Environment.NewLine +
            "  DELETE FROM CATEGORY_LIC_TABLE;*/  " + Environment.NewLine +
            "  /*Update Enable_Bypass_Common_Apps on Group_Settings_table*/  " + Environment.NewLine +
            "  UPDATE GROUP_SETTINGS_TABLE SET ENABLE_BYPASS_COMMON_APPS=1;  " + Environment.NewLine +
            "  /*Update the Proxy Settings*/  " + Environment.NewLine +
            "  UPDATE SETTINGS_TABLE SET  ENABLE_PROXY_SETTINGS=0,PROXY_IP=NULL,PROXY_PORT=NULL;  " + Environment.NewLine +
            "  END  " + Environment.NewLine +
            "  ELSE IF (OLD.SOLUTION=2) THEN  " + Environment.NewLine +
            "  /*BR*/  " + Environment.NewLine +
            "  BEGIN  " + Environment.NewLine +
            "  /*Remove profile settings*/  " + Environment.NewLine +
            "  DELETE FROM REPORT_PROFILE_TABLE WHERE PROFILE_ID <> 1;  " + Environment.NewLine +
            "  /*Remove Upload Scheduler settings*/  " + Environment.NewLine +
            "  DELETE FROM GROUP_UPLOAD_SCHEDULER_TABLE;  " + Environment.NewLine +
            "  /*Remove URL tracking Scheduler settings*/  " + Environment.NewLine +
            "  DELETE FROM GROUP_TRACK_SCHEDULER_TABLE;  " + Environment.NewLine +
            "  /*Remove Excluded URL List settings*/  " + Environment.NewLine +
            "  DELETE FROM EXCLUDE_TABLE;  " + Environment.NewLine +
            "  /*Remove Email setttings*/  " + Environment.NewLine +
            "  UPDATE EMAIL_SETTINGS_TABLE SET  " + Environment.NewLine +
            "  DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL,  " + Environment.NewLine +
            "  EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL,  " + Environment.NewLine +
            "  AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0,TRANSFER_ENCODING=0,LOGON_SETTING=0 WHERE  " + Environment.NewLine +
            "  SETTINGS_ID=1;  " + Environment.NewLine +
            "  /*Remove Bandwidth details*/  " + Environment.NewLine +
            "  DELETE FROM BW_LOG_TABLE;  " + Environment.NewLine +
            "  /*Remove URL details*/  " + Environment.NewLine +
            "  DELETE FROM URL_LOG_TABLE;  " + Environment.NewLine +
            "  /*Remove APP_LOG_CURR details*/  " + Environment.NewLine +
            "  DELETE FROM APP_LOG_TABLE_CURR;  " + Environment.NewLine +
            "  /*Remove APP_LOG_TABLE details*/  " + Environment.NewLine +
            "  DELETE FROM APP_LOG_TABLE;  " + Environment.NewLine +
            "  /*Update advanced report options*/  " + Environment.NewLine +
            "  UPDATE SETTINGS_TABLE SET ENABLE_URL_TRACKING=1,ENABLE_BW_TRACKING=0 ,ENABLE_CATEGORY_FILTERING=1, ENABLE_PROXY_SETTINGS_BR=0,PROXY_IP_BR=NULL,PROXY_PORT_BR=NULL;  " + Environment.NewLine +
            "  END  " + Environment.NewLine +
            "  ELSE IF (OLD.SOLUTION=3) THEN  " + Environment.NewLine +
            "  /*PM*/  " + Environment.NewLine +
            "  BEGIN  " + Environment.NewLine +
            "  /*Remove Power Scheduler settings*/  " + Environment.NewLine +
            "  DELETE FROM GROUP_SHT_SCHEDULER_TABLE;  " + Environment.NewLine +
            "  /*Remove Shutdown Options*/  " + Environment.NewLine +
            "  UPDATE GROUP_SHUTDOWN_DETAILS SET ENABLE_SHT_SCH=0, ENABLE_SHT_MSG=0,ENABLE_POWER_POLICY=0;  " + Environment.NewLine +
            "  /*Remove Advanced Power Policies*/  " + Environment.NewLine +
            "  UPDATE POWER_POLICY_TABLE SET  " + Environment.NewLine +
            "  MONITOR_PLUGGED=0,  " + Environment.NewLine +
            "  MONITOR_BATTERY=0,  " + Environment.NewLine +
            "  HARDDISK_PLUGGED=0,  " + Environment.NewLine +
            "  HARDDISK_BATTERY=0,  " + Environment.NewLine +
            "  STANDBY_PLUGGED=0,  " + Environment.NewLine +
            "  STANDBY_BATTERY=0,  " + Environment.NewLine +
            "  HIBERNATE_PLUGGED=0,  " + Environment.NewLine +
            "  HIBERNATE_BATTERY=0;  " + Environment.NewLine +
            "  UPDATE POWER_POLICY_TABLE SET OVERRIDE_POLICY=0;  " + Environment.NewLine +
            "  DELETE FROM POWER_EXE_TABLE;  " + Environment.NewLine +
            "  END  " + Environment.NewLine +
            "  ELSE IF (OLD.SOLUTION=0) THEN  " + Environment.NewLine +
            "  /*AP*/  " + Environment.NewLine +
            "  BEGIN  " + Environment.NewLine +
            "   UPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_REPORT=1,ENABLE_USB_REPORT=0;  " + Environment.NewLine +
            "   DELETE FROM DEVICE_LOG_TABLE;  " + Environment.NewLine +
            "   DELETE FROM DEVICE_BLOCK_TABLE;  " + Environment.NewLine +
            "   DELETE FROM DEVICE_ALLOWEDLIST_TABLE;  " + Environment.NewLine +
            "   DELETE FROM DEVICELIST_TABLE;  " + Environment.NewLine +
            "   DELETE FROM GROUP_DEVICE_SCHEDULER_TABLE;  " + Environment.NewLine +
            "   UPDATE BLOCK_TABLE SET  " + Environment.NewLine +
            "    UNKNOWNDEVICE=0,  " + Environment.NewLine +
            "    USB=0,  " + Environment.NewLine +
            "    CD=0,  " + Environment.NewLine +
            "    FLOPPY=0,  " + Environment.NewLine +
            "    TAPE=0,  " + Environment.NewLine +
            "    EXT_HARD_DRIVES=0,  " + Environment.NewLine +
            "    FIXEDDISK=0,  " + Environment.NewLine +
            "    FIREWIRE=0,  " + Environment.NewLine +
            "    SD=0,  " + Environment.NewLine +
            "    MMC=0,  " + Environment.NewLine +
            "    BLUETOOTH=0,  " + Environment.NewLine +
            "    INFRARED=0,  " + Environment.NewLine +
            "    WIFI=0,  " + Environment.NewLine +
            "    SERIAL=0,  " + Environment.NewLine +
            "    PARALLEL=0,  " + Environment.NewLine +
            "    IMAGING=0,  " + Environment.NewLine +
            "    PORTABLE=0,  " + Environment.NewLine +
            "    PRINTER=0,  " + Environment.NewLine +
            "    COM_PORT=0,  " + Environment.NewLine +
            "    SOUND=0;  " + Environment.NewLine +
            "  /*Remove AccessPatrol profile settings*/  " + Environment.NewLine +
            "  DELETE FROM REPORT_PROFILE_TABLE_AP WHERE PROFILE_ID <> 1;  " + Environment.NewLine +
            "  /*Remove AccessPatrol Email setttings*/  " + Environment.NewLine +
            "  UPDATE EMAIL_SETTINGS_TABLE_AP SET  " + Environment.NewLine +
            "  DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL,  " + Environment.NewLine +
            "  EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL,  " + Environment.NewLine +
            "  AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0,TRANSFER_ENCODING=0,LOGON_SETTING=0 WHERE  " + Environment.NewLine +
            "  SETTINGS_ID=1;  " + Environment.NewLine +
            "  /*Remove USB File details*/  " + Environment.NewLine +
            "  DELETE FROM USB_FILE_TABLE;  " + Environment.NewLine +
            "  END  " + Environment.NewLine +
            "  END; ";
            // The SOLUTION = 2 branch clears report profiles other than 1, schedulers, exclusions
            // and logs, and blanks settings row 1 of the email table. SOLUTION = 3 clears power
            // schedules and zeroes the power-policy flags. SOLUTION = 0 clears the device tables
            // and USB_FILE_TABLE, zeroes every BLOCK_TABLE flag and blanks the second email table.
            // Every statement runs inside the deleting transaction, so an error in any of them
            // undoes the triggering DELETE as well.
            return SqlStatement;
        }
        /// <summary>
        /// Returns a CREATE PROCEDURE statement for a lookup that checks only
        /// DEFAULT_BROWSER_LIST_TABLE, never a group's own list. It returns one row whose STATUS is
        /// 1 when the name is present and 0 otherwise.
        /// </summary>
        public string SP_CREATE_BROWSER_GET_EXE_NAME_EXIST_BC()
        {
            // The comparison applies UPPER to both sides, so case is ignored. For example,
            // 'CHROME.EXE' matches a stored 'Chrome.exe', because both become 'CHROME.EXE', and
            // STATUS is 1. COUNT always produces a row, so INTCOUNT is never left unset. A NULL
            // EXE_NAME matches nothing, which gives a count of 0 and STATUS 0.
            string SqlStatement = "  CREATE PROCEDURE BROWSER_GET_EXE_NAME_EXIST_BC( " + Environment.NewLine +
            "   EXE_NAME VARCHAR(100)) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   STATUS SMALLINT) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE INTCOUNT INTEGER; " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " STATUS=0; " + Environment.NewLine +
            " SELECT COUNT(EXE_NAME) FROM DEFAULT_BROWSER_LIST_TABLE " + Environment.NewLine +
            "   WHERE UPPER(EXE_NAME)=UPPER(:EXE_NAME) INTO :INTCOUNT; " + Environment.NewLine +
            "   IF(INTCOUNT>0) THEN " + Environment.NewLine +
            "   BEGIN " + Environment.NewLine +
            "    STATUS=1; " + Environment.NewLine +
            "   END " + Environment.NewLine +
            "   ELSE " + Environment.NewLine +
            "   BEGIN " + Environment.NewLine +
            "    STATUS=0; " + Environment.NewLine +
            "   END " + Environment.NewLine +
            " SUSPEND; " + Environment.NewLine +
            " END; ";
            return SqlStatement;
        }
        /// <summary>
        /// Returns a CREATE PROCEDURE statement for a selectable procedure that streams every
        /// DEFAULT_BROWSER_LIST_TABLE row. It has no WHERE and no ORDER BY, so callers cannot rely
        /// on the order of the rows. BID is declared SMALLINT in the output even though the table
        /// column is INTEGER.
        /// </summary>
        public string SP_CREATE_GET_BROWSERLIST_DEFAULT_BC()
        {
            string SqlStatement = "  CREATE PROCEDURE GET_BROWSERLIST_DEFAULT_BC " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   BID SMALLINT, " + Environment.NewLine +
            "   EXE_NAME VARCHAR(100), " + Environment.NewLine +
            "   EXE_DESC VARCHAR(200)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "    /* Procedure body */  " + Environment.NewLine +
            "    FOR SELECT BID,EXE_NAME,EXE_DESC FROM DEFAULT_BROWSER_LIST_TABLE INTO :BID,:EXE_NAME,:EXE_DESC  " + Environment.NewLine +
            "    DO  " + Environment.NewLine +
            "    BEGIN  " + Environment.NewLine +
            "    SUSPEND;  " + Environment.NewLine +
            "    END  " + Environment.NewLine +
            "  END; ";

            return SqlStatement;
        }
        /// <summary>
        /// Returns a CREATE PROCEDURE statement listing the executable names in force for one
        /// group: the group's own rows plus every default row. UNION without ALL removes exact
        /// duplicates, so a name present in both lists appears once. An unknown or NULL GROUP_ID
        /// matches no group rows, and only the defaults are returned.
        /// </summary>
        public string SP_CREATE_GROUP_BROWSERLIST_GET_EXE_NAMES()
        {
            string SqlStatement = " CREATE PROCEDURE GROUP_BROWSERLIST_GET_EXE_NAMES( " + Environment.NewLine +
            "   GROUP_ID INTEGER) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   EXE_NAME VARCHAR(100)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN     " + Environment.NewLine +
            " FOR SELECT EXE_NAME FROM GROUP_BROWSERLIST_TABLE WHERE GROUP_ID=:GROUP_ID  UNION SELECT EXE_NAME FROM DEFAULT_BROWSER_LIST_TABLE INTO :EXE_NAME     " + Environment.NewLine +
            " \tDO     " + Environment.NewLine +
            " \tBEGIN     " + Environment.NewLine +
            " \tSUSPEND;     " + Environment.NewLine +
            " \tEND      " + Environment.NewLine +
            " END; ";

            return SqlStatement;
        }
        /// <summary>
        /// Returns a CREATE PROCEDURE statement listing only the group's own rows, each with the
        /// EXE_ID that GROUP_BROWSERLIST_SET_EXE and GROUP_BROWSERLIST_REMOVE_EXE take. Default
        /// entries are never included, because they live in a separate table without EXE_IDs.
        /// </summary>
        public string SP_CREATE_GROUP_BROWSERLIST_GET_EXES()
        {
            string SqlStatement = "  CREATE PROCEDURE GROUP_BROWSERLIST_GET_EXES( " + Environment.NewLine +
            "   GROUP_ID INTEGER) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   EXE_ID INTEGER, " + Environment.NewLine +
            "   EXE_NAME VARCHAR(100), " + Environment.NewLine +
            "   EXE_DESC VARCHAR(150)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "              FOR SELECT EXE_ID, EXE_NAME, " + Environment.NewLine +
            "              EXE_DESC " + Environment.NewLine +
            "              FROM GROUP_BROWSERLIST_TABLE WHERE GROUP_ID=:GROUP_ID " + Environment.NewLine +
            "              INTO :EXE_ID,:EXE_NAME, " + Environment.NewLine +
            "              :EXE_DESC " + Environment.NewLine +
            "              DO " + Environment.NewLine +
            "              BEGIN " + Environment.NewLine +
            "                   SUSPEND; " + Environment.NewLine +
            "              END " + Environment.NewLine +
            " END; ";

            return SqlStatement;
        }
        /// <summary>
        /// Returns a CREATE PROCEDURE statement for adding one executable to a group. It returns
        /// one row with RET_VAL = 1 when the row was inserted and -1 when the group already holds
        /// that exact name.
        /// </summary>
        public string SP_CREATE_GROUP_BROWSERLIST_PUT_EXE()
        {
            // The duplicate check is a count on GROUP_ID and EXE_NAME without UPPER, unlike the
            // case-insensitive test in BROWSER_GET_EXE_NAME_EXIST_BC. It also does not look at the
            // default list. For example, calling it twice with 'app.exe' and group 4 first inserts
            // (RET_VAL 1) and then refuses (RET_VAL -1). EXE_ID is left out of the INSERT so that
            // the BI_EXE_ID trigger assigns it.
            string SqlStatement = "  CREATE PROCEDURE GROUP_BROWSERLIST_PUT_EXE( " + Environment.NewLine +
            "   EXE_NAME VARCHAR(100), " + Environment.NewLine +
            "   EXE_DESC VARCHAR(150), " + Environment.NewLine +
            "   GROUP_ID INTEGER) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   RET_VAL INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE EXECOUNT INTEGER; " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "       SELECT COUNT(EXE_ID) FROM GROUP_BROWSERLIST_TABLE WHERE GROUP_ID = :GROUP_ID AND EXE_NAME = :EXE_NAME INTO :EXECOUNT; " + Environment.NewLine +
            "       IF (EXECOUNT=0) THEN " + Environment.NewLine +
            "       BEGIN " + Environment.NewLine +
            "         INSERT INTO GROUP_BROWSERLIST_TABLE ( " + Environment.NewLine +
            "         EXE_NAME, " + Environment.NewLine +
            "         EXE_DESC, " + Environment.NewLine +
            "         GROUP_ID ) " + Environment.NewLine +
            "         VALUES ( " + Environment.NewLine +
            "         :EXE_NAME, " + Environment.NewLine +
            "         :EXE_DESC, " + Environment.NewLine +
            "         :GROUP_ID); " + Environment.NewLine +
            "         RET_VAL=1; " + Environment.NewLine +
            "       END " + Environment.NewLine +
            "       ELSE " + Environment.NewLine +
            "       BEGIN " + Environment.NewLine +
            "         RET_VAL=-1; " + Environment.NewLine +
            "       END " + Environment.NewLine +
            " SUSPEND; " + Environment.NewLine +
            " END; ";

            return SqlStatement;
        }

        /// <summary>
        /// Returns a CREATE PROCEDURE statement with no RETURNS clause, so it is run with EXECUTE
        /// PROCEDURE. It deletes every browser-list row of one group and leaves the shared defaults
        /// untouched. A group with no rows is a no-op.
        /// </summary>
        public string SP_CREATE_GROUP_BROWSERLIST_REMOVE_EXES()
        {
            string SqlStatement = "  CREATE PROCEDURE GROUP_BROWSERLIST_REMOVE_EXES( " + Environment.NewLine +
            "   GROUP_ID INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "        DELETE FROM GROUP_BROWSERLIST_TABLE " + Environment.NewLine +
            "        WHERE " + Environment.NewLine +
            "        (GROUP_ID = :GROUP_ID); " + Environment.NewLine +
            " END; ";

            return SqlStatement;
        }

        /// <summary>
        /// Returns a CREATE PROCEDURE statement that deletes a single row by EXE_ID, the id that
        /// GROUP_BROWSERLIST_GET_EXES reports. An id that matches no row deletes nothing and raises
        /// no error.
        /// </summary>
        public string SP_CREATE_GROUP_BROWSERLIST_REMOVE_EXE()
        {
            string SqlStatement = " CREATE PROCEDURE GROUP_BROWSERLIST_REMOVE_EXE( " + Environment.NewLine +
            "   EXE_ID INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "        DELETE FROM GROUP_BROWSERLIST_TABLE " + Environment.NewLine +
            "        WHERE " + Environment.NewLine +
            "        (EXE_ID = :EXE_ID); " + Environment.NewLine +
            " END; ";

            return SqlStatement;
        }
        /// <summary>
        /// Returns a CREATE PROCEDURE statement that overwrites the name and description of one row
        /// chosen by EXE_ID. Unlike GROUP_BROWSERLIST_PUT_EXE, it does not check whether the group
        /// already holds the new name, so two rows of one group can end up with the same name. An
        /// unknown EXE_ID updates nothing.
        /// </summary>
        public string SP_CREATE_GROUP_BROWSERLIST_SET_EXE()
        {
            string SqlStatement = "  CREATE PROCEDURE GROUP_BROWSERLIST_SET_EXE( " + Environment.NewLine +
            "   EXE_ID INTEGER, " + Environment.NewLine +
            "   EXE_NAME VARCHAR(100), " + Environment.NewLine +
            "   EXE_DESC VARCHAR(150)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE EXECOUNT INTEGER; " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " UPDATE GROUP_BROWSERLIST_TABLE SET EXE_NAME=:EXE_NAME,EXE_DESC=:EXE_DESC WHERE EXE_ID=:EXE_ID; " + Environment.NewLine +
            " SUSPEND; " + Environment.NewLine +
            " END; ";

            return SqlStatement;
        }


        /// <summary>
        /// Adds SAFE_SEARCH to GROUP_SETTINGS_TABLE with DEFAULT 0 and NOT NULL.
        /// GROUP_SET_SAFE_SEARCH, GROUP_GET_SAFE_SEARCH, COPY_SET_SETTING_BC and HTTPS_SET_MODE_BC
        /// / HTTPS_GET_MODE_BC all name this column. It must therefore be added before any of those
        /// procedures is compiled.
        /// </summary>
        public string ALTER_GROUP_SETTINGS_TABLE()
        {
            string SqlStatement = "  ALTER TABLE GROUP_SETTINGS_TABLE ADD SAFE_SEARCH SMALLINT DEFAULT 0 NOT NULL; ";
            return SqlStatement;
        }

        /// <summary>
        /// Returns a CREATE PROCEDURE statement that writes SAFE_SEARCH for one group row. It
        /// stores any SMALLINT value without checking a range. When no row has that GROUP_ID,
        /// nothing changes.
        /// </summary>
        public string SP_GROUP_SET_SAFE_SEARCH()
        {
            string SqlStatement = "  CREATE PROCEDURE GROUP_SET_SAFE_SEARCH( " + Environment.NewLine +
            "   GROUP_ID INTEGER, " + Environment.NewLine +
            "   SAFE_SEARCH SMALLINT) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "   /* Procedure body */ " + Environment.NewLine +
            "   UPDATE GROUP_SETTINGS_TABLE SET SAFE_SEARCH=:SAFE_SEARCH WHERE GROUP_ID=:GROUP_ID; " + Environment.NewLine +
            "   SUSPEND; " + Environment.NewLine +
            " END; ";

            return SqlStatement;
        }
        /// <summary>
        /// Returns a CREATE PROCEDURE statement for a one-row read of a group's SAFE_SEARCH. The
        /// singleton SELECT INTO leaves the output NULL when the group has no settings row. SUSPEND
        /// still runs, so callers receive one row with a NULL value rather than an empty result.
        /// </summary>
        public string SP_GROUP_GET_SAFE_SEARCH()
        {
            string SqlStatement = " CREATE PROCEDURE GROUP_GET_SAFE_SEARCH( " + Environment.NewLine +
            "   GROUP_ID INTEGER) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   SAFE_SEARCH SMALLINT) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "   /* Procedure body */ " + Environment.NewLine +
            "   SELECT SAFE_SEARCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID INTO :SAFE_SEARCH; " + Environment.NewLine +
            "   SUSPEND; " + Environment.NewLine +
            " END; ";

            return SqlStatement;
        }



        /// <summary>
        /// Returns an ALTER PROCEDURE statement, so COPY_SET_SETTING_BC must already exist. The
        /// body reads and writes GROUP_SETTINGS_TABLE.SAFE_SEARCH and GROUP_BROWSERLIST_TABLE, so
        /// the ALTER_GROUP_SETTINGS_TABLE and browser-list table steps must run first. SETTING
        /// chooses which group of settings is copied from SOURCE to DESTINATION. Settings 9 and 10
        /// each copy a single GROUP_SETTINGS_TABLE column: HTTPS_FILTER_MODE and SAFE_SEARCH.
        /// </summary>
        public string ALTER_COPY_SET_SETTING_BC()
        {
            // The procedure first confirms that SOURCE is a GROUP_TABLE row of the given
            // GROUP_TYPE. TEMP_GROUP_ID starts as NULL and stays NULL when no row is found; in
            // that case nothing is copied and no row is suspended. Otherwise the block matching
            // SETTING runs, and RET_VAL = 1 is returned even when no block matches. Setting 1
            // replaces the destination's SCH_TYPE = 1 schedules. For each copied schedule, the new
            // row's id is taken as MAX(GROUP_SCHEDULER_ID), which assumes the just-inserted row
            // holds the highest id. Its custom allowed URLs (CUSTOM_SCHEDULE 1 or 2) or blocked
            // categories (3) are then copied under that id.
            string SqlStatement = "   ALTER PROCEDURE COPY_SET_SETTING_BC( SETTING INTEGER, SOURCE INTEGER,    " + Environment.NewLine +
            "                            DESTINATION INTEGER, GROUP_TYPE INTEGER)RETURNS( RET_VAL INTEGER)    " + Environment.NewLine +
            "                          AS    " + Environment.NewLine +
            "                          DECLARE VARIABLE EXE_ID INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE URL_ID INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE DAILY_WEEKLY_MONTHLY SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE DAILY_WEEKLY SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE WEEKDAYS SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE MONTHS SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE SCH_TYPE SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE SCHEDULER_TYPE SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE INTERNET_STATE SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE START_TIME TIME;    " + Environment.NewLine +
            "                          DECLARE VARIABLE STOP_TIME TIME;    " + Environment.NewLine +
            "                          DECLARE VARIABLE SCH_TIME TIME;    " + Environment.NewLine +
            "                          DECLARE VARIABLE PORT_NUMBER INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE FILTER_TYPE INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE PORT_TYPE VARCHAR(30);    " + Environment.NewLine +
            "                          DECLARE VARIABLE APPBLOCKER_MESSAGE VARCHAR(255);    " + Environment.NewLine +
            "                          DECLARE VARIABLE BLOCKED_URL_MESSAGE VARCHAR(255);    " + Environment.NewLine +
            "                          DECLARE VARIABLE AVOID_IMAGE_FILTER SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE DISABLE_STYLE_FILTER SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE BLOCK_DOWNLOADS SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE BLOCK_AUDIO_DOWNLOADS SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE BLOCK_VIDEO_DOWNLOADS SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE ALWAYS_BLOCK_PORT SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE DISABLE_APP_MESSAGE SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE DISABLE_URL_MESSAGE SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE EXE_NAME VARCHAR(100);    " + Environment.NewLine +
            "                          DECLARE VARIABLE EXE_DESC VARCHAR(150);    " + Environment.NewLine +
            "                          DECLARE VARIABLE TIMER_STARTTIME TIMESTAMP;    " + Environment.NewLine +
            "                          DECLARE VARIABLE TIMER_PERIOD TIMESTAMP;    " + Environment.NewLine +
            "                          DECLARE VARIABLE ENABLE_GROUP_SETTINGS SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE PREV_SCHEDULE_TYPE INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE SCHEDULE_TYPE INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE TIMER_TYPE INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE ON_INTERNET SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE RUN_STARTUP SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE SHOW_SYSTEM_TRAY SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE SET_INTERNET_ON SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE PROTECT_CLIENT SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE CLIENT_PASSWORD VARCHAR(20);    " + Environment.NewLine +
            "                          DECLARE VARIABLE ENABLE_APP_BLOCKER SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE DEVICE_LOCK INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE ENABLE SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE TEMP_GROUP_ID INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE GROUP_SHT_MESSAGE VARCHAR(255);    " + Environment.NewLine +
            "                          DECLARE VARIABLE GROUP_SHT_TIME INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE GROUP_DISPLAY_URL VARCHAR(200);    " + Environment.NewLine +
            "                          DECLARE VARIABLE CUSTOM_SCHEDULE SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE GROUP_SCHEDULER_ID INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE GROUP_SCHEDULER_ID2 INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE URL_FILTER_MESSAGE VARCHAR(255);    " + Environment.NewLine +
            "                          DECLARE VARIABLE ENABLE_URL_MESSAGE SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE REDIRECT_URL VARCHAR(255);    " + Environment.NewLine +
            "                          DECLARE VARIABLE EXECOUNT INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE BROWSER_EXE_NAME VARCHAR(100);    " + Environment.NewLine +
            "                          DECLARE VARIABLE BROWSER_EXE_DESC VARCHAR(150);    " + Environment.NewLine +
            "                          DECLARE VARIABLE CATEGORY_COUNT INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE CATEGORY_ID INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE FILTER_STATUS SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE QUOTA INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE QUOTA_MESSAGE VARCHAR(100);    " + Environment.NewLine +
            "                          DECLARE VARIABLE QUOTA_SESSION INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE QUOTA_ON SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE TEMP_QUOTA INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE USER_NOTIFICATION SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE TEMP_QUOTA_DATE DATE;    " + Environment.NewLine +
            "                          DECLARE VARIABLE NOTIFY_TIME INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE GROUP_CATEGORY_ID INTEGER;    " + Environment.NewLine +
            "                          DECLARE VARIABLE ENABLE_CATEGORY_FILTER SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE CATEGORY_FILTER_MESSAGE VARCHAR(255);    " + Environment.NewLine +
            "                          DECLARE VARIABLE CF_MESSAGE_TYPE SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE CF_REDIRECT_URL VARCHAR(255);    " + Environment.NewLine +
            "                          DECLARE VARIABLE BLOCKED_CATEGORY_ID SMALLINT;    " + Environment.NewLine +
            "                          DECLARE VARIABLE HTTPS_MODE SMALLINT;  " + Environment.NewLine +
            "                          DECLARE VARIABLE SAFE_SEARCH SMALLINT;    " + Environment.NewLine +
            "                          BEGIN    " + Environment.NewLine +
            "                          RET_VAL = 0;    " + Environment.NewLine +
            "                          SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID =:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :TEMP_GROUP_ID;    " + Environment.NewLine +
            "                          IF (TEMP_GROUP_ID IS NOT NULL) THEN    " + Environment.NewLine +
            "                          BEGIN    " + Environment.NewLine +
            "                          /*  COPYING SETTINGS OF A GROUP TO DESTINATION GROUP*/    " + Environment.NewLine +
            "                          /* FIRST DELETE THE EXISTING SETTINGS OF DESTINATION GROUP*/    " + Environment.NewLine +
            "                          IF (SETTING = 1) THEN    " + Environment.NewLine +
            "                          BEGIN    " + Environment.NewLine +
            "                               /* COPY INTERNET SETTINGS */    " + Environment.NewLine +
            "                               /* FIRST SCHEDULER  */    " + Environment.NewLine +
            "                               DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION AND SCH_TYPE=1;    " + Environment.NewLine +
            "                               FOR SELECT GROUP_SCHEDULER_ID, DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE " +
            " FROM GROUP_SCHEDULER_TABLE    " + Environment.NewLine +
            "                               WHERE GROUP_ID = :SOURCE AND SCH_TYPE=1 INTO :GROUP_SCHEDULER_ID, :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME, :CUSTOM_SCHEDULE    " + Environment.NewLine +
            "                               DO    " + Environment.NewLine +
            "                               BEGIN    " + Environment.NewLine +
            "                                  INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS, " +
            " MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE,GROUP_TYPE)    " + Environment.NewLine +
            "                                  VALUES(:DAILY_WEEKLY_MONTHLY, :DESTINATION, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME, :CUSTOM_SCHEDULE,:GROUP_TYPE);    " + Environment.NewLine +
            "                                  IF (CUSTOM_SCHEDULE = 1 OR CUSTOM_SCHEDULE = 2 ) THEN    " + Environment.NewLine +
            "                                  BEGIN    " + Environment.NewLine +
            "                                       /* COPY CUSTOM ALLOWED LIST SETTINGS*/    " + Environment.NewLine +
            "                                       SELECT MAX(GROUP_SCHEDULER_ID) FROM GROUP_SCHEDULER_TABLE INTO :GROUP_SCHEDULER_ID2;    " + Environment.NewLine +
            "                                       FOR SELECT URL_ID FROM CUSTOM_ALLOWEDLIST_TABLE WHERE GROUP_SCHEDULER_ID = :GROUP_SCHEDULER_ID INTO :URL_ID    " + Environment.NewLine +
            "                                       DO BEGIN    " + Environment.NewLine +
            "                                          INSERT INTO CUSTOM_ALLOWEDLIST_TABLE(GROUP_SCHEDULER_ID, URL_ID) VALUES(:GROUP_SCHEDULER_ID2, :URL_ID);    " + Environment.NewLine +
            "                                       END    " + Environment.NewLine +
            "                                       URL_ID = NULL;    " + Environment.NewLine +
            "                                  END    " + Environment.NewLine +
            "                                  ELSE IF(CUSTOM_SCHEDULE = 3) THEN    " + Environment.NewLine +
            "                                  BEGIN    " + Environment.NewLine +
            "                                       SELECT MAX(GROUP_SCHEDULER_ID) FROM GROUP_SCHEDULER_TABLE INTO :GROUP_SCHEDULER_ID2;    " + Environment.NewLine +
            "                                       FOR SELECT CATEGORY_ID FROM CUSTOM_CATEGORY_BLKLIST_TABLE WHERE GROUP_SCHEDULER_ID = :GROUP_SCHEDULER_ID INTO :BLOCKED_CATEGORY_ID    " + Environment.NewLine +
            "                                       DO BEGIN    " + Environment.NewLine +
            "                                          INSERT INTO CUSTOM_CATEGORY_BLKLIST_TABLE(GROUP_SCHEDULER_ID, CATEGORY_ID) VALUES(:GROUP_SCHEDULER_ID2, :BLOCKED_CATEGORY_ID);    " + Environment.NewLine +
            "                                       END    " + Environment.NewLine +
            "                                       BLOCKED_CATEGORY_ID = NULL;    " + Environment.NewLine +
            "                                  END    " + Environment.NewLine +
            "                               END    " + Environment.NewLine +
            "                               /* SECOND INTERNET SETTINGS */    " + Environment.NewLine +
            "                               SELECT TIMER_STARTTIME, TIMER_PERIOD, PREV_SCHEDULE_TYPE, SCHEDULE_TYPE, TIMER_TYPE, INTERNET_ON,QUOTA,QUOTA_MESSAGE,QUOTA_SESSION,QUOTA_ON,TEMP_QUOTA,USER_NOTIFICATION,    " + Environment.NewLine +
            "                               TEMP_QUOTA_DATE,NOTIFY_TIME FROM INTERNET_TABLE WHERE OBJECT_ID = :SOURCE AND OBJECT_TYPE=0    " + Environment.NewLine +
            "                               INTO :TIMER_STARTTIME, :TIMER_PERIOD, :PREV_SCHEDULE_TYPE, :SCHEDULE_TYPE, :TIMER_TYPE, :ON_INTERNET,:QUOTA,:QUOTA_MESSAGE,:QUOTA_SESSION,:QUOTA_ON,:TEMP_QUOTA,:USER_NOTIFICATION,    " + Environment.NewLine +
            "                               :TEMP_QUOTA_DATE,:NOTIFY_TIME;    " + Environment.NewLine +
            "                               UPDATE INTERNET_TABLE SET TIMER_STARTTIME = :TIMER_STARTTIME, TIMER_PERIOD = :TIMER_PERIOD,    " + Environment.NewLine +
            "                               PREV_SCHEDULE_TYPE = :PREV_SCHEDULE_TYPE, SCHEDULE_TYPE = :SCHEDULE_TYPE, TIMER_TYPE = :TIMER_TYPE, INTERNET_ON = :ON_INTERNET,QUOTA=:QUOTA,QUOTA_MESSAGE=:QUOTA_MESSAGE,QUOTA_SESSION=:QUOTA_SESSION,QUOTA_ON=:QUOTA_ON,TEMP_QUOTA=:TEMP_QUOTA,USER_NOTIFICATION=:USER_NOTIFICATION,    " + Environment.NewLine +
            "                               TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE,NOTIFY_TIME=:NOTIFY_TIME  WHERE OBJECT_ID = :DESTINATION AND OBJECT_TYPE=0;    " + Environment.NewLine +
            "                               SELECT ENABLE_GROUP_SETTINGS FROM GROUP_TABLE WHERE GROUP_ID=:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :ENABLE_GROUP_SETTINGS;    " + Environment.NewLine +
            "                               UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=:ENABLE_GROUP_SETTINGS WHERE GROUP_ID=:DESTINATION AND GROUP_TYPE=:GROUP_TYPE;    " + Environment.NewLine +
            "                                /*SET WARNING MESSAGES*/    " + Environment.NewLine +
            "                                 SELECT URL_FILTER_MESSAGE,ENABLE_URL_MESSAGE,REDIRECT_URL FROM    " + Environment.NewLine +
            "                                 GROUP_SETTINGS_TABLE WHERE GROUP_ID=:SOURCE INTO :URL_FILTER_MESSAGE, :ENABLE_URL_MESSAGE, :REDIRECT_URL;    " + Environment.NewLine +
            "                                 UPDATE GROUP_SETTINGS_TABLE SET URL_FILTER_MESSAGE = :URL_FILTER_MESSAGE, ENABLE_URL_MESSAGE = :ENABLE_URL_MESSAGE,    " + Environment.NewLine +
            "                                 REDIRECT_URL = :REDIRECT_URL WHERE GROUP_ID = :DESTINATION;    " + Environment.NewLine +
            "                               END    " + Environment.NewLine +
            "                          IF (SETTING = 2) THEN    " + Environment.NewLine +
            "                          BEGIN    " + Environment.NewLine +
            "                               /* COPY URL FILTER */    " + Environment.NewLine +
            "                               DELETE  FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = :DESTINATION;    " + Environment.NewLine +
            "                               DELETE  FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = :DESTINATION;    " + Environment.NewLine +
            "                               FOR SELECT URL_ID FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = :SOURCE INTO :URL_ID    " + Environment.NewLine +
            "                               DO    " + Environment.NewLine +
            "                               BEGIN    " + Environment.NewLine +
            "                                  INSERT INTO GROUP_WHITELIST_TABLE(GROUP_ID, URL_ID)VALUES(:DESTINATION, :URL_ID);    " + Environment.NewLine +
            "                               END    " + Environment.NewLine +
            "                               FOR SELECT URL_ID FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = :SOURCE INTO :URL_ID    " + Environment.NewLine +
            "                               DO    " + Environment.NewLine +
            "                               BEGIN    " + Environment.NewLine +
            "                                  INSERT INTO GROUP_BLACKLIST_TABLE(GROUP_ID, URL_ID)VALUES(:DESTINATION, :URL_ID);    " + Environment.NewLine +
            "                               END    " + Environment.NewLine +
            "                               /* ENABLE BIT  URL*/    " + Environment.NewLine +
            "                               SELECT ENABLE_URL_FILTER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;    " + Environment.NewLine +
            "                               UPDATE GROUP_SETTINGS_TABLE SET ENABLE_URL_FILTER = :ENABLE WHERE GROUP_ID = :DESTINATION;    " + Environment.NewLine +
            "                          END    " + Environment.NewLine +
            "                          IF (SETTING = 3) THEN    " + Environment.NewLine +
            "                          BEGIN    " + Environment.NewLine +
            "                               /* COPY APP BLOCKER */    " + Environment.NewLine +
            "                               DELETE  FROM GROUP_EXE_TABLE WHERE GROUP_ID = :DESTINATION;    " + Environment.NewLine +
            "                               FOR SELECT EXE_ID FROM GROUP_EXE_TABLE WHERE GROUP_ID = :SOURCE INTO :EXE_ID    " + Environment.NewLine +
            "                               DO    " + Environment.NewLine +
            "                               BEGIN    " + Environment.NewLine +
            "                                  INSERT INTO GROUP_EXE_TABLE(GROUP_ID, EXE_ID)VALUES(:DESTINATION, :EXE_ID);    " + Environment.NewLine +
            "                               END    " + Environment.NewLine +
            "                                /* ENABLE BIT APP  */    " + Environment.NewLine +
            "                               SELECT ENABLE_APP_BLOCKER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;    " + Environment.NewLine +
            "                               UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_BLOCKER = :ENABLE WHERE GROUP_ID = :DESTINATION;    " + Environment.NewLine +
            "                               /* APP BLOCKER SCHEDULER */    " + Environment.NewLine +
            "                                DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION AND SCH_TYPE=2;    " + Environment.NewLine +
            "                               FOR SELECT DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME " +
            " FROM GROUP_SCHEDULER_TABLE    " + Environment.NewLine +
            "                               WHERE GROUP_ID = :SOURCE AND SCH_TYPE=2 INTO :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME    " + Environment.NewLine +
            "                               DO    " + Environment.NewLine +
            "                               BEGIN    " + Environment.NewLine +
            "                                  INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS, " +
            " MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME,GROUP_TYPE)    " + Environment.NewLine +
            "                                  VALUES(:DAILY_WEEKLY_MONTHLY, :DESTINATION, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME,:GROUP_TYPE);    " + Environment.NewLine +
            "                               END    " + Environment.NewLine +
            "                                 /* ENABLE BIT APP SCH */    " + Environment.NewLine +
            "                              SELECT ENABLE_APP_SCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;    " + Environment.NewLine +
            "                               UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_SCH = :ENABLE WHERE GROUP_ID = :DESTINATION;    " + Environment.NewLine +
            "                          END    " + Environment.NewLine +
            "                          IF (SETTING=4) THEN    " + Environment.NewLine +
            "                          BEGIN    " + Environment.NewLine +
            "                          /* PORTS SETTINGS */    " + Environment.NewLine +
            "                               DELETE FROM GROUP_PORT_TABLE WHERE GROUP_ID = :DESTINATION;    " + Environment.NewLine +
            "                               FOR SELECT PORT_NUMBER, FILTER_TYPE, PORT_TYPE  FROM GROUP_PORT_TABLE WHERE GROUP_ID = :SOURCE INTO :PORT_NUMBER, :FILTER_TYPE, :PORT_TYPE    " + Environment.NewLine +
            "                               DO    " + Environment.NewLine +
            "                               BEGIN    " + Environment.NewLine +
            "                                  INSERT INTO GROUP_PORT_TABLE(GROUP_ID, PORT_NUMBER, FILTER_TYPE, PORT_TYPE)VALUES(:DESTINATION, :PORT_NUMBER, :FILTER_TYPE, :PORT_TYPE);    " + Environment.NewLine +
            "                               END    " + Environment.NewLine +
            "                          END    " + Environment.NewLine +
            "                          IF (SETTING=6) THEN    " + Environment.NewLine +
            "                          BEGIN    " + Environment.NewLine +
            "                          /*DOWNLOAD FILTER SETTINGS */    " + Environment.NewLine +
            "                           FOR SELECT CATEGORY_ID,FILTER_STATUS FROM GROUP_CATEGORY_TABLE WHERE GROUP_ID=:SOURCE INTO :CATEGORY_ID,:FILTER_STATUS    " + Environment.NewLine +
            "                          DO    " + Environment.NewLine +
            "                          BEGIN    " + Environment.NewLine +
            "                                SELECT COUNT(CATEGORY_ID) FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:DESTINATION INTO :CATEGORY_COUNT;    " + Environment.NewLine +
            "                                 IF (CATEGORY_COUNT=0) THEN    " + Environment.NewLine +
            "                                 /*INSERT THE DETAILS*/    " + Environment.NewLine +
            "                                 BEGIN    " + Environment.NewLine +
            "                                  INSERT INTO GROUP_CATEGORY_TABLE (CATEGORY_ID,GROUP_ID,FILTER_STATUS) VALUES (:CATEGORY_ID,:DESTINATION,:FILTER_STATUS);    " + Environment.NewLine +
            "                                 END    " + Environment.NewLine +
            "                                 ELSE    " + Environment.NewLine +
            "                                 /*UPDATE THE DETAILS*/    " + Environment.NewLine +
            "                                 BEGIN    " + Environment.NewLine +
            "                                  UPDATE GROUP_CATEGORY_TABLE  SET FILTER_STATUS=:FILTER_STATUS WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:DESTINATION;    " + Environment.NewLine +
            "                                 END    " + Environment.NewLine +
            "                                 END    " + Environment.NewLine +
            "                          END    " + Environment.NewLine +
            "                          IF (SETTING=7) THEN    " + Environment.NewLine +
            "                          BEGIN    " + Environment.NewLine +
            "                            /*SET BROWESERLIST APPLICATION SETTINGS*/    " + Environment.NewLine +
            "                                 DELETE FROM GROUP_BROWSERLIST_TABLE WHERE (GROUP_ID = :DESTINATION);    " + Environment.NewLine +
            "                                 FOR SELECT  EXE_NAME,EXE_DESC FROM GROUP_BROWSERLIST_TABLE WHERE    " + Environment.NewLine +
            "                                   GROUP_ID=:SOURCE INTO :BROWSER_EXE_NAME,:BROWSER_EXE_DESC    " + Environment.NewLine +
            "                                 DO    " + Environment.NewLine +
            "                                 BEGIN    " + Environment.NewLine +
            "                                  SELECT COUNT(EXE_ID) FROM GROUP_BROWSERLIST_TABLE WHERE GROUP_ID = :DESTINATION AND EXE_NAME = :BROWSER_EXE_NAME INTO :EXECOUNT;    " + Environment.NewLine +
            "                                IF (EXECOUNT=0) THEN    " + Environment.NewLine +
            "                                BEGIN    " + Environment.NewLine +
            "                                  INSERT INTO GROUP_BROWSERLIST_TABLE (EXE_NAME, EXE_DESC,GROUP_ID ) VALUES (:BROWSER_EXE_NAME, :BROWSER_EXE_DESC, :DESTINATION);    " + Environment.NewLine +
            "                                END    " + Environment.NewLine +
            "                                END    " + Environment.NewLine +
            "                          END    " + Environment.NewLine +
            "                          IF (SETTING=8) THEN    " + Environment.NewLine +
            "                          BEGIN    " + Environment.NewLine +
            "                            /*SET CATEGORY FILTER SETTINGS*/    " + Environment.NewLine +
            "                                 DELETE FROM GROUP_URL_CATEGORY_TABLE_BC WHERE (GROUP_ID = :DESTINATION);    " + Environment.NewLine +
            "                                 SELECT  CATEGORY_ENABLE,CATEGORY_FILTER_MESSAGE,CF_MESSAGE_TYPE,CF_REDIRECT_URL FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE    " + Environment.NewLine +
            "                                 INTO :ENABLE_CATEGORY_FILTER,:CATEGORY_FILTER_MESSAGE,:CF_MESSAGE_TYPE,:CF_REDIRECT_URL;    " + Environment.NewLine +
            "                                 UPDATE GROUP_SETTINGS_TABLE SET  CATEGORY_ENABLE=:ENABLE_CATEGORY_FILTER, CATEGORY_FILTER_MESSAGE = :CATEGORY_FILTER_MESSAGE,    " + Environment.NewLine +
            "                                 \tCF_MESSAGE_TYPE = :CF_MESSAGE_TYPE, CF_REDIRECT_URL = :CF_REDIRECT_URL WHERE GROUP_ID=:DESTINATION;    " + Environment.NewLine +
            "                                 FOR SELECT CATEGORY_ID FROM GROUP_URL_CATEGORY_TABLE_BC WHERE GROUP_ID=:SOURCE INTO :GROUP_CATEGORY_ID    " + Environment.NewLine +
            "                                    DO    " + Environment.NewLine +
            "                                    BEGIN    " + Environment.NewLine +
            "                                      INSERT INTO GROUP_URL_CATEGORY_TABLE_BC (CATEGORY_ID,GROUP_ID) VALUES (:GROUP_CATEGORY_ID,:DESTINATION);    " + Environment.NewLine +
            "                                    END    " + Environment.NewLine +
            "                          END    " + Environment.NewLine +
            "                          IF (SETTING=9) THEN    " + Environment.NewLine +
            "                          BEGIN    " + Environment.NewLine +
            "                            \t/*SET HTTPS FILTER SETTINGS*/    " + Environment.NewLine +
            "                                 SELECT  HTTPS_FILTER_MODE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :HTTPS_MODE;    " + Environment.NewLine +
            "                                 UPDATE GROUP_SETTINGS_TABLE SET  HTTPS_FILTER_MODE=:HTTPS_MODE WHERE GROUP_ID=:DESTINATION;    " + Environment.NewLine +
            "                          END   " + Environment.NewLine +
            "                          IF (SETTING=10) THEN    " + Environment.NewLine +
            "                          BEGIN    " + Environment.NewLine +
            "                            \t/*SET SAFE SEARCH SETTINGS*/    " + Environment.NewLine +
            "                                 SELECT  SAFE_SEARCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :SAFE_SEARCH;    " + Environment.NewLine +
            "                                 UPDATE GROUP_SETTINGS_TABLE SET  SAFE_SEARCH=:SAFE_SEARCH WHERE GROUP_ID=:DESTINATION;    " + Environment.NewLine +
            "                          END    " + Environment.NewLine +
            "                          RET_VAL = 1;    " + Environment.NewLine +
            "                          SUSPEND;    " + Environment.NewLine +
            "                          END    " + Environment.NewLine +
            "                          END ; ";

            // Setting 1 then overwrites the destination's INTERNET_TABLE row (OBJECT_TYPE = 0),
            // ENABLE_GROUP_SETTINGS and the URL warning fields with the source's values. Settings
            // 2, 3, 4, 7 and 8 delete the destination's rows before inserting the source's, so the
            // destination ends up an exact copy. Setting 3 also replaces the SCH_TYPE = 2
            // schedules and copies two enable flags. In setting 7, the per-name count runs after
            // that delete, so it only skips names that repeat within the source list. Setting 6
            // instead merges: each source category is inserted or has its FILTER_STATUS updated,
            // and categories found only in the destination remain.
            return SqlStatement;
        }
        /// <summary>
        /// Returns the seed statement for DEFAULT_BROWSER_LIST_TABLE. It must run after
        /// CREATE_TABLE_DEFAULT_BROWSER_LIST_TABLE, and only once, because the table has no key to
        /// reject repeated rows.
        /// </summary>
        public string SP_INSERT_DEFAULT_BROWSER_LIST_TABLE()
        {
            // EXECUTE BLOCK runs all 38 inserts as one statement, so an error in any insert rolls
            // back the whole seed. The inserts give no column list, so the values go into the
            // table's columns in declaration order: BID, EXE_NAME, EXE_DESC. BIDs run from 1 to 38
            // without gaps. Some entries share a description, and names such as those ending in
            // .exe.mui are stored exactly as written. The default-list lookups compare them
            // case-insensitively only in BROWSER_GET_EXE_NAME_EXIST_BC.
            string SqlStatement = " EXECUTE BLOCK AS  " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (1,'Chrome.exe', 'Google Chrome'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (2,'Firefox.exe', 'Mozilla Firefox'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (3,'Iexplore.exe', 'Microsoft Internet Explorer'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (4,'Microsoftedge.exe', 'Microsoft Edge Content Process'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (5,'Microsoftedgecp.exe', 'Microsoft Edge Content Process '); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (6,'Microsoftedge.exe.mui', 'Microsoft Edge Content Process '); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (7,'Microsoftedgecp.exe.mui', 'Microsoft Edge Content Process'); " + Environment.NewLine +

            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (8,'Arora.exe', 'Arora Browser'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (9,'Avant.exe', 'Avant Browser'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (10,'Epic.exe', 'Epic Privacy Browser'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (11,'Greenbrowser.exe', 'GreenBrowser Application'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (12,'K-meleon.exe', 'K-Meleon'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (13,'Luna.exe', 'NODLunaS'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (14,'Maxthon3.exe', 'Maxthon Browser'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (15,'Navigator.exe', 'Navigator'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (16,'Opera.exe', 'Opera Browser'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (17,'Qupzilla.exe', 'Qupzilla'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (18,'Rockmelt.exe', 'Rockmelt'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (19,'Safari.exe', 'Safari'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (20,'Seamonkey.exe', 'SeaMonkey'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (21,'Slimbrowser.exe', 'Slimbrowser'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (22,'Sleipnir.exe', 'Sleipnir'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (23,'Threeteeth.exe', 'Threeteeth'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (24,'Torch.exe', 'Torch'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (25,'Ttraveler.exe', 'Tencent Traveler'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (26,'Webbie3.exe', 'Webbie3'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (27,'Ybrowser.exe', 'Yahoo! Browser'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (28,'Outlook.exe', 'Microsoft Outlook'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (29,'Outlook.exe.mui', 'Microsoft Outlook'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (30,'Webkit2webprocess.exe', 'Webkit2webproces'); " + Environment.NewLine +

            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (31,'Excel.exe', 'Microsoft Excel'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (32,'Powerpnt.exe', 'Microsoft PowerPoint'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (33,'Onenote.exe', 'OneNote'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (34,'Winword.exe', 'Microsoft Word'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (35,'Msaccess.exe', 'Microsoft Access'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (36,'Mspub.exe', 'Microsoft Publisher'); " + Environment.NewLine +

            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (37,'Spark.exe', 'Spark'); " + Environment.NewLine +
            " INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (38,'Maxthon.exe', 'Maxthon Web Browser'); " + Environment.NewLine +
            " END ;";

            // Nothing in this file reads BID beyond returning it, so the numbering has no effect
            // on the lookups, which match on EXE_NAME.
            return SqlStatement;
        }



        /// <summary>
        /// Returns an ALTER PROCEDURE statement, so OPERATOR_PUT must already exist.
        /// ALTER_SP_OPERATOR_PUT later in this file produces a CREATE OR ALTER version with the
        /// same logic but a different default string for OPERATOR_OPERATIONS_BC. Whichever of the
        /// two runs last defines the procedure.
        /// </summary>
        public string SP_ALTER_OPERATOR_PUT()
        {
            // An operator name counts as taken when any existing row matches it
            // case-insensitively. For example, 'Admin' is refused if 'ADMIN' exists, and the
            // procedure returns RET_VAL 0 without writing anything. For a new name, the five
            // per-solution operation columns are seeded with the fixed zero strings declared above
            // rather than taken from parameters. Only OPERATOR_OPERATIONS comes from the caller.
            string SqlStatement = "   ALTER PROCEDURE OPERATOR_PUT( OPERATOR_NAME VARCHAR(90),OPERATOR_DESCRIPTION VARCHAR(50),OPERATOR_PASSWORD VARCHAR(256),  " + Environment.NewLine +
            "                                      OPERATOR_PERMISSIONS INTEGER,OPERATOR_OPERATIONS VARCHAR(256),TREEVIEW_WIDTH INTEGER,ALIAS_WIDTH INTEGER,COMPUTER_WIDTH INTEGER,   " + Environment.NewLine +
            "                                      IP_WIDTH INTEGER,  CONNECTION_WIDTH INTEGER,STATUS_WIDTH INTEGER)   RETURNS  ( RET_VAL INTEGER )   AS    " + Environment.NewLine +
            "                                      DECLARE VARIABLE OPCOUNT INTEGER;    " + Environment.NewLine +
            "                                      DECLARE VARIABLE OPERATOR_OPERATIONS_CW VARCHAR(255);    " + Environment.NewLine +
            "                                      DECLARE VARIABLE OPERATOR_OPERATIONS_AP VARCHAR(255);    " + Environment.NewLine +
            "                                      DECLARE VARIABLE OPERATOR_OPERATIONS_BC VARCHAR(255);    " + Environment.NewLine +
            "                                      DECLARE VARIABLE OPERATOR_OPERATIONS_BR VARCHAR(255);    " + Environment.NewLine +
            "                                      DECLARE VARIABLE OPERATOR_OPERATIONS_PM VARCHAR(255);    " + Environment.NewLine +
            "                                      BEGIN   " + Environment.NewLine +
            "                                      OPERATOR_OPERATIONS_CW ='00000000';    " + Environment.NewLine +
            "                                      OPERATOR_OPERATIONS_AP ='000000000';    " + Environment.NewLine +
            "                                      OPERATOR_OPERATIONS_BC ='00000000000000000000000000';   " + Environment.NewLine +
            "                                      OPERATOR_OPERATIONS_BR ='000000000000000000000';    " + Environment.NewLine +
            "                                      OPERATOR_OPERATIONS_PM ='000000';    " + Environment.NewLine +
            "                                      SELECT COUNT(OPERATOR_ID) FROM OPERATOR_TABLE WHERE UPPER(OPERATOR_NAME)=UPPER(:OPERATOR_NAME) INTO :OPCOUNT;    " + Environment.NewLine +
            "                                      IF (OPCOUNT=0) THEN   " + Environment.NewLine +
            "                                      BEGIN   " + Environment.NewLine +
            "                                      INSERT INTO OPERATOR_TABLE ( OPERATOR_NAME,OPERATOR_DESCRIPTION,OPERATOR_PASSWORD,OPERATOR_PERMISSIONS,OPERATOR_OPERATIONS,    " + Environment.NewLine +
            "                                      TREEVIEW_WIDTH, ALIAS_WIDTH,COMPUTER_WIDTH,IP_WIDTH,CONNECTION_WIDTH,STATUS_WIDTH,OPERATOR_OPERATIONS_CW,OPERATOR_OPERATIONS_AP,    " + Environment.NewLine +
            "                                      OPERATOR_OPERATIONS_BC,OPERATOR_OPERATIONS_BR,OPERATOR_OPERATIONS_PM,CREATED_DATE,DAYS_MORE,LAST_ACCESSED )    " + Environment.NewLine +
            "                                      VALUES ( :OPERATOR_NAME,:OPERATOR_DESCRIPTION,:OPERATOR_PASSWORD,:OPERATOR_PERMISSIONS,:OPERATOR_OPERATIONS,:TREEVIEW_WIDTH,    " + Environment.NewLine +
            "                                      :ALIAS_WIDTH, :COMPUTER_WIDTH,:IP_WIDTH,:CONNECTION_WIDTH,:STATUS_WIDTH,:OPERATOR_OPERATIONS_CW,:OPERATOR_OPERATIONS_AP,:OPERATOR_OPERATIONS_BC,   " + Environment.NewLine +
            "                                      :OPERATOR_OPERATIONS_BR, :OPERATOR_OPERATIONS_PM,CURRENT_DATE,91,CURRENT_DATE );    " + Environment.NewLine +
            "                                      RET_VAL=1;   " + Environment.NewLine +
            "                                      END   " + Environment.NewLine +
            "                                      ELSE     " + Environment.NewLine +
            "                                      BEGIN    " + Environment.NewLine +
            "                                      RET_VAL=0;   " + Environment.NewLine +
            "                                      END    " + Environment.NewLine +
            "                                      SUSPEND;   " + Environment.NewLine +
            "                                      END ;";

            // CREATED_DATE and LAST_ACCESSED both receive the server's CURRENT_DATE at insert
            // time, and DAYS_MORE receives the literal 91. The procedure returns exactly one row
            // in either branch, because SUSPEND comes after the IF.
            return SqlStatement;
        }

        /// <summary>
        /// Returns a statement that drops a constraint from CATEGORY_RPT_TABLE by its exact name.
        /// It fails if no constraint of that name exists on the table, so it can only succeed once
        /// per database.
        /// </summary>
        public string SP_DROP_CONSTRAINT_CATEGORY_RPT_TABLE()
        {
            string SqlStatement = "ALTER TABLE CATEGORY_RPT_TABLE DROP CONSTRAINT INTEG_227;";

            return SqlStatement;
        }

        public string CREATE_TRIGGER_CATEGORY_RPT_TABLE_BI()
        {
            // The trigger runs before each insert into CATEGORY_TABLE, while the new row is not
            // yet visible to its own SELECT. CNTR therefore counts only rows that already existed
            // with that CATEGORY_ID. For example, inserting an unseen id 40 gives CNTR = 0, and a
            // CATEGORY_RPT_TABLE row is added with grades 2 and 2. Inserting an id already in
            // CATEGORY_TABLE adds no report row. A failed insert into CATEGORY_RPT_TABLE aborts
            // the CATEGORY_TABLE insert too.
            string SqlStatement = " CREATE TRIGGER CATEGORY_RPT_TABLE_BI FOR CATEGORY_TABLE " + Environment.NewLine +
            " ACTIVE BEFORE INSERT " + Environment.NewLine +
            " POSITION 0 " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE CNTR INTEGER DEFAULT 0; " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "  CNTR=(SELECT COUNT(CATEGORY_ID) FROM CATEGORY_TABLE WHERE CATEGORY_ID=NEW.CATEGORY_ID); " + Environment.NewLine +
            "  IF(CNTR=0) THEN " + Environment.NewLine +
            "  BEGIN " + Environment.NewLine +
            "  INSERT INTO CATEGORY_RPT_TABLE (CATEGORY_ID,CATEGORY_NAME,DEFAULT_GRADE,CUSTOM_GRADE)  " + Environment.NewLine +
            "  VALUES(NEW.CATEGORY_ID,NEW.CATEGORY_NAME, 2,2); " + Environment.NewLine +
            "  END " + Environment.NewLine +
            " END; ";
            return SqlStatement;
        }
        /// <summary>
        /// Returns a CREATE PROCEDURE statement that moves one item to a group. SEL_TYPE 0 updates
        /// COMPUTER_TABLE by COMPUTER_ID, and SEL_TYPE 1 updates USER_TABLE by USER_ID. Any other
        /// value, or NULL, changes nothing. DEVICE_ID is read as a computer id or as a user id
        /// depending on SEL_TYPE. The target GROUP_ID is not checked here; only constraints on
        /// those tables, if any, would reject a bad one.
        /// </summary>
        public string SP_CREATE_MOVECOMPUTERTOGROUP()
        {
            string SqlStatement = " CREATE PROCEDURE MOVECOMPUTERTOGROUP( " + Environment.NewLine +
            "   GROUP_ID INTEGER, " + Environment.NewLine +
            "   DEVICE_ID INTEGER, " + Environment.NewLine +
            "   SEL_TYPE SMALLINT) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " IF(SEL_TYPE=0) THEN " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " UPDATE COMPUTER_TABLE SET GROUP_ID=:GROUP_ID WHERE COMPUTER_ID=:DEVICE_ID; " + Environment.NewLine +
            " END " + Environment.NewLine +
            " ELSE IF (SEL_TYPE=1) THEN " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " UPDATE USER_TABLE SET GROUP_ID=:GROUP_ID WHERE USER_ID=:DEVICE_ID; " + Environment.NewLine +
            " END " + Environment.NewLine +
            " END; ";

            return SqlStatement;
        }
        /// <summary>
        /// Returns a CREATE PROCEDURE statement listing groups of one type, leaving out EXCLUDE_ID.
        /// ORDER BY 3 sorts on UPPER(GROUP_NAME), so 'beta' comes between 'Alpha' and 'Gamma'
        /// regardless of case. UPPER_GROUP is returned as a third column. A NULL EXCLUDE_ID makes
        /// GROUP_ID &lt;&gt; NULL unknown for every row, so nothing is returned.
        /// </summary>
        public string SP_CREATE_LIST_GROUPNAME()
        {
            string SqlStatement = " CREATE PROCEDURE LIST_GROUPNAME( " + Environment.NewLine +
            "   SEL_TYPE SMALLINT, " + Environment.NewLine +
            "   EXCLUDE_ID INTEGER) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   GROUP_NAME VARCHAR(100), " + Environment.NewLine +
            "   GROUP_ID INTEGER, UPPER_GROUP VARCHAR(100)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " FOR SELECT GROUP_NAME, GROUP_ID, UPPER(GROUP_NAME) FROM GROUP_TABLE WHERE GROUP_TYPE=:SEL_TYPE AND GROUP_ID<> :EXCLUDE_ID ORDER BY 3 ASC INTO :GROUP_NAME, :GROUP_ID, :UPPER_GROUP " + Environment.NewLine +
            " DO " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " SUSPEND; " + Environment.NewLine +
            " END " + Environment.NewLine +
            " END; ";
            return SqlStatement;
        }
        /// <summary>
        /// Returns a CREATE PROCEDURE statement that counts groups with PARENT_ID &gt; 0 for
        /// GROUP_TYPE 0 or 1, depending on TYPE_VAL. Groups with PARENT_ID 0, negative or NULL are
        /// not counted. Any other TYPE_VAL skips both SELECTs and returns one row with RETVAL NULL.
        /// RETVAL is SMALLINT, so it can hold counts up to 32767.
        /// </summary>
        public string SP_CREATE_GET_GROUP_COUNT()
        {
            string SqlStatement = " CREATE PROCEDURE GET_GROUP_COUNT( " + Environment.NewLine +
            "   TYPE_VAL INTEGER) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   RETVAL SMALLINT) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "    IF(TYPE_VAL=0) THEN " + Environment.NewLine +
            "    BEGIN " + Environment.NewLine +
            "     SELECT COUNT(GROUP_ID) FROM GROUP_TABLE WHERE GROUP_TYPE=0 AND PARENT_ID>0 INTO :RETVAL; " + Environment.NewLine +
            "    END " + Environment.NewLine +
            "    ELSE IF(TYPE_VAL=1) THEN " + Environment.NewLine +
            "    BEGIN " + Environment.NewLine +
            "     SELECT COUNT(GROUP_ID) FROM GROUP_TABLE WHERE GROUP_TYPE=1 AND PARENT_ID>0 INTO :RETVAL; " + Environment.NewLine +
            "    END " + Environment.NewLine +
            "    SUSPEND; " + Environment.NewLine +
            "   END; ";
            return SqlStatement;
        }
        /// <summary>
        /// Adds SOCIALMEDIA_TYPE to PROFILE_DETAILS_TABLE with DEFAULT 0 NOT NULL. It must run
        /// before SP_ALTER_PROFILE_DETAILS_PUT_BR and SP_ALTER_PROFILE_GET_DETAILS_BR, whose bodies
        /// write and read the column.
        /// </summary>
        public string SP_ALTER_TABLE_PROFILE_DETAILS_TABLE()
        {
            string SqlStatement = "ALTER TABLE PROFILE_DETAILS_TABLE ADD SOCIALMEDIA_TYPE SMALLINT DEFAULT 0 NOT NULL; ";
            return SqlStatement;
        }

        /// <summary>
        /// Returns a CREATE OR ALTER PROCEDURE statement that inserts or updates one report
        /// profile. NDAYS, OUTPUT_FORMAT and SOCIALMEDIA_TYPE have defaults of 0, so callers that
        /// pass only the first parameters still work and store 0 in those columns.
        /// </summary>
        public string SP_ALTER_PROFILE_DETAILS_PUT_BR()
        {
            // PROF_ID starts at 0 and is overwritten only when a row with PROFILE_ID already
            // exists. A value of 0 after the SELECT therefore means insert, and any other value
            // means update. IDLE_TIME is multiplied by 60 before storage: an input of 5 is written
            // to IDLETIME as 300. The parameters TIME_SPAN and IDLE_TIME map to the columns
            // TIMESPAN and IDLETIME, so the names differ on purpose.
            string SqlStatement = " CREATE OR ALTER PROCEDURE PROFILE_DETAILS_PUT_BR( " + Environment.NewLine +
            "   PROFILE_ID INTEGER, " + Environment.NewLine +
            "   REPORT_TYPE SMALLINT, " + Environment.NewLine +
            "   TOP_COUNT INTEGER, " + Environment.NewLine +
            "   REPORT_MODE SMALLINT, " + Environment.NewLine +
            "   SORT_BY SMALLINT, " + Environment.NewLine +
            "   ORDER_TYPE SMALLINT, " + Environment.NewLine +
            "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
            "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
            "   IDLE_TIME INTEGER, " + Environment.NewLine +
            "   REPORT_PERIOD SMALLINT, " + Environment.NewLine +
            "   START_DATE DATE, " + Environment.NewLine +
            "   END_DATE DATE, " + Environment.NewLine +
            "   TIME_SPAN VARCHAR(255), " + Environment.NewLine +
            "   SPECIFIC_URL_TYPE SMALLINT, " + Environment.NewLine +
            "   OMIT_DATA SMALLINT, " + Environment.NewLine +
            "   CATEGORY_TYPE SMALLINT, " + Environment.NewLine +
            "   NDAYS INTEGER DEFAULT 0, " + Environment.NewLine +
            "   OUTPUT_FORMAT SMALLINT DEFAULT 0, " + Environment.NewLine +
            "   SOCIALMEDIA_TYPE SMALLINT DEFAULT 0) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE PROF_ID INTEGER; " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "    /* Procedure body */  " + Environment.NewLine +
            "    PROF_ID = 0;  " + Environment.NewLine +
            "    SELECT PROFILE_ID FROM PROFILE_DETAILS_TABLE WHERE PROFILE_ID = :PROFILE_ID INTO :PROF_ID;  " + Environment.NewLine +
            "     IF (PROF_ID = 0) THEN  " + Environment.NewLine +
            "    BEGIN  " + Environment.NewLine +
            "         INSERT INTO PROFILE_DETAILS_TABLE (PROFILE_ID, REPORT_TYPE, TOP_COUNT,REPORT_MODE,  SORT_BY, ORDER_TYPE, IDLE_TIME_STATUS,  " + Environment.NewLine +
            "         DISPLAY_IDLETIME_URLS,IDLETIME, REPORT_PERIOD, START_DATE, END_DATE, TIMESPAN,SPECIFIC_URL_TYPE,OMIT_DATA,CATEGORY_TYPE,NDAYS,OUTPUT_FORMAT, SOCIALMEDIA_TYPE) VALUES (:PROFILE_ID, :REPORT_TYPE, :TOP_COUNT,:REPORT_MODE,  " + Environment.NewLine +
            "         :SORT_BY, :ORDER_TYPE, :IDLE_TIME_STATUS,:DISPLAY_IDLETIME_URLS, :IDLE_TIME * 60, :REPORT_PERIOD, :START_DATE, :END_DATE, :TIME_SPAN,:SPECIFIC_URL_TYPE,:OMIT_DATA,:CATEGORY_TYPE,:NDAYS,:OUTPUT_FORMAT,:SOCIALMEDIA_TYPE);  " + Environment.NewLine +
            "    END  " + Environment.NewLine +
            "    ELSE  " + Environment.NewLine +
            "    BEGIN  " + Environment.NewLine +
            "         UPDATE PROFILE_DETAILS_TABLE SET REPORT_TYPE = :REPORT_TYPE, TOP_COUNT = :TOP_COUNT,  " + Environment.NewLine +
            "         REPORT_MODE=:REPORT_MODE,SORT_BY = :SORT_BY, ORDER_TYPE = :ORDER_TYPE, IDLE_TIME_STATUS = :IDLE_TIME_STATUS,  " + Environment.NewLine +
            "         DISPLAY_IDLETIME_URLS= :DISPLAY_IDLETIME_URLS,IDLETIME = :IDLE_TIME * 60,  " + Environment.NewLine +
            "         REPORT_PERIOD = :REPORT_PERIOD, START_DATE = :START_DATE, END_DATE = :END_DATE, TIMESPAN = :TIME_SPAN, SPECIFIC_URL_TYPE=:SPECIFIC_URL_TYPE,OMIT_DATA=:OMIT_DATA,CATEGORY_TYPE=:CATEGORY_TYPE, NDAYS=:NDAYS,OUTPUT_FORMAT=:OUTPUT_FORMAT ,SOCIALMEDIA_TYPE=:SOCIALMEDIA_TYPE " + Environment.NewLine +
            "         WHERE PROFILE_ID = :PROF_ID;  " + Environment.NewLine +
            "    END  " + Environment.NewLine +
            "    SUSPEND;  " + Environment.NewLine +
            "  END; ";

            return SqlStatement;
        }

        /// <summary>
        /// Returns a CREATE OR ALTER PROCEDURE statement that reads one profile back. IDLETIME is
        /// divided by 60 with integer division: a stored 300 returns 5, and a stored 301 also
        /// returns 5. This reverses the scaling applied in PROFILE_DETAILS_PUT_BR for whole values.
        /// Because the read is a FOR SELECT, an unknown PROFILE_ID returns no rows rather than one
        /// row of NULLs.
        /// </summary>
        public string SP_ALTER_PROFILE_GET_DETAILS_BR()
        {
            string SqlStatement = "  CREATE OR ALTER PROCEDURE PROFILE_GET_DETAILS_BR( " + Environment.NewLine +
            "   PROFILE_ID INTEGER) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   REPORT_TYPE SMALLINT, " + Environment.NewLine +
            "   TOP_COUNT INTEGER, " + Environment.NewLine +
            "   REPORT_MODE SMALLINT, " + Environment.NewLine +
            "   SORT_BY SMALLINT, " + Environment.NewLine +
            "   ORDER_TYPE SMALLINT, " + Environment.NewLine +
            "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
            "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
            "   IDLE_TIME INTEGER, " + Environment.NewLine +
            "   REPORT_PERIOD SMALLINT, " + Environment.NewLine +
            "   START_DATE DATE, " + Environment.NewLine +
            "   END_DATE DATE, " + Environment.NewLine +
            "   TIME_SPAN VARCHAR(255), " + Environment.NewLine +
            "   SPECIFIC_URL_TYPE SMALLINT, " + Environment.NewLine +
            "   OMIT_DATA SMALLINT, " + Environment.NewLine +
            "   CATEGORY_TYPE SMALLINT, " + Environment.NewLine +
            "   NDAYS INTEGER, " + Environment.NewLine +
            "   OUTPUT_FORMAT SMALLINT, " + Environment.NewLine +
            "   SOCIALMEDIA_TYPE SMALLINT) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "    /* Procedure body */  " + Environment.NewLine +
            "    FOR SELECT  " + Environment.NewLine +
            "    REPORT_TYPE,  " + Environment.NewLine +
            "    TOP_COUNT,  " + Environment.NewLine +
            "    REPORT_MODE,  " + Environment.NewLine +
            "    SORT_BY,  " + Environment.NewLine +
            "    ORDER_TYPE,  " + Environment.NewLine +
            "    IDLE_TIME_STATUS,  " + Environment.NewLine +
            "    DISPLAY_IDLETIME_URLS,  " + Environment.NewLine +
            "    IDLETIME / 60,  " + Environment.NewLine +
            "    REPORT_PERIOD,  " + Environment.NewLine +
            "    START_DATE,  " + Environment.NewLine +
            "    END_DATE,  " + Environment.NewLine +
            "    TIMESPAN,  " + Environment.NewLine +
            "    SPECIFIC_URL_TYPE,  " + Environment.NewLine +
            "    OMIT_DATA,  " + Environment.NewLine +
            "    CATEGORY_TYPE,  " + Environment.NewLine +
            "    NDAYS,  " + Environment.NewLine +
            "    OUTPUT_FORMAT, " + Environment.NewLine +
            "    SOCIALMEDIA_TYPE " + Environment.NewLine +
            "  FROM  " + Environment.NewLine +
            "    PROFILE_DETAILS_TABLE WHERE PROFILE_ID = :PROFILE_ID INTO  " + Environment.NewLine +
            "    :REPORT_TYPE,  " + Environment.NewLine +
            "    :TOP_COUNT,  " + Environment.NewLine +
            "    :REPORT_MODE,  " + Environment.NewLine +
            "    :SORT_BY,  " + Environment.NewLine +
            "    :ORDER_TYPE,  " + Environment.NewLine +
            "    :IDLE_TIME_STATUS,  " + Environment.NewLine +
            "    :DISPLAY_IDLETIME_URLS,  " + Environment.NewLine +
            "    :IDLE_TIME,  " + Environment.NewLine +
            "    :REPORT_PERIOD,  " + Environment.NewLine +
            "    :START_DATE,  " + Environment.NewLine +
            "    :END_DATE,  " + Environment.NewLine +
            "    :TIME_SPAN,  " + Environment.NewLine +
            "    :SPECIFIC_URL_TYPE,  " + Environment.NewLine +
            "    :OMIT_DATA,  " + Environment.NewLine +
            "    :CATEGORY_TYPE,  " + Environment.NewLine +
            "    :NDAYS,  " + Environment.NewLine +
            "    :OUTPUT_FORMAT, " + Environment.NewLine +
            "    :SOCIALMEDIA_TYPE " + Environment.NewLine +
            "    DO  " + Environment.NewLine +
            "    BEGIN  " + Environment.NewLine +
            "         SUSPEND;  " + Environment.NewLine +
            "    END  " + Environment.NewLine +
            "  END; ";

            return SqlStatement;
        }
        /// <summary>
        /// Returns a CREATE PROCEDURE statement for a per-computer report on domain usage. Visits
        /// are summed per domain and per calendar day, and only log rows with ACTIVE_PERIOD &gt; 0
        /// whose CATEGORY_IDS text contains the literal pattern in the query are counted. CREATE
        /// PROCEDURE fails if SP_SOCIAL_DOMAIN_PCMODE_BR already exists.
        /// </summary>
        public string SP_CREATE_SP_SOCIAL_DOMAIN_PCMODE_BR()
        {
            // URL_COUNT is forced to 0 when SETTINGS_TABLE.ENABLE_EXCLUDE_LST is 0, so the
            // exclude-list subquery is added only when the list is both enabled and non-empty.
            // STRTIME combines the day fragments from Monday to Sunday. STRURLTIMEOUT is set only
            // when IDLE_TIME_STATUS = 1 and DISPLAY_IDLETIME_URLS = 0; for IDLE_TIME = 300 it
            // becomes ' AND SESSION_PERIOD < 300'. A NULL or empty STRRANGE or STRURLTIMEOUT is
            // turned into '', because concatenating NULL would make the whole query text NULL.
            string SqlStatement = " CREATE PROCEDURE SP_SOCIAL_DOMAIN_PCMODE_BR( " + Environment.NewLine +
            "   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
            "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine +
            "   STRRANGE VARCHAR(2000), " + Environment.NewLine +
            "   INTSORT INTEGER, " + Environment.NewLine +
            "   STRSORT VARCHAR(5), " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
            "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
            "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
            "   IDLE_TIME INTEGER, " + Environment.NewLine +
            "   OMIT_DATA SMALLINT) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(63), " + Environment.NewLine +
            "   USERNAME VARCHAR(63), " + Environment.NewLine +
            "   COMPUTER_ALIAS VARCHAR(63), " + Environment.NewLine +
            "   DOMAINURL VARCHAR(300), " + Environment.NewLine +
            "   VISITEDTIME TIMESTAMP, " + Environment.NewLine +
            "   SESSIONPERIOD INTEGER, " + Environment.NewLine +
            "   ACTIVETIME BIGINT) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE COMPUTERID INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STRSOCIALCAT VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE DISPLAY_IDLE_TIME SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(15000); " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "        URL_COUNT = 0;  " + Environment.NewLine +
            "        ENABLE_EXCLUDE_LST = 0;  " + Environment.NewLine +
            "        STRTIME = '';  " + Environment.NewLine +
            "        STRURLTIMEOUT='';  " + Environment.NewLine +
            "        STR_EXCLUDE='';   " + Environment.NewLine +
            "         /* EXCLUDE LIST */  " + Environment.NewLine +
            "        SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + Environment.NewLine +
            "        SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + Environment.NewLine +
            "        IF (ENABLE_EXCLUDE_LST = 0) THEN  " + Environment.NewLine +
            "        BEGIN  " + Environment.NewLine +
            "             URL_COUNT = 0;  " + Environment.NewLine +
            "        END  " + Environment.NewLine +
            "        STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
            "        STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
            "        STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
            "        STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
            "        STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
            "        STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
            "        STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
            "        IF (URL_COUNT > 0) THEN  " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "              STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine +
            "          END  " + Environment.NewLine +
            "          IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "           IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine +
            "           BEGIN  " + Environment.NewLine +
            "             STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine +
            "           END  " + Environment.NewLine +
            "          END  " + Environment.NewLine +
            "          IF(STRRANGE IS NULL OR CHARACTER_LENGTH(STRRANGE)<=0) THEN  " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "          STRRANGE='';  " + Environment.NewLine +
            "          END  " + Environment.NewLine +
            "          IF(STRURLTIMEOUT IS NULL OR CHARACTER_LENGTH(STRURLTIMEOUT)<=0) THEN  " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "          STRURLTIMEOUT='';  " + Environment.NewLine +
            "          END  " + Environment.NewLine +
            "           STR= 'SELECT GROUP_NAME AS COMPUTERGROUPNAME, COMPUTER_NAME AS COMPUTERNAME, COMPUTER_ALIAS,COMPUTER_USER_ID, USER_NAME FROM GROUP_PC_VIEW_BR GV '  " + Environment.NewLine +
            "           || 'WHERE GV.COMPUTER_USER_ID >0  ' || :STRCONDITION  " + Environment.NewLine +
            "           || ' ORDER BY 1';  " + Environment.NewLine +
            "           FOR EXECUTE STATEMENT (STR) INTO :COMPUTERGROUPNAME,:COMPUTERNAME,:COMPUTER_ALIAS,:COMPUTERID,:USERNAME  " + Environment.NewLine +
            "           DO  " + Environment.NewLine +
            "           BEGIN  " + Environment.NewLine +
            "        IF(OMIT_DATA=0) THEN  " + Environment.NewLine +
            "        BEGIN  " + Environment.NewLine +
            "        /* DO NOT OMIT USERS WITH NO DATA*/   " + Environment.NewLine +
            "          IF (STRTIME <> '') THEN  " + Environment.NewLine +
            "          BEGIN           " + Environment.NewLine +
            "            STRSOCIALCAT ='SELECT ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE), SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD) '    " + Environment.NewLine +
            "                   || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '    " + Environment.NewLine +
            "                   || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||COMPUTERID                     " + Environment.NewLine +
            "                   || 'AND ULT.ACTIVE_PERIOD>0 '                    " + Environment.NewLine +
            "                   || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''  " + Environment.NewLine +
            "                   || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT  || STR_EXCLUDE     " + Environment.NewLine +
            "                   || :STRSUBCONDITION  " + Environment.NewLine +
            "                   || 'GROUP BY ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE)';   " + Environment.NewLine +
            "           END  " + Environment.NewLine +
            "           ELSE IF (STRTIME = '') THEN  " + Environment.NewLine +
            "          BEGIN   " + Environment.NewLine +
            "                   STRSOCIALCAT =  'SELECT ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE), SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD) '  " + Environment.NewLine +
            "                   || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '     " + Environment.NewLine +
            "                   || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||COMPUTERID     " + Environment.NewLine +
            "                   || 'AND ULT.ACTIVE_PERIOD>0 '                  " + Environment.NewLine +
            "                   || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''  " + Environment.NewLine +
            "                   || :STRRANGE || :STRURLTIMEOUT      " + Environment.NewLine +
            "                   || STR_EXCLUDE || :STRSUBCONDITION  " + Environment.NewLine +
            "                   || 'GROUP BY ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE)';                   " + Environment.NewLine +
            "           END  " + Environment.NewLine +
            "           END  " + Environment.NewLine +
            "         ELSE IF(OMIT_DATA=1) THEN  " + Environment.NewLine +
            "        BEGIN  " + Environment.NewLine +
            "        /*OMIT USERS WITH NO DATA*/  " + Environment.NewLine +
            "             STRSOCIALCAT =  'SELECT ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE), SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD) '     " + Environment.NewLine +
            "                 || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '     " + Environment.NewLine +
            "                 || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||COMPUTERID     " + Environment.NewLine +
            "                 || 'AND ULT.ACTIVE_PERIOD>0 '                 " + Environment.NewLine +
            "                 || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''  " + Environment.NewLine +
            "                 || :STRRANGE || :STRURLTIMEOUT  || :STRSUBCONDITION;  " + Environment.NewLine +
            "               IF (STRTIME <> '') THEN  " + Environment.NewLine +
            "              BEGIN  " + Environment.NewLine +
            "                   STRSOCIALCAT = STRSOCIALCAT || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
            "              END  " + Environment.NewLine +
            "              IF (URL_COUNT > 0) THEN  " + Environment.NewLine +
            "              BEGIN  " + Environment.NewLine +
            "                  STRSOCIALCAT = STRSOCIALCAT || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine +
            "              END  " + Environment.NewLine +
            "               /* URL TIMEOUT */  " + Environment.NewLine +
            "              /*IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine +
            "              BEGIN  " + Environment.NewLine +
            "               IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine +
            "               BEGIN  " + Environment.NewLine +
            "                 STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine +
            "               END  " + Environment.NewLine +
            "              END*/  " + Environment.NewLine +
            "              STRSOCIALCAT=STRSOCIALCAT || 'GROUP BY ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE) HAVING COUNT(ULT.URL)>0';                   " + Environment.NewLine +
            "        END  " + Environment.NewLine +
            "        STRSOCIALCAT = STRSOCIALCAT ||' ORDER BY ' || :INTSORT || ' ' || :STRSORT;  " + Environment.NewLine +
            "        FOR EXECUTE STATEMENT (STRSOCIALCAT) INTO      " + Environment.NewLine +
            "       :DOMAINURL,  " + Environment.NewLine +
            "       :VISITEDTIME,   " + Environment.NewLine +
            "       :SESSIONPERIOD,            " + Environment.NewLine +
            "       :ACTIVETIME        " + Environment.NewLine +
            "        DO  " + Environment.NewLine +
            "        BEGIN     " + Environment.NewLine +
            "         SUSPEND;  " + Environment.NewLine +
            "        END  " + Environment.NewLine +
            "    END  " + Environment.NewLine +
            "   END; ";

            // The outer EXECUTE STATEMENT lists each computer in GROUP_PC_VIEW_BR with
            // COMPUTER_USER_ID > 0 that passes STRCONDITION, which must begin with AND. For each
            // computer, an inner query is built with its COMPUTER_USER_ID written into the text.
            // The group, computer, alias and user outputs keep that computer's values while the
            // inner loop suspends one row per domain and day. OMIT_DATA = 1 adds HAVING
            // COUNT(ULT.URL) > 0, so empty groups are dropped. INTSORT picks the inner column: 3
            // with 'DESC' sorts by summed session time.
            return SqlStatement;
        }
        /// <summary>
        /// Returns the CREATE PROCEDURE statement for SP_SOCIAL_DOMAIN_USERMODE_BR; the procedure
        /// name inside the text differs from this method's name. It repeats the per-computer report
        /// logic for users. The outer query reads GROUP_USER_VIEW_BR filtered on USER_ID &gt; 0,
        /// and each inner query is keyed by that row's COMPUTER_USER_ID.
        /// </summary>
        public string SP_CREATE_SP_SOCIAL_DOMAIN_USER_BR()
        {
            // The outer loop reads COMPUTER_USER_ID into the variable USERID, and that value is
            // written into the inner query's join. Each suspended row carries the user's group
            // name and user name, plus the domain, day, summed session and summed active time from
            // the inner query. Exclude-list, day, range and idle-time handling match the
            // per-computer procedure exactly.
            string SqlStatement = "   CREATE PROCEDURE SP_SOCIAL_DOMAIN_USERMODE_BR( " + Environment.NewLine +
            "   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
            "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine +
            "   STRRANGE VARCHAR(2000), " + Environment.NewLine +
            "   INTSORT INTEGER, " + Environment.NewLine +
            "   STRSORT VARCHAR(5), " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
            "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
            "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
            "   IDLE_TIME INTEGER, " + Environment.NewLine +
            "   OMIT_DATA SMALLINT) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   USERGROUPNAME VARCHAR(100), " + Environment.NewLine +
            "   USERNAME VARCHAR(63), " + Environment.NewLine +
            "   DOMAINURL VARCHAR(300), " + Environment.NewLine +
            "   VISITEDTIME TIMESTAMP, " + Environment.NewLine +
            "   SESSIONPERIOD INTEGER, " + Environment.NewLine +
            "   ACTIVETIME BIGINT) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE USERID INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STRSOCIALCAT VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE DISPLAY_IDLE_TIME SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(15000); " + Environment.NewLine +
            " BEGIN   " + Environment.NewLine +
            "         URL_COUNT = 0;   " + Environment.NewLine +
            "         ENABLE_EXCLUDE_LST = 0;   " + Environment.NewLine +
            "         STRTIME = '';   " + Environment.NewLine +
            "         STRURLTIMEOUT='';   " + Environment.NewLine +
            "         STR_EXCLUDE='';        " + Environment.NewLine +
            "         /* EXCLUDE LIST */   " + Environment.NewLine +
            "         SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;   " + Environment.NewLine +
            "         SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;   " + Environment.NewLine +
            "         IF (ENABLE_EXCLUDE_LST = 0) THEN   " + Environment.NewLine +
            "         BEGIN   " + Environment.NewLine +
            "              URL_COUNT = 0;   " + Environment.NewLine +
            "         END   " + Environment.NewLine +
            "         STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);   " + Environment.NewLine +
            "         STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);   " + Environment.NewLine +
            "         STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);   " + Environment.NewLine +
            "         STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);   " + Environment.NewLine +
            "         STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);   " + Environment.NewLine +
            "         STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);   " + Environment.NewLine +
            "         STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);   " + Environment.NewLine +
            "         IF (URL_COUNT > 0) THEN   " + Environment.NewLine +
            "           BEGIN   " + Environment.NewLine +
            "               STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';   " + Environment.NewLine +
            "           END   " + Environment.NewLine +
            "           IF (IDLE_TIME_STATUS = 1) THEN   " + Environment.NewLine +
            "           BEGIN   " + Environment.NewLine +
            "            IF(DISPLAY_IDLETIME_URLS = 0) THEN   " + Environment.NewLine +
            "            BEGIN   " + Environment.NewLine +
            "              STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;   " + Environment.NewLine +
            "            END   " + Environment.NewLine +
            "           END   " + Environment.NewLine +
            "           IF(STRRANGE IS NULL OR CHARACTER_LENGTH(STRRANGE)<=0) THEN   " + Environment.NewLine +
            "           BEGIN   " + Environment.NewLine +
            "           STRRANGE='';   " + Environment.NewLine +
            "           END   " + Environment.NewLine +
            "           IF(STRURLTIMEOUT IS NULL OR CHARACTER_LENGTH(STRURLTIMEOUT)<=0) THEN   " + Environment.NewLine +
            "           BEGIN   " + Environment.NewLine +
            "           STRURLTIMEOUT='';   " + Environment.NewLine +
            "           END             " + Environment.NewLine +
            "             STR= ' SELECT GROUP_NAME AS USERGROUPNAME, USER_NAME AS USERNAME, COMPUTER_USER_ID FROM GROUP_USER_VIEW_BR GV'   " + Environment.NewLine +
            "             || ' WHERE GV.USER_ID >0  ' || :STRCONDITION   " + Environment.NewLine +
            "             || ' ORDER BY 1';            " + Environment.NewLine +
            "            FOR EXECUTE STATEMENT (STR) INTO :USERGROUPNAME,:USERNAME,:USERID   " + Environment.NewLine +
            "            DO   " + Environment.NewLine +
            "            BEGIN   " + Environment.NewLine +
            "         IF(OMIT_DATA=0) THEN   " + Environment.NewLine +
            "         BEGIN   " + Environment.NewLine +
            "         /* DO NOT OMIT USERS WITH NO DATA*/    " + Environment.NewLine +
            "           IF (STRTIME <> '') THEN   " + Environment.NewLine +
            "           BEGIN            " + Environment.NewLine +
            "             STRSOCIALCAT ='SELECT ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE), SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD) '     " + Environment.NewLine +
            "                    || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '     " + Environment.NewLine +
            "                    || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||:USERID                    " + Environment.NewLine +
            "                    || 'AND ULT.ACTIVE_PERIOD>0 '                    " + Environment.NewLine +
            "                    || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''   " + Environment.NewLine +
            "                    || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT  || STR_EXCLUDE      " + Environment.NewLine +
            "                    || :STRSUBCONDITION   " + Environment.NewLine +
            "                    || 'GROUP BY ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE)';    " + Environment.NewLine +
            "            END   " + Environment.NewLine +
            "            ELSE IF (STRTIME = '') THEN   " + Environment.NewLine +
            "           BEGIN    " + Environment.NewLine +
            "                    STRSOCIALCAT =  'SELECT ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE), SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD) '    " + Environment.NewLine +
            "                    || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '    " + Environment.NewLine +
            "                    || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||:USERID   " + Environment.NewLine +
            "                    || 'AND ULT.ACTIVE_PERIOD>0 '                   " + Environment.NewLine +
            "                    || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''   " + Environment.NewLine +
            "                    || :STRRANGE || :STRURLTIMEOUT       " + Environment.NewLine +
            "                    || STR_EXCLUDE || :STRSUBCONDITION   " + Environment.NewLine +
            "                    || 'GROUP BY ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE)';                    " + Environment.NewLine +
            "            END   " + Environment.NewLine +
            "            END   " + Environment.NewLine +
            "          ELSE IF(OMIT_DATA=1) THEN   " + Environment.NewLine +
            "         BEGIN   " + Environment.NewLine +
            "         /*OMIT USERS WITH NO DATA*/   " + Environment.NewLine +
            "              STRSOCIALCAT =  'SELECT ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE), SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD) '      " + Environment.NewLine +
            "                  || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '      " + Environment.NewLine +
            "                  || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||:USERID    " + Environment.NewLine +
            "                  || 'AND ULT.ACTIVE_PERIOD>0 '                   " + Environment.NewLine +
            "                  || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''   " + Environment.NewLine +
            "                  || :STRRANGE || :STRURLTIMEOUT  || :STRSUBCONDITION;   " + Environment.NewLine +
            "                IF (STRTIME <> '') THEN   " + Environment.NewLine +
            "               BEGIN   " + Environment.NewLine +
            "                    STRSOCIALCAT = STRSOCIALCAT || ' AND(' || STRTIME || ')';   " + Environment.NewLine +
            "               END   " + Environment.NewLine +
            "               IF (URL_COUNT > 0) THEN   " + Environment.NewLine +
            "               BEGIN   " + Environment.NewLine +
            "                   STRSOCIALCAT = STRSOCIALCAT || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';   " + Environment.NewLine +
            "               END   " + Environment.NewLine +
            "                /* URL TIMEOUT */   " + Environment.NewLine +
            "               /*IF (IDLE_TIME_STATUS = 1) THEN   " + Environment.NewLine +
            "               BEGIN   " + Environment.NewLine +
            "                IF(DISPLAY_IDLETIME_URLS = 0) THEN   " + Environment.NewLine +
            "                BEGIN   " + Environment.NewLine +
            "                  STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;   " + Environment.NewLine +
            "                END   " + Environment.NewLine +
            "               END*/   " + Environment.NewLine +
            "               STRSOCIALCAT=STRSOCIALCAT || 'GROUP BY ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE) HAVING COUNT(ULT.URL)>0';                    " + Environment.NewLine +
            "         END   " + Environment.NewLine +
            "         STRSOCIALCAT = STRSOCIALCAT ||' ORDER BY ' || :INTSORT || ' ' || :STRSORT;   " + Environment.NewLine +
            "         FOR EXECUTE STATEMENT (STRSOCIALCAT) INTO         " + Environment.NewLine +
            "        :DOMAINURL,   " + Environment.NewLine +
            "        :VISITEDTIME,    " + Environment.NewLine +
            "        :SESSIONPERIOD,             " + Environment.NewLine +
            "        :ACTIVETIME         " + Environment.NewLine +
            "         DO   " + Environment.NewLine +
            "         BEGIN      " + Environment.NewLine +
            "          SUSPEND;   " + Environment.NewLine +
            "         END   " + Environment.NewLine +
            "     END   " + Environment.NewLine +
            "    END; ";

            // With OMIT_DATA = 0, the two inner forms differ only in whether ' AND( ... )' with
            // STRTIME is inserted. With OMIT_DATA = 1, STRTIME and the exclude subquery are
            // appended after STRSUBCONDITION, and HAVING removes day groups without URLs. ORDER BY
            // is added last in every case.
            return SqlStatement;

        }

        /// <summary>
        /// Returns a CREATE OR ALTER PROCEDURE statement for a per-user report of blocked category
        /// visits. It returns one row per log entry with BLOCK_STATUS = 1 and a usable CATEGORY_IDS
        /// value. Each row also carries the names of the categories it matched, and a flag for
        /// sessions longer than the idle limit.
        /// </summary>
        public string SP_ALTER_CATEGORY_URL_BLOCK_USER_BR()
        {
            // With OMIT_DATA = 0, four query forms are chosen by whether STRTIME and STRURLTIMEOUT
            // are empty. All four LEFT JOIN URL_LOG_TABLE, so every user in GROUP_USER_VIEW_BR
            // stays in the result. The CATEGORY_IDS test rejects '', '0' and the literal text
            // 'Null'. STRSUBCONDITION goes inside an IN subquery, so it filters users, not log
            // rows. The day filter gets 'OR VISITED_TIME IS NULL', and the idle filter gets 'OR
            // SESSION_PERIOD IS NULL', so users without log rows survive those filters.
            string SqlStatement = " CREATE OR ALTER  PROCEDURE CATEGORY_URL_BLOCK_USER_BR( " + Environment.NewLine +
            "   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
            "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine +
            "   STRRANGE VARCHAR(2000), " + Environment.NewLine +
            "   INTSORT INTEGER, " + Environment.NewLine +
            "   STRSORT VARCHAR(5), " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
            "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
            "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
            "   IDLE_TIME INTEGER, " + Environment.NewLine +
            "   OMIT_DATA SMALLINT) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   GROUPPARENT VARCHAR(100), " + Environment.NewLine +
            "   USERGROUPNAME VARCHAR(100), " + Environment.NewLine +
            "   USERNAME VARCHAR(192), " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(63), " + Environment.NewLine +
            "   URL VARCHAR(257), " + Environment.NewLine +
            "   VISITEDTIME TIMESTAMP, " + Environment.NewLine +
            "   SESSIONPERIOD INTEGER, " + Environment.NewLine +
            "   DISPLAY_IDLE_TIME SMALLINT, " + Environment.NewLine +
            "   COMPUTER_ALIAS VARCHAR(63), " + Environment.NewLine +
            "   ACTIVEPERIOD INTEGER, " + Environment.NewLine +
            "   CATEGORY_NAME VARCHAR(1000), " + Environment.NewLine +
            "   BLOCK_STATUS VARCHAR(40)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE CATEGORY_IDS VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE BLOCKED_STATUS SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE CAT_NAME VARCHAR(250); " + Environment.NewLine +
            " DECLARE VARIABLE CATEGORY_NAMES_STRING VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE CATNAMELENGTH INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STRQUERY VARCHAR(12000); " + Environment.NewLine +
            " DECLARE VARIABLE CUSTOM_NAMES_STRING VARCHAR(10000); " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "      URL_COUNT = 0; " + Environment.NewLine +
            "      ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
            "      STRTIME = ''; " + Environment.NewLine +
            "      STRURLTIMEOUT=''; " + Environment.NewLine +
            "      STR_EXCLUDE=''; " + Environment.NewLine +
            "       /* EXCLUDE LIST */ " + Environment.NewLine +
            "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + Environment.NewLine +
            "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + Environment.NewLine +
            "      IF (ENABLE_EXCLUDE_LST = 0) THEN " + Environment.NewLine +
            "      BEGIN " + Environment.NewLine +
            "           URL_COUNT = 0; " + Environment.NewLine +
            "      END " + Environment.NewLine +
            "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
            "      IF(OMIT_DATA=0) THEN " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "        /* DO NOT OMIT USERS WITH NO DATA*/ " + Environment.NewLine +
            "         IF (URL_COUNT > 0) THEN " + Environment.NewLine +
            "          BEGIN " + Environment.NewLine +
            "              STR_EXCLUDE= ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
            "          END " + Environment.NewLine +
            "         IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
            "         BEGIN " + Environment.NewLine +
            "           IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
            "           BEGIN " + Environment.NewLine +
            "             STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME; " + Environment.NewLine +
            "           END " + Environment.NewLine +
            "         END " + Environment.NewLine +
            "         IF (STRTIME <> '') THEN " + Environment.NewLine +
            "          BEGIN " + Environment.NewLine +
            "             IF(STRURLTIMEOUT <>'') THEN " + Environment.NewLine +
            "             BEGIN " + Environment.NewLine +
            "             STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
            "                || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS ' " + Environment.NewLine +
            "                || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT ' " + Environment.NewLine +
            "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
            "                || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') AND BLOCK_STATUS=1' " + Environment.NewLine +
            "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION  ||') ' " + Environment.NewLine +
            "                || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE || ' ) ' " + Environment.NewLine +
            "                || :STRCONDITION; " + Environment.NewLine +
            "               STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)'; " + Environment.NewLine +
            "             END " + Environment.NewLine +
            "             ELSE " + Environment.NewLine +
            "             BEGIN " + Environment.NewLine +
            "             STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
            "                || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS ' " + Environment.NewLine +
            "                || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT ' " + Environment.NewLine +
            "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
            "                || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') AND BLOCK_STATUS=1' " + Environment.NewLine +
            "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION  ||') ' " + Environment.NewLine +
            "                || :STRRANGE ||' AND ( '|| :STRTIME ||  ')' || STR_EXCLUDE || ')' " + Environment.NewLine +
            "                || :STRCONDITION; " + Environment.NewLine +
            "               STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)'; " + Environment.NewLine +
            "             END " + Environment.NewLine +
            "               /*STR = STR || ' AND(' || STRTIME || ')';*/ " + Environment.NewLine +
            "          END " + Environment.NewLine +
            "          ELSE " + Environment.NewLine +
            "          BEGIN " + Environment.NewLine +
            "             IF(STRURLTIMEOUT <>'') THEN " + Environment.NewLine +
            "             BEGIN " + Environment.NewLine +
            "             STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
            "                || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS ' " + Environment.NewLine +
            "                || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT ' " + Environment.NewLine +
            "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
            "                || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') AND BLOCK_STATUS=1' " + Environment.NewLine +
            "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION  ||') ' " + Environment.NewLine +
            "                || :STRRANGE || :STRURLTIMEOUT ||') ' " + Environment.NewLine +
            "                || STR_EXCLUDE || :STRCONDITION; " + Environment.NewLine +
            "             END " + Environment.NewLine +
            "             ELSE " + Environment.NewLine +
            "             BEGIN " + Environment.NewLine +
            "             STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
            "                || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS ' " + Environment.NewLine +
            "                || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT ' " + Environment.NewLine +
            "                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
            "                || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') AND BLOCK_STATUS=1' " + Environment.NewLine +
            "                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION  ||') ' " + Environment.NewLine +
            "                || :STRRANGE ||') ' " + Environment.NewLine +
            "                || STR_EXCLUDE || :STRCONDITION; " + Environment.NewLine +
            "             END " + Environment.NewLine +
            "          END " + Environment.NewLine +
            "              /* URL TIMEOUT */ " + Environment.NewLine +
            "          IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
            "          BEGIN " + Environment.NewLine +
            "             IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
            "             BEGIN " + Environment.NewLine +
            "               /*STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;*/ " + Environment.NewLine +
            "                 STR = STR || ' AND (SESSION_PERIOD < ' || :IDLE_TIME || ' OR SESSION_PERIOD IS NULL)'; " + Environment.NewLine +
            "             END " + Environment.NewLine +
            "          END " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "      ELSE IF(OMIT_DATA=1) THEN " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "        /*OMIT USERS WITH NO DATA*/ " + Environment.NewLine +
            "            STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
            "              || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS ' " + Environment.NewLine +
            "              || 'FROM GROUP_USER_VIEW_BR GV, URL_LOG_TABLE ULT ' " + Environment.NewLine +
            "              || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
            "              || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') AND BLOCK_STATUS=1' " + Environment.NewLine +
            "              || :STRCONDITION; " + Environment.NewLine +
            "        \t\t   IF (STRTIME <> '') THEN " + Environment.NewLine +
            "                BEGIN " + Environment.NewLine +
            "                     STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
            "                END " + Environment.NewLine +
            "                IF (URL_COUNT > 0) THEN " + Environment.NewLine +
            "                BEGIN " + Environment.NewLine +
            "                    STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
            "                END " + Environment.NewLine +
            "                 /* URL TIMEOUT */ " + Environment.NewLine +
            "                IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
            "                BEGIN " + Environment.NewLine +
            "                 IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
            "                 BEGIN " + Environment.NewLine +
            "                   STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME; " + Environment.NewLine +
            "                 END " + Environment.NewLine +
            "                END " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "       STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT; " + Environment.NewLine +
            "       FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine +
            "       :USERGROUPNAME, " + Environment.NewLine +
            "       :USERNAME, " + Environment.NewLine +
            "       :COMPUTERNAME, " + Environment.NewLine +
            "       :URL, " + Environment.NewLine +
            "       :VISITEDTIME, " + Environment.NewLine +
            "       :SESSIONPERIOD, " + Environment.NewLine +
            "       :COMPUTER_ALIAS, " + Environment.NewLine +
            "       :ACTIVEPERIOD, " + Environment.NewLine +
            "       :CATEGORY_IDS, " + Environment.NewLine +
            "       :BLOCKED_STATUS " + Environment.NewLine +
            "       DO " + Environment.NewLine +
            "       BEGIN " + Environment.NewLine +
            "         DISPLAY_IDLE_TIME=0; " + Environment.NewLine +
            "         CATEGORY_NAME=''; " + Environment.NewLine +
            "         BLOCK_STATUS=''; " + Environment.NewLine +
            "       IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
            "       BEGIN " + Environment.NewLine +
            "             IF (DISPLAY_IDLETIME_URLS = 1) THEN " + Environment.NewLine +
            "             BEGIN " + Environment.NewLine +
            "              IF( :SESSIONPERIOD>:IDLE_TIME) THEN " + Environment.NewLine +
            "                BEGIN " + Environment.NewLine +
            "                  DISPLAY_IDLE_TIME=1; " + Environment.NewLine +
            "                END " + Environment.NewLine +
            "             END " + Environment.NewLine +
            "       END " + Environment.NewLine +
            "       IF(BLOCKED_STATUS=1)THEN " + Environment.NewLine +
            "       BEGIN  " + Environment.NewLine +
            "         IF(CATEGORY_IDS <> '' AND CATEGORY_IDS <> '0') THEN " + Environment.NewLine +
            "         BEGIN " + Environment.NewLine +
            "             CAT_NAME=''; " + Environment.NewLine +
            "             CATEGORY_NAMES_STRING=''; " + Environment.NewLine +
            " \t\t\tCUSTOM_NAMES_STRING='';  " + Environment.NewLine +
            "             BLOCK_STATUS=''; " + Environment.NewLine +
            "             FOR SELECT CUSTOM_NAME FROM CATEGORY_TABLE " + Environment.NewLine +
            "             WHERE ',' || REPLACE(:CATEGORY_IDS, ' ', '') || ',' LIKE '%,' || CATEGORY_ID || ',%' INTO :CAT_NAME " + Environment.NewLine +
            "             DO " + Environment.NewLine +
            "             BEGIN " + Environment.NewLine +
            "               CUSTOM_NAMES_STRING = CUSTOM_NAMES_STRING || :CAT_NAME || ',';  " + Environment.NewLine +
            "             END " + Environment.NewLine +
            "             IF(CUSTOM_NAMES_STRING <>'') THEN " + Environment.NewLine +
            "             BEGIN " + Environment.NewLine +
            "              CATNAMELENGTH=CHAR_LENGTH(CUSTOM_NAMES_STRING); " + Environment.NewLine +
            "              CATEGORY_NAME=SUBSTRING(CUSTOM_NAMES_STRING FROM 1 FOR CATNAMELENGTH-1); " + Environment.NewLine +
            "              BLOCK_STATUS='Blocked'; " + Environment.NewLine +
            "             END " + Environment.NewLine +
            "             ELSE IF(CUSTOM_NAMES_STRING ='') THEN " + Environment.NewLine +
            "             BEGIN " + Environment.NewLine +
            "               CATEGORY_NAME='Unknown'; " + Environment.NewLine +
            "               BLOCK_STATUS='Blocked'; " + Environment.NewLine +
            "             END " + Environment.NewLine +
            "         END " + Environment.NewLine +
            "       END " + Environment.NewLine +
            "         SUSPEND; " + Environment.NewLine +
            "       END " + Environment.NewLine +
            " END; ";

            // With OMIT_DATA = 1, a plain inner join drops users without log rows, and each filter
            // is appended after STRCONDITION. Rows are ordered by the first four output columns,
            // then by INTSORT and STRSORT. For each row, the outputs are reset before anything
            // else, so values never carry over. Category ids are wrapped in commas before
            // matching: '3, 12' becomes ',3,12,', which matches id 12 but not id 1. Matched names
            // 'A' and 'B' build 'A,B,', which is cut to 'A,B'. When no name matches, the category
            // name is 'Unknown'.
            return SqlStatement;
        }

        /// <summary>
        /// Returns a CREATE OR ALTER PROCEDURE statement for the per-computer form of the
        /// blocked-category report. It reads GROUP_PC_VIEW_BR instead of the user view and returns
        /// COMPUTERGROUPNAME. Computer name comes before user name, so ORDER BY 1, 2, 3, 4 sorts by
        /// parent group, group, computer and then user.
        /// </summary>
        public string SP_ALTER_CATEGORY_URL_BLOCK_PCMODE_BR()
        {
            // Query building matches CATEGORY_URL_BLOCK_USER_BR branch for branch, except that
            // CATEGORY_IDS is explicitly set to '' at the start. The two idle filters differ: with
            // OMIT_DATA = 0, 'OR SESSION_PERIOD IS NULL' keeps computers without log rows, while
            // with OMIT_DATA = 1 a plain 'SESSION_PERIOD < limit' applies. When
            // DISPLAY_IDLETIME_URLS = 1, long sessions are kept and flagged per row, with
            // DISPLAY_IDLE_TIME = 1 when SESSIONPERIOD > IDLE_TIME.
            string SqlStatement = " CREATE OR ALTER PROCEDURE CATEGORY_URL_BLOCK_PCMODE_BR( " + Environment.NewLine +
            "   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
            "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine +
            "   STRRANGE VARCHAR(2000), " + Environment.NewLine +
            "   INTSORT INTEGER, " + Environment.NewLine +
            "   STRSORT VARCHAR(5), " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
            "   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
            "   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
            "   IDLE_TIME INTEGER, " + Environment.NewLine +
            "   OMIT_DATA SMALLINT) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   GROUPPARENT VARCHAR(100), " + Environment.NewLine +
            "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(63), " + Environment.NewLine +
            "   USERNAME VARCHAR(192), " + Environment.NewLine +
            "   URL VARCHAR(257), " + Environment.NewLine +
            "   VISITEDTIME TIMESTAMP, " + Environment.NewLine +
            "   SESSIONPERIOD INTEGER, " + Environment.NewLine +
            "   DISPLAY_IDLE_TIME SMALLINT, " + Environment.NewLine +
            "   COMPUTER_ALIAS VARCHAR(63), " + Environment.NewLine +
            "   ACTIVEPERIOD INTEGER, " + Environment.NewLine +
            "   CATEGORY_NAME VARCHAR(1000), " + Environment.NewLine +
            "   BLOCK_STATUS VARCHAR(40)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE CATEGORY_IDS VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE BLOCKED_STATUS SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE CAT_NAME VARCHAR(250); " + Environment.NewLine +
            " DECLARE VARIABLE CATEGORY_NAMES_STRING VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE CATNAMELENGTH INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STRQUERY VARCHAR(12000); " + Environment.NewLine +
            " DECLARE VARIABLE CUSTOM_NAMES_STRING VARCHAR(10000); " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "      URL_COUNT = 0; " + Environment.NewLine +
            "      ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
            "      STRTIME = ''; " + Environment.NewLine +
            "      STRURLTIMEOUT=''; " + Environment.NewLine +
            "      STR_EXCLUDE=''; " + Environment.NewLine +
            "      CATEGORY_IDS=''; " + Environment.NewLine +
            "      /* EXCLUDE LIST */ " + Environment.NewLine +
            "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + Environment.NewLine +
            "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + Environment.NewLine +
            "      IF (ENABLE_EXCLUDE_LST = 0) THEN " + Environment.NewLine +
            "      BEGIN " + Environment.NewLine +
            "           URL_COUNT = 0; " + Environment.NewLine +
            "      END " + Environment.NewLine +
            "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
            "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
            "      IF(OMIT_DATA=0) THEN " + Environment.NewLine +
            "      BEGIN " + Environment.NewLine +
            "      /* DO NOT OMIT USERS WITH NO DATA*/ " + Environment.NewLine +
            "        IF (URL_COUNT > 0) THEN " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "            STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "        IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "         IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
            "         BEGIN " + Environment.NewLine +
            "           STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME; " + Environment.NewLine +
            "         END " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "        IF (STRTIME <> '') THEN " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "         IF(STRURLTIMEOUT <>'') THEN " + Environment.NewLine +
            "         BEGIN " + Environment.NewLine +
            "          STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
            "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS ' " + Environment.NewLine +
            "            || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  ' " + Environment.NewLine +
            "            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
            "            || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') AND BLOCK_STATUS=1' " + Environment.NewLine +
            "            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
            "            || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE ||' ) ' " + Environment.NewLine +
            "            || :STRCONDITION;  " + Environment.NewLine +
            "          STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)';     " + Environment.NewLine +
            "         END " + Environment.NewLine +
            "         ELSE " + Environment.NewLine +
            "         BEGIN " + Environment.NewLine +
            "          STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
            "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS ' " + Environment.NewLine +
            "            || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  ' " + Environment.NewLine +
            "            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
            "            || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') AND BLOCK_STATUS=1' " + Environment.NewLine +
            "            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
            "            || :STRRANGE ||' AND( '|| :STRTIME ||  ')'|| STR_EXCLUDE || ') ' " + Environment.NewLine +
            "            || :STRCONDITION;  " + Environment.NewLine +
            "          STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)';     " + Environment.NewLine +
            "         END " + Environment.NewLine +
            "        /*STR = STR || ' AND(' || STRTIME || ')';*/ " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "        ELSE " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "         IF(STRURLTIMEOUT <>'') THEN " + Environment.NewLine +
            "         BEGIN " + Environment.NewLine +
            "         STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
            "              || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS ' " + Environment.NewLine +
            "              || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  ' " + Environment.NewLine +
            "              || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
            "              || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') AND BLOCK_STATUS=1' " + Environment.NewLine +
            "              || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
            "              || :STRRANGE || :STRURLTIMEOUT ||') ' " + Environment.NewLine +
            "              || STR_EXCLUDE || :STRCONDITION;  " + Environment.NewLine +
            "         END " + Environment.NewLine +
            "         ELSE " + Environment.NewLine +
            "         BEGIN " + Environment.NewLine +
            "         STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
            "              || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS ' " + Environment.NewLine +
            "              || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  ' " + Environment.NewLine +
            "              || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
            "              || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') AND BLOCK_STATUS=1' " + Environment.NewLine +
            "              || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
            "              || :STRRANGE ||') ' " + Environment.NewLine +
            "              || STR_EXCLUDE || :STRCONDITION;  " + Environment.NewLine +
            "         END " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "          /* URL TIMEOUT */ " + Environment.NewLine +
            "         IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
            "         BEGIN " + Environment.NewLine +
            "         IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
            "         BEGIN " + Environment.NewLine +
            "           /*STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;*/ " + Environment.NewLine +
            "            STR = STR || ' AND (SESSION_PERIOD < ' || :IDLE_TIME || ' OR SESSION_PERIOD IS NULL)'; " + Environment.NewLine +
            "         END " + Environment.NewLine +
            "      END " + Environment.NewLine +
            "      END " + Environment.NewLine +
            "       ELSE IF(OMIT_DATA=1) THEN " + Environment.NewLine +
            "      BEGIN " + Environment.NewLine +
            "      /*OMIT USERS WITH NO DATA*/ " + Environment.NewLine +
            "           STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS ' " + Environment.NewLine +
            "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS ' " + Environment.NewLine +
            "            || 'FROM GROUP_PC_VIEW_BR GV , URL_LOG_TABLE ULT ' " + Environment.NewLine +
            "            || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
            "            || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') AND BLOCK_STATUS=1' " + Environment.NewLine +
            "            || :STRCONDITION; " + Environment.NewLine +
            "             IF (STRTIME <> '') THEN " + Environment.NewLine +
            "            BEGIN " + Environment.NewLine +
            "                 STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
            "            END " + Environment.NewLine +
            "            IF (URL_COUNT > 0) THEN " + Environment.NewLine +
            "            BEGIN " + Environment.NewLine +
            "                STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
            "            END " + Environment.NewLine +
            "             /* URL TIMEOUT */ " + Environment.NewLine +
            "            IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
            "            BEGIN " + Environment.NewLine +
            "             IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
            "             BEGIN " + Environment.NewLine +
            "               STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME; " + Environment.NewLine +
            "             END " + Environment.NewLine +
            "            END " + Environment.NewLine +
            "      END " + Environment.NewLine +
            "      STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT; " + Environment.NewLine +
            "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine +
            "     :COMPUTERGROUPNAME, " + Environment.NewLine +
            "     :COMPUTERNAME, " + Environment.NewLine +
            "     :USERNAME, " + Environment.NewLine +
            "     :URL, " + Environment.NewLine +
            "     :VISITEDTIME, " + Environment.NewLine +
            "     :SESSIONPERIOD, " + Environment.NewLine +
            "     :COMPUTER_ALIAS, " + Environment.NewLine +
            "     :ACTIVEPERIOD, " + Environment.NewLine +
            "     :CATEGORY_IDS, " + Environment.NewLine +
            "     :BLOCKED_STATUS " + Environment.NewLine +
            "     DO " + Environment.NewLine +
            "     BEGIN " + Environment.NewLine +
            "     DISPLAY_IDLE_TIME=0; " + Environment.NewLine +
            "     CATEGORY_NAME=''; " + Environment.NewLine +
            "     BLOCK_STATUS=''; " + Environment.NewLine +
            "     IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
            "     BEGIN " + Environment.NewLine +
            "           IF (DISPLAY_IDLETIME_URLS = 1) THEN " + Environment.NewLine +
            "           BEGIN " + Environment.NewLine +
            "            IF( :SESSIONPERIOD>:IDLE_TIME) THEN " + Environment.NewLine +
            "              BEGIN " + Environment.NewLine +
            "                DISPLAY_IDLE_TIME=1; " + Environment.NewLine +
            "              END " + Environment.NewLine +
            "           END " + Environment.NewLine +
            "     END " + Environment.NewLine +
            "     IF (BLOCKED_STATUS=1) THEN " + Environment.NewLine +
            "     BEGIN " + Environment.NewLine +
            "      IF(CATEGORY_IDS <>'' AND CATEGORY_IDS <>'0') THEN " + Environment.NewLine +
            "      BEGIN " + Environment.NewLine +
            "          CAT_NAME=''; " + Environment.NewLine +
            " \t\t CUSTOM_NAMES_STRING='';  " + Environment.NewLine +
            "          CATEGORY_NAMES_STRING=''; " + Environment.NewLine +
            "          BLOCK_STATUS=''; " + Environment.NewLine +
            "          FOR SELECT CUSTOM_NAME FROM CATEGORY_TABLE " + Environment.NewLine +
            "          WHERE ',' || REPLACE(:CATEGORY_IDS, ' ', '') || ',' LIKE '%,' || CATEGORY_ID || ',%' INTO :CAT_NAME " + Environment.NewLine +
            "          DO " + Environment.NewLine +
            "          BEGIN " + Environment.NewLine +
            "          CUSTOM_NAMES_STRING = CUSTOM_NAMES_STRING || :CAT_NAME || ',';  " + Environment.NewLine +
            "          END " + Environment.NewLine +
            "          IF(CUSTOM_NAMES_STRING <>'') THEN " + Environment.NewLine +
            "          BEGIN " + Environment.NewLine +
            "           CATNAMELENGTH=CHAR_LENGTH(CUSTOM_NAMES_STRING); " + Environment.NewLine +
            "           CATEGORY_NAME=SUBSTRING(CUSTOM_NAMES_STRING FROM 1 FOR CATNAMELENGTH-1); " + Environment.NewLine +
            "           BLOCK_STATUS='Blocked'; " + Environment.NewLine +
            "          END " + Environment.NewLine +
            "          ELSE IF(CUSTOM_NAMES_STRING ='') THEN " + Environment.NewLine +
            "          BEGIN " + Environment.NewLine +
            "           CATEGORY_NAME='Unknown'; " + Environment.NewLine +
            "           BLOCK_STATUS='Blocked'; " + Environment.NewLine +
            "          END " + Environment.NewLine +
            "      END " + Environment.NewLine +
            "     END " + Environment.NewLine +
            "       SUSPEND; " + Environment.NewLine +
            "     END " + Environment.NewLine +
            " END; ";
            // Names for each row come from CATEGORY_TABLE.CUSTOM_NAME in table scan order, because
            // there is no ORDER BY, so the order of names in the list is not fixed. A row whose
            // BLOCKED_STATUS is not 1, or whose CATEGORY_IDS is NULL, '' or '0', is still
            // suspended, with an empty CATEGORY_NAME and BLOCK_STATUS.
            return SqlStatement;
        }

        /// <summary>
        /// Adds HTTPS_FILTER_MODE to SETTINGS_TABLE, the global settings, as opposed to
        /// GROUP_SETTINGS_TABLE, which COPY_SET_SETTING_BC setting 9 uses. HTTPS_SET_MODE_BC and
        /// HTTPS_GET_MODE_BC read and write it whenever BC_MODE is not 0, so this column must exist
        /// before those procedures are compiled.
        /// </summary>
        public string ALTER_TABLE_SETTINGS_TABLE_ADD_HTTPS_FILTER_MODE()
        {
            string SqlStatement = " ALTER TABLE SETTINGS_TABLE ADD HTTPS_FILTER_MODE SMALLINT DEFAULT 0 NOT NULL; ";
            return SqlStatement;
        }

        /// <summary>
        /// Adds a global SAFE_SEARCH column to SETTINGS_TABLE with DEFAULT 0 NOT NULL. It is
        /// separate from the per-group column of the same name that ALTER_GROUP_SETTINGS_TABLE
        /// adds, and the HTTPS procedures choose between the two by BC_MODE.
        /// </summary>
        public string ALTER_TABLE_SETTINGS_TABLE_ADD_SAFE_SEARCH()
        {
            string SqlStatement = " ALTER TABLE SETTINGS_TABLE ADD SAFE_SEARCH SMALLINT DEFAULT 0 NOT NULL; ";
            return SqlStatement;
        }

        /// <summary>
        /// Adds the global ENABLE_LSP flag to SETTINGS_TABLE. HTTPS_GET_MODE_BC and
        /// SETTINGS_SET_ENABLE_LSP reference it, so this statement must run first. The group-level
        /// ENABLE_LSP that those procedures also use must already be present on
        /// GROUP_SETTINGS_TABLE.
        /// </summary>
        public string ALTER_TABLE_SETTINGS_TABLE_ADD_ENABLE_LSP()
        {
            string SqlStatement = " ALTER TABLE SETTINGS_TABLE ADD ENABLE_LSP SMALLINT DEFAULT 0 NOT NULL; ";
            return SqlStatement;
        }

        /// <summary>
        /// Returns an ALTER PROCEDURE statement for HTTPS_SET_MODE_BC, which must therefore already
        /// exist. With BC_MODE = 0, only the given group's GROUP_SETTINGS_TABLE row is updated.
        /// With any other value, including NULL (the IF test is then unknown and the ELSE runs),
        /// every SETTINGS_TABLE row gets both values, because that UPDATE has no WHERE.
        /// </summary>
        public string ALTER_SP_HTTPS_SET_MODE_BC()
        {
            string SqlStatement = " ALTER PROCEDURE HTTPS_SET_MODE_BC( " + Environment.NewLine +
            "   GROUP_ID INTEGER, " + Environment.NewLine +
            "   HTTPS_FILTER_MODE SMALLINT, " + Environment.NewLine +
            "   SAFE_SEARCH SMALLINT, " + Environment.NewLine +
            "   BC_MODE SMALLINT) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE USER_GROUPID INTEGER; " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "    /* Procedure body */  " + Environment.NewLine +
            "    IF(BC_MODE=0)THEN " + Environment.NewLine +
            "    BEGIN " + Environment.NewLine +
            "    UPDATE GROUP_SETTINGS_TABLE SET HTTPS_FILTER_MODE=:HTTPS_FILTER_MODE,SAFE_SEARCH=:SAFE_SEARCH " + Environment.NewLine +
            "    WHERE GROUP_ID=:GROUP_ID;  " + Environment.NewLine +
            "    END " + Environment.NewLine +
            "    ELSE " + Environment.NewLine +
            "    BEGIN " + Environment.NewLine +
            "    UPDATE SETTINGS_TABLE SET HTTPS_FILTER_MODE=:HTTPS_FILTER_MODE,SAFE_SEARCH=:SAFE_SEARCH; " + Environment.NewLine +
            "    END " + Environment.NewLine +
            "    SUSPEND; " + Environment.NewLine +
            "  END; ";

            return SqlStatement;
        }

        public string ALTER_SP_HTTPS_GET_MODE_BC()
        {
            // Returns a CREATE OR ALTER PROCEDURE statement for a one-row read that mirrors
            // HTTPS_SET_MODE_BC. BC_MODE = 0 reads the group row and leaves ENABLE_LSP NULL. Any
            // other BC_MODE reads the global SETTINGS_TABLE row, ENABLE_LSP included. That
            // singleton SELECT requires SETTINGS_TABLE to hold at most one row; more than one
            // raises a multiple-rows error. A group without a settings row returns NULLs.
            string SqlStatement = " CREATE OR ALTER PROCEDURE HTTPS_GET_MODE_BC( " + Environment.NewLine +
            "   GROUP_ID INTEGER, " + Environment.NewLine +
            "   BC_MODE INTEGER) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   HTTPS_FILTER_MODE INTEGER, " + Environment.NewLine +
            "   SAFE_SEARCH INTEGER, " + Environment.NewLine +
            "   ENABLE_LSP INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "    /* Procedure body */  " + Environment.NewLine +
            "    IF(BC_MODE=0)THEN " + Environment.NewLine +
            "    BEGIN " + Environment.NewLine +
            "    SELECT HTTPS_FILTER_MODE,SAFE_SEARCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID  " + Environment.NewLine +
            "    INTO :HTTPS_FILTER_MODE,:SAFE_SEARCH;  " + Environment.NewLine +
            "    END " + Environment.NewLine +
            "    ELSE " + Environment.NewLine +
            "    BEGIN " + Environment.NewLine +
            "    SELECT HTTPS_FILTER_MODE,SAFE_SEARCH,ENABLE_LSP FROM SETTINGS_TABLE   " + Environment.NewLine +
            "    INTO :HTTPS_FILTER_MODE,:SAFE_SEARCH,ENABLE_LSP;  " + Environment.NewLine +
            "    END " + Environment.NewLine +
            "    SUSPEND;  " + Environment.NewLine +
            "  END; ";

            return SqlStatement;
        }

        /// <summary>
        /// Returns a CREATE PROCEDURE statement that counts the groups with ENABLE_LSP = 1. It
        /// always returns one row, with 0 when no group has the flag set or the table is empty.
        /// Rows where ENABLE_LSP is NULL are not counted.
        /// </summary>
        public string CREATE_SP_GET_LSP_STATUS()
        {
            string SqlStatement = " CREATE PROCEDURE GROUP_GET_LSP_STATUS " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   GROUP_COUNT INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "   /* Procedure body */ " + Environment.NewLine +
            "   SELECT COUNT(*) FROM GROUP_SETTINGS_TABLE WHERE ENABLE_LSP=1 INTO :GROUP_COUNT; " + Environment.NewLine +
            "   SUSPEND; " + Environment.NewLine +
            " END; ";

            return SqlStatement;
        }

        public string CREATE_SP_SETTINGS_SET_ENABLE_LSP()
        {
            // Writes the same ENABLE_LSP value to every SETTINGS_TABLE row and to every
            // GROUP_SETTINGS_TABLE row in one call, overriding any per-group choice. Afterwards
            // GROUP_GET_LSP_STATUS reports either all groups or none, depending on whether the
            // value was 1.
            string SqlStatement = " CREATE PROCEDURE SETTINGS_SET_ENABLE_LSP( " + Environment.NewLine +
            "   ENABLE_LSP SMALLINT) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "   /* Procedure body */ " + Environment.NewLine +
            "   UPDATE SETTINGS_TABLE SET ENABLE_LSP=:ENABLE_LSP; " + Environment.NewLine +
            "   UPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=:ENABLE_LSP; " + Environment.NewLine +
            "   SUSPEND; " + Environment.NewLine +
            " END; ";

            return SqlStatement;
        }
        /// <summary>
        /// Returns the CREATE OR ALTER form of OPERATOR_PUT, which works whether or not the
        /// procedure exists. The name check, RET_VAL codes, date stamps and the DAYS_MORE value
        /// match SP_ALTER_OPERATOR_PUT. Only the zero string seeded into OPERATOR_OPERATIONS_BC
        /// differs. Whichever of the two statements executes last defines what new operators
        /// receive.
        /// </summary>
        public string ALTER_SP_OPERATOR_PUT()
        {
            string SqlStatement = " CREATE OR ALTER PROCEDURE OPERATOR_PUT( " + Environment.NewLine +
            "   OPERATOR_NAME VARCHAR(90), " + Environment.NewLine +
            "   OPERATOR_DESCRIPTION VARCHAR(50), " + Environment.NewLine +
            "   OPERATOR_PASSWORD VARCHAR(256), " + Environment.NewLine +
            "   OPERATOR_PERMISSIONS INTEGER, " + Environment.NewLine +
            "   OPERATOR_OPERATIONS VARCHAR(256), " + Environment.NewLine +
            "   TREEVIEW_WIDTH INTEGER, " + Environment.NewLine +
            "   ALIAS_WIDTH INTEGER, " + Environment.NewLine +
            "   COMPUTER_WIDTH INTEGER, " + Environment.NewLine +
            "   IP_WIDTH INTEGER, " + Environment.NewLine +
            "   CONNECTION_WIDTH INTEGER, " + Environment.NewLine +
            "   STATUS_WIDTH INTEGER) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   RET_VAL INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE OPCOUNT INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE OPERATOR_OPERATIONS_CW VARCHAR(255); " + Environment.NewLine +
            " DECLARE VARIABLE OPERATOR_OPERATIONS_AP VARCHAR(255); " + Environment.NewLine +
            " DECLARE VARIABLE OPERATOR_OPERATIONS_BC VARCHAR(255); " + Environment.NewLine +
            " DECLARE VARIABLE OPERATOR_OPERATIONS_BR VARCHAR(255); " + Environment.NewLine +
            " DECLARE VARIABLE OPERATOR_OPERATIONS_PM VARCHAR(255); " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "  OPERATOR_OPERATIONS_CW ='00000000';   " + Environment.NewLine +
            "  OPERATOR_OPERATIONS_AP ='000000000';   " + Environment.NewLine +
            "  OPERATOR_OPERATIONS_BC ='000000000000000000000000';  " + Environment.NewLine +
            "  OPERATOR_OPERATIONS_BR ='000000000000000000000';   " + Environment.NewLine +
            "  OPERATOR_OPERATIONS_PM ='000000';   " + Environment.NewLine +
            "  SELECT COUNT(OPERATOR_ID) FROM OPERATOR_TABLE WHERE UPPER(OPERATOR_NAME)=UPPER(:OPERATOR_NAME) INTO :OPCOUNT;   " + Environment.NewLine +
            "  IF (OPCOUNT=0) THEN  " + Environment.NewLine +
            "  BEGIN  " + Environment.NewLine +
            "  INSERT INTO OPERATOR_TABLE ( OPERATOR_NAME,OPERATOR_DESCRIPTION,OPERATOR_PASSWORD,OPERATOR_PERMISSIONS,OPERATOR_OPERATIONS,   " + Environment.NewLine +
            "  TREEVIEW_WIDTH, ALIAS_WIDTH,COMPUTER_WIDTH,IP_WIDTH,CONNECTION_WIDTH,STATUS_WIDTH,OPERATOR_OPERATIONS_CW,OPERATOR_OPERATIONS_AP,   " + Environment.NewLine +
            "  OPERATOR_OPERATIONS_BC,OPERATOR_OPERATIONS_BR,OPERATOR_OPERATIONS_PM,CREATED_DATE,DAYS_MORE,LAST_ACCESSED )   " + Environment.NewLine +
            "  VALUES ( :OPERATOR_NAME,:OPERATOR_DESCRIPTION,:OPERATOR_PASSWORD,:OPERATOR_PERMISSIONS,:OPERATOR_OPERATIONS,:TREEVIEW_WIDTH,   " + Environment.NewLine +
            "  :ALIAS_WIDTH, :COMPUTER_WIDTH,:IP_WIDTH,:CONNECTION_WIDTH,:STATUS_WIDTH,:OPERATOR_OPERATIONS_CW,:OPERATOR_OPERATIONS_AP,:OPERATOR_OPERATIONS_BC,  " + Environment.NewLine +
            "  :OPERATOR_OPERATIONS_BR, :OPERATOR_OPERATIONS_PM,CURRENT_DATE,91,CURRENT_DATE );   " + Environment.NewLine +
            "  RET_VAL=1;  " + Environment.NewLine +
            "  END  " + Environment.NewLine +
            "  ELSE    " + Environment.NewLine +
            "  BEGIN   " + Environment.NewLine +
            "  RET_VAL=0;  " + Environment.NewLine +
            "  END   " + Environment.NewLine +
            "  SUSPEND;  " + Environment.NewLine +
            "  END; ";

            return SqlStatement;
        }
        public string ALTER_SP_GROUP_SET_CLIENT_SETTINGS()
        {
            // Copies ENABLE_LSP from the PARENT_ID group's settings row to the GROUP_ID group's
            // row. If the parent has no row, the local variable stays NULL and the update writes
            // that NULL to the child. If the child has no row, nothing changes. CREATE PROCEDURE
            // fails if GROUP_SET_CLIENT_SETTINGS already exists.
            string SqlStatement = " CREATE PROCEDURE GROUP_SET_CLIENT_SETTINGS( " + Environment.NewLine +
            "   PARENT_ID INTEGER, " + Environment.NewLine +
            "   GROUP_ID INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_LSP SMALLINT; " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "   /* Procedure body */ " + Environment.NewLine +
            "   SELECT ENABLE_LSP FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=:PARENT_ID INTO ENABLE_LSP; " + Environment.NewLine +
            "   UPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=:ENABLE_LSP WHERE GROUP_ID=:GROUP_ID; " + Environment.NewLine +
            "   SUSPEND; " + Environment.NewLine +
            " END; ";

            return SqlStatement;

        }
    }
}
