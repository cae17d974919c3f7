/*
 * Builds the Firebird SQL text for one database upgrade step: four columns added to
 * GROUP_SETTINGS_TABLE, a wider AUTH_PWD column in EMAIL_SETTINGS_TABLE, data updates for the new
 * columns, and stored procedures that read or write them. Every method only builds and returns a
 * string; nothing here opens a connection or runs a statement, so the caller executes each string
 * and decides the order. The ADD COLUMN statements have to run before the UPDATE statements and
 * before any procedure whose body names DISABLE_UDP_TRAFFIC or the scheduler columns, because
 * those statements fail on a column that does not exist yet.
 */
using System;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa.Upgrade
{
   public partial class clsUpgrade_5_1_4_0
    {

       #region Alter Table
       // AlterTableGroupSettings
       public string ALTER_TABLE_GROUP_SETTINGS_TABLE()
       {
           // Adds the UDP flag read by GROUP_GET_CLIENTSETTINGS and CLIENTSETTINGS_GET_GROUP and
           // written by CLIENT_SET_SETTINGS, so it must run before those three procedure strings
           // are executed. The string literal '1' is converted to the SMALLINT value 1. Adding a
           // column that already exists raises an error, so this statement can succeed only once
           // per database.
           string strAlterTable = " ALTER TABLE GROUP_SETTINGS_TABLE ADD DISABLE_UDP_TRAFFIC SMALLINT DEFAULT '1'; ";
           return strAlterTable;
       }
        // AlterTableGroupSettings

       public string ALTER_GROUP_SETTINGS_TABLE_SCHEDULER_NOTIFICATION()
       {
           // Adds the on/off flag that SCHEDULER_GET_NOTIFICATION tests. The procedure treats only
           // the value 1 as enabled: 0, NULL or any other number takes its else branch.
           string strAlterTable = " ALTER TABLE GROUP_SETTINGS_TABLE ADD ENABLE_SCHEDULER_NOTIFICATION SMALLINT DEFAULT '0'; ";
           return strAlterTable;
       }
       public string ALTER_GROUP_SETTINGS_TABLE_SCHEDULER_NOTIFICATION_MESSAGE()
       {
           // The 2000-character limit matches the SCHEDULER_NOTIFICATION_MESSAGE parameter and
           // return field in both scheduler procedures, so a stored message always fits their
           // variables.
           string strAlterTable = " ALTER TABLE GROUP_SETTINGS_TABLE ADD SCHEDULER_NOTIFICATION_MESSAGE VARCHAR(2000); ";
           return strAlterTable;
       }
       public string ALTER_GROUP_SETTINGS_TABLE_SCHEDULER_NOTIFICATION_VALUE()
       {
           // Nullable with no default; SCHEDULER_SET_NOTIFICATION fills it.
           // SCHEDULER_GET_NOTIFICATION returns this stored value only while the flag is 1 and
           // reports 0 otherwise.
           string strAlterTable = " ALTER TABLE GROUP_SETTINGS_TABLE ADD SCHEDULER_NOTIFICATION_VALUE INTEGER; ";
           return strAlterTable;
       }
       

       // AlterTableEmailSettings
       public string ALTER_TABLE_EMAIL_SETTINGS_TABLE()
       {
           // Widens AUTH_PWD to 500 characters, the same size as the AUTH_PWD return field of
           // EMAIL_GET_SETTINGS_BR and the AUTH_PWD parameter of EMAIL_SET_SETTINGS_BR. Unlike the
           // ADD COLUMN statements, running it again with the same type does not conflict.
           string strAlterTable = " ALTER TABLE EMAIL_SETTINGS_TABLE ALTER COLUMN AUTH_PWD TYPE VARCHAR(500); ";
           return strAlterTable;
       }
       // AlterTableEmailSettings


       #endregion

       #region Update Table
       // UpdateDisableUdpTrafficColumn
       public string UPDATE_COLUMN_GROUP_SETTINGS_TABLE()
       {
           // Has no WHERE clause, so every existing row gets DISABLE_UDP_TRAFFIC = 1. Rows then
           // hold an explicit value no matter how the column default was applied to rows that
           // existed before the ALTER. It must run after ALTER_TABLE_GROUP_SETTINGS_TABLE.
           string strUpdateTable = " UPDATE GROUP_SETTINGS_TABLE SET DISABLE_UDP_TRAFFIC=1; ";
           return strUpdateTable;
       }        
       // UpdateDisableUdpTrafficColumn

       // UpdateSchedulerNotificationMessageInGroupSettingsTable
       public string UPDATE_SCHEDULER_NOTIFICATION_MESSAGE()
       {
           // Sets ENABLE_SCHEDULER_NOTIFICATION to 0 on every row and leaves the message and value
           // columns untouched. Once it has run, SCHEDULER_GET_NOTIFICATION returns value 0 and an
           // empty message for every group until SCHEDULER_SET_NOTIFICATION sets the flag to 1.
           string strUpdateTable = " UPDATE GROUP_SETTINGS_TABLE SET ENABLE_SCHEDULER_NOTIFICATION=0;";
           return strUpdateTable;
       }
       // UpdateSchedulerNotificationMessageInGroupSettingsTable
       #endregion

       #region Procedure

        // GroupGetClientSettings
       public string ALTER_SP_GROUP_GET_CLIENTSETTINGS()
       {
           // Selectable procedure: SUSPEND emits exactly one row per call. Columns map to outputs
           // by position, so column CLIENT_PWD lands in output CLIENT_PASSWORD. If no row has the
           // GROUP_ID, the singleton SELECT leaves every output NULL and one all-NULL row still
           // comes back. If more than one row matches, the SELECT INTO raises an error. Adding a
           // column to the SELECT list needs a matching RETURNS field and INTO target in the same
           // position.
           string strGroupGetClientSettingsSP = " CREATE OR ALTER PROCEDURE GROUP_GET_CLIENTSETTINGS(GROUP_ID INTEGER) " + Environment.NewLine +
           " RETURNS(RUN_STARTUP SMALLINT,SHOW_SYSTEM_TRAY SMALLINT,INTERNET_NO_SERVER SMALLINT,APPBLOCKER_NO_SERVER SMALLINT, " + Environment.NewLine +
           " PROTECT_CLIENT SMALLINT,CLIENT_PASSWORD VARCHAR(25),FIRST_FAILURE SMALLINT,SECOND_FAILURE SMALLINT, " + Environment.NewLine +
           "  SUBSEQUENT_FAILURE SMALLINT,DISABLE_UDP_TRAFFIC SMALLINT) " + Environment.NewLine +
           " AS " + Environment.NewLine +
           " BEGIN " + Environment.NewLine +
           "     SELECT  RUN_STARTUP,SHOW_SYSTEM_TRAY,INTERNET_NO_SERVER,APPBLOCKER_NO_SERVER,PROTECT_CLIENT," + Environment.NewLine +
           "      CLIENT_PWD,FIRST_FAILURE,SECOND_FAILURE,SUBSEQUENT_FAILURE,DISABLE_UDP_TRAFFIC" + Environment.NewLine +
           "     FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID " + Environment.NewLine +
           "     INTO :RUN_STARTUP,:SHOW_SYSTEM_TRAY,:INTERNET_NO_SERVER,:APPBLOCKER_NO_SERVER,:PROTECT_CLIENT, " + Environment.NewLine +
           "     :CLIENT_PASSWORD,:FIRST_FAILURE,:SECOND_FAILURE,:SUBSEQUENT_FAILURE,:DISABLE_UDP_TRAFFIC; " + Environment.NewLine +
           " SUSPEND; " + Environment.NewLine +
           " END; ";
           return strGroupGetClientSettingsSP;
       }
        // GroupGetClientSettings

        // ClientSetsettingSP
       public string ALTER_SP_CLIENT_SET_SETTINGS()
       {
           // Executable procedure with no outputs that overwrites nine settings and
           // DISABLE_UDP_TRAFFIC for one group. It does not touch CLIENT_PWD. An unknown GROUP_ID
           // updates zero rows and raises no error, so the caller gets no signal that nothing
           // changed.
           string strClientSetsettingSP = "  CREATE OR ALTER PROCEDURE CLIENT_SET_SETTINGS(GROUP_ID INTEGER,RUN_STARTUP SMALLINT,SHOW_SYSTEM_TRAY SMALLINT,INTERNET_NO_SERVER SMALLINT,  " + Environment.NewLine +
           "  APPBLOCKER_NO_SERVER SMALLINT,PROTECT_CLIENT SMALLINT,FIRST_FAILURE SMALLINT,SECOND_FAILURE SMALLINT,SUBSEQUENT_FAILURE SMALLINT, " + Environment.NewLine +
           " DISABLE_UDP_TRAFFIC SMALLINT) " + Environment.NewLine +
           " AS " + Environment.NewLine +
           " BEGIN " + Environment.NewLine +
           " UPDATE GROUP_SETTINGS_TABLE SET RUN_STARTUP = :RUN_STARTUP,SHOW_SYSTEM_TRAY = :SHOW_SYSTEM_TRAY,INTERNET_NO_SERVER = :INTERNET_NO_SERVER, " + Environment.NewLine +
           " APPBLOCKER_NO_SERVER = :APPBLOCKER_NO_SERVER,PROTECT_CLIENT = :PROTECT_CLIENT,FIRST_FAILURE=:FIRST_FAILURE,SECOND_FAILURE=:SECOND_FAILURE, " + Environment.NewLine +
           " SUBSEQUENT_FAILURE=:SUBSEQUENT_FAILURE,DISABLE_UDP_TRAFFIC=:DISABLE_UDP_TRAFFIC  WHERE  GROUP_ID = :GROUP_ID; " + Environment.NewLine +
           " END ";
           return strClientSetsettingSP;
       }
        // ClientSetsettingSP
       
        // ClintSettingGetGroupSP
       public string ALTER_SP_CLIENTSETTINGS_GET_GROUP()
       {
           // Reads the same group row as GROUP_GET_CLIENTSETTINGS but with different output names
           // and one different column. Column INTERNET_NO_SERVER is returned as SET_INTERNET_ON,
           // and column ENABLE_APP_BLOCKER replaces APPBLOCKER_NO_SERVER. The INTO list is
           // positional, so reordering either list silently swaps values. A missing group again
           // yields one row of NULLs.
           string strClintSettingGetGroupSP = " CREATE OR ALTER PROCEDURE CLIENTSETTINGS_GET_GROUP(GROUP_ID INTEGER) " + Environment.NewLine +
           " RETURNS(RUN_STARTUP SMALLINT,SHOW_SYSTEM_TRAY SMALLINT,SET_INTERNET_ON SMALLINT,ENABLE_APP_BLOCKER SMALLINT,PROTECT_CLIENT SMALLINT, " + Environment.NewLine +
           "  CLIENT_PASSWORD VARCHAR(25),FIRST_FAILURE SMALLINT,SECOND_FAILURE SMALLINT,SUBSEQUENT_FAILURE SMALLINT,DISABLE_UDP_TRAFFIC SMALLINT) " + Environment.NewLine +
           " AS " + Environment.NewLine +
           " BEGIN " + Environment.NewLine +
           " SELECT  RUN_STARTUP,SHOW_SYSTEM_TRAY,INTERNET_NO_SERVER,ENABLE_APP_BLOCKER,PROTECT_CLIENT, " + Environment.NewLine +
           " CLIENT_PWD,FIRST_FAILURE,SECOND_FAILURE,SUBSEQUENT_FAILURE,DISABLE_UDP_TRAFFIC " + Environment.NewLine +
           " FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID " + Environment.NewLine +
           " INTO :RUN_STARTUP, :SHOW_SYSTEM_TRAY,:SET_INTERNET_ON,:ENABLE_APP_BLOCKER,:PROTECT_CLIENT, " + Environment.NewLine +
           " :CLIENT_PASSWORD,:FIRST_FAILURE,:SECOND_FAILURE,:SUBSEQUENT_FAILURE,:DISABLE_UDP_TRAFFIC; " + Environment.NewLine +
           " SUSPEND; " + Environment.NewLine +
           " END;";
           return strClintSettingGetGroupSP;
       }
       // ClintSettingGetGroupSP

       #region Notification Profile
       // Procedure to read scheduler Notification
       public string CREATE_PROCEDURE_SCHEDULER_GET_NOTIFICATION()
       {
           // Plain CREATE, so this succeeds only on a database without the procedure, and it needs
           // the three scheduler columns to exist first. It reads the flag, then fetches message
           // and value only when the flag equals 1. Example: a flag of 1 with message 'Break' and
           // value 15 returns (1, 'Break', 15). A flag of 0 returns (0, '', 0). A missing group or
           // a NULL flag makes the comparison not true, so it returns (NULL, '', 0). One row is
           // always suspended.
           string strProcedureSchedulerGetNotification = " CREATE PROCEDURE SCHEDULER_GET_NOTIFICATION( " + Environment.NewLine +
           "   GROUP_ID INTEGER) " + Environment.NewLine +
           " RETURNS( " + Environment.NewLine +
           "   ENABLE_SCHEDULER_NOTIFICATION SMALLINT, " + Environment.NewLine +
           "   SCHEDULER_NOTIFICATION_MESSAGE VARCHAR(2000), " + Environment.NewLine +
           "   SCHEDULER_NOTIFICATION_VALUE INTEGER) " + Environment.NewLine +
           " AS " + Environment.NewLine +
           " BEGIN   " + Environment.NewLine +
           " SELECT ENABLE_SCHEDULER_NOTIFICATION FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=CAST(:GROUP_ID AS INTEGER) " + Environment.NewLine +
           " INTO : ENABLE_SCHEDULER_NOTIFICATION; " + Environment.NewLine +
           " IF(:ENABLE_SCHEDULER_NOTIFICATION=1)THEN " + Environment.NewLine +
           " BEGIN " + Environment.NewLine +
           " SELECT SCHEDULER_NOTIFICATION_MESSAGE,SCHEDULER_NOTIFICATION_VALUE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID  " + Environment.NewLine +
           " INTO : SCHEDULER_NOTIFICATION_MESSAGE,:SCHEDULER_NOTIFICATION_VALUE; " + Environment.NewLine +
           " END " + Environment.NewLine +
           " else " + Environment.NewLine +
           " begin " + Environment.NewLine +
           " SCHEDULER_NOTIFICATION_VALUE=0; " + Environment.NewLine +
           " SCHEDULER_NOTIFICATION_MESSAGE=''; " + Environment.NewLine +
           " end " + Environment.NewLine +
           " SUSPEND; " + Environment.NewLine +
           " END; ";
           return strProcedureSchedulerGetNotification;
       }
    
        // Procedure to write scheduler Notification
       public string CREATE_PROCEDURE_SCHEDULER_SET_NOTIFICATION()
       {
           // Plain CREATE with the same one-time limit as the getter. It overwrites all three
           // scheduler columns for one group in a single UPDATE, so passing a NULL message or
           // value clears the stored one. An unknown GROUP_ID changes nothing, and the procedure
           // returns no columns.
           string strProcedureSchedulerSetNotification = " CREATE PROCEDURE SCHEDULER_SET_NOTIFICATION( " + Environment.NewLine +
           "   GROUP_ID INTEGER, " + Environment.NewLine +
           "   ENABLE_SCHEDULER_NOTIFICATION SMALLINT, " + Environment.NewLine +
           "   SCHEDULER_NOTIFICATION_MESSAGE VARCHAR(2000), " + Environment.NewLine +
           "   SCHEDULER_NOTIFICATION_VALUE INTEGER) " + Environment.NewLine +
           " AS " + Environment.NewLine +
           " BEGIN   " + Environment.NewLine +
           " UPDATE GROUP_SETTINGS_TABLE SET ENABLE_SCHEDULER_NOTIFICATION=:ENABLE_SCHEDULER_NOTIFICATION, " + Environment.NewLine +
           " SCHEDULER_NOTIFICATION_MESSAGE=:SCHEDULER_NOTIFICATION_MESSAGE,SCHEDULER_NOTIFICATION_VALUE=:SCHEDULER_NOTIFICATION_VALUE " + Environment.NewLine +
           " WHERE GROUP_ID=:GROUP_ID; " + Environment.NewLine +
           " SUSPEND; " + Environment.NewLine +
           " END; ";
           return strProcedureSchedulerSetNotification;
       }
       #endregion
       // AlterProcEmailGetSettingsBR
       public string ALTER_SP_EMAIL_GET_SETTINGS_BR()
       {
           // ALTER PROCEDURE needs EMAIL_GET_SETTINGS_BR to exist already. It replaces the body
           // and output list so AUTH_PWD is returned at 500 characters. It always reads the single
           // row with SETTINGS_ID = 1. If that row is missing, it returns one row of NULLs.
           string strEmailGetSettingsBrSP = " ALTER PROCEDURE EMAIL_GET_SETTINGS_BR   " + Environment.NewLine +
           " RETURNS(   " + Environment.NewLine +
           " DISPLAY_NAME VARCHAR(100),   " + Environment.NewLine +
           " EMAIL_ADDRESS VARCHAR(100),   " + Environment.NewLine +
           " EMAIL_PWD VARCHAR(100),   " + Environment.NewLine +
           " SMTP_SERVER VARCHAR(255),   " + Environment.NewLine +
           " PORT INTEGER,   " + Environment.NewLine +
           " AUTHENTICATE SMALLINT,   " + Environment.NewLine +
           " AUTH_USERNAME VARCHAR(255),   " + Environment.NewLine +
           " AUTH_PWD VARCHAR(500),   " + Environment.NewLine +
           " EMAIL_BODY VARCHAR(500),   " + Environment.NewLine +
           " SMTP_AUTH SMALLINT,   " + Environment.NewLine +
           " TRANSFER_ENCODING SMALLINT,   " + Environment.NewLine +
           " LOGON_SETTING SMALLINT,   " + Environment.NewLine +
           " LOGON_SECURE_PASSWD SMALLINT,   " + Environment.NewLine +
           " SERVER_TYPE VARCHAR(5))   " + Environment.NewLine +
           " AS   " + Environment.NewLine +
           " BEGIN     " + Environment.NewLine +
           " SELECT DISPLAY_NAME,    " + Environment.NewLine +
           " EMAIL_ADDRESS, EMAIL_PWD, SMTP_SERVER, PORT, AUTHENTICATE, AUTH_USERNAME,     " + Environment.NewLine +
           " AUTH_PWD,EMAIL_BODY,SMTP_AUTH,TRANSFER_ENCODING,LOGON_SETTING,LOGON_SECURE_PASSWD,   " + Environment.NewLine +
           " SERVER_TYPE FROM EMAIL_SETTINGS_TABLE   WHERE SETTINGS_ID = 1 INTO    " + Environment.NewLine +
           " :DISPLAY_NAME,:EMAIL_ADDRESS, :EMAIL_PWD, :SMTP_SERVER, :PORT, :AUTHENTICATE, :AUTH_USERNAME,      " + Environment.NewLine +
           " :AUTH_PWD,:EMAIL_BODY,:SMTP_AUTH,:TRANSFER_ENCODING,:LOGON_SETTING,:LOGON_SECURE_PASSWD,:SERVER_TYPE;   " + Environment.NewLine +
           " SUSPEND;   " + Environment.NewLine +
           " END;  ";
           return strEmailGetSettingsBrSP;
       }
       // AlterProcEmailGetSettingsBR

       // AlterProcEmailSetSettingsBR
        public string ALTER_SP_EMAIL_SET_SETTINGS_BR()
        {
            // ALTER PROCEDURE needs the procedure to exist already. It writes every listed field
            // to the row with SETTINGS_ID = 1; EMAIL_BODY is not a parameter, so this procedure
            // never changes it. SERVER_TYPE is the last parameter and has a default, so a caller
            // that omits it stores 'SMTP'.
            string strEmailSetSettingsBrSP = "   ALTER PROCEDURE EMAIL_SET_SETTINGS_BR(   " + Environment.NewLine +
            "  DISPLAY_NAME VARCHAR(100),   " + Environment.NewLine +
            "  EMAIL_ADDRESS VARCHAR(100),   " + Environment.NewLine +
            "  EMAIL_PWD VARCHAR(100),   " + Environment.NewLine +
            "  SMTP_SERVER VARCHAR(255),   " + Environment.NewLine +
            "  PORT INTEGER,   " + Environment.NewLine +
            "  AUTHENTICATE SMALLINT,   " + Environment.NewLine +
            "  AUTH_USERNAME VARCHAR(100),   " + Environment.NewLine +
            "  AUTH_PWD VARCHAR(500),   " + Environment.NewLine +
            "  SMTP_AUTH SMALLINT,   " + Environment.NewLine +
            "  TRANSFER_ENCODING SMALLINT,   " + Environment.NewLine +
            "  LOGON_SETTING SMALLINT,   " + Environment.NewLine +
            "  LOGON_SECURE_PASSWD SMALLINT,   " + Environment.NewLine +
            "  SERVER_TYPE VARCHAR(5) DEFAULT 'SMTP')   " + Environment.NewLine +
            "  AS   " + Environment.NewLine +
            "  BEGIN     " + Environment.NewLine +
            "  UPDATE EMAIL_SETTINGS_TABLE SET DISPLAY_NAME = :DISPLAY_NAME, EMAIL_ADDRESS =    " + Environment.NewLine +
            "  :EMAIL_ADDRESS, EMAIL_PWD = :EMAIL_PWD,  SMTP_SERVER = :SMTP_SERVER, PORT = :PORT, AUTHENTICATE =    " + Environment.NewLine +
            "  :AUTHENTICATE,AUTH_USERNAME = :AUTH_USERNAME,  AUTH_PWD = :AUTH_PWD,  SMTP_AUTH=:SMTP_AUTH, TRANSFER_ENCODING=:TRANSFER_ENCODING, LOGON_SETTING=:LOGON_SETTING ,   " + Environment.NewLine +
            "  LOGON_SECURE_PASSWD=:LOGON_SECURE_PASSWD,  SERVER_TYPE = :SERVER_TYPE WHERE SETTINGS_ID = 1;    " + Environment.NewLine +
            "  SUSPEND;    " + Environment.NewLine +
            "  END;  ";
            return strEmailSetSettingsBrSP;
        }
        // AlterProcEmailSetSettingsBR


       #region Tweak # 981 & 982

       /// <summary>
       /// Procedure handles computer set connect when BelreRix Server receives a connect
       /// message from a client computer
       /// </summary>
       /// <returns></returns>
        public string ALTER_SP_COMPUTER_SET_CONNECT()
        {
            // Finds the computer first by name and, failing that, by MAC address; both comparisons
            // go through UPPER, so 'pc-a' matches 'PC-A'. Example: a client renamed from PC-A to
            // PC-B with the same MAC misses on name, is found by MAC as id 7, and row 7 is
            // rewritten with the new name. Status 1 stamps LAST_CONNECTED; 0, NULL or any other
            // status stamps LAST_DISCONNECTED. Either branch resets ENABLE_COMPUTER_SETTINGS to 0.
            // An unknown computer returns 0 and no row is inserted. Two rows with the same name or
            // MAC make the singleton SELECT raise an error.
            string strComputerSetConnSP = "  CREATE OR ALTER PROCEDURE COMPUTER_SET_CONNECT(COMPUTER_NAME VARCHAR(63),MAC_ADDRESS VARCHAR(20),IP_ADDRESS VARCHAR(15),CLIENT_VERSION VARCHAR(15),CONNECTION_STATUS SMALLINT) " + Environment.NewLine +
            " \tRETURNS(COMPUTER_ID INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE COMPCOUNT INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE NOL INTEGER; " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "  " + Environment.NewLine +
            " /************************************************************************************************************************************************************************ " + Environment.NewLine +
            " Changed Computer set connect stored procedure to handle scenario where user changes computer name and belrerix considers it as a new computer  " + Environment.NewLine +
            "   and does not track causing potential bug in application. " + Environment.NewLine +
            " \t(Tweak #981 - Renaming of client computer will cause additional license usage) AND " + Environment.NewLine +
            " \t(Tweak #982\t- Automatically assign license when a new computer connects\t) " + Environment.NewLine +            
            " ************************************************************************************************************************************************************************/ " + Environment.NewLine +
            "  " + Environment.NewLine +
            "  " + Environment.NewLine +
            "   SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME)  INTO :COMPUTER_ID; " + Environment.NewLine +
            " \t " + Environment.NewLine +
            "   /*If computer name is not present then check with MAC ID */ " + Environment.NewLine +
            "     IF (COMPUTER_ID IS NULL) THEN " + Environment.NewLine +
            "       BEGIN " + Environment.NewLine +
            "       \tSELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE UPPER(MAC_ADDRESS )=UPPER(:MAC_ADDRESS) INTO :COMPUTER_ID; " + Environment.NewLine +
            "       END " + Environment.NewLine +
            "       " + Environment.NewLine +
            "    IF (COMPUTER_ID IS NOT NULL) THEN " + Environment.NewLine +
            "   \tBEGIN " + Environment.NewLine +
            "        IF (CONNECTION_STATUS=1) THEN " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "           /*************Update Last_Connected time*******************/ " + Environment.NewLine +
            "            UPDATE COMPUTER_TABLE   " + Environment.NewLine +
            "            \tSET COMPUTER_NAME = :COMPUTER_NAME,MAC_ADDRESS = :MAC_ADDRESS, IP_ADDRESS = :IP_ADDRESS,LAST_CONNECTED = current_timestamp, " + Environment.NewLine +
            "               CLIENT_VERSION = :CLIENT_VERSION,CONNECTION_STATUS = :CONNECTION_STATUS,ENABLE_COMPUTER_SETTINGS=0 " + Environment.NewLine +
            "            WHERE  COMPUTER_ID = :COMPUTER_ID; " + Environment.NewLine +
            "          END " + Environment.NewLine +
            "        ELSE " + Environment.NewLine +
            "          BEGIN " + Environment.NewLine +
            "           /************Update Last_Disconnected time**********************/ " + Environment.NewLine +
            " \t\t    UPDATE COMPUTER_TABLE   " + Environment.NewLine +
            "             SET COMPUTER_NAME = :COMPUTER_NAME,MAC_ADDRESS = :MAC_ADDRESS,IP_ADDRESS = :IP_ADDRESS,LAST_DISCONNECTED = current_timestamp, " + Environment.NewLine +
            "               CLIENT_VERSION = :CLIENT_VERSION,CONNECTION_STATUS = :CONNECTION_STATUS,ENABLE_COMPUTER_SETTINGS=0 " + Environment.NewLine +
            "            WHERE  COMPUTER_ID = :COMPUTER_ID; " + Environment.NewLine +
            "          END " + Environment.NewLine +
            "   \tEND " + Environment.NewLine +
            "   ELSE " + Environment.NewLine +
            "   \tBEGIN " + Environment.NewLine +
            " \t /********Computer_ID is null then it is a new comptuer**********************/ " + Environment.NewLine +
            "    \t\tCOMPUTER_ID=0; " + Environment.NewLine +
            "    \tEND " + Environment.NewLine +
            "   SUSPEND; " + Environment.NewLine +
            " END  ";
            return strComputerSetConnSP;
        }

       
        #endregion

       #region Topn Category

       /// <summary>
       /// Builds a report procedure over TEMPCUSTOMREPORT that nests five dynamically built
       /// queries. The nesting goes category, then the top N users in that category, then that
       /// user's category hit count, then that user's URL count, then per-group, per-day, per-URL
       /// details. Only rows with ACTIVETIME &gt; 0 are counted at every level.
       /// </summary>
       public string  ALTER_SP_PROCEDURE_TOPN_CATEGORY_URL_USER()
        {
          // SELCAT is pasted straight after IN, so it must carry its own parentheses, for example
          // '(3,5)'. TOPN goes after FIRST, and each SORTTYPE value after an ORDER BY. SORTBYUSER
          // is raised by one because STR2 returns the original name first. A caller's 1 therefore
          // orders by column 2, the upper-cased name, and 2 orders by column 3, the URL count.
          // User names are put in quotes with each ' doubled, so O'Neil becomes 'O''Neil'. CATHITS
          // is reset per category and summed per user, so users with 4 and then 6 hits report 4
          // and then 10.
          string strProcedureTopnCategoryUrlUser= " CREATE OR ALTER PROCEDURE TOPN_CATEGORY_URL_USER(TOPN INTEGER, SELCAT VARCHAR(1000), SORTBYCAT SMALLINT, SORTTYPECAT VARCHAR(5), " + Environment.NewLine +
           "   SORTBYUSER SMALLINT, SORTTYPEUSER VARCHAR(5), SORTBYDET SMALLINT, SORTTYPEDET VARCHAR(5)) " + Environment.NewLine +
           " RETURNS( USERGROUPNAME VARCHAR(100), CATEGORYNAME VARCHAR(100), USERNAME VARCHAR(300), CATHITS INTEGER, VISITEDDATE DATE, " + Environment.NewLine +
           "   URL VARCHAR(256), URLHITS INTEGER, ACTIVETIME INTEGER, DETHITS INTEGER) " + Environment.NewLine +
           " AS " + Environment.NewLine +
           " DECLARE VARIABLE STR1 VARCHAR(15000); " + Environment.NewLine +
           " DECLARE VARIABLE STR2 VARCHAR(15000); " + Environment.NewLine +
           " DECLARE VARIABLE STR3 VARCHAR(15000); " + Environment.NewLine +
           " DECLARE VARIABLE STR4 VARCHAR(15000); " + Environment.NewLine +
           " DECLARE VARIABLE STR5 VARCHAR(15000); " + Environment.NewLine +
           " DECLARE VARIABLE CATEGORYID INTEGER; " + Environment.NewLine +
           " DECLARE VARIABLE USERINFO VARCHAR(50); " + Environment.NewLine +
           " DECLARE VARIABLE ACTTIME INTEGER; " + Environment.NewLine +
           " DECLARE VARIABLE USERNAMEA VARCHAR(63); " + Environment.NewLine +
           " DECLARE VARIABLE ACTTIMEA INTEGER; " + Environment.NewLine +
           " DECLARE VARIABLE URLHITSA INTEGER; " + Environment.NewLine +
           " DECLARE VARIABLE CATHITSA INTEGER; " + Environment.NewLine +
           " DECLARE VARIABLE CATHITSB INTEGER; " + Environment.NewLine +
           " DECLARE VARIABLE PREVUSER VARCHAR(63); " + Environment.NewLine +
           " DECLARE VARIABLE PREVCATID INTEGER; " + Environment.NewLine +
           " DECLARE VARIABLE CATNAME VARCHAR(100); " + Environment.NewLine +
           " DECLARE VARIABLE UPPERUSER VARCHAR(63); " + Environment.NewLine +
           " BEGIN     " + Environment.NewLine +
           "  SORTBYUSER=SORTBYUSER+1;  " + Environment.NewLine +
           "             STR1 =  'SELECT DISTINCT(TMP.CATEGORYIDS),CT.CUSTOM_NAME FROM TEMPCUSTOMREPORT TMP JOIN CATEGORY_TABLE CT ON '    " + Environment.NewLine +
           "                     || ' TMP.CATEGORYIDS= CT.CATEGORY_ID AND TMP.CATEGORYIDS IN '||:SELCAT || ' AND TMP.ACTIVETIME>0 GROUP BY 1,2'                 " + Environment.NewLine +
           "                     || ' ORDER BY 2 '||:SORTTYPECAT ;                  " + Environment.NewLine +
           "                      " + Environment.NewLine +
           "                     FOR EXECUTE STATEMENT (STR1) INTO :CATEGORYID,:CATNAME   " + Environment.NewLine +
           "                     DO    " + Environment.NewLine +
           "                    BEGIN    " + Environment.NewLine +
           "                         CATHITSA=0;   " + Environment.NewLine +
           "                         CATHITSB=0;   " + Environment.NewLine +
           "                         CATHITS=0;   " + Environment.NewLine +
           "                          STR2= ' SELECT FIRST '||:TOPN|| ' G.USRNAME,G.UPPRUSERNAME,G.URLCNT FROM (SELECT USERNAME AS USRNAME,UPPER(USERNAME) AS UPPRUSERNAME ,COUNT(URLNAME) AS URLCNT FROM TEMPCUSTOMREPORT WHERE CATEGORYIDS= '||:CATEGORYID    " + Environment.NewLine +
           "                                || ' AND ACTIVETIME>0 GROUP BY 1,2 ORDER BY 2 DESC ) G GROUP BY 1,2,3 ORDER BY '||SORTBYUSER||' '||:SORTTYPEUSER;    " + Environment.NewLine +
           "                                FOR EXECUTE STATEMENT (STR2) INTO :USERNAMEA,:UPPERUSER,:URLHITSA     " + Environment.NewLine +
           "                                DO    " + Environment.NewLine +
           "                                BEGIN                                    " + Environment.NewLine +
           "                                       STR3 =  'SELECT CT.CUSTOM_NAME AS CATEGORYNAME,COUNT(TMP.URLNAME) AS CATEGORYHITS FROM '    " + Environment.NewLine +
           "                                                || 'TEMPCUSTOMREPORT TMP JOIN CATEGORY_TABLE CT ON TMP.CATEGORYIDS= CT.CATEGORY_ID AND TMP.CATEGORYIDS='||:CATEGORYID   " + Environment.NewLine +
           "                                                || ' AND TMP.USERNAME= ''' ||REPLACE(:USERNAMEA,'''','''''')||''''   " + Environment.NewLine +
           "                                                || ' AND TMP.ACTIVETIME>0 GROUP BY 1 ORDER BY ' ||:SORTBYCAT ||' ' ||:SORTTYPECAT;                   " + Environment.NewLine +
           "                                                FOR EXECUTE STATEMENT (STR3) INTO :CATEGORYNAME,:CATHITSA   " + Environment.NewLine +
           "                                                DO    " + Environment.NewLine +
           "                                                BEGIN    " + Environment.NewLine +
           "                                                   " + Environment.NewLine +
           "                                                  CATHITSB=CATHITSA;   " + Environment.NewLine +
           "                                                  CATHITS=CATHITS+CATHITSB;   " + Environment.NewLine +
           "                                                STR4= ' SELECT USERNAME, COUNT(URLNAME) FROM TEMPCUSTOMREPORT WHERE CATEGORYIDS= '||:CATEGORYID    " + Environment.NewLine +
           "                                                      || ' AND USERNAME= ''' ||REPLACE(:USERNAMEA,'''','''''')||''''   " + Environment.NewLine +
           "                                                      || ' AND ACTIVETIME>0 GROUP BY 1 ';   " + Environment.NewLine +
           "                                                       FOR EXECUTE STATEMENT (STR4) INTO :USERNAME,:URLHITS      " + Environment.NewLine +
           "                                                       DO    " + Environment.NewLine +
           "                                                       BEGIN    " + Environment.NewLine +
           "                                                          " + Environment.NewLine +
           "                                                         " + Environment.NewLine +
           "                                                       STR5= ' SELECT TMP.GROUPNAME, CAST(TMP.VISITEDTIME AS DATE) AS VISITEDDATE, TMP.URL, SUM(TMP.ACTIVETIME) AS ACTIVEPERIOD, COUNT(TMP.URL) AS COUNTURL FROM TEMPCUSTOMREPORT TMP'      " + Environment.NewLine +
           "                                                       || ' JOIN CATEGORY_TABLE CT ON TMP.CATEGORYIDS= CT.CATEGORY_ID AND CT.CATEGORY_ID ='||:CATEGORYID       " + Environment.NewLine +
           "                                                       || ' AND TMP.USERNAME='''|| REPLACE(:USERNAME,'''','''''')||''''      " + Environment.NewLine +
           "                                                       || ' AND TMP.ACTIVETIME> 0 GROUP BY TMP.GROUPNAME, VISITEDDATE,TMP.URL  ORDER BY ' ||:SORTBYDET ||' ' ||:SORTTYPEDET;       " + Environment.NewLine +
           "                                                       FOR EXECUTE STATEMENT (STR5) INTO :USERGROUPNAME,:VISITEDDATE,:URL,:ACTIVETIME,:DETHITS     " + Environment.NewLine +
           "                                                       DO      " + Environment.NewLine +
           "                                                       BEGIN      " + Environment.NewLine +
           "                                                       SUSPEND;      " + Environment.NewLine +
           "                                                       END    " + Environment.NewLine +
           "                                                      END      " + Environment.NewLine +
           "                                                END      " + Environment.NewLine +
           "                                           END   " + Environment.NewLine +
           "                     END   " + Environment.NewLine +
           "        END; ";
           // Each suspended row is one detail line from STR5: group, visit date, URL, summed
           // active time and count. CATEGORYNAME, CATHITS, USERNAME and URLHITS are filled by the
           // enclosing loops. A user or category with no matching detail rows produces no output
           // at all.
           return strProcedureTopnCategoryUrlUser;
       }
       #endregion
       #endregion
    }
}
