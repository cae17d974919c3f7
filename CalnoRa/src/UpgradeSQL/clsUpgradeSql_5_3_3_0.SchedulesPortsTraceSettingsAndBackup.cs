/*
 * Builds the T-SQL text for one database upgrade step and returns each statement as a string for a
 * caller to execute; nothing here opens a connection. Procedure bodies are joined with
 * Environment.NewLine, which keeps each `--` line comment inside the SQL from swallowing the rest
 * of the text. The methods share no state, but their results depend on each other. The three
 * DB_SCHEDULE updates turn old schedule type words into the four-flag strings that the altered
 * AUTO_DEL_SCH reads. The added SETTINGS_TABLE trace columns and the widened WARNING_MESSAGE
 * column must exist before the procedures that write them run.
 */
using System;

using System.Windows.Forms;

using System.Management;
using Microsoft.Win32;
using FirebirdSql.Data.FirebirdClient;



namespace CalnoRa.UpgradeSQL
{
    public partial class clsUpgradeSql_5_3_3_0
    {
        public String ALTER_PROCEDURE_AUTO_DEL_SCH()
        {
            // The procedure text is built in a local and returned as is, with no substitution of
            // values.
            string str;
            // SUBSTRING(@SCHTYPE, n, 1) reads one flag per position, so a type shorter than four
            // characters yields an empty string for the missing positions and those tables are
            // skipped. Example: days 30 and type '1010' delete URL_LOG_TABLE and APP_LOG_TABLE
            // rows whose date is on or before the day 30 days back, leave BW and device logs
            // alone, and return 1. The CAST to DATE compares whole days, so the entire boundary
            // day is included.
            str = " --============================================================================================================================= " + Environment.NewLine +
                    " --Author Jordan: " + Environment.NewLine +
                    " --The procedure has been modified to handle multiple table deletion scenarios on the view that more tables could be added in future. " + Environment.NewLine +
                    " --SCHTYPE format is URL, BW,Application, Devices (eg., 1111) 1 is enabled and 0 is disabled " + Environment.NewLine +
                    " --the above sequence has to be followd in the procedure. " + Environment.NewLine +
                    " --============================================================================================================================= " + Environment.NewLine +
                    " ALTER  PROCEDURE [dbo].[AUTO_DEL_SCH] " + Environment.NewLine + 
                    "   @SCH_TIME VARCHAR(20)  " + Environment.NewLine + 
                    " AS " + Environment.NewLine +
                    " DECLARE @DELFROMDAY INTEGER = 0; " + Environment.NewLine +
                    " DECLARE @SCHTYPE VARCHAR(200) = '1111'; " + Environment.NewLine +
                    " DECLARE @RETVAL INTEGER; " + Environment.NewLine +
                    " BEGIN   " + Environment.NewLine +
                      "      BEGIN TRY " + Environment.NewLine +
                      "   \t SELECT @DELFROMDAY= DB_SCH.DB_SCH_DAYS,@SCHTYPE= DB_SCH.DB_SCH_TYPE FROM DB_SCHEDULE DB_SCH    " + Environment.NewLine + 
                      "  \t WHERE DB_SCH.DB_SCH_STATUS = 1 AND DB_SCH.DB_SCH_ONTIME = @SCH_TIME; " + Environment.NewLine +
                      "   IF(@DELFROMDAY <> 0)     " + Environment.NewLine + 
                      "      BEGIN    " + Environment.NewLine + 
                      "   \t\tIF(SUBSTRING(@SCHTYPE,1 ,1) = '1')   /*DELETE URL*/ " + Environment.NewLine + 
                      "   \t\t\tBEGIN  " + Environment.NewLine + 
                            "  \t\t\t\t DELETE FROM URL_LOG_TABLE   " + Environment.NewLine + 
                            "  \t\t\t\t WHERE CAST(VISITED_TIME  AS DATE) <=  DATEADD(DAY,-@DELFROMDAY,GETDATE());  " + Environment.NewLine + 
                            "                   SET @RETVAL =1 ;  " + Environment.NewLine + 
                      "      \t\tEND  " + Environment.NewLine + 
                      "          IF(SUBSTRING(@SCHTYPE, 2, 1) = '1')    /*DELETE BW*/ " + Environment.NewLine + 
                      "  \t\t\tBEGIN  \t\t\t\t  " + Environment.NewLine + 
                      "  \t        \t DELETE FROM BW_LOG_TABLE    " + Environment.NewLine + 
                      "  \t\t\t\t WHERE  CAST(VISITED_TIME AS DATE) <= DATEADD(DAY,-@DELFROMDAY,GETDATE());  " + Environment.NewLine + 
                            "                   SET @RETVAL =1 ;  " + Environment.NewLine + 
                      "      \t\tEND  " + Environment.NewLine + 
                      "          IF(SUBSTRING(@SCHTYPE ,3 , 1) = '1')   /*DELETE APPLICATION*/ " + Environment.NewLine + 
                      "  \t\t\tBEGIN  " + Environment.NewLine + 
                      "  \t    \t\t DELETE FROM APP_LOG_TABLE    " + Environment.NewLine + 
                      "          \t\t WHERE CAST(START_TIME AS DATE)<=DATEADD(DAY,-@DELFROMDAY,GETDATE());  " + Environment.NewLine + 
                            "                   SET @RETVAL =1 ;  " + Environment.NewLine + 
                      "      \t\tEND  " + Environment.NewLine + 
                      "          IF(SUBSTRING(@SCHTYPE,4,1) = '1')  /*DELETE DEVICES*/ " + Environment.NewLine + 
                      "  \t\t\tBEGIN  " + Environment.NewLine + 
                      "  \t    \t\t DELETE FROM DEVICE_LOG_TABLE    " + Environment.NewLine + 
                      "          \t\t WHERE CAST(ACCESS_TIME AS DATE)<= DATEADD(DAY,-@DELFROMDAY,GETDATE()); " + Environment.NewLine + 
                            "                   SET @RETVAL =1 ;  " + Environment.NewLine + 
                      "      \t\tEND  " + Environment.NewLine + 
                      "      END     " + Environment.NewLine + 
                      "   ELSE    " + Environment.NewLine + 
                      "     BEGIN   " + Environment.NewLine + 
                      "  \t SET @RETVAL = -2;  " + Environment.NewLine + 
                      "     END  " + Environment.NewLine + 
                      "      SELECT @RETVAL AS [RETVAL]; " + Environment.NewLine + 
                      "     END TRY " + Environment.NewLine + 
                      "     BEGIN CATCH " + Environment.NewLine + 
                      "     SET @RETVAL = -3;   " + Environment.NewLine + 
                      "  \tSELECT @RETVAL AS [RETVAL]; " + Environment.NewLine + 
                      "     END CATCH " + Environment.NewLine + 
                    "   END; ";
            return str;
        }

