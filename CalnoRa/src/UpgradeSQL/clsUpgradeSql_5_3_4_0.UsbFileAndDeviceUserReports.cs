/*
 * Each of the four methods returns the complete text of one T-SQL ALTER PROCEDURE statement as a
 * single string; none opens a connection or runs the text itself. Every generated procedure builds
 * a SELECT statement in the variable @STR from fixed text and caller-supplied fragments. It merges
 * seven per-weekday fragments into one OR-ed condition in @STRTIME, adds optional filters and an
 * ORDER BY, and runs the result with EXECUTE. The methods share no fields or state, so they can be
 * called in any order. Each result is built by repeated string concatenation with
 * Environment.NewLine between generated SQL lines.
 */
using System;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_4_0
    {
        /// <summary>
        /// Builds the ALTER text for USB_FILE_OPERATIONS_PCMODE_AP. That procedure lists logged USB
        /// file operations per computer by joining GROUP_PC_VIEW, DEVICE_LOG_TABLE and
        /// USB_FILE_TABLE. The returned string starts with a space and ends with "END; " without a
        /// trailing newline.
        /// </summary>
        public string ALTER_USB_FILE_OPERATIONS_PCMODE_AP()
        {
            string strSQL = "";

            // The parameter list sets the contract for callers of the procedure: @STRCONDITION,
            // the seven day fragments and @FILE_OPERATIONS are raw SQL text. @ORDER_TYPE and
            // @STRSORT become the ORDER BY column and direction. @STRSORT is limited to 5
            // characters here.
            strSQL = " ALTER PROCEDURE [dbo].[USB_FILE_OPERATIONS_PCMODE_AP] " + Environment.NewLine;
            strSQL = strSQL + " @STRCONDITION VARCHAR(MAX), " + Environment.NewLine;
            strSQL = strSQL + " @STRSUNDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRMONDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRTUESDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRTHURSDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRFRIDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRSATURDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRSORT VARCHAR(5), " + Environment.NewLine;
            strSQL = strSQL + " @ORDER_TYPE VARCHAR(20), " + Environment.NewLine;
            strSQL = strSQL + " @FILE_OPERATIONS VARCHAR(500) " + Environment.NewLine;
            strSQL = strSQL + "  " + Environment.NewLine;
            strSQL = strSQL + " AS " + Environment.NewLine;
            // @STR holds the dynamic query as it grows. @STRTIME collects the weekday conditions.
            // Both are VARCHAR(MAX), so long caller fragments are not truncated at this stage.
            strSQL = strSQL + " DECLARE  @STR VARCHAR(MAX); " + Environment.NewLine;
            strSQL = strSQL + " DECLARE  @STRTIME VARCHAR(MAX); " + Environment.NewLine;

            strSQL = strSQL + " BEGIN " + Environment.NewLine;
            // @STRTIME must start as '' and not NULL. The day-merging CASE expressions below test
            // it with <> '', and appending to a NULL would keep it NULL.
            strSQL = strSQL + " SET @STRTIME = ''; " + Environment.NewLine;

            // The inner scalar subquery looks up the name of the parent group of each row's group.
            // It yields NULL when no GROUP_TABLE row has that GROUP_ID.
            strSQL = strSQL + " SET @STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine;
            strSQL = strSQL + " + ' GROUPPARENT, GROUP_NAME AS [COMPUTERGROUPNAME], COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], COMPUTER_ALIAS, DEVICE_NAME,  USB_DRIVE,FILE_NAME,FILE_SIZE,FILE_PATH,DESTINATION_PATH, ' " + Environment.NewLine;
            // Inside the T-SQL literal, doubled quotes such as ''Created'' become 'Created' in the
            // executed query. The CASE maps FILE_OPERATION codes 0 to 6 to text labels. Any other
            // code gives NULL.
            strSQL = strSQL + " + ' CASE FILE_OPERATION WHEN 0 THEN ''Created'' WHEN 1 THEN ''Deleted'' WHEN 2 THEN ''Write'' WHEN 3 THEN ''Renamed-old file'' WHEN 4 THEN ''Renamed-new file'' WHEN 5 THEN ''Saved as''  WHEN 6 THEN ''Copied'' END AS FILE_OPERATION,' " + Environment.NewLine;
            strSQL = strSQL + " + ' CASE FILE_TYPE WHEN 0 THEN ''File'' WHEN 1 THEN ''Folder'' END AS FILE_TYPE, ' " + Environment.NewLine;
            // FILE_TIME is selected twice, once under the name FILE_DATE and once as FILE_TIME, so
            // the result carries the same value in two columns.
            strSQL = strSQL + " + ' FILE_OLD AS FILE_OLDNAME ,FILE_TIME AS FILE_DATE , FILE_TIME AS FILE_TIME,DEVICE_CONNECTED,ACCESS_TIME,ACCESS_DURATION,UFT.DEVICE_APR_ID AS DEVICE_APR_ID, UFT.FILE_EXT ' " + Environment.NewLine;
            // The three sources are joined with comma syntax, and the join predicates go in the
            // WHERE clause on the next line. A file row appears once for each DEVICE_LOG_TABLE row
            // that shares both its COMPUTER_USER_ID and its DEVICE_APR_ID.
            strSQL = strSQL + " + ' FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT , USB_FILE_TABLE UFT ' " + Environment.NewLine;
            strSQL = strSQL + " + ' WHERE UFT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  AND DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND UFT.DEVICE_APR_ID=DLT.DEVICE_APR_ID ' " + Environment.NewLine;
            // @STRCONDITION is appended straight after the join predicates with no separator. Its
            // text therefore continues the WHERE clause as it stands.
            strSQL = strSQL + " + @STRCONDITION; " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;
            // Each day line does two things. First, REPLACE rewrites every '=N' in that day's
            // fragment to '=N+1': Monday 1→2 through Saturday 6→7, and Sunday 0→1 last. Second, a
            // non-empty fragment is wrapped in parentheses and OR-ed onto @STRTIME. Example:
            // Monday 'X=1', Friday 'Y=5', the rest '' gives @STRTIME = '(X=2) OR (Y=6)'. A NULL
            // day fragment stays NULL after REPLACE, and NULL <> '' is not true, so it is skipped
            // like an empty one.
            strSQL = strSQL + " SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            // Sunday is processed after Saturday, so its clause, when present, always ends up last
            // in @STRTIME.
            strSQL = strSQL + " SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;

            // The time filter is added only when at least one day fragment was non-empty. With
            // every day empty or NULL, the query has no weekday restriction at all.
            strSQL = strSQL + " IF (@STRTIME <> '') " + Environment.NewLine;
            strSQL = strSQL + " BEGIN " + Environment.NewLine;
            strSQL = strSQL + " SET @STR = @STR + ' AND(' + @STRTIME + ')'; " + Environment.NewLine;
            strSQL = strSQL + " END " + Environment.NewLine;

            // The literal value 'ALL' means no operation filter. Any other value is inserted
            // verbatim in parentheses as an extra AND condition.
            strSQL = strSQL + " IF(@FILE_OPERATIONS <> 'ALL') " + Environment.NewLine;
            strSQL = strSQL + " BEGIN " + Environment.NewLine;
            strSQL = strSQL + " SET @STR = @STR + ' AND ('+ @FILE_OPERATIONS + ')' ; " + Environment.NewLine;
            strSQL = strSQL + " END " + Environment.NewLine;

            // @ORDER_TYPE and @STRSORT are inserted as raw text. They must form a valid ORDER BY
            // item and direction, otherwise the EXECUTE fails at run time.
            strSQL = strSQL + " SET @STR = @STR + ' ORDER BY ' + @ORDER_TYPE + ' ' + @STRSORT; " + Environment.NewLine;

            // EXECUTE (@STR) runs the assembled text as a separate batch. Syntax errors in caller
            // fragments surface only here, when the procedure is called, not when the ALTER is
            // applied.
            strSQL = strSQL + " EXECUTE  (@STR) " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;
            strSQL = strSQL + " END; ";

            return strSQL;
        }

        public string ALTER_USB_FILE_OPERATIONS_USERMODE_AP()
        {
            string strSQL = "";
            strSQL = " ALTER PROCEDURE [dbo].[USB_FILE_OPERATIONS_USERMODE_AP] " + Environment.NewLine;
            // The parameter names and order match the PC-mode procedure, so the same caller
            // argument list fits both procedures.
            strSQL = strSQL + " @STRCONDITION VARCHAR(MAX),@STRSUNDAY VARCHAR(1300),@STRMONDAY VARCHAR(1300),@STRTUESDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRWEDNESDAY VARCHAR(1300),@STRTHURSDAY VARCHAR(1300),@STRFRIDAY VARCHAR(1300),@STRSATURDAY VARCHAR(1300),@STRSORT VARCHAR(20), " + Environment.NewLine;
            strSQL = strSQL + " @ORDER_TYPE VARCHAR(20),@FILE_OPERATIONS VARCHAR(500) " + Environment.NewLine;
            strSQL = strSQL + " AS " + Environment.NewLine;
            strSQL = strSQL + " DECLARE  @STR VARCHAR(MAX); " + Environment.NewLine;
            strSQL = strSQL + " DECLARE  @STRTIME VARCHAR(MAX); " + Environment.NewLine;
            strSQL = strSQL + " BEGIN " + Environment.NewLine;
            strSQL = strSQL + " SET @STRTIME = ''; " + Environment.NewLine;

            // The parent-group subquery uses the GT alias, and the select list is the same as in
            // PC mode, so both procedures return identical column sets.
            strSQL = strSQL + " SET @STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS GROUPPARENT, ' " + Environment.NewLine;
            strSQL = strSQL + " + ' GROUP_NAME  AS [COMPUTERGROUPNAME], COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], COMPUTER_ALIAS, DEVICE_NAME,  USB_DRIVE,FILE_NAME,FILE_SIZE,FILE_PATH,DESTINATION_PATH,  ' " + Environment.NewLine;
            strSQL = strSQL + " + 'CASE FILE_OPERATION WHEN 0 THEN ''Created'' WHEN 1 THEN ''Deleted'' WHEN 2 THEN ''Write'' WHEN 3 THEN ''Renamed-old file'' WHEN 4 THEN ''Renamed-new file'' WHEN 5 THEN ''Saved as''  WHEN 6 THEN ''Copied'' END AS FILE_OPERATION, ' " + Environment.NewLine;
            strSQL = strSQL + " + ' CASE FILE_TYPE  WHEN 0 THEN ''File'' WHEN 1 THEN ''Folder'' END AS FILE_TYPE, ' " + Environment.NewLine;
            strSQL = strSQL + " + ' FILE_OLD AS FILE_OLDNAME ,FILE_TIME AS FILE_DATE , FILE_TIME AS FILE_TIME,DEVICE_CONNECTED,ACCESS_TIME,ACCESS_DURATION,UFT.DEVICE_APR_ID AS DEVICE_APR_ID, UFT.FILE_EXT ' " + Environment.NewLine;
            // Only the view differs from PC mode. Rows are now matched through GROUP_USER_VIEW on
            // COMPUTER_USER_ID.
            strSQL = strSQL + " + ' FROM GROUP_USER_VIEW GV,DEVICE_LOG_TABLE DLT , USB_FILE_TABLE UFT ' " + Environment.NewLine;
            strSQL = strSQL + " + ' WHERE UFT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND UFT.DEVICE_APR_ID=DLT.DEVICE_APR_ID ' " + Environment.NewLine;
            strSQL = strSQL + " + @STRCONDITION; " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;

            // This is the same per-day shift and OR merge as in PC mode: Monday through Saturday
            // move '=1'..'=6' to '=2'..'=7', and Sunday moves '=0' to '=1'. Empty or NULL day
            // fragments are skipped.
            strSQL = strSQL + " SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;
            strSQL = strSQL + " IF (@STRTIME <> '') " + Environment.NewLine;
            strSQL = strSQL + " BEGIN " + Environment.NewLine;
            strSQL = strSQL + " SET @STR = @STR + ' AND(' + @STRTIME + ')'; " + Environment.NewLine;
            strSQL = strSQL + " END " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;

            // When @FILE_OPERATIONS is 'ALL', no operation filter is added. Otherwise its text is
            // wrapped in parentheses and joined with AND.
            strSQL = strSQL + " IF(@FILE_OPERATIONS <> 'ALL') " + Environment.NewLine;
            strSQL = strSQL + " BEGIN " + Environment.NewLine;
            strSQL = strSQL + " SET @STR= @STR + ' AND ('+ @FILE_OPERATIONS + ')' ; " + Environment.NewLine;
            strSQL = strSQL + " END " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;

            // The ORDER BY uses @ORDER_TYPE and @STRSORT as raw text, just as the PC-mode
            // procedure does.
            strSQL = strSQL + " SET @STR = @STR + ' ORDER BY ' + @ORDER_TYPE + ' ' + @STRSORT; " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;

            strSQL = strSQL + " EXECUTE  (@STR) " + Environment.NewLine;
            strSQL = strSQL + " END; ";

            return strSQL;
        }

        public string ALTER_DEVICES_ACCESSED_ALL_USER_AP()
        {
            string strSQL = "";
            strSQL = " ALTER PROCEDURE [dbo].[DEVICES_ACCESSED_ALL_USER_AP] " + Environment.NewLine;
            strSQL = strSQL + " @STRCONDITION VARCHAR(MAX), " + Environment.NewLine;
            strSQL = strSQL + " @STRSUBCONDITION VARCHAR(MAX), " + Environment.NewLine;
            // @STRRANGE may be NULL (it is replaced with '' below). @STRSUBCONDITION is spliced
            // into a subquery on GROUP_USER_VIEW.
            strSQL = strSQL + " @STRRANGE VARCHAR(2000), " + Environment.NewLine;
            strSQL = strSQL + " @STRSUNDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRMONDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRTUESDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRTHURSDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRFRIDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRSATURDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @OMIT_DATA SMALLINT " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;
            strSQL = strSQL + " AS " + Environment.NewLine;
            strSQL = strSQL + " DECLARE  @STR VARCHAR(MAX); " + Environment.NewLine;
            strSQL = strSQL + " DECLARE  @STRTIME VARCHAR(MAX); " + Environment.NewLine;
            strSQL = strSQL + " DECLARE  @STROMITDATA VARCHAR(MAX); " + Environment.NewLine;
            strSQL = strSQL + " BEGIN " + Environment.NewLine;
            strSQL = strSQL + " SET @STRTIME = ''; " + Environment.NewLine;
            strSQL = strSQL + "  " + Environment.NewLine;

            // Under SQL Server's default CONCAT_NULL_YIELDS_NULL setting, concatenating a NULL
            // @STRRANGE would turn all of @STR into NULL. Replacing NULL with '' prevents that.
            strSQL = strSQL + " IF(@STRRANGE IS NULL)   " + Environment.NewLine;
            strSQL = strSQL + " \tBEGIN " + Environment.NewLine;
            strSQL = strSQL + " \t\tSET @STRRANGE = ''; " + Environment.NewLine;
            strSQL = strSQL + " \tEND " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;
            // By default the log table is LEFT JOINed. Every user row from the view is then kept,
            // and its device columns are NULL when no log row matches the ON clause.
            strSQL = strSQL + " SET @STROMITDATA = ' LEFT JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;
            // Any positive @OMIT_DATA switches to an inner JOIN, which drops users that have no
            // matching log row. Zero, negative or NULL keeps the LEFT JOIN, since NULL > 0 is not
            // true.
            strSQL = strSQL + " IF(@OMIT_DATA > 0)   " + Environment.NewLine;
            strSQL = strSQL + " \tBEGIN " + Environment.NewLine;
            strSQL = strSQL + " \t\tSET @STROMITDATA = '  JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine;
            strSQL = strSQL + " \tEND " + Environment.NewLine;
            strSQL = strSQL + "  " + Environment.NewLine;

            // This is the same weekday shift and OR merge as the file procedures: '=1'..'=6'
            // become '=2'..'=7' for Monday to Saturday, and Sunday '=0' becomes '=1'.
            strSQL = strSQL + " SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;
            // The two branches differ only in whether the ON clause includes the @STRTIME weekday
            // condition and in where the closing parenthesis falls.
            strSQL = strSQL + " IF (@STRTIME <> '') " + Environment.NewLine;
            strSQL = strSQL + " BEGIN " + Environment.NewLine;
            strSQL = strSQL + " SET @STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS [GROUPPARENT], GROUP_NAME AS [COMPUTERGROUPNAME], ' " + Environment.NewLine;
            strSQL = strSQL + " + 'COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine;
            // @STROMITDATA supplies either LEFT JOIN or JOIN. Everything that follows up to
            // @STRCONDITION belongs to that join's ON clause, so with a LEFT JOIN these conditions
            // limit which log rows attach rather than which users appear.
            strSQL = strSQL + " + 'FROM GROUP_USER_VIEW GV  '+ @STROMITDATA + ' ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine;
            strSQL = strSQL + " + 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '+ @STRSUBCONDITION +') ' " + Environment.NewLine;
            // The four quotes '''' become '' in the executed query, so DEVICE_TYPE<>'' excludes
            // log rows with an empty device type. @STRRANGE is spliced right after the IN
            // subquery's closing parenthesis, inside the outer AND group. @STRCONDITION follows
            // the ON clause directly.
            strSQL = strSQL + " + @STRRANGE +' AND DLT.DEVICE_TYPE<> '''' AND ( '+ @STRTIME +')) ' + @STRCONDITION; " + Environment.NewLine;
            strSQL = strSQL + "  " + Environment.NewLine;
            // This second, outer copy of the time condition is ORed with DLT.COMPUTER_USER_ID IS
            // NULL. Rows from the LEFT JOIN that found no log match therefore still pass, while
            // matched rows must satisfy the weekday filter again.
            strSQL = strSQL + " SET @STR = @STR + ' AND((' + @STRTIME + ') OR DLT.COMPUTER_USER_ID IS NULL)'; " + Environment.NewLine;
            strSQL = strSQL + "  " + Environment.NewLine;
            strSQL = strSQL + " END " + Environment.NewLine;

            // With no weekday fragments, the ON clause keeps only the user subquery, @STRRANGE and
            // the device-type test. No outer time condition is appended.
            strSQL = strSQL + " ELSE " + Environment.NewLine;
            strSQL = strSQL + " BEGIN " + Environment.NewLine;
            strSQL = strSQL + " SET @STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS [GROUPPARENT], GROUP_NAME AS [COMPUTERGROUPNAME], ' " + Environment.NewLine;
            strSQL = strSQL + " + 'COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine;
            strSQL = strSQL + " + 'FROM GROUP_USER_VIEW GV '+ @STROMITDATA + ' ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine;
            strSQL = strSQL + " + 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '+ @STRSUBCONDITION +') ' " + Environment.NewLine;
            // Here the outer parenthesis closes right after @STRRANGE, and the device-type test
            // follows outside that group but still within the ON clause.
            strSQL = strSQL + " + @STRRANGE  +')  AND DLT.DEVICE_TYPE<> '''' '  + @STRCONDITION; " + Environment.NewLine;
            strSQL = strSQL + " END " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;
            strSQL = strSQL + " /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine;
            // Column 8 of the select list is ACCESS_TIME under the name ACCESS_DATE. Counting
            // GROUPPARENT=1 through DEVICE_NAME=7 gives that position. The result is therefore
            // ordered by ACCESS_TIME descending.
            strSQL = strSQL + " SET @STR = @STR + ' ORDER BY 8 DESC '; " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;
            // The whole query, including caller fragments, is checked only when this EXECUTE runs.
            strSQL = strSQL + " EXECUTE  (@STR) " + Environment.NewLine;
            strSQL = strSQL + " END; ";

            return strSQL;
        }

        /// <summary>
        /// Builds the ALTER text for DEVICES_ALLOW_BLOCK_USERMODE_AP. It follows the same join,
        /// range and weekday structure as DEVICES_ACCESSED_ALL_USER_AP. The differences are that it
        /// selects DEVICE_PERMISSION instead of access times, removes duplicates with DISTINCT, and
        /// sorts by the first five columns.
        /// </summary>
        public string ALTER_DEVICES_ALLOW_BLOCK_USERMODE_AP()
        {
            string strSQL = "";

            strSQL = " ALTER PROCEDURE [dbo].[DEVICES_ALLOW_BLOCK_USERMODE_AP] " + Environment.NewLine;
            strSQL = strSQL + " @STRCONDITION VARCHAR(MAX), " + Environment.NewLine;
            strSQL = strSQL + " @STRSUBCONDITION VARCHAR(MAX), " + Environment.NewLine;
            strSQL = strSQL + " @STRRANGE VARCHAR(2000), " + Environment.NewLine;
            strSQL = strSQL + " @STRSUNDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRMONDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRTUESDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRTHURSDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRFRIDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @STRSATURDAY VARCHAR(1300), " + Environment.NewLine;
            strSQL = strSQL + " @OMIT_DATA SMALLINT " + Environment.NewLine;

            strSQL = strSQL + " AS " + Environment.NewLine;
            strSQL = strSQL + " DECLARE  @STR VARCHAR(MAX); " + Environment.NewLine;
            strSQL = strSQL + " DECLARE  @STRTIME VARCHAR(MAX); " + Environment.NewLine;
            strSQL = strSQL + " DECLARE  @STROMITDATA VARCHAR(MAX); " + Environment.NewLine;
            strSQL = strSQL + " BEGIN " + Environment.NewLine;
            strSQL = strSQL + " SET @STRTIME = ''; " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;
            // As in the accessed-devices procedure, a NULL @STRRANGE is turned into '' so the
            // later concatenations do not yield a NULL @STR.
            strSQL = strSQL + " IF(@STRRANGE IS NULL) " + Environment.NewLine;
            strSQL = strSQL + " \tBEGIN\t " + Environment.NewLine;
            strSQL = strSQL + " \t\tSET @STRRANGE = ''; " + Environment.NewLine;
            strSQL = strSQL + " \tEND " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;
            // The LEFT JOIN is the default and keeps users with no matching log rows. The string
            // has no leading space, so it relies on the 'GV  ' text before it to separate the
            // keywords.
            strSQL = strSQL + " SET @STROMITDATA = 'LEFT JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;
            strSQL = strSQL + " IF(@OMIT_DATA > 0)  " + Environment.NewLine;
            strSQL = strSQL + " \tBEGIN " + Environment.NewLine;
            // A positive @OMIT_DATA selects an inner JOIN. This text has no trailing space, and
            // the ' ON ...' literal that follows starts with a space, which keeps the generated
            // SQL valid.
            strSQL = strSQL + " \t\tSET @STROMITDATA = 'JOIN DEVICE_LOG_TABLE DLT'; " + Environment.NewLine;
            strSQL = strSQL + " \tEND " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;
            strSQL = strSQL + " SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;
            strSQL = strSQL + " SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;
            strSQL = strSQL + " IF (@STRTIME <> '') " + Environment.NewLine;
            strSQL = strSQL + " BEGIN " + Environment.NewLine;
            // DISTINCT collapses repeated log rows for the same user, device and permission into
            // one row. The select list has no per-access columns, so such rows are otherwise
            // identical.
            strSQL = strSQL + " SET @STR = 'SELECT DISTINCT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS [GROUPPARENT], ' " + Environment.NewLine;
            strSQL = strSQL + " + 'GV.GROUP_NAME AS [COMPUTERGROUPNAME], COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], ' " + Environment.NewLine;
            strSQL = strSQL + " + 'DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,DEVICE_PERMISSION,COMPUTER_ALIAS ' " + Environment.NewLine;
            strSQL = strSQL + " + 'FROM GROUP_USER_VIEW GV  '+ @STROMITDATA + ' ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  ' " + Environment.NewLine;
            strSQL = strSQL + " + 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '+ @STRSUBCONDITION +') ' " + Environment.NewLine;
            // '''' becomes '' in the executed SQL, so rows with an empty DEVICE_TYPE are excluded.
            // The weekday condition is placed inside the ON clause before @STRCONDITION is
            // appended.
            strSQL = strSQL + " + @STRRANGE +' AND DLT.DEVICE_TYPE<>''''  AND ( '+ @STRTIME +')) '+ @STRCONDITION; " + Environment.NewLine;
            strSQL = strSQL + "  " + Environment.NewLine;
            // The outer weekday condition is ORed with DLT.COMPUTER_USER_ID IS NULL, so users kept
            // by the LEFT JOIN without any log match are not filtered out.
            strSQL = strSQL + " SET @STR = @STR + ' AND((' + @STRTIME + ') OR DLT.COMPUTER_USER_ID IS NULL)'; " + Environment.NewLine;
            strSQL = strSQL + "  " + Environment.NewLine;

            strSQL = strSQL + " END " + Environment.NewLine;
            strSQL = strSQL + " ELSE " + Environment.NewLine;
            strSQL = strSQL + " BEGIN " + Environment.NewLine;
            strSQL = strSQL + " SET @STR = 'SELECT DISTINCT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS [GROUPPARENT], ' " + Environment.NewLine;
            strSQL = strSQL + " + 'GV.GROUP_NAME AS [COMPUTERGROUPNAME], COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], ' " + Environment.NewLine;
            strSQL = strSQL + " + 'DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,DEVICE_PERMISSION,COMPUTER_ALIAS ' " + Environment.NewLine;
            strSQL = strSQL + " + 'FROM GROUP_USER_VIEW GV  '+ @STROMITDATA + ' ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  ' " + Environment.NewLine;
            strSQL = strSQL + " + 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '+ @STRSUBCONDITION +') ' " + Environment.NewLine;
            // With no weekday fragments, the outer parenthesis closes after @STRRANGE and the
            // device-type test follows it inside the ON clause.
            strSQL = strSQL + " + @STRRANGE  +') AND DLT.DEVICE_TYPE<>''''  ' + @STRCONDITION; " + Environment.NewLine;
            strSQL = strSQL + " END " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;
            // The result is sorted by columns 1 to 5 by position: GROUPPARENT, COMPUTERGROUPNAME,
            // COMPUTERNAME, USERNAME and DEVICE_TYPE. ASC is written only on the last one, but
            // ascending is also the default for the others.
            strSQL = strSQL + " SET @STR = @STR + ' ORDER BY 1, 2, 3, 4, 5 ASC '; " + Environment.NewLine;

            strSQL = strSQL + "  " + Environment.NewLine;
            // The assembled text runs as its own batch here, and errors in caller fragments are
            // raised only at this point.
            strSQL = strSQL + " EXECUTE  (@STR) " + Environment.NewLine;
            strSQL = strSQL + " END; ";

            return strSQL;
        }

    }
}
