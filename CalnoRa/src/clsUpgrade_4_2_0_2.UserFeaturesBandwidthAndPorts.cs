/*
 * Builds upgrade SQL for stored procedures as text and runs one of them. Three methods each return
 * a complete procedure definition as a string, with one procedure-language line per
 * Environment.NewLine, and leave running it to the caller. Two of the strings alter existing
 * procedures and one creates a new procedure. AddPorts then calls that created procedure by name,
 * so its CREATE text has to have been run against the database first. Any exception is logged to
 * file and not rethrown.
 */
using System;
using System.Runtime.InteropServices;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_2
    {
        /// <summary>
        /// Returns the ALTER text for a procedure that sets one user's EBC flag, capped by a
        /// licence count. The cap is enforced only when LICENSE_MODE is 1, and it is measured by
        /// counting every USER_FEATURES row that currently has EBC=1.
        /// </summary>
        public string USER_FEATURES_SET_BC()
        {
            // With LICENSE_MODE=1, LICENSE_COUNT=5 and five rows already at EBC=1, the test 5>5
            // fails. A BC of 1 is then dropped without error, while a BC of 0 still goes through,
            // so flags can be cleared but not added. Any other mode updates unconditionally.
            return " ALTER PROCEDURE USER_FEATURES_SET_BC(  " + Environment.NewLine +
"   USER_ID INTEGER,  " + Environment.NewLine +
"   BC SMALLINT,  " + Environment.NewLine +
"   LICENSE_COUNT INTEGER,  " + Environment.NewLine +
"   LICENSE_MODE INTEGER)  " + Environment.NewLine +
" AS  " + Environment.NewLine +
" DECLARE VARIABLE USED_COUNT INTEGER;  " + Environment.NewLine +
" BEGIN  " + Environment.NewLine +
" IF(LICENSE_MODE=1) THEN  " + Environment.NewLine +
" BEGIN  " + Environment.NewLine +
"  SELECT COUNT(EBC) FROM USER_FEATURES WHERE EBC=1 INTO :USED_COUNT;  " + Environment.NewLine +
"  IF(LICENSE_COUNT>USED_COUNT) THEN  " + Environment.NewLine +
"  BEGIN  " + Environment.NewLine +
"  UPDATE USER_FEATURES SET EBC=:BC WHERE USER_ID=:USER_ID;  " + Environment.NewLine +
"  END  " + Environment.NewLine +
"  ELSE IF(BC=0) THEN  " + Environment.NewLine +
"  BEGIN  " + Environment.NewLine +
"  UPDATE USER_FEATURES SET EBC=:BC WHERE USER_ID=:USER_ID;  " + Environment.NewLine +
"  END  " + Environment.NewLine +
" END  " + Environment.NewLine +
" ELSE  " + Environment.NewLine +
" BEGIN  " + Environment.NewLine +
" UPDATE USER_FEATURES SET EBC=:BC WHERE USER_ID=:USER_ID;  " + Environment.NewLine +
" END  " + Environment.NewLine +
" SUSPEND;  " + Environment.NewLine +
" END;"; 
        }

        #region New Backup and Retention 
        /// <summary>
        /// Returns the ALTER text for a procedure that sums sent and received bytes for each group,
        /// user, computer and URL. It builds its query as a string and runs it with FOR EXECUTE
        /// STATEMENT, so every filter is spliced in as SQL text.
        /// </summary>
        public string BANDWIDTH_GET_USER_BR()
        {
            // STRCONDITION is appended right after the join test and before GROUP BY, so it must
            // be empty or start with a connector such as AND. Non-empty day strings are each
            // wrapped in brackets and joined with OR, Monday first and Sunday last. For example,
            // Monday A and Friday B become ' AND((A) OR (B))'. The exclude filter is added only
            // when EXCLUDE_TABLE has rows and ENABLE_EXCLUDE_LST is not 0. It drops any URL
            // containing an exclude entry, ignoring case. INTSORT 7 with 'DESC' sorts last by
            // summed sent bytes.
            return "   ALTER PROCEDURE BANDWIDTH_GET_USER_BR(  " + Environment.NewLine +
"   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine +
"   INTSORT INTEGER,  " + Environment.NewLine +
"   STRSORT VARCHAR(5) CHARACTER SET NONE,  " + Environment.NewLine +
"   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
"   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
"   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
"   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
"   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
"   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
"   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
"   IDLE_TIME_STATUS SMALLINT,  " + Environment.NewLine +
"   DISPLAY_IDLETIME_URLS SMALLINT,  " + Environment.NewLine +
"   IDLE_TIME INTEGER)  " + Environment.NewLine +
" RETURNS(  " + Environment.NewLine +
"   USERGROUPID INTEGER,  " + Environment.NewLine +
"   GROUPPARENT VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
"   USERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
"   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine +
"   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
"   URL VARCHAR(257) CHARACTER SET NONE,  " + Environment.NewLine +
"   SENT_BYTES BIGINT,  " + Environment.NewLine +
"   RECEIVE_BYTES BIGINT,  " + Environment.NewLine +
"   COMPUTER_ALIAS VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine +
" AS  " + Environment.NewLine +
" DECLARE VARIABLE URL_COUNT INTEGER;  " + Environment.NewLine +
" DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine +
" DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
" DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + Environment.NewLine +
" BEGIN  " + Environment.NewLine +
"   " + Environment.NewLine +
"      URL_COUNT = 0;  " + Environment.NewLine +
"      ENABLE_EXCLUDE_LST = 0;  " + Environment.NewLine +
"      STRTIME = '';  " + Environment.NewLine +
"   " + Environment.NewLine +
"      /*STR = 'SELECT GT.GROUP_ID,(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS '  " + Environment.NewLine +
"            || ' GROUPPARENT, GT.GROUP_NAME, USER_NAME, COMPUTER_NAME, URL, SENT_BYTES, RECEIVED_BYTES, VISITED_TIME, LAST_UPDATED '  " + Environment.NewLine +
"            || ' FROM GROUP_TABLE GT, USER_TABLE, BW_LOG_TABLE ULT, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT WHERE '  " + Environment.NewLine +
"            || ' GT.GROUP_TYPE=1  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID AND CUT.USER_ID'  " + Environment.NewLine +
"            || '=USER_TABLE.USER_ID ' || :STRCONDITION;*/  " + Environment.NewLine +
"   " + Environment.NewLine +
"        STR = 'SELECT GROUP_ID,(SELECT GROUP_NAME FROM GROUP_TABLE PG WHERE PG.GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine +
"            || ' GROUPPARENT,GROUP_NAME, USER_NAME, COMPUTER_NAME, URL,  SUM(SENT_BYTES),  SUM(RECEIVED_BYTES), COMPUTER_ALIAS '  " + Environment.NewLine +
"            || ' FROM GROUP_USER_VIEW_BR GV, BW_LOG_TABLE ULT '  " + Environment.NewLine +
"            || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;  " + Environment.NewLine +
"   " + Environment.NewLine +
"   " + Environment.NewLine +
"      /* EXCLUDE LIST */  " + Environment.NewLine +
"      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + Environment.NewLine +
"      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + Environment.NewLine +
"      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + Environment.NewLine +
"      BEGIN  " + Environment.NewLine +
"           URL_COUNT = 0;  " + Environment.NewLine +
"      END  " + Environment.NewLine +
"   " + Environment.NewLine +
"      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
"      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
"      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
"      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
"      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
"      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
"      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
"   " + Environment.NewLine +
"      IF (STRTIME <> '') THEN  " + Environment.NewLine +
"      BEGIN  " + Environment.NewLine +
"           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
"      END  " + Environment.NewLine +
"   " + Environment.NewLine +
"      IF (URL_COUNT > 0) THEN  " + Environment.NewLine +
"      BEGIN  " + Environment.NewLine +
"          STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine +
"      END  " + Environment.NewLine +
"   " + Environment.NewLine +
"   /* URL TIMEOUT */  " + Environment.NewLine +
"      IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine +
"      BEGIN  " + Environment.NewLine +
"       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine +
"       BEGIN  " + Environment.NewLine +
"          STR = STR || ' AND DATEDIFF(SECOND, VISITED_TIME, LAST_UPDATED) < ' || :IDLE_TIME;  " + Environment.NewLine +
"       END  " + Environment.NewLine +
"      END  " + Environment.NewLine +
"   " + Environment.NewLine +
"      STR = STR || '  GROUP BY GROUP_ID,GROUPPARENT,GROUP_NAME,USER_NAME,COMPUTER_NAME,URL,COMPUTER_ALIAS,GV.PARENT_ID ';  " + Environment.NewLine +
"    " + Environment.NewLine +
"      STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT;  " + Environment.NewLine +
"   " + Environment.NewLine +
"      FOR EXECUTE STATEMENT (STR)  " + Environment.NewLine +
"        INTO :USERGROUPID,  " + Environment.NewLine +
"        :GROUPPARENT,  " + Environment.NewLine +
"        :USERGROUPNAME,  " + Environment.NewLine +
"        :USERNAME,  " + Environment.NewLine +
"        :COMPUTERNAME,  " + Environment.NewLine +
"        :URL,  " + Environment.NewLine +
"        :SENT_BYTES,  " + Environment.NewLine +
"        :RECEIVE_BYTES,  " + Environment.NewLine +
"        :COMPUTER_ALIAS  " + Environment.NewLine +
"        DO  " + Environment.NewLine +
"        BEGIN  " + Environment.NewLine +
"        SUSPEND;  " + Environment.NewLine +
"        END  " + Environment.NewLine +
" END;"; 
        }
        #endregion

        #region URLFilterAndURLTimeout
        /// <summary>
        /// Returns CREATE text for a procedure that gives every group a port 8080 row, with
        /// FILTER_TYPE 1 and type 'HTTP', when that group has none.
        /// </summary>
        public string GROUP_PORT_PUT_DBUPDATER_BC()
        {
            // Before inserting, the procedure counts the group's existing 8080 rows, so running it
            // again adds no duplicates. Groups that already have 8080 keep whatever filter type
            // they had.
            return " CREATE PROCEDURE GROUP_PORT_PUT_DBUPDATER_BC  " + Environment.NewLine +
" AS  " + Environment.NewLine +
" DECLARE VARIABLE GROUP_ID INTEGER;  " + Environment.NewLine +
" DECLARE VARIABLE PORT_COUNT SMALLINT;  " + Environment.NewLine +
" BEGIN  " + Environment.NewLine +
" FOR SELECT GROUP_ID  " + Environment.NewLine +
"        FROM GROUP_TABLE  " + Environment.NewLine +
"        INTO :GROUP_ID  " + Environment.NewLine +
"            DO  " + Environment.NewLine +
"            BEGIN  " + Environment.NewLine +
"              PORT_COUNT=0;  " + Environment.NewLine +
"              SELECT COUNT(GROUP_PORT_ID) FROM GROUP_PORT_TABLE WHERE GROUP_ID=:GROUP_ID AND PORT_NUMBER=8080 INTO :PORT_COUNT;  " + Environment.NewLine +
"              IF(PORT_COUNT=0) THEN  " + Environment.NewLine +
"              BEGIN  " + Environment.NewLine +
"              INSERT INTO GROUP_PORT_TABLE (GROUP_ID,PORT_NUMBER,FILTER_TYPE,PORT_TYPE) VALUES (:GROUP_ID,8080,1,'HTTP');  " + Environment.NewLine +
"              END  " + Environment.NewLine +
"            END  " + Environment.NewLine +
"             SUSPEND;  " + Environment.NewLine +
" END;";
        }

        /// <summary>
        /// Runs the port procedure once through a new database object. It returns nothing and gives
        /// no sign to the caller whether it succeeded.
        /// </summary>
        public void AddPorts()
        {
            // A failure here, such as the procedure not existing yet, is written to the error log
            // and swallowed, and the upgrade carries on.
            try
            {
                // Both objects are created fresh on each call, and neither is kept after it
                // returns.
                cwDB objDB = new cwDB();
                obviTor objDt = new obviTor();

                // This name must match the procedure defined in GROUP_PORT_PUT_DBUPDATER_BC, or
                // the call fails and is logged below.
                objDB.ExecuteStoredProcedure("GROUP_PORT_PUT_DBUPDATER_BC", objDt);
            }
            catch (Exception ex)
            {
                // The log entry is the exception's HRESULT, a colon, the message, then the stack
                // trace on a new line, for example "-2146233088: message".
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
        }

        #endregion
    }
}
