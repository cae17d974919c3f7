/*
 * Returns, as one string, the T-SQL script that alters the stored procedure CATEGORY_URL_USER_BR;
 * the method only joins literals with Environment.NewLine and runs nothing itself. The procedure
 * builds a dynamic cursor query that joins GROUP_USER_VIEW_BR with URL_LOG_TABLE, URL_MASTER_TABLE
 * and DOMAIN_TABLE, filtered by caller-supplied condition fragments, per-day time fragments, the
 * exclude list and idle-time settings. It then walks that cursor, turns each row's CATEGORY_IDS
 * into a comma-joined name list and BLOCK_STATUS into text, and collects the rows in a table
 * variable, which it returns ordered by its first two columns.
 */
using System;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_4_0
    {
        /********************** CATEGORY_URL_USER_BR **********************************/
        public string ALTER_CATEGORY_URL_USER_BR()
        {
            // Inside the procedure, each non-empty day fragment has its "=n" rewritten to "=n+1"
            // and is wrapped in parentheses, with " OR " before every fragment after the first.
            // For example, a Monday fragment becomes "(...=2)" and a Tuesday fragment adds " OR
            // (...=3)". Sunday's "=0" becomes "=1" and is appended last. The exclude-list filter
            // is added only when SETTINGS_TABLE enables it and EXCLUDE_TABLE has rows. With
            // OMIT_DATA=0, a LEFT JOIN keeps users who have no log rows, and "OR VISITED_TIME IS
            // NULL" and "OR SESSION_PERIOD IS NULL" keep those rows from being filtered out. With
            // OMIT_DATA=1, inner joins drop those users.
            string strQuery = " ALTER PROCEDURE [dbo].[CATEGORY_URL_USER_BR] " + Environment.NewLine +
                "  	@STRCONDITION VARCHAR(MAX), " + Environment.NewLine +
                "  	@STRSUBCONDITION VARCHAR(MAX), " + Environment.NewLine +
                "  	@STRRANGE VARCHAR(2000), " + Environment.NewLine +
                "  	@INTSORT INTEGER, " + Environment.NewLine +
                "  	@STRSORT VARCHAR(5), " + Environment.NewLine +
                "  	@STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                "  	@STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                "  	@STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                "  	@STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
                "  	@STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                "  	@STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                "  	@STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
                "  	@IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
                "  	@DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
                "  	@IDLE_TIME INTEGER, " + Environment.NewLine +
                "  	@OMIT_DATA SMALLINT, " + Environment.NewLine +
                "  	@CATEGORY_CONDITION VARCHAR(MAX) " + Environment.NewLine +
                "  " + Environment.NewLine +
                "  AS " + Environment.NewLine +
                "  " + Environment.NewLine +
                "  DECLARE  @URL_COUNT INTEGER; " + Environment.NewLine +
                "  DECLARE  @STR VARCHAR(MAX); " + Environment.NewLine +
                "  DECLARE  @STRTIME VARCHAR(MAX); " + Environment.NewLine +
                "  DECLARE  @STRURLTIMEOUT VARCHAR(1000); " + Environment.NewLine +
                "  DECLARE  @ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
                "  DECLARE  @STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine +
                "  DECLARE  @CATEGORY_IDS VARCHAR(1000); " + Environment.NewLine +
                "  DECLARE  @BLOCKED_STATUS NVARCHAR(50);" + Environment.NewLine +
                "  DECLARE  @CAT_NAME VARCHAR(250);" + Environment.NewLine +
                "  DECLARE  @CATEGORY_NAMES_STRING VARCHAR(MAX);" + Environment.NewLine +
                "  DECLARE  @CATNAMELENGTH INTEGER;" + Environment.NewLine +
                "  DECLARE  @STRQUERY VARCHAR(MAX);" + Environment.NewLine +
                "  DECLARE  @GROUPPARENT VARCHAR(100);" + Environment.NewLine +
                "  DECLARE  @USERGROUPNAME VARCHAR(100);" + Environment.NewLine +
                "  DECLARE  @USERNAME VARCHAR(192);" + Environment.NewLine +
                "  DECLARE  @COMPUTERNAME VARCHAR(63);" + Environment.NewLine +
                "  DECLARE  @URL VARCHAR(257);" + Environment.NewLine +
                "  DECLARE  @VISITEDTIME DATETIME;" + Environment.NewLine +
                "  DECLARE  @SESSIONPERIOD INTEGER;" + Environment.NewLine +
                "  DECLARE  @DISPLAY_IDLE_TIME SMALLINT;" + Environment.NewLine +
                "  DECLARE  @COMPUTER_ALIAS VARCHAR(63);" + Environment.NewLine +
                "  DECLARE  @ACTIVEPERIOD INTEGER;" + Environment.NewLine +
                "  DECLARE  @CATEGORY_NAME VARCHAR(1000);" + Environment.NewLine +
                "  DECLARE  @BLOCK_STATUS SMALLINT ;" + Environment.NewLine +
                "  DECLARE @TEMPTABLE TABLE(GROUPPARENT VARCHAR(100),USERGROUPNAME VARCHAR(100),USERNAME VARCHAR(192),COMPUTERNAME VARCHAR(63),URL VARCHAR(257),VISITEDTIME DATETIME , " + Environment.NewLine +
                "  SESSIONPERIOD INTEGER,DISPLAY_IDLE_TIME SMALLINT,COMPUTER_ALIAS VARCHAR(63),ACTIVEPERIOD INTEGER,CATEGORY_NAME VARCHAR(1000),BLOCK_STATUS NVARCHAR(1000)); " + Environment.NewLine +
                "  BEGIN " + Environment.NewLine +
                "  SET @URL_COUNT = 0; " + Environment.NewLine +
                "  SET @ENABLE_EXCLUDE_LST  = 0; " + Environment.NewLine +
                "  SET @STRTIME = ''; " + Environment.NewLine +
                "  SET @STRURLTIMEOUT=''; " + Environment.NewLine +
                "  SET @STR_EXCLUDE=''; " + Environment.NewLine +
                "  /* EXCLUDE LIST */ " + Environment.NewLine +
                "  SELECT @URL_COUNT=COUNT(*) FROM EXCLUDE_TABLE; " + Environment.NewLine +
                "  SELECT @ENABLE_EXCLUDE_LST=ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE ; " + Environment.NewLine +
                "  IF (@ENABLE_EXCLUDE_LST = 0) " + Environment.NewLine +
                "  BEGIN " + Environment.NewLine +
                "  SET @URL_COUNT = 0; " + Environment.NewLine +
                "  END " + Environment.NewLine +
                "  SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2');SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END;" + Environment.NewLine +
                "  SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3');SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END;" + Environment.NewLine +
                "  SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4');SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END;" + Environment.NewLine +
                "  SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5');SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END;" + Environment.NewLine +
                "  SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6');SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END;" + Environment.NewLine +
                "  SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7');SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END;" + Environment.NewLine +
                "  SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1'); SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END;" + Environment.NewLine +
                "  IF(@STRRANGE IS NULL) " + Environment.NewLine +
                "  BEGIN " + Environment.NewLine +
                "  SET  @STRRANGE=''; " + Environment.NewLine +
                "  END " + Environment.NewLine +
                "  IF(@OMIT_DATA=0) " + Environment.NewLine +
                "  BEGIN " + Environment.NewLine +
                "    		/* DO NOT OMIT USERS WITH NO DATA*/ " + Environment.NewLine +
                "  	IF (@URL_COUNT > 0) " + Environment.NewLine +
                "  	BEGIN " + Environment.NewLine +
                "  	SET @STR_EXCLUDE= ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; " + Environment.NewLine +
                "  	END " + Environment.NewLine +
                "  	IF (@IDLE_TIME_STATUS = 1) " + Environment.NewLine +
                "  	BEGIN " + Environment.NewLine +
                "  		IF(@DISPLAY_IDLETIME_URLS = 0) " + Environment.NewLine +
                "  		BEGIN " + Environment.NewLine +
                "  		SET @STRURLTIMEOUT = ' AND SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(10)); " + Environment.NewLine +
                "  		END " + Environment.NewLine +
                "  	END " + Environment.NewLine +
                "  	IF (@STRTIME <> '') " + Environment.NewLine +
                "  	BEGIN " + Environment.NewLine +
                "  		IF(@STRURLTIMEOUT <>'') " + Environment.NewLine +
                "  		BEGIN " + Environment.NewLine +
                "  		SET @STR = 'DECLARE CURTRANS CURSOR FOR SELECT DISTINCT(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine +
                "  		+ 'GROUPPARENT, GV.GROUP_NAME AS USERGROUPNAME ,USER_NAME AS USERNAME, COMPUTER_NAME AS COMPUTERNAME,  DT.DOMAIN_URL AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD,COMPUTER_ALIAS AS COMPUTER_ALIAS,ACTIVE_PERIOD AS ACTIVEPERIOD,CATEGORY_IDS AS CATEGORY_IDS , BLOCK_STATUS AS BLOCK_STATUS ' " + Environment.NewLine +
                "  		+ 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN (URL_LOG_TABLE ULT ' " + Environment.NewLine +
                "  		+ ' JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID= ULT.URL_MST_ID ' " + Environment.NewLine +
                "  		+ ' JOIN DOMAIN_TABLE DT ON ULT.DOMAIN_ID=DT.DOMAIN_ID) ' " + Environment.NewLine +
                "  		+ 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
                "  		+ 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') '+@CATEGORY_CONDITION " + Environment.NewLine +
                "  		+ ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '+ @STRSUBCONDITION  +') ' " + Environment.NewLine +
                "  		+ @STRRANGE +' AND( '+ @STRTIME +')' + @STRURLTIMEOUT + @STR_EXCLUDE + ' ) ' " + Environment.NewLine +
                "  		+ @STRCONDITION; " + Environment.NewLine +
                "  		SET @STR = @STR + ' AND((' + @STRTIME + ') OR VISITED_TIME IS NULL)'; " + Environment.NewLine +
                "  		END " + Environment.NewLine +
                "  		ELSE " + Environment.NewLine +
                "  		BEGIN " + Environment.NewLine +
                "  		SET  @STR =  'DECLARE CURTRANS CURSOR FOR SELECT DISTINCT(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine +
                "  		+ 'GROUPPARENT, GV.GROUP_NAME AS USERGROUPNAME ,USER_NAME AS USERNAME, COMPUTER_NAME AS COMPUTERNAME,  DT.DOMAIN_URL AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD,COMPUTER_ALIAS AS COMPUTER_ALIAS,ACTIVE_PERIOD AS ACTIVEPERIOD,CATEGORY_IDS AS CATEGORY_IDS , BLOCK_STATUS AS BLOCK_STATUS ' " + Environment.NewLine +
                "  		+ 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN (URL_LOG_TABLE ULT ' " + Environment.NewLine +
                "  		+ ' JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID= ULT.URL_MST_ID ' " + Environment.NewLine +
                "  		+ ' JOIN DOMAIN_TABLE DT ON ULT.DOMAIN_ID=DT.DOMAIN_ID) ' " + Environment.NewLine +
                "  		+ 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
                "  		+ 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') '+@CATEGORY_CONDITION " + Environment.NewLine +
                "  		+ ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '+ @STRSUBCONDITION  +') ' " + Environment.NewLine +
                "  		+ @STRRANGE +' AND ( '+ @STRTIME +  ')' + @STR_EXCLUDE + ')' " + Environment.NewLine +
                "  		+ @STRCONDITION; " + Environment.NewLine +
                "  		SET @STR = @STR + ' AND((' + @STRTIME + ') OR VISITED_TIME IS NULL)'; " + Environment.NewLine +
                "  		END " + Environment.NewLine +
                "  		/*STR = STR || ' AND(' || STRTIME || ')';*/ " + Environment.NewLine +
                "  	END " + Environment.NewLine +
                "  	ELSE " + Environment.NewLine +
                "  	BEGIN " + Environment.NewLine +
                "  		IF(@STRURLTIMEOUT <>'') " + Environment.NewLine +
                "  		BEGIN " + Environment.NewLine +
                "  		SET @STR =  'DECLARE CURTRANS CURSOR FOR SELECT DISTINCT(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine +
                "  		+ 'GROUPPARENT, GV.GROUP_NAME AS USERGROUPNAME ,USER_NAME AS USERNAME, COMPUTER_NAME AS COMPUTERNAME,  DT.DOMAIN_URL AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD,COMPUTER_ALIAS AS COMPUTER_ALIAS,ACTIVE_PERIOD AS ACTIVEPERIOD,CATEGORY_IDS AS CATEGORY_IDS , BLOCK_STATUS AS BLOCK_STATUS ' " + Environment.NewLine +
                "  		+ 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN (URL_LOG_TABLE ULT ' " + Environment.NewLine +
                "  		+ ' JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID= ULT.URL_MST_ID ' " + Environment.NewLine +
                "  		+ ' JOIN DOMAIN_TABLE DT ON ULT.DOMAIN_ID=DT.DOMAIN_ID) ' " + Environment.NewLine +
                "  		+ 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
                "  		+ 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') '+@CATEGORY_CONDITION " + Environment.NewLine +
                "  		+ ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '+ @STRSUBCONDITION  +') ' " + Environment.NewLine +
                "  		+ @STRRANGE + @STRURLTIMEOUT +') ' " + Environment.NewLine +
                "  		+ @STR_EXCLUDE + @STRCONDITION; " + Environment.NewLine +
                "  		END " + Environment.NewLine +
                "  		ELSE " + Environment.NewLine +
                "  		BEGIN " + Environment.NewLine +
                "  		SET @STR =  'DECLARE CURTRANS CURSOR FOR SELECT DISTINCT(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine +
                "  		+ 'GROUPPARENT, GV.GROUP_NAME AS USERGROUPNAME ,USER_NAME AS USERNAME, COMPUTER_NAME AS COMPUTERNAME,  DT.DOMAIN_URL AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD,COMPUTER_ALIAS AS COMPUTER_ALIAS,ACTIVE_PERIOD AS ACTIVEPERIOD,CATEGORY_IDS AS CATEGORY_IDS , BLOCK_STATUS AS BLOCK_STATUS ' " + Environment.NewLine +
                "  		+ 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN (URL_LOG_TABLE ULT ' " + Environment.NewLine +
                "  		+ ' JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID= ULT.URL_MST_ID ' " + Environment.NewLine +
                "  		+ ' JOIN DOMAIN_TABLE DT ON ULT.DOMAIN_ID=DT.DOMAIN_ID) ' " + Environment.NewLine +
                "  		+ 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
                "  		+ 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') '+@CATEGORY_CONDITION " + Environment.NewLine +
                "  		+ ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '+ @STRSUBCONDITION  +') ' " + Environment.NewLine +
                "  		+ @STRRANGE +') ' " + Environment.NewLine +
                "  		+ @STR_EXCLUDE + @STRCONDITION; " + Environment.NewLine +
                "  		END " + Environment.NewLine +
                "  	END " + Environment.NewLine +
                "  	/* URL TIMEOUT */ " + Environment.NewLine +
                "  	IF (@IDLE_TIME_STATUS = 1) " + Environment.NewLine +
                "  	BEGIN " + Environment.NewLine +
                "  		IF(@DISPLAY_IDLETIME_URLS = 0) " + Environment.NewLine +
                "  		BEGIN " + Environment.NewLine +
                "  		/*STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;*/ " + Environment.NewLine +
                "  		SET @STR = @STR + ' AND (SESSION_PERIOD < ' + CAST(@IDLE_TIME AS nvarchar(10)) + ' OR SESSION_PERIOD IS NULL)'; " + Environment.NewLine +
                "  		END " + Environment.NewLine +
                "  	END " + Environment.NewLine +
                "  	END " + Environment.NewLine +
                "  	ELSE IF(@OMIT_DATA=1) " + Environment.NewLine +
                "  	BEGIN " + Environment.NewLine +
                "  		/*OMIT USERS WITH NO DATA*/ " + Environment.NewLine +
                "  		SET @STR =  'DECLARE CURTRANS CURSOR FOR SELECT DISTINCT(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine +
                "  		+ 'GROUPPARENT, GV.GROUP_NAME AS USERGROUPNAME ,USER_NAME AS USERNAME, COMPUTER_NAME AS COMPUTERNAME,  DT.DOMAIN_URL AS URL, VISITED_TIME AS VISITEDTIME, SESSION_PERIOD AS SESSIONPERIOD,COMPUTER_ALIAS AS COMPUTER_ALIAS,ACTIVE_PERIOD AS ACTIVEPERIOD,CATEGORY_IDS AS CATEGORY_IDS , BLOCK_STATUS AS BLOCK_STATUS ' " + Environment.NewLine +
                "  		+ 'FROM GROUP_USER_VIEW_BR GV JOIN URL_LOG_TABLE ULT ' " + Environment.NewLine +
                "  		+ 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
                "  		+ 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') '+@CATEGORY_CONDITION " + Environment.NewLine +
                "  		+ 'JOIN URL_MASTER_TABLE UMT ON UMT.URL_ID= ULT.URL_MST_ID ' " + Environment.NewLine +
                "  		+ 'JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID=ULT.DOMAIN_ID ' " + Environment.NewLine +
                "  		+ @STRCONDITION; " + Environment.NewLine +
                "  		IF (@STRTIME <> '') " + Environment.NewLine +
                "  		BEGIN " + Environment.NewLine +
                "  		SET @STR = @STR + ' AND(' + @STRTIME + ')'; " + Environment.NewLine +
                "  		END " + Environment.NewLine +
                "  		IF (@URL_COUNT > 0) " + Environment.NewLine +
                "  		BEGIN " + Environment.NewLine +
                "  		SET @STR = @STR + ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(UMT.URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; " + Environment.NewLine +
                "  		END " + Environment.NewLine +
                "  		/* URL TIMEOUT */ " + Environment.NewLine +
                "  		IF (@IDLE_TIME_STATUS = 1) " + Environment.NewLine +
                "  		BEGIN " + Environment.NewLine +
                "  		IF(@DISPLAY_IDLETIME_URLS = 0) " + Environment.NewLine +
                "  		BEGIN " + Environment.NewLine +
                "  		SET @STR = @STR + ' AND SESSION_PERIOD < ' + CAST(@IDLE_TIME AS NVARCHAR(10)); " + Environment.NewLine +
                "  		END " + Environment.NewLine +
                "  		END " + Environment.NewLine +
                "  	END " + Environment.NewLine +
                "  	SET @STR = @STR + ' ORDER BY '+ CAST(@INTSORT AS NVARCHAR(10)) + ' ' + CAST(@STRSORT AS NVARCHAR(10)); " + Environment.NewLine +
                "  	EXECUTE(@STR) " + Environment.NewLine +
                "  	OPEN CURTRANS " + Environment.NewLine +
                "  	FETCH NEXT FROM CURTRANS " + Environment.NewLine +
                "  	INTO  @GROUPPARENT, " + Environment.NewLine +
                "		@USERGROUPNAME, " + Environment.NewLine +
                "		@USERNAME, " + Environment.NewLine +
                "		@COMPUTERNAME, " + Environment.NewLine +
                "		@URL, " + Environment.NewLine +
                "		@VISITEDTIME, " + Environment.NewLine +
                "		@SESSIONPERIOD, " + Environment.NewLine +
                "		@COMPUTER_ALIAS, " + Environment.NewLine +
                "		@ACTIVEPERIOD, " + Environment.NewLine +
                "		@CATEGORY_IDS, " + Environment.NewLine +
                "		@BLOCK_STATUS " + Environment.NewLine +
                "  	WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
                "  	BEGIN " + Environment.NewLine +
                "  		SET @DISPLAY_IDLE_TIME=0; " + Environment.NewLine +
                "  		SET @CATEGORY_NAME='';" + Environment.NewLine +
                "  		SET @BLOCKED_STATUS='';" + Environment.NewLine +
                "  		--FIRST CURSOR LOOP " + Environment.NewLine +
                "  		IF (@IDLE_TIME_STATUS = 1) " + Environment.NewLine +
                "  		BEGIN " + Environment.NewLine +
                "  			IF (@DISPLAY_IDLETIME_URLS = 1) " + Environment.NewLine +
                "  			BEGIN " + Environment.NewLine +
                "  				IF(@SESSIONPERIOD>@IDLE_TIME) " + Environment.NewLine +
                "  				BEGIN " + Environment.NewLine +
                "  					SET @DISPLAY_IDLE_TIME=1; " + Environment.NewLine +
                "  				END " + Environment.NewLine +
                "  			END " + Environment.NewLine +
                "  		END " + Environment.NewLine +
                "  		IF(@CATEGORY_IDS <> '' AND @CATEGORY_IDS <> '0') " + Environment.NewLine +
                "  		BEGIN " + Environment.NewLine +
                "  			SET @CAT_NAME='';" + Environment.NewLine +
                "  			SET @CATEGORY_NAMES_STRING='';" + Environment.NewLine +
                "  			SET @BLOCKED_STATUS='';" + Environment.NewLine +
                "  			SET @STRQUERY= 'Declare  CURTRANS1 CURSOR FOR SELECT CUSTOM_NAME FROM CATEGORY_TABLE WHERE CATEGORY_ID IN('+ @CATEGORY_IDS +')'; " + Environment.NewLine +
                "  			EXECUTE(@STRQUERY) " + Environment.NewLine +
                "  			OPEN CURTRANS1 " + Environment.NewLine +
                "  			FETCH NEXT FROM CURTRANS1 " + Environment.NewLine +
                "  			INTO @CAT_NAME " + Environment.NewLine +
                "  			WHILE (@@FETCH_STATUS=0) " + Environment.NewLine +
                "  			BEGIN " + Environment.NewLine +
                "  				SET @CATEGORY_NAMES_STRING = @CATEGORY_NAMES_STRING + @CAT_NAME + ',';" + Environment.NewLine +
                "  				FETCH NEXT FROM CURTRANS1 " + Environment.NewLine +
                "  				INTO @CAT_NAME " + Environment.NewLine +
                "  			END" + Environment.NewLine +
                "  			CLOSE CURTRANS1 " + Environment.NewLine +
                "  			DEALLOCATE CURTRANS1 " + Environment.NewLine +
                "  			IF(@CATEGORY_NAMES_STRING <>'') " + Environment.NewLine +
                "  			BEGIN " + Environment.NewLine +
                "  				SET @CATNAMELENGTH=LEN(@CATEGORY_NAMES_STRING);" + Environment.NewLine +
                "  				SET @CATEGORY_NAME=SUBSTRING(@CATEGORY_NAMES_STRING ,1 ,@CATNAMELENGTH-1);" + Environment.NewLine +
                "  			END" + Environment.NewLine +
                "  			ELSE IF(@CATEGORY_NAMES_STRING ='') " + Environment.NewLine +
                "  			BEGIN " + Environment.NewLine +
                "  				SET @CATEGORY_NAME='Unknown';" + Environment.NewLine +
                "  			END" + Environment.NewLine +
                "  			IF(@BLOCK_STATUS=0)" + Environment.NewLine +
                "  			BEGIN" + Environment.NewLine +
                "  				SET @BLOCKED_STATUS='Allowed';" + Environment.NewLine +
                "  			END" + Environment.NewLine +
                "  			ELSE IF (@BLOCK_STATUS=1) " + Environment.NewLine +
                "  			BEGIN" + Environment.NewLine +
                "  				SET @BLOCKED_STATUS='Blocked';" + Environment.NewLine +
                "  			END" + Environment.NewLine +
                "  		END " + Environment.NewLine +
                "      		INSERT INTO @TEMPTABLE VALUES(@GROUPPARENT, @USERGROUPNAME ,@USERNAME ,@COMPUTERNAME ,@URL ,@VISITEDTIME  , " + Environment.NewLine +
                "  		@SESSIONPERIOD ,@DISPLAY_IDLE_TIME ,@COMPUTER_ALIAS ,@ACTIVEPERIOD ,@CATEGORY_NAME ,@BLOCKED_STATUS ); " + Environment.NewLine +
                "  		FETCH NEXT FROM CURTRANS --have to fetch again within loop " + Environment.NewLine +
                "  		INTO  @GROUPPARENT, " + Environment.NewLine +
                "			@USERGROUPNAME, " + Environment.NewLine +
                "			@USERNAME, " + Environment.NewLine +
                "			@COMPUTERNAME, " + Environment.NewLine +
                "			@URL, " + Environment.NewLine +
                "			@VISITEDTIME, " + Environment.NewLine +
                "			@SESSIONPERIOD, " + Environment.NewLine +
                "			@COMPUTER_ALIAS, " + Environment.NewLine +
                "			@ACTIVEPERIOD, " + Environment.NewLine +
                "			@CATEGORY_IDS, " + Environment.NewLine +
                "			@BLOCK_STATUS " + Environment.NewLine +
                "  	END " + Environment.NewLine +
                "  	CLOSE CURTRANS " + Environment.NewLine +
                "  	DEALLOCATE CURTRANS " + Environment.NewLine +
                "  	SELECT * FROM @TEMPTABLE ORDER BY 1,2; " + Environment.NewLine +
                "  END; ";
            // In the returned script, the cursor query sorts by the column ordinal in @INTSORT, in
            // the direction given by @STRSORT. OPEN CURTRANS after EXECUTE depends on the cursor
            // outliving the dynamic batch, which holds when cursors default to GLOBAL. When
            // DISPLAY_IDLETIME_URLS=1, rows are kept, and the flag is set where SESSIONPERIOD
            // exceeds IDLE_TIME: with IDLE_TIME 300, a session of 450 gets 1. Category names are
            // joined with trailing commas and the last comma is cut off, so "News,Sports," (length
            // 12) becomes "News,Sports". IDs that match no category yield "Unknown". Rows whose
            // CATEGORY_IDS is empty or '0' keep an empty name and an empty status.
            return strQuery;
        }
    }
}
