/*
 * Builds, as plain strings, the Firebird SQL statements that add per-profile URL lists to the
 * database: a table with its key, ID generator, insert trigger and foreign key, a new column on
 * PROFILE_DETAILS_TABLE, a view, and stored procedures that read and edit the lists and report
 * logged visits matching them. Each method only assembles and returns text, and nothing here opens
 * a connection or runs a statement, so the caller decides when and in what order they run. Order
 * matters when they run: the table comes before its key, trigger, foreign key and the procedures
 * that name it, and the generator comes before the trigger that calls GEN_ID on it. The two report
 * procedures build a query at run time and execute it once per URL stored for the profile.
 */
using System;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_2
    {
        /// <summary>
        /// Returns the CREATE TABLE text for the profile URL list, with one row per URL tied to a
        /// profile by PROFILE_ID. The key, the auto-numbering and the link to REPORT_PROFILE_TABLE
        /// come from separate statements in the next methods, so this statement alone gives a table
        /// with none of them.
        /// </summary>
        public string CREATE_TABLE_PROFILE_URL_TABLE()
        {
            string strQuery;
            // Every piece ends in spaces plus Environment.NewLine, so adjacent pieces never run
            // tokens together; dropping both from a piece would glue its last word to the next
            // piece's first word and break the statement.
            strQuery = " CREATE TABLE PROFILE_URL_TABLE (  " + Environment.NewLine;
            // The key column is NOT NULL because the primary key added later requires it; the
            // trigger fills it when an insert leaves it out, so callers need not supply it.
            strQuery = strQuery + "   PROFILE_URL_ID INTEGER NOT NULL,  " + Environment.NewLine;
            strQuery = strQuery + "   PROFILE_ID INTEGER,  " + Environment.NewLine;
            // URL holds up to 255 characters, the same size as the URL parameters of the put, get
            // and remove procedures below.
            strQuery = strQuery + "  URL VARCHAR(255));";
            return strQuery;
        }

        /// <summary>
        /// Must run after the CREATE TABLE, and it fails if rows with repeated PROFILE_URL_ID
        /// values already exist.
        /// </summary>
        public string PROFILE_URL_TABLE_ADD_PRIMARY_KEY()
        {
            string strQuery;
            strQuery = "ALTER TABLE PROFILE_URL_TABLE ADD PRIMARY KEY (PROFILE_URL_ID);";
            return strQuery;
        }

        /// <summary>
        /// Creates the sequence that the insert trigger reads with GEN_ID, so it has to exist
        /// before that trigger is created.
        /// </summary>
        public string PROFILE_URL_TABLE_URL_ID_GEN()
        {
            string strQuery;
            strQuery = "CREATE GENERATOR PROFILE_URL_TABLE_URL_ID_GEN;";
            return strQuery;
        }

        /// <summary>
        /// Sets the generator to 0. Because GEN_ID(..., 1) adds 1 before returning, the first row
        /// inserted without an ID gets PROFILE_URL_ID 1, the next gets 2, and so on.
        /// </summary>
        public string PROFILE_URL_TABLE_URL_ID_GEN_SET()
        {
            string strQuery;
            strQuery = "SET GENERATOR PROFILE_URL_TABLE_URL_ID_GEN TO 0;";
            return strQuery;
        }

        /// <summary>
        /// Builds a before-insert trigger at position 0 that numbers new PROFILE_URL_TABLE rows
        /// from the generator; both the table and PROFILE_URL_TABLE_URL_ID_GEN must exist when it
        /// is created.
        /// </summary>
        public string BI_PROFILE_URL_TABLE_URL_ID()
        {
            string strQuery;
            strQuery = " CREATE TRIGGER BI_PROFILE_URL_TABLE_URL_ID FOR PROFILE_URL_TABLE  " + Environment.NewLine;
            strQuery = strQuery + " ACTIVE BEFORE INSERT POSITION 0  " + Environment.NewLine;
            strQuery = strQuery + " AS  " + Environment.NewLine;
            strQuery = strQuery + " BEGIN  " + Environment.NewLine;
            // Only a NULL or omitted ID is replaced; a row inserted with an explicit
            // PROFILE_URL_ID keeps it and does not advance the generator. PROFILE_URL_PUT_BR omits
            // the column, so its rows take the generated value.
            strQuery = strQuery + "   IF (NEW.PROFILE_URL_ID IS NULL) THEN  " + Environment.NewLine;
            strQuery = strQuery + "       NEW.PROFILE_URL_ID = GEN_ID(PROFILE_URL_TABLE_URL_ID_GEN, 1);  " + Environment.NewLine;
            strQuery = strQuery + " END";
            return strQuery;
        }

        /// <summary>
        /// Links each URL row to a profile in REPORT_PROFILE_TABLE. ON DELETE CASCADE removes a
        /// profile's URL rows when the profile row is deleted. PROFILE_ID is nullable, so a row
        /// with NULL PROFILE_ID is not checked, and existing rows whose PROFILE_ID has no match
        /// make this statement fail.
        /// </summary>
        public string PROFILE_URL_TABLE_ADD_FOREIGN_KEY()
        {
            string strQuery;
            strQuery = "ALTER TABLE PROFILE_URL_TABLE ADD CONSTRAINT FK_PROFILE_URL_TABLE FOREIGN KEY (PROFILE_ID) REFERENCES REPORT_PROFILE_TABLE(PROFILE_ID) ON DELETE CASCADE;";
            return strQuery;
        }

        /// <summary>
        /// Adds SPECIFIC_URL_TYPE to PROFILE_DETAILS_TABLE; inserts that do not name the column
        /// receive 1.
        /// </summary>
        public string ALTER_PROFILE_DETAILS_TABLE_SPECIFIC_URL_TYPE()
        {
            string strQuery;
            strQuery = "ALTER TABLE PROFILE_DETAILS_TABLE ADD SPECIFIC_URL_TYPE SMALLINT DEFAULT 1;";
            return strQuery;
        }

        /// <summary>
        /// Creates a view of users with UF.EBR = 1 who appear in COMPUTER_USER_TABLE on at least
        /// one computer with CF.EBR = 1; CUT is the bridge, joined to UF by USER_ID and to CF by
        /// COMPUTER_ID.
        /// </summary>
        public string VUSER_COUNT_BR()
        {
            string strQuery;
            strQuery = " CREATE VIEW VUSER_COUNT_BR(  " + Environment.NewLine;
            strQuery = strQuery + "   USER_ID)  " + Environment.NewLine;
            strQuery = strQuery + " AS  " + Environment.NewLine;
            // DISTINCT collapses repeats: a user mapped to three qualifying computers yields one
            // row, so counting the view's rows counts users rather than user-computer pairs.
            strQuery = strQuery + " SELECT DISTINCT UF.USER_ID FROM USER_FEATURES UF,  " + Environment.NewLine;
            strQuery = strQuery + "   COMPUTER_USER_TABLE CUT ,  " + Environment.NewLine;
            strQuery = strQuery + "   COMPUTER_FEATURES CF  " + Environment.NewLine;
            strQuery = strQuery + "   WHERE  " + Environment.NewLine;
            strQuery = strQuery + "   UF.EBR=1  " + Environment.NewLine;
            strQuery = strQuery + "   AND  " + Environment.NewLine;
            strQuery = strQuery + "   CF.EBR=1  " + Environment.NewLine;
            strQuery = strQuery + "   AND  " + Environment.NewLine;
            strQuery = strQuery + "   UF.USER_ID =CUT.USER_ID  " + Environment.NewLine;
            strQuery = strQuery + "   AND  " + Environment.NewLine;
            strQuery = strQuery + "  CF.COMPUTER_ID= CUT.COMPUTER_ID;";
            return strQuery;
        }

        /// <summary>
        /// Builds a selectable procedure that returns logged URL visits by computer group for a
        /// profile's URL list. It assembles a base query in STR and narrows it by the caller's
        /// condition, weekday filters, the exclude list and idle time. Then, for each URL stored
        /// for the profile, it appends a DOMAIN_URL match and an ordering, runs the text with
        /// EXECUTE STATEMENT and emits each row with SUSPEND.
        /// </summary>
        public string SPECIFIC_URLS_GET_PC_BR()
        {
            string strQuery;
            strQuery = " CREATE PROCEDURE SPECIFIC_URLS_GET_PC_BR(  " + Environment.NewLine;
            // STRCONDITION is SQL text pasted straight after the base WHERE clause, so it must be
            // empty or begin with a connective such as AND for the built query to parse.
            strQuery = strQuery + "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   INTSORT INTEGER,  " + Environment.NewLine;
            strQuery = strQuery + "   STRSORT VARCHAR(5) CHARACTER SET NONE,  " + Environment.NewLine;
            // Each weekday parameter is an SQL condition fragment; an empty string means that day
            // adds nothing to the time filter.
            strQuery = strQuery + "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            // IDLE_TIME_STATUS = 1 turns on idle handling. With DISPLAY_IDLETIME_URLS = 0, rows at
            // or above IDLE_TIME are filtered out in SQL; with 1, all rows are kept and longer
            // ones are flagged in the output.
            strQuery = strQuery + "   IDLE_TIME_STATUS SMALLINT,  " + Environment.NewLine;
            strQuery = strQuery + "   DISPLAY_IDLETIME_URLS SMALLINT,  " + Environment.NewLine;
            strQuery = strQuery + "   IDLE_TIME INTEGER,  " + Environment.NewLine;
            // PROFILE_ID selects which PROFILE_URL_TABLE entries drive the per-URL loop; a profile
            // with no entries returns no rows at all.
            strQuery = strQuery + "   PROFILE_ID INTEGER)  " + Environment.NewLine;
            strQuery = strQuery + " RETURNS(  " + Environment.NewLine;
            // Output columns are filled by position from the dynamic query's select list, except
            // DISPLAY_IDLE_TIME, which the procedure computes for each row.
            strQuery = strQuery + "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   URL VARCHAR(257) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   VISITEDTIME TIMESTAMP,  " + Environment.NewLine;
            strQuery = strQuery + "   SESSIONPERIOD INTEGER,  " + Environment.NewLine;
            strQuery = strQuery + "   DISPLAY_IDLE_TIME SMALLINT,  " + Environment.NewLine;
            strQuery = strQuery + "   COMPUTER_ALIAS VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine;
            strQuery = strQuery + " AS  " + Environment.NewLine;
            strQuery = strQuery + " DECLARE VARIABLE URL_COUNT INTEGER;  " + Environment.NewLine;
            strQuery = strQuery + " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine;
            strQuery = strQuery + " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine;
            strQuery = strQuery + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + Environment.NewLine;
            strQuery = strQuery + " DECLARE VARIABLE STEMP_URL VARCHAR(255);  " + Environment.NewLine;
            strQuery = strQuery + " DECLARE VARIABLE STEMP VARCHAR(20000);  " + Environment.NewLine;
            strQuery = strQuery + " DECLARE VARIABLE STRQUERY VARCHAR(32000);  " + Environment.NewLine;
            strQuery = strQuery + " BEGIN  " + Environment.NewLine;
            // The counters start at 0, so if SETTINGS_TABLE has no row, the singleton select
            // leaves ENABLE_EXCLUDE_LST at 0 and the exclude filter stays off. STRTIME starts
            // empty so the first non-empty day is added without a leading OR.
            strQuery = strQuery + "      URL_COUNT = 0;  " + Environment.NewLine;
            strQuery = strQuery + "      ENABLE_EXCLUDE_LST = 0;  " + Environment.NewLine;
            strQuery = strQuery + "      STRTIME = '';  " + Environment.NewLine;
            strQuery = strQuery + "   " + Environment.NewLine;
            // The base select lists eight columns in the exact order of the INTO list of the
            // EXECUTE STATEMENT loop: parent group, group, computer, user, URL, visit time,
            // session period and alias; reordering either side shifts values into the wrong
            // outputs. The parent group name comes from a correlated subquery on GV.PARENT_ID.
            strQuery = strQuery + "            STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine;
            strQuery = strQuery + "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, URL, VISITED_TIME, SESSION_PERIOD, COMPUTER_ALIAS '  " + Environment.NewLine;
            strQuery = strQuery + "            || 'FROM GROUP_PC_VIEW_BR GV , URL_LOG_TABLE ULT '  " + Environment.NewLine;
            // The join condition ends the WHERE clause and every later filter is appended as ' AND
            // ...', so the clause stays valid whichever filters are switched on.
            strQuery = strQuery + "            || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;  " + Environment.NewLine;
            strQuery = strQuery + "   " + Environment.NewLine;
            strQuery = strQuery + "      /* EXCLUDE LIST */  " + Environment.NewLine;
            strQuery = strQuery + "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + Environment.NewLine;
            strQuery = strQuery + "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + Environment.NewLine;
            // When the setting is 0 the count is forced to 0, so the exclude filter applies only
            // if the list is enabled and EXCLUDE_TABLE holds entries.
            strQuery = strQuery + "      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + Environment.NewLine;
            strQuery = strQuery + "      BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "           URL_COUNT = 0;  " + Environment.NewLine;
            strQuery = strQuery + "      END  " + Environment.NewLine;
            strQuery = strQuery + "   " + Environment.NewLine;
            // Days are chained with OR, each wrapped in parentheses. With STRMONDAY = 'A',
            // STRWEDNESDAY = 'B' and the rest empty, Monday gives '(A)', Tuesday leaves it
            // unchanged, and Wednesday sees a non-empty STRTIME and gives '(A) OR (B)'. The inner
            // IIF adds ' OR ' only once something is already there.
            strQuery = strQuery + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine;
            strQuery = strQuery + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine;
            strQuery = strQuery + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine;
            strQuery = strQuery + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine;
            strQuery = strQuery + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine;
            strQuery = strQuery + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine;
            // Sunday is appended last although it is the first day parameter, so it ends the OR
            // chain; the order does not change which rows match.
            strQuery = strQuery + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine;
            strQuery = strQuery + "   " + Environment.NewLine;
            strQuery = strQuery + "      IF (STRTIME <> '') THEN  " + Environment.NewLine;
            strQuery = strQuery + "      BEGIN  " + Environment.NewLine;
            // The whole chain gets one more pair of parentheses, giving ' AND((A) OR (B))', so its
            // ORs cannot bind with the surrounding AND conditions. With all seven days empty, no
            // time filter is added.
            strQuery = strQuery + "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine;
            strQuery = strQuery + "      END  " + Environment.NewLine;
            strQuery = strQuery + "   " + Environment.NewLine;
            strQuery = strQuery + "      IF (URL_COUNT > 0) THEN  " + Environment.NewLine;
            strQuery = strQuery + "      BEGIN  " + Environment.NewLine;
            // The doubled quotes become single quotes in the built text. A log row is kept only if
            // no EXCLUDE_URL occurs anywhere inside its URL, compared in upper case; for example,
            // the entry 'ads' drops a URL containing 'ADS' at any position.
            strQuery = strQuery + "          STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine;
            strQuery = strQuery + "      END  " + Environment.NewLine;
            strQuery = strQuery + "   " + Environment.NewLine;
            strQuery = strQuery + "       /* URL TIMEOUT */  " + Environment.NewLine;
            // In filter mode the limit is appended as a number: with IDLE_TIME = 300 the text gets
            // ' AND SESSION_PERIOD < 300', so a 300 session is dropped and a 299 session is kept.
            strQuery = strQuery + "      IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine;
            strQuery = strQuery + "      BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine;
            strQuery = strQuery + "       BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "         STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine;
            strQuery = strQuery + "       END  " + Environment.NewLine;
            strQuery = strQuery + "      END  " + Environment.NewLine;
            strQuery = strQuery + "   " + Environment.NewLine;
            strQuery = strQuery + "   " + Environment.NewLine;
            // One dynamic query runs per profile URL, and their results are returned one after
            // another. A log row whose DOMAIN_URL contains two profile entries is therefore
            // returned twice, and sorting applies only within each URL's batch.
            strQuery = strQuery + "     FOR SELECT URL FROM PROFILE_URL_TABLE WHERE PROFILE_ID=:PROFILE_ID INTO :STEMP_URL  " + Environment.NewLine;
            strQuery = strQuery + "     DO BEGIN  " + Environment.NewLine;
            // STEMP and STRQUERY are cleared on each pass so the previous URL's clause does not
            // carry into the next query.
            strQuery = strQuery + "     STEMP='';  " + Environment.NewLine;
            strQuery = strQuery + "     STRQUERY='';  " + Environment.NewLine;
            // The profile URL becomes a quoted LIKE pattern wrapped in %, so it matches anywhere
            // inside DOMAIN_URL. REPLACE doubles each single quote, so a stored O'X becomes the
            // literal '%O''X%'; any % or _ in the stored URL still act as wildcards.
            strQuery = strQuery + "     STEMP= STEMP || ' AND DOMAIN_URL LIKE '||'''' ||'%'|| REPLACE(:STEMP_URL, '''', '''''')|| '%'||'''';  " + Environment.NewLine;
            // The first four columns always lead the sort, followed by the caller's column
            // position. INTSORT = 6 with STRSORT = ' desc ' gives ' ORDER BY 1, 2, 3, 4, 6 DESC';
            // any other STRSORT, including empty or NULL, gives ASC. INTSORT must be a position
            // from 1 to 8.
            strQuery = strQuery + "     STEMP = STEMP || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || IIF(UPPER(TRIM(:STRSORT)) = 'DESC', 'DESC', 'ASC');  " + Environment.NewLine;
            // STR is never changed inside the loop, so each pass starts from the same filtered
            // base and adds only its own URL clause and ORDER BY.
            strQuery = strQuery + "     STRQUERY=STR || STEMP;  " + Environment.NewLine;
            // Each fetched row is bound to the outputs in select-list order, so this list must
            // match the eight columns in STR one to one.
            strQuery = strQuery + "     FOR EXECUTE STATEMENT (STRQUERY) INTO :GROUPPARENT,  " + Environment.NewLine;
            strQuery = strQuery + "     :COMPUTERGROUPNAME,  " + Environment.NewLine;
            strQuery = strQuery + "     :COMPUTERNAME,  " + Environment.NewLine;
            strQuery = strQuery + "     :USERNAME,  " + Environment.NewLine;
            strQuery = strQuery + "     :URL,  " + Environment.NewLine;
            strQuery = strQuery + "     :VISITEDTIME,  " + Environment.NewLine;
            strQuery = strQuery + "     :SESSIONPERIOD,  " + Environment.NewLine;
            strQuery = strQuery + "     :COMPUTER_ALIAS  " + Environment.NewLine;
            strQuery = strQuery + "     DO  " + Environment.NewLine;
            strQuery = strQuery + "     BEGIN  " + Environment.NewLine;
            // The flag is reset for every row so a value set for an earlier long session does not
            // leak into the next row.
            strQuery = strQuery + "    DISPLAY_IDLE_TIME=0;  " + Environment.NewLine;
            strQuery = strQuery + "     IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine;
            strQuery = strQuery + "        BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "           IF (DISPLAY_IDLETIME_URLS = 1) THEN  " + Environment.NewLine;
            strQuery = strQuery + "           BEGIN  " + Environment.NewLine;
            // A row is flagged only when idle handling is on, display mode is 1 and the session is
            // strictly longer than IDLE_TIME. With IDLE_TIME = 300, a 301 session gets 1 while
            // exactly 300 stays 0.
            strQuery = strQuery + "            IF( :SESSIONPERIOD>:IDLE_TIME) THEN  " + Environment.NewLine;
            strQuery = strQuery + "              BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "                DISPLAY_IDLE_TIME=1;  " + Environment.NewLine;
            strQuery = strQuery + "              END  " + Environment.NewLine;
            strQuery = strQuery + "           END  " + Environment.NewLine;
            strQuery = strQuery + "        END  " + Environment.NewLine;
            // SUSPEND hands the current output values to the caller as one row, and the loop
            // resumes when the caller fetches the next.
            strQuery = strQuery + "       SUSPEND;  " + Environment.NewLine;
            strQuery = strQuery + "     END  " + Environment.NewLine;
            strQuery = strQuery + "     END  " + Environment.NewLine;
            strQuery = strQuery + " END;";
            return strQuery;
        }

        /// <summary>
        /// Builds the per-user counterpart of SPECIFIC_URLS_GET_PC_BR, with the same parameters,
        /// filters and loop. It reads GROUP_USER_VIEW_BR, returns USERGROUPNAME, and puts user name
        /// before computer name in both the select list and the outputs, so the fixed ORDER BY 1,
        /// 2, 3, 4 sorts by user before computer.
        /// </summary>
        public string SPECIFIC_URLS_GET_USER_BR()
        {
            string strQuery;
            strQuery = " CREATE PROCEDURE SPECIFIC_URLS_GET_USER_BR(  " + Environment.NewLine;
            strQuery = strQuery + "   STRCONDITION VARCHAR(32000) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   INTSORT INTEGER,  " + Environment.NewLine;
            strQuery = strQuery + "   STRSORT VARCHAR(5) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   IDLE_TIME_STATUS SMALLINT,  " + Environment.NewLine;
            strQuery = strQuery + "   DISPLAY_IDLETIME_URLS SMALLINT,  " + Environment.NewLine;
            strQuery = strQuery + "   IDLE_TIME INTEGER,  " + Environment.NewLine;
            strQuery = strQuery + "   PROFILE_ID INTEGER)  " + Environment.NewLine;
            strQuery = strQuery + " RETURNS(  " + Environment.NewLine;
            strQuery = strQuery + "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   USERGROUPNAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   URL VARCHAR(257) CHARACTER SET NONE,  " + Environment.NewLine;
            strQuery = strQuery + "   VISITEDTIME TIMESTAMP,  " + Environment.NewLine;
            strQuery = strQuery + "   SESSIONPERIOD INTEGER,  " + Environment.NewLine;
            strQuery = strQuery + "   DISPLAY_IDLE_TIME SMALLINT,  " + Environment.NewLine;
            strQuery = strQuery + "   COMPUTER_ALIAS VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine;
            strQuery = strQuery + " AS  " + Environment.NewLine;
            strQuery = strQuery + " DECLARE VARIABLE URL_COUNT INTEGER;  " + Environment.NewLine;
            strQuery = strQuery + " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine;
            strQuery = strQuery + " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine;
            strQuery = strQuery + " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT;  " + Environment.NewLine;
            strQuery = strQuery + " DECLARE VARIABLE STEMP_URL VARCHAR(255);  " + Environment.NewLine;
            strQuery = strQuery + " DECLARE VARIABLE STEMP VARCHAR(20000);  " + Environment.NewLine;
            strQuery = strQuery + " DECLARE VARIABLE STRQUERY VARCHAR(32000);  " + Environment.NewLine;
            strQuery = strQuery + " BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "      URL_COUNT = 0;  " + Environment.NewLine;
            strQuery = strQuery + "      ENABLE_EXCLUDE_LST = 0;  " + Environment.NewLine;
            strQuery = strQuery + "      STRTIME = '';  " + Environment.NewLine;
            strQuery = strQuery + "             STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '  " + Environment.NewLine;
            // Column three is USER_NAME and column four is COMPUTER_NAME here, the reverse of the
            // PC variant, so INTSORT 3 and 4 pick swapped columns between the two procedures.
            strQuery = strQuery + "            || 'GROUPPARENT, GV.GROUP_NAME,USER_NAME, COMPUTER_NAME,  URL, VISITED_TIME, SESSION_PERIOD,COMPUTER_ALIAS '  " + Environment.NewLine;
            strQuery = strQuery + "            || 'FROM GROUP_USER_VIEW_BR GV, URL_LOG_TABLE ULT '  " + Environment.NewLine;
            strQuery = strQuery + "            || 'WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '|| :STRCONDITION;  " + Environment.NewLine;
            strQuery = strQuery + "   " + Environment.NewLine;
            strQuery = strQuery + "       /* EXCLUDE LIST */  " + Environment.NewLine;
            strQuery = strQuery + "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;  " + Environment.NewLine;
            strQuery = strQuery + "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;  " + Environment.NewLine;
            strQuery = strQuery + "      IF (ENABLE_EXCLUDE_LST = 0) THEN  " + Environment.NewLine;
            strQuery = strQuery + "      BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "           URL_COUNT = 0;  " + Environment.NewLine;
            strQuery = strQuery + "      END  " + Environment.NewLine;
            strQuery = strQuery + "   " + Environment.NewLine;
            strQuery = strQuery + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine;
            strQuery = strQuery + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine;
            strQuery = strQuery + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine;
            strQuery = strQuery + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine;
            strQuery = strQuery + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine;
            strQuery = strQuery + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine;
            strQuery = strQuery + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine;
            strQuery = strQuery + "   " + Environment.NewLine;
            strQuery = strQuery + "      IF (STRTIME <> '') THEN  " + Environment.NewLine;
            strQuery = strQuery + "      BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine;
            strQuery = strQuery + "      END  " + Environment.NewLine;
            strQuery = strQuery + "   " + Environment.NewLine;
            strQuery = strQuery + "      IF (URL_COUNT > 0) THEN  " + Environment.NewLine;
            strQuery = strQuery + "      BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "          STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';  " + Environment.NewLine;
            strQuery = strQuery + "      END  " + Environment.NewLine;
            strQuery = strQuery + "       /* URL TIMEOUT */  " + Environment.NewLine;
            strQuery = strQuery + "      IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine;
            strQuery = strQuery + "      BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "       IF(DISPLAY_IDLETIME_URLS = 0) THEN  " + Environment.NewLine;
            strQuery = strQuery + "       BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "         STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;  " + Environment.NewLine;
            strQuery = strQuery + "       END  " + Environment.NewLine;
            strQuery = strQuery + "      END  " + Environment.NewLine;
            strQuery = strQuery + "   " + Environment.NewLine;
            strQuery = strQuery + "   " + Environment.NewLine;
            // This loop works as in the PC variant: a profile with no entries returns no rows, and
            // a log row matching two entries is returned twice.
            strQuery = strQuery + "  FOR SELECT URL FROM PROFILE_URL_TABLE WHERE PROFILE_ID=:PROFILE_ID INTO :STEMP_URL  " + Environment.NewLine;
            strQuery = strQuery + "     DO BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "     STEMP='';  " + Environment.NewLine;
            strQuery = strQuery + "     STRQUERY='';  " + Environment.NewLine;
            strQuery = strQuery + "     STEMP= STEMP || ' AND DOMAIN_URL LIKE '||'''' ||'%'|| REPLACE(:STEMP_URL, '''', '''''')|| '%'||'''';  " + Environment.NewLine;
            strQuery = strQuery + "     STEMP = STEMP || ' ORDER BY 1, 2, 3, 4, ' || :INTSORT || ' ' || IIF(UPPER(TRIM(:STRSORT)) = 'DESC', 'DESC', 'ASC');  " + Environment.NewLine;
            strQuery = strQuery + "     STRQUERY=STR || STEMP;  " + Environment.NewLine;
            // Output binding follows the select list above: USERGROUPNAME second, USERNAME third
            // and COMPUTERNAME fourth.
            strQuery = strQuery + "     FOR EXECUTE STATEMENT (STRQUERY) INTO :GROUPPARENT,  " + Environment.NewLine;
            strQuery = strQuery + "     :USERGROUPNAME,  " + Environment.NewLine;
            strQuery = strQuery + "     :USERNAME,  " + Environment.NewLine;
            strQuery = strQuery + "     :COMPUTERNAME,  " + Environment.NewLine;
            strQuery = strQuery + "     :URL,  " + Environment.NewLine;
            strQuery = strQuery + "     :VISITEDTIME,  " + Environment.NewLine;
            strQuery = strQuery + "     :SESSIONPERIOD,  " + Environment.NewLine;
            strQuery = strQuery + "     :COMPUTER_ALIAS  " + Environment.NewLine;
            strQuery = strQuery + "     DO  " + Environment.NewLine;
            strQuery = strQuery + "     BEGIN  " + Environment.NewLine;
            // The flag is reset for each row and set to 1 only under the same rule as the PC
            // variant: idle handling on, display mode 1 and SESSIONPERIOD above IDLE_TIME.
            strQuery = strQuery + "       DISPLAY_IDLE_TIME=0;  " + Environment.NewLine;
            strQuery = strQuery + "     IF (IDLE_TIME_STATUS = 1) THEN  " + Environment.NewLine;
            strQuery = strQuery + "        BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "           IF (DISPLAY_IDLETIME_URLS = 1) THEN  " + Environment.NewLine;
            strQuery = strQuery + "           BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "            IF( :SESSIONPERIOD>:IDLE_TIME) THEN  " + Environment.NewLine;
            strQuery = strQuery + "              BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "                DISPLAY_IDLE_TIME=1;  " + Environment.NewLine;
            strQuery = strQuery + "              END  " + Environment.NewLine;
            strQuery = strQuery + "           END  " + Environment.NewLine;
            strQuery = strQuery + "        END  " + Environment.NewLine;
            strQuery = strQuery + "       SUSPEND;  " + Environment.NewLine;
            strQuery = strQuery + "     END  " + Environment.NewLine;
            strQuery = strQuery + "     END  " + Environment.NewLine;
            strQuery = strQuery + " END;";
            return strQuery;
        }

        /// <summary>
        /// Builds a selectable procedure that lists each distinct DOMAIN_URL in URL_LOG_TABLE once,
        /// sorted alphabetically.
        /// </summary>
        public string URLS_GET_SPECIFIED_BR()
        {
            string strQuery;
            strQuery = " CREATE PROCEDURE URLS_GET_SPECIFIED_BR  " + Environment.NewLine;
            strQuery = strQuery + " RETURNS(  " + Environment.NewLine;
            strQuery = strQuery + "   DOMAIN_URL VARCHAR(150) CHARACTER SET NONE)  " + Environment.NewLine;
            strQuery = strQuery + " AS  " + Environment.NewLine;
            strQuery = strQuery + " BEGIN  " + Environment.NewLine;
            strQuery = strQuery + " FOR SELECT  DISTINCT DOMAIN_URL  " + Environment.NewLine;
            // Empty strings are filtered out, and NULL values also fail the <> comparison, so
            // neither reaches the output.
            strQuery = strQuery + "        FROM URL_LOG_TABLE WHERE DOMAIN_URL <> ''  " + Environment.NewLine;
            strQuery = strQuery + "        ORDER BY DOMAIN_URL  " + Environment.NewLine;
            strQuery = strQuery + "        INTO :DOMAIN_URL  " + Environment.NewLine;
            strQuery = strQuery + "            DO  " + Environment.NewLine;
            strQuery = strQuery + "            BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "            SUSPEND;  " + Environment.NewLine;
            strQuery = strQuery + "            END  " + Environment.NewLine;
            strQuery = strQuery + " END;";
            return strQuery;
        }

        /// <summary>
        /// Builds a procedure that adds a URL to a profile unless the profile already has it. The
        /// check ignores case, so with 'Site' stored, putting 'SITE' for the same profile inserts
        /// nothing and raises no error.
        /// </summary>
        public string PROFILE_URL_PUT_BR()
        {
            string strQuery;
            strQuery = " CREATE PROCEDURE PROFILE_URL_PUT_BR(  " + Environment.NewLine;
            strQuery = strQuery + "   PROFILE_ID INTEGER,  " + Environment.NewLine;
            strQuery = strQuery + "   URL VARCHAR(255) CHARACTER SET NONE)  " + Environment.NewLine;
            strQuery = strQuery + " AS  " + Environment.NewLine;
            strQuery = strQuery + " DECLARE VARIABLE URL_COUNT INTEGER;  " + Environment.NewLine;
            strQuery = strQuery + " BEGIN  " + Environment.NewLine;
            strQuery = strQuery + " URL_COUNT = 0;  " + Environment.NewLine;
            strQuery = strQuery + " SELECT COUNT(*) FROM PROFILE_URL_TABLE WHERE PROFILE_ID = :PROFILE_ID AND UPPER(URL) = UPPER(:URL )INTO :URL_COUNT;  " + Environment.NewLine;
            strQuery = strQuery + " IF (URL_COUNT = 0) THEN  " + Environment.NewLine;
            strQuery = strQuery + " BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "   /* Procedure body */  " + Environment.NewLine;
            // The ID column is left out, so the before-insert trigger assigns the next generator
            // value.
            strQuery = strQuery + "    INSERT INTO PROFILE_URL_TABLE (PROFILE_ID, URL) VALUES(  " + Environment.NewLine;
            strQuery = strQuery + "   :PROFILE_ID, :URL);  " + Environment.NewLine;
            strQuery = strQuery + "  SUSPEND;  " + Environment.NewLine;
            strQuery = strQuery + "  END  " + Environment.NewLine;
            strQuery = strQuery + " END;";
            return strQuery;
        }

        /// <summary>
        /// Builds a selectable procedure that returns one profile's URLs sorted by URL; a profile
        /// with no entries yields an empty result.
        /// </summary>
        public string PROFILE_URL_GET_BR()
        {
            string strQuery;
            strQuery = " CREATE PROCEDURE PROFILE_URL_GET_BR(  " + Environment.NewLine;
            strQuery = strQuery + "   PROFILE_ID INTEGER)  " + Environment.NewLine;
            strQuery = strQuery + " RETURNS(  " + Environment.NewLine;
            strQuery = strQuery + "   URL VARCHAR(255) CHARACTER SET NONE)  " + Environment.NewLine;
            strQuery = strQuery + " AS  " + Environment.NewLine;
            strQuery = strQuery + " BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "   " + Environment.NewLine;
            strQuery = strQuery + " FOR SELECT URL  " + Environment.NewLine;
            strQuery = strQuery + "        FROM PROFILE_URL_TABLE WHERE PROFILE_ID=:PROFILE_ID  " + Environment.NewLine;
            strQuery = strQuery + "        ORDER BY URL  " + Environment.NewLine;
            strQuery = strQuery + "        INTO :URL  " + Environment.NewLine;
            strQuery = strQuery + "            DO  " + Environment.NewLine;
            strQuery = strQuery + "            BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "            SUSPEND;  " + Environment.NewLine;
            strQuery = strQuery + "            END  " + Environment.NewLine;
            strQuery = strQuery + " END;";
            return strQuery;
        }

        /// <summary>
        /// Builds a selectable procedure that lists, sorted by URL, the URL_TABLE entries linked to
        /// a group through GROUP_BLACKLIST_TABLE.
        /// </summary>
        public string GROUP_GET_BLACKLIST_URLS_BR()
        {
            string strQuery;
            strQuery = " CREATE PROCEDURE GROUP_GET_BLACKLIST_URLS_BR(  " + Environment.NewLine;
            strQuery = strQuery + "   GROUP_ID INTEGER)  " + Environment.NewLine;
            strQuery = strQuery + " RETURNS(  " + Environment.NewLine;
            strQuery = strQuery + "   URL VARCHAR(255) CHARACTER SET NONE)  " + Environment.NewLine;
            strQuery = strQuery + " AS  " + Environment.NewLine;
            strQuery = strQuery + " BEGIN  " + Environment.NewLine;
            strQuery = strQuery + " /* get the blocked Domain url list of a group */  " + Environment.NewLine;
            // Because of the IN subquery, each URL_TABLE row is returned once even if the group
            // links it more than once, and URL_IDs with no URL_TABLE row produce nothing.
            strQuery = strQuery + "      FOR SELECT URL FROM URL_TABLE WHERE URL_ID IN (SELECT URL_ID FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID=:GROUP_ID ) ORDER BY URL  " + Environment.NewLine;
            strQuery = strQuery + "      INTO  " + Environment.NewLine;
            strQuery = strQuery + "      :URL  " + Environment.NewLine;
            strQuery = strQuery + "      DO  " + Environment.NewLine;
            strQuery = strQuery + "      BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "        SUSPEND;  " + Environment.NewLine;
            strQuery = strQuery + "      END  " + Environment.NewLine;
            strQuery = strQuery + " END;";
            return strQuery;
        }

        /// <summary>
        /// Builds a procedure that deletes one URL from one profile's list.
        /// </summary>
        public string PROFILE_URL_REMOVE_BR()
        {
            string strQuery;
            strQuery = " CREATE PROCEDURE PROFILE_URL_REMOVE_BR(  " + Environment.NewLine;
            strQuery = strQuery + "   PROFILE_ID INTEGER,  " + Environment.NewLine;
            strQuery = strQuery + "   URL VARCHAR(255) CHARACTER SET NONE)  " + Environment.NewLine;
            strQuery = strQuery + " AS  " + Environment.NewLine;
            strQuery = strQuery + " BEGIN  " + Environment.NewLine;
            // Matching ignores case, so removing 'site' also deletes 'SITE' stored for the same
            // profile; other profiles are untouched. If nothing matches, no row is deleted and no
            // error is raised.
            strQuery = strQuery + " DELETE FROM PROFILE_URL_TABLE WHERE UPPER(URL)=UPPER(:URL) AND PROFILE_ID=:PROFILE_ID;  " + Environment.NewLine;
            strQuery = strQuery + " END;";
            return strQuery;
        }

        /// <summary>
        /// Builds a procedure that clears a profile's whole URL list but keeps the profile row;
        /// deleting the profile in REPORT_PROFILE_TABLE removes the list instead through the
        /// cascading foreign key.
        /// </summary>
        public string PROFILE_URL_REMOVE_ALL_BR()
        {
            string strQuery;
            strQuery = " CREATE PROCEDURE PROFILE_URL_REMOVE_ALL_BR(  " + Environment.NewLine;
            strQuery = strQuery + "   PROFILE_ID INTEGER)  " + Environment.NewLine;
            strQuery = strQuery + " AS  " + Environment.NewLine;
            strQuery = strQuery + " BEGIN  " + Environment.NewLine;
            strQuery = strQuery + "    DELETE FROM  PROFILE_URL_TABLE WHERE PROFILE_ID=:PROFILE_ID;  " + Environment.NewLine;
            strQuery = strQuery + "    SUSPEND;  " + Environment.NewLine;
            strQuery = strQuery + " END;";
            return strQuery;
        }
    }
}
