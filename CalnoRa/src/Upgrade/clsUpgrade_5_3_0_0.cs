/*
 * Supplies Firebird SQL text for a database upgrade step, one statement per method; each method
 * only builds and returns a string and runs nothing itself. One group sets up a file name
 * exclusion list. It has a table with a primary key, a generator and a before-insert trigger that
 * number its rows, two SETTINGS_TABLE flags, and procedures that manage the list and apply it when
 * file activity is stored or reported. The other methods add warning message columns to
 * GROUP_SETTINGS_TABLE with procedures to set and read them, redefine ALERT_TYPE_GET_NAMES, and
 * add a column to USB_FILE_TABLE. The trigger and procedures name tables, columns and the
 * generator made by the other statements, so those must run first for them to compile.
 */
#region Namespaces...

using System;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;

#endregion

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_3_0_0
    {
        #region AP File Name Exclusion
        #region Table Queries
        /// <summary>
        /// To create new table AP_FILE_EXCLUSION_LIST
        /// </summary>
        /// <returns>query</returns>
        public string CREATE_TABLE_AP_FILE_EXCLUSION_LIST()
        {
            // EXCLUDE_FILE_NAME has no unique constraint; duplicate names are refused by the
            // SELTYPE 0 branch of SET_FILE_EXCLUSION_LIST, not by the table. FILE_ID is NOT NULL,
            // as the primary key added later requires. Inserts may still leave it out, because the
            // before-insert trigger fills it in before the constraint is checked.
            string strQuery = " CREATE TABLE AP_FILE_EXCLUSION_LIST ( " + Environment.NewLine
                            + "   EXCLUDE_FILE_NAME VARCHAR(256), " + Environment.NewLine
                            + "   FILE_ID INTEGER NOT NULL); ";
            // This text has to run before the primary key, trigger and procedure statements, since
            // all of them refer to this table.
            return strQuery;
        }

        /// <summary>
        /// Alter table AP_FILE_EXCLUSION_LIST for adding primary key constraint
        /// </summary>
        /// <returns>query</returns>
        public string ALTER_AP_FILE_EXCLUSION_LIST_ADD_PRIMARY_KEY()
        {
            // Adding the key fails if any FILE_ID values repeat; on the freshly created, empty
            // table there are no rows, so the statement succeeds.
            string strQuery = " ALTER TABLE AP_FILE_EXCLUSION_LIST ADD PRIMARY KEY (FILE_ID); ";
            return strQuery;
        }
        #endregion

        #region Trigger for AP_FILE_EXCLUSION_LIST
        /// <summary>
        /// To create trigger for Table AP_FILE_EXCLUSION_LIST
        /// </summary>
        /// <returns>query</returns>
        public string CREATE_TRIGGER_AP_FILE_EXCLUSION_LIST()
        {
            // Fires before each insert and takes FILE_ID from the generator only when the insert
            // left it null. An explicit FILE_ID is kept as given and does not advance the
            // generator, so explicit ids must stay clear of generated ones for the primary key to
            // accept later rows. POSITION 0 sets this trigger's order among before-insert triggers
            // on the same table.
            string strTrigger = " CREATE TRIGGER BI_AP_FILE_EXCLUSION_LIST FOR AP_FILE_EXCLUSION_LIST " + Environment.NewLine
                              + " ACTIVE BEFORE INSERT " + Environment.NewLine
                              + " POSITION 0 " + Environment.NewLine
                              + " AS " + Environment.NewLine
                              + " BEGIN " + Environment.NewLine
                              + "   IF (NEW.FILE_ID IS NULL) THEN " + Environment.NewLine
                              + "       NEW.FILE_ID = GEN_ID(AP_FILE_EXCLUSION_LIST_GEN, 1); " + Environment.NewLine
                              + " END ";
            // GEN_ID with step 1 advances the generator and returns the new value outside
            // transaction control, so an insert that rolls back still uses up its number and
            // leaves a gap.
            return strTrigger;
        }
        #endregion
        
        #region Generator Quries for AP_FILE_EXCLUSION_LIST
        /// <summary>
        /// To create generator for table AP_FILE_EXCLUSION_LIST
        /// </summary>
        /// <returns>query</returns>
        public string CREATE_GENERATOR_AP_FILE_EXCLUSION_LIST()
        {
            // A newly created generator starts at 0; the trigger text names it, so this statement
            // must run before the trigger statement is compiled.
            string strGenerator = " CREATE GENERATOR AP_FILE_EXCLUSION_LIST_GEN; ";
            return strGenerator;
        }

        /// <summary>
        /// To set table generator 
        /// </summary>
        /// <returns>query</returns>
        public string SET_GENERATOR_AP_FILE_EXCLUSION_LIST()
        {
            // With the generator at 226, the next GEN_ID(..., 1) in the trigger returns 227, so
            // the first automatically numbered row gets FILE_ID 227. Running this again after rows
            // exist moves the counter back and can make the trigger hand out ids already present.
            string strGenerator = " SET GENERATOR AP_FILE_EXCLUSION_LIST_GEN TO 226; ";
            return strGenerator;
        }
        #endregion

        #region Settings Table Queries
        /// <summary>
        /// Alter settingstable to add new column
        /// </summary>
        /// <returns>query</returns>
        public string ALTER_SETTINGS_TABLE_AP_RPT_EXCLUDE()
        {
            // Zero, the default, is the value for which USB_FILE_OPERATIONS_PCMODE_AP adds its
            // exclusion filter to the report; any other value leaves listed files in. Because the
            // column is NOT NULL with a default, existing settings rows read 0 after the change.
            string strQuery = " ALTER TABLE SETTINGS_TABLE ADD AP_RPT_EXCLUDE SMALLINT DEFAULT 0 NOT NULL; ";
            return strQuery;
        }

        /// <summary>
        /// Alter settingstable to add new column
        /// </summary>
        /// <returns>query</returns>
        public string ALTER_SETTINGS_TABLE_AP_UPLOAD_EXCLUDE()
        {
            // Counterpart flag read by USB_FILE_PUT_AP: at 0 incoming file events whose name
            // contains a list entry are not stored, any other value stores everything. Existing
            // rows read 0 after the change.
            string strQuery = " ALTER TABLE SETTINGS_TABLE ADD AP_UPLOAD_EXCLUDE SMALLINT DEFAULT 0 NOT NULL; ";
            return strQuery;
        }
        #endregion

        #region Stored Procedure Queries
        /// <summary>
        /// Create the procedure SET_FILE_EXCLUSION_LIST
        /// </summary>
        /// <returns>strquery</returns>
        public string CREATE_PROCEDURE_SET_FILE_EXCLUSION_LIST()
        {
            // SELTYPE picks one action. The branches are separate IFs, so a value runs at most
            // one, and an unmatched value does nothing and returns no rows. 0 counts entries
            // matching FILE_NAME case-insensitively through LIKE, inserts the name only when that
            // count is 0, and returns the count, so 0 means inserted: with 'Report.pdf' stored,
            // 'REPORT.PDF' returns 1 and adds nothing. 1 lists FILE_ID with the lowercased name,
            // sorted by that name. 2 deletes and 3 renames the row with FILEID. 9 returns the same
            // count as 0 without inserting. Branches 2 to 5 have no SUSPEND, so they return no
            // row.
            string strQuery = " CREATE PROCEDURE SET_FILE_EXCLUSION_LIST( " + Environment.NewLine
                      + "   SELTYPE INTEGER, " + Environment.NewLine
                      + "   FILEID INTEGER, " + Environment.NewLine
                      + "   FILE_NAME VARCHAR(256)) " + Environment.NewLine
                      + " RETURNS( " + Environment.NewLine
                      + "   INTRETURN INTEGER, " + Environment.NewLine
                      + "   INTRETURN1 INTEGER, " + Environment.NewLine
                      + "   STRFILE_NAME VARCHAR(256)) " + Environment.NewLine
                      + " AS " + Environment.NewLine
                      + " DECLARE VARIABLE VALRETURN INTEGER = 0; " + Environment.NewLine
                      + " DECLARE VARIABLE TXTFILE_NAME VARCHAR(256); " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " IF(SELTYPE=0) THEN " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " FOR SELECT COUNT(*) FROM AP_FILE_EXCLUSION_LIST WHERE UPPER(EXCLUDE_FILE_NAME) LIKE ''||UPPER(:FILE_NAME) ||'' INTO :INTRETURN " + Environment.NewLine
                      + " DO " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " IF(INTRETURN=0) THEN " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " INSERT INTO AP_FILE_EXCLUSION_LIST (EXCLUDE_FILE_NAME) VALUES(:FILE_NAME); " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " SUSPEND; " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " IF(SELTYPE=1) THEN " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " FOR SELECT FILE_ID, LOWER(EXCLUDE_FILE_NAME) FROM AP_FILE_EXCLUSION_LIST ORDER BY 2 ASC INTO :INTRETURN,:STRFILE_NAME " + Environment.NewLine
                      + " DO " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " SUSPEND; " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " IF(SELTYPE=2) THEN " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " DELETE FROM AP_FILE_EXCLUSION_LIST WHERE FILE_ID=:FILEID; " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " IF(SELTYPE=3) THEN " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " UPDATE AP_FILE_EXCLUSION_LIST SET EXCLUDE_FILE_NAME=:FILE_NAME WHERE FILE_ID=:FILEID; " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " IF(SELTYPE=4) THEN " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " UPDATE SETTINGS_TABLE SET AP_RPT_EXCLUDE=:FILEID; " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " IF(SELTYPE=5) THEN " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " UPDATE SETTINGS_TABLE SET AP_UPLOAD_EXCLUDE=:FILEID; " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " IF(SELTYPE=6) THEN " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " INTRETURN=0; " + Environment.NewLine
                      + " FOR SELECT COUNT(FILE_NAME) FROM USB_FILE_TABLE, AP_FILE_EXCLUSION_LIST " 
                      + " WHERE UPPER(FILE_NAME)LIKE '%' || UPPER(EXCLUDE_FILE_NAME) || '%'  " + Environment.NewLine
                      + " INTO :INTRETURN " + Environment.NewLine
                      + " DO " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " IF(INTRETURN > 0) THEN " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " FOR SELECT UPPER(EXCLUDE_FILE_NAME) FROM AP_FILE_EXCLUSION_LIST INTO :TXTFILE_NAME " + Environment.NewLine
                      + " DO " + Environment.NewLine
                      + " BEGIN "  + Environment.NewLine 
                      + " DELETE FROM USB_FILE_TABLE WHERE UPPER(FILE_NAME)LIKE '%' || UPPER(:TXTFILE_NAME) || '%'; " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " SUSPEND; " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " IF(SELTYPE=7) THEN " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " FOR SELECT AP_RPT_EXCLUDE, AP_UPLOAD_EXCLUDE FROM SETTINGS_TABLE WHERE SETTINGS_ID=1 INTO :INTRETURN, :INTRETURN1 " + Environment.NewLine
                      + " DO " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " SUSPEND; " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " IF(SELTYPE=8) THEN " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " FOR SELECT OPERATOR_OPERATIONS_AP FROM OPERATOR_TABLE WHERE OPERATOR_ID= :FILEID INTO :STRFILE_NAME " + Environment.NewLine
                      + " DO " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " SUSPEND; " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " IF(SELTYPE=9) THEN " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " FOR SELECT COUNT(*) FROM AP_FILE_EXCLUSION_LIST WHERE UPPER(EXCLUDE_FILE_NAME) LIKE ''||UPPER(:FILE_NAME) ||'' INTO :INTRETURN " + Environment.NewLine
                      + " DO " + Environment.NewLine
                      + " BEGIN " + Environment.NewLine
                      + " SUSPEND; " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " END " + Environment.NewLine
                      + " END;";
            // In SELTYPE 4 and 5 FILEID carries the flag value and the UPDATE has no WHERE, so
            // every SETTINGS_TABLE row is set. 7 reads both flags from SETTINGS_ID 1 into
            // INTRETURN and INTRETURN1. 8 returns OPERATOR_OPERATIONS_AP for operator FILEID in
            // STRFILE_NAME. 6 counts pairs of stored file and list entry where the name contains
            // the entry, so 'tmp.log' with entries 'tmp' and 'log' counts 2. When the count is
            // above zero, it deletes every USB_FILE_TABLE row containing any entry and returns
            // that count.
            return strQuery;
        }
        
        /// <summary>
        /// Stored procedure to get user computer file activity
        /// </summary>
        /// <returns>query</returns>
        public string CREATE_USB_FILE_OPERATIONS_PCMODE_AP()
        {
            // Builds the report query as text and runs it with FOR EXECUTE STATEMENT, returning
            // one row per match. The exclusion subquery is added only when AP_RPT_EXCLUDE on
            // settings row 1 is 0; if that row is missing, RPT_EXCLUDE keeps its initial 0 and the
            // filter still applies. STRCONDITION follows with no connector, so it must continue
            // the WHERE clause, for example by starting with AND. FILE_OPERATION codes 0 to 5 and
            // FILE_TYPE codes 0 and 1 become labels, other codes give null, and both FILE_DATE and
            // FILE_TIME come from the FILE_TIME column.
            string strQuery = " CREATE OR ALTER PROCEDURE USB_FILE_OPERATIONS_PCMODE_AP( " + Environment.NewLine
                              + "   STRCONDITION VARCHAR(32000), " + Environment.NewLine
                              + "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine
                              + "   STRMONDAY VARCHAR(1300), " + Environment.NewLine
                              + "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine
                              + "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine
                              + "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine
                              + "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine
                              + "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine
                              + "   STRSORT VARCHAR(5), " + Environment.NewLine
                              + "   ORDER_TYPE VARCHAR(20), " + Environment.NewLine
                              + "   FILE_OPERATIONS VARCHAR(500)) " + Environment.NewLine
                              + " RETURNS( " + Environment.NewLine
                              + "   GROUPPARENT VARCHAR(300), " + Environment.NewLine
                              + "   COMPUTERGROUPNAME VARCHAR(300), " + Environment.NewLine
                              + "   COMPUTERNAME VARCHAR(255), " + Environment.NewLine
                              + "   USERNAME VARCHAR(255), " + Environment.NewLine
                              + "   COMPUTER_ALIAS VARCHAR(300), " + Environment.NewLine
                              + "   DEVICE_NAME VARCHAR(300), " + Environment.NewLine
                              + "   USB_DRIVE VARCHAR(300), " + Environment.NewLine
                              + "   FILE_NAME VARCHAR(500), " + Environment.NewLine
                              + "   FILE_SIZE VARCHAR(20), " + Environment.NewLine
                              + "   FILE_PATH VARCHAR(2000), " + Environment.NewLine
                              + "   FILE_OPERATION VARCHAR(500), " + Environment.NewLine
                              + "   FILE_TYPE VARCHAR(25), " + Environment.NewLine
                              + "   FILE_OLDNAME VARCHAR(100), " + Environment.NewLine
                              + "   FILE_DATE TIMESTAMP, " + Environment.NewLine
                              + "   FILE_TIME TIMESTAMP, " + Environment.NewLine
                              + "   DEVICE_CONNECTED SMALLINT, " + Environment.NewLine
                              + "   ACCESS_TIME TIMESTAMP, " + Environment.NewLine
                              + "   ACCESS_DURATION INTEGER, " + Environment.NewLine
                              + "   DEVICE_APR_ID VARCHAR(830)) " + Environment.NewLine
                              + " AS " + Environment.NewLine
                              + " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine
                              + " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine
                              + " DECLARE VARIABLE STR_EXCLUDE VARCHAR(1000); " + Environment.NewLine
                              + " DECLARE VARIABLE RPT_EXCLUDE INTEGER; " + Environment.NewLine
                              + " BEGIN           " + Environment.NewLine
                              + "   STRTIME = '';    " + Environment.NewLine
                              + "   RPT_EXCLUDE=0; " + Environment.NewLine
                              + "   STR_EXCLUDE=''; " + Environment.NewLine
                              + "      SELECT AP_RPT_EXCLUDE FROM SETTINGS_TABLE WHERE SETTINGS_ID=1 INTO :RPT_EXCLUDE; " + Environment.NewLine
                              + "       IF(RPT_EXCLUDE=0) THEN " + Environment.NewLine
                              + "       BEGIN " + Environment.NewLine
                              + "       STR_EXCLUDE =  ' AND (SELECT COUNT(*) FROM AP_FILE_EXCLUSION_LIST WHERE "
                              + "UPPER(FILE_NAME) LIKE ''%'' || UPPER(EXCLUDE_FILE_NAME) || ''%'') = 0 '; " + Environment.NewLine
                              + "       END " + Environment.NewLine
                              + "   STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID=PARENT_ID) AS '            " + Environment.NewLine
                              + "  || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, COMPUTER_ALIAS, '            " + Environment.NewLine
                              + "  || ' DEVICE_NAME,  USB_DRIVE,FILE_NAME,FILE_SIZE,FILE_PATH, '            " + Environment.NewLine
                              + "  || ' CASE FILE_OPERATION WHEN 0 THEN ''Created'' WHEN 1 THEN ''Deleted'' WHEN 2 THEN ''Write''"
                              + "           \t\t  " + Environment.NewLine
                              + "        WHEN 3 THEN ''Renamed - old file'' WHEN 4 THEN ''Renamed - new file'' WHEN 5 THEN ''Saved as'' END"
                              + " AS FILE_OPERATION,'            " + Environment.NewLine
                              + "  || ' CASE FILE_TYPE WHEN 0 THEN ''File'' WHEN 1 THEN ''Folder'' END AS FILE_TYPE, '            " + Environment.NewLine
                              + "  || ' FILE_OLD AS FILE_OLDNAME ,FILE_TIME AS FILE_DATE , FILE_TIME AS FILE_TIME,"
                              + "DEVICE_CONNECTED,ACCESS_TIME,'            " + Environment.NewLine
                              + "  ||  'ACCESS_DURATION,UFT.DEVICE_APR_ID AS DEVICE_APR_ID '            " + Environment.NewLine
                              + "  || ' FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT , USB_FILE_TABLE UFT '            " + Environment.NewLine
                              + "  || ' WHERE UFT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '            " + Environment.NewLine
                              + "  || ' AND DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '            " + Environment.NewLine
                              + "  || ' AND UFT.DEVICE_APR_ID=DLT.DEVICE_APR_ID '  " + Environment.NewLine
                              + "  || :STR_EXCLUDE " + Environment.NewLine
                              + "  || :STRCONDITION;           " + Environment.NewLine
                              + "  STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || "
                              + ":STRMONDAY || ')', STRTIME);         " + Environment.NewLine
                              + "  STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || "
                              + ":STRTUESDAY || ')', STRTIME);         " + Environment.NewLine
                              + "  STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || "
                              + ":STRWEDNESDAY || ')', STRTIME);         " + Environment.NewLine
                              + "  STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || "
                              + ":STRTHURSDAY || ')', STRTIME);         " + Environment.NewLine
                              + "  STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || "
                              + ":STRFRIDAY || ')', STRTIME);         " + Environment.NewLine
                              + "  STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || "
                              + ":STRSATURDAY || ')', STRTIME);         " + Environment.NewLine
                              + "  STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || "
                              + ":STRSUNDAY || ')', STRTIME);           " + Environment.NewLine
                              + "  IF (STRTIME <> '') THEN       BEGIN            STR = STR || ' AND(' || STRTIME || ')';       END                " + Environment.NewLine
                              + "  IF(FILE_OPERATIONS <> 'ALL') THEN         " + Environment.NewLine
                              + "  BEGIN       \t  \t\t  " + Environment.NewLine
                              + "  STR = STR|| ' AND ('|| :FILE_OPERATIONS || ')' ;         " + Environment.NewLine
                              + "  END                " + Environment.NewLine
                              + "  STR = STR || ' ORDER BY ' || :ORDER_TYPE || ' ' || :STRSORT;           " + Environment.NewLine
                              + "  FOR EXECUTE STATEMENT (STR)   " + Environment.NewLine
                              + "  INTO :GROUPPARENT,:COMPUTERGROUPNAME,:COMPUTERNAME,:USERNAME,:COMPUTER_ALIAS,"
                              + ":DEVICE_NAME,:USB_DRIVE,:FILE_NAME,:FILE_SIZE,:FILE_PATH,:FILE_OPERATION,  " + Environment.NewLine
                              + "  :FILE_TYPE,:FILE_OLDNAME,:FILE_DATE,:FILE_TIME,:DEVICE_CONNECTED,:ACCESS_TIME,"
                              + ":ACCESS_DURATION,:DEVICE_APR_ID         " + Environment.NewLine
                              + "   DO        " + Environment.NewLine
                              + "   BEGIN          " + Environment.NewLine
                              + "   SUSPEND;        " + Environment.NewLine
                              + "   END    " + Environment.NewLine
                              + "   END;";

            // Each non-empty day argument is wrapped in parentheses and joined with OR, Monday
            // through Saturday and then Sunday, and the group is ANDed on: STRMONDAY 'a' and
            // STRFRIDAY 'b' add ' AND((a) OR (b))'. A null day argument makes the IIF test
            // unknown, so it is skipped. FILE_OPERATIONS other than 'ALL' is ANDed in parentheses.
            // ORDER_TYPE and STRSORT are placed as given after ORDER BY, so they must be a valid
            // sort column and direction.
            return strQuery;
        }

        /// <summary>
        /// Stored procedure to insert files monitored by anti plug and play
        /// </summary>
        /// <returns>query</returns>
        public string CREATE_PROCEDURE_USB_FILE_PUT_AP()
        {
            // Stores one file event unless the exclusion list blocks it. When AP_UPLOAD_EXCLUDE on
            // settings row 1 is 0, it counts list entries contained in FILE_NAME,
            // case-insensitively, and any match skips the insert without an error: 'draft.tmp'
            // with an entry 'TMP' is not stored. With the flag nonzero, or with no settings row 1
            // so the subquery yields null, EXCLUSION_COUNT stays 0 and the event is stored.
            string strQuery = "   CREATE OR ALTER PROCEDURE USB_FILE_PUT_AP( " + Environment.NewLine
                              + "   USB_DRIVE VARCHAR(10), " + Environment.NewLine
                              + "   USER_ID INTEGER, " + Environment.NewLine
                              + "   COMPUTER_ID INTEGER, " + Environment.NewLine
                              + "   FILE_NAME VARCHAR(2000), " + Environment.NewLine
                              + "   FILE_OPERATION VARCHAR(25), " + Environment.NewLine
                              + "   FILE_TIME VARCHAR(50), " + Environment.NewLine
                              + "   FILE_SIZE VARCHAR(20), " + Environment.NewLine
                              + "   FILE_OLD VARCHAR(100), " + Environment.NewLine
                              + "   FILE_TYPE SMALLINT, " + Environment.NewLine
                              + "   FILE_PATH VARCHAR(2500), " + Environment.NewLine
                              + "   FILE_EXT VARCHAR(100), " + Environment.NewLine
                              + "   DEVICE_APR_ID VARCHAR(830)) " + Environment.NewLine
                              + " AS " + Environment.NewLine
                              + " DECLARE VARIABLE COMPUTER_USER_ID INTEGER; " + Environment.NewLine
                              + " DECLARE VARIABLE DEVICE_SNO INTEGER; " + Environment.NewLine
                              + " DECLARE VARIABLE FILETIME TIMESTAMP; " + Environment.NewLine
                              + " DECLARE VARIABLE EXCLUSION_COUNT INTEGER; " + Environment.NewLine
                              + " DECLARE VARIABLE UPLOAD_EXCLUDE INTEGER; " + Environment.NewLine
                              + " BEGIN  " + Environment.NewLine
                              + "    EXCLUSION_COUNT=0; " + Environment.NewLine
                              + "    UPLOAD_EXCLUDE=(SELECT AP_UPLOAD_EXCLUDE FROM SETTINGS_TABLE WHERE SETTINGS_ID=1);  " + Environment.NewLine
                              + "    IF(UPLOAD_EXCLUDE=0) THEN " + Environment.NewLine
                              + "    BEGIN    " + Environment.NewLine
                              + "    SELECT COUNT(*) FROM AP_FILE_EXCLUSION_LIST WHERE UPPER(:FILE_NAME) "
                              + "LIKE '%'||UPPER(EXCLUDE_FILE_NAME)||'%' INTO :EXCLUSION_COUNT;  " + Environment.NewLine
                              + "    END " + Environment.NewLine
                              + "     IF(EXCLUSION_COUNT=0) THEN " + Environment.NewLine
                              + "     BEGIN     " + Environment.NewLine
                              + "    SELECT  COMPUTER_USER_ID FROM COMPUTER_USER_TABLE  " + Environment.NewLine
                              + "    WHERE COMPUTER_ID =:COMPUTER_ID AND USER_ID = :USER_ID INTO :COMPUTER_USER_ID;  " + Environment.NewLine
                              + "    FILETIME = CAST(:FILE_TIME as TIMESTAMP);  " + Environment.NewLine
                              + "   SELECT DLT.DEVICE_SNO FROM DEVICE_LOG_TABLE DLT   " + Environment.NewLine
                              + "   WHERE DLT.DEVICE_APR_ID = :DEVICE_APR_ID INTO :DEVICE_SNO;  " + Environment.NewLine
                              + "   INSERT INTO USB_FILE_TABLE(USB_DRIVE, COMPUTER_USER_ID, FILE_NAME, FILE_OPERATION,  " + Environment.NewLine
                              + "   FILE_TIME, FILE_SIZE, FILE_OLD, FILE_TYPE, FILE_PATH, FILE_EXT, DEVICE_APR_ID, DEVICE_SNO)  " + Environment.NewLine
                              + "   VALUES(:USB_DRIVE, :COMPUTER_USER_ID, :FILE_NAME,:FILE_OPERATION, :FILETIME,:FILE_SIZE,  " + Environment.NewLine
                              + "   :FILE_OLD, :FILE_TYPE,:FILE_PATH,:FILE_EXT,:DEVICE_APR_ID, :DEVICE_SNO);  " + Environment.NewLine
                              + "   SUSPEND;  " + Environment.NewLine
                              + "   END " + Environment.NewLine
                              + "   END;";

            // The singleton SELECTs leave COMPUTER_USER_ID or DEVICE_SNO null when no row matches
            // and raise an error when more than one does. FILE_TIME must be text Firebird can cast
            // to TIMESTAMP, or the call fails before inserting. The INSERT does not list
            // DESTINATION_PATH, so rows stored here leave that column null.
            return strQuery;
        }
        #endregion
        #endregion
        
        #region Warning Message for AntiPlug

        /// <summary>
        /// Gets the query for altering table group setting to add new 
        /// column called [WARNING_MESSAGE_AP]
        /// </summary>
        /// <returns>query</returns>
        public string ALTER_TABLE_GROUP_SETTINGS_TABLE_WARNING_MESSAGE_AP()
        {
            // strQuery here is a member of the class rather than a local, so each call overwrites
            // the text left by any earlier method that assigned it. NOT NULL with a default gives
            // every existing group the default message text.
            strQuery = "ALTER TABLE GROUP_SETTINGS_TABLE ADD WARNING_MESSAGE_AP VARCHAR(1000) DEFAULT 'Your IT Administrator has prevented you from accessing this device.'" + " NOT NULL COLLATE NONE;";
            return strQuery;
        }

        /// <summary>
        /// Gets the query for altering table group setting to add new 
        /// column called [ENABLE_WARNING_MESSAGE_AP]
        /// </summary>
        /// <returns>query</returns>
        public string ALTER_TABLE_GROUP_SETTINGS_TABLE_ENABLE_WARNING_MESSAGE_AP()
        {
            // Existing groups read 0 in the new column. Both columns must exist before the two
            // procedures below compile, since they read and write them.
            strQuery = "ALTER TABLE GROUP_SETTINGS_TABLE ADD ENABLE_WARNING_MESSAGE_AP SMALLINT DEFAULT 0 NOT NULL;";
            return strQuery;
        }

        /// <summary>
        /// Gets the query for creating SET_WARNING_MESSAGE_AP store procedure
        /// </summary>
        /// <returns>query</returns>
        public string CREATE_SP_SET_WARNING_MESSAGE_AP()
        {
            // With ENABLE_MESSAGE 0 only the flag is written and the stored WARNING_MESSAGE_AP is
            // kept; any other value writes both. A null WARNING_MESSAGE in that case breaks the
            // column's NOT NULL rule and the update fails. A GROUP_ID with no row updates nothing
            // and raises no error.
            strQuery = " CREATE PROCEDURE SET_WARNING_MESSAGE_AP( " + Environment.NewLine
                          + "   GROUP_ID INTEGER, " + Environment.NewLine
                          + "   ENABLE_MESSAGE SMALLINT, " + Environment.NewLine
                          + "   WARNING_MESSAGE VARCHAR(1000)) " + Environment.NewLine
                          + " AS " + Environment.NewLine
                          + " BEGIN " + Environment.NewLine
                          + "   /* Procedure body */ " + Environment.NewLine
                          + "   IF(ENABLE_MESSAGE=0)THEN " + Environment.NewLine
                          + "  \tBEGIN " + Environment.NewLine
                          + "   \t UPDATE GROUP_SETTINGS_TABLE SET ENABLE_WARNING_MESSAGE_AP=:ENABLE_MESSAGE WHERE GROUP_ID=:GROUP_ID; " 
                          + " " + Environment.NewLine
                          + "   \tEND " + Environment.NewLine
                          + "     ELSE " + Environment.NewLine
                          + "     BEGIN " + Environment.NewLine
                          + "     UPDATE GROUP_SETTINGS_TABLE SET ENABLE_WARNING_MESSAGE_AP=:ENABLE_MESSAGE,WARNING_MESSAGE_AP="
                          + ":WARNING_MESSAGE WHERE GROUP_ID=:GROUP_ID;  " + Environment.NewLine
                          + "     END " + Environment.NewLine
                          + "   SUSPEND; " + Environment.NewLine
                          + " END;";
            return strQuery;
        }

        /// <summary>
        /// Gets the query for creating GET_WARNING_MESSAGE_AP stored procedure
        /// </summary>
        /// <returns>query</returns>
        public string CREATE_SP_GET_WARNING_MESSAGE_AP()
        {
            // Returns one row even when GROUP_ID has no settings row, with both outputs null,
            // because SUSPEND follows the singleton SELECT unconditionally. The output is spelled
            // ENABLE_MESSSAGE, so callers reading columns by name must use that spelling.
            strQuery = " CREATE PROCEDURE GET_WARNING_MESSAGE_AP( " + Environment.NewLine
                        + "   GROUP_ID INTEGER) " + Environment.NewLine
                        + " RETURNS( " + Environment.NewLine
                        + "   ENABLE_MESSSAGE SMALLINT, " + Environment.NewLine
                        + "   WARNING_MESSAGE VARCHAR(1000)) " + Environment.NewLine
                        + " AS " + Environment.NewLine
                        + " BEGIN " + Environment.NewLine
                        + "   /* Procedure body */ " + Environment.NewLine
                        + "   SELECT ENABLE_WARNING_MESSAGE_AP,WARNING_MESSAGE_AP FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID"
                        + " INTO :ENABLE_MESSSAGE,:WARNING_MESSAGE; " + Environment.NewLine
                        + "   SUSPEND; " + Environment.NewLine
                        + " END; ";
            return strQuery;
        }
        #endregion

        #region ALERT_TYPE_GET_NAMES Stored Procedure
        /// <summary>
        /// Gets the query for Alert in Computer manager
        /// </summary>
        /// <returns>Alert_Get_Names</returns>
        public string ALTER_SP_ALERT_TYPE_GET_NAMES()
        {
            // Returns a row only when ALERT_ID names an existing alert, since SUSPEND sits inside
            // the ALERT_NAME IS NOT NULL block. For ALERT_TYPE 0, DETAILS_NAME is the detail's
            // DOMAIN_NAME. For 1 it is the category name followed by a URL. For any other type it
            // stays null while ALERT_NAME and EMAIL are still returned.
            strQuery = " CREATE OR ALTER PROCEDURE ALERT_TYPE_GET_NAMES( " + Environment.NewLine
                       + "   ALERT_ID INTEGER, " + Environment.NewLine
                       + "   DETAILS_ID INTEGER, " + Environment.NewLine
                       + "   COMPUTER_USER_ID INTEGER, " + Environment.NewLine
                       + "   ALERT_TYPE INTEGER) " + Environment.NewLine
                       + " RETURNS( " + Environment.NewLine
                       + "   ALERT_NAME VARCHAR(500), " + Environment.NewLine
                       + "   DETAILS_NAME VARCHAR(500), " + Environment.NewLine
                       + "   EMAIL VARCHAR(3000)) " + Environment.NewLine
                       + " AS " + Environment.NewLine
                       + " DECLARE VARIABLE THRESHOLD INTEGER; " + Environment.NewLine
                       + " DECLARE VARIABLE STRCATEGORYURL VARCHAR(3000); " + Environment.NewLine
                       + " DECLARE VARIABLE STRTEMPCATEGORYID VARCHAR(256); " + Environment.NewLine
                       + " DECLARE VARIABLE URL_NAME VARCHAR(3000); " + Environment.NewLine
                       + " DECLARE VARIABLE STRCATEGORYCONDITION VARCHAR(3000); " + Environment.NewLine
                       + " BEGIN    " + Environment.NewLine
                       + "    SELECT ALERT_NAME,EMAIL_NAME,THRESHOLD_LIMIT FROM ALERT_MAIN_TABLE   " + Environment.NewLine
                       + "    WHERE ALERT_ID=CAST(:ALERT_ID as INTEGER) INTO :ALERT_NAME,:EMAIL,:THRESHOLD;   " + Environment.NewLine
                       + "  IF(ALERT_NAME IS NOT NULL)THEN    " + Environment.NewLine
                       + "  BEGIN   " + Environment.NewLine
                       + "   IF(ALERT_TYPE=0)THEN  " + Environment.NewLine
                       + "    BEGIN   " + Environment.NewLine
                       + "      \tSELECT DOMAIN_NAME FROM ALERT_DT_TABLE  WHERE DETAILS_ID=CAST(:DETAILS_ID as INTEGER)   " + Environment.NewLine
                       + "   \t    AND ALERT_ID=CAST(:ALERT_ID as INTEGER) INTO :DETAILS_NAME;  " + Environment.NewLine
                       + "    END  " + Environment.NewLine
                       + "   ELSE IF(ALERT_TYPE=1)THEN  " + Environment.NewLine
                       + "    BEGIN  " + Environment.NewLine
                       + "         SELECT CT.CATEGORY_ID,CATEGORY_NAME FROM CATEGORY_TABLE CT JOIN ALERT_DT_TABLE ADT ON CT.CATEGORY_ID"
                       + "=ADT.CATEGORY_ID  " + Environment.NewLine
                       + "         AND ADT.DETAILS_ID=:DETAILS_ID INTO :STRTEMPCATEGORYID,:DETAILS_NAME;  " + Environment.NewLine
                       + "  \t\t " + Environment.NewLine
                       + "         STRCATEGORYCONDITION='POSITION( '','||(:STRTEMPCATEGORYID)||','' IN '',''||ULT.CATEGORY_IDS||'','')>0';"
                       + "  " + Environment.NewLine
                       + "         STRCATEGORYURL='WITH URL_TEMP AS (SELECT FIRST '||:THRESHOLD||' URL_LOG_ID, URL FROM URL_LOG_TABLE"
                       + " ULT WHERE '||STRCATEGORYCONDITION|| " + Environment.NewLine
                       + "         \t\t\t\t' AND COMPUTER_USER_ID='||:COMPUTER_USER_ID||' AND CAST(VISITED_TIME AS DATE)="
                       + "CURRENT_DATE ORDER BY URL_LOG_ID DESC) SELECT FIRST 1 URL FROM URL_TEMP'; " + Environment.NewLine
                       + "          EXECUTE STATEMENT(:STRCATEGORYURL) INTO :URL_NAME;                " + Environment.NewLine
                       + "          DETAILS_NAME=SUBSTRING(DETAILS_NAME||','||URL_NAME FROM 1 FOR 500); " + Environment.NewLine
                       + "    END    " + Environment.NewLine
                       + "   SUSPEND;    " + Environment.NewLine
                       + "  END  " + Environment.NewLine
                       + " END; ";

            // STRCATEGORYCONDITION wraps both the category id and the stored CATEGORY_IDS list in
            // commas before POSITION, so id 7 is found in '3,7,12' as ',7,' inside ',3,7,12,',
            // while id 1 does not match inside 12 or 11. The dynamic query keeps the THRESHOLD
            // newest URL_LOG_TABLE rows in that category for COMPUTER_USER_ID visited today and
            // takes one URL from them. If none exists, URL_NAME stays null, concatenation with
            // null yields null, and DETAILS_NAME becomes null. Otherwise the result is cut to 500
            // characters.
            return strQuery;
        }
        #endregion

        #region CREATE COL_DESTINATION_PATH_USB_FILE_TABLE

        /// <summary>
        /// To Get the Query for adding column DESTINATION_PATH to USB_FILE_TABLE
        /// </summary>
        /// <returns>query</returns>
        public string CREATE_COL_DESTINATION_PATH_USB_LOG_TABLE()
        {
            // The new USB_FILE_TABLE column has no default and no NOT NULL, so existing rows read
            // null in it.
            strQuery = "ALTER TABLE USB_FILE_TABLE ADD DESTINATION_PATH VARCHAR(2000);";
            return strQuery;
        }

        #endregion
    }
}
