/*
 * Builds the source text of three Firebird PSQL statements that redefine selectable stored
 * procedures: one returning USB file operation rows, one returning device access rows and one
 * returning device permission rows per user. None of the methods runs SQL; each concatenates a
 * fixed statement with Environment.NewLine between lines and returns it. The caller must run that
 * text against the database. Inside each procedure the pattern is the same: caller-supplied WHERE
 * fragments and weekday time fragments are spliced into a SELECT string, which FOR EXECUTE
 * STATEMENT runs, with SUSPEND emitting each row. The methods share no fields, so they can be
 * called in any order and each call yields an identical new string.
 */
using System;
using System.Windows.Forms;

namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_3_4_0
    {
        /// <summary>
        /// Returns the ALTER PROCEDURE text for USB_FILE_OPERATIONS_USERMODE_AP. Because the
        /// statement is ALTER rather than CREATE OR ALTER, running it only succeeds if a procedure
        /// with that name already exists in the database. The procedure's output columns are filled
        /// by name in the INTO list, so the RETURNS order and the SELECT order can differ.
        /// FILE_PATH and DESTINATION_PATH are selected in that order and bound in that same order.
        /// Any column added to the SELECT must also get a matching RETURNS entry and INTO target in
        /// the same position, or the dynamic statement will not bind.
        /// </summary>
        public string ALTER_USB_FILE_OPERATIONS_USERMODE_AP()
        {
            // The dynamic query joins GROUP_USER_VIEW, DEVICE_LOG_TABLE and USB_FILE_TABLE on
            // COMPUTER_USER_ID and DEVICE_APR_ID. STRCONDITION is appended right after those join
            // predicates, so it must be empty or start with a connective such as AND. Codes 0 to 6
            // of FILE_OPERATION become text labels through CASE, and any other code yields NULL.
            // FILE_TYPE works the same way: 0 becomes 'File' and 1 becomes 'Folder'. Both
            // FILE_DATE and FILE_TIME are read from the single FILE_TIME column. A non-empty
            // weekday fragment is wrapped in parentheses and OR-joined. For example, Monday 'X'
            // and Friday 'Y' give ' AND((X) OR (Y))'.
            string strAlterUSBFileModeAP = " ALTER PROCEDURE USB_FILE_OPERATIONS_USERMODE_AP( " + Environment.NewLine +
                                    "   STRCONDITION VARCHAR(32000), " + Environment.NewLine +
                                    "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRSORT VARCHAR(20), " + Environment.NewLine +
                                    "   ORDER_TYPE VARCHAR(20), " + Environment.NewLine +
                                    "   FILE_OPERATIONS VARCHAR(500)) " + Environment.NewLine +
                                    " RETURNS( " + Environment.NewLine +
                                    "   GROUPPARENT VARCHAR(300), " + Environment.NewLine +
                                    "   COMPUTERGROUPNAME VARCHAR(300), " + Environment.NewLine +
                                    "   COMPUTERNAME VARCHAR(255), " + Environment.NewLine +
                                    "   USERNAME VARCHAR(255), " + Environment.NewLine +
                                    "   COMPUTER_ALIAS VARCHAR(300), " + Environment.NewLine +
                                    "   DEVICE_NAME VARCHAR(300), " + Environment.NewLine +
                                    "   USB_DRIVE VARCHAR(500), " + Environment.NewLine +
                                    "   FILE_NAME VARCHAR(500), " + Environment.NewLine +
                                    "   FILE_SIZE VARCHAR(20), " + Environment.NewLine +
                                    "   DESTINATION_PATH VARCHAR(2000), " + Environment.NewLine +
                                    "   FILE_PATH VARCHAR(2000), " + Environment.NewLine +
                                    "   FILE_OPERATION VARCHAR(500), " + Environment.NewLine +
                                    "   FILE_TYPE VARCHAR(25), " + Environment.NewLine +
                                    "   FILE_OLDNAME VARCHAR(100), " + Environment.NewLine +
                                    "   FILE_DATE TIMESTAMP, " + Environment.NewLine +
                                    "   FILE_TIME TIMESTAMP, " + Environment.NewLine +
                                    "   DEVICE_CONNECTED SMALLINT, " + Environment.NewLine +
                                    "   ACCESS_TIME TIMESTAMP, " + Environment.NewLine +
                                    "   ACCESS_DURATION INTEGER, " + Environment.NewLine +
                                    "   DEVICE_APR_ID VARCHAR(830), " + Environment.NewLine +
                                    "   FILE_EXT VARCHAR(200)) " + Environment.NewLine +
                                    " AS " + Environment.NewLine +
                                    " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
                                    " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
                                    " BEGIN          " + Environment.NewLine +
                                    " STRTIME = '';        " + Environment.NewLine +
                                    " STR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS '           " + Environment.NewLine +
                                    "        || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, COMPUTER_ALIAS, '           " + Environment.NewLine +
                                    " \t   || ' DEVICE_NAME,  USB_DRIVE,FILE_NAME,FILE_SIZE,FILE_PATH,DESTINATION_PATH, '          " + Environment.NewLine +
                                    "        || ' CASE FILE_OPERATION WHEN 0 THEN ''Created'' WHEN 1 THEN ''Deleted'' WHEN 2 THEN ''Write'''           \t\t   " + Environment.NewLine +
                                    " \t   || ' WHEN 3 THEN ''Renamed - old file'' WHEN 4 THEN ''Renamed - new file'' WHEN 5 THEN ''Saved as'''  " + Environment.NewLine +
                                    "        || ' WHEN 6 THEN ''Copied'' END AS FILE_OPERATION,'              " + Environment.NewLine +
                                    " \t   || ' CASE FILE_TYPE WHEN 0 THEN ''File''  WHEN 1 THEN ''Folder'' END AS FILE_TYPE, '           " + Environment.NewLine +
                                    " \t   || ' FILE_OLD AS FILE_OLDNAME ,FILE_TIME AS FILE_DATE , FILE_TIME AS FILE_TIME, ' " + Environment.NewLine +
                                    " \t   || ' DEVICE_CONNECTED,ACCESS_TIME,ACCESS_DURATION,UFT.DEVICE_APR_ID AS DEVICE_APR_ID, UFT.FILE_EXT '           " + Environment.NewLine +
                                    " \t   || ' FROM GROUP_USER_VIEW GV, DEVICE_LOG_TABLE DLT , USB_FILE_TABLE UFT '           " + Environment.NewLine +
                                    " \t   || ' WHERE UFT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '           " + Environment.NewLine +
                                    " \t   || ' AND DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '           " + Environment.NewLine +
                                    " \t   || ' AND UFT.DEVICE_APR_ID=DLT.DEVICE_APR_ID ' " + Environment.NewLine +
                                    " \t   || :STRCONDITION;  " + Environment.NewLine +
                                    " \t\t  STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);          " + Environment.NewLine +
                                    " \t\t  STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);          " + Environment.NewLine +
                                    " \t\t  STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);          " + Environment.NewLine +
                                    " \t\t  STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);          " + Environment.NewLine +
                                    " \t\t  STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);          " + Environment.NewLine +
                                    " \t\t  STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);          " + Environment.NewLine +
                                    " \t\t  STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);            " + Environment.NewLine +
                                    " \t\tIF (STRTIME <> '') THEN        " + Environment.NewLine +
                                    " \t\t  BEGIN             " + Environment.NewLine +
                                    " \t\t  \tSTR = STR || ' AND(' || STRTIME || ')';   " + Environment.NewLine +
                                    " \t\t  END   " + Environment.NewLine +
                                    " \t     " + Environment.NewLine +
                                    " \t\tIF(FILE_OPERATIONS <> 'ALL') THEN        " + Environment.NewLine +
                                    " \t\t  BEGIN       \t  \t\t " + Environment.NewLine +
                                    " \t\t     STR = STR|| ' AND ('|| :FILE_OPERATIONS || ')' ;        " + Environment.NewLine +
                                    " \t\t  END               " + Environment.NewLine +
                                    " \t\t   " + Environment.NewLine +
                                    " \t\tSTR = STR || ' ORDER BY ' || :ORDER_TYPE || ' ' || :STRSORT;          " + Environment.NewLine +
                                    " \t\t " + Environment.NewLine +
                                    " \t\tFOR EXECUTE STATEMENT (STR)  " + Environment.NewLine +
                                    " \t\t     INTO :GROUPPARENT, :COMPUTERGROUPNAME, :COMPUTERNAME, :USERNAME, :COMPUTER_ALIAS, :DEVICE_NAME, :USB_DRIVE, :FILE_NAME, :FILE_SIZE, :FILE_PATH,:DESTINATION_PATH, " + Environment.NewLine +
                                    " \t\t\t   :FILE_OPERATION, :FILE_TYPE, :FILE_OLDNAME, :FILE_DATE, :FILE_TIME, :DEVICE_CONNECTED, :ACCESS_TIME, :ACCESS_DURATION, :DEVICE_APR_ID, :FILE_EXT       " + Environment.NewLine + // V5.3.0.0 File Ext infor to bind the data
                                    " \t\tDO       " + Environment.NewLine +
                                    " \t\t  BEGIN         " + Environment.NewLine +
                                    " \t\t    SUSPEND;       " + Environment.NewLine +
                                    " \t\t  END   " + Environment.NewLine +
                                    " END ";

            // The string is only returned. Nothing here opens a connection or checks the SQL.
            // Inside the procedure, a NULL weekday parameter makes its <> '' test not true, so IIF
            // keeps STRTIME unchanged, just as it does for an empty fragment. FILE_OPERATIONS
            // equal to 'ALL' adds no operation filter. Any other value is inserted raw as ' AND
            // (value)', so it must be a complete boolean expression. ORDER_TYPE and STRSORT are
            // appended as-is after ORDER BY, so they must be a valid column expression and sort
            // direction.
            return strAlterUSBFileModeAP;
        }

        /// <summary>
        /// Returns the CREATE OR ALTER PROCEDURE text for DEVICES_ACCESSED_ALL_USER_AP. Unlike the
        /// other two methods, this statement works whether or not the procedure already exists. The
        /// procedure returns one row per group user and device log entry, with ACCESS_TIME
        /// delivered twice: as ACCESS_DATE and as ACCESS_TIME. OMIT_DATA picks the join kind. A
        /// value above zero uses an inner JOIN, so users without matching log rows are dropped.
        /// Zero, a negative value or NULL keeps the LEFT JOIN, so such users still appear with NULL
        /// device columns.
        /// </summary>
        public string ALTER_DEVICES_ACCESSED_ALL_USER_AP()
        {
            // STRRANGE is reset to an empty string when NULL because concatenating a NULL into STR
            // would make the whole statement text NULL. When any weekday fragment is present, the
            // time filter is applied twice. It appears inside the ON clause, which limits which
            // log rows join. It is also appended after STRCONDITION as '((time) OR
            // DLT.COMPUTER_USER_ID IS NULL)', which keeps users whose LEFT JOIN found no row.
            // STRSUBCONDITION is placed inside a nested SELECT over GROUP_USER_VIEW, so it must
            // continue that subquery, for example with a WHERE clause. STRRANGE follows that
            // subquery and must be empty or start with a connective.
            string strCreateDeviceAccesssedAP = "  CREATE OR ALTER PROCEDURE DEVICES_ACCESSED_ALL_USER_AP( " + Environment.NewLine +
                                    "   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
                                    "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine +
                                    "   STRRANGE VARCHAR(2000), " + Environment.NewLine +
                                    "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   OMIT_DATA SMALLINT) " + Environment.NewLine +
                                    " RETURNS( " + Environment.NewLine +
                                    "   GROUPPARENT VARCHAR(100), " + Environment.NewLine +
                                    "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
                                    "   COMPUTERNAME VARCHAR(63), " + Environment.NewLine +
                                    "   USERNAME VARCHAR(192), " + Environment.NewLine +
                                    "   DEVICE_TYPE VARCHAR(100), " + Environment.NewLine +
                                    "   DEVICE_CATEGORY VARCHAR(100), " + Environment.NewLine +
                                    "   DEVICE_NAME VARCHAR(250), " + Environment.NewLine +
                                    "   ACCESS_DATE TIMESTAMP, " + Environment.NewLine +
                                    "   ACCESS_TIME TIMESTAMP, " + Environment.NewLine +
                                    "   COMPUTER_ALIAS VARCHAR(63)) " + Environment.NewLine +
                                    " AS " + Environment.NewLine +
                                    " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
                                    " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
                                    " DECLARE VARIABLE STROMITDATA VARCHAR(1000); " + Environment.NewLine +
                                    " BEGIN " + Environment.NewLine +
                                    "      STRTIME = ''; " + Environment.NewLine +
                                    "  " + Environment.NewLine +
                                    " \t IF(STRRANGE IS NULL) THEN  " + Environment.NewLine +
                                    " \t\t  BEGIN  " + Environment.NewLine +
                                    " \t\t\tSTRRANGE='';  " + Environment.NewLine +
                                    " \t\t  END    " + Environment.NewLine +
                                    "  " + Environment.NewLine +
                                    " \t  STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT ';  " + Environment.NewLine +
                                    "  " + Environment.NewLine +
                                    "       IF(OMIT_DATA>0) THEN  " + Environment.NewLine +
                                    " \t\t  BEGIN  " + Environment.NewLine +
                                    " \t\t\tSTROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT ';  " + Environment.NewLine +
                                    " \t\t  END  " + Environment.NewLine +
                                    " \t  " + Environment.NewLine +
                                    "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
                                    "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
                                    "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
                                    "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
                                    "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
                                    "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
                                    "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
                                    "  " + Environment.NewLine +
                                    "      IF (STRTIME <> '') THEN " + Environment.NewLine +
                                    " \t\t BEGIN " + Environment.NewLine +
                                    " \t\t\tSTR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine +
                                    " \t\t\t   || 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
                                    " \t\t\t   || 'FROM GROUP_USER_VIEW GV  '\t" + Environment.NewLine +
                                    "              || :STROMITDATA  " + Environment.NewLine +
                                    " \t\t\t   || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
                                    " \t\t\t   || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
                                    " \t\t\t   || :STRRANGE ||'  AND DLT.DEVICE_TYPE<>'''' AND ( '|| :STRTIME ||')) ' " + Environment.NewLine +
                                    " \t\t\t   || :STRCONDITION; " + Environment.NewLine +
                                    "  " + Environment.NewLine +
                                    " \t\t\tSTR = STR || ' AND((' || STRTIME || ') OR DLT.COMPUTER_USER_ID IS NULL)'; " + Environment.NewLine +
                                    " \t\t END " + Environment.NewLine +
                                    "      ELSE " + Environment.NewLine +
                                    " \t\t BEGIN " + Environment.NewLine +
                                    " \t\t\tSTR = 'SELECT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine +
                                    " \t\t\t   || 'GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME,COMPUTER_ALIAS ' " + Environment.NewLine +
                                    " \t\t\t   || 'FROM GROUP_USER_VIEW GV '\t" + Environment.NewLine +
                                    "              || :STROMITDATA  " + Environment.NewLine +
                                    " \t\t\t   || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' " + Environment.NewLine +
                                    " \t\t\t   || 'AND ( GV.COMPUTER_USER_ID IN ( SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
                                    " \t\t\t   || :STRRANGE  ||')  AND DLT.DEVICE_TYPE<>'''''  " + Environment.NewLine +
                                    " \t\t\t   || :STRCONDITION; " + Environment.NewLine +
                                    " \t\t END " + Environment.NewLine +
                                    "  " + Environment.NewLine +
                                    "     STR = STR || ' ORDER BY 8 DESC '; " + Environment.NewLine +
                                    "  " + Environment.NewLine +
                                    "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine +
                                    "     :COMPUTERGROUPNAME, " + Environment.NewLine +
                                    "     :COMPUTERNAME, " + Environment.NewLine +
                                    "     :USERNAME, " + Environment.NewLine +
                                    "     :DEVICE_TYPE, " + Environment.NewLine +
                                    "     :DEVICE_CATEGORY, " + Environment.NewLine +
                                    "     :DEVICE_NAME, " + Environment.NewLine +
                                    "     :ACCESS_DATE, " + Environment.NewLine +
                                    "     :ACCESS_TIME, " + Environment.NewLine +
                                    "     :COMPUTER_ALIAS " + Environment.NewLine +
                                    "     DO " + Environment.NewLine +
                                    "     BEGIN " + Environment.NewLine +
                                    "       SUSPEND; " + Environment.NewLine +
                                    "     END " + Environment.NewLine +
                                    " END ";

            // The procedure sorts with ORDER BY 8 DESC. The eighth selected column is ACCESS_TIME
            // aliased as ACCESS_DATE, so the newest accesses come first and rows without a log
            // entry carry NULL there. Adding or moving a column ahead of it in the SELECT shifts
            // that position and silently changes the sort. Both branches exclude log rows with an
            // empty DEVICE_TYPE inside the ON clause. Under the LEFT JOIN, such rows leave the
            // user present with NULL device data rather than removing the user entirely.
            return strCreateDeviceAccesssedAP;
        }

        /// <summary>
        /// Returns the ALTER PROCEDURE text for DEVICES_ALLOW_BLOCK_USERMODE_AP, so the procedure
        /// must already exist before the returned text is run. The parameters and the join logic
        /// match the device access procedure. The output differs: it is DEVICE_PERMISSION instead
        /// of access timestamps, and SELECT DISTINCT collapses repeated log rows into one line per
        /// user, device and permission. GROUP_NAME is qualified as GV.GROUP_NAME here. As in the
        /// access procedure, OMIT_DATA above zero switches the LEFT JOIN to an inner JOIN, so only
        /// users with a matching log row are returned.
        /// </summary>
        public string ALTER_DEVICES_ALLOW_BLOCK_USERMODE_AP()
        {
            // STROMITDATA defaults to ' LEFT JOIN DEVICE_LOG_TABLE DLT ' and becomes an inner join
            // only when OMIT_DATA is above zero. A NULL or zero value keeps the left join. With
            // weekday fragments present, STRTIME appears both inside the ON clause and in the
            // trailing '((time) OR DLT.COMPUTER_USER_ID IS NULL)' condition. That condition lets
            // users without a matching log row survive the WHERE clause. In the branch without
            // weekday fragments, the ON clause closes straight after STRRANGE, and only the
            // DEVICE_TYPE<>'' test limits the joined log rows.
            string strAlterDeviceAllowBlockAP = " ALTER PROCEDURE DEVICES_ALLOW_BLOCK_USERMODE_AP( " + Environment.NewLine +
                                    "   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
                                    "   STRSUBCONDITION VARCHAR(23200), " + Environment.NewLine +
                                    "   STRRANGE VARCHAR(2000), " + Environment.NewLine +
                                    "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
                                    "   OMIT_DATA SMALLINT) " + Environment.NewLine +
                                    " RETURNS( " + Environment.NewLine +
                                    "   GROUPPARENT VARCHAR(100), " + Environment.NewLine +
                                    "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
                                    "   COMPUTERNAME VARCHAR(63), " + Environment.NewLine +
                                    "   USERNAME VARCHAR(192), " + Environment.NewLine +
                                    "   DEVICE_TYPE VARCHAR(100), " + Environment.NewLine +
                                    "   DEVICE_CATEGORY VARCHAR(100), " + Environment.NewLine +
                                    "   DEVICE_NAME VARCHAR(250), " + Environment.NewLine +
                                    "   DEVICE_PERMISSION SMALLINT, " + Environment.NewLine +
                                    "   COMPUTER_ALIAS VARCHAR(63)) " + Environment.NewLine +
                                    " AS " + Environment.NewLine +
                                    " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
                                    " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
                                    " DECLARE VARIABLE STROMITDATA VARCHAR(10000); " + Environment.NewLine +
                                    " BEGIN " + Environment.NewLine +
                                    "  STRTIME = ''; " + Environment.NewLine +
                                    "  " + Environment.NewLine +
                                    "  IF(STRRANGE IS NULL) THEN " + Environment.NewLine +
                                    "   BEGIN " + Environment.NewLine +
                                    "       STRRANGE='';" + Environment.NewLine +
                                    "   END " + Environment.NewLine +
                                    "  " + Environment.NewLine +
                                    " STROMITDATA=' LEFT JOIN DEVICE_LOG_TABLE DLT ';  " + Environment.NewLine +
                                    "   IF(OMIT_DATA>0) THEN  " + Environment.NewLine +
                                    "    BEGIN  " + Environment.NewLine +
                                    "       STROMITDATA= ' JOIN DEVICE_LOG_TABLE DLT ';" + Environment.NewLine +
                                    "    END  " + Environment.NewLine +
                                    "  " + Environment.NewLine +
                                    "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + Environment.NewLine +
                                    "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + Environment.NewLine +
                                    "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + Environment.NewLine +
                                    "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + Environment.NewLine +
                                    "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + Environment.NewLine +
                                    "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + Environment.NewLine +
                                    "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + Environment.NewLine +
                                    "  " + Environment.NewLine +
                                    "      IF (STRTIME <> '') THEN " + Environment.NewLine +
                                    "      BEGIN " + Environment.NewLine +
                                    "         STR = 'SELECT DISTINCT (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine +
                                    "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,DEVICE_PERMISSION,COMPUTER_ALIAS ' " + Environment.NewLine +
                                    "            || 'FROM GROUP_USER_VIEW GV  '\t" + Environment.NewLine +
                                    "            || :STROMITDATA  " + Environment.NewLine +
                                    "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  ' " + Environment.NewLine +
                                    "            || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
                                    "            || :STRRANGE ||' AND DLT.DEVICE_TYPE<>'''' AND ( '|| STRTIME ||')) ' " + Environment.NewLine +
                                    "            || :STRCONDITION; " + Environment.NewLine +
                                    "             " + Environment.NewLine +
                                    "         STR = STR || ' AND((' || STRTIME || ') OR DLT.COMPUTER_USER_ID IS NULL)'; " + Environment.NewLine +
                                    "      END " + Environment.NewLine +
                                    "      ELSE " + Environment.NewLine +
                                    "      BEGIN " + Environment.NewLine +
                                    "         STR = 'SELECT DISTINCT  (SELECT GT.GROUP_NAME FROM GROUP_TABLE GT WHERE GT.GROUP_ID=GV.PARENT_ID) AS ' " + Environment.NewLine +
                                    "            || 'GROUPPARENT, GV.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,DEVICE_PERMISSION,COMPUTER_ALIAS ' " + Environment.NewLine +
                                    "            || 'FROM GROUP_USER_VIEW GV  '\t" + Environment.NewLine +
                                    "            || :STROMITDATA  " + Environment.NewLine +
                                    "            || 'ON DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  ' " + Environment.NewLine +
                                    "            || 'AND ( GV.COMPUTER_USER_ID IN (SELECT COMPUTER_USER_ID FROM GROUP_USER_VIEW GV  '|| :STRSUBCONDITION ||') ' " + Environment.NewLine +
                                    "            || :STRRANGE  ||') AND DLT.DEVICE_TYPE<>'''' ' " + Environment.NewLine +
                                    "            || :STRCONDITION; " + Environment.NewLine +
                                    "      END " + Environment.NewLine +
                                    "  " + Environment.NewLine +
                                    "     STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC '; " + Environment.NewLine +
                                    "  " + Environment.NewLine +
                                    "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT, " + Environment.NewLine +
                                    "     :COMPUTERGROUPNAME, " + Environment.NewLine +
                                    "     :COMPUTERNAME, " + Environment.NewLine +
                                    "     :USERNAME, " + Environment.NewLine +
                                    "     :DEVICE_TYPE, " + Environment.NewLine +
                                    "     :DEVICE_CATEGORY, " + Environment.NewLine +
                                    "     :DEVICE_NAME, " + Environment.NewLine +
                                    "     :DEVICE_PERMISSION, " + Environment.NewLine +
                                    "     :COMPUTER_ALIAS " + Environment.NewLine +
                                    "     DO " + Environment.NewLine +
                                    "     BEGIN " + Environment.NewLine +
                                    "       SUSPEND; " + Environment.NewLine +
                                    "     END " + Environment.NewLine +
                                    " END ";

            // The procedure sorts with ORDER BY 1, 2, 3, 4, 5 ASC, which orders rows by parent
            // group, group name, computer name, user name and device type. Every key is ascending,
            // because ASC on the last key only repeats the default. These are positional
            // references into the SELECT DISTINCT list. Reordering those columns changes the
            // grouping order without any error. The returned text does nothing until the caller
            // runs it. Running it replaces the stored body of the procedure, including its
            // parameter and RETURNS lists.
            return strAlterDeviceAllowBlockAP;
        }

    }
}