        /// <summary>
        /// Rows still holding the word 'BOTH' would never match AUTO_DEL_SCH, because its
        /// characters sit at positions 1 to 4 and none of them is '1'. This rewrites them to
        /// '1110', which turns on the URL, BW and application purges and leaves device logs off.
        /// Run it after the procedure text is in place and before schedules fire.
        /// </summary>
        public String UPDATE_DB_SCHEDULE_BOTH()
        {
            string str;
            str= " UPDATE DB_SCHEDULE SET DB_SCH_TYPE= '1110' WHERE DB_SCH_TYPE='BOTH' ; ";
            return str;
        }

        /// <summary>
        /// Rewrites 'DEL_URL' rows to '1100'. AUTO_DEL_SCH reads that value as URL and BW purges
        /// on, application and device purges off.
        /// </summary>
        public string UPDATE_DB_SCHEDULE_DEL_URL()
        {
            string str;
            str = " UPDATE DB_SCHEDULE SET DB_SCH_TYPE= '1100' WHERE DB_SCH_TYPE='DEL_URL' ; ";
            return str;
        }

        /// <summary>
        /// Rewrites 'DEL_APPLICATION' rows to '0010', so only APP_LOG_TABLE is purged. Schedule
        /// types other than the three words handled by these updates are left unchanged.
        /// </summary>
        public string UPDATE_DB_SCHEDULE_DEL_APPLICATION()
        {
            string str;
            str= " UPDATE DB_SCHEDULE SET DB_SCH_TYPE= '0010' WHERE DB_SCH_TYPE='DEL_APPLICATION'; ";
            return str;
        }

        /// <summary>
        /// Returns the text of SETTINGS_PORTS_GET, which selects the five port columns from
        /// SETTINGS_TABLE with no filter. Every settings row therefore produces one result row.
        /// </summary>
        public string ALTER_PROCEDURE_SETTINGS_PORTS_GET()
        {
            string str;
            str = " ALTER PROCEDURE [dbo].[SETTINGS_PORTS_GET] " + Environment.NewLine +
                  " AS " + Environment.NewLine +
                  " BEGIN   " + Environment.NewLine +
                  " SELECT CLIENT_PORT AS [CLIENT_PORT],CONSOLE_PORT AS [CONSOLE_PORT], UPLOAD_PORT AS [UPLOAD_PORT], HTTPS_PORT AS [HTTPS_PORT], WEBSERVICE_PORT AS [WEBSERVICE_PORT]  FROM SETTINGS_TABLE    " + Environment.NewLine +
                 " END; ";
            return str;
        }

