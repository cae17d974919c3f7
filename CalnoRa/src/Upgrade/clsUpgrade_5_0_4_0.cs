/*
 * Supplies the SQL text for one database upgrade step: nine CREATE INDEX statements on the
 * computer, computer-user, user and URL log tables, and two ALTER PROCEDURE statements that
 * redefine the site-visit report procedures. Nothing here opens a connection or runs SQL; each
 * method takes no arguments and returns a fixed string, so the caller executes them. The
 * statements are independent of one another, but each CREATE INDEX fails if an index with that
 * name already exists, and each ALTER fails if its procedure does not. Both procedure bodies build
 * a dynamic SELECT from caller-supplied SQL fragments, day-of-week filters, an exclude list and
 * idle-time settings, run it, and stream the rows back.
 */
namespace CalnoRa.Upgrade
{
    /// <summary>
    /// Class for 5.0.4.0 version upgradation
    /// </summary>
    public class clsUpgrade_5_0_4_0
    {
        /// <summary>
        /// To create index on GroupID field of Computer Table
        /// </summary>
        /// <returns></returns>
        public string createIndexGroupID_ComptuerTable()
        {
            // Plain, non-unique index on COMPUTER_TABLE.GROUP_ID. Running this statement a second
            // time against the same database fails because IDX_COMPUTER_GROUPID already exists, so
            // the upgrade step is meant to run once.
            string sFQ = "CREATE INDEX IDX_COMPUTER_GROUPID ON COMPUTER_TABLE(GROUP_ID);";
            return sFQ;
        }

        /// <summary>
        /// To create index on ComputerID field of Computer Table
        /// </summary>
        /// <returns></returns>
        public string createIndexComputerID_ComptuerTable()
        {
            // Index on COMPUTER_TABLE.COMPUTER_ID. Like every index statement here, the trailing
            // semicolon is part of the returned text.
            string sFQ = "CREATE INDEX IDX_COMPUTER_ID ON COMPUTER_TABLE(COMPUTER_ID);";
            return sFQ;
        }

        /// <summary>
        /// To create index on ComputerID field of ComputerUser Table
        /// </summary>
        /// <returns></returns>
        public string createIndexComputerID_Computer_User_Table()
        {
            // Indexes COMPUTER_USER_TABLE.COMPUTER_ID as IDX_CUT_CID. This and the next two
            // statements create three separate single-column indexes on COMPUTER_USER_TABLE, not
            // one composite index.
            string sFQ = "CREATE INDEX IDX_CUT_CID ON COMPUTER_USER_TABLE(COMPUTER_ID);";
            return sFQ;
        }

        /// <summary>
        /// To create index on ComputerUserID field of COMPUTER_USER_TABLE
        /// </summary>
        /// <returns></returns>
        public string createIndexComputerUserID_Computer_User_Table()
        {
            // COMPUTER_USER_ID is the column that both rewritten procedures select from
            // COMPUTER_USER_TABLE in their IN subquery. It is also the column they use to join
            // URL_LOG_TABLE to the group views, so this index covers the column those lookups
            // filter on.
            string sFQ = "CREATE INDEX IDX_CUT_CUTID ON COMPUTER_USER_TABLE(COMPUTER_USER_ID);";
            return sFQ;
        }

        /// <summary>
        /// To create index on UserID field of COMPUTER_USER_TABLE
        /// </summary>
        /// <returns></returns>
        public string createIndexUserID_Computer_User_Table()
        {
            // Index on COMPUTER_USER_TABLE.USER_ID, the third and last of the single-column
            // indexes on this table.
            string sFQ = "CREATE INDEX IDX_CUT_UID ON COMPUTER_USER_TABLE(USER_ID);";
            return sFQ;
        }

