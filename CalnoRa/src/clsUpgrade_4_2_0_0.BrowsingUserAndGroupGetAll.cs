/*
 * Builds the text of ALTER PROCEDURE statements that redefine five stored procedures. Each method
 * returns one statement, with its lines joined by Environment.NewLine. Nothing here runs the text,
 * and ALTER only succeeds if the procedure already exists, so the caller must run each string
 * against a database that already has these procedures. The methods share no state and can be
 * called in any order. The procedures they define still depend on the database: the POS and
 * GET_START_END_TIME procedures, GROUP_USER_VIEW_BR, URL_LOG_TABLE, EXCLUDE_TABLE, SETTINGS_TABLE,
 * GROUP_TABLE and OPERATOR_GROUP_TABLE.
 */
using System;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
        /// <summary>
        /// Returns the definition of GET_BROWSING_HOUR_USER. For one BROWSE_DATE, that procedure
        /// reads logged browsing sessions, clips each one to the requested time ranges and splits
        /// the clipped part into one output row per clock hour. In each row, VISITED_TIME is the
        /// hour bucket (for example 10:00:00) and SESSIONPERIOD is the TIME difference for that
        /// slice, not the minutes value the inner query selects. The minutes value is always
        /// overwritten before any SUSPEND.
        /// </summary>
        public string GET_BROWSING_HOUR_USER()
        {
            // STRRANGE is a comma-separated list of start#end pairs, such as
            // '09:00:00#12:00:00,14:00:00#17:00:00'. The first WHILE loop consumes a copy of it to
            // build TIMECONDITION. For each pair it ORs three overlap tests: the session end falls
            // in the range, the start falls in it, or the session spans the whole range. The
            // session end is VISITED_TIME plus SESSION_PERIOD/86400 days, so SESSION_PERIOD is
            // read as seconds. TEMPRANGE keeps the original list so it can be reparsed for each
            // fetched row. If STRRANGE is NULL, neither loop runs and no rows are returned.
            return " ALTER PROCEDURE GET_BROWSING_HOUR_USER(  " + System.Environment.NewLine +
                               "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + System.Environment.NewLine +
                               "   BROWSE_DATE DATE,  " + System.Environment.NewLine +
                               "   STRRANGE VARCHAR(1000) CHARACTER SET NONE,  " + System.Environment.NewLine +
                               "   IDLE_TIME_STATUS SMALLINT,  " + System.Environment.NewLine +
                               "   DISPLAY_IDLETIME_URLS SMALLINT,  " + System.Environment.NewLine +
                               "   IDLE_TIME INTEGER)  " + System.Environment.NewLine +
                               " RETURNS(  " + System.Environment.NewLine +
                               "   USERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                               "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + System.Environment.NewLine +
                               "   SESSIONPERIOD INTEGER,  " + System.Environment.NewLine +
                               "   VISITED_TIME TIME,  " + System.Environment.NewLine +
                               "   VISITEDTIME TIMESTAMP,  " + System.Environment.NewLine +
                               "   OUT_TIME TIMESTAMP)  " + System.Environment.NewLine +
                               " AS  " + System.Environment.NewLine +
                               " DECLARE VARIABLE START_HR SMALLINT;  " + System.Environment.NewLine +
                               " DECLARE VARIABLE END_HR SMALLINT;  " + System.Environment.NewLine +
                               " DECLARE VARIABLE STRQRY VARCHAR(32000);  " + System.Environment.NewLine +
                               " DECLARE VARIABLE ENABLE_URL_TIMEOUT SMALLINT;  " + System.Environment.NewLine +
                               " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + System.Environment.NewLine +
                               " DECLARE VARIABLE URL_COUNT INTEGER;  " + System.Environment.NewLine +
                               " DECLARE VARIABLE INP_TIME TIMESTAMP;  " + System.Environment.NewLine +
                               " DECLARE VARIABLE INP2_TIME TIMESTAMP;  " + System.Environment.NewLine +
                               " DECLARE VARIABLE COMMAPOS INTEGER;  " + System.Environment.NewLine +
                               " DECLARE VARIABLE HASHPOS INTEGER;  " + System.Environment.NewLine +
                               " DECLARE VARIABLE TEMPTIME VARCHAR(20);  " + System.Environment.NewLine +
                               " DECLARE VARIABLE TEMPRANGE VARCHAR(1000);  " + System.Environment.NewLine +
                               " DECLARE VARIABLE TIMECONDITION VARCHAR(10000);  " + System.Environment.NewLine +
                               " DECLARE VARIABLE TIME1 TIME;  " + System.Environment.NewLine +
                               " DECLARE VARIABLE TIME2 TIME;  " + System.Environment.NewLine +
                               " DECLARE VARIABLE START_TIME TIMESTAMP;  " + System.Environment.NewLine +
                               " DECLARE VARIABLE END_TIME TIMESTAMP;  " + System.Environment.NewLine +
                               " DECLARE VARIABLE TEMP_OUTTIME TIME;  " + System.Environment.NewLine +
                               " BEGIN  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "   /*FORM THE CONDITIONS FROM TIME STRING*/  " + System.Environment.NewLine +
                               " /*       ================================================================*/  " + System.Environment.NewLine +
                               " TIMECONDITION ='';  " + System.Environment.NewLine +
                               " TEMPRANGE = STRRANGE;  " + System.Environment.NewLine +
                               "  WHILE (STRRANGE IS NOT NULL)  " + System.Environment.NewLine +
                               "  DO  " + System.Environment.NewLine +
                               "  BEGIN  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "       EXECUTE PROCEDURE POS(',', STRRANGE) returning_values :COMMAPOS;  " + System.Environment.NewLine +
                               "       IF (COMMAPOS > 0) THEN  " + System.Environment.NewLine +
                               "       BEGIN  " + System.Environment.NewLine +
                               "            TEMPTIME = SUBSTRING(STRRANGE FROM 1 FOR COMMAPOS-1);  " + System.Environment.NewLine +
                               "           /* EXECUTE PROCEDURE LEN(STRRANGE) returning_values :STRLEN; */  " + System.Environment.NewLine +
                               "            STRRANGE = SUBSTRING(STRRANGE FROM COMMAPOS+1);  " + System.Environment.NewLine +
                               "       END  " + System.Environment.NewLine +
                               "       ELSE  " + System.Environment.NewLine +
                               "       BEGIN  " + System.Environment.NewLine +
                               "            TEMPTIME = STRRANGE;  " + System.Environment.NewLine +
                               "            STRRANGE = NULL;  " + System.Environment.NewLine +
                               "       END  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "       EXECUTE PROCEDURE POS('#', TEMPTIME) returning_values :HASHPOS;  " + System.Environment.NewLine +
                               "       IF (HASHPOS > 0) THEN  " + System.Environment.NewLine +
                               "       BEGIN  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "       TIME1 = CAST(SUBSTRING(TEMPTIME FROM 1 FOR HASHPOS-1)AS TIME);  " + System.Environment.NewLine +
                               "       TIME2 = CAST(SUBSTRING(TEMPTIME FROM HASHPOS+1)AS TIME);  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "       INP_TIME = CAST((BROWSE_DATE || ' ' || TIME1) AS TIMESTAMP);  " + System.Environment.NewLine +
                               "       INP2_TIME = CAST((BROWSE_DATE || ' ' || TIME2) AS TIMESTAMP);  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "       IF (TIMECONDITION <> '') THEN  " + System.Environment.NewLine +
                               "       BEGIN  " + System.Environment.NewLine +
                               "       TIMECONDITION = TIMECONDITION || ' OR ';  " + System.Environment.NewLine +
                               "       END  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "        TIMECONDITION = TIMECONDITION || '(((VISITED_TIME  + (CAST (SESSION_PERIOD AS DOUBLE PRECISION)/(CAST( 86400 AS DOUBLE PRECISION)))) between ''' || :INP_TIME || ''' and ''' || :INP2_TIME ||  ''')'  " + System.Environment.NewLine +
                                "       || ' or (VISITED_TIME between ''' || :INP_TIME || ''' and ''' || :INP2_TIME ||''')'  " + System.Environment.NewLine +
                                "       || ' or (VISITED_TIME < ''' || :INP_TIME || ''' and (VISITED_TIME  + (CAST (SESSION_PERIOD AS DOUBLE PRECISION)/(CAST( 86400 AS DOUBLE PRECISION)))) > ''' || :INP2_TIME || ''') )';  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "       END  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "  END  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "       IF (TIMECONDITION <> '') THEN  " + System.Environment.NewLine +
                               "       BEGIN  " + System.Environment.NewLine +
                               "       TIMECONDITION = ' AND ( ' || TIMECONDITION || ' )';  " + System.Environment.NewLine +
                               "       END  " + System.Environment.NewLine +
                               " /*=====================================================================*/  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "      ENABLE_URL_TIMEOUT = IDLE_TIME_STATUS;  " + System.Environment.NewLine +
                               "      URL_COUNT = 0;  " + System.Environment.NewLine +
                               "      ENABLE_EXCLUDE_LST = 0;  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "      /*SELECT ENABLE_URL_TIMEOUT FROM SETTINGS_TABLE INTO :ENABLE_URL_TIMEOUT;*/  " + System.Environment.NewLine +
                               "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + System.Environment.NewLine +
                               "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + System.Environment.NewLine +
                               "      BEGIN  " + System.Environment.NewLine +
                               "           URL_COUNT = 0;  " + System.Environment.NewLine +
                               "      END  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "     /* STRQRY = 'SELECT VISITED_TIME, CAST((SESSION_PERIOD/60) AS INT),'  " + System.Environment.NewLine +
                               "      ||' (VISITED_TIME  + (CAST (SESSION_PERIOD AS DOUBLE PRECISION)/(CAST( 86400 AS DOUBLE PRECISION)))) AS OUT_TIME, Group_Name, User_Name, cast(EXTRACT(HOUR FROM VISITED_TIME) || '':00:00'' as time) AS VISITED_TIME'  " + System.Environment.NewLine +
                               "      ||' FROM URL_LOG_TABLE ULT, USER_TABLE,GROUP_TABLE GT,COMPUTER_USER_TABLE CUT WHERE  GT.GROUP_TYPE=1  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  GT.Group_ID=User_Table.Group_ID AND CUT.User_ID=User_Table.User_ID ';  " + System.Environment.NewLine +
                               "     */  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "    /*  STRQRY = 'SELECT VISITED_TIME, CAST((SESSION_PERIOD/60) AS INT),'  " + System.Environment.NewLine +
                               "      ||' (VISITED_TIME  + (CAST (SESSION_PERIOD AS DOUBLE PRECISION)/(CAST( 86400 AS DOUBLE PRECISION)))) AS OUT_TIME, Group_Name, User_Name, cast(EXTRACT(HOUR FROM VISITED_TIME) || '':00:00'' as time) AS VISITED_TIME'  " + System.Environment.NewLine +
                               "      ||' FROM URL_LOG_TABLE ULT, USER_TABLE,GROUP_TABLE GT,COMPUTER_USER_TABLE CUT, COMPUTER_FEATURES CF WHERE  GT.GROUP_TYPE=1  AND ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  GT.Group_ID=User_Table.Group_ID AND CUT.User_ID=User_Table.User_ID AND CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EBR=1 ';  " + System.Environment.NewLine +
                               " */  " + System.Environment.NewLine +
                               "       STRQRY = 'SELECT VISITED_TIME, CAST((SESSION_PERIOD/60) AS INT),'  " + System.Environment.NewLine +
                               "      ||' (VISITED_TIME  + (CAST (SESSION_PERIOD AS DOUBLE PRECISION)/(CAST( 86400 AS DOUBLE PRECISION)))) AS OUT_TIME, Group_Name, User_Name, cast(EXTRACT(HOUR FROM VISITED_TIME) || '':00:00'' as time) AS VISITED_TIME'  " + System.Environment.NewLine +
                               "      ||' FROM URL_LOG_TABLE ULT,GROUP_USER_VIEW_BR GV WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  ';  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "      IF (URL_COUNT > 0) THEN  " + System.Environment.NewLine +
                               "      BEGIN  " + System.Environment.NewLine +
                               "          STRQRY = STRQRY || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + System.Environment.NewLine +
                               "      END  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "    /* URL TIMEOUT */  " + System.Environment.NewLine +
                               "      IF (IDLE_TIME_STATUS = 1) THEN  " + System.Environment.NewLine +
                               "      BEGIN  " + System.Environment.NewLine +
                               "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + System.Environment.NewLine +
                               "       BEGIN  " + System.Environment.NewLine +
                               "          STRQRY = STRQRY || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + System.Environment.NewLine +
                               "       END  " + System.Environment.NewLine +
                               "      END  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "      STRQRY = STRQRY || :STRCONDITION || TIMECONDITION || ' ORDER BY 6';  " + System.Environment.NewLine +
                               
                               "   " + System.Environment.NewLine +
                               " /* for reuse */  " + System.Environment.NewLine +
                               " STRRANGE = NULL;  " + System.Environment.NewLine +
                               " TEMPTIME = NULL;  " + System.Environment.NewLine +
                               " TIME1 = NULL;  " + System.Environment.NewLine +
                               " TIME2=NULL;  " + System.Environment.NewLine +
                               " INP_TIME = NULL;  " + System.Environment.NewLine +
                               " INP2_TIME = NULL;  " + System.Environment.NewLine +
                               " COMMAPOS = NULL;  " + System.Environment.NewLine +
                               " HASHPOS = NULL;  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "  FOR EXECUTE STATEMENT (STRQRY) INTO  :VISITEDTIME, :SESSIONPERIOD,  :OUT_TIME, :UserGroupName, :UserName, :VISITED_TIME  " + System.Environment.NewLine +
                               "   DO  " + System.Environment.NewLine +
                               "   BEGIN  " + System.Environment.NewLine +
                               "        STRRANGE = TEMPRANGE;  " + System.Environment.NewLine +
                               "        START_TIME = VISITEDTIME;  " + System.Environment.NewLine +
                               "        END_TIME = OUT_TIME;  " + System.Environment.NewLine +
                               "        EXECUTE PROCEDURE GET_START_END_TIME(:BROWSE_DATE, :TEMPRANGE, :VISITEDTIME, :OUT_TIME) RETURNING_VALUES (:VISITEDTIME, :OUT_TIME);  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "        /* Process for each start and end time */  " + System.Environment.NewLine +
                               "        WHILE (STRRANGE IS NOT NULL)  " + System.Environment.NewLine +
                               "        DO  " + System.Environment.NewLine +
                               "        BEGIN  " + System.Environment.NewLine +
                               "             EXECUTE PROCEDURE POS(',', STRRANGE) returning_values :COMMAPOS;  " + System.Environment.NewLine +
                               "             IF (COMMAPOS > 0) THEN  " + System.Environment.NewLine +
                               "             BEGIN  " + System.Environment.NewLine +
                               "                  TEMPTIME = SUBSTRING(STRRANGE FROM 1 FOR COMMAPOS-1);  " + System.Environment.NewLine +
                               "                  STRRANGE = SUBSTRING(STRRANGE FROM COMMAPOS+1);  " + System.Environment.NewLine +
                               "             END  " + System.Environment.NewLine +
                               "             ELSE  " + System.Environment.NewLine +
                               "             BEGIN  " + System.Environment.NewLine +
                               "                  TEMPTIME = STRRANGE;  " + System.Environment.NewLine +
                               "                  STRRANGE = NULL;  " + System.Environment.NewLine +
                               "             END  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "             EXECUTE PROCEDURE POS('#', TEMPTIME) returning_values :HASHPOS;  " + System.Environment.NewLine +
                               "             IF (HASHPOS > 0) THEN  " + System.Environment.NewLine +
                               "             BEGIN  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "                  TIME1 = CAST(SUBSTRING(TEMPTIME FROM 1 FOR HASHPOS-1)AS TIME);  " + System.Environment.NewLine +
                               "                  TIME2 = CAST(SUBSTRING(TEMPTIME FROM HASHPOS+1)AS TIME);  " + System.Environment.NewLine +
                               "                  INP_TIME = CAST((BROWSE_DATE || ' ' || TIME1) AS TIMESTAMP);  " + System.Environment.NewLine +
                               "                  INP2_TIME = CAST((BROWSE_DATE || ' ' || TIME2) AS TIMESTAMP);  " + System.Environment.NewLine +
                               "             END  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "             IF ((START_TIME BETWEEN INP_TIME AND INP2_TIME) AND (END_TIME BETWEEN INP_TIME AND INP2_TIME)) THEN  " + System.Environment.NewLine +
                               "             BEGIN  " + System.Environment.NewLine +
                               "                  VISITEDTIME = START_TIME;  " + System.Environment.NewLine +
                               "                  OUT_TIME = END_TIME;  " + System.Environment.NewLine +
                               "             END  " + System.Environment.NewLine +
                               "             ELSE IF ((START_TIME BETWEEN INP_TIME AND INP2_TIME) AND (END_TIME > INP2_TIME)) THEN  " + System.Environment.NewLine +
                               "             BEGIN  " + System.Environment.NewLine +
                               "                  VISITEDTIME = START_TIME;  " + System.Environment.NewLine +
                               "                  OUT_TIME = INP2_TIME;  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "             END  " + System.Environment.NewLine +
                               "             ELSE IF ((START_TIME < INP_TIME) AND (END_TIME BETWEEN INP_TIME AND INP2_TIME))THEN  " + System.Environment.NewLine +
                               "             BEGIN  " + System.Environment.NewLine +
                               "                  VISITEDTIME = INP_TIME;  " + System.Environment.NewLine +
                               "                  OUT_TIME = END_TIME;  " + System.Environment.NewLine +
                               "             END  " + System.Environment.NewLine +
                               "             ELSE IF ((START_TIME < INP_TIME) AND (END_TIME > INP2_TIME))THEN  " + System.Environment.NewLine +
                               "             BEGIN  " + System.Environment.NewLine +
                               "                  VISITEDTIME = INP_TIME;  " + System.Environment.NewLine +
                               "                  OUT_TIME = INP2_TIME;  " + System.Environment.NewLine +
                               "             END  " + System.Environment.NewLine +
                               "             ELSE  " + System.Environment.NewLine +
                               "             BEGIN  " + System.Environment.NewLine +
                               "                  VISITEDTIME = NULL;  " + System.Environment.NewLine +
                               "                  OUT_TIME = NULL;  " + System.Environment.NewLine +
                               "             END  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "              IF ((VISITEDTIME IS NOT NULL) AND (OUT_TIME IS NOT NULL)) THEN  " + System.Environment.NewLine +
                               "              BEGIN  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "                   START_HR = EXTRACT(HOUR FROM VISITEDTIME);  " + System.Environment.NewLine +
                               "                   END_HR = EXTRACT(HOUR FROM OUT_TIME);  " + System.Environment.NewLine +
                               "                   IF (START_HR = END_HR) THEN  " + System.Environment.NewLine +
                               "                   BEGIN  " + System.Environment.NewLine +
                               "                        SESSIONPERIOD = cast((CAST(OUT_TIME AS TIME)- CAST(VISITEDTIME AS TIME)) as DOUBLE PRECISION);  " + System.Environment.NewLine +
                               "                        VISITED_TIME =  cast(EXTRACT(HOUR FROM VISITEDTIME) || ':00:00' as time);  " + System.Environment.NewLine +
                               "                        SUSPEND;  " + System.Environment.NewLine +
                               "                   END  " + System.Environment.NewLine +
                               "                   ELSE  " + System.Environment.NewLine +
                               "                   BEGIN  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "                        WHILE (START_HR <= END_HR)DO  " + System.Environment.NewLine +
                               "                        BEGIN  " + System.Environment.NewLine +
                               "                             IF (START_HR = END_HR) THEN  " + System.Environment.NewLine +
                               "                             BEGIN  " + System.Environment.NewLine +
                               "                                 SESSIONPERIOD = cast((CAST(OUT_TIME AS TIME)- CAST(VISITEDTIME AS TIME)) as DOUBLE PRECISION);  " + System.Environment.NewLine +
                               "                                 VISITED_TIME =  cast(EXTRACT(HOUR FROM VISITEDTIME) || ':00:00' as time);  " + System.Environment.NewLine +
                               "                                 SUSPEND;  " + System.Environment.NewLine +
                               "                                 START_HR = START_HR + 1;  " + System.Environment.NewLine +
                               "                             END  " + System.Environment.NewLine +
                               "                             ELSE  " + System.Environment.NewLine +
                               "                             BEGIN  " + System.Environment.NewLine +
                               "                                 START_HR = START_HR + 1;  " + System.Environment.NewLine +
                               "                                 TEMP_OUTTIME =  cast( START_HR || ':00:00' as time);  " + System.Environment.NewLine +
                               "                                 SESSIONPERIOD = cast((CAST(TEMP_OUTTIME AS TIME)- CAST(VISITEDTIME AS TIME)) as DOUBLE PRECISION);  " + System.Environment.NewLine +
                               "                                 VISITED_TIME =  cast(EXTRACT(HOUR FROM VISITEDTIME) || ':00:00' as time);  " + System.Environment.NewLine +
                               "                                 SUSPEND;  " + System.Environment.NewLine +
                               "                                 VISITEDTIME = CAST((BROWSE_DATE || ' ' || TEMP_OUTTIME) AS TIMESTAMP);  " + System.Environment.NewLine +
                               "                             END  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "                        END  " + System.Environment.NewLine +
                               "                   END  " + System.Environment.NewLine +
                               "                END  " + System.Environment.NewLine +
                               "        END  " + System.Environment.NewLine +
                               "  END  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               " END;";
        }
        /// <summary>
        /// Produces DDL only; the procedure body it describes reads no browsing log, so
        /// SESSIONPERIOD and VISITEDTIME never reflect actual sessions.
        /// </summary>
        public string GET_BROWSING_USER()
        {
             // Returns the definition of GET_BROWSING_USER. It lists each distinct group and user
             // name pair from GROUP_USER_VIEW_BR where COMPUTER_USER_ID > 0. Every pair is emitted
             // with VISITEDTIME set to BROWSE_DATE and SESSIONPERIOD set to 0, so the caller gets
             // one zero-length row per user for that date. STRCONDITION is appended directly after
             // the fixed WHERE clause with no separator, so it must be empty or start with a
             // connective such as ' AND ...'. A duplicate pair from the view is collapsed by
             // DISTINCT. The \t sequences are C# tab escapes that end up inside the SQL text.
             return " ALTER PROCEDURE GET_BROWSING_USER(  " + System.Environment.NewLine +                                      
                               "   STRCONDITION VARCHAR(10000) CHARACTER SET NONE,  " + System.Environment.NewLine +
                               "   BROWSE_DATE DATE)  " + System.Environment.NewLine +
                               " RETURNS(  " + System.Environment.NewLine +
                               "   USERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                               "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + System.Environment.NewLine +
                               "   VISITEDTIME DATE,  " + System.Environment.NewLine +
                               "   SESSIONPERIOD INTEGER)  " + System.Environment.NewLine +
                               " AS  " + System.Environment.NewLine +
                               " DECLARE VARIABLE STRQUERY VARCHAR(20000);  " + System.Environment.NewLine +
                               " BEGIN  " + System.Environment.NewLine +
                               "   /*  STRQUERY = 'SELECT distinct GROUP_NAME, USER_NAME from USER_TABLE, GROUP_TABLE GT, COMPUTER_USER_TABLE ULT  " + System.Environment.NewLine +
                               "      WHERE GT.Group_ID = User_Table.Group_ID AND ULT.USER_ID = USER_TABLE.USER_ID '|| STRCONDITION ;*/  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "     /* STRQUERY = 'SELECT distinct GROUP_NAME, USER_NAME from USER_TABLE, GROUP_TABLE GT, COMPUTER_USER_TABLE ULT, COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                               "      WHERE GT.Group_ID = User_Table.Group_ID AND CF.COMPUTER_ID= ULT.COMPUTER_ID  AND CF.EBR=1 AND ULT.USER_ID = USER_TABLE.USER_ID '|| STRCONDITION ;*/  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "      STRQUERY = 'SELECT DISTINCT GROUP_NAME, USER_NAME FROM  GROUP_USER_VIEW_BR GV '  " + System.Environment.NewLine +
                               "       \t\t\t|| '  WHERE   GV.COMPUTER_USER_ID  >0 '|| STRCONDITION ;  " + System.Environment.NewLine +
                               "   " + System.Environment.NewLine +
                               "      for EXECUTE STATEMENT (:STRQUERY) INTO :USERGROUPNAME, :USERNAME  " + System.Environment.NewLine +
                               "      DO  " + System.Environment.NewLine +
                               "      BEGIN  " + System.Environment.NewLine +
                               "           VISITEDTIME = BROWSE_DATE;  " + System.Environment.NewLine +
                               "           SESSIONPERIOD = 0;  " + System.Environment.NewLine +
                               "           suspend;  " + System.Environment.NewLine +
                               "      END  " + System.Environment.NewLine +
                               " END;";
        }
        /// <summary>
        /// Returns the definition of GROUP_GET_ALL, which streams GROUP_ID and GROUP_NAME for every
        /// GROUP_TABLE row whose GROUP_TYPE equals the argument, ordered by GROUP_ID.
        /// </summary>
        public string GROUP_GET_ALL()
        {
             // The FOR SELECT … DO SUSPEND loop hands each row to the caller as it is fetched. An
             // unmatched type yields an empty result rather than an error.
             return " ALTER PROCEDURE GROUP_GET_ALL(  " + System.Environment.NewLine +                                       
                               "   GROUP_TYPE SMALLINT)  " + System.Environment.NewLine +
                               " RETURNS(  " + System.Environment.NewLine +
                               "   GROUP_ID INTEGER,  " + System.Environment.NewLine +
                               "   GROUP_NAME VARCHAR(100) CHARACTER SET NONE)  " + System.Environment.NewLine +
                               " AS  " + System.Environment.NewLine +
                               " BEGIN  " + System.Environment.NewLine +
                               "       FOR SELECT GROUP_ID,GROUP_NAME  " + System.Environment.NewLine +
                               "       FROM GROUP_TABLE WHERE GROUP_TYPE=:GROUP_TYPE ORDER BY GROUP_ID  " + System.Environment.NewLine +
                               "       INTO :GROUP_ID,:GROUP_NAME  " + System.Environment.NewLine +
                               "       DO  " + System.Environment.NewLine +
                               "       BEGIN  " + System.Environment.NewLine +
                               "         SUSPEND;  " + System.Environment.NewLine +
                               "       END  " + System.Environment.NewLine +
                               " END;";
        }
        /// <summary>
        /// Returns the definition of GROUP_GET_ALL_OPERATOR. It works like GROUP_GET_ALL but keeps
        /// only the groups linked to OPERATOR_ID through OPERATOR_GROUP_TABLE.
        /// </summary>
        public string GROUP_GET_ALL_OPERATOR()
        {
             // The inner join on GROUP_ID means a group with no row in OPERATOR_GROUP_TABLE for
             // this operator is never returned. If OPERATOR_GROUP_TABLE held the same operator and
             // group pair twice, that group would appear twice, since there is no DISTINCT. The
             // output is ordered by GROUP_ID, as in GROUP_GET_ALL.
             return " ALTER PROCEDURE GROUP_GET_ALL_OPERATOR(  " + System.Environment.NewLine +                                              
                               "   GROUP_TYPE SMALLINT,  " + System.Environment.NewLine +
                               "   OPERATOR_ID INTEGER)  " + System.Environment.NewLine +
                               " RETURNS(  " + System.Environment.NewLine +
                               "   GROUP_ID INTEGER,  " + System.Environment.NewLine +
                               "   GROUP_NAME VARCHAR(100) CHARACTER SET NONE)  " + System.Environment.NewLine +
                               " AS  " + System.Environment.NewLine +
                               " BEGIN  " + System.Environment.NewLine +
                               "       FOR SELECT G.GROUP_ID,G.GROUP_NAME  " + System.Environment.NewLine +
                               "       FROM  " + System.Environment.NewLine +
                               "       GROUP_TABLE G, OPERATOR_GROUP_TABLE O  " + System.Environment.NewLine +
                               "       WHERE G.GROUP_TYPE=:GROUP_TYPE  " + System.Environment.NewLine +
                               "       AND O.OPERATOR_ID=:OPERATOR_ID  " + System.Environment.NewLine +
                               "       AND G.GROUP_ID=O.GROUP_ID  " + System.Environment.NewLine +
                               "       ORDER BY G.GROUP_ID  " + System.Environment.NewLine +
                               "       INTO :GROUP_ID,:GROUP_NAME  " + System.Environment.NewLine +
                               "       DO  " + System.Environment.NewLine +
                               "       BEGIN  " + System.Environment.NewLine +
                               "         SUSPEND;  " + System.Environment.NewLine +
                               "       END  " + System.Environment.NewLine +
                               " END;";
        }
        /// <summary>
        /// Returns the definition of GROUP_GET_COMPUTERDETAILS. It returns ID and NAME pairs for
        /// groups of the given type, either for the whole type or only for the children of one
        /// parent group, sorted by GROUP_NAME rather than by id.
        /// </summary>
        public string GROUP_GET_COMPUTERDETAILS()
        {
             // PARENT defaults to NULL, so callers may pass only GROUP_TYPE. The IF splits into
             // two queries because PARENT_ID=:PARENT with a NULL PARENT would match no rows.
             // Instead, the NULL case drops the parent filter and returns every group of that
             // type. For example, GROUP_TYPE 1 with PARENT 5 yields only type-1 groups whose
             // PARENT_ID is 5. GROUP_TYPE 1 with no PARENT yields all type-1 groups.
             return " ALTER PROCEDURE GROUP_GET_COMPUTERDETAILS(  " + System.Environment.NewLine +                                                 
                               "   GROUP_TYPE SMALLINT,  " + System.Environment.NewLine +
                               "   PARENT INTEGER DEFAULT NULL)  " + System.Environment.NewLine +
                               " RETURNS(  " + System.Environment.NewLine +
                               "   ID INTEGER,  " + System.Environment.NewLine +
                               "   NAME VARCHAR(100) CHARACTER SET NONE)  " + System.Environment.NewLine +
                               " AS  " + System.Environment.NewLine +
                               " BEGIN  " + System.Environment.NewLine +
                               " IF (PARENT IS NOT NULL) THEN  " + System.Environment.NewLine +
                               " BEGIN  " + System.Environment.NewLine +
                               " FOR SELECT GROUP_ID AS ID,  " + System.Environment.NewLine +
                               "            GROUP_NAME AS NAME  " + System.Environment.NewLine +
                               "            FROM GROUP_TABLE WHERE PARENT_ID=:PARENT AND GROUP_TYPE=:GROUP_TYPE ORDER BY GROUP_NAME  " + System.Environment.NewLine +
                               "            INTO :ID,  " + System.Environment.NewLine +
                               "            :NAME  " + System.Environment.NewLine +
                               "            DO  " + System.Environment.NewLine +
                               "            BEGIN  " + System.Environment.NewLine +
                               "            SUSPEND;  " + System.Environment.NewLine +
                               "            END  " + System.Environment.NewLine +
                               " END  " + System.Environment.NewLine +
                               " ELSE  " + System.Environment.NewLine +
                               " BEGIN  " + System.Environment.NewLine +
                               " FOR SELECT GROUP_ID AS ID,  " + System.Environment.NewLine +
                               "            GROUP_NAME AS NAME  " + System.Environment.NewLine +
                               "            FROM GROUP_TABLE  WHERE GROUP_TYPE=:GROUP_TYPE ORDER BY GROUP_NAME  " + System.Environment.NewLine +
                               "        INTO :ID,  " + System.Environment.NewLine +
                               "             :NAME  " + System.Environment.NewLine +
                               "             DO  " + System.Environment.NewLine +
                               "             BEGIN  " + System.Environment.NewLine +
                               "             SUSPEND;  " + System.Environment.NewLine +
                               "             END  " + System.Environment.NewLine +
                               " END  " + System.Environment.NewLine +
                               " END;";
        }

        
         
    
    }
}