        /// <summary>
        /// SETTINGS_PORTS_SET has no WHERE clause, so all five ports are written to every
        /// SETTINGS_TABLE row. Values are stored exactly as passed, zero included.
        /// </summary>
        public string ALTER_PROCEDURE_SETTINGS_PORTS_SET()
        {
            string str;
            str = " ALTER PROCEDURE [dbo].[SETTINGS_PORTS_SET] " + Environment.NewLine +
                  "   @CLIENT_PORT INTEGER, " + Environment.NewLine +
                  "   @CONSOLE_PORT INTEGER, " + Environment.NewLine +
                  "   @UPLOAD_PORT INTEGER, " + Environment.NewLine +
                  "   @HTTPS_PORT INTEGER, " + Environment.NewLine +
                  "   @WEBSERVICE_PORT INTEGER " + Environment.NewLine +
                  " AS " + Environment.NewLine +
                  " BEGIN   " + Environment.NewLine +
                  " UPDATE SETTINGS_TABLE  SET CLIENT_PORT=@CLIENT_PORT,CONSOLE_PORT=@CONSOLE_PORT,UPLOAD_PORT= @UPLOAD_PORT, HTTPS_PORT=@HTTPS_PORT, WEBSERVICE_PORT=@WEBSERVICE_PORT;   " + Environment.NewLine +
                    " END; ";
            return str;
        }

        /// <summary>
        /// Adding a NOT NULL column with a DEFAULT lets SQL Server fill existing SETTINGS_TABLE
        /// rows with that default, so the statement works on a populated table. The four trace
        /// columns default to 1 and TROUBLESHOOT defaults to 0. Running any of these statements a
        /// second time fails because the column already exists.
        /// </summary>
        public string ALTER_TABLE_SETTINGS_TABLE_EMAIL_TRACE()
        {
            string str;
            str = " ALTER TABLE SETTINGS_TABLE ADD EMAIL_TRACE SMALLINT DEFAULT 1 NOT NULL;";
            return str;
        }

        public string ALTER_TABLE_SETTINGS_TABLE_AP_EMAIL_TRACE()
        {
            string str;
            str = " ALTER TABLE SETTINGS_TABLE ADD AP_EMAIL_TRACE SMALLINT DEFAULT 1 NOT NULL;";
            return str;
        }

        public string ALTER_TABLE_SETTINGS_TABLE_EMAIL_ALERT_TRACE()
        {
            string str;
            str = " ALTER TABLE SETTINGS_TABLE ADD EMAIL_ALERT_TRACE SMALLINT DEFAULT 1 NOT NULL;";
            return str;
        }

        public string ALTER_TABLE_SETTINGS_TABLE_USER_ACTIVITY_TRACE()
        {
            string str;
            str = " ALTER TABLE SETTINGS_TABLE ADD USER_ACTIVITY_TRACE SMALLINT DEFAULT 1 NOT NULL;";
            return str;
        }

        /// <summary>
        /// Unlike the four trace flags, this column starts at 0 for existing rows.
        /// </summary>
        public string ALTER_TABLE_SETTINGS_TABLE_TROUBLESHOOT()
        {
            string str;
            str= " ALTER TABLE SETTINGS_TABLE ADD TROUBLESHOOT SMALLINT DEFAULT 0 NOT NULL;";
            return str;
        }

        public string CREATE_PROCEDURE_GET_SET_ADVANCE_LOG_SETTINGS()
        {
            string str;
            str= " CREATE PROCEDURE [dbo].[GET_SET_ADVANCE_LOG_SETTINGS]\t " + Environment.NewLine +
                 " \t@SETVAL SMALLINT, " + Environment.NewLine +
                 " \t@EMAIL_TRACE SMALLINT, " + Environment.NewLine +
                 " \t@AP_EMAIL_TRACE SMALLINT, " + Environment.NewLine +
                 " \t@EMAIL_ALERT_TRACE SMALLINT, " + Environment.NewLine +
                 " \t@USER_ACTIVITY_TRACE SMALLINT, " + Environment.NewLine +
                 " \t@TROUBLESHOOT SMALLINT " + Environment.NewLine +
                 " AS " + Environment.NewLine +
                 " BEGIN " + Environment.NewLine +
                 " IF(@SETVAL=0) " + Environment.NewLine +
                 " BEGIN " + Environment.NewLine +
                 " UPDATE SETTINGS_TABLE SET EMAIL_TRACE=@EMAIL_TRACE ,AP_EMAIL_TRACE=@AP_EMAIL_TRACE " + Environment.NewLine +
                 " ,EMAIL_ALERT_TRACE=@EMAIL_ALERT_TRACE, USER_ACTIVITY_TRACE=@USER_ACTIVITY_TRACE, TROUBLESHOOT=@TROUBLESHOOT; " + Environment.NewLine +
                 " END " + Environment.NewLine +
                 " ELSE IF(@SETVAL=1)  " + Environment.NewLine +
                 " BEGIN " + Environment.NewLine +
                 " SELECT  EMAIL_TRACE AS [EMAIL_TRACE_OUT] ,AP_EMAIL_TRACE AS [AP_EMAIL_TRACE_OUT],EMAIL_ALERT_TRACE AS [EMAIL_ALERT_TRACE_OUT],USER_ACTIVITY_TRACE AS [USER_ACTIVITY_TRACE_OUT],TROUBLESHOOT  " + Environment.NewLine +
                 " AS [TROUBLESHOOT_OUT] FROM SETTINGS_TABLE; " + Environment.NewLine +
                 " END " + Environment.NewLine +
                 " END; ";
            return str;
        }

