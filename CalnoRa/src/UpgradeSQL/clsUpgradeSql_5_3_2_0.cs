/*
 * Builds the SQL for one database upgrade step and hands it back as strings, except for one method
 * that runs its statements directly. The steps add or change the backup and maintenance procedure,
 * the port settings procedures, the alert mode column and its procedures, and a new
 * profile-to-category link table with its key and procedures. Two methods are data migrations: one
 * remaps each group's ENABLE_LSP value and one fills in each alert's ALERT_MODE. Several pieces
 * depend on each other, so the order they run in matters. The ALERT_MODE column has to exist
 * before the alert procedures and the mode migration, and PROFILE_CATEGORY_TABLE has to exist
 * before its foreign key and procedures. ALTER PROCEDURE scripts need the procedure to exist
 * already, while CREATE PROCEDURE scripts fail if it does.
 */
using System;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_2_0
    {
        /// <summary>
        /// Runs four statements on a new cwDB, one call each, instead of returning text.
        /// xp_cmdshell is an advanced option, so 'show advanced options' must be set to 1 and
        /// applied with RECONFIGURE before sp_configure can change xp_cmdshell; each RECONFIGURE
        /// makes the value before it take effect. The BACKUP_DATABASE types 3 and 5 below call
        /// xp_cmdshell, so they only work once this has run with a login allowed to change server
        /// configuration.
        /// </summary>
        public void ENABLE_XP_CMDSHELL()
        {
            cwDB objDB = new cwDB();
            objDB.ExecuteQuery("EXEC sp_configure 'show advanced options', 1");
            objDB.ExecuteQuery("RECONFIGURE");
            objDB.ExecuteQuery("EXEC sp_configure 'xp_cmdshell', 1");
            objDB.ExecuteQuery("RECONFIGURE");
        }
        public string ALTER_BACKUP_DATABASE()
        {
            // When @LOCATION is NULL or empty, the path comes from master's first data file.
            // Everything before 'master.mdf' is kept, and the C# '\\DATA\\' becomes the T-SQL
            // literal '\DATA\'. For example, from 'D:\SQL\DATA\master.mdf' with @DBNAME 'Sales',
            // @DEFAULT_PATH becomes 'D:\SQL\Backup\' and @PATH becomes
            // 'D:\SQL\Backup\Sales_yyyy-mm-dd hh_mi_ss.bak'. Style 120 gives the timestamp, and
            // its colons are replaced because they cannot appear in a file name. If the folder has
            // no \DATA\ segment, both REPLACE calls leave it unchanged. Otherwise @PATH is
            // @LOCATION as given, and types 1 and 6 treat it as a folder.
            string strquery = " ALTER PROCEDURE [dbo].[BACKUP_DATABASE]    "+Environment.NewLine+
                           "    @SELTYPE INTEGER,    "+Environment.NewLine+
                           "    @LOCATION NVARCHAR(1000),   "+Environment.NewLine+
                           "    @DBNAME NVARCHAR(200)    "+Environment.NewLine+
                           "    AS    "+Environment.NewLine+
                           "    BEGIN    "+Environment.NewLine+
                           "    BEGIN TRY   "+Environment.NewLine+
                           "    DECLARE @PATH NVARCHAR(1000);    "+Environment.NewLine+
                           "    DECLARE @STR NVARCHAR(1000);    "+Environment.NewLine+
                           "    DECLARE @DEFAULT_PATH NVARCHAR(1000);    "+Environment.NewLine+
                           "    IF(@LOCATION  IS NULL OR LEN(@LOCATION )<=0)    "+Environment.NewLine+
                           "    BEGIN    "+Environment.NewLine+
                           "    SET @PATH=(SELECT SUBSTRING(physical_name, 1, CHARINDEX(N'master.mdf', LOWER(physical_name)) - 1) FROM master.sys.master_files WHERE database_id = 1 AND file_id = 1); "+Environment.NewLine+
                           "    SET @DEFAULT_PATH=@PATH; "+Environment.NewLine+
                           "    SET @DEFAULT_PATH=REPLACE(@DEFAULT_PATH,'\\DATA\\','\\Backup\\'); "+Environment.NewLine+
                           "    SET @PATH=REPLACE(@PATH,'\\DATA\\','\\Backup\\'+ @DBNAME +'_') + REPLACE(Convert(nvarchar(30),GETDATE(),120),':','_')+ '.bak'; "+Environment.NewLine+
                           "    END    "+Environment.NewLine+
                           "    ELSE   "+Environment.NewLine+
                           "    BEGIN   "+Environment.NewLine+
                           "    SET @PATH=@LOCATION ;   "+Environment.NewLine+
                           "    END   "+Environment.NewLine+
                           "    IF(@SELTYPE=0)    "+Environment.NewLine+
                           "    BEGIN    "+Environment.NewLine+
                           "    BACKUP DATABASE @DBNAME TO DISK = @PATH WITH FORMAT, INIT;    "+Environment.NewLine+
                           "    END    "+Environment.NewLine+
                           "    -- Restore     "+Environment.NewLine+
                           "    IF(@SELTYPE=1)    "+Environment.NewLine+
                           "    BEGIN    "+Environment.NewLine+
                           "    SET @PATH= @PATH + '\\'+ @DBNAME +'.mdf' ;  "+Environment.NewLine+
                           "    SET @STR= ' USE [MASTER] '  "+Environment.NewLine+
                           "            + ' ALTER DATABASE ' + QUOTENAME(@DBNAME) + ' SET OFFLINE WITH ROLLBACK IMMEDIATE '  "+Environment.NewLine+
                           "            + ' RESTORE DATABASE ' + QUOTENAME(@DBNAME) + ' FROM  DISK = @P WITH  FILE = 1,  NOUNLOAD,  REPLACE,  STATS = 10; '    "+Environment.NewLine+
                           "            + ' ALTER DATABASE ' + QUOTENAME(@DBNAME) + ' SET ONLINE '   "+Environment.NewLine+
                           "    EXEC sp_executesql @STR, N'@P NVARCHAR(1000)', @P = @PATH;    "+Environment.NewLine+
                           "    END    "+Environment.NewLine+
                           "    -- Shrink db    "+Environment.NewLine+
                           "    IF(@SELTYPE=2)    "+Environment.NewLine+
                           "    BEGIN    "+Environment.NewLine+
                           "    SET @STR= 'DBCC SHRINKDATABASE(' + QUOTENAME(@DBNAME) +')'    "+Environment.NewLine+
                           "    EXECUTE (@STR);    "+Environment.NewLine+
                           "    END    "+Environment.NewLine+
                           "    --Create archieve Folder    "+Environment.NewLine+
                           "    IF(@SELTYPE=3)    "+Environment.NewLine+
                           "    BEGIN    "+Environment.NewLine+
                           "    IF(CHARINDEX('\"',@PATH)>0 OR CHARINDEX(CHAR(13),@PATH)>0 OR CHARINDEX(CHAR(10),@PATH)>0)    "+Environment.NewLine+
                           "    RAISERROR('Invalid path.',16,1);    "+Environment.NewLine+
                           "    SET @STR= 'mkDir \"' + @PATH +'\"';    "+Environment.NewLine+
                           "    EXEC xp_cmdshell @STR;    "+Environment.NewLine+
                           "    END    "+Environment.NewLine+
                           "    --Return default path    "+Environment.NewLine+
                           "    IF(@SELTYPE=4)    "+Environment.NewLine+
                           "    BEGIN    "+Environment.NewLine+
                           "    SELECT @DEFAULT_PATH AS [FILEPATH] , @PATH AS [BACKUPPATH];   "+Environment.NewLine+
                           "    END    "+Environment.NewLine+
                           "      --Return archive folders name     "+Environment.NewLine+
                           "     IF(@SELTYPE=5)   "+Environment.NewLine+
                           "     BEGIN     "+Environment.NewLine+
                           "     IF(CHARINDEX('\"',@PATH)>0 OR CHARINDEX(CHAR(13),@PATH)>0 OR CHARINDEX(CHAR(10),@PATH)>0)    "+Environment.NewLine+
                           "     RAISERROR('Invalid path.',16,1);    "+Environment.NewLine+
                           "     DECLARE @TEMPTABLE TABLE (ID int IDENTITY, FILENAME varchar(100));   "+Environment.NewLine+
                           "     SET @STR= 'dir \"' + @PATH + '\" /b';   "+Environment.NewLine+
                           "     INSERT INTO  @TEMPTABLE  EXECUTE xp_cmdshell @STR;   "+Environment.NewLine+
                           "     SELECT FILENAME AS [FILENAME] FROM @TEMPTABLE where CHARINDEX('(',FILENAME,0)=1;   "+Environment.NewLine+
                           "     END   "+Environment.NewLine+
                           "         --Backup for restore    "+Environment.NewLine+
                           "     IF(@SELTYPE=6)   "+Environment.NewLine+
                           "     BEGIN     "+Environment.NewLine+
                           "     SET @PATH= @PATH + '\\'+ @DBNAME +'.mdf' ;  "+Environment.NewLine+
                           "     BACKUP DATABASE @DBNAME TO DISK = @PATH WITH FORMAT, INIT;    "+Environment.NewLine+
                           "     END      "+Environment.NewLine+
                           " -- reindexing tables (partial) "+Environment.NewLine+
                           " \tIF(@SELTYPE=7) "+Environment.NewLine+
                           " \tBEGIN "+Environment.NewLine+
                           " \tBEGIN TRY "+Environment.NewLine+
                           " \tDBCC DBREINDEX('URL_LOG_TABLE','',0); "+Environment.NewLine+
                           " \tEND TRY "+Environment.NewLine+
                           " \tBEGIN CATCH "+Environment.NewLine+
                           " \tEND CATCH "+Environment.NewLine+
                           " \tBEGIN TRY "+Environment.NewLine+
                           " \tDBCC DBREINDEX('APP_LOG_TABLE','',0); "+Environment.NewLine+
                           " \tEND TRY "+Environment.NewLine+
                           " \tBEGIN CATCH "+Environment.NewLine+
                           " \tEND CATCH "+Environment.NewLine+
                           " \tBEGIN TRY "+Environment.NewLine+
                           " \tDBCC DBREINDEX('APP_LOG_TABLE_CURR','',0); "+Environment.NewLine+
                           " \tEND TRY "+Environment.NewLine+
                           " \tBEGIN CATCH "+Environment.NewLine+
                           " \tEND CATCH "+Environment.NewLine+
                           " \tBEGIN TRY "+Environment.NewLine+
                           " \tDBCC DBREINDEX('BW_LOG_TABLE','',0); "+Environment.NewLine+
                           " \tEND TRY "+Environment.NewLine+
                           " \tBEGIN CATCH "+Environment.NewLine+
                           " \tEND CATCH "+Environment.NewLine+
                           " \tBEGIN TRY "+Environment.NewLine+
                           " \tDBCC DBREINDEX('DEVICE_LOG_TABLE','',0); "+Environment.NewLine+
                           " \tEND TRY "+Environment.NewLine+
                           " \tBEGIN CATCH "+Environment.NewLine+
                           " \tEND CATCH "+Environment.NewLine+
                           " \tEND "+Environment.NewLine+
                           " \t-- reindexing tables (FULL) "+Environment.NewLine+
                           " \tIF(@SELTYPE=8) "+Environment.NewLine+
                           " \tBEGIN "+Environment.NewLine+
                           " \tDECLARE @TableName varchar(255); "+Environment.NewLine+
                           " \tSET @TableName  = (SELECT TOP 1 TABLE_NAME FROM information_schema.tables WHERE table_name not like 'sys%' and table_name <>'dtproperties' and TABLE_TYPE = 'BASE TABLE' and TABLE_CATALOG= @DBNAME  order by TABLE_NAME asc) "+Environment.NewLine+
                           " \tWHILE @TableName is not null "+Environment.NewLine+
                           " \tBEGIN  "+Environment.NewLine+
                           " \tBEGIN TRY "+Environment.NewLine+
                           " \tDBCC DBREINDEX(@TableName,' ',0) "+Environment.NewLine+
                           " \tEND TRY "+Environment.NewLine+
                           " \tBEGIN CATCH "+Environment.NewLine+
                           " \tEND CATCH "+Environment.NewLine+
                           " \tSET @TableName = (SELECT TOP 1 TABLE_NAME FROM information_schema.tables WHERE table_name not like 'sys%' and table_name <>'dtproperties' and TABLE_TYPE = 'BASE TABLE' and TABLE_CATALOG= @DBNAME and cast(table_name as varchar(255)) > @TableName order by TABLE_NAME asc) "+Environment.NewLine+
                           " \tEND  "+Environment.NewLine+
                           " \tEND "+Environment.NewLine+
                           "    END TRY   "+Environment.NewLine+
                           "    BEGIN CATCH   "+Environment.NewLine+
                           "        SELECT ERROR_MESSAGE() as ErrorMessage;     "+Environment.NewLine+
                           "    END CATCH   "+Environment.NewLine+
                           "    END;    ";
            // Types 3 and 5 reject paths holding a double quote, CR or LF before quoting them into
            // an mkDir or 'dir /b' shell command. Type 5 keeps only the file names that start with
            // '('. Type 4 returns @DEFAULT_PATH and @PATH, and FILEPATH is NULL when @LOCATION was
            // given, because only the default branch sets it. Type 2 shrinks the database. Type 7
            // rebuilds the indexes of five fixed log tables, each in its own empty CATCH, so a
            // missing table is skipped. Type 8 walks the base tables by name, each time taking the
            // next name greater than the last, and stops when the lookup returns NULL.
            // information_schema only lists the current database, so a different @DBNAME finds no
            // tables.
            return strquery;
        }
        /// <summary>
        /// Reads the four port columns from SETTINGS_TABLE without a filter, so every row is
        /// returned. The matching setter also writes every row, which keeps the two consistent when
        /// the table holds one settings row.
        /// </summary>
        public string ALTER_SETTINGS_PORTS_GET()
        {
            string strquery = " ALTER PROCEDURE [dbo].[SETTINGS_PORTS_GET] "+Environment.NewLine+
                             " AS "+Environment.NewLine+
                             " BEGIN   "+Environment.NewLine+
                             " SELECT CLIENT_PORT,CONSOLE_PORT, UPLOAD_PORT,HTTPS_PORT  FROM SETTINGS_TABLE  "+Environment.NewLine+
                             "     END; ";
            return strquery;
        }
        /// <summary>
        /// Has no WHERE clause, so all four ports are written to every SETTINGS_TABLE row at once.
        /// All four parameters are required, so a caller changing one port has to pass the current
        /// values of the other three, for example as read through SETTINGS_PORTS_GET.
        /// </summary>
        public string ALTER_SETTINGS_PORTS_SET()
        {
            string strquery = " ALTER PROCEDURE [dbo].[SETTINGS_PORTS_SET] "+Environment.NewLine+
                            "   @CLIENT_PORT INTEGER, "+Environment.NewLine+
                            "   @CONSOLE_PORT INTEGER, "+Environment.NewLine+
                            "   @UPLOAD_PORT INTEGER, "+Environment.NewLine+
                            "   @HTTPS_PORT INTEGER "+Environment.NewLine+
                            " AS "+Environment.NewLine+
                            " BEGIN   "+Environment.NewLine+
                            " UPDATE SETTINGS_TABLE "+Environment.NewLine+
                            "   SET CLIENT_PORT=@CLIENT_PORT,CONSOLE_PORT=@CONSOLE_PORT,UPLOAD_PORT= @UPLOAD_PORT,HTTPS_PORT=@HTTPS_PORT; "+Environment.NewLine+
                            "  "+Environment.NewLine+
                            " \tEND ";
            return strquery;
        }
        /// <summary>
        /// A one-off batch that folds HTTPS_FILTER_MODE into ENABLE_LSP. The pair (0,0) becomes 4,
        /// (0,1) becomes 2 and (1,0) becomes 6; any other pair, such as (1,1), is left alone. When
        /// APP_MOD is 1, only group 1 is read, and its mapped value is written to every row of
        /// GROUP_SETTINGS_TABLE. Otherwise a cursor visits each group whose GROUP_TYPE is 0 and
        /// maps that row on its own. The new values 2, 4 and 6 match none of the conditions, so
        /// running the batch again changes nothing already mapped.
        /// </summary>
        public string UPDATE_GROUP_SETTINGS_TABLE()
        {
            string strquery = " BEGIN "+Environment.NewLine+
                            " DECLARE  @APP_MODE SMALLINT; "+Environment.NewLine+
                            " DECLARE @ENABLE_LSP SMALLINT; "+Environment.NewLine+
                            " DECLARE @HTTPS_FILTER_MODE SMALLINT; "+Environment.NewLine+
                            " DECLARE @GROUP_ID INTEGER; "+Environment.NewLine+
                            " SELECT @APP_MODE=APP_MOD FROM SETTINGS_TABLE ; "+Environment.NewLine+
                            " \tIF(@APP_MODE=1) "+Environment.NewLine+
                            " \tBEGIN "+Environment.NewLine+
                            " \t\tSELECT @ENABLE_LSP=ENABLE_LSP,@HTTPS_FILTER_MODE=HTTPS_FILTER_MODE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=1; "+Environment.NewLine+
                            "     \t\tIF(@ENABLE_LSP=0 AND @HTTPS_FILTER_MODE=0) "+Environment.NewLine+
                            " \t\t\tBEGIN "+Environment.NewLine+
                            " \t\t\tUPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=4; "+Environment.NewLine+
                            " \t\t\tEND "+Environment.NewLine+
                            " \t\t\tELSE IF(@ENABLE_LSP=0 AND @HTTPS_FILTER_MODE=1) "+Environment.NewLine+
                            " \t\t\tBEGIN "+Environment.NewLine+
                            " \t\t\tUPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=2; "+Environment.NewLine+
                            " \t\t\tEND "+Environment.NewLine+
                            " \t\t\tELSE IF(@ENABLE_LSP=1 AND @HTTPS_FILTER_MODE=0) "+Environment.NewLine+
                            " \t\t\tBEGIN "+Environment.NewLine+
                            " \t\t\tUPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=6; "+Environment.NewLine+
                            " \t\t\tEND "+Environment.NewLine+
                            "     END "+Environment.NewLine+
                            "     ELSE "+Environment.NewLine+
                            "     \tBEGIN "+Environment.NewLine+
                            "         DECLARE CUR_LSP CURSOR FOR SELECT GST.GROUP_ID FROM GROUP_SETTINGS_TABLE GST JOIN GROUP_TABLE GT ON GST.GROUP_ID=GT.GROUP_ID AND GT.GROUP_TYPE=0; "+Environment.NewLine+
                            " \t\tOPEN CUR_LSP "+Environment.NewLine+
                            " \t\tFETCH NEXT FROM CUR_LSP  INTO @GROUP_ID; "+Environment.NewLine+
                            "         WHILE(@@FETCH_STATUS=0) "+Environment.NewLine+
                            "             BEGIN "+Environment.NewLine+
                            "             SELECT @ENABLE_LSP=ENABLE_LSP,@HTTPS_FILTER_MODE=HTTPS_FILTER_MODE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=@GROUP_ID; "+Environment.NewLine+
                            "     \t\tIF(@ENABLE_LSP=0 AND @HTTPS_FILTER_MODE=0) "+Environment.NewLine+
                            " \t\t\tBEGIN "+Environment.NewLine+
                            " \t\t\tUPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=4 WHERE GROUP_ID=@GROUP_ID; "+Environment.NewLine+
                            " \t\t\tEND "+Environment.NewLine+
                            " \t\t\tELSE IF(@ENABLE_LSP=0 AND @HTTPS_FILTER_MODE=1) "+Environment.NewLine+
                            " \t\t\tBEGIN "+Environment.NewLine+
                            " \t\t\tUPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=2 WHERE GROUP_ID=@GROUP_ID; "+Environment.NewLine+
                            " \t\t\tEND "+Environment.NewLine+
                            " \t\t\tELSE IF(@ENABLE_LSP=1 AND @HTTPS_FILTER_MODE=0) "+Environment.NewLine+
                            " \t\t\tBEGIN "+Environment.NewLine+
                            " \t\t\tUPDATE GROUP_SETTINGS_TABLE SET ENABLE_LSP=6 WHERE GROUP_ID=@GROUP_ID; "+Environment.NewLine+
                            " \t\t\tEND "+Environment.NewLine+
                            " \t\t\tFETCH NEXT FROM CUR_LSP  INTO @GROUP_ID; "+Environment.NewLine+
                            "     \tEND "+Environment.NewLine+
                            " \t\tCLOSE CUR_LSP; "+Environment.NewLine+
                            " \t\tDEALLOCATE CUR_LSP; "+Environment.NewLine+
                            " \tEND "+Environment.NewLine+
                            " END ";
            return strquery;
        }
        /// <summary>
        /// Adds ALERT_MODE as a nullable column, so existing alerts hold NULL until the mode
        /// migration below fills them. ALERT_GET_MODE and ALERT_SET_MAIN_DETAILS reference this
        /// column, so it has to be added before their scripts run.
        /// </summary>
        public string ALTER_ALERT_MAIN_TABLE()
        {
            string strquery = "ALTER TABLE ALERT_MAIN_TABLE ADD ALERT_MODE SMALLINT;";
            return strquery;
        }
        /// <summary>
        /// Returns one ALERT_MODE row for a matching ALERT_ID and an empty result when there is no
        /// match. The column is NULL for alerts that the mode migration has not yet reached.
        /// </summary>
        public string SP_ALERT_GET_MODE()
        {
            string strquery = " CREATE PROCEDURE [dbo].[ALERT_GET_MODE] "+Environment.NewLine+
                            " \t@ALERT_ID INTEGER "+Environment.NewLine+
                            " AS "+Environment.NewLine+
                            " BEGIN "+Environment.NewLine+
                            " \tSELECT ALERT_MODE FROM ALERT_MAIN_TABLE WHERE ALERT_ID=@ALERT_ID; "+Environment.NewLine+
                            " END ";
            return strquery;
        }
        public string SP_ALERT_SET_MAIN_DETAILS()
        {
            string strquery = " ALTER PROCEDURE [dbo].[ALERT_SET_MAIN_DETAILS] "+Environment.NewLine+
                            "   @ALERT_NAME VARCHAR(100), "+Environment.NewLine+
                            "   @THRESHOLD INTEGER, "+Environment.NewLine+
                            "   @EMAIL_NAME VARCHAR(3000), "+Environment.NewLine+
                            "   @RESET_TIME TIME, "+Environment.NewLine+
                            "   @ALERT_TYPE INTEGER, "+Environment.NewLine+
                            "   @ALERT_MODE SMALLINT "+Environment.NewLine+
                            "  "+Environment.NewLine+
                            " AS "+Environment.NewLine+
                            "  "+Environment.NewLine+
                            " DECLARE  @STATUS INTEGER; "+Environment.NewLine+
                            " DECLARE @ALERT_ID INTEGER; "+Environment.NewLine+
                            " BEGIN   "+Environment.NewLine+
                            " \tINSERT INTO ALERT_MAIN_TABLE (ALERT_NAME,THRESHOLD_LIMIT,EMAIL_NAME,RESET_TIME,ALERT_TYPE,ALERT_MODE)   "+Environment.NewLine+
                            " \t\t VALUES(@ALERT_NAME,@THRESHOLD,@EMAIL_NAME,CAST(@RESET_TIME AS time(7)),@ALERT_TYPE,@ALERT_MODE)  "+Environment.NewLine+
                            " \tSELECT MAX(ALERT_ID) AS ALERT_ID FROM ALERT_MAIN_TABLE;  "+Environment.NewLine+
                            " END; ";
            return strquery;
        }
        /// <summary>
        /// Sets ALERT_MODE for every existing alert from the first OBJECT_TABLE row whose PROF_ID
        /// equals the alert id. TOP 1 has no ORDER BY, so when several rows match, which one is
        /// used is not defined. For object type 0, the group's GROUP_TYPE decides: 0 gives mode 0,
        /// 1 gives mode 1, and any other type leaves the mode unchanged. Type 1 gives 0, and any
        /// other type gives 1. An alert with no OBJECT_TABLE row keeps the variables from the
        /// previous alert. If that happens on the first alert, the NULL type falls through to the
        /// final ELSE and gets mode 1.
        /// </summary>
        public string EXECUTE_BLOCK_ALERT_UPDATE_MODE()
        {
            string strquery = " BEGIN "+Environment.NewLine+
                            " DECLARE  @ALERT_ID INTEGER; "+Environment.NewLine+
                            " DECLARE  @OBJECT_ID INTEGER; "+Environment.NewLine+
                            " DECLARE  @OBJECT_TYPE SMALLINT; "+Environment.NewLine+
                            " DECLARE  @GROUP_TYPE SMALLINT; "+Environment.NewLine+
                            "   /* Procedure body */ "+Environment.NewLine+
                            "   DECLARE ALERT_UPDATE CURSOR FOR SELECT ALERT_ID FROM ALERT_MAIN_TABLE  "+Environment.NewLine+
                            "   OPEN ALERT_UPDATE  "+Environment.NewLine+
                            "   FETCH NEXT FROM ALERT_UPDATE INTO @ALERT_ID "+Environment.NewLine+
                            " \tWHILE(@@FETCH_STATUS=0) "+Environment.NewLine+
                            " \t\tBEGIN "+Environment.NewLine+
                            " \t\t\tSELECT TOP 1 @OBJECT_ID=OBJECT_ID,@OBJECT_TYPE=OBJECT_TYPE FROM OBJECT_TABLE WHERE PROF_ID=@ALERT_ID "+Environment.NewLine+
                            " \t\t\tIF(@OBJECT_TYPE=0) "+Environment.NewLine+
                            " \t\t\tBEGIN "+Environment.NewLine+
                            " \t\t\t\tSELECT @GROUP_TYPE=GROUP_TYPE FROM GROUP_TABLE WHERE GROUP_ID=@OBJECT_ID; "+Environment.NewLine+
                            " \t\t\t\t\t\tIF(@GROUP_TYPE=0) "+Environment.NewLine+
                            " \t\t\t\t\t\t\tUPDATE ALERT_MAIN_TABLE SET ALERT_MODE=0 WHERE ALERT_ID=@ALERT_ID; "+Environment.NewLine+
                            " \t\t\t\t\t\tELSE IF(@GROUP_TYPE=1) "+Environment.NewLine+
                            " \t\t\t\t\t\t\tUPDATE ALERT_MAIN_TABLE SET ALERT_MODE=1 WHERE ALERT_ID=@ALERT_ID; "+Environment.NewLine+
                            " \t\t\tEND "+Environment.NewLine+
                            " \t\t\tELSE IF(@OBJECT_TYPE=1) /* For Individual PC's*/ "+Environment.NewLine+
                            "             \tUPDATE ALERT_MAIN_TABLE SET ALERT_MODE=0 WHERE ALERT_ID=@ALERT_ID; "+Environment.NewLine+
                            " \t\t\tELSE /* For Individual Users*/ "+Environment.NewLine+
                            "             \tUPDATE ALERT_MAIN_TABLE SET ALERT_MODE=1 WHERE ALERT_ID=@ALERT_ID; "+Environment.NewLine+
                            "  "+Environment.NewLine+
                            " \t\t FETCH NEXT FROM ALERT_UPDATE INTO @ALERT_ID "+Environment.NewLine+
                            "          END "+Environment.NewLine+
                            " \t\t CLOSE ALERT_UPDATE; "+Environment.NewLine+
                            " \t\t DEALLOCATE ALERT_UPDATE; "+Environment.NewLine+
                            " END ";
            return strquery;
        }
        /// <summary>
        /// Links report profiles to categories, keyed by an identity column. Nothing makes the
        /// PROFILE_ID and CATEGORY_ID pair unique, and both columns accept NULL, so the same link
        /// can be stored more than once.
        /// </summary>
        public string CREATE_PROFILE_CATEGORY_TABLE()
        {
            string strquery = " CREATE TABLE [dbo].[PROFILE_CATEGORY_TABLE](  "+Environment.NewLine+
                            "  \t[PROFILE_CAT_ID] [int] IDENTITY(1,1) NOT NULL,  "+Environment.NewLine+
                            "  \t[PROFILE_ID] [int] NULL,  "+Environment.NewLine+
                            "  \t[CATEGORY_ID] [int] NULL,  "+Environment.NewLine+
                            "  PRIMARY KEY CLUSTERED   "+Environment.NewLine+
                            "  (  "+Environment.NewLine+
                            "  \t[PROFILE_CAT_ID] ASC  "+Environment.NewLine+
                            "  )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]  "+Environment.NewLine+
                            "  ) ON [PRIMARY]  ";
            return strquery;
        }
        /// <summary>
        /// Must run after the table is created and needs PROFILE_ID to be a primary or unique key
        /// of REPORT_PROFILE_TABLE. ON DELETE CASCADE removes a profile's category links when the
        /// profile is deleted. WITH CHECK validates existing rows, and the newly created table has
        /// none. CATEGORY_ID gets no foreign key here.
        /// </summary>
        public string ADD_FOREIGNKEY_ON_PROFILE_CATEGORY_TABLE()
        {
            string strquery = " ALTER TABLE [dbo].[PROFILE_CATEGORY_TABLE]  WITH CHECK ADD FOREIGN KEY([PROFILE_ID])  "+Environment.NewLine+
                            "  REFERENCES [dbo].[REPORT_PROFILE_TABLE] ([PROFILE_ID])  "+Environment.NewLine+
                            "  ON DELETE CASCADE  ";
            return strquery;
        }
        /// <summary>
        /// The inner join keeps only the linked ids that also exist in CATEGORY_TABLE. GROUP BY
        /// collapses duplicate links, so a category stored twice for a profile is listed once,
        /// sorted by CUSTOM_NAME. SET NOCOUNT ON stops the extra row-count messages from reaching
        /// the caller.
        /// </summary>
        public string GET_PROF_CATEGORIES_BR()
        {
            string strquery = " CREATE PROCEDURE [dbo].[GET_PROF_CATEGORIES_BR] "+Environment.NewLine+
                            " \t(@PROFILE_ID INTEGER) "+Environment.NewLine+
                            " AS "+Environment.NewLine+
                            " BEGIN "+Environment.NewLine+
                            " \tSET NOCOUNT ON; "+Environment.NewLine+
                            "    SELECT CT.CATEGORY_ID,CT.CUSTOM_NAME AS CATEGORY_NAME FROM CATEGORY_TABLE CT JOIN PROFILE_CATEGORY_TABLE PCT ON CT.CATEGORY_ID=PCT.CATEGORY_ID AND PCT.PROFILE_ID=@PROFILE_ID GROUP BY CT.CATEGORY_ID,CT.CUSTOM_NAME ORDER BY CT.CUSTOM_NAME ASC "+Environment.NewLine+
                            " END ";
            return strquery;
        }
        public string GET_SPEC_CATEGORIES_BR()
        {
            string strquery = " CREATE PROCEDURE [dbo].[GET_SPEC_CATEGORIES_BR] "+Environment.NewLine+
                            "   @STRCONDITION VARCHAR(5000) "+Environment.NewLine+
                            "   AS "+Environment.NewLine+
                            "   DECLARE  @STRQUERY VARCHAR(MAX); "+Environment.NewLine+
                            " BEGIN "+Environment.NewLine+
                            " \tSET NOCOUNT ON; "+Environment.NewLine+
                            " \tIF(@STRCONDITION<>'') "+Environment.NewLine+
                            " \t\tBEGIN "+Environment.NewLine+
                            " \t\tSET @STRQUERY='SELECT CATEGORY_ID,CUSTOM_NAME AS CATEGORY_NAME FROM CATEGORY_TABLE '+@STRCONDITION+'GROUP BY CATEGORY_ID,CUSTOM_NAME ORDER BY CUSTOM_NAME ASC'; "+Environment.NewLine+
                            " \t\tEND "+Environment.NewLine+
                            " \tELSE "+Environment.NewLine+
                            " \t\tBEGIN "+Environment.NewLine+
                            " \t\tSET @STRQUERY='SELECT CATEGORY_ID,CUSTOM_NAME AS CATEGORY_NAME FROM CATEGORY_TABLE GROUP BY CATEGORY_ID,CUSTOM_NAME ORDER BY CUSTOM_NAME ASC'; "+Environment.NewLine+
                            " \t\tEND "+Environment.NewLine+
                            " \tEXECUTE (@STRQUERY); "+Environment.NewLine+
                            " END ";
            return strquery;
        }
        public string SET_SPEC_CATEGORIES_BR()
        {
            string strquery = " CREATE PROCEDURE [dbo].[SET_SPEC_CATEGORIES_BR] "+Environment.NewLine+
                            " \t(@PROFILE_ID INTEGER, "+Environment.NewLine+
                            "   @CATEGORY_ID SMALLINT, "+Environment.NewLine+
                            "   @INTVALUE SMALLINT) "+Environment.NewLine+
                            " AS "+Environment.NewLine+
                            " BEGIN "+Environment.NewLine+
                            " \tSET NOCOUNT ON; "+Environment.NewLine+
                            "  "+Environment.NewLine+
                            "    IF(@INTVALUE=0) "+Environment.NewLine+
                            "  BEGIN "+Environment.NewLine+
                            "  INSERT INTO PROFILE_CATEGORY_TABLE (PROFILE_ID,CATEGORY_ID)VALUES(@PROFILE_ID,@CATEGORY_ID); "+Environment.NewLine+
                            "  END "+Environment.NewLine+
                            "  ELSE IF(@INTVALUE=1) "+Environment.NewLine+
                            "  BEGIN "+Environment.NewLine+
                            "  DELETE FROM PROFILE_CATEGORY_TABLE WHERE PROFILE_ID=@PROFILE_ID AND CATEGORY_ID=@CATEGORY_ID; "+Environment.NewLine+
                            "  END "+Environment.NewLine+
                            "  ELSE IF(@INTVALUE=2) "+Environment.NewLine+
                            "  BEGIN "+Environment.NewLine+
                            "  DELETE FROM PROFILE_CATEGORY_TABLE WHERE PROFILE_ID=@PROFILE_ID; "+Environment.NewLine+
                            "  END "+Environment.NewLine+
                            " END ";
            return strquery;
        }
    }
}
