/*
 * Builds the text of Firebird stored-procedure scripts for an upgrade step. Each public method
 * only returns a CREATE or CREATE OR ALTER PROCEDURE statement as a string; nothing here touches
 * the database. Two report procedures split USB_FILE_TABLE rows on FILE_OPERATION 6. At run time
 * they assemble a SELECT from caller-supplied condition, weekday, operation and ordering
 * fragments, then stream rows with FOR EXECUTE STATEMENT and SUSPEND. A third inserts one
 * USB_FILE_TABLE row, and the last two produce per-computer top-N category totals from whatever
 * TEMPTOPNCATEGORY holds when they are called.
 */
using System;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_3_0_0
    {     
        /// <summary>
        /// Returns the script for USB_FILE_OPERATIONS_PCMODE_AP, the report over USB file rows
        /// whose FILE_OPERATION is not 6. The text is assigned to the class-level strQuery before
        /// being returned, so it stays there until the next assignment.
        /// </summary>
        public string ALTER_SP_USB_FILE_OPERATIONS_PC()
        {
            // STRCONDITION is appended right after "UFT.FILE_OPERATION <> 6 ", so it must be empty
            // or begin with a connective such as AND. Non-empty day strings are wrapped in
            // parentheses and OR-joined in Monday-to-Sunday order; for example, STRMONDAY 'X' and
            // STRFRIDAY 'Y' give ' AND((X) OR (Y))'. A NULL day string makes its IIF test unknown,
            // so it is skipped like an empty one. FILE_OPERATIONS other than 'ALL' is added as '
            // AND (...)'. The INTO list must match the SELECT list position for position, and
            // codes outside 0 to 5 map to a NULL label.
            strQuery = " CREATE OR ALTER PROCEDURE USB_FILE_OPERATIONS_PCMODE_AP( " + Environment.NewLine +
  "   STRCONDITION VARCHAR(32000), " + Environment.NewLine +
  "   STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
  "   STRMONDAY VARCHAR(1300), " + Environment.NewLine +
  "   STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
  "   STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
  "   STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
  "   STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
  "   STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
  "   STRSORT VARCHAR(5), " + Environment.NewLine +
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
  "   FILE_PATH VARCHAR(2000), " + Environment.NewLine +
  "   FILE_OPERATION VARCHAR(500), " + Environment.NewLine +
  "   FILE_TYPE VARCHAR(25), " + Environment.NewLine +
  "   FILE_OLDNAME VARCHAR(100), " + Environment.NewLine +
  "   FILE_DATE TIMESTAMP, " + Environment.NewLine +
  "   FILE_TIME TIMESTAMP, " + Environment.NewLine +
  "   DEVICE_CONNECTED SMALLINT, " + Environment.NewLine +
  "   ACCESS_TIME TIMESTAMP, " + Environment.NewLine +
  "   ACCESS_DURATION INTEGER, " + Environment.NewLine +
  "   DEVICE_APR_ID VARCHAR(830)) " + Environment.NewLine +
  " AS " + Environment.NewLine +
  " DECLARE VARIABLE STR VARCHAR(32000); " +
  "  DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
  " BEGIN " + Environment.NewLine +
  "   STRTIME = '';" +
  "   STR = 'SELECT (SELECT FIRST 1 GP.GROUP_NAME FROM GROUP_PC_VIEW GP WHERE GP.GROUP_ID=GV.PARENT_ID) AS '" + Environment.NewLine +
  "  || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, COMPUTER_ALIAS, '" + Environment.NewLine +
  "  || ' DEVICE_NAME,  USB_DRIVE,FILE_NAME,FILE_SIZE,FILE_PATH, '" + Environment.NewLine +
  "  || ' CASE FILE_OPERATION WHEN 0 THEN ''Created'' WHEN 1 THEN ''Deleted'' WHEN 2 THEN ''Write''" +
  "        WHEN 3 THEN ''Renamed - old file'' WHEN 4 THEN ''Renamed - new file'' WHEN 5 THEN ''Saved as'' END AS FILE_OPERATION,'" + Environment.NewLine +
  "  || ' CASE FILE_TYPE WHEN 0 THEN ''File'' WHEN 1 THEN ''Folder'' END AS FILE_TYPE, '" + Environment.NewLine +
  "  || ' FILE_OLD AS FILE_OLDNAME ,FILE_TIME AS FILE_DATE , FILE_TIME AS FILE_TIME,DEVICE_CONNECTED,ACCESS_TIME,'" + Environment.NewLine +
  "  ||  'ACCESS_DURATION,UFT.DEVICE_APR_ID AS DEVICE_APR_ID '" + Environment.NewLine +
  "  || ' FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT , USB_FILE_TABLE UFT '" + Environment.NewLine +
  "  || ' WHERE UFT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '" + Environment.NewLine +
  "  || ' AND UFT.DEVICE_APR_ID=DLT.DEVICE_APR_ID AND UFT.FILE_OPERATION <> 6 '" +
  "  || :STRCONDITION;" +
  "  STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);" +
  "  STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);" +
  "  STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);" +
  "  STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);" +
  "  STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);" +
  "  STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);" +
  "  STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);" +
  "  IF (STRTIME <> '') THEN" +
  "       BEGIN" +
  "            STR = STR || ' AND(' || STRTIME || ')';" +
  "       END" +
  "  IF(FILE_OPERATIONS <> 'ALL') THEN" +
  "  BEGIN  \t  \t\t" +
  "  STR = STR|| ' AND ('|| :FILE_OPERATIONS || ')' ;" +
  "  END" +
  "  STR = STR || ' ORDER BY ' || :ORDER_TYPE || ' ' || :STRSORT;" +
  "  FOR EXECUTE STATEMENT (STR)" + Environment.NewLine +
  "  INTO :GROUPPARENT,:COMPUTERGROUPNAME,:COMPUTERNAME,:USERNAME,:COMPUTER_ALIAS,:DEVICE_NAME,:USB_DRIVE,:FILE_NAME,:FILE_SIZE, " + Environment.NewLine +
  "  :FILE_PATH,:FILE_OPERATION,  " + Environment.NewLine +
  "  :FILE_TYPE,:FILE_OLDNAME,:FILE_DATE,:FILE_TIME,:DEVICE_CONNECTED,:ACCESS_TIME,:ACCESS_DURATION,:DEVICE_APR_ID" + Environment.NewLine +
  "   DO" + Environment.NewLine +
  "   BEGIN" + Environment.NewLine +
  "   SUSPEND;" + Environment.NewLine +
  "   END" + Environment.NewLine +
  "   END; ";

            return strQuery;
        }


        /// <summary>
        /// Returns the script for USB_FILE_TRANSFER_PCMODE_AP, the report over rows whose
        /// FILE_OPERATION is exactly 6. It uses plain CREATE rather than CREATE OR ALTER, so
        /// Firebird rejects it if a procedure with that name already exists.
        /// </summary>
        public string CREATE_SP_USB_FILE_HISTORY_PC()
        {
            // The filter assembly is the same as in the operations report: the condition is
            // appended raw, day fragments are OR-joined, operations are skipped for 'ALL', and
            // ordering is pasted in. The SELECT adds DESTINATION_PATH, has no operation label, and
            // places FILE_TYPE after FILE_TIME. The INTO list follows that same order, because
            // EXECUTE STATEMENT assigns columns by position. FILE_DATE and FILE_TIME are both
            // filled from the one FILE_TIME column.
            strQuery = " CREATE PROCEDURE USB_FILE_TRANSFER_PCMODE_AP( " + Environment.NewLine +
" STRCONDITION VARCHAR(32000), " + Environment.NewLine +
" STRSUNDAY VARCHAR(1300), " + Environment.NewLine +
" STRMONDAY VARCHAR(1300), " + Environment.NewLine +
" STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
" STRWEDNESDAY VARCHAR(1300), " + Environment.NewLine +
" STRTHURSDAY VARCHAR(1300), " + Environment.NewLine +
" STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
" STRSATURDAY VARCHAR(1300), " + Environment.NewLine +
" STRSORT VARCHAR(5), " + Environment.NewLine +
" ORDER_TYPE VARCHAR(20), " + Environment.NewLine +
" FILE_OPERATIONS VARCHAR(500)) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
" GROUPPARENT VARCHAR(300), " + Environment.NewLine +
" COMPUTERGROUPNAME VARCHAR(300), " + Environment.NewLine +
" COMPUTERNAME VARCHAR(255), " + Environment.NewLine +
" USERNAME VARCHAR(255), " + Environment.NewLine +
" COMPUTER_ALIAS VARCHAR(300), " + Environment.NewLine +
" DEVICE_NAME VARCHAR(300), " + Environment.NewLine +
" USB_DRIVE VARCHAR(500), " + Environment.NewLine +
" FILE_NAME VARCHAR(500), " + Environment.NewLine +
" FILE_SIZE VARCHAR(20), " + Environment.NewLine +
" FILE_PATH VARCHAR(2000), " + Environment.NewLine +
" DESTINATION_PATH VARCHAR(2000), " + Environment.NewLine +
" FILE_OLDNAME VARCHAR(100), " + Environment.NewLine +
" FILE_DATE TIMESTAMP, " + Environment.NewLine +
" FILE_TIME TIMESTAMP, " + Environment.NewLine +
" FILE_TYPE VARCHAR(25)," + Environment.NewLine +
" DEVICE_CONNECTED SMALLINT, " + Environment.NewLine +
" ACCESS_TIME TIMESTAMP, " + Environment.NewLine +
" ACCESS_DURATION INTEGER, " + Environment.NewLine +
" DEVICE_APR_ID VARCHAR(830)) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE STR VARCHAR(32000); " +
"  DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" STRTIME = '';" +
" STR = 'SELECT (SELECT FIRST 1 GP.GROUP_NAME FROM GROUP_PC_VIEW GP WHERE GP.GROUP_ID=GV.PARENT_ID) AS '" + Environment.NewLine +
"  || ' GROUPPARENT, GROUP_NAME, COMPUTER_NAME, USER_NAME, COMPUTER_ALIAS, '" + Environment.NewLine +
"  || ' DEVICE_NAME,  USB_DRIVE,FILE_NAME,FILE_SIZE,FILE_PATH, DESTINATION_PATH,'" + Environment.NewLine +
"  || ' FILE_OLD AS FILE_OLDNAME ,FILE_TIME AS FILE_DATE , FILE_TIME AS FILE_TIME, '" + 
"  || ' CASE FILE_TYPE WHEN 0 THEN ''File'' WHEN 1 THEN ''Folder'' END AS FILE_TYPE, '" +
"  || ' DEVICE_CONNECTED,ACCESS_TIME,'" + Environment.NewLine +
"  || ' ACCESS_DURATION,UFT.DEVICE_APR_ID AS DEVICE_APR_ID '" + Environment.NewLine +
"  || ' FROM GROUP_PC_VIEW GV, DEVICE_LOG_TABLE DLT , USB_FILE_TABLE UFT '" + Environment.NewLine +
"  || ' WHERE UFT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID '" + Environment.NewLine +
"  || ' AND UFT.DEVICE_APR_ID=DLT.DEVICE_APR_ID AND UFT.FILE_OPERATION =6 '" +
"  || :STRCONDITION;" +
"  STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);" +
"  STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);" +
"  STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);" +
"  STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);" +
"  STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);" +
"  STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);" +
"  STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);" +
"  IF (STRTIME <> '') THEN" +
"       BEGIN" +
"            STR = STR || ' AND(' || STRTIME || ')';" +
"       END" +
"  IF(FILE_OPERATIONS <> 'ALL') THEN" +
"  BEGIN  \t  \t\t" +
"  STR = STR|| ' AND ('|| :FILE_OPERATIONS || ')' ;" +
"  END" +
"  STR = STR || ' ORDER BY ' || :ORDER_TYPE || ' ' || :STRSORT;" +
"  FOR EXECUTE STATEMENT (STR)" + Environment.NewLine +
"  INTO :GROUPPARENT,:COMPUTERGROUPNAME,:COMPUTERNAME,:USERNAME,:COMPUTER_ALIAS,:DEVICE_NAME,:USB_DRIVE,:FILE_NAME,:FILE_SIZE, " + Environment.NewLine +
"  :FILE_PATH,:DESTINATION_PATH,  " + Environment.NewLine +
"  :FILE_OLDNAME,:FILE_DATE,:FILE_TIME,:FILE_TYPE,:DEVICE_CONNECTED,:ACCESS_TIME,:ACCESS_DURATION,:DEVICE_APR_ID" + Environment.NewLine +
"   DO" + Environment.NewLine +
"   BEGIN" + Environment.NewLine +
"   SUSPEND;" + Environment.NewLine +
"   END" + Environment.NewLine +
"   END; ";

            return strQuery;
        }

        /// <summary>
        /// Returns the script for USB_FILE_PUT_AP, which records one USB file event.
        /// </summary>
        public string ALTER_SP_INSERT_USB_FILE_PUT_AP()
        {
            // Two singleton lookups run first. One turns COMPUTER_ID and USER_ID into
            // COMPUTER_USER_ID, and the other turns DEVICE_APR_ID into DEVICE_SNO from
            // DEVICE_LOG_TABLE. When a lookup finds no row, its declared variable keeps its
            // initial NULL and the insert goes ahead with that NULL. When a lookup finds more than
            // one row, Firebird raises a multiple-rows error and nothing is inserted. FILE_TIME
            // arrives as text and is cast to TIMESTAMP, so a string Firebird cannot parse fails
            // the call. The final SUSPEND lets the procedure be called with SELECT.
            strQuery = " CREATE OR ALTER PROCEDURE USB_FILE_PUT_AP( " + Environment.NewLine +
" USB_DRIVE VARCHAR(500), " + Environment.NewLine +
" USER_ID INTEGER, " + Environment.NewLine +
" COMPUTER_ID INTEGER, " + Environment.NewLine +
" FILE_NAME VARCHAR(2000), " + Environment.NewLine +
" FILE_OPERATION VARCHAR(25), " + Environment.NewLine +
" FILE_TIME VARCHAR(50), " + Environment.NewLine +
" FILE_SIZE VARCHAR(20), " + Environment.NewLine +
" FILE_OLD VARCHAR(100), " + Environment.NewLine +
" FILE_TYPE SMALLINT, " + Environment.NewLine +
" FILE_PATH VARCHAR(2500), " + Environment.NewLine +
" FILE_EXT VARCHAR(100), " + Environment.NewLine +
" DEVICE_APR_ID VARCHAR(830), " + Environment.NewLine +
" DESTINATION_PATH VARCHAR(2000)) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE COMPUTER_USER_ID INTEGER; " + Environment.NewLine +
" DECLARE VARIABLE DEVICE_SNO INTEGER; " + Environment.NewLine +
" DECLARE VARIABLE FILETIME TIMESTAMP; " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" SELECT  COMPUTER_USER_ID FROM COMPUTER_USER_TABLE " + Environment.NewLine +
" WHERE COMPUTER_ID =:COMPUTER_ID AND USER_ID = :USER_ID INTO :COMPUTER_USER_ID;" + Environment.NewLine +
" FILETIME = CAST(:FILE_TIME as TIMESTAMP);" + Environment.NewLine +
"     " + Environment.NewLine +
" SELECT DLT.DEVICE_SNO FROM DEVICE_LOG_TABLE DLT " + Environment.NewLine +
"  WHERE DLT.DEVICE_APR_ID = :DEVICE_APR_ID INTO :DEVICE_SNO; " + Environment.NewLine +
    "    " + Environment.NewLine +
" INSERT INTO USB_FILE_TABLE(USB_DRIVE, COMPUTER_USER_ID, FILE_NAME, FILE_OPERATION, " + Environment.NewLine +
" FILE_TIME, FILE_SIZE, FILE_OLD, FILE_TYPE, FILE_PATH, FILE_EXT, DEVICE_APR_ID, DEVICE_SNO,DESTINATION_PATH) " + Environment.NewLine +
" VALUES(:USB_DRIVE, :COMPUTER_USER_ID, :FILE_NAME,:FILE_OPERATION, :FILETIME,:FILE_SIZE, " + Environment.NewLine +
" :FILE_OLD, :FILE_TYPE,:FILE_PATH,:FILE_EXT,:DEVICE_APR_ID, :DEVICE_SNO, :DESTINATION_PATH); " + Environment.NewLine +
 " " + Environment.NewLine +
" SUSPEND; " + Environment.NewLine +
" END;";

            return strQuery;
        }

        /// <summary>
        /// Returns the script for TOPN_CATEGORY_PC_SUMMARY, which reports the leading categories
        /// per computer from TEMPTOPNCATEGORY.
        /// </summary>
        public string ALTER_PROCEDURE_TOPN_CATEGORY_PC_SUMMARY()
        {
            // This local hides the class-level strQuery, so this method leaves the field
            // unchanged.
            string strQuery;
            // The outer loop reads the distinct rows of TEMPTOPNCATEGORY. DISTINCT applies to the
            // whole row, not just the parenthesised COMPUTERID, so one computer with two group
            // names is visited twice. For each row, the inner query sums ACTIVETIME and TOTALTIME
            // per category for that COMPUTERID, keeps the FIRST TOPN by summed active time
            // descending, and then orders by column position SORTBY with SORTORDER. For example,
            // with TOPN 3, SORTBY 3 and 'DESC', a computer's three busiest categories come back in
            // descending active time. Each row is emitted with the current computer's group, name
            // and alias.
            strQuery = " CREATE OR ALTER PROCEDURE TOPN_CATEGORY_PC_SUMMARY( " + Environment.NewLine +
"   TOPN INTEGER, " + Environment.NewLine +
"   SORTBY SMALLINT, " + Environment.NewLine +
"   SORTORDER VARCHAR(5)) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
"   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
"   COMPUTERALIAS VARCHAR(300), " + Environment.NewLine +
"   COMPUTERNAME VARCHAR(300), " + Environment.NewLine +
"   CATEGORYNAME VARCHAR(56), " + Environment.NewLine +
"   UPPERCATEGORYNAME VARCHAR(56), " + Environment.NewLine +
"   ACTIVETIME BIGINT, " + Environment.NewLine +
"   TOTALTIME BIGINT) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE STR VARCHAR(15000); " + Environment.NewLine +
" DECLARE VARIABLE STRTOPNCATEGORY VARCHAR(15000); " + Environment.NewLine +
" DECLARE VARIABLE COMPUTERID INTEGER; " + Environment.NewLine +
" DECLARE VARIABLE COMPUTERUSERID INTEGER; " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
 "            " + Environment.NewLine +
"            STR= 'SELECT DISTINCT(ET.COMPUTERID),ET.GROUPNAME, ET.COMPUTERNAME, ET.COMPUTERALIAS FROM TEMPTOPNCATEGORY ET';  " + Environment.NewLine +
"                FOR EXECUTE STATEMENT(STR) INTO :COMPUTERID,:COMPUTERGROUPNAME,:COMPUTERNAME,:COMPUTERALIAS " + Environment.NewLine +
"                DO  " + Environment.NewLine +
"                BEGIN  " + Environment.NewLine +
"                    STRTOPNCATEGORY= 'SELECT G.CUSTOM_NAME, G.UPPERCATNAME, G.ACTTIME, G.SESSIONTIME FROM ( SELECT FIRST ' ||:TOPN|| ' CT.CUSTOM_NAME,UPPER(CT.CUSTOM_NAME) AS UPPERCATNAME,SUM(ET.ACTIVETIME) AS ACTTIME, '  " + Environment.NewLine +
"                    || ' SUM(ET.TOTALTIME) AS SESSIONTIME FROM CATEGORY_TABLE CT JOIN TEMPTOPNCATEGORY ET ON CT.CATEGORY_ID=ET.CATEGORYIDS '  " + Environment.NewLine +
"                    || ' AND ET.COMPUTERID= ' ||:COMPUTERID  " + Environment.NewLine +
"                    || ' GROUP BY 1,2 ORDER BY 3 DESC ) G GROUP BY 1,2,3,4 ORDER BY ' ||:SORTBY ||' ' ||:SORTORDER;  " + Environment.NewLine +
"                    FOR EXECUTE STATEMENT(STRTOPNCATEGORY) INTO : CATEGORYNAME,:UPPERCATEGORYNAME,:ACTIVETIME, :TOTALTIME  " + Environment.NewLine +
"                    DO  " + Environment.NewLine +
"                    BEGIN  " + Environment.NewLine +
"                    SUSPEND; " +
"                    END  " + Environment.NewLine +
"                END  " + Environment.NewLine +
"                END; ";

            return strQuery;
        }


        /// <summary>
        /// Returns the script for TOPN_CATEGORY_USER_SUMMARY, which has the same two-level shape as
        /// the PC summary but outputs a user group and a user name instead of computer fields.
        /// </summary>
        public string ALTER_PROCEDURE_TOPN_CATEGORY_USER_SUMMARY()
        {
            // This local hides the class-level strQuery, so the field keeps its value.
            string strQuery;
            // The outer loop reads ET.COMPUTERID into USERID, and the inner query filters on
            // ET.COMPUTERID equal to that value. Each group is therefore keyed by the same
            // temp-table column as in the PC summary, paired with ET.GROUPNAME and ET.USERNAME.
            // TOPN, SORTBY and SORTORDER are pasted into the statement text, so SORTBY must be a
            // column position from 1 to 4 and SORTORDER a valid sort keyword such as ASC or DESC.
            // A TOPN of zero returns no category rows for any user.
            strQuery = " CREATE OR ALTER PROCEDURE TOPN_CATEGORY_USER_SUMMARY( " + Environment.NewLine +
"   TOPN INTEGER, " + Environment.NewLine +
"   SORTBY SMALLINT, " + Environment.NewLine +
"   SORTORDER VARCHAR(5)) " + Environment.NewLine +
" RETURNS( " + Environment.NewLine +
"   USERGROUPNAME VARCHAR(100), " + Environment.NewLine +
"   USERNAME VARCHAR(300), " + Environment.NewLine +
"   CATEGORYNAME VARCHAR(56), " + Environment.NewLine +
"   UPPERCATEGORYNAME VARCHAR(56), " + Environment.NewLine +
"   ACTIVETIME BIGINT, " + Environment.NewLine +
"   TOTALTIME BIGINT) " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE STR VARCHAR(15000); " + Environment.NewLine +
" DECLARE VARIABLE STRTOPNCATEGORY VARCHAR(15000); " + Environment.NewLine +
" DECLARE VARIABLE USERID INTEGER; " + Environment.NewLine +
" DECLARE VARIABLE COMPUTERUSERID INTEGER; " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"             " + Environment.NewLine +
"               STR= 'SELECT DISTINCT(ET.COMPUTERID),ET.GROUPNAME, ET.USERNAME FROM TEMPTOPNCATEGORY ET';  " + Environment.NewLine +
"               FOR EXECUTE STATEMENT(STR) INTO :USERID,:USERGROUPNAME,:USERNAME " + Environment.NewLine +
"               DO " + Environment.NewLine +
"               BEGIN " + Environment.NewLine +
"                   STRTOPNCATEGORY= 'SELECT G.CUSTOM_NAME, G.UPPERCATNAME, G.ACTTIME, G.SESSIONTIME FROM ( SELECT FIRST ' ||:TOPN|| ' CT.CUSTOM_NAME,UPPER(CT.CUSTOM_NAME) AS UPPERCATNAME, SUM(ET.ACTIVETIME) AS ACTTIME, '  " + Environment.NewLine +
"                   || ' SUM(ET.TOTALTIME) AS SESSIONTIME FROM CATEGORY_TABLE CT JOIN TEMPTOPNCATEGORY ET ON CT.CATEGORY_ID=ET.CATEGORYIDS '  " + Environment.NewLine +
"                   || ' AND ET.COMPUTERID= ' ||:USERID  " + Environment.NewLine +
"                   || ' GROUP BY 1,2 ORDER BY 3 DESC ) G GROUP BY 1,2,3,4 ORDER BY ' ||:SORTBY ||' ' ||:SORTORDER; " + Environment.NewLine +
"                   FOR EXECUTE STATEMENT(STRTOPNCATEGORY) INTO : CATEGORYNAME,:UPPERCATEGORYNAME, :ACTIVETIME, :TOTALTIME " + Environment.NewLine +
"                   DO " + Environment.NewLine +
"                   BEGIN " + Environment.NewLine +
"                   SUSPEND;  " +
"                   END " + Environment.NewLine +
"               END " + Environment.NewLine +
"               END;";

            return strQuery;
        }

    }
}
