/*
 * Supplies the text of a T-SQL CREATE PROCEDURE statement for TEL_GRAPH_APPL_GET_USERMODE_BR; the
 * C# method only assembles and returns the string and does not run it. The procedure chooses a log
 * source from the idle-time status, builds an optional exclusion clause and a weekday clause, then
 * loops over the users matched by a caller-supplied filter. For each user it finds the top N
 * applications by summed active period, then gathers hourly detail rows for just those
 * applications into a table variable. That table comes back as one result set after the user loop
 * ends, so it is empty when no user or no application matches.
 */
using System;
using System.DirectoryServices;
using System.Windows.Forms;


namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_4_0
    {

        public string CREATE_TEL_GRAPH_APPL_GET_USERMODE_BR()
        {
            // @IDLE_TIME_STATUS 2 reads APP_LOG_TABLE_CURR, 3 reads APP_LOG_TABLE, and any other
            // value APP_LOG_TABLE_VIEW, each aliased ALTV so the later queries need no change. The
            // exclusion clause is added only when SETTINGS_TABLE enables it and EX_APP_TABLE has
            // rows; it drops any app whose uppercased name contains an excluded name. In each
            // weekday fragment every '=n' becomes '=n+1' (Sunday's '=0' becomes '=1'), then
            // non-empty fragments are wrapped and OR-joined: Monday and Friday alone give '
            // AND((mon) OR (fri))'. An empty or NULL fragment is skipped, and with none left
            // @STRTIME is a single space.
            string strQry = " CREATE PROCEDURE [dbo].[TEL_GRAPH_APPL_GET_USERMODE_BR] " + Environment.NewLine +
                             "   @STRCONDITION1 VARCHAR(max), " + Environment.NewLine +
                             "   @STRCONDITION2 VARCHAR(max), " + Environment.NewLine +
                             "   @STRDATECONDITION VARCHAR(200), " + Environment.NewLine +
                             "   @TOPCOUNT INTEGER, " + Environment.NewLine +
                             "   @STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                             "   @STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                             "   @STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                             "   @STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
                             "   @STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                             "   @STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                             "   @STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
                             "   @IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
                             "   @DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
                             "   @IDLE_TIME INTEGER " + Environment.NewLine +
                             " AS " + Environment.NewLine +
                             " DECLARE  @USERID INTEGER; " + Environment.NewLine +
                             " DECLARE  @STR NVARCHAR(MAX); " + Environment.NewLine +
                             " DECLARE  @STRACTIVETIME VARCHAR(MAX); " + Environment.NewLine +
                             " DECLARE  @STRTIME VARCHAR(MAX); " + Environment.NewLine +
                             " DECLARE  @STRTIMEA VARCHAR(MAX); " + Environment.NewLine +
                             " DECLARE  @ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
                             " DECLARE  @APP_COUNT INTEGER; " + Environment.NewLine +
                             " DECLARE  @EXCLAPPS VARCHAR(100); " + Environment.NewLine +
                             " DECLARE  @STREXCLAPPS VARCHAR(MAX); " + Environment.NewLine +
                             " DECLARE  @REPORTPERIOD VARCHAR(200); " + Environment.NewLine +
                             " DECLARE  @REPORTPERIOD1 VARCHAR(200); " + Environment.NewLine +
                             " DECLARE  @TEMP INTEGER; " + Environment.NewLine +

                             " DECLARE  @SUMACTPERIOD INTEGER; " + Environment.NewLine +
                             " DECLARE  @TOPAPPNAME VARCHAR(100); " + Environment.NewLine +
                             " DECLARE  @TOPAPPACTIVETIME INTEGER; " + Environment.NewLine +
                             " DECLARE  @STRTOPAPPNAME VARCHAR(MAX); " + Environment.NewLine +
                             " DECLARE  @STRTOPAPPNAME1 VARCHAR(MAX); " + Environment.NewLine +
                             " DECLARE  @STRTOPNQUERY NVARCHAR(MAX); " + Environment.NewLine +
                             " DECLARE  @STREXCLUDE VARCHAR(1000); " + Environment.NewLine +
                             " DECLARE  @STRPROPERTXT VARCHAR(MAX); " + Environment.NewLine +
                             " DECLARE @USERGROUPNAME VARCHAR(100); " + Environment.NewLine +
                             " DECLARE @USERNAME VARCHAR(192); " + Environment.NewLine +
                             " DECLARE @COMPUTERNAME VARCHAR(200); " + Environment.NewLine +
                             " DECLARE @COMPUTERALIAS VARCHAR(200); " + Environment.NewLine +
                             " DECLARE @APPLDATE DATE;  " + Environment.NewLine +
                             " DECLARE @APPLHOUR TIME;  " + Environment.NewLine +
                             " DECLARE @APPLNAME VARCHAR(1000); " + Environment.NewLine +
                             " DECLARE @APPLDESC VARCHAR(1000);  " + Environment.NewLine +
                             " DECLARE @ACTIVETIME BIGINT; " + Environment.NewLine +
                             " DECLARE @TB1 TABLE( USERGROUPNAME VARCHAR(100), USERNAME VARCHAR(200), COMPUTERNAME VARCHAR(200), COMPUTERALIAS VARCHAR(200), USERID INTEGER, APPLDATE DATE, APPLHOUR TIME, APPLNAME VARCHAR(1000),  " + Environment.NewLine +
                             "                    APPLDESC VARCHAR(1000), ACTIVETIME BIGINT); " + Environment.NewLine +
                             " BEGIN    " + Environment.NewLine +
                             "         SET @STR='';    " + Environment.NewLine +
                             "         SET @STRACTIVETIME='';    " + Environment.NewLine +
                             "         SET @APP_COUNT = 0;    " + Environment.NewLine +
                             "         SET @ENABLE_EXCLUDE_LST = 0;    " + Environment.NewLine +
                             "         SET @STRTIME = '';    " + Environment.NewLine +
                             "         SET @REPORTPERIOD='APP_LOG_TABLE_VIEW ALTV';      " + Environment.NewLine +
                             "         SET @STRTOPNQUERY= '';     " + Environment.NewLine +
                             "         SET @STRTOPAPPNAME='';   " + Environment.NewLine +
                             "         SET @STRTOPAPPNAME1='';  " + Environment.NewLine +
                             "         SET @TOPAPPACTIVETIME=0;    " + Environment.NewLine +
                             "         SET @TOPAPPNAME='';  " + Environment.NewLine +
                             "         SET @STREXCLUDE='';  " + Environment.NewLine +
                             "         SET @STRPROPERTXT='';  " + Environment.NewLine +
                             "          /*REPORTING PERIOD CHECK*/   " + Environment.NewLine +
                             "         IF(@IDLE_TIME_STATUS=2)   /*TODAY*/   " + Environment.NewLine +
                             "           BEGIN   " + Environment.NewLine +
                             "              SET @REPORTPERIOD='APP_LOG_TABLE_CURR ALTV';   " + Environment.NewLine +
                             "           END   " + Environment.NewLine +
                             "         ELSE IF(@IDLE_TIME_STATUS=3)  /*YESTERDAY*/   " + Environment.NewLine +
                             "           BEGIN   " + Environment.NewLine +
                             "              SET @REPORTPERIOD='APP_LOG_TABLE ALTV';   " + Environment.NewLine +
                             "           END    " + Environment.NewLine +
                             "         /* EXCLUDE LIST */    " + Environment.NewLine +
                             "         SELECT @APP_COUNT=COUNT(*) FROM EX_APP_TABLE;    " + Environment.NewLine +
                             "         SELECT @ENABLE_EXCLUDE_LST=ENABLE_APP_EXCLUDE_LIST FROM SETTINGS_TABLE;    " + Environment.NewLine +
                             "         IF (@ENABLE_EXCLUDE_LST = 0)     " + Environment.NewLine +
                             "           BEGIN    " + Environment.NewLine +
                             "                SET @APP_COUNT = 0;    " + Environment.NewLine +
                             "           END    " + Environment.NewLine +
                             "         IF (LEN(@STRDATECONDITION)<1 OR @STRDATECONDITION IS NULL)   " + Environment.NewLine +
                             "           BEGIN  " + Environment.NewLine +
                             "              SET @STRDATECONDITION='';  " + Environment.NewLine +
                             "           END  " + Environment.NewLine +
                             " SET @STRMONDAY=REPLACE(@STRMONDAY,'=1','=2'); SET @STRTIME =CASE WHEN @STRMONDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRMONDAY + ')' ELSE @STRTIME + '(' + @STRMONDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                             "         SET @STRTUESDAY=REPLACE(@STRTUESDAY,'=2','=3'); SET @STRTIME =CASE WHEN @STRTUESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTUESDAY + ')' ELSE @STRTIME + '(' + @STRTUESDAY+ ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                             "         SET @STRWEDNESDAY=REPLACE(@STRWEDNESDAY,'=3','=4'); SET @STRTIME =CASE WHEN @STRWEDNESDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRWEDNESDAY+ ')' ELSE @STRTIME + '(' + @STRWEDNESDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                             "         SET @STRTHURSDAY=REPLACE(@STRTHURSDAY,'=4','=5'); SET @STRTIME =CASE WHEN @STRTHURSDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRTHURSDAY + ')' ELSE @STRTIME + '(' + @STRTHURSDAY + ')' END ELSE @STRTIME END;    " + Environment.NewLine +
                             "         SET @STRFRIDAY=REPLACE(@STRFRIDAY,'=5','=6'); SET @STRTIME =CASE WHEN @STRFRIDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRFRIDAY + ')' ELSE @STRTIME + '(' + @STRFRIDAY + ')' END ELSE @STRTIME END;   " + Environment.NewLine +
                             "         SET @STRSATURDAY=REPLACE(@STRSATURDAY,'=6','=7'); SET @STRTIME =CASE WHEN @STRSATURDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSATURDAY + ')' ELSE @STRTIME + '(' + @STRSATURDAY + ')' END ELSE @STRTIME END;  " + Environment.NewLine +
                             "         SET @STRSUNDAY=REPLACE(@STRSUNDAY,'=0','=1');  SET @STRTIME =CASE WHEN @STRSUNDAY <> '' THEN CASE WHEN @STRTIME <> '' THEN @STRTIME + ' OR ' + '(' + @STRSUNDAY + ')' ELSE @STRTIME + '(' + @STRSUNDAY + ')' END ELSE @STRTIME END;    " + Environment.NewLine +
                             "         IF (@APP_COUNT > 0)     " + Environment.NewLine +
                             "          BEGIN    " + Environment.NewLine +
                             "             SET @STREXCLUDE = ' AND (SELECT COUNT(*) FROM EX_APP_TABLE WHERE UPPER(AMT.APP_NAME) LIKE ''%'' + UPPER(EX_APP_NAME) + ''%'') = 0';    " + Environment.NewLine +
                             "          END   " + Environment.NewLine +
                             "         IF (@STRTIME<>'')   " + Environment.NewLine +
                             " 			 BEGIN  " + Environment.NewLine +
                             " 				SET @STRTIME=' AND(' + @STRTIME + ')';  " + Environment.NewLine +
                             " 			 END  " + Environment.NewLine +
                             "          ELSE  " + Environment.NewLine +
                             " 			 BEGIN  " + Environment.NewLine +
                             " 				SET @STRTIME=' ';  " + Environment.NewLine +
                             " 			 END     " + Environment.NewLine +
                             "           SET @STR = ' DECLARE  CURTRANS CURSOR FOR SELECT  USER_ID '  " + Environment.NewLine +
                             "  	                  + ' FROM GROUP_USER_VIEW_BR GV WHERE GV.COMPUTER_USER_ID >0  ' + @STRCONDITION1  " + Environment.NewLine +
                             "                       + ' ORDER BY 1';  " + Environment.NewLine +
                             "         EXECUTE(@STR) " + Environment.NewLine +
                             "         OPEN CURTRANS " + Environment.NewLine +
                             " 			FETCH NEXT FROM CURTRANS INTO  @USERID  " + Environment.NewLine +
                             "           WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
                             " 				BEGIN " + Environment.NewLine +
                             " 					 SET @STRTOPAPPNAME='';  " + Environment.NewLine +
                             " 					 SET @STRTOPAPPNAME1= '';  " + Environment.NewLine +
                             " 					  SET @STRTOPNQUERY= ' DECLARE  CURTRANS1 CURSOR FOR SELECT TOP '+ CAST(@TOPCOUNT AS NVARCHAR(10))+' UPPER(AMT.APP_NAME), SUM(ALTV.ACTIVE_PERIOD) AS SUMACTPERIOD '   " + Environment.NewLine +
                             " 										   + ' FROM GROUP_USER_VIEW_BR GV JOIN '+ @REPORTPERIOD +' ON (ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID) JOIN APP_MASTER_TABLE AMT ON AMT.APP_ID= ALTV.APP_MASTER_ID AND (ALTV.BLOCKED_STATUS <>1)'  " + Environment.NewLine +
                             " 										   + @STRCONDITION2 + ' AND GV.USER_ID = ' + CAST(@USERID AS NVARCHAR(10)) + @STRDATECONDITION + @STRTIME + @STREXCLUDE  " + Environment.NewLine +
                             " 										   + ' GROUP BY AMT.APP_NAME ORDER BY SUMACTPERIOD DESC';   " + Environment.NewLine +
                             "                          EXECUTE(@STRTOPNQUERY); " + Environment.NewLine +
                             " 					    OPEN CURTRANS1 " + Environment.NewLine +
                             " 						FETCH NEXT FROM CURTRANS1 INTO	@TOPAPPNAME, @TOPAPPACTIVETIME  " + Environment.NewLine +
                             " 						 WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
                             " 							 BEGIN " + Environment.NewLine +
                             " 								   SET @STRTOPAPPNAME=''''+REPLACE(@TOPAPPNAME,'''','''''')+'''';  " + Environment.NewLine +
                             "                                    SET @STRTOPAPPNAME1= @STRTOPAPPNAME+','+ @STRTOPAPPNAME1;    " + Environment.NewLine +
                             " 								FETCH NEXT FROM CURTRANS1 INTO 	@TOPAPPNAME,@TOPAPPACTIVETIME  " + Environment.NewLine +
                             " 							 END " + Environment.NewLine +
                             " 							 CLOSE CURTRANS1 " + Environment.NewLine +
                             " 							 DEALLOCATE CURTRANS1 " + Environment.NewLine +
                             " 						IF(@STRTOPAPPNAME1<>'')   " + Environment.NewLine +
                             " 							BEGIN  " + Environment.NewLine +
                             " 							  SET @STRTOPAPPNAME1=LEFT(@STRTOPAPPNAME1,LEN(@STRTOPAPPNAME1)-1);   " + Environment.NewLine +
                             "                               SET @STRPROPERTXT=@STRTOPAPPNAME1;  " + Environment.NewLine +
                             " 							  SET @STRACTIVETIME = ' DECLARE CURTRANS2 CURSOR FOR SELECT GROUP_NAME AS USERGROUPNAME, USER_NAME AS USERNAME,COMPUTER_NAME AS COMPUTERNAME, COMPUTER_ALIAS AS COMPUTERALIAS, ALTV.APP_DATE AS APPLDATE, ALTV.APP_HOUR AS APPLHOUR,AMT.APP_NAME AS APPLNAME,AMT.APP_DESC AS APPLDESC,SUM(ALTV.ACTIVE_PERIOD) AS ACTIVETIME '                    " + Environment.NewLine +
                             " 														   + ' FROM GROUP_USER_VIEW_BR GV JOIN '+ @REPORTPERIOD +' ON (ALTV.COMP_USER_ID=GV.COMPUTER_USER_ID) JOIN APP_MASTER_TABLE AMT ON AMT.APP_ID= ALTV.APP_MASTER_ID '  " + Environment.NewLine +
                             " 														   + ' WHERE UPPER(AMT.APP_NAME) IN ('+ @STRPROPERTXT+') '  " + Environment.NewLine +
                             " 														   + @STRCONDITION2 + ' AND GV.USER_ID = ' + CAST(@USERID AS NVARCHAR(10))   " + Environment.NewLine +
                             " 														   + @STRDATECONDITION + @STRTIME;   " + Environment.NewLine +
                             "                               SET @STRACTIVETIME = @STRACTIVETIME + 'GROUP BY GROUP_NAME, USER_NAME,COMPUTER_NAME, COMPUTER_ALIAS, ALTV.APP_DATE, ALTV.APP_HOUR,AMT.APP_NAME,AMT.APP_DESC ORDER BY ACTIVETIME DESC ' ;    " + Environment.NewLine +
                             "       	                            EXECUTE (@STRACTIVETIME) " + Environment.NewLine +
                             " 									OPEN CURTRANS2 " + Environment.NewLine +
                             " 									FETCH NEXT FROM CURTRANS2 INTO @USERGROUPNAME, @USERNAME, @COMPUTERNAME, @COMPUTERALIAS, @APPLDATE, @APPLHOUR, @APPLNAME , @APPLDESC,  @ACTIVETIME " + Environment.NewLine +
                             "								WHILE(@@FETCH_STATUS<>-1) " + Environment.NewLine +
                             " 									BEGIN " + Environment.NewLine +
                             " 										INSERT INTO @TB1 VALUES( @USERGROUPNAME, @USERNAME, @COMPUTERNAME,@COMPUTERALIAS, @USERID, @APPLDATE, @APPLHOUR, @APPLNAME , @APPLDESC,  @ACTIVETIME); " + Environment.NewLine +
                             " 										FETCH NEXT FROM CURTRANS2 INTO @USERGROUPNAME, @USERNAME, @COMPUTERNAME, @COMPUTERALIAS, @APPLDATE, @APPLHOUR, @APPLNAME , @APPLDESC,  @ACTIVETIME " + Environment.NewLine +
                             " 									END " + Environment.NewLine +
                             " 									CLOSE CURTRANS2 " + Environment.NewLine +
                             " 									DEALLOCATE CURTRANS2 " + Environment.NewLine +
                             " 							END " + Environment.NewLine +
                             " 							FETCH NEXT FROM CURTRANS INTO @USERID  " + Environment.NewLine +
                             " 				END		 " + Environment.NewLine +
                             " 				 CLOSE CURTRANS " + Environment.NewLine +
                             " 				 DEALLOCATE CURTRANS   " + Environment.NewLine +
                             " 				 SELECT * FROM  @TB1;     " + Environment.NewLine +
                             "      END; "
                            ;
            // The outer cursor is declared inside EXECUTE yet opened afterwards, which works only
            // when a cursor stays visible beyond that batch, as with global cursor scope; the two
            // inner cursors are declared the same way. Per user, the top-N query skips rows with
            // BLOCKED_STATUS 1 and builds a quoted list by prepending each name with its quotes
            // doubled: fetching EXCEL then O'NE gives 'O''NE','EXCEL', before LEFT trims the
            // trailing comma. A user with no such apps, as with @TOPCOUNT 0, adds nothing. Detail
            // rows, summed per group, user, computer, alias, date, hour and app, are copied into
            // @TB1 along with the user id.
            return strQry;
        }
    }
}