        /// <summary>
        /// The procedure returns one START_DATE/STOP_DATE row covering APP_LOG_TABLE and
        /// APP_LOG_TABLE_CURR. When the main table has rows, the start comes from it and the stop
        /// comes from the current table if that table has rows, otherwise from the main table.
        /// Example: main spans day 5 to day 20 and current spans day 18 to day 25, giving day 5 to
        /// day 25. When the main table is empty, both dates come from the current table. When both
        /// are empty, both dates are NULL.
        /// </summary>
        public string ALTER_PROCEDURE_APP_LOG_GET_DATE_RANGE_BR()
        {
            string str;
            str = " ALTER PROCEDURE [dbo].[APP_LOG_GET_DATE_RANGE_BR] " + Environment.NewLine + 
                  "  " + Environment.NewLine +
                  " AS " + Environment.NewLine +
                  " DECLARE @_START_DATE date; " + Environment.NewLine +
                  " DECLARE @_STOP_DATE date; " + Environment.NewLine +
                  " DECLARE @_ROWCOUNT INTEGER; " + Environment.NewLine +
                  " DECLARE @_ROWCOUNT_CURR INTEGER; " + Environment.NewLine +
                  " BEGIN " + Environment.NewLine +
                  "  " + Environment.NewLine +
                    " SET @_ROWCOUNT = (SELECT COUNT(APP_ID) FROM APP_LOG_TABLE); " + Environment.NewLine +
                    " SET @_ROWCOUNT_CURR = (SELECT COUNT(APP_ID) FROM APP_LOG_TABLE_CURR); " + Environment.NewLine +
                  "  " + Environment.NewLine +
                    " IF(@_ROWCOUNT > 0) " + Environment.NewLine +
                    " \tBEGIN " + Environment.NewLine +
                    " \t\tSET @_START_DATE = (SELECT MIN(APP_DATE) FROM APP_LOG_TABLE); " + Environment.NewLine +
                    " \t\t\tIF(@_ROWCOUNT_CURR > 0) " + Environment.NewLine +
                    " \t\t\t\tBEGIN " + Environment.NewLine +
                    " \t\t\t\t\tSET @_STOP_DATE = (SELECT MAX(APP_DATE) FROM APP_LOG_TABLE_CURR); " + Environment.NewLine +
                    " \t\t\t\tEND " + Environment.NewLine +
                    " \t\t\tELSE " + Environment.NewLine +
                    " \t\t\t\tBEGIN " + Environment.NewLine +
                    " \t\t\t\t\tSET @_STOP_DATE = (SELECT MAX(APP_DATE) FROM APP_LOG_TABLE); " + Environment.NewLine +
                    " \t\t\t\tEND " + Environment.NewLine +
                    " \tEND " + Environment.NewLine +
                    " ELSE " + Environment.NewLine +
                    " \tBEGIN " + Environment.NewLine +
                    " \t\tSET @_START_DATE = (SELECT MIN(APP_DATE) FROM APP_LOG_TABLE_CURR); " + Environment.NewLine +
                    " \t\tSET @_STOP_DATE = (SELECT MAX(APP_DATE) FROM APP_LOG_TABLE_CURR); " + Environment.NewLine +
                    " \tEND " + Environment.NewLine +
                  "  " + Environment.NewLine +
                    " \tSELECT @_START_DATE AS [START_DATE], @_STOP_DATE AS [STOP_DATE]; " + Environment.NewLine +
                  "  " + Environment.NewLine +
                  " END; ";

            return str;

        }

