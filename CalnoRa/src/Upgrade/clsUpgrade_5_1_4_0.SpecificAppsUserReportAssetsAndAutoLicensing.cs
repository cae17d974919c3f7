/*
 * Supplies the SQL text for one database upgrade step. Each public method returns a single
 * statement as a string and executes nothing, so a caller has to run it. Two methods redefine
 * report procedures: one gathers per-user application usage and the other lists computers with
 * their users. Three methods add the SETTINGS_TABLE column ENABLE_AUTO_LIC, set it to 1 on
 * existing rows and create a procedure that writes or reads it; the column must be added first,
 * because both of the other statements name it. The last method replaces the body of the trigger
 * that clears settings when a row carrying a SOLUTION value is deleted, and every procedure hands
 * rows back to its caller through SUSPEND.
 */
using System;
using System.Collections.Generic;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_1_4_0
    {
        /*This Query is used to alter the procedure Specific_Apps_Get_User_br*/
        public string ALTER_SP_SPECIFIC_APPS_GET_USER_BR() 
        {
            // Returns a selectable procedure that assembles the report query in STR and runs it
            // with FOR EXECUTE STATEMENT. IDLE_TIME_STATUS 2 reads APP_LOG_TABLE_CURR, 3 reads
            // APP_LOG_TABLE, and any other value reads the view; each choice carries the ALTV
            // alias, so the later clauses still resolve. STRCONDITION is appended straight after
            // 'AND BLOCKED_STATUS <> 1 ', so it must start with its own AND or be empty. Non-empty
            // day strings are OR-joined in Monday-to-Sunday order: STRMONDAY 'A' and STRFRIDAY 'B'
            // give ' AND((A) OR (B))'. A NULL day fails the <> '' test and is skipped.
            string strQuery = " CREATE OR ALTER PROCEDURE SPECIFIC_APPS_GET_USER_BR( " + Environment.NewLine +
                                "   STRCONDITION VARCHAR(32000), " + Environment.NewLine +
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
                                "   PROFILE_ID INTEGER) " + Environment.NewLine +
                                " RETURNS( " + Environment.NewLine +
                                "   GROUPPARENT VARCHAR(100), " + Environment.NewLine +
                                "   USERGROUPNAME VARCHAR(100), " + Environment.NewLine +
                                "   COMPUTERNAME VARCHAR(200), " + Environment.NewLine +
                                "   USERNAME VARCHAR(200), " + Environment.NewLine +
                                "   APPNAME VARCHAR(1000), " + Environment.NewLine +
                                "   CAPPLDESC VARCHAR(1000), " + Environment.NewLine +
                                "   APPDESC VARCHAR(1000), " + Environment.NewLine +
                                "   APPDATE DATE, " + Environment.NewLine +
                                "   COMPUTER_ALIAS VARCHAR(200), " + Environment.NewLine +
                                "   BLOCKEDSTATUS SMALLINT, " + Environment.NewLine +
                                "   ACTIVEPERIOD INTEGER) " + Environment.NewLine +
                                " AS " + Environment.NewLine +
                                " DECLARE VARIABLE APP_COUNT INTEGER; " + Environment.NewLine +
                                " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
                                " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
                                " DECLARE VARIABLE ENABLE_APP_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
                                " DECLARE VARIABLE STEMP_APP VARCHAR(255); " + Environment.NewLine +
                                " DECLARE VARIABLE STEMP VARCHAR(20000); " + Environment.NewLine +
                                " DECLARE VARIABLE STRQUERY VARCHAR(32000); " + Environment.NewLine +
                                " DECLARE VARIABLE STRLIKEQUERY VARCHAR(32000); " + Environment.NewLine +
                                " DECLARE VARIABLE REPORTPERIOD VARCHAR(200); " + Environment.NewLine +
                                " BEGIN   " + Environment.NewLine +
                                "        APP_COUNT = 0;   " + Environment.NewLine +
                                "        ENABLE_APP_EXCLUDE_LST = 0;   " + Environment.NewLine +
                                "        STRTIME = '';   " + Environment.NewLine +
                                "        REPORTPERIOD='APP_LOG_TABLE_VIEW ALTV';  " + Environment.NewLine +
                                "          " + Environment.NewLine +
                                "         /*REPORTING PERIOD CHECK*/  " + Environment.NewLine +
                                "          " + Environment.NewLine +
                                "        IF(IDLE_TIME_STATUS=2) THEN  /*TODAY*/  " + Environment.NewLine +
                                "        BEGIN  " + Environment.NewLine +
                                "        REPORTPERIOD='APP_LOG_TABLE_CURR ALTV';  " + Environment.NewLine +
                                "        END  " + Environment.NewLine +
                                "        ELSE IF(IDLE_TIME_STATUS=3) THEN /*YESTERDAY*/  " + Environment.NewLine +
                                "        BEGIN  " + Environment.NewLine +
                                "        REPORTPERIOD='APP_LOG_TABLE ALTV';  " + Environment.NewLine +
                                "        END   " + Environment.NewLine +
                                "      " + Environment.NewLine +
                                "              STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID)AS '   " + Environment.NewLine +
                                "              || ' GROUPPARENT, GV.GROUP_NAME, GV.COMPUTER_NAME, GV.USER_NAME,GV.COMPUTER_ALIAS,'                " + Environment.NewLine +
                                "              || 'ALTV.APP_NAME,UPPER(ALTV.APP_DESC) AS CAPPLDESC, ALTV.APP_DESC,ALTV.APP_DATE,ALTV.BLOCKED_STATUS ,SUM(ALTV.ACTIVE_PERIOD)'   " + Environment.NewLine +
                                "              || 'FROM GROUP_USER_VIEW_BR GV JOIN '|| REPORTPERIOD ||' ON (ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID)'   " + Environment.NewLine +
                                "              || 'AND BLOCKED_STATUS <> 1 '   " + Environment.NewLine +
                                "              || :STRCONDITION;   " + Environment.NewLine +
                                "      " + Environment.NewLine +
                                "        /* EXCLUDE LIST */   " + Environment.NewLine +
                                "        SELECT COUNT(*) FROM EX_APP_TABLE INTO :APP_COUNT;   " + Environment.NewLine +
                                "        SELECT ENABLE_APP_EXCLUDE_LIST FROM SETTINGS_TABLE INTO :ENABLE_APP_EXCLUDE_LST;   " + Environment.NewLine +
                                "        IF (ENABLE_APP_EXCLUDE_LST = 0) THEN   " + Environment.NewLine +
                                "        BEGIN   " + Environment.NewLine +
                                "             APP_COUNT = 0;   " + Environment.NewLine +
                                "        END   " + Environment.NewLine +
                                "      " + Environment.NewLine +
                                "        STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);   " + Environment.NewLine +
                                "        STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);   " + Environment.NewLine +
                                "        STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);   " + Environment.NewLine +
                                "        STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);   " + Environment.NewLine +
                                "        STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);   " + Environment.NewLine +
                                "        STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);   " + Environment.NewLine +
                                "        STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);   " + Environment.NewLine +
                                "      " + Environment.NewLine +
                                "        IF (STRTIME <> '') THEN   " + Environment.NewLine +
                                "        BEGIN   " + Environment.NewLine +
                                "             STR = STR || ' AND(' || STRTIME || ')';   " + Environment.NewLine +
                                "        END   " + Environment.NewLine +
                                "      " + Environment.NewLine +
                                "        IF (APP_COUNT > 0) THEN   " + Environment.NewLine +
                                "        BEGIN   " + Environment.NewLine +
                                "            STR = STR || ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(ALTV.APP_NAME) LIKE ''%'' || UPPER(EX_APP_NAME) || ''%'') = 0';   " + Environment.NewLine +
                                "        END   " + Environment.NewLine +
                                "      " + Environment.NewLine +
                                "         /* APP TIMEOUT */   " + Environment.NewLine +
                                "       /* IF (IDLE_TIME_STATUS = 1) THEN   " + Environment.NewLine +
                                "        BEGIN   " + Environment.NewLine +
                                "         IF(DISPLAY_IDLETIME_URLS = 0) THEN   " + Environment.NewLine +
                                "         BEGIN   " + Environment.NewLine +
                                "           STR = STR || ' AND ALT.TOTAL_TIME < ' || :IDLE_TIME;   " + Environment.NewLine +
                                "         END   " + Environment.NewLine +
                                "        END*/   " + Environment.NewLine +
                                "           " + Environment.NewLine +
                                "    STRLIKEQUERY='';   " + Environment.NewLine +
                                "      " + Environment.NewLine +
                                "    FOR SELECT EXE_NAME FROM PROFILE_APP_TABLE WHERE PROFILE_ID=:PROFILE_ID INTO :STEMP_APP   " + Environment.NewLine +
                                "       DO    " + Environment.NewLine +
                                "       BEGIN   " + Environment.NewLine +
                                "        IF (STRLIKEQUERY = '') THEN   " + Environment.NewLine +
                                "        BEGIN   " + Environment.NewLine +
                                "         STRLIKEQUERY=STRLIKEQUERY || ' ALTV.APP_NAME LIKE '||'''' ||'%'|| REPLACE(:STEMP_APP, '''', '''''')|| '%'||'''' ;   " + Environment.NewLine +
                                "        END   " + Environment.NewLine +
                                "        ELSE IF (STRLIKEQUERY <> '') THEN   " + Environment.NewLine +
                                "        BEGIN   " + Environment.NewLine +
                                "         STRLIKEQUERY=STRLIKEQUERY || ' OR ALTV.APP_NAME LIKE '||'''' ||'%'|| REPLACE(:STEMP_APP, '''', '''''')|| '%'||'''' ;   " + Environment.NewLine +
                                "        END        " + Environment.NewLine +
                                "       END   " + Environment.NewLine +
                                "          " + Environment.NewLine +
                                "       IF(STRLIKEQUERY <> '') THEN   " + Environment.NewLine +
                                "       BEGIN   " + Environment.NewLine +
                                "           STRLIKEQUERY=' AND ' ||'(' ||  STRLIKEQUERY  ||')';   " + Environment.NewLine +
                                "           STR=STR || STRLIKEQUERY;   " + Environment.NewLine +
                                "       END   " + Environment.NewLine +
                                "       ELSE   " + Environment.NewLine +
                                "       BEGIN   " + Environment.NewLine +
                                "        STR=STR;   " + Environment.NewLine +
                                "       END   " + Environment.NewLine +
                                "       STR=STR ||'GROUP BY GV.GROUP_NAME, GV.COMPUTER_NAME, GV.USER_NAME,GV.COMPUTER_ALIAS,ALTV.APP_NAME,CAPPLDESC, ALTV.APP_DESC, ALTV.APP_DATE, ALTV.BLOCKED_STATUS, GV.PARENT_ID ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || IIF(UPPER(TRIM(:STRSORT)) = 'DESC', 'DESC', 'ASC');            " + Environment.NewLine +
                                "              " + Environment.NewLine +
                                "          " + Environment.NewLine +
                                "       FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,:USERGROUPNAME,:COMPUTERNAME,:USERNAME,:COMPUTER_ALIAS,   " + Environment.NewLine +
                                "   \t\t:APPNAME,:CAPPLDESC,:APPDESC,:APPDATE,:BLOCKEDSTATUS,:ACTIVEPERIOD   " + Environment.NewLine +
                                "       DO   " + Environment.NewLine +
                                "       BEGIN     " + Environment.NewLine +
                                "         SUSPEND;   " + Environment.NewLine +
                                "       END   " + Environment.NewLine +
                                "   END; ";
            // The exclude-list filter is added only when EX_APP_TABLE has rows and
            // ENABLE_APP_EXCLUDE_LIST is non-zero; it drops any app whose upper-cased name
            // contains an excluded name. Each EXE_NAME for PROFILE_ID adds an OR'd LIKE '%name%'
            // with its quotes doubled, so O'X becomes '%O''X%', and a profile with no rows adds no
            // filter. Rows sort by columns 1 to 4, then by column position INTSORT, where 11 is
            // the summed active period. STRSORT 'desc' in any letter case gives DESC; anything
            // else gives ASC. A NULL STRCONDITION or INTSORT turns STR into NULL, because || with
            // NULL yields NULL.
            return strQuery;
        }
        /*This Query is used to alter the procedure TRACK_ASSET_RPT*/
        public string ALTER_SP_TRACK_ASSET_RPT()
        {
            // Returns a parameterless selectable procedure that lists each computer with its
            // group, network details, client version, connection times and user. The joins are
            // inner joins, so a computer without a matching group or without any
            // COMPUTER_USER_TABLE row is left out. A computer with three users yields three rows
            // that repeat its own columns. Rows are ordered by group name and then computer name,
            // and the query sets no order among one computer's users. The INTO targets take the
            // SELECT columns by position, so the two lists have to stay in step.
            string strQuery = " CREATE OR ALTER PROCEDURE TRACK_ASSET_RPT " + Environment.NewLine +
                               " RETURNS( GROUP_NAME VARCHAR(100)," + Environment.NewLine +
                               " COMPUTER_NAME VARCHAR(200)," + Environment.NewLine +
                               " IP_ADDRESS VARCHAR(20)," + Environment.NewLine +
                               " MAC_ADDRESS VARCHAR(30)," + Environment.NewLine +
                               " CLIENT_VERSION VARCHAR(20)," + Environment.NewLine +
                               " LAST_CONNECTED TIMESTAMP," + Environment.NewLine +
                               " LAST_DISCONNECTED TIMESTAMP," + Environment.NewLine +
                               " USER_NAME VARCHAR(100))" + Environment.NewLine +
                               " AS" + Environment.NewLine +
                               " BEGIN " + Environment.NewLine +
                               " FOR SELECT GT.GROUP_NAME,CT.COMPUTER_NAME, " + Environment.NewLine +
                               " CT.IP_ADDRESS, CT.MAC_ADDRESS, CT.CLIENT_VERSION, " + Environment.NewLine +
                               " CT.LAST_CONNECTED, CT.LAST_DISCONNECTED, UT.USER_NAME FROM  " + Environment.NewLine +
                               " COMPUTER_TABLE CT JOIN GROUP_TABLE GT ON (CT.GROUP_ID=GT.GROUP_ID) JOIN " + Environment.NewLine +
                               " COMPUTER_USER_TABLE CUT ON (CT.COMPUTER_ID= CUT.COMPUTER_ID)" + Environment.NewLine +
                               " JOIN USER_TABLE UT ON (CUT.USER_ID=UT.USER_ID) ORDER BY GT.GROUP_NAME,CT.COMPUTER_NAME INTO" + Environment.NewLine +
                               " :GROUP_NAME, " + Environment.NewLine +
                               " :COMPUTER_NAME, " + Environment.NewLine +
                               " :IP_ADDRESS," + Environment.NewLine +
                               " :MAC_ADDRESS," + Environment.NewLine +
                               " :CLIENT_VERSION," + Environment.NewLine +
                               " :LAST_CONNECTED," + Environment.NewLine +
                               " :LAST_DISCONNECTED," + Environment.NewLine +
                               " :USER_NAME" + Environment.NewLine +
                               " DO " + Environment.NewLine +
                               " BEGIN " + Environment.NewLine +
                               " SUSPEND;" + Environment.NewLine +
                               " END" + Environment.NewLine +
                               " END;";
            // CREATE OR ALTER replaces an existing TRACK_ASSET_RPT or creates it if it is absent,
            // so running the returned statement twice leaves the same procedure in place.
            return strQuery;
        }
        /// <summary>
        /// Produces the procedure, named UPDATE_AUTO_LICENSING, that both writes and reads the
        /// ENABLE_AUTO_LIC flag in the SETTINGS_ID=1 row. Its static UPDATE names ENABLE_AUTO_LIC,
        /// so ALTER_TABLE_SETTINGS_TABLE has to run before this statement is executed.
        /// </summary>
        public string CREATE_SP_ENABLE_AUTO_LIC()
        {
            // SEND_TYPE 0 stores INPUT_STATUS and reaches no SUSPEND, so a select on the procedure
            // returns no rows. SEND_TYPE 1 runs the read through EXECUTE STATEMENT and suspends
            // once per matching row, and any other SEND_TYPE does nothing. For example, selecting
            // from UPDATE_AUTO_LICENSING(1, 0) returns the current flag and ignores INPUT_STATUS.
            // If no row has SETTINGS_ID=1, the write changes nothing and the read returns no rows.
            // The 62-character read query fits in the VARCHAR(100) STR.
            string strQuery = "CREATE OR ALTER PROCEDURE UPDATE_AUTO_LICENSING( SEND_TYPE INTEGER, INPUT_STATUS SMALLINT) RETURNS( OUTPUT_STATUS SMALLINT) AS DECLARE VARIABLE STR VARCHAR(100);  BEGIN  IF(SEND_TYPE=0) THEN  BEGIN  UPDATE SETTINGS_TABLE SET ENABLE_AUTO_LIC=:INPUT_STATUS WHERE SETTINGS_ID=1;  END  IF(SEND_TYPE=1) THEN  BEGIN  STR= 'SELECT ENABLE_AUTO_LIC FROM SETTINGS_TABLE WHERE SETTINGS_ID=1';  FOR EXECUTE STATEMENT(STR) INTO :OUTPUT_STATUS  DO  BEGIN  SUSPEND;  END  END  END; ";
            // Because of CREATE OR ALTER, running the returned statement when the procedure
            // already exists replaces its body rather than failing.
            return strQuery;
        }

        /// <summary>
        /// Backfills the flag to 1 on every SETTINGS_TABLE row, since the statement has no WHERE
        /// clause, which overrides the column default of 0 for all rows present when it runs. It
        /// needs the column from ALTER_TABLE_SETTINGS_TABLE to exist first.
        /// </summary>
        public string Update_ENABLE_AUTO_LIC_COL()
        {
            // Only rows inserted after this update that omit ENABLE_AUTO_LIC fall back to the
            // column default.
            string strQuery = " UPDATE SETTINGS_TABLE SET SETTINGS_TABLE.ENABLE_AUTO_LIC = 1";
            return strQuery;
        }

        /// <summary>
        /// Adds the ENABLE_AUTO_LIC column that both the backfill and the auto-licensing procedure
        /// depend on. ADD fails for a column that already exists, so a second run of this statement
        /// raises an error instead of being skipped.
        /// </summary>
        public string ALTER_TABLE_SETTINGS_TABLE()
        {
            // The default is written as the string '0', which the database converts to the
            // SMALLINT 0 for new rows that leave the column out.
            string strQuery = " ALTER TABLE SETTINGS_TABLE ADD ENABLE_AUTO_LIC SMALLINT DEFAULT '0'; ";
            return strQuery;
        }
        /// <summary>
        /// Produces an ALTER TRIGGER, which only changes a trigger that already exists. Unlike the
        /// CREATE OR ALTER procedures above, it fails if CLEAR_SOLUTION_SETTINGS has not been
        /// created, and the trigger keeps the table it was first defined on.
        /// </summary>
        public string ALTER_TRIGGER_CLEAR_SOLUTION()
        {
            // For each deleted row, the trigger resets the settings tied to that row's SOLUTION
            // value. Value 1 (BC) clears internet, URL, download, bypass, app-blocker, scheduler
            // and port settings, and value 2 (BR) clears report profiles, schedulers, email
            // settings and the bandwidth, URL and application logs. Value 3 (PM) clears power
            // schedules and policies, value 0 (AP) clears device logs, lists and blocks, and any
            // other value changes nothing. Category IDs 1 to 5, ports 80 and 443 and profile 1 are
            // kept. Most UPDATEs have no WHERE clause and so change every row, while the email
            // tables limit themselves to SETTINGS_ID=1.
            string strQuery = " ALTER TRIGGER CLEAR_SOLUTION_SETTINGS " + Environment.NewLine +
                              " ACTIVE AFTER  " + Environment.NewLine +
                              "   DELETE " + Environment.NewLine +
                              " POSITION 1 " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " IF (OLD.SOLUTION=1) THEN " + Environment.NewLine +
                              " /*BC*/ " + Environment.NewLine +
                              " BEGIN  " + Environment.NewLine +
                              " /*Remove Internet settings*/ " + Environment.NewLine +
                              " UPDATE INTERNET_TABLE SET INTERNET_ON=1,TIMER_STARTTIME=NULL, " + Environment.NewLine +
                              " TIMER_PERIOD=NULL,SCHEDULE_TYPE=1,SET_INTERNET_ON=1,PREV_SCHEDULE_TYPE=1, " + Environment.NewLine +
                              " INTERNET_MESSAGE=NULL,QUOTA=0,QUOTA_MESSAGE='Your Internet quota limit has been reached.',QUOTA_SESSION=60,QUOTA_ON=0,TEMP_QUOTA=0,USER_NOTIFICATION=1,NOTIFY_TIME=600; " + Environment.NewLine +
                              " /*Remove URL Filter settings*/ " + Environment.NewLine +
                              " DELETE FROM URL_TABLE; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Remove Download filter setings*/ " + Environment.NewLine +
                              " DELETE FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2,3,4,5); " + Environment.NewLine +
                              " DELETE FROM FILE_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2,3,4,5); " + Environment.NewLine +
                              " UPDATE GROUP_CATEGORY_TABLE SET FILTER_STATUS=0; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Remove Bypass Application setings*/ " + Environment.NewLine +
                              " DELETE FROM GROUP_BYPASS_EXE_TABLE; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Remove App Blocker setings*/ " + Environment.NewLine +
                              " DELETE FROM EXE_TABLE; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Remove AppBlocker Scheduler settings*/ " + Environment.NewLine +
                              " DELETE FROM GROUP_SCHEDULER_TABLE; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Remove Block Port Settings*/ " + Environment.NewLine +
                              " DELETE FROM GROUP_PORT_TABLE WHERE PORT_NUMBER <> 80 and PORT_NUMBER <> 443 ; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /* set The app_mode*/ " + Environment.NewLine +
                              " UPDATE SETTINGS_TABLE SET APP_MOD=0; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /* Remove group category filter settings*/ " + Environment.NewLine +
                              " DELETE FROM GROUP_URL_CATEGORY_TABLE_BC; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Update Category_Enable on Group_Settings_table*/ " + Environment.NewLine +
                              " UPDATE GROUP_SETTINGS_TABLE SET CATEGORY_ENABLE=1; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Update the CATEGORY_FILTER_MESSAGE and CF_MESSAGE_TYPE on Group_Settings_table*/ " + Environment.NewLine +
                              " UPDATE GROUP_SETTINGS_TABLE SET  CATEGORY_FILTER_MESSAGE='This URL is blocked. It belongs to a restricted category.', CF_MESSAGE_TYPE=0; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Update Safe_Search on Group_Settings_table " + Environment.NewLine +
                              " UPDATE GROUP_SETTINGS_TABLE SET SAFE_SEARCH=2;*/ " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /* Remove the Content Filter subscription details " + Environment.NewLine +
                              " DELETE FROM CATEGORY_LIC_TABLE;*/ " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Update Enable_Bypass_Common_Apps on Group_Settings_table*/ " + Environment.NewLine +
                              " UPDATE GROUP_SETTINGS_TABLE SET ENABLE_BYPASS_COMMON_APPS=1; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Update the Proxy Settings*/ " + Environment.NewLine +
                              " UPDATE SETTINGS_TABLE SET  ENABLE_PROXY_SETTINGS=0,PROXY_IP=NULL,PROXY_PORT=NULL; " + Environment.NewLine +
                              " END " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " ELSE IF (OLD.SOLUTION=2) THEN " + Environment.NewLine +
                              " /*BR*/ " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " /*Remove profile settings*/ " + Environment.NewLine +
                              " DELETE FROM REPORT_PROFILE_TABLE WHERE PROFILE_ID <> 1; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Remove Upload Scheduler settings*/ " + Environment.NewLine +
                              " DELETE FROM GROUP_UPLOAD_SCHEDULER_TABLE; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Remove URL tracking Scheduler settings*/ " + Environment.NewLine +
                              " DELETE FROM GROUP_TRACK_SCHEDULER_TABLE; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Remove Excluded URL List settings*/ " + Environment.NewLine +
                              " DELETE FROM EXCLUDE_TABLE; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Remove Email setttings*/ " + Environment.NewLine +
                              " UPDATE EMAIL_SETTINGS_TABLE SET " + Environment.NewLine +
                              " DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL, " + Environment.NewLine +
                              " EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL, " + Environment.NewLine +
                              " AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0,TRANSFER_ENCODING=0,LOGON_SETTING=0 WHERE " + Environment.NewLine +
                              " SETTINGS_ID=1; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Remove Bandwidth details*/ " + Environment.NewLine +
                              " DELETE FROM BW_LOG_TABLE; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Remove URL details*/ " + Environment.NewLine +
                              " DELETE FROM URL_LOG_TABLE; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Remove APP_LOG_CURR details*/ " + Environment.NewLine +
                              " DELETE FROM APP_LOG_TABLE_CURR; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Remove APP_LOG_TABLE details*/ " + Environment.NewLine +
                              " DELETE FROM APP_LOG_TABLE; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Update advanced report options*/ " + Environment.NewLine +
                              " UPDATE SETTINGS_TABLE SET ENABLE_URL_TRACKING=1,ENABLE_BW_TRACKING=0 ,ENABLE_CATEGORY_FILTERING=1, ENABLE_PROXY_SETTINGS_BR=0,PROXY_IP_BR=NULL,PROXY_PORT_BR=NULL; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " END " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " ELSE IF (OLD.SOLUTION=3) THEN " + Environment.NewLine +
                              " /*PM*/ " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " /*Remove Power Scheduler settings*/ " + Environment.NewLine +
                              " DELETE FROM GROUP_SHT_SCHEDULER_TABLE; " + Environment.NewLine +
                              " /*Remove Shutdown Options*/ " + Environment.NewLine +
                              " UPDATE GROUP_SHUTDOWN_DETAILS SET ENABLE_SHT_SCH=0, ENABLE_SHT_MSG=0,ENABLE_POWER_POLICY=0; " + Environment.NewLine +
                              " /*Remove Advanced Power Policies*/ " + Environment.NewLine +
                              " UPDATE POWER_POLICY_TABLE SET " + Environment.NewLine +
                              " MONITOR_PLUGGED=0, " + Environment.NewLine +
                              " MONITOR_BATTERY=0, " + Environment.NewLine +
                              " HARDDISK_PLUGGED=0, " + Environment.NewLine +
                              " HARDDISK_BATTERY=0, " + Environment.NewLine +
                              " STANDBY_PLUGGED=0, " + Environment.NewLine +
                              " STANDBY_BATTERY=0, " + Environment.NewLine +
                              " HIBERNATE_PLUGGED=0, " + Environment.NewLine +
                              " HIBERNATE_BATTERY=0; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " UPDATE POWER_POLICY_TABLE SET OVERRIDE_POLICY=0; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " DELETE FROM POWER_EXE_TABLE; " + Environment.NewLine +
                              " END " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " ELSE IF (OLD.SOLUTION=0) THEN " + Environment.NewLine +
                              " /*AP*/ " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              "  UPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_REPORT=1,ENABLE_USB_REPORT=0; " + Environment.NewLine +
                              "  DELETE FROM DEVICE_LOG_TABLE; " + Environment.NewLine +
                              "  DELETE FROM DEVICE_BLOCK_TABLE; " + Environment.NewLine +
                              "  DELETE FROM DEVICE_ALLOWEDLIST_TABLE; " + Environment.NewLine +
                              "  DELETE FROM DEVICELIST_TABLE; " + Environment.NewLine +
                              "  DELETE FROM GROUP_DEVICE_SCHEDULER_TABLE; " + Environment.NewLine +
                              "  UPDATE BLOCK_TABLE SET " + Environment.NewLine +
                              "   UNKNOWNDEVICE=0, " + Environment.NewLine +
                              "   USB=0, " + Environment.NewLine +
                              "   CD=0, " + Environment.NewLine +
                              "   FLOPPY=0, " + Environment.NewLine +
                              "   TAPE=0, " + Environment.NewLine +
                              "   EXT_HARD_DRIVES=0, " + Environment.NewLine +
                              "   FIXEDDISK=0, " + Environment.NewLine +
                              "   FIREWIRE=0, " + Environment.NewLine +
                              "   SD=0, " + Environment.NewLine +
                              "   MMC=0, " + Environment.NewLine +
                              "   BLUETOOTH=0, " + Environment.NewLine +
                              "   INFRARED=0, " + Environment.NewLine +
                              "   WIFI=0, " + Environment.NewLine +
                              "   SERIAL=0, " + Environment.NewLine +
                              "   PARALLEL=0, " + Environment.NewLine +
                              "   IMAGING=0, " + Environment.NewLine +
                              "   PORTABLE=0, " + Environment.NewLine +
                              "   PRINTER=0, " + Environment.NewLine +
                              "   COM_PORT=0, " + Environment.NewLine +
                              "   SOUND=0; " + Environment.NewLine +
                              "    " + Environment.NewLine +
                              " /*Remove AccessPatrol profile settings*/ " + Environment.NewLine +
                              " DELETE FROM REPORT_PROFILE_TABLE_AP WHERE PROFILE_ID <> 1; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Remove AccessPatrol Email setttings*/ " + Environment.NewLine +
                              " UPDATE EMAIL_SETTINGS_TABLE_AP SET " + Environment.NewLine +
                              " DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL, " + Environment.NewLine +
                              " EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL, " + Environment.NewLine +
                              " AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0,TRANSFER_ENCODING=0,LOGON_SETTING=0 WHERE " + Environment.NewLine +
                              " SETTINGS_ID=1; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /*Remove USB File details*/ " + Environment.NewLine +
                              " DELETE FROM USB_FILE_TABLE; " + Environment.NewLine +
                              " END " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " END;";
            // A failing statement inside the trigger aborts the DELETE that fired it. Deleting
            // several rows in one statement runs the body once per row, so one solution's cleanup
            // can run more than once; its DELETEs and fixed-value UPDATEs reach the same end state
            // each time.
            return strQuery;
        }          
    }
}
