/*
 * Builds the T-SQL text for one database upgrade step on SQL Server: procedure bodies to ALTER or
 * CREATE, new columns for the e-mail tables, and a view. Each method only assembles a string and
 * returns it, and the caller runs it. Several procedures read or write the new DAYCOUNT,
 * NOTIFY_STATUS and ENABLE_CREDENTIALS columns, so the ALTER TABLE scripts need to have run before
 * those procedures execute. The CREATE scripts fail if the object already exists, and the ADD
 * COLUMN scripts fail if the column is already there, so each script can be applied only once
 * against a given database.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.Data.SqlClient;
using System.Windows.Forms;



namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_4_200_0
    {
        public string ALTER_GROUP_PORT_PUT_DBUPDATER_BC()
        {
            // The pieces are joined with Environment.NewLine because the script contains a "--"
            // comment after the loop's END. Without line breaks, that comment would run on and
            // swallow the Close, Deallocate and final END that follow it, and the procedure would
            // not compile.
            string StrQuery = " ALTER PROCEDURE [dbo].[GROUP_PORT_PUT_DBUPDATER_BC] " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              " DECLARE  @GROUP_ID INTEGER; " + Environment.NewLine +
                              " DECLARE  @PORT_COUNT SMALLINT; " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " DECLARE CUR_TRANS CURSOR FOR SELECT GROUP_ID FROM GROUP_TABLE " + Environment.NewLine +
                              " OPEN CUR_TRANS; " + Environment.NewLine +
                              " Fetch Next From CUR_TRANS Into @GROUP_ID " + Environment.NewLine +
                              " While @@Fetch_Status = 0 " + Environment.NewLine +
                              " \tBEGIN " + Environment.NewLine +
                              " \t\tSET @PORT_COUNT=0; " + Environment.NewLine +
                              " \t\tSET @PORT_COUNT=(SELECT COUNT(GROUP_PORT_ID) FROM GROUP_PORT_TABLE WHERE GROUP_ID=@GROUP_ID AND PORT_NUMBER=8080); " + Environment.NewLine +
                              " \t\tIF(@PORT_COUNT=0) " + Environment.NewLine +
                              " \t\t\tBEGIN " + Environment.NewLine +
                              " \t\t\t\tINSERT INTO GROUP_PORT_TABLE (GROUP_ID,PORT_NUMBER,FILTER_TYPE,PORT_TYPE, PORT_RANGE) VALUES (@GROUP_ID,8080,1,'HTTP',0); " + Environment.NewLine +
                              " \t\t\tEND " + Environment.NewLine +
                              " \t\tFetch Next From CUR_TRANS Into @GROUP_ID " + Environment.NewLine +
                              " \tEND -- End of Fetch " + Environment.NewLine +
                              " \tClose CUR_TRANS " + Environment.NewLine +
                              " \tDeallocate CUR_TRANS " + Environment.NewLine +
                              " END ";

            return StrQuery;
        }

        /// <summary>
        /// Returns a CREATE for RESET_GROUP_PORT_TABLE, which deletes every port row of one group
        /// and then inserts three fixed rows: 80 with filter 1 and 'HTTP', 443 with filter 5 and
        /// 'HTTPS', and 8080 with filter 1 and 'HTTPS'. PORT_RANGE is not listed in the inserts, so
        /// those rows take whatever the column's default gives. The procedure ends with a one-row
        /// result whose single column is named RETVAL.
        /// </summary>
        public string CREATE_RESET_GROUP_PORT_TABLE()
        {
            string StrQuery = "  CREATE PROCEDURE dbo.[RESET_GROUP_PORT_TABLE] " + Environment.NewLine +
                                "       @GROUPID INTEGER  " + Environment.NewLine +
                                "       AS  " + Environment.NewLine +
                                "       BEGIN  " + Environment.NewLine +
                                " \t  DECLARE @RETVAL SMALLINT; " + Environment.NewLine +
                                "       DELETE FROM GROUP_PORT_TABLE WHERE GROUP_ID=@GROUPID;  " + Environment.NewLine +
                                "       INSERT INTO GROUP_PORT_TABLE (GROUP_ID, PORT_NUMBER,FILTER_TYPE,PORT_TYPE) VALUES (@GROUPID, 80,1,'HTTP');  " + Environment.NewLine +
                                "       INSERT INTO GROUP_PORT_TABLE (GROUP_ID, PORT_NUMBER,FILTER_TYPE,PORT_TYPE) VALUES (@GROUPID,443,5,'HTTPS');  " + Environment.NewLine +
                                "       INSERT INTO GROUP_PORT_TABLE (GROUP_ID, PORT_NUMBER,FILTER_TYPE,PORT_TYPE) VALUES (@GROUPID,8080,1,'HTTPS');  " + Environment.NewLine +
                                "       SELECT @RETVAL AS [RETVAL];  " + Environment.NewLine + "       END ; ";

            return StrQuery;
        }

        /// <summary>
        /// Returns an ALTER TABLE that adds DAYCOUNT to EMAIL_SCHEDULER_TABLE as NOT NULL with
        /// default 0. Because the column is NOT NULL with a default, SQL Server fills existing
        /// schedule rows with 0, so the scheduler procedures below can read it without a null
        /// check.
        /// </summary>
        public string ALTER_ADD_DAYCOUNT_EMAIL_SCHEDULER_TABLE()
        {
            string StrQuery = "ALTER TABLE EMAIL_SCHEDULER_TABLE ADD DAYCOUNT INTEGER DEFAULT 0 NOT NULL;";

            return StrQuery;
        }

        public string ALTER_ADD_NOTIFY_STATUS_EMAIL_SETTINGS_TABLE()
        {
            string StrQuery = "ALTER TABLE EMAIL_SETTINGS_TABLE ADD NOTIFY_STATUS INTEGER DEFAULT 0 NOT NULL;";

            return StrQuery;
        }

        /// <summary>
        /// Adds ENABLE_CREDENTIALS as a SMALLINT flag, 0 on existing rows. GET_EMAIL_CONFIGURATION
        /// passes it in as an INTEGER parameter, so values are narrowed to SMALLINT when stored.
        /// </summary>
        public string ALTER_ADD_ENABLE_CREDENTIALS_EMAIL_SETTINGS_TABLE()
        {
            string StrQuery = "ALTER TABLE EMAIL_SETTINGS_TABLE ADD ENABLE_CREDENTIALS SMALLINT DEFAULT 0 NOT NULL;";

            return StrQuery;
        }

        /// <summary>
        /// Adds DOMAIN_NAME with a default of '' but without NOT NULL. SQL Server then leaves rows
        /// that already exist as NULL and uses '' only for rows inserted later. Readers of
        /// EMAIL_GETNAME_SETTINGS_BR can therefore get NULL here.
        /// </summary>
        public string ALTER_ADD_DOMAIN_NAME_EMAIL_SETTINGS_TABLE()
        {
            string StrQuery = "ALTER TABLE EMAIL_SETTINGS_TABLE ADD DOMAIN_NAME NVARCHAR(1000) DEFAULT '';";

            return StrQuery;
        }

        /// <summary>
        /// Adds USERNAME, nullable with a '' default, like DOMAIN_NAME: rows that already exist get
        /// NULL and later inserts get ''.
        /// </summary>
        public string ALTER_ADD_USERNAME_EMAIL_SETTINGS_TABLE()
        {
            string StrQuery = "ALTER TABLE EMAIL_SETTINGS_TABLE ADD USERNAME NVARCHAR(1000) DEFAULT '';";

            return StrQuery;
        }

        /// <summary>
        /// Adds PASSWORD, nullable with a '' default, like DOMAIN_NAME. The value is stored as
        /// given and returned unchanged by EMAIL_GETNAME_SETTINGS_BR.
        /// </summary>
        public string ALTER_ADD_PASSWORD_EMAIL_SETTINGS_TABLE()
        {
            string StrQuery = "ALTER TABLE EMAIL_SETTINGS_TABLE ADD PASSWORD NVARCHAR(1000) DEFAULT '';";

            return StrQuery;
        }

        public string ALTER_EMAIL_GET_SCHEDULER_BR()
        {
            string StrQuery = " ALTER PROCEDURE [dbo].[EMAIL_GET_SCHEDULER_BR] " + Environment.NewLine +
                               "   @EMAIL_SCH_ID INTEGER, " + Environment.NewLine +
                               "   @OPERATOR_ID INTEGER " + Environment.NewLine +
                               " AS " + Environment.NewLine +
                               " DECLARE  @STARTDAY INTEGER; " + Environment.NewLine +
                               " DECLARE  @STARTMONTH INTEGER; " + Environment.NewLine +
                               " DECLARE  @STARTYEAR INTEGER; " + Environment.NewLine +
                               " DECLARE  @TEMP_DATE VARCHAR(25)='1970-1-1'; " + Environment.NewLine +
                               " DECLARE  @TEMP_SCH_TIME VARCHAR(25); " + Environment.NewLine +
                               " DECLARE  @TEMP_SCH_TIME_STRING VARCHAR(25); " + Environment.NewLine +
                               " DECLARE  @TEMP_SCH_TIME_VALUE TIME; " + Environment.NewLine +
                               " BEGIN " + Environment.NewLine +
                               " /* gets scheduler details of a group */ " + Environment.NewLine +
                               "  /* SET @STARTDAY='1'; " + Environment.NewLine +
                               "   SET @STARTMONTH='1'; " + Environment.NewLine +
                               "   SET @STARTYEAR='1970'; " + Environment.NewLine +
                               "   SET @TEMP_DATE=@STARTYEAR+'-'+@STARTMONTH+'-'+@STARTDAY;*/ " + Environment.NewLine +
                               "   IF (@EMAIL_SCH_ID = 0)  " + Environment.NewLine +
                               " \t   BEGIN " + Environment.NewLine +
                               " \t\t\t SELECT EST.EMAIL_SCH_ID, " + Environment.NewLine +
                               " \t\t\t\t EST.EMAIL_ADDRESSES, " + Environment.NewLine +
                               " \t\t\t\t EST.PROFILE_ID, " + Environment.NewLine +
                               " \t\t\t\t PT.PROFILE_NAME, " + Environment.NewLine +
                               " \t\t\t\t EST.REPORT_FORMAT, " + Environment.NewLine +
                               " \t\t\t\t cast(@TEMP_DATE +' '+CONVERT(NVARCHAR(10),EST.SCH_TIME, 108) as datetime)  AS  SCH_TIME, " + Environment.NewLine +
                               " \t\t\t\t EST.DAILY_WEEKLY_MONTHLY, " + Environment.NewLine +
                               " \t\t\t\t EST.WEEKDAYS, " + Environment.NewLine +
                               " \t\t\t\t EST.DAYCOUNT " + Environment.NewLine +
                               " \t\t\t\t FROM EMAIL_SCHEDULER_TABLE EST INNER JOIN REPORT_PROFILE_TABLE PT ON EST.PROFILE_ID = PT.PROFILE_ID " + Environment.NewLine +
                               " \t\t\t\t  WHERE PT.OPERATOR_ID = @OPERATOR_ID " + Environment.NewLine +
                               " \t  END " + Environment.NewLine +
                               "   ELSE " + Environment.NewLine +
                               "   BEGIN " + Environment.NewLine +
                               "         SELECT EST.EMAIL_SCH_ID, " + Environment.NewLine +
                               "              EST.EMAIL_ADDRESSES, " + Environment.NewLine +
                               "              EST.PROFILE_ID, " + Environment.NewLine +
                               "              PT.PROFILE_NAME, " + Environment.NewLine +
                               "              EST.REPORT_FORMAT, " + Environment.NewLine +
                               "               cast(@TEMP_DATE+' '+ convert(varchar(10), EST.SCH_TIME, 108) as datetime)  AS  SCH_TIME, " + Environment.NewLine +
                               "              EST.DAILY_WEEKLY_MONTHLY, " + Environment.NewLine +
                               "              EST.WEEKDAYS, " + Environment.NewLine +
                               " \t\t\t EST.DAYCOUNT " + Environment.NewLine +
                               "              FROM EMAIL_SCHEDULER_TABLE EST INNER JOIN REPORT_PROFILE_TABLE PT ON EST.PROFILE_ID = PT.PROFILE_ID " + Environment.NewLine +
                               "              WHERE EST.EMAIL_SCH_ID = @EMAIL_SCH_ID AND PT.OPERATOR_ID = @OPERATOR_ID " + Environment.NewLine +
                               "   END " + Environment.NewLine +
                               " END; ";

            return StrQuery;
        }

        public string ALTER_EMAIL_PUT_SCHEDULER_BR()
        {
            // @SCH_TIME arrives as text and is converted with CONVERT style 101, the US mm/dd/yyyy
            // form, so callers must format it to match, or the conversion raises an error. The
            // update branch casts the value back to nvarchar(20) before assigning SCH_TIME, while
            // the insert branch stores the datetime directly.
            string StrQuery = " ALTER PROCEDURE [dbo].[EMAIL_PUT_SCHEDULER_BR] " + Environment.NewLine +
                              "   @EMAIL_SCHEDULER_ID INTEGER,@EMAIL_ADDRESSES VARCHAR(1000),@PROFILE_ID INTEGER,@REPORT_FORMAT SMALLINT, " + Environment.NewLine +
                              "   @DAILY_WEEKLY_MONTHLY SMALLINT,@WEEKDAYS INTEGER,@SCH_TIME NVARCHAR(100),@DAYCOUNT INTEGER " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              " DECLARE @EMAIL_SCH_ID INTEGER; " + Environment.NewLine +
                              " DECLARE @_SCH_TIME DATETIME; " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " /* adds a new schedule*/ " + Environment.NewLine +
                              "   SET @_SCH_TIME=CONVERT(DATETIME,@SCH_TIME,101); " + Environment.NewLine +
                              "   IF (@EMAIL_SCHEDULER_ID = 0)  " + Environment.NewLine +
                              " \t  BEGIN " + Environment.NewLine +
                              " \t\t\tINSERT INTO EMAIL_SCHEDULER_TABLE (EMAIL_ADDRESSES,PROFILE_ID,REPORT_FORMAT,DAILY_WEEKLY_MONTHLY,WEEKDAYS,SCH_TIME,DAYCOUNT) " + Environment.NewLine +
                              " \t\t\tVALUES\t(@EMAIL_ADDRESSES,@PROFILE_ID,@REPORT_FORMAT,@DAILY_WEEKLY_MONTHLY,@WEEKDAYS,@_SCH_TIME, @DAYCOUNT); " + Environment.NewLine +
                              " \t\t\tSELECT @EMAIL_SCH_ID=MAX(EMAIL_SCH_ID) FROM EMAIL_SCHEDULER_TABLE ; " + Environment.NewLine +
                              " \t  END " + Environment.NewLine +
                              "   ELSE " + Environment.NewLine +
                              " \t  BEGIN " + Environment.NewLine +
                              " \t\t   UPDATE\tEMAIL_SCHEDULER_TABLE  " + Environment.NewLine +
                              " \t\t   SET\t\tEMAIL_ADDRESSES = @EMAIL_ADDRESSES, PROFILE_ID = @PROFILE_ID,REPORT_FORMAT = @REPORT_FORMAT,  " + Environment.NewLine +
                              " \t\t\t\t\tDAILY_WEEKLY_MONTHLY = @DAILY_WEEKLY_MONTHLY,WEEKDAYS = @WEEKDAYS,SCH_TIME = CAST(@_SCH_TIME AS nvarchar(20)), " + Environment.NewLine +
                              " \t\t\t\t\tDAYCOUNT = @DAYCOUNT " + Environment.NewLine +
                              " \t\t\tWHERE\tEMAIL_SCH_ID = @EMAIL_SCHEDULER_ID; " + Environment.NewLine +
                              " \t\t   SET @EMAIL_SCH_ID = @EMAIL_SCHEDULER_ID; " + Environment.NewLine +
                              " \t  END " + Environment.NewLine +
                              " SELECT @EMAIL_SCH_ID AS [EMAIL_SCH_ID]; " + Environment.NewLine +
                              " END; ";

            return StrQuery;
        }

        public string ALTER_EMAIL_SCH_GET_BR()
        {
            // REPORTER_TABLE is joined without a join condition and filtered to REPORTER_ID 1 and
            // OBJECT_TYPE 0, so each matching schedule carries that row's ENABLE_EMAIL_SCH flag as
            // ENABLE_SCH. If no such reporter row exists, the query returns nothing even when
            // schedules match the time.
            string StrQuery = " ALTER PROCEDURE [dbo].[EMAIL_SCH_GET_BR] " + Environment.NewLine +
                              "   @SCH_TIME TIME " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " /* GETS SCHEDULER DETAILS OF A GROUP */ " + Environment.NewLine +
                              "      /* SELECT ENABLE_EMAIL_SCH FROM REPORTER_TABLE WHERE REPORTER_ID=1 AND OBJECT_TYPE=0 INTO :ENABLE_SCH;*/ " + Environment.NewLine +
                              "        SELECT\tEST.EMAIL_ADDRESSES,EST.PROFILE_ID,EST.REPORT_FORMAT,EST.DAILY_WEEKLY_MONTHLY,EST.WEEKDAYS,RT.ENABLE_EMAIL_SCH AS ENABLE_SCH, EST.DAYCOUNT AS DAYCOUNT " + Environment.NewLine +
                              " \t\tFROM\tEMAIL_SCHEDULER_TABLE EST, REPORTER_TABLE RT  " + Environment.NewLine +
                              " \t\tWHERE\tCAST(EST.SCH_TIME AS TIME) = CAST(@SCH_TIME AS TIME) AND RT.REPORTER_ID=1 AND RT.OBJECT_TYPE=0 " + Environment.NewLine +
                              " END; ";

            return StrQuery;
        }

        public string ALTER_GET_EMAIL_CONFIGURATION()
        {
            // None of the parameters has a default, so callers pass all seven even for a read.
            // @SEL_TYPE 4, 5 and 6 always write NOTIFY_STATUS and ENABLE_CREDENTIALS, so callers
            // must send the current values to keep them. In type 4, an empty or NULL @SAVE_PATH
            // leaves SAVE_TO_PATH untouched; because LEN ignores trailing spaces, a path of '   '
            // also counts as empty. Type 2 writes @SET_DAYS to SETTINGS_TABLE, while type 9 writes
            // the same parameter to LOCAL_CONSOLE. Type 3 is the only read that returns the new
            // NOTIFYSTATUS and ENABLECREDENTIALS columns.
            string StrQuery = " ALTER PROCEDURE [dbo].[GET_EMAIL_CONFIGURATION] " + Environment.NewLine +
                              "   @SEL_TYPE INTEGER, " + Environment.NewLine +
                              "   @SET_DAYS INTEGER, " + Environment.NewLine +
                              "   @DISABLE_EMAIL SMALLINT, " + Environment.NewLine +
                              "   @ENABLE_SAVE SMALLINT, " + Environment.NewLine +
                              "   @SAVE_PATH VARCHAR(1000), " + Environment.NewLine +
                              "   @NOTIFY_STATUS INTEGER, " + Environment.NewLine +
                              "   @ENABLE_CREDENTIALS INTEGER " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              "   DECLARE @INTVAL1 INTEGER; " + Environment.NewLine +
                              "   DECLARE @INTVAL2 INTEGER; " + Environment.NewLine +
                              "   DECLARE @SAVED_PATH VARCHAR(1000); " + Environment.NewLine +
                              " BEGIN   " + Environment.NewLine +
                              "   SET @INTVAL1=0;   " + Environment.NewLine +
                              "   SET @INTVAL2=0;   " + Environment.NewLine +
                              "   SET @SAVED_PATH='';   " + Environment.NewLine +
                              "   IF(@SEL_TYPE=0)    " + Environment.NewLine +
                              "   BEGIN   " + Environment.NewLine +
                              "   SELECT SAVE_TO_PATH AS [SAVED_PATH] FROM EMAIL_SETTINGS_TABLE WHERE SETTINGS_ID=1;    " + Environment.NewLine +
                              "   END   " + Environment.NewLine +
                              "   IF(@SEL_TYPE=1)    " + Environment.NewLine +
                              "   BEGIN   " + Environment.NewLine +
                              "   SELECT DELETE_SAVED_FILES_DAYS AS [INTVAL1] FROM SETTINGS_TABLE WHERE SETTINGS_ID=1;    " + Environment.NewLine +
                              "   END  " + Environment.NewLine +
                              "   IF(@SEL_TYPE=2)    " + Environment.NewLine +
                              "   BEGIN   " + Environment.NewLine +
                              "   UPDATE SETTINGS_TABLE SET DELETE_SAVED_FILES_DAYS=@SET_DAYS WHERE SETTINGS_ID=1;   " + Environment.NewLine +
                              "   END   " + Environment.NewLine +
                              "   IF(@SEL_TYPE=3)    " + Environment.NewLine +
                              "   BEGIN   " + Environment.NewLine +
                              "   SELECT DISABLE_EMAIL AS [INTVAL1], ENABLE_SAVE AS [INTVAL2], SAVE_TO_PATH AS [SAVED_PATH], NOTIFY_STATUS AS [NOTIFYSTATUS], ENABLE_CREDENTIALS AS  [ENABLECREDENTIALS] FROM EMAIL_SETTINGS_TABLE WHERE SETTINGS_ID=1;  " + Environment.NewLine +
                              "   END  " + Environment.NewLine +
                              "   IF(@SEL_TYPE=4)     " + Environment.NewLine +
                              "   BEGIN   " + Environment.NewLine +
                              "   IF(@SAVE_PATH IS NULL OR LEN(@SAVE_PATH)<=0)   " + Environment.NewLine +
                              "   BEGIN  " + Environment.NewLine +
                              "   UPDATE EMAIL_SETTINGS_TABLE SET DISABLE_EMAIL=@DISABLE_EMAIL, ENABLE_SAVE=@ENABLE_SAVE, NOTIFY_STATUS =@NOTIFY_STATUS, ENABLE_CREDENTIALS =@ENABLE_CREDENTIALS WHERE SETTINGS_ID=1;    " + Environment.NewLine +
                              "   END  " + Environment.NewLine +
                              "   ELSE  " + Environment.NewLine +
                              "   BEGIN  " + Environment.NewLine +
                              "   UPDATE EMAIL_SETTINGS_TABLE SET DISABLE_EMAIL=@DISABLE_EMAIL, ENABLE_SAVE=@ENABLE_SAVE ,SAVE_TO_PATH=@SAVE_PATH, NOTIFY_STATUS =@NOTIFY_STATUS, ENABLE_CREDENTIALS =@ENABLE_CREDENTIALS WHERE SETTINGS_ID=1;    " + Environment.NewLine +
                              "   END  " + Environment.NewLine +
                              "   END   " + Environment.NewLine +
                              "   IF(@SEL_TYPE=5)    " + Environment.NewLine +
                              "   BEGIN   " + Environment.NewLine +
                              "   UPDATE EMAIL_SETTINGS_TABLE SET SAVE_TO_PATH=@SAVE_PATH, NOTIFY_STATUS =@NOTIFY_STATUS, ENABLE_CREDENTIALS =@ENABLE_CREDENTIALS WHERE SETTINGS_ID=1;   " + Environment.NewLine +
                              "   END  " + Environment.NewLine +
                              "   IF(@SEL_TYPE=6)    " + Environment.NewLine +
                              "   BEGIN   " + Environment.NewLine +
                              "   UPDATE EMAIL_SETTINGS_TABLE SET DEFAULT_PATH=@SAVE_PATH,  NOTIFY_STATUS =@NOTIFY_STATUS, ENABLE_CREDENTIALS =@ENABLE_CREDENTIALS WHERE SETTINGS_ID=1;   " + Environment.NewLine +
                              "   END   " + Environment.NewLine +
                              "   IF(@SEL_TYPE=7)    " + Environment.NewLine +
                              "   BEGIN   " + Environment.NewLine +
                              "   SELECT DEFAULT_PATH AS [SAVED_PATH] FROM EMAIL_SETTINGS_TABLE WHERE SETTINGS_ID=1;  " + Environment.NewLine +
                              "   END  " + Environment.NewLine +
                              "   IF(@SEL_TYPE=8)   " + Environment.NewLine +
                              "   BEGIN  " + Environment.NewLine +
                              "   UPDATE EMAIL_SETTINGS_TABLE SET DEFAULT_PATH=SAVE_TO_PATH WHERE SETTINGS_ID=1;  " + Environment.NewLine +
                              "   END  " + Environment.NewLine +
                              "   IF(@SEL_TYPE=9)  " + Environment.NewLine +
                              "   BEGIN  " + Environment.NewLine +
                              "   UPDATE EMAIL_SETTINGS_TABLE SET LOCAL_CONSOLE=@SET_DAYS WHERE SETTINGS_ID=1;  " + Environment.NewLine +
                              "   END  " + Environment.NewLine +
                              "   IF(@SEL_TYPE=10)   " + Environment.NewLine +
                              "   BEGIN  " + Environment.NewLine +
                              "   SELECT LOCAL_CONSOLE AS [INTVAL1] FROM EMAIL_SETTINGS_TABLE WHERE SETTINGS_ID=1;    " + Environment.NewLine +
                              "   END  " + Environment.NewLine +
                              "   END; ";

            return StrQuery;
        }

        /// <summary>
        /// Returns a CREATE for EMAIL_GETNAME_SETTINGS_BR, which returns DOMAIN_NAME, USERNAME and
        /// PASSWORD. It has no WHERE clause, so it returns one row for every row in
        /// EMAIL_SETTINGS_TABLE, not only SETTINGS_ID 1 as GET_EMAIL_CONFIGURATION uses.
        /// </summary>
        public string CREATE_PROCEDURE_EMAIL_GETNAME_SETTINGS_BR()
        {
            string StrQuery = "   CREATE PROCEDURE dbo.[EMAIL_GETNAME_SETTINGS_BR] " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              "  SELECT DOMAIN_NAME AS [DOMAIN_NAME],USERNAME AS [USERNAME] ,PASSWORD AS [PASSWORD] FROM EMAIL_SETTINGS_TABLE ; " + Environment.NewLine +
                              " END; ";

            return StrQuery;
        }

        /// <summary>
        /// Returns a CREATE for BW_LOG_GET_DATE_RANGE, which reports the earliest and latest
        /// VISITED_TIME in BW_LOG_TABLE as START_DATE and STOP_DATE. As an aggregate without GROUP
        /// BY, it always returns exactly one row; when the table is empty, both columns are NULL.
        /// </summary>
        public string CREATE_BW_LOG_GET_DATE_RANGE()
        {
            string StrQuery = " CREATE PROCEDURE dbo.[BW_LOG_GET_DATE_RANGE] " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              " DECLARE @ROWCOUNT INTEGER; " + Environment.NewLine +
                              " BEGIN    " + Environment.NewLine +
                              " SELECT MIN(VISITED_TIME) AS [START_DATE] ,  MAX(VISITED_TIME) AS [STOP_DATE]  FROM BW_LOG_TABLE; " + Environment.NewLine +
                              "    END; ";

            return StrQuery;
        }

        /// <summary>
        /// Returns a CREATE for the view VUSER_COUNT_AP, which lists users who have EAP set to 1 in
        /// USER_FEATURES and are linked through COMPUTER_USER_TABLE to at least one computer that
        /// also has EAP set to 1 in COMPUTER_FEATURES. DISTINCT collapses a user who is on several
        /// such computers into one USER_ID row.
        /// </summary>
        public string View_USERS_IMPORT_APVUSER_COUNT_AP()
        {
            string StrQuery = " CREATE VIEW [dbo].[VUSER_COUNT_AP]( USER_ID) " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              " SELECT DISTINCT UF.USER_ID FROM USER_FEATURES UF,COMPUTER_USER_TABLE CUT ,COMPUTER_FEATURES CF " + Environment.NewLine +
                              " WHERE  UF.EAP=1 AND  CF.EAP=1  AND  UF.USER_ID =CUT.USER_ID  AND  CF.COMPUTER_ID= CUT.COMPUTER_ID; ";

            return StrQuery;
        }

        /// <summary>
        /// Returns a CREATE for USERS_GET_IMPORTED_AP. It first counts the group's users that have
        /// no COMPUTER_USER_TABLE row, using a LEFT JOIN and an IS NULL test. If any exist, it
        /// returns only those users; otherwise it returns the group's users that sit on a computer
        /// with EAP set to 1. For example, if a group holds user A with no computer and user B with
        /// one, the count is 1 and only A is returned.
        /// </summary>
        public string SP_USERS_IMPORTED_AP()
        {
            // The group name comes from a subquery that also requires GROUP_TYPE 1, so for any
            // other group type that column is NULL. The column has no alias, so readers must
            // address it by position.
            string StrQuery = " CREATE PROCEDURE [dbo].[USERS_GET_IMPORTED_AP] " + Environment.NewLine +
                              " @GROUP_ID INTEGER " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              " DECLARE  @TEMP_USER_COUNT INTEGER; " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " \tSELECT @TEMP_USER_COUNT=COUNT(UT.USER_ID) FROM USER_TABLE UT " + Environment.NewLine +
                              " \t\tLEFT OUTER JOIN COMPUTER_USER_TABLE CUT " + Environment.NewLine +
                              " \t\tON (UT.USER_ID = CUT.USER_ID) " + Environment.NewLine +
                              " \t\tWHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=@GROUP_ID; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " IF (@TEMP_USER_COUNT>0) " + Environment.NewLine +
                              " \tBEGIN " + Environment.NewLine +
                              " \t\tSELECT DISTINCT UT.USER_ID,UT.USER_NAME,UT.USER_KEY, " + Environment.NewLine +
                              " \t\t\t\t(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = @GROUP_ID AND GROUP_TYPE=1), " + Environment.NewLine +
                              " \t\t\t\tUT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
                              " \t\tFROM USER_TABLE UT " + Environment.NewLine +
                              " \t\t\tLEFT OUTER JOIN COMPUTER_USER_TABLE CUT ON (UT.USER_ID = CUT.USER_ID) " + Environment.NewLine +
                              " \t\tWHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=@GROUP_ID " + Environment.NewLine +
                              " \tEND " + Environment.NewLine +
                              " ELSE " + Environment.NewLine +
                              " \tBEGIN " + Environment.NewLine +
                              " \t\tSELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY, " + Environment.NewLine +
                              " \t\t(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = @GROUP_ID AND GROUP_TYPE=1) , " + Environment.NewLine +
                              " \t\tUT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION " + Environment.NewLine +
                              " \t\tFROM USER_TABLE UT " + Environment.NewLine +
                              " \t\t\tINNER JOIN COMPUTER_USER_TABLE CUT ON UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
                              " \t\t\tINNER JOIN COMPUTER_FEATURES CF ON CUT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
                              " \t\tWHERE UT.GROUP_ID = @GROUP_ID AND EAP=1 " + Environment.NewLine +
                              " \tEND " + Environment.NewLine +
                              " END ";

            return StrQuery;
        }

        /// <summary>
        /// Returns an ALTER for USER_FEATURES_GET_IMPORTED, which lists users that have a
        /// USER_FEATURES row but no entry in COMPUTER_USER_TABLE. Their EAP, EBC and EBR flags are
        /// returned under the shorter names AP, BC and BR.
        /// </summary>
        public string SP_CREATE_USER_FEATURES_GET_IMPORTED()
        {
            string StrQuery = " ALTER PROCEDURE [dbo].[USER_FEATURES_GET_IMPORTED] " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " \tSELECT UT.USER_NAME AS [USER_NAME],UT.USER_ID AS [USER_ID],UF.EAP AS [AP], UF.EBC AS [BC],UF.EBR AS [BR] " + Environment.NewLine +
                              " \tFROM USER_FEATURES UF,USER_TABLE UT " + Environment.NewLine +
                              " \tWHERE UF.USER_ID=UT.USER_ID " + Environment.NewLine +
                              " \t\t\tAND UT.USER_ID NOT IN(SELECT USER_ID FROM COMPUTER_USER_TABLE) " + Environment.NewLine +
                              " END ";

            return StrQuery;
        }

        public string SP_ALTER_USERS_GET_ALL()
        {
            string StrQuery = " ALTER PROCEDURE [dbo].[USERS_GET_ALL] " + Environment.NewLine +
                              " @GROUP_ID INTEGER =0, " + Environment.NewLine +
                              " @SORTED SMALLINT =0, " + Environment.NewLine +
                              " @SOLUTION SMALLINT = 0 " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " SET NOCOUNT ON; " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " DECLARE @COMPUTER_NAMES NVARCHAR(MAX); " + Environment.NewLine +
                              " DECLARE @IPADDRESSES NVARCHAR(MAX); " + Environment.NewLine +
                              " DECLARE @LICENCE_MODE INTEGER; " + Environment.NewLine +
                              " DECLARE @USER_COUNT INTEGER; " + Environment.NewLine +
                              " DECLARE @STR NVARCHAR(MAX); " + Environment.NewLine +
                              " DECLARE @TEMP_USER_COUNT INTEGER; " + Environment.NewLine +
                              " DECLARE @STRGETNAMEIP NVARCHAR(MAX); " + Environment.NewLine +
                              " DECLARE @LOGIN_COUNT INTEGER= 0; " + Environment.NewLine +
                              " DECLARE @COMPUTER_NAME NVARCHAR(MAX); " + Environment.NewLine +
                              " DECLARE @IPADDRESS NVARCHAR(MAX); " + Environment.NewLine +
                              " DECLARE\t@USER_ID INTEGER; " + Environment.NewLine +
                              " DECLARE @USER_NAME NVARCHAR(MAX); " + Environment.NewLine +
                              " DECLARE @USER_KEY NVARCHAR(MAX); " + Environment.NewLine +
                              " DECLARE @GROUPNAME NVARCHAR(MAX); " + Environment.NewLine +
                              " DECLARE @LOGIN_DESCRIPTION NVARCHAR(MAX); " + Environment.NewLine +
                              " DECLARE @TTL TABLE( USER_ID INTEGER,  USER_NAME NVARCHAR(MAX), USER_KEY NVARCHAR(MAX), GROUPNAME NVARCHAR(MAX), LOGIN_COUNT INTEGER,  LOGIN_DESCRIPTION VARCHAR(MAX), COMPUTER_NAMES NVARCHAR(MAX), IPADDRESS NVARCHAR(MAX)); " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              "  " + Environment.NewLine +
                              " /* SORTED ALPHABETICALLY */ " + Environment.NewLine +
                                SP_USERS_GET_ALL_AP() + "  " + Environment.NewLine +
                                SP_USERS_GET_ALL_BC() + "  " + Environment.NewLine +
                                SP_USERS_GET_ALL_BR() + "  " + Environment.NewLine +
                                SP_USERS_GET_ALL_PM();

            // The returned string is one complete ALTER PROCEDURE batch only once the four
            // appended parts are in place, so it must be run as a whole rather than split.
            return StrQuery;
        }

    }
}
