/*
 * Builds T-SQL scripts that redefine four stored procedures: one returns the server port settings,
 * and three assemble and run a device-log report query for each computer. Each method only returns
 * text. Running the script is left to the caller, and because every script is an ALTER PROCEDURE,
 * the procedure must already exist when it runs. The three report methods store their script in
 * the shared field strCmd_AP_SP_Report_ALTER before returning it, so that field holds whichever
 * report script was built last. The report procedures share one scheme: the caller's per-weekday
 * filter fragments are renumbered and ORed into a time filter, @OMIT_DATA chooses the kind of log
 * join, and the full SELECT is built as text and run dynamically.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using FirebirdSql.Data.FirebirdClient;
using System.Security.Cryptography;
using System.ServiceProcess;
using Microsoft.SqlServer.Management.Smo;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_4_200_0
    {
        #region "BelreRix 5.3.0.5" 
        /// <summary>
        /// Returns a script whose procedure selects five columns from SETTINGS_TABLE: the client,
        /// console and upload ports, T.APP_MOD and T.ENABLE_WS_UPLOAD. There is no WHERE clause, so
        /// the procedure returns every row of SETTINGS_TABLE rather than one chosen row, and the
        /// procedure takes no parameters.
        /// </summary>
        public String ALTER_SETTINGS_GET_SERVERPORTS()
        {
           // Built in a local variable rather than the shared report field, so calling this method
           // leaves strCmd_AP_SP_Report_ALTER unchanged.
           string strQuery= " ALTER PROCEDURE [dbo].[SETTINGS_GET_SERVERPORTS] " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " BEGIN   " + Environment.NewLine +
                            "  SELECT T.CLIENT_PORT, T.CONSOLE_PORT,  " + Environment.NewLine +
                            " T.UPLOAD_PORT, T.APP_MOD, T.ENABLE_WS_UPLOAD  FROM  SETTINGS_TABLE T  " + Environment.NewLine +
                            " END ";
           // Each piece of the script carries its own leading and trailing spaces, so tokens stay
           // separated even where a piece ends without a line break. Environment.NewLine only
           // keeps the script readable one clause per line.
           return strQuery;
        }

        public String ALTER_SP_DEVICES_ACCESSED_ALL_PCMODE_AP()
        {
            // If a weekday fragment is NULL, REPLACE returns NULL and the CASE test NULL <> '' is
            // not true, so that day is skipped just like an empty one. @STRRANGE is set to '' when
            // it is NULL or empty, because + concatenation with a NULL would make the whole query
            // text NULL. An @OMIT_DATA above zero turns the LEFT JOIN into a plain JOIN, which
            // drops computers that have no matching log rows. Otherwise those computers come back
            // once per view row, with NULL device columns.
            strCmd_AP_SP_Report_ALTER = " ALTER PROCEDURE [dbo].[DEVICES_ACCESSED_ALL_PCMODE_AP] " + Environment.NewLine +
                        " @STRCONDITION NVARCHAR(MAX),@STRSUBCONDITION NVARCHAR(MAX),@STRRANGE NVARCHAR(2000),@STRSUNDAY NVARCHAR(1300), " + Environment.NewLine +
                        " @STRMONDAY NVARCHAR(1300),@STRTUESDAY NVARCHAR(1300),@STRWEDNESDAY NVARCHAR(1300),@STRTHURSDAY NVARCHAR(1300), " + Environment.NewLine +
                        " @STRFRIDAY NVARCHAR(1300),@STRSATURDAY NVARCHAR(1300) ,@OMIT_DATA SMALLINT " + Environment.NewLine +
                        "  " + Environment.NewLine +
                        " AS " + Environment.NewLine +
                        " DECLARE  @STR NVARCHAR(MAX); " + Environment.NewLine +
                        " DECLARE  @STRTIME NVARCHAR(MAX); " + Environment.NewLine +
                        " DECLARE  @STROMITDATA NVARCHAR(1000); " + Environment.NewLine +
                        " DECLARE @STRTEMPVALUE NVARCHAR(MAX); " + Environment.NewLine +
                        "  " + Environment.NewLine +
                        " BEGIN " + Environment.NewLine +
                        " SET @STRTIME = ''; " + Environment.NewLine +
                        "  " + Environment.NewLine +
                        " IF(@STRRANGE IS NULL OR LEN(@STRRANGE)<=0) " + Environment.NewLine +
                        " BEGIN " + Environment.NewLine +
                        " SET @STRRANGE=''; " + Environment.NewLine +
                        " END " + Environment.NewLine +
                        "  " + Environment.NewLine +
                        " SET @STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine +
                        "  " + Environment.NewLine +
                        " IF(@OMIT_DATA>0) " + Environment.NewLine +
                        " BEGIN " + Environment.NewLine +
                        " SET @STROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine +
                        " END " + Environment.NewLine +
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
                        " BEGIN " + Environment.NewLine +
                        " SET @STR = N'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS GROUPPARENT, GROUP_NAME AS [COMPUTERGROUPNAME], " + Environment.NewLine +
                        " COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME, ACCESS_TIME AS ACCESS_DATE, " + Environment.NewLine +
                        " ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS FROM GROUP_PC_VIEW GV  ' + @STROMITDATA + " + Environment.NewLine +
                        " ' ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND ( GV.COMPUTER_USER_ID IN " + Environment.NewLine +
                        " ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW GV  '+@STRSUBCONDITION +')' + @STRRANGE  +' AND DLT.DEVICE_TYPE<>'''' AND ( '+ @STRTIME +')) ' " + Environment.NewLine +
                        " + @STRCONDITION+' AND((' + @STRTIME + ') OR DLT.COMPUTER_USER_ID IS NULL)'; " + Environment.NewLine +
                        " END " + Environment.NewLine +
                        " ELSE " + Environment.NewLine +
                        " BEGIN " + Environment.NewLine +
                        " SET @STR = N'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS GROUPPARENT, GROUP_NAME AS [COMPUTERGROUPNAME], COMPUTER_NAME AS [COMPUTERNAME], " + Environment.NewLine +
                        " USER_NAME AS [USERNAME], DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME, ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS " + Environment.NewLine +
                        " FROM GROUP_PC_VIEW GV  '+ @STROMITDATA +' ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID " + Environment.NewLine +
                        " AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW GV  '+ @STRSUBCONDITION +') '+@STRRANGE +') AND DLT.DEVICE_TYPE<>''''' " + Environment.NewLine +
                        " + @STRCONDITION; " + Environment.NewLine +
                        " END " + Environment.NewLine +
                        "  " + Environment.NewLine +
                        " /*STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine +
                        " SET @STR = @STR + ' ORDER BY 8 DESC '; " + Environment.NewLine +
                        "  " + Environment.NewLine +
                        " EXECUTE sp_executesql @STR ; " + Environment.NewLine +
                        " END ";
            // With a time filter, the filter is applied twice. Inside the ON clause it limits
            // which log rows join. After @STRCONDITION it is repeated as AND((filter) OR
            // DLT.COMPUTER_USER_ID IS NULL), so the unmatched rows a LEFT JOIN produces still
            // pass. The ELSE branch leaves out both. The result is sorted with ORDER BY 8 DESC,
            // and column 8 of the select list is ACCESS_DATE, so the newest access comes first.
            // Adding or removing a column before it changes the sort key. The NVARCHAR text in
            // @STR runs through sp_executesql.
            return strCmd_AP_SP_Report_ALTER;
        }

        public String ALTER_SP_DEVICES_ALLOW_BLOCK_PCMODE_AP()
        {
            // @STRSUBCONDITION is pasted straight after FROM GROUP_PC_VIEW GV inside the IN
            // subquery, and @STRCONDITION straight after the join, so both are raw SQL text that
            // continues those clauses. In the time-filtered branch, the second SET appends
            // AND((filter) OR DLT.COMPUTER_USER_ID IS NULL) after @STRCONDITION. This lets
            // computers without any joined log row through the repeated filter, while joined rows
            // must still match a weekday fragment.
            strCmd_AP_SP_Report_ALTER = " ALTER PROCEDURE [dbo].[DEVICES_ALLOW_BLOCK_PCMODE_AP] " + Environment.NewLine +
                                        " @STRCONDITION VARCHAR(MAX), " + Environment.NewLine +
                                        " @STRSUBCONDITION VARCHAR(MAX), " + Environment.NewLine +
                                        " @STRRANGE VARCHAR(2000), " + Environment.NewLine +
                                        " @STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                                        " @STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                                        " @STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                                        " @STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
                                        " @STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                                        " @STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                                        " @STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
                                        " @OMIT_DATA SMALLINT " + Environment.NewLine +
                                        "  " + Environment.NewLine +
                                        " AS " + Environment.NewLine +
                                        " DECLARE  @STR NVARCHAR(MAX); " + Environment.NewLine +
                                        " DECLARE  @STRTIME NVARCHAR(MAX); " + Environment.NewLine +
                                        " DECLARE @STROMITDATA NVARCHAR(1000); " + Environment.NewLine +
                                        " BEGIN " + Environment.NewLine +
                                        " SET @STRTIME = ''; " + Environment.NewLine +
                                        "  " + Environment.NewLine +
                                        " SET @STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine +
                                        "  " + Environment.NewLine +
                                        " IF(@OMIT_DATA>0) " + Environment.NewLine +
                                        " BEGIN " + Environment.NewLine +
                                        " SET @STROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine +
                                        " END " + Environment.NewLine +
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
                                        " BEGIN " + Environment.NewLine +
                                        " SET @STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS [GROUPPARENT], '+ " + Environment.NewLine +
                                        " + 'GV.GROUP_NAME AS [COMPUTERGROUPNAME], COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], '+ " + Environment.NewLine +
                                        " + 'DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,DEVICE_PERMISSION,COMPUTER_ALIAS ' " + Environment.NewLine +
                                        " + 'FROM GROUP_PC_VIEW GV '+ @STROMITDATA +' ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  ' " + Environment.NewLine +
                                        " + 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '+ @STRSUBCONDITION +') ' " + Environment.NewLine +
                                        " + @STRRANGE +' AND DLT.DEVICE_TYPE<>'''' AND ( '+ @STRTIME +')) '+ @STRCONDITION; " + Environment.NewLine +
                                        "  " + Environment.NewLine +
                                        " SET @STR = @STR + ' AND((' + @STRTIME + ') OR DLT.COMPUTER_USER_ID IS NULL)'; " + Environment.NewLine +
                                        "  " + Environment.NewLine +
                                        " END " + Environment.NewLine +
                                        " ELSE " + Environment.NewLine +
                                        " BEGIN " + Environment.NewLine +
                                        " SET @STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS GROUPPARENT, ' " + Environment.NewLine +
                                        " + 'GV.GROUP_NAME AS [COMPUTERGROUPNAME], COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], '+ " + Environment.NewLine +
                                        " + 'DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,DEVICE_PERMISSION,COMPUTER_ALIAS ' " + Environment.NewLine +
                                        " + 'FROM GROUP_PC_VIEW GV '+ @STROMITDATA " + Environment.NewLine +
                                        " + 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  ' " + Environment.NewLine +
                                        " + 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '+ @STRSUBCONDITION +') ' " + Environment.NewLine +
                                        " + @STRRANGE +') AND DLT.DEVICE_TYPE<>''''' + @STRCONDITION; " + Environment.NewLine +
                                        " END " + Environment.NewLine +
                                        "  " + Environment.NewLine +
                                        " SET @STR = @STR + ' ORDER BY 1, 2, 3, 4, 5 ASC '; " + Environment.NewLine +
                                        "  " + Environment.NewLine +
                                        " EXECUTE  (@STR) " + Environment.NewLine +
                                        " END; ";
            // The text is sorted ascending by its first five columns: parent group, group,
            // computer, user and device type. This report selects no access time. It runs with
            // EXECUTE(@STR) rather than sp_executesql, and the returned script replaces whatever
            // the shared field held before.
            return strCmd_AP_SP_Report_ALTER;
        }

        /// <summary>
        /// Returns the ALTER script for DEVICES_ALLOWED_PCMODE_AP. Its report has the same columns,
        /// weekday handling and join choice as the accessed-devices report, but the join condition
        /// also requires DLT.DEVICE_PERMISSION=1, so only log rows with that permission value are
        /// joined.
        /// </summary>
        public String ALTER_SP_DEVICES_ALLOWED_PCMODE_AP()
        {
            // The permission test sits in the ON clause, not after @STRCONDITION. So with the LEFT
            // JOIN form, a computer whose log rows all have other permission values still appears
            // with NULL device columns, and the trailing OR DLT.COMPUTER_USER_ID IS NULL lets that
            // row past the repeated time filter. With @OMIT_DATA above zero, such computers drop
            // out of the result.
            strCmd_AP_SP_Report_ALTER = " ALTER PROCEDURE [dbo].[DEVICES_ALLOWED_PCMODE_AP] " + Environment.NewLine +
                                        " @STRCONDITION VARCHAR(MAX),@STRSUBCONDITION VARCHAR(MAX), " + Environment.NewLine +
                                        " @STRRANGE VARCHAR(2000),@STRSUNDAY VARCHAR(1300),@STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                                        " @STRTUESDAY VARCHAR(1300),@STRWEDNESDAY VARCHAR(1300),@STRTHURSDAY VARCHAR(1300),@STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                                        " @STRSATURDAY VARCHAR(1300), @OMIT_DATA SMALLINT " + Environment.NewLine +
                                        " AS " + Environment.NewLine +
                                        " DECLARE  @STR NVARCHAR(MAX); " + Environment.NewLine +
                                        " DECLARE  @STRTIME NVARCHAR(MAX); " + Environment.NewLine +
                                        " DECLARE @STROMITDATA NVARCHAR(1000); " + Environment.NewLine +
                                        " BEGIN " + Environment.NewLine +
                                        " SET @STRTIME = ''; " + Environment.NewLine +
                                        "  " + Environment.NewLine +
                                        " SET @STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine +
                                        "  " + Environment.NewLine +
                                        " IF(@OMIT_DATA>0) " + Environment.NewLine +
                                        " BEGIN " + Environment.NewLine +
                                        " SET @STROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine +
                                        " END " + Environment.NewLine +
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
                                        " BEGIN " + Environment.NewLine +
                                        " SET @STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS [GROUPPARENT],'" + Environment.NewLine +
                                        " + 'GV.GROUP_NAME AS [COMPUTERGROUPNAME], COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], ' " + Environment.NewLine +
                                        " + 'DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
                                        " + 'FROM GROUP_PC_VIEW GV '+ @STROMITDATA + ' ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1 ' " + Environment.NewLine +
                                        " + 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '+ @STRSUBCONDITION +') ' " + Environment.NewLine +
                                        " + @STRRANGE  +' AND DLT.DEVICE_TYPE<>'''' AND ( '+ @STRTIME +')) ' + @STRCONDITION; " + Environment.NewLine +
                                        "  " + Environment.NewLine +
                                        " SET @STR = @STR + ' AND((' + @STRTIME +') OR DLT.COMPUTER_USER_ID IS NULL)'; " + Environment.NewLine +
                                        " /*STR = STR || ' AND(' || STRTIME || ')';*/ " + Environment.NewLine +
                                        " END " + Environment.NewLine +
                                        " ELSE " + Environment.NewLine +
                                        " BEGIN " + Environment.NewLine +
                                        " SET @STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS [GROUPPARENT], ' " + Environment.NewLine +
                                        " + 'GV.GROUP_NAME AS [COMPUTERGROUPNAME], COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], ' " + Environment.NewLine +
                                        " + 'DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
                                        " + 'FROM GROUP_PC_VIEW GV '+ @STROMITDATA + ' ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1 ' " + Environment.NewLine +
                                        " + 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_PC_VIEW GV  '+ @STRSUBCONDITION +') ' " + Environment.NewLine +
                                        " + @STRRANGE +') AND DLT.DEVICE_TYPE<>''''' + @STRCONDITION; " + Environment.NewLine +
                                        " END " + Environment.NewLine +
                                        "  " + Environment.NewLine +
                                        " /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine +
                                        " SET @STR = @STR + ' ORDER BY 8 DESC '; " + Environment.NewLine +
                                        "  " + Environment.NewLine +
                                        " EXECUTE  (@STR) " + Environment.NewLine +
                                        " END; ";
            // Sorting uses ORDER BY 8 DESC, and column 8 is again ACCESS_DATE, so the newest
            // access comes first. The text runs with EXECUTE(@STR) as in the allow/block report.
            // The returned script also stays in strCmd_AP_SP_Report_ALTER until another report
            // method overwrites it.
            return strCmd_AP_SP_Report_ALTER;
        }
        #endregion
    }
}