        /// <summary>
        /// To create index on VisitedTime field of URL_LOG_TABLE
        /// </summary>
        /// <returns></returns>
        public string createIndexVisitedTime_URL_Log_Table()
        {
            // Single-column index on URL_LOG_TABLE.VISITED_TIME. The procedures read this column
            // back as VISITEDTIME and test it with IS NULL to keep users who have no log rows.
            string sFQ = "CREATE INDEX IDX_ULT_VISITEDTIME ON URL_LOG_TABLE(VISITED_TIME);";
            return sFQ;
        }

        /// <summary>
        /// To create index on URLID, CUTID fields of URL_LOG_TABLE
        /// </summary>
        /// <returns></returns>
        public string createIndexURLID_CUTID_URL_Log_Table()
        {
            // The key is composite: URL_LOG_ID first, then COMPUTER_USER_ID ordered within each
            // URL_LOG_ID value. The column order in the statement fixes which one leads.
            string sFQ = "CREATE INDEX IDX_URL_LOG_TABLE ON URL_LOG_TABLE(URL_LOG_ID,COMPUTER_USER_ID);";
            return sFQ;
        }

        /// <summary>
        /// To create index on GroupID field of UserTable
        /// </summary>
        /// <returns></returns>
        public string createIndexGroupID_User_Table()
        {
            // Index on USER_TABLE.GROUP_ID, parallel to the GROUP_ID index on COMPUTER_TABLE
            // above.
            string sFQ = "CREATE INDEX IDX_UT_GID ON USER_TABLE(GROUP_ID);";
            return sFQ;
        }

        /// <summary>
        /// To create index on UserID field of UserTable
        /// </summary>
        /// <returns></returns>
        public string createIndexUserID_User_Table()
        {
            // Index on USER_TABLE.USER_ID. This is the last of the nine index statements; the two
            // remaining methods return procedure rewrites.
            string sFQ = "CREATE INDEX IDX_UT_ID ON USER_TABLE(USER_ID);";
            return sFQ;
        }

