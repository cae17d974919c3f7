/*
 * Supplies the SQL text for one upgrade step of a Firebird database. Every method other than the
 * empty constructor returns one statement or block as a string and none runs it, so the caller
 * executes them and decides their order. The statements add a per-group application list (table,
 * primary key, foreign key, generator, insert trigger, default rows and the procedures that read
 * and write it), a per-group safe-search flag, a social-media type on report profiles and two
 * social-domain report procedures, and they replace several existing procedures and triggers. An
 * object must exist before anything that refers to it is created or altered, so tables and columns
 * go first, then keys, generators, triggers and procedures.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CalnoRa.Upgrade
{
    /// <summary>
    /// Holds no fields and no state between calls; each method builds its string fresh from a
    /// literal, so calling one never affects what another returns.
    /// </summary>
    internal class clsUpgrade_5_2_4_0
    {
        #region Constructor
        /// <summary>
        /// Does nothing, since no method depends on setup done at construction.
        /// </summary>
        public clsUpgrade_5_2_4_0()
        {
        }
        #endregion

        /// <summary>
        /// Returns a CREATE OR ALTER for the selectable procedure USB_FILE_OPERATIONS_PCMODE_AP, so
        /// the statement works whether or not the procedure already exists. The procedure builds
        /// one SELECT as text over GROUP_PC_VIEW, DEVICE_LOG_TABLE and USB_FILE_TABLE, joined on
        /// COMPUTER_USER_ID and DEVICE_APR_ID, appends the caller's filters, runs it with FOR
        /// EXECUTE STATEMENT and emits each fetched row through SUSPEND.
        /// </summary>
        public string SP_ALTER_USB_FILE_OPERATIONS_PCMODE_AP()
        {
            // STRCONDITION is pasted straight after the last join test, so it must be empty or
            // start with a connective such as AND. Day fragments are joined with OR in the order
            // Monday to Saturday and then Sunday, each in parentheses: with STRMONDAY 'A',
            // STRFRIDAY 'B' and the rest empty, STRTIME becomes '(A) OR (B)' and the query gains '
            // AND((A) OR (B))'. When every day fragment is empty, no time clause is added.
            string strQuery =
              @" CREATE OR ALTER PROCEDURE USB_FILE_OPERATIONS_PCMODE_AP(
   STRCONDITION VARCHAR(32000),
   STRSUNDAY VARCHAR(1300),
   STRMONDAY VARCHAR(1300),
   STRTUESDAY VARCHAR(1300),
   STRWEDNESDAY VARCHAR(1300),
   STRTHURSDAY VARCHAR(1300),
   STRFRIDAY VARCHAR(1300),
   STRSATURDAY VARCHAR(1300),
   STRSORT VARCHAR(5),
   ORDER_TYPE VARCHAR(20),
   FILE_OPERATIONS VARCHAR(500))
 RETURNS(
   GROUPPARENT VARCHAR(300),
   COMPUTERGROUPNAME VARCHAR(300),
   COMPUTERNAME VARCHAR(255),
   USERNAME VARCHAR(255),
   COMPUTER_ALIAS VARCHAR(300),
   DEVICE_NAME VARCHAR(300),
   USB_DRIVE VARCHAR(300),
   FILE_NAME VARCHAR(500),
   FILE_SIZE VARCHAR(20),
   FILE_PATH VARCHAR(2000),
   FILE_OPERATION VARCHAR(500),
   FILE_TYPE VARCHAR(25),
   FILE_OLDNAME VARCHAR(100),
   FILE_DATE TIMESTAMP,
   FILE_TIME TIMESTAMP,
   DEVICE_CONNECTED SMALLINT,
   ACCESS_TIME TIMESTAMP,
   ACCESS_DURATION INTEGER,
   DEVICE_APR_ID VARCHAR(830))
 AS
 DECLARE VARIABLE STR VARCHAR(32000);
 DECLARE VARIABLE STRTIME VARCHAR(10000);
 BEGIN         
  STRTIME = '';  
  STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS '          
 || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, COMPUTER_ALIAS, '          
 || ' DEVICE_NAME,  USB_DRIVE,FILE_NAME,FILE_SIZE,FILE_PATH, '          
 || ' CASE FILE_OPERATION WHEN 0 THEN ''Created'' WHEN 1 THEN ''Deleted'' WHEN 2 THEN ''Write''          		
       WHEN 3 THEN ''Renamed - old file'' WHEN 4 THEN ''Renamed - new file'' WHEN 5 THEN ''Saved as'' END AS FILE_OPERATION,'          
 || ' CASE FILE_TYPE WHEN 0 THEN ''File'' WHEN 1 THEN ''Folder'' END AS FILE_TYPE, '          
 || ' FILE_OLD AS FILE_OLDNAME ,FILE_TIME AS FILE_DATE , FILE_TIME AS FILE_TIME,DEVICE_CONNECTED,ACCESS_TIME,'          
 ||  'ACCESS_DURATION,UFT.DEVICE_APR_ID AS DEVICE_APR_ID '          
 || ' FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT , USB_FILE_TABLE UFT '          
 || ' WHERE UFT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '          
 || ' AND DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '          
 || ' AND UFT.DEVICE_APR_ID=DLT.DEVICE_APR_ID ' 
 || :STRCONDITION;          
 STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);        
 STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);        
 STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);        
 STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);        
 STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);        
 STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);        
 STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);          
 IF (STRTIME <> '') THEN       BEGIN            STR = STR || ' AND(' || STRTIME || ')';       END               
 IF(FILE_OPERATIONS <> 'ALL') THEN        
 BEGIN       		  		
 STR = STR|| ' AND ('|| :FILE_OPERATIONS || ')' ;        
 END               
 STR = STR || ' ORDER BY ' || :ORDER_TYPE || ' ' || :STRSORT;          
 FOR EXECUTE STATEMENT (STR)  
 INTO :GROUPPARENT,:COMPUTERGROUPNAME,:COMPUTERNAME,:USERNAME,:COMPUTER_ALIAS,:DEVICE_NAME,:USB_DRIVE,:FILE_NAME,:FILE_SIZE,:FILE_PATH,:FILE_OPERATION, 
 :FILE_TYPE,:FILE_OLDNAME,:FILE_DATE,:FILE_TIME,:DEVICE_CONNECTED,:ACCESS_TIME,:ACCESS_DURATION,:DEVICE_APR_ID        
  DO       
  BEGIN         
  SUSPEND;       
  END   
  END;";

            // FILE_OPERATION codes 0 to 5 and FILE_TYPE codes 0 and 1 become labels through CASE
            // expressions with no ELSE, so any other code comes back as NULL. FILE_TIME fills both
            // FILE_DATE and FILE_TIME. A FILE_OPERATIONS value of exactly 'ALL' skips the
            // operation filter; any other value is wrapped in parentheses and ANDed in. ORDER_TYPE
            // and STRSORT go verbatim after ORDER BY, so they must be a valid sort expression and
            // direction.
            return strQuery;
        }

        /// <summary>
        /// Creates the per-group application list. EXE_ID is NOT NULL but gets its value from the
        /// BI_EXE_ID trigger when an insert leaves it out, and GROUP_ID ties each row to a group
        /// once the foreign key is added. Plain CREATE TABLE fails when the table already exists,
        /// so this runs once per database and before every statement that names
        /// GROUP_BROWSERLIST_TABLE, including the altered CLEAR_SOLUTION_SETTINGS trigger and
        /// COPY_SET_SETTING_BC.
        /// </summary>
        public string SP_CREATE_TABLE_GROUP_BROWSERLIST_TABLE()
        {
            string strQuery =
              @"  CREATE TABLE GROUP_BROWSERLIST_TABLE ( 
   EXE_ID INTEGER NOT NULL, 
   EXE_NAME VARCHAR(100), 
   EXE_DESC VARCHAR(200), 
   GROUP_ID INTEGER); ";

            return strQuery;
        }

        /// <summary>
        /// Makes EXE_ID the primary key. It needs the table to exist, and it fails if existing rows
        /// share an EXE_ID or if the table already has a primary key.
        /// </summary>
        public string ALTER_TABLE_GROUP_BROWSERLIST_TABLE()
        {
            string strQuery =
              @" ALTER TABLE GROUP_BROWSERLIST_TABLE ADD PRIMARY KEY (EXE_ID); ";

            return strQuery;
        }

        /// <summary>
        /// Ties GROUP_ID to GROUP_TABLE with ON DELETE CASCADE, so deleting a group also deletes
        /// its list rows. Adding the constraint fails while any row holds a GROUP_ID missing from
        /// GROUP_TABLE. A NULL GROUP_ID is still accepted, because the column is nullable and a
        /// foreign key checks only non-null values.
        /// </summary>
        public string GROUP_BROWSERLIST_TABLE_ADD_CONSTRAINT()
        {
            string strQuery =
              @"  ALTER TABLE GROUP_BROWSERLIST_TABLE ADD CONSTRAINT FK_GROUP_BROWSERLIST_TABLE FOREIGN KEY (GROUP_ID) REFERENCES GROUP_TABLE(GROUP_ID) ON DELETE CASCADE; ";

            return strQuery;
        }

        /// <summary>
        /// Creates the shared default list that SP_INSERT_DEFAULT_BROWSER_LIST_TABLE fills and that
        /// the default-list procedures read. No key is declared, so nothing in the table itself
        /// keeps BID or EXE_NAME unique. The seed INSERTs name no columns and depend on this column
        /// order: BID, EXE_NAME, EXE_DESC.
        /// </summary>
        public string CREATE_TABLE_DEFAULT_BROWSER_LIST_TABLE()
        {
            string strQuery =
              @" CREATE TABLE DEFAULT_BROWSER_LIST_TABLE ( 
   BID INTEGER, 
   EXE_NAME VARCHAR(100), 
   EXE_DESC VARCHAR(100)); ";

            return strQuery;
        }

        /// <summary>
        /// Creates the sequence that BI_EXE_ID draws from. The trigger body names it, so it must
        /// exist before that trigger is created. A new generator starts at zero, so the first
        /// GEN_ID(..., 1) returns 1. Plain CREATE GENERATOR fails if the name is already taken.
        /// </summary>
        public string CREATE_GENERATOR_GROUP_BROWSERLIST_EXE_ID_GEN()
        {
            string strQuery =
              @" CREATE GENERATOR GROUP_BROWSERLIST_EXE_ID_GEN; ";

            return strQuery;
        }

        /// <summary>
        /// Fills EXE_ID before each insert into GROUP_BROWSERLIST_TABLE. Only a NULL EXE_ID is
        /// replaced, so an insert that supplies its own id keeps it and leaves the generator
        /// untouched. GROUP_BROWSERLIST_PUT_EXE and the SETTING = 7 copy in COPY_SET_SETTING_BC
        /// both omit EXE_ID, so their rows take generated ids.
        /// </summary>
        public string CREATE_TRIGGER_BI_EXE_ID()
        {
            // GEN_ID adds the step to the generator and returns the new value outside transaction
            // control, so two concurrent inserts never receive the same generated id, even if one
            // of them later rolls back.
            string strQuery =
              @" CREATE TRIGGER BI_EXE_ID FOR GROUP_BROWSERLIST_TABLE 
 ACTIVE BEFORE INSERT 
 POSITION 0 
 AS 
 BEGIN 
   IF (NEW.EXE_ID IS NULL) THEN 
       NEW.EXE_ID = GEN_ID(GROUP_BROWSERLIST_EXE_ID_GEN, 1); 
 END; ";

            return strQuery;
        }

        /// <summary>
        /// Replaces the body of CLEAR_SOLUTION_SETTINGS, an after-delete trigger that resets module
        /// data according to OLD.SOLUTION of the deleted row. ALTER TRIGGER keeps the table the
        /// trigger belongs to and fails if the trigger does not exist. The new body deletes from
        /// GROUP_BROWSERLIST_TABLE, so that table must be created before this statement runs.
        /// </summary>
        public string ALTER_TRIGGER_CLEAR_SOLUTION_SETTINGS()
        {
            string strQuery =
                    @"   ALTER TRIGGER CLEAR_SOLUTION_SETTINGS 
 ACTIVE AFTER DELETE 
 POSITION 1 
 AS 
 BEGIN  
  IF (OLD.SOLUTION=1) THEN  
  /*BC*/  
  BEGIN   
  /*Remove Internet settings*/  
  UPDATE INTERNET_TABLE SET INTERNET_ON=1,TIMER_STARTTIME=NULL,  
  TIMER_PERIOD=NULL,SCHEDULE_TYPE=1,SET_INTERNET_ON=1,PREV_SCHEDULE_TYPE=1,  
  INTERNET_MESSAGE=NULL,QUOTA=0,QUOTA_MESSAGE='Your Internet quota limit has been reached.',QUOTA_SESSION=60,QUOTA_ON=0,TEMP_QUOTA=0,USER_NOTIFICATION=1,NOTIFY_TIME=600;  
  /*Remove URL Filter settings*/  
  DELETE FROM URL_TABLE;  
  /*Remove Download filter setings*/  
  DELETE FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2,3,4,5);  
  DELETE FROM FILE_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2,3,4,5);  
  UPDATE GROUP_CATEGORY_TABLE SET FILTER_STATUS=0;  
  /*Remove Bypass Application setings*/  
  DELETE FROM GROUP_BROWSERLIST_TABLE;  
  /*Remove App Blocker setings*/  
  DELETE FROM EXE_TABLE;  
  /*Remove AppBlocker Scheduler settings*/  
  DELETE FROM GROUP_SCHEDULER_TABLE;  
  /*Remove Block Port Settings*/  
  DELETE FROM GROUP_PORT_TABLE WHERE PORT_NUMBER <> 80 and PORT_NUMBER <> 443 ;  
  /* set The app_mode*/  
  UPDATE SETTINGS_TABLE SET APP_MOD=0;  
  /* Remove group category filter settings*/  
  DELETE FROM GROUP_URL_CATEGORY_TABLE_BC;  
  /*Update Category_Enable on Group_Settings_table*/  
  UPDATE GROUP_SETTINGS_TABLE SET CATEGORY_ENABLE=1;  
  /*Update the CATEGORY_FILTER_MESSAGE and CF_MESSAGE_TYPE on Group_Settings_table*/  
  UPDATE GROUP_SETTINGS_TABLE SET  CATEGORY_FILTER_MESSAGE='This URL is blocked. It belongs to a restricted category.', CF_MESSAGE_TYPE=0;  
  /*Update Safe_Search on Group_Settings_table  
  UPDATE GROUP_SETTINGS_TABLE SET SAFE_SEARCH=2;*/  
  /* Remove the Content Filter subscription details  
  DELETE FROM CATEGORY_LIC_TABLE;*/  
  /*Update Enable_Bypass_Common_Apps on Group_Settings_table*/  
  UPDATE GROUP_SETTINGS_TABLE SET ENABLE_BYPASS_COMMON_APPS=1;  
  /*Update the Proxy Settings*/  
  UPDATE SETTINGS_TABLE SET  ENABLE_PROXY_SETTINGS=0,PROXY_IP=NULL,PROXY_PORT=NULL;  
  END  
  ELSE IF (OLD.SOLUTION=2) THEN  
  /*BR*/  
  BEGIN  
  /*Remove profile settings*/  
  DELETE FROM REPORT_PROFILE_TABLE WHERE PROFILE_ID <> 1;  
  /*Remove Upload Scheduler settings*/  
  DELETE FROM GROUP_UPLOAD_SCHEDULER_TABLE;  
  /*Remove URL tracking Scheduler settings*/  
  DELETE FROM GROUP_TRACK_SCHEDULER_TABLE;  
  /*Remove Excluded URL List settings*/  
  DELETE FROM EXCLUDE_TABLE;  
  /*Remove Email setttings*/  
  UPDATE EMAIL_SETTINGS_TABLE SET  
  DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL,  
  EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL,  
  AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0,TRANSFER_ENCODING=0,LOGON_SETTING=0 WHERE  
  SETTINGS_ID=1;  
  /*Remove Bandwidth details*/  
  DELETE FROM BW_LOG_TABLE;  
  /*Remove URL details*/  
  DELETE FROM URL_LOG_TABLE;  
  /*Remove APP_LOG_CURR details*/  
  DELETE FROM APP_LOG_TABLE_CURR;  
  /*Remove APP_LOG_TABLE details*/  
  DELETE FROM APP_LOG_TABLE;  
  /*Update advanced report options*/  
  UPDATE SETTINGS_TABLE SET ENABLE_URL_TRACKING=1,ENABLE_BW_TRACKING=0 ,ENABLE_CATEGORY_FILTERING=1, ENABLE_PROXY_SETTINGS_BR=0,PROXY_IP_BR=NULL,PROXY_PORT_BR=NULL;  
  END  
  ELSE IF (OLD.SOLUTION=3) THEN  
  /*PM*/  
  BEGIN  
  /*Remove Power Scheduler settings*/  
  DELETE FROM GROUP_SHT_SCHEDULER_TABLE;  
  /*Remove Shutdown Options*/  
  UPDATE GROUP_SHUTDOWN_DETAILS SET ENABLE_SHT_SCH=0, ENABLE_SHT_MSG=0,ENABLE_POWER_POLICY=0;  
  /*Remove Advanced Power Policies*/  
  UPDATE POWER_POLICY_TABLE SET  
  MONITOR_PLUGGED=0,  
  MONITOR_BATTERY=0,  
  HARDDISK_PLUGGED=0,  
  HARDDISK_BATTERY=0,  
  STANDBY_PLUGGED=0,  
  STANDBY_BATTERY=0,  
  HIBERNATE_PLUGGED=0,  
  HIBERNATE_BATTERY=0;  
  UPDATE POWER_POLICY_TABLE SET OVERRIDE_POLICY=0;  
  DELETE FROM POWER_EXE_TABLE;  
  END  
  ELSE IF (OLD.SOLUTION=0) THEN  
  /*AP*/  
  BEGIN  
   UPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_REPORT=1,ENABLE_USB_REPORT=0;  
   DELETE FROM DEVICE_LOG_TABLE;  
   DELETE FROM DEVICE_BLOCK_TABLE;  
   DELETE FROM DEVICE_ALLOWEDLIST_TABLE;  
   DELETE FROM DEVICELIST_TABLE;  
   DELETE FROM GROUP_DEVICE_SCHEDULER_TABLE;  
   UPDATE BLOCK_TABLE SET  
    UNKNOWNDEVICE=0,  
    USB=0,  
    CD=0,  
    FLOPPY=0,  
    TAPE=0,  
    EXT_HARD_DRIVES=0,  
    FIXEDDISK=0,  
    FIREWIRE=0,  
    SD=0,  
    MMC=0,  
    BLUETOOTH=0,  
    INFRARED=0,  
    WIFI=0,  
    SERIAL=0,  
    PARALLEL=0,  
    IMAGING=0,  
    PORTABLE=0,  
    PRINTER=0,  
    COM_PORT=0,  
    SOUND=0;  
  /*Remove AccessPatrol profile settings*/  
  DELETE FROM REPORT_PROFILE_TABLE_AP WHERE PROFILE_ID <> 1;  
  /*Remove AccessPatrol Email setttings*/  
  UPDATE EMAIL_SETTINGS_TABLE_AP SET  
  DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL,  
  EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL,  
  AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0,TRANSFER_ENCODING=0,LOGON_SETTING=0 WHERE  
  SETTINGS_ID=1;  
  /*Remove USB File details*/  
  DELETE FROM USB_FILE_TABLE;  
  END  
  END; ";

            return strQuery;
        }

        /// <summary>
        /// Checks the default list only, not any group's own list. STATUS is 1 when at least one
        /// DEFAULT_BROWSER_LIST_TABLE row matches and 0 otherwise. There is a single SUSPEND after
        /// the IF, so a caller that selects from it gets exactly one row.
        /// </summary>
        public string SP_CREATE_BROWSER_GET_EXE_NAME_EXIST_BC()
        {
            // UPPER is applied to both sides, so letter case is ignored: a stored 'Abc.exe'
            // matches an argument 'ABC.EXE'. A NULL argument makes the comparison unknown for
            // every row, so COUNT is 0 and STATUS is 0.
            string strQuery =
                  @"  CREATE PROCEDURE BROWSER_GET_EXE_NAME_EXIST_BC( 
   EXE_NAME VARCHAR(100)) 
 RETURNS( 
   STATUS SMALLINT) 
 AS 
 DECLARE VARIABLE INTCOUNT INTEGER; 
 BEGIN 
 STATUS=0; 
 SELECT COUNT(EXE_NAME) FROM DEFAULT_BROWSER_LIST_TABLE 
   WHERE UPPER(EXE_NAME)=UPPER(:EXE_NAME) INTO :INTCOUNT; 
   IF(INTCOUNT>0) THEN 
   BEGIN 
    STATUS=1; 
   END 
   ELSE 
   BEGIN 
    STATUS=0; 
   END 
 SUSPEND; 
 END; ";

            return strQuery;
        }

        /// <summary>
        /// Lists every default entry as BID, EXE_NAME and EXE_DESC, one SUSPEND per row. There is
        /// no ORDER BY, so rows come in whatever order the table yields. BID is returned as
        /// SMALLINT, and the seeded ids 1 to 36 fit that range.
        /// </summary>
        public string SP_CREATE_GET_BROWSERLIST_DEFAULT_BC()
        {
            string strQuery =
                  @"  CREATE PROCEDURE GET_BROWSERLIST_DEFAULT_BC 
 RETURNS( 
   BID SMALLINT, 
   EXE_NAME VARCHAR(100), 
   EXE_DESC VARCHAR(200)) 
 AS 
 BEGIN  
    /* Procedure body */  
    FOR SELECT BID,EXE_NAME,EXE_DESC FROM DEFAULT_BROWSER_LIST_TABLE INTO :BID,:EXE_NAME,:EXE_DESC  
    DO  
    BEGIN  
    SUSPEND;  
    END  
  END; ";

            return strQuery;
        }

        /// <summary>
        /// Returns the names a group counts as listed: its own GROUP_BROWSERLIST_TABLE names plus
        /// every default name.
        /// </summary>
        public string SP_CREATE_GROUP_BROWSERLIST_GET_EXE_NAMES()
        {
            // UNION, unlike UNION ALL, removes duplicates, so a name that is in both lists, or
            // twice in one list, comes back once. Names that differ in any character stay
            // separate. A GROUP_ID with no rows, or NULL, still returns the whole default list,
            // because only the first SELECT filters by group.
            string strQuery =
                  @" CREATE PROCEDURE GROUP_BROWSERLIST_GET_EXE_NAMES( 
   GROUP_ID INTEGER) 
 RETURNS( 
   EXE_NAME VARCHAR(100)) 
 AS 
 BEGIN     
 FOR SELECT EXE_NAME FROM GROUP_BROWSERLIST_TABLE WHERE GROUP_ID=:GROUP_ID  UNION SELECT EXE_NAME FROM DEFAULT_BROWSER_LIST_TABLE INTO :EXE_NAME     
 	DO     
 	BEGIN     
 	SUSPEND;     
 	END      
 END; ";

            return strQuery;
        }

        /// <summary>
        /// Returns a group's own entries with EXE_ID. EXE_ID is the key that
        /// GROUP_BROWSERLIST_SET_EXE and GROUP_BROWSERLIST_REMOVE_EXE expect. Unlike
        /// GROUP_BROWSERLIST_GET_EXE_NAMES, it leaves out the defaults, so an editor built on it
        /// shows only what the group added itself.
        /// </summary>
        public string SP_CREATE_GROUP_BROWSERLIST_GET_EXES()
        {
            string strQuery =
                  @"  CREATE PROCEDURE GROUP_BROWSERLIST_GET_EXES( 
   GROUP_ID INTEGER) 
 RETURNS( 
   EXE_ID INTEGER, 
   EXE_NAME VARCHAR(100), 
   EXE_DESC VARCHAR(150)) 
 AS 
 BEGIN 
              FOR SELECT EXE_ID, EXE_NAME, 
              EXE_DESC 
              FROM GROUP_BROWSERLIST_TABLE WHERE GROUP_ID=:GROUP_ID 
              INTO :EXE_ID,:EXE_NAME, 
              :EXE_DESC 
              DO 
              BEGIN 
                   SUSPEND; 
              END 
 END; ";

            return strQuery;
        }

        /// <summary>
        /// Adds one entry for a group unless that group already has a row with the same EXE_NAME.
        /// RET_VAL is 1 after an insert and -1 for a duplicate. A single SUSPEND at the end gives a
        /// selecting caller one row either way.
        /// </summary>
        public string SP_CREATE_GROUP_BROWSERLIST_PUT_EXE()
        {
            // The duplicate test compares EXE_NAME with plain equality, not through UPPER as
            // BROWSER_GET_EXE_NAME_EXIST_BC does, and it looks only at this group's rows, so the
            // same name can be stored once per group. EXE_ID is left out of the insert so that
            // BI_EXE_ID fills it from the generator.
            string strQuery =
                  @"  CREATE PROCEDURE GROUP_BROWSERLIST_PUT_EXE( 
   EXE_NAME VARCHAR(100), 
   EXE_DESC VARCHAR(150), 
   GROUP_ID INTEGER) 
 RETURNS( 
   RET_VAL INTEGER) 
 AS 
 DECLARE VARIABLE EXECOUNT INTEGER; 
 BEGIN 
       SELECT COUNT(EXE_ID) FROM GROUP_BROWSERLIST_TABLE WHERE GROUP_ID = :GROUP_ID AND EXE_NAME = :EXE_NAME INTO :EXECOUNT; 
       IF (EXECOUNT=0) THEN 
       BEGIN 
         INSERT INTO GROUP_BROWSERLIST_TABLE ( 
         EXE_NAME, 
         EXE_DESC, 
         GROUP_ID ) 
         VALUES ( 
         :EXE_NAME, 
         :EXE_DESC, 
         :GROUP_ID); 
         RET_VAL=1; 
       END 
       ELSE 
       BEGIN 
         RET_VAL=-1; 
       END 
 SUSPEND; 
 END; ";

            return strQuery;
        }

        /// <summary>
        /// Deletes every entry of one group. Defaults live in DEFAULT_BROWSER_LIST_TABLE and are
        /// untouched. The procedure has no RETURNS and no SUSPEND, so it is run with EXECUTE
        /// PROCEDURE rather than selected from. The SETTING = 7 copy in COPY_SET_SETTING_BC runs
        /// the same DELETE itself before refilling a group.
        /// </summary>
        public string SP_CREATE_GROUP_BROWSERLIST_REMOVE_EXES()
        {
            string strQuery =
                  @"  CREATE PROCEDURE GROUP_BROWSERLIST_REMOVE_EXES( 
   GROUP_ID INTEGER) 
 AS 
 BEGIN 
        DELETE FROM GROUP_BROWSERLIST_TABLE 
        WHERE 
        (GROUP_ID = :GROUP_ID); 
 END; ";

            return strQuery;
        }

        /// <summary>
        /// Deletes one entry by EXE_ID. Because EXE_ID is the primary key, this deletes at most one
        /// row. An id that matches nothing deletes nothing and raises no error.
        /// </summary>
        public string SP_CREATE_GROUP_BROWSERLIST_REMOVE_EXE()
        {
            string strQuery =
                  @" CREATE PROCEDURE GROUP_BROWSERLIST_REMOVE_EXE( 
   EXE_ID INTEGER) 
 AS 
 BEGIN 
        DELETE FROM GROUP_BROWSERLIST_TABLE 
        WHERE 
        (EXE_ID = :EXE_ID); 
 END; ";

            return strQuery;
        }

        /// <summary>
        /// Writes both EXE_NAME and EXE_DESC of the entry with the given EXE_ID, exactly as passed.
        /// It does no duplicate-name check, and an unknown EXE_ID updates no row without any error.
        /// </summary>
        public string SP_CREATE_GROUP_BROWSERLIST_SET_EXE()
        {
            string strQuery =
                  @"  CREATE PROCEDURE GROUP_BROWSERLIST_SET_EXE( 
   EXE_ID INTEGER, 
   EXE_NAME VARCHAR(100), 
   EXE_DESC VARCHAR(150)) 
 AS 
 DECLARE VARIABLE EXECOUNT INTEGER; 
 BEGIN 
 UPDATE GROUP_BROWSERLIST_TABLE SET EXE_NAME=:EXE_NAME,EXE_DESC=:EXE_DESC WHERE EXE_ID=:EXE_ID; 
 SUSPEND; 
 END; ";

            return strQuery;
        }

        /// <summary>
        /// Adds the SAFE_SEARCH flag to every group's settings row. The DEFAULT 0 gives existing
        /// rows a value, which a NOT NULL column added to a filled table needs.
        /// GROUP_SET_SAFE_SEARCH, GROUP_GET_SAFE_SEARCH and the SETTING = 10 branch of
        /// COPY_SET_SETTING_BC read or write this column, so it must be added before they are
        /// created or altered.
        /// </summary>
        public string ALTER_GROUP_SETTINGS_TABLE()
        {
            string strQuery =
              @"  ALTER TABLE GROUP_SETTINGS_TABLE ADD SAFE_SEARCH SMALLINT DEFAULT 0 NOT NULL; ";

            return strQuery;
        }

        /// <summary>
        /// Stores a group's safe-search value without checking its range. A GROUP_ID with no
        /// settings row changes nothing, and a NULL value is refused by the column's NOT NULL rule.
        /// </summary>
        public string SP_GROUP_SET_SAFE_SEARCH()
        {
            string strQuery =
                  @"  CREATE PROCEDURE GROUP_SET_SAFE_SEARCH( 
   GROUP_ID INTEGER, 
   SAFE_SEARCH SMALLINT) 
 AS 
 BEGIN 
   /* Procedure body */ 
   UPDATE GROUP_SETTINGS_TABLE SET SAFE_SEARCH=:SAFE_SEARCH WHERE GROUP_ID=:GROUP_ID; 
   SUSPEND; 
 END; ";

            return strQuery;
        }

        /// <summary>
        /// Returns the group's safe-search value in one row. When no settings row matches, the
        /// singleton SELECT assigns nothing, so the output stays NULL and SUSPEND still emits it.
        /// </summary>
        public string SP_GROUP_GET_SAFE_SEARCH()
        {
            string strQuery =
                  @" CREATE PROCEDURE GROUP_GET_SAFE_SEARCH( 
   GROUP_ID INTEGER) 
 RETURNS( 
   SAFE_SEARCH SMALLINT) 
 AS 
 BEGIN 
   /* Procedure body */ 
   SELECT SAFE_SEARCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID INTO :SAFE_SEARCH; 
   SUSPEND; 
 END; ";

            return strQuery;
        }

        /// <summary>
        /// Replaces OPERATOR_PUT, which only adds operators and never updates one. RET_VAL is 1
        /// after an insert and 0 when the name is already taken, and one row is emitted either way.
        /// The caller's OPERATOR_OPERATIONS is stored as given, but the five per-module operation
        /// columns are always set to the fixed strings assigned at the top of the body, not from
        /// caller input. CREATED_DATE and LAST_ACCESSED both take CURRENT_DATE, and DAYS_MORE is
        /// fixed at 91.
        /// </summary>
        public string SP_ALTER_OPERATOR_PUT()
        {
            // OPCOUNT counts names that are equal after UPPER, so 'Admin' and 'ADMIN' are the same
            // operator. The INSERT lists nineteen columns and VALUES matches them by position, so
            // a column added to one list needs its value at the same place in the other.
            string strQuery =
                               @"   ALTER PROCEDURE OPERATOR_PUT( OPERATOR_NAME VARCHAR(90),OPERATOR_DESCRIPTION VARCHAR(50),OPERATOR_PASSWORD VARCHAR(256),  
                                      OPERATOR_PERMISSIONS INTEGER,OPERATOR_OPERATIONS VARCHAR(256),TREEVIEW_WIDTH INTEGER,ALIAS_WIDTH INTEGER,COMPUTER_WIDTH INTEGER,   
                                      IP_WIDTH INTEGER,  CONNECTION_WIDTH INTEGER,STATUS_WIDTH INTEGER)   RETURNS  ( RET_VAL INTEGER )   AS    
                                      DECLARE VARIABLE OPCOUNT INTEGER;    
                                      DECLARE VARIABLE OPERATOR_OPERATIONS_CW VARCHAR(255);    
                                      DECLARE VARIABLE OPERATOR_OPERATIONS_AP VARCHAR(255);    
                                      DECLARE VARIABLE OPERATOR_OPERATIONS_BC VARCHAR(255);    
                                      DECLARE VARIABLE OPERATOR_OPERATIONS_BR VARCHAR(255);    
                                      DECLARE VARIABLE OPERATOR_OPERATIONS_PM VARCHAR(255);    
                                      BEGIN   
                                      OPERATOR_OPERATIONS_CW ='00000000';    
                                      OPERATOR_OPERATIONS_AP ='000000000';    
                                      OPERATOR_OPERATIONS_BC ='00000000000000000000000000';   
                                      OPERATOR_OPERATIONS_BR ='000000000000000000000';    
                                      OPERATOR_OPERATIONS_PM ='000000';    
                                      SELECT COUNT(OPERATOR_ID) FROM OPERATOR_TABLE WHERE UPPER(OPERATOR_NAME)=UPPER(:OPERATOR_NAME) INTO :OPCOUNT;    
                                      IF (OPCOUNT=0) THEN   
                                      BEGIN   
                                      INSERT INTO OPERATOR_TABLE ( OPERATOR_NAME,OPERATOR_DESCRIPTION,OPERATOR_PASSWORD,OPERATOR_PERMISSIONS,OPERATOR_OPERATIONS,    
                                      TREEVIEW_WIDTH, ALIAS_WIDTH,COMPUTER_WIDTH,IP_WIDTH,CONNECTION_WIDTH,STATUS_WIDTH,OPERATOR_OPERATIONS_CW,OPERATOR_OPERATIONS_AP,    
                                      OPERATOR_OPERATIONS_BC,OPERATOR_OPERATIONS_BR,OPERATOR_OPERATIONS_PM,CREATED_DATE,DAYS_MORE,LAST_ACCESSED )    
                                      VALUES ( :OPERATOR_NAME,:OPERATOR_DESCRIPTION,:OPERATOR_PASSWORD,:OPERATOR_PERMISSIONS,:OPERATOR_OPERATIONS,:TREEVIEW_WIDTH,    
                                      :ALIAS_WIDTH, :COMPUTER_WIDTH,:IP_WIDTH,:CONNECTION_WIDTH,:STATUS_WIDTH,:OPERATOR_OPERATIONS_CW,:OPERATOR_OPERATIONS_AP,:OPERATOR_OPERATIONS_BC,   
                                      :OPERATOR_OPERATIONS_BR, :OPERATOR_OPERATIONS_PM,CURRENT_DATE,91,CURRENT_DATE );    
                                      RET_VAL=1;   
                                      END   
                                      ELSE     
                                      BEGIN    
                                      RET_VAL=0;   
                                      END    
                                      SUSPEND;   
                                      END ;";

            return strQuery;
        }

        /// <summary>
        /// Replaces COPY_SET_SETTING_BC, which copies one category of settings, chosen by SETTING,
        /// from group SOURCE to group DESTINATION. SOURCE must be a GROUP_TABLE row of the given
        /// GROUP_TYPE. TEMP_GROUP_ID starts as NULL and stays NULL when nothing matches, and then
        /// the body skips everything, SUSPEND included, so a selecting caller gets no row at all.
        /// RET_VAL 1 appears only when the source was found.
        /// </summary>
        public string ALTER_COPY_SET_SETTING_BC()
        {
            // SETTING 1 copies internet schedules, timer, quota and warning settings; 2 URL allow
            // and block lists plus their flag; 3 application blocking, its SCH_TYPE 2 schedules
            // and flags; 4 ports; 6 download categories; 7 the group's GROUP_BROWSERLIST_TABLE
            // entries; 8 category filtering; 9 HTTPS mode; 10 safe search. Any other value, 5
            // included, copies nothing yet still returns RET_VAL 1. Branches that copy rows delete
            // the destination's rows first, except 6, so the destination ends up as a copy rather
            // than a merge.
            string strQuery =
                                  @"   ALTER PROCEDURE COPY_SET_SETTING_BC( SETTING INTEGER, SOURCE INTEGER,    
                            DESTINATION INTEGER, GROUP_TYPE INTEGER)RETURNS( RET_VAL INTEGER)    
                          AS    
                          DECLARE VARIABLE EXE_ID INTEGER;    
                          DECLARE VARIABLE URL_ID INTEGER;    
                          DECLARE VARIABLE DAILY_WEEKLY_MONTHLY SMALLINT;    
                          DECLARE VARIABLE DAILY_WEEKLY SMALLINT;    
                          DECLARE VARIABLE WEEKDAYS SMALLINT;    
                          DECLARE VARIABLE MONTHS SMALLINT;    
                          DECLARE VARIABLE SCH_TYPE SMALLINT;    
                          DECLARE VARIABLE SCHEDULER_TYPE SMALLINT;    
                          DECLARE VARIABLE INTERNET_STATE SMALLINT;    
                          DECLARE VARIABLE START_TIME TIME;    
                          DECLARE VARIABLE STOP_TIME TIME;    
                          DECLARE VARIABLE SCH_TIME TIME;    
                          DECLARE VARIABLE PORT_NUMBER INTEGER;    
                          DECLARE VARIABLE FILTER_TYPE INTEGER;    
                          DECLARE VARIABLE PORT_TYPE VARCHAR(30);    
                          DECLARE VARIABLE APPBLOCKER_MESSAGE VARCHAR(255);    
                          DECLARE VARIABLE BLOCKED_URL_MESSAGE VARCHAR(255);    
                          DECLARE VARIABLE AVOID_IMAGE_FILTER SMALLINT;    
                          DECLARE VARIABLE DISABLE_STYLE_FILTER SMALLINT;    
                          DECLARE VARIABLE BLOCK_DOWNLOADS SMALLINT;    
                          DECLARE VARIABLE BLOCK_AUDIO_DOWNLOADS SMALLINT;    
                          DECLARE VARIABLE BLOCK_VIDEO_DOWNLOADS SMALLINT;    
                          DECLARE VARIABLE ALWAYS_BLOCK_PORT SMALLINT;    
                          DECLARE VARIABLE DISABLE_APP_MESSAGE SMALLINT;    
                          DECLARE VARIABLE DISABLE_URL_MESSAGE SMALLINT;    
                          DECLARE VARIABLE EXE_NAME VARCHAR(100);    
                          DECLARE VARIABLE EXE_DESC VARCHAR(150);    
                          DECLARE VARIABLE TIMER_STARTTIME TIMESTAMP;    
                          DECLARE VARIABLE TIMER_PERIOD TIMESTAMP;    
                          DECLARE VARIABLE ENABLE_GROUP_SETTINGS SMALLINT;    
                          DECLARE VARIABLE PREV_SCHEDULE_TYPE INTEGER;    
                          DECLARE VARIABLE SCHEDULE_TYPE INTEGER;    
                          DECLARE VARIABLE TIMER_TYPE INTEGER;    
                          DECLARE VARIABLE ON_INTERNET SMALLINT;    
                          DECLARE VARIABLE RUN_STARTUP SMALLINT;    
                          DECLARE VARIABLE SHOW_SYSTEM_TRAY SMALLINT;    
                          DECLARE VARIABLE SET_INTERNET_ON SMALLINT;    
                          DECLARE VARIABLE PROTECT_CLIENT SMALLINT;    
                          DECLARE VARIABLE CLIENT_PASSWORD VARCHAR(20);    
                          DECLARE VARIABLE ENABLE_APP_BLOCKER SMALLINT;    
                          DECLARE VARIABLE DEVICE_LOCK INTEGER;    
                          DECLARE VARIABLE ENABLE SMALLINT;    
                          DECLARE VARIABLE TEMP_GROUP_ID INTEGER;    
                          DECLARE VARIABLE GROUP_SHT_MESSAGE VARCHAR(255);    
                          DECLARE VARIABLE GROUP_SHT_TIME INTEGER;    
                          DECLARE VARIABLE GROUP_DISPLAY_URL VARCHAR(200);    
                          DECLARE VARIABLE CUSTOM_SCHEDULE SMALLINT;    
                          DECLARE VARIABLE GROUP_SCHEDULER_ID INTEGER;    
                          DECLARE VARIABLE GROUP_SCHEDULER_ID2 INTEGER;    
                          DECLARE VARIABLE URL_FILTER_MESSAGE VARCHAR(255);    
                          DECLARE VARIABLE ENABLE_URL_MESSAGE SMALLINT;    
                          DECLARE VARIABLE REDIRECT_URL VARCHAR(255);    
                          DECLARE VARIABLE EXECOUNT INTEGER;    
                          DECLARE VARIABLE BROWSER_EXE_NAME VARCHAR(100);    
                          DECLARE VARIABLE BROWSER_EXE_DESC VARCHAR(150);    
                          DECLARE VARIABLE CATEGORY_COUNT INTEGER;    
                          DECLARE VARIABLE CATEGORY_ID INTEGER;    
                          DECLARE VARIABLE FILTER_STATUS SMALLINT;    
                          DECLARE VARIABLE QUOTA INTEGER;    
                          DECLARE VARIABLE QUOTA_MESSAGE VARCHAR(100);    
                          DECLARE VARIABLE QUOTA_SESSION INTEGER;    
                          DECLARE VARIABLE QUOTA_ON SMALLINT;    
                          DECLARE VARIABLE TEMP_QUOTA INTEGER;    
                          DECLARE VARIABLE USER_NOTIFICATION SMALLINT;    
                          DECLARE VARIABLE TEMP_QUOTA_DATE DATE;    
                          DECLARE VARIABLE NOTIFY_TIME INTEGER;    
                          DECLARE VARIABLE GROUP_CATEGORY_ID INTEGER;    
                          DECLARE VARIABLE ENABLE_CATEGORY_FILTER SMALLINT;    
                          DECLARE VARIABLE CATEGORY_FILTER_MESSAGE VARCHAR(255);    
                          DECLARE VARIABLE CF_MESSAGE_TYPE SMALLINT;    
                          DECLARE VARIABLE CF_REDIRECT_URL VARCHAR(255);    
                          DECLARE VARIABLE BLOCKED_CATEGORY_ID SMALLINT;    
                          DECLARE VARIABLE HTTPS_MODE SMALLINT;  
                          DECLARE VARIABLE SAFE_SEARCH SMALLINT;    
                          BEGIN    
                          RET_VAL = 0;    
                          SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID =:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :TEMP_GROUP_ID;    
                          IF (TEMP_GROUP_ID IS NOT NULL) THEN    
                          BEGIN    
                          /*  COPYING SETTINGS OF A GROUP TO DESTINATION GROUP*/    
                          /* FIRST DELETE THE EXISTING SETTINGS OF DESTINATION GROUP*/    
                          IF (SETTING = 1) THEN    
                          BEGIN    
                               /* COPY INTERNET SETTINGS */    
                               /* FIRST SCHEDULER  */    
                               DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION AND SCH_TYPE=1;    
                               FOR SELECT GROUP_SCHEDULER_ID, DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE  FROM GROUP_SCHEDULER_TABLE    
                               WHERE GROUP_ID = :SOURCE AND SCH_TYPE=1 INTO :GROUP_SCHEDULER_ID, :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME, :CUSTOM_SCHEDULE    
                               DO    
                               BEGIN    
                                  INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS,  MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE,GROUP_TYPE)    
                                  VALUES(:DAILY_WEEKLY_MONTHLY, :DESTINATION, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME, :CUSTOM_SCHEDULE,:GROUP_TYPE);    
                                  IF (CUSTOM_SCHEDULE = 1 OR CUSTOM_SCHEDULE = 2 ) THEN    
                                  BEGIN    
                                       /* COPY CUSTOM ALLOWED LIST SETTINGS*/    
                                       SELECT MAX(GROUP_SCHEDULER_ID) FROM GROUP_SCHEDULER_TABLE INTO :GROUP_SCHEDULER_ID2;    
                                       FOR SELECT URL_ID FROM CUSTOM_ALLOWEDLIST_TABLE WHERE GROUP_SCHEDULER_ID = :GROUP_SCHEDULER_ID INTO :URL_ID    
                                       DO BEGIN    
                                          INSERT INTO CUSTOM_ALLOWEDLIST_TABLE(GROUP_SCHEDULER_ID, URL_ID) VALUES(:GROUP_SCHEDULER_ID2, :URL_ID);    
                                       END    
                                       URL_ID = NULL;    
                                  END    
                                  ELSE IF(CUSTOM_SCHEDULE = 3) THEN    
                                  BEGIN    
                                       SELECT MAX(GROUP_SCHEDULER_ID) FROM GROUP_SCHEDULER_TABLE INTO :GROUP_SCHEDULER_ID2;    
                                       FOR SELECT CATEGORY_ID FROM CUSTOM_CATEGORY_BLKLIST_TABLE WHERE GROUP_SCHEDULER_ID = :GROUP_SCHEDULER_ID INTO :BLOCKED_CATEGORY_ID    
                                       DO BEGIN    
                                          INSERT INTO CUSTOM_CATEGORY_BLKLIST_TABLE(GROUP_SCHEDULER_ID, CATEGORY_ID) VALUES(:GROUP_SCHEDULER_ID2, :BLOCKED_CATEGORY_ID);    
                                       END    
                                       BLOCKED_CATEGORY_ID = NULL;    
                                  END    
                               END    
                               /* SECOND INTERNET SETTINGS */    
                               SELECT TIMER_STARTTIME, TIMER_PERIOD, PREV_SCHEDULE_TYPE, SCHEDULE_TYPE, TIMER_TYPE, INTERNET_ON,QUOTA,QUOTA_MESSAGE,QUOTA_SESSION,QUOTA_ON,TEMP_QUOTA,USER_NOTIFICATION,    
                               TEMP_QUOTA_DATE,NOTIFY_TIME FROM INTERNET_TABLE WHERE OBJECT_ID = :SOURCE AND OBJECT_TYPE=0    
                               INTO :TIMER_STARTTIME, :TIMER_PERIOD, :PREV_SCHEDULE_TYPE, :SCHEDULE_TYPE, :TIMER_TYPE, :ON_INTERNET,:QUOTA,:QUOTA_MESSAGE,:QUOTA_SESSION,:QUOTA_ON,:TEMP_QUOTA,:USER_NOTIFICATION,    
                               :TEMP_QUOTA_DATE,:NOTIFY_TIME;    
                               UPDATE INTERNET_TABLE SET TIMER_STARTTIME = :TIMER_STARTTIME, TIMER_PERIOD = :TIMER_PERIOD,    
                               PREV_SCHEDULE_TYPE = :PREV_SCHEDULE_TYPE, SCHEDULE_TYPE = :SCHEDULE_TYPE, TIMER_TYPE = :TIMER_TYPE, INTERNET_ON = :ON_INTERNET,QUOTA=:QUOTA,QUOTA_MESSAGE=:QUOTA_MESSAGE,QUOTA_SESSION=:QUOTA_SESSION,QUOTA_ON=:QUOTA_ON,TEMP_QUOTA=:TEMP_QUOTA,USER_NOTIFICATION=:USER_NOTIFICATION,    
                               TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE,NOTIFY_TIME=:NOTIFY_TIME  WHERE OBJECT_ID = :DESTINATION AND OBJECT_TYPE=0;    
                               SELECT ENABLE_GROUP_SETTINGS FROM GROUP_TABLE WHERE GROUP_ID=:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :ENABLE_GROUP_SETTINGS;    
                               UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=:ENABLE_GROUP_SETTINGS WHERE GROUP_ID=:DESTINATION AND GROUP_TYPE=:GROUP_TYPE;    
                                /*SET WARNING MESSAGES*/    
                                 SELECT URL_FILTER_MESSAGE,ENABLE_URL_MESSAGE,REDIRECT_URL FROM    
                                 GROUP_SETTINGS_TABLE WHERE GROUP_ID=:SOURCE INTO :URL_FILTER_MESSAGE, :ENABLE_URL_MESSAGE, :REDIRECT_URL;    
                                 UPDATE GROUP_SETTINGS_TABLE SET URL_FILTER_MESSAGE = :URL_FILTER_MESSAGE, ENABLE_URL_MESSAGE = :ENABLE_URL_MESSAGE,    
                                 REDIRECT_URL = :REDIRECT_URL WHERE GROUP_ID = :DESTINATION;    
                               END    
                          IF (SETTING = 2) THEN    
                          BEGIN    
                               /* COPY URL FILTER */    
                               DELETE  FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = :DESTINATION;    
                               DELETE  FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = :DESTINATION;    
                               FOR SELECT URL_ID FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = :SOURCE INTO :URL_ID    
                               DO    
                               BEGIN    
                                  INSERT INTO GROUP_WHITELIST_TABLE(GROUP_ID, URL_ID)VALUES(:DESTINATION, :URL_ID);    
                               END    
                               FOR SELECT URL_ID FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = :SOURCE INTO :URL_ID    
                               DO    
                               BEGIN    
                                  INSERT INTO GROUP_BLACKLIST_TABLE(GROUP_ID, URL_ID)VALUES(:DESTINATION, :URL_ID);    
                               END    
                               /* ENABLE BIT  URL*/    
                               SELECT ENABLE_URL_FILTER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;    
                               UPDATE GROUP_SETTINGS_TABLE SET ENABLE_URL_FILTER = :ENABLE WHERE GROUP_ID = :DESTINATION;    
                          END    
                          IF (SETTING = 3) THEN    
                          BEGIN    
                               /* COPY APP BLOCKER */    
                               DELETE  FROM GROUP_EXE_TABLE WHERE GROUP_ID = :DESTINATION;    
                               FOR SELECT EXE_ID FROM GROUP_EXE_TABLE WHERE GROUP_ID = :SOURCE INTO :EXE_ID    
                               DO    
                               BEGIN    
                                  INSERT INTO GROUP_EXE_TABLE(GROUP_ID, EXE_ID)VALUES(:DESTINATION, :EXE_ID);    
                               END    
                                /* ENABLE BIT APP  */    
                               SELECT ENABLE_APP_BLOCKER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;    
                               UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_BLOCKER = :ENABLE WHERE GROUP_ID = :DESTINATION;    
                               /* APP BLOCKER SCHEDULER */    
                                DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION AND SCH_TYPE=2;    
                               FOR SELECT DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME  FROM GROUP_SCHEDULER_TABLE    
                               WHERE GROUP_ID = :SOURCE AND SCH_TYPE=2 INTO :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME    
                               DO    
                               BEGIN    
                                  INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS,  MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME,GROUP_TYPE)    
                                  VALUES(:DAILY_WEEKLY_MONTHLY, :DESTINATION, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME,:GROUP_TYPE);    
                               END    
                                 /* ENABLE BIT APP SCH */    
                              SELECT ENABLE_APP_SCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;    
                               UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_SCH = :ENABLE WHERE GROUP_ID = :DESTINATION;    
                          END    
                          IF (SETTING=4) THEN    
                          BEGIN    
                          /* PORTS SETTINGS */    
                               DELETE FROM GROUP_PORT_TABLE WHERE GROUP_ID = :DESTINATION;    
                               FOR SELECT PORT_NUMBER, FILTER_TYPE, PORT_TYPE  FROM GROUP_PORT_TABLE WHERE GROUP_ID = :SOURCE INTO :PORT_NUMBER, :FILTER_TYPE, :PORT_TYPE    
                               DO    
                               BEGIN    
                                  INSERT INTO GROUP_PORT_TABLE(GROUP_ID, PORT_NUMBER, FILTER_TYPE, PORT_TYPE)VALUES(:DESTINATION, :PORT_NUMBER, :FILTER_TYPE, :PORT_TYPE);    
                               END    
                          END    
                          IF (SETTING=6) THEN    
                          BEGIN    
                          /*DOWNLOAD FILTER SETTINGS */    
                           FOR SELECT CATEGORY_ID,FILTER_STATUS FROM GROUP_CATEGORY_TABLE WHERE GROUP_ID=:SOURCE INTO :CATEGORY_ID,:FILTER_STATUS    
                          DO    
                          BEGIN    
                                SELECT COUNT(CATEGORY_ID) FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:DESTINATION INTO :CATEGORY_COUNT;    
                                 IF (CATEGORY_COUNT=0) THEN    
                                 /*INSERT THE DETAILS*/    
                                 BEGIN    
                                  INSERT INTO GROUP_CATEGORY_TABLE (CATEGORY_ID,GROUP_ID,FILTER_STATUS) VALUES (:CATEGORY_ID,:DESTINATION,:FILTER_STATUS);    
                                 END    
                                 ELSE    
                                 /*UPDATE THE DETAILS*/    
                                 BEGIN    
                                  UPDATE GROUP_CATEGORY_TABLE  SET FILTER_STATUS=:FILTER_STATUS WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:DESTINATION;    
                                 END    
                                 END    
                          END    
                          IF (SETTING=7) THEN    
                          BEGIN    
                            /*SET BROWESERLIST APPLICATION SETTINGS*/    
                                 DELETE FROM GROUP_BROWSERLIST_TABLE WHERE (GROUP_ID = :DESTINATION);    
                                 FOR SELECT  EXE_NAME,EXE_DESC FROM GROUP_BROWSERLIST_TABLE WHERE    
                                   GROUP_ID=:SOURCE INTO :BROWSER_EXE_NAME,:BROWSER_EXE_DESC    
                                 DO    
                                 BEGIN    
                                  SELECT COUNT(EXE_ID) FROM GROUP_BROWSERLIST_TABLE WHERE GROUP_ID = :DESTINATION AND EXE_NAME = :BROWSER_EXE_NAME INTO :EXECOUNT;    
                                IF (EXECOUNT=0) THEN    
                                BEGIN    
                                  INSERT INTO GROUP_BROWSERLIST_TABLE (EXE_NAME, EXE_DESC,GROUP_ID ) VALUES (:BROWSER_EXE_NAME, :BROWSER_EXE_DESC, :DESTINATION);    
                                END    
                                END    
                          END    
                          IF (SETTING=8) THEN    
                          BEGIN    
                            /*SET CATEGORY FILTER SETTINGS*/    
                                 DELETE FROM GROUP_URL_CATEGORY_TABLE_BC WHERE (GROUP_ID = :DESTINATION);    
                                 SELECT  CATEGORY_ENABLE,CATEGORY_FILTER_MESSAGE,CF_MESSAGE_TYPE,CF_REDIRECT_URL FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE    
                                 INTO :ENABLE_CATEGORY_FILTER,:CATEGORY_FILTER_MESSAGE,:CF_MESSAGE_TYPE,:CF_REDIRECT_URL;    
                                 UPDATE GROUP_SETTINGS_TABLE SET  CATEGORY_ENABLE=:ENABLE_CATEGORY_FILTER, CATEGORY_FILTER_MESSAGE = :CATEGORY_FILTER_MESSAGE,    
                                 	CF_MESSAGE_TYPE = :CF_MESSAGE_TYPE, CF_REDIRECT_URL = :CF_REDIRECT_URL WHERE GROUP_ID=:DESTINATION;    
                                 FOR SELECT CATEGORY_ID FROM GROUP_URL_CATEGORY_TABLE_BC WHERE GROUP_ID=:SOURCE INTO :GROUP_CATEGORY_ID    
                                    DO    
                                    BEGIN    
                                      INSERT INTO GROUP_URL_CATEGORY_TABLE_BC (CATEGORY_ID,GROUP_ID) VALUES (:GROUP_CATEGORY_ID,:DESTINATION);    
                                    END    
                          END    
                          IF (SETTING=9) THEN    
                          BEGIN    
                            	/*SET HTTPS FILTER SETTINGS*/    
                                 SELECT  HTTPS_FILTER_MODE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :HTTPS_MODE;    
                                 UPDATE GROUP_SETTINGS_TABLE SET  HTTPS_FILTER_MODE=:HTTPS_MODE WHERE GROUP_ID=:DESTINATION;    
                          END   
                          IF (SETTING=10) THEN    
                          BEGIN    
                            	/*SET SAFE SEARCH SETTINGS*/    
                                 SELECT  SAFE_SEARCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :SAFE_SEARCH;    
                                 UPDATE GROUP_SETTINGS_TABLE SET  SAFE_SEARCH=:SAFE_SEARCH WHERE GROUP_ID=:DESTINATION;    
                          END    
                          RET_VAL = 1;    
                          SUSPEND;    
                          END    
                          END ; ";

            // In setting 1, each new scheduler row's id is taken as MAX(GROUP_SCHEDULER_ID) right
            // after its insert, and that id receives the old row's CUSTOM_ALLOWEDLIST_TABLE rows
            // (CUSTOM_SCHEDULE 1 or 2) or CUSTOM_CATEGORY_BLKLIST_TABLE rows (3). Setting 6
            // inserts categories the destination lacks and updates FILTER_STATUS on the rest,
            // leaving destination-only categories alone. Setting 7 clears the destination, then
            // copies names while skipping any already copied, so two source rows named 'x.exe'
            // give one destination row.
            return strQuery;
        }

        /// <summary>
        /// Seeds DEFAULT_BROWSER_LIST_TABLE with 36 rows, BID 1 to 36, inside one EXECUTE BLOCK.
        /// The block is a single statement, so if any INSERT fails, none of its rows stay. The
        /// table has no key to stop a second run from adding every row again, so the block should
        /// run once, right after the table is created.
        /// </summary>
        public string SP_INSERT_DEFAULT_BROWSER_LIST_TABLE()
        {
            // The VALUES lists name no columns and rely on the column order BID, EXE_NAME,
            // EXE_DESC. Case in EXE_NAME does not matter to BROWSER_GET_EXE_NAME_EXIST_BC, which
            // compares through UPPER, but it does matter to the UNION in
            // GROUP_BROWSERLIST_GET_EXE_NAMES.
            string strQuery =
                  @" EXECUTE BLOCK AS  
 BEGIN 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (1,'Chrome.exe', 'Google Chrome'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (2,'Firefox.exe', 'Mozilla Firefox'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (3,'Iexplore.exe', 'Microsoft Internet Explorer'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (4,'Microsoftedge.exe', 'Microsoft Edge Content Process'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (5,'Microsoftedgecp.exe', 'Microsoft Edge Content Process '); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (6,'Microsoftedge.exe.mui', 'Microsoft Edge Content Process '); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (7,'Microsoftedgecp.exe.mui', 'Microsoft Edge Content Process'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (8,'Arora.exe', 'Arora Browser'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (9,'Avant.exe', 'Avant Browser'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (10,'Epic.exe', 'Epic Privacy Browser'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (11,'Greenbrowser.exe', 'GreenBrowser Application'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (12,'K-meleon.exe', 'K-Meleon'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (13,'Luna.exe', 'NODLunaS'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (14,'Maxthon3.exe', 'Maxthon Browser'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (15,'Navigator.exe', 'Navigator'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (16,'Opera.exe', 'Opera Browser'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (17,'Qupzilla.exe', 'Qupzilla'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (18,'Rockmelt.exe', 'Rockmelt'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (19,'Safari.exe', 'Safari'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (20,'Seamonkey.exe', 'SeaMonkey'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (21,'Slimbrowser.exe', 'Slimbrowser'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (22,'Sleipnir.exe', 'Sleipnir'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (23,'Threeteeth.exe', 'Threeteeth'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (24,'Torch.exe', 'Torch'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (25,'Ttraveler.exe', 'Tencent Traveler'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (26,'Webbie3.exe', 'Webbie3'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (27,'Ybrowser.exe', 'Yahoo! Browser'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (28,'Outlook.exe', 'Microsoft Outlook'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (29,'Outlook.exe.mui', 'Microsoft Outlook'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (30,'Webkit2webprocess.exe', 'Webkit2webproces'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (31,'Excel.exe', 'Microsoft Excel'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (32,'Powerpnt.exe', 'Microsoft PowerPoint'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (33,'Onenote.exe', 'OneNote'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (34,'Winword.exe', 'Microsoft Word'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (35,'Msaccess.exe', 'Microsoft Access'); 
 INSERT INTO DEFAULT_BROWSER_LIST_TABLE  VALUES (36,'Mspub.exe', 'Microsoft Publisher'); 
 END ;";
            return strQuery;
        }

        /// <summary>
        /// Drops the primary key of CATEGORY_RPT_TABLE by reading its name from
        /// RDB$RELATION_CONSTRAINTS and pasting it into an ALTER TABLE run through EXECUTE
        /// STATEMENT. C is declared CHAR(31), so the fetched name is padded with spaces, and TRIM
        /// removes them before concatenation. When the table has no primary key, C stays NULL and
        /// the block does nothing, so running it twice raises no error.
        /// </summary>
        public string SP_DROP_CONSTRAINT_CATEGORY_RPT_TABLE()
        {
            // INTEG_227 was the name Firebird gave the table's primary key in one database; the
            // name is looked up, since another database numbers its constraints otherwise.
            string strQuery = @"EXECUTE BLOCK AS DECLARE VARIABLE C CHAR(31); BEGIN
 SELECT RDB$CONSTRAINT_NAME FROM RDB$RELATION_CONSTRAINTS WHERE RDB$RELATION_NAME = 'CATEGORY_RPT_TABLE' AND RDB$CONSTRAINT_TYPE = 'PRIMARY KEY' INTO :C;
 IF (C IS NOT NULL) THEN EXECUTE STATEMENT 'ALTER TABLE CATEGORY_RPT_TABLE DROP CONSTRAINT ' || TRIM(C);
END";
            return strQuery;
        }

        /// <summary>
        /// Creates a before-insert trigger on CATEGORY_TABLE that adds a CATEGORY_RPT_TABLE row,
        /// with DEFAULT_GRADE and CUSTOM_GRADE both 2, for a category id CATEGORY_TABLE does not
        /// yet hold. CATEGORY_NAME is copied from the new row.
        /// </summary>
        public string CREATE_TRIGGER_CATEGORY_RPT_TABLE_BI()
        {
            // The trigger fires before the row is stored, so the new row is not yet counted.
            // Inserting id 7 into a CATEGORY_TABLE with no id 7 gives CNTR 0 and one report row.
            // Inserting a second id 7 gives CNTR 1 and no report row.
            string strQuery =
                  @" CREATE TRIGGER CATEGORY_RPT_TABLE_BI FOR CATEGORY_TABLE 
 ACTIVE BEFORE INSERT 
 POSITION 0 
 AS 
 DECLARE VARIABLE CNTR INTEGER DEFAULT 0; 
 BEGIN 
  CNTR=(SELECT COUNT(CATEGORY_ID) FROM CATEGORY_TABLE WHERE CATEGORY_ID=NEW.CATEGORY_ID); 
  IF(CNTR=0) THEN 
  BEGIN 
  INSERT INTO CATEGORY_RPT_TABLE (CATEGORY_ID,CATEGORY_NAME,DEFAULT_GRADE,CUSTOM_GRADE)  
  VALUES(NEW.CATEGORY_ID,NEW.CATEGORY_NAME, 2,2); 
  END 
 END; ";
            return strQuery;
        }

        /// <summary>
        /// Moves one computer or one user into a group, with DEVICE_ID holding whichever id
        /// applies. SEL_TYPE 0 updates COMPUTER_TABLE by COMPUTER_ID, and 1 updates USER_TABLE by
        /// USER_ID. Any other SEL_TYPE, or an id that matches no row, changes nothing and raises no
        /// error.
        /// </summary>
        public string SP_CREATE_MOVECOMPUTERTOGROUP()
        {
            string strQuery =
                  @" CREATE PROCEDURE MOVECOMPUTERTOGROUP( 
   GROUP_ID INTEGER, 
   DEVICE_ID INTEGER, 
   SEL_TYPE SMALLINT) 
 AS 
 BEGIN 
 IF(SEL_TYPE=0) THEN 
 BEGIN 
 UPDATE COMPUTER_TABLE SET GROUP_ID=:GROUP_ID WHERE COMPUTER_ID=:DEVICE_ID; 
 END 
 ELSE IF (SEL_TYPE=1) THEN 
 BEGIN 
 UPDATE USER_TABLE SET GROUP_ID=:GROUP_ID WHERE USER_ID=:DEVICE_ID; 
 END 
 END; ";
            return strQuery;
        }

        /// <summary>
        /// Lists the groups of one GROUP_TYPE except the group EXCLUDE_ID, one row per group and in
        /// no set order.
        /// </summary>
        public string SP_CREATE_LIST_GROUPNAME()
        {
            // A NULL EXCLUDE_ID makes GROUP_ID <> NULL unknown for every row, so nothing is
            // returned. To list every group of the type, pass an id that matches no group.
            string strQuery =
                  @" CREATE PROCEDURE LIST_GROUPNAME( 
   SEL_TYPE SMALLINT, 
   EXCLUDE_ID INTEGER) 
 RETURNS( 
   GROUP_NAME VARCHAR(100), 
   GROUP_ID INTEGER) 
 AS 
 BEGIN 
 FOR SELECT GROUP_NAME, GROUP_ID FROM GROUP_TABLE WHERE GROUP_TYPE=:SEL_TYPE AND GROUP_ID<> :EXCLUDE_ID INTO :GROUP_NAME, :GROUP_ID 
 DO 
 BEGIN 
 SUSPEND; 
 END 
 END; ";
            return strQuery;
        }

        /// <summary>
        /// Adds SOCIALMEDIA_TYPE to report profiles. The DEFAULT 0 gives existing rows a value
        /// under NOT NULL. PROFILE_DETAILS_PUT_BR and PROFILE_GET_DETAILS_BR both name this column,
        /// so it must be added before they are replaced.
        /// </summary>
        public string SP_ALTER_TABLE_PROFILE_DETAILS_TABLE()
        {
            string strQuery =
                    @"ALTER TABLE PROFILE_DETAILS_TABLE ADD SOCIALMEDIA_TYPE SMALLINT DEFAULT 0 NOT NULL; ";
            return strQuery;
        }

        /// <summary>
        /// Saves a report profile, inserting when PROFILE_ID has no row and updating otherwise.
        /// PROF_ID is set to 0 first, because a singleton SELECT that finds no row leaves its
        /// target unchanged, and the test on 0 then tells insert from update. Idle time is stored
        /// multiplied by 60, so IDLE_TIME 5 is stored as 300. NDAYS, OUTPUT_FORMAT and
        /// SOCIALMEDIA_TYPE default to 0, so a caller may leave those trailing arguments out.
        /// </summary>
        public string SP_ALTER_PROFILE_DETAILS_PUT_BR()
        {
            // The parameters IDLE_TIME and TIME_SPAN are written to the columns IDLETIME and
            // TIMESPAN, so both spellings appear. The UPDATE matches on PROF_ID, the id the lookup
            // found.
            string strQuery =
                @" CREATE OR ALTER PROCEDURE PROFILE_DETAILS_PUT_BR( 
   PROFILE_ID INTEGER, 
   REPORT_TYPE SMALLINT, 
   TOP_COUNT INTEGER, 
   REPORT_MODE SMALLINT, 
   SORT_BY SMALLINT, 
   ORDER_TYPE SMALLINT, 
   IDLE_TIME_STATUS SMALLINT, 
   DISPLAY_IDLETIME_URLS SMALLINT, 
   IDLE_TIME INTEGER, 
   REPORT_PERIOD SMALLINT, 
   START_DATE DATE, 
   END_DATE DATE, 
   TIME_SPAN VARCHAR(255), 
   SPECIFIC_URL_TYPE SMALLINT, 
   OMIT_DATA SMALLINT, 
   CATEGORY_TYPE SMALLINT, 
   NDAYS INTEGER DEFAULT 0, 
   OUTPUT_FORMAT SMALLINT DEFAULT 0, 
   SOCIALMEDIA_TYPE SMALLINT DEFAULT 0) 
 AS 
 DECLARE VARIABLE PROF_ID INTEGER; 
 BEGIN  
    /* Procedure body */  
    PROF_ID = 0;  
    SELECT PROFILE_ID FROM PROFILE_DETAILS_TABLE WHERE PROFILE_ID = :PROFILE_ID INTO :PROF_ID;  
     IF (PROF_ID = 0) THEN  
    BEGIN  
         INSERT INTO PROFILE_DETAILS_TABLE (PROFILE_ID, REPORT_TYPE, TOP_COUNT,REPORT_MODE,  SORT_BY, ORDER_TYPE, IDLE_TIME_STATUS,  
         DISPLAY_IDLETIME_URLS,IDLETIME, REPORT_PERIOD, START_DATE, END_DATE, TIMESPAN,SPECIFIC_URL_TYPE,OMIT_DATA,CATEGORY_TYPE,NDAYS,OUTPUT_FORMAT, SOCIALMEDIA_TYPE) VALUES (:PROFILE_ID, :REPORT_TYPE, :TOP_COUNT,:REPORT_MODE,  
         :SORT_BY, :ORDER_TYPE, :IDLE_TIME_STATUS,:DISPLAY_IDLETIME_URLS, :IDLE_TIME * 60, :REPORT_PERIOD, :START_DATE, :END_DATE, :TIME_SPAN,:SPECIFIC_URL_TYPE,:OMIT_DATA,:CATEGORY_TYPE,:NDAYS,:OUTPUT_FORMAT,:SOCIALMEDIA_TYPE);  
    END  
    ELSE  
    BEGIN  
         UPDATE PROFILE_DETAILS_TABLE SET REPORT_TYPE = :REPORT_TYPE, TOP_COUNT = :TOP_COUNT,  
         REPORT_MODE=:REPORT_MODE,SORT_BY = :SORT_BY, ORDER_TYPE = :ORDER_TYPE, IDLE_TIME_STATUS = :IDLE_TIME_STATUS,  
         DISPLAY_IDLETIME_URLS= :DISPLAY_IDLETIME_URLS,IDLETIME = :IDLE_TIME * 60,  
         REPORT_PERIOD = :REPORT_PERIOD, START_DATE = :START_DATE, END_DATE = :END_DATE, TIMESPAN = :TIME_SPAN, SPECIFIC_URL_TYPE=:SPECIFIC_URL_TYPE,OMIT_DATA=:OMIT_DATA,CATEGORY_TYPE=:CATEGORY_TYPE, NDAYS=:NDAYS,OUTPUT_FORMAT=:OUTPUT_FORMAT ,SOCIALMEDIA_TYPE=:SOCIALMEDIA_TYPE 
         WHERE PROFILE_ID = :PROF_ID;  
    END  
    SUSPEND;  
  END; ";

            return strQuery;
        }

        /// <summary>
        /// Reads a profile back and divides the stored idle time by 60, giving the caller the value
        /// PROFILE_DETAILS_PUT_BR received: a stored 300 returns 5. An unknown PROFILE_ID yields no
        /// row, because the only SUSPEND is inside the FOR loop.
        /// </summary>
        public string SP_ALTER_PROFILE_GET_DETAILS_BR()
        {
            // FOR SELECT ... INTO assigns by position, so the select list, the INTO list and
            // RETURNS must keep the same order. A column added to one of them needs the same place
            // in the other two.
            string strQuery =
                  @"  CREATE OR ALTER PROCEDURE PROFILE_GET_DETAILS_BR( 
   PROFILE_ID INTEGER) 
 RETURNS( 
   REPORT_TYPE SMALLINT, 
   TOP_COUNT INTEGER, 
   REPORT_MODE SMALLINT, 
   SORT_BY SMALLINT, 
   ORDER_TYPE SMALLINT, 
   IDLE_TIME_STATUS SMALLINT, 
   DISPLAY_IDLETIME_URLS SMALLINT, 
   IDLE_TIME INTEGER, 
   REPORT_PERIOD SMALLINT, 
   START_DATE DATE, 
   END_DATE DATE, 
   TIME_SPAN VARCHAR(255), 
   SPECIFIC_URL_TYPE SMALLINT, 
   OMIT_DATA SMALLINT, 
   CATEGORY_TYPE SMALLINT, 
   NDAYS INTEGER, 
   OUTPUT_FORMAT SMALLINT, 
   SOCIALMEDIA_TYPE SMALLINT) 
 AS 
 BEGIN  
    /* Procedure body */  
    FOR SELECT  
    REPORT_TYPE,  
    TOP_COUNT,  
    REPORT_MODE,  
    SORT_BY,  
    ORDER_TYPE,  
    IDLE_TIME_STATUS,  
    DISPLAY_IDLETIME_URLS,  
    IDLETIME / 60,  
    REPORT_PERIOD,  
    START_DATE,  
    END_DATE,  
    TIMESPAN,  
    SPECIFIC_URL_TYPE,  
    OMIT_DATA,  
    CATEGORY_TYPE,  
    NDAYS,  
    OUTPUT_FORMAT, 
    SOCIALMEDIA_TYPE 
  FROM  
    PROFILE_DETAILS_TABLE WHERE PROFILE_ID = :PROFILE_ID INTO  
    :REPORT_TYPE,  
    :TOP_COUNT,  
    :REPORT_MODE,  
    :SORT_BY,  
    :ORDER_TYPE,  
    :IDLE_TIME_STATUS,  
    :DISPLAY_IDLETIME_URLS,  
    :IDLE_TIME,  
    :REPORT_PERIOD,  
    :START_DATE,  
    :END_DATE,  
    :TIME_SPAN,  
    :SPECIFIC_URL_TYPE,  
    :OMIT_DATA,  
    :CATEGORY_TYPE,  
    :NDAYS,  
    :OUTPUT_FORMAT, 
    :SOCIALMEDIA_TYPE 
    DO  
    BEGIN  
         SUSPEND;  
    END  
  END; ";

            return strQuery;
        }

        /// <summary>
        /// Creates the per-computer social-domain report. It first selects computers and users from
        /// GROUP_PC_VIEW_BR, with STRCONDITION appended after the COMPUTER_USER_ID &gt; 0 test. For
        /// each of them it builds and runs a second query over URL_LOG_TABLE, grouped by DOMAIN_URL
        /// and visit date, with session and active time summed. Each inner row is emitted along
        /// with the outer row's group, computer, alias and user name. Only log rows with
        /// ACTIVE_PERIOD above 0 and CATEGORY_IDS matching LIKE '%68%' take part.
        /// </summary>
        public string SP_CREATE_SP_SOCIAL_DOMAIN_PCMODE_BR()
        {
            // Exclusion applies only when SETTINGS_TABLE enables it and EXCLUDE_TABLE has rows;
            // otherwise URL_COUNT is forced to 0 and no exclusion subquery is added. The idle
            // limit is added only for IDLE_TIME_STATUS 1 with DISPLAY_IDLETIME_URLS 0: IDLE_TIME
            // 300 gives ' AND SESSION_PERIOD < 300'. Day fragments combine with OR, Monday to
            // Saturday and then Sunday. A NULL or empty STRRANGE is turned into '', since
            // concatenating NULL would make the whole query text NULL.
            string strQuery =
                   @" CREATE PROCEDURE SP_SOCIAL_DOMAIN_PCMODE_BR( 
   STRCONDITION VARCHAR(31000), 
   STRSUBCONDITION VARCHAR(23200), 
   STRRANGE VARCHAR(2000), 
   INTSORT INTEGER, 
   STRSORT VARCHAR(5), 
   STRSUNDAY VARCHAR(1300), 
   STRMONDAY VARCHAR(1300), 
   STRTUESDAY VARCHAR(1300), 
   STRWEDNESDAY VARCHAR(1300), 
   STRTHURSDAY VARCHAR(1300), 
   STRFRIDAY VARCHAR(1300), 
   STRSATURDAY VARCHAR(1300), 
   IDLE_TIME_STATUS SMALLINT, 
   DISPLAY_IDLETIME_URLS SMALLINT, 
   IDLE_TIME INTEGER, 
   OMIT_DATA SMALLINT) 
 RETURNS( 
   COMPUTERGROUPNAME VARCHAR(100), 
   COMPUTERNAME VARCHAR(63), 
   USERNAME VARCHAR(63), 
   COMPUTER_ALIAS VARCHAR(63), 
   DOMAINURL VARCHAR(300), 
   VISITEDTIME TIMESTAMP, 
   SESSIONPERIOD INTEGER, 
   ACTIVETIME BIGINT) 
 AS 
 DECLARE VARIABLE URL_COUNT INTEGER; 
 DECLARE VARIABLE COMPUTERID INTEGER; 
 DECLARE VARIABLE STRSOCIALCAT VARCHAR(32000); 
 DECLARE VARIABLE STRTIME VARCHAR(10000); 
 DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); 
 DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; 
 DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); 
 DECLARE VARIABLE DISPLAY_IDLE_TIME SMALLINT; 
 DECLARE VARIABLE STR VARCHAR(15000); 
 BEGIN  
        URL_COUNT = 0;  
        ENABLE_EXCLUDE_LST = 0;  
        STRTIME = '';  
        STRURLTIMEOUT='';  
        STR_EXCLUDE='';   
         /* EXCLUDE LIST */  
        SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  
        SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  
        IF (ENABLE_EXCLUDE_LST = 0) THEN  
        BEGIN  
             URL_COUNT = 0;  
        END  
        STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  
        STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  
        STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  
        STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  
        STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  
        STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  
        STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  
        IF (URL_COUNT > 0) THEN  
          BEGIN  
              STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  
          END  
          IF (IDLE_TIME_STATUS = 1) THEN  
          BEGIN  
           IF(DISPLAY_IDLETIME_URLS = 0) THEN  
           BEGIN  
             STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;  
           END  
          END  
          IF(STRRANGE IS NULL OR CHARACTER_LENGTH(STRRANGE)<=0) THEN  
          BEGIN  
          STRRANGE='';  
          END  
          IF(STRURLTIMEOUT IS NULL OR CHARACTER_LENGTH(STRURLTIMEOUT)<=0) THEN  
          BEGIN  
          STRURLTIMEOUT='';  
          END  
           STR= 'SELECT GROUP_NAME AS COMPUTERGROUPNAME, COMPUTER_NAME AS COMPUTERNAME, COMPUTER_ALIAS,COMPUTER_USER_ID, USER_NAME FROM GROUP_PC_VIEW_BR GV '  
           || 'WHERE GV.COMPUTER_USER_ID >0  ' || :STRCONDITION  
           || ' ORDER BY 1';  
           FOR EXECUTE STATEMENT (STR) INTO :COMPUTERGROUPNAME,:COMPUTERNAME,:COMPUTER_ALIAS,:COMPUTERID,:USERNAME  
           DO  
           BEGIN  
        IF(OMIT_DATA=0) THEN  
        BEGIN  
        /* DO NOT OMIT USERS WITH NO DATA*/   
          IF (STRTIME <> '') THEN  
          BEGIN           
            STRSOCIALCAT ='SELECT ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE), SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD) '    
                   || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '    
                   || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||COMPUTERID                     
                   || 'AND ULT.ACTIVE_PERIOD>0 '                    
                   || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''  
                   || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT  || STR_EXCLUDE     
                   || :STRSUBCONDITION  
                   || 'GROUP BY ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE)';   
           END  
           ELSE IF (STRTIME = '') THEN  
          BEGIN   
                   STRSOCIALCAT =  'SELECT ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE), SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD) '  
                   || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '     
                   || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||COMPUTERID     
                   || 'AND ULT.ACTIVE_PERIOD>0 '                  
                   || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''  
                   || :STRRANGE || :STRURLTIMEOUT      
                   || STR_EXCLUDE || :STRSUBCONDITION  
                   || 'GROUP BY ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE)';                   
           END  
           END  
         ELSE IF(OMIT_DATA=1) THEN  
        BEGIN  
        /*OMIT USERS WITH NO DATA*/  
             STRSOCIALCAT =  'SELECT ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE), SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD) '     
                 || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '     
                 || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||COMPUTERID     
                 || 'AND ULT.ACTIVE_PERIOD>0 '                 
                 || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''  
                 || :STRRANGE || :STRURLTIMEOUT  || :STRSUBCONDITION;  
               IF (STRTIME <> '') THEN  
              BEGIN  
                   STRSOCIALCAT = STRSOCIALCAT || ' AND(' || STRTIME || ')';  
              END  
              IF (URL_COUNT > 0) THEN  
              BEGIN  
                  STRSOCIALCAT = STRSOCIALCAT || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  
              END  
               /* URL TIMEOUT */  
              /*IF (IDLE_TIME_STATUS = 1) THEN  
              BEGIN  
               IF(DISPLAY_IDLETIME_URLS = 0) THEN  
               BEGIN  
                 STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  
               END  
              END*/  
              STRSOCIALCAT=STRSOCIALCAT || 'GROUP BY ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE) HAVING COUNT(ULT.URL)>0';                   
        END  
        STRSOCIALCAT = STRSOCIALCAT ||' ORDER BY ' || :INTSORT || ' ' || :STRSORT;  
        FOR EXECUTE STATEMENT (STRSOCIALCAT) INTO      
       :DOMAINURL,  
       :VISITEDTIME,   
       :SESSIONPERIOD,            
       :ACTIVETIME        
        DO  
        BEGIN     
         SUSPEND;  
        END  
    END  
   END; ";

            // Every filter is part of the LEFT JOIN's ON clause, with no WHERE, so filters limit
            // which log rows join rather than removing view rows, and STRRANGE and STRSUBCONDITION
            // must start with a connective. With OMIT_DATA 0, unmatched view rows come back with
            // NULL domain and sums. OMIT_DATA 1 adds HAVING COUNT(ULT.URL) > 0, and since COUNT
            // skips NULLs, those groups drop out. INTSORT is a position from 1 to 4 in the inner
            // select, so INTSORT 3 with 'DESC' sorts by summed session time, highest first.
            return strQuery;
        }

        /// <summary>
        /// Builds the same report keyed by user. The outer query reads GROUP_USER_VIEW_BR rows with
        /// USER_ID above 0 plus STRCONDITION, and each user's COMPUTER_USER_ID drives the inner
        /// URL_LOG_TABLE query. Output carries only the user's group and name, with no computer or
        /// alias columns. The method name ends in USER_BR, while the procedure it creates is
        /// SP_SOCIAL_DOMAIN_USERMODE_BR.
        /// </summary>
        public string SP_CREATE_SP_SOCIAL_DOMAIN_USER_BR()
        {
            // Filters are built exactly as in SP_SOCIAL_DOMAIN_PCMODE_BR: exclusion only when
            // enabled and the table is non-empty, the idle limit only for status 1 with display 0,
            // and a NULL or empty STRRANGE turned into ''. Plain CREATE PROCEDURE fails when the
            // procedure already exists, so this statement, like the per-computer one, runs once
            // per database.
            string strQuery =
                   @"   CREATE PROCEDURE SP_SOCIAL_DOMAIN_USERMODE_BR( 
   STRCONDITION VARCHAR(31000), 
   STRSUBCONDITION VARCHAR(23200), 
   STRRANGE VARCHAR(2000), 
   INTSORT INTEGER, 
   STRSORT VARCHAR(5), 
   STRSUNDAY VARCHAR(1300), 
   STRMONDAY VARCHAR(1300), 
   STRTUESDAY VARCHAR(1300), 
   STRWEDNESDAY VARCHAR(1300), 
   STRTHURSDAY VARCHAR(1300), 
   STRFRIDAY VARCHAR(1300), 
   STRSATURDAY VARCHAR(1300), 
   IDLE_TIME_STATUS SMALLINT, 
   DISPLAY_IDLETIME_URLS SMALLINT, 
   IDLE_TIME INTEGER, 
   OMIT_DATA SMALLINT) 
 RETURNS( 
   USERGROUPNAME VARCHAR(100), 
   USERNAME VARCHAR(63), 
   DOMAINURL VARCHAR(300), 
   VISITEDTIME TIMESTAMP, 
   SESSIONPERIOD INTEGER, 
   ACTIVETIME BIGINT) 
 AS 
 DECLARE VARIABLE URL_COUNT INTEGER; 
 DECLARE VARIABLE USERID INTEGER; 
 DECLARE VARIABLE STRSOCIALCAT VARCHAR(32000); 
 DECLARE VARIABLE STRTIME VARCHAR(10000); 
 DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); 
 DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; 
 DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); 
 DECLARE VARIABLE DISPLAY_IDLE_TIME SMALLINT; 
 DECLARE VARIABLE STR VARCHAR(15000); 
 BEGIN   
         URL_COUNT = 0;   
         ENABLE_EXCLUDE_LST = 0;   
         STRTIME = '';   
         STRURLTIMEOUT='';   
         STR_EXCLUDE='';        
         /* EXCLUDE LIST */   
         SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;   
         SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;   
         IF (ENABLE_EXCLUDE_LST = 0) THEN   
         BEGIN   
              URL_COUNT = 0;   
         END   
         STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);   
         STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);   
         STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);   
         STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);   
         STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);   
         STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);   
         STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);   
         IF (URL_COUNT > 0) THEN   
           BEGIN   
               STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';   
           END   
           IF (IDLE_TIME_STATUS = 1) THEN   
           BEGIN   
            IF(DISPLAY_IDLETIME_URLS = 0) THEN   
            BEGIN   
              STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;   
            END   
           END   
           IF(STRRANGE IS NULL OR CHARACTER_LENGTH(STRRANGE)<=0) THEN   
           BEGIN   
           STRRANGE='';   
           END   
           IF(STRURLTIMEOUT IS NULL OR CHARACTER_LENGTH(STRURLTIMEOUT)<=0) THEN   
           BEGIN   
           STRURLTIMEOUT='';   
           END             
             STR= ' SELECT GROUP_NAME AS USERGROUPNAME, USER_NAME AS USERNAME, COMPUTER_USER_ID FROM GROUP_USER_VIEW_BR GV'   
             || ' WHERE GV.USER_ID >0  ' || :STRCONDITION   
             || ' ORDER BY 1';            
            FOR EXECUTE STATEMENT (STR) INTO :USERGROUPNAME,:USERNAME,:USERID   
            DO   
            BEGIN   
         IF(OMIT_DATA=0) THEN   
         BEGIN   
         /* DO NOT OMIT USERS WITH NO DATA*/    
           IF (STRTIME <> '') THEN   
           BEGIN            
             STRSOCIALCAT ='SELECT ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE), SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD) '     
                    || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '     
                    || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||:USERID                    
                    || 'AND ULT.ACTIVE_PERIOD>0 '                    
                    || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''   
                    || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT  || STR_EXCLUDE      
                    || :STRSUBCONDITION   
                    || 'GROUP BY ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE)';    
            END   
            ELSE IF (STRTIME = '') THEN   
           BEGIN    
                    STRSOCIALCAT =  'SELECT ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE), SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD) '    
                    || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '    
                    || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||:USERID   
                    || 'AND ULT.ACTIVE_PERIOD>0 '                   
                    || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''   
                    || :STRRANGE || :STRURLTIMEOUT       
                    || STR_EXCLUDE || :STRSUBCONDITION   
                    || 'GROUP BY ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE)';                    
            END   
            END   
          ELSE IF(OMIT_DATA=1) THEN   
         BEGIN   
         /*OMIT USERS WITH NO DATA*/   
              STRSOCIALCAT =  'SELECT ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE), SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD) '      
                  || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '      
                  || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||:USERID    
                  || 'AND ULT.ACTIVE_PERIOD>0 '                   
                  || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''   
                  || :STRRANGE || :STRURLTIMEOUT  || :STRSUBCONDITION;   
                IF (STRTIME <> '') THEN   
               BEGIN   
                    STRSOCIALCAT = STRSOCIALCAT || ' AND(' || STRTIME || ')';   
               END   
               IF (URL_COUNT > 0) THEN   
               BEGIN   
                   STRSOCIALCAT = STRSOCIALCAT || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';   
               END   
                /* URL TIMEOUT */   
               /*IF (IDLE_TIME_STATUS = 1) THEN   
               BEGIN   
                IF(DISPLAY_IDLETIME_URLS = 0) THEN   
                BEGIN   
                  STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;   
                END   
               END*/   
               STRSOCIALCAT=STRSOCIALCAT || 'GROUP BY ULT.DOMAIN_URL, CAST(ULT.VISITED_TIME AS DATE) HAVING COUNT(ULT.URL)>0';                    
         END   
         STRSOCIALCAT = STRSOCIALCAT ||' ORDER BY ' || :INTSORT || ' ' || :STRSORT;   
         FOR EXECUTE STATEMENT (STRSOCIALCAT) INTO         
        :DOMAINURL,   
        :VISITEDTIME,    
        :SESSIONPERIOD,             
        :ACTIVETIME         
         DO   
         BEGIN      
          SUSPEND;   
         END   
     END   
    END; ";

            // The inner statement is rebuilt for every outer row, because the user's id is
            // concatenated into its text. ORDER BY INTSORT STRSORT is appended last, after GROUP
            // BY or HAVING, so it orders only that user's rows. Users themselves come in the outer
            // ORDER BY 1 order, which is by group name.
            return strQuery;
        }
    }
}
