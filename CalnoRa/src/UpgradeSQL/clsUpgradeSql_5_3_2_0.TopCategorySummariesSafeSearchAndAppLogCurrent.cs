/*
 * Builds, as plain strings, the T-SQL ALTER PROCEDURE scripts for four stored procedures. Two are
 * reports listing each computer's or each user's top categories by summed active time, one looks
 * up a group's SAFE_SEARCH value, and one records an application's active time per user, date and
 * hour. Each method only concatenates the script text, with Environment.NewLine between lines, and
 * returns it; no method here opens a connection or runs SQL. The methods share no state and can be
 * called in any order. Each script uses ALTER, so the procedure must already exist in the
 * database.
 */
using System;
using System.Data.SqlTypes;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_2_0
    {
        public string ALTER_TOPN_CATEGORY_PC_SUMMARY()
        {
            // The two SET statements must stay in this order. The first builds the per-computer
            // inner query, which refers to COMPUTERID.COMPUTER_ID, and the second wraps that text
            // in a CROSS APPLY over the COMPUTERID CTE that supplies the alias.
            // @CATEGORY_CONDITION is pasted between the join's ON clause and ' AND
            // ET.COMPUTERID=...', so it must be empty or end where another AND predicate can
            // follow, such as a WHERE clause. A NULL condition makes the whole concatenation NULL
            // under the default CONCAT_NULL_YIELDS_NULL setting. ORDER BY 3 DESC ranks by
            // SUM(ET.ACTIVETIME), which decides what TOP keeps.
            string getFunRet = "" +
                " ALTER PROCEDURE [dbo].[TOPN_CATEGORY_PC_SUMMARY] " + Environment.NewLine +
                "  " + Environment.NewLine +
                " @TOPN INTEGER, " + Environment.NewLine +
                " @SORTBY SMALLINT, " + Environment.NewLine +
                " @SORTORDER VARCHAR(5), " + Environment.NewLine +
                " @CATEGORY_CONDITION VARCHAR(MAX) " + Environment.NewLine +
                "  " + Environment.NewLine +
                " AS " + Environment.NewLine +
                " DECLARE @STR VARCHAR(max); " + Environment.NewLine +
                " DECLARE @STRTOPNCATEGORY VARCHAR(max); " + Environment.NewLine +
                " DECLARE @COMPUTERID INTEGER; " + Environment.NewLine +
                " DECLARE @COMPUTERUSERID INTEGER; " + Environment.NewLine +
                "  " + Environment.NewLine +
                " DECLARE @COMPUTERGROUPNAME VARCHAR(100); " + Environment.NewLine +
                " DECLARE @COMPUTERALIAS VARCHAR(300); " + Environment.NewLine +
                " DECLARE @COMPUTERNAME VARCHAR(300); " + Environment.NewLine +
                " DECLARE @CATEGORYNAME VARCHAR(56); " + Environment.NewLine +
                " DECLARE @UPPERCATEGORYNAME VARCHAR(56); " + Environment.NewLine +
                " DECLARE @ACTIVETIME BIGINT; " + Environment.NewLine +
                " DECLARE @TOTALTIME BIGINT; " + Environment.NewLine +
                " BEGIN " + Environment.NewLine +
                "  " + Environment.NewLine +
                " SET @STRTOPNCATEGORY= 'SELECT G.CUSTOM_NAME AS CATEGORYNAME, G.UPPERCATNAME AS UPPERCATEGORYNAME, G.ACTTIME AS ACTIVETIME, G.SESSIONTIME AS TOTALTIME FROM " +
                        "( SELECT TOP ' + CAST(@TOPN AS NVARCHAR(10)) + ' CT.CUSTOM_NAME,UPPER(CT.CUSTOM_NAME) AS UPPERCATNAME,SUM(ET.ACTIVETIME) AS ACTTIME, ' " + Environment.NewLine +
                " + ' SUM(ET.TOTALTIME) AS SESSIONTIME FROM CATEGORY_TABLE CT JOIN TEMPTOPNCATEGORY ET ON CT.CATEGORY_ID=ET.CATEGORYIDS ' +@CATEGORY_CONDITION " + Environment.NewLine +
                " + ' AND ET.COMPUTERID= COMPUTERID.COMPUTER_ID ' " + Environment.NewLine +
                " + ' GROUP BY CT.CUSTOM_NAME, UPPER(CT.CUSTOM_NAME) ORDER BY 3 DESC ) G GROUP BY G.CUSTOM_NAME,G.UPPERCATNAME,G.ACTTIME,G.SESSIONTIME '; " + Environment.NewLine +
                "  " + Environment.NewLine +
                " SET @STRTOPNCATEGORY= 'WITH COMPUTERID AS (SELECT DISTINCT(ET.COMPUTERID) AS COMPUTER_ID " +
                ",ET.GROUPNAME AS COMPUTERGROUPNAME, ET.COMPUTERNAME AS COMPUTERNAME, ET.COMPUTERALIAS AS COMPUTERALIAS FROM TEMPTOPNCATEGORY ET) SELECT * " +
                "FROM COMPUTERID " +
                "CROSS APPLY ( ' + " +
                "@STRTOPNCATEGORY + ') STRTOPNCATEGORY ORDER BY ' + CAST(@SORTBY AS NVARCHAR(10)) +' ' + CAST(@SORTORDER AS NVARCHAR(10)); " + Environment.NewLine +
                 "  " + Environment.NewLine +
                " EXECUTE(@STRTOPNCATEGORY); " + Environment.NewLine +
                "  " + Environment.NewLine +
                " END; ";
            // The CTE's DISTINCT applies to the whole row of id, group, name and alias. A computer
            // recorded under two group names therefore yields two CTE rows, and its top categories
            // appear once for each. Computers with no category rows passing the condition drop
            // out, because CROSS APPLY removes outer rows whose inner query returns nothing.
            return getFunRet;
        }

        public string ALTER_TOPN_CATEGORY_USER_SUMMARY()
        {
            // Built the same way as the computer report. The first SET forms the TOP @TOPN query
            // per user, correlated through USERID.USER_ID, and the second wraps it in CROSS APPLY
            // over the USERID CTE before EXECUTE runs it. @CATEGORY_CONDITION again sits right
            // after the join's ON clause and before ' AND ET.COMPUTERID=...', so it must be empty
            // or leave room for an AND. Example: @TOPN = 3 returns at most three category rows per
            // user, those with the largest SUM(ET.ACTIVETIME) through ORDER BY 3 DESC. A user with
            // only one category returns one row.
            string getFunRet = "" +
                " ALTER PROCEDURE [dbo].[TOPN_CATEGORY_USER_SUMMARY] " + Environment.NewLine +
                "  " + Environment.NewLine +
                " @TOPN INTEGER, " + Environment.NewLine +
                " @SORTBY SMALLINT, " + Environment.NewLine +
                " @SORTORDER VARCHAR(5), " + Environment.NewLine +
                " @CATEGORY_CONDITION VARCHAR(MAX) " + Environment.NewLine +
                "  " + Environment.NewLine +
                " AS " + Environment.NewLine +
                " DECLARE @STR VARCHAR(max); " + Environment.NewLine +
                " DECLARE @STRTOPNCATEGORY VARCHAR(max); " + Environment.NewLine +
                " DECLARE @USERID INTEGER; " + Environment.NewLine +
                " DECLARE @COMPUTERUSERID INTEGER; " + Environment.NewLine +
                " DECLARE @USERGROUPNAME VARCHAR(100); " + Environment.NewLine +
                " DECLARE @USERNAME VARCHAR(300); " + Environment.NewLine +
                " DECLARE @CATEGORYNAME VARCHAR(56); " + Environment.NewLine +
                " DECLARE @UPPERCATEGORYNAME VARCHAR(56); " + Environment.NewLine +
                " DECLARE @ACTIVETIME BIGINT; " + Environment.NewLine +
                " DECLARE @TOTALTIME BIGINT; " + Environment.NewLine +
                "  " + Environment.NewLine +
                " BEGIN " + Environment.NewLine +
                "  " + Environment.NewLine +
                " SET @STRTOPNCATEGORY= 'SELECT G.CATEGORYNAME, G.UPPERCATEGORYNAME, G.ACTIVETIME, G.TOTALTIME" +
                " FROM ( SELECT TOP ' + CAST(@TOPN AS NVARCHAR(10)) + ' CT.CUSTOM_NAME AS CATEGORYNAME,UPPER(CT.CUSTOM_NAME) AS UPPERCATEGORYNAME, SUM(ET.ACTIVETIME) AS ACTIVETIME, ' " + Environment.NewLine +
                " + ' SUM(ET.TOTALTIME) AS TOTALTIME FROM CATEGORY_TABLE CT JOIN TEMPTOPNCATEGORY ET ON CT.CATEGORY_ID=ET.CATEGORYIDS '+@CATEGORY_CONDITION  " + Environment.NewLine +
                "  " + Environment.NewLine +
                " + ' AND ET.COMPUTERID= USERID.USER_ID ' " + Environment.NewLine +
                " + ' GROUP BY CT.CUSTOM_NAME ,UPPER(CT.CUSTOM_NAME) ORDER BY 3 DESC ) G GROUP BY G.CATEGORYNAME,G.UPPERCATEGORYNAME" +
                ", G.ACTIVETIME, G.TOTALTIME '; " + Environment.NewLine +
                "  " + Environment.NewLine +
                " SET @STRTOPNCATEGORY= 'WITH " +
                "USERID AS ( SELECT DISTINCT(ET.COMPUTERID) AS USER_ID, ET.GROUPNAME AS " +
                "USERGROUPNAME, ET.USERNAME AS USERNAME FROM TEMPTOPNCATEGORY ET) " +
                "SELECT * FROM USERID " +
                " CROSS APPLY( ' " + Environment.NewLine +
                " + @STRTOPNCATEGORY + ') " +
                "STRTOPNCATEGORY ORDER BY ' " +
                "+ CAST(@SORTBY AS NVARCHAR(10)) +' ' + CAST(@SORTORDER AS NVARCHAR(10)); " + Environment.NewLine +
                "  " + Environment.NewLine +
                " EXECUTE(@STRTOPNCATEGORY); " + Environment.NewLine +
                "  " + Environment.NewLine +
                " END; ";
            // In both reports @SORTORDER is pasted after the ordinal as it is. 'ASC' or 'DESC'
            // picks the direction, and an empty string leaves SQL Server's default ascending
            // order. Any other word, or an @SORTBY larger than the column count, makes the built
            // statement fail when EXECUTE runs it.
            return getFunRet;
        }

        public string SP_GROUP_GET_SAFE_SEARCH()
        {
            // The procedure answers with a result set, not an output parameter. It returns one row
            // per matching GROUP_SETTINGS_TABLE row, and an empty set when the group has no
            // settings row.
            string getFunRet = ""+
    " ALTER PROCEDURE [dbo].[GROUP_GET_SAFE_SEARCH]   " + Environment.NewLine +
    "    @GROUP_ID INTEGER  " + Environment.NewLine +
    "  AS   " + Environment.NewLine +
    "  BEGIN   " + Environment.NewLine +
    "    /* Procedure body */   " + Environment.NewLine +
    "    SELECT SAFE_SEARCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=@GROUP_ID; " + Environment.NewLine +
    "  END;\t ";
            return getFunRet;
        }
        public string ALTER_SP_PUT_APP_LOG_TABLE_CURR()
        {
            // Exclusion runs only when ENABLE_UPLOAD_APPLICATIONS reads 0, or when SETTINGS_TABLE
            // is empty and the preset 0 stays. An entry matches when its EX_APP_NAME appears
            // anywhere in @APP_NAME, ignoring case, so an entry 'chat' excludes 'MyChatApp.exe'.
            // @GETCOUNT is counted before the APP_LOG_TABLE branch, so the final insert-or-update
            // choice reflects APP_LOG_TABLE_CURR as it was before any rows moved. When a row for
            // this app and hour exists, only that row leaves APP_LOG_TABLE. Otherwise the cursor
            // copies and deletes every APP_LOG_TABLE row for the user and date.
            string getFunRet = "" +
    " ALTER PROCEDURE [dbo].[PUT_APP_LOG_TABLE_CURR] " + Environment.NewLine +
    "   @CUID INTEGER, " + Environment.NewLine +
    "   @APP_NAME VARCHAR(2000), " + Environment.NewLine +
    "   @APP_DESC VARCHAR(2000), " + Environment.NewLine +
    "   @APP_DATE DATE, " + Environment.NewLine +
    "   @APP_HOUR TIME, " + Environment.NewLine +
    "   @ACTIVE_PERIOD INTEGER, " + Environment.NewLine +
    "   @BLOCKED_STATUS SMALLINT, " + Environment.NewLine +
    "   @ISALIVE SMALLINT " + Environment.NewLine +
    " AS " + Environment.NewLine +

    " DECLARE  @GETCOUNT INTEGER = '0'; " + Environment.NewLine +
    " DECLARE  @ACTIVE_TIME BIGINT = '0'; " + Environment.NewLine +
    " DECLARE  @SUM_ACTIVE_TIME BIGINT; " + Environment.NewLine +
    " DECLARE  @APP_ENABLE_EXCLUDE SMALLINT; " + Environment.NewLine +
    " DECLARE  @APP_EXCLUDED BIGINT; " + Environment.NewLine +
    " DECLARE  @COUNT_IN_APPLOG INTEGER = '0'; " + Environment.NewLine +
    " DECLARE  @APPLOG_ID BIGINT = '0'; " + Environment.NewLine +
    " DECLARE  @APPLOG_ACTIVETIME BIGINT = '0'; " + Environment.NewLine +
    " DECLARE  @APPLOG_SUM_ACTIVETIME BIGINT = '0'; " + Environment.NewLine +
    " DECLARE  @APPLOG_CURR_ACTIVETIME BIGINT = '0'; " + Environment.NewLine +
    " DECLARE  @APPLOG_COUNT BIGINT = '0'; " + Environment.NewLine +
    " DECLARE  @APP_LOG_ID BIGINT = '0'; " + Environment.NewLine +
    " DECLARE  @APP_LOG_HOUR TIME; " + Environment.NewLine +
    " DECLARE  @APP_LOG_ACTIVE_PERIOD BIGINT; " + Environment.NewLine +
    " DECLARE  @APP_LOG_CUID BIGINT; " + Environment.NewLine +
    " DECLARE  @APP_LOG_BLOCKEDSTATUS SMALLINT; " + Environment.NewLine +
    " DECLARE  @APP_LOG_NAME VARCHAR(2000); " + Environment.NewLine +
    " DECLARE  @APP_LOG_DESC VARCHAR(2000); " + Environment.NewLine +
    " DECLARE  @APP_LOG_COUNT INTEGER; " + Environment.NewLine +
    " DECLARE  @APP_LOG_ACTIVETIME BIGINT; " + Environment.NewLine +
    " DECLARE @APP_MASTER_ID BIGINT; " + Environment.NewLine +
    " DECLARE @_APP_MASTER_ID BIGINT; " + Environment.NewLine +
    "  " + Environment.NewLine +
    " BEGIN    " + Environment.NewLine +
    "      " + Environment.NewLine +
    "    SET @APP_ENABLE_EXCLUDE = 0;   " + Environment.NewLine +
    "    SET @APP_EXCLUDED = 0;   " + Environment.NewLine +
    "          " + Environment.NewLine +
    "       SELECT @APP_ENABLE_EXCLUDE=SETTINGS_TABLE.ENABLE_UPLOAD_APPLICATIONS FROM SETTINGS_TABLE ;   " + Environment.NewLine +
    "          " + Environment.NewLine +
    "       IF(@APP_ENABLE_EXCLUDE = 0)    " + Environment.NewLine +
    "    	BEGIN   " + Environment.NewLine +
    "        	/**CHECK FROM EXCLUDE TABLE IF APPLICATION EXISTS THEN RETURN APP_ID*/   " + Environment.NewLine +
    "            SELECT @APP_EXCLUDED=EX_APP_TABLE.EX_APP_ID FROM EX_APP_TABLE  WHERE UPPER(@APP_NAME) LIKE '%'+ UPPER(EX_APP_TABLE.EX_APP_NAME) +'%'  " + Environment.NewLine +
    "               " + Environment.NewLine +
    "        END   " + Environment.NewLine +
    "          " + Environment.NewLine +
    "     IF(@APP_EXCLUDED = 0)  /*APPLICATION DOES NOT EXISTS IN EXCLUDE TABLE. INSERT/UPDATE IN APP_LOG_TABLE*/   " + Environment.NewLine +
    "      BEGIN   " + Environment.NewLine +
    "          " + Environment.NewLine +
    "          SELECT @GETCOUNT=COUNT(*) FROM APP_LOG_TABLE_CURR ALTC  " + Environment.NewLine +
    " 			INNER JOIN APP_MASTER_TABLE AMT ON AMT.APP_ID=ALTC.APP_MASTER_ID  " + Environment.NewLine +
    "		WHERE  ALTC.COMP_USER_ID = @CUID AND UPPER(AMT.APP_NAME) = UPPER(@APP_NAME) AND UPPER(AMT.APP_DESC) = UPPER(@APP_DESC) AND  " + Environment.NewLine +
    " 			ALTC.APP_DATE = @APP_DATE AND ALTC.APP_HOUR = @APP_HOUR  ;    " + Environment.NewLine +
    "      " + Environment.NewLine +
    "         SELECT @APPLOG_COUNT=COUNT(*) FROM APP_LOG_TABLE ALT WHERE ALT.COMP_USER_ID = @CUID AND ALT.APP_DATE = @APP_DATE;  " + Environment.NewLine +
    "               " + Environment.NewLine +
    "         /*---------------READ THIS BEFORE CHANGING THE QUERY -----------------------------------------------------------------  " + Environment.NewLine +
    "         * THIS QUERY IS TO CHECK RECORD EXISTS IN APP_LOG TABLE BEFORE INSERTING IN APP_LOG_CURR. THIS IS DONE TO AVOID DUPLICATION   " + Environment.NewLine +
    "         * OF APPLICATION NAME AND RECORDS DURING DATE MISMATCH BETWEEN CLIENT & SERVER SCENARIO.  " + Environment.NewLine +
    "         *   " + Environment.NewLine +
    "         * CHECK IN APP_LOG TABLE WHETHER RECORD EXISTS FOR THAT COMPUTER_USER_ID ON THAT PARTICULAR DATE.  " + Environment.NewLine +
    "         *   IF RECORD EXISTS THEN CHECK ACTIVE TIME FOR THAT PARTICULAR APPLICATION ON AT PARTICULAR HOUR EXISTS OR NOT.  " + Environment.NewLine +
    "         *		IF ACTIVE TIME EXISTS FOR THAT APPLICATION ON THAT HOUR THEN DO SUM OF ACTIVE WITH PASSED ACTIVE TIME.  " + Environment.NewLine +
    "         *		ELSE ACTIVE TIME DOES NOT EXISTS THEN INSERT ALL RECORDS FROM APP_LOG TABLE TO APP_LOG_CURR TABLE FOR THAT CUID ON THAT DATE.   " + Environment.NewLine +
    "         *  " + Environment.NewLine +
    "         * FINALLY, REMOVE THE RECORD FROM APP_LOG TABLE.  " + Environment.NewLine +
    "         ---------------------------------------------------------------------------------------------------------------*/  " + Environment.NewLine +
    "            IF(@APPLOG_COUNT <> 0)   " + Environment.NewLine +
    "             	BEGIN  " + Environment.NewLine +
    "                " + Environment.NewLine +
    "              	SELECT @COUNT_IN_APPLOG=COUNT(*) FROM APP_LOG_TABLE ALT  " + Environment.NewLine +
    " 					JOIN APP_MASTER_TABLE AMT ON ALT.APP_MASTER_ID=AMT.APP_ID AND ALT.COMP_USER_ID = @CUID AND  " + Environment.NewLine +
    " 						UPPER(AMT.APP_NAME) = UPPER(@APP_NAME) AND UPPER(AMT.APP_DESC) = UPPER(@APP_DESC) AND       " + Environment.NewLine +
    "    			   				ALT.APP_DATE = @APP_DATE AND ALT.APP_HOUR = @APP_HOUR;  " + Environment.NewLine +
    "    " + Environment.NewLine +
    "              	IF(@COUNT_IN_APPLOG <> 0)   " + Environment.NewLine +
    "                  	BEGIN  " + Environment.NewLine +
    "  		                SELECT @APPLOG_ID=ALT.APP_ID,@APPLOG_ACTIVETIME=ALT.ACTIVE_PERIOD FROM APP_LOG_TABLE ALT  " + Environment.NewLine +
    " 							JOIN APP_MASTER_TABLE AMT ON ALT.APP_MASTER_ID=AMT.APP_ID AND ALT.COMP_USER_ID = @CUID AND  " + Environment.NewLine +
    " 								UPPER(AMT.APP_NAME) = UPPER(@APP_NAME) AND UPPER(AMT.APP_DESC) = UPPER(@APP_DESC) AND  " + Environment.NewLine +
    " 								ALT.APP_DATE = @APP_DATE AND ALT.APP_HOUR = @APP_HOUR;  " + Environment.NewLine +
    "                            " + Environment.NewLine +
    "                  		SET @APPLOG_SUM_ACTIVETIME = @ACTIVE_PERIOD + @APPLOG_ACTIVETIME;                    " + Environment.NewLine +
    "  						SET @ACTIVE_PERIOD = @APPLOG_SUM_ACTIVETIME;  " + Environment.NewLine +
    "                        " + Environment.NewLine +
    "          		        DELETE FROM APP_LOG_TABLE  WHERE APP_ID = @APPLOG_ID;  " + Environment.NewLine +
    "                  	END  " + Environment.NewLine +
    "                  ELSE   " + Environment.NewLine +
    "                  	BEGIN  " + Environment.NewLine +
    "                      	  " + Environment.NewLine +
    "                      	  DECLARE  CURTRANS CURSOR FOR  SELECT ALT.APP_ID, AMT.APP_NAME, AMT.APP_DESC,ALT.APP_HOUR,ALT.ACTIVE_PERIOD, ALT.BLOCKED_STATUS    " + Environment.NewLine +
    "   				  FROM APP_LOG_TABLE ALT JOIN APP_MASTER_TABLE AMT ON ALT.APP_MASTER_ID=AMT.APP_ID AND ALT.APP_DATE = @APP_DATE AND ALT.COMP_USER_ID = @CUID  " + Environment.NewLine +
    " 						 " + Environment.NewLine +
    " 						OPEN CURTRANS " + Environment.NewLine +
    " 						  FETCH NEXT FROM CURTRANS " + Environment.NewLine +
    " 						  INTO @APP_LOG_ID, @APP_LOG_NAME, @APP_LOG_DESC,@APP_LOG_HOUR, @APP_LOG_ACTIVE_PERIOD, " + Environment.NewLine +
    " 						  @APP_LOG_BLOCKEDSTATUS   " + Environment.NewLine +
    "  " + Environment.NewLine +
    " 						  WHILE @@FETCH_STATUS = 0 " + Environment.NewLine +
    " 							BEGIN " + Environment.NewLine +
    "  " + Environment.NewLine +
    " 							      EXEC @APP_MASTER_ID= PUT_DATA_APPL_MASTER_TABLE @APP_LOG_NAME, @APP_LOG_DESC;			 " + Environment.NewLine +
    " 							     " + Environment.NewLine +
    " 								  INSERT INTO APP_LOG_TABLE_CURR (APP_MASTER_ID,APP_DATE, APP_HOUR, ACTIVE_PERIOD,COMP_USER_ID,BLOCKED_STATUS)    " + Environment.NewLine +
    "    	             					  VALUES(@APP_MASTER_ID, @APP_DATE, @APP_LOG_HOUR,@APP_LOG_ACTIVE_PERIOD,@CUID,@APP_LOG_BLOCKEDSTATUS);  " + Environment.NewLine +
    "  " + Environment.NewLine +
    " 								  DELETE FROM APP_LOG_TABLE  WHERE APP_ID = @APP_LOG_ID; " + Environment.NewLine +
    "  " + Environment.NewLine +
    " 							   FETCH NEXT FROM CURTRANS " + Environment.NewLine +
    " 							    INTO @APP_LOG_ID, @APP_LOG_NAME, @APP_LOG_DESC,@APP_LOG_HOUR, @APP_LOG_ACTIVE_PERIOD,@APP_LOG_BLOCKEDSTATUS " + Environment.NewLine +
    " 							END " + Environment.NewLine +
    " 						 " + Environment.NewLine +
    " 						 CLOSE CURTRANS " + Environment.NewLine +
    " 						 DEALLOCATE CURTRANS " + Environment.NewLine +
    "                                                                           " + Environment.NewLine +
    "                      END  " + Environment.NewLine +
    "              END  " + Environment.NewLine +
    "      " + Environment.NewLine +
    "         /*-----------------------------------------------------------------------------------------------------------  " + Environment.NewLine +
    "         	AFTER CHECKING IF APPLICATION DATA EXISTS IN APP_LOG TABLE NOW UPDATE THE VALUES IN APP_LOG_CURR TABLE.  " + Environment.NewLine +
    "         -------------------------------------------------------------------------------------------------------------*/  " + Environment.NewLine +
    "      " + Environment.NewLine +
    "          IF(@GETCOUNT <> 0)      " + Environment.NewLine +
    "    	        BEGIN    " + Environment.NewLine +
    "      " + Environment.NewLine +
    "                	/*-------Get the active time of app of that hour and increment it with current passed active time-------------------*/    " + Environment.NewLine +
    "                    " + Environment.NewLine +
    "                	          SELECT @ACTIVE_TIME=ALTC.ACTIVE_PERIOD FROM APP_LOG_TABLE_CURR ALTC  " + Environment.NewLine +
    " 							JOIN APP_MASTER_TABLE AMT ON AMT.APP_ID= ALTC.APP_MASTER_ID AND ALTC.COMP_USER_ID = @CUID AND  " + Environment.NewLine +
    " 								UPPER(AMT.APP_NAME) = UPPER(@APP_NAME) AND UPPER(AMT.APP_DESC) = UPPER(@APP_DESC) AND  " + Environment.NewLine +
    " 								ALTC.APP_DATE = @APP_DATE AND ALTC.APP_HOUR = @APP_HOUR ;    " + Environment.NewLine +
    "                            " + Environment.NewLine +
    "                           SET @SUM_ACTIVE_TIME = @ACTIVE_TIME + @ACTIVE_PERIOD;   " + Environment.NewLine +
    " 						   " + Environment.NewLine +
    " 						  SELECT  @_APP_MASTER_ID= APP_ID FROM APP_MASTER_TABLE WHERE UPPER(APP_NAME)=UPPER(@APP_NAME) AND UPPER(APP_DESC) = UPPER(@APP_DESC); " + Environment.NewLine +
    "                            " + Environment.NewLine +
    "        		    	      UPDATE APP_LOG_TABLE_CURR  SET ACTIVE_PERIOD = @SUM_ACTIVE_TIME      " + Environment.NewLine +
    "            	    		WHERE 	COMP_USER_ID = @CUID AND APP_MASTER_ID = @_APP_MASTER_ID  AND     " + Environment.NewLine +
    "    			  					APP_DATE = @APP_DATE AND APP_HOUR = @APP_HOUR ;    " + Environment.NewLine +
    "            	END    " + Environment.NewLine +
    "          ELSE     " + Environment.NewLine +
    "             	BEGIN    " + Environment.NewLine +
    " 				        EXEC @_APP_MASTER_ID=PUT_DATA_APPL_MASTER_TABLE @APP_NAME, @APP_DESC ; " + Environment.NewLine +
    "                		 " + Environment.NewLine +
    " 						INSERT INTO APP_LOG_TABLE_CURR (APP_MASTER_ID, COMP_USER_ID,APP_DATE, APP_HOUR,ACTIVE_PERIOD, BLOCKED_STATUS,ISALIVE)    " + Environment.NewLine +
    " 					     VALUES ( @_APP_MASTER_ID, @CUID, @APP_DATE, @APP_HOUR, @ACTIVE_PERIOD, @BLOCKED_STATUS,@ISALIVE);    " + Environment.NewLine +
    "                 END    " + Environment.NewLine +
    "     END    " + Environment.NewLine +
    "    END ";
            // Worked example: APP_LOG_TABLE holds 120 for this app and hour, APP_LOG_TABLE_CURR
            // holds 300, and 60 arrives. The first branch makes @ACTIVE_PERIOD 180 and deletes the
            // APP_LOG_TABLE row, then the update path sets ACTIVE_PERIOD to 300 + 180 = 480. The
            // update path changes only ACTIVE_PERIOD and leaves BLOCKED_STATUS and ISALIVE as
            // stored. Rows copied by the cursor take @APP_DATE and get the column default for
            // ISALIVE, since their insert does not list it.
            return getFunRet;
        }
    }
}