        /// <summary>
        /// To Alter Stored Procedure SITES_VISITED_GET_PCMODE_BR due to performance issue
        /// </summary>
        /// <returns></returns>
        public string AlterSP_Site_Visited_PCMODE_BR()
        {
            // The verbatim string replaces the body of SITES_VISITED_GET_PCMODE_BR. STRCONDITION,
            // STRSUBCONDITION and STRRANGE are pasted into the dynamic SELECT as SQL text, so
            // callers pass ready-made fragments. The seven day strings are joined Monday through
            // Sunday; each non-empty one is wrapped in parentheses and separated from the others
            // by OR. With only STRMONDAY = 'a' and STRFRIDAY = 'b', STRTIME becomes '(a) OR (b)'.
            // If all are empty, STRTIME stays empty and the time filter is skipped. The exclude
            // filter applies only when SETTINGS_TABLE enables it and EXCLUDE_TABLE has rows.
            string sFQ = @" ALTER PROCEDURE SITES_VISITED_GET_PCMODE_BR(
   STRCONDITION VARCHAR(31000),
   STRSUBCONDITION VARCHAR(23200),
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
   COMPUTERGROUPNAME VARCHAR(100),
   COMPUTERNAME VARCHAR(63),
   USERNAME VARCHAR(192),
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
            STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';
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
          STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =GV.PARENT_ID) AS '
            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '
            || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '
            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '
            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT '|| :STRSUBCONDITION ||') '
            || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE ||' ) '
            || :STRCONDITION; 
          STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)';    
         END
         ELSE
         BEGIN
          STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =GV.PARENT_ID) AS'
            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '
            || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '
            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '
            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT  '|| :STRSUBCONDITION ||') '
            || :STRRANGE ||' AND( '|| :STRTIME ||  ')'|| STR_EXCLUDE || ') '
            || :STRCONDITION; 
          STR = STR || ' AND((' || STRTIME || ') OR VISITED_TIME IS NULL)';    
         END
        /*STR = STR || ' AND(' || STRTIME || ')';*/
        END
        ELSE
        BEGIN
         IF(STRURLTIMEOUT <>'') THEN
         BEGIN
         STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =GV.PARENT_ID) AS'
              || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '
              || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '
              || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '
              || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT '|| :STRSUBCONDITION ||') '
              || :STRRANGE || :STRURLTIMEOUT ||') '
              || STR_EXCLUDE || :STRCONDITION; 
         END
         ELSE
         BEGIN
         STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID =GV.PARENT_ID) AS'
              || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '
              || 'FROM  GROUP_PC_VIEW_BR GV LEFT JOIN  URL_LOG_TABLE ULT  '
              || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '
              || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT '|| :STRSUBCONDITION ||') '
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
           STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '
            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '
            || 'FROM GROUP_PC_VIEW_BR GV , URL_LOG_TABLE ULT '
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
     :COMPUTERGROUPNAME,
     :COMPUTERNAME,
     :USERNAME,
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
 END ";
            // With OMIT_DATA = 0 the query LEFT JOINs GROUP_PC_VIEW_BR to URL_LOG_TABLE and places
            // the user, range, day and timeout tests in the ON clause. A computer user with no
            // matching log still yields a row with NULL URL columns, and the trailing 'OR
            // VISITED_TIME IS NULL' and 'OR SESSION_PERIOD IS NULL' keep it. With OMIT_DATA = 1 it
            // uses an inner join, so such users drop out. Excluded URLs are those containing any
            // EXCLUDE_URL, ignoring case. Rows sort by the first four columns, then by column
            // number INTSORT in direction STRSORT; for example, INTSORT = 6 with 'DESC' puts the
            // newest VISITED_TIME first.
            return sFQ;
        }

        /// <summary>
        /// To Alter Stored Procedure SITES_VISITED_GET_USERMODE_BR due to performance issue
        /// </summary>
        /// <returns></returns>
        public string AlterSP_Site_Visited_UserMODE_BR()
        {
            // Uses the same parameters, exclude logic, day-string joining and OMIT_DATA branches
            // as the PC-mode procedure, but reads GROUP_USER_VIEW_BR and selects USER_NAME before
            // COMPUTER_NAME. FOR EXECUTE STATEMENT binds result columns by position, so the SELECT
            // list must stay in step with the INTO list of USERGROUPNAME, USERNAME, COMPUTERNAME
            // and the rest. Changing one without the other puts values into the wrong outputs.
            // Because of this order, 'ORDER BY 1, 2, 3, 4' groups by user before computer here,
            // while the PC-mode procedure groups by computer first.
            string sFQ = @" ALTER PROCEDURE SITES_VISITED_GET_USERMODE_BR(
   STRCONDITION VARCHAR(31000),
   STRSUBCONDITION VARCHAR(23200),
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
             STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '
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
             STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '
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
             STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '
                || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD '
                || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '
                || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '
                || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  COMPUTER_USER_TABLE CUTT '|| :STRSUBCONDITION  ||') '
                || :STRRANGE || :STRURLTIMEOUT ||') '
                || STR_EXCLUDE || :STRCONDITION;
             END
             ELSE
             BEGIN
             STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '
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
            STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID)AS '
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
 END  ";
            // For each fetched row, DISPLAY_IDLE_TIME starts at 0 and becomes 1 only when
            // IDLE_TIME_STATUS = 1, DISPLAY_IDLETIME_URLS = 1 and SESSIONPERIOD is strictly
            // greater than IDLE_TIME. With IDLE_TIME = 300, a session of 420 is flagged and one of
            // exactly 300 is not. When DISPLAY_IDLETIME_URLS = 0, the query instead keeps only
            // SESSION_PERIOD < IDLE_TIME, so a session of exactly 300 is dropped. A NULL
            // SESSIONPERIOD from an unmatched left join leaves the flag at 0. SUSPEND then emits
            // the row; this loop is the same in both procedures.
            return sFQ;
        }
    }
}
