namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_3_4_0
    {
        /// <summary>
        /// Takes no input and returns the same verbatim literal on every call, so nothing runs
        /// against a database here. The seven per-day parameters are merged in the order Monday to
        /// Saturday, then Sunday, and only non-empty ones are kept. For example, STRMONDAY 'a' and
        /// STRFRIDAY 'b' give STRTIME '(a) OR (b)'.
        /// </summary>
        public string ALTER_CATEGORY_URL_USER_BR()
        {
            // The exclude-list filter is used only when EXCLUDE_TABLE has rows and
            // ENABLE_EXCLUDE_LST is non-zero. With OMIT_DATA 0, a LEFT JOIN keeps users that have
            // no log rows, and the day, idle and exclude filters sit in the ON clause. Trailing
            // day and idle filters add 'OR ULT.COMPUTER_USER_ID IS NULL' so those users are not
            // dropped. With OMIT_DATA 1, an inner join keeps only users with logs. Results are
            // ordered by columns 1 to 4, then by column INTSORT in the STRSORT direction. As an
            // example, CATEGORY_IDS '3, 7' has its spaces stripped to ',3,7,', which is matched
            // against ',3,' and ',7,'. The names found are comma-joined with the trailing comma
            // cut off, or set to 'Unknown' if none match. BLOCKED_STATUS 0 becomes 'Allowed' and 1
            // becomes 'Blocked'.
            return @"   CREATE OR ALTER PROCEDURE CATEGORY_URL_USER_BR( 
   STRCONDITION VARCHAR(31000), 
   STRSUBCONDITION VARCHAR(23200), 
   STRRANGE VARCHAR(1500), 
   INTSORT INTEGER, 
   STRSORT VARCHAR(5), 
   STRSUNDAY VARCHAR(100), 
   STRMONDAY VARCHAR(100), 
   STRTUESDAY VARCHAR(100), 
   STRWEDNESDAY VARCHAR(100), 
   STRTHURSDAY VARCHAR(100), 
   STRFRIDAY VARCHAR(100), 
   STRSATURDAY VARCHAR(100), 
   IDLE_TIME_STATUS SMALLINT, 
   DISPLAY_IDLETIME_URLS SMALLINT, 
   IDLE_TIME INTEGER, 
   OMIT_DATA SMALLINT, 
   CATEGORY_CONDITION VARCHAR(9000)) 
 RETURNS( 
   GROUPPARENT VARCHAR(100), 
   USERGROUPNAME VARCHAR(100), 
   USERNAME VARCHAR(300), 
   COMPUTERNAME VARCHAR(300), 
   URL VARCHAR(257), 
   VISITEDTIME TIMESTAMP, 
   SESSIONPERIOD INTEGER, 
   DISPLAY_IDLE_TIME SMALLINT, 
   COMPUTER_ALIAS VARCHAR(63), 
   ACTIVEPERIOD INTEGER, 
   CATEGORY_NAME VARCHAR(1000), 
   BLOCK_STATUS VARCHAR(40)) 
 AS 
 DECLARE VARIABLE URL_COUNT INTEGER; 
 DECLARE VARIABLE STR VARCHAR(32000); 
 DECLARE VARIABLE STRTIME VARCHAR(10000); 
 DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); 
 DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; 
 DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); 
 DECLARE VARIABLE CATEGORY_IDS VARCHAR(1000); 
 DECLARE VARIABLE BLOCKED_STATUS SMALLINT; 
 DECLARE VARIABLE CAT_NAME VARCHAR(250); 
 DECLARE VARIABLE CUSTOM_NAMES_STRING VARCHAR(10000); 
 DECLARE VARIABLE CATNAMELENGTH INTEGER; 
 DECLARE VARIABLE STRQUERY VARCHAR(12000); 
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
                  || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS '   
                  || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '   
                  || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '   
                  || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')' ||:CATEGORY_CONDITION   
                  || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION  ||') '   
                  || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE || ' ) '   
                  || :STRCONDITION;   
                 STR = STR || ' AND(' || STRTIME || ' OR ULT.COMPUTER_USER_ID IS NULL)';   
               END   
               ELSE   
               BEGIN   
               STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '   
                  || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS '   
                  || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '   
                  || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '   
                  || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')' ||:CATEGORY_CONDITION   
                  || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION  ||') '   
                  || :STRRANGE ||' AND ( '|| :STRTIME ||  ')' || STR_EXCLUDE || ')'   
                  || :STRCONDITION;   
                 STR = STR || ' AND(' || STRTIME || ' OR ULT.COMPUTER_USER_ID IS NULL)';   
               END   
                 /*STR = STR || ' AND(' || STRTIME || ')';*/   
            END   
            ELSE   
            BEGIN   
               IF(STRURLTIMEOUT <>'') THEN   
               BEGIN   
               STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '   
                  || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS '   
                  || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '   
                  || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '   
                  || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')' ||:CATEGORY_CONDITION   
                  || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION  ||') '   
                  || :STRRANGE || :STRURLTIMEOUT ||') '   
                  || STR_EXCLUDE || :STRCONDITION;   
               END   
               ELSE   
               BEGIN   
               STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '  
                  || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS '   
                  || 'FROM GROUP_USER_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '   
                  || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '   
                  || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')'  ||:CATEGORY_CONDITION  
                  || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_USER_VIEW_BR GV  '|| :STRSUBCONDITION  ||') '   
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
                   STR = STR || ' AND (SESSION_PERIOD < ' || :IDLE_TIME || ' OR ULT.COMPUTER_USER_ID IS NULL)';   
               END   
            END   
          END   
        ELSE IF(OMIT_DATA=1) THEN   
          BEGIN   
          /*OMIT USERS WITH NO DATA*/   
              STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '   
                || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  DOMAIN_URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS,ACTIVE_PERIOD,CATEGORY_IDS, BLOCK_STATUS '   
                || 'FROM GROUP_USER_VIEW_BR GV, URL_LOG_TABLE ULT '   
                || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '   
                || 'AND (CATEGORY_IDS <> ''Null'' AND CATEGORY_IDS <>'''' AND CATEGORY_IDS <>''0'')' ||:CATEGORY_CONDITION   
                || :STRCONDITION;   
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
         :ACTIVEPERIOD,   
         :CATEGORY_IDS,   
         :BLOCKED_STATUS   
         DO   
         BEGIN   
           DISPLAY_IDLE_TIME=0;   
           CATEGORY_NAME='';   
           BLOCK_STATUS='';   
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
           IF(CATEGORY_IDS <> '' AND CATEGORY_IDS <> '0') THEN   
           BEGIN   
                CAT_NAME='';   
                CUSTOM_NAMES_STRING='';   
                BLOCK_STATUS='';   
                FOR SELECT CUSTOM_NAME FROM CATEGORY_TABLE   
                    WHERE POSITION(',' || CATEGORY_ID || ',' IN ',' || REPLACE(:CATEGORY_IDS, ' ', '') || ',') > 0   
                    INTO :CAT_NAME   
                DO   
                BEGIN   
                 CUSTOM_NAMES_STRING = CUSTOM_NAMES_STRING || :CAT_NAME || ',';   
                END   
                IF(CUSTOM_NAMES_STRING <>'') THEN   
                BEGIN   
                 CATNAMELENGTH=CHAR_LENGTH(CUSTOM_NAMES_STRING);   
                 CATEGORY_NAME=SUBSTRING(CUSTOM_NAMES_STRING FROM 1 FOR CATNAMELENGTH-1);   
                END   
                ELSE IF(CUSTOM_NAMES_STRING ='') THEN   
                BEGIN   
                  CATEGORY_NAME='Unknown';   
                END   
                IF(BLOCKED_STATUS=0) THEN   
                BEGIN   
                 BLOCK_STATUS='Allowed';   
                END   
                ELSE IF (BLOCKED_STATUS=1) THEN   
                BEGIN   
                 BLOCK_STATUS='Blocked';   
                END   
           END   
           SUSPEND;   
         END   
   END; ";
        }
    }
}