        public string ALTER_BACKUP_DATABASE()
        {
            string str;
            // In C#, '\\' yields a single backslash and '\"' yields a double quote in the SQL
            // text. With no @LOCATION, the path is the master data file folder, cut before
            // 'master.mdf' and with '\DATA\' replaced by '\Backup\'. Example: for database X this
            // gives ...\Backup\X_yyyy-mm-dd hh_mi_ss.bak, where style 120 supplies the timestamp
            // and its colons become underscores. With a @LOCATION, @DEFAULT_PATH stays NULL, so
            // action 4 returns a NULL FILEPATH.
            str = " ALTER PROCEDURE [dbo].[BACKUP_DATABASE]    " + Environment.NewLine +
                    "    @SELTYPE INTEGER,    " + Environment.NewLine +
                    "    @LOCATION NVARCHAR(1000),   " + Environment.NewLine +
                    "    @DBNAME NVARCHAR(200)    " + Environment.NewLine +
                    "    AS    " + Environment.NewLine +
                    "    BEGIN    " + Environment.NewLine +
                    "    BEGIN TRY   " + Environment.NewLine +
                    "    EXEC sp_configure 'show advanced options', 1; " + Environment.NewLine +
                    "    RECONFIGURE; " + Environment.NewLine +
                    "    EXEC sp_configure 'xp_cmdshell', 1; " + Environment.NewLine +
                    "    RECONFIGURE; " + Environment.NewLine +
                    "    DECLARE @PATH NVARCHAR(1000);    " + Environment.NewLine +
                    "    DECLARE @STR NVARCHAR(1000);    " + Environment.NewLine +
                    "    DECLARE @DEFAULT_PATH NVARCHAR(1000);    " + Environment.NewLine +
                    "    IF(@LOCATION  IS NULL OR LEN(@LOCATION )<=0)    " + Environment.NewLine +
                    "    BEGIN    " + Environment.NewLine +
                    "    SET @PATH=(SELECT SUBSTRING(physical_name, 1, CHARINDEX(N'master.mdf', LOWER(physical_name)) - 1) FROM master.sys.master_files WHERE database_id = 1 AND file_id = 1); " + Environment.NewLine +
                    "    SET @DEFAULT_PATH=@PATH; " + Environment.NewLine +
                    "    SET @DEFAULT_PATH=REPLACE(@DEFAULT_PATH,'\\DATA\\','\\Backup\\'); " + Environment.NewLine +
                    "    SET @PATH=REPLACE(@PATH,'\\DATA\\','\\Backup\\'+ @DBNAME +'_') + REPLACE(Convert(nvarchar(30),GETDATE(),120),':','_')+ '.bak'; " + Environment.NewLine +
                    "    END    " + Environment.NewLine +
                    "    ELSE   " + Environment.NewLine +
                    "    BEGIN   " + Environment.NewLine +
                    "    SET @PATH=@LOCATION ;   " + Environment.NewLine +
                    "    END   " + Environment.NewLine +
                    "    IF(@SELTYPE=0)    " + Environment.NewLine +
                    "    BEGIN    " + Environment.NewLine +
                    "    SET @STR='BACKUP DATABASE ' + QUOTENAME(@DBNAME) +' to disk= N''' + REPLACE(@PATH,'''','''''') + ''' with format, init;'    " + Environment.NewLine +
                    "    EXECUTE (@STR);    " + Environment.NewLine +
                    "    END    " + Environment.NewLine +
                    "    -- Restore     " + Environment.NewLine +
                    "    IF(@SELTYPE=1)    " + Environment.NewLine +
                    "    BEGIN    " + Environment.NewLine +
                    "    SET @PATH= @PATH + '\\'+ @DBNAME +'.mdf' ;  " + Environment.NewLine +
                    "    SET @STR= ' USE [MASTER] '  " + Environment.NewLine +
                    "            + ' ALTER DATABASE ' + QUOTENAME(@DBNAME) + ' SET OFFLINE WITH ROLLBACK IMMEDIATE '  " + Environment.NewLine +
                    "            + ' RESTORE DATABASE ' + QUOTENAME(@DBNAME) + ' FROM  DISK = N''' + REPLACE(@PATH,'''','''''') +''' WITH  FILE = 1,  NOUNLOAD,  REPLACE,  STATS = 10; '    " + Environment.NewLine +
                    "            + ' ALTER DATABASE ' + QUOTENAME(@DBNAME) + ' SET ONLINE '   " + Environment.NewLine +
                    "    EXECUTE (@STR);    " + Environment.NewLine +
                    "    END    " + Environment.NewLine +
                    "    -- Shrink db    " + Environment.NewLine +
                    "    IF(@SELTYPE=2)    " + Environment.NewLine +
                    "    BEGIN    " + Environment.NewLine +
                    "    SET @STR= 'DBCC SHRINKDATABASE(' + QUOTENAME(@DBNAME) +')'    " + Environment.NewLine +
                    "    EXECUTE (@STR);    " + Environment.NewLine +
                    "    END    " + Environment.NewLine +
                    "    --Create archieve Folder    " + Environment.NewLine +
                    "    IF(@SELTYPE=3)    " + Environment.NewLine +
                    "    BEGIN    " + Environment.NewLine +
                    "    SET @STR= 'EXEC xp_cmdshell ''' + 'mkDir \"' + REPLACE(REPLACE(@PATH,'\"',''),'''','''''') +'\"''';    " + Environment.NewLine +
                    "    EXECUTE (@STR);    " + Environment.NewLine +
                    "    END    " + Environment.NewLine +
                    "    --Return default path    " + Environment.NewLine +
                    "    IF(@SELTYPE=4)    " + Environment.NewLine +
                    "    BEGIN    " + Environment.NewLine +
                    "    SELECT @DEFAULT_PATH AS [FILEPATH] , @PATH AS [BACKUPPATH];   " + Environment.NewLine +
                    "    END    " + Environment.NewLine +
                    "      --Return archive folders name     " + Environment.NewLine +
                    "     IF(@SELTYPE=5)   " + Environment.NewLine +
                    "     BEGIN     " + Environment.NewLine +
                    "     SET @STR= ' DECLARE @TEMPTABLE TABLE (ID int IDENTITY, FILENAME varchar(100)); INSERT INTO  @TEMPTABLE  EXECUTE xp_cmdshell ''' + 'dir \"' + REPLACE(REPLACE(@PATH,'\"',''),'''','''''') + '\" /b''; SELECT FILENAME AS [FILENAME] FROM @TEMPTABLE where CHARINDEX(''('',FILENAME,0)=1';   " + Environment.NewLine +
                    "     EXEC (@STR);   " + Environment.NewLine +
                    "     END   " + Environment.NewLine +
                    "         --Backup for restore    " + Environment.NewLine +
                    "     IF(@SELTYPE=6)   " + Environment.NewLine +
                    "     BEGIN     " + Environment.NewLine +
                    "     SET @PATH= @PATH + '\\'+ @DBNAME +'.mdf' ;  " + Environment.NewLine +
                    "     SET @STR='BACKUP DATABASE ' + QUOTENAME(@DBNAME) +' to disk= N''' + REPLACE(@PATH,'''','''''') + ''' with format, init;'    " + Environment.NewLine +
                    "    EXECUTE (@STR);    " + Environment.NewLine +
                    "     END      " + Environment.NewLine +
                    " -- reindexing tables (partial) " + Environment.NewLine +
                    " \tIF(@SELTYPE=7) " + Environment.NewLine +
                    " \tBEGIN " + Environment.NewLine +
                    " \tBEGIN TRY " + Environment.NewLine +
                    " \tDBCC DBREINDEX('URL_LOG_TABLE','',0); " + Environment.NewLine +
                    " \tEND TRY " + Environment.NewLine +
                    " \tBEGIN CATCH " + Environment.NewLine +
                    " \tEND CATCH " + Environment.NewLine +
                    " \tBEGIN TRY " + Environment.NewLine +
                    " \tDBCC DBREINDEX('APP_LOG_TABLE','',0); " + Environment.NewLine +
                    " \tEND TRY " + Environment.NewLine +
                    " \tBEGIN CATCH " + Environment.NewLine +
                    " \tEND CATCH " + Environment.NewLine +
                    " \tBEGIN TRY " + Environment.NewLine +
                    " \tDBCC DBREINDEX('APP_LOG_TABLE_CURR','',0); " + Environment.NewLine +
                    " \tEND TRY " + Environment.NewLine +
                    " \tBEGIN CATCH " + Environment.NewLine +
                    " \tEND CATCH " + Environment.NewLine +
                    " \tBEGIN TRY " + Environment.NewLine +
                    " \tDBCC DBREINDEX('BW_LOG_TABLE','',0); " + Environment.NewLine +
                    " \tEND TRY " + Environment.NewLine +
                    " \tBEGIN CATCH " + Environment.NewLine +
                    " \tEND CATCH " + Environment.NewLine +
                    " \tBEGIN TRY " + Environment.NewLine +
                    " \tDBCC DBREINDEX('DEVICE_LOG_TABLE','',0); " + Environment.NewLine +
                    " \tEND TRY " + Environment.NewLine +
                    " \tBEGIN CATCH " + Environment.NewLine +
                    " \tEND CATCH " + Environment.NewLine +
                    " \tEND " + Environment.NewLine +
                    " \t-- reindexing tables (FULL) " + Environment.NewLine +
                    " \tIF(@SELTYPE=8) " + Environment.NewLine +
                    " \tBEGIN " + Environment.NewLine +
                    " \tDECLARE @TableName varchar(255); " + Environment.NewLine +
                    " \tSET @TableName  = (SELECT TOP 1 TABLE_NAME FROM information_schema.tables WHERE table_name not like 'sys%' and table_name <>'dtproperties' and TABLE_TYPE = 'BASE TABLE' and TABLE_CATALOG= @DBNAME  order by TABLE_NAME asc) " + Environment.NewLine +
                    " \tWHILE @TableName is not null " + Environment.NewLine +
                    " \tBEGIN  " + Environment.NewLine +
                    " \tBEGIN TRY " + Environment.NewLine +
                    " \tDBCC DBREINDEX(@TableName,' ',0) " + Environment.NewLine +
                    " \tEND TRY " + Environment.NewLine +
                    " \tBEGIN CATCH " + Environment.NewLine +
                    " \tEND CATCH " + Environment.NewLine +
                    " \tSET @TableName = (SELECT TOP 1 TABLE_NAME FROM information_schema.tables WHERE table_name not like 'sys%' and table_name <>'dtproperties' and TABLE_TYPE = 'BASE TABLE' and TABLE_CATALOG= @DBNAME and cast(table_name as varchar(255)) > @TableName order by TABLE_NAME asc) " + Environment.NewLine +
                    " \tEND  " + Environment.NewLine +
                    " \tEND " + Environment.NewLine +
                    " \tEXEC sp_configure 'show advanced options', 1; " + Environment.NewLine +
                    "   RECONFIGURE; " + Environment.NewLine +
                    "   EXEC sp_configure 'xp_cmdshell', 0; " + Environment.NewLine +
                    "   RECONFIGURE; " + Environment.NewLine +
                    "    END TRY   " + Environment.NewLine +
                    "    BEGIN CATCH   " + Environment.NewLine +
                    " \tEXEC sp_configure 'show advanced options', 1; " + Environment.NewLine +
                    "   RECONFIGURE; " + Environment.NewLine +
                    "   EXEC sp_configure 'xp_cmdshell', 0; " + Environment.NewLine +
                    "   RECONFIGURE; " + Environment.NewLine +
                    "        SELECT ERROR_MESSAGE() as ErrorMessage;     " + Environment.NewLine +
                    "    END CATCH   " + Environment.NewLine +
                    "    END;    ";

            return str;
        }

