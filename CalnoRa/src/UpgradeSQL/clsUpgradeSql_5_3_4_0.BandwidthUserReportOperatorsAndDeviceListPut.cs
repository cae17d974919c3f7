/*
 * Produces the T-SQL text of one database upgrade step as plain strings and never opens a
 * connection itself. Each method joins fixed literals with Environment.NewLine and returns the
 * text to its caller. The scripts redefine a per-user bandwidth report procedure, an
 * operator-insert procedure and a device-list insert-or-update procedure, widen a device
 * description column, and create a procedure that lengthens every operator's AP operations string.
 * The methods share no state and do not call one another. Each procedure definition must reach SQL
 * Server as a batch of its own, because CREATE or ALTER PROCEDURE has to be the only statement in
 * its batch.
 */
using System;
using System.Data.SqlClient;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_4_0
    {
        #region ALTER_BANDWIDTH_GET_USER_BR
        public string ALTER_BANDWIDTH_GET_USER_BR()
        {
            // @URL_COUNT counts EXCLUDE_TABLE rows but is forced to 0 when the ENABLE_EXCLUDE_LST
            // setting is 0, which drops the exclude test. With the setting on, a row is removed
            // when any EXCLUDE_URL occurs anywhere in its URL, compared in upper case. Each
            // weekday fragment then has its '=n' text raised by one: Monday '=1' becomes '=2',
            // through Saturday '=6' to '=7', and Sunday '=0' becomes '=1'. REPLACE rewrites every
            // match, so '=15' inside the Monday fragment would become '=25'. Non-empty fragments
            // are parenthesised and joined with OR into @STRTIME, so Monday 'D=1' and Friday 'D=5'
            // give '(D=2) OR (D=6)'.
            string ALTER_BANDWIDTH_GET_USER_BR = " ALTER PROCEDURE [dbo].[BANDWIDTH_GET_USER_BR] " + System.Environment.NewLine +
                                               " @STRCONDITION NVARCHAR(MAX),@STRSUBCONDITION NVARCHAR(MAX),@STRRANGE NVARCHAR(MAX),@INTSORT INTEGER,@STRSORT VARCHAR(5), " + System.Environment.NewLine +
                                               " @STRSUNDAY NVARCHAR(MAX),@STRMONDAY NVARCHAR(MAX),@STRTUESDAY NVARCHAR(MAX),@STRWEDNESDAY NVARCHAR(MAX),@STRTHURSDAY NVARCHAR(MAX),@STRFRIDAY NVARCHAR(MAX),@STRSATURDAY NVARCHAR(MAX), " + System.Environment.NewLine +
                                               " @IDLE_TIME_STATUS SMALLINT,@DISPLAY_IDLETIME_URLS SMALLINT,@IDLE_TIME INTEGER,@OMIT_DATA SMALLINT " + System.Environment.NewLine +
                                               " AS " + System.Environment.NewLine +
                                               " DECLARE  @URL_COUNT INTEGER = 0; " + System.Environment.NewLine +
                                               " DECLARE  @STR VARCHAR(MAX) = ''; " + System.Environment.NewLine +
                                               " DECLARE  @STRTIME VARCHAR(MAX) = ''; " + System.Environment.NewLine +
                                               " DECLARE  @ENABLE_EXCLUDE_LST SMALLINT = 0; " + System.Environment.NewLine +
                                               " DECLARE  @STR_EXCLUDE VARCHAR(MAX) = ''; " + System.Environment.NewLine +
                                               " DECLARE @TTL TABLE (GROUPPARENT NVARCHAR(100), USERGROUPNAME NVARCHAR(100),USERNAME NVARCHAR(192),COMPUTERNAME NVARCHAR(63),URL NVARCHAR(257),SENT_BYTES BIGINT,RECEIVE_BYTES BIGINT,COMPUTER_ALIAS NVARCHAR(63),CATEGORY NVARCHAR(257)); " + System.Environment.NewLine +
                                               " DECLARE @USERGROUPID INTEGER; " + System.Environment.NewLine +
                                               " DECLARE @GROUPPARENT NVARCHAR(100); " + System.Environment.NewLine +
                                               " DECLARE @USERGROUPNAME NVARCHAR(100); " + System.Environment.NewLine +
                                               " DECLARE @USERNAME NVARCHAR(192); " + System.Environment.NewLine +
                                               " DECLARE @COMPUTERNAME NVARCHAR(63); " + System.Environment.NewLine +
                                               " DECLARE @URL NVARCHAR(257); " + System.Environment.NewLine +
                                               " DECLARE @SENT_BYTES BIGINT; " + System.Environment.NewLine +
                                               " DECLARE @RECEIVE_BYTES BIGINT; " + System.Environment.NewLine +
                                               " DECLARE @COMPUTER_ALIAS NVARCHAR(63); " + System.Environment.NewLine +
                                               " DECLARE  @CATEGORY_IDS NVARCHAR(1000); " + System.Environment.NewLine +
                                               " DECLARE  @CAT_NAME NVARCHAR(250); " + System.Environment.NewLine +
                                               " DECLARE  @CATEGORY_NAMES_STRING NVARCHAR(MAX); " + System.Environment.NewLine +
                                               " DECLARE  @CATNAMELENGTH INTEGER; " + System.Environment.NewLine +
                                               " DECLARE  @STRQUERY NVARCHAR(MAX); " + System.Environment.NewLine +
                                               " DECLARE @CATEGORY NVARCHAR(1000); " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " /* EXCLUDE LIST */ " + System.Environment.NewLine +
                                               " SELECT @URL_COUNT=COUNT(*) FROM EXCLUDE_TABLE; " + System.Environment.NewLine +
                                               " SELECT @ENABLE_EXCLUDE_LST=ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE; " + System.Environment.NewLine +
                                               " IF (@ENABLE_EXCLUDE_LST = 0) " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " SET @URL_COUNT = 0; " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                                               " SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                                               " SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                                               " SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                                               " SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                                               " SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                                               " SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END; " + System.Environment.NewLine +
                                               " IF(@OMIT_DATA=0) " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " /* DO NOT OMIT USERS WITH NO DATA*/ " + System.Environment.NewLine +
                                               " IF (@URL_COUNT > 0) " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " SET @STR_EXCLUDE= ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(BWMT.BW_URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " IF (@STRTIME <> '') " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " SET @STR = 'DECLARE CURTRANS CURSOR FOR SELECT DISTINCT(GROUP_ID) AS USERGROUPID,(SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS GROUPPARENT, ' " + System.Environment.NewLine +
                                               " + ' GROUP_NAME AS USERGROUPNAME, USER_NAME AS USERNAME,COMPUTER_NAME AS COMPUTERNAME, BWMT.BW_URL AS URL,CATEGORY_IDS, SUM(SENT_BYTES) AS SENT_BYTES ,  SUM(RECEIVED_BYTES) AS RECEIVE_BYTES ,COMPUTER_ALIAS AS COMPUTER_ALIAS ' " + System.Environment.NewLine +
                                               " + ' FROM GROUP_USER_VIEW_BR GV LEFT JOIN BW_LOG_TABLE ULT ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + System.Environment.NewLine +
                                               " + ' LEFT JOIN  BW_URL_MAST_TABLE BWMT ON BWMT.BW_ID = ULT.BW_MAST_ID ' " + System.Environment.NewLine +
                                               " + 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') ' " + System.Environment.NewLine +
                                               " + ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '+ @STRSUBCONDITION +') ' " + System.Environment.NewLine +
                                               " + @STRRANGE  +' AND ( '+ @STRTIME + ')' + @STR_EXCLUDE + ') ' + @STRCONDITION+ ' AND((' + @STRTIME + ') OR VISITED_TIME IS NULL)'; " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " ELSE " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " SET @STR = 'DECLARE CURTRANS CURSOR FOR SELECT DISTINCT(GROUP_ID) AS USERGROUPID,(SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS GROUPPARENT, ' " + System.Environment.NewLine +
                                               " + ' GROUP_NAME AS USERGROUPNAME, USER_NAME AS USERNAME,COMPUTER_NAME AS COMPUTERNAME, BWMT.BW_URL AS URL , CATEGORY_IDS, SUM(SENT_BYTES) AS SENT_BYTES ,  SUM(RECEIVED_BYTES) AS RECEIVE_BYTES,COMPUTER_ALIAS AS COMPUTER_ALIAS  ' " + System.Environment.NewLine +
                                               " + 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN BW_LOG_TABLE ULT ' " + System.Environment.NewLine +
                                               " + ' ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + System.Environment.NewLine +
                                               " + ' LEFT JOIN  BW_URL_MAST_TABLE BWMT ON BWMT.BW_ID = ULT.BW_MAST_ID ' " + System.Environment.NewLine +
                                               " + 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') ' " + System.Environment.NewLine +
                                               " + ' AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '+ @STRSUBCONDITION +') ' " + System.Environment.NewLine +
                                               " + @STRRANGE + @STR_EXCLUDE + ') ' + @STRCONDITION; " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " /* URL TIMEOUT */ " + System.Environment.NewLine +
                                               " IF (@IDLE_TIME_STATUS = 1) " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " IF(@DISPLAY_IDLETIME_URLS = 0) " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " /*STR = STR + ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' + IDLE_TIME;*/ " + System.Environment.NewLine +
                                               " SET @STR = @STR + ' AND (VISITED_TIME IS NULL OR DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' + CAST(@IDLE_TIME AS NVARCHAR(10)) + ')'; " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " ELSE IF(@OMIT_DATA=1) " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " /*OMIT USERS WITH NO DATA*/ " + System.Environment.NewLine +
                                               " SET @STR = 'DECLARE CURTRANS CURSOR FOR SELECT DISTINCT(GROUP_ID) AS USERGROUPID,(SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS GROUPPARENT, ' " + System.Environment.NewLine +
                                               " + ' GROUP_NAME AS USERGROUPNAME, USER_NAME AS USERNAME,COMPUTER_NAME AS COMPUTERNAME, BWMT.BW_URL AS URL, CATEGORY_IDS,SUM(SENT_BYTES) AS SENT_BYTES ,SUM(RECEIVED_BYTES) AS RECEIVE_BYTES ,COMPUTER_ALIAS AS COMPUTER_ALIAS ' " + System.Environment.NewLine +
                                               " + 'FROM GROUP_USER_VIEW_BR GV, BW_LOG_TABLE ULT  INNER JOIN  BW_URL_MAST_TABLE BWMT ON BWMT.BW_ID = ULT.BW_MAST_ID ' " + System.Environment.NewLine +
                                               " + ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + System.Environment.NewLine +
                                               " + 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') ' " + System.Environment.NewLine +
                                               " + @STRCONDITION; " + System.Environment.NewLine +
                                               " IF (@STRTIME <> '') " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " SET @STR = @STR + ' AND(' + @STRTIME + ')'; " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " IF (@URL_COUNT > 0) " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " SET @STR = @STR + ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(BWMT.BW_URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " /* URL TIMEOUT */ " + System.Environment.NewLine +
                                               " IF (@IDLE_TIME_STATUS = 1) " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " IF(@DISPLAY_IDLETIME_URLS = 0) " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " SET @STR = @STR + ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' + CAST(@IDLE_TIME AS NVARCHAR(10)); " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " SET @STR = @STR+ '  GROUP BY GROUP_ID,GV.GROUP_NAME,GROUP_NAME,USER_NAME,COMPUTER_NAME,BWMT.BW_URL,COMPUTER_ALIAS,CATEGORY_IDS,GV.PARENT_ID ORDER BY  ' + CAST(@INTSORT AS NVARCHAR(10)) + ' ' + CAST(@STRSORT AS NVARCHAR(10)); " + System.Environment.NewLine +
                                               " EXECUTE  (@STR); " + System.Environment.NewLine +
                                               " OPEN CURTRANS " + System.Environment.NewLine +
                                               " FETCH NEXT FROM CURTRANS INTO @USERGROUPID ,@GROUPPARENT, @USERGROUPNAME, @USERNAME, @COMPUTERNAME,@URL,@CATEGORY_IDS, @SENT_BYTES, @RECEIVE_BYTES,@COMPUTER_ALIAS " + System.Environment.NewLine +
                                               " WHILE(@@FETCH_STATUS<>-1) " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " SET @CATEGORY=''; " + System.Environment.NewLine +
                                               " IF(@CATEGORY_IDS <>'' AND @CATEGORY_IDS <>'0') " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " SET @CAT_NAME=''; " + System.Environment.NewLine +
                                               " SET @CATEGORY_NAMES_STRING=''; " + System.Environment.NewLine +
                                               " SET @STRQUERY='DECLARE  CURTRANS2 CURSOR FOR SELECT CATEGORY_NAME FROM CATEGORY_TABLE WHERE CATEGORY_ID IN('+ @CATEGORY_IDS +')'; " + System.Environment.NewLine +
                                               " exec sp_executesql @STRQUERY " + System.Environment.NewLine +
                                               " OPEN CURTRANS2 " + System.Environment.NewLine +
                                               " FETCH NEXT FROM CURTRANS2 " + System.Environment.NewLine +
                                               " INTO @CAT_NAME " + System.Environment.NewLine +
                                               " WHILE @@FETCH_STATUS = 0 " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " SET @CATEGORY_NAMES_STRING = @CATEGORY_NAMES_STRING + @CAT_NAME + ','; " + System.Environment.NewLine +
                                               " FETCH NEXT FROM CURTRANS2 " + System.Environment.NewLine +
                                               " INTO @CAT_NAME " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " CLOSE CURTRANS2 " + System.Environment.NewLine +
                                               " DEALLOCATE CURTRANS2 " + System.Environment.NewLine +
                                               " IF(@CATEGORY_NAMES_STRING <>'') " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " SET @CATNAMELENGTH=LEN(@CATEGORY_NAMES_STRING); " + System.Environment.NewLine +
                                               " SET @CATEGORY=SUBSTRING(@CATEGORY_NAMES_STRING , 1 , @CATNAMELENGTH-1); " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " ELSE IF(@CATEGORY_NAMES_STRING ='') " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " SET @CATEGORY='Unknown'; " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " IF ( " + System.Environment.NewLine +
                                               " ((@URL <> '' OR @URL <> NULL) AND (@SENT_BYTES <> '' OR @SENT_BYTES<> NULL) AND (@RECEIVE_BYTES <> '' OR @RECEIVE_BYTES <>NULL)) OR " + System.Environment.NewLine +
                                               " ((@URL = '' OR @URL IS NULL) AND (@SENT_BYTES = '' OR @SENT_BYTES IS NULL) AND (@RECEIVE_BYTES = '' OR @RECEIVE_BYTES IS NULL)) " + System.Environment.NewLine + 
                                               " ) " + System.Environment.NewLine +
                                               " BEGIN " + System.Environment.NewLine +
                                               " INSERT INTO @TTL VALUES (@GROUPPARENT,@USERGROUPNAME,@USERNAME,@COMPUTERNAME,@URL,@SENT_BYTES,@RECEIVE_BYTES,@COMPUTER_ALIAS,@CATEGORY) " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " FETCH NEXT FROM CURTRANS INTO @USERGROUPID ,@GROUPPARENT, @USERGROUPNAME, @USERNAME, @COMPUTERNAME,@URL,@CATEGORY_IDS, @SENT_BYTES, @RECEIVE_BYTES,@COMPUTER_ALIAS " + System.Environment.NewLine +
                                               " END " + System.Environment.NewLine +
                                               " CLOSE CURTRANS " + System.Environment.NewLine +
                                               " DEALLOCATE CURTRANS " + System.Environment.NewLine +
                                               " SELECT * FROM @TTL; " + System.Environment.NewLine +
                                               " END ";
            // Returns the finished script. The idle test applies when @IDLE_TIME_STATUS is 1 and
            // @DISPLAY_IDLETIME_URLS is 0: it keeps visits whose gap from VISITED_TIME to
            // LAST_UPDATED is under @IDLE_TIME seconds. With 300, a 299-second gap stays and a
            // 300-second gap goes. @INTSORT is a select-list ordinal, so 8 with 'DESC' puts the
            // largest summed sent bytes first. CURTRANS is opened by name after EXECUTE, which
            // works only while the cursor is global, the SQL Server default. Category IDs become
            // comma-joined names with the trailing comma cut, so 'News,Sports,' keeps 11 of its 12
            // characters; if no name matches, the category is 'Unknown'. The outer FETCH stays
            // last in the loop because the inner cursor also sets @@FETCH_STATUS.
            return ALTER_BANDWIDTH_GET_USER_BR;
        }
        #endregion ALTER_BANDWIDTH_GET_USER_BR


        /// <summary>
        /// Returns the ALTER PROCEDURE script for OPERATOR_PUT, which adds an operator only when no
        /// stored row has the same name ignoring case. With 'Admin' stored, a call for 'ADMIN'
        /// inserts nothing. The procedure never changes an existing operator's row. It reports
        /// through a one-row result set whose column is RET_VAL rather than through a return code:
        /// 1 after an insert and 0 when the name was already taken. Callers therefore have to read
        /// that result set to learn the outcome. The password, description and width values are
        /// stored exactly as passed in, without any change by the procedure.
        /// </summary>
        public string ALTER_PROCEDURE_OPERATOR_PUT()
        {
            // The name check applies UPPER to both sides, so it ignores case even under a
            // case-sensitive collation. The caller's @OPERATOR_OPERATIONS is stored as given. The
            // five area operation strings (CW, AP, BC, BR and PM) are instead set by the procedure
            // itself to fixed runs of '0' characters, the AP one ten characters long, and no
            // parameter can change them on insert. A new row also gets CREATED_DATE and
            // LAST_ACCESSED from GETDATE() at insert time, and DAYS_MORE is always set to 91. If
            // the name is taken, @RET_VAL is set to 0 and the SELECT still returns one row.
            string ALTER_PROCEDURE_OPERATOR_PUT = " ALTER PROCEDURE [dbo].[OPERATOR_PUT] " + System.Environment.NewLine +
                                                  " @OPERATOR_NAME VARCHAR(90), " + System.Environment.NewLine +
                                                  " @OPERATOR_DESCRIPTION VARCHAR(50), " + System.Environment.NewLine +
                                                  " @OPERATOR_PASSWORD VARCHAR(256), " + System.Environment.NewLine +
                                                  " @OPERATOR_PERMISSIONS INTEGER,  " + System.Environment.NewLine +
                                                  " @OPERATOR_OPERATIONS VARCHAR(256),  " + System.Environment.NewLine +
                                                  " @TREEVIEW_WIDTH INTEGER,  " + System.Environment.NewLine +
                                                  " @ALIAS_WIDTH INTEGER,  " + System.Environment.NewLine +
                                                  " @COMPUTER_WIDTH INTEGER,  " + System.Environment.NewLine +
                                                  " @IP_WIDTH INTEGER,    " + System.Environment.NewLine +
                                                  " @CONNECTION_WIDTH INTEGER,  " + System.Environment.NewLine +
                                                  " @STATUS_WIDTH INTEGER   " + System.Environment.NewLine +
                                                  " AS " + System.Environment.NewLine +
                                                  " DECLARE @RET_VAL INTEGER     " + System.Environment.NewLine +
                                                  " DECLARE @OPCOUNT INTEGER;   " + System.Environment.NewLine +
                                                  " DECLARE @OPERATOR_OPERATIONS_CW VARCHAR(255);   " + System.Environment.NewLine +
                                                  " DECLARE @OPERATOR_OPERATIONS_AP VARCHAR(255);   " + System.Environment.NewLine +
                                                  " DECLARE @OPERATOR_OPERATIONS_BC VARCHAR(255);   " + System.Environment.NewLine +
                                                  " DECLARE @OPERATOR_OPERATIONS_BR VARCHAR(255);   " + System.Environment.NewLine +
                                                  " DECLARE @OPERATOR_OPERATIONS_PM VARCHAR(255);  " + System.Environment.NewLine +
                                                  "                                      BEGIN  " + System.Environment.NewLine +
                                                  "                                      SET @OPERATOR_OPERATIONS_CW ='00000000';   " + System.Environment.NewLine +
                                                  "                                      SET @OPERATOR_OPERATIONS_AP ='0000000000';   " + System.Environment.NewLine +
                                                  "                                      SET @OPERATOR_OPERATIONS_BC ='000000000000000000000000';  " + System.Environment.NewLine +
                                                  "                                      SET @OPERATOR_OPERATIONS_BR ='000000000000000000000';   " + System.Environment.NewLine +
                                                  "                                      SET @OPERATOR_OPERATIONS_PM ='000000';   " + System.Environment.NewLine +
                                                  "                                      SELECT @OPCOUNT=COUNT(OPERATOR_ID) FROM OPERATOR_TABLE WHERE UPPER(OPERATOR_NAME)=UPPER(@OPERATOR_NAME);   " + System.Environment.NewLine +
                                                  "                                      IF (@OPCOUNT=0)   " + System.Environment.NewLine +
                                                  "                                      BEGIN  " + System.Environment.NewLine +
                                                  "                                      INSERT INTO OPERATOR_TABLE ( OPERATOR_NAME,OPERATOR_DESCRIPTION,OPERATOR_PASSWORD,OPERATOR_PERMISSIONS,OPERATOR_OPERATIONS,   " + System.Environment.NewLine +
                                                  "                                      TREEVIEW_WIDTH, ALIAS_WIDTH,COMPUTER_WIDTH,IP_WIDTH,CONNECTION_WIDTH,STATUS_WIDTH,OPERATOR_OPERATIONS_CW,OPERATOR_OPERATIONS_AP,   " + System.Environment.NewLine +
                                                  "                                      OPERATOR_OPERATIONS_BC,OPERATOR_OPERATIONS_BR,OPERATOR_OPERATIONS_PM,CREATED_DATE,DAYS_MORE,LAST_ACCESSED )   " + System.Environment.NewLine +
                                                  "                                      VALUES ( @OPERATOR_NAME,@OPERATOR_DESCRIPTION,@OPERATOR_PASSWORD,@OPERATOR_PERMISSIONS,@OPERATOR_OPERATIONS,@TREEVIEW_WIDTH,   " + System.Environment.NewLine +
                                                  "                                      @ALIAS_WIDTH, @COMPUTER_WIDTH,@IP_WIDTH,@CONNECTION_WIDTH,@STATUS_WIDTH,@OPERATOR_OPERATIONS_CW,@OPERATOR_OPERATIONS_AP,@OPERATOR_OPERATIONS_BC,  " + System.Environment.NewLine +
                                                  "                                      @OPERATOR_OPERATIONS_BR, @OPERATOR_OPERATIONS_PM,GETDATE(),91,GETDATE());   " + System.Environment.NewLine +
                                                  "                                      SET @RET_VAL=1;  " + System.Environment.NewLine +
                                                  "                                      END  " + System.Environment.NewLine +
                                                  "                                      ELSE    " + System.Environment.NewLine +
                                                  "                                      BEGIN   " + System.Environment.NewLine +
                                                  "                                      SET @RET_VAL=0;  " + System.Environment.NewLine +
                                                  "                                      END   " + System.Environment.NewLine +
                                                  "                                      SELECT  @RET_VAL AS [RET_VAL]; " + System.Environment.NewLine +
                                                  "                                      END;  ";
            // Returns the text only; nothing here touches a database. Because the script starts
            // with ALTER PROCEDURE, it must be sent as a batch of its own with no GO separator
            // inside the string, and it fails if OPERATOR_PUT does not already exist. ALTER keeps
            // the permissions already granted on the procedure, which dropping and recreating it
            // would not. The leading spaces and line breaks are only layout that the SQL parser
            // skips.
            return ALTER_PROCEDURE_OPERATOR_PUT;
        }
        /// <summary>
        /// Returns a CREATE PROCEDURE script for UPDATE_OPERATOR_TABLE_AP. Creating the procedure
        /// does not run it. Because it uses CREATE rather than ALTER, executing this text a second
        /// time fails once the procedure exists, so the step can only be applied once per database.
        /// Each later execution of the procedure lengthens every operator's AP string by exactly
        /// one character, so two executions add two characters. A new operator added through
        /// OPERATOR_PUT starts with a ten-character AP string, which one execution makes eleven.
        /// </summary>
        public string UPDATE_OPERATOR_TABLE()
        {
            // A cursor walks every OPERATOR_TABLE row, appends '0' to its OPERATOR_OPERATIONS_AP
            // value, and writes the result back to the row with the same OPERATOR_ID. The loop
            // ends at the first FETCH status other than 0. Both working variables hold at most 50
            // characters, so AP strings can only be lengthened up to that size. A row whose AP
            // value is NULL stays NULL, because appending to NULL yields NULL under the default
            // CONCAT_NULL_YIELDS_NULL setting. The cursor is closed and deallocated at the end so
            // that the name OBJCURSOR can be declared again on the next execution.
            string UPDATE_OPERATOR_TABLE = " CREATE PROCEDURE [dbo].[UPDATE_OPERATOR_TABLE_AP] " + System.Environment.NewLine +
                                             " AS " + System.Environment.NewLine +
                                             " DECLARE @OPERATORID INTEGER; " + System.Environment.NewLine +
                                             " DECLARE @OPERATOROPERATIONSAP VARCHAR(50); " + System.Environment.NewLine +
                                             " DECLARE @OPERATOROPERATIONSAPNEW VARCHAR(50); " + System.Environment.NewLine +
                                             " BEGIN " + System.Environment.NewLine +
                                             " DECLARE OBJCURSOR CURSOR FOR  SELECT OPERATOR_ID, OPERATOR_OPERATIONS_AP FROM OPERATOR_TABLE   " + System.Environment.NewLine +
                                             " OPEN OBJCURSOR " + System.Environment.NewLine +
                                             " FETCH FROM OBJCURSOR INTO\t@OPERATORID,@OPERATOROPERATIONSAP\t\t\t\t " + System.Environment.NewLine +
                                             " WHILE @@FETCH_STATUS = 0 " + System.Environment.NewLine +
                                             " BEGIN " + System.Environment.NewLine +
                                             " SET @OPERATOROPERATIONSAPNEW= @OPERATOROPERATIONSAP + '0' ; " + System.Environment.NewLine +
                                             " UPDATE OPERATOR_TABLE SET OPERATOR_OPERATIONS_AP= @OPERATOROPERATIONSAPNEW  " + System.Environment.NewLine +
                                             " WHERE OPERATOR_ID=@OPERATORID; " + System.Environment.NewLine +
                                             " FETCH NEXT FROM OBJCURSOR " + System.Environment.NewLine +
                                             " INTO\t@OPERATORID,@OPERATOROPERATIONSAP\t " + System.Environment.NewLine +
                                             " END " + System.Environment.NewLine +
                                             " CLOSE OBJCURSOR " + System.Environment.NewLine +
                                             " DEALLOCATE OBJCURSOR " + System.Environment.NewLine +
                                             " END; ";
            // Returns the script text without running it. The CREATE PROCEDURE must be the only
            // statement of its batch. The tab characters in the FETCH lines are plain whitespace
            // to SQL Server and change nothing. Operator AP strings change only when something
            // later executes UPDATE_OPERATOR_TABLE_AP, and each execution adds another character,
            // so how often that happens decides how long those strings end up.
            return UPDATE_OPERATOR_TABLE;
        }

        public string ALTER_COLUMN_DEVICELIST_TABLE()
        {
            // The column keeps its existing rows while its type is changed in place. The statement
            // fails if any stored value cannot be converted to NVARCHAR(500). NVARCHAR uses two
            // bytes per character, so a full 500-character description takes up to 1000 bytes.
            string sb= "ALTER TABLE DEVICELIST_TABLE " + System.Environment.NewLine +
                       " ALTER COLUMN PRODUCT_DESC NVARCHAR(500); ";
            // Returns the statement text; nothing is executed here. If the column is already
            // NVARCHAR(500), running the statement again succeeds and leaves the column as it is.
            return sb;
        }

        public string ALTER_STORED_PROCEDURE_DEVICE_PUT_LIST_AP()
        {
            // @LAST_CONNECTED arrives as text. The CONVERT keeps it a string, since style 108 has
            // no effect on a string-to-string conversion, and the assignment to a DATETIME
            // variable does the real parsing. Text that SQL Server cannot read as a date therefore
            // raises an error before any table is read or written. The existence test compares
            // PRODUCT_ID in upper case, so 'usb1' matches a stored 'USB1'. On update only
            // COMPUTER_ID, DEVICE_TYPE and LAST_CONNECTED change, and PRODUCT_DESC keeps its first
            // stored value. The update also sets COMPUTER_ID and LAST_CONNECTED whatever
            // @IS_RECEIVED holds.
            string ls_Query = "  ALTER PROCEDURE [dbo].[DEVICE_PUT_LIST_AP] " + System.Environment.NewLine +
                              "                                @COMPUTER_ID INTEGER,  " + System.Environment.NewLine +
                              "                                @PRODUCT_ID VARCHAR(256),   " + System.Environment.NewLine +
                              "                                @PRODUCT_DESC VARCHAR(500),   " + System.Environment.NewLine +
                              "                                @DEVICE_TYPE SMALLINT,   " + System.Environment.NewLine +
                              "                                @IS_RECEIVED SMALLINT,   " + System.Environment.NewLine +
                              "                                @LAST_CONNECTED VARCHAR(30)  " + System.Environment.NewLine +
                              "                          " + System.Environment.NewLine +
                              "                              AS   " + System.Environment.NewLine +
                              "                              DECLARE @DEVICE_COUNT INTEGER;   " + System.Environment.NewLine +
                              " \t\t\t\t\t\t\t DECLARE @RET_VAL INTEGER; " + System.Environment.NewLine +
                              " \t\t\t\t\t\t\t DECLARE @LAST_CONNECTED_DT DATETIME;  " + System.Environment.NewLine +
                              "                              BEGIN    " + System.Environment.NewLine +
                              "                                 SET @DEVICE_COUNT = 0;    " + System.Environment.NewLine +
                              "                                 SET @RET_VAL = 0;   " + System.Environment.NewLine +
                              "                                 SET @LAST_CONNECTED_DT=CONVERT(VARCHAR(30),  @LAST_CONNECTED, 108); " + System.Environment.NewLine +
                              "                                 SET @DEVICE_COUNT=(SELECT COUNT(*) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) = UPPER(@PRODUCT_ID));   " + System.Environment.NewLine +
                              "                                 IF (@DEVICE_COUNT = 0)     " + System.Environment.NewLine +
                              "                                 BEGIN    " + System.Environment.NewLine +
                              "                                      IF (@IS_RECEIVED = 0)     " + System.Environment.NewLine +
                              "                                      BEGIN    " + System.Environment.NewLine +
                              "                                           INSERT INTO DEVICELIST_TABLE(PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE)    " + System.Environment.NewLine +
                              "                                           VALUES(@PRODUCT_ID, @PRODUCT_DESC, @DEVICE_TYPE);    " + System.Environment.NewLine +
                              "                                      END    " + System.Environment.NewLine +
                              "                                      ELSE    " + System.Environment.NewLine +
                              "                                      BEGIN    " + System.Environment.NewLine +
                              "                                           INSERT INTO DEVICELIST_TABLE(PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE, COMPUTER_ID, LAST_CONNECTED)    " + System.Environment.NewLine +
                              "                                           VALUES(@PRODUCT_ID, @PRODUCT_DESC, @DEVICE_TYPE, @COMPUTER_ID, @LAST_CONNECTED_DT);    " + System.Environment.NewLine +
                              "                                      END    " + System.Environment.NewLine +
                              "                                      SELECT DEVICELIST_ID AS [RET_VAL] FROM DEVICELIST_TABLE WHERE PRODUCT_ID = @PRODUCT_ID ;    " + System.Environment.NewLine +
                              "                                 END    " + System.Environment.NewLine +
                              "                                 ELSE    " + System.Environment.NewLine +
                              "                                 BEGIN    " + System.Environment.NewLine +
                              "                                      UPDATE DEVICELIST_TABLE SET COMPUTER_ID = @COMPUTER_ID, DEVICE_TYPE = @DEVICE_TYPE, LAST_CONNECTED =    " + System.Environment.NewLine +
                              "                                      @LAST_CONNECTED_DT WHERE PRODUCT_ID = @PRODUCT_ID;    " + System.Environment.NewLine +
                              "                                 END    " + System.Environment.NewLine +
                              "                                " + System.Environment.NewLine +
                              "                               END;  ";
            // Returns the script text. ALTER PROCEDURE must be alone in its batch, and it fails if
            // DEVICE_PUT_LIST_AP does not yet exist, so this step expects a database that already
            // has the procedure. ALTER keeps any permissions already granted on the procedure.
            return ls_Query;
        }
    }
}
