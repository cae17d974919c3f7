/*
 * Returns, as a C# string, a Firebird script that creates or replaces the stored procedure
 * SITES_VISITED_GET_USERMODE_BR, which lists visited URLs per user group, user and computer. The
 * method only builds and returns the text and does not touch a database. Inside the procedure, the
 * caller's SQL fragments are combined into one dynamic SELECT. That SELECT runs through FOR
 * EXECUTE STATEMENT, and each fetched row is returned with an added idle-time flag.
 */
using FirebirdSql.Data.FirebirdClient;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo;
using System.Windows.Forms;
using System.Management;
using Microsoft.Win32;
using System.Security.Principal;
using System.DirectoryServices;
using System.Net.Mail;
namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_3_4_0
    {
        /// <summary>
        /// Has no parameters and no state, so each call returns the same script. The script needs
        /// the tables and views it names, including EXCLUDE_TABLE, SETTINGS_TABLE,
        /// GROUP_USER_VIEW_BR, URL_LOG_TABLE and COMPUTER_USER_TABLE. STRCONDITION,
        /// STRSUBCONDITION, STRRANGE and the seven day parameters are pasted in as raw SQL text, so
        /// each must be a valid SQL fragment.
        /// </summary>
        public string ALTER_SITES_VISITED_GET_USERMODE_BR()
        {

            // Non-empty day fragments are wrapped in brackets and joined with OR, Monday first and
            // Sunday last: STRMONDAY='A' and STRFRIDAY='B' give '(A) OR (B)'. The exclude filter
            // is used only when EXCLUDE_TABLE has rows and ENABLE_EXCLUDE_LST is nonzero. It drops
            // a URL if any EXCLUDE_URL occurs in it, ignoring case. With OMIT_DATA=0, a LEFT JOIN
            // keeps users who have no log rows, and the day, range and exclude filters sit in the
            // ON clause. The later "OR VISITED_TIME IS NULL" and "OR SESSION_PERIOD IS NULL" tests
            // keep those users' all-null rows. With OMIT_DATA=1, an inner join drops such users,
            // and the filters are added after the join condition.
            string STRINGVALUE = @"  CREATE OR ALTER PROCEDURE SITES_VISITED_GET_USERMODE_BR( 
   STRCONDITION VARCHAR(27000), 
   STRSUBCONDITION VARCHAR(27000), 
   STRRANGE VARCHAR(2000), 
   INTSORT INTEGER, 
   STRSORT VARCHAR(5), 
   STRSUNDAY VARCHAR(1300), 
   STRMONDAY VARCHAR(1300), 
   STRTUESDAY VARCHAR(1300), 
   STRWEDNESDAY VARCHAR(1300), 
   STRTHURSDAY VARCHAR(1300), 
   STRFRIDAY VARCHAR(1300), 
   STRSATURDAY VARCHAR(1300), 
   IDLE_TIME_STATUS SMALLINT, 
   DISPLAY_IDLETIME_URLS SMALLINT, 
   IDLE_TIME INTEGER, 
   OMIT_DATA SMALLINT) 
 RETURNS( 
   GROUPPARENT VARCHAR(100), 
   USERGROUPNAME VARCHAR(100), 
   USERNAME VARCHAR(192), 
   COMPUTERNAME VARCHAR(63), 
   URL VARCHAR(257), 
   VISITEDTIME TIMESTAMP, 
   SESSIONPERIOD INTEGER, 
   DISPLAY_IDLE_TIME SMALLINT, 
   COMPUTER_ALIAS VARCHAR(63), 
   ACTIVEPERIOD INTEGER) 
 AS 
 DECLARE VARIABLE URL_COUNT INTEGER; 
 DECLARE VARIABLE STR VARCHAR(32000); 
 DECLARE VARIABLE STRTIME VARCHAR(10000); 
 DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); 
 DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; 
 DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); 
 BEGIN 
       URL_COUNT = 0; 
       ENABLE_EXCLUDE_LST = 0; 
       STRTIME = ''; 
       STRURLTIMEOUT=''; 
       STR_EXCLUDE=''; 
        /* EXCLUDE LIST */ 
       SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; 
       SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; 
       IF (ENABLE_EXCLUDE_LST = 0) THEN 
       BEGIN 
            URL_COUNT = 0; 
       END 
       STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); 
       STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); 
       STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); 
       STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); 
       STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); 
       STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); 
       STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); 
       IF(OMIT_DATA=0) THEN 
         BEGIN 
         /* DO NOT OMIT USERS WITH NO DATA*/ 
          IF (URL_COUNT > 0) THEN 
           BEGIN 
               STR_EXCLUDE= ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; 
           END 
          IF (IDLE_TIME_STATUS = 1) THEN 
          BEGIN 
            IF(DISPLAY_IDLETIME_URLS = 0) THEN 
            BEGIN 
              STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME; 
            END 
          END 
          IF (STRTIME <> '') THEN 
           BEGIN 
              IF(STRURLTIMEOUT <>'') THEN 
              BEGIN 
              STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' 
                 || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD ' 
                 || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT ' 
                 || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' 
                 || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT '|| :STRSUBCONDITION  ||') ' 
                 || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE || ' ) ' 
                 || :STRCONDITION; 
                STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)'; 
              END 
              ELSE 
              BEGIN 
              STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' 
                 || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD ' 
                 || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT ' 
                 || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' 
                 || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT  '|| :STRSUBCONDITION  ||') ' 
                 || :STRRANGE ||' AND ( '|| :STRTIME ||  ')' || STR_EXCLUDE || ')' 
                 || :STRCONDITION; 
                STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)'; 
              END 
                /*STR = STR || ' AND(' || STRTIME || ')';*/ 
           END 
           ELSE 
           BEGIN 
              IF(STRURLTIMEOUT <>'') THEN 
              BEGIN 
              STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' 
                 || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD ' 
                 || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT ' 
                 || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' 
                 || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT '|| :STRSUBCONDITION  ||') ' 
                 || :STRRANGE || :STRURLTIMEOUT ||') ' 
                 || STR_EXCLUDE || :STRCONDITION; 
              END 
              ELSE 
              BEGIN 
              STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS ' 
                 || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD ' 
                 || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT ' 
                 || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' 
                 || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT  '|| :STRSUBCONDITION  ||') ' 
                 || :STRRANGE ||') ' 
                 || STR_EXCLUDE || :STRCONDITION; 
              END 
           END 
               /* URL TIMEOUT */ 
           IF (IDLE_TIME_STATUS = 1) THEN 
           BEGIN 
              IF(DISPLAY_IDLETIME_URLS = 0) THEN 
              BEGIN 
                /*STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;*/ 
                  STR = STR || ' AND (SESSION_PERIOD < ' || :IDLE_TIME || ' OR SESSION_PERIOD IS NULL)'; 
              END 
           END 
         END 
       ELSE IF(OMIT_DATA=1) THEN 
         BEGIN 
         /*OMIT USERS WITH NO DATA*/ 
             STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID)AS ' 
               || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD ' 
               || 'FROM GROUP_USER_VIEW_BR GV, URL_LOG_TABLE ULT ' 
               || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION; 
         		   IF (STRTIME <> '') THEN 
                 BEGIN 
                      STR = STR || ' AND(' || STRTIME || ')'; 
                 END 
                 IF (URL_COUNT > 0) THEN 
                 BEGIN 
                     STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; 
                 END 
                  /* URL TIMEOUT */ 
                 IF (IDLE_TIME_STATUS = 1) THEN 
                 BEGIN 
                  IF(DISPLAY_IDLETIME_URLS = 0) THEN 
                  BEGIN 
                    STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME; 
                  END 
                 END 
         END 
        STR = STR || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || :STRSORT; 
        FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, 
        :USERGROUPNAME, 
        :USERNAME, 
        :COMPUTERNAME, 
        :URL, 
        :VISITEDTIME, 
        :SESSIONPERIOD, 
        :COMPUTER_ALIAS, 
        :ACTIVEPERIOD 
        DO 
        BEGIN 
          DISPLAY_IDLE_TIME=0; 
        IF (IDLE_TIME_STATUS = 1) THEN 
           BEGIN 
              IF (DISPLAY_IDLETIME_URLS = 1) THEN 
              BEGIN 
               IF( :SESSIONPERIOD>:IDLE_TIME) THEN 
                 BEGIN 
                   DISPLAY_IDLE_TIME=1; 
                 END 
              END 
           END 
          SUSPEND; 
        END 
  END; ";

            // The ORDER BY always sorts by group parent, group, user and computer first, then by
            // the INTSORT select-list position and the STRSORT direction. For example, 6 and
            // 'DESC' give "ORDER BY 1, 2, 3, 4, 6 DESC", sorting last by VISITED_TIME. When
            // DISPLAY_IDLETIME_URLS is 0, idle URLs are filtered out. When it is 1,
            // DISPLAY_IDLE_TIME is set to 0 for each row and becomes 1 only if SESSIONPERIOD is
            // strictly greater than IDLE_TIME. With IDLE_TIME 300, a period of 450 gives 1, while
            // 300 or NULL gives 0.
            return STRINGVALUE;
        }
   
    }  
}