        /// <summary>
        /// The procedure copies ENABLE_LSP from settings row 1 into the given group, but only while
        /// that row's GROUP_FILTER_SETTING is 1. Otherwise, or when the row is missing, the
        /// subquery yields NULL and the group gets 0. Example: with the filter flag at 0, the group
        /// always receives 0 regardless of ENABLE_LSP.
        /// </summary>
        public string CREATE_PROCEDURE_APPLY_FILTER_SETTINGS_NEWGROUP()
        {
            string str;
            str = " CREATE PROCEDURE [dbo].[APPLY_FILTER_SETTINGS_NEWGROUP] " + Environment.NewLine +
                  " @GROUP_ID INTEGER " + Environment.NewLine +
                  " AS " + Environment.NewLine +
                  " DECLARE @ENABLE_LSP_VALUE SMALLINT=0; " + Environment.NewLine +
                  " BEGIN " + Environment.NewLine +
                  " SET @ENABLE_LSP_VALUE= (SELECT ENABLE_LSP FROM SETTINGS_TABLE WHERE GROUP_FILTER_SETTING=1 AND SETTINGS_ID=1); " + Environment.NewLine +
                  " IF(@ENABLE_LSP_VALUE IS NULL) " + Environment.NewLine +
                  " BEGIN " + Environment.NewLine +
                  " SET @ENABLE_LSP_VALUE =0; " + Environment.NewLine +
                  " END " + Environment.NewLine +
                  " UPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=@ENABLE_LSP_VALUE WHERE GROUP_ID=@GROUP_ID; " + Environment.NewLine +
                  " END; ";
            return str;
        }

