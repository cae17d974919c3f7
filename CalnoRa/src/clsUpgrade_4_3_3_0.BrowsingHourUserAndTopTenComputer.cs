/*
 * Returns the Firebird DDL text of two ALTER PROCEDURE statements as C# strings, one per method;
 * the methods only build text and run nothing themselves. Each procedure builds a dynamic SELECT
 * over URL_LOG_TABLE joined to a group view and may add two filters. One is an exclude-list
 * filter, added only when EXCLUDE_TABLE has rows and SETTINGS_TABLE.ENABLE_EXCLUDE_LST is nonzero.
 * The other is an idle-time cutoff. Each then appends caller-supplied condition text and runs the
 * query with FOR EXECUTE STATEMENT. GET_BROWSING_HOUR_USER splits each visit into hourly rows, and
 * TOPTEN_COMPUTER_GET_BR sums active time per computer and keeps the first ten.
 */
using System;

namespace CalnoRa
{
    public partial class clsUpgrade_4_3_3_0
    {
        /// <summary>
        /// Returns the ALTER PROCEDURE text for GET_BROWSING_HOUR_USER as one string joined with
        /// Environment.NewLine. STRRANGE holds comma-separated 'start#end' times on BROWSE_DATE,
        /// such as '09:00#10:00,14:00#15:00'. Each pair becomes three OR'd tests that keep a row
        /// whose end, start or whole span meets the window, and the set is wrapped as ' AND ( ...
        /// )', so a null range adds no time filter. A visit ends at VISITED_TIME +
        /// ACTIVE_PERIOD/86400, which turns seconds into a fraction of a day. STRCONDITION is
        /// spliced in raw after the exclude and idle clauses, so it must be empty or start with '
        /// AND'. ORDER BY 6 sorts by the hour-bucket column.
        /// </summary>
        public string GET_BROWSING_HOUR_USER()
        {
            // The filter loop leaves STRRANGE NULL, so each fetched row refills it from TEMPRANGE
            // and keeps the raw span in START_TIME/END_TIME. For every window, the span is clipped
            // to that window, or dropped when it falls outside, and then cut at hour marks; TIME
            // subtraction gives seconds. For example, span 09:40-11:15 in window 09:00-12:00 gives
            // START_HR 9 and END_HR 11, and rows for 09:00 with 1200, 10:00 with 3600 and 11:00
            // with 900. After each SUSPEND, VISITEDTIME moves to the next hour. A span inside one
            // hour yields a single row.
            return 
                " ALTER PROCEDURE GET_BROWSING_HOUR_USER(  " + Environment.NewLine +
                "   STRCONDITION VARCHAR(32000),  " + Environment.NewLine +
                "   BROWSE_DATE DATE,  " + Environment.NewLine +
                "   STRRANGE VARCHAR(5000),  " + Environment.NewLine +
                "   IDLE_TIME_STATUS SMALLINT,  " + Environment.NewLine +
                "   DISPLAY_IDLETIME_URLS SMALLINT,  " + Environment.NewLine +
                "   IDLE_TIME INTEGER)  " + Environment.NewLine +
                " RETURNS(  " + Environment.NewLine +
                "   USERGROUPNAME VARCHAR(100),  " + Environment.NewLine +
                "   USERNAME VARCHAR(192),  " + Environment.NewLine +
                "   SESSIONPERIOD INTEGER,  " + Environment.NewLine +
                "   VISITED_TIME TIME,  " + Environment.NewLine +
                "   VISITEDTIME TIMESTAMP,  " + Environment.NewLine +
                "   OUT_TIME TIMESTAMP)  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " DECLARE VARIABLE START_HR SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE END_HR SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE STRQRY VARCHAR(32000);  " + Environment.NewLine +
                " DECLARE VARIABLE ENABLE_URL_TIMEOUT SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + Environment.NewLine +
                " DECLARE VARIABLE URL_COUNT INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE INP_TIME TIMESTAMP;  " + Environment.NewLine +
                " DECLARE VARIABLE INP2_TIME TIMESTAMP;  " + Environment.NewLine +
                " DECLARE VARIABLE COMMAPOS INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE HASHPOS INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE TEMPTIME VARCHAR(500);  " + Environment.NewLine +
                " DECLARE VARIABLE TEMPRANGE VARCHAR(5000);  " + Environment.NewLine +
                " DECLARE VARIABLE TIMECONDITION VARCHAR(20000);  " + Environment.NewLine +
                " DECLARE VARIABLE TIME1 TIME;  " + Environment.NewLine +
                " DECLARE VARIABLE TIME2 TIME;  " + Environment.NewLine +
                " DECLARE VARIABLE START_TIME TIMESTAMP;  " + Environment.NewLine +
                " DECLARE VARIABLE END_TIME TIMESTAMP;  " + Environment.NewLine +
                " DECLARE VARIABLE TEMP_OUTTIME TIME;  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "   /*FORM THE CONDITIONS FROM TIME STRING*/  " + Environment.NewLine +
                " /*       ================================================================*/  " + Environment.NewLine +
                " TIMECONDITION ='';  " + Environment.NewLine +
                " TEMPRANGE = STRRANGE;  " + Environment.NewLine +
                "  WHILE (STRRANGE IS NOT NULL)  " + Environment.NewLine +
                "  DO  " + Environment.NewLine +
                "  BEGIN  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "       EXECUTE PROCEDURE POS(',', STRRANGE) returning_values :COMMAPOS;  " + Environment.NewLine +
                "       IF (COMMAPOS > 0) THEN  " + Environment.NewLine +
                "       BEGIN  " + Environment.NewLine +
                "            TEMPTIME = SUBSTRING(STRRANGE FROM 1 FOR COMMAPOS-1);  " + Environment.NewLine +
                "           /* EXECUTE PROCEDURE LEN(STRRANGE) returning_values :STRLEN; */  " + Environment.NewLine +
                "            STRRANGE = SUBSTRING(STRRANGE FROM COMMAPOS+1);  " + Environment.NewLine +
                "       END  " + Environment.NewLine +
                "       ELSE  " + Environment.NewLine +
                "       BEGIN  " + Environment.NewLine +
                "            TEMPTIME = STRRANGE;  " + Environment.NewLine +
                "            STRRANGE = NULL;  " + Environment.NewLine +
                "       END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "       EXECUTE PROCEDURE POS('#', TEMPTIME) returning_values :HASHPOS;  " + Environment.NewLine +
                "       IF (HASHPOS > 0) THEN  " + Environment.NewLine +
                "       BEGIN  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "       TIME1 = CAST(SUBSTRING(TEMPTIME FROM 1 FOR HASHPOS-1)AS TIME);  " + Environment.NewLine +
                "       TIME2 = CAST(SUBSTRING(TEMPTIME FROM HASHPOS+1)AS TIME);  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "       INP_TIME = CAST((BROWSE_DATE || ' ' || TIME1) AS TIMESTAMP);  " + Environment.NewLine +
                "       INP2_TIME = CAST((BROWSE_DATE || ' ' || TIME2) AS TIMESTAMP);  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "       IF (TIMECONDITION <> '') THEN  " + Environment.NewLine +
                "       BEGIN  " + Environment.NewLine +
                "       TIMECONDITION = TIMECONDITION || ' OR ';  " + Environment.NewLine +
                "       END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "        TIMECONDITION = TIMECONDITION || '(((VISITED_TIME  + (CAST (ACTIVE_PERIOD AS DOUBLE PRECISION)/(CAST( 86400 AS DOUBLE PRECISION)))) between ''' || :INP_TIME || ''' and ''' || :INP2_TIME ||  ''')'  " + Environment.NewLine +
                "       || ' or (VISITED_TIME between ''' || :INP_TIME || ''' and ''' || :INP2_TIME ||''')'  " + Environment.NewLine +
                "       || ' or (VISITED_TIME < ''' || :INP_TIME || ''' and (VISITED_TIME  + (CAST (ACTIVE_PERIOD AS DOUBLE PRECISION)/(CAST( 86400 AS DOUBLE PRECISION)))) > ''' || :INP2_TIME || ''') )';  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "       END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "  END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "       IF (TIMECONDITION <> '') THEN  " + Environment.NewLine +
                "       BEGIN  " + Environment.NewLine +
                "       TIMECONDITION = ' AND ( ' || TIMECONDITION || ' )';  " + Environment.NewLine +
                "       END  " + Environment.NewLine +
                " /*=====================================================================*/  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "      ENABLE_URL_TIMEOUT = IDLE_TIME_STATUS;  " + Environment.NewLine +
                "      URL_COUNT = 0;  " + Environment.NewLine +
                "      ENABLE_EXCLUDE_LST = 0;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "      /*SELECT ENABLE_URL_TIMEOUT FROM SETTINGS_TABLE INTO :ENABLE_URL_TIMEOUT;*/  " + Environment.NewLine +
                "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + Environment.NewLine +
                "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "           URL_COUNT = 0;  " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "     /* STRQRY = 'SELECT VISITED_TIME, CAST((SESSION_PERIOD/60) AS INT),'  " + Environment.NewLine +
                "      ||' (VISITED_TIME  + (CAST (SESSION_PERIOD AS DOUBLE PRECISION)/(CAST( 86400 AS DOUBLE PRECISION)))) AS OUT_TIME, Group_Name, User_Name, cast(EXTRACT(HOUR FROM VISITED_TIME) || '':00:00'' as time) AS VISITED_TIME'  " + Environment.NewLine +
                "      ||' FROM URL_LOG_TABLE ULT, USER_TABLE,GROUP_TABLE GT,COMPUTER_USER_TABLE CUT WHERE  GT.GROUP_TYPE=1  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  GT.Group_ID=User_Table.Group_ID AND CUT.User_ID=User_Table.User_ID ';  " + Environment.NewLine +
                "     */  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "    /*  STRQRY = 'SELECT VISITED_TIME, CAST((SESSION_PERIOD/60) AS INT),'  " + Environment.NewLine +
                "      ||' (VISITED_TIME  + (CAST (SESSION_PERIOD AS DOUBLE PRECISION)/(CAST( 86400 AS DOUBLE PRECISION)))) AS OUT_TIME, Group_Name, User_Name, cast(EXTRACT(HOUR FROM VISITED_TIME) || '':00:00'' as time) AS VISITED_TIME'  " + Environment.NewLine +
                "      ||' FROM URL_LOG_TABLE ULT, USER_TABLE,GROUP_TABLE GT,COMPUTER_USER_TABLE CUT, COMPUTER_FEATURES CF WHERE  GT.GROUP_TYPE=1  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  GT.Group_ID=User_Table.Group_ID AND CUT.User_ID=User_Table.User_ID AND CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EBR=1 ';  " + Environment.NewLine +
                " */  " + Environment.NewLine +
                "       STRQRY = 'SELECT VISITED_TIME, CAST((ACTIVE_PERIOD/60) AS INT),'  " + Environment.NewLine +
                "      ||' (VISITED_TIME  + (CAST (ACTIVE_PERIOD AS DOUBLE PRECISION)/(CAST( 86400 AS DOUBLE PRECISION)))) AS OUT_TIME, Group_Name, User_Name, cast(EXTRACT(HOUR FROM VISITED_TIME) || '':00:00'' as time) AS VISITED_TIME'  " + Environment.NewLine +
                "      ||' FROM URL_LOG_TABLE ULT,GROUP_USER_VIEW_BR GV WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  ';  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "      IF (URL_COUNT > 0) THEN  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "          STRQRY = STRQRY || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "    /* URL TIMEOUT */  " + Environment.NewLine +
                "      IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine +
                "       BEGIN  " + Environment.NewLine +
                "          STRQRY = STRQRY || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine +
                "       END  " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "      STRQRY = STRQRY || :STRCONDITION || TIMECONDITION || ' ORDER BY 6';  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /* for reuse */  " + Environment.NewLine +
                " STRRANGE = NULL;  " + Environment.NewLine +
                " TEMPTIME = NULL;  " + Environment.NewLine +
                " TIME1 = NULL;  " + Environment.NewLine +
                " TIME2=NULL;  " + Environment.NewLine +
                " INP_TIME = NULL;  " + Environment.NewLine +
                " INP2_TIME = NULL;  " + Environment.NewLine +
                " COMMAPOS = NULL;  " + Environment.NewLine +
                " HASHPOS = NULL;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "  FOR EXECUTE STATEMENT (STRQRY) INTO  :VISITEDTIME, :SESSIONPERIOD,  :OUT_TIME, :UserGroupName, :UserName, :VISITED_TIME  " + Environment.NewLine +
                "   DO  " + Environment.NewLine +
                "   BEGIN  " + Environment.NewLine +
                "        STRRANGE = TEMPRANGE;  " + Environment.NewLine +
                "        START_TIME = VISITEDTIME;  " + Environment.NewLine +
                "        END_TIME = OUT_TIME;  " + Environment.NewLine +
                "        EXECUTE PROCEDURE GET_START_END_TIME(:BROWSE_DATE, :TEMPRANGE, :VISITEDTIME, :OUT_TIME) RETURNING_VALUES (:VISITEDTIME, :OUT_TIME);  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "        /* Process for each start and end time */  " + Environment.NewLine +
                "        WHILE (STRRANGE IS NOT NULL)  " + Environment.NewLine +
                "        DO  " + Environment.NewLine +
                "        BEGIN  " + Environment.NewLine +
                "             EXECUTE PROCEDURE POS(',', STRRANGE) returning_values :COMMAPOS;  " + Environment.NewLine +
                "             IF (COMMAPOS > 0) THEN  " + Environment.NewLine +
                "             BEGIN  " + Environment.NewLine +
                "                  TEMPTIME = SUBSTRING(STRRANGE FROM 1 FOR COMMAPOS-1);  " + Environment.NewLine +
                "                  STRRANGE = SUBSTRING(STRRANGE FROM COMMAPOS+1);  " + Environment.NewLine +
                "             END  " + Environment.NewLine +
                "             ELSE  " + Environment.NewLine +
                "             BEGIN  " + Environment.NewLine +
                "                  TEMPTIME = STRRANGE;  " + Environment.NewLine +
                "                  STRRANGE = NULL;  " + Environment.NewLine +
                "             END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "             EXECUTE PROCEDURE POS('#', TEMPTIME) returning_values :HASHPOS;  " + Environment.NewLine +
                "             IF (HASHPOS > 0) THEN  " + Environment.NewLine +
                "             BEGIN  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "                  TIME1 = CAST(SUBSTRING(TEMPTIME FROM 1 FOR HASHPOS-1)AS TIME);  " + Environment.NewLine +
                "                  TIME2 = CAST(SUBSTRING(TEMPTIME FROM HASHPOS+1)AS TIME);  " + Environment.NewLine +
                "                  INP_TIME = CAST((BROWSE_DATE || ' ' || TIME1) AS TIMESTAMP);  " + Environment.NewLine +
                "                  INP2_TIME = CAST((BROWSE_DATE || ' ' || TIME2) AS TIMESTAMP);  " + Environment.NewLine +
                "             END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "             IF ((START_TIME BETWEEN INP_TIME AND INP2_TIME) AND (END_TIME BETWEEN INP_TIME AND INP2_TIME)) THEN  " + Environment.NewLine +
                "             BEGIN  " + Environment.NewLine +
                "                  VISITEDTIME = START_TIME;  " + Environment.NewLine +
                "                  OUT_TIME = END_TIME;  " + Environment.NewLine +
                "             END  " + Environment.NewLine +
                "             ELSE IF ((START_TIME BETWEEN INP_TIME AND INP2_TIME) AND (END_TIME > INP2_TIME)) THEN  " + Environment.NewLine +
                "             BEGIN  " + Environment.NewLine +
                "                  VISITEDTIME = START_TIME;  " + Environment.NewLine +
                "                  OUT_TIME = INP2_TIME;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "             END  " + Environment.NewLine +
                "             ELSE IF ((START_TIME < INP_TIME) AND (END_TIME BETWEEN INP_TIME AND INP2_TIME))THEN  " + Environment.NewLine +
                "             BEGIN  " + Environment.NewLine +
                "                  VISITEDTIME = INP_TIME;  " + Environment.NewLine +
                "                  OUT_TIME = END_TIME;  " + Environment.NewLine +
                "             END  " + Environment.NewLine +
                "             ELSE IF ((START_TIME < INP_TIME) AND (END_TIME > INP2_TIME))THEN  " + Environment.NewLine +
                "             BEGIN  " + Environment.NewLine +
                "                  VISITEDTIME = INP_TIME;  " + Environment.NewLine +
                "                  OUT_TIME = INP2_TIME;  " + Environment.NewLine +
                "             END  " + Environment.NewLine +
                "             ELSE  " + Environment.NewLine +
                "             BEGIN  " + Environment.NewLine +
                "                  VISITEDTIME = NULL;  " + Environment.NewLine +
                "                  OUT_TIME = NULL;  " + Environment.NewLine +
                "             END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "              IF ((VISITEDTIME IS NOT NULL) AND (OUT_TIME IS NOT NULL)) THEN  " + Environment.NewLine +
                "              BEGIN  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "                   START_HR = EXTRACT(HOUR FROM VISITEDTIME);  " + Environment.NewLine +
                "                   END_HR = EXTRACT(HOUR FROM OUT_TIME);  " + Environment.NewLine +
                "                   IF (START_HR = END_HR) THEN  " + Environment.NewLine +
                "                   BEGIN  " + Environment.NewLine +
                "                        SESSIONPERIOD = cast((CAST(OUT_TIME AS TIME)- CAST(VISITEDTIME AS TIME)) as DOUBLE PRECISION);  " + Environment.NewLine +
                "                        VISITED_TIME =  cast(EXTRACT(HOUR FROM VISITEDTIME) || ':00:00' as time);  " + Environment.NewLine +
                "                        SUSPEND;  " + Environment.NewLine +
                "                   END  " + Environment.NewLine +
                "                   ELSE  " + Environment.NewLine +
                "                   BEGIN  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "                        WHILE (START_HR <= END_HR)DO  " + Environment.NewLine +
                "                        BEGIN  " + Environment.NewLine +
                "                             IF (START_HR = END_HR) THEN  " + Environment.NewLine +
                "                             BEGIN  " + Environment.NewLine +
                "                                 SESSIONPERIOD = cast((CAST(OUT_TIME AS TIME)- CAST(VISITEDTIME AS TIME)) as DOUBLE PRECISION);  " + Environment.NewLine +
                "                                 VISITED_TIME =  cast(EXTRACT(HOUR FROM VISITEDTIME) || ':00:00' as time);  " + Environment.NewLine +
                "                                 SUSPEND;  " + Environment.NewLine +
                "                                 START_HR = START_HR + 1;  " + Environment.NewLine +
                "                             END  " + Environment.NewLine +
                "                             ELSE  " + Environment.NewLine +
                "                             BEGIN  " + Environment.NewLine +
                "                                 START_HR = START_HR + 1;  " + Environment.NewLine +
                "                                 TEMP_OUTTIME =  cast( START_HR || ':00:00' as time);  " + Environment.NewLine +
                "                                 SESSIONPERIOD = cast((CAST(TEMP_OUTTIME AS TIME)- CAST(VISITEDTIME AS TIME)) as DOUBLE PRECISION);  " + Environment.NewLine +
                "                                 VISITED_TIME =  cast(EXTRACT(HOUR FROM VISITEDTIME) || ':00:00' as time);  " + Environment.NewLine +
                "                                 SUSPEND;  " + Environment.NewLine +
                "                                 VISITEDTIME = CAST((BROWSE_DATE || ' ' || TEMP_OUTTIME) AS TIMESTAMP);  " + Environment.NewLine +
                "                             END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "                        END  " + Environment.NewLine +
                "                   END  " + Environment.NewLine +
                "                END  " + Environment.NewLine +
                "        END  " + Environment.NewLine +
                "  END  " + Environment.NewLine +
                " END";

        }

        /// <summary>
        /// Returns the ALTER PROCEDURE text for TOPTEN_COMPUTER_GET_BR, which yields up to ten
        /// computer names, each with its summed ACTIVE_PERIOD divided by 60 and cast to INT,
        /// largest first via ORDER BY 2 DESC. OPERATOR_ROLE 0 reads every group in
        /// GROUP_TOPN_VIEW_BR. A positive role adds a join to OPERATOR_GROUP_TABLE, so only groups
        /// tied to OPERATOR_ID count. STRCONDITION is appended straight after the WHERE join, so it
        /// must be empty or start with ' AND'.
        /// </summary>
        public string TOPTEN_COMPUTER_GET_BR()
        {
            // Each weekday parameter is used as a ready SQL condition. Every nonempty one is
            // wrapped in parentheses and OR'd onto STRTIME, Monday first and Sunday last, so
            // Monday 'A' and Friday 'B' give '(A) OR (B)', appended as ' AND((A) OR (B))'; if all
            // days are empty, nothing is added. The exclude filter drops any row whose URL
            // contains an EXCLUDE_URL, ignoring case. With IDLE_TIME_STATUS 1 and
            // DISPLAY_IDLETIME_URLS 0, rows whose SESSION_PERIOD is IDLE_TIME or more are left
            // out. FIRST 10 limits the grouped, sorted result.
            return
                " ALTER PROCEDURE TOPTEN_COMPUTER_GET_BR(  " + Environment.NewLine +
                "   STRCONDITION VARCHAR(32000),  " + Environment.NewLine +
                "   STRSUNDAY VARCHAR(1300),  " + Environment.NewLine +
                "   STRMONDAY VARCHAR(1300),  " + Environment.NewLine +
                "   STRTUESDAY VARCHAR(1300),  " + Environment.NewLine +
                "   STRWEDNESDAY VARCHAR(1300),  " + Environment.NewLine +
                "   STRTHURSDAY VARCHAR(1300),  " + Environment.NewLine +
                "   STRFRIDAY VARCHAR(1300),  " + Environment.NewLine +
                "   STRSATURDAY VARCHAR(1300),  " + Environment.NewLine +
                "   IDLE_TIME_STATUS SMALLINT,  " + Environment.NewLine +
                "   DISPLAY_IDLETIME_URLS SMALLINT,  " + Environment.NewLine +
                "   IDLE_TIME INTEGER,  " + Environment.NewLine +
                "   OPERATOR_ID INTEGER,  " + Environment.NewLine +
                "   OPERATOR_ROLE INTEGER)  " + Environment.NewLine +
                " RETURNS(  " + Environment.NewLine +
                "   COMPUTERNAME VARCHAR(63),  " + Environment.NewLine +
                "   SESSIONPERIOD INTEGER)  " + Environment.NewLine +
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
                "     /* STR = 'SELECT FIRST 10 COMPUTER_NAME, CAST(SUM(SESSION_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM'  " + Environment.NewLine +
                "            || ' URL_LOG_TABLE ULT, COMPUTER_TABLE ,COMPUTER_USER_TABLE CUT WHERE ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID '  " + Environment.NewLine +
                "            || :STRCONDITION;*/  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "            IF (OPERATOR_ROLE=0) THEN  " + Environment.NewLine +
                "            BEGIN  " + Environment.NewLine +
                "               STR = 'SELECT FIRST 10 COMPUTER_NAME, CAST(SUM(ACTIVE_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM'  " + Environment.NewLine +
                "                || ' URL_LOG_TABLE ULT,  GROUP_TOPN_VIEW_BR GV '  " + Environment.NewLine +
                "                || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  '  " + Environment.NewLine +
                "                || :STRCONDITION;  " + Environment.NewLine +
                "            END  " + Environment.NewLine +
                "            ELSE IF(OPERATOR_ROLE>0) THEN  " + Environment.NewLine +
                "            BEGIN  " + Environment.NewLine +
                "               STR = 'SELECT FIRST 10 COMPUTER_NAME, CAST(SUM(ACTIVE_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM '  " + Environment.NewLine +
                "                 || ' URL_LOG_TABLE ULT,  GROUP_TOPN_VIEW_BR GV, OPERATOR_GROUP_TABLE O '  " + Environment.NewLine +
                "                 || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND O.GROUP_ID=GV.GROUP_ID AND O.OPERATOR_ID= '||OPERATOR_ID ||' '  " + Environment.NewLine +
                "                 || :STRCONDITION;  " + Environment.NewLine +
                "            END  " + Environment.NewLine +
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
                "           STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "   " + Environment.NewLine +
                "   /* URL TIMEOUT */  " + Environment.NewLine +
                "      IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine +
                "       BEGIN  " + Environment.NewLine +
                "           STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine +
                "       END  " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "      STR = STR || ' GROUP BY COMPUTER_NAME ORDER BY 2 DESC';  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "     FOR EXECUTE STATEMENT (STR) INTO  " + Environment.NewLine +
                "     :COMPUTERNAME,  " + Environment.NewLine +
                "     :SESSIONPERIOD  " + Environment.NewLine +
                "     DO  " + Environment.NewLine +
                "     BEGIN  " + Environment.NewLine +
                "       SUSPEND;  " + Environment.NewLine +
                "     END  " + Environment.NewLine +
                " END";
        }
    }
}
