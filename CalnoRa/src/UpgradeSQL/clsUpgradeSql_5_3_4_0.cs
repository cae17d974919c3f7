/*
 * Each public method returns the text of one T-SQL statement as a string and runs nothing itself;
 * executing these strings is left to the caller. The statements rework the BACKUP_DATABASE
 * procedure, add a PORT_END_RANGE column to GROUP_PORT_TABLE, and alter three group-port
 * procedures so that they read or write that column. Because those procedures reference
 * PORT_END_RANGE, the ALTER TABLE script must already have been executed before any of them is
 * called. ALTER PROCEDURE also needs each procedure to exist already in the target database.
 */
namespace CalnoRa.UpgradeSQL
{
    internal partial class clsUpgradeSql_5_3_4_0
    {
        #region Sp_BACKUP_DATABASE
        /// <summary>
        ///     ALTER [BACKUP_DATABASE] STORED PROCEDURE
        /// </summary>
        public string ALTER_BACKUP_DATABASE()
        {
            // @SELTYPE picks the action: 0 backup, 1 restore, 2 shrink, 3 create a folder, 4
            // return the paths, 5 list folders whose names start with '(', 6 backup for restore, 7
            // reindex five log tables, 8 reindex every base table, 9 list .bak files, 10 delete a
            // file. With no @LOCATION the path comes from master.mdf's folder. For
            // C:\SQL\DATA\master.mdf and @DBNAME Sales, @DEFAULT_PATH becomes C:\SQL\Backup\ and
            // @PATH becomes C:\SQL\Backup\Sales_, then the style-120 timestamp with colons turned
            // into underscores, then .bak. Types 1 and 6 both use @PATH\@DBNAME.mdf, so type 6
            // writes the file that type 1 reads back.
            string strSql = @"  ALTER PROCEDURE [dbo].[BACKUP_DATABASE]     
      @SELTYPE INTEGER,     
      @LOCATION NVARCHAR(1000),    
      @DBNAME NVARCHAR(200)     
      AS     
      BEGIN     
      BEGIN TRY    
      EXEC sp_configure 'show advanced options', 1;  
      RECONFIGURE;  
      EXEC sp_configure 'xp_cmdshell', 1;  
      RECONFIGURE;  
      DECLARE @PATH NVARCHAR(1000);     
      DECLARE @STR NVARCHAR(1000);     
      DECLARE @DEFAULT_PATH NVARCHAR(1000);     
      IF(@LOCATION  IS NULL OR LEN(@LOCATION )<=0)     
      BEGIN     
      SET @PATH=(SELECT SUBSTRING(physical_name, 1, CHARINDEX(N'master.mdf', LOWER(physical_name)) - 1) FROM master.sys.master_files WHERE database_id = 1 AND file_id = 1);  
      SET @DEFAULT_PATH=@PATH;  
      SET @DEFAULT_PATH=REPLACE(@DEFAULT_PATH,'\DATA\','\Backup\');  
      SET @PATH=REPLACE(@PATH,'\DATA\','\Backup\'+ @DBNAME +'_') + REPLACE(Convert(nvarchar(30),GETDATE(),120),':','_')+ '.bak';  
      END     
      ELSE    
      BEGIN    
      SET @PATH=@LOCATION ;    
      END    
      IF(@SELTYPE=0)     
      BEGIN     
      SET @STR='BACKUP DATABASE ' + QUOTENAME(@DBNAME) +' to disk= N''' + REPLACE(@PATH,'''','''''') + ''' with format, init;'     
      EXECUTE (@STR);     
      END     
      -- Restore      
      IF(@SELTYPE=1)     
      BEGIN     
      SET @PATH= @PATH + '\'+ @DBNAME +'.mdf' ;   
      SET @STR= ' USE [MASTER] '   
              + ' ALTER DATABASE ' + QUOTENAME(@DBNAME) + ' SET OFFLINE WITH ROLLBACK IMMEDIATE '   
              + ' RESTORE DATABASE ' + QUOTENAME(@DBNAME) + ' FROM  DISK = N''' + REPLACE(@PATH,'''','''''') +''' WITH  FILE = 1,  NOUNLOAD,  REPLACE,  STATS = 10; '     
              + ' ALTER DATABASE ' + QUOTENAME(@DBNAME) + ' SET ONLINE '    
      EXECUTE (@STR);     
      END     
      -- Shrink db     
      IF(@SELTYPE=2)     
      BEGIN     
      SET @STR= 'DBCC SHRINKDATABASE(' + QUOTENAME(@DBNAME) +')'     
      EXECUTE (@STR);     
      END     
      --Create archieve Folder     
      IF(@SELTYPE=3)     
      BEGIN     
      SET @STR= 'EXEC xp_cmdshell ''' + 'mkDir ""' + REPLACE(REPLACE(@PATH,'""',''),'''','''''') +'""''';     
      EXECUTE (@STR);     
      END     
      --Return default path     
      IF(@SELTYPE=4)     
      BEGIN     
      SELECT @DEFAULT_PATH AS [FILEPATH] , @PATH AS [BACKUPPATH];    
      END     
        --Return archive folders name      
       IF(@SELTYPE=5)    
       BEGIN      
       SET @STR= ' DECLARE @TEMPTABLE TABLE (ID int IDENTITY, FILENAME varchar(100)); INSERT INTO  @TEMPTABLE  EXECUTE xp_cmdshell ''' + 'dir ""' + REPLACE(REPLACE(@PATH,'""',''),'''','''''') + '"" /b''; SELECT FILENAME AS [FILENAME] FROM @TEMPTABLE where CHARINDEX(''('',FILENAME,0)=1';    
       EXEC (@STR);    
       END    
           --Backup for restore     
       IF(@SELTYPE=6)    
       BEGIN      
       SET @PATH= @PATH + '\'+ @DBNAME +'.mdf' ;   
       SET @STR='BACKUP DATABASE ' + QUOTENAME(@DBNAME) +' to disk= N''' + REPLACE(@PATH,'''','''''') + ''' with format, init;'     
      EXECUTE (@STR);     
       END       
   -- reindexing tables (partial)  
   	IF(@SELTYPE=7)  
   	BEGIN  
   	BEGIN TRY  
   	DBCC DBREINDEX('URL_LOG_TABLE','',0);  
   	END TRY  
   	BEGIN CATCH  
   	END CATCH  
   	BEGIN TRY  
   	DBCC DBREINDEX('APP_LOG_TABLE','',0);  
   	END TRY  
   	BEGIN CATCH  
   	END CATCH  
   	BEGIN TRY  
   	DBCC DBREINDEX('APP_LOG_TABLE_CURR','',0);  
   	END TRY  
   	BEGIN CATCH  
   	END CATCH  
   	BEGIN TRY  
   	DBCC DBREINDEX('BW_LOG_TABLE','',0);  
   	END TRY  
   	BEGIN CATCH  
   	END CATCH  
   	BEGIN TRY  
   	DBCC DBREINDEX('DEVICE_LOG_TABLE','',0);  
   	END TRY  
   	BEGIN CATCH  
   	END CATCH  
   	END  
   	-- reindexing tables (FULL)  
   	IF(@SELTYPE=8)  
   	BEGIN  
   	DECLARE @TableName varchar(255);  
   	SET @TableName  = (SELECT TOP 1 TABLE_NAME FROM information_schema.tables WHERE table_name not like 'sys%' and table_name <>'dtproperties' and TABLE_TYPE = 'BASE TABLE' and TABLE_CATALOG= @DBNAME  order by TABLE_NAME asc)  
   	WHILE @TableName is not null  
   	BEGIN   
   	BEGIN TRY  
   	DBCC DBREINDEX(@TableName,' ',0)  
   	END TRY  
   	BEGIN CATCH  
   	END CATCH  
   	SET @TableName = (SELECT TOP 1 TABLE_NAME FROM information_schema.tables WHERE table_name not like 'sys%' and table_name <>'dtproperties' and TABLE_TYPE = 'BASE TABLE' and TABLE_CATALOG= @DBNAME and cast(table_name as varchar(255)) > @TableName order by TABLE_NAME asc)  
   	END   
   	END  
   -- get list of databases backed up 
   IF(@SELTYPE=9)  
   BEGIN  
   DECLARE @temptable table (columns nvarchar(200)); 
   SET @STR= ' DECLARE @temptable table (columns nvarchar(200)); INSERT INTO @temptable EXEC xp_cmdshell '''+ 'dir ""' +  @DEFAULT_PATH + '""*.bak''; 
   SELECT * FROM @temptable where columns NOT LIKE ''%volume%'' and columns IS NOT NULL and columns NOT LIKE ''%bytes%'';' 
   EXEC(@STR);     
   END 
   --delete file from the folder 
   IF(@SELTYPE=10) 
   BEGIN 
   IF(CHARINDEX('\',@DBNAME)=0 AND CHARINDEX('/',@DBNAME)=0 AND CHARINDEX(':',@DBNAME)=0 AND LEN(REPLACE(@DBNAME,'.',''))>0) 
   BEGIN 
   DECLARE @cmd NVARCHAR(MAX) = 'xp_cmdshell ''del ""' + @DEFAULT_PATH + ''+ REPLACE(REPLACE(@DBNAME,'""',''),'''','''''') + '""'''; 
   EXEC (@cmd) 
   END 
   END	 
   	EXEC sp_configure 'show advanced options', 1;  
     RECONFIGURE;  
     EXEC sp_configure 'xp_cmdshell', 0;  
     RECONFIGURE;  
      END TRY    
      BEGIN CATCH    
   	EXEC sp_configure 'show advanced options', 1;  
     RECONFIGURE;  
     EXEC sp_configure 'xp_cmdshell', 0;  
     RECONFIGURE;  
          SELECT ERROR_MESSAGE() as ErrorMessage;      
          IF(@SELTYPE=1)  
          BEGIN  
          BEGIN TRY  
          SET @STR= ' USE [MASTER] ALTER DATABASE ' + QUOTENAME(@DBNAME) + ' SET ONLINE ';  
          EXECUTE (@STR);  
          END TRY  
          BEGIN CATCH  
          END CATCH  
          END  
      END CATCH    
      END;    ";
            // Inside the script, single quotes in paths are doubled and double-quote characters
            // are stripped before the paths are embedded in dynamic SQL or shell commands. In this
            // verbatim C# string each doubled double-quote becomes one double quote in the SQL.
            // xp_cmdshell is switched on at the start and switched off again both after the action
            // and in CATCH. CATCH also returns ERROR_MESSAGE() as a result set and, for a failed
            // restore, tries to set the database online again. Type 8 walks the tables
            // alphabetically by taking the first name greater than the last, and stops on null.
            // Type 10 deletes only a name with no slash, backslash or colon that is not just dots.
            return strSql;
        }
        #endregion
        #region GROUP_PORT_TABLE_ALTERS

        #region ALTER_TABLE_GROUP_PORT_TABLE (ALTER GROUP PORT TABLE ADD PORT_END_RANGE)
        /// <summary>
        /// Adds the end-of-range column that the altered group-port procedures below read and
        /// insert.
        /// </summary>
        public string ALTER_TABLE_GROUP_PORT_TABLE()
        {
            // NOT NULL together with DEFAULT 0 lets the column be added to a table that already
            // holds rows, with every existing row receiving 0.
            string strSql = "ALTER TABLE GROUP_PORT_TABLE ADD PORT_END_RANGE INTEGER not null DEFAULT 0; ";
            return strSql;
        }
        #endregion
        #region ALTER_SP_GROUP_PORTS_GET_BC (ALTER GROUP_PORTS_GET_BC SP ADD PORT_END_RANGE VALUE)
        /// <summary>
        /// Reads the same GROUP_PORT_TABLE rows that GROUP_PORT_PUT_BC and
        /// GROUP_PORT_PUT_DBUPDATER_BC write, so a range stored by either of them is returned here
        /// once all three alters have been applied.
        /// </summary>
        public string ALTER_SP_GROUP_PORTS_GET_BC()
        {
            string strSql = " ALTER PROCEDURE [dbo].[GROUP_PORTS_GET_BC] " + System.Environment.NewLine +
                            " @GROUP_ID INTEGER " + System.Environment.NewLine +
                            "  " + System.Environment.NewLine +
                            " AS " + System.Environment.NewLine +
                            " BEGIN " + System.Environment.NewLine +
                            " /* gets the port settings of a group */ " + System.Environment.NewLine +
                            " SELECT PORT_NUMBER, PORT_TYPE,FILTER_TYPE, PORT_END_RANGE  " + System.Environment.NewLine +
                            " FROM GROUP_PORT_TABLE WHERE GROUP_ID=@GROUP_ID " + System.Environment.NewLine +
                            "  " + System.Environment.NewLine +
                            " END ";
            return strSql;
        }
        #endregion
        #region ALTER_GROUP_PORT_PUT_DBUPDATER_BC (ALTER GROUP_PORT_PUT_DBUPDATER_BC SP)
        /// <summary>
        /// Unlike GROUP_PORT_PUT_BC, this procedure takes no parameters and works across all
        /// groups.
        /// </summary>
        public string ALTER_GROUP_PORT_PUT_DBUPDATER_BC()
        {
            // For each row in GROUP_TABLE the cursor counts that group's port 8080 rows and, when
            // there are none, inserts one with filter type 1, type HTTP and end range 0. A group
            // that already has 8080 under any filter type is left unchanged, so running the
            // procedure again adds no duplicates. @PORT_COUNT is reset before each count.
            string strSql = " ALTER PROCEDURE [dbo].[GROUP_PORT_PUT_DBUPDATER_BC] " + System.Environment.NewLine +
                            " AS " + System.Environment.NewLine +
                            " DECLARE  @GROUP_ID INTEGER; " + System.Environment.NewLine +
                            " DECLARE  @PORT_COUNT SMALLINT; " + System.Environment.NewLine +
                            " BEGIN " + System.Environment.NewLine +
                            "  " + System.Environment.NewLine +
                            " DECLARE CUR_TRANS CURSOR FOR SELECT GROUP_ID FROM GROUP_TABLE " + System.Environment.NewLine +
                            " OPEN CUR_TRANS; " + System.Environment.NewLine +
                            "  " + System.Environment.NewLine +
                            " Fetch Next From CUR_TRANS Into @GROUP_ID " + System.Environment.NewLine +
                            " While @@Fetch_Status = 0 " + System.Environment.NewLine +
                            " BEGIN " + System.Environment.NewLine +
                            " SET @PORT_COUNT=0; " + System.Environment.NewLine +
                            "  " + System.Environment.NewLine +
                            " SET @PORT_COUNT=(SELECT COUNT(GROUP_PORT_ID) FROM GROUP_PORT_TABLE WHERE GROUP_ID=@GROUP_ID AND PORT_NUMBER=8080); " + System.Environment.NewLine +
                            "  " + System.Environment.NewLine +
                            " IF(@PORT_COUNT=0) " + System.Environment.NewLine +
                            " BEGIN " + System.Environment.NewLine +
                            " INSERT INTO GROUP_PORT_TABLE (GROUP_ID,PORT_NUMBER,FILTER_TYPE,PORT_TYPE, PORT_END_RANGE) VALUES (@GROUP_ID,8080,1,'HTTP',0); " + System.Environment.NewLine +
                            " END " + System.Environment.NewLine +
                            "  " + System.Environment.NewLine +
                            " Fetch Next From CUR_TRANS Into @GROUP_ID " + System.Environment.NewLine +
                            "  " + System.Environment.NewLine +
                            " End -- End of Fetch " + System.Environment.NewLine +
                            "  " + System.Environment.NewLine +
                            " Close CUR_TRANS " + System.Environment.NewLine +
                            " Deallocate CUR_TRANS " + System.Environment.NewLine +
                            "  " + System.Environment.NewLine +
                            " END ";
            return strSql;
        }
        #endregion
        #region ALTER_GROUP_PORT_PUT_BC (ALTER GROUP_PORT_PUT_BC SP ADD PORT_END_RANGE)
        public string ALTER_GROUP_PORT_PUT_BC()
        {
            // Inserts a port for a group unless a row already exists with the same group and port
            // number whose filter type is 4 or equals @FILTER_TYPE. On insert @RET_VAL stays 0;
            // otherwise it becomes -1 and nothing is written. The value comes back as a one-row
            // set named RET_VAL. Example: if group 5 has a row for port 443 with filter type 4,
            // any new 443 request for group 5 returns -1. If it has only filter type 1 for 443, a
            // request with filter type 2 is inserted. @PORT_END_RANGE is stored as given and takes
            // no part in the duplicate check.
            string strSql = " ALTER PROCEDURE [dbo].[GROUP_PORT_PUT_BC] " + System.Environment.NewLine +
                            " @GROUP_ID INTEGER,@PORT_NUMBER INTEGER,@FILTER_TYPE INTEGER,@PORT_TYPE VARCHAR(30),@PORT_END_RANGE INTEGER " + System.Environment.NewLine +
                            " AS " + System.Environment.NewLine +
                            " DECLARE  @PORTCOUNT INTEGER; " + System.Environment.NewLine +
                            " DECLARE  @RET_VAL INTEGER =0; " + System.Environment.NewLine +
                            " BEGIN " + System.Environment.NewLine +
                            " /* INSERTS A NEW PORT AND ITS DETILS TO GROUP */ " + System.Environment.NewLine +
                            " SET @PORTCOUNT= (SELECT COUNT(GROUP_PORT_ID) FROM GROUP_PORT_TABLE " + System.Environment.NewLine +
                            " WHERE GROUP_ID = @GROUP_ID AND PORT_NUMBER=@PORT_NUMBER AND (FILTER_TYPE=4 OR FILTER_TYPE=@FILTER_TYPE)); " + System.Environment.NewLine +
                            "  " + System.Environment.NewLine +
                            " IF (@PORTCOUNT=0) " + System.Environment.NewLine +
                            " 	BEGIN " + System.Environment.NewLine +
                            " 		INSERT INTO GROUP_PORT_TABLE (GROUP_ID,PORT_NUMBER,FILTER_TYPE,PORT_TYPE,PORT_END_RANGE) " + System.Environment.NewLine +
                            " 		VALUES (@GROUP_ID,@PORT_NUMBER,@FILTER_TYPE,@PORT_TYPE,@PORT_END_RANGE); " + System.Environment.NewLine +
                            " 		 " + System.Environment.NewLine +
                            " 	END " + System.Environment.NewLine +
                            " ELSE " + System.Environment.NewLine +
                            " 	BEGIN " + System.Environment.NewLine +
                            " 		SET @RET_VAL=-1; " + System.Environment.NewLine +
                            " 	END " + System.Environment.NewLine +
                            " SELECT @RET_VAL AS [RET_VAL]; " + System.Environment.NewLine +
                            " END ";
            return strSql;
        }
        #endregion

        #endregion
    }
}