        public string ALTER_COMPUTER_GET_MACID_PM()
        {
            string str;
            str= " ALTER PROCEDURE [dbo].[COMPUTER_GET_MACID_PM] " + Environment.NewLine +
                 "   @COMPUTER_ID INTEGER =0 " + Environment.NewLine +
                 " AS " + Environment.NewLine +
                 " BEGIN " + Environment.NewLine +
                 " DECLARE @MAC_ADDRESS VARCHAR(20) = ' '; " + Environment.NewLine +
                 " DECLARE @IP_ADDRESS VARCHAR(20) = ' '; " + Environment.NewLine +
                 " \t/* RETRIEVES COMPUTERS MACID & IP Address */ " + Environment.NewLine +
                 " (SELECT @MAC_ADDRESS = MAC_ADDRESS, @IP_ADDRESS = IP_ADDRESS FROM COMPUTER_TABLE WHERE COMPUTER_ID=@COMPUTER_ID); " + Environment.NewLine +
                 " IF (@MAC_ADDRESS IS NULL)  " + Environment.NewLine +
                 " \tBEGIN " + Environment.NewLine +
                 " \t\t SET @MAC_ADDRESS=''; " + Environment.NewLine +
                 " \tEND " + Environment.NewLine +
                 "          " + Environment.NewLine +
                 "  SELECT @MAC_ADDRESS AS [MAC_ADDRESS], @IP_ADDRESS AS [IP_ADDRESS]; " + Environment.NewLine +
                 "        " + Environment.NewLine +
                 " END ";
            return str;
        }

