/*
 * Builds T-SQL upgrade statements as strings and runs none of them. One method yields a reporting
 * procedure that sums active and session time per domain for each computer user. It uses URL log
 * rows whose category list contains 68 and assembles its query at run time from caller-supplied
 * filter fragments. The other three methods add a WOL_TYPE column to GROUP_SETTINGS_TABLE, reset
 * it to 0 on every row, and create a procedure that reads or writes it per group. The ALTER must
 * be applied before the reset statement and the get/set procedure, since both name the new column.
 */
namespace CalnoRa.UpgradeSQL
{
    internal partial class clsUpgradeSql_5_3_4_0
    {
        public string CREATE_TEL_SOCIAL_DOMAIN_PCMODE_BR()
        {
            // Each weekday fragment is shifted by one before use. REPLACE rewrites every '=1' in
            // the Monday text to '=2', Tuesday '=2' to '=3', and so on through Saturday '=6' to
            // '=7', with Sunday '=0' becoming '=1'. Non-empty fragments are wrapped in parentheses
            // and joined with OR, Monday through Saturday then Sunday, so Monday 'D=1' and Friday
            // 'D=5' become '(D=2) OR (D=6)'. The exclude clause is added only when EXCLUDE_TABLE
            // has rows and ENABLE_EXCLUDE_LST is non-zero; an empty SETTINGS_TABLE leaves the flag
            // at 0. The clause drops any URL containing an EXCLUDE_URL, compared in upper case.
            string strQuery = @" CREATE PROCEDURE [dbo].[TEL_SOCIAL_DOMAIN_PCMODE_BR] 
                                @STRCONDITION VARCHAR(MAX), 
                                @STRSUBCONDITION VARCHAR(MAX), 
                                @STRRANGE VARCHAR(2000), 
                                @INTSORT INTEGER, 
                                @STRSORT VARCHAR(5), 
                                @STRSUNDAY VARCHAR(1300), 
                                @STRMONDAY VARCHAR(1300), 
                                @STRTUESDAY VARCHAR(1300), 
                                @STRWEDNESDAY VARCHAR(1300), 
                                @STRTHURSDAY VARCHAR(1300), 
                                @STRFRIDAY VARCHAR(1300), 
                                @STRSATURDAY VARCHAR(1300), 
                                @IDLE_TIME_STATUS SMALLINT, 
                                @DISPLAY_IDLETIME_URLS SMALLINT, 
                                @IDLE_TIME INTEGER, 
                                @OMIT_DATA SMALLINT 
                                AS 
                                DECLARE  @URL_COUNT INTEGER; 
                                DECLARE  @COMPUTERID INTEGER; 
                                DECLARE  @STRSOCIALCAT VARCHAR(MAX); 
                                DECLARE  @STRTIME VARCHAR(MAX); 
                                DECLARE  @STRURLTIMEOUT VARCHAR(1000); 
                                DECLARE  @ENABLE_EXCLUDE_LST SMALLINT; 
                                DECLARE  @STR_EXCLUDE VARCHAR(1000); 
                                DECLARE  @DISPLAY_IDLE_TIME SMALLINT; 
                                DECLARE  @STR NVARCHAR(MAX); 
                                DECLARE  @COMPUTERGROUPNAME VARCHAR(100); 
                                DECLARE  @COMPUTERNAME VARCHAR(63); 
                                DECLARE  @USERNAME VARCHAR(63); 
                                DECLARE  @COMPUTER_ALIAS VARCHAR(63); 
                                DECLARE  @URL VARCHAR(300); 
                                DECLARE  @DOMAINURL VARCHAR(300); 
                                DECLARE  @SESSIONPERIOD INTEGER; 
                                DECLARE  @ACTIVETIME BIGINT; 
                                BEGIN 
                                SET @URL_COUNT = 0; 
                                SET @ENABLE_EXCLUDE_LST = 0; 
                                SET @STRTIME = ''; 
                                SET @STRURLTIMEOUT=''; 
                                SET @STR_EXCLUDE=''; 
                                /* EXCLUDE LIST */ 
                                SELECT @URL_COUNT=COUNT(*) FROM EXCLUDE_TABLE ; 
                                SELECT @ENABLE_EXCLUDE_LST=ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE ; 
                                IF (@ENABLE_EXCLUDE_LST = 0) 
                                BEGIN 
                                SET @URL_COUNT = 0; 
                                END 
                                SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END; 
                                SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END; 
                                SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END; 
                                SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END; 
                                SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END; 
                                SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END; 
                                SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END; 
                                IF(@STRRANGE IS NULL) 
                                BEGIN 
                                SET @STRRANGE=''; 
                                END 
                                IF (@URL_COUNT > 0) 
                                BEGIN 
                                SET @STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; 
                                END 
                                IF (@IDLE_TIME_STATUS = 1) 
                                BEGIN 
                                IF(@DISPLAY_IDLETIME_URLS = 0) 
                                BEGIN 
                                SET @STRURLTIMEOUT = ' AND SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(10)); 
                                END 
                                END 
                                IF(@STRRANGE IS NULL OR LEN(@STRRANGE)<=0) 
                                BEGIN 
                                SET @STRRANGE=''; 
                                END 
                                IF(@STRURLTIMEOUT IS NULL OR LEN(@STRURLTIMEOUT)<=0) 
                                BEGIN 
                                SET @STRURLTIMEOUT=''; 
                                END 
                                IF(@STRSUBCONDITION IS NULL) 
                                BEGIN 
                                SET  @STRSUBCONDITION=''; 
                                END 
                                IF(@OMIT_DATA=0) 
                                BEGIN 
                                /* DO NOT OMIT USERS WITH NO DATA*/ 
                                IF (@STRTIME <> '') 
                                BEGIN 
                                SET @STRSOCIALCAT ='SELECT DISTINCT DT.DOMAIN_URL AS DOMAINURL , SUM(ULT.ACTIVE_PERIOD) AS ACTIVETIME , SUM(ULT.SESSION_PERIOD) AS SESSIONPERIOD ' 
                                + ' FROM GROUP_PC_VIEW_BR GV JOIN URL_LOG_TABLE ULT ' 
                                + ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' 
                                + ' AND ULT.COMPUTER_USER_ID= COMPUTERID.COMPUTER_USER_ID ' 
                                + ' AND ULT.ACTIVE_PERIOD>0 ' 
                                + ' AND ULT.CATEGORY_IDS LIKE ''%68%''' 
                                + ' JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID=ULT.DOMAIN_ID ' 
                                + ' JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' 
                                + @STRRANGE +' AND( '+ @STRTIME +')' + @STRURLTIMEOUT  + @STR_EXCLUDE 
                                + @STRSUBCONDITION 
                                + 'GROUP BY DT.DOMAIN_URL'; 
                                END 
                                ELSE IF (@STRTIME = '') 
                                BEGIN 
                                SET @STRSOCIALCAT ='SELECT DISTINCT DT.DOMAIN_URL AS DOMAINURL,  SUM(ULT.ACTIVE_PERIOD) AS ACTIVETIME , SUM(ULT.SESSION_PERIOD) AS SESSIONPERIOD ' 
                                + ' FROM GROUP_PC_VIEW_BR GV JOIN URL_LOG_TABLE ULT ' 
                                + ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' 
                                + ' AND ULT.COMPUTER_USER_ID= COMPUTERID.COMPUTER_USER_ID ' 
                                + ' AND ULT.ACTIVE_PERIOD>0 ' 
                                + ' AND ULT.CATEGORY_IDS LIKE ''%68%''' 
                                + ' JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID=ULT.DOMAIN_ID ' 
                                + ' JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' 
                                + @STRRANGE + @STRURLTIMEOUT 
                                + @STR_EXCLUDE + @STRSUBCONDITION 
                                + 'GROUP BY DT.DOMAIN_URL'; 
                                END 
                                END 
                                ELSE IF(@OMIT_DATA=1) 
                                BEGIN 
                                /*OMIT USERS WITH NO DATA*/ 
                                SET @STRSOCIALCAT ='SELECT DISTINCT DT.DOMAIN_URL AS DOMAINURL , SUM(ULT.ACTIVE_PERIOD) AS ACTIVETIME , SUM(ULT.SESSION_PERIOD) AS SESSIONPERIOD ' 
                                + ' FROM GROUP_PC_VIEW_BR GV JOIN URL_LOG_TABLE ULT ' 
                                + ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' 
                                + ' AND ULT.COMPUTER_USER_ID= COMPUTERID.COMPUTER_USER_ID ' 
                                + ' AND ULT.ACTIVE_PERIOD>0 ' 
                                + ' AND ULT.CATEGORY_IDS LIKE ''%68%''' 
                                + ' JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID=ULT.DOMAIN_ID ' 
                                + ' INNER JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID = ULT.URL_MST_ID ' 
                                + @STRRANGE + @STRURLTIMEOUT  + @STRSUBCONDITION; 
                                IF (@STRTIME <> '') 
                                BEGIN 
                                SET @STRSOCIALCAT = @STRSOCIALCAT + ' AND(' + @STRTIME + ')'; 
                                END 
                                IF (@URL_COUNT > 0) 
                                BEGIN 
                                SET @STRSOCIALCAT = @STRSOCIALCAT + ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; 
                                END 
                                SET @STRSOCIALCAT=@STRSOCIALCAT + 'GROUP BY DT.DOMAIN_URL'; 
                                END 
                                IF(@OMIT_DATA=0) 
                                BEGIN 
                                SET @STRSOCIALCAT= ' WITH COMPUTERID AS( SELECT DISTINCT COMPUTER_USER_ID AS COMPUTER_USER_ID, GROUP_NAME AS COMPUTERGROUPNAME, COMPUTER_NAME AS COMPUTERNAME, USER_NAME AS USERNAME, COMPUTER_ALIAS AS COMPUTER_ALIAS FROM GROUP_PC_VIEW_BR GV ' 
                                + ' WHERE GV.COMPUTER_USER_ID >0  ' + @STRCONDITION + ' ) SELECT * FROM COMPUTERID OUTER APPLY ( ' +  @STRSOCIALCAT + '  HAVING COUNT(ULT.URL_MST_ID)>0 ) STRSOCIALCAT  ORDER BY  ' + CAST(@INTSORT AS NVARCHAR(10)) + ' ' + CAST(@STRSORT AS NVARCHAR(10)) ; 
                                EXECUTE (@STRSOCIALCAT); 
                                END 
                                ELSE IF(@OMIT_DATA=1) 
                                BEGIN 
                                SET @STRSOCIALCAT= ' WITH COMPUTERID AS( SELECT DISTINCT COMPUTER_USER_ID AS COMPUTER_USER_ID, GROUP_NAME AS COMPUTERGROUPNAME, COMPUTER_NAME AS COMPUTERNAME, USER_NAME AS USERNAME, COMPUTER_ALIAS AS COMPUTER_ALIAS FROM GROUP_PC_VIEW_BR GV ' 
                                + ' WHERE GV.COMPUTER_USER_ID >0  ' + @STRCONDITION + ' ) SELECT * FROM COMPUTERID CROSS APPLY ( ' +  @STRSOCIALCAT + '  HAVING COUNT(ULT.URL_MST_ID)>0 ) STRSOCIALCAT  ORDER BY  ' + CAST(@INTSORT AS NVARCHAR(10)) + ' ' + CAST(@STRSORT AS NVARCHAR(10)) ; 
                                EXECUTE (@STRSOCIALCAT); 
                                END 
                                END";
            // The inner per-domain query refers to COMPUTERID.COMPUTER_USER_ID, so it only works
            // inside the APPLY over the COMPUTERID CTE, which lists distinct users with
            // COMPUTER_USER_ID above 0 plus @STRCONDITION. With @OMIT_DATA 0, an OUTER APPLY keeps
            // users with no matching log rows and leaves their domain columns NULL. With 1, a
            // CROSS APPLY drops those users, and any other value builds and runs nothing. ORDER BY
            // treats @INTSORT as a column position: the five user columns come first, then
            // DOMAINURL, ACTIVETIME and SESSIONPERIOD, so 7 with 'DESC' sorts by active time,
            // largest first.
            return strQuery;
        }

