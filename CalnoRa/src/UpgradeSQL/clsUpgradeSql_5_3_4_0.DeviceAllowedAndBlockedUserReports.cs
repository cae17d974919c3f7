/*
 * Builds the SQL for one schema upgrade step as plain strings: three ALTER PROCEDURE scripts for
 * device-access reports, one CREATE PROCEDURE, and three UPDATE statements on
 * PROFILE_DETAILS_TABLE_AP. Nothing is executed here; each method only returns text that a caller
 * must run against the database. The three report procedures share one technique. They shift each
 * weekday filter's day number up by one, join the non-empty day filters with OR, splice them and
 * caller-supplied condition fragments into a dynamic SELECT, and run it with EXECUTE. The UPDATE
 * that decrements REPORT_TYPE changes which rows the two FILE_OPERATIONS updates match, so the
 * order the caller runs them in matters.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using CalnoRa;


namespace CalnoRa.UpgradeSQL
{
     partial class clsUpgradeSql_5_3_4_0
    {

         //Create procedures
         public string ALTER_DEVICES_ALLOWED_USERMODE_AP()
         {
             // Builds a dynamic SELECT of log rows with DEVICE_PERMISSION=1 from caller-supplied
             // SQL fragments and runs it with EXECUTE. In each weekday string every '=N' is
             // rewritten to '=N+1': Sunday 0 to 1, Monday 1 to 2, through Saturday 6 to 7. The
             // non-empty strings are then wrapped in parentheses and joined with OR; empty or NULL
             // ones are skipped because the <> '' test is not true for them. For example, Monday
             // 'D=1' and Friday 'D=5' give '(D=2) OR (D=6)'. A NULL @STRRANGE is set to '' since
             // concatenating NULL would make @STR NULL.
             string strProcedure = " ALTER PROCEDURE [dbo].[DEVICES_ALLOWED_USERMODE_AP]( " + Environment.NewLine +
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
" @OMIT_DATA SMALLINT) " + Environment.NewLine +
"  " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE  @STR VARCHAR(MAX); " + Environment.NewLine +
" DECLARE  @STRTIME VARCHAR(MAX); " + Environment.NewLine +
" DECLARE  @STROMITDATA VARCHAR(MAX); " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" SET @STRTIME = ''; " + Environment.NewLine +
"  " + Environment.NewLine +
" IF(@STRRANGE IS NULL) " + Environment.NewLine +
" 	BEGIN	 " + Environment.NewLine +
" 		SET @STRRANGE = ''; " + Environment.NewLine +
" 	END " + Environment.NewLine +
"  " + Environment.NewLine +
" SET @STROMITDATA = 'LEFT JOIN DEVICE_LOG_TABLE DLT '; " + Environment.NewLine +
"  " + Environment.NewLine +
" IF(@OMIT_DATA > 0)  " + Environment.NewLine +
" 	BEGIN " + Environment.NewLine +
" 		SET @STROMITDATA = 'JOIN DEVICE_LOG_TABLE DLT'; " + Environment.NewLine +
" 	END " + Environment.NewLine +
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
" SET @STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS GROUPPARENT, ' " + Environment.NewLine +
" + 'GV.GROUP_NAME AS [COMPUTERGROUPNAME], COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], ' " + Environment.NewLine +
" +' DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
" + 'FROM GROUP_USER_VIEW GV '+ @STROMITDATA + ' ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1  ' " + Environment.NewLine +
" + 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '+ @STRSUBCONDITION +') ' " + Environment.NewLine +
" + @STRRANGE +' AND DLT.DEVICE_TYPE<>'''' AND ( '+ @STRTIME +')) ' + @STRCONDITION; " + Environment.NewLine +
"  " + Environment.NewLine +
" SET @STR = @STR + ' AND((' + @STRTIME + ') OR DLT.COMPUTER_USER_ID IS NULL)'; " + Environment.NewLine +
"  " + Environment.NewLine +
" END " + Environment.NewLine +
" ELSE " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" SET @STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS [GROUPPARENT], ' " + Environment.NewLine +
" + 'GV.GROUP_NAME AS [COMPUTERGROUPNAME], COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], ' " + Environment.NewLine +
" + 'DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
" + 'FROM GROUP_USER_VIEW GV  '+ @STROMITDATA + ' ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=1  ' " + Environment.NewLine +
" + 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '+ @STRSUBCONDITION +') ' " + Environment.NewLine +
" +  @STRRANGE +') AND DLT.DEVICE_TYPE<>''''  ' + @STRCONDITION; " + Environment.NewLine +
" END " + Environment.NewLine +
"  " + Environment.NewLine +
" /*STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/ " + Environment.NewLine +
" SET @STR = @STR + ' ORDER BY 1, 2, 3, 4, 5 DESC '; " + Environment.NewLine +
"  " + Environment.NewLine +
" EXECUTE  (@STR) " + Environment.NewLine +
" END; ";
                 // Inside the script, @OMIT_DATA above 0 swaps the LEFT JOIN for an inner JOIN,
                 // which drops users that have no matching log row. When day filters exist, they
                 // go into the ON clause and are appended again after @STRCONDITION together with
                 // 'DLT.COMPUTER_USER_ID IS NULL', which keeps the unmatched LEFT JOIN rows.
                 // Without day filters only the range and device-type tests apply. In 'ORDER BY 1,
                 // 2, 3, 4, 5 DESC' the DESC binds only to the fifth column, DEVICE_TYPE, so the
                 // group parent, group, computer and user keys still sort ascending.
                 return strProcedure;
         }

         /// <summary>
         /// Returns the ALTER script for the blocked-device report, the counterpart of the allowed
         /// report above, with DEVICE_PERMISSION=0 in the join.
         /// </summary>
         public string ALTER_SP_DEVICES_BLOCKED_USERMODE_AP()
         {
             string strProcedure = "";

             // The @OMIT_DATA switch, the NULL handling of @STRRANGE and the weekday shift-and-OR
             // step work as in the allowed report. When day filters exist, the time condition sits
             // inside the ON clause and is also appended after @STRCONDITION as ' OR(...)'. Unlike
             // the allowed report, neither branch adds a DEVICE_TYPE<>'' test. 'ORDER BY 8 DESC'
             // sorts on the eighth select-list column, ACCESS_DATE, so the latest access comes
             // first. Adding or reordering columns in front of it changes what ordinal 8 refers
             // to.
             strProcedure = " ALTER PROCEDURE [dbo].[DEVICES_BLOCKED_USERMODE_AP] " + Environment.NewLine +
"   @STRCONDITION VARCHAR(MAX),@STRSUBCONDITION VARCHAR(MAX),@STRRANGE VARCHAR(2000), " + Environment.NewLine +
"   @STRSUNDAY VARCHAR(1300),@STRMONDAY VARCHAR(1300),@STRTUESDAY VARCHAR(1300),@STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
"   @STRTHURSDAY VARCHAR(1300),@STRFRIDAY VARCHAR(1300),@STRSATURDAY VARCHAR(1300),@OMIT_DATA SMALLINT " + Environment.NewLine +

" AS " + Environment.NewLine +

" DECLARE  @STR VARCHAR(MAX); " + Environment.NewLine +
" DECLARE  @STRTIME VARCHAR(MAX); " + Environment.NewLine +
" DECLARE @STROMITDATA NVARCHAR(1000); " + Environment.NewLine +

" BEGIN " + Environment.NewLine +
"      SET @STRTIME = ''; " + Environment.NewLine +
"      IF(@STRRANGE IS NULL) SET @STRRANGE = ''; " + Environment.NewLine +
" 	 SET @STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT ';  " + Environment.NewLine +
" 	  " + Environment.NewLine +
"      IF(@OMIT_DATA>0)  " + Environment.NewLine +
" 		 BEGIN  " + Environment.NewLine +
" 			SET @STROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT ';  " + Environment.NewLine +
" 		 END 	  " + Environment.NewLine +
" 		 " + Environment.NewLine +
" 	 SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
"      SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END;   " + Environment.NewLine +
"      SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
"      SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END;    " + Environment.NewLine +
"      SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
"      SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END;  " + Environment.NewLine +
"      SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
"  " + Environment.NewLine +
"      IF (@STRTIME <> '')  " + Environment.NewLine +
" 		 BEGIN " + Environment.NewLine +
" 				SET @STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW WHERE GROUP_ID=PARENT_ID) AS [GROUPPARENT],'  " + Environment.NewLine +
" 					+ 'GV.GROUP_NAME AS [COMPUTERGROUPNAME], COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], ' " + Environment.NewLine +
" 					+' DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
" 					+ 'FROM GROUP_USER_VIEW GV  '+ @STROMITDATA + '  ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0  ' " + Environment.NewLine +
" 					+ 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '+ @STRSUBCONDITION +') ' " + Environment.NewLine +
" 					+ @STRRANGE + ' AND ( ' + @STRTIME +')) '+ @STRCONDITION; " + Environment.NewLine +
"             " + Environment.NewLine +
" 				SET @STR = @STR + ' OR(' + @STRTIME + ')';         " + Environment.NewLine +
" 		 END " + Environment.NewLine +
"      ELSE " + Environment.NewLine +
" 		 BEGIN " + Environment.NewLine +
" 				SET @STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_USER_VIEW WHERE GROUP_ID=PARENT_ID) AS [GROUPPARENT], '  " + Environment.NewLine +
" 					+ 'GV.GROUP_NAME AS [COMPUTERGROUPNAME], COMPUTER_NAME AS [COMPUTERNAME], USER_NAME AS [USERNAME], ' " + Environment.NewLine +
" 					+' DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
" 					+ 'FROM GROUP_USER_VIEW GV  '+ @STROMITDATA + '  ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.DEVICE_PERMISSION=0  ' " + Environment.NewLine +
" 					+ 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '+ @STRSUBCONDITION +') ' " + Environment.NewLine +
" 					+ @STRRANGE +') ' + @STRCONDITION; " + Environment.NewLine +
" 		 END     " + Environment.NewLine +
" 		 " + Environment.NewLine +
" 		SET @STR = @STR + ' ORDER BY 8 DESC '; " + Environment.NewLine +
"      EXECUTE  (@STR)  " + Environment.NewLine +
" END; ";
             return strProcedure;
         }

         /// <summary>
         /// Returns the ALTER script for a top-N report of computers ranked by allowed and blocked
         /// device accesses.
         /// </summary>
         public string ALTER_TOPTEN_ACTIVE_COMPUTERS_AP()
         {
             // A NULL or empty @STRCONDITION is normalized to ''. The fragment is appended
             // straight after the last WHERE test and before the day filter and GROUP BY, so a
             // non-empty value has to begin with its own connector such as AND. @OPERATOR_ROLE 0
             // counts over all groups. A role above 0 adds OPERATOR_GROUP_TABLE, limiting the
             // groups to those linked to @OPERATOR_ID. For a negative role @STR is never assigned
             // and stays NULL, and so does every later concatenation onto it.
             string strProcedure = " ALTER PROCEDURE [dbo].[TOPTEN_ACTIVE_COMPUTERS_AP] " + Environment.NewLine +
" @STRCONDITION VARCHAR(MAX), " + Environment.NewLine +
" @TOPCOUNT INTEGER, " + Environment.NewLine +
" @STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
" @STRMONDAY VARCHAR(1300), " + Environment.NewLine +
" @STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
" @STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
" @STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
" @STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
" @STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
" @INTSORT INTEGER, " + Environment.NewLine +
" @OPERATOR_ID INTEGER, " + Environment.NewLine +
" @OPERATOR_ROLE INTEGER " + Environment.NewLine +
" AS " + Environment.NewLine +

" BEGIN " + Environment.NewLine +
" DECLARE  @COMPUTER_USER_ID INTEGER; " + Environment.NewLine +
" DECLARE  @COMPUTER_NAME VARCHAR(50); " + Environment.NewLine +
" DECLARE  @ACCESS_TOTAL INTEGER; " + Environment.NewLine +
" DECLARE  @DENIED_COUNT INTEGER; " + Environment.NewLine +
" DECLARE  @STR VARCHAR(MAX); " + Environment.NewLine +
" DECLARE  @STRTIME VARCHAR(MAX); " + Environment.NewLine +
" SET @STRTIME = ''; " + Environment.NewLine +
"  " + Environment.NewLine +
" IF(@STRCONDITION IS NULL OR LEN(@STRCONDITION)<=0) " + Environment.NewLine +
" 	BEGIN " + Environment.NewLine +
" 		SET @STRCONDITION=''; " + Environment.NewLine +
" 	END " + Environment.NewLine +
"  " + Environment.NewLine +
" IF (@OPERATOR_ROLE=0) " + Environment.NewLine +
" 	BEGIN " + Environment.NewLine +
" 		SET @STR=' SELECT TOP ' + cast(@TOPCOUNT  as nvarchar(20)) + ' COMPUTER_NAME AS COMPUTERNAME, GT.GROUP_NAME AS GROUPNAME ,SUM(DEVICE_PERMISSION) AS ALLOWED_ACCESS_COUNT,COUNT(DLT.COMPUTER_USER_ID)-SUM(DEVICE_PERMISSION) AS BLOCKED_ACCESS_COUNT FROM ' " + Environment.NewLine +
" 			+ ' DEVICE_LOG_TABLE DLT , GROUP_TOPN_VIEW_AP GV,  GROUP_TABLE GT ' " + Environment.NewLine +
" 			+ ' WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  AND GV.GROUP_ID = GT.GROUP_ID  AND DLT.DEVICE_TYPE<>'''' ' " + Environment.NewLine +
" 			+ @STRCONDITION; " + Environment.NewLine +
" 	END " + Environment.NewLine +
" ELSE IF(@OPERATOR_ROLE>0) " + Environment.NewLine +
" 	BEGIN " + Environment.NewLine +
" 		SET @STR=' SELECT TOP ' + cast(@TOPCOUNT  as nvarchar(20)) + ' COMPUTER_NAME AS COMPUTERNAME, GT.GROUP_NAME AS GROUPNAME,SUM(DEVICE_PERMISSION)  AS ALLOWED_ACCESS_COUNT ,COUNT(DLT.COMPUTER_USER_ID)-SUM(DEVICE_PERMISSION) AS BLOCKED_ACCESS_COUNT FROM ' " + Environment.NewLine +
" 			+ ' DEVICE_LOG_TABLE DLT , OPERATOR_GROUP_TABLE O,GROUP_TOPN_VIEW_AP GV,  GROUP_TABLE GT ' " + Environment.NewLine +
" 			+ ' WHERE DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND O.GROUP_ID=GV.GROUP_ID AND GT.GROUP_ID = GV.GROUP_ID AND O.OPERATOR_ID= '+cast(@OPERATOR_ID as nvarchar(20)) +' AND DLT.DEVICE_TYPE<>'''' ' " + Environment.NewLine +
" 			+ @STRCONDITION; " + Environment.NewLine +
" 	END " + Environment.NewLine +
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
" 	BEGIN " + Environment.NewLine +
" 		SET @STR = @STR + ' AND(' + @STRTIME + ')'; " + Environment.NewLine +
" 	END " + Environment.NewLine +
"  " + Environment.NewLine +
" SET @STR = @STR +' GROUP BY COMPUTER_NAME, GT.GROUP_NAME '; " + Environment.NewLine +
"  " + Environment.NewLine +
" IF (@INTSORT=0)/*SORT BY ALLOWED DEVICES*/ " + Environment.NewLine +
" 	BEGIN " + Environment.NewLine +
" 		SET @STR = @STR + ' ORDER BY ALLOWED_ACCESS_COUNT DESC '; " + Environment.NewLine +
" 	END " + Environment.NewLine +
" ELSE IF(@INTSORT=1)  /*SORT BY DENIED DEVICES*/ " + Environment.NewLine +
" 	BEGIN " + Environment.NewLine +
" 		SET @STR = @STR + ' ORDER BY BLOCKED_ACCESS_COUNT DESC '; " + Environment.NewLine +
" 	END " + Environment.NewLine +
" ELSE IF(@INTSORT=2)/*SORT BY COMPUTER_NAME*/ " + Environment.NewLine +
" 	BEGIN " + Environment.NewLine +
" 		SET @STR = @STR + ' ORDER BY COMPUTER_NAME DESC '; " + Environment.NewLine +
" 	END " + Environment.NewLine +
" EXECUTE (@STR); " + Environment.NewLine +
"  " + Environment.NewLine +
" END;  ";
             // In the script, ALLOWED_ACCESS_COUNT sums DEVICE_PERMISSION and BLOCKED_ACCESS_COUNT
             // is the row count minus that sum. Five rows with permissions 1,1,0,1,0 give 3
             // allowed and 2 blocked, which holds while the column carries only 0 or 1. The
             // weekday filters are built as in the device reports and ANDed in before GROUP BY.
             // @INTSORT 0, 1 and 2 order by allowed count, blocked count or computer name, each
             // descending. Any other value adds no ORDER BY, so which rows TOP returns is not
             // defined.
             return strProcedure;
         }


         /// <summary>
         /// Returns a CREATE script for a procedure that lists the ID, name and IP address of
         /// computers whose CONNECTION_STATUS is 1. Because it is CREATE rather than ALTER, running
         /// it when the procedure already exists fails.
         /// </summary>
         public string CREATE_SP_COMPUTER_GET_CONNECTED_NAMES()
         {
             string strProcedure = "";

             // The procedure takes no parameters, so every caller gets the whole list of connected
             // computers without any group or operator filtering.
             strProcedure = "CREATE PROCEDURE COMPUTER_GET_CONNECTED_NAMES  " + Environment.NewLine +
" AS " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"     SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME, CT.IP_ADDRESS FROM COMPUTER_TABLE CT " + Environment.NewLine +
"     WHERE CT.CONNECTION_STATUS = 1 " + Environment.NewLine +
" END ";
             return strProcedure;
         }

         // Update Query
         public string UPDATE_PROFILE_DETAILS_TABLE_AP_FILE_OPERATIONS_DEFAULTVALUES()
         {
             string strQuery = "";
             // Sets FILE_OPERATIONS to 6 on rows with REPORT_TYPE 0 and DETAIL_ID 1. The match
             // uses REPORT_TYPE as it stands when the statement runs. If the decrement below has
             // already run, it also hits a DETAIL_ID 1 row that was REPORT_TYPE 1 before.
             strQuery = "UPDATE PROFILE_DETAILS_TABLE_AP SET FILE_OPERATIONS = 6 WHERE REPORT_TYPE = 0 AND DETAIL_ID = 1 ";
             return strQuery;
         }

         public string UPDATE_PROFILE_DETAILS_TABLE_AP_FILE_OPERATIONS_VALUE()
         {
             string strQuery = "";
             // Sets FILE_OPERATIONS to 6 on every row with REPORT_TYPE 1. If the decrement below
             // has already run, these are the rows that started as REPORT_TYPE 2, not the original
             // type 1 rows.
             strQuery = "UPDATE PROFILE_DETAILS_TABLE_AP SET FILE_OPERATIONS = 6 WHERE REPORT_TYPE = 1 ";
             return strQuery;
         }

         public string UPDATE_PROFILE_DETAILS_TABLE_AP_REPORT_TYPE()
         {
             string strQuery = "";
             // Shifts every positive REPORT_TYPE down by one, so 1 becomes 0 and 2 becomes 1,
             // while rows already at 0 stay put. Afterwards, rows of old types 0 and 1 share the
             // value 0 and can no longer be told apart by REPORT_TYPE. Nothing stops it from
             // running twice, and a second run lowers the values again, so an original 2 ends at
             // 0.
             strQuery = " UPDATE PROFILE_DETAILS_TABLE_AP SET REPORT_TYPE = (REPORT_TYPE - 1) WHERE REPORT_TYPE > 0 ";
             return strQuery;
         }

    }
}