        public string CREATE_SP_IMPORT_DEVICE_LIST_AP()
        {
            string str;
            str= " CREATE PROCEDURE [dbo].[IMPORT_DEVICE_LIST_AP]  " + Environment.NewLine +
                  "    @COMPUTER_ID INTEGER,  " + Environment.NewLine +
                  "    @PRODUCT_ID VARCHAR(300),  " + Environment.NewLine +
                  "    @PRODUCT_DESC VARCHAR(300),  " + Environment.NewLine +
                  "    @DEVICE_TYPE SMALLINT,  " + Environment.NewLine +
                  "    @LAST_CONNECTED VARCHAR(40)  " + Environment.NewLine +
                  "  AS  " + Environment.NewLine +
                  "  DECLARE @DEVICELISTID INTEGER=0;  " + Environment.NewLine +
                  "  DECLARE @COMPUTERID INTEGER;  " + Environment.NewLine +
                  "  DECLARE @RET_VAL INTEGER;  " + Environment.NewLine +
                  "  DECLARE @_LAST_CONNECTED DATETIME;  " + Environment.NewLine +
                  "  BEGIN  " + Environment.NewLine +
                  "    SET @RET_VAL = 0;  " + Environment.NewLine +
                  "    SET @_LAST_CONNECTED=CONVERT(DATETIME,@LAST_CONNECTED,101);  " + Environment.NewLine +
                  "    SET @DEVICELISTID= (SELECT DEVICELIST_ID FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) = UPPER(@PRODUCT_ID));  " + Environment.NewLine +
                  "    IF (@DEVICELISTID > 0)   " + Environment.NewLine +
                  "    BEGIN " + Environment.NewLine +
                  "        UPDATE DEVICELIST_TABLE SET COMPUTER_ID= @COMPUTER_ID , LAST_CONNECTED=@_LAST_CONNECTED WHERE DEVICELIST_ID=@DEVICELISTID;  " + Environment.NewLine +
                  "        SET @RET_VAL= @DEVICELISTID; " + Environment.NewLine +
                  "    END " + Environment.NewLine +
                  "    ELSE IF (@DEVICELISTID = 0 OR @DEVICELISTID IS NULL)      " + Environment.NewLine +
                  "    BEGIN  " + Environment.NewLine +
                  "     \tINSERT INTO DEVICELIST_TABLE(COMPUTER_ID,PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE,LAST_CONNECTED)  " + Environment.NewLine +
                  "     \tVALUES(@COMPUTER_ID,@PRODUCT_ID,@PRODUCT_DESC, @DEVICE_TYPE,@_LAST_CONNECTED);  " + Environment.NewLine +
                  "       SET @RET_VAL=SCOPE_IDENTITY();  " + Environment.NewLine +
                  "    END " + Environment.NewLine +
                  "    SELECT @RET_VAL AS [RET_VAL];  " + Environment.NewLine +
                  " END; ";
            return str;
        }

        /// <summary>
        /// The procedure returns name, alias and id for every computer, ordered by name.
        /// </summary>
        public string ALTER_PROCEDURE_COMPUTER_GET_NAMES()
        {
            string str;
            str = "ALTER PROCEDURE [dbo].[COMPUTER_GET_NAMES] " + Environment.NewLine +
                  "   AS " + Environment.NewLine +
                  "   BEGIN " + Environment.NewLine +
                  "       SELECT COMPUTER_NAME, COMPUTER_ALIAS, COMPUTER_ID FROM COMPUTER_TABLE  " + Environment.NewLine +
                  "       ORDER BY COMPUTER_NAME   " + Environment.NewLine +
                  "   END ";
            return str;
        }

        public string ALTER_COLUMN_WARNING_MESSAGE_BR()
        {
            string str;
            str= "ALTER TABLE GROUP_SETTINGS_TABLE ALTER COLUMN WARNING_MESSAGE VARCHAR(255);";
            return str;
        }

        /// <summary>
        /// The procedure overwrites the two offline tracking flags and the warning fields for one
        /// group. An unknown GROUP_ID updates no rows and raises no error.
        /// </summary>
        public string ALTER_SP_GROUP_SET_CLIENT_SETTINGS_BR()
        {
            string str;
            str= " ALTER PROCEDURE [dbo].[GROUP_SET_CLIENT_SETTINGS_BR] " + Environment.NewLine +
                 "   @GROUP_ID INTEGER,@OFFLINE_URL_TRACKING SMALLINT,@OFFLINE_APPLICATION_TRACKING SMALLINT,@SHOW_WARNING_MESSAGE SMALLINT,@WARNING_MESSAGE VARCHAR(255) " + Environment.NewLine +
                 " AS " + Environment.NewLine +
                 " BEGIN " + Environment.NewLine +
                 " \tUPDATE GROUP_SETTINGS_TABLE " + Environment.NewLine +
                 " \tSET\t\tOFFLINE_URL_TRACKING=@OFFLINE_URL_TRACKING, OFFLINE_APPLICATION_TRACKING=@OFFLINE_APPLICATION_TRACKING, " + Environment.NewLine +
                 " \t\t\tSHOW_WARNING_MESSAGE=@SHOW_WARNING_MESSAGE,WARNING_MESSAGE=@WARNING_MESSAGE " + Environment.NewLine +
                 " \tWHERE\tGROUP_ID=@GROUP_ID; " + Environment.NewLine +
                 "  " + Environment.NewLine +
                 " END ";
            return str;
        }
    }
}
