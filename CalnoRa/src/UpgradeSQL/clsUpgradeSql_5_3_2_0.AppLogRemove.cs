/*
 * Supplies the T-SQL text that redefines the APP_LOG_REMOVE_BR stored procedure as one step of
 * this upgrade class. The single method joins the script line by line and returns it without
 * running it. The procedure it defines builds a SELECT of APP_ID values by joining the log table
 * with a grouping view. It narrows that SELECT with a caller-supplied condition and per-day
 * fragments, counts the matches, and then deletes them. It can repeat the same steps for
 * APP_LOG_TABLE_CURR, and it ends by returning the total of all counted rows as one value.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;

namespace CalnoRa.UpgradeSQL
{
    internal partial class clsUpgradeSql_5_3_2_0
    {
        #region APP_LOG

        public string ALTER_APP_LOG_REMOVE_BR()
        {
            // The empty starting value is never returned, because the assignment below always
            // replaces it with the full script before the method reaches its return.
            string QRY = "";

            // Each day fragment first has every '=n' rewritten to the next number: Monday's '=1'
            // becomes '=2' and Sunday's '=0' becomes '=1'. Non-empty fragments are then wrapped in
            // parentheses and joined with OR in Monday-to-Saturday-then-Sunday order, and a NULL
            // fragment fails the <> '' test and is skipped. For example, with Monday 'A' and
            // Friday 'B', @STRTIME is '(A) OR (B)' and the query gains ' AND((A) OR (B))'. Each
            // count runs before its DELETE, since counting afterwards would find none of the
            // removed rows.
            QRY = " ALTER PROCEDURE [dbo].[APP_LOG_REMOVE_BR] " + Environment.NewLine +
                    " @STRCONDITION VARCHAR(MAX),  @CUSTOM_TYPE SMALLINT,@STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                    " @STRMONDAY VARCHAR(1300),@STRTUESDAY VARCHAR(1300),@STRWEDNESDAY VARCHAR(1300),@STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                    " @STRFRIDAY VARCHAR(1300),@STRSATURDAY VARCHAR(1300),@REMOVEBOTHTABLE SMALLINT = '0',@INTMODE SMALLINT = '0' " + Environment.NewLine +
                    " AS " + Environment.NewLine +
                    " DECLARE  @STRQRY VARCHAR(MAX); " + Environment.NewLine +
                    " DECLARE  @STRQRY_COUNT VARCHAR(MAX); " + Environment.NewLine +
                    " DECLARE  @DELQUERY VARCHAR(50); " + Environment.NewLine +
                    " DECLARE  @STRTIME VARCHAR(MAX)=''; " + Environment.NewLine +
                    " DECLARE  @APPID INTEGER; " + Environment.NewLine +
                    " DECLARE  @DELQUERY_APP_CURR VARCHAR(MAX); " + Environment.NewLine +
                    " DECLARE  @STRQUERY2 VARCHAR(MAX); " + Environment.NewLine +
                    " DECLARE  @STRQRY_COUNT2 VARCHAR(MAX); " + Environment.NewLine +
                    " DECLARE  @MODETYPE VARCHAR(200); " + Environment.NewLine +
                    " DECLARE  @RECCOUNT INTEGER=0 ; " + Environment.NewLine +
                    " DECLARE  @CNTR INTEGER=0; " + Environment.NewLine +
                    " DECLARE @TTL TABLE (CNTR INT); " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " IF(@INTMODE = 0) " + Environment.NewLine +
                    " \tBEGIN " + Environment.NewLine +
                    " \t\tSET @MODETYPE = 'GROUP_PC_VIEW_BR'; " + Environment.NewLine +
                    " \tEND " + Environment.NewLine +
                    " ELSE " + Environment.NewLine +
                    " \tBEGIN " + Environment.NewLine +
                    " \t\tSET @MODETYPE = 'GROUP_USER_VIEW_BR'; " + Environment.NewLine +
                    " \tEND " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " SET @DELQUERY = 'DELETE FROM APP_LOG_TABLE WHERE APP_ID IN ('; " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " IF (@CUSTOM_TYPE = 1)  /* USER MODE */ " + Environment.NewLine +
                    " \tBEGIN " + Environment.NewLine +
                    " \t\tSET @STRQRY =   'SELECT APP_ID FROM APP_LOG_TABLE ALT , ' + @MODETYPE +'  GV  WHERE ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
                    " \t\tSET @STRQRY_COUNT =   ' SELECT COUNT(APP_ID) FROM APP_LOG_TABLE ALT, ' + @MODETYPE +'  GV  WHERE ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
                    " \tEND " + Environment.NewLine +
                    " ELSE /* PC MODE */ " + Environment.NewLine +
                    " \tBEGIN " + Environment.NewLine +
                    " \t\tSET @STRQRY =   'SELECT APP_ID FROM APP_LOG_TABLE ALT , ' + @MODETYPE +'  GV  WHERE ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
                    " \t\tSET @STRQRY_COUNT= 'SELECT COUNT(APP_ID) FROM  APP_LOG_TABLE ALT ,'  + @MODETYPE + ' GV  WHERE ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
                    " \tEND " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " SET @STRQRY = @STRQRY + @STRCONDITION; " + Environment.NewLine +
                    " SET @STRQRY_COUNT = @STRQRY_COUNT + @STRCONDITION; " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                    " SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END; " + Environment.NewLine +
                    " SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                    " SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                    " SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                    " SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                    " SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END; " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " IF (@STRTIME <> '') " + Environment.NewLine +
                    " \tBEGIN " + Environment.NewLine +
                    " \t\tSET @STRQRY = @STRQRY + ' AND(' + @STRTIME + ')'; " + Environment.NewLine +
                    " \t\tSET @STRQRY_COUNT = @STRQRY_COUNT + ' AND(' + @STRTIME + ')'; " + Environment.NewLine +
                    " \tEND " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " INSERT INTO @TTL EXECUTE  (@STRQRY_COUNT); " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " SET @STRQRY=@DELQUERY + @STRQRY+ ')'; " + Environment.NewLine +
                    " EXECUTE  (@STRQRY); " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " /*  REMOVE FROM APP_LOG_CURR TABLE IF REMOVE FROM BOTH TABLES ENABLED    */ " + Environment.NewLine +
                    " IF(@REMOVEBOTHTABLE = 1) " + Environment.NewLine +
                    " \tBEGIN " + Environment.NewLine +
                    " \t\tSET @DELQUERY_APP_CURR = 'DELETE FROM APP_LOG_TABLE_CURR WHERE APP_ID IN ('; " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " \t\tIF (@CUSTOM_TYPE = 1) " + Environment.NewLine +
                    " \t\t\tBEGIN " + Environment.NewLine +
                    " \t\t\t\t/* USER MODE */ " + Environment.NewLine +
                    " \t\t\t\tSET @STRQUERY2 = 'SELECT APP_ID FROM APP_LOG_TABLE_CURR ALT,  ' + @MODETYPE +'  GV WHERE ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
                    " \t\t\t\tSET @STRQRY_COUNT2 = 'SELECT COUNT(APP_ID) FROM APP_LOG_TABLE_CURR ALT,  ' + @MODETYPE +'  GV WHERE ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
                    " \t\t\tEND " + Environment.NewLine +
                    " \t\tELSE " + Environment.NewLine +
                    " \t\t\tBEGIN " + Environment.NewLine +
                    " \t\t\t\t/*PC MODE */ " + Environment.NewLine +
                    " \t\t\t\tSET @STRQUERY2 = 'SELECT APP_ID FROM APP_LOG_TABLE_CURR ALT,  ' + @MODETYPE +'  GV WHERE ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
                    " \t\t\t\tSET @STRQRY_COUNT2 = 'SELECT COUNT(APP_ID) FROM APP_LOG_TABLE_CURR ALT,  ' + @MODETYPE +'  GV WHERE ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
                    " \t\t\tEND " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " \t\t/************************************CHECK WHETHER USER HAS SET TIME***********************************************/ " + Environment.NewLine +
                    " \t\tIF(@STRTIME <> '') " + Environment.NewLine +
                    " \t\t\tBEGIN " + Environment.NewLine +
                    " \t\t\t/*Combine multiple statements into a single query statement*/ " + Environment.NewLine +
                    " \t\t\t\tSET @STRQUERY2 = @DELQUERY_APP_CURR + @STRQUERY2 + @STRCONDITION + ' AND (' + @STRTIME + '))'; " + Environment.NewLine +
                    " \t\t\t\tSET @STRQRY_COUNT2 = @STRQRY_COUNT2 + @STRCONDITION + ' AND (' + @STRTIME + ')'; " + Environment.NewLine +
                    " \t\t\tEND " + Environment.NewLine +
                    " \t\tELSE " + Environment.NewLine +
                    " \t\t\tBEGIN " + Environment.NewLine +
                    " \t\t\t\tSET @STRQUERY2 = @DELQUERY_APP_CURR + @STRQUERY2 + @STRCONDITION +')'; " + Environment.NewLine +
                    " \t\t\t\tSET @STRQRY_COUNT2 = @STRQRY_COUNT2 + @STRCONDITION ; " + Environment.NewLine +
                    " \t\t\tEND " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " \t\tINSERT INTO @TTL EXECUTE  (@STRQRY_COUNT2); " + Environment.NewLine +
                    " \t\tEXECUTE  (@STRQUERY2); " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " \t\t/* END OF APP_LOG_TABLE_CURR EXECUTION  */ " + Environment.NewLine +
                    " \tEND " + Environment.NewLine +
                    " SELECT SUM(CNTR) FROM @TTL; " + Environment.NewLine +
                    " END ";

            // Building the string touches no database; the procedure changes only when the caller
            // executes this text. Lines are separated with Environment.NewLine, which SQL Server
            // reads as ordinary whitespace, so the script means the same whichever line ending the
            // platform uses.
            return QRY;
        }
        #endregion
    }
}
