/*
 * Builds, as one string, the T-SQL that redefines the BANDWIDTH_GET_PC_BR stored procedure with
 * ALTER PROCEDURE, so the procedure must already exist when the script runs. The procedure joins
 * computer and user groups to bandwidth logs and URL records using SQL fragments passed in by the
 * caller. It opens a cursor over the per-group, per-computer, per-user, per-URL totals of sent and
 * received bytes. For each row it turns the stored category IDs into names, buffers the kept rows
 * in the @TTL table variable and returns them in one SELECT.
 */
namespace CalnoRa.UpgradeSQL
{
	internal partial class clsUpgradeSql_5_3_4_0
	{
        public string ALTER_BANDWIDTH_GET_PC_BR()
        {
            // When @OMIT_DATA is 0, the group view is LEFT JOINed to the logs, so users with no
            // traffic still yield a row with NULL URL and bytes. The range, weekday and exclude
            // tests then sit in the ON clause of the URL-master LEFT JOIN, so failing rows lose
            // their URL rather than disappearing. The later weekday test also accepts VISITED_TIME
            // IS NULL. When @OMIT_DATA is 1, only matching log rows survive. The exclude test
            // drops any URL that contains an EXCLUDE_TABLE entry, ignoring case. It applies only
            // when that table has rows and ENABLE_EXCLUDE_LST is nonzero. With idle timing on and
            // idle URLs hidden, a visit of 299 seconds against @IDLE_TIME 300 is kept, and one of
            // 300 seconds is dropped.
            string Query = " ALTER PROCEDURE [dbo].[BANDWIDTH_GET_PC_BR] " + System.Environment.NewLine +
"   @STRCONDITION NVARCHAR(MAX),@STRSUBCONDITION NVARCHAR(MAX),@STRRANGE NVARCHAR(MAX),@INTSORT INTEGER,@STRSORT VARCHAR(5), " + System.Environment.NewLine +
"   @STRSUNDAY NVARCHAR(MAX),@STRMONDAY NVARCHAR(MAX),@STRTUESDAY NVARCHAR(MAX),@STRWEDNESDAY NVARCHAR(MAX),@STRTHURSDAY NVARCHAR(MAX),@STRFRIDAY NVARCHAR(MAX),@STRSATURDAY NVARCHAR(MAX), " + System.Environment.NewLine +
"   @IDLE_TIME_STATUS SMALLINT,@DISPLAY_IDLETIME_URLS SMALLINT,@IDLE_TIME INTEGER,@OMIT_DATA SMALLINT " + System.Environment.NewLine +
" AS " + System.Environment.NewLine +
" DECLARE  @URL_COUNT INTEGER = 0; " + System.Environment.NewLine +
" DECLARE  @STR VARCHAR(MAX) = '' ; " + System.Environment.NewLine +
" DECLARE  @STRTIME VARCHAR(MAX)= '' ; " + System.Environment.NewLine +
" DECLARE  @ENABLE_EXCLUDE_LST SMALLINT =0; " + System.Environment.NewLine +
" DECLARE  @STR_EXCLUDE VARCHAR(MAX) = '' ; " + System.Environment.NewLine +
" DECLARE @TTL TABLE (GROUPPARENT NVARCHAR(100), COMPUTERGROUPNAME NVARCHAR(100),COMPUTERNAME NVARCHAR(63),USERNAME NVARCHAR(192),URL NVARCHAR(257), SENT_BYTES BIGINT,RECEIVE_BYTES BIGINT,COMPUTER_ALIAS NVARCHAR(63), CATEGORY NVARCHAR(257)); " + System.Environment.NewLine +
" DECLARE  @GROUPPARENT NVARCHAR(100); " + System.Environment.NewLine +
" DECLARE  @COMPUTERGROUPNAME NVARCHAR(100); " + System.Environment.NewLine +
" DECLARE  @COMPUTERNAME NVARCHAR(63); " + System.Environment.NewLine +
" DECLARE  @USERNAME NVARCHAR(192); " + System.Environment.NewLine +
" DECLARE  @URL NVARCHAR(257); " + System.Environment.NewLine +
" DECLARE  @SENT_BYTES BIGINT; " + System.Environment.NewLine +
" DECLARE  @RECEIVE_BYTES BIGINT; " + System.Environment.NewLine +
" DECLARE  @COMPUTER_ALIAS NVARCHAR(63); " + System.Environment.NewLine +
" DECLARE  @CATEGORY_IDS NVARCHAR(257); " + System.Environment.NewLine +
" DECLARE  @CAT_NAME NVARCHAR(250); " + System.Environment.NewLine +
" DECLARE  @CATEGORY_NAMES_STRING NVARCHAR(MAX); " + System.Environment.NewLine +
" DECLARE  @CATNAMELENGTH INTEGER; " + System.Environment.NewLine +
" DECLARE  @STRQUERY NVARCHAR(MAX); " + System.Environment.NewLine +
" DECLARE  @CATEGORY NVARCHAR(257); " + System.Environment.NewLine +
" BEGIN " + System.Environment.NewLine +
"      /* EXCLUDE LIST */ " + System.Environment.NewLine +
"      SELECT @URL_COUNT=COUNT(*) FROM EXCLUDE_TABLE; " + System.Environment.NewLine +
"      SELECT @ENABLE_EXCLUDE_LST=ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE ; " + System.Environment.NewLine +
"      IF (@ENABLE_EXCLUDE_LST = 0) " + System.Environment.NewLine +
"      BEGIN " + System.Environment.NewLine +
"           SET  @URL_COUNT = 0; " + System.Environment.NewLine +
"      END " + System.Environment.NewLine +
"         SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END;   " + System.Environment.NewLine +
"         SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END;   " + System.Environment.NewLine +
"         SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END;   " + System.Environment.NewLine +
"         SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END;    " + System.Environment.NewLine +
"         SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END;   " + System.Environment.NewLine +
"         SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END;  " + System.Environment.NewLine +
"         SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END;   " + System.Environment.NewLine +
"       IF(@OMIT_DATA=0) " + System.Environment.NewLine +
"        BEGIN " + System.Environment.NewLine +
"        /* DO NOT OMIT USERS WITH NO DATA*/ " + System.Environment.NewLine +
"           IF (@URL_COUNT > 0)  " + System.Environment.NewLine +
"            BEGIN " + System.Environment.NewLine +
"               SET   @STR_EXCLUDE = ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(BWMT.BW_URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; " + System.Environment.NewLine +
"            END " + System.Environment.NewLine +
"            IF (@STRTIME <> '')  " + System.Environment.NewLine +
"            BEGIN " + System.Environment.NewLine +
"              SET   @STR = 'DECLARE CURTRANS CURSOR FOR SELECT DISTINCT(SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS GROUPPARENT, ' " + System.Environment.NewLine +
"                  + 'GV.GROUP_NAME AS COMPUTERGROUPNAME,COMPUTER_NAME AS COMPUTERNAME, USER_NAME AS USERNAME, BWMT.BW_URL AS URL, CATEGORY_IDS, SUM(SENT_BYTES) AS SENT_BYTES ,SUM(RECEIVED_BYTES) AS RECEIVE_BYTES, COMPUTER_ALIAS AS COMPUTER_ALIAS ' " + System.Environment.NewLine +
"                  + 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN BW_LOG_TABLE ULT ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + System.Environment.NewLine +
" \t\t\t\t + ' LEFT JOIN  BW_URL_MAST_TABLE BWMT ON BWMT.BW_ID = ULT.BW_MAST_ID ' " + System.Environment.NewLine +
" \t\t\t\t + 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') ' " + System.Environment.NewLine +
"                  + 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '+ @STRSUBCONDITION +') ' " + System.Environment.NewLine +
"                  + @STRRANGE  +' AND ( '+ @STRTIME + ')' + @STR_EXCLUDE + ') '+ @STRCONDITION +' AND((' + @STRTIME + ') OR VISITED_TIME IS NULL)'; " + System.Environment.NewLine +
"            END " + System.Environment.NewLine +
"            ELSE " + System.Environment.NewLine +
"            BEGIN " + System.Environment.NewLine +
"               SET  @STR = 'DECLARE CURTRANS CURSOR FOR SELECT DISTINCT(SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS GROUPPARENT, ' " + System.Environment.NewLine +
"                  + 'GV.GROUP_NAME AS COMPUTERGROUPNAME,COMPUTER_NAME AS COMPUTERNAME, USER_NAME AS USERNAME, BWMT.BW_URL AS URL, CATEGORY_IDS, SUM(SENT_BYTES) AS SENT_BYTES ,SUM(RECEIVED_BYTES) AS RECEIVE_BYTES, COMPUTER_ALIAS AS COMPUTER_ALIAS ' " + System.Environment.NewLine +
"                  + 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN BW_LOG_TABLE ULT ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + System.Environment.NewLine +
" \t\t\t\t + ' LEFT JOIN  BW_URL_MAST_TABLE BWMT ON BWMT.BW_ID = ULT.BW_MAST_ID ' " + System.Environment.NewLine +
" \t\t\t\t + 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') ' " + System.Environment.NewLine +
"                  + 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '+ @STRSUBCONDITION +') ' " + System.Environment.NewLine +
"                  + @STRRANGE + @STR_EXCLUDE + ') '+ @STRCONDITION; " + System.Environment.NewLine +
"            END  " + System.Environment.NewLine +
"             /* URL TIMEOUT */ " + System.Environment.NewLine +
"            IF (@IDLE_TIME_STATUS = 1)  " + System.Environment.NewLine +
"            BEGIN " + System.Environment.NewLine +
"             IF(@DISPLAY_IDLETIME_URLS = 0) " + System.Environment.NewLine +
"             BEGIN                " + System.Environment.NewLine +
"                  SET  @STR = @STR + ' AND (VISITED_TIME IS NULL OR DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' + CAST(@IDLE_TIME AS NVARCHAR(10)) + ')'; " + System.Environment.NewLine +
"             END " + System.Environment.NewLine +
"            END " + System.Environment.NewLine +
"        END " + System.Environment.NewLine +
"        ELSE IF(@OMIT_DATA=1) " + System.Environment.NewLine +
"        BEGIN " + System.Environment.NewLine +
"        /*OMIT USERS WITH NO DATA*/ " + System.Environment.NewLine +
"          SET  @STR = 'DECLARE CURTRANS CURSOR FOR SELECT DISTINCT(SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS GROUPPARENT, ' " + System.Environment.NewLine +
"                  + 'GV.GROUP_NAME AS COMPUTERGROUPNAME,COMPUTER_NAME AS COMPUTERNAME, USER_NAME AS USERNAME, BWMT.BW_URL AS URL, CATEGORY_IDS, SUM(SENT_BYTES) AS SENT_BYTES ,SUM(RECEIVED_BYTES) AS RECEIVE_BYTES, COMPUTER_ALIAS AS COMPUTER_ALIAS ' " + System.Environment.NewLine +
"            + 'FROM GROUP_PC_VIEW_BR GV , BW_LOG_TABLE ULT '  " + System.Environment.NewLine +
" \t\t   + ' INNER JOIN  BW_URL_MAST_TABLE BWMT ON BWMT.BW_ID = ULT.BW_MAST_ID ' " + System.Environment.NewLine +
" \t\t   + 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '\t\t\t\t " + System.Environment.NewLine +
" \t\t   + 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'') ' " + System.Environment.NewLine +
" \t\t   + @STRCONDITION; " + System.Environment.NewLine +
"            IF (@STRTIME <> '')  " + System.Environment.NewLine +
"            BEGIN " + System.Environment.NewLine +
"                SET  @STR = @STR + ' AND(' + @STRTIME + ')'; " + System.Environment.NewLine +
"            END " + System.Environment.NewLine +
"            IF (@URL_COUNT > 0) " + System.Environment.NewLine +
"            BEGIN " + System.Environment.NewLine +
"               SET  @STR = @STR + ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(BWMT.BW_URL) LIKE ''%'' + UPPER(EXCLUDE_URL) + ''%'') = 0'; " + System.Environment.NewLine +
"            END " + System.Environment.NewLine +
"             /* URL TIMEOUT */ " + System.Environment.NewLine +
"            IF (@IDLE_TIME_STATUS = 1)  " + System.Environment.NewLine +
"            BEGIN " + System.Environment.NewLine +
"             IF(@DISPLAY_IDLETIME_URLS = 0)  " + System.Environment.NewLine +
"             BEGIN " + System.Environment.NewLine +
"                SET  @STR = @STR + ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' + CAST(@IDLE_TIME AS NVARCHAR(10)); " + System.Environment.NewLine +
"             END " + System.Environment.NewLine +
"            END " + System.Environment.NewLine +
"        END " + System.Environment.NewLine +
"      SET  @STR = @STR + '  GROUP BY GV.GROUP_NAME,GV.GROUP_NAME,COMPUTER_NAME,USER_NAME,BWMT.BW_URL,CATEGORY_IDS,COMPUTER_ALIAS,GV.PARENT_ID ORDER BY  ' + CAST(@INTSORT AS NVARCHAR(10)) + ' ' + CAST(@STRSORT AS NVARCHAR(10)); " + System.Environment.NewLine +
"     EXECUTE  (@STR);  " + System.Environment.NewLine +
" \tOPEN CURTRANS  " + System.Environment.NewLine +
" \tFETCH NEXT FROM CURTRANS INTO @GROUPPARENT,@COMPUTERGROUPNAME,@COMPUTERNAME, @USERNAME, @URL, @CATEGORY_IDS, @SENT_BYTES, @RECEIVE_BYTES, @COMPUTER_ALIAS    " + System.Environment.NewLine +
"     WHILE (@@FETCH_STATUS<>-1) " + System.Environment.NewLine +
" \tBEGIN " + System.Environment.NewLine +
" \tSET @CATEGORY=''; " + System.Environment.NewLine +
"         IF(@CATEGORY_IDS <>'' AND @CATEGORY_IDS <>'0')  " + System.Environment.NewLine +
"         BEGIN " + System.Environment.NewLine +
"              SET @CAT_NAME=''; " + System.Environment.NewLine +
"              SET @CATEGORY_NAMES_STRING=''; " + System.Environment.NewLine +
"              SET @STRQUERY='DECLARE  CURTRANS1 CURSOR FOR  SELECT CATEGORY_NAME FROM CATEGORY_TABLE WHERE CATEGORY_ID IN('+ @CATEGORY_IDS +')'; " + System.Environment.NewLine +
" \t\t\t exec sp_executesql @STRQUERY " + System.Environment.NewLine +
" \t\t\t   OPEN CURTRANS1 " + System.Environment.NewLine +
" \t\t\t\tFETCH NEXT FROM CURTRANS1 " + System.Environment.NewLine +
" \t\t\t\tINTO @CAT_NAME " + System.Environment.NewLine +
" \t\t\t\t WHILE @@FETCH_STATUS = 0 " + System.Environment.NewLine +
" \t\t\t\t\tBEGIN " + System.Environment.NewLine +
" \t\t\t\t\t    SET @CATEGORY_NAMES_STRING = @CATEGORY_NAMES_STRING + @CAT_NAME + ','; " + System.Environment.NewLine +
" \t\t\t\t\t\tFETCH NEXT FROM CURTRANS1 " + System.Environment.NewLine +
" \t\t\t\t\t\tINTO @CAT_NAME " + System.Environment.NewLine +
" \t\t\t\t\tEND " + System.Environment.NewLine +
" \t\t\t\t\tCLOSE CURTRANS1 " + System.Environment.NewLine +
"                     DEALLOCATE CURTRANS1 " + System.Environment.NewLine +
"              IF(@CATEGORY_NAMES_STRING <>'')  " + System.Environment.NewLine +
"              BEGIN " + System.Environment.NewLine +
" \t\t\t\t  SET @CATNAMELENGTH=LEN(@CATEGORY_NAMES_STRING); " + System.Environment.NewLine +
" \t\t\t\t  SET @CATEGORY=SUBSTRING(@CATEGORY_NAMES_STRING , 1 , @CATNAMELENGTH-1); " + System.Environment.NewLine +
"              END  " + System.Environment.NewLine +
"              ELSE IF(@CATEGORY_NAMES_STRING ='')  " + System.Environment.NewLine +
" \t\t\t\t BEGIN " + System.Environment.NewLine +
" \t\t\t\t  SET @CATEGORY='Unknown'; " + System.Environment.NewLine +
" \t\t\t\t END " + System.Environment.NewLine +
" \t\t\tEND\t  " + System.Environment.NewLine +
" \t\tIF ( " + System.Environment.NewLine +
" \t\t\t((@URL <> '' OR @URL <> NULL) AND (@SENT_BYTES <> '' OR @SENT_BYTES<> NULL) AND (@RECEIVE_BYTES <> '' OR @RECEIVE_BYTES <>NULL)) OR  " + System.Environment.NewLine +
" \t\t\t((@URL = '' OR @URL IS NULL) AND (@SENT_BYTES = '' OR @SENT_BYTES IS NULL) AND (@RECEIVE_BYTES = '' OR @RECEIVE_BYTES IS NULL)) " + System.Environment.NewLine +
" \t\t\t) " + System.Environment.NewLine +
" \t\t\t\tBEGIN " + System.Environment.NewLine +
" \t\t\t\t\tINSERT INTO @TTL VALUES (@GROUPPARENT,@COMPUTERGROUPNAME,@COMPUTERNAME, @USERNAME, @URL, @SENT_BYTES, @RECEIVE_BYTES, @COMPUTER_ALIAS,@CATEGORY) " + System.Environment.NewLine +
" \t\t\t\tEND\t " + System.Environment.NewLine +
" \t\tFETCH NEXT FROM CURTRANS INTO @GROUPPARENT,@COMPUTERGROUPNAME,@COMPUTERNAME, @USERNAME, @URL, @CATEGORY_IDS, @SENT_BYTES, @RECEIVE_BYTES, @COMPUTER_ALIAS  " + System.Environment.NewLine +
" \tEND\t " + System.Environment.NewLine +
" \tCLOSE CURTRANS " + System.Environment.NewLine +
" \tDEALLOCATE CURTRANS " + System.Environment.NewLine +
" \tSELECT * FROM @TTL; " + System.Environment.NewLine +
" END; ";

            // The script is only returned here; running it is left to the caller. In the cursor
            // loop, a row whose CATEGORY_IDS is empty or '0' keeps an empty category. Otherwise
            // the IDs are spliced into an IN list, the matching names are joined with commas in
            // fetch order, and the trailing comma is cut, so two matches give 'A,B' and no match
            // gives 'Unknown'. A row reaches @TTL only when the URL and both byte totals are all
            // set, or all empty, NULL or zero. ORDER BY treats @INTSORT as a column ordinal, so 7
            // with 'DESC' sorts by summed sent bytes.
            return Query;
        }
	}
}
