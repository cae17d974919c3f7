/*
 * Builds the T-SQL text of three ALTER PROCEDURE statements and returns each as a string without
 * running anything. Whatever runs the upgrade must send each string as its own batch, since ALTER
 * PROCEDURE has to be the first statement in a batch, and only to a database where the procedure
 * already exists. Two of the procedures take a raw condition string and seven per-day filter
 * fragments from the caller and build dynamic SQL from them. One deletes matching bandwidth-log
 * rows and reports how many matched; the other totals URL session time per domain. The third reads
 * a group's device-schedule flag. The methods share no state and can be called in any order.
 */
using System;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_2_0
    {
        /// <summary>
        /// Returns the definition of BW_LOG_REMOVE_BR. That procedure deletes the BW_LOG_TABLE rows
        /// matched by the caller's condition and day fragments. It then returns one row whose
        /// RECCOUNT column holds the number of rows that matched before the delete.
        /// </summary>
        public string ALTER_BW_LOG_REMOVE_BR()
        {
            // The empty starting value is replaced at once by the full statement assigned below.
            string qrytxt = "";

            // The procedure uses the user view when @CUSTOM_TYPE is 1 and the PC view for any
            // other value. It appends @STRCONDITION right after the join predicate, so the
            // condition has to start with its own connective or be empty. Each day fragment then
            // has its '=N' text raised by one, from Sunday '=0' to '=1' through Saturday '=6' to
            // '=7', and REPLACE changes every occurrence. Non-empty fragments are wrapped in
            // parentheses and joined with OR in Monday-to-Sunday order; with only Monday and
            // Friday set, this gives "(mon) OR (fri)", appended as AND(...). Empty or NULL
            // fragments fail the <> '' test and are skipped.
            qrytxt = " ALTER PROCEDURE [dbo].[BW_LOG_REMOVE_BR] " + Environment.NewLine +
                     " @STRCONDITION VARCHAR(MAX), " + Environment.NewLine +
                     " @CUSTOM_TYPE SMALLINT, " + Environment.NewLine +
                     " @STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                     " @STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                     " @STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                     " @STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
                     " @STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                     " @STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                     " @STRSATURDAY VARCHAR(1300) " + Environment.NewLine +
                     "  " + Environment.NewLine +
                     " AS " + Environment.NewLine +
                     " DECLARE  @STRQRY VARCHAR(MAX); " + Environment.NewLine +
                     " DECLARE  @STRQRY_COUNT VARCHAR(MAX); " + Environment.NewLine +
                     " DECLARE  @DELQUERY VARCHAR(50); " + Environment.NewLine +
                     " DECLARE  @STRTIME VARCHAR(MAX)=''; " + Environment.NewLine +
                     " DECLARE  @BWHLOGID INTEGER; " + Environment.NewLine +
                     " DECLARE @RECCOUNT INTEGER; " + Environment.NewLine +
                     " DECLARE @TTL TABLE (BWHLOGID INTEGER,RECCOUNT INTEGER) " + Environment.NewLine +
                     " BEGIN " + Environment.NewLine +
                     "  " + Environment.NewLine +
                     " \tSET @RECCOUNT = 0; " + Environment.NewLine +
                     " \t/* DELQUERY = 'DELETE FROM BW_LOG_TABLE WHERE BW_LOG_ID =';*/ " + Environment.NewLine +
                     " \tSET @DELQUERY = 'DELETE FROM BW_LOG_TABLE WHERE BW_LOG_ID IN ( '; " + Environment.NewLine +
                     " \t " + Environment.NewLine +
                     " \tIF (@CUSTOM_TYPE = 1) " + Environment.NewLine +
                     " \t\tBEGIN " + Environment.NewLine +
                     " \t\t\t/* USER MODE */ " + Environment.NewLine +
                     " \t\t\tSET @STRQRY =   'SELECT BW_LOG_ID FROM BW_LOG_TABLE ULT,GROUP_USER_VIEW_BR GV  WHERE ' " + Environment.NewLine +
                     " \t\t\t+ ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
                     "  " + Environment.NewLine +
                     " \t\t\tSET @STRQRY_COUNT=   'DECLARE CURSOR2 CURSOR FOR SELECT COUNT(BW_LOG_ID) FROM BW_LOG_TABLE ULT,GROUP_USER_VIEW_BR GV  WHERE ' " + Environment.NewLine +
                     " \t\t\t+ ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
                     " \t\tEND " + Environment.NewLine +
                     " \tELSE " + Environment.NewLine +
                     " \t\tBEGIN " + Environment.NewLine +
                     " \t\t\t/* PC MODE */ " + Environment.NewLine +
                     " \t\t\tSET @STRQRY =   'SELECT BW_LOG_ID FROM BW_LOG_TABLE ULT,GROUP_PC_VIEW_BR GV  WHERE ' " + Environment.NewLine +
                     " \t\t\t+ ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
                     "  " + Environment.NewLine +
                     " \t\t\tSET @STRQRY_COUNT =   'DECLARE CURSOR2 CURSOR FOR SELECT COUNT(BW_LOG_ID) FROM BW_LOG_TABLE ULT,GROUP_PC_VIEW_BR GV  WHERE ' " + Environment.NewLine +
                     " \t\t\t+ ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
                     " \t\tEND " + Environment.NewLine +
                     "  " + Environment.NewLine +
                     " \tSET @STRQRY = @STRQRY + @STRCONDITION; " + Environment.NewLine +
                     "  " + Environment.NewLine +
                     " \tSET @STRQRY_COUNT = @STRQRY_COUNT + @STRCONDITION; " + Environment.NewLine +
                     "  " + Environment.NewLine +
                     " \tSET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                     " \tSET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END; " + Environment.NewLine +
                     " \tSET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                     " \tSET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                     " \tSET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                     " \tSET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                     " \tSET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                     "  " + Environment.NewLine +
                     " \tIF (@STRTIME <> '') " + Environment.NewLine +
                     " \t\tBEGIN " + Environment.NewLine +
                     " \t\t\tSET @STRQRY = @STRQRY + ' AND(' + @STRTIME + ')'; " + Environment.NewLine +
                     " \t\t\tSET @STRQRY_COUNT = @STRQRY_COUNT + ' AND(' + @STRTIME + ')'; " + Environment.NewLine +
                     " \t\tEND " + Environment.NewLine +
                     "  " + Environment.NewLine +
                     " \tEXECUTE  (@STRQRY_COUNT); " + Environment.NewLine +
                     " \tOPEN CURSOR2 " + Environment.NewLine +
                     " \tFETCH NEXT FROM CURSOR2 INTO @RECCOUNT " + Environment.NewLine +
                     " \t\tWHILE(@@FETCH_STATUS<>-1) " + Environment.NewLine +
                     " \t\t\tBEGIN " + Environment.NewLine +
                     " \t\t\t\tSET @RECCOUNT=@RECCOUNT " + Environment.NewLine +
                     " \t\t\t\tFETCH NEXT FROM CURSOR2 INTO @RECCOUNT " + Environment.NewLine +
                     " \t\t\tEND " + Environment.NewLine +
                     " \tCLOSE CURSOR2 " + Environment.NewLine +
                     " \tDEALLOCATE CURSOR2 " + Environment.NewLine +
                     "  " + Environment.NewLine +
                     " \tSET @STRQRY=@DELQUERY + @STRQRY+ ')'; " + Environment.NewLine +
                     " \tEXECUTE  (@STRQRY); " + Environment.NewLine +
                     "  " + Environment.NewLine +
                     " \tSELECT @RECCOUNT AS [RECCOUNT]; " + Environment.NewLine +
                     "  " + Environment.NewLine +
                     " END ";


            // In the returned text the count runs before the delete, so RECCOUNT reports the rows
            // about to be removed; run afterwards, it would count only the rows left. The count
            // string itself declares CURSOR2 inside the dynamic batch, so the OPEN, FETCH and
            // DEALLOCATE in the outer body need that cursor to outlive the EXECUTE, that is, to be
            // global. The delete wraps the same SELECT in the 'DELETE ... IN ( ' prefix and a
            // closing ')'. That prefix has to fit within the 50 characters of @DELQUERY or it is
            // truncated.
            return qrytxt;
        }
        public string ALTER_PROCEDURE_DEVICE_SCH_GET_ENABLE_AP()
        {
            // @ENABLE_DEVICE_SCH starts at 0, and an assigning SELECT that finds no row leaves it
            // unchanged. So a missing group or computer simply returns 0, and the IS NULL branch
            // runs only when a settings row exists whose flag is NULL. That branch returns 0 and
            // also writes 0 into the table, so later reads find a value. In both branches that
            // UPDATE is keyed on the @GROUP_ID parameter.
            string qrytxt = " ALTER PROCEDURE [dbo].[DEVICE_SCH_GET_ENABLE_AP] " + Environment.NewLine +
                "   @GROUP_ID INTEGER, " + Environment.NewLine +
                "   @COMPUTER_ID INTEGER " + Environment.NewLine +
                " AS " + Environment.NewLine +
                " BEGIN " + Environment.NewLine +
                " \tDECLARE @ENABLE_DEVICE_SCH SMALLINT =0; " + Environment.NewLine +
                " IF(@COMPUTER_ID=0) " + Environment.NewLine +
                " BEGIN " + Environment.NewLine +
                "     SELECT @ENABLE_DEVICE_SCH=ENABLE_DEVICE_SCH FROM  GROUP_SETTINGS_TABLE " + Environment.NewLine +
                "      WHERE GROUP_ID = @GROUP_ID  " + Environment.NewLine +
                "      IF(@ENABLE_DEVICE_SCH IS NULL)  " + Environment.NewLine +
                "        BEGIN " + Environment.NewLine +
                "           SET @ENABLE_DEVICE_SCH=0; " + Environment.NewLine +
                " \t\t  UPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_SCH=0 WHERE GROUP_ID = @GROUP_ID;  " + Environment.NewLine +
                "        END   " + Environment.NewLine +
                " END " + Environment.NewLine +
                " ELSE " + Environment.NewLine +
                " BEGIN " + Environment.NewLine +
                "     SELECT @ENABLE_DEVICE_SCH=ENABLE_DEVICE_SCH FROM  GROUP_SETTINGS_TABLE " + Environment.NewLine +
                "      WHERE GROUP_ID = (SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID=@COMPUTER_ID) " + Environment.NewLine +
                "      IF(@ENABLE_DEVICE_SCH IS NULL)  " + Environment.NewLine +
                "        BEGIN " + Environment.NewLine +
                "           SET @ENABLE_DEVICE_SCH=0; " + Environment.NewLine +
                " \t\t  UPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_SCH=0 WHERE GROUP_ID = @GROUP_ID;  " + Environment.NewLine +
                "        END   " + Environment.NewLine +
                " END           " + Environment.NewLine +
                " \tSELECT @ENABLE_DEVICE_SCH; " + Environment.NewLine +
                " END ";
            // The string is handed back as built. Nothing here checks that
            // DEVICE_SCH_GET_ENABLE_AP exists, so the ALTER fails on a database that lacks it.
            return qrytxt;
        }
        public string ALTER_URL_GET_DOMAINS_BR()
        {
            // The day fragments get the same one-up shift as in BW_LOG_REMOVE_BR. Here, though,
            // each fragment goes into its own branch after @STRCONDITION and a single space rather
            // than being joined with OR. @STRCONDITION therefore has to supply whatever WHERE or
            // AND follows the join, and each fragment has to supply its own connective. UNION ALL
            // keeps duplicates, so a log row matched by two branches adds its period twice.
            // Session_Period is cast to BIGINT before SUM so the totals are computed in 64 bits.
            // The derived table needs its RPTTABLE alias to be valid T-SQL.
            string qrytxt = " ALTER PROCEDURE [dbo].[URL_GET_DOMAINS_BR] " + Environment.NewLine +
                     " @STRCONDITION VARCHAR(MAX), " + Environment.NewLine +
                     "   @INTSORT INTEGER, " + Environment.NewLine +
                     "   @STRSORT VARCHAR(50), " + Environment.NewLine +
                     "   @STRSUNDAY VARCHAR(5000), " + Environment.NewLine +
                     "   @STRMONDAY VARCHAR(5000), " + Environment.NewLine +
                     "   @STRTUESDAY VARCHAR(5000), " + Environment.NewLine +
                     "   @STRWEDNESDAY VARCHAR(5000), " + Environment.NewLine +
                     "   @STRTHURSDAY VARCHAR(5000), " + Environment.NewLine +
                     "   @STRFRIDAY VARCHAR(5000), " + Environment.NewLine +
                     "   @STRSATURDAY VARCHAR(5000), " + Environment.NewLine +
                     "   @INTMODE INTEGER " + Environment.NewLine +
                     "   AS " + Environment.NewLine +
                     "   DECLARE  @STRQRY VARCHAR(MAX); " + Environment.NewLine +
                     "   BEGIN " + Environment.NewLine +
                     " \tSET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2');  " + Environment.NewLine +
                     " \tSET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); " + Environment.NewLine +
                     " \tSET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); " + Environment.NewLine +
                     " \tSET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5');  " + Environment.NewLine +
                     " \tSET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6');  " + Environment.NewLine +
                     " \tSET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7');  " + Environment.NewLine +
                     " \tSET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');   " + Environment.NewLine +
                     " \t  IF(@INTMODE=0)  " + Environment.NewLine +
                     " \t\t  BEGIN " + Environment.NewLine +
                     " \t\t\t   SET @STRQRY = 'SELECT Domain_Url AS DomainUrl , SUM(CAST(Session_Period AS BIGINT)) AS SessionPeriod FROM " + Environment.NewLine +
                     " \t\t\t\t\t\t\t\t\t  (SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT JOIN GROUP_PC_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID= ULT.DOMAIN_ID' + @STRCONDITION + ' ' +@STRMONDAY + " + Environment.NewLine +
                     " \t\t\t\t\t\t   ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT JOIN GROUP_PC_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID= ULT.DOMAIN_ID ' + @STRCONDITION + ' ' +@STRTUESDAY+ " + Environment.NewLine +
                     " \t\t\t\t\t\t   ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT JOIN GROUP_PC_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID= ULT.DOMAIN_ID ' + @STRCONDITION + ' ' +@STRWEDNESDAY+ " + Environment.NewLine +
                     " \t\t\t\t\t\t   ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT JOIN GROUP_PC_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID= ULT.DOMAIN_ID ' + @STRCONDITION + ' ' +@STRTHURSDAY+ " + Environment.NewLine +
                     " \t\t\t\t\t\t   ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT JOIN GROUP_PC_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID= ULT.DOMAIN_ID ' + @STRCONDITION + ' ' +@STRFRIDAY+ " + Environment.NewLine +
                     " \t\t\t\t\t\t   ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT JOIN GROUP_PC_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID= ULT.DOMAIN_ID ' + @STRCONDITION + ' ' +@STRSATURDAY+ " + Environment.NewLine +
                     " \t\t\t\t\t\t   ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT JOIN GROUP_PC_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID= ULT.DOMAIN_ID ' + @STRCONDITION + ' ' +@STRSUNDAY+ " + Environment.NewLine +
                     " \t\t\t\t\t\t   ') RPTTABLE GROUP BY Domain_Url ORDER BY 1, ' +CAST(@INTSORT AS NVARCHAR(10)) + ' ' +@STRSORT; " + Environment.NewLine +
                     " \t\t  END " + Environment.NewLine +
                     " \t\t  ELSE " + Environment.NewLine +
                     " \t\t  BEGIN " + Environment.NewLine +
                     " \t\t  SET @STRQRY = 'SELECT Domain_Url AS DomainUrl , SUM(CAST(Session_Period AS BIGINT)) AS SessionPeriod FROM " + Environment.NewLine +
                     "                           (SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT JOIN GROUP_USER_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID= ULT.DOMAIN_ID ' + @STRCONDITION + ' ' +@STRMONDAY+  " + Environment.NewLine +
                     "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT JOIN GROUP_USER_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID= ULT.DOMAIN_ID ' + @STRCONDITION + ' ' + @STRTUESDAY+  " + Environment.NewLine +
                     "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT JOIN GROUP_USER_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID= ULT.DOMAIN_ID' + @STRCONDITION + ' ' +@STRWEDNESDAY+ " + Environment.NewLine +
                     "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT JOIN GROUP_USER_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID= ULT.DOMAIN_ID ' + @STRCONDITION + ' ' +@STRTHURSDAY+ " + Environment.NewLine +
                     "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT JOIN GROUP_USER_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID= ULT.DOMAIN_ID ' + @STRCONDITION + ' ' + @STRFRIDAY+ " + Environment.NewLine +
                     "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT JOIN GROUP_USER_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID= ULT.DOMAIN_ID ' + @STRCONDITION + ' ' +@STRSATURDAY+ " + Environment.NewLine +
                     "                ' UNION ALL SELECT Domain_Url, Session_Period FROM Url_Log_Table ULT JOIN GROUP_USER_VIEW_BR GV ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID JOIN DOMAIN_TABLE DT ON DT.DOMAIN_ID= ULT.DOMAIN_ID ' + @STRCONDITION + ' ' +@STRSUNDAY+ " + Environment.NewLine +
                     "                ') RPTTABLE GROUP BY Domain_Url ORDER BY 1, ' +CAST(@INTSORT AS NVARCHAR(10))+' ' +@STRSORT; " + Environment.NewLine +
                     " \t\t  END " + Environment.NewLine +
                     " EXECUTE (@STRQRY) ; " + Environment.NewLine +
                     "   END ";

            // The sort clause puts column 1 first, then the column position in @INTSORT with the
            // direction in @STRSORT; for example, @INTSORT 2 and 'DESC' give "ORDER BY 1, 2 DESC".
            // @INTSORT is cast into the text, but @STRSORT is inserted exactly as passed, so it
            // must be ASC, DESC or empty for the built query to parse.
            return qrytxt;
        }
    }
}
