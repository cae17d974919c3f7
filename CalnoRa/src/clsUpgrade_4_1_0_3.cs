/*
 * Builds the SQL text for one database schema upgrade as plain C# strings: three statements add
 * columns to GROUP_SETTINGS_TABLE, and the rest create or replace stored procedures and one
 * trigger. No method here opens a connection or runs anything; each one only returns a string, and
 * the caller executes it. Order matters when running them. The three new columns must exist before
 * the procedures and the trigger that read or write FIRST_FAILURE, SECOND_FAILURE and
 * SUBSEQUENT_FAILURE are compiled. GET_CHILDRENS must be created before
 * GET_COMPUTERS_USER_OPERATOR, which calls it. Statements that begin with CREATE fail if the
 * object already exists, and those that begin with ALTER fail if it does not.
 */
using System;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa
{
   /// <summary>
   /// Holds no fields or state, so each method returns the same text on every call and any instance
   /// can be used. Methods starting with ALTER replace the body and signature of an existing
   /// procedure. Methods starting with CREATE add a new procedure or trigger.
   /// </summary>
   public class clsUpgrade_4_1_0_3
   {
       #region CREATE New columns

       /// <summary>
       /// Returns DDL that adds FIRST_FAILURE to GROUP_SETTINGS_TABLE with DEFAULT 1. It must run
       /// once, before any procedure text in this class that names the column. Running it a second
       /// time fails because the column already exists.
       /// </summary>
       public string GROUP_SETTINGS_TABLE_FIRST_FAILURE()
       {
           // With DEFAULT 1, rows inserted later without this column get 1. An insert that
           // explicitly supplies NULL, as the GROUP_PUT_SETTINGS trigger can, stores NULL instead.
           return("ALTER TABLE GROUP_SETTINGS_TABLE ADD FIRST_FAILURE SMALLINT DEFAULT 1;");
       }

       /// <summary>
       /// Adds SECOND_FAILURE in the same way as FIRST_FAILURE: SMALLINT, default 1, and it must
       /// run once before the procedures that read it.
       /// </summary>
       public string GROUP_SETTINGS_TABLE_SECOND_FAILURE()
       {
           return("ALTER TABLE GROUP_SETTINGS_TABLE ADD SECOND_FAILURE SMALLINT DEFAULT 1;");
       }
       /// <summary>
       /// Adds SUBSEQUENT_FAILURE, the third of the three columns. GROUP_GET_CLIENTSETTINGS,
       /// CLIENT_SET_SETTINGS, CLIENTSETTINGS_GET_GROUP and the GROUP_PUT_SETTINGS trigger all name
       /// these three together, so all three must exist before any of them is compiled.
       /// </summary>
       public string GROUP_SETTINGS_TABLE_SUBSEQUENT_FAILURE()
       {
           return("ALTER TABLE GROUP_SETTINGS_TABLE ADD SUBSEQUENT_FAILURE SMALLINT DEFAULT 1;");
       }

       #endregion

       #region PROCEDURES

       /// <summary>
       /// Replaces the selectable procedure COMPUTER_GET_CONNECTED_ALL. It returns one row per
       /// distinct computer name, user name and computer id, for every user linked through
       /// COMPUTER_USER_TABLE to a computer whose CONNECTION_STATUS is 1.
       /// </summary>
       public string COMPUTER_GET_CONNECTED_ALL()
       {
           // The lines are joined with Environment.NewLine, which the SQL parser reads as
           // whitespace. The whole string is one statement, and its body holds its own inner
           // semicolons, so it must be sent to the server as a single command. Because ALTER
           // PROCEDURE redefines the output columns, any caller that reads COMPUTER_NAME,
           // USER_NAME and COMPUTER_ID by name or position depends on this RETURNS list.
           string COMPUTER_GET_CONNECTED_ALL = " ALTER PROCEDURE COMPUTER_GET_CONNECTED_ALL " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
"   COMPUTER_NAME VARCHAR(30) CHARACTER SET NONE, " + Environment.NewLine +
"   USER_NAME VARCHAR(63) CHARACTER SET NONE, " + Environment.NewLine +
"   COMPUTER_ID INTEGER) " + Environment.NewLine +
" AS " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"    FOR  SELECT DISTINCT C.COMPUTER_NAME,U.USER_NAME,C.COMPUTER_ID  FROM COMPUTER_TABLE C, USER_TABLE U, COMPUTER_USER_TABLE CU  WHERE  C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID   AND C.CONNECTION_STATUS=1 " + Environment.NewLine +
"         INTO :COMPUTER_NAME,:USER_NAME,:COMPUTER_ID " + Environment.NewLine +
"   " + Environment.NewLine +
"       DO " + Environment.NewLine +
"       BEGIN " + Environment.NewLine +
"       SUSPEND; " + Environment.NewLine +
"       END " + Environment.NewLine +
"       /*SUSPEND;*/ " + Environment.NewLine +
" END;";
           // DISTINCT removes duplicate rows from the three-table join, so a computer with two
           // link rows to the same user is listed once for that user. A computer linked to three
           // users still yields three rows.
           return (COMPUTER_GET_CONNECTED_ALL);
       }

       /// <summary>
       /// Replaces REGISTRATION_SET_DAYS_MORE. It writes LAST_ACCESSED, DAYS_MORE and STOP_DATE
       /// into every REGISTRATION_TABLE row whose SOLUTION equals the SOLUTION argument. If no row
       /// matches, nothing changes and no error is raised.
       /// </summary>
       public string REGISTRATION_SET_DAYS_MORE()
       {
           // LAST_ACCESSED and DAYS_MORE are taken as VARCHAR(100), so the caller passes them
           // already formatted as text. STOP_DATE is a TIMESTAMP. The UPDATE has no other filter,
           // so several rows sharing one SOLUTION value are all overwritten with the same values.
           string REGISTRATION_SET_DAYS_MORE = " ALTER PROCEDURE REGISTRATION_SET_DAYS_MORE( " + Environment.NewLine +
"   LAST_ACCESSED VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine +
"   DAYS_MORE VARCHAR(100) CHARACTER SET NONE, " + Environment.NewLine+
"   SOLUTION SMALLINT, " + Environment.NewLine +
"   STOP_DATE TIMESTAMP) " + Environment.NewLine +
" AS " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" UPDATE REGISTRATION_TABLE SET  " + Environment.NewLine +
" LAST_ACCESSED=:LAST_ACCESSED, " + Environment.NewLine +
" DAYS_MORE=:DAYS_MORE, " + Environment.NewLine +
" STOP_DATE=:STOP_DATE " + Environment.NewLine +
" WHERE " + Environment.NewLine +
" SOLUTION=:SOLUTION; " + Environment.NewLine +
" SUSPEND; " + Environment.NewLine +
" END;";
           return (REGISTRATION_SET_DAYS_MORE);
       }

       /// <summary>
       /// Replaces TOPTEN_COMPUTER_GET_BR. It builds a SELECT string step by step in the variable
       /// STR, runs it with FOR EXECUTE STATEMENT, and returns up to ten computer names ranked by
       /// total SESSION_PERIOD from URL_LOG_TABLE divided by 60. Each optional filter (operator
       /// scope, weekday time windows, exclude list, idle cut-off) is appended as another AND
       /// clause before GROUP BY is added at the end.
       /// </summary>
       public string TOPTEN_COMPUTER_GET_BR()
       {
           string TOPTEN_COMPUTER_GET_BR = " ALTER PROCEDURE TOPTEN_COMPUTER_GET_BR( " + Environment.NewLine +
"   STRCONDITION VARCHAR(200) CHARACTER SET NONE, " + Environment.NewLine +
"   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
"   STRMONDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
"   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
"   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
"   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
"   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
"   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
"   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
"   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
"   IDLE_TIME INTEGER, " + Environment.NewLine +
"   OPERATOR_ID INTEGER, " + Environment.NewLine +
"   OPERATOR_ROLE INTEGER) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
"   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE, " + Environment.NewLine +
"   SESSIONPERIOD INTEGER) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
" DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
" DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
" DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"   " + Environment.NewLine +
"      URL_COUNT = 0; " + Environment.NewLine +
"      ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
"      STRTIME = ''; " + Environment.NewLine +
"     /* STR = 'SELECT FIRST 10 COMPUTER_NAME, CAST(SUM(SESSION_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM'  " + Environment.NewLine +
"            || ' URL_LOG_TABLE ULT, COMPUTER_TABLE ,COMPUTER_USER_TABLE CUT WHERE ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' " + Environment.NewLine +
"            || :STRCONDITION;*/ " + Environment.NewLine +
"   " + Environment.NewLine +
"            IF (OPERATOR_ROLE=0) THEN " + Environment.NewLine +
"            BEGIN " + Environment.NewLine +
"               STR = 'SELECT FIRST 10 COMPUTER_NAME, CAST(SUM(SESSION_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM' " + Environment.NewLine +
"               || ' URL_LOG_TABLE ULT, COMPUTER_TABLE ,COMPUTER_USER_TABLE CUT, COMPUTER_FEATURES CF WHERE ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID  AND CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EBR=1 ' " + Environment.NewLine +
"               || :STRCONDITION; " + Environment.NewLine +
"            END " + Environment.NewLine +
"            ELSE IF(OPERATOR_ROLE>0) THEN " + Environment.NewLine +
"            BEGIN " + Environment.NewLine +
"               STR = 'SELECT FIRST 10 COMPUTER_NAME, CAST(SUM(SESSION_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM' " + Environment.NewLine +
"                || ' URL_LOG_TABLE ULT, COMPUTER_TABLE ,COMPUTER_USER_TABLE CUT, COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE O WHERE ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID  AND CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EBR=1 AND O.GROUP_ID=COMPUTER_TABLE.GROUP_ID AND O.OPERATOR_ID= '||OPERATOR_ID ||' ' " + Environment.NewLine +
"                || :STRCONDITION; " + Environment.NewLine +
"            END " + Environment.NewLine +
"   " + Environment.NewLine +
"      /* EXCLUDE LIST */ " + Environment.NewLine +
"      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + Environment.NewLine +
"      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + Environment.NewLine +
"      IF (ENABLE_EXCLUDE_LST = 0) THEN " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"           URL_COUNT = 0; " + Environment.NewLine +
"      END " + Environment.NewLine +
"   " + Environment.NewLine +
"      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
"      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
"      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
"      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
"      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
"      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
"      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
"   " + Environment.NewLine +
"      IF (STRTIME <> '') THEN " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"           STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
"      END " + Environment.NewLine +
"   " + Environment.NewLine +
"      IF (URL_COUNT > 0) THEN " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"           STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
"      END " + Environment.NewLine +
"   " + Environment.NewLine +
"   " + Environment.NewLine +
"   /* URL TIMEOUT */ " + Environment.NewLine +
"      IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"       IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
"       BEGIN " + Environment.NewLine +
"           STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME; " + Environment.NewLine +
"       END " + Environment.NewLine +
"      END " + Environment.NewLine +
"   " + Environment.NewLine +
"      STR = STR || ' GROUP BY COMPUTER_NAME ORDER BY 2 DESC'; " + Environment.NewLine +
"   " + Environment.NewLine +
"     FOR EXECUTE STATEMENT (STR) INTO " + Environment.NewLine +
"     :COMPUTERNAME, " + Environment.NewLine +
"     :SESSIONPERIOD " + Environment.NewLine +
"     DO " + Environment.NewLine +
"     BEGIN " + Environment.NewLine +
"       SUSPEND; " + Environment.NewLine +
"     END " + Environment.NewLine +
" END;";
           // The GROUP BY and ORDER BY text is appended last, after every optional AND clause. Any
           // new filter must be added to STR before that point, or it would land after GROUP BY
           // and break the generated SQL.
           return (TOPTEN_COMPUTER_GET_BR);
       }

       /// <summary>
       /// Replaces TOPTEN_USER_GET_BR. It works like TOPTEN_COMPUTER_GET_BR, step for step, but it
       /// groups by USER_NAME through USER_TABLE and returns USERNAME with minutes, so changes to
       /// the filter logic usually need to be made in both.
       /// </summary>
       public string TOPTEN_USER_GET_BR()
       {
           // The differences from the computer version are these. The base join goes through
           // USER_TABLE by CUT.USER_ID. The role-above-0 branch scopes rows by USER_TABLE.GROUP_ID
           // against OPERATOR_GROUP_TABLE, not by the computer's group. The output name is
           // VARCHAR(192). The STRCONDITION rule, the Monday-to-Sunday STRTIME build, the
           // exclude-list check and the idle-time cut-off are the same, and so are the ten-row
           // limit and the division of totals by 60.
           string TOPTEN_USER_GET_BR = " ALTER PROCEDURE TOPTEN_USER_GET_BR( " + Environment.NewLine +
"   STRCONDITION VARCHAR(200) CHARACTER SET NONE, " + Environment.NewLine +
"   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
"   STRMONDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
"   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
"   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
"   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
"   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
"   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE, " + Environment.NewLine +
"   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
"   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
"   IDLE_TIME INTEGER, " + Environment.NewLine +
"   OPERATOR_ID INTEGER, " + Environment.NewLine +
"   OPERATOR_ROLE INTEGER) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
"   USERNAME VARCHAR(192) CHARACTER SET NONE, " + Environment.NewLine +
"   SESSIONPERIOD INTEGER) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
" DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
" DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
" DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"   " + Environment.NewLine +
"      URL_COUNT = 0; " + Environment.NewLine +
"      ENABLE_EXCLUDE_LST = 0; " + Environment.NewLine +
"      STRTIME = ''; " + Environment.NewLine +
"      /*STR = 'SELECT FIRST 10 USER_NAME, CAST(SUM(SESSION_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM' " + Environment.NewLine +
"            || ' URL_LOG_TABLE ULT, USER_TABLE,COMPUTER_USER_TABLE CUT WHERE ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CUT.USER_ID=USER_TABLE.USER_ID ' " + Environment.NewLine +
"            || :STRCONDITION;*/ " + Environment.NewLine +
"            IF (OPERATOR_ROLE=0) THEN " + Environment.NewLine +
"            BEGIN " + Environment.NewLine +
"              STR = 'SELECT FIRST 10 USER_NAME, CAST(SUM(SESSION_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM' " + Environment.NewLine +
"              || ' URL_LOG_TABLE ULT, USER_TABLE,COMPUTER_USER_TABLE CUT, COMPUTER_FEATURES CF WHERE ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CUT.USER_ID=USER_TABLE.USER_ID AND CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EBR=1 ' " + Environment.NewLine +
"              || :STRCONDITION; " + Environment.NewLine +
"            END " + Environment.NewLine +
"            ELSE IF(OPERATOR_ROLE>0) THEN " + Environment.NewLine +
"            BEGIN " + Environment.NewLine +
"              STR = 'SELECT FIRST 10 USER_NAME, CAST(SUM(SESSION_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM' " + Environment.NewLine +
"              || ' URL_LOG_TABLE ULT, USER_TABLE,COMPUTER_USER_TABLE CUT, COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE O WHERE ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CUT.USER_ID=USER_TABLE.USER_ID AND CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EBR=1 AND O.GROUP_ID=USER_TABLE.GROUP_ID AND O.OPERATOR_ID= '||OPERATOR_ID ||' ' " + Environment.NewLine +
"              || :STRCONDITION; " + Environment.NewLine +
"            END " + Environment.NewLine +
"      /* EXCLUDE LIST */ " + Environment.NewLine +
"      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + Environment.NewLine +
"      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + Environment.NewLine +
"      IF (ENABLE_EXCLUDE_LST = 0) THEN " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"           URL_COUNT = 0; " + Environment.NewLine +
"      END " + Environment.NewLine +
"   " + Environment.NewLine +
"      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
"      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
"      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
"      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
"      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
"      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
"      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
"   " + Environment.NewLine +
"      IF (STRTIME <> '') THEN " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"           STR = STR || ' AND(' || STRTIME || ')'; " + Environment.NewLine +
"      END " + Environment.NewLine +
"   " + Environment.NewLine +
"      IF (URL_COUNT > 0) THEN " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"           STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + Environment.NewLine +
"      END " + Environment.NewLine +
"   " + Environment.NewLine +
"     /* URL TIMEOUT */ " + Environment.NewLine +
"      IF (IDLE_TIME_STATUS = 1) THEN " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"       IF(DISPLAY_IDLETIME_URLS = 0) THEN " + Environment.NewLine +
"       BEGIN " + Environment.NewLine +
"           STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME; " + Environment.NewLine +
"       END " + Environment.NewLine +
"      END " + Environment.NewLine +
"   " + Environment.NewLine +
"   " + Environment.NewLine +
"      STR = STR || ' GROUP BY USER_NAME ORDER BY 2 DESC'; " + Environment.NewLine +
"   " + Environment.NewLine +
"   " + Environment.NewLine +
"     FOR EXECUTE STATEMENT (STR) INTO " + Environment.NewLine +
"     :USERNAME, " + Environment.NewLine +
"     :SESSIONPERIOD " + Environment.NewLine +
"     DO " + Environment.NewLine +
"     BEGIN " + Environment.NewLine +
"       SUSPEND; " + Environment.NewLine +
"     END " + Environment.NewLine +
" END;";
           // STR holds up to 32000 characters and STRTIME up to 10000. Seven day strings of 1300
           // characters each, plus parentheses and ' OR ' separators, stay within STRTIME's size.
           return (TOPTEN_USER_GET_BR);
       }

       /// <summary>
       /// Creates GET_CHILDRENS, a selectable procedure. Its first row is the PARENT_ID group
       /// itself, with GROUP_COUNT set to the number of rows GET_CHILDS returns for that parent. It
       /// then streams the GROUP_ID and GROUP_COUNT rows that GET_CHILDS returns.
       /// GET_COMPUTERS_USER_OPERATOR reads this procedure, so this CREATE must run first.
       /// </summary>
       public string GET_CHILDRENS()
       {
           // In both branches the singleton SELECT fills GROUP_ID from GROUP_TABLE before the
           // loop, and the loop passes that same GROUP_ID to GET_CHILDS. If PARENT_ID is not in
           // GROUP_TABLE, the first row comes out with null output values and the loop gets a null
           // id. With role 0, every row from GET_CHILDS is returned. With any other role, only
           // rows whose GROUP_ID appears in OPERATOR_GROUP_TABLE for OPERATOR_ID are returned. The
           // parent row is emitted in both branches, whether or not the operator is assigned to
           // it.
           string GET_CHILDRENS = " CREATE PROCEDURE GET_CHILDRENS( " + Environment.NewLine +
"   PARENT_ID INTEGER, " + Environment.NewLine +
"   OPERATOR_ID INTEGER, " + Environment.NewLine +
"   OPERATOR_ROLE SMALLINT) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
"   GROUP_ID INTEGER, " + Environment.NewLine +
"   GROUP_COUNT INTEGER) " + Environment.NewLine +
" AS " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" IF (OPERATOR_ROLE=0)  THEN " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"  SELECT GROUP_ID, (SELECT COUNT(G.GROUP_ID) FROM  GET_CHILDS(:PARENT_ID) G) AS GROUPCOUNT FROM GROUP_TABLE " + Environment.NewLine +
"   WHERE GROUP_ID = :PARENT_ID INTO :GROUP_ID, :GROUP_COUNT; " + Environment.NewLine +
"  SUSPEND; " + Environment.NewLine +
"  FOR SELECT GROUP_ID, GROUP_COUNT FROM  GET_CHILDS(:GROUP_ID) INTO :GROUP_ID, :GROUP_COUNT " + Environment.NewLine +
"   DO " + Environment.NewLine +
"   BEGIN " + Environment.NewLine +
"      SUSPEND; " + Environment.NewLine +
"   END " + Environment.NewLine +
" END " + Environment.NewLine +
" ELSE " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"  SELECT GROUP_ID, (SELECT COUNT(G.GROUP_ID) FROM  GET_CHILDS(:PARENT_ID) G) AS GROUPCOUNT FROM GROUP_TABLE " + Environment.NewLine +
"   WHERE GROUP_ID = :PARENT_ID INTO :GROUP_ID, :GROUP_COUNT; " + Environment.NewLine +
"  SUSPEND; " + Environment.NewLine +
"  FOR SELECT GROUP_ID, GROUP_COUNT FROM  GET_CHILDS(:GROUP_ID) WHERE GROUP_ID IN " + Environment.NewLine +
" ( " + Environment.NewLine +
" SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID " + Environment.NewLine +
" ) " + Environment.NewLine +
"   INTO :GROUP_ID, :GROUP_COUNT " + Environment.NewLine +
"   DO " + Environment.NewLine +
"   BEGIN " + Environment.NewLine +
"   " + Environment.NewLine +
"   SUSPEND; " + Environment.NewLine +
" END " + Environment.NewLine +
" END " + Environment.NewLine +
"   " + Environment.NewLine +
"   " + Environment.NewLine +
" END;";
           // Callers get the parent row first and then the loop rows, so code that reads the first
           // row as the starting group depends on this SUSPEND order.
           return (GET_CHILDRENS);
       }

       /// <summary>
       /// Creates GROUP_GET_ALL_OPERATOR. It lists every group of the given GROUP_TYPE that has a
       /// row in OPERATOR_GROUP_TABLE for the given OPERATOR_ID, in ascending GROUP_ID order. An
       /// operator with no assigned groups gets no rows.
       /// </summary>
       public string GROUP_GET_ALL_OPERATOR()
       {
           // The join has no DISTINCT, so if OPERATOR_GROUP_TABLE holds the same operator and
           // group pair twice, that group is returned twice.
           string GROUP_GET_ALL_OPERATOR = " CREATE PROCEDURE GROUP_GET_ALL_OPERATOR( " + Environment.NewLine +
"   GROUP_TYPE SMALLINT, " + Environment.NewLine +
"   OPERATOR_ID INTEGER) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
"   GROUP_ID INTEGER, " + Environment.NewLine +
"   GROUP_NAME VARCHAR(50) CHARACTER SET NONE) " + Environment.NewLine +
" AS " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"       FOR SELECT G.GROUP_ID,G.GROUP_NAME " + Environment.NewLine +
"       FROM " + Environment.NewLine +
"       GROUP_TABLE G, OPERATOR_GROUP_TABLE O " + Environment.NewLine +
"       WHERE G.GROUP_TYPE=:GROUP_TYPE " + Environment.NewLine +
"       AND O.OPERATOR_ID=:OPERATOR_ID " + Environment.NewLine +
"       AND G.GROUP_ID=O.GROUP_ID " + Environment.NewLine +
"       ORDER BY G.GROUP_ID " + Environment.NewLine +
"       INTO :GROUP_ID,:GROUP_NAME " + Environment.NewLine +
"       DO " + Environment.NewLine +
"       BEGIN " + Environment.NewLine +
"         SUSPEND; " + Environment.NewLine +
"       END " + Environment.NewLine +
" END;";
           return (GROUP_GET_ALL_OPERATOR);
       }

       /// <summary>
       /// Creates GET_COMPUTERS_PC_OPERATOR. For each GROUP_ID that GET_CHILDREN returns for the
       /// given group, it counts the matching OPERATOR_GROUP_TABLE rows for the operator. Only when
       /// that count is above 0 does it return that group's computers that have CONNECTION_STATUS 1
       /// and a COMPUTER_FEATURES row with EBR=1.
       /// </summary>
       public string GET_COMPUTERS_PC_OPERATOR()
       {
           // GROUP_EXIST is set to 0 at the start of each loop pass, before the COUNT query, and
           // the IF tests whether it is above 0. Groups the operator is not assigned to are
           // skipped completely, even when their parent group was passed in. Computer rows come
           // out grouped by child group, in the order GET_CHILDREN returns the groups. The
           // OPERATOR_ROLE parameter is declared but this body does not read it, so every role
           // gets the same filtering.
           string GET_COMPUTERS_PC_OPERATOR = " CREATE PROCEDURE GET_COMPUTERS_PC_OPERATOR( " + Environment.NewLine +
"   GROUP_ID INTEGER, " + Environment.NewLine +
"   OPERATOR_ID INTEGER, " + Environment.NewLine +
"   OPERATOR_ROLE INTEGER) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
"   COMPUTER_ID INTEGER, " + Environment.NewLine +
"   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE NEW_GROUP_ID INTEGER; " + Environment.NewLine +
" DECLARE GROUP_EXIST INTEGER; " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"   FOR SELECT  GROUP_ID FROM  GET_CHILDREN(:GROUP_ID) INTO :NEW_GROUP_ID " + Environment.NewLine +
"   DO " + Environment.NewLine +
"   BEGIN " + Environment.NewLine +
"   GROUP_EXIST=0; " + Environment.NewLine +
"   SELECT COUNT(GROUP_ID) FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID AND GROUP_ID=:NEW_GROUP_ID INTO :GROUP_EXIST; " + Environment.NewLine +
"   IF(GROUP_EXIST >0) THEN " + Environment.NewLine +
"   BEGIN " + Environment.NewLine +
"     FOR SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME " + Environment.NewLine +
"     FROM " + Environment.NewLine +
"     COMPUTER_TABLE CT, COMPUTER_FEATURES CF " + Environment.NewLine +
"     WHERE GROUP_ID=:NEW_GROUP_ID " + Environment.NewLine +
"     AND " + Environment.NewLine +
"     CONNECTION_STATUS=1 " + Environment.NewLine +
"     AND " + Environment.NewLine +
"     CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
"     AND " + Environment.NewLine +
"     CF.EBR=1 " + Environment.NewLine +
"     INTO :COMPUTER_ID,:COMPUTER_NAME " + Environment.NewLine +
"     DO " + Environment.NewLine +
"     BEGIN " + Environment.NewLine +
"     SUSPEND; " + Environment.NewLine +
"     END " + Environment.NewLine +
"  END " + Environment.NewLine +
"   END " + Environment.NewLine +
"  END;";
           // Returns the CREATE text. Running it a second time fails because the procedure already
           // exists.
           return (GET_COMPUTERS_PC_OPERATOR);
       }

       /// <summary>
       /// Creates GET_COMPUTERS_USER_OPERATOR. It walks the groups returned by GET_CHILDRENS and
       /// lists computers where a user of that group is logged in. The branch depends on
       /// MODE_OF_LICENCE for the REGISTRATION_TABLE row with SOLUTION 2.
       /// </summary>
       public string GET_COMPUTERS_USER_OPERATOR()
       {
           // If LICENCE_MODE is 0, the computer branch is used. Any other value, including NULL
           // when no SOLUTION 2 row exists, goes to the terminal branch, which also requires a
           // USER_FEATURES row with EBR=1 for the user. Both branches require UT.LOGIN_COUNT above
           // 0, CUT.LOGIN_STATUS 1 and COMPUTER_FEATURES EBR=1. OPERATOR_ID and OPERATOR_ROLE are
           // passed through to GET_CHILDRENS, so an operator with a role other than 0 sees only
           // the starting group and the child groups assigned to them. There is no DISTINCT, so a
           // computer with two logged-in users from the group is returned twice.
           string GET_COMPUTERS_USER_OPERATOR = " CREATE PROCEDURE GET_COMPUTERS_USER_OPERATOR( " + Environment.NewLine +
"   GROUP_ID INTEGER, " + Environment.NewLine +
"   OPERATOR_ID INTEGER, " + Environment.NewLine +
"   OPERATOR_ROLE INTEGER) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
"   COMPUTER_ID INTEGER, " + Environment.NewLine +
"   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE NEW_GROUP_ID INTEGER; " + Environment.NewLine +
" DECLARE VARIABLE LICENCE_MODE INTEGER; " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =2 INTO :LICENCE_MODE; " + Environment.NewLine +
" IF (LICENCE_MODE=0) THEN " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" /*COMPUTER*/ " + Environment.NewLine +
" FOR SELECT  GROUP_ID FROM  GET_CHILDRENS(:GROUP_ID,:OPERATOR_ID,:OPERATOR_ROLE) INTO :NEW_GROUP_ID " + Environment.NewLine +
"   DO " + Environment.NewLine +
"   BEGIN " + Environment.NewLine +
"     FOR SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME FROM COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT,USER_TABLE UT,COMPUTER_FEATURES CF " + Environment.NewLine +
"     WHERE " + Environment.NewLine +
"     UT.GROUP_ID=:NEW_GROUP_ID " + Environment.NewLine +
"     AND " + Environment.NewLine +
"      UT.LOGIN_COUNT > 0 " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CUT.LOGIN_STATUS=1 " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CT.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CUT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CF.EBR=1 " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      UT.USER_ID=CUT.USER_ID " + Environment.NewLine +
"      INTO :COMPUTER_ID,:COMPUTER_NAME " + Environment.NewLine +
"     DO " + Environment.NewLine +
"     BEGIN " + Environment.NewLine +
"     SUSPEND; " + Environment.NewLine +
"     END " + Environment.NewLine +
"   END " + Environment.NewLine +
" END " + Environment.NewLine +
" ELSE " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" /*TERMINAL*/ " + Environment.NewLine +
" FOR SELECT  GROUP_ID FROM  GET_CHILDRENS(:GROUP_ID,:OPERATOR_ID,:OPERATOR_ROLE) INTO :NEW_GROUP_ID " + Environment.NewLine +
"   DO " + Environment.NewLine +
"   BEGIN " + Environment.NewLine +
"     FOR SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME FROM COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT,USER_TABLE UT,COMPUTER_FEATURES CF,USER_FEATURES UF " + Environment.NewLine +
"     WHERE " + Environment.NewLine +
"     UF.USER_ID=CUT.USER_ID " + Environment.NewLine +
"     AND " + Environment.NewLine +
"     UF.EBR=1 " + Environment.NewLine +
"     AND " + Environment.NewLine +
"     UT.GROUP_ID=:NEW_GROUP_ID " + Environment.NewLine +
"     AND " + Environment.NewLine +
"      UT.LOGIN_COUNT > 0 " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CUT.LOGIN_STATUS=1 " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CT.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CUT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CF.EBR=1 " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      UT.USER_ID=CUT.USER_ID " + Environment.NewLine +
"      INTO :COMPUTER_ID,:COMPUTER_NAME " + Environment.NewLine +
"     DO " + Environment.NewLine +
"     BEGIN " + Environment.NewLine +
"     SUSPEND; " + Environment.NewLine +
"     END " + Environment.NewLine +
"   END " + Environment.NewLine +
" END " + Environment.NewLine +
" END;";
           // Because the group list comes from GET_CHILDRENS, the starting group is searched first
           // and its child groups after it.
           return (GET_COMPUTERS_USER_OPERATOR);
       }

       /// <summary>
       /// Creates PROFILE_GET_OPERATOR_ID_BR. It looks up the operator who owns a report profile
       /// and returns that operator's OPERATOR_PERMISSIONS under the name OPERATOR_ROLE. These two
       /// outputs are shaped to be passed to the OPERATOR_ID and OPERATOR_ROLE parameters of
       /// TOPTEN_COMPUTER_GET_BR and TOPTEN_USER_GET_BR.
       /// </summary>
       public string PROFILE_GET_OPERATOR_ID_BR()
       {
           // This is a singleton SELECT followed by one SUSPEND, so exactly one row is always
           // returned. If the profile or its operator is missing, that row has null values. If the
           // join finds more than one row, Firebird raises a multiple-rows error.
           string PROFILE_GET_OPERATOR_ID_BR = " CREATE PROCEDURE PROFILE_GET_OPERATOR_ID_BR( " + Environment.NewLine +
"   PROFILE_ID INTEGER) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
"   OPERATOR_ID INTEGER, " + Environment.NewLine +
"   OPERATOR_ROLE INTEGER) " + Environment.NewLine +
" AS " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" SELECT R.OPERATOR_ID,O.OPERATOR_PERMISSIONS " + Environment.NewLine +
" FROM " + Environment.NewLine +
" REPORT_PROFILE_TABLE R,OPERATOR_TABLE O " + Environment.NewLine +
" WHERE " + Environment.NewLine +
" R.PROFILE_ID=:PROFILE_ID " + Environment.NewLine +
" AND " + Environment.NewLine +
" R.OPERATOR_ID=O.OPERATOR_ID " + Environment.NewLine +
" INTO " + Environment.NewLine +
" :OPERATOR_ID,:OPERATOR_ROLE; " + Environment.NewLine +
" SUSPEND; " + Environment.NewLine +
" END;";
           return (PROFILE_GET_OPERATOR_ID_BR);
       }

       /// <summary>
       /// Replaces GROUP_GET_CLIENTSETTINGS, adding the three new failure columns to its output. It
       /// reads the GROUP_SETTINGS_TABLE row for one group and returns it as a single row.
       /// </summary>
       public string GROUP_GET_CLIENTSETTINGS()
       {
           // The CLIENT_PWD column is returned under the name CLIENT_PASSWORD, so callers must use
           // the output name. Values are mapped to outputs by position in the INTO list, so the
           // SELECT list and the INTO list must stay in the same order. A group with no settings
           // row still produces one row, with null values.
           string GROUP_GET_CLIENTSETTINGS = " ALTER PROCEDURE GROUP_GET_CLIENTSETTINGS( " + Environment.NewLine +
"   GROUP_ID INTEGER) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
"   RUN_STARTUP SMALLINT, " + Environment.NewLine +
"   SHOW_SYSTEM_TRAY SMALLINT, " + Environment.NewLine +
"   INTERNET_NO_SERVER SMALLINT, " + Environment.NewLine +
"   APPBLOCKER_NO_SERVER SMALLINT, " + Environment.NewLine +
"   PROTECT_CLIENT SMALLINT, " + Environment.NewLine +
"   CLIENT_PASSWORD VARCHAR(25) CHARACTER SET NONE, " + Environment.NewLine +
"   FIRST_FAILURE SMALLINT, " + Environment.NewLine +
"   SECOND_FAILURE SMALLINT, " + Environment.NewLine +
"   SUBSEQUENT_FAILURE SMALLINT) " + Environment.NewLine +
" AS " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"              SELECT  RUN_STARTUP, " + Environment.NewLine +
"              SHOW_SYSTEM_TRAY, " + Environment.NewLine +
"              INTERNET_NO_SERVER, " + Environment.NewLine +
"              APPBLOCKER_NO_SERVER, " + Environment.NewLine +
"              PROTECT_CLIENT, " + Environment.NewLine +
"              CLIENT_PWD, " + Environment.NewLine +
"              FIRST_FAILURE, " + Environment.NewLine +
"              SECOND_FAILURE, " + Environment.NewLine +
"              SUBSEQUENT_FAILURE " + Environment.NewLine +
"              FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID " + Environment.NewLine +
"              INTO :RUN_STARTUP, " + Environment.NewLine +
"              :SHOW_SYSTEM_TRAY, " + Environment.NewLine +
"              :INTERNET_NO_SERVER, " + Environment.NewLine +
"              :APPBLOCKER_NO_SERVER, " + Environment.NewLine +
"              :PROTECT_CLIENT, " + Environment.NewLine +
"              :CLIENT_PASSWORD, " + Environment.NewLine +
"              :FIRST_FAILURE, " + Environment.NewLine +
"              :SECOND_FAILURE, " + Environment.NewLine +
"              :SUBSEQUENT_FAILURE; " + Environment.NewLine +
" SUSPEND; " + Environment.NewLine +
" END;";
           return (GROUP_GET_CLIENTSETTINGS);
       }

       /// <summary>
       /// Replaces CLIENT_SET_SETTINGS, so that it now also writes the three failure columns. It
       /// updates the settings row of one group and returns nothing.
       /// </summary>
       public string CLIENT_SET_SETTINGS()
       {
           // CLIENT_PWD is not among the parameters, so this procedure never changes the stored
           // password. All other listed settings are overwritten, including the failure values, so
           // a caller must pass the current value of any setting it does not mean to change. If no
           // row has this GROUP_ID, the update affects nothing and raises no error.
           string CLIENT_SET_SETTINGS = " ALTER PROCEDURE CLIENT_SET_SETTINGS( " + Environment.NewLine +
"   GROUP_ID INTEGER, " + Environment.NewLine +
"   RUN_STARTUP SMALLINT, " + Environment.NewLine +
"   SHOW_SYSTEM_TRAY SMALLINT, " + Environment.NewLine +
"   INTERNET_NO_SERVER SMALLINT, " + Environment.NewLine +
"   APPBLOCKER_NO_SERVER SMALLINT, " + Environment.NewLine +
"   PROTECT_CLIENT SMALLINT, " + Environment.NewLine +
"   FIRST_FAILURE SMALLINT, " + Environment.NewLine +
"   SECOND_FAILURE SMALLINT, " + Environment.NewLine +
"   SUBSEQUENT_FAILURE SMALLINT) " + Environment.NewLine +
" AS " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" UPDATE GROUP_SETTINGS_TABLE " + Environment.NewLine +
" SET " + Environment.NewLine +
" RUN_STARTUP = :RUN_STARTUP, " + Environment.NewLine +
" SHOW_SYSTEM_TRAY = :SHOW_SYSTEM_TRAY, " + Environment.NewLine +
" INTERNET_NO_SERVER = :INTERNET_NO_SERVER, " + Environment.NewLine +
" APPBLOCKER_NO_SERVER = :APPBLOCKER_NO_SERVER, " + Environment.NewLine +
" PROTECT_CLIENT = :PROTECT_CLIENT, " + Environment.NewLine +
" FIRST_FAILURE=:FIRST_FAILURE, " + Environment.NewLine +
" SECOND_FAILURE=:SECOND_FAILURE, " + Environment.NewLine +
" SUBSEQUENT_FAILURE=:SUBSEQUENT_FAILURE " + Environment.NewLine +
" WHERE " + Environment.NewLine +
" GROUP_ID = :GROUP_ID; " + Environment.NewLine +
" END;";
           return (CLIENT_SET_SETTINGS);
       }

       /// <summary>
       /// Replaces CLIENTSETTINGS_GET_GROUP. It returns one group's client settings like
       /// GROUP_GET_CLIENTSETTINGS, but with different output names and one different source
       /// column.
       /// </summary>
       public string CLIENTSETTINGS_GET_GROUP()
       {
           // Outputs are filled by position. SET_INTERNET_ON receives the INTERNET_NO_SERVER
           // column, and ENABLE_APP_BLOCKER receives the ENABLE_APP_BLOCKER column, not
           // APPBLOCKER_NO_SERVER as in GROUP_GET_CLIENTSETTINGS. Reordering either list changes
           // which column lands in which output.
           string CLIENTSETTINGS_GET_GROUP = " ALTER PROCEDURE CLIENTSETTINGS_GET_GROUP( " + Environment.NewLine +
"   GROUP_ID INTEGER) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
"   RUN_STARTUP SMALLINT, " + Environment.NewLine +
"   SHOW_SYSTEM_TRAY SMALLINT, " + Environment.NewLine +
"   SET_INTERNET_ON SMALLINT, " + Environment.NewLine +
"   ENABLE_APP_BLOCKER SMALLINT, " + Environment.NewLine +
"   PROTECT_CLIENT SMALLINT, " + Environment.NewLine +
"   CLIENT_PASSWORD VARCHAR(25) CHARACTER SET NONE, " + Environment.NewLine +
"   FIRST_FAILURE SMALLINT, " + Environment.NewLine +
"   SECOND_FAILURE SMALLINT, " + Environment.NewLine +
"   SUBSEQUENT_FAILURE SMALLINT) " + Environment.NewLine +
" AS " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"              SELECT  RUN_STARTUP, " + Environment.NewLine +
"              SHOW_SYSTEM_TRAY, " + Environment.NewLine +
"              INTERNET_NO_SERVER, " + Environment.NewLine +
"              ENABLE_APP_BLOCKER, " + Environment.NewLine +
"              PROTECT_CLIENT, " + Environment.NewLine +
"              CLIENT_PWD, " + Environment.NewLine +
"              FIRST_FAILURE, " + Environment.NewLine +
"              SECOND_FAILURE, " + Environment.NewLine +
"              SUBSEQUENT_FAILURE " + Environment.NewLine +
"              FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID " + Environment.NewLine +
"              INTO :RUN_STARTUP, " + Environment.NewLine +
"              :SHOW_SYSTEM_TRAY, " + Environment.NewLine +
"              :SET_INTERNET_ON, " + Environment.NewLine +
"              :ENABLE_APP_BLOCKER, " + Environment.NewLine +
"              :PROTECT_CLIENT, " + Environment.NewLine +
"              :CLIENT_PASSWORD, " + Environment.NewLine +
"              :FIRST_FAILURE, " + Environment.NewLine +
"              :SECOND_FAILURE, " + Environment.NewLine +
"              :SUBSEQUENT_FAILURE; " + Environment.NewLine +
"          SUSPEND; " + Environment.NewLine +
"   " + Environment.NewLine +
" END;";
           return (CLIENTSETTINGS_GET_GROUP);
       }

       /// <summary>
       /// Creates PCUSER_OPERATOR_GET_ID. With MODE 0, OBJECT_ID is a computer id and the procedure
       /// returns the users linked to that computer. With any other MODE, OBJECT_ID is a user id
       /// and it returns the computers linked to that user. In both cases both the computer's group
       /// and the user's group must be among the operator's groups in OPERATOR_GROUP_TABLE.
       /// </summary>
       public string PCUSER_OPERATOR_GET_ID()
       {
           // OBJECT_ID is SMALLINT, so ids above 32767 cannot be passed. In every branch,
           // MODE_OF_LICENCE comes from the REGISTRATION_TABLE row with SOLUTION 2. A value of 0
           // uses the computer filter, where COMPUTER_FEATURES must have EBR=1. Any other value,
           // or NULL, uses the terminal filter, which also requires a USER_FEATURES row with EBR=1
           // for the user. In user mode, the computer id and name come back in the PCUSER_ID and
           // PCUSER_NAME columns. DISTINCT keeps each id and name pair once, however many join
           // rows produce it.
           string PCUSER_OPERATOR_GET_ID = " CREATE PROCEDURE PCUSER_OPERATOR_GET_ID( " + Environment.NewLine +
"   OBJECT_ID SMALLINT, " + Environment.NewLine +
"   MODE SMALLINT, " + Environment.NewLine +
"   OPERATOR_ID INTEGER) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
"   PCUSER_ID INTEGER, " + Environment.NewLine +
"   PCUSER_NAME VARCHAR(63) CHARACTER SET NONE) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE MODE_OF_LICENCE SMALLINT; " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"   IF(MODE=0) THEN " + Environment.NewLine +
"   /*PC MODE*/ " + Environment.NewLine +
"   BEGIN " + Environment.NewLine +
"   " + Environment.NewLine +
"     SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2 INTO :MODE_OF_LICENCE; " + Environment.NewLine +
"     IF(MODE_OF_LICENCE=0) THEN " + Environment.NewLine +
"     BEGIN " + Environment.NewLine +
"     /*COMPUTER*/ " + Environment.NewLine +
"      FOR SELECT DISTINCT CUT.USER_ID,UT.USER_NAME " + Environment.NewLine +
"      FROM " + Environment.NewLine +
"      COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,COMPUTER_TABLE CT,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
"      WHERE " + Environment.NewLine +
"      CUT.COMPUTER_ID = :OBJECT_ID " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CF.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CF.EBR=1 " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CT.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID) " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID) " + Environment.NewLine +
"      INTO :PCUSER_ID,:PCUSER_NAME " + Environment.NewLine +
"      DO " + Environment.NewLine +
"          BEGIN " + Environment.NewLine +
"               /* make users of those computer as disconnected */ " + Environment.NewLine +
"          SUSPEND; " + Environment.NewLine +
"          END " + Environment.NewLine +
"    END " + Environment.NewLine +
"    ELSE " + Environment.NewLine +
"    BEGIN " + Environment.NewLine +
"    /*TERMIANL SERVER*/ " + Environment.NewLine +
"     FOR SELECT DISTINCT CUT.USER_ID,UT.USER_NAME " + Environment.NewLine +
"    FROM " + Environment.NewLine +
"    COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,USER_FEATURES UF,COMPUTER_TABLE CT,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
"    WHERE " + Environment.NewLine +
"    CUT.COMPUTER_ID = :OBJECT_ID " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    CF.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    CF.EBR=1 " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    UF.USER_ID=CUT.USER_ID " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    UF.EBR=1 " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    CT.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID) " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID) " + Environment.NewLine +
"    INTO :PCUSER_ID,:PCUSER_NAME " + Environment.NewLine +
"     DO " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"      /* make users of those computer as disconnected */ " + Environment.NewLine +
"           SUSPEND; " + Environment.NewLine +
"      END " + Environment.NewLine +
"    END " + Environment.NewLine +
"   " + Environment.NewLine +
" END " + Environment.NewLine +
"   ELSE " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"   /*USER MODE*/ " + Environment.NewLine +
"   " + Environment.NewLine +
"    SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2 INTO :MODE_OF_LICENCE; " + Environment.NewLine +
"    IF(MODE_OF_LICENCE=0) THEN " + Environment.NewLine +
"    BEGIN " + Environment.NewLine +
"    /*COMPUTER*/ " + Environment.NewLine +
"    FOR SELECT DISTINCT CUT.COMPUTER_ID,CT.COMPUTER_NAME " + Environment.NewLine +
"    FROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,COMPUTER_FEATURES CF, USER_TABLE UT,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
"    WHERE " + Environment.NewLine +
"    CUT.USER_ID = :OBJECT_ID " + Environment.NewLine +
"     AND " + Environment.NewLine +
"    CF.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    CF.EBR=1 " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID) " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID) " + Environment.NewLine +
"    INTO :PCUSER_ID,:PCUSER_NAME " + Environment.NewLine +
"     DO " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"      /* make users of those computer as disconnected */ " + Environment.NewLine +
"           SUSPEND; " + Environment.NewLine +
"      END " + Environment.NewLine +
"    END " + Environment.NewLine +
"    ELSE " + Environment.NewLine +
"    BEGIN " + Environment.NewLine +
"    /*TERMINAL SERVER*/ " + Environment.NewLine +
"       FOR SELECT DISTINCT CUT.COMPUTER_ID,CT.COMPUTER_NAME " + Environment.NewLine +
"    FROM COMPUTER_USER_TABLE CUT, COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF, USER_TABLE UT,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
"    WHERE " + Environment.NewLine +
"    CUT.USER_ID = :OBJECT_ID " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    CF.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    CF.EBR=1 " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    UF.USER_ID=CUT.USER_ID " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    UF.EBR=1 " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID) " + Environment.NewLine +
"    AND " + Environment.NewLine +
"    UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID) " + Environment.NewLine +
"    INTO :PCUSER_ID,:PCUSER_NAME " + Environment.NewLine +
"     DO " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"      /* make users of those computer as disconnected */ " + Environment.NewLine +
"           SUSPEND; " + Environment.NewLine +
"      END " + Environment.NewLine +
"    END " + Environment.NewLine +
"  END " + Environment.NewLine +
" END;";
           // The result columns are always named PCUSER_ID and PCUSER_NAME, so the caller has to
           // track MODE to know whether they hold a user or a computer.
           return (PCUSER_OPERATOR_GET_ID);
       }

       /// <summary>
       /// Replaces PCUSER_GET_OPERATOR_GROUP_ID. It returns no rows unless OPERATOR_GROUP_TABLE
       /// links OPERATOR_ID to GROUP_ID. When the link exists, MODE 0 returns users, and any other
       /// MODE returns computers, in the same PCUSER_ID and PCUSER_NAME columns.
       /// </summary>
       public string PCUSER_GET_OPERATOR_GROUP_ID()
       {
           // In PC mode, GROUP_ID 1 is a special case. It does not look at GET_CHILDREN and
           // returns every user on an EBR=1 computer whose group belongs to the operator. For any
           // other group, the computer's group must be among the GET_CHILDREN groups. Since
           // OT.GROUP_ID must equal GROUP_ID, the OR term also requires that the computer's group
           // or the user's group equals GROUP_ID. The computer's group must also be one of the
           // operator's groups. In user mode, GROUP_ID 2 is the special case, scoping only by the
           // user's group against the operator's groups. Its other branch checks the user's group
           // against GET_CHILDREN. When MODE_OF_LICENCE is not 0, the PC-mode branches and the
           // user-mode GROUP_ID 2 branch also require USER_FEATURES EBR=1. The last branch uses
           // the same joins as its computer-licence counterpart. GROUP_ID is SMALLINT, limiting it
           // to 32767.
           string PCUSER_GET_OPERATOR_GROUP_ID = " ALTER PROCEDURE PCUSER_GET_OPERATOR_GROUP_ID( " + Environment.NewLine +
"   GROUP_ID SMALLINT, " + Environment.NewLine +
"   OPERATOR_ID INTEGER, " + Environment.NewLine +
"   MODE SMALLINT) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
"   PCUSER_ID INTEGER, " + Environment.NewLine +
"   PCUSER_NAME VARCHAR(63) CHARACTER SET NONE) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE MODE_OF_LICENCE SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE GROUP_COUNT INTEGER; " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" SELECT COUNT(GROUP_ID) FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID AND GROUP_ID=:GROUP_ID INTO :GROUP_COUNT; " + Environment.NewLine +
" IF(GROUP_COUNT>0) THEN " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"  IF(MODE=0) THEN " + Environment.NewLine +
"      /*PC MODE*/ " + Environment.NewLine +
"     BEGIN " + Environment.NewLine +
"     SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2 INTO :MODE_OF_LICENCE; " + Environment.NewLine +
"     IF(MODE_OF_LICENCE=0) THEN " + Environment.NewLine +
"     BEGIN " + Environment.NewLine +
"     /*COMPUTER*/ " + Environment.NewLine +
"      IF(GROUP_ID=1) THEN " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME FROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,COMPUTER_TABLE CT,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
"      WHERE " + Environment.NewLine +
"      CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CUT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CF.EBR=1 " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CT.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
"      /*AND " + Environment.NewLine +
"      UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/ " + Environment.NewLine +
"      AND " + Environment.NewLine +
"       CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID) " + Environment.NewLine +
"      INTO :PCUSER_ID,:PCUSER_NAME " + Environment.NewLine +
"        DO " + Environment.NewLine +
"            BEGIN " + Environment.NewLine +
"            SUSPEND; " + Environment.NewLine +
"            END " + Environment.NewLine +
"      END " + Environment.NewLine +
"      ELSE " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME " + Environment.NewLine +
"         FROM " + Environment.NewLine +
"          COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT, COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
"          WHERE " + Environment.NewLine +
"          CT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID)) " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID) " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          OT.GROUP_ID=:GROUP_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CT.COMPUTER_ID = CUT.COMPUTER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CUT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CF.EBR=1 " + Environment.NewLine +
"          /*AND " + Environment.NewLine +
"          UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/ " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID) " + Environment.NewLine +
"          INTO :PCUSER_ID,:PCUSER_NAME " + Environment.NewLine +
"          DO " + Environment.NewLine +
"            BEGIN " + Environment.NewLine +
"            SUSPEND; " + Environment.NewLine +
"            END " + Environment.NewLine +
"       END " + Environment.NewLine +
"     END " + Environment.NewLine +
"     ELSE " + Environment.NewLine +
"     BEGIN " + Environment.NewLine +
"     /*TERMINAL SERVER*/ " + Environment.NewLine +
"      IF(GROUP_ID=1) THEN " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME FROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF ,COMPUTER_TABLE CT,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
"      WHERE " + Environment.NewLine +
"      CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CUT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CF.EBR=1 " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      UF.USER_ID=CUT.USER_ID " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      UT.USER_ID= UF.USER_ID " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      UF.EBR=1 " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CT.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
"    /*  AND " + Environment.NewLine +
"      UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/ " + Environment.NewLine +
"      AND " + Environment.NewLine +
"      CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID) " + Environment.NewLine +
"      INTO :PCUSER_ID,:PCUSER_NAME " + Environment.NewLine +
"        DO " + Environment.NewLine +
"            BEGIN " + Environment.NewLine +
"            SUSPEND; " + Environment.NewLine +
"            END " + Environment.NewLine +
"      END " + Environment.NewLine +
"      ELSE " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME " + Environment.NewLine +
"         FROM " + Environment.NewLine +
"          COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF, USER_FEATURES UF,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
"          WHERE " + Environment.NewLine +
"          CT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID)) " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID) " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          OT.GROUP_ID=:GROUP_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CT.COMPUTER_ID = CUT.COMPUTER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CUT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CF.EBR=1 " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          UF.USER_ID=CUT.USER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          UT.USER_ID= UF.USER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          UF.EBR=1 " + Environment.NewLine +
"         /* AND " + Environment.NewLine +
"          UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/ " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID) " + Environment.NewLine +
"          INTO :PCUSER_ID,:PCUSER_NAME " + Environment.NewLine +
"          DO " + Environment.NewLine +
"            BEGIN " + Environment.NewLine +
"            SUSPEND; " + Environment.NewLine +
"            END " + Environment.NewLine +
"       END " + Environment.NewLine +
"     END " + Environment.NewLine +
" END " + Environment.NewLine +
" ELSE " + Environment.NewLine +
"   /*USER MODE*/ " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"     SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2 INTO :MODE_OF_LICENCE; " + Environment.NewLine +
"     IF(MODE_OF_LICENCE=0) THEN " + Environment.NewLine +
"     BEGIN " + Environment.NewLine +
"     /*COMPUTER*/ " + Environment.NewLine +
"       IF(GROUP_ID=2) THEN " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"       FOR SELECT DISTINCT CT.COMPUTER_ID, CT.COMPUTER_NAME " + Environment.NewLine +
"       FROM " + Environment.NewLine +
"          COMPUTER_TABLE CT,COMPUTER_FEATURES CF,COMPUTER_USER_TABLE CUT, USER_TABLE UT,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
"          WHERE " + Environment.NewLine +
"          CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CF.EBR=1 " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CUT.COMPUTER_ID= CT.COMPUTER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
"        /*  AND " + Environment.NewLine +
"          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/ " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID) " + Environment.NewLine +
"          INTO :PCUSER_ID,:PCUSER_NAME " + Environment.NewLine +
"       DO " + Environment.NewLine +
"            BEGIN " + Environment.NewLine +
"            SUSPEND; " + Environment.NewLine +
"            END " + Environment.NewLine +
"      END " + Environment.NewLine +
"      ELSE " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"          FOR SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME " + Environment.NewLine +
"          FROM " + Environment.NewLine +
"          COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
"          WHERE " + Environment.NewLine +
"          UT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID)) " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID) " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          OT.GROUP_ID=:GROUP_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          UT.USER_ID = CUT.USER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CF.COMPUTER_ID= CUT.COMPUTER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CF.EBR=1 " + Environment.NewLine +
"          /*AND " + Environment.NewLine +
"          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/ " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID) " + Environment.NewLine +
"          INTO :PCUSER_ID,:PCUSER_NAME " + Environment.NewLine +
"          DO " + Environment.NewLine +
"            BEGIN " + Environment.NewLine +
"            SUSPEND; " + Environment.NewLine +
"            END " + Environment.NewLine +
"        END " + Environment.NewLine +
"     END " + Environment.NewLine +
"     ELSE " + Environment.NewLine +
"     BEGIN " + Environment.NewLine +
"     /*TERMINAL SERVER*/ " + Environment.NewLine +
"        IF(GROUP_ID=2) THEN " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"       FOR SELECT DISTINCT CT.COMPUTER_ID, CT.COMPUTER_NAME " + Environment.NewLine +
"       FROM " + Environment.NewLine +
"          COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF, COMPUTER_USER_TABLE CUT,USER_TABLE UT,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
"          WHERE " + Environment.NewLine +
"          CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CUT.USER_ID=UT.USER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CUT.USER_ID= UF.USER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CUT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          UF.EBR=1 " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CF.EBR=1 " + Environment.NewLine +
"        /*  AND " + Environment.NewLine +
"          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/ " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID) " + Environment.NewLine +
"          INTO :PCUSER_ID,:PCUSER_NAME " + Environment.NewLine +
"       DO " + Environment.NewLine +
"            BEGIN " + Environment.NewLine +
"            SUSPEND; " + Environment.NewLine +
"            END " + Environment.NewLine +
"      END " + Environment.NewLine +
"      ELSE " + Environment.NewLine +
"      BEGIN " + Environment.NewLine +
"          FOR SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME " + Environment.NewLine +
"          FROM " + Environment.NewLine +
"          COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE OT " + Environment.NewLine +
"          WHERE " + Environment.NewLine +
"          UT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID)) " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID) " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          OT.GROUP_ID=:GROUP_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          UT.USER_ID = CUT.USER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CUT.COMPUTER_ID=CT.COMPUTER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CF.COMPUTER_ID= CUT.COMPUTER_ID " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          CF.EBR=1 " + Environment.NewLine +
"         /* AND " + Environment.NewLine +
"          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/ " + Environment.NewLine +
"          AND " + Environment.NewLine +
"          UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID) " + Environment.NewLine +
"          INTO :PCUSER_ID,:PCUSER_NAME " + Environment.NewLine +
"          DO " + Environment.NewLine +
"            BEGIN " + Environment.NewLine +
"            SUSPEND; " + Environment.NewLine +
"            END " + Environment.NewLine +
"        END " + Environment.NewLine +
"     END " + Environment.NewLine +
"   END " + Environment.NewLine +
"  END " + Environment.NewLine +
" END;";
           return (PCUSER_GET_OPERATOR_GROUP_ID);
       }

       /// <summary>
       /// Creates the trigger GROUP_PUT_SETTINGS on GROUP_TABLE. It fires after each insert and
       /// gives the new group a GROUP_SETTINGS_TABLE row copied from its parent group's settings,
       /// including the three new failure columns. The columns must exist before this CREATE runs.
       /// </summary>
       public string GROUP_PUT_SETTINGS()
       {
           // The parent's settings are read with a singleton SELECT on NEW.PARENT_ID and then
           // inserted under NEW.GROUP_ID. If the parent has no settings row, or PARENT_ID is null,
           // every copied value is null. Those nulls are inserted explicitly, so column defaults
           // such as DEFAULT 1 on the failure columns do not apply. The same columns appear in the
           // same order in four lists: the SELECT, the INTO, the INSERT columns and the VALUES.
           // Adding a setting means extending all four lists and declaring a matching variable.
           // POSITION 0 sets where this trigger runs among other AFTER INSERT triggers on
           // GROUP_TABLE.
           string GROUP_PUT_SETTINGS = " CREATE TRIGGER GROUP_PUT_SETTINGS FOR GROUP_TABLE " + Environment.NewLine +
" ACTIVE AFTER INSERT " + Environment.NewLine +
" POSITION 0 " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE ENABLE_DEVICE_SCH SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE ENABLE_ALLOWED_LIST SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE OFFLINE_APP_BLOCKER SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE OFFLINE_URL_FILTER SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE OFFLINE_INTERNET SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE GROUP_ID INTEGER; " + Environment.NewLine +
" DECLARE VARIABLE RUN_STARTUP SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE SHOW_SYSTEM_TRAY SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE INTERNET_NO_SERVER SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE APPBLOCKER_NO_SERVER SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE DEVICEBLOCK_NO_SERVER SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE PROTECT_CLIENT SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE CLIENT_PWD VARCHAR(25); " + Environment.NewLine +
" DECLARE VARIABLE ENABLE_APP_BLOCKER SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE ENABLE_URL_FILTER SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE ENABLE_APP_SCH SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE ENABLE_APP_MESSAGE SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE ENABLE_URL_MESSAGE SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE ENABLE_PORT_BLOCKS SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE ENABLE_FILE_DOWNLOADS SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE APP_BLOCKER_MESSAGE VARCHAR(255); " + Environment.NewLine +
" DECLARE VARIABLE URL_FILTER_MESSAGE VARCHAR(255); " + Environment.NewLine +
" DECLARE VARIABLE REDIRECT_URL VARCHAR(255); " + Environment.NewLine +
" DECLARE VARIABLE FILTER_IMAGES SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE FILTER_STYLES SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE FIRST_FAILURE SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE SECOND_FAILURE SMALLINT; " + Environment.NewLine +
" DECLARE VARIABLE SUBSEQUENT_FAILURE SMALLINT; " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"   SELECT RUN_STARTUP ,  " + Environment.NewLine +
"   SHOW_SYSTEM_TRAY,  " + Environment.NewLine +
"   INTERNET_NO_SERVER ,  " + Environment.NewLine +
"   APPBLOCKER_NO_SERVER ,  " + Environment.NewLine +
"   DEVICEBLOCK_NO_SERVER , " + Environment.NewLine +
"   PROTECT_CLIENT, " + Environment.NewLine +
"   CLIENT_PWD , " + Environment.NewLine +
"   ENABLE_APP_BLOCKER, " + Environment.NewLine +
"   ENABLE_URL_FILTER , " + Environment.NewLine +
"   ENABLE_APP_SCH , " + Environment.NewLine +
"   ENABLE_APP_MESSAGE, " + Environment.NewLine +
"   ENABLE_URL_MESSAGE , " + Environment.NewLine +
"   ENABLE_PORT_BLOCKS , " + Environment.NewLine +
"   ENABLE_FILE_DOWNLOADS , " + Environment.NewLine +
"   APP_BLOCKER_MESSAGE, " + Environment.NewLine +
"   URL_FILTER_MESSAGE , " + Environment.NewLine +
"   REDIRECT_URL , " + Environment.NewLine +
"   FILTER_IMAGES, " + Environment.NewLine +
"   FILTER_STYLES, " + Environment.NewLine +
"   OFFLINE_INTERNET, " + Environment.NewLine +
"   OFFLINE_URL_FILTER, " + Environment.NewLine +
"   OFFLINE_APP_BLOCKER, " + Environment.NewLine +
"   ENABLE_ALLOWED_LIST, " + Environment.NewLine +
"   ENABLE_DEVICE_SCH, " + Environment.NewLine +
"   FIRST_FAILURE, " + Environment.NewLine +
"   SECOND_FAILURE, " + Environment.NewLine +
"   SUBSEQUENT_FAILURE " + Environment.NewLine +
"   FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=NEW.PARENT_ID INTO " + Environment.NewLine +
"   :RUN_STARTUP , " + Environment.NewLine +
"   :SHOW_SYSTEM_TRAY, " + Environment.NewLine +
"   :INTERNET_NO_SERVER , " + Environment.NewLine +
"   :APPBLOCKER_NO_SERVER , " + Environment.NewLine +
"   :DEVICEBLOCK_NO_SERVER , " + Environment.NewLine +
"   :PROTECT_CLIENT, " + Environment.NewLine +
"   :CLIENT_PWD , " + Environment.NewLine +
"   :ENABLE_APP_BLOCKER, " + Environment.NewLine +
"   :ENABLE_URL_FILTER , " + Environment.NewLine +
"   :ENABLE_APP_SCH , " + Environment.NewLine +
"   :ENABLE_APP_MESSAGE, " + Environment.NewLine +
"   :ENABLE_URL_MESSAGE , " + Environment.NewLine +
"   :ENABLE_PORT_BLOCKS , " + Environment.NewLine +
"   :ENABLE_FILE_DOWNLOADS , " + Environment.NewLine +
"   :APP_BLOCKER_MESSAGE, " + Environment.NewLine +
"   :URL_FILTER_MESSAGE , " + Environment.NewLine +
"   :REDIRECT_URL , " + Environment.NewLine +
"   :FILTER_IMAGES, " + Environment.NewLine +
"   :FILTER_STYLES, " + Environment.NewLine +
"   :OFFLINE_INTERNET, " + Environment.NewLine +
"   :OFFLINE_URL_FILTER, " + Environment.NewLine +
"   :OFFLINE_APP_BLOCKER, " + Environment.NewLine +
"   :ENABLE_ALLOWED_LIST, " + Environment.NewLine +
"   :ENABLE_DEVICE_SCH, " + Environment.NewLine +
"   :FIRST_FAILURE, " + Environment.NewLine +
"   :SECOND_FAILURE, " + Environment.NewLine +
"   :SUBSEQUENT_FAILURE; " + Environment.NewLine +
"    " + Environment.NewLine +
"   INSERT INTO GROUP_SETTINGS_TABLE " + Environment.NewLine +
"   (  " + Environment.NewLine +
"   GROUP_ID , " + Environment.NewLine +
"   RUN_STARTUP ,  " + Environment.NewLine +
"   SHOW_SYSTEM_TRAY,  " + Environment.NewLine +
"   INTERNET_NO_SERVER ,  " + Environment.NewLine +
"   APPBLOCKER_NO_SERVER ,  " + Environment.NewLine +
"   DEVICEBLOCK_NO_SERVER , " + Environment.NewLine +
"   PROTECT_CLIENT, " + Environment.NewLine +
"   CLIENT_PWD , " + Environment.NewLine +
"   ENABLE_APP_BLOCKER, " + Environment.NewLine +
"   ENABLE_URL_FILTER , " + Environment.NewLine +
"   ENABLE_APP_SCH , " + Environment.NewLine +
"   ENABLE_APP_MESSAGE, " + Environment.NewLine +
"   ENABLE_URL_MESSAGE , " + Environment.NewLine +
"   ENABLE_PORT_BLOCKS , " + Environment.NewLine +
"   ENABLE_FILE_DOWNLOADS , " + Environment.NewLine +
"   APP_BLOCKER_MESSAGE, " + Environment.NewLine +
"   URL_FILTER_MESSAGE , " + Environment.NewLine +
"   REDIRECT_URL , " + Environment.NewLine +
"   FILTER_IMAGES, " + Environment.NewLine +
"   FILTER_STYLES, " + Environment.NewLine +
"   OFFLINE_INTERNET, " + Environment.NewLine +
"   OFFLINE_URL_FILTER, " + Environment.NewLine +
"   OFFLINE_APP_BLOCKER, " + Environment.NewLine +
"   ENABLE_ALLOWED_LIST, " + Environment.NewLine +
"   ENABLE_DEVICE_SCH, " + Environment.NewLine +
"   FIRST_FAILURE, " + Environment.NewLine +
"   SECOND_FAILURE, " + Environment.NewLine +
"   SUBSEQUENT_FAILURE " + Environment.NewLine +
"   )  " + Environment.NewLine +
"   VALUES " + Environment.NewLine +
"   (  " + Environment.NewLine +
"    NEW.GROUP_ID , " + Environment.NewLine +
"   :RUN_STARTUP , " + Environment.NewLine +
"   :SHOW_SYSTEM_TRAY, " + Environment.NewLine +
"   :INTERNET_NO_SERVER , " + Environment.NewLine +
"   :APPBLOCKER_NO_SERVER , " + Environment.NewLine +
"   :DEVICEBLOCK_NO_SERVER , " + Environment.NewLine +
"   :PROTECT_CLIENT, " + Environment.NewLine +
"   :CLIENT_PWD , " + Environment.NewLine +
"   :ENABLE_APP_BLOCKER, " + Environment.NewLine +
"   :ENABLE_URL_FILTER , " + Environment.NewLine +
"   :ENABLE_APP_SCH , " + Environment.NewLine +
"   :ENABLE_APP_MESSAGE, " + Environment.NewLine +
"   :ENABLE_URL_MESSAGE , " + Environment.NewLine +
"   :ENABLE_PORT_BLOCKS , " + Environment.NewLine +
"   :ENABLE_FILE_DOWNLOADS , " + Environment.NewLine +
"   :APP_BLOCKER_MESSAGE, " + Environment.NewLine +
"   :URL_FILTER_MESSAGE , " + Environment.NewLine +
"   :REDIRECT_URL , " + Environment.NewLine +
"   :FILTER_IMAGES, " + Environment.NewLine +
"   :FILTER_STYLES, " + Environment.NewLine +
"   :OFFLINE_INTERNET, " + Environment.NewLine +
"   :OFFLINE_URL_FILTER, " + Environment.NewLine +
"   :OFFLINE_APP_BLOCKER, " + Environment.NewLine +
"   :ENABLE_ALLOWED_LIST, " + Environment.NewLine +
"   :ENABLE_DEVICE_SCH, " + Environment.NewLine +
"   :FIRST_FAILURE, " + Environment.NewLine +
"   :SECOND_FAILURE, " + Environment.NewLine +
"   :SUBSEQUENT_FAILURE " + Environment.NewLine +
"   ); " + Environment.NewLine +
" END;";
            // Returns the trigger DDL. Because it is a CREATE, running it again on a database that
            // already has GROUP_PUT_SETTINGS fails.
            return (GROUP_PUT_SETTINGS);
       }
       #endregion
   }
}