        /// <summary>
        /// Adds WOL_TYPE as NOT NULL with default 0. SQL Server writes the default into rows
        /// already present when such a column is added, so the statement works on a populated
        /// table. Running it a second time fails, because the column name then already exists.
        /// </summary>
        public string ALTER_TABLE_GROUP_SETTINGS_TABLE_WOL()
        {
            string strQuery = @"ALTER TABLE GROUP_SETTINGS_TABLE ADD WOL_TYPE SMALLINT not null DEFAULT 0;";
            return strQuery;
        }

        public string CREATE_PROCEDURE_GET_SET_WOL_GROUP()
        {
            string strQuery = @" CREATE PROCEDURE GET_SET_WOL_GROUP( 
	                                    @WOL_TYPE_IN SMALLINT, 
	                                    @GROUP_ID INTEGER, 
	                                    @QUERYACTION SMALLINT) 
                                    AS 
                                    DECLARE @COUNT_ INTEGER = 0; 
                                    DECLARE @WOL_TYPE_OUT INTEGER = 0; 
                                    BEGIN 
	                                    SET NOCOUNT ON; 
                                     
	                                    -- Insert statements for procedure here 
	                                    IF(@QUERYACTION = 0) --SELECT 
		                                    BEGIN 
		                                        SET @WOL_TYPE_OUT = (SELECT WOL_TYPE FROM GROUP_SETTINGS_TABLE GST WHERE GST.GROUP_ID = @GROUP_ID); 
                                            END 
                                        ELSE IF(@QUERYACTION = 1)  --UPDATE 
		                                    BEGIN 
		                                    	UPDATE GROUP_SETTINGS_TABLE SET WOL_TYPE = @WOL_TYPE_IN WHERE GROUP_ID = @GROUP_ID; 
	                                    END 
	                                     
                                    SELECT @WOL_TYPE_OUT AS [WOL_TYPE_OUT]; 
                                    END;";
            return strQuery;
        }

        /// <summary>
        /// Sets WOL_TYPE to 0 on every row, with no WHERE clause, so rerunning it also wipes any
        /// value later written through GET_SET_WOL_GROUP.
        /// </summary>
        public string UPDATE_GROUP_SETTINGS_TABLE_WOL()
        {
            string strQuery = @"UPDATE GROUP_SETTINGS_TABLE SET WOL_TYPE = 0;";
            return strQuery;
        }
    }
}
