/*
 * Builds the Firebird statement text for one database schema upgrade. Each public method returns a
 * single DDL statement as a string and executes nothing itself. Three statements add proxy columns
 * to SETTINGS_TABLE and one adds an OMIT_DATA flag to PROFILE_DETAILS_TABLE. The rest widen a URL
 * column, create two proxy procedures and redefine four stored procedures, either to carry the new
 * flag or to build their top-ten queries from group views and ACTIVE_PERIOD. A caller has to run
 * the column additions before any procedure statement that names those columns, because Firebird
 * checks column references when it compiles a procedure body.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa
{
  public partial class clsUpgrade_4_3_3_1
  {
    /// <summary>
    /// Adds the flag column that PROXY_SET_SETTINGS writes and PROXY_GET_SETTINGS reads. It is a
    /// SMALLINT used as an on/off value, and new rows inserted without a value get 0. ALTER TABLE
    /// ADD fails when the column already exists, so this statement can run only once per database.
    /// </summary>
    public string SETTINGS_TABLE_ADD_ENABLE_PROXY_SETTINGS(){
      return "ALTER TABLE SETTINGS_TABLE ADD ENABLE_PROXY_SETTINGS SMALLINT DEFAULT 0;";
    }

    /// <summary>
    /// PROXY_IP is VARCHAR(20), the same length as the PROXY_IP parameter and output in both proxy
    /// procedures below. Changing the length here means changing it in those two procedure texts as
    /// well, or values will not pass through unchanged.
    /// </summary>
    public string SETTINGS_TABLE_ADD_PROXY_IP(){
       return "ALTER TABLE SETTINGS_TABLE ADD PROXY_IP VARCHAR(20);";
    }

    /// <summary>
    /// The port column has no default, so rows stay null until PROXY_SET_SETTINGS writes a value.
    /// </summary>
    public string SETTINGS_TABLE_ADD_PROXY_PORT(){
      return "ALTER TABLE SETTINGS_TABLE ADD PROXY_PORT INTEGER;";
    }

    /// <summary>
    /// Sets DOMAIN_URL to VARCHAR(255) in place, keeping the stored data. Firebird refuses to
    /// shrink a VARCHAR, so this succeeds only when 255 is not shorter than the column's current
    /// length.
    /// </summary>
    public string URL_LOG_TABLE_ALTER_DOMAIN_URL(){
      return "ALTER TABLE URL_LOG_TABLE ALTER COLUMN DOMAIN_URL TYPE VARCHAR(255);";
    }

    /// <summary>
    /// Adds the OMIT_DATA column that both PROFILE_DETAILS_PUT_BR and PROFILE_GET_DETAILS_BR name.
    /// Those two procedure statements will not compile until this column exists.
    /// </summary>
    public string PROFILE_DETAILS_TABLE_ADD_OMIT_DATA()
    {
        // Both profile procedures copy this SMALLINT straight through without reading it. Its
        // meaning is only recorded by the COMMENT ON statement below, and new rows default to 0.
        return "ALTER TABLE PROFILE_DETAILS_TABLE ADD OMIT_DATA SMALLINT DEFAULT 0;";
    }
    
    /// <summary>
    /// Produces a metadata-only statement: it attaches a description to the new column and changes
    /// no rows. It has to run after PROFILE_DETAILS_TABLE_ADD_OMIT_DATA, because the column must
    /// exist before it can be described.
    /// </summary>
    public string PROFILE_DETAILS_TABLE_DESC_OMIT_DATA()
    {
        // The single quotes around the description are SQL string delimiters, so a quote inside
        // the text would have to be doubled.
        return " COMMENT ON COLUMN PROFILE_DETAILS_TABLE.OMIT_DATA IS 'Omit the users with no data from the reports';";
    }

    /// <summary>
    /// Redefines the procedure that saves a profile's report settings. OMIT_DATA becomes the
    /// fifteenth and last input, so every caller must now pass fifteen values in this order. ALTER
    /// PROCEDURE requires the procedure to exist already, unlike the CREATE statements used for the
    /// proxy procedures.
    /// </summary>
    public string PROFILE_DETAILS_PUT_BR()
    {
        // Acts as an upsert. PROF_ID starts at 0, and the singleton SELECT overwrites it only when
        // a row with that PROFILE_ID exists. So a missing profile takes the INSERT branch, and an
        // existing one takes the UPDATE keyed on the found id. IDLE_TIME is stored multiplied by
        // 60, so an input of 5 is saved as 300, and PROFILE_GET_DETAILS_BR divides it back. The
        // parameters IDLE_TIME and TIME_SPAN feed the columns IDLETIME and TIMESPAN.
        return " ALTER PROCEDURE PROFILE_DETAILS_PUT_BR(  " + Environment.NewLine +
                "   PROFILE_ID INTEGER,  " + Environment.NewLine +
                "   REPORT_TYPE SMALLINT,  " + Environment.NewLine +
                "   TOP_COUNT INTEGER,  " + Environment.NewLine +
                "   REPORT_MODE SMALLINT,  " + Environment.NewLine +
                "   SORT_BY SMALLINT,  " + Environment.NewLine +
                "   ORDER_TYPE SMALLINT,  " + Environment.NewLine +
                "   IDLE_TIME_STATUS SMALLINT,  " + Environment.NewLine +
                "   DISPLAY_IDLETIME_URLS SMALLINT,  " + Environment.NewLine +
                "   IDLE_TIME INTEGER,  " + Environment.NewLine +
                "   REPORT_PERIOD SMALLINT,  " + Environment.NewLine +
                "   START_DATE DATE,  " + Environment.NewLine +
                "   END_DATE DATE,  " + Environment.NewLine +
                "   TIME_SPAN VARCHAR(255),  " + Environment.NewLine +
                "   SPECIFIC_URL_TYPE SMALLINT,  " + Environment.NewLine +
                "   OMIT_DATA SMALLINT)  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " DECLARE VARIABLE PROF_ID INTEGER;  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                "   /* Procedure body */  " + Environment.NewLine +
                "   PROF_ID = 0;  " + Environment.NewLine +
                "   SELECT PROFILE_ID FROM PROFILE_DETAILS_TABLE WHERE PROFILE_ID = :PROFILE_ID INTO :PROF_ID;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "    IF (PROF_ID = 0) THEN  " + Environment.NewLine +
                "   BEGIN  " + Environment.NewLine +
                "        INSERT INTO PROFILE_DETAILS_TABLE (PROFILE_ID, REPORT_TYPE, TOP_COUNT,REPORT_MODE, " +
                " SORT_BY, ORDER_TYPE, IDLE_TIME_STATUS,  " + Environment.NewLine +
                "        DISPLAY_IDLETIME_URLS,IDLETIME, REPORT_PERIOD, START_DATE, END_DATE, TIMESPAN,SPECIFIC_URL_TYPE,OMIT_DATA)" +
                " VALUES (:PROFILE_ID, :REPORT_TYPE, :TOP_COUNT,:REPORT_MODE,  " + Environment.NewLine +
                "        :SORT_BY, :ORDER_TYPE, :IDLE_TIME_STATUS,:DISPLAY_IDLETIME_URLS, :IDLE_TIME * 60, :REPORT_PERIOD, :START_DATE, :END_DATE, :TIME_SPAN,:SPECIFIC_URL_TYPE,:OMIT_DATA);  " + Environment.NewLine +
                "   END  " + Environment.NewLine +
                "   ELSE  " + Environment.NewLine +
                "   BEGIN  " + Environment.NewLine +
                "        UPDATE PROFILE_DETAILS_TABLE SET REPORT_TYPE = :REPORT_TYPE, TOP_COUNT = :TOP_COUNT,  " + Environment.NewLine +
                "        REPORT_MODE=:REPORT_MODE,SORT_BY = :SORT_BY, ORDER_TYPE = :ORDER_TYPE, IDLE_TIME_STATUS = :IDLE_TIME_STATUS,  " + Environment.NewLine +
                "        DISPLAY_IDLETIME_URLS= :DISPLAY_IDLETIME_URLS,IDLETIME = :IDLE_TIME * 60,  " + Environment.NewLine +
                "        REPORT_PERIOD = :REPORT_PERIOD, START_DATE = :START_DATE, END_DATE = :END_DATE, TIMESPAN = :TIME_SPAN, SPECIFIC_URL_TYPE=:SPECIFIC_URL_TYPE,OMIT_DATA=:OMIT_DATA WHERE PROFILE_ID = :PROF_ID;  " + Environment.NewLine +
                "   END  " + Environment.NewLine +
                "   SUSPEND;  " + Environment.NewLine +
                " END";
    }
    /// <summary>
    /// Redefines the reader that mirrors PROFILE_DETAILS_PUT_BR. Its outputs follow the same order
    /// as the saver's inputs, without PROFILE_ID, and end with the new OMIT_DATA.
    /// </summary>
    public string PROFILE_GET_DETAILS_BR()
    {
        // Works as a selectable procedure: FOR SELECT with SUSPEND yields one output row per
        // matching record, so a profile with no saved row returns an empty result rather than
        // nulls. IDLETIME / 60 undoes the multiplication done when saving: a stored 300 comes back
        // as IDLE_TIME 5. Callers therefore see the same value they passed in.
        return " ALTER PROCEDURE PROFILE_GET_DETAILS_BR(  " + Environment.NewLine +
                "   PROFILE_ID INTEGER)  " + Environment.NewLine +
                " RETURNS(  " + Environment.NewLine +
                "   REPORT_TYPE SMALLINT,  " + Environment.NewLine +
                "   TOP_COUNT INTEGER,  " + Environment.NewLine +
                "   REPORT_MODE SMALLINT,  " + Environment.NewLine +
                "   SORT_BY SMALLINT,  " + Environment.NewLine +
                "   ORDER_TYPE SMALLINT,  " + Environment.NewLine +
                "   IDLE_TIME_STATUS SMALLINT,  " + Environment.NewLine +
                "   DISPLAY_IDLETIME_URLS SMALLINT,  " + Environment.NewLine +
                "   IDLE_TIME INTEGER,  " + Environment.NewLine +
                "   REPORT_PERIOD SMALLINT,  " + Environment.NewLine +
                "   START_DATE DATE,  " + Environment.NewLine +
                "   END_DATE DATE,  " + Environment.NewLine +
                "   TIME_SPAN VARCHAR(255),  " + Environment.NewLine +
                "   SPECIFIC_URL_TYPE SMALLINT,  " + Environment.NewLine +
                "   OMIT_DATA SMALLINT)  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                "   /* Procedure body */  " + Environment.NewLine +
                "   FOR SELECT  " + Environment.NewLine +
                "   REPORT_TYPE,  " + Environment.NewLine +
                "   TOP_COUNT,  " + Environment.NewLine +
                "   REPORT_MODE,  " + Environment.NewLine +
                "   SORT_BY,  " + Environment.NewLine +
                "   ORDER_TYPE,  " + Environment.NewLine +
                "   IDLE_TIME_STATUS,  " + Environment.NewLine +
                "   DISPLAY_IDLETIME_URLS,  " + Environment.NewLine +
                "   IDLETIME / 60,  " + Environment.NewLine +
                "   REPORT_PERIOD,  " + Environment.NewLine +
                "   START_DATE,  " + Environment.NewLine +
                "   END_DATE,  " + Environment.NewLine +
                "   TIMESPAN,  " + Environment.NewLine +
                "   SPECIFIC_URL_TYPE,  " + Environment.NewLine +
                "   OMIT_DATA  " + Environment.NewLine +
                " FROM  " + Environment.NewLine +
                "   PROFILE_DETAILS_TABLE WHERE PROFILE_ID = :PROFILE_ID INTO  " + Environment.NewLine +
                "   :REPORT_TYPE,  " + Environment.NewLine +
                "   :TOP_COUNT,  " + Environment.NewLine +
                "   :REPORT_MODE,  " + Environment.NewLine +
                "   :SORT_BY,  " + Environment.NewLine +
                "   :ORDER_TYPE,  " + Environment.NewLine +
                "   :IDLE_TIME_STATUS,  " + Environment.NewLine +
                "   :DISPLAY_IDLETIME_URLS,  " + Environment.NewLine +
                "   :IDLE_TIME,  " + Environment.NewLine +
                "   :REPORT_PERIOD,  " + Environment.NewLine +
                "   :START_DATE,  " + Environment.NewLine +
                "   :END_DATE,  " + Environment.NewLine +
                "   :TIME_SPAN,  " + Environment.NewLine +
                "   :SPECIFIC_URL_TYPE,  " + Environment.NewLine +
                "   :OMIT_DATA  " + Environment.NewLine +
                "   DO  " + Environment.NewLine +
                "   BEGIN  " + Environment.NewLine +
                "        SUSPEND;  " + Environment.NewLine +
                "   END  " + Environment.NewLine +
                " END";

    }

    /// <summary>
    /// Creates a new procedure that writes the three proxy columns added by the first three
    /// methods. CREATE fails if a procedure of that name already exists, and the body will not
    /// compile before those columns are added.
    /// </summary>
    public string PROXY_SET_SETTINGS()
    {

        // The UPDATE has no WHERE clause, so it applies the values to every SETTINGS_TABLE row. On
        // an empty table it stores nothing and raises no error. The input ENABLE_PROXY feeds the
        // column ENABLE_PROXY_SETTINGS.
        return " CREATE PROCEDURE PROXY_SET_SETTINGS(  " + Environment.NewLine +
                "   ENABLE_PROXY SMALLINT,  " + Environment.NewLine +
                "   PROXY_IP VARCHAR(20),  " + Environment.NewLine +
                "   PROXY_PORT INTEGER)  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                " UPDATE SETTINGS_TABLE  " + Environment.NewLine +
                " SET  " + Environment.NewLine +
                " ENABLE_PROXY_SETTINGS = :ENABLE_PROXY,  " + Environment.NewLine +
                " PROXY_IP = :PROXY_IP,  " + Environment.NewLine +
                " PROXY_PORT = :PROXY_PORT;  " + Environment.NewLine +
                " SUSPEND;  " + Environment.NewLine +
                " END";

    }
    /// <summary>
    /// Creates the read side of the proxy settings, returning the columns under the same names and
    /// types that PROXY_SET_SETTINGS accepts.
    /// </summary>
    public string PROXY_GET_SETTINGS()
    {

        // A singleton SELECT INTO followed by one SUSPEND returns exactly one row. It expects
        // SETTINGS_TABLE to hold a single row, since Firebird raises an error when a singleton
        // SELECT finds more than one. With no rows, the outputs are returned null.
        return " CREATE PROCEDURE PROXY_GET_SETTINGS  " + Environment.NewLine +
                " RETURNS(  " + Environment.NewLine +
                "   ENABLE_PROXY SMALLINT,  " + Environment.NewLine +
                "   PROXY_IP VARCHAR(20),  " + Environment.NewLine +
                "   PROXY_PORT INTEGER)  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                " SELECT ENABLE_PROXY_SETTINGS,PROXY_IP,PROXY_PORT FROM  SETTINGS_TABLE  " + Environment.NewLine +
                " INTO  " + Environment.NewLine +
                " :ENABLE_PROXY,  " + Environment.NewLine +
                " :PROXY_IP,  " + Environment.NewLine +
                " :PROXY_PORT;  " + Environment.NewLine +
                " SUSPEND;  " + Environment.NewLine +
                " END";

    }

    
    /// <summary>
    /// Redefines the computer ranking procedure. It assembles a SELECT as text from its parameters,
    /// runs it with FOR EXECUTE STATEMENT and returns at most ten COMPUTERNAME and SESSIONPERIOD
    /// rows, largest total first. STRCONDITION is pasted directly after the join condition, so a
    /// non-empty value has to begin with a connector such as AND. The day, exclude and idle filters
    /// are ANDed on after it, and GROUP BY is appended last, so every filter must be added before
    /// that step.
    /// </summary>
    public string TOPTEN_COMPUTER_GET_BR()
    {
        // OPERATOR_ROLE 0 ranks across all of GROUP_PC_VIEW_BR. A positive role also joins
        // OPERATOR_GROUP_TABLE, so only groups linked to OPERATOR_ID count, with the id
        // concatenated into the text. Day strings are combined in Monday-to-Sunday order, each
        // wrapped in brackets and joined by OR. With Monday 'A' and Friday 'B' set, STRTIME
        // becomes '(A) OR (B)' and the query gains ' AND((A) OR (B))'. When every day is empty, no
        // time clause is added. The exclude test is added only when ENABLE_EXCLUDE_LST is nonzero
        // and EXCLUDE_TABLE has rows.
        return " ALTER PROCEDURE TOPTEN_COMPUTER_GET_BR(  " + Environment.NewLine +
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
                "             /*GROUP_TOPN_VIEW_BR->GROUP_PC_VIEW_BR (Ver 4.3.3.1)*/  " + Environment.NewLine +
                "            IF (OPERATOR_ROLE=0) THEN  " + Environment.NewLine +
                "            BEGIN  " + Environment.NewLine +
                "               STR = 'SELECT FIRST 10 COMPUTER_NAME, CAST(SUM(ACTIVE_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM'  " + Environment.NewLine +
                "                || ' URL_LOG_TABLE ULT,  GROUP_PC_VIEW_BR GV '  " + Environment.NewLine +
                "                || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  '  " + Environment.NewLine +
                "                || :STRCONDITION;  " + Environment.NewLine +
                "            END  " + Environment.NewLine +
                "            ELSE IF(OPERATOR_ROLE>0) THEN  " + Environment.NewLine +
                "            BEGIN  " + Environment.NewLine +
                "               STR = 'SELECT FIRST 10 COMPUTER_NAME, CAST(SUM(ACTIVE_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM '  " + Environment.NewLine +
                "                 || ' URL_LOG_TABLE ULT,  GROUP_PC_VIEW_BR GV, OPERATOR_GROUP_TABLE O '  " + Environment.NewLine +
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

    /// <summary>
    /// Redefines the user ranking procedure. It follows TOPTEN_COMPUTER_GET_BR step for step, with
    /// GROUP_USER_VIEW_BR in place of GROUP_PC_VIEW_BR and USER_NAME as the grouped and returned
    /// column. The parameter list is identical, so the same arguments drive both rankings, and a
    /// change to one procedure's filter logic usually has to be repeated in the other.
    /// </summary>
    public string TOPTEN_USER_GET_BR()
    {
        // With IDLE_TIME_STATUS 1 and DISPLAY_IDLETIME_URLS 0, the text ' AND SESSION_PERIOD < '
        // plus IDLE_TIME is appended. An IDLE_TIME of 300 therefore keeps only log rows under 300,
        // while any other combination keeps long sessions. The ranking itself sums ACTIVE_PERIOD,
        // not SESSION_PERIOD, and divides by 60 before casting to INT. In the exclude subquery,
        // the doubled quotes become single quotes in the built text. It keeps a row only when no
        // EXCLUDE_URL appears anywhere inside URL, compared in upper case, so a pattern 'ab' also
        // drops a URL containing 'xAbx'.
        return " ALTER PROCEDURE TOPTEN_USER_GET_BR(  " + Environment.NewLine +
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
                "   USERNAME VARCHAR(192),  " + Environment.NewLine +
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
                "      /*STR = 'SELECT FIRST 10 USER_NAME, CAST(SUM(SESSION_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM'  " + Environment.NewLine +
                "            || ' URL_LOG_TABLE ULT, USER_TABLE,COMPUTER_USER_TABLE CUT WHERE ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CUT.USER_ID=USER_TABLE.USER_ID '  " + Environment.NewLine +
                "            || :STRCONDITION;*/  " + Environment.NewLine +
                "            /*GROUP_TOPN_VIEW_USER_BR->GROUP_USER_VIEW_BR*/  " + Environment.NewLine +
                "            IF (OPERATOR_ROLE=0) THEN  " + Environment.NewLine +
                "            BEGIN  " + Environment.NewLine +
                "              STR = 'SELECT FIRST 10 USER_NAME, CAST(SUM(ACTIVE_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM'  " + Environment.NewLine +
                "                || ' URL_LOG_TABLE ULT, GROUP_USER_VIEW_BR GV '  " + Environment.NewLine +
                "                || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  '  " + Environment.NewLine +
                "                || :STRCONDITION;  " + Environment.NewLine +
                "            END  " + Environment.NewLine +
                "            ELSE IF(OPERATOR_ROLE>0) THEN  " + Environment.NewLine +
                "            BEGIN  " + Environment.NewLine +
                "              STR = 'SELECT FIRST 10 USER_NAME, CAST(SUM(ACTIVE_PERIOD)/60 AS INT) AS SESSIONPERIOD FROM'  " + Environment.NewLine +
                "                || ' URL_LOG_TABLE ULT,  GROUP_USER_VIEW_BR GV, OPERATOR_GROUP_TABLE O '  " + Environment.NewLine +
                "                || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND O.GROUP_ID=GV.GROUP_ID AND O.OPERATOR_ID= '||OPERATOR_ID ||' '  " + Environment.NewLine +
                "                || :STRCONDITION;  " + Environment.NewLine +
                "            END  " + Environment.NewLine +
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
                "     /* URL TIMEOUT */  " + Environment.NewLine +
                "      IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine +
                "      BEGIN  " + Environment.NewLine +
                "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine +
                "       BEGIN  " + Environment.NewLine +
                "           STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine +
                "       END  " + Environment.NewLine +
                "      END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "   " + Environment.NewLine +
                "      STR = STR || ' GROUP BY USER_NAME ORDER BY 2 DESC';  " + Environment.NewLine +
                "   " + Environment.NewLine +
                "   " + Environment.NewLine +
                "     FOR EXECUTE STATEMENT (STR) INTO  " + Environment.NewLine +
                "     :USERNAME,  " + Environment.NewLine +
                "     :SESSIONPERIOD  " + Environment.NewLine +
                "     DO  " + Environment.NewLine +
                "     BEGIN  " + Environment.NewLine +
                "       SUSPEND;  " + Environment.NewLine +
                "     END  " + Environment.NewLine +
                " END";
    }
  }
}
