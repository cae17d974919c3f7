/*
 * Supplies, as one C# string, the text of a Firebird ALTER PROCEDURE script that redefines
 * SPECIFIC_URLS_GET_PC_BR as a selectable procedure. The procedure puts a SELECT together from the
 * caller's filter fragments, the exclude list, idle-time settings and the URLs of one profile. It
 * runs that text with FOR EXECUTE STATEMENT and returns one row per result through SUSPEND. Only
 * the script text is built here; running it is left to the caller.
 */
using System;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_6
    {
         /// <summary>
         /// Takes no input and returns a new string on each call. Inside the script,
         /// ENABLE_EXCLUDE_LST = 0 in SETTINGS_TABLE resets URL_COUNT to 0, which leaves out the
         /// EXCLUDE_TABLE filter. That filter keeps a row only when no EXCLUDE_URL occurs anywhere
         /// in URL, ignoring case. The non-empty weekday fragments are wrapped in parentheses and
         /// joined with OR, Monday through Sunday. For example, Monday 'A' and Friday 'B' give '(A)
         /// OR (B)'. When STRTIME is non-empty, rows are also limited by ULT.COMPUTER_USER_ID IS
         /// NULL OR that time expression.
         /// </summary>
         public string SPECIFIC_URLS_GET_PC_BR()
        {
            // Each fragment ends with Environment.NewLine, so the script keeps one PSQL line per
            // source line. Every SELECT variant uses a LEFT JOIN of GROUP_PC_VIEW_BR to
            // URL_LOG_TABLE, with the sub-condition, range, time and timeout filters inside the ON
            // clause. The profile loop doubles single quotes and ORs together one DOMAIN_URL LIKE
            // '%url%' test per PROFILE_URL_TABLE row. If the profile has no rows, the filter
            // becomes ' AND 1=0'. The sort direction is DESC only when the trimmed, uppercased
            // STRSORT equals 'DESC'; any other value gives ASC. DISPLAY_IDLE_TIME resets to 0 for
            // each row. It becomes 1 only when both flags are 1 and SESSIONPERIOD exceeds
            // IDLE_TIME, so idle 300 with session 450 gives 1, while session 300 gives 0.
            return " ALTER PROCEDURE SPECIFIC_URLS_GET_PC_BR(  " + Environment.NewLine
                + @"   STRCONDITION VARCHAR(31000),  " + Environment.NewLine
                + @"   STRSUBCONDITION VARCHAR(23200),  " + Environment.NewLine
                + @"   STRRANGE VARCHAR(2000),  " + Environment.NewLine
                + @"   INTSORT INTEGER,  " + Environment.NewLine
                + @"   STRSORT VARCHAR(5),  " + Environment.NewLine
                + @"   STRSUNDAY VARCHAR(1300),  " + Environment.NewLine
                + @"   STRMONDAY VARCHAR(1300),  " + Environment.NewLine
                + @"   STRTUESDAY VARCHAR(1300),  " + Environment.NewLine
                + @"   STRWEDNESDAY VARCHAR(1300),  " + Environment.NewLine
                + @"   STRTHURSDAY VARCHAR(1300),  " + Environment.NewLine
                + @"   STRFRIDAY VARCHAR(1300),  " + Environment.NewLine
                + @"   STRSATURDAY VARCHAR(1300),  " + Environment.NewLine
                + @"   IDLE_TIME_STATUS SMALLINT,  " + Environment.NewLine
                + @"   DISPLAY_IDLETIME_URLS SMALLINT,  " + Environment.NewLine
                + @"   IDLE_TIME INTEGER,  " + Environment.NewLine
                + @"   PROFILE_ID INTEGER)  " + Environment.NewLine
                + @" RETURNS(  " + Environment.NewLine
                + @"   GROUPPARENT VARCHAR(30),  " + Environment.NewLine
                + @"   COMPUTERGROUPNAME VARCHAR(30),  " + Environment.NewLine
                + @"   COMPUTERNAME VARCHAR(31),  " + Environment.NewLine
                + @"   USERNAME VARCHAR(192),  " + Environment.NewLine
                + @"   URL VARCHAR(257),  " + Environment.NewLine
                + @"   VISITEDTIME TIMESTAMP,  " + Environment.NewLine
                + @"   SESSIONPERIOD INTEGER,  " + Environment.NewLine
                + @"   DISPLAY_IDLE_TIME SMALLINT,  " + Environment.NewLine
                + @"   COMPUTER_ALIAS VARCHAR(63))  " + Environment.NewLine
                + @" AS  " + Environment.NewLine
                + @" DECLARE VARIABLE URL_COUNT INTEGER;  " + Environment.NewLine
                + @" DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine
                + @" DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine
                + @" DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + Environment.NewLine
                + @" DECLARE VARIABLE STEMP_URL VARCHAR(255);  " + Environment.NewLine
                + @" DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000);  " + Environment.NewLine
                + @" DECLARE VARIABLE STRQUERY VARCHAR(32000);  " + Environment.NewLine
                + @" DECLARE VARIABLE STRLIKEQUERY VARCHAR(32000);  " + Environment.NewLine
                + @" BEGIN  " + Environment.NewLine
                + @"      URL_COUNT = 0;  " + Environment.NewLine
                + @"      ENABLE_EXCLUDE_LST = 0;  " + Environment.NewLine
                + @"      STRTIME = '';  " + Environment.NewLine
                + @"      STRURLTIMEOUT='';  " + Environment.NewLine
                + @"           /* STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  " + Environment.NewLine
                + @"            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS '  " + Environment.NewLine
                + @"            || 'FROM GROUP_PC_VIEW_BR GV , URL_LOG_TABLE ULT '  " + Environment.NewLine
                + @"            || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;*/  " + Environment.NewLine
                + @"   " + Environment.NewLine
                + @"      /* EXCLUDE LIST */  " + Environment.NewLine
                + @"      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + Environment.NewLine
                + @"      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + Environment.NewLine
                + @"      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + Environment.NewLine
                + @"      BEGIN  " + Environment.NewLine
                + @"           URL_COUNT = 0;  " + Environment.NewLine
                + @"      END  " + Environment.NewLine
                + @"   " + Environment.NewLine
                + @"      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine
                + @"      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine
                + @"      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine
                + @"      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine
                + @"      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine
                + @"      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine
                + @"      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine
                + @"        " + Environment.NewLine
                + @" 	 IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine
                + @"       BEGIN  " + Environment.NewLine
                + @"         IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine
                + @"         BEGIN  " + Environment.NewLine
                + @"           STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine
                + @"         END  " + Environment.NewLine
                + @"       END  " + Environment.NewLine
                + @"         " + Environment.NewLine
                + @"      IF (STRTIME <> '') THEN  " + Environment.NewLine
                + @"      BEGIN  " + Environment.NewLine
                + @"         IF(STRURLTIMEOUT <>'') THEN  " + Environment.NewLine
                + @"         BEGIN  " + Environment.NewLine
                + @"          STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  " + Environment.NewLine
                + @"            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS '  " + Environment.NewLine
                + @"            || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '  " + Environment.NewLine
                + @"            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine
                + @"            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION || ')'  " + Environment.NewLine
                + @"            || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT ||' ) ' ;  " + Environment.NewLine
                + @"           /* || :STRCONDITION;  " + Environment.NewLine
                + @"          STR = STR || ' OR(' || STRTIME || ')';*/  " + Environment.NewLine
                + @"         END  " + Environment.NewLine
                + @"         ELSE  " + Environment.NewLine
                + @"         BEGIN  " + Environment.NewLine
                + @"          STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  " + Environment.NewLine
                + @"            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS '  " + Environment.NewLine
                + @"            || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '  " + Environment.NewLine
                + @"            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine
                + @"            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION || ')'  " + Environment.NewLine
                + @"            || :STRRANGE ||' AND ( '|| :STRTIME ||')) ';  " + Environment.NewLine
                + @"         /*   || :STRCONDITION;  " + Environment.NewLine
                + @"          STR = STR || ' OR(' || STRTIME || ')';*/  " + Environment.NewLine
                + @"         END  " + Environment.NewLine
                + @"         /*STR = STR || ' AND(' || STRTIME || ')';*/  " + Environment.NewLine
                + @"      END  " + Environment.NewLine
                + @"      ELSE  " + Environment.NewLine
                + @"      BEGIN  " + Environment.NewLine
                + @"         IF(STRURLTIMEOUT <>'') THEN  " + Environment.NewLine
                + @"         BEGIN  " + Environment.NewLine
                + @"          STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  " + Environment.NewLine
                + @"            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS '  " + Environment.NewLine
                + @"            || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '  " + Environment.NewLine
                + @"            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine
                + @"            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " + Environment.NewLine
                + @"            || :STRRANGE || :STRURLTIMEOUT ||') ';  " + Environment.NewLine
                + @"           /* || :STRCONDITION;*/  " + Environment.NewLine
                + @"         END  " + Environment.NewLine
                + @"         ELSE  " + Environment.NewLine
                + @"         BEGIN  " + Environment.NewLine
                + @"          STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW_BR WHERE GROUP_ID=PARENT_ID) AS '  " + Environment.NewLine
                + @"            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS '  " + Environment.NewLine
                + @"            || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '  " + Environment.NewLine
                + @"            || 'ON ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '  " + Environment.NewLine
                + @"            || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM  GROUP_PC_VIEW_BR GV  '|| :STRSUBCONDITION ||') '  " + Environment.NewLine
                + @"            || :STRRANGE || ')';  " + Environment.NewLine
                + @"            /*|| :STRCONDITION;*/  " + Environment.NewLine
                + @"         END  " + Environment.NewLine
                + @"      END  " + Environment.NewLine
                + @"   " + Environment.NewLine
                + @"      IF (URL_COUNT > 0) THEN  " + Environment.NewLine
                + @"      BEGIN  " + Environment.NewLine
                + @"          STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine
                + @"      END  " + Environment.NewLine
                + @"   " + Environment.NewLine
                + @"       /* URL TIMEOUT */  " + Environment.NewLine
                + @"      IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine
                + @"      BEGIN  " + Environment.NewLine
                + @"       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine
                + @"       BEGIN  " + Environment.NewLine
                + @"         /*STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;*/  " + Environment.NewLine
                + @"         STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine
                + @"       END  " + Environment.NewLine
                + @"      END  " + Environment.NewLine
                + @"             " + Environment.NewLine
                + @"       " + Environment.NewLine
                + @"      STRLIKEQUERY='';  " + Environment.NewLine
                + @"     FOR SELECT URL FROM PROFILE_URL_TABLE WHERE PROFILE_ID=:PROFILE_ID INTO :STEMP_URL  " + Environment.NewLine
                + @"     DO   " + Environment.NewLine
                + @"     BEGIN  " + Environment.NewLine
                + @"      IF (STRLIKEQUERY = '') THEN  " + Environment.NewLine
                + @"      BEGIN  " + Environment.NewLine
                + @"       STRLIKEQUERY=STRLIKEQUERY || ' DOMAIN_URL LIKE '||'''' ||'%'|| REPLACE(:STEMP_URL, '''', '''''')|| '%'||'''' ;  " + Environment.NewLine
                + @"      END  " + Environment.NewLine
                + @"      ELSE IF (STRLIKEQUERY <> '') THEN  " + Environment.NewLine
                + @"      BEGIN  " + Environment.NewLine
                + @"       STRLIKEQUERY=STRLIKEQUERY || ' OR DOMAIN_URL LIKE '||'''' ||'%'|| REPLACE(:STEMP_URL, '''', '''''')|| '%'||'''' ;  " + Environment.NewLine
                + @"      END  " + Environment.NewLine
                + @"        " + Environment.NewLine
                + @"     END  " + Environment.NewLine
                + @"      STRLIKEQUERY=IIF(STRLIKEQUERY <> '', ' AND ' ||'(' ||  STRLIKEQUERY  ||')', ' AND 1=0');  " + Environment.NewLine
                + @"       " + Environment.NewLine
                + @"       " + Environment.NewLine
                + @"       " + Environment.NewLine
                + @"       IF (STRTIME <> '') THEN  " + Environment.NewLine
                + @"      BEGIN  " + Environment.NewLine
                + @"         IF(STRURLTIMEOUT <>'') THEN  " + Environment.NewLine
                + @"         BEGIN  " + Environment.NewLine
                + @"         STR = STR || STRLIKEQUERY || :STRCONDITION;  " + Environment.NewLine
                + @"         STR = STR || ' AND(ULT.COMPUTER_USER_ID IS NULL OR (' || STRTIME || '))';  " + Environment.NewLine
                + @"         END  " + Environment.NewLine
                + @"         ELSE  " + Environment.NewLine
                + @"         BEGIN  " + Environment.NewLine
                + @"         STR = STR || STRLIKEQUERY || :STRCONDITION;  " + Environment.NewLine
                + @"         STR = STR || ' AND(ULT.COMPUTER_USER_ID IS NULL OR (' || STRTIME || '))';  " + Environment.NewLine
                + @"         END  " + Environment.NewLine
                + @"      END  " + Environment.NewLine
                + @"      ELSE  " + Environment.NewLine
                + @"      BEGIN  " + Environment.NewLine
                + @"         IF(STRURLTIMEOUT <>'') THEN  " + Environment.NewLine
                + @"         BEGIN  " + Environment.NewLine
                + @"          STR = STR || STRLIKEQUERY || :STRCONDITION;  " + Environment.NewLine
                + @"         END  " + Environment.NewLine
                + @"         ELSE  " + Environment.NewLine
                + @"         BEGIN  " + Environment.NewLine
                + @"           STR = STR || STRLIKEQUERY || :STRCONDITION;  " + Environment.NewLine
                + @"         END  " + Environment.NewLine
                + @"      END  " + Environment.NewLine
                + @"        " + Environment.NewLine
                + @"      " + Environment.NewLine
                + @"     STR=STR || STRLIKEQUERY  || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || IIF(UPPER(TRIM(:STRSORT)) = 'DESC', 'DESC', 'ASC');  " + Environment.NewLine
                + @"       " + Environment.NewLine
                + @"     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine
                + @"     :COMPUTERGROUPNAME,  " + Environment.NewLine
                + @"     :COMPUTERNAME,  " + Environment.NewLine
                + @"     :USERNAME,  " + Environment.NewLine
                + @"     :URL,  " + Environment.NewLine
                + @"     :VISITEDTIME,  " + Environment.NewLine
                + @"     :SESSIONPERIOD,  " + Environment.NewLine
                + @"     :COMPUTER_ALIAS  " + Environment.NewLine
                + @"     DO  " + Environment.NewLine
                + @"     BEGIN  " + Environment.NewLine
                + @"    DISPLAY_IDLE_TIME=0;  " + Environment.NewLine
                + @"     IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine
                + @"        BEGIN  " + Environment.NewLine
                + @"           IF (DISPLAY_IDLETIME_URLS = 1) THEN  " + Environment.NewLine
                + @"           BEGIN  " + Environment.NewLine
                + @"            IF( :SESSIONPERIOD>:IDLE_TIME) THEN  " + Environment.NewLine
                + @"              BEGIN  " + Environment.NewLine
                + @"                DISPLAY_IDLE_TIME=1;  " + Environment.NewLine
                + @"              END  " + Environment.NewLine
                + @"           END  " + Environment.NewLine
                + @"        END  " + Environment.NewLine
                + @"       SUSPEND;  " + Environment.NewLine
                + @"     END  " + Environment.NewLine
                + @"       " + Environment.NewLine
                + @"   " + Environment.NewLine
                + @"       " + Environment.NewLine
                + @" END";
        }
    }
}
