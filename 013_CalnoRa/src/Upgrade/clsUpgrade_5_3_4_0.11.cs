using BelreRixSuite.Common;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Win32;
using Microsoft.SqlServer.Management.Smo;
using CustomMessageBox;

namespace CalnoRa.Upgrade {
    partial class clsUpgrade_5_3_4_0 {
        public string ALTER_DOMAIN_VISITED_GET_PCMODE_BR() {
            string strQuery =
@"  CREATE OR ALTER PROCEDURE DOMAIN_VISITED_GET_PCMODE_BR( 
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
   COMPUTERNAME VARCHAR(200), 
   USERNAME VARCHAR(200), 
   URL VARCHAR(257), 
   VISITEDTIME TIMESTAMP, 
   SESSIONPERIOD INTEGER, 
   COMPUTER_ALIAS VARCHAR(200), 
   ACTIVEPERIOD INTEGER) 
 AS 
 DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); 
 DECLARE VARIABLE URL_COUNT INTEGER; 
 DECLARE VARIABLE STR VARCHAR(32000); 
 DECLARE VARIABLE STRTIME VARCHAR(10000); 
 DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; 
 DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); 
 BEGIN  
       URL_COUNT = 0;  
       ENABLE_EXCLUDE_LST = 0;  
       STRTIME = '';  
       STRURLTIMEOUT='';  
       STR_EXCLUDE='';  
      /* STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS '  
             || 'GROUPPARENT, GT.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD '  
             || 'FROM GROUP_TABLE GT, COMPUTER_TABLE, URL_LOG_TABLE ULT, USER_TABLE,COMPUTER_USER_TABLE CUT '  
             || 'WHERE GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND GT.GROUP_TYPE=0 AND '  
             || 'ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  CUT.USER_ID=USER_TABLE.USER_ID '  
             || 'AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;  
  */  
         /* STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  
             || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS '  
             || 'FROM GROUP_PC_VIEW_BR GV , URL_LOG_TABLE ULT '  
             || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;*/  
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
                 STR_EXCLUDE = ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  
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
                 STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  
                   || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '  
                   || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '  
                   || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  
                   || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  
                   || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT || STR_EXCLUDE || ' ) '  
                   || :STRCONDITION;  
                 STR = STR || ' OR(' || STRTIME || ')';  
                END  
                ELSE  
                BEGIN  
                 STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  
                   || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '  
                   || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '  
                   || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  
                   || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  
                   || :STRRANGE ||' AND ( '|| :STRTIME || ')' || STR_EXCLUDE || ') '  
                   || :STRCONDITION;  
                 STR = STR || ' OR(' || STRTIME || ')';  
                END  
                  /*STR = STR || ' AND(' || STRTIME || ')';*/  
             END  
             ELSE  
             BEGIN  
                IF(STRURLTIMEOUT <>'') THEN  
                BEGIN  
                 STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  
                   || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '  
                   || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '  
                   || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  
                   || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  
                   || :STRRANGE || :STRURLTIMEOUT ||') '  
                   || STR_EXCLUDE || :STRCONDITION;  
                END  
                ELSE  
                BEGIN  
                 STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  
                   || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '  
                   || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '  
                   || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  
                   || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  
                   || :STRRANGE ||') '  
                   || STR_EXCLUDE || :STRCONDITION ;  
                END  
             END  
             IF (IDLE_TIME_STATUS = 1) THEN  
             BEGIN  
              IF(DISPLAY_IDLETIME_URLS = 0) THEN  
              BEGIN  
                /*STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;*/  
                STR = STR || ' OR SESSION_PERIOD < ' || :IDLE_TIME;  
              END  
             END  
         END  
         ELSE IF(OMIT_DATA=1) THEN  
         BEGIN  
         /*OMIT USERS WITH NO DATA*/  
              STR = 'SELECT DISTINCT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  
               || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS,ACTIVE_PERIOD '  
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
          SUSPEND;  
        END  
  END; ";
            return strQuery;
        }
    }
}
