/*
 * Supplies the database schema and stored-procedure changes for this upgrade step. Most methods
 * only build and return SQL text (ALTER TABLE, UPDATE, CREATE or ALTER PROCEDURE) for a caller to
 * execute. DEFAULT_BANDWIDTH_VALUE is the one exception: it runs its own read and update through
 * cwDB. The WOL_TYPE column must exist before the UPDATE that fills it runs and before
 * GET_SET_WOL_GROUP is created, because both refer to it. The two report procedures build SQL at
 * run time from caller-supplied fragments, run it with FOR EXECUTE STATEMENT and hand back each
 * row through SUSPEND.
 */
namespace CalnoRa.Upgrade
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Upgrate the SQL for Version 5.3.4.0
	/// </summary>
	partial class clsUpgrade_5_3_4_0
	{
		/// <summary>
		/// Modified stored procedure
		/// </summary>
		/// <returns>string</returns>
		public string CREATE_TEL_SOCIAL_DOMAIN_PCMODE_BR()
		{
			// The procedure works out its filters first, then runs nested dynamic queries.
			// URL_COUNT is forced to 0 when ENABLE_EXCLUDE_LST is 0, so the exclusion subquery is
			// used only when the list is enabled and EXCLUDE_TABLE has rows. SESSION_PERIOD <
			// IDLE_TIME is added only when IDLE_TIME_STATUS = 1 and DISPLAY_IDLETIME_URLS = 0. For
			// each user row of GROUP_PC_VIEW_BR (COMPUTER_USER_ID > 0 plus STRCONDITION), an inner
			// query sums SESSION_PERIOD and ACTIVE_PERIOD per DOMAIN_URL, sorted by column number
			// INTSORT in direction STRSORT. OMIT_DATA = 1 adds HAVING COUNT(ULT.URL) > 0. Each
			// inner row is returned with that user's group, computer, alias and user name.
			string QUERYSTRING = @"    CREATE PROCEDURE TEL_SOCIAL_DOMAIN_PCMODE_BR ( " + Environment.NewLine +
							@"   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
							@"   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine +
							@"   STRRANGE VARCHAR(2000), " + Environment.NewLine +
							@"   INTSORT INTEGER, " + Environment.NewLine +
							@"   STRSORT VARCHAR(5), " + Environment.NewLine +
							@"   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
							@"   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
							@"   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
							@"   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
							@"   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
							@"   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
							@"   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
							@"   IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
							@"   DISPLAY_IDLETIME_URLS SMALLINT, " + Environment.NewLine +
							@"   IDLE_TIME INTEGER, " + Environment.NewLine +
							@"   OMIT_DATA SMALLINT) " + Environment.NewLine +
							@" RETURNS( " + Environment.NewLine +
							@"   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
							@"   COMPUTERNAME VARCHAR(63), " + Environment.NewLine +
							@"   USERNAME VARCHAR(63), " + Environment.NewLine +
							@"   COMPUTER_ALIAS VARCHAR(63), " + Environment.NewLine +
							@"   DOMAINURL VARCHAR(300), " + Environment.NewLine +
							@"   SESSIONPERIOD INTEGER, " + Environment.NewLine +
							@"   ACTIVETIME BIGINT) " + Environment.NewLine +
							@" AS " + Environment.NewLine +
							@" DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
							@" DECLARE VARIABLE COMPUTERID INTEGER; " + Environment.NewLine +
							@" DECLARE VARIABLE STRSOCIALCAT VARCHAR(32000); " + Environment.NewLine +
							@" DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
							@" DECLARE VARIABLE STRURLTIMEOUT VARCHAR(1000); " + Environment.NewLine +
							@" DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + Environment.NewLine +
							@" DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine +
							@" DECLARE VARIABLE DISPLAY_IDLE_TIME SMALLINT; " + Environment.NewLine +
							@" DECLARE VARIABLE STR VARCHAR(15000); " + Environment.NewLine +
							@" BEGIN   " + Environment.NewLine +
							@"         URL_COUNT = 0;   " + Environment.NewLine +
							@"         ENABLE_EXCLUDE_LST = 0;   " + Environment.NewLine +
							@"         STRTIME = '';   " + Environment.NewLine +
							@"         STRURLTIMEOUT='';   " + Environment.NewLine +
							@"         STR_EXCLUDE='';    " + Environment.NewLine +
							@"          /* EXCLUDE LIST */   " + Environment.NewLine +
							@"         SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT;   " + Environment.NewLine +
							@"         SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST;   " + Environment.NewLine +
							@"         IF (ENABLE_EXCLUDE_LST = 0) THEN   " + Environment.NewLine +
							@"         BEGIN   " + Environment.NewLine +
							@"              URL_COUNT = 0;   " + Environment.NewLine +
							@"         END   " + Environment.NewLine +
							@"         STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);   " + Environment.NewLine +
							@"         STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);   " + Environment.NewLine +
							@"         STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);   " + Environment.NewLine +
							@"         STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);   " + Environment.NewLine +
							@"         STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);   " + Environment.NewLine +
							@"         STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);   " + Environment.NewLine +
							@"         STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);   " + Environment.NewLine +
							@"         IF (URL_COUNT > 0) THEN   " + Environment.NewLine +
							@"           BEGIN   " + Environment.NewLine +
							@"               STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';   " + Environment.NewLine +
							@"           END   " + Environment.NewLine +
							@"           IF (IDLE_TIME_STATUS = 1) THEN   " + Environment.NewLine +
							@"           BEGIN   " + Environment.NewLine +
							@"            IF(DISPLAY_IDLETIME_URLS = 0) THEN   " + Environment.NewLine +
							@"            BEGIN   " + Environment.NewLine +
							@"              STRURLTIMEOUT = ' AND SESSION_PERIOD < ' || :IDLE_TIME;   " + Environment.NewLine +
							@"            END   " + Environment.NewLine +
							@"           END   " + Environment.NewLine +
							@"           IF(STRRANGE IS NULL OR CHARACTER_LENGTH(STRRANGE)<=0) THEN   " + Environment.NewLine +
							@"           BEGIN   " + Environment.NewLine +
							@"           STRRANGE='';   " + Environment.NewLine +
							@"           END   " + Environment.NewLine +
							@"           IF(STRURLTIMEOUT IS NULL OR CHARACTER_LENGTH(STRURLTIMEOUT)<=0) THEN   " + Environment.NewLine +
							@"           BEGIN   " + Environment.NewLine +
							@"           STRURLTIMEOUT='';   " + Environment.NewLine +
							@"           END   " + Environment.NewLine +
							@"            STR= 'SELECT GROUP_NAME AS COMPUTERGROUPNAME, COMPUTER_NAME AS COMPUTERNAME, COMPUTER_ALIAS,COMPUTER_USER_ID, USER_NAME FROM GROUP_PC_VIEW_BR GV '   " + Environment.NewLine +
							@"            || 'WHERE GV.COMPUTER_USER_ID >0  ' || :STRCONDITION   " + Environment.NewLine +
							@"            || ' ORDER BY 1';   " + Environment.NewLine +
							@"            FOR EXECUTE STATEMENT (STR) INTO :COMPUTERGROUPNAME,:COMPUTERNAME,:COMPUTER_ALIAS,:COMPUTERID,:USERNAME   " + Environment.NewLine +
							@"            DO   " + Environment.NewLine +
							@"            BEGIN   " + Environment.NewLine +
							@"         IF(OMIT_DATA=0) THEN   " + Environment.NewLine +
							@"         BEGIN   " + Environment.NewLine +
							@"         /* DO NOT OMIT USERS WITH NO DATA*/    " + Environment.NewLine +
							@"           IF (STRTIME <> '') THEN   " + Environment.NewLine +
							@"           BEGIN            " + Environment.NewLine +
							@"             STRSOCIALCAT ='SELECT ULT.DOMAIN_URL,  SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD) '     " + Environment.NewLine +
							@"                    || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '     " + Environment.NewLine +
							@"                    || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||:COMPUTERID                      " + Environment.NewLine +
							@"                    || 'AND ULT.ACTIVE_PERIOD>0 '                     " + Environment.NewLine +
							@"                    || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''   " + Environment.NewLine +
							@"                    || :STRRANGE ||' AND( '|| :STRTIME ||')' || :STRURLTIMEOUT  || STR_EXCLUDE      " + Environment.NewLine +
							@"                    || :STRSUBCONDITION   " + Environment.NewLine +
							@"                    || 'GROUP BY ULT.DOMAIN_URL';    " + Environment.NewLine +
							@"            END   " + Environment.NewLine +
							@"            ELSE IF (STRTIME = '') THEN   " + Environment.NewLine +
							@"           BEGIN    " + Environment.NewLine +
							@"                    STRSOCIALCAT =  'SELECT ULT.DOMAIN_URL, SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD)'   " + Environment.NewLine +
							@"                    || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '      " + Environment.NewLine +
							@"                    || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||:COMPUTERID      " + Environment.NewLine +
							@"                    || 'AND ULT.ACTIVE_PERIOD>0 '                   " + Environment.NewLine +
							@"                    || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''   " + Environment.NewLine +
							@"                    || :STRRANGE || :STRURLTIMEOUT       " + Environment.NewLine +
							@"                    || STR_EXCLUDE || :STRSUBCONDITION   " + Environment.NewLine +
							@"                    || 'GROUP BY ULT.DOMAIN_URL';                     " + Environment.NewLine +
							@"            END   " + Environment.NewLine +
							@"            END   " + Environment.NewLine +
							@"          ELSE IF(OMIT_DATA=1) THEN   " + Environment.NewLine +
							@"         BEGIN   " + Environment.NewLine +
							@"         /*OMIT USERS WITH NO DATA*/   " + Environment.NewLine +
							@"              STRSOCIALCAT =  'SELECT ULT.DOMAIN_URL, SUM(ULT.SESSION_PERIOD),SUM(ULT.ACTIVE_PERIOD) '      " + Environment.NewLine +
							@"                  || 'FROM GROUP_PC_VIEW_BR GV LEFT JOIN URL_LOG_TABLE ULT '      " + Environment.NewLine +
							@"                  || 'ON ULT.COMPUTER_USER_ID= GV.COMPUTER_USER_ID AND ULT.COMPUTER_USER_ID= '||:COMPUTERID      " + Environment.NewLine +
							@"                  || 'AND ULT.ACTIVE_PERIOD>0 '                  " + Environment.NewLine +
							@"                  || 'AND ULT.CATEGORY_IDS LIKE ''%68%'''   " + Environment.NewLine +
							@"                  || :STRRANGE || :STRURLTIMEOUT  || :STRSUBCONDITION;   " + Environment.NewLine +
							@"                IF (STRTIME <> '') THEN   " + Environment.NewLine +
							@"               BEGIN   " + Environment.NewLine +
							@"                    STRSOCIALCAT = STRSOCIALCAT || ' AND(' || STRTIME || ')';   " + Environment.NewLine +
							@"               END   " + Environment.NewLine +
							@"               IF (URL_COUNT > 0) THEN   " + Environment.NewLine +
							@"               BEGIN   " + Environment.NewLine +
							@"                   STRSOCIALCAT = STRSOCIALCAT || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0';   " + Environment.NewLine +
							@"               END   " + Environment.NewLine +
							@"                /* URL TIMEOUT */   " + Environment.NewLine +
							@"               /*IF (IDLE_TIME_STATUS = 1) THEN   " + Environment.NewLine +
							@"               BEGIN   " + Environment.NewLine +
							@"                IF(DISPLAY_IDLETIME_URLS = 0) THEN   " + Environment.NewLine +
							@"                BEGIN   " + Environment.NewLine +
							@"                  STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME;   " + Environment.NewLine +
							@"                END   " + Environment.NewLine +
							@"               END*/   " + Environment.NewLine +
							@"               STRSOCIALCAT=STRSOCIALCAT || 'GROUP BY ULT.DOMAIN_URL HAVING COUNT(ULT.URL)>0';                    " + Environment.NewLine +
							@"         END   " + Environment.NewLine +
							@"         STRSOCIALCAT = STRSOCIALCAT ||' ORDER BY ' || :INTSORT || ' ' || :STRSORT;   " + Environment.NewLine +
							@"         FOR EXECUTE STATEMENT (STRSOCIALCAT) INTO       " + Environment.NewLine +
							@"        :DOMAINURL,   " + Environment.NewLine +
							@"        :SESSIONPERIOD,             " + Environment.NewLine +
							@"        :ACTIVETIME         " + Environment.NewLine +
							@"         DO   " + Environment.NewLine +
							@"         BEGIN      " + Environment.NewLine +
							@"          SUSPEND;   " + Environment.NewLine +
							@"         END   " + Environment.NewLine +
							@"     END   " + Environment.NewLine +
							@"    END; ";
			// The day strings are joined Monday first and Sunday last, each wrapped in parentheses
			// and separated by OR. For example, STRMONDAY = 'A' and STRFRIDAY = 'B' with the rest
			// empty give STRTIME = '(A) OR (B)'; if all are empty, STRTIME stays empty and no time
			// clause is added. STRCONDITION, STRRANGE and STRSUBCONDITION are spliced into the SQL
			// verbatim, so callers must pass complete fragments that carry their own leading space
			// and AND. STRRANGE and STRURLTIMEOUT are turned from NULL into '' first, because
			// concatenating a NULL would make the whole query string NULL.
			return QUERYSTRING;
		}

		#region Take System Backup - Server
	
		/// <summary>
		/// Returns DDL that adds WOL_TYPE to GROUP_SETTINGS_TABLE with default 0. It must run
		/// before UPDATE_GROUP_SETTINGS_TABLE_WOL and GET_SET_WOL_GROUP, which both refer to the
		/// column, and running it a second time fails because the column already exists.
		/// </summary>
		public string ALTER_TABLE_GROUP_SETTINGS_TABLE_WOL()
		{
			string QUERYSTRING = "ALTER TABLE GROUP_SETTINGS_TABLE ADD WOL_TYPE SMALLINT DEFAULT 0;";
			return QUERYSTRING;
		}
		
		/// <summary>
		/// Writes 0 into WOL_TYPE for every existing row, since there is no WHERE clause, so each
		/// group holds an explicitly stored value rather than relying on how the column default was
		/// applied to rows that existed before the ALTER.
		/// </summary>
		public string UPDATE_GROUP_SETTINGS_TABLE_WOL()
		{
			string QUERYSTRING = "UPDATE GROUP_SETTINGS_TABLE SET WOL_TYPE = 0;";
			return QUERYSTRING;
		}
		
		/// <summary>
		/// Returns the text of GET_SET_WOL_GROUP, a combined getter and setter for a single group's
		/// WOL_TYPE.
		/// </summary>
		public string CREATE_PROCEDURE_GET_SET_WOL_GROUP()
		{
			// QUERYACTION 0 copies the group's stored WOL_TYPE into WOL_TYPE_OUT. QUERYACTION 1
			// updates the row and echoes WOL_TYPE_IN back without re-reading it, so the result
			// equals the input even when no row has that GROUP_ID. The single SUSPEND after the
			// branches makes each call return exactly one row, including for any other QUERYACTION
			// value, where neither branch runs.
			string QUERYSTRING = @" CREATE PROCEDURE GET_SET_WOL_GROUP( " + Environment.NewLine +
				@"   WOL_TYPE_IN SMALLINT, " + Environment.NewLine +
				@"   GROUP_ID INTEGER, " + Environment.NewLine +
				@"   QUERYACTION SMALLINT) " + Environment.NewLine +
				@" RETURNS( " + Environment.NewLine +
				@"   WOL_TYPE_OUT SMALLINT) " + Environment.NewLine +
				@" AS " + Environment.NewLine +
				@" DECLARE VARIABLE COUNT_ INTEGER = 0; " + Environment.NewLine +
				@" BEGIN " + Environment.NewLine +
				@"   /************************************************************************************************** " + Environment.NewLine +
				@"   This stored procedure will update and select of group WOLType based upon the parameter passed " + Environment.NewLine +
				@" 	WOL_TYPE_IN --> WOL TYPE IS INPUT TO STORED PROCEDURE  " + Environment.NewLine +
				@" 	GROUP_ID --> ID OF GROUP FOR WHICH YOU WANT TO PERFORM THE ACTION " + Environment.NewLine +
				@" 	QUERYACTION --> WHETHER TO PERFORM SELECT OR UPDATE ACTION.  " + Environment.NewLine +
				@" 		IF 	QUERYACTION == 0 IT MEANS FETCH THE WOL TYPE FROM DB. (SIMILAR TO GET QUERY.)  " + Environment.NewLine +
				@" 			QUERYACTION == 1 IT MEANS UPDATE THE WOL TYPE FOR THAT GROUP.(SIMILAR TO SET QUERY.) " + Environment.NewLine +
				@"   **************************************************************************************************/ " + Environment.NewLine +
				@" 	IF(QUERYACTION = 0) THEN --SELECT " + Environment.NewLine +
				@"     	BEGIN " + Environment.NewLine +
				@"    			SELECT WOL_TYPE FROM GROUP_SETTINGS_TABLE GST  " + Environment.NewLine +
				@"             	WHERE GST.GROUP_ID = :GROUP_ID  " + Environment.NewLine +
				@"             	INTO :WOL_TYPE_OUT; " + Environment.NewLine +
				@"         END " + Environment.NewLine +
				@"     ELSE IF(QUERYACTION = 1) THEN --UPDATE " + Environment.NewLine +
				@"     	BEGIN " + Environment.NewLine +
				@"             UPDATE GROUP_SETTINGS_TABLE SET WOL_TYPE = :WOL_TYPE_IN  " + Environment.NewLine +
				@"             	WHERE GROUP_ID = :GROUP_ID; " + Environment.NewLine +
				@"              " + Environment.NewLine +
				@"             WOL_TYPE_OUT = :WOL_TYPE_IN; " + Environment.NewLine +
				@"         END " + Environment.NewLine +
				@"   SUSPEND; " + Environment.NewLine +
				@" END; ";
			// The procedure text contains inner semicolons and ends with END;, so the caller must
			// execute it as one statement and not split it on semicolons.
			return QUERYSTRING;
		}
		
		#region Security
		/// <summary>
		/// Update the default bandwidth value
		/// </summary>
		public void DEFAULT_BANDWIDTH_VALUE()
		{
			clsVerifyDBChanges objclsVerifyDBChanges = new clsVerifyDBChanges();
			cwDB objBelrerixDB = new cwDB();
			obviTor objDataTable = new obviTor();
			// Any exception from the queries or from Convert.ToInt32 is caught and logged below
			// instead of propagating, so the caller continues either way.
			try
			{
				// Reads BWTRIMBYVALUE as a single scalar; the minimum of 5 is enforced by the
				// checks that follow.
				object objBWTRIM = objBelrerixDB.ExecuteScalarQuery("SELECT BWTRIMBYVALUE FROM SETTINGS_TABLE;");
				// When the scalar comes back null, the value is set to 5 outright without any
				// comparison.
				if (objBWTRIM == null)
				{
					// There is no WHERE clause, so every row of SETTINGS_TABLE receives 5.
					objBelrerixDB.ExecuteQuery("UPDATE SETTINGS_TABLE SET BWTRIMBYVALUE = 5");
				}
				else
				{
					// Any value below 5 is raised to 5, and anything at 5 or above is kept: a
					// stored 3 becomes 5, while a stored 12 stays 12. Unless an exception
					// intervenes, the setting is therefore at least 5 afterwards.
					if (Convert.ToInt32(objBWTRIM) < 5)
					{
						objBelrerixDB.ExecuteQuery("UPDATE SETTINGS_TABLE SET BWTRIMBYVALUE = 5");
					}
				}
			}
			catch (Exception ex)
			{
				// The log line starts with the HRESULT that Marshal.GetHRForException maps from
				// the exception, followed by the message and stack trace, and is written as an
				// error entry.
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
			}
		}
		#endregion Security

		public string ALTER_TABLE_GROUP_SETTINGS_TABLE_CLIENT_PWD()
		{
			// Widens CLIENT_PWD to VARCHAR(100), the same length used by CLIENT_SET_PASSWORD's
			// CLIENT_PASSWORD parameter and CLIENTSETTINGS_GET_GROUP's output, so a value that
			// fits the procedures also fits the column.
			string QUERYSTRING = " ALTER TABLE GROUP_SETTINGS_TABLE ALTER COLUMN CLIENT_PWD TYPE VARCHAR(100); ";
			return QUERYSTRING;
		}
		
		/// <summary>
		/// Returns ALTER rather than CREATE text, so CLIENT_SET_PASSWORD must already exist in the
		/// database when this runs.
		/// </summary>
		public string ALTER_SP_CLIENT_SET_PASSWORD()
		{
			// RET_VAL starts at 0 and becomes 1 once the UPDATE finishes, so 1 means the statement
			// ran without error, not that a row matched; an unknown GROUP_ID still returns 1. One
			// row comes back through SUSPEND.
			string QUERYSTRING = @"ALTER PROCEDURE CLIENT_SET_PASSWORD( GROUP_ID INTEGER,CLIENT_PASSWORD VARCHAR(100))  RETURNS(RET_VAL INTEGER)  AS  BEGIN    RET_VAL = 0;    UPDATE GROUP_SETTINGS_TABLE  SET CLIENT_PWD = :CLIENT_PASSWORD WHERE(GROUP_ID = :GROUP_ID);  RET_VAL = 1;  SUSPEND;  END; ";
			return QUERYSTRING;
		}
		
		public string ALTER_SP_CLIENTSETTINGS_GET_GROUP()
		{
			// Column CLIENT_PWD is returned as CLIENT_PASSWORD, and column INTERNET_NO_SERVER is
			// returned as SET_INTERNET_ON. The SELECT list and the INTO list are matched by
			// position, so adding or moving a column means changing both lists and RETURNS
			// together. The single SUSPEND returns one row per call.
			string QUERYSTRING = @" ALTER PROCEDURE CLIENTSETTINGS_GET_GROUP( " + Environment.NewLine +
				@"   GROUP_ID INTEGER) " + Environment.NewLine +
				@" RETURNS( " + Environment.NewLine +
				@"   RUN_STARTUP SMALLINT, " + Environment.NewLine +
				@"   SHOW_SYSTEM_TRAY SMALLINT, " + Environment.NewLine +
				@"   SET_INTERNET_ON SMALLINT, " + Environment.NewLine +
				@"   ENABLE_APP_BLOCKER SMALLINT, " + Environment.NewLine +
				@"   PROTECT_CLIENT SMALLINT, " + Environment.NewLine +
				@"   CLIENT_PASSWORD VARCHAR(100), " + Environment.NewLine +
				@"   FIRST_FAILURE SMALLINT, " + Environment.NewLine +
				@"   SECOND_FAILURE SMALLINT, " + Environment.NewLine +
				@"   SUBSEQUENT_FAILURE SMALLINT, " + Environment.NewLine +
				@"   DISABLE_UDP_TRAFFIC SMALLINT, " + Environment.NewLine +
				@"   ENABLE_LSP SMALLINT, " + Environment.NewLine +
				@"   DISABLE_CORTANA_SEARCH SMALLINT) " + Environment.NewLine +
				@" AS " + Environment.NewLine +
				@" BEGIN    " + Environment.NewLine +
				@"    SELECT  	RUN_STARTUP,SHOW_SYSTEM_TRAY,INTERNET_NO_SERVER,ENABLE_APP_BLOCKER,PROTECT_CLIENT,    " + Environment.NewLine +
				@"    CLIENT_PWD,FIRST_FAILURE,SECOND_FAILURE,SUBSEQUENT_FAILURE,DISABLE_UDP_TRAFFIC, ENABLE_LSP,DISABLE_CORTANA_SEARCH    " + Environment.NewLine +
				@"    FROM 	GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID    " + Environment.NewLine +
				@"    INTO 	:RUN_STARTUP, :SHOW_SYSTEM_TRAY,:SET_INTERNET_ON,:ENABLE_APP_BLOCKER,:PROTECT_CLIENT,    " + Environment.NewLine +
				@"    :CLIENT_PASSWORD,:FIRST_FAILURE,:SECOND_FAILURE,:SUBSEQUENT_FAILURE,:DISABLE_UDP_TRAFFIC, :ENABLE_LSP,:DISABLE_CORTANA_SEARCH;    " + Environment.NewLine +
				@"    SUSPEND;    " + Environment.NewLine +
				@"    END; ";
			return QUERYSTRING;
		}
		
		#region File Operations Report Sorting
		/// <summary>
		/// Returns ALTER text for USB_FILE_OPERATIONS_PCMODE_AP, which builds a file-operation
		/// report query at run time and lets the caller choose the sort column and direction.
		/// </summary>
		public string ALTER_USB_FILE_OPERATIONS_PCMODE_AP()
		{
			// The base query joins GROUP_PC_VIEW, DEVICE_LOG_TABLE and USB_FILE_TABLE on
			// COMPUTER_USER_ID and DEVICE_APR_ID, and looks up the parent group's name with a
			// subquery. It turns codes into labels: FILE_OPERATION 3 becomes 'Renamed - old file'
			// and FILE_TYPE 1 becomes 'Folder', while codes with no matching WHEN yield NULL.
			// FILE_TIME is returned twice, as FILE_DATE and as FILE_TIME. STRCONDITION, the day
			// filter, FILE_OPERATIONS and the ORDER BY are appended in that order. FILE_OPERATIONS
			// = 'ALL' skips its filter; any other value is spliced in as a raw predicate inside
			// parentheses.
			string QUERYSTRING = @" ALTER PROCEDURE USB_FILE_OPERATIONS_PCMODE_AP( " + Environment.NewLine +
				@"   STRCONDITION VARCHAR(32000), " + Environment.NewLine +
				@"   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
				@"   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
				@"   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
				@"   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
				@"   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
				@"   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
				@"   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
				@"   STRSORT VARCHAR(5), " + Environment.NewLine +
				@"   ORDER_TYPE VARCHAR(20), " + Environment.NewLine +
				@"   FILE_OPERATIONS VARCHAR(500)) " + Environment.NewLine +
				@" RETURNS( " + Environment.NewLine +
				@"   GROUPPARENT VARCHAR(300), " + Environment.NewLine +
				@"   COMPUTERGROUPNAME VARCHAR(300), " + Environment.NewLine +
				@"   COMPUTERNAME VARCHAR(255), " + Environment.NewLine +
				@"   USERNAME VARCHAR(255), " + Environment.NewLine +
				@"   COMPUTER_ALIAS VARCHAR(300), " + Environment.NewLine +
				@"   DEVICE_NAME VARCHAR(300), " + Environment.NewLine +
				@"   USB_DRIVE VARCHAR(500), " + Environment.NewLine +
				@"   FILE_NAME VARCHAR(500), " + Environment.NewLine +
				@"   FILE_SIZE VARCHAR(20), " + Environment.NewLine +
				@"   FILE_PATH VARCHAR(2000), " + Environment.NewLine +
				@"   DESTINATION_PATH VARCHAR(2000), " + Environment.NewLine +
				@"   FILE_OPERATION VARCHAR(500), " + Environment.NewLine +
				@"   FILE_TYPE VARCHAR(25), " + Environment.NewLine +
				@"   FILE_OLDNAME VARCHAR(100), " + Environment.NewLine +
				@"   FILE_DATE TIMESTAMP, " + Environment.NewLine +
				@"   FILE_TIME TIMESTAMP, " + Environment.NewLine +
				@"   DEVICE_CONNECTED SMALLINT, " + Environment.NewLine +
				@"   ACCESS_TIME TIMESTAMP, " + Environment.NewLine +
				@"   ACCESS_DURATION INTEGER, " + Environment.NewLine +
				@"   DEVICE_APR_ID VARCHAR(830), " + Environment.NewLine +
				@"   FILE_EXT VARCHAR(200)) " + Environment.NewLine +
				@" AS " + Environment.NewLine +
				@" DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
				@" DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
				@" BEGIN            " + Environment.NewLine +
				@"    STRTIME = '';     " + Environment.NewLine +
				@"    STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GV.PARENT_ID) AS '             " + Environment.NewLine +
				@"   || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, COMPUTER_ALIAS, '             " + Environment.NewLine +
				@"   || ' DEVICE_NAME,  USB_DRIVE,FILE_NAME,FILE_SIZE,FILE_PATH,DESTINATION_PATH, '             " + Environment.NewLine +
				@"   || ' CASE FILE_OPERATION WHEN 0 THEN ''Created'' WHEN 1 THEN ''Deleted'' WHEN 2 THEN ''Write'''           		   " + Environment.NewLine +
				@"   || ' WHEN 3 THEN ''Renamed - old file'' WHEN 4 THEN ''Renamed - new file'' WHEN 5 THEN ''Saved as'''  " + Environment.NewLine +
				@"   || ' WHEN 6 THEN ''Copied'' END AS FILE_OPERATION,'             " + Environment.NewLine +
				@"   || ' CASE FILE_TYPE WHEN 0 THEN ''File'' WHEN 1 THEN ''Folder'' END AS FILE_TYPE, '             " + Environment.NewLine +
				@"   || ' FILE_OLD AS FILE_OLDNAME ,FILE_TIME AS FILE_DATE , FILE_TIME AS FILE_TIME,DEVICE_CONNECTED,ACCESS_TIME,'             " + Environment.NewLine +
				@"   ||  'ACCESS_DURATION,UFT.DEVICE_APR_ID AS DEVICE_APR_ID, UFT.FILE_EXT '             " + Environment.NewLine +
				@"   || ' FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT , USB_FILE_TABLE UFT '             " + Environment.NewLine +
				@"   || ' WHERE UFT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '             " + Environment.NewLine +
				@"   || ' AND UFT.DEVICE_APR_ID=DLT.DEVICE_APR_ID '   " + Environment.NewLine +
				@"   || :STRCONDITION;            " + Environment.NewLine +
				@"   STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);          " + Environment.NewLine +
				@"   STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);          " + Environment.NewLine +
				@"   STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);          " + Environment.NewLine +
				@"   STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);          " + Environment.NewLine +
				@"   STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);          " + Environment.NewLine +
				@"   STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);          " + Environment.NewLine +
				@"   STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);            " + Environment.NewLine +
				@"   IF (STRTIME <> '') THEN       BEGIN            STR = STR || ' AND(' || STRTIME || ')';       END                 " + Environment.NewLine +
				@"   IF(FILE_OPERATIONS <> 'ALL') THEN          " + Environment.NewLine +
				@"   BEGIN       	  		   " + Environment.NewLine +
				@"   STR = STR|| ' AND ('|| :FILE_OPERATIONS || ')' ;          " + Environment.NewLine +
				@"   END                 " + Environment.NewLine +
				@"   STR = STR || ' ORDER BY ' || :ORDER_TYPE || ' ' || :STRSORT;            " + Environment.NewLine +
				@"   FOR EXECUTE STATEMENT (STR)    " + Environment.NewLine +
				@"   INTO :GROUPPARENT,:COMPUTERGROUPNAME,:COMPUTERNAME,:USERNAME,:COMPUTER_ALIAS,:DEVICE_NAME,:USB_DRIVE,:FILE_NAME,:FILE_SIZE,  " + Environment.NewLine +
				@"   :FILE_PATH,:DESTINATION_PATH,:FILE_OPERATION,   " + Environment.NewLine +
				@"   :FILE_TYPE,:FILE_OLDNAME,:FILE_DATE,:FILE_TIME,:DEVICE_CONNECTED,:ACCESS_TIME,:ACCESS_DURATION,:DEVICE_APR_ID,:FILE_EXT          " + Environment.NewLine +
				@"    DO         " + Environment.NewLine +
				@"    BEGIN           " + Environment.NewLine +
				@"    SUSPEND;         " + Environment.NewLine +
				@"    END     " + Environment.NewLine +
				@"    END; ";;
			// STRCONDITION follows the join predicates directly, so it must begin with its own
			// leading AND. ORDER_TYPE and STRSORT are pasted after ORDER BY as given, so
			// ORDER_TYPE must name a column or position of the built SELECT, for example
			// 'FILE_NAME' with 'DESC'. The day strings combine with OR exactly as in
			// TEL_SOCIAL_DOMAIN_PCMODE_BR.
			return QUERYSTRING;
		}
		#endregion
		
		#endregion Take System Backup - Server
	}
}
